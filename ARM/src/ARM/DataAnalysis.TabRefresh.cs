/*
 * Fills the data-analysis grids with one coloured cell per date for each point or object, plus a
 * summary colour on the row's idfiders cell. Each tab's refresh sets isRefresh, shows a progress
 * bar, fits column width to the screen and walks the grid rows. For each row it calls a fill
 * method that queries the database through dm for every date from EdDtStart to EdDtEnd, colours
 * cells and adds to the shared kolFull, kolPart and kolEmpty counters. ShowRows then hides rows by
 * the active-only checkbox and the filter combo, reading back the idfiders cell colour, so those
 * colours act as stored state. The event detail grid has its own description, duplicate and code
 * filters.
 */
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
	public partial class DataAnalysis : Form
	{
		/// <summary>
		/// idFiders goes straight into an IN clause, so it may hold several comma-separated ids.
		/// count is the number of records a complete day must have, and period is the minutes per
		/// record. The grid refreshes pass 48 and 30 (half-hour data) and the autoread refresh
		/// passes 3 and 8.
		/// </summary>
		private void FillObjectRow(DataGridViewRow row, string idFiders, int count, int period, int cellsWidth)
		{
			DataSet dataSet = new DataSet();
			bool hasValue = false;
			bool fullError = false;
			// Returns one row per point that has an open meter (dt_end is null), ordered by tree
			// position. rowCount, the number of these rows, is the total a date must reach to
			// count as full.
			string qry = $"\r\nSELECT f.idfiders, s.drmeter, {count} as cnt, {period} as period, f.namefider, c.sortnum, {MainVar.FuncPrefix}fgetfiderpath(f.idfiders, 0) as fiderpath, t.etype\r\nFROM t_fiders f, t_schet s, t_conftree c, sp_typeschet t \r\nWHERE f.idfiders = s.idfiders AND s.dt_end is null AND f.idtypefider <> 0  and s.idtypeschet = t.idtypeschet  AND idtypecalc <> 0\r\n\tAND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA') AND c.objref = f.idfiders AND f.idfiders in ({idFiders})\r\nORDER BY c.sortnum";
            dm.ExecQry(dataSet, "data", qry);
            int rowCount = dataSet.Tables["data"].Rows.Count;
			DateTime dtStart;
			DateTime dtEnd;
			DateTime lastFull = DateTime.MinValue;
			// The last-autoread tab ignores the date pickers and scans the 30 days up to now.
			if (GetTabIndex == TabType.LastAutoread)
			{
				dtStart = DateTime.Now.AddDays(-30.0);
				dtEnd = DateTime.Now;
			}
			else
			{
				dtStart = EdDtStart.Value.Date;
				dtEnd = EdDtEnd.Value.Date;
			}
			// Steps one day at a time, or one month with DataAnalysisMonthly. The cell for each
			// step is looked up by a column named with the "dd.MM.yyyy" form of the date.
			for (DateTime dt = dtStart; dt <= dtEnd; dt = ((!Config.Instance.DataAnalysisMonthly) ? dt.AddDays(1.0) : dt.AddMonths(1)))
			{
				string s = dt.ToString("dd.MM.yyyy");
				int cntFull = 0;
				int cntEmp = 0;
				foreach (DataRow item in dataSet.Tables["data"].Rows)
				{
					int etype = int.Parse(item["etype"].ToString());
					string idfiders = item["idfiders"].ToString();
					int drmeter = Convert.ToInt32(item["drmeter"].ToString());
					// Maps the meter direction mask to the position of its lowest set bit among
					// the low four: 0 or bit 1 gives 1, bit 2 gives 2, bit 4 gives 3, bit 8 gives
					// 4. A nonzero mask with none of these bits is kept as is. For example, a mask
					// of 6 (bits 2 and 4) gives 2, and with drds 0 the queried direction dr is 2.
					drmeter = ((drmeter != 0) ? ((drmeter & 1) != 0 ? 1 : ((drmeter & 2) != 0 ? 2 : ((drmeter & 4) != 0 ? 3 : ((drmeter & 8) != 0 ? 4 : drmeter)))) : 1);
					int dr = int.Parse(row.Cells["drds"].Value.ToString()) + drmeter;
					// Overwritten for every point and date, so the text left in the cell belongs
					// to the last point processed.
					row.Cells["namedr"].Value = MainVar.DirectionToStr(dr, etype, isCheckSource, " ", null);
					switch (GetTabIndex)
					{
					case TabType.Gr:
						// Each query counts values in the one-day window from dt up to dt plus one
						// day, for this point and direction only.
						qry = $"\r\nSELECT {MainVar.DbDateToDbDateStr("dt")} as dts, count(*) as cnt FROM d_gr\r\nWHERE idfiders = {idfiders} AND dr = {dr} AND dt >= {MainVar.DateToDateFormat(dt)} AND dt < {MainVar.DateToDateFormat(dt.AddDays(1.0))} AND val is not null\r\nGROUP BY {MainVar.DbDateToDbDateStr("dt")}";
						break;
					case TabType.Gr30:
						// Half-hour rows with rcode 202 count as present even when val is null.
						qry = $"\r\nSELECT {MainVar.DbDateToDbDateStr("dt")} as dts, count(*) as cnt FROM d_gr30\r\nWHERE idfiders = {idfiders} AND dr = {dr} AND dt >= {MainVar.DateToDateFormat(dt)} AND dt < {MainVar.DateToDateFormat(dt.AddDays(1.0))}\r\nAND (val is not null OR rcode = 202)\r\nGROUP BY {MainVar.DbDateToDbDateStr("dt")}";
						break;
					case TabType.Autoread:
					case TabType.LastAutoread:
						// Reads only the midnight reading. cnt is 1 when zn1 is present, plus 2
						// when zn2, zn3 and zn4 are all present. A value of 3 therefore means both
						// parts are present, which matches the count of 3 passed by the autoread
						// refresh.
						qry = $"\r\nSELECT {MainVar.DbDateToDbDateStr("dt")} as dts, CASE WHEN rcode = 100 THEN 'C' ELSE 'P' END as rcode,\r\n\t(CASE WHEN zn1 is not null THEN 1 ELSE 0 END) + (CASE WHEN zn2 is not null AND zn3 is not null AND zn4 is not null THEN 2 ELSE 0 END) as cnt\r\nFROM d_autoread\r\nWHERE idfiders = {idfiders} AND dr = {dr} AND dt >= {MainVar.DateToDateFormat(dt)} AND dt < {MainVar.DateToDateFormat(dt.AddDays(1.0))} AND {MainVar.DbDateToDbTimeStr("dt")} = '00:00:00'";
						break;
					}
					// Builds a table name from the point and date, so each query result gets its
					// own table in dataSet and none replaces another during this call.
					string tbName = $"tmp_{idfiders}_{s}";
					dm.ExecQry(dataSet, tbName, qry);
					// Only the first result row's cnt is used. An empty result counts as 0.
					int tbCount = (dataSet.Tables[tbName].Rows.Count > 0) ? Convert.ToInt32(dataSet.Tables[tbName].Rows[0]["cnt"]) : 0;
					if (tbCount == 0)
					{
						// A zero on the end date, when that date is today, is not counted as empty
						// because the day has not finished. It then falls into the tooltip's
						// middle (partial) figure instead.
						if (dt != EdDtEnd.Value.Date || EdDtEnd.Value.Date != DateTime.Today)
						{
							cntEmp++;
						}
					}
					else if (tbCount == count)
					{
						cntFull++;
					}
					else
					{
						// This is the number of whole periods elapsed since midnight. At 14:45
						// with period 30 it is 885 / 30 = 29. On today's date, a partial count
						// that equals this number is still counted as full.
						int nowNum = (DateTime.Now.Hour * 60 + DateTime.Now.Minute) / period;
						if (tbCount == nowNum && dt.Date == DateTime.Today)
						{
							cntFull++;
						}
					}
				}
				// Cell text appears only when the grid-text option is on and the column kept its
				// full width (cellsWidth was not shrunk below colWidth).
				if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked && cellsWidth == colWidth)
				{
					row.Cells[s].Value = $"{cntFull}/{rowCount}";
				}
				// A date is green only when every point is full. With no points at all, rowCount
				// and cntFull are both 0, so every date is green. A date is red when no point is
				// full and gold otherwise. Each coloured date adds one to the matching counter.
				if (cntFull == rowCount)
				{
					lastFull = dt;
					if (GetTabIndex != TabType.LastAutoread)
					{
						row.Cells[s].Style.BackColor = Color.LightGreen;
						kolFull++;
					}
				}
				else if (GetTabIndex != TabType.LastAutoread && cntFull == 0)
				{
					row.Cells[s].Style.BackColor = Color.OrangeRed;
					fullError = true;
					kolEmpty++;
				}
				else if (GetTabIndex != TabType.LastAutoread)
				{
					row.Cells[s].Style.BackColor = Color.Gold;
					hasValue = true;
					kolPart++;
				}
				if (GetTabIndex != TabType.LastAutoread)
				{
					// The format arguments are total, full, partial (total minus full minus empty)
					// and empty. For example, 4 points with 2 full and 1 empty give 4, 2, 1, 1.
					row.Cells[s].ToolTipText = string.Format(ARM.Properties.CommonResource.txtAllFull, rowCount, cntFull, rowCount - cntFull - cntEmp, cntEmp);
				}
			}
			// The last-autoread tab gets one summary cell holding the most recent date on which
			// every point was full.
			if (GetTabIndex == TabType.LastAutoread)
			{
				string toolTipText;
				if (lastFull != DateTime.MinValue)
				{
					row.Cells["last"].Value = lastFull.ToString();
				}
				else
				{
					row.Cells["last"].Value = "-";
				}
				// Age of that date decides the colour: up to 5 days is green, over 5 up to 30 is
				// gold, otherwise red. When no full date was found, lastFull stays at MinValue, so
				// the age is huge and the cell is red. A date 12 days ago gives gold.
				if ((DateTime.Now - lastFull).TotalDays <= 5.0)
				{
					toolTipText = ARM.Properties.CommonResource.less5daysAgo;
					row.Cells["last"].Style.BackColor = Color.LightGreen;
					kolFull++;
				}
				else if ((DateTime.Now - lastFull).TotalDays > 5.0 && (DateTime.Now - lastFull).TotalDays <= 30.0)
				{
					toolTipText = ARM.Properties.CommonResource.from5to30daysAgo;
					row.Cells["last"].Style.BackColor = Color.Gold;
					kolPart++;
				}
				else
				{
					toolTipText = ARM.Properties.CommonResource.more30daysAgo;
					row.Cells["last"].Style.BackColor = Color.Red;
					kolEmpty++;
				}
				row.Cells["last"].ToolTipText = $"{row.Cells["nameobject"].Value} ({((lastFull != DateTime.MinValue) ? lastFull.ToString() : "-")}) / {toolTipText}";
				// The id list and the date are kept on the cell's Tag alongside the displayed
				// text.
				row.Cells["last"].Tag = new object[2] { idFiders, lastFull };
			}
			// Any red date makes the row red, otherwise any gold date makes it gold. On the
			// last-autoread tab neither flag is ever set, so this cell stays green. ShowRows
			// filters rows on this colour.
			row.Cells["idfiders"].Style.BackColor = (fullError ? Color.OrangeRed : (hasValue ? Color.Gold : Color.LightGreen));
		}

		/// <summary>
		/// For each date, loads journal events (and script results when scripts are in use) into
		/// the "jurnal" table. Each event is stored on the date cell's Tag as a string array of
		/// time, path, name, description and code, and the cell is coloured by how many events have
		/// listed codes.
		/// </summary>
		private void FillFiderEvent(DataGridViewRow row, string idFiders, int cellsWidth)
		{
			DataSet dataSet = new DataSet();
			bool hasValue = false;
			bool fullError = false;
			string qry;
			// With scripts, the whole date range can be recalculated first. Journal events are
			// then unioned with script results, which carry code -100. For a single point, the
			// path and name are written into the SQL as escaped literals taken from the row. For
			// objects, they are joined from t_fiders. The {0} to {3} placeholders are filled by
			// ExecQry with the function prefix, the id list and the window bounds. In the
			// interpolated strings, doubled braces become these placeholders.
			if (useScript)
			{
				if (Config.Instance.DataAnalysisRecalcScripts)
				{
					ScriptFunc.ExecuteScripts(idFiders, EdDtStart.Value.Date, EdDtEnd.Value.Date.AddDays(1.0), null);
				}
				qry = ((nodeTypeSelect.SelectedValue == "FIDER") ? ("(select '" + MainVar.EscapingApostrophe(row.Cells["objectpath"].Value) + "' as FiderPath, '" + MainVar.EscapingApostrophe(row.Cells["nameobject"].Value) + "' as NameFider, j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j WHERE j.idfiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0) union all (select '" + MainVar.EscapingApostrophe(row.Cells["objectpath"].Value) + "' as FiderPath, '" + MainVar.EscapingApostrophe(row.Cells["nameobject"].Value) + "' as NameFider, r.dt, {0}fGetScriptErr(r.s_ref,r.res) as descr, -100 as gostcode FROM t_script_result r WHERE r.fider_ref in ({1}) and r.dt>={2} and r.dt<{3})order by 3") : $"(select {{0}}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, j.dt, {{0}}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {{0}}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j, t_fiders f WHERE j.idfiders=f.idfiders and j.idFiders in ({{1}}) and j.dt>={{2}} and j.dt<{{3}} and idsob>=0) union all (select {{0}}fgetfiderpath(r.fider_ref, 0) as FiderPath, f.NameFider, r.dt, {{0}}fGetScriptErr(r.s_ref,r.res) as descr, -100 as gostcode FROM t_script_result r, t_fiders f WHERE r.fider_ref=f.idfiders and r.fider_ref in ({{1}}) and r.dt>={{2}} and r.dt<{{3}})order by 3");
			}
			else
			{
				qry = ((nodeTypeSelect.SelectedValue == "FIDER") ? ("select '" + MainVar.EscapingApostrophe(row.Cells["objectpath"].Value) + "' as FiderPath, '" + MainVar.EscapingApostrophe(row.Cells["nameobject"].Value) + "' as NameFider, j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j WHERE j.idfiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0 order by j.dt") : $"select {{0}}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, j.dt, {{0}}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {{0}}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j, t_fiders f WHERE j.idfiders=f.idfiders and j.idFiders in ({{1}}) and j.dt>={{2}} and j.dt<{{3}} and idsob>=0 order by j.dt");
			}
			for (DateTime dt = EdDtStart.Value.Date; dt <= EdDtEnd.Value.Date; dt = ((!Config.Instance.DataAnalysisMonthly) ? dt.AddDays(1.0) : dt.AddMonths(1)))
			{
				string s = dt.ToString("dd.MM.yyyy");
				// Unlike FillObjectRow, the window end follows the monthly setting, so in monthly
				// mode one cell covers a whole month of events.
				dm.ExecQry(dataSet, "jurnal", qry, MainVar.FuncPrefix, idFiders, MainVar.DateToDateFormat(dt), MainVar.DateToDateFormat(Config.Instance.DataAnalysisMonthly ? dt.AddMonths(1) : dt.AddDays(1.0)));
				int maxCount = dataSet.Tables["jurnal"].Rows.Count;
				// Counts events whose code is in the listed set, including script results (-100).
				// Any such event turns the cell red. scriptCount counts only the script rows.
				int maxCountCol = dataSet.Tables["jurnal"].Select("gostcode in (-100,1,2,10,11,12,13,14,15,16,17,103,109,110,111,112,113,114,116,117,118,119,120,121)").Length;
				int scriptCount = useScript ? dataSet.Tables["jurnal"].Select("gostcode in (-100)").Length : 0;
				try
				{
					// A grid without a haveScript column makes the lookup throw, and the catch
					// leaves the row as it was.
					row.Cells["haveScript"].Value = ((scriptCount > 0) ? "1" : (useScript ? "0" : "0"));
				}
				catch (Exception)
				{
				}
				object[] tag = new object[dataSet.Tables["jurnal"].Rows.Count];
				int i = 0;
				foreach (DataRow item in dataSet.Tables["jurnal"].Rows)
				{
					string[] value = new string[5]
					{
						item["dt"].ToString(),
						item["FiderPath"].ToString(),
						item["NameFider"].ToString(),
						item["descr"].ToString(),
						item["gostcode"].ToString()
					};
					tag[i++] = value;
				}
				row.Cells[s].Tag = tag;
				string txt = maxCount.ToString();
				if (maxCount > 0)
				{
					// For example, 5 events, 2 with listed codes and 1 from a script give "5/2/1",
					// or "5/2" without scripts. No events give "0".
					txt = (useScript ? (maxCount + "/" + maxCountCol + "/" + scriptCount) : (maxCount + "/" + maxCountCol));
				}
				if (Config.Instance.DataAnalysisCbGridChecked && cellsWidth == colWidth)
				{
					row.Cells[s].Value = txt;
				}
				row.Cells[s].ToolTipText = txt;
				row.Cells[s].Style.BackColor = Color.LightGreen;
				if (maxCountCol > 0)
				{
					row.Cells["idfiders"].Style.BackColor = (row.Cells[s].Style.BackColor = Color.OrangeRed);
					fullError = true;
				}
				else if (maxCount > 0)
				{
					row.Cells[s].Style.BackColor = Color.Gold;
					hasValue = true;
				}
			}
			row.Cells["idfiders"].Style.BackColor = (fullError ? Color.OrangeRed : (hasValue ? Color.Gold : Color.LightGreen));
		}
		
		private void RefreshGr()
		{
			try
			{
				// Set for the whole refresh so RefreshGrid does nothing meanwhile. The finally
				// block clears it even when a query throws.
				isRefresh = true;
				lbCountGr.Visible = false;
				pbGr.Visible = true;
				PrepareGrid(GrdGr);
				// Number of date columns: the month difference, or the inclusive day count. For
				// example, the 1st to the 31st gives 31.
				int val = (Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : ((EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1));
				// Shares the primary screen width, less 220 and the left panel, among the columns,
				// then clamps the result to between 5 and colWidth. For example, (1920 − 220 −
				// 300) / 31 = 45 before the clamp.
				int cellsWidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / val;
				if (cellsWidth > colWidth)
				{
					cellsWidth = colWidth;
				}
				if (cellsWidth < 5)
				{
					cellsWidth = 5;
				}
				pbGr.Value = 0;
				pbGr.Maximum = GrdGr.Rows.Count;
				foreach (DataGridViewRow row in GrdGr.Rows)
				{
					pbGr.Value++;
					isB = false;
					string idfiders = row.Cells["idfiders"].Value.ToString();
					if (nodeTypeSelect.SelectedValue == "FIDER")
					{
						// For a point, isB is set when it has a METER_GROUP parameter of 2 or 3,
						// and ik then holds that parameter's value. Both are left in fields for
						// the fill call that follows.
						ik = dm.GetNumberNE("select count (t.idnode)\r\nfrom t_conftree t, t_nodeparam p\r\nwhere t.idnode = p.idnode and paramdenom = 'METER_GROUP'\r\nand (paramval = '2' or paramval = '3')\r\nand objref ={0}", idfiders);
						isB = ik > 0;
						if (isB)
						{
							ik = dm.GetNumberNE("select paramval from t_conftree t, t_nodeparam p\r\nwhere t.idnode = p.idnode and paramdenom = 'METER_GROUP' and objref ={0}", idfiders);
						}
						// 48 records a day at 30-minute intervals.
						FillFiderRow(row, idfiders, 48, 30, cellsWidth);
					}
					else
					{
						FillObjectRow(row, idfiders, 48, 30, cellsWidth);
					}
				}
				pbGr.Visible = false;
				lbCountGr.Visible = true;
				int visibleCount = ShowRows(GrdGr);
				lbCountGr.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
			}
			finally
			{
				isRefresh = false;
			}
		}

		private void RefreshGr30()
		{
			try
			{
				isRefresh = true;
				lbCountGr30.Visible = false;
				pbGr30.Visible = true;
				PrepareGrid(GrdGr30);
				int val = (Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : ((EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1));
				int cellsWidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / val;
				if (cellsWidth > colWidth)
				{
					cellsWidth = colWidth;
				}
				if (cellsWidth < 5)
				{
					cellsWidth = 5;
				}
				pbGr30.Value = 0;
				pbGr30.Maximum = GrdGr30.Rows.Count;
				// kolAll is set to the row count before filling, for use alongside the per-cell
				// counters.
				kolAll = GrdGr30.Rows.Count;
				foreach (DataGridViewRow row in GrdGr30.Rows)
				{
					isB = false;
					pbGr30.Value++;
					string idfiders = row.Cells["idfiders"].Value.ToString();
					if (nodeTypeSelect.SelectedValue == "FIDER")
					{
						ik = dm.GetNumberNE("select count (t.idnode)\r\nfrom t_conftree t, t_nodeparam p\r\nwhere t.idnode = p.idnode and paramdenom = 'METER_GROUP'\r\nand (paramval = '2' or paramval = '3')\r\nand objref ={0}", idfiders);
						isB = ik > 0;
						if (isB)
						{
							ik = dm.GetNumberNE("select paramval from t_conftree t, t_nodeparam p\r\nwhere t.idnode = p.idnode and paramdenom = 'METER_GROUP' and objref ={0}", idfiders);
						}
						FillFiderRow(row, idfiders, 48, 30, cellsWidth);
					}
					else
					{
						FillObjectRow(row, idfiders, 48, 30, cellsWidth);
					}
				}
				pbGr30.Visible = false;
				lbCountGr30.Visible = true;
				int visibleCount = ShowRows(GrdGr30);
				lbCountGr30.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
			}
			finally
			{
				isRefresh = false;
			}
		}

		/// <summary>
		/// Serves both autoread tabs, choosing controls and grid by GetTabIndex.
		/// </summary>
		private void RefreshAutoread()
		{
			try
			{
				if (GetTabIndex == TabType.Autoread)
				{
					isRefresh = true;
					lbCountAutoread.Visible = false;
					pbAutoread.Visible = true;
					PrepareGrid(GrdAutoread);
				}
				else
				{
					isRefresh = true;
					lbCountAutoreadLast.Visible = false;
					pbAutoreadLast.Visible = true;
					PrepareGrid(GrdLastAutoread);
				}
				int cellsWidth;
				KryptonDataGridView grid;
				if (GetTabIndex == TabType.LastAutoread)
				{
					// The last-autoread grid is given a quarter of the free width, with no clamp.
					cellsWidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / 4;
				}
				else
				{
					int val = (Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : ((EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1));
					cellsWidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / val;
					if (cellsWidth > colWidth)
					{
						cellsWidth = colWidth;
					}
					if (cellsWidth < 5)
					{
						cellsWidth = 5;
					}
				}
				grid = ((GetTabIndex == TabType.Autoread) ? GrdAutoread : GrdLastAutoread);
				if (GetTabIndex == TabType.Autoread)
				{
					pbAutoread.Value = 0;
					pbAutoread.Maximum = grid.Rows.Count;
				}
				else
				{
					pbAutoreadLast.Value = 0;
					pbAutoreadLast.Maximum = grid.Rows.Count;
				}
				kolAll = grid.Rows.Count;
				foreach (DataGridViewRow row in grid.Rows)
				{
					try
					{
						if (GetTabIndex == TabType.Autoread)
						{
							pbAutoread.Value++;
						}
						else
						{
							pbAutoreadLast.Value++;
						}
					}
					catch (ArgumentOutOfRangeException)
					{
					}
					string idfiders = row.Cells["idfiders"].Value.ToString();
					isB = false;
					if (nodeTypeSelect.SelectedValue == "FIDER")
					{
						ik = dm.GetNumberNE("select count (t.idnode)\r\nfrom t_conftree t, t_nodeparam p\r\nwhere t.idnode = p.idnode and paramdenom = 'METER_GROUP'\r\nand (paramval = '2' or paramval = '3')\r\nand objref ={0}", idfiders);
						isB = ik > 0;
						if (isB)
						{
							ik = dm.GetNumberNE("select paramval from t_conftree t, t_nodeparam p\r\nwhere t.idnode = p.idnode and paramdenom = 'METER_GROUP' and objref ={0}", idfiders);
						}
						// count 3 is the autoread cnt when both parts are present. period 8 is
						// used only in the today check.
						FillFiderRow(row, idfiders, 3, 8, cellsWidth);
					}
					else
					{
						FillObjectRow(row, idfiders, 3, 8, cellsWidth);
					}
				}
				if (GetTabIndex == TabType.Autoread)
				{
					pbAutoread.Visible = false;
					lbCountAutoread.Visible = true;
					int visibleCount = ShowRows(GrdAutoread);
					lbCountAutoread.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				}
				else
				{
					pbAutoreadLast.Visible = false;
					lbCountAutoreadLast.Visible = true;
					int visibleCount = ShowRows(GrdLastAutoread);
					lbCountAutoreadLast.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				}
			}
			finally
			{
				isRefresh = false;
			}
		}

		private void RefreshEvent()
		{
			try
			{
				isRefresh = true;
				lbCountEvent.Visible = false;
				pbEvent.Visible = true;
				PrepareGrid(GrdEvent);
				int val = (Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : ((EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1));
				int cellsWidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / val;
				if (cellsWidth > colWidth)
				{
					cellsWidth = colWidth;
				}
				if (cellsWidth < 5)
				{
					cellsWidth = 5;
				}
				pbEvent.Value = 0;
				pbEvent.Maximum = GrdEvent.Rows.Count;
				// Before any script is recalculated, hands the database object to the script
				// helpers and sets the decimal separator to ".".
				if (Config.Instance.DataAnalysisRecalcScripts)
				{
					ScriptFunc.dm = dm;
					Func.dm = dm;
					MainVar.SetDecSeparator(".");
				}
				foreach (DataGridViewRow row in GrdEvent.Rows)
				{
					pbEvent.Value++;
					string idfiders = row.Cells["idfiders"].Value.ToString();
					FillFiderEvent(row, idfiders, cellsWidth);
				}
				pbEvent.Visible = false;
				lbCountEvent.Visible = true;
				int visibleCount = ShowRows(GrdEvent);
				lbCountEvent.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				// Detail rows from the previous result are cleared because the cell Tags they came
				// from have been rebuilt.
				GrdDetail.Rows.Clear();
			}
			finally
			{
				isRefresh = false;
			}
		}

		/// <summary>
		/// Reapplies the row filters on the current tab without querying again. It has no branch
		/// for the last-autoread tab. The remote-request panel is shown only while some rows are
		/// counted as visible.
		/// </summary>
		private void RefreshGrid()
		{
			if (isRefresh)
			{
				return;
			}
			if (GetTabIndex == TabType.Gr)
			{
				int visibleCount = ShowRows(GrdGr);
				lbCountGr.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				panRemoteReq.Visible = visibleCount != 0;
			}
			if (GetTabIndex == TabType.Gr30)
			{
				int visibleCount = ShowRows(GrdGr30);
				lbCountGr30.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				panRemoteReq.Visible = visibleCount != 0;
			}
			if (GetTabIndex == TabType.Autoread)
			{
				int visibleCount = ShowRows(GrdAutoread);
				lbCountAutoread.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				panRemoteReq.Visible = visibleCount != 0;
			}
			if (GetTabIndex == TabType.Event)
			{
				int visibleCount = ShowRows(GrdEvent);
				lbCountEvent.Text = string.Format(ARM.Properties.CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER") ? ARM.Properties.CommonResource.cPoint1 : ARM.Properties.CommonResource.cObjects1, visibleCount);
				panRemoteReq.Visible = visibleCount != 0;
			}
		}

		private int ShowRows(DataGridView grd)
		{
			int visibleCount = grd.Rows.Count;
			foreach (DataGridViewRow row in grd.Rows)
			{
				// A row passes this first step if it is active ("1") or the active-only box is
				// unchecked. The later filters only hide rows and never show them again.
				row.Visible = (row.Cells["isactive"]?.Value != null && row.Cells["isactive"]?.Value.ToString() == "1") || !chbOnlyActive.Checked;
			}
			// The event tab has its own filter combo. Index 1 keeps red rows, 2 keeps gold or red
			// rows, and 3 keeps rows whose haveScript is "1". Index 0, or any other index, hides
			// nothing more.
			if (GetTabIndex == TabType.Event)
			{
				switch (cbFltEvent.SelectedIndex)
				{
				case 1:
				{
					foreach (DataGridViewRow row in grd.Rows)
					{
						if (row.Cells["idfiders"].Style.BackColor != Color.OrangeRed)
						{
							row.Visible = false;
							visibleCount--;
						}
					}
					break;
				}
				case 2:
				{
					foreach (DataGridViewRow row in grd.Rows)
					{
						if (row.Cells["idfiders"].Style.BackColor != Color.Gold && row.Cells["idfiders"].Style.BackColor != Color.OrangeRed)
						{
							row.Visible = false;
							visibleCount--;
						}
					}
					break;
				}
				case 3:
				{
					foreach (DataGridViewRow row in grd.Rows)
					{
						if (row.Cells["haveScript"]?.Value?.ToString() != "1")
						{
							row.Visible = false;
							visibleCount--;
						}
					}
					break;
				}
				}
				return visibleCount;
			}
			// Other tabs use: 1 keeps red rows only, and 2 keeps gold or red rows. The colours
			// come from the row's idfiders cell as set by the fill methods.
			switch (cbFlt.SelectedIndex)
			{
			case 1:
			{
				foreach (DataGridViewRow row in grd.Rows)
				{
					if (row.Cells["idfiders"].Style.BackColor != Color.OrangeRed)
					{
						row.Visible = false;
						visibleCount--;
					}
				}
				break;
			}
			case 2:
			{
				foreach (DataGridViewRow row in grd.Rows)
				{
					if (row.Cells["idfiders"].Style.BackColor != Color.Gold && row.Cells["idfiders"].Style.BackColor != Color.OrangeRed)
					{
						row.Visible = false;
						visibleCount--;
					}
				}
				break;
			}
			}
			return visibleCount;
		}

		private void UpdateEventFilter()
		{
			// Cleared while the items are rebuilt and set again at the end.
			needFilterRefresh = false;
			int selectedIndex = cbFilter.SelectedIndex;
			cbFilter.Items.Clear();
			cbFilter.Items.Add(ARM.Properties.CommonResource.cbAllEv);
			// Item 0 is "all events", followed by each distinct non-blank description in grid
			// order.
			cbFilter.Items.AddRange(GrdDetail.Rows.Cast<DataGridViewRow>()
				.Where(r => !string.IsNullOrEmpty(Convert.ToString(r.Cells["colDescr"].Value).Trim()))
				.Select(r => r.Cells["colDescr"].Value)
				.Distinct()
				.ToArray());
			// Restores the previous index when it is still in range, otherwise falls back to 0.
			// For example, index 5 with only 3 items gives 0. A restored index can point to a
			// different description once the list has changed.
			if (selectedIndex < 0 || selectedIndex >= cbFilter.Items.Count)
			{
				cbFilter.SelectedIndex = 0;
			}
			else
			{
				cbFilter.SelectedIndex = selectedIndex;
			}
			needFilterRefresh = true;
		}

		/// <summary>
		/// Applies the filters to each detail row in order: the selected description, then hiding
		/// repeats of a description already shown, then critical codes only, then script rows only.
		/// </summary>
		private void ShowEventDetRows()
		{
			UpdateEventFilter();
			List<string> list = new List<string>();
			foreach (DataGridViewRow row in GrdDetail.Rows)
			{
				string item = row.Cells["colDescr"].Value.ToString().Trim();
				if (cbFilter.SelectedIndex == 0)
				{
					row.Visible = true;
				}
				else
				{
					row.Visible = cbFilter.Text == item;
				}
				if (row.Visible && cbDelDuplicates.Checked)
				{
					if (!list.Contains(item))
					{
						list.Add(item);
					}
					else
					{
						row.Visible = false;
					}
				}
				// In critical mode, a row stays only when its code is non-blank and found in
				// CodeArr.
				if (row.Visible && cbCritical.Checked && (row.Cells["colGostCode"].Value.ToString() == "" || Array.IndexOf(CodeArr, int.Parse(row.Cells["colGostCode"].Value.ToString())) < 0))
				{
					row.Visible = false;
				}
				try
				{
					// In script mode, only rows whose code sits at index 0 of CodeArr stay. A code
					// that fails to parse hides the row through the catch.
					if (row.Visible && cbScript.Checked && Array.IndexOf(CodeArr, int.Parse(row.Cells["colGostCode"].Value.ToString())) != 0)
					{
						row.Visible = false;
					}
				}
				catch (Exception)
				{
					row.Visible = false;
				}
			}
		}
	}
}
