/*
 * Builds a WinForms tree of nodes from the v_view_tree database view. LoadTree composes a SQL
 * query from the LoadTreeParams flags and the user's node access list, then runs it either through
 * TreeData or directly through param.dm. It can also load t_nodeparam rows, and hands the result
 * to loadTreeFromPoint, which walks rows by parentref recursively and calls addNode for each row.
 * In speed-tree mode a single node can be reloaded in place: the old node is removed and its
 * replacement is inserted at the same index under the same parent. Afterwards the requested node
 * is selected, scrolled into view and expanded, and on full rebuilds empty folders are pruned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
	public static class LoadArmTree2
	{
		/// <summary>
		/// Returns a base SELECT ending in "WHERE 1=1", so callers can append " AND ..." clauses
		/// without checking whether a condition already exists. The serial2 and UseManual columns
		/// and their joins are added only when their flags are set. When CompareVersionDB("5.0.0")
		/// is not positive, eiccode is joined from t_fiders for FIDER and CALCDATA rows.
		/// </summary>
		private static string getViewTreeFullSQL(LoadTreeParams param)
		{
			var sql = "";
			var join = "";
			if (param.useBillingNum)
			{
				// serial2 prefers the billing serial of the open account (dt_end is null) and
				// falls back to the meter serial cast to text.
				sql += ", coalesce(b.val, cast(t.serial as varchar(20))) as serial2";
				join += "LEFT JOIN (select idfiders, val from t_schetparam p inner join t_schet s on p.idschet=s.idschet where paramname='BILLING_SERIAL' and dt_end is null) b on (t.objref=b.idfiders)";
			}
			if (param.onlyUseManual)
			{
				sql += ", np.paramval as UseManual";
				join += " LEFT JOIN t_nodeparam np ON np.idnode=t.idnode and np.paramdenom='USE_MANUAL'";
			}
			if (MainVar.CompareVersionDB("5.0.0") > 0)
			{
				return string.Format(@"SELECT t.*, 0 as bp{0} FROM v_view_tree t {1}
					WHERE 1=1", sql, join);
			}
			else
			{
				return string.Format(@"SELECT t.*, 0 as bp{0}, f.eiccode FROM v_view_tree t
					LEFT JOIN t_fiders f on  f.idfiders=t.objref AND t.typedenom in ('FIDER','CALCDATA') {1}
					WHERE 1=1", sql, join);
			}
		}

		public static void LoadTree(LoadTreeParams param)
		{
			var ViewTree = param.treeView;
			string szSQL = "";
			// Without speed tree the whole tree is cleared and rebuilt from one flat query on
			// every call.
			if (!MainVar.UseSpeedTree)
			{
				ViewTree.Nodes.Clear();
				ViewTree.ImageList = param.ilTree;
				szSQL = getViewTreeFullSQL(param);
				if (!String.IsNullOrEmpty(param.sqlFiders))
				{
					// Trimming stray commas keeps the IN list well formed, e.g. ",5,7," becomes
					// "5,7".
					param.sqlFiders = param.sqlFiders.Trim(',');
					// Rows that are not feeders always pass; FIDER, CALCDATA and LINK rows pass
					// only when their objRef is in the list.
					szSQL += " and ( (TypeDenom != 'FIDER' AND TypeDenom != 'CALCDATA' AND TypeDenom != 'LINK') or ((TypeDenom = 'FIDER' OR TypeDenom = 'CALCDATA' OR TypeDenom = 'LINK') and objRef in (" + param.sqlFiders + ")) )";
				}
				if (!MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
				{
					MainVar.UserInfo.LoadUserAccessFull();
				}
				// A "0" in UzelList means no node restriction. On PG with UseFunc, nodetree2
				// expands the allowed nodes in the database; otherwise the precomputed
				// UzelFullListStr is inlined.
				if (!string.IsNullOrEmpty(MainVar.UserInfo.UzelList) && !MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
				{
					if (MainVar.UserInfo.UseFunc && Config.Instance.DB_TYPE == "PG")
						szSQL += string.Format(" AND t.idNode in (select nodetree2('{0}',0)) ", MainVar.UserInfo.UzelList);
					else szSQL += string.Format(" AND t.idNode in ({0}) ",
						MainVar.UserInfo.UzelFullListStr);
				}
				// Keeps rows of the requested eType plus rows with eType 0.
				if (param.eType != 0) szSQL += " AND t.eType in (0," + param.eType + ")";
				if (!param.useLink)
					szSQL += " AND t.TypeDenom != 'LINK'";
				if (!param.showFiders)
					szSQL += " AND t.TypeDenom != 'METER'";
				if (!param.useCalcData) szSQL += " AND t.typedenom != 'CDDIR' AND t.typedenom != 'CDDIRGROUP' AND t.typedenom != 'CALCDATA'";
				// The isactive filter is added only when dm reports that the view has that column.
				if (param.onlyActive && param.dm != null && param.dm.IsFieldExists("v_view_tree", "isactive"))
					szSQL += " AND coalesce(isactive, 1) = 1";
			}
			else
			{
				// The tree is cleared, along with the expanded-node list, unless this is PG with a
				// concrete findNode and no full refresh. In that case the existing nodes stay and
				// only the subtree of findNode is reloaded.
				if (Config.Instance.DB_TYPE != "PG" || string.IsNullOrEmpty(param.findNode) || param.findNode == "0" || param.fullRefresh || param.findNode == "-1")
				{
					ViewTree.Nodes.Clear();
					ViewTree.ImageList = param.ilTree;
					TreeData.ArmExpandedList.Clear();
				}
				if (ViewTree.Nodes.Count != 0)
				{
					MainVar.UserInfo.LoadUserAccessFull();
				}
				string filterNodesSql = string.Empty;
				// On a full refresh, filterNodes replaces the user's access restriction as the
				// node filter.
				if (param.fullRefresh && !string.IsNullOrEmpty(param.filterNodes))
				{
					filterNodesSql += string.Format(" AND t.idNode in (select nodetree2('{0}',0)) {1}", param.filterNodes, filterNodesSql);
				} else if (!string.IsNullOrEmpty(MainVar.UserInfo.UzelList) && !MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
				{
					if (MainVar.UserInfo.UseFunc && Config.Instance.DB_TYPE == "PG")
						filterNodesSql += string.Format(" AND t.idNode in (select nodetree2('{0}',0)) ", MainVar.UserInfo.UzelList);
					else filterNodesSql += string.Format(" AND t.idNode in ({0}) ",
						MainVar.UserInfo.UzelFullListStr);
				}
				if (!String.IsNullOrEmpty(param.sqlFiders))
				{
					param.sqlFiders = param.sqlFiders.Trim(',');
					filterNodesSql += " AND ((TypeDenom != 'FIDER' AND TypeDenom != 'CALCDATA' AND TypeDenom != 'LINK') OR ((TypeDenom = 'FIDER' OR TypeDenom = 'CALCDATA' OR TypeDenom = 'LINK') AND objRef in (" + param.sqlFiders + ")) )";
				}
				
				// Here the eType filter keeps nodes whose subtree holds a meter of that type, as
				// SubTreeMeterExist decides. Calc-data nodes and links of that eType are also kept
				// when their flags are on.
				if (param.eType != 0)
				{
					var calcData = param.useCalcData ? " OR t.typedenom IN ('CALCDATA','CDDIR','CDDIRGROUP')" : ""; 
					var usingLink = param.useLink ? string.Format(" OR (t.typedenom='LINK' AND t.eType={0})", param.eType) : "";
					filterNodesSql += string.Format(" AND (SubTreeMeterExist(t.idnode,{0}){1}{2})", param.eType, calcData, usingLink);
				}
				if (!param.useLink)
					filterNodesSql += " AND t.TypeDenom != 'LINK'";
				if (!param.showFiders)
					filterNodesSql += " AND t.TypeDenom != 'METER'";
				if (!param.useCalcData) filterNodesSql += " AND t.typedenom != 'CDDIR' AND t.typedenom != 'CDDIRGROUP' AND t.typedenom != 'CALCDATA'";
				// Only FIDER and LINK rows are checked for isactive; every other node type passes
				// this condition.
				if (param.onlyActive)
					filterNodesSql += " AND case when (t.typedenom='FIDER' OR t.typedenom='LINK') then coalesce(m.isactive, 1) else 1 end = 1";

				// These fragments end in a comma and fill the {3} and {4} slots of
				// ViewTreeLoadSql.
				var billingSelect = param.useBillingNum ? "coalesce(p.val, cast(m.serial as varchar(20))) as serial2," : "";
				var billingJoin = param.useBillingNum ? "LEFT JOIN t_schetparam p ON p.idschet=m.idschet AND m.dt_end is null AND p.paramname='BILLING_SERIAL'" : "";
			    if (param.onlyUseManual)
			    {
                    billingSelect += "np.paramval as UseManual,";
                    billingJoin += " LEFT JOIN t_nodeparam np ON np.idnode=t.idnode and np.paramdenom='USE_MANUAL'";
			    }
				
				// With an empty tree, non-PG databases and full refreshes use the flat query.
				// Otherwise ViewTreeLoadSql loads from the roots (parentref=0) for
				// StartTreeLevelCount levels.
				if (ViewTree.Nodes.Count == 0)
				{
					if (Config.Instance.DB_TYPE != "PG" || param.fullRefresh)
					{
						szSQL = getViewTreeFullSQL(param) + filterNodesSql;
					}
					else
					{
						szSQL = string.Format(TreeSql.ViewTreeLoadSql,
							"parentref=0", TreeSql.StartTreeLevelCount, filterNodesSql, billingSelect, billingJoin);
					}
				}
				else
				{
					// Reloads starting at findNode. The depth is 100 when readAllSubNodes is set,
					// otherwise one more than NextTreeLevelCount.
					szSQL = string.Format(TreeSql.ViewTreeLoadSql,
						"idnode=" + param.findNode, param.readAllSubNodes ? 100 : TreeSql.NextTreeLevelCount + 1, filterNodesSql,
						billingSelect, billingJoin);
				}
			}
			DataSet DS;
			// TreeData is used only in speed mode without filterNodes. A null dataset or a failed
			// query returns early, so the tree keeps whatever the clearing above left.
			if (MainVar.UseSpeedTree && string.IsNullOrEmpty(param.filterNodes))
			{
				DS = TreeData.GetDataSet(TreeControl.eTreeType.ARMTree, szSQL, param);
				if (DS == null)
					return;
			}
			else
			{
				DS = new DataSet();
				if (param.dm == null || !param.dm.ExecQry(DS, "v_View_Tree", szSQL))
					return;
			}
			DataSet DSParam = null;
			// All node parameters are read once, sorted by idnode; addNode picks out each node's
			// own rows.
			if (param.NeedLoadParams && param.dm != null)
			{
				DSParam = new DataSet();
				param.dm.ExecQry(DSParam, "param", "select * from t_nodeparam ORDER BY idnode");
			}

			bool doSelectNode = false;

			try
			{
				TreeNode parentNode = null;
				int parentIndex = -1;
				// The node being reloaded gives up its parent, index and selection state before
				// removal, so its fresh copy goes back into the same place.
				if (!String.IsNullOrEmpty(param.findNode) && ViewTree.Nodes.Count > 0)
				{
					TreeNode[] arrNode = ViewTree.Nodes.Find(param.findNode, true);
					if (arrNode.Length > 0)
					{
						parentNode = arrNode[0].Parent;
						parentIndex = arrNode[0].Index;
						doSelectNode = arrNode[0].IsSelected;
						ViewTree.Nodes.Remove(arrNode[0]);
					}
				}
				loadTreeFromPoint(ViewTree, DS, DSParam, parentNode, parentIndex, param);
			}
			catch { }

			if (param.fullRefresh && !string.IsNullOrEmpty(param.filterNodes) && ViewTree.Nodes.Count > 0)
			{
				if (param.doSelectNode)
				{
					if (ViewTree.MultiSelect == MWControls.TreeViewMultiSelect.Multi)
					{
						ViewTree.SelectNode(ViewTree.Nodes[0], false);
					}
					else
					{
						ViewTree.SelectedNode = ViewTree.Nodes[0];
					}
				}
				ViewTree.Nodes[0].EnsureVisible();
				ViewTree.Nodes[0].Expand();
			} else if (!string.IsNullOrEmpty(param.findNode))
			{
				TreeNode[] arrNode = ViewTree.Nodes.Find(param.findNode, true);
				if (arrNode.Length > 0)
				{
					if (param.doSelectNode || doSelectNode)
					{
						if (ViewTree.MultiSelect == MWControls.TreeViewMultiSelect.Multi)
						{
							ViewTree.SelectNode(arrNode[0], false);
						}
						else
						{
							ViewTree.SelectedNode = arrNode[0];
						}
					}
					arrNode[0].EnsureVisible();
					arrNode[0].Expand();
				}
			}
			// Pruning runs only on full rebuilds; partial speed-tree loads skip it.
			if (param.fullRefresh || !MainVar.UseSpeedTree)
			{
				DeleteEmptyNodes(ViewTree);
			}
		}

		/// <summary>
		/// Adds every row whose parentref equals the id held in parentNode.Name (0 for the root)
		/// and recurses into each new node. Only this level uses parentIndex; children get -1 and
		/// are appended.
		/// </summary>
		private static void loadTreeFromPoint(TreeView ViewTree, DataSet ds, DataSet dsParam,
			TreeNode parentNode, int parentIndex, LoadTreeParams param)
		{
			int parentRef = parentNode == null ? 0 : Convert.ToInt32(parentNode.Name);

			string sort = string.Empty;
			// Any other sort value leaves the string empty, so rows keep the DataTable's order.
			switch (param.sort)
			{
				case TreeSortOrder.Number:
					sort = "sortnum, objref, nodename";
					break;
				case TreeSortOrder.Alphabet:
					sort = "nodename, objref";
					break;
			}
			var typeDenom = ((ViewTreeNode)parentNode)?.TypeDenom;
			var viewTree = ds.Tables["v_View_Tree"];
			IEnumerable<DataRow> rows = viewTree.Select("parentref = " + parentRef, sort);
			// Under CDDIR or CDDIRGROUP, folder rows come first; at the root they go last.
			// Example: root rows [CDDIR A, SUBST B] give B, then A.
			if (typeDenom == "CDDIR" || typeDenom == "CDDIRGROUP")
			{
				rows = rows.Where(r => fm(r)).Concat(
					rows.Where(r => !fm(r)));
			} else if (parentRef == 0)
			{
				rows = rows.Where(r => !fm(r)).Concat(
					rows.Where(r => fm(r)));
			}
			foreach (DataRow row in rows)
			{
				TreeNode node;
                // With onlyUseManual, a CALCDATA row is shown only when its USE_MANUAL value is
                // "1". The value comes from dsParam when loaded, else from the UseManual column.
                // Skipped rows also skip their subtrees.
                if (param.onlyUseManual && row["TypeDenom"].ToString() == "CALCDATA")
                {
                    if (dsParam != null)
                    {
                        var np = dsParam.Tables["param"].Select("paramdenom='USE_MANUAL' and idnode=" + row["idNode"]);
                        if (np.Length == 0) continue;
                        if (np[0]["paramval"].ToString() != "1") continue;
                    }
                    else if (row["UseManual"].ToString() != "1") continue;

                }
				node = addNode(ViewTree, row, parentNode, parentIndex, dsParam, param);
				if (node != null)
				{
					loadTreeFromPoint(ViewTree, ds, dsParam, node, -1, param);
				}
			}
		}

		/// <summary>
		/// Returns null for MUDIR rows, which stops the caller from loading their subtree.
		/// </summary>
		private static TreeNode addNode(TreeView ViewTree, DataRow row, TreeNode parentNode, int parentIndex,
			DataSet dsParam, LoadTreeParams param)
		{
			string idNode = row["idNode"].ToString();
			string typeDenom = row["TypeDenom"].ToString();
			if (typeDenom == "MUDIR") return null;
			string nodeName = row["NodeName"].ToString();
            string serial = row["Serial"].ToString();
		    // The serial2 column exists only when useBillingNum is set, so it is read only then.
		    string serial2 = param.useBillingNum ? row["serial2"].ToString() : row["Serial"].ToString();
            string eicCode = row["eiccode"].ToString();
			string eicTmp = "";
			// "-" stands in for an empty serial or EIC. Example: Serial "12345", empty EIC,
			// useSerial and useEIC turn "M1" into "M1(12345, -)".
			serial = string.IsNullOrEmpty(serial) ? "-" : serial;
			eicCode = string.IsNullOrEmpty(eicCode) ? "-" : eicCode; 
            if (typeDenom == "FIDER" || typeDenom == "LINK")
			{
			    if (!param.useBillingNum)
			    {
			        eicTmp = (param.useSerial && param.useEIC) ? string.Format("({0}, {1})", serial, eicCode) :
			            param.useSerial ? string.Format("({0})", serial) :
			                param.useEIC ? string.Format("({0})", eicCode) : "";
			    }
			    else
			    {
			        // useBillingNum is true in this branch, so serial2 is always shown, paired
			        // with eicCode when useEIC is set.
			        eicTmp = ((param.useSerial || param.useBillingNum) && param.useEIC) ? 
                        string.Format("({0}, {1})", serial2, eicCode) :
			            ((param.useSerial || param.useBillingNum) ? string.Format("({0})", serial2) :
			                param.useEIC ? string.Format("({0})", eicCode) : "");
			    }
			}
            if (typeDenom == "CALCDATA")
			{
				eicTmp = param.useEIC ? " (" + eicCode + ")" : "";
			}
			nodeName+= eicTmp;
			
			string nameTypeSchet = row["NameTypeSchet"].ToString();
			int objRef;
			// objRef falls back to 0 when it cannot be parsed. int.Parse throws on a non-numeric
			// eType, and LoadTree's catch ends the load.
			int.TryParse(row["objRef"].ToString(), out objRef);
			int eType = int.Parse(row["eType"].ToString());
			bool showDeleted = false;
			// Serial becomes Int64.MinValue when the serial is missing, i.e. it was replaced by
			// "-" above.
			ViewTreeNode newNode = new ViewTreeNode()
			{
				Name = idNode,
				Text = nodeName,
				IdReal = objRef,
				TypeDenom = typeDenom,
				EType = eType,
				EicCode = eicCode,
				Serial = (String.IsNullOrEmpty(serial) || serial == "-") ? Int64.MinValue : Convert.ToInt64(serial),
			};
			newNode.ImageIndex = GetNumImage(typeDenom, nameTypeSchet, param.ilTree, showDeleted);
			newNode.SelectedImageIndex = newNode.ImageIndex;
			if (dsParam != null)
			{
				List<object> lstParamName = new List<object>();
				foreach (DataRow nodeParam in dsParam.Tables["param"].Select("idnode=" + newNode.Name))
				{
					if (!lstParamName.Contains(nodeParam["paramdenom"].ToString()))
						lstParamName.Add(nodeParam["paramdenom"]);
				}
				foreach (var pname in lstParamName)
				{
					// For each parameter, the value kept is the one with the latest dateval not
					// after now, compared to the minute. Example: values dated 10:00 and 12:00
					// with now at 11:30 give the 10:00 value. On equal dates the later row wins
					// because of >=, and the value is "" when none qualifies.
					object pval = null;
					var datebegin = DateTime.MinValue;
					var dateend = DateTime.Now;
					dateend = dateend.AddSeconds(-dateend.Second);
					foreach (DataRow nodeParam in dsParam.Tables["param"].Select("idnode=" + newNode.Name +
						" and paramdenom='" + pname + "'"))
					{
						DateTime curDate = DateTime.Parse(nodeParam["dateval"].ToString());
						curDate = curDate.AddSeconds(-curDate.Second);
						if (curDate >= datebegin && curDate <= dateend)
						{
							pval = nodeParam["paramval"];
							datebegin = curDate;
						}
					}
					if (pval == null) pval = "";
					newNode.NodeParam.Add(pname, pval.ToString());
				}
			}
			if (parentNode != null)
			{
				// A child with the same name already under this parent is not added again.
				if (parentNode.Nodes.Find(newNode.Name, false).Length == 0)
				{
					if (parentIndex >= 0)
					{
						parentNode.Nodes.Insert(parentIndex, newNode);
					}
					else parentNode.Nodes.Add(newNode);
				}
			}
			else
				if (parentNode == null && parentIndex >= 0)
				ViewTree.Nodes.Insert(parentIndex, newNode);
			else ViewTree.Nodes.Add(newNode);
			return newNode;
		}

		/// <summary>
		/// FIDER and LINK nodes with a meter type name use that name as the image key, with "_Link"
		/// appended for links. If the key is missing, names starting with "Tele" or "Теле" fall
		/// back to SIGNAL and all others to METER. isDel moves to the next image index. Other
		/// nodes, and feeders without a type name, use TypeDenom, falling back to EMPTY.
		/// </summary>
		private static int GetNumImage(string TypeDenom, string NameTypeSchet, ImageList ilConfTree, bool isDel = false)
		{
			int iRet;
			if (TypeDenom == "FIDER" || TypeDenom == "LINK")
			{
				if (!String.IsNullOrEmpty(NameTypeSchet))
				{
					if (TypeDenom == "LINK")
					{
						NameTypeSchet += "_Link";
					}
					iRet = ilConfTree.Images.IndexOfKey(NameTypeSchet);
					if (iRet == -1)
					{
						if (NameTypeSchet.StartsWith("Tele") || NameTypeSchet.StartsWith("Теле"))
						{
							iRet = ilConfTree.Images.IndexOfKey("SIGNAL");
						}
						else
						{
							iRet = ilConfTree.Images.IndexOfKey("METER");
						}
					}
					if (isDel) iRet++;
					return iRet;
				}
			}
			iRet = ilConfTree.Images.IndexOfKey(TypeDenom);
			if (iRet == -1) iRet = ilConfTree.Images.IndexOfKey("EMPTY");
			return iRet;
		}

		/// <summary>
		/// Prunes bottom-up: children are cleaned first, so a folder whose only child was an empty
		/// folder becomes empty and is removed too. FIDER, CALCDATA and LINK leaves are kept. i--
		/// compensates for the shift after a removal.
		/// </summary>
		private static void DeleteEmptyNodes(TreeView ConfTree)
		{
			for (int i = 0; i < ConfTree.Nodes.Count; i++)
			{
				ViewTreeNode tn = (ViewTreeNode)ConfTree.Nodes[i];
				DeleteEmptyNode(tn);
				if (tn.Nodes.Count == 0 && tn.TypeDenom != "FIDER" && tn.TypeDenom != "CALCDATA" && tn.TypeDenom != "LINK")
				{
					tn.Remove();
					i--;
				}
			}
		}
		private static void DeleteEmptyNode(ViewTreeNode Node)
		{
			for (int i = 0; i < Node.Nodes.Count; i++)
			{
				ViewTreeNode tn = (ViewTreeNode)Node.Nodes[i];
				DeleteEmptyNode(tn);
				if (tn.Nodes.Count == 0 && tn.TypeDenom != "FIDER" && tn.TypeDenom != "CALCDATA" &&
					tn.TypeDenom != "LINK")
				{
					tn.Remove();
					i--;
				}
			}
		}

		/// <summary>
		/// True for CDDIR and CDDIRGROUP rows, which loadTreeFromPoint uses to order folders.
		/// </summary>
		static internal bool fm(DataRow r) => new[] { "CDDIR", "CDDIRGROUP" }.Contains(r["typedenom"].ToString());
	}
}
