namespace ARM
{
    partial class UnbalanceDetails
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tcnMain = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabText = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.grdDetails = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.panTxtFilter = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbByMeterages = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.rbtTxtDay = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.chbFidersTxt = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbByFiders = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.rbtTxt60min = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbtTxt30min = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.tabGraph = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.spcGraphs = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.zgrDetails = new ZedGraph.ZedGraphControl();
            this.zgrSum = new ZedGraph.ZedGraphControl();
            this.panFiders = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbInOut = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbFidersGr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblUnbalanceScale = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nudUnbalanceScale = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.rbtGr60min = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbtGr30min = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.lblDate = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbDate = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chbLoss = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnbalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAUnbalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcnMain)).BeginInit();
            this.tcnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabText)).BeginInit();
            this.tabText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTxtFilter)).BeginInit();
            this.panTxtFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGraph)).BeginInit();
            this.tabGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcGraphs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcGraphs.Panel1)).BeginInit();
            this.spcGraphs.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcGraphs.Panel2)).BeginInit();
            this.spcGraphs.Panel2.SuspendLayout();
            this.spcGraphs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFiders)).BeginInit();
            this.panFiders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbDate)).BeginInit();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.tcnMain);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(639, 411);
            this.panMain.TabIndex = 2;
            // 
            // tcnMain
            // 
            this.tcnMain.AllowPageReorder = false;
            this.tcnMain.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.tcnMain.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcnMain.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcnMain.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcnMain.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcnMain.Location = new System.Drawing.Point(3, 3);
            this.tcnMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabText,
            this.tabGraph});
            this.tcnMain.SelectedIndex = 0;
            this.tcnMain.Size = new System.Drawing.Size(633, 405);
            this.tcnMain.TabIndex = 22;
            this.tcnMain.SelectedPageChanged += new System.EventHandler(this.tcnMain_SelectedIndexChanged);
            // 
            // tabText
            // 
            this.tabText.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabText.Controls.Add(this.grdDetails);
            this.tabText.Controls.Add(this.panTxtFilter);
            this.tabText.Flags = 65534;
            this.tabText.LastVisibleSet = true;
            this.tabText.Margin = new System.Windows.Forms.Padding(0);
            this.tabText.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabText.Name = "tabText";
            this.tabText.Size = new System.Drawing.Size(631, 378);
            this.tabText.Text = "Текстовый режим";
            this.tabText.ToolTipTitle = "Page ToolTip";
            this.tabText.UniqueName = "4F3AA9904BC94DF5449B429638F168BF";
            // 
            // grdDetails
            // 
            this.grdDetails.AllowUserToAddRows = false;
            this.grdDetails.AllowUserToDeleteRows = false;
            this.grdDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDateTime,
            this.colIn,
            this.colOut,
            this.colUnbalance,
            this.colAUnbalance});
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdDetails.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.grdDetails.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.Location = new System.Drawing.Point(0, 27);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowHeadersVisible = false;
            this.grdDetails.RowHeadersWidth = 15;
            this.grdDetails.RowTemplate.Height = 24;
            this.grdDetails.Size = new System.Drawing.Size(631, 351);
            this.grdDetails.TabIndex = 12;
            this.grdDetails.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdDetails_CellFormatting);
            // 
            // panTxtFilter
            // 
            this.panTxtFilter.AutoScroll = true;
            this.panTxtFilter.Controls.Add(this.chbLoss);
            this.panTxtFilter.Controls.Add(this.chbByMeterages);
            this.panTxtFilter.Controls.Add(this.rbtTxtDay);
            this.panTxtFilter.Controls.Add(this.chbFidersTxt);
            this.panTxtFilter.Controls.Add(this.chbByFiders);
            this.panTxtFilter.Controls.Add(this.rbtTxt60min);
            this.panTxtFilter.Controls.Add(this.rbtTxt30min);
            this.panTxtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTxtFilter.Location = new System.Drawing.Point(0, 0);
            this.panTxtFilter.Name = "panTxtFilter";
            this.panTxtFilter.Size = new System.Drawing.Size(631, 27);
            this.panTxtFilter.TabIndex = 11;
            // 
            // chbByMeterages
            // 
            this.chbByMeterages.Location = new System.Drawing.Point(386, 3);
            this.chbByMeterages.Name = "chbByMeterages";
            this.chbByMeterages.Size = new System.Drawing.Size(111, 20);
            this.chbByMeterages.TabIndex = 81;
            this.chbByMeterages.Values.Text = "По показаниям";
            this.chbByMeterages.CheckedChanged += new System.EventHandler(this.chbUseMeterages_CheckedChanged);
            // 
            // rbtTxtDay
            // 
            this.rbtTxtDay.Location = new System.Drawing.Point(135, 3);
            this.rbtTxtDay.Name = "rbtTxtDay";
            this.rbtTxtDay.Size = new System.Drawing.Size(54, 20);
            this.rbtTxtDay.TabIndex = 79;
            this.rbtTxtDay.Values.ExtraText = " ";
            this.rbtTxtDay.Values.Text = "день";
            this.rbtTxtDay.CheckedChanged += new System.EventHandler(this.Rbt_CheckedChanged);
            // 
            // chbFidersTxt
            // 
            this.chbFidersTxt.Location = new System.Drawing.Point(503, 3);
            this.chbFidersTxt.Name = "chbFidersTxt";
            this.chbFidersTxt.Size = new System.Drawing.Size(114, 20);
            this.chbFidersTxt.TabIndex = 78;
            this.chbFidersTxt.Values.Text = "Присоединения";
            this.chbFidersTxt.Visible = false;
            this.chbFidersTxt.CheckedChanged += new System.EventHandler(this.chbFiders_CheckedChanged);
            // 
            // chbByFiders
            // 
            this.chbByFiders.Location = new System.Drawing.Point(195, 3);
            this.chbByFiders.Name = "chbByFiders";
            this.chbByFiders.Size = new System.Drawing.Size(82, 20);
            this.chbByFiders.TabIndex = 76;
            this.chbByFiders.Values.Text = "Подробно";
            this.chbByFiders.CheckedChanged += new System.EventHandler(this.chbByFiders_CheckedChanged);
            // 
            // rbtTxt60min
            // 
            this.rbtTxt60min.Location = new System.Drawing.Point(70, 3);
            this.rbtTxt60min.Name = "rbtTxt60min";
            this.rbtTxt60min.Size = new System.Drawing.Size(70, 20);
            this.rbtTxt60min.TabIndex = 2;
            this.rbtTxt60min.Values.ExtraText = " ";
            this.rbtTxt60min.Values.Text = "60 мин.";
            this.rbtTxt60min.CheckedChanged += new System.EventHandler(this.Rbt_CheckedChanged);
            // 
            // rbtTxt30min
            // 
            this.rbtTxt30min.Checked = true;
            this.rbtTxt30min.Location = new System.Drawing.Point(5, 3);
            this.rbtTxt30min.Name = "rbtTxt30min";
            this.rbtTxt30min.Size = new System.Drawing.Size(70, 20);
            this.rbtTxt30min.TabIndex = 1;
            this.rbtTxt30min.Values.ExtraText = " ";
            this.rbtTxt30min.Values.Text = "30 мин.";
            this.rbtTxt30min.CheckedChanged += new System.EventHandler(this.Rbt_CheckedChanged);
            // 
            // tabGraph
            // 
            this.tabGraph.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabGraph.Controls.Add(this.spcGraphs);
            this.tabGraph.Controls.Add(this.panFiders);
            this.tabGraph.Flags = 65534;
            this.tabGraph.LastVisibleSet = true;
            this.tabGraph.Margin = new System.Windows.Forms.Padding(0);
            this.tabGraph.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Size = new System.Drawing.Size(631, 378);
            this.tabGraph.Text = "Графический режим";
            this.tabGraph.ToolTipTitle = "Page ToolTip";
            this.tabGraph.UniqueName = "2E80706A19F642B36680B61AC6535F9D";
            // 
            // spcGraphs
            // 
            this.spcGraphs.Cursor = System.Windows.Forms.Cursors.Default;
            this.spcGraphs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcGraphs.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcGraphs.Location = new System.Drawing.Point(0, 135);
            this.spcGraphs.Name = "spcGraphs";
            this.spcGraphs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcGraphs.Panel1
            // 
            this.spcGraphs.Panel1.Controls.Add(this.zgrDetails);
            // 
            // spcGraphs.Panel2
            // 
            this.spcGraphs.Panel2.Controls.Add(this.zgrSum);
            this.spcGraphs.Panel2Collapsed = true;
            this.spcGraphs.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.spcGraphs.Size = new System.Drawing.Size(631, 243);
            this.spcGraphs.SplitterDistance = 162;
            this.spcGraphs.TabIndex = 5;
            // 
            // zgrDetails
            // 
            this.zgrDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zgrDetails.IsShowPointValues = true;
            this.zgrDetails.Location = new System.Drawing.Point(0, 0);
            this.zgrDetails.Name = "zgrDetails";
            this.zgrDetails.ScrollGrace = 0D;
            this.zgrDetails.ScrollMaxX = 0D;
            this.zgrDetails.ScrollMaxY = 0D;
            this.zgrDetails.ScrollMaxY2 = 0D;
            this.zgrDetails.ScrollMinX = 0D;
            this.zgrDetails.ScrollMinY = 0D;
            this.zgrDetails.ScrollMinY2 = 0D;
            this.zgrDetails.Size = new System.Drawing.Size(631, 243);
            this.zgrDetails.TabIndex = 5;
            // 
            // zgrSum
            // 
            this.zgrSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zgrSum.IsShowPointValues = true;
            this.zgrSum.Location = new System.Drawing.Point(0, 0);
            this.zgrSum.Name = "zgrSum";
            this.zgrSum.ScrollGrace = 0D;
            this.zgrSum.ScrollMaxX = 0D;
            this.zgrSum.ScrollMaxY = 0D;
            this.zgrSum.ScrollMaxY2 = 0D;
            this.zgrSum.ScrollMinX = 0D;
            this.zgrSum.ScrollMinY = 0D;
            this.zgrSum.ScrollMinY2 = 0D;
            this.zgrSum.Size = new System.Drawing.Size(150, 45);
            this.zgrSum.TabIndex = 6;
            // 
            // panFiders
            // 
            this.panFiders.AutoScroll = true;
            this.panFiders.Controls.Add(this.chbInOut);
            this.panFiders.Controls.Add(this.chbFidersGr);
            this.panFiders.Controls.Add(this.lblUnbalanceScale);
            this.panFiders.Controls.Add(this.nudUnbalanceScale);
            this.panFiders.Controls.Add(this.rbtGr60min);
            this.panFiders.Controls.Add(this.rbtGr30min);
            this.panFiders.Controls.Add(this.lblDate);
            this.panFiders.Controls.Add(this.cbbDate);
            this.panFiders.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFiders.Location = new System.Drawing.Point(0, 0);
            this.panFiders.Margin = new System.Windows.Forms.Padding(0);
            this.panFiders.Name = "panFiders";
            this.panFiders.Size = new System.Drawing.Size(631, 135);
            this.panFiders.TabIndex = 0;
            // 
            // chbInOut
            // 
            this.chbInOut.Location = new System.Drawing.Point(258, 3);
            this.chbInOut.Name = "chbInOut";
            this.chbInOut.Size = new System.Drawing.Size(114, 20);
            this.chbInOut.TabIndex = 79;
            this.chbInOut.Values.Text = "Прием / Отдача";
            this.chbInOut.CheckedChanged += new System.EventHandler(this.chbInOut_CheckedChanged);
            // 
            // chbFidersGr
            // 
            this.chbFidersGr.Location = new System.Drawing.Point(258, 24);
            this.chbFidersGr.Name = "chbFidersGr";
            this.chbFidersGr.Size = new System.Drawing.Size(114, 20);
            this.chbFidersGr.TabIndex = 78;
            this.chbFidersGr.Values.Text = "Присоединения";
            this.chbFidersGr.Visible = false;
            this.chbFidersGr.CheckedChanged += new System.EventHandler(this.chbFiders_CheckedChanged);
            // 
            // lblUnbalanceScale
            // 
            this.lblUnbalanceScale.Location = new System.Drawing.Point(177, 3);
            this.lblUnbalanceScale.Name = "lblUnbalanceScale";
            this.lblUnbalanceScale.Size = new System.Drawing.Size(62, 20);
            this.lblUnbalanceScale.TabIndex = 26;
            this.lblUnbalanceScale.Values.Text = "Масштаб";
            // 
            // nudUnbalanceScale
            // 
            this.nudUnbalanceScale.DecimalPlaces = 1;
            this.nudUnbalanceScale.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudUnbalanceScale.Location = new System.Drawing.Point(182, 23);
            this.nudUnbalanceScale.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudUnbalanceScale.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.nudUnbalanceScale.Name = "nudUnbalanceScale";
            this.nudUnbalanceScale.Size = new System.Drawing.Size(60, 22);
            this.nudUnbalanceScale.TabIndex = 6;
            this.nudUnbalanceScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudUnbalanceScale.ValueChanged += new System.EventHandler(this.nudUnbalanceScale_ValueChanged);
            // 
            // rbtGr60min
            // 
            this.rbtGr60min.Location = new System.Drawing.Point(104, 24);
            this.rbtGr60min.Name = "rbtGr60min";
            this.rbtGr60min.Size = new System.Drawing.Size(70, 20);
            this.rbtGr60min.TabIndex = 4;
            this.rbtGr60min.Values.ExtraText = " ";
            this.rbtGr60min.Values.Text = "60 мин.";
            this.rbtGr60min.CheckedChanged += new System.EventHandler(this.Rbt_CheckedChanged);
            // 
            // rbtGr30min
            // 
            this.rbtGr30min.Checked = true;
            this.rbtGr30min.Location = new System.Drawing.Point(104, 3);
            this.rbtGr30min.Name = "rbtGr30min";
            this.rbtGr30min.Size = new System.Drawing.Size(70, 20);
            this.rbtGr30min.TabIndex = 3;
            this.rbtGr30min.Values.ExtraText = " ";
            this.rbtGr30min.Values.Text = "30 мин.";
            this.rbtGr30min.CheckedChanged += new System.EventHandler(this.Rbt_CheckedChanged);
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(1, 3);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(37, 20);
            this.lblDate.TabIndex = 1;
            this.lblDate.Values.Text = "Дата";
            // 
            // cbbDate
            // 
            this.cbbDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDate.DropDownWidth = 85;
            this.cbbDate.Location = new System.Drawing.Point(5, 24);
            this.cbbDate.Name = "cbbDate";
            this.cbbDate.Size = new System.Drawing.Size(85, 21);
            this.cbbDate.TabIndex = 0;
            this.cbbDate.SelectedIndexChanged += new System.EventHandler(this.FiderCheckBox_Changed);
            // 
            // chbLoss
            // 
            this.chbLoss.Checked = true;
            this.chbLoss.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLoss.Location = new System.Drawing.Point(286, 3);
            this.chbLoss.Name = "chbLoss";
            this.chbLoss.Size = new System.Drawing.Size(86, 20);
            this.chbLoss.TabIndex = 82;
            this.chbLoss.Values.Text = "З втратами";
            this.chbLoss.CheckedChanged += new System.EventHandler(this.chbLoss_CheckedChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "dt";
            this.dataGridViewTextBoxColumn1.HeaderText = "Дата/Время";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 130;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "sum1";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn2.HeaderText = "Прием";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 65;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "sum2";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn3.HeaderText = "Отдача";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 65;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "unbalance";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn4.HeaderText = "Небаланс";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 75;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "aunbalance";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn5.HeaderText = "Допустимый небаланс";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn5.Width = 137;
            // 
            // colDateTime
            // 
            this.colDateTime.DataPropertyName = "dt";
            this.colDateTime.HeaderText = "Дата/Время";
            this.colDateTime.Name = "colDateTime";
            this.colDateTime.ReadOnly = true;
            this.colDateTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDateTime.Width = 130;
            // 
            // colIn
            // 
            this.colIn.DataPropertyName = "sum1";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colIn.DefaultCellStyle = dataGridViewCellStyle5;
            this.colIn.HeaderText = "Прием";
            this.colIn.Name = "colIn";
            this.colIn.ReadOnly = true;
            this.colIn.Width = 65;
            // 
            // colOut
            // 
            this.colOut.DataPropertyName = "sum2";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colOut.DefaultCellStyle = dataGridViewCellStyle6;
            this.colOut.HeaderText = "Отдача";
            this.colOut.Name = "colOut";
            this.colOut.ReadOnly = true;
            this.colOut.Width = 65;
            // 
            // colUnbalance
            // 
            this.colUnbalance.DataPropertyName = "unbalance";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colUnbalance.DefaultCellStyle = dataGridViewCellStyle7;
            this.colUnbalance.HeaderText = "Небаланс";
            this.colUnbalance.Name = "colUnbalance";
            this.colUnbalance.ReadOnly = true;
            this.colUnbalance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnbalance.Width = 75;
            // 
            // colAUnbalance
            // 
            this.colAUnbalance.DataPropertyName = "aunbalance";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAUnbalance.DefaultCellStyle = dataGridViewCellStyle8;
            this.colAUnbalance.HeaderText = "Допустимый небаланс";
            this.colAUnbalance.Name = "colAUnbalance";
            this.colAUnbalance.ReadOnly = true;
            this.colAUnbalance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAUnbalance.Width = 137;
            // 
            // UnbalanceDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 411);
            this.Controls.Add(this.panMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(525, 39);
            this.Name = "UnbalanceDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "x";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UnbalanceDetails_FormClosed);
            this.Load += new System.EventHandler(this.UnbalanceDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcnMain)).EndInit();
            this.tcnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabText)).EndInit();
            this.tabText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTxtFilter)).EndInit();
            this.panTxtFilter.ResumeLayout(false);
            this.panTxtFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGraph)).EndInit();
            this.tabGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcGraphs.Panel1)).EndInit();
            this.spcGraphs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcGraphs.Panel2)).EndInit();
            this.spcGraphs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcGraphs)).EndInit();
            this.spcGraphs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panFiders)).EndInit();
            this.panFiders.ResumeLayout(false);
            this.panFiders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbDate)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tcnMain;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabText;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabGraph;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFiders;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbDate;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDate;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdDetails;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panTxtFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtTxt30min;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtTxt60min;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtGr60min;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtGr30min;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudUnbalanceScale;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblUnbalanceScale;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbByFiders;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFidersTxt;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFidersGr;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtTxtDay;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer spcGraphs;
        private ZedGraph.ZedGraphControl zgrDetails;
        private ZedGraph.ZedGraphControl zgrSum;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbInOut;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbByMeterages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnbalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAUnbalance;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbLoss;
    }
}
