/*
 * Builds a WinForms tree of calculation objects from the t_conftree table, limited to the node
 * types the caller asks for and to the nodes the current user may access. LoadTree clears the
 * view, builds the SQL filter from the user's access lists and runs one query into the
 * "tblCalcData" table. It then hands that table to LoadTreeFromPoint, which walks it by parentref
 * to build the nodes level by level. FindNode and AddNode work on a tree that is already loaded,
 * to locate a node by its idnode or to append a new one.
 */
using ARM.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Загрузка вычислений в дерево
    /// </summary>
    public static class LoadCalcDataTree
    {        
        /// <summary>
        /// Загрузка конфига с учетом всех галочек
        /// </summary>

        public static void LoadTree(TreeView tv, ContextMenuStrip cm, ImageList il, DM dm, TreeSortOrder sort = TreeSortOrder.Number, bool showCalcGroups = false, bool showTariffs = false, bool showManUnbal = false, bool showCalcData = true)
        {
            // Old nodes are dropped first, so if the query fails the view is left empty.
            tv.Nodes.Clear();
            tv.ImageList = il;
            tv.AfterCheck += new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);

            // The user's access lists are refreshed here, before UzelList and UzelFullListStr are
            // read below and UzelDownList is read in LoadTreeFromPoint.
            MainVar.UserInfo.LoadUserAccessFull();

            string sWhereNodes;
            // On PostgreSQL with function access and a node list that does not contain "0", the
            // allowed subtree is expanded on the server by nodetree2. Single quotes are doubled so
            // the list stays inside its SQL string literal.
            if (MainVar.UserInfo.UseFunc && Config.Instance.DB_TYPE == "PG" && !string.IsNullOrEmpty(MainVar.UserInfo.UzelList) && !MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
            {                
                sWhereNodes = string.Format(" AND idNode in (select nodetree2('{0}',0)) ", MainVar.UserInfo.UzelList.Replace("'", "''"));
            }
            else
            {
                // A full list of "0" means no node restriction, so no idNode filter is added.
                sWhereNodes = MainVar.UserInfo.UzelFullListStr == "0" ? "" : string.Format(" AND idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
            }

            DataSet ds = new DataSet();
            // 1=2 is a false seed that each enabled OR clause extends; with every flag off, no
            // rows match. Brackets {5} and {6} wrap the whole OR chain so that the node AND
            // applies to all of it. Example, with only showCalcData and node list 5: WHERE (1=2 OR
            // typedenom in ('CDDIR', 'CALCDATA')) AND idNode in (5).
            string sqlConfig = string.Format("SELECT * FROM t_conftree WHERE {5}1=2{0}{1}{2}{3}{6}{4}",
                showCalcGroups ? " OR ((typedenom='CDDIR' AND parentref <> 0) OR typedenom='CDDIRGROUP' OR typedenom='CALCDATA')" : string.Empty,
                showTariffs ? " OR typedenom in ('CDDIR', 'TARIFF')" : string.Empty,
                showManUnbal ? " OR typedenom in ('CDDIR', 'MANUNBAL')" : string.Empty,
                showCalcData ? " OR typedenom in ('CDDIR', 'CALCDATA')" : string.Empty,
                sWhereNodes,
                string.IsNullOrEmpty(sWhereNodes)?string.Empty:"(",
                string.IsNullOrEmpty(sWhereNodes) ? string.Empty : ")");

            // On a failed query nothing is loaded.
            if (!dm.ExecQry(ds, "tblCalcData", sqlConfig))
                return;
            // A null parent makes the rows with parentref 0 the top-level nodes of the view.
            LoadTreeFromPoint(tv, cm, ds, null, il, dm, sort);
        }

        /// <summary>
        /// Загрузка дерева из указанной точки.
        /// </summary>
        /// <param name="tv">Обект TreeView</param>
        /// <param name="cm">Выпадающее контекстное меню</param>
        /// <param name="ds">Набор данных из базы</param>
        /// <param name="parentNode">Узел. Обычно "Конфигурация объекта"</param>
        /// <param name="il">Стандартный набор иконок</param>
        /// <param name="dm">Data Manager</param>
        public static void LoadTreeFromPoint(TreeView tv, ContextMenuStrip cm, DataSet ds, TreeNode parentNode, ImageList il, DM dm, TreeSortOrder sort)
        {
            // A node's Name holds its idnode, and that value is the parentref of its children;
            // null maps to 0 for the root level.
            int parentRef = parentNode == null ? 0 : System.Convert.ToInt32(parentNode.Name);
            string sortStr = string.Empty;
            switch (sort)
            {
                case TreeSortOrder.Number:
                    sortStr = "sortnum, objref";
                    break;
                case TreeSortOrder.Alphabet:
                    sortStr = "nodename, objref";
                    break;
            }
            // Rows are sorted by typedenom first and then by the chosen order, with objref as the
            // tie-breaker.
            IEnumerable<DataRow> childRows = ds.Tables["tblCalcData"].Select("parentref = " + parentRef, "typedenom, " + sortStr);
            // Directory rows are moved ahead of all other rows. Where keeps the input order, so
            // each group stays in the order of the sort above.
            childRows = childRows.Where(r => fl(r)).Concat(childRows.Where(r => !fl(r)));
            foreach (DataRow dr in childRows)
            {
                CalcDataTreeNode pn = new CalcDataTreeNode();
                pn.ContextMenuStrip = cm;
                // A row with an objref is a leaf. It keeps the object id both as a string in Tag
                // and as an int in IdReal.
                if (dr["objref"] != DBNull.Value && dr["objref"] != null)
                {
                    pn.Text = dr["nodename"].ToString();
                    pn.Name = dr["idnode"].ToString();
                    pn.Tag = dr["objref"].ToString();
                    pn.IdReal = System.Convert.ToInt32(dr["objref"].ToString());
                    pn.TypeDenom = dr["typedenom"].ToString();
                    pn.ContextMenuStrip = cm;
                    pn.IsDir = false;
                    pn.ReadOnlyForUser = false;
                    (parentNode == null ? tv.Nodes : parentNode.Nodes).Add(pn);
                }
                else if (dr["objref"] == DBNull.Value || dr["objref"] == null)
                {
                    // A row without an objref is a directory.
                    pn.Text = dr["nodename"].ToString();
                    pn.Name = dr["idnode"].ToString();
                    pn.TypeDenom = dr["typedenom"].ToString();                    
                    pn.IsDir = true;
                    // Read-only unless the user's down-list is "0" (no limit) or contains this
                    // idnode.
                    pn.ReadOnlyForUser = MainVar.UserInfo.UzelDownListStr != "0" && !MainVar.UserInfo.UzelDownListArr.Contains(dr["idnode"].ToString());
                    (parentNode == null ? tv.Nodes : parentNode.Nodes).Add(pn);
                    // Only directories are recursed into, depth first, so rows whose parent is a
                    // leaf are never shown.
                    LoadTreeFromPoint(tv, cm, ds, pn, il, dm, sort);
                }
                // Высталение иконки
                pn.ImageIndex = pn.SelectedImageIndex = il.Images.IndexOfKey(dr["typedenom"].ToString());
            }                       
        }

        /// <summary>
        /// Поиск узела дерева по id
        /// </summary>
        /// <param name="rootNode">Начальный элемент</param>
        /// <param name="nodeId">Идентификатор</param>        
        public static CalcDataTreeNode FindNode(object rootNode, int nodeId)
        {            
            //Если мы нашли элемент с идентификатором - возвращаем его              
            if (rootNode is CalcDataTreeNode && ((CalcDataTreeNode)rootNode).Name == nodeId.ToString())
                return (CalcDataTreeNode)rootNode;

            //Если у элемента нет подчиненных возвращаем null - говоря, что здесь и искать не чего
            if ((rootNode is CalcDataTreeNode ? ((CalcDataTreeNode)rootNode).Nodes : ((TreeView)rootNode).Nodes).Count == 0)
                return null;
            // The root may be the TreeView itself, whose name is never matched, or a node.
            // Children are searched depth first, and the first match in pre-order is returned.
            foreach (var node in rootNode is CalcDataTreeNode ? ((CalcDataTreeNode)rootNode).Nodes : ((TreeView)rootNode).Nodes)
            {
                //Если нет - выполняем поиск вглубь
                CalcDataTreeNode curTreeNode = FindNode((CalcDataTreeNode)node, nodeId);
                //Если нашли возвращаем
                if (curTreeNode != null)                
                    return curTreeNode;
            }

            // Null when neither this node nor any node below it matches.
            return null;
        }

        /// <summary>
        /// Добавление нового узла дерева
        /// </summary>
        /// <param name="node">Новый узел</param>
        /// <param name="parentNode">Узел куда необходимо внести изменения</param>
        public static void AddNode(TreeView tv, ContextMenuStrip cm, ImageList il, CalcDataTreeNode node, CalcDataTreeNode parentNode)
        {
            // The icon is chosen by IsDir alone. The node is appended at the end, outside the sort
            // order used at load time.
            node.ImageIndex = node.SelectedImageIndex = node.IsDir ? il.Images.IndexOfKey("CDDIR") : il.Images.IndexOfKey("CALCDATA");
            node.ContextMenuStrip = cm;
            parentNode.Nodes.Add(node);
        }

        //показ директорий в первую очередь
        internal static bool fl(DataRow r)
        {
            // True for the directory types CDDIR and CDDIRGROUP, which LoadTreeFromPoint lists
            // first.
            return new string[] { "CDDIR", "CDDIRGROUP" }.Contains(r["typedenom"].ToString());
        }

    }
}
