/*
 * Builds the consumption chart in a ZedGraph control for the feeders or groups selected in the
 * tree. It first turns the tree selection into a de-duplicated list of node ids and decides
 * whether to skip this call because curves already exist and no redraw was requested. If it goes
 * on, it resets the pane, axes and toolbar. Then it queries the feeder or group list into table
 * "tt" and, for each row, queries aggregated values into "grD", adding them as lines, bars or pie
 * slices. The running minimum and maximum set the Y range; the needRedrawGraph and
 * viewF.TreeAffectedNeedRedrawFlag fields carry the redraw decision between calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing;
using ZedGraph;
using System.Linq;
using System.Collections.Generic;
using ARM.Properties;

namespace ARM
{
    public partial class fViewConsumption : fBaseViewForm
    {
        /// <summary>
        /// Rebuilds the main pane of zgc in place. Every series is built from SQL text assembled
        /// here and sent through mx.ExecQry. The series type depends on GetGraphType, on whether a
        /// group is selected, and on the zone, date and forecast checkboxes.
        /// </summary>
        public override void CreateGraph(ZedGraphControl zgc)
        {
            // Collects the ids of the selected tree nodes together with their linked nodes as one
            // comma-joined string, for the idnode filter in the feeder query.
            string selFiderLinkNodes = "";

            // Each selected node adds a leading comma, then its linked node ids from
            // GetSelectedFiderLinkNodes, then its own Name. Two selections therefore give
            // ",a,A,b,B".
            foreach (MWControls.MWTreeNodeWrapper d in viewF.TreeFider.SelNodes.Values)
            {
                selFiderLinkNodes += "," + base.viewF.GetSelectedFiderLinkNodes(d.Node) + "," + d.Node.Name;
            }

            try
            {
                // Drops the leading comma. With no selection the string is empty, so Substring(1)
                // throws ArgumentOutOfRangeException, which is caught, and the value stays "".
                selFiderLinkNodes = selFiderLinkNodes.Substring(1);
            }
            catch (Exception _)
            {

            }

            List<string> linkedIds = new List<string>();

            // Splitting and applying Distinct removes ids repeated across selected nodes, for
            // example "5,7,5" becomes "5,7". The first occurrence of each id keeps its order.
            linkedIds = selFiderLinkNodes.Split(',').Select(x => x).Distinct().ToList();
            selFiderLinkNodes = string.Join(",", linkedIds.ToArray());

            // With nothing selected the method returns before touching the pane, so whatever is
            // drawn stays on screen.
            if (selFiderLinkNodes == "")
                return;

            if (zgc.MasterPane.PaneList.Count > 0)
            {
                // When a pane exists, curves are present and neither flag asks for a redraw, this
                // call only arms needRedrawGraph and returns. The existing curves stay, and the
                // next call goes on to redraw. Any call that gets past this point clears the tree
                // flag.
                if (!needRedrawGraph && !viewF.TreeAffectedNeedRedrawFlag && zgc.GraphPane.CurveList.Count > 0)
                {
                    needRedrawGraph = true;
					viewF.TreeAffectedNeedRedrawFlag = false;
                    return;
                }
				else
				{
					viewF.TreeAffectedNeedRedrawFlag = false;
				}
            }

            // Removes the pane at index 1 so that the pane being rebuilt below is the first in the
            // MasterPane.
            if (zgc.MasterPane.PaneList.Count > 1)
            {
                zgc.MasterPane.PaneList.RemoveAt(1);
            }

            GraphPane zgr = zgc.GraphPane;

            // Marks this pane as the main consumption pane by its Tag.
            zgr.Tag = "MainPane";

            // SetLayout needs a Graphics object, which is taken from the form and disposed right
            // after the layout is applied.
            using (Graphics g = this.CreateGraphics())
            {
                zgc.MasterPane.SetLayout(g, PaneLayout.SingleRow);
            }

            // Old curves and graph objects are removed here, before the early returns at the group
            // and feeder checks below. Those returns therefore leave an empty chart rather than a
            // stale one.
            zgr.CurveList.Clear();
            zgr.GraphObjList.Clear();
            zgr.XAxis.IsVisible = true;
            zgr.YAxis.IsVisible = true;
            zgr.XAxis.Scale.Min = 0;
            zgr.YAxis.Scale.Min = 0;
            zgr.XAxis.Type = AxisType.Linear;

            // Starting dMax at MinValue and dMin at MaxValue means the first plotted value
            // replaces both. If no value is ever plotted, dMin stays at MaxValue, which the check
            // after the loop detects.
            double dMax = Double.MinValue,
                dMin = Double.MaxValue;

            // Only horizontal scrolling, panning and zooming are enabled; the Y range is computed
            // below and is not changed by the user.
            zgc.IsShowHScrollBar = true;
            zgc.IsAutoScrollRange = true;
            zgc.ScrollGrace = 0.01;

            zgc.IsEnableHPan = true;
            zgc.IsEnableHZoom = true;
            zgc.IsEnableVPan = false;
            zgc.IsEnableVZoom = false;

            // The line-width buttons, line-type menu, node checkbox and their separators are shown
            // only for line charts.
            btLineIncreasePotr.Visible = (GetGraphType() == GraphType.Lines);
            btLineDecreasePotr.Visible = (GetGraphType() == GraphType.Lines);
            toolStripSeparator4.Visible = (GetGraphType() == GraphType.Lines);
            btGraphLineType.Visible = (GetGraphType() == GraphType.Lines);
            chbNodes.Visible = (GetGraphType() == GraphType.Lines);
            toolStripSeparator5.Visible = (GetGraphType() == GraphType.Lines);

            // The width combo applies to both line and bar charts, so it stays visible for either.
            cbbGraphWidth.Visible = GetGraphType() == GraphType.Lines || GetGraphType() == GraphType.Bars;

            // linksId maps a feeder id to a path string that replaces the queried fiderpath when
            // labels are built with ShowFiderPath on.
            var linksId = selLinks;
            tabPotrGr_Resize(tabPotrGr);

            // "-1" in selGroups or selFiders means there is nothing to chart, so the method
            // returns with the cleared pane.
            if (isGroupSelected())
            {
                if (selGroups == "-1")
                    return;
            }
            else
            {
                if (selFiders == "-1")
                    return;
            }

            // Default title covering the period between the two date pickers. It is replaced
            // inside the row loop for period choices 0 and 3.
            zgr.Title.Text = CommonResource.lblConsumprionPeriodFrom + " " + dtPotrBeg.Text + " " + CommonResource.lblTo + " " + dtPotrEnd.Text;

            // //формируем naming заголовков

            string txt = CommonResource.tabConsumption;

            zgr.YAxis.Title.Text = txt;
            // In date mode the X axis spans from the start day to midnight after the end day, as
            // OLE Automation dates, so the last day fits fully. Otherwise the axis runs 0 to 24,
            // and every point is placed at X = 12.
            if (cbUseDt.Checked)
            {
                zgr.XAxis.Scale.Min = dtPotrBeg.Value.Date.ToOADate();
                zgr.XAxis.Scale.Max = dtPotrEnd.Value.Date.AddDays(1).ToOADate();
                zgr.XAxis.Type = AxisType.Date;
                zgr.XAxis.Title.Text = CommonResource.lblTimeSut;
            }
            else
            {
                zgr.XAxis.Scale.Min = 0;
                zgr.XAxis.Scale.Max = 24;
                zgr.XAxis.Scale.Format = "";
                zgr.XAxis.Type = AxisType.Linear;
                zgr.XAxis.Title.Text = "";
            }

            SetGraphFonts(ref zgr);
            // strDr2 is the comma list of selected channel ids. channelIds is parsed from it and
            // later gets one point list per channel for each row.
            strDr2 = GetChannels(clcDr2);
            List<int> channelIds = strDr2.Split(',').Select(int.Parse).ToList();
            // Ordering column for the feeder list, following the tree's sort order.
            string _Order = viewF.tsOrder == TreeSortOrder.Alphabet ? "nodename" : "sortnum";
            // Both group branches issue the same query, listing id and name of the selected
            // groups; each group becomes one row of the loop.
            if (isGroupSelected() && (GetGraphType() == GraphType.Pie || GetGraphType() == GraphType.Bars))
            {
                Sql = "select idgr, namegr from gr_descr where idgr in (" + selGroups + ")";
            }
            else
            {
                if (isGroupSelected())
                    Sql = "select idGr, namegr from gr_descr where idGr in (" + selGroups + ")";
                else
                {
                    if (!cbUsePred.Checked)
                    {
                        // Feeder list without forecast joins t_fiders to tree entries of type
                        // FIDER, CALCDATA or LINK. For LINK entries the label name comes from the
                        // tree node rather than the feeder. Rows are limited to the selected nodes
                        // and to selFidersAll.
                        Sql = string.Format(@"
SELECT idnode, idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, ct.sortnum, ct.nodename 
FROM t_fiders f 
LEFT JOIN (  SELECT sortnum, objref, idnode, typedenom, nodename  
FROM t_conftree  
WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON ( f.idfiders = ct.objref )
WHERE idnode in ({2}) 
 and idfiders IN ({1}) ORDER BY {3} ", MainVar.FuncPrefix, selFidersAll, selFiderLinkNodes, _Order);
                    }
                    else
                    {
                        // With forecast on, the same rows are returned twice through a union, with
                        // prognoz 0 and 1. Ordering by prognoz puts each feeder's actual row right
                        // before its forecast row, so each feeder produces two series.
                        Sql =
                            string.Format(@"SELECT idnode, idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, 
case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, 0 as prognoz, ct.sortnum, ct.nodename 
FROM t_fiders f 
LEFT JOIN (  SELECT sortnum, objref, idnode, typedenom, nodename  
FROM t_conftree  
WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON ( f.idfiders = ct.objref )
WHERE idnode in ({2}) and idfiders IN ({1})
union
 SELECT idnode, idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, 
case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, 1 as prognoz, ct.sortnum, ct.nodename  
FROM t_fiders f 
LEFT JOIN (  SELECT sortnum, objref, idnode, typedenom, nodename  
FROM t_conftree  
WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' ) ct ON ( f.idfiders = ct.objref )
WHERE idnode in ({2})  and idfiders IN ({1})
ORDER BY {3}, prognoz", MainVar.FuncPrefix, selFidersAll, selFiderLinkNodes, _Order);
                    }
                }
            }

            // Each row of table "tt" becomes one feeder or group series. If this query fails,
            // nothing is added, and the range check after the loop zeroes dMin and dMax.
            if (mx.ExecQry(ds, "tt", Sql))
            {
                // nn counts rows and picks the row's color. dd accumulates the row's values for a
                // pie slice. dMax restarts at 0, so the tracked maximum is never below 0 once rows
                // are read.
                int nn = 0;
                double dd = 0;
                dMax = 0;

                if (isGroupSelected())
                {
                    // In group mode the curve and object lists are cleared again just before group
                    // series are added.
                    zgr.CurveList.Clear();
                    zgr.GraphObjList.Clear();
                }

                string idFider = "";

                foreach (DataRow dr in ds.Tables["tt"].Rows)
                {
                    string t;

                    // Period choices 0 and 3 cover a single day: the end picker is set to the
                    // start date and the title switches to the one-day form. This repeats for
                    // every row.
                    if (cbPeriodPotr.SelectedIndex == 0 || cbPeriodPotr.SelectedIndex == 3)
                    {
                        dtPotrEnd.Value = dtPotrBeg.Value;
                        zgr.Title.Text = CommonResource.tabConsumption + " " + CommonResource.lblOf + " " + dtPotrBeg.Text;
                    }

                    if (cbPeriodPotr.SelectedIndex == 0) // ежедневно
                    {
                        dtPotrEnd.Value = dtPotrBeg.Value;
                    }

                    // sd is the start day and ed the day after the end day, used as an exclusive
                    // bound (dt < ed). edOrig is the end day itself, used to look up the main
                    // source valid on that date.
                    String sd = MainVar.DateToDateFormat(
                            dtPotrBeg.Value.Date);
                    String ed = MainVar.DateToDateFormat(
                            dtPotrEnd.Value.Date.AddDays(1));

                    String edOrig = MainVar.DateToDateFormat(dtPotrEnd.Value.Date);

                    // Period choices 4 and 5 shift both bounds by stmTime. For example, a start
                    // and end of 1 March with stmTime 08:00 gives sd = 1 March 08:00 and ed = 2
                    // March 08:00.
                    if (cbPeriodPotr.SelectedIndex == 4 || cbPeriodPotr.SelectedIndex == 5) //часовки
                    {
                        sd = MainVar.DateToDateTimeFormat(
                            dtPotrBeg.Value.Date.AddMinutes(stmTime.Value.TotalMinutes));
                        ed = MainVar.DateToDateTimeFormat(
                            dtPotrEnd.Value.Date.AddDays(1).AddMinutes(stmTime.Value.TotalMinutes));
                    }


                    if (!isGroupSelected())
                    {
                        idFider = dr["idfiders"].ToString();

                        bool pred = false;
                        // The prognoz column exists only in the forecast query, so it is read only
                        // when cbUsePred is checked. Forecast rows sum gr.pr_val instead of
                        // MainFieldName.
                        if (cbUsePred.Checked)
                            pred = Convert.ToInt32(dr["prognoz"].ToString()) == 1;

                        if (!Config.Instance.ShowFiderPath)
                            t = pred ? dr["namefider"].ToString() + " (" + CommonResource.cForecast + ")" : dr["namefider"].ToString();
                        else
                        {
                            var fiderPath = dr["FiderPath"].ToString();
                            // If linksId has an entry for this feeder, that path replaces the
                            // queried fiderpath in the label.
                            if (linksId.ContainsKey(int.Parse(dr["idfiders"].ToString())))
                            {
                                fiderPath = linksId[int.Parse(dr["idfiders"].ToString())];
                            }
                            t = pred ? fiderPath + "/" + dr["namefider"] + " (" + CommonResource.cForecast + ")" : fiderPath + "/" + dr["namefider"];
                        }

                        // Zoned pie for feeders. The query sums values per tariff zone of the
                        // chosen zone scheme, over all of selFidersAll rather than this row's
                        // feeder, and returns one slice per zone with its color. The loop stops
                        // after the first row.
                        if ((cbZonePotr.SelectedIndex > 0) && (GetGraphType() == GraphType.Pie))
                        {
                            // The feeder and date condition is passed as an argument to the inner
                            // String.Format, so its {0} to {2} placeholders survive. They are then
                            // filled together with {3} to {6} by the string.Format call that
                            // follows.
                            Sql = @"SELECT z.namezone, z.color, {6} as real_val
FROM (
" + String.Format(getSQLMaska(rbtTech.Checked, pred), 30, "AND tg.idfiders in ({0}) AND dt > {1} AND dt < {2}", MainVar.GetDbPrefix()) + @"
) gr,
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idstree = {3} AND v.idseason = m.idseason
) z
WHERE z.idstree = {3} AND ind >= z.startw AND ind <= z.endw AND dr in ({4}) AND z.idmonth = {5}
GROUP BY z.namezone, z.color";
                            // The arguments fill in the feeders, date bounds, zone scheme,
                            // channels and a month expression for each database type. The sum is
                            // rounded to 6 decimals: month() for MS, extract for ORA and DATE_PART
                            // otherwise.
                            Sql = string.Format(Sql, selFidersAll, sd, ed, cbZonePotr.SelectedValue, strDr2, MainVar.cDB_TYPE == "MS" ? "month(gr.dt)" : (MainVar.cDB_TYPE == "ORA" ? "extract(month FROM gr.dt)" : "DATE_PART('MONTH', gr.dt)"), String.Format(MainVar.cDB_TYPE == "MS" ? "sum(cast(str({0}, 15, 6) as float))" : "sum(cast(round(cast({0} as numeric), 6) as float))", pred ? "gr.pr_val" : MainFieldName));
                        }
                        else if (cbUseDt.Checked)
                        {
                            // In date mode, the query returns one row per day and channel (drs)
                            // for this feeder, with the summed value rounded to 6 decimals. The
                            // cast differs by database type.
                            Sql = string.Format(@"
SELECT {0} dts, tf.namefider, dr as drs, 1.0 as koef, {2} as real_val
FROM {3} gr, t_fiders tf
WHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({4:S}) AND dt >= {5:S} AND dt < {6:S} AND dr in ({7:S})
GROUP BY cast(dt as date), tf.namefider, {0}, dr, tf.idfiders
ORDER BY cast(gr.dt as date), tf.namefider, dr",
MainVar.DbDateToDbDateStr("gr.dt"), MainVar.FuncPrefix, MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", pred ? "gr.pr_val" : MainFieldName) : (MainVar.cDB_TYPE == "ORA" ? string.Format("cast(round(sum({0}), 6) as float)", pred ? "gr.pr_val" : MainFieldName) : string.Format("cast(round(sum({0}), 6) as double precision)", pred ? "gr.pr_val" : MainFieldName)), TableName, idFider, sd, ed, strDr2);
                        }
                        else
                        {
                            // Without date mode, the query returns one total per channel for this
                            // feeder over the whole period.
                            Sql = string.Format(@"
SELECT tf.idfiders, tf.NameFider, dr as drs, 1.0 as koef, {1} as real_val
FROM {2} gr, t_fiders tf
WHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({3:S}) AND dt >= {4:S} AND dt < {5:S} AND dr in ({6:S})
GROUP BY tf.idfiders, tf.NameFider, dr
ORDER BY tf.idfiders, dr",
MainVar.FuncPrefix, MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", pred ? "gr.pr_val" : MainFieldName) : (MainVar.cDB_TYPE == "ORA" ? string.Format("cast(round(sum({0}), 6) as float)", pred ? "gr.pr_val" : MainFieldName) : string.Format("cast(round(sum({0}), 6) as double precision)", pred ? "gr.pr_val" : MainFieldName)), TableName, idFider, sd, ed, strDr2);
                        }
                    }
                    else
                    {
                        // For a group, the label is the group name, tsp limits members to the
                        // selected group feeders, and GetGroupDr gives the group's channel filter.
                        String tsp = selGroupFiders;
                        t = dr["namegr"].ToString();
                        var idGroup = dr["idgr"].ToString();

                        string drGroupCondess = GetGroupDr(idGroup);

                        if (cbUseDt.Checked)
                        {
                            // The inner query sums by group, day and feeder, and the outer query
                            // re-sums to one value per group per day. Because there is no drs
                            // column, points go only to v and not to the per-channel lists.
                            Sql = string.Format(@"
SELECT dts, namegr, {0} as real_val
FROM
(
	SELECT {1} dts, g.idgr, g.namegr, sum({2}) as real_val
	FROM {3} gr, gr_descr g, gr_sostav s
	WHERE g.idgr in ({4:S}) AND g.idgr = s.idgr AND s.idfiders = gr.idfiders AND s.idfiders in ({5:S}) AND s.dr = gr.dr AND dt >= {6:S} AND dt < {7:S} AND gr.dr in ({8:S})
	GROUP BY g.idgr, {1}, g.namegr, gr.idfiders
) q
GROUP BY idgr, dts, namegr
ORDER BY {9}",
MainVar.cDB_TYPE == "MS" ? "cast(str(sum(real_val), 15, 6) as float)" : (MainVar.cDB_TYPE == "ORA" ? "cast(round(sum(real_val), 6) as float)" : "cast(round(sum(real_val), 6) as double precision)"), MainVar.DbDateToDbDateStr("gr.dt"), MainFieldName, TableName, idGroup, tsp, sd, ed, drGroupCondess, MainVar.FieldNameToDateFormat("dts"));
                        }
                        else
                        {
                            // Gives one total per group over the period. The inner grouping is by
                            // feeder and channel, then everything is summed again per group.
                            Sql = string.Format(@"
SELECT idgr, namegr, {0} as real_val
FROM
(
	SELECT g.idgr, g.namegr, sum({1}) as real_val
	FROM {2} gr, gr_descr g, gr_sostav s
	WHERE g.idgr in ({3:S}) AND g.idgr = s.idgr AND s.idfiders = gr.idfiders AND s.idfiders in ({4:S}) AND s.dr = gr.dr AND dt >= {5:S} AND dt < {6:S} AND gr.dr in ({7:S})
	GROUP BY g.idgr, g.namegr, gr.idfiders, gr.dr
) q
GROUP BY idgr, namegr",
MainVar.cDB_TYPE == "MS" ? "cast(str(sum(real_val), 15, 6) as float)" : (MainVar.cDB_TYPE == "ORA" ? "cast(round(sum(real_val), 6) as float)" : "cast(round(sum(real_val), 6) as double precision)"), MainFieldName, TableName, idGroup, tsp, sd, ed, drGroupCondess);
                        }
                        // A zoned group pie replaces the query built just above. Values are
                        // multiplied by znak and each reading is matched by ind and month to the
                        // zone windows. Through the LEFT JOIN, unmatched readings come back with a
                        // null zone and color.
                        if ((cbZonePotr.SelectedIndex > 0) && (GetGraphType() == GraphType.Pie))
                        {
                            Sql = string.Format(@"
SELECT {0} as real_val, z.idzone, z.namezone, z.color
FROM
(
	SELECT g.idgr, g.namegr, sum({1} * znak) as real_val, max(ind) as ind, gr.dt, gr.idfiders, gr.dr
	FROM {2} gr, gr_descr g, gr_sostav s
	WHERE g.idgr in ({3:S}) AND g.idgr = s.idgr AND s.idfiders = gr.idfiders AND s.idfiders in ({4:S}) AND s.dr = gr.dr AND dt >= {5:S} AND dt < {6:S} AND gr.dr in ({7:S})
	GROUP BY g.idgr, g.namegr, gr.idfiders, gr.dt, gr.dr
) q
LEFT JOIN
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idstree = {8} AND v.idseason = m.idseason
) z
ON
(
	q.ind >= z.startw AND q.ind <= z.endw AND z.idmonth = {9}
), gr_sostav s, gr_descr d
WHERE d.idgr = s.idgr AND q.idfiders = s.idfiders AND q.dr = s.dr
GROUP BY z.idzone, z.namezone, z.color", MainVar.cDB_TYPE == "MS" ? "cast(str(sum(real_val), 15, 6) as float)" : "cast(round(sum(real_val), 6) as float)", MainFieldName, TableName, idGroup, tsp, sd, ed, drGroupCondess, cbZonePotr.SelectedValue, MainVar.cDB_TYPE == "ORA" ? "extract(month from q.dt)" : (MainVar.cDB_TYPE == "MS" ? "month(q.dt)" : "DATE_PART('MONTH', q.dt)"));
                        }
                    }

                    // The per-channel lists and v are created fresh for each row, so series from
                    // different feeders or groups never mix. v collects every point of the row
                    // whatever its channel.
                    Dictionary<int, PointPairList> pointPairLists = new Dictionary<int, PointPairList>();

                    PointPairList v = new PointPairList();
                    foreach (var channelId in channelIds)
                    {
                        var ch = channelId;
                        // Dictionary.Add throws on a repeated key, so channelIds must not contain
                        // the same channel twice.
                        pointPairLists.Add(ch, new PointPairList());
                    }

                    if (Sql != "" && mx.ExecQry(ds, "grD", Sql))
                    {

                        // When rbKW is not checked, values are divided by 1000, so 2500 becomes
                        // 2.5.
                        int multiplier = 1;
                        if (!rbKW.Checked)
                            multiplier = 1000;

                        foreach (DataRow rd in ds.Tables["grD"].Rows)
                        {
                            // A null sum reads as an empty string and is plotted as 0.
                            String vv = rd["real_val"].ToString();
                            if (string.IsNullOrEmpty(vv))
                                vv = "0";

                            double val = double.Parse(vv) * 1;
                            val /= multiplier;

                            // Zoned feeder pie: each zone row becomes a slice. The color is the
                            // stored ARGB integer passed to Lerp with black at 0.25, and the label
                            // shows name, value and percent.
                            if ((!isGroupSelected() && (GetGraphType() == GraphType.Pie) && cbZonePotr.SelectedIndex > 0))
                            {
                                Color color = Color.FromArgb(int.Parse(rd["color"].ToString()));
                                color = Lerp(color, Color.Black, 0.25f);

                                zgr.AddPieSlice(val, color, Color.WhiteSmoke, 45.0f, 0.0, rd["NameZone"].ToString()).LabelType = PieLabelType.Name_Value_Percent;
                            }
                            else if ((isGroupSelected() && (GetGraphType() == GraphType.Pie) && cbZonePotr.SelectedIndex > 0))
                            {
                                // For group zone rows a null color, meaning a reading with no
                                // matching zone, falls back to WhiteSmoke before the same Lerp.
                                Color color = (rd["color"] != DBNull.Value) ? System.Drawing.Color.FromArgb(System.Convert.ToInt32(rd["color"])) : Color.WhiteSmoke;
                                color = Lerp(color, Color.Black, 0.25f);

                                zgr.AddPieSlice(val, color, Color.WhiteSmoke, 45.0f, 0.0, rd["NameZone"].ToString()).LabelType = PieLabelType.Name_Value_Percent;
                            }
                            else
                            {
                                // Only non-zone values feed the Y range and the pie total.
                                if (dMax < val) dMax = val;
                                if (dMin > val) dMin = val;
                                double X;
                                if (cbUseDt.Checked)
                                {
                                    // Daily points are placed at noon so they sit in the middle of
                                    // their day. In stepped line mode they are placed at midnight
                                    // so steps start on day boundaries.
                                    DateTime dr2 = DateTime.Parse(rd["dts"].ToString());
                                    X = new XDate(dr2.Year, dr2.Month, dr2.Day, 12, 0, 0);

                                    if (GetGraphType() == GraphType.Lines && mnGraphLineHisto.Checked)
                                    {
                                        X = new XDate(dr2.Year, dr2.Month, dr2.Day, 00, 0, 0);
                                    }
                                }
                                else
                                    X = 12;

                                dd += val;
                                v.Add(X, val);

                                // Only feeder queries return drs. The dr filter uses strDr2, so
                                // each returned channel has a list created above.
                                if (rd.Table.Columns.Contains("drs"))
                                {
                                    int channelId = int.Parse(rd["drs"].ToString());
                                    pointPairLists[channelId].Add(X, val);
                                }
                            }
                        }
                    }

                    // For zoned pies the slices were already added per zone, so the row loop ends
                    // after its first row.
                    if ((GetGraphType() == GraphType.Pie) && (cbZonePotr.SelectedIndex > 0))
                        break;

                    switch (GetGraphType())
                    {
                        case GraphType.Lines:
                            // In stepped date mode each non-empty channel list gets an extra point
                            // at index 0: the first point's date plus one day, with the first
                            // point's value. For example, a first point of 1 March 00:00 with
                            // value 5 gets (2 March 00:00, 5) inserted ahead of it.
                            if (cbUseDt.Checked && mnGraphLineHisto.Checked)
                            {
                                foreach (var keyValuePair in pointPairLists)
                                {
                                    PointPairList cv = pointPairLists[keyValuePair.Key];
                                    if (cv.Count > 0 && mnGraphLineHisto.Checked)
                                    {
                                        PointPairList retrys = pointPairLists[keyValuePair.Key];
                                        int nm = 0;
                                        XDate _oldDate = new XDate(cv[0].X);
                                        XDate nextDay = new XDate(_oldDate.DateTime.AddDays(1));
                                        retrys.Insert(nm, nextDay, cv[0].Y);
                                    }
                                }
                            }


                            // For Act and ActPQ, a group gives one curve from v, while a feeder
                            // gives one curve per non-empty channel list.
                            if (eType == PokazType.Act || eType == PokazType.ActPQ)
                            {
                                if (isGroupSelected())
                                {
                                    zgr.AddCurve(t, v, GetColor(2), SymbolType.Default);
                                }
                                else
                                {

                                    foreach (var keyValuePair in pointPairLists)
                                    {
                                        int dId = keyValuePair.Key;

                                        PointPairList pp = keyValuePair.Value;
                                        if (pp.Count > 0)
                                        {

                                            string drstr = MainVar.DirectionToStr((int)dId, (int)viewF.EType, isCheckSource, " ");

                                            try
                                            {
                                                // For channels 1 to 4, the feeder's MAINSOURCE
                                                // parameter valid on edOrig is looked up, as the
                                                // latest dateval not after it. If it is a non-zero
                                                // number, its TYPESOURCE name and rbRegular are
                                                // added to the label. Any exception leaves the label
                                                // as it was.
                                                if (dId == 1 || dId == 2 || dId == 3 || dId == 4)
                                                {
                                                    string mainBySource = mx.GetStringNE(@"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", idFider, edOrig);
                                                    int mainBySourceId = 0;
                                                    try
                                                    {
                                                        // A non-numeric or empty parameter value leaves the
                                                        // id at 0, which skips the name lookup.
                                                        mainBySourceId = int.Parse(mainBySource);
                                                    }
                                                    catch (Exception _)
                                                    {

                                                    }

                                                    if (mainBySourceId != 0)
                                                    {
                                                        string nameByMainParam = "";

                                                        nameByMainParam = mx.GetStringNE(
                                                            @"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", idFider, edOrig);

                                                        drstr = nameByMainParam == "" ? drstr : drstr + " (" + nameByMainParam + ") " + CommonResource.rbRegular;
                                                    }

                                                }
                                            }
                                            catch (Exception _)
                                            {


                                            }

                                            // By default the curve takes the row's color (nn), so
                                            // all channels of one feeder share that color.
                                            // Channels 1 to 4 are told apart by symbol.
                                            SymbolType channelSymbolType = SymbolType.Default;
                                            Color channelColor = GetColor(nn);

                                            // Ids above 10000 use their last two digits: 1 to 4
                                            // choose both a symbol and a fixed color from 13 to
                                            // 16. For example, 10203 gives 3, which means
                                            // TriangleDown with color 15; any other remainder
                                            // keeps the defaults.
                                            if (dId > 10000)
                                            {

                                                switch (dId % 100)
                                                {
                                                    case 1:
                                                        channelSymbolType = SymbolType.Default;
                                                        channelColor = GetColor(13);
                                                        break;
                                                    case 2:
                                                        channelSymbolType = SymbolType.Circle;
                                                        channelColor = GetColor(14);
                                                        break;
                                                    case 3:
                                                        channelSymbolType = SymbolType.TriangleDown;
                                                        channelColor = GetColor(15);
                                                        break;
                                                    case 4:
                                                        channelSymbolType = SymbolType.Triangle;
                                                        channelColor = GetColor(16);
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                if (dId == 1)
                                                    channelSymbolType = SymbolType.Default;
                                                else if (dId == 2)
                                                    channelSymbolType = SymbolType.Circle;
                                                else if (dId == 3)
                                                    channelSymbolType = SymbolType.TriangleDown;
                                                else if (dId == 4)
                                                    channelSymbolType = SymbolType.Triangle;
                                            }

                                            zgr.AddCurve(t + " " + drstr, pp, channelColor, channelSymbolType);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For other indicator types, all channels of the row are drawn as
                                // one curve from v. The label uses the drId field, and the same
                                // main-source lookup applies.
                                string drstr = MainVar.DirectionToStr((int)drId, (int)viewF.EType, isCheckSource, " ");

                                try
                                {
                                    if (drId == 1 || drId == 2 || drId == 3 || drId == 4)
                                    {
                                        string mainBySource = mx.GetStringNE(@"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", idFider, edOrig);
                                        int mainBySourceId = 0;
                                        try
                                        {
                                            mainBySourceId = int.Parse(mainBySource);
                                        }
                                        catch (Exception _)
                                        {

                                        }

                                        if (mainBySourceId != 0)
                                        {
                                            string nameByMainParam = "";

                                            nameByMainParam = mx.GetStringNE(
                                                @"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", idFider, edOrig);

                                            drstr = nameByMainParam == "" ? drstr : drstr + " - " + nameByMainParam + " " + CommonResource.rbRegular;
                                        }

                                    }
                                }
                                catch (Exception _)
                                {


                                }

                                zgr.AddCurve(t + " (" + drstr + ")", v, GetColor(nn), SymbolType.Default);

                            }
                            break;
                        case GraphType.Bars:
                            // In a bar chart each non-empty channel becomes its own bar series. i
                            // restarts for every row, so each row's bars take colors from index 0
                            // onward.
                            int i = 0;
                            foreach (var keyValuePair in pointPairLists)
                            {
                                if (pointPairLists[keyValuePair.Key].Count > 0)
                                {
                                    String tdr = "";
                                    if ((keyValuePair.Key > 10000 && isCheckSource))
                                    {
                                        tdr = MainVar.DirectionToStr(keyValuePair.Key, (int)viewF.EType, isCheckSource, " ");
                                    }
                                    else
                                    {
                                        tdr = MainVar.DirectionToStr(keyValuePair.Key, (int)viewF.EType, isCheckSource, " ");
                                    }

                                    // The main-source lookup for bars uses the end date, or the
                                    // start date when the end picker is hidden.
                                    string endDate = MainVar.DateToDateFormat(!dtPotrEnd.Visible ? dtPotrBeg.Value.Date : dtPotrEnd.Value.Date);

                                    if (keyValuePair.Key == 1 || keyValuePair.Key == 2 || keyValuePair.Key == 3 || keyValuePair.Key == 4)
                                    {
                                        ed = MainVar.DateToDateFormat(!dtPotrEnd.Visible ? dtPotrBeg.Value.Date : dtPotrEnd.Value.Date);
                                        string egieSou = mx.GetStringNE(@"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", idFider, endDate);
                                        int egieSouId = 0;
                                        try
                                        {
                                            egieSouId = int.Parse(egieSou);
                                        }
                                        catch (Exception _)
                                        {

                                        }

                                        if (egieSouId != 0)
                                        {
                                            string nameByMainParam = "";

                                            nameByMainParam = mx.GetStringNE(
                                                @"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", idFider, endDate);

                                            tdr = nameByMainParam == "" ? tdr : tdr + " " + nameByMainParam + " " + CommonResource.rbRegular;
                                        }

                                    }

                                    zgr.AddBar(t + " (" + tdr + ")", pointPairLists[keyValuePair.Key], GetColor(i++));
                                }
                            }
                            break;
                        case GraphType.Pie:
                            // A pie chart gets one slice per row holding the row's total dd, which
                            // is reset for the next row.
                            zgr.AddPieSlice(dd, GetColor(nn), Color.WhiteSmoke, 45f, 0.0f, t).LabelType = PieLabelType.Name_Value_Percent;
                            dd = 0;
                            break;
                    }

                    nn++;
                }
            }
            // If no value was plotted, dMin is still MaxValue, and both bounds become 0 so the
            // axis logic below gets a defined range.
            if (dMin == Double.MaxValue) { dMin = 0; dMax = 0; }
            switch (GetGraphType())
            {
                case GraphType.Lines:
                    // When every value is equal and non-zero the axis gets a 10% margin, so all
                    // values of 50 show on 45 to 55. With both bounds at zero the maximum is set
                    // to 1.
                    if (dMin == dMax && dMin != 0)
                    {
                        zgr.YAxis.Scale.Min = (dMax > 0) ? dMax - dMax / 10 : dMax + dMax / 10;
                        zgr.YAxis.Scale.Max = (dMax > 0) ? dMax + dMax / 10 : dMax - dMax / 10;
                    }
                    else
                        if (dMin == 0 && dMax == 0)
                        zgr.YAxis.Scale.Max = 1;
                    else
                    {
                        // Otherwise the axis is padded by 10% of the span, but it stays at 0 when
                        // the minimum is 0. For example, values from 10 to 110 give an axis from 0
                        // to 120.
                        zgr.YAxis.Scale.Min = (dMin == 0 && dMax > 0) ? 0 : dMin - (dMax - dMin) / 10;
                        zgr.YAxis.Scale.Max = (dMax == 0 && dMin < 0) ? 0 : (dMax) + (dMax - dMin) / 10;
                    }

                    zgr.YAxis.MajorGrid.IsVisible = true;
                    zgr.YAxis.MinorGrid.IsVisible = true;

                    // With at most 12 curves, colors are reassigned by curve order, overriding
                    // earlier choices. Curves with other than one point get the default symbol,
                    // while single-point curves keep their channel symbol.
                    if (zgr.CurveList.Count <= 12)
                    {
                        int ii = 0;
                        foreach (LineItem cu in zgr.CurveList)
                        {
                            cu.Color = GetColor(ii++);
                            if (cu.Points.Count != 1)
                                cu.Symbol.Type = SymbolType.Default;
                        }
                    }

                    break;

                case GraphType.Bars:
                    // Bars use the same Y range rules as lines.
                    if (dMin == dMax && dMin != 0)
                    {
                        zgr.YAxis.Scale.Min = (dMax > 0) ? dMax - dMax / 10 : dMax + dMax / 10;
                        zgr.YAxis.Scale.Max = (dMax > 0) ? dMax + dMax / 10 : dMax - dMax / 10;
                    }
                    else
                        if (dMin == 0 && dMax == 0)
                        zgr.YAxis.Scale.Max = 1;
                    else
                    {
                        zgr.YAxis.Scale.Min = (dMin == 0 && dMax > 0) ? 0 : dMin - (dMax - dMin) / 10;
                        zgr.YAxis.Scale.Max = (dMax == 0 && dMin < 0) ? 0 : (dMax) + (dMax - dMin) / 10;
                    }

                    zgr.YAxis.MajorGrid.IsVisible = true;
                    zgr.YAxis.MinorGrid.IsVisible = true;
                    break;
                case GraphType.Pie:
                    // Pie charts show no grid.
                    zgr.YAxis.MajorGrid.IsVisible = false;
                    zgr.YAxis.MinorGrid.IsVisible = false;
                    break;
            }

            //Формат области графика
            zgr.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            // Gradient fills for the chart area and the whole pane.
            zgr.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);

            // Called after the Y range is set above and before AxisChange recalculates the axes.
            ScaleFromZero(zgc, btFromZero, false, false);

            // Обновим данные об осях.
            zgc.AxisChange();

            // Обновляем график
            cbZonePotrRecalc(zedGrPotreb);

            // Runs after the data, range and axis updates, just before the control is repainted.
            GraphSettingsRechecking(zgc);
            zgc.Refresh();
        }
    }
}
