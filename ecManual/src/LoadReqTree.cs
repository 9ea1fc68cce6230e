/*
 * Builds a WinForms polling tree of ports, groups, USPD and meter nodes from the v_ReqTree view,
 * and lists the ports under a chosen node. LoadTree either rebuilds everything below a synthetic
 * server root named "0" or reloads one existing node's subtree. It filters the query by
 * showMeters, onlyReq and onlyActive and fills one DataSet table through dm.ExecQry.
 * loadTreeFromPoint then walks the rows by parentref depth-first, and addNode turns each row into
 * a ReqTreeNode with a caption and an image from GetNumImage. GetPortsList and GetPortsListStr
 * read the built tree, not the database, so LoadTree must have run first.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    public static class LoadReqTree
    {
        /// <summary>
        /// Omitted arguments default to showing meters, keeping all ports, including inactive nodes
        /// and sorting by number.
        /// </summary>
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, TreeSortOrder sort) { LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, true, false, sort); }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode) { LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, true); }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters) { LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, showMeters, false, TreeSortOrder.Number); }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters, bool onlyReq) { LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, showMeters, onlyReq, TreeSortOrder.Number); }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters, bool onlyReq, TreeSortOrder sort) { LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, showMeters, onlyReq, false, sort); }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters, bool onlyReq, bool onlyActive, TreeSortOrder sort)
        {
            // Any non-PG database, or a FindNode of "", "0" or "1", clears the tree for a full
            // rebuild. Otherwise the PG tree keeps its nodes and only FindNode's subtree is
            // reloaded.
            if ((Config.Instance.DB_TYPE != "PG") || (FindNode == "") || (FindNode == "0") || (FindNode == "1"))
            {
                ReqTree.Nodes.Clear();
                ReqTree.ImageList = ilTree;
            }

            string sqlQry;
            // An empty tree gets the root node first. Its Name "0" matches the parentref of
            // top-level rows, so those rows attach under it.
            if (ReqTree.Nodes.Count <= 0)
            {
                ReqTreeNode parentTreeNode = new ReqTreeNode();
                parentTreeNode.Text = ARM.Properties.CommonResource.cServer;
                parentTreeNode.Name = "0";
                parentTreeNode.ImageIndex = GetNumImage("ROOT", "", true, 0, ilTree);
                parentTreeNode.SelectedImageIndex = parentTreeNode.ImageIndex;
                parentTreeNode.ContextMenuStrip = pMenu;
                parentTreeNode.IdReal = 0;
                parentTreeNode.TypeNode = "ROOT";
                parentTreeNode.IsActive = true;
                parentTreeNode.Mode = 0;
                parentTreeNode.IdSchet = 0;
                ReqTree.Nodes.Add(parentTreeNode);

                // The "where 1=1" lets each filter below be appended with a leading "and".
                sqlQry = "select * from v_ReqTree where 1=1";
            }
            else
            {
                int findId;
                // A subtree reload with a non-numeric FindNode returns without changes. The
                // recursive query fetches findId and all its descendants linked by parentref.
                if (!int.TryParse(FindNode, out findId)) return;
                sqlQry = string.Format("WITH RECURSIVE tree as (SELECT * FROM v_ReqTree WHERE idnode={0} UNION ALL SELECT v_ReqTree.* FROM v_ReqTree INNER JOIN tree ON tree.idnode = v_ReqTree.parentref) SELECT * FROM tree where 1=1", findId);
            }

            if (!showMeters)
            {
                // Hiding meters drops both FIDER and USPD rows.
                sqlQry = sqlQry + " and typenode <> 'FIDER' and typenode <> 'USPD'";
            }
            if (onlyReq)
            {
                // Keeps every row that is not a port, and only those ports whose mode is 0.
                sqlQry = sqlQry + " and (typenode <> 'PORT' or (typenode='PORT' and \"mode\"=0))";
            }
            if (onlyActive)
            {
                sqlQry = sqlQry + " AND active = 1";
            }

            DataSet ds = new DataSet();
            // If the query fails the method returns; after a full rebuild the tree then holds only
            // the root.
            if (!dm.ExecQry(ds, "v_ReqTree", sqlQry)) return;
            try
            {
                TreeNode parentNode = null;
                int parentIndex = -1;
                // FindNode "0" is excluded, so the root is never removed. The found node is
                // removed, and its parent and index are kept so the reloaded copy goes back in the
                // same place.
                if ((FindNode != "") && (FindNode != "0") && (ReqTree.Nodes.Count > 0))
                {
                    TreeNode[] nfind = ReqTree.Nodes.Find(FindNode, true);
                    if (nfind.Length > 0)
                    {
                        ReqTree.SelectedNode = nfind[0];
                        parentNode = ReqTree.SelectedNode.Parent;
                        parentIndex = ReqTree.SelectedNode.Index;
                        ReqTree.SelectedNode.Remove();
                    }
                }
                
                // With no found parent, loading starts at the root, so a full rebuild hangs every
                // top-level row under it, appended because parentIndex stays -1.
                if ((parentNode == null) && (ReqTree.Nodes.Count > 0)) parentNode = ReqTree.Nodes[0];

                loadTreeFromPoint(ReqTree, pMenu, ds, ilTree, parentNode, parentIndex, sort);
            }
            catch { }


            if (FindNode != "")
            {
                TreeNode[] nfind = ReqTree.Nodes.Find(FindNode, true);
                if (nfind.Length > 0)
                {
                    ReqTree.SelectedNode = nfind[0];
                    nfind[0].EnsureVisible();
                    ReqTree.SelectedNode.Expand();
                }
            }
        }

        /// <summary>
        /// The root's Name "0" and a null parentNode both give parentref 0. Each row is added and
        /// its own children are loaded at once, so the build is depth-first. Only the first level
        /// uses parentIndex, and every row there is inserted at that one index; deeper levels are
        /// appended.
        /// </summary>
        private static void loadTreeFromPoint(TreeView ReqTree, ContextMenuStrip pMenu, DataSet ds, ImageList ilTree, TreeNode parentNode, int parentIndex, TreeSortOrder sort)
        {
            int parentref;
            if (parentNode == null)
                parentref = 0;
            else
                parentref = Convert.ToInt32(parentNode.Name);

            // An unrecognised sort leaves orderby empty, and Select then returns rows without a
            // set order.
            string orderby = string.Empty;
            switch (sort)
            {
                case TreeSortOrder.Number:
                    orderby = "sortnum, objref, namenode";
                    break;
                case TreeSortOrder.Alphabet:
                    orderby = "namenode, objref";
                    break;
                default:
                    break;
            }

            DataRow[] Rows = ds.Tables["v_ReqTree"].Select("parentref=" + parentref.ToString(), orderby);
            if (Rows.Length > 0)
            {
                for (int i = 0; i < Rows.Length; i++)
                {
                    TreeNode newNode = addNode(ReqTree, pMenu, Rows[i], ilTree, parentNode, parentIndex);
                    loadTreeFromPoint(ReqTree, pMenu, ds, ilTree, newNode, -1, sort);
                }
            }
        }


        /// <summary>
        /// Mode, idSchet and objref fall back to 0 when empty or not numeric.
        /// </summary>
        private static TreeNode addNode(TreeView ReqTree, ContextMenuStrip pMenu, DataRow row, ImageList ilTree, TreeNode parentNode, int parentIndex)
        {
            string NameNode = row["NameNode"].ToString();

            string IdNode = row["IDNode"].ToString();
            string TypeNode = row["TypeNode"].ToString();
            bool IsActive = row["Active"].ToString() == "1";
            int Mode = 0;
            int.TryParse(row["Mode"].ToString(), out Mode);
            int idSchet = 0;
            int.TryParse(row["idSchet"].ToString(), out idSchet);
            int objref = 0;
            int.TryParse(row["objref"].ToString(), out objref);

            // A USPD caption adds its call number, e.g. "Hub (12)". A FIDER whose mode is neither
            // 0 nor 5 shows serial and call number, e.g. "12345 (7)", or "12345 (!)" with no call
            // number. Without a serial it shows its name plus the absent-meter text.
            switch (TypeNode)
            {
                case "USPD":
                    NameNode = NameNode + " (" + row["CallNum"] + ")";
                    break;
                case "FIDER":
                    if (row["mode"].ToString() == "5" || row["mode"].ToString() == "0")
                    {
                        //такие счетчики не пишем
                    }
                    else
                    {
                        if (row["Serial"].ToString() != "")
                        {
                            if (row["CallNum"].ToString() != "")
                            {
                                NameNode = row["Serial"] + " (" + row["CallNum"] + ")";
                            }
                            else
                            {
                                NameNode = row["Serial"] + " (!)";
                            }
                        }
                        else
                        {
                            NameNode = NameNode + " " + ARM.Properties.CommonResource.mMeterAbsent;
                        }
                    }
                    break;
            };

            ReqTreeNode newTreeNode = new ReqTreeNode();
            newTreeNode.Text = NameNode;
            newTreeNode.IdReal = objref;
            newTreeNode.Name = IdNode;
            newTreeNode.TypeNode = TypeNode;
            newTreeNode.IsActive = IsActive;
            newTreeNode.Mode = Mode;
            newTreeNode.IdSchet = idSchet;
            string nameTypeSchet = row["nametypeschet"].ToString();
            newTreeNode.ImageIndex = GetNumImage(TypeNode, nameTypeSchet, IsActive, Mode, ilTree);
            newTreeNode.SelectedImageIndex = newTreeNode.ImageIndex;
            newTreeNode.ContextMenuStrip = pMenu;

            // Under a parent, a node whose name already exists there is not attached but is still
            // returned, so its children are built on a node outside the view. Without a parent,
            // the node is appended at the top level.
            if (parentNode != null)
            {
                if (parentNode.Nodes.Find(newTreeNode.Name, false).Length == 0)
                {
                    if (parentIndex >= 0)
                    {
                        parentNode.Nodes.Insert(parentIndex, newTreeNode);
                    }
                    else
                    {
                        parentNode.Nodes.Add(newTreeNode);
                    }
                }
            }
            else ReqTree.Nodes.Add(newTreeNode);

            return newTreeNode;
        }

        /// <summary>
        /// Ports pick their key by Mode: 0 gives "PORT", 1, 2, 3 or 5 give "PORT_REP", and 4 gives
        /// "PORT_RES". Meters use their meter type key, with "METER" as the fallback.
        /// </summary>
        private static int GetNumImage(string typeNode, string NameTypeSchet, bool isActive, int Mode, ImageList ilTree)
        {
            int NumImage = 0;

            switch (typeNode)
            {
                case "ROOT":
                    NumImage = ilTree.Images.IndexOfKey("PORT_ROOT");
                    break;
                case "GROUP":
                    NumImage = ilTree.Images.IndexOfKey("PORT_GROUP");
                    break;
                case "PORT":
                    if (Mode == 0) NumImage = ilTree.Images.IndexOfKey("PORT");
                    if ((Mode == 1) || (Mode == 2) || (Mode == 3) || (Mode == 5)) NumImage = ilTree.Images.IndexOfKey("PORT_REP");
                    if (Mode == 4) NumImage = ilTree.Images.IndexOfKey("PORT_RES");
                    break;
                case "USPD":
                    NumImage = ilTree.Images.IndexOfKey("USPD");
                    break;
                case "FIDER":
                    NumImage = ilTree.Images.IndexOfKey(NameTypeSchet);
                    if (NumImage == -1)
                    {
                        NumImage = ilTree.Images.IndexOfKey("METER");
                    }
                    break;
            }
            // A missing key falls back to "EMPTY" with no inactive shift; otherwise an inactive
            // node takes the next index. A type or port mode that matched no case leaves 0, which
            // becomes 1 when the node is inactive.
            if (NumImage == -1)
            {
                NumImage = ilTree.Images.IndexOfKey("EMPTY");
            }
            else if (!isActive)
            {
                NumImage++;
            }

            return NumImage;
        }

        /// <summary>
        /// Returns an empty list for a null node; the list refers to the tree's own nodes.
        /// </summary>
        public static System.Collections.Generic.List<ReqTreeNode> GetPortsList(ReqTreeNode SelectedNode)
        {
            System.Collections.Generic.List<ReqTreeNode> plist = new System.Collections.Generic.List<ReqTreeNode>();
            if (SelectedNode != null)
            {
                    GetPortsList(SelectedNode, plist);
            }
            return plist;
        }

        /// <summary>
        /// Joins the IdReal of each port with commas, e.g. ports with IdReal 3 and 8 give "3,8". A
        /// null node, or one with no ports, gives an empty string.
        /// </summary>
        public static string GetPortsListStr(ReqTreeNode SelectedNode)
        {
            if (SelectedNode == null)
            {
                return "";
            }
            System.Collections.Generic.List<ReqTreeNode> lstPorts = GetPortsList(SelectedNode);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string separator = "";
            foreach (ReqTreeNode item in lstPorts)
            {
                sb.Append(separator);
                sb.Append(item.IdReal.ToString());
                separator = ",";
            }
            return sb.ToString();
        }

        /// <summary>
        /// For a ROOT or GROUP node, each child port is added without looking below it, and each
        /// other child is searched in turn; the foreach cast needs every child to be a ReqTreeNode.
        /// Any other node type stands for the port above it. The loop climbs parents until it
        /// reaches a PORT and adds that one, so such a node is expected to have a PORT ancestor.
        /// </summary>
        private static void GetPortsList(ReqTreeNode Node, System.Collections.Generic.List<ReqTreeNode> list)
        {
            if ((!(Node.TypeNode != "ROOT")) || (!(Node.TypeNode != "GROUP")))
            {
                foreach (ReqTreeNode item in Node.Nodes)
                {
                    if (!(item.TypeNode != "PORT"))
                    {
                        list.Add(item);
                    }
                    else
                    {
                        GetPortsList(item, list);
                    }
                }
            }
            else
            {
                ReqTreeNode rtn = Node;
                while (rtn.TypeNode != "PORT")
                {
                    rtn = (ReqTreeNode)rtn.Parent;
                }
                list.Add(rtn);
            }
        }
    }
}
