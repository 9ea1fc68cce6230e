using System;
using System.Windows.Forms;

namespace ARM
{
    // The form layout of fViewBalanceRP, moved here from fViewBalanceRP.Projects.cs, whose other
    // members stay out of the build (see README).
    public partial class fViewBalanceRP
    {
        /// <summary>
        /// Generated layout. RefreshTimer ticks every 60000 ms, which is once a minute, while it is
        /// running.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fViewBalanceRP));
            this.spcMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabAll = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabText = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.SplitC = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.grdBalance = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.pmnGr30Cell = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnGr30ShowData = new System.Windows.Forms.ToolStripMenuItem();
            this.grdH = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.gbCopy = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.btnRecalculate = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbTo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dateChangeButton5 = new PelleLia.DateChangeButton();
            this.dt2 = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton6 = new PelleLia.DateChangeButton();
            this.dateChangeButton7 = new PelleLia.DateChangeButton();
            this.dateChangeButton8 = new PelleLia.DateChangeButton();
            this.dateChangeButton9 = new PelleLia.DateChangeButton();
            this.dt1 = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton10 = new PelleLia.DateChangeButton();
            this.dateChangeButton11 = new PelleLia.DateChangeButton();
            this.dateChangeButton12 = new PelleLia.DateChangeButton();
            this.lbFrom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbRP = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btTransfer = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panSType = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbSTypeFrom = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbSTypeTo = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lbT1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbT2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.zedGrPotreb = new ZedGraph.ZedGraphControl();
            this.toolGrp = new System.Windows.Forms.ToolStrip();
            this.btGr1p = new System.Windows.Forms.ToolStripButton();
            this.btGr2p = new System.Windows.Forms.ToolStripButton();
            this.btGr3p = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btLineIncreasePotr = new System.Windows.Forms.ToolStripButton();
            this.btLineDecreasePotr = new System.Windows.Forms.ToolStripButton();
            this.btGraphLineType = new System.Windows.Forms.ToolStripSplitButton();
            this.mnGraphLineHisto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineSmoothing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineStandart = new System.Windows.Forms.ToolStripMenuItem();
            this.chbNodes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cbbGraphWidth = new System.Windows.Forms.ToolStripComboBox();
            this.tsbLegend = new System.Windows.Forms.ToolStripButton();
            this.tabGraph = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.zedGrPotreb2 = new ZedGraph.ZedGraphControl();
            this.toolGrp2 = new System.Windows.Forms.ToolStrip();
            this.btGr1p2 = new System.Windows.Forms.ToolStripButton();
            this.btGr2p2 = new System.Windows.Forms.ToolStripButton();
            this.btGr3p2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btLineIncreasePotr2 = new System.Windows.Forms.ToolStripButton();
            this.btLineDecreasePotr2 = new System.Windows.Forms.ToolStripButton();
            this.btGraphLineType2 = new System.Windows.Forms.ToolStripSplitButton();
            this.mnGraphLineHisto2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineSmoothing2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineStandart2 = new System.Windows.Forms.ToolStripMenuItem();
            this.chbNodes2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cbbGraphWidth2 = new System.Windows.Forms.ToolStripComboBox();
            this.tsbLegend2 = new System.Windows.Forms.ToolStripButton();
            this.panPotr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btFCopy = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbAuto = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panFullD = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbFullD = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lbFullD = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panSource = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbSource = new DataSourcesListControl();
            this.lbSource = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panPred = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbUseDt = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUsePred = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panUnits = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbKW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbMW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panLevel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbShowTabG = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbLevel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numLevel = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.btnRefresh = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btAddYearE_Potr = new PelleLia.DateChangeButton();
            this.dtPotrEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelYearE_Potr = new PelleLia.DateChangeButton();
            this.btDelYearB_Potr = new PelleLia.DateChangeButton();
            this.dtPotrBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelMonthB_Potr = new PelleLia.DateChangeButton();
            this.btDelDayB_Potr = new PelleLia.DateChangeButton();
            this.btAddDayB_Potr = new PelleLia.DateChangeButton();
            this.btAddMonthB_Potr = new PelleLia.DateChangeButton();
            this.btDelMonthE_Potr = new PelleLia.DateChangeButton();
            this.btDelDayE_Potr = new PelleLia.DateChangeButton();
            this.btAddMonthE_Potr = new PelleLia.DateChangeButton();
            this.btAddDayE_Potr = new PelleLia.DateChangeButton();
            this.labDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.labdtBeg = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btAddYearB_Potr = new PelleLia.DateChangeButton();
            this.panZoneTypeDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbPeriodPotr = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lbTypeD = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.HGToolFider = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel4 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel2)).BeginInit();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabAll)).BeginInit();
            this.tabAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabText)).BeginInit();
            this.tabText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitC.Panel1)).BeginInit();
            this.SplitC.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitC.Panel2)).BeginInit();
            this.SplitC.Panel2.SuspendLayout();
            this.SplitC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBalance)).BeginInit();
            this.pmnGr30Cell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy.Panel)).BeginInit();
            this.gbCopy.Panel.SuspendLayout();
            this.gbCopy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSType)).BeginInit();
            this.panSType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeTo)).BeginInit();
            this.toolGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGraph)).BeginInit();
            this.tabGraph.SuspendLayout();
            this.toolGrp2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPotr)).BeginInit();
            this.panPotr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFullD)).BeginInit();
            this.panFullD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSource)).BeginInit();
            this.panSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).BeginInit();
            this.panPred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).BeginInit();
            this.panUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLevel)).BeginInit();
            this.panLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).BeginInit();
            this.panDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZoneTypeDt)).BeginInit();
            this.panZoneTypeDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodPotr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).BeginInit();
            this.HGToolFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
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
            this.spcMain.Panel1Collapsed = true;
            this.spcMain.Panel1MinSize = 180;
            this.spcMain.Panel2.Controls.Add(this.panMain);
            this.spcMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.spcMain.Size = new System.Drawing.Size(1360, 475);
            this.spcMain.SplitterDistance = 254;
            this.spcMain.TabIndex = 3;
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.tabAll);
            this.panMain.Controls.Add(this.panPotr);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panMain.Size = new System.Drawing.Size(1360, 475);
            this.panMain.TabIndex = 1;
            // 
            // tabAll
            // 
            this.tabAll.AllowPageReorder = false;
            this.tabAll.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.tabAll.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabAll.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAll.Location = new System.Drawing.Point(5, 56);
            this.tabAll.Name = "tabAll";
            this.tabAll.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabText,
            this.tabGraph});
            this.tabAll.SelectedIndex = 0;
            this.tabAll.Size = new System.Drawing.Size(1350, 416);
            this.tabAll.TabIndex = 5;
            this.tabAll.SelectedPageChanged += new System.EventHandler(this.tabAll_SelectedIndexChanged);
            // 
            // tabText
            // 
            this.tabText.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabText.Controls.Add(this.SplitC);
            this.tabText.Flags = 65534;
            this.tabText.LastVisibleSet = true;
            this.tabText.Margin = new System.Windows.Forms.Padding(0);
            this.tabText.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabText.Name = "tabText";
            this.tabText.Size = new System.Drawing.Size(1348, 389);
            this.tabText.Text = "tabText";
            this.tabText.ToolTipTitle = "Page ToolTip";
            this.tabText.UniqueName = "83A551BB7795455E6293E3C2341CDEE6";
            // 
            // SplitC
            // 
            this.SplitC.Cursor = System.Windows.Forms.Cursors.Default;
            this.SplitC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitC.Location = new System.Drawing.Point(0, 0);
            this.SplitC.Name = "SplitC";
            this.SplitC.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.SplitC.Panel1.Controls.Add(this.grdBalance);
            this.SplitC.Panel1.Controls.Add(this.grdH);
            this.SplitC.Panel1.Controls.Add(this.gbCopy);
            this.SplitC.Panel2.Controls.Add(this.zedGrPotreb);
            this.SplitC.Panel2.Controls.Add(this.toolGrp);
            this.SplitC.Size = new System.Drawing.Size(1348, 389);
            this.SplitC.SplitterDistance = 184;
            this.SplitC.TabIndex = 5;
            // 
            // grdBalance
            // 
            this.grdBalance.AllowUserToAddRows = false;
            this.grdBalance.AllowUserToDeleteRows = false;
            this.grdBalance.AllowUserToResizeColumns = false;
            this.grdBalance.ContextMenuStrip = this.pmnGr30Cell;
            this.grdBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBalance.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdBalance.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.grdBalance.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdBalance.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdBalance.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdBalance.Location = new System.Drawing.Point(0, 114);
            this.grdBalance.MultiSelect = false;
            this.grdBalance.Name = "grdBalance";
            this.grdBalance.ReadOnly = true;
            this.grdBalance.RowHeadersVisible = false;
            this.grdBalance.RowHeadersWidth = 15;
            this.grdBalance.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdBalance.RowTemplate.Height = 24;
            this.grdBalance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdBalance.Size = new System.Drawing.Size(1348, 70);
            this.grdBalance.TabIndex = 11;
            this.grdBalance.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdBalance_CellContentClick);
            this.grdBalance.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdBalance_CellFormatting);
            this.grdBalance.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdBalance_Scroll);
            this.grdBalance.DoubleClick += new System.EventHandler(this.grdBalance_DoubleClick);
            // 
            // pmnGr30Cell
            // 
            this.pmnGr30Cell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.pmnGr30Cell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnGr30ShowData});
            this.pmnGr30Cell.Name = "pmnCell";
            this.pmnGr30Cell.Size = new System.Drawing.Size(169, 26);
            this.pmnGr30Cell.Opening += new System.ComponentModel.CancelEventHandler(this.pmnGr30Cell_Opening);
            // 
            // pmnGr30ShowData
            // 
            this.pmnGr30ShowData.Name = "pmnGr30ShowData";
            this.pmnGr30ShowData.Size = new System.Drawing.Size(168, 22);
            this.pmnGr30ShowData.Text = "Показать данные";
            this.pmnGr30ShowData.Click += new System.EventHandler(this.pmnGr30ShowData_Click);
            // 
            // grdH
            // 
            this.grdH.AllowUserToAddRows = false;
            this.grdH.AllowUserToDeleteRows = false;
            this.grdH.AllowUserToResizeRows = false;
            this.grdH.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdH.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdH.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.grdH.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdH.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdH.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdH.Location = new System.Drawing.Point(0, 85);
            this.grdH.MultiSelect = false;
            this.grdH.Name = "grdH";
            this.grdH.ReadOnly = true;
            this.grdH.RowHeadersVisible = false;
            this.grdH.RowHeadersWidth = 15;
            this.grdH.RowTemplate.Height = 24;
            this.grdH.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdH.Size = new System.Drawing.Size(1348, 29);
            this.grdH.TabIndex = 10;
            // 
            // gbCopy
            // 
            this.gbCopy.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCopy.Location = new System.Drawing.Point(0, 0);
            this.gbCopy.Name = "gbCopy";
            this.gbCopy.Panel.Controls.Add(this.btnRecalculate);
            this.gbCopy.Panel.Controls.Add(this.kryptonPanel1);
            this.gbCopy.Panel.Controls.Add(this.cbRP);
            this.gbCopy.Panel.Controls.Add(this.btTransfer);
            this.gbCopy.Panel.Controls.Add(this.panSType);
            this.gbCopy.Size = new System.Drawing.Size(1348, 85);
            this.gbCopy.TabIndex = 12;
            this.gbCopy.Values.Heading = "Перенос данных в другой источник данных";
            this.gbCopy.Visible = false;
            // 
            // btnRecalculate
            // 
            this.btnRecalculate.Location = new System.Drawing.Point(567, 32);
            this.btnRecalculate.Name = "btnRecalculate";
            this.btnRecalculate.Size = new System.Drawing.Size(137, 24);
            this.btnRecalculate.TabIndex = 69;
            this.btnRecalculate.Values.Text = "Пересчитать";
            this.btnRecalculate.Click += new System.EventHandler(this.kryptonButton2_Click);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.lbTo);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton5);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton6);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton7);
            this.kryptonPanel1.Controls.Add(this.dt2);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton8);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton9);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton10);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton11);
            this.kryptonPanel1.Controls.Add(this.dt1);
            this.kryptonPanel1.Controls.Add(this.dateChangeButton12);
            this.kryptonPanel1.Controls.Add(this.lbFrom);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel1.Location = new System.Drawing.Point(253, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.kryptonPanel1.Size = new System.Drawing.Size(300, 61);
            this.kryptonPanel1.TabIndex = 68;
            this.kryptonPanel1.Tag = "3";
            // 
            // lbTo
            // 
            this.lbTo.Location = new System.Drawing.Point(128, 12);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(57, 36);
            this.lbTo.TabIndex = 59;
            this.lbTo.Values.Text = "по\r\n(включ.)";
            // 
            // dateChangeButton5
            // 
            this.dateChangeButton5.DateControl = this.dt2;
            this.dateChangeButton5.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton5.Location = new System.Drawing.Point(270, 34);
            this.dateChangeButton5.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton5.Name = "dateChangeButton5";
            this.dateChangeButton5.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton5.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton5.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton5.TabIndex = 63;
            this.dateChangeButton5.Values.Text = "+M";
            // 
            // dt2
            // 
            this.dt2.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dt2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt2.Location = new System.Drawing.Point(191, 11);
            this.dt2.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dt2.Name = "dt2";
            this.dt2.Size = new System.Drawing.Size(103, 21);
            this.dt2.TabIndex = 58;
            // 
            // dateChangeButton6
            // 
            this.dateChangeButton6.DateControl = this.dt2;
            this.dateChangeButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton6.Location = new System.Drawing.Point(244, 34);
            this.dateChangeButton6.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton6.Name = "dateChangeButton6";
            this.dateChangeButton6.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton6.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton6.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton6.TabIndex = 62;
            this.dateChangeButton6.Values.Text = "+1";
            // 
            // dateChangeButton7
            // 
            this.dateChangeButton7.DateControl = this.dt2;
            this.dateChangeButton7.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton7.Location = new System.Drawing.Point(218, 34);
            this.dateChangeButton7.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton7.Name = "dateChangeButton7";
            this.dateChangeButton7.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton7.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton7.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton7.TabIndex = 61;
            this.dateChangeButton7.Values.Text = "-1";
            // 
            // dateChangeButton8
            // 
            this.dateChangeButton8.DateControl = this.dt2;
            this.dateChangeButton8.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton8.Location = new System.Drawing.Point(192, 34);
            this.dateChangeButton8.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton8.Name = "dateChangeButton8";
            this.dateChangeButton8.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton8.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton8.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton8.TabIndex = 60;
            this.dateChangeButton8.Values.Text = "-M";
            // 
            // dateChangeButton9
            // 
            this.dateChangeButton9.DateControl = this.dt1;
            this.dateChangeButton9.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton9.Location = new System.Drawing.Point(99, 33);
            this.dateChangeButton9.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton9.Name = "dateChangeButton9";
            this.dateChangeButton9.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton9.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton9.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton9.TabIndex = 57;
            this.dateChangeButton9.Values.Text = "+M";
            // 
            // dt1
            // 
            this.dt1.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dt1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt1.Location = new System.Drawing.Point(20, 11);
            this.dt1.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dt1.Name = "dt1";
            this.dt1.Size = new System.Drawing.Size(103, 21);
            this.dt1.TabIndex = 52;
            // 
            // dateChangeButton10
            // 
            this.dateChangeButton10.DateControl = this.dt1;
            this.dateChangeButton10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton10.Location = new System.Drawing.Point(73, 33);
            this.dateChangeButton10.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton10.Name = "dateChangeButton10";
            this.dateChangeButton10.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton10.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton10.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton10.TabIndex = 56;
            this.dateChangeButton10.Values.Text = "+1";
            // 
            // dateChangeButton11
            // 
            this.dateChangeButton11.DateControl = this.dt1;
            this.dateChangeButton11.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton11.Location = new System.Drawing.Point(47, 33);
            this.dateChangeButton11.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton11.Name = "dateChangeButton11";
            this.dateChangeButton11.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton11.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton11.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton11.TabIndex = 55;
            this.dateChangeButton11.Values.Text = "-1";
            // 
            // dateChangeButton12
            // 
            this.dateChangeButton12.DateControl = this.dt1;
            this.dateChangeButton12.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton12.Location = new System.Drawing.Point(21, 33);
            this.dateChangeButton12.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton12.Name = "dateChangeButton12";
            this.dateChangeButton12.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton12.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton12.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton12.TabIndex = 54;
            this.dateChangeButton12.Values.Text = "-M";
            // 
            // lbFrom
            // 
            this.lbFrom.Location = new System.Drawing.Point(1, 12);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(18, 20);
            this.lbFrom.TabIndex = 53;
            this.lbFrom.Values.Text = "C";
            // 
            // cbRP
            // 
            this.cbRP.Location = new System.Drawing.Point(717, 10);
            this.cbRP.Name = "cbRP";
            this.cbRP.Size = new System.Drawing.Size(198, 20);
            this.cbRP.TabIndex = 67;
            this.cbRP.Values.Text = "Переносить по составляющим";
            // 
            // btTransfer
            // 
            this.btTransfer.Location = new System.Drawing.Point(567, 4);
            this.btTransfer.Name = "btTransfer";
            this.btTransfer.Size = new System.Drawing.Size(137, 24);
            this.btTransfer.TabIndex = 66;
            this.btTransfer.Values.Text = "Перенести";
            this.btTransfer.Click += new System.EventHandler(this.btTransfer_Click);
            // 
            // panSType
            // 
            this.panSType.Controls.Add(this.cbSTypeFrom);
            this.panSType.Controls.Add(this.cbSTypeTo);
            this.panSType.Controls.Add(this.lbT1);
            this.panSType.Controls.Add(this.lbT2);
            this.panSType.Dock = System.Windows.Forms.DockStyle.Left;
            this.panSType.Location = new System.Drawing.Point(0, 0);
            this.panSType.Name = "panSType";
            this.panSType.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panSType.Size = new System.Drawing.Size(253, 61);
            this.panSType.TabIndex = 63;
            this.panSType.Tag = "3";
            // 
            // cbSTypeFrom
            // 
            this.cbSTypeFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSTypeFrom.DropDownWidth = 157;
            this.cbSTypeFrom.Items.AddRange(new object[] {
            "Без округления",
            "К ближайшему целому",
            "К меньшему",
            "К меньшему с переносом",
            "Перенос остатка (мат округ.)",
            "Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
            this.cbSTypeFrom.Location = new System.Drawing.Point(55, 10);
            this.cbSTypeFrom.Name = "cbSTypeFrom";
            this.cbSTypeFrom.Size = new System.Drawing.Size(181, 21);
            this.cbSTypeFrom.TabIndex = 12;
            this.cbSTypeFrom.SelectedIndexChanged += new System.EventHandler(this.cbSTypeFrom_SelectedIndexChanged);
            // 
            // cbSTypeTo
            // 
            this.cbSTypeTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSTypeTo.DropDownWidth = 157;
            this.cbSTypeTo.Items.AddRange(new object[] {
            "Без округления",
            "К ближайшему целому",
            "К меньшему",
            "К меньшему с переносом",
            "Перенос остатка (мат округ.)",
            "Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
            this.cbSTypeTo.Location = new System.Drawing.Point(55, 35);
            this.cbSTypeTo.Name = "cbSTypeTo";
            this.cbSTypeTo.Size = new System.Drawing.Size(181, 21);
            this.cbSTypeTo.TabIndex = 11;
            this.cbSTypeTo.SelectedIndexChanged += new System.EventHandler(this.cbSTypeFrom_SelectedIndexChanged);
            // 
            // lbT1
            // 
            this.lbT1.AutoSize = false;
            this.lbT1.Location = new System.Drawing.Point(7, 10);
            this.lbT1.Name = "lbT1";
            this.lbT1.Size = new System.Drawing.Size(40, 20);
            this.lbT1.TabIndex = 0;
            this.lbT1.Values.Text = "из";
            // 
            // lbT2
            // 
            this.lbT2.AutoSize = false;
            this.lbT2.Location = new System.Drawing.Point(7, 36);
            this.lbT2.Name = "lbT2";
            this.lbT2.Size = new System.Drawing.Size(40, 20);
            this.lbT2.TabIndex = 1;
            this.lbT2.Values.Text = "в";
            // 
            // zedGrPotreb
            // 
            this.zedGrPotreb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGrPotreb.IsShowPointValues = true;
            this.zedGrPotreb.Location = new System.Drawing.Point(0, 0);
            this.zedGrPotreb.Margin = new System.Windows.Forms.Padding(4);
            this.zedGrPotreb.Name = "zedGrPotreb";
            this.zedGrPotreb.PointDateFormat = "G";
            this.zedGrPotreb.PointValueFormat = "g";
            this.zedGrPotreb.ScrollGrace = 0D;
            this.zedGrPotreb.ScrollMaxX = 0D;
            this.zedGrPotreb.ScrollMaxY = 0D;
            this.zedGrPotreb.ScrollMaxY2 = 0D;
            this.zedGrPotreb.ScrollMinX = 0D;
            this.zedGrPotreb.ScrollMinY = 0D;
            this.zedGrPotreb.ScrollMinY2 = 0D;
            this.zedGrPotreb.Size = new System.Drawing.Size(1348, 169);
            this.zedGrPotreb.TabIndex = 10;
            // 
            // toolGrp
            // 
            this.toolGrp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolGrp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolGrp.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolGrp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btGr1p,
            this.btGr2p,
            this.btGr3p,
            this.toolStripSeparator4,
            this.btLineIncreasePotr,
            this.btLineDecreasePotr,
            this.btGraphLineType,
            this.chbNodes,
            this.toolStripSeparator5,
            this.cbbGraphWidth,
            this.tsbLegend});
            this.toolGrp.Location = new System.Drawing.Point(0, 169);
            this.toolGrp.Name = "toolGrp";
            this.toolGrp.Size = new System.Drawing.Size(1348, 31);
            this.toolGrp.TabIndex = 9;
            this.toolGrp.Text = "ToolStrip";
            // 
            // btGr1p
            // 
            this.btGr1p.AutoSize = false;
            this.btGr1p.Checked = true;
            this.btGr1p.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btGr1p.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr1p.Image = ((System.Drawing.Image)(resources.GetObject("btGr1p.Image")));
            this.btGr1p.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr1p.Name = "btGr1p";
            this.btGr1p.Size = new System.Drawing.Size(28, 24);
            this.btGr1p.Text = "toolStripButton2";
            this.btGr1p.ToolTipText = "Линейный график";
            this.btGr1p.Click += new System.EventHandler(this.btGr1p_Click);
            // 
            // btGr2p
            // 
            this.btGr2p.AutoSize = false;
            this.btGr2p.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr2p.Image = ((System.Drawing.Image)(resources.GetObject("btGr2p.Image")));
            this.btGr2p.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr2p.Name = "btGr2p";
            this.btGr2p.Size = new System.Drawing.Size(28, 24);
            this.btGr2p.Text = "toolStripButton3";
            this.btGr2p.ToolTipText = "Столбцы";
            this.btGr2p.Click += new System.EventHandler(this.btGr2p_Click);
            // 
            // btGr3p
            // 
            this.btGr3p.AutoSize = false;
            this.btGr3p.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr3p.Image = ((System.Drawing.Image)(resources.GetObject("btGr3p.Image")));
            this.btGr3p.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr3p.Name = "btGr3p";
            this.btGr3p.Size = new System.Drawing.Size(28, 24);
            this.btGr3p.Text = "toolStripButton4";
            this.btGr3p.ToolTipText = "Круговая диаграмма";
            this.btGr3p.Visible = false;
            this.btGr3p.Click += new System.EventHandler(this.btGr3p_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(15, 27);
            // 
            // btLineIncreasePotr
            // 
            this.btLineIncreasePotr.AutoSize = false;
            this.btLineIncreasePotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineIncreasePotr.Image = ((System.Drawing.Image)(resources.GetObject("btLineIncreasePotr.Image")));
            this.btLineIncreasePotr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineIncreasePotr.Name = "btLineIncreasePotr";
            this.btLineIncreasePotr.Size = new System.Drawing.Size(28, 24);
            this.btLineIncreasePotr.Tag = "1.0";
            this.btLineIncreasePotr.Text = "toolStripButton7";
            this.btLineIncreasePotr.ToolTipText = "Увеличить толщину линий графика";
            this.btLineIncreasePotr.Click += new System.EventHandler(this.btLineIncreasePotr_Click);
            // 
            // btLineDecreasePotr
            // 
            this.btLineDecreasePotr.AutoSize = false;
            this.btLineDecreasePotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineDecreasePotr.Image = ((System.Drawing.Image)(resources.GetObject("btLineDecreasePotr.Image")));
            this.btLineDecreasePotr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineDecreasePotr.Name = "btLineDecreasePotr";
            this.btLineDecreasePotr.Size = new System.Drawing.Size(28, 24);
            this.btLineDecreasePotr.Text = "toolStripButton8";
            this.btLineDecreasePotr.ToolTipText = "Уменьшить толщину линий графика";
            this.btLineDecreasePotr.Click += new System.EventHandler(this.btLineDecreasePotr_Click);
            // 
            // btGraphLineType
            // 
            this.btGraphLineType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGraphLineType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGraphLineHisto,
            this.mnGraphLineSmoothing,
            this.mnGraphLineStandart});
            this.btGraphLineType.Image = ((System.Drawing.Image)(resources.GetObject("btGraphLineType.Image")));
            this.btGraphLineType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btGraphLineType.Name = "btGraphLineType";
            this.btGraphLineType.Size = new System.Drawing.Size(40, 28);
            this.btGraphLineType.Text = "Вид линий";
            this.btGraphLineType.ToolTipText = "Вид линий";
            this.btGraphLineType.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btGraphLineType_DropDownItemClicked);
            // 
            // mnGraphLineHisto
            // 
            this.mnGraphLineHisto.Name = "mnGraphLineHisto";
            this.mnGraphLineHisto.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineHisto.Text = "Гистограма";
            // 
            // mnGraphLineSmoothing
            // 
            this.mnGraphLineSmoothing.Name = "mnGraphLineSmoothing";
            this.mnGraphLineSmoothing.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineSmoothing.Text = "Сглаживание";
            // 
            // mnGraphLineStandart
            // 
            this.mnGraphLineStandart.Checked = true;
            this.mnGraphLineStandart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnGraphLineStandart.Name = "mnGraphLineStandart";
            this.mnGraphLineStandart.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineStandart.Text = "Обычный";
            // 
            // chbNodes
            // 
            this.chbNodes.AutoSize = false;
            this.chbNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chbNodes.Image = ((System.Drawing.Image)(resources.GetObject("chbNodes.Image")));
            this.chbNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chbNodes.Name = "chbNodes";
            this.chbNodes.Size = new System.Drawing.Size(28, 24);
            this.chbNodes.Text = "toolStripButton9";
            this.chbNodes.ToolTipText = "Отключение узловых значков";
            this.chbNodes.Click += new System.EventHandler(this.chbNodes_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // cbbGraphWidth
            // 
            this.cbbGraphWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphWidth.Items.AddRange(new object[] {
            "Весь период",
            "За день",
            "За пол-дня",
            "За 11 часов",
            "За 10 часов",
            "За 9 часов",
            "За 8 часов",
            "За 7 часов",
            "За 6 часов",
            "За 5 часов",
            "За 4 часа",
            "За 3 часа",
            "За 2 часа",
            "За 1 час"});
            this.cbbGraphWidth.Name = "cbbGraphWidth";
            this.cbbGraphWidth.Size = new System.Drawing.Size(121, 31);
            this.cbbGraphWidth.ToolTipText = "Ширина окна просмотра графика";
            this.cbbGraphWidth.SelectedIndexChanged += new System.EventHandler(this.cbbGraphWidth_SelectedIndexChanged);
            // 
            // tsbLegend
            // 
            this.tsbLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLegend.Image = ((System.Drawing.Image)(resources.GetObject("tsbLegend.Image")));
            this.tsbLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLegend.Name = "tsbLegend";
            this.tsbLegend.Size = new System.Drawing.Size(28, 28);
            this.tsbLegend.Text = "tsbLegend";
            this.tsbLegend.ToolTipText = "Отключение легенды графика";
            this.tsbLegend.Click += new System.EventHandler(this.tsbLegend_Click);
            // 
            // tabGraph
            // 
            this.tabGraph.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabGraph.Controls.Add(this.zedGrPotreb2);
            this.tabGraph.Controls.Add(this.toolGrp2);
            this.tabGraph.Flags = 65534;
            this.tabGraph.LastVisibleSet = true;
            this.tabGraph.Margin = new System.Windows.Forms.Padding(0);
            this.tabGraph.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Size = new System.Drawing.Size(1342, 387);
            this.tabGraph.Text = "tabGraph";
            this.tabGraph.ToolTipTitle = "Page ToolTip";
            this.tabGraph.UniqueName = "9FFD971892DA493BED8D746490025B96";
            // 
            // zedGrPotreb2
            // 
            this.zedGrPotreb2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGrPotreb2.IsShowPointValues = true;
            this.zedGrPotreb2.Location = new System.Drawing.Point(0, 0);
            this.zedGrPotreb2.Margin = new System.Windows.Forms.Padding(4);
            this.zedGrPotreb2.Name = "zedGrPotreb2";
            this.zedGrPotreb2.PointDateFormat = "G";
            this.zedGrPotreb2.PointValueFormat = "g";
            this.zedGrPotreb2.ScrollGrace = 0D;
            this.zedGrPotreb2.ScrollMaxX = 0D;
            this.zedGrPotreb2.ScrollMaxY = 0D;
            this.zedGrPotreb2.ScrollMaxY2 = 0D;
            this.zedGrPotreb2.ScrollMinX = 0D;
            this.zedGrPotreb2.ScrollMinY = 0D;
            this.zedGrPotreb2.ScrollMinY2 = 0D;
            this.zedGrPotreb2.Size = new System.Drawing.Size(1342, 356);
            this.zedGrPotreb2.TabIndex = 12;
            // 
            // toolGrp2
            // 
            this.toolGrp2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolGrp2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolGrp2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolGrp2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btGr1p2,
            this.btGr2p2,
            this.btGr3p2,
            this.toolStripSeparator1,
            this.btLineIncreasePotr2,
            this.btLineDecreasePotr2,
            this.btGraphLineType2,
            this.chbNodes2,
            this.toolStripSeparator2,
            this.cbbGraphWidth2,
            this.tsbLegend2});
            this.toolGrp2.Location = new System.Drawing.Point(0, 356);
            this.toolGrp2.Name = "toolGrp2";
            this.toolGrp2.Size = new System.Drawing.Size(1342, 31);
            this.toolGrp2.TabIndex = 11;
            this.toolGrp2.Text = "toolGrp2";
            // 
            // btGr1p2
            // 
            this.btGr1p2.AutoSize = false;
            this.btGr1p2.Checked = true;
            this.btGr1p2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btGr1p2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr1p2.Image = ((System.Drawing.Image)(resources.GetObject("btGr1p2.Image")));
            this.btGr1p2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr1p2.Name = "btGr1p2";
            this.btGr1p2.Size = new System.Drawing.Size(28, 24);
            this.btGr1p2.Text = "toolStripButton2";
            this.btGr1p2.ToolTipText = "Линейный график";
            this.btGr1p2.Click += new System.EventHandler(this.btGr1p2_Click);
            // 
            // btGr2p2
            // 
            this.btGr2p2.AutoSize = false;
            this.btGr2p2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr2p2.Image = ((System.Drawing.Image)(resources.GetObject("btGr2p2.Image")));
            this.btGr2p2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr2p2.Name = "btGr2p2";
            this.btGr2p2.Size = new System.Drawing.Size(28, 24);
            this.btGr2p2.Text = "toolStripButton3";
            this.btGr2p2.ToolTipText = "Столбцы";
            this.btGr2p2.Click += new System.EventHandler(this.btGr2p2_Click);
            // 
            // btGr3p2
            // 
            this.btGr3p2.AutoSize = false;
            this.btGr3p2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr3p2.Image = ((System.Drawing.Image)(resources.GetObject("btGr3p2.Image")));
            this.btGr3p2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr3p2.Name = "btGr3p2";
            this.btGr3p2.Size = new System.Drawing.Size(28, 24);
            this.btGr3p2.Text = "toolStripButton4";
            this.btGr3p2.ToolTipText = "Круговая диаграмма";
            this.btGr3p2.Visible = false;
            this.btGr3p2.Click += new System.EventHandler(this.btGr3p2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(15, 27);
            // 
            // btLineIncreasePotr2
            // 
            this.btLineIncreasePotr2.AutoSize = false;
            this.btLineIncreasePotr2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineIncreasePotr2.Image = ((System.Drawing.Image)(resources.GetObject("btLineIncreasePotr2.Image")));
            this.btLineIncreasePotr2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineIncreasePotr2.Name = "btLineIncreasePotr2";
            this.btLineIncreasePotr2.Size = new System.Drawing.Size(28, 24);
            this.btLineIncreasePotr2.Tag = "1.0";
            this.btLineIncreasePotr2.Text = "toolStripButton7";
            this.btLineIncreasePotr2.ToolTipText = "Увеличить толщину линий графика";
            this.btLineIncreasePotr2.Click += new System.EventHandler(this.btLineIncreasePotr2_Click);
            // 
            // btLineDecreasePotr2
            // 
            this.btLineDecreasePotr2.AutoSize = false;
            this.btLineDecreasePotr2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineDecreasePotr2.Image = ((System.Drawing.Image)(resources.GetObject("btLineDecreasePotr2.Image")));
            this.btLineDecreasePotr2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineDecreasePotr2.Name = "btLineDecreasePotr2";
            this.btLineDecreasePotr2.Size = new System.Drawing.Size(28, 24);
            this.btLineDecreasePotr2.Text = "toolStripButton8";
            this.btLineDecreasePotr2.ToolTipText = "Уменьшить толщину линий графика";
            this.btLineDecreasePotr2.Click += new System.EventHandler(this.btLineDecreasePotr2_Click);
            // 
            // btGraphLineType2
            // 
            this.btGraphLineType2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGraphLineType2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGraphLineHisto2,
            this.mnGraphLineSmoothing2,
            this.mnGraphLineStandart2});
            this.btGraphLineType2.Image = ((System.Drawing.Image)(resources.GetObject("btGraphLineType2.Image")));
            this.btGraphLineType2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btGraphLineType2.Name = "btGraphLineType2";
            this.btGraphLineType2.Size = new System.Drawing.Size(40, 28);
            this.btGraphLineType2.Text = "Вид линий";
            this.btGraphLineType2.ToolTipText = "Вид линий";
            this.btGraphLineType2.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btGraphLineType2_DropDownItemClicked);
            // 
            // mnGraphLineHisto2
            // 
            this.mnGraphLineHisto2.Name = "mnGraphLineHisto2";
            this.mnGraphLineHisto2.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineHisto2.Text = "Гистограма";
            // 
            // mnGraphLineSmoothing2
            // 
            this.mnGraphLineSmoothing2.Name = "mnGraphLineSmoothing2";
            this.mnGraphLineSmoothing2.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineSmoothing2.Text = "Сглаживание";
            // 
            // mnGraphLineStandart2
            // 
            this.mnGraphLineStandart2.Checked = true;
            this.mnGraphLineStandart2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnGraphLineStandart2.Name = "mnGraphLineStandart2";
            this.mnGraphLineStandart2.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineStandart2.Text = "Обычный";
            // 
            // chbNodes2
            // 
            this.chbNodes2.AutoSize = false;
            this.chbNodes2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chbNodes2.Image = ((System.Drawing.Image)(resources.GetObject("chbNodes2.Image")));
            this.chbNodes2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chbNodes2.Name = "chbNodes2";
            this.chbNodes2.Size = new System.Drawing.Size(28, 24);
            this.chbNodes2.Text = "toolStripButton9";
            this.chbNodes2.ToolTipText = "Отключение узловых значков";
            this.chbNodes2.Click += new System.EventHandler(this.chbNodes2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // cbbGraphWidth2
            // 
            this.cbbGraphWidth2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphWidth2.Items.AddRange(new object[] {
            "Весь период",
            "За день",
            "За пол-дня",
            "За 11 часов",
            "За 10 часов",
            "За 9 часов",
            "За 8 часов",
            "За 7 часов",
            "За 6 часов",
            "За 5 часов",
            "За 4 часа",
            "За 3 часа",
            "За 2 часа",
            "За 1 час"});
            this.cbbGraphWidth2.Name = "cbbGraphWidth2";
            this.cbbGraphWidth2.Size = new System.Drawing.Size(121, 31);
            this.cbbGraphWidth2.ToolTipText = "Ширина окна просмотра графика";
            this.cbbGraphWidth2.SelectedIndexChanged += new System.EventHandler(this.cbbGraphWidth2_SelectedIndexChanged);
            // 
            // tsbLegend2
            // 
            this.tsbLegend2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLegend2.Image = ((System.Drawing.Image)(resources.GetObject("tsbLegend2.Image")));
            this.tsbLegend2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLegend2.Name = "tsbLegend2";
            this.tsbLegend2.Size = new System.Drawing.Size(28, 28);
            this.tsbLegend2.Text = "tsbLegend";
            this.tsbLegend2.ToolTipText = "Отключение легенды графика";
            this.tsbLegend2.Click += new System.EventHandler(this.tsbLegend2_Click);
            // 
            // panPotr
            // 
            this.panPotr.Controls.Add(this.btFCopy);
            this.panPotr.Controls.Add(this.cbAuto);
            this.panPotr.Controls.Add(this.panFullD);
            this.panPotr.Controls.Add(this.panSource);
            this.panPotr.Controls.Add(this.panPred);
            this.panPotr.Controls.Add(this.panUnits);
            this.panPotr.Controls.Add(this.panLevel);
            this.panPotr.Controls.Add(this.btnRefresh);
            this.panPotr.Controls.Add(this.panDt);
            this.panPotr.Controls.Add(this.panZoneTypeDt);
            this.panPotr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPotr.Location = new System.Drawing.Point(5, 3);
            this.panPotr.Name = "panPotr";
            this.panPotr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panPotr.Size = new System.Drawing.Size(1350, 53);
            this.panPotr.TabIndex = 3;
            // 
            // btFCopy
            // 
            this.btFCopy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btFCopy.Location = new System.Drawing.Point(1325, 0);
            this.btFCopy.Name = "btFCopy";
            this.btFCopy.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.btFCopy.Size = new System.Drawing.Size(25, 53);
            this.btFCopy.TabIndex = 103;
            this.btFCopy.Values.Text = ">>";
            this.btFCopy.Click += new System.EventHandler(this.btFCopy_Click);
            // 
            // cbAuto
            // 
            this.cbAuto.Checked = true;
            this.cbAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAuto.Location = new System.Drawing.Point(1057, 19);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(163, 20);
            this.cbAuto.TabIndex = 102;
            this.cbAuto.Values.Text = "Автоматичне оновлення";
            // 
            // panFullD
            // 
            this.panFullD.Controls.Add(this.cbFullD);
            this.panFullD.Controls.Add(this.lbFullD);
            this.panFullD.Dock = System.Windows.Forms.DockStyle.Left;
            this.panFullD.Location = new System.Drawing.Point(928, 0);
            this.panFullD.Name = "panFullD";
            this.panFullD.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panFullD.Size = new System.Drawing.Size(123, 53);
            this.panFullD.TabIndex = 101;
            this.panFullD.Tag = "3";
            // 
            // cbFullD
            // 
            this.cbFullD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFullD.DropDownWidth = 108;
            this.cbFullD.Items.AddRange(new object[] {
            "Все",
            "Неполные данные"});
            this.cbFullD.Location = new System.Drawing.Point(5, 21);
            this.cbFullD.Name = "cbFullD";
            this.cbFullD.Size = new System.Drawing.Size(108, 21);
            this.cbFullD.TabIndex = 29;
            this.cbFullD.SelectedIndexChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // lbFullD
            // 
            this.lbFullD.Location = new System.Drawing.Point(3, 3);
            this.lbFullD.Name = "lbFullD";
            this.lbFullD.Size = new System.Drawing.Size(49, 20);
            this.lbFullD.TabIndex = 27;
            this.lbFullD.Values.Text = "Состав";
            // 
            // panSource
            // 
            this.panSource.Controls.Add(this.cbSource);
            this.panSource.Controls.Add(this.lbSource);
            this.panSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.panSource.Location = new System.Drawing.Point(807, 0);
            this.panSource.Name = "panSource";
            this.panSource.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panSource.Size = new System.Drawing.Size(121, 53);
            this.panSource.TabIndex = 100;
            this.panSource.Tag = "3";
            this.panSource.Visible = false;
            // 
            // cbSource
            // 
            this.cbSource.DataSourcesList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbSource.DataSourcesList")));
            this.cbSource.DataSourcesListArr = new int[1];
            this.cbSource.DataSourcesListStr = "0";
            this.cbSource.Location = new System.Drawing.Point(3, 25);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(110, 20);
            this.cbSource.TabIndex = 28;
            this.cbSource.DataSourcesListSelect += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // lbSource
            // 
            this.lbSource.Location = new System.Drawing.Point(3, 1);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new System.Drawing.Size(110, 20);
            this.lbSource.TabIndex = 27;
            this.lbSource.Values.Text = "Источник данных";
            // 
            // panPred
            // 
            this.panPred.Controls.Add(this.cbUseDt);
            this.panPred.Controls.Add(this.cbUsePred);
            this.panPred.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPred.Location = new System.Drawing.Point(725, 0);
            this.panPred.Name = "panPred";
            this.panPred.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panPred.Size = new System.Drawing.Size(82, 53);
            this.panPred.TabIndex = 99;
            this.panPred.Tag = "10";
            // 
            // cbUseDt
            // 
            this.cbUseDt.Location = new System.Drawing.Point(3, 4);
            this.cbUseDt.Name = "cbUseDt";
            this.cbUseDt.Size = new System.Drawing.Size(76, 20);
            this.cbUseDt.TabIndex = 31;
            this.cbUseDt.Values.Text = "По датам";
            this.cbUseDt.CheckedChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // cbUsePred
            // 
            this.cbUsePred.Location = new System.Drawing.Point(3, 22);
            this.cbUsePred.Name = "cbUsePred";
            this.cbUsePred.Size = new System.Drawing.Size(71, 20);
            this.cbUsePred.TabIndex = 30;
            this.cbUsePred.Values.Text = "Прогноз";
            this.cbUsePred.CheckedChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // panUnits
            // 
            this.panUnits.Controls.Add(this.rbKW);
            this.panUnits.Controls.Add(this.rbMW);
            this.panUnits.Dock = System.Windows.Forms.DockStyle.Left;
            this.panUnits.Location = new System.Drawing.Point(663, 0);
            this.panUnits.Name = "panUnits";
            this.panUnits.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panUnits.Size = new System.Drawing.Size(62, 53);
            this.panUnits.TabIndex = 98;
            this.panUnits.Tag = "6";
            // 
            // rbKW
            // 
            this.rbKW.Checked = true;
            this.rbKW.Location = new System.Drawing.Point(6, 6);
            this.rbKW.Name = "rbKW";
            this.rbKW.Size = new System.Drawing.Size(47, 20);
            this.rbKW.TabIndex = 1;
            this.rbKW.Values.ExtraText = " ";
            this.rbKW.Values.Text = "КВт";
            this.rbKW.CheckedChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // rbMW
            // 
            this.rbMW.Location = new System.Drawing.Point(6, 25);
            this.rbMW.Name = "rbMW";
            this.rbMW.Size = new System.Drawing.Size(51, 20);
            this.rbMW.TabIndex = 0;
            this.rbMW.Values.ExtraText = " ";
            this.rbMW.Values.Text = "МВт";
            this.rbMW.CheckedChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // panLevel
            // 
            this.panLevel.Controls.Add(this.cbShowTabG);
            this.panLevel.Controls.Add(this.lbLevel);
            this.panLevel.Controls.Add(this.numLevel);
            this.panLevel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLevel.Location = new System.Drawing.Point(502, 0);
            this.panLevel.Name = "panLevel";
            this.panLevel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panLevel.Size = new System.Drawing.Size(161, 53);
            this.panLevel.TabIndex = 97;
            this.panLevel.Tag = "10";
            // 
            // cbShowTabG
            // 
            this.cbShowTabG.Location = new System.Drawing.Point(4, 32);
            this.cbShowTabG.Name = "cbShowTabG";
            this.cbShowTabG.Size = new System.Drawing.Size(123, 20);
            this.cbShowTabG.TabIndex = 67;
            this.cbShowTabG.Values.Text = "Графік на вкладці";
            this.cbShowTabG.CheckedChanged += new System.EventHandler(this.cbShowTabG_CheckedChanged);
            // 
            // lbLevel
            // 
            this.lbLevel.AutoSize = false;
            this.lbLevel.Location = new System.Drawing.Point(4, 0);
            this.lbLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(95, 39);
            this.lbLevel.TabIndex = 66;
            this.lbLevel.Values.Text = "Уровень\r\nвложенности\r\n";
            // 
            // numLevel
            // 
            this.numLevel.Location = new System.Drawing.Point(105, 9);
            this.numLevel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numLevel.Name = "numLevel";
            this.numLevel.Size = new System.Drawing.Size(43, 22);
            this.numLevel.TabIndex = 0;
            this.numLevel.ValueChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(1229, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 46);
            this.btnRefresh.TabIndex = 96;
            this.btnRefresh.Values.Text = "Обновить";
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click_1);
            // 
            // panDt
            // 
            this.panDt.Controls.Add(this.btAddYearE_Potr);
            this.panDt.Controls.Add(this.btDelYearE_Potr);
            this.panDt.Controls.Add(this.btDelYearB_Potr);
            this.panDt.Controls.Add(this.dtPotrBeg);
            this.panDt.Controls.Add(this.btDelMonthB_Potr);
            this.panDt.Controls.Add(this.btDelDayB_Potr);
            this.panDt.Controls.Add(this.btAddDayB_Potr);
            this.panDt.Controls.Add(this.btAddMonthB_Potr);
            this.panDt.Controls.Add(this.btDelMonthE_Potr);
            this.panDt.Controls.Add(this.dtPotrEnd);
            this.panDt.Controls.Add(this.btDelDayE_Potr);
            this.panDt.Controls.Add(this.btAddMonthE_Potr);
            this.panDt.Controls.Add(this.btAddDayE_Potr);
            this.panDt.Controls.Add(this.labDtEnd);
            this.panDt.Controls.Add(this.labdtBeg);
            this.panDt.Controls.Add(this.btAddYearB_Potr);
            this.panDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDt.Location = new System.Drawing.Point(123, 0);
            this.panDt.Name = "panDt";
            this.panDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panDt.Size = new System.Drawing.Size(379, 53);
            this.panDt.TabIndex = 90;
            this.panDt.Tag = "4";
            // 
            // btAddYearE_Potr
            // 
            this.btAddYearE_Potr.DateControl = this.dtPotrEnd;
            this.btAddYearE_Potr.DateOperation = PelleLia.DateOper.AddYear;
            this.btAddYearE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddYearE_Potr.Location = new System.Drawing.Point(351, 27);
            this.btAddYearE_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddYearE_Potr.Name = "btAddYearE_Potr";
            this.btAddYearE_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddYearE_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddYearE_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddYearE_Potr.TabIndex = 69;
            this.btAddYearE_Potr.Values.Text = "+Г";
            // 
            // dtPotrEnd
            // 
            this.dtPotrEnd.CalendarTodayDate = new System.DateTime(2010, 7, 28, 0, 0, 0, 0);
            this.dtPotrEnd.CalendarTodayText = "Сегодня:";
            this.dtPotrEnd.CustomFormat = "MM.yyyy";
            this.dtPotrEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPotrEnd.Location = new System.Drawing.Point(251, 5);
            this.dtPotrEnd.Name = "dtPotrEnd";
            this.dtPotrEnd.Size = new System.Drawing.Size(121, 21);
            this.dtPotrEnd.TabIndex = 58;
            this.dtPotrEnd.ValueChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // btDelYearE_Potr
            // 
            this.btDelYearE_Potr.DateControl = this.dtPotrEnd;
            this.btDelYearE_Potr.DateOperation = PelleLia.DateOper.DelYear;
            this.btDelYearE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelYearE_Potr.Location = new System.Drawing.Point(251, 27);
            this.btDelYearE_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelYearE_Potr.Name = "btDelYearE_Potr";
            this.btDelYearE_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelYearE_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelYearE_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelYearE_Potr.TabIndex = 68;
            this.btDelYearE_Potr.Values.Text = "-Г";
            // 
            // btDelYearB_Potr
            // 
            this.btDelYearB_Potr.DateControl = this.dtPotrBeg;
            this.btDelYearB_Potr.DateOperation = PelleLia.DateOper.DelYear;
            this.btDelYearB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelYearB_Potr.Location = new System.Drawing.Point(68, 27);
            this.btDelYearB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelYearB_Potr.Name = "btDelYearB_Potr";
            this.btDelYearB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelYearB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelYearB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelYearB_Potr.TabIndex = 66;
            this.btDelYearB_Potr.Values.Text = "-Г";
            // 
            // dtPotrBeg
            // 
            this.dtPotrBeg.CalendarTodayDate = new System.DateTime(0L);
            this.dtPotrBeg.CalendarTodayText = "Сегодня:";
            this.dtPotrBeg.CustomFormat = "MM.yyyy";
            this.dtPotrBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPotrBeg.Location = new System.Drawing.Point(68, 5);
            this.dtPotrBeg.Name = "dtPotrBeg";
            this.dtPotrBeg.Size = new System.Drawing.Size(121, 21);
            this.dtPotrBeg.TabIndex = 53;
            this.dtPotrBeg.ValueChanged += new System.EventHandler(this.dtPotrBeg_ValueChanged);
            // 
            // btDelMonthB_Potr
            // 
            this.btDelMonthB_Potr.DateControl = this.dtPotrBeg;
            this.btDelMonthB_Potr.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_Potr.Location = new System.Drawing.Point(88, 27);
            this.btDelMonthB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_Potr.Name = "btDelMonthB_Potr";
            this.btDelMonthB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelMonthB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthB_Potr.TabIndex = 49;
            this.btDelMonthB_Potr.Values.Text = "-M";
            // 
            // btDelDayB_Potr
            // 
            this.btDelDayB_Potr.DateControl = this.dtPotrBeg;
            this.btDelDayB_Potr.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_Potr.Location = new System.Drawing.Point(108, 27);
            this.btDelDayB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_Potr.Name = "btDelDayB_Potr";
            this.btDelDayB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelDayB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayB_Potr.TabIndex = 50;
            this.btDelDayB_Potr.Values.Text = "-1";
            // 
            // btAddDayB_Potr
            // 
            this.btAddDayB_Potr.DateControl = this.dtPotrBeg;
            this.btAddDayB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_Potr.Location = new System.Drawing.Point(128, 27);
            this.btAddDayB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_Potr.Name = "btAddDayB_Potr";
            this.btAddDayB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddDayB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayB_Potr.TabIndex = 51;
            this.btAddDayB_Potr.Values.Text = "+1";
            // 
            // btAddMonthB_Potr
            // 
            this.btAddMonthB_Potr.DateControl = this.dtPotrBeg;
            this.btAddMonthB_Potr.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB_Potr.Location = new System.Drawing.Point(148, 27);
            this.btAddMonthB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthB_Potr.Name = "btAddMonthB_Potr";
            this.btAddMonthB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddMonthB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthB_Potr.TabIndex = 52;
            this.btAddMonthB_Potr.Values.Text = "+M";
            // 
            // btDelMonthE_Potr
            // 
            this.btDelMonthE_Potr.DateControl = this.dtPotrEnd;
            this.btDelMonthE_Potr.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE_Potr.Location = new System.Drawing.Point(271, 27);
            this.btDelMonthE_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthE_Potr.Name = "btDelMonthE_Potr";
            this.btDelMonthE_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelMonthE_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthE_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthE_Potr.TabIndex = 54;
            this.btDelMonthE_Potr.Values.Text = "-M";
            // 
            // btDelDayE_Potr
            // 
            this.btDelDayE_Potr.DateControl = this.dtPotrEnd;
            this.btDelDayE_Potr.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayE_Potr.Location = new System.Drawing.Point(291, 27);
            this.btDelDayE_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayE_Potr.Name = "btDelDayE_Potr";
            this.btDelDayE_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelDayE_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayE_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayE_Potr.TabIndex = 55;
            this.btDelDayE_Potr.Values.Text = "-1";
            // 
            // btAddMonthE_Potr
            // 
            this.btAddMonthE_Potr.DateControl = this.dtPotrEnd;
            this.btAddMonthE_Potr.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthE_Potr.Location = new System.Drawing.Point(331, 27);
            this.btAddMonthE_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthE_Potr.Name = "btAddMonthE_Potr";
            this.btAddMonthE_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddMonthE_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthE_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthE_Potr.TabIndex = 57;
            this.btAddMonthE_Potr.Values.Text = "+M";
            // 
            // btAddDayE_Potr
            // 
            this.btAddDayE_Potr.DateControl = this.dtPotrEnd;
            this.btAddDayE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayE_Potr.Location = new System.Drawing.Point(311, 27);
            this.btAddDayE_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayE_Potr.Name = "btAddDayE_Potr";
            this.btAddDayE_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddDayE_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayE_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayE_Potr.TabIndex = 56;
            this.btAddDayE_Potr.Values.Text = "+1";
            // 
            // labDtEnd
            // 
            this.labDtEnd.Location = new System.Drawing.Point(190, 9);
            this.labDtEnd.Name = "labDtEnd";
            this.labDtEnd.Size = new System.Drawing.Size(59, 36);
            this.labDtEnd.TabIndex = 25;
            this.labDtEnd.Values.Text = "Конец\r\nпериода";
            // 
            // labdtBeg
            // 
            this.labdtBeg.AutoSize = false;
            this.labdtBeg.Location = new System.Drawing.Point(3, 9);
            this.labdtBeg.Name = "labdtBeg";
            this.labdtBeg.Size = new System.Drawing.Size(64, 36);
            this.labdtBeg.TabIndex = 65;
            this.labdtBeg.Values.Text = "Начало\r\nпериода\r\n";
            // 
            // btAddYearB_Potr
            // 
            this.btAddYearB_Potr.DateControl = this.dtPotrBeg;
            this.btAddYearB_Potr.DateOperation = PelleLia.DateOper.AddYear;
            this.btAddYearB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddYearB_Potr.Location = new System.Drawing.Point(168, 27);
            this.btAddYearB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddYearB_Potr.Name = "btAddYearB_Potr";
            this.btAddYearB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddYearB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddYearB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddYearB_Potr.TabIndex = 67;
            this.btAddYearB_Potr.Values.Text = "+Г";
            // 
            // panZoneTypeDt
            // 
            this.panZoneTypeDt.Controls.Add(this.cbPeriodPotr);
            this.panZoneTypeDt.Controls.Add(this.lbTypeD);
            this.panZoneTypeDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZoneTypeDt.Location = new System.Drawing.Point(0, 0);
            this.panZoneTypeDt.Name = "panZoneTypeDt";
            this.panZoneTypeDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panZoneTypeDt.Size = new System.Drawing.Size(123, 53);
            this.panZoneTypeDt.TabIndex = 89;
            this.panZoneTypeDt.Tag = "3";
            // 
            // cbPeriodPotr
            // 
            this.cbPeriodPotr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriodPotr.DropDownWidth = 108;
            this.cbPeriodPotr.Items.AddRange(new object[] {
            "день",
            "месяц",
            "период"});
            this.cbPeriodPotr.Location = new System.Drawing.Point(5, 21);
            this.cbPeriodPotr.Name = "cbPeriodPotr";
            this.cbPeriodPotr.Size = new System.Drawing.Size(108, 21);
            this.cbPeriodPotr.TabIndex = 29;
            this.cbPeriodPotr.SelectedIndexChanged += new System.EventHandler(this.cbPeriodPotr_SelectedIndexChanged);
            // 
            // lbTypeD
            // 
            this.lbTypeD.Location = new System.Drawing.Point(3, 3);
            this.lbTypeD.Name = "lbTypeD";
            this.lbTypeD.Size = new System.Drawing.Size(62, 20);
            this.lbTypeD.TabIndex = 27;
            this.lbTypeD.Values.Text = "Тип даты";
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
            this.HGToolFider.Size = new System.Drawing.Size(181, 31);
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGToolFider.TabIndex = 10;
            this.HGToolFider.ValuesPrimary.Image = null;
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size(307, 31);
            this.kryptonPanel2.TabIndex = 0;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.kryptonButton1);
            this.kryptonPanel3.Controls.Add(this.kryptonPanel4);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel3.Size = new System.Drawing.Size(307, 31);
            this.kryptonPanel3.TabIndex = 32;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(5, 3);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(52, 25);
            this.kryptonButton1.TabIndex = 33;
            this.kryptonButton1.Values.Text = "Искать";
            // 
            // kryptonPanel4
            // 
            this.kryptonPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel4.Controls.Add(this.kryptonTextBox1);
            this.kryptonPanel4.Location = new System.Drawing.Point(63, 4);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel4.Size = new System.Drawing.Size(239, 24);
            this.kryptonPanel4.TabIndex = 33;
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonTextBox1.Location = new System.Drawing.Point(1, 1);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new System.Drawing.Size(237, 20);
            this.kryptonTextBox1.TabIndex = 0;
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 60000;
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // fViewBalanceRP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1360, 475);
            this.Controls.Add(this.spcMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fViewBalanceRP";
            this.Text = "Баланс РП";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewBalanceRP_FormClosed);
            this.Load += new System.EventHandler(this.fViewBalanceRP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel2)).EndInit();
            this.spcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabAll)).EndInit();
            this.tabAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabText)).EndInit();
            this.tabText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitC.Panel1)).EndInit();
            this.SplitC.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitC.Panel2)).EndInit();
            this.SplitC.Panel2.ResumeLayout(false);
            this.SplitC.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitC)).EndInit();
            this.SplitC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBalance)).EndInit();
            this.pmnGr30Cell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy.Panel)).EndInit();
            this.gbCopy.Panel.ResumeLayout(false);
            this.gbCopy.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy)).EndInit();
            this.gbCopy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSType)).EndInit();
            this.panSType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeTo)).EndInit();
            this.toolGrp.ResumeLayout(false);
            this.toolGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGraph)).EndInit();
            this.tabGraph.ResumeLayout(false);
            this.tabGraph.PerformLayout();
            this.toolGrp2.ResumeLayout(false);
            this.toolGrp2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPotr)).EndInit();
            this.panPotr.ResumeLayout(false);
            this.panPotr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFullD)).EndInit();
            this.panFullD.ResumeLayout(false);
            this.panFullD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSource)).EndInit();
            this.panSource.ResumeLayout(false);
            this.panSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).EndInit();
            this.panPred.ResumeLayout(false);
            this.panPred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).EndInit();
            this.panUnits.ResumeLayout(false);
            this.panUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLevel)).EndInit();
            this.panLevel.ResumeLayout(false);
            this.panLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).EndInit();
            this.panDt.ResumeLayout(false);
            this.panDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZoneTypeDt)).EndInit();
            this.panZoneTypeDt.ResumeLayout(false);
            this.panZoneTypeDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodPotr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).EndInit();
            this.HGToolFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            this.kryptonPanel4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
