/*
 * Lets the user choose which columns a data analysis view shows, in what order and with what
 * time-stamp option, and stores that choice plus six check-box flags in the Config passed to the
 * constructor. The constructor builds a tree of candidate columns, from fixed lists and from node
 * types and parameters read from the database, and pre-checks leaves that match the saved column
 * list. When saved columns exist, GetDenoms moves the checked leaves into the grid and
 * GetConfigColumnOrder restores their saved order. Leaves then move between the tree and the grid
 * through GetButton and ExcButton, and Up and Down reorder the rows; SetButtons recomputes button
 * states after each change. BtOK rebuilds the column list from the grid's row order and saves the
 * Config.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class ColumnOptions_veldavo : KryptonForm
    {
        /// <summary>
        /// Data access used only by GetUzels to read node types and their parameters.
        /// </summary>
        readonly DM dm;
        readonly Config config;
        /// <summary>
        /// Saved column list taken from config; GetUzels and GetDenoms match against it, and
        /// BtOK_Click clears and refills it.
        /// </summary>
        private List<ColumnSetDataAnalysis> colset;

        /// <summary>
        /// InitializeComponent must run first because SetLang and every later step use the controls
        /// it creates; the tree's sorter is set before any node is added.
        /// </summary>
        public ColumnOptions_veldavo(DM _dm, Config _config)
        {
            InitializeComponent();
            SetLang();
            dm = _dm;
            config = _config;
            colset = config.SetColumnDataAnalysis;
            ShowEmptyColumn.Checked = config.SetColumnDataAnalysisEmptyPrint;

            DataAnalysisCbGridChecked.Checked = config.DataAnalysisCbGridChecked;
            DataAnalysisMonthly.Checked = config.DataAnalysisMonthly;
            DataAnalysisRecalcScripts.Checked = config.DataAnalysisRecalcScripts;
            DataAnalysisRcodes.Checked = config.DataAnalysisRcodes;
            DataAnalysisRcodesAu.Checked = config.DataAnalysisRcodesAu;

            GetTreeDenom.Nodes.Clear();
            GetTreeDenom.ImageList = MainVar.ilConfTree;
            GetTreeDenom.TreeViewNodeSorter = new ColumnNodeSorter_veldavo();

            GetUzels();
            // The saved list decides which leaves GetUzels checked, so with an empty list no leaf
            // is checked and the grid stays empty until the user checks leaves and presses
            // GetButton.
            if (colset.Count > 0)
            {
                GetDenoms();
                GetConfigColumnOrder();
            }

            Text += DataAnalysis_veldavo.Version;
        }

        /// <summary>
        /// Builds the candidate tree: a root per group, with one leaf per possible column. Each
        /// leaf's Name holds the parameter key and its Tag holds "group:history", where history is
        /// "null" for fixed entries and the database withhistory value otherwise. A leaf is
        /// pre-checked when colset has an entry with the same group and parameter key, so the pair
        /// (Tag prefix, Name) is the column's identity throughout the form.
        /// </summary>
        public void GetUzels()
        {
            // ---------------------- base params -----------------
            ArrayList al = new ArrayList();
            // Fixed columns of the base table; the second element is the group key that becomes
            // the Tag prefix and must equal the root node's Name.
            al.Add(new[] { "Res", "BASETABLE", "РЭС" });
            al.Add(new[] { "objectGroup", "BASETABLE", "Група об'єктів" });
            al.Add(new[] { "object", "BASETABLE", CommonResource.cObject });
            al.Add(new[] { "shina", "BASETABLE", CommonResource.lblShina });
            al.Add(new[] { "objectpath", "BASETABLE", CommonResource.cObjPath });
            al.Add(new[] { "nameobject", "BASETABLE", CommonResource.cPoint });
            al.Add(new[] { "nametypeschet", "BASETABLE", CommonResource.lblMeterType });
            al.Add(new[] { "serial", "BASETABLE", CommonResource.lblSerial });
            al.Add(new[] { "idfiders", "BASETABLE", "ID Fider" });
            al.Add(new[] { "idobject", "BASETABLE", "ID NodeFider" });
            al.Add(new[] { "idschet", "BASETABLE", "ID Schet" });
            al.Add(new[] { "idtypefider", "BASETABLE", "ID TypeFider" });
            al.Add(new[] { "etype", "BASETABLE", "EType" });
            al.Add(new[] { "nameports", "BASETABLE", CommonResource.lblPointName });
            al.Add(new[] { "idports", "BASETABLE", CommonResource.cKodPoint });
            al.Add(new[] { "isactive", "BASETABLE", "Активный лічильник" });
            al.Add(new[] { "lastPointCollectName", "BASETABLE", "Ост. точка опитування" });
            al.Add(new[] { "lastPointCollectSerial", "BASETABLE", "SN концентратора" });
            al.Add(new[] { "namedr", "BASETABLE", CommonResource.txtDataSource });
            al.Add(new[] { "drds", "BASETABLE", CommonResource.txtDataSource });
            al.Add(new[] { "EICcode", "BASETABLE", CommonResource.lEICCode });

            TreeNode basetable = new TreeNode();
            basetable.Name = "BASETABLE";
            basetable.Text = "Базова таблиця";
            // IndexOfKey returns -1 when the image list has no such key, which leaves the node
            // without an image rather than failing.
            basetable.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("DB_Intera");
            basetable.ImageIndex = basetable.SelectedImageIndex;
            GetTreeDenom.Nodes.Add(basetable);

            foreach (string[] s in al)
            {
                TreeNode nodePar = new TreeNode();
                nodePar.Name = s[0];
                nodePar.Tag = s[1] + ":null";
                nodePar.Text = s[2];
                nodePar.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                nodePar.ImageIndex = nodePar.SelectedImageIndex;
                basetable.Nodes.Add(nodePar);
                // Pre-checking here is what lets GetDenoms later move the saved columns into the
                // grid.
                if (colset.Any(p => (p.TypeDenom == nodePar.Tag.ToString().Split(':')[0]) && (p.ParamDenom == nodePar.Name)))
                {
                    nodePar.Checked = true;
                }
            }

            // --------------------- General part ----------------
            string qry0 = @"SELECT tn.idtype,  ts.typedenom, tn.typename FROM sp_typenodeparamset ts, sp_typenode tn
            where ts.typedenom = tn.typedenom group by 1,2,3 order by 1";

            // All parameters of all types with their display name and history flag, ordered by
            // idtype and then parameter name, so leaves within a type arrive alphabetically.
            string qry = @"SELECT tn.idtype, ts.typedenom, tn.typename, ts.paramdenom, tp.nameparam, tp.withhistory
            FROM sp_typenodeparamset ts, sp_typenode tn, sp_typenodeparam tp
            where ts.typedenom = tn.typedenom and  ts.paramdenom = tp.paramdenom order by 1,5";

            DataTable dt0 = dm.ExecQryNE(qry0);
            DataTable dt = dm.ExecQryNE(qry);
            foreach (DataRow dr0 in dt0.Rows)
            {
                TreeNode node = new TreeNode();
                node.Name = dr0["typedenom"].ToString();
                node.Text = dr0["typename"].ToString();
                node.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey(dr0["typedenom"].ToString());
                node.ImageIndex = node.SelectedImageIndex;
                GetTreeDenom.Nodes.Add(node);
                // Types with idtype below 1000 get an extra leaf named NAME_NODE that stands for
                // the node's own name as a column.
                if (Convert.ToInt32(dr0["idtype"]) < 1000)
                {
                    TreeNode nodeParNameNode = new TreeNode();
                    nodeParNameNode.Name = "NAME_NODE";
                    nodeParNameNode.Tag = string.Format("{0}:null", dr0["typedenom"]);
                    nodeParNameNode.Text = dr0["typename"].ToString();
                    nodeParNameNode.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                    nodeParNameNode.ImageIndex = nodeParNameNode.SelectedImageIndex;
                    node.Nodes.Add(nodeParNameNode);
                    if (colset.Any(p => (p.TypeDenom == nodeParNameNode.Tag.ToString().Split(':')[0]) && (p.ParamDenom == nodeParNameNode.Name)))
                    {
                        nodeParNameNode.Checked = true;
                    }
                }  

                // Filters the parameter table to the current type, so each type root receives only
                // its own parameters.
                string expr = $@"typedenom = '{dr0["typedenom"]}'  ";
                foreach (DataRow dr in dt.Select(expr))
                {
                    TreeNode nodePar = new TreeNode();
                    nodePar.Name = dr["paramdenom"].ToString();
                    // The history flag goes into the Tag so GetDenoms can decide whether the grid
                    // row gets a usable time-stamp check box.
                    nodePar.Tag = string.Format("{0}:{1}", dr["typedenom"], dr["withhistory"]);
                    nodePar.Text = dr["nameparam"].ToString();
                    nodePar.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                    nodePar.ImageIndex = nodePar.SelectedImageIndex;
                    node.Nodes.Add(nodePar);
                    if (colset.Any(p => (p.TypeDenom == nodePar.Tag.ToString().Split(':')[0]) && (p.ParamDenom == nodePar.Name)))
                    {
                        nodePar.Checked = true;
                    }
                }
            }

            // ----------------------- For USPD ------------------
            string funcList = MainVar.UserInfo.FuncList;
            // The point-settings group is added only when the user's function list is empty or
            // contains the entry "4" in its comma-separated list.
            bool predic = string.IsNullOrEmpty(MainVar.UserInfo.FuncList) 
                          || funcList.Split(',').Any(o => o == "4");
            if (predic)
            {
                TreeNode node = new TreeNode();
                node.Name = "POINTSPARAM";
                node.Text = "Налаштування точки опитування";
                node.SelectedImageIndex =
                    MainVar.ilConfTree.Images.IndexOfKey("USPD");
                node.ImageIndex = node.SelectedImageIndex;
                GetTreeDenom.Nodes.Add(node);
                // The same ArrayList is reused for each fixed group, so it must be cleared before
                // the next group's entries are added.
                al.Clear();
                al.Add(new[] { "typePort", "POINTSPARAM", "Тип з'єданння" });
                al.Add(new[] { "ipAdres", "POINTSPARAM", "IP-адреса" });
                al.Add(new[] { "ipPort", "POINTSPARAM", "IP-порт" });
                al.Add(new[] { "modemStr", "POINTSPARAM", "Рядок ініаціалізації" });
                al.Add(new[] { "period", "POINTSPARAM", "Період опитування" });
                al.Add(new[] { "portMode", "POINTSPARAM", "Режим роботи" });
                al.Add(new[] { "nameSector", "POINTSPARAM", "Сектор опитування" });
                al.Add(new[] { "lastConn", "POINTSPARAM", "Останне опитування" });

                foreach (string[] s in al)
                {
                    TreeNode nodePar = new TreeNode();
                    nodePar.Name = s[0];
                    nodePar.Tag = s[1] + ":null";
                    nodePar.Text = s[2];
                    nodePar.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                    nodePar.ImageIndex = nodePar.SelectedImageIndex;
                    node.Nodes.Add(nodePar);
                    if (colset.Any(p => (p.TypeDenom == nodePar.Tag.ToString().Split(':')[0]) && (p.ParamDenom == nodePar.Name)))
                    {
                        nodePar.Checked = true;
                    }
                }
            }

            // ---------------------- For Fider ------------------------
            TreeNode nodeFider = new TreeNode();
            nodeFider.Name = "FIDERSPARAM";
            nodeFider.Text = "Властивості фідера";
            nodeFider.SelectedImageIndex =
                MainVar.ilConfTree.Images.IndexOfKey("USPD");
            nodeFider.ImageIndex = nodeFider.SelectedImageIndex;
            GetTreeDenom.Nodes.Add(nodeFider);
            al.Clear();
            // The key "eiccode" also appears under CALCSPARAM; the two stay distinct because
            // identity includes the group prefix.
            al.Add(new[] { "eiccode", "FIDERSPARAM", "EIC-код" });
            al.Add(new[] { "kt_i", "FIDERSPARAM", "Коефіцієнт трансформації струму" });
            al.Add(new[] { "kt_u", "FIDERSPARAM", "Коефіцієнт трансформації напруги" });
            al.Add(new[] { "typecalc", "FIDERSPARAM", "Тип обліку" });
            al.Add(new[] { "source", "FIDERSPARAM", "Інформація щодо джерел даних" });
            al.Add(new[] { "typefider", "FIDERSPARAM", "Тип Фідера" });

            foreach (string[] s in al)
            {
                TreeNode nodePar = new TreeNode();
                nodePar.Name = s[0];
                nodePar.Tag = s[1] + ":null";
                nodePar.Text = s[2];
                nodePar.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                nodePar.ImageIndex = nodePar.SelectedImageIndex;
                nodeFider.Nodes.Add(nodePar);
                if (colset.Any(p => (p.TypeDenom == nodePar.Tag.ToString().Split(':')[0]) && (p.ParamDenom == nodePar.Name)))
                {
                    nodePar.Checked = true;
                }
            }

            // ---------------------- For Calcs parameters ------------------------
            TreeNode nodeCalcs = new TreeNode();
            nodeCalcs.Name = "CALCSPARAM";
            nodeCalcs.Text = "Властивості розрахункового параметра";
            nodeCalcs.SelectedImageIndex =
                MainVar.ilConfTree.Images.IndexOfKey("CHANNELS");
            nodeCalcs.ImageIndex = nodeCalcs.SelectedImageIndex;
            GetTreeDenom.Nodes.Add(nodeCalcs);
            al.Clear();
            al.Add(new[] { "eiccode", "CALCSPARAM", "EIC-код" });
            al.Add(new[] { "name", "CALCSPARAM", "Назва" });
            al.Add(new[] { "channel", "CALCSPARAM", "Канал" });

            foreach (string[] s in al)
            {
                TreeNode nodePar = new TreeNode();
                nodePar.Name = s[0];
                nodePar.Tag = s[1] + ":null";
                nodePar.Text = s[2];
                nodePar.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                nodePar.ImageIndex = nodePar.SelectedImageIndex;
                nodeCalcs.Nodes.Add(nodePar);
                if (colset.Any(p => (p.TypeDenom == nodePar.Tag.ToString().Split(':')[0]) && (p.ParamDenom == nodePar.Name)))
                {
                    nodePar.Checked = true;
                }
            }
        }

        /// <summary>
        /// Moves every checked leaf from the tree into the grid as a row of (group text, group key,
        /// leaf text, parameter key, time stamp) and then removes those leaves from the tree. A
        /// leaf with history flag "1" gets the saved TimeStamp or false when none is saved, so a
        /// check box is shown; any other leaf gets null, which SetColumnView_CellPainting hides.
        /// </summary>
        private void GetDenoms()
        {
            foreach (TreeNode node in GetTreeDenom.Nodes)
            {
                // Only direct children of root nodes are examined, matching the two-level shape
                // GetUzels builds.
                if (node.Parent == null)
                {
                    foreach (TreeNode node1 in node.Nodes)
                    {
                        if (node1.Checked)
                        {
                            string timestamp = node1.Tag.ToString().Split(':')[1];
                            var col = colset.Where(c => c.TypeDenom == node1.Tag.ToString().Split(':')[0] &&
                                                        c.ParamDenom == node1.Name);
                            bool? TimeStamp = null;
                            if (col.Count() > 0)
                            {
                                TimeStamp = col.ToList()[0].TimeStamp;
                            }
                            // Example: a parameter with history "1" and no saved entry gets false,
                            // an unchecked box; a base-table column with "null" keeps null and
                            // shows no box.
                            if (timestamp == "1" && TimeStamp == null) TimeStamp = false;
                            SetColumnView.Rows.Add(node1.Parent.Text, node1.Tag.ToString().Split(':')[0], node1.Text,
                                node1.Name, TimeStamp);
                        }
                    }
                }
            }

            // Removal runs as a separate pass after all rows are added, because removing nodes
            // inside the loops above would change the collections being enumerated.
            foreach (DataGridViewRow row in SetColumnView.Rows)
            {
                foreach (TreeNode node in GetTreeDenom.Nodes)
                {
                    if (node.Parent == null)
                    {
                        foreach (TreeNode node1 in node.Nodes)
                        {
                            if (row.Cells["typedenom"].Value.ToString() == node1.Tag.ToString().Split(':')[0] &&
                                row.Cells["paramdenom"].Value.ToString() == node1.Name)
                            {
                                node1.Remove();
                                // Only the inner loop stops; the outer loops keep scanning the
                                // other roots for the same row.
                                break;
                            }
                        }
                    }
                }
            }

            // Rows added above may be selected by the grid, so selection is cleared before
            // SetButtons computes button states.
            ClearSelectedRows();
            SetButtons();
        }

        /// <summary>
        /// Deselects every grid row; selection drives the Exclude, Up and Down buttons.
        /// </summary>
        public void ClearSelectedRows()
        {
            foreach (DataGridViewRow row in SetColumnView.Rows)
            {
                row.Selected = false;
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder captions of the six check boxes with localized
        /// resource strings.
        /// </summary>
        public void SetLang()
        {
            ShowEmptyColumn.Text = CommonResource.chbShowEmptyColumn;
            DataAnalysisCbGridChecked.Text = CommonResource.cShowVal;
            DataAnalysisMonthly.Text = CommonResource.chbMonthly;
            DataAnalysisRecalcScripts.Text = CommonResource.cbRecalcScripts;
            DataAnalysisRcodes.Text = CommonResource.cbRcodesInAnalysis;
            DataAnalysisRcodesAu.Text = CommonResource.cbRcodesInAnalysisAu;
        }

        /// <summary>
        /// Restores the saved order by prefixing each row's group key with its saved NomColumn as
        /// four digits, sorting on that text column, then stripping the prefix. Example: NomColumn
        /// 3 on "BASETABLE" gives "0003BASETABLE", which sorts before "0010..."; the fixed width
        /// keeps text order equal to numeric order for values up to 9999.
        /// </summary>
        public void GetConfigColumnOrder()
        {
            foreach (DataGridViewRow row in SetColumnView.Rows)
            {
                // First requires a saved entry for every row; this holds here because rows come
                // only from leaves that GetUzels checked after finding such an entry.
                row.Cells["typedenom"].Value =
                    colset.First(p => (p.TypeDenom == row.Cells["typedenom"].Value.ToString()) 
                    && (p.ParamDenom == row.Cells["paramdenom"].Value.ToString())).NomColumn.ToString("d4") 
                    + row.Cells["typedenom"].Value;
            }
            SetColumnView.Sort(SetColumnView.Columns["typedenom"], ListSortDirection.Ascending);
            foreach (DataGridViewRow row in SetColumnView.Rows)
            {
                // Removes exactly the four digits added above, returning the group key to its
                // original value.
                row.Cells["typedenom"].Value =
                    row.Cells["typedenom"].Value.ToString().Substring(4);
            }
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the column list from the grid so each entry's NomColumn equals its row index, 0
        /// to n-1 in the displayed order, which GetConfigColumnOrder later uses to restore that
        /// order. The time-stamp cell is read as a nullable bool, null for columns without history.
        /// All flags are copied back before Config.Save is called.
        /// </summary>
        private void BtOK_Click(object sender, EventArgs e)
        {
            colset.Clear();
            for (int i = 0; i < SetColumnView.Rows.Count; i++)
            {
                colset.Add(new ColumnSetDataAnalysis()
                {
                    NomColumn = SetColumnView.Rows[i].Index,
                    TypeDenom = SetColumnView.Rows[i].Cells["typedenom"].Value.ToString(),
                    ParamDenom = SetColumnView.Rows[i].Cells["paramdenom"].Value.ToString(),
                    NameParam = SetColumnView.Rows[i].Cells["nameparam"].Value.ToString(),
                    TimeStamp = ((bool?)SetColumnView.Rows[i].Cells["withhistory"].Value)
                });
            }
            config.SetColumnDataAnalysis = colset;

            config.SetColumnDataAnalysisEmptyPrint = ShowEmptyColumn.Checked;
            config.DataAnalysisCbGridChecked = DataAnalysisCbGridChecked.Checked;
            config.DataAnalysisMonthly = DataAnalysisMonthly.Checked;
            config.DataAnalysisRecalcScripts = DataAnalysisRecalcScripts.Checked;
            config.DataAnalysisRcodes = DataAnalysisRcodes.Checked;
            config.DataAnalysisRcodesAu = DataAnalysisRcodesAu.Checked;
            config.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void GetButton_Click(object sender, EventArgs e)
        {
            GetDenoms();
        }

        /// <summary>
        /// Moves each selected grid row back into the tree as a leaf under the root whose Name
        /// equals the row's group key. The rebuilt Tag uses "1" when the time-stamp cell holds a
        /// value and "null" otherwise, so moving the column back into the grid restores the same
        /// check-box behaviour. Rows whose root is not found exactly once stay in the grid.
        /// </summary>
        private void ExcButton_Click(object sender, EventArgs e)
        {
            if (SetColumnView.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in SetColumnView.SelectedRows)
                {
                    // The search covers root nodes only, because false disables searching child
                    // nodes.
                    TreeNode[] node = GetTreeDenom.Nodes.Find(row.Cells["typedenom"].Value.ToString(), false);
                    if (node.Length == 1)
                    {
                        TreeNode nodePar = new TreeNode();
                        nodePar.Name = row.Cells["paramdenom"].Value.ToString();
                        nodePar.Tag = string.Format("{0}:{1}", row.Cells["typedenom"].Value,
                            row.Cells["withhistory"].Value != null ? "1" : "null");
                        nodePar.Text = row.Cells["nameparam"].Value.ToString();
                        nodePar.SelectedImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
                        nodePar.ImageIndex = nodePar.SelectedImageIndex;
                        node[0].Nodes.Add(nodePar);
                        SetColumnView.Rows.Remove(row);
                    }
                }
                // Re-sorts the tree with the sorter set in the constructor so returned leaves do
                // not simply sit at the end of their group.
                GetTreeDenom.Sort();
                GetTreeDenom.Sort();
            }
            ClearSelectedRows();
            SetButtons();
        }

        /// <summary>
        /// Cancels checking of root nodes, so only leaves can be checked and moved into the grid.
        /// </summary>
        private void GetTreeDenom_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Parent == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Recomputes button states from the tree and grid. GetButton is enabled when any leaf is
        /// checked; Exclude needs a selection; Up and Down are visible only with at least two rows.
        /// Down is enabled only if the lowest selected row is not the last row, Up only if the
        /// highest selected row is not row 0. Example: five rows with rows 1 and 4 selected enable
        /// Up and disable Down.
        /// </summary>
        private void SetButtons()
        {
            GetButton.Enabled = false;
            foreach (TreeNode node in GetTreeDenom.Nodes)
            {
                // Once a checked leaf is found, the enabled flag skips the remaining roots.
                if ((node.Parent == null) && (!GetButton.Enabled))
                {
                    foreach (TreeNode node1 in node.Nodes)
                    {
                        if (node1.Checked)
                        {
                            GetButton.Enabled = true;
                            break;
                        }
                    }
                }
            }
            ExcButton.Enabled = (SetColumnView.SelectedRows.Count > 0);
            DownButton.Visible = (SetColumnView.Rows.Count > 1);
            UpButton.Visible = (SetColumnView.Rows.Count > 1);
            DownButton.Enabled = (SetColumnView.SelectedRows.Count > 0);
            UpButton.Enabled = (SetColumnView.SelectedRows.Count > 0);
            if (SetColumnView.SelectedRows.Count > 0)
            {
                int lastSelectedIndex = -1;
                int firstSelectedIndex = -1;
                for (int i = SetColumnView.Rows.Count - 1; i >= 0; i--)
                    if (SetColumnView.Rows[i].Selected)
                    {
                        lastSelectedIndex = i;
                        break;
                    }
                for (int i = 0; i < SetColumnView.Rows.Count; i++)
                    if (SetColumnView.Rows[i].Selected)
                    {
                        firstSelectedIndex = i;
                        break;
                    }

                DownButton.Enabled = (lastSelectedIndex < SetColumnView.Rows.Count - 1);
                UpButton.Enabled = (firstSelectedIndex > 0);
            }
        }

        /// <summary>
        /// Moves each selected row down by one. Indices are collected from the bottom up so a lower
        /// row moves before the row above it; two adjacent selected rows therefore keep their
        /// relative order. For each index i, a copy is inserted at i+2 and the original at i is
        /// removed. Example: rows A,B,C with A selected become A,B,A',C and then B,A',C.
        /// </summary>
        private void DownButton_Click(object sender, EventArgs e)
        {
            ArrayList alsel = new ArrayList();
            for (int i = SetColumnView.Rows.Count - 1; i >= 0; i--)
            {
                if (SetColumnView.Rows[i].Selected)
                {
                    alsel.Add(i);
                }
            }
            foreach (int i in alsel)
            {
                // The row is copied by value and reinserted because the grid has no move
                // operation; text cells are copied as strings and the time-stamp cell as its raw
                // value, so null stays null.
                SetColumnView.Rows.Insert(i + 2,
                    new object[]
                    {
                        SetColumnView.Rows[i].Cells["typedenomtext"].Value.ToString(),
                        SetColumnView.Rows[i].Cells["typedenom"].Value.ToString(),
                        SetColumnView.Rows[i].Cells["nameparam"].Value.ToString(),
                        SetColumnView.Rows[i].Cells["paramdenom"].Value.ToString(),
                        SetColumnView.Rows[i].Cells["withhistory"].Value
                    });
                SetColumnView.Rows.RemoveAt(i);
            }
            ClearSelectedRows();
            // Reselects each moved row at its new index i+1, which keeps the selection on the
            // moved rows for repeated presses.
            foreach (int i in alsel)
            {
                SetColumnView.Rows[i + 1].Selected = true;
            }
            SetButtons();
        }

        /// <summary>
        /// Moves each selected row up by one, processing indices from the top down so a higher row
        /// moves before the one below it. A copy is inserted at i-1, which pushes the original to
        /// i+1, where it is removed. Example: rows A,B,C with C selected become A,C',B,C and then
        /// A,C',B.
        /// </summary>
        private void UpButton_Click(object sender, EventArgs e)
        {
            ArrayList alsel = new ArrayList();
            foreach (DataGridViewRow row in SetColumnView.SelectedRows)
            {
                alsel.Add(row.Index);
            }
            // Sorting is needed because SelectedRows is not guaranteed to be in row order, while
            // the move relies on processing the topmost row first.
            alsel.Sort();
            foreach (int i in alsel)
            {
                SetColumnView.Rows.Insert(i - 1,
                    new object[]
                    {
                        SetColumnView.Rows[i].Cells["typedenomtext"].Value
                            .ToString(),
                        SetColumnView.Rows[i].Cells["typedenom"].Value
                            .ToString(),
                        SetColumnView.Rows[i].Cells["nameparam"].Value
                            .ToString(),
                        SetColumnView.Rows[i].Cells["paramdenom"].Value
                            .ToString(),
                        SetColumnView.Rows[i].Cells["withhistory"].Value
                    });
                SetColumnView.Rows.RemoveAt(i + 1);
            }
            ClearSelectedRows();
            foreach (int i in alsel)
            {
                SetColumnView.Rows[i - 1].Selected = true;
            }
            SetButtons();
        }

        private void SetColumnView_SelectionChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        /// <summary>
        /// Clears any row selection the grid made while the form was built, so Exclude, Up and Down
        /// start from an empty selection.
        /// </summary>
        private void ColumnOptions_Load(object sender, EventArgs e)
        {
            ClearSelectedRows();
        }

        private void GetTreeDenom_AfterCheck(object sender, TreeViewEventArgs e)
        {
            SetButtons();
        }

        private void SetColumnView_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Column index 4 is the time-stamp check box. When its value is null or DBNull, the cell
        /// is made read-only and painted without its content, so columns without history show no
        /// check box and it cannot be toggled.
        /// </summary>
        private void SetColumnView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 4)
            {
                if (e.Value == DBNull.Value || e.Value == null)
                {
                    SetColumnView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
                    e.Handled = true;
                }
            }
        }
    }
}
