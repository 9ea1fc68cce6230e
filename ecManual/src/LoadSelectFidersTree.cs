/*
 * Builds a configuration tree of ConfTreeNode items from the v_Conf_Tree view. Rows are filtered
 * in SQL by type, element type, feeder lists, deleted flag, meter mode and the user's allowed
 * nodes, then nested by parentref and pruned of branches with no usable leaf. The shorter LoadTree
 * overloads pass defaults down to the thirteen-parameter one. FIDER, CALCDATA, LINK and TARIFF
 * nodes act as leaves for the check and list helpers, which read or set ids as comma-separated
 * text, either IdReal or node Name. SafeIdList filters every id list before it is joined into SQL
 * and is also used by LoadGroupTree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// дерево конфигурации для выбора фидеров
    /// </summary>
    public static class LoadSelectFidersTree
    {
        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, string Fiders, bool useMeters, bool useDel, string schetMode)
        {
            // Defaults: no ignore list. The call goes on through the overload that sets useSerial
            // false and useLink true.
            LoadTree(ConfTree, dm, ilTree, eType, Fiders, string.Empty, useMeters, useDel, schetMode);
        }

        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, string Fiders, bool useMeters, bool useDel, string schetMode, bool useSerial)
        {
            // Keeps LINK rows and has no ignore list.
            LoadTree(ConfTree, dm, ilTree, eType, Fiders, string.Empty, useMeters, useDel, schetMode, useSerial, true);
        }

        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, string Fiders,
            string fidersToIgnore, bool useMeters, bool useDel, string schetMode)
        {
            // Serial numbers are not shown and LINK rows are kept.
            LoadTree(ConfTree, dm, ilTree, eType, Fiders, fidersToIgnore, useMeters, useDel, schetMode, false, true);
        }

        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, string Fiders,
            string fidersToIgnore, bool useMeters, bool useDel, string schetMode, bool useSerial,
            bool useLink)
        {
            // Sorts by number and does not use the billing serial.
            LoadTree(ConfTree, dm, ilTree, eType, Fiders, fidersToIgnore, useMeters, useDel, schetMode, useSerial,
                TreeSortOrder.Number, useLink, false);
        }

        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, string Fiders,
            string fidersToIgnore, bool useMeters, bool useDel, string schetMode, bool useSerial,
            TreeSortOrder sort, bool useLink)
        {
            // The billing serial join is off.
            LoadTree(ConfTree, dm, ilTree, eType, Fiders, fidersToIgnore, useMeters, useDel, schetMode, useSerial, sort,
                useLink, false);

        }

        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, string Fiders,
            string fidersToIgnore, bool useMeters, bool useDel, string schetMode, bool useSerial,
            TreeSortOrder sort, bool useLink, bool useBillingNum)
        {
            // Main loader: builds the query, fills the tree from parentref 0 down and then prunes
            // empty branches.
            ConfTree.Nodes.Clear();
            ConfTree.ImageList = ilTree;
            ConfTree.AfterCheck += StateChecker.ConfTree_AfterCheck;
            // выбираем все фидеры и счетчики из таблицы v_Conf_Tree
            string Qry = useBillingNum ? @"select idnode, typedenom, nodename, objref, parentref, sortnum, etype, idtype, typename, parenttype, typepic, 
nametypeschet, schetmode, del,idfiders, serial, coalesce(val, cast(serial as varchar(20))) as serial2 
from v_Conf_Tree t left join (select idfiders, val from t_schetparam p inner join t_schet s on p.idschet = s.idschet
where paramname = 'BILLING_SERIAL') b on (t.objref = b.idfiders) where 1=1 " : "select * from v_Conf_Tree where 1=1 ";
            if (!useLink)
                Qry += " and TypeDenom != 'LINK'";

            if (!useMeters)
            {
                Qry += " and TypeDenom != 'METER'";
            }

            if (!useDel)
            {
                Qry += " and del = 0";
            }

            if (!string.IsNullOrEmpty(schetMode))
            {
                // SchetMode 0 rows are always kept beside the listed modes. Example: "2, x" gives
                // "in (0,2)".
                Qry += " and SchetMode in (0," + SafeIdList(schetMode) + ")";
            }

            // An eType of 0 adds no filter. Example: eType 3 gives "eType in (0,3)", which keeps
            // the shared rows of eType 0.
            if (eType != 0)
            {
                Qry += " and eType in (0," + eType.ToString() + ")";
            }

            // Limits only FIDER and CALCDATA rows to the listed objRef ids; rows of every other
            // type pass.
            if (Fiders != "")
            {
                Qry +=
                    " and ((TypeDenom != 'FIDER' AND TypeDenom != 'CALCDATA') or ((TypeDenom = 'FIDER' OR TypeDenom = 'CALCDATA') and objRef in (" +
                    SafeIdList(Fiders) + ")))";
            }

            // Removes the listed objRef ids from FIDER, CALCDATA and TARIFF rows. Other types
            // pass.
            if (fidersToIgnore != "")
            {
                Qry +=
                    " and ((TypeDenom != 'FIDER' AND TypeDenom != 'CALCDATA' AND TypeDenom != 'TARIFF') or ((TypeDenom = 'FIDER' OR TypeDenom = 'CALCDATA' OR TypeDenom = 'TARIFF') and objRef not in (" +
                    SafeIdList(fidersToIgnore) + ")))";
            }
            // The value "0" lifts the restriction. Any other list limits rows to those idNode
            // values.
            if (MainVar.UserInfo.UzelFullListStr != "0")
            {
                Qry += string.Format(" and idNode in ({0})", SafeIdList(MainVar.UserInfo.UzelFullListStr));
            }
            DataSet ds = new DataSet();
            // On query failure the tree is left empty, since it was already cleared.
            if (!dm.ExecQry(ds, "v_Conf_Tree", Qry))
            {
                return;
            }
            loadTreeFromPoint(ConfTree, ds, ilTree, null, useSerial, sort, useBillingNum);
            // Pruning runs after the whole tree exists, so branches left without leaves by the
            // filters above disappear.
            DeleteEmptyNodes(ConfTree, useMeters);
        }

        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, int eType, bool useFiders)
        {
            // Short loader without the del, schetMode or user node filters.
            ConfTree.Nodes.Clear();
            ConfTree.ImageList = ilTree;
            ConfTree.AfterCheck += StateChecker.ConfTree_AfterCheck;
            // выбираем все фидеры и счетчики из таблицы v_Conf_Tree
            string Qry = "select * from v_Conf_Tree where 1=1";
            if (!useFiders)
            {
                // With useFiders false, only structural nodes remain.
                Qry += " and TypeDenom != 'METER' and TypeDenom != 'FIDER' AND TypeDenom != 'CALCDATA' and TypeDenom != 'LINK' ";
            }
            if (eType != 0)
            {
                Qry += " and eType in (0," + eType.ToString() + ")";
            }
            DataSet ds = new DataSet();
            if (!dm.ExecQry(ds, "v_Conf_Tree", Qry))
            {
                return;
            }
            loadTreeFromPoint(ConfTree, ds, ilTree, null, false);
            // With useMeter false, empty leaves are removed unless they are LINK, FIDER, CALCDATA
            // or TARIFF.
            DeleteEmptyNodes(ConfTree, false);
        }
        /// <summary>
        /// загрузка дерева конфигурации все варианты
        /// </summary>
        /// <param name="ConfTree"></param>
        /// <param name="dm"></param>
        /// <param name="ilTree"></param>
        /// <param name="useFiders"></param>
        /// <param name="showCalcData"></param>
        public static void LoadTree(TreeView ConfTree, DM dm, ImageList ilTree, bool useFiders, bool showCalcData, TreeSortOrder sort = TreeSortOrder.Alphabet)
        {
            // Sorts alphabetically by default. Calculated-data folders are hidden unless
            // showCalcData is set. DeleteEmptyNodes is not called, so empty branches stay.
            ConfTree.Nodes.Clear();
            ConfTree.ImageList = ilTree;
            ConfTree.AfterCheck += StateChecker.ConfTree_AfterCheck;
            var qry = "SELECT * FROM v_conf_tree WHERE 1 = 1";

            if (!useFiders)
                qry += " AND typedenom != 'METER' AND typedenom != 'FIDER' AND typedenom != 'CALCDATA'  AND typedenom != 'LINK' ";

            if(!showCalcData)
                qry += " AND typedenom != 'CDDIR' AND typedenom != 'CDDIRGROUP'";

            if (MainVar.UserInfo.UzelFullListStr != "0")
            {
                qry += string.Format(" and idNode in ({0})", SafeIdList(MainVar.UserInfo.UzelFullListStr));
            }
            var ds = new DataSet();
            
            // The table is added as "v_conf_tree" but read later as "v_Conf_Tree".
            // DataTableCollection matches names case-insensitively when only one table fits.
            if (!dm.ExecQry(ds,"v_conf_tree" , qry))
                return;

            loadTreeFromPoint(ConfTree, ds, ilTree, null, false, sort);
        }

        private static void loadTreeFromPoint(TreeView ConfTree, DataSet ds, ImageList ilConfTree, TreeNode parentNode,
            bool useSerial)
        {
            // Sorts by number.
            loadTreeFromPoint(ConfTree, ds, ilConfTree, parentNode, useSerial, TreeSortOrder.Number);
        }

        private static void loadTreeFromPoint(TreeView confTree, DataSet ds, ImageList ilConfTree, TreeNode parentNode,
            bool useSerial, TreeSortOrder sort)
        {
            // Without the billing serial.
            loadTreeFromPoint(confTree, ds, ilConfTree, parentNode, useSerial, sort, false);
        }
        private static void loadTreeFromPoint(TreeView ConfTree, DataSet ds, ImageList ilConfTree, TreeNode parentNode, bool useSerial, TreeSortOrder sort, bool useSerialBilling)
        {
            // parentNode.Name holds idNode, so children are matched by their parentref; the root
            // uses 0.
            var parent = parentNode != null ? Convert.ToInt32(parentNode.Name) : 0;
            string order = string.Empty;
            // Number sorts by sortnum, then objref, then nodename; Alphabet sorts by nodename,
            // then objref.
            switch (sort)
            {
                case TreeSortOrder.Number:
                    order = "sortnum, objref, nodename";
                    break;
                case TreeSortOrder.Alphabet:
                    order = "nodename, objref";
                    break;
            }

            // Ищем все узлы, содержащиеся по parentref
            IEnumerable<DataRow> nodes = ds.Tables["v_Conf_Tree"].Select("parentref = " + parent, order);
            // The cast holds because every node added by addNode is a ConfTreeNode. The
            // null-conditional gives null for the root.
            var cc = ((ConfTreeNode) parentNode)?.TypeDenom;

            // Under a CDDIR or CDDIRGROUP parent, CDDIR-type children come first. At the root they
            // come last. Example: root rows [CDDIR A, OBJ B, OBJ C] load as B, C, A. Where keeps
            // the Select order within each part.
            if (cc == "CDDIR" || cc == "CDDIRGROUP")
            {
                nodes = nodes.Where(r => fi(r)).Concat(nodes.Where(r => !fi(r)));
            }
            else if (parent == 0)
            {
                nodes = nodes.Where(r => !fi(r)).Concat(nodes.Where(r => fi(r)));
            }
            foreach (var r in nodes)
            {
                var newNode = addNode(ConfTree, ilConfTree, r, parentNode, useSerial, useSerialBilling);
                // Every row is searched for children, whatever its type.
                loadTreeFromPoint(ConfTree, ds, ilConfTree, newNode, useSerial, sort, useSerialBilling);
            }
        }
        private static TreeNode addNode(TreeView ConfTree, ImageList ilConfTree, DataRow row, TreeNode parentNode, bool useSerial, bool useSerialBilling)
        {
            // Serial is read for every row, so the query must supply that column; Serial2 exists
            // only in the billing query.
            var idNode = row["idNode"].ToString();
            var TypeDenom = row["TypeDenom"].ToString();
            var typeName = row["TypeName"].ToString();
            var nodeName = row["NodeName"].ToString();
            var serial = row["Serial"].ToString();
            var serial2 = useSerialBilling ? row["Serial2"].ToString() : row["Serial"].ToString();
            // FIDER and LINK names get the plain serial only when useSerial is set and billing is
            // off. With billing on, serial2 is shown even if useSerial is false. Example: "F1"
            // with no serial shows as "F1 (" plus cSerialNotPresent plus ")".
            if (((TypeDenom == "FIDER") || (TypeDenom == "LINK")) & (useSerial && !useSerialBilling))
                nodeName += $" ({(string.IsNullOrEmpty(serial) ? Properties.CommonResource.cSerialNotPresent : serial)})";
            if (((TypeDenom == "FIDER") || (TypeDenom == "LINK")) & (useSerialBilling))
                nodeName += $" ({(string.IsNullOrEmpty(serial2) ? Properties.CommonResource.cSerialNotPresent : serial2)})";
            var isDel = row["Del"].ToString() == "1";
            // A missing or non-numeric objRef leaves IdReal at 0. eType and idType use int.Parse,
            // which throws on empty values.
            int.TryParse(row["objRef"].ToString(), out var idReal);
            var eType = int.Parse(row["eType"].ToString());
            var idType = int.Parse(row["idType"].ToString());

            var newNode = new ConfTreeNode
            {
                Name = idNode,
                Text = nodeName,
                IdReal = idReal,
                TypeDenom = TypeDenom,
                TypeName = typeName,
                IDType = idType,
                IsDel = isDel,
                EType = eType
            };
            var nameTypeSchet = row["NameTypeSchet"].ToString();
            newNode.ImageIndex = GetNumImage(TypeDenom, nameTypeSchet, isDel, ilConfTree);
            newNode.SelectedImageIndex = newNode.ImageIndex;
            if (parentNode != null)
            {
                // A node whose Name already exists among its siblings is not added again.
                // Top-level nodes are added without this check.
                if (parentNode.Nodes.Find(newNode.Name, false).Length == 0)
                {
                    parentNode.Nodes.Add(newNode);
                }
            }
            else
            {
                ConfTree.Nodes.Add(newNode);
            }
            return newNode;
        }
        /// <summary>
        /// выбираем картинку для типа схемы в соответствии с ее основным типом
        /// </summary>
        /// <param name="TypeDenom">основной тип схемы</param>
        /// <param name="NameTypeSchet"></param>
        /// <param name="isDel"></param>
        /// <param name="ilConfTree"></param>
        /// <returns></returns>
        private static int GetNumImage(string TypeDenom, string NameTypeSchet, bool isDel, ImageList ilConfTree)
        {
            // Example for a deleted meter whose type has no image: IndexOfKey("METER") is used,
            // then 1 is added. This relies on the deleted-meter icon directly following the live
            // one in the ImageList. If neither key exists, -1 becomes 0. Deletion does not change
            // icons for other types.
            int ind;    // определить картинку
                        // если TypeDenom = METER, то
            if (TypeDenom == "METER")
            {
                // определяем картинку по типу счетчика - NameTypeSchet, если не определено - TypeDenom
                ind = ilConfTree.Images.IndexOfKey(NameTypeSchet);
                if (ind == -1)
                {
                    ind = ilConfTree.Images.IndexOfKey("METER");
                }
                if (isDel)
                {
                    ind = ind + 1;
                }
            }
            else
            {
                ind = ilConfTree.Images.IndexOfKey(TypeDenom);
                if (ind == -1)
                {
                    ind = ilConfTree.Images.IndexOfKey("EMPTY");
                }
            }
            return ind;
        }
        /// <summary>
        /// Post-order pruning: children are pruned first, so a parent whose children are all
        /// removed is then judged as empty itself. i-- keeps the index on the next node after
        /// Remove shifts the list.
        /// </summary>
        private static void DeleteEmptyNodes(TreeView ConfTree, bool useMeter)
        {
            for (int i = 0; i < ConfTree.Nodes.Count; i++)
            {
                ConfTreeNode nd = (ConfTreeNode)ConfTree.Nodes[i];
                DeleteEmptyNode(nd, useMeter);

                if (nd.Nodes.Count == 0)
                {
                    // Without meters, empty nodes are removed unless they are LINK or FIDER. With
                    // meters, empty nodes are removed unless they are METER, so a feeder without
                    // meters drops out. CALCDATA and TARIFF are always kept.
                    if (
                        ((nd.TypeDenom != "LINK") && (nd.TypeDenom != "FIDER") && !useMeter)
                        || ((nd.TypeDenom != "METER") & useMeter)
                        )
                    {
                        if ((nd.TypeDenom != "CALCDATA") && (nd.TypeDenom != "TARIFF"))
                        {
                            nd.Remove();
                            i--;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Same pruning for one subtree.
        /// </summary>
        private static void DeleteEmptyNode(ConfTreeNode Node, bool useMeter)
        {
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                ConfTreeNode nd = (ConfTreeNode)Node.Nodes[i];
                DeleteEmptyNode(nd, useMeter);

                if (nd.Nodes.Count == 0)
                {
                    if (
                        ((nd.TypeDenom != "LINK") && (nd.TypeDenom != "FIDER") && !useMeter)
                        || ((nd.TypeDenom != "METER") & useMeter)
                        )
                    {
                        if ((nd.TypeDenom != "CALCDATA") && (nd.TypeDenom != "TARIFF"))
                        {
                            nd.Remove();
                            i--;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// выбор отмеченных фидеров
        /// </summary>
        /// <param name="ConfTree"></param>
        /// <returns></returns>
        public static string GetCheckedFiders(TreeView ConfTree)
        {
            // Returns IdReal, not the node Name, of every ticked leaf-type node, e.g. "40,41".
            // Leaf types are not searched for children. The same IdReal under two branches appears
            // twice.
            string str = "";
            string strZap = "";
            foreach (ConfTreeNode nd in ConfTree.Nodes)
            {
                if (nd.TypeDenom == "FIDER" || nd.TypeDenom == "CALCDATA" || nd.TypeDenom == "LINK" || nd.TypeDenom == "TARIFF")
                {
                    if (nd.Checked)
                    {
                        str = str + strZap + nd.IdReal.ToString();
                        strZap = ",";
                    }
                }
                else
                {
                    string fid = CheckedFiders(nd);
                    if (fid != "")
                    {
                        str = str + strZap + fid;
                        strZap = ",";
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Same collection for one subtree. Returns "" when nothing is ticked, so the caller adds
        /// no separator.
        /// </summary>
        private static string CheckedFiders(ConfTreeNode Node)
        {
            string str = "";
            string strZap = "";
            foreach (ConfTreeNode nd in Node.Nodes)
            {
                if (nd.TypeDenom == "FIDER" || nd.TypeDenom == "CALCDATA" || nd.TypeDenom == "LINK" || nd.TypeDenom == "TARIFF")
                {
                    if (nd.Checked)
                    {
                        str = str + strZap + nd.IdReal.ToString();
                        strZap = ",";
                    }
                }
                else
                {
                    string fid = CheckedFiders(nd);
                    if (fid != "")
                    {
                        str = str + strZap + fid;
                        strZap = ",";
                    }
                }
            }
            return str;
        }
        public static void SetCheckedFiders(TreeView ConfTree, string Fiders)
        {
            ArrayList aFid = new ArrayList();
            // Empty items are skipped, and a non-numeric item throws FormatException.
            foreach (string s in Fiders.Split(','))
            {
                if (s != "")
                {
                    aFid.Add(int.Parse(s));
                }
            }
            SetCheckedFiders(ConfTree, aFid);
        }
        public static void SetCheckedFiders(TreeView ConfTree, ArrayList Fiders)
        {
            // Ticks leaf-type nodes whose IdReal is in Fiders and expands them, then clears the
            // selection. Other ticks are not cleared. Each Checked change raises AfterCheck, which
            // runs the StateChecker handler attached in LoadTree.
            foreach (ConfTreeNode nd in ConfTree.Nodes)
            {
                if (nd.TypeDenom == "FIDER" || nd.TypeDenom == "CALCDATA" || nd.TypeDenom == "LINK" || nd.TypeDenom == "TARIFF")
                {
                    if (Fiders.Contains(nd.IdReal))
                    {
                        nd.Checked = true;
                        ConfTree.SelectedNode = nd;
                        nd.Expand();
                        ConfTree.SelectedNode = null;
                    }
                }
                else
                {
                    CheckFiders(nd, Fiders);
                }
            }
        }
        private static void CheckFiders(ConfTreeNode Node, ArrayList Fiders)
        {
            // Uses nd.TreeView, so the node must already be attached to a tree.
            foreach (ConfTreeNode nd in Node.Nodes)
            {
                if (nd.TypeDenom == "FIDER" || nd.TypeDenom == "CALCDATA" || nd.TypeDenom == "LINK" || nd.TypeDenom == "TARIFF")
                {
                    if (Fiders.Contains(nd.IdReal))
                    {
                        nd.Checked = true;
                        nd.TreeView.SelectedNode = nd;
                        nd.Expand();
                        nd.TreeView.SelectedNode = null;
                    }
                }
                else
                {
                    CheckFiders(nd, Fiders);
                }
            }
        }

        /// <summary>
        /// Returns every leaf-type id under CurNode regardless of ticks. If CurNode is itself a
        /// leaf type, its own IdReal is returned. Null gives "".
        /// </summary>
        public static string GetFiderList(ConfTreeNode CurNode)
        {
            if (CurNode == null)
            {
                return "";
            }
            if (CurNode.TypeDenom == "FIDER" || CurNode.TypeDenom == "CALCDATA" || CurNode.TypeDenom == "LINK" || CurNode.TypeDenom == "TARIFF")
            {
                return CurNode.IdReal.ToString();
            }
            else
            {
                string Str = "";
                string strZap = "";
                foreach (ConfTreeNode nd in CurNode.Nodes)
                {
                    if (nd.TypeDenom == "FIDER" || nd.TypeDenom == "CALCDATA" || nd.TypeDenom == "LINK" || nd.TypeDenom == "TARIFF")
                    {

                        Str = Str + strZap + nd.IdReal.ToString();
                        strZap = ",";
                    }
                    else
                    {
                        string dop = GetFiderList(nd);
                        if (dop != "")
                        {
                            Str = Str + strZap + dop;
                            strZap = ",";
                        }
                    }
                }
                return Str;
            }
        }

        public static string GetCheckedNodes(TreeView ConfTree)
        {
            // Collects Name (idNode) of every ticked node of any type. A parent comes before its
            // descendants, and every node is searched for children.
            var str = string.Empty;
            var strZap = string.Empty;
            foreach (ConfTreeNode nd in ConfTree.Nodes)
            {
                if (nd.Checked)
                {
                    str = str + strZap + nd.Name;
                    strZap = ",";
                }
                var nodes = CheckedNodes(nd);
                if (nodes != string.Empty)
                {
                    str = str + strZap + nodes;
                    strZap = ",";
                }
            }
            return str;
        }
        private static string CheckedNodes(ConfTreeNode Node)
        {
            var str = string.Empty;
            var strZap = string.Empty;
            foreach (ConfTreeNode nd in Node.Nodes)
            {
                if (nd.Checked)
                {
                    str = str + strZap + nd.Name;
                    strZap = ",";
                }
                var nodes = CheckedNodes(nd);
                if (nodes != string.Empty)
                {
                    str = str + strZap + nodes;
                    strZap = ",";
                }
            }
            return str;
        }

        public static void SetCheckedNodes(TreeView ConfTree, string nodeIds)
        {
            // Names are compared as exact strings. Empty items from ",," are dropped.
            var checks = nodeIds.Split(new [] {','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (ConfTreeNode nd in ConfTree.Nodes)
            {
                if (checks.Contains(nd.Name))
                {
                    // At the top level the matched node itself is expanded. Below it, CheckNodes
                    // expands the matched node's parent chain.
                    ExpandToParent(nd);
                    nd.Checked = true;
                }
                CheckNodes(nd, checks);
            }
        }

        private static void CheckNodes(ConfTreeNode node, string[] ids)
        {
            foreach (ConfTreeNode nd in node.Nodes)
            {
                if (ids.Contains(nd.Name))
                {
                    nd.Checked = true;
                    ExpandToParent(node);
                }
                CheckNodes(nd, ids);
            }
        }

        private static void ExpandToParent(TreeNode node)
        {
            // Expands the node and then each ancestor up to the root.
            node.Expand();
            if (node.Parent != null)
            {
                ExpandToParent(node.Parent);
            }
        }

        /// <summary>
        /// Список шаблонов погрузки каналов в выделенном узле конфигурации
        /// </summary>
        /// <param name="CurNode">Текущий узел конфигурации</param>
        /// <returns></returns>
        public static string GetShinasList(ConfTreeNode CurNode)
        {
            // Returns SHINA node Names (idNode), not IdReal. Searching stops at a SHINA node, so
            // SHINA nodes nested under another SHINA node are not listed.
            if (CurNode == null)
            {
                return string.Empty;
            }
            if (CurNode.TypeDenom == "SHINA")
            {
                return CurNode.Name;
            }
            var shinas = "";
            var delimiter = "";
            foreach (ConfTreeNode nd in CurNode.Nodes)
            {
                if (nd.TypeDenom == "SHINA")
                {
                    shinas = shinas + delimiter + nd.Name;
                    delimiter = ",";
                }
                else
                {
                    var dop = GetShinasList(nd);
                    if (dop != string.Empty)
                    {
                        shinas = shinas + delimiter + dop;
                        delimiter = ",";
                    }
                }
            }
            return shinas;
        }

        internal static bool fi(DataRow r)
        {
            // True for CDDIR and CDDIRGROUP rows. loadTreeFromPoint uses it to order those rows.
            return new[] {"CDDIR", "CDDIRGROUP"}.Contains(r["typedenom"].ToString());
        }

        /// <summary>
        /// оставляет в списке через запятую только целые числа
        /// </summary>
        internal static string SafeIdList(string list)
        {
            // Null or empty input gives "".
            if (string.IsNullOrEmpty(list))
                return string.Empty;
            // Example: " 5, x,7 " becomes "5,7" and "abc" becomes "". long.TryParse accepts a
            // leading sign such as "-3" and rejects values outside the long range.
            return string.Join(",", list.Split(',')
                .Select(s => s.Trim())
                .Where(s => long.TryParse(s, out _)));
        }
    }
}
