/*
 * Draws the main ZedGraph pane of the form for the tree nodes currently selected in viewF, as
 * line, bar or pie charts of interval data over a chosen date window. CreateGraph turns the
 * selection into an id list and decides whether this call should draw at all. It then resets the
 * pane, builds a date condition from SutType and runs a node query into the "tt" table of ds. For
 * each node row a second query fills "grD", and its rows become points grouped by their Dr value.
 * Those points become curves, bars or pie slices. The call ends by sizing the Y axis and adding
 * limit overlays, then refreshes the control, sharing ds, Sql, needRedrawGraph and
 * viewF.TreeAffectedNeedRedrawFlag with the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZedGraph;

namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    {
        /// <summary>
        /// Returns nothing and rebuilds zgc.GraphPane in place; later steps read fields and
        /// controls of the form (selFiders, selFidersAll, strDr, eType, the radio buttons) as they
        /// stand at the time of the call.
        /// </summary>
        public override void CreateGraph(ZedGraph.ZedGraphControl zgc)
        {
            // Each selected node adds a leading comma, its linked nodes from
            // GetSelectedFiderLinkNodes and its own Name; for nodes A with links "5,6" and B with
            // links "6" this gives ",5,6,A,6,B".
            string strIn = "";
            foreach (MWControls.MWTreeNodeWrapper clm in viewF.TreeFider.SelNodes.Values)
            {
                TreeNode tn = clm.Node;

                strIn += "," + viewF.GetSelectedFiderLinkNodes(tn) + "," + tn.Name;
            }
            try
            {
                // Drops the leading comma; with no selected nodes the string is empty,
                // Substring(1) throws, the catch swallows it and strIn stays "".
                strIn = strIn.Substring(1);
            }
            catch (Exception) { }
            var _list = new List<string>();
            // Splitting and Distinct remove repeated ids, so ",5,6,A,6,B" after trimming becomes
            // "5,6,A,B"; the list is later spliced into the SQL "idnode in (...)" clause.
            _list = strIn.Split(',').Select(x => { return x; }).Distinct().ToList();
            strIn = String.Join(",", _list.ToArray());
            // An empty selection leaves the existing graph untouched, because this return comes
            // before any pane is cleared.
            if (strIn == "") return;

            // The SQL ORDER BY column follows the tree's sort mode: node name for alphabetical
            // order, otherwise the stored sortnum.
            string orderColumn = viewF.tsOrder == TreeSortOrder.Alphabet ? "nodename" : "sortnum";

            #region
            // Redraw gate: when the pane already holds curves and neither flag asks for a redraw,
            // the call only sets needRedrawGraph and returns, so the next call goes on to draw;
            // within this method needRedrawGraph is only ever set to true.
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                if (!needRedrawGraph && !viewF.TreeAffectedNeedRedrawFlag && zgc.GraphPane.CurveList.Count > 0)
                {
                    needRedrawGraph = true;
                    viewF.TreeAffectedNeedRedrawFlag = false;
                    return;
                }
                else
                {
                    // Once drawing goes ahead, the tree's redraw request is counted as handled and
                    // cleared.
                    viewF.TreeAffectedNeedRedrawFlag = false;
                }
            }
            // Only one extra pane is removed, so the master pane keeps the main graph plus any
            // panes beyond the second.
            if (zgc.MasterPane.PaneList.Count > 1) zgc.MasterPane.PaneList.RemoveAt(1);
            #endregion

            #region ЗАПОЛНЕНИЕ ПЕРВОГО ОКНА ОСНОВНЫМ ГРАФИКОМ
            GraphPane pnGraphZed = zgc.GraphPane;
            // The "MainPane" tag marks this pane so other code can tell it apart from extra panes.
            pnGraphZed.Tag = "MainPane";
            using (Graphics grf = CreateGraphics())
                zgc.MasterPane.SetLayout(grf, PaneLayout.SquareRowPreferred);
            // Curves and graph objects from the last draw are removed before anything is added, so
            // repeated calls do not stack curves.
            pnGraphZed.CurveList.Clear();
            pnGraphZed.GraphObjList.Clear();

            pnGraphZed.XAxis.IsVisible = true;
            pnGraphZed.YAxis.IsVisible = true;
            pnGraphZed.XAxis.Scale.Min = 0;
            pnGraphZed.YAxis.Scale.Min = 0;
            pnGraphZed.XAxis.Type = AxisType.Linear;
            // The extremes start at opposite ends so the first plotted value replaces both; if no
            // point is ever plotted new_min_y stays at double.MaxValue, which the step after the
            // loop checks.
            double new_max_y = double.MinValue;
            double new_min_y = double.MaxValue;

            // Only horizontal scrolling, panning and zooming are enabled; the Y range is set by
            // this method and cannot be zoomed by the user.
            zgc.IsShowHScrollBar = true;
            zgc.IsAutoScrollRange = true;
            zgc.ScrollGrace = 0.01;
            zgc.IsEnableHPan = true;
            zgc.IsEnableHZoom = true;
            zgc.IsEnableVPan = false;
            zgc.IsEnableVZoom = false;

            #endregion

            // localSelLinks is a local alias of selLinks, keyed by idfiders, whose value replaces
            // the database path in curve labels.
            Dictionary<int, string> localSelLinks = selLinks;

            #region ОТОБРАЖЕНИЕ ЭЛЕМЕНТОВ УПРАВЛЕНИЯ
            // The line-only toolbar buttons show only for line graphs, the width box for lines and
            // bars; tabSutGr_Resize then re-lays out the tab for the changed toolbar.
            bool isLine = (GetGraphType() == GraphType.Lines);
            btLineIncreaseSut.Visible = isLine;
            btLineDecreaseSut.Visible = isLine;
            toolStripSeparator2.Visible = isLine;
            btGraphLineType.Visible = isLine;
            btnNodes.Visible = isLine;
            toolStripSeparator3.Visible = isLine;
            cbbGraphWidth.Visible = (GetGraphType() == GraphType.Lines || GetGraphType() == GraphType.Bars);
            tabSutGr_Resize(tabSutGr, null);
            #endregion

            #region Формирование запроса на выборку и заготовки на построения графиков
            // Default window covers whole days: from midnight of dtSutBeg up to, but not
            // including, midnight after dtSutEnd; 1 Mar to 3 Mar gives dt>=1 Mar and dt<4 Mar.
            string strWhere = "dt>="
                                 + MainVar.DateToDateFormat(dtSutBeg.Value.Date)
                                 + " and dt<" + MainVar.DateToDateFormat(dtSutEnd.Value.Date.AddDays(1));

            DateTime dtBeg = dtSutBeg.Value;
            DateTime dtEnd = dtSutEnd.Value;
            if (SutType == MainVar.cDatePeriodSelected)
            {
                // For a set of picked dates the condition becomes an OR of one-day ranges, so days
                // between the picked dates are not read.
                strWhere = "(";
                string _or = "";
                foreach (DateTime dt in dateSet)
                {
                    strWhere += _or + "(dt>=" + MainVar.DateToDateFormat(dt.Date) + " and dt<" + MainVar.DateToDateFormat(dt.AddDays(1)) + ")";
                    _or = " or ";
                }
                strWhere += ")";
                // dateSet must hold at least one date, since its first and last entries set the
                // axis range; the axis then spans from the first picked day to the last, including
                // unpicked days.
                dtBeg = dateSet[0];
                dtEnd = dateSet[dateSet.Count - 1];
            }
            else if (SutType == MainVar.cDateSelectedWithTime)
            {
                // One time of day from stmTime is applied to both dates, so 08:30 with 1 Mar and 2
                // Mar gives the window 1 Mar 08:30 to 2 Mar 08:30.
                int time_beg = stmTime.Value.Hours * 60 + stmTime.Value.Minutes;
                dtBeg = dtSutBeg.Value.Date.AddMinutes(time_beg);
                dtEnd = dtSutEnd.Value.Date.AddMinutes(time_beg);
                strWhere = string.Format("dt >= {0} AND dt < {1}", MainVar.DateToDateTimeFormat(dtBeg), MainVar.DateToDateTimeFormat(dtEnd));
            }
            else
            {
                if (SutType == MainVar.cDatePeriod)
                {
                    if (cbTime.Checked)
                    {
                        // Both bounds are minutes after midnight: stmTime sets the start on
                        // dtSutBeg, stmTime2 the end on dtSutEnd.
                        int sutTimeLB = stmTime.Value.Hours * 60 + stmTime.Value.Minutes;
                        int sutTimeUB = stmTime2.Value.Hours * 60 + stmTime2.Value.Minutes;
                        // интервал пересекает границу суток, выставляем дату окончания на следующие сутки
                        dtBeg = dtSutBeg.Value.Date.AddMinutes(sutTimeLB);
                        // An end time of 00:00 gives sutTimeUB 0, so the end moves to midnight
                        // after dtSutEnd; any other end time stays on dtSutEnd itself.
                        if (sutTimeUB > 0)
                            dtEnd = dtSutEnd.Value.Date.AddMinutes(sutTimeUB);
                        else
                            dtEnd = dtSutEnd.Value.Date.AddDays(1).AddMinutes(sutTimeUB);
                        // формирование условия отбора по дате и временным меткам
                        strWhere = string.Format("dt >= {0} AND dt < {1}", MainVar.DateToDateTimeFormat(dtBeg), MainVar.DateToDateTimeFormat(dtEnd));
                    }
                }
            }
            #endregion

            #region
            // Both returns come after the pane was cleared, so in these cases the pane is left
            // empty.
            if (selFiders == "-1") return;

            if (isGroupSelected()) return;

            string labelText = "";
            string yLabel = "";
            // labelText becomes the title suffix and yLabel the X axis title; a SutType not listed
            // leaves both empty. labelText is later reused as the curve label.
            switch (SutType)
            {
                case MainVar.cMonthPeriod:
                    labelText = MainVar.GetMonthName(dtSutBeg.Value.Month) + " " + dtSutBeg.Value.Year.ToString() + Properties.CommonResource.cYear0;
                    yLabel = labelText;
                    break;
                case MainVar.cDatePeriod:
                    labelText = Properties.CommonResource.lblPeriodFrom.TrimEnd() + " " + dtSutBeg.Value.Date.ToString(MainVar.cDT) +
                        " " + Properties.CommonResource.lblTo.TrimEnd() + " " + dtSutEnd.Value.Date.ToString(MainVar.cDT);
                    yLabel = Properties.CommonResource.lblDateDay;
                    break;
                case MainVar.cDateInteraval:
                case MainVar.cDay:
                case MainVar.cDateSelectedWithTime:
                    labelText = dtSutBeg.Value.Date.ToString(MainVar.cDT);
                    yLabel = Properties.CommonResource.lblTimeHours;
                    break;
                case MainVar.cDatePeriodSelected:
                    labelText = Properties.CommonResource.lblChosenDates;
                    yLabel = Properties.CommonResource.lblTimeHours;
                    break;
            }
            #region Label y axis example using EType
            // Meter readings get the metrages caption; other modes take the caption from eType and
            // whether power is selected.
            if (rbPokaz.Checked)
                pnGraphZed.YAxis.Title.Text = Properties.CommonResource.lblMetrages;
            else
                pnGraphZed.YAxis.Title.Text = MainVar.DirectionToLabelEType(eType, rbPower.Checked);
            MainVar.DirectionToUnitEType(eType, 1, rbPower.Checked);
            #endregion
            string label_new = Properties.CommonResource.lblGraphDay;
            pnGraphZed.Title.Text = label_new + labelText;
            pnGraphZed.XAxis.Title.Text = yLabel;
            // The X axis is a date axis in OLE Automation days, from midnight of dtBeg to midnight
            // after dtEnd, so a one-day window spans exactly 1.0 on the axis.
            pnGraphZed.XAxis.Scale.Min = dtBeg.Date.ToOADate();
            pnGraphZed.XAxis.Scale.Max = dtEnd.Date.AddDays(1).ToOADate();
            pnGraphZed.XAxis.Type = AxisType.Date;

            SetGraphFonts(ref pnGraphZed);
            // Fider_DrIDall keeps the idfiders of the row handled last; after the loop the limit
            // overlays parse it, so it must hold one numeric id by then.
            string Fider_DrIDall = "";
            if (!cbUsePred.Checked)
            {
                // Node query: every selected tree node whose idfiders is in selFidersAll, with
                // namefider replaced by the tree node name for LINK nodes.
                Sql = string.Format(@"
SELECT idnode, idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, sortnum, nodename 
FROM t_fiders f 
LEFT JOIN (  SELECT sortnum, objref, idnode, typedenom, nodename  
FROM t_conftree  
WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON ( f.idfiders = ct.objref )
WHERE idnode in ({2}) 
 and idfiders IN ({1}) 
ORDER BY {3} ",
                              MainVar.FuncPrefix, selFidersAll, strIn, orderColumn);
            }
            else
            {
                // With forecast shown, the union returns each node twice, with prognoz 0 and 1,
                // and ORDER BY puts the actual row before the forecast row of the same node.
                Sql = string.Format(@"SELECT idnode, idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, 
case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, 0 as prognoz, sortnum, nodename 
FROM t_fiders f 
LEFT JOIN (  SELECT sortnum, objref, idnode, typedenom, nodename  
FROM t_conftree  
WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON ( f.idfiders = ct.objref )
WHERE idnode in ({2}) and idfiders IN ({1})
union
 SELECT idnode, idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, 
case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, 1 as prognoz, sortnum, nodename  
FROM t_fiders f 
LEFT JOIN (  SELECT sortnum, objref, idnode, typedenom, nodename  
FROM t_conftree  
WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON ( f.idfiders = ct.objref )
WHERE idnode in ({2})  and idfiders IN ({1})
ORDER BY {3}, prognoz",
                              MainVar.FuncPrefix, selFidersAll, strIn, orderColumn);
            }

            // The old "tt" table is removed first so the query fills a fresh table with this
            // query's columns.
            if (ds.Tables["tt"] != null) ds.Tables.Remove("tt");
            if (mx.ExecQry(ds, "tt", Sql))
            {
                // count picks curve colors, maxP sums a row's values for a pie slice, and Interval
                // (minutes per point) persists from row to row as the loop changes it.
                int count = 0;
                double maxP = 0;
                new_max_y = 0;
                pnGraphZed.CurveList.Clear();
                pnGraphZed.GraphObjList.Clear();
                string Interval = "30";

                //Считывание колонки с номерами всех присоединений
                var fiderList = (GetChannels().Split(',').Select(int.Parse)).ToList();
                if (isCheckSource)
                    fiderList = (strDr.Split(',').Select(int.Parse)).ToList();
                // For summed lines one synthetic row per channel is appended with idnode 0,
                // idfiders 0, the channel number in the fiderpath column and a sum label as name;
                // the sum query later reads that channel back from fiderpath.
                if (btnSum.Checked && GetGraphType() == GraphType.Lines)
                    foreach (int _fider in fiderList)
                        ds.Tables["tt"].Rows.Add(new object[] { 0, 0, _fider.ToString(), Properties.CommonResource.lblSum + " " });

                foreach (DataRow row in ds.Tables["tt"].Rows)
                {
                    // TimeRatio doubles the value only for power at 30-minute steps; koefminus is
                    // the sign used when a direction is drawn negative.
                    double TimeRatio = 1;
                    double koefminus = -1;
                    if ((rbPower.Checked) && (rb30min.Checked))
                        TimeRatio = 2;
                    // Technical mode uses 60-minute steps when eType is 3 or 4, otherwise 30,
                    // unless the 60-minute option overrides both.
                    if (rb60min.Checked)
                        Interval = "60";
                    else if (rbTech.Checked)
                    {
                        Interval = "30";
                        if ((eType == 3) || (eType == 4)) Interval = "60";
                    }
                    if (rbPokaz.Checked)
                    {
                        // In meter mode Fider_DrIDall is only updated when paths are shown in
                        // labels.
                        string _fider = row["idfiders"].ToString();
                        if (!Config.Instance.ShowFiderPath) labelText = row["namefider"].ToString();
                        else
                        {
                            string path = row["FiderPath"].ToString();
                            // A path from localSelLinks, when present for this idfiders, replaces
                            // the path the database returned.
                            if (localSelLinks.ContainsKey(int.Parse(row["idfiders"].ToString())))
                                path = localSelLinks[int.Parse(row["idfiders"].ToString())];
                            labelText = path + "/" + row["namefider"]?.ToString();
                            Fider_DrIDall = row["idfiders"].ToString();
                        }

                        // Meter query: groups d_gr30 rows into Interval-sized buckets, where
                        // bucket = (ind - 1) / (Interval / 30) + 1, so with Interval 60 the slots
                        // 1 and 2 form bucket 1 and slots 3 and 4 form bucket 2; zone colors join
                        // on the bucket and the month of dt.
                        Sql = string.Format(@"
SELECT g.dts, g.dt, g.tms, g.namefider, g.idfiders, g.dr, g.koef, g.ind, z.color, g.rcode as rcode, ct.sortnum, sum(val_pokaz) as val_pokaz, ct.nodename
FROM
(
	SELECT {8} dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, tf.namefider, 1.0 as koef, sum(real_val) as real_val, max(rcode) as rcode,  tg.idfiders, min(dt) as dt, max(ind - 1) / ({1} / 30) + 1 as ind, dr, ({1} / 30) / count(*) as cnt_koef, min(val_pokaz) as val_pokaz
	FROM d_gr30 tg, t_fiders tf
	WHERE tg.idfiders = tf.idfiders AND {2} AND tg.idfiders IN ({4}) AND dr IN ({5})
	GROUP BY tg.idfiders, namefider, {8}, dr, ((ind - 1) / ({1} / 30))
) g
LEFT JOIN
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idsTree = {6} AND v.idseason = m.idseason
) z
ON
(
	(g.ind - 1) >= (z.StartW - 1) / ({1} / 30) AND g.ind <= z.EndW / ({1} / 30) AND z.idmonth = {7}
)
LEFT JOIN
(
	SELECT sortnum, objref,nodename
	FROM t_conftree
	WHERE typedenom = 'FIDER'
) ct
ON
(
	g.idfiders = ct.objref
)
GROUP BY dts, dt, tms, idfiders, namefider, dr, koef, ind, color, rcode, sortnum, nodename
ORDER BY dt
",
                                  MainVar.FuncPrefix, Interval, strWhere, "", _fider,
                                  strDr, cbZoneSut.SelectedValue, (MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : (MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)")), MainVar.DbDateToDbDateStr("dt"));
                    }
                    else
                    {
                        // isPredMode tells whether this row is the forecast copy of its node.
                        bool isPredMode = false;
                        string path = "";

                        // The try guards rows without a usable prognoz value, such as the appended
                        // sum rows, which leave that column empty; those rows count as actual
                        // data.
                        try
                        {
                            if (cbUsePred.Checked)
                            {
                                isPredMode = Convert.ToInt32(row["prognoz"].ToString()) == 1;
                            }
                        }
                        catch (Exception)
                        {
                            isPredMode = false;
                        }

                        Fider_DrIDall = row["idfiders"].ToString();
                        // Sum rows, with idfiders "0", never carry a path in their label; forecast
                        // rows get the forecast suffix.
                        if (!Config.Instance.ShowFiderPath || (btnSum.Checked && Fider_DrIDall == "0"))
                            labelText = isPredMode ? row["namefider"].ToString() + " (" + Properties.CommonResource.cForecast + ")" : row["namefider"].ToString();
                        else
                        {
                            path = row["FiderPath"].ToString();
                            if (localSelLinks.ContainsKey(int.Parse(Fider_DrIDall)))
                                path = localSelLinks[int.Parse(Fider_DrIDall)];
                            labelText = isPredMode ? path + "/" + row["namefider"]?.ToString() + " (" + Properties.CommonResource.cForecast + ")" : path + "/" + row["namefider"]?.ToString();
                        }

                        // In technical mode the step length is looked up per node; a sum row
                        // borrows it from the first row of "tt" that has a non-zero idfiders.
                        if (!rb60min.Checked && rbTech.Checked)
                            Interval = Fider_DrIDall == "0"
                                                            ?
                                                            GetTechGrafInterval(ds.Tables["tt"].Rows.Cast<DataRow>()
                                                                                       .First(r => System.Convert.ToInt32(r["idfiders"]) != 0)["idfiders"].ToString(), dtSutEnd.Value) :
                                                            GetTechGrafInterval(Fider_DrIDall, dtSutEnd.Value);
                        // getSQLMaska gives the data template; it takes Interval, an extra
                        // condition with the date window, this idfiders and the Dr list, and the
                        // database prefix.
                        string _sqlTempSum = string.Format(getSQLMaska(rbTech.Checked, isPredMode), Interval, "and " + strWhere + " and tg.idFiders in (" + Fider_DrIDall + ") and tg.dr in (" + strDr + ")", MainVar.GetDbPrefix());
                        string groupBy = "";
                        // Ordering puts negative dr after positive ones: dr -1 sorts as 5, after
                        // dr 1 to 4; forecast mode also keeps rows that only have a forecast
                        // value.
                        if (!isPredMode)
                            groupBy = " WHERE (g.val IS NOT NULL) order by dt,case when dr < 0 then abs(dr) + 4 else dr end,ind";
                        else
                            groupBy = " WHERE (g.val IS NOT NULL or g.pr_val IS NOT NULL) order by dt,case when dr < 0 then abs(dr) + 4 else dr end,ind";

                        // real_val applies koef to the raw value and val1 applies TimeRatio; later
                        // code reads real_val and real_val2.
                        Sql = "select g.*,g.val*koef as real_val, g.real_val2 as real_val2, g.val*" + TimeRatio + " as val1 from (" + _sqlTempSum + ") g " + groupBy;

                        // For a sum row the data query is rebuilt over all of selFidersAll instead
                        // of one id.
                        if (btnSum.Checked && Fider_DrIDall == "0")                    // Если запрашивали данные в целом по РЭС, то получим соответствующую сумму
                        {
                            _sqlTempSum = string.Format(getSQLMaska(rbTech.Checked, isPredMode), Interval, "AND " + strWhere + " AND tg.idFiders IN (" + selFidersAll + ") AND tg.dr IN (" + strDr + ")", MainVar.GetDbPrefix());
                            if (cbUsePred.Checked)
                            {
                                // dr is pinned to the channel stored in the fiderpath column of
                                // the sum row, so each sum row totals one channel across all ids.
                                groupBy = string.Format(@"
WHERE idfiders IN ({0}) AND dr = {1} AND (g.val IS NOT NULL or g.pr_val IS NOT NULL)
GROUP BY dts, tms, drs, g.rcode, g.dt, g.ind, g.dr, g.cnt_koef, g.dts, g.drs
ORDER BY dt, case when dr < 0 then abs(dr) + 4 else dr end, ind", selFidersAll, row["fiderpath"]);

                            }
                            else
                            {
                                groupBy = string.Format(@"
WHERE idfiders IN ({0}) AND dr = {1} AND g.val IS NOT NULL
GROUP BY dts, tms, drs, g.rcode, g.dt, g.ind, g.dr, g.cnt_koef, g.dts, g.drs
ORDER BY dt, case when dr < 0 then abs(dr) + 4 else dr end, ind", selFidersAll, row["fiderpath"]);
                            }
                            // isSource is true only for the four line constants cLineR, cLineS,
                            // cLineT and cLineN.
                            bool isSource = Convert.ToInt32(row["fiderpath"]) == MainVar.cLineR || Convert.ToInt32(row["fiderpath"]) == MainVar.cLineS ||
                                                                                        Convert.ToInt32(row["fiderpath"]) == MainVar.cLineT || Convert.ToInt32(row["fiderpath"]) == MainVar.cLineN;
                            string labForSource = MainVar.DirectionToStr(Convert.ToInt32(row["fiderpath"]), (int)viewF.EType, isCheckSource, " ");
                            if (isSource)
                            {
                                string sheetYes = "";
                                // The source type is looked up as of the end date when that picker
                                // is visible, otherwise as of the start date.
                                string curDate = dtSutEnd.Visible ? MainVar.DateToDateFormat(dtSutEnd.Value.Date) : MainVar.DateToDateFormat(dtSutBeg.Value.Date);
                                // Reads the MAINSOURCE parameter of the tree node whose objref is
                                // Fider_DrIDall, taking the newest entry dated on or before
                                // curDate.
                                string sheetType = mx.GetStringNE(
                                            @"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", Fider_DrIDall, curDate);
                                // An empty or non-numeric result leaves mainSheet at 0, which
                                // skips the name lookup below.
                                int mainSheet = 0;
                                try
                                {
                                    mainSheet = int.Parse(sheetType);
                                }
                                catch (Exception) { };
                                if (mainSheet != 0)
                                {
                                    sheetYes = mx.GetStringNE(@"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", Fider_DrIDall, curDate);
                                    // The name of the source type from sp_list is appended to the
                                    // label only when one was found.
                                    labForSource = sheetYes == "" ? labForSource : labForSource + " (" + sheetYes + ") " + Properties.CommonResource.rbRegular;
                                }
                                // When no name was found but sp_list has TYPESOURCE entries, the
                                // meter label is appended instead; this also covers mainSheet 0.
                                if (sheetYes == "" && mx.Exists("select 1 from sp_list " + " where denom='TYPESOURCE'"))
                                {
                                    labForSource = labForSource + " (" + Properties.CommonResource.cMeter + ") " + Properties.CommonResource.rbRegular;
                                }
                            }
                            // The sum query returns one row per time slot with idfiders 0 and the
                            // label prefix plus labForSource as name, summing val, real_val,
                            // real_val2 and val1 over all ids.
                            Sql = string.Format(@"SELECT 'Сумма {0}' as namefider, 0 as idfiders, g.dts, g.tms, g.drs, sum(g.val) as val, g.rcode, g.dt, g.ind, g.dr, g.cnt_koef, sum(g.val * koef) as real_val, sum(g.real_val2) as real_val2, sum(g.val * {1}) as val1 FROM ({2}) g {3}", labForSource, TimeRatio, _sqlTempSum, groupBy);
                        }
                    }

                    // Each channel gets its own point list and a last-date entry starting at 0;
                    // Add throws on a repeated key, so the channel list must not repeat a value.
                    PointPairList list = new PointPairList();
                    Dictionary<int, PointPairList> listOfPoints = new Dictionary<int, PointPairList>();
                    Dictionary<int, XDate> dateYesterday = new Dictionary<int, XDate>();
                    for (int j = 0; j < fiderList.Count; j++)
                    {
                        int _fider = fiderList[j];
                        listOfPoints.Add(_fider, new PointPairList());
                        dateYesterday.Add(_fider, 0);
                    }

                    //Заполнение основных графиков
                    int intt = 0;    //Переменная для расчета оси почасового интервала         
                    // An empty Sql skips the data read, which leaves every list empty and adds no
                    // curve for this row.
                    if (Sql != "" && mx.ExecQry(ds, "grD", Sql))
                    {
                        string timeNext = "";
                        int intvl = int.Parse(Interval);
                        foreach (DataRow rowk in ds.Tables["grD"].Rows)
                        {
                            // intt is points per hour: 2 for 30-minute data, 1 for hourly, and 60
                            // / Interval in technical mode, so 15-minute data gives 4.
                            intt = 2;
                            int pokN = 1;
                            // pokN scales values to an hourly rate for power: 2 at 30 minutes, 60
                            // / Interval in technical power mode, otherwise 1.
                            if ((rb30min.Checked) && (rbPower.Checked)) pokN = 2;
                            if (rb60min.Checked) intt = 1;
                            if (rbTech.Checked)
                            {
                                double pokazInterv = double.Parse(Interval);
                                if (rbPower.Checked)
                                    pokN = (int)(60 / pokazInterv);
                                else pokN = 1;
                                intt = (int)(60 / pokazInterv);
                            }
                            // indeX is hours from midnight at the end of the slot: ind 3 with intt
                            // 2 gives 1.5 hours, later turned into 01:30.
                            double indeX = double.Parse(rowk["ind"].ToString()) / intt;
                            string valueX;
                            // The value column follows the chosen mode: meter readings, values
                            // without loss, with loss, or otherwise the difference real_val -
                            // real_val2 when both are present.
                            if (rbPokaz.Checked)
                                valueX = rowk["val_pokaz"].ToString();
                            else if (rbWithoutLoss.Checked || rbTech.Checked)
                                valueX = rowk["real_val2"].ToString();
                            else if (rbWithLoss.Checked)
                                valueX = rowk["real_val"].ToString();
                            else if (rowk["real_val"] != DBNull.Value && rowk["real_val2"] != DBNull.Value)
                            {
                                var val = Convert.ToDouble(rowk["real_val"]) - Convert.ToDouble(rowk["real_val2"]);
                                valueX = val.ToString();
                            }
                            else
                                valueX = string.Empty;

                            // Missing values are plotted as 0 rather than skipped.
                            if (string.IsNullOrEmpty(valueX))
                                valueX = "0";

                            double value;
                            // Dr equal to dPlus is drawn below the axis only when the in/out
                            // toggle, consumption, graph 1 and the graph tab are all active
                            // together.
                            if (btInOut.Checked && int.Parse(rowk["Dr"].ToString()) == MainVar.dPlus && rbPotr.Checked && btGr1.Checked && TCSut.SelectedPage == tabSutGr)
                                value = double.Parse(valueX) * pokN * koefminus;
                            else
                                value = double.Parse(valueX) * pokN;

                            // Values are shown in thousands unless kW is selected, so 2500 becomes
                            // 2.5.
                            if (!rbKW.Checked) value = value / 1000;
                            if (new_max_y < value) new_max_y = value;
                            if (new_min_y > value) new_min_y = value;

                            // timeNext always ends up as this row's dt text and gives the calendar
                            // day of the point; DateTime.Parse reads it with the current culture.
                            if (rowk["dt"].ToString() != timeNext) timeNext = rowk["dt"].ToString();

                            // Hours become minutes and are split into hour and minute, so 1.5
                            // hours gives 90 minutes, which is hour 1, minute 30.
                            indeX *= 60;
                            DateTime myDateTime = DateTime.Parse(timeNext);
                            int hourInt = (int)(indeX / 60);
                            int minuteInt = (int)(indeX % 60);

                            XDate myDate = new XDate(myDateTime.Year, myDateTime.Month, myDateTime.Day, hourInt, minuteInt, 0);

                            // The XDate is stored as its OLE Automation value, which matches the
                            // date axis set earlier.
                            indeX = myDate;
                            // maxP adds up every value of this row's query; only the pie slice
                            // uses the total.
                            maxP += value;

                            //Заполнение основных графиков
                            if (TCSut.SelectedPage == tabSutGr)
                            {
                                // DrK must be one of the channel keys, or the dictionary lookup
                                // throws.
                                int DrK = int.Parse(rowk["Dr"].ToString());
                                XDate _data = dateYesterday[DrK];
                                // FillingHoles gets this channel's previous X by ref, the step
                                // length, the new X, the point list and the current minimum; the
                                // updated date is stored back so the next row of the same channel
                                // continues from it.
                                FillingHoles(ref _data, intvl, indeX, listOfPoints[DrK], new_min_y);
                                dateYesterday[DrK] = _data;

                                listOfPoints[DrK].Add(indeX, value);
                            }
                        }
                    }
                    GraphType graphType = GetGraphType();
                    switch (graphType)
                    {
                        case GraphType.Lines:
                            foreach (var _point_list_item in listOfPoints)
                            {
                                // In histogram line mode each series gets an extra first point one
                                // step earlier with the same Y, 60 / intt minutes back, so with
                                // intt 2 a first point at 00:30 gains one at 00:00.
                                list = listOfPoints[_point_list_item.Key];
                                if (list.Count > 0)
                                {
                                    if (mnGraphLineHisto.Checked)
                                    {
                                        listOfPoints[_point_list_item.Key].Insert(0,
                                            new XDate(new XDate(list[0].X).DateTime.AddMinutes((-1) * (60 / intt))),
                                            list[0].Y);
                                    }

                                }
                            }

                            foreach (var _point_list_item in listOfPoints)
                            {
                                if (listOfPoints[_point_list_item.Key].Count > 0)
                                {
                                    string idtOrDir = "";

                                    // The label suffix is the direction text for the channel key;
                                    // for the four line constants the source type name found for
                                    // Fider_DrIDall is appended.
                                    if (_point_list_item.Key > MainVar.cIdtShift && isCheckSource) // для ИДТ == по коде присоединения                                        
                                        idtOrDir = MainVar.DirectionToStr(_point_list_item.Key, (int)viewF.EType, isCheckSource, " ");
                                    else
                                    {
                                        idtOrDir = MainVar.DirectionToStr(_point_list_item.Key, (int)viewF.EType, isCheckSource, " ");

                                        int driOrFider = _point_list_item.Key;
                                        if (driOrFider == MainVar.cLineR ||
                                            driOrFider == MainVar.cLineS ||
                                            driOrFider == MainVar.cLineT ||
                                            driOrFider == MainVar.cLineN)
                                        {
                                            string curDate = dtSutEnd.Visible ? MainVar.DateToDateFormat(dtSutEnd.Value.Date) : MainVar.DateToDateFormat(dtSutBeg.Value.Date);
                                            string sheetType = mx.GetStringNE(
                                            @"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", Fider_DrIDall, curDate);
                                            int mainSheet = 0;
                                            try
                                            {
                                                mainSheet = int.Parse(sheetType);
                                            }
                                            catch (Exception) { };
                                            if (mainSheet != 0)
                                            {
                                                string sheetYes = "";
                                                sheetYes = mx.GetStringNE(@"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", Fider_DrIDall, curDate);
                                                idtOrDir = sheetYes == "" ? idtOrDir : idtOrDir + " " + sheetYes + " " + Properties.CommonResource.rbRegular;
                                            }
                                        }
                                    }
                                    // All curves of one node row share GetColor(count) here;
                                    // curves are recolored one by one later when there are at most
                                    // 12.
                                    pnGraphZed.AddCurve(labelText + " (" + string.Format("{0}", idtOrDir) + ")", listOfPoints[_point_list_item.Key], GetColor(count), SymbolType.Default);
                                }
                            }

                            break;
                        case GraphType.Bars:
                            foreach (var _point_list_item in listOfPoints)
                            {
                                if (listOfPoints[_point_list_item.Key].Count > 0)
                                {
                                    string idtOrDir = "";

                                    if (_point_list_item.Key > MainVar.cIdtShift && isCheckSource) // для ИДТ == по коде присоединения                                        
                                        idtOrDir = MainVar.DirectionToStr(_point_list_item.Key, (int)viewF.EType, isCheckSource, " ");
                                    else
                                    {
                                        idtOrDir = MainVar.DirectionToStr(_point_list_item.Key, (int)viewF.EType, isCheckSource, " ");

                                        int driOrFider = _point_list_item.Key;
                                        if (driOrFider == MainVar.cLineR ||
                                            driOrFider == MainVar.cLineS ||
                                            driOrFider == MainVar.cLineT ||
                                            driOrFider == MainVar.cLineN)
                                        {
                                            string curDate = dtSutEnd.Visible ? MainVar.DateToDateFormat(dtSutEnd.Value.Date) : MainVar.DateToDateFormat(dtSutBeg.Value.Date);
                                            string sheetType = mx.GetStringNE(
                                        @"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", Fider_DrIDall, curDate);
                                            int mainSheet = 0;
                                            try
                                            {
                                                mainSheet = int.Parse(sheetType);
                                            }
                                            catch (Exception) { };
                                            if (mainSheet != 0)
                                            {
                                                string sheetYes = "";
                                                sheetYes = mx.GetStringNE(@"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", Fider_DrIDall, curDate);
                                                idtOrDir = sheetYes == "" ? idtOrDir : idtOrDir + " " + sheetYes + " " + Properties.CommonResource.rbRegular;
                                            }
                                        }
                                    }
                                    // Bars advance count on every bar, which is why the count step
                                    // after the switch skips bars.
                                    pnGraphZed.AddBar(labelText + " (" + string.Format("{0}", idtOrDir) + ")", listOfPoints[_point_list_item.Key], GetColor(count++));
                                }
                            }
                            break;
                        case GraphType.Pie:
                            // A pie gets one slice per node row, sized by the sum of all its
                            // values; maxP is reset so the next row starts from zero.
                            PieItem pie = pnGraphZed.AddPieSlice(maxP, GetColor(count),
                                                Color.WhiteSmoke, 45F, 0.0, labelText);
                            pie.LabelType = PieLabelType.Name_Value_Percent;
                            maxP = 0;
                            break;
                    }
                    // Lines and pies advance the color index once per node row.
                    if (GetGraphType() != GraphType.Bars)
                        count++;
                }
            }


            // When nothing was plotted the Y range is treated as 0 to 0.
            if (new_min_y == double.MaxValue) { new_min_y = 0; new_max_y = 0; }
            GraphType resultGraphType = GetGraphType();
            switch (resultGraphType)
            {
                case GraphType.Lines:
                    // Equal non-zero values get a 10% band on each side: all 5 gives 4.5 to 5.5
                    // and all -5 gives -5.5 to -4.5.
                    if (new_min_y == new_max_y && new_min_y != 0) //все значения равны, но не равны нулю 
                    {
                        pnGraphZed.YAxis.Scale.Min = (new_max_y > 0 ? new_max_y - new_max_y / 10 : new_max_y + new_max_y / 10);
                        pnGraphZed.YAxis.Scale.Max = (new_max_y > 0 ? new_max_y + new_max_y / 10 : new_max_y - new_max_y / 10);
                    }
                    else if (new_min_y == 0 && new_max_y == 0) // все значения равны нулю
                    {
                        // All-zero data gets a Y axis up to 1 so the plot does not collapse.
                        pnGraphZed.YAxis.Scale.Max = 1;
                    }
                    else
                    {
                        // Otherwise the range grows by a tenth of the spread on both ends, except
                        // that a bound lying at 0 stays there: min 2, max 12 gives 1 to 13, while
                        // min 0, max 12 gives 0 to 13.2.
                        pnGraphZed.YAxis.Scale.Min = (new_min_y == 0 && new_max_y > 0 ? 0 : new_min_y - (new_max_y - new_min_y) / 10);
                        pnGraphZed.YAxis.Scale.Max = (new_max_y == 0 && new_min_y < 0 ? 0 : new_max_y + (new_max_y - new_min_y) / 10);
                    }
                    pnGraphZed.YAxis.MajorGrid.IsVisible = true;
                    pnGraphZed.YAxis.MinorGrid.IsVisible = true;
                    #region CURVES
                    // With at most 12 curves each gets its own color by position and the legend
                    // follows the tag of tsbLegend; with more the legend is hidden.
                    // tsbLegend.Checked always shows the opposite of the legend's visibility.
                    if (pnGraphZed.CurveList.Count <= 12)
                    {
                        int jj = 0;
                        foreach (LineItem myCurve in pnGraphZed.CurveList)
                        {
                            myCurve.Color = GetColor((jj++));
                            if (myCurve.Points.Count != 1)
                                myCurve.Symbol.Type = SymbolType.Default;
                        }
                        if (tsbLegend.Tag != null)
                        {
                            zedGrSut.GraphPane.Legend.IsVisible = (tsbLegend.Tag.ToString() == "show");
                            tsbLegend.Checked = !zedGrSut.GraphPane.Legend.IsVisible;
                        }
                    }
                    else
                    {
                        zedGrSut.GraphPane.Legend.IsVisible = false;
                        tsbLegend.Checked = !zedGrSut.GraphPane.Legend.IsVisible;
                    }
                    #endregion
                    #region Графики - ограничения по потреблению и генерации

                    string szon = cbZoneSut.SelectedValue.ToString();
                    // Limit overlays are drawn only for a single selected id, power mode and a
                    // chosen zone.
                    if (selFiders != "-1" && !selFiders.Contains(",") && rbPower.Checked && szon != "-1")
                    {
                        double yUp = pnGraphZed.YAxis.Scale.Max;
                        double yLow = pnGraphZed.YAxis.Scale.Min;
                        // The limit checks use the id of the node row handled last, stored in
                        // Fider_DrIDall.
                        int fider = int.Parse(Fider_DrIDall);
                        // определяем мин. и макс. значения на всем периоде при разных Y
                        for (DateTime tBeg = GetDtBeg().Date; tBeg <= GetDtEnd().Date; tBeg = tBeg.AddDays(1))
                            if (CheckLastPower30Value(fider, tBeg.Date, ref pnGraphZed, ref yUp, ref yLow))
                                if (yUp + yLow > 0)
                                {
                                    if (pnGraphZed.YAxis.Scale.Max <= yUp)
                                        pnGraphZed.YAxis.Scale.Max = yUp + yUp / 5;
                                    if (pnGraphZed.YAxis.Scale.Min > yLow)
                                        pnGraphZed.YAxis.Scale.Min = yLow - yLow / 5;
                                }
                        // In technical mode with Sql1 set, the group limit graph is added and may
                        // widen the axis the same way.
                        if (rbTech.Checked && Sql1 != "")
                        {
                            AddPowerGroupGraf(pnGraphZed, ref yUp, ref yLow);
                            if (pnGraphZed.YAxis.Scale.Max <= yUp)
                                pnGraphZed.YAxis.Scale.Max = yUp + yUp / 5;
                            if (pnGraphZed.YAxis.Scale.Min > yLow)
                                pnGraphZed.YAxis.Scale.Min = yLow - yLow / 5;
                        }
                    }
                    #endregion
                    break;
                case GraphType.Bars:
                    // Bars use the same Y range rules as lines but keep their colors and legend as
                    // added.
                    if (new_min_y == new_max_y && new_min_y != 0)
                    {
                        pnGraphZed.YAxis.Scale.Min = (new_max_y > 0 ? new_max_y - new_max_y / 10 : new_max_y + new_max_y / 10);
                        pnGraphZed.YAxis.Scale.Max = (new_max_y > 0 ? new_max_y + new_max_y / 10 : new_max_y - new_max_y / 10);
                    }
                    else if (new_min_y == 0 && new_max_y == 0)
                    {
                        pnGraphZed.YAxis.Scale.Max = 1;
                    }
                    else
                    {
                        pnGraphZed.YAxis.Scale.Min = (new_min_y == 0 && new_max_y > 0 ? 0 : new_min_y - (new_max_y - new_min_y) / 10);
                        pnGraphZed.YAxis.Scale.Max = (new_max_y == 0 && new_min_y < 0 ? 0 : new_max_y + (new_max_y - new_min_y) / 10);
                    }
                    pnGraphZed.YAxis.MajorGrid.IsVisible = true;
                    pnGraphZed.YAxis.MinorGrid.IsVisible = true;
                    break;
                case GraphType.Pie:
                    // Pie charts have no meaningful Y axis, so both grids are hidden.
                    pnGraphZed.YAxis.MajorGrid.IsVisible = false;
                    pnGraphZed.YAxis.MinorGrid.IsVisible = false;
                    break;
            }
            #endregion

            pnGraphZed.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45F);
            pnGraphZed.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45F);

            // ScaleFromZero runs after the Y range is set and may change it according to
            // btFromZero.
            ScaleFromZero(zgc, btFromZero, false, false);

            // AxisChange makes ZedGraph recompute the axes from the values set above; the zone,
            // settings and repaint steps follow it.
            zgc.AxisChange();

            // Zone shading is recalculated on zedGrSut for the new data and scales.
            cbZoneSutRecalc(zedGrSut);

            GraphSettingsRechecking(zgc);
            zgc.Refresh();
        }
    }
}
