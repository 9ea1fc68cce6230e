/*
 * Event handlers and helpers of the DataAnalysis form, as one part of a partial class. They export
 * the active tab's grid to a table document, keep the date range on whole months when monthly mode
 * is on, and refill and re-filter the event detail grid. They also run the Gr30 and Autoread
 * context-menu actions: daily data, request logs, port and meter editors, and drill-down into
 * formula members with a back history. Drill-down state (listFiders, listFidersHistory,
 * listFiderDR, showBt) and the needFilterRefresh flag are shared across these handlers, so the
 * order in which they change these fields matters.
 */
namespace ARM
{
    using Office;
    using ARM.ViewForms;
    using ComponentFactory.Krypton.Toolkit;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Windows.Forms;

#pragma warning disable CS0612, CS0618, CS1522

    public partial class DataAnalysis : Form
    {
        /// <summary>
        /// Picks the grid to export from the active tab. The Event tab goes through EventsToExcell
        /// because its content is spread over per-cell detail lists. Any other tab value exports
        /// nothing.
        /// </summary>
        private void ToExcel()
        {
            // GetTabIndex is read once, so the export follows the tab that is selected when the
            // command runs.
            switch (GetTabIndex)
            {
                case TabType.Gr:
                    this.ExportToExcell(GrdGr);
                    break;

                case TabType.Gr30:
                    this.ExportToExcell(GrdGr30);
                    break;

                case TabType.Autoread:
                    this.ExportToExcell(GrdAutoread);
                    break;

                case TabType.LastAutoread:
                    this.ExportToExcell(GrdLastAutoread);
                    break;

                case TabType.Event:
                    this.EventsToExcell();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds one sheet from every tagged cell of GrdEvent. It makes each cell current in turn,
        /// lets GrdEvent_SelectionChanged refill GrdDetail, and copies the visible detail cells.
        /// Row 1 holds GrdDetail's visible headers and the data starts at row 2.
        /// </summary>
        private void EventsToExcell()
        {
            // An event grid with no columns has nothing to export, and the checkbox state is left
            // untouched.
            if (GrdEvent.Columns.Count == 0)
                return;

            // The user's Critical and Delete-duplicates settings are kept here so the finally
            // block can put them back after the unfiltered export.
            var critikCI = cbCritical.Checked;
            var delDublicate = cbDelDuplicates.Checked;

            // The filters are cleared while the handlers are still attached. Each change that
            // actually flips a value therefore still reaches ShowEventDetRows: cbCritical always
            // does, and cbDelDuplicates and cbFilter do while needFilterRefresh is true.
            cbCritical.Checked = false;
            cbDelDuplicates.Checked = false;
            cbFilter.SelectedIndex = 0;
            // Detaching the handlers and clearing needFilterRefresh stops the selection loop
            // below, and the restore in finally, from triggering detail refreshes through these
            // controls.
            cbCritical.CheckedChanged -= cbCritical_CheckedChanged;
            cbScript.CheckedChanged -= cbScript_CheckedChanged;
            this.needFilterRefresh = false;
            ATableDocument doc = ATableDocument.GetInstance();

            try
            {
                // This return is inside the try, so the finally block still restores the
                // checkboxes and handlers.
                if (doc == null)
                {
                    Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mTableEditorErr);
                    return;
                }

                doc.Create();
                // The column count comes from GrdDetail, not GrdEvent, because the sheet holds
                // detail rows. Each row array below is indexed up to this count.
                var countCol =
                    GrdDetail.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible == true);

                // Sheet columns are 1-based. The header of the n-th visible detail column goes to
                // row 1, column n.
                int startColIndex = 1;
                foreach (var col in GrdDetail.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible == true))
                {
                    doc.SetCellValue(1, startColIndex++, col.HeaderText);
                }

                var items = new List<object[]>();
                foreach (DataGridViewRow row in GrdEvent.Rows)
                    foreach (DataGridViewCell cel in row.Cells.Cast<DataGridViewCell>().Where(c => c.Tag != null))
                    {
                        // Each tagged event cell is made current and GrdEvent_SelectionChanged is
                        // run, which refills GrdDetail from that cell's Tag; the detail rows read
                        // next belong to this cell.
                        GrdEvent.CurrentCell = cel;
                        GrdEvent_SelectionChanged(GrdEvent, EventArgs.Empty);
                        if (GrdDetail.Rows.Count == 0)
                            continue;

                        // Each detail row gives one array of its visible cell values in column
                        // order. A DateTime becomes day.month.year hour:minute with two-digit day,
                        // month, hour and minute and a four-digit year, so day 5 of month 3 gives
                        // "05.03...".
                        foreach (DataGridViewRow rdet in GrdDetail.Rows)
                            items.Add(
                                rdet
                                    .Cells.Cast<DataGridViewCell>()
                                    .Where(c => c.Visible == true)
                                    .Select(c => (c.Value is DateTime)
                                        ? $"{((DateTime)c.Value).Day:D2}.{((DateTime)c.Value).Month:D2}.{((DateTime)c.Value).Year:D4} {((DateTime)c.Value).Hour:D2}:{((DateTime)c.Value).Minute:D2}"
                                        : c.Value).ToArray()
                                );
                    }

                // The jagged list is copied into a rectangular array because SetRangeValue takes
                // one 2-D block. For example, 3 detail rows and 4 visible columns give a 3x4
                // array.
                var DATA = new object[items.Count, countCol];
                for (int i = 0; i < items.Count; i++)
                    for (int j = 0; j < countCol; j++)
                        DATA[i, j] = items[i][j];

                // The block fills rows 2 to items.Count + 1 and columns 1 to countCol. For
                // example, 3 items and 4 columns fill rows 2 to 4 and columns 1 to 4.
                doc.SetRangeValue(2, 1, items.Count + 1, countCol, DATA);

                // The document is shown before Release is called, so the user keeps the opened
                // table.
                doc.Show();
                doc.Release();

            }
            catch (Exception E)
            {
                // Any failure during building is reported in a message box. The finally block
                // still runs afterwards.
                MessageBox.Show($@"{Properties.CommonResource.cError}: {E.Message}", Properties.CommonResource.cError);
            }
            finally
            {
                // The saved values are restored while the handlers are still detached and
                // needFilterRefresh is still false, so these assignments cause no refresh.
                // cbFilter is left at index 0.
                cbCritical.Checked = critikCI;
                cbDelDuplicates.Checked = delDublicate;
                cbCritical.CheckedChanged += cbCritical_CheckedChanged;
                cbScript.CheckedChanged += cbScript_CheckedChanged;
                this.needFilterRefresh = true;
            }
        }

        /// <summary>
        /// Exports the visible rows and columns of a plain grid. Row 1 gets the headers, and every
        /// visible row becomes one sheet row starting at row 2. Integers and doubles also get a
        /// per-cell number format.
        /// </summary>
        private void ExportToExcell(KryptonDataGridView grd)
        {
            if (grd.Columns.Count == 0)
                return;
            // The document instance is requested before the try, and a null result is reported
            // inside it.
            ATableDocument doc = ATableDocument.GetInstance();

            try
            {
                if (doc == null)
                {
                    Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mTableEditorErr);
                    return;
                }

                doc.Create();
                // countCol and the visible-row count below fix the size of DATA. They must match
                // the p and j counters of the loop.
                var countCol = grd.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible == true);

                int startColIndex = 1;
                foreach (var col in grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible == true))
                {
                    doc.SetCellValue(1, startColIndex, col.HeaderText);
                    startColIndex++;
                }

                // DATA is sized by visible rows, not by RowCount. Hidden rows are skipped and get
                // no slot.
                object[,] DATA = new object[grd.Rows.GetRowCount(DataGridViewElementStates.Visible), countCol];

                // p counts exported rows and j counts exported columns. Both are kept apart from
                // the grid indexes i and jc, which also include hidden rows and columns.
                int p = 0;
                for (int i = 0; i < grd.RowCount; i++)
                {
                    if (grd.Rows[i].Visible)
                    {
                        int j = 0;
                        for (int jc = 0; jc < grd.Columns.Count; jc++)
                        {
                            if (grd.Columns[jc].Visible)
                            {
                                object val = grd.Rows[i].Cells[jc].Value;

                                // A null cell leaves its DATA slot null but still advances j, so
                                // the later values stay under their own headers.
                                if (val == null)
                                {
                                    j++;
                                    continue;
                                }

                                // An int gets number format 0 at sheet row 2 + p. Because the
                                // double test below is a separate if, an int also reaches the
                                // final else branch and is stored there as the raw value.
                                if (val is int)
                                {
                                    if (val != DBNull.Value)
                                        DATA[p, j] = Convert.ToInt32(grd[jc, i].Value);
                                    // The column argument 1 + j is the 1-based column the value
                                    // lands in.
                                    doc.SetCellNumberFormat(2 + p, 1 + j, 0);
                                }

                                // Doubles are rounded to 5 decimal places, and the cell format
                                // call gets 5 as well.
                                if (val is double)
                                {
                                    if (val != DBNull.Value)
                                        DATA[p, j] = Math.Round(Convert.ToDouble(val), 5);

                                    doc.SetCellNumberFormat(2 + p, 1 + j, 5);
                                }
                                else if (val is DateTime)
                                {
                                    // DateTimes are written as text in the same day.month.year
                                    // hour:minute form as the event export.
                                    var t = Convert.ToDateTime(val);
                                    DATA[p, j] = $"{t.Day:D2}.{t.Month:D2}.{t.Year:D4} {t.Hour:D2}:{t.Minute:D2}";
                                }
                                else
                                {
                                    DATA[p, j] = val;
                                }

                                // ODS
                                if (doc.GetDefaultTemplateExt() == "ots" && DATA[p, j] == null)
                                    DATA[p, j] = string.Empty;

                                j++;
                            }
                        }
                        // p advances only for visible rows, so it never passes the row bound of
                        // DATA.
                        p++;
                    }
                }

                // The bounds work out to rows 2 to visible-rows + 1 and columns 1 to countCol. For
                // example, 10 visible rows and 6 visible columns give rows 2 to 11 and columns 1
                // to 6.
                doc.SetRangeValue(2, 1, 2 + grd.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1, 1 + countCol - 1, DATA);

                doc.Show();
                doc.Release();
            }
            catch (Exception E)
            {
                MessageBox.Show(string.Format("{0}: {1}", Properties.CommonResource.cError, E.Message), Properties.CommonResource.cError);
            }
        }

        /// <summary>
        /// On focus, the calendar's today marker is moved to the current clock time.
        /// </summary>
        private void EdDtStart_Enter(object sender, EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        private void EdDtEnd_Enter(object sender, EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        /// <summary>
        /// In monthly mode, any start date is moved to the first day of its month. The reassignment
        /// raises ValueChanged again, but the Day check then stops a further change.
        /// </summary>
        private void EdDtStart_ValueChanged(object sender, EventArgs e)
        {
            if (Config.Instance.DataAnalysisMonthly)
                if (EdDtStart.Value.Day != 1)
                    EdDtStart.Value = new DateTime(EdDtStart.Value.Year, EdDtStart.Value.Month, 1);
        }

        /// <summary>
        /// In monthly mode, the end date is moved to the last day of its month. For example, a date
        /// in a 30-day month goes to day 30, and one in a leap-year February goes to day 29.
        /// </summary>
        private void EdDtEnd_ValueChanged(object sender, EventArgs e)
        {
            if (Config.Instance.DataAnalysisMonthly)
                if (EdDtEnd.Value.Day != DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month))
                    EdDtEnd.Value = new DateTime(EdDtEnd.Value.Year, EdDtEnd.Value.Month,
                        DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month));
        }

        /// <summary>
        /// The detail grid is always cleared first. It is refilled from the current cell's Tag,
        /// which is read as an object[] whose elements are string[] rows, one per detail line.
        /// </summary>
        private void GrdEvent_SelectionChanged(object sender, EventArgs e)
        {
            GrdDetail.Rows.Clear();

            if (GrdEvent.CurrentCell != null && GrdEvent.CurrentCell.Tag != null)
                foreach (
                    string[] arr in
                        (object[])GrdEvent.CurrentCell.Tag)
                    GrdDetail.Rows.Add(arr);
            // ShowEventDetRows runs even when nothing was added, as it does after every filter
            // change.
            ShowEventDetRows();
        }

        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The panel is prepared for the new tab before panText is hidden.
            this.PreparePanel();
            this.panText.Visible = false;
        }

        private void cbCritical_CheckedChanged(object sender, EventArgs e)
        {
            ShowEventDetRows();
        }

        /// <summary>
        /// Filter changes refresh the details only while needFilterRefresh is true. EventsToExcell
        /// clears that flag during export.
        /// </summary>
        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.needFilterRefresh)
                ShowEventDetRows();
        }

        private void cbDelDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            if (this.needFilterRefresh)
                ShowEventDetRows();
        }

        private void btLegend_Click(object sender, EventArgs e)
        {
            // Owner is set to this form, so the legend window is owned by this form while it is
            // shown modelessly.
            ColorLegend frm = new ColorLegend {Owner = this};
            frm.Show();
        }

        private void btnLegendMain_Click(object sender, EventArgs e)
        {
            // The analysis legend gets the image from pictureBox1.
            AnalysisColorLegend f = new AnalysisColorLegend(new[] { pictureBox1.Image }) { Owner = this };
            f.Show();
        }

        /// <summary>
        /// Opens ConfigEditor on the shared Config instance, limited to the five properties named
        /// in cfgDesc, each paired with its resource label. Changes are applied to the form only
        /// when the editor returns OK.
        /// </summary>
        private void btnConf_Click(object sender, EventArgs e)
        {
            Config cfg = Config.Instance;
            var cfgDesc = new Dictionary<string, object[]>
            {
                { "DataAnalysisCbGridChecked", new object[] { Properties.CommonResource.cShowVal } },
                { "DataAnalysisMonthly", new object[] { Properties.CommonResource.chbMonthly } },
                { "DataAnalysisRecalcScripts", new object[] { Properties.CommonResource.cbRecalcScripts } }
                , { "DataAnalysisRcodes", new object[] { Properties.CommonResource.cbRcodesInAnalysis } }
                , { "DataAnalysisRcodesAu", new object[] { Properties.CommonResource.cbRcodesInAnalysisAu } }
            };
            ConfigEditor frm = new ConfigEditor(cfg, cfgDesc);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // When monthly mode has just been turned on, the current range is snapped straight
                // to whole months without waiting for the next date edit.
                if (Config.Instance.DataAnalysisMonthly)
                {
                    this.EdDtStart.Value = new DateTime(EdDtStart.Value.Year, EdDtStart.Value.Month, 1);
                    this.EdDtEnd.Value = new DateTime(EdDtEnd.Value.Year, EdDtEnd.Value.Month, DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month));
                }
                // panL2 is shown only on the Gr30 tab with DataAnalysisRcodes set, or on the
                // Autoread tab with DataAnalysisRcodesAu set.
                this.panL2.Visible = (GetTabIndex == TabType.Gr30 && Config.Instance.DataAnalysisRcodes)
                    || (GetTabIndex == TabType.Autoread && Config.Instance.DataAnalysisRcodesAu);
            }
        }

        /// <summary>
        /// A double-click on a tagged Gr30 cell opens the daily viewer for one day. obj[0] is the
        /// id, obj[1] is the date used as both start and end, and obj[2] is the base of the list
        /// passed to it.
        /// </summary>
        private void GrdGr30_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report a negative row or column index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var curCell = GrdGr30.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (curCell.Tag is object[])
            {
                var obj = curCell.Tag as object[];
                string drList = "1,2,3,4";
                drList = obj[2].ToString();
                var drDefValue = Convert.ToInt32(obj[2]);
                // When the value is below 10 or above 10000, the next three numbers are added to
                // the list. For example, 5 gives "5,6,7,8", while 50 stays "50".
                if ((drDefValue < 10) | (drDefValue > 10000))
                    drList = drList + "," + (drDefValue + 1) + "," + (drDefValue + 2) + "," + (drDefValue + 3);

                var frm = new ViewDailyGr_Lite(dm, Convert.ToInt32(obj[0]), (DateTime)obj[1], (DateTime)obj[1],
                    drList, this.useDataSources);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens LogForm for the current tagged cell. It passes a filter for one day from the Tag's
        /// date, matching the row's serial in the message text, and a second filter by port for the
        /// same day.
        /// </summary>
        private void ShowLog(KryptonDataGridView grd)
        {
            var currCell = grd.CurrentCell;
            if (currCell != null && currCell.Tag is object[])
                try
                {
                    object[] dt = currCell.Tag as object[];
                    // Single quotes in the serial are doubled before it goes into the SQL text.
                    // For example, a'b becomes a''b.
                    string s_s = grd.CurrentRow.Cells["serial"].Value.ToString().Replace("'", "''");
                    string portcode = grd.CurrentRow.Cells["idports"].Value.ToString();
                    string filterappcode = "";
                    // The REQUESTER application filter is added only when the row has a port.
                    // Without a port, the port-based filter stays empty.
                    if (portcode != "")
                    {
                        filterappcode = $"and l.idapp={(int)AppList.REQUESTER} ";
                    }
                    // The window runs from the cell's date up to the same time on the next day,
                    // with both ends inclusive.
                    string filter = $@" DT>={MainVar.DateToDateTimeFormat((DateTime) dt[1])} and DT<={MainVar.DateToDateTimeFormat(((DateTime) dt[1]).AddDays(1))} and l.Mes like '%{s_s}%' {filterappcode}";
                    string oldfilter = portcode == "" ? "" : $@" DT>={MainVar.DateToDateTimeFormat((DateTime) dt[1])} and DT<={MainVar.DateToDateTimeFormat(((DateTime) dt[1]).AddDays(1))} and l.idports={portcode}";

                    // The form is disposed as soon as its modal dialog closes.
                    using (var frm = new LogForm(dm, filter, oldfilter))
                    {
                        frm.ShowDialog(this);
                    }
                }
                catch
                {
                    // ignored
                }
        }

        /// <summary>
        /// Sets the Gr30 menu items for the current cell. Rows whose idTypeFider is "-2" only get
        /// the composition item, while tagged cells of other rows get the data, log, and edit
        /// items.
        /// </summary>
        private void pmnGr30Cell_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var cell = GrdGr30.CurrentCell;
            if (cell == null)
            {
                // Without a current cell, the menu is not opened.
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
            bool lTypeFider = false;
            try
            {
                // If the column or value is missing, the exception is swallowed and lTypeFider
                // stays false.
                lTypeFider = GrdGr30.Rows[cell.RowIndex].Cells["idTypeFider"].Value.ToString() == "-2";
            }
            catch (Exception)
            {
            }

            pmnGr30ShowSostav.Visible = lTypeFider;
            pmnGr30ShowData.Visible = cell.Tag is object[];
            pmnGr30ShowLog.Visible = cell.Tag is object[] && !lTypeFider;
            pmnGr30ShowLog2.Visible = cell.Tag is object[] && !lTypeFider;
            pmnGr30EditMeter.Visible = cell.Tag is object[] && !lTypeFider;
            pmnGr30EditRequestPoint.Visible = cell.Tag is object[] && !lTypeFider;
            // The menu is cancelled when the row is neither a "-2" row nor a tagged cell, since no
            // item would be visible.
            if (!lTypeFider && !(cell.Tag is object[]))
                e.Cancel = true;
        }

        /// <summary>
        /// Opens the daily viewer for the tagged cell's date. Its list comes from listFiderDR,
        /// which pmnGr30ShowSostav_Click fills for each member id in obj[0].
        /// </summary>
        private void pmnGr30ShowData_Click(object sender, System.EventArgs e)
        {
            var curCell = GrdGr30.CurrentCell;
            if (curCell != null && curCell.Tag is object[])
            {
                object[] obj = curCell.Tag as object[];
                string drList = "1,2,3,4";
                try
                {
                    // When the id is not in listFiderDR, the indexer throws and the default
                    // "1,2,3,4" is kept.
                    drList = string.Join(",", listFiderDR[obj[0].ToString()].ToArray());
                }
                catch (Exception)
                {
                }
                ViewDailyGr_Lite frm = new ViewDailyGr_Lite(dm, Convert.ToInt32(obj[0]), (DateTime)obj[1], (DateTime)obj[1], drList, this.useDataSources);
                frm.ShowDialog(this);
            }

        }

        private void pmnGr30ShowLog_Click(object sender, System.EventArgs e)
        {

            this.ShowLog(GrdGr30);
        }


        /// <summary>
        /// The Autoread cell menu opens only for a tagged cell, because its only action reads the
        /// Tag.
        /// </summary>
        private void pmnAutoreadCell_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var cell = GrdAutoread.CurrentCell;
            if (cell == null || !(cell.Tag is object[]))
                e.Cancel = true;
        }

        private void pmnAutoreadShowLog_Click(object sender, System.EventArgs e)
        {
            this.ShowLog(GrdAutoread);
        }

        private void chbOnlyActive_CheckedChanged(object sender, System.EventArgs e)
        {
            this.RefreshGrid();
        }

        /// <summary>
        /// Both sort clicks and node-type changes rebuild the tree. A node-type change prepares the
        /// panel first.
        /// </summary>
        private void sortBtn_BtnSortClickEvent(object sender, System.EventArgs e)
        {
            this.LoadTree();
        }

        private void nodeTypeSelect_CbbChangeIndexEvent(object sender, System.EventArgs e)
        {
            this.PreparePanel();
            this.LoadTree();
        }

        /// <summary>
        /// Switching tree tabs hides the remote-request panel and sets showBt before the tree is
        /// reloaded.
        /// </summary>
        private void TCTree_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.panRemoteReq.Visible = false;
            this.showBt = true;
            this.LoadTree();
        }

        /// <summary>
        /// Finds the tree parent node of the port, opens PortForm modally, and reloads the tree
        /// only on OK. A non-numeric idPorts makes Int32.Parse throw.
        /// </summary>
        private void ShowPortForm(string idPorts)
        {
            int idNode =
                dm.GetNumber("select ParentRef from t_ReqTree where NameNode='PORT' and ObjRef={0}", idPorts);

            if (new PortForm(dm, Int32.Parse(idPorts), 0, idNode) { Visible = false }.ShowDialog(this) == DialogResult.OK)
                LoadTree();
        }

        /// <summary>
        /// Opens the register editor for the meter in the current Gr30 row's idschet column. The
        /// meter's configuration-tree node is passed along with the read-only flag from MainVar.
        /// </summary>
        private void ShowRegisterForm(string idPorts)
        {
            int idNode =
                dm.GetNumber("select ParentRef from t_ReqTree where NameNode='PORT' and ObjRef={0}", idPorts);
            var idSchet = Int32.Parse(GrdGr30.CurrentRow.Cells["idschet"].Value.ToString());
            int idMeterNode = dm.GetNumberNE("select idnode from t_conftree where typedenom='METER' and objref={0}", idSchet);
            addRegister frm = new addRegister(dm, idSchet, idMeterNode, 0, MainVar.ConfReadOnly) { Visible = false };
            if (frm.ShowDialog(this) == DialogResult.OK)
                LoadTree();
        }

        /// <summary>
        /// Chooses which port of the current row's fider to edit. A single linked port is opened
        /// directly. Otherwise an active port with portmode 0 is preferred, then any port with
        /// portmode 0, and then the first port id in the list.
        /// </summary>
        private void pmnGr30Edit_Click(object sender, System.EventArgs e)
        {
            var idFider = GrdGr30.CurrentRow.Cells["idfiders"].Value.ToString();
            DataSet ds = new DataSet();
            string ports = "";
            dm.ExecQry(ds, "ports", "select idports from t_portdescr where idfiders={0}", idFider);
            if (ds.Tables["ports"].Rows.Count == 1)
            {
                this.ShowPortForm(ds.Tables["ports"].Rows[0]["idports"].ToString());
                return;
            }
            // The port ids are joined with commas for the IN clause. For example, ports 7 and 9
            // give "7,9".
            foreach (DataRow row in ds.Tables["ports"].Rows)
            {
                if (ports != "")
                    ports = ports + ",";
                ports = ports + row["idports"];
            }

            // A fider with no linked ports builds an empty list, and no form is opened.
            if (ports != "")
            {
                dm.ExecQry(ds, "ports", "select * from t_ports where idports in ({0}) and active=1 and portmode=0", ports);
                if (ds.Tables["ports"].Rows.Count == 0)
                {
                    dm.ExecQry(ds, "ports", "select * from t_ports where idports in ({0}) and portmode=0", ports);
                    // When no port has mode 0 the first port of the point is opened.
                    this.ShowPortForm(ds.Tables["ports"].Rows.Count > 0 ? ds.Tables["ports"].Rows[0]["idports"].ToString() : ports.Split(',')[0]);
                    return;
                }
                this.ShowPortForm(ds.Tables["ports"].Rows[0]["idports"].ToString());
            }


        }

        /// <summary>
        /// Uses the same port choice as pmnGr30Edit_Click, but opens the register editor for the
        /// chosen port instead of the port form.
        /// </summary>
        private void pmnGr30EditMeter_Click(object sender, System.EventArgs e)
        {
            var idFider = GrdGr30.CurrentRow.Cells["idfiders"].Value.ToString();
            DataSet ds = new DataSet();
            string ports = "";
            dm.ExecQry(ds, "ports", "select idports from t_portdescr where idfiders={0}", idFider);
            if (ds.Tables["ports"].Rows.Count == 1)
            {
                this.ShowRegisterForm(ds.Tables["ports"].Rows[0]["idports"].ToString());
                return;
            }
            foreach (DataRow row in ds.Tables["ports"].Rows)
            {
                if (ports != "")
                    ports = ports + ",";
                ports = ports + row["idports"];
            }

            if (ports != "")
            {
                dm.ExecQry(ds, "ports", "select * from t_ports where idports in ({0}) and active=1 and portmode=0", ports);
                if (ds.Tables["ports"].Rows.Count == 0)
                {
                    dm.ExecQry(ds, "ports", "select * from t_ports where idports in ({0}) and portmode=0", ports);
                    this.ShowRegisterForm(ds.Tables["ports"].Rows.Count > 0 ? ds.Tables["ports"].Rows[0]["idports"].ToString() : ports.Split(',')[0]);
                    return;
                }
                this.ShowRegisterForm(ds.Tables["ports"].Rows[0]["idports"].ToString());
            }


        }

        /// <summary>
        /// Drills into the members of the current fider's formula, leaving out the fider itself.
        /// listFiders becomes their distinct ids, listFiderDR maps each id to its distinct dr
        /// values, and the previous list from GetFiders() is pushed onto the history.
        /// </summary>
        private void pmnGr30ShowSostav_Click(object sender, System.EventArgs e)
        {
            var curCell = GrdGr30.CurrentCell;
            if (curCell == null)
            {
                return;
            }
            // listFiderDR and lstFider are cleared before the query, so they are also left empty
            // when the formula has no members.
            listFiderDR.Clear();
            lstFider.Clear();
            string idFider = this.GrdGr30.Rows[curCell.RowIndex].Cells["idFiders"].Value.ToString();
            var dt = dm.ExecQry(
                "select idfiders, dr from t_formula_member where idformula = (select idformula from t_fiders where idFiders = {0}) and idfiders != {0}",
                idFider);

            // Duplicate ids are removed before joining. For example, rows (12,1), (12,2), (15,1)
            // give "12,15".
            string idFiders = String.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["idfiders"].ToString()).ToArray().Distinct().ToArray());
            if (idFiders == "")
                return;
            // Continuing that example, this loop gives 12 mapped to [1,2] and 15 mapped to [1]. A
            // repeated pair is stored only once.
            foreach (DataRow r in dt.Rows)
            {
                List<String> DR_list = new List<string>();
                if (!listFiderDR.ContainsKey(r["idfiders"].ToString()))
                {
                    DR_list.Add(r["dr"].ToString());
                    listFiderDR.Add(r["idfiders"].ToString(), DR_list);
                }
                else
                {
                    DR_list = listFiderDR[r["idfiders"].ToString()];
                    if (!DR_list.Contains(r["dr"].ToString()))
                        DR_list.Add(r["dr"].ToString());
                }
            }
            // The current list is saved before listFiders changes, so btBack_Click can return to
            // it.
            listFidersHistory.Add(GetFiders());
            panBack.Visible = true;
            panRemoteReq.Visible = true;
            showBt = true;
            this.listFiders = idFiders;
            this.RefreshData();

        }

        /// <summary>
        /// A new tree selection resets the drill-down: the list and history are cleared and the
        /// back and remote-request panels are hidden. showBt is false for CALCDATA and CDDIR nodes.
        /// </summary>
        private void TreeFiders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            listFiders = "";
            listFidersHistory.Clear();
            panBack.Visible = false;
            panRemoteReq.Visible = false;
            var node = (ViewTreeNode)e.Node;
            if (node.TypeDenom == "CALCDATA" || node.TypeDenom == "CDDIR")
                showBt = false;
            else
                showBt = true;
        }

        /// <summary>
        /// Pops the last saved fider list and refreshes with it. The back and remote-request panels
        /// stay visible only while older lists remain in the history.
        /// </summary>
        private void btBack_Click(object sender, EventArgs e)
        {
            if (listFidersHistory.Count == 0)
                return;
            listFiders = listFidersHistory[listFidersHistory.Count - 1];
            listFidersHistory.RemoveAt(listFidersHistory.Count - 1);
            panBack.Visible = listFidersHistory.Count > 0;
            panRemoteReq.Visible = panBack.Visible;
            showBt = false;
            RefreshData();
        }

        private void  cbScript_CheckedChanged(object sender, EventArgs e)
        {
            if (this.needFilterRefresh)
                ShowEventDetRows();
        }

        /// <summary>
        /// Opens RemoteRequester as an MDI child of the main form tagged "RR", using the port and
        /// fider lists picked by cbFlt index 0, 1 or 2. Any other index passes empty lists.
        /// </summary>
        private void btRemoteReq_Click(object sender, EventArgs e)
        {

            try
            {
                // Without a main form, there is no MDI parent and nothing is opened.
                if (MainVar.mainForm == null)
                {
                    return;
                }

                var port = new List<int>();
                var fider = new List<int>();
                switch (cbFlt.SelectedIndex)
                {
                    case 0:
                        port = lstPort;
                        fider = lstFider;
                        break;

                    case 1:
                        port = lstPort1;
                        fider = lstFider1;
                        break;

                    case 2:
                        port = lstPort2;
                        fider = lstFider2;
                        break;
                }

                new RemoteRequester(port, fider)
                {
                    MdiParent = MainVar.mainForm,
                    Tag = "RR"
                }.Show();
            }
            catch (Exception ex)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mErrRemoteReqInit, ex.ToString());
            }
        }

        private void TreePorts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            panRemoteReq.Visible = false;
        }

        /// <summary>
        /// Fills selSource with the chosen data-source ids. It holds 0 when data sources are off or
        /// none is selected, and every available source when the selection contains -1.
        /// </summary>
        public void getListSource()
        {
            this.selSource.Clear();
            if (!this.useDataSources)
            {
                this.selSource.Add(0);
                return;
            }
            // selSource now refers to the list that cbListS returns, so the Add below acts on that
            // list.
            this.selSource = this.cbListS.DataSourcesList;
            if (this.selSource.Count == 0)
                this.selSource.Add(0);
            if (this.selSource.Contains(-1))
            {
                this.selSource.Clear();
                this.selSource = this.cbListS.AllDataSourcesList;
            }
        }

        /// <summary>
        /// The server log is requested only while the Gr30 page is selected.
        /// </summary>
        private void pmnGr30ShowLog2_Click(object sender, EventArgs e)
        {
            if (this.TC.SelectedPage == this.tabGr30)
                this.GetAndShowLogFile(this.GrdGr30);
        }

        /// <summary>
        /// Создает и возвращает ecDBCommanModule по выбору пользователя, если такой необходим
        /// </summary>
        /// <param name="autosel">Автоматический выбор, если имеется в настройках</param>
        /// <param name="sector">Номер сектора для фильтрации настроек в выборе</param>
        private ecDBCommanModule getDBManager(bool autosel = true, int? sector = null) => useDBManager && dm != null ? SelectDbManagerF.SelectDBManager(dm, eCmdModuleType.Requester, autosel, sector) : null;
    
        /// <summary>
        /// Asks a DB manager for the requester log of the row's port on the tagged cell's date, and
        /// shows the returned text in ShowLogF. Errors from the manager and missing managers are
        /// reported in message boxes. Any other failure is swallowed by the outer catch.
        /// </summary>
        private async void GetAndShowLogFile(ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd)
        {
            DataGridViewCell c = grd.CurrentCell;
            if ((c != null) && (c.Tag is object[]))
                try
                {
                    object[] obj = c.Tag as object[];
                    String idports = grd.CurrentRow.Cells["idports"].Value.ToString();
                    // For a row with port "-1", the smallest port id among the fider's masters in
                    // t_fiderlink is used instead. If none is found, the value stays "-1".
                    if (idports == "-1")
                    {
                        try
                        {//если ид портов -1, то узнаем реальные порты опроса
                            String idFider = grd.CurrentRow.Cells["idfiders"].Value.ToString();
                            idports = dm.GetString("select coalesce(min(idports),-1) from t_portdescr d,t_fiderlink l where d.idfiders=l.idmaster and l.idslave={0}", new object[] { idFider });
                            if (string.IsNullOrEmpty(idports))
                                idports = "-1";
                        }
                        catch { }
                    }


                    DateTime d = (DateTime)obj[1];

                    try
                    {
                        // The sector is looked up only for a real port. A null sector is passed on
                        // when the port is still "-1".
                        int? sector = null;
                        if (idports != "-1")
                            sector = dm.GetNumber("select idsector from t_ports where idports={0}", new object[] { idports });
                        var dbManag = getDBManager(Config.Instance.AutoSelectDBManager, sector);
                        if (dbManag != null)
                        {
                            // Both byte bounds are set to -1 in the parameter string.
                            int fromByte = -1;
                            int endByte = -1;

                            string error;
                            // The command arguments form one string of key=value pairs separated
                            // by semicolons. The date is formatted with MainVar.cDT, and the last
                            // argument is 10.
                            var ret = await DBCommandManager.ExecuteCommand(dm, dbManag.ModId, eCmdManager.GetRequesterLog,
                                $"{ecServicesManager.ServicesFunc.cPORTID}={idports};{ecServicesManager.ServicesFunc.cDATE}={ d.ToString(MainVar.cDT)};{ecServicesManager.ServicesFunc.cFROMB}={fromByte};{ecServicesManager.ServicesFunc.cFROME}={endByte}",
                                out error, 10);
                            // Only a string result counts as log text. The window title is chosen
                            // by the active language and ends with the manager's name.
                            if ((ret != null) && (ret is string))
                            {
                                using (var f = new ShowLogF(null, ret.ToString()))
                                {
                                    f.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Лог-файл з серверу ", "Log from server ",
                                        "Лог-файл з сервера ") + dbManag.ModName;
                                    await ecServicesManager.DialogExt.ShowDialogAsync(f);
                                }
                                return;
                            }
                            else if ((ret == null) && (!string.IsNullOrEmpty(error)))
                            {
                                error += dbManag.ToString() + "\r\n";
                                MessageBox.Show(this, error, "DBManager error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else
                        {
                            // Without a manager, the exception text differs depending on whether
                            // auto-selection by sector is on. The catch below shows it.
                            if (Config.Instance.AutoSelectDBManager)
                                throw new Exception($"БД менеджер на секторі={sector} не знайдено!");
                            throw new Exception("Схоже опитувач не запущено!");
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(this, e.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch { }
        }

        /// <summary>
        /// A filter value of "0" from MainVar.GetFilterSQL means no filter and is stored as an
        /// empty string. The tree is reloaded only after loading has finished and while the first
        /// tree tab is selected.
        /// </summary>
        private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            String a = MainVar.GetFilterSQL(schemeSelect.SelectedValue, dm);
            TreeFiders.Param.sqlFiders = a == "0" ? "" : a;
            if (loaded && TCTree.SelectedIndex == 0) LoadTree();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose. The base class always
            // runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
}
}
