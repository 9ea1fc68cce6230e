/*
 * Provides a base WinForms view that concrete data views derive from, holding the shared host
 * references, a dataset and many overridable hooks that do nothing by default. Refresh requests
 * are debounced through two 250 ms one-shot timers: RefreshData and RefreshDataRP restart a timer,
 * and its tick then calls the overridden RefreshGraphData or RefreshTextData. Selection properties
 * ask the parent ViewForm afresh on every read, so each derived query sees the current selection.
 * The file also holds static ZedGraph helpers for line width, smoothing, markers, zero-based
 * scaling and time-window scaling, and SQL helpers for tariff zones, group directions, fider paths
 * and half-hour aggregation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System.Drawing.Printing;
using System.Threading;
using ZedGraph;

namespace ARM
{
    /// <summary>
    /// Derived views override the virtual hooks; the base versions return neutral values (no zone
    /// type, minimum and maximum dates, no grid, text mode) so the shared refresh and zoom code
    /// still runs when a hook is not overridden.
    /// </summary>
    public class fBaseViewForm : Form
    {
        #region Nested classes
        /// <summary>
        /// Gr and Consumption both resolve to the same table in getLastDataDate.
        /// </summary>
        protected enum DataType { Consumption, Gr, Autoread, Events, Multim }
        protected enum GraphType { None, Lines, Bars, Pie, VectorDiagram = 5 }
        #endregion Nested classes

        #region Fields

        /// <summary>
        /// Set by every constructor except the parameterless one.
        /// </summary>
        protected readonly MainW mainW;
        /// <summary>
        /// Assigned only by the (DM, object, object) constructor; selLinks, selFiders, selGroups,
        /// selGroupFiders, eType, isGroupSelected, RefreshData and timRefresh_Tick all dereference
        /// it.
        /// </summary>
        protected ViewForm viewF;	// Родительский view
        /// <summary>
        /// Assigned only by the constructor taking _isCalc; RefreshDataRP reads its btRefrClick
        /// flag.
        /// </summary>
        protected ViewFormRP viewFRP;   // Родительский view для отчетов на отдельной закладке
        /// <summary>
        /// Database access object used by every query helper here; it stays null for the two
        /// shorter constructors.
        /// </summary>
        protected readonly DM mx;
        /// <summary>
        /// Filled by fillZoneColorArray with 49 ARGB values, one per slot; slot 0 stays white.
        /// </summary>
        protected int[] zonesColor;
        /// <summary>
        /// Cached zone schedule from getZoneWorkDataSet; its DataSetName records the month and zone
        /// it was read for.
        /// </summary>
        protected DataSet zoneDS;
        protected DateTime curSutDate;
        protected readonly bool isCalc;

        /// <summary>
        /// These three fields start at "-1" and are overwritten with the parent view's answer each
        /// time the matching property is read.
        /// </summary>
        private string sFiders = "-1";
        private string sGroups = "-1";
        private string sGroupFiders = "-1";

        private Dictionary<int, string> sLinks = new Dictionary<int, string>();

        /// <summary>
        /// Shared scratch DataSet; LoadZone, GetGroupDr and GetFiderPath each fill their own named
        /// table in it.
        /// </summary>
        protected readonly DataSet ds = new DataSet();
        protected string Sql = "";
        protected string Sql1 = "";
 
        /// <summary>
        /// needAdjustControls is raised by AdjustControls and consumed once by the next timRefresh
        /// tick.
        /// </summary>
        protected bool needRedrawGraph = true;
        /// <summary>
        /// noRefresh makes RefreshData and RefreshDataRP return before restarting their timers.
        /// </summary>
        public bool selFChanged = true;
        public bool noRefresh;
        protected bool needAdjustControls = false;

        private IContainer components;
        /// <summary>
        /// Both timers are created in InitializeComponent with a 250 ms interval and are owned by
        /// components, so Dispose releases them.
        /// </summary>
        private System.Windows.Forms.Timer timRefresh;
        private System.Windows.Forms.Timer timRefreshRP;
        #endregion Fields

        #region Constructors

        public fBaseViewForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The casts throw InvalidCastException if the passed object is not a MainW (or, below, a
        /// ViewForm / ViewFormRP).
        /// </summary>
        public fBaseViewForm(object _mainW)
        {
            InitializeComponent();
            mainW = (MainW)_mainW;
        }
        public fBaseViewForm(DM _dm, object _mainW, object _viewF)
        {
            InitializeComponent();
            mx = _dm;
            mainW = (MainW)_mainW;
            viewF = (ViewForm)_viewF;
        }
        public fBaseViewForm(DM _dm, object _mainW, object _viewFRP, bool _isCalc)
        {
            InitializeComponent();
            mx = _dm;
            mainW = (MainW)_mainW;
            viewFRP = (ViewFormRP)_viewFRP;
            isCalc = _isCalc;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each read asks the parent view again and keeps the answer in sLinks.
        /// </summary>
        protected Dictionary<int, string> selLinks
        {
            get
            {
                sLinks = viewF.GetSelectedLinks();
                return sLinks;
            }
        }
        /// <summary>
        /// Returns false when the form has no parent; otherwise it reaches the MainW through the
        /// parent ViewForm's MdiParent and reports its time-refresh menu check.
        /// </summary>
        protected bool TimeRefreshChecked
        {
            get
            {
                if (ParentForm == null) return false;
                return ((MainW)((ViewForm)ParentForm).MdiParent).mnTimeRefresh.Checked;
            }
        }
        /// <summary>
        /// The result is a string that getLastDataDate places inside an SQL IN list; an empty
        /// string means nothing is selected, which timRefresh_Tick uses to skip loading.
        /// </summary>
        protected string selFiders
        {
            get
            {
                sFiders = viewF.GetSelectedFiders();
                return sFiders;

            }
        }
        protected string selGroups
        {
            get
            {
                sGroups = viewF.GetSelectedGroup();
                return sGroups;

            }
        }
        protected string selGroupFiders
        {
            get
            {
                sGroupFiders = viewF.GetSelectedGroupFiders();
                return sGroupFiders;

            }
        }
        /// <summary>
        /// Read from the parent view on every access.
        /// </summary>
        protected int eType
        {
            get
            {
                return viewF.getEType();
            }
        }

        #endregion Properties

        #region Zed graph related

        /// <summary>
        /// Событие Zoom
        /// </summary>
        protected void zedGr_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // The new zoom state is applied first so that DrawZoneWork shades the zones over the
            // axes as they are after the zoom.
            newState.ApplyState(sender.GraphPane);
            DrawZoneWork(sender, GetDtBeg(), GetDtEnd(), GetZoneType());
        }
        /// <summary>
        /// A double click on the graph returns it from any zoom to the full range and redraws the
        /// tariff-zone shading for it; other clicks are left to ZedGraph.
        /// </summary>
        protected bool zedGr_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            // Only a left double click is handled; returning false lets ZedGraph do its own zoom
            // and pan on all other clicks.
            if (e.Clicks < 2 || e.Button != MouseButtons.Left)
                return false;
            sender.ZoomOutAll(sender.GraphPane);
            DrawZoneWork(sender, GetDtBeg(), GetDtEnd(), GetZoneType());
            sender.Invalidate();
            // Returning true marks the event as handled so ZedGraph does no further processing of
            // this click.
            return true;
        }
        /// <summary>
        /// The default -1 is the same id that LoadZone gives its first, inserted row.
        /// </summary>
        protected virtual int GetZoneType()
        {
            return -1;
        }
        protected virtual DateTime GetDtBeg()
        {
            return DateTime.MinValue;
        }
        protected virtual DateTime GetDtEnd()
        {
            return DateTime.MaxValue;
        }
        #endregion Zed graph related

        #region Methods

        public virtual void doPrintPreview() { }
        /// <summary>
        /// The base view exports nothing: null grid and names, with the fixed-column flag set.
        /// </summary>
        public virtual void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool useFixedColumn)
        {
            dataView = null;
            reportNames = null;
            useFixedColumn = true;
        }
        protected virtual DataGridView GetCurrentGrid()
        {
            return null;
        }
        /// <summary>
        /// Called after every zoom and double-click reset; the base version draws nothing.
        /// </summary>
        protected virtual void DrawZoneWork(ZedGraphControl zgc, DateTime begDate, DateTime endDate, int zonetype) { }
        protected virtual GraphType GetGraphType()
        {
            return GraphType.None;
        }
        /// <summary>
        /// Default true sends timRefresh_Tick down the text-grid path unless a view overrides this.
        /// </summary>
        public virtual bool isTxtMode()
        {
            return true;
        }
        public virtual void OnETypeChange() { }
        public virtual void RefreshTextData() { }
        public virtual void RefreshGraphData() { }
        public virtual void SetGridFont() { }
        public virtual void CreateGraph(ZedGraphControl zgc) { }
        public virtual void AdjustDt() { }
        /// <summary>
        /// Defers control adjustment: the flag is acted on only inside the next timRefresh tick,
        /// together with SetGridFont.
        /// </summary>
        protected void AdjustControls() { needAdjustControls = true; }
        public virtual void AdjustControlsEx() { }
        public virtual void TCTreeChanged() { }
        /// <summary>
        /// When the btRefreshOnly option is on, an automatic call only adjusts controls; data is
        /// reloaded only if the view's refresh button set btRefrClick. That flag is cleared here,
        /// so each click allows one reload.
        /// </summary>
        public virtual void RefreshData()
        {
            try
            {
                if (Config.Instance.btRefreshOnly && !viewF.btRefrClick)
                {
                    AdjustControlsEx();
                    return;
                }
                viewF.btRefrClick = false;
                if (noRefresh) return;
                // Disabling then enabling restarts the 250 ms countdown, so a burst of calls
                // within that time ends in a single tick and a single reload.
                timRefresh.Enabled = false;
                timRefresh.Enabled = true;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same debounce as RefreshData but on timRefreshRP, for report views, and with no control
        /// adjustment when the refresh-only option blocks the call.
        /// </summary>
        public virtual void RefreshDataRP()
        {
            try
            {
                if (Config.Instance.btRefreshOnly && !viewFRP.btRefrClick) return;
                viewFRP.btRefrClick = false;
                if (noRefresh) return;
                timRefreshRP.Enabled = false;
                timRefreshRP.Enabled = true;
            }
            catch (Exception)
            {
            }
        }
        public bool isGroupSelected()
        {
            return viewF.IsGroupSelected;
        }
        protected virtual string GetPrintTitle()
        {
            return Properties.CommonResource.cReportSingle;
        }
        /// <summary>
        /// selFid is placed verbatim in an IN list, so it must be a comma-separated list of ids; an
        /// empty string returns today without a query.
        /// </summary>
        protected DateTime getLastDataDate(string selFid, DataType tp)
        {
            if (selFid == "")
                return DateTime.Today;

            object obj;
            switch (tp)
            {
                case DataType.Gr:
                case DataType.Consumption:
                    obj = mx.GetObject("select max(dt) from d_gr where idfiders in ({0})", selFid);
                    break;
                case DataType.Autoread:
                    obj = mx.GetObject("select max(dt) from d_autoread where idfiders in ({0})", selFid);
                    break;
                case DataType.Events:
                    obj = mx.GetObject("select max(dt) from d_jurnal where idfiders in ({0})", selFid);
                    break;
                case DataType.Multim:
                    obj = mx.GetObject("select max(dt) from d_multim where idfiders in ({0})", selFid);
                    break;
                // Any other DataType value yields today.
                default:
                    return DateTime.Today;
            }

            // A null result, or any value that does not cast to DateTime (for example DBNull when
            // no rows match), ends in the catch and falls back to today.
            if (obj != null)
            { 
                try
                {
                    return (DateTime)obj;
                }
                catch { }
            }

            return DateTime.Today;
        }
        /// <summary>
        /// The timer is stopped first, so each Tick runs once per restart.
        /// </summary>
        private void timRefresh_Tick(object sender, EventArgs e)
        {
            timRefresh.Enabled = false;
            // Controls are adjusted before data is loaded, so the loading code sees the adjusted
            // controls and grid font.
            if (needAdjustControls) { needAdjustControls = false; AdjustControlsEx(); SetGridFont(); }  
            // Graph mode disables the Excel export menu item because graphs have no grid to
            // export; text mode enables it.
            if (!isTxtMode())
            {
                mainW.mnToExcel.Enabled = false;
                mainW.RefreshMenu();
                RefreshGraphData();
            }
            else
            {
                mainW.mnToExcel.Enabled = true;
                mainW.RefreshMenu();
                // Nothing is loaded when the active selection kind (group or fider) is empty; the
                // menu is still refreshed.
                if ((!viewF.IsGroupSelected && selFiders == "") || (viewF.IsGroupSelected && selGroups == "")) return;
                RefreshTextData();
            }
        }
        /// <summary>
        /// Report variant: no selection check and no deferred adjustment; it always sets the grid
        /// font and reloads text data.
        /// </summary>
        private void timRefreshRP_Tick(object sender, EventArgs e)
        {
            timRefreshRP.Enabled = false;
            SetGridFont();
            mainW.mnToExcel.Enabled = true;
            mainW.RefreshMenu();
            RefreshTextData();
        }

        #region Static methods

        /// <summary>
        /// Steps the legend font by one point in either direction with no lower or upper bound and
        /// returns the new size.
        /// </summary>
        protected static void LegendFontIncreaseDecrease(ZedGraphControl zgc, bool Increase, out float NewValue)
        {
            NewValue = zgc.GraphPane.Legend.FontSpec.Size;
            if (Increase)
                NewValue++;
            else
                NewValue--;
            zgc.GraphPane.Legend.FontSpec.Size = NewValue;
            zgc.Refresh();
        }
        /// <summary>
        /// Widths are clamped to the range 1 to 7 per curve; NewValue reports the first curve's
        /// width, or 0 when there is no pane or no curve.
        /// </summary>
        protected static void LineIncreaseDecrease(ZedGraphControl zgc, bool Increase, bool NeedRefresh, out float NewValue)
        {
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                // Only the first pane's curves are changed, and each curve is cast to LineItem.
                foreach (LineItem myCurve in zgc.MasterPane.PaneList[0].CurveList)
                {
                    if (Increase)
                    {
                        if (myCurve.Line.Width < 7f)
                            myCurve.Line.Width++;
                    }
                    else
                    {
                        if (myCurve.Line.Width > 1f)
                            myCurve.Line.Width--;
                    }
                }
                try
                {
                    NewValue = ((LineItem)zgc.MasterPane.PaneList[0].CurveList[0]).Line.Width;
                }
                catch
                {
                    NewValue = 0f;
                }
                if (NeedRefresh) zgc.Refresh();
            }
            else
                NewValue = 0f;
        }
        /// <summary>
        /// Flips each curve's own smoothing, so curves that differed stay different, and flips the
        /// button once.
        /// </summary>
        protected static void CurveSmoothing(ZedGraphControl zgc, ToolStripButton Button, bool NeedRefresh)
        {
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                foreach (LineItem myCurve in zgc.MasterPane.PaneList[0].CurveList)
                {
                    myCurve.Line.IsSmooth = !myCurve.Line.IsSmooth;
                }
                Button.Checked = !Button.Checked;
                if (NeedRefresh) zgc.Refresh();
            }
        }
        /// <summary>
        /// Sets smoothing to a fixed value; in histogram mode the step type is chosen by the
        /// control's Name, so controls with other names keep their current step type.
        /// </summary>
        protected static void CurveSmoothing(ZedGraphControl zgc, bool IsSmooth, bool isHisto, bool NeedRefresh)
        {
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                foreach (LineItem myCurve in zgc.MasterPane.PaneList[0].CurveList)
                {
                    myCurve.Line.IsSmooth = IsSmooth;
                    // для диаграмм в виде гистограмм отображение графиков происходит по другому. 
                    // Если просто использовать IsSmooth, то гистограммы отображаются некорректно
                    if (isHisto)
                    {
                        if (zgc.Name == "zedGrSut")
                            myCurve.Line.StepType = StepType.RearwardStep;   // Замена неправильного отображения на корректное для  суточного графика
                        if (zgc.Name == "zedGrPotreb")
                            myCurve.Line.StepType = StepType.ForwardStep;  // Замена неправильного отображения на корректное для графика потребления
                    }
                    else
                        myCurve.Line.StepType = StepType.NonStep; // В случае без включения отображения в виде гистограммы
                }
                if (NeedRefresh)
                    zgc.Refresh();
            }
        }
        /// <summary>
        /// Toggles marker visibility on each curve of the first pane and flips the button state
        /// once.
        /// </summary>
        protected static void CharsTrigger(ZedGraphControl zgc, ToolStripButton Button, bool NeedRefresh)
        {
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                foreach (LineItem myCurve in zgc.MasterPane.PaneList[0].CurveList)
                {
                    myCurve.Symbol.IsVisible = !myCurve.Symbol.IsVisible;
                }
                Button.Checked = !Button.Checked;
                if (NeedRefresh) zgc.Refresh();
            }
        }
        /// <summary>
        /// Масштаб от 0 (для баров)
        /// changeBtn - изменять статус кнопки или нет.
        /// </summary>
        protected static void ScaleFromZero(ZedGraphControl zgc, ToolStripButton btn, bool NeedRefresh, bool changeBtn)
        {
            // Checking the button saves the current Y range in YAxis.Tag, sets Min to 0 and raises
            // Max by 10%, e.g. 50..200 becomes 0..220; unchecking restores 50..200 from Tag.
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                GraphPane myPane = zgc.MasterPane.PaneList[0];
                if (changeBtn) btn.Checked = !btn.Checked;
                if (btn.Checked)
                {
                    // Nothing is saved or changed when Min is already 0 or below, so the axis
                    // keeps its range.
                    if (myPane.YAxis.Scale.Min > 0)
                    {
                        myPane.YAxis.Tag = new Dictionary<string, double>() { { "Min", myPane.YAxis.Scale.Min }, { "Max", myPane.YAxis.Scale.Max } };
                        myPane.YAxis.Scale.Min = 0;
                        myPane.YAxis.Scale.Max *= 1.1;
                    }
                }
                else
                {
                    if (myPane.YAxis.Tag != null)
                    {
                        myPane.YAxis.Scale.Min = ((Dictionary<string, double>)myPane.YAxis.Tag)["Min"];
                        myPane.YAxis.Scale.Max = ((Dictionary<string, double>)myPane.YAxis.Tag)["Max"];
                    }
                }
                // The axis is only recalculated and redrawn when NeedRefresh is set; otherwise the
                // caller must do it.
                if (NeedRefresh)
                {
                    zgc.AxisChange();
                    zgc.Refresh();
                }
            }
        }
        /// <summary>
        /// The combo index picks the visible X window starting at dtBeg's midnight: 0 spans through
        /// the end of dtEnd's day, 1 is one day, 2 is 12 hours, 3 to 13 give 14 minus the index
        /// hours (index 3 is 11 hours, index 13 is 1 hour).
        /// </summary>
        protected static void ScaleRecalculation(ZedGraphControl zgc, bool NeedRefresh, ToolStripComboBox cbObject, DateTime dtBeg, DateTime dtEnd)
        {
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                DateTime myDate = dtBeg;
                DateTime myEDate = dtEnd;
                GraphPane myPane = zgc.MasterPane.PaneList[0];
                // A linear X axis is left unchanged; any other axis type gets the date window.
                if (myPane.XAxis.Scale.Type != AxisType.Linear)
                {
                    myPane.XAxis.Scale.Min = myDate.Date.ToOADate();
                    switch (cbObject.SelectedIndex)
                    {
                        case 0:
                            myPane.XAxis.Scale.Max = myEDate.Date.AddDays(1).ToOADate();
                            break;
                        case 1:
                            myPane.XAxis.Scale.Max = myDate.Date.AddDays(1).ToOADate();
                            break;
                        case 2:
                            myPane.XAxis.Scale.Max = myDate.Date.AddHours(12).ToOADate();
                            break;
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                            // When today lies within dtBeg..dtEnd, the same-width window is moved
                            // to end one hour after now, e.g. a 2 hour window at 15:20 spans 14:20
                            // to 16:20.
                            myPane.XAxis.Scale.Max = myDate.Date.AddHours(14 - cbObject.SelectedIndex).ToOADate();
                            if ((DateTime.Now.Date <= myEDate.Date) && (DateTime.Now.Date >= myDate.Date))
                            {
                                double lenv = myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min;
                                myPane.XAxis.Scale.Max = DateTime.Now.AddHours(1).ToOADate();
                                myPane.XAxis.Scale.Min = myPane.XAxis.Scale.Max - lenv;
                            }
                            break;
                    }
                    // The whole-range view ticks by days with day-month labels; the shorter
                    // windows tick by hours with time over date.
                    if (myPane.XAxis.Scale.Type == AxisType.Date)
                    {
                        if (cbObject.SelectedIndex == 0)
                        {
                            myPane.XAxis.Scale.MinorStep = 1;
                            myPane.XAxis.Scale.MinorUnit = DateUnit.Day;
                            myPane.XAxis.Scale.MajorStep = 2;
                            myPane.XAxis.Scale.MajorUnit = DateUnit.Day;
                            myPane.XAxis.Scale.Format = "dd-MMM";
                        }
                        else
                        {
                            myPane.XAxis.Scale.MinorStep = 1;
                            myPane.XAxis.Scale.MinorUnit = DateUnit.Hour;
                            myPane.XAxis.Scale.MajorStep = 2;
                            myPane.XAxis.Scale.MajorUnit = DateUnit.Hour;
                            myPane.XAxis.Scale.Format = "HH:mm\ndd-MMM";
                        }
                    }
                }
            }
            // The refresh happens even when there is no pane.
            if (NeedRefresh) zgc.Refresh();
        }
        /// <summary>
        /// Returns a string.Format template: {0} is the target interval size, {1} is appended to
        /// the WHERE clause (so it must be empty or start with a condition joiner), and {2} is put
        /// before the database function names.
        /// </summary>
        protected static string getSQLMaska(bool useTech, bool isPrognoz)
        {
            string sqlToUsed;
            if (useTech)
            {
                // Rows are grouped into buckets of {0}/grinterval source intervals; e.g. {0}=60
                // and grinterval=30 puts ind 1 and 2 into bucket 0, reported as ind 1, and
                // cnt_koef becomes 2 divided by the number of rows found.
                sqlToUsed = "SELECT " + MainVar.DbDateToDbDateStr("dt") + @" dts,
	{2:G}fintervaltostr((max(ind - 1) / (cast({0:G} as integer) / grinterval) + 1),
	cast({0:G} as integer)) as tms,
	tg.namefider,
	{2}fgetdirectionname(dr) drs,
	koef,
	sum(val) as val,
	sum(val * koef) as real_val,
	val * koef as real_val2,
	max(rcode) as rcode,
	cast(round(cast(min(val_pokaz) as numeric), 5) as float) as val_pokaz,
	idfiders,
	min(dt) as dt,
	max(ind - 1) / ({0:G} / grinterval) + 1 as ind,
	dr,
	({0:G} / grinterval) / count(*) as cnt_koef
FROM v_tech_gr tg
WHERE grinterval <= {0:G} {1:G}
GROUP BY idfiders, namefider, " + MainVar.DbDateToDbDateStr("dt") + ", dr, koef, grinterval, ((ind - 1) / ({0:G} / grinterval)), val";
            }
            else if (isPrognoz)
            {
                // Forecast variant: reads the fixed 30-unit table, so bucket size is {0}/30, and
                // real_val, real_val2 and pr_val all sum the pr_val column.
                sqlToUsed = "SELECT " + MainVar.DbDateToDbDateStr("dt") + @" dts,
	{2:G}fintervaltostr((max(ind - 1) / (cast({0:G} as integer) / 30) + 1),
	cast({0:G} as integer)) as tms,
	tf.namefider,
	{2}fgetdirectionname(dr) drs,
	1.0 as koef, sum(val) as val,
	sum(pr_val) as real_val,
	sum(pr_val) as real_val2,
	max(rcode) as rcode,
	min(val_pokaz) as val_pokaz,
	tg.idfiders,
	min(dt) as dt,
	max(ind - 1) / ({0:G} / 30) + 1 as ind,
	dr, sum(pr_val) as pr_val,
	({0:G} / 30) / count(*) as cnt_koef
FROM d_gr30 tg, t_fiders tf
WHERE tg.idfiders = tf.idfiders {1:G}
GROUP BY tg.idfiders, namefider, " + MainVar.DbDateToDbDateStr("dt") + ", dr, ((ind - 1) / ({0:G} / 30))";
            }
            else
            {
                // Default variant: the same 30-unit bucketing as the forecast query, but it sums
                // the stored real_val and real_val2 columns.
                sqlToUsed = @"SELECT " + MainVar.DbDateToDbDateStr("dt") + @" dts,
	{2:G}fintervaltostr((max(ind - 1) / (cast({0:G} as integer) / 30) + 1),
	cast({0:G} as integer)) as tms,
	tf.namefider,
	{2}fgetdirectionname(dr) drs,
	1.0 as koef, sum(val) as val,
	sum(real_val) as real_val,
	sum(real_val2) as real_val2,
	max(rcode) as rcode,
	min(val_pokaz) as val_pokaz,
	tg.idfiders,
	min(dt) as dt,
	max(ind - 1) / ({0:G} / 30) + 1 as ind,
	dr,
	({0:G} / 30) / count(*) as cnt_koef
FROM d_gr30 tg, t_fiders tf
WHERE tg.idfiders = tf.idfiders {1:G}
GROUP BY tg.idfiders, namefider, " + MainVar.DbDateToDbDateStr("dt") + ", dr, ((ind - 1) / ({0:G} / 30))";
            }
            return sqlToUsed;
        }
        /// <summary>
        /// Loads the season list once; a later call with needReload false leaves an already filled
        /// combo unchanged.
        /// </summary>
        protected void LoadZone(ComboBox cbb, bool needReload)
        {
            if (cbb.Items.Count > 0 && !needReload) return;
            cbb.DisplayMember = "name";
            cbb.ValueMember = "idstree";
            // On a failed query the binding is cleared with an empty data source and no default
            // row is added.
            if (!mx.ExecQry(ds, "tblSeasonW", "SELECT * FROM sp_seasonw"))
            {
                cbb.DataSource = "";
                return;
            }
            // An extra first row with id -1 is inserted so the list always starts with the
            // whole-day choice.
            DataRow newRow = ds.Tables["tblSeasonW"].NewRow();
            newRow["idstree"] = -1;
            newRow["name"] = Properties.CommonResource.cDayWithoutBreak;
            ds.Tables["tblSeasonW"].Rows.InsertAt(newRow, 0);

            cbb.DataSource = ds.Tables["tblSeasonW"];
            MainVar.AdjustDropDownWidth(cbb, "name");
        }
        /// <summary>
        /// Returns the distinct direction values of the given group ids as a comma list, e.g. rows
        /// 1 and 2 give "1,2".
        /// </summary>
        protected string GetGroupDr(string id_gr)
        {
            mx.ExecQry(ds, "data", "select dr from gr_sostav where idgr in ({0}) group by dr", id_gr);
            string strTcode = String.Empty;
            string delim = String.Empty;
            foreach (DataRow row in ds.Tables["data"].Rows)
            {
                strTcode += delim + row[0];
                delim = ",";
            }
            // With no rows, "0" is returned so the result can still be placed in an IN list.
            if (strTcode == String.Empty) return "0";
            return strTcode;
        }
        protected static void ShowAllGridColumn(DataGridView grd)
        {
            for (int j = 0; j < grd.ColumnCount; j++)
            {
                grd.Columns[j].Visible = true;
            }
        }
        /// <summary>
        /// Tooltip text for a point: for lines, the label, the X value read as an OLE date, and Y
        /// with the configured number of decimals; for pie slices, the label and the slice value.
        /// </summary>
        protected static string zedGraph_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            string retVal = "";
            if (curve is LineItem)
            {
                PointPair tmp = curve[iPt];
                ZedGraph.XDate df = new ZedGraph.XDate(tmp.X);
                retVal = string.Format(" {0}\n {1:G}\n {2:F" + Config.Instance.PrecisionGR + "}", curve.Label.Text, df.DateTime, tmp.Y);
            }
            if (curve is PieItem)
                retVal = string.Format(" {0}\n {1:F" + Config.Instance.PrecisionGR + "}", curve.Label.Text, ((PieItem)curve).Value);
            return retVal;
        }
        /// <summary>
        /// Ind counts half-hour intervals from midnight, e.g. Ind 3 gives 01:30 and Ind 48 gives
        /// midnight of the next day.
        /// </summary>
        protected static DateTime IntervalToDateTime(DateTime date, int Ind)
        {
            // Преобразование номера интервалов получасовок к часам и минутам
            int HasCount = Ind / 2;
            int MinCount = (Ind % 2) * 30;
            DateTime result = date.Date;
            result = result.AddHours(HasCount);
            result = result.AddMinutes(MinCount);
            return result;
        }
        /// <summary>
        /// Each row holds a zone id, a 1-based start slot and an end slot, as read by
        /// getZoneWorkDataSet; every covered slot gets the zone's colour from sp_ZoneNames, one
        /// query per slot.
        /// </summary>
        protected void fillZoneColorArray(DataTable dsd, bool use60)
        {
            zonesColor = new int[49];
            for (int i = 0; i <= 48; i++)
            {
                zonesColor[i] = Color.White.ToArgb();
            }
            int k = 1;
            foreach (DataRow r in dsd.Rows)
            {
                // Without use60 a row from 3 to 4 colours slots 3 and 4; with use60 the index is
                // halved, so both land in slot 2, folding half-hours into hours.
                for (int i = Convert.ToInt32(r[1]) - 1; i < Convert.ToInt32(r[2]); i++)
                {
                    if (use60)
                        k = 2;
                    else
                        k = 1;
                    zonesColor[(i / k) + 1] = mx.GetNumber("SELECT Color FROM sp_ZoneNames WHERE idZone ={0}", Convert.ToInt32(r[0]));
                }
            }
        }
        protected DataSet getZoneWorkDataSet(DateTime date, int zone, bool refresh)
        {
            // The cached set is returned only when refresh is requested and it was read for the
            // same month and zone; its name holds them.
            if (zoneDS != null && refresh && zoneDS.DataSetName == date.Month + "_" + zone) return zoneDS;

            // The set is named from the requested month and zone so a later call can tell whether
            // the cached copy matches.
            DataSet ds = new System.Data.DataSet(date.Month + "_" + zone);
            // The zone rows come from the season that contains this month within the given zone
            // tree, ordered by start so earlier zones are painted first.
            mx.ExecQry(ds, "t_ZonesWork", @"SELECT idZone,StartW,EndW 
    FROM t_ZonesWork WHERE idSeason = (SELECT t_Seasons.idSeason 
    FROM t_Seasons JOIN t_SeasonsMonth ON t_Seasons.idSeason = t_SeasonsMonth.idSeason WHERE idMonth={0} AND t_Seasons.idSTree = {1}) ORDER BY StartW,idZone", date.Date.Month, zone);
            // Without refresh the fresh set is returned but not cached.
            if (refresh) zoneDS = ds;
            return ds;
        }
        /// <summary>
        /// Formats a duration as years, days, hours and minutes, each with a resource word chosen
        /// by its last digit: 1 takes the singular, 2 to 4 the second form, anything else the
        /// plural.
        /// </summary>
        protected static string TimeSpanToStr(TimeSpan ts)
        {
            // Функция расчета временного лага

            int ch_y, ch_d, kol;
            string sod;

            // Years are whole 365-day blocks and days are the remainder, e.g. 400.5 total days
            // gives 1 year and 35 days.
            ch_y = (int)((double)ts.TotalDays / 365);
            ch_d = (int)((double)(ts.TotalDays) - (double)(ch_y * 365));

            kol = ch_y;
            string ch_k;
            switch (kol)
            {
                case 1:
                    ch_k = Properties.CommonResource.cYear;
                    break;
                case 2:
                case 3:
                case 4:
                    ch_k = Properties.CommonResource.cYear2;
                    break;
                default:
                    ch_k = Properties.CommonResource.cYears;
                    break;
            }

            kol = Convert.ToInt32(ch_d.ToString().Substring(ch_d.ToString().Length - 1, 1));
            string ch_s = Properties.CommonResource.cDays;
            switch (kol)
            {
                case 1:
                    ch_s = Properties.CommonResource.cDay;
                    break;
                case 2:
                case 3:
                case 4:
                    ch_s = Properties.CommonResource.cDay2;
                    break;
            }
            // 10 to 14 always take the plural word although their last digit would select another
            // form, e.g. 12 days uses cDays while 22 uses cDay2.
            if (ch_d >= 10 && ch_d <= 14)
                ch_s = Properties.CommonResource.cDays;

            kol = Convert.ToInt32(ts.Hours.ToString().Substring(ts.Hours.ToString().Length - 1, 1));
            string ch_h = Properties.CommonResource.cHours;
            switch (kol)
            {
                case 1:
                    ch_h = Properties.CommonResource.cHour;
                    break;
                case 2:
                case 3:
                case 4:
                    ch_h = Properties.CommonResource.cHour2;
                    break;
            }

            if (ts.Hours >= 10 && ts.Hours <= 14)
                ch_h = Properties.CommonResource.cHours;

            kol = Convert.ToInt32(ts.Minutes.ToString().Substring(ts.Minutes.ToString().Length - 1, 1));
            string ch_m = Properties.CommonResource.cMinutes;
            switch (kol)
            {
                case 1:
                    ch_m = Properties.CommonResource.cMinute;
                    break;
                case 2:
                case 3:
                case 4:
                    ch_m = Properties.CommonResource.cMinute2;
                    break;
            }
            if (ts.Minutes >= 10 && ts.Minutes <= 14)
                ch_m = Properties.CommonResource.cMinutes;

            sod = string.Format("{0:D} {1} {2:D} {3} {4:D} {5} {6:D} {7}",
                ch_y, ch_k, ch_d, ch_s, ts.Hours, ch_h, ts.Minutes, ch_m);

            return sod;
        }
        /// <summary>
        /// Prints whatever grid the derived view returns from GetCurrentGrid, under its print
        /// title.
        /// </summary>
        public virtual void doPrint_Grid()
        {
            PrintDGV.Print_DataGridView(GetCurrentGrid(), GetPrintTitle());
        }
        /// <summary>
        /// Функция GetColor с одный аргументом
        /// </summary>
        public static Color GetColor(int i)
        {
            // Values above 16 wrap modulo 16, so 17 gives Green and 32 gives Red, while 16 itself
            // gives Tomato; negative values give Black.
            int ind;
            if (i > 16)
            {
                ind = i % 16;
            }
            else
            {
                ind = i;
            }
            switch (ind)
            {
                case 0:
                    return Color.Red;
                case 1:
                    return Color.Green;
                case 2:
                    return Color.Navy;
                case 3:
                    return Color.Aqua;
                case 4:
                    return Color.Magenta;
                case 5:
                    return Color.Maroon;
                case 6:
                    return Color.Orange;
                case 7:
                    return Color.BlueViolet;
                case 8:
                    return Color.PaleGreen;
                case 9:
                    return Color.Blue;
                case 10:
                    return Color.OrangeRed;
                case 11:
                    return Color.PaleTurquoise;
                case 12:
                    return Color.PapayaWhip;
                case 13:
                    return Color.Purple;
                case 14:
                    return Color.Gray;
                case 15:
                    return Color.Indigo;
                case 16:
                    return Color.Tomato;
                default:
                    return Color.Black;
            }
        }
        /// <summary>
        /// Линейная интерполяция (градация цвета)
        /// </summary>
        public static float Lerp(float start, float end, float amount)
        {
            float difference = end - start;
            float adjusted = difference * amount;
            return start + adjusted;
        }
        /// <summary>
        /// Линейная интерполяция (градация цвета) для функции Color
        /// </summary>
        public static Color Lerp(Color colour, Color to, float amount)
        {
            // start colours as lerp-able floats
            float sr = (float)colour.R, sg = (float)colour.G, sb = (float)colour.B;
            // end colours as lerp-able floats
            float er = (float)to.R, eg = (float)to.G, eb = (float)to.B;

            // lerp the colours to get the difference
            byte r = (byte)Lerp(sr, er, amount),
                 g = (byte)Lerp(sg, eg, amount),
                 b = (byte)Lerp(sb, eb, amount);

            // return the new colour
            return Color.FromArgb((int)r, (int)g, (int)b);
        }
        /// <summary>
        /// Функция GetColor с двумя аргументами - однотонное обесцвечивание
        /// </summary>
        public static Color GetColor(int i, int dr)
        {
            int ind;
            if (i > 16)
            {
                ind = i % 16;
            }
            else
            {
                ind = i;
            }
            Color res;
            switch (ind)
            {
                case 0:
                    res = Color.Red;
                    break;
                case 1:
                    res = Color.Green;
                    break;
                case 2:
                    res = Color.Navy;
                    break;
                case 3:
                    res = Color.Aqua;
                    break;
                case 4:
                    res = Color.Magenta;
                    break;
                case 5:
                    res = Color.Maroon;
                    break;
                case 6:
                    res = Color.Orange;
                    break;
                case 7:
                    res = Color.BlueViolet;
                    break;
                case 8:
                    res = Color.PaleGreen;
                    break;
                case 9:
                    res = Color.Blue;
                    break;
                case 10:
                    res = Color.OrangeRed;
                    break;
                case 11:
                    res = Color.PaleTurquoise;
                    break;
                case 12:
                    res = Color.PapayaWhip;
                    break;
                case 13:
                    res = Color.Purple;
                    break;
                case 14:
                    res = Color.Gray;
                    break;
                case 15:
                    res = Color.Indigo;
                    break;
                case 16:
                    res = Color.Tomato;
                    break;
                default:
                    res = Color.Black;
                    break;
            }
            switch (dr)
            {
                case 2:
                    res = Lerp(res, Color.White, 0.3f);
                    break;
                case 3:
                    res = Lerp(res, Color.White, 0.6f);
                    break;
                case 4:
                    res = Lerp(res, Color.White, 0.8f);
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Установка шрифта для всех графиков
        /// </summary>
        protected void SetGraphFonts(ref GraphPane myPane)
        {
            // Шрифты
            myPane.Title.FontSpec.Size = 11f;
            myPane.Title.FontSpec.Family = "Microsoft Sans Serif";
            //
            // Заголовок оси X и шкала
            myPane.XAxis.Title.FontSpec.Size = 10f;
            myPane.XAxis.Scale.FontSpec.Size = 8.25f;
            myPane.XAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            // Заголовок оси Y и шкала
            myPane.YAxis.Title.FontSpec.Size = 10f;
            myPane.YAxis.Scale.FontSpec.Size = 8.25f;
            myPane.YAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";

        }
        #endregion Static methods

        /// <summary>
        /// Функция возвращает путь к фидеру
        /// </summary>
        protected string GetFiderPath(int fiderId)
        {
            string sqlToUsed = string.Format("SELECT {0}fgetfiderpath({1}, 0) as pathfider{2}", MainVar.FuncPrefix, fiderId, MainVar.OraDual);
            if (!mx.ExecQry(ds, "fiderpath", sqlToUsed))
            {
                return string.Empty;
            }
            else
            {
                if (ds.Tables["fiderpath"].Rows.Count > 0)
                {
                    return ds.Tables["fiderpath"].Rows[0][0].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion Methods

        #region Designer

        /// <summary>
        /// Disposing components also disposes both refresh timers created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the two 250 ms timers and their Tick handlers are set up; they stay disabled until
        /// RefreshData or RefreshDataRP enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timRefresh = new System.Windows.Forms.Timer(this.components);
            this.timRefreshRP = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timRefresh
            // 
            this.timRefresh.Interval = 250;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // timRefreshRP
            // 
            this.timRefreshRP.Interval = 250;
            this.timRefreshRP.Tick += new System.EventHandler(this.timRefreshRP_Tick);
            // 
            // fBaseViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 346);
            this.Name = "fBaseViewForm";
            this.Text = "fBaseViewForm";
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
