namespace ARM
{
    partial class addGroupFider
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addGroupFider));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel19 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabControl = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabPageFiders = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPanel4 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.Tree = new TreeControl();
            this.tabPageGroups = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPanel5 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.TreeGroups = new System.Windows.Forms.TreeView();
            this.split = new System.Windows.Forms.Splitter();
            this.paramFilter = new ARM.Common.ParamFilter();
            this.hgrFidersSelect = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.trfFinder = new ARM.Common.TreeFinder();
            this.sortBtn = new ARM.Common.SortButton();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panDrSign = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.loss_mode = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.rbloss3 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbloss2 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbloss1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.veldavoField = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.rbVeldavoOut = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbVeldavoIn = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.cbTypeCalc = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.hrgDr = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.cbDirect = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.rbA_m = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbR_m = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbR_p = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbA_p = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.hgrSign = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.rbM = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbP = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).BeginInit();
            this.kryptonPanel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPageFiders)).BeginInit();
            this.tabPageFiders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPageGroups)).BeginInit();
            this.tabPageGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).BeginInit();
            this.kryptonPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect.Panel)).BeginInit();
            this.hgrFidersSelect.Panel.SuspendLayout();
            this.hgrFidersSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDrSign)).BeginInit();
            this.panDrSign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loss_mode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loss_mode.Panel)).BeginInit();
            this.loss_mode.Panel.SuspendLayout();
            this.loss_mode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.veldavoField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.veldavoField.Panel)).BeginInit();
            this.veldavoField.Panel.SuspendLayout();
            this.veldavoField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hrgDr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hrgDr.Panel)).BeginInit();
            this.hrgDr.Panel.SuspendLayout();
            this.hrgDr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDirect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrSign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrSign.Panel)).BeginInit();
            this.hgrSign.Panel.SuspendLayout();
            this.hgrSign.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonPanel19);
            this.kryptonPanel1.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel1.Controls.Add(this.panDrSign);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)55;
            this.kryptonPanel1.Size = new System.Drawing.Size(567, 501);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // kryptonPanel19
            // 
            this.kryptonPanel19.Controls.Add(this.tabControl);
            this.kryptonPanel19.Controls.Add(this.split);
            this.kryptonPanel19.Controls.Add(this.paramFilter);
            this.kryptonPanel19.Controls.Add(this.hgrFidersSelect);
            this.kryptonPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel19.Location = new System.Drawing.Point(0, 93);
            this.kryptonPanel19.Name = "kryptonPanel19";
            this.kryptonPanel19.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
            this.kryptonPanel19.Size = new System.Drawing.Size(567, 367);
            this.kryptonPanel19.TabIndex = 18;
            // 
            // tabControl
            // 
            this.tabControl.AllowPageReorder = false;
            this.tabControl.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabControl.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 51);
            this.tabControl.Name = "tabControl";
            this.tabControl.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabPageFiders,
            this.tabPageGroups});
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(567, 316);
            this.tabControl.TabIndex = 39;
            this.tabControl.SelectedPageChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageFiders
            // 
            this.tabPageFiders.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPageFiders.Controls.Add(this.kryptonPanel4);
            this.tabPageFiders.Flags = 65534;
            this.tabPageFiders.LastVisibleSet = true;
            this.tabPageFiders.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPageFiders.Name = "tabPageFiders";
            this.tabPageFiders.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFiders.Size = new System.Drawing.Size(565, 289);
            this.tabPageFiders.Text = "Точки учета";
            this.tabPageFiders.ToolTipTitle = "Page ToolTip";
            this.tabPageFiders.UniqueName = "F891EA6B376540ABABA70B362F6E9BF2";
            // 
            // kryptonPanel4
            // 
            this.kryptonPanel4.Controls.Add(this.Tree);
            this.kryptonPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel4.Location = new System.Drawing.Point(3, 3);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Size = new System.Drawing.Size(559, 283);
            this.kryptonPanel4.TabIndex = 0;
            // 
            // Tree
            // 
            this.Tree.AllowNodeDragDrop = false;
            this.Tree.BackColor = System.Drawing.Color.Transparent;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.FilterNodes = null;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.NodeHintText = "";
            this.Tree.OnFilterMode = false;
            this.Tree.SelectedNode = null;
            this.Tree.SelectType = TreeControl.eSelectType.None;
            this.Tree.ShowFilter = false;
            this.Tree.Size = new System.Drawing.Size(559, 283);
            this.Tree.sortBtn = null;
            this.Tree.TabIndex = 48;
            this.Tree.TreeDM = null;
            this.Tree.Type = TreeControl.eTreeType.FiderSelect;
            this.Tree.UseMultiSelect = false;
            // 
            // tabPageGroups
            // 
            this.tabPageGroups.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPageGroups.Controls.Add(this.kryptonPanel5);
            this.tabPageGroups.Flags = 65534;
            this.tabPageGroups.LastVisibleSet = true;
            this.tabPageGroups.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPageGroups.Name = "tabPageGroups";
            this.tabPageGroups.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGroups.Size = new System.Drawing.Size(376, 296);
            this.tabPageGroups.Text = "Группы";
            this.tabPageGroups.ToolTipTitle = "Page ToolTip";
            this.tabPageGroups.UniqueName = "7344B4B6F1544A82A68B51C878CFE1ED";
            // 
            // kryptonPanel5
            // 
            this.kryptonPanel5.Controls.Add(this.TreeGroups);
            this.kryptonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel5.Location = new System.Drawing.Point(3, 3);
            this.kryptonPanel5.Name = "kryptonPanel5";
            this.kryptonPanel5.Size = new System.Drawing.Size(370, 290);
            this.kryptonPanel5.TabIndex = 1;
            // 
            // TreeGroups
            // 
            this.TreeGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeGroups.HideSelection = false;
            this.TreeGroups.Indent = 27;
            this.TreeGroups.Location = new System.Drawing.Point(0, 0);
            this.TreeGroups.Name = "TreeGroups";
            this.TreeGroups.Size = new System.Drawing.Size(370, 290);
            this.TreeGroups.TabIndex = 10;
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Top;
            this.split.Location = new System.Drawing.Point(0, 49);
            this.split.Name = "split";
            this.split.Size = new System.Drawing.Size(567, 2);
            this.split.TabIndex = 48;
            this.split.TabStop = false;
            // 
            // paramFilter
            // 
            this.paramFilter.BackColor = System.Drawing.Color.Transparent;
            this.paramFilter.Collapsed = true;
            this.paramFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramFilter.Location = new System.Drawing.Point(0, 25);
            this.paramFilter.Name = "paramFilter";
            this.paramFilter.ShowSortButton = true;
            this.paramFilter.Size = new System.Drawing.Size(567, 24);
            this.paramFilter.TabIndex = 47;
            // 
            // hgrFidersSelect
            // 
            this.hgrFidersSelect.AutoSize = true;
            this.hgrFidersSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.hgrFidersSelect.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)55;
            this.hgrFidersSelect.HeaderVisiblePrimary = false;
            this.hgrFidersSelect.HeaderVisibleSecondary = false;
            this.hgrFidersSelect.Location = new System.Drawing.Point(0, 0);
            this.hgrFidersSelect.Margin = new System.Windows.Forms.Padding(0);
            this.hgrFidersSelect.Name = "hgrFidersSelect";
            // 
            // hgrFidersSelect.Panel
            // 
            this.hgrFidersSelect.Panel.Controls.Add(this.trfFinder);
            this.hgrFidersSelect.Panel.Controls.Add(this.sortBtn);
            this.hgrFidersSelect.Size = new System.Drawing.Size(567, 25);
            this.hgrFidersSelect.TabIndex = 38;
            this.hgrFidersSelect.ValuesPrimary.Heading = " ";
            this.hgrFidersSelect.ValuesSecondary.Heading = " ";
            // 
            // trfFinder
            // 
            this.trfFinder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trfFinder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfFinder.Collapsed = true;
            this.trfFinder.Location = new System.Drawing.Point(-1, -1);
            this.trfFinder.Name = "trfFinder";
            this.trfFinder.Size = new System.Drawing.Size(541, 23);
            this.trfFinder.TabIndex = 31;
            this.trfFinder.Tree = null;
            // 
            // sortBtn
            // 
            this.sortBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sortBtn.Location = new System.Drawing.Point(540, 0);
            this.sortBtn.Margin = new System.Windows.Forms.Padding(0);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.Size = new System.Drawing.Size(26, 22);
            this.sortBtn.SortOrder = Common.TreeSortOrder.Number;
            this.sortBtn.TabIndex = 30;
            this.sortBtn.BtnSortClickEvent += new System.EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.btOK);
            this.kryptonPanel3.Controls.Add(this.btCancel);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 460);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
            this.kryptonPanel3.Size = new System.Drawing.Size(567, 41);
            this.kryptonPanel3.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(328, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(99, 25);
            this.btOK.TabIndex = 2;
            this.btOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btOK.Values.Image")));
            this.btOK.Values.Text = "Добавить";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(456, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(99, 25);
            this.btCancel.TabIndex = 1;
            this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
            this.btCancel.Values.Text = "Отмена";
            this.btCancel.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panDrSign
            // 
            this.panDrSign.Controls.Add(this.loss_mode);
            this.panDrSign.Controls.Add(this.veldavoField);
            this.panDrSign.Controls.Add(this.cbTypeCalc);
            this.panDrSign.Controls.Add(this.hrgDr);
            this.panDrSign.Controls.Add(this.hgrSign);
            this.panDrSign.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDrSign.Location = new System.Drawing.Point(0, 0);
            this.panDrSign.Name = "panDrSign";
            this.panDrSign.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
            this.panDrSign.Size = new System.Drawing.Size(567, 93);
            this.panDrSign.TabIndex = 0;
            // 
            // loss_mode
            // 
            this.loss_mode.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)2;
            this.loss_mode.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.loss_mode.HeaderVisibleSecondary = false;
            this.loss_mode.Location = new System.Drawing.Point(387, 6);
            this.loss_mode.Name = "loss_mode";
            // 
            // loss_mode.Panel
            // 
            this.loss_mode.Panel.Controls.Add(this.rbloss3);
            this.loss_mode.Panel.Controls.Add(this.rbloss2);
            this.loss_mode.Panel.Controls.Add(this.rbloss1);
            this.loss_mode.Size = new System.Drawing.Size(168, 83);
            this.loss_mode.TabIndex = 11;
            this.loss_mode.ValuesPrimary.Heading = "Втрати";
            this.loss_mode.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("loss_mode.ValuesPrimary.Image")));
            // 
            // rbloss3
            // 
            this.rbloss3.Location = new System.Drawing.Point(12, 39);
            this.rbloss3.Name = "rbloss3";
            this.rbloss3.Size = new System.Drawing.Size(154, 20);
            this.rbloss3.TabIndex = 2;
            this.rbloss3.Values.Text = "Споживання з втратою";
            // 
            // rbloss2
            // 
            this.rbloss2.Location = new System.Drawing.Point(12, 21);
            this.rbloss2.Name = "rbloss2";
            this.rbloss2.Size = new System.Drawing.Size(60, 20);
            this.rbloss2.TabIndex = 1;
            this.rbloss2.Values.Text = "Втрата";
            // 
            // rbloss1
            // 
            this.rbloss1.Checked = true;
            this.rbloss1.Location = new System.Drawing.Point(12, 3);
            this.rbloss1.Name = "rbloss1";
            this.rbloss1.Size = new System.Drawing.Size(94, 20);
            this.rbloss1.TabIndex = 0;
            this.rbloss1.Values.Text = "Споживання";
            // 
            // veldavoField
            // 
            this.veldavoField.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)2;
            this.veldavoField.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.veldavoField.HeaderVisibleSecondary = false;
            this.veldavoField.Location = new System.Drawing.Point(275, 6);
            this.veldavoField.Name = "veldavoField";
            // 
            // veldavoField.Panel
            // 
            this.veldavoField.Panel.Controls.Add(this.rbVeldavoOut);
            this.veldavoField.Panel.Controls.Add(this.rbVeldavoIn);
            this.veldavoField.Size = new System.Drawing.Size(106, 75);
            this.veldavoField.TabIndex = 10;
            this.veldavoField.ValuesPrimary.Heading = "Напрямок 2";
            this.veldavoField.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("veldavoField.ValuesPrimary.Image")));
            // 
            // rbVeldavoOut
            // 
            this.rbVeldavoOut.Location = new System.Drawing.Point(12, 28);
            this.rbVeldavoOut.Name = "rbVeldavoOut";
            this.rbVeldavoOut.Size = new System.Drawing.Size(66, 20);
            this.rbVeldavoOut.TabIndex = 1;
            this.rbVeldavoOut.Values.Text = "Віддача";
            // 
            // rbVeldavoIn
            // 
            this.rbVeldavoIn.Checked = true;
            this.rbVeldavoIn.Location = new System.Drawing.Point(12, 3);
            this.rbVeldavoIn.Name = "rbVeldavoIn";
            this.rbVeldavoIn.Size = new System.Drawing.Size(69, 20);
            this.rbVeldavoIn.TabIndex = 0;
            this.rbVeldavoIn.Values.Text = "Прийом";
            // 
            // cbTypeCalc
            // 
            this.cbTypeCalc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeCalc.DropDownWidth = 177;
            this.cbTypeCalc.Location = new System.Drawing.Point(9, 6);
            this.cbTypeCalc.Name = "cbTypeCalc";
            this.cbTypeCalc.Size = new System.Drawing.Size(177, 21);
            this.cbTypeCalc.TabIndex = 7;
            // 
            // hrgDr
            // 
            this.hrgDr.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)2;
            this.hrgDr.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.hrgDr.HeaderVisibleSecondary = false;
            this.hrgDr.Location = new System.Drawing.Point(9, 31);
            this.hrgDr.Name = "hrgDr";
            // 
            // hrgDr.Panel
            // 
            this.hrgDr.Panel.Controls.Add(this.cbDirect);
            this.hrgDr.Panel.Controls.Add(this.rbA_m);
            this.hrgDr.Panel.Controls.Add(this.rbR_m);
            this.hrgDr.Panel.Controls.Add(this.rbR_p);
            this.hrgDr.Panel.Controls.Add(this.rbA_p);
            this.hrgDr.Size = new System.Drawing.Size(177, 49);
            this.hrgDr.TabIndex = 6;
            this.hrgDr.ValuesPrimary.Heading = "Направление";
            this.hrgDr.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hrgDr.ValuesPrimary.Image")));
            // 
            // cbDirect
            // 
            this.cbDirect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirect.DropDownWidth = 57;
            this.cbDirect.Location = new System.Drawing.Point(5, 3);
            this.cbDirect.Name = "cbDirect";
            this.cbDirect.Size = new System.Drawing.Size(164, 21);
            this.cbDirect.TabIndex = 40;
            // 
            // rbA_m
            // 
            this.rbA_m.Location = new System.Drawing.Point(48, 3);
            this.rbA_m.Name = "rbA_m";
            this.rbA_m.Size = new System.Drawing.Size(35, 20);
            this.rbA_m.TabIndex = 3;
            this.rbA_m.Values.Text = "A-";
            // 
            // rbR_m
            // 
            this.rbR_m.Location = new System.Drawing.Point(133, 3);
            this.rbR_m.Name = "rbR_m";
            this.rbR_m.Size = new System.Drawing.Size(35, 20);
            this.rbR_m.TabIndex = 2;
            this.rbR_m.Values.Text = "R-";
            // 
            // rbR_p
            // 
            this.rbR_p.Location = new System.Drawing.Point(89, 3);
            this.rbR_p.Name = "rbR_p";
            this.rbR_p.Size = new System.Drawing.Size(38, 20);
            this.rbR_p.TabIndex = 1;
            this.rbR_p.Values.Text = "R+";
            // 
            // rbA_p
            // 
            this.rbA_p.Checked = true;
            this.rbA_p.Location = new System.Drawing.Point(3, 3);
            this.rbA_p.Name = "rbA_p";
            this.rbA_p.Size = new System.Drawing.Size(39, 20);
            this.rbA_p.TabIndex = 0;
            this.rbA_p.Values.Text = "A+";
            // 
            // hgrSign
            // 
            this.hgrSign.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)2;
            this.hgrSign.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.hgrSign.HeaderVisibleSecondary = false;
            this.hgrSign.Location = new System.Drawing.Point(192, 6);
            this.hgrSign.Name = "hgrSign";
            // 
            // hgrSign.Panel
            // 
            this.hgrSign.Panel.Controls.Add(this.rbM);
            this.hgrSign.Panel.Controls.Add(this.rbP);
            this.hgrSign.Size = new System.Drawing.Size(77, 75);
            this.hgrSign.TabIndex = 5;
            this.hgrSign.ValuesPrimary.Heading = "Знак";
            this.hgrSign.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrSign.ValuesPrimary.Image")));
            // 
            // rbM
            // 
            this.rbM.Location = new System.Drawing.Point(12, 28);
            this.rbM.Name = "rbM";
            this.rbM.Size = new System.Drawing.Size(37, 20);
            this.rbM.TabIndex = 1;
            this.rbM.Values.Text = "\"-\"";
            // 
            // rbP
            // 
            this.rbP.Checked = true;
            this.rbP.Location = new System.Drawing.Point(12, 3);
            this.rbP.Name = "rbP";
            this.rbP.Size = new System.Drawing.Size(41, 20);
            this.rbP.TabIndex = 0;
            this.rbP.Values.Text = "\"+\"";
            // 
            // addGroupFider
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(567, 501);
            this.Controls.Add(this.kryptonPanel1);
            this.Icon = global::ARM.Properties.Resources.ConfIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "addGroupFider";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Добавление элементов в группу";
            this.Load += new System.EventHandler(this.addGroupFider_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).EndInit();
            this.kryptonPanel19.ResumeLayout(false);
            this.kryptonPanel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPageFiders)).EndInit();
            this.tabPageFiders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPageGroups)).EndInit();
            this.tabPageGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).EndInit();
            this.kryptonPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect.Panel)).EndInit();
            this.hgrFidersSelect.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect)).EndInit();
            this.hgrFidersSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDrSign)).EndInit();
            this.panDrSign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loss_mode.Panel)).EndInit();
            this.loss_mode.Panel.ResumeLayout(false);
            this.loss_mode.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loss_mode)).EndInit();
            this.loss_mode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.veldavoField.Panel)).EndInit();
            this.veldavoField.Panel.ResumeLayout(false);
            this.veldavoField.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.veldavoField)).EndInit();
            this.veldavoField.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hrgDr.Panel)).EndInit();
            this.hrgDr.Panel.ResumeLayout(false);
            this.hrgDr.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hrgDr)).EndInit();
            this.hrgDr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbDirect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrSign.Panel)).EndInit();
            this.hgrSign.Panel.ResumeLayout(false);
            this.hgrSign.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrSign)).EndInit();
            this.hgrSign.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDrSign;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hrgDr;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbR_m;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbR_p;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbA_p;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrSign;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbP;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbM;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbA_m;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTypeCalc;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel19;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFidersSelect;
        private ARM.Common.TreeFinder trfFinder;
        private ARM.Common.SortButton sortBtn;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tabControl;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPageFiders;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPageGroups;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel5;
        private System.Windows.Forms.TreeView TreeGroups;
        public TreeControl Tree;
        private System.Windows.Forms.Splitter split;
        private ARM.Common.ParamFilter paramFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup loss_mode;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbloss3;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbloss2;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbloss1;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup veldavoField;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbVeldavoOut;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbVeldavoIn;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbDirect;
    }
}
