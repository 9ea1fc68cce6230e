/*
 * A modal dialog that lets the user check nodes in a configuration tree and hands the result back
 * through selectedNodes. The constructor copies its options into fields and into Tree.Param, loads
 * the tree, restores any earlier selection and prunes empty branches; only after that does it
 * start listening to check changes. Tree_AfterCheck enforces single-pick rules while the user
 * clicks, and btOK_Click collects the checked nodes and closes. The programCheck flag is shared
 * between these two paths so that checks made by code are not validated as user clicks.
 */
using ARM.Common;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EventHandler = System.EventHandler;

namespace ARM
{
    /// <summary>
    /// Modal picker over the configuration tree; on OK, selectedNodes holds the checked nodes as
    /// the string built by LoadSelectFidersTree2.GetCheckedNodes, and DialogResult is OK.
    /// </summary>
    public class TreeNodeSelect : KryptonForm
    {
        private readonly DM dm;
        /// <summary>
        /// programCheck is true only while Tree_AfterCheck is changing checks itself; the other
        /// flags are constructor options fixed for the life of the form.
        /// </summary>
        private bool programCheck = false, emptySelect, verticalSelect, multiSelect, deleteEmpty, showCalc;
        private string nodeDenom;
        /// <summary>
        /// This is both the input (the initial selection to restore) and the output (overwritten on
        /// OK), so after Cancel it still holds what the caller passed in.
        /// </summary>
        public string selectedNodes = string.Empty;
        /// <summary>
        /// Set on every user check, including one that is then rejected and unchecked in
        /// single-pick mode.
        /// </summary>
        public ConfTreeNode lastCheckedNode;

        private IContainer components;
        private KryptonButton btOK;
        private KryptonButton btCancel;
        private KryptonPanel kryptonPanel19;
        private KryptonLabel lCapt;
        private KryptonPanel kryptonPanel3;
        private KryptonHeaderGroup hgrFidersSelect;
        private TreeFinder trfFidersSelect;
        private SortButton sortBtn;
        private Splitter split;
        private ParamFilter paramFilter;
        public TreeControl Tree;

        /// <summary>
        /// InitializeComponent must run first because SetLang and the Tree.Param setup touch
        /// controls it creates. AfterCheck is attached only after LoadTree, so restoring the
        /// initial selection does not trigger single-pick validation or error messages.
        /// </summary>
        public TreeNodeSelect(DM dm, int eType, string selectedNodes, string nodesToIgnore, string nodeDenom, bool enableEmptySelect,
            bool enableMuiltiSelect, bool useVerticalSelect = true, bool delEmpty = true, bool showFiders = true, bool useCalc = true)
        {
            InitializeComponent();

            SetLang();

            this.dm = dm;

            this.selectedNodes = selectedNodes;
            this.emptySelect = enableEmptySelect;
            this.multiSelect = enableMuiltiSelect;
            this.verticalSelect = useVerticalSelect;
            this.deleteEmpty = delEmpty;
            this.showCalc = useCalc;
            this.nodeDenom = nodeDenom;
            
            Tree.Param.treeView = Tree.SchemeTree;
            Tree.Param.dm = dm;
            Tree.Param.ilTree = MainVar.ilConfTree;
            Tree.Param.showMeters = showFiders;
            Tree.Param.useCalcData = showCalc;
            // The initial sort comes from the designer default of sortBtn, which is Number.
            Tree.Param.sort = TreeControl.ToTreeSort(sortBtn.SortOrder);
            Tree.Param.delEmpty = deleteEmpty;
            Tree.Param.selectedFiders = selectedNodes;
            Tree.Param.fidersToIgnore = nodesToIgnore;
            Tree.Param.multiSelect = multiSelect;
            Tree.Param.showFiders = showFiders;
            Tree.Param.nodeDenom = nodeDenom;

            LoadTree();

            Tree.SchemeTree.AfterCheck += Tree_AfterCheck;
        }

        #region Язык
        /// <summary>
        /// Overwrites the designer's fixed captions with resource strings and can be called again
        /// to relabel an open form.
        /// </summary>
        public void SetLang()
        {
            Text = ARM.Properties.CommonResource.txtSelectNode;
            lCapt.Text = ARM.Properties.CommonResource.cChooseNode;
            btOK.Text = ARM.Properties.CommonResource.btChoose;
            btCancel.Text = ARM.Properties.CommonResource.btCancel;
        }
        #endregion

        #region Загрузка данных
        private void LoadTree()
        {
            // Clearing first means a reload never adds nodes on top of the previous tree.
            Tree.SchemeTree.Nodes.Clear();
            Tree.SchemeTree.ImageList = MainVar.ilConfTree;

            LoadSelectFidersTree2.LoadTree(Tree.Param);
            
            // Single selection, or multi selection without vertical checking, must not cascade
            // checks to parents and children, so the shared cascade handler is detached.
            if (!multiSelect || !verticalSelect)
                Tree.SchemeTree.AfterCheck -= StateChecker.ConfTree_AfterCheck;

            if (!string.IsNullOrEmpty(selectedNodes))
                LoadSelectFidersTree2.SetCheckedNodes(Tree.SchemeTree, selectedNodes);

            // Pruning is skipped when UseSpeedTree is set.
            if (!MainVar.UseSpeedTree)
                if (deleteEmpty) DelNodes(null);
        }

        /// <summary>
        /// A null node means the top level of Tree.Nodes. For example, with root A holding an empty
        /// branch B and a FIDER leaf F: B is removed and i steps back to F, F is kept, and A keeps
        /// a child, so it survives.
        /// </summary>
        private void DelNodes(TreeNode node)
        {
            // The count is re-read on every pass because removals shrink the collection; a cached
            // count would run past the end.
            for (int i = 0; i < (node == null ? Tree.Nodes : node.Nodes).Count; i++)
            {
                ConfTreeNode tNode = (ConfTreeNode)(node == null ? Tree.Nodes : node.Nodes)[i];
                // Children are pruned first, so a branch whose children all get removed is itself
                // empty by the time it is tested.
                DelNodes(tNode);

                // Leaves of type FIDER or CALCDATA are kept even with no children; every other
                // childless node is a removal candidate.
                if (tNode.Nodes.Count == 0 && tNode.TypeDenom != "FIDER" && tNode.TypeDenom != "CALCDATA")
                {
                    // A childless node of the requested nodeDenom type survives, since it is a
                    // valid pick; with no nodeDenom, all such empty branches go.
                    if (string.IsNullOrEmpty(nodeDenom) || tNode.TypeDenom != nodeDenom)
                    {
                        tNode.Remove();
                        // Step back so the sibling that shifted into slot i is not skipped.
                        i--;
                    }
                }
            }
        }
        #endregion

        #region События формы
        private void btOK_Click(object sender, EventArgs e)
        {
            // Reads the current checks even when empty selection is allowed, so OK with nothing
            // checked returns an empty or null string.
            selectedNodes = LoadSelectFidersTree2.GetCheckedNodes(Tree.SchemeTree);

            // With empty selection disallowed, the dialog stays open until something is checked.
            if (!emptySelect)
            {
                if (string.IsNullOrEmpty(selectedNodes))
                {
                    Err.ShowError(ARM.Properties.CommonResource.mChoiceErr, ARM.Properties.CommonResource.mTreeNotChosen);
                    return;
                }
            }

            // Setting DialogResult is what lets the caller's ShowDialog report OK; Cancel gets its
            // result from btCancel.DialogResult instead.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ignores the check changes this handler makes itself, and unchecks, which need no
            // validation.
            if (programCheck || !e.Node.Checked) 
                return;

            lastCheckedNode = e.Node as ConfTreeNode;

            if (!multiSelect)
            {
                // In single-pick mode only a node of the nodeDenom type is accepted; unchecking it
                // raises AfterCheck with Checked false, which returns at once.
                if (!string.IsNullOrEmpty(nodeDenom) && lastCheckedNode.TypeDenom != nodeDenom)
                {
                    Err.ShowError(ARM.Properties.CommonResource.cErrSelect + "!", ARM.Properties.CommonResource.msgErrChooseNode);
                    lastCheckedNode.Checked = false;
                    return;
                }

                // Set before clearing every node so those programmatic unchecks do not re-enter
                // the logic above.
                programCheck = true;

                // Only the top-level nodes are listed here; StateChecker.CheckAllSons is called on
                // each to reach their descendants.
                foreach (TreeNode item in Tree.Nodes)
                {
                    item.Checked = false;
                    StateChecker.CheckAllSons(item, default(bool?));
                }

                // Re-checked after the clearing loop, which also unchecked this node.
                lastCheckedNode.Checked = true;
                programCheck = false;
            }
        }

        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            // The flag is raised only for this reload and lowered afterwards so later loads behave
            // normally.
            Tree.Param.sortChanged = true;
            // The reload uses Tree.Param, which includes the showMeters value that the Load
            // handler reset.
            Tree.LoadTree("0", false, null);
            Tree.Param.sortChanged = false;
        }

        /// <summary>
        /// Runs after the constructor has already loaded the tree, so the changes made here, such
        /// as showMeters being false, only affect later reloads like a sort change.
        /// </summary>
        private void TreeNodeSelect_Load(object sender, EventArgs e)
        {
            Tree.Type = TreeControl.eTreeType.NodeSelect;
            Tree.TreeDM = dm;
            Tree.Param.dm = dm;
            trfFidersSelect.Tree = Tree.SchemeTree;

            paramFilter.Tree = Tree;

            Tree.Param.showMeters = false;
            // The sort button in use must match the filter UI that is actually shown.
            Tree.sortBtn = MainVar.UseFilterTree && !MainVar.UseOldTreeFinder ? paramFilter.sortButton : sortBtn;

            // With the filter tree on, the old finder header is shown only if UseOldTreeFinder is
            // also set. Otherwise the filter and its splitter are hidden and the old header stays
            // as the search UI.
            if (MainVar.UseFilterTree)
            {
                hgrFidersSelect.Visible = MainVar.UseOldTreeFinder;
                paramFilter.Tree = Tree;
                paramFilter.dm = dm;
            }
            else
            {
                paramFilter.Visible = false;
                split.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer's component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both sortBtn and paramFilter's sort click are routed to sortBtn_BtnSortClickEvent.
        /// AcceptButton makes Enter go through btOK_Click's validation, and CancelButton plus
        /// btCancel.DialogResult close the form with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreeNodeSelect));
            this.kryptonPanel19 = new KryptonPanel();
            this.Tree = new TreeControl();
            this.lCapt = new KryptonLabel();
            this.split = new Splitter();
            this.paramFilter = new ParamFilter();
            this.kryptonPanel3 = new KryptonPanel();
            this.btOK = new KryptonButton();
            this.btCancel = new KryptonButton();
            this.hgrFidersSelect = new KryptonHeaderGroup();
            this.trfFidersSelect = new TreeFinder();
            this.sortBtn = new SortButton();
            ((ISupportInitialize)(this.kryptonPanel19)).BeginInit();
            this.kryptonPanel19.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((ISupportInitialize)(this.hgrFidersSelect)).BeginInit();
            ((ISupportInitialize)(this.hgrFidersSelect.Panel)).BeginInit();
            this.hgrFidersSelect.Panel.SuspendLayout();
            this.hgrFidersSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel19
            // 
            this.kryptonPanel19.Controls.Add(this.Tree);
            this.kryptonPanel19.Controls.Add(this.lCapt);
            this.kryptonPanel19.Controls.Add(this.split);
            this.kryptonPanel19.Controls.Add(this.paramFilter);
            this.kryptonPanel19.Dock = DockStyle.Fill;
            this.kryptonPanel19.Location = new Point(0, 25);
            this.kryptonPanel19.Name = "kryptonPanel19";
            this.kryptonPanel19.PanelBackStyle = (PaletteBackStyle)50;
            this.kryptonPanel19.Size = new Size(384, 400);
            this.kryptonPanel19.TabIndex = 3;
            // 
            // Tree
            // 
            this.Tree.AllowNodeDragDrop = false;
            this.Tree.BackColor = Color.Transparent;
            this.Tree.Dock = DockStyle.Fill;
            this.Tree.Location = new Point(0, 46);
            this.Tree.Name = "Tree";
            this.Tree.NodeHintText = "";
            this.Tree.OnFilterMode = false;
            this.Tree.SelectedNode = null;
            this.Tree.SelectType = TreeControl.eSelectType.None;
            this.Tree.ShowFilter = false;
            this.Tree.Size = new Size(384, 354);
            this.Tree.sortBtn = null;
            this.Tree.TabIndex = 47;
            this.Tree.TreeDM = null;
            this.Tree.Type = TreeControl.eTreeType.NodeSelect;
            this.Tree.UseMultiSelect = false;
            // 
            // lCapt
            // 
            this.lCapt.Dock = DockStyle.Top;
            this.lCapt.Location = new Point(0, 26);
            this.lCapt.Name = "lCapt";
            this.lCapt.Size = new Size(384, 20);
            this.lCapt.StateNormal.ShortText.TextH = PaletteRelativeAlign.Center;
            this.lCapt.TabIndex = 8;
            this.lCapt.Values.Text = "Выберите узел";
            this.lCapt.Visible = false;
            // 
            // split
            // 
            this.split.Dock = DockStyle.Top;
            this.split.Location = new Point(0, 24);
            this.split.Name = "split";
            this.split.Size = new Size(384, 2);
            this.split.TabIndex = 46;
            this.split.TabStop = false;
            // 
            // paramFilter
            // 
            this.paramFilter.BackColor = Color.Transparent;
            this.paramFilter.Collapsed = true;
            this.paramFilter.Dock = DockStyle.Top;
            this.paramFilter.Location = new Point(0, 0);
            this.paramFilter.Name = "paramFilter";
            this.paramFilter.ShowSortButton = true;
            this.paramFilter.Size = new Size(384, 24);
            this.paramFilter.TabIndex = 45;
            this.paramFilter.SortButtonClick += new EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.btOK);
            this.kryptonPanel3.Controls.Add(this.btCancel);
            this.kryptonPanel3.Dock = DockStyle.Bottom;
            this.kryptonPanel3.Location = new Point(0, 425);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.PanelBackStyle = (PaletteBackStyle)50;
            this.kryptonPanel3.Size = new Size(384, 41);
            this.kryptonPanel3.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.Location = new Point(85, 9);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(90, 25);
            this.btOK.TabIndex = 2;
            this.btOK.Values.Image = ((Image)(resources.GetObject("btOK.Values.Image")));
            this.btOK.Values.Text = "Выбрать";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(203, 9);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(90, 25);
            this.btCancel.TabIndex = 1;
            this.btCancel.Values.Image = ((Image)(resources.GetObject("btCancel.Values.Image")));
            this.btCancel.Values.Text = "Отмена";
            // 
            // hgrFidersSelect
            // 
            this.hgrFidersSelect.AutoSize = true;
            this.hgrFidersSelect.Dock = DockStyle.Top;
            this.hgrFidersSelect.GroupBackStyle = (PaletteBackStyle)55;
            this.hgrFidersSelect.HeaderVisiblePrimary = false;
            this.hgrFidersSelect.HeaderVisibleSecondary = false;
            this.hgrFidersSelect.Location = new Point(0, 0);
            this.hgrFidersSelect.Margin = new Padding(0);
            this.hgrFidersSelect.Name = "hgrFidersSelect";
            // 
            // hgrFidersSelect.Panel
            // 
            this.hgrFidersSelect.Panel.Controls.Add(this.trfFidersSelect);
            this.hgrFidersSelect.Panel.Controls.Add(this.sortBtn);
            this.hgrFidersSelect.Size = new Size(384, 25);
            this.hgrFidersSelect.TabIndex = 38;
            this.hgrFidersSelect.ValuesPrimary.Heading = " ";
            this.hgrFidersSelect.ValuesPrimary.Image = ((Image)(resources.GetObject("hgrFidersSelect.ValuesPrimary.Image")));
            this.hgrFidersSelect.ValuesSecondary.Heading = " ";
            // 
            // trfFidersSelect
            // 
            this.trfFidersSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.trfFidersSelect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.trfFidersSelect.Collapsed = true;
            this.trfFidersSelect.Location = new Point(-1, -1);
            this.trfFidersSelect.Name = "trfFidersSelect";
            this.trfFidersSelect.Size = new Size(358, 23);
            this.trfFidersSelect.TabIndex = 31;
            this.trfFidersSelect.Tree = null;
            // 
            // sortBtn
            // 
            this.sortBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sortBtn.Location = new Point(357, 0);
            this.sortBtn.Margin = new Padding(0);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.Size = new Size(26, 22);
            this.sortBtn.SortOrder = ARM.Common.TreeSortOrder.Number;
            this.sortBtn.TabIndex = 30;
            this.sortBtn.BtnSortClickEvent += new EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // TreeNodeSelect
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(384, 466);
            this.Controls.Add(this.kryptonPanel19);
            this.Controls.Add(this.hgrFidersSelect);
            this.Controls.Add(this.kryptonPanel3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TreeNodeSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Выбор узлов";
            this.Load += new EventHandler(this.TreeNodeSelect_Load);
            ((ISupportInitialize)(this.kryptonPanel19)).EndInit();
            this.kryptonPanel19.ResumeLayout(false);
            this.kryptonPanel19.PerformLayout();
            ((ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((ISupportInitialize)(this.hgrFidersSelect.Panel)).EndInit();
            this.hgrFidersSelect.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.hgrFidersSelect)).EndInit();
            this.hgrFidersSelect.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
