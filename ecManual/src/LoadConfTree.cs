/*
 * Builds a WinForms configuration tree from rows of the v_conf_tree view, either rebuilding it
 * whole or replacing one existing node's subtree. LoadTree picks between a full rebuild and a
 * subtree reload and builds the SQL with the user's node restrictions and optional READONLY and
 * LINK handling. It runs the SQL through dm.ExecQry into one DataSet table and passes that table
 * to loadTreeFromPoint. loadTreeFromPoint walks the rows by parentref depth-first and calls
 * addNode for each row, which makes a ConfTreeNode whose image comes from GetNumImage. LoadTree
 * and addNode share the static UseReadonly flag, so it must be set before loading: it adds the
 * rdonly column that addNode reads.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    public static class LoadConfTree
    {
        /// <summary>
        /// When true, queries join the READONLY node parameter as column rdonly, and addNode marks
        /// such nodes and their descendants read-only.
        /// </summary>
        public static bool UseReadonly = false;
        /// <summary>
        /// Sort defaults to TreeSortOrder.Number.
        /// </summary>
        public static void LoadTree(TreeView ConfTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool useLink) { LoadTree(ConfTree, dm, pMenu, ilTree, FindNode, TreeSortOrder.Number, useLink); }
        public static void LoadTree(TreeView ConfTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, TreeSortOrder sort, bool useLink)
        {      
            // A full rebuild happens for any non-PG database, or when FindNode is empty, "0" or
            // "1". Otherwise, on PG, the existing nodes stay and only FindNode's subtree is
            // reloaded below.
            if ((Config.Instance.DB_TYPE != "PG") || (FindNode == "") || (FindNode == "0") || (FindNode == "1"))
            {
                ConfTree.Nodes.Clear();
                ConfTree.ImageList = ilTree;
            }
            // LoadUserAccessFull runs for non-PG databases and for PG subtree reloads. A PG full
            // rebuild has just cleared the nodes, so it skips this call.
            if (ConfTree.Nodes.Count != 0 || Config.Instance.DB_TYPE != "PG")
                MainVar.UserInfo.LoadUserAccessFull();
            
            // A list string of "0" means no node restriction; any other value keeps only the
            // listed idNode values. s2 prefixes the alias t because the read-only query joins
            // t_nodeparam, which also has an idnode column.
            string s1 = MainVar.UserInfo.UzelFullListStr == "0" ? "" : string.Format(" and idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
            string s2 = MainVar.UserInfo.UzelFullListStr == "0" ? "" : string.Format(" and t.idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
            int findId = 0;
            // A subtree reload needs a numeric FindNode; otherwise the method returns and leaves
            // the tree untouched.
            if (ConfTree.Nodes.Count != 0 && !int.TryParse(FindNode, out findId)) return;
            string sqlQry;
            // An empty tree loads every node. A populated tree loads, through a recursive query,
            // the node findId plus all its descendants linked by parentref. CDDIR, CALCDATA and
            // CDDIRGROUP nodes are left out in both cases.
            if (ConfTree.Nodes.Count == 0)
                if (!UseReadonly)
                    sqlQry = string.Format("SELECT * FROM v_conf_tree WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {0}", s1);
                else
                    sqlQry = string.Format("SELECT t.*, p.paramval as rdonly FROM v_conf_tree t left join t_nodeparam p on t.idnode=p.idnode and p.paramdenom='READONLY' WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {0}", s2);
            else
                if (!UseReadonly)
                sqlQry = string.Format("WITH RECURSIVE tree as (SELECT * FROM v_conf_tree WHERE idnode={0} UNION ALL SELECT v_conf_tree.* FROM v_conf_tree INNER JOIN tree ON tree.idnode = v_conf_tree.parentref) SELECT * FROM tree WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {1}", findId, s1);
                else
                sqlQry = string.Format("WITH RECURSIVE tree as (SELECT * FROM v_conf_tree WHERE idnode={0} UNION ALL SELECT v_conf_tree.* FROM v_conf_tree INNER JOIN tree ON tree.idnode = v_conf_tree.parentref) SELECT t.*,p.paramval as rdonly FROM tree t left join t_nodeparam p on t.idnode=p.idnode and p.paramdenom='READONLY' WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {1}", findId, s2);

            if (!useLink)
            {
                if (!UseReadonly)
                    sqlQry = sqlQry + " AND typedenom != 'LINK'";
                else
                    sqlQry = sqlQry + " AND typedenom != 'LINK'";
            }

            DataSet ds = new DataSet();
            // If the query fails the method returns, so a full rebuild is left with an empty tree.
            if (!dm.ExecQry(ds, "v_Conf_Tree", sqlQry)) return;
            try
            {
                TreeNode parentNode = null;
                int parentIndex = -1;
                // For a subtree reload the old node is removed, and its parent and position are
                // kept so the reloaded copy goes back in the same place. If FindNode is not in the
                // tree, parentNode stays null and rows with parentref 0 are loaded at the top
                // level.
                if ((FindNode != "") && (ConfTree.Nodes.Count > 0))
                {
                    TreeNode[] nfind = ConfTree.Nodes.Find(FindNode, true);
                    if (nfind.Length > 0)
                    {
                        ConfTree.SelectedNode = nfind[0];
                        parentNode = ConfTree.SelectedNode.Parent;
                        parentIndex = ConfTree.SelectedNode.Index;
                        ConfTree.SelectedNode.Remove();
                    }
                }

                loadTreeFromPoint(ConfTree, pMenu, ds, ilTree, parentNode, parentIndex, sort);
            }
            catch { }

            // Selects, reveals and expands FindNode after either kind of load, so a full rebuild
            // with FindNode "1" still selects that node.
            if (FindNode != "")
            {
                TreeNode[] nfind = ConfTree.Nodes.Find(FindNode, true);
                if (nfind.Length > 0)
                {
                    ConfTree.SelectedNode = nfind[0];
                    nfind[0].EnsureVisible();
                    ConfTree.SelectedNode.Expand();
                }
            }
        }

        /// <summary>
        /// Rows are taken from the DataSet, not the tree, so each level depends only on parentref
        /// values; a null parentNode means the top-level rows, those with parentref 0. Each added
        /// row is followed at once by its own children, which makes the build depth-first. Only the
        /// first level uses parentIndex, and every row there is inserted at that same index, so a
        /// later row lands ahead of an earlier one. Deeper levels pass -1 and are appended.
        /// </summary>
        private static void loadTreeFromPoint(TreeView confTree, ContextMenuStrip pMenu, DataSet ds, ImageList ilConfTree, TreeNode parentNode, int parentIndex, TreeSortOrder sort)
        {
            int parentref;
            if (parentNode == null)
                parentref = 0;
            else
                parentref = int.Parse(parentNode.Name);

            // An unrecognised sort leaves orderby empty, and Select then returns rows without a
            // set order.
            string orderby = string.Empty;
            switch (sort)
            {
                case TreeSortOrder.Number:
                    orderby = "sortnum, objref, nodename";
                    break;
                case TreeSortOrder.Alphabet:
                    orderby = "nodename, objref";
                    break;
                default:
                    break;
            }

            DataRow[] Rows = ds.Tables["v_Conf_Tree"].Select("parentref=" + parentref.ToString(), orderby);
            for (int i = 0; i < Rows.Length; i++)
            {
                TreeNode newNode = addNode(confTree, pMenu, ilConfTree, Rows[i], parentNode, parentIndex);
                loadTreeFromPoint(confTree, pMenu, ds, ilConfTree, newNode, -1, sort);
            }
        }

        /// <summary>
        /// objRef falls back to 0 when it is empty or not numeric. A non-numeric eType or idType
        /// throws, and LoadTree catches the exception, keeping the nodes built so far.
        /// </summary>
        private static TreeNode addNode(TreeView ConfTree, ContextMenuStrip pMenu, ImageList ilConfTree, DataRow row, TreeNode parentNode, int parentIndex)
        {
            string IdNode = row["idNode"].ToString();
            string TypeDenom = row["TypeDenom"].ToString();
            string TypeName = row["TypeName"].ToString();
            string NodeName = row["NodeName"].ToString();
            bool isDel = row["Del"].ToString() == "1";
            int objRef = 0;
            int.TryParse(row["objRef"].ToString(), out objRef);
            int eType = int.Parse(row["eType"].ToString());
            int idType = int.Parse(row["idType"].ToString());
            bool readonly1 = false;
            // With UseReadonly, a node is read-only if its own READONLY parameter is "1", or if
            // its parent is read-only by its flag or by GetParentsRdOnly. The parent must be a
            // ConfTreeNode for these calls.
            if (UseReadonly)
                readonly1 = (row["rdonly"].ToString() == "1") || (parentNode != null && ((parentNode as ConfTreeNode).ReadOnly || (parentNode as ConfTreeNode).GetParentsRdOnly(parentNode)));
            // A UzelDownListStr of "0" places no limit. Otherwise, any node whose id is not in
            // UzelDownListArr is read-only for this user.
            bool roForUser = MainVar.UserInfo.UzelDownListStr != "0" && !MainVar.UserInfo.UzelDownListArr.Contains(IdNode);

            ConfTreeNode newTreeNode = new ConfTreeNode();
            newTreeNode.Name = IdNode;
            newTreeNode.Text = NodeName;
            newTreeNode.IdReal = objRef;
            newTreeNode.TypeDenom = TypeDenom;
            newTreeNode.TypeName = TypeName;
            newTreeNode.IDType = idType;
            newTreeNode.IsDel = isDel;
            newTreeNode.EType = eType;
            newTreeNode.ReadOnly = readonly1;
            newTreeNode.ReadOnlyForUser = roForUser;
            string nameTypeSchet = row["NameTypeSchet"].ToString();
            newTreeNode.ImageIndex = GetNumImage(TypeDenom, nameTypeSchet, isDel, ilConfTree);
            newTreeNode.SelectedImageIndex = newTreeNode.ImageIndex;
            newTreeNode.ContextMenuStrip = pMenu;

            // Top-level nodes are always appended. Under a parent, a node whose name already
            // exists there is not attached, yet it is still returned, so its children are built on
            // a node outside the view.
            if (parentNode != null)
            {
                if (parentNode.Nodes.Find(newTreeNode.Name, false).Length == 0)
                {
                    if (parentIndex >= 0)
                        parentNode.Nodes.Insert(parentIndex, newTreeNode);
                    else
                        parentNode.Nodes.Add(newTreeNode);
                }
            }
            else
                ConfTree.Nodes.Add(newTreeNode);

            return newTreeNode;
        }

        /// <summary>
        /// METER nodes are keyed by meter type name and fall back to the "METER" image. A deleted
        /// meter takes the next index, e.g. 8 when the matched image sits at 7. Other types use
        /// their TypeDenom key or "EMPTY", and deletion does not change their image.
        /// </summary>
        private static int GetNumImage(string TypeDenom, string NameTypeSchet, bool isDel, ImageList ilConfTree)
        {
            int NumImage;


            if (TypeDenom == "METER")
            {
                NumImage = ilConfTree.Images.IndexOfKey(NameTypeSchet);
                if (NumImage == -1)
                {
                    NumImage = ilConfTree.Images.IndexOfKey("METER");
                }
                if (isDel)
                    NumImage++;
                return NumImage;
            }

            NumImage = ilConfTree.Images.IndexOfKey(TypeDenom);

            if (NumImage == -1)
                NumImage = ilConfTree.Images.IndexOfKey("EMPTY");

            return NumImage;
        }
    }
}
