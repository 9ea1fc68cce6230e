namespace ARM
{
    partial class fViewEnergyParams_heat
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
            this.panParamGr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panParams = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbParamType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btDelMonthB_Param = new PelleLia.DateChangeButton();
            this.dtParamBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelDayB_Param = new PelleLia.DateChangeButton();
            this.btAddDayB_Param = new PelleLia.DateChangeButton();
            this.btAddMonthB_Param = new PelleLia.DateChangeButton();
            this.dtParamEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelMonthE_Param = new PelleLia.DateChangeButton();
            this.btDelDayE_Param = new PelleLia.DateChangeButton();
            this.btAddMonthE_Param = new PelleLia.DateChangeButton();
            this.btAddDayE_Param = new PelleLia.DateChangeButton();
            this.labParBeg = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.labParEnd = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panTypeDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbTypeParDate = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gridParam = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.cdVectorPhasesColor = new System.Windows.Forms.ColorDialog();
            this.panelInfo = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabGroup = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.labelInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel5 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grdDataView = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colT1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colT2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coldT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colV1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colV2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coldV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdDataViewTop = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel7 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbAdres = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel6 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbSpoj = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbZagData = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel14 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel13 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonGroupBox3 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.lbSerNum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbTypeSh = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel10 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.grdParamSH = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonGroupBox2 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.kryptonLabel17 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel16 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel15 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbloads_1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbloads_4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbloads_3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbloads_2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.grdPokaz = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel4 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbOsobRah = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonButton2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panParamGr)).BeginInit();
            this.panParamGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panParams)).BeginInit();
            this.panParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbParamType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).BeginInit();
            this.panDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panTypeDt)).BeginInit();
            this.panTypeDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeParDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInfo)).BeginInit();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroup)).BeginInit();
            this.tabGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).BeginInit();
            this.kryptonPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataViewTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).BeginInit();
            this.kryptonPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel6)).BeginInit();
            this.kryptonPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3.Panel)).BeginInit();
            this.kryptonGroupBox3.Panel.SuspendLayout();
            this.kryptonGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParamSH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2.Panel)).BeginInit();
            this.kryptonGroupBox2.Panel.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1.Panel)).BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPokaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panParamGr
            // 
            this.panParamGr.Controls.Add(this.kryptonButton2);
            this.panParamGr.Controls.Add(this.kryptonButton1);
            this.panParamGr.Controls.Add(this.panParams);
            this.panParamGr.Controls.Add(this.panDt);
            this.panParamGr.Controls.Add(this.panTypeDt);
            this.panParamGr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panParamGr.Location = new System.Drawing.Point(0, 0);
            this.panParamGr.Name = "panParamGr";
            this.panParamGr.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panParamGr.Size = new System.Drawing.Size(902, 52);
            this.panParamGr.TabIndex = 11;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(444, 6);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton1.TabIndex = 85;
            this.kryptonButton1.Values.Text = "Оновити";
            this.kryptonButton1.Click += new System.EventHandler(this.kryptonButton1_Click);
            // 
            // panParams
            // 
            this.panParams.Controls.Add(this.cbParamType);
            this.panParams.Controls.Add(this.lType);
            this.panParams.Dock = System.Windows.Forms.DockStyle.Right;
            this.panParams.Location = new System.Drawing.Point(724, 0);
            this.panParams.Name = "panParams";
            this.panParams.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panParams.Size = new System.Drawing.Size(178, 52);
            this.panParams.TabIndex = 84;
            this.panParams.Tag = "3";
            this.panParams.Visible = false;
            // 
            // cbParamType
            // 
            this.cbParamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParamType.DropDownWidth = 108;
            this.cbParamType.Items.AddRange(new object[] {
            "Мгновенные",
            "Часовые",
            "Суточные"});
            this.cbParamType.Location = new System.Drawing.Point(9, 20);
            this.cbParamType.Name = "cbParamType";
            this.cbParamType.Size = new System.Drawing.Size(145, 21);
            this.cbParamType.TabIndex = 85;
            this.cbParamType.SelectedIndexChanged += new System.EventHandler(this.cbParamType_SelectedIndexChanged);
            // 
            // lType
            // 
            this.lType.Location = new System.Drawing.Point(9, 2);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(76, 20);
            this.lType.TabIndex = 21;
            this.lType.Values.Text = "Тип данных";
            // 
            // panDt
            // 
            this.panDt.Controls.Add(this.btDelMonthB_Param);
            this.panDt.Controls.Add(this.btDelDayB_Param);
            this.panDt.Controls.Add(this.btAddDayB_Param);
            this.panDt.Controls.Add(this.btAddMonthB_Param);
            this.panDt.Controls.Add(this.dtParamEnd);
            this.panDt.Controls.Add(this.btDelMonthE_Param);
            this.panDt.Controls.Add(this.dtParamBeg);
            this.panDt.Controls.Add(this.btDelDayE_Param);
            this.panDt.Controls.Add(this.btAddMonthE_Param);
            this.panDt.Controls.Add(this.btAddDayE_Param);
            this.panDt.Controls.Add(this.labParBeg);
            this.panDt.Controls.Add(this.labParEnd);
            this.panDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDt.Location = new System.Drawing.Point(109, 0);
            this.panDt.Name = "panDt";
            this.panDt.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panDt.Size = new System.Drawing.Size(329, 52);
            this.panDt.TabIndex = 84;
            this.panDt.Tag = "2";
            // 
            // btDelMonthB_Param
            // 
            this.btDelMonthB_Param.DateControl = this.dtParamBeg;
            this.btDelMonthB_Param.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_Param.Location = new System.Drawing.Point(61, 27);
            this.btDelMonthB_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_Param.Name = "btDelMonthB_Param";
            this.btDelMonthB_Param.Size = new System.Drawing.Size(25, 17);
            this.btDelMonthB_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthB_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthB_Param.TabIndex = 50;
            this.btDelMonthB_Param.Values.Text = "-M";
            this.btDelMonthB_Param.Click += new System.EventHandler(this.btDelMonthB_Param_Click);
            // 
            // dtParamBeg
            // 
            this.dtParamBeg.CalendarTodayDate = new System.DateTime(0L);
            this.dtParamBeg.CalendarTodayText = "Сегодня:";
            this.dtParamBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtParamBeg.Location = new System.Drawing.Point(61, 5);
            this.dtParamBeg.Name = "dtParamBeg";
            this.dtParamBeg.Size = new System.Drawing.Size(103, 21);
            this.dtParamBeg.TabIndex = 58;
            this.dtParamBeg.ValueChanged += new System.EventHandler(this.dtParamBeg_ValueChanged);
            // 
            // btDelDayB_Param
            // 
            this.btDelDayB_Param.DateControl = this.dtParamBeg;
            this.btDelDayB_Param.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_Param.Location = new System.Drawing.Point(87, 27);
            this.btDelDayB_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_Param.Name = "btDelDayB_Param";
            this.btDelDayB_Param.Size = new System.Drawing.Size(25, 17);
            this.btDelDayB_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayB_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayB_Param.TabIndex = 51;
            this.btDelDayB_Param.Values.Text = "-1";
            this.btDelDayB_Param.Click += new System.EventHandler(this.btDelMonthB_Param_Click);
            // 
            // btAddDayB_Param
            // 
            this.btAddDayB_Param.DateControl = this.dtParamBeg;
            this.btAddDayB_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_Param.Location = new System.Drawing.Point(113, 27);
            this.btAddDayB_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_Param.Name = "btAddDayB_Param";
            this.btAddDayB_Param.Size = new System.Drawing.Size(25, 17);
            this.btAddDayB_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayB_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayB_Param.TabIndex = 52;
            this.btAddDayB_Param.Values.Text = "+1";
            this.btAddDayB_Param.Click += new System.EventHandler(this.btDelMonthB_Param_Click);
            // 
            // btAddMonthB_Param
            // 
            this.btAddMonthB_Param.DateControl = this.dtParamBeg;
            this.btAddMonthB_Param.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB_Param.Location = new System.Drawing.Point(140, 27);
            this.btAddMonthB_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthB_Param.Name = "btAddMonthB_Param";
            this.btAddMonthB_Param.Size = new System.Drawing.Size(25, 17);
            this.btAddMonthB_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthB_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthB_Param.TabIndex = 53;
            this.btAddMonthB_Param.Values.Text = "+M";
            this.btAddMonthB_Param.Click += new System.EventHandler(this.btDelMonthB_Param_Click);
            // 
            // dtParamEnd
            // 
            this.dtParamEnd.CalendarTodayDate = new System.DateTime(0L);
            this.dtParamEnd.CalendarTodayText = "Сегодня:";
            this.dtParamEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtParamEnd.Location = new System.Drawing.Point(221, 5);
            this.dtParamEnd.Name = "dtParamEnd";
            this.dtParamEnd.Size = new System.Drawing.Size(103, 21);
            this.dtParamEnd.TabIndex = 59;
            this.dtParamEnd.ValueChanged += new System.EventHandler(this.dtParamBeg_ValueChanged);
            // 
            // btDelMonthE_Param
            // 
            this.btDelMonthE_Param.DateControl = this.dtParamEnd;
            this.btDelMonthE_Param.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE_Param.Location = new System.Drawing.Point(221, 27);
            this.btDelMonthE_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthE_Param.Name = "btDelMonthE_Param";
            this.btDelMonthE_Param.Size = new System.Drawing.Size(25, 17);
            this.btDelMonthE_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthE_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthE_Param.TabIndex = 54;
            this.btDelMonthE_Param.Values.Text = "-M";
            // 
            // btDelDayE_Param
            // 
            this.btDelDayE_Param.DateControl = this.dtParamEnd;
            this.btDelDayE_Param.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayE_Param.Location = new System.Drawing.Point(247, 27);
            this.btDelDayE_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayE_Param.Name = "btDelDayE_Param";
            this.btDelDayE_Param.Size = new System.Drawing.Size(25, 17);
            this.btDelDayE_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayE_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayE_Param.TabIndex = 55;
            this.btDelDayE_Param.Values.Text = "-1";
            // 
            // btAddMonthE_Param
            // 
            this.btAddMonthE_Param.DateControl = this.dtParamEnd;
            this.btAddMonthE_Param.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthE_Param.Location = new System.Drawing.Point(300, 27);
            this.btAddMonthE_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthE_Param.Name = "btAddMonthE_Param";
            this.btAddMonthE_Param.Size = new System.Drawing.Size(25, 17);
            this.btAddMonthE_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthE_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthE_Param.TabIndex = 57;
            this.btAddMonthE_Param.Values.Text = "+M";
            // 
            // btAddDayE_Param
            // 
            this.btAddDayE_Param.DateControl = this.dtParamEnd;
            this.btAddDayE_Param.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayE_Param.Location = new System.Drawing.Point(273, 27);
            this.btAddDayE_Param.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayE_Param.Name = "btAddDayE_Param";
            this.btAddDayE_Param.Size = new System.Drawing.Size(25, 17);
            this.btAddDayE_Param.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayE_Param.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayE_Param.TabIndex = 56;
            this.btAddDayE_Param.Values.Text = "+1";
            // 
            // labParBeg
            // 
            this.labParBeg.AutoSize = false;
            this.labParBeg.Location = new System.Drawing.Point(-3, 2);
            this.labParBeg.Name = "labParBeg";
            this.labParBeg.Size = new System.Drawing.Size(66, 40);
            this.labParBeg.TabIndex = 8;
            // 
            // labParEnd
            // 
            this.labParEnd.AutoSize = false;
            this.labParEnd.Location = new System.Drawing.Point(166, 2);
            this.labParEnd.Name = "labParEnd";
            this.labParEnd.Size = new System.Drawing.Size(67, 42);
            this.labParEnd.TabIndex = 7;
            // 
            // panTypeDt
            // 
            this.panTypeDt.Controls.Add(this.cbTypeParDate);
            this.panTypeDt.Controls.Add(this.kryptonLabel3);
            this.panTypeDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panTypeDt.Location = new System.Drawing.Point(0, 0);
            this.panTypeDt.Name = "panTypeDt";
            this.panTypeDt.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panTypeDt.Size = new System.Drawing.Size(109, 52);
            this.panTypeDt.TabIndex = 83;
            this.panTypeDt.Tag = "1";
            // 
            // cbTypeParDate
            // 
            this.cbTypeParDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeParDate.DropDownWidth = 108;
            this.cbTypeParDate.Items.AddRange(new object[] {
            "день",
            "месяц",
            "период",
            "последнее зн."});
            this.cbTypeParDate.Location = new System.Drawing.Point(3, 20);
            this.cbTypeParDate.Name = "cbTypeParDate";
            this.cbTypeParDate.Size = new System.Drawing.Size(101, 21);
            this.cbTypeParDate.TabIndex = 84;
            this.cbTypeParDate.SelectedIndexChanged += new System.EventHandler(this.cbTypeParDate_SelectedIndexChanged);
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(7, 2);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(62, 20);
            this.kryptonLabel3.TabIndex = 82;
            this.kryptonLabel3.Values.Text = "Тип даты";
            // 
            // gridParam
            // 
            this.gridParam.AllowUserToAddRows = false;
            this.gridParam.AllowUserToDeleteRows = false;
            this.gridParam.ColumnHeadersHeight = 90;
            this.gridParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParam.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridParam.GridStyles.StyleBackground = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(48));
            this.gridParam.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridParam.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridParam.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridParam.Location = new System.Drawing.Point(0, 83);
            this.gridParam.Name = "gridParam";
            this.gridParam.ReadOnly = true;
            this.gridParam.RowTemplate.Height = 24;
            this.gridParam.Size = new System.Drawing.Size(902, 425);
            this.gridParam.StateCommon.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(48));
            this.gridParam.StateCommon.HeaderColumn.Content.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.gridParam.TabIndex = 12;
            this.gridParam.Visible = false;
            this.gridParam.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridParam_ColumnWidthChanged);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.tabGroup);
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Controls.Add(this.kryptonLabel1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 52);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panelInfo.Size = new System.Drawing.Size(902, 31);
            this.panelInfo.TabIndex = 13;
            // 
            // tabGroup
            // 
            this.tabGroup.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroup.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroup.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroup.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabGroup.Location = new System.Drawing.Point(0, 0);
            this.tabGroup.Name = "tabGroup";
            this.tabGroup.Size = new System.Drawing.Size(902, 31);
            this.tabGroup.TabIndex = 87;
            this.tabGroup.Text = "kryptonNavigator1";
            this.tabGroup.Visible = false;
            this.tabGroup.SelectedPageChanged += new System.EventHandler(this.tabGroup_SelectedPageChanged);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(133, 5);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(39, 20);
            this.labelInfo.TabIndex = 23;
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(11, 5);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(123, 20);
            this.kryptonLabel1.TabIndex = 22;
            this.kryptonLabel1.Values.Text = "Выбранный объект: ";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonPanel5);
            this.kryptonPanel1.Controls.Add(this.kryptonPanel2);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 83);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(902, 425);
            this.kryptonPanel1.TabIndex = 14;
            // 
            // kryptonPanel5
            // 
            this.kryptonPanel5.Controls.Add(this.grdDataView);
            this.kryptonPanel5.Controls.Add(this.grdDataViewTop);
            this.kryptonPanel5.Controls.Add(this.kryptonPanel7);
            this.kryptonPanel5.Controls.Add(this.kryptonPanel6);
            this.kryptonPanel5.Controls.Add(this.lbZagData);
            this.kryptonPanel5.Controls.Add(this.kryptonLabel14);
            this.kryptonPanel5.Controls.Add(this.kryptonLabel13);
            this.kryptonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel5.Location = new System.Drawing.Point(0, 218);
            this.kryptonPanel5.Name = "kryptonPanel5";
            this.kryptonPanel5.Size = new System.Drawing.Size(902, 207);
            this.kryptonPanel5.TabIndex = 1;
            // 
            // grdDataView
            // 
            this.grdDataView.AllowUserToAddRows = false;
            this.grdDataView.AllowUserToDeleteRows = false;
            this.grdDataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdDataView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.colT1,
            this.colT2,
            this.coldT,
            this.colV1,
            this.colV2,
            this.coldV,
            this.Column10,
            this.Column11});
            this.grdDataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDataView.Location = new System.Drawing.Point(0, 135);
            this.grdDataView.MultiSelect = false;
            this.grdDataView.Name = "grdDataView";
            this.grdDataView.ReadOnly = true;
            this.grdDataView.RowHeadersVisible = false;
            this.grdDataView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdDataView.Size = new System.Drawing.Size(902, 72);
            this.grdDataView.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.Frozen = true;
            this.dataGridViewTextBoxColumn11.HeaderText = "";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 50;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.Frozen = true;
            this.dataGridViewTextBoxColumn12.HeaderText = "";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // colT1
            // 
            this.colT1.Frozen = true;
            this.colT1.HeaderText = "T1";
            this.colT1.Name = "colT1";
            this.colT1.ReadOnly = true;
            this.colT1.Width = 70;
            // 
            // colT2
            // 
            this.colT2.Frozen = true;
            this.colT2.HeaderText = "T2";
            this.colT2.Name = "colT2";
            this.colT2.ReadOnly = true;
            this.colT2.Width = 70;
            // 
            // coldT
            // 
            this.coldT.Frozen = true;
            this.coldT.HeaderText = "dT";
            this.coldT.Name = "coldT";
            this.coldT.ReadOnly = true;
            this.coldT.Width = 70;
            // 
            // colV1
            // 
            this.colV1.Frozen = true;
            this.colV1.HeaderText = "V1";
            this.colV1.Name = "colV1";
            this.colV1.ReadOnly = true;
            this.colV1.Width = 70;
            // 
            // colV2
            // 
            this.colV2.Frozen = true;
            this.colV2.HeaderText = "V2";
            this.colV2.Name = "colV2";
            this.colV2.ReadOnly = true;
            this.colV2.Width = 70;
            // 
            // coldV
            // 
            this.coldV.Frozen = true;
            this.coldV.HeaderText = "dV";
            this.coldV.Name = "coldV";
            this.coldV.ReadOnly = true;
            this.coldV.Width = 70;
            // 
            // Column10
            // 
            this.Column10.Frozen = true;
            this.Column10.HeaderText = "Q";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 130;
            // 
            // Column11
            // 
            this.Column11.Frozen = true;
            this.Column11.HeaderText = "";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 140;
            // 
            // grdDataViewTop
            // 
            this.grdDataViewTop.AllowUserToAddRows = false;
            this.grdDataViewTop.AllowUserToDeleteRows = false;
            this.grdDataViewTop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDataViewTop.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.Column6});
            this.grdDataViewTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdDataViewTop.Location = new System.Drawing.Point(0, 111);
            this.grdDataViewTop.MultiSelect = false;
            this.grdDataViewTop.Name = "grdDataViewTop";
            this.grdDataViewTop.ReadOnly = true;
            this.grdDataViewTop.RowHeadersVisible = false;
            this.grdDataViewTop.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdDataViewTop.Size = new System.Drawing.Size(902, 24);
            this.grdDataViewTop.TabIndex = 6;
            this.grdDataViewTop.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdDataView_CellFormatting);
            this.grdDataViewTop.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.kryptonDataGridView1_CellPainting);
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.Frozen = true;
            this.dataGridViewTextBoxColumn6.HeaderText = "№ п/п";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn6.Width = 50;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.Frozen = true;
            this.dataGridViewTextBoxColumn7.HeaderText = "Дата";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.Frozen = true;
            this.dataGridViewTextBoxColumn8.HeaderText = "Середньодобова";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 210;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.Frozen = true;
            this.dataGridViewTextBoxColumn9.HeaderText = "Обєм теплоносія, м3";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 210;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.Frozen = true;
            this.dataGridViewTextBoxColumn10.HeaderText = "Теплоспож., Гкал";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 130;
            // 
            // Column6
            // 
            this.Column6.Frozen = true;
            this.Column6.HeaderText = "Код помилки";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 140;
            // 
            // kryptonPanel7
            // 
            this.kryptonPanel7.Controls.Add(this.lbAdres);
            this.kryptonPanel7.Controls.Add(this.kryptonLabel12);
            this.kryptonPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel7.Location = new System.Drawing.Point(0, 88);
            this.kryptonPanel7.Name = "kryptonPanel7";
            this.kryptonPanel7.Size = new System.Drawing.Size(902, 23);
            this.kryptonPanel7.TabIndex = 5;
            // 
            // lbAdres
            // 
            this.lbAdres.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbAdres.Location = new System.Drawing.Point(72, 0);
            this.lbAdres.Name = "lbAdres";
            this.lbAdres.Size = new System.Drawing.Size(95, 23);
            this.lbAdres.TabIndex = 2;
            this.lbAdres.Values.Text = "kryptonLabel15";
            // 
            // kryptonLabel12
            // 
            this.kryptonLabel12.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonLabel12.Location = new System.Drawing.Point(0, 0);
            this.kryptonLabel12.Name = "kryptonLabel12";
            this.kryptonLabel12.Size = new System.Drawing.Size(72, 23);
            this.kryptonLabel12.TabIndex = 0;
            this.kryptonLabel12.Values.Text = "Адреса:    _";
            // 
            // kryptonPanel6
            // 
            this.kryptonPanel6.Controls.Add(this.lbSpoj);
            this.kryptonPanel6.Controls.Add(this.kryptonLabel11);
            this.kryptonPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel6.Location = new System.Drawing.Point(0, 65);
            this.kryptonPanel6.Name = "kryptonPanel6";
            this.kryptonPanel6.Size = new System.Drawing.Size(902, 23);
            this.kryptonPanel6.TabIndex = 4;
            // 
            // lbSpoj
            // 
            this.lbSpoj.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSpoj.Location = new System.Drawing.Point(71, 0);
            this.lbSpoj.Name = "lbSpoj";
            this.lbSpoj.Size = new System.Drawing.Size(95, 23);
            this.lbSpoj.TabIndex = 1;
            this.lbSpoj.Values.Text = "kryptonLabel15";
            // 
            // kryptonLabel11
            // 
            this.kryptonLabel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonLabel11.Location = new System.Drawing.Point(0, 0);
            this.kryptonLabel11.Name = "kryptonLabel11";
            this.kryptonLabel11.Size = new System.Drawing.Size(71, 23);
            this.kryptonLabel11.TabIndex = 0;
            this.kryptonLabel11.Values.Text = "Споживач: ";
            // 
            // lbZagData
            // 
            this.lbZagData.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbZagData.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.lbZagData.Location = new System.Drawing.Point(0, 45);
            this.lbZagData.Name = "lbZagData";
            this.lbZagData.Size = new System.Drawing.Size(902, 20);
            this.lbZagData.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lbZagData.TabIndex = 10;
            this.lbZagData.Values.Text = "Дата  З   ПО";
            // 
            // kryptonLabel14
            // 
            this.kryptonLabel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonLabel14.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.kryptonLabel14.Location = new System.Drawing.Point(0, 25);
            this.kryptonLabel14.Name = "kryptonLabel14";
            this.kryptonLabel14.Size = new System.Drawing.Size(902, 20);
            this.kryptonLabel14.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel14.TabIndex = 9;
            this.kryptonLabel14.Values.Text = "Споживання теплової енергії";
            // 
            // kryptonLabel13
            // 
            this.kryptonLabel13.AutoSize = false;
            this.kryptonLabel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonLabel13.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.kryptonLabel13.Location = new System.Drawing.Point(0, 0);
            this.kryptonLabel13.Name = "kryptonLabel13";
            this.kryptonLabel13.Size = new System.Drawing.Size(902, 25);
            this.kryptonLabel13.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonLabel13.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel13.TabIndex = 8;
            this.kryptonLabel13.Values.Text = "Відомість споживача (добовий)";
            this.kryptonLabel13.Paint += new System.Windows.Forms.PaintEventHandler(this.kryptonLabel13_Paint);
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size(902, 218);
            this.kryptonPanel2.TabIndex = 0;
            // 
            // kryptonGroupBox3
            // 
            this.kryptonGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroupBox3.Location = new System.Drawing.Point(438, 0);
            this.kryptonGroupBox3.Name = "kryptonGroupBox3";
            // 
            // kryptonGroupBox3.Panel
            // 
            this.kryptonGroupBox3.Panel.Controls.Add(this.lbSerNum);
            this.kryptonGroupBox3.Panel.Controls.Add(this.lbTypeSh);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel10);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel5);
            this.kryptonGroupBox3.Panel.Controls.Add(this.grdParamSH);
            this.kryptonGroupBox3.Size = new System.Drawing.Size(464, 218);
            this.kryptonGroupBox3.TabIndex = 1;
            this.kryptonGroupBox3.Values.Heading = "Тип і характеристика встановленого приладу";
            // 
            // lbSerNum
            // 
            this.lbSerNum.Location = new System.Drawing.Point(95, 146);
            this.lbSerNum.Name = "lbSerNum";
            this.lbSerNum.Size = new System.Drawing.Size(95, 20);
            this.lbSerNum.TabIndex = 7;
            this.lbSerNum.Values.Text = "kryptonLabel15";
            // 
            // lbTypeSh
            // 
            this.lbTypeSh.Location = new System.Drawing.Point(95, 120);
            this.lbTypeSh.Name = "lbTypeSh";
            this.lbTypeSh.Size = new System.Drawing.Size(95, 20);
            this.lbTypeSh.TabIndex = 6;
            this.lbTypeSh.Values.Text = "kryptonLabel15";
            // 
            // kryptonLabel10
            // 
            this.kryptonLabel10.Location = new System.Drawing.Point(3, 146);
            this.kryptonLabel10.Name = "kryptonLabel10";
            this.kryptonLabel10.Size = new System.Drawing.Size(83, 20);
            this.kryptonLabel10.TabIndex = 1;
            this.kryptonLabel10.Values.Text = "№ Серійний:";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(3, 120);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(84, 20);
            this.kryptonLabel5.TabIndex = 0;
            this.kryptonLabel5.Values.Text = "Тип приладу:";
            // 
            // grdParamSH
            // 
            this.grdParamSH.AllowUserToAddRows = false;
            this.grdParamSH.AllowUserToDeleteRows = false;
            this.grdParamSH.AllowUserToResizeColumns = false;
            this.grdParamSH.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.grdParamSH.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdParamSH.ColumnHeadersVisible = false;
            this.grdParamSH.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.grdParamSH.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdParamSH.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Sheet;
            this.grdParamSH.GridStyles.StyleBackground = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(44));
            this.grdParamSH.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.grdParamSH.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.grdParamSH.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.grdParamSH.Location = new System.Drawing.Point(0, 0);
            this.grdParamSH.MultiSelect = false;
            this.grdParamSH.Name = "grdParamSH";
            this.grdParamSH.ReadOnly = true;
            this.grdParamSH.RowHeadersVisible = false;
            this.grdParamSH.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdParamSH.Size = new System.Drawing.Size(460, 146);
            this.grdParamSH.TabIndex = 5;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Дата";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.Frozen = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "V1";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 5;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.Frozen = true;
            this.dataGridViewTextBoxColumn3.HeaderText = "V2";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 5;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.Frozen = true;
            this.dataGridViewTextBoxColumn4.HeaderText = "Q";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 5;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel3.Controls.Add(this.kryptonGroupBox1);
            this.kryptonPanel3.Controls.Add(this.kryptonPanel4);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Size = new System.Drawing.Size(438, 218);
            this.kryptonPanel3.TabIndex = 0;
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroupBox2.Location = new System.Drawing.Point(0, 117);
            this.kryptonGroupBox2.Name = "kryptonGroupBox2";
            // 
            // kryptonGroupBox2.Panel
            // 
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel17);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel16);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel15);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel4);
            this.kryptonGroupBox2.Panel.Controls.Add(this.lbloads_1);
            this.kryptonGroupBox2.Panel.Controls.Add(this.lbloads_4);
            this.kryptonGroupBox2.Panel.Controls.Add(this.lbloads_3);
            this.kryptonGroupBox2.Panel.Controls.Add(this.lbloads_2);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel6);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel9);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel7);
            this.kryptonGroupBox2.Panel.Controls.Add(this.kryptonLabel8);
            this.kryptonGroupBox2.Size = new System.Drawing.Size(438, 101);
            this.kryptonGroupBox2.TabIndex = 11;
            this.kryptonGroupBox2.Values.Heading = "Будинкові навантаження:";
            // 
            // kryptonLabel17
            // 
            this.kryptonLabel17.Location = new System.Drawing.Point(190, 54);
            this.kryptonLabel17.Name = "kryptonLabel17";
            this.kryptonLabel17.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel17.TabIndex = 18;
            this.kryptonLabel17.Values.Text = "ГКал/год";
            // 
            // kryptonLabel16
            // 
            this.kryptonLabel16.Location = new System.Drawing.Point(190, 37);
            this.kryptonLabel16.Name = "kryptonLabel16";
            this.kryptonLabel16.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel16.TabIndex = 17;
            this.kryptonLabel16.Values.Text = "ГКал/год";
            // 
            // kryptonLabel15
            // 
            this.kryptonLabel15.Location = new System.Drawing.Point(190, 20);
            this.kryptonLabel15.Name = "kryptonLabel15";
            this.kryptonLabel15.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel15.TabIndex = 16;
            this.kryptonLabel15.Values.Text = "ГКал/год";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(190, 3);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(60, 20);
            this.kryptonLabel4.TabIndex = 15;
            this.kryptonLabel4.Values.Text = "ГКал/год";
            // 
            // lbloads_1
            // 
            this.lbloads_1.Location = new System.Drawing.Point(89, 54);
            this.lbloads_1.Name = "lbloads_1";
            this.lbloads_1.Size = new System.Drawing.Size(95, 20);
            this.lbloads_1.TabIndex = 14;
            this.lbloads_1.Values.Text = "kryptonLabel15";
            // 
            // lbloads_4
            // 
            this.lbloads_4.Location = new System.Drawing.Point(89, 37);
            this.lbloads_4.Name = "lbloads_4";
            this.lbloads_4.Size = new System.Drawing.Size(95, 20);
            this.lbloads_4.TabIndex = 13;
            this.lbloads_4.Values.Text = "kryptonLabel15";
            // 
            // lbloads_3
            // 
            this.lbloads_3.Location = new System.Drawing.Point(89, 20);
            this.lbloads_3.Name = "lbloads_3";
            this.lbloads_3.Size = new System.Drawing.Size(95, 20);
            this.lbloads_3.TabIndex = 12;
            this.lbloads_3.Values.Text = "kryptonLabel15";
            // 
            // lbloads_2
            // 
            this.lbloads_2.Location = new System.Drawing.Point(89, 3);
            this.lbloads_2.Name = "lbloads_2";
            this.lbloads_2.Size = new System.Drawing.Size(95, 20);
            this.lbloads_2.TabIndex = 11;
            this.lbloads_2.Values.Text = "kryptonLabel15";
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Location = new System.Drawing.Point(3, 3);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(69, 20);
            this.kryptonLabel6.TabIndex = 7;
            this.kryptonLabel6.Values.Text = "Опалення:";
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Location = new System.Drawing.Point(3, 54);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(51, 20);
            this.kryptonLabel9.TabIndex = 10;
            this.kryptonLabel9.Values.Text = "Всього:";
            // 
            // kryptonLabel7
            // 
            this.kryptonLabel7.Location = new System.Drawing.Point(3, 20);
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.Size = new System.Drawing.Size(35, 20);
            this.kryptonLabel7.TabIndex = 8;
            this.kryptonLabel7.Values.Text = "ГВП:";
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(3, 37);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(75, 20);
            this.kryptonLabel8.TabIndex = 9;
            this.kryptonLabel8.Values.Text = "Вентиляція:";
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonGroupBox1.Location = new System.Drawing.Point(0, 23);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            // 
            // kryptonGroupBox1.Panel
            // 
            this.kryptonGroupBox1.Panel.Controls.Add(this.grdPokaz);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(438, 94);
            this.kryptonGroupBox1.TabIndex = 5;
            this.kryptonGroupBox1.Values.Heading = "Поточні покази";
            // 
            // grdPokaz
            // 
            this.grdPokaz.AllowUserToAddRows = false;
            this.grdPokaz.AllowUserToDeleteRows = false;
            this.grdPokaz.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdPokaz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPokaz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.grdPokaz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPokaz.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdPokaz.GridStyles.StyleBackground = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(48));
            this.grdPokaz.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdPokaz.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdPokaz.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdPokaz.HideOuterBorders = true;
            this.grdPokaz.Location = new System.Drawing.Point(0, 0);
            this.grdPokaz.MultiSelect = false;
            this.grdPokaz.Name = "grdPokaz";
            this.grdPokaz.ReadOnly = true;
            this.grdPokaz.RowHeadersVisible = false;
            this.grdPokaz.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdPokaz.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.grdPokaz.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.grdPokaz.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdPokaz.Size = new System.Drawing.Size(434, 70);
            this.grdPokaz.TabIndex = 4;
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Дата";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "V1";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "V2";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 80;
            // 
            // Column4
            // 
            this.Column4.Frozen = true;
            this.Column4.HeaderText = "Q";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            // 
            // Column5
            // 
            this.Column5.Frozen = true;
            this.Column5.HeaderText = "Час роботи";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 99;
            // 
            // kryptonPanel4
            // 
            this.kryptonPanel4.Controls.Add(this.lbOsobRah);
            this.kryptonPanel4.Controls.Add(this.kryptonLabel2);
            this.kryptonPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel4.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Size = new System.Drawing.Size(438, 23);
            this.kryptonPanel4.TabIndex = 4;
            // 
            // lbOsobRah
            // 
            this.lbOsobRah.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbOsobRah.Location = new System.Drawing.Point(124, 0);
            this.lbOsobRah.Name = "lbOsobRah";
            this.lbOsobRah.Size = new System.Drawing.Size(88, 23);
            this.lbOsobRah.TabIndex = 3;
            this.lbOsobRah.Values.Text = "kryptonLabel4";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonLabel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(124, 23);
            this.kryptonLabel2.TabIndex = 2;
            this.kryptonLabel2.Values.Text = "Особистий рахунок:";
            // 
            // kryptonButton2
            // 
            this.kryptonButton2.Location = new System.Drawing.Point(558, 6);
            this.kryptonButton2.Name = "kryptonButton2";
            this.kryptonButton2.Size = new System.Drawing.Size(90, 25);
            this.kryptonButton2.TabIndex = 86;
            this.kryptonButton2.Values.Text = "Експорт в pdf";
            this.kryptonButton2.Click += new System.EventHandler(this.kryptonButton2_Click);
            // 
            // fViewEnergyParams_heat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(902, 508);
            this.Controls.Add(this.kryptonPanel1);
            this.Controls.Add(this.gridParam);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panParamGr);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fViewEnergyParams_heat";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewEnergyParams_FormClosed);
            this.Load += new System.EventHandler(this.fViewEnergyParams_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panParamGr)).EndInit();
            this.panParamGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panParams)).EndInit();
            this.panParams.ResumeLayout(false);
            this.panParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbParamType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).EndInit();
            this.panDt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panTypeDt)).EndInit();
            this.panTypeDt.ResumeLayout(false);
            this.panTypeDt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeParDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInfo)).EndInit();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroup)).EndInit();
            this.tabGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).EndInit();
            this.kryptonPanel5.ResumeLayout(false);
            this.kryptonPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataViewTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).EndInit();
            this.kryptonPanel7.ResumeLayout(false);
            this.kryptonPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel6)).EndInit();
            this.kryptonPanel6.ResumeLayout(false);
            this.kryptonPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3.Panel)).EndInit();
            this.kryptonGroupBox3.Panel.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).EndInit();
            this.kryptonGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdParamSH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2.Panel)).EndInit();
            this.kryptonGroupBox2.Panel.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).EndInit();
            this.kryptonGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1.Panel)).EndInit();
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).EndInit();
            this.kryptonGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPokaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            this.kryptonPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panParamGr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private PelleLia.DateChangeButton btAddMonthE_Param;
        private PelleLia.DateChangeButton btAddDayE_Param;
        private PelleLia.DateChangeButton btDelDayE_Param;
        private PelleLia.DateChangeButton btDelMonthE_Param;
        private PelleLia.DateChangeButton btAddMonthB_Param;
        private PelleLia.DateChangeButton btAddDayB_Param;
        private PelleLia.DateChangeButton btDelDayB_Param;
        private PelleLia.DateChangeButton btDelMonthB_Param;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labParEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labParBeg;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridParam;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lType;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtParamEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtParamBeg;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panTypeDt;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panParams;
        private System.Windows.Forms.ColorDialog cdVectorPhasesColor;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTypeParDate;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbParamType;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbOsobRah;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox3;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdParamSH;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel10;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel5;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel7;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel12;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel11;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdDataViewTop;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdDataView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel14;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel13;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbZagData;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbSerNum;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTypeSh;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbSpoj;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbAdres;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tabGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbloads_1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbloads_4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbloads_3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbloads_2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel17;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel16;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn colT1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colT2;
        private System.Windows.Forms.DataGridViewTextBoxColumn coldT;
        private System.Windows.Forms.DataGridViewTextBoxColumn colV1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colV2;
        private System.Windows.Forms.DataGridViewTextBoxColumn coldV;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton2;
    }
}
