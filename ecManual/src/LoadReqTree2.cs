/*
 * Builds a WinForms TreeView of request-tree nodes (ROOT, GROUP, PORT, USPD, FIDER) from a
 * database query, and collects port ids from selected nodes. LoadTree composes SQL that depends on
 * the database type, the speed-tree mode and the LoadTreeParams flags, fetches a DataSet and may
 * first remove the node being reloaded. It then hands the rows to loadTreeFromPoint, which
 * recurses by parentref and calls addNode, which uses GetNumImage to pick icons. Static fields
 * keep, across calls, whether nodetree2 exists, the GROUP and PORT image indices and an
 * allowed-port list. GetSelectedPorts either walks already loaded nodes through
 * GetPortsList/GetPortsListStr or asks the database through getNodeAllowedPorts, optionally
 * reloading the subtree first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public static class LoadReqTree2
    {
        /// <summary>
        /// Mutates param as it goes: fullRefresh is forced to true when a new root is created, and
        /// findNode "-1" is turned into "0" after loading.
        /// </summary>
        public static void LoadTree( LoadTreeParams param )
        {
            var ReqTree = param.treeView;

            // On a non-PG database, on a findNode of "", "0" or "-1", or on a full refresh, the
            // tree is rebuilt from scratch. Otherwise (PG partial reload) existing nodes stay and
            // only the subtree of findNode is replaced below.
            if (
                (Config.Instance.DB_TYPE != "PG")
                || param.findNode == ""
                || param.findNode == "0"
                || param.fullRefresh
                || param.findNode == "-1"
                )
            {
                ReqTree.Nodes.Clear();
                ReqTree.ImageList = param.ilTree;
            }

            bool f_addRoot = false;

            #region root
            // An empty tree gets a synthetic root named "0" with IdReal 0, so rows with parentref
            // 0 attach under it because loadTreeFromPoint uses a node's Name as the parent id.
            if (ReqTree.Nodes.Count <= 0)
            {
                ReqTreeNode newRootNode = new ReqTreeNode();
                newRootNode.Text = Properties.CommonResource.cServer;
                newRootNode.Name = "0";
                newRootNode.ImageIndex = GetNumImage("ROOT", "", true, 0, param.ilTree);
                newRootNode.SelectedImageIndex = newRootNode.ImageIndex;
                newRootNode.ContextMenuStrip = param.pMenu;
                newRootNode.IdReal = 0;
                newRootNode.TypeNode = "ROOT";
                newRootNode.IsActive = true;
                newRootNode.Mode = 0;
                newRootNode.IdSchet = 0;
                ReqTree.Nodes.Add(newRootNode);
                f_addRoot = true;
                param.fullRefresh = true;
            }
            #endregion

            string query;
            // Speed-tree mode reads only part of the tree with a recursive CTE starting at where1.
            // The joins add Active, Mode, serial, callnum and the meter type, each taken from the
            // table matching the row's TypeNode.
            if (Config.Instance.DB_TYPE == "PG" && MainVar.UseSpeedTree)
            {
                string template = @"SELECT * FROM (
WITH RECURSIVE tree AS(SELECT v.*, 1 as level FROM t_ReqTree v WHERE {0}
		UNION ALL
		SELECT c.*, level + 1 as level
		FROM t_ReqTree c, tree t
		WHERE c.parentref = t.idnode
	) 
	Select
        t.*,
	    coalesce(coalesce(port.Active, coalesce(uspd.isActive, m.isActive)), 1) as Active,
        coalesce(port.portMode, coalesce(ts.schetMode, 0)) as Mode, serial,
        coalesce(asdu, cast(m.callnum as varchar)) as callnum, ts.nametypeschet, m.idSchet
	FROM tree t
   left join t_Ports port on port.idPorts=t.ObjRef and t.TypeNode='PORT'
   left join t_systemUSPD uspd on uspd.iduspd=t.ObjRef and t.TypeNode='USPD'
   left join t_fiders f on f.idfiders=t.ObjRef and t.TypeNode='FIDER'
   left join t_schet m on m.idfiders=f.idfiders and fgetidschet(f.idFiders, null)=m.idschet
   left join sp_typeSchet ts on ts.idTypeSchet=m.idtypeSchet	
{1}) tt where 1=1";

                string where1;
                // Without a new root the query starts at the reloaded node itself (or 0 when
                // findNode is empty), so that node and its descendants come back; with a new root
                // it starts at the top-level rows. The start rows have level 1.
                if (!f_addRoot)
                    where1 = "idnode=" + (string.IsNullOrEmpty(param.findNode) ? "0" : param.findNode);
                else
                    where1 = "parentref=0";

                string where2;
                // A filter keeps only the ids returned by ReqTree2 for the quote-escaped filter
                // text. Otherwise depth is capped: StartTreeLevelCount on first load, 100 when
                // readAllSubNodes, else NextTreeLevelCount+1, since level 1 is the reloaded node.
                // Example: NextTreeLevelCount 2 gives level<=3, meaning the node, its children and
                // grandchildren.
                if (!string.IsNullOrEmpty(param.filterNodes))
                    where2 = "where idnode in (select ReqTree2('" + param.filterNodes.Replace("'", "''") + @"',0))";
                else
                    where2 = @"where level<=" +
                             (f_addRoot ? TreeSql.StartTreeLevelCount :
                                 (param.readAllSubNodes ? 100 : (TreeSql.NextTreeLevelCount + 1)));

                // The trailing "where 1=1" outside the subquery lets every later clause be
                // appended with AND.
                query = string.Format(template, where1, where2);
            }
            else
            {
                // Any other case reads the whole view; the filters below still apply.
                query = "select * from v_ReqTree where 1=1";
            }

            // The user's node list restricts the tree only on PG or MS, with a non-empty UzelList
            // and a database version of at least 4.1.3. A list containing "0" skips the
            // restriction.
            if ((Config.Instance.DB_TYPE == "PG") || (Config.Instance.DB_TYPE == "MS"))
                if (!string.IsNullOrEmpty(MainVar.UserInfo.UzelList) && MainVar.CompareVersion(MainVar.DB_VERS, "4.1.3") >= 0)
                    if (!MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
                    {
                        // Resolved once per process: PG is taken to have nodetree2, and MS checks
                        // OBJECT_ID. If dm is null on MS the first time, false is cached for all
                        // later calls.
                        if (haveNodetree2 == null)
                        {
                            if (Config.Instance.DB_TYPE == "PG")
                            {
                                haveNodetree2 = true;
                            }
                            else if (Config.Instance.DB_TYPE == "MS" && param.dm != null)
                            {
                                object val = param.dm.GetObject(false, "select OBJECT_ID('dbo.nodetree2')");
                                haveNodetree2 = val != null && !(val is DBNull);
                            }
                            else
                            {
                                haveNodetree2 = false;
                            }
                        }
                        if (haveNodetree2.Value)
                        {
                            // Quotes are doubled because the list is embedded in a SQL string
                            // literal.
                            string uzelList = MainVar.UserInfo.UzelList.Replace("'", "''");
                            if (MainVar.cDB_TYPE == "MS")
                            {
                                // The MS form unions four id sets, each expanded through reqtree
                                // with CROSS APPLY. The first is FIDER nodes whose objref lies in
                                // the user's nodes. The second is FIDER nodes that are idmaster in
                                // t_fiderlink for such feeders. The third is PORT nodes past the
                                // fixed modify_date cutoff that have no t_portdescr rows. The
                                // fourth is GROUP nodes with no PORT or GROUP children, expanded
                                // with second argument 2.
                                query += $@" AND idnode in 
(
  SELECT r.id FROM
  (
   (select idnode from t_reqtree where typenode='FIDER' and objref in (select objref from t_conftree where idnode in 
 	 (select * from {MainVar.FuncPrefix}nodetree2('{uzelList}', 1)) and typedenom='FIDER')) i
   CROSS APPLY (select distinct n.id from {MainVar.FuncPrefix}reqtree(i.idnode,0) n) r
  )
  UNION 
  SELECT u.id FROM
  (
   (select idnode from t_reqtree where typenode='FIDER' and objref in
	 (select distinct idmaster from t_fiderlink where idslave in (select objref from t_conftree where typedenom='FIDER' 
		and idnode in (select * from {MainVar.FuncPrefix}nodetree2('{uzelList}', 1))))) i
   CROSS APPLY (select distinct n.id from {MainVar.FuncPrefix}reqtree(i.idnode,0) n) u
  )
  UNION
  SELECT distinct u.id from 
  (
	(SELECT idnode from t_reqtree t
	join t_ports p on t.typenode='PORT' and p.idports=t.objref and p.modify_date>={MainVar.DateToDateFormat(new DateTime(2000,1,1))} 
	left join t_portdescr d on d.idports=p.idports
	group by t.idnode having count(d.idports)=0) i
    CROSS APPLY (select distinct n.id from {MainVar.FuncPrefix}reqtree(i.idnode,0) n) u
  )
  UNION
  SELECT distinct u.id from 
  (
	(SELECT idnode from t_reqtree t where typenode='GROUP' and not exists (select 1 from t_reqtree where parentref=t.idnode and typenode in ('PORT','GROUP'))) i
	CROSS APPLY (select distinct n.id from {MainVar.FuncPrefix}reqtree(i.idnode,2) n) u
  )
)";
                            }
                            else 
                            {
                                // The PG form keeps only the first two sets of the MS form, joined
                                // with OR.
                                query +=
                                    " AND idnode in (select distinct reqtree(i.idnode,0) from" +
                                    $"(select idnode from t_reqtree where typenode='FIDER' and objref in (select objref from t_conftree where idnode in (select * from {MainVar.FuncPrefix}nodetree2('{uzelList}', 1)) and typedenom='FIDER')) i) " +
                                    Environment.NewLine +
                                    $" OR idnode in (select distinct reqtree(z.idnode, 0) from" +
                                    $"(select idnode from t_reqtree where typenode='FIDER' and objref in" +
                                    $" (select distinct idmaster from t_fiderlink where idslave in (select objref from t_conftree where typedenom='FIDER' and idnode in (select * from {MainVar.FuncPrefix}nodetree2('{uzelList}', 1))))) z)";
                            }
                        }
                    }

            // Hiding meters drops both FIDER and USPD rows.
            if (!param.showMeters)
                query += " AND typenode<>'FIDER' and typenode<>'USPD'";

            // Keeps all non-PORT rows and only ports with mode 0; "mode" is quoted for PG.
            if (param.onlyReq)
                query += " AND (typenode<>'PORT' or (typenode='PORT' and \"mode\"=0))";

            if (param.onlyActive)
                query += " AND active=1";

            query += " order by SortNum, ObjRef";

            DataSet ds;
            // The ExecQry path loads into a table named "v_ReqTree", the name loadTreeFromPoint
            // reads. On any load failure the method returns, leaving the tree as it was after the
            // optional clear.
            if (MainVar.UseSpeedTree && string.IsNullOrEmpty(param.filterNodes))
            {
                ds = TreeData.GetDataSet(TreeControl.eTreeType.ReqPoint, query, param);
                if (ds == null) return; // Ошибка при получении данных, выйти
            }
            else
            {
                ds = new DataSet();
                if (param.dm == null || !param.dm.ExecQry(ds, "v_ReqTree", query)) return;
            }


            try
            {
                TreeNode parentNode = null;
                int parentIndex = -1;

                // For a partial reload the old node for findNode is removed. Its parent and
                // position are kept so the freshly read copy is inserted at the same index; if it
                // is not found, parentIndex stays -1 and new nodes are appended.
                if (param.findNode != "" && param.findNode != "0")
                    if (ReqTree.Nodes.Count > 0)
                    {
                        var nodes = ReqTree.Nodes.Find(param.findNode, true);
                        if (nodes.Length > 0)
                        {
                            parentNode = nodes[0].Parent;
                            parentIndex = nodes[0].Index;
                            ReqTree.Nodes.Remove(nodes[0]);
                        }
                    }

                // Falls back to the first top-level node, normally the root "0", so rows with
                // parentref 0 attach there.
                if (parentNode == null && ReqTree.Nodes.Count > 0)
                    parentNode = ReqTree.Nodes[0];
                loadTreeFromPoint(ReqTree, param.pMenu, ds, param.ilTree, parentNode, parentIndex, param.sort);
            }
            catch
            {
                // ignored
            }

            // "-1" requested a full reload, after which the root "0" is the node to show.
            if (param.findNode == "-1") param.findNode = "0";


            // After a filtered full refresh, only the first top-level node is shown and expanded.
            if (param.fullRefresh && !string.IsNullOrEmpty(param.filterNodes))
            {
                if (ReqTree.Nodes.Count > 0)
                {
                    if (param.doSelectNode)
                        ReqTree.SelectedNode = ReqTree.Nodes[0];
                    ReqTree.Nodes[0].EnsureVisible();
                    ReqTree.Nodes[0].Expand();
                    return;
                }
            }

            if (param.findNode != "")
            {
                var nodes = ReqTree.Nodes.Find(param.findNode, true);
                if (nodes.Length > 0)
                {
                    // In speed-tree mode the root is only expanded, without changing the
                    // selection.
                    if (MainVar.UseSpeedTree && param.findNode == "0")
                    {
                        nodes[0].EnsureVisible();
                        nodes[0].Expand();
                        return;
                    }

                    if (param.doSelectNode)
                        ReqTree.SelectedNode = nodes[0];
                    nodes[0].EnsureVisible();
                    nodes[0].Expand();
                }
            }
        }

        /// <summary>
        /// Null until the first call that needs it; then holds whether the nodetree2 function can
        /// be used.
        /// </summary>
        public static bool? haveNodetree2 = null;

        /// <summary>
        /// Depth-first build: takes rows whose parentref equals the parent's Name (0 for no parent)
        /// and adds each one, then recurses with that node as the parent. Only the first level uses
        /// parentIndex; deeper levels pass -1 and append. An empty orderby keeps the table's row
        /// order. Assumes the parentref links contain no cycle, since a cycle would recurse without
        /// end.
        /// </summary>
        private static void loadTreeFromPoint(TreeView ReqTree, ContextMenuStrip pMenu, DataSet ds, ImageList ilTree, TreeNode parentNode, int parentIndex, TreeSortOrder sort)
        {
            int idParent = parentNode == null ? 0 : Convert.ToInt32(parentNode.Name);
            string orderby = string.Empty;
            switch (sort)
            {
                case TreeSortOrder.Number: orderby = "sortnum, objref, namenode"; break;
                case TreeSortOrder.Alphabet: orderby = "namenode, objref"; break;
                default: break;
            }

            var drs = ds.Tables["v_ReqTree"].Select("parentref=" + idParent, orderby);

                if (drs.Length > 0)
                    foreach (var row in drs)
                    {
                        TreeNode node = addNode(ReqTree, pMenu, row, ilTree, parentNode, parentIndex);
                        loadTreeFromPoint(ReqTree, pMenu, ds, ilTree, node, -1, sort);
                    }
        }

        /// <summary>
        /// Image indices cached from the first ImageList seen; later calls reuse them even with
        /// another ImageList.
        /// </summary>
        static int? p_port = null;
        static int? p_group = null;

        private static TreeNode addNode(TreeView ReqTree, ContextMenuStrip pMenu, DataRow row,
           ImageList ilTree, TreeNode parentNode, int parentIndex)
        {
            var sNameNode = row["NameNode"].ToString();
            var id = row["IDNode"].ToString();
            var type = row["TypeNode"].ToString();
            // Active counts only when the column text is exactly "1".
            var is_active = row["Active"].ToString() == "1";
            int mode;
            // TryParse leaves 0 for empty or DBNull values, so missing Mode, idSchet or objref
            // become 0.
            int.TryParse(row["Mode"].ToString(), out mode);
            int idSchet;
            int.TryParse(row["idSchet"].ToString(), out idSchet);
            int objRef;
            int.TryParse(row["objref"].ToString(), out objRef);

            // The USPD label gains its CallNum in parentheses. A FIDER whose mode is neither 5 nor
            // 0 is relabelled: Serial "123" and CallNum "7" give "123 (7)", an empty CallNum gives
            // "123 (!)", and an empty Serial keeps the name plus the meter-absent text.
            switch (type)
            {
                case "USPD":
                    sNameNode += " (" + (row["CallNum"] ?? null) + ")";
                    break;
                case "FIDER":
                    if (row["mode"].ToString() != "5" && row["mode"].ToString() != "0")
                    {
                        if (row["Serial"].ToString() != "")
                        {
                            if (row["CallNum"].ToString() != "")
                                sNameNode = ((row["Serial"] ?? null)?.ToString() ?? null) + " (" + row["CallNum"] + ")";
                            else
                                sNameNode = row["Serial"] + " (!)";
                        }
                        else
                            sNameNode += " " + Properties.CommonResource.mMeterAbsent;
                    }
                    break;
                default: break;
            }

            var node = new ReqTreeNode();

            node.Text = sNameNode;
            node.IdReal = objRef;
            node.Name = id;
            node.TypeNode = type;
            node.IsActive = is_active;
            node.Mode = mode;
            node.IdSchet = idSchet;
            node.ImageIndex = GetNumImage(type, row["nametypeschet"].ToString(), is_active, mode, ilTree);
            node.SelectedImageIndex = node.ImageIndex;
            node.ContextMenuStrip = pMenu;

            // A node whose Name already exists directly under the parent is not inserted again.
            // Top-level nodes are inserted at parentIndex when it is set and appended otherwise.
            if (parentNode != null)
            {
                if (parentNode.Nodes.Find(node.Name, false).Length == 0)
                {
                    if (parentIndex >= 0)
                        parentNode.Nodes.Insert(parentIndex, node);
                    else
                        parentNode.Nodes.Add(node);
                }
            }
            else if (parentNode == null && parentIndex >= 0)
                ReqTree.Nodes.Insert(parentIndex, node);
            else
                ReqTree.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Returns the ImageList index for a node. A missing key falls back to "EMPTY", and an
        /// inactive node uses the next image, so each inactive icon must follow its active one
        /// (PORT_REP at 5 gives 6 when inactive). GROUP returns early, so an inactive group keeps
        /// its image and a missing PORT_GROUP yields -1. A PORT mode outside 0–5 leaves num 0.
        /// </summary>
        private static int GetNumImage(string typeNode, string NameTypeSchet,
            bool isActive, int Mode, ImageList ilTree)
        {
            int num = 0;
            switch (typeNode)
            {
                case "ROOT":
                    num = ilTree.Images.IndexOfKey("PORT_ROOT"); break;
                case "GROUP":
                    if (p_group != null)
                        num = (int)p_group;
                    else
                        num = (int)(p_group = ilTree.Images.IndexOfKey("PORT_GROUP"));
                    return num;
                case "USPD":
                    num = ilTree.Images.IndexOfKey("USPD"); break;
                case "PORT"://выбор картинки порта
                    if (Mode == 0) //обычный порт с опросом
                        if (p_port != null)
                            num = (int)p_port;
                        else
                            num = (int)(p_port = ilTree.Images.IndexOfKey("PORT"));
                    else if (Mode == 1 || Mode == 2 || Mode == 3 || Mode == 5) //принудительный опрос 1, 2, 3 или телеинфа
                        num = ilTree.Images.IndexOfKey("PORT_REP");
                    else if (Mode == 4) //порт - резервный
                        num = ilTree.Images.IndexOfKey("PORT_RES");
                    break;
                case "FIDER":
                    // A FIDER first looks for an image keyed by its meter type name; failing that,
                    // it uses the USPD image for mode 3 and METER otherwise.
                    num = ilTree.Images.IndexOfKey(NameTypeSchet);
                    if (num == -1)
                    {
                        if (Mode == 3)
                            num = ilTree.Images.IndexOfKey("USPD");
                        else
                            num = ilTree.Images.IndexOfKey("METER");
                    }
                    break;
                default: break;
            }

            if (num == -1)
                num = ilTree.Images.IndexOfKey("EMPTY");
            else if (!isActive)
                num += 1;

            return num;
        }

        /// <summary>
        /// Получить список порт-лист-ноды
        /// </summary>
        /// <param name="SelectedNode"></param>
        /// <returns></returns>
        public static List<ReqTreeNode> GetPortsList(ReqTreeNode SelectedNode)
        {
            // A null node gives an empty list.
            List<ReqTreeNode> res = new List<ReqTreeNode>();
            if (SelectedNode != null)
                GetPortsList(SelectedNode, res);
            return res;
        }

        /// <summary>
        /// Получить строку с idports выбранных портов
        /// </summary>
        /// <param name="SelectedNode"></param>
        /// <returns></returns>
        public static string GetPortsListStr(ReqTreeNode SelectedNode)
        {
            // Joins the IdReal of each port with commas; ports 3 and 7 give "3,7". Duplicates are
            // kept.
            if (SelectedNode == null) return "";
            List<ReqTreeNode> L = GetPortsList(SelectedNode);
            string S = "";
            string comma = "";

            foreach (var o in L)
            {
                S += comma + o.IdReal.ToString();
                comma = ",";
            }
            return S;
        }

        /// <summary>
        /// Works only on nodes already in the tree. Any node other than ROOT or GROUP climbs to its
        /// nearest PORT ancestor (itself if it is a PORT), so it needs such an ancestor. ROOT and
        /// GROUP collect direct PORT children and recurse into the rest.
        /// </summary>
        private static void GetPortsList(ReqTreeNode Node, List<ReqTreeNode> list)
        {
            if ((Node.TypeNode != "ROOT") && (Node.TypeNode != "GROUP")) //Получение портов из поддерева
            {
                ReqTreeNode curNode = Node;
                while (curNode.TypeNode != "PORT") //Пока не выйдем на узел порта
                    curNode = (ReqTreeNode)curNode.Parent;
                list.Add(curNode);
            }
            else //Получение портов из группы или корневого каталога
            {
                foreach (ReqTreeNode nod in Node.Nodes)
                    if (nod.TypeNode == "PORT")
                        list.Add(nod);
                    else
                        GetPortsList(nod, list);
            }
        }

        /// <summary>
        /// Returns a comma list of port ids for the selection, or for each selected node in
        /// multi-select mode. In speed-tree mode outside filter mode, readAll first reloads the
        /// node's whole subtree so the in-tree walk sees every port. Without readAll the ports come
        /// from the database.
        /// </summary>
        public static string GetSelectedPorts(TreeControl tree, bool readAll = false)
        {
            string ports = "";
            string nodePorts;
            if (tree.UseMultiSelect)
            {
                foreach (MWControls.MWTreeNodeWrapper nd in tree.SelNodes.Values)
                {
                    var node = nd.Node as ReqTreeNode;
                    if (MainVar.UseSpeedTree && node != null && !tree.OnFilterMode)
                    {
                        if (readAll)
                        {
                            tree.Param.doSelectNode = true;
                            tree.Param.readAllSubNodes = true;
                            // The second argument is true only for the root "0"; readAllSubNodes
                            // is reset right after so later loads keep the normal depth.
                            tree.LoadTree(node.Name, node.Name == "0", null);
                            tree.Param.readAllSubNodes = false;
                            nodePorts = GetPortsListStr(node);
                        }
                        else
                            nodePorts = getNodeAllowedPorts(node.Name, tree.TreeDM);
                    }
                    else nodePorts = GetPortsListStr(node);
                    // A comma is added only when both sides are non-empty, so "1,2" plus "" stays
                    // "1,2".
                    ports += (ports.Length > 0 && nodePorts.Length > 0 ? "," : "") + nodePorts;
                }
            }
            else
            {
                var node = tree.SelectedNode as ReqTreeNode;
                if (MainVar.UseSpeedTree && node != null && !tree.OnFilterMode)
                {
                    if (readAll)
                    {
                        tree.Param.doSelectNode = true;
                        tree.Param.readAllSubNodes = true;
                        tree.LoadTree(node.Name, node.Name == "0", null);
                        tree.Param.readAllSubNodes = false;
                        nodePorts = GetPortsListStr(node);
                    }
                    else
                        nodePorts = getNodeAllowedPorts(node.Name, tree.TreeDM);
                }
                else nodePorts = GetPortsListStr(node);
                ports += (ports.Length > 0 && nodePorts.Length > 0 ? "," : "") + nodePorts;
            }
            return ports;
        }

        /// <summary>
        /// Filled on first use from the user's allowed FIDER list and reused afterwards, whatever
        /// allowedFiders later calls pass.
        /// </summary>
        private static string allowedPorts = "";

        /// <summary>
        /// The recursive CTE starts from the children of idNode, or from idNode itself when it is a
        /// PORT, and walks down. It returns the objref of every PORT row as a comma list; idNode
        /// may itself be a comma list because it sits inside IN (...).
        /// </summary>
        private static string getNodeAllowedPorts(string idNode, DM dm, string allowedFiders = null)
        {
            string query;
            if (MainVar.cDB_TYPE == "MS")
            {
                query = @"WITH tree (objref, idnode, typenode) AS (
    SELECT objref, idnode, typenode FROM t_reqtree WHERE parentref IN ({0}) or (idnode in ({0}) and typenode = 'PORT')
    UNION ALL
    SELECT t.objref, t.idnode, t.typenode FROM t_reqtree t
    INNER JOIN tree ON tree.idnode = t.parentref
) SELECT objref FROM tree WHERE typenode = 'PORT'";
            }
            else
            {
                query = @"WITH RECURSIVE tree(objref, idnode, typenode) as (
 SELECT objref, idnode, typenode FROM t_reqtree WHERE parentref in ({0})  or (idnode in ({0}) and typenode = 'PORT')
 UNION ALL
 SELECT t.objref, t.idnode, t.typenode FROM t_reqtree t
 INNER JOIN tree ON tree.idnode = t.parentref
)
SELECT objref FROM tree WHERE typenode = 'PORT'";
            }
            query = string.Format(query, idNode);
            var nodePorts = dm.GetStrObjectList(query);
            // Without role checks every port found is returned.
            if (!MainVar.UserInfo.useEcRole) return nodePorts;
            if (string.IsNullOrEmpty(allowedFiders))
                allowedFiders = MainVar.UserInfo.getAllowedFiders(dm, false);
            // An empty allowed list means no ports, while a list containing "0" means all ports
            // found.
            if (string.IsNullOrEmpty(allowedFiders))
                return string.Empty;
            if (MainVar.FindInList(allowedFiders, "0"))
                return nodePorts;
            if (string.IsNullOrEmpty(allowedPorts))
                allowedPorts = dm.GetStrObjectList($"select distinct idports from t_portdescr where idfiders in ({allowedFiders})");
            // Intersect keeps distinct ids of allowedPorts that are also in nodePorts, in
            // allowedPorts order; allowed "1,2,3" and node "3,4,1" give "1,3".
            var portIds = allowedPorts.Split(',').Intersect(nodePorts.Split(',')).ToArray();
            nodePorts = string.Join(",", portIds);
            return nodePorts;
        }
    }
}
