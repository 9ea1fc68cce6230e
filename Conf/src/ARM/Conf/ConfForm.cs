/*
 * Runs the configuration editor window: two TreeControls on tabs, a parameter panel for the
 * selected node, and a toolbar and context menu that both call the same add, edit, delete and
 * refresh methods. Every selection or tab change goes through ShowNode, which first updates the
 * enabled state of the actions and then loads the node's parameters into AddNodeParams. The add
 * menu is rebuilt from sp_typenode each time it opens, so it always follows the current selection.
 * Feeders, meters and poll points are created and edited in their own dialogs, other nodes by a
 * name prompt and direct statements. Each change that succeeds reloads the visible tree at the
 * parent or the edited node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Configuration-tree editor, the window ConfMain opens at start. Left: the accounting tree
    /// (t_conftree, loaded by LoadConfTree2 through TreeControl) and the poll-point tree
    /// (t_reqtree, LoadReqTree2). Right: the parameters of the selected node (t_nodeparam through
    /// AddNodeParams). Feeders open addFider, meters addRegister, poll points PortForm; other node
    /// types are added and renamed here, their allowed children coming from sp_typenode.parenttype.
    /// </summary>
    public class ConfForm : Form
    {
        /// <summary>
        /// The data module shared with both trees, the parameter panel and every dialog this form
        /// opens.
        /// </summary>
        readonly DM dm;

        ToolStrip tsMain;
        ToolStripButton btRefresh, btEdit, btDelete, btExcel, btMakets;
        ToolStripDropDownButton btAdd;
        SplitContainer split;
        TabControl tcTrees;
        TabPage tpConf, tpReq;
        TreeControl treeConf, treeReq;
        ContextMenuStrip pmNode;
        ToolStripMenuItem pmAdd, pmEdit, pmDelete, pmRefresh;
        Label lbNode;
        AddNodeParams nodeParams;
        Panel panButtons;
        Button btSaveParams;

        /// <summary>
        /// Looked up by name in this assembly; null when the assembly has no such type.
        /// </summary>
        static readonly Type MaketsType = typeof(ConfForm).Assembly.GetType("Mailer.Makets");

        /// <summary>
        /// SetLang must follow InitializeComponent, because it writes texts into the controls
        /// created there.
        /// </summary>
        public ConfForm(DM dm)
        {
            this.dm = dm;
            InitializeComponent();
            SetLang();
        }

        /// <summary>
        /// Toolbar and context menu call the same methods. The add lists are rebuilt on every
        /// DropDownOpening and Opening, so they reflect the node selected at that moment. The "-"
        /// item gives pmAdd a drop-down before its first opening; FillAddItems clears it.
        /// </summary>
        void InitializeComponent()
        {
            tsMain = new ToolStrip();
            btRefresh = new ToolStripButton();
            btAdd = new ToolStripDropDownButton();
            btEdit = new ToolStripButton();
            btDelete = new ToolStripButton();
            btExcel = new ToolStripButton();
            btMakets = new ToolStripButton();
            split = new SplitContainer();
            tcTrees = new TabControl();
            tpConf = new TabPage();
            tpReq = new TabPage();
            treeConf = new TreeControl();
            treeReq = new TreeControl();
            pmNode = new ContextMenuStrip();
            pmAdd = new ToolStripMenuItem();
            pmEdit = new ToolStripMenuItem();
            pmDelete = new ToolStripMenuItem();
            pmRefresh = new ToolStripMenuItem();
            lbNode = new Label();
            nodeParams = new AddNodeParams();
            panButtons = new Panel();
            btSaveParams = new Button();
            split.BeginInit();
            split.SuspendLayout();
            SuspendLayout();

            tsMain.Items.AddRange(new ToolStripItem[] { btRefresh, btAdd, btEdit, btDelete, btExcel, btMakets });
            btRefresh.Click += (s, e) => RefreshTree(null);
            btAdd.DropDownOpening += (s, e) => FillAddItems(btAdd.DropDownItems);
            btEdit.Click += (s, e) => EditNode();
            btDelete.Click += (s, e) => DeleteNode();
            btExcel.Click += (s, e) => ToExcel();
            // The mail tasks window (Mailer.Makets, with AddTask, ChooseObjects, EditMailFider) is
            // opened by name: the button shows only in a build that holds it.
            btMakets.Visible = MaketsType != null;
            btMakets.Click += (s, e) => { Form f = (Form)Activator.CreateInstance(MaketsType, dm); f.MdiParent = MdiParent; f.Show(); };

            pmNode.Items.AddRange(new ToolStripItem[] { pmAdd, pmEdit, pmDelete, new ToolStripSeparator(), pmRefresh });
            pmNode.Opening += (s, e) => { FillAddItems(pmAdd.DropDownItems); SetButtons(); };
            pmEdit.Click += (s, e) => EditNode();
            pmDelete.Click += (s, e) => DeleteNode();
            pmRefresh.Click += (s, e) => RefreshTree(SelectedName);
            pmAdd.DropDownItems.Add("-");

            treeConf.Dock = DockStyle.Fill;
            treeConf.Type = TreeControl.eTreeType.ConfTree;
            treeConf.TreeDM = dm;
            treeConf.Param.pMenu = pmNode;
            treeConf.Param.showMeters = true;
            treeConf.Param.useLink = true;
            treeConf.Param.useCalcData = true;
            treeConf.Param.useDel = true;
            treeConf.Param.schetMode = "0";
            treeConf.AfterSelect += (s, e) => ShowNode();
            treeConf.SchemeTree.NodeMouseDoubleClick += (s, e) => EditNode();
            treeConf.SchemeTree.MouseUp += Tree_MouseUp;

            treeReq.Dock = DockStyle.Fill;
            treeReq.Type = TreeControl.eTreeType.ReqPoint;
            treeReq.TreeDM = dm;
            treeReq.Param.pMenu = pmNode;
            treeReq.AfterSelect += (s, e) => ShowNode();
            treeReq.SchemeTree.NodeMouseDoubleClick += (s, e) => EditNode();
            treeReq.SchemeTree.MouseUp += Tree_MouseUp;

            tpConf.Controls.Add(treeConf);
            tpReq.Controls.Add(treeReq);
            tcTrees.TabPages.AddRange(new[] { tpConf, tpReq });
            tcTrees.Dock = DockStyle.Fill;
            tcTrees.SelectedIndexChanged += TcTrees_SelectedIndexChanged;

            lbNode.Dock = DockStyle.Top;
            lbNode.Height = 24;
            lbNode.TextAlign = ContentAlignment.MiddleLeft;
            lbNode.Font = new Font(Font, FontStyle.Bold);
            nodeParams.Dock = DockStyle.Fill;
            nodeParams.Dm = dm;
            panButtons.Dock = DockStyle.Bottom;
            panButtons.Height = 34;
            btSaveParams.Size = new Size(120, 26);
            btSaveParams.Location = new Point(4, 4);
            btSaveParams.Click += (s, e) => SaveParams();
            panButtons.Controls.Add(btSaveParams);

            split.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(tcTrees);
            split.Panel2.Controls.Add(nodeParams);
            split.Panel2.Controls.Add(panButtons);
            split.Panel2.Controls.Add(lbNode);
            split.SplitterDistance = 380;

            ClientSize = new Size(1000, 640);
            Controls.Add(split);
            Controls.Add(tsMain);
            Name = "ConfForm";
            Load += ConfForm_Load;
            split.EndInit();
            split.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each toolbar button and its menu twin share one text; nodeParams sets its own labels.
        /// </summary>
        void SetLang()
        {
            Text = CommonResource.mnConf;
            tpConf.Text = CommonResource.mnConf;
            tpReq.Text = CommonResource.cPointJournal;
            btRefresh.Text = pmRefresh.Text = CommonResource.btRefresh;
            btAdd.Text = pmAdd.Text = CommonResource.btNew;
            btEdit.Text = pmEdit.Text = CommonResource.btEdit;
            btDelete.Text = pmDelete.Text = CommonResource.btDelete;
            btExcel.Text = CommonResource.mnExcelExport;
            btMakets.Text = CommonResource.cMakets;
            btSaveParams.Text = CommonResource.btSave;
            nodeParams.SetLang();
        }

        void ConfForm_Load(object sender, EventArgs e)
        {
            MainVar.FixFormIcon(this);
            WindowState = FormWindowState.Maximized;
            // Only the configuration tree is read at load; the poll-point tree waits until its tab
            // is first shown.
            treeConf.LoadTree("0", true);
            SetButtons();
        }

        void TcTrees_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The poll-point tree is read on first view.
            if (tcTrees.SelectedTab == tpReq && treeReq.Nodes.Count == 0)
                treeReq.LoadTree("0", true);
            // The parameter panel and the buttons follow the tab that is now visible.
            ShowNode();
        }

        bool IsConfTree { get { return tcTrees.SelectedTab == tpConf; } }
        /// <summary>
        /// ConfNode is null on the poll-point tab and ReqNode null on the configuration tab, so at
        /// most one of them is set at a time.
        /// </summary>
        TreeControl CurTree { get { return IsConfTree ? treeConf : treeReq; } }
        ConfTreeNode ConfNode { get { return IsConfTree ? treeConf.SelectedNode as ConfTreeNode : null; } }
        ReqTreeNode ReqNode { get { return IsConfTree ? null : treeReq.SelectedNode as ReqTreeNode; } }
        /// <summary>
        /// "0" stands for no selection and is what pmRefresh passes in that case.
        /// </summary>
        string SelectedName { get { return CurTree.SelectedNode == null ? "0" : CurTree.SelectedNode.Name; } }

        /// <summary>
        /// On a node the right click only selects it. On empty space the menu is shown here at the
        /// click point, with nothing selected there.
        /// </summary>
        void Tree_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click on a node selects it first, so the node menu acts on it.
            if (e.Button != MouseButtons.Right)
                return;
            TreeNode n = ((TreeView)sender).GetNodeAt(e.Location);
            if (n != null)
                ((TreeView)sender).SelectedNode = n;
            else
                pmNode.Show((Control)sender, e.Location);
        }

        /// <summary>
        /// null gives LoadTree("0", true); an empty string gives ("0", false); "15" gives ("15",
        /// false).
        /// </summary>
        void RefreshTree(string findNode)
        {
            CurTree.LoadTree(string.IsNullOrEmpty(findNode) ? "0" : findNode, findNode == null);
            ShowNode();
        }

        /// <summary>
        /// Shows the parameters of the selected node; poll points keep theirs in t_reqnodeparam,
        /// which AddNodeParams picks for the type PORT.
        /// </summary>
        void ShowNode()
        {
            // Buttons are set before the early returns, so they match the selection even when no
            // parameters load.
            SetButtons();
            TreeNode n = CurTree.SelectedNode;
            lbNode.Text = n == null ? string.Empty : n.Text;
            // Cleared first, so a node that fails the checks below never shows the previous node's
            // parameters.
            nodeParams.ClearParams();
            if (n == null)
                return;
            ConfTreeNode cn = ConfNode;
            ReqTreeNode rn = ReqNode;
            if (cn != null)
            {
                // Node names hold the numeric node ids; a top-level node gets parent 0.
                nodeParams.NodeId = int.Parse(cn.Name);
                nodeParams.ParentId = cn.Parent == null ? 0 : int.Parse(cn.Parent.Name);
                nodeParams.TypeDenom = cn.TypeDenom;
                nodeParams.EtypeParam = cn.EType.ToString();
                lbNode.Text = string.Format("{0} ({1})", cn.Text, cn.TypeName);
            }
            else if (rn != null)
            {
                nodeParams.NodeId = int.Parse(rn.Name);
                nodeParams.ParentId = rn.Parent == null ? 0 : int.Parse(rn.Parent.Name);
                nodeParams.TypeDenom = rn.TypeNode;
                // Poll points carry no resource type, so the panel gets "0".
                nodeParams.EtypeParam = "0";
            }
            else
                return;
            // Runs only after the id, parent, type and etype above are set, which LoadParams
            // reads.
            nodeParams.LoadParams();
        }

        void SaveParams()
        {
            if (MainVar.ConfReadOnly || CurTree.SelectedNode == null)
                return;
            // On success the node is shown again, so the panel reloads what was just saved.
            if (nodeParams.SaveParams())
                ShowNode();
        }

        /// <summary>
        /// Edit stays available on read-only nodes, since the meter dialog is opened read-only
        /// then. Delete needs a writable leaf. Drag and drop depends only on the global flag.
        /// </summary>
        void SetButtons()
        {
            TreeNode n = CurTree.SelectedNode;
            bool ro = MainVar.ConfReadOnly || (ConfNode != null && (ConfNode.ReadOnly || ConfNode.ReadOnlyForUser));
            btAdd.Enabled = pmAdd.Enabled = !ro;
            btEdit.Enabled = pmEdit.Enabled = n != null;
            btDelete.Enabled = pmDelete.Enabled = !ro && n != null && n.Nodes.Count == 0;
            btSaveParams.Enabled = !ro && n != null;
            treeConf.AllowNodeDragDrop = !MainVar.ConfReadOnly;
        }

        #region Add
        /// <summary>
        /// Offers the node types sp_typenode allows under the selected node (ParentType holds the
        /// parent type ids between spaces; 0 is the root). The poll-point tree offers groups and
        /// ports under groups.
        /// </summary>
        void FillAddItems(ToolStripItemCollection items)
        {
            items.Clear();
            if (IsConfTree)
            {
                ConfTreeNode parent = ConfNode;
                // The parent type id is wrapped in spaces and %: parent type 5 gives "% 5 %",
                // which matches a parenttype of " 3 5 " but not " 15 ". Without a selected node
                // the root id 0 is used.
                DataTable types = dm.QueryParam("select typedenom, typename from sp_typenode where parenttype like @p0 order by typename",
                    string.Format("% {0} %", parent == null ? 0 : parent.IDType));
                if (types == null)
                    return;
                foreach (DataRow r in types.Rows)
                {
                    string denom = r["typedenom"].ToString();
                    ToolStripItem it = items.Add(r["typename"].ToString());
                    // -1 when there is no image list or no image stored under the type's key; the
                    // item then has no picture.
                    int img = MainVar.ilConfTree == null ? -1 : MainVar.ilConfTree.Images.IndexOfKey(denom);
                    if (img >= 0)
                        it.Image = MainVar.ilConfTree.Images[img];
                    // Each item captures its own row and denom, so the click adds the type that
                    // was listed.
                    it.Click += (s, e) => AddConfNode(denom, r["typename"].ToString());
                }
            }
            else
            {
                ReqTreeNode parent = ReqNode;
                // Groups can be added at the top, under the root or under a group; ports need a
                // selected parent. A selected port gets an empty menu.
                if (parent == null || parent.TypeNode == "GROUP" || parent.TypeNode == "ROOT")
                {
                    items.Add(CommonResource.cGroup).Click += (s, e) => AddReqGroup();
                    if (parent != null)
                        items.Add(CommonResource.cParamPoint).Click += (s, e) => EditPort(0, int.Parse(parent.Name));
                }
            }
        }

        /// <summary>
        /// Meters are accepted only under a feeder and take the feeder's real id. Other types
        /// inherit the parent's etype, or 0 at the top.
        /// </summary>
        void AddConfNode(string denom, string typeName)
        {
            ConfTreeNode parent = ConfNode;
            int parentRef = parent == null ? 0 : int.Parse(parent.Name);
            int eType = parent == null ? 0 : parent.EType;
            switch (denom)
            {
                case "FIDER":
                    using (addFider f = new addFider(dm, parentRef))
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    break;
                case "METER":
                    if (parent == null || parent.TypeDenom != "FIDER")
                        return;
                    using (addRegister f = new addRegister(dm, parent.IdReal, parentRef, eType))
                        if (f.ShowDialog(this) != DialogResult.OK)
                            return;
                    break;
                default:
                    string name = AskName(typeName, string.Empty);
                    if (string.IsNullOrEmpty(name))
                        return;
                    int idNode = dm.GetNextIdFromSequence("t_ConfTree");
                    // A new node starts with objref 0 and sortnum 0.
                    if (!dm.ExecParam("insert into t_conftree (idnode, typedenom, nodename, objref, parentref, sortnum, etype) values (@p0, @p1, @p2, 0, @p3, 0, @p4)",
                        idNode, denom, name, parentRef, eType))
                        return;
                    MainVar.ToDbLog(MainVar.DbLogMessageType.AddRPoint, idNode, string.Format("{0}: {1}", typeName, name));
                    break;
            }
            // Reloads at the parent, or the whole tree when the node was added at the top.
            RefreshTree(parentRef == 0 ? null : parentRef.ToString());
        }

        void AddReqGroup()
        {
            ReqTreeNode parent = ReqNode;
            string name = AskName(CommonResource.cGroup, string.Empty);
            if (string.IsNullOrEmpty(name))
                return;
            int idNode = dm.GetMaxInt("idNode", "t_ReqTree");
            // Parentref is 0 when no node is selected, so the group lands at the top.
            if (dm.ExecParam("insert into t_reqtree (idnode, typenode, namenode, objref, parentref, sortnum) values (@p0, 'GROUP', @p1, 0, @p2, 0)",
                idNode, name, parent == null ? 0 : int.Parse(parent.Name)))
                RefreshTree(parent == null ? null : parent.Name);
        }
        #endregion

        #region Edit / delete
        void EditNode()
        {
            ConfTreeNode cn = ConfNode;
            ReqTreeNode rn = ReqNode;
            if (cn != null)
            {
                int idNode = int.Parse(cn.Name);
                // Feeders and meters open their dialogs even when the form is read-only. Only the
                // meter dialog is told about it.
                switch (cn.TypeDenom)
                {
                    case "FIDER":
                        using (addFider f = new addFider(dm, idNode, cn.IdReal, cn.EType))
                            if (f.ShowDialog(this) != DialogResult.OK)
                                return;
                        break;
                    case "METER":
                        using (addRegister f = new addRegister(dm, cn.IdReal, idNode, cn.EType, MainVar.ConfReadOnly || cn.ReadOnly))
                            if (f.ShowDialog(this) != DialogResult.OK)
                                return;
                        break;
                    default:
                        if (MainVar.ConfReadOnly || cn.ReadOnly)
                            return;
                        string name = AskName(cn.TypeName, cn.Text);
                        // An empty or unchanged name ends the edit without a statement or a log
                        // entry.
                        if (string.IsNullOrEmpty(name) || name == cn.Text)
                            return;
                        if (!dm.ExecParam("update t_conftree set nodename = @p0 where idnode = @p1", name, idNode))
                            return;
                        MainVar.ToDbLog(MainVar.DbLogMessageType.ChangeRPoint, idNode, string.Format("{0} -> {1}", cn.Text, name));
                        break;
                }
                // Reloads the tree at the edited node so it stays selected.
                RefreshTree(cn.Name);
            }
            else if (rn != null)
            {
                // Ports open PortForm; groups are renamed unless the configuration is read-only.
                if (rn.TypeNode == "PORT")
                    EditPort(rn.IdReal, rn.Parent == null ? 0 : int.Parse(rn.Parent.Name));
                else if (!MainVar.ConfReadOnly)
                {
                    string name = AskName(CommonResource.cGroup, rn.Text);
                    if (!string.IsNullOrEmpty(name) && name != rn.Text
                        && dm.ExecParam("update t_reqtree set namenode = @p0 where idnode = @p1", name, int.Parse(rn.Name)))
                        RefreshTree(rn.Name);
                }
            }
        }

        void EditPort(int idPort, int parentRef)
        {
            // idPort 0 opens the form for a new port under parentRef.
            using (PortForm f = new PortForm(dm, idPort, 0, parentRef) { Visible = false })
                if (f.ShowDialog(this) == DialogResult.OK)
                    RefreshTree(parentRef == 0 ? null : parentRef.ToString());
        }

        /// <summary>
        /// Deletes a node without children. A feeder or meter node goes with its t_fiders/t_schet
        /// row only while no data refers to it; a poll point with its t_ports row.
        /// </summary>
        void DeleteNode()
        {
            TreeNode n = CurTree.SelectedNode;
            // Only leaves are deleted, which is why Delete is disabled on nodes with children.
            if (n == null || n.Nodes.Count > 0 || MainVar.ConfReadOnly)
                return;
            if (MessageBox.Show(this, string.Format("{0}: {1}?", CommonResource.btDelete, n.Text), CommonResource.cWarning,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;
            int idNode = int.Parse(n.Name);
            // Taken before the delete so the reload lands on the parent; null reloads the whole
            // tree.
            string parent = n.Parent == null ? null : n.Parent.Name;
            ConfTreeNode cn = ConfNode;
            ReqTreeNode rn = ReqNode;
            bool ok = true;
            if (cn != null)
            {
                if (cn.ReadOnly)
                    return;
                if (cn.TypeDenom == "FIDER")
                {
                    // A feeder with any d_gr30 row is refused before anything is removed.
                    if (dm.GetNumberNE("select count(*) from d_gr30 where idfiders = {0}", cn.IdReal) > 0)
                    {
                        Err.ShowError(CommonResource.cError, CommonResource.cErrDelFider);
                        return;
                    }
                    // Order is meters, feeder parameters, then the feeder. Because of &&, the
                    // chain stops at the first statement that fails.
                    ok = dm.ExecParam("delete from t_schet where idfiders = @p0", cn.IdReal)
                        && dm.ExecParam("delete from t_fidersparam where idfiders = @p0", cn.IdReal)
                        && dm.ExecParam("delete from t_fiders where idfiders = @p0", cn.IdReal);
                }
                else if (cn.TypeDenom == "METER")
                    ok = dm.ExecParam("delete from t_schetparam where idschet = @p0", cn.IdReal)
                        && dm.ExecParam("delete from t_schet where idschet = @p0", cn.IdReal);
                // The node's parameters and the node itself go only if the type-specific deletes
                // all returned true.
                ok = ok && dm.ExecParam("delete from t_nodeparam where idnode = @p0", idNode)
                    && dm.ExecParam("delete from t_conftree where idnode = @p0", idNode);
            }
            else if (rn != null)
            {
                if (rn.TypeNode == "PORT")
                    ok = dm.ExecParam("delete from t_ports where idports = @p0", rn.IdReal);
                // A port row is removed before its tree node, and the tree node only if that
                // succeeded.
                ok = ok && dm.ExecParam("delete from t_reqtree where idnode = @p0", idNode);
            }
            if (!ok)
                return;
            MainVar.ToDbLog(MainVar.DbLogMessageType.DeleteRPoint, idNode, n.Text);
            RefreshTree(parent);
        }

        /// <summary>
        /// Small name prompt for the node types that have no editor of their own.
        /// </summary>
        string AskName(string title, string value)
        {
            using (Form f = new Form())
            {
                TextBox tb = new TextBox { Text = value, Dock = DockStyle.Top };
                Button ok = new Button { Text = CommonResource.btOk, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                f.Text = title;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterParent;
                f.MinimizeBox = f.MaximizeBox = false;
                f.ClientSize = new Size(360, 56);
                f.Controls.Add(tb);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                // Cancel or closing the box gives null; "  " gives "", which every caller also
                // treats as no name.
                return f.ShowDialog(this) == DialogResult.OK ? tb.Text.Trim() : null;
            }
        }
        #endregion

        /// <summary>
        /// Saves the tree that is on screen to an .xlsx: one row per node with its name (indented
        /// by level), type and node id.
        /// </summary>
        public void ToExcel()
        {
            List<string[]> rows = new List<string[]>();
            // Nodes are collected before the dialog, so the file holds the tree as it was when
            // Export was pressed.
            AddRows(CurTree.Nodes, 0, rows);
            using (SaveFileDialog d = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = Text + ".xlsx" })
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    using (OfficeOpenXml.ExcelPackage p = new OfficeOpenXml.ExcelPackage())
                    {
                        // The sheet is named after the visible tab.
                        OfficeOpenXml.ExcelWorksheet ws = p.Workbook.Worksheets.Add(tcTrees.SelectedTab.Text);
                        string[] head = { CommonResource.lblName, CommonResource.lblType, "ID" };
                        for (int c = 0; c < head.Length; c++)
                            ws.Cells[1, c + 1].Value = head[c];
                        // Row 1 holds the header, so rows[0] is written to sheet row 2.
                        for (int r = 0; r < rows.Count; r++)
                            for (int c = 0; c < head.Length; c++)
                                ws.Cells[r + 2, c + 1].Value = rows[r][c];
                        p.SaveAs(new System.IO.FileInfo(d.FileName));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, for example a file open elsewhere, ends in a message and writes
                    // nothing further.
                    MessageBox.Show(string.Format("{0}: {1}", CommonResource.cError, ex.Message), CommonResource.cError);
                }
            }
        }

        /// <summary>
        /// Depth-first, parent before children, in screen order. Four spaces per level: a node at
        /// level 2 gets eight.
        /// </summary>
        static void AddRows(TreeNodeCollection nodes, int level, List<string[]> rows)
        {
            foreach (TreeNode n in nodes)
            {
                ConfTreeNode cn = n as ConfTreeNode;
                ReqTreeNode rn = n as ReqTreeNode;
                // The type column shows TypeName for configuration nodes, TypeNode for poll
                // points, and is empty otherwise.
                rows.Add(new[] { new string(' ', level * 4) + n.Text, cn != null ? cn.TypeName : rn != null ? rn.TypeNode : string.Empty, n.Name });
                AddRows(n.Nodes, level + 1, rows);
            }
        }
    }
}
