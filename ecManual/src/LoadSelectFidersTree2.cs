/*
 * Builds a WinForms tree of configuration nodes from database rows, and reads or sets which nodes
 * are checked or selected. LoadTree turns LoadTreeParams flags and the current user's node
 * restrictions into one SQL text. It fetches a DataSet through TreeData or through param.dm, then
 * loadTreeFromPoint walks the rows by parentref and turns each one into a ConfTreeNode through
 * addNode. It can rebuild the whole tree or replace one existing branch in place, and it can prune
 * empty nodes afterwards. The remaining methods walk the finished tree, or call database
 * functions, to return comma-separated id lists. MainVar.UseSpeedTree picks between the two query
 * and pruning strategies throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MWControls;

namespace ARM
{
    //Загрузка дерева фидер/точка учета
    public static class LoadSelectFidersTree2
    {
        #region Открытые методы
        /// <summary>
        /// The tree is cleared, or one branch is rebuilt, before the query runs. The query text and
        /// its format arguments are built next, then the rows are loaded, and finally the found
        /// node is reselected and empty nodes may be pruned. ConfTree is used without a null check
        /// when the tree is cleared, so param.treeView must be set for a full rebuild.
        /// </summary>
        public static void LoadTree(LoadTreeParams param)
        {
            MWControls.MWTreeView ConfTree = param.treeView;
            // Storing the params on the hosting TreeControl lets later calls such as
            // GetSelectedFiders read tree.Param and reuse dm, useLink and the reload flags.
            if (ConfTree != null && ConfTree.Parent is TreeControl)
            {
                (ConfTree.Parent as TreeControl).Param = param;
            }
            var sql = "";
            
            // A full rebuild happens when no findNode is given, when findNode is "-1", or when a
            // refresh, filter or sort change is requested. Otherwise the current nodes stay and
            // only the branch of findNode is replaced further down.
            if(string.IsNullOrEmpty(param.findNode) || param.fullRefresh || !string.IsNullOrEmpty(param.filterNodes) || param.findNode=="-1"||param.sortChanged)
            {
                ConfTree.Nodes.Clear();
                ConfTree.ImageList = param.ilTree;
                if (param.multiSelect) ConfTree.AfterCheck += StateChecker.ConfTree_AfterCheck;
            }

            // The speed query comes from TreeSql and takes several positional format arguments,
            // filled in order below. The plain query reads v_Conf_Tree and has a single {0} slot,
            // which receives the node restriction string.
            if (MainVar.UseSpeedTree)
            {
                sql = TreeSql.ConfTreeLoadSql;
            }
            else
            {
                // With useBillingNum the query joins the BILLING_SERIAL parameter by idfiders and
                // exposes serial2, which falls back to serial cast to text. addNode reads Serial2
                // only in this mode.
                sql = param.useBillingNum
                    ? @"select idnode, typedenom, nodename, objref, parentref, sortnum, etype, idtype, typename, parenttype,  
nametypeschet, schetmode, del,idfiders, serial, coalesce(val, cast(serial as varchar(20))) as serial2 
from v_Conf_Tree t left join (select idfiders, val from t_schetparam p inner join t_schet s on p.idschet = s.idschet
where paramname = 'BILLING_SERIAL') b on (t.objref = b.idfiders) where 1=1 {0} "
                    : "select t.* from v_Conf_Tree t where 1=1 {0} ";
            }


            
            // These type and mode filters go only into the plain query. addNode repeats most of
            // them row by row, so they also take effect on rows returned in speed mode.
            if (!MainVar.UseSpeedTree)
            {
                if (!param.useLink)
                {
                    sql += " and t.TypeDenom != 'LINK'";
                }
                if (!param.showMeters)
                {
                    sql += " and t.TypeDenom != 'METER'";
                }

                // CALCDATA, CDDIR, CDDIRGROUP and TARIFF rows are hidden unless calc data or
                // tariffs are wanted. With onlyTarif set, only CALCDATA is hidden, through the
                // next check.
                if (!param.useCalcData && !param.onlyTarif)
                {
                    sql += " and t.TypeDenom != 'CALCDATA'  AND t.TypeDenom!='CDDIR' AND t.TypeDenom!='CDDIRGROUP' AND t.TypeDenom != 'TARIFF' ";
                }

                if (param.onlyTarif)
                {
                    sql += " and t.TypeDenom != 'CALCDATA' ";
                }
                if (!param.useDel)
                {
                    sql += " and del = 0";
                }
                if (!string.IsNullOrEmpty(param.schetMode))
                {
                    // schetMode is inserted as a ready comma list, and 0 is always kept. For
                    // example, "1,2" gives "SchetMode in (0,1,2)".
                    sql += " and SchetMode in (0," + param.schetMode + ")";
                }
                // eType 0 means no voltage restriction. eType 3, for example, adds "eType in
                // (0,3)".
                if (param.eType != 0) sql += " and eType in (0," + param.eType + ")";
            }
            // Only FIDER and CALCDATA rows are limited to the objRef values in sqlFiders; rows of
            // every other type pass. When eType is above 1, those rows must also match etype.
            if (param.sqlFiders != "")
            {
                sql += " and ((t.TypeDenom != 'FIDER' AND t.TypeDenom != 'CALCDATA') or " +
                       "((t.TypeDenom = 'FIDER' OR t.TypeDenom = 'CALCDATA')" + (param.eType > 1 ? string.Format(" and t.etype={0}", param.eType) : "") +
                       " and objRef in (" +
                       param.sqlFiders + ")))";
            }
            // Without nodeDenom, FIDER, CALCDATA and TARIFF rows whose objRef is listed are
            // excluded. With nodeDenom, the list is instead read as idnode values of that node
            // type.
            if (param.fidersToIgnore != "")
            {
                sql += string.IsNullOrEmpty(param.nodeDenom)
                    ? " and ((t.TypeDenom != 'FIDER' AND t.TypeDenom != 'CALCDATA' AND t.TypeDenom != 'TARIFF') " +
                       "or ((t.TypeDenom = 'FIDER' OR t.TypeDenom = 'CALCDATA' OR t.TypeDenom = 'TARIFF') " +
                       (param.eType > 1 ? string.Format("and t.etype={0}", param.eType) : "") +
                       " and objRef not in (" + param.fidersToIgnore + ")))"
                    : string.Format(" AND ((t.typedenom = '{0}' AND idnode not in ({1})) OR t.typedenom <> '{0}')", sqlLiteral(param.nodeDenom), param.fidersToIgnore);
            }
            if (param.showFiders == false)
            {
                sql += " and t.TypeDenom != 'FIDER' AND t.TypeDenom != 'CALCDATA' AND t.TypeDenom != 'TARIFF'";
            }

            // fdrs holds the node restrictions. It fills {0} of the plain query, or the third
            // format argument of the speed query.
            var fdrs = string.Empty;
            // A UzelFullListStr of "0" leaves the user unrestricted. On PG with UseFunc, the
            // server function nodetree2 expands UzelList; otherwise the explicit id list is used.
            if (MainVar.UserInfo.UzelFullListStr != "0")
            {
                if (MainVar.UserInfo.UseFunc && Config.Instance.DB_TYPE == "PG" &&
                    (MainVar.UserInfo.UzelList != "" && MainVar.UserInfo.UzelList != "0"))
                {
                    fdrs = string.Format(" and t.idNode in (select nodetree2('{0}',0)) ",
                                         sqlLiteral(MainVar.UserInfo.UzelList));
                }
                else
                {
                    fdrs = string.Format(" and t.idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
                }
            }
            // The filter wraps the user restriction instead of replacing it. For example,
            // filterNodes "12" with tp 5 gives " and t.idNode in (select nodetree2('12',2)) "
            // followed by the earlier fdrs; any other tp passes 0 as the second argument.
            if (param.fullRefresh || param.tp == 5)
            {
                if (!string.IsNullOrEmpty(param.filterNodes))
                {
                    fdrs = string.Format(" and t.idNode in (select nodetree2('{0}',{1})) {2}", sqlLiteral(param.filterNodes),
                        param.tp == 5 ? 2 : 0,
                        fdrs);
                }
            }

            // это выбор фидеров. Поэтому учитывать возможность видеть ВСЕ уровни напряжений мы не должны.
            if (MainVar.UseSpeedTree && param.eType > 1 && MainVar.cDB_TYPE == "PG")
            {
                // Если версия БД не ниже 4.1.4.1, используем строгую фильтрацию
                if (MainVar.CompareVersion(MainVar.DB_VERS, "4.1.4.1") >= 0)
                {
                    // -- если выбран тип СПОД, меняем фильтр фидера - SubTreeMeterExist не подходит
                    if (param.useCalcData)
                        fdrs += " AND (SubTreeMeterExist(t.idnode," + param.eType +
                                ") OR t.typedenom IN ('CALCDATA','CDDIR','CDDIRGROUP'))";
                    else if (param.onlyTarif)
                        fdrs += " AND (SubTreeMeterExist(t.idnode," + param.eType + ") OR t.typedenom IN ('CDDIR','TARIFF'))";
                    else
                        fdrs += " AND SubTreeMeterExist(t.idnode," + param.eType +
                                ")";
                }
                else // Иначе используем старую слабую фильтрацию
                {
                    fdrs += " AND t.eType in (0," + param.eType + ")";
                }
            }

            if (MainVar.UseSpeedTree)
            {
                // Arguments in order: the start condition (parentref=0 for a full load, or
                // idnode=findNode for a branch); the depth (StartTreeLevelCount first, then 100
                // when reading all subnodes or filtering, else NextTreeLevelCount+1); fdrs; the
                // billing serial column and its join; and the two backlight fragments from
                // LoadConfTree2.
                sql = string.Format(sql, string.IsNullOrEmpty(param.findNode) || !string.IsNullOrEmpty(param.filterNodes) || param.findNode == "-1"
                    ? "parentref=0"
                    : "idnode=" + param.findNode,
                    string.IsNullOrEmpty(param.findNode) ? TreeSql.StartTreeLevelCount : (param.readAllSubNodes || !string.IsNullOrEmpty(param.filterNodes) ? 100 : TreeSql.NextTreeLevelCount + 1),
                    fdrs,
                    param.useBillingNum? "COALESCE(sp.val,'') as serial2," : "",
                    param.useBillingNum ? "LEFT JOIN t_schetparam sp on sp.idschet = ser.idschet and sp.paramname = 'BILLING_SERIAL'" : "",
                    LoadConfTree2.backLightField, LoadConfTree2.backLightCond);
            }
            else
            {
                sql = string.Format(sql, fdrs);
            }

            DataSet ds;
            // Filtered loads go through param.dm even in speed mode. If either path returns no
            // data, LoadTree stops and leaves the tree cleared or unchanged, with no error raised.
            if (MainVar.UseSpeedTree && (string.IsNullOrEmpty(param.filterNodes)))
            {
                ds = TreeData.GetDataSet(TreeControl.eTreeType.FiderSelect, sql, param);
                if (ds == null) return;
            }
            else
            {
                ds = new DataSet();
                if (param.dm == null || !param.dm.ExecQry(ds, "v_Conf_Tree", sql))
                    return;
            }
            // doSelect records that an existing node was found and replaced. Pruning later uses it
            // to touch only that branch.
            bool doSelect = false;
            try
            {
                TreeNode inNode = null;
                var inIndex = -1;
                // For a partial reload, the node named findNode is looked up at every depth.
                // Without readAllSubNodes the node itself is removed, and its parent and index are
                // kept so the reloaded copy returns to the same position. With readAllSubNodes the
                // node stays, its children are cleared and new rows go in at index 0. A node at
                // root level leaves inNode null, and the index then applies to ConfTree.Nodes.
                if (!string.IsNullOrEmpty(param.findNode))
                {
                    if (ConfTree.Nodes.Count > 0)
                    {
                        TreeNode[] nodes = ConfTree.Nodes.Find(param.findNode, true);
                        if (nodes.Length > 0)
                        {
                            ConfTree.SelectedNode = nodes[0];
                            if (!param.readAllSubNodes)
                            {
                                inNode = ConfTree.SelectedNode.Parent;
                                inIndex = ConfTree.SelectedNode.Index;
                                ConfTree.SelectedNode.Remove();
                            }
                            else
                            {
                                inNode = ConfTree.SelectedNode;
                                inIndex = 0;
                                ConfTree.SelectedNode.Nodes.Clear();
                            }
                            doSelect = true;
                        }
                    }
                }

                // Any exception raised while building nodes, for example by int.Parse in addNode,
                // is swallowed here. The nodes added so far remain in the tree.
                loadTreeFromPoint(ConfTree, ds, inNode, inIndex, param);
            }
            catch
            {
            }
            // The reloaded node is a new object, so it is found again by name before it is
            // selected, scrolled into view and expanded.
            if (!string.IsNullOrEmpty(param.findNode) && !param.readAllSubNodes)
            {
                TreeNode[] nodes = ConfTree.Nodes.Find(param.findNode, true);
                if (nodes.Length > 0)
                {
                    ConfTree.SelectedNode = nodes[0];
                    nodes[0].EnsureVisible();
                    if (ConfTree.SelectedNode != null) ConfTree.SelectedNode.Expand();
                }
            }

            // после раскрытия узла - если сортировка изменилась, то нет смысла удалять пустые узлы, загружать нечего
            if (param.delEmpty && !param.sortChanged)
            {
                // After a speed-mode branch reload, only the children of the selected node are
                // pruned. Every other case prunes from the root of the tree.
                if (doSelect && MainVar.UseSpeedTree)
                {
                    if (ConfTree.SelectedNode != null && ConfTree.SelectedNode is ConfTreeNode)
                        DeleteEmptyNode((ConfTreeNode) ConfTree.SelectedNode, param.showMeters, param.nodeDenom);
                }
                else
                {
                    DeleteEmptyNodes(ConfTree, param.showMeters, param.nodeDenom);
                }
            }
        }
        #endregion

        #region Внутренние методы
        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal; "a'b" becomes
        /// "a''b". Null stays null.
        /// </summary>
        private static string sqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Depth-first recursion over rows whose parentref equals the parent's Name, with 0 for the
        /// root. Only the first level uses parentIndex; deeper levels pass -1 and append.
        /// </summary>
        private static void loadTreeFromPoint(TreeView ConfTree, DataSet ds, TreeNode parentNode, int parentIndex,
            LoadTreeParams param)
        {
            var idNode = parentNode != null ? Convert.ToInt32(parentNode.Name) : 0;
            var strOrder = string.Empty;
            // A sort value other than these two leaves strOrder empty, so DataTable.Select returns
            // rows in table order.
            switch (param.sort)
            {
                case TreeSortOrder.Alphabet:
                    strOrder = "nodename, objref";
                    break;
                case TreeSortOrder.Number:
                   strOrder = "sortnum, objref, nodename";
                    break;
            }


            // The cast requires parentNode to be null or a ConfTreeNode.
            var parentTypeDenom = ((ConfTreeNode)parentNode)?.TypeDenom;
            IEnumerable<DataRow> rows = ds.Tables["v_Conf_Tree"].Select("parentref = " + idNode, strOrder);
            // Under CDDIR or CDDIRGROUP parents, directory rows come first; at the root they come
            // last. Each group keeps the order given by strOrder.
            if (parentTypeDenom == "CDDIR" || parentTypeDenom == "CDDIRGROUP")
            {
                rows = rows.Where(r => fp(r)).Concat(rows.Where(r => !fp(r)));
            }
            else if (idNode == 0)
                rows = rows.Where(r => !fp(r)).Concat(rows.Where(r => fp(r)));
            // When addNode rejects a row it returns null, and that row's whole subtree is skipped.
            foreach (var row in rows)
            {
                var n = addNode(ConfTree, row, parentNode, parentIndex, param);
                if (n != null)
                    loadTreeFromPoint(ConfTree, ds, n, -1, param);
            }
        }

        /// <summary>
        /// Returns true for CDDIR and CDDIRGROUP rows; loadTreeFromPoint uses it to move directory
        /// rows ahead of or behind the others.
        /// </summary>
        internal static bool fp(DataRow r)
        {
            return (new[] { "CDDIR", "CDDIRGROUP" }).Contains(r["typedenom"].ToString());
        }
        private static TreeNode addNode(TreeView ConfTree, DataRow row, TreeNode parentNode, int parentIndex, LoadTreeParams param)
        {
            // Columns 0, 1 and 2 are read by position as idnode, typedenom and nodename, the order
            // used by the billing query; the t.* query relies on the view having the same column
            // order.
            string typeDenom = row[1].ToString();
            // если задан параметр onlyTarif (указанный узел содержит тарифы), то добавляем только тарифы для расчета БДЭ
            if (param.onlyTarif && typeDenom != "TARIFF" && typeDenom != "CDDIR" && typeDenom != "CDDIRGROUP")
                return null;
            if (!param.useCalcData)
            {
                if (typeDenom == "CALCDATA" || typeDenom == "CDDIR" || typeDenom == "CDDIRGROUP")
                    return null;
            }
            if (param.showMeters==false && typeDenom == "METER")
                return null;
            if (param.useLink == false && typeDenom == "LINK")
                return null;
            // useUnbalanceOnly drops CALCDATA and TARIFF rows, and the schetMode "0" checks in the
            // else branch are then skipped.
            if (param.useUnbalanceOnly)
            {
                if (typeDenom == "CALCDATA" || typeDenom == "TARIFF")
                {
                    return null;
                }
            }
            else
            {
                // пришлось добавить и для узлов
                if (param.onlyTarif && param.showMeters == false && param.schetMode == "0" && typeDenom != "TARIFF" && typeDenom != "CDDIR" && typeDenom != "CDDIRGROUP")
                    return null;
                // With meters hidden and schetMode "0", calc-data mode keeps only CALCDATA, CDDIR,
                // CDDIRGROUP and TARIFF rows.
                if (param.useCalcData && param.showMeters == false && param.schetMode == "0" && typeDenom != "CALCDATA" && typeDenom != "CDDIR" && typeDenom != "CDDIRGROUP" && typeDenom != "TARIFF")
                    return null;
            }
            bool isDel = false;
            if (typeDenom == "METER")
            {
                // Only METER rows read Del, so isDel stays false for every other type and only
                // meters can get a deleted image.
                isDel = row["Del"].ToString() == "1";
                if ((param.useDel == false) && (isDel == true))
                    return null;

                // The match is exact per item. schetMode "1,3" keeps a meter whose SchetMode is
                // "3" and drops one with "2"; an item written as " 3", with a space, would not
                // match.
                if(!string.IsNullOrEmpty(param.schetMode) && param.schetMode!="0")
                {
                    var sm = row["SchetMode"].ToString();
                    var modes = param.schetMode.Split(',');
                    var fnd = false;
                    foreach (var t in modes)
                    {
                        fnd = t == sm;
                        if (fnd) break;
                    }
                    if(!fnd)
                        return null;
                }
            }
            string nodeName = row[2].ToString();
            var typeName = row["TypeName"].ToString();
            var serial = row["Serial"].ToString();
            var serial2 = param.useBillingNum ? row["Serial2"].ToString() : serial;

            // useSerial without billing appends the serial, for example "Name (12345)". An empty
            // serial shows the cSerialNotPresent resource text.
            if (typeDenom == "FIDER" || typeDenom == "LINK")
            {
                if (param.useSerial && !param.useBillingNum) nodeName += string.Format(" ({0})", string.IsNullOrEmpty(serial) ? Properties.CommonResource.cSerialNotPresent : serial);
            }
            if (typeDenom == "FIDER" || typeDenom == "LINK")
            {
                 // In billing mode, serial2 is appended instead and the plain serial suffix above
                 // is skipped.
                 if (param.useBillingNum) nodeName += string.Format(" ({0})", string.IsNullOrEmpty(serial2) ? Properties.CommonResource.cSerialNotPresent : serial2);
            }
            int real;
            // A non-numeric objRef gives IdReal 0. eType and idType use int.Parse, which throws on
            // non-numeric text, and LoadTree's catch then ends the load.
            int.TryParse(row["objRef"].ToString(), out real);
            var eType = int.Parse(row["eType"].ToString());
            var idType = int.Parse(row["idType"].ToString());
            int numImage = GetNumImage(typeDenom, row["NameTypeSchet"].ToString(), isDel, param.ilTree);
            var n = new ConfTreeNode
            {
                Name = row[0].ToString(),
                Text = nodeName,
                TypeDenom = typeDenom,
                IdReal = real,
                TypeName = typeName,
                IDType = idType,
                IsDel = isDel,
                EType = eType,
                ImageIndex = numImage,
                SelectedImageIndex = numImage
            };
            // If the parent already holds a node with this Name, the new node is not inserted but
            // is still returned to the caller.
            if (parentNode != null)
            {
                var nodes = parentNode.Nodes.Find(n.Name, false);
                if (nodes.Length == 0)
                {
                    if (parentIndex >= 0)
                        parentNode.Nodes.Insert(parentIndex, n);
                    else
                        parentNode.Nodes.Add(n);
                }
            }
            else
            {
                // Root-level inserts are not checked for duplicate names.
                if (parentNode == null && parentIndex >= 0)
                    ConfTree.Nodes.Insert(parentIndex, n);
                else
                    ConfTree.Nodes.Add(n);
            }
            return n;
        }

        /// <summary>
        /// Meters use the image keyed by NameTypeSchet, falling back to "METER". A deleted meter
        /// takes the next index, so the image list must keep each deleted variant right after its
        /// normal image: key at 7 gives 8. Other types key by TypeDenom, falling back to "EMPTY".
        /// Without an image list the result is -1.
        /// </summary>
        private static int GetNumImage(string TypeDenom, string NameTypeSchet, bool isDel, ImageList ilConfTree)
        {
            if (ilConfTree == null)
                return -1;
            int numImg;

            if (TypeDenom == "METER")
            {
                numImg = ilConfTree.Images.IndexOfKey(NameTypeSchet);

                if (numImg == -1)
                    numImg = ilConfTree.Images.IndexOfKey("METER");
                if (isDel)
                    numImg = numImg + 1;

                return numImg;
            }
            numImg = ilConfTree.Images.IndexOfKey(TypeDenom);
            if (numImg == -1)
                numImg = ilConfTree.Images.IndexOfKey("EMPTY");
            return numImg;
        }

        /// <summary>
        /// Works on root nodes. After each Remove, i is decremented so the next sibling, which
        /// moves into slot i, is not skipped. In speed mode any childless root is removed.
        /// Otherwise children are pruned first, so a parent left empty by the recursion is removed
        /// too.
        /// </summary>
        private static void DeleteEmptyNodes(TreeView ConfTree, bool useMeter, string nodeDenom)
        {
            for (int i = 0; i < ConfTree.Nodes.Count; i++)
            {
                TreeNode node = ConfTree.Nodes[i];
                if (MainVar.UseSpeedTree)
                {
                    if (node.Nodes.Count == 0)
                    {
                        node.Remove();
                        i--;
                    }
                }
                else
                {
                    DeleteEmptyNode(node, useMeter, nodeDenom); // рекурсивно обходим всех детей

                    string typeDenom = getTypeDenom(node);
                    //Если узел не имеет детей и он не является Link или Fider, 
                    //то он удаляется из дерева
                    if (node.Nodes.Count == 0)
                    {
                        // Without meters, a childless node is removed unless it is LINK or FIDER.
                        // With meters it is removed unless it is METER, so a childless FIDER goes.
                        // CALCDATA, TARIFF, MANUNBAL and the nodeDenom type are always kept.
                        if ((((typeDenom != "LINK") && (typeDenom != "FIDER") && (!useMeter)) ||
                             ((typeDenom != "METER") && (useMeter))))
                        {
                            if ((typeDenom != "CALCDATA") && (typeDenom != "TARIFF") && (typeDenom != "MANUNBAL"))
                            {
                                if (string.IsNullOrEmpty(nodeDenom) || typeDenom != nodeDenom)
                                {
                                    node.Remove();
                                    i -= 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the same pruning to the children of one node. In speed mode it does not recurse:
        /// it removes only childless FIDER or LINK nodes when meters are shown, and childless CDDIR
        /// nodes in every case.
        /// </summary>
        private static void DeleteEmptyNode(TreeNode Node, bool useMeter, string nodeDenom)
        {
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                TreeNode node = Node.Nodes[i];
                if (MainVar.UseSpeedTree)
                {
                    string typeDenom = getTypeDenom(node);
                    if (node.Nodes.Count == 0 && ((typeDenom == "FIDER" && useMeter ||
                                                  typeDenom == "LINK" && useMeter || typeDenom == "CDDIR")))
                    {
                        if (string.IsNullOrEmpty(nodeDenom) || typeDenom != nodeDenom)
                        {
                            node.Remove();
                            i--;
                        }
                    }
                }
                else
                {
                    DeleteEmptyNode(node, useMeter, nodeDenom); // рекурсивно обходим всех детей

                    string typeDenom = getTypeDenom(node);
                    //Если узел не имеет детей и он не является Link или Fider, 
                    //то он удаляется из дерева
                    if (node.Nodes.Count == 0)
                    {
                        if ((((typeDenom != "LINK") && (typeDenom != "FIDER") && (!useMeter)) ||
                             ((typeDenom != "METER") && (useMeter))))
                        {
                            if ((typeDenom != "CALCDATA") && (typeDenom != "TARIFF") && (typeDenom != "MANUNBAL"))
                            {
                                if (string.IsNullOrEmpty(nodeDenom) || typeDenom != nodeDenom)
                                {
                                    node.Remove();
                                    i -= 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns IdReal of checked FIDER, CALCDATA, LINK or TARIFF nodes as a comma list, for
        /// example "5,9", or "" if none. Other nodes are searched below whatever their own check
        /// state, but the children of these four types are not.
        /// </summary>
        public static string GetCheckedFiders(TreeView ConfTree)
        {
            var res = "";
            var delim = "";
            foreach (TreeNode n in ConfTree.Nodes)
            {
                if (isFiderDenom(n))
                {
                    if (n.Checked)
                    {
                        res += delim + getIdReal(n);
                        delim = ",";
                    }
                }
                else
                {
                    var nodeFiders = CheckedFiders(n);
                    if (nodeFiders != "")
                    {
                        res += delim + nodeFiders;
                        delim = ",";
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Same walk as GetCheckedFiders, over the nodes of a TreeControl.
        /// </summary>
        public static string GetCheckedFiders1(TreeControl ConfTree)
        {
            var res = "";
            var delim = "";
            foreach (TreeNode n in ConfTree.Nodes)
            {
                if (isFiderDenom(n))
                {
                    if (n.Checked)
                    {
                        res += delim + getIdReal(n);
                        delim = ",";
                    }
                }
                else
                {
                    var nodeFiders = CheckedFiders(n);
                    if (nodeFiders != "")
                    {
                        res += delim + nodeFiders;
                        delim = ",";
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Recursive part of the checked-id walks. Skipping empty child results keeps stray commas
        /// out of the list.
        /// </summary>
        private static string CheckedFiders(TreeNode Node)
        {
            string res = "";
            string delim = "";
            foreach (TreeNode n in Node.Nodes)
            {
                if (isFiderDenom(n))
                {
                    if (n.Checked)
                    {
                        res += delim + getIdReal(n);
                        delim = ",";
                    }
                }
                else
                {
                    var nodeFiders = CheckedFiders(n);
                    if (nodeFiders != "")
                    {
                        res += delim + nodeFiders;
                        delim = ",";
                    }
                }
            }

            return res;
        }
        /// <summary>
        /// Empty items are skipped, so "3,,7" gives [3,7]. A non-numeric item makes int.Parse
        /// throw. The values are stored as boxed ints so that Contains matches getIdReal results.
        /// </summary>
        public static void SetCheckedFiders(TreeView ConfTree, string Fiders)
        {
            var tmpConf = new ArrayList();
            foreach (string s in Fiders.Split(new[] { "," }, StringSplitOptions.None))
            {
                if (s != "")
                    tmpConf.Add(int.Parse(s));
            }
            SetCheckedFiders(ConfTree, tmpConf);
        }

        /// <summary>
        /// Checks matching FIDER, CALCDATA, LINK or TARIFF nodes at root level and expands each
        /// one, clearing the selection again afterwards. Other nodes go to CheckFiders, and no
        /// nodes are unchecked.
        /// </summary>
        public static void SetCheckedFiders(TreeView ConfTree, ArrayList Fiders)
        {
            foreach (TreeNode n in ConfTree.Nodes)
            {
                if (isFiderDenom(n))
                {
                    if (Fiders.Contains(getIdReal(n)))
                    {
                        n.Checked = true;
                        ConfTree.SelectedNode = n;
                        n.Expand();
                        ConfTree.SelectedNode = null;
                    }
                }
                else
                {
                    CheckFiders(n, Fiders);
                }
            }
        }

        /// <summary>
        /// A node detached from any TreeView is still checked here, but it is not expanded.
        /// </summary>
        private static void CheckFiders(TreeNode Node, ArrayList Fiders)
        {
            foreach (TreeNode n in Node.Nodes)
            {
                if (isFiderDenom(n))
                {
                    if (Fiders.Contains(getIdReal(n)))
                    {
                        n.Checked = true;
                        TreeView ConfTree = n.TreeView;
                        if (ConfTree != null)
                        {
                            ConfTree.SelectedNode = n;
                            n.Expand();
                            ConfTree.SelectedNode = null;
                        }
                    }
                }
                else
                {
                    CheckFiders(n, Fiders);
                }
            }
        }
        /// <summary>
        /// Only ConfTreeNode and ViewTreeNode carry a TypeDenom. Any other node gives "", which
        /// GetFiderList treats as an empty result.
        /// </summary>
        private static string getTypeDenom(TreeNode n)
        {
            if (n is ConfTreeNode)
            {
                return ((ConfTreeNode)n).TypeDenom;
            }
            if (n is ViewTreeNode)
            {
                return ((ViewTreeNode)n).TypeDenom;
            }
            return "";
        }
        /// <summary>
        /// These four types count as leaf ids in every checked, selected and list walk in this
        /// class.
        /// </summary>
        private static bool isFiderDenom(TreeNode n)
        {
            var t = getTypeDenom(n);
            return (t == "FIDER" || t == "CALCDATA" || t == "LINK" || t == "TARIFF");
        }

        /// <summary>
        /// Gives -1 for node types without IdReal.
        /// </summary>
        private static int getIdReal(TreeNode n)
        {
            if (n is ConfTreeNode)
            {
                return ((ConfTreeNode)n).IdReal;
            }
            if (n is ViewTreeNode)
            {
                return ((ViewTreeNode)n).IdReal;
            }
            return -1;
        }
        /// <summary>
        /// A node of one of the four leaf types returns its own IdReal. A MANUNBAL node with dm
        /// reads the ids of its formula members, and a query failure gives "". Any other node
        /// collects ids from its children; dm is not passed down the recursion, so nested MANUNBAL
        /// nodes are walked through their children.
        /// </summary>
        public static string GetFiderList(TreeNode CurNode, DM dm = null)
        {
            if (CurNode == null)
                return "";
            var typeDenom = getTypeDenom(CurNode);
            if (typeDenom == "")
                return "";
            if (isFiderDenom(CurNode))
            {
                return getIdReal(CurNode).ToString();
            }
            if (typeDenom == "MANUNBAL" && dm != null)
            {
                // небаланс - добираем фидера из формулы
                try
                {
                    return dm.GetStrObjectList("select idfiders from t_formula_member where idformula in (select idformula from t_fiders where idfiders={0}) and idmission=1",
                                          getIdReal(CurNode));
                }
                catch
                {
                    return "";
                }
            }
                string res = "";
                string delim = "";
                foreach (TreeNode n in CurNode.Nodes)
                {
                    if (isFiderDenom(n))
                    {
                        res += delim + getIdReal(n);
                        delim = ",";
                    }
                    else
                    {
                        var nodeFiders = GetFiderList(n);
                        if (nodeFiders != "")
                        {
                            res += delim + nodeFiders;
                            delim = ",";
                        }
                    }
                }
                return res;
        }

        /// <summary>
        /// получение списка выбранных фидеров 
        /// </summary>
        /// <returns></returns>
        public static string GetSelectedFiders(TreeControl tree, bool readAll = false)
        {
            // Selected node ids are joined with a comma only between non-empty parts. A null
            // single selection outside speed mode yields "" through GetFiderList.
            var sFidsId = "";
            if (tree.UseMultiSelect)
                foreach (MWTreeNodeWrapper nodeKey in tree.SelNodes.Values)
                {
                    var nd = nodeKey.Node;

                    string fidersNode;

                    // In speed mode the tree may be only partly loaded. readAll first loads the
                    // whole subtree, with readAllSubNodes turned on just for that call, and then
                    // walks it. Otherwise the database function gives the node's ids, filtered by
                    // user rights.
                    if (MainVar.UseSpeedTree && nd != null && !tree.OnFilterMode)
                    {
                        if (readAll)
                        {
                            tree.Param.doSelectNode = true;
                            tree.Param.readAllSubNodes = true;
                            tree.LoadTree(nd.Name, nd.Name == "0",null);
                            tree.Param.readAllSubNodes = false;
                            fidersNode = GetFiderList(nd, tree.Param.dm);
                        }
                        else
                        {
                            fidersNode = getNodeAllowedFiders(nd.Name, tree.TreeDM);
                        }
                    }
                    else
                    {
                        fidersNode = GetFiderList(nd, tree.Param.dm);
                    }

                    sFidsId += (sFidsId.Length > 0 && fidersNode.Length > 0 ? "," : "") + fidersNode;
                }
            else
            {
                var nd = tree.SelectedNode;

                string fidersNode;

                if (MainVar.UseSpeedTree && nd != null && !tree.OnFilterMode)
                {
                    if (readAll)
                    {
                        tree.Param.doSelectNode = true;

                        tree.Param.readAllSubNodes = true;
                        tree.LoadTree(nd.Name, nd.Name == "0",null);
                        tree.Param.readAllSubNodes = false;
                        fidersNode = GetFiderList(nd,tree.Param.dm);
                    }
                    else
                    {
                        fidersNode = getNodeAllowedFiders(nd.Name, tree.TreeDM);
                    }

                }
                else
                {
                    fidersNode = GetFiderList(nd, tree.Param.dm);
                }
                sFidsId += (sFidsId.Length > 0 && fidersNode.Length > 0 ? "," : "") + fidersNode;
            }

            return sFidsId;
        }

        /// <summary>
        /// Without role checks the full list is returned. An empty allowed list gives "", and a
        /// list containing "0" allows all. Otherwise Intersect keeps the distinct allowed ids in
        /// allowed-list order: allowed "1,2,3" against "3,4,1" gives "1,3".
        /// </summary>
        private static string getNodeAllowedFiders(string idNode, DM dm, string allowedFiders = null)
        {
            var fiders = dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodefidersid(" + idNode + ")");

            if (!MainVar.UserInfo.useEcRole) return fiders;

            if (string.IsNullOrEmpty(allowedFiders))
                allowedFiders = MainVar.UserInfo.getAllowedFiders(dm);

            if (string.IsNullOrEmpty(allowedFiders))
                return string.Empty;

            if (MainVar.FindInList(allowedFiders, "0")) return fiders; // 0 - "все";

            var theAllowedFiders = allowedFiders.Split(',');
            var theFiders = fiders.Split(',');
            var tire = theAllowedFiders.Intersect(theFiders).ToArray();

            fiders = string.Join(",", tire); // итоговый список

            return fiders;
        }
        /// <summary>
        /// Полчучить список выбранных узлов дерева ("эти узлы" - это "двухэтажные" узлы из Dt_config_TreeView)
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        public static string GetSelectedFiderNodes(TreeControl tree)
        {
            // In multi-select, each non-empty part is prefixed with a comma, so the result starts
            // with one, as in ",12,15". A null tree.Param counts as useLink there, while the
            // single-select branch reads tree.Param.useLink directly.
            var sFidsId = "";

            if (tree.UseMultiSelect)
            {
                foreach (MWTreeNodeWrapper nodeKey in tree.SelNodes.Values)
                {
                    var nd = nodeKey.Node;
                    if (nd == null)
                        continue;
                    string fidersNodeAlw = getAllowedFiderNodes(nd.Name, tree.TreeDM, tree.Param == null || tree.Param.useLink, false);
                    sFidsId += !string.IsNullOrEmpty(fidersNodeAlw) ? "," + fidersNodeAlw : "";
                }
            }
            else
            {
                var nd = tree.SelectedNode;
                if (nd != null)
                    sFidsId = getAllowedFiderNodes(nd.Name, tree.TreeDM, tree.Param.useLink, false);
            }
            return sFidsId;
        }
        /// <summary>
        /// FIDER nodes are always read, LINK nodes only with useLink and CALCDATA nodes only with
        /// useCalc, and empty parts are dropped before joining. With role checks, only an allowed
        /// list of exactly "0" means all, and an empty one gives "".
        /// </summary>
        private static string getAllowedFiderNodes(string idNode, DM dm, bool useLink, bool useCalc)
        {
            string fidersNode = dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodenodesid(" + idNode + ", 'FIDER')");
            string linksNode = useLink ? dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodenodesid(" + idNode + ", 'LINK')") : string.Empty;
            string calcNode = useCalc ? dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodenodesid(" + idNode + ", 'CALCDATA')") : string.Empty;
            var nodeFiders = string.Join(",", new[] { fidersNode, linksNode, calcNode }.Where(s => !string.IsNullOrEmpty(s)));


            if (!MainVar.UserInfo.useEcRole) return nodeFiders;

            var allowedFiders = MainVar.UserInfo.getAllowedFiderNodes(dm);

            if (allowedFiders == "0") return nodeFiders; // 0 - "все";

            if (!string.IsNullOrEmpty(allowedFiders))
            {
                var theAllowedFiders = allowedFiders.Split(',');
                var theFiders = nodeFiders.Split(',');
                var tire = theAllowedFiders.Intersect(theFiders).ToArray();
                nodeFiders = string.Join(",", tire); // итоговый список
                return nodeFiders;
            }
            return string.Empty;
        }

        //Возвращает отмеченные узлы

        public static string GetCheckedNodes(TreeView ConfTree)
        {

            // Collects Name of every checked node in pre-order at every depth. Unlike the id
            // walks, it keeps descending below checked nodes.
            string res = string.Empty;
            string delim = string.Empty;
            foreach (TreeNode n in ConfTree.Nodes)
            {
                if (n.Checked)
                {
                    res += delim + n.Name;
                    delim = ",";
                }
                string nodeFiders = CheckedNodes(n);
                if (nodeFiders != string.Empty)
                {
                    res += delim + nodeFiders;
                    delim = ",";
                }
            }
            return res;
        }

        private static string CheckedNodes(TreeNode Node)
        {
            string res = string.Empty;
            string delim = string.Empty;
            // The foreach casts each child to ConfTreeNode, so every descendant must be a
            // ConfTreeNode or the walk throws InvalidCastException.
            foreach (ConfTreeNode n in Node.Nodes)
            {
                if (n.Checked)
                {
                    res += delim + n.Name;
                    delim = ",";
                }
                string nodeFiders = CheckedNodes(n);
                if (nodeFiders != string.Empty)
                {
                    res += delim + nodeFiders;
                    delim = ",";
                }
            }
            return res;
        }

        public static void SetCheckedNodes(TreeView ConfTree, string nodeIds)
        {
            // Items are compared as text with Name; empty items are dropped.
            var ids = nodeIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (TreeNode n in ConfTree.Nodes)
            {
                if (ids.Contains(n.Name))
                {
                    ExpandToParent(n);
                    // The flag is saved and restored rather than reset, so a call made while it is
                    // already set leaves it set.
                    bool p = StateChecker._programChecking;
                    StateChecker._programChecking = true;
                    n.Checked = true;
                    StateChecker._programChecking = p;

                }
                CheckNodes(n, ids);
            }
        }

        private static void CheckNodes(TreeNode node, string[] ids)
        {
            foreach (TreeNode n in node.Nodes)
            {
                if (ids.Contains(n.Name))
                {
                    bool p = StateChecker._programChecking;
                    StateChecker._programChecking = true;


                    n.Checked = true;
                    StateChecker._programChecking = p;
                    // Here the parent chain of the checked node is expanded, which makes it
                    // visible; at root level ExpandToParent starts from the checked node itself.
                    ExpandToParent(node);
                }
                CheckNodes(n, ids);
            }
        }

        /// <summary>
        /// Expands the node and every ancestor up to the root.
        /// </summary>
        private static void ExpandToParent(TreeNode node)
        {
            node.Expand();
            if (node.Parent != null)
                ExpandToParent(node.Parent);
        }

        /// <summary>
        /// Returns Name of SHINA nodes as a comma list, or the node's own Name if it is a SHINA.
        /// The walk does not descend into SHINA nodes.
        /// </summary>
        public static string GetShinasList(TreeNode CurNode)
        {
            if (CurNode == null) return string.Empty;
            if (getTypeDenom(CurNode) == "SHINA") return CurNode.Name;
            string res = "";
            string delim = "";
            foreach (TreeNode n in CurNode.Nodes)
            {
                if (getTypeDenom(n) == "SHINA")
                {
                    res += delim + n.Name;
                    delim = ",";
                }
                else
                {
                    var nodeFiders = GetShinasList(n);
                    if (nodeFiders != string.Empty)
                    {
                        res += delim + nodeFiders;
                        delim = ",";
                    }
                }
            }
            return res;
        }
        #endregion
    }
}
