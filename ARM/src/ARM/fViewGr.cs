/*
 * A partial form class that shows metering data as a chart or a grid, driven by date-type, time,
 * zone, channel and data-source selections. The constructor builds the controls, records panel
 * heights, wires chart and resize events and restores the date selection through SetDTValue;
 * SaveDTValue writes it back to the viewF fix* fields or to Config.Instance. Selection changes
 * meet in clcDr_SelectChanged, which uses GetChannels and getListSource to combine channel numbers
 * with data-source offsets into strDr before calling RefreshData. The remaining helpers run
 * single-value SQL lookups through mx for meter serials and EIC codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

using ARM.Properties;
using PelleLia;
using System.Linq;
using System.Drawing.Imaging;

namespace ARM { 
    public partial class fViewGr : fBaseViewForm {
        /// <summary>
        /// Set to true only in the catch block of SetDTValue, when restoring the saved date
        /// selection throws.
        /// </summary>
        bool isErr;
        bool showColSN;
        bool showDrOnlyData ;
        double LeftGraphBound, RightGraphBound;
        int gridSutColumnCount;
        readonly int panSutHeight;
        readonly int panSutHeightTime;
        readonly int panSutHeightTime2;
        readonly int grdHeadersRowHeight;
        /// <summary>
        /// Comma-separated channel list; GetChannels rebuilds it from the checked channels, with
        /// data-source offsets added.
        /// </summary>
        string strDr = "1,2,3,4,-1,-2,-3,-4";

        /// <summary>
        /// Starts as a one-element list holding today's date; the constructor creates it.
        /// </summary>
        readonly List<DateTime> dateSet;
        int PathLevelVisible = 0;
        /// <summary>
        /// Guards SetDTValue so the saved date is restored only once; it stays false if restoring
        /// fails, so a later call tries again.
        /// </summary>
        bool dtValwasSet;

        string selFidersAll = "";
        bool showDupl = true;
        string selNodesDop = "";
        /// <summary>
        /// Separator read from the DIV_FOR_PATH parameter in the constructor; "/" is used when that
        /// parameter gives no value.
        /// </summary>
        string fgetfiderpathSlash = "/";

        /// <summary>
        /// Data-source ids that getListSource rebuilds; it holds the single id 0 when the source
        /// panel is hidden or nothing is selected.
        /// </summary>
        List<int> selSource = new List<int>();

        IContainer components;
        KryptonPanel panSut;
        KryptonPanel panZoneSut;
        KryptonLabel label1;
        KryptonPanel panEd;
        KryptonRadioButton rbPotr;
        KryptonRadioButton rbPower;
        KryptonPanel panTime;
        KryptonRadioButton rbTech;
        KryptonRadioButton rb60min;
        KryptonRadioButton rb30min;
        KryptonNavigator TCSut;
        ZedGraphControl zedGrSut;
        KryptonPage tabSutTxt;
        KryptonPage tabSutGr;
        ToolStrip toolGr;
        ToolStripButton btGr1;
        ToolStripButton btGr2;
        ToolStripButton btGr3;
        ToolStripSeparator toolStripSeparator2;
        ToolStripButton btLineIncreaseSut;
        ToolStripButton btLineDecreaseSut;
        ToolStripButton btnNodes;
        ToolStripSeparator toolStripSeparator3;
        ToolStripComboBox cbbGraphWidth;
        System.Windows.Forms.Timer timMaxRefresh;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton tsbLegend;
        KryptonDataGridView gridSutHeaders;
        KryptonRadioButton rbPokaz;
        KryptonPanel panDate;
        DateChangeButton btAddMonthE_GR;
        DateChangeButton btAddDayE_GR;
        DateChangeButton btDelDayE_GR;
        DateChangeButton btDelMonthE_GR;
        DateChangeButton btAddMonthB_GR;
        DateChangeButton btAddDayB_GR;
        DateChangeButton btDelDayB_GR;
        DateChangeButton btDelMonthB_GR;
        KryptonLabel kryptonLabel14;
        KryptonLabel labdtSut2;
        KryptonPanel panLoss;
        KryptonRadioButton rbWithoutLoss;
        KryptonRadioButton rbWithLoss;
        KryptonRadioButton rbLoss;
        ToolStripSplitButton btGraphLineType;
        ToolStripMenuItem mnGraphLineHisto;
        ToolStripMenuItem mnGraphLineSmoothing;
        ToolStripMenuItem mnGraphLineStandart;
        KryptonDateTimePicker dtSutEnd;
        KryptonDateTimePicker dtSutBeg;
        KryptonPanel panUnits;
        KryptonRadioButton rbKW;
        KryptonRadioButton rbMW;
        ToolStripButton btnSum;
        KryptonLabel labdtSut1;
        KryptonButton btDateSet;
        KryptonComboBox cbZoneSut;
        KryptonComboBox cbTypeSutDt;
        KryptonDataGridView gridSut;
        SelectTime stmTime;
        KryptonPanel panLim;
        KryptonCheckBox cbLim;
        KryptonPanel PDRPokaz;
        ChannelListControl clcDr;
        KryptonLabel lblDr;
        KryptonPanel panPred;
        KryptonCheckBox cbUsePred;
        KryptonDataGridView gridSutHeaders2;
        KryptonLabel lblTime;
        KryptonCheckBox cbAllDS;
        ToolStripButton btFromZero;
        KryptonDataGridView gridSutHeaders3;
        KryptonButton btnOptions;
        KryptonPanel panOptions;
        KryptonNumericUpDown edPrognosisAnalysisPercent;
        KryptonCheckBox cbPrognosisAnalysisOnlyDiff;
        KryptonLabel kryptonLabel3;
        KryptonCheckBox cbShowPrognosisAnalysis;
        KryptonPanel panForm;
        ToolStripSeparator toolStripSeparator4;
        ToolStripButton btInOut;
        ContextMenuStrip cntMenu;
        ToolStripMenuItem tsmLevel;
        ToolStripMenuItem toolStripMenuItem2;
        ToolStripMenuItem toolStripMenuItem3;
        ToolStripMenuItem toolStripMenuItem4;
        ToolStripMenuItem toolStripMenuItem5;
        ToolStripMenuItem tsmpathAll;
        KryptonCheckBox cbTime;
        SelectTime stmTime2;
        KryptonCheckBox cbShiftTime;
        KryptonGroupBox grbPrognosisAnalysis;
        KryptonPanel panDS;
        KryptonLabel lbSource;
        DataSourcesListControl cbListS;
        ContextMenuStrip cntEvent;
        ToolStripMenuItem tsmEvent;

        /// <summary>
        /// True when the source panel is visible and the selection is more than the single default
        /// id 0: {0} and {} give false, while {5} and {0,5} give true.
        /// </summary>
        bool isCheckSource { get { return (panDS.Visible && (selSource.Count > 1 || (selSource.Count == 1 && !selSource.Contains(0)))); } }

        public fViewGr(DM _dm, object _mainW, object _viewF)
            : base(_dm, _mainW, _viewF) {
            // noRefresh is held true for the whole of construction and cleared at its end.
            noRefresh = true;
            // The point size is scaled by 96 / DpiX: at 96 DPI it stays 8.25, and at 120 DPI it
            // becomes 8.25 × 96 / 120 = 6.6.
            Font = new Font(Font.Name, 8.25f * 96f / CreateGraphics().DpiX, Font.Style,
                Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);
            InitializeComponent();

            SetLang();
            // These heights are read after InitializeComponent and SetLang, so they come from the
            // built controls. With panSut 100, stmTime 20 and cbTime 20 high, the three panel
            // heights are 100, 80 and 90.
            grdHeadersRowHeight = gridSutHeaders.RowTemplate.Height;
            panSutHeightTime = panSut.Height;
            panSutHeight = panSutHeightTime - stmTime.Height;
            panSutHeightTime2 = panSutHeight + cbTime.Height/2;
            zedGrSut.PointValueEvent += fBaseViewForm.zedGraph_PointValueEvent;
            zedGrSut.ZoomEvent += zedGr_ZoomEvent;
            zedGrSut.MouseDownEvent += zedGr_MouseDownEvent;
            Resize += fViewDailyGr_Resize;

            // Without saved window state the first date type (day) is selected; otherwise
            // SetDTValue restores the stored type and dates.
            if (! Config.Instance.saveWins) {
                cbTypeSutDt.SelectedIndex = 0;
            } else {
                SetDTValue();
            }
            dateSet = new List<DateTime> { DateTime.Today };

            noRefresh = false ;

            fgetfiderpathSlash = MainVar.GetParamStrV2("DIV_FOR_PATH", "/");
        }
        
        /// <summary>
        /// Assigns localized captions. cbTypeSutDt items 0–4 and cbbGraphWidth items 0–13 are
        /// overwritten by position, so those combos must already hold at least that many items in
        /// that order.
        /// </summary>
        public void SetLang() {
            tabSutTxt.Text = CommonResource.tabText;
            tabSutGr.Text = CommonResource.tabGraph;
            label1.Text = CommonResource.mnZoneSut;
            kryptonLabel14.Text = CommonResource.lblDateType;
            labdtSut1.Text = CommonResource.lblPeriodStartRN;
            labdtSut2.Text = CommonResource.lblPeriodEndRN;
            btDateSet.Text = CommonResource.btChooseDateSet;
            lblDr.Text = CommonResource.lblCanals;
            rb30min.Text = CommonResource.rb30min;
            rb60min.Text = CommonResource.rb60min;
            rbTech.Text = CommonResource.rbTech;
            rbPotr.Text = CommonResource.tabConsumption;
            rbPower.Text = CommonResource.cPower;
            rbPokaz.Text = CommonResource.lblMetrages;
            rbKW.Text = CommonResource.kVt;
            rbMW.Text = CommonResource.MVt;
            rbWithoutLoss.Text = CommonResource.lblWithoutLoss;
            rbWithLoss.Text = CommonResource.lblWithLoss;
            rbLoss.Text = CommonResource.tsLoss;
            cbTypeSutDt.Items[0] = CommonResource.cbDay;
            cbTypeSutDt.Items[1] = CommonResource.cbMonth;
            cbTypeSutDt.Items[2] = CommonResource.cbPeriod;
            cbTypeSutDt.Items[3] = CommonResource.cbLastValue;
            cbTypeSutDt.Items[4] = CommonResource.cSetOfDate;
            btGr1.ToolTipText = CommonResource.btnLinearGr;
            btGr2.ToolTipText = CommonResource.btnColumnGr;
            btGr3.ToolTipText = CommonResource.btnRoundGr;
            btLineDecreaseSut.ToolTipText = CommonResource.btnDecLineWidth;
            btLineIncreaseSut.ToolTipText = CommonResource.btnIncLineWidth;
            btGraphLineType.ToolTipText = CommonResource.btnLineType;
            mnGraphLineStandart.Text = CommonResource.mnPlain;
            mnGraphLineSmoothing.Text = CommonResource.mnSmoothing;
            mnGraphLineHisto.Text = CommonResource.mnGistogram;
            btnNodes.ToolTipText = CommonResource.cDisableNodeIcons;
            btnSum.ToolTipText = CommonResource.lblSum;
            tsbLegend.ToolTipText = CommonResource.btnHideLegend;
            btFromZero.ToolTipText = CommonResource.btFromZero;
            btInOut.ToolTipText = CommonResource.btInOut;
            cbbGraphWidth.ToolTipText = CommonResource.txtCbScrViewWindow;
            cbbGraphWidth.Items[0] = CommonResource.cbbAllPeriod;
            cbbGraphWidth.Items[1] = CommonResource.cbbDayPeriod;
            cbbGraphWidth.Items[2] = CommonResource.cbbHalfDayPeriod;
            cbbGraphWidth.Items[3] = CommonResource.cbb11hPeriod;
            cbbGraphWidth.Items[4] = CommonResource.cbb10hPeriod;
            cbbGraphWidth.Items[5] = CommonResource.cbb9hPeriod;
            cbbGraphWidth.Items[6] = CommonResource.cbb8hPeriod;
            cbbGraphWidth.Items[7] = CommonResource.cbb7hPeriod;
            cbbGraphWidth.Items[8] = CommonResource.cbb6hPeriod;
            cbbGraphWidth.Items[9] = CommonResource.cbb5hPeriod;
            cbbGraphWidth.Items[10] = CommonResource.cbb4hPeriod;
            cbbGraphWidth.Items[11] = CommonResource.cbb3hPeriod;
            cbbGraphWidth.Items[12] = CommonResource.cbb2hPeriod;
            cbbGraphWidth.Items[13] = CommonResource.cbb1hPeriod;
            cbLim.Text = CommonResource.mnLimits;
            cbUsePred.Text = CommonResource.cForecast;
            lbSource.Text = CommonResource.txtDataSource;
            lblTime.Text = CommonResource.lShift;
            cbTime.Text = CommonResource.cbTime;
            cbShiftTime.Text = CommonResource.cbShift;
            grbPrognosisAnalysis.Text = CommonResource.cConsumptionAnalysis;
            cbShowPrognosisAnalysis.Text = CommonResource.ShowPrognosisAnalysis;
            cbPrognosisAnalysisOnlyDiff.Text = CommonResource.cbOnlyDiff;

            tsmLevel.Text = CommonResource.cntpathlevel;
            tsmpathAll.Text = CommonResource.cntfullpath;
            tsmEvent.Text = CommonResource.pmnShowJournal;

        }

        /// <summary>
        /// True only when the text (grid) page is the selected page of TCSut; the chart page gives
        /// false.
        /// </summary>
        public override bool isTxtMode() {
            if (TCSut.SelectedPage != tabSutTxt)
                return false;
            return true;
        }

        /// <summary>
        /// Date type used for saving: the period index 2 with the shift box checked maps to 5, and
        /// every other case returns the combo index unchanged (for example 1 with shift checked
        /// stays 1).
        /// </summary>
        int SutType { get { return ((cbTypeSutDt.SelectedIndex == 2 && cbShiftTime.Checked) ? 5 : cbTypeSutDt.SelectedIndex); }}

        /// <summary>
        /// The selection handler is detached while channels are loaded and set, so applying the
        /// stored string does not save config or refresh. It is attached again at the end.
        /// </summary>
        public void FillCheckChannels(bool isloadch) {
            clcDr.ChannelsSelect -= clcDr_SelectChanged;
            if (isloadch)
                clcDr.LoadChannels(mx, viewF.EType, false);
            // Uses the stored channel string for this eType when the index is inside the array and
            // the entry is not null; otherwise it falls back to the shared drDailyDR value.
            if (eType < Config.Instance.chViewGrParams.Length && Config.Instance.chViewGrParams[eType] != null)
                clcDr.SetChannelsStr = Config.Instance.chViewGrParams[eType];
            else
                clcDr.SetChannelsStr = Config.Instance.drDailyDR;
            clcDr.ChannelsSelect += clcDr_SelectChanged;
        }

        public override void OnETypeChange() {
            // An energy-type change reloads the channel list before the stored selection is
            // applied again.
            FillCheckChannels(true);
            AdjustControls();
        }

        public override void TCTreeChanged()
        {
            // A tree change keeps the loaded channel list and only applies the stored selection
            // again.
            FillCheckChannels(false);
            AdjustControls();
        }


        /// <summary>
        /// Restores the date type and dates either from the viewF fix* fields (when fixDT or
        /// scrInfoView is set) or from the saved combo index in Config.Instance. It runs at most
        /// once per successful restore.
        /// </summary>
        void SetDTValue() {
            if (dtValwasSet) return;
            try {
                if (Config.Instance.fixDT || viewF.scrInfoView) {
                    // Handlers are unhooked so that setting the combo and pickers from the saved
                    // fields fires no refresh or save. They are reattached below, or in the catch
                    // block when restoring fails.
                    dtSutBeg.ValueChanged -= dtSut1_ValueChanged;
                    dtSutEnd.ValueChanged -= dtSut1_ValueChanged;
                    cbTypeSutDt.SelectedIndexChanged -= cbTypeSutDt_SelectedIndexChanged;

                    if (viewF.fixType == Convert.ToInt32(dtType.day)) {
                        cbTypeSutDt.SelectedIndex = 0;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.month)) {
                        cbTypeSutDt.SelectedIndex = 1;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtSutEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.period)) {
                        cbTypeSutDt.SelectedIndex = 2;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtSutEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }
                    // The year type is shown with the period index 2, the same as a period.
                    if (viewF.fixType == Convert.ToInt32(dtType.year)) {
                        cbTypeSutDt.SelectedIndex = 2;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtSutEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.lastval)) {
                        cbTypeSutDt.SelectedIndex = 3;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                    }

                    // The day-with-shift type also restores the start time from fixH1 and fixMM1.
                    if (viewF.fixType == Convert.ToInt32(dtType.dayshift)) {
                        cbTypeSutDt.SelectedIndex = 5;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        stmTime.Value = new TimeSpan(viewF.fixH1, viewF.fixMM1, 0);
                    }

                    // The period-with-shift type restores into the month index 1.
                    if (viewF.fixType == Convert.ToInt32(dtType.periodshift)) {
                        cbTypeSutDt.SelectedIndex = 1;
                        dtSutBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtSutEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }

                    dtSutBeg.ValueChanged += dtSut1_ValueChanged;
                    dtSutEnd.ValueChanged += dtSut1_ValueChanged;
                    cbTypeSutDt.SelectedIndexChanged += cbTypeSutDt_SelectedIndexChanged;
                } else {
                    // A stored index of -1 means nothing was saved, so it falls back to 0.
                    cbTypeSutDt.SelectedIndex = Config.Instance.DailyGrCbTypeSutSelIndex > -1 ?
                        Config.Instance.DailyGrCbTypeSutSelIndex : 0;
                }
                dtValwasSet = true;

            } catch (Exception) {
                isErr = true;
                cbTypeSutDt.SelectedIndex = 0;
                dtSutBeg.ValueChanged -= dtSut1_ValueChanged;
                dtSutEnd.ValueChanged -= dtSut1_ValueChanged;
                cbTypeSutDt.SelectedIndexChanged -= cbTypeSutDt_SelectedIndexChanged;
                dtSutBeg.ValueChanged += dtSut1_ValueChanged;
                dtSutEnd.ValueChanged += dtSut1_ValueChanged;
                cbTypeSutDt.SelectedIndexChanged += cbTypeSutDt_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Writes the current selection back, mirroring SetDTValue. Under fixDT, indexes 0, 1, 2, 3
        /// and 5 fill the fix* fields, and index 4 (set of dates) writes nothing. Otherwise only
        /// the SutType code is stored, so a period with shift is saved as 5.
        /// </summary>
        void SaveDTValue() {
            if (Config.Instance.fixDT) {
                if (cbTypeSutDt.SelectedIndex == 0) {
                    viewF.fixType = Convert.ToInt32(dtType.day);
                    viewF.fixD1 = dtSutBeg.Value.Day;
                    viewF.fixM1 = dtSutBeg.Value.Month;
                    viewF.fixY1 = dtSutBeg.Value.Year;
                }
                if (cbTypeSutDt.SelectedIndex == 1) {
                    viewF.fixType = Convert.ToInt32(dtType.month);
                    viewF.fixD1 = dtSutBeg.Value.Day;
                    viewF.fixM1 = dtSutBeg.Value.Month;
                    viewF.fixY1 = dtSutBeg.Value.Year;
                    viewF.fixD2 = dtSutEnd.Value.Day;
                    viewF.fixM2 = dtSutEnd.Value.Month;
                    viewF.fixY2 = dtSutEnd.Value.Year;
                }
                if (cbTypeSutDt.SelectedIndex == 2) {
                    viewF.fixType = Convert.ToInt32(dtType.period);
                    viewF.fixD1 = dtSutBeg.Value.Day;
                    viewF.fixM1 = dtSutBeg.Value.Month;
                    viewF.fixY1 = dtSutBeg.Value.Year;
                    viewF.fixD2 = dtSutEnd.Value.Day;
                    viewF.fixM2 = dtSutEnd.Value.Month;
                    viewF.fixY2 = dtSutEnd.Value.Year;
                }
                if (cbTypeSutDt.SelectedIndex == 3) {
                    viewF.fixType = Convert.ToInt32(dtType.lastval);
                    viewF.fixD1 = dtSutBeg.Value.Day;
                    viewF.fixM1 = dtSutBeg.Value.Month;
                    viewF.fixY1 = dtSutBeg.Value.Year;
                }
                // Index 5 also stores the start time's hours and minutes.
                if (cbTypeSutDt.SelectedIndex == 5) {
                    viewF.fixType = Convert.ToInt32(dtType.dayshift);
                    viewF.fixD1 = dtSutBeg.Value.Day;
                    viewF.fixM1 = dtSutBeg.Value.Month;
                    viewF.fixY1 = dtSutBeg.Value.Year;
                    viewF.fixH1 = stmTime.Value.Hours;
                    viewF.fixMM1 = stmTime.Value.Minutes;
                }
            } else {
                Config.Instance.DailyGrCbTypeSutSelIndex = SutType;
            }
        }


        /// <summary>
        /// Rebuilds selSource: {0} when the source panel is hidden, {0} when the panel shows
        /// nothing selected, and the full source list when the selection contains -1.
        /// </summary>
        public void getListSource()
        {
            selSource.Clear();
            if (!panDS.Visible) {
                selSource.Add(0);
            }
            else
            {
                selSource = cbListS.DataSourcesList;
                if (selSource.Count == 0) selSource.Add(0);
                if (selSource.Contains(-1))
                {
                    selSource.Clear();
                    selSource = cbListS.AllDataSourcesList;
                }
            }
        }

        /// <summary>
        /// Builds the channel string for every selected source by adding each source id to each
        /// channel number. Example: channels {1,3} with quadrants added give {1,3,-1,-2}; with
        /// sources {0,100} the text ",,1,3,-1,-2,101,103,99,98" loses its leading ",," and becomes
        /// "1,3,-1,-2,101,103,99,98".
        /// </summary>
        string GetChannels() {
            strDr = ",";
            int id1 = 0;

            // Refreshes selSource first, so the offsets below follow the current source selection.
            getListSource();

            List<int> list1 = clcDr.GetChannelsList;
            // With quadrants shown and old-style channel numbering, channel 3 brings in -1 and -2,
            // and channel 4 brings in -3 and -4.
            if (Config.Instance.ShowQuadrant && !MainVar.UseNewChannels)
            {
                if (list1.Contains(3) && Config.Instance.ShowQuadrant) { list1.Add(-1); list1.Add(-2); }
                if (list1.Contains(4) && Config.Instance.ShowQuadrant) { list1.Add(-3); list1.Add(-4); }
            }

            foreach (var item in selSource)
            {
                // Source ids of -1 add no channels.
                if (item != -1)
                {
                    foreach (var itemin in list1)
                    {
                        id1 = itemin + item;
                        strDr = strDr + "," + id1.ToString();
                    }
                }
            }
            strDr = strDr.Replace(",,", "");
            return strDr;
        }

        /// <summary>
        /// Applies the same source-offset combination to a given channel list and returns numbers
        /// instead of text. It reads selSource as last built by getListSource and does not rebuild
        /// it.
        /// </summary>
        List<int> GetChannelsFider(List<int> listDr)
        {
            string strDr1 = ",";
            int id11 = 0;
            foreach (var item in selSource)
            {
                if (item != -1)
                {
                    foreach (var itemin in listDr)
                    {
                        id11 = itemin + item;
                        strDr1 = strDr1 + "," + id11.ToString();
                    }
                }
            }

            // If no source or channel contributes, the string stays "," and Split yields two empty
            // strings. TryParse drops them, so an empty list comes back. Negative ids such as -2
            // parse normally.
            return strDr1.Replace(",,", "").Split(',').Where(s => { int vi; return int.TryParse(s, out vi); }).Select(s => { return int.Parse(s); }).ToList();
        }
        
        /// <summary>
        /// One handler for the channel list, the source list and the option radio buttons. The
        /// channel and source lists take the early branch, which persists the channel string, saves
        /// the config and refreshes. They skip the layout and date-saving steps below.
        /// </summary>
        private void clcDr_SelectChanged(object sender, EventArgs e) {
            if (sender == clcDr || sender == cbListS) {
                strDr = GetChannels();
                string valChan= clcDr.GetChannelsStr;
                if (eType < Config.Instance.chViewGrParams.Length)
                    Config.Instance.chViewGrParams[eType] = valChan;
                else Config.Instance.drDailyDR = valChan; Config.Instance.Save();
                RefreshData();
                return;
            }
            // A radio button that has just been cleared returns here, so only the newly checked
            // button in a group goes on.
            if (sender.GetType() == typeof(KryptonRadioButton) && ! ((KryptonRadioButton) sender).Checked)
                return;
            // The limits panel appears only for power values, a zone other than the first, the
            // text page and EType 1. The panels after it are then placed left to right with
            // 3-pixel gaps.
            if (rbPower.Checked && cbZoneSut.SelectedIndex != 0 && isTxtMode() && viewF.EType == 1) {
                panLim.Visible = true;
                panLim.Width = 65;
                panLim.Left = panEd.Left + panEd.Width + 3;
                panUnits.Left = panLim.Left + panLim.Width + 3;
                panLoss.Left = panUnits.Left + panUnits.Width + 3;
            } else {
                // When hidden, the limit box is cleared and the panel shrinks to 1 pixel with no
                // gaps, so the following panels close up.
                panLim.Visible = false;
                cbLim.Checked = false;
                panLim.Width = 1;
                panLim.Left = panEd.Left + panEd.Width;
                panUnits.Left = panLim.Left + panLim.Width;
                panLoss.Left = panUnits.Left + panUnits.Width;
            }

            if (sender == rbTech)
                rbWithoutLoss.Checked = true;
            else if (sender == rbKW || sender == rbMW) {
                MainVar.useMW = !rbKW.Checked;
            } else if (sender == rbWithoutLoss || sender == rbWithLoss || sender == rbLoss) {
                // Stored as 0 without loss, 1 with loss and 2 for loss only.
                Config.Instance.DailyGrPanLossRb = (byte) (rbWithoutLoss.Checked ? 0 : 
                    rbWithLoss.Checked ? 1 : 2);
            }
            else if (sender == rb30min || sender == rb60min) {
                // Both time pickers step in 30 or 60 minutes. Switching to 60 moves a half-hour
                // time back, for example 10:30 to 10:00, and both pickers take stmTime's new
                // value.
                stmTime2.Interval = stmTime.Interval = TimeSpan.FromMinutes(rb30min.Checked ? 30:60);
                if (stmTime.Value.Minutes == 30 && rb60min.Checked)
                    stmTime2.Value = stmTime.Value = stmTime.Value.Subtract(TimeSpan.FromMinutes(30));
            }

            // Zone colours are refilled only when a zone is shown, using the current date and the
            // 60-minute flag.
            if (cbZoneSut.Text != "") {
                int zoneIdSut = Convert.ToInt32(cbZoneSut.SelectedValue);
                fillZoneColorArray(getZoneWorkDataSet(curSutDate, zoneIdSut, true).Tables["t_ZonesWork"], 
                    rb60min.Checked);
            }

            // The date selection is saved before the data is refreshed.
            SaveDTValue();
            RefreshData();
        }

        /// <summary>
        /// Reads the meter serial for a feeder, cast to varchar2(20) on ORA and to varchar
        /// otherwise. An empty strDT passes null as the date to fgetidschet, and any other value is
        /// converted with StrToDateTimeFormatNoZone.
        /// </summary>
        private string GetSchetSerial(int fiderId, string strDT) {
            string strSQL;
            if (strDT == "")
                strSQL = $"SELECT cast(serial as {(MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar" )}) FROM t_schet WHERE idschet = " +
                         $"{MainVar.FuncPrefix}fgetidschet({fiderId}, null)";
            else strSQL = $"SELECT cast(serial as {(MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar")}) FROM t_schet WHERE idschet = " +
                          $"{MainVar.FuncPrefix}fgetidschet({fiderId}, {MainVar.StrToDateTimeFormatNoZone(strDT)})";
            return mx.GetString(strSQL);
        }

        public string GetSchetSerialBilling(int fiderId)
        {
            // Looks up the BILLING_SERIAL parameter of the meter joined to the feeder id; the id
            // is an int written straight into the SQL text.
            var strSQL = $"select val from t_schetparam p inner join t_schet s on p.idschet = s.idschet where paramname = 'BILLING_SERIAL' and idfiders = {fiderId} ";

            return mx.GetStringNE(strSQL);
        }

        string GetEIC(int fiderId) {
            // Returns the EIC code stored for the feeder id.
            string strSQL = $"SELECT eiccode FROM t_fiders WHERE idfiders = {fiderId}";
            return mx.GetString(strSQL);
        }
    }
}
