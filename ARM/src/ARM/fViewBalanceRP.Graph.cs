/*
 * Draws the consumption graph for the selected feeders and rebuilds the balance grid, as part of
 * the balance form. CreateGraph runs one database query for the feeder rows and then, for each
 * feeder, one more query for its channel sums in the selected period. It groups the values by
 * channel into point lists and adds them as line or bar series. Afterwards it pads the Y scale
 * around the values found and applies the line-style settings. Tab, toolbar and checkbox handlers
 * decide which of the two graph controls is redrawn. The refresh timer rebuilds the grid by
 * calling doGrd or doGrdNotFull for each selected source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ZedGraph;
using Line = ZedGraph.LineItem;
using Microsoft.Win32;

namespace ARM
{
    public partial class fViewBalanceRP : fBaseViewForm
    {
        /// <summary>
        /// Redraws the given control from scratch using dicDR (channels per feeder id) and
        /// dicDRforGR (the feeders to draw). It reads all its settings from the form's controls:
        /// period, date mode, forecast, units, sources and graph type. The X values are day points
        /// when cbUseDt is checked, and a single point at 12 otherwise.
        /// </summary>
        public override void CreateGraph(ZedGraphControl zgc)
        {
            // Refreshes selSource before anything else, so the source selection is current when
            // the graph is built.
            getListSource();
            // With no feeders or no channel map there is nothing to query, so the pane keeps
            // whatever it showed before.
            if (dicDR.Count == 0 || dicDRforGR.Count == 0) { return; }

            // The table that the data queries read from; it is put into their FROM clause.
            const string showChannel = "d_gr30";

            // Only the first pane is drawn into, so any extra pane is dropped first and the layout
            // is then recomputed for a single pane.
            if (zgc.MasterPane.PaneList.Count > 1)
            {
                zgc.MasterPane.PaneList.RemoveAt(1);
            }

            GraphPane zgp = zgc.GraphPane;
            zgp.Tag = "MainPane";
            using (Graphics g = this.CreateGraphics())
            {
                zgc.MasterPane.SetLayout(g, PaneLayout.SquareRowPreferred);
            }

            zgp.CurveList.Clear(); //Удаляет все графики 
            zgp.GraphObjList.Clear(); //Удаляет все графические объекты 

            zgp.XAxis.IsVisible = true;
            zgp.YAxis.IsVisible = true;

            // These minimums are overwritten below by the date-mode or hour-mode settings; the Y
            // minimum is kept only when the padding logic at the end leaves it alone.
            zgp.XAxis.Scale.Min = 0;
            zgp.YAxis.Scale.Min = 0;
            zgp.XAxis.Type = AxisType.Linear;
            // The legend is larger on zedGrPotreb than on the other graph control.
            zgp.Legend.FontSpec.Size = zgc == zedGrPotreb ? 10 : 8;

            // These start inverted so the first value sets both; they are reset to zero once the
            // feeder query succeeds.
            double max = Double.MinValue;
            double min = Double.MaxValue;
            // Zoom and pan work only horizontally, and the scroll bar follows the data range, so
            // the Y scale set at the end stays fixed while the user scrolls through the days.
            zgc.IsShowHScrollBar = true;
            zgc.IsAutoScrollRange = true;
            zgc.ScrollGrace = 0.01;
            zgc.IsEnableHPan = true;
            zgc.IsEnableHZoom = true;
            zgc.IsEnableVPan = false;
            zgc.IsEnableVZoom = false;
            // The line-specific controls (width, step type, nodes, graph width) are shown on both
            // toolbars only in line mode.
            bool isLinesGraph = GetGraphType() == GraphType.Lines;

            btLineIncreasePotr.Visible = isLinesGraph;
            btLineDecreasePotr.Visible = isLinesGraph;
            toolStripSeparator4.Visible = isLinesGraph;
            btGraphLineType.Visible = isLinesGraph;
            chbNodes.Visible = isLinesGraph;
            toolStripSeparator5.Visible = isLinesGraph;
            cbbGraphWidth.Visible = isLinesGraph;

            btLineIncreasePotr2.Visible = isLinesGraph;
            btLineDecreasePotr2.Visible = isLinesGraph;
            toolStripSeparator1.Visible = isLinesGraph;
            btGraphLineType2.Visible = isLinesGraph;
            chbNodes2.Visible = isLinesGraph;
            toolStripSeparator2.Visible = isLinesGraph;
            cbbGraphWidth2.Visible = isLinesGraph;

            // This title is replaced per feeder further down when the period selector is at index
            // 0 or 3.
            zgp.Title.Text = Properties.CommonResource.lblConsumprionPeriodFrom + " " + dtPotrBeg.Text + " " + Properties.CommonResource.lblTo + " " + dtPotrEnd.Text;

            // Every handled eType gives the same resource, and so does the default, so the Y title
            // does not depend on eType.
            string sYAxisTitle = Properties.CommonResource.tabConsumption;
            switch (eType)
            {
                case 1:
                    sYAxisTitle = Properties.CommonResource.tabConsumption;
                    break;
                case 2:
                    sYAxisTitle = Properties.CommonResource.tabConsumption;
                    break;
                case 3:
                    sYAxisTitle = Properties.CommonResource.tabConsumption;
                    break;
                case 4:
                    sYAxisTitle = Properties.CommonResource.tabConsumption;
                    break;
                case 7:
                    sYAxisTitle = Properties.CommonResource.tabConsumption;
                    break;
                case 8:
                    sYAxisTitle = Properties.CommonResource.tabConsumption;
                    break;
            }

            zgp.YAxis.Title.Text = sYAxisTitle;
            // In date mode the axis spans from the first selected day to the start of the day
            // after the last one, so the last day is fully visible. In hour mode it spans 0 to 24
            // and is cleared of any date format and title.
            if (cbUseDt.Checked)
            {
                zgp.XAxis.Scale.Min = dtPotrBeg.Value.Date.ToOADate();
                zgp.XAxis.Scale.Max = dtPotrEnd.Value.Date.AddDays(1).ToOADate();
                zgp.XAxis.Type = AxisType.Date;
                zgp.XAxis.Title.Text = Properties.CommonResource.lblTimeSut;
            }
            else
            {
                zgp.XAxis.Scale.Min = 0;
                zgp.XAxis.Scale.Max = 24;
                zgp.XAxis.Scale.Format = "";
                zgp.XAxis.Type = AxisType.Linear;
                zgp.XAxis.Title.Text = "";
            }
            SetGraphFonts(ref zgp);
            // Overwritten for each feeder below; this initial list is never used for a query.
            List<int> listDR = new List<int>() { 1, 2, 3, 4 };

            // The feeder ids to draw, joined with commas into the IN clause, for example keys 5
            // and 9 give "5,9".
            string s = string.Join(",", dicDRforGR.Select(kv => kv.Key.ToString()).ToArray());
            sIdFiders = s;
            // With forecast on, the union returns every feeder twice, with prognoz 0 and then 1,
            // so the loop below draws actual and forecast series for each feeder one after the
            // other.
            if (!cbUsePred.Checked)
                Sql = "select idfiders, " + MainVar.FuncPrefix + " fGetFiderPath(idfiders, 0) as FiderPath, NameFider from t_fiders f " +
                    "where idfiders in (" + sIdFiders + ") " +
                    "order by idfiders";
            else
                Sql = string.Format(
                    "SELECT idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, namefider, 0 as prognoz " +
                    "FROM t_fiders f " +
                    "WHERE idfiders IN ({1}) " +
                    "union " +
                    "SELECT idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, namefider, 1 as prognoz " +
                    " FROM t_fiders f " +
                    "WHERE idfiders IN ({1}) " +
                    "ORDER BY idfiders, prognoz", MainVar.FuncPrefix, sIdFiders);

            // If the feeder query fails, nothing is drawn, but the scale, fill and line settings
            // below are still applied.
            if (dm.ExecQry(ds, "tt", Sql))
            {
                // cnt counts feeder rows and picks the default line colour; dSumy accumulates
                // every value read but is not used afterwards in this method.
                int cnt = 0;
                double dSumy = 0;
                max = 0;
                string sFidersSelect = "";

                // Shared by all feeders, so bar colours stay distinct across feeders, not just
                // within one.
                List<int> listUsedColors = new List<int>();
                foreach (DataRow dr in ds.Tables["tt"].Rows)
                {
                    // Period indexes 0 and 3 make it a one-day view: the end date is pulled to the
                    // begin date and the title names that single day.
                    if (cbPeriodPotr.SelectedIndex == 0 || cbPeriodPotr.SelectedIndex == 3)
                    {
                        dtPotrEnd.Value = dtPotrBeg.Value;
                        zgp.Title.Text = Properties.CommonResource.tabConsumption + " " + Properties.CommonResource.lblOf + " " + dtPotrBeg.Text;
                    }
                    if (cbPeriodPotr.SelectedIndex == 0)
                    {
                        dtPotrEnd.Value = dtPotrBeg.Value;
                    }

                    // The end bound is the day after the end date and the queries use "dt <" it,
                    // so the whole last day is included.
                    string sDtPotrBeg = MainVar.DateToDateFormat(dtPotrBeg.Value.Date);
                    string sDtPotrEnd = MainVar.DateToDateFormat(dtPotrEnd.Value.Date.AddDays(1));

                    string idFider = dr["idfiders"].ToString();

                    // Throws if a feeder returned by the query has no entry in dicDR.
                    listDR = dicDR[int.Parse(idFider)];
                    // The channel list of this feeder as an IN list. The source expansion below
                    // replaces it when any source is selected.
                    sFidersSelect = string.Join(",", listDR.Select(x => x.ToString()).ToList().ToArray());

                    var cSource = new List<int>();

                    var listSources = new List<int>();
                    listSources = cbSource.DataSourcesList;
                    // -1 in the selection stands for all sources, so the full list is taken
                    // instead.
                    if (listSources.Contains(-1))
                    {
                        listSources = cbSource.AllDataSourcesList;
                    }
                    if (listSources.Count > 0)
                    {
                        foreach (var cs in listSources)
                        {
                            foreach (int drItem in listDR.ToArray())
                            {
                                // Each query channel is the source value plus the channel number;
                                // for example source 100 with channels 1 and 2 gives 101 and 102.
                                // Duplicates are added only once.
                                int num = (cs) + (drItem);
                                if (!cSource.Contains(num))
                                    cSource.Add(num);
                            }
                        }
                    }
                    // listDR is swapped too, because the row filter below compares returned
                    // channels against it.
                    if (cSource.Any())
                    {
                        listDR = cSource;
                        sFidersSelect = string.Join(",", cSource.Select(x => x.ToString()).ToList().ToArray());
                    }
                    // The prognoz column only exists in the union query, so it is read only when
                    // forecast is on.
                    bool isForecast = false;
                    if (cbUsePred.Checked)
                    {
                        isForecast = Convert.ToInt32(dr["prognoz"].ToString()) == 1;
                    }
                    string numberOfDataSourse;
                    // The legend prefix is the feeder name, or its path plus name when
                    // ShowFiderPath is set, with a forecast suffix for forecast rows.
                    if (!Config.Instance.ShowFiderPath)
                        numberOfDataSourse = isForecast ? dr["namefider"].ToString() + " (" + Properties.CommonResource.cForecast + ")" : dr["namefider"].ToString();
                    else
                    {
                        string fiderPath = dr["FiderPath"].ToString();
                        numberOfDataSourse = isForecast ? fiderPath + "/" + dr["namefider"]?.ToString() + " (" + Properties.CommonResource.cForecast + ")" :
                            fiderPath + "/" + dr["namefider"]?.ToString();
                    }


                    #region Graph

                    #region Data
                    // Date mode groups by day and returns one row per day and channel. Each
                    // dialect rounds the sum to six decimals and casts it to float. Forecast rows
                    // sum gr.pr_val instead of MainFieldName.
                    if (cbUseDt.Checked)
                    {
                        Sql = string.Format(@"
SELECT {0} dts, tf.namefider, dr as drs, 1.0 as koef, {2} as real_val, tf.idfiders
FROM {3} gr, t_fiders tf
WHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({4:S}) AND dt >= {5:S} AND dt < {6:S} AND dr in ({7:S})
GROUP BY cast(dt as date), tf.namefider, {0}, dr, tf.idfiders
ORDER BY cast(gr.dt as date), tf.namefider, dr", MainVar.DbDateToDbDateStr("gr.dt"), MainVar.FuncPrefix, MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", isForecast ? "gr.pr_val" : MainFieldName) : MainVar.cDB_TYPE == "ORA" ? string.Format("cast(round(sum({0}), 6) as float)", isForecast ? "gr.pr_val" : MainFieldName) : string.Format("cast(trim(to_char(sum({0}), '999999999999.99999')) as float)", isForecast ? "gr.pr_val" : MainFieldName), showChannel, idFider, sDtPotrBeg, sDtPotrEnd, sFidersSelect);
                    }
                    else
                    {
                        // Hour mode returns one total per channel for the whole period, with the
                        // same per-dialect rounding and the same forecast column choice.
                        Sql = string.Format(@"
SELECT tf.idfiders, tf.NameFider, dr as drs, 1.0 as koef, {1} as real_val
FROM {2} gr, t_fiders tf
WHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({3:S}) AND dt >= {4:S} AND dt < {5:S} AND dr in ({6:S})
GROUP BY tf.idfiders, tf.NameFider, dr
ORDER BY tf.idfiders, dr", MainVar.FuncPrefix, MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", isForecast ? "gr.pr_val" : MainFieldName) : MainVar.cDB_TYPE == "ORA" ? string.Format("cast(round(sum({0}), 6) as float)", isForecast ? "gr.pr_val" : MainFieldName) : string.Format("sum(cast(trim(to_char({0}, '999999999999.99999')) as float))", isForecast ? "gr.pr_val" : MainFieldName), showChannel, idFider, sDtPotrBeg, sDtPotrEnd, sFidersSelect);
                    }

                    // Channel number to its points; each entry becomes one series.
                    Dictionary<int, PointPairList> dicPointGr = new Dictionary<int, PointPairList>();
                    if (Sql != "" && dm.ExecQry(ds, "grD", Sql))
                    {
                        bool isNull = false;
                        int colOtnimToNewPPL = 1;
                        // The divisor is 1 when rbKW is checked and 1000 otherwise.
                        if (!rbKW.Checked)
                            colOtnimToNewPPL = 1000; // столько выдадут значений Квт/ч 

                        foreach (DataRow drGrafData in ds.Tables["grD"].Rows)
                        {
                            int curDrs = int.Parse(drGrafData["drs"].ToString());
                            // Rows whose channel is not in the channel filter list are skipped, so
                            // only requested channels are drawn.
                            if (!listDR.Contains(curDrs))
                                continue;

                            string sRealVal = drGrafData["real_val"].ToString();
                            // A NULL sum is treated as 0 for the min/max range but is not plotted,
                            // so that day shows as a gap instead of a zero point.
                            if (String.IsNullOrEmpty(sRealVal))
                            {
                                sRealVal = "0";
                                isNull = true;
                            }
                            else
                            {
                                isNull = false;
                            }

                            // With rbKW unchecked the divisor is 1000, so a stored 2500 is plotted
                            // as 2.5. Every value read, including NULLs counted as 0, widens min
                            // and max.
                            double tmpY = Double.Parse(sRealVal) * 1;
                            tmpY /= colOtnimToNewPPL;
                            if (max < tmpY)
                                max = tmpY;
                            if (min > tmpY)
                                min = tmpY;

                            double tmpX;
                            if (cbUseDt.Checked)
                            {
                                DateTime tmpXDT = DateTime.Parse(drGrafData["dts"].ToString());
                                // Daily points sit at noon so they are centred in the day. In line
                                // histogram mode they sit at midnight so the forward step covers
                                // the day.
                                tmpX = new ZedGraph.XDate(tmpXDT.Year, tmpXDT.Month, tmpXDT.Day, 12, 0, 0);
                                if (GetGraphType() == GraphType.Lines && mnGraphLineHisto.Checked)
                                    tmpX = new ZedGraph.XDate(tmpXDT.Year, tmpXDT.Month, tmpXDT.Day, 0, 0, 0);
                            }
                            else
                            {
                                // Hour mode has one total per channel, placed in the middle of the
                                // 0 to 24 axis.
                                tmpX = 12;
                            }
                            dSumy += tmpY;
                            PointPairList data = new PointPairList();
                            data.Add(tmpX, (double)tmpY);
                            try
                            {
                                // A new channel gets the one-point list directly; an existing
                                // channel has the point appended, so each list follows the query's
                                // date order.
                                if (!isNull)
                                {
                                    if (dicPointGr.ContainsKey(curDrs))
                                    {
                                        PointPairList data2 = new PointPairList();
                                        data2 = dicPointGr[curDrs];
                                        data2.AddRange(data);
                                        dicPointGr[curDrs] = data2;
                                    }
                                    else
                                    {
                                        dicPointGr.Add(curDrs, data);
                                    }
                                }

                            }
                            catch (Exception)
                            {

                            }
                        }
                    }

                    // Pie builds no series here, so in pie mode the pane stays empty apart from
                    // the grid settings below.
                    switch (GetGraphType())
                    {
                        case GraphType.Pie:
                            break;
                        case GraphType.Lines:
                            foreach (KeyValuePair<int, PointPairList> entry in dicPointGr)
                            {
                                int numDr = entry.Key;
                                PointPairList pl = entry.Value;

                                if (pl.Count > 0)
                                {
                                    string drName = MainVar.DirectionToStr(numDr);
                                    SymbolType type = SymbolType.Default;
                                    Color color = GetColor(cnt);

                                    // Channels above 10000 take their symbol and a fixed colour
                                    // (13 to 16) from the remainder modulo 100; for example 10002
                                    // gives 2, so a Circle in colour 14. Other remainders keep the
                                    // default symbol and the per-feeder colour.
                                    if (numDr > 10000)
                                    {
                                        switch (numDr % 100)
                                        {
                                            case 1:
                                                type = SymbolType.Default;
                                                color = GetColor(13);
                                                break;
                                            case 2:
                                                type = SymbolType.Circle;
                                                color = GetColor(14);
                                                break;
                                            case 3:
                                                type = SymbolType.TriangleDown;
                                                color = GetColor(15);
                                                break;
                                            case 4:
                                                type = SymbolType.Triangle;
                                                color = GetColor(16);
                                                break;
                                            default:
                                                {
                                                    if (numDr == 1) type = SymbolType.Default;
                                                    else if (numDr == 2) type = SymbolType.Circle;
                                                    else if (numDr == 3) type = SymbolType.TriangleDown;
                                                    else if (numDr == 4) type = SymbolType.Triangle;
                                                    break;
                                                }
                                        }
                                    }
                                    else
                                    {
                                        // Plain channels 1 to 4 get distinct symbols with the
                                        // per-feeder colour; other numbers keep the default
                                        // symbol.
                                        if (numDr == 1) type = SymbolType.Default;
                                        else if (numDr == 2) type = SymbolType.Circle;
                                        else if (numDr == 3) type = SymbolType.TriangleDown;
                                        else if (numDr == 4) type = SymbolType.Triangle;
                                    }
                                    zgp.AddCurve(numberOfDataSourse + " " + drName, pl, color, type);
                                }
                            }
                            break;
                        case GraphType.Bars:
                            // The counter starts at 1 for each feeder and skips every colour index
                            // already taken, so for example a second feeder with two channels gets
                            // colours 3 and 4 after the first feeder used 1 and 2.
                            int counter = 0;
                            foreach (KeyValuePair<int, PointPairList> entry in dicPointGr)
                            {
                                counter++;
                                while (listUsedColors.Contains(counter))
                                {
                                    counter++;
                                }
                                listUsedColors.Add(counter);
                                PointPairList pl = entry.Value;
                                string drName = MainVar.DirectionToStr(entry.Key);
                                if (pl.Count() > 0)
                                {
                                    zgp.AddBar(numberOfDataSourse + " " + drName, pl, GetColor(counter));
                                }
                            }
                            break;

                    }
                    // Advances once per feeder row, so in forecast mode the actual and forecast
                    // rows of a feeder get different colours.
                    cnt++;
                    #endregion

                }
            }
            // Still inverted means no value was read, so the scale falls back to the zero case.
            if (min > max)
            {
                min = 0;
                max = 0;
            }
            switch (GetGraphType())
            {
                case GraphType.Lines:
                    // A flat nonzero series gets a 10% band around the value; for example 50 gives
                    // 45 to 55, and -50 gives -55 to -45.
                    if (min == max && min != 0)
                    {
                        zgp.YAxis.Scale.Min = max > 0 ? max - max / 10 : max + max / 10;
                        zgp.YAxis.Scale.Max = max > 0 ? max + max / 10 : max - max / 10;
                    }
                    else
                        if (min == 0 && max == 0)
                    {
                        zgp.YAxis.Scale.Max = 1;
                    }
                    else
                    {
                        // Otherwise 10% of the range is added on each side, with 0 kept as the
                        // floor for non-negative data. For example min 0 and max 200 give 0 to
                        // 220; min 10 and max 110 give 0 to 120.
                        zgp.YAxis.Scale.Min = min == 0 && max > 0 ? 0 : min - (max - min) / 10;
                        zgp.YAxis.Scale.Max = max == 0 && min < 0 ? 0 : max + (max - min) / 10;
                    }
                    zgp.YAxis.MajorGrid.IsVisible = true;
                    zgp.YAxis.MinorGrid.IsVisible = true;
                    // With at most 12 curves the colours are reassigned in sequence, replacing the
                    // per-channel colours chosen above. Curves with other than one point get the
                    // default symbol.
                    if (zgp.CurveList.Count <= 12)
                    {
                        int i = 0;
                        foreach (Line crv in zgp.CurveList)
                        {
                            crv.Color = GetColor(i++);
                            if (crv.Points.Count != 1)
                            {
                                crv.Symbol.Type = SymbolType.Default;
                            }
                        }
                    }
                    break;
                case GraphType.Bars:
                    // Same scale rules as for lines.
                    if (min == max && min != 0)
                    {
                        zgp.YAxis.Scale.Min = max > 0 ? max - max / 10 : max + max / 10;
                        zgp.YAxis.Scale.Max = max > 0 ? max + max / 10 : max - max / 10;
                    }
                    else
                        if (min == 0 && max == 0)
                    {
                        zgp.YAxis.Scale.Max = 1;
                    }
                    else
                    {
                        zgp.YAxis.Scale.Min = min == 0 && max > 0 ? 0 : min - (max - min) / 10;
                        zgp.YAxis.Scale.Max = max == 0 && min < 0 ? 0 : max + (max - min) / 10;
                    }
                    zgp.YAxis.MajorGrid.IsVisible = true;
                    zgp.YAxis.MinorGrid.IsVisible = true;
                    break;
                case GraphType.Pie:
                    zgp.YAxis.MajorGrid.IsVisible = false;
                    zgp.YAxis.MinorGrid.IsVisible = false;
                    break;
            }
            zgp.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            zgp.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
            // AxisChange must run after the scale limits are set and before the styling pass,
            // which calls ScaleRecalculation on the scaled axes.
            zgc.AxisChange();
            GraphSettingsRechecking(zgc);
            zgc.Refresh();
            #endregion Graph
        }
        /// <summary>
        /// Applies the line toolbar settings (width, smoothing, step, node markers) to every curve
        /// of the first pane. It is skipped for bar and pie graphs.
        /// </summary>
        private void GraphSettingsRechecking(ZedGraphControl zgc)
        {
            if (GetGraphType() != GraphType.Lines)
                return;
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                foreach (Line li in zgc.MasterPane.PaneList[0].CurveList)
                {
                    // The width comes from the Tag of btLineIncreasePotr, parsed with the
                    // invariant culture so a "." decimal works in any locale. This throws if the
                    // Tag is not a number.
                    li.Line.Width = float.Parse((string)btLineIncreasePotr.Tag, System.Globalization.CultureInfo.InvariantCulture);
                    li.Line.IsSmooth = mnGraphLineSmoothing.Checked;
                    if (mnGraphLineHisto.Checked)
                    {
                        li.Line.StepType = StepType.ForwardStep;
                    }
                    else
                    {
                        li.Line.StepType = StepType.NonStep;
                    }
                    // chbNodes checked hides the point symbols.
                    li.Symbol.IsVisible = !chbNodes.Checked;

                    // Runs once per curve with the same arguments; with no curves it is not called
                    // at all.
                    ScaleRecalculation(zgc, false, cbbGraphWidth, GetDtBeg(), GetDtEnd());
                }
            }

        }
        /// <summary>
        /// The graph type comes from the button group of the page on screen: the btGr*p buttons on
        /// tabText, the btGr*p2 buttons otherwise. It returns None if no button of that group is
        /// checked.
        /// </summary>
        protected override GraphType GetGraphType()
        {
            GraphType sGT = GraphType.None;
            if (tabAll.SelectedPage == tabText)
            {
                if (btGr1p.Checked)
                {
                    sGT = GraphType.Lines;
                }
                else
                    if (btGr2p.Checked)
                {
                    sGT = GraphType.Bars;
                }
                else
                        if (btGr3p.Checked)
                {
                    sGT = GraphType.Pie;
                }
            }
            else
            {
                if (btGr1p2.Checked)
                {
                    sGT = GraphType.Lines;
                }
                else
                    if (btGr2p2.Checked)
                {
                    sGT = GraphType.Bars;
                }
                else
                        if (btGr3p2.Checked)
                {
                    sGT = GraphType.Pie;
                }
            }
            return sGT;
        }

        /// <summary>
        /// Redraws whichever graph control belongs to the page now shown. On the text page this
        /// happens only when the separate graph tab is off.
        /// </summary>
        private void tabAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabAll.SelectedPage == tabGraph)
            {
                CreateGraph(zedGrPotreb2);
            }
            if (tabAll.SelectedPage == tabText && !cbShowTabG.Checked)
            {
                CreateGraph(zedGrPotreb);
            }
        }
        /// <summary>
        /// The three btGr*p2 buttons act as one exclusive group, and each click redraws the second
        /// graph control.
        /// </summary>
        private void btGr1p2_Click(object sender, EventArgs e)
        {
            btGr1p2.Checked = true;
            btGr2p2.Checked = false;
            btGr3p2.Checked = false;
            CreateGraph(zedGrPotreb2);
        }

        private void btGr2p2_Click(object sender, EventArgs e)
        {
            btGr1p2.Checked = false;
            btGr2p2.Checked = true;
            btGr3p2.Checked = false;
            CreateGraph(zedGrPotreb2);
        }

        private void btGr3p2_Click(object sender, EventArgs e)
        {
            btGr1p2.Checked = false;
            btGr2p2.Checked = false;
            btGr3p2.Checked = true;
            CreateGraph(zedGrPotreb2);
        }

        private void cbShowTabG_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment sets tabGraph.Visible first, then collapses Panel2 to the
            // same value. Showing the separate tab therefore hides the split panel's second half.
            SplitC.Panel2Collapsed = tabGraph.Visible = cbShowTabG.Checked;
            if (cbShowTabG.Checked)
            {
                // The page is added or removed only if needed, so repeated toggles never duplicate
                // or miss it, and the graph is redrawn on the control that is now visible.
                if (!tabAll.Pages.Contains(tabGraph))
                    tabAll.Pages.Add(tabGraph);
                CreateGraph(zedGrPotreb2);
            }
            else
            {
                if (tabAll.Pages.Contains(tabGraph))
                    tabAll.Pages.Remove(tabGraph);
                CreateGraph(zedGrPotreb);
            }
        }

        /// <summary>
        /// Fills selSource with the chosen sources. It gives 0 when the source panel is hidden or
        /// nothing is chosen, and all sources when -1 is among the chosen ones.
        /// </summary>
        public void getListSource()
        {
            selSource.Clear();
            if (!panSource.Visible)
            {
                selSource.Add(0);
                return;
            }
            selSource = cbSource.DataSourcesList;
            if (selSource.Count == 0)
            {
                selSource.Add(0);
            }
            if (selSource.Contains(-1))
            {
                selSource.Clear();
                selSource = cbSource.AllDataSourcesList;
            }
        }
        /// <summary>
        /// Builds the channel IN list for the selected sources. Each channel number is added to
        /// each source value, skipping -1.
        /// </summary>
        private string GetChannels(ChannelListControl clcDrT)
        {
            string result = "";
            // Starts with a comma and every item is prefixed by one, giving for example ",,1,2".
            // The Replace then strips the leading pair to "1,2". With no items the result is a
            // single comma.
            strDr = ",";
            int num = 0;
            // Refreshes selSource first, because the loop below reads it.
            getListSource();

            List<int> listDrList;
            listDrList = (clcDrT.GetChannelsList);

            foreach (var cs1 in selSource)
            {
                if (cs1 != -1)
                {
                    foreach (int drItem in listDrList)
                    {
                        num = (drItem) + (cs1);
                        strDr += "," + num.ToString();
                    }
                }
            }


            strDr = strDr.Replace(",,", "");
            result = strDr;
            return result;
        }
        #region Reedit
        /// <summary>
        /// Each tick rebuilds the balance grid.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            StartTimeRefresh();
        }

        /// <summary>
        /// Rebuilds the balance grid from selNodeFider and listIdFiders. doGrd is used when cbFullD
        /// is at index 0, doGrdNotFull otherwise.
        /// </summary>
        public void StartTimeRefresh()
        {
            // The timer is stopped for the rebuild and restarted at the end, so a tick cannot
            // start another rebuild while this one is running.
            RefreshTimer.Stop();
            grdBalance.Rows.Clear();
            if (cbFullD.SelectedIndex == 0)
            {
                // With sources checked, rows are added for each selected source except -1;
                // otherwise once with source 0.
                if (isCheckSource)
                {
                    foreach (var CS2 in selSource)
                    {
                        if (CS2 != -1)
                        {
                            doGrd(selNodeFider, 1, listIdFiders, CS2);
                        }
                    }
                }
                else
                {
                    doGrd(selNodeFider, 1, listIdFiders, 0);
                }

            }
            else
            {
                if (isCheckSource)
                {
                    foreach (var CS2 in selSource)
                    {
                        if (CS2 != -1)
                        {
                            doGrdNotFull(selNodeFider, 1, listIdFiders, CS2);
                        }
                    }
                }
                else
                {
                    doGrdNotFull(selNodeFider, 1, listIdFiders, 0);
                }
            }
            // Level columns above maxLastLevel up to nLev are removed from both grids, and
            // colAllStart is decreased for each one. A column that is already gone is ignored by
            // the empty catch.
            if (maxLastLevel < nLev)
            {
                for (int L = maxLastLevel + 1; L <= nLev; L++)
                {
                    try
                    {
                        grdBalance.Columns.Remove("col" + L.ToString());
                        colAllStart--;
                        grdH.Columns.Remove("h" + L.ToString());
                    }
                    catch (Exception) { }
                }
            }
            // Empty columns are pruned only in the not-full mode.
            if (cbFullD.SelectedIndex != 0)
            {
                RemoveEmptyColumns();
            }
            // Selecting column 1 of the first row needs at least one row and two columns.
            if (grdBalance.RowCount > 0 && grdBalance.ColumnCount > 1)
            {
                grdBalance[1, 0].Selected = true;
            }
            RefreshTimer.Start();
        }
        #endregion


        private void btnRefresh_Click_1(object sender, EventArgs e)
        {
            // As the main toolbar's refresh: a press counts even when only pressed refreshes are on.
            viewFRP.btRefrClick = true;
            RefreshDataRP();
        }

        private void btFCopy_Click(object sender, EventArgs e)
        {
            // Each click flips the button's arrow, and the copy panel is shown only while it
            // points left.
            btFCopy.Orientation = btFCopy.Orientation == VisualOrientation.Right ? VisualOrientation.Left : VisualOrientation.Right;
            gbCopy.Visible = btFCopy.Orientation == VisualOrientation.Left;
            // On opening, the copy panel's dates start from the current consumption period.
            if (gbCopy.Visible)
            {
                dt1.Value = dtPotrBeg.Value;
                dt2.Value = dtPotrEnd.Value;
            }
        }
    }
}
