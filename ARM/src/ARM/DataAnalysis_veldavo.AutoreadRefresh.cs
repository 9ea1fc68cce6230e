/*
 * Fills the data-analysis grids (autoread, last autoread, 30-minute values and events) for the
 * selected period, one refresh method per tab, each bracketed by the isRefresh flag. Each method
 * clears and refills a grid with PrepareGrid, sizes its period columns from the screen width, then
 * fills each row. The "_fast" variants load all fiders at once with GetSecondData plus one
 * set-based query into dsf, then fill rows with FillFiderRow_fast. The other variants query per
 * row. All of them finish by showing the rows that ShowRows accepts, updating the count label and,
 * if configured, hiding columns that are empty in every row.
 */
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ARM.Properties;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {
        /// <summary>
        /// Refreshes either the autoread grid or the last-autoread grid, depending on the active
        /// tab. The fider mode issues a single "opros" query whose results FillFiderRow_fast reads
        /// from dsf. Other node types fall back to per-row FillObjectRow calls.
        /// </summary>
        private void RefreshAutoread_fast()
        {
            try
            {
                // The finally block clears this flag on every exit, including the early returns
                // and exceptions.
                this.isRefresh = true;
                textKol2.Text = textKol3.Text = "";
 
                KryptonDataGridView grd;
                ToolStripProgressBar pb;
                ToolStripStatusLabel lb;
                int colwidth;

                // On the autoread tab there is one column per day, or per month when
                // DataAnalysisMonthly is set. The daily count assumes the end date is not before
                // the start date, because a count of 0 would make the division throw.
                if (GetTabIndex == TabType.Autoread)
                {
                    lb = lbCountAutoread;
                    this.stsAutoread.Visible = true;
                    grd = GrdAutoread;
                    pb = pbAutoread;
                    int kol = Config.Instance.DataAnalysisMonthly ? this.MonthDiff(this.EdDtStart.Value.Date, this.EdDtEnd.Value.Date) : (this.EdDtEnd.Value.Date - this.EdDtStart.Value.Date).Days + 1;
                    // Example: a screen 1920 wide, Panel1 300 wide and 31 days gives
                    // (1920-220-300)/31 = 45, which is then capped at colWidth. With 365 days the
                    // result is 3, which is raised to the floor of 5.
                    colwidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / kol;
                    if (colwidth > colWidth)
                        colwidth = colWidth;
                    if (colwidth < 5)
                        colwidth = 5;
                }
                else
                {
                    lb = lbCountAutoreadLast;
                    this.stsAutoreadLast.Visible = true;
                    grd = GrdLastAutoread;
                    pb = pbAutoreadLast;
                    // The last-autoread grid splits the same space into four fixed shares and is
                    // not clamped: 1400/4 = 350 in the example above.
                    colwidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / 4;
                }
                lb.Visible = false;
                pb.Visible = true;
                pb.Value = 0;
                // The three steps are grid preparation, GetSecondData and the "opros" query. The
                // object branch later reuses the bar with one step per row.
                pb.Maximum = 3;
                PrepareGrid(grd);

                kolAll = grd.Rows.Count;
                pb.Value++;
                // Upper-cases only the first character of the resource text and appends the total
                // row count.
                textKol.Text = CommonResource.cPoint1.Substring(0, 1).ToUpper() + CommonResource.cPoint1.Remove(0, 1) + ": " + kolAll.ToString();

                // With no rows the count label stays hidden. The method still leaves through
                // finally, so isRefresh is reset.
                if (grd.Rows.Count == 0)
                {
                    pb.Visible = false;
                    return;
                }
                Application.DoEvents();

                // Object nodes are filled one row at a time, with DoEvents after each step so the
                // form keeps repainting during the per-row queries.
                if (nodeTypeSelect.SelectedValue != "FIDER")
                {
                    pb.Value = 0;
                    pb.Maximum = grd.Rows.Count;
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        pb.Value++;
                        Application.DoEvents();
                        string idfiders = r.Cells["idfiders"].Value.ToString();
                        // A row without its own fider list gets one built from the tree node
                        // stored in its Tag.
                        if (idfiders == "")
                            idfiders = GetFiders((ViewTreeNode)r.Tag);
                        FillObjectRow(r, idfiders, 48, 30, colwidth);
                    }
                }
                else
                {
                    string idfiders = "";
                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    // Builds a comma list of distinct fider ids for the IN clauses. For example,
                    // rows with ids 5, 7 and 5 give "5,7".
                    idfiders = string.Join(",", grd.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["idfiders"].Value.ToString()).Distinct());
                    this.GetSecondData(idfiders);
                    // If GetSecondData produced no "data" table, nothing is filled and the grid
                    // keeps its prepared state.
                    if (!dsf.Tables.Contains("data"))
                    {
                        pb.Visible = false;
                        return;
                    }
                    pb.Value++;
                    Application.DoEvents();

                    // предзагрузим данные о каналах выбранных фидеров, где они есть
                    string day = "date_trunc('day', a.dt)";
                    // Nested ifs: the first else chain belongs to the monthly branch, and the
                    // final else belongs to the outer if. PostgreSQL in daily mode keeps the
                    // default date_trunc('day') expression.
                    if (Config.Instance.DataAnalysisMonthly)
                        if (MainVar.cDB_TYPE == "MS")
                            day = "DATEADD(m, DATEDIFF(m, 0, a.dt), 0)";
                        else if (MainVar.cDB_TYPE == "ORA")
                            day = "trunc(a.dt,'MM')";
                        else
                            day = "date_trunc('month', a.dt)"; // PGS
                    else
                        if (MainVar.cDB_TYPE == "MS")
                            day = "DATEADD(d, DATEDIFF(d, 0, a.dt), 0)";
                        else if (MainVar.cDB_TYPE == "ORA")
                            day = "trunc(a.dt)";


                    // When DataAnalysisRcodesAu is off, an empty rcode_stat column is still
                    // produced, so the result has the same shape either way.
                    var rcodes = Config.Instance.DataAnalysisRcodesAu ? string.Format("{0}rcode_au_stat(idfiders,f.dr::char,{1},{2}) rcode_stat", MainVar.FuncPrefix,"dts",MainVar.SqlAddDays("dts",1)) : "'' rcode_stat";
                    string sql = "with fiders as (";
                    // Emits one CTE select per selected source, skipping -1 entries. "union all"
                    // is added only if a later entry is not -1. For example, [0,-1,2] gives a
                    // select for 0, a union all, then a select for 2.
                    for (int i = 0; i < this.selSource.Count; i++)
                    {
                        int typeSource = selSource[i];
                        if (typeSource != -1)
                        {
                            // The {0} and {1} placeholders are filled here, while the outer
                            // placeholders are filled later. For type -2 the base channel is the
                            // lowest positive channel of the fider, or 0. Otherwise it is 1 when
                            // drmeter is 0, else that lowest channel.
                            sql += string.Format(@"select f.idfiders,f.idtypefider, s.drmeter, {0} drds, case when f.idtypefider = -2 then coalesce(sdr.dr,0) else
		                    case when s.drmeter = 0 then 1  else sdr.dr  end end dr
                            FROM t_fiders f, t_schet s left join lateral(select* from channels_get_all() ch where ch.dr > 0 and ch.idfiders = f.idfiders order by dr limit 1) sdr on true
                            WHERE f.idfiders = s.idfiders AND s.dt_end is null AND idtypefider<> 0 AND idtypecalc<> 0 AND f.idfiders in ({1})", typeSource, idfiders);
                            if (this.selSource.Skip(i + 1).Any(s => s != -1)) sql += @"
 union all 
";
                        }
                    }
                    // Readings are grouped per period and channel, using channel = base dr + drds.
                    // rcode is 'C' when every reading has rcode 100, 'P' when none has it, and '%'
                    // otherwise. Each reading adds 1 to cnt for zn1, plus 2 when zn2–zn4 are all
                    // present. For example, one full reading with rcode 100 plus one zn1-only
                    // reading with rcode 5 gives '%' and cnt 4.
                    sql +=
                    @")
                        select d.*,f.idfiders,f.drds, s.name_param namedr from fiders f
                        join lateral ( SELECT dts, dr, CASE WHEN SUM(r) = 0 THEN 'C' WHEN SUM(c) = 0 THEN 'P' ELSE '%' END as rcode, SUM(cnt) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket, {1}
                        FROM ( SELECT {0} as dts, CASE WHEN a.rcode = 100 THEN 1 ELSE 0 END as c, CASE WHEN a.rcode = 100 THEN 0 ELSE 1 END as r,
                        (CASE WHEN a.zn1 is not null THEN 1 ELSE 0 END) + (CASE WHEN a.zn2 is not null AND a.zn3 is not null AND a.zn4 is not null THEN 2 ELSE 0 END) as cnt, a.rcode, a.dr
                        FROM d_autoread a WHERE a.idfiders = f.idfiders and dr = f.dr + f.drds AND dt >= {2} AND dt < {3} {4} ) s 
                        GROUP BY dts, dr ORDER BY dts, dr) d on true left join sp_list s on s.val::int=f.drds and upper(s.denom) = 'TYPESOURCE'";
 
                    // The last-autoread tab discards the built query and takes only the latest
                    // reading time per fider, with cnt fixed at 3. Otherwise, when chbCurrent is
                    // unchecked, only readings whose time part is midnight are counted.
                    if (GetTabIndex == TabType.LastAutoread)
                        sql = @"select max(dt) as dts, 3 as cnt, idfiders FROM d_autoread WHERE idfiders in (" + idfiders + ") AND dt>=" + MainVar.DateToDateFormat(EdDtStart.Value) + " AND dt<=" + MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)) + " group by idfiders";
                    else
                        sql = string.Format(sql, day, rcodes, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)), !chbCurrent.Checked ? string.Format("AND {0} = '00:00:00'", MainVar.DbDateToDbTimeStr("dt")) : string.Empty);
                    // The result lands in dsf under "opros", which is where FillFiderRow_fast
                    // reads it.
                    dm.ExecQry(this.dsf, "opros", sql);
                    if (!dsf.Tables.Contains("opros"))
                    {
                        pb.Visible = false;
                        return;
                    }
                    pb.Value++;
                    Application.DoEvents();

                    // The source-name lookup is loaded only when dsf does not already hold it, so
                    // later refreshes reuse the first copy.
                    if (!dsf.Tables.Contains("namedr"))
                        dm.ExecQry(this.dsf, "namedr", "select val::int as drds,name_param as namedr from sp_list where upper(denom) = 'TYPESOURCE'");


                    // The bar switches from stage counting to one step per row for the fill loop.
                    pb.Value = 0;
                    pb.Maximum = grd.Rows.Count;
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        pb.Value++;
                        FillFiderRow_fast(r, dsf, 48, 30, colwidth);
                    }
                    stopWatch.Stop();
                }
                
                pb.Visible = false;
                lb.Visible = true;
                // ShowRows returns the number of rows it reports as matching, and that number is
                // shown in the count label.
                int rowsOkCount = ShowRows(grd);
                lb.Text = string.Format(CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER" ? CommonResource.cPoint1 : CommonResource.cObjects1), rowsOkCount);
                // Hides each visible column whose cells are null or whitespace in every row. Only
                // visible columns are examined, so this step never shows a column again.
                if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                    foreach (var col in grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                        col.Visible = !grd.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
            }
            finally
            {
                this.isRefresh = false;
            }
        }

        /// <summary>
        /// Refreshes the 30-minute grid the same way as the fast autoread refresh, but aggregates
        /// d_gr30. It always uses the period column layout, and it has no last-value or midnight
        /// filter.
        /// </summary>
        private void RefreshGr30_fast()
        {
            try
            {
                this.isRefresh = true;
                lbCountGr30.Visible = false;
                stsGr30.Visible = true;
                pbGr30.Visible = true;
                pbGr30.Value = 0;
                pbGr30.Maximum = 3;
                textKol2.Text = textKol3.Text = "";
                PrepareGrid(GrdGr30);

                kolAll = GrdGr30.Rows.Count;
                textKol.Text = CommonResource.cPoint1.Substring(0, 1).ToUpper() + CommonResource.cPoint1.Remove(0, 1) + ": " + kolAll.ToString();
                
                if (GrdGr30.Rows.Count == 0)
                {
                    pbGr30.Visible = false;
                    return;
                }
                // Unlike the autoread variant, the first stage is counted only after the
                // empty-grid check.
                pbGr30.Value++;
                Application.DoEvents();

                int kol = Config.Instance.DataAnalysisMonthly ? this.MonthDiff(this.EdDtStart.Value.Date, this.EdDtEnd.Value.Date) : (this.EdDtEnd.Value.Date - this.EdDtStart.Value.Date).Days + 1;
                int colwidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / kol;
                if (colwidth > colWidth)
                    colwidth = colWidth;
                if (colwidth < 5)
                    colwidth = 5;

                if(nodeTypeSelect.SelectedValue != "FIDER")
                {
                    pbGr30.Value = 0;
                    pbGr30.Maximum = GrdGr30.Rows.Count;
                    foreach (DataGridViewRow r in GrdGr30.Rows)
                    {
                        // isB is cleared before each row, so no flag from an earlier fider refresh
                        // carries into the object fill.
                        this.isB = false;
                        pbGr30.Value++;
                        Application.DoEvents();
                        string idfiders = r.Cells["idfiders"].Value.ToString();
                        if (idfiders == "")
                            idfiders = GetFiders((ViewTreeNode)r.Tag);
                        FillObjectRow(r, idfiders, 48, 30, colwidth);
                    }
                } 
                else
                {
                    string idfiders = "";
                    Stopwatch stopWatch = new Stopwatch();
                    stopWatch.Start();
                    idfiders = string.Join(",", GrdGr30.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["idfiders"].Value.ToString()).Distinct());
                    this.GetSecondData(idfiders);
                    if (!dsf.Tables.Contains("data"))
                    {
                        pbGr30.Visible = false;
                        return;
                    }
                    pbGr30.Value++;
                    Application.DoEvents();

                    // предзагрузим данные о каналах выбранных фидеров, где они есть


                    string day = "date_trunc('day', g.dt)";
                    //расчет по месяцам
                    if (Config.Instance.DataAnalysisMonthly)
                        if (MainVar.cDB_TYPE == "MS")
                            day = "DATEADD(m, DATEDIFF(m, 0, g.dt), 0)";
                        else if (MainVar.cDB_TYPE == "ORA")
                            day = "trunc(g.dt,'MM')";
                        else
                            day = "date_trunc('month', g.dt)"; // PGS
                    else
                        if (MainVar.cDB_TYPE == "MS")
                            day = "DATEADD(d, DATEDIFF(d, 0, g.dt), 0)";
                        else if (MainVar.cDB_TYPE == "ORA")
                            day = "trunc(g.dt)";

                    // The rcode statistics call receives the period-start expression and that
                    // expression plus one day as its range. It is switched by DataAnalysisRcodes,
                    // not the Au flag.
                    var rcodes = Config.Instance.DataAnalysisRcodes ? string.Format("{0}rcode_gr_stat(idfiders,f.dr::char,{1},{2}) rcode_stat", MainVar.FuncPrefix, day,MainVar.SqlAddDays(day,1)) : "'' rcode_stat";
                    
                    // Множественный по всем выбранным фидерам
                    string drSqlMain = "with fiders as (";
                    for (int i = 0; i < this.selSource.Count; i++)
                    {
                        int typeSource = selSource[i];
                        if (typeSource != -1)
                        {
                            drSqlMain += string.Format(@"select f.idfiders,f.idtypefider, s.drmeter, {0} drds, case when f.idtypefider = -2 then coalesce(sdr.dr,0) else
		                    case when s.drmeter = 0 then 1 else sdr.dr end end dr
                        FROM t_fiders f, t_schet s left join lateral(select* from channels_get_all() ch where ch.dr > 0 and ch.idfiders = f.idfiders order by dr limit 1) sdr on true
                        WHERE f.idfiders = s.idfiders AND s.dt_end is null AND idtypefider<> 0 AND idtypecalc<> 0 AND f.idfiders in ({1})", typeSource, idfiders);
                            if (this.selSource.Skip(i + 1).Any(s => s != -1)) drSqlMain += @"
 union all 
";
                        }
                    }
                    // cnt counts readings with a value or with rcode 202, and maket counts rcode
                    // 107. GROUP BY 1,2,5 groups by position: period, channel and the rcode_stat
                    // column.
                    drSqlMain += @")
                    select d.*,f.idfiders,f.drds, s.name_param namedr from fiders f
                    join lateral ( SELECT {0} as dts, g.dr, count(*) as cnt, SUM(CASE g.rcode WHEN 107 THEN 1 ELSE 0 END) as maket, {1}
                    FROM d_gr30 g WHERE g.idfiders = f.idfiders AND g.dr = f.dr + f.drds AND g.dt >= {2} AND g.dt < {3} AND(g.val is not null OR g.rcode = 202)
                    GROUP BY 1,2,5 ORDER BY {0}, g.dr) d on true left join sp_list s on s.val::int=f.drds and upper(s.denom) = 'TYPESOURCE'";



                    // The period expression, the rcode column and the half-open range [start, end
                    // + 1 day) are inserted into the whole query.
                    drSqlMain = string.Format(drSqlMain, day, rcodes, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)));

                    dm.ExecQry(this.dsf, "opros", drSqlMain);

                    if (!dsf.Tables.Contains("opros"))
                    {
                        pbGr30.Visible = false;
                        return;
                    }
                    pbGr30.Value++;
                    Application.DoEvents();
                    if (!dsf.Tables.Contains("namedr"))
                        dm.ExecQry(this.dsf, "namedr", "select val::int as drds,name_param as namedr from sp_list where upper(denom) = 'TYPESOURCE'");
                    pbGr30.Value = 0;
                    pbGr30.Maximum = GrdGr30.Rows.Count;
                    foreach (DataGridViewRow r in GrdGr30.Rows)
                    {
                        pbGr30.Value++;
                        FillFiderRow_fast(r, dsf, 48, 30, colwidth);
                    }
                    stopWatch.Stop();
                }

                pbGr30.Visible = false;
                lbCountGr30.Visible = true;
                int rowsOkCount = ShowRows(GrdGr30);
                lbCountGr30.Text = string.Format(CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER" ? CommonResource.cPoint1 : CommonResource.cObjects1), rowsOkCount);
                if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                    foreach (var col in GrdGr30.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                        col.Visible = !GrdGr30.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
            }
            finally
            {
                this.isRefresh = false;
            }
        }

        /// <summary>
        /// Per-row refresh of the autoread or last-autoread grid. Each fider row issues its own
        /// lookups before FillFiderRow, and other node types go through FillObjectRow.
        /// </summary>
        private void RefreshAutoread()
        {
            try
            {
                if (GetTabIndex == TabType.Autoread)
                {
                    this.isRefresh = true;
                    lbCountAutoread.Visible = false;
                    pbAutoread.Visible = true;
                    PrepareGrid(GrdAutoread);
                }
                else
                {
                    this.isRefresh = true;
                    lbCountAutoreadLast.Visible = false;
                    pbAutoreadLast.Visible = true;
                    PrepareGrid(GrdLastAutoread);
                }
                              
                int kol = 0;             
                int colwidth = 0;
                // The last tab uses four fixed shares with no clamp. The autoread tab uses one
                // clamped column per period, as in the fast variant.
                if(GetTabIndex == TabType.LastAutoread)
                {
                    colwidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / 4;
                }
                else
                {
                    kol = Config.Instance.DataAnalysisMonthly ? this.MonthDiff(this.EdDtStart.Value.Date, this.EdDtEnd.Value.Date) : (this.EdDtEnd.Value.Date - this.EdDtStart.Value.Date).Days + 1;
                    colwidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / kol;
                    if (colwidth > colWidth)
                        colwidth = colWidth;
                    if (colwidth < 5)
                        colwidth = 5;
                }
                // This bar setup always targets the autoread bar and grid, even on the
                // last-autoread tab.
                pbAutoread.Value = 0;
                pbAutoread.Maximum = GrdAutoread.Rows.Count;
                KryptonDataGridView grd;
                if (GetTabIndex == TabType.Autoread)
                    grd = GrdAutoread;
                else
                    grd = GrdLastAutoread;
                kolAll = grd.Rows.Count;
                foreach (DataGridViewRow r in grd.Rows)
                {
                    // A progress bar that passes its Maximum throws ArgumentOutOfRangeException.
                    // That exception is ignored here so the row is still filled.
                    try
                    {
                        if (GetTabIndex == TabType.Autoread)
                            pbAutoread.Value++;
                        else
                            pbAutoreadLast.Value++;
                    } catch (ArgumentOutOfRangeException) { }
                    string idfiders = r.Cells["idfiders"].Value.ToString();
                    this.isB = false;



                    if (nodeTypeSelect.SelectedValue == "FIDER")
                    {
                        // Counts configuration-tree nodes that refer to this fider and have a
                        // METER_GROUP parameter of 2 or 3. The id is substituted into {0}.
                        this.ik = this.dm.GetNumberNE("select count (t.idnode) from t_conftree t, t_nodeparam p where t.idnode = p.idnode and paramdenom = 'METER_GROUP' and (paramval = '2' or paramval = '3') and objref ={0}", idfiders);

                        this.isB = this.ik > 0;
                        // When such a node exists, ik is replaced by the METER_GROUP value itself,
                        // and isB stays true for FillFiderRow.
                        if (this.isB)
                            this.ik = this.dm.GetNumberNE("select paramval from t_conftree t, t_nodeparam p where t.idnode = p.idnode and paramdenom = 'METER_GROUP' and objref ={0}", idfiders);

                        // This path passes 3 and 8 where the fast variants pass 48 and 30.
                        FillFiderRow(r, idfiders, 3, 8,colwidth);
                    }
                    else
                        FillObjectRow(r, idfiders, 3, 8,colwidth);
                }
                if(GetTabIndex == TabType.Autoread)
                {
                    pbAutoread.Visible = false;
                    lbCountAutoread.Visible = true;
                    int rowsOkCount = ShowRows(GrdAutoread);
                    lbCountAutoread.Text = string.Format(CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER" ? CommonResource.cPoint1 : CommonResource.cObjects1), rowsOkCount);
                    if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                        foreach (var col in GrdAutoread.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                            col.Visible = !GrdAutoread.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
                } else
                {
                    pbAutoreadLast.Visible = false;
                    lbCountAutoreadLast.Visible = true;
                    int rowsOkCount = ShowRows(GrdLastAutoread);
                    lbCountAutoreadLast.Text = string.Format(CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER" ? CommonResource.cPoint1 : CommonResource.cObjects1), rowsOkCount);
                    if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                        foreach (var col in GrdLastAutoread.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                            col.Visible = !GrdLastAutoread.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
                }
            }
            finally
            {
                this.isRefresh = false;
            }
        }

        /// <summary>
        /// Refreshes the event grid, calling FillFiderEvent once per row with the shared column
        /// width. Afterwards it clears the detail grid.
        /// </summary>
        private void RefreshEvent()
        {
            try
            {
                this.isRefresh = true;
                lbCountEvent.Visible = false;
                pbEvent.Visible = true;
                PrepareGrid(GrdEvent);
                int kol = Config.Instance.DataAnalysisMonthly ? this.MonthDiff(this.EdDtStart.Value.Date, this.EdDtEnd.Value.Date) : (this.EdDtEnd.Value.Date - this.EdDtStart.Value.Date).Days + 1;
                int colwidth = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / kol;
                if (colwidth > colWidth)
                    colwidth = colWidth;
                if (colwidth < 5)
                    colwidth = 5;
                pbEvent.Value = 0;
                pbEvent.Maximum = GrdEvent.Rows.Count;
                // Points ScriptFunc.dm and Func.dm at this form's data module and sets "." as the
                // decimal separator. This happens before the loop so the settings are in place for
                // every FillFiderEvent call.
                if (Config.Instance.DataAnalysisRecalcScripts)
                {
                    ScriptFunc.dm = this.dm;
                    Func.dm = this.dm;
                    MainVar.SetDecSeparator(".");
                }
                foreach (DataGridViewRow r in GrdEvent.Rows)
                {
                    pbEvent.Value++;
                    string idfiders = r.Cells["idfiders"].Value.ToString();
                    FillFiderEvent(r, idfiders, colwidth);
                }
                pbEvent.Visible = false;
                lbCountEvent.Visible = true;
                int rowsOkCount = ShowRows(GrdEvent);
                lbCountEvent.Text = string.Format(CommonResource.txtSelect, (nodeTypeSelect.SelectedValue == "FIDER" ? CommonResource.cPoint1 : CommonResource.cObjects1), rowsOkCount);
                // Clears the detail grid so it shows nothing from before the refresh.
                GrdDetail.Rows.Clear();
                if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                    foreach (var col in GrdEvent.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                        col.Visible = !GrdEvent.Rows.Cast<DataGridViewRow>().All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
           }
            finally
            {
                this.isRefresh = false;
            }
        }
    }
}
