namespace ARM
{
    partial class ManageDeviceF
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
            this.wpan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.split1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.Tree = new TreeControl();
            this.hgrFinder = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnShowFinder = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel17 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel18 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel19 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.txtFinder = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.hgrResource = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnShowResource = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel21 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbResource = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonPanel11 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnFinder = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnResource = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.gbFiders = new System.Windows.Forms.GroupBox();
            this.grMeters = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.idFiders = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameFiders = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.mPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edTimeout = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lTimeout = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lPorts = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbPorts = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.gbMeterRelayState = new System.Windows.Forms.GroupBox();
            this.edMeterRelayState = new System.Windows.Forms.Label();
            this.btSetMeterRelayState = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btReadMeterRelayState = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lMeterRelayState = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gbMeterInstallationPoint = new System.Windows.Forms.GroupBox();
            this.btSetMeterInstallationPoint = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btReadMeterInstallationPoint = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edMeterInstallationPoint = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.gbMeterTime = new System.Windows.Forms.GroupBox();
            this.edDiffTime = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.edMeterTime = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.gbIzodromOE = new System.Windows.Forms.GroupBox();
            this.edP1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lP1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edP3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.edP2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btSetIzoParam = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btGetIzoParam = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lP3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lP2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btSyncMeterTime = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btSetMeterTime = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lMeterSetTime = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edSetTime = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btReadMeterTime = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lDiff = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lMeterTime = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.timerM = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wpan)).BeginInit();
            this.wpan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel1)).BeginInit();
            this.split1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel2)).BeginInit();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder.Panel)).BeginInit();
            this.hgrFinder.Panel.SuspendLayout();
            this.hgrFinder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel17)).BeginInit();
            this.kryptonPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).BeginInit();
            this.kryptonPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).BeginInit();
            this.kryptonPanel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource.Panel)).BeginInit();
            this.hgrResource.Panel.SuspendLayout();
            this.hgrResource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).BeginInit();
            this.kryptonPanel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbResource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel11)).BeginInit();
            this.kryptonPanel11.SuspendLayout();
            this.gbFiders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grMeters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPan)).BeginInit();
            this.mPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPorts)).BeginInit();
            this.gbMeterRelayState.SuspendLayout();
            this.gbMeterInstallationPoint.SuspendLayout();
            this.gbMeterTime.SuspendLayout();
            this.gbIzodromOE.SuspendLayout();
            this.SuspendLayout();
            // 
            // wpan
            // 
            this.wpan.Controls.Add(this.split1);
            this.wpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpan.Location = new System.Drawing.Point(0, 0);
            this.wpan.Name = "wpan";
            this.wpan.Size = new System.Drawing.Size(1057, 588);
            this.wpan.TabIndex = 0;
            // 
            // split1
            // 
            this.split1.Cursor = System.Windows.Forms.Cursors.Default;
            this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split1.Location = new System.Drawing.Point(0, 0);
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.Tree);
            this.split1.Panel1.Controls.Add(this.hgrFinder);
            this.split1.Panel1.Controls.Add(this.hgrResource);
            this.split1.Panel1.Controls.Add(this.kryptonPanel11);
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.gbFiders);
            this.split1.Panel2.Controls.Add(this.kryptonPanel1);
            this.split1.Panel2.Controls.Add(this.mPan);
            this.split1.Size = new System.Drawing.Size(1057, 588);
            this.split1.SplitterDistance = 258;
            this.split1.TabIndex = 0;
            // 
            // Tree
            // 
            this.Tree.AllowNodeDragDrop = false;
            this.Tree.BackColor = System.Drawing.Color.Transparent;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.FilterNodes = null;
            this.Tree.Location = new System.Drawing.Point(0, 136);
            this.Tree.Name = "Tree";
            this.Tree.NodeHintText = "";
            this.Tree.OnFilterMode = false;
            this.Tree.SelectedNode = null;
            this.Tree.SelectType = TreeControl.eSelectType.None;
            this.Tree.ShowFilter = false;
            this.Tree.Size = new System.Drawing.Size(258, 452);
            this.Tree.sortBtn = null;
            this.Tree.TabIndex = 1;
            this.Tree.TreeDM = null;
            this.Tree.Type = TreeControl.eTreeType.ARMTree;
            this.Tree.UseMultiSelect = false;
            this.Tree.AfterSelect += new System.EventHandler(this.Tree_AfterSelect);
            // 
            // hgrFinder
            // 
            this.hgrFinder.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnShowFinder});
            this.hgrFinder.Dock = System.Windows.Forms.DockStyle.Top;
            this.hgrFinder.HeaderVisibleSecondary = false;
            this.hgrFinder.Location = new System.Drawing.Point(0, 81);
            this.hgrFinder.Name = "hgrFinder";
            // 
            // hgrFinder.Panel
            // 
            this.hgrFinder.Panel.Controls.Add(this.kryptonPanel17);
            this.hgrFinder.Size = new System.Drawing.Size(258, 55);
            this.hgrFinder.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrFinder.TabIndex = 17;
            this.hgrFinder.ValuesPrimary.Heading = "Поиск";
            this.hgrFinder.ValuesPrimary.Image = global::ARM.Properties.Resources.Find;
            this.hgrFinder.Visible = false;
            // 
            // btnShowFinder
            // 
            this.btnShowFinder.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnShowFinder.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel17
            // 
            this.kryptonPanel17.Controls.Add(this.kryptonPanel18);
            this.kryptonPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel17.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel17.Name = "kryptonPanel17";
            this.kryptonPanel17.Size = new System.Drawing.Size(256, 31);
            this.kryptonPanel17.TabIndex = 0;
            // 
            // kryptonPanel18
            // 
            this.kryptonPanel18.Controls.Add(this.btnFind);
            this.kryptonPanel18.Controls.Add(this.kryptonPanel19);
            this.kryptonPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel18.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel18.Name = "kryptonPanel18";
            this.kryptonPanel18.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel18.Size = new System.Drawing.Size(256, 31);
            this.kryptonPanel18.TabIndex = 32;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(3, 3);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(59, 25);
            this.btnFind.TabIndex = 33;
            this.btnFind.Values.Text = "Искать";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // kryptonPanel19
            // 
            this.kryptonPanel19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel19.Controls.Add(this.txtFinder);
            this.kryptonPanel19.Location = new System.Drawing.Point(63, 4);
            this.kryptonPanel19.Name = "kryptonPanel19";
            this.kryptonPanel19.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel19.Size = new System.Drawing.Size(188, 24);
            this.kryptonPanel19.TabIndex = 33;
            // 
            // txtFinder
            // 
            this.txtFinder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFinder.Location = new System.Drawing.Point(1, 1);
            this.txtFinder.Name = "txtFinder";
            this.txtFinder.Size = new System.Drawing.Size(186, 23);
            this.txtFinder.TabIndex = 0;
            // 
            // hgrResource
            // 
            this.hgrResource.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnShowResource});
            this.hgrResource.Dock = System.Windows.Forms.DockStyle.Top;
            this.hgrResource.HeaderVisibleSecondary = false;
            this.hgrResource.Location = new System.Drawing.Point(0, 29);
            this.hgrResource.Name = "hgrResource";
            // 
            // hgrResource.Panel
            // 
            this.hgrResource.Panel.Controls.Add(this.kryptonPanel21);
            this.hgrResource.Size = new System.Drawing.Size(258, 52);
            this.hgrResource.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrResource.TabIndex = 16;
            this.hgrResource.ValuesPrimary.Heading = "Вид ресурса";
            this.hgrResource.ValuesPrimary.Image = global::ARM.Properties.Resources.Resource;
            this.hgrResource.Visible = false;
            // 
            // btnShowResource
            // 
            this.btnShowResource.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnShowResource.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel21
            // 
            this.kryptonPanel21.Controls.Add(this.cbbResource);
            this.kryptonPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel21.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel21.Name = "kryptonPanel21";
            this.kryptonPanel21.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel21.Size = new System.Drawing.Size(256, 28);
            this.kryptonPanel21.TabIndex = 0;
            // 
            // cbbResource
            // 
            this.cbbResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbResource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbResource.DropDownWidth = 73;
            this.cbbResource.Location = new System.Drawing.Point(5, 3);
            this.cbbResource.Name = "cbbResource";
            this.cbbResource.Size = new System.Drawing.Size(246, 21);
            this.cbbResource.TabIndex = 37;
            this.cbbResource.SelectedIndexChanged += new System.EventHandler(this.cbbResource_SelectedIndexChanged);
            // 
            // kryptonPanel11
            // 
            this.kryptonPanel11.Controls.Add(this.btnFinder);
            this.kryptonPanel11.Controls.Add(this.btnResource);
            this.kryptonPanel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel11.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel11.Name = "kryptonPanel11";
            this.kryptonPanel11.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel11.Size = new System.Drawing.Size(258, 29);
            this.kryptonPanel11.TabIndex = 15;
            // 
            // btnFinder
            // 
            this.btnFinder.Location = new System.Drawing.Point(41, 2);
            this.btnFinder.Name = "btnFinder";
            this.btnFinder.Size = new System.Drawing.Size(28, 25);
            this.btnFinder.TabIndex = 1;
            this.btnFinder.Values.Image = global::ARM.Properties.Resources.Find;
            this.btnFinder.Values.Text = "";
            this.btnFinder.Click += new System.EventHandler(this.btnFinder_Click);
            // 
            // btnResource
            // 
            this.btnResource.Location = new System.Drawing.Point(7, 2);
            this.btnResource.Name = "btnResource";
            this.btnResource.Size = new System.Drawing.Size(28, 25);
            this.btnResource.TabIndex = 0;
            this.btnResource.Values.Image = global::ARM.Properties.Resources.Resource;
            this.btnResource.Values.Text = "";
            this.btnResource.Click += new System.EventHandler(this.btnResource_Click);
            // 
            // gbFiders
            // 
            this.gbFiders.BackColor = System.Drawing.Color.Transparent;
            this.gbFiders.Controls.Add(this.grMeters);
            this.gbFiders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFiders.ForeColor = System.Drawing.Color.Navy;
            this.gbFiders.Location = new System.Drawing.Point(0, 151);
            this.gbFiders.Name = "gbFiders";
            this.gbFiders.Size = new System.Drawing.Size(794, 285);
            this.gbFiders.TabIndex = 10;
            this.gbFiders.TabStop = false;
            this.gbFiders.Text = "Точки учета";
            // 
            // grMeters
            // 
            this.grMeters.AllowUserToAddRows = false;
            this.grMeters.AllowUserToDeleteRows = false;
            this.grMeters.AllowUserToOrderColumns = true;
            this.grMeters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grMeters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idFiders,
            this.nameFiders,
            this.fPath});
            this.grMeters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grMeters.Location = new System.Drawing.Point(3, 16);
            this.grMeters.Name = "grMeters";
            this.grMeters.ReadOnly = true;
            this.grMeters.RowHeadersWidth = 20;
            this.grMeters.Size = new System.Drawing.Size(788, 266);
            this.grMeters.TabIndex = 9;
            this.grMeters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grMeters_CellClick);
            // 
            // idFiders
            // 
            this.idFiders.DataPropertyName = "idfiders";
            this.idFiders.HeaderText = "id";
            this.idFiders.Name = "idFiders";
            this.idFiders.ReadOnly = true;
            this.idFiders.Visible = false;
            // 
            // nameFiders
            // 
            this.nameFiders.DataPropertyName = "namefider";
            this.nameFiders.HeaderText = "Точка учета";
            this.nameFiders.Name = "nameFiders";
            this.nameFiders.ReadOnly = true;
            // 
            // fPath
            // 
            this.fPath.DataPropertyName = "path";
            this.fPath.HeaderText = "Расположение";
            this.fPath.Name = "fPath";
            this.fPath.ReadOnly = true;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 436);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(794, 152);
            this.kryptonPanel1.TabIndex = 9;
            this.kryptonPanel1.Visible = false;
            // 
            // mPan
            // 
            this.mPan.Controls.Add(this.edTimeout);
            this.mPan.Controls.Add(this.lTimeout);
            this.mPan.Controls.Add(this.lPorts);
            this.mPan.Controls.Add(this.cbPorts);
            this.mPan.Controls.Add(this.gbMeterRelayState);
            this.mPan.Controls.Add(this.gbMeterInstallationPoint);
            this.mPan.Controls.Add(this.gbMeterTime);
            this.mPan.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPan.Location = new System.Drawing.Point(0, 0);
            this.mPan.Name = "mPan";
            this.mPan.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.mPan.Size = new System.Drawing.Size(794, 151);
            this.mPan.TabIndex = 5;
            // 
            // edTimeout
            // 
            this.edTimeout.Location = new System.Drawing.Point(287, 127);
            this.edTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.edTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.edTimeout.Name = "edTimeout";
            this.edTimeout.Size = new System.Drawing.Size(68, 22);
            this.edTimeout.TabIndex = 70;
            this.edTimeout.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // lTimeout
            // 
            this.lTimeout.Location = new System.Drawing.Point(19, 129);
            this.lTimeout.Name = "lTimeout";
            this.lTimeout.Size = new System.Drawing.Size(262, 20);
            this.lTimeout.TabIndex = 69;
            this.lTimeout.Values.Text = "Время ожидания выполнения команды, сек:";
            // 
            // lPorts
            // 
            this.lPorts.Location = new System.Drawing.Point(19, 103);
            this.lPorts.Name = "lPorts";
            this.lPorts.Size = new System.Drawing.Size(91, 20);
            this.lPorts.TabIndex = 67;
            this.lPorts.Values.Text = "Точка опроса:";
            // 
            // cbPorts
            // 
            this.cbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorts.DropDownWidth = 217;
            this.cbPorts.Location = new System.Drawing.Point(138, 103);
            this.cbPorts.Name = "cbPorts";
            this.cbPorts.Size = new System.Drawing.Size(217, 21);
            this.cbPorts.TabIndex = 4;
            this.cbPorts.SelectedIndexChanged += new System.EventHandler(this.cbPorts_SelectedIndexChanged);
            // 
            // gbMeterRelayState
            // 
            this.gbMeterRelayState.BackColor = System.Drawing.Color.Transparent;
            this.gbMeterRelayState.Controls.Add(this.edMeterRelayState);
            this.gbMeterRelayState.Controls.Add(this.btSetMeterRelayState);
            this.gbMeterRelayState.Controls.Add(this.btReadMeterRelayState);
            this.gbMeterRelayState.Controls.Add(this.lMeterRelayState);
            this.gbMeterRelayState.Enabled = false;
            this.gbMeterRelayState.ForeColor = System.Drawing.Color.Navy;
            this.gbMeterRelayState.Location = new System.Drawing.Point(395, 12);
            this.gbMeterRelayState.Name = "gbMeterRelayState";
            this.gbMeterRelayState.Size = new System.Drawing.Size(342, 79);
            this.gbMeterRelayState.TabIndex = 3;
            this.gbMeterRelayState.TabStop = false;
            this.gbMeterRelayState.Text = "Состояние реле";
            // 
            // edMeterRelayState
            // 
            this.edMeterRelayState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edMeterRelayState.ForeColor = System.Drawing.Color.BlueViolet;
            this.edMeterRelayState.Location = new System.Drawing.Point(165, 19);
            this.edMeterRelayState.Name = "edMeterRelayState";
            this.edMeterRelayState.Size = new System.Drawing.Size(155, 23);
            this.edMeterRelayState.TabIndex = 70;
            this.edMeterRelayState.Text = "НЕИЗВЕСТНО";
            this.edMeterRelayState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btSetMeterRelayState
            // 
            this.btSetMeterRelayState.Enabled = false;
            this.btSetMeterRelayState.Location = new System.Drawing.Point(165, 45);
            this.btSetMeterRelayState.Name = "btSetMeterRelayState";
            this.btSetMeterRelayState.Size = new System.Drawing.Size(155, 25);
            this.btSetMeterRelayState.TabIndex = 69;
            this.btSetMeterRelayState.Tag = "-1";
            this.btSetMeterRelayState.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btSetMeterRelayState.Values.Text = "Установить в ...";
            this.btSetMeterRelayState.Click += new System.EventHandler(this.btSetMeterRelayState_Click);
            // 
            // btReadMeterRelayState
            // 
            this.btReadMeterRelayState.Location = new System.Drawing.Point(6, 45);
            this.btReadMeterRelayState.Name = "btReadMeterRelayState";
            this.btReadMeterRelayState.Size = new System.Drawing.Size(153, 25);
            this.btReadMeterRelayState.TabIndex = 68;
            this.btReadMeterRelayState.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btReadMeterRelayState.Values.Text = "Читать состояние реле";
            this.btReadMeterRelayState.Click += new System.EventHandler(this.btReadMeterRelayState_Click);
            // 
            // lMeterRelayState
            // 
            this.lMeterRelayState.Location = new System.Drawing.Point(6, 19);
            this.lMeterRelayState.Name = "lMeterRelayState";
            this.lMeterRelayState.Size = new System.Drawing.Size(153, 20);
            this.lMeterRelayState.TabIndex = 66;
            this.lMeterRelayState.Values.Text = "Текущее состояние реле:";
            // 
            // gbMeterInstallationPoint
            // 
            this.gbMeterInstallationPoint.BackColor = System.Drawing.Color.Transparent;
            this.gbMeterInstallationPoint.Controls.Add(this.btSetMeterInstallationPoint);
            this.gbMeterInstallationPoint.Controls.Add(this.btReadMeterInstallationPoint);
            this.gbMeterInstallationPoint.Controls.Add(this.edMeterInstallationPoint);
            this.gbMeterInstallationPoint.ForeColor = System.Drawing.Color.Navy;
            this.gbMeterInstallationPoint.Location = new System.Drawing.Point(365, 103);
            this.gbMeterInstallationPoint.Name = "gbMeterInstallationPoint";
            this.gbMeterInstallationPoint.Size = new System.Drawing.Size(342, 112);
            this.gbMeterInstallationPoint.TabIndex = 2;
            this.gbMeterInstallationPoint.TabStop = false;
            this.gbMeterInstallationPoint.Text = "Installation point";
            this.gbMeterInstallationPoint.Visible = false;
            // 
            // btSetMeterInstallationPoint
            // 
            this.btSetMeterInstallationPoint.Location = new System.Drawing.Point(125, 79);
            this.btSetMeterInstallationPoint.Name = "btSetMeterInstallationPoint";
            this.btSetMeterInstallationPoint.Size = new System.Drawing.Size(113, 25);
            this.btSetMeterInstallationPoint.TabIndex = 68;
            this.btSetMeterInstallationPoint.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btSetMeterInstallationPoint.Values.Text = "Write to meter";
            // 
            // btReadMeterInstallationPoint
            // 
            this.btReadMeterInstallationPoint.Location = new System.Drawing.Point(6, 79);
            this.btReadMeterInstallationPoint.Name = "btReadMeterInstallationPoint";
            this.btReadMeterInstallationPoint.Size = new System.Drawing.Size(113, 25);
            this.btReadMeterInstallationPoint.TabIndex = 67;
            this.btReadMeterInstallationPoint.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btReadMeterInstallationPoint.Values.Text = "Read from meter";
            // 
            // edMeterInstallationPoint
            // 
            this.edMeterInstallationPoint.Location = new System.Drawing.Point(6, 19);
            this.edMeterInstallationPoint.Multiline = true;
            this.edMeterInstallationPoint.Name = "edMeterInstallationPoint";
            this.edMeterInstallationPoint.Size = new System.Drawing.Size(330, 56);
            this.edMeterInstallationPoint.TabIndex = 0;
            // 
            // gbMeterTime
            // 
            this.gbMeterTime.BackColor = System.Drawing.Color.Transparent;
            this.gbMeterTime.Controls.Add(this.edDiffTime);
            this.gbMeterTime.Controls.Add(this.edMeterTime);
            this.gbMeterTime.Controls.Add(this.gbIzodromOE);
            this.gbMeterTime.Controls.Add(this.btSyncMeterTime);
            this.gbMeterTime.Controls.Add(this.btSetMeterTime);
            this.gbMeterTime.Controls.Add(this.lMeterSetTime);
            this.gbMeterTime.Controls.Add(this.edSetTime);
            this.gbMeterTime.Controls.Add(this.btReadMeterTime);
            this.gbMeterTime.Controls.Add(this.lDiff);
            this.gbMeterTime.Controls.Add(this.lMeterTime);
            this.gbMeterTime.Enabled = false;
            this.gbMeterTime.ForeColor = System.Drawing.Color.Navy;
            this.gbMeterTime.Location = new System.Drawing.Point(12, 12);
            this.gbMeterTime.Name = "gbMeterTime";
            this.gbMeterTime.Size = new System.Drawing.Size(371, 79);
            this.gbMeterTime.TabIndex = 1;
            this.gbMeterTime.TabStop = false;
            this.gbMeterTime.Text = "Дата и время";
            // 
            // edDiffTime
            // 
            this.edDiffTime.AcceptsReturn = true;
            this.edDiffTime.Location = new System.Drawing.Point(140, 48);
            this.edDiffTime.Name = "edDiffTime";
            this.edDiffTime.ReadOnly = true;
            this.edDiffTime.Size = new System.Drawing.Size(62, 23);
            this.edDiffTime.TabIndex = 73;
            this.edDiffTime.TextChanged += new System.EventHandler(this.edDiffTime_TextChanged);
            // 
            // edMeterTime
            // 
            this.edMeterTime.Location = new System.Drawing.Point(140, 19);
            this.edMeterTime.Name = "edMeterTime";
            this.edMeterTime.ReadOnly = true;
            this.edMeterTime.Size = new System.Drawing.Size(122, 23);
            this.edMeterTime.TabIndex = 71;
            // 
            // gbIzodromOE
            // 
            this.gbIzodromOE.BackColor = System.Drawing.Color.Transparent;
            this.gbIzodromOE.Controls.Add(this.edP1);
            this.gbIzodromOE.Controls.Add(this.lP1);
            this.gbIzodromOE.Controls.Add(this.edP3);
            this.gbIzodromOE.Controls.Add(this.edP2);
            this.gbIzodromOE.Controls.Add(this.btSetIzoParam);
            this.gbIzodromOE.Controls.Add(this.btGetIzoParam);
            this.gbIzodromOE.Controls.Add(this.lP3);
            this.gbIzodromOE.Controls.Add(this.lP2);
            this.gbIzodromOE.Enabled = false;
            this.gbIzodromOE.ForeColor = System.Drawing.Color.Navy;
            this.gbIzodromOE.Location = new System.Drawing.Point(208, 1);
            this.gbIzodromOE.Name = "gbIzodromOE";
            this.gbIzodromOE.Size = new System.Drawing.Size(371, 84);
            this.gbIzodromOE.TabIndex = 68;
            this.gbIzodromOE.TabStop = false;
            this.gbIzodromOE.Text = "Izodrom OE";
            this.gbIzodromOE.Visible = false;
            // 
            // edP1
            // 
            this.edP1.Location = new System.Drawing.Point(173, 14);
            this.edP1.Name = "edP1";
            this.edP1.Size = new System.Drawing.Size(89, 23);
            this.edP1.TabIndex = 75;
            this.edP1.TextChanged += new System.EventHandler(this.edPx_TextChanged);
            // 
            // lP1
            // 
            this.lP1.Location = new System.Drawing.Point(6, 14);
            this.lP1.Name = "lP1";
            this.lP1.Size = new System.Drawing.Size(98, 20);
            this.lP1.TabIndex = 74;
            this.lP1.Values.Text = "Плотность газа:";
            // 
            // edP3
            // 
            this.edP3.Location = new System.Drawing.Point(173, 62);
            this.edP3.Name = "edP3";
            this.edP3.Size = new System.Drawing.Size(89, 23);
            this.edP3.TabIndex = 73;
            this.edP3.TextChanged += new System.EventHandler(this.edPx_TextChanged);
            // 
            // edP2
            // 
            this.edP2.Location = new System.Drawing.Point(173, 38);
            this.edP2.Name = "edP2";
            this.edP2.Size = new System.Drawing.Size(89, 23);
            this.edP2.TabIndex = 71;
            this.edP2.TextChanged += new System.EventHandler(this.edPx_TextChanged);
            // 
            // btSetIzoParam
            // 
            this.btSetIzoParam.Enabled = false;
            this.btSetIzoParam.Location = new System.Drawing.Point(269, 57);
            this.btSetIzoParam.Name = "btSetIzoParam";
            this.btSetIzoParam.Size = new System.Drawing.Size(96, 25);
            this.btSetIzoParam.TabIndex = 70;
            this.btSetIzoParam.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btSetIzoParam.Values.Text = "Установить";
            this.btSetIzoParam.Click += new System.EventHandler(this.btSetIzoParam_Click);
            // 
            // btGetIzoParam
            // 
            this.btGetIzoParam.Location = new System.Drawing.Point(269, 14);
            this.btGetIzoParam.Name = "btGetIzoParam";
            this.btGetIzoParam.Size = new System.Drawing.Size(96, 25);
            this.btGetIzoParam.TabIndex = 66;
            this.btGetIzoParam.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btGetIzoParam.Values.Text = "Прочитать";
            this.btGetIzoParam.Click += new System.EventHandler(this.btGetIzoParam_Click);
            // 
            // lP3
            // 
            this.lP3.Location = new System.Drawing.Point(6, 62);
            this.lP3.Name = "lP3";
            this.lP3.Size = new System.Drawing.Size(145, 20);
            this.lP3.TabIndex = 72;
            this.lP3.Values.Text = "Мол. конц-ия азота (%):";
            // 
            // lP2
            // 
            this.lP2.Location = new System.Drawing.Point(6, 38);
            this.lP2.Name = "lP2";
            this.lP2.Size = new System.Drawing.Size(161, 20);
            this.lP2.TabIndex = 65;
            this.lP2.Values.Text = "Мол. конц-ия угл. газа (%):";
            // 
            // btSyncMeterTime
            // 
            this.btSyncMeterTime.Enabled = false;
            this.btSyncMeterTime.Location = new System.Drawing.Point(209, 45);
            this.btSyncMeterTime.Name = "btSyncMeterTime";
            this.btSyncMeterTime.Size = new System.Drawing.Size(156, 25);
            this.btSyncMeterTime.TabIndex = 70;
            this.btSyncMeterTime.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btSyncMeterTime.Values.Text = "Синхронизировать с ПК";
            this.btSyncMeterTime.Click += new System.EventHandler(this.btSyncMeterTime_Click);
            // 
            // btSetMeterTime
            // 
            this.btSetMeterTime.Location = new System.Drawing.Point(232, 76);
            this.btSetMeterTime.Name = "btSetMeterTime";
            this.btSetMeterTime.Size = new System.Drawing.Size(133, 25);
            this.btSetMeterTime.TabIndex = 69;
            this.btSetMeterTime.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btSetMeterTime.Values.Text = "Установить время";
            this.btSetMeterTime.Visible = false;
            // 
            // lMeterSetTime
            // 
            this.lMeterSetTime.Location = new System.Drawing.Point(6, 81);
            this.lMeterSetTime.Name = "lMeterSetTime";
            this.lMeterSetTime.Size = new System.Drawing.Size(130, 20);
            this.lMeterSetTime.TabIndex = 68;
            this.lMeterSetTime.Values.Text = "Время для установки";
            this.lMeterSetTime.Visible = false;
            // 
            // edSetTime
            // 
            this.edSetTime.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.edSetTime.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.edSetTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edSetTime.Location = new System.Drawing.Point(83, 81);
            this.edSetTime.Name = "edSetTime";
            this.edSetTime.Size = new System.Drawing.Size(134, 21);
            this.edSetTime.TabIndex = 67;
            this.edSetTime.Visible = false;
            // 
            // btReadMeterTime
            // 
            this.btReadMeterTime.Location = new System.Drawing.Point(269, 16);
            this.btReadMeterTime.Name = "btReadMeterTime";
            this.btReadMeterTime.Size = new System.Drawing.Size(96, 25);
            this.btReadMeterTime.TabIndex = 66;
            this.btReadMeterTime.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
            this.btReadMeterTime.Values.Text = "Прочитать";
            this.btReadMeterTime.Click += new System.EventHandler(this.btReadMeterTime_Click);
            // 
            // lDiff
            // 
            this.lDiff.Location = new System.Drawing.Point(6, 48);
            this.lDiff.Name = "lDiff";
            this.lDiff.Size = new System.Drawing.Size(88, 20);
            this.lDiff.TabIndex = 72;
            this.lDiff.Values.Text = "Разница с ПК:";
            // 
            // lMeterTime
            // 
            this.lMeterTime.Location = new System.Drawing.Point(6, 19);
            this.lMeterTime.Name = "lMeterTime";
            this.lMeterTime.Size = new System.Drawing.Size(103, 20);
            this.lMeterTime.TabIndex = 65;
            this.lMeterTime.Values.Text = "Время счетчика:";
            // 
            // timerM
            // 
            this.timerM.Interval = 1000;
            this.timerM.Tick += new System.EventHandler(this.timerM_Tick);
            // 
            // ManageDeviceF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1057, 588);
            this.Controls.Add(this.wpan);
            this.Name = "ManageDeviceF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ManageDeviceF";
            this.Load += new System.EventHandler(this.ManageDeviceF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wpan)).EndInit();
            this.wpan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel1)).EndInit();
            this.split1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel2)).EndInit();
            this.split1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
            this.split1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder.Panel)).EndInit();
            this.hgrFinder.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder)).EndInit();
            this.hgrFinder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel17)).EndInit();
            this.kryptonPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).EndInit();
            this.kryptonPanel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).EndInit();
            this.kryptonPanel19.ResumeLayout(false);
            this.kryptonPanel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource.Panel)).EndInit();
            this.hgrResource.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource)).EndInit();
            this.hgrResource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).EndInit();
            this.kryptonPanel21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbResource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel11)).EndInit();
            this.kryptonPanel11.ResumeLayout(false);
            this.gbFiders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grMeters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPan)).EndInit();
            this.mPan.ResumeLayout(false);
            this.mPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPorts)).EndInit();
            this.gbMeterRelayState.ResumeLayout(false);
            this.gbMeterRelayState.PerformLayout();
            this.gbMeterInstallationPoint.ResumeLayout(false);
            this.gbMeterInstallationPoint.PerformLayout();
            this.gbMeterTime.ResumeLayout(false);
            this.gbMeterTime.PerformLayout();
            this.gbIzodromOE.ResumeLayout(false);
            this.gbIzodromOE.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel wpan;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer split1;
        private TreeControl Tree;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel mPan;
        private System.Windows.Forms.GroupBox gbMeterRelayState;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSetMeterRelayState;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btReadMeterRelayState;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lMeterRelayState;
        private System.Windows.Forms.GroupBox gbMeterInstallationPoint;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSetMeterInstallationPoint;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btReadMeterInstallationPoint;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edMeterInstallationPoint;
        private System.Windows.Forms.GroupBox gbMeterTime;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edMeterTime;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSyncMeterTime;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSetMeterTime;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lMeterSetTime;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker edSetTime;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btReadMeterTime;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lMeterTime;
        private System.Windows.Forms.GroupBox gbFiders;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grMeters;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPorts;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPorts;
        private System.Windows.Forms.Label edMeterRelayState;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edDiffTime;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDiff;
        private System.Windows.Forms.Timer timerM;
        private System.Windows.Forms.DataGridViewTextBoxColumn idFiders;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameFiders;
        private System.Windows.Forms.DataGridViewTextBoxColumn fPath;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFinder;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnShowFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel17;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel18;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnFind;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel19;
        public ComponentFactory.Krypton.Toolkit.KryptonTextBox txtFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrResource;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnShowResource;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel21;
        public ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbResource;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel11;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnResource;
        private System.Windows.Forms.GroupBox gbIzodromOE;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edP1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lP1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edP3;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edP2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSetIzoParam;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btGetIzoParam;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lP3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lP2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTimeout;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edTimeout;
    }
}
