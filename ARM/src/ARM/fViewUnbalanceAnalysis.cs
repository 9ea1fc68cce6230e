/*
 * Shows imbalance for the configuration nodes the user checks in a tree whose levels load only
 * when expanded, over a chosen period and mode. RefreshData collects the checked nodes and maps
 * each one to the comma list of point ids directly under it. It passes those lists and the filter
 * settings to UnbalanceCalc.GetUnbalance, which fills the grid. The double click handler reuses
 * that map to open a details window for a row's node, and the form registers itself with the main
 * window as the active form so ToExcel and Print can act on its grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Анализ небаланса: the nodes checked in the configuration tree are the balance nodes; for a
    /// period UnbalanceCalc.GetUnbalance fills the grid (connections, manual imbalance or
    /// calculated data), a double click on a node row opens its details.
    /// </summary>
    public class fViewUnbalanceAnalysis : KryptonForm
    {
        readonly DM dm;
        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true, HideSelection = false };
        readonly DataGridView grid = new DataGridView();
        readonly DateTimePicker dtStart = new DateTimePicker(), dtEnd = new DateTimePicker();
        readonly RadioButton rbFiders = new RadioButton(), rbManual = new RadioButton(), rbCalc = new RadioButton();
        readonly CheckBox chbUnbalance = new CheckBox(), chbVolt = new CheckBox(), chbThree = new CheckBox();
        readonly TextBox txtLimit = new TextBox { Text = "0", Width = 50 };
        /// <summary>
        /// Maps each checked node to its point list from NodeFiders. It is rebuilt on every
        /// RefreshData, and the double click reads it, querying again only for a node that is not
        /// in it.
        /// </summary>
        readonly Dictionary<TreeNode, string> nodeFiders = new Dictionary<TreeNode, string>();
        /// <summary>
        /// Receives the table from GetUnbalance by ref and is reset to null before each call.
        /// </summary>
        DataTable result;

        /// <summary>
        /// Picks the Ukrainian, English or Russian text by the active language.
        /// </summary>
        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        public fViewUnbalanceAnalysis()
        {
            dm = MainVar.localDM;
            Text = L("Аналіз небалансу", "Unbalance analysis", "Анализ небаланса");
            Size = new Size(1100, 650);

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 62, WrapContents = true, Padding = new Padding(4) };
            dtStart.Format = dtEnd.Format = DateTimePickerFormat.Short;
            dtStart.Width = dtEnd.Width = 100;
            // The period defaults to the first day of the current month through today.
            dtStart.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtEnd.Value = DateTime.Today;
            rbFiders.Text = L("Приєднання", "Connections", "Присоединения");
            rbManual.Text = L("Ручний небаланс", "Manual unbalance", "Ручной небаланс");
            rbCalc.Text = L("Розрахункові величини", "Calculated data", "Расчетные величины");
            rbFiders.AutoSize = rbManual.AutoSize = rbCalc.AutoSize = chbUnbalance.AutoSize = chbVolt.AutoSize = chbThree.AutoSize = true;
            rbFiders.Checked = true;
            chbUnbalance.Text = L("Лише понад допустимий", "Above permissible only", "Только выше допустимого");
            chbVolt.Text = L("За класами напруги", "By voltage classes", "По классам напряжения");
            chbThree.Text = L("Три рівні", "Three levels", "Три уровня");
            var btRefresh = new Button { Text = L("Оновити", "Refresh", "Обновить"), AutoSize = true };
            btRefresh.Click += (s, e) => RefreshData();
            top.Controls.AddRange(new Control[]
            {
                new Label { Text = L("з", "from", "с"), AutoSize = true, Margin = new Padding(3, 7, 0, 0) }, dtStart,
                new Label { Text = L("по", "to", "по"), AutoSize = true, Margin = new Padding(3, 7, 0, 0) }, dtEnd,
                rbFiders, rbManual, rbCalc,
                new Label { Text = L("Межа, %", "Limit, %", "Предел, %"), AutoSize = true, Margin = new Padding(3, 7, 0, 0) }, txtLimit,
                chbUnbalance, chbVolt, chbThree, btRefresh
            });

            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The columns in the order UnbalanceCalc.NewRow fills the cells.
            AddColumn("colParentId", "", false);
            // Index 1 is what grid_CellDoubleClick reads as the node id. The indexes 6, 7 and 13
            // it also reads are colParent, colName and colAUnbalance, so inserting a column before
            // any of them shifts those reads.
            AddColumn("colNodeId", "", false);
            AddColumn("colPlus", "", true, 24);
            AddColumn("colDenom", "", false);
            AddColumn("colTopParent", L("Верхній вузол", "Top node", "Верхний узел"), true);
            AddColumn("PathNode", L("Шлях", "Path", "Путь"), true);
            AddColumn("colParent", L("Вузол", "Node", "Узел"), true, 180);
            AddColumn("colName", L("Приєднання", "Connection", "Присоединение"), true, 180);
            AddColumn("ComTehCount", L("Облік", "Metering", "Учет"), true);
            AddColumn("colIn", L("Надходження", "In", "Поступление"), true);
            AddColumn("colOut", L("Відпуск", "Out", "Отпуск"), true);
            AddColumn("colVal", L("Небаланс", "Unbalance", "Небаланс"), true);
            AddColumn("colUnbalance", L("Небаланс, %", "Unbalance, %", "Небаланс, %"), true);
            AddColumn("colAUnbalance", L("Допустимий, %", "Permissible, %", "Допустимый, %"), true);
            AddColumn("colDataFull", L("Повнота даних", "Data completeness", "Полнота данных"), true);
            AddColumn("colReasonUnbalance", L("Причина", "Reason", "Причина"), true, 160);
            AddColumn("colUser", L("Користувач", "User", "Пользователь"), true);
            grid.CellDoubleClick += grid_CellDoubleClick;

            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(tree);
            split.Panel2.Controls.Add(grid);
            Controls.Add(split);
            Controls.Add(top);

            // Set on Load, when the docked container has taken the form's size.
            Load += (s, e) => split.SplitterDistance = 260;
            // The main window's refresh, Excel and print act on the window it holds as active.
            Activated += (s, e) => ((MainW)MdiParent).MDIActiveForm = this;
            // Clears the main window's active form only while it still points here, so closing
            // this form does not reset another form that became active.
            FormClosed += (s, e) => { var w = MdiParent as MainW; if (w != null && w.MDIActiveForm == this) w.MDIActiveForm = null; };
            // Runs on every expansion, and LoadChildren returns at once for a node already loaded.
            tree.BeforeExpand += (s, e) => LoadChildren(e.Node);
            // A null parent loads the root level, where parentref is null or 0.
            LoadChildren(null);
        }

        void AddColumn(string name, string header, bool visible, int width = 100)
        {
            int i = grid.Columns.Add(name, header);
            grid.Columns[i].Visible = visible;
            grid.Columns[i].Width = width;
            // Columns are not sortable, so the row order set by the calculation stays as it is.
            grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>Loads the configuration nodes under a node (t_conftree), one level at a time.</summary>
        void LoadChildren(TreeNode parent)
        {
            // A non-null Tag marks a node whose children are already loaded, so expanding it again
            // neither clears nor requeries them.
            if (parent != null && parent.Tag != null)
                return;
            TreeNodeCollection nodes = parent == null ? tree.Nodes : parent.Nodes;
            // Removes the "..." placeholder before the real children are added.
            nodes.Clear();
            // Node Name holds idnode. Roots use 0, which matches coalesce(parentref, 0) in the
            // query.
            int parentId = parent == null ? 0 : int.Parse(parent.Name);
            // cnt counts each node's children so a placeholder is added only where there are some.
            DataTable t = dm.QueryParam("select idnode, nodename, typedenom, objref, coalesce(etype, 0) as etype, (select count(*) from t_conftree c where c.parentref = n.idnode) as cnt " +
                "from t_conftree n where coalesce(parentref, 0) = @p0 order by sortnum, nodename", parentId);
            // Set before the null check, so a node whose query fails is left empty and is still
            // treated as loaded.
            if (parent != null)
                parent.Tag = true;
            if (t == null)
                return;
            foreach (DataRow r in t.Rows)
            {
                var n = new ViewTreeNode
                {
                    Name = r["idnode"].ToString(),
                    Text = r["nodename"].ToString(),
                    TypeDenom = r["typedenom"].ToString(),
                    IdReal = r["objref"] == DBNull.Value ? 0 : Convert.ToInt32(r["objref"]),
                    EType = Convert.ToInt32(r["etype"])
                };
                // The placeholder gives the node an expander, and expanding it triggers
                // BeforeExpand and LoadChildren.
                if (Convert.ToInt32(r["cnt"]) > 0)
                    n.Nodes.Add(new TreeNode("..."));
                nodes.Add(n);
            }
        }

        /// <summary>
        /// Depth-first, parent before children, and only over nodes already in the tree.
        /// </summary>
        static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (var c in AllNodes(n.Nodes))
                    yield return c;
            }
        }

        /// <summary>The points (FIDER, LINK) directly under a node, as a comma list.</summary>
        string NodeFiders(TreeNode n)
        {
            // Only direct children of type FIDER or LINK that have an objref count. Points deeper
            // in the tree are not included.
            DataTable t = dm.QueryParam("select objref from t_conftree where parentref = @p0 and typedenom in ('FIDER', 'LINK') and objref is not null", int.Parse(n.Name));
            // Returns "0" rather than an empty string when there are none. For example, two points
            // with objref 12 and 15 give "12,15".
            return t == null || t.Rows.Count == 0 ? "0" : string.Join(",", t.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        public void RefreshData()
        {
            // OfType drops the "..." placeholders, which are plain TreeNodes, so only loaded
            // ViewTreeNodes can be taken.
            var leafs = AllNodes(tree.Nodes).OfType<ViewTreeNode>().Where(n => n.Checked).ToList();
            nodeFiders.Clear();
            foreach (var l in leafs)
                nodeFiders[l] = NodeFiders(l);
            // Copies the same five fields into the CalcDataTreeNode form that GetUnbalance also
            // takes.
            var leafsCD = leafs.Select(l => new CalcDataTreeNode { Name = l.Name, Text = l.Text, TypeDenom = l.TypeDenom, IdReal = l.IdReal, EType = l.EType }).ToList();
            // Joins every node's list. For example, "12,15" and "0" give "12,15,0", and with
            // nothing checked the result is "0".
            string sfiders = nodeFiders.Count == 0 ? "0" : string.Join(",", nodeFiders.Values);
            Cursor = Cursors.WaitCursor;
            try
            {
                result = null;
                // If GetUnbalance returns false, the grid rows are cleared. Each call gets a fresh
                // DataSet.
                if (!UnbalanceCalc.GetUnbalance(leafs, nodeFiders, sfiders, leafsCD, txtLimit.Text, rbFiders.Checked, rbManual.Checked, chbUnbalance.Checked,
                    Config.Instance.PrecisionGR, chbVolt.Checked, dtStart.Value.Date, dtEnd.Value.Date, new DataSet(), ref result, grid, TreeSortOrder.Number, chbThree.Checked))
                    grid.Rows.Clear();
            }
            finally
            {
                // Restores the cursor even when the calculation throws.
                Cursor = Cursors.Default;
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row has index -1.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow r = grid.Rows[e.RowIndex];
            // Rows with no node id in colNodeId do nothing on a double click.
            if (r.Cells[1].Value == null)
                return;
            int nodeId = Convert.ToInt32(r.Cells[1].Value);
            // Matches by Name against the nodes of the last refresh. Otherwise it queries the
            // points under that id through a temporary TreeNode.
            TreeNode node = nodeFiders.Keys.FirstOrDefault(k => k.Name == nodeId.ToString());
            string fiders = node != null ? nodeFiders[node] : NodeFiders(new TreeNode { Name = nodeId.ToString() });
            string parentName = Convert.ToString(r.Cells[6].Value), nodeName = Convert.ToString(r.Cells[7].Value);
            // UseNewUnbal chooses the details window, and only the older one also receives the Tag
            // of colAUnbalance as a nullable double.
            if (Config.Instance.UseNewUnbal)
            {
                var f = new UnbalanceDetailsNew(dm) { Owner = this };
                f.Show();
                f.ShowDetails(rbFiders.Checked, parentName, nodeName, fiders, nodeId, dtStart.Value, dtEnd.Value);
            }
            else
            {
                var f = new UnbalanceDetails(dm) { Owner = this };
                f.Show();
                f.ShowDetails(rbFiders.Checked, parentName, nodeName, fiders, nodeId, dtStart.Value, dtEnd.Value, r.Cells[13].Tag as double?);
            }
        }

        public void ToExcel()
        {
            // Exports the grid as currently shown.
            MainVar.ToExcel(grid);
        }

        public void Print()
        {
            // Prints the grid with the window title as heading.
            PrintDGV.Print_DataGridView(grid, Text);
        }
    }
}
