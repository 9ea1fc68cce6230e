/*
 * Loads three limit reports into this form and shows them in grids or a chart; RefreshData picks
 * the loader from the selected tab of TC. Each loader reads the filter controls and turns the
 * feeder or group selection into a comma-separated id list through GetSelectedFiders or
 * GetSelectedGroups. It then fills a SQL template whose database-specific parts come from MainVar
 * helpers and runs it through dm. Some rows are then finished in C#: paths, per-row limits,
 * dropping rows and keeping one maximum per feeder. ProgressStart shows the progress bar and each
 * loader hides it again, and most loaders switch to the wait cursor while they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using MWControls;
using ZedGraph;

namespace ARM
{
    public partial class fViewLimits
    {
        #region Group Level
        /// <summary>
        /// Загрузка дерева групп
        /// </summary>
        private void LoadTreeGroups()
        {
            // Passed to LoadTree as true, together with the branch filter and the root id "0".
            bool onlyWhenChildrens = true;
            string id_br = "0";
            // By default the branch filter is "0"; a user with useEcRole set gets their GrpList
            // here instead, and that value goes to LoadTree.
            if (MainVar.UserInfo.useEcRole)
            {
                id_br = MainVar.UserInfo.GrpList;
            }

            // The selected-node set is emptied before the tree is rebuilt, so no selection from
            // the previous tree contents survives the reload.
            tvGroupsTree.SelNodes.Clear();
            LoadGroupTree.LoadTree(tvGroupsTree, dm, MainVar.ilConfTree, null, onlyWhenChildrens, id_br, "0");
        }

        /// <summary>
        /// Получить id выбранных фидеров.
        /// </summary>
        /// <returns></returns>
        public string GetSelectedFiders()
        {
            // Each selected wrapper in tvFidersTree is asked for its ids through
            // LoadViewTree.GetSelectedFiders, and empty answers are skipped. Example: nodes giving
            // "5" and "7,9" build ",5,7,9", which is trimmed to "5,7,9".
            var str = new StringBuilder();
            var ids = new List<string>();
            
            foreach (MWTreeNodeWrapper node in tvFidersTree.SelNodes.Values)
            {
                var nodeStr = LoadViewTree.GetSelectedFiders((ViewTreeNode)node.Node);
                if (nodeStr != string.Empty)
                    ids.Add(nodeStr);
            }
            foreach (string s in ids)
            {
                str.AppendFormat(",{0}", s);
            }
            // This check runs before the leading comma is trimmed. With nothing selected the
            // result is "-1", so the IN list in the queries is never empty.
            if (str.ToString() == string.Empty) str.Append("-1");
            return str.ToString().TrimStart(',');
        }

        /// <summary>
        /// Получить id выбранных групп.
        /// </summary>
        /// <returns></returns>
        public string GetSelectedGroups()
        {
            // Without a selected node "-1" is returned so the caller still gets a usable id list.
            if (tvGroupsTree.SelectedNode == null) return "-1";
            var str = new StringBuilder();

            // A FIDER node reports its parent's group id and a GROUP node reports its own. A
            // GROUPLEVEL node is resolved by LoadGroupTree.GetSelectedGroup. Any other node type
            // leaves the result as an empty string.
            if (((GroupTreeNode)tvGroupsTree.SelectedNode).NodeType == ("FIDER"))
                str.Append(((GroupTreeNode)tvGroupsTree.SelectedNode.Parent).idGroup.ToString());
            if (((GroupTreeNode)tvGroupsTree.SelectedNode).NodeType == ("GROUP"))
                str.Append(((GroupTreeNode)tvGroupsTree.SelectedNode).idGroup.ToString());

            if (((GroupTreeNode)tvGroupsTree.SelectedNode).NodeType == ("GROUPLEVEL"))
            {
                str.Append(LoadGroupTree.GetSelectedGroup((GroupTreeNode)tvGroupsTree.SelectedNode));
                // Only the GROUPLEVEL branch falls back to "-1" when the lookup yields nothing.
                if (str.ToString() == string.Empty) str.Append("-1");
            }
            return str.ToString();
        }
        #endregion
        #region UI
        /// <summary>
        /// Получить idParam в соответствии с фильтром
        /// </summary>
        /// <returns></returns>
        private string GetSelectedParams()
        {
            // Maps the parameter filter to the idparam list used in the IN clause of
            // LoadLimitsGridAn. Index 0 is the union of the lists for indexes 1, 2 and 3, and any
            // other index gives "0".
            switch (cbbParam.SelectedIndex)
            {
                case 0:
                    //Кu и Кi
                    return "7,8,9,10,11,12,13";
                case 1:
                    //Кu
                    return "11,12,13";
                case 2:
                    //Кi
                    return "8,9,10";
                case 3:
                    return "7";
                default:
                    return "0";
            }
        }
        /// <summary>
        /// Запуск индикатора прогресса
        /// </summary>
        private void ProgressStart()
        {
            // Callers set Maximum after this reset, because only then do they know the row count.
            prbProgress.Visible = true;
            prbProgress.Value = 0;
        }
        #endregion

        #region Выборка данных
        /// <summary>
        /// Builds the half-hour exceedance grid. The query returns every half-hour row of the
        /// selected feeders in the date range. Each row is compared with a limit fetched from the
        /// database, and rows below that limit are dropped. With cbMax checked, only the row with
        /// the largest difference is kept for each feeder.
        /// </summary>
        private void LoadLimitsGridEx()
        {
            // The previous cursor is kept so it can be put back once the grid is bound.
            var crs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            ProgressStart();

            grdLimitsEx.AutoGenerateColumns = false;
            // The percent column is shown only when LimitPercent is not 1, because with 1 it would
            // repeat the limit.
            grdLimitsEx.Columns["colPercentEx"].Visible = LimitPercent != 1 ? true : false;
            grdLimitsEx.Columns["colPathEx"].Visible = IsFidersSelected;
            grdLimitsEx.Columns["colDiffEx"].Visible = IsFidersSelected;
            colNameEx.HeaderText = IsFidersSelected ? Properties.CommonResource.cPoint : Properties.CommonResource.cGroup;

            var begin = MainVar.DateToDateFormat(dtBeginEx.Value.Date);
            // The end is the day after dtEndEx, so the "dt < end" condition covers the whole last
            // day. Example: an end of the 10th gives dt < the 11th at 00:00.
            var end = MainVar.DateToDateFormat(dtEndEx.Value.Date.AddDays(1));
            var sIds = GetSelectedFiders();
            var groupIdNode = GetSelectedGroups();
            // Selects the season structure; it is used both in the zone join and in every
            // fgetlimit call below.
            var idZonesType = Convert.ToInt32(cbbZonesKinds.SelectedValue);
            // Each half-hour row is joined to a zone by month, season dates and an ind inside
            // startw..endw; rows with no matching zone get a null idzone. The path, val,
            // val_percent and diff columns are placeholders filled in C#. With cbChooseTypyCh
            // checked, dr values 1 and 2 are both taken; otherwise only dr equal to the feeder's
            // CALC_DR_IN value is taken. Feeders with idtypefider -2 pass either way. The order by
            // feeder and then dt is what the loop's previous-row comparisons rely on.
            var qry = string.Format(@"
SELECT '' as path, f.idfiders as id,f.eiccode,case when gr.dr=1 then 'A+' else 'A-' end as dr, n.idnode, f.namefider as nameobj, gr.dt, {0} as dts, zn.idzone, ind, zn.namezone, 
	{1}fintervaltostr(ind, 30) as tms, gr.real_val * 2 as real_val, 0.0 as val, 0.0 as val_percent, 0.0 as diff
FROM d_gr30 gr
LEFT JOIN (SELECT idfiders, namefider, idtypefider,eiccode FROM t_fiders) f ON (gr.idfiders = f.idfiders)
LEFT JOIN (SELECT idnode, objref FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA')) n ON (n.objref = gr.idfiders)
LEFT JOIN
(
	SELECT z.idzone, z.namezone, m.idmonth, s.startdt, s.enddt, w.startw, w.endw
	FROM t_seasons s, t_seasonsmonth m, t_zoneswork w, sp_zonenames z
	WHERE s.idstree = {2} AND m.idseason = s.idseason AND w.idseason = s.idseason AND z.idzone = w.idzone
) zn ON (zn.idmonth = {3} AND gr.dt >= zn.startdt AND gr.dt <= zn.enddt AND gr.ind >= zn.startw AND gr.ind <= zn.endw)
--INNER JOIN (SELECT idfiders, cast(val as integer) as val1 FROM t_fidersparam WHERE  paramname = 'CALC_DR_IN') p ON ((f.idtypefider = -2) OR (gr.idfiders = p.idfiders and gr.dr = p.val1))
LEFT JOIN (SELECT idfiders, cast(val as integer) as val1 FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') p ON (gr.idfiders = p.idfiders)
WHERE n.objref in ({4}) AND dt >= {5} AND dt < {6} AND (f.idtypefider = -2 OR gr.dr {7})
ORDER BY f.idfiders, gr.dt",
                                     // {0} - дата+время
                                     MainVar.DbDateToDbDateStr("dt")
                    ,
                // {1} - Sql-функция преобразования времени получаса в строку
                                     MainVar.FuncPrefix
                    ,
                //{2} - id структуры сезонов
                                     idZonesType
                    ,
                //{3} - Месяц
                                     MainVar.cDB_TYPE == "MS" ? "month(gr.dt)" : "extract(month FROM gr.dt)"
                    ,
                //{4} - id фидеров
                                     sIds,
                //{5} - c
                                     begin,
                //{6} - По
                                     end,
                                     //{7} - Выбирать только 1 и 2 по ТЗ
                                     (cbChooseTypyCh.Checked? " in (1,2) " : " = p.val1")
                                     );
            // ExecQryNE gives null on failure; the grid is then unbound and the progress bar
            // hidden.
            var tbl = dm.ExecQryNE(qry);
            if (tbl == null)
            {
                grdLimitsEx.DataSource = null;
                prbProgress.Visible = false;
                return;
            }
            // Every branch of the loop below advances the bar once per row, so it ends at Maximum.
            prbProgress.Maximum = tbl.Rows.Count;
            // Rows can't be removed from the table while it is being enumerated, so they are
            // collected here and removed after the loop.
            var rwToDel = new List<DataRow>();
            // Holds the last fetched limit so repeated rows don't query the database again.
            double limit = double.NaN; //Закэшированное значение лимита

            // The Where condition does not depend on the row, so the loop runs over all rows or
            // none. When IsFidersSelected is false the raw query result is bound without paths or
            // limit filtering.
            foreach (DataRow row in tbl.Rows.Cast<DataRow>().Where(r => IsFidersSelected))
            {
                var rowIndex = tbl.Rows.IndexOf(row);
                // For the first row rowPrev is null. The conditions below test rowIndex == 0
                // first, so rowPrev is never read in that case.
                var rowPrev = rowIndex == 0 ? null : tbl.Rows[rowIndex - 1];
                if (rowIndex == 0 || (Convert.ToInt32(row["id"]) != Convert.ToInt32(rowPrev["id"])))
                {
                    // The path is looked up once per feeder, on its first row, and later rows copy
                    // it from the row above. This works only because rows come sorted by id and
                    // removal is deferred, so the row above still exists.
                    row["path"] = GetFiderPath(Convert.ToInt32(row["id"]));
                }
                else row["path"] = tbl.Rows[rowIndex - 1]["path"];
                // Rows without a value or without a zone are dropped but still counted on the
                // progress bar.
                if (row["real_val"] == DBNull.Value || row["idzone"] == DBNull.Value)
                {
                    rwToDel.Add(row);
                    prbProgress.Value++;
                    continue;
                }

                // Лимит кэшируем в переменной limit, т.к. он меняется только при смене фидера, зоны или даты

                var realVal = Convert.ToDouble(row["real_val"]);
                double curLimit;
                // A new limit is fetched when the feeder, the zone or the dts text differs from
                // the previous row; a null previous zone is compared as -1. Example: two rows of
                // feeder 5 in zone 2 with the same dts share one fgetlimit call, and a following
                // row in zone 3 triggers a new one. The previous row may itself be queued for
                // deletion, which is harmless because it is still in the table.
                if (rowIndex == 0 
                    || Convert.ToInt32(row["id"]) != Convert.ToInt32(rowPrev["id"]) 
                    || Convert.ToInt32(row["idzone"]) != Convert.ToInt32(rowPrev["idzone"] == DBNull.Value ? -1 : rowPrev["idzone"])
                    || (row["dts"].ToString() != rowPrev["dts"].ToString()))
                {
                    // fgetlimit is called with the node, the season structure, mode 1 and the
                    // row's datetime. The result is also stored in limit for the following rows.
                    curLimit = limit = dm.GetDoubleNEv2("SELECT {0}fgetlimit({1}, {2}, 1, {3}){4}", MainVar.FuncPrefix,row["idnode"], idZonesType, MainVar.DateToDateTimeFormatNoZone(Convert.ToDateTime(row["dt"])), MainVar.OraDual);
                }
                else curLimit = limit;
                
                // A row stays only when a limit exists and realVal reaches limit * LimitPercent.
                // Example: limit 100, LimitPercent 0.9 and realVal 95 give a threshold of 90, so
                // the row is kept with val 100, val_percent 90 and diff -5. The diff is taken
                // against the full limit, not the percent threshold.
                if (Double.IsNaN(curLimit) || (curLimit * LimitPercent) > realVal)
                {
                    rwToDel.Add(row);
                    prbProgress.Value++;
                    continue;
                }
                row["val"] = curLimit;
                row["val_percent"] = (curLimit * LimitPercent);
                row["diff"] = (realVal - curLimit);
                prbProgress.Value++;
            }
            rwToDel.ForEach(r => tbl.Rows.Remove(r));

            // Keeps one row per feeder, the one with the largest diff. Example: diffs 3, 7, 5 for
            // one feeder. The row with 3 starts as the candidate, 7 replaces it and queues it for
            // removal, and 5 is queued, so only 7 remains. With equal diffs the earlier row wins
            // because the comparison is strict.
            if (cbMax.Checked)
            {
                var maxVal = 0d;
                var curVal = 0d;
                var curId = 0;
                var prevId = 0;
                DataRow rowCalc = null;
                // The list is reused here; its earlier rows have already been removed from the
                // table.
                rwToDel.Clear();
                foreach (var row in tbl.Rows.Cast<DataRow>())
                {
                    var i = tbl.Rows.IndexOf(row);
                    // For the first row the "previous" row is the row itself, which the i == 0
                    // test below handles.
                    var prevRow = i == 0 ? tbl.Rows[i] : tbl.Rows[i - 1];
                    curId = Convert.ToInt32(row["id"]);
                    prevId = Convert.ToInt32(prevRow["id"]);

                    // Установам начальные значения
                    if (i == 0 || curId != prevId)
                    {
                        maxVal = Convert.ToDouble(row["diff"]);
                        curVal = maxVal;
                        rowCalc = row;
                        continue;
                    }
                    curVal = Convert.ToDouble(row["diff"]);
                    if (curVal > maxVal)
                    {
                        maxVal = curVal;
                        rwToDel.Add(rowCalc);
                        rowCalc = row;
                    }
                    else
                    {
                        rwToDel.Add(row);
                    }
                }
                rwToDel.ForEach(r => tbl.Rows.Remove(r));
            }
            grdLimitsEx.DataSource = tbl;
            prbProgress.Visible = false;
            Cursor.Current = crs;
        }

        /// <summary>
        /// Monthly per-zone consumption against the limit. When the second subtab of tcPM2 is open,
        /// the work goes to the chart loader instead. That early return happens before the cursor
        /// and the progress bar are touched.
        /// </summary>
        private void LoadLimitsPM2()
        {
            grdLimitPM2.AutoGenerateColumns = false;

            // Если показать график предела потребления ПМ2
            if (tcPM2.SelectedIndex == 1)
            {
                LoadLimitsChartPM2();
                return;
            }
            var crs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            ProgressStart();

            grdLimitPM2.AllowUserToResizeRows = false;
            grdLimitPM2.Columns["colPM2percent"].Visible = LimitPercent != 1 ? true : false;
            // The difference column is shown only for a feeder selection; the name header names a
            // point or a group accordingly.
            grdLimitPM2.Columns["colPM2Diff"].Visible = IsFidersSelected;
            grdLimitPM2.Columns["colPM2Name"].HeaderText = IsFidersSelected ? Properties.CommonResource.cPoint : Properties.CommonResource.cGroup;

            var begin = MainVar.DateToDateFormat(dtMonthPM2.Value.Date);
            // The range runs from the picked date to the same day one month later, exclusive of
            // the end. Example: 15 March gives 15 March up to, but not including, 15 April.
            var end = MainVar.DateToDateFormat(dtMonthPM2.Value.Date.AddMonths(1));
            // A feeder id list or a group id list is chosen here; either one fills the g.idfiders
            // IN clause.
            var sIds = (IsFidersSelected ? GetSelectedFiders() : GetSelectedGroups());
            var idZonesType = Convert.ToInt32(cbbZonesKinds.SelectedValue);
            var bMonth = MainVar.SqlMonthExtract("g.dt");
            // The inner query sums real_val per feeder and zone over the month and keeps the
            // latest dt. fgetlimit is evaluated in mode 2 at that dt. The outer query computes
            // val_percent and diff in SQL and keeps only sums above val * LimitPercent, so no C#
            // filtering is needed afterwards. LimitPercent is formatted by MainVar.FormatValue and
            // used twice as {0}.
            var qry = string.Format(@"
SELECT id, path, nameobj, namezone, real_val, val, val * {0} as val_percent, real_val - val as diff
FROM
(
	SELECT gr.idfiders as id, {1}fgetfiderpath(gr.idfiders, 0) as path, namefider as nameobj, gr.namezone, gr.real_val, {1}fgetlimit(n.idnode, {2}, 2, gr.dt) as val
	FROM
	(
		SELECT g.idfiders, max(g.dt) as dt, sum(real_val) as real_val, zn.idzone, zn.namezone, min(f.namefider) as namefider
		FROM d_gr30 g
		LEFT JOIN (SELECT z.idzone, z.namezone, m.idmonth, s.startdt, s.enddt, w.startw, w.endw FROM t_seasons s, t_seasonsmonth m, t_zoneswork w, sp_zonenames z WHERE s.idstree = {2} AND m.idseason = s.idseason AND w.idseason = s.idseason AND z.idzone = w.idzone) zn
		ON (zn.idmonth = {3} AND g.dt >= zn.startdt AND g.dt <= zn.enddt AND g.ind >= zn.startw AND g.ind <= zn.endw)
		LEFT JOIN (SELECT idfiders, namefider, idtypefider FROM t_fiders) f ON (f.idfiders = g.idfiders)
		--INNER JOIN (SELECT idfiders, cast(val as integer) val1 FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') p ON (g.idfiders = p.idfiders and g.dr = p.val1)
		LEFT JOIN (SELECT idfiders, cast(val as integer) val1 FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') p ON (g.idfiders = p.idfiders)
		WHERE g.idfiders in ({4}) AND dt >= {5} AND dt < {6} AND (f.idtypefider = -2 OR dr = p.val1)
		GROUP BY g.idfiders, zn.idzone, zn.namezone
	) gr
	LEFT JOIN (SELECT idnode, objref FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA')) n ON (n.objref = gr.idfiders)
) r
WHERE real_val > val * {0}
ORDER BY id, namezone
",
                                     MainVar.FormatValue(LimitPercent),
                // {1} - Sql-префикс
                                     MainVar.FuncPrefix
                    ,
                //{2} - id структуры сезонов
                                     idZonesType
                    ,
                //{3} - Месяц
                                     bMonth,
                //{4} - id фидеров
                                     sIds,
                //{5} - c
                                     begin
                    ,
                //{6} - По
                                     end);


            // On failure the grid is unbound and the progress bar hidden before returning.
            var tbl = dm.ExecQryNE(qry);
            if (tbl == null)
            {
                grdLimitPM2.DataSource = null;
                prbProgress.Visible = false;
                return;
            }
            grdLimitPM2.DataSource = tbl;
            prbProgress.Visible = false;
            Cursor.Current = crs; return;
        }

        private void LoadLimitsChartPM2()
        {
            var crs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            ProgressStart();
            // Both hidden lists are emptied before the chart is rebuilt, so entries from the
            // previous curves don't carry over.
            _hiddenCurveList.Clear();
            _hiddenObjList.Clear();

            grdLimitPM2.AllowUserToResizeRows = false;
            grdLimitPM2.Columns["colPM2percent"].Visible = LimitPercent != 1 ? true : false;
            grdLimitPM2.Columns["colPM2Name"].HeaderText = IsFidersSelected ? Properties.CommonResource.cPoint : Properties.CommonResource.cGroup;

            var begin = MainVar.DateToDateFormat(dtMonthPM2.Value.Date);
            var end = MainVar.DateToDateFormat(dtMonthPM2.Value.Date.AddMonths(1));
            var sIds = (IsFidersSelected ? GetSelectedFiders() : GetSelectedGroups());
            var idZonesType = Convert.ToInt32(cbbZonesKinds.SelectedValue);
            var bMonth = MainVar.SqlMonthExtract("g.dt");
            // The day of month becomes an extra grouping level, giving one point per feeder, zone
            // and day.
            var bDay = MainVar.SqlDayExtract("g.dt");

            // Sums per feeder, node, zone and day, with fgetlimit in mode 2 evaluated at the day's
            // last dt. Days without a limit are left out. The order by feeder, zone and day hands
            // each series its points in sequence.
            var qry = string.Format(@"
SELECT gr.idfiders as id, {0}fgetfiderpath(gr.idfiders, 0) as path, gr.day_val, gr.idzone, gr.namezone, namefider as nameobj, gr.namezone, gr.real_val, val
FROM
(
	SELECT g.idfiders, {1} as day_val, zn.idzone, zn.namezone, sum(real_val) as real_val, {0}fgetlimit(n.idnode, {2}, 2, max(g.dt)) as val, min(f.namefider) as namefider
	FROM d_gr30 g
	LEFT JOIN (SELECT idfiders, namefider, idtypefider FROM t_fiders) f ON (f.idfiders = g.idfiders)
	LEFT JOIN (SELECT idnode, objref FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA')) n ON (n.objref = g.idfiders)
	LEFT JOIN (SELECT z.idzone, z.namezone, m.idmonth, s.startdt, s.enddt, w.startw, w.endw FROM t_seasons s, t_seasonsmonth m, t_zoneswork w, sp_zonenames z WHERE s.idstree = {2} AND m.idseason = s.idseason AND w.idseason = s.idseason AND z.idzone = w.idzone) zn
	ON (zn.idmonth = {3} AND g.dt >= zn.startdt AND g.dt <= zn.enddt AND g.ind >= zn.startw AND g.ind <= zn.endw)
	--INNER JOIN (SELECT idfiders, cast(val as integer) val1 FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') p ON ((f.idtypefider = -2) OR (g.idfiders = p.idfiders and g.dr = p.val1))
	LEFT JOIN (SELECT idfiders, cast(val as integer) val1 FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') p ON (g.idfiders = p.idfiders)
	WHERE g.idfiders in ({4}) AND dt >= {5} AND dt < {6} AND (f.idtypefider = -2 OR dr = p.val1)
	GROUP BY g.idfiders, n.idnode, zn.idzone, zn.namezone, {1}
	
) gr
WHERE gr.val is not null
ORDER BY gr.idfiders, gr.idzone, gr.day_val",
                //{0} - Префикс
                                     MainVar.FuncPrefix,
                //{1} - День месяца
                                     bDay,
                //{2} - id структуры сезонов
                                     idZonesType
                    ,
                //{3} - Месяц
                                     bMonth,
                //{4} - id фидеров
                                     sIds,
                //{5} - c
                                     begin
                    ,
                //{6} - По
                                     end);

            var tbl = dm.ExecQryNE(qry);
            // On failure the previous curves and objects are cleared, so no stale chart stays on
            // screen.
            if (tbl == null)
            {
                zedPM2.GraphPane.CurveList.Clear();
                zedPM2.GraphPane.GraphObjList.Clear();
                zedPM2.Refresh();
                prbProgress.Visible = false;
                Cursor.Current = crs;
                return;
            }
            var dict = new Dictionary<string, Pm2ChartData>();
            // Twice the row count, because the bar is advanced once per row while grouping and
            // again once per series while adding curves.
            prbProgress.Maximum = tbl.Rows.Count * 2;
            foreach (var row in tbl.Rows.Cast<DataRow>())
            {
                // One series per feeder, zone and limit value. Example: id 5, idzone 2 and val 100
                // give "5_2100". A change of limit for the same feeder and zone starts a new
                // series.
                var key = $"{row["id"]}_{row["idzone"]}{row["val"]}";
                if (!dict.ContainsKey(key))
                {
                    // Each series object is constructed from its first row, and OnNewItem is then
                    // called for every row, the first included.
                    dict.Add(key, new Pm2ChartData(row));
                }
                dict[key].OnNewItem(row);
                prbProgress.Value++;
            }

            // Создаем график
            zedPM2.GraphPane.Title.Text = string.Format(Properties.CommonResource.cPotrPeriod, dtMonthPM2.Value.ToString(MainVar.cDT), dtMonthPM2.Value.Date.AddMonths(1).AddDays(-1).ToString(MainVar.cDT));
            zedPM2.GraphPane.CurveList.Clear();
            zedPM2.GraphPane.GraphObjList.Clear();
            // Legend visibility follows the toolbar button's Tag, which holds "show" when the
            // legend is on.
            zedPM2.GraphPane.Legend.IsVisible = tsbLegend.Tag.ToString() == "show";
            // Each series adds its MainLine as a curve and its LimitLine as a graph object.
            dict.Values.ToList().ForEach(data =>
            {
                zedPM2.GraphPane.CurveList.Add(data.MainLine);
                zedPM2.GraphPane.GraphObjList.Add(data.LimitLine);
                prbProgress.Value++;
            });
            // The current width is parsed from the button's Tag with the invariant culture and
            // applied to every line curve.
            zedPM2.GraphPane.CurveList.Where(x => x is LineItem).Cast<LineItem>().ToList().ForEach(l => l.Line.Width = Convert.ToSingle(btLineIncreasePotr.Tag, System.Globalization.CultureInfo.InvariantCulture));

            // The zone combo's change handler is called directly, with null sender and arguments,
            // after all curves are in place.
            cbbGraphZones_SelectedIndexChanged(null, null);
            zedPM2.Refresh();
            // The scale is restored after the refresh so the axes fit the new data.
            zedPM2.RestoreScale(zedPM2.GraphPane);
            prbProgress.Visible = false;
            Cursor.Current = crs; return;
        }

        /// <summary>
        /// Lists quality readings that leave a band around their nominal value. The band is nominal
        /// plus or minus nominal * deviation for the chosen parameter group, and the limits come
        /// from t_fiderskoef or the constant 50.
        /// </summary>
        private void LoadLimitsGridAn()
        {
            grdLimitsAn.AllowUserToResizeRows = false;
            grdLimitsAn.AutoGenerateColumns = false;
            ProgressStart();

            var begin = MainVar.DateToDateFormat(dtBeginAn.Value.Date);
            var end = MainVar.DateToDateFormat(dtEndAn.Value.Date.AddDays(1));
            var sIds = GetSelectedFiders();
            // The percentage control becomes a fraction in invariant culture, so the SQL gets a
            // dot separator. Example: 10 gives "0.1".
            var deviation = Convert.ToDouble(nudDeviation.Value/100).ToString(CultureInfo.InvariantCulture); // Смещение относительно нормального значения
            // Multiplier for the displayed value; it stays "1" unless chbUseKoef is checked.
            var sqlKoef = "1";
            string sqlFilter;
            switch (cbbParam.SelectedIndex)
            {
                // Parameters 8..10 use fgetfiderkoefi and 11..13 use fgetfiderkoefu, while 7 gets
                // 1. The filter always applies these coefficients, with or without chbUseKoef, and
                // the voltage range is optionally multiplied by sqrt(3) when chbLinear is checked.
                // An unchecked high or low box becomes "1 <> 1", which is always false, so with
                // both unchecked no row passes. Example: ku_h 100 and deviation 0.1 flag values of
                // 110 or more as high and 90 or less as low.
                case 0:
                    // Кu и Кi
                    if (chbUseKoef.Checked)
                        sqlKoef = $"CASE WHEN (q.idparam > 7 AND q.idparam < 11) THEN {MainVar.FuncPrefix}fgetfiderkoefi(f.idfiders, q.dt) " +
                              $"WHEN (q.idparam > 10 AND q.idparam < 14) THEN {MainVar.FuncPrefix}fgetfiderkoefu(f.idfiders, q.dt) WHEN q.idparam = 7 THEN 1 END";
                    var sqlKoefH = $"CASE WHEN (q.idparam > 7 AND q.idparam < 11) THEN {MainVar.FuncPrefix}fgetfiderkoefi(f.idfiders, q.dt) " +
                              $"WHEN (q.idparam > 10 AND q.idparam < 14) THEN {MainVar.FuncPrefix}fgetfiderkoefu(f.idfiders, q.dt) WHEN q.idparam = 7 THEN 1 END";
                    var sqlKoefLimit = "CASE WHEN (q.idparam > 7 AND q.idparam < 11) THEN k.ki_h " +
                                       "WHEN (q.idparam > 10 AND q.idparam < 14) THEN k.ku_h " +
                                       "WHEN q.idparam = 7 THEN 50 END";
                    var sqlKoefU = "CASE WHEN (q.idparam > 10 AND q.idparam < 14) THEN sqrt(3) ELSE 1 END";
                    var sqlKoefUC = "1";
                    
                    sqlFilter = string.Format("{0} OR {1}",
                                chbHigh.Checked ? $"q.val * {sqlKoefH} * {(chbLinear.Checked ? sqlKoefU : sqlKoefUC)} >= {sqlKoefLimit} + {sqlKoefLimit} * {deviation}" : "1 <> 1",
                                chbLow.Checked ? $"q.val * {sqlKoefH} * {(chbLinear.Checked ? sqlKoefU : sqlKoefUC)} <= {sqlKoefLimit} - {sqlKoefLimit} * {deviation}" : "1 <> 1");

                    // In this case all four limit columns are shown.
                    grdLimitsAn.Columns["colKuH"].Visible = grdLimitsAn.Columns["colKiH"].Visible = true;
                    grdLimitsAn.Columns["colKuL"].Visible = grdLimitsAn.Columns["colKiL"].Visible = true;
                    break;
                // Only the voltage coefficient and the ku_h limit are used. The sqrt(3) factor is
                // written into the SQL as an invariant-culture number.
                case 1:
                    // Кu
                    if (chbUseKoef.Checked)
                        sqlKoef = $"{MainVar.FuncPrefix}fgetfiderkoefu(f.idfiders, q.dt)"; 
                    var sqlKoefhAll = $"{MainVar.FuncPrefix}fgetfiderkoefu(f.idfiders, q.dt)";
                    sqlFilter = string.Format("{0} OR {1}",
                    chbHigh.Checked ? $"q.val * {sqlKoefhAll} * {(chbLinear.Checked ? Math.Sqrt(3).ToString(CultureInfo.InvariantCulture) : "1")} >= k.ku_h + k.ku_h * {deviation}" : "1 <> 1",
                    chbLow.Checked ? $"q.val * {sqlKoefhAll} * {(chbLinear.Checked ? Math.Sqrt(3).ToString(CultureInfo.InvariantCulture) : "1")} <= k.ku_h - k.ku_h * {deviation}" : "1 <> 1");
                    grdLimitsAn.Columns["colKuH"].Visible = grdLimitsAn.Columns["colKuL"].Visible = chbHigh.Checked || chbLow.Checked;
                    grdLimitsAn.Columns["colKiH"].Visible = grdLimitsAn.Columns["colKiL"].Visible = false;
                    break;
                // Only the current coefficient and the ki_h limit are used, with no linear factor.
                case 2:
                    // Кi
                    if (chbUseKoef.Checked)
                        sqlKoef = $"{MainVar.FuncPrefix}fgetfiderkoefi(f.idfiders, q.dt)";
                    var sqlKoefiAll = $"{MainVar.FuncPrefix}fgetfiderkoefi(f.idfiders, q.dt)";
                    sqlFilter = string.Format("{0} OR {1}",
                                    chbHigh.Checked ? $"q.val * {sqlKoefiAll} >= k.ki_h + k.ki_h * {deviation}" : "1 <> 1",
                                    chbLow.Checked ? $"q.val * {sqlKoefiAll} <= k.ki_h - k.ki_h * {deviation}" : "1 <> 1");
                    grdLimitsAn.Columns["colKuH"].Visible = grdLimitsAn.Columns["colKuL"].Visible = false;
                    grdLimitsAn.Columns["colKiH"].Visible = grdLimitsAn.Columns["colKiL"].Visible = chbHigh.Checked || chbLow.Checked;
                    break;
                // Compared directly against the constant 50 with no coefficient, so no limit
                // columns are shown.
                case 3:
                    sqlFilter = string.Format("{0} OR {1}",
                                    chbHigh.Checked ? $"q.val >= 50 + 50 * {deviation}" : "1 <> 1",
                                    chbLow.Checked ? $"q.val <= 50 - 50 * {deviation}" : "1 <> 1");
                    grdLimitsAn.Columns["colKuH"].Visible = grdLimitsAn.Columns["colKuL"].Visible = false;
                    grdLimitsAn.Columns["colKiH"].Visible = grdLimitsAn.Columns["colKiL"].Visible = false;
                    break;
                // An always-false filter, so the query returns an empty table.
                default:
                    sqlKoef = "1";
                    sqlFilter = "1 <> 1";
                    grdLimitsAn.Columns["colKuH"].Visible = grdLimitsAn.Columns["colKuL"].Visible = false;
                    grdLimitsAn.Columns["colKiH"].Visible = grdLimitsAn.Columns["colKiL"].Visible = false;
                    break;
            }
            // The val column is multiplied by {1}, the coefficient when chbUseKoef is checked. For
            // parameters 11..13 it is also multiplied by {2}, which is sqrt(3) only when the
            // parameter filter is 0 or 1 and chbLinear is checked. A coefficient row matches when
            // dt is in [dtstart, dtend), and an open dtend falls back to the range end. With
            // ShowSerial on, the name gets the meter serial in parentheses, using the database's
            // concat operator and string type.
            var qry = string.Format(@"
SELECT '' path, f.idfiders as id, {0} as nameObj, q.dt as dt, q.val * {1} * (CASE WHEN (q.idparam > 10 AND q.idparam < 14) THEN {2} ELSE 1 END) as val, (SELECT txt FROM sp_quality s WHERE s.idparam = q.idparam) as paramname, ku_h, ku_l, ki_h, ki_l
FROM d_quality q join t_fiders f on f.idfiders = q.idfiders
LEFT JOIN t_fiderskoef k on f.idfiders=k.idfiders and q.dt>=dtstart and q.dt<coalesce(dtend,{6})
WHERE q.idfiders in ({4}) AND q.dt >= {5} AND q.dt < {6} AND q.idparam in ({7}) AND ({8})
ORDER BY f.idfiders, q.dt",
//{0} - Алиас для объекта
Config.Instance.ShowSerial
                                        ? $"f.namefider {MainVar.DbPlus} ' (' {MainVar.DbPlus}  cast({MainVar.FuncPrefix}fgetschetserial(f.idfiders, q.dt) as {(MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar")}) {MainVar.DbPlus} ')'"
                                        : "f.namefider",
//{1} - Коэффициент для выбор преобразователя
                                                                     chbUseKoef.Checked ? sqlKoef : "1",
//{2} - Линейное напряжение для выборок связанных с напряжением
                                                                     (cbbParam.SelectedIndex<=1&&chbLinear.Checked)?Math.Sqrt(3):1,
                                                                     string.Empty,

                //{4} - id фидеров
                sIds,
                //{5} - c
                begin
                ,
                //{6} - По
                end,
                //{7} - Фильтр по параметрам
                GetSelectedParams(),
                //{8} - Фильтр по лимитам
                sqlFilter);

            // The result goes into the shared DataSet as table "tblLimitsAn". On failure the grid
            // is unbound and the progress bar hidden.
            if (!dm.ExecQry(ds, "tblLimitsAn", qry))
            {
                grdLimitsAn.DataMember = string.Empty;
                grdLimitsAn.DataSource = null;
                prbProgress.Visible = false;
                return;
            }

            var tbl = ds.Tables["tblLimitsAn"];

            prbProgress.Maximum = tbl.Rows.Count;
            // Paths are filled the same way as in the exceedance grid: looked up once per feeder
            // and copied down. This relies on the ORDER BY f.idfiders.
            foreach (DataRow row in tbl.Rows.Cast<DataRow>())
            {
                var rowIndex = tbl.Rows.IndexOf(row);
                if (rowIndex == 0 || Convert.ToInt32(row["id"]) != Convert.ToInt32(tbl.Rows[rowIndex - 1]["id"]))
                {
                    row["path"] = GetFiderPath(Convert.ToInt32(row["id"]));
                }
                else row["path"] = tbl.Rows[rowIndex - 1]["path"];
                prbProgress.Value++;
            }
            // DataMember is set before DataSource, so the grid binds to this table as soon as the
            // set is assigned.
            grdLimitsAn.DataMember = "tblLimitsAn";
            grdLimitsAn.DataSource = ds;
            prbProgress.Visible = false;
        }
        #endregion

        #region Загрузка данных
        /// <summary>
        /// Calls the loader for the open tab: 0 is the exceedance grid, 1 the PM2 view and 2 the
        /// quality analysis. Any other index loads nothing.
        /// </summary>
        public override void RefreshData()
        {
            if (TC.SelectedIndex == 0)
                LoadLimitsGridEx();
            else if (TC.SelectedIndex == 1)
                LoadLimitsPM2();
            else if (TC.SelectedIndex == 2)
                LoadLimitsGridAn();
        }
        #endregion
    }
}
