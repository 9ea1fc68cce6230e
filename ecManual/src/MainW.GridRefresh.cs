/*
 * Reloads the grid on whichever page of TCData is active, for the feeders returned by
 * GetSelectedFiders. With no feeder selected it only clears that page's grid. Otherwise it reads
 * each feeder's id, name and koef into the shared DataSet table "fid" and clears all four grids.
 * It then loops over those feeders, and the branch for the active page appends rows for one feeder
 * at a time. The auto-read, hourly, half-hour, consumption and no-balance pages each have their
 * own branch. Rows are addressed through a running lastRow index, and the cursor is restored in a
 * finally block even when a branch returns early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.Xml.Linq;
using System.Xml.XPath;
using ElgamaDC;
using System.Net.NetworkInformation;
namespace ARM
{
	public partial class MainW
	{
		/// <summary>
		/// Does nothing before loaded is set. Several branches below return in the middle of the
		/// feeder loop, which leaves the grid filled only for the feeders handled so far.
		/// </summary>
		public void RefreshGridData()
		{

			// Calls made before the form is loaded are dropped, not deferred.
			if (!loaded)
			{
				return;
			}
			
			string fiderStr = GetSelectedFiders();
			// The Fix page is refreshed through FixForm with the raw selection string, before the
			// empty-selection check, so it also receives an empty string or "-1".
			if (TCData.SelectedPage == tabFix)
			{
				FixForm.RefreshGridData(fiderStr);
			}
			// An empty string or "-1" means no feeder is selected. Only the grid of the current
			// page is cleared; the other pages keep their rows.
			if (fiderStr == String.Empty || fiderStr == "-1")
			{
				if (TCData.SelectedPage == tabAuto)
					gridAuto.Rows.Clear();
				else if (TCData.SelectedPage == tabGr)
					gridGr.Rows.Clear();
				else if (TCData.SelectedPage == tabGr30)
					gridGr30.Rows.Clear();
				else if (TCData.SelectedPage == tcPotr)
				{
					// gridPotr is bound to the "potr" table (see the consumption branch), so that
					// table's rows are cleared instead of the grid.
					if (ds.Tables.Contains("potr"))
						ds.Tables["potr"].Rows.Clear();
				}
				else if (TCData.SelectedPage == tabNoBalance)
				{
					grTn.Rows.Clear();
				}
				return;
			}
			
			// Saves the current cursor so the finally block can restore it after every return
			// inside the try.
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				string tableName;
				// Used as the default when several feeders are selected or no meter record is
				// found.
				int groupIntervalSeconds = 15;
				// No comma means a single feeder id. Only then is drmeter read, from the t_schet
				// record active on the dtGr date; a null dt_end is treated as twenty years ahead.
				if (fiderStr.IndexOf(',') < 0)
				{
					var groupInterval = dm.GetObject("select drmeter from t_schet where idfiders={0} and dt_start<={1} and coalesce(dt_end,{2})>{1}",
						new object[] { fiderStr, MainVar.DateToDateFormat(dtGr.Value), MainVar.DateToDateFormat(DateTime.Today.AddYears(20)) });
					if (groupInterval != null)
						groupIntervalSeconds = Convert.ToInt32(groupInterval);
				}
				
				// The selected ids are placed straight into the IN clause, and FuncPrefix is put
				// in front of the function name. Ordering by column 1 sorts by feeder id, and
				// later code reads name, id and koef as rowFid[1], rowFid[0] and rowFid["koef"].
				string qry="select idFiders,NameFider, {0}fGetFiderKoef(idFiders, null) as koef from t_Fiders where idFiders in ({1}) order by 1";
				qry=String.Format(qry,MainVar.FuncPrefix,fiderStr);
				// If this query fails, nothing is cleared and every grid keeps its previous rows.
				if (dm.ExecQry(ds, "fid", qry))
				{
					// lastRow is shared by all feeders. Each branch writes at lastRow and advances
					// it, so it must match the row count of a grid that starts empty, which is why
					// all grids are cleared below.
					int lastRow = 0;
					// The post buttons stay disabled here. The hourly branch re-enables btCancel
					// only when a forecast row is shown.
					btCancel.Enabled = false;
					btPostAutoread.Enabled = false;
					btPostGr.Enabled = false;
					gridAuto.Rows.Clear();
					gridGr.Rows.Clear();
					gridGr30.Rows.Clear();
					grTn.Rows.Clear();
					// gridAuto columns: 0 feeder name, 1 direction text, 2 to 5 zn1 to zn4, 6
					// feeder id, 7 dr, 8 rcode.
					gridAuto.ColumnCount = 9;
					bool found;
					// Set by the consumption branch, which loads every selected feeder in one
					// query, so the feeder loop stops after its first pass.
					bool assignPotr = false;
					foreach (DataRow rowFid in ds.Tables["fid"].Rows)
					{
						if (TCData.SelectedPage == tabAuto)
						{
							string drs = "";
							drs = clcDr.GetAllChannelsStr;

							if (drs.Length > 0 && eType == 1)
								drs += ",-1,-2,-3,-4";


							tableName = "ds_Auto";
							// Directions 1 to 4 are shown in order. Each expected direction that
							// has no reading gets a placeholder row with rcode 107 and no values.
							if (eType == 1)
							{
								// needDir is the next direction expected; GetNeedDr may move it on
								// using the meter interval. A result of 0 ends the whole method.
								int needDir = 1;
								needDir = GetNeedDr(needDir, groupIntervalSeconds);
								if (needDir == 0)
									return;
								// The dr range -4..10 is shifted by the selected source type
								// value. With a value of 20 the query reads dr 16..30, and the
								// subtraction below maps such a dr back, for example 21 - 20 = 1.
								int channel = -4 + (grbSourceTypePokaz.Visible ? Convert.ToInt32(cbbSourceTypePokaz.SelectedValue) : 0);
								int channelMax = 10 + (grbSourceTypePokaz.Visible ? Convert.ToInt32(cbbSourceTypePokaz.SelectedValue) : 0);
								// Rows are ordered by dr, so the gap filling below sees directions
								// in ascending order.
								sql = string.Format("SELECT idfiders, dr, zn1, zn2, zn3, zn4, rcode FROM d_autoread WHERE rcode is not null and idfiders = {0} AND dt = {1} and dr>={2} and dr <={3}  ORDER BY idfiders, dt, dr",
								rowFid[0], MainVar.DateToDateFormat(dtAuto.Value), channel, channelMax);
								if (dm.ExecQry(ds, tableName, sql))
								{
									found = false;
									foreach (DataRow row in ds.Tables[tableName].Rows)
									{
										found = true;
										int dr = Convert.ToInt32(row["dr"]);
										if (cbbSourceTypePokaz.SelectedIndex > 0)
										{
											dr = dr - (grbSourceTypePokaz.Visible ? Convert.ToInt32(cbbSourceTypePokaz.SelectedValue) : 0);
										}
										// Only positive directions trigger gap filling. For
										// example, with needDir 1 and a reading at dr 3,
										// placeholders for 1 and 2 are added first, if GetNeedDr
										// leaves them unchanged. The loop stops when needDir
										// becomes 0 or passes 4.
										if (dr > 0)
											for (; needDir != dr;)
											{
												gridAuto.Rows.Add();
												gridAuto[0, lastRow].Value = rowFid[1];
												gridAuto[1, lastRow].Value = MainVar.DirectionToStr(needDir, eType);
												gridAuto[6, lastRow].Value = rowFid[0];
												gridAuto[7, lastRow].Value = needDir;
												gridAuto[8, lastRow].Value = 107;
												needDir++;
												needDir = GetNeedDr(needDir, groupIntervalSeconds);
												lastRow++;
												if (needDir == 0)
													break;
												if (needDir > 4) break;
											}
										// After a real row the next expected direction is dr + 1.
										// It wraps to 1 after 4, or when the result is 0, as it is
										// for dr -1.
										needDir = dr + 1;
										if (needDir > 4 || needDir == 0)
											needDir = 1;

										gridAuto.Rows.Add();
										gridAuto[0, lastRow].Value = rowFid[1];
										gridAuto[1, lastRow].Value = MainVar.DirectionToStr(dr, eType);
										gridAuto[2, lastRow].Value = row["zn1"];
										gridAuto[2, lastRow].Tag = row[6];
										gridAuto[3, lastRow].Value = row["zn2"];
										gridAuto[3, lastRow].Tag = row[6];
										gridAuto[4, lastRow].Value = row["zn3"];
										gridAuto[4, lastRow].Tag = row[6];
										gridAuto[5, lastRow].Value = row["zn4"];
										gridAuto[5, lastRow].Tag = row[6];
										gridAuto[6, lastRow].Value = rowFid[0];
										gridAuto[7, lastRow].Value = dr;
										gridAuto[8, lastRow].Value = row[6];
										double dd1 = ObjToDouble(row["zn1"]);
										double dd2 = ObjToDouble(row["zn2"]) + ObjToDouble(row["zn3"]) + ObjToDouble(row["zn4"]);
										// zn1 should equal zn2 + zn3 + zn4. Both sides are rounded
										// to ten decimals, and a gap above 0.003 tags the
										// direction cell with 3. For example, zn1 10 against 3 + 3
										// + 3.5 differs by 0.5 and is tagged.
										if (Math.Abs(Math.Round(dd1, 10) - Math.Round(dd2, 10)) > 0.003)
											gridAuto[1, lastRow].Tag = 3;
										// Cells whose rcode is 100 become read-only unless
										// AllowMeterDataEdit is on.
										if (Convert.ToInt32(row[6]) == 100 && !Config.Instance.AllowMeterDataEdit)
										{
											gridAuto[2, lastRow].ReadOnly = true;
											gridAuto[3, lastRow].ReadOnly = true;
											gridAuto[4, lastRow].ReadOnly = true;
											gridAuto[5, lastRow].ReadOnly = true;
										}
										lastRow++;
									}
									// Adds placeholders for the directions after the last reading,
									// up to 4, or for all of them when there was no reading. If
									// the last reading was direction 4, needDir has wrapped to 1
									// and nothing is added.
									if (!found || found && needDir > 1)
										for (; needDir <= 4; needDir++)
										{
											needDir = GetNeedDr(needDir, groupIntervalSeconds);
											if (needDir == 0)
												break;
											gridAuto.Rows.Add();
											gridAuto[0, lastRow].Value = rowFid[1];
											gridAuto[1, lastRow].Value = MainVar.DirectionToStr(needDir, eType);
											gridAuto[6, lastRow].Value = rowFid[0];
											gridAuto[7, lastRow].Value = needDir;
											gridAuto[8, lastRow].Value = 107;
											lastRow++;
										}
								}
							}
							else
							{
								// For other eType values the directions come from t_channels with
								// dr > 0, keeping for each param only the row with the smallest
								// noderef. needDr records which of them have not yet been read.
								drs = "";
								List<int> needDr = new List<int>();
								qry = String.Format("select dr from t_channels c1 left join sp_quality q1 on paramref=idparam where dr > 0 and etype in ({0}) and noderef in (select min(noderef) from t_channels c2 where c2.paramref=c1.paramref) order by dr",
									this.eType.ToString());
								tableName = "ds1";
								DataSet ds1 = new DataSet();
								if (dm.ExecQry(ds1, tableName, qry))
								{
									foreach (DataRow row in ds1.Tables[tableName].Rows)
									{
										drs += "," + row["dr"];
										needDr.Add(Convert.ToInt32(row["dr"]));
									}
									// Removes the leading comma, so ",1,2,5" becomes "1,2,5".
									if (drs.Length > 0 && drs.Substring(0, 1) == ",") drs = drs.Substring(1, drs.Length - 1);
								}
								// With no configured channels, directions 1 to 4 are used.
								if (drs == "")
								{
									drs = "1,2,3,4";
									needDr.Add(1); needDr.Add(2); needDr.Add(3); needDr.Add(4);
								}

								tableName = "ds_Auto";

								sql = string.Format("SELECT idfiders, dr, zn1, zn2, zn3, zn4, rcode FROM d_autoread WHERE rcode is not null and idfiders = {0} AND dt = {1} and dr in ({2}) ORDER BY idfiders, dt, dr",
													rowFid[0], MainVar.DateToDateFormat(dtAuto.Value), drs);
								if (dm.ExecQry(ds, tableName, sql))
								{
									found = false;
									foreach (DataRow row in ds.Tables[tableName].Rows)
									{
										found = true;
										int dr = Convert.ToInt32(row["dr"]);

										// Each direction that was read is removed from needDr. The
										// ones left get placeholder rows after all real rows, not
										// in dr order.
										needDr.Remove(dr);
										gridAuto.Rows.Add();

										gridAuto[0, lastRow].Value = rowFid[1];
										gridAuto[1, lastRow].Value = MainVar.DirectionToStr(dr, eType);
										gridAuto[2, lastRow].Value = row["zn1"];
										gridAuto[2, lastRow].Tag = row[6];
										gridAuto[3, lastRow].Value = row["zn2"];
										gridAuto[3, lastRow].Tag = row[6];
										gridAuto[4, lastRow].Value = row["zn3"];
										gridAuto[4, lastRow].Tag = row[6];
										gridAuto[5, lastRow].Value = row["zn4"];
										gridAuto[5, lastRow].Tag = row[6];
										gridAuto[6, lastRow].Value = rowFid[0];
										gridAuto[7, lastRow].Value = dr;
										gridAuto[8, lastRow].Value = row[6];
										double dd1 = ObjToDouble(row["zn1"]);
										double dd2 = ObjToDouble(row["zn2"]) + ObjToDouble(row["zn3"]) + ObjToDouble(row["zn4"]);
										if (Math.Abs(Math.Round(dd1, 10) - Math.Round(dd2, 10)) > 0.003)
											gridAuto[1, lastRow].Tag = 3;
										if (Convert.ToInt32(row[6]) == 100 && !Config.Instance.AllowMeterDataEdit)
										{
											gridAuto[2, lastRow].ReadOnly = true;
											gridAuto[3, lastRow].ReadOnly = true;
											gridAuto[4, lastRow].ReadOnly = true;
											gridAuto[5, lastRow].ReadOnly = true;
										}
										lastRow++;
									}
									foreach (int i in needDr)
									{
										gridAuto.Rows.Add();
										gridAuto[0, lastRow].Value = rowFid[1];
										gridAuto[1, lastRow].Value = MainVar.DirectionToStr(i, eType);
										gridAuto[6, lastRow].Value = rowFid[0];
										gridAuto[7, lastRow].Value = i;
										gridAuto[8, lastRow].Value = 107;
										lastRow++;
									}
								}
							}
						}
						else
							if (TCData.SelectedPage == tabGr)
							{
								// Builds hourly values from d_gr for one day and channel GrDr.
								// Intervals are grouped into hours by (ind - 1) / (60 /
								// grinterval), and val is summed. For example, with a 30-minute
								// interval, ind 3 and 4 both give 1, so hour ind 2. Intervals
								// longer than 60 minutes are excluded. On MS, round with a
								// non-zero third argument truncates, matching trunc on other
								// databases.
								if (!chbMonthGrForecast.Checked)
								{
		                           if (Config.Instance.DB_TYPE == "MS")
		                            sql = "SELECT v.idfiders, min(v.dt) AS dt, round(max(v.ind-1)/(60/v.grinterval),0,1) + 1 AS ind, v.dr, sum(v.val) AS val,  max(v.rcode) AS rcode, max(h25) as h25 " +
													"FROM (SELECT d.val, d.rcode, d.val_pokaz, d.idfiders, d.dt, d.ind, d.dr, g.value AS grinterval, h25 " +
													"FROM d_gr d, t_schet s, sp_grcom g WHERE d.idfiders={0} and d.dt>={1} and dt<{2} and dr={3} and d.idfiders = s.idfiders AND s.idschet = {4}fgetidschet(d.idfiders, d.dt) AND " +
													"s.idgrcom = g.idgrcom ) v WHERE v.grinterval <= 60 GROUP BY v.idfiders, v.dr, v.grinterval, round((v.ind - 1) / (60 / v.grinterval),0,1), h25 order by idfiders,h25,ind,dr";
		                            else
		                            sql = "SELECT v.idfiders, min(v.dt) AS dt, trunc(max(v.ind-1)/(60/v.grinterval)) + 1 AS ind, v.dr, sum(v.val) AS val,  max(v.rcode) AS rcode, max(h25) as h25 " +
													"FROM (SELECT d.val, d.rcode, d.val_pokaz, d.idfiders, d.dt, d.ind, d.dr, g.value AS grinterval, h25 " +
													"FROM d_gr d, t_schet s, sp_grcom g WHERE d.idfiders={0} and d.dt>={1} and dt<{2} and dr={3} and d.idfiders = s.idfiders AND s.idschet = {4}fgetidschet(d.idfiders, d.dt) AND " +
													"s.idgrcom = g.idgrcom ) v WHERE v.grinterval <= 60 GROUP BY v.idfiders, v.dr, v.grinterval, trunc((v.ind - 1) / (60 / v.grinterval)), h25 order by idfiders,h25,ind,dr";
		                            
												sql=String.Format(sql,
													   rowFid[0],
													   MainVar.DateToDateFormat(dtGr.Value),
													   MainVar.DateToDateFormat(dtGr.Value.AddDays(1)),
													   GrDr, MainVar.FuncPrefix);
								}
								else
								{
									// Forecast mode reads pr_val from d_gr30, pairs half-hours
									// into hours, and includes both channel GrDr and channel 11120
									// + GrDr. Ordering by dr keeps each channel's rows together.
									sql = " SELECT d.idfiders, min(dt) as dt,  (cast((max(ind - 1) / 2) as integer)) + 1 as ind, d.dr, round(sum(pr_val),2) as val, d.rcode, max(h25) as h25" +
										"   FROM d_gr30 d, t_schet s, sp_grcom g" +
										"   WHERE d.idfiders ={0} and d.dt >= {1} and dt < {2}" +
										"   and (dr = {3} or dr = {5}) and d.idfiders = s.idfiders AND s.idschet = {4}fgetidschet(d.idfiders, d.dt) AND s.idgrcom = g.idgrcom" +
										"   GROUP BY d.idfiders, rcode, dr, h25, g.value, ((ind - 1) / 2) order by dr, ind  ";
									sql = String.Format(sql,
													    rowFid[0],
													    MainVar.DateToDateFormat(dtGr.Value),
													    MainVar.DateToDateFormat(dtGr.Value.AddDays(1)),
													    GrDr, MainVar.FuncPrefix, 11120 + GrDr);
								}
								tableName = "ds_Gr";
								if (dm.ExecQry(ds, tableName, sql))
								{
									bool assignNow = true;
									int ind;
									found = false;
									// A new grid row starts whenever dr changes. RefreshPotr is
									// then called for the row finished so far; any exception from
									// it is ignored and filling goes on.
									int lastDr=0;
									foreach (DataRow row in ds.Tables[tableName].Rows)
									{
										found = true;
										if(lastDr!= int.Parse(row["dr"].ToString()))
										{
											assignNow=true;
											try
											{
												RefreshPotr(lastRow);
											}
											catch(Exception)
											{

											}
										}
										if (assignNow)
										{
											lastDr = int.Parse(row["dr"].ToString());
											// Here lastRow is taken from the index that Rows.Add
											// returns, not from the running counter.
											lastRow = gridGr.Rows.Add();
											// With cbUseEmpty60, every data cell from column 2 on
											// is first set to "0" with Tag 1, so hours without
											// data show zero.
											if (cbUseEmpty60.Checked)
											{
												for (int i = 2; i < gridGr.Columns.Count; i++)
												{
													gridGr[i, lastRow].Value = "0";
													gridGr[i, lastRow].Tag = 1;
												}
											}
											gridGr[0, lastRow].Value = rowFid[1];
											gridGr[FID_IDX, lastRow].Value = row["idfiders"];
											gridGr["koef60", lastRow].Value = rowFid["koef"];
											assignNow = false;
											// A dr above 11120 is the forecast channel; that row
											// is shaded Lavender and btCancel is enabled.
											if (int.Parse(row["dr"].ToString()) > 11120)
											{
												gridGr.Rows[lastRow].DefaultCellStyle.BackColor = Color.Lavender;
												btCancel.Enabled = true;
											}
										}
										// Hour ind is written to column ind + 1, so hour 1 is
										// column 2. Rows flagged h25 go to hour 25, and this also
										// shows ed25 and checks and enables cb25h.
										ind = Convert.ToInt32(row["ind"]);
										if (row["h25"].ToString() == "1")
										{ 
											ind = 25;
											gridGr.Columns["ed25"].Visible = true;
											cb25h.Checked = true;
											cb25h.Enabled = true;
										}

										// With cb60Koef, the value is multiplied by the feeder
										// koef and stored as text; for example, 2.5 with koef 40
										// gives "100". An empty val leaves the cell as it was.
										if (cb60Koef.Checked)
										{
											if (row["val"].ToString() != "")
											{
                                                gridGr[ind + 1, lastRow].Value = (double.Parse(row["val"].ToString()) * double.Parse(rowFid["koef"].ToString())).ToString();
											}
                                        }
										else
										{
											gridGr[ind + 1, lastRow].Value = row["val"];
										}
										// The rcode is kept in the cell Tag. Code 100 locks the
										// cell unless editing is allowed.
										int rc= Convert.ToInt32(row["rcode"]);
										gridGr[ind + 1, lastRow].Tag = rc;
										if (rc == 100 && !Config.Instance.AllowMeterDataEdit)
											gridGr[ind + 1, lastRow].ReadOnly = true;
									}
									// A feeder with no data still gets one row holding its name,
									// id and koef.
									if (!found)
									{
										lastRow = gridGr.Rows.Add();
										if (cbUseEmpty60.Checked)
										{
											for (int i = 2; i < gridGr.Columns.Count; i++)
											{
												gridGr[i, lastRow].Value = "0";
												gridGr[i, lastRow].Tag = 1;
											}
										}
										gridGr[0, lastRow].Value = rowFid[1];
										gridGr[FID_IDX, lastRow].Value = rowFid[0];
										gridGr["koef60", lastRow].Value = rowFid["koef"];
									}
									if (lastRow >= 0)
										RefreshPotr(lastRow);
									lastRow++;
								}
							}
							else
							{
								if (TCData.SelectedPage == tabGr30)
								{
									// tpParsingRegime is the grcom value of the feeder's open
									// t_schet record. Above 30, data cells are made read-only and
									// grey unless cbUseEmpty30 is checked.
									int tpParsingRegime = dm.GetNumberNE("SELECT s.value FROM t_schet t, sp_grcom s WHERE idfiders = {0} AND dt_end is null AND t.idgrcom = s.idgrcom", new object[] { rowFid[0] });
								
									if (TCData.SelectedPage == tabGr30)
									{
										// Same grouping as the hourly query, but into half-hours:
										// (ind - 1) / (30 / grinterval). For example, with a
										// 15-minute interval, ind 1 and 2 give half-hour 1 and ind
										// 3 and 4 give half-hour 2. Intervals longer than 30
										// minutes are excluded.
										if (Config.Instance.DB_TYPE == "MS")
											sql = "SELECT v.idfiders, min(v.dt) AS dt, round(max(v.ind-1)/(30/v.grinterval),0,1) + 1 AS ind, v.dr, sum(v.val) AS val,  max(v.rcode) AS rcode, max(h25) as h25 " +
													"FROM (SELECT d.val, d.rcode, d.val_pokaz, d.idfiders, d.dt, d.ind, d.dr, g.value AS grinterval, h25 " +
													"FROM d_gr d, t_schet s, sp_grcom g WHERE d.idfiders={0} and d.dt>={1} and dt<{2} and dr={3} and d.idfiders = s.idfiders AND s.idschet = {4}fgetidschet(d.idfiders, d.dt) AND " +
													"s.idgrcom = g.idgrcom ) v WHERE v.grinterval <= 30 GROUP BY v.idfiders, v.dr, v.grinterval, round((v.ind-1)/(30/v.grinterval),0,1), h25 order by idfiders,h25,ind,dr";
										else
										sql = "SELECT v.idfiders, min(v.dt) AS dt, trunc(max(v.ind - 1)/(30/v.grinterval)) + 1 AS ind, v.dr, sum(v.val) AS val,  max(v.rcode) AS rcode, max(h25) as h25 " +
													"FROM (SELECT d.val, d.rcode, d.val_pokaz, d.idfiders, d.dt, d.ind, d.dr, g.value AS grinterval, h25 " +
													"FROM d_gr d, t_schet s, sp_grcom g WHERE d.idfiders={0} and d.dt>={1} and dt<{2} and dr={3} and d.idfiders = s.idfiders AND s.idschet = {4}fgetidschet(d.idfiders, d.dt) AND " +
													"s.idgrcom = g.idgrcom ) v WHERE v.grinterval <= 30 GROUP BY v.idfiders, v.dr, v.grinterval, trunc((v.ind-1)/(30/v.grinterval)), h25 order by idfiders,h25,ind,dr";
										sql = String.Format(sql,rowFid[0], MainVar.DateToDateFormat(dtGr30.Value), MainVar.DateToDateFormat(dtGr30.Value.AddDays(1)), GrDr30, MainVar.FuncPrefix);
									}
								
									tableName = "ds_Gr30";
									if (dm.ExecQry(ds, tableName, sql))
									{
										bool assignNow = true;
										int ind;
										found=false;
										foreach (DataRow row in ds.Tables[tableName].Rows)
										{
											found=true;
											// The half-hour grid gets one row per feeder. It is
											// written at the running lastRow, which stays equal to
											// the row count because each feeder adds exactly one
											// row and increments lastRow once.
											if (assignNow)
											{
												gridGr30.Rows.Add();
												if (cbUseEmpty30.Checked)
												{
													for (int i = 2; i < gridGr30.Columns.Count; i++)
													{
														gridGr30[i, lastRow].Value = "0";
														gridGr30[i, lastRow].Tag = 1;
													}
												}
												else
													if (tpParsingRegime > 30)
													{
														for (int i = 2; i < gridGr30.Columns.Count; i++)
														{
															gridGr30[i, lastRow].ReadOnly = true;
															gridGr30[i, lastRow].Style.BackColor = Color.LightGray;
														}

													}
												gridGr30[0, lastRow].Value = rowFid[1];
												gridGr30[FID_IDX30, lastRow].Value = row["idfiders"];
												gridGr30["koef30", lastRow].Value = rowFid["koef"];
												assignNow = false;
											}
											ind = Convert.ToInt32(row["ind"]);
											if (row["h25"].ToString() == "1")
											{ 
												// Rows flagged h25 are shifted by 42, so an ind of 7
												// becomes 49. This also shows the ed49_30 and
												// ed50_30 columns, which are locked when
												// tpParsingRegime is above 30.
												ind += 42;
												gridGr30.Columns["ed49_30"].Visible = true;
												gridGr30.Columns["ed50_30"].Visible = true;
												cb25h30.Checked = true;
												cb25h30.Enabled = true;
												if (tpParsingRegime > 30)
												{
													gridGr30["ed49_30", lastRow].ReadOnly = true;
													gridGr30["ed50_30", lastRow].ReadOnly = true;
													gridGr30["ed49_30", lastRow].Style.BackColor = Color.LightGray;
													gridGr30["ed50_30", lastRow].Style.BackColor = Color.LightGray;
												}
											}
											if (cb30Koef.Checked)
											{
												if (row["val"].ToString() != "")
												{
                                                    gridGr30[ind + 1, lastRow].Value = (double.Parse(row["val"].ToString()) * double.Parse(rowFid["koef"].ToString())).ToString();
                                                }
											}
											else
											{
												gridGr30[ind + 1, lastRow].Value = row["val"];
											}
											
											// Column 5 of the query is rcode. Unlike the hourly
											// grid, any code other than 107 locks the cell unless
											// editing is allowed.
											int rc=Convert.ToInt32(row[5]);
											gridGr30[ind + 1, lastRow].Tag = rc;
											if (rc!=107 && !Config.Instance.AllowMeterDataEdit)
												gridGr30[ind + 1, lastRow].ReadOnly = true;
										}
										if (!found)
										{
											gridGr30.Rows.Add();
											if (cbUseEmpty30.Checked)
											{
												for (int i = 2; i < gridGr30.Columns.Count; i++)
												{
													gridGr30[i, lastRow].Value = "0";
													gridGr30[i, lastRow].Tag = 1;
												}
											}
											else
												if (tpParsingRegime > 30)
												{
													for (int i = 2; i < gridGr30.Columns.Count; i++)
													{
														gridGr30[i, lastRow].ReadOnly = true;
														gridGr30[i, lastRow].Style.BackColor = Color.LightGray;
													}

												}
											gridGr30[0, lastRow].Value = rowFid[1];
											gridGr30[FID_IDX30, lastRow].Value = rowFid[0];
											gridGr30["koef30", lastRow].Value = rowFid["koef"];
										}
										// RefreshPotr30 is called once for this feeder's row. The
										// increment keeps lastRow equal to the grid row count.
										if (lastRow >= 0)
											RefreshPotr30(lastRow);
										lastRow++;
									}
								}
								else
									if (TCData.SelectedPage == tcPotr)
									{
										// Chooses the summed column: val, or real_val with
										// cbPotrKoef, or pr_val with cbPotrPrognosis. Forecast
										// wins when both are checked.
										string fvalue = "val";
										if (cbPotrKoef.Checked)
											fvalue = "real_val";
										if (cbPotrPrognosis.Checked)
											fvalue = "pr_val";
										// One query covers all selected feeders. It sums channel
										// GrDrCons from dtPotrB up to, but not including, the day
										// after dtPotrE, and rounds to five decimals. Feeders
										// without data show 0 through coalesce. new_val is an
										// empty column, and edGRControlDate is the latest control
										// date not after the start date.
										dm.ExecQry(ds, "potr", "select NameFider, coalesce(val, 0) as Val, cast(null as double precision) as new_val, f.idFiders, (select max(dt) from t_FidersControlDate cd where cd.idFiders=f.idFiders and dt<={1}) as edGRControlDate from t_Fiders f " +
										"left join (select cast(round(cast(sum({0}) as {5}), 5) as double precision) as val, idFiders from d_gr30 where idFiders in ({3}) and dr={4} and dt>={1} and dt<{2} group by idFiders) d on f.idFiders=d.idFiders where f.idFiders in ({3}) order by f.idFiders",
										   fvalue, MainVar.DateToDateFormat(dtPotrB.Value.Date), MainVar.DateToDateFormat(dtPotrE.Value.Date.AddDays(1)),
										   fiderStr, GrDrCons, Config.Instance.DB_TYPE == "MS" ? "double precision" : "numeric");
										// Binding replaces the grid contents. Column 1 cells are
										// then tagged 100 and column 2 cells 107.
										gridPotr.DataSource = ds;
										gridPotr.DataMember = "potr";
										for (int i = 0; i < gridPotr.Rows.Count; i++)
										{
											gridPotr[1, i].Tag = 100;
											gridPotr[2, i].Tag = 107;
										}
										assignPotr = true;
									}
									else
										if (TCData.SelectedPage == tabNoBalance)
										{
											// Finds gaps in d_gr data. If the open meter record
											// starts after dtB, a warning is shown, dtB is moved
											// to that start, and the method returns without
											// filling grTn.
											DateTime db = new DateTime(0);
											object o = dm.GetObjectEx("select dt_start from t_schet where idfiders={0} and dt_end is null", new object[] { rowFid[0] });
											if (o!=null)
											{
												db=(DateTime)o;
											}
											if (db > dtB.Value)
											{
												Err.ShowError(Properties.CommonResource.cWarning, Properties.CommonResource.cSearchDate + " " + db.ToString(MainVar.cDTime));
												dtB.Value = db;
												return;
											};

											// gri is the interval in minutes, 30 when no record is
											// found. If the value is not an integer, TryParse sets
											// gri to 0.
											o = dm.GetObjectEx("select s.value from t_schet t, sp_grcom s where idfiders={0} and dt_end is null and t.idgrcom=s.idgrcom", new object[] { rowFid[0] });
											int gri = 30;
											if (o != null)
											{
												int.TryParse(o.ToString(), out gri);
											}

											btTnPost.Enabled = false;
											sql = "select idfiders,dt,ind,rcode,dr,val from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} order by dt";
											sql = String.Format(sql,
													rowFid[0],
													MainVar.DateToDateFormat(dtB.Value),
													MainVar.DateToDateFormat(dtE.Value.AddDays(1)),
													clcDrTn.GetChannelsStr);
											tableName = "ds_Tn";
											// Gap state: lastGRFound means a gap is open; prevTime
											// is its start; val sums the values inside it, with -1
											// meaning none; needDate is the next expected
											// interval; tnImpossible stays true if no rows come
											// back.
											bool lastGRFound = false;
											DateTime prevTime = new DateTime(0);
											DateTime t2;
											double val = -1;
											bool tnImpossible = true;
											if (dm.ExecQry(ds, tableName, sql))
											{
												DateTime needDate = dtB.Value.Date;
												int rCode=0;
												foreach (DataRow row in ds.Tables[tableName].Rows)
												{
													if (tnImpossible)
														tnImpossible = false;

													// A gap opens at a row whose time is not the
													// expected needDate, or whose code is 202 or 107.
													// The gap start is the missing expected time, not
													// the row's time.
													if (!lastGRFound)
														if (needDate != (DateTime)row[1] ||
															Convert.ToInt32(row[3]) == 202 || //период больше финального теста
															Convert.ToInt32(row[3]) == 107) //период пустой
														{
															prevTime = needDate;
															lastGRFound = true;
															val = -1;
															rCode = Convert.ToInt32(row[3]);
														}
													// Inside a gap, rows coded 202 or 107 add their val.
													// Any other row closes the gap. For example, with
													// gri 30, needDate 10:00 and a normal row at 11:00,
													// a 10:00-11:00 row of 60 minutes is added and
													// needDate becomes 11:30. Outside a gap, needDate
													// just moves on by gri.
													if (lastGRFound)
													{
														if (Convert.ToInt32(row[3]) == 202 || Convert.ToInt32(row[3]) == 107)
														{
															if (val < 0)
																val = 0;
															val += (double)row[5];
														}
														else
														{
															t2 = (DateTime)row[1];
															lastGRFound = false;
															needDate = t2.AddMinutes(gri);

															grTn.Rows.Add();
															grTn[0, lastRow].Value = rowFid[1];
															grTn[1, lastRow].Value = prevTime.ToString("dd.MM.yyyy HH:mm") + "-" + t2.ToString("dd.MM.yyyy HH:mm");
															grTn[2, lastRow].Value = (t2 - prevTime).TotalMinutes;
															// The value column is filled only if the gap held
															// values. Tag 107 marks a gap that began on a row
															// coded 107.
															if (val >= 0)
															{
																grTn[3, lastRow].Value = Math.Round(val, 5);
																if (rCode == 107)
																	grTn[3, lastRow].Tag = 107;
															}
															grTn[4, lastRow].Value = 0d;

															grTn[5, lastRow].Value = rowFid[0];
															grTn[6, lastRow].Value = row[4];
															grTn[7, lastRow].Value = prevTime;
															grTn[8, lastRow].Value = t2;
															grTn[9, lastRow].Value = gri;
															lastRow++;
															rCode = 0;
														}
													}
													else
														needDate = needDate.AddMinutes(gri);
												}
											}
											// A gap still open at the end, or a period with no
											// rows, becomes a final row ending at the day after
											// dtE. With no rows and that end in the future, the
											// method returns and the remaining feeders are
											// skipped.
											if (lastGRFound || tnImpossible)
											{
												t2 = dtE.Value.Date.AddDays(1);
												if (tnImpossible)
												{
													if (t2 > DateTime.Now)
														return;
													prevTime = dtB.Value.Date;
												}
												t2 = dtE.Value.Date.AddDays(1);
												grTn.Rows.Add();

												grTn[0, lastRow].Value = rowFid[1];
												grTn[1, lastRow].Value = prevTime.ToString("dd.MM.yyyy HH:mm") + "-" + t2.ToString("dd.MM.yyyy HH:mm");
												grTn[2, lastRow].Value = (t2 - prevTime).TotalMinutes;
												if (val >= 0)
													grTn[3, lastRow].Value = val;
												grTn[4, lastRow].Value = 0d;

												grTn[5, lastRow].Value = rowFid[0];
												// This row stores the channel string from clcDrTn in
												// column 6 instead of a row's dr. Its value is not
												// rounded.
												grTn[6, lastRow].Value = clcDrTn.GetChannelsStr;
												grTn[7, lastRow].Value = prevTime;
												grTn[8, lastRow].Value = t2;
												grTn[9, lastRow].Value = gri;
												lastRow++;
											}
										}
								// The consumption query already covers every feeder, so the loop
								// ends after its first pass.
								if (assignPotr)
									break;
							}
					}
				}
			}
			finally
			{
				// Restores the saved cursor on every exit path, including the early returns.
				Cursor.Current = c;
			}
		}


	}
}
