/*
 * Builds the per-period cells of the data analysis grids and fills them with event counts, colours
 * and row-level summaries. RefreshGr and RefreshGr30 walk their grid row by row and hand each row
 * to FillFiderRow or FillObjectRow. RefreshGr_fast first bulk-loads feeder data through
 * GetSecondData and one combined query into dsf, then fills each row with FillFiderRow_fast.
 * FillFiderEvent runs one database query per period for a row, while FillFiderEvent_fast filters
 * an already loaded "event" table in memory; both produce the same cell text, Tag contents and
 * colours. The refresh methods share the form state isRefresh, kolAll, the progress bars and the
 * cached SecondFiders/dsf tables, and reset isRefresh in a finally block.
 */
using ComponentFactory.Krypton.Toolkit;
using OfficeOpenXml.Table;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using OfficeOpenXml;


namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {
        /// <summary>
        /// Turns the value into text, with null becoming an empty string, and doubles every single
        /// quote so the text can be placed inside a '...' SQL literal; for example a'b becomes
        /// a''b.
        /// </summary>
        static string SqlLiteral(object value)
        {
            return (value?.ToString() ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Fills one grid row with journal events for every period from EdDtStart to EdDtEnd by
        /// querying the database once per period. idFiders is a comma-separated id list placed
        /// inside an IN (...) clause. cellsWidth decides whether the count text is written into the
        /// cells or only shown as a tooltip.
        /// </summary>
        void FillFiderEvent(DataGridViewRow row, string idFiders, int cellsWidth)
        {
            DataSet ds = new DataSet();
            bool hasGreen = false, hasRed = false;
            string sSql;
            // With useScript the query unions journal rows with script results, so those results
            // are counted and coloured in the same way as events.
            if (useScript)
            {
                // Scripts are re-run over the whole range before any period is queried; the end is
                // the day after EdDtEnd so the last selected day is included.
                if (Config.Instance.DataAnalysisRecalcScripts)
                {
                    ScriptFunc.ExecuteScripts(idFiders, EdDtStart.Value.Date, EdDtEnd.Value.Date.AddDays(1));
                }
                // In FIDER mode the path and name are taken from the row's cells as quoted
                // literals instead of being joined from t_fiders. The {0}–{3} placeholders match
                // the arguments passed to dm.ExecQry below: FuncPrefix, the id list, and the
                // period start and end.
                if (nodeTypeSelect.SelectedValue == "FIDER")
                {
                    // Script rows get the fixed gostcode -100, which is how the counting code
                    // below tells them apart; "order by 3" sorts the union by its third column,
                    // dt.
                    sSql = @"(select '" + SqlLiteral(row.Cells["objectpath"].Value) + @"' as FiderPath, '" + SqlLiteral(row.Cells["nameobject"].Value) +
                           @"' as NameFider, j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j WHERE j.idfiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0)
                            union all
                            (select '" + SqlLiteral(row.Cells["objectpath"].Value) + @"' as FiderPath, '" + SqlLiteral(row.Cells["nameobject"].Value) +
                           @"' as NameFider, r.dt, {0}fGetScriptErr(r.s_ref,r.res) as descr, -100 as gostcode FROM t_script_result r WHERE r.fider_ref in ({1}) and r.dt>={2} and r.dt<{3})order by 3";
                }
                else
                {
                    // For other node types the path comes from fgetfiderpath and the name from a
                    // join with t_fiders, so one row can cover several feeders.
                    sSql = @"(select {0}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j, t_fiders f WHERE j.idfiders=f.idfiders and j.idFiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0)
                             union all
                             (select {0}fgetfiderpath(r.fider_ref, 0) as FiderPath, f.NameFider, r.dt, {0}fGetScriptErr(r.s_ref,r.res) as descr, -100 as gostcode FROM t_script_result r, t_fiders f WHERE r.fider_ref=f.idfiders and r.fider_ref in ({1}) and r.dt>={2} and r.dt<{3})order by 3";
                }
            }
            else
            {
                // Without scripts only the journal is read, with no union, ordered by dt.
                if (nodeTypeSelect.SelectedValue == "FIDER")
                {
                    sSql = @"select '" + SqlLiteral(row.Cells["objectpath"].Value) +
                    @"' as FiderPath, '" + SqlLiteral(row.Cells["nameobject"].Value) + @"' as NameFider, j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode FROM d_Jurnal j WHERE j.idfiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0
                            order by j.dt";
                }
                else
                {
                    sSql = @"select {0}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode
                    FROM d_Jurnal j, t_fiders f WHERE j.idfiders=f.idfiders and j.idFiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0 order by j.dt";
                }
            }
            // Steps one month at a time when DataAnalysisMonthly is set and one day at a time
            // otherwise, including the end date. Three selected days give three passes; monthly
            // from the 15th of one month to the 10th two months later gives two passes, because
            // the third step lands after the end date.
            for (DateTime d = EdDtStart.Value.Date; d <= EdDtEnd.Value.Date; d = (Config.Instance.DataAnalysisMonthly ? d.AddMonths(1) : d.AddDays(1)))
            {
                // The column key is the period start formatted as dd.MM.yyyy, so the grid's period
                // columns must use exactly that naming.
                string da = d.ToString("dd.MM.yyyy");
                // Each period is the half-open range from d to the next step, which matches the >=
                // and < conditions in the query.
                dm.ExecQry(ds, "jurnal", sSql, MainVar.FuncPrefix, idFiders, MainVar.DateToDateFormat(d),
                    MainVar.DateToDateFormat(Config.Instance.DataAnalysisMonthly ? d.AddMonths(1) : d.AddDays(1)));
                // count is every row; vkl is the rows whose gostcode is in the fixed list (the
                // list includes -100); count1 is the script rows only, and stays 0 without
                // useScript.
                int count = ds.Tables["jurnal"].Rows.Count;
                int vkl = ds.Tables["jurnal"].Select("gostcode in (-100,1,2,10,11,12,13,14,15,16,17,103,109,110,111,112,113,114,116,117,118,119,120,121)").Length;
                int count1 = useScript ? ds.Tables["jurnal"].Select("gostcode in (-100)").Length : 0;
                try
                {
                    // haveScript becomes "1" when this period has script rows and "0" otherwise;
                    // it is overwritten on every pass, so the last period decides its final value.
                    // Any exception from this assignment is discarded and the loop continues.
                    row.Cells["haveScript"].Value = count1 > 0 ? "1" : useScript ? "0" : "0";
                } catch(Exception e) { }
                // The Tag holds one string array per event in the order dt, path, name, descr,
                // gostcode, so other code can read the period's events back from the cell.
                object[] objj = new object[ds.Tables["jurnal"].Rows.Count];
                int i = 0;
                foreach (DataRow dataRow in ds.Tables["jurnal"].Rows)
                {
                    string[] arr = { dataRow["dt"].ToString(), dataRow["FiderPath"].ToString(), dataRow["NameFider"].ToString(), dataRow["descr"].ToString(), dataRow["gostcode"].ToString() };
                    objj[i++] = arr;
                }
                row.Cells[da].Tag = objj;
                // Text is a bare "0" for an empty period, otherwise "count/vkl", or
                // "count/vkl/count1" with scripts; 5 events with 2 in the list and 1 script result
                // give "5/2/1".
                string s = count.ToString();
                if (count > 0)
                {
                    s = useScript ? count.ToString() + "/" + vkl.ToString() + "/" + count1.ToString() : count.ToString() + "/" + vkl.ToString();
                }
                // The text goes into the cell only when the grid option is on and the width was
                // not narrowed below colWidth; the tooltip always carries it.
                if (Config.Instance.DataAnalysisCbGridChecked && cellsWidth == colWidth)
                {
                    row.Cells[da].Value = s;
                }
                row.Cells[da].ToolTipText = s;
                // Each cell starts light green, turns OrangeRed when vkl is above zero (the
                // idfiders cell turns OrangeRed as well) and Gold when it has only events outside
                // the list.
                row.Cells[da].Style.BackColor = Color.LightGreen;
                if (vkl > 0)
                {
                    row.Cells["idfiders"].Style.BackColor = row.Cells[da].Style.BackColor = Color.OrangeRed;
                    hasRed = true;
                }
                else if (count > 0)
                {
                    row.Cells[da].Style.BackColor = Color.Gold;
                    hasGreen = true;
                }
                // endMonth is raised only when the dtEndfilt period is reached before any period
                // of this row has turned red or gold.
                if (!hasRed && !hasGreen && d == dtEndfilt)
                {
                    endMonth++;
                }
            }
            // Final row marker: OrangeRed if any period was red, else Gold if any had events, else
            // light green, replacing the colour set inside the loop.
            row.Cells["idfiders"].Style.BackColor = hasRed ? Color.OrangeRed : hasGreen ? Color.Gold : Color.LightGreen;
        }

        /// <summary>
        /// Works like FillFiderEvent but makes no database call: it filters ds.Tables["event"] by
        /// the row's idfiders and the period range. That table must provide dt, idfiders, gostcode,
        /// FiderPath, NameFider and descr columns.
        /// </summary>
        void FillFiderEvent_fast(DataGridViewRow row, DataSet ds, int cellsWidth)
        {
            bool hasGreen = false, hasRed = false;
            string idfd = row.Cells["idfiders"].Value.ToString();
            for (DateTime d = EdDtStart.Value.Date; d <= EdDtEnd.Value.Date; d = (Config.Instance.DataAnalysisMonthly ? d.AddMonths(1) : d.AddDays(1)))
            {
                string da = d.ToString("dd.MM.yyyy");
                DateTime d0 = Config.Instance.DataAnalysisMonthly ? d.AddMonths(1) : d.AddDays(1);
                // These are DataTable.Select expressions, where #yyyy/MM/dd# is the date literal
                // syntax. s0 selects all of the period's rows, s adds the gostcode list and s1
                // keeps only the script code -100; all three are half-open on dt.
                string s0 = $"dt >= #{d.ToString("yyyy/MM/dd")}# and dt < #{d0.ToString("yyyy/MM/dd")}# and idfiders={idfd}";
                string s = $"dt >= #{d.ToString("yyyy/MM/dd")}# and dt < #{d0.ToString("yyyy/MM/dd")}# and idfiders={idfd} and gostcode in (-100,1,2,10,11,12,13,14,15,16,17,103,109,110,111,112,113,114,116,117,118,119,120,121)";
                string s1 = $"dt >= #{d.ToString("yyyy/MM/dd")}# and dt < #{d0.ToString("yyyy/MM/dd")}# and idfiders={idfd} and gostcode in (-100)";
                int count = ds.Tables["event"].Select(s0).Count();
                int vkl = ds.Tables["event"].Select(s).Count();
                int count1 = useScript ? ds.Tables["event"].Select(s1).Count() : 0;
                try
                {
                    row.Cells["haveScript"].Value = count1 > 0 ? "1" : useScript ? "0" : "0";
                }
                catch (Exception e) { }
                // The array is sized from the s0 count, and s0 is selected again to fill it, so
                // both passes see the same rows.
                object[] objj = new object[count];
                int i = 0;
                foreach (DataRow dataRow in ds.Tables["event"].Select(s0))
                {
                    string[] arr = { dataRow["dt"].ToString(), dataRow["FiderPath"].ToString(), dataRow["NameFider"].ToString(), dataRow["descr"].ToString(), dataRow["gostcode"].ToString() };
                    objj[i++] = arr;
                }
                row.Cells[da].Tag = objj;
                string s2 = count.ToString();
                if (count > 0)
                {
                    s2 = useScript ? count.ToString() + "/" + vkl.ToString() + "/" + count1.ToString() : count.ToString() + "/" + vkl.ToString();
                }
                if (Config.Instance.DataAnalysisCbGridChecked && cellsWidth == colWidth)
                {
                    row.Cells[da].Value = s2;
                }
                row.Cells[da].ToolTipText = s2;
                row.Cells[da].Style.BackColor = Color.LightGreen;
                if (vkl > 0)
                {
                    row.Cells["idfiders"].Style.BackColor = row.Cells[da].Style.BackColor = Color.OrangeRed;
                    hasRed = true;
                }
                else if (count > 0)
                {
                    row.Cells[da].Style.BackColor = Color.Gold;
                    hasGreen = true;
                }
                // Same endMonth rule as in FillFiderEvent: raised only if no earlier period of
                // this row has been coloured.
                if (!hasRed && !hasGreen && d == dtEndfilt)
                {
                    endMonth++;
                }
            }
            row.Cells["idfiders"].Style.BackColor = hasRed ? Color.OrangeRed : hasGreen ? Color.Gold : Color.LightGreen;
        }

        /// <summary>
        /// Rebuilds GrdGr one row at a time. In FIDER mode each row first runs two METER_GROUP
        /// lookups and then FillFiderRow; other node types go to FillObjectRow. The constants 48
        /// and 30 are the same values GetSecondData uses for cnt and period outside the Gr tab.
        /// </summary>
        void RefreshGr()
        {
            try
            {
                // isRefresh stays true for the whole rebuild and is cleared in finally, even when
                // an exception is thrown.
                isRefresh = true;
                lbCountGr.Visible = false;
                pbGr.Visible = true;
                PrepareGrid(GrdGr);
                // nm is the number of period columns: MonthDiff in monthly mode, otherwise the day
                // count including both ends, so a range from the 1st to the 10th gives 10.
                int nm = Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : (EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1;
                // Width is taken from the first screen minus 220 and the left panel, then shared
                // between the columns and clamped to 5..colWidth. A 1920-wide screen with a
                // 300-wide panel and 31 columns gives 1400 / 31 = 45.
                int cellsWidth = (System.Windows.Forms.Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / nm;
                if(cellsWidth > colWidth)
                {
                    cellsWidth = colWidth;
                }
                if(cellsWidth < 5)
                {
                    cellsWidth = 5;
                }
                pbGr.Value = 0;
                pbGr.Maximum = GrdGr.Rows.Count;
                foreach (DataGridViewRow row in GrdGr.Rows)
                {
                    pbGr.Value++;
                    isB = false;
                    string idFiders = row.Cells["idfiders"].Value.ToString();
                    if (nodeTypeSelect.SelectedValue == "FIDER")
                    {
                        // ik first counts tree nodes for this object whose METER_GROUP is 2 or 3;
                        // when there are any, isB is set and ik is replaced by the paramval
                        // itself. Both are left in fields before FillFiderRow runs.
                        ik = dm.GetNumberNE("select count (t.idnode) from t_conftree t, t_nodeparam p where t.idnode = p.idnode and paramdenom = 'METER_GROUP' and (paramval = '2' or paramval = '3') and objref ={0}", idFiders);
                        isB = ik > 0;
                        if (isB)
                        {
                            ik = dm.GetNumberNE("select paramval from t_conftree t, t_nodeparam p where t.idnode = p.idnode and paramdenom = 'METER_GROUP' and objref ={0}", idFiders);
                        }
                        FillFiderRow(row, idFiders, 48, 30, cellsWidth);
                    }
                    else
                    {
                        FillObjectRow(row, idFiders, 48, 30, cellsWidth);
                    }
                }
                pbGr.Visible = false;
                lbCountGr.Visible = true;
                // The label shows the count returned by ShowRows, with a point or object wording
                // depending on the node type.
                int kol = ShowRows(GrdGr);
                lbCountGr.Text = string.Format(Properties.CommonResource.txtSelect, nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kol);
                // When the option is on, each visible column whose cell values are null or
                // whitespace in every row is hidden. Columns that are already hidden are not
                // checked again.
                if(Config.Instance.SetColumnDataAnalysisEmptyPrint)
                {
                    foreach (DataGridViewColumn col in GrdGr.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible == true))
                    {
                        col.Visible = !GrdGr.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
                    }
                }


            }
            finally
            {
                isRefresh = false;
            }
        }

        /// <summary>
        /// Batch version of RefreshGr. The progress bar first counts three load steps and is then
        /// reset to count rows. The method returns early, hiding the bar, when the grid is empty,
        /// GetSecondData produced no "data" table, no source is selected, or the "opros" query
        /// failed.
        /// </summary>
        void RefreshGr_fast()
        {
            #region pp
            try
            {
                isRefresh = true;
                lbCountGr.Visible = false;
                stsGr.Visible = true;
                pbGr.Visible = true;
                pbGr.Value = 0;
                pbGr.Maximum = 3;
                textKol2.Text = textKol3.Text = "";
                PrepareGrid(GrdGr);
                // kolAll is the full row count; the label upper-cases only the first letter of
                // cPoint1 and appends the count.
                kolAll = GrdGr.Rows.Count;
                textKol.Text = Properties.CommonResource.cPoint1.Substring(0, 1).ToUpper() + Properties.CommonResource.cPoint1.Remove(0, 1) + ": " + kolAll.ToString();
                // This return still goes through finally, so isRefresh is cleared.
                if (GrdGr.Rows.Count == 0)
                {
                    pbGr.Visible = false;
                    return;
                }
                pbGr.Value++;
                // DoEvents lets the progress bar repaint between the long database steps.
                Application.DoEvents();
                int nm = (Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : (EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1);
                int cellsWidth = (System.Windows.Forms.Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / nm;
                    if (cellsWidth > colWidth)
                    {
                        cellsWidth = colWidth;
                    }
                    if (cellsWidth < 5)
                    {
                        cellsWidth = 5;
                    }
                    if (nodeTypeSelect.SelectedValue == "FIDER")
                    {
                        string sql = "";
                        Stopwatch s1 = new Stopwatch();
                        s1.Start();
                        // fl holds the distinct idfiders of all rows as one comma-separated list,
                        // used both for the data cache key and for the IN clause.
                        string fl = string.Join(",", GrdGr.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["idfiders"].Value.ToString()).Distinct());
                        // GetSecondData reloads only when fl differs from the list it loaded last
                        // time.
                        GetSecondData(fl);
                        if (!dsf.Tables.Contains("data"))
                        {
                            pbGr.Visible = false;
                            return;
                        }
                        pbGr.Value++;
                        Application.DoEvents();
                        // dtcast is an SQL expression that truncates g.dt to the start of its
                        // month or day, in MS SQL, Oracle or date_trunc syntax depending on
                        // cDB_TYPE, so the grouping below yields one row per period.
                        string dtcast = Config.Instance.DataAnalysisMonthly ? MainVar.cDB_TYPE == "MS" ? "DATEADD(m, DATEDIFF(m, 0, g.dt), 0)" : MainVar.cDB_TYPE == "ORA" ? "trunc(g.dt,'MM')" : "date_trunc('month', g.dt)" :
                            MainVar.cDB_TYPE == "MS" ? "DATEADD(d, DATEDIFF(d, 0, g.dt), 0)" : MainVar.cDB_TYPE == "ORA" ? "trunc(g.dt)" : "date_trunc('day', g.dt)";
                        
                        // Entries equal to -1 in selSource are skipped; if none remain, which
                        // includes an empty list, nothing is queried.
                        if (!selSource.Any(v => v != -1))
                        {
                            pbGr.Visible = false;
                            return;
                        }
                        // The fiders CTE gets one SELECT per selected source, joined by union all.
                        // The separator is added only when a later entry is not -1, so [0,-1,2]
                        // gives two SELECTs with one union all between them and no trailing
                        // separator.
                        sql = "with fiders as (";
                        for (int i = 0; i < selSource.Count; i++)
                        {
                            int selVal = selSource[i];
                            if (selVal != -1)
                            {
                                // drds is the source value itself. dr is the lowest positive
                                // channel dr for idtypefider -2 (0 if there is none); otherwise it
                                // is 1 when drmeter is 0 and the channel dr when it is not.
                                sql += string.Format(@"select f.idfiders,f.idtypefider, s.drmeter, {0} drds, case when f.idtypefider = -2 then coalesce(sdr.dr,0) else
		                case when s.drmeter = 0 then 1 else sdr.dr end end dr
                        FROM t_fiders f, t_schet s left join lateral(select * from channels_get_all() ch where ch.dr > 0 and ch.idfiders = f.idfiders order by dr limit 1) sdr on true
                        WHERE f.idfiders = s.idfiders AND s.dt_end is null AND idtypefider<> 0 AND idtypecalc<> 0 AND f.idfiders in ({1})", selVal, fl);
                                if (selSource.Skip(i + 1).Any(v => v != -1))
                                {
                                    sql += "\r\n union all \r\n";
                                }
                            }
                        }

                        // For each CTE row the lateral subquery counts d_gr values whose dr equals
                        // dr + drds within [start, end + 1 day). It groups them by the truncated
                        // date and dr and also counts rows with rcode 107 as maket. The source
                        // name is attached from sp_list entries of denom TYPESOURCE.
                        sql += string.Format(@")
                    select d.*,f.idfiders,f.drds, s.name_param namedr from fiders f
                    join lateral (SELECT {0} as dts, g.dr, count(*) as cnt, SUM(CASE g.rcode WHEN 107 THEN 1 ELSE 0 END) as maket FROM d_gr g 
                    WHERE g.idfiders = f.idfiders AND g.dr = f.dr + f.drds AND g.dt >= {1} AND g.dt < {2} AND g.val is not null
                    GROUP BY 1,2 ORDER BY {0}, g.dr) d on true left join sp_list s on s.val::int=f.drds and upper(s.denom) = 'TYPESOURCE'", dtcast, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)));
                        // The result goes into dsf as "opros"; a missing table afterwards ends the
                        // refresh.
                        dm.ExecQry(dsf, "opros", sql);
                        if (!dsf.Tables.Contains("opros"))
                        {
                            pbGr.Visible = false;
                            return;
                        }
                        pbGr.Value++;
                        Application.DoEvents();
                        // The TYPESOURCE name table is loaded only when dsf does not have it yet,
                        // so later refreshes reuse it.
                        if (!dsf.Tables.Contains("namedr"))
                        {
                            dm.ExecQry(dsf, "namedr", "select val::int as drds,name_param as namedr from sp_list where upper(denom) = 'TYPESOURCE'");
                        }
                        // From here the progress bar counts rows instead of load steps.
                        pbGr.Value = 0;
                        pbGr.Maximum = GrdGr.Rows.Count;
                        foreach (DataGridViewRow row in GrdGr.Rows)
                        {
                            pbGr.Value++;
                           FillFiderRow_fast(row, dsf, 48, 30, cellsWidth);
                        }
                        s1.Stop();
                    }
                    else
                    {
                        pbGr.Value = 0;
                        pbGr.Maximum = GrdGr.Rows.Count;
                        foreach (DataGridViewRow row in GrdGr.Rows)
                        {
                            pbGr.Value++;
                            string idFiders = row.Cells["idfiders"].Value.ToString();
                            // A blank idfiders cell is resolved from the row's ViewTreeNode Tag
                            // through GetFiders.
                            if (idFiders == "")
                            {
                                idFiders = GetFiders((ViewTreeNode)row.Tag);
                            }
                            FillObjectRow(row, idFiders, 48, 30, cellsWidth);
                        }
                    }
                    pbGr.Visible = false;
                    lbCountGr.Visible = true;
                    int kol = ShowRows(GrdGr);
                    lbCountGr.Text = string.Format(Properties.CommonResource.txtSelect, nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kol);
                    if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                    {
                        foreach (DataGridViewColumn col in GrdGr.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible == true))
                        {
                            col.Visible = !GrdGr.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
                        }
                    }
                }
            finally
            {
                isRefresh = false;
            }
            #endregion pp
        }

        /// <summary>
        /// Same row-by-row rebuild as RefreshGr, applied to GrdGr30 and its own progress bar, label
        /// and status strip; it also records kolAll.
        /// </summary>
        void RefreshGr30()
        {
            try
            {
                isRefresh = true;
                lbCountGr30.Visible = false;
                stsGr30.Visible = true;
                pbGr30.Visible = true;
                PrepareGrid(GrdGr30);
                int nm = Config.Instance.DataAnalysisMonthly ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date) : (EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1;
                int cellsWidth = (System.Windows.Forms.Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / nm;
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
                kolAll = GrdGr30.Rows.Count;
                foreach (DataGridViewRow row in GrdGr30.Rows)
                {
                    isB = false;
                    pbGr30.Value++;
                    string idFiders = row.Cells["idfiders"].Value.ToString();
                    if (nodeTypeSelect.SelectedValue == "FIDER")
                    {
                        ik = dm.GetNumberNE("select count (t.idnode) from t_conftree t, t_nodeparam p where t.idnode = p.idnode and paramdenom = 'METER_GROUP' and (paramval = '2' or paramval = '3') and objref ={0}", idFiders);
                        isB = ik > 0;
                        if (isB)
                        {
                            ik = dm.GetNumberNE("select paramval from t_conftree t, t_nodeparam p where t.idnode = p.idnode and paramdenom = 'METER_GROUP' and objref ={0}", idFiders);
                        }
                        FillFiderRow(row, idFiders, 48, 30, cellsWidth);
                    }
                    else
                    {
                        FillObjectRow(row, idFiders, 48, 30, cellsWidth);
                    }
                }
                pbGr30.Visible = false;
                lbCountGr30.Visible = true;
                int kol = ShowRows(GrdGr30);
                lbCountGr30.Text = string.Format(Properties.CommonResource.txtSelect, nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kol);
                if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                {
                    foreach (DataGridViewColumn col in GrdGr30.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible == true))
                    {
                        col.Visible = !GrdGr30.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
                    }
                }
            }
            finally
            {
                isRefresh = false;
            }

        }


        /// <summary>
        /// Loads feeder, meter, port and channel details for a comma-separated id list into dsf as
        /// "data". The work is skipped when the list equals SecondFiders from the previous call.
        /// Ids are queried in chunks of 1000, so 2500 ids take three queries of 1000, 1000 and 500.
        /// </summary>
        private void GetSecondData(string idFiders)
        {
            if (idFiders != SecondFiders)
            {
                string[] fiders = idFiders.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                DataTable dt = null;
                for (int i = 0; i < fiders.Length; i += 1000)
                {
                    IEnumerable<string> f1 = fiders.Skip(i).Take(1000);
                    string f = string.Join(",", f1);

                    // cnt and period depend on the tab: on the Gr tab they are 1440 / sp.value and
                    // sp.value, so sp.value 30 gives cnt 48; on other tabs they are the constants
                    // 48 and 30.
                    string sql = string.Format(@"SELECT f.idfiders,f.idtypefider, s.drmeter, {0} as cnt, {1} as period, t.nametypeschet, t.etype, f.namefider, s.serial, f.eiccode,
                         CASE WHEN idports is not null and pr.active=1 THEN s.isactive ELSE (CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 1) END) END as isactive,
                      coalesce(nameports, 'нет порта') as nameports, coalesce(idports, 0) as idports, c.sortnum, coalesce(r.sortnum,0) as portsortnum, {2}fgetfiderpath(f.idfiders, 0) as fiderpath, c.typedenom, 
                         coalesce(sdr.dr,0) as dr,ac.nameuspd,ac.activeuspd,ac.nametype,ac.activetype
                         FROM (t_fiders f 
                      LEFT JOIN (SELECT idfiders, p.active, p.nameports, p.idports FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports WHERE portmode = 0 OR (portmode = 6 AND active = 0)) pr ON f.idfiders = pr.idfiders)
                         left join t_reqtree r on r.typenode = 'PORT' AND r.objref = idports
                         left join (
                          select f.idfiders,coalesce(u.nameuspd,'') as nameuspd,CASE WHEN u.isactive = 0 THEN u.isactive ELSE coalesce(p.active, 0) END as activeuspd,
                          sp.nametype,CASE WHEN sc.isactive = 0 THEN sc.isactive ELSE coalesce(pr.active, 0) END as activetype
                          from t_fiders f 
                          left join t_sostavuspd s on s.idfiders=f.idfiders
                          left join t_systemuspd u on u.iduspd = s.iduspd
                          left join t_ports p ON u.idports = p.idports
                          left join lateral (select * from t_fiderlink fl
                                                 join     t_portdescr tpd on tpd.idfiders=fl.idmaster 
                                                  where idslave=f.idfiders order by 1 desc limit 1) l on true
                          left join t_schet sc on sc.idfiders = l.idmaster AND sc.dt_end is null
                          left join sp_typeschet sp on sp.idtypeschet = sc.idtypeschet
                          left join (SELECT idfiders, max(p.active) as active, max(nameports) as nameports, max(p.idports) as idports
                            FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports WHERE portmode = 0 OR (portmode = 6 AND active = 0) GROUP BY idfiders) pr ON l.idmaster = pr.idfiders) ac on ac.idfiders=f.idfiders
                         left join lateral (select * from channels_get_all() ch where ch.dr > 0 and ch.idfiders=f.idfiders order by dr limit 1) sdr on true
                         join t_schet s on s.idfiders = f.idfiders and s.dt_end is null
                            join sp_grcom sp on s.idgrcom = sp.idgrcom
                            join sp_typeschet t on  s.idtypeschet = t.idtypeschet
                            join  t_conftree c on c.objref = f.idfiders AND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA')  AND idtypecalc <> 0
          
                         WHERE f.idtypefider <> 0 AND f.idfiders in({3})
                         ORDER BY c.sortnum asc, isactive desc, idports desc", GetTabIndex == TabType.Gr ? "1440 / sp.value" : "48", GetTabIndex == TabType.Gr ? "sp.value" : "30", MainVar.FuncPrefix, f);
                    // Chunks that return null are skipped; the first table returned is copied, and
                    // later chunks are merged into it, keeping existing changes and adding any new
                    // columns.
                    DataTable dt1 = dm.ExecQry(sql);
                    if (dt1 != null)
                    {
                        if (dt == null)
                        {
                            dt = dt1.Copy();
                        }
                        else
                        {
                            dt.Merge(dt1, true, MissingSchemaAction.Add);
                        }
                    }
                }
                // When every chunk returned null, the previous "data" table stays in dsf
                // unchanged.
                if (dt != null)
                {
                    dt.TableName = "data";
                    // DataSet table names must be unique, so the old "data" table is removed
                    // before the new one is added.
                    if (dsf.Tables.Contains("data"))
                    {
                        dsf.Tables.Remove("data");
                    }
                    dsf.Tables.Add(dt);
                }
                // SecondFiders is updated even when no chunk returned a table, so a repeat call
                // with the same list does nothing.
                SecondFiders = idFiders;
            }
        }
    }
}
