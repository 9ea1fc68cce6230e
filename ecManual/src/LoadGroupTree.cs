/*
 * Builds a group tree in a WinForms TreeView from gr_descr rows fetched through DM. Each row is
 * nested under the row named by its parentref, and the tree has one fixed top node named "0". Only
 * level rows (isLevel = 1) are searched for children; plain group rows become leaves. Feeder nodes
 * from gr_Sostav and t_Fiders can optionally hang under each group. The remaining methods walk the
 * built tree to tick GROUP nodes from an id list, or to read ticked or all group ids back as
 * comma-separated text, so LoadTree must run first.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// дерево групп
    /// </summary>
    public static class LoadGroupTree
    {
        /// <summary>
        /// Clears the tree, adds the top node, picks a query from grList and fills the tree below
        /// the top node. If FindNode is not empty, the first node whose Name matches it is
        /// selected, scrolled into view and expanded.
        /// </summary>
        public static void LoadTree(TreeView GroupTree, DM dm, ImageList ilTree, ContextMenuStrip pMenu, bool useFiders, string grList, string FindNode)
        {
            GroupTree.Nodes.Clear();
            GroupTree.ImageList = ilTree;
            GroupTree.AfterCheck += StateChecker.ConfTree_AfterCheck;
            // наверху добавляем корневой узел групп
            // выбираем все секции проекта
            GroupTreeNode ProjectNode = new GroupTreeNode();
            ProjectNode.NodeType = "GROUPLEVEL";
            ProjectNode.ImageIndex = ilTree.Images.IndexOfKey("GROUPLEVEL"); ;
            ProjectNode.Text = ARM.Properties.CommonResource.mGroupAcc;
            ProjectNode.Name = "0";
            ProjectNode.SelectedImageIndex = ProjectNode.ImageIndex;
            ProjectNode.ContextMenuStrip = pMenu;
            GroupTree.Nodes.Add(ProjectNode);

            // Loads every group when grList is not empty and contains the id "0".
            string Qry = @"SELECT * FROM gr_descr ORDER BY SortNum";            // Все секции
            // Example: grList "3,7" has no "0", so the query becomes "where idgr in (3,7) or
            // isLevel=1". Every level row is fetched so that the listed groups still have their
            // parent levels to nest under. For grList "0,5", the full query stays in place.
            if (grList != "")
            {
                bool ExistProj = false;
                foreach (string Num in grList.Split(','))
                {
                    if (Num == "0")
                    {
                        ExistProj = true;
                        break;
                    }
                }
                if (!ExistProj)
                {
                    Qry = string.Format(@"Select * from gr_descr where idgr in ({0}) or isLevel=1 ORDER BY SortNum", LoadSelectFidersTree.SafeIdList(grList));       // Случайные группы
                }
            }
            else
            {
                // An empty grList selects only rows with idgr = -1.
                Qry = "SELECT * FROM gr_descr where idgr=-1";                // нет групп
            }
            DataSet ds = new DataSet();
            // If the query fails, the method returns and the tree holds only the top node.
            if (!dm.ExecQry(ds, "group", Qry)) return;
            loadTreeFromPoint(GroupTree, dm, pMenu, ds, ilTree, ProjectNode, useFiders);
            if (FindNode != "")
            {
                // Searches all depths by Name. Groups are named by idGr and feeders by
                // "group-feeder", so "12" finds group 12 but not the feeder node "12-40".
                TreeNode[] nd = GroupTree.Nodes.Find(FindNode, true);
                if (nd.Length > 0)
                {
                    GroupTree.SelectedNode = nd[0];
                    nd[0].EnsureVisible();
                    nd[0].Expand();
                }
            }
        }
        /// <summary>
        /// Adds the rows whose parentref equals the parent's idGroup, or 0 when parent is null. The
        /// method recurses into each level row it adds, so the depth follows the parentref chain in
        /// the DataSet.
        /// </summary>
        private static void loadTreeFromPoint(TreeView GroupTree, DM dm, ContextMenuStrip pMenu, DataSet ds, ImageList ilTree, GroupTreeNode parent, bool useFiders)
        {
            // если parent = null вводим от начала дерева
            int parentRef = 0;                         // родительский раздел
            if (parent != null)
            {
                parentRef = parent.idGroup;
            }
            // перебираем все разделы в масиве ds.Tables["group"]
            // выбираем все разделы, которые имеют родителем раздел с idGr = nodeRef 
            DataRow[] rows = ds.Tables["group"].Select("parentref=" + parentRef.ToString(), "SortNum");
            if (rows.Length > 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    GroupTreeNode newNode = addNode(GroupTree, dm, pMenu, ilTree, rows[i], parent, useFiders);
                    // Если группа является случайным разделом - Подыскиваем все подразделы
                    if (rows[i]["isLevel"].ToString() == "1")
                    {
                        loadTreeFromPoint(GroupTree, dm, pMenu, ds, ilTree, newNode, useFiders);
                    }
                }
            }
        }

        // ************** добавляем элемент в дерево
        private static GroupTreeNode addNode(TreeView GroupTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree,
            DataRow row, GroupTreeNode parent, bool useFiders)
        {
            // Sets type and icon by isLevel. Name holds idGr; SetCheckedGroups and FindNode depend
            // on that.
            GroupTreeNode newNode = new GroupTreeNode();
            if (row["isLevel"].ToString() == "1")
            {
                newNode.NodeType = "GROUPLEVEL";
                newNode.ImageIndex = ilTree.Images.IndexOfKey("GROUPLEVEL"); ;
            }
            else
            {
                newNode.NodeType = "GROUP";
                newNode.ImageIndex = ilTree.Images.IndexOfKey("GROUP");
            }
            newNode.Text = row["NameGr"].ToString();
            newNode.Name = row["idGr"].ToString();
            newNode.SelectedImageIndex = newNode.ImageIndex;
            newNode.ContextMenuStrip = pMenu;
            if (parent != null)
            {
                parent.Nodes.Add(newNode);
            }
            else
            {
                GroupTree.Nodes.Add(newNode);
            }
            // Feeders are queried for every added node, level nodes included. That is one extra
            // query per node.
            if (useFiders)
            {
                addFiders(dm, ilTree, pMenu, newNode);
            }
            return newNode;
        }

        /// <summary>
        /// Adds one FIDER node per gr_Sostav row of this group. Feeder nodes carry no context menu.
        /// </summary>
        private static void addFiders(DM dm, ImageList ilTree, ContextMenuStrip pMenu, GroupTreeNode parent)
        {
            string Qry = @"SELECT f.idFiders, f.NameFider, g.dr FROM gr_Sostav g, t_Fiders f WHERE g.idFiders = f.idFiders and g.idGr={0}";
            DataSet ds = new DataSet();
            dm.ExecQry(ds, "fider", Qry, parent.idGroup);
            foreach (DataRow dr in ds.Tables["fider"].Rows)
            {
                string dir = "";
                // int.Parse throws if dr is empty or not numeric.
                int Dir = int.Parse(dr["dr"].ToString());
                // Codes 1 to 4 map to A+, A-, R+ and R-. Any other code leaves dir empty. Example:
                // feeder "F1" with dr 3 shows as "F1 (R+)"; with dr 7 it shows as "F1 ()".
                switch (Dir)
                {
                    case 1:
                        dir = "A+";
                        break;
                    case 2:
                        dir = "A-";
                        break;
                    case 3:
                        dir = "R+";
                        break;
                    case 4:
                        dir = "R-";
                        break;

                }
                GroupTreeNode newFider = new GroupTreeNode();
                newFider.NodeType = "FIDER";
                newFider.Text = dr["NameFider"].ToString() + " (" + dir + ")";
                // Example: group 12 with feeder 40 gives "12-40". The same feeder under two groups
                // therefore gets distinct names.
                newFider.Name = parent.idGroup + "-" + dr["idFiders"].ToString();
                newFider.ImageIndex = ilTree.Images.IndexOfKey("FIDER");
                newFider.SelectedImageIndex = newFider.ImageIndex;
                parent.Nodes.Add(newFider);
            }
        }

        /// <summary>
        /// Ticks every GROUP node whose Name parses to an id in Groups. Other nodes, including the
        /// top GROUPLEVEL node, are only descended into. FIDER nodes take the else branch, so their
        /// "12-40" names are never parsed. Existing ticks are not cleared.
        /// </summary>
        public static void SetCheckedGroups(TreeView GroupTree, ArrayList Groups)
        {
            foreach (GroupTreeNode nd in GroupTree.Nodes)
            {
                if (nd.NodeType == "GROUP")
                {
                    if (Groups.Contains(int.Parse(nd.Name)))
                    {
                        nd.Checked = true;
                    }
                }
                else
                {
                    SetCheckedGroup(nd, Groups);
                }
            }
        }
        /// <summary>
        /// Example: "3,,7," becomes [3, 7] because empty items are skipped. A non-numeric item
        /// throws FormatException. ArrayList.Contains compares the boxed ints by value.
        /// </summary>
        public static void SetCheckedGroups(TreeView GroupTree, string listGrp)
        {
            ArrayList aList = new ArrayList();
            foreach (string s in listGrp.Split(','))
            {
                if (s != "")
                {
                    aList.Add(int.Parse(s));
                }
            }
            SetCheckedGroups(GroupTree, aList);
        }
        /// <summary>
        /// Recursive form of the walk above for one subtree.
        /// </summary>
        public static void SetCheckedGroup(GroupTreeNode parent, ArrayList Groups)
        {
            foreach (GroupTreeNode nd in parent.Nodes)
            {
                if (nd.NodeType == "GROUP")
                {
                    if (Groups.Contains(int.Parse(nd.Name)))
                    {
                        nd.Checked = true;
                    }
                }
                else
                {
                    SetCheckedGroup(nd, Groups);
                }
            }
        }

        /// <summary>
        /// Collects idGroup of every ticked GROUP node in depth-first tree order. strZap becomes
        /// "," after the first item, so the result looks like "3,7" with no leading comma.
        /// </summary>
        public static string GetCheckedGroup(TreeView GroupTree)
        {
            string str = "";
            string strZap = "";
            foreach (GroupTreeNode nd in GroupTree.Nodes)
            {
                if (nd.NodeType == "GROUP")
                {
                    if (nd.Checked)
                    {
                        str = str + strZap + nd.idGroup.ToString();
                        strZap = ",";
                    }
                }
                else
                {
                    string grList = CheckedGroups(nd);
                    if (grList != "")
                    {
                        str = str + strZap + grList;
                        strZap = ",";
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Same collection for one subtree. Returns "" when nothing below Node is ticked, and the
        /// caller then adds no separator.
        /// </summary>
        private static string CheckedGroups(GroupTreeNode Node)
        {
            string str = "";
            string strZap = "";
            foreach (GroupTreeNode nd in Node.Nodes)
            {
                if (nd.NodeType == "GROUP")
                {
                    if (nd.Checked)
                    {
                        str = str + strZap + nd.idGroup.ToString();
                        strZap = ",";
                    }
                }
                else
                {
                    string grList = CheckedGroups(nd);
                    if (grList != "")
                    {
                        str = str + strZap + grList;
                        strZap = ",";
                    }
                }
            }
            return str;
        }

        // *************** выбор всех выбранных групп **************

        public static string GetSelectedGroup(GroupTreeNode Node)
        {
            // Returns every GROUP descendant of Node whatever its check state, e.g. "3,7,9". A
            // plain group that is Node itself is not included.
            string str = "";
            string strZap = "";
            foreach (GroupTreeNode nd in Node.Nodes)
            {
                if (nd.NodeType == "GROUP")
                {
                    str = str + strZap + nd.idGroup.ToString();
                    strZap = ",";
                }
                else
                {
                    string grList = GetSelectedGroup(nd);
                    if (grList != "")
                    {
                        str = str + strZap + grList;
                        strZap = ",";
                    }
                }
            }
            return str;
        }
    }
}
