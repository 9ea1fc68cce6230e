namespace ARM
{
    partial class FixDataF
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixDataF));
            this.kryptonPanel7 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btFCopy = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.grbSourceTypeGr = new System.Windows.Forms.GroupBox();
            this.dsListS = new ARM.DataSourcesListControl();
            this.btUnFix = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btLegend = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btFix = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.button1 = new PelleLia.DateChangeButton();
            this.edDt = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.button2 = new PelleLia.DateChangeButton();
            this.button3 = new PelleLia.DateChangeButton();
            this.button4 = new PelleLia.DateChangeButton();
            this.lDate = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gridGr30 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.edFider30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edPotr30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed1_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed2_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed3_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed4_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed5_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed6_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed7_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed8_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed9_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed10_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed11_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed12_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed13_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed14_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed15_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed16_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed17_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed18_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed19_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed20_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed21_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed22_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed23_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed24_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed25_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed26_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed27_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed28_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed29_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed30_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed31_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed32_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed33_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed34_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed35_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed36_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed37_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed38_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed39_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed40_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed41_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed42_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed43_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed44_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed45_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed46_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed47_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed48_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed49_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed50_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idFid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edRCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panFCopy = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.gbCopy = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.chkOnlyActive = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).BeginInit();
            this.kryptonPanel7.SuspendLayout();
            this.grbSourceTypeGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGr30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFCopy)).BeginInit();
            this.panFCopy.SuspendLayout();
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
            this.SuspendLayout();
            // 
            // kryptonPanel7
            // 
            this.kryptonPanel7.Controls.Add(this.btFCopy);
            this.kryptonPanel7.Controls.Add(this.grbSourceTypeGr);
            this.kryptonPanel7.Controls.Add(this.btUnFix);
            this.kryptonPanel7.Controls.Add(this.btLegend);
            this.kryptonPanel7.Controls.Add(this.btFix);
            this.kryptonPanel7.Controls.Add(this.button1);
            this.kryptonPanel7.Controls.Add(this.button2);
            this.kryptonPanel7.Controls.Add(this.button3);
            this.kryptonPanel7.Controls.Add(this.edDt);
            this.kryptonPanel7.Controls.Add(this.button4);
            this.kryptonPanel7.Controls.Add(this.lDate);
            this.kryptonPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel7.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel7.Name = "kryptonPanel7";
            this.kryptonPanel7.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelRibbonInactive;
            this.kryptonPanel7.Size = new System.Drawing.Size(1022, 52);
            this.kryptonPanel7.TabIndex = 5;
            // 
            // btFCopy
            // 
            this.btFCopy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btFCopy.Location = new System.Drawing.Point(997, 0);
            this.btFCopy.Name = "btFCopy";
            this.btFCopy.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.btFCopy.Size = new System.Drawing.Size(25, 52);
            this.btFCopy.TabIndex = 92;
            this.btFCopy.Values.Text = ">>";
            this.btFCopy.Click += new System.EventHandler(this.btFCopy_Click);
            // 
            // grbSourceTypeGr
            // 
            this.grbSourceTypeGr.BackColor = System.Drawing.Color.Transparent;
            this.grbSourceTypeGr.Controls.Add(this.dsListS);
            this.grbSourceTypeGr.Location = new System.Drawing.Point(175, 1);
            this.grbSourceTypeGr.Name = "grbSourceTypeGr";
            this.grbSourceTypeGr.Size = new System.Drawing.Size(190, 49);
            this.grbSourceTypeGr.TabIndex = 63;
            this.grbSourceTypeGr.TabStop = false;
            this.grbSourceTypeGr.Text = "Источники данных";
            // 
            // dsListS
            // 
            this.dsListS.DataSourcesList = ((System.Collections.Generic.List<int>)(resources.GetObject("dsListS.DataSourcesList")));
            this.dsListS.DataSourcesListArr = new int[] {
        0};
            this.dsListS.DataSourcesListStr = "0";
            this.dsListS.Location = new System.Drawing.Point(6, 18);
            this.dsListS.Name = "dsListS";
            this.dsListS.Size = new System.Drawing.Size(171, 21);
            this.dsListS.TabIndex = 93;
            this.dsListS.DataSourcesListSelect += new System.EventHandler(this.dsListS_DataSourcesListSelect);
            // 
            // btUnFix
            // 
            this.btUnFix.Location = new System.Drawing.Point(514, 12);
            this.btUnFix.Name = "btUnFix";
            this.btUnFix.Size = new System.Drawing.Size(137, 28);
            this.btUnFix.TabIndex = 58;
            this.btUnFix.Values.Text = "Снять фиксацию";
            this.btUnFix.Click += new System.EventHandler(this.btUnFix_Click);
            // 
            // btLegend
            // 
            this.btLegend.Location = new System.Drawing.Point(677, 8);
            this.btLegend.Name = "btLegend";
            this.btLegend.Size = new System.Drawing.Size(38, 38);
            this.btLegend.TabIndex = 57;
            this.btLegend.Values.Image = global::ARM.Properties.Resources.colorLegend;
            this.btLegend.Click += new System.EventHandler(this.btLegend_Click);
            // 
            // btFix
            // 
            this.btFix.Location = new System.Drawing.Point(371, 12);
            this.btFix.Name = "btFix";
            this.btFix.Size = new System.Drawing.Size(137, 28);
            this.btFix.TabIndex = 56;
            this.btFix.Values.Text = "Фиксировать";
            this.btFix.Click += new System.EventHandler(this.btFix_Click);
            // 
            // button1
            // 
            this.button1.DateControl = this.edDt;
            this.button1.DateOperation = PelleLia.DateOper.AddMonth;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button1.Location = new System.Drawing.Point(135, 27);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 15);
            this.button1.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button1.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button1.TabIndex = 43;
            this.button1.Values.Text = "+M";
            // 
            // edDt
            // 
            this.edDt.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.edDt.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.edDt.Location = new System.Drawing.Point(57, 5);
            this.edDt.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.edDt.Name = "edDt";
            this.edDt.Size = new System.Drawing.Size(103, 21);
            this.edDt.TabIndex = 34;
            this.edDt.ValueChanged += new System.EventHandler(this.dtB_ValueChanged);
            // 
            // button2
            // 
            this.button2.DateControl = this.edDt;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button2.Location = new System.Drawing.Point(109, 27);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 15);
            this.button2.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button2.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button2.TabIndex = 42;
            this.button2.Values.Text = "+1";
            // 
            // button3
            // 
            this.button3.DateControl = this.edDt;
            this.button3.DateOperation = PelleLia.DateOper.DelDay;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button3.Location = new System.Drawing.Point(83, 27);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(24, 15);
            this.button3.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button3.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button3.TabIndex = 41;
            this.button3.Values.Text = "-1";
            // 
            // button4
            // 
            this.button4.DateControl = this.edDt;
            this.button4.DateOperation = PelleLia.DateOper.DelMonths;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button4.Location = new System.Drawing.Point(57, 27);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(24, 15);
            this.button4.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button4.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button4.TabIndex = 40;
            this.button4.Values.Text = "-M";
            // 
            // lDate
            // 
            this.lDate.Location = new System.Drawing.Point(12, 12);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(37, 20);
            this.lDate.TabIndex = 38;
            this.lDate.Values.Text = "Дата";
            // 
            // gridGr30
            // 
            this.gridGr30.AllowUserToAddRows = false;
            this.gridGr30.AllowUserToDeleteRows = false;
            this.gridGr30.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridGr30.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.edFider30,
            this.channel,
            this.edPotr30,
            this.ed1_30,
            this.ed2_30,
            this.ed3_30,
            this.ed4_30,
            this.ed5_30,
            this.ed6_30,
            this.ed7_30,
            this.ed8_30,
            this.ed9_30,
            this.ed10_30,
            this.ed11_30,
            this.ed12_30,
            this.ed13_30,
            this.ed14_30,
            this.ed15_30,
            this.ed16_30,
            this.ed17_30,
            this.ed18_30,
            this.ed19_30,
            this.ed20_30,
            this.ed21_30,
            this.ed22_30,
            this.ed23_30,
            this.ed24_30,
            this.ed25_30,
            this.ed26_30,
            this.ed27_30,
            this.ed28_30,
            this.ed29_30,
            this.ed30_30,
            this.ed31_30,
            this.ed32_30,
            this.ed33_30,
            this.ed34_30,
            this.ed35_30,
            this.ed36_30,
            this.ed37_30,
            this.ed38_30,
            this.ed39_30,
            this.ed40_30,
            this.ed41_30,
            this.ed42_30,
            this.ed43_30,
            this.ed44_30,
            this.ed45_30,
            this.ed46_30,
            this.ed47_30,
            this.ed48_30,
            this.ed49_30,
            this.ed50_30,
            this.idFid,
            this.edRCode});
            this.gridGr30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGr30.Location = new System.Drawing.Point(0, 137);
            this.gridGr30.Name = "gridGr30";
            this.gridGr30.ReadOnly = true;
            this.gridGr30.RowHeadersWidth = 10;
            this.gridGr30.Size = new System.Drawing.Size(1022, 246);
            this.gridGr30.TabIndex = 6;
            // 
            // edFider30
            // 
            this.edFider30.HeaderText = "Точка учета";
            this.edFider30.MaxInputLength = 255;
            this.edFider30.Name = "edFider30";
            this.edFider30.ReadOnly = true;
            this.edFider30.Width = 101;
            // 
            // channel
            // 
            this.channel.HeaderText = "Канал учета";
            this.channel.Name = "channel";
            this.channel.ReadOnly = true;
            this.channel.Width = 102;
            // 
            // edPotr30
            // 
            this.edPotr30.HeaderText = "Потребление";
            this.edPotr30.Name = "edPotr30";
            this.edPotr30.ReadOnly = true;
            this.edPotr30.Width = 110;
            // 
            // ed1_30
            // 
            this.ed1_30.HeaderText = "00:00-00:30";
            this.ed1_30.MaxInputLength = 20;
            this.ed1_30.Name = "ed1_30";
            this.ed1_30.ReadOnly = true;
            this.ed1_30.Width = 95;
            // 
            // ed2_30
            // 
            this.ed2_30.HeaderText = "00:30-01:00";
            this.ed2_30.MaxInputLength = 20;
            this.ed2_30.Name = "ed2_30";
            this.ed2_30.ReadOnly = true;
            this.ed2_30.Width = 95;
            // 
            // ed3_30
            // 
            this.ed3_30.HeaderText = "01:00-01:30";
            this.ed3_30.MaxInputLength = 20;
            this.ed3_30.Name = "ed3_30";
            this.ed3_30.ReadOnly = true;
            this.ed3_30.Width = 95;
            // 
            // ed4_30
            // 
            this.ed4_30.HeaderText = "01:30-02:00";
            this.ed4_30.MaxInputLength = 20;
            this.ed4_30.Name = "ed4_30";
            this.ed4_30.ReadOnly = true;
            this.ed4_30.Width = 95;
            // 
            // ed5_30
            // 
            this.ed5_30.HeaderText = "02:00-02:30";
            this.ed5_30.MaxInputLength = 20;
            this.ed5_30.Name = "ed5_30";
            this.ed5_30.ReadOnly = true;
            this.ed5_30.Width = 95;
            // 
            // ed6_30
            // 
            this.ed6_30.HeaderText = "02:30-03:00";
            this.ed6_30.MaxInputLength = 20;
            this.ed6_30.Name = "ed6_30";
            this.ed6_30.ReadOnly = true;
            this.ed6_30.Width = 95;
            // 
            // ed7_30
            // 
            this.ed7_30.HeaderText = "03:00-03:30";
            this.ed7_30.MaxInputLength = 20;
            this.ed7_30.Name = "ed7_30";
            this.ed7_30.ReadOnly = true;
            this.ed7_30.Width = 95;
            // 
            // ed8_30
            // 
            this.ed8_30.HeaderText = "03:30-04:00";
            this.ed8_30.MaxInputLength = 20;
            this.ed8_30.Name = "ed8_30";
            this.ed8_30.ReadOnly = true;
            this.ed8_30.Width = 95;
            // 
            // ed9_30
            // 
            this.ed9_30.HeaderText = "04:00-04:30";
            this.ed9_30.MaxInputLength = 20;
            this.ed9_30.Name = "ed9_30";
            this.ed9_30.ReadOnly = true;
            this.ed9_30.Width = 95;
            // 
            // ed10_30
            // 
            this.ed10_30.HeaderText = "04:30-05:00";
            this.ed10_30.MaxInputLength = 20;
            this.ed10_30.Name = "ed10_30";
            this.ed10_30.ReadOnly = true;
            this.ed10_30.Width = 95;
            // 
            // ed11_30
            // 
            this.ed11_30.HeaderText = "05:00-05:30";
            this.ed11_30.MaxInputLength = 20;
            this.ed11_30.Name = "ed11_30";
            this.ed11_30.ReadOnly = true;
            this.ed11_30.Width = 95;
            // 
            // ed12_30
            // 
            this.ed12_30.HeaderText = "05:30-06:00";
            this.ed12_30.MaxInputLength = 20;
            this.ed12_30.Name = "ed12_30";
            this.ed12_30.ReadOnly = true;
            this.ed12_30.Width = 95;
            // 
            // ed13_30
            // 
            this.ed13_30.HeaderText = "06:00-06:30";
            this.ed13_30.MaxInputLength = 20;
            this.ed13_30.Name = "ed13_30";
            this.ed13_30.ReadOnly = true;
            this.ed13_30.Width = 95;
            // 
            // ed14_30
            // 
            this.ed14_30.HeaderText = "06:30-07:00";
            this.ed14_30.MaxInputLength = 20;
            this.ed14_30.Name = "ed14_30";
            this.ed14_30.ReadOnly = true;
            this.ed14_30.Width = 95;
            // 
            // ed15_30
            // 
            this.ed15_30.HeaderText = "07:00-07:30";
            this.ed15_30.MaxInputLength = 20;
            this.ed15_30.Name = "ed15_30";
            this.ed15_30.ReadOnly = true;
            this.ed15_30.Width = 95;
            // 
            // ed16_30
            // 
            this.ed16_30.HeaderText = "07:30-08:00";
            this.ed16_30.MaxInputLength = 20;
            this.ed16_30.Name = "ed16_30";
            this.ed16_30.ReadOnly = true;
            this.ed16_30.Width = 95;
            // 
            // ed17_30
            // 
            this.ed17_30.HeaderText = "08:00-08:30";
            this.ed17_30.MaxInputLength = 20;
            this.ed17_30.Name = "ed17_30";
            this.ed17_30.ReadOnly = true;
            this.ed17_30.Width = 95;
            // 
            // ed18_30
            // 
            this.ed18_30.HeaderText = "08:30-09:00";
            this.ed18_30.MaxInputLength = 20;
            this.ed18_30.Name = "ed18_30";
            this.ed18_30.ReadOnly = true;
            this.ed18_30.Width = 95;
            // 
            // ed19_30
            // 
            this.ed19_30.HeaderText = "09:00-09:30";
            this.ed19_30.MaxInputLength = 20;
            this.ed19_30.Name = "ed19_30";
            this.ed19_30.ReadOnly = true;
            this.ed19_30.Width = 95;
            // 
            // ed20_30
            // 
            this.ed20_30.HeaderText = "09:30-10:00";
            this.ed20_30.MaxInputLength = 20;
            this.ed20_30.Name = "ed20_30";
            this.ed20_30.ReadOnly = true;
            this.ed20_30.Width = 95;
            // 
            // ed21_30
            // 
            this.ed21_30.HeaderText = "10:00-10:30";
            this.ed21_30.MaxInputLength = 20;
            this.ed21_30.Name = "ed21_30";
            this.ed21_30.ReadOnly = true;
            this.ed21_30.Width = 95;
            // 
            // ed22_30
            // 
            this.ed22_30.HeaderText = "10:30-11:00";
            this.ed22_30.MaxInputLength = 20;
            this.ed22_30.Name = "ed22_30";
            this.ed22_30.ReadOnly = true;
            this.ed22_30.Width = 95;
            // 
            // ed23_30
            // 
            this.ed23_30.HeaderText = "11:00-11:30";
            this.ed23_30.MaxInputLength = 20;
            this.ed23_30.Name = "ed23_30";
            this.ed23_30.ReadOnly = true;
            this.ed23_30.Width = 95;
            // 
            // ed24_30
            // 
            this.ed24_30.HeaderText = "11:30-12:00";
            this.ed24_30.MaxInputLength = 20;
            this.ed24_30.Name = "ed24_30";
            this.ed24_30.ReadOnly = true;
            this.ed24_30.Width = 95;
            // 
            // ed25_30
            // 
            this.ed25_30.HeaderText = "12:00-12:30";
            this.ed25_30.MaxInputLength = 20;
            this.ed25_30.Name = "ed25_30";
            this.ed25_30.ReadOnly = true;
            this.ed25_30.Width = 95;
            // 
            // ed26_30
            // 
            this.ed26_30.HeaderText = "12:30-13:00";
            this.ed26_30.MaxInputLength = 20;
            this.ed26_30.Name = "ed26_30";
            this.ed26_30.ReadOnly = true;
            this.ed26_30.Width = 95;
            // 
            // ed27_30
            // 
            this.ed27_30.HeaderText = "13:00-13:30";
            this.ed27_30.MaxInputLength = 20;
            this.ed27_30.Name = "ed27_30";
            this.ed27_30.ReadOnly = true;
            this.ed27_30.Width = 95;
            // 
            // ed28_30
            // 
            this.ed28_30.HeaderText = "13:30-14:00";
            this.ed28_30.MaxInputLength = 20;
            this.ed28_30.Name = "ed28_30";
            this.ed28_30.ReadOnly = true;
            this.ed28_30.Width = 95;
            // 
            // ed29_30
            // 
            this.ed29_30.HeaderText = "14:00-14:30";
            this.ed29_30.MaxInputLength = 20;
            this.ed29_30.Name = "ed29_30";
            this.ed29_30.ReadOnly = true;
            this.ed29_30.Width = 95;
            // 
            // ed30_30
            // 
            this.ed30_30.HeaderText = "14:30-15:00";
            this.ed30_30.MaxInputLength = 20;
            this.ed30_30.Name = "ed30_30";
            this.ed30_30.ReadOnly = true;
            this.ed30_30.Width = 95;
            // 
            // ed31_30
            // 
            this.ed31_30.HeaderText = "15:00-15:30";
            this.ed31_30.MaxInputLength = 20;
            this.ed31_30.Name = "ed31_30";
            this.ed31_30.ReadOnly = true;
            this.ed31_30.Width = 95;
            // 
            // ed32_30
            // 
            this.ed32_30.HeaderText = "15:30-16:00";
            this.ed32_30.MaxInputLength = 20;
            this.ed32_30.Name = "ed32_30";
            this.ed32_30.ReadOnly = true;
            this.ed32_30.Width = 95;
            // 
            // ed33_30
            // 
            this.ed33_30.HeaderText = "16:00-16:30";
            this.ed33_30.MaxInputLength = 20;
            this.ed33_30.Name = "ed33_30";
            this.ed33_30.ReadOnly = true;
            this.ed33_30.Width = 95;
            // 
            // ed34_30
            // 
            this.ed34_30.HeaderText = "16:30-17:00";
            this.ed34_30.MaxInputLength = 20;
            this.ed34_30.Name = "ed34_30";
            this.ed34_30.ReadOnly = true;
            this.ed34_30.Width = 95;
            // 
            // ed35_30
            // 
            this.ed35_30.HeaderText = "17:00-17:30";
            this.ed35_30.MaxInputLength = 20;
            this.ed35_30.Name = "ed35_30";
            this.ed35_30.ReadOnly = true;
            this.ed35_30.Width = 95;
            // 
            // ed36_30
            // 
            this.ed36_30.HeaderText = "17:30-18:00";
            this.ed36_30.MaxInputLength = 20;
            this.ed36_30.Name = "ed36_30";
            this.ed36_30.ReadOnly = true;
            this.ed36_30.Width = 95;
            // 
            // ed37_30
            // 
            this.ed37_30.HeaderText = "18:00-18:30";
            this.ed37_30.MaxInputLength = 20;
            this.ed37_30.Name = "ed37_30";
            this.ed37_30.ReadOnly = true;
            this.ed37_30.Width = 95;
            // 
            // ed38_30
            // 
            this.ed38_30.HeaderText = "18:30-19:00";
            this.ed38_30.MaxInputLength = 20;
            this.ed38_30.Name = "ed38_30";
            this.ed38_30.ReadOnly = true;
            this.ed38_30.Width = 95;
            // 
            // ed39_30
            // 
            this.ed39_30.HeaderText = "19:00-19:30";
            this.ed39_30.MaxInputLength = 20;
            this.ed39_30.Name = "ed39_30";
            this.ed39_30.ReadOnly = true;
            this.ed39_30.Width = 95;
            // 
            // ed40_30
            // 
            this.ed40_30.HeaderText = "19:30-20:00";
            this.ed40_30.MaxInputLength = 20;
            this.ed40_30.Name = "ed40_30";
            this.ed40_30.ReadOnly = true;
            this.ed40_30.Width = 95;
            // 
            // ed41_30
            // 
            this.ed41_30.HeaderText = "20:00-20:30";
            this.ed41_30.MaxInputLength = 20;
            this.ed41_30.Name = "ed41_30";
            this.ed41_30.ReadOnly = true;
            this.ed41_30.Width = 95;
            // 
            // ed42_30
            // 
            this.ed42_30.HeaderText = "20:30-21:00";
            this.ed42_30.MaxInputLength = 20;
            this.ed42_30.Name = "ed42_30";
            this.ed42_30.ReadOnly = true;
            this.ed42_30.Width = 95;
            // 
            // ed43_30
            // 
            this.ed43_30.HeaderText = "21:00-21:30";
            this.ed43_30.MaxInputLength = 20;
            this.ed43_30.Name = "ed43_30";
            this.ed43_30.ReadOnly = true;
            this.ed43_30.Width = 95;
            // 
            // ed44_30
            // 
            this.ed44_30.HeaderText = "21:30-22:00";
            this.ed44_30.MaxInputLength = 20;
            this.ed44_30.Name = "ed44_30";
            this.ed44_30.ReadOnly = true;
            this.ed44_30.Width = 95;
            // 
            // ed45_30
            // 
            this.ed45_30.HeaderText = "22:00-22:30";
            this.ed45_30.MaxInputLength = 20;
            this.ed45_30.Name = "ed45_30";
            this.ed45_30.ReadOnly = true;
            this.ed45_30.Width = 95;
            // 
            // ed46_30
            // 
            this.ed46_30.HeaderText = "22:30-23:00";
            this.ed46_30.MaxInputLength = 20;
            this.ed46_30.Name = "ed46_30";
            this.ed46_30.ReadOnly = true;
            this.ed46_30.Width = 95;
            // 
            // ed47_30
            // 
            this.ed47_30.HeaderText = "23:00-23:30";
            this.ed47_30.MaxInputLength = 20;
            this.ed47_30.Name = "ed47_30";
            this.ed47_30.ReadOnly = true;
            this.ed47_30.Width = 95;
            // 
            // ed48_30
            // 
            this.ed48_30.HeaderText = "23:30-24:00";
            this.ed48_30.MaxInputLength = 20;
            this.ed48_30.Name = "ed48_30";
            this.ed48_30.ReadOnly = true;
            this.ed48_30.Width = 95;
            // 
            // ed49_30
            // 
            this.ed49_30.HeaderText = "03:00-03:30 (25 час)";
            this.ed49_30.Name = "ed49_30";
            this.ed49_30.ReadOnly = true;
            this.ed49_30.Visible = false;
            this.ed49_30.Width = 140;
            // 
            // ed50_30
            // 
            this.ed50_30.HeaderText = "03:30-04:00 (25 час)";
            this.ed50_30.Name = "ed50_30";
            this.ed50_30.ReadOnly = true;
            this.ed50_30.Visible = false;
            this.ed50_30.Width = 140;
            // 
            // idFid
            // 
            this.idFid.HeaderText = "idFid";
            this.idFid.Name = "idFid";
            this.idFid.ReadOnly = true;
            this.idFid.Visible = false;
            this.idFid.Width = 62;
            // 
            // edRCode
            // 
            this.edRCode.HeaderText = "rcode";
            this.edRCode.Name = "edRCode";
            this.edRCode.ReadOnly = true;
            this.edRCode.Visible = false;
            this.edRCode.Width = 66;
            // 
            // panFCopy
            // 
            this.panFCopy.Controls.Add(this.gbCopy);
            this.panFCopy.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFCopy.Location = new System.Drawing.Point(0, 52);
            this.panFCopy.Name = "panFCopy";
            this.panFCopy.Size = new System.Drawing.Size(1022, 85);
            this.panFCopy.TabIndex = 7;
            this.panFCopy.Visible = false;
            // 
            // gbCopy
            // 
            this.gbCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCopy.Location = new System.Drawing.Point(0, 0);
            this.gbCopy.Name = "gbCopy";
            // 
            // gbCopy.Panel
            // 
            this.gbCopy.Panel.Controls.Add(this.chkOnlyActive);
            this.gbCopy.Panel.Controls.Add(this.kryptonPanel1);
            this.gbCopy.Panel.Controls.Add(this.cbRP);
            this.gbCopy.Panel.Controls.Add(this.btTransfer);
            this.gbCopy.Panel.Controls.Add(this.panSType);
            this.gbCopy.Size = new System.Drawing.Size(1022, 85);
            this.gbCopy.TabIndex = 1;
            this.gbCopy.Values.Heading = "Перенос данных в другой источник данных";
            // 
            // chkOnlyActive
            // 
            this.chkOnlyActive.Location = new System.Drawing.Point(737, 34);
            this.chkOnlyActive.Name = "chkOnlyActive";
            this.chkOnlyActive.Size = new System.Drawing.Size(152, 20);
            this.chkOnlyActive.TabIndex = 69;
            this.chkOnlyActive.Values.Text = "Тільки активна енергія";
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
            this.cbRP.Location = new System.Drawing.Point(737, 7);
            this.cbRP.Name = "cbRP";
            this.cbRP.Size = new System.Drawing.Size(198, 20);
            this.cbRP.TabIndex = 67;
            this.cbRP.Values.Text = "Переносить по составляющим";
            // 
            // btTransfer
            // 
            this.btTransfer.Enabled = false;
            this.btTransfer.Location = new System.Drawing.Point(576, 16);
            this.btTransfer.Name = "btTransfer";
            this.btTransfer.Size = new System.Drawing.Size(137, 28);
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
            // FixDataF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1022, 383);
            this.Controls.Add(this.gridGr30);
            this.Controls.Add(this.panFCopy);
            this.Controls.Add(this.kryptonPanel7);
            this.Name = "FixDataF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FixDataF";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FixDataF_FormClosed);
            this.Load += new System.EventHandler(this.ManageDeviceF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).EndInit();
            this.kryptonPanel7.ResumeLayout(false);
            this.kryptonPanel7.PerformLayout();
            this.grbSourceTypeGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGr30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFCopy)).EndInit();
            this.panFCopy.ResumeLayout(false);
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
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel7;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFix;
        private PelleLia.DateChangeButton button1;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker edDt;
        private PelleLia.DateChangeButton button2;
        private PelleLia.DateChangeButton button3;
        private PelleLia.DateChangeButton button4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDate;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridGr30;
        private System.Windows.Forms.DataGridViewTextBoxColumn edFider30;
        private System.Windows.Forms.DataGridViewTextBoxColumn channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn edPotr30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed1_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed2_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed3_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed4_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed5_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed6_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed7_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed8_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed9_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed10_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed11_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed12_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed13_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed14_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed15_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed16_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed17_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed18_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed19_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed20_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed21_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed22_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed23_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed24_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed25_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed26_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed27_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed28_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed29_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed30_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed31_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed32_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed33_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed34_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed35_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed36_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed37_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed38_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed39_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed40_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed41_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed42_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed43_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed44_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed45_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed46_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed47_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed48_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed49_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed50_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn idFid;
        private System.Windows.Forms.DataGridViewTextBoxColumn edRCode;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btLegend;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btUnFix;
        private System.Windows.Forms.GroupBox grbSourceTypeGr;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btTransfer;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbT1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbT2;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSTypeFrom;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSTypeTo;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbRP;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTo;
        private PelleLia.DateChangeButton dateChangeButton5;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dt2;
        private PelleLia.DateChangeButton dateChangeButton6;
        private PelleLia.DateChangeButton dateChangeButton7;
        private PelleLia.DateChangeButton dateChangeButton8;
        private PelleLia.DateChangeButton dateChangeButton9;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dt1;
        private PelleLia.DateChangeButton dateChangeButton10;
        private PelleLia.DateChangeButton dateChangeButton11;
        private PelleLia.DateChangeButton dateChangeButton12;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbFrom;
        private DataSourcesListControl dsListS;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkOnlyActive;
    }
}
