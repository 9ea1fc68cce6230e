namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    {
        //Приватный метод для инициализации компонентов формы
        //=====================================================================
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fViewGr));
            this.panSut = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panLoss = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbLoss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbWithoutLoss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbWithLoss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panUnits = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbKW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbMW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panLim = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbLim = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panEd = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbPokaz = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbPotr = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbPower = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panTime = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbTech = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rb60min = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rb30min = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.btnOptions = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.PDRPokaz = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDr = new ARM.ChannelListControl();
            this.lblDr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDate = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbShiftTime = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.stmTime2 = new ARM.SelectTime();
            this.btDateSet = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbTime = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.stmTime = new ARM.SelectTime();
            this.cbTypeSutDt = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btDelMonthB_GR = new PelleLia.DateChangeButton();
            this.dtSutBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.labdtSut1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dtSutEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btAddMonthE_GR = new PelleLia.DateChangeButton();
            this.btAddDayE_GR = new PelleLia.DateChangeButton();
            this.btDelDayE_GR = new PelleLia.DateChangeButton();
            this.btDelMonthE_GR = new PelleLia.DateChangeButton();
            this.btAddMonthB_GR = new PelleLia.DateChangeButton();
            this.btAddDayB_GR = new PelleLia.DateChangeButton();
            this.btDelDayB_GR = new PelleLia.DateChangeButton();
            this.kryptonLabel14 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.labdtSut2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblTime = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panZoneSut = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbZoneSut = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panPred = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbAllDS = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUsePred = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.timMaxRefresh = new System.Windows.Forms.Timer(this.components);
            this.panOptions = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panDS = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbSource = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbListS = new ARM.DataSourcesListControl();
            this.grbPrognosisAnalysis = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.edPrognosisAnalysisPercent = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.cbShowPrognosisAnalysis = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbPrognosisAnalysisOnlyDiff = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.TCSut = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabSutTxt = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.gridSut = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.gridSutHeaders2 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.gridSutHeaders3 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.gridSutHeaders = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.tabSutGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.toolGr = new System.Windows.Forms.ToolStrip();
            this.btGr1 = new System.Windows.Forms.ToolStripButton();
            this.btGr2 = new System.Windows.Forms.ToolStripButton();
            this.btGr3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btLineIncreaseSut = new System.Windows.Forms.ToolStripButton();
            this.btLineDecreaseSut = new System.Windows.Forms.ToolStripButton();
            this.btGraphLineType = new System.Windows.Forms.ToolStripSplitButton();
            this.mnGraphLineHisto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineSmoothing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineStandart = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNodes = new System.Windows.Forms.ToolStripButton();
            this.btnSum = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cbbGraphWidth = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLegend = new System.Windows.Forms.ToolStripButton();
            this.btFromZero = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btInOut = new System.Windows.Forms.ToolStripButton();
            this.zedGrSut = new ZedGraph.ZedGraphControl();
            this.panForm = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cntMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmpathAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cntEvent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmEvent = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSut)).BeginInit();
            this.panSut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLoss)).BeginInit();
            this.panLoss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).BeginInit();
            this.panUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLim)).BeginInit();
            this.panLim.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEd)).BeginInit();
            this.panEd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panTime)).BeginInit();
            this.panTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPokaz)).BeginInit();
            this.PDRPokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDate)).BeginInit();
            this.panDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeSutDt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panZoneSut)).BeginInit();
            this.panZoneSut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbZoneSut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).BeginInit();
            this.panPred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panOptions)).BeginInit();
            this.panOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDS)).BeginInit();
            this.panDS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis.Panel)).BeginInit();
            this.grbPrognosisAnalysis.Panel.SuspendLayout();
            this.grbPrognosisAnalysis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCSut)).BeginInit();
            this.TCSut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabSutTxt)).BeginInit();
            this.tabSutTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabSutGr)).BeginInit();
            this.tabSutGr.SuspendLayout();
            this.toolGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panForm)).BeginInit();
            this.cntMenu.SuspendLayout();
            this.cntEvent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panSut
            // 
            this.panSut.AutoScroll = true;
            this.panSut.Controls.Add(this.panLoss);
            this.panSut.Controls.Add(this.panUnits);
            this.panSut.Controls.Add(this.panLim);
            this.panSut.Controls.Add(this.panEd);
            this.panSut.Controls.Add(this.panTime);
            this.panSut.Controls.Add(this.btnOptions);
            this.panSut.Controls.Add(this.PDRPokaz);
            this.panSut.Controls.Add(this.panDate);
            this.panSut.Controls.Add(this.panZoneSut);
            this.panSut.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSut.Location = new System.Drawing.Point(0, 0);
            this.panSut.Margin = new System.Windows.Forms.Padding(0);
            this.panSut.Name = "panSut";
            this.panSut.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panSut.Size = new System.Drawing.Size(1203, 76);
            this.panSut.TabIndex = 6;
            // 
            // panLoss
            // 
            this.panLoss.Controls.Add(this.rbLoss);
            this.panLoss.Controls.Add(this.rbWithoutLoss);
            this.panLoss.Controls.Add(this.rbWithLoss);
            this.panLoss.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLoss.Location = new System.Drawing.Point(1055, 0);
            this.panLoss.Name = "panLoss";
            this.panLoss.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panLoss.Size = new System.Drawing.Size(102, 76);
            this.panLoss.TabIndex = 19;
            this.panLoss.Tag = "8";
            this.panLoss.Visible = false;
            // 
            // rbLoss
            // 
            this.rbLoss.Location = new System.Drawing.Point(5, 34);
            this.rbLoss.Name = "rbLoss";
            this.rbLoss.Size = new System.Drawing.Size(70, 20);
            this.rbLoss.TabIndex = 2;
            this.rbLoss.Values.ExtraText = " ";
            this.rbLoss.Values.Text = "Потери";
            this.rbLoss.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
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
            this.rbWithoutLoss.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // rbWithLoss
            // 
            this.rbWithLoss.Location = new System.Drawing.Point(5, 17);
            this.rbWithLoss.Name = "rbWithLoss";
            this.rbWithLoss.Size = new System.Drawing.Size(94, 20);
            this.rbWithLoss.TabIndex = 0;
            this.rbWithLoss.Values.ExtraText = " ";
            this.rbWithLoss.Values.Text = "С потерями";
            this.rbWithLoss.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // panUnits
            // 
            this.panUnits.Controls.Add(this.rbKW);
            this.panUnits.Controls.Add(this.rbMW);
            this.panUnits.Dock = System.Windows.Forms.DockStyle.Left;
            this.panUnits.Location = new System.Drawing.Point(999, 0);
            this.panUnits.Name = "panUnits";
            this.panUnits.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panUnits.Size = new System.Drawing.Size(56, 76);
            this.panUnits.TabIndex = 20;
            this.panUnits.Tag = "7";
            this.panUnits.Visible = false;
            // 
            // rbKW
            // 
            this.rbKW.Checked = true;
            this.rbKW.Location = new System.Drawing.Point(6, 7);
            this.rbKW.Name = "rbKW";
            this.rbKW.Size = new System.Drawing.Size(47, 20);
            this.rbKW.TabIndex = 1;
            this.rbKW.Values.ExtraText = " ";
            this.rbKW.Values.Text = "КВт";
            this.rbKW.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // rbMW
            // 
            this.rbMW.Location = new System.Drawing.Point(6, 26);
            this.rbMW.Name = "rbMW";
            this.rbMW.Size = new System.Drawing.Size(51, 20);
            this.rbMW.TabIndex = 0;
            this.rbMW.Values.ExtraText = " ";
            this.rbMW.Values.Text = "МВт";
            this.rbMW.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // panLim
            // 
            this.panLim.Controls.Add(this.cbLim);
            this.panLim.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLim.Location = new System.Drawing.Point(928, 0);
            this.panLim.Name = "panLim";
            this.panLim.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panLim.Size = new System.Drawing.Size(71, 76);
            this.panLim.TabIndex = 83;
            this.panLim.Tag = "6";
            this.panLim.Visible = false;
            // 
            // cbLim
            // 
            this.cbLim.Checked = true;
            this.cbLim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLim.Location = new System.Drawing.Point(3, 4);
            this.cbLim.Name = "cbLim";
            this.cbLim.Size = new System.Drawing.Size(64, 20);
            this.cbLim.TabIndex = 1;
            this.cbLim.Values.ExtraText = " ";
            this.cbLim.Values.Text = "Ліміти";
            this.cbLim.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // panEd
            // 
            this.panEd.Controls.Add(this.rbPokaz);
            this.panEd.Controls.Add(this.rbPotr);
            this.panEd.Controls.Add(this.rbPower);
            this.panEd.Dock = System.Windows.Forms.DockStyle.Left;
            this.panEd.Location = new System.Drawing.Point(812, 0);
            this.panEd.Name = "panEd";
            this.panEd.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panEd.Size = new System.Drawing.Size(116, 76);
            this.panEd.TabIndex = 18;
            this.panEd.Tag = "5";
            // 
            // rbPokaz
            // 
            this.rbPokaz.Location = new System.Drawing.Point(5, 34);
            this.rbPokaz.Name = "rbPokaz";
            this.rbPokaz.Size = new System.Drawing.Size(88, 20);
            this.rbPokaz.TabIndex = 3;
            this.rbPokaz.Values.ExtraText = " ";
            this.rbPokaz.Values.Text = ARM.Properties.CommonResource.cAutoread;
            this.rbPokaz.CheckedChanged += new System.EventHandler(this.rb30min_CheckedChanged);
            // 
            // rbPotr
            // 
            this.rbPotr.Checked = true;
            this.rbPotr.Location = new System.Drawing.Point(5, 0);
            this.rbPotr.Name = "rbPotr";
            this.rbPotr.Size = new System.Drawing.Size(103, 20);
            this.rbPotr.TabIndex = 1;
            this.rbPotr.Values.ExtraText = " ";
            this.rbPotr.Values.Text = "Потребление";
            this.rbPotr.CheckedChanged += new System.EventHandler(this.rb30min_CheckedChanged);
            // 
            // rbPower
            // 
            this.rbPower.Location = new System.Drawing.Point(5, 17);
            this.rbPower.Name = "rbPower";
            this.rbPower.Size = new System.Drawing.Size(87, 20);
            this.rbPower.TabIndex = 0;
            this.rbPower.Values.ExtraText = " ";
            this.rbPower.Values.Text = "Мощность";
            this.rbPower.CheckedChanged += new System.EventHandler(this.rb30min_CheckedChanged);
            // 
            // panTime
            // 
            this.panTime.Controls.Add(this.rbTech);
            this.panTime.Controls.Add(this.rb60min);
            this.panTime.Controls.Add(this.rb30min);
            this.panTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.panTime.Location = new System.Drawing.Point(721, 0);
            this.panTime.Name = "panTime";
            this.panTime.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panTime.Size = new System.Drawing.Size(91, 76);
            this.panTime.TabIndex = 17;
            this.panTime.Tag = "4";
            // 
            // rbTech
            // 
            this.rbTech.Location = new System.Drawing.Point(7, 34);
            this.rbTech.Name = "rbTech";
            this.rbTech.Size = new System.Drawing.Size(73, 20);
            this.rbTech.TabIndex = 2;
            this.rbTech.Values.ExtraText = " ";
            this.rbTech.Values.Text = "Первич.";
            this.rbTech.CheckedChanged += new System.EventHandler(this.rb30min_CheckedChanged);
            // 
            // rb60min
            // 
            this.rb60min.Location = new System.Drawing.Point(7, 17);
            this.rb60min.Name = "rb60min";
            this.rb60min.Size = new System.Drawing.Size(70, 20);
            this.rb60min.TabIndex = 1;
            this.rb60min.Values.ExtraText = " ";
            this.rb60min.Values.Text = "60 мин.";
            this.rb60min.CheckedChanged += new System.EventHandler(this.rb30min_CheckedChanged);
            // 
            // rb30min
            // 
            this.rb30min.Checked = true;
            this.rb30min.Location = new System.Drawing.Point(7, 0);
            this.rb30min.Name = "rb30min";
            this.rb30min.Size = new System.Drawing.Size(70, 20);
            this.rb30min.TabIndex = 0;
            this.rb30min.Values.ExtraText = " ";
            this.rb30min.Values.Text = "30 мин.";
            this.rb30min.CheckedChanged += new System.EventHandler(this.rb30min_CheckedChanged);
            // 
            // btnOptions
            // 
            this.btnOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOptions.Location = new System.Drawing.Point(1178, 0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.btnOptions.Size = new System.Drawing.Size(25, 76);
            this.btnOptions.TabIndex = 90;
            this.btnOptions.Values.Text = ">>";
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // PDRPokaz
            // 
            this.PDRPokaz.Controls.Add(this.clcDr);
            this.PDRPokaz.Controls.Add(this.lblDr);
            this.PDRPokaz.Dock = System.Windows.Forms.DockStyle.Left;
            this.PDRPokaz.Location = new System.Drawing.Point(625, 0);
            this.PDRPokaz.Name = "PDRPokaz";
            this.PDRPokaz.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.PDRPokaz.Size = new System.Drawing.Size(96, 76);
            this.PDRPokaz.TabIndex = 84;
            this.PDRPokaz.Tag = "3";
            // 
            // clcDr
            // 
            this.clcDr.BackColor = System.Drawing.Color.Transparent;
            this.clcDr.Location = new System.Drawing.Point(2, 17);
            this.clcDr.Margin = new System.Windows.Forms.Padding(4);
            this.clcDr.Name = "clcDr";
            this.clcDr.Size = new System.Drawing.Size(90, 59);
            this.clcDr.TabIndex = 13;
            this.clcDr.ChannelsSelect += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // lblDr
            // 
            this.lblDr.Location = new System.Drawing.Point(0, -3);
            this.lblDr.Name = "lblDr";
            this.lblDr.Size = new System.Drawing.Size(53, 20);
            this.lblDr.TabIndex = 53;
            this.lblDr.Values.Text = "Каналы";
            // 
            // panDate
            // 
            this.panDate.Controls.Add(this.cbShiftTime);
            this.panDate.Controls.Add(this.stmTime2);
            this.panDate.Controls.Add(this.btDateSet);
            this.panDate.Controls.Add(this.cbTime);
            this.panDate.Controls.Add(this.stmTime);
            this.panDate.Controls.Add(this.cbTypeSutDt);
            this.panDate.Controls.Add(this.btDelMonthB_GR);
            this.panDate.Controls.Add(this.dtSutBeg);
            this.panDate.Controls.Add(this.labdtSut1);
            this.panDate.Controls.Add(this.dtSutEnd);
            this.panDate.Controls.Add(this.btAddMonthE_GR);
            this.panDate.Controls.Add(this.btAddDayE_GR);
            this.panDate.Controls.Add(this.btDelDayE_GR);
            this.panDate.Controls.Add(this.btDelMonthE_GR);
            this.panDate.Controls.Add(this.btAddMonthB_GR);
            this.panDate.Controls.Add(this.btAddDayB_GR);
            this.panDate.Controls.Add(this.btDelDayB_GR);
            this.panDate.Controls.Add(this.kryptonLabel14);
            this.panDate.Controls.Add(this.labdtSut2);
            this.panDate.Controls.Add(this.lblTime);
            this.panDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDate.Location = new System.Drawing.Point(123, 0);
            this.panDate.Name = "panDate";
            this.panDate.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panDate.Size = new System.Drawing.Size(502, 76);
            this.panDate.TabIndex = 35;
            this.panDate.Tag = "2";
            // 
            // cbShiftTime
            // 
            this.cbShiftTime.Location = new System.Drawing.Point(114, 41);
            this.cbShiftTime.Name = "cbShiftTime";
            this.cbShiftTime.Size = new System.Drawing.Size(80, 20);
            this.cbShiftTime.TabIndex = 94;
            this.cbShiftTime.Values.ExtraText = " ";
            this.cbShiftTime.Values.Text = "зі зсувом";
            this.cbShiftTime.Visible = false;
            this.cbShiftTime.CheckedChanged += new System.EventHandler(this.cbShiftTime_CheckedChanged);
            // 
            // stmTime2
            // 
            this.stmTime2.Interval = System.TimeSpan.Parse("00:30:00");
            this.stmTime2.Location = new System.Drawing.Point(396, 50);
            this.stmTime2.Margin = new System.Windows.Forms.Padding(4);
            this.stmTime2.Name = "stmTime2";
            this.stmTime2.Size = new System.Drawing.Size(59, 21);
            this.stmTime2.TabIndex = 93;
            this.stmTime2.Value = System.TimeSpan.Parse("00:00:00");
            this.stmTime2.Visible = false;
            this.stmTime2.ValueChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // btDateSet
            // 
            this.btDateSet.Location = new System.Drawing.Point(200, 16);
            this.btDateSet.Name = "btDateSet";
            this.btDateSet.Size = new System.Drawing.Size(147, 25);
            this.btDateSet.TabIndex = 65;
            this.btDateSet.Values.ExtraText = ARM.Properties.CommonResource.lblMonthEnd;
            this.btDateSet.Values.Text = "Выбор набора дат";
            this.btDateSet.Click += new System.EventHandler(this.btDateSet_Click);
            // 
            // cbTime
            // 
            this.cbTime.Location = new System.Drawing.Point(6, 41);
            this.cbTime.Name = "cbTime";
            this.cbTime.Size = new System.Drawing.Size(72, 20);
            this.cbTime.TabIndex = 92;
            this.cbTime.Values.ExtraText = " ";
            this.cbTime.Values.Text = "з часом";
            this.cbTime.Visible = false;
            this.cbTime.CheckedChanged += new System.EventHandler(this.cbTime_CheckedChanged);
            // 
            // stmTime
            // 
            this.stmTime.Interval = System.TimeSpan.Parse("00:30:00");
            this.stmTime.Location = new System.Drawing.Point(246, 49);
            this.stmTime.Margin = new System.Windows.Forms.Padding(4);
            this.stmTime.Name = "stmTime";
            this.stmTime.Size = new System.Drawing.Size(59, 21);
            this.stmTime.TabIndex = 72;
            this.stmTime.Value = System.TimeSpan.Parse("00:00:00");
            this.stmTime.Visible = false;
            this.stmTime.ValueChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // cbTypeSutDt
            // 
            this.cbTypeSutDt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeSutDt.DropDownWidth = 108;
            this.cbTypeSutDt.Items.AddRange(new object[] {
            "день",
            "месяц",
            "период",
            "последнее зн.",
            "набор дат"});
            this.cbTypeSutDt.Location = new System.Drawing.Point(4, 20);
            this.cbTypeSutDt.Name = "cbTypeSutDt";
            this.cbTypeSutDt.Size = new System.Drawing.Size(190, 21);
            this.cbTypeSutDt.TabIndex = 32;
            this.cbTypeSutDt.SelectedIndexChanged += new System.EventHandler(this.cbTypeSutDt_SelectedIndexChanged);
            // 
            // btDelMonthB_GR
            // 
            this.btDelMonthB_GR.DateControl = this.dtSutBeg;
            this.btDelMonthB_GR.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_GR.Location = new System.Drawing.Point(246, 29);
            this.btDelMonthB_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_GR.Name = "btDelMonthB_GR";
            this.btDelMonthB_GR.Size = new System.Drawing.Size(25, 17);
            this.btDelMonthB_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthB_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthB_GR.TabIndex = 54;
            this.btDelMonthB_GR.Values.Text = "-M";
            this.btDelMonthB_GR.Click += new System.EventHandler(this.btDt2Ch_Click);
            // 
            // dtSutBeg
            // 
            this.dtSutBeg.CalendarTodayDate = new System.DateTime(0L);
            this.dtSutBeg.CalendarTodayText = "Сегодня:";
            this.dtSutBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSutBeg.Location = new System.Drawing.Point(246, 7);
            this.dtSutBeg.Name = "dtSutBeg";
            this.dtSutBeg.Size = new System.Drawing.Size(100, 21);
            this.dtSutBeg.TabIndex = 62;
            this.dtSutBeg.ValueChanged += new System.EventHandler(this.dtSut1_ValueChanged);
            // 
            // labdtSut1
            // 
            this.labdtSut1.AutoSize = false;
            this.labdtSut1.Location = new System.Drawing.Point(192, 4);
            this.labdtSut1.Name = "labdtSut1";
            this.labdtSut1.Size = new System.Drawing.Size(72, 48);
            this.labdtSut1.TabIndex = 64;
            this.labdtSut1.Values.Text = " Начало\r\nпериода";
            // 
            // dtSutEnd
            // 
            this.dtSutEnd.CalendarTodayDate = new System.DateTime(0L);
            this.dtSutEnd.CalendarTodayText = "Сегодня:";
            this.dtSutEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSutEnd.Location = new System.Drawing.Point(396, 7);
            this.dtSutEnd.Name = "dtSutEnd";
            this.dtSutEnd.Size = new System.Drawing.Size(100, 21);
            this.dtSutEnd.TabIndex = 63;
            this.dtSutEnd.ValueChanged += new System.EventHandler(this.dtSut1_ValueChanged);
            // 
            // btAddMonthE_GR
            // 
            this.btAddMonthE_GR.DateControl = this.dtSutEnd;
            this.btAddMonthE_GR.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthE_GR.Location = new System.Drawing.Point(471, 29);
            this.btAddMonthE_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthE_GR.Name = "btAddMonthE_GR";
            this.btAddMonthE_GR.Size = new System.Drawing.Size(25, 17);
            this.btAddMonthE_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthE_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthE_GR.TabIndex = 61;
            this.btAddMonthE_GR.Values.Text = "+M";
            // 
            // btAddDayE_GR
            // 
            this.btAddDayE_GR.DateControl = this.dtSutEnd;
            this.btAddDayE_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayE_GR.Location = new System.Drawing.Point(446, 29);
            this.btAddDayE_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayE_GR.Name = "btAddDayE_GR";
            this.btAddDayE_GR.Size = new System.Drawing.Size(25, 17);
            this.btAddDayE_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayE_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayE_GR.TabIndex = 60;
            this.btAddDayE_GR.Values.Text = "+1";
            // 
            // btDelDayE_GR
            // 
            this.btDelDayE_GR.DateControl = this.dtSutEnd;
            this.btDelDayE_GR.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayE_GR.Location = new System.Drawing.Point(421, 29);
            this.btDelDayE_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayE_GR.Name = "btDelDayE_GR";
            this.btDelDayE_GR.Size = new System.Drawing.Size(25, 17);
            this.btDelDayE_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayE_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayE_GR.TabIndex = 59;
            this.btDelDayE_GR.Values.Text = "-1";
            // 
            // btDelMonthE_GR
            // 
            this.btDelMonthE_GR.DateControl = this.dtSutEnd;
            this.btDelMonthE_GR.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE_GR.Location = new System.Drawing.Point(396, 29);
            this.btDelMonthE_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthE_GR.Name = "btDelMonthE_GR";
            this.btDelMonthE_GR.Size = new System.Drawing.Size(25, 17);
            this.btDelMonthE_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthE_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthE_GR.TabIndex = 58;
            this.btDelMonthE_GR.Values.Text = "-M";
            // 
            // btAddMonthB_GR
            // 
            this.btAddMonthB_GR.DateControl = this.dtSutBeg;
            this.btAddMonthB_GR.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB_GR.Location = new System.Drawing.Point(321, 29);
            this.btAddMonthB_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthB_GR.Name = "btAddMonthB_GR";
            this.btAddMonthB_GR.Size = new System.Drawing.Size(25, 17);
            this.btAddMonthB_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthB_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthB_GR.TabIndex = 57;
            this.btAddMonthB_GR.Values.Text = "+M";
            this.btAddMonthB_GR.Click += new System.EventHandler(this.btDt2Ch_Click);
            // 
            // btAddDayB_GR
            // 
            this.btAddDayB_GR.DateControl = this.dtSutBeg;
            this.btAddDayB_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_GR.Location = new System.Drawing.Point(296, 29);
            this.btAddDayB_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_GR.Name = "btAddDayB_GR";
            this.btAddDayB_GR.Size = new System.Drawing.Size(25, 17);
            this.btAddDayB_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayB_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayB_GR.TabIndex = 56;
            this.btAddDayB_GR.Values.Text = "+1";
            this.btAddDayB_GR.Click += new System.EventHandler(this.btDt2Ch_Click);
            // 
            // btDelDayB_GR
            // 
            this.btDelDayB_GR.DateControl = this.dtSutBeg;
            this.btDelDayB_GR.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_GR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_GR.Location = new System.Drawing.Point(271, 29);
            this.btDelDayB_GR.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_GR.Name = "btDelDayB_GR";
            this.btDelDayB_GR.Size = new System.Drawing.Size(25, 17);
            this.btDelDayB_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayB_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayB_GR.TabIndex = 55;
            this.btDelDayB_GR.Values.Text = "-1";
            this.btDelDayB_GR.Click += new System.EventHandler(this.btDt2Ch_Click);
            // 
            // kryptonLabel14
            // 
            this.kryptonLabel14.Location = new System.Drawing.Point(3, 1);
            this.kryptonLabel14.Name = "kryptonLabel14";
            this.kryptonLabel14.Size = new System.Drawing.Size(67, 20);
            this.kryptonLabel14.TabIndex = 53;
            this.kryptonLabel14.Values.ExtraText = " ";
            this.kryptonLabel14.Values.Text = "Тип даты";
            // 
            // labdtSut2
            // 
            this.labdtSut2.AutoSize = false;
            this.labdtSut2.Location = new System.Drawing.Point(343, 4);
            this.labdtSut2.Name = "labdtSut2";
            this.labdtSut2.Size = new System.Drawing.Size(59, 48);
            this.labdtSut2.TabIndex = 51;
            this.labdtSut2.Values.Text = ARM.Properties.CommonResource.lblPeriodEnd;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = false;
            this.lblTime.Location = new System.Drawing.Point(192, 49);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(56, 21);
            this.lblTime.TabIndex = 73;
            this.lblTime.Values.Text = "Сдвиг\t\t";
            this.lblTime.Visible = false;
            // 
            // panZoneSut
            // 
            this.panZoneSut.Controls.Add(this.cbZoneSut);
            this.panZoneSut.Controls.Add(this.label1);
            this.panZoneSut.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZoneSut.Location = new System.Drawing.Point(0, 0);
            this.panZoneSut.Name = "panZoneSut";
            this.panZoneSut.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panZoneSut.Size = new System.Drawing.Size(123, 76);
            this.panZoneSut.TabIndex = 20;
            this.panZoneSut.Tag = "1";
            // 
            // cbZoneSut
            // 
            this.cbZoneSut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZoneSut.DropDownWidth = 108;
            this.cbZoneSut.Location = new System.Drawing.Point(4, 20);
            this.cbZoneSut.Name = "cbZoneSut";
            this.cbZoneSut.Size = new System.Drawing.Size(115, 21);
            this.cbZoneSut.TabIndex = 31;
            this.cbZoneSut.SelectedIndexChanged += new System.EventHandler(this.cbZoneSut_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 12;
            this.label1.Values.ExtraText = " ";
            this.label1.Values.Text = "Зоны суток";
            // 
            // panPred
            // 
            this.panPred.Controls.Add(this.cbAllDS);
            this.panPred.Controls.Add(this.cbUsePred);
            this.panPred.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPred.Location = new System.Drawing.Point(0, 0);
            this.panPred.Name = "panPred";
            this.panPred.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panPred.Size = new System.Drawing.Size(123, 74);
            this.panPred.TabIndex = 88;
            this.panPred.Tag = "9";
            // 
            // cbAllDS
            // 
            this.cbAllDS.Location = new System.Drawing.Point(5, 25);
            this.cbAllDS.Margin = new System.Windows.Forms.Padding(0);
            this.cbAllDS.Name = "cbAllDS";
            this.cbAllDS.Size = new System.Drawing.Size(106, 20);
            this.cbAllDS.TabIndex = 36;
            this.cbAllDS.Values.Text = "Все источники";
            this.cbAllDS.Visible = false;
            this.cbAllDS.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // cbUsePred
            // 
            this.cbUsePred.Location = new System.Drawing.Point(5, 7);
            this.cbUsePred.Name = "cbUsePred";
            this.cbUsePred.Size = new System.Drawing.Size(71, 20);
            this.cbUsePred.TabIndex = 30;
            this.cbUsePred.Values.Text = "Прогноз";
            this.cbUsePred.CheckedChanged += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // timMaxRefresh
            // 
            this.timMaxRefresh.Interval = 220;
            this.timMaxRefresh.Tick += new System.EventHandler(this.timMaxRefresh_Tick);
            // 
            // panOptions
            // 
            this.panOptions.Controls.Add(this.panDS);
            this.panOptions.Controls.Add(this.grbPrognosisAnalysis);
            this.panOptions.Controls.Add(this.panPred);
            this.panOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panOptions.Location = new System.Drawing.Point(0, 76);
            this.panOptions.Name = "panOptions";
            this.panOptions.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panOptions.Size = new System.Drawing.Size(1203, 74);
            this.panOptions.TabIndex = 72;
            this.panOptions.Tag = "8";
            this.panOptions.Visible = false;
            // 
            // panDS
            // 
            this.panDS.Controls.Add(this.lbSource);
            this.panDS.Controls.Add(this.cbListS);
            this.panDS.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDS.Location = new System.Drawing.Point(338, 0);
            this.panDS.Name = "panDS";
            this.panDS.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panDS.Size = new System.Drawing.Size(182, 74);
            this.panDS.TabIndex = 93;
            this.panDS.Tag = "10";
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
            this.cbListS.Location = new System.Drawing.Point(3, 24);
            this.cbListS.Margin = new System.Windows.Forms.Padding(4);
            this.cbListS.Name = "cbListS";
            this.cbListS.Size = new System.Drawing.Size(171, 21);
            this.cbListS.TabIndex = 94;
            this.cbListS.DataSourcesListSelect += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // grbPrognosisAnalysis
            // 
            this.grbPrognosisAnalysis.Dock = System.Windows.Forms.DockStyle.Left;
            this.grbPrognosisAnalysis.Location = new System.Drawing.Point(123, 0);
            this.grbPrognosisAnalysis.Name = "grbPrognosisAnalysis";
            // 
            // grbPrognosisAnalysis.Panel
            // 
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.edPrognosisAnalysisPercent);
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.cbShowPrognosisAnalysis);
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.cbPrognosisAnalysisOnlyDiff);
            this.grbPrognosisAnalysis.Panel.Controls.Add(this.kryptonLabel3);
            this.grbPrognosisAnalysis.Size = new System.Drawing.Size(215, 74);
            this.grbPrognosisAnalysis.TabIndex = 92;
            this.grbPrognosisAnalysis.Values.Heading = "Анализ прогноза";
            // 
            // edPrognosisAnalysisPercent
            // 
            this.edPrognosisAnalysisPercent.Location = new System.Drawing.Point(151, 21);
            this.edPrognosisAnalysisPercent.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.edPrognosisAnalysisPercent.Name = "edPrognosisAnalysisPercent";
            this.edPrognosisAnalysisPercent.Size = new System.Drawing.Size(41, 22);
            this.edPrognosisAnalysisPercent.TabIndex = 46;
            this.edPrognosisAnalysisPercent.ValueChanged += new System.EventHandler(this.edPrognosisAnalysisPercent_ValueChanged);
            // 
            // cbShowPrognosisAnalysis
            // 
            this.cbShowPrognosisAnalysis.Location = new System.Drawing.Point(3, 2);
            this.cbShowPrognosisAnalysis.Name = "cbShowPrognosisAnalysis";
            this.cbShowPrognosisAnalysis.Size = new System.Drawing.Size(191, 20);
            this.cbShowPrognosisAnalysis.TabIndex = 45;
            this.cbShowPrognosisAnalysis.Values.Text = "Отображать анализ прогноза";
            this.cbShowPrognosisAnalysis.CheckedChanged += new System.EventHandler(this.cbShowPrognosisAnalysis_CheckedChanged);
            // 
            // cbPrognosisAnalysisOnlyDiff
            // 
            this.cbPrognosisAnalysisOnlyDiff.Location = new System.Drawing.Point(3, 23);
            this.cbPrognosisAnalysisOnlyDiff.Name = "cbPrognosisAnalysisOnlyDiff";
            this.cbPrognosisAnalysisOnlyDiff.Size = new System.Drawing.Size(142, 20);
            this.cbPrognosisAnalysisOnlyDiff.TabIndex = 47;
            this.cbPrognosisAnalysisOnlyDiff.Values.Text = "Только с разницей >";
            this.cbPrognosisAnalysisOnlyDiff.CheckedChanged += new System.EventHandler(this.cbPrognosisAnalysisOnlyDiff_CheckedChanged);
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(189, 23);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(21, 20);
            this.kryptonLabel3.TabIndex = 48;
            this.kryptonLabel3.Values.Text = "%";
            // 
            // TCSut
            // 
            this.TCSut.AllowPageReorder = false;
            this.TCSut.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.TCSut.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.TCSut.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.TCSut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCSut.Location = new System.Drawing.Point(0, 150);
            this.TCSut.Margin = new System.Windows.Forms.Padding(0);
            this.TCSut.Name = "TCSut";
            this.TCSut.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabSutTxt,
            this.tabSutGr});
            this.TCSut.SelectedIndex = 0;
            this.TCSut.Size = new System.Drawing.Size(1203, 316);
            this.TCSut.TabIndex = 7;
            this.TCSut.SelectedPageChanged += new System.EventHandler(this.TCSut_SelectedIndexChanged);
            // 
            // tabSutTxt
            // 
            this.tabSutTxt.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabSutTxt.Controls.Add(this.gridSut);
            this.tabSutTxt.Controls.Add(this.gridSutHeaders2);
            this.tabSutTxt.Controls.Add(this.gridSutHeaders3);
            this.tabSutTxt.Controls.Add(this.gridSutHeaders);
            this.tabSutTxt.Flags = 65534;
            this.tabSutTxt.LastVisibleSet = true;
            this.tabSutTxt.Margin = new System.Windows.Forms.Padding(0);
            this.tabSutTxt.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabSutTxt.Name = "tabSutTxt";
            this.tabSutTxt.Size = new System.Drawing.Size(1201, 289);
            this.tabSutTxt.Text = "Текстовый режим";
            this.tabSutTxt.ToolTipTitle = "Page ToolTip";
            this.tabSutTxt.UniqueName = "8EBC44803F944EF50F8A74144D860A2A";
            // 
            // gridSut
            // 
            this.gridSut.AllowUserToAddRows = false;
            this.gridSut.AllowUserToDeleteRows = false;
            this.gridSut.AllowUserToResizeColumns = false;
            this.gridSut.AllowUserToResizeRows = false;
            this.gridSut.ColumnHeadersHeight = 24;
            this.gridSut.ContextMenuStrip = this.cntEvent;
            this.gridSut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSut.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridSut.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.gridSut.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSut.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSut.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSut.Location = new System.Drawing.Point(0, 123);
            this.gridSut.Margin = new System.Windows.Forms.Padding(0);
            this.gridSut.Name = "gridSut";
            this.gridSut.ReadOnly = true;
            this.gridSut.RowHeadersWidth = 15;
            this.gridSut.RowTemplate.Height = 24;
            this.gridSut.Size = new System.Drawing.Size(1201, 166);
            this.gridSut.TabIndex = 15;
            this.gridSut.ColumnHeadersHeightChanged += new System.EventHandler(this.gridSutHeaders_ColumnHeadersHeightChanged);
            this.gridSut.RowHeadersWidthChanged += new System.EventHandler(this.gridSutHeaders_RowHeadersWidthChanged);
            this.gridSut.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSut_CellFormatting);
            this.gridSut.Scroll += new System.Windows.Forms.ScrollEventHandler(this.gridSut_Scroll);
            this.gridSut.DoubleClick += new System.EventHandler(this.tsmEvent_Click);
            // 
            // gridSutHeaders2
            // 
            this.gridSutHeaders2.AllowUserToAddRows = false;
            this.gridSutHeaders2.AllowUserToDeleteRows = false;
            this.gridSutHeaders2.AllowUserToResizeColumns = false;
            this.gridSutHeaders2.AllowUserToResizeRows = false;
            this.gridSutHeaders2.ColumnHeadersHeight = 24;
            this.gridSutHeaders2.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridSutHeaders2.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridSutHeaders2.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.gridSutHeaders2.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders2.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders2.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders2.Location = new System.Drawing.Point(0, 99);
            this.gridSutHeaders2.Margin = new System.Windows.Forms.Padding(0);
            this.gridSutHeaders2.Name = "gridSutHeaders2";
            this.gridSutHeaders2.ReadOnly = true;
            this.gridSutHeaders2.RowHeadersWidth = 15;
            this.gridSutHeaders2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSutHeaders2.RowTemplate.Height = 24;
            this.gridSutHeaders2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridSutHeaders2.Size = new System.Drawing.Size(1201, 24);
            this.gridSutHeaders2.TabIndex = 14;
            this.gridSutHeaders2.ColumnHeadersHeightChanged += new System.EventHandler(this.gridSutHeaders2_ColumnHeadersHeightChanged);
            this.gridSutHeaders2.RowHeadersWidthChanged += new System.EventHandler(this.gridSutHeaders2_RowHeadersWidthChanged);
            this.gridSutHeaders2.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridSutHeaders2_ColumnWidthChanged);
            this.gridSutHeaders2.Enter += new System.EventHandler(this.gridSutHeaders2_Enter);
            // 
            // gridSutHeaders3
            // 
            this.gridSutHeaders3.AllowUserToAddRows = false;
            this.gridSutHeaders3.AllowUserToDeleteRows = false;
            this.gridSutHeaders3.AllowUserToResizeColumns = false;
            this.gridSutHeaders3.AllowUserToResizeRows = false;
            this.gridSutHeaders3.ColumnHeadersHeight = 24;
            this.gridSutHeaders3.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridSutHeaders3.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridSutHeaders3.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.gridSutHeaders3.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders3.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders3.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders3.Location = new System.Drawing.Point(0, 75);
            this.gridSutHeaders3.Margin = new System.Windows.Forms.Padding(0);
            this.gridSutHeaders3.Name = "gridSutHeaders3";
            this.gridSutHeaders3.ReadOnly = true;
            this.gridSutHeaders3.RowHeadersWidth = 15;
            this.gridSutHeaders3.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSutHeaders3.RowTemplate.Height = 24;
            this.gridSutHeaders3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridSutHeaders3.Size = new System.Drawing.Size(1201, 24);
            this.gridSutHeaders3.TabIndex = 16;
            this.gridSutHeaders3.ColumnHeadersHeightChanged += new System.EventHandler(this.gridSutHeaders3_ColumnHeadersHeightChanged);
            this.gridSutHeaders3.RowHeadersWidthChanged += new System.EventHandler(this.gridSutHeaders3_RowHeadersWidthChanged);
            this.gridSutHeaders3.Enter += new System.EventHandler(this.gridSutHeaders3_Enter);
            // 
            // gridSutHeaders
            // 
            this.gridSutHeaders.AllowUserToAddRows = false;
            this.gridSutHeaders.AllowUserToDeleteRows = false;
            this.gridSutHeaders.AllowUserToResizeRows = false;
            this.gridSutHeaders.ColumnHeadersHeight = 24;
            this.gridSutHeaders.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridSutHeaders.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.gridSutHeaders.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders.Location = new System.Drawing.Point(0, 0);
            this.gridSutHeaders.Margin = new System.Windows.Forms.Padding(0);
            this.gridSutHeaders.Name = "gridSutHeaders";
            this.gridSutHeaders.ReadOnly = true;
            this.gridSutHeaders.RowHeadersWidth = 15;
            this.gridSutHeaders.RowTemplate.Height = 24;
            this.gridSutHeaders.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridSutHeaders.Size = new System.Drawing.Size(1201, 75);
            this.gridSutHeaders.TabIndex = 13;
            this.gridSutHeaders.ColumnHeadersHeightChanged += new System.EventHandler(this.gridSutHeaders_ColumnHeadersHeightChanged);
            this.gridSutHeaders.RowHeadersWidthChanged += new System.EventHandler(this.gridSutHeaders_RowHeadersWidthChanged);
            this.gridSutHeaders.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridSutHeaders_ColumnWidthChanged);
            this.gridSutHeaders.Enter += new System.EventHandler(this.gridSutHeaders_Enter);
            // 
            // tabSutGr
            // 
            this.tabSutGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabSutGr.Controls.Add(this.toolGr);
            this.tabSutGr.Controls.Add(this.zedGrSut);
            this.tabSutGr.Flags = 65534;
            this.tabSutGr.LastVisibleSet = true;
            this.tabSutGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabSutGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabSutGr.Name = "tabSutGr";
            this.tabSutGr.Size = new System.Drawing.Size(1201, 289);
            this.tabSutGr.Text = "Графический режим";
            this.tabSutGr.ToolTipTitle = "Page ToolTip";
            this.tabSutGr.UniqueName = "A05B0A14DF1046C9CA88129BB0113517";
            this.tabSutGr.Resize += new System.EventHandler(this.tabSutGr_Resize);
            // 
            // toolGr
            // 
            this.toolGr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolGr.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolGr.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolGr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btGr1,
            this.btGr2,
            this.btGr3,
            this.toolStripSeparator2,
            this.btLineIncreaseSut,
            this.btLineDecreaseSut,
            this.btGraphLineType,
            this.btnNodes,
            this.btnSum,
            this.toolStripSeparator3,
            this.cbbGraphWidth,
            this.toolStripSeparator1,
            this.tsbLegend,
            this.btFromZero,
            this.toolStripSeparator4,
            this.btInOut});
            this.toolGr.Location = new System.Drawing.Point(0, 258);
            this.toolGr.Name = "toolGr";
            this.toolGr.Size = new System.Drawing.Size(1201, 31);
            this.toolGr.TabIndex = 3;
            this.toolGr.Visible = false;
            this.toolGr.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolGr_ItemClicked);
            // 
            // btGr1
            // 
            this.btGr1.AutoSize = false;
            this.btGr1.Checked = true;
            this.btGr1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btGr1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr1.Image = ((System.Drawing.Image)(resources.GetObject("btGr1.Image")));
            this.btGr1.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr1.Name = "btGr1";
            this.btGr1.Size = new System.Drawing.Size(28, 24);
            this.btGr1.Text = "toolStripButton2";
            this.btGr1.ToolTipText = "Линейный график";
            this.btGr1.Click += new System.EventHandler(this.btGr1_Click);
            // 
            // btGr2
            // 
            this.btGr2.AutoSize = false;
            this.btGr2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr2.Image = ((System.Drawing.Image)(resources.GetObject("btGr2.Image")));
            this.btGr2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr2.Name = "btGr2";
            this.btGr2.Size = new System.Drawing.Size(28, 24);
            this.btGr2.Text = "toolStripButton3";
            this.btGr2.ToolTipText = "Столбцы";
            this.btGr2.Click += new System.EventHandler(this.btGr2_Click);
            // 
            // btGr3
            // 
            this.btGr3.AutoSize = false;
            this.btGr3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr3.Image = ((System.Drawing.Image)(resources.GetObject("btGr3.Image")));
            this.btGr3.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr3.Name = "btGr3";
            this.btGr3.Size = new System.Drawing.Size(28, 24);
            this.btGr3.Text = "toolStripButton4";
            this.btGr3.ToolTipText = "Круговая диаграмма";
            this.btGr3.Visible = false;
            this.btGr3.Click += new System.EventHandler(this.btGr3_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(15, 24);
            // 
            // btLineIncreaseSut
            // 
            this.btLineIncreaseSut.AutoSize = false;
            this.btLineIncreaseSut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineIncreaseSut.Image = ((System.Drawing.Image)(resources.GetObject("btLineIncreaseSut.Image")));
            this.btLineIncreaseSut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineIncreaseSut.Name = "btLineIncreaseSut";
            this.btLineIncreaseSut.Size = new System.Drawing.Size(28, 24);
            this.btLineIncreaseSut.Tag = "1.0";
            this.btLineIncreaseSut.Text = "tsbLineMore";
            this.btLineIncreaseSut.ToolTipText = "Увеличить толщину линий графика";
            this.btLineIncreaseSut.Click += new System.EventHandler(this.btLineIncreaseSut_Click);
            // 
            // btLineDecreaseSut
            // 
            this.btLineDecreaseSut.AutoSize = false;
            this.btLineDecreaseSut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineDecreaseSut.Image = ((System.Drawing.Image)(resources.GetObject("btLineDecreaseSut.Image")));
            this.btLineDecreaseSut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineDecreaseSut.Name = "btLineDecreaseSut";
            this.btLineDecreaseSut.Size = new System.Drawing.Size(28, 24);
            this.btLineDecreaseSut.Text = "tsbLineLess";
            this.btLineDecreaseSut.ToolTipText = "Уменьшить толщину линий графика";
            this.btLineDecreaseSut.Click += new System.EventHandler(this.btLineDecreaseSut_Click);
            // 
            // btGraphLineType
            // 
            this.btGraphLineType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGraphLineType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGraphLineHisto,
            this.mnGraphLineSmoothing,
            this.mnGraphLineStandart});
            this.btGraphLineType.Image = global::ARM.Properties.Resources.wizard_24x24;
            this.btGraphLineType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btGraphLineType.Name = "btGraphLineType";
            this.btGraphLineType.Size = new System.Drawing.Size(40, 28);
            this.btGraphLineType.Text = "Тип линий";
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
            // btnNodes
            // 
            this.btnNodes.AutoSize = false;
            this.btnNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNodes.Image = ((System.Drawing.Image)(resources.GetObject("btnNodes.Image")));
            this.btnNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNodes.Name = "btnNodes";
            this.btnNodes.Size = new System.Drawing.Size(28, 24);
            this.btnNodes.Text = "tsbLineMarks";
            this.btnNodes.ToolTipText = ARM.Properties.CommonResource.cDisableNodeIcons;
            this.btnNodes.Click += new System.EventHandler(this.btCharsTriggerSut_Click);
            // 
            // btnSum
            // 
            this.btnSum.AutoSize = false;
            this.btnSum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSum.Image = global::ARM.Properties.Resources.E;
            this.btnSum.ImageTransparentColor = System.Drawing.Color.White;
            this.btnSum.Name = "btnSum";
            this.btnSum.Size = new System.Drawing.Size(28, 24);
            this.btnSum.Text = "Сумма";
            this.btnSum.ToolTipText = "Сумма";
            this.btnSum.Click += new System.EventHandler(this.btnSum_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // cbbGraphWidth
            // 
            this.cbbGraphWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphWidth.Items.AddRange(new object[] {
            ARM.Properties.CommonResource.cbbAllPeriod,
            ARM.Properties.CommonResource.cbbDayPeriod,
            ARM.Properties.CommonResource.cbbHalfDayPeriod,
            ARM.Properties.CommonResource.cbb11hPeriod,
            ARM.Properties.CommonResource.cbb10hPeriod,
            ARM.Properties.CommonResource.cbb9hPeriod,
            ARM.Properties.CommonResource.cbb8hPeriod,
            ARM.Properties.CommonResource.cbb7hPeriod,
            ARM.Properties.CommonResource.cbb6hPeriod,
            ARM.Properties.CommonResource.cbb5hPeriod,
            ARM.Properties.CommonResource.cbb4hPeriod,
            ARM.Properties.CommonResource.cbb3hPeriod,
            ARM.Properties.CommonResource.cbb2hPeriod,
            ARM.Properties.CommonResource.cbb1hPeriod});
            this.cbbGraphWidth.Name = "cbbGraphWidth";
            this.cbbGraphWidth.Size = new System.Drawing.Size(121, 31);
            this.cbbGraphWidth.ToolTipText = "Ширина окна просмотра графика";
            this.cbbGraphWidth.SelectedIndexChanged += new System.EventHandler(this.cbbGraphWidth_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // btInOut
            // 
            this.btInOut.CheckOnClick = true;
            this.btInOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btInOut.Image = ((System.Drawing.Image)(resources.GetObject("btInOut.Image")));
            this.btInOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btInOut.Name = "btInOut";
            this.btInOut.Size = new System.Drawing.Size(51, 28);
            this.btInOut.Text = "IN/OUT";
            this.btInOut.CheckedChanged += new System.EventHandler(this.btInOut_CheckedChanged);
            // 
            // zedGrSut
            // 
            this.zedGrSut.IsShowPointValues = true;
            this.zedGrSut.Location = new System.Drawing.Point(6, 6);
            this.zedGrSut.Margin = new System.Windows.Forms.Padding(4);
            this.zedGrSut.Name = "zedGrSut";
            this.zedGrSut.PointDateFormat = "G";
            this.zedGrSut.PointValueFormat = "g";
            this.zedGrSut.ScrollGrace = 0D;
            this.zedGrSut.ScrollMaxX = 0D;
            this.zedGrSut.ScrollMaxY = 0D;
            this.zedGrSut.ScrollMaxY2 = 0D;
            this.zedGrSut.ScrollMinX = 0D;
            this.zedGrSut.ScrollMinY = 0D;
            this.zedGrSut.ScrollMinY2 = 0D;
            this.zedGrSut.Size = new System.Drawing.Size(428, 190);
            this.zedGrSut.TabIndex = 9;
            // 
            // panForm
            // 
            this.panForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panForm.Location = new System.Drawing.Point(0, 0);
            this.panForm.Name = "panForm";
            this.panForm.Size = new System.Drawing.Size(1203, 466);
            this.panForm.TabIndex = 73;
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
            // cntEvent
            // 
            this.cntEvent.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cntEvent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEvent});
            this.cntEvent.Name = "cntEvent";
            this.cntEvent.Size = new System.Drawing.Size(204, 26);
            // 
            // tsmEvent
            // 
            this.tsmEvent.Name = "tsmEvent";
            this.tsmEvent.Size = new System.Drawing.Size(203, 22);
            this.tsmEvent.Text = "Показати журнал подій";
            this.tsmEvent.Click += new System.EventHandler(this.tsmEvent_Click);
            // 
            // fViewGr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1203, 466);
            this.Controls.Add(this.TCSut);
            this.Controls.Add(this.panOptions);
            this.Controls.Add(this.panSut);
            this.Controls.Add(this.panForm);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fViewGr";
            this.Activated += new System.EventHandler(this.fViewDailyGr_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewDailyGr_FormClosed);
            this.Load += new System.EventHandler(this.fViewDailyGr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSut)).EndInit();
            this.panSut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLoss)).EndInit();
            this.panLoss.ResumeLayout(false);
            this.panLoss.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).EndInit();
            this.panUnits.ResumeLayout(false);
            this.panUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLim)).EndInit();
            this.panLim.ResumeLayout(false);
            this.panLim.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEd)).EndInit();
            this.panEd.ResumeLayout(false);
            this.panEd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panTime)).EndInit();
            this.panTime.ResumeLayout(false);
            this.panTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPokaz)).EndInit();
            this.PDRPokaz.ResumeLayout(false);
            this.PDRPokaz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDate)).EndInit();
            this.panDate.ResumeLayout(false);
            this.panDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeSutDt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panZoneSut)).EndInit();
            this.panZoneSut.ResumeLayout(false);
            this.panZoneSut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbZoneSut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).EndInit();
            this.panPred.ResumeLayout(false);
            this.panPred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panOptions)).EndInit();
            this.panOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDS)).EndInit();
            this.panDS.ResumeLayout(false);
            this.panDS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis.Panel)).EndInit();
            this.grbPrognosisAnalysis.Panel.ResumeLayout(false);
            this.grbPrognosisAnalysis.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrognosisAnalysis)).EndInit();
            this.grbPrognosisAnalysis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TCSut)).EndInit();
            this.TCSut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabSutTxt)).EndInit();
            this.tabSutTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabSutGr)).EndInit();
            this.tabSutGr.ResumeLayout(false);
            this.tabSutGr.PerformLayout();
            this.toolGr.ResumeLayout(false);
            this.toolGr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panForm)).EndInit();
            this.cntMenu.ResumeLayout(false);
            this.cntEvent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
