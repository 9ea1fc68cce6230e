/*
 * Builds the consumption viewer's window: a top strip of filter panels, a hidden options strip,
 * and a bottom-tabbed navigator with a read-only grid page and a ZedGraph chart page. Filter
 * panels are docked left inside a scrollable strip. Their Tag strings run "1" to "9" in the order
 * they appear from left to right. User actions on the radio buttons, check boxes, combos, date
 * pickers, grid, toolbar and context menu are routed to the form's own handler methods. Several
 * controls share one handler.
 */
namespace ARM
{
    public partial class fViewConsumption : fBaseViewForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Owns cntMenu, the only component here constructed with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every control is created first, then each is wrapped in BeginInit/SuspendLayout,
        /// configured, and released with EndInit/ResumeLayout, so docking is computed once at the
        /// end. Docked controls are laid out in reverse of the order they were added. panPotr is
        /// added last, so it takes the top 76 pixels. panOptions sits below it at 76, and TCPotr
        /// fills from 149 (76 + 73). Inside panPotr, PDRPokaz is likewise added last and lands at x
        /// = 0. panLoss ends at 1169, wider than the 1098 client width, which AutoScroll covers
        /// with a scroll bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fViewConsumption));
            this.panPotr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panLoss = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbLoss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbWithoutLoss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbWithLoss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panPercent = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbPercent = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panUseDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbUseCalcDate = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUseAutoread = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUseDt = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panUnits = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbKW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbMW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panGr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbtTech = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbtRegular = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.stmTime = new SelectTime();
            this.btAddYearE_Potr = new PelleLia.DateChangeButton();
            this.dtPotrEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelYearE_Potr = new PelleLia.DateChangeButton();
            this.btDelYearB_Potr = new PelleLia.DateChangeButton();
            this.dtPotrBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.ltm1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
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
            this.cbZonePotr = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbPeriodPotr = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnOptions = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panCbbDr2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDr2 = new ChannelListControl();
            this.lblDr2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.PDRPokaz = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDr = new ChannelListControl();
            this.lblDr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.TCPotr = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabPotrTxt = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.gridPotr = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.tabPotrGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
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
            this.btFromZero = new System.Windows.Forms.ToolStripButton();
            this.panOptions = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edPrognosisAnalysisPercent = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.cbPrognosisAnalysisOnlyDiff = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbShowPrognosisAnalysis = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cntMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmpathAll = new System.Windows.Forms.ToolStripMenuItem();
            this.grbPrognosisAnalysis = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.panPred = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbTypeGr = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbAllDS = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUsePred = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblTypeGr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDS = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbSource = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbListS = new DataSourcesListControl();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbTypeP = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbTypeA = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPotr)).BeginInit();
            this.panPotr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLoss)).BeginInit();
            this.panLoss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPercent)).BeginInit();
            this.panPercent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUseDt)).BeginInit();
            this.panUseDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).BeginInit();
            this.panUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panGr)).BeginInit();
            this.panGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).BeginInit();
            this.panDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZoneTypeDt)).BeginInit();
            this.panZoneTypeDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbZonePotr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodPotr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panCbbDr2)).BeginInit();
            this.panCbbDr2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPokaz)).BeginInit();
            this.PDRPokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCPotr)).BeginInit();
            this.TCPotr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrTxt)).BeginInit();
            this.tabPotrTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPotr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrGr)).BeginInit();
            this.tabPotrGr.SuspendLayout();
            this.toolGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panOptions)).BeginInit();
            this.panOptions.SuspendLayout();
            this.cntMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis.Panel)).BeginInit();
            this.grbPrognosisAnalysis.Panel.SuspendLayout();
            this.grbPrognosisAnalysis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).BeginInit();
            this.panPred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDS)).BeginInit();
            this.panDS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panPotr
            // 
            this.panPotr.AutoScroll = true;
            this.panPotr.Controls.Add(this.panLoss);
            this.panPotr.Controls.Add(this.panPercent);
            this.panPotr.Controls.Add(this.panUseDt);
            this.panPotr.Controls.Add(this.panUnits);
            this.panPotr.Controls.Add(this.panGr);
            this.panPotr.Controls.Add(this.panDt);
            this.panPotr.Controls.Add(this.panZoneTypeDt);
            this.panPotr.Controls.Add(this.btnOptions);
            this.panPotr.Controls.Add(this.panCbbDr2);
            this.panPotr.Controls.Add(this.PDRPokaz);
            this.panPotr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPotr.Location = new System.Drawing.Point(0, 0);
            this.panPotr.Name = "panPotr";
            this.panPotr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panPotr.Size = new System.Drawing.Size(1098, 76);
            this.panPotr.TabIndex = 3;
            // 
            // panLoss
            // 
            this.panLoss.Controls.Add(this.kryptonPanel1);
            this.panLoss.Controls.Add(this.rbLoss);
            this.panLoss.Controls.Add(this.rbWithoutLoss);
            this.panLoss.Controls.Add(this.rbWithLoss);
            this.panLoss.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLoss.Location = new System.Drawing.Point(1071, 0);
            this.panLoss.Name = "panLoss";
            this.panLoss.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panLoss.Size = new System.Drawing.Size(98, 59);
            this.panLoss.TabIndex = 83;
            this.panLoss.Tag = "9";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Location = new System.Drawing.Point(100, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.kryptonPanel1.Size = new System.Drawing.Size(98, 50);
            this.kryptonPanel1.TabIndex = 88;
            this.kryptonPanel1.Tag = "9";
            // 
            // rbLoss
            // 
            this.rbLoss.Location = new System.Drawing.Point(5, 33);
            this.rbLoss.Name = "rbLoss";
            this.rbLoss.Size = new System.Drawing.Size(70, 20);
            this.rbLoss.TabIndex = 2;
            this.rbLoss.Values.ExtraText = " ";
            this.rbLoss.Values.Text = "Потери";
            this.rbLoss.CheckedChanged += new System.EventHandler(this.rbWithoutLoss_CheckedChanged);
            // 
            // rbWithoutLoss
            // 
            this.rbWithoutLoss.Checked = true;
            this.rbWithoutLoss.Location = new System.Drawing.Point(5, 0);
            this.rbWithoutLoss.Name = "rbWithoutLoss";
            this.rbWithoutLoss.Size = new System.Drawing.Size(89, 20);
            this.rbWithoutLoss.TabIndex = 1;
            this.rbWithoutLoss.Values.ExtraText = " ";
            this.rbWithoutLoss.Values.Text = "Без потерь";
            this.rbWithoutLoss.CheckedChanged += new System.EventHandler(this.rbWithoutLoss_CheckedChanged);
            // 
            // rbWithLoss
            // 
            this.rbWithLoss.Location = new System.Drawing.Point(5, 17);
            this.rbWithLoss.Name = "rbWithLoss";
            this.rbWithLoss.Size = new System.Drawing.Size(94, 20);
            this.rbWithLoss.TabIndex = 0;
            this.rbWithLoss.Values.ExtraText = " ";
            this.rbWithLoss.Values.Text = "С потерями";
            this.rbWithLoss.CheckedChanged += new System.EventHandler(this.rbWithoutLoss_CheckedChanged);
            // 
            // panPercent
            // 
            this.panPercent.Controls.Add(this.chbPercent);
            this.panPercent.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPercent.Location = new System.Drawing.Point(1028, 0);
            this.panPercent.Name = "panPercent";
            this.panPercent.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panPercent.Size = new System.Drawing.Size(43, 59);
            this.panPercent.TabIndex = 70;
            this.panPercent.Tag = "8";
            // 
            // chbPercent
            // 
            this.chbPercent.Location = new System.Drawing.Point(3, 14);
            this.chbPercent.Name = "chbPercent";
            this.chbPercent.Size = new System.Drawing.Size(34, 20);
            this.chbPercent.TabIndex = 31;
            this.chbPercent.Values.Text = "%";
            this.chbPercent.CheckedChanged += new System.EventHandler(this.chbPercent_CheckedChanged);
            // 
            // panUseDt
            // 
            this.panUseDt.Controls.Add(this.cbUseCalcDate);
            this.panUseDt.Controls.Add(this.cbUseAutoread);
            this.panUseDt.Controls.Add(this.cbUseDt);
            this.panUseDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panUseDt.Location = new System.Drawing.Point(927, 0);
            this.panUseDt.Name = "panUseDt";
            this.panUseDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panUseDt.Size = new System.Drawing.Size(101, 59);
            this.panUseDt.TabIndex = 69;
            this.panUseDt.Tag = "7";
            // 
            // cbUseCalcDate
            // 
            this.cbUseCalcDate.Location = new System.Drawing.Point(3, 33);
            this.cbUseCalcDate.Name = "cbUseCalcDate";
            this.cbUseCalcDate.Size = new System.Drawing.Size(111, 20);
            this.cbUseCalcDate.TabIndex = 32;
            this.cbUseCalcDate.Values.Text = "По расчет. дню";
            this.cbUseCalcDate.CheckedChanged += new System.EventHandler(this.cbUseControlDate_CheckedChanged);
            // 
            // cbUseAutoread
            // 
            this.cbUseAutoread.Location = new System.Drawing.Point(3, 17);
            this.cbUseAutoread.Name = "cbUseAutoread";
            this.cbUseAutoread.Size = new System.Drawing.Size(111, 20);
            this.cbUseAutoread.TabIndex = 31;
            this.cbUseAutoread.Values.Text = "По показаниям";
            this.cbUseAutoread.CheckedChanged += new System.EventHandler(this.cbUseAutoread_CheckedChanged);
            // 
            // cbUseDt
            // 
            this.cbUseDt.Location = new System.Drawing.Point(3, 0);
            this.cbUseDt.Name = "cbUseDt";
            this.cbUseDt.Size = new System.Drawing.Size(76, 20);
            this.cbUseDt.TabIndex = 30;
            this.cbUseDt.Values.Text = "По датам";
            this.cbUseDt.CheckedChanged += new System.EventHandler(this.cbUseDt_CheckedChanged);
            // 
            // panUnits
            // 
            this.panUnits.Controls.Add(this.rbKW);
            this.panUnits.Controls.Add(this.rbMW);
            this.panUnits.Dock = System.Windows.Forms.DockStyle.Left;
            this.panUnits.Location = new System.Drawing.Point(865, 0);
            this.panUnits.Name = "panUnits";
            this.panUnits.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panUnits.Size = new System.Drawing.Size(62, 59);
            this.panUnits.TabIndex = 68;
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
            this.rbKW.CheckedChanged += new System.EventHandler(this.rbKW_CheckedChanged);
            // 
            // rbMW
            // 
            this.rbMW.Location = new System.Drawing.Point(6, 25);
            this.rbMW.Name = "rbMW";
            this.rbMW.Size = new System.Drawing.Size(51, 20);
            this.rbMW.TabIndex = 0;
            this.rbMW.Values.ExtraText = " ";
            this.rbMW.Values.Text = "МВт";
            // 
            // panGr
            // 
            this.panGr.Controls.Add(this.rbtTech);
            this.panGr.Controls.Add(this.rbtRegular);
            this.panGr.Dock = System.Windows.Forms.DockStyle.Left;
            this.panGr.Location = new System.Drawing.Point(787, 0);
            this.panGr.Name = "panGr";
            this.panGr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panGr.Size = new System.Drawing.Size(78, 59);
            this.panGr.TabIndex = 84;
            this.panGr.Tag = "5";
            // 
            // rbtTech
            // 
            this.rbtTech.Location = new System.Drawing.Point(6, 25);
            this.rbtTech.Name = "rbtTech";
            this.rbtTech.Size = new System.Drawing.Size(73, 20);
            this.rbtTech.TabIndex = 2;
            this.rbtTech.Values.ExtraText = " ";
            this.rbtTech.Values.Text = "Первич.";
            this.rbtTech.CheckedChanged += new System.EventHandler(this.rbtTech_CheckedChanged);
            // 
            // rbtRegular
            // 
            this.rbtRegular.Checked = true;
            this.rbtRegular.Location = new System.Drawing.Point(6, 6);
            this.rbtRegular.Name = "rbtRegular";
            this.rbtRegular.Size = new System.Drawing.Size(73, 20);
            this.rbtRegular.TabIndex = 0;
            this.rbtRegular.Values.ExtraText = " ";
            this.rbtRegular.Values.Text = "Основн.";
            this.rbtRegular.CheckedChanged += new System.EventHandler(this.rbtRegular_CheckedChanged);
            // 
            // panDt
            // 
            this.panDt.Controls.Add(this.stmTime);
            this.panDt.Controls.Add(this.btAddYearE_Potr);
            this.panDt.Controls.Add(this.btDelYearE_Potr);
            this.panDt.Controls.Add(this.btDelYearB_Potr);
            this.panDt.Controls.Add(this.dtPotrBeg);
            this.panDt.Controls.Add(this.ltm1);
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
            this.panDt.Location = new System.Drawing.Point(424, 0);
            this.panDt.Name = "panDt";
            this.panDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panDt.Size = new System.Drawing.Size(363, 59);
            this.panDt.TabIndex = 70;
            this.panDt.Tag = "4";
            // 
            // stmTime
            // 
            this.stmTime.Interval = System.TimeSpan.Parse("00:30:00");
            this.stmTime.Location = new System.Drawing.Point(58, 49);
            this.stmTime.Margin = new System.Windows.Forms.Padding(4);
            this.stmTime.Name = "stmTime";
            this.stmTime.Size = new System.Drawing.Size(60, 21);
            this.stmTime.TabIndex = 70;
            this.stmTime.Value = System.TimeSpan.Parse("00:00:00");
            this.stmTime.Visible = false;
            this.stmTime.ValueChanged += new System.EventHandler(this.stmTime_ValueChanged);
            // 
            // btAddYearE_Potr
            // 
            this.btAddYearE_Potr.DateControl = this.dtPotrEnd;
            this.btAddYearE_Potr.DateOperation = PelleLia.DateOper.AddYear;
            this.btAddYearE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddYearE_Potr.Location = new System.Drawing.Point(335, 28);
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
            this.dtPotrEnd.Location = new System.Drawing.Point(235, 6);
            this.dtPotrEnd.Name = "dtPotrEnd";
            this.dtPotrEnd.Size = new System.Drawing.Size(121, 21);
            this.dtPotrEnd.TabIndex = 58;
            this.dtPotrEnd.ValueChanged += new System.EventHandler(this.dtBeg_ValueChanged);
            // 
            // btDelYearE_Potr
            // 
            this.btDelYearE_Potr.DateControl = this.dtPotrEnd;
            this.btDelYearE_Potr.DateOperation = PelleLia.DateOper.DelYear;
            this.btDelYearE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelYearE_Potr.Location = new System.Drawing.Point(235, 28);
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
            this.btDelYearB_Potr.Location = new System.Drawing.Point(57, 28);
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
            this.dtPotrBeg.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtPotrBeg.CalendarTodayText = "Сегодня:";
            this.dtPotrBeg.CustomFormat = "MM.yyyy";
            this.dtPotrBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPotrBeg.Location = new System.Drawing.Point(57, 6);
            this.dtPotrBeg.Name = "dtPotrBeg";
            this.dtPotrBeg.Size = new System.Drawing.Size(121, 21);
            this.dtPotrBeg.TabIndex = 53;
            this.dtPotrBeg.ValueChanged += new System.EventHandler(this.dtBeg_ValueChanged);
            // 
            // ltm1
            // 
            this.ltm1.AutoSize = false;
            this.ltm1.Location = new System.Drawing.Point(-2, 48);
            this.ltm1.Name = "ltm1";
            this.ltm1.Size = new System.Drawing.Size(56, 21);
            this.ltm1.TabIndex = 62;
            this.ltm1.Values.Text = "Сдвиг\t\t";
            this.ltm1.Visible = false;
            // 
            // btDelMonthB_Potr
            // 
            this.btDelMonthB_Potr.DateControl = this.dtPotrBeg;
            this.btDelMonthB_Potr.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_Potr.Location = new System.Drawing.Point(77, 28);
            this.btDelMonthB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_Potr.Name = "btDelMonthB_Potr";
            this.btDelMonthB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelMonthB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthB_Potr.TabIndex = 49;
            this.btDelMonthB_Potr.Values.Text = "-M";
            this.btDelMonthB_Potr.Click += new System.EventHandler(this.btDtCh_Click);
            // 
            // btDelDayB_Potr
            // 
            this.btDelDayB_Potr.DateControl = this.dtPotrBeg;
            this.btDelDayB_Potr.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_Potr.Location = new System.Drawing.Point(97, 28);
            this.btDelDayB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_Potr.Name = "btDelDayB_Potr";
            this.btDelDayB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelDayB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayB_Potr.TabIndex = 50;
            this.btDelDayB_Potr.Values.Text = "-1";
            this.btDelDayB_Potr.Click += new System.EventHandler(this.btDtCh_Click);
            // 
            // btAddDayB_Potr
            // 
            this.btAddDayB_Potr.DateControl = this.dtPotrBeg;
            this.btAddDayB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_Potr.Location = new System.Drawing.Point(117, 28);
            this.btAddDayB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_Potr.Name = "btAddDayB_Potr";
            this.btAddDayB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddDayB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayB_Potr.TabIndex = 51;
            this.btAddDayB_Potr.Values.Text = "+1";
            this.btAddDayB_Potr.Click += new System.EventHandler(this.btDtCh_Click);
            // 
            // btAddMonthB_Potr
            // 
            this.btAddMonthB_Potr.DateControl = this.dtPotrBeg;
            this.btAddMonthB_Potr.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB_Potr.Location = new System.Drawing.Point(137, 28);
            this.btAddMonthB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthB_Potr.Name = "btAddMonthB_Potr";
            this.btAddMonthB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddMonthB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthB_Potr.TabIndex = 52;
            this.btAddMonthB_Potr.Values.Text = "+M";
            this.btAddMonthB_Potr.Click += new System.EventHandler(this.btDtCh_Click);
            // 
            // btDelMonthE_Potr
            // 
            this.btDelMonthE_Potr.DateControl = this.dtPotrEnd;
            this.btDelMonthE_Potr.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE_Potr.Location = new System.Drawing.Point(255, 28);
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
            this.btDelDayE_Potr.Location = new System.Drawing.Point(275, 28);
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
            this.btAddMonthE_Potr.Location = new System.Drawing.Point(315, 28);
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
            this.btAddDayE_Potr.Location = new System.Drawing.Point(295, 28);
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
            this.labDtEnd.Location = new System.Drawing.Point(181, 9);
            this.labDtEnd.Name = "labDtEnd";
            this.labDtEnd.Size = new System.Drawing.Size(59, 36);
            this.labDtEnd.TabIndex = 25;
            this.labDtEnd.Values.Text = "Конец\r\nпериода";
            // 
            // labdtBeg
            // 
            this.labdtBeg.AutoSize = false;
            this.labdtBeg.Location = new System.Drawing.Point(-2, 9);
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
            this.btAddYearB_Potr.Location = new System.Drawing.Point(157, 28);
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
            this.panZoneTypeDt.Controls.Add(this.cbZonePotr);
            this.panZoneTypeDt.Controls.Add(this.cbPeriodPotr);
            this.panZoneTypeDt.Controls.Add(this.kryptonLabel2);
            this.panZoneTypeDt.Controls.Add(this.kryptonLabel1);
            this.panZoneTypeDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZoneTypeDt.Location = new System.Drawing.Point(184, 0);
            this.panZoneTypeDt.Name = "panZoneTypeDt";
            this.panZoneTypeDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panZoneTypeDt.Size = new System.Drawing.Size(240, 59);
            this.panZoneTypeDt.TabIndex = 69;
            this.panZoneTypeDt.Tag = "3";
            // 
            // cbZonePotr
            // 
            this.cbZonePotr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZonePotr.DropDownWidth = 108;
            this.cbZonePotr.Location = new System.Drawing.Point(3, 18);
            this.cbZonePotr.Name = "cbZonePotr";
            this.cbZonePotr.Size = new System.Drawing.Size(127, 21);
            this.cbZonePotr.TabIndex = 30;
            this.cbZonePotr.SelectedIndexChanged += new System.EventHandler(this.cbZonePotr_SelectedIndexChanged);
            // 
            // cbPeriodPotr
            // 
            this.cbPeriodPotr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriodPotr.DropDownWidth = 108;
            this.cbPeriodPotr.Items.AddRange(new object[] {
            "день",
            "месяц",
            "период",
            "последнее зн.",
            "период со сдвигом",
            "сутки со сдвигом",
            "год"});
            this.cbPeriodPotr.Location = new System.Drawing.Point(133, 18);
            this.cbPeriodPotr.Name = "cbPeriodPotr";
            this.cbPeriodPotr.Size = new System.Drawing.Size(103, 21);
            this.cbPeriodPotr.TabIndex = 29;
            this.cbPeriodPotr.SelectedIndexChanged += new System.EventHandler(this.cbPeriod_SelectedIndexChanged);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(18, 0);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(74, 20);
            this.kryptonLabel2.TabIndex = 28;
            this.kryptonLabel2.Values.Text = "Зоны суток";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(131, 0);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel1.TabIndex = 27;
            this.kryptonLabel1.Values.Text = "Тип даты";
            // 
            // btnOptions
            // 
            this.btnOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOptions.Location = new System.Drawing.Point(1169, 0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.btnOptions.Size = new System.Drawing.Size(25, 59);
            this.btnOptions.TabIndex = 89;
            this.btnOptions.Values.Text = ">>";
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // panCbbDr2
            // 
            this.panCbbDr2.Controls.Add(this.clcDr2);
            this.panCbbDr2.Controls.Add(this.lblDr2);
            this.panCbbDr2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panCbbDr2.Location = new System.Drawing.Point(92, 0);
            this.panCbbDr2.Name = "panCbbDr2";
            this.panCbbDr2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panCbbDr2.Size = new System.Drawing.Size(92, 59);
            this.panCbbDr2.TabIndex = 86;
            this.panCbbDr2.Tag = "2";
            this.panCbbDr2.Visible = false;
            // 
            // clcDr2
            // 
            this.clcDr2.BackColor = System.Drawing.Color.Transparent;
            this.clcDr2.Location = new System.Drawing.Point(2, 14);
            this.clcDr2.Margin = new System.Windows.Forms.Padding(4);
            this.clcDr2.Name = "clcDr2";
            this.clcDr2.Size = new System.Drawing.Size(90, 59);
            this.clcDr2.TabIndex = 13;
            this.clcDr2.ChannelsSelect += new System.EventHandler(this.clcDr_SelectChanged2);
            // 
            // lblDr2
            // 
            this.lblDr2.Location = new System.Drawing.Point(0, -2);
            this.lblDr2.Name = "lblDr2";
            this.lblDr2.Size = new System.Drawing.Size(44, 20);
            this.lblDr2.TabIndex = 53;
            this.lblDr2.Values.Text = "Канал";
            // 
            // PDRPokaz
            // 
            this.PDRPokaz.Controls.Add(this.clcDr);
            this.PDRPokaz.Controls.Add(this.lblDr);
            this.PDRPokaz.Dock = System.Windows.Forms.DockStyle.Left;
            this.PDRPokaz.Location = new System.Drawing.Point(0, 0);
            this.PDRPokaz.Name = "PDRPokaz";
            this.PDRPokaz.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.PDRPokaz.Size = new System.Drawing.Size(92, 59);
            this.PDRPokaz.TabIndex = 85;
            this.PDRPokaz.Tag = "1";
            // 
            // clcDr
            // 
            this.clcDr.BackColor = System.Drawing.Color.Transparent;
            this.clcDr.Location = new System.Drawing.Point(2, 14);
            this.clcDr.Margin = new System.Windows.Forms.Padding(4);
            this.clcDr.Name = "clcDr";
            this.clcDr.Size = new System.Drawing.Size(90, 60);
            this.clcDr.TabIndex = 13;
            this.clcDr.ChannelsSelect += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // lblDr
            // 
            this.lblDr.Location = new System.Drawing.Point(0, -2);
            this.lblDr.Name = "lblDr";
            this.lblDr.Size = new System.Drawing.Size(53, 20);
            this.lblDr.TabIndex = 53;
            this.lblDr.Values.Text = "Каналы";
            // 
            // TCPotr
            // 
            this.TCPotr.AllowPageReorder = false;
            this.TCPotr.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.TCPotr.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCPotr.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCPotr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCPotr.Location = new System.Drawing.Point(0, 149);
            this.TCPotr.Name = "TCPotr";
            this.TCPotr.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabPotrTxt,
            this.tabPotrGr});
            this.TCPotr.SelectedIndex = 0;
            this.TCPotr.Size = new System.Drawing.Size(1098, 310);
            this.TCPotr.TabIndex = 6;
            this.TCPotr.SelectedPageChanged += new System.EventHandler(this.TCPotr_SelectedIndexChanged);
            this.TCPotr.TabIndexChanged += new System.EventHandler(this.TCPotr_SelectedIndexChanged);
            // 
            // tabPotrTxt
            // 
            this.tabPotrTxt.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPotrTxt.Controls.Add(this.panel1);
            this.tabPotrTxt.Flags = 65534;
            this.tabPotrTxt.LastVisibleSet = true;
            this.tabPotrTxt.Margin = new System.Windows.Forms.Padding(0);
            this.tabPotrTxt.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPotrTxt.Name = "tabPotrTxt";
            this.tabPotrTxt.Size = new System.Drawing.Size(1096, 283);
            this.tabPotrTxt.Text = "Текстовый режим";
            this.tabPotrTxt.ToolTipTitle = "Page ToolTip";
            this.tabPotrTxt.UniqueName = "5542594CA5AC475AE888FE4A7A33A231";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridPotr);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1096, 283);
            this.panel1.TabIndex = 4;
            // 
            // gridPotr
            // 
            this.gridPotr.AllowUserToAddRows = false;
            this.gridPotr.AllowUserToDeleteRows = false;
            this.gridPotr.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.gridPotr.ColumnHeadersHeight = 24;
            this.gridPotr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPotr.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridPotr.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.gridPotr.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridPotr.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridPotr.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridPotr.Location = new System.Drawing.Point(0, 0);
            this.gridPotr.Name = "gridPotr";
            this.gridPotr.ReadOnly = true;
            this.gridPotr.RowHeadersVisible = false;
            this.gridPotr.RowHeadersWidth = 20;
            this.gridPotr.RowTemplate.Height = 24;
            this.gridPotr.Size = new System.Drawing.Size(1096, 283);
            this.gridPotr.TabIndex = 1;
            this.gridPotr.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPotr_CellContentClick);
            this.gridPotr.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridPotr_CellFormatting);
            this.gridPotr.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPotr_ColumnHeaderMouseClick);
            this.gridPotr.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridPotr_ColumnWidthChanged);
            this.gridPotr.SelectionChanged += new System.EventHandler(this.gridPotr_SelectionChanged);
            this.gridPotr.Sorted += new System.EventHandler(this.gridPotr_Sorted);
            // 
            // tabPotrGr
            // 
            this.tabPotrGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPotrGr.Controls.Add(this.zedGrPotreb);
            this.tabPotrGr.Controls.Add(this.toolGrp);
            this.tabPotrGr.Flags = 65534;
            this.tabPotrGr.LastVisibleSet = true;
            this.tabPotrGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabPotrGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPotrGr.Name = "tabPotrGr";
            this.tabPotrGr.Size = new System.Drawing.Size(1026, 292);
            this.tabPotrGr.Text = "Графический режим";
            this.tabPotrGr.ToolTipTitle = "Page ToolTip";
            this.tabPotrGr.UniqueName = "92E616FC0D8F409CF282483579DF6773";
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
            this.zedGrPotreb.Size = new System.Drawing.Size(1026, 292);
            this.zedGrPotreb.TabIndex = 7;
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
            this.tsbLegend,
            this.btFromZero});
            this.toolGrp.Location = new System.Drawing.Point(3, 313);
            this.toolGrp.Name = "toolGrp";
            this.toolGrp.Size = new System.Drawing.Size(1346, 31);
            this.toolGrp.TabIndex = 8;
            this.toolGrp.Text = "ToolStrip";
            this.toolGrp.Visible = false;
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
            this.chbNodes.Click += new System.EventHandler(this.btCharsTriggerPotr_Click);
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
            this.cbbGraphWidth.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox2_SelectedIndexChanged);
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
            // btFromZero
            // 
            this.btFromZero.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btFromZero.Image = global::ARM.Properties.Resources.zero_blue;
            this.btFromZero.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFromZero.Name = "btFromZero";
            this.btFromZero.Size = new System.Drawing.Size(28, 28);
            this.btFromZero.Text = "Начало координат с нуля";
            this.btFromZero.ToolTipText = "Начало координат с нуля";
            this.btFromZero.Click += new System.EventHandler(this.btFromZero_Click);
            // 
            // panOptions
            // 
            this.panOptions.Controls.Add(this.kryptonPanel2);
            this.panOptions.Controls.Add(this.panDS);
            this.panOptions.Controls.Add(this.panPred);
            this.panOptions.Controls.Add(this.grbPrognosisAnalysis);
            this.panOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panOptions.Location = new System.Drawing.Point(0, 76);
            this.panOptions.Name = "panOptions";
            this.panOptions.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panOptions.Size = new System.Drawing.Size(1098, 73);
            this.panOptions.TabIndex = 71;
            this.panOptions.Tag = "8";
            this.panOptions.Visible = false;
            // 
            // edPrognosisAnalysisPercent
            // 
            this.edPrognosisAnalysisPercent.Location = new System.Drawing.Point(155, 22);
            this.edPrognosisAnalysisPercent.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.edPrognosisAnalysisPercent.Name = "edPrognosisAnalysisPercent";
            this.edPrognosisAnalysisPercent.Size = new System.Drawing.Size(41, 22);
            this.edPrognosisAnalysisPercent.TabIndex = 46;
            this.edPrognosisAnalysisPercent.ValueChanged += new System.EventHandler(this.edPercent_ValueChanged);
            // 
            // cbPrognosisAnalysisOnlyDiff
            // 
            this.cbPrognosisAnalysisOnlyDiff.Location = new System.Drawing.Point(7, 24);
            this.cbPrognosisAnalysisOnlyDiff.Name = "cbPrognosisAnalysisOnlyDiff";
            this.cbPrognosisAnalysisOnlyDiff.Size = new System.Drawing.Size(142, 20);
            this.cbPrognosisAnalysisOnlyDiff.TabIndex = 47;
            this.cbPrognosisAnalysisOnlyDiff.Values.Text = "Только с разницей >";
            this.cbPrognosisAnalysisOnlyDiff.CheckedChanged += new System.EventHandler(this.cbPrognosisAnalysisOnlyDiff_CheckedChanged);
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(193, 24);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(21, 20);
            this.kryptonLabel3.TabIndex = 48;
            this.kryptonLabel3.Values.Text = "%";
            // 
            // cbShowPrognosisAnalysis
            // 
            this.cbShowPrognosisAnalysis.Location = new System.Drawing.Point(7, 3);
            this.cbShowPrognosisAnalysis.Name = "cbShowPrognosisAnalysis";
            this.cbShowPrognosisAnalysis.Size = new System.Drawing.Size(191, 20);
            this.cbShowPrognosisAnalysis.TabIndex = 45;
            this.cbShowPrognosisAnalysis.Values.Text = "Отображать анализ прогноза";
            this.cbShowPrognosisAnalysis.CheckedChanged += new System.EventHandler(this.cbShowPrognosisAnalysis_CheckedChanged);
            // 
            // cntMenu
            // 
            this.cntMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cntMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmLevel});
            this.cntMenu.Name = "cntMenu";
            this.cntMenu.Size = new System.Drawing.Size(247, 26);
            this.cntMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cntMenu_Opening);
            // 
            // tsmLevel
            // 
            this.tsmLevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.tsmpathAll});
            this.tsmLevel.Name = "tsmLevel";
            this.tsmLevel.Size = new System.Drawing.Size(246, 22);
            this.tsmLevel.Text = "Кількість рівнів дерева в шляху";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem2.Tag = "1";
            this.toolStripMenuItem2.Text = "1";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem3.Tag = "2";
            this.toolStripMenuItem3.Text = "2";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem4.Tag = "3";
            this.toolStripMenuItem4.Text = "3";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem5.Tag = "4";
            this.toolStripMenuItem5.Text = "4";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // tsmpathAll
            // 
            this.tsmpathAll.Checked = true;
            this.tsmpathAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmpathAll.Name = "tsmpathAll";
            this.tsmpathAll.Size = new System.Drawing.Size(132, 22);
            this.tsmpathAll.Tag = "0";
            this.tsmpathAll.Text = "Весь шлях";
            this.tsmpathAll.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // grbPrognosisAnalysis
            // 
            this.grbPrognosisAnalysis.Dock = System.Windows.Forms.DockStyle.Left;
            this.grbPrognosisAnalysis.Location = new System.Drawing.Point(0, 0);
            this.grbPrognosisAnalysis.Name = "grbPrognosisAnalysis";
            // 
            // grbPrognosisAnalysis.Panel
            // 
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.edPrognosisAnalysisPercent);
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.cbShowPrognosisAnalysis);
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.cbPrognosisAnalysisOnlyDiff);
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.kryptonLabel3);
            this.grbPrognosisAnalysis.Size = new System.Drawing.Size(215, 73);
            this.grbPrognosisAnalysis.TabIndex = 93;
            this.grbPrognosisAnalysis.Values.Heading = "Анализ прогноза";
            // 
            // panPred
            // 
            this.panPred.Controls.Add(this.cbTypeGr);
            this.panPred.Controls.Add(this.cbAllDS);
            this.panPred.Controls.Add(this.cbUsePred);
            this.panPred.Controls.Add(this.lblTypeGr);
            this.panPred.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPred.Location = new System.Drawing.Point(215, 0);
            this.panPred.Name = "panPred";
            this.panPred.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panPred.Size = new System.Drawing.Size(155, 73);
            this.panPred.TabIndex = 94;
            this.panPred.Tag = "";
            // 
            // cbTypeGr
            // 
            this.cbTypeGr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeGr.DropDownWidth = 108;
            this.cbTypeGr.Items.AddRange(new object[] {
            "по каналам",
            "по настройкам"});
            this.cbTypeGr.Location = new System.Drawing.Point(53, 26);
            this.cbTypeGr.Name = "cbTypeGr";
            this.cbTypeGr.Size = new System.Drawing.Size(93, 21);
            this.cbTypeGr.TabIndex = 31;
            this.cbTypeGr.SelectedIndexChanged += new System.EventHandler(this.cbTypeGr_SelectedIndexChanged);
            // 
            // cbAllDS
            // 
            this.cbAllDS.Location = new System.Drawing.Point(9, 45);
            this.cbAllDS.Margin = new System.Windows.Forms.Padding(0);
            this.cbAllDS.Name = "cbAllDS";
            this.cbAllDS.Size = new System.Drawing.Size(106, 20);
            this.cbAllDS.TabIndex = 35;
            this.cbAllDS.Values.Text = "Все источники";
            this.cbAllDS.Visible = false;
            this.cbAllDS.CheckedChanged += new System.EventHandler(this.cbAllDS_CheckedChanged);
            // 
            // cbUsePred
            // 
            this.cbUsePred.Location = new System.Drawing.Point(8, 6);
            this.cbUsePred.Margin = new System.Windows.Forms.Padding(0);
            this.cbUsePred.Name = "cbUsePred";
            this.cbUsePred.Size = new System.Drawing.Size(71, 20);
            this.cbUsePred.TabIndex = 30;
            this.cbUsePred.Values.Text = "Прогноз";
            this.cbUsePred.CheckedChanged += new System.EventHandler(this.cbUsePred_CheckedChanged);
            // 
            // lblTypeGr
            // 
            this.lblTypeGr.AutoSize = false;
            this.lblTypeGr.Location = new System.Drawing.Point(2, 27);
            this.lblTypeGr.Margin = new System.Windows.Forms.Padding(0);
            this.lblTypeGr.Name = "lblTypeGr";
            this.lblTypeGr.Size = new System.Drawing.Size(60, 20);
            this.lblTypeGr.TabIndex = 33;
            this.lblTypeGr.Values.Text = "Расчет";
            this.lblTypeGr.Visible = false;
            // 
            // panDS
            // 
            this.panDS.Controls.Add(this.lbSource);
            this.panDS.Controls.Add(this.cbListS);
            this.panDS.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDS.Location = new System.Drawing.Point(370, 0);
            this.panDS.Name = "panDS";
            this.panDS.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.panDS.Size = new System.Drawing.Size(181, 73);
            this.panDS.TabIndex = 95;
            this.panDS.Tag = "";
            this.panDS.Visible = false;
            // 
            // lbSource
            // 
            this.lbSource.Location = new System.Drawing.Point(4, 3);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new System.Drawing.Size(118, 20);
            this.lbSource.TabIndex = 95;
            this.lbSource.Values.Text = "Источники данных";
            // 
            // cbListS
            // 
            this.cbListS.DataSourcesList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbListS.DataSourcesList")));
            this.cbListS.DataSourcesListArr = new int[] {
        0};
            this.cbListS.DataSourcesListStr = "0";
            this.cbListS.Location = new System.Drawing.Point(4, 26);
            this.cbListS.Margin = new System.Windows.Forms.Padding(4);
            this.cbListS.Name = "cbListS";
            this.cbListS.Size = new System.Drawing.Size(171, 21);
            this.cbListS.TabIndex = 94;
            this.cbListS.DataSourcesListSelect += new System.EventHandler(this.cbListS_DataSourcesListSelect);
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.rbTypeP);
            this.kryptonPanel2.Controls.Add(this.rbTypeA);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel2.Location = new System.Drawing.Point(551, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCustom2;
            this.kryptonPanel2.Size = new System.Drawing.Size(99, 73);
            this.kryptonPanel2.TabIndex = 96;
            // 
            // rbTypeP
            // 
            this.rbTypeP.Location = new System.Drawing.Point(5, 33);
            this.rbTypeP.Name = "rbTypeP";
            this.rbTypeP.Size = new System.Drawing.Size(82, 20);
            this.rbTypeP.TabIndex = 33;
            this.rbTypeP.Values.Text = "Різниця, %";
            this.rbTypeP.CheckedChanged += new System.EventHandler(this.rbTypeP_CheckedChanged);
            // 
            // rbTypeA
            // 
            this.rbTypeA.Location = new System.Drawing.Point(5, 5);
            this.rbTypeA.Name = "rbTypeA";
            this.rbTypeA.Size = new System.Drawing.Size(90, 20);
            this.rbTypeA.TabIndex = 32;
            this.rbTypeA.Values.Text = "Різниця, кВт";
            this.rbTypeA.CheckedChanged += new System.EventHandler(this.rbTypeA_CheckedChanged);
            // 
            // fViewConsumption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1098, 459);
            this.Controls.Add(this.TCPotr);
            this.Controls.Add(this.panOptions);
            this.Controls.Add(this.panPotr);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fViewConsumption";
            this.Activated += new System.EventHandler(this.fViewConsumption_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewConsumption_FormClosed);
            this.Load += new System.EventHandler(this.fViewConsumption_Load);
            this.Resize += new System.EventHandler(this.fViewConsumption_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPotr)).EndInit();
            this.panPotr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLoss)).EndInit();
            this.panLoss.ResumeLayout(false);
            this.panLoss.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPercent)).EndInit();
            this.panPercent.ResumeLayout(false);
            this.panPercent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUseDt)).EndInit();
            this.panUseDt.ResumeLayout(false);
            this.panUseDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).EndInit();
            this.panUnits.ResumeLayout(false);
            this.panUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panGr)).EndInit();
            this.panGr.ResumeLayout(false);
            this.panGr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).EndInit();
            this.panDt.ResumeLayout(false);
            this.panDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZoneTypeDt)).EndInit();
            this.panZoneTypeDt.ResumeLayout(false);
            this.panZoneTypeDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbZonePotr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriodPotr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panCbbDr2)).EndInit();
            this.panCbbDr2.ResumeLayout(false);
            this.panCbbDr2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPokaz)).EndInit();
            this.PDRPokaz.ResumeLayout(false);
            this.PDRPokaz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCPotr)).EndInit();
            this.TCPotr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrTxt)).EndInit();
            this.tabPotrTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPotr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPotrGr)).EndInit();
            this.tabPotrGr.ResumeLayout(false);
            this.tabPotrGr.PerformLayout();
            this.toolGrp.ResumeLayout(false);
            this.toolGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panOptions)).EndInit();
            this.panOptions.ResumeLayout(false);
            this.cntMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis.Panel)).EndInit();
            this.grbPrognosisAnalysis.Panel.ResumeLayout(false);
            this.grbPrognosisAnalysis.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis)).EndInit();
            this.grbPrognosisAnalysis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).EndInit();
            this.panPred.ResumeLayout(false);
            this.panPred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeGr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDS)).EndInit();
            this.panDS.ResumeLayout(false);
            this.panDS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            this.kryptonPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Scrollable host for the left-docked filter panels and the right-docked btnOptions.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panLoss;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbLoss;
        /// <summary>
        /// Starts checked. All three loss buttons raise the same rbWithoutLoss_CheckedChanged
        /// handler, so that handler must read which one is checked.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbWithoutLoss;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbWithLoss;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPercent;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbPercent;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panUseDt;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseCalcDate;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseAutoread;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseDt;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panUnits;
        /// <summary>
        /// Only rbKW has a CheckedChanged handler. rbMW shares its panel, so moving the selection
        /// to or from rbMW still raises rbKW's event.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbKW;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbMW;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panGr;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtTech;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtRegular;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;
        /// <summary>
        /// Hidden at design time, together with the ltm1 label. Its value steps in 30-minute
        /// intervals from 00:00.
        /// </summary>
        private SelectTime stmTime;
        private PelleLia.DateChangeButton btAddYearE_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrEnd;
        private PelleLia.DateChangeButton btDelYearE_Potr;
        private PelleLia.DateChangeButton btDelYearB_Potr;
        /// <summary>
        /// Shares dtBeg_ValueChanged with dtPotrEnd. Both show the "MM.yyyy" custom format only if
        /// Format is switched to Custom.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrBeg;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel ltm1;
        private PelleLia.DateChangeButton btDelMonthB_Potr;
        private PelleLia.DateChangeButton btDelDayB_Potr;
        private PelleLia.DateChangeButton btAddDayB_Potr;
        private PelleLia.DateChangeButton btAddMonthB_Potr;
        private PelleLia.DateChangeButton btDelMonthE_Potr;
        private PelleLia.DateChangeButton btDelDayE_Potr;
        private PelleLia.DateChangeButton btAddMonthE_Potr;
        private PelleLia.DateChangeButton btAddDayE_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labDtEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labdtBeg;
        private PelleLia.DateChangeButton btAddYearB_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panZoneTypeDt;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbZonePotr;
        /// <summary>
        /// Item indexes 0–6 are day, month, period, last value, shifted period, shifted day and
        /// year. Reordering the items changes what each index means to
        /// cbPeriod_SelectedIndexChanged.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPeriodPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panCbbDr2;
        private ChannelListControl clcDr2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDr2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PDRPokaz;
        private ChannelListControl clcDr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDr;
        /// <summary>
        /// SelectedPageChanged and TabIndexChanged both call TCPotr_SelectedIndexChanged.
        /// </summary>
        private ComponentFactory.Krypton.Navigator.KryptonNavigator TCPotr;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPotrTxt;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panel1;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridPotr;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPotrGr;
        private ZedGraph.ZedGraphControl zedGrPotreb;
        private System.Windows.Forms.ToolStrip toolGrp;
        private System.Windows.Forms.ToolStripButton btGr1p;
        private System.Windows.Forms.ToolStripButton btGr2p;
        private System.Windows.Forms.ToolStripButton btGr3p;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btLineIncreasePotr;
        private System.Windows.Forms.ToolStripButton btLineDecreasePotr;
        private System.Windows.Forms.ToolStripSplitButton btGraphLineType;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineHisto;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineSmoothing;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineStandart;
        private System.Windows.Forms.ToolStripButton chbNodes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// 14 entries, index 0 is the whole period and index 13 is one hour.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cbbGraphWidth;
        private System.Windows.Forms.ToolStripButton tsbLegend;
        private System.Windows.Forms.ToolStripButton btFromZero;
        /// <summary>
        /// Hidden at design time. Holds prognosis-analysis, prediction, data-source and
        /// difference-type panels.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panOptions;
        /// <summary>
        /// Accepts 0 to 65535. The decimal array {65535,0,0,0} sets the maximum.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edPrognosisAnalysisPercent;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbPrognosisAnalysisOnlyDiff;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbShowPrognosisAnalysis;
        private System.Windows.Forms.ContextMenuStrip cntMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmLevel;
        /// <summary>
        /// The five path-level items share toolStripMenuItem2_Click and differ by Tag: "1" to "4",
        /// and "0" for tsmpathAll, which starts checked.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tsmpathAll;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbPrognosisAnalysis;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPred;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTypeGr;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAllDS;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUsePred;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTypeGr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDS;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbSource;
        private DataSourcesListControl cbListS;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbTypeP;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbTypeA;
    }
}
