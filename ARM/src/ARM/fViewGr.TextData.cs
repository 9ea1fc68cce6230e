/*
 * Rebuilds the daily table of interval values for the selected fiders. It first builds SQL date
 * filters and an interval query. It then lays out four stacked grids: gridSutHeaders (path, point
 * and channel rows), gridSutHeaders2 (dates), gridSutHeaders3 (serial or code per date) and
 * gridSut (one row per time slot). Column names of the form idnode_channel_date, with suffix h, s,
 * v, p, dif or dif_p, are the shared key: the header code creates them, and the fill, 00:00
 * reading, 25th-hour and total steps find cells by them. Columns must exist before values are
 * placed, and totals are read from grid cells only after all values are in.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    {
        /// <summary>
        /// The grids are refreshed in place. The record-count prompt is the only return taken
        /// before clearing, so it keeps the previous table. The returns for a selected group, no
        /// nodes, an empty result or mismatched tech intervals come after clearing and leave the
        /// grids empty.
        /// </summary>
        public override void RefreshTextData()
        {
            // отбор данных
            getAllFiderStr();
            // strDr is a comma-separated list of channel numbers. It goes into SQL IN lists and is
            // later split and parsed with int.Parse, so it must hold integers only.
            strDr = GetChannels();
            // When the estimated record count reaches viewF.globalC, the user must confirm. The
            // default button is the second one (No), and any answer other than Yes returns before
            // the grids are touched.
            if (viewF.getRecCount(selFidersAll, strDr, dtSutBeg.Value, dtSutEnd.Value) >= viewF.globalC && MessageBox.Show(Properties.CommonResource.msgGlobalCount, Properties.CommonResource.mAttention,
                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // showColSN is recomputed on every refresh, so a value from the previous run never
            // carries over.
            showColSN = false;
            // t picks the serial source: 0 calls GetSchetSerial per date, 1 calls
            // GetSchetSerialBilling and 2 calls GetEIC. The same value later picks the header text
            // of the serial strip.
            int t = Config.Instance.SelectColSN;
            // -1 means no choice is stored yet. The column is then forced on if ShowBillSer is
            // set, the source becomes 1 with ShowBillSer and 0 without it, and the choice is
            // written back so later refreshes skip this branch.
            if (t == -1)
            {
                Config.Instance.ShowColSN = Config.Instance.ShowColSN || Config.Instance.ShowBillSer;
                t = Config.Instance.ShowBillSer ? 1 : 0;
                Config.Instance.SelectColSN = t;
            }
            // The serial column is shown when any t_schet row for the selected fiders has dt_end
            // in [begin date, end date + 1 day), or when ShowColSN is set in the config.
            if (mx.ExecQryNE("select dt_end from t_schet where idFiders in ({0}) and dt_end >= {1} " +
                                   "and dt_end < {2} \r\n ", selFidersAll, MainVar.DateToDateTimeFormat(dtSutBeg.Value),
                                   MainVar.DateToDateTimeFormat(dtSutEnd.Value.AddDays(1)))
                                   .Rows.Count > 0 ||
                Config.Instance.ShowColSN)
            {
                // Once set here, showColSN controls the serial strip's visibility, its per-date
                // lookups, the "name (serial)" point header and its scroll pad column.
                showColSN = true;
            }

            // When set, each fider later shows only channels that actually have rows in the
            // result. Otherwise it shows every selected channel the fider has.
            showDrOnlyData = Config.Instance.ShowDrOnlyData;

            // Maps fider id to (date to serial text). It is filled only when the serial column is
            // shown, and it is read when the per-date serial header cells are created.
            Dictionary<int, Dictionary<DateTime, string>> allShetSerial;
            allShetSerial = new Dictionary<int, Dictionary<DateTime, string>>();

            // The loss panel applies only to fiders with loss, outside tech and readings modes.
            // When it is hidden, the without-loss choice is selected. Otherwise the saved choice
            // 0, 1 or 2 selects without loss, with loss or loss only, which later decides between
            // real_val2, real_val and loss.
            panLoss.Visible = viewF.IsFidersWithLoss && !rbTech.Checked && !rbPokaz.Checked;
            if (!panLoss.Visible)
                rbWithoutLoss.Checked = true;
            else
                (Config.Instance.DailyGrPanLossRb == 0 ? rbWithoutLoss : Config.Instance.DailyGrPanLossRb == 1 ? rbWithLoss : rbLoss).Checked = true;
            // With saveWins set, the unit radio button is restored from MainVar.useMW.
            if (Config.Instance.saveWins)
                (MainVar.useMW ? rbMW : rbKW).Checked = true;

            // Divisor applied to values and readings. With MW, a stored 2500 shows as 2.5.
            // Forecast rounding also switches to 5 decimals for MW and 2 for kW.
            int multp = MainVar.useMW ? 1000 : 1;

            // Minutes since midnight of the two time pickers; for example, 07:30 gives 450. They
            // shift the day boundaries for types 5 and 2 and set where the time rows start.
            int timIntBeg = stmTime.Value.Hours * 60 + stmTime.Value.Minutes;
            int timIntEnd = stmTime2.Value.Hours * 60 + stmTime2.Value.Minutes;


            // selLinks maps a fider id to a display name. When present, that name replaces the
            // tree path in the point header.
            Dictionary<int, string> drIDName = selLinks;
            // The zone combo's SelectedValue feeds the zone join in the queries. Index 0 means no
            // zone, and cells are then coloured by rcode instead of zone colour.
            LoadZone(cbZoneSut.ComboBox, false);
            // showPred adds difference and percent columns next to value and forecast.
            // precenttDiff is the percent threshold for red marking, and -1 means no marking.
            bool showPred = cbUsePred.Checked && cbShowPrognosisAnalysis.Checked;
            // The threshold is taken only when the only-differences box is checked; the tuning
            // value is used as a plain percent.
            double precenttDiff = cbPrognosisAnalysisOnlyDiff.Checked ? (double)edPrognosisAnalysisPercent.Value : -1;

            //remove headers col
            string orderby = (viewF.tsOrder == TreeSortOrder.Alphabet) ? "nodename " : "sortnum ";
            // All four grids are emptied before the group check, so a selected group leaves an
            // empty table.
            gridSutHeaders.Rows.Clear();
            gridSutHeaders.Columns.Clear();
            gridSutHeaders2.Rows.Clear();
            gridSutHeaders2.Columns.Clear();
            gridSutHeaders3.Rows.Clear();
            gridSutHeaders3.Columns.Clear();
            // Columns are always built by hand below, never generated from a data source.
            gridSut.AutoGenerateColumns = false;
            gridSut.Rows.Clear();
            gridSut.Columns.Clear(); 
            if (isGroupSelected())
                return;

            // The date strip is visible, one row high, only with forecasts. Without forecasts the
            // dates appear as gridSut column headers instead.
            if (cbUsePred.Checked)
            {
                gridSutHeaders2.Visible = true;
                gridSutHeaders2.Height = gridSutHeaders2.RowTemplate.Height;
            }
            else
                gridSutHeaders2.Visible = false;

            // The serial strip is visible, one row high, only when the serial column applies.
            if (showColSN)
            {
                gridSutHeaders3.Visible = true;
                gridSutHeaders3.Height = gridSutHeaders3.RowTemplate.Height;
            }
            else
                gridSutHeaders3.Visible = false;

            // The point and channel rows take two row heights. The path, shown as column header
            // text, adds a third.
            gridSutHeaders.Height = Config.Instance.ShowFiderPath ? grdHeadersRowHeight * 3 : grdHeadersRowHeight * 2;

            gridSutHeaders.DefaultCellStyle.Alignment = gridSutHeaders.ColumnHeadersDefaultCellStyle.Alignment =
                gridSut.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridSutHeaders.DefaultCellStyle.BackColor = gridSutHeaders.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            gridSutHeaders2.DefaultCellStyle.Alignment = gridSutHeaders2.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            gridSutHeaders2.DefaultCellStyle.BackColor = gridSutHeaders2.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            gridSutHeaders3.DefaultCellStyle.Alignment = gridSutHeaders3.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            gridSutHeaders3.DefaultCellStyle.BackColor = gridSutHeaders3.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            // Row resizing is switched off for the data grid and the first two header grids, so
            // their rows keep their template heights.
            gridSut.AllowUserToResizeRows = gridSutHeaders.AllowUserToResizeRows = gridSutHeaders2.AllowUserToResizeRows = false;

            // dts lists the date columns. For type 4 it is the explicit dateSet; otherwise it
            // holds every day from begin to end, so the 1st to the 3rd gives three dates.
            List<DateTime> dts = dateSet;

            // формирование условий выборки
            if (SutType != 4)
            {
                dts = new List<DateTime>();
                for (DateTime d = dtSutBeg.Value.Date; d <= dtSutEnd.Value.Date; d = d.AddDays(1))
                {
                    dts.Add(d);
                }
            }

            // fltrDts is half-open, [begin, end + 1 day), and selects interval values. fltrDtsC is
            // (begin, end + 1 day], so it includes the reading at 00:00 after the last day and
            // excludes the one at 00:00 on the first day.
            string fltrDts = "dt>=" + MainVar.DateToDateFormat(dtSutBeg.Value.Date) + " and dt<" + MainVar.DateToDateFormat(dtSutEnd.Value.Date.AddDays(1));
            string fltrDtsC = "dt>" + MainVar.DateToDateFormat(dtSutBeg.Value.Date) + " and dt<=" + MainVar.DateToDateFormat(dtSutEnd.Value.Date.AddDays(1));
            // Number of date columns under each node-channel header before forecast columns. For
            // example, begin on the 1st and end on the 3rd gives 3.
            gridSutColumnCount = (dtSutEnd.Value.Date - dtSutBeg.Value.Date).Days + 1;

            switch (SutType)
            {
                case 4:
                    // Type 4 joins one day range per chosen date with OR, so two dates give
                    // "((dt>=d1 and dt<d1+1) or (dt>=d2 and dt<d2+1))".
                    fltrDts = "(";
                    fltrDtsC = "(";
                    string sep = "";
                    foreach (DateTime d in dts)
                    {
                        fltrDts += sep + "(dt>=" + MainVar.DateToDateFormat(d.Date) + " and dt<" + MainVar.DateToDateFormat(d.AddDays(1)) + ")";
                        fltrDtsC += sep + "(dt>" + MainVar.DateToDateFormat(d.Date) + " and dt<=" + MainVar.DateToDateFormat(d.AddDays(1)) + ")";
                        sep = " or ";
                    }
                    fltrDts += ")";
                    fltrDtsC += ")";
                    // For type 4 the column count is the size of dateSet, not the span between the
                    // pickers.
                    gridSutColumnCount = dateSet.Count;
                    break;

                case 5:
                    // Type 5 starts each day at the first picker time. With 07:30 the value range
                    // is [begin 07:30, end + 1 day 07:30). fltrDtsC covers only the last shifted
                    // day, (end 07:30, end + 1 day 07:30].
                    fltrDts = string.Format("dt >= {0} AND dt < {1}", MainVar.DateToDateTimeFormat(dtSutBeg.Value.Date.AddMinutes(timIntBeg)),
                            MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddDays(1).AddMinutes(timIntBeg)));
                    fltrDtsC = string.Format("dt > {0} AND dt <= {1}", MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddMinutes(timIntBeg)),
                            MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddDays(1).AddMinutes(timIntBeg)));
                    break;

                case 2: //если суточная с часу до
                    // With the time range on, values run from the begin date at the first time to
                    // the end date at the second time. For example, 08:00 to 20:00 on one day
                    // gives [d 08:00, d 20:00).
                    if (cbTime.Checked)
                    {
                        if (timIntEnd > 0)
                        {
                            fltrDts = string.Format("dt >= {0} AND dt < {1}", MainVar.DateToDateTimeFormat(dtSutBeg.Value.Date.AddMinutes(timIntBeg)),
                                MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddMinutes(timIntEnd)));
                            fltrDtsC = string.Format("dt > {0} AND dt <= {1}", MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddMinutes(timIntBeg)),
                                MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddMinutes(timIntEnd)));
                        }
                        else
                        {
                            fltrDts = string.Format("dt >= {0} AND dt < {1}", MainVar.DateToDateTimeFormat(dtSutBeg.Value.Date.AddMinutes(timIntBeg)),
                                MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddDays(1).AddMinutes(timIntEnd)));
                            fltrDtsC = string.Format("dt > {0} AND dt <= {1}", MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddMinutes(timIntBeg)),
                                MainVar.DateToDateTimeFormat(dtSutEnd.Value.Date.AddDays(1).AddMinutes(timIntEnd)));
                        }
                    }
                    break;
            }

            // With forecasts each date gets value and forecast columns, plus difference and
            // percent with showPred. So 3 dates become 6 or 12 data columns per node-channel, and
            // the width code below splits header widths by this count.
            if (cbUsePred.Checked)
            {
                if (showPred)
                    gridSutColumnCount *= 4;
                else
                    gridSutColumnCount *= 2;
            }


            string q, dop_q, dop_flds, nodesIds, query;
            // формирование условий выборки  
            dop_q = "1"; q = "30";

            //составление списка id_links
            string[] splitted;
            // Each selected tree node contributes its linked nodes and its own Name, which serve
            // as node ids in the idnode IN lists. Each part is preceded by a comma.
            nodesIds = "";
            TreeNode nd;
            foreach (MWControls.MWTreeNodeWrapper nwr in viewF.TreeFider.SelNodes.Values)
            {
                nd = nwr.Node;
                nodesIds = nodesIds + "," + viewF.GetSelectedFiderLinkNodes(nd) + "," + nd.Name;
            }
            //remove dublicates
            try
            {
                // Drops the leading comma. On an empty string, Substring(1) throws and the empty
                // catch keeps "". That value then passes through Split and Join unchanged and ends
                // the method at the check below.
                nodesIds = nodesIds.Substring(1);
            }
            catch (Exception) { }
            var newIdel = new List<string>();
            // Splitting, removing duplicates and joining again turns "5,7,5,9" into "5,7,9", so a
            // node reached from two selections is queried once.
            splitted = nodesIds.Split(',');

            newIdel = splitted.Select(x => x).Distinct().ToList();
            nodesIds = string.Join(",", newIdel.ToArray());

            //по фидеру
            if (nodesIds == "")
                return;
            // selNodesDop is appended as it stands; no separator is added here.
            if (showDupl && selNodesDop != "")
                nodesIds = nodesIds + selNodesDop;

            // For power, values are multiplied by dop_q. It is cnt_koef * 2 for half-hours,
            // cnt_koef for hours, and 60 divided by the tech interval for tech graphs, for example
            // 60 / 15 = 4.
            if (rbPower.Checked && rb30min.Checked)
                dop_q = "cnt_koef * 2";

            if (rb60min.Checked)
            {
                q = "60";
                if (rbPower.Checked)
                    dop_q = "cnt_koef";
            }
            else if (rbTech.Checked)
            {
                // GetTechGrafInterval must return a whole number of minutes, because int.Parse
                // reads it. ".0" is then appended, so the SQL divisions by grinterval use a
                // decimal literal.
                q = GetTechGrafInterval(selFiders, dtSutEnd.Value);
                if (rbPower.Checked)
                    dop_q = (60 / int.Parse(q)).ToString();
                q += ".0";
            }

            //разделить запросы для тех графиков и всех остальных

            dop_flds = rbTech.Checked
                ? string.Format(@"
SELECT {7} dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / grinterval) + 1), cast({1} as integer)) as tms, namefider, tg.idfiders, koef,
	sum(val * koef) as real_val2, max(rcode) as rcode, min(dt) as dt, {6}(cast((max(ind - 1) / ({1} / grinterval) + 1)  as integer)) as ind, dr, ({1} / grinterval) / count(*) as cnt_koef,
	grinterval, cast(round(min(val_pokaz), 6) as float) as val_pokaz, max(tf.etype) as etype, sum(val) as val
FROM v_tech_gr tg
LEFT JOIN (SELECT etype, idfiders FROM t_fiders) tf ON (tf.idfiders = tg.idfiders)
WHERE grinterval <= {1} AND {2}{4}{5}
GROUP BY tg.idfiders, namefider, {7}, dr, koef, grinterval, {6}((ind - 1) / ({1} / grinterval))", MainVar.FuncPrefix, q,
                    fltrDts, "", string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", selFidersAll, strDr),
                        Config.Instance.Show25h ? " AND h25 = 0" : string.Empty, (MainVar.cDB_TYPE == "ORA") ? "trunc" : string.Empty, MainVar.DbDateToDbDateStr("dt"))
                : string.Format(@"
SELECT {7} dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, tf.namefider, 1.0 as koef,
	sum(real_val) as real_val, sum(real_val2) as real_val2, sum(real_val - real_val2) as loss, max(rcode) as rcode, tg.idfiders, min(dt) as dt,
	{6}(cast((max(ind - 1) / ({1} / 30) + 1) as integer)) as ind, dr, ({1:G} / 30) / count(*) as cnt_koef, min(val_pokaz) as val_pokaz, max(tf.etype) as etype, sum(val) as val{8}
FROM d_gr30 tg, t_fiders tf
WHERE tg.idfiders = tf.idfiders AND {2}{4}{5}
GROUP BY tg.idfiders, namefider, {7}, dr, {6}((ind - 1) / ({1} / 30))", MainVar.FuncPrefix, q, fltrDts, "",
                    string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", selFidersAll, strDr),
                    Config.Instance.Show25h ? " AND h25 = 0" : string.Empty, (MainVar.cDB_TYPE == "ORA") ? "trunc" : string.Empty,
                    MainVar.DbDateToDbDateStr("dt"), cbUsePred.Checked ? MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(tg.pr_val), 15, 2) as float)/{0} as pr_val ", multp) : string.Format(", sum(cast(round(tg.pr_val, 2) as float))/{0} as pr_val ", multp) : "");

            // Value expressions multiply real_val2 and real_val by dop_q and round to 6 decimals:
            // str(x, 15, 6) on MS, round elsewhere. They read from the inner query dop_flds. That
            // query groups tech rows from v_tech_gr, or 30-minute rows from d_gr30, into q-minute
            // buckets numbered (ind - 1) / (q / base) + 1; for example, q 60 and base 30 put ind 1
            // and 2 into bucket 1.
            string xcolumnmult = MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(g.real_val2 * {0}, 15, 6) as float)", dop_q) : string.Format("cast(round(g.real_val2 * {0} , 6) as float)", dop_q);
            string xcolumnreal = MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(g.real_val * {0}, 15, 6) as float)", dop_q) : string.Format("cast(round(g.real_val * {0} , 6) as float)", dop_q);

            // Wraps the bucket query with zone colour and tree data. The zone join matches a
            // bucket when (ind - 1) lies in [(startw - 1) * 30 / q, endw * 30 / q) for the month
            // of the value; q 60 with startw 15 and endw 20 matches ind 8 to 10. The tree join
            // supplies idnode, sortnum and node name, and LINK nodes show their node name. With
            // Show25h, the inner query keeps only h25 = 0 rows.
            query = string.Format(@"
SELECT dts, g.tms, case when (ct.typedenom = 'LINK') then ct.nodename else g.namefider end as namefider, 
{0}/{6} as real_val2, g.idfiders, g.dt, g.ind, g.dr, g.cnt_koef, g.rcode, g.val_pokaz / {6} as val_pokaz, val/{6} as val, z.color,  ct.sortnum, ct.nodename, etype{1}, ct.idnode, z.idstree{9}
FROM
(
{2}
) g
LEFT JOIN
(
    SELECT v.*, m.idmonth
    FROM v_zones v, t_seasonsmonth m
    WHERE v.idsTree = {3} AND v.idseason = m.idseason
) z
ON
(
    (g.ind - 1) >= (z.startw - 1) * 30 / {4} AND (g.ind-1) < z.endw *30/{4} AND z.idmonth = {5}
)
LEFT JOIN
(
	SELECT sortnum, objref, idnode, typedenom, nodename
	FROM t_conftree
	WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK'
) ct
ON
(
	g.idfiders = ct.objref
)
where idnode in ({10})
ORDER BY {11}
", xcolumnmult, rbTech.Checked ? ", grinterval" : string.Format(", {0} / {1} as real_val, g.loss / {1} as loss", xcolumnreal, multp), dop_flds, cbZoneSut.SelectedValue, q, 
             (MainVar.cDB_TYPE == "ORA") ? "extract(month from g.dt)" : (MainVar.cDB_TYPE == "MS") ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", multp,
             MainVar.DateToDateFormat(dtSutBeg.Value.Date), MainVar.FuncPrefix,
             cbUsePred.Checked ? MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(g.pr_val, 15, {0}) as float) as pr_val", multp == 1000 ? 5 : 2) : string.Format(", cast(round(g.pr_val, {0}) as float) as pr_val", multp == 1000 ? 5 : 2) : "", nodesIds, orderby);

            // An empty result returns with all grids already cleared.
            if (mx.ExecQry(ds, "tblResult", query))
            {
                if (ds.Tables["tblResult"].Rows.Count == 0)
                    return;

                // если выбраны технографики, проверяем полученные интервалы, они должны совпадать
                if (rbTech.Checked)
                {
                    // In tech mode every row must share one grinterval. Mixed intervals always
                    // stop the refresh, but the error box is shown only when more than one fider
                    // is selected.
                    object maxInter = ds.Tables["tblResult"].Compute("Max(grinterval)", string.Empty);
                    object minInter = ds.Tables["tblResult"].Compute("Min(grinterval)", string.Empty);

                    if ((maxInter != DBNull.Value) && (minInter != DBNull.Value) && (maxInter.ToString() != minInter.ToString()))
                    {
                        if (selFidersAll.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            Err.ShowError(Properties.CommonResource.mAttention, Properties.CommonResource.mDiffIntCountErr);
                        return;
                    }
                }

                // ================================================= Создание Заголовков =================================================

                // Обновить список ЭО

                var dtsFider = new List<FiderNameSortNum>();
                // drIdList holds the channels of the whole result. strDrIDList maps a fider id to
                // the channels shown for it, which drives column creation, header cell count and
                // totals.
                var drIdList = new List<int>();
                List<int> intDrID = new List<int>(), intDrIDByMonth = new List<int>(), intDrAlldrID = new List<int>();
                var strDrIDList = new Dictionary<int, List<int>>();

                // Добавление столбца с путями в дерево
                gridSutHeaders.Columns.Add("tms", Properties.CommonResource.cPath);
                gridSutHeaders.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridSutHeaders.Columns["tms"].Width = rbPower.Checked ? 125 : 110;
                gridSutHeaders.Columns["tms"].Resizable = DataGridViewTriState.False; //запретили менять размер столбца
                gridSutHeaders.ColumnHeadersVisible = Config.Instance.ShowFiderPath;

                // Добавление столбца с датами
                gridSutHeaders2.Columns.Add("tms", Properties.CommonResource.cDate);
                gridSutHeaders2.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridSutHeaders2.Columns["tms"].Width = rbPower.Checked ? 125 : 110;
                gridSutHeaders2.Columns["tms"].Resizable = DataGridViewTriState.False; //запретили менять размер столбца

                // Добавление столбца с данными из ЗиУ
                string temptmp; 
                // The serial strip's header text follows t: 2 uses lEICCode, 1 uses lSerBill and
                // any other value uses LSer.
                switch (t)
                {
                    case 2: temptmp = Properties.CommonResource.lEICCode; break;
                    case 1: temptmp = Properties.CommonResource.lSerBill; break;
                    default: temptmp = Properties.CommonResource.LSer; break;
                }
                string zicolname = (temptmp);
                gridSutHeaders3.Columns.Add("tms", zicolname);
                gridSutHeaders3.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridSutHeaders3.Columns["tms"].Width = rbPower.Checked ? 125 : 110;
                gridSutHeaders3.Columns["tms"].Resizable = DataGridViewTriState.False; //запретили менять размер столбца

                // Добавление столбца времени
                if (!cbUsePred.Checked)
                    gridSut.Columns.Add("tms", Properties.CommonResource.lblTimeSlashData);
                else
                    gridSut.Columns.Add("tms", Properties.CommonResource.lblTime);
                // gridSut's label column copies the header width: 125 in power mode, 110
                // otherwise.
                gridSut.Columns["tms"].Width = gridSutHeaders.Columns["tms"].Width;
                gridSutHeaders.Columns["tms"].Frozen = gridSutHeaders2.Columns["tms"].Frozen = gridSutHeaders3.Columns["tms"].Frozen = gridSut.Columns["tms"].Frozen = true;
                gridSut.Columns["tms"].DefaultCellStyle.BackColor = Color.AliceBlue;
                gridSut.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;

                // ==== заполнение заголовков столбцов
                // выборка и сортировка каналов через Linq
                drIdList = ds.Tables["tblResult"].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["dr"])).Distinct().OrderBy(dr => dr >= 0 ? dr : Math.Abs(dr) + 4).ToList();

                try
                {
                    // Builds one entry per tree node from its first result row, ordered by node
                    // name or sortnum to match the query's ORDER BY. Both idnode and fider id are
                    // kept for each entry.
                    if (viewF.tsOrder == TreeSortOrder.Alphabet)
                        dtsFider =
                            ds.Tables["tblResult"].Rows.Cast<DataRow>()
                                .ToList()
                                .GroupBy(r => Convert.ToInt32(r["idnode"]))
                                .Select(gr => gr.First())
                                .Select(r => new FiderNameSortNum(
                                             Convert.ToInt32(r["idfiders"]),
                                             r["nodename"].ToString(), Convert.ToInt64(r["sortnum"]),
                                             Convert.ToByte(r["etype"]), Convert.ToInt32(r["idnode"])))
                                .ToList()
                                .OrderBy(f => f.name)
                                .ToList();
                    else
                        dtsFider =
                            ds.Tables["tblResult"].Rows.Cast<DataRow>()
                                .ToList()
                                .GroupBy(r => Convert.ToInt32(r["idnode"]))
                                .Select(gr => gr.First())
                                .Select(r => new FiderNameSortNum(
                                             Convert.ToInt32(r["idfiders"]),
                                             r["nodename"].ToString(), Convert.ToInt64(r["sortnum"]),
                                             Convert.ToByte(r["etype"]), Convert.ToInt32(r["idnode"])))
                                .ToList()
                                .OrderBy(f => f.sortNum)
                                .ToList();
                }
                catch (Exception)
                {
                    // If any conversion above throws, for instance Convert.ToInt32 on a null
                    // idnode, the list is rebuilt with one entry per fider. The name comes from
                    // namefider, the fider id is also used as idnode, and entries are sorted by
                    // sortnum. sortnum and etype are still converted here, so they must not be
                    // null.
                    dtsFider =
                            ds.Tables["tblResult"].Rows.Cast<DataRow>()
                                .ToList()
                                .GroupBy(r => Convert.ToInt32(r["idfiders"]))
                                .Select(gr => gr.First())
                                .Select(r => new FiderNameSortNum(
                                             Convert.ToInt32(r["idfiders"]),
                                             r["namefider"].ToString(), Convert.ToInt64(r["sortnum"]),
                                             Convert.ToByte(r["etype"]), Convert.ToInt32(r["idfiders"])))
                                .ToList()
                                .OrderBy(f => f.sortNum)
                                .ToList();
                }

                // For each fider, channels_get returns the channel list that is then narrowed.
                string getDrQuery = "select dr from channels_get({0})";
                string getShetSerial = string.Empty;

                // Создание заголовков столбцов данных
                foreach (var row in dtsFider)
                {
                    // Each fider's channel list is loaded into the same drDB table of ds, then
                    // read straight away.
                    mx.ExecQry(ds, "drDB", getDrQuery, row.id);

                    intDrAlldrID = ds.Tables["drDB"].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["dr"])).ToList();
                    // GetChannelsFider narrows the full list, and its result is intersected with
                    // the channels below.
                    intDrIDByMonth = GetChannelsFider(intDrAlldrID);

                    List<int> selChannels = new List<int>();
                    // The user's channel selection as integers, used when all selected channels
                    // are shown.
                    selChannels = strDr.Split(new[] { ',' }).Select(int.Parse).ToList();

                    // Channels that actually have rows for this fider, in the same order as
                    // drIdList.
                    intDrID = ds.Tables["tblResult"].Rows.Cast<DataRow>()
                        .Where(r => Convert.ToInt32(r["idfiders"]) == row.id).Select(r => Convert.ToInt32(r["dr"])).Distinct()
                        .OrderBy(dr => dr >= 0 ? dr : Math.Abs(dr) + 4).ToList();

                    List<int> drIDsByMonth = new List<int>();
                    // если отображать только каналы с данными
                    if (showDrOnlyData)
                    {
                        // Data-only mode keeps channels that are in the whole result, allowed by
                        // GetChannelsFider and present for this fider. The other mode keeps every
                        // selected channel the fider has, with or without data. Both lists end in
                        // plain ascending order, so -1 comes before 1 here even though drIdList
                        // puts it after.
                        drIDsByMonth = drIdList.Intersect(intDrIDByMonth).ToList().Intersect(intDrID).ToList().OrderBy(dr => dr).ToList();
                    }
                    else
                    {
                        drIDsByMonth = selChannels.Intersect(intDrIDByMonth).ToList().OrderBy(dr => dr).ToList();
                    }

                    // Two nodes sharing one fider id get the same channel list, so the entry is
                    // simply set again.
                    strDrIDList[row.id] = drIDsByMonth;
                }

                // The serial lookup runs once per fider and date. For t 1 and 2 the lookup takes
                // no date, so the same text is stored for each date.
                if (showColSN)
                {
                    foreach (var fdr in dtsFider)
                    {
                        var allShetSer = new Dictionary<DateTime, string>();
                        
                        foreach (var dtP in dts)
                        {
                            // The date is passed to GetSchetSerial as text in MainVar.cDTime
                            // format.
                            getShetSerial = dtP.ToString(MainVar.cDTime);
                            string sternshetSerial = string.Empty;
                            switch (t)
                            {
                                case 0: sternshetSerial = GetSchetSerial(fdr.id, getShetSerial); break;
                                case 1: sternshetSerial = GetSchetSerialBilling(fdr.id); break;
                                case 2: sternshetSerial = GetEIC(fdr.id); break;
                                default: sternshetSerial = GetSchetSerial(fdr.id, getShetSerial); break;
                            }
                            // Duplicate dates or fiders keep the first value stored.
                            if (!allShetSer.ContainsKey(dtP))
                                allShetSer.Add(dtP, sternshetSerial);
                        }

                        if (!allShetSerial.ContainsKey(fdr.id))
                            allShetSerial.Add(fdr.id, allShetSer);

                    }
                }

                //определение количества столбцов и сами столбцы с данными, их форматирование
                object[] hdr1 = new object[dtsFider.Sum(f => strDrIDList[f.id].Count) + 2];
                object[] hdr2 = new object[hdr1.Length];
                int curr = 0;

                // Row 0 of gridSutHeaders holds point names and row 1 channel names, with these
                // captions in the label column.
                hdr1[0] = Properties.CommonResource.cPoint;
                hdr2[0] = Properties.CommonResource.arm_cChannel;
                hdr1[hdr1.Length - 1] = hdr2[hdr2.Length - 1] = null;

                foreach (var row in dtsFider)
                {
                    intDrIDByMonth = strDrIDList[row.id];

                    // The path comes from the tree only when paths are shown. A selLinks name
                    // replaces it, but the header uses it only when ShowFiderPath is set.
                    string Path = Config.Instance.ShowFiderPath ? GetFiderPath(row.id) : String.Empty;
                    if (drIDName.ContainsKey(row.id))
                        Path = drIDName[row.id];

                    string shetSerial = string.Empty;
                    // A serial without a date is looked up for the point header, shown as "name
                    // (serial)".
                    if (showColSN)
                    {
                        switch (t)
                        {
                            case 0: shetSerial = GetSchetSerial(row.id, ""); break;
                            case 1: shetSerial = GetSchetSerialBilling(row.id); break;
                            case 2: shetSerial = GetEIC(row.id); break;
                            default: shetSerial = GetSchetSerial(row.id, ""); break;
                        }
                    }

                    foreach (var numchanel in intDrIDByMonth)
                    {
                        // idnode_channel names the header column. Using the node id rather than
                        // the fider id keeps two nodes of one fider apart.
                        string dr = string.Format("{0}_{1}", row.idnode, numchanel);
                        gridSutHeaders.Columns.Add(dr, Config.Instance.ShowFiderPath ? Path : string.Empty);
                        gridSutHeaders.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                        gridSutHeaders.Columns[dr].FillWeight = 1F;
                        // The header width covers all subcolumns of the group: 1 gives 150, 2
                        // gives 200, 4 gives 400, and any other count gives 85 each. So 3 dates
                        // give 255 and 6 give 510.
                        gridSutHeaders.Columns[dr].Width = gridSutColumnCount == 1 ? 150 : gridSutColumnCount == 2 ? 200 : gridSutColumnCount == 4 ? 400 : (85 * gridSutColumnCount);
                        hdr1[++curr] = showColSN ? string.Format("{0} ({1})", row.name, shetSerial) : string.Format("{0}", row.name);
                        // The channel label comes from MainVar.DirectionToStr and may be extended
                        // with a source name below.
                        string getType = MainVar.DirectionToStr(numchanel, (int)viewF.EType, isCheckSource);
                        
                        // For channels 1 to 4, the MAINSOURCE parameter is read as valid on the
                        // end date, or on the begin date when the end picker is hidden. That means
                        // its latest row with dateval on or before that date.
                        if (numchanel == 1 || numchanel == 2 || numchanel == 3 || numchanel == 4)
                        {
                            string getPointMainsource = !dtSutEnd.Visible ? MainVar.DateToDateFormat(dtSutBeg.Value.Date) : MainVar.DateToDateFormat(dtSutEnd.Value.Date);
                            string getPointKod = mx.GetStringNE("select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' \r\n" +
                                "and idnode =  {0}  and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' \r\n" +
                                "and idnode = {0}  and dateval <= {1})", row.idnode, getPointMainsource);

                            // A code other than "0" or empty looks up its TYPESOURCE name and
                            // appends it with rbRegular; an empty name leaves the label as it is.
                            if (getPointKod != "0" && getPointKod != "")
                            {
                                string sourceName = "";
                                sourceName = mx.GetStringNE("select name_param from sp_list \r\n" +
                                    "    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' \r\n" +
                                    "and idnode = {0} \r\n" +
                                    "and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' \r\n" +
                                    "and idnode = {0}  and dateval <= {1}))", row.idnode, getPointMainsource);
                                getType = sourceName == "" ? getType : getType + " (" + sourceName + ") " + Properties.CommonResource.rbRegular;
                            }
                            else if (mx.Exists("select 1 from sp_list where denom='TYPESOURCE'"))
                            {
                                getType = getType + " (" + Properties.CommonResource.cMeter + ") " + Properties.CommonResource.rbRegular;
                            }
                        }
                        hdr2[curr] = string.Format("{0}", getType);

                        // Without forecasts, each date gets one column in each grid, in the same
                        // order: _h with the date in gridSutHeaders2, _s with the serial in
                        // gridSutHeaders3, and idnode_channel_date in gridSut. The width code
                        // relies on this one-to-one order between gridSutHeaders3 and gridSut.
                        if (!cbUsePred.Checked)
                        {
                            string hdcol;
                            string str2;
                            //заголовки данных в нижней части слева
                            foreach (DateTime dt in dts)
                            {
                                dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "h");
                                // Type 5 days run to the next day's start, so the header shows
                                // "date - next date".
                                hdcol = SutType != 5 ? dt.ToShortDateString() : string.Format("{0} - {1}", dt.ToShortDateString(), dt.AddDays(1).ToShortDateString());
                                str2 = (hdcol);
                                gridSutHeaders2.Columns.Add(dr, str2);
                                gridSutHeaders2.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSutHeaders2.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSutHeaders2.Columns[dr].FillWeight = 1F;
                                // The column Tag carries its decimal precision: autoread precision
                                // for readings, graph precision otherwise.
                                gridSutHeaders2.Columns[dr].Tag = rbPokaz.Checked ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR;

                                // The _s serial column shares the date and channel with the _h
                                // column, so both strips line up per date.
                                dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "s");
                                string schetserial = "-";

                                // "-" stays when no serial was stored for this fider and date.
                                if (allShetSerial.ContainsKey(row.id) && allShetSerial[row.id].ContainsKey(dt))
                                    allShetSerial[row.id].TryGetValue(dt, out schetserial);

                                gridSutHeaders3.Columns.Add(dr, schetserial);
                                gridSutHeaders3.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSutHeaders3.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSutHeaders3.Columns[dr].FillWeight = 1F;

                                //заголовки данных в верчней части
                                dr = string.Format("{0}_{1}_{2}", row.idnode, numchanel, dt.ToString(MainVar.cDT));
                                // This name must match the text the fill step builds from a result
                                // row's dts. So MainVar.cDT must format dates the same way
                                // DbDateToDbDateStr does in SQL.
                                str2 = dt.ToShortDateString();
                                gridSut.Columns.Add(dr, str2);
                                gridSut.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSut.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSut.Columns[dr].FillWeight = 1F;
                                gridSut.Columns[dr].Tag = rbPokaz.Checked ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR;
                            }
                        }
                        else
                        {
                            string str2;
                            foreach (DateTime dt in dts)
                            {
                                dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "h");
                                str2 = dt.ToShortDateString();
                                gridSutHeaders2.Columns.Add(dr, str2);
                                gridSutHeaders2.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSutHeaders2.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSutHeaders2.Columns[dr].FillWeight = 1F;
                                gridSutHeaders2.Columns[dr].Tag = rbPokaz.Checked ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR;

                                dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "s");
                                string schetserial = "-";

                                if (allShetSerial.ContainsKey(row.id) && allShetSerial[row.id].ContainsKey(dt))
                                    allShetSerial[row.id].TryGetValue(dt, out schetserial);

                                gridSutHeaders3.Columns.Add(dr, schetserial);
                                gridSutHeaders3.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSutHeaders3.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSutHeaders3.Columns[dr].FillWeight = 1F;

                                // _v holds the measured value that the fill and total steps write
                                // into.
                                dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "v");
                                str2 = Properties.CommonResource.cValue;
                                gridSut.Columns.Add(dr, str2);
                                gridSut.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSut.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSut.Columns[dr].FillWeight = 1F;
                                gridSut.Columns[dr].Tag = rbPokaz.Checked ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR;

                                dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "p");
                                str2 = Properties.CommonResource.cForecast;
                                gridSut.Columns.Add(dr, str2);
                                gridSut.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridSut.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                gridSut.Columns[dr].FillWeight = 1F;
                                // Forecast columns always use graph precision, even in readings
                                // mode.
                                gridSut.Columns[dr].Tag = Config.Instance.PrecisionGR;
                                if (showPred)
                                {
                                    // Difference columns exist only with showPred, which matches
                                    // the factor 4 applied to gridSutColumnCount.
                                    dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "dif");
                                    gridSut.Columns.Add(dr, Properties.CommonResource.cDiff);
                                    gridSut.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    gridSut.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                    gridSut.Columns[dr].FillWeight = 1F;
                                    gridSut.Columns[dr].Tag = Config.Instance.PrecisionGR;
                                    dr = string.Format("{0}_{1}_{2}_{3}", row.idnode, numchanel, dt.ToString(MainVar.cDT), "dif_p");
                                    gridSut.Columns.Add(dr, Properties.CommonResource.lblConsumptionDif);
                                    gridSut.Columns[dr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    gridSut.Columns[dr].SortMode = DataGridViewColumnSortMode.NotSortable;
                                    gridSut.Columns[dr].FillWeight = 1F;
                                    // dif_p holds a percent, shown with two decimals, and has no
                                    // precision Tag.
                                    gridSut.Columns[dr].DefaultCellStyle.Format = "0.00";
                                }
                            }
                        }
                    }
                }
                // The two header rows are added only after every column exists. The initial
                // selection is then cleared so the first cell is not highlighted.
                gridSutHeaders.Rows.Add(hdr1);
                gridSutHeaders.Rows.Add(hdr2);
                gridSutHeaders.Rows[0].Cells[0].Selected = false;


                // =================================================Создание строк=============================================================
                #region создание строк
                int posRowIdx = 0;

                // With a time range on a type 2 view, rows still start at 00:00; out-of-range rows
                // are hidden near the end instead.
                if (SutType == 2 && cbTime.Checked) timIntBeg = 0;

                // One row per q-minute slot over 24 hours, starting at timIntBeg. For example, q
                // 60 and 07:30 give 24 rows, from 07:30-08:30 to 06:30-07:30. The year-one dates
                // serve only as a time of day.
                for (DateTime mntimes = (new DateTime(1, 1, 1)).AddMinutes(timIntBeg); mntimes < (new DateTime(1, 1, 2)).AddMinutes(timIntBeg); mntimes = mntimes.AddMinutes(Convert.ToDouble(q)))
                {
                    // Readings are points in time, so they get one time; other modes get a
                    // "from-to" range.
                    string n = rbPokaz.Checked ? $"{mntimes:HH:mm}" : $"{mntimes:HH:mm}-{mntimes.AddMinutes(Convert.ToDouble(q)):HH:mm}";
                    posRowIdx = gridSut.Rows.Add();
                    gridSut.Rows[posRowIdx].Cells["tms"].Value = n;
                    // The row Tag is the 1-based slot number counted from midnight. 07:30 gives
                    // (int)(450 / 60 + 1) = 8 with q 60, and 16 with q 30. The 25th-hour step and
                    // row hiding find rows by this Tag.
                    gridSut.Rows[posRowIdx].Tag = (int)((mntimes.Hour * 60 + mntimes.Minute) / Convert.ToDouble(q) + 1);
                    // The slot starting q minutes before midnight is labelled up to 24:00. With a
                    // shifted start such as 07:30 and q 60, no slot starts at 23:00, so no label
                    // changes.
                    if (mntimes == new DateTime(1, 1, 2).AddMinutes(-Convert.ToDouble(q)))
                        gridSut.Rows[posRowIdx].Cells["tms"].Value = String.Format("{0:HH:mm}{1}", mntimes, rbPokaz.Checked ? String.Empty : "-24:00");
                }
                DataGridViewCell cell1 = null, cell2 = null, cellsda = null, cellsdap = null;
                // заполнение данными
                foreach (DataRow row in ds.Tables["tblResult"].Rows)
                {
                    // Bucket numbers below 1 are clamped to 1, and numbers past the row count are
                    // skipped.
                    int posRowInd = Convert.ToInt32(row["ind"]);
                    posRowInd = posRowInd > 0 ? posRowInd : 1;
                    if (posRowInd > gridSut.Rows.Count)
                        continue;


                    // For type 5 the day key is the row time shifted back by the start time. With
                    // 07:30, a value at 03:00 on the 11th goes to the 10th's column.
                    string dtst = SutType != 5 ? row["dts"].ToString() : ((DateTime)row["dt"]).AddMinutes(-timIntBeg).Date.ToString(MainVar.cDT);
                    // Rows with no matching column are skipped. Either idnode_channel_date, or its
                    // _v or _p form with forecasts, or a node-level idnode_date column must exist.
                    if (!cbUsePred.Checked && !gridSut.Columns.Contains(string.Format("{0}_{1}_{2}", row["idnode"], row["dr"], dtst))
                        && !gridSut.Columns.Contains(string.Format("{0}_{1}", row["idnode"], dtst)))
                        continue;

                    if (cbUsePred.Checked &&
                        !gridSut.Columns.Contains(string.Format("{0}_{1}_{2}_{3}", row["idnode"], row["dr"], dtst, "v")) &&
                        !gridSut.Columns.Contains(string.Format("{0}_{1}_{2}_{3}", row["idnode"], row["dr"], dtst, "p")) &&
                        !gridSut.Columns.Contains(string.Format("{0}_{1}", row["idnode"], dtst)))
                        continue;
                    // etype 1 always takes the channel column. Other types fall back to the
                    // node-level column when the channel column is missing.
                    if (!cbUsePred.Checked)
                        cell1 = Convert.ToByte(row["etype"]) == 1 || gridSut.Columns.Contains(string.Format("{0}_{1}_{2}", row["idnode"], row["dr"], dtst)) ?
                            gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}_{2}", row["idnode"], row["dr"], dtst)] :
                            gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}", row["idnode"], dtst)];
                    else
                    {
                        // With forecasts, the forecast and difference cells are picked only when
                        // the value column is found, and the difference cells only with showPred.
                        if (Convert.ToByte(row["etype"]) == 1 || gridSut.Columns.Contains(string.Format("{0}_{1}_{2}_{3}",
                            row["idnode"], row["dr"], dtst, "v")))
                        {
                            cell1 = gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}_{2}_{3}",
                                row["idnode"], row["dr"], dtst, "v")];
                            if (Convert.ToByte(row["etype"]) == 1 || gridSut.Columns.Contains(string.Format("{0}_{1}_{2}_{3}",
                                row["idnode"], row["dr"], dtst, "p")))
                            {
                                cell2 = gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}_{2}_{3}",
                                    row["idnode"], row["dr"], dtst, "p")];
                                if (showPred)
                                {
                                    cellsda = gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}_{2}_{3}",
                                        row["idnode"], row["dr"], dtst, "dif")];
                                    cellsdap = gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}_{2}_{3}",
                                        row["idnode"], row["dr"], dtst, "dif_p")];
                                }
                            }
                        }
                        else
                        {
                            cell1 = gridSut.RowByInd(posRowInd).Cells[string.Format("{0}_{1}", row["idnode"], dtst)];
                        }
                    }
                    // The value shown depends on the mode: val_pokaz for readings, real_val with
                    // loss, loss for loss only, otherwise real_val2.
                    if (rbPokaz.Checked)
                        cell1.Value = row["val_pokaz"];
                    else if (rbWithLoss.Checked)
                        cell1.Value = row["real_val"];
                    else if (rbLoss.Checked)
                        cell1.Value = row["loss"];
                    else
                        cell1.Value = row["real_val2"];
                    // The forecast difference is value minus forecast, and the percent is value /
                    // forecast * 100 - 100, rounded to 2. 110 against 100 gives 10 and 10; 90
                    // gives -10 and -10. A zero forecast gives 100 for a nonzero value and 0 for
                    // zero. DBNull shows as "" and skips this.
                    if (cbUsePred.Checked)
                        if (cell2 != null)
                        {
                            cell2.Value = row["pr_val"];
                            if (showPred)
                            {
                                if (!(cell1.Value.ToString() == "" || cell2.Value.ToString() == ""))
                                {
                                    cellsda.Value = double.Parse(cell1.Value.ToString()) - double.Parse(cell2.Value.ToString());
                                    if (double.Parse(cell2.Value.ToString()) == 0)
                                        if (double.Parse(cell1.Value.ToString()) != 0)
                                            cellsdap.Value = 100;
                                        else
                                            cellsdap.Value = 0;
                                    else
                                        cellsdap.Value = Math.Round(double.Parse(cell1.Value.ToString())/double.Parse(cell2.Value.ToString()) * 100 - 100, 2);
                                }
                            }
                        }
                    // With a zone selected, the zone colour from the join paints the value cell,
                    // and the forecast cell takes the same colour.
                    if (cbZoneSut.SelectedIndex != 0)
                    {
                        if (row["color"] != DBNull.Value)
                            cell1.Style.BackColor = Color.FromArgb(Convert.ToInt32(row["color"]));
                        if (cell2 != null)
                            cell2.Style.BackColor = cell1.Style.BackColor;
                    }
                    else
                    {
                        // Without a zone, rcode maps to a colour that is applied unless it is
                        // Empty, and forecast cells are painted Linen.
                        Color cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(row["rcode"]));
                        if (cl != Color.Empty)
                            cell1.Style.BackColor = cl;
                        if (cell2 != null)
                            cell2.Style.BackColor = cl = Color.Linen;
                    }

                    // In readings mode, val + val_pokaz is kept in the cell Tag, and the pass
                    // below copies it into the next row's empty cell.
                    if (rbPokaz.Checked && row["val"] != DBNull.Value && row["val_pokaz"] != DBNull.Value)
                        cell1.Tag = Convert.ToDouble(row["val"]) + Convert.ToDouble(row["val_pokaz"]);
                    // The limit check runs only for power on channel 1 with a zone tree. fgetlimit
                    // returns the limit for the node, tree and time, and a value at or above a
                    // positive limit turns red.
                    if (rbPower.Checked && cbLim.Checked && row["dr"].ToString() == "1" && cell1.Value != DBNull.Value && row["idstree"] != DBNull.Value)
                    {
                        double lim = mx.GetDoubleNE("select * from fgetlimit ({0},{1},{2},{3})", row["idnode"], row["idstree"], 1, MainVar.DateToDateTimeFormatNoZone(Convert.ToDateTime(row["dt"])));
                        if (lim > 0 && Convert.ToDouble(cell1.Value) >= lim)
                            cell1.Style.ForeColor = Color.Red;
                    }
                }

                // перенос показаний на начало следующего интервала
                if (rbPokaz.Checked)
                {
                    // A carried value lands in Value, not in Tag, so it does not move again in a
                    // later row. Cells that already have a value keep it.
                    foreach (DataGridViewRow gridRow in gridSut.Rows)
                    {
                        foreach (DataGridViewCell gridCell in gridRow.Cells)
                        {
                            if (gridCell.Tag != null && gridSut.Rows.Count > gridRow.Index + 1 && gridSut.Rows[gridRow.Index + 1].Cells[gridCell.ColumnIndex].Value == null)
                                gridSut.Rows[gridRow.Index + 1].Cells[gridCell.ColumnIndex].Value = gridCell.Tag;
                        }
                    }
                }

                // показания на 00:00 следующих суток
                if (rbPokaz.Checked && (SutType != 5 || timIntBeg <= 0) && (SutType != 2 || !cbTime.Checked))
                {
                    StringBuilder fidersIds = new StringBuilder();
                    foreach (FiderNameSortNum fdr in dtsFider)
                        fidersIds.AppendFormat("{0},", fdr.id);

                    // Readings come from d_autoread with the end-inclusive fltrDtsC. In tech mode,
                    // the tech reading and its rcode take priority via coalesce where present.
                    if (rbTech.Checked)
                        query = string.Format("SELECT idnode, idfiders, dt, coalesce(zn1_tech, zn1) as zn1, dr, coalesce(rcode_tech, rcode) as rcode, ct.sortnum, ct.nodename \r\n" +
                            "FROM d_autoread g \r\n" +
                            "LEFT JOIN (  SELECT objref, idnode, typedenom, nodename, sortnum  \r\n" +
                            "FROM t_conftree  \r\n" +
                            "WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON (  g.idfiders = ct.objref ) \r\n" +
                            "WHERE idnode in ({3}) \r\n" +
                            " and  idfiders IN ({0}) AND dr IN ({1}) AND {2}", fidersIds.ToString().Trim(','), strDr, fltrDtsC, nodesIds);
                    else
                        query = string.Format("SELECT idnode, idfiders, dt, zn1, dr, rcode, ct.sortnum, ct.nodename \r\n" +
                            "FROM d_autoread g\r\n" +
                            "LEFT JOIN (  SELECT objref, idnode, typedenom, nodename, sortnum  \r\n" +
                            "FROM t_conftree  \r\n" +
                            "WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON (  g.idfiders = ct.objref ) \r\n" +
                            "WHERE idnode in ({3}) \r\n" +
                            " and idfiders IN ({0}) AND dr IN ({1}) AND {2}", fidersIds.ToString().Trim(','), strDr, fltrDtsC, nodesIds);

                    if (mx.ExecQry(ds, "tblAutoread", query))
                    {
                        // A single "00:00" row receives the midnight readings. A reading taken at
                        // 00:00 on the 11th goes into the 10th's column.
                        posRowIdx = gridSut.Rows.Add();
                        gridSut.Rows[posRowIdx].Cells["tms"].Value = "00:00";
                        foreach (DataRow autoRow in ds.Tables["tblAutoread"].Rows)
                        {
                            // Readings without an rcode, or not taken exactly at midnight, are
                            // skipped.
                            if (autoRow["rcode"].ToString() == "")
                                continue;
                            DateTime autoDt = Convert.ToDateTime(autoRow["dt"]);
                            if (autoDt.Hour != 0 || autoDt.Minute != 0)
                                continue;
                            try
                            {
                                // A missing column makes the cell indexer throw, and the reading
                                // is skipped. With forecasts, no gridSut column has this
                                // three-part name, so no readings are placed.
                                cell1 = gridSut.Rows[posRowIdx].Cells[string.Format("{0}_{1}_{2}", autoRow["idnode"], autoRow["dr"], autoDt.AddDays(-1).ToString(MainVar.cDT))];
                            }
                            catch
                            {
                                continue;
                            }
                            try
                            {
                                // Readings are divided by multp here in code rather than in SQL. A
                                // zn1 that does not parse leaves the cell empty but still
                                // coloured.
                                cell1.Value = double.Parse(autoRow["zn1"].ToString()) / multp;
                            }
                            catch { }
                            // With a zone, the colour is copied from the first row's cell in the
                            // same column.
                            if (cbZoneSut.SelectedIndex != 0)
                                cell1.Style.BackColor = gridSut.Rows[0].Cells[cell1.ColumnIndex].Style.BackColor;
                            else
                            {
                                Color cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(autoRow["rcode"]));
                                if (cl != Color.Empty)
                                    cell1.Style.BackColor = cl;
                            }
                        }
                    }
                }

                // 25-й час
                if (Config.Instance.Show25h)
                {
                    // The forecast sum expression for the 25th-hour query, scaled by multp as in
                    // the main query.
                    string predSum = cbUsePred.Checked ? MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(tg.pr_val), 15, 2) as float)/{0} as pr_val ", multp) : string.Format(", sum(cast(round(tg.pr_val, 2) as float))/{0} as pr_val ", multp) : "";
                    // The same bucket queries, restricted to h25 <> 0, load only the repeated
                    // hour. Here the bucket number is not truncated for ORA.
                    dop_flds = rbTech.Checked
                        ? string.Format(@"
SELECT dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / grinterval) + 1), cast({1} as integer)) as tms, namefider, tg.idfiders, koef,
	sum(val * koef) as real_val2, max(rcode) as rcode, min(dt) as dt, max(ind - 1) / ({1} / grinterval) + 1 as ind, dr,
	({1} / grinterval) / count(*) as cnt_koef, grinterval, cast(round(min(val_pokaz) , 6) as float) as val_pokaz, max(tf.etype) as etype
FROM v_tech_gr tg
LEFT JOIN (SELECT etype, idfiders FROM t_fiders) tf ON (tf.idfiders = tg.idfiders)
WHERE grinterval <= {1} AND {2} AND h25 <> 0 {4}
GROUP BY tg.idfiders, namefider, dts, dr, koef, grinterval, ((ind - 1) / ({1} / grinterval))", MainVar.FuncPrefix, q, fltrDts, "",
                            string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", selFidersAll, strDr))
                        : string.Format(@"
SELECT {5} dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, tf.namefider, 1.0 as koef,
	sum(real_val) as real_val, sum(real_val2) as real_val2, sum(real_val - real_val2) as loss, max(rcode) as rcode, tg.idfiders, min(dt) as dt,
	max(ind - 1) / ({1} / 30) + 1 as ind, dr, ({1:G} / 30) / count(*) as cnt_koef, min(val_pokaz) as val_pokaz, max(tf.etype) as etype{6}
FROM d_gr30 tg, t_fiders tf
WHERE tg.idfiders = tf.idfiders AND {2} AND h25 <> 0 {4}
GROUP BY tg.idfiders, namefider, {5}, dr, ((ind - 1) / ({1} / 30))", MainVar.FuncPrefix, q, fltrDts, "",
                            string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", selFidersAll, strDr), MainVar.DbDateToDbDateStr("dt"), predSum);

                    // The same outer query as above, for the 25th hour. Its zone join tests (ind -
                    // 1) >= (startw - 1) / (q / 30) and ind <= endw / (q / 30). For example, q 60
                    // with startw 15 and endw 20 gives ind 8 to 10.
                    query = string.Format(@"
SELECT ct.idnode, g.dts, g.tms, case when(ct.typedenom = 'LINK') then ct.nodename else g.namefider end as namefider, 
{0}/{6} as real_val2, g.idfiders, g.dt, g.ind, g.dr, g.cnt_koef, g.rcode, g.val_pokaz / {6} as val_pokaz, z.color, ct.sortnum, ct.nodename, etype{1}{7}
FROM
(
{2}
) g
LEFT JOIN
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idsTree = {3} AND v.idseason = m.idseason
) z
ON
(
	(g.ind - 1) >= (z.StartW - 1) / ({4} / 30) AND g.ind <= z.EndW / ({4} / 30) AND z.idmonth = {5}
)
LEFT JOIN
(
	SELECT sortnum, objref, idnode, typedenom, nodename 
	FROM t_conftree
	WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK'
) ct
ON
(
	g.idfiders = ct.objref
)
where idnode in ({8})
ORDER BY {9}
", MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(g.real_val2 * {0}, 15, 6) as float)", dop_q) : string.Format("cast(round(g.real_val2 * {0} ,6) as float)", dop_q),
                        rbTech.Checked ? ", grinterval" : string.Format(", {0} / {1} as real_val, g.loss / {1} as loss", xcolumnreal, multp), dop_flds, cbZoneSut.SelectedValue, q,
                        (MainVar.cDB_TYPE == "ORA") ? "extract(month from g.dt)" : (MainVar.cDB_TYPE == "MS") ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", multp,
                        cbUsePred.Checked ? MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(g.pr_val, 15, {0}) as float) as pr_val", multp == 1000 ? 5 : 2) : string.Format(", cast(round(g.pr_val, {0}) as float) as pr_val", multp == 1000 ? 5 : 2) : "",
                        nodesIds, orderby);

                    // A failed query ends the refresh here, before widths, scroll columns and
                    // totals are set.
                    if (!mx.ExecQry(ds, "tblH25", query))
                        return;

                    // insertIdx holds the position of the last inserted 25th-hour row.
                    int insertIdx = -1;
                    foreach (DataRow h25Row in ds.Tables["tblH25"].Rows)
                    {
                        // Rows are matched by the slot Tag. A single match means no 25th-hour row
                        // exists yet, so one is inserted right after it in lavender, with the same
                        // label and Tag. Later rows of that slot see two matches and use the last
                        // one, the inserted row.
                        int ind = Convert.ToInt32(h25Row["ind"]);
                        List<DataGridViewRow> indRows = gridSut.Rows.Cast<DataGridViewRow>().Where(r => r.Tag != null && Convert.ToInt32(r.Tag) == ind).ToList();
                        if (indRows.Count == 1)
                        {
                            // The label is rebuilt from the bucket number: ind 3 with q 60 starts
                            // at 120 minutes, giving 02:00-03:00.
                            DateTime tm25 = new DateTime(1, 1, 1).AddMinutes(Convert.ToDouble(q) * ind - Convert.ToDouble(q));
                            string tmsText = rbPokaz.Checked ? string.Format("{0:HH:mm}", tm25) : string.Format("{0:HH:mm}-{1:HH:mm}", tm25, tm25.AddMinutes(Convert.ToDouble(q)));
                            insertIdx = indRows.First().Index + 1;
                            gridSut.Rows.Insert(insertIdx, 1);
                            gridSut.Rows[insertIdx].Cells["tms"].Value = tmsText;
                            gridSut.Rows[insertIdx].Tag = ind;
                            gridSut.Rows[insertIdx].DefaultCellStyle.BackColor = Color.Lavender;
                            indRows.Add(gridSut.Rows[insertIdx]);
                        }

                        // When no column exists for dts, the indexer throws and the value goes to
                        // the previous day's column. dts is parsed as dd.MM.yyyy in the invariant
                        // culture, so the 11th becomes the 10th.
                        string dateFormat = "dd.MM.yyyy";
                        CultureInfo culture = CultureInfo.InvariantCulture;
                        if (!cbUsePred.Checked)
                        {
                            try
                            {
                                cell1 = indRows.Last().Cells[string.Format("{0}_{1}_{2}", h25Row["idnode"], h25Row["dr"], h25Row["dts"])];
                            }
                            catch (Exception)
                            {
                                string prevDay = DateTime.ParseExact(h25Row["dts"].ToString(), dateFormat, culture).AddDays(-1).ToString(dateFormat);
                                cell1 = indRows.Last().Cells[string.Format("{0}_{1}_{2}", h25Row["idnode"], h25Row["dr"], prevDay)];
                            }
                        }
                        else
                        {
                            try
                            {
                                cell1 = indRows.Last().Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], h25Row["dts"], "v")];
                                cell2 = indRows.Last().Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], h25Row["dts"], "p")];
                                if (showPred)
                                {
                                    cellsda = indRows.Last().Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], h25Row["dts"], "dif")];
                                    cellsdap = indRows.Last().Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], h25Row["dts"], "dif_p")];
                                }
                            }
                            catch (Exception)
                            {
                                string prevDay = DateTime.ParseExact(h25Row["dts"].ToString(), dateFormat, culture).AddDays(-1).ToString(dateFormat);
                                cell1 = indRows.Last().Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], prevDay, "v")];
                                cell2 = indRows.Last().Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], prevDay, "p")];
                                if (showPred)
                                {
                                    cellsda = gridSut.RowByInd(ind).Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], prevDay, "dif")];
                                    cellsdap = gridSut.RowByInd(ind).Cells[string.Format("{0}_{1}_{2}_{3}", h25Row["idnode"], h25Row["dr"], prevDay, "dif_p")];
                                }
                            }
                        }

                        // The same value choice and forecast difference rules as the main fill
                        // apply here.
                        if (rbPokaz.Checked)
                            cell1.Value = h25Row["val_pokaz"];
                        else if (rbWithLoss.Checked)
                            cell1.Value = h25Row["real_val"];
                        else if (rbLoss.Checked)
                            cell1.Value = h25Row["loss"];
                        else
                            cell1.Value = h25Row["real_val2"];
                        if (cbUsePred.Checked && cell2 != null)
                        {
                            cell2.Value = h25Row["pr_val"];
                            if (showPred && cell1.Value.ToString() != "" && cell2.Value.ToString() != "")
                            {
                                cellsda.Value = double.Parse(cell1.Value.ToString()) - double.Parse(cell2.Value.ToString());
                                if (double.Parse(cell2.Value.ToString()) == 0)
                                    if (double.Parse(cell1.Value.ToString()) != 0)
                                        cellsdap.Value = 100;
                                    else
                                        cellsdap.Value = 0;
                                else
                                    cellsdap.Value = Math.Round(double.Parse(cell1.Value.ToString()) / double.Parse(cell2.Value.ToString()) * 100 - 100, 2);
                            }
                        }
                    }
                }

                // The label columns of all grids take gridSutHeaders' width.
                DataGridViewColumn col0 = gridSut.Columns["tms"];
                col0.Width = gridSutHeaders3.Columns["tms"].Width = gridSutHeaders2.Columns["tms"].Width = gridSutHeaders.Columns["tms"].Width;

                // Each header column's width is split evenly over its group of data columns. For
                // header column i and group size n, those are columns i*n-(n-1) to i*n, and the
                // remainder goes to the first one. With n 3 and width 256, w is 85, columns 1 to 3
                // get 85, and column 1 gets 1 more; header column 2 maps to columns 4 to 6.
                if (ds.Tables["tblResult"].Rows.Count > 0)
                {
                    int w = 0;
                    // With forecasts, the date and serial strips have one column per date. So they
                    // get w times 4 or 2, using the last w computed.
                    if (cbUsePred.Checked)
                    {
                        // The width handler is detached while widths change, then reattached and
                        // invoked once for the last column.
                        gridSutHeaders.ColumnWidthChanged -= gridSutHeaders_ColumnWidthChanged;
                        for (int i = 1; i < gridSutHeaders.Columns.Count; i++)
                        {
                            w = gridSutHeaders.Columns[i].Width / gridSutColumnCount;
                            for (int z = 0; z < gridSutColumnCount; z++)
                            {
                                gridSut.Columns[i * gridSutColumnCount + z - (gridSutColumnCount - 1)].Width = w;
                            }

                            if (gridSutHeaders.Columns[i].Width > w * gridSutColumnCount)
                            {
                                gridSut.Columns[i * gridSutColumnCount - (gridSutColumnCount - 1)].Width += gridSutHeaders.Columns[i].Width - w * gridSutColumnCount;
                            }
                        }

                        for (int i = 1; i < gridSutHeaders2.Columns.Count; i++)
                        {
                            gridSutHeaders2.Columns[i].Width = (w * (showPred ? 4 : 2));
                        }

                        for (int i = 1; i < gridSutHeaders3.Columns.Count; i++)
                        {
                            gridSutHeaders3.Columns[i].Width = (w * (showPred ? 4 : 2));
                        }
                        gridSutHeaders.ColumnWidthChanged += gridSutHeaders_ColumnWidthChanged;
                        gridSutHeaders_ColumnWidthChanged(gridSutHeaders, new DataGridViewColumnEventArgs(gridSutHeaders.Columns[gridSutHeaders.Columns.Count - 1]));
                    }
                    else
                    {
                        // Without forecasts, gridSutHeaders3 has one column per gridSut column, so
                        // it gets the same widths.
                        for (int i = 1; i < gridSutHeaders.Columns.Count; i++)
                        {
                            w = gridSutHeaders.Columns[i].Width / gridSutColumnCount;
                            for (int z = 0; z < gridSutColumnCount; z++)
                            {
                                gridSut.Columns[i * gridSutColumnCount + z - (gridSutColumnCount - 1)].Width = w;
                                gridSutHeaders3.Columns[i * gridSutColumnCount + z - (gridSutColumnCount - 1)].Width = w;
                            }

                            if (gridSutHeaders.Columns[i].Width > w * gridSutColumnCount)
                            {
                                gridSut.Columns[i * gridSutColumnCount - (gridSutColumnCount - 1)].Width += gridSutHeaders.Columns[i].Width - w * gridSutColumnCount;
                                gridSutHeaders3.Columns[i * gridSutColumnCount - (gridSutColumnCount - 1)].Width += gridSutHeaders.Columns[i].Width - w * gridSutColumnCount;
                            }
                        }
                    }
                }
                    
                // ForScroll pads the header strips by the vertical scrollbar width. The date and
                // serial strips get it only when they are visible.
                gridSutHeaders.Columns.Add("ForScroll", string.Empty);

                gridSutHeaders.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;
                if (cbUsePred.Checked)
                {
                    gridSutHeaders2.Columns.Add("ForScroll", string.Empty);
                    gridSutHeaders2.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;
                    gridSutHeaders2.Columns["ForScroll"].Visible = gridSutHeaders.Columns["ForScroll"].Visible;
                }
                if (showColSN)
                {
                    gridSutHeaders3.Columns.Add("ForScroll", string.Empty);
                    gridSutHeaders3.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;
                    gridSutHeaders3.Columns["ForScroll"].Visible = gridSutHeaders.Columns["ForScroll"].Visible;
                }

                // The maximum timer is enabled and FindGridMaximum runs only when limit marking is
                // off.
                if (!cbLim.Checked)
                {
                    timMaxRefresh.Enabled = true;
                    FindGridMaximum();
                }
                #endregion

                // Slot numbers of the two picker times; 08:00 and 20:00 with q 60 give 8 and 20.
                int intervalBeg = (int)((stmTime.Hour * 60 + stmTime.Minute) / Convert.ToDouble(q));
                int intervalEnd = (int)((stmTime2.Hour * 60 + stmTime2.Minute) / Convert.ToDouble(q));
                // скрытие строк суточной с часу до
                if (SutType == 2 && cbTime.Checked && dtSutBeg.Value.Date == dtSutEnd.Value.Date)
                {
                    // Only rows with Tags in (begin, end] stay visible, so 8 and 20 leave Tags 9
                    // to 20, from 08:00-09:00 to 19:00-20:00.
                    if (intervalBeg > 0 || intervalEnd > 0)
                    {
                        // An end before the begin becomes 1500, above any Tag, so everything after
                        // the begin stays visible. In readings mode one more row is kept for the
                        // end point.
                        intervalEnd = (intervalEnd < intervalBeg) ? 1500 : intervalEnd;
                        intervalEnd = rbPokaz.Checked ? intervalEnd + 1 : intervalEnd;
                        foreach (DataGridViewRow row in gridSut.Rows)
                            if ((int)row.Tag <= intervalBeg || (int)row.Tag > intervalEnd)
                                gridSut.Rows[row.Index].Visible = false;
                    }
                }

                // No total rows are added for readings, or when eType is 0 or 8.
                if (rbPokaz.Checked || eType == 0 || eType == 8) return;
                // вывод итоговых строк
                bool shouldShowTotal = Config.Instance.ShowTotalInTop;
                
                // Consumption gets 2 total rows, one per column and one overall. Other modes get
                // 6: min, average and max per column, then overall. They go at the bottom, or at
                // the top with ShowTotalInTop, which decides the row indices used below.
                if (!shouldShowTotal) //показывать вверху
                    gridSut.Rows.Add(rbPotr.Checked ? 2 : 6);
                else
                    gridSut.Rows.Insert(0, rbPotr.Checked ? 2 : 6);

                #region mark_style
                if (rbPotr.Checked)
                {
                    // In consumption mode the column total row comes first, then the overall
                    // total.
                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[0].Value = Properties.CommonResource.cOverall;
                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].DefaultCellStyle.BackColor = Color.Khaki;
                    gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[0].Value = Properties.CommonResource.mAllOverall;
                    gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].DefaultCellStyle.BackColor = Color.SandyBrown;
                }
                else
                {
                    // Per-column min, average and max rows come first in Khaki, followed by the
                    // overall min, average and max in SandyBrown.
                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 6].Cells[0].Value = Properties.CommonResource.mGridMin;
                    gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 5].Cells[0].Value = Properties.CommonResource.mGridAvg;
                    gridSut.Rows[shouldShowTotal ? 2 : gridSut.Rows.Count - 4].Cells[0].Value = Properties.CommonResource.mGridMax;
                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 6].DefaultCellStyle.BackColor = gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 5].DefaultCellStyle.BackColor = gridSut.Rows[shouldShowTotal ? 2 : gridSut.Rows.Count - 4].DefaultCellStyle.BackColor = Color.Khaki;

                    gridSut.Rows[shouldShowTotal ? 3 : gridSut.Rows.Count - 3].Cells[0].Value = Properties.CommonResource.cOverall + " " + Properties.CommonResource.mGridMin;
                    gridSut.Rows[shouldShowTotal ? 4 : gridSut.Rows.Count - 2].Cells[0].Value = Properties.CommonResource.cOverall + " " + Properties.CommonResource.mGridAvg;
                    gridSut.Rows[shouldShowTotal ? 5 : gridSut.Rows.Count - 1].Cells[0].Value = Properties.CommonResource.cOverall + " " + Properties.CommonResource.mGridMax;
                    gridSut.Rows[shouldShowTotal ? 3 : gridSut.Rows.Count - 3].DefaultCellStyle.BackColor = gridSut.Rows[shouldShowTotal ? 4 : gridSut.Rows.Count - 2].DefaultCellStyle.BackColor = gridSut.Rows[shouldShowTotal ? 5 : gridSut.Rows.Count - 1].DefaultCellStyle.BackColor = Color.SandyBrown;
                }

                #endregion

                // Totals are rounded to autoread precision in readings mode, otherwise to graph
                // precision.
                int precision = rbPokaz.Checked ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR;
                // 25th-hour rows loaded into ds are appended to tblResult, copying columns by
                // name.
                if (ds.Tables["tblH25"] != null)
                {
                    DataColumnCollection cls = ds.Tables["tblH25"].Columns;
                    foreach (DataRow row in ds.Tables["tblH25"].Rows)
                    {
                        DataRow cp = ds.Tables["tblResult"].NewRow();
                        foreach (DataColumn cln in cls)
                            cp[cln.ColumnName] = row[cln.ColumnName];
                        ds.Tables["tblResult"].Rows.Add(cp);
                    }
                }

                // Overall totals are written into the first date's column: dateSet[0] for type 4,
                // the begin date otherwise.
                DateTime dateHour = dtSutBeg.Value;
                if (SutType == 4)
                {
                    dateHour = dateSet[0];
                }

                // Заполнение итоговых строк
                if (rbPotr.Checked)
                {
                    foreach (var dr in drIdList)
                    {
                        if (!cbUsePred.Checked)
                        {
                            int idnode = -1;
                            // For each channel, the node comes from the first strDrIDList entry
                            // that contains it. With no such entry the key is 0, and unless some
                            // fider has id 0, the channel gets no overall total.
                            var drInd = strDrIDList.FirstOrDefault(pair => pair.Value.Contains(dr));
                            int fiderId_ = drInd.Key;
                            foreach (var fid in dtsFider)
                            {
                                if (fid.id == fiderId_)
                                    idnode = fid.idnode;
                            }
                            if (idnode != -1)
                            {
                                // The overall total sums every column GetColumns returns for
                                // "_dr_", written only if the target column exists.
                                if (gridSut.Columns.Contains(string.Format("{0}_{1}_{2}", idnode, dr, dateHour.ToString(MainVar.cDT))))
                                    gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}", idnode, dr, dateHour.ToString(MainVar.cDT))].Value = MainVar.Compute(gridSut.GetColumns(false, "_{0}_", dr), MainVar.Operations.Plus, precision);
                            }
                        }
                        else
                        {
                            // Forecast overall totals add up per-day sums of the _v and _p columns
                            // for each calendar day from begin to end. An empty day sum counts as
                            // 0.
                            double? vsr = 0;
                            double? pr_vsr = 0;
                            double? subSubPred;
                            double? subPred_Pred;
                            for (DateTime dayDate = dtSutBeg.Value.Date; dayDate <= dtSutEnd.Value.Date; dayDate = dayDate.AddDays(1))
                            {
                                subSubPred = MainVar.Compute(gridSut.GetColumns(false, "_{0}_{1}_{2}", dr, dayDate.ToString(MainVar.cDT), "v"), MainVar.Operations.Plus, precision);
                                subSubPred = subSubPred == null ? 0 : subSubPred;
                                subPred_Pred = vsr;
                                vsr = subPred_Pred + subSubPred;
                                subPred_Pred = MainVar.Compute(gridSut.GetColumns(false, "_{0}_{1}_{2}", dr, dayDate.ToString(MainVar.cDT), "p"), MainVar.Operations.Plus, precision);
                                subPred_Pred = subPred_Pred == null ? 0 : subPred_Pred;
                                subSubPred = pr_vsr;
                                pr_vsr = subSubPred + subPred_Pred;
                            }
                            // With forecasts the overall totals go under the first fider that
                            // has the channel. A channel no shown fider has is skipped.
                            int idnodePred = -1;
                            foreach (var fid in dtsFider)
                            {
                                if (idnodePred == -1 && strDrIDList[fid.id].Contains(dr))
                                    idnodePred = fid.idnode;
                            }
                            if (idnodePred == -1)
                                continue;
                            // Overall difference and percent follow the same zero rules as the
                            // cell values.
                            gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}_{3}", idnodePred, dr, dateHour.ToString(MainVar.cDT), "v")].Value = vsr;
                            gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}_{3}", idnodePred, dr, dateHour.ToString(MainVar.cDT), "p")].Value = pr_vsr;
                            if (showPred)
                            {
                                if (vsr != null && pr_vsr != null)
                                {
                                    gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}_{3}", idnodePred, dr, dateHour.ToString(MainVar.cDT), "dif")].Value = vsr - pr_vsr;

                                    if (pr_vsr == 0)
                                        if (vsr != 0)
                                            gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}_{3}", idnodePred, dr, dateHour.ToString(MainVar.cDT), "dif_p")].Value = 100;
                                        else
                                            gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}_{3}", idnodePred, dr, dateHour.ToString(MainVar.cDT), "dif_p")].Value = 0;
                                    else
                                        gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}_{3}", idnodePred, dr, dateHour.ToString(MainVar.cDT), "dif_p")].Value = Math.Round((double)vsr / (double)pr_vsr * 100 - 100, 2);
                                }
                            }
                        }
                    }
                    // For per-column totals, each idnode_channel_date column gets the sum from
                    // GetColumns(true, ...) in the per-column total row.
                    foreach (FiderNameSortNum id in dtsFider)
                    {
                        intDrIDByMonth = strDrIDList[id.id];
                        foreach (var dr in intDrIDByMonth)
                        {
                            foreach (DateTime das in dts)
                            {
                                if (!cbUsePred.Checked)
                                {
                                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}", id.idnode, dr, das.ToString(MainVar.cDT))].Value =
                                            MainVar.Compute(gridSut.GetColumns(true, "{0}_{1}_{2}", id.idnode, dr, das.ToString(MainVar.cDT)), MainVar.Operations.Plus, precision);
                                }
                                else
                                {
                                    // With forecasts, the _v and _p columns are summed separately,
                                    // and difference and percent are derived from the two sums.
                                    var calcs = MainVar.Compute(gridSut.GetColumns(true, "{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "v"), MainVar.Operations.Plus, precision);
                                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "v")].Value = calcs;
                                    var calcs2 = MainVar.Compute(gridSut.GetColumns(true, "{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "p"), MainVar.Operations.Plus, precision);
                                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "p")].Value = calcs2;
                                    if (showPred)
                                    {
                                        if (calcs != null && calcs2 != null)
                                        {
                                            gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "dif")].Value = calcs - calcs2;

                                            if (calcs2 == 0)
                                                if (calcs != 0)
                                                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "dif_p")].Value = 100;
                                                else
                                                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "dif_p")].Value = 0;
                                            else
                                                gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "dif_p")].Value = Math.Round((double)calcs / (double)calcs2 * 100 - 100, 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Overall min, average and max use, with forecasts, only _v columns whose name
                    // contains "_dr_", otherwise every column containing it. They go into the
                    // first date column of the first node that has the channel.
                    foreach (var dr in drIdList)
                    {
                        string strFltAll;
                        int idnode = -1;
                        var drInd = strDrIDList.FirstOrDefault(pair => pair.Value.Contains(dr));
                        int fiderId_ = drInd.Key;
                        foreach (var fid in dtsFider)
                        {
                            if (fid.id == fiderId_)
                                idnode = fid.idnode;
                        }
                        if (idnode != -1)
                        {
                            string nameColumn = !cbUsePred.Checked ? string.Format("{0}_{1}_{2}", idnode, dr, dateHour.ToString(MainVar.cDT)) : string.Format("{0}_{1}_{2}_{3}", idnode, dr, dateHour.ToString(MainVar.cDT), "v");
                            strFltAll = string.Format("_{0}_", dr);
                            var cols = cbUsePred.Checked ? gridSut.Columns.Cast<DataGridViewColumn>().ToList().Where(c => c.Name.Contains(strFltAll) && c.Name.EndsWith("_v")).ToList() : gridSut.Columns.Cast<DataGridViewColumn>().ToList().Where(c => c.Name.Contains(strFltAll)).ToList();

                            gridSut.Rows[shouldShowTotal ? 3 : gridSut.Rows.Count - 3].Cells[nameColumn].Value = MainVar.Compute(cols, MainVar.Operations.Min, precision);
                            gridSut.Rows[shouldShowTotal ? 4 : gridSut.Rows.Count - 2].Cells[nameColumn].Value = MainVar.Compute(cols, MainVar.Operations.Avg, precision);
                            gridSut.Rows[shouldShowTotal ? 5 : gridSut.Rows.Count - 1].Cells[nameColumn].Value = MainVar.Compute(cols, MainVar.Operations.Max, precision);
                        }
                    }
                    // Per-column min, average and max are computed for the value column and, with
                    // forecasts, for the forecast column too.
                    foreach (FiderNameSortNum id in dtsFider)
                    {
                        intDrIDByMonth = strDrIDList[id.id];
                        foreach (var dr in intDrIDByMonth)
                        {
                            string getRes = string.Empty;
                            foreach (DateTime date in dts)
                            {
                                if (!cbUsePred.Checked)
                                    getRes = string.Format("{0}_{1}_{2}", id.idnode, dr, date.ToString(MainVar.cDT));
                                else
                                    getRes = string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, date.ToString(MainVar.cDT), "v");

                                gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 6].Cells[getRes].Value = MainVar.Compute(gridSut.GetColumns(true, getRes), MainVar.Operations.Min, precision);
                                gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 5].Cells[getRes].Value = MainVar.Compute(gridSut.GetColumns(true, getRes), MainVar.Operations.Avg, precision);
                                gridSut.Rows[shouldShowTotal ? 2 : gridSut.Rows.Count - 4].Cells[getRes].Value = MainVar.Compute(gridSut.GetColumns(true, getRes), MainVar.Operations.Max, precision);
                                if (cbUsePred.Checked)
                                {
                                    string getRes1 = string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, date.ToString(MainVar.cDT), "p");
                                    gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 6].Cells[getRes1].Value = MainVar.Compute(gridSut.GetColumns(true, getRes1), MainVar.Operations.Min, precision);
                                    gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 5].Cells[getRes1].Value = MainVar.Compute(gridSut.GetColumns(true, getRes1), MainVar.Operations.Avg, precision);
                                    gridSut.Rows[shouldShowTotal ? 2 : gridSut.Rows.Count - 4].Cells[getRes1].Value = MainVar.Compute(gridSut.GetColumns(true, getRes1), MainVar.Operations.Max, precision);
                                }
                            }
                        }
                    }
                }
                #region Обработка строк незеленого цвета
                // With forecast analysis and a threshold set, all total rows are hidden.
                if (showPred)
                {
                    if (precenttDiff >= 0)
                    {
                        if (rbPotr.Checked)
                        {
                            gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 2].Visible = false;
                            gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 1].Visible = false;
                        }
                        else
                        {
                            gridSut.Rows[shouldShowTotal ? 0 : gridSut.Rows.Count - 6].Visible = false;
                            gridSut.Rows[shouldShowTotal ? 1 : gridSut.Rows.Count - 5].Visible = false;
                            gridSut.Rows[shouldShowTotal ? 2 : gridSut.Rows.Count - 4].Visible = false;
                            gridSut.Rows[shouldShowTotal ? 3 : gridSut.Rows.Count - 3].Visible = false;
                            gridSut.Rows[shouldShowTotal ? 4 : gridSut.Rows.Count - 2].Visible = false;
                            gridSut.Rows[shouldShowTotal ? 5 : gridSut.Rows.Count - 1].Visible = false;
                        }
                        // Each percent cell whose absolute value exceeds the threshold turns red,
                        // so threshold 5 marks -7.3 but not 4.9. Empty cells are skipped.
                        foreach (int dr in drIdList)
                        {
                            foreach (FiderNameSortNum id in dtsFider)
                            {
                                foreach (DateTime das in dts)
                                {
                                    string cl4 = string.Format("{0}_{1}_{2}_{3}", id.idnode, dr, das.ToString(MainVar.cDT), "dif_p");
                                    if (!gridSut.Columns.Contains(cl4))
                                        continue;
                                    foreach (DataGridViewRow row in gridSut.Rows)
                                    {
                                        if (row.Cells[cl4].Value != null && row.Cells[cl4].Value.ToString() != "" && Math.Abs(double.Parse(row.Cells[cl4].Value.ToString())) > precenttDiff)
                                        {
                                            row.Cells[cl4].Style.BackColor = Color.Red;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                // With the path header shown, row 0 gets the context menu.
                if (gridSutHeaders.ColumnHeadersVisible)
                {
                    gridSutHeaders.Rows[0].ContextMenuStrip = cntMenu;

                    // A hidden row stores each column's full header text before
                    // SetTreePathShortByLevel is applied with PathLevelVisible.
                    int addrow = gridSutHeaders.Rows.Add();
                    gridSutHeaders.Rows[addrow].Visible = false;
                    for (int c = 1; c < gridSutHeaders.Columns.Count; c++)
                    {
                        gridSutHeaders.Rows[addrow].Cells[c].Value = gridSutHeaders.Columns[c].HeaderText;
                    }
                    SetTreePathShortByLevel(gridSutHeaders, PathLevelVisible);
                }
            }
        }
    }
}
