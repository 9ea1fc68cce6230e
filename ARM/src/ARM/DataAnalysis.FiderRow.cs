/*
 * Fills one grid row with a feeder's meter details and a colour-coded completeness map of its
 * readings from EdDtStart to EdDtEnd. FillFiderRow first loads one descriptive row into dsTmp:
 * meter type, serial, port, active flag and direction. When no port is joined, it falls back to a
 * УСПД or an idmaster link, and it resolves the meter direction through the listFiderDR cache. It
 * then runs one of four per-tab aggregate queries and walks the date columns by day or by month.
 * Each cell and the idfiders cell are painted by comparing the count found with the count
 * expected. Along the way it raises the form-wide kolFull, kolPart and kolEmpty counters and their
 * A/B variants at most once each per call, and collects port and feeder ids into lstPort, lstFider
 * and the lists numbered 1 and 2.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ARM.Properties;
using System.Linq.Expressions;

namespace ARM
{
    /// <summary>
    /// Анализ данных
    /// </summary>
    public partial class DataAnalysis : Form
    {
        /// <summary>
        /// The row must already hold cells named idTypeFider, drds, nameobject and idfiders, the
        /// descriptive columns, and one column per visited date named in dd.MM.yyyy form, or a
        /// "last" column on LastAutoread. On tabs other than Gr, count and period give the expected
        /// readings per day and the interval in minutes; on Gr the SQL takes both from sp.value,
        /// while the C# checks on period still use the parameter.
        /// </summary>
        private void FillFiderRow(DataGridViewRow row, string idFiders, int count, int period, int cellsWidth)
        {
            // dsTmp ends up with two tables: "data", whose first row holds the feeder description,
            // and tmp_<id>, holding the per-date aggregates. The date loop reads both.
            DataSet dsTmp = new DataSet();
            // {0} and {1} are the expected count and period; on Gr they come from sp.value, so
            // sp.value 30 gives 1440 / 30 = 48 per day. {4} and {5} are filled only on PG, or on
            // MS above 4.9.0 (&& binds tighter than ||), adding the first channels_get_all row
            // with dr > 0 and its dr column. The isactive CASE keeps the meter flag when an active
            // port is joined, gives 0 for an inactive meter, else the port flag, or 1 when no port
            // matches.
            string cmd_text = string.Format
                (@"
SELECT f.idfiders, s.drmeter, {0} as cnt, {1} as period, t.nametypeschet, t.etype, f.namefider, s.serial, f.eiccode,
	CASE WHEN idports is not null and pr.active=1 THEN s.isactive ELSE (CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 1) END) END as isactive,
	coalesce(nameports, '-') as nameports, portparam, coalesce(idports, 0) as idports, c.sortnum, coalesce(pr.sortnum, 0) as portsortnum, {2}fgetfiderpath(f.idfiders, 0) as fiderpath, 
    c.typedenom{5}  
FROM (t_fiders f
	LEFT JOIN (SELECT idfiders, p.active, {2}fgetportpath(r.idNode, '\') {6} '\' {6} p.nameports as nameports, p.idports, r.sortnum,
        case idtypeport when 1 then ipadres{6}':'{6}cast(ipport as varchar){6}coalesce(' - '{6}modemstr, '') else coalesce(modemstr{6}' - ', ''){6}cast(rsport as varchar){6}':'{6}cast(rsspeed as varchar) end as portparam
		FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports
        JOIN t_reqtree r ON p.idports = r.objref and r.typenode = 'PORT'
		WHERE portmode = 0 OR (portmode = 6 AND active = 0)) pr
	ON f.idfiders = pr.idfiders)
    {4}, 
	t_schet s, sp_grcom sp, sp_typeschet t, t_conftree c
WHERE f.idfiders = s.idfiders AND s.idgrcom = sp.idgrcom AND s.idtypeschet = t.idtypeschet AND s.dt_end is null AND idtypefider <> 0 AND idtypecalc <> 0
	AND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA') AND c.objref = f.idfiders AND f.idfiders = {3}
ORDER BY c.sortnum asc, isactive desc",
                    GetTabIndex == TabType.Gr ? "1440 / sp.value" : count.ToString(), // 0
                    GetTabIndex == TabType.Gr ? "sp.value" : period.ToString(), // 1
                    MainVar.FuncPrefix, // 2
                    idFiders, // 3
                    MainVar.cDB_TYPE == "PG" || MainVar.cDB_TYPE == "MS" && MainVar.CompareVersion(MainVar.DB_VERS, "4.9.0") > 0 
                        ? string.Format("left join (select{2} * from {1}channels_get_all() ch where dr>0 and idfiders={0} order by dr{3}) sdr on f.idfiders = sdr.idfiders", idFiders, MainVar.FuncPrefix, MainVar.PrefixTop(1), MainVar.SuffixLimit(1)) // 4
                        : "", // 4
                    MainVar.cDB_TYPE == "PG" || MainVar.cDB_TYPE == "MS" && MainVar.CompareVersion(MainVar.DB_VERS, "4.9.0") > 0 
                        ? ", sdr.dr " // 5
                        : "",// 5
                    MainVar.DbPlus
                );

            dm.ExecQry(dsTmp, "data", cmd_text);
            // Rows[0] throws if no row passes the filters. The ORDER BY puts the lowest sortnum
            // first and, among rows with equal sortnum, isactive 1 before 0.
            DataRow r = dsTmp.Tables["data"].Rows[0];
            string idports = r["idports"].ToString();
            string nametypeschet = r["nametypeschet"].ToString();
            string eiccode = r["eiccode"].ToString();
            string serial = r["serial"].ToString();
            string nameports = r["namePorts"].ToString();
            string portparam = r["portparam"].ToString();
            string sortnum = r["sortnum"].ToString();
            string fiderpath = r["fiderpath"].ToString();
            string portsortnum = r["portsortnum"].ToString();
            // A DBNull etype becomes an empty string and int.Parse throws FormatException.
            int etype = int.Parse(r["etype"].ToString());
            string cIdTypeFider = row.Cells["idTypeFider"].Value.ToString();

            row.Cells["isactive"].Value = r["isactive"].ToString();
            row.Cells["nametypeschet"].Value = nametypeschet;
            row.Cells["eiccode"].Value = eiccode;
            row.Cells["serial"].Value = serial;
            row.Cells["portSortNum"].Value = portsortnum;
            row.Cells["nameports"].Value = nameports;
            row.Cells["portparam"].Value = portparam;
            row.Cells["idports"].Value = idports;

            // coalesce turns a missing port into 0. The fallbacks below replace it with -1 when
            // the meter is reached another way. Later checks compare idports with "0", so -1 makes
            // the meter count as connected, and -1 is what goes into lstPort.
            if (idports == "0")
            {
                // An idTypeFider of -2 is set to -1 at once, skipping the УСПД and link lookups.
                if (cIdTypeFider == "-2")
                {
                    row.Cells["idports"].Value = "-1";
                    dsTmp.Tables["data"].Rows[0]["idports"] = -1;
                }
                else
                {
                    // Looks for a УСПД listing this feeder in t_sostavuspd; an empty result moves
                    // on to the t_fiderlink check.
                    string nameuspd = dm.GetStringNE("SELECT nameuspd FROM t_systemuspd u, t_sostavuspd s WHERE u.iduspd = s.iduspd AND s.idfiders = {0}", idFiders);
                    if (!string.IsNullOrEmpty(nameuspd))
                    {
                        row.Cells["nameports"].Value = string.Format("УСПД: {0}", nameuspd);
                        row.Cells["idports"].Value = "-1";
                        dsTmp.Tables["data"].Rows[0]["idports"] = -1;
                        // Only a meter still marked active is re-checked. The УСПД flag wins when
                        // it is 0, otherwise the flag of its port applies, and 0 when it has no
                        // port row. Both the cell and the data row are updated because the date
                        // loop reads isactive from the data row.
                        if (dsTmp.Tables["data"].Rows[0]["isactive"].ToString() == "1")
                        {
                            string temp = dm.GetStringNE
                                (@"
SELECT CASE WHEN u.isactive = 0 THEN u.isactive ELSE coalesce(p.active, 0) END as isactive
FROM t_systemuspd u
LEFT JOIN t_ports p ON u.idports = p.idports, t_sostavuspd s 
WHERE u.iduspd = s.iduspd AND s.idfiders = {0}", idFiders);
                            if (!string.IsNullOrEmpty(temp))
                            {
                                row.Cells["isactive"].Value = temp;
                                dsTmp.Tables["data"].Rows[0]["isactive"] = temp;
                            }
                        }
                    }
                    else
                    {
                        // Looks for a feeder in t_fiderlink whose idslave is this one and shows
                        // the type name of that idmaster feeder's meter; nameuspd is reused for
                        // that name.
                        nameuspd = dm.GetStringNE(@"
SELECT nametype FROM t_fiderlink l, t_fiders f, t_schet s, sp_typeschet sp 
WHERE sp.idtypeschet = s.idtypeschet AND s.idfiders = f.idfiders AND f.idfiders = l.idmaster AND idslave = {0}", idFiders);
                        if (!string.IsNullOrEmpty(nameuspd))
                        {
                            row.Cells["nameports"].Value = string.Format("УО: {0}", nameuspd);
                            row.Cells["idports"].Value = "-1";
                            dsTmp.Tables["data"].Rows[0]["idports"] = -1;
                            // Same re-check against the idmaster feeder: its open meter flag if 0,
                            // else the largest active flag among its qualifying ports, or 0 when
                            // none exist.
                            if (dsTmp.Tables["data"].Rows[0]["isactive"].ToString() == "1")
                            {
                                string temp = dm.GetStringNE
                                    (@"
SELECT CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 0) END as isactive
FROM (t_fiderlink l LEFT JOIN (SELECT idfiders, max(p.active) as active, max(nameports) as nameports, max(p.idports) as idports
	FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports WHERE portmode = 0 OR (portmode = 6 AND active = 0) GROUP BY idfiders) pr ON l.idmaster = pr.idfiders), t_schet s
WHERE l.idmaster = s.idfiders AND s.dt_end is null AND idslave = {0}", idFiders);
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    dsTmp.Tables["data"].Rows[0]["isactive"] = temp;
                                    row.Cells["isactive"].Value = temp;
                                }
                            }
                        }
                    }
                }
            }
            // The tooltip uses the port name from the query, not the УСПД/УО label written to
            // nameports above, so such meters show the '-' from coalesce.
            row.Cells["nameobject"].ToolTipText = string.Format("{0}, {1}, {2}, {3}\r\n{4}\r\n{5}, {6}", sortnum, row.Cells["nameobject"].Value, serial, nametypeschet, fiderpath, portsortnum, nameports);

            int drmeter;
            // listFiderDR caches the meter direction per feeder across calls. A cached non-empty
            // list supplies its first entry. An empty cached list falls back to the dr column,
            // which exists only when {4}/{5} were added, and otherwise throws. An uncached feeder
            // reads dr if present, else drmeter, and is cached as a one-item list.
            if (listFiderDR.ContainsKey(idFiders))
            {
                var lst = listFiderDR[idFiders];
                if (lst.Count > 0)
                {
                    drmeter = Convert.ToInt32(lst[0].ToString());
                }
                else
                {
                    drmeter = Convert.ToInt32(dsTmp.Tables["data"].Rows[0]["dr"].ToString());
                }
            }
            else
            {
                drmeter = Convert.ToInt32(dsTmp.Tables["data"].Rows[0][dsTmp.Tables["data"].Columns.Contains("dr") ? "dr" : "drmeter"].ToString());
                var lst = new List<string>();
                lst.Add(drmeter.ToString());
                listFiderDR.Add(idFiders, lst);
            }
            // The queried direction is drds plus drmeter; drds 2 with drmeter 10 gives dr "12". It
            // stays a string for the SQL and the cell Tag.
            var drds = int.Parse(row.Cells["drds"].Value.ToString());
            var dr = (drds + drmeter).ToString();
            row.Cells["namedr"].Value = MainVar.DirectionToStr(drds + drmeter, etype, isCheckSource, " ", drds);
            // iDTS truncates dt to the start of its day, or of its month in monthly mode, in MS,
            // Oracle or PostgreSQL syntax. The loop matches rows by exact date, so this truncation
            // is what lets DataTable.Select find them.
            string iDTS = Config.Instance.DataAnalysisMonthly ? MainVar.cDB_TYPE == "MS" ? "DATEADD(m, DATEDIFF(m, 0, dt), 0)" : MainVar.cDB_TYPE == "ORA" ? "trunc(dt,'MM')" : "date_trunc('month', dt)"
                                                              : MainVar.cDB_TYPE == "MS" ? "DATEADD(d, DATEDIFF(d, 0, dt), 0)" : MainVar.cDB_TYPE == "ORA" ? "trunc(dt)" : "date_trunc('day', dt)";
            switch (GetTabIndex)
            {
                case TabType.Gr:
                    // Counts non-null values per truncated date, and rows with rcode 107 as maket.
                    // The range stops before the day after EdDtEnd.
                    cmd_text = string.Format(@"
SELECT {0} as dts, dr, count(*) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket
FROM d_gr
WHERE idfiders = {1} AND dr = {2} AND dt >= {3} AND dt < {4} AND val is not null
GROUP BY {0}, dr 
ORDER BY {0}, dr", iDTS, idFiders, dr, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)));
                    break;
                case TabType.Gr30:
                    // With DataAnalysisRcodes on, each group also gets a rcode_gr_stat string for
                    // the feeder and drmeter over one day from the truncated date. Otherwise a
                    // constant keeps the rcode_stat column present.
                    var rcodeStat = Config.Instance.DataAnalysisRcodes
                        ? string.Format("{0}rcode_gr_stat({1},'{2}',{3},{4}) rcode_stat", MainVar.FuncPrefix, idFiders, drmeter, iDTS, MainVar.SqlAddDays(iDTS + "", 1))
                        : "'' rcode_stat";
                    // Unlike Gr, rows with rcode 202 count even when val is null, and the upper
                    // bound is inclusive.
                    cmd_text = string.Format
                        (@"
SELECT {0} as dts, dr, count(*) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket , {5}
FROM d_gr30
WHERE idfiders = {1} AND dr = {2} AND dt >= {3} AND dt <= {4} AND (val is not null OR rcode = 202)
GROUP BY {0}, dr 
ORDER BY {0}, dr", iDTS, idFiders, dr, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)),
                        rcodeStat);

                    break;
                case TabType.LastAutoread:
                    // Only the latest reading matters here. An aggregate without GROUP BY returns
                    // one row even when nothing matches, with a null dts, and the constant cnt 3
                    // equals the daily target checked in the loop.
                    cmd_text = string.Format(@"select max(dt) as dts, 3 as cnt FROM d_autoread WHERE idfiders={0} AND dt>={1} AND dt<={2}",
                        idFiders, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)));
                    break;
                case TabType.Autoread:
                    // The window is built from the outer dts column, so it is evaluated per
                    // grouped date.
                    var rcodeStatAu = Config.Instance.DataAnalysisRcodesAu
                        ? string.Format("{0}rcode_au_stat({1},'{2}',{3},{4}) rcode_stat", MainVar.FuncPrefix, idFiders, drmeter, "dts", MainVar.SqlAddDays("dts", 1))
                        : "'' rcode_stat";
                    // Each row scores 1 for zn1, plus 2 only when zn2, zn3 and zn4 are all
                    // present, so a complete row scores 3. rcode is 'C' when every row has rcode
                    // 100, 'P' when none does, and '%' when mixed. Unless chbCurrent is checked,
                    // only readings at exactly 00:00:00 count.
                    cmd_text = string.Format
                        (@"
SELECT dts, dr, CASE WHEN SUM(r) = 0 THEN 'C' WHEN SUM(c) = 0 THEN 'P' ELSE '%' END as rcode, SUM(cnt) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket, {6}
FROM (
	SELECT {0} as dts, CASE WHEN rcode = 100 THEN 1 ELSE 0 END as c, CASE WHEN rcode = 100 THEN 0 ELSE 1 END as r,
		(CASE WHEN zn1 is not null THEN 1 ELSE 0 END) + (CASE WHEN zn2 is not null AND zn3 is not null AND zn4 is not null THEN 2 ELSE 0 END) as cnt, rcode, dr
	FROM d_autoread
	WHERE idfiders = {1} and dr = {2} AND dt >= {3} AND dt <= {4} {5}
) s
GROUP BY dts, dr 
ORDER BY dts, dr", iDTS, idFiders, dr, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))
                    , !chbCurrent.Checked // 5
                    ? string.Format("AND {0} = '00:00:00'", MainVar.DbDateToDbTimeStr("dt"))
                    : string.Empty,
                    rcodeStatAu);
                    break;
            }
            // A per-feeder name keeps the aggregate apart from the "data" table in dsTmp.
            string tableName = string.Format("tmp_{0}", idFiders);
            dm.ExecQry(dsTmp, tableName, cmd_text);

            // The idfiders cell starts green; any later date can repaint it Gold or OrangeRed, and
            // a later colour overwrites an earlier one.
            row.Cells["idfiders"].Style.BackColor = Color.LightGreen;

            DateTime last = DateTime.MinValue;
            DateTime date1 = this.EdDtStart.Value.Date;
            DateTime date2 = this.EdDtEnd.Value.Date;

            // These flags let each counter rise at most once for this feeder, however many dates
            // fall short. A variants rise only when isB is true and ik is 1; B variants when isB
            // is true and ik is anything else.
            bool woPart = false, woEmpty = false, woFull = false;
            bool woPartA = false, woPartB = false, woEmptyA = false, woEmptyB = false;

            // Monthly mode steps by month from the start date and keeps its day of month;
            // otherwise, and always on LastAutoread, it steps by day.
            for (DateTime dt = date1; dt <= date2; dt = Config.Instance.DataAnalysisMonthly && GetTabIndex != TabType.LastAutoread ? dt.AddMonths(1) : dt.AddDays(1))
            {
                // Date cells are addressed by column name, so a column with this exact text must
                // exist.
                string cellValue = dt.ToString("dd.MM.yyyy");

                // кол-во дней в месяце
                int daysInMonth = DateTime.DaysInMonth(dt.Year, dt.Month);

                DataRow[] ar;
                if (GetTabIndex == TabType.LastAutoread)
                {
                    // The single aggregate row covers the whole range, so every row is taken.
                    ar = dsTmp.Tables[tableName].Select("");
                }
                else
                {
                    // Matches dts against midnight of dt via a #yyyy/MM/dd# literal. The SQL
                    // groups by date with one fixed dr, so at most one row matches.
                    ar = dsTmp.Tables[tableName].Select(string.Format("dts = #{0}#", dt.ToString("yyyy/MM/dd")));
                }

                // help ends up in the tooltip: cNotPresent on Autoread until a count is rated, and
                // the raw count on Gr and Gr30 once data exists.
                string help = "0"; // Оценка заполненности
                string rcode_stat = string.Empty; // Коды достоверности
                switch (GetTabIndex)
                {
                    case TabType.Gr30: help = "0"; break;
                    case TabType.Autoread: help = CommonResource.cNotPresent; break;
                    case TabType.Gr: break;
                }

                // The port id is added every pass, including -1 for УСПД/link meters and 0 for
                // none; the Contains checks keep the lists free of duplicates.
                if (!lstPort.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                    lstPort.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                if (!lstFider.Contains(int.Parse(idFiders)))
                    lstFider.Add(int.Parse(idFiders));

                if (ar.Length == 0)
                {
                    // With the grid option on and the standard column width, an empty date shows
                    // '-' on Autoread and '0' elsewhere.
                    if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked && cellsWidth == DataAnalysis.colWidth)
                    {
                        row.Cells[cellValue].Value = GetTabIndex == TabType.Autoread ? "-" : "0";
                    }
                    // Missing data counts as empty only for an active meter with some connection.
                    // On LastAutoread the "last" cell turns OrangeRed. On other tabs the date cell
                    // turns OrangeRed and the port and feeder join lists 1 and 2.
                    if (dsTmp.Tables["data"].Rows[0]["isactive"].ToString() == "1" && dsTmp.Tables["data"].Rows[0]["idports"].ToString() != "0")
                    {
                        if (GetTabIndex == TabType.LastAutoread)
                        {
                            row.Cells["last"].Style.BackColor = Color.OrangeRed;
                            if (!woEmpty)
                            {
                                kolEmpty++;
                                woEmpty = true;
                            }
                            if (isB && ik == 1 && !woEmptyA)
                            {
                                kolEmptyA++;
                                woEmptyA = true;
                            }
                            if (isB && ik != 1 && !woEmptyB)
                            {
                                kolEmptyB++;
                                woEmptyB = true;
                            }
                        }
                        else
                        {
                            row.Cells[cellValue].Style.BackColor = Color.OrangeRed;
                            if (!lstPort1.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                                lstPort1.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                            if (!lstFider1.Contains(int.Parse(idFiders)))
                                lstFider1.Add(int.Parse(idFiders));
                            if (!lstPort2.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                                lstPort2.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                            if (!lstFider2.Contains(int.Parse(idFiders)))
                                lstFider2.Add(int.Parse(idFiders));
                            if (!woEmpty)
                            {
                                kolEmpty++;
                                woEmpty = true;
                            }
                            if (isB && ik == 1 && !woEmptyA)
                            {
                                kolEmptyA++;
                                woEmptyA = true;
                            }
                            if (isB && ik != 1 && !woEmptyB)
                            {
                                kolEmptyB++;
                                woEmptyB = true;
                            }
                        }

                        // This is skipped only on Gr or LastAutoread when this date is EdDtEnd and
                        // EdDtEnd is today, so an empty current day then leaves the idfiders cell
                        // as it was.
                        if (GetTabIndex == TabType.Autoread || GetTabIndex == TabType.Gr30
                            || dt != this.EdDtEnd.Value.Date || ((DateTime)this.EdDtEnd.Value.Date).Date != DateTime.Today)
                        {
                            row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;

                            if (!lstPort1.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                                lstPort1.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                            if (!lstFider1.Contains(int.Parse(idFiders)))
                                lstFider1.Add(int.Parse(idFiders));
                            if (!lstPort2.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                                lstPort2.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                            if (!lstFider2.Contains(int.Parse(idFiders)))
                                lstFider2.Add(int.Parse(idFiders));
                            if (!woEmpty)
                            {
                                kolEmpty++;
                                woEmpty = true;
                            }
                            if (isB && ik == 1 && !woEmptyA)
                            {
                                kolEmptyA++;
                                woEmptyA = true;
                            }
                            if (isB && ik != 1 && !woEmptyB)
                            {
                                kolEmptyB++;
                                woEmptyB = true;
                            }
                        }
                    }
                    else
                    {
                        // An inactive or unconnected meter adds to no counter. An inactive meter
                        // with a port greys the date; anything else here, such as a meter with no
                        // port, is Violet. Both cases redden the idfiders cell.
                        if (GetTabIndex != TabType.LastAutoread)
                        {
                            if (dsTmp.Tables["data"].Rows[0]["isactive"].ToString() == "0" && dsTmp.Tables["data"].Rows[0]["idports"].ToString() != "0")
                            {
                                row.Cells[cellValue].Style.BackColor = Color.LightGray;
                                row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                            }
                            else
                            {
                                row.Cells[cellValue].Style.BackColor = Color.Violet;
                                row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                            }
                        }
                    }
                }
                else
                {
                    // With the grid option on, a date with data shows the rcode letter on Autoread
                    // and the count elsewhere.
                    if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked && cellsWidth == DataAnalysis.colWidth)
                    {
                        row.Cells[cellValue].Value = GetTabIndex == TabType.Autoread ? ar[0]["rcode"] : ar[0]["cnt"];
                    }
                    if (GetTabIndex == TabType.Autoread || GetTabIndex == TabType.LastAutoread)
                    {
                        // The target is 3, or 3 per day of the month in monthly mode, e.g. 93 for
                        // a 31-day month; only an exact match rates full. On LastAutoread, last
                        // takes the parsed max(dt), or MinValue when it was null.
                        if (ar[0]["cnt"].ToString() == (Config.Instance.DataAnalysisMonthly ? daysInMonth * 3 : 3).ToString())
                        {
                            last = dt;
                            if (GetTabIndex == TabType.LastAutoread)
                            {
                                if (!string.IsNullOrEmpty(ar[0]["dts"].ToString()))
                                {
                                    last = DateTime.Parse(ar[0]["dts"].ToString());
                                }
                                else
                                {
                                    last = DateTime.MinValue;
                                }
                            }
                            help = CommonResource.cFull;
                        }
                        else if (ar[0]["cnt"].ToString() != "0")
                        {
                            help = CommonResource.cFullNo;
                        }
                    }
                    if (GetTabIndex != TabType.LastAutoread)
                    {
                        // An inactive meter with a port is grey whatever the count.
                        if (dsTmp.Tables["data"].Rows[0]["isactive"].ToString() == "0" && dsTmp.Tables["data"].Rows[0]["idports"].ToString() != "0")
                        {
                            row.Cells[cellValue].Style.BackColor = Color.LightGray;
                        }
                        else
                        {
                            // No connection and no rcode 107 rows gives Violet.
                            if (dsTmp.Tables["data"].Rows[0]["idports"].ToString() == "0" && ar[0]["maket"].ToString() == "0")
                            {
                                row.Cells[cellValue].Style.BackColor = Color.Violet;
                            }
                            else if ((GetTabIndex == TabType.Autoread && ar[0]["cnt"].ToString() == (Config.Instance.DataAnalysisMonthly ? daysInMonth * 3 : 3).ToString())
                                || ((GetTabIndex == TabType.Gr || GetTabIndex == TabType.Gr30) && ar[0]["cnt"].ToString() == (Convert.ToInt32(dsTmp.Tables["data"].Rows[0]["cnt"]) * (Config.Instance.DataAnalysisMonthly ? daysInMonth : 1)).ToString()
                                || ((GetTabIndex == TabType.Gr || GetTabIndex == TabType.Gr30)
                                    && (!Config.Instance.DataAnalysisMonthly && period == 30 && dt.isSummerToWinter() && ar[0]["cnt"].ToString() == "50")
                             || (GetTabIndex == TabType.Gr && !Config.Instance.DataAnalysisMonthly && period == 30 && dt.isWinterToSummer() && ar[0]["cnt"].ToString() == "46"))))
                            {
                                // Reached on an exact count: Autoread as above, or Gr and Gr30
                                // against the query's cnt, times the days of the month in monthly
                                // mode. On a daily 30-minute summer-to-winter date 50 (48 + 2)
                                // also counts for Gr or Gr30, and on a winter-to-summer date 46
                                // (48 - 2) for Gr only.
                                row.Cells[cellValue].Style.BackColor = Color.LightGreen;
                                if (!woFull)
                                {
                                    kolFull++;
                                    woFull = true;
                                }
                            }
                            else
                            {
                                // An Autoread zero count is treated as empty and paints both cells
                                // red; any other shortfall is partial and Gold.
                                if (GetTabIndex == TabType.Autoread)
                                {
                                    if (ar[0]["cnt"].ToString() == "0")
                                    {
                                        row.Cells[cellValue].Style.BackColor = Color.OrangeRed;
                                        row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                                        if (!woEmpty)
                                        {
                                            kolEmpty++;
                                            woEmpty = true;
                                        }
                                        if (isB && ik == 1 && !woEmptyA)
                                        {
                                            kolEmptyA++;
                                            woEmptyA = true;
                                        }
                                        if (isB && ik != 1 && !woEmptyB)
                                        {
                                            kolEmptyB++;
                                            woEmptyB = true;
                                        }
                                    }
                                    else
                                    {
                                        if (!woPart)
                                        {
                                            kolPart++;
                                            woPart = true;
                                        }
                                        if (isB && ik == 1 && !woPartA)
                                        {
                                            kolPartA++;
                                            woPartA = true;
                                        }
                                        if (isB && ik != 1 && !woPartB)
                                        {
                                            kolPartB++;
                                            woPartB = true;
                                        }
                                        row.Cells[cellValue].Style.BackColor = Color.Gold;
                                        row.Cells["idfiders"].Style.BackColor = Color.Gold;
                                    }
                                }
                                else
                                {
                                    // Gr and Gr30 shortfalls are Gold; whether the feeder counts
                                    // as partial depends on whether this date is the still-running
                                    // period.
                                    row.Cells[cellValue].Style.BackColor = Color.Gold;

                                    // Daily mode treats every date except EdDtEnd-being-today as
                                    // partial. Monthly mode treats every month except EdDtEnd's
                                    // month, when that is the current month and year, as partial.
                                    // Only the running period reaches the proportional check
                                    // below.
                                    if ((!Config.Instance.DataAnalysisMonthly && (dt != this.EdDtEnd.Value.Date || this.EdDtEnd.Value.Date != DateTime.Today))
                                        || (Config.Instance.DataAnalysisMonthly && (dt.Month != ((DateTime)this.EdDtEnd.Value).Date.Month
                                        || dt.Year != ((DateTime)this.EdDtEnd.Value).Date.Year || ((DateTime)this.EdDtEnd.Value).Date.Month != DateTime.Today.Month
                                        || ((DateTime)this.EdDtEnd.Value).Date.Year != DateTime.Now.Year)))
                                    {
                                        if (!woPart)
                                        {
                                            kolPart++;
                                            woPart = true;
                                        }
                                        if (isB && ik == 1 && !woPartA)
                                        {
                                            kolPartA++;
                                            woPartA = true;
                                        }
                                        if (isB && ik != 1 && !woPartB)
                                        {
                                            kolPartB++;
                                            woPartB = true;
                                        }
                                        row.Cells["idfiders"].Style.BackColor = Color.Gold;

                                        if (!lstPort2.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                                            lstPort2.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                                        if (!lstFider2.Contains(int.Parse(idFiders)))
                                            lstFider2.Add(int.Parse(idFiders));
                                    }
                                    else
                                    {
                                        // period_m is the first query's period column: sp.value on
                                        // Gr, the period parameter otherwise.
                                        int period_m = Convert.ToInt32(dsTmp.Tables["data"].Rows[0]["period"].ToString());
                                        double iTekMinute = (DateTime.Now.Hour * 60) + DateTime.Now.Minute
                                                    + (Config.Instance.DataAnalysisMonthly ? (1440 * (DateTime.Now.Day - 1)) : 0);

                                        // The expected count so far is minutes elapsed divided by
                                        // period_m, truncated. At 10:15 with period 30 that is 615
                                        // / 30 = 20. In monthly mode on the third day, 2 × 1440 is
                                        // added, giving 3495 / 30 = 116.
                                        int cnt = (int)(iTekMinute / period_m);
                                        // Only an exact match with the running figure is full;
                                        // being ahead or behind counts as partial and adds to list
                                        // 2.
                                        if (Convert.ToInt32(ar[0]["cnt"].ToString()) == cnt)
                                        {
                                            row.Cells[cellValue].Style.BackColor = Color.LightGreen; // FULL GREEN
                                            if (!woFull)
                                            {
                                                kolFull++;
                                                woFull = true;
                                            }
                                        }
                                        else
                                        {
                                            if (!woPart)
                                            {
                                                kolPart++;
                                                woPart = true;
                                            }
                                            if (isB && ik == 1 && !woPartA)
                                            {
                                                kolPartA++;
                                                woPartA = true;
                                            }
                                            if (isB && ik != 1 && !woPartB)
                                            {
                                                kolPartB++;
                                                woPartB = true;
                                            }
                                            row.Cells["idfiders"].Style.BackColor = Color.Gold;

                                            if (!lstPort2.Contains(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString())))
                                                lstPort2.Add(int.Parse(dsTmp.Tables["data"].Rows[0]["idports"].ToString()));
                                            if (!lstFider2.Contains(int.Parse(idFiders)))
                                                lstFider2.Add(int.Parse(idFiders));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Gr and Gr30 show the raw count in the tooltip; Autoread keeps its text
                    // rating.
                    help = GetTabIndex == TabType.Autoread ? help : ar[0]["cnt"].ToString();

                    if (GetTabIndex != TabType.LastAutoread)
                    {
                        if (Config.Instance.DataAnalysisRcodes || Config.Instance.DataAnalysisRcodesAu)
                        {
                            if (ar[0].Table.Columns.Contains("rcode_stat") && !string.IsNullOrEmpty(ar[0]["rcode_stat"].ToString()))
                            {
                                // rcode_stat is a comma-separated list of items split on '_'. The
                                // part before the first '_' of the first item is taken as a
                                // MainVar.Rcode and sets the cell background.
                                string[] arr = ar[0]["rcode_stat"].ToString().Split(',');
                                MainVar.Rcode rc = (MainVar.Rcode)int.Parse(arr[0].Split('_')[0]);

                                // The date cell must be a TextAndImageCell here, or testCell is
                                // null and the next line throws. The pictureBox1 image marks a
                                // list with more than one item.
                                TextAndImageCell testCell = row.Cells[cellValue] as TextAndImageCell;
                                testCell.Image = arr.Length > 1 ? this.pictureBox1.Image : null;
                                // Also sets the image on some 30-minute summer-to-winter dates.
                                // Any exception here, such as a failed DateTime cast of the first
                                // column, is swallowed, and the image stays as set above.
                                try
                                {
                                    if (testCell.Image == null && ((DateTime)ar[0][0]).isSummerToWinter() && period == 30 && ar[0][1].ToString() == "48")
                                    {
                                        testCell.Image = this.pictureBox1.Image;
                                    }
                                }
                                catch
                                {
                                }
                                testCell.BackgroundExt = MainVar.Rcode2Color(rc);

                                // In the tooltip, '_' becomes ' - ' and ',' becomes ', ', so
                                // "1_2,3_4" reads "1 - 2, 3 - 4" on its own line.
                                rcode_stat = "\r\n" + ar[0]["rcode_stat"].ToString().Replace("_", " - ").Replace(",", ", ");
                            }
                        }
                    }
                }
                if (GetTabIndex != TabType.LastAutoread)
                {
                    row.Cells[cellValue].ToolTipText = string.Format("{0} ({1}) / {2} / {3}{4}",
                        row.Cells["nameobject"].Value, sortnum, cellValue, help, rcode_stat);
                    // The Tag keeps the feeder id, date and direction string for this cell.
                    row.Cells[cellValue].Tag = new object[] { idFiders, dt, dr };
                }
                else
                {
                    // LastAutoread has no date cells, and its single row covers the whole range,
                    // so one pass is enough.
                    break;
                }
            }

            if (GetTabIndex == TabType.LastAutoread)
            {
                if (last != DateTime.MinValue)
                {
                    row.Cells["last"].Value = last.ToString();
                }
                else
                {
                    row.Cells["last"].Value = "-";
                }
                string help;
                // Age is measured from now in fractional days. With last still MinValue it is
                // huge, so a meter with no reading lands in the red, empty branch.
                double i5 = (DateTime.Now - last).TotalDays;
                // Up to 5 days is green and full, over 5 up to 30 is Gold and partial, and beyond
                // 30 is red and empty; e.g. 5.5 days rates partial.
                if (i5 <= 5)
                {
                    help = CommonResource.less5daysAgo;
                    row.Cells["last"].Style.BackColor = Color.LightGreen;
                    if (!woFull)
                    {
                        kolFull++;
                        woFull = true;
                    }
                }
                else if (i5 > 5 && i5 <= 30)
                {
                    help = CommonResource.from5to30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Gold;
                    if (!woPart)
                    {
                        kolPart++;
                        woPart = true;
                    }
                    if (isB && ik == 1 && !woPartA)
                    {
                        kolPartA++;
                        woPartA = true;
                    }
                    if (isB && ik != 1 && !woPartB)
                    {
                        kolPartB++;
                        woPartB = true;
                    }
                }
                else
                {
                    help = CommonResource.more30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Red;
                    if (!woEmpty)
                    {
                        kolEmpty++;
                        woEmpty = true;
                    }
                    if (isB && ik == 1 && !woEmptyA)
                    {
                        kolEmptyA++;
                        woEmptyA = true;
                    }
                    if (isB && ik != 1 && !woEmptyB)
                    {
                        kolEmptyB++;
                        woEmptyB = true;
                    }
                }
                // The tooltip shows the object name, sortnum, the last reading or '-', and the age
                // rating.
                row.Cells["last"].ToolTipText = string.Format("{0} ({1}) / {2} / {3}", row.Cells["nameobject"].Value, sortnum, last != DateTime.MinValue ? last.ToString() : "-", help);
                // The Tag keeps the feeder id, last reading time and direction string for the
                // "last" cell.
                row.Cells["last"].Tag = new object[] { idFiders, last, dr };
            }
        }
    }
}
