using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using MWControls;
using ZedGraph;

namespace ARM
{
    partial class ViewForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewForm));
            this.split1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.TCTree = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabTreeFider = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.Tree = new ARM.TreeControl();
            this.tabListSelect = new ARM.Common.TabListSelect();
            this.trfFiders = new ARM.Common.TreeFinder();
            this.ClassSelect = new ARM.Common.ConsClassSelect();
            this.nodeType = new ARM.Common.NodeTypeSelect();
            this.HGFilter = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.BTShowFilter = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel6 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel7 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btDelFilter = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btEditFilter = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btAddFilter = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.schemeSelect = new ARM.Common.SchemeSelect();
            this.resSelect = new ARM.Common.ResSelect();
            this.HGToolFider = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panFilters = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnSelTabList = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnSelectLeaf = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.sortBtn = new ARM.Common.SortButton();
            this.BtFilter = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.BtFinde = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.BtTree = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.BtRes = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.tabTreeGroup = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.TreeGroup = new MWControls.MWTreeView();
            this.trfGroups = new ARM.Common.TreeFinder();
            this.HGToolGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel5 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.BtShowGroupFinde = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.TC = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabConsumption = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabDailyGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabMeterage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabQuality = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabEventJournal = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabUpTime = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabReports = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabQuality_heat = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mnNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddToScheme = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRR = new System.Windows.Forms.ToolStripMenuItem();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
            this.split1.Panel1.SuspendLayout();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCTree)).BeginInit();
            this.TCTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeFider)).BeginInit();
            this.tabTreeFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGFilter)).BeginInit();
            this.HGFilter.Panel.SuspendLayout();
            this.HGFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel6)).BeginInit();
            this.kryptonPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).BeginInit();
            this.kryptonPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).BeginInit();
            this.HGToolFider.Panel.SuspendLayout();
            this.HGToolFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFilters)).BeginInit();
            this.panFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeGroup)).BeginInit();
            this.tabTreeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolGroup)).BeginInit();
            this.HGToolGroup.Panel.SuspendLayout();
            this.HGToolGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).BeginInit();
            this.kryptonPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TC)).BeginInit();
            this.TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConsumption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDailyGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMeterage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEventJournal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabQuality_heat)).BeginInit();
            this.mnNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // split1
            // 
            this.split1.Cursor = System.Windows.Forms.Cursors.Default;
            this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split1.Location = new System.Drawing.Point(0, 0);
            this.split1.Margin = new System.Windows.Forms.Padding(0);
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.TCTree);
            this.split1.Panel1MinSize = 177;
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.TC);
            this.split1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.split1.Size = new System.Drawing.Size(1012, 537);
            this.split1.SplitterDistance = 239;
            this.split1.TabIndex = 3;
            // 
            // TCTree
            // 
            this.TCTree.AllowPageReorder = false;
            this.TCTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.TCTree.Bar.ItemMinimumSize = new System.Drawing.Size(10, 10);
            this.TCTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCTree.Location = new System.Drawing.Point(0, 0);
            this.TCTree.Margin = new System.Windows.Forms.Padding(0);
            this.TCTree.Name = "TCTree";
            this.TCTree.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabTreeFider,
            this.tabTreeGroup});
            this.TCTree.SelectedIndex = 0;
            this.TCTree.Size = new System.Drawing.Size(239, 537);
            this.TCTree.TabIndex = 1;
            this.TCTree.SelectedPageChanged += new System.EventHandler(this.TCTree_SelectedIndexChanged);
            // 
            // tabTreeFider
            // 
            this.tabTreeFider.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabTreeFider.Controls.Add(this.Tree);
            this.tabTreeFider.Controls.Add(this.tabListSelect);
            this.tabTreeFider.Controls.Add(this.trfFiders);
            this.tabTreeFider.Controls.Add(this.ClassSelect);
            this.tabTreeFider.Controls.Add(this.nodeType);
            this.tabTreeFider.Controls.Add(this.HGFilter);
            this.tabTreeFider.Controls.Add(this.schemeSelect);
            this.tabTreeFider.Controls.Add(this.resSelect);
            this.tabTreeFider.Controls.Add(this.HGToolFider);
            this.tabTreeFider.Flags = 65534;
            this.tabTreeFider.LastVisibleSet = true;
            this.tabTreeFider.Margin = new System.Windows.Forms.Padding(0);
            this.tabTreeFider.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabTreeFider.Name = "tabTreeFider";
            this.tabTreeFider.Size = new System.Drawing.Size(237, 510);
            this.tabTreeFider.Text = "Точки учета";
            this.tabTreeFider.ToolTipTitle = "Page ToolTip";
            this.tabTreeFider.UniqueName = "D60EF9E6C7F849A03F9693F280490AFA";
            // 
            // Tree
            // 
            this.Tree.AllowNodeDragDrop = false;
            this.Tree.BackColor = System.Drawing.Color.Transparent;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.FilterNodes = null;
            this.Tree.Location = new System.Drawing.Point(0, 367);
            this.Tree.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Tree.Name = "Tree";
            this.Tree.NodeHintText = "";
            this.Tree.OnFilterMode = false;
            this.Tree.SelectedNode = null;
            this.Tree.SelectType = ARM.TreeControl.eSelectType.None;
            this.Tree.ShowFilter = false;
            this.Tree.Size = new System.Drawing.Size(237, 143);
            this.Tree.sortBtn = null;
            this.Tree.TabIndex = 41;
            this.Tree.TreeDM = null;
            this.Tree.Type = ARM.TreeControl.eTreeType.ConfTree;
            this.Tree.UseMultiSelect = false;
            this.Tree.AfterSelect += new System.EventHandler(this.Tree_AfterSelect);
            // 
            // tabListSelect
            // 
            this.tabListSelect.Collapsed = false;
            this.tabListSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabListSelect.Location = new System.Drawing.Point(0, 315);
            this.tabListSelect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabListSelect.Name = "tabListSelect";
            this.tabListSelect.SelectedValue = 0;
            this.tabListSelect.Size = new System.Drawing.Size(237, 52);
            this.tabListSelect.TabIndex = 40;
            this.tabListSelect.Visible = false;
            this.tabListSelect.CbbChangeIndexEvent += new System.EventHandler(this.tabListSelect_CbbChangeIndexEvent);
            // 
            // trfFiders
            // 
            this.trfFiders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfFiders.Collapsed = true;
            this.trfFiders.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfFiders.Location = new System.Drawing.Point(0, 292);
            this.trfFiders.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.trfFiders.Name = "trfFiders";
            this.trfFiders.Size = new System.Drawing.Size(237, 23);
            this.trfFiders.TabIndex = 38;
            this.trfFiders.Tree = null;
            // 
            // ClassSelect
            // 
            this.ClassSelect.Collapsed = false;
            this.ClassSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.ClassSelect.Location = new System.Drawing.Point(0, 239);
            this.ClassSelect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ClassSelect.Name = "ClassSelect";
            this.ClassSelect.SelectedValue = "";
            this.ClassSelect.Size = new System.Drawing.Size(237, 53);
            this.ClassSelect.TabIndex = 4;
            this.ClassSelect.Visible = false;
            this.ClassSelect.CbbChangeIndexEvent += new System.EventHandler(this.ClassSelect_CbbChangeIndexEvent);
            // 
            // nodeType
            // 
            this.nodeType.Collapsed = false;
            this.nodeType.Dock = System.Windows.Forms.DockStyle.Top;
            this.nodeType.Location = new System.Drawing.Point(0, 187);
            this.nodeType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nodeType.Name = "nodeType";
            this.nodeType.SelectedValue = "";
            this.nodeType.Size = new System.Drawing.Size(237, 52);
            this.nodeType.TabIndex = 35;
            this.nodeType.CbbChangeIndexEvent += new System.EventHandler(this.nodeType_CbbChangeIndexEvent);
            // 
            // HGFilter
            // 
            this.HGFilter.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.BTShowFilter});
            this.HGFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGFilter.HeaderVisibleSecondary = false;
            this.HGFilter.Location = new System.Drawing.Point(0, 135);
            this.HGFilter.Name = "HGFilter";
            // 
            // HGFilter.Panel
            // 
            this.HGFilter.Panel.Controls.Add(this.kryptonPanel6);
            this.HGFilter.Size = new System.Drawing.Size(237, 52);
            this.HGFilter.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGFilter.TabIndex = 34;
            this.HGFilter.ValuesPrimary.Heading = "Фильтр";
            this.HGFilter.ValuesPrimary.Image = global::ARM.Properties.Resources.filter;
            // 
            // BTShowFilter
            // 
            this.BTShowFilter.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.BTShowFilter.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.BTShowFilter.Click += new System.EventHandler(this.BTShowFilter_Click);
            // 
            // kryptonPanel6
            // 
            this.kryptonPanel6.Controls.Add(this.kryptonPanel7);
            this.kryptonPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel6.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel6.Name = "kryptonPanel6";
            this.kryptonPanel6.Size = new System.Drawing.Size(235, 28);
            this.kryptonPanel6.TabIndex = 0;
            // 
            // kryptonPanel7
            // 
            this.kryptonPanel7.Controls.Add(this.btDelFilter);
            this.kryptonPanel7.Controls.Add(this.btEditFilter);
            this.kryptonPanel7.Controls.Add(this.btAddFilter);
            this.kryptonPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel7.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel7.Name = "kryptonPanel7";
            this.kryptonPanel7.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.kryptonPanel7.Size = new System.Drawing.Size(235, 28);
            this.kryptonPanel7.TabIndex = 32;
            // 
            // btDelFilter
            // 
            this.btDelFilter.Location = new System.Drawing.Point(71, 2);
            this.btDelFilter.Name = "btDelFilter";
            this.btDelFilter.Size = new System.Drawing.Size(28, 25);
            this.btDelFilter.TabIndex = 2;
            this.btDelFilter.Values.Image = global::ARM.Properties.Resources.filter_del;
            this.btDelFilter.Values.Text = "";
            this.btDelFilter.Click += new System.EventHandler(this.btDelFilter_Click);
            // 
            // btEditFilter
            // 
            this.btEditFilter.Location = new System.Drawing.Point(38, 2);
            this.btEditFilter.Name = "btEditFilter";
            this.btEditFilter.Size = new System.Drawing.Size(28, 25);
            this.btEditFilter.TabIndex = 1;
            this.btEditFilter.Values.Image = global::ARM.Properties.Resources.filter_edit;
            this.btEditFilter.Values.Text = "";
            this.btEditFilter.Click += new System.EventHandler(this.btEditFilter_Click);
            // 
            // btAddFilter
            // 
            this.btAddFilter.Location = new System.Drawing.Point(5, 2);
            this.btAddFilter.Name = "btAddFilter";
            this.btAddFilter.Size = new System.Drawing.Size(28, 25);
            this.btAddFilter.TabIndex = 0;
            this.btAddFilter.Values.Image = global::ARM.Properties.Resources.filter_add;
            this.btAddFilter.Values.Text = "";
            this.btAddFilter.Click += new System.EventHandler(this.btAddFilter_Click);
            // 
            // schemeSelect
            // 
            this.schemeSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.schemeSelect.Collapsed = false;
            this.schemeSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.schemeSelect.Location = new System.Drawing.Point(0, 83);
            this.schemeSelect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.schemeSelect.Name = "schemeSelect";
            this.schemeSelect.SelectedIndex = -1;
            this.schemeSelect.SelectedValue = 0;
            this.schemeSelect.Size = new System.Drawing.Size(237, 52);
            this.schemeSelect.TabIndex = 33;
            this.schemeSelect.CbbChangeIndexEvent += new System.EventHandler(this.schemeSelect_CbbChangeIndexEvent);
            // 
            // resSelect
            // 
            this.resSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resSelect.Collapsed = false;
            this.resSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.resSelect.Location = new System.Drawing.Point(0, 31);
            this.resSelect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.resSelect.Name = "resSelect";
            this.resSelect.SelectedValue = 0;
            this.resSelect.Size = new System.Drawing.Size(237, 52);
            this.resSelect.TabIndex = 32;
            this.resSelect.Visible = false;
            this.resSelect.CbbChangeIndexEvent += new System.EventHandler(this.resSelect_CbbChangeIndexEvent);
            // 
            // HGToolFider
            // 
            this.HGToolFider.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this.HGToolFider.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGToolFider.HeaderVisiblePrimary = false;
            this.HGToolFider.HeaderVisibleSecondary = false;
            this.HGToolFider.Location = new System.Drawing.Point(0, 0);
            this.HGToolFider.Name = "HGToolFider";
            // 
            // HGToolFider.Panel
            // 
            this.HGToolFider.Panel.Controls.Add(this.panFilters);
            this.HGToolFider.Size = new System.Drawing.Size(237, 31);
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGToolFider.TabIndex = 10;
            this.HGToolFider.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGToolFider.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // panFilters
            // 
            this.panFilters.Controls.Add(this.btnSelTabList);
            this.panFilters.Controls.Add(this.btnSelectLeaf);
            this.panFilters.Controls.Add(this.sortBtn);
            this.panFilters.Controls.Add(this.BtFilter);
            this.panFilters.Controls.Add(this.BtFinde);
            this.panFilters.Controls.Add(this.BtTree);
            this.panFilters.Controls.Add(this.BtRes);
            this.panFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFilters.Location = new System.Drawing.Point(0, 0);
            this.panFilters.Name = "panFilters";
            this.panFilters.Padding = new System.Windows.Forms.Padding(1, 2, 3, 2);
            this.panFilters.Size = new System.Drawing.Size(235, 29);
            this.panFilters.TabIndex = 0;
            // 
            // btnSelTabList
            // 
            this.btnSelTabList.Checked = true;
            this.btnSelTabList.Location = new System.Drawing.Point(172, 2);
            this.btnSelTabList.Name = "btnSelTabList";
            this.btnSelTabList.Size = new System.Drawing.Size(28, 25);
            this.btnSelTabList.TabIndex = 6;
            this.btnSelTabList.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnSelTabList.Values.Image")));
            this.btnSelTabList.Values.Text = " ";
            this.btnSelTabList.Visible = false;
            this.btnSelTabList.CheckedChanged += new System.EventHandler(this.btnSelTabList_CheckedChanged);
            // 
            // btnSelectLeaf
            // 
            this.btnSelectLeaf.Checked = true;
            this.btnSelectLeaf.Location = new System.Drawing.Point(138, 2);
            this.btnSelectLeaf.Name = "btnSelectLeaf";
            this.btnSelectLeaf.Size = new System.Drawing.Size(28, 25);
            this.btnSelectLeaf.TabIndex = 5;
            this.btnSelectLeaf.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectLeaf.Values.Image")));
            this.btnSelectLeaf.Values.Text = " ";
            this.btnSelectLeaf.Visible = false;
            this.btnSelectLeaf.CheckedChanged += new System.EventHandler(this.btnSelectLeaf_CheckedChanged);
            // 
            // sortBtn
            // 
            this.sortBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.sortBtn.Location = new System.Drawing.Point(204, 2);
            this.sortBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.SortOrder = ARM.Common.TreeSortOrder.Number;
            this.sortBtn.Size = new System.Drawing.Size(28, 25);
            this.sortBtn.TabIndex = 4;
            this.sortBtn.BtnSortClickEvent += new System.EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // BtFilter
            // 
            this.BtFilter.Checked = true;
            this.BtFilter.Location = new System.Drawing.Point(104, 2);
            this.BtFilter.Name = "BtFilter";
            this.BtFilter.Size = new System.Drawing.Size(28, 25);
            this.BtFilter.TabIndex = 3;
            this.BtFilter.Values.Image = global::ARM.Properties.Resources.filter;
            this.BtFilter.Values.Text = "";
            this.BtFilter.CheckedChanged += new System.EventHandler(this.BtFilter_CheckedChanged);
            // 
            // BtFinde
            // 
            this.BtFinde.Checked = true;
            this.BtFinde.Location = new System.Drawing.Point(71, 2);
            this.BtFinde.Name = "BtFinde";
            this.BtFinde.Size = new System.Drawing.Size(28, 25);
            this.BtFinde.TabIndex = 2;
            this.BtFinde.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtFinde.Values.Image")));
            this.BtFinde.Values.Text = "";
            this.BtFinde.CheckedChanged += new System.EventHandler(this.BtFinde_CheckedChanged);
            // 
            // BtTree
            // 
            this.BtTree.Checked = true;
            this.BtTree.Location = new System.Drawing.Point(38, 2);
            this.BtTree.Name = "BtTree";
            this.BtTree.Size = new System.Drawing.Size(28, 25);
            this.BtTree.TabIndex = 1;
            this.BtTree.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtTree.Values.Image")));
            this.BtTree.Values.Text = "";
            this.BtTree.CheckedChanged += new System.EventHandler(this.BtTree_CheckedChanged);
            // 
            // BtRes
            // 
            this.BtRes.Checked = true;
            this.BtRes.Location = new System.Drawing.Point(5, 2);
            this.BtRes.Name = "BtRes";
            this.BtRes.Size = new System.Drawing.Size(28, 25);
            this.BtRes.TabIndex = 0;
            this.BtRes.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtRes.Values.Image")));
            this.BtRes.Values.Text = "";
            this.BtRes.CheckedChanged += new System.EventHandler(this.BtRes_CheckedChanged);
            // 
            // tabTreeGroup
            // 
            this.tabTreeGroup.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabTreeGroup.Controls.Add(this.TreeGroup);
            this.tabTreeGroup.Controls.Add(this.trfGroups);
            this.tabTreeGroup.Controls.Add(this.HGToolGroup);
            this.tabTreeGroup.Flags = 65534;
            this.tabTreeGroup.LastVisibleSet = true;
            this.tabTreeGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tabTreeGroup.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabTreeGroup.Name = "tabTreeGroup";
            this.tabTreeGroup.Size = new System.Drawing.Size(232, 511);
            this.tabTreeGroup.Text = "Группы";
            this.tabTreeGroup.ToolTipTitle = "Page ToolTip";
            this.tabTreeGroup.UniqueName = "F80BA29F9A8B4FA7A7A6951DDB184AB4";
            // 
            // TreeGroup
            // 
            this.TreeGroup.AllowRubberbandSelect = false;
            this.TreeGroup.BackColor = System.Drawing.SystemColors.Info;
            this.TreeGroup.CheckedNodes = ((System.Collections.Hashtable)(resources.GetObject("TreeGroup.CheckedNodes")));
            this.TreeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeGroup.HideSelection = false;
            this.TreeGroup.Indent = 27;
            this.TreeGroup.ItemHeight = 24;
            this.TreeGroup.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.TreeGroup.Location = new System.Drawing.Point(0, 54);
            this.TreeGroup.Name = "TreeGroup";
            this.TreeGroup.SelNodes = ((System.Collections.Hashtable)(resources.GetObject("TreeGroup.SelNodes")));
            this.TreeGroup.Size = new System.Drawing.Size(232, 457);
            this.TreeGroup.TabIndex = 32;
            this.TreeGroup.AfterSelNodesChanged += new System.EventHandler(this.TreeGroup_AfterSelNodeChanged);
            this.TreeGroup.AfterSelNodeChanged += new System.EventHandler(this.TreeGroup_AfterSelNodeChanged);
            this.TreeGroup.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeGroup_BeforeSelect);
            this.TreeGroup.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeGroup_AfterSelect);
            // 
            // trfGroups
            // 
            this.trfGroups.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfGroups.Collapsed = true;
            this.trfGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfGroups.Location = new System.Drawing.Point(0, 31);
            this.trfGroups.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.trfGroups.Name = "trfGroups";
            this.trfGroups.Size = new System.Drawing.Size(232, 23);
            this.trfGroups.TabIndex = 31;
            this.trfGroups.Tree = this.TreeGroup;
            // 
            // HGToolGroup
            // 
            this.HGToolGroup.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup2});
            this.HGToolGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGToolGroup.HeaderVisiblePrimary = false;
            this.HGToolGroup.HeaderVisibleSecondary = false;
            this.HGToolGroup.Location = new System.Drawing.Point(0, 0);
            this.HGToolGroup.Name = "HGToolGroup";
            // 
            // HGToolGroup.Panel
            // 
            this.HGToolGroup.Panel.Controls.Add(this.kryptonPanel5);
            this.HGToolGroup.Size = new System.Drawing.Size(232, 31);
            this.HGToolGroup.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGToolGroup.TabIndex = 14;
            this.HGToolGroup.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGToolGroup.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup2
            // 
            this.buttonSpecHeaderGroup2.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup2.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel5
            // 
            this.kryptonPanel5.Controls.Add(this.BtShowGroupFinde);
            this.kryptonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel5.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel5.Name = "kryptonPanel5";
            this.kryptonPanel5.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel5.Size = new System.Drawing.Size(230, 29);
            this.kryptonPanel5.TabIndex = 0;
            // 
            // BtShowGroupFinde
            // 
            this.BtShowGroupFinde.Checked = true;
            this.BtShowGroupFinde.Location = new System.Drawing.Point(5, 2);
            this.BtShowGroupFinde.Name = "BtShowGroupFinde";
            this.BtShowGroupFinde.Size = new System.Drawing.Size(28, 25);
            this.BtShowGroupFinde.TabIndex = 2;
            this.BtShowGroupFinde.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtShowGroupFinde.Values.Image")));
            this.BtShowGroupFinde.Values.Text = "";
            this.BtShowGroupFinde.CheckedChanged += new System.EventHandler(this.BtShowGroupFinde_CheckedChanged);
            // 
            // TC
            // 
            this.TC.AllowPageReorder = false;
            this.TC.AutoSize = true;
            this.TC.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Name = "TC";
            this.TC.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabConsumption,
            this.tabDailyGr,
            this.tabMeterage,
            this.tabQuality,
            this.tabEventJournal,
            this.tabUpTime,
            this.tabReports,
            this.tabQuality_heat});
            this.TC.SelectedIndex = 7;
            this.TC.Size = new System.Drawing.Size(768, 537);
            this.TC.TabIndex = 2;
            this.TC.SelectedPageChanged += new System.EventHandler(this.TC_SelectedIndexChanged);
            // 
            // tabConsumption
            // 
            this.tabConsumption.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabConsumption.Flags = 65534;
            this.tabConsumption.LastVisibleSet = true;
            this.tabConsumption.Margin = new System.Windows.Forms.Padding(0);
            this.tabConsumption.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabConsumption.Name = "tabConsumption";
            this.tabConsumption.Size = new System.Drawing.Size(766, 510);
            this.tabConsumption.Text = "Потребление";
            this.tabConsumption.ToolTipTitle = "Page ToolTip";
            this.tabConsumption.UniqueName = "9A42CC3929FB440F5C8B9F4935D358D4";
            // 
            // tabDailyGr
            // 
            this.tabDailyGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabDailyGr.Flags = 65534;
            this.tabDailyGr.LastVisibleSet = true;
            this.tabDailyGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabDailyGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabDailyGr.Name = "tabDailyGr";
            this.tabDailyGr.Size = new System.Drawing.Size(766, 510);
            this.tabDailyGr.Text = "Суточный график";
            this.tabDailyGr.ToolTipTitle = "Page ToolTip";
            this.tabDailyGr.UniqueName = "13060733F3D945D35599DBEEB401CEC8";
            // 
            // tabMeterage
            // 
            this.tabMeterage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabMeterage.Flags = 65534;
            this.tabMeterage.LastVisibleSet = true;
            this.tabMeterage.Margin = new System.Windows.Forms.Padding(0);
            this.tabMeterage.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabMeterage.Name = "tabMeterage";
            this.tabMeterage.Size = new System.Drawing.Size(759, 504);
            this.tabMeterage.Tag = "";
            this.tabMeterage.Text = "Показания";
            this.tabMeterage.ToolTipTitle = "Page ToolTip";
            this.tabMeterage.UniqueName = "3646E5ECF2C44288CDA068BE20F12AA5";
            // 
            // tabQuality
            // 
            this.tabQuality.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabQuality.Flags = 65534;
            this.tabQuality.LastVisibleSet = true;
            this.tabQuality.Margin = new System.Windows.Forms.Padding(0);
            this.tabQuality.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabQuality.Name = "tabQuality";
            this.tabQuality.Size = new System.Drawing.Size(766, 510);
            this.tabQuality.Text = "Параметры качества";
            this.tabQuality.ToolTipTitle = "Page ToolTip";
            this.tabQuality.UniqueName = "1E9BB5FBDA1240165BA81A8528928328";
            // 
            // tabEventJournal
            // 
            this.tabEventJournal.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabEventJournal.Flags = 65534;
            this.tabEventJournal.LastVisibleSet = true;
            this.tabEventJournal.Margin = new System.Windows.Forms.Padding(0);
            this.tabEventJournal.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabEventJournal.Name = "tabEventJournal";
            this.tabEventJournal.Size = new System.Drawing.Size(759, 504);
            this.tabEventJournal.Text = "Журнал событий";
            this.tabEventJournal.ToolTipTitle = "Page ToolTip";
            this.tabEventJournal.UniqueName = "6792D1D47A0F4970D28A74BEC75712FC";
            // 
            // tabUpTime
            // 
            this.tabUpTime.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabUpTime.Flags = 65534;
            this.tabUpTime.LastVisibleSet = true;
            this.tabUpTime.Margin = new System.Windows.Forms.Padding(0);
            this.tabUpTime.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabUpTime.Name = "tabUpTime";
            this.tabUpTime.Size = new System.Drawing.Size(759, 504);
            this.tabUpTime.Tag = false;
            this.tabUpTime.Text = "Время наработки";
            this.tabUpTime.ToolTipTitle = "Page ToolTip";
            this.tabUpTime.UniqueName = "189EB530D4C344B5B085083A0C037866";
            // 
            // tabReports
            // 
            this.tabReports.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabReports.Flags = 65534;
            this.tabReports.LastVisibleSet = true;
            this.tabReports.Margin = new System.Windows.Forms.Padding(0);
            this.tabReports.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabReports.Name = "tabReports";
            this.tabReports.Size = new System.Drawing.Size(766, 510);
            this.tabReports.Tag = false;
            this.tabReports.Text = "Отчёты";
            this.tabReports.ToolTipTitle = "Page ToolTip";
            this.tabReports.UniqueName = "F51E473DCBAA46F81498452F26736D00";
            // 
            // tabQuality_heat
            // 
            this.tabQuality_heat.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabQuality_heat.Flags = 65534;
            this.tabQuality_heat.LastVisibleSet = true;
            this.tabQuality_heat.Margin = new System.Windows.Forms.Padding(0);
            this.tabQuality_heat.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabQuality_heat.Name = "tabQuality_heat";
            this.tabQuality_heat.Size = new System.Drawing.Size(766, 510);
            this.tabQuality_heat.Text = "Показания";
            this.tabQuality_heat.ToolTipTitle = "Page ToolTip";
            this.tabQuality_heat.UniqueName = "B5FF2B5F79C2499A3CAC8E7661AFAA06";
            // 
            // mnNode
            // 
            this.mnNode.AccessibleName = "";
            this.mnNode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.mnNode.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddToScheme,
            this.tsmiEdit,
            this.tsmRR,
            this.sep1,
            this.mnRefresh});
            this.mnNode.Name = "mnNode";
            this.mnNode.Size = new System.Drawing.Size(178, 114);
            this.mnNode.Opening += new System.ComponentModel.CancelEventHandler(this.mnNode_Opening);
            // 
            // tsmiAddToScheme
            // 
            this.tsmiAddToScheme.Image = global::ARM.Properties.Resources.statistics_16x16;
            this.tsmiAddToScheme.Name = "tsmiAddToScheme";
            this.tsmiAddToScheme.Size = new System.Drawing.Size(177, 26);
            this.tsmiAddToScheme.Text = "Добавить в схему";
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEdit.Image")));
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(177, 26);
            this.tsmiEdit.Text = "Свойства";
            this.tsmiEdit.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // tsmRR
            // 
            this.tsmRR.Image = global::ARM.Properties.Resources.remote16;
            this.tsmRR.Name = "tsmRR";
            this.tsmRR.Size = new System.Drawing.Size(177, 26);
            this.tsmRR.Text = "Удаленный опрос";
            this.tsmRR.Click += new System.EventHandler(this.tsmRR_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            this.sep1.Size = new System.Drawing.Size(174, 6);
            // 
            // mnRefresh
            // 
            this.mnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnRefresh.Image")));
            this.mnRefresh.Name = "mnRefresh";
            this.mnRefresh.Size = new System.Drawing.Size(177, 26);
            this.mnRefresh.Text = "Обновить";
            this.mnRefresh.Click += new System.EventHandler(this.mnRefresh_Click);
            // 
            // ViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 537);
            this.Controls.Add(this.split1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewForm";
            this.Text = "Схема";
            this.Activated += new System.EventHandler(this.ViewF_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewF_FormClosed);
            this.Load += new System.EventHandler(this.ViewF_Load);
            this.Shown += new System.EventHandler(this.ViewForm_Shown);
            this.split1.Panel1.ResumeLayout(false);
            this.split1.Panel2.ResumeLayout(false);
            this.split1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
            this.split1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TCTree)).EndInit();
            this.TCTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeFider)).EndInit();
            this.tabTreeFider.ResumeLayout(false);
            this.HGFilter.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGFilter)).EndInit();
            this.HGFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel6)).EndInit();
            this.kryptonPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).EndInit();
            this.kryptonPanel7.ResumeLayout(false);
            this.HGToolFider.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).EndInit();
            this.HGToolFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panFilters)).EndInit();
            this.panFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabTreeGroup)).EndInit();
            this.tabTreeGroup.ResumeLayout(false);
            this.HGToolGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGToolGroup)).EndInit();
            this.HGToolGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).EndInit();
            this.kryptonPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TC)).EndInit();
            this.TC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabConsumption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDailyGr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMeterage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEventJournal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabQuality_heat)).EndInit();
            this.mnNode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public MWTreeView TreeFider
        { get { return this.Tree.MWSchemeTree; } }
        public MainW MainForm { get { return (MainW)MdiParent; } }

        /// <summary>
        /// Типы вкладок, существующих в программе.
        /// </summary>
        private enum UpperTabType : int
        {
            /// <summary>
            /// Неизвестно.
            /// </summary>
            None = -1,
            /// <summary>
            /// Суточный график.
            /// </summary>
            Daily = 0,
            /// <summary>
            /// Баланс и потребление.
            /// </summary>
            Consumption = 1,
            /// <summary>
            /// Получасовки.
            /// </summary>
            Meterage = 2,
            /// <summary>
            /// Состояния точек учета
            /// </summary>
            EventJournal = 3,
            /// <summary>
            /// Коэффициент (отклонение) мощности от выбранной точки
            /// </summary>
            Quality = 4,
            /// <summary>
            /// Наработка единиц оборудования во времени
            /// </summary>
            UpTime = 5,
            /// <summary>
            /// Форма отчета
            /// </summary>
            Report = 6,
            /// <summary>
            /// Форма отчета
            /// </summary>
            NewReports = 7,
            /// <summary>
            ///Тепловая энергия. 
            /// </summary>
            Quality_heat = 100,
        }

        private KryptonSplitContainer split1;
        private KryptonNavigator TCTree;
        private KryptonCheckButton BtRes;
        private KryptonCheckButton BtFinde;
        private KryptonCheckButton BtTree;
        private KryptonHeaderGroup HGToolFider;
        private ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private KryptonPanel panFilters;
        private KryptonHeaderGroup HGToolGroup;
        private ButtonSpecHeaderGroup buttonSpecHeaderGroup2;
        private KryptonPanel kryptonPanel5;
        private KryptonCheckButton BtShowGroupFinde;
        private KryptonPage tabTreeFider;
        private KryptonPage tabTreeGroup;
        private KryptonCheckButton BtFilter;
        private System.Windows.Forms.ContextMenuStrip mnNode;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private Common.TreeFinder trfGroups;
        public MWControls.MWTreeView TreeGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToScheme;
        public KryptonNavigator TC;
        private KryptonPage tabConsumption;
        private KryptonPage tabDailyGr;
        private KryptonPage tabMeterage;
        private KryptonPage tabQuality;
        private KryptonPage tabEventJournal;
        private KryptonPage tabUpTime;
        private KryptonPage tabReports;
        private KryptonPage tabQuality_heat;
        private Common.SortButton sortBtn;
        private Common.ResSelect resSelect;
        private Common.SchemeSelect schemeSelect;
        private KryptonHeaderGroup HGFilter;
        private ButtonSpecHeaderGroup BTShowFilter;
        private KryptonPanel kryptonPanel6;
        private KryptonPanel kryptonPanel7;
        private KryptonButton btDelFilter;
        private KryptonButton btEditFilter;
        private KryptonButton btAddFilter;
        private Common.TreeFinder trfFiders;
        private KryptonCheckButton btnSelectLeaf;
        private Common.NodeTypeSelect nodeType;
        private Common.ConsClassSelect ClassSelect;
        private Common.TabListSelect tabListSelect;
        private KryptonCheckButton btnSelTabList;
        private System.Windows.Forms.ToolStripMenuItem tsmRR;
        private TreeControl Tree;
        private System.Windows.Forms.ToolStripSeparator sep1;
        private System.Windows.Forms.ToolStripMenuItem mnRefresh;
    }
}
