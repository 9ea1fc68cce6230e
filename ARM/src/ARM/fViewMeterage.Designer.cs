namespace ARM
{
    partial class fViewMeterage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fViewMeterage));
            this.panFilters = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbShiftTime = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panFilterRcode = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.ckbFilterRCode = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btnOptions = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panTime = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbtTech = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbtRegular = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panUnits = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbKW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbMW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.PZNPokaz = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.CBPokazZNC = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.CBPokazZNB = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.CBPokazZNA = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.CBPokazZNO = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.PDRPokaz = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDr = new ChannelListControl();
            this.lCannels = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.stmDate2 = new SelectTime();
            this.stmDate1 = new SelectTime();
            this.dtPokazBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelMonthB_Pokaz = new PelleLia.DateChangeButton();
            this.btDelDayB_Pokaz = new PelleLia.DateChangeButton();
            this.btAddDayB_Pokaz = new PelleLia.DateChangeButton();
            this.btAddMonthB_Pokaz = new PelleLia.DateChangeButton();
            this.btDelMonthE_Pokaz = new PelleLia.DateChangeButton();
            this.dtPokazEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.ltm1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btDelDayE_Pokaz = new PelleLia.DateChangeButton();
            this.ltm2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btAddDayE_Pokaz = new PelleLia.DateChangeButton();
            this.btAddMonthE_Pokaz = new PelleLia.DateChangeButton();
            this.lend = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbeg = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panPokaz = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbPokaz = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel13 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panPred = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbSource = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbListS = new DataSourcesListControl();
            this.cbAllDS = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.gridPokaz = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.cntMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmpathAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panOptions = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFilters)).BeginInit();
            this.panFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFilterRcode)).BeginInit();
            this.panFilterRcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panTime)).BeginInit();
            this.panTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).BeginInit();
            this.panUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PZNPokaz)).BeginInit();
            this.PZNPokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPokaz)).BeginInit();
            this.PDRPokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).BeginInit();
            this.panDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPokaz)).BeginInit();
            this.panPokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPokaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).BeginInit();
            this.panPred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPokaz)).BeginInit();
            this.cntMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panOptions)).BeginInit();
            this.panOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panFilters
            // 
            this.panFilters.AutoScroll = true;
            this.panFilters.Controls.Add(this.panFilterRcode);
            this.panFilters.Controls.Add(this.btnOptions);
            this.panFilters.Controls.Add(this.panTime);
            this.panFilters.Controls.Add(this.panUnits);
            this.panFilters.Controls.Add(this.PZNPokaz);
            this.panFilters.Controls.Add(this.PDRPokaz);
            this.panFilters.Controls.Add(this.panDt);
            this.panFilters.Controls.Add(this.panPokaz);
            this.panFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFilters.Location = new System.Drawing.Point(0, 0);
            this.panFilters.Name = "panFilters";
            this.panFilters.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panFilters.Size = new System.Drawing.Size(1164, 78);
            this.panFilters.TabIndex = 11;
            // 
            // cbShiftTime
            // 
            this.cbShiftTime.Location = new System.Drawing.Point(2, 25);
            this.cbShiftTime.Name = "cbShiftTime";
            this.cbShiftTime.Size = new System.Drawing.Size(110, 20);
            this.cbShiftTime.TabIndex = 0;
            this.cbShiftTime.Values.Text = "Сдвиг времени";
            this.cbShiftTime.CheckedChanged += new System.EventHandler(this.cbShiftTime_CheckedChanged);
            // 
            // panFilterRcode
            // 
            this.panFilterRcode.Controls.Add(this.cbShiftTime);
            this.panFilterRcode.Controls.Add(this.ckbFilterRCode);
            this.panFilterRcode.Dock = System.Windows.Forms.DockStyle.Left;
            this.panFilterRcode.Location = new System.Drawing.Point(860, 0);
            this.panFilterRcode.Name = "panFilterRcode";
            this.panFilterRcode.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panFilterRcode.Size = new System.Drawing.Size(139, 78);
            this.panFilterRcode.TabIndex = 92;
            this.panFilterRcode.Tag = "6";
            this.panFilterRcode.Visible = false;
            // 
            // ckbFilterRCode
            // 
            this.ckbFilterRCode.Location = new System.Drawing.Point(2, 3);
            this.ckbFilterRCode.Name = "ckbFilterRCode";
            this.ckbFilterRCode.Size = new System.Drawing.Size(131, 20);
            this.ckbFilterRCode.TabIndex = 0;
            this.ckbFilterRCode.Values.Text = "Без розрахункових";
            this.ckbFilterRCode.CheckedChanged += new System.EventHandler(this.ckbFilterRCode_CheckedChanged);
            // 
            // btnOptions
            // 
            this.btnOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOptions.Location = new System.Drawing.Point(1139, 0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.btnOptions.Size = new System.Drawing.Size(25, 78);
            this.btnOptions.TabIndex = 90;
            this.btnOptions.Values.Text = ">>";
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // panTime
            // 
            this.panTime.Controls.Add(this.rbtTech);
            this.panTime.Controls.Add(this.rbtRegular);
            this.panTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.panTime.Location = new System.Drawing.Point(777, 0);
            this.panTime.Name = "panTime";
            this.panTime.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panTime.Size = new System.Drawing.Size(83, 78);
            this.panTime.TabIndex = 85;
            this.panTime.Tag = "6";
            // 
            // rbtTech
            // 
            this.rbtTech.Location = new System.Drawing.Point(7, 25);
            this.rbtTech.Name = "rbtTech";
            this.rbtTech.Size = new System.Drawing.Size(73, 20);
            this.rbtTech.TabIndex = 2;
            this.rbtTech.Values.ExtraText = " ";
            this.rbtTech.Values.Text = "Первич.";
            // 
            // rbtRegular
            // 
            this.rbtRegular.Checked = true;
            this.rbtRegular.Location = new System.Drawing.Point(7, 6);
            this.rbtRegular.Name = "rbtRegular";
            this.rbtRegular.Size = new System.Drawing.Size(73, 20);
            this.rbtRegular.TabIndex = 0;
            this.rbtRegular.Values.ExtraText = " ";
            this.rbtRegular.Values.Text = "Основн.";
            this.rbtRegular.CheckedChanged += new System.EventHandler(this.rbtRegular_CheckedChanged);
            // 
            // panUnits
            // 
            this.panUnits.Controls.Add(this.rbKW);
            this.panUnits.Controls.Add(this.rbMW);
            this.panUnits.Dock = System.Windows.Forms.DockStyle.Left;
            this.panUnits.Location = new System.Drawing.Point(723, 0);
            this.panUnits.Name = "panUnits";
            this.panUnits.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panUnits.Size = new System.Drawing.Size(54, 78);
            this.panUnits.TabIndex = 80;
            this.panUnits.Tag = "5";
            // 
            // rbKW
            // 
            this.rbKW.Checked = true;
            this.rbKW.Location = new System.Drawing.Point(6, 7);
            this.rbKW.Name = "rbKW";
            this.rbKW.Size = new System.Drawing.Size(46, 20);
            this.rbKW.TabIndex = 1;
            this.rbKW.Values.ExtraText = " ";
            this.rbKW.Values.Text = "кВт";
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
            // PZNPokaz
            // 
            this.PZNPokaz.Controls.Add(this.CBPokazZNC);
            this.PZNPokaz.Controls.Add(this.CBPokazZNB);
            this.PZNPokaz.Controls.Add(this.CBPokazZNA);
            this.PZNPokaz.Controls.Add(this.CBPokazZNO);
            this.PZNPokaz.Dock = System.Windows.Forms.DockStyle.Left;
            this.PZNPokaz.Location = new System.Drawing.Point(499, 0);
            this.PZNPokaz.Name = "PZNPokaz";
            this.PZNPokaz.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.PZNPokaz.Size = new System.Drawing.Size(224, 78);
            this.PZNPokaz.TabIndex = 24;
            this.PZNPokaz.Tag = "4";
            // 
            // CBPokazZNC
            // 
            this.CBPokazZNC.Checked = true;
            this.CBPokazZNC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBPokazZNC.Location = new System.Drawing.Point(144, 25);
            this.CBPokazZNC.Name = "CBPokazZNC";
            this.CBPokazZNC.Size = new System.Drawing.Size(31, 20);
            this.CBPokazZNC.TabIndex = 3;
            this.CBPokazZNC.Values.Text = "C";
            this.CBPokazZNC.CheckedChanged += new System.EventHandler(this.CBPokazZN_CheckedChanged);
            // 
            // CBPokazZNB
            // 
            this.CBPokazZNB.Checked = true;
            this.CBPokazZNB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBPokazZNB.Location = new System.Drawing.Point(74, 25);
            this.CBPokazZNB.Name = "CBPokazZNB";
            this.CBPokazZNB.Size = new System.Drawing.Size(31, 20);
            this.CBPokazZNB.TabIndex = 2;
            this.CBPokazZNB.Values.Text = "B";
            this.CBPokazZNB.CheckedChanged += new System.EventHandler(this.CBPokazZN_CheckedChanged);
            // 
            // CBPokazZNA
            // 
            this.CBPokazZNA.Checked = true;
            this.CBPokazZNA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBPokazZNA.Location = new System.Drawing.Point(4, 25);
            this.CBPokazZNA.Name = "CBPokazZNA";
            this.CBPokazZNA.Size = new System.Drawing.Size(31, 20);
            this.CBPokazZNA.TabIndex = 1;
            this.CBPokazZNA.Values.Text = "А";
            this.CBPokazZNA.CheckedChanged += new System.EventHandler(this.CBPokazZN_CheckedChanged);
            // 
            // CBPokazZNO
            // 
            this.CBPokazZNO.Checked = true;
            this.CBPokazZNO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBPokazZNO.Location = new System.Drawing.Point(4, 7);
            this.CBPokazZNO.Name = "CBPokazZNO";
            this.CBPokazZNO.Size = new System.Drawing.Size(102, 20);
            this.CBPokazZNO.TabIndex = 0;
            this.CBPokazZNO.Values.Text = "Общий тариф";
            this.CBPokazZNO.CheckedChanged += new System.EventHandler(this.CBPokazZN_CheckedChanged);
            // 
            // PDRPokaz
            // 
            this.PDRPokaz.Controls.Add(this.clcDr);
            this.PDRPokaz.Controls.Add(this.lCannels);
            this.PDRPokaz.Dock = System.Windows.Forms.DockStyle.Left;
            this.PDRPokaz.Location = new System.Drawing.Point(405, 0);
            this.PDRPokaz.Name = "PDRPokaz";
            this.PDRPokaz.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.PDRPokaz.Size = new System.Drawing.Size(94, 78);
            this.PDRPokaz.TabIndex = 23;
            this.PDRPokaz.Tag = "3";
            // 
            // clcDr
            // 
            this.clcDr.BackColor = System.Drawing.Color.Transparent;
            this.clcDr.Location = new System.Drawing.Point(2, 13);
            this.clcDr.Margin = new System.Windows.Forms.Padding(4);
            this.clcDr.Name = "clcDr";
            this.clcDr.Size = new System.Drawing.Size(90, 35);
            this.clcDr.TabIndex = 13;
            this.clcDr.ChannelsSelect += new System.EventHandler(this.clcDr_SelectChanged);
            // 
            // lCannels
            // 
            this.lCannels.Location = new System.Drawing.Point(0, -3);
            this.lCannels.Name = "lCannels";
            this.lCannels.Size = new System.Drawing.Size(53, 20);
            this.lCannels.TabIndex = 53;
            this.lCannels.Values.Text = "Каналы";
            // 
            // panDt
            // 
            this.panDt.Controls.Add(this.stmDate2);
            this.panDt.Controls.Add(this.stmDate1);
            this.panDt.Controls.Add(this.dtPokazBeg);
            this.panDt.Controls.Add(this.btDelMonthB_Pokaz);
            this.panDt.Controls.Add(this.btDelDayB_Pokaz);
            this.panDt.Controls.Add(this.btAddDayB_Pokaz);
            this.panDt.Controls.Add(this.btAddMonthB_Pokaz);
            this.panDt.Controls.Add(this.btDelMonthE_Pokaz);
            this.panDt.Controls.Add(this.ltm1);
            this.panDt.Controls.Add(this.btDelDayE_Pokaz);
            this.panDt.Controls.Add(this.ltm2);
            this.panDt.Controls.Add(this.btAddDayE_Pokaz);
            this.panDt.Controls.Add(this.dtPokazEnd);
            this.panDt.Controls.Add(this.btAddMonthE_Pokaz);
            this.panDt.Controls.Add(this.lend);
            this.panDt.Controls.Add(this.lbeg);
            this.panDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDt.Location = new System.Drawing.Point(143, 0);
            this.panDt.Name = "panDt";
            this.panDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panDt.Size = new System.Drawing.Size(262, 78);
            this.panDt.TabIndex = 79;
            this.panDt.Tag = "2";
            // 
            // stmDate2
            // 
            this.stmDate2.Interval = System.TimeSpan.Parse("00:30:00");
            this.stmDate2.Location = new System.Drawing.Point(180, 46);
            this.stmDate2.Margin = new System.Windows.Forms.Padding(4);
            this.stmDate2.Name = "stmDate2";
            this.stmDate2.Size = new System.Drawing.Size(62, 21);
            this.stmDate2.TabIndex = 78;
            this.stmDate2.Value = System.TimeSpan.Parse("00:00:00");
            this.stmDate2.Visible = false;
            this.stmDate2.ValueChanged += new System.EventHandler(this.stmTime_ValueChanged);
            // 
            // stmDate1
            // 
            this.stmDate1.Interval = System.TimeSpan.Parse("00:30:00");
            this.stmDate1.Location = new System.Drawing.Point(47, 46);
            this.stmDate1.Margin = new System.Windows.Forms.Padding(4);
            this.stmDate1.Name = "stmDate1";
            this.stmDate1.Size = new System.Drawing.Size(62, 21);
            this.stmDate1.TabIndex = 13;
            this.stmDate1.Value = System.TimeSpan.Parse("00:00:00");
            this.stmDate1.Visible = false;
            this.stmDate1.ValueChanged += new System.EventHandler(this.stmTime_ValueChanged);
            // 
            // dtPokazBeg
            // 
            this.dtPokazBeg.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtPokazBeg.CalendarTodayText = "Сегодня:";
            this.dtPokazBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPokazBeg.Location = new System.Drawing.Point(28, 4);
            this.dtPokazBeg.Name = "dtPokazBeg";
            this.dtPokazBeg.Size = new System.Drawing.Size(103, 21);
            this.dtPokazBeg.TabIndex = 63;
            this.dtPokazBeg.ValueChanged += new System.EventHandler(this.dtPokazBeg_ValueChanged);
            // 
            // btDelMonthB_Pokaz
            // 
            this.btDelMonthB_Pokaz.DateControl = this.dtPokazBeg;
            this.btDelMonthB_Pokaz.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_Pokaz.Location = new System.Drawing.Point(28, 26);
            this.btDelMonthB_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_Pokaz.Name = "btDelMonthB_Pokaz";
            this.btDelMonthB_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btDelMonthB_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthB_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthB_Pokaz.TabIndex = 59;
            this.btDelMonthB_Pokaz.Values.Text = "-M";
            // 
            // btDelDayB_Pokaz
            // 
            this.btDelDayB_Pokaz.DateControl = this.dtPokazBeg;
            this.btDelDayB_Pokaz.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_Pokaz.Location = new System.Drawing.Point(54, 26);
            this.btDelDayB_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_Pokaz.Name = "btDelDayB_Pokaz";
            this.btDelDayB_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btDelDayB_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayB_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayB_Pokaz.TabIndex = 60;
            this.btDelDayB_Pokaz.Values.Text = "-1";
            // 
            // btAddDayB_Pokaz
            // 
            this.btAddDayB_Pokaz.DateControl = this.dtPokazBeg;
            this.btAddDayB_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_Pokaz.Location = new System.Drawing.Point(80, 26);
            this.btAddDayB_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_Pokaz.Name = "btAddDayB_Pokaz";
            this.btAddDayB_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btAddDayB_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayB_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayB_Pokaz.TabIndex = 61;
            this.btAddDayB_Pokaz.Values.Text = "+1";
            // 
            // btAddMonthB_Pokaz
            // 
            this.btAddMonthB_Pokaz.DateControl = this.dtPokazBeg;
            this.btAddMonthB_Pokaz.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB_Pokaz.Location = new System.Drawing.Point(106, 26);
            this.btAddMonthB_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthB_Pokaz.Name = "btAddMonthB_Pokaz";
            this.btAddMonthB_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btAddMonthB_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthB_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthB_Pokaz.TabIndex = 62;
            this.btAddMonthB_Pokaz.Values.Text = "+M";
            // 
            // btDelMonthE_Pokaz
            // 
            this.btDelMonthE_Pokaz.DateControl = this.dtPokazEnd;
            this.btDelMonthE_Pokaz.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE_Pokaz.Location = new System.Drawing.Point(154, 26);
            this.btDelMonthE_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthE_Pokaz.Name = "btDelMonthE_Pokaz";
            this.btDelMonthE_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btDelMonthE_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthE_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthE_Pokaz.TabIndex = 64;
            this.btDelMonthE_Pokaz.Values.Text = "-M";
            // 
            // dtPokazEnd
            // 
            this.dtPokazEnd.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtPokazEnd.CalendarTodayText = "Сегодня:";
            this.dtPokazEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPokazEnd.Location = new System.Drawing.Point(154, 4);
            this.dtPokazEnd.Name = "dtPokazEnd";
            this.dtPokazEnd.Size = new System.Drawing.Size(103, 21);
            this.dtPokazEnd.TabIndex = 68;
            this.dtPokazEnd.ValueChanged += new System.EventHandler(this.dtPokazBeg_ValueChanged);
            // 
            // ltm1
            // 
            this.ltm1.AutoSize = false;
            this.ltm1.Location = new System.Drawing.Point(3, 46);
            this.ltm1.Name = "ltm1";
            this.ltm1.Size = new System.Drawing.Size(57, 21);
            this.ltm1.TabIndex = 72;
            this.ltm1.Values.Text = "время";
            this.ltm1.Visible = false;
            // 
            // btDelDayE_Pokaz
            // 
            this.btDelDayE_Pokaz.DateControl = this.dtPokazEnd;
            this.btDelDayE_Pokaz.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayE_Pokaz.Location = new System.Drawing.Point(180, 26);
            this.btDelDayE_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayE_Pokaz.Name = "btDelDayE_Pokaz";
            this.btDelDayE_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btDelDayE_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayE_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayE_Pokaz.TabIndex = 65;
            this.btDelDayE_Pokaz.Values.Text = "-1";
            // 
            // ltm2
            // 
            this.ltm2.AutoSize = false;
            this.ltm2.Location = new System.Drawing.Point(130, 46);
            this.ltm2.Name = "ltm2";
            this.ltm2.Size = new System.Drawing.Size(56, 21);
            this.ltm2.TabIndex = 73;
            this.ltm2.Values.Text = "время";
            this.ltm2.Visible = false;
            // 
            // btAddDayE_Pokaz
            // 
            this.btAddDayE_Pokaz.DateControl = this.dtPokazEnd;
            this.btAddDayE_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayE_Pokaz.Location = new System.Drawing.Point(206, 26);
            this.btAddDayE_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayE_Pokaz.Name = "btAddDayE_Pokaz";
            this.btAddDayE_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btAddDayE_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayE_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayE_Pokaz.TabIndex = 66;
            this.btAddDayE_Pokaz.Values.Text = "+1";
            // 
            // btAddMonthE_Pokaz
            // 
            this.btAddMonthE_Pokaz.DateControl = this.dtPokazEnd;
            this.btAddMonthE_Pokaz.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE_Pokaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthE_Pokaz.Location = new System.Drawing.Point(232, 26);
            this.btAddMonthE_Pokaz.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthE_Pokaz.Name = "btAddMonthE_Pokaz";
            this.btAddMonthE_Pokaz.Size = new System.Drawing.Size(25, 17);
            this.btAddMonthE_Pokaz.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthE_Pokaz.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthE_Pokaz.TabIndex = 67;
            this.btAddMonthE_Pokaz.Values.Text = "+M";
            // 
            // lend
            // 
            this.lend.Location = new System.Drawing.Point(131, 13);
            this.lend.Name = "lend";
            this.lend.Size = new System.Drawing.Size(25, 20);
            this.lend.TabIndex = 21;
            this.lend.Values.Text = "по";
            // 
            // lbeg
            // 
            this.lbeg.Location = new System.Drawing.Point(3, 13);
            this.lbeg.Name = "lbeg";
            this.lbeg.Size = new System.Drawing.Size(16, 20);
            this.lbeg.TabIndex = 20;
            this.lbeg.Values.Text = "c";
            // 
            // panPokaz
            // 
            this.panPokaz.Controls.Add(this.cbPokaz);
            this.panPokaz.Controls.Add(this.kryptonLabel13);
            this.panPokaz.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPokaz.Location = new System.Drawing.Point(0, 0);
            this.panPokaz.Name = "panPokaz";
            this.panPokaz.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panPokaz.Size = new System.Drawing.Size(143, 78);
            this.panPokaz.TabIndex = 78;
            this.panPokaz.Tag = "1";
            // 
            // cbPokaz
            // 
            this.cbPokaz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPokaz.DropDownWidth = 124;
            this.cbPokaz.Items.AddRange(new object[] {
            "текущие",
            "за период",
            "на начало суток",
            "период со врем.",
            "последние текущие"});
            this.cbPokaz.Location = new System.Drawing.Point(8, 18);
            this.cbPokaz.Name = "cbPokaz";
            this.cbPokaz.Size = new System.Drawing.Size(129, 21);
            this.cbPokaz.TabIndex = 69;
            this.cbPokaz.SelectedIndexChanged += new System.EventHandler(this.cbPokaz_SelectedIndexChanged);
            // 
            // kryptonLabel13
            // 
            this.kryptonLabel13.Location = new System.Drawing.Point(7, -2);
            this.kryptonLabel13.Name = "kryptonLabel13";
            this.kryptonLabel13.Size = new System.Drawing.Size(71, 20);
            this.kryptonLabel13.TabIndex = 19;
            this.kryptonLabel13.Values.Text = ARM.Properties.CommonResource.cAutoread;
            // 
            // panPred
            // 
            this.panPred.Controls.Add(this.lbSource);
            this.panPred.Controls.Add(this.cbListS);
            this.panPred.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPred.Location = new System.Drawing.Point(106, 0);
            this.panPred.Name = "panPred";
            this.panPred.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panPred.Size = new System.Drawing.Size(191, 64);
            this.panPred.TabIndex = 89;
            this.panPred.Tag = "10";
            // 
            // lbSource
            // 
            this.lbSource.Location = new System.Drawing.Point(12, 6);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new System.Drawing.Size(118, 20);
            this.lbSource.TabIndex = 97;
            this.lbSource.Values.Text = "Источники данных";
            // 
            // cbListS
            // 
            this.cbListS.DataSourcesList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbListS.DataSourcesList")));
            this.cbListS.DataSourcesListArr = new int[] {
        0};
            this.cbListS.DataSourcesListStr = "0";
            this.cbListS.Location = new System.Drawing.Point(11, 26);
            this.cbListS.Margin = new System.Windows.Forms.Padding(4);
            this.cbListS.Name = "cbListS";
            this.cbListS.Size = new System.Drawing.Size(171, 21);
            this.cbListS.TabIndex = 96;
            this.cbListS.DataSourcesListSelect += new System.EventHandler(this.cbListS_DataSourcesListSelect);
            // 
            // cbAllDS
            // 
            this.cbAllDS.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbAllDS.Location = new System.Drawing.Point(0, 0);
            this.cbAllDS.Margin = new System.Windows.Forms.Padding(0);
            this.cbAllDS.Name = "cbAllDS";
            this.cbAllDS.Size = new System.Drawing.Size(106, 64);
            this.cbAllDS.TabIndex = 35;
            this.cbAllDS.Values.Text = "Все источники";
            this.cbAllDS.Visible = false;
            this.cbAllDS.CheckedChanged += new System.EventHandler(this.cbAllDS_CheckedChanged);
            // 
            // gridPokaz
            // 
            this.gridPokaz.AllowUserToAddRows = false;
            this.gridPokaz.AllowUserToDeleteRows = false;
            this.gridPokaz.ColumnHeadersHeight = 24;
            this.gridPokaz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPokaz.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridPokaz.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.gridPokaz.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridPokaz.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridPokaz.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridPokaz.Location = new System.Drawing.Point(0, 142);
            this.gridPokaz.Name = "gridPokaz";
            this.gridPokaz.ReadOnly = true;
            this.gridPokaz.RowHeadersWidth = 20;
            this.gridPokaz.RowTemplate.Height = 24;
            this.gridPokaz.Size = new System.Drawing.Size(1164, 204);
            this.gridPokaz.TabIndex = 12;
            this.gridPokaz.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPokaz_CellContentClick);
            this.gridPokaz.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.gridPokaz_CellContextMenuStripNeeded);
            this.gridPokaz.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridPokaz_CellFormatting);
            this.gridPokaz.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPokaz_ColumnHeaderMouseClick);
            this.gridPokaz.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridPokaz_ColumnWidthChanged);
            this.gridPokaz.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.gridPokaz_SortCompare);
            this.gridPokaz.Sorted += new System.EventHandler(this.gridPokaz_Sorted);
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
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem4.Tag = "3";
            this.toolStripMenuItem4.Text = "3";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItem5.Tag = "4";
            this.toolStripMenuItem5.Text = "4";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // tsmpathAll
            // 
            this.tsmpathAll.Checked = true;
            this.tsmpathAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmpathAll.Name = "tsmpathAll";
            this.tsmpathAll.Size = new System.Drawing.Size(132, 22);
            this.tsmpathAll.Tag = "0";
            this.tsmpathAll.Text = "Весь шлях";
            this.tsmpathAll.Click += new System.EventHandler(this.ToolStripMenuItemAll_Click);
            // 
            // panOptions
            // 
            this.panOptions.Controls.Add(this.panPred);
            this.panOptions.Controls.Add(this.cbAllDS);
            this.panOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panOptions.Location = new System.Drawing.Point(0, 78);
            this.panOptions.Name = "panOptions";
            this.panOptions.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.panOptions.Size = new System.Drawing.Size(1164, 64);
            this.panOptions.TabIndex = 72;
            this.panOptions.Tag = "8";
            this.panOptions.Visible = false;
            // 
            // fViewMeterage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1164, 346);
            this.Controls.Add(this.gridPokaz);
            this.Controls.Add(this.panOptions);
            this.Controls.Add(this.panFilters);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fViewMeterage";
            this.Activated += new System.EventHandler(this.fViewMeterage_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewMeterage_FormClosed);
            this.Load += new System.EventHandler(this.fViewMeterage_Load);
            this.Resize += new System.EventHandler(this.fViewMeterage_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFilters)).EndInit();
            this.panFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panFilterRcode)).EndInit();
            this.panFilterRcode.ResumeLayout(false);
            this.panFilterRcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panTime)).EndInit();
            this.panTime.ResumeLayout(false);
            this.panTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).EndInit();
            this.panUnits.ResumeLayout(false);
            this.panUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PZNPokaz)).EndInit();
            this.PZNPokaz.ResumeLayout(false);
            this.PZNPokaz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPokaz)).EndInit();
            this.PDRPokaz.ResumeLayout(false);
            this.PDRPokaz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).EndInit();
            this.panDt.ResumeLayout(false);
            this.panDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPokaz)).EndInit();
            this.panPokaz.ResumeLayout(false);
            this.panPokaz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPokaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).EndInit();
            this.panPred.ResumeLayout(false);
            this.panPred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPokaz)).EndInit();
            this.cntMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panOptions)).EndInit();
            this.panOptions.ResumeLayout(false);
            this.panOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFilters;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPokaz;
        private PelleLia.DateChangeButton btAddMonthE_Pokaz;
        private PelleLia.DateChangeButton btAddDayE_Pokaz;
        private PelleLia.DateChangeButton btDelDayE_Pokaz;
        private PelleLia.DateChangeButton btDelMonthE_Pokaz;
        private PelleLia.DateChangeButton btAddMonthB_Pokaz;
        private PelleLia.DateChangeButton btAddDayB_Pokaz;
        private PelleLia.DateChangeButton btDelDayB_Pokaz;
        private PelleLia.DateChangeButton btDelMonthB_Pokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PZNPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox CBPokazZNC;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox CBPokazZNB;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox CBPokazZNA;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox CBPokazZNO;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PDRPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lend;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbeg;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel13;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPokazEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPokazBeg;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel ltm1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel ltm2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panUnits;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbKW;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbMW;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lCannels;
        private SelectTime stmDate1;
        private SelectTime stmDate2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panTime;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtTech;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtRegular;
        private ChannelListControl clcDr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPred;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAllDS;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbSource;
        private DataSourcesListControl cbListS;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox ckbFilterRCode;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFilterRcode;
        private System.Windows.Forms.ContextMenuStrip cntMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmLevel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tsmpathAll;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbShiftTime;
    }
}
