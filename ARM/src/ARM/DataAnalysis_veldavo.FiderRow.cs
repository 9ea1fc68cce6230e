/*
 * Fills one DataGridView row with data availability for a single fider. FillFiderRow first queries
 * the fider's descriptive data and writes it into fixed cells, then works out which port or linked
 * device the fider is reached through. It then runs one count query chosen by GetTabIndex and
 * walks the date range from EdDtStart to EdDtEnd, colouring and annotating one cell per day or
 * month. Form-level state is shared across calls: listFiderDR caches the resolved direction per
 * fider, and kolFull and endMonth accumulate completeness counts. The row must already contain the
 * fixed cells plus one cell per date named "dd.MM.yyyy".
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {
        /// <summary>
        /// Expects row to hold values in "idTypeFider" and "drds". count and period are used for
        /// the expected-rows figure except on the Gr tab, where both come from sp.value in SQL.
        /// cellsWidth is not read here.
        /// </summary>
        private void FillFiderRow(DataGridViewRow row, string idFiders, int count, int period, int cellsWidth)
        {
            DataSet ds = new DataSet();
            // Placeholders: {0} and {1} become the expected row count and period. On the Gr tab
            // these are "1440 / sp.value" and sp.value, so sp.value 30 gives cnt 48. {2} is the
            // function prefix and {3} the fider id. {4} and {5} add the sdr join and its dr column
            // only when cDB_TYPE is "PG". The isactive CASE keeps the meter's own flag when an
            // active port exists; otherwise it is 0 if the meter is inactive, else the port's
            // active flag, or 1 when there is no port. Ordering by sortnum, then isactive desc,
            // lets Rows[0] prefer an active row.
            string sqlQry = string.Format(@"
SELECT f.idfiders, s.drmeter, {0} as cnt, {1} as period, t.nametypeschet, t.etype, f.namefider, s.serial, f.eiccode,
	CASE WHEN idports is not null and pr.active=1 THEN s.isactive ELSE (CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 1) END) END as isactive,
	coalesce(nameports, 'нет порта') as nameports, coalesce(idports, 0) as idports, c.sortnum, 0 as portsortnum, {2}fgetfiderpath(f.idfiders, 0) as fiderpath, 
    c.typedenom{5}
FROM (t_fiders f
	LEFT JOIN (SELECT idfiders, p.active, p.nameports, p.idports
		FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports
		WHERE portmode = 0 OR (portmode = 6 AND active = 0)) pr
	ON f.idfiders = pr.idfiders)
    {4}, 
	t_schet s, sp_grcom sp, sp_typeschet t, t_conftree c
WHERE f.idfiders = s.idfiders AND s.idgrcom = sp.idgrcom AND s.idtypeschet = t.idtypeschet AND s.dt_end is null AND idtypefider <> 0 AND idtypecalc <> 0
	AND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA') AND c.objref = f.idfiders AND f.idfiders = {3}
ORDER BY c.sortnum asc, isactive desc",
GetTabIndex == TabType.Gr ? "1440" + " / sp.value" : count.ToString(), GetTabIndex == TabType.Gr ? "sp.value" : period.ToString(), MainVar.FuncPrefix, idFiders,
MainVar.cDB_TYPE == "PG" ? $"left join (select * from channels_get_all() ch where dr > 0 and idfiders = {idFiders} order by dr limit 1) sdr on f.idfiders = sdr.idfiders" : "",
MainVar.cDB_TYPE == "PG" ? ", sdr.dr " : "");

            dm.ExecQry(ds, "data", sqlQry);
            // Every read below uses Rows[0] unguarded, so the query must return at least one row
            // or an exception is thrown.
            string idPorts = ds.Tables["data"].Rows[0]["idports"].ToString();
            string typeschet = ds.Tables["data"].Rows[0]["nametypeschet"].ToString();
            string eic = ds.Tables["data"].Rows[0]["eiccode"].ToString();
            string serial = ds.Tables["data"].Rows[0]["serial"].ToString();
            string namePorts = ds.Tables["data"].Rows[0]["namePorts"].ToString();
            string sortNum = ds.Tables["data"].Rows[0]["sortnum"].ToString();
            string fiderPath = ds.Tables["data"].Rows[0]["fiderpath"].ToString();
            string portSortNum = "0";
            // etype must be numeric text; int.Parse throws on a null or empty value.
            int etype = int.Parse(ds.Tables["data"].Rows[0]["etype"].ToString());
            string idTypeFider = row.Cells["idTypeFider"].Value.ToString();
            row.Cells["isactive"].Value = ds.Tables["data"].Rows[0]["isactive"].ToString();
            row.Cells["nametypeschet"].Value = typeschet;
            row.Cells["eiccode"].Value = eic;
            row.Cells["serial"].Value = serial;
            row.Cells["nameports"].Value = namePorts;
            row.Cells["idports"].Value = idPorts;
            // A serial of "0" clears the meter-related display cells. The values are still used
            // for the tooltip at 120.
            if (serial == "0")
            {
                row.Cells["serial"].Value = "";
                row.Cells["nametypeschet"].Value = "";
                row.Cells["nameports"].Value = "";
            }
            // idports 0 means no polling port was joined. The code then looks for another route
            // and marks a found route with idports -1 in both the cell and the data row. Later
            // colouring treats any idports other than "0" as reachable, so a missing day becomes
            // OrangeRed instead of Violet.
            if (idPorts == "0")
            {
                // Fiders with type "-2" are always treated as reachable, without a lookup.
                if (idTypeFider == "-2")
                {
                    row.Cells["idports"].Value = "-1";
                    ds.Tables["data"].Rows[0]["idports"] = -1;
                }
                else
                {
                    // The first alternative route checks whether the fider belongs to a
                    // t_systemuspd entry through t_sostavuspd.
                    string uspdName = dm.GetStringNE(@"SELECT nameuspd FROM t_systemuspd u, t_sostavuspd s WHERE u.iduspd = s.iduspd AND s.idfiders = {0}", idFiders);
                    if (!string.IsNullOrEmpty(uspdName))
                    {
                        row.Cells["nameports"].Value = string.Format("УСПД: {0}", uspdName);
                        row.Cells["idports"].Value = "-1";
                        ds.Tables["data"].Rows[0]["idports"] = -1;
                        string uspdPortActive;
                        // The route's activity only replaces the fider's flag while the fider is
                        // active. This way an inactive fider stays inactive, and an active one can
                        // drop to the device's or port's state.
                        if (ds.Tables["data"].Rows[0]["isactive"].ToString() == "1")
                        {
                            uspdPortActive = dm.GetStringNE(@"
SELECT CASE WHEN u.isactive = 0 THEN u.isactive ELSE coalesce(p.active, 0) END as isactive
FROM t_systemuspd u
LEFT JOIN t_ports p ON u.idports = p.idports, t_sostavuspd s 
WHERE u.iduspd = s.iduspd AND s.idfiders = {0}", idFiders);
                            if (!string.IsNullOrEmpty(uspdPortActive))
                            {
                                row.Cells["isactive"].Value = uspdPortActive;
                                ds.Tables["data"].Rows[0]["isactive"] = uspdPortActive;
                            }
                        }
                    }
                    else
                    {
                        // The second alternative route looks for a master fider in t_fiderlink and
                        // uses the master meter's type name as the label.
                        uspdName = dm.GetStringNE(@"
SELECT nametype FROM t_fiderlink l, t_fiders f, t_schet s, sp_typeschet sp 
WHERE sp.idtypeschet = s.idtypeschet AND s.idfiders = f.idfiders AND f.idfiders = l.idmaster AND idslave = {0}", idFiders);
                        if (!string.IsNullOrEmpty(uspdName))
                        {
                            row.Cells["nameports"].Value = string.Format("УО: {0}", uspdName);
                            row.Cells["idports"].Value = "-1";
                            ds.Tables["data"].Rows[0]["idports"] = -1;
                            if (ds.Tables["data"].Rows[0]["isactive"].ToString() == "1")
                            {
                                // Same rule as the earlier activity check, but the master's port
                                // state is aggregated with max() per fider. Only the current meter
                                // (dt_end is null) of the master counts.
                                string uoPortActive = dm.GetStringNE(@"
SELECT CASE WHEN s.isactive = 0 THEN s.isactive ELSE coalesce(pr.active, 0) END as isactive
FROM (t_fiderlink l LEFT JOIN (SELECT idfiders, max(p.active) as active, max(nameports) as nameports, max(p.idports) as idports
	FROM t_portdescr pd JOIN t_ports p ON pd.idports = p.idports WHERE portmode = 0 OR (portmode = 6 AND active = 0) GROUP BY idfiders) pr ON l.idmaster = pr.idfiders), t_schet s
WHERE l.idmaster = s.idfiders AND s.dt_end is null AND idslave = {0}", idFiders);
                                if (!string.IsNullOrEmpty(uoPortActive))
                                {
                                    ds.Tables["data"].Rows[0]["isactive"] = uoPortActive;
                                    row.Cells["isactive"].Value = uoPortActive;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // portSortNum stays "0" for fiders without a port and is only shown in the
                // tooltip.
                portSortNum = dm.GetStringNE(@"SELECT sortnum FROM t_reqtree WHERE typenode = 'PORT' AND objref = {0}", idPorts);
            }
            // Tooltip layout: "sortnum, name, serial, type", then the path on a new line, then
            // "port sortnum, port name".
            row.Cells["nameobject"].ToolTipText = string.Format("{0}, {1}, {2}, {3}\r\n{4}\r\n{5}, {6}",
                sortNum, row.Cells["nameobject"].Value, serial, typeschet, fiderPath, portSortNum, namePorts);
            int drMeter;
            // listFiderDR caches the resolved direction per fider id, so later calls for the same
            // fider skip the bit decoding. An entry that exists but holds an empty list falls back
            // to the "dr" column, which is selected only when cDB_TYPE is "PG".
            if (listFiderDR.ContainsKey(idFiders))
            {
                List<string> listDr = listFiderDR[idFiders];
                if (listDr.Count > 0)
                {
                    drMeter = Convert.ToInt32(listDr[0].ToString());
                }
                else
                {
                    drMeter = Convert.ToInt32(ds.Tables["data"].Rows[0]["dr"].ToString());
                }
            }
            else if (idTypeFider == "-2" || MainVar.cDB_TYPE != "PG")
            {
                drMeter = Convert.ToInt32(ds.Tables["data"].Rows[0]["drmeter"].ToString());
                // Decoding takes the lowest set bit among the first four and turns it into 1–4.
                // Zero becomes 1, and 6 (bits 1 and 2) becomes 2 because bit 1 is tested first. A
                // value with none of those bits, such as 16, is kept unchanged.
                if (drMeter == 0)
                {
                    drMeter = 1;
                }
                else if ((drMeter & 0x1) != 0)
                {
                    drMeter = 1;
                }
                else if ((drMeter & 0x2) != 0)
                {
                    drMeter = 2;
                }
                else if ((drMeter & 0x4) != 0)
                {
                    drMeter = 3;
                }
                else if ((drMeter & 0x8) != 0)
                {
                    drMeter = 4;
                }
                var list = new List<string>();
                list.Add(drMeter.ToString());
                // Add can't hit a duplicate key here because the ContainsKey branch above took
                // that case.
                listFiderDR.Add(idFiders, list);
            }
            else
            {
                drMeter = Convert.ToInt32(ds.Tables["data"].Rows[0]["dr"].ToString());
                var list = new List<string>();
                list.Add(drMeter.ToString());
                listFiderDR.Add(idFiders, list);
            }
            // The full direction is the row's base offset plus the meter direction. For example,
            // drds 0 and drMeter 2 give "2", which filters the data queries and is stored in each
            // cell's Tag.
            string drFull = (int.Parse(row.Cells["drds"].Value.ToString()) + drMeter).ToString();
            row.Cells["namedr"].Value = MainVar.DirectionToStr(Convert.ToInt32(drFull), etype, isCheckSource);

            // Picks a dialect-specific expression that cuts dt to the start of its month or its
            // day. It becomes the dts grouping key that the date loop matches against.
            string date_trunc = Config.Instance.DataAnalysisMonthly
                ? MainVar.cDB_TYPE == "MS" ? "DATEADD(m, DATEDIFF(m, 0, dt), 0)" : MainVar.cDB_TYPE == "ORA" ? "trunc(dt,'MM')" : "date_trunc('month', dt)"
                : MainVar.cDB_TYPE == "MS" ? "DATEADD(d, DATEDIFF(d, 0, dt), 0)" : MainVar.cDB_TYPE == "ORA" ? "trunc(dt)" : "date_trunc('day', dt)";
            switch (GetTabIndex)
            {
                case TabType.Gr:
                    // Counts stored values per period for the direction. "maket" counts rows whose
                    // rcode is 107. The end bound is strictly before the day after EdDtEnd.
                    sqlQry = $@"
                    SELECT {date_trunc} as dts, dr, count(*) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket
                    FROM d_gr
                    WHERE idfiders = {idFiders} AND dr = {drFull} AND dt >= {MainVar.DateToDateFormat(EdDtStart.Value)} AND dt < {MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))} AND val is not null
                    GROUP BY {date_trunc}, dr 
                    ORDER BY {date_trunc}, dr";
                    break;
                case TabType.Gr30:
                    // With DataAnalysisRcodes set, a per-period rcode_stat string is added from
                    // the prefixed rcode_gr_stat function. Otherwise an empty string column is
                    // used, so the column always exists.
                    string rcode_stat_gr30 = Config.Instance.DataAnalysisRcodes ? $"{MainVar.FuncPrefix}rcode_gr_stat({idFiders},'{drMeter}',{date_trunc},{MainVar.SqlAddDays(date_trunc, 1)}) rcode_stat" : "'' rcode_stat";
                    // Unlike Gr, the end bound here is inclusive (<=), and rows with rcode 202 are
                    // counted even when val is null.
                    sqlQry = $@"
                    SELECT {date_trunc} as dts, dr, count(*) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket , {rcode_stat_gr30}
                    FROM d_gr30
                    WHERE idfiders = {idFiders} AND dr = {drFull} AND dt >= {MainVar.DateToDateFormat(EdDtStart.Value)} AND dt <= {MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))} AND (val is not null OR rcode = 202)
                    GROUP BY {date_trunc}, dr 
                    ORDER BY {date_trunc}, dr";
                    break;
                case TabType.LastAutoread:
                    // Returns a single row holding the latest reading time. The constant cnt 3 is
                    // compared with the daily full count of 3 in the loop.
                    sqlQry = string.Format(@"select max(dt) as dts, 3 as cnt FROM d_autoread WHERE idfiders={0} AND dt>={1} AND dt<={2}",
                        idFiders, MainVar.DateToDateFormat(EdDtStart.Value),
                        MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)));
                    break;
                case TabType.Autoread:
                    string rcode_stat = Config.Instance.DataAnalysisRcodesAu
                        ? $"{MainVar.FuncPrefix}rcode_au_stat({idFiders},'{drMeter}',{"dts"},{MainVar.SqlAddDays("dts", 1)}) rcode_stat"
                        : "'' rcode_stat";
                    // Per reading, cnt scores 1 for zn1 and 2 more when zn2, zn3 and zn4 are all
                    // present, so 3 means complete. Per period, rcode is 'C' when every reading
                    // had rcode 100, 'P' when none had, and '%' when they were mixed. With
                    // chbCurrent unchecked, only readings stamped exactly at 00:00:00 count.
                    sqlQry = $@"
                    SELECT dts, dr, CASE WHEN SUM(r) = 0 THEN 'C' WHEN SUM(c) = 0 THEN 'P' ELSE '%' END as rcode, SUM(cnt) as cnt, SUM(CASE rcode WHEN 107 THEN 1 ELSE 0 END) as maket, {rcode_stat}
                    FROM (
	                SELECT {date_trunc} as dts, CASE WHEN rcode = 100 THEN 1 ELSE 0 END as c, CASE WHEN rcode = 100 THEN 0 ELSE 1 END as r,
		            (CASE WHEN zn1 is not null THEN 1 ELSE 0 END) + (CASE WHEN zn2 is not null AND zn3 is not null AND zn4 is not null THEN 2 ELSE 0 END) as cnt, rcode, dr
	                FROM d_autoread
	                WHERE idfiders = {idFiders} and dr = {drFull} AND dt >= {MainVar.DateToDateFormat(EdDtStart.Value)} AND dt <= {MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))} {(!chbCurrent.Checked ? $"AND {MainVar.DbDateToDbTimeStr("dt")} = '00:00:00'" : string.Empty)}
                    ) s
                    GROUP BY dts, dr 
                    ORDER BY dts, dr";
                    break;
            }
            // Each fider gets its own table name inside the local DataSet, which keeps it apart
            // from the "data" table.
            string tb = string.Format("tmp_{0}", idFiders);
            dm.ExecQry(ds, tb, sqlQry);
            // The fider id cell starts green. Any later period can overwrite it with OrangeRed or
            // Gold, and the last write wins.
            row.Cells["idfiders"].Style.BackColor = Color.LightGreen;
            DateTime lastDateRead = DateTime.MinValue;
            string tooltip_rcode_ext;
            // wasEqual ensures kolFull is incremented at most once per row, however many periods
            // are complete.
            bool wasEqual = false;
            // Steps by month in monthly mode and by day otherwise. LastAutoread always steps by
            // day but leaves after the first pass (see 422).
            for (var date = EdDtStart.Value.Date; date <= EdDtEnd.Value.Date; date = Config.Instance.DataAnalysisMonthly && GetTabIndex != TabType.LastAutoread ? date.AddMonths(1) : date.AddDays(1))
            {
                string ddateFormat = date.ToString("dd.MM.yyyy");
                int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
                DataRow[] dsDataRows;
                if (GetTabIndex == TabType.LastAutoread)
                {
                    // The LastAutoread result is not keyed by date, so all of its rows are taken.
                    dsDataRows = ds.Tables[tb].Select("");
                }
                else
                {
                    // A DataTable filter with a #yyyy/MM/dd# date literal. It matches only when
                    // dts equals the loop date exactly, as produced by the truncation expression.
                    dsDataRows = ds.Tables[tb].Select(string.Format("dts = #{0}#", date.ToString("yyyy/MM/dd")));
                }
                string tooltip_cnt_full = "0";
                tooltip_rcode_ext = string.Empty;
                // The tooltip default depends on the tab: "0" for Gr30 and Gr, and the not-present
                // text for Autoread.
                switch (GetTabIndex)
                {
                    case TabType.Gr30:
                        tooltip_cnt_full = "0";
                        break;
                    case TabType.Autoread:
                        tooltip_cnt_full = CommonResource.cNotPresent;
                        break;
                    case TabType.Gr:
                        break;
                    default:
                        break;
                }
                if (dsDataRows.Length == 0)
                {
                    // Writing values into date cells is switched by DataAnalysisCbGridChecked.
                    // Autoread shows "-" and the count tabs show "0".
                    if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked)
                    {
                        row.Cells[ddateFormat].Value = GetTabIndex == TabType.Autoread ? "-" : "0";
                    }
                    // A missing period on an active, reachable fider is an error (OrangeRed).
                    if (ds.Tables["data"].Rows[0]["isactive"].ToString() == "1" && ds.Tables["data"].Rows[0]["idports"].ToString() != "0")
                    {
                        if (GetTabIndex == TabType.LastAutoread)
                        {
                            row.Cells["last"].Style.BackColor = Color.OrangeRed;
                        }
                        else
                        {
                            row.Cells[ddateFormat].Style.BackColor = Color.OrangeRed;
                        }
                        // The fider id cell also turns red, except on count tabs when the missing
                        // period is today as the range end. Data for today may still be arriving.
                        if (GetTabIndex == TabType.Autoread || (date != EdDtEnd.Value.Date || EdDtEnd.Value.Date != DateTime.Today))
                        {
                            row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                        }
                    }
                    else if (GetTabIndex != TabType.LastAutoread)
                    {
                        // Without data, an inactive but reachable fider is greyed out, and an
                        // unreachable one (idports "0") is Violet.
                        if (ds.Tables["data"].Rows[0]["isactive"].ToString() == "0" && ds.Tables["data"].Rows[0]["idports"].ToString() != "0")
                        {
                            row.Cells[ddateFormat].Style.BackColor = Color.LightGray;
                        }
                        else
                        {
                            row.Cells[ddateFormat].Style.BackColor = Color.Violet;
                        }
                    }
                }
                else
                {
                    if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked)
                    {
                        // The cell shows the 'C'/'P'/'%' code on Autoread and the row count on the
                        // count tabs.
                        row.Cells[ddateFormat].Value = GetTabIndex == TabType.Autoread ? dsDataRows[0]["rcode"] : dsDataRows[0]["cnt"];
                    }
                    if (GetTabIndex == TabType.Autoread || GetTabIndex == TabType.LastAutoread)
                    {
                        // Full means 3 points per day, or daysInMonth × 3 in monthly mode; for
                        // example, 93 for a 31-day month.
                        if (dsDataRows[0]["cnt"].ToString() == (Config.Instance.DataAnalysisMonthly ? daysInMonth * 3 : 3).ToString())
                        {
                            lastDateRead = date;
                            if (GetTabIndex == TabType.LastAutoread)
                            {
                                // max(dt) is empty when no reading exists, and lastDateRead then
                                // stays MinValue, which is rated as more than 30 days old below.
                                if (!string.IsNullOrEmpty(dsDataRows[0]["dts"].ToString()))
                                {
                                    lastDateRead = DateTime.Parse(dsDataRows[0]["dts"].ToString());
                                }
                                else
                                {
                                    lastDateRead = DateTime.MinValue;
                                }
                            }
                            tooltip_cnt_full = CommonResource.cFull;
                        }
                        else if (dsDataRows[0]["cnt"].ToString() != "0")
                        {
                            tooltip_cnt_full = CommonResource.cFullNo;
                        }
                    }

                    // An inactive reachable fider is grey even when data exists, so no
                    // completeness judgement is made.
                    if (GetTabIndex != TabType.LastAutoread && ds.Tables["data"].Rows[0]["isactive"].ToString() == "0" && ds.Tables["data"].Rows[0]["idports"].ToString() != "0")
                    {
                        row.Cells[ddateFormat].Style.BackColor = Color.LightGray;
                    }
                    else if (GetTabIndex != TabType.LastAutoread)
                    {
                        // Violet marks data from a fider without any route, unless it includes
                        // rows with rcode 107.
                        if (ds.Tables["data"].Rows[0]["idports"].ToString() == "0" && dsDataRows[0]["maket"].ToString() == "0")
                        {
                            row.Cells[ddateFormat].Style.BackColor = Color.Violet;
                        }
                        else if ((GetTabIndex == TabType.Autoread && dsDataRows[0]["cnt"].ToString() == (Config.Instance.DataAnalysisMonthly ? daysInMonth * 3 : 3).ToString())
                                || (GetTabIndex == TabType.Gr || GetTabIndex == TabType.Gr30) && dsDataRows[0]["cnt"].ToString() == (Convert.ToInt32(ds.Tables["data"].Rows[0]["cnt"]) * (Config.Instance.DataAnalysisMonthly ? daysInMonth : 1)).ToString()
                                || ((GetTabIndex == TabType.Gr || GetTabIndex == TabType.Gr30) && (!Config.Instance.DataAnalysisMonthly && period == 30 && date.isSummerToWinter() && dsDataRows[0]["cnt"].ToString() == "50"))
                                || (GetTabIndex == TabType.Gr && !Config.Instance.DataAnalysisMonthly && period == 30 && date.isWinterToSummer() && dsDataRows[0]["cnt"].ToString() == "46"))
                        {
                            row.Cells[ddateFormat].Style.BackColor = Color.LightGreen;
                            if (!wasEqual)
                            {
                                kolFull++;
                                wasEqual = true;
                            }
                            if (date == EdDtEnd.Value.Date)
                            {
                                // endMonth counts rows whose final period, EdDtEnd, is complete.
                                endMonth++;
                            }
                        }
                        else if (GetTabIndex == TabType.Autoread)
                        {
                            // An Autoread period with rows but a total score of 0 counts as
                            // missing, and any other partial score as incomplete.
                            if (dsDataRows[0]["cnt"].ToString() == "0")
                            {
                                row.Cells[ddateFormat].Style.BackColor = Color.OrangeRed;
                                row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                            }
                            else
                            {
                                row.Cells[ddateFormat].Style.BackColor = Color.Gold;
                                row.Cells["idfiders"].Style.BackColor = Color.Gold;
                            }
                        }
                        else
                        {
                            row.Cells[ddateFormat].Style.BackColor = Color.Gold;
                            bool tooltipMarker;
                            // tooltipMarker is false only for the current period: today as range
                            // end, or in monthly mode the current month as range end. That period
                            // is judged against the expected count so far instead of marking the
                            // fider Gold.
                            if (Config.Instance.DataAnalysisMonthly)
                            {
                                tooltipMarker = !(date.Month == EdDtEnd.Value.Date.Month
                                                        && date.Year == EdDtEnd.Value.Date.Year
                                                        && EdDtEnd.Value.Date.Month == DateTime.Today.Month
                                                        && EdDtEnd.Value.Date.Year == DateTime.Now.Year);
                            }
                            else
                            {
                                tooltipMarker = date != EdDtEnd.Value.Date || EdDtEnd.Value.Date != DateTime.Today;
                            }
                            if (tooltipMarker)
                            {
                                row.Cells["idfiders"].Style.BackColor = Color.Gold;
                            }
                            else
                            {
                                int fiderPeriod = Convert.ToInt32(ds.Tables["data"].Rows[0]["period"].ToString());
                                // Expected rows so far are minutes elapsed divided by the period,
                                // plus 1440 per finished day of the month in monthly mode. For
                                // example, at 13:45 with period 30, 825 / 30 gives 27. fiderPeriod
                                // must be non-zero.
                                int actualRow = ((DateTime.Now.Hour * 60) + DateTime.Now.Minute + (Config.Instance.DataAnalysisMonthly ? (1440 * (DateTime.Now.Day - 1)) : 0))
                                    / fiderPeriod;
                                if (Convert.ToInt32(dsDataRows[0]["cnt"].ToString()) == actualRow)
                                {
                                    row.Cells[ddateFormat].Style.BackColor = Color.LightGreen;
                                    if (!wasEqual)
                                    {
                                        kolFull++;
                                        wasEqual = true;
                                    }
                                    if (date == EdDtEnd.Value.Date)
                                    {
                                        endMonth++;
                                    }
                                }
                                else
                                {
                                    row.Cells["idfiders"].Style.BackColor = Color.Gold;
                                }
                            }
                        }
                    }
                    // Count tabs replace the default tooltip text with the raw count. Autoread
                    // keeps the full, incomplete or not-present wording.
                    tooltip_cnt_full = GetTabIndex == TabType.Autoread ? tooltip_cnt_full : dsDataRows[0]["cnt"].ToString();

                    if (GetTabIndex != TabType.LastAutoread
                        && (Config.Instance.DataAnalysisRcodes || Config.Instance.DataAnalysisRcodesAu)
                        && dsDataRows[0].Table.Columns.Contains("rcode_stat")
                        && !string.IsNullOrEmpty(dsDataRows[0]["rcode_stat"].ToString()))
                    {
                        // rcode_stat is a comma-separated list of underscore-joined entries. The
                        // number before the first underscore of the first entry sets the cell
                        // colour, and more than one entry adds the marker image. For example,
                        // "100_40,107_8" colours by rcode 100, shows the image, and gives the
                        // tooltip "100 - 40, 107 - 8".
                        string[] rcode_stat_arr = dsDataRows[0]["rcode_stat"].ToString().Split(',');
                        MainVar.Rcode dayrcode = (MainVar.Rcode)int.Parse(rcode_stat_arr[0].Split('_')[0]);
                        TextAndImageCell twoColCell = row.Cells[ddateFormat] as TextAndImageCell;
                        twoColCell.Image = rcode_stat_arr.Length > 1 ? pictureBox1.Image : null;
                        try
                        {
                            // Columns are read by position in the select list. An exception from
                            // the DateTime cast is swallowed and leaves the image as already set.
                            if (twoColCell.Image == null && ((DateTime)dsDataRows[0][0]).isSummerToWinter() && period == 30 && dsDataRows[0][1].ToString() == "48")
                            {
                                twoColCell.Image = pictureBox1.Image;
                            }
                        }
                        catch
                        {
                        }
                        twoColCell.BackgroundExt = MainVar.Rcode2Color(dayrcode);
                        tooltip_rcode_ext = "\r\n" + dsDataRows[0]["rcode_stat"].ToString().Replace("_", " - ").Replace(",", ", ");
                    }
                }
                if (GetTabIndex == TabType.LastAutoread)
                {
                    // LastAutoread has one result, so a single pass suffices, and date cells get
                    // no tooltip or Tag.
                    break;
                }
                row.Cells[ddateFormat].ToolTipText = $"{row.Cells["nameobject"].Value} ({sortNum}) / {ddateFormat} / {tooltip_cnt_full}{tooltip_rcode_ext}";
                // The Tag stores fider id, period date and full direction on the cell.
                row.Cells[ddateFormat].Tag = new object[] { idFiders, date, drFull };
            }
            if (GetTabIndex == TabType.LastAutoread)
            {
                if (lastDateRead != DateTime.MinValue)
                {
                    row.Cells["last"].Value = lastDateRead.ToString();
                }
                else
                {
                    row.Cells["last"].Value = "-";
                }
                string lastDateReadText;
                // With no reading, lastDateRead is MinValue, so diff is huge and falls into the
                // more-than-30-days branch (Red).
                double diff = (DateTime.Now - lastDateRead).TotalDays;
                // Readings up to 5 days old count as full, between 5 and 30 days are Gold, and
                // anything older is Red.
                if (diff <= 5)
                {
                    lastDateReadText = CommonResource.less5daysAgo;
                    row.Cells["last"].Style.BackColor = Color.LightGreen;
                    if (!wasEqual)
                    {
                        kolFull++;
                        wasEqual = true;
                    }
                }
                else if (diff > 5 && diff <= 30)
                {
                    lastDateReadText = CommonResource.from5to30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Gold;
                }
                else
                {
                    lastDateReadText = CommonResource.more30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Red;
                }
                row.Cells["last"].ToolTipText = string.Format("{0} ({1}) / {2} / {3}",
                    row.Cells["nameobject"].Value, sortNum, lastDateRead != DateTime.MinValue ? lastDateRead.ToString() : "-", lastDateReadText);
                row.Cells["last"].Tag = new object[] { idFiders, lastDateRead, drFull };
            }
            // showBt is set outside this method and only toggles the remote request button.
            if (showBt)
            {
                btRemoteReq.Visible = true;
            }
            else
            {
                btRemoteReq.Visible = false;
            }
        }
    }
}
