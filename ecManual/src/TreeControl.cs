/*
 * Wraps an MWTreeView with a collapsible filter panel and turns it into one of five tree kinds
 * (configuration, request points, ARM view and two checkbox-selection modes), each filled by its
 * own loader from one shared LoadTreeParams object. LoadTree copies the tree, image list, data
 * manager and sort order into Param and hands it to the loader for the current Type. The
 * expanded-node lists in TreeData record which branches were already read, so tree_BeforeExpand
 * and tree_BeforeCheck fetch a branch lazily only the first time it is opened or checked. The
 * AfterSelectOff flag is raised around loads, collapses and the selection handler, so AfterSelect
 * is not raised while the tree is rebuilt or re-entered. Drag and drop, when enabled, moves a node
 * under a new parent both on screen and in the database. ShowFilter shows or hides the filter
 * panel, the sort buttons and the older finder controls together.
 */
using ARM.Common;
using ARM.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Панель с деревом.
    /// 
    /// Для режимов выбора используется свойство LastCheckedNode - последний выбранный узел
    /// 
    /// Для работы дерева необходимо задать TreeDM.
    /// </summary>
    public class TreeControl : UserControl
    {
        #region Строки
        #endregion

        #region Поля
        /// <summary>
        /// Hint window used by NodeHintText; both its getter and setter tolerate it being null.
        /// </summary>
        private ToolTip _hint;
        /// <summary>
        /// Single parameter object handed to every loader call; it is reused between calls, so
        /// flags set by one call (such as useLink or sortChanged) remain until something resets
        /// them.
        /// </summary>
        public LoadTreeParams Param = new LoadTreeParams();

        #region Поля для редактирования
        /// <summary>
        /// Backing value for UseMultiSelect; its setter also switches the tree's MultiSelect mode.
        /// </summary>
        private bool _useMultiSelect = false;
        /// <summary>
        /// Set to true by every tree_AfterSelect call, even a suppressed one; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool SelectedChange = false;
        /// <summary>
        /// Older finder panel, finder and sort button supplied from outside; ShowFilter hides them
        /// when the filter panel is shown and restores them when it is hidden.
        /// </summary>
        public Control OldFinderPanel = null;
        public TreeFinder OldTreeFinder = null;
        public SortButton OldSortBtn = null;
        /// <summary>
        /// Backing field for sortBtn, the sort button whose order LoadTree reads first.
        /// </summary>
        private SortButton _sortBtn = null;
        #endregion

        #region Поля для редактирования дерева объектов
        /// <summary>
        /// Node being dragged, set in tree_ItemDrag and read by tree_DragOver and tree_DragDrop;
        /// the drag payload is not used to find it.
        /// </summary>
        TreeNode sourceNode;
        /// <summary>
        /// Node last hovered during a drag; a change of hovered node selects it and restarts the
        /// expand timer.
        /// </summary>
        TreeNode lastNode;
        TreeNode cutNode;
        /// <summary>
        /// Node the user last checked in FiderSelect or NodeSelect mode, set in tree_AfterCheck.
        /// </summary>
        public ConfTreeNode LastCheckedNode = null;
        #endregion

        private bool allowNodeDragDrop = false;
        /// <summary>
        /// While true, tree_AfterSelect does not raise AfterSelect and tree_BeforeExpand does not
        /// load lazily; it is set around loads, collapses and the selection handler itself.
        /// </summary>
        public bool AfterSelectOff = false;
        private eSelectType selectType = eSelectType.None;
        private String _filterNodes = null;
        bool _onFilterMode = false;
        /// <summary>
        /// Not initialised, so Type reads ConfTree (value 0) rather than None until it is assigned.
        /// </summary>
        eTreeType type;
        /// <summary>
        /// Raised while tree_AfterCheck changes check marks itself, so those changes are not
        /// handled as user checks.
        /// </summary>
        private bool _programCheck = false;
        
        /// <summary>
        /// Fallback sort order toggled by nextParamSort when no sort button is attached.
        /// </summary>
        TreeSortOrder _paramSort = TreeSortOrder.Alphabet;
        #endregion

        #region Компоненты
        private IContainer components = null;
        private MWControls.MWTreeView tree;
        private System.Windows.Forms.Timer timDrop;
        private ParamFilter pFilter;
        private Splitter split;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Builds the child controls, forces classic single selection and shows the filter panel
        /// according to MainVar.UseFilterTree. The Old* fields are still null here, so this first
        /// ShowFilter assignment only changes pFilter and split.
        /// </summary>
        public TreeControl()
        {
            InitializeComponent();
            UseMultiSelect = false;

            this.ShowFilter = MainVar.UseFilterTree;
            this._hint = new ToolTip();
        }

        #endregion

        #region Свойства компонент
        /// <summary>
        /// Stored in Param, so LoadTree's assignment of Param.dm from this property copies the
        /// value onto itself.
        /// </summary>
        public DM TreeDM
        {
            get { return Param.dm; }
            set { Param.dm = value; }
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Reading gives the tooltip registered for this control, or an empty string when there is
        /// no hint object. Setting shows the text next to the mouse cursor for 20000 ms (20
        /// seconds) when it differs from that registered tooltip.
        /// </summary>
        public string NodeHintText
        {
            get
            {
                if (_hint == null)
                    return "";
                return _hint.GetToolTip(this);
            }
            set
            {
                if (_hint == null)
                    return;
                if (_hint.GetToolTip(this) != value)
                {
                    // The cursor position is converted to this control's coordinates so the hint
                    // appears at the pointer.
                    Point pos = this.PointToClient(System.Windows.Forms.Cursor.Position);
                    _hint.Show(value, this, pos, 20000);
                }
            }
        }

        /// <summary>
        /// Both this property and MWSchemeTree return the same inner tree.
        /// </summary>
        public MWControls.MWTreeView SchemeTree
        {
            get { return tree; }
        }
        public MWControls.MWTreeView MWSchemeTree
        {
            get { return tree; }
        }

        /// <summary>
        /// Setting the type also turns checkboxes on for FiderSelect and NodeSelect and off for the
        /// other kinds. The setter does not reload; LoadTree has to be called afterwards.
        /// </summary>
        public eTreeType Type
        {
            get { return type; }
            set
            {
                tree.CheckBoxes = (value == eTreeType.FiderSelect || value == eTreeType.NodeSelect);
                this.type = value;
            }
        }

        /// <summary>
        /// Prefers the multi-select tree's SelNode and falls back to the standard TreeView
        /// SelectedNode when that is null.
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                if (this.tree.SelNode != null)
                    return this.tree.SelNode;

                return this.tree.SelectedNode;
            }
            set { tree.SelectedNode = value; }
        }
        /// <summary>
        /// Последний выделенный+выделенные
        /// </summary>
        public TreeNode SelNode
        {
            get
            {
                if (SchemeTree != null)
                    return SchemeTree.SelNode;
                else
                    return null;
            }
        }
        /// <summary>
        /// Выделенные узлы
        /// </summary>
        public Hashtable SelNodes
        {
            get
            {
                if (SchemeTree != null)
                    return SchemeTree.SelNodes;
                else
                    return null;
            }
        }

        public void LowlightNode(TreeNode node)
        {
            if (SchemeTree != null)
                SchemeTree.LowlightNode(node);
        }

        public void ClearSelNodes()
        {
            if (SchemeTree != null)
                SchemeTree.ClearSelNodes();
        }

        public bool SelectNode(TreeNode node, bool sel)
        {
            if (SchemeTree != null)
                return SchemeTree.SelectNode(node, sel);
            else
                return false;
        }

        public TreeNodeCollection Nodes
        {
            get { return SchemeTree.Nodes; }
        }

        /// <summary>
        /// true switches the inner tree to Multi selection, false to Classic single selection.
        /// </summary>
        public bool UseMultiSelect
        {
            get
            { return this._useMultiSelect; }
            set
            {
                _useMultiSelect = value;
                if (_useMultiSelect)
                    tree.MultiSelect = MWControls.TreeViewMultiSelect.Multi;
                else
                    tree.MultiSelect = MWControls.TreeViewMultiSelect.Classic;
            }
        }

        /// <summary>
        /// Visibility is read from pFilter alone. Each assignment collapses the panel to its
        /// 24-pixel bar and gives the splitter the same visibility.
        /// </summary>
        public bool ShowFilter
        {
            get { return pFilter.Visible; }
            set
            {
                pFilter.Visible = value;
                split.Visible = value;
                pFilter.Collapsed = true;
                pFilter.Height = 24;
                if (value)
                {
                    // Binding the panel to this control lets its filter act on this tree; hiding
                    // the panel unbinds it in the else branch.
                    pFilter.Tree = this;
                    if (!MainVar.UseOldTreeFinder)
                    {
                        if (OldFinderPanel != null)
                            OldFinderPanel.Visible = false;
                        if (OldTreeFinder != null)
                            OldTreeFinder.Visible = false;
                    }
                    // With the new sort button in use, the old sort button is hidden and the old
                    // finder takes the whole old panel width.
                    if (OldSortBtn != null)
                    {
                        OldSortBtn.Visible = false;
                        if (OldTreeFinder != null && OldFinderPanel != null)
                            OldTreeFinder.Width = OldFinderPanel.Width;
                        if (this.sortBtn != null)
                            sortBtn.Visible = true;
                    }
                }
                else
                {
                    pFilter.Tree = null;
                    // Old controls return only when the configuration asks for the old finder and
                    // the speed tree is off; otherwise hiding the filter leaves both old and new
                    // controls hidden.
                    if (MainVar.UseOldTreeFinder && !MainVar.UseSpeedTree)
                    {
                        if (OldFinderPanel != null)
                            OldFinderPanel.Visible = true;
                        if (OldTreeFinder != null)
                            OldTreeFinder.Visible = true;
                        if (OldSortBtn != null)
                        {
                            if (OldTreeFinder != null && OldFinderPanel != null)
                                OldTreeFinder.Width = OldFinderPanel.Width - OldSortBtn.Width - 2;
                            OldSortBtn.Visible = true;
                            if (this.sortBtn != null)
                                this.sortBtn.Visible = false;
                        }
                    }
                }
            }
        }

        public ParamFilter FilterControl 
        {
            get { return this.pFilter; }
        }

        /// <summary>
        /// Assigning the same button again does nothing. Null hides the panel's built-in sort
        /// button. Only the panel's own button gets the click handler here; a different button is
        /// stored and its SortOrder is read by LoadTree, but no handler is attached to it.
        /// </summary>
        public SortButton sortBtn
        {
            get { return this._sortBtn; }
            set
            {
                if (this._sortBtn == value)
                    return;
                this._sortBtn = value;
                if (value == null)
                {
                    this.pFilter.ShowSortButton = false;
                }
                else
                    if (this._sortBtn == pFilter.sortButton)
                {
                    // Removing before adding keeps exactly one subscription when the panel's
                    // button is assigned, cleared and assigned again.
                    pFilter.SortButtonClick -= new EventHandler(sortBtn_BtnSortClickEvent);
                    pFilter.SortButtonClick += new EventHandler(sortBtn_BtnSortClickEvent);
                    pFilter.ShowSortButton = true;
                }
            }
        }
        /// <summary>
        /// Handlers are attached or detached only when the value actually changes, so repeated
        /// assignments of true never subscribe twice; AllowDrop on the tree follows the value.
        /// </summary>
        public bool AllowNodeDragDrop
        {
            get { return allowNodeDragDrop; }
            set 
            { 
                if (allowNodeDragDrop != value)
                {
                    if (value)
                    {
                        SchemeTree.DragDrop += new DragEventHandler(tree_DragDrop);
                        SchemeTree.DragOver += new DragEventHandler(tree_DragOver);
                        SchemeTree.ItemDrag += new ItemDragEventHandler(tree_ItemDrag);
                    }
                    else
                    {
                        SchemeTree.DragDrop -= new DragEventHandler(tree_DragDrop);
                        SchemeTree.DragOver -= new DragEventHandler(tree_DragOver);
                        SchemeTree.ItemDrag -= new ItemDragEventHandler(tree_ItemDrag);
                    }
                    allowNodeDragDrop = value;
                    SchemeTree.AllowDrop = value;
                }
            }
        }

        public eSelectType SelectType
        {
            get { return selectType; }
            set { selectType = value; }
        }

        /// <summary>
        /// Установить фильтр по узлам
        /// </summary>
        public String FilterNodes
        {
            get
            {
                return this._filterNodes;
            }
            set
            {
                _filterNodes = value;
                // A null or empty filter reloads from "-1" without full refresh; any other text
                // reloads from "0" with full refresh and passes the text as Param.filterNodes. For
                // example "abc" gives LoadTree("0", true, "abc").
                LoadTree(String.IsNullOrEmpty(_filterNodes) ? "-1" : "0", !String.IsNullOrEmpty(_filterNodes), _filterNodes);
            }
        }
        /// <summary>
        /// Raises FilterModeChanged only on an actual change. While true, both LoadTree overloads
        /// return at once, so the tree keeps whatever the filter put in it.
        /// </summary>
        public bool OnFilterMode
        {
            get
            {
                return _onFilterMode;
            }
            set
            {
                if (_onFilterMode != value)
                {
                    _onFilterMode = value;
                    OnFilterModeChanged(null, null);
                }
            }
        }
        #endregion

        #region События
        [Browsable(true)]
        [Category("Action")]
        [Description("When node selected")]
        public event EventHandler AfterSelect;
        /// <summary>
        /// Raised with this control as sender; the event args are null when LoadTree raises it
        /// after loading.
        /// </summary>
        protected void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (AfterSelect != null)
                AfterSelect(this, e);
        }

        [Browsable(true)]
        [Category("Action")]
        [Description("When filter mode changed")]
        public event EventHandler FilterModeChanged;
        protected void OnFilterModeChanged(object sender, TreeViewEventArgs e)
        {
            if (FilterModeChanged != null)
                FilterModeChanged(this, e);
        }
        /// <summary>
        /// sortChanged makes LoadTree("0") keep the expanded-node lists instead of resetting them,
        /// so the reloaded tree can reopen the same branches in the new order. Filter mode is
        /// switched off first because LoadTree does nothing while it is on; this also raises
        /// FilterModeChanged if it was on. The flag is cleared afterwards so later loads behave
        /// normally.
        /// </summary>
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            this.Param.sortChanged = true;
            this.OnFilterMode = false;
            this.LoadTree("0");
            this.Param.sortChanged = false;
        }

        /// <summary>
        /// Right-click selects the clicked node when a context menu is configured, so the menu acts
        /// on that node rather than on the previous selection.
        /// </summary>
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right && Param.pMenu != null )
            {
                tree.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Обработка выбора узла
        /// </summary>
        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Recorded before the guard, so suppressed selections are noted too.
            SelectedChange = true;
            if (this.AfterSelectOff)
                return;

            try
            {
                // Raised for the length of the event, so a selection a subscriber makes inside its
                // handler does not raise AfterSelect again.
                this.AfterSelectOff = true;
                OnAfterSelect(sender, e);
            }
            finally
            {
                this.AfterSelectOff = false;
                // Resets the cursor that tree_BeforeExpand may have set to the wait cursor.
                this.Cursor = Cursors.Default;
                SelectedChange = true;
            }
        }
        /// <summary>
        /// Reading this property has a side effect: it flips the stored order between Alphabet and
        /// Code and returns the new value. Starting from Alphabet, the first read returns Code, the
        /// next Alphabet, and so on.
        /// </summary>
        /// <summary>
        /// A sort button keeps its own enum (ARM.Common.TreeSortOrder or ARM.TreeSortOrder, by
        /// program); the tree takes the member of the same name.
        /// </summary>
        internal static TreeSortOrder ToTreeSort(Enum s)
        {
            // Maps by member name, so a button enum member with no namesake in TreeSortOrder makes
            // Enum.Parse throw.
            return (TreeSortOrder)Enum.Parse(typeof(TreeSortOrder), s.ToString());
        }

        /// <summary>
        /// The member called name of a sort button's enum; one the enum lacks (None) is -1, as in
        /// ARM.TreeSortOrder.
        /// </summary>
        internal static T SortNamed<T>(T current, string name) where T : struct, Enum
        {
            // For example, name "Number" in an enum that defines it returns that member; a name
            // the enum lacks yields the value -1 cast to T.
            return Enum.IsDefined(typeof(T), name) ? (T)Enum.Parse(typeof(T), name) : (T)Enum.ToObject(typeof(T), -1);
        }

        /// <summary>
        /// Each read flips the stored order between Number and Alphabet and returns the new value:
        /// starting from Alphabet, the first read gives Number and the second Alphabet. LoadTree
        /// reads it only when no sort button is attached, so each such load alternates the order.
        /// </summary>
        TreeSortOrder nextParamSort { get { _paramSort = _paramSort == TreeSortOrder.Number ? TreeSortOrder.Alphabet : TreeSortOrder.Number; return _paramSort; } }
        #endregion

        #region Методы
        /// <summary>
        /// Загрузка дерева
        /// </summary>
        public void LoadTree(String FindNode, bool fullRefresh = false, String filterNodes = null)
        {
            // Filter mode freezes the tree; nothing is loaded.
            if (OnFilterMode)
                return;
            
            // Keeps tree_AfterSelect and tree_BeforeExpand quiet while the loader changes the
            // selection and expands nodes.
            AfterSelectOff = true;
            try
            {
                Param.treeView = tree;
                Param.ilTree = MainVar.ilConfTree;
                Param.dm = this.TreeDM;
                // The order comes from sortBtn, then from OldSortBtn, and only without either from
                // the toggling fallback.
                Param.sort = sortBtn != null ? ToTreeSort(sortBtn.SortOrder) : (OldSortBtn != null ? ToTreeSort(OldSortBtn.SortOrder) : nextParamSort);
                Param.fullRefresh = fullRefresh;
                Param.findNode = FindNode;
                Param.filterNodes = filterNodes;

                switch (Type)
                {
                    case eTreeType.ARMTree:
                        // ПРСМ
                        if (fullRefresh || (!Param.sortChanged && FindNode == "0"))
                        {
                            // A full refresh, or a load from the root "0" that is not a sort
                            // change, forgets which ARM branches were read and keeps only the root
                            // id 0, so branches are read again on their next expand.
                            TreeData.ArmExpandedList.Clear();
                            TreeData.ArmExpandedList.Add(0);
                        }
                        LoadArmTree2.LoadTree(Param);
                        // ARM and configuration trees raise AfterSelect only when the loader sets
                        // doSelectNode; the request-point tree always raises it, and the two
                        // selection modes do not raise it in this method.
                        if (Param.doSelectNode)
                        {
                            this.OnAfterSelect(null, null);
                        }
                        break;
                    case eTreeType.ConfTree:
                        if (fullRefresh || (!Param.sortChanged && FindNode == "0"))
                        {
                            TreeData.ConfExpandedList.Clear();
                            TreeData.ConfExpandedList.Add(0);
                        }
                        LoadConfTree2.LoadTree(Param);
                        if (Param.doSelectNode)
                        {
                            this.OnAfterSelect(null, null);
                        }
                        break;
                    case eTreeType.ReqPoint:
                        if (fullRefresh || (!Param.sortChanged && FindNode == "0"))
                        {
                            TreeData.ReqExpandedList.Clear();
                            TreeData.ReqExpandedList.Add(0);
                        }
                        LoadReqTree2.LoadTree(Param);
                        OnAfterSelect(null, null);
                        break;
                    case eTreeType.FiderSelect:
                        if (fullRefresh || (!Param.sortChanged && FindNode == "0"))
                        {
                            TreeData.ConfExpandedList.Clear();
                            TreeData.ConfExpandedList.Add(0);
                        }
                        // Both selection modes share the configuration expanded list and the same
                        // loader; only Type tells them apart.
                        LoadSelectFidersTree2.LoadTree(Param);
                        break;
                    case eTreeType.NodeSelect:
                        if (fullRefresh || (!Param.sortChanged && FindNode == "0"))
                        {
                            TreeData.ConfExpandedList.Clear();
                            TreeData.ConfExpandedList.Add(0);
                        }
                        LoadSelectFidersTree2.LoadTree(Param);
                        break;
                }
            }
            finally
            {
                // Cleared even when a loader throws; otherwise later selections would not reach
                // AfterSelect.
                AfterSelectOff = false;
            }
        }
        /// <summary>
        /// Refreshes around RefreshNode, or around FindNode when RefreshNode is null, without
        /// touching the expanded lists, the sort order or AfterSelectOff. ARM and configuration
        /// loads also set Param.useLink, which stays set for later calls.
        /// </summary>
        public void LoadTree(TreeNode RefreshNode, String FindNode)
        {
            if (OnFilterMode)
                return;
            switch (Type)
            {
                case eTreeType.ARMTree:
                    Param.findNode = RefreshNode == null ? FindNode : RefreshNode.Name;
                    Param.useLink = true;  
                    LoadArmTree2.LoadTree(Param);
                    break;
                case eTreeType.ConfTree:
                    Param.findNode = RefreshNode == null ? FindNode : RefreshNode.Name;
                    Param.useLink = true;
                    LoadConfTree2.LoadTree(Param);
                    break;
                case eTreeType.ReqPoint:
                    Param.findNode = RefreshNode == null ? FindNode : RefreshNode.Name;
                    LoadReqTree2.LoadTree(Param);
                    break;
                case eTreeType.FiderSelect:
                case eTreeType.NodeSelect:
                    Param.findNode = RefreshNode == null ? FindNode : RefreshNode.Name;
                    LoadSelectFidersTree2.LoadTree(Param);
                    break;
                // Unknown types return before the search below.
                default:
                    return;
            }
            
            // Find matches node Name keys at all levels, and the first hit is used. Setting
            // SelectedNode here raises AfterSelect normally because this overload does not set
            // AfterSelectOff.
            if (FindNode != "")
            {
                TreeNode[] nodes = tree.Nodes.Find(FindNode, true);
                if (nodes.Length > 0)
                {
                    tree.SelectedNode = nodes[0];
                    nodes[0].EnsureVisible();
                    tree.SelectedNode.Expand();
                }
            }
        }
        #endregion

        #region Drag and Drop
        /// <summary>
        /// One-shot timer: tree_DragOver starts it when the hovered node changes, and after 1000 ms
        /// it expands the node that hovering selected, so holding over a branch for a second opens
        /// it.
        /// </summary>
        private void timDrop_Tick(object sender, EventArgs e)
        {
            timDrop.Enabled = false;
            if (SchemeTree.SelectedNode != null)
                SchemeTree.SelectedNode.Expand();
        }

        /// <summary>
        /// Окончательное перетаскивание в дереве
        /// </summary>
        private void tree_DragDrop(object sender, DragEventArgs e)
        {
            // Stops any pending expand so the drop target does not open later.
            timDrop.Enabled = false;
            if (e.Effect != DragDropEffects.Move)
            {
                return;
            }

            // Drop coordinates arrive in screen space and are converted to tree coordinates before
            // hit-testing.
            Point MousePos = SchemeTree.PointToClient(new Point(e.X, e.Y));
            TreeNode NodeOver = SchemeTree.GetNodeAt(MousePos);
            // Node Name values hold numeric database ids; dropping a node on itself changes
            // nothing.
            int sourceID = int.Parse(sourceNode.Name);
            int destID = int.Parse(NodeOver.Name);
            if (sourceID == destID)
            {
                return;
            }
            if (NodeOver != null)
            {
                // The node is detached, its parent is updated in the database and it is attached
                // under the target, so the tree on screen matches the new ParentRef.
                sourceNode.Remove();
                // Only configuration and request-point trees store the new parent; other types
                // only move the node on screen.
                switch (Type)
                {
                    case eTreeType.ConfTree:
                        TreeDM.ExecCommand("update t_ConfTree set ParentRef={0} where idNode={1}",
                            destID, sourceID);
                        break;
                    case eTreeType.ReqPoint:
                        TreeDM.ExecCommand("update t_ReqTree set parentRef={0} where idNode={1}",
                            destID, sourceID);
                        break;
                }
                NodeOver.Nodes.Add(sourceNode);
                NodeOver.Expand();
                SchemeTree.Invalidate();
                // Logs the move with the moved node's text and id.
                String log = String.Format(CommonResource.mMovePoint, sourceNode.Text);
                MainVar.ToDbLog(MainVar.DbLogMessageType.MoveNode, sourceID, log);
            }
            // Reselects the moved node in its new place.
            SchemeTree.SelectedNode = sourceNode;
        }

        // Проверяет можно ли перетаскивать в этот узел
        private void tree_DragOver(object sender, DragEventArgs e)
        {
            // Starts at None, so any hover that fails the checks below refuses the drop.
            e.Effect = DragDropEffects.None;

            // Прокрутка если мышка ушла
            Point MousePos = SchemeTree.PointToClient(new Point(e.X, e.Y));

            // Within 20 pixels of the bottom edge the tree is sent message 277 with wParam 1, and
            // within 20 pixels of the top with wParam 0; for a 300-pixel tree, Y = 285 gives 305 >
            // 300 and takes the first branch.
            if (MousePos.Y + 20 > SchemeTree.Height)
            {
                ecLogger.SendMessage(SchemeTree.Handle, 277, (IntPtr)1, (IntPtr)0);
            }
            else if (MousePos.Y < 20)
            {
                ecLogger.SendMessage(SchemeTree.Handle, 277, (IntPtr)0, (IntPtr)0);
            }

            switch (Type)
            {
                case eTreeType.ConfTree:
                    // Hit-test on configuration nodes; an empty area gives null and leaves the
                    // effect at None.
                    ConfTreeNode NodeOverC = (ConfTreeNode)SchemeTree.GetNodeAt(MousePos);
                    if (NodeOverC != null)
                    {
                        bool canTransfer = false;
                        int pTypeRef = NodeOverC.IDType;
                        DataSet dsNodes = new DataSet();
                        // The LIKE pattern needs a space on both sides of the type id, so id 5
                        // matches " 5 " in ParentType but not 15 or 51. Each returned row is a
                        // node type allowed under the hovered node's type.
                        TreeDM.ExecQry(dsNodes, "nodes", "select * from sp_TypeNode where ParentType like '% {0} %'", false, pTypeRef);
                        if (dsNodes.Tables["nodes"].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsNodes.Tables["nodes"].Rows)
                            {
                                // The move is allowed if the dragged node's TypeDenom equals that
                                // of any returned row.
                                if (((ConfTreeNode)sourceNode).TypeDenom == dr["TypeDenom"].ToString())
                                    canTransfer = true;
                            }
                        }
                        // The drop is refused on the node itself, on its current parent and on
                        // read-only targets. The read-only check shows no message box because
                        // DragOver fires repeatedly.
                        if ((NodeOverC != sourceNode) & canTransfer & NodeOverC != sourceNode.Parent && !CheckReadonly(NodeOverC, false))
                        {
                            e.Effect = DragDropEffects.Move;
                        }

                        // Only a change of hovered node selects it and restarts the timer; the
                        // timer stays off while the cursor is over the dragged node.
                        if (NodeOverC != lastNode)
                        {
                            SchemeTree.SelectedNode = NodeOverC;
                            lastNode = NodeOverC;
                            timDrop.Enabled = (NodeOverC != sourceNode);
                        }
                    }
                    break;
                case eTreeType.ReqPoint:
                    ReqTreeNode NodeOverR = (ReqTreeNode)SchemeTree.GetNodeAt(MousePos);
                    if (NodeOverR != null)
                    {
                        // Request-point nodes can only be dropped into GROUP or ROOT nodes other
                        // than the dragged node and its current parent.
                        if (NodeOverR != sourceNode & (NodeOverR.TypeNode == "GROUP" || NodeOverR.TypeNode == "ROOT")
                            && NodeOverR != sourceNode.Parent)
                        {
                            e.Effect = DragDropEffects.Move;

                        }
                        if (NodeOverR != lastNode)
                        {
                            SchemeTree.SelectedNode = NodeOverR;
                            lastNode = NodeOverR;
                            timDrop.Enabled = false;
                            // Switching Enabled off and on restarts the 1000 ms countdown for the
                            // newly hovered node.
                            timDrop.Enabled = (NodeOverR != sourceNode);                            
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true only when read-only checking is on, a node is given, the current user uses
        /// roles, and the node, one of its parents or the user's rights make it read-only. The
        /// warning box appears only when showMsg is true.
        /// </summary>
        private bool CheckReadonly(ConfTreeNode node, bool showMsg)
        {
            if (LoadConfTree.UseReadonly)
            {
                if (node != null && MainVar.UserInfo.useEcRole)
                {
                    if (node.ReadOnly || node.GetParentsRdOnly(node) || node.ReadOnlyForUser)
                    {
                        if (showMsg)
                            MessageBox.Show(this, CommonResource.wReadonlyObject ,CommonResource.cWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Starts a drag only for the node that is both selected and dragged. On a configuration
        /// tree METER nodes and read-only nodes are refused; on a request-point tree only GROUP and
        /// PORT nodes can be dragged.
        /// </summary>
        private void tree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (SchemeTree.SelectedNode == null)
                return;
            if (e.Item == null)
                return;
            if (SchemeTree.SelectedNode != e.Item)
                return;
            TreeNode node = null;

            try
            {
                switch (Type)
                {
                    case eTreeType.ConfTree:
                        if (!(e.Item is ConfTreeNode))
                            return;
                        node = (TreeNode)e.Item;
                        if (((ConfTreeNode)node).TypeDenom == "METER")
                            return;
                        if (CheckReadonly((ConfTreeNode)node, false))
                            return;
                        break;
                    case eTreeType.ReqPoint:
                        if (!(e.Item is ReqTreeNode))
                            return;
                        node = (TreeNode)e.Item;
                        if (((ReqTreeNode)node).TypeNode != "GROUP" && ((ReqTreeNode)node).TypeNode != "PORT")
                            return;
                        break;
                }
                // lastNode is cleared so the first DragOver event treats its hovered node as new.
                lastNode = null;
                sourceNode = node;
                sourceNode.Collapse();
                // The payload string is not read back; the drop handlers use sourceNode instead.
                DoDragDrop(SchemeTree.SelectedNode.ToString(), DragDropEffects.Move);
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// A click on empty space clears the selection.
        /// </summary>
        private void tree_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                TreeView tw = (TreeView)sender;

                if (tw.GetNodeAt(e.Location) == null)
                {   
                    tw.SelectedNode = null;
                }
            }
            catch { }
        }

        #region Выбор нескольких узлов

        /// <summary>
        /// In multi-select FiderSelect mode, when the user (not StateChecker) checks an unchecked
        /// node, its branch must be fully in memory so that checking reaches every descendant.
        /// Unread branches are loaded with readAllSubNodes before the check completes.
        /// </summary>
        private void tree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (Param.multiSelect &&
            !StateChecker._programChecking &&
                Type == eTreeType.FiderSelect
                && e.Node != null && !e.Node.Checked)
            {
                try
                {
                    // Если в ветке не было загрузок подветок уарем, то загружаем ветку
                    // Загрузка начинается с выбранного узла
                    // Часть оптимизированной скорости дерева. Иначе выбор узла и щелчок по [+] значков не загружает подветки.
                    if (!WasExpanded(e.Node.Name))
                    {
                        ConfTreeNode node = e.Node as ConfTreeNode;
                        // FIDER and METER nodes need no sub-branch loading.
                        if (node.TypeDenom != "FIDER" && node.TypeDenom != "METER")
                        {
                            // readAllSubNodes makes this load read the whole subtree from the node
                            // rather than one level; it is reset right after the load and again in
                            // finally.
                            Param.readAllSubNodes = true;
                            this.LoadTree(e.Node.Name);
                            Param.readAllSubNodes = false;
                            // The WasExpanded test above already recorded this node;
                            // setWasExpandedToSon then records every loaded descendant so
                            // tree_BeforeExpand will not reload them.
                            WasExpanded(e.Node.Name);
                            setWasExpandedToSon(e.Node);
                        }
                    }
                    else if (e.Node.IsExpanded) // Если была раскрыта, но уже не загружалась
                    {
                        // An expanded branch already has its direct children, but each child
                        // branch not yet read is loaded whole here.
                        foreach (ConfTreeNode n in e.Node.Nodes)
                        {
                            if (n.TypeDenom != "FIDER" && n.TypeDenom != "METER")
                            {
                                if (!WasExpanded(n.Name))
                                {
                                    Param.readAllSubNodes = true;
                                    this.LoadTree(n.Name);
                                    Param.readAllSubNodes = false;
                                    WasExpanded(n.Name);
                                    setWasExpandedToSon(n);
                                }
                            }
                        }
                    }
                }
                catch { }
                finally
                {
                    // Always cleared, even when a load throws and the empty catch swallows the
                    // exception.
                    Param.readAllSubNodes = false;
                }
            }
        }

        /// <summary>
        /// Walks the loaded subtree depth-first and records every configuration node except FIDER
        /// and METER in the expanded list; WasExpanded is called only for that recording side
        /// effect.
        /// </summary>
        private void setWasExpandedToSon(TreeNode root)
        {
            foreach (TreeNode n in root.Nodes)
            {
                if (n is ConfTreeNode)
                {
                    if (((ConfTreeNode)n).TypeDenom != "FIDER" && ((ConfTreeNode)n).TypeDenom != "METER")
                    {
                        WasExpanded(n.Name);
                        setWasExpandedToSon(n);
                    }
                }
            }
        }

        /// <summary>
        /// Обработка выбора при FiderSelect
        /// </summary>
        private void tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Reacts only to user checks in the selection modes; programmatic checks and unchecks
            // are ignored.
            if (!_programCheck && e.Node.Checked &&
                (Type == eTreeType.FiderSelect || Type == eTreeType.NodeSelect))
            {
                LastCheckedNode = e.Node as ConfTreeNode;
                if (!Param.multiSelect)
                {
                    if (Type == eTreeType.FiderSelect)
                    {
                        // In single FiderSelect mode only FIDER, LINK, CALCDATA, TARIFF and PL
                        // nodes may be chosen. Any other type shows an error and is unchecked;
                        // that uncheck re-enters this handler but fails the Checked test.
                        if (LastCheckedNode.TypeDenom != "FIDER" && LastCheckedNode.TypeDenom != "LINK" 
                            && LastCheckedNode.TypeDenom != "CALCDATA" && LastCheckedNode.TypeDenom != "TARIFF" && LastCheckedNode.TypeDenom != "PL")
                        {
                            Err.ShowError(CommonResource.mChoiceErr, CommonResource.mWrongType);
                            LastCheckedNode.Checked = false;
                            return;
                        }
                    }
                    // With _programCheck raised, every root and its descendants are unchecked and
                    // then the last node is checked again, leaving one checked node. The flag
                    // keeps these changes from being treated as user checks.
                    _programCheck = true;
                    foreach (TreeNode node in tree.Nodes)
                    {
                        node.Checked = false;
                        StateChecker.CheckAllSons(node, null);
                    }
                    LastCheckedNode.Checked = true;
                    _programCheck = false;
                }
            }
        }
        #endregion

        #region быстрая работа дерева
        /// <summary>
        /// Tests and records in one call. A numeric id not yet in the list for the current tree
        /// type is added and false is returned. An id already present returns true, unless
        /// Param.fullRefresh is set, in which case it is removed and false is returned. Non-numeric
        /// ids return false and are not recorded.
        /// </summary>
        private bool WasExpanded(String nodeId)
        {
            int? nodeidinum = null;
            int nodeid;
            bool retVal = false;
            if (Int32.TryParse(nodeId, out nodeid))
            {
                nodeidinum = nodeid;
                // ARM and request-point trees have their own lists; every other type, including
                // the two selection modes, shares the configuration list.
                switch (type)
                {
                    case eTreeType.ARMTree:
                        if (!TreeData.ArmExpandedList.Contains((int)nodeidinum))
                        {
                            // Чтобы не тормозило. 2000 узлов уже существенно. Дальше не будет обрабатываться (Индекс вне диапазуона)
                            if (TreeData.ArmExpandedList.Count > 2000)
                                TreeData.ArmExpandedList.Clear();
                            TreeData.ArmExpandedList.Add((int)nodeidinum);
                        }
                        else
                        {
                            // Under a full refresh a second visit forgets the id, so the next call
                            // records it again as new.
                            if (Param.fullRefresh)
                                TreeData.ArmExpandedList.Remove((int)nodeidinum);
                            else
                                retVal = true;
                        }
                        break;
                    case eTreeType.ReqPoint:
                        if (!TreeData.ReqExpandedList.Contains((int)nodeidinum))
                        {
                            // Чтобы не тормозило. 2000 узлов уже существенно. Дальше не будет обрабатываться (Индекс вне диапазуона)
                            if (TreeData.ReqExpandedList.Count > 2000)
                                TreeData.ReqExpandedList.Clear();
                            TreeData.ReqExpandedList.Add((int)nodeidinum);
                        }
                        else
                        {
                            if (Param.fullRefresh)
                                TreeData.ReqExpandedList.Remove((int)nodeidinum);
                            else
                                retVal = true;
                        }
                        break;
                    default:
                        if (!TreeData.ConfExpandedList.Contains((int)nodeidinum))
                        {
                            // Чтобы не тормозило. 2000 узлов уже существенно. Дальше не будет обрабатываться (Индекс вне диапазуона)
                            if (TreeData.ConfExpandedList.Count > 2000)
                                TreeData.ConfExpandedList.Clear();
                            TreeData.ConfExpandedList.Add((int)nodeidinum);
                        }
                        else
                        {
                            if (Param.fullRefresh)
                                TreeData.ConfExpandedList.Remove((int)nodeidinum);
                            else
                                retVal = true;
                        }
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Lazy loading for the speed tree: the first time a branch is opened, the tree type
        /// decides whether the branch must be read, and if so it is reloaded from that node. Does
        /// nothing while AfterSelectOff is set, so expansions made during a load or collapse do not
        /// start nested loads.
        /// </summary>
        private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (this.AfterSelectOff || !MainVar.UseSpeedTree)
                return;
            
            try
            {
                this.AfterSelectOff = true;
                if (!OnFilterMode && e != null && e.Node != null && e.Node.Nodes != null)
                {
                    // WasExpanded records the node, so the next expand of the same branch skips
                    // loading.
                    if (!this.WasExpanded(e.Node.Name))
                    {
                        bool needRefresh = false;
                        bool refSetChecked = false;
                        switch (Type)
                        {
                            case eTreeType.ARMTree:
                                // Manual-only ARM trees do not load on expand.
                                if (Param.onlyUseManual)
                                {
                                    needRefresh = false;
                                }
                                else
                                {
                                    ViewTreeNode n = (ViewTreeNode)e.Node;
                                    // Leaf types do not load. A branch that already has children
                                    // is reloaded only if some child is not a FIDER, so a branch
                                    // whose children are all FIDER nodes is left as it is.
                                    needRefresh = (n.TypeDenom != "FIDER" && n.TypeDenom != "METER" && n.TypeDenom != "CALCDATA" && n.TypeDenom != "LINK");
                                    if (needRefresh)
                                    {
                                        if (n.Nodes.Count>0)
                                        {
                                            needRefresh = false;
                                            foreach (ViewTreeNode nn in n.Nodes)
                                            {
                                                if (nn.TypeDenom != "FIDER")
                                                {
                                                    needRefresh = true;
                                                    break; 
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case eTreeType.ConfTree:
                                ConfTreeNode nc = (ConfTreeNode)e.Node;
                                // A FIDER with children is complete, but one without children
                                // still loads; METER, CALCDATA and LINK nodes do not load.
                                if (nc.TypeDenom == "FIDER" && nc.Nodes.Count > 0)
                                {
                                    needRefresh = false;
                                }
                                else 
                                    needRefresh = (nc.TypeDenom != "METER" && nc.TypeDenom != "CALCDATA" && nc.TypeDenom != "LINK");
                                break;
                            case eTreeType.ReqPoint:
                                // Every request-point node except PORT loads on its first expand.
                                needRefresh = ((ReqTreeNode)e.Node).TypeNode != "PORT";
                                break;
                            case eTreeType.FiderSelect:
                            case eTreeType.NodeSelect:
                                needRefresh = ((ConfTreeNode)e.Node).TypeDenom != "FIDER" && ((ConfTreeNode)e.Node).TypeDenom != "METER";
                                // Remembers a checked branch so its check can be restored if the
                                // reload cleared it.
                                refSetChecked =  needRefresh && e.Node.Checked;
                                break;
                        }
                        if (needRefresh)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            this.LoadTree(e.Node.Name);
                            if (refSetChecked && !e.Node.Checked)
                                e.Node.Checked = true;
                        }
                    }
                }
            }
            finally
            {
                AfterSelectOff = false;
                // Restores the cursor that was set to WaitCursor before loading.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// The splitter is shown only while the filter panel is expanded.
        /// </summary>
        private void pFilter_SizeChanged(object sender, EventArgs e)
        {
            split.Visible = !this.pFilter.Collapsed;
        }

        private void split_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Stores the dragged height so the panel reopens at that size.
            this.pFilter.OpenHeight = this.pFilter.Height;
        }

        /// <summary>
        /// With no button assigned and the filter tree enabled, the panel's own sort button is
        /// used; assigning it through sortBtn also wires its click handler.
        /// </summary>
        private void TreeControl_Load(object sender, EventArgs e)
        {
            if (this.sortBtn == null)
                this.sortBtn = MainVar.UseFilterTree ? pFilter.sortButton : null;
        }

        /// <summary>
        /// Suppresses AfterSelect while a collapse may move the selection onto the collapsed node.
        /// </summary>
        private void tree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            this.AfterSelectOff = true;
        }

        private void tree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Clearing the selection happens while AfterSelectOff is still true, so any
            // AfterSelect it raises is suppressed; the flag is lowered afterwards.
            this.SchemeTree.SelectedNode = null;
            this.AfterSelectOff = false;
        }

        #region Компоненты формы
        /// <summary>
        /// Disposes the timer held in components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows reverse add order, so pFilter (added last) sits at the top, the 2-pixel
        /// splitter below it, and the tree fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timDrop = new System.Windows.Forms.Timer(this.components);
            this.split = new Splitter();
            this.tree = new MWControls.MWTreeView();
            this.pFilter = new ParamFilter();
            this.SuspendLayout();
            // 
            // timDrop
            // 
            this.timDrop.Interval = 1000;
            this.timDrop.Tick += new EventHandler(this.timDrop_Tick);
            // 
            // split
            // 
            this.split.Dock = DockStyle.Top;
            this.split.Location = new Point(0, 24);
            this.split.MinSize = 70;
            this.split.Name = "split";
            this.split.Size = new Size(263, 2);
            this.split.TabIndex = 40;
            this.split.TabStop = false;
            this.split.Visible = false;
            this.split.SplitterMoved += new SplitterEventHandler(this.split_SplitterMoved);
            // 
            // tree
            // 
            this.tree.CheckedNodes = new Hashtable();
            this.tree.Dock = DockStyle.Fill;
            this.tree.HideSelection = false;
            this.tree.Indent = 27;
            this.tree.ItemHeight = 24;
            this.tree.Location = new Point(0, 26);
            this.tree.MultiSelect = MWControls.TreeViewMultiSelect.Classic;
            this.tree.Name = "tree";
            this.tree.PathSeparator = "/";
            this.tree.SelNodes = new Hashtable();
            this.tree.ShowNodeToolTips = true;
            this.tree.Size = new Size(263, 337);
            this.tree.TabIndex = 38;
            this.tree.BeforeCheck += new TreeViewCancelEventHandler(this.tree_BeforeCheck);
            this.tree.AfterCheck += new TreeViewEventHandler(this.tree_AfterCheck);
            this.tree.BeforeCollapse += new TreeViewCancelEventHandler(this.tree_BeforeCollapse);
            this.tree.AfterCollapse += new TreeViewEventHandler(this.tree_AfterCollapse);
            this.tree.BeforeExpand += new TreeViewCancelEventHandler(this.tree_BeforeExpand);
            this.tree.AfterSelect += new TreeViewEventHandler(this.tree_AfterSelect);
            this.tree.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
            this.tree.MouseDown += new MouseEventHandler(this.tree_MouseDown);
            // 
            // pFilter
            // 
            this.pFilter.BackColor = Color.Transparent;
            this.pFilter.Collapsed = true;
            this.pFilter.Dock = DockStyle.Top;
            this.pFilter.Location = new Point(0, 0);
            this.pFilter.Name = "pFilter";
            this.pFilter.ShowSortButton = true;
            this.pFilter.Size = new Size(263, 24);
            this.pFilter.TabIndex = 39;
            this.pFilter.SizeChanged += new EventHandler(this.pFilter_SizeChanged);
            // 
            // TreeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.split);
            this.Controls.Add(this.pFilter);
            this.Name = "TreeControl";
            this.Size = new Size(263, 363);
            this.Load += new EventHandler(this.TreeControl_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Values stored through SelectType; -1 marks no selection kind.
        /// </summary>
        public enum eSelectType
        {
            None = -1,
            Uzels = 0,
            Fiders = 1
        }
        /// <summary>
        /// Tree kinds handled by LoadTree, WasExpanded and the drag handlers; None is -1, but an
        /// unset Type reads ConfTree (0).
        /// </summary>
        public enum eTreeType
        {
            None = -1,
            ConfTree = 0,        // ЭСС
            ReqPoint = 1,        //ТУ
            FiderSelect = 2,
            NodeSelect = 3,
            ARMTree = 4,
        }
    }
    
}
