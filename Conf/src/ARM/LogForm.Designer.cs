namespace ARM
{
	partial class LogForm
	{
		private System.ComponentModel.IContainer components = null;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel pFilter;
		public ComponentFactory.Krypton.Toolkit.KryptonDataGridView LogGrd;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lend;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lbeg;
		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtEnd;
		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtBeg;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPort;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lport;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbFilter;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton cbtnFilter1;
		private PelleLia.DateChangeButton btAddMonthB;
		private PelleLia.DateChangeButton btAddDayB_GR;
		private PelleLia.DateChangeButton btDelDayB;
		private PelleLia.DateChangeButton btDelMonthB;
		private PelleLia.DateChangeButton dateChangeButton1;
		private PelleLia.DateChangeButton dateChangeButton2;
		private PelleLia.DateChangeButton dateChangeButton3;
		private PelleLia.DateChangeButton dateChangeButton4;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbApp;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lApp;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbUser;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lUser;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btnRefresh;
		private ComponentFactory.Krypton.Navigator.KryptonNavigator tabMain;
		private ComponentFactory.Krypton.Navigator.KryptonPage UserLogTab;
		private ComponentFactory.Krypton.Navigator.KryptonPage Dumptab;
		private System.Windows.Forms.SplitContainer sc;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;
		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker EdDtEnd;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btToExcel;
		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker EdDtStart;
		private ComponentFactory.Krypton.Toolkit.KryptonButton BtRefresh;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lFrom;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lTo;
		private ComponentFactory.Krypton.Navigator.KryptonNavigator TCTree;
		private ComponentFactory.Krypton.Navigator.KryptonPage tabTreeFider;
		private ComponentFactory.Krypton.Navigator.KryptonPage tabTreePort;
		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFiders;
		private ARM.Common.TreeFinder trfFiders;
		private ARM.Common.SortButton sortBtnFiders;
		private ARM.Common.NodeTypeSelect nodeTypeSelect;
		private TreeControl TreeFiders;
		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrPorts;
		private ARM.Common.TreeFinder trfPorts;
		private ARM.Common.SortButton sortButtonPorts;
		private TreeControl TreePorts;
		public ComponentFactory.Krypton.Toolkit.KryptonDataGridView DumpGrd;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbType;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lType;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox lbBottomTxt;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbtnFilter;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbnFilterOpros;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbFilterOpros;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( LogForm ) );
			this.pFilter = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.cbtnFilter = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.btnRefresh = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.cbUser = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.lUser = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cbApp = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.lApp = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.tbFilter = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.dtEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
			this.dtBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
			this.cbtnFilter1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.lend = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.lbeg = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cbPort = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.lport = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.LogGrd = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.tabMain = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.UserLogTab = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.Dumptab = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.sc = new System.Windows.Forms.SplitContainer();
			this.TCTree = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.tabTreeFider = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tabTreePort = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.hgrPorts = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.lbBottomTxt = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.DumpGrd = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.cbnFilterOpros = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.tbFilterOpros = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.cbType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.EdDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
			this.lType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.btToExcel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.EdDtStart = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
			this.BtRefresh = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.lFrom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.lTo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.hgrFiders = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.dateChangeButton1 = new PelleLia.DateChangeButton();
			this.dateChangeButton2 = new PelleLia.DateChangeButton();
			this.dateChangeButton3 = new PelleLia.DateChangeButton();
			this.dateChangeButton4 = new PelleLia.DateChangeButton();
			this.btAddMonthB = new PelleLia.DateChangeButton();
			this.btAddDayB_GR = new PelleLia.DateChangeButton();
			this.btDelDayB = new PelleLia.DateChangeButton();
			this.btDelMonthB = new PelleLia.DateChangeButton();
			this.TreePorts = new TreeControl();
			this.trfPorts = new ARM.Common.TreeFinder();
			this.sortButtonPorts = new ARM.Common.SortButton();
			this.trfFiders = new ARM.Common.TreeFinder();
			this.sortBtnFiders = new ARM.Common.SortButton();
			this.nodeTypeSelect = new ARM.Common.NodeTypeSelect();
			this.TreeFiders = new TreeControl();
			((System.ComponentModel.ISupportInitialize)(this.pFilter)).BeginInit();
			this.pFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbApp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LogGrd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
			this.tabMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UserLogTab)).BeginInit();
			this.UserLogTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Dumptab)).BeginInit();
			this.Dumptab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
			this.sc.Panel1.SuspendLayout();
			this.sc.Panel2.SuspendLayout();
			this.sc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TCTree)).BeginInit();
			this.TCTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabTreeFider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabTreePort)).BeginInit();
			this.tabTreePort.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hgrPorts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hgrPorts.Panel)).BeginInit();
			this.hgrPorts.Panel.SuspendLayout();
			this.hgrPorts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbBottomTxt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbBottomTxt.Panel)).BeginInit();
			this.lbBottomTxt.Panel.SuspendLayout();
			this.lbBottomTxt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DumpGrd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDt)).BeginInit();
			this.panDt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hgrFiders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hgrFiders.Panel)).BeginInit();
			this.hgrFiders.Panel.SuspendLayout();
			this.hgrFiders.SuspendLayout();
			this.SuspendLayout();
			// 
			// pFilter
			// 
			this.pFilter.Controls.Add( this.cbtnFilter );
			this.pFilter.Controls.Add( this.kryptonButton1 );
			this.pFilter.Controls.Add( this.btnRefresh );
			this.pFilter.Controls.Add( this.cbUser );
			this.pFilter.Controls.Add( this.lUser );
			this.pFilter.Controls.Add( this.cbApp );
			this.pFilter.Controls.Add( this.lApp );
			this.pFilter.Controls.Add( this.tbFilter );
			this.pFilter.Controls.Add( this.dateChangeButton1 );
			this.pFilter.Controls.Add( this.dateChangeButton2 );
			this.pFilter.Controls.Add( this.dateChangeButton3 );
			this.pFilter.Controls.Add( this.dateChangeButton4 );
			this.pFilter.Controls.Add( this.btAddMonthB );
			this.pFilter.Controls.Add( this.btAddDayB_GR );
			this.pFilter.Controls.Add( this.btDelDayB );
			this.pFilter.Controls.Add( this.btDelMonthB );
			this.pFilter.Controls.Add( this.cbtnFilter1 );
			this.pFilter.Controls.Add( this.lend );
			this.pFilter.Controls.Add( this.lbeg );
			this.pFilter.Controls.Add( this.dtEnd );
			this.pFilter.Controls.Add( this.dtBeg );
			this.pFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.pFilter.Location = new System.Drawing.Point( 0, 0 );
			this.pFilter.Name = "pFilter";
			this.pFilter.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.pFilter.Size = new System.Drawing.Size( 1134, 56 );
			this.pFilter.TabIndex = 0;
			// 
			// cbtnFilter
			// 
			this.cbtnFilter.Checked = true;
			this.cbtnFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbtnFilter.Location = new System.Drawing.Point( 666, 32 );
			this.cbtnFilter.Name = "cbtnFilter";
			this.cbtnFilter.Size = new System.Drawing.Size( 144, 20 );
			this.cbtnFilter.TabIndex = 58;
			this.cbtnFilter.Values.Text = "Фильтр по описанию";
			this.cbtnFilter.CheckedChanged += new System.EventHandler( this.cbtnFilter_CheckedChanged );
			// 
			// kryptonButton1
			// 
			this.kryptonButton1.Location = new System.Drawing.Point( 943, 5 );
			this.kryptonButton1.Name = "kryptonButton1";
			this.kryptonButton1.Size = new System.Drawing.Size( 44, 44 );
			this.kryptonButton1.TabIndex = 57;
			this.kryptonButton1.Values.Image = ((System.Drawing.Image)(resources.GetObject( "kryptonButton1.Values.Image" )));
			this.kryptonButton1.Values.Text = "";
			this.kryptonButton1.Click += new System.EventHandler( this.kryptonButton1_Click );
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point( 540, 1 );
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size( 102, 49 );
			this.btnRefresh.TabIndex = 56;
			this.btnRefresh.Values.Image = ARM.Properties.Resources.Refresh24;
			this.btnRefresh.Values.Text = "Обновить";
			this.btnRefresh.Click += new System.EventHandler( this.btnRefresh_Click );
			// 
			// cbUser
			// 
			this.cbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUser.DropDownWidth = 182;
			this.cbUser.Location = new System.Drawing.Point( 401, 29 );
			this.cbUser.Name = "cbUser";
			this.cbUser.Size = new System.Drawing.Size( 133, 21 );
			this.cbUser.TabIndex = 55;
			this.cbUser.SelectedIndexChanged += new System.EventHandler( this.dtBeg_ValueChanged );
			// 
			// lUser
			// 
			this.lUser.Location = new System.Drawing.Point( 292, 30 );
			this.lUser.Name = "lUser";
			this.lUser.Size = new System.Drawing.Size( 87, 20 );
			this.lUser.TabIndex = 54;
			this.lUser.Values.Text = "пользователь";
			// 
			// cbApp
			// 
			this.cbApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbApp.DropDownWidth = 182;
			this.cbApp.Location = new System.Drawing.Point( 401, 2 );
			this.cbApp.Name = "cbApp";
			this.cbApp.Size = new System.Drawing.Size( 133, 21 );
			this.cbApp.TabIndex = 53;
			this.cbApp.SelectedIndexChanged += new System.EventHandler( this.dtBeg_ValueChanged );
			// 
			// lApp
			// 
			this.lApp.Location = new System.Drawing.Point( 292, 3 );
			this.lApp.Name = "lApp";
			this.lApp.Size = new System.Drawing.Size( 82, 20 );
			this.lApp.TabIndex = 52;
			this.lApp.Values.Text = "приложение";
			// 
			// tbFilter
			// 
			this.tbFilter.Location = new System.Drawing.Point( 666, 5 );
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.Size = new System.Drawing.Size( 255, 23 );
			this.tbFilter.TabIndex = 30;
			this.tbFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.tbFilter_KeyPress );
			// 
			// dtEnd
			// 
			this.dtEnd.CalendarTodayDate = new System.DateTime( 2012, 9, 26, 0, 0, 0, 0 );
			this.dtEnd.CustomFormat = "dd.MM.yyyy HH:mm";
			this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEnd.Location = new System.Drawing.Point( 167, 3 );
			this.dtEnd.MinDate = new System.DateTime( 2007, 1, 1, 0, 0, 0, 0 );
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new System.Drawing.Size( 106, 21 );
			this.dtEnd.TabIndex = 23;
			this.dtEnd.ValueChanged += new System.EventHandler( this.dtBeg_ValueChanged );
			this.dtEnd.Enter += new System.EventHandler( this.dtEnd_Enter );
			// 
			// dtBeg
			// 
			this.dtBeg.CalendarTodayDate = new System.DateTime( 2012, 9, 26, 0, 0, 0, 0 );
			this.dtBeg.CustomFormat = "dd.MM.yyyy HH:mm";
			this.dtBeg.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtBeg.Location = new System.Drawing.Point( 26, 3 );
			this.dtBeg.MinDate = new System.DateTime( 2007, 1, 1, 0, 0, 0, 0 );
			this.dtBeg.Name = "dtBeg";
			this.dtBeg.Size = new System.Drawing.Size( 106, 21 );
			this.dtBeg.TabIndex = 22;
			this.dtBeg.ValueChanged += new System.EventHandler( this.dtBeg_ValueChanged );
			this.dtBeg.Enter += new System.EventHandler( this.dtBeg_Enter );
			// 
			// cbtnFilter1
			// 
			this.cbtnFilter1.Location = new System.Drawing.Point( 815, 32 );
			this.cbtnFilter1.Name = "cbtnFilter1";
			this.cbtnFilter1.Size = new System.Drawing.Size( 23, 22 );
			this.cbtnFilter1.TabIndex = 32;
			this.cbtnFilter1.Values.Image = ((System.Drawing.Image)(resources.GetObject( "cbtnFilter1.Values.Image" )));
			this.cbtnFilter1.Values.Text = "";
			this.cbtnFilter1.Visible = false;
			this.cbtnFilter1.CheckedChanged += new System.EventHandler( this.dtBeg_ValueChanged );
			this.cbtnFilter1.Click += new System.EventHandler( this.cbtnFilter1_Click );
			// 
			// lend
			// 
			this.lend.Location = new System.Drawing.Point( 138, 4 );
			this.lend.Name = "lend";
			this.lend.Size = new System.Drawing.Size( 25, 20 );
			this.lend.TabIndex = 25;
			this.lend.Values.Text = "по";
			// 
			// lbeg
			// 
			this.lbeg.Location = new System.Drawing.Point( 3, 4 );
			this.lbeg.Name = "lbeg";
			this.lbeg.Size = new System.Drawing.Size( 18, 20 );
			this.lbeg.TabIndex = 24;
			this.lbeg.Values.Text = "С";
			// 
			// cbPort
			// 
			this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPort.DropDownWidth = 182;
			this.cbPort.Location = new System.Drawing.Point( 754, 20 );
			this.cbPort.Name = "cbPort";
			this.cbPort.Size = new System.Drawing.Size( 73, 21 );
			this.cbPort.TabIndex = 27;
			this.cbPort.Visible = false;
			this.cbPort.SelectedIndexChanged += new System.EventHandler( this.dtBeg_ValueChanged );
			// 
			// lport
			// 
			this.lport.Location = new System.Drawing.Point( 730, 1 );
			this.lport.Name = "lport";
			this.lport.Size = new System.Drawing.Size( 86, 20 );
			this.lport.TabIndex = 26;
			this.lport.Values.Text = "точка опроса";
			this.lport.Visible = false;
			// 
			// LogGrd
			// 
			this.LogGrd.AllowUserToAddRows = false;
			this.LogGrd.AllowUserToDeleteRows = false;
			this.LogGrd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogGrd.Location = new System.Drawing.Point( 0, 56 );
			this.LogGrd.Name = "LogGrd";
			this.LogGrd.ReadOnly = true;
			this.LogGrd.RowHeadersVisible = false;
			this.LogGrd.Size = new System.Drawing.Size( 1134, 388 );
			this.LogGrd.TabIndex = 8;
			this.LogGrd.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler( this.LogGrd_RowPostPaint );
			// 
			// tabMain
			// 
			this.tabMain.Button.CloseButtonAction = ComponentFactory.Krypton.Navigator.CloseButtonAction.None;
			this.tabMain.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.tabMain.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point( 0, 0 );
			this.tabMain.Name = "tabMain";
			this.tabMain.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.UserLogTab,
			this.Dumptab} );
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size( 1136, 471 );
			this.tabMain.TabIndex = 10;
			this.tabMain.Text = "kryptonNavigator1";
			// 
			// UserLogTab
			// 
			this.UserLogTab.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.UserLogTab.Controls.Add( this.LogGrd );
			this.UserLogTab.Controls.Add( this.pFilter );
			this.UserLogTab.Flags = 65534;
			this.UserLogTab.LastVisibleSet = true;
			this.UserLogTab.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.UserLogTab.Name = "UserLogTab";
			this.UserLogTab.Size = new System.Drawing.Size( 1134, 444 );
			this.UserLogTab.Text = "Події системи";
			this.UserLogTab.ToolTipTitle = "Page ToolTip";
			this.UserLogTab.UniqueName = "DA60494549BD48A2888F31EB7D9E45EF";
			// 
			// Dumptab
			// 
			this.Dumptab.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.Dumptab.Controls.Add( this.sc );
			this.Dumptab.Flags = 65534;
			this.Dumptab.LastVisibleSet = true;
			this.Dumptab.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.Dumptab.Name = "Dumptab";
			this.Dumptab.Size = new System.Drawing.Size( 1134, 444 );
			this.Dumptab.Text = "Опитування";
			this.Dumptab.ToolTipTitle = "Page ToolTip";
			this.Dumptab.UniqueName = "BA4CAE11E4B7498BED879564B79B233C";
			// 
			// sc
			// 
			this.sc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sc.Location = new System.Drawing.Point( 0, 0 );
			this.sc.Name = "sc";
			// 
			// sc.Panel1
			// 
			this.sc.Panel1.Controls.Add( this.TCTree );
			// 
			// sc.Panel2
			// 
			this.sc.Panel2.Controls.Add( this.lbBottomTxt );
			this.sc.Panel2.Controls.Add( this.kryptonPanel1 );
			this.sc.Size = new System.Drawing.Size( 1134, 444 );
			this.sc.SplitterDistance = 300;
			this.sc.TabIndex = 0;
			// 
			// TCTree
			// 
			this.TCTree.AllowPageReorder = false;
			this.TCTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
			this.TCTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.TCTree.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.TCTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TCTree.Location = new System.Drawing.Point( 0, 0 );
			this.TCTree.Name = "TCTree";
			this.TCTree.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.tabTreeFider,
			this.tabTreePort} );
			this.TCTree.SelectedIndex = 0;
			this.TCTree.Size = new System.Drawing.Size( 300, 444 );
			this.TCTree.TabIndex = 2;
			// 
			// tabTreeFider
			// 
			this.tabTreeFider.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.tabTreeFider.Flags = 65534;
			this.tabTreeFider.LastVisibleSet = true;
			this.tabTreeFider.Margin = new System.Windows.Forms.Padding( 0 );
			this.tabTreeFider.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.tabTreeFider.Name = "tabTreeFider";
			this.tabTreeFider.Size = new System.Drawing.Size( 298, 417 );
			this.tabTreeFider.Text = "Точки учета";
			this.tabTreeFider.ToolTipTitle = "Page ToolTip";
			this.tabTreeFider.UniqueName = "6F223764AF024826B2A4F22ADE1687E0";
			// 
			// tabTreePort
			// 
			this.tabTreePort.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.tabTreePort.Controls.Add( this.TreePorts );
			this.tabTreePort.Controls.Add( this.hgrPorts );
			this.tabTreePort.Flags = 65534;
			this.tabTreePort.LastVisibleSet = true;
			this.tabTreePort.Margin = new System.Windows.Forms.Padding( 0 );
			this.tabTreePort.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.tabTreePort.Name = "tabTreePort";
			this.tabTreePort.Size = new System.Drawing.Size( 298, 417 );
			this.tabTreePort.Text = "Точки опроса";
			this.tabTreePort.ToolTipTitle = "Page ToolTip";
			this.tabTreePort.UniqueName = "938FCF10303B4754339A7704FD049F31";
			// 
			// hgrPorts
			// 
			this.hgrPorts.AutoSize = true;
			this.hgrPorts.Dock = System.Windows.Forms.DockStyle.Top;
			this.hgrPorts.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.hgrPorts.HeaderVisiblePrimary = false;
			this.hgrPorts.HeaderVisibleSecondary = false;
			this.hgrPorts.Location = new System.Drawing.Point( 0, 0 );
			this.hgrPorts.Margin = new System.Windows.Forms.Padding( 0 );
			this.hgrPorts.Name = "hgrPorts";
			// 
			// hgrPorts.Panel
			// 
			this.hgrPorts.Panel.Controls.Add( this.trfPorts );
			this.hgrPorts.Panel.Controls.Add( this.sortButtonPorts );
			this.hgrPorts.Size = new System.Drawing.Size( 298, 25 );
			this.hgrPorts.TabIndex = 37;
			this.hgrPorts.ValuesPrimary.Heading = "";
			this.hgrPorts.ValuesSecondary.Heading = "";
			// 
			// lbBottomTxt
			// 
			this.lbBottomTxt.CaptionEdge = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
			this.lbBottomTxt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbBottomTxt.Location = new System.Drawing.Point( 0, 52 );
			this.lbBottomTxt.Name = "lbBottomTxt";
			// 
			// lbBottomTxt.Panel
			// 
			this.lbBottomTxt.Panel.Controls.Add( this.DumpGrd );
			this.lbBottomTxt.Size = new System.Drawing.Size( 830, 392 );
			this.lbBottomTxt.TabIndex = 10;
			this.lbBottomTxt.Values.Heading = "";
			// 
			// DumpGrd
			// 
			this.DumpGrd.AllowUserToAddRows = false;
			this.DumpGrd.AllowUserToDeleteRows = false;
			this.DumpGrd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DumpGrd.Location = new System.Drawing.Point( 0, 0 );
			this.DumpGrd.Name = "DumpGrd";
			this.DumpGrd.ReadOnly = true;
			this.DumpGrd.RowHeadersVisible = false;
			this.DumpGrd.Size = new System.Drawing.Size( 826, 386 );
			this.DumpGrd.TabIndex = 9;
			this.DumpGrd.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler( this.DumpGrd_RowPostPaint );
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add( this.lport );
			this.kryptonPanel1.Controls.Add( this.cbPort );
			this.kryptonPanel1.Controls.Add( this.panDt );
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.kryptonPanel1.Location = new System.Drawing.Point( 0, 0 );
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size( 830, 52 );
			this.kryptonPanel1.TabIndex = 0;
			// 
			// panDt
			// 
			this.panDt.Controls.Add( this.cbnFilterOpros );
			this.panDt.Controls.Add( this.tbFilterOpros );
			this.panDt.Controls.Add( this.cbType );
			this.panDt.Controls.Add( this.EdDtEnd );
			this.panDt.Controls.Add( this.lType );
			this.panDt.Controls.Add( this.btToExcel );
			this.panDt.Controls.Add( this.EdDtStart );
			this.panDt.Controls.Add( this.BtRefresh );
			this.panDt.Controls.Add( this.lFrom );
			this.panDt.Controls.Add( this.lTo );
			this.panDt.Dock = System.Windows.Forms.DockStyle.Left;
			this.panDt.Location = new System.Drawing.Point( 0, 0 );
			this.panDt.Name = "panDt";
			this.panDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.panDt.Size = new System.Drawing.Size( 695, 52 );
			this.panDt.TabIndex = 98;
			this.panDt.Tag = "1";
			// 
			// cbnFilterOpros
			// 
			this.cbnFilterOpros.Checked = true;
			this.cbnFilterOpros.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbnFilterOpros.Location = new System.Drawing.Point( 489, 2 );
			this.cbnFilterOpros.Name = "cbnFilterOpros";
			this.cbnFilterOpros.Size = new System.Drawing.Size( 144, 20 );
			this.cbnFilterOpros.TabIndex = 102;
			this.cbnFilterOpros.Values.Text = "Фильтр по описанию";
			this.cbnFilterOpros.CheckedChanged += new System.EventHandler( this.cbnFilterOpros_CheckedChanged );
			// 
			// tbFilterOpros
			// 
			this.tbFilterOpros.Location = new System.Drawing.Point( 485, 25 );
			this.tbFilterOpros.Name = "tbFilterOpros";
			this.tbFilterOpros.Size = new System.Drawing.Size( 207, 23 );
			this.tbFilterOpros.TabIndex = 101;
			// 
			// cbType
			// 
			this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbType.DropDownWidth = 182;
			this.cbType.Location = new System.Drawing.Point( 134, 24 );
			this.cbType.Name = "cbType";
			this.cbType.Size = new System.Drawing.Size( 182, 21 );
			this.cbType.TabIndex = 100;
			// 
			// EdDtEnd
			// 
			this.EdDtEnd.CalendarTodayDate = new System.DateTime( 2010, 1, 11, 0, 0, 0, 0 );
			this.EdDtEnd.CalendarTodayText = "Сегодня:";
			this.EdDtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.EdDtEnd.Location = new System.Drawing.Point( 28, 26 );
			this.EdDtEnd.Name = "EdDtEnd";
			this.EdDtEnd.Size = new System.Drawing.Size( 100, 21 );
			this.EdDtEnd.TabIndex = 15;
			// 
			// lType
			// 
			this.lType.Location = new System.Drawing.Point( 134, 2 );
			this.lType.Name = "lType";
			this.lType.Size = new System.Drawing.Size( 99, 20 );
			this.lType.TabIndex = 99;
			this.lType.Values.Text = "тип сообщений";
			// 
			// btToExcel
			// 
			this.btToExcel.Location = new System.Drawing.Point( 435, 4 );
			this.btToExcel.Name = "btToExcel";
			this.btToExcel.Size = new System.Drawing.Size( 44, 44 );
			this.btToExcel.TabIndex = 28;
			this.btToExcel.Values.Image = ((System.Drawing.Image)(resources.GetObject( "btToExcel.Values.Image" )));
			this.btToExcel.Values.Text = "";
			this.btToExcel.Click += new System.EventHandler( this.btToExcel_Click );
			// 
			// EdDtStart
			// 
			this.EdDtStart.CalendarTodayDate = new System.DateTime( 2010, 1, 11, 0, 0, 0, 0 );
			this.EdDtStart.CalendarTodayText = "Сегодня:";
			this.EdDtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.EdDtStart.Location = new System.Drawing.Point( 28, 4 );
			this.EdDtStart.Name = "EdDtStart";
			this.EdDtStart.Size = new System.Drawing.Size( 100, 21 );
			this.EdDtStart.TabIndex = 14;
			// 
			// BtRefresh
			// 
			this.BtRefresh.Location = new System.Drawing.Point( 331, 4 );
			this.BtRefresh.Name = "BtRefresh";
			this.BtRefresh.Size = new System.Drawing.Size( 99, 44 );
			this.BtRefresh.TabIndex = 9;
			this.BtRefresh.Values.Image = ARM.Properties.Resources.Refresh24;
			this.BtRefresh.Values.Text = "Обновить";
			this.BtRefresh.Click += new System.EventHandler( this.BtRefresh_Click );
			// 
			// lFrom
			// 
			this.lFrom.Location = new System.Drawing.Point( 5, 5 );
			this.lFrom.Name = "lFrom";
			this.lFrom.Size = new System.Drawing.Size( 18, 20 );
			this.lFrom.TabIndex = 11;
			this.lFrom.Values.Text = "С";
			// 
			// lTo
			// 
			this.lTo.Location = new System.Drawing.Point( 5, 27 );
			this.lTo.Name = "lTo";
			this.lTo.Size = new System.Drawing.Size( 25, 20 );
			this.lTo.TabIndex = 10;
			this.lTo.Values.Text = "по";
			// 
			// hgrFiders
			// 
			this.hgrFiders.AutoSize = true;
			this.hgrFiders.Dock = System.Windows.Forms.DockStyle.Top;
			this.hgrFiders.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.hgrFiders.HeaderVisiblePrimary = false;
			this.hgrFiders.HeaderVisibleSecondary = false;
			this.hgrFiders.Location = new System.Drawing.Point( 0, 0 );
			this.hgrFiders.Margin = new System.Windows.Forms.Padding( 0 );
			this.hgrFiders.Name = "hgrFiders";
			// 
			// hgrFiders.Panel
			// 
			this.hgrFiders.Panel.Controls.Add( this.trfFiders );
			this.hgrFiders.Panel.Controls.Add( this.sortBtnFiders );
			this.hgrFiders.Size = new System.Drawing.Size( 376, 25 );
			this.hgrFiders.TabIndex = 36;
			this.hgrFiders.ValuesPrimary.Heading = "";
			this.hgrFiders.ValuesSecondary.Heading = "";
			// 
			// dateChangeButton1
			// 
			this.dateChangeButton1.DateControl = this.dtEnd;
			this.dateChangeButton1.DateOperation = PelleLia.DateOper.AddMonth;
			this.dateChangeButton1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.dateChangeButton1.Location = new System.Drawing.Point( 248, 26 );
			this.dateChangeButton1.Margin = new System.Windows.Forms.Padding( 0 );
			this.dateChangeButton1.Name = "dateChangeButton1";
			this.dateChangeButton1.Size = new System.Drawing.Size( 25, 15 );
			this.dateChangeButton1.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.dateChangeButton1.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.dateChangeButton1.TabIndex = 51;
			this.dateChangeButton1.Values.Text = "+M";
			// 
			// dateChangeButton2
			// 
			this.dateChangeButton2.DateControl = this.dtEnd;
			this.dateChangeButton2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.dateChangeButton2.Location = new System.Drawing.Point( 221, 26 );
			this.dateChangeButton2.Margin = new System.Windows.Forms.Padding( 0 );
			this.dateChangeButton2.Name = "dateChangeButton2";
			this.dateChangeButton2.Size = new System.Drawing.Size( 24, 15 );
			this.dateChangeButton2.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.dateChangeButton2.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.dateChangeButton2.TabIndex = 50;
			this.dateChangeButton2.Values.Text = "+1";
			// 
			// dateChangeButton3
			// 
			this.dateChangeButton3.DateControl = this.dtEnd;
			this.dateChangeButton3.DateOperation = PelleLia.DateOper.DelDay;
			this.dateChangeButton3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.dateChangeButton3.Location = new System.Drawing.Point( 194, 26 );
			this.dateChangeButton3.Margin = new System.Windows.Forms.Padding( 0 );
			this.dateChangeButton3.Name = "dateChangeButton3";
			this.dateChangeButton3.Size = new System.Drawing.Size( 24, 15 );
			this.dateChangeButton3.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.dateChangeButton3.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.dateChangeButton3.TabIndex = 49;
			this.dateChangeButton3.Values.Text = "-1";
			// 
			// dateChangeButton4
			// 
			this.dateChangeButton4.DateControl = this.dtEnd;
			this.dateChangeButton4.DateOperation = PelleLia.DateOper.DelMonths;
			this.dateChangeButton4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.dateChangeButton4.Location = new System.Drawing.Point( 167, 26 );
			this.dateChangeButton4.Margin = new System.Windows.Forms.Padding( 0 );
			this.dateChangeButton4.Name = "dateChangeButton4";
			this.dateChangeButton4.Size = new System.Drawing.Size( 24, 15 );
			this.dateChangeButton4.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.dateChangeButton4.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.dateChangeButton4.TabIndex = 48;
			this.dateChangeButton4.Values.Text = "-M";
			// 
			// btAddMonthB
			// 
			this.btAddMonthB.DateControl = this.dtBeg;
			this.btAddMonthB.DateOperation = PelleLia.DateOper.AddMonth;
			this.btAddMonthB.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.btAddMonthB.Location = new System.Drawing.Point( 107, 26 );
			this.btAddMonthB.Margin = new System.Windows.Forms.Padding( 0 );
			this.btAddMonthB.Name = "btAddMonthB";
			this.btAddMonthB.Size = new System.Drawing.Size( 25, 15 );
			this.btAddMonthB.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.btAddMonthB.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.btAddMonthB.TabIndex = 47;
			this.btAddMonthB.Values.Text = "+M";
			// 
			// btAddDayB_GR
			// 
			this.btAddDayB_GR.DateControl = this.dtBeg;
			this.btAddDayB_GR.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.btAddDayB_GR.Location = new System.Drawing.Point( 80, 26 );
			this.btAddDayB_GR.Margin = new System.Windows.Forms.Padding( 0 );
			this.btAddDayB_GR.Name = "btAddDayB_GR";
			this.btAddDayB_GR.Size = new System.Drawing.Size( 24, 15 );
			this.btAddDayB_GR.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.btAddDayB_GR.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.btAddDayB_GR.TabIndex = 46;
			this.btAddDayB_GR.Values.Text = "+1";
			// 
			// btDelDayB
			// 
			this.btDelDayB.DateControl = this.dtBeg;
			this.btDelDayB.DateOperation = PelleLia.DateOper.DelDay;
			this.btDelDayB.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.btDelDayB.Location = new System.Drawing.Point( 53, 26 );
			this.btDelDayB.Margin = new System.Windows.Forms.Padding( 0 );
			this.btDelDayB.Name = "btDelDayB";
			this.btDelDayB.Size = new System.Drawing.Size( 24, 15 );
			this.btDelDayB.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.btDelDayB.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.btDelDayB.TabIndex = 45;
			this.btDelDayB.Values.Text = "-1";
			// 
			// btDelMonthB
			// 
			this.btDelMonthB.DateControl = this.dtBeg;
			this.btDelMonthB.DateOperation = PelleLia.DateOper.DelMonths;
			this.btDelMonthB.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
			this.btDelMonthB.Location = new System.Drawing.Point( 26, 26 );
			this.btDelMonthB.Margin = new System.Windows.Forms.Padding( 0 );
			this.btDelMonthB.Name = "btDelMonthB";
			this.btDelMonthB.Size = new System.Drawing.Size( 24, 15 );
			this.btDelMonthB.StateCommon.Content.Padding = new System.Windows.Forms.Padding( -1, -1, -1, -3 );
			this.btDelMonthB.StateCommon.Content.ShortText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F );
			this.btDelMonthB.TabIndex = 44;
			this.btDelMonthB.Values.Text = "-M";
			// 
			// TreePorts
			// 
			this.TreePorts.AllowNodeDragDrop = false;
			this.TreePorts.BackColor = System.Drawing.SystemColors.Info;
			this.TreePorts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreePorts.FilterNodes = null;
			this.TreePorts.Location = new System.Drawing.Point( 0, 25 );
			this.TreePorts.Name = "TreePorts";
			this.TreePorts.NodeHintText = "";
			this.TreePorts.OnFilterMode = false;
			this.TreePorts.SelectedNode = null;
			this.TreePorts.SelectType = TreeControl.eSelectType.None;
			this.TreePorts.ShowFilter = false;
			this.TreePorts.Size = new System.Drawing.Size( 298, 392 );
			this.TreePorts.sortBtn = null;
			this.TreePorts.TabIndex = 38;
			this.TreePorts.TreeDM = null;
			this.TreePorts.Type = TreeControl.eTreeType.ConfTree;
			this.TreePorts.UseMultiSelect = false;
			// 
			// trfPorts
			// 
			this.trfPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.trfPorts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.trfPorts.Collapsed = true;
			this.trfPorts.Location = new System.Drawing.Point( -1, -1 );
			this.trfPorts.Name = "trfPorts";
			this.trfPorts.Size = new System.Drawing.Size( 272, 23 );
			this.trfPorts.TabIndex = 31;
			this.trfPorts.Tree = null;
			// 
			// sortButtonPorts
			// 
			this.sortButtonPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.sortButtonPorts.Location = new System.Drawing.Point( 271, 0 );
			this.sortButtonPorts.Margin = new System.Windows.Forms.Padding( 0 );
			this.sortButtonPorts.Name = "sortButtonPorts";
			this.sortButtonPorts.Size = new System.Drawing.Size( 26, 22 );
			this.sortButtonPorts.SortOrder = ARM.Common.TreeSortOrder.Number;
			this.sortButtonPorts.TabIndex = 30;
			// 
			// trfFiders
			// 
			this.trfFiders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.trfFiders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.trfFiders.Collapsed = true;
			this.trfFiders.Location = new System.Drawing.Point( -1, -1 );
			this.trfFiders.Name = "trfFiders";
			this.trfFiders.Size = new System.Drawing.Size( 417, 23 );
			this.trfFiders.TabIndex = 31;
			this.trfFiders.Tree = null;
			// 
			// sortBtnFiders
			// 
			this.sortBtnFiders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.sortBtnFiders.Location = new System.Drawing.Point( 416, 0 );
			this.sortBtnFiders.Margin = new System.Windows.Forms.Padding( 0 );
			this.sortBtnFiders.Name = "sortBtnFiders";
			this.sortBtnFiders.Size = new System.Drawing.Size( 26, 22 );
			this.sortBtnFiders.SortOrder = ARM.Common.TreeSortOrder.Number;
			this.sortBtnFiders.TabIndex = 30;
			// 
			// nodeTypeSelect
			// 
			this.nodeTypeSelect.Collapsed = false;
			this.nodeTypeSelect.Dock = System.Windows.Forms.DockStyle.Top;
			this.nodeTypeSelect.Location = new System.Drawing.Point( 0, 25 );
			this.nodeTypeSelect.Name = "nodeTypeSelect";
			this.nodeTypeSelect.SelectedValue = "";
			this.nodeTypeSelect.Size = new System.Drawing.Size( 376, 52 );
			this.nodeTypeSelect.TabIndex = 38;
			// 
			// TreeFiders
			// 
			this.TreeFiders.AllowNodeDragDrop = false;
			this.TreeFiders.BackColor = System.Drawing.SystemColors.Info;
			this.TreeFiders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeFiders.FilterNodes = null;
			this.TreeFiders.Location = new System.Drawing.Point( 0, 77 );
			this.TreeFiders.Name = "TreeFiders";
			this.TreeFiders.NodeHintText = "";
			this.TreeFiders.OnFilterMode = false;
			this.TreeFiders.SelectedNode = null;
			this.TreeFiders.SelectType = TreeControl.eSelectType.None;
			this.TreeFiders.ShowFilter = false;
			this.TreeFiders.Size = new System.Drawing.Size( 376, 340 );
			this.TreeFiders.sortBtn = null;
			this.TreeFiders.TabIndex = 39;
			this.TreeFiders.TreeDM = null;
			this.TreeFiders.Type = TreeControl.eTreeType.ConfTree;
			this.TreeFiders.UseMultiSelect = false;
			// 
			// LogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 1136, 471 );
			this.Controls.Add( this.tabMain );
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.Name = "LogForm";
			this.Text = "Журнал событий системы";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.LogForm_FormClosing );
			this.Load += new System.EventHandler( this.LogForm_Load );
			((System.ComponentModel.ISupportInitialize)(this.pFilter)).EndInit();
			this.pFilter.ResumeLayout( false );
			this.pFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbApp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LogGrd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
			this.tabMain.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.UserLogTab)).EndInit();
			this.UserLogTab.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.Dumptab)).EndInit();
			this.Dumptab.ResumeLayout( false );
			this.sc.Panel1.ResumeLayout( false );
			this.sc.Panel2.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
			this.sc.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.TCTree)).EndInit();
			this.TCTree.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.tabTreeFider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabTreePort)).EndInit();
			this.tabTreePort.ResumeLayout( false );
			this.tabTreePort.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hgrPorts.Panel)).EndInit();
			this.hgrPorts.Panel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.hgrPorts)).EndInit();
			this.hgrPorts.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.lbBottomTxt.Panel)).EndInit();
			this.lbBottomTxt.Panel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.lbBottomTxt)).EndInit();
			this.lbBottomTxt.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.DumpGrd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout( false );
			this.kryptonPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDt)).EndInit();
			this.panDt.ResumeLayout( false );
			this.panDt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hgrFiders.Panel)).EndInit();
			this.hgrFiders.Panel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.hgrFiders)).EndInit();
			this.hgrFiders.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
