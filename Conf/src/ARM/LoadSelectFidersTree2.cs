/*
 * Builds a WinForms configuration tree for picking FIDER nodes and reads id lists back out of it.
 * LoadTree assembles SQL filters from LoadTreeParams, the user's node access and global mode
 * flags. It fetches rows either from the tree cache in speed mode or from param.dm.
 * loadTreeFromPoint then recursively matches rows to their parent by parentref and turns them into
 * ConfTreeNode objects through addNode, which filters each row again. The remaining static methods
 * walk the built nodes, or in speed mode query the database, to return comma-separated lists of
 * checked, selected or contained ids, and to restore check marks from such lists.
 * MainVar.UseSpeedTree switches many of them between walking the tree and querying the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
	/// <summary>
	/// All members are static, so the class holds no state of its own; shared state lives in
	/// MainVar, in the TreeControl's Param and SelectedChange, and in
	/// StateChecker._programChecking.
	/// </summary>
	public static class LoadSelectFidersTree2
	{
		/// <summary>Загрузка дерева отряда ПУ(выбор фидеров) </summary>
		public static void LoadTree(LoadTreeParams param)
		{
			// Param is stored on the parent TreeControl, so later calls such as GetSelectedFiders
			// can read and change the same parameter object through tree.Param.
			MWControls.MWTreeView tw = param.treeView;
			if (tw != null && tw.Parent is TreeControl)
				(tw.Parent as TreeControl).Param = param;
			string sSQL = "";
			// очистка при перезагрузке дерева(при нажатии кнопки обновления, раздача фильтра)
			if (string.IsNullOrEmpty(param.findNode) || param.fullRefresh || !string.IsNullOrEmpty(param.filterNodes) || param.findNode == "-1" || param.sortChanged)
			{
				// The tree is cleared only for a full reload: no target node, fullRefresh, a
				// filter, findNode "-1", or a sort change. Otherwise the existing nodes stay, and
				// only the branch around findNode is replaced further down.
				tw.Nodes.Clear();
				tw.ImageList = param.ilTree;
				if (param.multiSelect)
					tw.AfterCheck += StateChecker.ConfTree_AfterCheck;
			}
			// In speed mode the SQL is a TreeSql template whose placeholders are filled further
			// down. Otherwise the template has one {0} slot, and the type filters below are
			// appended after that slot. As a result the access filter in conf_mode ends up in
			// front of them.
			if (MainVar.UseSpeedTree)
				sSQL = TreeSql.ConfTreeLoadSql;
			else
			{
				// The billing variant left-joins the BILLING_SERIAL parameter by feeder id.
				// serial2 falls back to the serial cast to text, and addNode reads serial2 by
				// column name when useBillingNum is set.
				sSQL = param.useBillingNum ? "select idnode, typedenom, nodename, objref, parentref, sortnum, etype, idtype, typename, parenttype, " +
																	"nametypeschet, schetmode, del,idfiders, serial, coalesce(val, cast(serial as varchar(20))) as serial2 " +
																	"from v_Conf_Tree t left join (select idfiders, val from t_schetparam p inner join t_schet s on p.idschet = s.idschet " +
																	"where paramname = 'BILLING_SERIAL') b on (t.objref = b.idfiders) where 1=1 {0} " :
																	"select t.* from v_Conf_Tree t where 1=1 {0} ";
			}
			// These text filters are added only on the plain SQL path. Rows coming from the speed
			// cache are still rejected by addNode on type, deletion flag and meter mode.
			if (!MainVar.UseSpeedTree)
			{
				if (!param.useLink)
					sSQL += " and t.TypeDenom != 'LINK'";
				if (!param.showMeters)
					sSQL += " and t.TypeDenom != 'METER'";
				// ищем только узлы с расчетными точками или счетчиками
				if (!param.useCalcData && !param.onlyTarif)
					sSQL += " and t.TypeDenom != 'CALCDATA'  AND t.TypeDenom!='CDDIR' AND t.TypeDenom!='CDDIRGROUP' AND t.TypeDenom != 'TARIFF' ";
				// onlyTarif skips the previous filter, so CDDIR, CDDIRGROUP and TARIFF rows remain
				// and only CALCDATA is removed.
				if (param.onlyTarif)
					sSQL += " and t.TypeDenom != 'CALCDATA' ";

				if (param.showMeters)
				{
					// Deleted and mode filters apply only when meters are shown. Mode 0 is always
					// accepted: schetMode "1,2" yields "SchetMode in (0,1,2)".
					if (!param.useDel)
						sSQL += " and del = 0";
					// фильтр по режимом ПУ (0, 1)
					if (!string.IsNullOrEmpty(param.schetMode))
						sSQL += " and SchetMode in (0," + param.schetMode + ")";
				}
				// фильтр по типу объектов
				if (param.eType != 0)
					sSQL += " and eType in (0," + param.eType.ToString() + ")";
			}
			// фильтр по фидерам, которые попадают в диапазон диспетчеров
			if (param.sqlFiders != "")
				sSQL += " and ((t.TypeDenom != 'FIDER' AND t.TypeDenom != 'CALCDATA') or ((t.TypeDenom = 'FIDER' OR t.TypeDenom = 'CALCDATA')" +
								 (param.eType > 1 ? string.Format(" and t.etype={0}", param.eType) : "") +
								 " and objRef in (" + param.sqlFiders + ")))";
			// Like the sqlFiders restriction above, this leaves non-leaf rows alone and drops only
			// FIDER, CALCDATA and TARIFF rows whose objRef is listed. When nodeDenom is set, the
			// listed ids are compared with idnode of rows of that denomination instead.
			if (param.fidersToIgnore != "")
				sSQL += string.IsNullOrEmpty(param.nodeDenom) ?
					" and ((t.TypeDenom != 'FIDER' AND t.TypeDenom != 'CALCDATA' AND t.TypeDenom != 'TARIFF') or ((t.TypeDenom = 'FIDER' OR t.TypeDenom = 'CALCDATA' OR t.TypeDenom = 'TARIFF') " +
																	(param.eType > 1 ? string.Format("and t.etype={0}", param.eType) : "") +
																	" and objRef not in (" + param.fidersToIgnore + ")))" :
					string.Format(" AND ((t.typedenom = '{0}' AND idnode not in ({1})) OR t.typedenom <> '{0}')", param.nodeDenom, param.fidersToIgnore); //add 21.05.2015 по аналогии с t_fider
			// With showFiders off, every leaf-type row is removed, leaving only the structural
			// nodes.
			if (!param.showFiders)
				sSQL += " and t.TypeDenom != 'FIDER' AND t.TypeDenom != 'CALCDATA' AND t.TypeDenom != 'TARIFF'";
			
			// conf_mode gathers several filters. The first is the user's node access: nothing is
			// added when UzelFullListStr is "0", nodetree2 over UzelList is used on PG with
			// UseFunc, and the precomputed full list is used otherwise. Next, a filterNodes
			// subtree condition is placed in front, with second argument 2 when tp is 5 and 0
			// otherwise. Finally, in speed mode on PG with eType above 1, a meter-existence or
			// eType condition is added.
			string conf_mode = string.Empty;
			// фильтр по доступным узлам
			if (MainVar.UserInfo.UzelFullListStr != "0")
				if (MainVar.UserInfo.UseFunc && Config.Instance.DB_TYPE == "PG" && MainVar.UserInfo.UzelList != "" && MainVar.UserInfo.UzelList != "0")
					conf_mode = string.Format(" and t.idNode in (select nodetree2('{0}',0)) ", MainVar.UserInfo.UzelList);
				else
					conf_mode = string.Format(" and t.idNode in ({0}) ", MainVar.UserInfo.UzelFullListStr);
			// фильтр по узлам, до которых у пользователя есть доступ
			if (param.fullRefresh || param.tp == 5) // tp == 5 // перезагрузка всей ветки или при загрузке ветки при обновлении фильтра
				if (!string.IsNullOrEmpty(param.filterNodes))
					conf_mode = string.Format(" and t.idNode in (select nodetree2('{0}',{1})) {2}", param.filterNodes, param.tp == 5 ? 2 : 0, conf_mode);
			// фильтр по типу объектов для загрузки справочника в редакторе формул
			if (MainVar.UseSpeedTree && param.eType > 1 && MainVar.cDB_TYPE == "PG")
				if (MainVar.CompareVersion(MainVar.DB_VERS, "4.1.4.1") >= 0)
					if (param.useCalcData)
						conf_mode += " AND (SubTreeMeterExist(t.idnode," + param.eType.ToString() + ") OR t.typedenom IN ('CALCDATA','CDDIR','CDDIRGROUP'))";
					else if (param.onlyTarif)
						conf_mode += " AND (SubTreeMeterExist(t.idnode," + param.eType.ToString() + ") OR t.typedenom IN ('CDDIR','TARIFF'))";
					else
						conf_mode += " AND SubTreeMeterExist(t.idnode," + param.eType.ToString() + ")";
				else
					conf_mode += " AND t.eType in (0," + param.eType.ToString() + ")";
		
			// The speed template receives its arguments in this order: the root condition
			// (parentref=0 for a full load, otherwise idnode=findNode), and the depth. The depth
			// is StartTreeLevelCount on first load, 100 when all sub-nodes or a filter are needed,
			// and otherwise NextTreeLevelCount + 1, so one extra level shows whether children
			// exist. Then come conf_mode, two billing fragments that are empty when useBillingNum
			// is off, and the backlight field and condition.
			if (MainVar.UseSpeedTree)
				sSQL = string.Format(sSQL,
					string.IsNullOrEmpty(param.findNode) || !string.IsNullOrEmpty(param.filterNodes) || param.findNode == "-1" ? "parentref=0" : "idnode=" + param.findNode,
														string.IsNullOrEmpty(param.findNode) ? TreeSql.StartTreeLevelCount : param.readAllSubNodes || !string.IsNullOrEmpty(param.filterNodes) ? 100 : TreeSql.NextTreeLevelCount + 1 //+ 1 для проверки наличия потомков
														, conf_mode, // фильтры по конфигурационному режиму
					param.useBillingNum ? "COALESCE(sp.val,'') as serial2," : "", // номер счетчика (расчетный)
														param.useBillingNum ? "LEFT JOIN t_schetparam sp on sp.idschet = ser.idschet and sp.paramname = 'BILLING_SERIAL'" : "", // join в SQL-запрос для вывода расчетного номера
					LoadConfTree2.backLightField, LoadConfTree2.backLightCond); // backlight
			else
				sSQL = string.Format(sSQL, conf_mode);

			// A filtered load always goes to the database, even in speed mode. A null result or a
			// failed query returns early, possibly leaving the tree cleared at the step above.
			DataSet data;
			// быстрая загрузка из кеша дерева
			if (MainVar.UseSpeedTree && string.IsNullOrEmpty(param.filterNodes))
			{
				data = TreeData.GetDataSet(TreeControl.eTreeType.FiderSelect, sSQL, param);
				if (data == null)
					return;
			}
			//медленная загрузка из БД
			else
			{
				data = new DataSet();
				// The table name must match the one loadTreeFromPoint selects from, or no rows are
				// found.
				if (param.dm == null || !param.dm.ExecQry(data, "v_Conf_Tree", sSQL))
					return;
			}
			// bNodeFinded records that only the branch around findNode was replaced. In speed mode
			// this limits empty-node pruning to the selected branch.
			bool bNodeFinded = false;
			// Any exception while building nodes is swallowed, and the method goes on with
			// whatever nodes were added before it.
			try
			{
				TreeNode newParentNode = null;
				int newIndex = -1;
				//если задано выделение, зачищаем потомков для загрузки всего дерева с этого узла
				if (!string.IsNullOrEmpty(param.findNode) && tw.Nodes.Count > 0)
				{
					// The search is by Name, which addNode sets to idnode, and it covers all
					// depths.
					TreeNode[] n = tw.Nodes.Find(param.findNode, true);
					if (n.Length > 0)
					{
						tw.SelectedNode = n[0];
						if (!param.readAllSubNodes)
						{
							// Without readAllSubNodes the found node is removed and rebuilt from
							// the rows at the same parent and index. The query is rooted at
							// idnode=findNode, so its row's parentref equals the old parent's id.
							newParentNode = tw.SelectedNode.Parent; // для вставки нового дочернего
							newIndex = tw.SelectedNode.Index;
							tw.SelectedNode.Remove();
						}
						else
						{
							// With readAllSubNodes the found node is kept and only its children
							// are rebuilt under it, each passed index 0.
							newParentNode = tw.SelectedNode;
							newIndex = 0;
							tw.SelectedNode.Nodes.Clear();
						}
						bNodeFinded = true;
					}
				}
				// A null newParentNode means loading starts at the tree root, with rows whose
				// parentref is 0.
				loadTreeFromPoint(tw, data, newParentNode, newIndex, param);
			}
			catch
			{
			}

			//разворачиваем для выделения (если необходимо)
			if (!string.IsNullOrEmpty(param.findNode) && !param.readAllSubNodes)
			{
				// The node is looked up again because the old instance was removed during the
				// reload. The new instance is selected, scrolled into view and expanded.
				TreeNode[] nf = tw.Nodes.Find(param.findNode, true);
				if (nf.Length > 0)
				{
					tw.SelectedNode = nf[0];
					nf[0].EnsureVisible();
					if (tw.SelectedNode != null)
						tw.SelectedNode.Expand();
				}
			}
			//убираем пустые узлы
			if (param.delEmpty && !param.sortChanged)
			{
				// After a branch reload in speed mode, only the direct children of the selected
				// node are pruned. Otherwise the whole tree is pruned.
				if (bNodeFinded && MainVar.UseSpeedTree)
				{
					if (tw.SelectedNode != null && tw.SelectedNode is ConfTreeNode)
						DeleteEmptyNode(tw.SelectedNode as ConfTreeNode, param.showMeters, param.nodeDenom);
				}
				else
					DeleteEmptyNodes(tw, param.showMeters, param.nodeDenom);
			}
		}
		/// <summary>
		/// Depth-first loader. Every row at this level receives parentIndex, while deeper levels
		/// get -1 and are appended. A rejected row (null from addNode) skips its whole subtree.
		/// </summary>
		static void loadTreeFromPoint(TreeView ConfTree, DataSet ds, TreeNode parentNode, int parentIndex, LoadTreeParams param)
		{
			// Node Name holds idnode, so it parses as the parentref value to match.
			int parentref = parentNode != null ? Convert.ToInt32(parentNode.Name) : 0;
			string sort = string.Empty;
			// Any other sort value leaves the sort empty, and Select returns rows in table order.
			switch (param.sort)
			{
				case TreeSortOrder.Alphabet:
					sort = "nodename, objref";
					break;
				case TreeSortOrder.Number:
					sort = "sortnum, objref, nodename";
					break;
			}
			string typeDenom = ((ConfTreeNode)parentNode)?.TypeDenom;
			// Select is evaluated once into an array, and the Where/Concat calls below only
			// reorder it lazily. Under CDDIR or CDDIRGROUP, rz rows go first; at the root they go
			// last. Example: root rows X(CDDIR), Y(NODE), Z(CDDIRGROUP) are loaded as Y, X, Z.
			IEnumerable<DataRow> childNodes = ds.Tables["v_Conf_Tree"].Select("parentref = " + parentref, sort);
			// для ветки конфиденциальности поднимаем наверх все классы
			if (typeDenom == "CDDIR" || typeDenom == "CDDIRGROUP")
				childNodes = childNodes.Where(r => rz(r)).Concat(childNodes.Where(r => !rz(r)));
			// для загрузки с начального узла классы загружаем в конец
			else if (parentref == 0) 
				childNodes = childNodes.Where(r => !rz(r)).Concat(childNodes.Where(r => rz(r)));

			//пока не найден выделяемый, добавляем
			foreach (DataRow row in childNodes)
			{
				TreeNode tn = addNode(ConfTree, row, parentNode, parentIndex, param);
				if (tn != null)
					loadTreeFromPoint(ConfTree, ds, tn, -1, param);
			}
		}
		/// <summary>Возвращает "," список всех дочерних узлов. По конфигурационному узлу - возвращяет список всех фидеров (фидер-линия) входяших в него</summary>
		/// <param name="curNode">текущий узел</param>
		/// <returns>список дочерних узлов разделённых ","</returns>
		public static string GetNodeListDown(ConfTreeNode curNode, ref string selNodes)
		{
			// FIDER and LINK return their own id, and METER returns its parent's id. Any other
			// node starts the list with its own id.
			string sLista = string.Empty;
			if (curNode != null)
			{
				if (curNode.TypeDenom == "FIDER" || curNode.TypeDenom == "LINK")
					return curNode.Name;
				else if (curNode.TypeDenom == "METER")
					return curNode.Parent.Name; // если выбран счетчик, то по идее периоды нужно загружаеть с родительского узла
				else
					sLista = curNode.Name;
			}
			// The node's TreeView must sit inside a TreeControl, because the cast throws
			// otherwise.
			TreeControl tw = (TreeControl)curNode.TreeView.Parent;
			if (MainVar.UseSpeedTree)
			{
				// selNodes acts as a cache kept by the caller through ref. It is recomputed only
				// when SelectedChange is set, then the flag is cleared, so the caller must pass
				// the same variable back on later calls. A right-click returns just the node id
				// without touching the cache.
				if (tw.SelectedChange)
				{
					if (Control.MouseButtons == MouseButtons.Right)
						return curNode.Name;
					var fiders = GetSelectedFiders(tw);
					// The query turns the selected feeder objrefs into idnode values of FIDER and
					// LINK rows, limited to the subtree of the current node when one is given.
					// Example: current 10 with cached "21,22" returns "10,21,22".
					if (!string.IsNullOrEmpty(fiders))
						selNodes = tw.TreeDM.GetStrObjectList("select idnode from t_conftree where " +
										(string.IsNullOrEmpty(sLista) ? "" : "idnode in (select id from nodetree(" + sLista + ",1)) and") +
										" objref in (" + fiders + ") and typedenom in ('FIDER','LINK')");
					else
						selNodes = string.Empty;
					tw.SelectedChange = false;
				}
				if (selNodes != string.Empty)
					sLista += "," + selNodes;
			}
			else
				foreach (ConfTreeNode node in curNode == null ? tw.Nodes : curNode.Nodes)
				{
					string tmp = GetNodeListDown((ConfTreeNode)node, ref selNodes);
					if (tmp != string.Empty)
						sLista += "," + tmp;
				}
			// Trim strips the stray commas left when an entry or a child result is empty.
			return sLista.Trim(',');
		}
		static TreeNode addNode(TreeView ConfTree, DataRow row, TreeNode parentNode, int parentIndex, LoadTreeParams param)
		{
			// Positional access assumes idnode, typedenom and nodename are the first three
			// columns, as in the explicit column list in LoadTree.
			string typeDenom = row[1].ToString(); // mod 3.9.2013 по одноименным полям поиск выполняется медленнее
			// These checks repeat the SQL type filters, so rows from the speed cache, which
			// skipped them, are dropped here too.
			if (param.onlyTarif && typeDenom != "TARIFF" && typeDenom != "CDDIR" && typeDenom != "CDDIRGROUP")
				return null;
			if (!param.useCalcData)
				if (typeDenom == "CALCDATA" || typeDenom == "CDDIR" || typeDenom == "CDDIRGROUP")
					return null;
			if (!param.showMeters)
				if (typeDenom == "METER")
					return null;

			// Following this check, unbalance mode drops CALCDATA and TARIFF. Otherwise, with
			// meters hidden and schetMode "0", onlyTarif keeps only TARIFF, CDDIR and CDDIRGROUP
			// rows, and useCalcData keeps only those plus CALCDATA.
			if (!param.useLink)
				if (typeDenom == "LINK")
					return null;
			// режим формирования файла оперативки
			if (param.useUnbalanceOnly)
			{
				// небалансные группы могут формироваться только для фидеров внутренние расчетные точки недоступны
				if (typeDenom == "CALCDATA" || typeDenom == "TARIFF")
					return null;
			}
			//для формирования отпуска нужны все счетчики
			else
				if (param.onlyTarif && !param.showMeters && param.schetMode == "0" && typeDenom != "TARIFF" && typeDenom != "CDDIR" && typeDenom != "CDDIRGROUP")
				return null;
			else if (param.useCalcData && !param.showMeters && param.schetMode == "0" && typeDenom != "CALCDATA" && typeDenom != "CDDIR" && typeDenom != "CDDIRGROUP" && typeDenom != "TARIFF")
				return null;

			bool isDel = false;
			if (typeDenom == "METER")
			{
				// The deletion flag is compared as text, so only the value "1" counts as deleted.
				isDel = row["Del"].ToString() == "1";
				if (!param.useDel & isDel)
					return null;
				//если выбирается по режиму ПУ и для загружаемого ПУ не подходит - то не грузим
				if (!string.IsNullOrEmpty(param.schetMode) && param.schetMode != "0") // mod 3.9.2013 по умолчанию конф. э/э с 2007г загружаем по режиму
				{
					// Modes are compared as strings after splitting on commas, and unlike the SQL
					// filter, 0 is not added automatically. Example: schetMode "1,3" keeps a meter
					// with mode "3" and drops one with mode "0".
					string sMode = row["SchetMode"].ToString(); // режим работы
					string[] arrModes = param.schetMode.Split(',');
					bool fillNode = false;
					foreach (string s in arrModes)
					{
						fillNode = s == sMode;
						if (fillNode)
							break;
					}
					if (!fillNode)
						return null;
				}
			}
			string sName = row[2].ToString();
			string sTypeName = row["TypeName"].ToString();
			// Serial is read for every row, so both data sources must supply that column.
			string serial = row["Serial"].ToString();
			// Without billing numbers serial2 equals serial. FIDER and LINK text then gets "
			// (serial)" or " (serial2)", or the not-present resource text when the value is empty.
			string serial2 = param.useBillingNum ? row["Serial2"].ToString() : serial;

			//для вывода того что в фидере имеется серийный номер
			if ((typeDenom == "FIDER" || typeDenom == "LINK") && param.useSerial && !param.useBillingNum)
				sName += string.Format(" ({0})", string.IsNullOrEmpty(serial) ? ARM.Properties.CommonResource.cSerialNotPresent : serial);

			// для фидеров выводим расчетный номер счетчика
			if ((typeDenom == "FIDER" || typeDenom == "LINK") && param.useBillingNum)
				sName += string.Format(" ({0})", string.IsNullOrEmpty(serial2) ? ARM.Properties.CommonResource.cSerialNotPresent : serial2);
			int objRef;
			// An unparsable objRef leaves 0. eType and idType use int.Parse and throw on bad text,
			// which ends loading through LoadTree's catch.
			int.TryParse(row["objRef"].ToString(), out objRef);
			int eType = int.Parse(row["eType"].ToString());
			int idType = int.Parse(row["idType"].ToString());
			int iImageIndex = GetNumImage(typeDenom, row["NameTypeSchet"].ToString(), isDel, param.ilTree);

			// Name = idnode is what Find calls and parentref matching rely on.
			ConfTreeNode newNode = new ConfTreeNode
			{
				Name = row[0].ToString(),
				Text = sName,
				TypeDenom = typeDenom,
				IdReal = objRef,
				TypeName = sTypeName,
				IDType = idType,
				IsDel = isDel,
				EType = eType,
				ImageIndex = iImageIndex,
				SelectedImageIndex = iImageIndex
			};

			// Duplicates are checked only among the parent's direct children, and root-level rows
			// are inserted without a check.
			if (parentNode != null)
			{
				//если нового элемента нету среди child
				if (parentNode.Nodes.Find(newNode.Name, false).Length == 0)
				{
					// A non-negative index is used only for the first level of a branch reload,
					// putting the rebuilt node back in its old position.
					if (parentIndex >= 0)
						parentNode.Nodes.Insert(parentIndex, newNode);
					else
						parentNode.Nodes.Add(newNode);
				}
			}
			else if (parentNode == null && parentIndex >= 0)
				ConfTree.Nodes.Insert(parentIndex, newNode);
			else
				ConfTree.Nodes.Add(newNode);
			// The node is returned whether or not the duplicate check attached it, and
			// loadTreeFromPoint recurses into it either way.
			return newNode;
		}

		/// <summary>
		/// Meters look up their meter-type key first, then the "METER" key. A deleted meter takes
		/// the next index, so the deleted icon must sit right after the normal one: key at 7 gives
		/// 8. Other types fall back to "EMPTY", and a missing ImageList gives -1.
		/// </summary>
		static int GetNumImage(string TypeDenom, string NameTypeSchet, bool isDel, ImageList ilConfTree)
		{
			if (ilConfTree == null)
				return -1;
			int retCode;
			if (TypeDenom == "METER")
			{
				retCode = ilConfTree.Images.IndexOfKey(NameTypeSchet);
				if (retCode == -1)
					retCode = ilConfTree.Images.IndexOfKey(TypeDenom);
				if (isDel)
					retCode++;
				return retCode;
			}

			retCode = ilConfTree.Images.IndexOfKey(TypeDenom);
			if (retCode == -1)
				retCode = ilConfTree.Images.IndexOfKey("EMPTY");
			return retCode;
		}

		/// <summary>
		/// After each Remove, i is decremented, so the sibling that shifts into slot i is not
		/// skipped. Speed mode removes root nodes with no children without descending. Otherwise
		/// children are pruned first, then the root node itself if it ends up empty.
		/// </summary>
		static void DeleteEmptyNodes(TreeView ConfTree, bool useMeter, string nodeDenom)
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
					DeleteEmptyNode(node, useMeter, nodeDenom);
					string typeDenom = getTypeDenom(node);
					if (node.Nodes.Count == 0)
					{
						// && binds tighter than ||, so this reads as (neither LINK nor FIDER, with
						// meters hidden) or (not METER, with meters shown). Example: an empty
						// FIDER is removed when meters are shown and kept when they are hidden.
						// CALCDATA, TARIFF, MANUNBAL and the nodeDenom type are never removed.
						if (typeDenom != "LINK" && typeDenom != "FIDER" && !useMeter || (typeDenom != "METER" && useMeter))
						{
							if (typeDenom != "CALCDATA" && typeDenom != "TARIFF" && typeDenom != "MANUNBAL")
								if (string.IsNullOrEmpty(nodeDenom) || typeDenom != nodeDenom)
								{
									node.Remove();
									i--;
								}
						}
					}
				}
			}
		}

		/// <summary>
		/// Speed mode looks only at direct children. It removes childless FIDER and LINK nodes when
		/// meters are shown, and any childless CDDIR, except the nodeDenom type. Otherwise it
		/// applies the same post-order rules as DeleteEmptyNodes.
		/// </summary>
		static void DeleteEmptyNode(TreeNode Node, bool useMeter, string nodeDenom)
		{
			for (int i = 0; i < Node.Nodes.Count; i++)
			{
				TreeNode node = Node.Nodes[i];
				if (MainVar.UseSpeedTree)
				{
					string typeDenom = getTypeDenom(node);
					if (node.Nodes.Count == 0 && (typeDenom == "FIDER" && useMeter || typeDenom == "LINK" && useMeter || typeDenom == "CDDIR") &&
						(string.IsNullOrEmpty(nodeDenom) || typeDenom != nodeDenom))
					{
						node.Remove();
						i--;
					}
				}
				else
				{
					DeleteEmptyNode(node, useMeter, nodeDenom);

					string typeDenom = getTypeDenom(node);
					if (node.Nodes.Count == 0)
					{
						if (typeDenom != "LINK" && typeDenom != "FIDER" && !useMeter || (typeDenom != "METER" && useMeter))
							if (typeDenom != "CALCDATA" && typeDenom != "TARIFF" && typeDenom != "MANUNBAL")
								if (string.IsNullOrEmpty(nodeDenom) || typeDenom != nodeDenom)
								{
									node.Remove();
									i--;
								}
					}
				}
			}
		}
		/// <summary>
		/// Collects IdReal (objRef), not idnode, of checked FIDER, CALCDATA, LINK and TARIFF nodes.
		/// It descends only into other node types, so nodes under a leaf type are never counted.
		/// Result example: "12,40".
		/// </summary>
		public static string GetCheckedFiders(TreeView ConfTree)
		{
			string sFiders = "";
			string sDiv = "";
			foreach (TreeNode node in ConfTree.Nodes)
			{
				if (isFiderDenom(node))
				{
					if (node.Checked)
					{
						sFiders += sDiv + getIdReal(node);
						sDiv = ",";
					}
				}
				else
				{
					string tmp = CheckedFiders(node);
					if (tmp != "")
					{
						sFiders += sDiv + tmp;
						sDiv = ",";
					}
				}
			}
			return sFiders;
		}
		/// <summary>
		/// Same walk as GetCheckedFiders, applied to a TreeControl's Nodes.
		/// </summary>
		public static string GetCheckedFiders1(TreeControl ConfTree)
		{
			string sFiders = "";
			string sDiv = "";
			foreach (TreeNode node in ConfTree.Nodes)
			{
				if (isFiderDenom(node))
				{
					if (node.Checked)
					{
						sFiders += sDiv + getIdReal(node);
						sDiv = ",";
					}
				}
				else
				{
					string tmp = CheckedFiders(node);
					if (tmp != "")
					{
						sFiders += sDiv + tmp;
						sDiv = ",";
					}
				}
			}
			return sFiders;
		}
		///<summary>
		/// Возвращает список фидеров выделенных галочками
		///</summary>
		private static string CheckedFiders(TreeNode Node)
		{
			// sDiv stays empty until the first entry, so no leading comma appears. Empty results
			// from branches are skipped.
			string sFiders = "";
			string sDiv = "";
			foreach (TreeNode node in Node.Nodes)
			{
				if (isFiderDenom(node))
				{
					if (node.Checked)
					{
						sFiders += sDiv + getIdReal(node);
						sDiv = ",";
					}
				}
				else
				{
					string tmp = CheckedFiders(node);
					if (tmp != "")
					{
						sFiders += sDiv + tmp;
						sDiv = ",";
					}
				}
			}
			return sFiders;
		}
		///<summary>
		/// Устанавливают отмеченные галочками фидера
		///</summary>
		public static void SetCheckedFiders(TreeView ConfTree, string Fiders)
		{
			// Empty entries are skipped, so "5,,7" gives [5,7]. A non-numeric entry makes
			// Int32.Parse throw.
			ArrayList arFiders = new ArrayList();
			string[] sIdFiders = Fiders.Split(new String[] { "," }, StringSplitOptions.None);
			foreach (string sIdFider in sIdFiders)
				if (sIdFider != "")
					arFiders.Add(Int32.Parse(sIdFider));
			SetCheckedFiders(ConfTree, arFiders);
		}
		///<summary>
		/// Устанавливают отмеченные галочками фидера
		///</summary>
		public static void SetCheckedFiders(TreeView ConfTree, ArrayList Fiders)
		{
			foreach (TreeNode node in ConfTree.Nodes)
			{
				if (isFiderDenom(node))
				{
					// ArrayList.Contains compares boxed ints by value, so the boxed IdReal matches
					// the parsed ids.
					if (Fiders.Contains(getIdReal(node)))
					{
						// Setting SelectedNode expands the ancestors so the node becomes visible.
						// Resetting it to null leaves no node selected afterwards.
						node.Checked = true;
						ConfTree.SelectedNode = node;
						node.Expand();
						ConfTree.SelectedNode = null;
					}
				}
				else
					CheckFiders(node, Fiders);
			}
		}
		///<summary>
		/// Устанавливают отмеченные галочками фидера
		///</summary>
		private static void CheckFiders(TreeNode Node, ArrayList Fiders)
		{
			foreach (TreeNode node in Node.Nodes)
			{
				if (isFiderDenom(node))
				{
					if (Fiders.Contains(getIdReal(node)))
					{
						node.Checked = true;
						// TreeView is null for a node that is not attached to a tree, and such a
						// node is only checked.
						TreeView tree = node.TreeView;
						if (tree != null)
						{
							tree.SelectedNode = node;
							node.Expand();
							tree.SelectedNode = null;
						}
					}
				}
				else
					CheckFiders(node, Fiders);
			}
		}

		/// <summary>
		/// Only the two node classes carry a type. Any other node gives "", which callers treat as
		/// untyped.
		/// </summary>
		private static string getTypeDenom(TreeNode n)
		{
			if (n is ConfTreeNode)
				return ((ConfTreeNode)n).TypeDenom;
			if (n is ViewTreeNode)
				return ((ViewTreeNode)n).TypeDenom;
			return "";
		}

		/// <summary>
		/// These four types are the leaf kinds whose IdReal is collected, and the walks do not
		/// descend below them.
		/// </summary>
		private static bool isFiderDenom(TreeNode n)
		{
			var typeDenom = getTypeDenom(n);
			return typeDenom == "FIDER" || typeDenom == "CALCDATA" || typeDenom == "LINK" || typeDenom == "TARIFF";
		}

		/// <summary>
		/// -1 is returned for node classes that have no IdReal.
		/// </summary>
		private static int getIdReal(TreeNode n)
		{
			if (n is ConfTreeNode)
				return ((ConfTreeNode)n).IdReal;
			if (n is ViewTreeNode)
				return ((ViewTreeNode)n).IdReal;
			return -1;
		}

    	///<summary>
    	/// Возвращает список фидеров относящихся к узлу
    	///</summary>
    	public static string GetFiderList(TreeNode CurNode, DM dm = null)
		{
			// A null or untyped node yields an empty list.
			if (CurNode == null)
				return "";
			string typeDenom = getTypeDenom(CurNode);
			if (typeDenom == "")
				return "";

			//на случай если выбран фидер, то возвращается его IDFIDERS, а не перечисление
			if (isFiderDenom(CurNode))
				return getIdReal(CurNode).ToString();

			// For MANUNBAL with a DM, the list comes from the members of that feeder's formula
			// with idmission=1, with IdReal as the query argument. Any query error gives "".
			if (typeDenom == "MANUNBAL" && dm != null)
      {
        try
        {
          return dm.GetStrObjectList("select idfiders from t_formula_member where idformula in (select idformula from t_fiders where idfiders={0}) and idmission=1", getIdReal(CurNode));
        }
        catch {	return "";	}
      }
      
			// The recursive call passes no DM, so MANUNBAL nodes below this level are walked
			// through their children instead of queried.
			string sFiders = "";
			string sDiv = "";
			foreach (TreeNode node in CurNode.Nodes)
			{
				if (isFiderDenom(node))
				{
					sFiders += sDiv + getIdReal(node);
					sDiv = ",";
				}
				else
				{
					string tmp = GetFiderList(node);
					if (tmp != "")
					{
						sFiders += sDiv + tmp;
						sDiv = ",";
					}
				}
			}
			return sFiders;
		}
		/// <summary>Возвращает список фидеров для дерева с поддержкой мульти-выбора и быстрой загрузки дерева</summary>
		/// <param name="tree">Текущее дерево</param>
		/// <param name="readAll">Для быстрого дерева - перезагружает все дочерние уровни до достижения фидеров</param>
		/// <returns>список ожидаемых фидеров</returns>
		public static string GetSelectedFiders(TreeControl tree, bool readAll = false)
		{
			// In speed mode outside filter mode, readAll first reloads the node's whole subtree
			// through tree.LoadTree and then walks it; otherwise the database is asked directly.
			// Other cases walk the loaded nodes. readAllSubNodes is reset afterwards, but
			// doSelectNode stays true.
			string sLista = "";
			string newList;
			if (tree.UseMultiSelect)
				foreach (MWControls.MWTreeNodeWrapper wrapper in tree.SelNodes.Values)
				{
					TreeNode node = wrapper.Node;
					if (MainVar.UseSpeedTree && node != null && !tree.OnFilterMode)
					{
						if (readAll)
						{
							tree.Param.doSelectNode = true;
							tree.Param.readAllSubNodes = true;
							tree.LoadTree(node.Name, node.Name == "0", null);
							tree.Param.readAllSubNodes = false;
							newList = GetFiderList(node, tree.Param.dm);
						}
						else
							newList = getNodeAllowedFiders(node.Name, tree.TreeDM);
					}
					else
						newList = GetFiderList(node, tree.Param.dm);
					// A comma is added only when both sides are non-empty: "1,2" plus "" stays
					// "1,2", and plus "5" gives "1,2,5".
					sLista += (sLista.Length > 0 && newList.Length > 0 ? "," : "") + newList;
				}

			else // один узел
			{
				TreeNode selectedNode = tree.SelectedNode;
				if (MainVar.UseSpeedTree && selectedNode != null && !tree.OnFilterMode)
				{
					if (readAll)
					{
						tree.Param.doSelectNode = true;
						tree.Param.readAllSubNodes = true;
						tree.LoadTree(selectedNode.Name, selectedNode.Name == "0", null);
						tree.Param.readAllSubNodes = false;
						newList = GetFiderList(selectedNode, tree.Param.dm);
					}
					else
						newList = getNodeAllowedFiders(selectedNode.Name, tree.TreeDM);
				}
				else
					newList = GetFiderList(selectedNode, tree.Param.dm);
				sLista += (sLista.Length > 0 && newList.Length > 0 ? "," : "") + newList;
			}
			return sLista;
		}
		/// <summary>
		/// Fetches feeder ids under the node through the prefixed database function. Without
		/// useEcRole they are returned unfiltered. An allowed list containing "0" means no
		/// restriction. Otherwise the lists are intersected in allowed-list order without
		/// duplicates: allowed "3,5,9" with node "9,3,4" gives "3,9". An empty allowed list gives
		/// "".
		/// </summary>
		private static string getNodeAllowedFiders(string idNode, DM dm, string allowedFiders = null)
		{
			var nodeFiders = dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodefidersid(" + idNode + ")");
			if (!MainVar.UserInfo.useEcRole)
				return nodeFiders;
			if (string.IsNullOrEmpty(allowedFiders))
				allowedFiders = MainVar.UserInfo.getAllowedFiders(dm, false);
			if (!string.IsNullOrEmpty(allowedFiders))
			{
				if (MainVar.FindInList(allowedFiders, "0"))
					return nodeFiders;
				var intersect = allowedFiders.Split(',').Intersect(nodeFiders.Split(',')).ToArray();
				nodeFiders = string.Join(",", intersect);
				return nodeFiders;
			}
			return string.Empty;
		}
		/// <summary>
		/// Returns node ids (idnode) rather than objRefs. Filter mode walks the loaded
		/// ViewTreeNodes instead of querying. useLink defaults to true when Param is null.
		/// </summary>
		public static string GetSelectedFiderNodes(TreeControl tree)
		{
			string sLista = "";
			if (tree.OnFilterMode)
				return GetSelectedFiderNodesFilter(tree);
			if (tree.UseMultiSelect)
				foreach (MWControls.MWTreeNodeWrapper wrapper in tree.SelNodes.Values)
				{
					TreeNode node = wrapper.Node;
					if (node != null)
					{
						var fiderNodes = getAllowedFiderNodes(node.Name, tree.TreeDM, tree.Param == null || tree.Param.useLink, false);
						sLista += !string.IsNullOrEmpty(fiderNodes) ? (!string.IsNullOrEmpty(sLista) ? "," : "") + fiderNodes : "";
					}
				}
			else
			{
				TreeNode selectedNode = tree.SelectedNode;
				if (selectedNode != null)
					sLista = getAllowedFiderNodes(selectedNode.Name, tree.TreeDM, tree.Param == null || tree.Param.useLink, false);
			}
			return sLista;
		}
		/// <summary>
		/// Unlike getNodeAllowedFiders, only an allowed list equal to "0" as a whole string lifts
		/// the restriction.
		/// </summary>
		private static string getAllowedFiderNodes(string idNode, DM dm, bool useLink, bool useCalc)
		{
			var fiderNodes = dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodenodesid(" + idNode + ", 'FIDER')");
			var linkNodes = useLink ? dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodenodesid(" + idNode + ", 'LINK')") : string.Empty;
			var calcNodes = useCalc ? dm.GetStrObjectList("select id from " + MainVar.FuncPrefix + "fgetnodenodesid(" + idNode + ", 'CALCDATA')") : string.Empty;
			// The lists are joined in this order: FIDER, then LINK, then CALCDATA. Empty lists
			// are skipped.
			var result = string.Join(",", new[] { fiderNodes, linkNodes, calcNodes }.Where(s => !string.IsNullOrEmpty(s)));
			if (!MainVar.UserInfo.useEcRole)
				return result;
			var allowedNodes = MainVar.UserInfo.getAllowedFiderNodes(dm);
			if (allowedNodes == "0")
			  return result;
			if (!string.IsNullOrEmpty(allowedNodes))
			{
			  var intersect = allowedNodes.Split(',').Intersect(result.Split(',')).ToArray();
			  result = string.Join(",", intersect);
			  return result;
			}
			return string.Empty;
		}
		/// <summary>Список ветвей для дерева с поддержкой мульти-выбора</summary>
		/// <param name="tree">Текущее дерево</param>
		/// <returns>Список ветвей типа FIDER через запятую</returns>
		public static string GetSelectedFiderNodesFilter(TreeControl tree)
		{
			// In filter mode the tree nodes are cast to ViewTreeNode, so any other node class
			// throws.
			string sLista = "";
			if (tree.UseMultiSelect)
				foreach (MWControls.MWTreeNodeWrapper wrapper in tree.SelNodes.Values)
				{
					ViewTreeNode node = (ViewTreeNode)wrapper.Node;
					if (node != null)
					{
						var fiderNodes = getFiderNodes(node, tree.Param == null || tree.Param.useLink, false);
						sLista += !string.IsNullOrEmpty(fiderNodes) ? (!string.IsNullOrEmpty(sLista) ? "," : "") + fiderNodes : "";
					}
				}
			else
			{
				ViewTreeNode selectedNode = (ViewTreeNode)tree.SelectedNode;
				if (selectedNode != null)
					sLista = getFiderNodes(selectedNode, tree.Param == null || tree.Param.useLink, false);
			}
			return sLista;
		}
		/// <summary>Список ветвей типа FIDER через запятую</summary>
		/// <param name="curNode">Текущий узел</param>
		/// <returns>Список ветвей типа FIDER через запятую</returns>
		private static string getFiderNodes(ViewTreeNode curNode, bool useLink, bool useCalc)
		{
			// A matching branch returns its own id and is not descended into.
			if (curNode.TypeDenom == "FIDER" || (curNode.TypeDenom == "LINK" && useLink) || (curNode.TypeDenom == "CALCDATA" && useCalc))
				return curNode.Name;
			// This is reached only for CALCDATA with useCalc off, because LINK with useLink has
			// already returned above; such a node contributes nothing.
			if ((curNode.TypeDenom == "LINK" && useLink) || curNode.TypeDenom == "CALCDATA")
				return string.Empty;
			// For a meter, its parent branch is returned when that branch is a fider branch.
			if (curNode.TypeDenom == "METER")
			{
				var parent = curNode.Parent as ViewTreeNode;
				return parent != null && (parent.TypeDenom == "FIDER" || (parent.TypeDenom == "LINK" && useLink) || (parent.TypeDenom == "CALCDATA" && useCalc)) ? parent.Name : string.Empty;
			}
			string sLista = "";
			foreach (TreeNode node in curNode.Nodes)
				sLista += (!string.IsNullOrEmpty(sLista) ? "," : "") + getFiderNodes((ViewTreeNode)node, useLink, useCalc);
			return sLista;
		}

		/// <summary>Список ветвей через зяпятую отмеченых галочками</summary>
		/// <param name="ConfTree">Текущее дерево</param>
		/// <returns>Возвращает список ветвей отмеченых галочками через зяпятую</returns>
		public static string GetCheckedNodes(TreeView ConfTree)
		{
			// Unlike the feeder walks, this collects Name (idnode) of every checked node at any
			// depth, including nodes under a checked node. Each parent comes before its
			// descendants: checked 1 with checked child 4 gives "1,4".
			string sNodes = string.Empty;
			string sDiv = string.Empty;
			foreach (TreeNode node in ConfTree.Nodes)
			{
				if (node.Checked)
				{
					sNodes += sDiv + node.Name;
					sDiv = ",";
				}
				string tmp = CheckedNodes(node);
				if (tmp != string.Empty)
				{
					sNodes += sDiv + tmp;
					sDiv = ",";
				}
			}
			return sNodes;
		}

		/// <summary>Возвращает список ветвей отмеченых галочками</summary>
		/// <param name="Node">Текущая ветвь</param>
		/// <returns>Список ветвей отмеченых галочками через заптую</returns>
		private static string CheckedNodes(TreeNode Node)
		{
			string sNodes = string.Empty;
			string sDiv = string.Empty;
			// Each child is cast to ConfTreeNode by the foreach, so this walk expects a
			// configuration tree.
			foreach (ConfTreeNode node in Node.Nodes)
			{
				if (node.Checked)
				{
					sNodes += sDiv + node.Name;
					sDiv = ",";
				}
				string tmp = CheckedNodes(node);
				if (tmp != string.Empty)
				{
					sNodes += sDiv + tmp;
					sDiv = ",";
				}
			}
			return sNodes;
		}
		///<summary>Устанавливают отмеченные галочками ветви</summary>
		public static void SetCheckedNodes(TreeView ConfTree, string nodeIds)
		{
			// Ids are compared as strings with Name, and empty entries are dropped.
			string[] sids = nodeIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (TreeNode node in ConfTree.Nodes)
			{
				if (sids.Contains(node.Name))
				{
					ExpandToParent(node);
					// _programChecking is raised around the Checked assignment and then restored
					// to its previous value, not reset to false, so an enclosing programmatic
					// operation keeps its own setting.
					var handlerOn = StateChecker._programChecking;
					StateChecker._programChecking = true;
					node.Checked = true;
					StateChecker._programChecking = handlerOn;
				}
				CheckNodes(node, sids);
			}
		}

		///<summary>
		/// Устанавливают отмеченные галочками ветви
		///</summary>
		private static void CheckNodes(TreeNode node, string[] ids)
		{
			foreach (TreeNode node2 in node.Nodes)
			{
				if (ids.Contains(node2.Name))
				{
					var handlerOn = StateChecker._programChecking;
					StateChecker._programChecking = true;
					node2.Checked = true;
					StateChecker._programChecking = handlerOn;
					// Expanding the parent chain of node, not of node2, is what makes the checked
					// child visible.
					ExpandToParent(node);
				}
				CheckNodes(node2, ids);
			}
		}
		/// <summary>
		/// Expands the node and then every ancestor up to the root.
		/// </summary>
		static void ExpandToParent(TreeNode node)
		{
			node.Expand();
			if (node.Parent != null)
				ExpandToParent(node.Parent);
		}

		/// <summary>Возвращает список ветвей типа Shina разделённых ","</summary>
		/// <param name="CurNode">текущая ветвь</param>
		/// <returns>список ветвей типа Shina</returns>
		public static string GetShinasList(TreeNode CurNode)
		{
			// Returns idnode of SHINA nodes. A SHINA node returns itself without descending, and
			// other nodes are searched recursively.
			if (CurNode == null)
				return string.Empty;
			if (getTypeDenom(CurNode) == "SHINA")
				return CurNode.Name;
			string sLista = "";
			string sDiv = "";
			foreach (TreeNode node in CurNode.Nodes)
			{
				if (getTypeDenom(node) == "SHINA")
				{
					sLista += sDiv + node.Name;
					sDiv = ",";
				}
				else
				{
					string tmp = GetShinasList(node);
					if (tmp != string.Empty)
					{
						sLista += sDiv + tmp;
						sDiv = ",";
					}
				}
			}
			return sLista;
		}

		/// <summary>
		/// True for CDDIR and CDDIRGROUP rows. loadTreeFromPoint uses it to move these rows to the
		/// top or the bottom of a level.
		/// </summary>
		internal static bool rz(DataRow r)
		{
			//разместим классы вверху
			return new[] { "CDDIR", "CDDIRGROUP" }.Contains(r["typedenom"].ToString());
		}
	}
}
