/*
 * Fills a checkable TreeView of tasks grouped one of four ways, and reads or sets which tasks are
 * checked. LoadTree picks the grouping by maketsTreeMode: 0 by maket, 1 by transport direction, 2
 * by transport, and 3 by the folder layout stored in t_mailertree. Modes 0 to 2 build their task
 * leaves through GetTasksBy, and mode 2 also uses GetTransports; mode 3 uses the recursive
 * LoadMailerTreeFromPoint. The user's access settings in MainVar.UserInfo narrow every query.
 * SetCheckedMaket and SetCheckedMakets tick leaves whose Id is in a list, and GetCheckedMakets
 * turns the ticked leaves back into a comma-separated list.
 */
using ARM.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace ARM
{
    public static class LoadMaketTree
    {
        /// <summary>
        /// These static indexes start at -1 and are set only in LoadMailerTreeFromPoint, from the
        /// first ImageList it receives. The locals with the same names in LoadTree do not change
        /// them, and DeleteEmptyNode reads the static idxMSPACKAGE.
        /// </summary>
        private static int idxMSTASK = -1;
        private static int idxMSTASKIN = -1;
        private static int idxMSTASKOUT = -1;
        private static int idxMSPACKAGE = -1;

        /// <summary>
        /// Returns 0 for empty or non-numeric text, so a NULL column (whose ToString is empty)
        /// becomes 0.
        /// </summary>
        private static int GetInt(string str) => (int.TryParse(str, out int result) ? result : 0);

        /// <summary>
        /// Overload that passes onlyActive as false.
        /// </summary>
        public static void LoadTree(TreeView treeView, ContextMenuStrip cm, DM dm, ImageList imageList, int maketsTreeMode, string ignoreList, TreeSortOrder sort) 
            => LoadTree(treeView, cm, dm, imageList, maketsTreeMode, ignoreList, false, sort);
        /// <summary>
        /// Any maketsTreeMode other than 0 to 3 leaves just the root. ignoreList is a
        /// comma-separated id list inserted into the SQL text as an idtask NOT IN filter; an empty
        /// string turns that filter off.
        /// </summary>
        public static void LoadTree(TreeView treeView, ContextMenuStrip cm, DM dm, ImageList imageList, int maketsTreeMode, string ignoreList, bool onlyActive, TreeSortOrder sort)
        {
            DataSet ds = new DataSet();
            List<MaketTreeNode> tasksNodes;
            MaketTreeNode compositeNode;
            string sqlQry;

            // IndexOfKey yields -1 when an image key is missing from the list.
            int idxMSPACKAGE = imageList.Images.IndexOfKey("MSPACKAGE");
            int idxMSTASKIN = imageList.Images.IndexOfKey("MSTASKIN");
            int idxMSTASKOUT = imageList.Images.IndexOfKey("MSTASKOUT");
            int idxMSTASK = imageList.Images.IndexOfKey("MSTASK");
            
            treeView.Nodes.Clear();
            treeView.ImageList = imageList;
            treeView.AfterCheck += StateChecker.ConfTree_AfterCheck;
            // The root's name "0" matters in mode 3, where LoadMailerTreeFromPoint converts it
            // into the parentref of the top-level rows.
            MaketTreeNode rootNode = new MaketTreeNode("0", CommonResource.cMakets, idxMSPACKAGE, true);
            treeView.Nodes.Add(rootNode);

            switch (maketsTreeMode)
            {
                case 0:
                    string orderby;
                    // ORDER BY 1 sorts by the first selected column, idmaket, when the sort value
                    // is neither Number nor Alphabet.
                    if (sort == TreeSortOrder.Number) orderby = "idmaket";
                    else
                    if (sort == TreeSortOrder.Alphabet) orderby = "maketname";
                    else orderby = "1";

                    string makets = string.Empty;
                    // Users without access to every maket only see makets that contain at least
                    // one task from their MaketList.
                    if (!MainVar.UserInfo.IsAll(UserAccessListType.Maket))
                        makets = $"WHERE idmaket in (select distinct idmaket from ms_tasks where idtask in ({MainVar.UserInfo.MaketList}))";

                    sqlQry = string.Format("SELECT idmaket, maketname FROM ms_maket {0} ORDER BY {1}", makets, orderby);
                    if (!dm.ExecQry(ds, "tblMakets", sqlQry)) return;

                    foreach (DataRow maketRow in ds.Tables["tblMakets"].Rows)
                    {
                        // Runs one task query per maket. A maket whose tasks are all filtered out
                        // gets no folder.
                        tasksNodes = GetTasksBy(string.Format("tsk.idmaket = {0}", Convert.ToInt32(maketRow["idmaket"])) + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""), dm, ds, sort);

                        if (tasksNodes.Count > 0)
                        {
                            // Folder names take the form lvl0_<idmaket>, for example lvl0_4, and
                            // Tag holds the same id as an int.
                            compositeNode = new MaketTreeNode(string.Format("lvl0_{0}", maketRow["idmaket"]), maketRow["maketname"].ToString(), idxMSPACKAGE, true);
                            compositeNode.Tag = Convert.ToInt32(maketRow["idmaket"]);
                            rootNode.Nodes.Add(compositeNode);
                            foreach (var t in tasksNodes)
                            {
                                t.ImageIndex = t.SelectedImageIndex = t.Direction == TrDirs.RECEIVING ? idxMSTASKIN :
                                    (t.Direction == TrDirs.SENDING ? idxMSTASKOUT : idxMSTASKOUT);
                                compositeNode.Nodes.Add(t);
                            }
                        }
                    }

                    // Tasks with no maket (NULL or 0) are collected under a separate folder, which
                    // is added only when it is non-empty.
                    tasksNodes = GetTasksBy("(tsk.idmaket is null or tsk.idmaket = 0)" + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""), dm, ds, sort);
                    if (tasksNodes.Count > 0)
                    {
                        compositeNode = new MaketTreeNode("0-unsorted", CommonResource.cUndocumented, idxMSPACKAGE, true);
                        rootNode.Nodes.Add(compositeNode);
                        foreach (var t in tasksNodes)
                        {
                            t.ImageIndex = t.SelectedImageIndex = t.Direction == TrDirs.RECEIVING ? idxMSTASKIN :
                                (t.Direction == TrDirs.SENDING ? idxMSTASKOUT : idxMSTASKOUT);
                            compositeNode.Nodes.Add(t);
                        }
                    }
                    break;
                case 1:
                    // Mode 1 splits tasks by their transport's direction: 'I' goes to reception
                    // and 'O' to dispatch. These two folders are added even when they are empty.
                    tasksNodes = GetTasksBy("tr.direction = 'I'" + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""), dm, ds, sort);
                    compositeNode = new MaketTreeNode(CommonResource.cReception, CommonResource.cReception, idxMSPACKAGE, true);
                    rootNode.Nodes.Add(compositeNode);
                    foreach (var t in tasksNodes)
                    {
                        t.ImageIndex = t.SelectedImageIndex = idxMSTASKIN;
                        compositeNode.Nodes.Add(t);
                    }

                    tasksNodes = GetTasksBy("tr.direction = 'O'" + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""), dm, ds, sort);
                    compositeNode = new MaketTreeNode(CommonResource.cDispatch, CommonResource.cDispatch, idxMSPACKAGE, true);
                    rootNode.Nodes.Add(compositeNode);
                    foreach (var t in tasksNodes)
                    {
                        t.ImageIndex = t.SelectedImageIndex = idxMSTASKOUT;
                        compositeNode.Nodes.Add(t);
                    }

                    // Collects the remaining tasks: those with no transport, a transport of
                    // another direction, or a transport id missing from ms_transport. This folder
                    // is shown only when non-empty.
                    tasksNodes = GetTasksBy("(tsk.idtransport is null OR (tr.direction <> 'O' AND tr.direction <> 'I') OR tsk.idtransport NOT IN (SELECT idtransport FROM ms_transport))" + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""), dm, ds, sort);
                    if (tasksNodes.Count > 0)
                    {
                        compositeNode = new MaketTreeNode("1-unsorted", CommonResource.cUndocumented, idxMSPACKAGE, true);
                        rootNode.Nodes.Add(compositeNode);
                        foreach (var t in tasksNodes)
                        {
                            t.ImageIndex = t.SelectedImageIndex = idxMSTASK;
                            compositeNode.Nodes.Add(t);
                        }
                    }
                    break;
                case 2:

                    // Mode 2 makes one folder per visible transport and keeps only the folders
                    // that have tasks.
                    var transports = GetTransports(dm, ds, sort);

                    foreach (var tr in transports)
                    {
                        tasksNodes = GetTasksBy(string.Format("tsk.idtransport = {0}" + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""),
                            tr.Id), dm, ds, sort);

                        if (tasksNodes.Count > 0)
                        {
                            compositeNode = new MaketTreeNode(string.Format("lvl2_{0}", tr.Id), tr.NameEnt, idxMSPACKAGE, true);
                            compositeNode.Tag = tr.Id;
                            rootNode.Nodes.Add(compositeNode);
                            foreach (var t in tasksNodes)
                            {
                                // Receiving tasks get the incoming icon, sending tasks the
                                // outgoing icon, and anything else the plain task icon.
                                t.ImageIndex = t.SelectedImageIndex = t.Direction == TrDirs.RECEIVING ? idxMSTASKIN :
                                    (t.Direction == TrDirs.SENDING ? idxMSTASKOUT : idxMSTASK);
                                compositeNode.Nodes.Add(t);
                            }
                        }
                    }

                    // Tasks whose transport is NULL, 0 or absent from ms_transport go under the
                    // without-transport folder.
                    tasksNodes = GetTasksBy("(tsk.idtransport is null OR tsk.idtransport = 0 OR tsk.idtransport NOT IN (SELECT idtransport FROM ms_transport))" + (ignoreList != string.Empty ? $"and (idtask not in ({ignoreList}))" : ""), dm, ds, sort);
                    if (tasksNodes.Count > 0)
                    {
                        compositeNode = new MaketTreeNode("2-unsorted", CommonResource.mWithoutTransport, idxMSPACKAGE, true);
                        rootNode.Nodes.Add(compositeNode);
                        foreach (var t in tasksNodes)
                        {
                            t.ImageIndex = t.SelectedImageIndex = idxMSTASK;
                            compositeNode.Nodes.Add(t);
                        }
                    }
                    break;
                case 3:
                    // Mode 3 loads the whole t_mailertree table at once. Each leaf's objref is
                    // joined to its task and then to that task's transport to get a direction.
                    // With an ignore list, ignored leaves are dropped, and a folder row is kept
                    // only if it directly holds a non-ignored leaf.
                    sqlQry = @"SELECT t.*, r.direction FROM t_mailertree t
LEFT JOIN (SELECT idtask, idtransport FROM ms_tasks) m ON (m.idtask = t.objref) 
LEFT JOIN (SELECT idtransport, direction FROM ms_transport) r ON (r.idtransport = m.idtransport)"
                            + (ignoreList != string.Empty ? " WHERE (t.objref is null and idnode in (SELECT distinct parentref FROM t_mailertree WHERE objref not in (" + ignoreList + "))) or (t.objref not in (" + ignoreList + "))" : "");

                    // For restricted users, leaves are limited to MaketList while folder rows
                    // always pass. The clause is joined with AND when the ignore-list WHERE is
                    // already present.
                    if (!MainVar.UserInfo.IsAll(UserAccessListType.Maket))
                    {
                        if (sqlQry.Contains(" WHERE "))
                            sqlQry += $" AND (objref is null or objref in ({MainVar.UserInfo.MaketList})) ";
                        else
                            sqlQry += $" WHERE objref is null or objref in ({MainVar.UserInfo.MaketList}) ";
                    }

                    if (!dm.ExecQry(ds, "tblMailer", sqlQry)) return;

                    LoadMailerTreeFromPoint(treeView, cm, ds, rootNode, imageList, dm, sort);

                    if (!MainVar.UserInfo.IsAll(UserAccessListType.Maket))
                    {
                        // Access filtering can leave folders empty, so they are pruned after the
                        // tree is built.
                        DeleteEmptyNodes(treeView);
                    }
                    break;
            }
            rootNode.Expand();
        }

        /// <summary>
        /// Walks the top level by index. After pruning a node's subtree, it removes the node if no
        /// children remain, then steps i back so the sibling that moved into slot i is not skipped.
        /// For example, if every folder is pruned, root "0" is removed too and the view is left
        /// empty.
        /// </summary>
        private static void DeleteEmptyNodes(TreeView tree)
        {
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                var node = (MaketTreeNode)tree.Nodes[i];
                DeleteEmptyNode(node);
                if (node.Nodes.Count == 0)
                {
                    node.Remove();
                    i--;
                }
            }
        }
        /// <summary>
        /// Below the top level, a childless node is removed only when its icon equals the static
        /// idxMSPACKAGE, and nothing is removed while that index is -1. Children are pruned first,
        /// so a folder that held only empty folders becomes empty and is removed as well.
        /// </summary>
        private static void DeleteEmptyNode(TreeNode Node)
        {
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                var node = (MaketTreeNode)Node.Nodes[i];
                DeleteEmptyNode(node);
                if (node.Nodes.Count == 0 && idxMSPACKAGE != -1 && node.ImageIndex == idxMSPACKAGE)
                {
                    node.Remove();
                    i--;
                }
            }
        }

        private static void LoadMailerTreeFromPoint(TreeView tv, ContextMenuStrip cm, DataSet ds, MaketTreeNode parentNode, ImageList ilTree, DM dm, TreeSortOrder sort)
        {
            // Fills the static indexes on first use; later calls keep the values taken from the
            // first ImageList.
            if (idxMSTASK == -1) idxMSTASK = ilTree.Images.IndexOfKey("MSTASK");
            if (idxMSTASKIN == -1) idxMSTASKIN = ilTree.Images.IndexOfKey("MSTASKIN");
            if (idxMSTASKOUT == -1) idxMSTASKOUT = ilTree.Images.IndexOfKey("MSTASKOUT");
            if (idxMSPACKAGE == -1) idxMSPACKAGE = ilTree.Images.IndexOfKey("MSPACKAGE");

            // Folder names hold idnode, so each folder's id becomes the parentref used to select
            // its children. Leaves are never recursed into, so their Name can hold the task id
            // instead.
            int parent = (parentNode == null) ? 0 : Convert.ToInt32(parentNode.Name);
            string orderby = string.Empty;
            // For any other sort value the order string stays empty and Select applies no sort.
            switch (sort)
            {
                case TreeSortOrder.Number: orderby = "sortnum, objref"; break;
                case TreeSortOrder.Alphabet: orderby = "namenode, objref"; break;
            }

            DataRow[] dataRows = ds.Tables["tblMailer"].Select(string.Format("parentref = {0}", parent), orderby);

            dataRows
            .ToList()
            .ForEach(r =>
            {
                MaketTreeNode ttNode = new MaketTreeNode
                {
                    ContextMenuStrip = cm,
                };

                if (r["objref"] != DBNull.Value && r["objref"] != null)
                {
                    // A leaf's Name is the task id (objref) and its Tag is the tree row id.
                    // Folders do the reverse, keeping idnode in Name.
                    ttNode.Text = ttNode.NameEnt = r["namenode"].ToString();
                    ttNode.Name = r["objref"].ToString();
                    ttNode.Tag = r["idnode"].ToString();

                    // direction comes from the LEFT JOIN and is empty for a leaf with no task or
                    // transport. "I" and "O" are matched case-sensitively here; any other value
                    // gives the plain icon and UNKNOWN.
                    string dir = r["direction"].ToString();
                    ttNode.ImageIndex = ttNode.SelectedImageIndex = dir == "I" ? idxMSTASKIN :
                        (dir == "O" ? idxMSTASKOUT : idxMSTASK);
                    ttNode.Direction = (TrDirs)(dir == "I" ? TrDirs.RECEIVING :
                                       (dir == "O" ? TrDirs.SENDING : TrDirs.UNKNOWN));

                    ttNode.ContextMenuStrip = cm;
                    ttNode.IsDir = false;
                    parentNode.Nodes.Add(ttNode);
                }
                else if (r["objref"] == DBNull.Value || r["objref"] == null)
                {
                    ttNode.Text = r["namenode"].ToString();
                    ttNode.Name = r["idnode"].ToString();

                    ttNode.ImageIndex = idxMSPACKAGE;
                    ttNode.SelectedImageIndex = ttNode.ImageIndex;

                    ttNode.IsDir = true;
                    parentNode.Nodes.Add(ttNode);
                    // Rows must form a tree by parentref, because a folder that is its own
                    // ancestor would recurse without end.
                    LoadMailerTreeFromPoint(tv, cm, ds, ttNode, ilTree, dm, sort);
                }
            });
        }

        /// <summary>
        /// Splits a list such as "3,,7" into the ints 3 and 7, skipping empty pieces. A non-numeric
        /// piece makes int.Parse throw.
        /// </summary>
        public static void SetCheckedMaket(TreeView ConfTree, string Makets)
        {
            ArrayList ArrayMaket = new ArrayList();
            foreach (string MaketId in Makets.Split(','))
            {
                if (MaketId != "")
                    ArrayMaket.Add(int.Parse(MaketId));
            }
            SetCheckedMakets(ConfTree, ArrayMaket);
        }
        /// <summary>
        /// Matching top-level leaves are checked and expanded, and folders are handed to
        /// CheckMakets. Every top-level node must be a MaketTreeNode, or the foreach cast throws.
        /// </summary>
        public static void SetCheckedMakets(TreeView ConfTree, ArrayList Makets)
        {
            foreach (MaketTreeNode node in ConfTree.Nodes)
            {
                if (!node.IsDir)
                {
                    if (Makets.Contains(node.Id))
                    {
                        node.Checked = true;
                        node.Expand();
                    }
                }
                else
                {
                    CheckMakets(node, Makets);
                }
            }
        }
        /// <summary>
        /// Checks matching leaves at every depth and expands a subfolder when CheckMakets reports a
        /// checked leaf directly inside it. The return value covers only this node's own leaves,
        /// not deeper ones.
        /// </summary>
        private static bool CheckMakets(MaketTreeNode Node, ArrayList Makets)
        {
            bool ExistChecked = false;
            foreach (MaketTreeNode node in Node.Nodes)
            {
                if (!node.IsDir)
                {
                    if (Makets.Contains(node.Id))
                    {
                        node.Checked = true;
                        ExistChecked = true;
                    }
                }
                else
                {
                    if (CheckMakets(node, Makets))
                        node.Expand();
                }
            }
            return ExistChecked;
        }
        /// <summary>
        /// Collects checked leaf Ids depth-first in tree order and joins them with commas; no
        /// checked leaves yields "". For example, a top-level folder holding checked 5 and 9,
        /// followed by a checked top-level leaf 2, gives "5,9,2".
        /// </summary>
        public static string GetCheckedMakets(TreeView ConfTree)
        {
            string CheckedString = "";
            string Division = "";
            foreach (MaketTreeNode node in ConfTree.Nodes)
            {
                if (!node.IsDir)
                {
                    if (node.Checked)
                    {
                        CheckedString = CheckedString + Division + node.Id.ToString();
                        Division = ",";
                    }
                }
                else
                {
                    string FromNode = CheckedMakets(node);
                    if (FromNode != "")
                    {
                        CheckedString = CheckedString + Division + FromNode;
                        Division = ",";
                    }
                }
            }
            return CheckedString;
        }
        /// <summary>
        /// Does the same walk as GetCheckedMakets for one folder's subtree. Subfolders that return
        /// "" add no separator, so no doubled commas appear.
        /// </summary>
        private static string CheckedMakets(MaketTreeNode Node)
        {
            string CheckedString = "";
            string Division = "";
            foreach (MaketTreeNode node in Node.Nodes)
            {
                if (!node.IsDir)
                {
                    if (node.Checked)
                    {
                        CheckedString = CheckedString + Division + node.Id.ToString();
                        Division = ",";
                    }
                }
                else
                {
                    string FromNode = CheckedMakets(node);
                    if (FromNode != "")
                    {
                        CheckedString = CheckedString + Division + FromNode;
                        Division = ",";
                    }
                }
            }
            return CheckedString;
        }
        
        /// <summary>
        /// Builds one task query from inCriterion plus the role filter and fills tblTasks in the
        /// shared DataSet. It returns one unattached leaf node per row, in query order.
        /// </summary>
        private static List<MaketTreeNode> GetTasksBy(string inCriterion, DM dm, DataSet ds, TreeSortOrder sort)
        {
            var list = new List<MaketTreeNode>();

            try
            {
                string sqlQry;

                string roleCriterium = string.Empty;
                // The role filter applies only when role checking is on and the user lacks access
                // to all makets. " AND " is added only when inCriterion is non-empty, which keeps
                // the WHERE clause valid.
                if(MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket))
                {
                    roleCriterium = $"tsk.idtask in ({MainVar.UserInfo.MaketList})";
                    if (inCriterion != string.Empty)
                        roleCriterium = $"{roleCriterium} AND ";
                };

                string orderby;
                // mt.sortnum comes from the joined mailer tree, so Number order follows the mailer
                // tree layout and then the task id.
                if (sort == TreeSortOrder.Number) orderby = "mt.sortnum, tsk.idtask";
                else if (sort == TreeSortOrder.Alphabet) orderby = "tsk.taskname";
                else orderby = "1";

                sqlQry = $@"
SELECT tsk.*, tr.direction as transport_direction
FROM ms_tasks tsk
LEFT JOIN ms_transport tr ON tsk.idtransport = tr.idtransport
LEFT JOIN t_mailertree mt ON tsk.idtask = mt.objref
WHERE {roleCriterium}{inCriterion}
ORDER BY {orderby}";
                dm.ExecQry(ds, "tblTasks", sqlQry);

                MaketTreeNode t;
                foreach (DataRow tr in ds.Tables["tblTasks"].Rows)
                {
                    t = new MaketTreeNode
                    {
                        Name = tr["idtask"].ToString(),
                        IdTransport = GetInt(tr["idtransport"].ToString()),
                        NameEnt = tr["taskname"].ToString(),
                        Text = tr["taskname"].ToString(),
                        IsDir = false
                    };

                    // Direction matching is case-insensitive here: 'o' or 'O' means sending, 'i'
                    // or 'I' means receiving, and any other single character or an empty value
                    // means UNKNOWN. A value longer than one character makes char.Parse throw.
                    if (tr["transport_direction"].ToString() != string.Empty)
                    {
                        if (char.ToUpper(char.Parse(tr["transport_direction"].ToString())) == 'O')
                            t.Direction = TrDirs.SENDING;
                        else if (char.ToUpper(char.Parse(tr["transport_direction"].ToString())) == 'I')
                            t.Direction = TrDirs.RECEIVING;
                        else
                            t.Direction = TrDirs.UNKNOWN;
                    }
                    else
                        t.Direction = TrDirs.UNKNOWN;

                    list.Add(t);
                }
                return list;
            }
            catch (Exception ex)
            {
                // Any failure, including from the query or from parsing, is rethrown as a plain
                // Exception whose message is mErrTaskData followed by the original message.
                throw new Exception($"{CommonResource.mErrTaskData} {ex.Message}");
            }
        }

        /// <summary>
        /// Lists visible transports as nodes that carry only Name (idtransport) and NameEnt; these
        /// become the mode 2 folders.
        /// </summary>
        private static List<MaketTreeNode> GetTransports(DM dm, DataSet ds, TreeSortOrder sort)
        {
            var list = new List<MaketTreeNode>();
            string orderby;
            if (sort == TreeSortOrder.Number) orderby = "idtransport";
            else if (sort == TreeSortOrder.Alphabet) orderby = "transportname";
            else orderby = "1";

            string roleCriterium = string.Empty;
            // The restriction applies only when role checking is on, TransportList is non-empty
            // and MainVar.FindInList finds no "0" in it.
            if (MainVar.UserInfo.useEcRole && MainVar.UserInfo.TransportList != string.Empty && !MainVar.FindInList(MainVar.UserInfo.TransportList, "0"))
            {
                roleCriterium = $"idtransport in ({MainVar.UserInfo.TransportList})";
            };

            // "1 = 1" keeps the WHERE clause valid when there is no restriction.
            dm.ExecQry(ds, "tblAllTransports", "SELECT idtransport, transportname FROM ms_transport WHERE {0} ORDER BY {1}", roleCriterium == string.Empty ? "1 = 1" : roleCriterium, orderby);
            MaketTreeNode t;
            foreach (DataRow tr in ds.Tables["tblAllTransports"].Rows)
            {
                t = new MaketTreeNode
                {
                    Name = tr["idtransport"].ToString(),
                    NameEnt = tr["transportname"].ToString()
                };
                list.Add(t);
            }

            return list;
        }
    }
}
