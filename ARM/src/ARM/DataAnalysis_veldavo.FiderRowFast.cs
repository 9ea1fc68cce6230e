/*
 * Fills and colours one grid row of the raw-data presence analysis form, either for a single
 * feeder from a preloaded DataSet or for an object summed over its feeders by querying the
 * database per date. FillFiderRow_fast reads the feeder's row from the "data" table and its
 * per-period counts from the "opros" table. FillObjectRow runs its own queries through dm.ExecQry
 * into a local DataSet. Both walk the range from EdDtStart to EdDtEnd by month or by day, paint
 * each date cell, and colour the idfiders cell as a summary of the row. They share form state:
 * listFiderDR caches the chosen direction per feeder, while kolFull and endMonth are counters that
 * these methods only increment, never reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;


namespace ARM
{
    // форма "Анализ наличия сырых данных"
    public partial class DataAnalysis_veldavo : Form
    {
        // отобразить содержимое в строке таблицы (для метода FillGrid)
        private void FillFiderRow_fast(DataGridViewRow row, DataSet ds, int count, int period, int cellsWidth)
        {
            // Looks up the feeder's row by its idfiders value; if the "data" table has no match,
            // the method returns and the grid row is left uncoloured.
            string idFiders = row.Cells["idfiders"].Value.ToString();
            DataRow foundRow = ds.Tables["data"].Select("idfiders=" + idFiders).FirstOrDefault();
            if (foundRow == null) return;

            string isActive = foundRow["isactive"].ToString();
            string id_ports = foundRow["idports"].ToString();
            string nameTypeSchet = foundRow["nametypeschet"].ToString();
            string eicCode = foundRow["eiccode"].ToString();
            string serial = foundRow["serial"].ToString();
            string namePorts = foundRow["namePorts"].ToString();
            string intSort = foundRow["sortnum"].ToString();
            string fiderPath = foundRow["fiderpath"].ToString();
            string portSortNum = foundRow["portsortnum"].ToString();
            // An empty etype value (DBNull gives an empty string) makes Int32.Parse throw, so
            // every "data" row needs a numeric etype.
            int etype = Int32.Parse(foundRow["etype"].ToString());
            string fider = foundRow["idtypefider"].ToString();

            row.Cells["isactive"].Value = isActive;
            row.Cells["eiccode"].Value = eicCode;
            // A serial of "0" blanks the serial, meter type and port name cells, while the tooltip
            // built below still shows the raw values.
            row.Cells["serial"].Value = serial != "0" ? serial : "";
            row.Cells["nametypeschet"].Value = serial != "0" ? nameTypeSchet : "";
            row.Cells["nameports"].Value = serial != "0" ? namePorts : "";
            row.Cells["idports"].Value = id_ports;

            // iPorts and flActive start as the port id and the active flag; the block below
            // overrides them when the meter is not on a port, and later colour choices read these
            // variables rather than the cells.
            int iPorts = Convert.ToInt32(id_ports);
            string flActive = isActive;

            int dr;
            // With port id "0", idtypefider "-2" marks the ТУ level; otherwise nameuspd and then
            // nametype are tried in that order. The first non-empty one is shown with its prefix
            // and sets iPorts to -1.
            if (id_ports == "0") // если счетчик не привязан к порту
            {
                if (fider == "-2") // признак уровня ТУ
                {
                    row.Cells["idports"].Value = "-1";
                    iPorts = -1;
                }
                else
                {
                    string obj = foundRow["nameuspd"].ToString();
                    if (!string.IsNullOrEmpty(obj)) // если привязан к УСПД
                    {
                        row.Cells["nameports"].Value = $"УСПД: {obj}";
                        row.Cells["idports"].Value = "-1";
                        iPorts = -1; 
                        // The active flag is replaced by the USPD's activeuspd value only when the
                        // meter's own flag is "1" and activeuspd is non-empty.
                        if (isActive == "1") // флаг привязки к активному порту
                        {
                            string _isActive = foundRow["activeuspd"].ToString();
                            if (!string.IsNullOrEmpty(_isActive))
                            {
                                row.Cells["isactive"].Value = _isActive;
                                flActive = _isActive;
                            }
                        }
                    }
                    else
                    {
                        obj = foundRow["nametype"].ToString();
                        if (!string.IsNullOrEmpty(obj)) // если привязан к типу объекта
                        {
                            row.Cells["nameports"].Value = $"УО: {obj}";
                            row.Cells["idports"].Value = "-1";
                            iPorts = -1; 
                            if (isActive == "1") // флаг привязки к активному порту
                            {
                                string _isActive = foundRow["activetype"].ToString();
                                if (!string.IsNullOrEmpty(_isActive))
                                {
                                    row.Cells["isactive"].Value = _isActive;
                                    flActive = _isActive;
                                }
                            }
                        }
                    }
                }
            }

            // всплывающая подсказка
            row.Cells["nameobject"].ToolTipText = $"{intSort}, {row.Cells["nameobject"].Value}, {serial}, {nameTypeSchet}\r\n{fiderPath}\r\n{portSortNum}, {namePorts}";

            // A cached listFiderDR entry takes priority, so once a feeder's direction is resolved,
            // later calls for the same idfiders reuse it; an empty cached list falls back to the
            // row's dr column.
            if (listFiderDR.ContainsKey(idFiders))
            {
                List<string> foundList = listFiderDR[idFiders];
                dr = foundList.Count > 0 ? Convert.ToInt32(foundList[0].ToString()) : Convert.ToInt32(foundRow["dr"].ToString());
            } else if (fider == "-2" || MainVar.cDB_TYPE != "PG")
            {
                // drmeter is read as a bit mask and reduced to one direction index by the first
                // set bit among 1, 2, 4 and 8. For example, 6 has bit 1 clear and bit 2 set,
                // giving 2; a value of 0 maps to 1.
                dr = Convert.ToInt32(foundRow["drmeter"].ToString());
                if (dr == 0)
                    dr = 1;
                else if ((dr & 1) != 0) // активная прямая
                    dr = 1;
                else if ((dr & 2) != 0) // активная обратная
                    dr = 2;
                else if ((dr & 4) != 0) // реактивная прямая
                    dr = 3;
                else if ((dr & 8) != 0) // реактивная обратная
                    dr = 4;
                // Add cannot meet a duplicate key here, because this branch runs only when
                // ContainsKey returned false.
                listFiderDR.Add(idFiders, new List<string> { dr.ToString() });
            }
            else
            {
                dr = Convert.ToInt32(foundRow["dr"].ToString());
                listFiderDR.Add(idFiders, new List<string> { dr.ToString() });
            }

            // dirSource adds the row's drds offset to the direction index and is the dr value
            // matched in the "opros" table; for example, drds 10000 and dr 2 give "10002".
            int drds = Int32.Parse(row.Cells["drds"].Value.ToString());
            string dirSource = (drds + dr).ToString();
            // When drds is at least 10000, a row with that drds must exist in the "namedr" table;
            // its name is appended in parentheses.
            string txtNameRSource = drds >= 10000 ? " (" + ds.Tables["namedr"].Select("drds=" + drds)
                .FirstOrDefault()["namedr"] + ")" : "";
            row.Cells["namedr"].Value = MainVar.DirectionToStr(dr, etype) + txtNameRSource;

            //  ID ФИДЕРА - ЗАЛИВАЕМ ЗЕЛЕНЫМ
            row.Cells["idfiders"].Style.BackColor = Color.LightGreen;

            // дата и флаг наличия полного набора данных в периоде
            DateTime lastDate = DateTime.MinValue;
            DateTime currDate, currDateStart;
            bool flNotMonthFull;
            DataRow[] dataRows;
            // The loop steps by month when monthly analysis is on and the tab is not LastAutoread,
            // otherwise by day. flNotMonthFull makes kolFull rise at most once per call, however
            // many periods are full.
            for (currDateStart = EdDtStart.Value.Date, currDate = EdDtEnd.Value.Date, flNotMonthFull = false; 
                 currDateStart <= currDate; currDateStart = (Config.Instance.DataAnalysisMonthly && GetTabIndex != TabType.LastAutoread)
                    ? currDateStart.AddMonths(1).Date : currDateStart.AddDays(1).Date)
            {
                // dts names the grid column for this period, so the date columns must already
                // exist with names in dd.MM.yyyy form.
                string dts = currDateStart.ToString("dd.MM.yyyy");
                int numberOfDays = DateTime.DaysInMonth(currDateStart.Year, currDateStart.Month);

                // LastAutoread takes every "opros" row for the feeder regardless of date and
                // leaves the loop after one pass; other tabs select the row for this exact date
                // and dirSource.
                if (GetTabIndex == TabType.LastAutoread)
                    dataRows = ds.Tables["opros"].Select("idfiders=" + idFiders);
                else
                    dataRows = ds.Tables["opros"].Select($"dts = #{currDateStart.ToString("yyyy/MM/dd")}# and idfiders={idFiders} and dr={dirSource}");

                string cntTip = GetTabIndex == TabType.Autoread ? CommonResource.cNotPresent : "0";
                string rcodesTip = string.Empty;

                // нет данных
                if (dataRows.Length == 0)
                {
                    // When the grid shows values, a period without data is written as "-" on the
                    // Autoread tab and "0" on the others.
                    if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked)
                        row.Cells[dts].Value = GetTabIndex == TabType.Autoread ? "-" : "0";

                    // за текущий день данные ещё могут быть не загружены
                    bool notLoadedYet = GetTabIndex != TabType.Autoread && currDateStart == EdDtEnd.Value.Date
                                        && EdDtEnd.Value.Date == DateTime.Today;

                    // An active feeder with a nonzero iPorts (-1 for ТУ, USPD or object type also
                    // counts) is orange-red. Otherwise, on date tabs, an inactive one is light
                    // grey, and any other case, including iPorts 0, is violet. idfiders turns
                    // orange-red unless only today's possibly unloaded period is missing.
                    if (flActive == "1" && iPorts != 0)
                    {
                        if (GetTabIndex == TabType.LastAutoread)
                            row.Cells["last"].Style.BackColor = Color.OrangeRed;
                        else
                            row.Cells[dts].Style.BackColor = Color.OrangeRed;

                        if (!notLoadedYet)
                            row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                    }
                    else if (GetTabIndex != TabType.LastAutoread)
                    {
                        if (flActive == "0" && iPorts != 0)
                        {
                            row.Cells[dts].Style.BackColor = Color.LightGray;
                        }
                        else
                        {
                            row.Cells[dts].Style.BackColor = Color.Violet;
                            if (!notLoadedYet)
                                row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                        }
                    }
                }
                else
                {
                    // cnt is compared as text against the expected counts below.
                    string cnt = dataRows[0]["cnt"].ToString();
                    // полное количество значений авточитки за период
                    string fullAutoread = Config.Instance.DataAnalysisMonthly ? (numberOfDays * 3).ToString() : "3";

                    if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked)
                        row.Cells[dts].Value = GetTabIndex == TabType.Autoread ? dataRows[0]["rcode"] : dataRows[0]["cnt"];

                    if (GetTabIndex == TabType.Autoread || GetTabIndex == TabType.LastAutoread)
                    {
                        // lastDate records the latest full period; for LastAutoread it is instead
                        // the first row's dts text parsed as a date, or MinValue when that text is
                        // blank.
                        if (cnt == fullAutoread)
                        {
                            lastDate = currDateStart;
                            if (GetTabIndex == TabType.LastAutoread)
                                lastDate = !string.IsNullOrEmpty(dataRows[0]["dts"].ToString())
                                    ? DateTime.Parse(dataRows[0]["dts"].ToString())
                                    : DateTime.MinValue;
                            cntTip = CommonResource.cFull;
                        }
                        else if (cnt != "0")
                        {
                            cntTip = CommonResource.cFullNo;
                        }
                    }

                    // On date tabs, an inactive feeder that has a port is greyed whatever its
                    // count.
                    if (GetTabIndex != TabType.LastAutoread && flActive == "0" && iPorts != 0)
                    {
                        row.Cells[dts].Style.BackColor = Color.LightGray;
                    }
                    else if (GetTabIndex != TabType.LastAutoread)
                    {
                        bool isGr = GetTabIndex == TabType.Gr || GetTabIndex == TabType.Gr30;

                        // A meter with no port and maket "0" is violet. Its idfiders turns gold
                        // when cnt is below the number of period intervals elapsed today, plus
                        // earlier days of the month in monthly mode. For example, at 10:30 with
                        // period 30, maxCnt is 630 / 30 = 21.
                        if (iPorts == 0 && dataRows[0]["maket"].ToString() == "0")
                        {
                            row.Cells[dts].Style.BackColor = Color.Violet;
                            int maxCnt = (DateTime.Now.Hour * 60 + DateTime.Now.Minute
                                          + (Config.Instance.DataAnalysisMonthly ? 1440 * (DateTime.Now.Day - 1) : 0))
                                         / Convert.ToInt32(foundRow["period"].ToString());
                            if (Convert.ToInt32(cnt) < maxCnt)
                                row.Cells["idfiders"].Style.BackColor = Color.Gold;
                        }
                        else if ((GetTabIndex == TabType.Autoread && cnt == fullAutoread)
                                 || (isGr && cnt == (Convert.ToInt32(foundRow["cnt"]) * (Config.Instance.DataAnalysisMonthly ? numberOfDays : 1)).ToString())
                                 || (isGr && !Config.Instance.DataAnalysisMonthly && period == 30 && ClassExtentions.isSummerToWinter(currDateStart) && cnt == "50")
                                 || (GetTabIndex == TabType.Gr && !Config.Instance.DataAnalysisMonthly && period == 30 && ClassExtentions.isWinterToSummer(currDateStart) && cnt == "46"))
                        {
                            // Reached for a full period. Autoread needs fullAutoread; the Gr tabs
                            // need the feeder's cnt per day, times the month's days when monthly.
                            // In daily mode with period 30, a summer-to-winter day of 50 values
                            // also counts, as does a winter-to-summer day of 46, but only on the
                            // Gr tab.
                            row.Cells[dts].Style.BackColor = Color.LightGreen;
                            if (!flNotMonthFull)
                            {
                                kolFull++;
                                flNotMonthFull = true;
                            }
                            // endMonth counts rows whose final period in the range is full.
                            if (currDateStart == currDate)
                                endMonth++;
                        }
                        else if (GetTabIndex == TabType.Autoread)
                        {
                            // An Autoread period with rows but zero values is orange-red; a
                            // partial one is gold. Both colour idfiders the same way.
                            if (cnt == "0")
                            {
                                row.Cells[dts].Style.BackColor = Color.OrangeRed;
                                row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
                            }
                            else
                            {
                                row.Cells[dts].Style.BackColor = Color.Gold;
                                row.Cells["idfiders"].Style.BackColor = Color.Gold;
                            }
                        }
                        else
                        {
                            // On the interval tabs an incomplete period is gold. The idfiders cell
                            // also turns gold unless this is the still-running current period,
                            // which is judged below against the intervals elapsed so far.
                            row.Cells[dts].Style.BackColor = Color.Gold;

                            // текущий (ещё не закончившийся) период
                            bool isCurrentPeriod = Config.Instance.DataAnalysisMonthly
                                ? currDateStart.Month == EdDtEnd.Value.Date.Month && currDateStart.Year == EdDtEnd.Value.Date.Year
                                  && EdDtEnd.Value.Date.Month == DateTime.Today.Month && EdDtEnd.Value.Date.Year == DateTime.Now.Year
                                : currDateStart == EdDtEnd.Value.Date && EdDtEnd.Value.Date == DateTime.Today;

                            if (!isCurrentPeriod)
                            {
                                row.Cells["idfiders"].Style.BackColor = Color.Gold;
                            }
                            else
                            {
                                // Same elapsed-interval count as above; for example, at 14:00 with
                                // period 60, the current day expects 840 / 60 = 14 values. An
                                // exact match is treated as full.
                                int maxCnt = (DateTime.Now.Hour * 60 + DateTime.Now.Minute
                                              + (Config.Instance.DataAnalysisMonthly ? 1440 * (DateTime.Now.Day - 1) : 0))
                                             / Convert.ToInt32(foundRow["period"].ToString());
                                if (Convert.ToInt32(cnt) == maxCnt)
                                {
                                    row.Cells[dts].Style.BackColor = Color.LightGreen;
                                    if (!flNotMonthFull)
                                    {
                                        kolFull++;
                                        flNotMonthFull = true;
                                    }
                                    if (currDateStart == currDate)
                                        endMonth++;
                                }
                                else
                                {
                                    row.Cells["idfiders"].Style.BackColor = Color.Gold;
                                }
                            }
                        }
                    }

                    // Every tab except Autoread shows the raw count in the tooltip instead of the
                    // full/partial text.
                    if (GetTabIndex != TabType.Autoread)
                        cntTip = cnt;

                    // rcode_stat holds comma-separated entries whose part before "_" is an rcode
                    // number. The first entry picks the cell background through Rcode2Color, and
                    // more than one entry adds the pictureBox1 image as a marker.
                    if (GetTabIndex != TabType.LastAutoread
                        && (Config.Instance.DataAnalysisRcodes || Config.Instance.DataAnalysisRcodesAu)
                        && dataRows[0].Table.Columns.Contains("rcode_stat")
                        && !string.IsNullOrEmpty(dataRows[0]["rcode_stat"].ToString()))
                    {
                        string rcodeStat = dataRows[0]["rcode_stat"].ToString();
                        string[] rcodes = rcodeStat.Split(',');
                        MainVar.Rcode rcode = (MainVar.Rcode)int.Parse(rcodes[0].Split('_')[0]);
                        // The date cell must be a TextAndImageCell, since the as-cast gives null
                        // for any other cell type.
                        TextAndImageCell cell = row.Cells[dts] as TextAndImageCell;
                        cell.Image = rcodes.Length > 1 ? pictureBox1.Image : null;
                        try
                        {
                            // In 30-minute mode, a summer-to-winter day with 48 values also gets
                            // the marker; any exception thrown while checking this is caught and
                            // leaves the image as already set.
                            if (cell.Image == null && ClassExtentions.isSummerToWinter((DateTime)dataRows[0]["dts"]) && period == 30 && cnt == "48")
                                cell.Image = pictureBox1.Image;
                        }
                        catch
                        {
                        }
                        cell.BackgroundExt = MainVar.Rcode2Color(rcode);
                        // The tooltip lists the statistics on a new line, so "3_10,7_2" becomes "3
                        // - 10, 7 - 2".
                        rcodesTip = "\r\n" + rcodeStat.Replace("_", " - ").Replace(",", ", ");
                    }
                }

                // LastAutoread has no date columns, so it stops here before any dts cell tooltip
                // or tag is written.
                if (GetTabIndex == TabType.LastAutoread)
                    break;

                row.Cells[dts].ToolTipText = $"{row.Cells["nameobject"].Value} ({intSort}) / {dts} / {cntTip}{rcodesTip}";
                // The tag carries the feeder id, period start and dirSource, so the cell itself
                // identifies the data behind it.
                row.Cells[dts].Tag = new object[] { idFiders, currDateStart, dirSource };
            }

            // ПО АПРОС АВТОЧИТКИ - ПОСЛЕДНЯЯ ДАТА
            if (GetTabIndex == TabType.LastAutoread)
            {
                // The "last" column summarises LastAutoread: the date of the latest full autoread,
                // or "-".
                if (lastDate != DateTime.MinValue)
                    row.Cells["last"].Value = lastDate.ToString();
                else
                    row.Cells["last"].Value = "-";

                string txt;
                // Age thresholds: 5 days or less is green and counts once in kolFull, up to 30
                // days is gold, and older is red. With lastDate still at MinValue, the gap is huge
                // and falls into the red case.
                double days = (DateTime.Now - lastDate).TotalDays;
                if (days <= 5)
                {
                    txt = CommonResource.less5daysAgo;
                    row.Cells["last"].Style.BackColor = Color.LightGreen;
                    if (!flNotMonthFull)
                    {
                        kolFull++;
                        flNotMonthFull = true;
                    }
                }
                else if (days > 5 && days <= 30)
                {
                    txt = CommonResource.from5to30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Gold;
                }
                else
                {
                    txt = CommonResource.more30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Red;
                }

                row.Cells["last"].ToolTipText = $"{row.Cells["nameobject"].Value} ({intSort}) / {(lastDate != DateTime.MinValue ? lastDate.ToString() : "-")} / {txt}";
                row.Cells["last"].Tag = new object[] { idFiders, lastDate, dirSource };
            }

            // СВЕТИМ КНОПКУ ЗАПРОСА СЫРЫХ ДАННЫХ В ЗАВИСИМОСТИ ОТ ТОГО, ЕСТЬ ЛИ УДАЛЕНКА!
            if(showBt)
                btRemoteReq.Visible = true;
            else
                btRemoteReq.Visible = false;
        }

        // отобразить содержимое в строке таблицы по объекту (для метода FillGrid)
        private void FillObjectRow(DataGridViewRow row, string idFiders, int count, int period, int cellsWidth)
        {
            // The object's feeders are loaded into a "data" table, and each per-feeder, per-date
            // query result goes into a table named after that feeder and date.
            DataSet dataSet = new DataSet();

            // Selects the current meters (dt_end is null) of the listed feeders that appear in the
            // configuration tree as FIDER or CALCDATA, ordered by sortnum. The expected count and
            // period come back as constant columns. idFiders must be a comma-separated id list fit
            // for IN (...).
            string sql = $@"
SELECT f.idfiders, s.drmeter, {count} as cnt, {period} as period, f.namefider, c.sortnum, {MainVar.FuncPrefix}fgetfiderpath(f.idfiders, 0) as fiderpath, t.etype

FROM t_fiders f, t_schet s, t_conftree c, sp_typeschet t 
WHERE f.idfiders = s.idfiders AND s.dt_end is null AND f.idtypefider <> 0  and s.idtypeschet = t.idtypeschet  AND idtypecalc <> 0
	AND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA') AND c.objref = f.idfiders AND f.idfiders in ({idFiders})
ORDER BY c.sortnum";

            dm.ExecQry(dataSet, "data", sql);
            // cnt is the number of feeders found; a date counts as full only when every one of
            // them is full.
            int cnt = dataSet.Tables["data"].Rows.Count;

            // flRed takes priority over flNoMonthFull when the idfiders cell is coloured at the
            // end.
            bool flNoMonthFull = false;
            bool flRed = false;

            DateTime dt1, dt2;

            //если табличка по автоопросу - берём параметры для сравнения окончания периода
            if (GetTabIndex == TabType.LastAutoread)
            {
                // Here dt1 and dt2 keep the current time of day, so the dates stepped through are
                // not midnights.
                dt1 = DateTime.Now.AddDays(-30);
                dt2 = DateTime.Now;
            } else
            {
                dt1 = EdDtStart.Value.Date;
                dt2 = EdDtEnd.Value.Date;
            }

            DateTime lastDate = DateTime.MinValue;
            // Steps by month in monthly mode, otherwise by day; unlike FillFiderRow_fast, this
            // step does not depend on the tab.
            for (DateTime dt = dt1; dt <= dt2;
                 dt = Config.Instance.DataAnalysisMonthly ? dt.AddMonths(1) : dt.AddDays(1))
            {
                string rusDate = dt.ToString("dd.MM.yyyy");

                int nsAll = 0;      // полные учасТки(фидера) за дату
                int nsZero = 0;     // нет данных... за дату
                
                // цикл по фидерам объекта
                foreach (DataRow dr in dataSet.Tables["data"].Rows)
                {
                    int etype = Int32.Parse(dr["etype"].ToString());
                    string fiders =  dr["idfiders"].ToString();
                    // ЗАПРОС ДЛЯ ФИДЕРА
                    int drmeter = Convert.ToInt32(dr["drmeter"].ToString());
                    // Same bit-mask reduction as in FillFiderRow_fast: the first set bit among 1,
                    // 2, 4 and 8 gives indexes 1 to 4, and 0 gives 1.
                    if (drmeter == 0)
                        drmeter = 1;
                    else if ((drmeter & 1) != 0) // активная прямая
                        drmeter = 1;
                    else if ((drmeter & 2) != 0) // активная обратная
                        drmeter = 2;
                    else if ((drmeter & 4) != 0) // реактивная прямая
                        drmeter = 3;
                    else if ((drmeter & 8) != 0) // реактивная обратная
                        drmeter = 4;

                    int drds = Int32.Parse(row.Cells["drds"].Value.ToString());
                    string dirSource = (drds + drmeter).ToString();

                    // namedr is rewritten for each feeder, so the row ends up showing the last
                    // feeder's direction.
                    row.Cells["namedr"].Value = MainVar.DirectionToStr(Convert.ToInt32(dirSource), etype, isCheckSource, " ", null);

                    // Each query covers one day from dt, even in monthly mode. Gr counts non-null
                    // d_gr values; Gr30 counts d_gr30 values that are non-null or have rcode 202.
                    // The autoread tabs read the midnight row, scoring 1 for zn1 plus 2 when zn2
                    // to zn4 are all set, so a full reading scores 3.
                    switch (GetTabIndex)
                    {
                        case TabType.Gr:
                            sql = $@"
SELECT {MainVar.DbDateToDbDateStr("dt")} as dts, count(*) as cnt FROM d_gr
WHERE idfiders = {fiders} AND dr = {dirSource} AND dt >= {MainVar.DateToDateFormat(dt)} AND dt < {MainVar.DateToDateFormat(dt.AddDays(1))} AND val is not null
GROUP BY {MainVar.DbDateToDbDateStr("dt")}";
                            break;
                        case TabType.Gr30:
                            sql = $@"
SELECT {MainVar.DbDateToDbDateStr("dt")} as dts, count(*) as cnt FROM d_gr30
WHERE idfiders = {fiders} AND dr = {dirSource} AND dt >= {MainVar.DateToDateFormat(dt)} AND dt < {MainVar.DateToDateFormat(dt.AddDays(1))}
AND (val is not null OR rcode = 202)
GROUP BY {MainVar.DbDateToDbDateStr("dt")}";
                            break;
                        case TabType.Autoread:
                        case TabType.LastAutoread:
                            sql = $@"
SELECT {MainVar.DbDateToDbDateStr("dt")} as dts, CASE WHEN rcode = 100 THEN 'C' ELSE 'P' END as rcode,
	(CASE WHEN zn1 is not null THEN 1 ELSE 0 END) + (CASE WHEN zn2 is not null AND zn3 is not null AND zn4 is not null THEN 2 ELSE 0 END) as cnt
FROM d_autoread
WHERE idfiders = {fiders} AND dr = {dirSource} AND dt >= {MainVar.DateToDateFormat(dt)} AND dt < {MainVar.DateToDateFormat(dt.AddDays(1))} AND {MainVar.DbDateToDbTimeStr("dt")} = '00:00:00'";
                            break;

                    }

                    // The table name combines feeder and date, so each query result is stored
                    // under its own name.
                    string tmpTable = "tmp_" + fiders + "_" + rusDate;
                    dm.ExecQry(dataSet, tmpTable, sql);

                    // Only the first result row's cnt is read, and an empty result counts as 0.
                    int n = dataSet.Tables[tmpTable].Rows.Count > 0 ? Convert.ToInt32(dataSet.Tables[tmpTable].Rows[0]["cnt"]) : 0;
                    // A zero count on today's final date is skipped and counted nowhere; any other
                    // zero adds to nsZero.
                    if (n == 0)
                    {
                        // ВСТРЕТИЛСЯ УЧАСТОК С НУЛЕВЫМИ ДАННЫМИ ЗА ДАННЫЙ ПЕРИОД.
                        // ЕСЛИ ЭТО ТЕКУЩИЙ ПЕРИОД - ЭТО ДАННЫЕ, ПРОСТО ЕЩЁ НЕ ГРУЗИЛИ
                        // ПОЭТОМУ НЕ ЗАЛИВАЕМ ЦВЕТОМ НЕПОЛНЫЕ ДАННЫЕ ЕСЛИ ТЕКУЩИЙ ПЕРИОД
                        if (dt == EdDtEnd.Value.Date && EdDtEnd.Value.Date == DateTime.Today)
                            continue;

                        // Опрашивали, но не получили ничего по участку
                        nsZero++;
                    }
                    else if (n == count)
                    {
                        // ЭТО ПОЛНЫЙ УЧАСТОК
                        nsAll++;
                    }
                    // ДАННЫХ ПО УЧАСТКУ ЗА ПЕРИОД СОБРАНО МЕНЬШЕ ЧЕМ ЗАПРОШЕНО
                    else
                    {
                        // A partial count still counts as full if it equals the intervals elapsed
                        // today; for example, at 09:00 with period 30 that is 18.
                        int max = (DateTime.Now.Hour * 60 + DateTime.Now.Minute) / period;
                        if (n == max)
                        {
                            // ЭТО ПОЛНЫЙ УЧАСТОК
                            nsAll++;
                        }
                    }
                }

                // The "full/total" text, for example "2/3", is written only when grid values are
                // on and the cells have the standard colWidth.
                if (GetTabIndex != TabType.LastAutoread && Config.Instance.DataAnalysisCbGridChecked && cellsWidth == colWidth)
                {
                    row.Cells[rusDate].Value = $"{nsAll}/{cnt}";
                }

                // ЗАЛИВАЕМ ЯЧЕЙКУ ЗЕЛЕНЫМ, ЕСЛИ ВСЕ УЧАСТКИ ПОЛНЫЕ
                if (nsAll == cnt)
                {
                    // lastDate tracks the latest date on which every feeder is full. With no
                    // feeders at all, nsAll equals cnt, so the date counts as full. kolFull rises
                    // once per full date here, not once per row.
                    lastDate = dt;

                    if (GetTabIndex != TabType.LastAutoread)
                    {
                        row.Cells[rusDate].Style.BackColor = Color.LightGreen;

                        if (dt == dt2)
                            endMonth++; // последний месяц/день СОВПАДАЕТ с датой периода
                        kolFull++;
                    }
                }
                // ЗАЛИВАЕМ ОРАНЖЕВЫМ, ЕСЛИ ВСЕ УЧАСТКИ П/П ИЛИ ПУСТЫЕ
                else if (GetTabIndex != TabType.LastAutoread && nsAll == 0)
                {
                    
                    // No full feeder on that date makes the cell orange-red and, through flRed,
                    // the idfiders cell too.
                    row.Cells[rusDate].Style.BackColor = Color.OrangeRed;
                    flRed = true;
                }
                // ЗАЛИВАЕМ ЖЁЛТЫМ, Есть и полные и неполные
                else if (GetTabIndex != TabType.LastAutoread)
                {
                    // A mix of full and non-full feeders is gold and marks the period as
                    // incomplete.
                    row.Cells[rusDate].Style.BackColor = Color.Gold;
                    flNoMonthFull = true; // месяц НЕ полный
                }

                // The partial count is derived as total − full − zero; for example, 5 feeders with
                // 2 full and 1 zero give 2 partial. Today's skipped feeders also land in that
                // partial figure.
                if (GetTabIndex != TabType.LastAutoread)
                    row.Cells[rusDate].ToolTipText = string.Format(CommonResource.txtAllFull, cnt, nsAll, cnt - nsAll - nsZero, nsZero);
            }

            if (GetTabIndex == TabType.LastAutoread)
            {
                if (lastDate != DateTime.MinValue)
                    row.Cells["last"].Value = lastDate.ToString();
                else
                    row.Cells["last"].Value = "-";

                string txt;
                double days = (DateTime.Now - lastDate).TotalDays;
                // Same age thresholds as in FillFiderRow_fast, but kolFull is incremented here
                // without a once-per-row guard.
                if (days <= 5)
                {
                    txt = CommonResource.less5daysAgo;
                    row.Cells["last"].Style.BackColor = Color.LightGreen;
                    kolFull++;
                }
                else if (days > 5 && days <= 30)
                {
                    txt = CommonResource.from5to30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Gold;
                }
                else
                {
                    txt = CommonResource.more30daysAgo;
                    row.Cells["last"].Style.BackColor = Color.Red;
                }

                row.Cells["last"].ToolTipText = $"{row.Cells["nameobject"].Value} ({(lastDate != DateTime.MinValue ? lastDate.ToString() : "-")}) / {txt}";
                // Unlike the feeder row, this tag holds only the id list and lastDate, with no
                // dirSource.
                row.Cells["last"].Tag = new object[] { idFiders, lastDate };
            }

            // ID ФИДЕРА - ЗАЛИВАЕМ ЖЕЛТЫМ, ЕСЛИ ХОТЯ БЫ ОДИН УЧАСТОК НЕ ПОЛНЫЙ
            if (flRed)
                row.Cells["idfiders"].Style.BackColor = Color.OrangeRed;
            else if (flNoMonthFull)
                row.Cells["idfiders"].Style.BackColor = Color.Gold;
            else
                row.Cells["idfiders"].Style.BackColor = Color.LightGreen;
        }
    }
}
