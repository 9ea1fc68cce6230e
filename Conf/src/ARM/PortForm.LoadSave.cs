/*
 * Edits one port record in the PortForm dialog: it shows the record, lets the user change its
 * connection, polling schedule, reserve ports and event parameters, and writes them back.
 * PortForm_Load calls LoadData, which fills the controls from t_Ports, t_ReqTree and
 * t_PortSchedule, and then loads the node parameters through addNodeParams. BtOK_Click calls
 * PostData, which inserts the port when id is 0 and updates it otherwise, then writes the
 * schedule, reserve list, event rows and node parameters. Form fields such as id, idNode, dow,
 * dom, timeB, timeE, isNewSchedule and isRefresh carry state between the loader, the control
 * handlers and the saver. The remaining helpers build ZedGraph curves, boxes, pie slices and text
 * on zedZone for the schedule picture.
 */
namespace ARM
{
	using ComponentFactory.Krypton.Toolkit;
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
    using ZedGraph;

	public partial class PortForm : Form
	{
        /// <summary>
        /// Returns true only when every write succeeds. A failure shows an error and returns false,
        /// and the form stays open. Writes made before the failing step are not undone, because
        /// only the node-parameter step runs inside a transaction.
        /// </summary>
        private bool PostData()
        {
            try
            {
                EdIPAddr.Text = System.Text.RegularExpressions.Regex.Replace(EdIPAddr.Text.ToLower(), @"[^0-9a-z.@_/-:-]", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);


                // A disabled serial port or speed control is sent as the text "null" in place of
                // its value, so a network port stores no serial settings.
                string val = EdRSPort.Value.ToString();
                string val2 = CbRSSpeed.Text;
                if (!EdRSPort.Enabled){
                    val = "null";
                }
                if (!CbRSSpeed.Enabled){
                    val2 = "null";
                }
                // Single quotes in the name are doubled so the name can sit inside a quoted SQL
                // literal, as in the t_ReqTree statements below.
                string val3 = EdName.Text.Replace("\'", "\'\'");


                int num = 0;
                // A zero id marks a port that is not yet stored, so this branch inserts both the
                // port and its tree node.
                if (id == 0)
                {
                    // The new id comes from GetMaxInt over idPorts in t_Ports. It is assigned to
                    // the form field before the insert so that the later statements and BtOK_Click
                    // can use it.
                    id = int.Parse(dm.GetMaxInt("idPorts", "t_Ports").ToString());

                    // The insert procedure takes id as its first argument. The update call below
                    // takes the same values with id moved to the end, so both lists must change
                    // together.
                    string text = dm.ExecProc(219, new object[]
                    {
                        id, 
                        val3, 
                        val, 
                        val2, 
                        EdIPAddr.Text, 
                        EdIPPort.Text, 
                        0, 
                        EdModemStr.Text, 
                        CbPeriod.SelectedValue, 
                        EdLastConn.Value.ToString(MainVar.cDTime), 
                        CbActive.Checked ? 1 : 0, 
                        EdTimeOffset.Value.ToString(), 
                        EdRepeatCnt.Text, 
                        cbTypePort.SelectedValue, 
                        (idUSPD == 0) ? "" : idUSPD.ToString(), 
                        EdReadTm.Text, 
                        EdWriteTm.Text, 
                        EdWriteDelay.Text, 
                        EdHandHTm.Text, 
                        EType.ToString(), 
                        cbPortMode.SelectedValue, 
                        cbUseReserv.Checked ? 1 : 0
                    });
                    // Any reply other than "OK" is thrown as the message. id is reset to 0 first,
                    // so a retry after the error takes the insert branch again.
                    if (text != "OK")
                    {
                        id = 0;
                        throw new Exception(text);
                    }
                    // An empty sort number becomes "1" so that Convert.ToInt64 below does not
                    // throw on an empty string.
                    if (EdSortNum.Text == "")
                    {
                        EdSortNum.Text = "1";
                    }
                    // The port gets a tree node of type 'PORT' under ParenRef. ObjRef links the
                    // node to the port id, and LoadData uses that link to find idNode again.
                    idNode = dm.GetMaxInt("idNode", "t_ReqTree").ToString();

                    dm.ExecCommand("insert into t_ReqTree (idNode, TypeNode, NameNode, ObjRef, ParentRef, SortNum) values({0},'PORT','{1}',{2},{3},{4})", new object[]
                    {
                        idNode, 
                        val3, 
                        id, 
                        ParenRef, 
                        Convert.ToInt64(EdSortNum.Text)
                    });
                }
                else
                {
                    // For an existing port, the update relies on the idNode that LoadData read
                    // from t_ReqTree. The node's name and sort number are updated after the
                    // procedure succeeds.
                    string text = dm.ExecProc(220, new object[]
                    {
                        val3, 
                        val, 
                        val2, 
                        EdIPAddr.Text, 
                        EdIPPort.Text, 
                        0, 
                        EdModemStr.Text, 
                        CbPeriod.SelectedValue, 
                        EdLastConn.Value.ToString(MainVar.cDTime), 
                        CbActive.Checked ? 1 : 0, 
                        EdTimeOffset.Value.ToString(), 
                        EdRepeatCnt.Text, 
                        cbTypePort.SelectedValue, 
                        (idUSPD == 0) ? "" : idUSPD.ToString(), 
                        EdReadTm.Text, 
                        EdWriteTm.Text, 
                        EdWriteDelay.Text, 
                        EdHandHTm.Text, 
                        EType.ToString(), 
                        cbPortMode.SelectedValue, 
                        cbUseReserv.Checked ? 1 : 0, 
                        id
                    });
                    if (text != "OK")
                    {
                        throw new Exception(text);
                    }
                    dm.ExecCommand("update t_ReqTree set NameNode='{0}', SortNum={1} where idNode={2}", new object[]
                    {
                        val3, 
                        Convert.ToInt64(EdSortNum.Text), 
                        idNode
                    });
                }
                // num stays 0 when the sector box is disabled, has no selection, or holds a value
                // that is not an integer. In those cases idSector is written as 0.
                if (cbSector.Enabled && cbSector.SelectedValue != null)
                {
                    int.TryParse(cbSector.SelectedValue.ToString(), out num);
                }
                // The placeholders are used out of order: {0} is the sector, {2} the current time
                // from SqlNow, and {1} the port id in the where clause.
                dm.ExecCommand("update t_Ports set idSector={0},modify_date={2} where idPorts={1}", new object[]
                {
                    num, 
                    id,
                    MainVar.SqlNow()
                });

                // When timeE falls on a day that MainVar.WinterToSummer or SummerToWinter reports,
                // both ends move back one day before saving. Both checks test timeE, so timeB
                // moves only because of timeE's date.
                if (UseSchedule)
                {
                    if (MainVar.WinterToSummer(timeE) || MainVar.SummerToWinter(timeE))
                    {
                        timeB = timeB.AddDays(-1.0);
                    }
                    if (MainVar.WinterToSummer(timeE) || MainVar.SummerToWinter(timeE))
                    {
                        timeE = timeE.AddDays(-1.0);
                    }
                    string text;
                    // isNewSchedule comes from LoadData. It stays at its initial value when no
                    // t_PortSchedule row was found, and becomes false when a row exists.
                    if (isNewSchedule)
                    {
                        // The insert is positional: id, AllTime, DayTimeB, DayTimeE, AllWeek,
                        // DayOfWeek, AllMonth, DayOfMonth. This matches the column names in the
                        // update branch, so the two value orders must stay in step with the table.
                        text = string.Format("insert into t_PortSchedule values({0:G}, {1:G}, {2:G}, {3:G}, {4:G}, {5:G}, {6:G}, {7:G})",
                            id, 
                            CBAllTime.Checked ? 1 : 0, 
                            MainVar.DateToDateTimeFormat(timeB), 
                            MainVar.DateToDateTimeFormat(timeE), 
                            CBAllWeek.Checked ? 1 : 0,
                            dow, 
                            CBAllMonth.Checked ? 1 : 0, 
                            dom);
                    }
                    else
                    {
                        text = string.Format("update t_PortSchedule set AllTime={0:G}, DayTimeB={1:G}, DayTimeE={2:G}, AllWeek={3:G}, DayOfWeek={4:G}, AllMonth={5:G}, DayOfMonth={6:G} where idPorts={7:G}",
                            CBAllTime.Checked ? 1 : 0, 
                            MainVar.DateToDateTimeFormat(timeB), 
                            MainVar.DateToDateTimeFormat(timeE), 
                            CBAllWeek.Checked ? 1 : 0, 
                            dow, 
                            CBAllMonth.Checked ? 1 : 0, 
                            dom, 
                            id);
                    }
                    if (!dm.ExecCommand(text))
                    {
                        throw new Exception(Properties.CommonResource.cErrUpGraph + " \r\n" + text);
                    }
                }

                // The reserve list is written only while reserve use is checked; otherwise the
                // stored list is left as it is. The string always starts with "0", and checked
                // ports 5 and 9 give "0,5,9".
                if (cbUseReserv.Checked)
                {
                    string reserv_str = "0";
                    for (int i = 0; i < clbReservPoints.Items.Count; i++)
                    {
                        if(clbReservPoints.GetItemChecked(i))
                            reserv_str = reserv_str + "," + (clbReservPoints.Items[i] as ReservPort).Id.ToString();
                    }
                    string sql = string.Format("update t_ports set reservPortList = '{0}' where idports = {1}", reserv_str,id);
                    if (!dm.ExecCommand(sql))
                    {
                        throw new Exception(Properties.CommonResource.cErrAddReservPort + " \r\n" + sql);
                    }
                }

                // The useevents flag is written on every save, whatever the state of the reserve
                // and schedule parts.
                string update_use_events = string.Format("update t_ports set useevents = {0} where idports = {1}",
                    cbUseEvents.Checked ? 1 : 0, id);
                if (!dm.ExecCommand(update_use_events))
                {
                    throw new Exception(Properties.CommonResource.cErrChangeField + "  'useevents'!");
                }

                // All event parameters of type 1 for this port are deleted, and then every grid
                // row is inserted again. An empty grid therefore leaves the port with no type-1
                // parameters.
                dm.ExecCommand("delete from t_portparam where idport = {0} and idtype = 1", id);
                foreach (DataGridViewRow row in gridEvents.Rows)
                {
                    // The id is read again for each row, after the previous row's insert, so each
                    // row gets the value GetMaxInt returns at that moment. The literal 1 is the
                    // same idtype that the delete above removes.
                    var maxIdparam = dm.GetMaxInt("id", "t_portparam");
                    dm.ExecCommand("insert into t_portparam VALUES ({0}, {1}, {2}, 1, '{3}', '{4}', {5})",
                        maxIdparam, id, row.Cells["idparam"].Value,
                        Convert.ToString(row.Cells["val"].Value).Replace("\'", "\'\'"),
                        Convert.ToString(row.Cells["eventparam"].Value).Replace("\'", "\'\'"),
                        row.Cells["active"].Value);
                }

                // Setting NodeId first makes addNodeParams save under the port's id, which matters
                // for a new port whose id was assigned above. The delete and the save run together
                // in one transaction.
                try
                {
                    addNodeParams.NodeId = id;
                    dm.StartTransaction();
                    addNodeParams.DeleteParams();
                    // When SaveParams reports failure, the transaction is rolled back and false is
                    // returned without a message from this method.
                    if (!addNodeParams.SaveParams())
                    {
                        dm.RollbackTransaction();
                        return false;
                    }
                    dm.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // An exception here is handled locally: the rollback runs and
                    // errSaveFiderParam is shown. The outer catch is never reached in that case.
                    dm.RollbackTransaction();
                    Err.ShowError(
                        Properties.CommonResource.cError,
                        Properties.CommonResource.errSaveFiderParam,
                        ex.ToString());

                    return false;                 
                }
            }
            catch (Exception ex2)
            {
                // Failures in any earlier step, including the procedure replies thrown above, end
                // here with the general mChangeEntryErr message.
                Err.ShowError(
                    Properties.CommonResource.cError,
                    Properties.CommonResource.mChangeEntryErr,
                    ex2.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the form for port id. When no row is found, the controls keep the defaults set
        /// here. That is the path for a new port with id 0.
        /// </summary>
        public void LoadData()
        {
            // The query joins the port to sp_TypePort on idTypePort, so a port whose type has no
            // entry there returns no row. It is then shown as a new port.
            string query = "select p.idPorts, sp.NameTypePort, p.NamePorts, p.rsPort, p.rsSpeed, p.ipAdres, p.ipPort, p.isModem, p.ModemStr, p.Period, p.LastConn, p.Active, p.TimeOffset, p.RepeatCnt, p.idTypePort, idUSPD, p.ReadTm, p.WriteTm, p.WriteDelay, p.HandHTm, p.EType, p.PortMode, p.reserveport, p.reservPortList, p.useEvents, p.idsector from t_Ports p, sp_TypePort sp where p.idTypePort=sp.idTypePort and idPorts = {0:G}";
            dm.ExecQry(QrSc, "t_Ports", query, id);
            // Defaults for a new port: last connection now, time offset 0, three repeats, period
            // 30. For an existing port, the loaded row overwrites them.
            EdLastConn.Value = DateTime.Now;

            RefreshEvents();

            EdTimeOffset.Value = 0m;
            EdRepeatCnt.Text = "3";
            CbPeriod.SelectedValue = 30;
            // The next sort number is one past the largest among 'PORT' nodes, or 1 when there are
            // none, because coalesce turns a null max into 0.
            EdSortNum.Text = dm.GetStringNE("select coalesce(max(SortNum),0) + 1 from t_ReqTree where TypeNode='PORT'");
            if (QrSc.Tables["t_Ports"].Rows.Count == 0)
            {
                EdSortNum.Text = dm.GetStringNE("select coalesce(max(SortNum),0) + 1 from t_ReqTree where TypeNode='PORT'");
            }
            else
            {
                // idNode is found through ObjRef, matching the node that PostData inserted for
                // this port. PostData's update branch depends on it.
                idNode = dm.GetString("select idNode from t_ReqTree where TypeNode='PORT' and ObjRef={0}", id);                
                RefreshReservPoint();

                DataRow dataRow = QrSc.Tables["t_Ports"].Rows[0];

                // Events show as used only when the stored flag is "1" and gridEvents holds at
                // least one row. This line runs after RefreshEvents.
                cbUseEvents.Checked = dataRow["useEvents"].ToString() == "1" && gridEvents.Rows.Count > 0;

                EdSortNum.Text = dm.GetString("select SortNum from t_ReqTree where TypeNode='PORT' and ObjRef={0}", dataRow["idPorts"].ToString());
                // The combo boxes also keep the raw stored ids in their Tag properties, in
                // addition to the selection made further down.
                cbTypePort.Tag = dataRow["idTypePort"].ToString();
                cbPortMode.Tag = dataRow["PortMode"].ToString();
                cbSector.Tag = dataRow["idsector"].ToString();
                EdName.Text = dataRow["NamePorts"].ToString();
                // A RsPort that is empty, not an integer, or outside the control's range throws,
                // and the empty catch leaves EdRSPort at its previous value. TimeOffset below is
                // handled the same way.
                try
                {
                    EdRSPort.Value = int.Parse(dataRow["RsPort"].ToString());
                }
                catch
                {
                }
                CbRSSpeed.Text = dataRow["RsSpeed"].ToString();
                EdIPAddr.Text = dataRow["IPAdres"].ToString();
                EdIPPort.Text = dataRow["IPPort"].ToString();
                cbUseReserv.Tag = dataRow["reservPortList"].ToString();
                cbUseReserv.Checked = dataRow["reserveport"].ToString() == "1";
                EdModemStr.Text = dataRow["ModemStr"].ToString();
                if (dataRow["Period"].ToString() != "")
                {
                    CbPeriod.SelectedValue = dataRow["Period"];
                }
                if (dataRow["idTypePort"].ToString() != "")
                {
                    // Selecting the port type fires cbTypePort_SelectedIndexChanged, which
                    // overwrites the four timeout fields with defaults. Those fields are loaded
                    // afterwards, so the stored timeouts win over the defaults.
                    cbTypePort.SelectedValue = dataRow["idTypePort"];
                }
                if (dataRow["LastConn"].ToString() != "")
                {
                    EdLastConn.Value = Convert.ToDateTime(dataRow["LastConn"].ToString());
                }
                CbActive.Checked = (dataRow["Active"].ToString() == "1");
                try
                {
                    EdTimeOffset.Value = int.Parse(dataRow["TimeOffset"].ToString());
                }
                catch
                {
                }
                EdRepeatCnt.Text = dataRow["RepeatCnt"].ToString();
                EdReadTm.Text = dataRow["ReadTm"].ToString();
                EdWriteTm.Text = dataRow["WriteTm"].ToString();
                EdWriteDelay.Text = dataRow["WriteDelay"].ToString();
                EdHandHTm.Text = dataRow["HandHTm"].ToString();

                if (dataRow["PortMode"].ToString() != "")
                {
                    cbPortMode.SelectedValue = dataRow["PortMode"].ToString();
                }
                if (dataRow["idsector"].ToString() != "")
                {
                    // If the stored sector id is not among the combo's values, SelectedValue stays
                    // null. The selection then falls back to "0".
                    cbSector.SelectedValue = dataRow["idsector"].ToString();
                    if (cbSector.SelectedValue == null)
                    {
                        cbSector.SelectedValue = "0";
                    }
                }

                // A null or non-numeric idUSPD leaves 0. PostData sends 0 back as an empty string,
                // so the value keeps the same form across a load and a save.
                idUSPD = 0;
                int uspd;
                if (int.TryParse(dataRow["idUSPD"].ToString(), out uspd))
                {
                    idUSPD = uspd;
                }

                // Any failure in this block ends in the catch, including a parse error on a stored
                // value. The catch turns the schedule off for this form and moves tabPage3 under
                // TCTemp.
                try
                {
                    // Узнаём есть ли график этого объекта
                    query = "select count(*) from t_PortSchedule where idPorts = {0:G}";
                    dm.GetObjectEx(query, id);
                    query = "select * from t_PortSchedule where idPorts = {0:G}";
                    dm.ExecQry(QrSc, "t_PortSchedule", query, id);
                    if (QrSc.Tables["t_PortSchedule"].Rows.Count != 0)
                    {
                        dataRow = QrSc.Tables["t_PortSchedule"].Rows[0];
                        isNewSchedule = false;
                        CBAllTime.Checked = dataRow["AllTime"].ToString() == "1";
                        CBAllWeek.Checked = dataRow["AllWeek"].ToString() == "1";
                        CBAllMonth.Checked = dataRow["AllMonth"].ToString() == "1";
                        PnlDifTime.Enabled = !CBAllTime.Checked;
                        PnlDifWeek.Enabled = !CBAllWeek.Checked;
                        PnlDifMonth.Enabled = !CBAllMonth.Checked;
                        // dow and dom are bit masks. The checkbox whose Tag is n stands for bit
                        // n-1. Empty columns give 0, meaning no day selected.
                        if (dataRow["DayOfWeek"].ToString() != "")
                        {
                            dow = byte.Parse(dataRow["DayOfWeek"].ToString());
                        }
                        else
                        {
                            dow = 0;
                        }
                        if (dataRow["DayOfMonth"].ToString() != "")
                        {
                            dom = int.Parse(dataRow["DayOfMonth"].ToString());
                        }
                        else
                        {
                            dom = 0;
                        }
                        foreach (Control control in PnlDifWeek.Controls)
                        {
                            if (control is KryptonCheckBox)
                            {
                                // Example: dow 5 (binary 101) checks the boxes tagged 1 and 3,
                                // because 5 & 1 and 5 & 4 are non-zero.
                                int idx = int.Parse(control.Tag.ToString());
                                ((KryptonCheckBox)control).Checked = ((dow & (byte)Math.Pow(2.0, idx - 1)) > 0);
                            }
                        }
                        foreach (Control control2 in PnlDifMonth.Controls)
                        {
                            if (control2 is KryptonCheckBox)
                            {
                                int idx2 = int.Parse(control2.Tag.ToString());
                                ((KryptonCheckBox)control2).Checked = ((dom & (int)Math.Pow(2.0, idx2 - 1)) > 0);
                            }
                        }
                        if (dataRow["DayTimeB"].ToString() != "")
                        {
                            timeB = DateTime.Parse(dataRow["DayTimeB"].ToString());
                        }
                        if (dataRow["DayTimeE"].ToString() != "")
                        {
                            timeE = DateTime.Parse(dataRow["DayTimeE"].ToString());
                        }
                        // isRefresh is false while the hour and minute controls are set, so
                        // EdTimeB/EdTimeE_SelectedIndexChanged return early and do not rewrite
                        // timeB and timeE during loading.
                        isRefresh = false;
                        EdTimeBH.SelectedIndex = timeB.Hour;
                        EdTimeBM.Text = timeB.ToString("mm");
                        EdTimeEH.SelectedIndex = timeE.Hour;
                        EdTimeEM.Text = timeE.ToString("mm");
                        isRefresh = true;
                    }
                }
                catch
                {
                    // Если запрос не выполнился, отключаем график опроса
                    UseSchedule = false;
                    tabPage3.Parent = TCTemp;
                    isRefresh = true;
                }
            }
        }

		/// <summary>
		/// LoadData runs before addNodeParams is set up. The field id was already fixed before the
		/// form loaded, so NodeId is 0 for a new port; PostData sets NodeId again before saving.
		/// </summary>
		private void PortForm_Load(object sender, EventArgs e)
		{
            tabControl1.SelectedIndex = 0;
            LoadTips();
            LoadData();

            addNodeParams.Dm = dm;
            addNodeParams.NodeId = id;
            addNodeParams.TypeDenom = "PORT";
            addNodeParams.EtypeParam = "";
            addNodeParams.LoadParams();

            // For a new port the form has no cancel button, so Escape no longer closes the dialog
            // through it.
            if (id == 0)
            {
                CancelButton = null;
            }
		}

        private void LoadTips()
        {
        }

        private void BtOK_Click(object sender, EventArgs e)
        {
            // id is copied before PostData because PostData gives a new port its id. The copy
            // shows whether this save created the port.
            int idPort = id;
            if (PostData())
            {
                if (idPort == 0)
                {
                    // The log entry uses the id PostData assigned. The name has its quotes
                    // doubled, as in the SQL written elsewhere.
                    MainVar.ToDbLog(MainVar.DbLogMessageType.AddRPoint, id, string.Format(Properties.CommonResource.logCreateRPoint, EdName.Text.Replace("\'", "\'\'")));
                }
                else
                {
                    MainVar.ToDbLog(MainVar.DbLogMessageType.ChangeRPoint, id, string.Format(Properties.CommonResource.logEditRPoint, EdName.Text.Replace("\'", "\'\'")));
                }
                // These properties carry the saved name, sort number, mode text and active flag
                // back to the caller after the dialog returns OK. When PostData fails the form
                // stays open.
                NewPortName = EdName.Text;
                NewNumPP = Convert.ToInt64(EdSortNum.Text);
                NewPortTypeWork = cbPortMode.Text;
                NewPortActive = CbActive.Checked;
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// The sender's Tag gives the day number; day n maps to bit n-1 of dow, so Tag 3 maps to
        /// 2^2 = 4.
        /// </summary>
        private void CBW_CheckedChanged(object sender, EventArgs e)
        {
            int idx = int.Parse(((KryptonCheckBox)sender).Tag.ToString());
            if (((KryptonCheckBox)sender).Checked)
            {
                dow |= (byte)Math.Pow(2.0, idx - 1);
            }
            else
            {
                // Unchecking uses XOR, which clears a bit that is set. Example: dow 5 with Tag 1
                // unchecked gives 4.
                dow ^= (byte)Math.Pow(2.0, idx - 1);
            }
            RefreshGraph();
        }

        /// <summary>
        /// Works like CBW_CheckedChanged, but on dom, which is an int so it can hold bits for month
        /// days beyond 8.
        /// </summary>
        private void CBM_CheckedChanged(object sender, EventArgs e)
        {
            int idx = int.Parse(((KryptonCheckBox)sender).Tag.ToString());
            if (((KryptonCheckBox)sender).Checked)
            {
                dom |= (int)Math.Pow(2.0, idx - 1);
            }
            else
            {
                dom ^= (int)Math.Pow(2.0, idx - 1);
            }
            RefreshGraph();
        }

        /// <summary>
        /// Returns early while loading (isRefresh false) or when either field is not an integer.
        /// Otherwise only the hour and minute change and the date is kept.
        /// </summary>
        private void EdTimeB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isRefresh || !int.TryParse(EdTimeBH.Text, out int hour) || !int.TryParse(EdTimeBM.Text, out int minute))
            {
                return;
            }
            // The hour and minute are shifted by the difference. Example: from 08:30, choosing 10
            // and "15" gives AddHours(2), then AddMinutes(-15), which yields 10:15.
            timeB = timeB.AddHours(hour - timeB.Hour);
            timeB = timeB.AddMinutes(minute - timeB.Minute);
            RefreshGraph();
        }

        private void EdTimeE_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isRefresh || !int.TryParse(EdTimeEH.Text, out int hour) || !int.TryParse(EdTimeEM.Text, out int minute))
            {
                return;
            }
            timeE = timeE.AddHours(hour - timeE.Hour);
            timeE = timeE.AddMinutes(minute - timeE.Minute);
            RefreshGraph();
        }

        /// <summary>
        /// The cases compare the selected value as text. Every listed type resets the timeouts to
        /// 10000/2000/0/2000. Any other value leaves all fields and enabled states as they are.
        /// </summary>
        private void cbTypePort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ID в базе
            switch (cbTypePort.SelectedValue.ToString())
            {
                // Types 1 and 4 enable the IP address and port and disable the serial fields.
                // Types 2 and 3 do the reverse. Only type 1 labels the modem field as connection
                // parameters.
                case "1":
                    EdReadTm.Text = "10000";
                    EdWriteTm.Text = "2000";
                    EdWriteDelay.Text = "0";
                    EdHandHTm.Text = "2000";
                    EdRSPort.Enabled = false;
                    CbRSSpeed.Enabled = false;
                    EdIPAddr.Enabled = true;
                    EdIPPort.Enabled = true;
                    EdModemStr.Enabled = true;
                    kryptonLabel11.Text = Properties.CommonResource.cParamConnect+":";
                    break;
                case "2":
                    EdReadTm.Text = "10000";
                    EdWriteTm.Text = "2000";
                    EdWriteDelay.Text = "0";
                    EdHandHTm.Text = "2000";
                    EdRSPort.Enabled = true;
                    CbRSSpeed.Enabled = true;
                    EdIPAddr.Enabled = false;
                    EdIPPort.Enabled = false;
                    EdModemStr.Enabled = true;
                    kryptonLabel11.Text = Properties.CommonResource.cStrInit + ":";
                    break;
                case "3":
                    EdReadTm.Text = "10000";
                    EdWriteTm.Text = "2000";
                    EdWriteDelay.Text = "0";
                    EdHandHTm.Text = "2000";
                    EdRSPort.Enabled = true;
                    CbRSSpeed.Enabled = true;
                    EdIPAddr.Enabled = false;
                    EdIPPort.Enabled = false;
                    EdModemStr.Enabled = true;
                    kryptonLabel11.Text = Properties.CommonResource.cStrInit + ":";
                    break;
                // Type 4 also disables the modem string, so its value is still sent by PostData
                // but cannot be edited.
                case "4":
                    EdReadTm.Text = "10000";
                    EdWriteTm.Text = "2000";
                    EdWriteDelay.Text = "0";
                    EdHandHTm.Text = "2000";
                    EdRSPort.Enabled = false;
                    CbRSSpeed.Enabled = false;
                    EdIPAddr.Enabled = true;
                    EdIPPort.Enabled = true;
                    EdModemStr.Enabled = false;
                    kryptonLabel11.Text = Properties.CommonResource.cStrInit + ":";
                    break;
            }
            
        }

        private void CBAllTime_CheckedChanged(object sender, EventArgs e)
        {
            PnlDifTime.Enabled = !CBAllTime.Checked;
            RefreshGraph();
        }

        private void CBAllWeek_CheckedChanged(object sender, EventArgs e)
        {
            PnlDifWeek.Enabled = !CBAllWeek.Checked;
            RefreshGraph();
        }

        private void CBAllMonth_CheckedChanged(object sender, EventArgs e)
        {
            PnlDifMonth.Enabled = !CBAllMonth.Checked;
            RefreshGraph();
        }

        private void EdModemStr_Enter(object sender, EventArgs e)
        {
            string text = Properties.CommonResource.cStrHelp;
            // The help tip opens just below the modem field, at a vertical offset equal to the
            // field's height, and EdModemStr_Leave hides it.
            tt.Show(text, EdModemStr, 0, EdModemStr.Height);
        }

        private void EdModemStr_Leave(object sender, EventArgs e)
        {
            tt.Hide(EdModemStr);
        }

        /// <summary>
        /// Draws nothing unless IsDayPollible is set. Otherwise it adds a red vertical line, 2
        /// pixels wide, at x = inTimeOffset, running from y = -1 to y = 0.5.
        /// </summary>
        private void SetOprosPoint(double inTimeOffset)
        {
            if (!IsDayPollible)
            {
                return;
            }
            double num = inTimeOffset;
            zedZone.GraphPane.AddCurve("", new double[]
            {
                num, 
                num
            }, new double[]
            {
                -1.0, 
                0.5
            }, Color.Red, SymbolType.None).Line.Width = 2f;
        }

        /// <summary>
        /// The XDate built from the shifted DateTime converts to ZedGraph's double date value.
        /// Example: the base date plus 1.5 gives the point 90 minutes later.
        /// </summary>
        private static double AddHoursToXDate(DateTime inBaseDate, double inAddHours)
        {
            return new XDate(inBaseDate.AddHours(inAddHours));
        }

        /// <summary>
        /// Builds a box from x = inForm to x = inTo, placed at y = 2 with height 1 in axis scale
        /// units. It is anchored at its top-left and drawn behind the grid. Example: 3 to 7 gives
        /// width 4.
        /// </summary>
        private static BoxObj NewBox(double inForm, double inTo, Color inColor)
        {
            double width = inTo - inForm;
            BoxObj boxObj = new BoxObj(inForm, 2.0, width, 1.0, Color.Black, inColor);
            boxObj.Location.CoordinateFrame = CoordType.AxisXYScale;
            boxObj.Location.AlignH = AlignH.Left;
            boxObj.Location.AlignV = AlignV.Top;
            boxObj.ZOrder = ZOrder.F_BehindGrid;
            return boxObj;
        }

        /// <summary>
        /// Numbers the week from Monday as 0 to Sunday as 6. This differs from DayOfWeek, where
        /// Sunday is 0. Only a value outside the enum returns -1.
        /// </summary>
        private static int DayOfWeekToInt(DayOfWeek inDay)
        {
            switch (inDay)
            {
                case DayOfWeek.Monday:
                    return 0;
                case DayOfWeek.Tuesday:
                    return 1;
                case DayOfWeek.Wednesday:
                    return 2;
                case DayOfWeek.Thursday:
                    return 3;
                case DayOfWeek.Friday:
                    return 4;
                case DayOfWeek.Saturday:
                    return 5;
                case DayOfWeek.Sunday:
                    return 6;
                default:
                    return -1;
            }
        }

        private void RefreshGraph()
        {
        }

        /// <summary>
        /// Adds three pie slices sized in minutes that together make 1440, a full day counted from
        /// hour 6. Slices in ReqZoneColor cover inSince..inTo, and slices in NoReqZoneColor cover
        /// the rest. The order of the tests matters: inSince 2 with inTo 6 is taken by the first
        /// branch.
        /// </summary>
        private void DrowGreenSector(double inSince, double inTo)
        {
            // Window spans hour 6. Example: 2 to 10 gives 240 minutes requested, then (24-10+2)*60
            // = 960 not requested, then (6-2)*60 = 240 requested.
            if (inSince <= 6.0 && inTo >= 6.0)
            {
                PieItem pieItem = zedZone.GraphPane.AddPieSlice(((inTo - 6.0) * 60.0), ReqZoneColor, 0.0, "");
                pieItem.LabelDetail.IsVisible = false;
                pieItem.Border.Color = ReqZoneColor;
                PieItem pieItem2 = zedZone.GraphPane.AddPieSlice(((24.0 - inTo + inSince) * 60.0), NoReqZoneColor, 0.0, "");
                pieItem2.LabelDetail.IsVisible = false;
                pieItem2.Border.Color = NoReqZoneColor;
                PieItem pieItem3 = zedZone.GraphPane.AddPieSlice(((6.0 - inSince) * 60.0), ReqZoneColor, 0.0, "");
                pieItem3.LabelDetail.IsVisible = false;
                pieItem3.Border.Color = ReqZoneColor;
                return;
            }
            // Window wraps past midnight and ends by 6. Example: 22 to 4 gives (22-6)*60 = 960 not
            // requested, (24-22+4)*60 = 360 requested, and (6-4)*60 = 120 not requested.
            if (inSince >= 6.0 && inTo <= 6.0)
            {
                PieItem pieItem4 = zedZone.GraphPane.AddPieSlice(((inSince - 6.0) * 60.0), NoReqZoneColor, 0.0, "");
                pieItem4.LabelDetail.IsVisible = false;
                pieItem4.Border.Color = NoReqZoneColor;
                PieItem pieItem5 = zedZone.GraphPane.AddPieSlice(((24.0 - inSince + inTo) * 60.0), ReqZoneColor, 0.0, "");
                pieItem5.LabelDetail.IsVisible = false;
                pieItem5.Border.Color = ReqZoneColor;
                PieItem pieItem6 = zedZone.GraphPane.AddPieSlice(((6.0 - inTo) * 60.0), NoReqZoneColor, 0.0, "");
                pieItem6.LabelDetail.IsVisible = false;
                pieItem6.Border.Color = NoReqZoneColor;
                return;
            }
            // Window lies wholly before 6. Example: 1 to 4 gives (18+1)*60 = 1140 not requested,
            // 180 requested, and 120 not requested.
            if (inSince < 6.0 && inTo <= 6.0)
            {
                PieItem pieItem7 = zedZone.GraphPane.AddPieSlice(((18.0 + inSince) * 60.0), NoReqZoneColor, 0.0, "");
                pieItem7.LabelDetail.IsVisible = false;
                pieItem7.Border.Color = NoReqZoneColor;
                PieItem pieItem8 = zedZone.GraphPane.AddPieSlice(((inTo - inSince) * 60.0), ReqZoneColor, 0.0, "");
                pieItem8.LabelDetail.IsVisible = false;
                pieItem8.Border.Color = ReqZoneColor;
                PieItem pieItem9 = zedZone.GraphPane.AddPieSlice(((6.0 - inTo) * 60.0), NoReqZoneColor, 0.0, "");
                pieItem9.LabelDetail.IsVisible = false;
                pieItem9.Border.Color = NoReqZoneColor;
                return;
            }
            // Reached when both ends are at or after 6. Example: 8 to 20 gives 120 not requested,
            // 720 requested, and (30-20)*60 = 600 not requested.
            PieItem pieItem10 = zedZone.GraphPane.AddPieSlice(((inSince - 6.0) * 60.0), NoReqZoneColor, 0.0, "");
            pieItem10.LabelDetail.IsVisible = false;
            pieItem10.Border.Color = NoReqZoneColor;
            PieItem pieItem11 = zedZone.GraphPane.AddPieSlice(((inTo - inSince) * 60.0), ReqZoneColor, 0.0, "");
            pieItem11.LabelDetail.IsVisible = false;
            pieItem11.Border.Color = ReqZoneColor;
            PieItem pieItem12 = zedZone.GraphPane.AddPieSlice(((30.0 - inTo) * 60.0), NoReqZoneColor, 0.0, "");
            pieItem12.LabelDetail.IsVisible = false;
            pieItem12.Border.Color = NoReqZoneColor;
        }

        private void DrawHour(double inX, double inY, string inStr, AlignH inAlignH, AlignV inAlignV)
        {
            // The position is a chart fraction, so 0 to 1 spans the chart whatever the axis
            // scales. The text is 18-point Times New Roman with no border.
            TextObj textObj = new TextObj(inStr, inX, inY, CoordType.ChartFraction);
            textObj.Location.AlignH = inAlignH;
            textObj.Location.AlignV = inAlignV;
            textObj.FontSpec.Border.IsVisible = false;
            textObj.FontSpec.StringAlignment = StringAlignment.Center;
            textObj.FontSpec.Size = 18f;
            textObj.FontSpec.Family = "Times New Roman";
            textObj.FontSpec.Fill = new ZedGraph.Fill();
            zedZone.GraphPane.GraphObjList.Add(textObj);
        }

        /// <summary>
        /// Draws nothing unless IsDayPollible is set. Otherwise it adds a red 2-pixel line from the
        /// chart centre at (0.5, 0.5), in chart-fraction coordinates.
        /// </summary>
        private void SetOprosSector(double inTimeOffset)
        {
            if (!IsDayPollible)
            {
                return;
            }

            // The angle grows in proportion to inTimeOffset. Sine drives x and cosine drives y, so
            // an offset of 0 points straight up and gives the end point (0.5, 0.175).
            double angle =(0.2617993877991494 * inTimeOffset);
            // The horizontal reach 0.095 and vertical reach 0.325 differ, so the end point moves
            // on an ellipse rather than a circle in chart-fraction terms.
            double endX = 0.5 + Math.Sin(angle) * 0.095;
            double endY = 0.5 - Math.Cos(angle) * 0.325;
            LineObj lineObj = (new LineObj(Color.Red, 0.5, 0.5, endX, endY)
            {
                Line=
                {
                    Width=2f,
                    IsAntiAlias=true
                }
            });
            lineObj.Location.CoordinateFrame = CoordType.ChartFraction;
            zedZone.GraphPane.GraphObjList.Add(lineObj);
        }

        private void CbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshGraph();
        }

    }
}
