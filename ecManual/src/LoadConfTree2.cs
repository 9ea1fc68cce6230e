/*
 * Builds a WinForms TreeView of configuration nodes from rows returned by a SQL query, either all
 * at once or by reloading one branch in place. LoadTree clears the tree or keeps it, builds the
 * SQL filter and query text from the parameters and the database type, and fetches a DataSet. It
 * then removes the requested node and rebuilds it, or the whole tree, by a recursive walk over
 * rows keyed by parentref. addNode turns each row into a ConfTreeNode with an icon from
 * GetNumImage, whose cache is static and shared by all calls. DeleteEmptyNodes then prunes
 * branches left empty by a meter-type filter.
 */
using MWControls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Функции загрузки дерева конфигурации
    /// </summary>
    public static class LoadConfTree2
    {
        /// <summary>
        /// When true, addNode reads the rdonly column and marks a node read-only if that column is
        /// 1 or any ancestor is read-only.
        /// </summary>
        public static bool UseReadonly = false;

        // доп. параметры
        public static string backLightField = MainVar.UseBacklightInTree ? ", p2.ParamVal as blight" : "";
        /// <summary>
        /// The join adds only a non-empty HP_UTC_ID parameter, so blight is null for nodes without
        /// one, and GetNumImage then picks the plain icon.
        /// </summary>
        public static string backLightCond = MainVar.UseBacklightInTree
			? " left join t_nodeparam p2 on p2.idnode=t.idnode and p2.paramdenom='HP_UTC_ID' and coalesce(p2.paramval,'')!=''" : "";
		#region LoadTree

		/// <summary>
		/// Загрузить дерево конфигурации
		/// </summary>
		public static void LoadTree(LoadTreeParams param)
        {
            TreeView ConfTree = param.treeView;
            string sqlText, sqlHide = string.Empty;
            System.Data.DataSet DS;
            bool isFindSelected = false;

            // The tree is cleared unless a single branch is reloaded: on PG that means a real node
            // id and no full refresh, and on MS a positive numeric id and no full refresh. Any
            // other database type always clears.
            if ( Config.Instance.DB_TYPE != "PG"
                || param.findNode == ""
                || param.findNode == "0"
                || param.fullRefresh
                || param.findNode == "-1"
               )
            {
               if ( !(Config.Instance.DB_TYPE == "MS"
                    && !param.fullRefresh
                    && int.TryParse(param.findNode, out int nn)
                    && nn > 0 )
                )
                {
					// The ImageList is assigned only when clearing, so a branch reload keeps the
					// one already set.
					ConfTree.Nodes.Clear ();
					ConfTree.ImageList = param.ilTree;
				}
			}

            // On PG with an empty tree, user access is not reloaded here.
            if ( Config.Instance.DB_TYPE != "PG" || ConfTree.Nodes.Count != 0 )
                MainVar.UserInfo.LoadUserAccessFull();

            // если указали показать определенные узлы в дереве - то добавить фильтрацию по ним
            if (param.fullRefresh && !string.IsNullOrEmpty(param.filterNodes))
                sqlHide = string.Format(" AND t.idNode in (select nodetree2('{0}',0)) {1}", param.filterNodes.Replace("'", "''"), sqlHide);
            else if (!string.IsNullOrEmpty(MainVar.UserInfo.UzelList) && !MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
            {
                // The PG function form expands the user's node list on the server. Otherwise the
                // list already expanded on the client is inlined.
                if (MainVar.UserInfo.UseFunc && Config.Instance.DB_TYPE == "PG")
                    sqlHide += string.Format(" AND t.idNode in (select nodetree2('{0}',0)) ", MainVar.UserInfo.UzelList.Replace("'", "''"));
                else
                    sqlHide += string.Format(" AND t.idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
            }

            // Условие на вывод в дерево
            if ( !MainVar.UseSpeedTree )
            {
                // Without the speed tree, every excluded type becomes a plain AND condition on
                // typedenom.
                if ( !param.showFiders )
                    sqlHide += " AND t.typedenom != 'FIDER'";
                if ( !param.useLink )
                    sqlHide += " AND t.typedenom != 'LINK'";
                // Meters are hidden only when feeders are shown and meters are not.
                if ( param.showFiders && !param.showMeters )
                    sqlHide += " AND t.typedenom != 'METER'";
                if ( !param.useCalcData )
                    sqlHide += " AND t.typedenom != 'CDDIR' AND t.typedenom != 'CDDIRGROUP' AND t.typedenom != 'CALCDATA'";
                // Nodes with eType 0 always pass, so with eType 3 the condition is t.eType in
                // (0,3). Containers left empty are removed later by DeleteEmptyNodes.
                if ( param.eType != 0 ) // Фильтр на тип счетчиков
                    sqlHide += " AND t.eType in (0," + param.eType.ToString() + ")";
            }
            else
            {
                if ( param.eType != 0 ) // Фильтр на тип счетчиков
                {
                    // Calculated-data types and links of the same eType are OR'ed with the subtree
                    // check. With eType 2 and both options on, this gives AND
                    // (SubTreeMeterExist(t.idnode,2) OR t.typedenom IN (...) OR
                    // (t.typedenom='LINK' AND t.eType=2)).
                    string cdCond = param.useCalcData ? " OR t.typedenom IN ('CALCDATA','CDDIR','CDDIRGROUP')" : "";
                    string linkCond = param.useLink ? string.Format(" OR (t.typedenom='LINK' AND t.eType={0})", param.eType) : "";
                    sqlHide += string.Format(" AND (SubTreeMeterExist(t.idnode,{0}){1}{2})", param.eType, cdCond, linkCond);
                }
                if ( !param.useLink )
                    sqlHide += " AND t.TypeDenom != 'LINK'";
                // In this branch the showFiders flag hides METER rows.
                if ( !param.showFiders )
                    sqlHide += " AND t.TypeDenom != 'METER'";
                if ( !param.useCalcData )
                    sqlHide += " AND t.typedenom != 'CDDIR' AND t.typedenom != 'CDDIRGROUP' AND t.typedenom != 'CALCDATA'";
            }

            {
                // An empty tree gets a root query; a non-empty tree gets a query for the node
                // named by findNode.
                if ( ConfTree.Nodes.Count == 0 )
                {
                    // Outside PG, or on a full refresh, the whole tree is read in one query. PG
                    // with the speed tree reads only StartTreeLevelCount levels from the roots.
                    if ( Config.Instance.DB_TYPE != "PG" || param.fullRefresh )
                        sqlText = string.Format(TreeSql.ConfTreeFullSql, sqlHide, backLightField, backLightCond);
                    else if ( MainVar.UseSpeedTree )
                        sqlText = string.Format(TreeSql.ConfTreeLoadSql, "parentref=0", TreeSql.StartTreeLevelCount, sqlHide, param.useBillingNum ? "COALESCE(sp.val,'') as serial2," : "", param.useBillingNum ? "LEFT JOIN t_schetparam sp on sp.idschet = ser.idschet and sp.paramname = 'BILLING_SERIAL'" : "", backLightField, backLightCond);
                    else
                        sqlText = string.Format(TreeSql.ConfTreeFullSql, sqlHide, backLightField, backLightCond);
                }
                else
                {
                    // Depth 100 is used when all subnodes are wanted, otherwise one level more
                    // than NextTreeLevelCount. The order by level,sortnum is appended after the
                    // filter.
                    if ( MainVar.UseSpeedTree && Config.Instance.DB_TYPE == "PG" )
                        sqlText = string.Format(TreeSql.ConfTreeLoadSql,
                            "idnode=" + param.findNode,
                            param.readAllSubNodes ? 100 : TreeSql.NextTreeLevelCount + 1,
                            sqlHide + " order by level,sortnum",
                            param.useBillingNum ? "COALESCE(sp.val,'') as serial2," : "",
                            param.useBillingNum ? "LEFT JOIN t_schetparam sp on sp.idschet = ser.idschet and sp.paramname = 'BILLING_SERIAL'" : "",
                            backLightField,
                            backLightCond
                            );
                    else if ( Config.Instance.DB_TYPE == "MS" )
                        sqlText = string.Format(TreeSql.ConfTreeLoadNodeMS, param.findNode, sqlHide, backLightField, backLightCond);
                    else
                        sqlText = string.Format(TreeSql.ConfTreeLoadNodeOld, param.findNode, sqlHide, backLightField, backLightCond);
                }
            }

            // Both paths return silently on failure, leaving the tree as it was after the optional
            // clear.
            if ( MainVar.UseSpeedTree && string.IsNullOrEmpty(param.filterNodes) )
            {
                // TreeData is used only with the speed tree and no explicit node filter.
                DS = TreeData.GetDataSet(TreeControl.eTreeType.ConfTree, sqlText, param);
                if ( DS == null ) return;
            }
            else
            {
                DS = new System.Data.DataSet();
                if ( param.dm == null ) return; // не заполнили datamanager
                if ( !param.dm.ExecQry(DS, "v_Conf_Tree", sqlText) ) return;
            }

            try
            {
                {
                    // The old node, its parent, index and selection are kept so the reloaded rows
                    // go back to the same place. After a clear nothing is found, so loading starts
                    // from the roots.
                    TreeNode parentNode = null; int parentIndex = -1;
                    if ( param.findNode != "" && ConfTree.Nodes.Count > 0 )
                    {
                        TreeNode[] n = ConfTree.Nodes.Find(param.findNode, true);
                        if ( n.Length > 0 )
                        {
                            parentNode = n[0].Parent;
                            parentIndex = n[0].Index;
                            isFindSelected = n[0].IsSelected;
                            // Removing the node also drops its whole subtree, which the new rows
                            // rebuild.
                            n[0].Remove();
                        }
                    }

                    // Counts the nodes added by addNode during this load.
                    cnt = 0; // счетчик элементов в дереве

                    // Перезагрузить нужную часть дерева
                    if ( MainVar.UseSpeedTree || param.useCalcData ) // расчетные данные требуют иной работы (перезагрузку элементов)
                        loadTreeFromPoint(ConfTree, DS, parentNode, parentIndex, param);
                    else
                    {
                        // Rows are grouped once by parentref, so each level is a dictionary lookup
                        // instead of a DataTable.Select scan. A non-numeric parentref throws here.
                        var dict = DS.Tables["v_Conf_Tree"].Rows.Cast<DataRow>()
                            .GroupBy(x => int.Parse(x["parentref"].ToString())).ToDictionary(x => x.Key, x => x.ToList());
                        loadTreeFromPoint_dict(ConfTree, dict, parentNode, parentIndex, param);
                    }
                }
            }
            catch { }

            // показываем узел, который запросили
            if ( param.fullRefresh && !string.IsNullOrEmpty(param.filterNodes) && ConfTree.Nodes.Count > 0 )
            {
                // With a node filter on a full refresh, the first root is shown and expanded.
                if ( param.doSelectNode )
                    ConfTree.SelectedNode = ConfTree.Nodes[0];
                ConfTree.Nodes[0].EnsureVisible();
                ConfTree.Nodes[0].Expand();
            }
            else if ( !string.IsNullOrEmpty(param.findNode) )
            {
                TreeNode[] n = ConfTree.Nodes.Find(param.findNode, true);
                if ( n.Length > 0 )
                {
                    // A reloaded node that was selected before removal is selected again even when
                    // doSelectNode is false.
                    if ( param.doSelectNode || isFindSelected )
                        ConfTree.SelectedNode = n[0]; // выбирать ли узел в дереве?  
                    n[0].EnsureVisible();  // Показать найденный/перезагруженный узел в дереве (раскрыть всю цепочку родителей)
                    n[0].Expand(); // Показывает его подчиненных узлов
                }
            }
            
            // Only the non-speed path filters eType with the plain IN condition, so only it can
            // leave empty containers.
            if ( !MainVar.UseSpeedTree && param.eType != 0 )
                DeleteEmptyNodes(ConfTree);
        }

        /// <summary>
        /// Перезагрузить ветку дерева конфигурации (при загрузке вызывается без parentNode и parentIndex)
        /// </summary>
        static void loadTreeFromPoint(TreeView confTree, System.Data.DataSet ds, TreeNode parentNode, int parentIndex, LoadTreeParams param)
        {
            // Node Name holds the numeric node id from row[0], so it is parsed back to find the
            // children whose parentref matches.
            int pid = parentNode == null ? 0 : int.Parse(parentNode.Name);
            string _sort = string.Empty;
            // Any other sort value leaves _sort empty, so Select returns rows in table order.
            switch ( param.sort )
            {
                case TreeSortOrder.Number: _sort = "sortnum, objref, nodename"; break;
                case TreeSortOrder.Alphabet: _sort = "nodename, objref"; break;
            }
            if ( !param.useCalcData )
            {
                // Only the first level is inserted at parentIndex. Children are appended, because
                // the recursion passes -1.
                DataRow[] rows = ds.Tables["v_Conf_Tree"].Select("parentref=" + pid.ToString(), _sort);
                for ( int i = 0; i < rows.Length; i++ )
                {
                    TreeNode newNode = addNode(confTree, rows[i], parentNode, parentIndex, param);
                    if ( newNode != null )
                        loadTreeFromPoint(confTree, ds, newNode, -1, param);
                }
            }
            else
            {
                // A null parent at the root gives a null type, so only the pid==0 rule can apply
                // there.
                string eType = ((ConfTreeNode) parentNode)?.TypeDenom;
                var rows = ds.Tables["v_Conf_Tree"].Select("parentref = " + pid, _sort).AsEnumerable();
                // Where keeps the sorted order, so under a directory the subdirectories come
                // first, and at the root they come last, each group still sorted.
                if ( eType == "CDDIR" || eType == "CDDIRGROUP" )
                    rows = rows.Where( r => fo(r) ).Concat( rows.Where(r => !fo(r)) );
                else if ( pid == 0 )
                    rows = rows.Where( r => !fo(r) ).Concat( rows.Where(r => fo(r)) );
                foreach ( DataRow dr in rows )
                {
                    TreeNode newNode = addNode(confTree, dr, parentNode, parentIndex, param);
                    if ( newNode != null )
                        loadTreeFromPoint(confTree, ds, newNode, -1, param);
                }
            }
        }

        /// <summary>
        /// True when the row is a calculated-data directory or directory group.
        /// </summary>
        internal static bool fo(DataRow r)
        {
            return new [] { "CDDIR", "CDDIRGROUP" }.Contains(r["typedenom"].ToString());
        }

        /// <summary>
        /// Перезагрузить ветку дерева конфигурации оптимизированным алгоритмом
        /// </summary>
        static void loadTreeFromPoint_dict(TreeView confTree, Dictionary<int, List<DataRow>> dict, TreeNode parentNode, int parentIndex, LoadTreeParams param)
        {
            int pid = parentNode == null ? 0 : int.Parse(parentNode.Name);
            // Grouping gives no key for leaf nodes, so rows stays null and neither the sort nor
            // the loop runs.
            List<DataRow> rows = dict.ContainsKey(pid) ? dict[pid] : null;
            if ( rows != null )
            switch ( param.sort )
            {
                case TreeSortOrder.Number:
                    // Sorting compares the raw column values, so the order follows their runtime
                    // types, not text.
                    rows = rows.OrderBy(x => x["sortnum"]).ThenBy(x => x["objref"]).ThenBy(x => x["nodename"]).ToList(); break;
                case TreeSortOrder.Alphabet:
                    rows = rows.OrderBy(x => x["nodename"]).ThenBy(x => x["objref"]).ToList(); break;
            }
            for ( int i = 0; rows != null && i < rows.Count; i++ )
            {
                TreeNode newNode = addNode(confTree, rows[i], parentNode, parentIndex, param);
                if ( newNode != null )
                    loadTreeFromPoint_dict(confTree, dict, newNode, -1, param);
            }
        }

        /// <summary>
        /// Добавить узел в дерево конфигурации
        /// </summary>
        static TreeNode addNode(TreeView ConfTree, DataRow row, TreeNode parentNode, int parentIndex, LoadTreeParams param)
        {
            // Columns are read by position: 0 is the id used as the node key, 1 is the type, 2 is
            // the text, 3 is the real id, 6 is eType and 8 is the format.
            string denom = row[1].ToString();

            // Returning null also skips the whole subtree, because the callers recurse only into
            // added nodes.
            if ( !param.useCalcData )
                if ( denom == "CALCDATA" || denom == "TARIFF" || denom == "CDDIR" || denom == "CDDIRGROUP" )
                    return null;
            if ( !param.showMeters && denom == "METER" )
                return null;

            if ( !param.useLink && denom == "LINK" )
                return null;

            bool isDel = false;
            if ( denom == "METER" )
            {
                isDel = row["Del"].ToString() == "1";
                if ( !param.useDel && isDel )
                    return null;
                // The mode is a comma-separated list. With 1,3 a meter with SchetMode 3 is kept
                // and one with 2 is dropped. Empty or 0 means no filter.
                if ( !string.IsNullOrEmpty(param.schetMode) && param.schetMode != "0" )
                {
                    string schetMode = row["SchetMode"].ToString();
                    if ( !param.schetMode.Split(',').Contains(schetMode) )
                        return null;
                }
            }

            string name = row[0].ToString();
            string text = row[2].ToString();
            int idreal, eType, idtype;
            // TryParse leaves idreal at 0 when the column is empty. eType and idType use Parse and
            // throw on bad values.
            int.TryParse(row[3].ToString(), out idreal);
            eType = int.Parse(row[6].ToString());
            idtype = int.Parse(row["idType"].ToString());
            string format = row[8].ToString();
            bool isReadonly = false;
            // Checking the parent and its chain passes read-only down to every descendant.
            if ( UseReadonly )
                isReadonly = row["rdonly"].ToString() == "1" ||
                    (parentNode != null && (((ConfTreeNode) parentNode).ReadOnly || ((ConfTreeNode) parentNode).GetParentsRdOnly(parentNode)));
            string backLight = null;
            if ( MainVar.UseBacklightInTree )
                backLight = row["blight"]?.ToString();
            int iconInd = GetNumImage(denom, row["NameTypeSchet"].ToString(), isDel, param.ilTree, backLight);

            ConfTreeNode newNode = new ConfTreeNode
            {
                Name = name,
                Text = text,
                IdReal = idreal,
                TypeDenom = denom,
                TypeName = format,
                IDType = idtype,
                IsDel = isDel,
                EType = eType,
                ReadOnly = isReadonly,
                ImageIndex = iconInd,
                SelectedImageIndex = iconInd,
                ContextMenuStrip = param.pMenu
            };
            // A non-negative parentIndex puts the node back at the removed node's position.
            // Otherwise it is appended.
            if ( parentNode != null )
            {
                if ( parentIndex >= 0 )
                    parentNode.Nodes.Insert(parentIndex, newNode);
                else
                    parentNode.Nodes.Add(newNode);
            }
            else
            {
                if ( parentNode == null && parentIndex >= 0 )
                    ConfTree.Nodes.Insert(parentIndex, newNode);
                else
                    ConfTree.Nodes.Add(newNode);
            }

            cnt++;
            return newNode;
        }

        /// <summary>
        /// Static, so the icon cache outlives every load and assumes every ImageList passed in has
        /// the same keys in the same order.
        /// </summary>
        static int cnt = 0;
        static Dictionary<string, int> GetNumImage_cache = new Dictionary<string, int>();

        /// <summary>
        /// Получить номер индекса в ImageList для элемента дерева
        /// </summary>
        static int GetNumImage(string TypeDenom, string NameTypeSchet, bool isDel, ImageList ilConfTree, string backLight = null)
        {
            // The key holds the type, meter type name, deleted flag and, when backlight is set, a
            // _CHK_ marker, e.g. METER_X_False. So icons are resolved once per combination.
            string key = string.IsNullOrEmpty(backLight)
                ? string.Format("{0}_{1}_{2}", TypeDenom, NameTypeSchet, isDel)
                : string.Format("{0}_CHK_{1}_{2}", TypeDenom, NameTypeSchet, isDel);
            if ( GetNumImage_cache.ContainsKey(key) )
                return GetNumImage_cache[key];

            if ( TypeDenom == "METER" )
            {
                // Meter icons are keyed by meter type name. When that is missing, the fallback is
                // SIGNAL for names starting with Tele or Теле, otherwise METER.
                int i = ilConfTree.Images.IndexOfKey(NameTypeSchet);
                if ( i == -1 )
                {
                    if ( NameTypeSchet.StartsWith("Tele") || NameTypeSchet.StartsWith("Теле") )
                        i = ilConfTree.Images.IndexOfKey("SIGNAL");
                    else
                        i = ilConfTree.Images.IndexOfKey("METER");
                }
                // The deleted-meter icon is taken to be the image right after the normal one.
                if ( isDel )
                    i++;
                GetNumImage_cache.Add(key, i);
                return i;
            }
            else
            {
                // Non-meter types use their own image, or EMPTY when the type has none.
                int i = ilConfTree.Images.IndexOfKey(TypeDenom);
                if ( i == -1 )
                    i = ilConfTree.Images.IndexOfKey("EMPTY");
                if ( !string.IsNullOrEmpty(backLight) )
                {
                    // With backlight, the type's _CHK image replaces the normal one when it
                    // exists. key2 equals key here, so one cache entry is stored.
                    var i2 = ilConfTree.Images.IndexOfKey(TypeDenom + "_CHK");
                    string key2 = string.Format("{0}_CHK_{1}_{2}", TypeDenom, NameTypeSchet, isDel);
                    if ( i2 >= 0 && !GetNumImage_cache.ContainsKey(key2) )
                    {
                        GetNumImage_cache.Add(key2, i2);
                        i = i2;
                    }
                }
                if ( !GetNumImage_cache.ContainsKey(key) )
                    GetNumImage_cache.Add(key, i);
                return i;
            }
        }

        /// <summary>
        /// Удалить пустые узлы дерева
        /// </summary>
        static void DeleteEmptyNodes(TreeView ConfTree)
        {
            // The walk is post-order: children are pruned first, so a container whose children all
            // vanish is removed too.
            for ( int i = 0; i < ConfTree.Nodes.Count; i++ )
            {
                ConfTreeNode Node = (ConfTreeNode) ConfTree.Nodes[i];
                DeleteEmptyNode(Node);
                if ( Node.Nodes.Count == 0 )
                if ( Node.TypeDenom != "FIDER" && Node.TypeDenom != "CALCDATA" && Node.TypeDenom != "LINK" && Node.TypeDenom != "METER" )
                {
                    Node.Remove();
                    // Stepping the index back makes up for Remove shifting the next root into this
                    // slot.
                    i--;
                }
            }
        }
        /// <summary>
        /// Удалить пустой узел дерева
        /// </summary>
        static void DeleteEmptyNode(ConfTreeNode Node)
        {
            // Works like DeleteEmptyNodes one level down, recursing before the empty check.
            for ( int i = 0; i < Node.Nodes.Count; i++ )
            {
                ConfTreeNode EmptyNode = (ConfTreeNode) Node.Nodes[i];
                DeleteEmptyNode(EmptyNode);
                if ( EmptyNode.Nodes.Count == 0 )
                    if ( EmptyNode.TypeDenom != "FIDER" && EmptyNode.TypeDenom != "CALCDATA" && EmptyNode.TypeDenom != "LINK" && EmptyNode.TypeDenom != "METER" )
                    {
                        EmptyNode.Remove();
                        // Decremented so the sibling that moved into this index is not skipped.
                        i--;
                    }
            }
        }
        #endregion
    }
}
