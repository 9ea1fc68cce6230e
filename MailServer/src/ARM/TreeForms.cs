/*
 * Builds two WinForms trees from database views: the request tree from v_ReqTree and the
 * configuration tree from v_conf_tree. Each is either rebuilt whole or, on PostgreSQL with a
 * specific node id, refreshed only for that node's subtree through a recursive query. In both
 * classes the public LoadTree fills a DataSet and detaches the node being refreshed, remembering
 * its parent and position. loadTreeFromPoint then walks the rows by parentref depth-first, and
 * addNode turns each row into a typed node whose icon comes from GetNumImage. Afterwards the
 * searched node is selected, scrolled into view and expanded; LoadConfTree also marks nodes
 * read-only from a node parameter and from the access lists in MainVar.UserInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ARM.Properties;

namespace ARM
{
    #region Загрузка дерева запросов
    //Панель запросов к серверу прошивки
    public static class LoadReqTree
    {
        //Построение дерева запросов (поиск коллекцией от базового элемента)
        //поиск рекурсией (из объектной модели)
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, TreeSortOrder sort)
        {
            // Meters are shown and all node types are kept, but the caller's sort order is passed
            // through.
            LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, true, false, sort);
        }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode)
        {
            // Chains through the showMeters overload below, so meters are shown, nothing is
            // filtered and rows keep Number order.
            LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, true);
        }
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters)
        {
            LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, showMeters, false, TreeSortOrder.Number);
        }

        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters,
            bool onlyReq)
        {
            LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, showMeters, onlyReq, TreeSortOrder.Number);
        }

        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool showMeters,
            bool onlyReq, TreeSortOrder sort)
        {
            LoadTree(ReqTree, dm, pMenu, ilTree, FindNode, showMeters, onlyReq, false, sort);
        }

        /// <summary>
        /// Загрузить дерево запросов
        /// </summary>
        /// <param name="ReqTree">Дерево запросов</param>
        /// <param name="dm">Объект БД</param>
        /// <param name="pMenu">Контекстное меню</param>
        /// <param name="ilTree">Анимация дерева</param>
        /// <param name="FindNode">Элемент для поиска</param>
        /// <param name="showMeters">Признак - отображать ли счетчики в узлах</param>
        /// <param name="onlyReq">Признак - показывать ли только запросы</param>
        /// <param name="onlyActive">Признак - показывать ли только активные</param>
        public static void LoadTree(TreeView ReqTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode,
            bool showMeters, bool onlyReq, bool onlyActive, TreeSortOrder sort)
        {
            // The tree is cleared for a full rebuild unless the database is PostgreSQL and
            // FindNode names a real node ("" means none, "0" is the server root; "1" is excluded
            // as well). On any other database the tree is always cleared, so the subtree branch
            // below runs only on PostgreSQL with an already populated tree.
            if (!(Config.Instance.DB_TYPE == "PG" && FindNode != "" && FindNode != "0" && FindNode != "1"))
            {
                ReqTree.Nodes.Clear();
                ReqTree.ImageList = ilTree;
            }
            string sql;
            // An empty tree gets an artificial server node named "0" and the whole view is
            // queried; rows whose parentref is 0 then hang under this node.
            if (ReqTree.Nodes.Count <= 0)
            {
                //начальный элемент - сервер
                ReqTreeNode node = new ReqTreeNode();
                node.Text = CommonResource.cServer;
                node.Name = "0";
                node.ImageIndex = GetNumImage("ROOT", "", true, 0, ilTree);
                node.SelectedImageIndex = node.ImageIndex;
                node.ContextMenuStrip = pMenu;
                node.IdReal = 0;
                node.TypeNode = "ROOT";
                node.IsActive = true;
                node.Mode = 0;
                node.IdSchet = 0;
                ReqTree.Nodes.Add(node);

                sql = "select * from v_ReqTree where 1=1";
            }
            else
            {
                long findId;
                // A non-numeric FindNode leaves the existing tree untouched, since this branch
                // runs only when it was not cleared; parsing also means only a number is formatted
                // into the SQL.
                if (!long.TryParse(FindNode, out findId))
                    return;
                // The recursive query returns the node FindNode itself plus all of its
                // descendants, so the reload replaces exactly that subtree.
                sql = string.Format("WITH RECURSIVE tree as (SELECT * FROM v_ReqTree WHERE idnode={0} UNION ALL SELECT v_ReqTree.* FROM v_ReqTree INNER JOIN tree ON tree.idnode = v_ReqTree.parentref) SELECT * FROM tree where 1=1", findId);
            }

            // Every query ends in "where 1=1", so these filters can each be appended starting with
            // "and" in any combination.
            if (!showMeters) sql = sql + " and typenode <> 'FIDER' and typenode <> 'USPD'";

            // With onlyReq, ports are kept only in mode 0; other node types are not affected by
            // this filter.
            if (onlyReq)
                sql += " and (typenode <> 'PORT' or (typenode='PORT' and \"mode\"=0))";

            if (onlyActive)
                sql += " AND active = 1";

            DataSet ds = new DataSet();
            if (!dm.ExecQry(ds, "v_ReqTree", sql))
                return;

            try
            {
                TreeNode parent = null;
                int parentIdx = -1;
                // The old copy of the node is detached so the fresh rows can replace it; its
                // parent and index are kept so addNode can insert the new copy at the same
                // position.
                if (FindNode != "" && FindNode != "0" && ReqTree.Nodes.Count > 0)
                {
                    TreeNode[] ts = ReqTree.Nodes.Find(FindNode, true);
                    if (ts.Length > 0)
                    {
                        ReqTree.SelectedNode = ts[0];
                        parent = ReqTree.SelectedNode.Parent;
                        parentIdx = ReqTree.SelectedNode.Index;
                        ReqTree.SelectedNode.Remove();
                    }
                }

                // For a full load this is the server root, whose Name "0" makes loadTreeFromPoint
                // take rows with parentref 0. In a partial reload where the node was not found,
                // only rows with parentref 0 are added under the root.
                if (parent == null && ReqTree.Nodes.Count > 0)
                    parent = ReqTree.Nodes[0];

                // Any exception here is swallowed, leaving the tree as far as it was loaded.
                loadTreeFromPoint(ReqTree, pMenu, ds, ilTree, parent, parentIdx, sort);
            }
            catch
            { }

            if (FindNode != "")
            {
                // The node is looked up again because the previous instance was removed and a new
                // one added.
                TreeNode[] ts = ReqTree.Nodes.Find(FindNode, true);
                if (ts.Length > 0)
                {
                    ReqTree.SelectedNode = ts[0];
                    ts[0].EnsureVisible();
                    ReqTree.SelectedNode.Expand();
                }

            }
        }

        //Загрузка дерева с __точки
        private static void loadTreeFromPoint(TreeView ReqTree, ContextMenuStrip pMenu, DataSet ds, ImageList ilTree, TreeNode parentNode, int parentIndex, TreeSortOrder sort)
        {
            // Node names hold the database idnode, so the root "0" maps to parentref 0.
            int parentref = parentNode == null ? 0 : Convert.ToInt32(parentNode.Name);
            string ord = string.Empty;
            // TreeSortOrder.Number leaves ord empty, so DataTable.Select keeps rows in the order
            // the query returned them.
            switch (sort)
            {
                case TreeSortOrder.MeterNumber: ord = "sortnum, objref, namenode"; break;
                case TreeSortOrder.Alphabet: ord = "namenode, objref"; break;
            }
            // Only direct children of the parent are taken here; the recursive call passes -1, so
            // only the first level uses the remembered index. If several rows match with a
            // non-negative index, each later one is inserted at that same index, ahead of the
            // earlier ones.
            DataRow[] rows = ds.Tables["v_ReqTree"].Select("parentref=" + parentref.ToString(), ord);
            if (rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    TreeNode tn = addNode(ReqTree, pMenu, rows[i], ilTree, parentNode, parentIndex);
                    loadTreeFromPoint(ReqTree, pMenu, ds, ilTree, tn, -1, sort);
                }
            }
        }

        //добавить узел
        private static TreeNode addNode(TreeView ReqTree, ContextMenuStrip pMenu, DataRow row, ImageList ilTree,
            TreeNode parentNode, int parentIndex)
        {

            string name = row["NameNode"].ToString();

            string id = row["IDNode"].ToString();

            string typeNode = row["TypeNode"].ToString();
            bool active = row["Active"].ToString() == "1";

            // TryParse leaves 0 when a column is empty or not a number, so missing Mode, idSchet
            // or objref become 0.
            int mode;
            int.TryParse(row["Mode"].ToString(), out mode);

            int idSchet;
            int.TryParse(row["idSchet"].ToString(), out idSchet);

            int idReal;
            int.TryParse(row["objref"].ToString(), out idReal);

            switch (typeNode)
            {
                // A USPD shows its call number, e.g. "Uspd" with CallNum "123" becomes "Uspd
                // (123)".
                case "USPD": name = name + " (" + row["CallNum"] + ")"; break;
                // A fider in mode 0 or 5 keeps its plain name. Otherwise it is shown by serial and
                // call number, with "(!)" when no call number is set, or by name plus the
                // absent-meter text when the serial is empty.
                case "FIDER":
                    if (row["mode"].ToString() != "5" && row["mode"].ToString() != "0")
                        if (row["Serial"].ToString() != "")
                        {
                            if (row["CallNum"].ToString() == "")
                                name = row["Serial"] + " (!)"; //модем не привязан к фидеру
                            else
                                name = row["Serial"] + " (" + row["CallNum"] + ")";
                        }
                        else
                            name = name + " " + CommonResource.mMeterAbsent;
                    break;
            }

            ReqTreeNode node = new ReqTreeNode();
            node.Text = name;
            node.IdReal = idReal;
            node.Name = id;
            node.TypeNode = typeNode;
            node.IsActive = active;
            node.Mode = mode;
            node.IdSchet = idSchet;

            // The meter type name is the first image key tried for a fider icon.
            string nameTypeSchet = row["nametypeschet"].ToString();

            //определим параметры узла
            node.ImageIndex = GetNumImage(typeNode, nameTypeSchet, active, mode, ilTree);
            node.SelectedImageIndex = node.ImageIndex;
            node.ContextMenuStrip = pMenu;

            if (parentNode != null)
            {
                // The duplicate check looks at direct children only. The node is returned even
                // when it was not added, so loadTreeFromPoint still builds its children onto a
                // node that is not in the tree.
                if (parentNode.Nodes.Find(node.Name, false).Length == 0)
                {
                    if (parentIndex >= 0)
                        parentNode.Nodes.Insert(parentIndex, node);
                    else
                        parentNode.Nodes.Add(node);
                }

            }
            else
            {
                ReqTree.Nodes.Add(node);
            }
            return node;

        }

        //Вычислить индекс в массиве анимации типа узла:
        //Если IndexOfKey вернет -1, то 
        //для фидера значит нет счетчика
        //для порта значит что-то не то
        private static int GetNumImage(string typeNode, string NameTypeSchet, bool isActive, int Mode, ImageList ilTree)
        {
            // iVal starts at 0, so an unknown node type, or a PORT whose mode is not 0 to 5, gets
            // image 0 (or 1 when inactive).
            int iVal = 0;
            switch (typeNode)
            {
                case "ROOT": iVal = ilTree.Images.IndexOfKey("PORT_ROOT"); break;
                case "GROUP": iVal = ilTree.Images.IndexOfKey("PORT_GROUP"); break;
                case "USPD": iVal = ilTree.Images.IndexOfKey("USPD"); break;
                case "PORT":
                    if (Mode == 0) iVal = ilTree.Images.IndexOfKey("PORT");
                    // Modes 1, 2, 3 and 5 share the repeater port icon and mode 4 has its own.
                    if ((Mode == 1) || (Mode == 2) || (Mode == 3) || (Mode == 5)) iVal = ilTree.Images.IndexOfKey("PORT_REP");
                    if (Mode == 4) iVal = ilTree.Images.IndexOfKey("PORT_RES");
                    break;

                case "FIDER":
                    iVal = ilTree.Images.IndexOfKey(NameTypeSchet);
                    // Falls back to the generic meter icon when the meter type has no icon of its
                    // own.
                    if (iVal == -1) iVal = ilTree.Images.IndexOfKey("METER");
                    break;
            }
            //если фидер не активен, то другая иконка
            if (iVal == -1)
                iVal = ilTree.Images.IndexOfKey("EMPTY");
            else
                if (!isActive) iVal += 1;
            // The +1 for inactive nodes assumes each inactive icon sits right after its active one
            // in the ImageList, e.g. PORT at index 6 gives 7 for an inactive port; the EMPTY
            // fallback gets no offset.
            return iVal;
        }

        /// <summary>
        /// A null selection yields an empty list rather than null.
        /// </summary>
        public static List<ReqTreeNode> GetPortsList(ReqTreeNode SelectedNode)
        {
            List<ReqTreeNode> list = new List<ReqTreeNode>();
            if (SelectedNode != null)
                GetPortsList(SelectedNode, list);
            return list;
        }


        /// <summary>
        /// Joins the IdReal of every collected port with commas, e.g. ports 3 and 8 give "3,8"; an
        /// empty string means no selection or no ports.
        /// </summary>
        public static string GetPortsListStr(ReqTreeNode SelectedNode)
        {
            if (SelectedNode == null)
                return "";
            else
            {
                List<ReqTreeNode> __list = GetPortsList(SelectedNode);
                string str = "";
                string s = "";
                foreach (ReqTreeNode node in __list)
                {
                    str += s + node.IdReal.ToString();
                    s = ",";
                }
                return str;
            }
        }

        private static void GetPortsList(ReqTreeNode Node, List<ReqTreeNode> list)
        {
            // A node below group level contributes its nearest PORT ancestor, or itself when it is
            // a PORT; ROOT and GROUP nodes instead scan their children.
            if (Node.TypeNode != "ROOT" && Node.TypeNode != "GROUP")
            {
                ReqTreeNode PortNode = Node;
                while (PortNode.TypeNode != "PORT")
                    PortNode = (ReqTreeNode)(PortNode.Parent);
                list.Add(PortNode);
            }
            else
                foreach (ReqTreeNode _Node in Node.Nodes)
                {
                    // Port children are added without descending into them, and other children are
                    // searched recursively.
                    if (_Node.TypeNode == "PORT")
                        list.Add((ReqTreeNode)_Node);
                    else
                        GetPortsList((ReqTreeNode)_Node, list);
                }

        }
    }
    #endregion


    #region Загрузка конфигурационного дерева
    //Панель запросов к серверу прошивки
    public static class LoadConfTree
    {
        /// <summary>
        /// Static and shared by every caller: when set, the queries join the READONLY node
        /// parameter and addNode computes inherited read-only marks.
        /// </summary>
        public static bool UseReadonly = false;

        public static void LoadTree(TreeView ConfTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, bool useLink)
        {
            // Uses TreeSortOrder.Number, i.e. rows in query order.
            LoadTree(ConfTree, dm, pMenu, ilTree, FindNode, TreeSortOrder.Number, useLink);
        }

        /// <summary>
        /// Построение дерева
        /// </summary>
        /// <param name="ConfTree">Ссылка на дерево</param>
        /// <param name="dm">БД</param>
        /// <param name="pMenu">Контекстное меню</param>
        /// <param name="ilTree">Анимации для дерева</param>
        /// <param name="FindNode">Задать объект, до которого следует найти путь</param>
        /// <param name="sort">Порядок сортировки</param>
        /// <param name="useLink"></param>
        public static void LoadTree(TreeView ConfTree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, string FindNode, TreeSortOrder sort, bool useLink)
        {

            // Same clearing rule as the request tree: only a PostgreSQL subtree reload keeps the
            // existing nodes.
            if (!(Config.Instance.DB_TYPE == "PG" && FindNode != "" && FindNode != "0" && FindNode != "1"))
            {
                ConfTree.Nodes.Clear();
                ConfTree.ImageList = ilTree;
            }
            // User access lists are reloaded before they are used in the queries below; this is
            // skipped only on PostgreSQL when the tree is empty.
            if (!(ConfTree.Nodes.Count == 0 && Config.Instance.DB_TYPE == "PG"))
                MainVar.UserInfo.LoadUserAccessFull();
            // An access list of "0" means no restriction; otherwise only the listed node ids are
            // queried. The Join variant qualifies idNode with the t alias used in the joined
            // queries.
            string uzelStr = MainVar.UserInfo.UzelFullListStr == "0" ? "" : string.Format(" and idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
            string uzelStrJoin = MainVar.UserInfo.UzelFullListStr == "0" ? "" : string.Format(" and t.idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
            string sql;
            // Unlike the request tree there is no artificial root: rows with parentref 0 become
            // top-level nodes.
            if (ConfTree.Nodes.Count == 0)
            {
                // Calculation-data directory and item types are excluded here in both query
                // variants.
                if (!UseReadonly)
                    sql = string.Format("SELECT * FROM v_conf_tree WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {0}", uzelStr);
                else
                    sql = string.Format("SELECT t.*, p.paramval as rdonly FROM v_conf_tree t left join t_nodeparam p on t.idnode=p.idnode and p.paramdenom='READONLY' WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {0}", uzelStrJoin);
            }
            else
            {
                // A non-numeric FindNode leaves the tree untouched and keeps the id numeric in the
                // SQL.
                long findId;
                if (!long.TryParse(FindNode, out findId))
                    return;
                if (!UseReadonly)
                    sql = string.Format("WITH RECURSIVE tree as (SELECT * FROM v_conf_tree WHERE idnode={0} UNION ALL SELECT v_conf_tree.* FROM v_conf_tree INNER JOIN tree ON tree.idnode = v_conf_tree.parentref) SELECT * FROM tree WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {1}", findId, uzelStr);
                else
                    sql = string.Format("WITH RECURSIVE tree as (SELECT * FROM v_conf_tree WHERE idnode={0} UNION ALL SELECT v_conf_tree.* FROM v_conf_tree INNER JOIN tree ON tree.idnode = v_conf_tree.parentref) SELECT t.*,p.paramval as rdonly FROM tree t left join t_nodeparam p on t.idnode=p.idnode and p.paramdenom='READONLY' WHERE typedenom != 'CDDIR' AND typedenom != 'CALCDATA' AND typedenom != 'CDDIRGROUP' {1}", findId, uzelStrJoin);
            }
            // When useLink is false LINK nodes are dropped; both branches append the same filter.
            if (!useLink)
            {
                if (!UseReadonly)
                    sql += " AND typedenom != 'LINK'"; // регистраторы отображать в конфигурационном дереве
                else
                    sql += " AND typedenom != 'LINK'"; // регистраторы отображать в конфигурационном дереве
            }
            DataSet ds = new DataSet();
            if (!dm.ExecQry(ds, "v_Conf_Tree", sql))
                return;

            try
            {
                TreeNode parent = null;
                int parentIdx = -1;
                // Unlike the request tree there is no root fallback: a found top-level node has no
                // parent, so its fresh copy goes through ConfTree.Nodes.Add and ends up last among
                // top-level nodes, because parentIndex is used only under a parent.
                if (FindNode != "" && ConfTree.Nodes.Count > 0)
                {
                    TreeNode[] ts = ConfTree.Nodes.Find(FindNode, true);
                    if (ts.Length > 0)
                    {
                        ConfTree.SelectedNode = ts[0];
                        parent = ConfTree.SelectedNode.Parent;
                        parentIdx = ConfTree.SelectedNode.Index;
                        ConfTree.SelectedNode.Remove();
                    }
                }
                loadTreeFromPoint(ConfTree, pMenu, ds, ilTree, parent, parentIdx, sort);
            }
            catch (Exception ex)
            {
                // The error is shown, but the rows not yet processed stay unloaded.
                MessageBox.Show(ex.Message);
            }

            if (FindNode != "")
            {
                TreeNode[] ts = ConfTree.Nodes.Find(FindNode, true);
                if (ts.Length > 0)
                {
                    ConfTree.SelectedNode = ts[0];
                    ts[0].EnsureVisible();
                    ConfTree.SelectedNode.Expand();
                }
            }
        }

        //Загрузка дерева с __точки
        private static void loadTreeFromPoint(TreeView confTree, ContextMenuStrip pMenu, DataSet ds, ImageList ilConfTree, TreeNode parentNode, int parentIndex, TreeSortOrder sort)
        {
            // A node Name that is not a number throws here, and the caller's catch stops
            // loading the rest.
            int parentref = parentNode == null ? 0 : int.Parse(parentNode.Name);
            string ord = string.Empty;
            switch (sort)
            {
                case TreeSortOrder.MeterNumber: ord = "sortnum, objref, nodename"; break;
                case TreeSortOrder.Alphabet: ord = "nodename, objref"; break;
            }
            // The sort columns here are nodename, not namenode as in the request view.
            DataRow[] rows = ds.Tables["v_Conf_Tree"].Select("parentref=" + parentref.ToString(),ord);
            for (int i = 0; i < rows.Length; i++)
            {
                TreeNode tn = addNode(confTree, pMenu, ilConfTree, rows[i], parentNode, parentIndex);
                loadTreeFromPoint(confTree, pMenu, ds, ilConfTree, tn, -1, sort);
            }
        }

        //добавить узел
        private static TreeNode addNode(TreeView ConfTree, ContextMenuStrip pMenu, ImageList ilConfTree, DataRow row, TreeNode parentNode, int parentIndex)
        {
            string id = row["idNode"].ToString();
            string typedenom = row["TypeDenom"].ToString();
            string typename = row["TypeName"].ToString();
            string name = row["NodeName"].ToString();
            bool del = row["Del"].ToString() == "1";

            int IdReal;
            int.TryParse(row["objRef"].ToString(), out IdReal);
            // int.Parse throws on an empty eType or idType; the exception reaches LoadTree's catch
            // and stops the load.
            int eType = int.Parse(row["eType"].ToString());
            int idType = int.Parse(row["idType"].ToString());

            bool isRdOnly = false;
            if (UseReadonly)
            {
                // Inheritance is computed here because the node is not attached yet, so the
                // ReadOnly setter's parent walk would see no parent. For example, own rdonly "0"
                // under a read-only parent still gives true.
                isRdOnly = row["rdonly"].ToString() == "1" || (parentNode != null && ((parentNode as ConfTreeNode).ReadOnly || (parentNode as ConfTreeNode).GetParentsRdOnly(parentNode)));
            }

            // A down list of "0" leaves every node editable; otherwise only nodes whose id is in
            // the list are editable for this user.
            bool isReadonlyForUser = MainVar.UserInfo.UzelDownListStr != "0" && !MainVar.UserInfo.UzelDownListArr.Contains(id);

            ConfTreeNode node = new ConfTreeNode();
            node.Name = id;
            node.Text = name;
            node.IdReal = IdReal;
            node.TypeDenom = typedenom;
            node.TypeName = typename;
            node.IDType = idType;
            node.IsDel = del;
            node.EType = eType;
            // On a fresh node, false leaves ReadOnly false and true sets it and passes it to
            // children, of which there are none yet.
            node.ReadOnly = isRdOnly;
            node.ReadOnlyForUser = isReadonlyForUser;

            string nameTypeSchet = row["NameTypeSchet"].ToString();

            //определим параметры узла
            node.ImageIndex = GetNumImage(typedenom, nameTypeSchet, del, ilConfTree);
            node.SelectedImageIndex = node.ImageIndex;
            node.ContextMenuStrip = pMenu;

            if (parentNode != null)
            {
                // Same direct-children duplicate check as the request tree, with the same effect
                // on a skipped node's children.
                if (parentNode.Nodes.Find(node.Name, false).Length == 0)
                {
                    if (parentIndex >= 0)
                        parentNode.Nodes.Insert(parentIndex, node);
                    else
                        parentNode.Nodes.Add(node);
                }
              
            }
            else
                ConfTree.Nodes.Add(node);

            return node;
        }

        //Вычислить индекс в массиве анимации типа узла:
        //Если IndexOfKey вернет -1, то 
        //для фидера значит нет счетчика
        //для порта значит что-то не то
        private static int GetNumImage(string TypeDenom, string NameTypeSchet, bool isDel, ImageList ilConfTree)
        {
            int iVal;
            // Meter icons are chosen by meter type with the generic METER icon as fallback; a
            // deleted meter takes the next icon. If neither key exists the result is -1, or 0 for
            // a deleted meter.
            if (TypeDenom == "METER")
            {
                iVal = ilConfTree.Images.IndexOfKey(NameTypeSchet);
                if (iVal == -1) iVal = ilConfTree.Images.IndexOfKey("METER");
                if (isDel) iVal += 1;
                return iVal;
            }

            // Other node types are keyed by their type name with EMPTY as fallback; the deleted
            // flag does not change their icon.
            iVal = ilConfTree.Images.IndexOfKey(TypeDenom);
            if (iVal == -1)
                iVal = ilConfTree.Images.IndexOfKey("EMPTY");
            return iVal;
        }
    }
    #endregion
}
