/*
 * Shows a peak-load analysis for metering objects picked from a tree. LoadTree fills trvFiders
 * through LoadViewTree and prunes it to the node type chosen in nodeType. While pruning, it
 * records each such node's fider list in nodeFiders. RefreshGrid needs that map, so the tree must
 * be loaded before a refresh can find anything. RefreshGrid takes the selected objects, the date
 * range and the zone set from cbbZoneSut, queries half-hour data once per object, and fills
 * grdPeakLoad with daily peaks per zone and direction, then subtotals and a total. Form geometry,
 * toggle buttons, selectors and grid widths are restored from Config.Instance on Load and written
 * back on close.
 */
namespace ARM
{
    using Common;
    using ComponentFactory.Krypton.Navigator;
    using ComponentFactory.Krypton.Toolkit;
    using MWControls;
    using Office;
    using Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// MDI child form. Activated registers it with the parent MainW and enables export and refresh
    /// there. FormClosed disables them again.
    /// </summary>
    public class fViewPeakLoadAnalysis : fBaseViewForm
    {
        /// <summary>
        /// The resource type passed to the tree loader. resSelect replaces it whenever a valid
        /// value is chosen.
        /// </summary>
        private int eType = 1;
        /// <summary>
        /// One '0' per decimal place. For example, a PrecisionGR of 3 gives "000", and
        /// CellFormatting turns that into "0.000".
        /// </summary>
        private string cellFormat = new string('0', Config.Instance.PrecisionGR);
        private IContainer components;
        private KryptonSplitContainer spcMain;
        private KryptonPanel panMain;
        private KryptonHeaderGroup HGToolFider;
        private ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private KryptonPanel kryptonPanel1;
        private KryptonDateTimePicker dtpEnd;
        private KryptonDateTimePicker dtpStart;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel1;
        /// <summary>
        /// Assigned from MainVar.localDM in the constructor. Every grid, zone and direction query
        /// goes through it.
        /// </summary>
        private DM dm;
        /// <summary>
        /// Type of the node last selected in trvFiders. It starts empty, so the first selection of
        /// a node with a non-empty type resets the multi-selection.
        /// </summary>
        private string currSelNodeDenom = string.Empty;
        private KryptonNavigator tcnTree;
        private KryptonPage tabFider;
        private MWTreeView trvFiders;
        private TreeFinder trfFiders;
        private ARM.Common.NodeTypeSelect nodeType;
        private ARM.Common.SchemeSelect schemeSelect;
        private ARM.Common.ResSelect resSelect;
        private KryptonHeaderGroup hrgSwitchers;
        private ButtonSpecHeaderGroup buttonSpecHeaderGroup5;
        private KryptonPanel panSwitchersF;
        private KryptonCheckButton btnFinder;
        private KryptonCheckButton btnTree;
        private KryptonCheckButton btnRes;
        private KryptonPage tabCalcData;
        public MWTreeView trvCalcData;
        private TreeFinder trfCalcData;
        private KryptonHeaderGroup hrgSwitchersCD;
        private ButtonSpecHeaderGroup buttonSpecHeaderGroup3;
        private KryptonPanel kryptonPanel18;
        private KryptonCheckButton btnFinderCD;
        /// <summary>
        /// Maps each node of the selected type to the fider list string that LoadViewTree returns.
        /// That string is inserted directly into the IN (...) clauses of RefreshGrid.
        /// </summary>
        private Dictionary<TreeNode, string> nodeFiders = new Dictionary<TreeNode, string>();
        private KryptonPanel kryptonPanel2;
        private KryptonPanel kryptonPanel3;
        private KryptonButton kryptonButton1;
        private KryptonPanel kryptonPanel4;
        private KryptonTextBox kryptonTextBox1;
        /// <summary>
        /// Nodes are collected here and removed afterwards, because a TreeNodeCollection cannot be
        /// changed while it is being enumerated.
        /// </summary>
        private List<ViewTreeNode> delNodes = new List<ViewTreeNode>();
        private KryptonCheckButton btnSelectLeaf;
        private KryptonLabel label1;
        private KryptonComboBox cbbZoneSut;
        /// <summary>
        /// The first seven columns come from the designer. RefreshGrid appends one column per day
        /// after them and removes those columns on the next refresh.
        /// </summary>
        private KryptonDataGridView grdPeakLoad;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZoneId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colObject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZoneSut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItog;
        private StatusStrip stsProgress;
        /// <summary>
        /// Shown only while RefreshGrid fills rows. Its maximum is recomputed on each refresh.
        /// </summary>
        private ToolStripProgressBar prbProgress;
        private KryptonButton btnRefresh;
        /// <summary>
        /// Its order is passed to the tree loader on every LoadTree and is kept in Config as an
        /// int.
        /// </summary>
        private SortButton sortBtn;

        /// <summary>
        /// SetLang must follow InitializeComponent because it writes headers into the designer
        /// columns by index. LoadZones and later code in Load use dm, which is set here before Load
        /// runs.
        /// </summary>
        public fViewPeakLoadAnalysis()
        {
            this.InitializeComponent();
            this.SetLang();
            this.dm = MainVar.localDM;
        }

        /// <summary>
        /// Columns 0 and 1 are hidden and keep empty headers. Indices 2 to 6 map to path, object,
        /// zone, direction and total, so reordering the designer columns would put captions on the
        /// wrong columns.
        /// </summary>
        public void SetLang()
        {
            this.Text = CommonResource.cAnalyzePeak;
            this.tabCalcData.Text = CommonResource.tabCalcPar;
            this.tabFider.Text = CommonResource.tabTreeFider;
            this.label1.Text = CommonResource.mnZoneSut;
            // The label resources are trimmed before display.
            this.kryptonLabel1.Text = CommonResource.lblFrom.Trim();
            this.kryptonLabel2.Text = CommonResource.lblTo.Trim();
            this.btnRefresh.Text = CommonResource.btRefresh;
            this.nodeType.Text = CommonResource.lblGroupType;
            this.grdPeakLoad.Columns[2].HeaderText = CommonResource.colScriptPath;
            this.grdPeakLoad.Columns[3].HeaderText = CommonResource.cPoint;
            this.grdPeakLoad.Columns[4].HeaderText = CommonResource.colZoneDay;
            this.grdPeakLoad.Columns[5].HeaderText = CommonResource.cDr;
            this.grdPeakLoad.Columns[6].HeaderText = CommonResource.cOverall;
        }

        private void fViewPeakLoadAnalysis_Load(object sender, EventArgs e)
        {
            MainVar.FixFormIcon(this);
            // A saved size is applied only when it is at least 120 wide and 40 high. A saved
            // location is applied only when both coordinates are non-negative, so an unset or
            // off-screen value keeps the designer default.
            if ((Config.Instance.plaFormSize.Height >= 40) && (Config.Instance.plaFormSize.Width >= 120))
            {
                base.Size = Config.Instance.plaFormSize;
            }
            if ((Config.Instance.plaFormLoc.X >= 0) && (Config.Instance.plaFormLoc.Y >= 0))
            {
                base.Location = Config.Instance.plaFormLoc;
            }
            base.WindowState = Config.Instance.plaFormState;
            // The saved splitter distance is applied only when Config.Instance.vfTreeWidth is
            // greater than 0x19.
            if (Config.Instance.vfTreeWidth > 0x19)
            {
                this.spcMain.SplitterDistance = Config.Instance.plaSplitterDistance;
            }
            // The stored int is cast back to the TreeSortOrder enum. The same cast in reverse
            // happens in FormClosed.
            this.sortBtn.SortOrder = (Common.TreeSortOrder) Config.Instance.PeakLoadTreeSortOrder;
            // Schemes are loaded for the current resource before the saved resource and scheme
            // values are restored.
            this.schemeSelect.LoadSchemes(this.resSelect.SelectedValue);
            this.resSelect.SelectedValue = Config.Instance.plaCbbResValue;
            this.schemeSelect.SelectedValue = Config.Instance.plaCbbTreeValue;
            // If no FIDER node is found, .Parent throws. The catch then falls back to the "FIDER"
            // node type.
            try
            {
                // GetFiderNode reads trvFiders, so it only finds a node if the tree has been
                // filled by this point. It then takes the type of that FIDER node's parent as the
                // default node type.
                this.nodeType.SelectedValue = (((ViewTreeNode) this.GetFiderNode(null).Parent).TypeDenom);
            }
            catch
            {
                this.nodeType.SelectedValue = "FIDER";
            }
            // LoadZones binds the zone sets and already selects the first one. The next line
            // selects it again.
            this.LoadZones();
            this.cbbZoneSut.SelectedIndex = 0;
            // The key "plaGrdPeakLoad" must match the one used in FormClosed for the widths to
            // round-trip.
            MainVar.RestoreGridColumnsWidth("plaGrdPeakLoad", this.grdPeakLoad);
            // Each chained assignment sets a toggle's check state from Config and uses the same
            // value for the matching selector's visibility.
            this.resSelect.Visible = this.btnRes.Checked = Config.Instance.plaBtnResChecked;
            this.schemeSelect.Visible = this.btnTree.Checked = Config.Instance.plaBtnTreeChecked;
            this.trfFiders.Visible = this.btnFinder.Checked = Config.Instance.plaBtnFinderChecked;
            // btnSelectLeaf reacts to Click, not CheckedChanged, so setting Checked in code does
            // not reach its handler. nodeType's visibility is therefore set in this same
            // statement.
            this.nodeType.Visible = this.btnSelectLeaf.Checked = Config.Instance.plaBtnSelectLeafChecked;
            // A new ToolTip is created on each Load to attach hover captions to the four toggle
            // buttons.
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.btnRes, CommonResource.cResourceType);
            toolTip.SetToolTip(this.btnTree, CommonResource.cSchemes);
            toolTip.SetToolTip(this.btnFinder, CommonResource.cSearch);
            toolTip.SetToolTip(this.btnSelectLeaf, CommonResource.cNodeType);
            // Both pickers start on today's date, so a first refresh covers a single day and adds
            // one date column.
            this.dtpStart.Value = this.dtpEnd.Value = DateTime.Now;
            // Only the fider tab is shown. The calculated-data tree is kept but hidden.
            this.tabCalcData.Visible = false;
        }

        private void fViewPeakLoadAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The splitter distance is read before the window state is changed below.
            Config.Instance.plaSplitterDistance = this.spcMain.SplitterDistance;
            FormWindowState windowState = base.WindowState;
            // The window is restored to Normal first, so the saved size and location are its
            // normal bounds. The real state is saved separately.
            if (windowState != FormWindowState.Normal)
            {
                base.WindowState = FormWindowState.Normal;
            }
            Config.Instance.plaFormSize = base.Size;
            Config.Instance.plaFormLoc = base.Location;
            Config.Instance.plaFormState = windowState;
            if (schemeSelect.SelectedValue != int.MinValue)
            {
                Config.Instance.plaCbbResValue = this.resSelect.SelectedValue;
            }
            if (schemeSelect.SelectedValue != int.MinValue)
            {
                Config.Instance.plaCbbTreeValue = this.schemeSelect.SelectedValue;
            }
            // The node type is saved even though Load derives it from the tree.
            Config.Instance.plaCbbTreeNodeValue = this.nodeType.SelectedValue;
            Config.Instance.plaBtnResChecked = this.btnRes.Checked;
            Config.Instance.plaBtnTreeChecked = this.btnTree.Checked;
            Config.Instance.plaBtnFinderChecked = this.btnFinder.Checked;
            Config.Instance.plaBtnFinderCDChecked = this.btnFinderCD.Checked;
            Config.Instance.plaBtnSelectLeafChecked = this.btnSelectLeaf.Checked;
            Config.Instance.PeakLoadTreeSortOrder = (int) this.sortBtn.SortOrder;
            // Column widths are saved under the same key that Load restores from.
            MainVar.SaveGridColumnsWidth("plaGrdPeakLoad", this.grdPeakLoad);
            ((MainW) base.MdiParent).MDIActiveForm = null;
            ((MainW) base.MdiParent).mnToExcel.Enabled = false;
            ((MainW) base.MdiParent).mnPrint.Enabled = false;
            ((MainW) base.MdiParent).mnTimeRefresh.Enabled = false;
            ((MainW) base.MdiParent).mnRefresh.Enabled = false;
            ((MainW) base.MdiParent).RefreshMenu();
            // Saved once, after every setting above has been assigned, so they are persisted
            // together.
            Config.Instance.Save();
        }

        /// <summary>
        /// Runs on every activation. It points the parent's MDIActiveForm at this form so its menu
        /// commands reach ToExcel and RefreshData here.
        /// </summary>
        private void fViewPeakLoadAnalysis_Activated(object sender, EventArgs e)
        {
            // Print stays disabled while this form is active. Only export and refresh are offered.
            if (this.ParentForm != null)
            {
                ((MainW) this.ParentForm).MDIActiveForm = this;
            }
            ((MainW) base.MdiParent).mnToExcel.Enabled = true;
            ((MainW) base.MdiParent).mnPrint.Enabled = false;
            ((MainW) base.MdiParent).mnTimeRefresh.Enabled = true;
            ((MainW) base.MdiParent).mnRefresh.Enabled = true;
            ((MainW) base.MdiParent).RefreshMenu();
        }

        /// <summary>
        /// Delegates to RefreshGrid, so a refresh from the parent menu rebuilds the grid exactly as
        /// the Refresh button does.
        /// </summary>
        public override void RefreshData()
        {
            this.RefreshGrid();
        }

        private void LoadZones()
        {
            // Each row of sp_seasonw is one zone set. Its name is shown and its idstree is kept as
            // the value.
            string q = "SELECT * FROM sp_seasonw";
            DataTable dataTable = this.dm.ExecQryNE(q, new object[0]);
            this.cbbZoneSut.DisplayMember = "name";
            // idstree is the value that RefreshGrid puts into its zone queries.
            this.cbbZoneSut.ValueMember = "idstree";
            this.cbbZoneSut.DataSource = dataTable;
            // Selects the first zone set. RefreshGrid always reads SelectedValue, so some set must
            // be selected before a refresh.
            this.cbbZoneSut.SelectedIndex = 0;
            // Widens the drop-down to fit the longest "name" value.
            MainVar.AdjustDropDownWidth(this.cbbZoneSut.ComboBox, "name");
        }

        /// <summary>
        /// Goes down only through the first child at each level, so it finds a FIDER node only on
        /// that first-child path. Otherwise it returns null.
        /// </summary>
        private ViewTreeNode GetFiderNode(ViewTreeNode node)
        {
            if ((node != null) && (node.TypeDenom == "FIDER"))
            {
                return node;
            }
            foreach (ViewTreeNode childNode in (node == null) ? this.trvFiders.Nodes : node.Nodes)
            {
                return this.GetFiderNode(childNode);
            }
            // Reached only for a non-FIDER node with no children, or when the tree has no roots.
            return null;
        }

        /// <summary>
        /// Searches depth-first with a case-insensitive substring match. It selects only the first
        /// matching node and stops there.
        /// </summary>
        private bool FindNode(TreeNode node, string findText)
        {
            // A null start node yields false without searching.
            if (node == null)
            {
                return false;
            }
            foreach (TreeNode childNode in node.Nodes)
            {
                // Both sides are upper-cased on every comparison, so "abc" matches a node text
                // "xABCx". An empty findText matches the first child visited.
                if (childNode.Text.ToUpper().Contains(findText.ToUpper()))
                {
                    // Clears the multi-selection first, so after a match only the found node is
                    // selected.
                    this.trvFiders.ClearSelNodes();
                    this.trvFiders.SelectNode(childNode, true);
                    return true;
                }
                // Recursing before the next sibling means a match deep in an earlier branch wins
                // over a later sibling's own text.
                if (this.FindNode(childNode, findText))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsLeafNode(ViewTreeNode node)
        {
            // "Leaf" here means the node's TypeDenom equals the chosen node type, an ordinal,
            // case-sensitive comparison. It does not mean the node has no children.
            return (node.TypeDenom == this.nodeType.SelectedValue);
        }

        /// <summary>
        /// Top-level nodes are queued for removal when no node of the chosen type is found under
        /// them, or when they are CDDIR or CDDIRGROUP nodes.
        /// </summary>
        private void HideUselessNodes()
        {
            // Only root nodes are considered here. Deeper pruning happens through the
            // grandchildren that HideNodes queues.
            foreach (ViewTreeNode node in this.trvFiders.Nodes)
            {
                if (!this.HideNodes(node))
                {
                    this.delNodes.Add(node);
                }
                // A CDDIR or CDDIRGROUP root is queued even when it holds nodes of the chosen
                // type.
                if (((node.TypeDenom == "CDDIR") || (node.TypeDenom == "CDDIRGROUP")))
                {
                    this.delNodes.Add(node);
                }
            }
            // The queue also holds the children of chosen-type nodes that HideNodes collected, so
            // both kinds are detached in this one pass.
            foreach (ViewTreeNode node in this.delNodes)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// The children of each node of the chosen type are queued for removal, so the tree ends at
        /// that level. The result is true when any child branch holds a node of the chosen type.
        /// </summary>
        private bool HideNodes(ViewTreeNode node)
        {
            // A node with no children keeps false, so a childless root is queued for removal.
            bool result = false;
            string val;
            foreach (ViewTreeNode childNode in node.Nodes)
            {
                if (IsLeafNode(childNode))
                {
                    if (!this.nodeFiders.TryGetValue(node, out val))
                    {
                        // The fider list is built while the node's children are still attached.
                        // They are only queued here and removed after the whole walk.
                        this.nodeFiders.Add(childNode, LoadViewTree.GetSelectedFiders(childNode));
                    }
                    foreach (ViewTreeNode grandchildNode in childNode.Nodes)
                    {
                        this.delNodes.Add(grandchildNode);
                    }
                    // Finding a chosen-type child stops the descent into that child, so nodes of
                    // the same type lower down are never visited.
                    result = true;
                }
                else
                {
                    // The |= keeps true once any branch has matched. Plain assignment would let a
                    // later empty branch reset it.
                    result |= this.HideNodes(childNode);
                }
            }
            return result;
        }

        /// <summary>
        /// After the tree is reloaded, the fider map and the removal queue are cleared before
        /// pruning, so no stale nodes carry over.
        /// </summary>
        private void LoadTree()
        {
            // The scheme's filter is built first because the loader takes it as an argument.
            string filterSQL = MainVar.GetFilterSQL(this.schemeSelect.SelectedValue, this.dm);
            // The selection is cleared before reloading, so SelNodes no longer refers to nodes
            // from the previous tree.
            this.trvFiders.SelNodes.Clear();
            LoadViewTree.LoadTree(this.trvFiders, this.dm, MainVar.ilConfTree, this.eType, filterSQL, false, false, TreeControl.ToTreeSort(this.sortBtn.SortOrder), MainVar.UserInfo.UzelList, true);
            this.nodeFiders.Clear();
            this.delNodes.Clear();
            this.HideUselessNodes();
            // Selecting the first root goes through trvFiders_BeforeSelect, which resets the
            // multi-selection to that node's type.
            if (this.trvFiders.Nodes.Count > 0)
            {
                this.trvFiders.SelectedNode = this.trvFiders.Nodes[0];
            }
        }

        /// <summary>
        /// Expands each selected node into the chosen-type nodes at or below it. These are the
        /// objects RefreshGrid reports on.
        /// </summary>
        private List<ViewTreeNode> GetSelectedObjects()
        {
            List<ViewTreeNode> list = new List<ViewTreeNode>();
            // A null selection map gives an empty list, and RefreshGrid then shows nothing.
            if (this.trvFiders.SelNodes == null)
            {
                return list;
            }
            // SelNodes is a Hashtable of MWTreeNodeWrapper values. Its enumeration order is not
            // the tree order, so objects can appear in the grid in any order. An object reachable
            // from two selected nodes is added once for each.
            foreach (object selNode in this.trvFiders.SelNodes.Values)
            {
                list.AddRange(this.GetObjects((ViewTreeNode) ((MWTreeNodeWrapper) selNode).Node));
            }
            return list;
        }

        /// <summary>
        /// Collects every node of the chosen type at or below the given node. The search stops at
        /// the first match on each branch.
        /// </summary>
        private List<ViewTreeNode> GetObjects(ViewTreeNode node)
        {
            List<ViewTreeNode> list = new List<ViewTreeNode>();
            // A match on the node itself returns at once, so when the selected node is itself of
            // the chosen type, the list holds just that node.
            if (node.TypeDenom == this.nodeType.SelectedValue)
            {
                list.Add(node);
                return list;
            }
            foreach (ViewTreeNode childNode in node.Nodes)
            {
                list.AddRange(this.GetObjects(childNode));
            }
            return list;
        }

        /// <summary>
        /// Joins the texts from the root down with backslashes. For example, a node C under B under
        /// A gives "A\B\C".
        /// </summary>
        private string GetNodePath(ViewTreeNode node)
        {
            // A root returns only its own text. This ends the recursion.
            if (node.Parent == null)
            {
                return node.Text;
            }
            return string.Format("{0}\\{1}", this.GetNodePath((ViewTreeNode) node.Parent), node.Text);
        }

        /// <summary>
        /// Rebuilds the grid from scratch. For each selected object it adds zone × direction rows,
        /// then the direction subtotals, then one overall total row.
        /// </summary>
        private void RefreshGrid()
        {
            int addedIndex;
            // Rows are cleared before date columns are removed, so no row still holds cells for
            // the columns being dropped.
            this.grdPeakLoad.Rows.Clear();
            // Columns 0–6 are the fixed designer columns. Everything after them is a date column
            // from the last refresh, so those are removed before rebuilding.
            while (this.grdPeakLoad.Columns.Count > 7)
            {
                this.grdPeakLoad.Columns.RemoveAt(7);
            }
            List<ViewTreeNode> selectedObjects = this.GetSelectedObjects();
            // The start day is compared with the end day without time of day, so picking the same
            // date twice is a valid one-day period.
            DateTime date = this.dtpStart.Value.Date;
            // Nothing is shown when the start date is after the end date or no object of the
            // chosen node type is selected.
            if ((date <= this.dtpEnd.Value.Date) && (selectedObjects.Count != 0))
            {
                // Lists the zones of the chosen zone set through its seasons, grouped so each zone
                // appears once. Zone rows are later built in this idzone order.
                string q = "\r\nSELECT n.idzone, n.namezone, n.color\r\nFROM sp_zonenames n, t_zoneswork z, t_seasons s\r\nWHERE z.idzone = n.idzone AND s.idseason = z.idseason AND s.idstree = {0}\r\nGROUP BY n.idzone, n.namezone, n.color ORDER BY 1";
                DataTable table = this.dm.ExecQryNE(q, new object[] { this.cbbZoneSut.SelectedValue });
                // If the chosen zone set has no zones, the grid stays empty.
                if (table.Rows.Count != 0)
                {
                    this.prbProgress.Visible = true;
                    this.prbProgress.Value = 0;
                    // The bar's maximum is objects × days in the period × zones × 4. For example,
                    // 2 objects over 3 days with 4 zones gives 2 × 3 × 4 × 4 = 96. The bar
                    // advances once per day on each zone-and-direction row.
                    this.prbProgress.Maximum = ((selectedObjects.Count * ((this.dtpEnd.Value.Date - this.dtpStart.Value.Date).Days + 1)) * table.Rows.Count) * 4;
                    // The start day is formatted for SQL once and reused in every object's query.
                    string startDateSql = MainVar.DateToDateFormat(this.dtpStart.Value.Date);
                    // The upper bound is the day after the end date, used with a strict "<", so
                    // the whole end day is included.
                    DateTime dayAfterEnd = this.dtpEnd.Value.Date.AddDays(1.0);
                    string endDateSql = MainVar.DateToDateFormat(dayAfterEnd);
                    // Adds one column per day, inclusive. For example, the 1st to the 3rd gives
                    // three columns after the seven fixed ones.
                    for (DateTime columnDay = this.dtpStart.Value.Date; columnDay <= this.dtpEnd.Value.Date; columnDay = columnDay.AddDays(1.0))
                    {
                        // A date column is named "col" + ddMMyyyy. The cell lookups below build
                        // the same name, so both formats must change together.
                        addedIndex = this.grdPeakLoad.Columns.Add(string.Format("col{0}", columnDay.ToString("ddMMyyyy")), columnDay.ToString("dd.MM.yyyy"));
                        this.grdPeakLoad.Columns[addedIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        // Each date column gets a fixed width and right alignment to match the
                        // numeric cells.
                        this.grdPeakLoad.Columns[addedIndex].Width = 0x4b;
                    }
                    foreach (ViewTreeNode node in selectedObjects)
                    {
                        // Stays empty for any node that is not a FIDER, so only fiders get a
                        // serial shown.
                        string serialSuffix = "";
                        if (node.TypeDenom == "FIDER")
                        {
                            // For a FIDER node, the meter serial that is valid on the start date
                            // is looked up. If one is found, it is appended to the object name in
                            // parentheses.
                            string serialQuery = string.Concat(new object[] { "\r\nSELECT ts.serial\r\nFROM t_fiders tf, t_schet ts\r\nWHERE tf.idfiders = ", this.nodeFiders[node], " AND ts.idschet = ", MainVar.FuncPrefix, "fgetidschet(tf.idfiders, ", MainVar.DateToDateFormat(this.dtpStart.Value.Date), ")" });
                            serialSuffix = MainVar.localDM.GetStringNE(serialQuery, new object[0]);
                            serialSuffix = (serialSuffix != "") ? (" (" + serialSuffix + ")") : "";
                        }
                        // Per half-hour group, cnt_koef is 1.0 / count(*), so duplicate rows for the
                        // same feeder, time, direction and slot are averaged rather than added.
                        // Multiplying by 2 turns a half-hour energy value into an hourly rate. For
                        // example, 5 recorded in one half-hour becomes 10. The date truncation and
                        // month extraction are written out for each of the three database types
                        // that cDB_TYPE selects.
                        q = string.Concat(new object[] { 
                            "\r\nSELECT ", (MainVar.cDB_TYPE == "ORA") ? "trunc(g.dt)" : ((MainVar.cDB_TYPE == "MS") ? "DATEADD(d, DATEDIFF(d, 0, g.dt), 0)" : "date_trunc('day', g.dt)"), " as dt, g.ind, g.dr, z.idzone, ", (MainVar.cDB_TYPE == "MS") ? "sum(cast(str(g.real_val * cnt_koef * 2, 15, 5) as float))" : "sum(cast(round(g.real_val * cnt_koef * 2, 5) as float))", " as real_val\r\nFROM\r\n(\r\n\tSELECT 1.0 as koef, sum(real_val) as real_val, tg.idfiders, min(dt) as dt, max(ind - 1) + 1 as ind, dr, 1.0 / count(*) as cnt_koef\r\n\tFROM d_gr30 tg, t_fiders tf\r\n\tWHERE tg.idfiders = tf.idfiders AND dt >= ", startDateSql, " AND dt < ", endDateSql, " AND tg.idfiders IN (", this.nodeFiders[node], ") \r\n    AND dr IN (SELECT val FROM t_fidersparam WHERE idfiders IN (", this.nodeFiders[node], ")", " AND paramname in ('CALC_DR_IN', 'CALC_DR_OUT'))\r\n\tGROUP BY tg.idfiders, dt, dr, (ind - 1)\r\n) g\r\nLEFT JOIN\r\n(\r\n\tSELECT v.*, m.idmonth\r\n\tFROM v_zones v, t_seasonsmonth m\r\n\tWHERE v.idsTree = ", this.cbbZoneSut.SelectedValue, " AND v.idseason = m.idseason\r\n) z\r\nON ( (g.ind - 1) >= (z.startw - 1) AND g.ind <= z.endw AND z.idmonth = ", (MainVar.cDB_TYPE == "ORA") ? "extract(month from g.dt)" : ((MainVar.cDB_TYPE == "MS") ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)"), " )\r\nGROUP BY ", (MainVar.cDB_TYPE == "ORA") ? "trunc(g.dt)" : ((MainVar.cDB_TYPE == "MS") ? "DATEADD(d, DATEDIFF(d, 0, g.dt), 0)" : "date_trunc('day', g.dt)"), ", g.ind, g.dr, z.idzone"
                         });
                        // One query per object returns every half-hour, direction and zone in the
                        // period. All the cells below are computed in memory from this table.
                        DataTable valueTable = this.dm.ExecQryNE(q, new object[0]);
                        if (valueTable != null)
                        {
                            // Lists the directions configured for the node's fiders. Zero is left
                            // out. Each remaining direction gets one row per zone below, labelled
                            // with the in/out caption and A+ for value 1 or A- for anything else.
                            q = string.Format("SELECT  distinct val, \r\n(case paramname when 'CALC_DR_IN' then '{1}: ' else '{2}: ' end) {3}' '{3}(case val when 1 then 'A+' else 'A-' end)  valname \r\nFROM t_fidersparam p, sp_quality s\r\nWHERE p.val = s.dr and idfiders IN ({0}) AND paramname in ('CALC_DR_IN', 'CALC_DR_OUT') and p.val<>0", this.nodeFiders[node], CommonResource.grIn, CommonResource.grOut, MainVar.DbPlus);
                            DataTable directionTable = this.dm.ExecQryNE(q, new object[0]);
                            if (directionTable != null)
                            {
                                // Rows are produced zone by zone, with each direction under its
                                // zone. For 3 zones and 2 directions, an object gets 6 rows before
                                // its totals.
                                foreach (DataRow row in table.Rows)
                                {
                                    foreach (DataRow directionRow in directionTable.Rows)
                                    {
                                        // colId holds the node's Name and colZoneId holds the zone
                                        // id. Total rows put 0 in colZoneId.
                                        addedIndex = this.grdPeakLoad.Rows.Add(new object[] { node.Name, row["idzone"], ((node.Parent == null) ? string.Empty : this.GetNodePath((ViewTreeNode)node.Parent)), node.Text + serialSuffix, row["namezone"], directionRow["valname"] });
                                        // The zone colour comes from the database as an int ARGB
                                        // value and tints every cell of the row except the hidden
                                        // and path columns.
                                        Color color = Color.FromArgb(Convert.ToInt32(row["color"]));
                                        this.grdPeakLoad.Rows[addedIndex].Cells["colZoneSut"].Style.BackColor = color;
                                        this.grdPeakLoad.Rows[addedIndex].Cells["colDr"].Style.BackColor = color;
                                        
                                        // Walks the same days as the date columns, so every lookup
                                        // finds an existing column.
                                        var dateValue = this.dtpStart.Value.Date;
                                        while (dateValue <= this.dtpEnd.Value.Date)
                                        {
                                            // A zone row shows the daily peak, which is the MAX of
                                            // the doubled half-hour values for that day, zone and
                                            // direction. The #yyyy/MM/dd# literal is the date
                                            // syntax DataTable.Compute expects, whatever the
                                            // culture.
                                            object dayPeak = valueTable.Compute("MAX(real_val)", string.Format("dt = #{0}# AND idzone = {1} AND dr = {2}", dateValue.ToString("yyyy/MM/dd"), row["idzone"], directionRow["val"]));
                                            // Compute returns DBNull when no row matches. The cell
                                            // is then left empty, but it is still coloured below.
                                            if (dayPeak != DBNull.Value)
                                            {
                                                // Values are rounded to PrecisionGR before storing.
                                                // CellFormatting then pads them to that many
                                                // decimals.
                                                this.grdPeakLoad.Rows[addedIndex].Cells[string.Format("col{0}", dateValue.ToString("ddMMyyyy"))].Value = Math.Round(Convert.ToDouble(dayPeak), Config.Instance.PrecisionGR);
                                            }
                                            this.grdPeakLoad.Rows[addedIndex].Cells[string.Format("col{0}", dateValue.ToString("ddMMyyyy"))].Style.BackColor = color;
                                            // Progress grows by one for each day of each
                                            // zone-and-direction row.
                                            this.prbProgress.Value++;
                                            dateValue = dateValue.AddDays(1.0);
                                        }
                                        // colItog holds the peak over the whole period for this
                                        // zone and direction.
                                        object periodPeak = valueTable.Compute("MAX(real_val)", string.Format(" idzone = {0} AND dr = {1}", row["idzone"], directionRow["val"]));
                                        if (periodPeak != DBNull.Value)
                                        {
                                            this.grdPeakLoad.Rows[addedIndex].Cells["colItog"].Value = Math.Round(Convert.ToDouble(periodPeak), Config.Instance.PrecisionGR);
                                        }
                                        // The total cell gets the zone colour even when there is
                                        // no value.
                                        this.grdPeakLoad.Rows[addedIndex].Cells["colItog"].Style.BackColor = color;
                                    }
                                }
                                // A per-direction subtotal is added only when the node has more
                                // than one direction. The overall total row below is always added.
                                if (directionTable.Rows.Count > 1)
                                {
                                    // Subtotals filter only by date and direction, so half-hours
                                    // the left join matched to no zone are counted here, though
                                    // not on any zone row.
                                    foreach (DataRow row in directionTable.Rows)
                                    {
                                        // Total rows put the object's full path, including its own
                                        // name, into the path column. Zone rows show only the
                                        // parent's path.
                                        addedIndex = this.grdPeakLoad.Rows.Add(new object[] { node.Name, 0, this.GetNodePath(node), node.Text, CommonResource.txtGrdItog, row["valname"] });
                                        // Khaki on the row default style marks subtotal and total
                                        // rows apart from zone-coloured rows.
                                        this.grdPeakLoad.Rows[addedIndex].DefaultCellStyle.BackColor = Color.Khaki;
                                        DateTime subtotalDay = this.dtpStart.Value.Date;
                                        while (subtotalDay <= this.dtpEnd.Value.Date)
                                        {
                                            // Subtotal rows SUM the doubled values and then halve
                                            // them. For example, half-hours of 10 and 12 are
                                            // stored as 20 and 24, so the result is 44 / 2 = 22.
                                            object daySum = valueTable.Compute("SUM(real_val)", string.Format("dt = #{0}#  AND dr = {1}", subtotalDay.ToString("yyyy/MM/dd"), row["val"]));
                                            if (daySum != DBNull.Value)
                                            {
                                                this.grdPeakLoad.Rows[addedIndex].Cells[string.Format("col{0}", subtotalDay.ToString("ddMMyyyy"))].Value = Math.Round((double) (Convert.ToDouble(daySum) / 2.0), Config.Instance.PrecisionGR);
                                            }
                                            subtotalDay = subtotalDay.AddDays(1.0);
                                        }
                                        // The period subtotal sums every day for the direction and
                                        // is then halved like the daily values.
                                        object periodSum = valueTable.Compute("SUM(real_val)", string.Format("dr = {0}", row["val"]));
                                        if (periodSum != DBNull.Value)
                                        {
                                            this.grdPeakLoad.Rows[addedIndex].Cells["colItog"].Value = Math.Round((double) (Convert.ToDouble(periodSum) / 2.0), Config.Instance.PrecisionGR);
                                        }
                                        this.grdPeakLoad.Rows[addedIndex].Cells["colItog"].Style.BackColor = Color.Khaki;
                                    }
                                }
                                // The overall row puts its caption in the direction column and
                                // leaves the zone column empty. The object name here has no serial
                                // suffix.
                                addedIndex = this.grdPeakLoad.Rows.Add(new object[] { node.Name, 0, this.GetNodePath(node), node.Text, "", CommonResource.txtGrdItog });
                                this.grdPeakLoad.Rows[addedIndex].DefaultCellStyle.BackColor = Color.Khaki;
                                
                                var totalDay = this.dtpStart.Value.Date;
                                while (totalDay <= this.dtpEnd.Value.Date)
                                {
                                    // The daily total sums all directions and zones together
                                    // before halving.
                                    object totalDaySum = valueTable.Compute("SUM(real_val)", string.Format("dt = #{0}#", totalDay.ToString("yyyy/MM/dd")));
                                    if (totalDaySum != DBNull.Value)
                                    {
                                        this.grdPeakLoad.Rows[addedIndex].Cells[string.Format("col{0}", totalDay.ToString("ddMMyyyy"))].Value = Math.Round((double) (Convert.ToDouble(totalDaySum) / 2.0), Config.Instance.PrecisionGR);
                                    }
                                    totalDay = totalDay.AddDays(1.0);
                                }
                                // An empty filter makes Compute sum every row, across all zones
                                // and directions.
                                object totalSum = valueTable.Compute("SUM(real_val)", "");
                                if (totalSum != DBNull.Value)
                                {
                                    this.grdPeakLoad.Rows[addedIndex].Cells["colItog"].Value = Math.Round((double) (Convert.ToDouble(totalSum) / 2.0), Config.Instance.PrecisionGR);
                                }
                            }
                        }
                    }
                    // Hidden only after every object has been processed.
                    this.prbProgress.Visible = false;
                }
            }
        }

        public void Print()
        {
            // Prints the grid as shown, with the title from GetPrintTitle.
            PrintDGV.Print_DataGridView(this.grdPeakLoad, this.GetPrintTitle());
        }

        public void ToExcel()
        {
            try
            {
                // A null instance means no table editor is available. An error is shown and
                // nothing is exported.
                ATableDocument instance = ATableDocument.GetInstance();
                if (instance == null)
                {
                    Err.ShowError(CommonResource.cError, CommonResource.mTableEditorErr);
                }
                else
                {
                    // Templates are tried in this order: the Russian name, then the English name,
                    // then the Ukrainian name. For each name the ExtX extension is tried before
                    // the plain extension. The first file that exists is used.
                    string filename = string.Format("{0}\\Reports\\Templates\\{1}.{2}", Application.StartupPath, "Анализ пиковой нагрузки", instance.GetDefaultTemplateExtX());
                    if (!File.Exists(filename))
                    {
                        filename = string.Format("{0}\\Reports\\Templates\\{1}.{2}", Application.StartupPath, "Анализ пиковой нагрузки", instance.GetDefaultTemplateExt());
                        if (!File.Exists(filename))
                        {
                            filename = string.Format("{0}\\Reports\\Templates\\{1}.{2}", Application.StartupPath, "Peak load analysis", instance.GetDefaultTemplateExtX());
                            if (!File.Exists(filename))
                            {
                                filename = string.Format("{0}\\Reports\\Templates\\{1}.{2}", Application.StartupPath, "Peak load analysis", instance.GetDefaultTemplateExt());
                                if (!File.Exists(filename))
                                {
                                    filename = string.Format("{0}\\Reports\\Templates\\{1}.{2}", Application.StartupPath, "Аналіз пікового навантаження", instance.GetDefaultTemplateExtX());
                                    if (!File.Exists(filename))
                                    {
                                        filename = string.Format("{0}\\Reports\\Templates\\{1}.{2}", Application.StartupPath, "Аналіз пікового навантаження", instance.GetDefaultTemplateExt());
                                        if (!File.Exists(filename))
                                        {
                                            // The message shows only the last path tried.
                                            MessageBox.Show(CommonResource.mReportNotFound + " " + filename);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The workbook is created from the first template found. Data is written into
                    // it afterwards.
                    instance.Create(filename, 1);
                    // Hidden columns are skipped. With colId and colZoneId hidden and 3 date
                    // columns, 5 + 3 = 8 columns are exported.
                    int visibleColumns = 0;
                    foreach (DataGridViewColumn column in this.grdPeakLoad.Columns)
                    {
                        if (column.Visible)
                        {
                            visibleColumns++;
                        }
                    }
                    int columnIndex = 1;
                    foreach (DataGridViewColumn column in this.grdPeakLoad.Columns)
                    {
                        if (column.Visible)
                        {
                            // Headers go to row 1 in visible-column order. Data uses the same
                            // order, so values line up under them.
                            instance.SetCellValue(1, columnIndex, column.HeaderText);
                            columnIndex++;
                        }
                    }
                    // The array is sized by the total row count. Row.Index addresses it, and it is
                    // written starting at sheet row 4, below the header in row 1.
                    object[,] rangeValue = new object[this.grdPeakLoad.RowCount, visibleColumns];
                    foreach (DataGridViewRow row in (IEnumerable) this.grdPeakLoad.Rows)
                    {
                        int rangeColumn = 0;
                        foreach (DataGridViewColumn column in this.grdPeakLoad.Columns)
                        {
                            if (column.Visible)
                            {
                                // A null cell still moves to the next column, so later values stay
                                // under their own headers.
                                if (row.Cells[column.Index].Value == null)
                                {
                                    rangeColumn++;
                                }
                                else
                                {
                                    // Grid cell values are copied as they are, so numbers go out
                                    // rounded but without the display format.
                                    rangeValue[row.Index, rangeColumn] = row.Cells[column.Index].Value;
                                    rangeColumn++;
                                }
                            }
                        }
                    }
                    // The last row is 4 + visible rows − 1, and the last column is the number of
                    // visible columns.
                    instance.SetRangeValue(4, 1, (4 + this.grdPeakLoad.Rows.GetRowCount(DataGridViewElementStates.Visible)) - 1, (1 + visibleColumns) - 1, rangeValue);
                    instance.Show();
                    // Release is called after Show, once the data has been written.
                    instance.Release();
                }
            }
            catch (Exception exception)
            {
                // Any failure during export ends in one message box with the exception's message
                // and source.
                MessageBox.Show(string.Format(CommonResource.cErrorLine, exception.Message, exception.Source), CommonResource.cError);
            }
        }

        /// <summary>
        /// Also runs for selections made in code, such as the first root that LoadTree selects.
        /// </summary>
        private void trvFiders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Selecting a node of a different type clears the multi-selection first, so the
            // selection only ever holds one node type.
            if (((ViewTreeNode) e.Node).TypeDenom != this.currSelNodeDenom)
            {
                this.trvFiders.ClearSelNodes();
                this.trvFiders.SelectNode(e.Node, false);
                this.currSelNodeDenom = ((ViewTreeNode) e.Node).TypeDenom;
            }
        }

        private void trvCalcData_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void btnRes_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the check state onto the selector's visibility. Load sets both from Config.
            this.resSelect.Visible = this.btnRes.Checked;
        }

        private void btnTree_CheckedChanged(object sender, EventArgs e)
        {
            this.schemeSelect.Visible = this.btnTree.Checked;
        }

        private void btnFinder_CheckedChanged(object sender, EventArgs e)
        {
            this.trfFiders.Visible = this.btnFinder.Checked;
        }

        private void btnSelectLeaf_Click(object sender, EventArgs e)
        {
            this.nodeType.Visible = this.btnSelectLeaf.Checked;
        }

        private void resSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // int.MinValue means no resource is selected. In that case the tree is not reloaded.
            if (this.resSelect.SelectedValue != int.MinValue)
            {
                // eType is kept so that the next LoadTree, whatever triggers it, uses this
                // resource.
                this.eType = this.resSelect.SelectedValue;
                // Schemes are reloaded before the tree because LoadTree reads schemeSelect to
                // build its filter.
                this.schemeSelect.LoadSchemes(this.resSelect.SelectedValue);
                this.LoadTree();
            }
        }

        private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // An index of -1, as set in the designer, means no scheme is chosen, and the tree is
            // left as it is.
            if (this.schemeSelect.SelectedIndex >= 0)
            {
                this.LoadTree();
            }
        }

        private void btnShowFinderCD_CheckedChanged(object sender, EventArgs e)
        {
            this.trfCalcData.Visible = this.btnFinderCD.Checked;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshGrid();
        }

        private void tcnTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any tab change rebuilds the grid. The rebuild always reads the fider tree's
            // selection, whichever tab is showing.
            this.RefreshGrid();
        }

        private void nodeType_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // The designer starts nodeType at an empty value. The tree is reloaded only once a
            // type is chosen, since pruning and object lookup compare against it.
            if (!string.IsNullOrEmpty(this.nodeType.SelectedValue))
            {
                this.LoadTree();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void grdPeakLoad_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Numeric formatting applies from column index 5 onward. The number of decimals is
            // PrecisionGR, and a thousands separator is added when SeparateDigits is on.
            if (e.ColumnIndex > 4)
            {
                // The Format string affects only numeric values, so the text in column 5
                // (direction) is untouched. For example, with SeparateDigits off and PrecisionGR 2
                // the format is "0.00", so 3.1 shows as "3.10".
                e.CellStyle.Format = string.Format("{0}0.{1}", Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty, this.cellFormat);
            }
        }

        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            // Any sort change reloads and re-prunes the tree, which clears the selection and the
            // fider map.
            this.LoadTree();
        }

        private void grdPeakLoad_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds the layout and wires every event handler used above. The AddRange order of the
        /// grid columns fixes the indices that SetLang, RefreshGrid and CellFormatting rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fViewPeakLoadAnalysis));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.spcMain = new KryptonSplitContainer();
            this.tcnTree = new KryptonNavigator();
            this.tabFider = new KryptonPage();
            this.trvFiders = new MWTreeView();
            this.trfFiders = new TreeFinder();
            this.nodeType = new ARM.Common.NodeTypeSelect();
            this.schemeSelect = new ARM.Common.SchemeSelect();
            this.resSelect = new ARM.Common.ResSelect();
            this.hrgSwitchers = new KryptonHeaderGroup();
            this.buttonSpecHeaderGroup5 = new ButtonSpecHeaderGroup();
            this.panSwitchersF = new KryptonPanel();
            this.sortBtn = new SortButton();
            this.btnSelectLeaf = new KryptonCheckButton();
            this.btnFinder = new KryptonCheckButton();
            this.btnTree = new KryptonCheckButton();
            this.btnRes = new KryptonCheckButton();
            this.tabCalcData = new KryptonPage();
            this.trvCalcData = new MWTreeView();
            this.trfCalcData = new TreeFinder();
            this.hrgSwitchersCD = new KryptonHeaderGroup();
            this.buttonSpecHeaderGroup3 = new ButtonSpecHeaderGroup();
            this.kryptonPanel18 = new KryptonPanel();
            this.btnFinderCD = new KryptonCheckButton();
            this.panMain = new KryptonPanel();
            this.grdPeakLoad = new KryptonDataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZoneId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZoneSut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stsProgress = new StatusStrip();
            this.prbProgress = new ToolStripProgressBar();
            this.kryptonPanel1 = new KryptonPanel();
            this.cbbZoneSut = new KryptonComboBox();
            this.btnRefresh = new KryptonButton();
            this.label1 = new KryptonLabel();
            this.dtpEnd = new KryptonDateTimePicker();
            this.dtpStart = new KryptonDateTimePicker();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonLabel1 = new KryptonLabel();
            this.HGToolFider = new KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ButtonSpecHeaderGroup();
            this.kryptonPanel2 = new KryptonPanel();
            this.kryptonPanel3 = new KryptonPanel();
            this.kryptonButton1 = new KryptonButton();
            this.kryptonPanel4 = new KryptonPanel();
            this.kryptonTextBox1 = new KryptonTextBox();
            ((ISupportInitialize)(this.ds)).BeginInit();
            ((ISupportInitialize)(this.spcMain)).BeginInit();
            ((ISupportInitialize)(this.spcMain.Panel1)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.spcMain.Panel2)).BeginInit();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((ISupportInitialize)(this.tcnTree)).BeginInit();
            this.tcnTree.SuspendLayout();
            ((ISupportInitialize)(this.tabFider)).BeginInit();
            this.tabFider.SuspendLayout();
            ((ISupportInitialize)(this.hrgSwitchers)).BeginInit();
            ((ISupportInitialize)(this.hrgSwitchers.Panel)).BeginInit();
            this.hrgSwitchers.Panel.SuspendLayout();
            this.hrgSwitchers.SuspendLayout();
            ((ISupportInitialize)(this.panSwitchersF)).BeginInit();
            this.panSwitchersF.SuspendLayout();
            ((ISupportInitialize)(this.tabCalcData)).BeginInit();
            this.tabCalcData.SuspendLayout();
            ((ISupportInitialize)(this.hrgSwitchersCD)).BeginInit();
            ((ISupportInitialize)(this.hrgSwitchersCD.Panel)).BeginInit();
            this.hrgSwitchersCD.Panel.SuspendLayout();
            this.hrgSwitchersCD.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel18)).BeginInit();
            this.kryptonPanel18.SuspendLayout();
            ((ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((ISupportInitialize)(this.grdPeakLoad)).BeginInit();
            this.stsProgress.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((ISupportInitialize)(this.cbbZoneSut)).BeginInit();
            ((ISupportInitialize)(this.HGToolFider)).BeginInit();
            ((ISupportInitialize)(this.HGToolFider.Panel)).BeginInit();
            this.HGToolFider.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Cursor = Cursors.Default;
            this.spcMain.Dock = DockStyle.Fill;
            this.spcMain.FixedPanel = FixedPanel.Panel1;
            this.spcMain.Location = new Point(0, 0);
            this.spcMain.Margin = new Padding(0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Panel1.Controls.Add(this.tcnTree);
            this.spcMain.Panel1MinSize = 177;
            this.spcMain.Panel2.Controls.Add(this.panMain);
            this.spcMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.spcMain.Size = new Size(1192, 561);
            this.spcMain.SplitterDistance = 249;
            this.spcMain.TabIndex = 3;
            // 
            // tcnTree
            // 
            this.tcnTree.AllowPageReorder = false;
            this.tcnTree.Bar.BarMapExtraText = ComponentFactory.Krypton.Navigator.MapKryptonPageText.None;
            this.tcnTree.Bar.BarMapImage = ComponentFactory.Krypton.Navigator.MapKryptonPageImage.Small;
            this.tcnTree.Bar.BarMapText = ComponentFactory.Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.tcnTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.tcnTree.Bar.CheckButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.tcnTree.Bar.ItemSizing = ComponentFactory.Krypton.Navigator.BarItemSizing.SameHeight;
            this.tcnTree.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.RoundedOutsizeMedium;
            this.tcnTree.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.HighProfile;
            this.tcnTree.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.NextPrevious;
            this.tcnTree.Button.CloseButtonAction = ComponentFactory.Krypton.Navigator.CloseButtonAction.RemovePageAndDispose;
            this.tcnTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tcnTree.Button.ContextButtonAction = ComponentFactory.Krypton.Navigator.ContextButtonAction.SelectPage;
            this.tcnTree.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tcnTree.Button.ContextMenuMapImage = ComponentFactory.Krypton.Navigator.MapKryptonPageImage.Small;
            this.tcnTree.Button.ContextMenuMapText = ComponentFactory.Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.tcnTree.Button.NextButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            this.tcnTree.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tcnTree.Button.PreviousButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            this.tcnTree.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tcnTree.Dock = DockStyle.Fill;
            this.tcnTree.Group.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.tcnTree.Group.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.tcnTree.Header.HeaderStyleBar = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.tcnTree.Header.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.tcnTree.Header.HeaderStyleSecondary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.tcnTree.Location = new Point(0, 0);
            this.tcnTree.Name = "tcnTree";
            this.tcnTree.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.BarTabGroup;
            this.tcnTree.PageBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.tcnTree.Pages.AddRange(new KryptonPage[] { this.tabFider, this.tabCalcData });
            this.tcnTree.Panel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.tcnTree.SelectedIndex = 0;
            this.tcnTree.Size = new Size(249, 561);
            this.tcnTree.TabIndex = 21;
            this.tcnTree.SelectedPageChanged += new EventHandler(this.tcnTree_SelectedIndexChanged);
            // 
            // tabFider
            // 
            this.tabFider.AutoHiddenSlideSize = new Size(200, 200);
            this.tabFider.Controls.Add(this.trvFiders);
            this.tabFider.Controls.Add(this.trfFiders);
            this.tabFider.Controls.Add(this.nodeType);
            this.tabFider.Controls.Add(this.schemeSelect);
            this.tabFider.Controls.Add(this.resSelect);
            this.tabFider.Controls.Add(this.hrgSwitchers);
            this.tabFider.Flags = 65534;
            this.tabFider.LastVisibleSet = true;
            this.tabFider.Margin = new Padding(0);
            this.tabFider.MinimumSize = new Size(50, 50);
            this.tabFider.Name = "tabFider";
            this.tabFider.Size = new Size(247, 534);
            this.tabFider.Text = "Точки учета";
            this.tabFider.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.tabFider.ToolTipTitle = "Page ToolTip";
            this.tabFider.UniqueName = "911D57E4AFD54106248C594F2585D0BF";
            // 
            // trvFiders
            // 
            this.trvFiders.AllowRubberbandSelect = false;
            this.trvFiders.BackColor = SystemColors.Info;
            this.trvFiders.CheckedNodes = ((Hashtable)(resources.GetObject("trvFiders.CheckedNodes")));
            this.trvFiders.Dock = DockStyle.Fill;
            this.trvFiders.HideSelection = false;
            this.trvFiders.Indent = 27;
            this.trvFiders.ItemHeight = 24;
            this.trvFiders.LineColor = Color.FromArgb(255, 255, 128);
            this.trvFiders.Location = new Point(0, 210);
            this.trvFiders.Name = "trvFiders";
            this.trvFiders.SelNodes = ((Hashtable)(resources.GetObject("trvFiders.SelNodes")));
            this.trvFiders.Size = new Size(247, 324);
            this.trvFiders.TabIndex = 36;
            this.trvFiders.BeforeSelect += new TreeViewCancelEventHandler(this.trvFiders_BeforeSelect);
            // 
            // trfFiders
            // 
            this.trfFiders.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.trfFiders.Collapsed = true;
            this.trfFiders.Dock = DockStyle.Top;
            this.trfFiders.Location = new Point(0, 187);
            this.trfFiders.Name = "trfFiders";
            this.trfFiders.Size = new Size(247, 23);
            this.trfFiders.TabIndex = 35;
            this.trfFiders.Tree = this.trvFiders;
            // 
            // nodeType
            // 
            this.nodeType.Collapsed = false;
            this.nodeType.Dock = DockStyle.Top;
            this.nodeType.Location = new Point(0, 135);
            this.nodeType.Name = "nodeType";
            this.nodeType.SelectedValue = "";
            this.nodeType.Size = new Size(247, 52);
            this.nodeType.TabIndex = 34;
            this.nodeType.CbbChangeIndexEvent += new EventHandler(this.nodeType_CbbChangeIndexEvent);
            // 
            // schemeSelect
            // 
            this.schemeSelect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.schemeSelect.Collapsed = false;
            this.schemeSelect.Dock = DockStyle.Top;
            this.schemeSelect.Location = new Point(0, 83);
            this.schemeSelect.Name = "schemeSelect";
            this.schemeSelect.SelectedIndex = -1;
            this.schemeSelect.SelectedValue = 0;
            this.schemeSelect.Size = new Size(247, 52);
            this.schemeSelect.TabIndex = 30;
            this.schemeSelect.CbbChangeIndexEvent += new EventHandler(this.schemeSelect_CbbChangeIndexEvent);
            // 
            // resSelect
            // 
            this.resSelect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.resSelect.Collapsed = false;
            this.resSelect.Dock = DockStyle.Top;
            this.resSelect.Location = new Point(0, 31);
            this.resSelect.Name = "resSelect";
            this.resSelect.SelectedValue = 0;
            this.resSelect.Size = new Size(247, 52);
            this.resSelect.TabIndex = 29;
            this.resSelect.Visible = false;
            this.resSelect.CbbChangeIndexEvent += new EventHandler(this.resSelect_CbbChangeIndexEvent);
            // 
            // hrgSwitchers
            // 
            this.hrgSwitchers.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] { this.buttonSpecHeaderGroup5 });
            this.hrgSwitchers.Dock = DockStyle.Top;
            this.hrgSwitchers.HeaderVisiblePrimary = false;
            this.hrgSwitchers.HeaderVisibleSecondary = false;
            this.hrgSwitchers.Location = new Point(0, 0);
            this.hrgSwitchers.Name = "hrgSwitchers";
            this.hrgSwitchers.Panel.Controls.Add(this.panSwitchersF);
            this.hrgSwitchers.Size = new Size(247, 31);
            this.hrgSwitchers.StateNormal.HeaderPrimary.Content.ShortText.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.hrgSwitchers.StateNormal.HeaderPrimary.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.hrgSwitchers.StateNormal.HeaderPrimary.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.hrgSwitchers.TabIndex = 20;
            this.hrgSwitchers.ValuesPrimary.Image = ((Image)(resources.GetObject("hrgSwitchers.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup5
            // 
            this.buttonSpecHeaderGroup5.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Inherit;
            this.buttonSpecHeaderGroup5.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.buttonSpecHeaderGroup5.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup5.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // panSwitchersF
            // 
            this.panSwitchersF.Controls.Add(this.sortBtn);
            this.panSwitchersF.Controls.Add(this.btnSelectLeaf);
            this.panSwitchersF.Controls.Add(this.btnFinder);
            this.panSwitchersF.Controls.Add(this.btnTree);
            this.panSwitchersF.Controls.Add(this.btnRes);
            this.panSwitchersF.Dock = DockStyle.Fill;
            this.panSwitchersF.Location = new Point(0, 0);
            this.panSwitchersF.Name = "panSwitchersF";
            this.panSwitchersF.Padding = new Padding(1, 2, 3, 2);
            this.panSwitchersF.Size = new Size(245, 29);
            this.panSwitchersF.TabIndex = 0;
            // 
            // sortBtn
            // 
            this.sortBtn.Dock = DockStyle.Right;
            this.sortBtn.Location = new Point(214, 2);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.Size = new Size(28, 25);
            this.sortBtn.SortOrder = Common.TreeSortOrder.Number;
            this.sortBtn.TabIndex = 5;
            this.sortBtn.BtnSortClickEvent += new EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // btnSelectLeaf
            // 
            this.btnSelectLeaf.Checked = true;
            this.btnSelectLeaf.Location = new Point(104, 2);
            this.btnSelectLeaf.Name = "btnSelectLeaf";
            this.btnSelectLeaf.Size = new Size(28, 25);
            this.btnSelectLeaf.TabIndex = 3;
            this.btnSelectLeaf.Values.Image = ((Image)(resources.GetObject("btnSelectLeaf.Values.Image")));
            this.btnSelectLeaf.Values.Text = " ";
            this.btnSelectLeaf.Click += new EventHandler(this.btnSelectLeaf_Click);
            // 
            // btnFinder
            // 
            this.btnFinder.Checked = true;
            this.btnFinder.Location = new Point(71, 2);
            this.btnFinder.Name = "btnFinder";
            this.btnFinder.Size = new Size(28, 25);
            this.btnFinder.TabIndex = 2;
            this.btnFinder.Values.Image = ((Image)(resources.GetObject("btnFinder.Values.Image")));
            this.btnFinder.Values.Text = " ";
            this.btnFinder.CheckedChanged += new EventHandler(this.btnFinder_CheckedChanged);
            // 
            // btnTree
            // 
            this.btnTree.Checked = true;
            this.btnTree.Location = new Point(38, 2);
            this.btnTree.Name = "btnTree";
            this.btnTree.Size = new Size(28, 25);
            this.btnTree.TabIndex = 1;
            this.btnTree.Values.Image = ((Image)(resources.GetObject("btnTree.Values.Image")));
            this.btnTree.Values.Text = " ";
            this.btnTree.CheckedChanged += new EventHandler(this.btnTree_CheckedChanged);
            // 
            // btnRes
            // 
            this.btnRes.Checked = true;
            this.btnRes.Location = new Point(5, 2);
            this.btnRes.Name = "btnRes";
            this.btnRes.Size = new Size(28, 25);
            this.btnRes.TabIndex = 0;
            this.btnRes.Values.Image = ((Image)(resources.GetObject("btnRes.Values.Image")));
            this.btnRes.Values.Text = " ";
            this.btnRes.CheckedChanged += new EventHandler(this.btnRes_CheckedChanged);
            // 
            // tabCalcData
            // 
            this.tabCalcData.AutoHiddenSlideSize = new Size(200, 200);
            this.tabCalcData.Controls.Add(this.trvCalcData);
            this.tabCalcData.Controls.Add(this.trfCalcData);
            this.tabCalcData.Controls.Add(this.hrgSwitchersCD);
            this.tabCalcData.Flags = 65534;
            this.tabCalcData.LastVisibleSet = true;
            this.tabCalcData.Margin = new Padding(0);
            this.tabCalcData.MinimumSize = new Size(50, 50);
            this.tabCalcData.Name = "tabCalcData";
            this.tabCalcData.Size = new Size(241, 532);
            this.tabCalcData.Text = "Расчетные параметры";
            this.tabCalcData.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.tabCalcData.ToolTipTitle = "Page ToolTip";
            this.tabCalcData.UniqueName = "4AB074017E554C2A4B8383FF8EFFE4D6";
            // 
            // trvCalcData
            // 
            this.trvCalcData.AllowRubberbandSelect = false;
            this.trvCalcData.BackColor = SystemColors.Info;
            this.trvCalcData.CheckedNodes = ((Hashtable)(resources.GetObject("trvCalcData.CheckedNodes")));
            this.trvCalcData.Dock = DockStyle.Fill;
            this.trvCalcData.HideSelection = false;
            this.trvCalcData.Indent = 27;
            this.trvCalcData.ItemHeight = 24;
            this.trvCalcData.LineColor = Color.FromArgb(255, 255, 128);
            this.trvCalcData.Location = new Point(0, 54);
            this.trvCalcData.Name = "trvCalcData";
            this.trvCalcData.SelNodes = ((Hashtable)(resources.GetObject("trvCalcData.SelNodes")));
            this.trvCalcData.Size = new Size(241, 478);
            this.trvCalcData.TabIndex = 29;
            this.trvCalcData.BeforeSelect += new TreeViewCancelEventHandler(this.trvCalcData_BeforeSelect);
            // 
            // trfCalcData
            // 
            this.trfCalcData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.trfCalcData.Collapsed = true;
            this.trfCalcData.Dock = DockStyle.Top;
            this.trfCalcData.Location = new Point(0, 31);
            this.trfCalcData.Name = "trfCalcData";
            this.trfCalcData.Size = new Size(241, 23);
            this.trfCalcData.TabIndex = 28;
            this.trfCalcData.Tree = this.trvCalcData;
            // 
            // hrgSwitchersCD
            // 
            this.hrgSwitchersCD.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] { this.buttonSpecHeaderGroup3 });
            this.hrgSwitchersCD.Dock = DockStyle.Top;
            this.hrgSwitchersCD.HeaderVisiblePrimary = false;
            this.hrgSwitchersCD.HeaderVisibleSecondary = false;
            this.hrgSwitchersCD.Location = new Point(0, 0);
            this.hrgSwitchersCD.Name = "hrgSwitchersCD";
            this.hrgSwitchersCD.Panel.Controls.Add(this.kryptonPanel18);
            this.hrgSwitchersCD.Size = new Size(241, 31);
            this.hrgSwitchersCD.StateNormal.HeaderPrimary.Content.ShortText.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.hrgSwitchersCD.StateNormal.HeaderPrimary.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.hrgSwitchersCD.StateNormal.HeaderPrimary.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.hrgSwitchersCD.TabIndex = 14;
            this.hrgSwitchersCD.ValuesPrimary.Image = ((Image)(resources.GetObject("hrgSwitchersCD.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup3
            // 
            this.buttonSpecHeaderGroup3.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Inherit;
            this.buttonSpecHeaderGroup3.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.buttonSpecHeaderGroup3.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup3.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel18
            // 
            this.kryptonPanel18.Controls.Add(this.btnFinderCD);
            this.kryptonPanel18.Dock = DockStyle.Fill;
            this.kryptonPanel18.Location = new Point(0, 0);
            this.kryptonPanel18.Name = "kryptonPanel18";
            this.kryptonPanel18.Padding = new Padding(5, 3, 5, 3);
            this.kryptonPanel18.Size = new Size(239, 29);
            this.kryptonPanel18.TabIndex = 0;
            // 
            // btnFinderCD
            // 
            this.btnFinderCD.Checked = true;
            this.btnFinderCD.Location = new Point(5, 2);
            this.btnFinderCD.Name = "btnFinderCD";
            this.btnFinderCD.Size = new Size(28, 25);
            this.btnFinderCD.TabIndex = 2;
            this.btnFinderCD.Values.Image = ((Image)(resources.GetObject("btnFinderCD.Values.Image")));
            this.btnFinderCD.Values.Text = " ";
            this.btnFinderCD.CheckedChanged += new EventHandler(this.btnShowFinderCD_CheckedChanged);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.grdPeakLoad);
            this.panMain.Controls.Add(this.stsProgress);
            this.panMain.Controls.Add(this.kryptonPanel1);
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.Location = new Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new Padding(5, 3, 5, 3);
            this.panMain.Size = new Size(938, 561);
            this.panMain.TabIndex = 1;
            // 
            // grdPeakLoad
            // 
            this.grdPeakLoad.AllowUserToAddRows = false;
            this.grdPeakLoad.AllowUserToDeleteRows = false;
            this.grdPeakLoad.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdPeakLoad.Columns.AddRange(new DataGridViewColumn[] {
            this.colId,
            this.colZoneId,
            this.colPath,
            this.colObject,
            this.colZoneSut,
            this.colDr,
            this.colItog});
            this.grdPeakLoad.Dock = DockStyle.Fill;
            this.grdPeakLoad.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdPeakLoad.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.grdPeakLoad.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdPeakLoad.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdPeakLoad.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdPeakLoad.Location = new Point(5, 34);
            this.grdPeakLoad.MultiSelect = false;
            this.grdPeakLoad.Name = "grdPeakLoad";
            this.grdPeakLoad.ReadOnly = true;
            this.grdPeakLoad.RowHeadersWidth = 15;
            this.grdPeakLoad.RowTemplate.Height = 24;
            this.grdPeakLoad.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdPeakLoad.Size = new Size(928, 502);
            this.grdPeakLoad.TabIndex = 9;
            this.grdPeakLoad.CellContentClick += new DataGridViewCellEventHandler(this.grdPeakLoad_CellContentClick);
            this.grdPeakLoad.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grdPeakLoad_CellFormatting);
            // 
            // colId
            // 
            this.colId.HeaderText = "";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // colZoneId
            // 
            this.colZoneId.HeaderText = "";
            this.colZoneId.Name = "colZoneId";
            this.colZoneId.ReadOnly = true;
            this.colZoneId.Visible = false;
            // 
            // colPath
            // 
            this.colPath.HeaderText = "Путь";
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            this.colPath.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPath.Width = 200;
            // 
            // colObject
            // 
            this.colObject.HeaderText = "Точка учета";
            this.colObject.Name = "colObject";
            this.colObject.ReadOnly = true;
            this.colObject.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colObject.Width = 150;
            // 
            // colZoneSut
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colZoneSut.DefaultCellStyle = dataGridViewCellStyle1;
            this.colZoneSut.HeaderText = "Зона суток";
            this.colZoneSut.Name = "colZoneSut";
            this.colZoneSut.ReadOnly = true;
            this.colZoneSut.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colZoneSut.Width = 130;
            // 
            // colDr
            // 
            this.colDr.HeaderText = "Направление";
            this.colDr.Name = "colDr";
            this.colDr.ReadOnly = true;
            // 
            // colItog
            // 
            this.colItog.HeaderText = "Итоги";
            this.colItog.Name = "colItog";
            this.colItog.ReadOnly = true;
            // 
            // stsProgress
            // 
            this.stsProgress.Font = new Font("Segoe UI", 9F);
            this.stsProgress.Items.AddRange(new ToolStripItem[] { this.prbProgress });
            this.stsProgress.Location = new Point(5, 536);
            this.stsProgress.Name = "stsProgress";
            this.stsProgress.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            this.stsProgress.Size = new Size(928, 22);
            this.stsProgress.TabIndex = 8;
            this.stsProgress.Text = "StatusStrip";
            // 
            // prbProgress
            // 
            this.prbProgress.Name = "prbProgress";
            this.prbProgress.Size = new Size(500, 16);
            this.prbProgress.Step = 1;
            this.prbProgress.Visible = false;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.cbbZoneSut);
            this.kryptonPanel1.Controls.Add(this.btnRefresh);
            this.kryptonPanel1.Controls.Add(this.label1);
            this.kryptonPanel1.Controls.Add(this.dtpEnd);
            this.kryptonPanel1.Controls.Add(this.dtpStart);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel2);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel1.Dock = DockStyle.Top;
            this.kryptonPanel1.Location = new Point(5, 3);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.HeaderCustom1;
            this.kryptonPanel1.Size = new Size(928, 31);
            this.kryptonPanel1.TabIndex = 3;
            // 
            // cbbZoneSut
            // 
            this.cbbZoneSut.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbZoneSut.DropDownWidth = 108;
            this.cbbZoneSut.Location = new Point(84, 4);
            this.cbbZoneSut.Name = "cbbZoneSut";
            this.cbbZoneSut.Size = new Size(159, 21);
            this.cbbZoneSut.TabIndex = 33;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(512, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(100, 26);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.Values.Text = "Обновить";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // label1
            // 
            this.label1.Location = new Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 20);
            this.label1.TabIndex = 17;
            this.label1.Values.ExtraText = " ";
            this.label1.Values.Text = "Зоны суток";
            // 
            // dtpEnd
            // 
            this.dtpEnd.CalendarTodayDate = new DateTime(2010, 1, 11, 0, 0, 0, 0);
            this.dtpEnd.CalendarTodayText = "Сегодня:";
            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Location = new Point(406, 4);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.dtpEnd.Size = new Size(100, 21);
            this.dtpEnd.TabIndex = 15;
            // 
            // dtpStart
            // 
            this.dtpStart.CalendarTodayDate = new DateTime(2010, 1, 11, 0, 0, 0, 0);
            this.dtpStart.CalendarTodayText = "Сегодня:";
            this.dtpStart.Format = DateTimePickerFormat.Short;
            this.dtpStart.Location = new Point(272, 4);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.dtpStart.Size = new Size(100, 21);
            this.dtpStart.TabIndex = 14;
            this.dtpStart.ValueNullable = new DateTime(2014, 5, 10, 0, 0, 0, 0);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new Point(378, 5);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new Size(25, 20);
            this.kryptonLabel2.TabIndex = 10;
            this.kryptonLabel2.Values.Text = "по";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(249, 5);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(18, 20);
            this.kryptonLabel1.TabIndex = 11;
            this.kryptonLabel1.Values.Text = "С";
            // 
            // HGToolFider
            // 
            this.HGToolFider.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] { this.buttonSpecHeaderGroup1 });
            this.HGToolFider.Dock = DockStyle.Top;
            this.HGToolFider.HeaderVisiblePrimary = false;
            this.HGToolFider.HeaderVisibleSecondary = false;
            this.HGToolFider.Location = new Point(0, 0);
            this.HGToolFider.Name = "HGToolFider";
            this.HGToolFider.Size = new Size(181, 31);
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.HGToolFider.TabIndex = 10;
            this.HGToolFider.ValuesPrimary.Image = ((Image)(resources.GetObject("HGToolFider.ValuesPrimary.Image")));
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Inherit;
            this.buttonSpecHeaderGroup1.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel2.Dock = DockStyle.Fill;
            this.kryptonPanel2.Location = new Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new Size(307, 31);
            this.kryptonPanel2.TabIndex = 0;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.kryptonButton1);
            this.kryptonPanel3.Controls.Add(this.kryptonPanel4);
            this.kryptonPanel3.Dock = DockStyle.Fill;
            this.kryptonPanel3.Location = new Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Padding = new Padding(5);
            this.kryptonPanel3.Size = new Size(307, 31);
            this.kryptonPanel3.TabIndex = 32;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new Point(5, 3);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new Size(52, 25);
            this.kryptonButton1.TabIndex = 33;
            this.kryptonButton1.Values.Text = "Искать";
            // 
            // kryptonPanel4
            // 
            this.kryptonPanel4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.kryptonPanel4.Controls.Add(this.kryptonTextBox1);
            this.kryptonPanel4.Location = new Point(63, 4);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Padding = new Padding(1);
            this.kryptonPanel4.Size = new Size(239, 24);
            this.kryptonPanel4.TabIndex = 33;
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Dock = DockStyle.Fill;
            this.kryptonTextBox1.Location = new Point(1, 1);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new Size(237, 20);
            this.kryptonTextBox1.TabIndex = 0;
            // 
            // fViewPeakLoadAnalysis
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1192, 561);
            this.Controls.Add(this.spcMain);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.Name = "fViewPeakLoadAnalysis";
            this.Text = "Анализ пиковой нагрузки";
            this.Activated += new EventHandler(this.fViewPeakLoadAnalysis_Activated);
            this.FormClosed += new FormClosedEventHandler(this.fViewPeakLoadAnalysis_FormClosed);
            this.Load += new EventHandler(this.fViewPeakLoadAnalysis_Load);
            ((ISupportInitialize)(this.ds)).EndInit();
            ((ISupportInitialize)(this.spcMain.Panel1)).EndInit();
            this.spcMain.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.spcMain.Panel2)).EndInit();
            this.spcMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            ((ISupportInitialize)(this.tcnTree)).EndInit();
            this.tcnTree.ResumeLayout(false);
            ((ISupportInitialize)(this.tabFider)).EndInit();
            this.tabFider.ResumeLayout(false);
            ((ISupportInitialize)(this.hrgSwitchers.Panel)).EndInit();
            this.hrgSwitchers.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.hrgSwitchers)).EndInit();
            this.hrgSwitchers.ResumeLayout(false);
            ((ISupportInitialize)(this.panSwitchersF)).EndInit();
            this.panSwitchersF.ResumeLayout(false);
            ((ISupportInitialize)(this.tabCalcData)).EndInit();
            this.tabCalcData.ResumeLayout(false);
            ((ISupportInitialize)(this.hrgSwitchersCD.Panel)).EndInit();
            this.hrgSwitchersCD.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.hrgSwitchersCD)).EndInit();
            this.hrgSwitchersCD.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel18)).EndInit();
            this.kryptonPanel18.ResumeLayout(false);
            ((ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((ISupportInitialize)(this.grdPeakLoad)).EndInit();
            this.stsProgress.ResumeLayout(false);
            this.stsProgress.PerformLayout();
            ((ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((ISupportInitialize)(this.cbbZoneSut)).EndInit();
            ((ISupportInitialize)(this.HGToolFider.Panel)).EndInit();
            ((ISupportInitialize)(this.HGToolFider)).EndInit();
            this.HGToolFider.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            this.kryptonPanel4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
