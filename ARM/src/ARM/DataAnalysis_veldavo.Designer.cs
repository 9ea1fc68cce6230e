namespace ARM
{
    public partial class DataAnalysis_veldavo : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataAnalysis_veldavo));
            GrdGr = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            textKol3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            textKol2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            textKol4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            textKol5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            textKol6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            textKol = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            btRemoteReq = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btBack = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            chbCurrent = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            chbOnlyActive = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            btnConf = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btnStat = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btLegendMain = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btLegend = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            cbFltEvent = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            btToExcel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            EdDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            EdDtStart = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            lTo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lFrom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            BtRefresh = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            stsGr = new System.Windows.Forms.StatusStrip();
            lbCountGr = new System.Windows.Forms.ToolStripStatusLabel();
            pbGr = new System.Windows.Forms.ToolStripProgressBar();
            sc = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            TCTree = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            tabTreeFider = new ComponentFactory.Krypton.Navigator.KryptonPage();
            hgrFiders = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            tabTreePort = new ComponentFactory.Krypton.Navigator.KryptonPage();
            hgrPorts = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            TC = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            tabGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            tabGr30 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            GrdGr30 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            pmnGr30Cell = new System.Windows.Forms.ContextMenuStrip(components);
            pmnGr30ShowSostav = new System.Windows.Forms.ToolStripMenuItem();
            pmnGr30ShowAllSostav = new System.Windows.Forms.ToolStripMenuItem();
            pmnGr30ShowData = new System.Windows.Forms.ToolStripMenuItem();
            pmnGr30ShowLog = new System.Windows.Forms.ToolStripMenuItem();
            pmnGr30ShowLog2 = new System.Windows.Forms.ToolStripMenuItem();
            pmnGr30EditRequestPoint = new System.Windows.Forms.ToolStripMenuItem();
            pmnGr30EditMeter = new System.Windows.Forms.ToolStripMenuItem();
            stsGr30 = new System.Windows.Forms.StatusStrip();
            lbCountGr30 = new System.Windows.Forms.ToolStripStatusLabel();
            pbGr30 = new System.Windows.Forms.ToolStripProgressBar();
            tabAutoread = new ComponentFactory.Krypton.Navigator.KryptonPage();
            GrdAutoread = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            pmnAutoreadCell = new System.Windows.Forms.ContextMenuStrip(components);
            pmnAutoreadShowLog = new System.Windows.Forms.ToolStripMenuItem();
            pmnAutoreadEdit = new System.Windows.Forms.ToolStripMenuItem();
            stsAutoread = new System.Windows.Forms.StatusStrip();
            lbCountAutoread = new System.Windows.Forms.ToolStripStatusLabel();
            pbAutoread = new System.Windows.Forms.ToolStripProgressBar();
            tabEvent = new ComponentFactory.Krypton.Navigator.KryptonPage();
            scEvent = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            GrdEvent = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            GrdDetail = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            kryptonPanel6 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            cbScript = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            cbDelDuplicates = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            cbFilter = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            lFilter = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            cbCritical = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            lbDevice = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            stsEvent = new System.Windows.Forms.StatusStrip();
            lbCountEvent = new System.Windows.Forms.ToolStripStatusLabel();
            pbEvent = new System.Windows.Forms.ToolStripProgressBar();
            tabLastAutoread = new ComponentFactory.Krypton.Navigator.KryptonPage();
            GrdLastAutoread = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            stsAutoreadLast = new System.Windows.Forms.StatusStrip();
            lbCountAutoreadLast = new System.Windows.Forms.ToolStripStatusLabel();
            pbAutoreadLast = new System.Windows.Forms.ToolStripProgressBar();
            kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panText2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panText = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panAct = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panDS = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panRemoteReq = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panBack = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panL2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panL1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            mnAccPoint = new System.Windows.Forms.ContextMenuStrip(components);
            pmnEditAccPoint = new System.Windows.Forms.ToolStripMenuItem();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            TreeFiders = new TreeControl();
            nodeTypeSelect = new Common.NodeTypeSelect();
            trfFiders = new Common.TreeFinder();
            sortBtnFiders = new Common.SortButton();
            TreePorts = new TreeControl();
            trfPorts = new Common.TreeFinder();
            sortButtonPorts = new Common.SortButton();
            colDt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colObjPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDescr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colGostCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cbListS = new DataSourcesListControl();
            ((System.ComponentModel.ISupportInitialize)GrdGr).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbFltEvent).BeginInit();
            stsGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sc.Panel1).BeginInit();
            sc.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sc.Panel2).BeginInit();
            sc.Panel2.SuspendLayout();
            sc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)TCTree).BeginInit();
            TCTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabTreeFider).BeginInit();
            tabTreeFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)hgrFiders).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hgrFiders.Panel).BeginInit();
            hgrFiders.Panel.SuspendLayout();
            hgrFiders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabTreePort).BeginInit();
            tabTreePort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)hgrPorts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hgrPorts.Panel).BeginInit();
            hgrPorts.Panel.SuspendLayout();
            hgrPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)TC).BeginInit();
            TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabGr).BeginInit();
            tabGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabGr30).BeginInit();
            tabGr30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GrdGr30).BeginInit();
            pmnGr30Cell.SuspendLayout();
            stsGr30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabAutoread).BeginInit();
            tabAutoread.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GrdAutoread).BeginInit();
            pmnAutoreadCell.SuspendLayout();
            stsAutoread.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabEvent).BeginInit();
            tabEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scEvent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)scEvent.Panel1).BeginInit();
            scEvent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scEvent.Panel2).BeginInit();
            scEvent.Panel2.SuspendLayout();
            scEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GrdEvent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GrdDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel6).BeginInit();
            kryptonPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbFilter).BeginInit();
            stsEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabLastAutoread).BeginInit();
            tabLastAutoread.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GrdLastAutoread).BeginInit();
            stsAutoreadLast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel1).BeginInit();
            kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel2).BeginInit();
            kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panText2).BeginInit();
            panText2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panText).BeginInit();
            panText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panAct).BeginInit();
            panAct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panDS).BeginInit();
            panDS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panRemoteReq).BeginInit();
            panRemoteReq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panBack).BeginInit();
            panBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panL2).BeginInit();
            panL2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panL1).BeginInit();
            panL1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panDt).BeginInit();
            panDt.SuspendLayout();
            mnAccPoint.SuspendLayout();
            SuspendLayout();
            // 
            // GrdGr
            // 
            GrdGr.AllowUserToAddRows = false;
            GrdGr.AllowUserToDeleteRows = false;
            GrdGr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdGr.Dock = System.Windows.Forms.DockStyle.Fill;
            GrdGr.Location = new System.Drawing.Point(0, 0);
            GrdGr.Name = "GrdGr";
            GrdGr.ReadOnly = true;
            GrdGr.RowHeadersWidth = 10;
            GrdGr.RowTemplate.Height = 20;
            GrdGr.Size = new System.Drawing.Size(1051, 501);
            GrdGr.TabIndex = 3;
            // 
            // textKol3
            // 
            textKol3.Location = new System.Drawing.Point(3, 33);
            textKol3.Name = "textKol3";
            textKol3.Size = new System.Drawing.Size(55, 20);
            textKol3.TabIndex = 74;
            textKol3.TabStop = false;
            textKol3.Values.Text = "textKol3";
            // 
            // textKol2
            // 
            textKol2.Location = new System.Drawing.Point(3, 17);
            textKol2.Name = "textKol2";
            textKol2.Size = new System.Drawing.Size(55, 20);
            textKol2.TabIndex = 73;
            textKol2.TabStop = false;
            textKol2.Values.Text = "textKol2";
            // 
            // textKol4
            // 
            textKol4.Location = new System.Drawing.Point(3, 2);
            textKol4.Name = "textKol4";
            textKol4.Size = new System.Drawing.Size(55, 20);
            textKol4.TabIndex = 73;
            textKol4.TabStop = false;
            textKol4.Values.Text = "textKol4";
            // 
            // textKol5
            // 
            textKol5.Location = new System.Drawing.Point(3, 17);
            textKol5.Name = "textKol5";
            textKol5.Size = new System.Drawing.Size(55, 20);
            textKol5.TabIndex = 73;
            textKol5.TabStop = false;
            textKol5.Values.Text = "textKol5";
            // 
            // textKol6
            // 
            textKol6.Location = new System.Drawing.Point(3, 33);
            textKol6.Name = "textKol6";
            textKol6.Size = new System.Drawing.Size(55, 20);
            textKol6.TabIndex = 73;
            textKol6.TabStop = false;
            textKol6.Values.Text = "textKol6";
            // 
            // textKol
            // 
            textKol.Location = new System.Drawing.Point(3, 2);
            textKol.Name = "textKol";
            textKol.Size = new System.Drawing.Size(48, 20);
            textKol.TabIndex = 72;
            textKol.TabStop = false;
            textKol.Values.Text = "textKol";
            // 
            // btRemoteReq
            // 
            btRemoteReq.Cursor = System.Windows.Forms.Cursors.Default;
            btRemoteReq.Location = new System.Drawing.Point(6, 4);
            btRemoteReq.Name = "btRemoteReq";
            btRemoteReq.Size = new System.Drawing.Size(40, 40);
            btRemoteReq.TabIndex = 71;
            btRemoteReq.Values.Image = Properties.Resources.remote;
            btRemoteReq.Values.Text = "";
            btRemoteReq.Visible = false;
            btRemoteReq.Click += btRemoteReq_Click;
            // 
            // btBack
            // 
            btBack.Location = new System.Drawing.Point(5, 5);
            btBack.Name = "btBack";
            btBack.Size = new System.Drawing.Size(40, 40);
            btBack.TabIndex = 70;
            btBack.Values.Image = Properties.Resources.Undo24;
            btBack.Values.Text = "";
            btBack.Visible = false;
            btBack.Click += btBack_Click;
            // 
            // chbCurrent
            // 
            chbCurrent.Location = new System.Drawing.Point(3, 29);
            chbCurrent.Name = "chbCurrent";
            chbCurrent.Size = new System.Drawing.Size(125, 20);
            chbCurrent.TabIndex = 69;
            chbCurrent.Values.Text = "С учетом текущих";
            chbCurrent.CheckedChanged += chbOnlyActive_CheckedChanged;
            // 
            // chbOnlyActive
            // 
            chbOnlyActive.Location = new System.Drawing.Point(3, 6);
            chbOnlyActive.Name = "chbOnlyActive";
            chbOnlyActive.Size = new System.Drawing.Size(120, 20);
            chbOnlyActive.TabIndex = 69;
            chbOnlyActive.Values.Text = "Только активные";
            chbOnlyActive.CheckedChanged += chbOnlyActive_CheckedChanged;
            // 
            // btnConf
            // 
            btnConf.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnConf.Location = new System.Drawing.Point(44, 4);
            btnConf.Name = "btnConf";
            btnConf.Size = new System.Drawing.Size(40, 40);
            btnConf.TabIndex = 68;
            btnConf.Values.Image = (System.Drawing.Image)resources.GetObject("btnConf.Values.Image");
            btnConf.Values.Text = "";
            btnConf.Click += btnConf_Click;
            // 
            // btnStat
            // 
            btnStat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnStat.Location = new System.Drawing.Point(2, 4);
            btnStat.Name = "btnStat";
            btnStat.Size = new System.Drawing.Size(40, 40);
            btnStat.TabIndex = 68;
            btnStat.Values.Image = Properties.Resources.FiderSummary;
            btnStat.Values.Text = "";
            btnStat.Click += btnStat_Click;
            // 
            // btLegendMain
            // 
            btLegendMain.Location = new System.Drawing.Point(6, 4);
            btLegendMain.Name = "btLegendMain";
            btLegendMain.Size = new System.Drawing.Size(40, 40);
            btLegendMain.TabIndex = 7;
            btLegendMain.Values.Image = (System.Drawing.Image)resources.GetObject("btLegendMain.Values.Image");
            btLegendMain.Values.Text = "";
            btLegendMain.Click += btnLegendMain_Click;
            // 
            // btLegend
            // 
            btLegend.Location = new System.Drawing.Point(5, 4);
            btLegend.Name = "btLegend";
            btLegend.Size = new System.Drawing.Size(40, 40);
            btLegend.TabIndex = 6;
            btLegend.Values.Image = (System.Drawing.Image)resources.GetObject("btLegend.Values.Image");
            btLegend.Values.Text = "";
            btLegend.Click += btLegend_Click;
            // 
            // cbFltEvent
            // 
            cbFltEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFltEvent.DropDownWidth = 73;
            cbFltEvent.Items.AddRange(new object[] { "Все точки", "Критические события", "Все события" });
            cbFltEvent.Location = new System.Drawing.Point(7, 4);
            cbFltEvent.Name = "cbFltEvent";
            cbFltEvent.Size = new System.Drawing.Size(158, 21);
            cbFltEvent.TabIndex = 40;
            cbFltEvent.SelectedIndexChanged += cbFlt_SelectedIndexChanged;
            // 
            // btToExcel
            // 
            btToExcel.Enabled = false;
            btToExcel.Location = new System.Drawing.Point(146, 4);
            btToExcel.Name = "btToExcel";
            btToExcel.Size = new System.Drawing.Size(40, 40);
            btToExcel.TabIndex = 28;
            btToExcel.Values.Image = (System.Drawing.Image)resources.GetObject("btToExcel.Values.Image");
            btToExcel.Values.Text = "";
            btToExcel.Click += btToExcel_Click;
            // 
            // EdDtEnd
            // 
            EdDtEnd.CalendarTodayDate = new System.DateTime(2010, 1, 11, 0, 0, 0, 0);
            EdDtEnd.CalendarTodayText = "Сегодня:";
            EdDtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            EdDtEnd.Location = new System.Drawing.Point(25, 28);
            EdDtEnd.Name = "EdDtEnd";
            EdDtEnd.Size = new System.Drawing.Size(76, 21);
            EdDtEnd.TabIndex = 15;
            EdDtEnd.ValueChanged += EdDtEnd_ValueChanged;
            EdDtEnd.Enter += EdDtEnd_Enter;
            // 
            // EdDtStart
            // 
            EdDtStart.CalendarTodayDate = new System.DateTime(2010, 1, 11, 0, 0, 0, 0);
            EdDtStart.CalendarTodayText = "Сегодня:";
            EdDtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            EdDtStart.Location = new System.Drawing.Point(25, 4);
            EdDtStart.Name = "EdDtStart";
            EdDtStart.Size = new System.Drawing.Size(76, 21);
            EdDtStart.TabIndex = 14;
            EdDtStart.ValueChanged += EdDtStart_ValueChanged;
            EdDtStart.Enter += EdDtStart_Enter;
            // 
            // lTo
            // 
            lTo.Location = new System.Drawing.Point(2, 28);
            lTo.Name = "lTo";
            lTo.Size = new System.Drawing.Size(25, 20);
            lTo.TabIndex = 10;
            lTo.Values.Text = "по";
            // 
            // lFrom
            // 
            lFrom.Location = new System.Drawing.Point(5, 5);
            lFrom.Name = "lFrom";
            lFrom.Size = new System.Drawing.Size(18, 20);
            lFrom.TabIndex = 11;
            lFrom.Values.Text = "С";
            // 
            // BtRefresh
            // 
            BtRefresh.Location = new System.Drawing.Point(104, 4);
            BtRefresh.Name = "BtRefresh";
            BtRefresh.Size = new System.Drawing.Size(40, 40);
            BtRefresh.TabIndex = 9;
            BtRefresh.Values.Image = Properties.Resources.Refresh24;
            BtRefresh.Values.Text = "";
            BtRefresh.Click += BtRefresh_Click;
            // 
            // stsGr
            // 
            stsGr.Font = new System.Drawing.Font("Segoe UI", 9F);
            stsGr.ImageScalingSize = new System.Drawing.Size(20, 20);
            stsGr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lbCountGr, pbGr });
            stsGr.Location = new System.Drawing.Point(0, 398);
            stsGr.Name = "stsGr";
            stsGr.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            stsGr.Size = new System.Drawing.Size(858, 22);
            stsGr.TabIndex = 4;
            stsGr.Text = "StatusStrip";
            stsGr.Visible = false;
            // 
            // lbCountGr
            // 
            lbCountGr.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbCountGr.Name = "lbCountGr";
            lbCountGr.Size = new System.Drawing.Size(11, 17);
            lbCountGr.Text = "-";
            // 
            // pbGr
            // 
            pbGr.Name = "pbGr";
            pbGr.Size = new System.Drawing.Size(500, 16);
            pbGr.Step = 1;
            // 
            // sc
            // 
            sc.Cursor = System.Windows.Forms.Cursors.Default;
            sc.Dock = System.Windows.Forms.DockStyle.Fill;
            sc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            sc.Location = new System.Drawing.Point(0, 0);
            sc.Margin = new System.Windows.Forms.Padding(0);
            sc.Name = "sc";
            // 
            // sc.Panel1
            // 
            sc.Panel1.Controls.Add(TCTree);
            sc.Panel1MinSize = 180;
            // 
            // sc.Panel2
            // 
            sc.Panel2.Controls.Add(TC);
            sc.Panel2.Controls.Add(kryptonPanel1);
            sc.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            sc.Size = new System.Drawing.Size(1443, 581);
            sc.SplitterDistance = 385;
            sc.TabIndex = 5;
            // 
            // TCTree
            // 
            TCTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            TCTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            TCTree.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            TCTree.Dock = System.Windows.Forms.DockStyle.Fill;
            TCTree.Location = new System.Drawing.Point(0, 0);
            TCTree.Name = "TCTree";
            TCTree.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] { tabTreeFider, tabTreePort });
            TCTree.SelectedIndex = 0;
            TCTree.Size = new System.Drawing.Size(385, 581);
            TCTree.TabIndex = 1;
            TCTree.SelectedPageChanged += TCTree_SelectedIndexChanged;
            // 
            // tabTreeFider
            // 
            tabTreeFider.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabTreeFider.Controls.Add(TreeFiders);
            tabTreeFider.Controls.Add(nodeTypeSelect);
            tabTreeFider.Controls.Add(hgrFiders);
            tabTreeFider.Flags = 65534;
            tabTreeFider.LastVisibleSet = true;
            tabTreeFider.Margin = new System.Windows.Forms.Padding(0);
            tabTreeFider.MinimumSize = new System.Drawing.Size(50, 50);
            tabTreeFider.Name = "tabTreeFider";
            tabTreeFider.Size = new System.Drawing.Size(383, 554);
            tabTreeFider.Text = "Точки учета";
            tabTreeFider.ToolTipTitle = "Page ToolTip";
            tabTreeFider.UniqueName = "6F223764AF024826B2A4F22ADE1687E0";
            // 
            // hgrFiders
            // 
            hgrFiders.AutoSize = true;
            hgrFiders.Dock = System.Windows.Forms.DockStyle.Top;
            hgrFiders.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            hgrFiders.HeaderVisiblePrimary = false;
            hgrFiders.HeaderVisibleSecondary = false;
            hgrFiders.Location = new System.Drawing.Point(0, 0);
            hgrFiders.Margin = new System.Windows.Forms.Padding(0);
            hgrFiders.Name = "hgrFiders";
            // 
            // hgrFiders.Panel
            // 
            hgrFiders.Panel.Controls.Add(trfFiders);
            hgrFiders.Panel.Controls.Add(sortBtnFiders);
            hgrFiders.Size = new System.Drawing.Size(383, 26);
            hgrFiders.TabIndex = 35;
            hgrFiders.ValuesPrimary.Heading = "";
            hgrFiders.ValuesSecondary.Heading = "";
            // 
            // tabTreePort
            // 
            tabTreePort.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabTreePort.Controls.Add(TreePorts);
            tabTreePort.Controls.Add(hgrPorts);
            tabTreePort.Flags = 65534;
            tabTreePort.LastVisibleSet = true;
            tabTreePort.Margin = new System.Windows.Forms.Padding(0);
            tabTreePort.MinimumSize = new System.Drawing.Size(50, 50);
            tabTreePort.Name = "tabTreePort";
            tabTreePort.Size = new System.Drawing.Size(383, 554);
            tabTreePort.Text = "Точки опроса";
            tabTreePort.ToolTipTitle = "Page ToolTip";
            tabTreePort.UniqueName = "938FCF10303B4754339A7704FD049F31";
            // 
            // hgrPorts
            // 
            hgrPorts.AutoSize = true;
            hgrPorts.Dock = System.Windows.Forms.DockStyle.Top;
            hgrPorts.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            hgrPorts.HeaderVisiblePrimary = false;
            hgrPorts.HeaderVisibleSecondary = false;
            hgrPorts.Location = new System.Drawing.Point(0, 0);
            hgrPorts.Margin = new System.Windows.Forms.Padding(0);
            hgrPorts.Name = "hgrPorts";
            // 
            // hgrPorts.Panel
            // 
            hgrPorts.Panel.Controls.Add(trfPorts);
            hgrPorts.Panel.Controls.Add(sortButtonPorts);
            hgrPorts.Size = new System.Drawing.Size(383, 26);
            hgrPorts.TabIndex = 36;
            hgrPorts.ValuesPrimary.Heading = "";
            hgrPorts.ValuesSecondary.Heading = "";
            // 
            // TC
            // 
            TC.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            TC.Dock = System.Windows.Forms.DockStyle.Fill;
            TC.Location = new System.Drawing.Point(0, 53);
            TC.Name = "TC";
            TC.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] { tabGr, tabGr30, tabAutoread, tabEvent, tabLastAutoread });
            TC.SelectedIndex = 1;
            TC.Size = new System.Drawing.Size(1053, 528);
            TC.TabIndex = 2;
            TC.SelectedPageChanged += TC_SelectedIndexChanged;
            // 
            // tabGr
            // 
            tabGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabGr.Controls.Add(pictureBox1);
            tabGr.Controls.Add(GrdGr);
            tabGr.Controls.Add(stsGr);
            tabGr.Flags = 65534;
            tabGr.LastVisibleSet = true;
            tabGr.Margin = new System.Windows.Forms.Padding(0);
            tabGr.MinimumSize = new System.Drawing.Size(50, 50);
            tabGr.Name = "tabGr";
            tabGr.Size = new System.Drawing.Size(1051, 501);
            tabGr.Text = "Технический график";
            tabGr.ToolTipTitle = "Page ToolTip";
            tabGr.UniqueName = "F70E44D7B6F14ABBC1B14CEF77C9033A";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(17, 351);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(14, 14);
            pictureBox1.TabIndex = 5;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;
            // 
            // tabGr30
            // 
            tabGr30.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabGr30.Controls.Add(GrdGr30);
            tabGr30.Controls.Add(stsGr30);
            tabGr30.Flags = 65534;
            tabGr30.LastVisibleSet = true;
            tabGr30.Margin = new System.Windows.Forms.Padding(0);
            tabGr30.MinimumSize = new System.Drawing.Size(50, 50);
            tabGr30.Name = "tabGr30";
            tabGr30.Size = new System.Drawing.Size(1051, 501);
            tabGr30.Text = "30ти мин. график";
            tabGr30.ToolTipTitle = "Page ToolTip";
            tabGr30.UniqueName = "E4A745EECFE74D66BC909A154BD387D8";
            // 
            // GrdGr30
            // 
            GrdGr30.AllowUserToAddRows = false;
            GrdGr30.AllowUserToDeleteRows = false;
            GrdGr30.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdGr30.ContextMenuStrip = pmnGr30Cell;
            GrdGr30.Dock = System.Windows.Forms.DockStyle.Fill;
            GrdGr30.Location = new System.Drawing.Point(0, 0);
            GrdGr30.Name = "GrdGr30";
            GrdGr30.ReadOnly = true;
            GrdGr30.RowHeadersWidth = 10;
            GrdGr30.RowTemplate.Height = 18;
            GrdGr30.Size = new System.Drawing.Size(1051, 501);
            GrdGr30.TabIndex = 6;
            GrdGr30.CellDoubleClick += GrdGr30_CellDoubleClick;
            GrdGr30.ColumnHeaderMouseClick += SortingColumns;
            GrdGr30.ColumnWidthChanged += GrdGr30_ColumnWidthChanged;
            // 
            // pmnGr30Cell
            // 
            pmnGr30Cell.Font = new System.Drawing.Font("Segoe UI", 9F);
            pmnGr30Cell.ImageScalingSize = new System.Drawing.Size(20, 20);
            pmnGr30Cell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { pmnGr30ShowSostav, pmnGr30ShowAllSostav, pmnGr30ShowData, pmnGr30ShowLog, pmnGr30ShowLog2, pmnGr30EditRequestPoint, pmnGr30EditMeter });
            pmnGr30Cell.Name = "pmnCell";
            pmnGr30Cell.Size = new System.Drawing.Size(261, 158);
            pmnGr30Cell.Opening += pmnGr30Cell_Opening;
            // 
            // pmnGr30ShowSostav
            // 
            pmnGr30ShowSostav.Name = "pmnGr30ShowSostav";
            pmnGr30ShowSostav.Size = new System.Drawing.Size(260, 22);
            pmnGr30ShowSostav.Text = "Показать по составляющим";
            pmnGr30ShowSostav.Click += pmnGr30ShowSostav_Click;
            // 
            // pmnGr30ShowAllSostav
            // 
            pmnGr30ShowAllSostav.Name = "pmnGr30ShowAllSostav";
            pmnGr30ShowAllSostav.Size = new System.Drawing.Size(260, 22);
            pmnGr30ShowAllSostav.Text = "Показать по всем составляющим";
            pmnGr30ShowAllSostav.Click += pmnGr30ShowAllSostav_Click;
            // 
            // pmnGr30ShowData
            // 
            pmnGr30ShowData.Name = "pmnGr30ShowData";
            pmnGr30ShowData.Size = new System.Drawing.Size(260, 22);
            pmnGr30ShowData.Text = "Показать данные";
            pmnGr30ShowData.Click += pmnGr30ShowData_Click;
            // 
            // pmnGr30ShowLog
            // 
            pmnGr30ShowLog.Name = "pmnGr30ShowLog";
            pmnGr30ShowLog.Size = new System.Drawing.Size(260, 22);
            pmnGr30ShowLog.Text = "Показать журнал";
            pmnGr30ShowLog.Click += pmnGr30ShowLog_Click;
            // 
            // pmnGr30ShowLog2
            // 
            pmnGr30ShowLog2.Name = "pmnGr30ShowLog2";
            pmnGr30ShowLog2.Size = new System.Drawing.Size(260, 22);
            pmnGr30ShowLog2.Text = "Показать лог";
            pmnGr30ShowLog2.Click += pmnGr30ShowLog2_Click;
            // 
            // pmnGr30EditRequestPoint
            // 
            pmnGr30EditRequestPoint.Name = "pmnGr30EditRequestPoint";
            pmnGr30EditRequestPoint.Size = new System.Drawing.Size(260, 22);
            pmnGr30EditRequestPoint.Text = "Редактировать точку опроса";
            pmnGr30EditRequestPoint.Click += pmnGr30Edit_Click;
            // 
            // pmnGr30EditMeter
            // 
            pmnGr30EditMeter.Name = "pmnGr30EditMeter";
            pmnGr30EditMeter.Size = new System.Drawing.Size(260, 22);
            pmnGr30EditMeter.Text = "Редактировать счетчик";
            pmnGr30EditMeter.Click += pmnGr30EditMeter_Click;
            // 
            // stsGr30
            // 
            stsGr30.Font = new System.Drawing.Font("Segoe UI", 9F);
            stsGr30.ImageScalingSize = new System.Drawing.Size(20, 20);
            stsGr30.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lbCountGr30, pbGr30 });
            stsGr30.Location = new System.Drawing.Point(0, 479);
            stsGr30.Name = "stsGr30";
            stsGr30.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            stsGr30.Size = new System.Drawing.Size(1125, 22);
            stsGr30.TabIndex = 5;
            stsGr30.Text = "StatusStrip";
            stsGr30.Visible = false;
            // 
            // lbCountGr30
            // 
            lbCountGr30.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbCountGr30.Name = "lbCountGr30";
            lbCountGr30.Size = new System.Drawing.Size(11, 17);
            lbCountGr30.Text = "-";
            // 
            // pbGr30
            // 
            pbGr30.Name = "pbGr30";
            pbGr30.Size = new System.Drawing.Size(500, 16);
            pbGr30.Step = 1;
            // 
            // tabAutoread
            // 
            tabAutoread.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabAutoread.Controls.Add(GrdAutoread);
            tabAutoread.Controls.Add(stsAutoread);
            tabAutoread.Flags = 65534;
            tabAutoread.LastVisibleSet = true;
            tabAutoread.Margin = new System.Windows.Forms.Padding(0);
            tabAutoread.MinimumSize = new System.Drawing.Size(50, 50);
            tabAutoread.Name = "tabAutoread";
            tabAutoread.Size = new System.Drawing.Size(1051, 501);
            tabAutoread.Text = "Показания на начало суток";
            tabAutoread.ToolTipTitle = "Page ToolTip";
            tabAutoread.UniqueName = "418E951477FB4E59F985AC8446238D9E";
            // 
            // GrdAutoread
            // 
            GrdAutoread.AllowUserToAddRows = false;
            GrdAutoread.AllowUserToDeleteRows = false;
            GrdAutoread.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdAutoread.ContextMenuStrip = pmnAutoreadCell;
            GrdAutoread.Dock = System.Windows.Forms.DockStyle.Fill;
            GrdAutoread.Location = new System.Drawing.Point(0, 0);
            GrdAutoread.Name = "GrdAutoread";
            GrdAutoread.ReadOnly = true;
            GrdAutoread.RowHeadersWidth = 10;
            GrdAutoread.RowTemplate.Height = 18;
            GrdAutoread.Size = new System.Drawing.Size(1051, 501);
            GrdAutoread.TabIndex = 6;
            GrdAutoread.ColumnHeaderMouseClick += SortingColumns;
            // 
            // pmnAutoreadCell
            // 
            pmnAutoreadCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            pmnAutoreadCell.ImageScalingSize = new System.Drawing.Size(20, 20);
            pmnAutoreadCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { pmnAutoreadShowLog, pmnAutoreadEdit });
            pmnAutoreadCell.Name = "pmnCell";
            pmnAutoreadCell.Size = new System.Drawing.Size(232, 48);
            pmnAutoreadCell.Opening += pmnAutoreadCell_Opening;
            // 
            // pmnAutoreadShowLog
            // 
            pmnAutoreadShowLog.Name = "pmnAutoreadShowLog";
            pmnAutoreadShowLog.Size = new System.Drawing.Size(231, 22);
            pmnAutoreadShowLog.Text = "Показать журнал";
            pmnAutoreadShowLog.Click += pmnAutoreadShowLog_Click;
            // 
            // pmnAutoreadEdit
            // 
            pmnAutoreadEdit.Name = "pmnAutoreadEdit";
            pmnAutoreadEdit.Size = new System.Drawing.Size(231, 22);
            pmnAutoreadEdit.Text = "Редактировать точку опроса";
            pmnAutoreadEdit.Click += pmnGr30Edit_Click;
            // 
            // stsAutoread
            // 
            stsAutoread.Font = new System.Drawing.Font("Segoe UI", 9F);
            stsAutoread.ImageScalingSize = new System.Drawing.Size(20, 20);
            stsAutoread.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lbCountAutoread, pbAutoread });
            stsAutoread.Location = new System.Drawing.Point(0, 479);
            stsAutoread.Name = "stsAutoread";
            stsAutoread.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            stsAutoread.Size = new System.Drawing.Size(1125, 22);
            stsAutoread.TabIndex = 5;
            stsAutoread.Text = "StatusStrip";
            stsAutoread.Visible = false;
            // 
            // lbCountAutoread
            // 
            lbCountAutoread.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbCountAutoread.Name = "lbCountAutoread";
            lbCountAutoread.Size = new System.Drawing.Size(11, 17);
            lbCountAutoread.Text = "-";
            // 
            // pbAutoread
            // 
            pbAutoread.Name = "pbAutoread";
            pbAutoread.Size = new System.Drawing.Size(500, 16);
            pbAutoread.Step = 1;
            // 
            // tabEvent
            // 
            tabEvent.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabEvent.Controls.Add(scEvent);
            tabEvent.Controls.Add(stsEvent);
            tabEvent.Flags = 65534;
            tabEvent.LastVisibleSet = true;
            tabEvent.Margin = new System.Windows.Forms.Padding(0);
            tabEvent.MinimumSize = new System.Drawing.Size(50, 50);
            tabEvent.Name = "tabEvent";
            tabEvent.Size = new System.Drawing.Size(1125, 501);
            tabEvent.Text = "События и скрипты";
            tabEvent.ToolTipTitle = "Page ToolTip";
            tabEvent.UniqueName = "B958E5ED057145AE99B6E7D1C4D07452";
            // 
            // scEvent
            // 
            scEvent.Cursor = System.Windows.Forms.Cursors.Default;
            scEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            scEvent.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            scEvent.Location = new System.Drawing.Point(0, 0);
            scEvent.Name = "scEvent";
            scEvent.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scEvent.Panel1
            // 
            scEvent.Panel1.Controls.Add(GrdEvent);
            // 
            // scEvent.Panel2
            // 
            scEvent.Panel2.Controls.Add(GrdDetail);
            scEvent.Panel2.Controls.Add(kryptonPanel6);
            scEvent.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            scEvent.Size = new System.Drawing.Size(1125, 501);
            scEvent.SplitterDistance = 356;
            scEvent.TabIndex = 8;
            // 
            // GrdEvent
            // 
            GrdEvent.AllowUserToAddRows = false;
            GrdEvent.AllowUserToDeleteRows = false;
            GrdEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            GrdEvent.Location = new System.Drawing.Point(0, 0);
            GrdEvent.MultiSelect = false;
            GrdEvent.Name = "GrdEvent";
            GrdEvent.ReadOnly = true;
            GrdEvent.RowHeadersWidth = 10;
            GrdEvent.RowTemplate.Height = 18;
            GrdEvent.Size = new System.Drawing.Size(1125, 356);
            GrdEvent.TabIndex = 7;
            GrdEvent.SelectionChanged += GrdEvent_SelectionChanged;
            // 
            // GrdDetail
            // 
            GrdDetail.AllowUserToAddRows = false;
            GrdDetail.AllowUserToDeleteRows = false;
            GrdDetail.AllowUserToOrderColumns = true;
            GrdDetail.AllowUserToResizeRows = false;
            GrdDetail.ColumnHeadersHeight = 29;
            GrdDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colDt, colObjPath, colPoint, colDescr, colGostCode });
            GrdDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            GrdDetail.Location = new System.Drawing.Point(0, 36);
            GrdDetail.MultiSelect = false;
            GrdDetail.Name = "GrdDetail";
            GrdDetail.ReadOnly = true;
            GrdDetail.RowHeadersVisible = false;
            GrdDetail.RowHeadersWidth = colWidth;
            GrdDetail.Size = new System.Drawing.Size(1125, 104);
            GrdDetail.TabIndex = 2;
            // 
            // kryptonPanel6
            // 
            kryptonPanel6.Controls.Add(cbScript);
            kryptonPanel6.Controls.Add(cbDelDuplicates);
            kryptonPanel6.Controls.Add(cbFilter);
            kryptonPanel6.Controls.Add(lFilter);
            kryptonPanel6.Controls.Add(cbCritical);
            kryptonPanel6.Controls.Add(lbDevice);
            kryptonPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            kryptonPanel6.Location = new System.Drawing.Point(0, 0);
            kryptonPanel6.Name = "kryptonPanel6";
            kryptonPanel6.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            kryptonPanel6.Size = new System.Drawing.Size(1125, 36);
            kryptonPanel6.StateNormal.Color1 = System.Drawing.Color.PaleGoldenrod;
            kryptonPanel6.StateNormal.Color2 = System.Drawing.Color.LightBlue;
            kryptonPanel6.TabIndex = 8;
            // 
            // cbScript
            // 
            cbScript.Location = new System.Drawing.Point(437, 1);
            cbScript.Name = "cbScript";
            cbScript.Size = new System.Drawing.Size(223, 20);
            cbScript.TabIndex = 44;
            cbScript.Values.Text = "Показать только события скриптов";
            cbScript.CheckedChanged += cbScript_CheckedChanged;
            // 
            // cbDelDuplicates
            // 
            cbDelDuplicates.Location = new System.Drawing.Point(245, 1);
            cbDelDuplicates.Name = "cbDelDuplicates";
            cbDelDuplicates.Size = new System.Drawing.Size(126, 20);
            cbDelDuplicates.TabIndex = 43;
            cbDelDuplicates.Values.Text = "Убрать дубликаты";
            cbDelDuplicates.CheckedChanged += cbDelDuplicates_CheckedChanged;
            // 
            // cbFilter
            // 
            cbFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFilter.DropDownWidth = 73;
            cbFilter.Location = new System.Drawing.Point(917, 1);
            cbFilter.Name = "cbFilter";
            cbFilter.Size = new System.Drawing.Size(199, 21);
            cbFilter.TabIndex = 41;
            cbFilter.SelectedIndexChanged += cbFilter_SelectedIndexChanged;
            // 
            // lFilter
            // 
            lFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lFilter.Location = new System.Drawing.Point(1076, 1);
            lFilter.Name = "lFilter";
            lFilter.Size = new System.Drawing.Size(54, 20);
            lFilter.TabIndex = 42;
            lFilter.Values.Text = "Фильтр:";
            // 
            // cbCritical
            // 
            cbCritical.Location = new System.Drawing.Point(3, 1);
            cbCritical.Name = "cbCritical";
            cbCritical.Size = new System.Drawing.Size(243, 20);
            cbCritical.TabIndex = 3;
            cbCritical.Values.Text = "Показать только критические события";
            cbCritical.CheckedChanged += cbCritical_CheckedChanged;
            // 
            // lbDevice
            // 
            lbDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
            lbDevice.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lbDevice.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitlePanel;
            lbDevice.Location = new System.Drawing.Point(0, 17);
            lbDevice.Name = "lbDevice";
            lbDevice.Size = new System.Drawing.Size(1125, 19);
            lbDevice.StateNormal.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lbDevice.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            lbDevice.TabIndex = 1;
            lbDevice.Values.Text = "Описание событий";
            // 
            // stsEvent
            // 
            stsEvent.Font = new System.Drawing.Font("Segoe UI", 9F);
            stsEvent.ImageScalingSize = new System.Drawing.Size(20, 20);
            stsEvent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lbCountEvent, pbEvent });
            stsEvent.Location = new System.Drawing.Point(0, 479);
            stsEvent.Name = "stsEvent";
            stsEvent.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            stsEvent.Size = new System.Drawing.Size(1125, 22);
            stsEvent.TabIndex = 5;
            stsEvent.Text = "StatusStrip";
            stsEvent.Visible = false;
            // 
            // lbCountEvent
            // 
            lbCountEvent.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbCountEvent.Name = "lbCountEvent";
            lbCountEvent.Size = new System.Drawing.Size(11, 17);
            lbCountEvent.Text = "-";
            // 
            // pbEvent
            // 
            pbEvent.Name = "pbEvent";
            pbEvent.Size = new System.Drawing.Size(500, 16);
            pbEvent.Step = 1;
            // 
            // tabLastAutoread
            // 
            tabLastAutoread.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            tabLastAutoread.Controls.Add(GrdLastAutoread);
            tabLastAutoread.Controls.Add(stsAutoreadLast);
            tabLastAutoread.Flags = 65534;
            tabLastAutoread.LastVisibleSet = true;
            tabLastAutoread.MinimumSize = new System.Drawing.Size(50, 50);
            tabLastAutoread.Name = "tabLastAutoread";
            tabLastAutoread.Size = new System.Drawing.Size(1051, 501);
            tabLastAutoread.Text = "Быт";
            tabLastAutoread.ToolTipTitle = "Page ToolTip";
            tabLastAutoread.UniqueName = "521AAF80A2904AA9EF87B83013BFD195";
            // 
            // GrdLastAutoread
            // 
            GrdLastAutoread.AllowUserToAddRows = false;
            GrdLastAutoread.AllowUserToDeleteRows = false;
            GrdLastAutoread.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdLastAutoread.ContextMenuStrip = pmnAutoreadCell;
            GrdLastAutoread.Dock = System.Windows.Forms.DockStyle.Fill;
            GrdLastAutoread.Location = new System.Drawing.Point(0, 0);
            GrdLastAutoread.Name = "GrdLastAutoread";
            GrdLastAutoread.ReadOnly = true;
            GrdLastAutoread.RowHeadersWidth = 10;
            GrdLastAutoread.RowTemplate.Height = 18;
            GrdLastAutoread.Size = new System.Drawing.Size(1051, 501);
            GrdLastAutoread.TabIndex = 8;
            // 
            // stsAutoreadLast
            // 
            stsAutoreadLast.Font = new System.Drawing.Font("Segoe UI", 9F);
            stsAutoreadLast.ImageScalingSize = new System.Drawing.Size(20, 20);
            stsAutoreadLast.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lbCountAutoreadLast, pbAutoreadLast });
            stsAutoreadLast.Location = new System.Drawing.Point(0, 479);
            stsAutoreadLast.Name = "stsAutoreadLast";
            stsAutoreadLast.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            stsAutoreadLast.Size = new System.Drawing.Size(1125, 22);
            stsAutoreadLast.TabIndex = 7;
            stsAutoreadLast.Text = "StatusStrip";
            stsAutoreadLast.Visible = false;
            // 
            // lbCountAutoreadLast
            // 
            lbCountAutoreadLast.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            lbCountAutoreadLast.Name = "lbCountAutoreadLast";
            lbCountAutoreadLast.Size = new System.Drawing.Size(11, 17);
            lbCountAutoreadLast.Text = "-";
            // 
            // pbAutoreadLast
            // 
            pbAutoreadLast.Name = "pbAutoreadLast";
            pbAutoreadLast.Size = new System.Drawing.Size(500, 16);
            pbAutoreadLast.Step = 1;
            // 
            // kryptonPanel1
            // 
            kryptonPanel1.Controls.Add(kryptonPanel2);
            kryptonPanel1.Controls.Add(panText2);
            kryptonPanel1.Controls.Add(panText);
            kryptonPanel1.Controls.Add(panAct);
            kryptonPanel1.Controls.Add(panDS);
            kryptonPanel1.Controls.Add(panRemoteReq);
            kryptonPanel1.Controls.Add(panBack);
            kryptonPanel1.Controls.Add(panL2);
            kryptonPanel1.Controls.Add(panL1);
            kryptonPanel1.Controls.Add(panDt);
            kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            kryptonPanel1.Name = "kryptonPanel1";
            kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            kryptonPanel1.Size = new System.Drawing.Size(1053, 53);
            kryptonPanel1.TabIndex = 3;
            // 
            // kryptonPanel2
            // 
            kryptonPanel2.Controls.Add(btnConf);
            kryptonPanel2.Controls.Add(btnStat);
            kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            kryptonPanel2.Location = new System.Drawing.Point(966, 0);
            kryptonPanel2.Name = "kryptonPanel2";
            kryptonPanel2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            kryptonPanel2.Size = new System.Drawing.Size(87, 53);
            kryptonPanel2.TabIndex = 106;
            kryptonPanel2.Tag = "8";
            // 
            // panText2
            // 
            panText2.AutoSize = true;
            panText2.Controls.Add(textKol4);
            panText2.Controls.Add(textKol5);
            panText2.Controls.Add(textKol6);
            panText2.Dock = System.Windows.Forms.DockStyle.Left;
            panText2.Location = new System.Drawing.Point(752, 0);
            panText2.Name = "panText2";
            panText2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panText2.Size = new System.Drawing.Size(61, 53);
            panText2.TabIndex = 105;
            panText2.Tag = "8";
            // 
            // panText
            // 
            panText.AutoSize = true;
            panText.Controls.Add(textKol3);
            panText.Controls.Add(textKol2);
            panText.Controls.Add(textKol);
            panText.Dock = System.Windows.Forms.DockStyle.Left;
            panText.Location = new System.Drawing.Point(691, 0);
            panText.Name = "panText";
            panText.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panText.Size = new System.Drawing.Size(61, 53);
            panText.TabIndex = 104;
            panText.Tag = "8";
            // 
            // panAct
            // 
            panAct.Controls.Add(chbOnlyActive);
            panAct.Controls.Add(chbCurrent);
            panAct.Dock = System.Windows.Forms.DockStyle.Left;
            panAct.Location = new System.Drawing.Point(563, 0);
            panAct.Name = "panAct";
            panAct.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panAct.Size = new System.Drawing.Size(128, 53);
            panAct.TabIndex = 103;
            panAct.Tag = "7";
            // 
            // panDS
            // 
            panDS.Controls.Add(cbListS);
            panDS.Controls.Add(cbFltEvent);
            panDS.Dock = System.Windows.Forms.DockStyle.Left;
            panDS.Location = new System.Drawing.Point(393, 0);
            panDS.Name = "panDS";
            panDS.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panDS.Size = new System.Drawing.Size(170, 53);
            panDS.TabIndex = 102;
            panDS.Tag = "6";
            // 
            // panRemoteReq
            // 
            panRemoteReq.Controls.Add(btRemoteReq);
            panRemoteReq.Dock = System.Windows.Forms.DockStyle.Left;
            panRemoteReq.Location = new System.Drawing.Point(342, 0);
            panRemoteReq.Name = "panRemoteReq";
            panRemoteReq.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panRemoteReq.Size = new System.Drawing.Size(colWidth, 53);
            panRemoteReq.TabIndex = 101;
            panRemoteReq.Tag = "10";
            // 
            // panBack
            // 
            panBack.Controls.Add(btBack);
            panBack.Dock = System.Windows.Forms.DockStyle.Left;
            panBack.Location = new System.Drawing.Point(292, 0);
            panBack.Name = "panBack";
            panBack.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panBack.Size = new System.Drawing.Size(50, 53);
            panBack.TabIndex = 100;
            panBack.Tag = "4";
            // 
            // panL2
            // 
            panL2.Controls.Add(btLegend);
            panL2.Dock = System.Windows.Forms.DockStyle.Left;
            panL2.Location = new System.Drawing.Point(241, 0);
            panL2.Name = "panL2";
            panL2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panL2.Size = new System.Drawing.Size(colWidth, 53);
            panL2.TabIndex = 99;
            panL2.Tag = "3";
            // 
            // panL1
            // 
            panL1.Controls.Add(btLegendMain);
            panL1.Dock = System.Windows.Forms.DockStyle.Left;
            panL1.Location = new System.Drawing.Point(189, 0);
            panL1.Name = "panL1";
            panL1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panL1.Size = new System.Drawing.Size(52, 53);
            panL1.TabIndex = 98;
            panL1.Tag = "2";
            panL1.Paint += panL1_Paint;
            // 
            // panDt
            // 
            panDt.Controls.Add(EdDtEnd);
            panDt.Controls.Add(BtRefresh);
            panDt.Controls.Add(lFrom);
            panDt.Controls.Add(lTo);
            panDt.Controls.Add(EdDtStart);
            panDt.Controls.Add(btToExcel);
            panDt.Dock = System.Windows.Forms.DockStyle.Left;
            panDt.Location = new System.Drawing.Point(0, 0);
            panDt.Name = "panDt";
            panDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panDt.Size = new System.Drawing.Size(189, 53);
            panDt.TabIndex = 97;
            panDt.Tag = "1";
            // 
            // mnAccPoint
            // 
            mnAccPoint.Font = new System.Drawing.Font("Segoe UI", 9F);
            mnAccPoint.ImageScalingSize = new System.Drawing.Size(20, 20);
            mnAccPoint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { pmnEditAccPoint });
            mnAccPoint.Name = "mnAccPoint";
            mnAccPoint.Size = new System.Drawing.Size(68, 26);
            // 
            // pmnEditAccPoint
            // 
            pmnEditAccPoint.Name = "pmnEditAccPoint";
            pmnEditAccPoint.Size = new System.Drawing.Size(67, 22);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Column1";
            dataGridViewTextBoxColumn1.MinimumWidth = 6;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Column2";
            dataGridViewTextBoxColumn2.MinimumWidth = 6;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 200;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.HeaderText = "Точка учета";
            dataGridViewTextBoxColumn3.MinimumWidth = 6;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 200;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.HeaderText = "Событие/скрипт";
            dataGridViewTextBoxColumn4.MinimumWidth = 6;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 400;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.HeaderText = "";
            dataGridViewTextBoxColumn5.MinimumWidth = 6;
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Visible = false;
            dataGridViewTextBoxColumn5.Width = 125;
            // 
            // TreeFiders
            // 
            TreeFiders.AllowNodeDragDrop = false;
            TreeFiders.BackColor = System.Drawing.SystemColors.Info;
            TreeFiders.Dock = System.Windows.Forms.DockStyle.Fill;
            TreeFiders.FilterNodes = null;
            TreeFiders.Location = new System.Drawing.Point(0, 78);
            TreeFiders.Margin = new System.Windows.Forms.Padding(4);
            TreeFiders.Name = "TreeFiders";
            TreeFiders.NodeHintText = "";
            TreeFiders.OnFilterMode = false;
            TreeFiders.SelectedNode = null;
            TreeFiders.SelectType = TreeControl.eSelectType.None;
            TreeFiders.ShowFilter = false;
            TreeFiders.Size = new System.Drawing.Size(383, 476);
            TreeFiders.TabIndex = 38;
            TreeFiders.TreeDM = null;
            TreeFiders.Type = TreeControl.eTreeType.ConfTree;
            TreeFiders.UseMultiSelect = true;
            TreeFiders.AfterSelect += TreeFiders_AfterSelect;
            // 
            // nodeTypeSelect
            // 
            nodeTypeSelect.Collapsed = false;
            nodeTypeSelect.Dock = System.Windows.Forms.DockStyle.Top;
            nodeTypeSelect.Location = new System.Drawing.Point(0, 26);
            nodeTypeSelect.Margin = new System.Windows.Forms.Padding(4);
            nodeTypeSelect.Name = "nodeTypeSelect";
            nodeTypeSelect.SelectedValue = "";
            nodeTypeSelect.Size = new System.Drawing.Size(383, 52);
            nodeTypeSelect.TabIndex = 37;
            nodeTypeSelect.CbbChangeIndexEvent += nodeTypeSelect_CbbChangeIndexEvent;
            // 
            // trfFiders
            // 
            trfFiders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            trfFiders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            trfFiders.Collapsed = true;
            trfFiders.Location = new System.Drawing.Point(-1, -1);
            trfFiders.Margin = new System.Windows.Forms.Padding(4);
            trfFiders.Name = "trfFiders";
            trfFiders.Size = new System.Drawing.Size(357, 23);
            trfFiders.TabIndex = 31;
            trfFiders.Tree = TreeFiders.SchemeTree;
            // 
            // sortBtnFiders
            // 
            sortBtnFiders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            sortBtnFiders.Location = new System.Drawing.Point(357, 0);
            sortBtnFiders.Margin = new System.Windows.Forms.Padding(0);
            sortBtnFiders.Name = "sortBtnFiders";
            sortBtnFiders.Size = new System.Drawing.Size(26, 22);
            sortBtnFiders.SortOrder = Common.TreeSortOrder.Number;
            sortBtnFiders.TabIndex = 30;
            sortBtnFiders.BtnSortClickEvent += sortBtn_BtnSortClickEvent;
            // 
            // TreePorts
            // 
            TreePorts.AllowNodeDragDrop = false;
            TreePorts.BackColor = System.Drawing.SystemColors.Info;
            TreePorts.Dock = System.Windows.Forms.DockStyle.Fill;
            TreePorts.FilterNodes = null;
            TreePorts.Location = new System.Drawing.Point(0, 26);
            TreePorts.Margin = new System.Windows.Forms.Padding(4);
            TreePorts.Name = "TreePorts";
            TreePorts.NodeHintText = "";
            TreePorts.OnFilterMode = false;
            TreePorts.SelectedNode = null;
            TreePorts.SelectType = TreeControl.eSelectType.None;
            TreePorts.ShowFilter = false;
            TreePorts.Size = new System.Drawing.Size(383, 528);
            TreePorts.TabIndex = 37;
            TreePorts.TreeDM = null;
            TreePorts.Type = TreeControl.eTreeType.ConfTree;
            TreePorts.UseMultiSelect = false;
            TreePorts.AfterSelect += TreePorts_AfterSelect;
            // 
            // trfPorts
            // 
            trfPorts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            trfPorts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            trfPorts.Collapsed = true;
            trfPorts.Location = new System.Drawing.Point(-1, -1);
            trfPorts.Margin = new System.Windows.Forms.Padding(4);
            trfPorts.Name = "trfPorts";
            trfPorts.Size = new System.Drawing.Size(357, 23);
            trfPorts.TabIndex = 31;
            trfPorts.Tree = TreePorts.SchemeTree;
            // 
            // sortButtonPorts
            // 
            sortButtonPorts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            sortButtonPorts.Location = new System.Drawing.Point(357, 0);
            sortButtonPorts.Margin = new System.Windows.Forms.Padding(0);
            sortButtonPorts.Name = "sortButtonPorts";
            sortButtonPorts.Size = new System.Drawing.Size(26, 22);
            sortButtonPorts.SortOrder = Common.TreeSortOrder.Number;
            sortButtonPorts.TabIndex = 30;
            sortButtonPorts.BtnSortClickEvent += sortBtn_BtnSortClickEvent;
            // 
            // colDt
            // 
            colDt.HeaderText = "Дата-время";
            colDt.MinimumWidth = 6;
            colDt.Name = "colDt";
            colDt.ReadOnly = true;
            colDt.Width = 150;
            // 
            // colObjPath
            // 
            colObjPath.HeaderText = "Путь";
            colObjPath.MinimumWidth = 6;
            colObjPath.Name = "colObjPath";
            colObjPath.ReadOnly = true;
            colObjPath.Width = 200;
            // 
            // colPoint
            // 
            colPoint.HeaderText = "Точка учета";
            colPoint.MinimumWidth = 6;
            colPoint.Name = "colPoint";
            colPoint.ReadOnly = true;
            colPoint.Width = 200;
            // 
            // colDescr
            // 
            colDescr.HeaderText = "Событие/скрипт";
            colDescr.MinimumWidth = 6;
            colDescr.Name = "colDescr";
            colDescr.ReadOnly = true;
            colDescr.Width = 400;
            // 
            // colGostCode
            // 
            colGostCode.HeaderText = "";
            colGostCode.MinimumWidth = 6;
            colGostCode.Name = "colGostCode";
            colGostCode.ReadOnly = true;
            colGostCode.Visible = false;
            colGostCode.Width = 125;
            // 
            // cbListS
            // 
            cbListS.DataSourcesList = (System.Collections.Generic.List<int>)resources.GetObject("cbListS.DataSourcesList");
            cbListS.DataSourcesListArr = new int[1];
            cbListS.DataSourcesListStr = "0";
            cbListS.Location = new System.Drawing.Point(5, 27);
            cbListS.Margin = new System.Windows.Forms.Padding(4);
            cbListS.Name = "cbListS";
            cbListS.Size = new System.Drawing.Size(158, 21);
            cbListS.TabIndex = 75;
            cbListS.Load += cbListS_Load;
            // 
            // DataAnalysis_veldavo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1443, 581);
            Controls.Add(sc);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "DataAnalysis_veldavo";
            Text = "Анализ полноты данных";
            FormClosing += DataAnalysis_FormClosing;
            Load += DataAnalysis_Load;
            ((System.ComponentModel.ISupportInitialize)GrdGr).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbFltEvent).EndInit();
            stsGr.ResumeLayout(false);
            stsGr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)sc.Panel1).EndInit();
            sc.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sc.Panel2).EndInit();
            sc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sc).EndInit();
            sc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)TCTree).EndInit();
            TCTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabTreeFider).EndInit();
            tabTreeFider.ResumeLayout(false);
            tabTreeFider.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)hgrFiders.Panel).EndInit();
            hgrFiders.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)hgrFiders).EndInit();
            hgrFiders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabTreePort).EndInit();
            tabTreePort.ResumeLayout(false);
            tabTreePort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)hgrPorts.Panel).EndInit();
            hgrPorts.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)hgrPorts).EndInit();
            hgrPorts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)TC).EndInit();
            TC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabGr).EndInit();
            tabGr.ResumeLayout(false);
            tabGr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabGr30).EndInit();
            tabGr30.ResumeLayout(false);
            tabGr30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GrdGr30).EndInit();
            pmnGr30Cell.ResumeLayout(false);
            stsGr30.ResumeLayout(false);
            stsGr30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tabAutoread).EndInit();
            tabAutoread.ResumeLayout(false);
            tabAutoread.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GrdAutoread).EndInit();
            pmnAutoreadCell.ResumeLayout(false);
            stsAutoread.ResumeLayout(false);
            stsAutoread.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tabEvent).EndInit();
            tabEvent.ResumeLayout(false);
            tabEvent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)scEvent.Panel1).EndInit();
            scEvent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scEvent.Panel2).EndInit();
            scEvent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scEvent).EndInit();
            scEvent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GrdEvent).EndInit();
            ((System.ComponentModel.ISupportInitialize)GrdDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel6).EndInit();
            kryptonPanel6.ResumeLayout(false);
            kryptonPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbFilter).EndInit();
            stsEvent.ResumeLayout(false);
            stsEvent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tabLastAutoread).EndInit();
            tabLastAutoread.ResumeLayout(false);
            tabLastAutoread.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)GrdLastAutoread).EndInit();
            stsAutoreadLast.ResumeLayout(false);
            stsAutoreadLast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel1).EndInit();
            kryptonPanel1.ResumeLayout(false);
            kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel2).EndInit();
            kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panText2).EndInit();
            panText2.ResumeLayout(false);
            panText2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panText).EndInit();
            panText.ResumeLayout(false);
            panText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panAct).EndInit();
            panAct.ResumeLayout(false);
            panAct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panDS).EndInit();
            panDS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panRemoteReq).EndInit();
            panRemoteReq.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panBack).EndInit();
            panBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panL2).EndInit();
            panL2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panL1).EndInit();
            panL1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panDt).EndInit();
            panDt.ResumeLayout(false);
            panDt.PerformLayout();
            mnAccPoint.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
