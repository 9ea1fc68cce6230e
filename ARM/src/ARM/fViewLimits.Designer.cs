using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
    public partial class fViewLimits : fBaseViewForm
    {
        /// <summary>
        /// Builds the three limit tabs, tree pages and filters; designer-generated layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fViewLimits));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle99 = new System.Windows.Forms.DataGridViewCellStyle();
            this.spcMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.TCTree = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabTreeFider = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tvFidersTree = new MWControls.MWTreeView();
            this.trfFiders = new ARM.Common.TreeFinder();
            this.schemeSelect = new ARM.Common.SchemeSelect();
            this.resSelect = new ARM.Common.ResSelect();
            this.kryptonHeaderGroup4 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup5 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel10 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.sortBtn = new ARM.Common.SortButton();
            this.btnFinder = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnTree = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnRes = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.tabTreeGroup = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tvGroupsTree = new MWControls.MWTreeView();
            this.trfGroups = new ARM.Common.TreeFinder();
            this.TC = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabLimitPM1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panLimitPM1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grdLimitsEx = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colIdEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPathEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNameEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIEC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZoneSutEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTmsEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRealValEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLimitEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPercentEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiffEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panFilters = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panRefreshEx = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnRefreshEx = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panLim = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbChooseTypyCh = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbMax = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panLimitPercent = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.nudLimitPercent = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lblLimitPercent = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDtEndDelMonthEx = new PelleLia.DateChangeButton();
            this.dtEndEx = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btnDtEndAddMonthEx = new PelleLia.DateChangeButton();
            this.btnDtEndAddDayEx = new PelleLia.DateChangeButton();
            this.btnDtEndDelDayEx = new PelleLia.DateChangeButton();
            this.labdtSut2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDtBegin = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDtBeginDelMonthEx = new PelleLia.DateChangeButton();
            this.dtBeginEx = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btnDtBeginAddMonthEx = new PelleLia.DateChangeButton();
            this.btnDtBeginAddDayEx = new PelleLia.DateChangeButton();
            this.btnDtBeginDelDayEx = new PelleLia.DateChangeButton();
            this.lblPeriodStart = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panZones = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbZonesKinds = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblZonesKinds = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tabLimitPM2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panLimitPm2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tcPM2 = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabPotrTxt = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.grdLimitPM2 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colPM2Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2Zone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2Limit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2percent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPM2Diff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPotrGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.zedPM2 = new ZedGraph.ZedGraphControl();
            this.toolGrp = new System.Windows.Forms.ToolStrip();
            this.btLineIncreasePotr = new System.Windows.Forms.ToolStripButton();
            this.btLineDecreasePotr = new System.Windows.Forms.ToolStripButton();
            this.tsbLegend = new System.Windows.Forms.ToolStripButton();
            this.chbNodes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cbbGraphZones = new System.Windows.Forms.ToolStripComboBox();
            this.panFiltersPM2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panRefreshPM2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnRefreshPM2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panLimitPercentPM2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.nudLimitPercentPM2 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lblLimitPercentPM2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panMonthPM2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.dateChangeButton5 = new PelleLia.DateChangeButton();
            this.dtMonthPM2 = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.lblMonthPM2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dateChangeButton6 = new PelleLia.DateChangeButton();
            this.panZonesKindsPM2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbZonesKindsPM2 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblZonesKindsPM2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tabAnalize = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panAnalize = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grdLimitsAn = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colIdAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPathAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNameAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDtAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamNameAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValAn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKuH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKuL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKiH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKiL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panFiltersAn = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panAddFilter = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbLinear = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbUseKoef = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panHighLow = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbLow = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbHigh = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panDeviation = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.nudDeviation = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lblDeviation = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDtEndAn = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDtEndDelMonthAn = new PelleLia.DateChangeButton();
            this.dtEndAn = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.lblPeriodEndAn = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnDtEndAddMonthAn = new PelleLia.DateChangeButton();
            this.btnDtEndAddDayAn = new PelleLia.DateChangeButton();
            this.btnDtEndDelDayAn = new PelleLia.DateChangeButton();
            this.panDtBeginAn = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDtBeginDelMonthAn = new PelleLia.DateChangeButton();
            this.dtBeginAn = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.lbllblPeriodStartAn = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnDtBeginAddMonthAn = new PelleLia.DateChangeButton();
            this.btnDtBeginAddDayAn = new PelleLia.DateChangeButton();
            this.btnDtBeginDelDayAn = new PelleLia.DateChangeButton();
            this.panParam = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblAnalyze = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.stsProgress = new System.Windows.Forms.StatusStrip();
            this.prbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.kryptonCheckButton1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton2 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton3 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton4 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton5 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton6 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.HGFindeFider = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.BTShowFindeFider = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel12 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel14 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btFindFider = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel15 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edFindFider = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.HGTree = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btShowTree = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel13 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.CBTree = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.HGRes = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btShowRes = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel21 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.CBRes = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.HGToolFider = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.BtFinde = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.BtTree = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.BtRes = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.TreeFider = new MWControls.MWTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel1)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel2)).BeginInit();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCTree)).BeginInit();
            this.TCTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeFider)).BeginInit();
            this.tabTreeFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4.Panel)).BeginInit();
            this.kryptonHeaderGroup4.Panel.SuspendLayout();
            this.kryptonHeaderGroup4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel10)).BeginInit();
            this.kryptonPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeGroup)).BeginInit();
            this.tabTreeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TC)).BeginInit();
            this.TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabLimitPM1)).BeginInit();
            this.tabLimitPM1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPM1)).BeginInit();
            this.panLimitPM1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLimitsEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFilters)).BeginInit();
            this.panFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRefreshEx)).BeginInit();
            this.panRefreshEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLim)).BeginInit();
            this.panLim.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPercent)).BeginInit();
            this.panLimitPercent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtEnd)).BeginInit();
            this.panDtEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtBegin)).BeginInit();
            this.panDtBegin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZones)).BeginInit();
            this.panZones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbZonesKinds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabLimitPM2)).BeginInit();
            this.tabLimitPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPm2)).BeginInit();
            this.panLimitPm2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcPM2)).BeginInit();
            this.tcPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrTxt)).BeginInit();
            this.tabPotrTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLimitPM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrGr)).BeginInit();
            this.tabPotrGr.SuspendLayout();
            this.toolGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFiltersPM2)).BeginInit();
            this.panFiltersPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRefreshPM2)).BeginInit();
            this.panRefreshPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPercentPM2)).BeginInit();
            this.panLimitPercentPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMonthPM2)).BeginInit();
            this.panMonthPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZonesKindsPM2)).BeginInit();
            this.panZonesKindsPM2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbZonesKindsPM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAnalize)).BeginInit();
            this.tabAnalize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panAnalize)).BeginInit();
            this.panAnalize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLimitsAn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFiltersAn)).BeginInit();
            this.panFiltersAn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panAddFilter)).BeginInit();
            this.panAddFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panHighLow)).BeginInit();
            this.panHighLow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDeviation)).BeginInit();
            this.panDeviation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtEndAn)).BeginInit();
            this.panDtEndAn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtBeginAn)).BeginInit();
            this.panDtBeginAn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panParam)).BeginInit();
            this.panParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbParam)).BeginInit();
            this.stsProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGFindeFider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGFindeFider.Panel)).BeginInit();
            this.HGFindeFider.Panel.SuspendLayout();
            this.HGFindeFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel12)).BeginInit();
            this.kryptonPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel14)).BeginInit();
            this.kryptonPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel15)).BeginInit();
            this.kryptonPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGTree.Panel)).BeginInit();
            this.HGTree.Panel.SuspendLayout();
            this.HGTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel13)).BeginInit();
            this.kryptonPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CBTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGRes.Panel)).BeginInit();
            this.HGRes.Panel.SuspendLayout();
            this.HGRes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).BeginInit();
            this.kryptonPanel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CBRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).BeginInit();
            this.HGToolFider.Panel.SuspendLayout();
            this.HGToolFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Margin = new System.Windows.Forms.Padding(0);
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.TCTree);
            this.spcMain.Panel1MinSize = 145;
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.TC);
            this.spcMain.Panel2.Controls.Add(this.stsProgress);
            this.spcMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.spcMain.Size = new System.Drawing.Size(1256, 621);
            this.spcMain.SplitterDistance = 239;
            this.spcMain.TabIndex = 3;
            // 
            // TCTree
            // 
            this.TCTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.TCTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCTree.Location = new System.Drawing.Point(0, 0);
            this.TCTree.Name = "TCTree";
            this.TCTree.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabTreeFider,
            this.tabTreeGroup});
            this.TCTree.SelectedIndex = 0;
            this.TCTree.Size = new System.Drawing.Size(239, 621);
            this.TCTree.TabIndex = 1;
            this.TCTree.SelectedPageChanged += new System.EventHandler(this.TCTree_SelectedIndexChanged);
            // 
            // tabTreeFider
            // 
            this.tabTreeFider.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabTreeFider.Controls.Add(this.tvFidersTree);
            this.tabTreeFider.Controls.Add(this.trfFiders);
            this.tabTreeFider.Controls.Add(this.schemeSelect);
            this.tabTreeFider.Controls.Add(this.resSelect);
            this.tabTreeFider.Controls.Add(this.kryptonHeaderGroup4);
            this.tabTreeFider.Flags = 65534;
            this.tabTreeFider.LastVisibleSet = true;
            this.tabTreeFider.Margin = new System.Windows.Forms.Padding(0);
            this.tabTreeFider.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabTreeFider.Name = "tabTreeFider";
            this.tabTreeFider.Size = new System.Drawing.Size(237, 594);
            this.tabTreeFider.Text = "Точки учета";
            this.tabTreeFider.ToolTipTitle = "Page ToolTip";
            this.tabTreeFider.UniqueName = "760943F220B643A2CB8975654C14054A";
            // 
            // tvFidersTree
            // 
            this.tvFidersTree.AllowRubberbandSelect = false;
            this.tvFidersTree.BackColor = System.Drawing.SystemColors.Info;
            this.tvFidersTree.CheckedNodes = ((System.Collections.Hashtable)(resources.GetObject("tvFidersTree.CheckedNodes")));
            this.tvFidersTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFidersTree.HideSelection = false;
            this.tvFidersTree.Indent = 27;
            this.tvFidersTree.ItemHeight = 24;
            this.tvFidersTree.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.tvFidersTree.Location = new System.Drawing.Point(0, 158);
            this.tvFidersTree.Name = "tvFidersTree";
            this.tvFidersTree.SelNodes = ((System.Collections.Hashtable)(resources.GetObject("tvFidersTree.SelNodes")));
            this.tvFidersTree.Size = new System.Drawing.Size(237, 436);
            this.tvFidersTree.TabIndex = 21;
            this.tvFidersTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFidersTree_AfterSelect);
            // 
            // trfFiders
            // 
            this.trfFiders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfFiders.Collapsed = true;
            this.trfFiders.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfFiders.Location = new System.Drawing.Point(0, 135);
            this.trfFiders.Name = "trfFiders";
            this.trfFiders.Size = new System.Drawing.Size(237, 23);
            this.trfFiders.TabIndex = 20;
            this.trfFiders.Tree = this.tvFidersTree;
            // 
            // schemeSelect
            // 
            this.schemeSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.schemeSelect.Collapsed = false;
            this.schemeSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.schemeSelect.Location = new System.Drawing.Point(0, 83);
            this.schemeSelect.Name = "schemeSelect";
            this.schemeSelect.SelectedIndex = -1;
            this.schemeSelect.SelectedValue = 0;
            this.schemeSelect.Size = new System.Drawing.Size(237, 52);
            this.schemeSelect.TabIndex = 19;
            this.schemeSelect.CbbChangeIndexEvent += new System.EventHandler(this.schemeSelect_CbbChangeIndexEvent);
            // 
            // resSelect
            // 
            this.resSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resSelect.Collapsed = false;
            this.resSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.resSelect.Location = new System.Drawing.Point(0, 31);
            this.resSelect.Name = "resSelect";
            this.resSelect.SelectedValue = 0;
            this.resSelect.Size = new System.Drawing.Size(237, 52);
            this.resSelect.TabIndex = 18;
            this.resSelect.Visible = false;
            this.resSelect.CbbChangeIndexEvent += new System.EventHandler(this.resSelect_CbbChangeIndexEvent);
            // 
            // kryptonHeaderGroup4
            // 
            this.kryptonHeaderGroup4.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup5});
            this.kryptonHeaderGroup4.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeaderGroup4.HeaderVisiblePrimary = false;
            this.kryptonHeaderGroup4.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup4.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup4.Name = "kryptonHeaderGroup4";
            // 
            // kryptonHeaderGroup4.Panel
            // 
            this.kryptonHeaderGroup4.Panel.Controls.Add(this.kryptonPanel10);
            this.kryptonHeaderGroup4.Size = new System.Drawing.Size(237, 31);
            this.kryptonHeaderGroup4.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonHeaderGroup4.TabIndex = 15;
            this.kryptonHeaderGroup4.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup4.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup5
            // 
            this.buttonSpecHeaderGroup5.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup5.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel10
            // 
            this.kryptonPanel10.Controls.Add(this.sortBtn);
            this.kryptonPanel10.Controls.Add(this.btnFinder);
            this.kryptonPanel10.Controls.Add(this.btnTree);
            this.kryptonPanel10.Controls.Add(this.btnRes);
            this.kryptonPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel10.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel10.Name = "kryptonPanel10";
            this.kryptonPanel10.Padding = new System.Windows.Forms.Padding(1, 2, 3, 2);
            this.kryptonPanel10.Size = new System.Drawing.Size(235, 29);
            this.kryptonPanel10.TabIndex = 0;
            // 
            // sortBtn
            // 
            this.sortBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.sortBtn.Location = new System.Drawing.Point(204, 2);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.Size = new System.Drawing.Size(28, 25);
            this.sortBtn.SortOrder = ARM.Common.TreeSortOrder.Number;
            this.sortBtn.TabIndex = 5;
            this.sortBtn.BtnSortClickEvent += new System.EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // btnFinder
            // 
            this.btnFinder.Checked = true;
            this.btnFinder.Location = new System.Drawing.Point(71, 2);
            this.btnFinder.Name = "btnFinder";
            this.btnFinder.Size = new System.Drawing.Size(28, 25);
            this.btnFinder.TabIndex = 2;
            this.btnFinder.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnFinder.Values.Image")));
            this.btnFinder.Values.Text = " ";
            this.btnFinder.CheckedChanged += new System.EventHandler(this.btnFinder_CheckedChanged);
            // 
            // btnTree
            // 
            this.btnTree.Checked = true;
            this.btnTree.Location = new System.Drawing.Point(38, 2);
            this.btnTree.Name = "btnTree";
            this.btnTree.Size = new System.Drawing.Size(28, 25);
            this.btnTree.TabIndex = 1;
            this.btnTree.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnTree.Values.Image")));
            this.btnTree.Values.Text = " ";
            this.btnTree.CheckedChanged += new System.EventHandler(this.btnTree_CheckedChanged);
            // 
            // btnRes
            // 
            this.btnRes.Checked = true;
            this.btnRes.Location = new System.Drawing.Point(5, 2);
            this.btnRes.Name = "btnRes";
            this.btnRes.Size = new System.Drawing.Size(28, 25);
            this.btnRes.TabIndex = 0;
            this.btnRes.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnRes.Values.Image")));
            this.btnRes.Values.Text = " ";
            this.btnRes.CheckedChanged += new System.EventHandler(this.btnRes_CheckedChanged);
            // 
            // tabTreeGroup
            // 
            this.tabTreeGroup.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabTreeGroup.Controls.Add(this.tvGroupsTree);
            this.tabTreeGroup.Controls.Add(this.trfGroups);
            this.tabTreeGroup.Flags = 65534;
            this.tabTreeGroup.LastVisibleSet = true;
            this.tabTreeGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tabTreeGroup.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabTreeGroup.Name = "tabTreeGroup";
            this.tabTreeGroup.Size = new System.Drawing.Size(237, 594);
            this.tabTreeGroup.Text = "Группы";
            this.tabTreeGroup.ToolTipTitle = "Page ToolTip";
            this.tabTreeGroup.UniqueName = "514210858CB04EE6CD8BF80E856D327C";
            // 
            // tvGroupsTree
            // 
            this.tvGroupsTree.AllowRubberbandSelect = false;
            this.tvGroupsTree.BackColor = System.Drawing.SystemColors.Info;
            this.tvGroupsTree.CheckedNodes = ((System.Collections.Hashtable)(resources.GetObject("tvGroupsTree.CheckedNodes")));
            this.tvGroupsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGroupsTree.HideSelection = false;
            this.tvGroupsTree.Indent = 27;
            this.tvGroupsTree.ItemHeight = 24;
            this.tvGroupsTree.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.tvGroupsTree.Location = new System.Drawing.Point(0, 23);
            this.tvGroupsTree.Name = "tvGroupsTree";
            this.tvGroupsTree.SelNodes = ((System.Collections.Hashtable)(resources.GetObject("tvGroupsTree.SelNodes")));
            this.tvGroupsTree.Size = new System.Drawing.Size(237, 571);
            this.tvGroupsTree.TabIndex = 18;
            this.tvGroupsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGroupsTree_AfterSelect);
            // 
            // trfGroups
            // 
            this.trfGroups.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfGroups.Collapsed = true;
            this.trfGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfGroups.Location = new System.Drawing.Point(0, 0);
            this.trfGroups.Name = "trfGroups";
            this.trfGroups.Size = new System.Drawing.Size(237, 23);
            this.trfGroups.TabIndex = 17;
            this.trfGroups.Tree = this.tvGroupsTree;
            // 
            // TC
            // 
            this.TC.AllowPageReorder = false;
            this.TC.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Name = "TC";
            this.TC.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabLimitPM1,
            this.tabLimitPM2,
            this.tabAnalize});
            this.TC.SelectedIndex = 0;
            this.TC.Size = new System.Drawing.Size(1012, 599);
            this.TC.TabIndex = 10;
            this.TC.SelectedPageChanged += new System.EventHandler(this.TC_SelectedIndexChanged);
            // 
            // tabLimitPM1
            // 
            this.tabLimitPM1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabLimitPM1.Controls.Add(this.panLimitPM1);
            this.tabLimitPM1.Flags = 65534;
            this.tabLimitPM1.LastVisibleSet = true;
            this.tabLimitPM1.Margin = new System.Windows.Forms.Padding(0);
            this.tabLimitPM1.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabLimitPM1.Name = "tabLimitPM1";
            this.tabLimitPM1.Size = new System.Drawing.Size(1010, 572);
            this.tabLimitPM1.Text = "Лимиты мощности";
            this.tabLimitPM1.ToolTipTitle = "Page ToolTip";
            this.tabLimitPM1.UniqueName = "58F78EB08D0F47E9CCB45E69556FB984";
            // 
            // panLimitPM1
            // 
            this.panLimitPM1.Controls.Add(this.grdLimitsEx);
            this.panLimitPM1.Controls.Add(this.panFilters);
            this.panLimitPM1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLimitPM1.Location = new System.Drawing.Point(0, 0);
            this.panLimitPM1.Name = "panLimitPM1";
            this.panLimitPM1.Size = new System.Drawing.Size(1010, 572);
            this.panLimitPM1.TabIndex = 7;
            // 
            // grdLimitsEx
            // 
            this.grdLimitsEx.AllowUserToAddRows = false;
            this.grdLimitsEx.AllowUserToDeleteRows = false;
            this.grdLimitsEx.AllowUserToResizeRows = false;
            this.grdLimitsEx.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdLimitsEx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIdEx,
            this.colPathEx,
            this.colNameEx,
            this.colIEC,
            this.ColDR,
            this.colDateEx,
            this.colZoneSutEx,
            this.colTmsEx,
            this.colRealValEx,
            this.colLimitEx,
            this.colPercentEx,
            this.colDiffEx});
            this.grdLimitsEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLimitsEx.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdLimitsEx.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlList;
            this.grdLimitsEx.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitsEx.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitsEx.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitsEx.Location = new System.Drawing.Point(0, 54);
            this.grdLimitsEx.Name = "grdLimitsEx";
            this.grdLimitsEx.ReadOnly = true;
            this.grdLimitsEx.RowHeadersWidth = 15;
            this.grdLimitsEx.RowTemplate.Height = 24;
            this.grdLimitsEx.Size = new System.Drawing.Size(1010, 518);
            this.grdLimitsEx.TabIndex = 6;
            this.grdLimitsEx.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdLimitsEx_CellFormatting);
            // 
            // colIdEx
            // 
            this.colIdEx.DataPropertyName = "id";
            this.colIdEx.HeaderText = "colIdEx";
            this.colIdEx.Name = "colIdEx";
            this.colIdEx.ReadOnly = true;
            this.colIdEx.Visible = false;
            // 
            // colPathEx
            // 
            this.colPathEx.DataPropertyName = "path";
            this.colPathEx.HeaderText = "Расположение";
            this.colPathEx.Name = "colPathEx";
            this.colPathEx.ReadOnly = true;
            // 
            // colNameEx
            // 
            this.colNameEx.DataPropertyName = "nameobj";
            this.colNameEx.HeaderText = "Название";
            this.colNameEx.Name = "colNameEx";
            this.colNameEx.ReadOnly = true;
            // 
            // colIEC
            // 
            this.colIEC.DataPropertyName = "eiccode";
            this.colIEC.HeaderText = "IEC";
            this.colIEC.Name = "colIEC";
            this.colIEC.ReadOnly = true;
            // 
            // ColDR
            // 
            this.ColDR.DataPropertyName = "dr";
            this.ColDR.HeaderText = "DR";
            this.ColDR.Name = "ColDR";
            this.ColDR.ReadOnly = true;
            this.ColDR.Width = 80;
            // 
            // colDateEx
            // 
            this.colDateEx.DataPropertyName = "dts";
            this.colDateEx.HeaderText = Properties.CommonResource.cDate;
            this.colDateEx.Name = "colDateEx";
            this.colDateEx.ReadOnly = true;
            // 
            // colZoneSutEx
            // 
            this.colZoneSutEx.DataPropertyName = "namezone";
            this.colZoneSutEx.HeaderText = "Зона суток";
            this.colZoneSutEx.Name = "colZoneSutEx";
            this.colZoneSutEx.ReadOnly = true;
            // 
            // colTmsEx
            // 
            this.colTmsEx.DataPropertyName = "tms";
            this.colTmsEx.HeaderText = "Получасовка";
            this.colTmsEx.Name = "colTmsEx";
            this.colTmsEx.ReadOnly = true;
            // 
            // colRealValEx
            // 
            this.colRealValEx.DataPropertyName = "real_val";
            this.colRealValEx.HeaderText = "Значение";
            this.colRealValEx.Name = "colRealValEx";
            this.colRealValEx.ReadOnly = true;
            // 
            // colLimitEx
            // 
            this.colLimitEx.DataPropertyName = "val";
            this.colLimitEx.HeaderText = "Лимит";
            this.colLimitEx.Name = "colLimitEx";
            this.colLimitEx.ReadOnly = true;
            // 
            // colPercentEx
            // 
            this.colPercentEx.DataPropertyName = "val_percent";
            this.colPercentEx.HeaderText = "Приближение";
            this.colPercentEx.Name = "colPercentEx";
            this.colPercentEx.ReadOnly = true;
            // 
            // colDiffEx
            // 
            this.colDiffEx.DataPropertyName = "diff";
            this.colDiffEx.HeaderText = "Превышение";
            this.colDiffEx.Name = "colDiffEx";
            this.colDiffEx.ReadOnly = true;
            // 
            // panFilters
            // 
            this.panFilters.AutoScroll = true;
            this.panFilters.Controls.Add(this.panRefreshEx);
            this.panFilters.Controls.Add(this.panLim);
            this.panFilters.Controls.Add(this.panLimitPercent);
            this.panFilters.Controls.Add(this.panDtEnd);
            this.panFilters.Controls.Add(this.panDtBegin);
            this.panFilters.Controls.Add(this.panZones);
            this.panFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFilters.Location = new System.Drawing.Point(0, 0);
            this.panFilters.Name = "panFilters";
            this.panFilters.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panFilters.Size = new System.Drawing.Size(1010, 54);
            this.panFilters.TabIndex = 7;
            // 
            // panRefreshEx
            // 
            this.panRefreshEx.Controls.Add(this.btnRefreshEx);
            this.panRefreshEx.Dock = System.Windows.Forms.DockStyle.Left;
            this.panRefreshEx.Location = new System.Drawing.Point(732, 0);
            this.panRefreshEx.Name = "panRefreshEx";
            this.panRefreshEx.Padding = new System.Windows.Forms.Padding(3, 5, 2, 5);
            this.panRefreshEx.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panRefreshEx.Size = new System.Drawing.Size(100, 54);
            this.panRefreshEx.TabIndex = 64;
            // 
            // btnRefreshEx
            // 
            this.btnRefreshEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRefreshEx.Location = new System.Drawing.Point(3, 5);
            this.btnRefreshEx.Name = "btnRefreshEx";
            this.btnRefreshEx.Size = new System.Drawing.Size(95, 44);
            this.btnRefreshEx.TabIndex = 17;
            this.btnRefreshEx.Values.Text = "Обновить";
            this.btnRefreshEx.Click += new System.EventHandler(this.btnRefreshEx_Click);
            // 
            // panLim
            // 
            this.panLim.Controls.Add(this.cbChooseTypyCh);
            this.panLim.Controls.Add(this.cbMax);
            this.panLim.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLim.Location = new System.Drawing.Point(602, 0);
            this.panLim.Name = "panLim";
            this.panLim.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panLim.Size = new System.Drawing.Size(130, 54);
            this.panLim.TabIndex = 84;
            this.panLim.Tag = "6";
            // 
            // cbChooseTypyCh
            // 
            this.cbChooseTypyCh.Location = new System.Drawing.Point(2, 28);
            this.cbChooseTypyCh.Name = "cbChooseTypyCh";
            this.cbChooseTypyCh.Size = new System.Drawing.Size(134, 20);
            this.cbChooseTypyCh.TabIndex = 2;
            this.cbChooseTypyCh.Values.ExtraText = " ";
            this.cbChooseTypyCh.Values.Text = "По каналам A+, A-";
            // 
            // cbMax
            // 
            this.cbMax.Location = new System.Drawing.Point(3, 6);
            this.cbMax.Name = "cbMax";
            this.cbMax.Size = new System.Drawing.Size(97, 20);
            this.cbMax.TabIndex = 1;
            this.cbMax.Values.ExtraText = " ";
            this.cbMax.Values.Text = "Максимумы";
            // 
            // panLimitPercent
            // 
            this.panLimitPercent.Controls.Add(this.nudLimitPercent);
            this.panLimitPercent.Controls.Add(this.lblLimitPercent);
            this.panLimitPercent.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLimitPercent.Location = new System.Drawing.Point(479, 0);
            this.panLimitPercent.Name = "panLimitPercent";
            this.panLimitPercent.Padding = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panLimitPercent.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panLimitPercent.Size = new System.Drawing.Size(123, 54);
            this.panLimitPercent.TabIndex = 63;
            // 
            // nudLimitPercent
            // 
            this.nudLimitPercent.Location = new System.Drawing.Point(3, 26);
            this.nudLimitPercent.Name = "nudLimitPercent";
            this.nudLimitPercent.Size = new System.Drawing.Size(114, 22);
            this.nudLimitPercent.TabIndex = 16;
            this.nudLimitPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLimitPercent.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLimitPercent.ValueChanged += new System.EventHandler(this.nudLimitPercent_ValueChanged);
            // 
            // lblLimitPercent
            // 
            this.lblLimitPercent.Location = new System.Drawing.Point(4, 5);
            this.lblLimitPercent.Name = "lblLimitPercent";
            this.lblLimitPercent.Size = new System.Drawing.Size(107, 20);
            this.lblLimitPercent.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblLimitPercent.TabIndex = 12;
            this.lblLimitPercent.Values.Text = "Приближение, %";
            // 
            // panDtEnd
            // 
            this.panDtEnd.Controls.Add(this.btnDtEndDelMonthEx);
            this.panDtEnd.Controls.Add(this.dtEndEx);
            this.panDtEnd.Controls.Add(this.btnDtEndAddMonthEx);
            this.panDtEnd.Controls.Add(this.btnDtEndAddDayEx);
            this.panDtEnd.Controls.Add(this.btnDtEndDelDayEx);
            this.panDtEnd.Controls.Add(this.labdtSut2);
            this.panDtEnd.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDtEnd.Location = new System.Drawing.Point(309, 0);
            this.panDtEnd.Name = "panDtEnd";
            this.panDtEnd.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panDtEnd.Size = new System.Drawing.Size(170, 54);
            this.panDtEnd.TabIndex = 61;
            // 
            // btnDtEndDelMonthEx
            // 
            this.btnDtEndDelMonthEx.DateControl = this.dtEndEx;
            this.btnDtEndDelMonthEx.DateOperation = PelleLia.DateOper.DelMonths;
            this.btnDtEndDelMonthEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndDelMonthEx.Location = new System.Drawing.Point(61, 26);
            this.btnDtEndDelMonthEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndDelMonthEx.Name = "btnDtEndDelMonthEx";
            this.btnDtEndDelMonthEx.Size = new System.Drawing.Size(24, 15);
            this.btnDtEndDelMonthEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndDelMonthEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndDelMonthEx.TabIndex = 54;
            this.btnDtEndDelMonthEx.Values.Text = "-M";
            // 
            // dtEndEx
            // 
            this.dtEndEx.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtEndEx.CalendarTodayText = "Сегодня:";
            this.dtEndEx.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEndEx.Location = new System.Drawing.Point(61, 4);
            this.dtEndEx.Name = "dtEndEx";
            this.dtEndEx.Size = new System.Drawing.Size(103, 21);
            this.dtEndEx.TabIndex = 58;
            this.dtEndEx.ValueChanged += new System.EventHandler(this.dtEnd_ValueChanged);
            // 
            // btnDtEndAddMonthEx
            // 
            this.btnDtEndAddMonthEx.DateControl = this.dtEndEx;
            this.btnDtEndAddMonthEx.DateOperation = PelleLia.DateOper.AddMonth;
            this.btnDtEndAddMonthEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndAddMonthEx.Location = new System.Drawing.Point(139, 26);
            this.btnDtEndAddMonthEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndAddMonthEx.Name = "btnDtEndAddMonthEx";
            this.btnDtEndAddMonthEx.Size = new System.Drawing.Size(25, 15);
            this.btnDtEndAddMonthEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndAddMonthEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndAddMonthEx.TabIndex = 57;
            this.btnDtEndAddMonthEx.Values.Text = "+M";
            // 
            // btnDtEndAddDayEx
            // 
            this.btnDtEndAddDayEx.DateControl = this.dtEndEx;
            this.btnDtEndAddDayEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndAddDayEx.Location = new System.Drawing.Point(113, 26);
            this.btnDtEndAddDayEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndAddDayEx.Name = "btnDtEndAddDayEx";
            this.btnDtEndAddDayEx.Size = new System.Drawing.Size(24, 15);
            this.btnDtEndAddDayEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndAddDayEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndAddDayEx.TabIndex = 56;
            this.btnDtEndAddDayEx.Values.Text = "+1";
            // 
            // btnDtEndDelDayEx
            // 
            this.btnDtEndDelDayEx.DateControl = this.dtEndEx;
            this.btnDtEndDelDayEx.DateOperation = PelleLia.DateOper.DelDay;
            this.btnDtEndDelDayEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndDelDayEx.Location = new System.Drawing.Point(87, 26);
            this.btnDtEndDelDayEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndDelDayEx.Name = "btnDtEndDelDayEx";
            this.btnDtEndDelDayEx.Size = new System.Drawing.Size(24, 15);
            this.btnDtEndDelDayEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndDelDayEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndDelDayEx.TabIndex = 55;
            this.btnDtEndDelDayEx.Values.Text = "-1";
            // 
            // labdtSut2
            // 
            this.labdtSut2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labdtSut2.Location = new System.Drawing.Point(0, 0);
            this.labdtSut2.Name = "labdtSut2";
            this.labdtSut2.Size = new System.Drawing.Size(59, 54);
            this.labdtSut2.TabIndex = 59;
            this.labdtSut2.Values.Text = Properties.CommonResource.lblPeriodEnd;
            // 
            // panDtBegin
            // 
            this.panDtBegin.Controls.Add(this.btnDtBeginDelMonthEx);
            this.panDtBegin.Controls.Add(this.dtBeginEx);
            this.panDtBegin.Controls.Add(this.btnDtBeginAddMonthEx);
            this.panDtBegin.Controls.Add(this.btnDtBeginAddDayEx);
            this.panDtBegin.Controls.Add(this.btnDtBeginDelDayEx);
            this.panDtBegin.Controls.Add(this.lblPeriodStart);
            this.panDtBegin.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDtBegin.Location = new System.Drawing.Point(139, 0);
            this.panDtBegin.Name = "panDtBegin";
            this.panDtBegin.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panDtBegin.Size = new System.Drawing.Size(170, 54);
            this.panDtBegin.TabIndex = 60;
            // 
            // btnDtBeginDelMonthEx
            // 
            this.btnDtBeginDelMonthEx.DateControl = this.dtBeginEx;
            this.btnDtBeginDelMonthEx.DateOperation = PelleLia.DateOper.DelMonths;
            this.btnDtBeginDelMonthEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginDelMonthEx.Location = new System.Drawing.Point(61, 26);
            this.btnDtBeginDelMonthEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginDelMonthEx.Name = "btnDtBeginDelMonthEx";
            this.btnDtBeginDelMonthEx.Size = new System.Drawing.Size(24, 15);
            this.btnDtBeginDelMonthEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginDelMonthEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginDelMonthEx.TabIndex = 54;
            this.btnDtBeginDelMonthEx.Values.Text = "-M";
            // 
            // dtBeginEx
            // 
            this.dtBeginEx.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtBeginEx.CalendarTodayText = "Сегодня:";
            this.dtBeginEx.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBeginEx.Location = new System.Drawing.Point(61, 4);
            this.dtBeginEx.Name = "dtBeginEx";
            this.dtBeginEx.Size = new System.Drawing.Size(103, 21);
            this.dtBeginEx.TabIndex = 58;
            this.dtBeginEx.ValueChanged += new System.EventHandler(this.dtBegin_ValueChanged);
            // 
            // btnDtBeginAddMonthEx
            // 
            this.btnDtBeginAddMonthEx.DateControl = this.dtBeginEx;
            this.btnDtBeginAddMonthEx.DateOperation = PelleLia.DateOper.AddMonth;
            this.btnDtBeginAddMonthEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginAddMonthEx.Location = new System.Drawing.Point(139, 26);
            this.btnDtBeginAddMonthEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginAddMonthEx.Name = "btnDtBeginAddMonthEx";
            this.btnDtBeginAddMonthEx.Size = new System.Drawing.Size(25, 15);
            this.btnDtBeginAddMonthEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginAddMonthEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginAddMonthEx.TabIndex = 57;
            this.btnDtBeginAddMonthEx.Values.Text = "+M";
            // 
            // btnDtBeginAddDayEx
            // 
            this.btnDtBeginAddDayEx.DateControl = this.dtBeginEx;
            this.btnDtBeginAddDayEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginAddDayEx.Location = new System.Drawing.Point(113, 26);
            this.btnDtBeginAddDayEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginAddDayEx.Name = "btnDtBeginAddDayEx";
            this.btnDtBeginAddDayEx.Size = new System.Drawing.Size(24, 15);
            this.btnDtBeginAddDayEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginAddDayEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginAddDayEx.TabIndex = 56;
            this.btnDtBeginAddDayEx.Values.Text = "+1";
            // 
            // btnDtBeginDelDayEx
            // 
            this.btnDtBeginDelDayEx.DateControl = this.dtBeginEx;
            this.btnDtBeginDelDayEx.DateOperation = PelleLia.DateOper.DelDay;
            this.btnDtBeginDelDayEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginDelDayEx.Location = new System.Drawing.Point(87, 26);
            this.btnDtBeginDelDayEx.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginDelDayEx.Name = "btnDtBeginDelDayEx";
            this.btnDtBeginDelDayEx.Size = new System.Drawing.Size(24, 15);
            this.btnDtBeginDelDayEx.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginDelDayEx.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginDelDayEx.TabIndex = 55;
            this.btnDtBeginDelDayEx.Values.Text = "-1";
            // 
            // lblPeriodStart
            // 
            this.lblPeriodStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPeriodStart.Location = new System.Drawing.Point(0, 0);
            this.lblPeriodStart.Name = "lblPeriodStart";
            this.lblPeriodStart.Size = new System.Drawing.Size(59, 54);
            this.lblPeriodStart.TabIndex = 60;
            this.lblPeriodStart.Values.Text = Properties.CommonResource.lblPeriodStart;
            // 
            // panZones
            // 
            this.panZones.Controls.Add(this.cbbZonesKinds);
            this.panZones.Controls.Add(this.lblZonesKinds);
            this.panZones.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZones.Location = new System.Drawing.Point(0, 0);
            this.panZones.Name = "panZones";
            this.panZones.Padding = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panZones.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panZones.Size = new System.Drawing.Size(139, 54);
            this.panZones.TabIndex = 62;
            // 
            // cbbZonesKinds
            // 
            this.cbbZonesKinds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbZonesKinds.DropDownWidth = 108;
            this.cbbZonesKinds.Location = new System.Drawing.Point(3, 26);
            this.cbbZonesKinds.Name = "cbbZonesKinds";
            this.cbbZonesKinds.Size = new System.Drawing.Size(133, 21);
            this.cbbZonesKinds.TabIndex = 31;
            this.cbbZonesKinds.SelectedValueChanged += new System.EventHandler(this.cbbZonesKinds_SelectedIndexChanged);
            // 
            // lblZonesKinds
            // 
            this.lblZonesKinds.Location = new System.Drawing.Point(4, 5);
            this.lblZonesKinds.Name = "lblZonesKinds";
            this.lblZonesKinds.Size = new System.Drawing.Size(74, 20);
            this.lblZonesKinds.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblZonesKinds.TabIndex = 12;
            this.lblZonesKinds.Values.Text = "Зоны суток";
            // 
            // tabLimitPM2
            // 
            this.tabLimitPM2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabLimitPM2.Controls.Add(this.panLimitPm2);
            this.tabLimitPM2.Flags = 65534;
            this.tabLimitPM2.LastVisibleSet = true;
            this.tabLimitPM2.Margin = new System.Windows.Forms.Padding(0);
            this.tabLimitPM2.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabLimitPM2.Name = "tabLimitPM2";
            this.tabLimitPM2.Size = new System.Drawing.Size(1010, 572);
            this.tabLimitPM2.Text = "Лимиты потребления";
            this.tabLimitPM2.ToolTipTitle = "Page ToolTip";
            this.tabLimitPM2.UniqueName = "94FC4D2FFD4D487CD8B6183EBAA7CC2E";
            // 
            // panLimitPm2
            // 
            this.panLimitPm2.Controls.Add(this.tcPM2);
            this.panLimitPm2.Controls.Add(this.panFiltersPM2);
            this.panLimitPm2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLimitPm2.Location = new System.Drawing.Point(0, 0);
            this.panLimitPm2.Margin = new System.Windows.Forms.Padding(0);
            this.panLimitPm2.Name = "panLimitPm2";
            this.panLimitPm2.Size = new System.Drawing.Size(1010, 572);
            this.panLimitPm2.TabIndex = 8;
            // 
            // tcPM2
            // 
            this.tcPM2.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcPM2.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcPM2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPM2.Location = new System.Drawing.Point(0, 54);
            this.tcPM2.Margin = new System.Windows.Forms.Padding(0);
            this.tcPM2.Name = "tcPM2";
            this.tcPM2.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabPotrTxt,
            this.tabPotrGr});
            this.tcPM2.SelectedIndex = 0;
            this.tcPM2.Size = new System.Drawing.Size(1010, 518);
            this.tcPM2.TabIndex = 8;
            this.tcPM2.SelectedPageChanged += new System.EventHandler(this.tcPM2_SelectedIndexChanged);
            // 
            // tabPotrTxt
            // 
            this.tabPotrTxt.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPotrTxt.Controls.Add(this.grdLimitPM2);
            this.tabPotrTxt.Flags = 65534;
            this.tabPotrTxt.LastVisibleSet = true;
            this.tabPotrTxt.Margin = new System.Windows.Forms.Padding(0);
            this.tabPotrTxt.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPotrTxt.Name = "tabPotrTxt";
            this.tabPotrTxt.Size = new System.Drawing.Size(1008, 491);
            this.tabPotrTxt.Text = "Текстовый режим";
            this.tabPotrTxt.ToolTipTitle = "Page ToolTip";
            this.tabPotrTxt.UniqueName = "A5F590658DD54C60A5AB1BE5CBAF503E";
            // 
            // grdLimitPM2
            // 
            this.grdLimitPM2.AllowUserToAddRows = false;
            this.grdLimitPM2.AllowUserToDeleteRows = false;
            this.grdLimitPM2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdLimitPM2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPM2Id,
            this.colPM2Path,
            this.colPM2Name,
            this.colPM2Zone,
            this.colPM2val,
            this.colPM2Limit,
            this.colPM2percent,
            this.colPM2Diff});
            this.grdLimitPM2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLimitPM2.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdLimitPM2.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlList;
            this.grdLimitPM2.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitPM2.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitPM2.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitPM2.Location = new System.Drawing.Point(0, 0);
            this.grdLimitPM2.Margin = new System.Windows.Forms.Padding(0);
            this.grdLimitPM2.Name = "grdLimitPM2";
            this.grdLimitPM2.ReadOnly = true;
            this.grdLimitPM2.RowHeadersWidth = 15;
            this.grdLimitPM2.RowTemplate.Height = 24;
            this.grdLimitPM2.Size = new System.Drawing.Size(1008, 491);
            this.grdLimitPM2.TabIndex = 6;
            this.grdLimitPM2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdLimitPM2_CellFormatting);
            // 
            // colPM2Id
            // 
            this.colPM2Id.DataPropertyName = "id";
            this.colPM2Id.HeaderText = "ИД";
            this.colPM2Id.Name = "colPM2Id";
            this.colPM2Id.ReadOnly = true;
            this.colPM2Id.Visible = false;
            // 
            // colPM2Path
            // 
            this.colPM2Path.DataPropertyName = "path";
            this.colPM2Path.HeaderText = "Путь";
            this.colPM2Path.Name = "colPM2Path";
            this.colPM2Path.ReadOnly = true;
            // 
            // colPM2Name
            // 
            this.colPM2Name.DataPropertyName = "nameobj";
            this.colPM2Name.HeaderText = "Название";
            this.colPM2Name.Name = "colPM2Name";
            this.colPM2Name.ReadOnly = true;
            // 
            // colPM2Zone
            // 
            this.colPM2Zone.DataPropertyName = "namezone";
            this.colPM2Zone.HeaderText = "Зона суток";
            this.colPM2Zone.Name = "colPM2Zone";
            this.colPM2Zone.ReadOnly = true;
            // 
            // colPM2val
            // 
            this.colPM2val.DataPropertyName = "real_val";
            this.colPM2val.HeaderText = "Потребление";
            this.colPM2val.Name = "colPM2val";
            this.colPM2val.ReadOnly = true;
            // 
            // colPM2Limit
            // 
            this.colPM2Limit.DataPropertyName = "val";
            this.colPM2Limit.HeaderText = "Лимит";
            this.colPM2Limit.Name = "colPM2Limit";
            this.colPM2Limit.ReadOnly = true;
            // 
            // colPM2percent
            // 
            this.colPM2percent.DataPropertyName = "val_percent";
            this.colPM2percent.HeaderText = "Приближение";
            this.colPM2percent.Name = "colPM2percent";
            this.colPM2percent.ReadOnly = true;
            // 
            // colPM2Diff
            // 
            this.colPM2Diff.DataPropertyName = "diff";
            this.colPM2Diff.HeaderText = "Превышение";
            this.colPM2Diff.Name = "colPM2Diff";
            this.colPM2Diff.ReadOnly = true;
            // 
            // tabPotrGr
            // 
            this.tabPotrGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPotrGr.Controls.Add(this.zedPM2);
            this.tabPotrGr.Controls.Add(this.toolGrp);
            this.tabPotrGr.Flags = 65534;
            this.tabPotrGr.LastVisibleSet = true;
            this.tabPotrGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabPotrGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPotrGr.Name = "tabPotrGr";
            this.tabPotrGr.Size = new System.Drawing.Size(996, 490);
            this.tabPotrGr.Text = "Графический режим";
            this.tabPotrGr.ToolTipTitle = "Page ToolTip";
            this.tabPotrGr.UniqueName = "0F9DF8FCE6AA40D94F81B5128C221CE2";
            // 
            // zedPM2
            // 
            this.zedPM2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedPM2.IsShowPointValues = true;
            this.zedPM2.Location = new System.Drawing.Point(0, 0);
            this.zedPM2.Margin = new System.Windows.Forms.Padding(4);
            this.zedPM2.Name = "zedPM2";
            this.zedPM2.PointDateFormat = "G";
            this.zedPM2.PointValueFormat = "g";
            this.zedPM2.ScrollGrace = 0D;
            this.zedPM2.ScrollMaxX = 0D;
            this.zedPM2.ScrollMaxY = 0D;
            this.zedPM2.ScrollMaxY2 = 0D;
            this.zedPM2.ScrollMinX = 0D;
            this.zedPM2.ScrollMinY = 0D;
            this.zedPM2.ScrollMinY2 = 0D;
            this.zedPM2.Size = new System.Drawing.Size(996, 490);
            this.zedPM2.TabIndex = 7;
            // 
            // toolGrp
            // 
            this.toolGrp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolGrp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolGrp.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolGrp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btLineIncreasePotr,
            this.btLineDecreasePotr,
            this.tsbLegend,
            this.chbNodes,
            this.toolStripSeparator5,
            this.cbbGraphZones});
            this.toolGrp.Location = new System.Drawing.Point(3, 459);
            this.toolGrp.Name = "toolGrp";
            this.toolGrp.Size = new System.Drawing.Size(990, 31);
            this.toolGrp.TabIndex = 8;
            this.toolGrp.Text = "ToolStrip";
            this.toolGrp.Visible = false;
            // 
            // btLineIncreasePotr
            // 
            this.btLineIncreasePotr.AutoSize = false;
            this.btLineIncreasePotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineIncreasePotr.Image = global::ARM.Properties.Resources.edit_add;
            this.btLineIncreasePotr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineIncreasePotr.Name = "btLineIncreasePotr";
            this.btLineIncreasePotr.Size = new System.Drawing.Size(28, 24);
            this.btLineIncreasePotr.Tag = "3.0";
            this.btLineIncreasePotr.Text = "toolStripButton7";
            this.btLineIncreasePotr.ToolTipText = "Увеличить толщину линий графика";
            this.btLineIncreasePotr.Click += new System.EventHandler(this.btLineIncrease_Click);
            // 
            // btLineDecreasePotr
            // 
            this.btLineDecreasePotr.AutoSize = false;
            this.btLineDecreasePotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineDecreasePotr.Image = global::ARM.Properties.Resources.edit_remove1;
            this.btLineDecreasePotr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineDecreasePotr.Name = "btLineDecreasePotr";
            this.btLineDecreasePotr.Size = new System.Drawing.Size(28, 24);
            this.btLineDecreasePotr.Text = "toolStripButton8";
            this.btLineDecreasePotr.ToolTipText = "Уменьшить толщину линий графика";
            this.btLineDecreasePotr.Click += new System.EventHandler(this.btLineDecrease_Click);
            // 
            // tsbLegend
            // 
            this.tsbLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLegend.Image = ((System.Drawing.Image)(resources.GetObject("tsbLegend.Image")));
            this.tsbLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLegend.Name = "tsbLegend";
            this.tsbLegend.Size = new System.Drawing.Size(28, 28);
            this.tsbLegend.Tag = "show";
            this.tsbLegend.Text = "tsbLegend";
            this.tsbLegend.ToolTipText = "Отключение легенды графика";
            this.tsbLegend.Click += new System.EventHandler(this.tsbLegend_Click);
            // 
            // chbNodes
            // 
            this.chbNodes.AutoSize = false;
            this.chbNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chbNodes.Image = global::ARM.Properties.Resources.favorites_32x32;
            this.chbNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chbNodes.Name = "chbNodes";
            this.chbNodes.Size = new System.Drawing.Size(28, 24);
            this.chbNodes.Text = "toolStripButton9";
            this.chbNodes.ToolTipText = Properties.CommonResource.cDisableNodeIcons;
            this.chbNodes.Click += new System.EventHandler(this.btCharsTriggerSut_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // cbbGraphZones
            // 
            this.cbbGraphZones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphZones.Name = "cbbGraphZones";
            this.cbbGraphZones.Size = new System.Drawing.Size(121, 31);
            this.cbbGraphZones.ToolTipText = "Зоны";
            this.cbbGraphZones.SelectedIndexChanged += new System.EventHandler(this.cbbGraphZones_SelectedIndexChanged);
            // 
            // panFiltersPM2
            // 
            this.panFiltersPM2.AutoScroll = true;
            this.panFiltersPM2.Controls.Add(this.panRefreshPM2);
            this.panFiltersPM2.Controls.Add(this.panLimitPercentPM2);
            this.panFiltersPM2.Controls.Add(this.panMonthPM2);
            this.panFiltersPM2.Controls.Add(this.panZonesKindsPM2);
            this.panFiltersPM2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFiltersPM2.Location = new System.Drawing.Point(0, 0);
            this.panFiltersPM2.Name = "panFiltersPM2";
            this.panFiltersPM2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panFiltersPM2.Size = new System.Drawing.Size(1010, 54);
            this.panFiltersPM2.TabIndex = 7;
            // 
            // panRefreshPM2
            // 
            this.panRefreshPM2.Controls.Add(this.btnRefreshPM2);
            this.panRefreshPM2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panRefreshPM2.Location = new System.Drawing.Point(401, 0);
            this.panRefreshPM2.Name = "panRefreshPM2";
            this.panRefreshPM2.Padding = new System.Windows.Forms.Padding(3, 5, 2, 5);
            this.panRefreshPM2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panRefreshPM2.Size = new System.Drawing.Size(100, 54);
            this.panRefreshPM2.TabIndex = 65;
            // 
            // btnRefreshPM2
            // 
            this.btnRefreshPM2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRefreshPM2.Location = new System.Drawing.Point(3, 5);
            this.btnRefreshPM2.Name = "btnRefreshPM2";
            this.btnRefreshPM2.Size = new System.Drawing.Size(95, 44);
            this.btnRefreshPM2.TabIndex = 17;
            this.btnRefreshPM2.Values.Text = "Обновить";
            this.btnRefreshPM2.Click += new System.EventHandler(this.btnRefreshPM2_Click);
            // 
            // panLimitPercentPM2
            // 
            this.panLimitPercentPM2.Controls.Add(this.nudLimitPercentPM2);
            this.panLimitPercentPM2.Controls.Add(this.lblLimitPercentPM2);
            this.panLimitPercentPM2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLimitPercentPM2.Location = new System.Drawing.Point(281, 0);
            this.panLimitPercentPM2.Name = "panLimitPercentPM2";
            this.panLimitPercentPM2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panLimitPercentPM2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panLimitPercentPM2.Size = new System.Drawing.Size(120, 54);
            this.panLimitPercentPM2.TabIndex = 64;
            // 
            // nudLimitPercentPM2
            // 
            this.nudLimitPercentPM2.Location = new System.Drawing.Point(3, 26);
            this.nudLimitPercentPM2.Name = "nudLimitPercentPM2";
            this.nudLimitPercentPM2.Size = new System.Drawing.Size(114, 22);
            this.nudLimitPercentPM2.TabIndex = 17;
            this.nudLimitPercentPM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudLimitPercentPM2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLimitPercentPM2.ValueChanged += new System.EventHandler(this.nudLimitPercentPM2_ValueChanged);
            // 
            // lblLimitPercentPM2
            // 
            this.lblLimitPercentPM2.Location = new System.Drawing.Point(3, 5);
            this.lblLimitPercentPM2.Name = "lblLimitPercentPM2";
            this.lblLimitPercentPM2.Size = new System.Drawing.Size(107, 20);
            this.lblLimitPercentPM2.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblLimitPercentPM2.TabIndex = 12;
            this.lblLimitPercentPM2.Values.Text = "Приближение, %";
            // 
            // panMonthPM2
            // 
            this.panMonthPM2.Controls.Add(this.dateChangeButton5);
            this.panMonthPM2.Controls.Add(this.lblMonthPM2);
            this.panMonthPM2.Controls.Add(this.dtMonthPM2);
            this.panMonthPM2.Controls.Add(this.dateChangeButton6);
            this.panMonthPM2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panMonthPM2.Location = new System.Drawing.Point(139, 0);
            this.panMonthPM2.Name = "panMonthPM2";
            this.panMonthPM2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panMonthPM2.Size = new System.Drawing.Size(142, 54);
            this.panMonthPM2.TabIndex = 60;
            // 
            // dateChangeButton5
            // 
            this.dateChangeButton5.DateControl = this.dtMonthPM2;
            this.dateChangeButton5.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton5.Location = new System.Drawing.Point(61, 26);
            this.dateChangeButton5.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton5.Name = "dateChangeButton5";
            this.dateChangeButton5.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton5.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton5.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton5.TabIndex = 54;
            this.dateChangeButton5.Values.Text = "-M";
            // 
            // dtMonthPM2
            // 
            this.dtMonthPM2.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtMonthPM2.CalendarTodayText = "Сегодня:";
            this.dtMonthPM2.CustomFormat = "MM.yyyy";
            this.dtMonthPM2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMonthPM2.Location = new System.Drawing.Point(61, 4);
            this.dtMonthPM2.Name = "dtMonthPM2";
            this.dtMonthPM2.Size = new System.Drawing.Size(74, 21);
            this.dtMonthPM2.TabIndex = 58;
            this.dtMonthPM2.ValueChanged += new System.EventHandler(this.dtMonthPM2_ValueChanged);
            // 
            // lblMonthPM2
            // 
            this.lblMonthPM2.Location = new System.Drawing.Point(8, 12);
            this.lblMonthPM2.Name = "lblMonthPM2";
            this.lblMonthPM2.Size = new System.Drawing.Size(47, 20);
            this.lblMonthPM2.TabIndex = 60;
            this.lblMonthPM2.Values.Text = "Месяц";
            // 
            // dateChangeButton6
            // 
            this.dateChangeButton6.DateControl = this.dtMonthPM2;
            this.dateChangeButton6.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton6.Location = new System.Drawing.Point(110, 26);
            this.dateChangeButton6.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton6.Name = "dateChangeButton6";
            this.dateChangeButton6.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton6.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton6.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton6.TabIndex = 57;
            this.dateChangeButton6.Values.Text = "+M";
            // 
            // panZonesKindsPM2
            // 
            this.panZonesKindsPM2.Controls.Add(this.cbbZonesKindsPM2);
            this.panZonesKindsPM2.Controls.Add(this.lblZonesKindsPM2);
            this.panZonesKindsPM2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZonesKindsPM2.Location = new System.Drawing.Point(0, 0);
            this.panZonesKindsPM2.Name = "panZonesKindsPM2";
            this.panZonesKindsPM2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panZonesKindsPM2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panZonesKindsPM2.Size = new System.Drawing.Size(139, 54);
            this.panZonesKindsPM2.TabIndex = 62;
            // 
            // cbbZonesKindsPM2
            // 
            this.cbbZonesKindsPM2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbZonesKindsPM2.DropDownWidth = 108;
            this.cbbZonesKindsPM2.Location = new System.Drawing.Point(3, 26);
            this.cbbZonesKindsPM2.Name = "cbbZonesKindsPM2";
            this.cbbZonesKindsPM2.Size = new System.Drawing.Size(133, 21);
            this.cbbZonesKindsPM2.TabIndex = 32;
            this.cbbZonesKindsPM2.SelectedIndexChanged += new System.EventHandler(this.cbbZonesKindsPM2_SelectedIndexChanged);
            // 
            // lblZonesKindsPM2
            // 
            this.lblZonesKindsPM2.Location = new System.Drawing.Point(3, 5);
            this.lblZonesKindsPM2.Name = "lblZonesKindsPM2";
            this.lblZonesKindsPM2.Size = new System.Drawing.Size(74, 20);
            this.lblZonesKindsPM2.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblZonesKindsPM2.TabIndex = 12;
            this.lblZonesKindsPM2.Values.Text = "Зоны суток";
            // 
            // tabAnalize
            // 
            this.tabAnalize.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabAnalize.Controls.Add(this.panAnalize);
            this.tabAnalize.Flags = 65534;
            this.tabAnalize.LastVisibleSet = true;
            this.tabAnalize.Margin = new System.Windows.Forms.Padding(0);
            this.tabAnalize.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabAnalize.Name = "tabAnalize";
            this.tabAnalize.Size = new System.Drawing.Size(1010, 572);
            this.tabAnalize.Text = "Анализ качества";
            this.tabAnalize.ToolTipTitle = "Page ToolTip";
            this.tabAnalize.UniqueName = "8B0396E0215C436FF59A830DD11A9A5C";
            // 
            // panAnalize
            // 
            this.panAnalize.Controls.Add(this.grdLimitsAn);
            this.panAnalize.Controls.Add(this.panFiltersAn);
            this.panAnalize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panAnalize.Location = new System.Drawing.Point(0, 0);
            this.panAnalize.Name = "panAnalize";
            this.panAnalize.Size = new System.Drawing.Size(1010, 572);
            this.panAnalize.TabIndex = 8;
            // 
            // grdLimitsAn
            // 
            this.grdLimitsAn.AllowUserToAddRows = false;
            this.grdLimitsAn.AllowUserToDeleteRows = false;
            this.grdLimitsAn.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdLimitsAn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIdAn,
            this.colPathAn,
            this.colNameAn,
            this.colDtAn,
            this.colParamNameAn,
            this.colValAn,
            this.colKuH,
            this.colKuL,
            this.colKiH,
            this.colKiL});
            this.grdLimitsAn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLimitsAn.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdLimitsAn.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlList;
            this.grdLimitsAn.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitsAn.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitsAn.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdLimitsAn.Location = new System.Drawing.Point(0, 54);
            this.grdLimitsAn.Name = "grdLimitsAn";
            this.grdLimitsAn.ReadOnly = true;
            this.grdLimitsAn.RowHeadersWidth = 15;
            this.grdLimitsAn.RowTemplate.Height = 24;
            this.grdLimitsAn.Size = new System.Drawing.Size(1010, 518);
            this.grdLimitsAn.TabIndex = 6;
            this.grdLimitsAn.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdLimitsAn_CellFormatting);
            // 
            // colIdAn
            // 
            this.colIdAn.DataPropertyName = "id";
            this.colIdAn.HeaderText = "colIdAn";
            this.colIdAn.Name = "colIdAn";
            this.colIdAn.ReadOnly = true;
            this.colIdAn.Visible = false;
            // 
            // colPathAn
            // 
            this.colPathAn.DataPropertyName = "path";
            this.colPathAn.HeaderText = "Расположение";
            this.colPathAn.Name = "colPathAn";
            this.colPathAn.ReadOnly = true;
            // 
            // colNameAn
            // 
            this.colNameAn.DataPropertyName = "nameObj";
            this.colNameAn.HeaderText = Properties.CommonResource.cPoint;
            this.colNameAn.Name = "colNameAn";
            this.colNameAn.ReadOnly = true;
            // 
            // colDtAn
            // 
            this.colDtAn.DataPropertyName = "dt";
            this.colDtAn.HeaderText = Properties.CommonResource.cDate;
            this.colDtAn.Name = "colDtAn";
            this.colDtAn.ReadOnly = true;
            // 
            // colParamNameAn
            // 
            this.colParamNameAn.DataPropertyName = "paramname";
            this.colParamNameAn.HeaderText = "Параметр";
            this.colParamNameAn.Name = "colParamNameAn";
            this.colParamNameAn.ReadOnly = true;
            // 
            // colValAn
            // 
            dataGridViewCellStyle99.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colValAn.DefaultCellStyle = dataGridViewCellStyle99;
            this.colValAn.DataPropertyName = "val";
            this.colValAn.HeaderText = "Значение";
            this.colValAn.Name = "colValAn";
            this.colValAn.ReadOnly = true;
            // 
            // colKuH
            // 
            this.colKuH.DataPropertyName = "ku_h";
            this.colKuH.HeaderText = "KU_H";
            this.colKuH.Name = "colKuH";
            this.colKuH.ReadOnly = true;
            this.colKuH.Width = 40;
            // 
            // colKuL
            // 
            this.colKuL.DataPropertyName = "ku_l";
            this.colKuL.HeaderText = "KU_L";
            this.colKuL.Name = "colKuL";
            this.colKuL.ReadOnly = true;
            this.colKuL.Width = 40;
            // 
            // colKiH
            // 
            this.colKiH.DataPropertyName = "ki_h";
            this.colKiH.HeaderText = "KI_H";
            this.colKiH.Name = "colKiH";
            this.colKiH.ReadOnly = true;
            this.colKiH.Width = 40;
            // 
            // colKiL
            // 
            this.colKiL.DataPropertyName = "ki_l";
            this.colKiL.HeaderText = "KI_L";
            this.colKiL.Name = "colKiL";
            this.colKiL.ReadOnly = true;
            this.colKiL.Width = 40;
            // 
            // panFiltersAn
            // 
            this.panFiltersAn.AutoScroll = true;
            this.panFiltersAn.Controls.Add(this.panAddFilter);
            this.panFiltersAn.Controls.Add(this.panHighLow);
            this.panFiltersAn.Controls.Add(this.panDeviation);
            this.panFiltersAn.Controls.Add(this.panDtEndAn);
            this.panFiltersAn.Controls.Add(this.panDtBeginAn);
            this.panFiltersAn.Controls.Add(this.panParam);
            this.panFiltersAn.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFiltersAn.Location = new System.Drawing.Point(0, 0);
            this.panFiltersAn.Name = "panFiltersAn";
            this.panFiltersAn.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panFiltersAn.Size = new System.Drawing.Size(1010, 54);
            this.panFiltersAn.TabIndex = 7;
            // 
            // panAddFilter
            // 
            this.panAddFilter.Controls.Add(this.chbLinear);
            this.panAddFilter.Controls.Add(this.chbUseKoef);
            this.panAddFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.panAddFilter.Location = new System.Drawing.Point(667, 0);
            this.panAddFilter.Name = "panAddFilter";
            this.panAddFilter.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panAddFilter.Size = new System.Drawing.Size(195, 54);
            this.panAddFilter.TabIndex = 66;
            // 
            // chbLinear
            // 
            this.chbLinear.Checked = true;
            this.chbLinear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLinear.Location = new System.Drawing.Point(9, 3);
            this.chbLinear.Name = "chbLinear";
            this.chbLinear.Size = new System.Drawing.Size(154, 20);
            this.chbLinear.TabIndex = 64;
            this.chbLinear.Values.Text = "Линейное напряжение";
            this.chbLinear.CheckedChanged += new System.EventHandler(this.chbLinear_CheckedChanged);
            // 
            // chbUseKoef
            // 
            this.chbUseKoef.Checked = true;
            this.chbUseKoef.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUseKoef.Location = new System.Drawing.Point(9, 24);
            this.chbUseKoef.Name = "chbUseKoef";
            this.chbUseKoef.Size = new System.Drawing.Size(182, 20);
            this.chbUseKoef.TabIndex = 65;
            this.chbUseKoef.Values.Text = "Использовать коэффициент";
            this.chbUseKoef.CheckedChanged += new System.EventHandler(this.chbUseKoef_CheckedChanged);
            // 
            // panHighLow
            // 
            this.panHighLow.Controls.Add(this.chbLow);
            this.panHighLow.Controls.Add(this.chbHigh);
            this.panHighLow.Dock = System.Windows.Forms.DockStyle.Left;
            this.panHighLow.Location = new System.Drawing.Point(599, 0);
            this.panHighLow.Name = "panHighLow";
            this.panHighLow.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panHighLow.Size = new System.Drawing.Size(68, 54);
            this.panHighLow.TabIndex = 63;
            // 
            // chbLow
            // 
            this.chbLow.Checked = true;
            this.chbLow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLow.Location = new System.Drawing.Point(8, 24);
            this.chbLow.Name = "chbLow";
            this.chbLow.Size = new System.Drawing.Size(55, 20);
            this.chbLow.TabIndex = 1;
            this.chbLow.Values.Text = "Ниже";
            this.chbLow.CheckedChanged += new System.EventHandler(this.chbLow_CheckedChanged);
            // 
            // chbHigh
            // 
            this.chbHigh.Checked = true;
            this.chbHigh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHigh.Location = new System.Drawing.Point(8, 3);
            this.chbHigh.Name = "chbHigh";
            this.chbHigh.Size = new System.Drawing.Size(56, 20);
            this.chbHigh.TabIndex = 0;
            this.chbHigh.Values.Text = "Выше";
            this.chbHigh.CheckedChanged += new System.EventHandler(this.chbLow_CheckedChanged);
            // 
            // panDeviation
            // 
            this.panDeviation.Controls.Add(this.nudDeviation);
            this.panDeviation.Controls.Add(this.lblDeviation);
            this.panDeviation.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDeviation.Location = new System.Drawing.Point(479, 0);
            this.panDeviation.Name = "panDeviation";
            this.panDeviation.Padding = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panDeviation.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panDeviation.Size = new System.Drawing.Size(120, 54);
            this.panDeviation.TabIndex = 62;
            // 
            // nudDeviation
            // 
            this.nudDeviation.Location = new System.Drawing.Point(3, 26);
            this.nudDeviation.Name = "nudDeviation";
            this.nudDeviation.Size = new System.Drawing.Size(114, 22);
            this.nudDeviation.TabIndex = 15;
            this.nudDeviation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudDeviation.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDeviation.ValueChanged += new System.EventHandler(this.nudDeviation_ValueChanged);
            // 
            // lblDeviation
            // 
            this.lblDeviation.Location = new System.Drawing.Point(3, 5);
            this.lblDeviation.Name = "lblDeviation";
            this.lblDeviation.Size = new System.Drawing.Size(95, 20);
            this.lblDeviation.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblDeviation.TabIndex = 14;
            this.lblDeviation.Values.Text = "Отклонение, %";
            // 
            // panDtEndAn
            // 
            this.panDtEndAn.Controls.Add(this.btnDtEndDelMonthAn);
            this.panDtEndAn.Controls.Add(this.lblPeriodEndAn);
            this.panDtEndAn.Controls.Add(this.dtEndAn);
            this.panDtEndAn.Controls.Add(this.btnDtEndAddMonthAn);
            this.panDtEndAn.Controls.Add(this.btnDtEndAddDayAn);
            this.panDtEndAn.Controls.Add(this.btnDtEndDelDayAn);
            this.panDtEndAn.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDtEndAn.Location = new System.Drawing.Point(309, 0);
            this.panDtEndAn.Name = "panDtEndAn";
            this.panDtEndAn.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panDtEndAn.Size = new System.Drawing.Size(170, 54);
            this.panDtEndAn.TabIndex = 61;
            // 
            // btnDtEndDelMonthAn
            // 
            this.btnDtEndDelMonthAn.DateControl = this.dtEndAn;
            this.btnDtEndDelMonthAn.DateOperation = PelleLia.DateOper.DelMonths;
            this.btnDtEndDelMonthAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndDelMonthAn.Location = new System.Drawing.Point(61, 26);
            this.btnDtEndDelMonthAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndDelMonthAn.Name = "btnDtEndDelMonthAn";
            this.btnDtEndDelMonthAn.Size = new System.Drawing.Size(24, 15);
            this.btnDtEndDelMonthAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndDelMonthAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndDelMonthAn.TabIndex = 54;
            this.btnDtEndDelMonthAn.Values.Text = "-M";
            // 
            // dtEndAn
            // 
            this.dtEndAn.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtEndAn.CalendarTodayText = "Сегодня:";
            this.dtEndAn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEndAn.Location = new System.Drawing.Point(61, 4);
            this.dtEndAn.Name = "dtEndAn";
            this.dtEndAn.Size = new System.Drawing.Size(103, 21);
            this.dtEndAn.TabIndex = 58;
            this.dtEndAn.ValueChanged += new System.EventHandler(this.dtEndAn_ValueChanged);
            // 
            // lblPeriodEndAn
            // 
            this.lblPeriodEndAn.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPeriodEndAn.Location = new System.Drawing.Point(0, 0);
            this.lblPeriodEndAn.Name = "lblPeriodEndAn";
            this.lblPeriodEndAn.Size = new System.Drawing.Size(59, 54);
            this.lblPeriodEndAn.TabIndex = 59;
            this.lblPeriodEndAn.Values.Text = Properties.CommonResource.lblPeriodEnd;
            // 
            // btnDtEndAddMonthAn
            // 
            this.btnDtEndAddMonthAn.DateControl = this.dtEndAn;
            this.btnDtEndAddMonthAn.DateOperation = PelleLia.DateOper.AddMonth;
            this.btnDtEndAddMonthAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndAddMonthAn.Location = new System.Drawing.Point(139, 26);
            this.btnDtEndAddMonthAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndAddMonthAn.Name = "btnDtEndAddMonthAn";
            this.btnDtEndAddMonthAn.Size = new System.Drawing.Size(25, 15);
            this.btnDtEndAddMonthAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndAddMonthAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndAddMonthAn.TabIndex = 57;
            this.btnDtEndAddMonthAn.Values.Text = "+M";
            // 
            // btnDtEndAddDayAn
            // 
            this.btnDtEndAddDayAn.DateControl = this.dtEndAn;
            this.btnDtEndAddDayAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndAddDayAn.Location = new System.Drawing.Point(113, 26);
            this.btnDtEndAddDayAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndAddDayAn.Name = "btnDtEndAddDayAn";
            this.btnDtEndAddDayAn.Size = new System.Drawing.Size(24, 15);
            this.btnDtEndAddDayAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndAddDayAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndAddDayAn.TabIndex = 56;
            this.btnDtEndAddDayAn.Values.Text = "+1";
            // 
            // btnDtEndDelDayAn
            // 
            this.btnDtEndDelDayAn.DateControl = this.dtEndAn;
            this.btnDtEndDelDayAn.DateOperation = PelleLia.DateOper.DelDay;
            this.btnDtEndDelDayAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtEndDelDayAn.Location = new System.Drawing.Point(87, 26);
            this.btnDtEndDelDayAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtEndDelDayAn.Name = "btnDtEndDelDayAn";
            this.btnDtEndDelDayAn.Size = new System.Drawing.Size(24, 15);
            this.btnDtEndDelDayAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtEndDelDayAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtEndDelDayAn.TabIndex = 55;
            this.btnDtEndDelDayAn.Values.Text = "-1";
            // 
            // panDtBeginAn
            // 
            this.panDtBeginAn.Controls.Add(this.btnDtBeginDelMonthAn);
            this.panDtBeginAn.Controls.Add(this.lbllblPeriodStartAn);
            this.panDtBeginAn.Controls.Add(this.dtBeginAn);
            this.panDtBeginAn.Controls.Add(this.btnDtBeginAddMonthAn);
            this.panDtBeginAn.Controls.Add(this.btnDtBeginAddDayAn);
            this.panDtBeginAn.Controls.Add(this.btnDtBeginDelDayAn);
            this.panDtBeginAn.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDtBeginAn.Location = new System.Drawing.Point(139, 0);
            this.panDtBeginAn.Name = "panDtBeginAn";
            this.panDtBeginAn.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panDtBeginAn.Size = new System.Drawing.Size(170, 54);
            this.panDtBeginAn.TabIndex = 60;
            // 
            // btnDtBeginDelMonthAn
            // 
            this.btnDtBeginDelMonthAn.DateControl = this.dtBeginAn;
            this.btnDtBeginDelMonthAn.DateOperation = PelleLia.DateOper.DelMonths;
            this.btnDtBeginDelMonthAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginDelMonthAn.Location = new System.Drawing.Point(61, 26);
            this.btnDtBeginDelMonthAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginDelMonthAn.Name = "btnDtBeginDelMonthAn";
            this.btnDtBeginDelMonthAn.Size = new System.Drawing.Size(24, 15);
            this.btnDtBeginDelMonthAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginDelMonthAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginDelMonthAn.TabIndex = 54;
            this.btnDtBeginDelMonthAn.Values.Text = "-M";
            // 
            // dtBeginAn
            // 
            this.dtBeginAn.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtBeginAn.CalendarTodayText = "Сегодня:";
            this.dtBeginAn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBeginAn.Location = new System.Drawing.Point(61, 4);
            this.dtBeginAn.Name = "dtBeginAn";
            this.dtBeginAn.Size = new System.Drawing.Size(103, 21);
            this.dtBeginAn.TabIndex = 58;
            this.dtBeginAn.ValueChanged += new System.EventHandler(this.dtBeginAn_ValueChanged);
            // 
            // lbllblPeriodStartAn
            // 
            this.lbllblPeriodStartAn.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbllblPeriodStartAn.Location = new System.Drawing.Point(0, 0);
            this.lbllblPeriodStartAn.Name = "lbllblPeriodStartAn";
            this.lbllblPeriodStartAn.Size = new System.Drawing.Size(59, 54);
            this.lbllblPeriodStartAn.TabIndex = 60;
            this.lbllblPeriodStartAn.Values.Text = Properties.CommonResource.lblPeriodStart;
            // 
            // btnDtBeginAddMonthAn
            // 
            this.btnDtBeginAddMonthAn.DateControl = this.dtBeginAn;
            this.btnDtBeginAddMonthAn.DateOperation = PelleLia.DateOper.AddMonth;
            this.btnDtBeginAddMonthAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginAddMonthAn.Location = new System.Drawing.Point(139, 26);
            this.btnDtBeginAddMonthAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginAddMonthAn.Name = "btnDtBeginAddMonthAn";
            this.btnDtBeginAddMonthAn.Size = new System.Drawing.Size(25, 15);
            this.btnDtBeginAddMonthAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginAddMonthAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginAddMonthAn.TabIndex = 57;
            this.btnDtBeginAddMonthAn.Values.Text = "+M";
            // 
            // btnDtBeginAddDayAn
            // 
            this.btnDtBeginAddDayAn.DateControl = this.dtBeginAn;
            this.btnDtBeginAddDayAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginAddDayAn.Location = new System.Drawing.Point(113, 26);
            this.btnDtBeginAddDayAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginAddDayAn.Name = "btnDtBeginAddDayAn";
            this.btnDtBeginAddDayAn.Size = new System.Drawing.Size(24, 15);
            this.btnDtBeginAddDayAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginAddDayAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginAddDayAn.TabIndex = 56;
            this.btnDtBeginAddDayAn.Values.Text = "+1";
            // 
            // btnDtBeginDelDayAn
            // 
            this.btnDtBeginDelDayAn.DateControl = this.dtBeginAn;
            this.btnDtBeginDelDayAn.DateOperation = PelleLia.DateOper.DelDay;
            this.btnDtBeginDelDayAn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDtBeginDelDayAn.Location = new System.Drawing.Point(87, 26);
            this.btnDtBeginDelDayAn.Margin = new System.Windows.Forms.Padding(0);
            this.btnDtBeginDelDayAn.Name = "btnDtBeginDelDayAn";
            this.btnDtBeginDelDayAn.Size = new System.Drawing.Size(24, 15);
            this.btnDtBeginDelDayAn.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btnDtBeginDelDayAn.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btnDtBeginDelDayAn.TabIndex = 55;
            this.btnDtBeginDelDayAn.Values.Text = "-1";
            // 
            // panParam
            // 
            this.panParam.Controls.Add(this.cbbParam);
            this.panParam.Controls.Add(this.lblAnalyze);
            this.panParam.Dock = System.Windows.Forms.DockStyle.Left;
            this.panParam.Location = new System.Drawing.Point(0, 0);
            this.panParam.Name = "panParam";
            this.panParam.Padding = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panParam.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panParam.Size = new System.Drawing.Size(139, 54);
            this.panParam.TabIndex = 63;
            // 
            // cbbParam
            // 
            this.cbbParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbParam.DropDownWidth = 73;
            this.cbbParam.Items.AddRange(new object[] {
            "Все",
            "Напряжение",
            "Ток",
            "Частота"});
            this.cbbParam.Location = new System.Drawing.Point(3, 26);
            this.cbbParam.Name = "cbbParam";
            this.cbbParam.Size = new System.Drawing.Size(133, 21);
            this.cbbParam.TabIndex = 38;
            this.cbbParam.SelectedIndexChanged += new System.EventHandler(this.cbbParam_SelectedIndexChanged);
            // 
            // lblAnalyze
            // 
            this.lblAnalyze.Location = new System.Drawing.Point(3, 5);
            this.lblAnalyze.Name = "lblAnalyze";
            this.lblAnalyze.Size = new System.Drawing.Size(51, 20);
            this.lblAnalyze.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblAnalyze.TabIndex = 14;
            this.lblAnalyze.Values.Text = "Анализ";
            // 
            // stsProgress
            // 
            this.stsProgress.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.stsProgress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prbProgress});
            this.stsProgress.Location = new System.Drawing.Point(0, 599);
            this.stsProgress.Name = "stsProgress";
            this.stsProgress.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.stsProgress.Size = new System.Drawing.Size(1012, 22);
            this.stsProgress.TabIndex = 9;
            // 
            // prbProgress
            // 
            this.prbProgress.Name = "prbProgress";
            this.prbProgress.Size = new System.Drawing.Size(500, 16);
            this.prbProgress.Step = 1;
            this.prbProgress.Visible = false;
            // 
            // kryptonCheckButton1
            // 
            this.kryptonCheckButton1.Checked = true;
            this.kryptonCheckButton1.Location = new System.Drawing.Point(75, 2);
            this.kryptonCheckButton1.Name = "kryptonCheckButton1";
            this.kryptonCheckButton1.Size = new System.Drawing.Size(28, 25);
            this.kryptonCheckButton1.TabIndex = 2;
            this.kryptonCheckButton1.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonCheckButton1.Values.Image")));
            // 
            // kryptonCheckButton2
            // 
            this.kryptonCheckButton2.Checked = true;
            this.kryptonCheckButton2.Location = new System.Drawing.Point(41, 2);
            this.kryptonCheckButton2.Name = "kryptonCheckButton2";
            this.kryptonCheckButton2.Size = new System.Drawing.Size(28, 25);
            this.kryptonCheckButton2.TabIndex = 1;
            this.kryptonCheckButton2.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonCheckButton2.Values.Image")));
            // 
            // kryptonCheckButton3
            // 
            this.kryptonCheckButton3.Checked = true;
            this.kryptonCheckButton3.Location = new System.Drawing.Point(7, 2);
            this.kryptonCheckButton3.Name = "kryptonCheckButton3";
            this.kryptonCheckButton3.Size = new System.Drawing.Size(28, 25);
            this.kryptonCheckButton3.TabIndex = 0;
            this.kryptonCheckButton3.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonCheckButton3.Values.Image")));
            // 
            // kryptonCheckButton4
            // 
            this.kryptonCheckButton4.Checked = true;
            this.kryptonCheckButton4.Location = new System.Drawing.Point(75, 2);
            this.kryptonCheckButton4.Name = "kryptonCheckButton4";
            this.kryptonCheckButton4.Size = new System.Drawing.Size(28, 25);
            this.kryptonCheckButton4.TabIndex = 2;
            this.kryptonCheckButton4.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonCheckButton4.Values.Image")));
            // 
            // kryptonCheckButton5
            // 
            this.kryptonCheckButton5.Checked = true;
            this.kryptonCheckButton5.Location = new System.Drawing.Point(41, 2);
            this.kryptonCheckButton5.Name = "kryptonCheckButton5";
            this.kryptonCheckButton5.Size = new System.Drawing.Size(28, 25);
            this.kryptonCheckButton5.TabIndex = 1;
            this.kryptonCheckButton5.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonCheckButton5.Values.Image")));
            // 
            // kryptonCheckButton6
            // 
            this.kryptonCheckButton6.Checked = true;
            this.kryptonCheckButton6.Location = new System.Drawing.Point(7, 2);
            this.kryptonCheckButton6.Name = "kryptonCheckButton6";
            this.kryptonCheckButton6.Size = new System.Drawing.Size(28, 25);
            this.kryptonCheckButton6.TabIndex = 0;
            this.kryptonCheckButton6.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonCheckButton6.Values.Image")));
            // 
            // HGFindeFider
            // 
            this.HGFindeFider.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.BTShowFindeFider});
            this.HGFindeFider.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGFindeFider.HeaderVisibleSecondary = false;
            this.HGFindeFider.Location = new System.Drawing.Point(0, 135);
            this.HGFindeFider.Name = "HGFindeFider";
            // 
            // HGFindeFider.Panel
            // 
            this.HGFindeFider.Panel.Controls.Add(this.kryptonPanel12);
            this.HGFindeFider.Size = new System.Drawing.Size(181, 55);
            this.HGFindeFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGFindeFider.TabIndex = 11;
            this.HGFindeFider.ValuesPrimary.Image = null;
            // 
            // BTShowFindeFider
            // 
            this.BTShowFindeFider.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.BTShowFindeFider.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel12
            // 
            this.kryptonPanel12.Controls.Add(this.kryptonPanel14);
            this.kryptonPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel12.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel12.Name = "kryptonPanel12";
            this.kryptonPanel12.Size = new System.Drawing.Size(179, 31);
            this.kryptonPanel12.TabIndex = 0;
            // 
            // kryptonPanel14
            // 
            this.kryptonPanel14.Controls.Add(this.btFindFider);
            this.kryptonPanel14.Controls.Add(this.kryptonPanel15);
            this.kryptonPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel14.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel14.Name = "kryptonPanel14";
            this.kryptonPanel14.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel14.Size = new System.Drawing.Size(179, 31);
            this.kryptonPanel14.TabIndex = 32;
            // 
            // btFindFider
            // 
            this.btFindFider.Location = new System.Drawing.Point(5, 3);
            this.btFindFider.Name = "btFindFider";
            this.btFindFider.Size = new System.Drawing.Size(52, 25);
            this.btFindFider.TabIndex = 33;
            this.btFindFider.Values.Text = "Искать";
            // 
            // kryptonPanel15
            // 
            this.kryptonPanel15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel15.Controls.Add(this.edFindFider);
            this.kryptonPanel15.Location = new System.Drawing.Point(63, 4);
            this.kryptonPanel15.Name = "kryptonPanel15";
            this.kryptonPanel15.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel15.Size = new System.Drawing.Size(111, 24);
            this.kryptonPanel15.TabIndex = 33;
            // 
            // edFindFider
            // 
            this.edFindFider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edFindFider.Location = new System.Drawing.Point(1, 1);
            this.edFindFider.Name = "edFindFider";
            this.edFindFider.Size = new System.Drawing.Size(109, 20);
            this.edFindFider.TabIndex = 0;
            // 
            // HGTree
            // 
            this.HGTree.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btShowTree});
            this.HGTree.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGTree.HeaderVisibleSecondary = false;
            this.HGTree.Location = new System.Drawing.Point(0, 83);
            this.HGTree.Name = "HGTree";
            // 
            // HGTree.Panel
            // 
            this.HGTree.Panel.Controls.Add(this.kryptonPanel13);
            this.HGTree.Size = new System.Drawing.Size(181, 52);
            this.HGTree.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGTree.TabIndex = 6;
            this.HGTree.ValuesPrimary.Heading = "Схема учета";
            this.HGTree.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGTree.ValuesPrimary.Image")));
            this.HGTree.Visible = false;
            // 
            // btShowTree
            // 
            this.btShowTree.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btShowTree.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel13
            // 
            this.kryptonPanel13.Controls.Add(this.CBTree);
            this.kryptonPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel13.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel13.Name = "kryptonPanel13";
            this.kryptonPanel13.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel13.Size = new System.Drawing.Size(179, 28);
            this.kryptonPanel13.TabIndex = 0;
            // 
            // CBTree
            // 
            this.CBTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CBTree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBTree.DropDownWidth = 73;
            this.CBTree.Location = new System.Drawing.Point(5, 3);
            this.CBTree.Name = "CBTree";
            this.CBTree.Size = new System.Drawing.Size(169, 21);
            this.CBTree.TabIndex = 37;
            // 
            // HGRes
            // 
            this.HGRes.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btShowRes});
            this.HGRes.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGRes.HeaderVisibleSecondary = false;
            this.HGRes.Location = new System.Drawing.Point(0, 31);
            this.HGRes.Name = "HGRes";
            // 
            // HGRes.Panel
            // 
            this.HGRes.Panel.Controls.Add(this.kryptonPanel21);
            this.HGRes.Size = new System.Drawing.Size(181, 52);
            this.HGRes.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGRes.TabIndex = 8;
            this.HGRes.ValuesPrimary.Heading = "Вид ресурса";
            this.HGRes.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGRes.ValuesPrimary.Image")));
            this.HGRes.Visible = false;
            // 
            // btShowRes
            // 
            this.btShowRes.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btShowRes.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel21
            // 
            this.kryptonPanel21.Controls.Add(this.CBRes);
            this.kryptonPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel21.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel21.Name = "kryptonPanel21";
            this.kryptonPanel21.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel21.Size = new System.Drawing.Size(179, 28);
            this.kryptonPanel21.TabIndex = 0;
            // 
            // CBRes
            // 
            this.CBRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CBRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBRes.DropDownWidth = 73;
            this.CBRes.Location = new System.Drawing.Point(5, 3);
            this.CBRes.Name = "CBRes";
            this.CBRes.Size = new System.Drawing.Size(169, 21);
            this.CBRes.TabIndex = 37;
            // 
            // HGToolFider
            // 
            this.HGToolFider.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this.HGToolFider.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGToolFider.HeaderVisiblePrimary = false;
            this.HGToolFider.HeaderVisibleSecondary = false;
            this.HGToolFider.Location = new System.Drawing.Point(0, 0);
            this.HGToolFider.Name = "HGToolFider";
            // 
            // HGToolFider.Panel
            // 
            this.HGToolFider.Panel.Controls.Add(this.kryptonPanel3);
            this.HGToolFider.Size = new System.Drawing.Size(181, 31);
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGToolFider.TabIndex = 10;
            this.HGToolFider.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGToolFider.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.BtFinde);
            this.kryptonPanel3.Controls.Add(this.BtTree);
            this.kryptonPanel3.Controls.Add(this.BtRes);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel3.Size = new System.Drawing.Size(179, 29);
            this.kryptonPanel3.TabIndex = 0;
            // 
            // BtFinde
            // 
            this.BtFinde.Checked = true;
            this.BtFinde.Location = new System.Drawing.Point(75, 2);
            this.BtFinde.Name = "BtFinde";
            this.BtFinde.Size = new System.Drawing.Size(28, 25);
            this.BtFinde.TabIndex = 2;
            this.BtFinde.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtFinde.Values.Image")));
            // 
            // BtTree
            // 
            this.BtTree.Checked = true;
            this.BtTree.Location = new System.Drawing.Point(41, 2);
            this.BtTree.Name = "BtTree";
            this.BtTree.Size = new System.Drawing.Size(28, 25);
            this.BtTree.TabIndex = 1;
            this.BtTree.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtTree.Values.Image")));
            // 
            // BtRes
            // 
            this.BtRes.Checked = true;
            this.BtRes.Location = new System.Drawing.Point(7, 2);
            this.BtRes.Name = "BtRes";
            this.BtRes.Size = new System.Drawing.Size(28, 25);
            this.BtRes.TabIndex = 0;
            this.BtRes.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtRes.Values.Image")));
            // 
            // TreeFider
            // 
            this.TreeFider.AllowRubberbandSelect = false;
            this.TreeFider.BackColor = System.Drawing.SystemColors.Info;
            this.TreeFider.CheckedNodes = ((System.Collections.Hashtable)(resources.GetObject("TreeFider.CheckedNodes")));
            this.TreeFider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeFider.HideSelection = false;
            this.TreeFider.Indent = 27;
            this.TreeFider.ItemHeight = 24;
            this.TreeFider.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.TreeFider.Location = new System.Drawing.Point(0, 190);
            this.TreeFider.Name = "TreeFider";
            this.TreeFider.SelNodes = ((System.Collections.Hashtable)(resources.GetObject("TreeFider.SelNodes")));
            this.TreeFider.Size = new System.Drawing.Size(181, 184);
            this.TreeFider.TabIndex = 0;
            // 
            // fViewLimits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1256, 621);
            this.Controls.Add(this.spcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fViewLimits";
            this.Text = "Превышения";
            this.Activated += new System.EventHandler(this.fViewLimits_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewLimits_FormClosed);
            this.Load += new System.EventHandler(this.fViewLimits_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel1)).EndInit();
            this.spcMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel2)).EndInit();
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TCTree)).EndInit();
            this.TCTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeFider)).EndInit();
            this.tabTreeFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4.Panel)).EndInit();
            this.kryptonHeaderGroup4.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4)).EndInit();
            this.kryptonHeaderGroup4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel10)).EndInit();
            this.kryptonPanel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeGroup)).EndInit();
            this.tabTreeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TC)).EndInit();
            this.TC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabLimitPM1)).EndInit();
            this.tabLimitPM1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPM1)).EndInit();
            this.panLimitPM1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLimitsEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFilters)).EndInit();
            this.panFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panRefreshEx)).EndInit();
            this.panRefreshEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLim)).EndInit();
            this.panLim.ResumeLayout(false);
            this.panLim.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPercent)).EndInit();
            this.panLimitPercent.ResumeLayout(false);
            this.panLimitPercent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtEnd)).EndInit();
            this.panDtEnd.ResumeLayout(false);
            this.panDtEnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtBegin)).EndInit();
            this.panDtBegin.ResumeLayout(false);
            this.panDtBegin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZones)).EndInit();
            this.panZones.ResumeLayout(false);
            this.panZones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbZonesKinds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabLimitPM2)).EndInit();
            this.tabLimitPM2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPm2)).EndInit();
            this.panLimitPm2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcPM2)).EndInit();
            this.tcPM2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrTxt)).EndInit();
            this.tabPotrTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLimitPM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrGr)).EndInit();
            this.tabPotrGr.ResumeLayout(false);
            this.tabPotrGr.PerformLayout();
            this.toolGrp.ResumeLayout(false);
            this.toolGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFiltersPM2)).EndInit();
            this.panFiltersPM2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panRefreshPM2)).EndInit();
            this.panRefreshPM2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLimitPercentPM2)).EndInit();
            this.panLimitPercentPM2.ResumeLayout(false);
            this.panLimitPercentPM2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMonthPM2)).EndInit();
            this.panMonthPM2.ResumeLayout(false);
            this.panMonthPM2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZonesKindsPM2)).EndInit();
            this.panZonesKindsPM2.ResumeLayout(false);
            this.panZonesKindsPM2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbZonesKindsPM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAnalize)).EndInit();
            this.tabAnalize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panAnalize)).EndInit();
            this.panAnalize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLimitsAn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFiltersAn)).EndInit();
            this.panFiltersAn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panAddFilter)).EndInit();
            this.panAddFilter.ResumeLayout(false);
            this.panAddFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panHighLow)).EndInit();
            this.panHighLow.ResumeLayout(false);
            this.panHighLow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDeviation)).EndInit();
            this.panDeviation.ResumeLayout(false);
            this.panDeviation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtEndAn)).EndInit();
            this.panDtEndAn.ResumeLayout(false);
            this.panDtEndAn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDtBeginAn)).EndInit();
            this.panDtBeginAn.ResumeLayout(false);
            this.panDtBeginAn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panParam)).EndInit();
            this.panParam.ResumeLayout(false);
            this.panParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbParam)).EndInit();
            this.stsProgress.ResumeLayout(false);
            this.stsProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGFindeFider.Panel)).EndInit();
            this.HGFindeFider.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGFindeFider)).EndInit();
            this.HGFindeFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel12)).EndInit();
            this.kryptonPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel14)).EndInit();
            this.kryptonPanel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel15)).EndInit();
            this.kryptonPanel15.ResumeLayout(false);
            this.kryptonPanel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGTree.Panel)).EndInit();
            this.HGTree.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGTree)).EndInit();
            this.HGTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel13)).EndInit();
            this.kryptonPanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CBTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGRes.Panel)).EndInit();
            this.HGRes.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGRes)).EndInit();
            this.HGRes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).EndInit();
            this.kryptonPanel21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CBRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).EndInit();
            this.HGToolFider.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).EndInit();
            this.HGToolFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
