/*
 * Rebuilds the balance view for the node selected in viewFRP's tree. RefreshGrid collects the
 * report type codes and the ids under that node, runs one aggregating SQL query into the
 * "tblResult" table of ds, and lays out columns in grdBalance (with a header grid grdH above it
 * when forecasts are shown per date). It then hands filling to doGrd or doGrdNotFull, trims unused
 * level columns and restarts the auto-refresh timer. colAllStart and colDatesStart are fields
 * shared with the fill code, and RemoveEmptyColumns relies on colAllStart staying in step with
 * removed columns. addToDicDR collects distinct date-range codes per object id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using ZedGraph;
using System.Diagnostics.Tracing;

namespace ARM
{
    public partial class fViewBalanceRP : fBaseViewForm
    {

        /// <summary>
        /// метод обновит информацию в таблице
        /// </summary>
        /// 
        private void RefreshGrid()
        {
            // Any open details window is closed first, since the rows it was opened from are about
            // to be cleared.
            if (!detailsForm.IsDisposed)
            {
                detailsForm.Close();

            }

            // The timer stays stopped during the rebuild and is restarted at the end only when
            // cbAuto is checked; the early return after a failed query leaves it stopped.
            RefreshTimer.Stop();

            getListSource();

            // Both are filled again from scratch: doPrepList appends ids to sIdFiders on each
            // call.
            sIdFiders = "";
            countRec = 0;

            // Default report type codes 1..4, used as they are when no data source is selected;
            // sReq becomes "1,2,3,4".
            List<int> lsReq = new List<int>() { 1, 2, 3, 4 };
            string sReq = string.Join(",", lsReq.Select(x => x.ToString()).ToList().ToArray());

            // идентификаторы типов отчетов строятся прибавлением идентификатора отчета к идентификатору источника
            // проверка: выбраны ли какие-то источники данных?
            List<int> lReq = new List<int>();
            List<int> lDS = new List<int>();
            lDS = cbSource.DataSourcesList;
            // -1 in the selection stands for all sources, so the full source list replaces it.
            if (lDS.Contains(-1)) { lDS = cbSource.AllDataSourcesList; }
            if (lDS.Count > 0)
            {
                foreach (int ds in lDS)
                {
                    foreach (int x in lsReq.ToArray())
                    {
                        // Each code is source id plus report offset, e.g. sources 100 and 200 give
                        // 101..104 and 201..204; duplicates are skipped.
                        int tReq = ds + x;
                        if (!(lReq.Contains(tReq))) { lReq.Add(tReq); }
                    }
                }
            }
            if (lReq.Any()) // если выбраы источники - записываем их идентификаторы в переменные для выборки
            {
                lsReq = lReq;
                sReq = string.Join(",", lReq.Select(x => x.ToString()).ToList().ToArray());
            }

            // For period index 0 the range is a single day, so the end date is forced to the start
            // date.
            if (cbPeriodPotr.SelectedIndex == 0)
            {
                dtPotrEnd.Value = dtPotrBeg.Value;
            }
            string where_dt1 = GetWhereDt(dtPotrBeg.Value.Date);
            // The end bound is the day after the end date, because the query uses dt < this value;
            // e.g. 01.03–03.03 covers dt >= 01.03 and dt < 04.03.
            string where_dt2 = GetWhereDt(dtPotrEnd.Value.Date.AddDays(1));
            // Values are divided by kf in SQL, so rbMW divides sums by 1000.
            int kf = rbMW.Checked ? 1000 : 1;
            bool usePr = cbUsePred.Checked;
            grdH.Rows.Clear();
            grdH.Columns.Clear();
            grdBalance.Rows.Clear();
            grdBalance.Columns.Clear();
            grdH.AutoGenerateColumns = false;
            grdBalance.AutoGenerateColumns = false;

            // ищем с 1 уровня и т.д.
            string sql = "";
            int a = 0;
            // If the node name is not a number (or nothing is selected) the parse fails silently
            // and a stays 0.
            try { a = int.Parse(viewFRP.trvCalcData.SelectedNode.Name); }
            catch (Exception)
            {
            }
            sql = string.Format("SELECT * FROM {0}fgetnodefidersid({1})",MainVar.FuncPrefix,a);
            selNodeFider = dm.GetNumberNE(sql);
            doPrepList(selNodeFider, where_dt1, where_dt2, 0);
            // doPrepList always appends at least the node itself, so sIdFiders starts with a comma.
            sIdFiders = sIdFiders.Substring(1);

            // Empty pieces and repeated ids are dropped; the same unique list is kept both as a
            // string for SQL and as listIdFiders for the fill methods.
            string[] arSql = sIdFiders.Split(',').Where((s) => s != "").Distinct().ToArray();
            sIdFiders = string.Join(",", arSql); // уникальные объекты
            listIdFiders = arSql.ToList();

            string sqlQry1 = "";
            // Without cbUseDt the date column is wrapped in max(...), so one row per object and
            // dr; with it, rows are split by the date grouping. Sums are rounded to 6 decimals
            // with a cast chosen by cDB_TYPE, then divided by kf. A non-zero cbFullD adds the
            // rcode filter, and dts is put first in ORDER BY for cbUseDt or period indexes 1 and
            // 6.
            sqlQry1 = string.Format(" \r\nSELECT d.* FROM \r\n(\r\n\tSELECT gr.idfiders, tf.namefider  as namefider, dr as drs, {1}{2}{3} as dts, {4}/{11} as real_val, max(rcode) as rcode, dr, count(ind) as kolRec{12}\r\n\tFROM d_gr30 gr, t_fiders tf\r\n\tWHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({5}) AND dt >= {6} AND dt < {7} AND dr in ({8}){13}\r\n\tGROUP BY {9} gr.idfiders, tf.namefider, dr\r\n) d\r\nORDER BY {10} idfiders, dr"
                , MainVar.FuncPrefix
                , cbUseDt.Checked ? string.Empty : "max("
                , GetColumnDt()
                , cbUseDt.Checked ? string.Empty : ")"
                , MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", MainFieldName) : string.Format("cast(round(sum({0}), 6) as double precision)", MainFieldName)
                , sIdFiders
                , where_dt1
                , where_dt2
                , sReq
                , GetGroupByDt()
                , cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? "dts," : string.Empty
                , kf
                , usePr ? MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(gr.pr_val), 15, 6) as float)/{0} as pr_val ", kf) : string.Format(", cast(round(sum(gr.pr_val), 6) as double precision)/{0} as pr_val ", kf) : " "
                , cbFullD.SelectedIndex == 0 ? " " : " and rcode not in (110, 201, 202) " // надежнось данных
            );
            // On query failure the grids stay empty and nothing below runs.
            if (!dm.ExecQry(ds, "tblResult", sqlQry1))
            {
                return;
            }
            grdH.Visible = cbUsePred.Checked;
            DataGridViewCellStyle h = grdH.ColumnHeadersDefaultCellStyle; DataGridViewCellStyle b = grdBalance.ColumnHeadersDefaultCellStyle;
            const DataGridViewContentAlignment c = DataGridViewContentAlignment.MiddleCenter;
            h.Alignment = b.Alignment = c;
            // The width handler is detached while date columns are built and reattached at the
            // end, so it does not fire for every added column.
            if (cbUseDt.Checked) { grdH.ColumnWidthChanged -= grdH_ColumnWidthChanged; }

            nLev = int.Parse(numLevel.Value.ToString());
            // A level count of 0 means up to 20 levels.
            nLev = nLev == 0 ? 20 : nLev;
            // о с н о в н а я   т а к б л и ц а
            if (!cbUseDt.Checked)
            {
                // Non-date layout: one row per object with level columns, dr, total and optional
                // forecast; grdH is not used.
                grdH.Visible = false;
                // объекты - столбцы
                for (int i = 1; i <= nLev; i++)
                {
                    grdBalance.Columns.Add("col" + i.ToString(), Properties.CommonResource.cLevel + " " + i.ToString());
                    grdBalance.Columns["col" + i.ToString()].Width = 150;
                    grdBalance.Columns["col" + i.ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    grdBalance.Columns["col" + i.ToString()].Resizable = DataGridViewTriState.True;
                }

                grdBalance.Columns.Add("dr", Properties.CommonResource.cDr);
                grdBalance.Columns["dr"].Width = 100;
                grdBalance.Columns["dr"].Resizable = DataGridViewTriState.True;
                grdBalance.Columns.Add("val", Properties.CommonResource.cConsumptionE);
                grdBalance.Columns["val"].Width = 100;
                grdBalance.Columns["val"].Resizable = DataGridViewTriState.True;

                if (cbUsePred.Checked)
                {
                    grdBalance.Columns.Add("valp", Properties.CommonResource.cForecast);
                    grdBalance.Columns["valp"].Width = 100;
                    grdBalance.Columns["valp"].Resizable = DataGridViewTriState.True;

                }

            }

            // With nLev = 5, level columns take indexes 0..4, dr 5, val 6, valp 7 when shown;
            // colAllStart is then 6 (the val column) in both cases and colDatesStart is 8 with
            // forecast or 7 without.
            colDatesStart = cbUsePred.Checked ? nLev + 3 : nLev + 2;
            colAllStart = cbUsePred.Checked ? colDatesStart - 2 : colDatesStart - 1;
            // Date layout: one value column per day (two with forecast) after the fixed columns.
            if (cbUseDt.Checked)
            {
                if (!cbUsePred.Checked)
                {
                    for (int i = 1; i <= nLev; i++)
                    {
                        grdBalance.Columns.Add("col" + i.ToString(), Properties.CommonResource.cLevel + " " + i.ToString());
                        grdBalance.Columns["col" + i.ToString()].Width = 200;
                        grdBalance.Columns["col" + i.ToString()].SortMode = DataGridViewColumnSortMode.NotSortable;
                        grdBalance.Columns["col" + i.ToString()].Resizable = DataGridViewTriState.True;
                    }

                    grdBalance.Columns.Add("dr", Properties.CommonResource.cDr);
                    grdBalance.Columns["dr"].Width = 100;
                    grdBalance.Columns["dr"].SortMode = DataGridViewColumnSortMode.NotSortable;
                    grdBalance.Columns["dr"].Resizable = DataGridViewTriState.True;
                    grdBalance.Columns.Add("val", Properties.CommonResource.cConsumptionE);
                    grdBalance.Columns["val"].Width = 100;
                    grdBalance.Columns["val"].SortMode = DataGridViewColumnSortMode.NotSortable;
                    grdBalance.Columns["val"].Resizable = cbUsePred.Checked ? DataGridViewTriState.False : DataGridViewTriState.True;

                    // Each day column is named "<date>_val" in cDT format, so the fill code can
                    // find it by date.
                    for (DateTime d = dtPotrBeg.Value.Date; d <= dtPotrEnd.Value.Date; d = d.AddDays(1))
                    {
                        string h1Val = string.Format("{0}", d.ToString(MainVar.cDT));
                        string bVal = string.Format("{0}_{1}", d.ToString(MainVar.cDT), "val");
                        grdBalance.Columns.Add(bVal, h1Val);
                        grdBalance.Columns[bVal].Width = 100;
                        grdBalance.Columns[bVal].SortMode = DataGridViewColumnSortMode.NotSortable;
                        grdBalance.Columns[bVal].Resizable = cbUsePred.Checked ? DataGridViewTriState.False : DataGridViewTriState.True;
                    }
                }

                // With forecast, grdH acts as a header row above grdBalance: widths are matched
                // column by column, and balance columns are made non-resizable to keep them lined
                // up.
                if (cbUsePred.Checked)
                {
                    for (int i = 1; i <= nLev; i++)
                    {
                        // Each 200-wide h column sits over a 200-wide level column of grdBalance.
                        grdH.Columns.Add("h" + i.ToString(), Properties.CommonResource.sRP);

                        grdBalance.Columns.Add("col" + i.ToString(), Properties.CommonResource.cLevel + " " + i.ToString());

                        grdH.Columns["h" + i.ToString()].Width = 200;
                        grdBalance.Columns["col" + i.ToString()].Width = 200;
                        grdBalance.Columns["col" + i.ToString()].Resizable = DataGridViewTriState.False;

                        grdH.Columns["h" + i.ToString()].SortMode = DataGridViewColumnSortMode.NotSortable;
                        grdBalance.Columns["col" + i.ToString()].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    grdH.Columns.Add("drh", "");
                    grdH.Columns["drh"].Width = 100;
                    grdH.Columns["drh"].SortMode = DataGridViewColumnSortMode.NotSortable;

                    grdBalance.Columns.Add("dr", Properties.CommonResource.cDr);
                    grdBalance.Columns["dr"].Width = 100;
                    grdBalance.Columns["dr"].SortMode = DataGridViewColumnSortMode.NotSortable;
                    // valh is 200 wide to span val and valp, 100 each.
                    grdH.Columns.Add("valh", Properties.CommonResource.cTotal);
                    grdH.Columns["valh"].Width = 200;
                    grdH.Columns["valh"].SortMode = DataGridViewColumnSortMode.NotSortable;

                    grdBalance.Columns.Add("val", Properties.CommonResource.cConsumptionE);
                    grdBalance.Columns["val"].Width = 100;
                    grdBalance.Columns["val"].SortMode = DataGridViewColumnSortMode.NotSortable;
                    grdBalance.Columns["val"].Resizable = DataGridViewTriState.False;
                    grdBalance.Columns.Add("valp", Properties.CommonResource.cForecast);
                    grdBalance.Columns["valp"].Width = 100;
                    grdBalance.Columns["valp"].SortMode = DataGridViewColumnSortMode.NotSortable;
                    grdBalance.Columns["valp"].Resizable = DataGridViewTriState.False;


                    // Each day gives one grdH column 200 wide over two grdBalance columns,
                    // "<date>_val" and "<date>_valp", 100 each.
                    for (DateTime d = dtPotrBeg.Value.Date; d <= dtPotrEnd.Value.Date; d = d.AddDays(1))
                    {
                        string bVal = string.Format("{0}_{1}", d.ToString(MainVar.cDT), "val");
                        string h1Val = string.Format("{0}", d.ToString(MainVar.cDT));
                        grdH.Columns.Add(bVal, h1Val);
                        grdH.Columns[bVal].Width = cbUsePred.Checked ? 200 : 100;
                        grdH.Columns[bVal].SortMode = DataGridViewColumnSortMode.NotSortable;

                        grdBalance.Columns.Add(bVal, Properties.CommonResource.cConsumptionE);
                        grdBalance.Columns[bVal].Width = 100;
                        grdBalance.Columns[bVal].Resizable = DataGridViewTriState.False;
                        grdBalance.Columns[bVal].SortMode = DataGridViewColumnSortMode.NotSortable;

                        bVal = string.Format("{0}_{1}", d.ToString(MainVar.cDT), "valp");
                        grdBalance.Columns.Add(bVal, Properties.CommonResource.cForecast);
                        grdBalance.Columns[bVal].Width = 100;
                        grdBalance.Columns[bVal].Resizable = DataGridViewTriState.False;
                        grdBalance.Columns[bVal].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // если показываем группами, то добавим колонку для прокрутки заголовка
                    if (cbPeriodPotr.SelectedIndex != 0)
                    {
                        // An extra column as wide as the vertical scrollbar keeps grdH aligned
                        // with grdBalance when the latter shows a scrollbar.
                        grdH.Columns.Add("ForScroll", string.Empty);
                        grdH.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;
                        // Any failure while measuring is ignored and leaves the default
                        // visibility.
                        try { grdH.Columns["ForScroll"].Visible = grdBalance.PreferredSize.Width - SystemInformation.VerticalScrollBarWidth >= grdBalance.Width; } catch { }

                        grdBalance.Columns.Add("ForScroll", string.Empty);
                        grdBalance.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;

                        grdH.Columns["ForScroll"].Width = grdBalance.Columns["ForScroll"].Width;
                        // Both scroll columns share width and visibility so the two grids stay
                        // aligned.
                        grdBalance.Columns["ForScroll"].Visible = grdH.Columns["ForScroll"].Visible;
                    }
                }
            }

            // The handler is called once by hand with grdH's last column so widths are synced
            // right after the layout is built.
            if (cbUseDt.Checked && grdH.Columns.Count > 0) { grdH.ColumnWidthChanged += grdH_ColumnWidthChanged; grdH_ColumnWidthChanged(grdH, new DataGridViewColumnEventArgs(grdH.Columns[grdH.Columns.Count - 1])); }
            // считаем и отображаем рекурсивно по всем источникам данных
            dicDR.Clear();
            // The date-code dictionaries and level counters are reset before the fill methods run.
            dicDRforGR.Clear();
            maxLastLevel = 1;
            lastLevel = 0;
            // Index 0 of cbFullD fills with doGrd; any other index uses doGrdNotFull and later
            // hides empty level columns.
            if (cbFullD.SelectedIndex == 0)
            {
                // With source checking on, the fill runs once per selected source, skipping -1;
                // otherwise once with source 0, always from level 1.
                if (isCheckSource) { foreach (int sourceID in selSource) { if (sourceID != -1) { doGrd(selNodeFider, 1, listIdFiders, sourceID, 0, 0); } } } else { doGrd(selNodeFider, 1, listIdFiders, 0, 0, 0); }
            }
            else
            {
                if (isCheckSource)
                { foreach (int sourceID in selSource) { if (sourceID != -1) { doGrdNotFull(selNodeFider, 1, listIdFiders, sourceID, 0, 0); } } }
                else
                { doGrdNotFull(selNodeFider, 1, listIdFiders, 0, 0, 0); }
            }

            // Level columns deeper than maxLastLevel are dropped; with nLev 20 and maxLastLevel 3,
            // col4..col20 are removed.
            if (maxLastLevel < nLev)
                for (int i = maxLastLevel + 1; i <= nLev; i++)
                {
                    try
                    {
                        // colAllStart is decremented with each removed level column so it keeps
                        // pointing at the val column.
                        grdBalance.Columns.Remove("col" + i.ToString());
                        colAllStart--;
                        // In layouts without grdH level columns this throws after the grdBalance
                        // column is already gone; the exception is swallowed and the decrement
                        // stays.
                        grdH.Columns.Remove("h" + i.ToString());
                    }
                    catch (Exception)
                    {
                    }
                }
            // убираем пустые колонки
            if (cbFullD.SelectedIndex != 0) RemoveEmptyColumns();

            // Selects the cell in column 1 of the first row, so at least two columns are needed.
            if (grdBalance.RowCount > 0 && grdBalance.ColumnCount > 1)
            {
                grdBalance[1, 0].Selected = true;
            }

            if (cbAuto.Checked)
                RefreshTimer.Start();

        }
        /// <summary>
        /// Hides level columns in which every cell is null or empty; the loop stops before
        /// colAllStart - 1 (the dr column), e.g. with colAllStart 6 it checks columns 0..4 only.
        /// </summary>
        private void RemoveEmptyColumns() // убираем пустые колонки в таблице
        {
            int firstColumnCellWithValue = -1; int LastRow = grdBalance.Rows.Count - 1;
            for (int col = 0; col < colAllStart - 1; col++)
            {
                // Reset per column; it only serves as a flag for "some cell has a value".
                firstColumnCellWithValue = -1;
                for (int row = 0; row <= LastRow; row++)
                {
                    if (grdBalance.Rows[row].Cells[col].Value != null && !string.IsNullOrEmpty(grdBalance.Rows[row].Cells[col].Value.ToString()))
                    {
                        firstColumnCellWithValue = col; break;
                    }
                }
                try
                {
                    // A column is hidden, not removed, so column indexes used elsewhere stay
                    // valid.
                    if (firstColumnCellWithValue == -1)
                    {
                        grdBalance.Columns[col].Visible = false;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// метод заполнит словарь кодами дат
        /// </summary>
        private void addToDicDR(Dictionary<int, List<int>> dic, int fidID, int fdr)
        {
            // Keeps a distinct list of dr codes per object id, e.g. calls (5,101), (5,102),
            // (5,101) give {5: [101, 102]}.
            List<int> lTmp = new List<int>();
            // First code for an id creates its list.
            if (dic.Count == 0 || !dic.ContainsKey(fidID))
            {
                lTmp.Add(fdr);
                dic.Add(fidID, lTmp);
                return;
            }
            if (dic.ContainsKey(fidID))
            {
                lTmp = dic[fidID];
                // A code already in the list is not added again.
                if (!(lTmp.Contains(fdr)))
                {
                    lTmp.Add(fdr);
                    dic[fidID] = lTmp;
                }
            }

        }
    }
}
