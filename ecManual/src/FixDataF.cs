/*
 * Loads one day of half-hour values for the fiders in sn and lets the user mark them fixed,
 * release them, or copy them between source types. RefreshGridData reads channels into the "fid"
 * table of ds and fills gridGr30, colouring cells by rcode. While filling, it also records every
 * dr it read in strDR. FixData and UnFixData reuse strDR and the source list, so each button runs
 * its update and then refreshes the grid. btTransfer_Click builds dicDR from the same "fid" table,
 * checks the target rows for existing data, and runs Recalc per fider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ARM.ViewForms;


namespace ARM
{
	public partial class FixDataF : KryptonForm
	{
		readonly DM dm;
		/// <summary>
		/// Holds the "fid", "ds_Gr30" and "tblDRall" tables between calls; btTransfer_Click reads
		/// the "fid" table left by the last refresh.
		/// </summary>
		readonly DataSet ds = new DataSet();
		/// <summary>
		/// Maps a fider id to the distinct base dr values to transfer; it is rebuilt on each
		/// transfer.
		/// </summary>
		Dictionary<int, List<int>> dicDR = new Dictionary<int, List<int>>();
		/// <summary>
		/// Source offsets added to a channel's dr to reach the stored dr; getListSource fills it,
		/// and it is never left empty.
		/// </summary>
		List<int> selSource = new List<int>();
		/// <summary>
		/// Comma-separated fider ids last passed to RefreshGridData; the buttons and date changes
		/// reuse it.
		/// </summary>
		string sn = "";
		/// <summary>
		/// Comma-joined list of the dr values read by the last refresh; it is spliced into the "dr
		/// in (...)" filter of the fix and unfix updates.
		/// </summary>
		string strDR = ",";

		ProgressForm logForm;

		public FixDataF(DM _dm)
		{
			InitializeComponent();
			dm = _dm;
		}
		private void SetLang()
		{
			gridGr30.Columns["edFider30"].HeaderText = Properties.CommonResource.fixForm_cPoint;
			gridGr30.Columns["channel"].HeaderText = Properties.CommonResource.fixForm_cChannel;
			gridGr30.Columns["edPotr30"].HeaderText = Properties.CommonResource.fixForm_cConsumption;
			lDate.Text = Properties.CommonResource.fixForm_lDate;
			btFix.Text = Properties.CommonResource.fixForm_btFix;
			btUnFix.Text = Properties.CommonResource.fixForm_btUnFix;
			edDt.CalendarTodayDate = DateTime.Now;
			grbSourceTypeGr.Text = Properties.CommonResource.txtDataSource;
			gbCopy.Text = Properties.CommonResource.txtTransDS;
			lbFrom.Text = Properties.CommonResource.lblFrom;
			lbTo.Text = Properties.CommonResource.lblTo3;
			lbT1.Text = Properties.CommonResource.lblFrom2;
			lbT2.Text = Properties.CommonResource.lblTo4;
			btTransfer.Text = Properties.CommonResource.btTransfer;
			cbRP.Text = Properties.CommonResource.cbTransferRP;
			chkOnlyActive.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Тільки активна енергія", "Only active energy", "Только активная энергия");
		}

		private void ManageDeviceF_Load(object sender, EventArgs e)
		{
			SetLang();
			btFCopy.Visible = MainVar.UseSourceTypes;
			// Only the "from" combo gets the extra CASH_SOURCE entry; the "to" combo is filled by
			// LoadSourceTypes without it.
			FillSurceCombowithCash(cbSTypeFrom.ComboBox);
			MainVar.LoadSourceTypes(true, dsListS, MainVar.SourceGroup.All, true, new Control[] { gbCopy });
			MainVar.LoadSourceTypes(false, cbSTypeTo, MainVar.SourceGroup.All, true, new Control[] { gbCopy });

			// With no source types, the source group is hidden and the buttons move left into its
			// place. Hiding it also switches getListSource, FixData and UnFixData into
			// single-source mode.
			if (!MainVar.UseSourceTypes || dsListS.DataSourcesList.Count == 0)
			{
				btFix.Left = grbSourceTypeGr.Left;
				btUnFix.Left = btFix.Right + 6;
				btLegend.Left = btUnFix.Right + 20;
				grbSourceTypeGr.Visible = false;
			}

			dt1.Value = DateTime.Now.Date;
			dt2.Value = DateTime.Now.Date;
			chkOnlyActive.Checked = Config.Instance.chisOnlyActive;
		}

		void FillSurceCombowithCash(ComboBox cbb)
		{
			string qry = string.Format(@"
SELECT name_param, cast(val as integer) as val FROM sp_list
WHERE denom = 'TYPESOURCE'  ORDER BY cast(val as integer)");
			DataTable dtn = dm.ExecQryNE(qry);
			// Appends CASH_SOURCE by hand after the TYPESOURCE rows from sp_list, so it lists last
			// whatever its value.
			dtn.Rows.Add("CASH_SOURCE", (int)MainVar.DataSourceType.CASH_SOURCE);

			cbb.DisplayMember = "name_param";
			cbb.ValueMember = "val";
			cbb.DataSource = dtn;
		}

		/// <summary>
		/// Fills selSource with the dr offsets to query. A hidden source group gives just 0.
		/// Otherwise it takes the control's selection, adds 0 when nothing is picked, and takes the
		/// full source list if -1 was chosen.
		/// </summary>
		public void getListSource()
		{
			selSource.Clear();
			if (!grbSourceTypeGr.Visible)
			{
				selSource.Add(0);
				return;
			}

			selSource = dsListS.DataSourcesList;
			if (selSource.Count == 0)
			{
				selSource.Add(0);
			}
			if (selSource.Contains(-1))
			{
				selSource.Clear();
				selSource = dsListS.AllDataSourcesList;
			}
		}

		/// <summary>
		/// Passing an empty string only clears sn and strDR and leaves the grid as it was.
		/// </summary>
		public void RefreshGridData(string fiders)
		{
			sn = fiders;
			strDR = ",";

			if (sn == "")
				return;

			getListSource();

			Cursor oldCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The handler is detached while cells are written and reattached in finally, so
				// formatting does not run for each cell during the fill.
				gridGr30.CellFormatting -= gridGr30_CellFormatting;

				// Reads the channels with dr > 0 for the fiders in sn, in tree sort order and then
				// by dr; the result stays in ds as "fid".
				string qry = string.Format(@"
select idfiders, namefider, cname, dr, nameunit
 from t_fiders f join t_conftree t on t.objref=f.idfiders and (typedenom='FIDER' or typedenom='CALCDATA'){2} {0}channels_get(idfiders) c left join sp_unit u on u.idunit=c.unit
  where idFiders in ({1}) and dr > 0 order by t.sortnum, dr", MainVar.FuncPrefix, sn, MainVar.CrossApply);

				if (dm.ExecQry(ds, "fid", qry))
				{
					int rowIndex = 0;
					gridGr30.Rows.Clear();
					// The two 25th-hour columns start hidden and are shown only if a row with h25
					// = 1 appears.
					gridGr30.Columns["ed49_30"].Visible = false;
					gridGr30.Columns["ed50_30"].Visible = false;

					foreach (DataRow rowF in ds.Tables["fid"].Rows)
					{
						foreach (var i in selSource)
						{
							if (i == -1)
								continue;

							// The stored dr is the channel's dr plus the source offset, e.g. dr 2
							// with offset 100 is read as 102. It is added to strDR even when it
							// has no rows.
							int dr = int.Parse(rowF["dr"].ToString()) + i;
							strDR = strDR + "," + dr.ToString();

							qry = @"
SELECT idfiders, dt, ind, real_val, rcode, h25
 FROM d_gr30
 WHERE idfiders={0} and dt>={1} and dt<{2} and dr={3} order by idfiders, h25, ind, dr";

							// Selects the half day window [edDt, edDt + 1 day) for one fider and
							// one dr.
							qry = string.Format(qry, rowF[0], MainVar.DateToDateFormat(edDt.Value), MainVar.DateToDateFormat(edDt.Value.AddDays(1)), dr);

							if (dm.ExecQry(ds, "ds_Gr30", qry))
							{
								bool bNew = true;
								int j;
								double sum = 0;
								foreach (DataRow row in ds.Tables["ds_Gr30"].Rows)
								{
									// The grid row is created only on the first data row, so a
									// fider/dr with no values for the day adds no row.
									if (bNew)
									{
										string strVal = "";

										var dr30 = int.Parse(rowF["dr"].ToString());
										if (grbSourceTypeGr.Visible)
										{
											// Adds the source type's name to the channel text so
											// rows of the same channel from different sources can
											// be told apart.
											strVal = " (" + dm.GetStringNE("select name_param from sp_list where denom = 'TYPESOURCE' and val = {0}", i) + ")";
										}

										gridGr30.Rows.Add();

										gridGr30["edFider30", rowIndex].Value = rowF["namefider"];
										gridGr30["channel", rowIndex].Value = rowF["cname"]?.ToString() + strVal;
										gridGr30["idFid", rowIndex].Value = rowF["idfiders"];
										bNew = false;
									}

									// ind is 1-based, and column j + 2 skips the three text
									// columns: ind 1 lands in column 3, ed1_30 (00:00-00:30).
									j = Convert.ToInt32(row["ind"]);

									if (row["h25"].ToString() == "1")
									{
										// 25th-hour values shift by 42: ind 7 becomes 49 and lands
										// in column 51, ed49_30; ind 8 lands in ed50_30.
										j += 42;
										gridGr30.Columns["ed49_30"].Visible = true;
										gridGr30.Columns["ed50_30"].Visible = true;
									}

									double res;

									// A value that does not parse leaves the cell empty and adds
									// nothing to the total.
									if (double.TryParse(row["real_val"].ToString(), out res))
									{
										gridGr30[j + 2, rowIndex].Value = res;
										// The rcode stored in Tag is what gridGr30_CellFormatting
										// reads to pick the cell colour.
										gridGr30[j + 2, rowIndex].Tag = Convert.ToInt32(row["rcode"]);

										sum += res;
									}
								}

								// The row index moves on only when a row was added, so the next
								// channel fills the next row.
								if (!bNew)
								{
									gridGr30["edPotr30", rowIndex].Value = sum;
									rowIndex += 1;
								}
							}

						}
					}
					// Removes the leading ",," left by the seed comma, e.g. ",,5,105" becomes
					// "5,105". If nothing was appended, strDR stays ",".
					strDR = strDR.Replace(",,", "");
				}
			}
			finally
			{
				Cursor.Current = oldCursor;
				gridGr30.CellFormatting += gridGr30_CellFormatting;
			}
		}

		void dtB_ValueChanged(object sender, EventArgs e)
		{
			// Keeps the transfer range pickers on the displayed day before reloading the grid.
			dt1.Value = dt2.Value = edDt.Value.Date;
			RefreshGridData(sn);
		}

		/// <summary>
		/// A cell with no Tag, or a Tag that is not a number, throws inside the try and keeps rcode
		/// 0, so only cells with a nonzero rcode get a colour.
		/// </summary>
		private void gridGr30_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			int rcode = 0;
			try
			{
				rcode = Int32.Parse(((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Tag.ToString());
			}
			catch
			{ }

			if (rcode == 0)
				return;

			((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)rcode);
		}

		private void btLegend_Click(object sender, EventArgs e)
		{
			var cl = new ColorLegend();
			cl.Owner = Program.mainW;
			cl.Show();
		}

		/// <summary>
		/// Logs one user message per fider and then sets rcode to ManualFixed in d_gr and d_gr30
		/// for that day. When sources are shown, the update is limited to the dr values in strDR
		/// from the last refresh.
		/// </summary>
		void FixData(string fiders)
		{
			string str = ",";
			getListSource();
			if (grbSourceTypeGr.Visible)
			{
				dm.ExecQry(ds, "tblDRall", "select name_param from sp_list where denom = 'TYPESOURCE' and val in ({0})", dsListS.DataSourcesListStr);
				foreach (DataRow rowF in ds.Tables["tblDRall"].Rows)
				{
					str = str + "," + rowF[0].ToString();
				}
				// Turns ",,A,B" into " A,B", the source names shown in the log message.
				str = str.Replace(",,", " ");
			}

			foreach (var fid in fiders.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
			{
				var qry = string.Format("select {0}fgetfiderpath(idfiders, 1) {1} ' (' || {0}fgetschetserial(idfiders, null) {1} ')' from t_fiders where idfiders={2}", MainVar.FuncPrefix, MainVar.DbPlus, fid);

				var str1 = dm.GetStringNE(qry);
				if (!grbSourceTypeGr.Visible)
				{
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, string.Format(Properties.CommonResource.fixForm_fixDbLog, str1, edDt.Value.Date.ToShortDateString()));
				}
				else
				{
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, string.Format(Properties.CommonResource.fixForm_fixDbLog2, str1, edDt.Value.Date.ToShortDateString(), str));
				}
			}

			string sqlText = @"
update d_gr set rcode={0} where idfiders in ({1}) and dt>={2} and dt<{3} {4};
update d_gr30 set rcode={0} where idfiders in ({1}) and dt>={2} and dt<{3} {4};
                ";

			sqlText = string.Format(sqlText, (int)MainVar.Rcode.ManualFixed, fiders, MainVar.DateToDateFormat(edDt.Value), MainVar.DateToDateFormat(edDt.Value.AddDays(1)), grbSourceTypeGr.Visible ? $" and dr in ({strDR})" : " ");
			dm.ExecCommandNE(sqlText);
		}

		/// <summary>
		/// Mirrors FixData but only moves rows whose rcode is ManualFixed back to Manual. Rows with
		/// any other rcode are left alone.
		/// </summary>
		void UnFixData(string fiders)
		{
			string str = ",";
			getListSource();
			if (grbSourceTypeGr.Visible)
			{
				dm.ExecQry(ds, "tblDRall", "select name_param from sp_list where denom = 'TYPESOURCE' and val in ({0})", dsListS.DataSourcesListStr);
				foreach (DataRow rowF in ds.Tables["tblDRall"].Rows)
				{
					str = str + "," + rowF[0].ToString();
				}
				str = str.Replace(",,", " ");
			}

			foreach (var fid in fiders.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
			{
				var qry = string.Format("select {0}fgetfiderpath(idfiders, 1) {1} ' (' || {0}fgetschetserial(idfiders, null) {1} ')' from t_fiders where idfiders={2}", MainVar.FuncPrefix, MainVar.DbPlus, fid);

				var str1 = dm.GetStringNE(qry);
				if (!grbSourceTypeGr.Visible)
				{
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, string.Format(Properties.CommonResource.fixForm_unFixDbLog, str1, edDt.Value.Date.ToShortDateString()));
				}
				else
				{
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, string.Format(Properties.CommonResource.fixForm_unFixDbLog2, str1, edDt.Value.Date.ToShortDateString(), str));
				}
			}

			string sqlText = @"
update d_gr set rcode={0} where idfiders in ({1}) and dt>={2} and dt<{3} and rcode={4} {5};
update d_gr30 set rcode={0} where idfiders in ({1}) and dt>={2} and dt<{3} and rcode={4} {5};
                ";

			sqlText = string.Format(sqlText, (int)MainVar.Rcode.Manual, fiders, MainVar.DateToDateFormat(edDt.Value), MainVar.DateToDateFormat(edDt.Value.AddDays(1)), (int)MainVar.Rcode.ManualFixed, grbSourceTypeGr.Visible ? $" and dr in ({strDR})" : " ");

			dm.ExecCommandNE(sqlText);
		}

		void btFix_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Properties.CommonResource.fixForm_fixConfirm, Properties.CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			try
			{
				// The refresh comes after the update so the new rcode colours show and strDR is
				// rebuilt.
				FixData(sn);
				RefreshGridData(sn);
			}
			catch (Exception ex)
			{
				Err.ShowError(Properties.CommonResource.fixForm_error, Properties.CommonResource.foxForm_errorFix, ex.ToString());
			}

		}

		void btUnFix_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Properties.CommonResource.fixForm_unFixConfirm, Properties.CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			try
			{
				UnFixData(sn);
				RefreshGridData(sn);
			}
			catch (Exception ex)
			{
				Err.ShowError(Properties.CommonResource.fixForm_error, Properties.CommonResource.foxForm_errorUnFix, ex.ToString());
			}
		}

		private void btFCopy_Click(object sender, EventArgs e)
		{
			// The arrow button toggles; pointing left means the transfer panel is open.
			btFCopy.Orientation = btFCopy.Orientation == VisualOrientation.Right ? VisualOrientation.Left : VisualOrientation.Right;
			panFCopy.Visible = btFCopy.Orientation == VisualOrientation.Left;
		}

		private void dsListS_DataSourcesListSelect(object sender, EventArgs e)
		{
			RefreshGridData(sn);
		}

		/// <summary>
		/// Copies data from the "from" source type to the "to" source type for the channels from
		/// the last refresh, over the inclusive range dt1..dt2. It collects the channels, warns if
		/// the target already holds data, runs the transfer per fider, and reports any fiders that
		/// failed.
		/// </summary>
		private void btTransfer_Click(object sender, EventArgs e)
		{
			var buildingMsg = true;
			bool copyOK = false;
			int cnt = 0;
			int sfrom = Convert.ToInt32(cbSTypeFrom.SelectedValue);
			int dsTo = Convert.ToInt32(cbSTypeTo.SelectedValue);
			string qry = "", strf = "", el = "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			dicDR.Clear();

			if (MessageBox.Show(this, Properties.CommonResource.msgDoCopy, Properties.CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			List<int> dr2 = new List<int>();

			Cursor oldCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				foreach (DataRow rowFid in ds.Tables["fid"].Rows)
				{
					int key = int.Parse(rowFid["idfiders"].ToString());
					int val = int.Parse(rowFid["dr"].ToString());

					// With "only active energy" set, this skips dr 3..9 and any dr above 10 whose
					// last digit is above 2. For example, 13 is skipped while 10, 11 and 21 are
					// kept.
					if (chkOnlyActive.Checked && ((val < 10 && val > 2) || (val % 10 > 2 && val > 10)))
					{
						continue;
					}

					List<int> lstdr = new List<int>();
					lstdr.Add(val);
					// Union keeps each dr once per fider even when the same channel comes from
					// several rows or formulas.
					if (dicDR.ContainsKey(key))
					{
						dr2 = dicDR[key];
						dr2 = dr2.Union(lstdr).ToList();
						dicDR[key] = dr2;
					}
					else
						dicDR.Add(key, lstdr);

					//Если это формула добавляем все выходящие из нее каналы учета
					if (dm.GetNumberNE("select idtypefider from t_fiders where idfiders = {0} ", key) == (int)MainVar.KindObj.CALCDATA && cbRP.Checked)
					{
						// For a CALCDATA fider with cbRP checked, every formula member channel
						// except the fider itself is also added. These are not filtered by the
						// active-energy check.
						qry = string.Format("select idfiders, dr from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", key);

						foreach (DataRow row in dm.ExecQryNE(qry).Rows)
						{
							var key2 = int.Parse(row["idfiders"].ToString());
							var val2 = int.Parse(row["dr"].ToString());
							List<int> lstdr2 = new List<int>();
							lstdr2.Add(val2);
							if (dicDR.ContainsKey(key2))
							{
								dr2 = dicDR[key2];
								dr2 = dr2.Union(lstdr2).ToList();
								dicDR[key2] = dr2;
							}
							else
								dicDR.Add(key2, lstdr2);
						}
					}
				}

				// Returning inside try still runs finally, which only resets the logger because
				// logForm is null here.
				if (dicDR.Count == 0)
				{
					Cursor.Current = oldCursor;
					return;
				}

				// "where 1=0" lets each fider add its own "or (...)" clause; with the target
				// offset dsTo, a dr of 1 and dsTo of 100 checks dr 101.
				qry = "select distinct d.idfiders, namefider  from d_gr30 d inner join t_fiders f on d.idfiders = f.idfiders where 1=0 ";
				sb.AppendLine(qry);

				var drs = new List<int>();
				var strStart = "";
				foreach (var el1 in dicDR)
				{
					drs = el1.Value;
					drs = drs.Select(x => x + dsTo).ToList();
					strStart = string.Join(",", drs);
					qry = @" or (d.idfiders = {0} and dr in ({1}) AND dt >= {2} AND dt < {3} )  ";
					qry = string.Format(qry, el1.Key, strStart, MainVar.DateToDateFormat(dt1.Value.Date), MainVar.DateToDateFormat(dt2.Value.Date.AddDays(1)));
					sb.AppendLine(qry);
				}

				var tblErr = dm.ExecQryNE(sb.ToString());
				if (tblErr.Rows.Count > 0)
				{
					strf = ",";
					var cntT = 0;

					foreach (DataRow rowT in tblErr.Rows)
					{
						strf = strf + ", " + rowT[1] + "(" + rowT[0] + ")";
						cntT++;

						// Lists at most 10 conflicting fiders as "name(id)", then adds "..".
						if (cntT == 10)
						{
							strf = strf + "..";
							break;
						}
					}
					strf = strf.Replace(",,", " ");

					string msg = string.Format(Properties.CommonResource.msgStopCopy, "'" + cbSTypeTo.Text + "'", strf);
					// Answering Yes here cancels the transfer; No logs the start and continues
					// over the existing data.
					if (MessageBox.Show(this, msg, Properties.CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, Properties.CommonResource.msgStopTransfer);
						Cursor.Current = oldCursor;
						return;
					}
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, Properties.CommonResource.msgStartTransfer);
				}

				drs.Clear();
				sb.Clear();
				strStart = "";
				cnt = 0;
				el = Properties.CommonResource.cErrExecSQL + " (";

				if (Config.Instance.UseLogForm)
				{
					logForm = new ProgressForm("Data transfer");
					Program.Logger.WinPtr = logForm.Handle;
					Program.Logger.LoggerObject = logForm;
					logForm.Show();
				}

				Program.Logger.TimeWithMiSec = false;

				// The progress maximum assumes 2 or 4 steps per fider, while one step is reported
				// per dr transferred.
				var reportProgress = chkOnlyActive.Checked ? 2 : 4;
				Program.Logger.SetReportMaxProgress(dicDR.Count * reportProgress);
				Program.Logger.ToLog("=================================================", MsgType.MSG);
				Program.Logger.ToLog("Start data transfer", MsgType.MSG);
				foreach (var dr2Item in dicDR)
				{
					Program.Logger.ToLog("Transfer data for:  " + dm.GetStringNE("select namefider from t_fiders where idfiders = {0} ", dr2Item.Key), MsgType.MSG);
					buildingMsg = true;
					foreach (var drItem in dr2Item.Value)
					{
						Program.Logger.ReportStepProgress();
						Application.DoEvents();
						var drTo = drItem + sfrom;
						var dsToDr = drItem + dsTo;

						// Because of &&, a failed TransferGr skips the remaining dr values of that
						// fider and marks it as failed.
						buildingMsg = buildingMsg &&
							Recalc.TransferGr(dm,
									dr2Item.Key,
									dt1.Value.Date,
									dt2.Value.Date.AddDays(1),
									drTo,
									dsToDr);
					}
					if (buildingMsg)
					{
						// The copy to d_gr30 runs only when every TransferGr for the fider
						// succeeded. copyOK is not reset per fider, but the check below also tests
						// buildingMsg.
						copyOK = Recalc.CopyGrToGr30(dm,
									dr2Item.Key,
									dt1.Value.Date,
									dt2.Value.Date.AddDays(1));
					}
					if (!copyOK || !buildingMsg)
					{
						el = el + dm.GetStringNE("select namefider from t_fiders where idfiders = {0} ", dr2Item.Key) + ", ";
						cnt = cnt + 1;
					}
				}
				Program.Logger.ToLog("End of data transfer", MsgType.MSG);
				if (cnt != 0)
				{
					// Removes the trailing ", " left after the last failed fider name before the
					// bracket is closed.
					el = el.Substring(0, el.Length - 2);
					el = el + ")";
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, el);
					MessageBox.Show(this, el, Properties.CommonResource.cError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, Properties.CommonResource.msgSuccess);
					MessageBox.Show(this, Properties.CommonResource.msgSuccess, Properties.CommonResource.cSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				Cursor.Current = oldCursor;
				RefreshGridData(sn);
			}
			finally
			{
				// Detaches the logger from the progress form even on early return or exception.
				Program.Logger.WinPtr = IntPtr.Zero;
				Program.Logger.LoggerObject = null;
				Program.Logger.TimeWithMiSec = false;
				if (logForm != null)
				{
					if (logForm.Visible)
					{
						logForm.Hide();
					}
					// The progress form is reopened modally with a close option, so the user sees
					// the log before it is disposed.
					logForm.ShowClose();
					logForm.ShowDialog();
					logForm.Dispose();
					logForm = null;
				}
				Cursor.Current = oldCursor;
			}
		}

		private void cbSTypeFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Both combos share this handler. Transfer is enabled only when source and target
				// differ and the target is not 0, and a conversion failure during binding leaves
				// the button as it was.
				btTransfer.Enabled = Convert.ToInt32(cbSTypeFrom.SelectedValue) != Convert.ToInt32(cbSTypeTo.SelectedValue) && Convert.ToInt32(cbSTypeTo.SelectedValue) != 0;
			}
			catch (Exception)
			{
			}
		}

		private void FixDataF_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Saves the active-energy checkbox so the next form opens with the same setting.
			Config.Instance.chisOnlyActive = chkOnlyActive.Checked;
		}
	}
}
