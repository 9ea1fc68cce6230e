/*
 * Part of a Krypton dialog that creates a point record or edits an existing one, and here it fills
 * the form, shows the layout for its type, manages control parameters and the bypass journal, and
 * handles the OK and Cancel buttons. setMode loads the record into the controls, using the shared
 * DataSet ds, idFider, idNode and mode, and then calls setEType. setEType changes the layout by
 * eType and, when the control page is attached, calls LoadControlParam, which fills two linked
 * grids that SaveControlParam later writes back. The chBypass and chKT flags record changes that
 * need recalculation: InsertOrUpdateBypass acts on chBypass when saving, and btnCancel_Click acts
 * on both. OK checks the ratio and a duplicate EIC code before add() commits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;


namespace ARM
{
	public partial class addFider : KryptonForm
	{
		/// <summary>
		/// Computes the total transformation ratio as (KI_h / KI_l) * (KU_h / KU_l) and shows it in
		/// edKT, enabling OK on success; e.g. 600/5 and 10000/100 give 120 * 100 = 12000, shown as
		/// "12 000". Any parse failure, a ratio below 1 or an infinite ratio (a zero low side)
		/// shows the error text and disables OK.
		/// </summary>
		private void RefreshKT()
        {
            try
            {
                double kih = double.Parse(edKtIH.Text);
                double kil = double.Parse(edKtIL.Text);
                double kuh = double.Parse(edKtUH.Text);
                double kul = double.Parse(edKtUL.Text);
                double kt = kih / kil * (kuh / kul);
                // The empty exception only redirects control to the shared error branch below.
                if (kt < 1 || Double.IsInfinity(kt))
                    throw new Exception();
                // Fractional ratios get three decimals (100/3 * 1 gives 33.333). The literal
                // spaces in the pattern still print when the number has fewer digits than
                // placeholders, which is why Trim follows.
                if (kt % 1 > 0)
                    edKT.Text = kt.ToString("### ### ### ###.000").Trim();
                else
                    edKT.Text = kt.ToString("### ### ### ###").Trim();
                btnOK.Enabled = true;
            }
            catch (Exception)
            {
                edKT.Text = CommonResource.cError + "!";
                btnOK.Enabled = false;
            }
        }

		/// <summary>
		/// Switches the layout between consumption points (eType 1) and all others. It shows or
		/// hides pages, energy-direction groups, accuracy classes and coefficients, and moves
		/// cbType into grbInOut or onto pnl. SelectedValue.ToString throws when nothing is
		/// selected, and setMode calls this inside a catch that ignores the failure.
		/// </summary>
		private void setEType() 
		{
			// Только для фидеров потребления
			if(eType == 1)
			{
			    tsDopParam.Visible = true;
			    tsBypass.Visible = true;
			    tsMetrology.Visible = true;
				tabDataSource.Visible = true;

				// Способ расчета 
				// i_TypeCalc : 10-'По разности приращения активной энергии', 20-'По выходу реактивной энергии', 30-'По разности приращения реактивной энергии', 40-'По выходу активной и реактивной энергии'
				string sIdTypeCalc = this.cbbTypeCalc.SelectedValue.ToString();

				lblDr.Visible = true;
                // For type "20" only the output group is shown, and it moves left to 184 to take
                // the input group's slot; for "40" both groups are shown, with output at 280
                // beside input.
                grbDrIn.Visible = sIdTypeCalc != "20";
				grbDrOut.Visible = sIdTypeCalc == "20" || sIdTypeCalc == "40";
				grbDrOut.Left = (sIdTypeCalc == "20") ? 184 : 280;
				lblTypeCalc.Visible = cbbTypeCalc.Visible = true;
                lblAccuracyClassTI.Visible = cbbAccuracyClassTI.Visible = true;
                lblAccuracyClassTU.Visible = cbbAccuracyClassTU.Visible = true;
				
				grbKoef.Visible = true;
				// The coefficient-editing button exists only when editing an existing, writable
				// point.
				btKoef.Visible = this.mode == addMode.changeCur && !readOnly;
                lTransPower.Visible = cbTransPower.Visible = true;
				// The parent check makes the move and realignment happen once, however often the
				// type calculation changes.
				if (cbType.Parent != grbInOut)
				{
					lblType.Parent = grbInOut;
					cbType.Parent = grbInOut;
					lblType.Location = new Point(lblTypeCalc.Left, 10);
					cbType.Location = new Point(cbbTypeCalc.Left, 9);
					cbType.Width = cbbTypeCalc.Width;
				}
				
			}
			else
			{
				lblDr.Visible = false;
                grbDrIn.Visible = grbDrOut.Visible = false;
				lblTypeCalc.Visible = cbbTypeCalc.Visible = false;
                lblAccuracyClassTI.Visible = cbbAccuracyClassTI.Visible = false;
                lblAccuracyClassTU.Visible = cbbAccuracyClassTU.Visible = false;
				// Points that are not consumption points are reset to the Ap buttons for both
				// directions, since their direction groups are hidden.
				rbtApIn.Checked = rbtApOut.Checked = true;
				grbKoef.Visible = false;
				lTransPower.Visible = cbTransPower.Visible = false;
				tsDopParam.Visible = false;
				tsBypass.Visible = false;
				tsMetrology.Visible = false;
				tabDataSource.Visible = false;
				if (lblType.Parent != pnl)
				{
					lblType.Parent = pnl;
					cbType.Parent = pnl;
					lblType.Location = new Point(lblRes.Left, grbKoef.Top - 6);
					cbType.Location = new Point(cbRes.Left, grbKoef.Top - 6);
					cbType.Width = cbRes.Width;
				}
			}
            // Control parameters are loaded only while the control page is attached to a parent,
            // so hidden pages cause no queries.
            if (tsControl.Parent != null)
                LoadControlParam();
		}

		/// <summary>
		/// Reads the coefficient row in force now: dtStart is at or before now and dtEnd, treated
		/// as the maximum date when null, is after now. If there is none, it falls back to the row
		/// with the latest dtStart. With no rows at all, the four text boxes keep their values. It
		/// uses its own DataSet, not the form's ds.
		/// </summary>
		private void LoadFiderKoef()
		{
			DataSet ds = new DataSet();
			dm.ExecQry(ds, "koef", "select * from t_FidersKoef where idFiders={0} and dtStart<={1} and coalesce(dtEnd,{2})>{1}",
                                    idFider, MainVar.DateToDateTimeFormat(DateTime.Now), MainVar.DateToDateTimeFormat(DateTime.MaxValue));
			if(ds.Tables["koef"].Rows.Count == 0)
                dm.ExecQry(ds, "koef", @"select * from t_FidersKoef where idFiders={0} and dtStart=(select max(dtStart) from t_FidersKoef where idFiders={0})", idFider);
			if(ds.Tables["koef"].Rows.Count > 0)
			{
				// Получение всех коэффициентов из настроек коэффициентов
				edKtIH.Text = ds.Tables["koef"].Rows[0]["KI_h"].ToString();
				edKtIL.Text = ds.Tables["koef"].Rows[0]["KI_l"].ToString();
				edKtUH.Text = ds.Tables["koef"].Rows[0]["KU_h"].ToString();
				edKtUL.Text = ds.Tables["koef"].Rows[0]["KU_l"].ToString();
			}
		}

		/// <summary>
		/// Fills the form for a new or existing point. A failed loading step is reported and leaves
		/// the remaining fields unset; in edit mode OK is then disabled.
		/// </summary>
		public void setMode() 
		{
            // Starts the switch picker at today, with minutes shown; LoadSwitchJournal later moves
            // it to the last journal entry.
            dtSwitch.CustomFormat = "dd.MM.yyyy HH:mm";
			this.dtSwitch.Value = DateTime.Today;
			
			try
			{
				switch(this.mode)
				{
					case addMode.addNew:
						{
	                        // The next sort number is one above the largest among FIDER and LINK
	                        // nodes, and 1 when there are none.
	                        edSortNum.Text = dm.GetStringNE("select coalesce(max(SortNum),0) + 1 from t_ConfTree where TypeDenom='FIDER' or TypeDenom='LINK'");
						    AddParamFilling();
							edKT.Width = edKtUL.Width;
	                        cbPhase.SelectedIndex = 2;
	                        try
	                        {
	                            // Selecting index 0 throws on an empty list; that case is ignored
	                            // and leaves no zone selected.
	                            cbbZoneSut.SelectedIndex = 0;
	                        }
	                        catch
	                        {
	                            
	                        }
	                        chBypass = false;
	                        btKoef.Visible = false;
	                        edKT.Width = edKtUL.Width;

	                        // The change handler is detached while the default is picked, so
	                        // setting the initial value does not run its side effects; it is
	                        // reattached at 164 in all paths.
	                        cbbTypeCalc.SelectedValueChanged -= cbbTypeCalc_SelectedValueChanged;
	                        try
	                        {
	                            // The remembered calculation type is used only when the list
	                            // contains it; otherwise the first item is used, and the catch
	                            // does the same only if the list has items.
	                            if (cbbTypeCalc.Items.Cast<DataRowView>().Any(r => Convert.ToInt32(r["idtypecalc"]) == Config.Instance.AddFiderTypeCalc))
	                                cbbTypeCalc.SelectedValue = Config.Instance.AddFiderTypeCalc;
	                            else
	                                cbbTypeCalc.SelectedIndex = 0;
	                        }
	                        catch
	                        {
	                            if (cbbTypeCalc.Items.Count > 0)
	                                cbbTypeCalc.SelectedIndex = 0;
	                        }
	                        cbbTypeCalc.SelectedValueChanged += cbbTypeCalc_SelectedValueChanged;

	                        try
	                        {
	                            if (cbType.Items.Cast<DataRowView>().Any(r => Convert.ToInt32(r["idtypefider"]) == Config.Instance.AddFiderTypeFider))
	                                cbType.SelectedValue = Config.Instance.AddFiderTypeFider;
	                            else
	                                cbType.SelectedIndex = 0;
	                        }
	                        catch
	                        {
	                            if (cbType.Items.Count > 0)
	                                cbType.SelectedIndex = 0;
	                        }
	                        try
	                        {
							// The last-used res from Config is preferred; if assigning it throws,
							// value 1 is used.
							cbRes.SelectedValue = Config.Instance.AddFiderSelectRes;
							}
							  catch (Exception)
	                        {
								cbRes.SelectedValue = 1;
								}
	                        cbTransPower.SelectedValue= 0;
							break;
						}
					case addMode.changeCur:
						{
							string sqlText = "SELECT * FROM t_ConfTree WHERE idNode = {0}";
							dm.ExecQry(ds, "t_ConfTree", sqlText, idNode);
							// Rows[0] throws when the node is missing; the outer catch then
							// reports the error and disables OK.
							DataRow dr = ds.Tables["t_ConfTree"].Rows[0];
							
							// Общие характеристики
							cbRes.SelectedValue = dr["EType"].ToString();
							// The res of an existing point is shown but cannot be changed.
							cbRes.Enabled = false;
							edSortNum.Text = dr["SortNum"].ToString();
							
							// Характеристики фидера и присоединения
							sqlText = "SELECT * FROM t_Fiders WHERE idFiders = {0}";
							dm.ExecQry(ds, "t_Fiders", sqlText, idFider);
							dr = ds.Tables["t_Fiders"].Rows[0];
							cbType.SelectedValue = Convert.ToInt32(dr["idTypeFider"]);
							cbbTypeCalc.SelectedValueChanged -= cbbTypeCalc_SelectedValueChanged;
							cbbTypeCalc.SelectedValue = Convert.ToInt32(dr["idtypecalc"]);
							cbbTypeCalc.SelectedValueChanged += cbbTypeCalc_SelectedValueChanged;
							edName.Text = dr["NameFider"].ToString();
	                        edDTStart.Value = Convert.ToDateTime(dr["Data_set"]);
	                        //если тут форма заполняется - идет заполнение полей сохраненными параметрами фидера,
	                        //в функции LoadControl наоборот - сначала записываем значения контола, потом проверяем настройки
	                        if (isEICCode)
	                            edEICCode.Text = dr["EICCode"].ToString();
	                        
	                        // These load-time values are kept for comparison later; btnOK_Click
	                        // uses EICcodeload to decide whether the EIC code changed.
	                        EICcodeload = edEICCode.Text;
	                        FiderNameLoad = edName.Text;
	                        SortNumLoad = edSortNum.Text;
							// Коэффициенты фидера
							LoadFiderKoef();
							// In edit mode the coefficients come only from t_FidersKoef and are
							// read-only here; btKoef, shown by setEType, is the way to change
							// them.
							edKtIH.ReadOnly = true;
							edKtIL.ReadOnly = true;
							edKtUH.ReadOnly = true;
							edKtUL.ReadOnly = true;

							// Трансформатор мощности
							cbTransPower.SelectedValue= dm.GetNumberNE(sqlGetNodeParam, idNode, "ACC_TRANS_POWER",0);
							if (TC.Pages.Contains(tsDopParam))
								AddParamFilling();

							nudCalcDay.Value = (decimal)dm.GetNumberNE(sqlGetParam, idFider, cCALC_DAY, 1);
							cbbZoneSut.SelectedValue = (object)dm.GetNumberNE(sqlGetParam, idFider, cZONE_SUT, 0);
							cbIsFixed.Checked = (dm.GetNumberNE(sqlGetParam, idFider, cIS_FIXED, 0) == 1);
							txtFixedDay.Text = dm.GetDateTimeNE(sqlGetParam, idFider, cFIXED_DAY, DateTime.MinValue.ToString(MainVar.cDT)).ToString(MainVar.cDTimeWithoutSec);
							lblFixedDay.Visible = txtFixedDay.Visible = cbIsFixed.Checked;
							// Компенсация реактивной мощности
	                        edCompensation.Value = (decimal)dm.GetNumberNE(sqlGetNodeParam, idNode, cCOMP_PERCENT, 0);

							try
							{
								// Falls back to zone 1001 when the stored value matched no list
								// item.
								if (cbbZoneSut.SelectedValue == null)
									cbbZoneSut.SelectedValue = (object)1001;
							}
							catch { }

							// edBypass.Tag holds the bypass point id; null, empty or "0" means
							// that no bypass is set.
							edBypass.Tag = dm.GetObjectEx("select val from t_fidersParam where idfiders={0} and paramname='{1}'", idFider, cBYPASS_FIDER);
							if (edBypass.Tag != null && edBypass.Tag.ToString() != "" && edBypass.Tag.ToString() != "0")
							{
								edBypass.Text = dm.GetStringNE("select namefider from t_fiders where idfiders={0}", edBypass.Tag.ToString());
								object mode = dm.GetObjectEx(sqlGetParam, idFider, cBYPASS_MODE, null);
								// A missing mode or "0" means sum, and any other value means
								// replace, matching the 0/1 written by InsertOrUpdateBypass.
								if (mode == null || mode.ToString() == "0")
									rb_BpSum.Checked = true;
								else
									rb_BpReplace.Checked = true;
								LoadSwitchJournal();
								chBypass = false;
							}
							else
							{
								grJournal.Enabled = false;
								dtSwitch.Enabled = false;
								rb_BpSum.Enabled = false;
								rb_BpReplace.Enabled = false;
								chBypass = false;
							}
							// Recomputes edKT from the coefficients just loaded; this also decides
							// whether OK starts out enabled.
							RefreshKT();
	                        tbConPower.Value = (decimal)dm.GetNumber(sqlGetParam, idFider, cCON_POWER, 0);
	                        tbMaxPower.Value = (decimal)dm.GetNumber(sqlGetParam, idFider, cMAX_POWER, 0);
	                        string cnt = dm.GetStringNE(sqlGetParam, idFider, cPHASE_CNT, 3);
	                        // Maps the stored phase count to an index, "1" to 0, "2" to 1, "3" to
	                        // 2; empty or unknown values also give 2, the three-phase entry used
	                        // for new points.
	                        if (string.IsNullOrEmpty(cnt) || cnt == "3")
	                            cbPhase.SelectedIndex = 2;
	                        else
	                        if (cnt == "2")
	                            cbPhase.SelectedIndex = 1;
	                        else
	                        if (cnt == "1")
	                            cbPhase.SelectedIndex = 0;
	                        else
	                            cbPhase.SelectedIndex = 2;

	                        // The class text is the numeric class followed by its stored suffix,
	                        // e.g. "0.2" + "S" gives "0.2S"; a missing class gives 0.2 and a
	                        // missing suffix gives "".
	                        string accClass = dm.GetString(sqlGetParam, idFider, cACCURACY_CLASS_TI,0.2);
	                        string strCext = dm.GetString(sqlGetParam, idFider, cACCURACY_CLASS_TI_S,"");
	                        cbbAccuracyClassTI.Text = accClass + strCext;
	                        accClass = dm.GetString(sqlGetParam, idFider, cACCURACY_CLASS_TU, 0.2);
	                        strCext = dm.GetString(sqlGetParam, idFider, cACCURACY_CLASS_TU_S, "");
	                        cbbAccuracyClassTU.Text = accClass + strCext;
	                        //Часовые пояса
	                         try
	                         {
	                             var zoneName = dm.GetStringNE(sqlGetParam, idFider, cZONE_NAME, string.Empty);
	                             if (!string.IsNullOrEmpty(zoneName))
	                             {
	                                 // The zone is matched by name against the enumerated zones;
	                                 // no match leaves the current selection.
	                                 var selectedzone = WorldClock.TimeZoneInformation.EnumZones()
	                                     .Find(x => x.Name == zoneName);
	                                 if (selectedzone != null) cbTimeZone.SelectedIndex = cbTimeZone.Items.IndexOf(selectedzone);
	                             }
	                             
	                             var isdst = dm.GetStringNE(sqlGetParam, idFider, cZONE_DST, "1");
	                             var offset = dm.GetStringNE(sqlGetParam, idFider, cZONE_OFFSET, "NULL");
	                             // DST stays checked unless the flag is stored as "0" and a
	                             // non-empty offset is also stored.
	                             cbDSLT.Checked = ((isdst != "0") || (offset == "NULL") || (offset == ""));
	                         }
	                         catch
	                         {
	                             // ignored
	                         }
							// Both direction handlers are detached while the saved choices are
							// restored, so restoring does not count as a user change.
							rbtApOut.CheckedChanged -= rbtApOut_CheckedChanged;
							rbtApIn.CheckedChanged -= rbtApIn_CheckedChanged;
	                        (dm.GetStringNE(sqlGetParam, idFider, cCALC_DR_IN, 0) == "2" ?
	                            rbtAmIn : rbtApIn).Checked = true;
	                        (dm.GetStringNE(sqlGetParam, idFider, cCALC_DR_OUT, 0) == "2" ?
	                            rbtAmOut : rbtApOut).Checked = true;
							rbtApOut.CheckedChanged += new EventHandler(rbtApOut_CheckedChanged);
							rbtApIn.CheckedChanged += new EventHandler(rbtApIn_CheckedChanged);

							// The NEK directions exist only for consumption points. A missing
							// input value defaults to "2" (the Am button), while a missing output
							// value defaults to 1 (the Ap button).
							if (eType == 1)
							{
								rbtNEKApOut.CheckedChanged -= rbtNEKApOut_CheckedChanged;
								rbtNEKApIn.CheckedChanged -= rbtNEKApIn_CheckedChanged;
	                            (dm.GetStringNE(sqlGetNodeParam, idNode, cNEK_DR_IN, 2) == "2" ?
	                                rbtNEKAmIn : rbtNEKApIn).Checked = true;
	                            (dm.GetStringNE(sqlGetNodeParam, idNode, cNEK_DR_OUT, 1) == "2" ?
	                                rbtNEKAmOut : rbtNEKApOut).Checked = true;
								rbtNEKApOut.CheckedChanged += new EventHandler(rbtNEKApOut_CheckedChanged);
								rbtNEKApIn.CheckedChanged += new EventHandler(rbtNEKApIn_CheckedChanged);
							}
							break;
						}
				}
				// Runs for both modes after the switch: the node-parameter control gets its data
				// source, node and type, and it is cleared before loading so that no earlier rows
				// stay.
				addNodeParams.Dm = dm;
				addNodeParams.NodeId = idNode;
				addNodeParams.TypeDenom = "FIDER";
				addNodeParams.EtypeParam = eType.ToString();
				addNodeParams.ClearParams();
				addNodeParams.LoadParams();
			}
			catch (Exception e)
			{
				// Any failed step stops loading here, so later fields stay unset and setEType does
				// not run.
				Err.ShowError(CommonResource.cError, e.Message, e.ToString());
				if (this.mode == addMode.changeCur)
					btnOK.Enabled = false;
				return;
			}
			// The layout of the eType-dependent controls comes after the point's data is loaded;
			// its failure leaves the loaded values in place and is not reported.
			try { this.setEType(); } catch { }
		}

		#region Контрольные значения
		/// <summary>
		/// Fills the control grid with the system parameters (paramtype 12) registered under
		/// FIDER_CTRL_PARAM_&lt;eType&gt;. Each row's Active value comes from this point's stored
		/// value, and '0' is used when none is stored. It then fills the child grid with each
		/// parameter's sub-parameters.
		/// </summary>
		private void LoadControlParam() {
            string cCtrlParamType = "FIDER_CTRL_PARAM_" + eType.ToString();

            dm.ExecQry(dsControl, "param", "select coalesce(p.val, '0') as Active, s.paramdescr, s.val as paramname from t_SysParam s left join t_FidersParam p on s.val=p.paramname and p.idFiders={0:G} where s.paramname='{1:G}' and s.paramtype=12",
                                            idFider, cCtrlParamType);
            grdControl.DataSource = dsControl.Tables["param"];
            DataGridViewCheckBoxColumn chkBoxAct = new DataGridViewCheckBoxColumn();
            chkBoxAct.FalseValue = "0";
            chkBoxAct.TrueValue = "1";
            chkBoxAct.Name = "Active";
            chkBoxAct.HeaderText = CommonResource.cActive;
            chkBoxAct.DataPropertyName = "Active";
            chkBoxAct.Width = 50;

            grdControl.Columns.Remove(grdControl.Columns["Active"]);
            grdControl.Columns.Insert(0, chkBoxAct);
            grdControl.Columns[1].HeaderText = CommonResource.cContrParam;
            grdControl.Columns[1].Width = 330;
            grdControl.Columns[1].ReadOnly = true;
            grdControl.Columns[2].Visible = false;

            // Sub-parameters are system rows whose paramname is one of the control parameter
            // names; their parentparam column links them to a control row for filtering.
            dm.ExecQry(dsControlParam, "param", "select s.paramdescr, p.val, s.val as paramname, s.paramname as parentparam from t_SysParam s left join t_FidersParam p on s.val=p.paramname and p.idFiders={0} where s.paramname in (select val from t_sysparam where paramname='{1}' and paramtype=12) and s.paramtype=12",
                                        idFider, cCtrlParamType);
            grdControlParam.DataSource = dsControlParam.Tables["param"];
            grdControlParam.Columns[0].HeaderText = CommonResource.cParam;
            grdControlParam.Columns[0].Width = 280;
            grdControlParam.Columns[0].ReadOnly = true;
            grdControlParam.Columns[1].HeaderText = CommonResource.cValue;
            grdControlParam.Columns[1].Width = 90;
            grdControlParam.Columns[2].Visible = false;
            grdControlParam.Columns[3].Visible = false;

            //first selection
            if (grdControl.Rows.Count > 0)
            {
                // Selects the first visible column that is not read-only in row 0, the checkbox,
                // and shows only that row's sub-parameters.
                grdControl.CurrentCell = grdControl[grdControl.Columns.GetFirstColumn(DataGridViewElementStates.Visible,DataGridViewElementStates.ReadOnly).Index,0];
                string selectedParam = ((DataRowView)grdControl.CurrentRow.DataBoundItem).Row["paramname"].ToString();
                dsControlParam.Tables["param"].DefaultView.RowFilter = "parentparam='" + selectedParam + "'";
            }
        }

        /// <summary>
        /// Keeps the child grid filtered to the entered control row. The null check covers RowEnter
        /// firing when the control grid is bound, before the child table exists.
        /// </summary>
        private void grdControl_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            string selectedParam = ((DataRowView)grdControl.Rows[e.RowIndex].DataBoundItem).Row["paramname"].ToString();
            if (dsControlParam.Tables["param"] != null) dsControlParam.Tables["param"].DefaultView.RowFilter = "parentparam='" + selectedParam + "'";
        }

        private void grdControl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any edit in either grid makes the form savable again, even if RefreshKT had disabled
            // OK.
            btnOK.Enabled = true;
        }

        private void grdControlParam_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Rewrites every row of both grids as a delete followed by an insert for this point, so
        /// each parameter ends up with a single stored value. Sub-parameter values have commas
        /// turned into dots as the decimal separator. A failure is reported and not rethrown, and
        /// the rows written before it stay written.
        /// </summary>
        private void SaveControlParam() {
            try
            {
                foreach (DataRow dr in dsControl.Tables["param"].Rows)
                {
                    string paramName = SqlQuote(dr["paramname"]);
                    dm.ExecCommand("delete from t_fidersParam where idfiders={0} and paramname='{1}'", idFider, paramName);
                    dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, paramName, SqlQuote(dr["Active"]));
                }
                foreach (DataRow dr in dsControlParam.Tables["param"].Rows)
                {
                    string paramName = SqlQuote(dr["paramname"]);
                    dm.ExecCommand("delete from t_fidersParam where idfiders={0} and paramname='{1}'", idFider, paramName);
                    dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, paramName, dr["val"].ToString().Replace(",", ".").Replace("'", "''"));
                }
            }
            catch (Exception e)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mSaveControlParErr, e.ToString());
            }
        }

        /// <summary>
        /// Doubles single quotes for embedding in the string-formatted SQL; a null becomes an empty
        /// string.
        /// </summary>
        private static string SqlQuote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
		#endregion
		
		#region Обводные
		/// <summary>
		/// Fills the journal grid with one row per ON entry. Its end is the next entry of any
		/// state, or null while the bypass is still on, and a column holds the delete-action
		/// caption. The last entry sets the picker's lower bound and the state that the next switch
		/// will write.
		/// </summary>
		private void LoadSwitchJournal()
		{
			// MinDate is reset first because an earlier call may have raised it above the date
			// about to be assigned, and assigning a Value below MinDate throws.
			dtSwitch.MinDate = new DateTime(2000, 1, 1);
			dm.ExecQry(ds, "bpJur", @"select dt as dtBeg, (select min(dt) from t_bypassJournal b where b.dt>a.dt and b.idfider={0}) as dtEnd, '" + CommonResource.colDelPeriod + @"' as dx
								from t_bypassJournal a where idFider={0} and state='ON' order by dt", idFider);
			grJournal.DataSource = ds;
			grJournal.DataMember = "bpJur";

			dm.ExecQry(ds, "bpMax", "select dt,state from t_bypassJournal where idfider={0} and dt=(select max(dt) from t_bypassJournal where idfider={0})", idFider);
			if (ds.Tables["bpMax"].Rows.Count > 0)
			{
				DataRow drow = ds.Tables["bpMax"].Rows[0];
				dtSwitch.Value = (DateTime)drow[0];
				// The next switch cannot be dated before the last journal entry.
				dtSwitch.MinDate = dtSwitch.Value;
				btAddJur.Text = drow[1].ToString() == "ON" ? CommonResource.cOff : CommonResource.cOn;
				// The state alternates: after ON the next entry is OFF, and with an empty journal
				// the first is ON.
				nextstate = drow[1].ToString() == "ON" ? "OFF" : "ON";
			}
			else
			{
				btAddJur.Text = CommonResource.cOn;
				nextstate = "ON";
			}
			// The journal and picker are usable exactly when deleting the bypass is allowed.
			grJournal.Enabled = btDelBypass.Enabled;
			dtSwitch.Enabled = btDelBypass.Enabled;
		}

		/// <summary>
		/// Replaces the stored bypass point and mode: both are deleted, then written again only
		/// when a bypass id is set and is not "0" (mode 0 means sum, 1 means replace). If the
		/// bypass changed, the last 30 days up to tomorrow are processed by CopyGrToGr30, and the
		/// flag is then cleared.
		/// </summary>
		private void InsertOrUpdateBypass()
		{
			// Удаляем существующие
			dm.ExecCommand("delete from t_fidersParam where idfiders={0} and paramname='{1}'", idFider, cBYPASS_FIDER);
			dm.ExecCommand("delete from t_fidersParam where idfiders={0} and paramname='{1}'", idFider, cBYPASS_MODE);
			if (edBypass.Tag != null && edBypass.Tag.ToString() != "0")
			{
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, cBYPASS_FIDER, SqlQuote(edBypass.Tag));
				dm.ExecCommand("insert into t_fidersParam values ({0},'{1}','{2}')", idFider, cBYPASS_MODE, rb_BpSum.Checked ? 0 : 1);
			}
			
			if (chBypass)
				dm.CopyGrToGr30(idFider, DateTime.Today.AddDays(-30), DateTime.Today.AddDays(1), true);

			chBypass = false;
		}
		#endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // TestKT comes first; a failed check keeps the dialog open with nothing saved.
            if (!TestKT())
                return;

            // The duplicate check runs only when EIC codes are enabled and the code differs from
            // the loaded one and is longer than one character. It lists the path of every point
            // already using that code, and Cancel in the prompt aborts saving.
            if (isEICCode && edEICCode.Text != EICcodeload & edEICCode.Text.Length > 1)
            {
                string strq =
                    $@"select  {MainVar.FuncPrefix}fgetfiderpath(idfiders, 1) as path from t_fiders where eiccode = '{edEICCode.Text.Replace("'", "''")}' ";
                var dt = dm.ExecQryNE(strq);
                if (dt != null)
                {
                    string str = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        str += dr["path"] + "\n\r";
                    }

                    if (dt.Rows.Count > 0 &&
                        MessageBox.Show(this, string.Format(CommonResource.cIECcodeexsist, str),
                            CommonResource.cStateChange,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                        DialogResult.Cancel) return;
                }
            }
            // The dialog closes only if add() succeeds. For a new point the chosen res is
            // remembered as the default for the next one.
            if (add())
            {
                if (mode == addMode.addNew)
                    Config.Instance.AddFiderSelectRes = Convert.ToInt32(cbRes.SelectedValue);

                DialogResult = DialogResult.OK;
                FiderName = edName.Text;
                Close();
            }
        }

        /// <summary>
        /// Closing an editable existing point whose ratio or bypass changed first runs a
        /// recalculation through CopyGrToGr30 and logs each change. A bypass-only change covers 27
        /// days back to tomorrow, while any ratio change covers 2000 through 2099. The dialog then
        /// closes with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // В режиме редактирования пересчитать,если обв. напр. изменился или хранимое вычисление коэфф. изменилось
            if (!readOnly)
            {
                if (mode == addMode.changeCur)
                {
                    if (chKT || chBypass)
                    {
                        MessageBox.Show(this, CommonResource.mFiderParamsChanged, CommonResource.cWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (chBypass && !chKT)
                            dm.CopyGrToGr30(idFider, DateTime.Today.AddDays(-27), DateTime.Today.AddDays(1), true);
                        else
                            dm.CopyGrToGr30(idFider, new DateTime(2000, 1, 1), new DateTime(2099, 12, 31), true);
                        if (chKT)
                            MainVar.ToDbLog(MainVar.DbLogMessageType.KTChange, idFider, String.Format(CommonResource.logKTCh, dm.GetFiderName(idFider)));
                        if (chBypass)
                            MainVar.ToDbLog(MainVar.DbLogMessageType.BypassChange, idFider, String.Format(CommonResource.logOfCh, dm.GetFiderName(idFider)));
                        MessageBox.Show(this, CommonResource.mRecalcComplete, CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs the OK path for callers outside the form; the direct call passes null event args,
        /// and btnOK_Click does not read them.
        /// </summary>
        public void ExternalOKClick()
        {
            // PerformClick raises Click only while the button can be selected; otherwise the
            // handler is called directly.
            if (btnOK.CanSelect)
                btnOK.PerformClick();
            else
                btnOK_Click(this,null);
        }

        public void ExternalCancelClick()
        {
            // Same single invocation as the OK path.
            if (btnCancel.CanSelect)
                btnCancel.PerformClick();
            else
                btnCancel_Click(this,null);
        }

    }
}
