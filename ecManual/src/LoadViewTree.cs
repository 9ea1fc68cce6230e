/*
 * Loads the configuration tree from v_view_tree into a TreeView of ViewTreeNode items. The SQL is
 * narrowed by fider ids, the user's allowed nodes, eType and the LINK switch. The rows are then
 * linked by parentref into a hierarchy, and groups with no leaf under them are pruned. Other
 * methods work on a tree built this way: they collect ids of leaf objects, copy roots, and load
 * node parameters into each node's NodeParam table. FilterTree drops nodes that fail a
 * ViewTreeFilter, and it needs those parameters, which LoadNodesParams loads only once per tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public static class LoadViewTree
    {
        /// <summary>
        /// Shorthand overload with onlyUseManual, hideBypass and useBillSerial all false.
        /// </summary>
        public static void LoadTree(TreeView ViewTree, DM dm, ImageList ilTree, int eType, string Fiders, bool useSerial, bool useEIC, TreeSortOrder sort, string Uzels, bool useUzels)
        {
            LoadTree(ViewTree, dm, ilTree, eType, Fiders, useSerial, useEIC, false, sort, Uzels, useUzels, false, false);
        }

        /// <summary>
        /// Same as the overload above, except that useBillSerial is passed through.
        /// </summary>
        public static void LoadTree(TreeView ViewTree, DM dm, ImageList ilTree, int eType, string Fiders, bool useSerial, bool useEIC, TreeSortOrder sort, string Uzels, bool useUzels, bool useBillSerial)
        {
            LoadTree(ViewTree, dm, ilTree, eType, Fiders, useSerial, useEIC, false, sort, Uzels, useUzels, false, useBillSerial);
        }
        /// <summary>
        /// Загружает дерево объектов текущей конфигурации в TreeView
        /// </summary>
        /// <param name="ViewTree">Элемент управления, дерево</param>
        /// <param name="dm">Провайдер данных</param>
        /// <param name="ilTree">Коллекция образов(иконок) для дерева</param>
        /// <param name="eType">Тип расчетки(ЭЛ, ТЭ, ВО, ...)</param>
        /// <param name="Fiders">список счетчиков/фидеров</param>
        /// <param name="useSerial">признак отображения заводского номера в названии узла</param>
        /// <param name="useEIC">признак отображения EIC-кода в названии узла</param>
        /// <param name="onlyUseManual">если true, отображать только те узлы, у которых параметр "USE_MANUAL" = 1</param>
        public static void LoadTree(TreeView ViewTree, DM dm, ImageList ilTree, int eType, string Fiders, bool useSerial, bool useEIC, bool onlyUseManual, TreeSortOrder sort, string Uzels, bool useUzels, bool hideBypass, bool useBillSerial)
        {
            ViewTree.Nodes.Clear();
            ViewTree.ImageList = ilTree;

            Fiders = Fiders.Trim(new char[] { ',' }); // удаляем символ ',' по краям
            // Splits the list, trims the parts and keeps only those that parse as long. For
            // example, " 12, abc,,7 ," becomes "12,7". An input with no numeric ids becomes "",
            // and then no fider restriction is added.
            Fiders = string.Join(",", Fiders.Split(',').Select(f => f.Trim()).Where(f => long.TryParse(f, out long id)));

            string sql;

            // Both queries compute bp. It is 1 for a FIDER/CALCDATA row whose objref is the
            // BYPASS_FIDER value of some fider and whose parentref matches a t_conftree placement
            // of that object. The letter query also returns serial2, which is the open (dt_end
            // null) BILLING_SERIAL value, or the serial as text when there is none.
            if (!useBillSerial)
            {
                //учет и расчет
                sql = @"
SELECT t.*, CASE t.parentref WHEN c.pref THEN 1 ELSE 0 END as bp, ec.eiccode FROM v_view_tree t
    LEFT JOIN (SELECT idfiders as idf, val as idbp FROM t_fidersparam WHERE paramname = 'BYPASS_FIDER' AND val is not null) p
         ON (cast(p.idbp as integer) = t.objref AND t.typedenom in ('FIDER', 'CALCDATA'))
    LEFT JOIN (SELECT objref as oref, parentref as pref FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA')) c ON (c.oref = p.idbp)
    LEFT JOIN t_fiders f on  f.idfiders = t.objref AND t.typedenom in ('FIDER', 'CALCDATA')
    LEFT JOIN (select t1.idnode, eiccode from t_fiders f1, t_conftree t1 where f1.idfiders = t1.objref) ec on ec.idnode = t.idnode
  WHERE 1 = 1";
            }
            else
            {
                //письмо
                sql = @"
SELECT t.idnode, t.typedenom, t.nodename, t.objref, t.parentref, t.sortnum, t.etype, 
t.nametypeschet, serial, coalesce(b.val, cast(t.serial as varchar(20))) as serial2, 
CASE t.parentref WHEN c.pref THEN 1 ELSE 0 END as bp, ec.eiccode FROM v_view_tree t
    LEFT JOIN (SELECT idfiders as idf, val as idbp FROM t_fidersparam WHERE paramname = 'BYPASS_FIDER' AND val is not null) p
         ON (cast(p.idbp as integer) = t.objref AND t.typedenom in ('FIDER', 'CALCDATA'))
    LEFT JOIN (SELECT objref as oref, parentref as pref FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA')) c ON (c.oref = p.idbp)
    LEFT JOIN t_fiders f on  f.idfiders = t.objref AND t.typedenom in ('FIDER', 'CALCDATA')
    LEFT JOIN (select idfiders, val from t_schetparam p inner join t_schet s on p.idschet = s.idschet where paramname = 'BILLING_SERIAL' and dt_end is null) b on (t.objref = b.idfiders)
    LEFT JOIN (select t1.idnode, eiccode from t_fiders f1, t_conftree t1 where f1.idfiders = t1.objref) ec on ec.idnode = t.idnode
  WHERE 1 = 1";
            }

            // The condition restricts only FIDER, CALCDATA and LINK rows, so every grouping row
            // still loads. Groups left without leaves are removed later by DeleteEmptyNodes.
            if (Fiders != "") sql += " and ( (TypeDenom != 'FIDER' AND TypeDenom != 'CALCDATA' AND TypeDenom != 'LINK') or ((TypeDenom = 'FIDER' OR TypeDenom = 'CALCDATA' OR TypeDenom = 'LINK') and objRef in (" + Fiders + ")) )"; // if no select fiders, load all fiders

            // The access lists are refreshed before UzelFullListStr is read. The check below then
            // limits rows to the listed idNode values.
            MainVar.UserInfo.LoadUserAccessFull();
            if (MainVar.UserInfo.UzelFullListStr != "0") // 0 = whole tree access
                sql += string.Format(" and t.idNode in ({0})", MainVar.UserInfo.UzelFullListStr);

            // eType 0 means no restriction. Rows with eType 0 are kept for every type, so eType 2
            // keeps rows of types 0 and 2.
            if (eType != 0)
                sql += " and t.eType in (0," + eType.ToString() + ")";

            if (!useUzels)
                sql += " AND t.TypeDenom != 'LINK' ";

            DataSet ds = new DataSet();
            // If the query fails, the tree stays cleared and empty.
            if (!dm.ExecQry(ds, "v_View_Tree", sql)) return;

            //для использования только отмеченных элементов загружаем список параметров
            DataSet dsParam = null;
			// Parameters are loaded only when the USE_MANUAL check in loadTreeFromPoint will read
			// them.
			if (onlyUseManual)
            {
                dsParam = new DataSet();
				dm.ExecQry(dsParam, "param", "select * from t_nodeparam where paramdenom='USE_MANUAL'");
            }

            // A null parent starts the walk at rows whose parentref is 0.
            loadTreeFromPoint(ViewTree, ds, ilTree, null, useSerial, useEIC, dsParam, onlyUseManual, sort, hideBypass, useBillSerial);

            // Runs after the full build, so a group can be judged empty only once all its
            // descendants are known.
            DeleteEmptyNodes(ViewTree);
        }

        private static void loadTreeFromPoint(TreeView ViewTree, DataSet ds, ImageList ilConfTree, TreeNode parentNode, bool useSerial, bool useEIC, DataSet dsParam, bool onlyUseManual, TreeSortOrder sort, bool hideBypass, bool useBillSerial)
        {
            // Node Name holds idNode, so the children of a node are the rows whose parentref
            // equals that id. Root rows have parentref 0.
            int parentRef = parentNode == null ? 0 : Convert.ToInt32(parentNode.Name);

            // With any other sort value the string stays empty, and Select returns rows in table
            // order.
            string sortStr = string.Empty;
            if (sort == TreeSortOrder.Number)
                sortStr = "sortnum, objref, nodename";
            else if (sort == TreeSortOrder.Alphabet)
                sortStr = "nodename, objref";

            // Every node this class adds is a ViewTreeNode, and a null parent casts to null, which
            // gives a null typeDenom.
            ViewTreeNode viewNode = (ViewTreeNode)parentNode;
            string typeDenom = viewNode?.TypeDenom;
            var filtered = ds.Tables["v_View_Tree"].Select($"parentref = {parentRef}", sortStr).AsEnumerable();
            // Under a CDDIR or CDDIRGROUP parent, directory rows are listed before the others. At
            // the root, directory rows go last. Each part keeps the sort order from Select.
            if (typeDenom == "CDDIR" || typeDenom == "CDDIRGROUP")
                filtered =  filtered.Where(r => fj(r)).Concat(filtered.Where(r => !fj(r)));
			else if (parentRef == 0)
				filtered = filtered.Where(r => !fj(r)).Concat(filtered.Where(r => fj(r)));

			foreach (DataRow row in filtered)
            {
                // Only CALCDATA rows are checked. Such a row is kept only when its USE_MANUAL
                // parameter equals "1", and a missing parameter row drops it.
                if (onlyUseManual && row["TypeDenom"].ToString() == "CALCDATA")
                {
                    var dr = dsParam.Tables["param"].Select("paramdenom='USE_MANUAL' and idnode=" + row["idNode"]).FirstOrDefault();
                    if (dr == null || dr["paramval"].ToString() != "1")
                        continue;
                }

                // A skipped bypass row never recurses, so its whole subtree is left out as well.
                if (hideBypass && Convert.ToInt32(row["bp"]) == 1)
                    continue;

                // Depth first: each row is added, and then its own children are loaded before the
                // next sibling. Every level runs a fresh Select over the whole table.
                TreeNode newNode = addNode(ViewTree, ilConfTree, row, useSerial, useEIC, parentNode, useBillSerial);
                loadTreeFromPoint(ViewTree, ds, ilConfTree, newNode, useSerial, useEIC, dsParam, onlyUseManual, sort, hideBypass, useBillSerial);
            }
        }

        private static TreeNode addNode(TreeView ViewTree, ImageList ilConfTree, DataRow row, bool useSerial, bool useEIC, TreeNode parentNode, bool useBillSerial)
        {
            // idNode becomes the node Name. It is the key for child lookup, for LoadNodeParams and
            // for Nodes.Find.
            string nodeName = row["idNode"].ToString();
            string typeDenom = row["TypeDenom"].ToString();
            string text = row["NodeName"].ToString();
			string serial = row["Serial"].ToString();
            string serial2 = useBillSerial ? row["serial2"].ToString() : row["Serial"].ToString();
            string eicCode = row["eiccode"].ToString();

            string s = "";
			// An empty serial or EIC code is shown as "-". In ordinary mode a FIDER with useSerial
			// and useEIC set and no EIC gets the suffix "(123, -)".
			serial = string.IsNullOrEmpty(serial) ? "-" : serial;
            eicCode = string.IsNullOrEmpty(eicCode) ? "-" : eicCode;
            // The FIDER/LINK suffix has no leading space, while the CALCDATA suffix below has one.
            // When useBillSerial is true, useSerial is treated as on, so serial2 is always shown
            // and only useEIC decides whether the code is added.
            if (typeDenom == "FIDER" || typeDenom == "LINK")
            {
                if (!useBillSerial)
                    s = (useSerial & useEIC) ? $"({serial}, {eicCode})" : useSerial ? $"({serial})" : useEIC ? $"({eicCode})" : "";
                else
                    s = ((useSerial | useBillSerial) & useEIC) ? $"({serial2}, {eicCode})" : (useSerial | useBillSerial) ? $"({serial2})" : useEIC ? $"({eicCode})" : "";
            }
            if (typeDenom == "CALCDATA")
                s = useEIC ? " (" + eicCode + ")" : "";
            text += s;
            
            string NameTypeSchet = row["NameTypeSchet"].ToString();
            // A missing or non-numeric objRef leaves idReal at 0.
            Int32.TryParse(row["objRef"].ToString(), out int idReal);
            int eType = Int32.Parse(row["eType"].ToString());
            ViewTreeNode rn = new ViewTreeNode
            {
                Name = nodeName,
                Text = text,
                IdReal = idReal,
                TypeDenom = typeDenom,
                EType = eType,
                EicCode = eicCode,
				Serial = string.IsNullOrEmpty(serial) || serial == "-" ? long.MinValue : Convert.ToInt64(serial),
                ImageIndex = GetNumImage(typeDenom, NameTypeSchet, ilConfTree)
            };
            rn.SelectedImageIndex = rn.ImageIndex;

            if (parentNode != null)
            {
                // A second row with the same idNode under the same parent is not added, but it is
                // still returned to the caller.
                if (parentNode.Nodes.Find(rn.Name, false).Length == 0)
                    parentNode.Nodes.Add(rn);
            }
            else
            {
                ViewTree.Nodes.Add(rn);
            }
            return rn;
        }

        /// <summary>
        /// FIDER and LINK nodes with a meter type name use that name as the image key, falling back
        /// to "METER". All other nodes, and FIDER/LINK nodes with an empty type name, use
        /// TypeDenom, falling back to "EMPTY". The result is -1 if the fallback key is also
        /// missing.
        /// </summary>
        private static int GetNumImage(string TypeDenom, string NameTypeSchet, ImageList ilConfTree)
        {
            if (TypeDenom == "FIDER" || TypeDenom == "LINK")
                if (NameTypeSchet != "")
                {
                    int ni = ilConfTree.Images.IndexOfKey(NameTypeSchet);
                    if (ni == -1)
                        ni = ilConfTree.Images.IndexOfKey("METER");
                    return ni;
                }

            int n = ilConfTree.Images.IndexOfKey(TypeDenom);
            if (n == -1)
                n = ilConfTree.Images.IndexOfKey("EMPTY");
            return n;
        }

        /// <summary>
        /// Only FIDER, CALCDATA and LINK nodes may stay without children. Any other childless node
        /// is removed after its own subtree has been pruned.
        /// </summary>
        private static void DeleteEmptyNodes(TreeView ConfTree)
        {
            for (int n = 0; n < ConfTree.Nodes.Count; n++)
            {
                //в найденом узле рекурсивно удаляем пустые ветви
                ViewTreeNode rn = (ViewTreeNode)ConfTree.Nodes[n];

                // Pruning children first lets a group that held only empty groups become empty
                // itself and be removed in the same pass.
                DeleteEmptyNode(rn);

                if (rn.Nodes.Count == 0)
                    if (rn.TypeDenom != "FIDER" && rn.TypeDenom != "CALCDATA" && rn.TypeDenom != "LINK")
                    {
                        rn.Remove();
                        // Removing the node shifts later siblings down by one, so the index steps
                        // back to avoid skipping the next node.
                        n--;
                    }
            }
        }

        /// <summary>
        /// Recursive helper of DeleteEmptyNodes. It follows the same rule and index correction for
        /// the children of one node.
        /// </summary>
        private static void DeleteEmptyNode(ViewTreeNode Node)
        {
            for (int n = 0; n < Node.Nodes.Count; n++)
            {
                ViewTreeNode rn = (ViewTreeNode)Node.Nodes[n];

                //в найденом узле рекурсивно удаляем пустые ветви
                DeleteEmptyNode(rn);

                if (rn.Nodes.Count == 0)
                    if (rn.TypeDenom != "FIDER" && rn.TypeDenom != "CALCDATA" && rn.TypeDenom != "LINK")
                    {
                        rn.Remove();
                        n--;
                    }
            }
        }

        /// <summary>
        /// Возвращает словарь - список выбранных связей в инфомодели по счетчикам или узла.
        /// Если передан пустой параметр CurNode, возвращает null.
        /// </summary>
        /// <param name="CurNode">счетчик или узел</param>
        /// <returns>словарь списка связей</returns>
        public static Dictionary<int, string> GetSelectedLinks(ViewTreeNode CurNode)
        {
            // The method collects every LINK below CurNode, whatever its Checked state. The key is
            // IdReal and the value is the FullPath of the LINK's parent. For a duplicate IdReal,
            // the first one met in tree order is kept.
            if (CurNode == null) return null;

            Dictionary<int, string> dicLinks = new Dictionary<int, string>();
            if (CurNode.TypeDenom == "LINK")
            {
                // A LINK node given directly returns just itself.
                dicLinks.Add(CurNode.IdReal, CurNode.Parent.FullPath);
                return dicLinks;
            }

            foreach (ViewTreeNode cNode in CurNode.Nodes)
                if (cNode.TypeDenom == "LINK")
                {
                    if (!dicLinks.ContainsKey(cNode.IdReal))
                        dicLinks.Add(cNode.IdReal, cNode.Parent.FullPath);
                }
                else
                {
                    // The recursion adds the links of non-LINK children, and keys already present
                    // are skipped.
                    foreach (KeyValuePair<int, string> kvp in GetSelectedLinks(cNode))
                        if (!dicLinks.ContainsKey(kvp.Key)) dicLinks.Add(kvp.Key, kvp.Value);
                }
            return dicLinks;
        }

        /// <summary>
        /// Возвращает строку списка выбранных счетчиков.
        /// Элементы отделены друг от друга запятой.
        /// Если нет выбранных счетчиков - результат пустая строка.
        /// Если передан пустой параметр CurNode - результат пустая строка.
        /// </summary>
        /// <param name="CurNode">Узел, с которого проверять</param>
        /// <returns>справочные номера выбранных счетчиков</returns>
        public static string GetSelectedFiders(ViewTreeNode CurNode)
        {
            // FIDER, CALCDATA, LINK and TARIFF nodes count as leaves. Their own IdReal is taken,
            // and their children are not visited.
            if (CurNode == null) return "";

            string[] objtypes = { "FIDER", "CALCDATA", "LINK", "TARIFF" };

            if (objtypes.Contains(CurNode.TypeDenom))
                return CurNode.IdReal.ToString();

            string res = "";
            string addSymbol = "";
            // For example, a group holding FIDER 5 and a subgroup with CALCDATA 7 and LINK 9 gives
            // "5,7,9". Subgroups that return "" add no comma, and duplicate ids are kept.
            foreach (ViewTreeNode cNode in CurNode.Nodes)
                if (objtypes.Contains(cNode.TypeDenom))
                {
                    res = res + addSymbol + cNode.IdReal.ToString();
                    addSymbol = ",";
                    continue;
                }
                else
                {
                    string tmp = GetSelectedFiders(cNode);
                    if (tmp != "")
                    {
                        res = res + addSymbol + tmp;
                        addSymbol = ",";
                        continue;
                    }
                }
            return res;
        }

        public static void CopyTree(TreeView from, TreeView to)
        {
            // The target is cleared first, so afterwards it holds only clones of the source's
            // roots.
            to.Nodes.Clear();
            foreach (ViewTreeNode node in from.Nodes)
            {
                to.Nodes.Add((ViewTreeNode)node.Clone());
            }
        }

        /// <summary>
        /// Загружает значения параметров для всех узлов TreeView
        /// </summary>
        /// <param name="treeFider"></param>
        /// <param name="dm"></param>
        public static void LoadNodesParams(TreeView treeFider, DM dm)
        {
            // Parameters are loaded once per tree. The guard checks only the first root, and this
            // relies on every node getting its NodeParam in the same pass.
            if (treeFider.Nodes.Count > 0 && ((ViewTreeNode)treeFider.Nodes[0]).NodeParam != null) return;

            DataSet dsParam = new DataSet();
			// Parameter rows of METER nodes are attributed to their parent node's idnode, so a
			// meter's parameters show up on the node above it.
			dm.ExecQry(dsParam, "param",
@"
select case when t.typedenom='METER' then t.parentref else t.idnode end as idnode, paramdenom, dateval, paramval
from t_nodeparam p join t_conftree t on p.idnode=t.idnode order by p.idnode, paramdenom, dateval desc 
");
            foreach (ViewTreeNode node in treeFider.Nodes)
                LoadNodeParams(node, dsParam);
        }

        private static void LoadNodeParams(ViewTreeNode curNode, DataSet dsParam)
        {
            if (curNode.NodeParam == null) curNode.NodeParam = new Hashtable();

            List<object> lstParamDenoms = new List<object>();
            // Name holds the numeric idNode, which is what makes it usable in this filter
            // expression.
            DataRow[] rows = dsParam.Tables["param"].Select("idnode=" + curNode.Name);
            foreach (DataRow row in rows)
                if (!lstParamDenoms.Contains(row["paramdenom"])) lstParamDenoms.Add(row["paramdenom"]);

            foreach (var paramdenom in lstParamDenoms)
            {
                object paramval = null;
                DateTime curDate = DateTime.MinValue;
                // Values dated after the current minute are ignored. Seconds are cut from both
                // sides, so a value dated later within the current minute still counts.
                DateTime maxdate = DateTime.Now; maxdate = maxdate.AddSeconds(-maxdate.Second); //dateval не может быть позже текущего момента времени
                foreach (var row in rows.Where(r => Equals(r["paramdenom"], paramdenom)))
                {
                    DateTime dd = DateTime.Parse(row["dateval"].ToString());
                    dd = dd.AddSeconds(-dd.Second);
                    // The latest date wins, and with >= a later row of equal date replaces an
                    // earlier one. For example, with one row dated yesterday and one dated
                    // tomorrow, yesterday's value is used.
                    if (dd >= curDate && dd <= maxdate)
                    {
                        paramval = row["paramval"];
                        curDate = dd;
                    }
                }
                // A parameter whose rows are all future-dated is stored as "".
                if (paramval == null) paramval = "";
                curNode.NodeParam.Add(paramdenom, paramval.ToString());
            }
            foreach(ViewTreeNode node in curNode.Nodes)
                LoadNodeParams(node, dsParam);
        }


        /// <summary>
        /// Parameters are loaded before filtering, because every condition is checked against
        /// NodeParam.
        /// </summary>
        public static void FilterTree(TreeView treeFider, ViewTreeFilter treeFlt, DM dm, bool delEmptyNodes = true)
        {
            LoadNodesParams(treeFider, dm);
            
            for (int i = 0; i < treeFider.Nodes.Count; i++)
            {
                ViewTreeNode node = (ViewTreeNode)treeFider.Nodes[i];
                bool findPOINTandDeleted = false;

                bool isFinde = false;
                foreach (ViewTreeFilterCond cond in treeFlt.cond)
                {
                    // A METER condition also applies to FIDER nodes. Each matching condition
                    // resets the flag, so the last matching condition in cond decides whether the
                    // node is deleted.
                    if (node.TypeDenom == cond.denom || (node.TypeDenom == "FIDER" && cond.denom == "METER"))
                    {
                        if (node.NodeParam.Contains(cond.param))
                        {
                            findPOINTandDeleted = true;
                            foreach (string val in cond.val)
                                if (node.NodeParam[cond.param].ToString() == val || (node.NodeParam[cond.param].ToString() == "" && val == Properties.CommonResource.cNoValue))
                                {
                                    findPOINTandDeleted = false;
                                    break;
                                }
                        }
                        else findPOINTandDeleted = true;

                        isFinde = true;
                    }
                }

                // Leaf-type nodes that no condition matched are removed too. Removing a node drops
                // its whole subtree.
                if ( findPOINTandDeleted || (!isFinde && (node.TypeDenom == "FIDER" || node.TypeDenom == "CALCDATA" || node.TypeDenom == "LINK" || node.TypeDenom == "TARIFF")))
                {
                    //удаляем счетчик если не соответствует фильтру
                    node.Remove();
                    i--;
                }
                else
                {
                    // isFinde is passed down, so once a node has matched a condition, its
                    // descendants count as matched.
                    FilterNode(node, treeFlt, isFinde);
                }
            }
            // For example, a FIDER removed by its METER condition may leave its group empty, and
            // that group is then pruned here.
            if (delEmptyNodes)
                DeleteEmptyNodes(treeFider);
        }

        /// <summary>
        /// Same test as at root level, with the matched state inherited from the parent. The one
        /// difference is that a missing parameter keeps the node when the condition lists cNoValue.
        /// </summary>
        public static void FilterNode(ViewTreeNode treeNode, ViewTreeFilter treeFlt, bool isFinde_)
        {
            for (int i = 0; i < treeNode.Nodes.Count; i++)
            {
                ViewTreeNode node = (ViewTreeNode)treeNode.Nodes[i];
                bool findPOINTandDeleted = false;

                bool isFinde = isFinde_;
                foreach (ViewTreeFilterCond cond in treeFlt.cond)
                {
                    if (node.TypeDenom == cond.denom || (node.TypeDenom == "FIDER" && cond.denom == "METER"))
                    {
                        if (node.NodeParam.Contains(cond.param))
                        {
                            findPOINTandDeleted = true;
                            foreach (string val in cond.val)
                                if (node.NodeParam[cond.param].ToString() == val || (node.NodeParam[cond.param].ToString() == "" && val == Properties.CommonResource.cNoValue))
                                {
                                    findPOINTandDeleted = false;
                                    break;
                                }
                        }
                        else if (!cond.val.Contains(Properties.CommonResource.cNoValue)) findPOINTandDeleted = true;

                        isFinde = true;
                    }

                }
                if (findPOINTandDeleted || (!isFinde && (node.TypeDenom == "FIDER" || node.TypeDenom == "CALCDATA" || node.TypeDenom == "LINK" || node.TypeDenom == "TARIFF")))
                {
                    //удаляем счетчик если не соответствует фильтру
                    node.Remove();
                    // The index steps back after Remove so that the next sibling is not skipped.
                    i--;
                }
                else
                {
                    FilterNode(node, treeFlt, isFinde);
                }
            }
        }

		/// <summary>
		/// True for CDDIR and CDDIRGROUP rows, which loadTreeFromPoint moves to the front or back
		/// of a level.
		/// </summary>
		internal static bool fj(DataRow r)
		{
			return (new string[] { "CDDIR", "CDDIRGROUP" }).Contains(r["typedenom"].ToString());
		}
	}
}
