/*
 * Shows the receiving, delivery and unbalance figures of one node over a span of days, as a table
 * on the first tab and as charts on the second. ShowDetails must be called first: it stores the
 * request, runs the database queries into tblDetails (and tblByMeterages for feeder nodes), builds
 * feeder names, grid columns, graph checkboxes and the date list, and then draws the active tab.
 * The grid and the charts both compute their values from those cached tables with
 * DataTable.Compute, so most option changes redraw without a new query. Toggling chbLoss is the
 * exception, because it replays ShowDetails with the stored arguments. The form saves its options,
 * size and position into Config when it closes and restores them on load.
 */
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using ARM.Properties;

namespace ARM
{
    public partial class UnbalanceDetails : KryptonForm
    {
        /// <summary>
        /// Data access object passed in by the owner; every query in this form goes through it.
        /// </summary>
        private DM dm;

        /// <summary>
        /// The request arguments are kept in fields so that chbLoss can replay ShowDetails with a
        /// different value column.
        /// </summary>
        private DateTime dtStart;
        private DateTime dtEnd;
        private double? aunbalance;
        private bool isFiders;
        private string parentName;
        private string nodeName;
        private string strFiders;
        private int nodeId;

        /// <summary>
        /// Half-hour rows with columns dts, ind, idfiders, sum1 and sum2, where ind is the slot
        /// number within the day.
        /// </summary>
        private DataTable tblDetails;
        /// <summary>
        /// One row per feeder per day, with ind fixed at 0; it is filled only by the feeder branch
        /// of ShowDetails.
        /// </summary>
        private DataTable tblByMeterages;

        /// <summary>
        /// Maps feeder id to feeder name; it drives the extra grid columns, the graph checkboxes
        /// and the per-feeder cells.
        /// </summary>
        private Dictionary<int, string> dicFiderNames;

        /// <summary>
        /// Sixteen-entry palette that the graph checkboxes pick from by index.
        /// </summary>
        private Color[] colors;
        /// <summary>
        /// One zero per decimal place; with PrecisionGR 3 it is "000", giving the number format
        /// "0.000".
        /// </summary>
        private string cellFormat = new string('0', Config.Instance.PrecisionGR);

        /// <summary>
        /// Page 0 of tcnMain is the text tab, so any other selection means graph mode.
        /// </summary>
        private bool IsTextMode => tcnMain.SelectedIndex == 0;
        /// <summary>
        /// Both conditions are needed, so hiding the checkbox also switches the grid back to
        /// interval data even if it stays checked.
        /// </summary>
        private bool UseMeterages => chbByMeterages.Visible && chbByMeterages.Checked;

        public UnbalanceDetails(DM dm)
        {
            this.dm = dm;

            // SetLang runs after InitializeComponent so the resource strings replace the texts set
            // by the designer.
            InitializeComponent();
            SetLang();
        }

        private void UnbalanceDetails_Load(object sender, EventArgs e)
        {
            // The grid uses only designer columns and the feeder columns added in ShowDetails,
            // each bound through its DataPropertyName.
            grdDetails.AutoGenerateColumns = false;

            SetColors();
            zgrDetails.GraphPane.Legend.IsVisible = false;

            // Handlers are detached while saved settings are restored so the restore does not
            // trigger refreshes before any data exists.
            chbByFiders.CheckedChanged -= chbByFiders_CheckedChanged;
            chbByFiders.Checked = Config.Instance.UnbalanceDetailsFidersChecked;
            chbByFiders.CheckedChanged += chbByFiders_CheckedChanged;

            rbtTxt30min.CheckedChanged -= Rbt_CheckedChanged;
            rbtTxt60min.CheckedChanged -= Rbt_CheckedChanged;
            rbtTxtDay.CheckedChanged -= Rbt_CheckedChanged;
            // An unknown stored value leaves the designer default, 30 minutes, checked.
            switch (Config.Instance.UnbalanceDetailsGraphTypeTxt)
            {
                case 0:
                {
                    rbtTxt30min.Checked = true;
                    break;
                }
                case 1:
                {
                    rbtTxt60min.Checked = true;
                    break;
                }
                case 2:
                {
                    rbtTxtDay.Checked = true;
                    break;
                }
            }
            rbtTxt30min.CheckedChanged += Rbt_CheckedChanged;
            rbtTxt60min.CheckedChanged += Rbt_CheckedChanged;
            rbtTxtDay.CheckedChanged += Rbt_CheckedChanged;

            // Visibility depends on the day button just restored, so it is recomputed here.
            ChbByMeteragesSetVisible();

            rbtGr30min.CheckedChanged -= Rbt_CheckedChanged;
            rbtGr60min.CheckedChanged -= Rbt_CheckedChanged;
            (Config.Instance.UnbalanceDetailsGraphTypeGr == 0 ? rbtGr30min : rbtGr60min).Checked = true;
            rbtGr30min.CheckedChanged += Rbt_CheckedChanged;
            rbtGr60min.CheckedChanged += Rbt_CheckedChanged;

            nudUnbalanceScale.ValueChanged -= nudUnbalanceScale_ValueChanged;
            nudUnbalanceScale.Value = (decimal)Config.Instance.UnbalanceDetailsScale;
            nudUnbalanceScale.ValueChanged += nudUnbalanceScale_ValueChanged;

            // A saved size is applied only when both dimensions are positive.
            if (Config.Instance.UnbalanceDetailsFormSize.Width > 0 && Config.Instance.UnbalanceDetailsFormSize.Height > 0)
            {
                Size = Config.Instance.UnbalanceDetailsFormSize;
            }

            // Negative X and Y mean no saved position, so the form is placed 50 pixels down at the
            // right edge of Owner's client area; this branch needs Owner to be set.
            Location = (Config.Instance.UnbalanceDetailsFormLocation.X < 0 && Config.Instance.UnbalanceDetailsFormLocation.Y < 0) ?
                new Point(Owner.ClientSize.Width - Width, 50) : Config.Instance.UnbalanceDetailsFormLocation;
        }

        private void UnbalanceDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.Instance.UnbalanceDetailsFidersChecked = chbByFiders.Checked;
            // Radio states map to 0, 1 and 2 the same way UnbalanceDetails_Load reads them back,
            // and any other state falls back to 0.
            Config.Instance.UnbalanceDetailsGraphTypeTxt = (byte)(rbtTxt30min.Checked ? 0 : rbtTxt60min.Checked ? 1 : rbtTxtDay.Checked ? 2 : 0);
            Config.Instance.UnbalanceDetailsGraphTypeGr = (byte)(rbtGr30min.Checked ? 0 : rbtGr60min.Checked ? 1 : 0);
            Config.Instance.UnbalanceDetailsScale = (double)nudUnbalanceScale.Value;
            Config.Instance.UnbalanceDetailsFormSize = Size;
            Config.Instance.UnbalanceDetailsFormLocation = Location;

            // Column widths are saved under the same key that FillGrid restores from.
            MainVar.SaveGridColumnsWidth("uaDetails", grdDetails);
        }

        private void SetColors()
        {
            colors = new Color[] { Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Magenta, Color.Gray,
                Color.Goldenrod, Color.BlueViolet, Color.DarkOrchid, Color.CornflowerBlue, Color.Tomato, Color.Black,
                Color.Aqua, Color.YellowGreen, Color.MidnightBlue, Color.Peru };
        }

        /// <summary>
        /// Public so the language can be re-applied to an open form; the 30 and 60 minute captions
        /// are shared by the text and graph radio pairs.
        /// </summary>
        public void SetLang()
        {
            Text = CommonResource.cDetails;

            colDateTime.HeaderText = $"{CommonResource.cDate}/{CommonResource.lblTime}";
            colIn.HeaderText = CommonResource.cReception;
            colOut.HeaderText = CommonResource.cOut;
            colUnbalance.HeaderText = CommonResource.colUnbalance;
            colAUnbalance.HeaderText = CommonResource.colAUnbalance;

            tabText.Text = CommonResource.tabText;
            tabGraph.Text = CommonResource.tabGraph;
            lblDate.Text = CommonResource.cDate;
            rbtTxt30min.Text = rbtGr30min.Text = CommonResource.rb30min;
            rbtTxt60min.Text = rbtGr60min.Text = CommonResource.rb60min;
            lblUnbalanceScale.Text = CommonResource.lblUnbalcanceScale;
            chbByFiders.Text = CommonResource.chbByFiders;
            chbByMeterages.Text = CommonResource.chbUseMeterages;
            chbFidersTxt.Text = chbFidersGr.Text = CommonResource.chbDetailsFiders;
            rbtTxtDay.Text = CommonResource.cDay;
            chbInOut.Text = CommonResource.grIn + " / " + CommonResource.cOut;
            chbLoss.Text = CommonResource.lblWithLoss;
        }

        /// <summary>
        /// Redraws only the visible tab; the other tab is rebuilt when tcnMain switches pages.
        /// </summary>
        private void RefreshForm()
        {
            if (IsTextMode)
            {
                FillGrid();
            }
            else
            {
                RefreshGraph();
            }
        }

        public void ShowDetails(bool isFiders, string parentName, string nodeName, string strFiders, int nodeId, DateTime dtStart, DateTime dtEnd, double? aunbalance)
        {
            // The title is "details - parent", with " - node" added only when nodeName is not
            // empty.
            Text = $"{CommonResource.cDetails} - {parentName}{(string.IsNullOrEmpty(nodeName) ? string.Empty : $" - {nodeName}")}";

            // Only the day part of each bound is kept; every later loop runs from dtStart up to,
            // but not including, dtEnd plus one day.
            this.dtStart = dtStart.Date;
            this.dtEnd = dtEnd.Date;
            this.aunbalance = aunbalance;
            this.isFiders = isFiders;
            this.parentName = parentName;
            this.nodeName = nodeName;
            this.strFiders = strFiders;
            this.nodeId = nodeId;

            string qry;
            if (isFiders)
            {
                // Collects the ids of both feeder and link child nodes of nodeId into a single
                // list used by the IN clauses below.
                var nodesStr = dm.GetStrObjectList(
                    $"SELECT * from {MainVar.FuncPrefix}fgetnodenodesid({nodeId},'FIDER') UNION ALL " +
                    $"SELECT * from {MainVar.FuncPrefix}fgetnodenodesid({nodeId},'LINK')");
                // chbLoss picks the real_val column when checked and real_val2 when not. sum1
                // counts only rows whose calc type is 10 or 40 and whose dr equals the receiving
                // direction, and sum2 only rows with type 20 or 40 and dr equal to the delivery
                // direction. For LINK nodes whose special parameter is 1, calc type and directions
                // come from node parameters instead of feeder parameters. The upper bound is dtEnd
                // plus one day, so the whole last day is included.
                qry = $@"
SELECT {MainVar.DbDateToDbDateStr("dt")} dts, max(ind) as ind, d.idfiders,
	sum(real_val{(chbLoss.Checked ? "" : "2")} * (CASE WHEN f.idtypecalc in (10, 40) THEN 1 ELSE 0 END) * (CASE dr WHEN drin THEN 1 ELSE 0 END)) as sum1,
	sum(real_val{(chbLoss.Checked ? "" : "2")} * (CASE WHEN f.idtypecalc in (20, 40) THEN 1 ELSE 0 END) * (CASE dr WHEN drout THEN 1 ELSE 0 END)) as sum2
FROM d_gr30 d,
(
	SELECT f_ct.objref as idfiders,-- f.namefider, t.nametype,
			CASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_ct.paramval as int) ELSE f.idtypecalc END as idtypecalc,
			CASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drin.paramval as int) ELSE f_drin.drin END as drin,
			CASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drout.paramval as int) ELSE f_drout.drout END as drout
		FROM t_conftree f_ct
		LEFT JOIN (SELECT idfiders, idtypecalc, idtypefider, namefider FROM t_fiders) f ON f.idfiders = f_ct.objref
		LEFT JOIN (SELECT cast(val as integer) as drin, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') f_drin ON (f_drin.idfiders = f_ct.objref)
		LEFT JOIN (SELECT cast(val as integer) as drout, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_OUT') f_drout ON (f_drout.idfiders = f_ct.objref)
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_LINK_SPEC_PARAM') l_sp ON l_sp.idnode = f_ct.idnode
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_TYPE') l_ct ON l_ct.idnode = f_ct.idnode
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_IN') l_drin ON l_drin.idnode = f_ct.idnode
		LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_OUT') l_drout ON l_drout.idnode = f_ct.idnode
		LEFT JOIN (SELECT idtypefider, nametype FROM sp_typefiders) t ON t.idtypefider = f.idtypefider
		WHERE f_ct.idnode in ({nodesStr})
) f
WHERE d.idfiders = f.idfiders AND dt >= {MainVar.DateToDateFormat(dtStart)} AND dt < {MainVar.DateToDateFormat(dtEnd.AddDays(1))} AND idtypecalc in (10, 20, 40) AND (dr = drin OR dr = drout){(string.IsNullOrEmpty(strFiders) ? string.Empty : $" AND d.idfiders in ({strFiders})")}
GROUP BY d.idfiders, {MainVar.DbDateToDbDateStr("dt")}, ind, dr";

                // Builds one row per day of the range with generate_series and calls the
                // consumption function over each day for both directions. The fidin and fidout
                // flags zero out the side that the calc type does not use, and ind is 0 because
                // the day filter in GridDataSource matches on date only.
                string qryByMeterages = $@"
SELECT dt as dts, 0 as ind, idfiders, sum({MainVar.FuncPrefix}consumptionforunbalance(f.idfiders, drin, dt, {MainVar.SqlAddDays("dt", 1)}) * fidin) as sum1, sum({MainVar.FuncPrefix}consumptionforunbalance(f.idfiders, drout, dt, {MainVar.SqlAddDays("dt", 1)}) * fidout) as sum2
FROM
(SELECT dt::timestamp without time zone as dt FROM {MainVar.FuncPrefix}generate_series(" +
$"{MainVar.DateToDateFormat(dtStart)}, {MainVar.DateToDateFormat(dtEnd)}, '1 day') dt) dt," +
$@"
(
	SELECT ct.objref as idfiders, CASE WHEN f.idtypecalc in (10, 40) THEN 1 ELSE 0 END as fidin, CASE WHEN f.idtypecalc in (20, 40) THEN 1 ELSE 0 END as fidout,
		CASE WHEN ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_ct.paramval as int) ELSE f.idtypecalc END as idtypecalc,
		CASE WHEN ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drin.paramval as int) ELSE f_drin.drin END as drin,
		CASE WHEN ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drout.paramval as int) ELSE f_drout.drout END as drout
	FROM t_conftree ct
	LEFT JOIN (SELECT idfiders, idtypecalc, idtypefider, namefider FROM t_fiders) f ON f.idfiders = ct.objref
	LEFT JOIN (SELECT cast(val as integer) as drin, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') f_drin ON (f_drin.idfiders = ct.objref)
	LEFT JOIN (SELECT cast(val as integer) as drout, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_OUT') f_drout ON (f_drout.idfiders = ct.objref)
	LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_LINK_SPEC_PARAM') l_sp ON l_sp.idnode = ct.idnode
	LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_TYPE') l_ct ON l_ct.idnode = ct.idnode
	LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_IN') l_drin ON l_drin.idnode = ct.idnode
	LEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_OUT') l_drout ON l_drout.idnode = ct.idnode
	WHERE ct.idnode in ({nodesStr})
) f
WHERE idtypecalc in (10, 20, 40){(string.IsNullOrEmpty(strFiders) ? string.Empty : $" AND f.idfiders in ({strFiders})")}
GROUP BY idfiders, dt";
                // A null result leaves the by-readings option hidden through
                // ChbByMeteragesSetVisible.
                tblByMeterages = dm.ExecQryNE(qryByMeterages);
            }
            else
            {
                // Non-feeder nodes sum the members of the node's own formula: members with sign
                // '+' go to sum1 and members with sign '-' go to sum2, and members with idmission
                // 2 are excluded.
                qry = $@"
SELECT {MainVar.DbDateToDbDateStr("dt")} dts, max(ind) as ind, sum(real_val{(chbLoss.Checked ? "" : "2")} * (CASE WHEN sign = '+' THEN 1 ELSE 0 END)) as sum1, sum(real_val{(chbLoss.Checked ? "" : "2")} * (CASE WHEN sign = '-' THEN 1 ELSE 0 END)) as sum2, m.idfiders
FROM d_gr30 d, t_formula_member m
WHERE m.idfiders = d.idfiders AND d.dr = m.dr AND idmission <> 2 AND m.idformula = (SELECT idformula FROM t_fiders WHERE idfiders = {nodeId}) AND dt >= {MainVar.DateToDateFormat(dtStart)} AND dt < {MainVar.DateToDateFormat(dtEnd.AddDays(1))}
GROUP BY {MainVar.DbDateToDbDateStr("dt")}, ind, m.idfiders";
            }

            tblDetails = dm.ExecQryNE(qry);

            // Called before the null check so the checkbox reflects the table just loaded even
            // when the main query gives no data.
            ChbByMeteragesSetVisible();

            if (tblDetails == null)
            {
                // With no interval data, the columns, checkboxes, dates and drawing from the
                // previous call are left as they were.
                return;
            }

            // Ids come from both the interval table and the by-readings table so feeders that
            // appear only in daily readings still get a name and column. If both tables are empty
            // the IN list is empty, which the database is likely to reject, leaving dicFiderNames
            // empty.
            qry = $"SELECT idfiders, namefider FROM t_fiders WHERE idfiders in ({string.Join(", ", tblDetails.Rows.Cast<DataRow>().Concat(tblByMeterages?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>()).Select(r => Convert.ToInt32(r["idfiders"])).Distinct())}) " +
                $"AND idtypecalc in (10, 20, 40)";
            // A null name query yields an empty dictionary, so later loops simply add no feeders.
            dicFiderNames = dm.ExecQryNE(qry)?
                .Rows.Cast<DataRow>()
                .ToDictionary(r => Convert.ToInt32(r["idfiders"]), r => r["namefider"].ToString()) ?? new Dictionary<int, string>();
            // Indexes 0 to 4 are the designer columns; everything after them is a feeder column
            // from an earlier call and is removed so that repeated calls do not duplicate columns.
            grdDetails.Columns.Cast<DataGridViewColumn>().Where(c => c.Index > 4).ToList().ForEach(c => grdDetails.Columns.Remove(c));
            foreach (var fider in dicFiderNames)
            {
                var colIndex = grdDetails.Columns.Add($"colFider_{fider.Key}", fider.Value);
                // The column binds to the fider_{id} column that GridDataSource creates when
                // chbByFiders is checked.
                grdDetails.Columns[colIndex].DataPropertyName = $"fider_{fider.Key}";
                grdDetails.Columns[colIndex].Visible = chbByFiders.Checked;
            }

            SetFiderCheckBoxes();
            SetGraphDates();

            RefreshForm();
        }

        private void ChbByMeteragesSetVisible()
        {
            // By-readings data is offered only on a PG database, in day mode, and when the daily
            // table was loaded.
            chbByMeterages.Visible = MainVar.cDB_TYPE == "PG" && rbtTxtDay.Checked && tblByMeterages != null;
        }

        private void FillGrid()
        {
            // Every call binds a freshly built table, so any option change that affects the grid
            // goes through here.
            grdDetails.DataSource = GridDataSource;

            MainVar.RestoreGridColumnsWidth("uaDetails", grdDetails);
        }

        private void SetGraphDates()
        {
            var dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Val", typeof(DateTime));

            // Adds one entry per day from dtStart through dtEnd inclusive; for example, a range
            // from the 1st to the 3rd gives three dates.
            DateTime locDate = dtStart;
            while (locDate < dtEnd.AddDays(1).Date)
            {
                dt.Rows.Add(locDate.ToString(MainVar.cDT), locDate.Date);

                locDate = locDate.AddDays(1);
            }

            cbbDate.DisplayMember = "Text";
            cbbDate.ValueMember = "Val";
            cbbDate.DataSource = dt;
            // Falls back to the first day when binding leaves nothing selected, so that
            // RefreshGraph has a date to draw.
            if (cbbDate.SelectedIndex == -1 && cbbDate.Items.Count > 0)
            {
                cbbDate.SelectedIndex = 0;
            }
        }

        private void SetFiderCheckBoxes()
        {
            // Only the dynamic checkboxes carry the SpecialCheckBox prefix, so the designer
            // controls in the panel are kept. Disposing a control also removes it from
            // panFiders.Controls.
            panFiders.Controls.Cast<Control>().Where(c => c is KryptonCheckBox && c.Name.StartsWith("SpecialCheckBox")).ToList().ForEach(cb => cb.Dispose());

            // Boxes are laid out three per row, 190 pixels apart, starting 50 pixels down; for
            // example, the fourth feeder goes to (10, 69).
            int left = 10, top = 50;
            int width = 190;
            const int heightDelta = 19;
            int cnt = 0;

            foreach (var fider in dicFiderNames)
            {
                // The index is based on the panel's control count, which includes the eight
                // designer controls. The first feeder therefore gets colors[8], the next
                // colors[9], and so on, wrapping after sixteen.
                var color = colors[panFiders.Controls.Count % colors.Length];
                var checkBox = new KryptonCheckBox
                {
                    Text = fider.Value,
                    Name = $"SpecialCheckBox{fider.Key}",
                    Tag = fider.Key,
                    Location = new Point(left + width * cnt++, top),
                    Checked = true
                };
                // RefreshGraph reads Color1 back, so both of a feeder's curves use the same color
                // as its caption.
                checkBox.StateCommon.ShortText.Color1 = checkBox.StateCommon.ShortText.Color2 = color;
                checkBox.StateCommon.ShortText.Font = new Font(checkBox.Font, FontStyle.Bold);
                // Checking or unchecking a feeder redraws the graph; cbbDate's selection change
                // uses the same handler.
                checkBox.CheckedChanged += FiderCheckBox_Changed;
                panFiders.Controls.Add(checkBox);

                if (cnt > 2)
                {
                    cnt = 0;
                    top += heightDelta;
                }
            }
        }

        private void FiderCheckBox_Changed(object sender, EventArgs e)
        {
            RefreshGraph();
        }

        /// <summary>
        /// Resets a chart before each redraw: clears its curves, turns on auto scaling, sets a date
        /// X axis and hides the pane title.
        /// </summary>
        private void PrepareGraph(ZedGraph.ZedGraphControl zedGraph)
        {
            zedGraph.GraphPane.CurveList.Clear();
            zedGraph.GraphPane.XAxis.Scale.MinAuto = true;
            zedGraph.GraphPane.XAxis.Scale.MaxAuto = true;
            zedGraph.GraphPane.YAxis.Scale.MinAuto = true;
            zedGraph.GraphPane.YAxis.Scale.MaxAuto = true;
            zedGraph.IsShowHScrollBar = false;
            zedGraph.IsAutoScrollRange = true;
            zedGraph.GraphPane.XAxis.Title.Text = zedGraph.GraphPane.YAxis.Title.Text = string.Empty;
            zedGraph.GraphPane.XAxis.Scale.FontSpec.Size = zedGraph.GraphPane.YAxis.Scale.FontSpec.Size = 11f;
            zedGraph.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
            zedGraph.GraphPane.XAxis.Title.IsVisible = true;
            zedGraph.GraphPane.YAxis.Title.IsVisible = true;
            zedGraph.GraphPane.Title.IsVisible = false;
        }

        private void RefreshGraph()
        {
            PrepareGraph(zgrDetails);

            // With no dates bound, the chart stays cleared.
            if (cbbDate.SelectedValue == null)
            {
                return;
            }

            var curDate = ((DateTime)cbbDate.SelectedValue).Date;
            var listNull = new ZedGraph.PointPairList();
            var listIn = new ZedGraph.PointPairList();
            var listOut = new ZedGraph.PointPairList();
            object sumInObj, sumOutObj;
            double? unbalanceVal = null;
            // Loops over the checked feeder boxes only, using the feeder id stored in each box's
            // Tag.
            foreach (KryptonCheckBox fider in panFiders.Controls.Cast<Control>().Where(c =>
            {
                if (c.Name.StartsWith("SpecialCheckBox"))
                {
                    var cb = c as KryptonCheckBox;
                    if (cb != null)
                    {
                        return cb.Checked;
                    }
                }
                return false;
            }))
            {
                var list = new ZedGraph.PointPairList();
                var listForSum = new ZedGraph.PointPairList();

                var locDate = curDate;
                // Steps through the selected day in 30- or 60-minute slots. The slot number is
                // hour*2 + minute/30 + 1, so 13:30 gives 28. In 60-minute mode the minute is
                // always 0 and the filter adds slots 2h+1 and 2h+2, so 13:00 sums slots 27 and 28.
                while (locDate < curDate.AddDays(1).Date)
                {
                    var qry = rbtGr60min.Checked ? "dts = '{0}' AND (ind = {1} OR ind = {1} + 1) AND idfiders = {2}" : "dts = '{0}' AND ind = {1} AND idfiders = {2}";
                    sumInObj = tblDetails.Compute("SUM(sum1)", string.Format(qry, locDate.ToString(MainVar.cDT), locDate.Hour * 2 + locDate.Minute / 30 + 1, fider.Tag));
                    sumOutObj = tblDetails.Compute("SUM(sum2)", string.Format(qry, locDate.ToString(MainVar.cDT), locDate.Hour * 2 + locDate.Minute / 30 + 1, fider.Tag));
                    if (sumInObj != DBNull.Value)
                    {
                        // Per-feeder receiving and delivery values are drawn unscaled; only the
                        // total lines use nudUnbalanceScale.
                        list.Add(new ZedGraph.XDate(locDate), Convert.ToDouble(sumInObj));
                    }
                    if (sumOutObj != DBNull.Value)
                    {
                        listForSum.Add(new ZedGraph.XDate(locDate), Convert.ToDouble(sumOutObj));
                    }

                    // The totals do not depend on the feeder, so this guard builds them once,
                    // during the first checked feeder's pass, when listNull reaches 48 or 24
                    // points. If no feeder is checked, neither the unbalance line nor the in/out
                    // lines are drawn.
                    if (listNull.Count < (rbtGr30min.Checked ? 48 : 24))
                    {
                        unbalanceVal = null;
                        qry = rbtGr60min.Checked ? "dts = '{0}' AND (ind = {1} OR ind = {1} + 1)" : "dts = '{0}' AND ind = {1}";
                        sumInObj = tblDetails.Compute("SUM(sum1)", string.Format(qry, locDate.ToString(MainVar.cDT), locDate.Hour * 2 + locDate.Minute / 30 + 1));
                        sumOutObj = tblDetails.Compute("SUM(sum2)", string.Format(qry, locDate.ToString(MainVar.cDT), locDate.Hour * 2 + locDate.Minute / 30 + 1));
                        if (chbInOut.Checked)
                        {
                            if (sumInObj != DBNull.Value)
                            {
                                listIn.Add(new ZedGraph.XDate(locDate), (double)sumInObj * (double)nudUnbalanceScale.Value);
                            }
                            if (sumOutObj != DBNull.Value)
                            {
                                listOut.Add(new ZedGraph.XDate(locDate), (double)sumOutObj * (double)nudUnbalanceScale.Value);
                            }
                        }

                        // The chart unbalance is the absolute difference receiving minus delivery,
                        // with a missing side counted as 0; for example, 120 in and 100 out gives
                        // 20 before scaling.
                        unbalanceVal = ((sumInObj != DBNull.Value ? (double)sumInObj : 0) - (sumOutObj != DBNull.Value ? (double)sumOutObj : 0));
                        if (unbalanceVal.HasValue && !double.IsNaN(unbalanceVal.Value))
                        {
                            listNull.Add(new ZedGraph.XDate(locDate), unbalanceVal.Value * (double)nudUnbalanceScale.Value);
                        }
                    }

                    locDate = locDate.AddMinutes(rbtGr30min.Checked ? 30 : 60);
                }

                if (list.Count > 0)
                {
                    // Receiving is drawn with circles and delivery with squares, both under the
                    // feeder's name and color.
                    var ln1 = zgrDetails.GraphPane.AddCurve(fider.Text, list, fider.StateCommon.ShortText.Color1, ZedGraph.SymbolType.Circle);
                    ln1.Line.StepType = ZedGraph.StepType.NonStep;
                }

                if (listForSum.Count > 0)
                {
                    var ln2 = zgrDetails.GraphPane.AddCurve(fider.Text, listForSum, fider.StateCommon.ShortText.Color1, ZedGraph.SymbolType.Square);
                    ln2.Line.StepType = ZedGraph.StepType.NonStep;
                }
            }

            if (listNull.Count > 0)
            {
                var ln = zgrDetails.GraphPane.AddCurve(CommonResource.colUnbalance, listNull, Color.Black, ZedGraph.SymbolType.None);
                ln.Line.StepType = ZedGraph.StepType.NonStep;
                ln.Line.Width = 3f;
            }

            // The second chart is redrawn only while its panel is shown; chbInOut_CheckedChanged
            // expands that panel.
            if (chbInOut.Checked)
            {
                PrepareGraph(zgrSum);

                if (listIn.Count > 0)
                {
                    var ln = zgrSum.GraphPane.AddCurve(CommonResource.grIn, listIn, Color.Blue, ZedGraph.SymbolType.None);
                    ln.Line.StepType = ZedGraph.StepType.NonStep;
                    ln.Line.Width = 3f;
                }

                if (listOut.Count > 0)
                {
                    var ln = zgrSum.GraphPane.AddCurve(CommonResource.cOut, listOut, Color.Red, ZedGraph.SymbolType.None);
                    ln.Line.StepType = ZedGraph.StepType.NonStep;
                    ln.Line.Width = 3f;
                }

                // The X range is pinned to the selected day, so that day always fills the chart
                // whatever points exist.
                zgrSum.GraphPane.XAxis.Scale.Min = new ZedGraph.XDate(curDate);
                zgrSum.GraphPane.XAxis.Scale.Max = new ZedGraph.XDate(curDate.AddDays(1));
                zgrSum.AxisChange();
                zgrSum.Invalidate();
            }

            zgrDetails.GraphPane.XAxis.Scale.Min = new ZedGraph.XDate(curDate);
            zgrDetails.GraphPane.XAxis.Scale.Max = new ZedGraph.XDate(curDate.AddDays(1));
            zgrDetails.AxisChange();
            zgrDetails.Invalidate();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tcnMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshForm();
        }

        private void Rbt_CheckedChanged(object sender, EventArgs e)
        {
            KryptonRadioButton rbtSender = sender as KryptonRadioButton;
            // Checking one radio button also unchecks its partner, and both fire CheckedChanged;
            // returning for the unchecked one keeps it to a single refresh per switch.
            if (rbtSender != null && !rbtSender.Checked)
            {
                return;
            }

            if (IsTextMode)
            {
                // Only the text radio buttons affect by-readings availability.
                ChbByMeteragesSetVisible();
            }
            RefreshForm();
        }

        private void nudUnbalanceScale_ValueChanged(object sender, EventArgs e)
        {
            RefreshGraph();
        }

        private void chbByFiders_CheckedChanged(object sender, EventArgs e)
        {
            // Feeder columns follow the checkbox, and the grid is rebuilt because GridDataSource
            // adds feeder data only while it is checked.
            grdDetails.Columns.Cast<DataGridViewColumn>().Where(c => c.Index > 4).ToList().ForEach(c => c.Visible = chbByFiders.Checked);

            FillGrid();
        }

        private void chbUseMeterages_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the grid source between interval and daily reading data through
            // UseMeterages.
            FillGrid();
        }

        private void grdDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var col = grdDetails.Columns[e.ColumnIndex];
            if (col.Name == colIn.Name || col.Name == colOut.Name)
            {
                // For example, with digit separation off and cellFormat "000", the format is
                // "0.000".
                e.CellStyle.Format = $"{(Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty)}0.{cellFormat}";
            }
            else if (col.Name == colUnbalance.Name)
            {
                double val;
                // Unbalance cells hold text such as "3.5%", so spaces and the percent sign are
                // trimmed before parsing.
                var isVal = double.TryParse(e.Value?.ToString().TrimEnd(' ', '%').ReplaceDecSeparator(""), out val);
                double aVal;
                var isAVal = double.TryParse(grdDetails[colAUnbalance.Name, e.RowIndex].Value?.ToString().TrimEnd(' ', '%').ReplaceDecSeparator(""), out aVal);
                // An unparsable or empty unbalance is grayed, and one above the allowed value is
                // red; for example, 3.1% against 2% turns red.
                if (!isVal)
                {
                    e.CellStyle.BackColor = Color.LightGray;
                }
                else if (isAVal && val > aVal)
                {
                    e.CellStyle.BackColor = Color.Red;
                }
                if (!isAVal)
                {
                    // The allowed-unbalance cell is grayed through its own style when it cannot be
                    // parsed.
                    grdDetails[colAUnbalance.Name, e.RowIndex].Style.BackColor = Color.LightGray;
                }
            }
        }

        private void chbFiders_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chbInOut_CheckedChanged(object sender, EventArgs e)
        {
            // The sum chart sits in Panel2, which the designer starts collapsed.
            spcGraphs.Panel2Collapsed = !chbInOut.Checked;

            RefreshForm();
        }

        private void chbLoss_CheckedChanged(object sender, EventArgs e)
        {
            // The loss option changes the value column in the SQL, so the stored request is
            // replayed; chbLoss.Checked is read inside ShowDetails.
            ShowDetails(isFiders, parentName, nodeName, strFiders, nodeId, dtStart, dtEnd, aunbalance);
            FillGrid();
        }

        /// <summary>
        /// Builds one grid row per time slot of the range from the cached tables, with an optional
        /// text column per feeder.
        /// </summary>
        private DataTable GridDataSource
        {
            get
            {
                var formatStr = $"{(Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty)}0.{cellFormat}";
                var res = new DataTable();
                res.Columns.AddRange(new DataColumn[]
                {
                    new DataColumn("dt", typeof(string)),
                    new DataColumn("sum1", typeof(double)),
                    new DataColumn("sum2", typeof(double)),
                    new DataColumn("unbalance", typeof(string)),
                    new DataColumn("aunbalance", typeof (string))
                });

                if (chbByFiders.Checked)
                {
                    // Column names match the DataPropertyName values set on the feeder grid
                    // columns.
                    res.Columns.AddRange(dicFiderNames.Select(f => new DataColumn($"fider_{f.Key}", typeof(string))).ToArray());
                }

                var dt = UseMeterages ? tblByMeterages : tblDetails;

                double? unbalance = null;
                for (var locDate = dtStart.Date; locDate < dtEnd.AddDays(1).Date;)
                {
                    // The label shows the slot's range, and a slot ending at midnight is shown as
                    // 24:00; for example, 23:30 becomes "dd.MM.yyyy 23:30-24:00". Day mode shows
                    // the date only.
                    var fullname = rbtTxt30min.Checked ? $"{locDate:dd.MM.yyyy HH:mm}-{locDate.AddMinutes(30):HH:mm}".Replace("-00:00", "-24:00") :
                        rbtTxt60min.Checked ? $"{locDate:dd.MM.yyyy HH:mm}-{locDate.AddMinutes(60):HH:mm}".Replace("-00:00", "-24:00") : locDate.ToString(MainVar.cDT);
                    // 60-minute mode uses the slot pair starting at hour*2+1, so 13:00 covers
                    // slots 27 and 28; day mode uses no slot number.
                    var ind = rbtTxt30min.Checked ? locDate.Hour * 2 + locDate.Minute / 30 + 1 : rbtTxt60min.Checked ? locDate.Hour * 2 + 1 : 0;
                    var filter = rbtTxt30min.Checked ? $"dts = '{locDate.ToString(MainVar.cDT)}' AND ind = {ind}" :
                        rbtTxt60min.Checked ? $"dts = '{locDate.ToString(MainVar.cDT)}' AND ind >= {ind} AND ind <= {ind + 1}" :
                        rbtTxtDay.Checked ? $"dts  = '{locDate.ToString(MainVar.cDT)}'" : "1 = 2";

                    var sum1 = dt.Compute("SUM(sum1)", filter);
                    var sum2 = dt.Compute("SUM(sum2)", filter);
                    var unbalanceStr = string.Empty;
                    var aunbalanceStr = string.Empty;
                    if (sum1 != DBNull.Value && sum2 != DBNull.Value)
                    {
                        // The percent is relative to receiving; for example, 200 in and 190 out
                        // gives 5%.
                        unbalance = ((double)sum1 - (double)sum2) / (double)sum1 * 100;
                    }
                    // A zero receiving value makes the division infinite or NaN, and such results
                    // are skipped.
                    if (unbalance != null && !double.IsInfinity(unbalance.Value) && !double.IsNaN(unbalance.Value))
                    {
                        unbalanceStr = $"{Math.Round(unbalance.Value, 2)}%";
                    }

                    if (aunbalance != null && !double.IsNaN(aunbalance.Value))
                    {
                        aunbalanceStr = $"{Math.Round(aunbalance.Value, 2)}%";
                    }
                    var rowNew = res.Rows.Add(fullname, sum1, sum2, unbalanceStr, aunbalanceStr);

                    if (chbByFiders.Checked)
                    {
                        foreach (var idFider in dicFiderNames.Keys)
                        {
                            var colName = $"fider_{idFider}";
                            var fFilter = $"{filter} AND idfiders = {idFider}";
                            sum1 = dt.Compute("SUM(sum1)", fFilter);
                            sum2 = dt.Compute("SUM(sum2)", fFilter);

                            // The cell shows "in / out" when both sums are non-zero, otherwise the
                            // single non-zero sum, and stays empty when both are zero or missing.
                            if (sum1 != DBNull.Value && sum2 != DBNull.Value && (double)sum1 != 0 && (double)sum2 != 0)
                            {
                                rowNew[colName] = $"{((double)sum1).ToString(formatStr)} / {((double)sum2).ToString(formatStr)}";
                            }
                            else if (sum1 != DBNull.Value && (double)sum1 != 0)
                            {
                                rowNew[colName] = ((double)sum1).ToString(formatStr);
                            }
                            else if (sum2 != DBNull.Value && (double)sum2 != 0)
                            {
                                rowNew[colName] = ((double)sum2).ToString(formatStr);
                            }
                        }
                    }

                    // Advances by the slot length of the selected mode: 30 minutes, 60 minutes or
                    // one day.
                    locDate = locDate.AddMinutes(rbtTxt30min.Checked ? 30 : rbtTxt60min.Checked ? 60 : 24 * 60);
                }

                return res;
            }
        }
    }
}
