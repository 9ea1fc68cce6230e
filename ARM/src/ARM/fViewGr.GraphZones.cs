/*
 * Builds and redraws the graph tab of a viewing form with ZedGraph. It plots a half-hourly power
 * curve, draws coloured zone bands behind the grid and dashed limit lines for each zone, and marks
 * the largest value of each zone span in the grid in red. Toolbar, combobox and date-picker
 * handlers drive it: they call CreateGraph, RefreshData and DrawZoneWork (directly or through
 * refreshZoneMarks), and the period comes from GetDtBeg and GetDtEnd, which depend on SutType,
 * dateSet and the pickers. Shared state includes needRedrawGraph, noRefresh, curSutDate, zoneDS
 * and btLineIncreaseSut.Tag, which holds the line width as text. Load restores the saved settings
 * from Config.Instance while noRefresh is set, and FormClosed writes them back.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    {
        #region Окно вида

        /// <summary>
        /// Runs Sql1 into table "grM" and, only when that call returns true, turns each row into
        /// one point whose value is the chosen column doubled. inNewMax and inNewMin are widened to
        /// take in every plotted value, so the caller can size the Y axis. For example, a real_val
        /// of 1.5 with rbWithLoss checked plots as 3.0.
        /// </summary>
        private void AddPowerGroupGraf(GraphPane myPane, ref double inNewMax, ref double inNewMin)
        {
            // получение данных...
            if (mx.ExecQry(this.ds, "grM", Sql1))
            {
                // данные получены...
                var list = new PointPairList();
                // DateTime.MinValue stands for "no previous row", so the first row never adds a
                // gap marker.
                var prevDt = DateTime.MinValue;

                // данные заполнены...
                foreach (DataRow row in ds.Tables["grM"].Rows)
                {
                    var dt = DateTime.Parse(row["dt"].ToString());
                    // Rows are expected 30 minutes apart. If the previous row is at 10:00 and the
                    // next at 11:00, a break is added so the line does not bridge the missing
                    // 10:30 slot.
                    if (prevDt != DateTime.MinValue && prevDt.AddMinutes(30) != dt)
                    {
                        // ZedGraph treats double.MaxValue coordinates as a missing point and
                        // breaks the curve there.
                        list.Add(double.MaxValue, double.MaxValue);
                    }
                    // Without loss uses real_val2, with loss uses real_val, and the remaining
                    // choice plots their difference, which needs both columns to be non-null.
                    string s;
                    if (rbWithoutLoss.Checked)
                        s = row["real_val2"].ToString();
                    else if (rbWithLoss.Checked)
                        s = row["real_val"].ToString();
                    else if (row["real_val"] != DBNull.Value && row["real_val2"] != DBNull.Value)
                        s = (Convert.ToDouble(row["real_val"]) - Convert.ToDouble(row["real_val2"])).ToString();
                    else
                        s = string.Empty;

                    // A NULL or empty value becomes zero, so double.Parse never sees an empty
                    // string.
                    if (string.IsNullOrEmpty(s))
                        s = "0";
                    double h = double.Parse(s) * 2;
                    if (inNewMax < h)
                    {
                        inNewMax = h;
                    }
                    if (inNewMin > h)
                    {
                        inNewMin = h;
                    }
                    // Each point sits at the end of its interval: a row dated 10:00 is plotted at
                    // 10:30.
                    list.Add(new XDate(dt.AddMinutes(30)), h);
                    prevDt = dt;
                }
                if (list.Count > 0 && mnGraphLineHisto.Checked)
                {
                    // In histogram mode each value is drawn back over the interval before its
                    // point. A copy of the first value is placed 30 minutes earlier so the first
                    // interval shows too; a first point at 00:30 gets a copy at 00:00. list[0] is
                    // never a gap marker, because no marker can come before the first row.
                    list.Insert(0, new XDate(new XDate(list[0].X).DateTime.AddMinutes(-30)), list[0].Y);
                }
                string subcurve = string.Empty;
                // The new label is the first existing curve's label plus the 30-minute suffix.
                // With no curves yet, the label stays empty.
                if (myPane.CurveList.Count > 0)
                {
                    subcurve = myPane.CurveList[0].Label.Text + ARM.Properties.CommonResource.lbl30Min;
                }
                myPane.AddCurve(subcurve, list, fViewGr.GetColor(1), SymbolType.Default);
            }            
        }
        
        /// <summary>
        /// The three chart-type buttons are checked in order and the first checked one wins. If
        /// none is checked, the result is GraphType.None.
        /// </summary>
        protected override GraphType GetGraphType()
        {
            GraphType result = GraphType.None;
            if (btGr1.Checked)
            {
                result = GraphType.Lines;
            }
            else if (btGr2.Checked)
            {
                result = GraphType.Bars;
            }
            else if (btGr3.Checked)
            {
                result = GraphType.Pie;
            }
            return result;
        }        

        /// <summary>
        /// SutType 4 starts at the first dateSet entry. SutType 5 starts at the begin picker's date
        /// plus the time picker's hours and minutes, so 14:45 adds 885 minutes. Any other type uses
        /// the begin picker as it is.
        /// </summary>
        protected override DateTime GetDtBeg()
        {
            switch (this.SutType)
            {
                case 4:
                    return this.dateSet[0];
                case 5:
                    return this.dtSutBeg.Value.Date.AddMinutes(this.stmTime.Value.Hours * 60 + this.stmTime.Value.Minutes);
                default:
                    return this.dtSutBeg.Value;
            }
        }

        /// <summary>
        /// Works like GetDtBeg: SutType 4 ends at the last dateSet entry, and SutType 5 gives the
        /// same instant as GetDtBeg.
        /// </summary>
        protected override DateTime GetDtEnd()
        {
            switch (this.SutType)
            {
                case 4:
                    return this.dateSet.Last();
                case 5:
                    return this.dtSutBeg.Value.Date.AddMinutes(this.stmTime.Value.Hours * 60 + this.stmTime.Value.Minutes);
                default:
                    return this.dtSutEnd.Value;
            }
        }

        /// <summary>
        /// Returns the selected zone id only while the graph tab is showing. It returns -1 on any
        /// other tab, and also when the selected value is null or not an integer, because the
        /// exception is swallowed.
        /// </summary>
        protected override int GetZoneType()
        {
            try
            {
                return this.TCSut.SelectedPage != this.tabSutGr
                    ? -1
                    : int.Parse(this.cbZoneSut.SelectedValue.ToString());
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// With -1 the existing graph objects are kept. Otherwise they are cleared first, and a pie
        /// chart stops right there with no bands. Every other chart gets one filled box for each
        /// t_ZonesWork row on each day of the period.
        /// </summary>
        protected override void DrawZoneWork(ZedGraph.ZedGraphControl zgc, DateTime begDate, DateTime endDate, int zonetype)
        {
            if (zonetype == -1)
                return;

            zgc.GraphPane.GraphObjList.Clear();

            if (btGr3.Checked)
                return;

            GraphPane pane = zgc.GraphPane;
            // One day is added so the last day is covered. For example, a begin and end on the
            // same day gives a right bound at next midnight, and the loop visits both days.
            endDate = endDate.AddDays(1);
            var month = begDate.Month;
            var dat = begDate;
            // The zone rows are fetched once and then fetched again only when the day moves into a
            // new month, so every day of a month reuses the same rows.
            var ds_table = getZoneWorkDataSet(dat, zonetype, false);
            // Bounds are reset to the period only when the pane is not zoomed. While zoomed, the
            // bounds stored earlier are used for clipping.
            if (!pane.IsZoomed)
            {
                LeftGraphBound = begDate.ToOADate();
                RightGraphBound = endDate.ToOADate();                
            }

            while (dat <= endDate)
            {
                if (month != dat.Month)
                    ds_table = getZoneWorkDataSet(dat, zonetype, false);

                // An empty table ends the drawing for all remaining days, not just the current
                // one.
                if (ds_table.Tables["t_ZonesWork"].Rows.Count <= 0)
                    break;

                foreach (DataRow row in ds_table.Tables["t_ZonesWork"].Rows)
                {
                    int start = int.Parse(row["StartW"].ToString());
                    int end = int.Parse(row["EndW"].ToString());

                    // Passing StartW-1 and EndW makes the box cover both end intervals. In
                    // CheckLastPower30Value the same numbers give, for StartW 3 and EndW 4, a span
                    // from 01:00 to 02:00.
                    double begX0 = IntervalToDateTime(dat, start - 1).ToOADate();
                    double dx = IntervalToDateTime(dat, end).ToOADate() - begX0;
                    // The zone colour is read for each row, using the row's first column as
                    // idZone, and the stored number is taken as an ARGB value.
                    System.Drawing.Color fillCol = System.Drawing.Color.FromArgb(mx.GetNumber("SELECT Color FROM sp_ZoneNames WHERE idZone ={0}", Convert.ToInt32(row[0])));

                    // Boxes lying wholly outside the stored bounds are skipped, and the rest are
                    // clamped to them.
                    if (begX0 + dx < LeftGraphBound || begX0 > RightGraphBound) continue;
                    if (begX0 < LeftGraphBound)
                        begX0 = LeftGraphBound;
                    if (begX0 + dx > RightGraphBound)
                        dx = RightGraphBound - begX0;

                    // The box hangs from the top of the Y scale and is as tall as the current Y
                    // range, with no border. It is placed behind the grid and clipped to the chart
                    // area. The Y range is read at this moment, so redraw the bands after the axis
                    // changes.
                    var newObj = new BoxObj(begX0, pane.YAxis.Scale.Max, dx, pane.YAxis.Scale.Max - pane.YAxis.Scale.Min, System.Drawing.Color.Empty, fillCol)
                    {
                        ZOrder = ZOrder.F_BehindGrid,
                        IsClippedToChartRect = true
                    };

                    pane.GraphObjList.Add(newObj);
                }

                month = dat.Month;
                dat = dat.AddDays(1);
            }
            zgc.Refresh();
        }       

        /// <summary>
        /// needRedrawGraph is cleared before the controls are adjusted and the data is refreshed.
        /// In text mode the consumption option is forced.
        /// </summary>
        private void TCSut_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.needRedrawGraph = false;

            if (isTxtMode())
            {
                rbPotr.Checked = true;
            }
            this.AdjustControls();
            this.RefreshData();
        }

        /// <summary>
        /// Sum is offered only when selFiders holds a comma-separated list and rbPokaz is off.
        /// btInOut is offered only for a single item on a line chart in consumption mode, and it is
        /// unchecked whenever hidden so no hidden option stays active.
        /// </summary>
        private void btGr1_Click(object sender, EventArgs e)
        {
            this.btnSum.Visible = selFiders.Contains(",") && !rbPokaz.Checked;
            this.btGr1.Checked = true;
            this.btGr2.Checked = false;
            this.btGr3.Checked = false;
            this.btInOut.Visible = !selFiders.Contains(",") && this.btGr1.Checked && rbPotr.Checked;
            if (!this.btInOut.Visible)
            {
                this.btInOut.Checked = false;
            }
            this.needRedrawGraph = true;
            CreateGraph(this.zedGrSut);
            refreshZoneMarks(this.zedGrSut);
        }

        private void btGr2_Click(object sender, EventArgs e)
        {
            // The chained assignment sets Checked to false first, then hides the button.
            this.btnSum.Visible = this.btnSum.Checked = false;
            this.btGr1.Checked = false;
            this.btGr2.Checked = true;
            this.btGr3.Checked = false;
            this.btInOut.Visible = false;
            this.btInOut.Checked = false;
            this.needRedrawGraph = true;
            CreateGraph(this.zedGrSut);
            refreshZoneMarks(this.zedGrSut);
        }

        private void btGr3_Click(object sender, EventArgs e)
        {
            this.btnSum.Visible = this.btnSum.Checked = false;
            this.btGr1.Checked = false;
            this.btGr2.Checked = false;
            this.btGr3.Checked = true;
            this.needRedrawGraph = true;
            CreateGraph(this.zedGrSut);
            // Pie charts skip refreshZoneMarks; their objects are cleared directly so no bands
            // remain.
            this.zedGrSut.GraphPane.GraphObjList.Clear();            
            this.zedGrSut.Refresh();
        }

        private void btLineIncreaseSut_Click(object sender, EventArgs e)
        {
            float lineWidth;
            // The new width is stored as text in btLineIncreaseSut.Tag. GraphSettingsRechecking
            // and FormClosed read it back with float.Parse.
            LineIncreaseDecrease(this.zedGrSut, true, true, out lineWidth);
            this.btLineIncreaseSut.Tag = lineWidth.ToString();
        }

        private void btLineDecreaseSut_Click(object sender, EventArgs e)
        {
            float lineWidth;
            LineIncreaseDecrease(this.zedGrSut, false, true, out lineWidth);
            // Decreasing also writes to the increase button's Tag, because that Tag is the one
            // place the width is kept.
            this.btLineIncreaseSut.Tag = lineWidth.ToString();
        }

        private void btCharsTriggerSut_Click(object sender, EventArgs e)
        {
            fViewGr.CharsTrigger(this.zedGrSut, (ToolStripButton)sender, true);
        }

        private void cbbGraphWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            fViewGr.ScaleRecalculation(zedGrSut, true, (ToolStripComboBox)sender, GetDtBeg(), GetDtEnd());
        }

        private void tabSutGr_Resize(object sender, EventArgs e)
        {
            this.zedGrSut.Top = 0;
            this.zedGrSut.Left = 0;
            this.zedGrSut.Width = ((Control)sender).ClientSize.Width;
            // Leaves the toolbar height plus 6 pixels free below the graph.
            this.zedGrSut.Height = ((Control)sender).ClientSize.Height - this.toolGr.Height - 6;
        }

        /// <summary>
        /// Only in graph mode. The period comes from the pickers, or from the first and last
        /// dateSet entries for SutType 4, and is cut to whole dates before the bands are drawn.
        /// </summary>
        private void refreshZoneMarks(ZedGraphControl zgc)
        {
            if (!isTxtMode())
            {
                DateTime begDate = dtSutBeg.Value;
                DateTime endDate = dtSutEnd.Value;
                if (this.SutType == 4) // хронолог за период
                {
                    begDate = this.dateSet[0];
                    endDate = this.dateSet[this.dateSet.Count-1];
                }
                // нарисуем метки графика совпадаемости...
                DrawZoneWork(zgc, begDate.Date, endDate.Date, GetZoneType());
            }
        }

        /// <summary>
        /// An empty feeder list, or an empty query result, gives "30". The list is inserted as it
        /// stands into the IN clause.
        /// </summary>
        private string GetTechGrafInterval(string listF, DateTime dt)
        {
            if (listF.Length == 0)
                return "30";

            // coalesce takes the first non-null maximum of four tries, in this order: records
            // still open that started by dt, records valid at dt, any open record, then any record
            // at all. If nothing covers dt but a record is still open, the third query supplies
            // the value.
            string res = mx.GetString(@"SELECT coalesce(
(SELECT max(value) FROM t_schet t, sp_grcom g WHERE idfiders in ({0}) AND dt_start <= {1} AND dt_end is null AND t.idgrcom = g.idgrcom),
(SELECT max(value) FROM t_schet t, sp_grcom g WHERE idfiders in ({0}) AND dt_start <= {1} AND dt_end > {1} AND t.idgrcom = g.idgrcom),
(SELECT max(value) FROM t_schet t, sp_grcom g WHERE idfiders in ({0}) AND dt_end is null AND t.idgrcom = g.idgrcom),
(SELECT max(value) FROM t_schet t, sp_grcom g WHERE idfiders in ({0}) AND t.idgrcom = g.idgrcom)
)", listF, MainVar.DateToDateTimeFormat(dt));
            if (res.Length == 0) return "30";
            else return res;
        }

        #endregion

        private void cbZoneSut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Bands and the zone colour array are rebuilt first. Then the graph data is refreshed,
            // or in text mode the channel handler runs with rbPower as its sender.
            this.cbZoneSutRecalc(this.zedGrSut);
            if (!isTxtMode())
                RefreshGraphData();
            else
                clcDr_SelectChanged(rbPower, null);
        }

        /// <summary>
        /// Types 0 and 3 cover a single day, so the end follows the begin. Type 1 widens to the
        /// whole month: the 17th of a 30-day month becomes the 1st through the 30th. Other types
        /// keep both pickers as they are, and the values are saved in every case.
        /// </summary>
        private void DtSut1Changed()
        {
            switch (this.SutType)
            {
                case 0:
                case 3:
                    this.dtSutEnd.Value = this.dtSutBeg.Value;
                    break;
                case 1:
                    this.dtSutBeg.Value = new DateTime(this.dtSutBeg.Value.Year, this.dtSutBeg.Value.Month, 1);
                    this.dtSutEnd.Value = this.dtSutBeg.Value.AddMonths(1).AddDays(-1);
                    break;

            }
            this.SaveDTValue();
        }

        private void cbTypeSutDt_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SaveDTValue();
            this.AdjustControls();
            this.RefreshData();
        }

        private void dtSut1_ValueChanged(object sender, EventArgs e)
        {
            // Only a change to the begin picker realigns the period. Either picker can trigger the
            // length check.
            if (sender == (object)this.dtSutBeg)
            {
                DtSut1Changed();
            }
            
            // 366 days lets a leap year pass. Longer spans show a warning and skip the refresh.
            if ((dtSutEnd.Value.Date - dtSutBeg.Value.Date).TotalDays > 366)
            {
                Err.ShowError(ARM.Properties.CommonResource.cWarning, ARM.Properties.CommonResource.mToLongPeriod);
                return;
            }              
            this.RefreshData();
        }

        private void btDt2Ch_Click(object sender, EventArgs e)
        {
            // For type 3 the type selector goes back to its first entry. The date values are saved
            // in every case.
            if (this.SutType == 3)
            {
                this.cbTypeSutDt.SelectedIndex = 0;
            }
            this.SaveDTValue();
        }

        #region Зоны совпадения

        /// <summary>
        /// Index 0 means no zone is selected. Any exception is swallowed, so a failure partway
        /// through can leave the bands or colours only partly updated.
        /// </summary>
        private void cbZoneSutRecalc(ZedGraphControl zgc)
        {
            try
            {
                if (!isTxtMode())
                {
                    if (this.cbZoneSut.SelectedIndex != 0)
                    {
                        DateTime begDate = dtSutBeg.Value;
                        DateTime endDate = dtSutEnd.Value;
                        if (this.SutType == 4) // хронолог за период
                        {
                            begDate = this.dateSet[0];
                            endDate = this.dateSet[this.dateSet.Count - 1];
                        }
                        // нарисуем метки графика совпадаемости...
                        DrawZoneWork(zgc, begDate.Date, endDate.Date, GetZoneType());
                        // The colour array is filled from the zone rows for curSutDate, with
                        // rb60min.Checked passed as the flag.
                        fillZoneColorArray(getZoneWorkDataSet(this.curSutDate, int.Parse(this.cbZoneSut.SelectedValue.ToString()), true).Tables["t_ZonesWork"], this.rb60min.Checked);
                    }
                    else
                    {
                        zgc.GraphPane.GraphObjList.Clear();
                        zgc.Refresh();
                    }
                }
                else
                {
                    DateTime begDate = dtSutBeg.Value;
                    if (this.SutType == 4)
                        begDate = this.dateSet[0];
                    // In text mode curSutDate is kept no earlier than the period start, and zoneDS
                    // is cleared before the refresh.
                    if (this.curSutDate < begDate.Date)
                        this.curSutDate = begDate.Date;
                    this.zoneDS = null;
                    if (this.cbZoneSut.SelectedIndex != 0)
                        fillZoneColorArray(getZoneWorkDataSet(this.curSutDate, int.Parse(this.cbZoneSut.SelectedValue.ToString()), true).Tables["t_ZonesWork"], this.rb60min.Checked);
                    this.RefreshData();
                }
            }
            catch
            {
                return;
            }
        }

        #endregion

        /// <summary>
        /// prevx holds the X of the last point, and on return it always equals x. When one full
        /// step of dxGrInt minutes or more fits between prevx plus one step and x, two gap markers
        /// are added. For example, with a 30-minute step, prevx 10:00 and x 11:00 add markers, but
        /// x 10:30 or 10:45 do not.
        /// </summary>
        private static void FillingHoles(ref XDate prevx, int dxGrInt, XDate x, IPointListEdit list, double y_min)
        {
            // An XLDate of 0 means there is no previous point yet, so the first point never
            // creates a gap.
            if (prevx.XLDate > 0)
            {
                bool holeFound = false;
                prevx.AddMinutes(dxGrInt);
                while (prevx.DateTime < x.DateTime)
                {
                    if ((x.DateTime - prevx.DateTime).TotalMinutes < dxGrInt)
                        break;
                    if (!holeFound)
                    {
                        prevx.AddMinutes(-dxGrInt);
                        list.Add(double.MaxValue, double.MaxValue);
                        prevx.AddMinutes(dxGrInt);
                        holeFound = true;
                    }
                    prevx.AddMinutes(dxGrInt);
                }
                if (holeFound)
                    list.Add(double.MaxValue, double.MaxValue);
            }
            prevx = x;
        }

        /// <summary>
        /// Zone tree "-1" draws nothing. Otherwise the season for the day's month is looked up, and
        /// each zone-work row draws a red limit line and a green line at 80% of that limit over its
        /// time span. inNewMax and inNewMin are widened to take in both lines. Zones without a
        /// limit (NaN) are skipped, and the result is true only if at least one zone was drawn.
        /// </summary>
        private bool CheckLastPower30Value(int inFiderGroupID, DateTime inDate, ref GraphPane inPane, ref double inNewMax, ref double inNewMin)
        {
            string zoneTree = this.cbZoneSut.SelectedValue.ToString();
            if (zoneTree == "-1")
                return false;

            string limitName = string.Format(ARM.Properties.CommonResource.lblPowerLimit, MainVar.GetM_or_k());
            string maxName = string.Format(ARM.Properties.CommonResource.lblMaximum, MainVar.GetM_or_k());
            System.Drawing.Color limitColor = System.Drawing.Color.Red;
            System.Drawing.Color maxColor = System.Drawing.Color.Green;
            DateTime day = inDate.Date;
            bool drawn = false;

            int seasonId = mx.GetNumber("select idseason from t_seasonsmonth where idmonth={0} and idseason in (select idseason from t_seasons where idstree = {1})", day.Month, zoneTree);
            DataTable zones = mx.ExecQryNE("select * from t_zoneswork where idseason = {0} order by startw", seasonId);
            if (zones != null)
            {
                foreach (DataRow row in zones.Rows)
                {
                    int zoneId = (int)row["idzone"];
                    // Intervals are 30 minutes and 1-based: startw 15 gives 420 minutes (07:00),
                    // and endw 20 gives 600 minutes (10:00).
                    DateTime startDt = day + new TimeSpan(0, ((int)row["startw"] - 1) * 30, 0);
                    DateTime endDt = day + new TimeSpan(0, (int)row["endw"] * 30, 0);
                    double limit = GetPowerLimit(inFiderGroupID, inDate, zoneId);
                    if (double.IsNaN(limit))
                        continue;

                    DrawHorisontalLine(inPane, limitName, limitColor, startDt, endDt, limit);
                    if (limit > inNewMax)
                        inNewMax = limit;
                    if (limit < inNewMin)
                        inNewMin = limit;

                    // The green line is 80% of the limit, so a limit of 500 draws a line at 400.
                    double maxValue = limit * 80 / 100;
                    DrawHorisontalLine(inPane, maxName, maxColor, startDt, endDt, maxValue);
                    if (maxValue > inNewMax)
                        inNewMax = maxValue;
                    if (maxValue < inNewMin)
                        inNewMin = maxValue;

                    drawn = true;
                }
            }
            return drawn;
        }

        /// <summary>
        /// Each call adds a two-point dashed segment. Only the first curve with a given name keeps
        /// its label; later segments get an empty label, so the legend lists each name once.
        /// </summary>
        private static void DrawHorisontalLine(GraphPane inPane, string name, System.Drawing.Color color, DateTime startDt, DateTime endDt, double val)
        {
            var list = new PointPairList();
            var xDate = new XDate();
            DateTimeToXDate(startDt, ref xDate);
            list.Add(xDate, val);
            DateTimeToXDate(endDt, ref xDate);
            list.Add(xDate, val);
            if (inPane.CurveList.Exists(c => c.Label.Text == name))
                name = string.Empty;
            inPane.AddCurve(name, list, color, SymbolType.None).Line.Style = DashStyle.Dash;
        }

        private double GetPowerLimit(int fiderId, DateTime lastDt, int zoneId)
        {
            // Prefix and trailing text come from MainVar. The date is first written as dd.MM.yyyy
            // HH:mm:ss and then converted by MainVar for the query.
            return mx.GetDoubleNEv2("SELECT {0}fgetzonelimit((SELECT idnode FROM v_view_tree WHERE objref = {1} AND typedenom in ('FIDER', 'CALCDATA')), {2}, {3}, 1, {4}){5}",
                MainVar.FuncPrefix, fiderId, this.cbZoneSut.SelectedValue, zoneId, MainVar.StrToDateTimeFormatNoZone(lastDt.ToString("dd.MM.yyyy HH:mm:ss")), MainVar.OraDual);
        }

        /// <summary>
        /// Copies the date down to whole seconds; any fraction of a second is dropped.
        /// </summary>
        private static void DateTimeToXDate(DateTime inDateTime, ref XDate outDate)
        {
            outDate.SetDate(inDateTime.Year, inDateTime.Month, inDateTime.Day, inDateTime.Hour, inDateTime.Minute, inDateTime.Second);
        }

        /// <summary>
        /// Applies only to line charts. Every curve of the first pane gets the stored width,
        /// smoothing, a rearward step in histogram mode (this matches the leading point added in
        /// AddPowerGroupGraf), and symbols hidden while btnNodes is checked.
        /// </summary>
        private void GraphSettingsRechecking(ZedGraphControl zgc)
        {
            if (GetGraphType() != GraphType.Lines)
                return;

            if (zgc.MasterPane.PaneList.Count > 0)
            {
                foreach (LineItem curve in zgc.MasterPane.PaneList[0].CurveList)
                {
                    curve.Line.Width = float.Parse(this.btLineIncreaseSut.Tag.ToString());
                    curve.Line.IsSmooth = mnGraphLineSmoothing.Checked;
                    curve.Line.StepType = mnGraphLineHisto.Checked ? StepType.RearwardStep : StepType.NonStep;
                    curve.Symbol.IsVisible = !this.btnNodes.Checked;
                    fViewGr.ScaleRecalculation(zgc, false, this.cbbGraphWidth, GetDtBeg(), GetDtEnd());
                }
            }
        }

        private void fViewDailyGr_Load(object sender, EventArgs e)
        {                               
            toolGr.Visible = true;            
            // The empty filler panel lies under the others; Mono stacks it over them, so it is hidden.
            panForm.Visible = false;

            // Both channel handlers are detached during setup so that loading the lists does not
            // fire them; only the data-source handler is attached again here.
            this.clcDr.ChannelsSelect -= clcDr_SelectChanged;
            this.cbListS.DataSourcesListSelect -= clcDr_SelectChanged;
            this.LoadZone(this.cbZoneSut.ComboBox, false);

            MainVar.LoadSourceTypes(true, cbListS, MainVar.SourceGroup.All, true, this.panDS);
            this.FillCheckChannels(true);
            this.strDr = this.GetChannels();
            this.cbListS.DataSourcesListSelect += clcDr_SelectChanged;
            
            try
            {
                // noRefresh is held for the whole restore and cleared in finally, so it is reset
                // even if restoring throws.
                this.noRefresh = true;
                if (Config.Instance.saveWins && Config.Instance.Gr0LineWidth != 0)
                {
                    this.btLineIncreaseSut.Tag = Config.Instance.Gr0LineWidth.ToString();
                }
                if (Config.Instance.saveWins)
                {
                    mnGraphLineStandart.Checked = (Config.Instance.DailyGrLineType == "standart");
                    mnGraphLineSmoothing.Checked = (Config.Instance.DailyGrLineType == "smoothing");
                    mnGraphLineHisto.Checked = (Config.Instance.DailyGrLineType == "histo");
                    this.btnNodes.Checked = Config.Instance.Gr0SymbolIsVisible;
                    // A saved value of -1 or less falls back to the first window width.
                    this.cbbGraphWidth.SelectedIndex = ((Config.Instance.Gr0ScrViewWindowType > -1) ? Config.Instance.Gr0ScrViewWindowType : 0);
                }
                else
                {
                    this.cbbGraphWidth.SelectedIndex = 0;
                }
                if (Config.Instance.saveWins)
                {
                    // The saved zone index is used only when it is within the item count. The
                    // radio groups that follow map 0 to the first option, 1 to the second and
                    // anything else to the third.
                    this.cbZoneSut.SelectedIndex = (((this.cbZoneSut.Items.Count > Config.Instance.DailyGrCbZoneSutSelIndex) && (Config.Instance.DailyGrCbZoneSutSelIndex > -1)) ? Config.Instance.DailyGrCbZoneSutSelIndex : 0);
                    (Config.Instance.DailyGrPanTimeRb == 0 ? this.rb30min : (Config.Instance.DailyGrPanTimeRb == 1 ? this.rb60min : this.rbTech)).Checked = true;
                    (Config.Instance.DailyGrPanEdRb == 0 ? this.rbPotr : (Config.Instance.DailyGrPanEdRb == 1 ? this.rbPower : (this.rbPokaz))).Checked = true;
                    this.rbMW.Checked = Config.Instance.UseMW;
                    (Config.Instance.DailyGrPanLossRb == 0 ? this.rbWithoutLoss : (Config.Instance.DailyGrPanLossRb == 1 ? this.rbWithLoss : this.rbLoss)).Checked = true;
                    this.TCSut.SelectedIndex = Config.Instance.ViewFTCSutSelectedIndex;
                    this.cbUsePred.Checked = Config.Instance.DailyGrCbPrognozChecked;
                    this.SetDTValue();
                }
                else
                {
                    this.cbZoneSut.SelectedIndex = 0;
                    this.cbTypeSutDt.SelectedIndex = 0;
                }
                this.dtSutBeg.CalendarTodayDate = DateTime.Today;
                this.dtSutEnd.CalendarTodayDate = DateTime.Today;
                try
                {
                    mx.ExecQry(ds, "tblDRall", "select val, name_param from sp_list where denom = 'TYPESOURCE' ");
                    // The data-source panel is shown only when the TYPESOURCE list has rows, and
                    // it is hidden on any failure.
                    this.panDS.Visible = ds.Tables["tblDRall"].Rows.Count > 0;
                }
                catch (Exception)
                {
                    this.panDS.Visible = false;
                }
            }
            finally
            {
                this.noRefresh = false;
            }
            // This runs after the restore, so MainVar.useMW decides the units shown over the UseMW
            // value set earlier.
            if (Config.Instance.saveWins)
                (MainVar.useMW ? rbMW : rbKW).Checked = true;

            var oToolTip = new ToolTip();
        }

        private void fViewDailyGr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Mirrors the restore in Load. The radio groups are stored as 0, 1 or 2, and the unit
            // group uses 3 when none of its three options is checked.
            Config.Instance.DailyGrCbZoneSutSelIndex = this.cbZoneSut.SelectedIndex;
            Config.Instance.DailyGrCbTypeSutSelIndex = this.SutType;
            Config.Instance.DailyGrPanTimeRb = ((byte)(this.rb30min.Checked ? 0 : (this.rb60min.Checked ? 1 : 2)));
            Config.Instance.DailyGrPanEdRb = (byte)(this.rbPotr.Checked ? 0 : (this.rbPower.Checked ? 1 : (this.rbPokaz.Checked ? 2 : 3)));
            Config.Instance.UseMW = this.rbMW.Checked;
            Config.Instance.DailyGrCbPrognozChecked = this.cbUsePred.Checked;
            Config.Instance.Gr0LineWidth = float.Parse(this.btLineIncreaseSut.Tag.ToString());
            // If several line types are checked, the last check wins. If none is checked, the
            // stored line type stays as it was.
            if (mnGraphLineStandart.Checked)
                Config.Instance.DailyGrLineType = "standart";
            if (mnGraphLineSmoothing.Checked)
                Config.Instance.DailyGrLineType = "smoothing";
            if (mnGraphLineHisto.Checked)
                Config.Instance.DailyGrLineType = "histo";
            Config.Instance.Gr0SymbolIsVisible = this.btnNodes.Checked;
            Config.Instance.Gr0ScrViewWindowType = this.cbbGraphWidth.SelectedIndex;
            Config.Instance.ViewFTCSutSelectedIndex = this.TCSut.SelectedIndex;
            Config.Instance.drDailyDR = clcDr.GetChannelsStr;
            Config.Instance.Save();
        }

        /// <summary>
        /// Trims percent signs and spaces from the ends before converting, so " 45.5% " gives 45.5.
        /// Null and DBNull give NaN.
        /// </summary>
        private double GetCellValue(DataGridViewCell cell)
        {
            return cell.Value != null && cell.Value != DBNull.Value ? Convert.ToDouble(cell.Value.ToString().Trim('%', ' ')) : double.NaN;
        }

        /// <summary>
        /// Only rows whose Tag parses as an integer take part. Each column from 1 onward is split
        /// into runs of rows that share a background colour, and the largest cell of each run turns
        /// red, with later equal values winning. For example, colours A, A, B with values 5, 7, 3
        /// mark 7 and 3.
        /// </summary>
        private void FindGridMaximum()
        {
            if (this.gridSut.Rows.Count == 0 || this.cbZoneSut.SelectedIndex == 0)
                return;

            int tmp;
            var rows = this.gridSut.Rows.Cast<DataGridViewRow>().Where(r => r.Tag != null && int.TryParse(r.Tag.ToString(), out tmp)).ToList();
            for (int i = 1; i < this.gridSut.Columns.Count; i++)
            {
                DataGridViewCell cellColumnMax = rows.First().Cells[i];
                double valuColumnMax = GetCellValue(cellColumnMax);
                foreach (var row in rows.Skip(1))
                {
                    // The previous row is found with TakeWhile(...).Last(), so the work grows with
                    // the square of the row count.
                    if (row.Cells[i].Style.BackColor != rows.TakeWhile(r => (r != row)).Last().Cells[i].Style.BackColor)
                    {
                        cellColumnMax.Style.ForeColor = System.Drawing.Color.Red;
                        cellColumnMax = row.Cells[i];
                        valuColumnMax = GetCellValue(cellColumnMax);
                    }
                    else if (valuColumnMax <= GetCellValue(row.Cells[i]))
                    {
                        cellColumnMax = row.Cells[i];
                        valuColumnMax = GetCellValue(cellColumnMax);
                    }
                }
                cellColumnMax.Style.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void timMaxRefresh_Tick(object sender, EventArgs e)
        {
            // Disables itself on the first tick, so each start of the timer runs the search once.
            if (timMaxRefresh.Enabled) timMaxRefresh.Enabled = false;
            if (this.cbZoneSut.SelectedIndex == 0)
                return;
            this.FindGridMaximum();
            this.gridSut.Refresh();
        }

        private void tsbLegend_Click(object sender, EventArgs e)
        {
            if (zedGrSut.GraphPane != null)
            {
                // Legend visibility is taken from the button's state before the button is flipped,
                // and Tag records "show" or "hide" to match the legend.
                zedGrSut.GraphPane.Legend.IsVisible = tsbLegend.Checked;
                this.tsbLegend.Checked = !tsbLegend.Checked;
                this.tsbLegend.Tag = (zedGrSut.GraphPane.Legend.IsVisible ? "show" : "hide");
                this.zedGrSut.Refresh();
            }
        }
    }
}
