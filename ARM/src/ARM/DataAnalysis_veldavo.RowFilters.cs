/*
 * Loads journal events and script results into the event grid, filters rows in the analysis grids
 * by cell colours and checkbox settings, and exports the active grid to Excel. RefreshEvent_fast
 * fills GrdEvent, either one row at a time through FillFiderEvent or from one shared union query
 * through FillFiderEvent_fast, and then calls ShowRows for visibility and counts. RefreshGrid
 * reruns ShowRows on GrdGr, GrdGr30, GrdAutoread and GrdEvent, and calls RowsFilter for summary
 * counts when a colour filter is on. The isRefresh flag is set while RefreshEvent_fast runs and
 * makes RefreshGrid return at once. ShowEventDetRows filters GrdDetail through the cbFilter list
 * that UpdateEventFilter rebuilds, and EventsToExcell reloads GrdDetail for each tagged event cell
 * with its filters cleared for the duration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.WebSockets;
using System.Windows.Forms;
using System.IO;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System.Diagnostics;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Security.Policy;
using ARM.Properties;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using DataGridView = System.Windows.Forms.DataGridView;
using DataTable = System.Data.DataTable;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {
        private void RefreshEvent_fast()
        {
            // The try/finally resets isRefresh on every exit, including the early returns and any
            // exception, so RefreshGrid is not left blocked.
            try
            {
                isRefresh = true; //защита от зацикливания
                lbCountEvent.Visible = false;
                stsEvent.Visible = true;
                pbEvent.Visible = true;
                pbEvent.Value = 0;
                // This maximum covers only the preparation steps; the bar is reset to the row
                // count once loading starts.
                pbEvent.Maximum = 3;
                textKol2.Text = textKol3.Text = "";
                // PrepareGrid supplies the rows; with no rows there is nothing to load, so the
                // method stops before any query.
                PrepareGrid(GrdEvent);
                if (GrdEvent.Rows.Count == 0)
                {
                    pbEvent.Visible = false;
                    return;
                }

                //предупреждение, что времени требует много, если выбраны пересчет скриптов и выбран большой диапазон фидеров
                if (Config.Instance.DataAnalysisRecalcScripts && GrdEvent.Rows.Count > 30 &&
                    MessageBox.Show($"Обрана опція - Перерахунок скриптів!\r\nАналіз даних може виконуватись тривалий час!\r\nОбрано фідерів - {GrdEvent.Rows.Count}!\r\nПродовжити?",
                        "Увага", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // The user declined the long script recalculation, so the progress bar is
                    // hidden and nothing is loaded.
                    pbEvent.Visible = false;
                    return;
                }

                pbEvent.Value++;
                // DoEvents lets the progress bar repaint before the long work starts.
                Application.DoEvents();
                int colWidthCalc;
                // kolDays is the number of date columns: the MonthDiff result in monthly mode,
                // otherwise an inclusive day count, e.g. the 1st to the 10th gives 10.
                int kolDays = Config.Instance.DataAnalysisMonthly
                    ? MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date)
                    : (EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1;
                // Screen width minus 220 and the left panel, shared by the date columns, then
                // clamped to 5..colWidth; e.g. 1920 wide with a 300 panel and 10 days gives 1400 /
                // 10 = 140 before the cap.
                colWidthCalc = (Screen.AllScreens[0].Bounds.Width - 220 - sc.Panel1.Width) / kolDays;
                if (colWidthCalc > colWidth) colWidthCalc = colWidth;
                if (colWidthCalc < 5) colWidthCalc = 5;
                if (Config.Instance.DataAnalysisRecalcScripts) //при перерасчете скриптов обязательно нужно прописывать текущий датамодуль 
                {
                    ScriptFunc.dm = dm; //для выполнения функций в скриптах анализа данных
                    Func.dm = dm;
                    // Scripts run with "." set as the decimal separator.
                    MainVar.SetDecSeparator(".");
                }
                string qry = "";
                string idstr = "";
                pbEvent.Value = 0;
                // From here on, the bar advances once per grid row.
                pbEvent.Maximum = GrdEvent.Rows.Count;
                // For non-feeder nodes each row is loaded by its own call; a row with an empty
                // idfiders cell gets its feeder list from the tree node stored in its Tag.
                if (nodeTypeSelect.SelectedValue != "FIDER")
                {
                    foreach (DataGridViewRow row in GrdEvent.Rows)
                    {
                        pbEvent.Value++;
                        idstr = row.Cells["idfiders"].Value.ToString();
                        if (idstr == "") idstr = GetFiders((ViewTreeNode)row.Tag);
                        FillFiderEvent(row, idstr, colWidthCalc);
                    }
                }
                else
                {
                    // Feeder mode builds one comma list of distinct ids for a single query, e.g.
                    // rows with ids 5, 7, 5 give "5,7".
                    idstr = String.Join(",", GrdEvent.Rows.Cast<DataGridViewRow>().Select<DataGridViewRow, string>(r => r.Cells["idfiders"].Value.ToString()).Distinct());
                    // Placeholders: {0} is the database function prefix, {1} the id list, {2} and
                    // {3} the start and exclusive end dates. Only journal records with idsob >= 0
                    // are taken, and "order by 3" sorts by dt.
                    qry =
                    "(select {0}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, "+
					    " j.dt, {0}fGetSobDescr(j.idFiders, j.idsob, j.dt) as descr, {0}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode, "+
					    " f.idfiders FROM d_Jurnal j, t_fiders f WHERE j.idfiders=f.idfiders and j.idFiders in ({1}) and j.dt>={2} and j.dt<{3} and idsob>=0 order by 3) ";
                    if (useScript)
                    {
                        //если выбран пересчет скриптов - сначала выполняются для всех фидеров  обработка всех скриптов
                        if (Config.Instance.DataAnalysisRecalcScripts)
                        {
                            // Scripts are recalculated for every selected feeder before the union
                            // query runs, so the query reads freshly written t_script_result rows.
                            // The end bound is one month or one day past the end date, as in the
                            // query, because the range is half-open.
                            ScriptFunc.ExecuteScripts(idstr, EdDtStart.Value.Date,
                                Config.Instance.DataAnalysisMonthly ? EdDtEnd.Value.Date.AddMonths(1) : EdDtEnd.Value.Date.AddDays(1), null);
                        }

                        // Script results are appended with union all and tagged with gostcode
                        // -100, which sets them apart from journal events; the final order by 3
                        // sorts the merged set by date.
                        qry +=
                            "union all (select {0}fgetfiderpath(r.fider_ref, 0) as FiderPath, f.NameFider, r.dt, {0}fGetScriptErr(r.s_ref,r.res) as descr, -100 as gostcode, " +
                            "f.idfiders FROM t_script_result r, t_fiders f WHERE r.fider_ref=f.idfiders and r.fider_ref in ({1}) and r.dt>={2} and r.dt<{3} order by 3) order by 3";
                    }
                    string qry2 = qry;
                    string pt = MainVar.FuncPrefix;
                    string idstr2 = idstr;
                    object dt11 = MainVar.DateToDateFormat(EdDtStart.Value.Date);
                    // The upper bound is exclusive: in daily mode an end date of the 31st of a
                    // month becomes "dt < the 1st of the next month", so the whole last day is
                    // included.
                    object dt21 = MainVar.DateToDateFormat(Config.Instance.DataAnalysisMonthly ? EdDtEnd.Value.Date.AddMonths(1) : EdDtEnd.Value.Date.AddDays(1));
                    // The query has no literal braces, so string.Format fills only the four
                    // placeholders.
                    qry = string.Format(qry2, pt, idstr2, dt11, dt21);
                    // The result goes into the shared dsf dataset under the name "event", which
                    // FillFiderEvent_fast reads for every row.
                    dm.ExecQry(dsf, "event", qry);

                    // If dsf has no "event" table after the query, the rows are left unfilled and
                    // counting and column hiding are skipped.
                    if (!dsf.Tables.Contains("event"))
                    {
                        pbEvent.Visible = false;
                        return;
                    }

                    Application.DoEvents();
                    //вставка событий в строку фидера должна идти после получения всех дат
                    foreach (DataGridViewRow row in GrdEvent.Rows)
                    {
                        pbEvent.Value++;
                        Application.DoEvents();
                        FillFiderEvent_fast(row, dsf, colWidthCalc);
                    }
                }
                pbEvent.Visible = false;
                lbCountEvent.Visible = true;

                // ShowRows applies the cbFltEvent choice and returns the number of rows it leaves
                // visible.
                int kolstr = ShowRows(GrdEvent);
                lbCountEvent.Text = string.Format(Properties.CommonResource.txtSelect,
                    nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kolstr);
                GrdDetail.Rows.Clear();
                //задать видимость столбцов
                if (Config.Instance.SetColumnDataAnalysisEmptyPrint)
                {
                    // Only visible columns are checked; a column whose cells are all null or
                    // whitespace is hidden, and nothing here shows it again later.
                    foreach (DataGridViewColumn col in GrdEvent.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                    {
                        col.Visible = !GrdEvent.Rows.Cast<DataGridViewRow>()
                            .All(r => string.IsNullOrEmpty((r.Cells[col.Name].Value ?? "").ToString().Trim()));
                    }
                }

                // The return sits inside the try, so the finally block still clears isRefresh.
                return;
            }
            finally
            {
                isRefresh = false;
            }
        }
        private void RefreshGrid()
        {
            // While RefreshEvent_fast is running this does nothing, so filtering does not run on
            // half-filled grids.
            if (isRefresh) return;
            btRemoteReq.Visible = showBt;
            int kolstr2 = ShowRows(GrdGr);
            lbCountGr.Text = string.Format(Properties.CommonResource.txtSelect,
                nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kolstr2);
            // The remote request button stays hidden when the grid of the active tab has no
            // visible rows.
            if (GetTabIndex == TabType.Gr && kolstr2 == 0) btRemoteReq.Visible = false;
            kolstr2 = ShowRows(GrdGr30);
            lbCountGr30.Text = string.Format(Properties.CommonResource.txtSelect,
                nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kolstr2);
            if (GetTabIndex == TabType.Gr30 && kolstr2 == 0) btRemoteReq.Visible = false;
            kolstr2 = ShowRows(GrdAutoread);
            lbCountAutoread.Text = string.Format(Properties.CommonResource.txtSelect,
                nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kolstr2);
            if (GetTabIndex == TabType.Autoread && kolstr2 == 0) btRemoteReq.Visible = false;
            kolstr2 = ShowRows(GrdEvent);
            lbCountEvent.Text = string.Format(Properties.CommonResource.txtSelect,
                nodeTypeSelect.SelectedValue == "FIDER" ? Properties.CommonResource.cPoint1 : Properties.CommonResource.cObjects1, kolstr2);
            if (GetTabIndex == TabType.Event && kolstr2 == 0) btRemoteReq.Visible = false;
            // The summary labels are hidden first and are shown again only by RowsFilter.
            textKol4.Visible = textKol5.Visible = textKol6.Visible = false;
            // The dictionaries map colours to checked states; FirstOrDefault on a default pair
            // yields false, so this is true only when some non-empty colour is checked. Tabs
            // without a case, such as Event, get no summary.
            if (checkLocal.FirstOrDefault(x => x.Value && x.Key != Color.Empty).Value ||
               checkAnalysisLocal.FirstOrDefault(x => x.Value && x.Key != Color.Empty).Value)
                switch (GetTabIndex)
                {
                    case TabType.Gr:
                        RowsFilter(GrdGr);
                        break;
                    case TabType.Gr30:
                        RowsFilter(GrdGr30);
                        break;
                    case TabType.Autoread:
                        RowsFilter(GrdAutoread);
                        break;
                }
        }
        /// <summary>
        /// Counts the visible rows, the rows with at least one LightGreen date cell, and the rows
        /// whose last column is LightGreen, and shows each count with its share of visible rows as
        /// an integer percentage.
        /// </summary>
        private void RowsFilter(DataGridView grd)
        {
            int kol2 = 0; //для расчета отфильтрованных данных
            endMonthFiltr = 0;
            procEndDayFiltr = 0;
            //Нужно показывать и на последний день месяца и в среднем показатели
            int kol3 = 0;
            int proc3 = 0;
            textKol4.Visible = textKol5.Visible = textKol6.Visible = true;
            // kol2, the number of visible rows, is the base for both percentages.
            kol2 = grd.Rows.GetRowCount(DataGridViewElementStates.Visible);
            // Capitalises only the first letter of cPoint1 and adds the visible count.
            textKol4.Text = CommonResource.cPoint1.Substring(0, 1).ToUpper()
                            + CommonResource.cPoint1.Remove(0, 1)
                            + " (фільтр): " + kol2.ToString();
            foreach (DataGridViewRow r in grd.Rows)
            {
                if (r.Visible == false) continue;

                //посчитаем сколько данных попало в фильтр
                //Проход по ячейкам - день
                for (DateTime date = dtStartfilt; date <= dtEndfilt; date = (Config.Instance.DataAnalysisMonthly && GetTabIndex != TabType.LastAutoread ? date.AddMonths(1) : date.AddDays(1)))
                {
                    string col = date.ToString("dd.MM.yyyy");
                    if (r.Cells[col].Style.BackColor == Color.LightGreen)
                    {
                        kol3++;
                        break;
                    }
                }
                // The last grid column is read as the last-day column, which gives the "на
                // останній день" figure.
                if (r.Cells[grd.Columns.Count - 1].Style.BackColor == Color.LightGreen)
                {
                    endMonthFiltr++;
                }
            }

            if (endMonthFiltr > 0 && kol2 > 0)
                procEndDayFiltr = kolColumns > 0 && endMonthFiltr > 0 ?
                    (endMonthFiltr * 100) / kol2
                    : 0;
            if (kol3 > 0 && kol2 > 0)
                proc3 = kolColumns > 0 && kol2 > 0 ?
                    (kol3 * 100) / kol2
                    : 0;

            // The invariant culture keeps the number formatting the same whatever the user locale
            // is.
            textKol5.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "На останн. день: {0:#0} шт | {1:#0} %", endMonthFiltr, procEndDayFiltr);
            textKol6.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "За період: {0:#0} шт | {1:#0} %", kol3, proc3);
        }

        private int ShowRows(System.Windows.Forms.DataGridView grd)
        {
            // All rows are made visible first and the count starts at the full row total; each row
            // hidden below lowers it by one.
            int kolstr = grd.Rows.Count;
            foreach (DataGridViewRow r in grd.Rows)
            {
                r.Visible = true;
            }

            // The branch follows the active tab, not the grid passed in, so on the Event tab only
            // the cbFltEvent filter applies and the colour filters below are skipped.
            if (GetTabIndex == TabType.Event)
            {
                switch (cbFltEvent.SelectedIndex)
                {
                    case 0: //all
                        break;
                    case 1: //only critical
                        foreach (DataGridViewRow r in grd.Rows)
                        {
                            // Severity is read from the background colour of the idfiders cell:
                            // option 1 keeps only OrangeRed rows.
                            if (r.Cells["idfiders"].Style.BackColor != Color.OrangeRed)
                            {
                                r.Visible = false;
                                kolstr--;
                            }
                        }
                        break;
                    case 2: //only warning
                        foreach (DataGridViewRow r in grd.Rows)
                        {
                            // Option 2 keeps Gold rows and also OrangeRed ones.
                            if (r.Cells["idfiders"].Style.BackColor != Color.Gold
                                && r.Cells["idfiders"].Style.BackColor != Color.OrangeRed)
                            {
                                r.Visible = false;
                                kolstr--;
                            }
                        }
                        break;
                    case 3: //without script
                        foreach (DataGridViewRow r in grd.Rows)
                        {
                            // Option 3 keeps only rows whose haveScript cell is "1".
                            if (r.Cells["haveScript"].Value.ToString() != "1")
                            {
                                r.Visible = false;
                                kolstr--;
                            }
                        }
                        break;
                    default:
                        break;
                }
                return kolstr;
            }

            //фильтры по ячейкам в форме анализа данных
            if (checkLocal.FirstOrDefault(x => x.Value && x.Key != Color.Empty).Value)
            {
                bool rowV = true;
                foreach (DataGridViewRow r in grd.Rows)
                {
                    //Проход по ячейкам - день
                    for (DateTime date = dtStartfilt; date <= dtEndfilt; date = (Config.Instance.DataAnalysisMonthly && GetTabIndex != TabType.LastAutoread ? date.AddMonths(1) : date.AddDays(1)))
                    {
                        string col = date.ToString("dd.MM.yyyy");
                        TextAndImageCell cell = r.Cells[col] as TextAndImageCell;
                        //анализируем цвета фона ячейки
                        if (checkLocal.Where(x => x.Key == cell.BackgroundExt).FirstOrDefault().Value)
                        {
                            rowV = false;
                            break;
                        }

                        if (cell.BackgroundExt == Color.Empty && checkLocal.FirstOrDefault(x => x.Value && x.Key == Color.White).Value)
                        {
                            rowV = false;
                            break;
                        }
                    }
                    if (rowV == true)
                    {
                        r.Visible = false;
                        kolstr--;
                    }

                    // The flag is reset so each row starts out assumed hidden.
                    rowV = true;
                }
            }

            //фильтры для экрана - проверка данных с учетом входимости ячеек в ПУ
            if (checkAnalysisLocal.FirstOrDefault(x => x.Value && x.Key != Color.Empty).Value)
            {
                bool filtrInPYK = false; //флаг, что есть отключенные фильтром ячейки
                bool showBlue = false; //флаг, что выбран фильтр Violet
                bool showLightGray = false; //флаг, что выбран фильтр LightGray
                bool isDgv2049_156 = true; //флаг, что строка не полностью в 2049(156) контроллере
                bool isActive = true; //флаг, что строка не полностью неактивная

                using (var kek = checkAnalysisLocal.GetEnumerator())
                {
                    while (kek.MoveNext())
                    {
                        // Only the Violet and LightGray entries set these flags; other colours act
                        // only through the per-row check below.
                        if (kek.Current.Key == Color.Violet && kek.Current.Value == true) showBlue = true;
                        if (kek.Current.Key == Color.LightGray && kek.Current.Value == true) showLightGray = true;
                    }
                    foreach (DataGridViewRow r in grd.Rows)
                    {
                        using (var item2 = checkAnalysisLocal.GetEnumerator())
                        {
                            while (item2.MoveNext())
                            {
                                // A row whose idfiders colour is present in the dictionary but
                                // unchecked is marked for hiding.
                                if (item2.Current.Key == r.Cells["idfiders"].Style.BackColor && item2.Current.Value == false)
                                    filtrInPYK = true;
                            }
                        }
                        if (r.Cells["idports"].Value.ToString() == "0")
                            isDgv2049_156 = false;
                        if (r.Cells["isactive"].Value.ToString() == "0")
                            isActive = false;

                        if (filtrInPYK == true) //исключаем строку как только встречается отключенный фильтр
                        {
                            r.Visible = false;
                            kolstr--;
                        }
                        else if (showBlue & showLightGray) //выбраны оба фильтра
                        {
                            // Since & binds tighter than &&, with both filters chosen a row is
                            // hidden only when idports is not "0" and isactive is not "0".
                            if (isDgv2049_156 & showBlue && showLightGray & isActive)
                            {
                                r.Visible = false;
                                kolstr--;
                            }
                        }
                        else if (showBlue | showLightGray) //выбран один из фильтров
                        {
                            // With one filter chosen: Violet alone hides rows whose idports is not
                            // "0", and LightGray alone hides rows whose isactive is not "0".
                            if (isDgv2049_156 & showBlue || showLightGray & isActive)
                            {
                                r.Visible = false;
                                kolstr--;
                            }
                        }
                        filtrInPYK = false;
                        // The per-row flags are reset so the next row is judged on its own cells.
                        isDgv2049_156 = isActive = true;
                    }
                }
            }

            return kolstr;
        }

        private void UpdateEventFilter()
        {
            // needFilterRefresh stays false while the list is cleared and refilled, because that
            // can change the selected index.
            needFilterRefresh = false;
            int prevIdx = cbFilter.SelectedIndex;
            cbFilter.Items.Clear();
            cbFilter.Items.Add(CommonResource.cbAllEv);
            // Item 0 means all events; after it come the distinct non-blank descriptions from
            // GrdDetail, in grid order.
            cbFilter.Items.AddRange(GrdDetail.Rows.Cast<DataGridViewRow>().Where(r => !string.IsNullOrEmpty((r.Cells["colDescr"].Value ?? "").ToString().Trim())).Select(r => r.Cells["colDescr"].Value).Distinct().ToArray());
            // The old index is kept by position, so if the list changed it can point to a
            // different description; an out-of-range index falls back to 0.
            if (prevIdx < 0 || prevIdx >= cbFilter.Items.Count) cbFilter.SelectedIndex = 0;
            else
                cbFilter.SelectedIndex = prevIdx;
            needFilterRefresh = true;
        }

        private void ShowEventDetRows()
        {
            // The filter list is rebuilt from the current detail rows before they are filtered.
            UpdateEventFilter();
            List<string> descritArr = new List<string>();
            foreach (DataGridViewRow r in GrdDetail.Rows)
            {
                string str = r.Cells["colDescr"].Value.ToString().Trim();
                if (cbFilter.SelectedIndex == 0)
                    r.Visible = true;
                else r.Visible = (cbFilter.Text == str);
                if (r.Visible == true && cbDelDuplicates.Checked)
                {
                    // With duplicate removal on, only the first visible row for each description
                    // stays shown, in grid order.
                    if (!descritArr.Contains(str))
                        descritArr.Add(str);
                    else r.Visible = false;
                }

                //анализ для показа только критичных событий согласно ГОСТ
                if (r.Visible == true && cbCritical.Checked)
                {
                    // Critical mode keeps only rows whose GOST code is present in CodeArr; an
                    // empty code hides the row.
                    if (r.Cells["colGostCode"].Value.ToString() == "" ||
                        Array.IndexOf(CodeArr, int.Parse(r.Cells["colGostCode"].Value.ToString())) < 0)
                    {
                        r.Visible = false;
                    }
                }
                //анализ для показа только событий, которые отмечены в скриптах
                try
                {
                    // Script mode keeps only rows whose code is at index 0 of CodeArr; codes that
                    // fail to parse reach the catch and hide the row.
                    if (r.Visible == true && cbScript.Checked && Array.IndexOf(CodeArr, int.Parse(r.Cells["colGostCode"].Value.ToString())) != 0)
                    {
                        r.Visible = false;
                    }
                }
                catch (Exception)
                {
                    r.Visible = false;
                }
            }
        }
        private void ToExcel()
        {
            using (SaveFileDialog saveFD = new SaveFileDialog())
            {
                //используем для имени excel файла стандартизированный путь с датами и именем таблицы
                Dictionary<int, string> months = new Dictionary<int, string>()
                {
                    {1, "січня" },
                    {2, "лютого" },
                    {3, "березня" },
                    {4, "квітня" },
                    {5, "травня" },
                    {6, "червня" },
                    {7, "липня" },
                    {8, "серпня" },
                    {9, "вересня" },
                    {10, "жовтня" },
                    {11, "листопада" },
                    {12, "грудня" }
                };
                DateTime startDate = EdDtStart.Value.Date;
                DateTime endDate = EdDtEnd.Value.Date;
                string fileName;
                // One day gives "за" with the day, month name and year; the same month gives "з 3
                // по 9" followed by the month and year; any wider range uses two dd.MM.yyyy dates.
                if (startDate == endDate)
                {
                    fileName = $"АПД-{TC.SelectedPage.Text} за {startDate.Day} {months[startDate.Month]} {startDate.Year}.xlsx";
                }
                else if (startDate.Month == endDate.Month && startDate.Year == endDate.Year)
                {
                    fileName = $"АПД-{TC.SelectedPage.Text} з {startDate.Day} по {endDate.Day} {months[startDate.Month]} {startDate.Year}.xlsx";
                }
                else
                {
                    fileName = $"АПД-{TC.SelectedPage.Text} з {startDate:dd.MM.yyyy} по {endDate:dd.MM.yyyy}.xlsx";
                }

                // The name is kept in the page Tag only the first time, so later exports from the
                // same tab offer that first name even if the dates changed.
                if (TC.SelectedPage.Tag == null) TC.SelectedPage.Tag = fileName;
                saveFD.Filter = "Excel файли (*.xlsx)|*.xlsx";
                saveFD.Title = "Зберегти як Excel файл";
                saveFD.FileName = TC.SelectedPage.Tag.ToString();
                if (saveFD.ShowDialog() == DialogResult.OK)
                {
                    string filepath = saveFD.FileName;
                    // Grid tabs export their grid directly; the Event tab goes through
                    // EventsToExcell because its detail rows are loaded one cell at a time.
                    switch (GetTabIndex)
                    {
                        case TabType.Gr:
                            ExportToExcellEPP(GrdGr, filepath);
                            break;
                        case TabType.Gr30:
                            ExportToExcellEPP(GrdGr30, filepath);
                            break;
                        case TabType.Autoread:
                            ExportToExcellEPP(GrdAutoread, filepath);
                            break;
                        case TabType.LastAutoread:
                            ExportToExcellEPP(GrdLastAutoread, filepath);
                            break;
                        case TabType.Event:
                            EventsToExcell(filepath);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Exports the detail rows of every tagged event cell, with the critical, duplicate and
        /// description filters cleared during the export and the two checkboxes restored
        /// afterwards.
        /// </summary>
        public void EventsToExcell(string filePath)
        {
            // Without columns in either grid there is nothing to export.
            if (GrdEvent.Columns.Count == 0 || GrdDetail.Columns.Count == 0)
                return;
            bool critical = cbCritical.Checked;
            bool duplicates = cbDelDuplicates.Checked;
            // These boxes are cleared while their handlers are still attached, so cbCritical's
            // handler runs for that change; the handlers for cbCritical and cbScript are detached
            // afterwards until the finally block.
            cbCritical.Checked = false;
            cbDelDuplicates.Checked = false;
            cbFilter.SelectedIndex = 0;
            cbCritical.CheckedChanged -= cbCritical_CheckedChanged;
            cbScript.CheckedChanged -= cbScript_CheckedChanged;
            needFilterRefresh = false;
            try
            {
                // The visible GrdDetail columns are fixed once, so every exported row has the same
                // width as the header row.
                var visibleCols = GrdDetail.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
                var exportRows = new List<object[]>();
                foreach (DataGridViewRow top in GrdEvent.Rows)
                {
                    // Only cells with a Tag carry events.
                    foreach (var cell in top.Cells.Cast<DataGridViewCell>().Where(c => c.Tag != null))
                    {
                        // Making a tagged cell current and running the selection handler reloads
                        // GrdDetail for that cell, so the rows read next belong to it. This is why
                        // the filters are cleared beforehand.
                        GrdEvent.CurrentCell = cell;
                        // Making a tagged cell current and running the selection handler reloads
                        // GrdDetail for that cell, so the rows read next belong to it; this is why
                        // the filters are cleared beforehand.
                        GrdEvent_SelectionChanged(GrdEvent, EventArgs.Empty);
                        foreach (DataGridViewRow row in GrdDetail.Rows)
                        {
                            var data = new object[visibleCols.Count];
                            for (int i = 0; i < visibleCols.Count; i++)
                            {
                                var value = row.Cells[visibleCols[i].Index].Value;
                                // Dates are written as dd.MM.yyyy HH:mm text and nulls as empty
                                // strings.
                                if (value is DateTime dt)
                                    data[i] = dt.ToString("dd.MM.yyyy HH:mm");
                                else
                                    data[i] = value ?? "";
                            }

                            exportRows.Add(data);
                        }
                    }
                }

                using (var package = new ExcelPackage())
                {
                    var ws = package.Workbook.Worksheets.Add("Events");
                    for (int i = 0; i < visibleCols.Count; i++)
                        ws.Cells[1, i + 1].Value = string.IsNullOrEmpty(visibleCols[i].ToolTipText) ? visibleCols[i].HeaderText : visibleCols[i].ToolTipText;
                    // Data rows start at A2, just under the header.
                    ws.Cells["A2"].LoadFromArrays(exportRows);
                    ws.Cells[ws.Dimension.Address].AutoFitColumns();
                    // Thin borders go around every cell of the used range, header included.
                    var borderCell = ws.Cells[ws.Dimension.Address];
                    borderCell.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    borderCell.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                    borderCell.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    borderCell.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    package.SaveAs(new FileInfo(filePath));
                    // The saved file is opened with its default associated program.
                    Process.Start(new ProcessStartInfo { FileName = filePath, UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                // Any error during the export is shown to the user, and the finally block still
                // restores the filters.
                MessageBox.Show("Помилка експорту: " + ex.Message, "Помилка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The saved checkbox states come back before the handlers are reattached, so the
                // restore does not run those handlers.
                cbCritical.Checked = critical;
                cbDelDuplicates.Checked = duplicates;
                cbCritical.CheckedChanged += cbCritical_CheckedChanged;
                cbScript.CheckedChanged += cbScript_CheckedChanged;
                needFilterRefresh = true;
            }
        }
    }
}
