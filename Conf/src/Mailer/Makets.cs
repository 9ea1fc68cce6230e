/*
 * Runs the window listing mail tasks in a tree on the left and the selected task's points in a
 * grid on the right. Selecting a node reloads the grid and the button states, which depend on a
 * task being selected, on whether the configuration is read-only, and on the grid's current row.
 * Add and edit open AddTask, "choose stations" opens ChooseObjects and passes each chosen point
 * and group to dbManager, and a point opens EditMailFider. The tree or grid is reloaded after
 * dialogs. The file also has a dialog for checking the slave tasks of a composite maket, and a
 * plain text editor for templates or e-mail bodies.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM;
using ARM.Properties;
using Common;

namespace Mailer
{
    /// <summary>
    /// Mail (maket) tasks: the task tree of LoadMaketTree (grouped by transport); a task is added
    /// or edited with AddTask, its points chosen with ChooseObjects, and a chosen point set up
    /// with EditMailFider. The report time is the date a task run from here is made for.
    /// </summary>
    public class Makets : Form
    {
        readonly DM dm;
        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly DataGridView grdPoints = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        readonly DateTimePicker dtReport = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
        readonly ToolStripButton btNew = new ToolStripButton(), btEdit = new ToolStripButton(), btDelete = new ToolStripButton(),
            btPoints = new ToolStripButton(), btPoint = new ToolStripButton(), btRefresh = new ToolStripButton();

        /// <summary>Report time of a task started from this window.</summary>
        public DateTime immediatelyReportTime { get { return dtReport.Value.Date; } }

        public Makets(DM dm)
        {
            this.dm = dm;
            Text = CommonResource.cMakets;
            ClientSize = new Size(1000, 600);
            btNew.Text = CommonResource.btNew;
            btEdit.Text = CommonResource.btEdit;
            btDelete.Text = CommonResource.btDelete;
            btPoints.Text = CommonResource.cChooseStations;
            btPoint.Text = CommonResource.cPoint;
            btRefresh.Text = CommonResource.btRefresh;
            ToolStrip ts = new ToolStrip();
            ts.Items.AddRange(new ToolStripItem[] { btRefresh, btNew, btEdit, btDelete, new ToolStripSeparator(), btPoints, btPoint,
                new ToolStripSeparator(), new ToolStripLabel(CommonResource.lblDate), new ToolStripControlHost(dtReport) });
            btRefresh.Click += (s, e) => LoadTree();
            btNew.Click += (s, e) => EditTask(0);
            btEdit.Click += (s, e) => EditTask(SelectedTask);
            btDelete.Click += (s, e) => DeleteTask();
            btPoints.Click += (s, e) => ChoosePoints();
            btPoint.Click += (s, e) => EditPoint();
            tree.AfterSelect += (s, e) => { LoadPoints(); SetButtons(); };
            tree.NodeMouseDoubleClick += (s, e) => EditTask(SelectedTask);
            grdPoints.CellDoubleClick += (s, e) => EditPoint();
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 380 };
            split.Panel1.Controls.Add(tree);
            split.Panel2.Controls.Add(grdPoints);
            Controls.Add(split);
            Controls.Add(ts);
            Load += (s, e) => { MainVar.FixFormIcon(this); LoadTree(); };
        }

        int SelectedTask
        {
            get
            {
                MaketTreeNode n = tree.SelectedNode as MaketTreeNode;
                int id;
                // A node counts as a task only when it is not a directory and its Name parses as
                // an integer, which is the task id. Otherwise the result is 0.
                return n != null && !n.IsDir && int.TryParse(n.Name, out id) ? id : 0;
            }
        }

        void SetButtons()
        {
            bool task = SelectedTask > 0;
            bool rw = !MainVar.ConfReadOnly;
            btNew.Enabled = rw;
            btEdit.Enabled = task;
            btDelete.Enabled = rw && task;
            btPoints.Enabled = rw && task;
            // The single-point button also needs a current grid row, which is why LoadPoints calls
            // SetButtons again.
            btPoint.Enabled = rw && task && grdPoints.CurrentRow != null;
        }

        void LoadTree()
        {
            // The selected task is remembered before the tree is rebuilt. It is found again by its
            // key (the node Name) anywhere in the tree and reselected if still present.
            int sel = SelectedTask;
            LoadMaketTree.LoadTree(tree, null, dm, MainVar.ilConfTree, 2, string.Empty, TreeSortOrder.Alphabet);
            if (sel > 0)
            {
                TreeNode[] n = tree.Nodes.Find(sel.ToString(), true);
                if (n.Length > 0)
                    tree.SelectedNode = n[0];
            }
            SetButtons();
        }

        void LoadPoints()
        {
            // Only rows of subelement_type 'F' are listed. The left join keeps points that have no
            // t_fiders row, showing them with an empty name.
            grdPoints.DataSource = SelectedTask == 0 ? null : dm.QueryParam(@"select m.subelement_id as idfiders, f.namefider, m.codeinmaket
from ms_mailfiders m left join t_fiders f on f.idfiders = m.subelement_id
where m.idtask = @p0 and m.subelement_type = 'F' order by f.namefider", SelectedTask);
            SetButtons();
        }

        bool IsReceiving()
        {
            MaketTreeNode n = tree.SelectedNode as MaketTreeNode;
            // The direction comes from the selected node and is false when nothing is selected.
            return n != null && n.Direction == TrDirs.RECEIVING;
        }

        void EditTask(int taskId)
        {
            // Task id 0 opens AddTask in add mode, with no parent folder. The tree is reloaded
            // only when the dialog returns OK.
            using (AddTask f = new AddTask(dm, taskId, 0))
                if (f.ShowDialog(this) == DialogResult.OK)
                    LoadTree();
        }

        void DeleteTask()
        {
            int id = SelectedTask;
            if (id == 0 || MessageBox.Show(this, string.Format("{0}: {1}?", CommonResource.btDelete, tree.SelectedNode.Text), CommonResource.cWarning,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;
            // Dependent rows are deleted first: points, then parameters, then the tree entry, then
            // the task itself. The && chain stops at the first step that reports failure, which
            // also skips the reload.
            if (dm.ExecParam("delete from ms_mailfiders where idtask = @p0", id)
                && dm.ExecParam("delete from ms_tasksparam where idtask = @p0", id)
                && dm.ExecParam("delete from t_mailertree where objref = @p0", id)
                && dm.ExecParam("delete from ms_tasks where idtask = @p0", id))
                LoadTree();
        }

        void ChoosePoints()
        {
            int id = SelectedTask;
            if (id == 0)
                return;
            using (ChooseObjects f = new ChooseObjects(dm, id, IsReceiving()))
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Runs only after OK. Each comma-separated point and then each group is passed
                    // to dbManager for this task. The grid is reloaded whatever the dialog
                    // returned.
                    foreach (string fider in ClassExtentions.SplitRemoveEmpty(f.SelectedFiders ?? string.Empty, ","))
                        Program.dbManager.FiderAccept(id, fider);
                    foreach (string group in ClassExtentions.SplitRemoveEmpty(f.SelectedGroups ?? string.Empty, ","))
                        Program.dbManager.GroupAccept(id, group);
                }
            LoadPoints();
        }

        void EditPoint()
        {
            int id = SelectedTask;
            // Read-only mode also blocks the double-click path, which skips SetButtons.
            if (id == 0 || grdPoints.CurrentRow == null || MainVar.ConfReadOnly)
                return;
            // "idfiders" is the alias given to subelement_id in LoadPoints' query.
            int fider = Convert.ToInt32(grdPoints.CurrentRow.Cells["idfiders"].Value);
            using (EditMailFider f = new EditMailFider(dm, id, fider))
                if (f.ShowDialog(this) == DialogResult.OK)
                    LoadPoints();
        }
    }

    /// <summary>
    /// Choice of the slave tasks of a composite maket: every task except the ignored ones, the
    /// chosen ids in checkList (comma list).
    /// </summary>
    public class AddSlaveMaket : Form
    {
        readonly CheckedListBox lb = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        /// <summary>Ids of the checked tasks, comma separated.</summary>
        public string checkList = string.Empty;

        public AddSlaveMaket(DM dm, string selected, string ignore)
        {
            Text = CommonResource.cMakets;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 480);
            Button ok = new Button { Text = CommonResource.btOk, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The result is collected only on OK, so a cancelled dialog leaves checkList empty.
            ok.Click += (s, e) => checkList = string.Join(",", lb.CheckedItems.Cast<TaskItem>().Select(t => t.Id));
            Controls.Add(lb);
            Controls.Add(ok);
            // Ignore and selected lists are comma-separated. An entry that does not parse becomes
            // 0.
            int[] ign = ARM.ClassExtentions.SplitRemoveEmpty(ignore ?? string.Empty, ",").Select(x => { int i; return int.TryParse(x.Trim(), out i) ? i : 0; }).ToArray();
            int[] sel = ARM.ClassExtentions.SplitRemoveEmpty(selected ?? string.Empty, ",").Select(x => { int i; return int.TryParse(x.Trim(), out i) ? i : 0; }).ToArray();
            DataTable t = dm.QueryParam("select idtask, taskname from ms_tasks order by taskname");
            if (t != null)
                foreach (DataRow r in t.Rows)
                {
                    int id = Convert.ToInt32(r["idtask"]);
                    // Ignored tasks are left out of the list. Tasks in the selected list start
                    // checked.
                    if (!ign.Contains(id))
                        lb.Items.Add(new TaskItem { Id = id, Name = r["taskname"].ToString() }, sel.Contains(id));
                }
        }

        class TaskItem
        {
            public int Id;
            public string Name;
            public override string ToString() { return Name; }
        }
    }
}

namespace Common
{
    /// <summary>
    /// Editor of a maket template or a text (e-mail body): the text in Template after OK.
    /// </summary>
    public class EditMaketTemplate : System.Windows.Forms.Form
    {
        readonly System.Windows.Forms.TextBox edText = new System.Windows.Forms.TextBox
        {
            Multiline = true, Dock = System.Windows.Forms.DockStyle.Fill, ScrollBars = System.Windows.Forms.ScrollBars.Both,
            AcceptsReturn = true, AcceptsTab = true
        };

        public string Template { get { return edText.Text; } }

        public EditMaketTemplate(string template, bool editable, bool isHtml, string title)
        {
            Text = title;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(700, 500);
            edText.Text = template ?? string.Empty;
            // When not editable, the text can be viewed but not changed. For HTML, word wrap is
            // turned off.
            edText.ReadOnly = !editable;
            edText.WordWrap = !isHtml;
            System.Windows.Forms.Button ok = new System.Windows.Forms.Button
            {
                Text = ARM.Properties.CommonResource.btOk, DialogResult = System.Windows.Forms.DialogResult.OK, Dock = System.Windows.Forms.DockStyle.Bottom
            };
            Controls.Add(edText);
            Controls.Add(ok);
        }
    }
}
