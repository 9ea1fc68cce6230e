/*
 * Loads extra node parameters for feeders from the configuration tree tables and turns them into
 * AddParam lists. GetAddParams serves one feeder: it resolves the feeder's node, lists the nodes
 * under it, reads the stored parameter values in effect for the date, adds node names on request,
 * and then fills in FIDER values from the nodeparam database function. GetAddAllParams does the
 * same work for many feeders at once. It maps each feeder id to its subtree node ids in batched
 * queries, then hands each DataElem the params whose NodeId is in its feeder's subtree.
 * GetFiderListData returns null.
 */
using ARM;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Runtime.Remoting.Contexts;
using System.Diagnostics.Eventing.Reader;
using Oracle.DataAccess.Types;
using Npgsql;

namespace Common
{
    public partial class  TemplateParser
    {
		/// <summary>
		/// postachId is not read. A nonzero companyId is used directly as the root node instead of
		/// looking up the feeder's node.
		/// </summary>
		private static List<AddParam> GetAddParams(int fiderId, List<string> nodeDenoms, List<string> valueDenoms, DateTime parDate, int postachId = 0, int companyId = 0)
		{
			if (valueDenoms == null || valueDenoms.Count == 0) return new List<AddParam>();
			if (nodeDenoms == null) nodeDenoms = new List<string>();
			// The queries report CALCDATA nodes as FIDER, so asking for FIDER must also match
			// CALCDATA rows.
			if (nodeDenoms.Contains("FIDER") && !nodeDenoms.Contains("CALCDATA")) nodeDenoms.Add("CALCDATA");
			int nodeId = companyId;
			if (companyId == 0) nodeId = MainVar.localDM.GetNumberNE("SELECT idnode FROM t_conftree WHERE objref = {0} AND typedenom in ('FIDER', 'CALCDATA')", fiderId);
			// A lookup result of int.MinValue is treated as no node found, and the method returns
			// an empty list.
			if (nodeId == int.MinValue) return new List<AddParam>();
			// A subquery of node ids taken from the prefixed nodetree function with depth argument
			// 2; it is embedded below as an IN list.
			string sql_fid = string.Format("SELECT id FROM {0}nodetree({1}, 2)", MainVar.FuncPrefix, nodeId);
			// For each requested parameter on each node, this keeps the row dated at the latest
			// dateval on or before parDate. If none is that early, it keeps the latest row
			// overall. Undated rows always pass, and rows with an empty paramval are dropped. For
			// example, with rows dated d1 < d2 and d1 ≤ parDate < d2, the d1 row wins. With no
			// nodeDenoms, the type filter becomes 1 = 1.
			string sql = string.Format(@"
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, p.paramdenom, p.paramval, paramtype as type, s.valsql, p.dateval
FROM t_conftree t, t_nodeparam p, sp_typenodeparam s 
WHERE {0} AND t.idnode = p.idnode AND s.paramdenom = p.paramdenom 
	AND p.paramdenom in ({1}) AND p.idnode in ({2}) AND
	(p.dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode AND dateval <= {3}), 
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode))
		OR p.dateval is null)  and paramval <> ''  ", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))),
		string.Join(", ", valueDenoms.Select(d => d.Qt())), sql_fid, MainVar.DateToDateFormat(parDate.Date));
			DataTable dt = MainVar.localDM.ExecQryNE(sql);
			// RowToAddParams may expand one row into several params. A null table yields an empty
			// list.
			List<AddParam> result = dt?.Rows.Cast<DataRow>().SelectMany(RowToAddParams).ToList() ?? new List<AddParam>();
			// Names are not stored as parameters; they are read from nodename, with a node id of
			// 0.
			if (valueDenoms.Contains("Name"))
			{
				sql = string.Format(@"SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, t.nodename
FROM t_conftree t
WHERE {0} AND t.idnode in ({1})", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))), sql_fid);
				dt = MainVar.localDM.ExecQryNE(sql);
				result.AddRange(dt.Rows.Cast<DataRow>().Select(r => new AddParam(r["typedenom"].ToString(), "Name", r["nodename"].ToString(), parDate, 0)));
			}
			// This builds one nodeparam(nodeId, denom, date) call per denomination, joined with
			// UNION ALL. Single quotes in a denomination are doubled, and null results are
			// dropped.
			sql = string.Format(@"
SELECT * FROM
(
{0}
) p
WHERE nodeparam is not null", string.Join(String.Format("UNION ALL{0}", Environment.NewLine),
			valueDenoms.Select(d => string.Format("SELECT '{0}' as denom, nodeparam FROM nodeparam({1}, '{0}', {2})", d.Replace("'", "''"), nodeId, MainVar.DateToDateFormat(parDate)))));
			dt = MainVar.localDM.ExecQryNE(sql);
			// A function value is added only when no FIDER param with that denomination came from
			// the stored values, so stored values take precedence.
			result.AddRange(dt.Rows.Cast<DataRow>().Where(r => !result.Any(a => a.Grouping == "FIDER" && a.ValueDenom == r["denom"].ToString())).Select(r => new AddParam("FIDER", r["denom"].ToString(),
						   r["nodeparam"], parDate, 0)).ToList());
			return result;
		}

		/// <summary>
		/// postachId and companyId are not read. The results are written into elems through
		/// SetAddParams.
		/// </summary>
		private static void GetAddAllParams(ref List<DataElem> elems, List<int> fidersId, List<string> nodeDenoms, List<string> valueDenoms, DateTime parDate, int postachId = 0, int companyId = 0)
		{
			if (valueDenoms == null || valueDenoms.Count == 0) return ;
			if (nodeDenoms == null) nodeDenoms = new List<string>();
			if (nodeDenoms.Contains("FIDER") && !nodeDenoms.Contains("CALCDATA")) nodeDenoms.Add("CALCDATA");
			Dictionary<int, List<int>> nodes = new Dictionary<int, List<int>>();
			DataTable dt;
			
			string sql_part = "";
			string sql_fids = "";
			// This builds one UNION ALL query of nodetreebyfiders calls, each tagging its rows
			// with the feeder id. sql_fids holds the separator and is empty before the first part.
			foreach(int fid in fidersId)
            {
				sql_part = $"{sql_part}{sql_fids}SELECT {fid} as fid,id from {MainVar.FuncPrefix}nodetreebyfiders('{fid}',2)";
				if (sql_fids == "") sql_fids = " \nUNION ALL \n";
				// Once the query text passes 256000 characters, the batch is run and a new one
				// starts.
				if(sql_part.Length > 256000)
                {
					dt = MainVar.localDM.ExecQryNE(sql_part);
					if (dt != null)
					{
						// Consecutive rows with the same feeder id are grouped into one list, so
						// the grouping relies on a feeder's rows arriving together. A feeder
						// already in nodes keeps its first list. For example, rows
						// (5,10),(5,11),(7,12) give 5:[10,11] and 7:[12].
						int last = -1;
						List<int> node_ids = null;
						foreach (DataRow r in dt.Rows)
						{
							int fid_row = (int)r[0];
							if (last != fid_row)
							{
								if(last != -1 && !nodes.ContainsKey(last))
									nodes.Add(last, node_ids);
								node_ids = new List<int>();
								node_ids.Add((int)r[1]);
								last = fid_row;
							}
							else
								node_ids.Add((int)r[1]);
						}
						if (last != -1 && node_ids.Count>0 && !nodes.ContainsKey(last))
							nodes.Add(last, node_ids);
					}
					sql_part = "";
					sql_fids = "";
				}
			}
			// This runs the final batch and groups its rows the same way.
			dt = MainVar.localDM.ExecQryNE(sql_part);
			if (dt != null)
			{
				int last = -1;
				List<int> node_ids = null;
				foreach (DataRow r in dt.Rows)
				{
					int fid_row = (int)r[0];
					if (last != fid_row)
					{
						if (last != -1 && !nodes.ContainsKey(last))
							nodes.Add(last, node_ids);
						node_ids = new List<int>();
						node_ids.Add((int)r[1]);
						last = fid_row;
					}
					else
						node_ids.Add((int)r[1]);
				}
				if (last != -1 && node_ids.Count > 0 && !nodes.ContainsKey(last))
					nodes.Add(last, node_ids);
			}
			// The distinct node ids of all feeders, comma-joined; the string is empty when no
			// nodes were found.
			string sql_nodes = string.Join(",", nodes.SelectMany(x => x.Value).Distinct());
			// Dates are chosen as in GetAddParams, but idnode is selected and empty values are not
			// filtered out.
			string sql = string.Format(@"
SELECT t.idnode,CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, p.paramdenom, p.paramval, paramtype as type, s.valsql, p.dateval
FROM t_conftree t, t_nodeparam p, sp_typenodeparam s 
WHERE {0} AND t.idnode = p.idnode AND s.paramdenom = p.paramdenom 
	AND p.paramdenom in ({1}) AND p.idnode in ({2}) AND
	(p.dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode AND dateval <= {3}), 
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode))
		OR p.dateval is null)", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))),
		string.Join(", ", valueDenoms.Select(d => d.Qt())), sql_nodes, MainVar.DateToDateFormat(parDate.Date));
			dt = MainVar.localDM.ExecQryNE(sql);
			List<AddParam> result = dt?.Rows.Cast<DataRow>().SelectMany(RowToNodeAddParams).ToList() ?? new List<AddParam>();
			if (valueDenoms.Contains("Name") && !string.IsNullOrEmpty(sql_nodes))
			{
				sql = string.Format(@"SELECT t.idnode,CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, t.nodename
FROM t_conftree t
WHERE {0} AND t.idnode in ({1})", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))), sql_nodes);
				dt = MainVar.localDM.ExecQryNE(sql);
				result.AddRange(dt.Rows.Cast<DataRow>().Select(r => new AddParam(r["typedenom"].ToString(), "Name", r["nodename"].ToString(), parDate, Convert.ToInt32(r[0]))));
			}
			if (!string.IsNullOrEmpty(sql_nodes))
			{
				// A single nodeparams call covers every node and denomination. Its rows are
				// skipped when any FIDER param with the same out_denom already exists in the
				// combined result.
				string sqlf = $"select * from nodeparams(array[{sql_nodes}],array[{string.Join(",", valueDenoms.Select(k => k.Qt()))}],{MainVar.DateToDateTimeFormat(parDate)})";
				dt = MainVar.localDM.ExecQryNE(sqlf);
				if (dt != null)
					result.AddRange(dt.Rows.Cast<DataRow>().Where(r => !result.Any(a => a.Grouping == "FIDER" && a.ValueDenom == r["out_denom"].ToString())).Select(r =>
							new AddParam("FIDER", r["out_denom"].ToString(), r["out_idnode"], parDate, Convert.ToInt32(r[0])))
							);
				// Every element's IdFider must have an entry in nodes; otherwise the dictionary
				// indexer throws KeyNotFoundException.
				for(int i = 0; i < elems.Count; i++)
                {
					int fid = elems[i].IdFider;
					var param_result = result.Where(n => nodes[fid].Contains(n.NodeId)).ToList();
					elems[i].SetAddParams(param_result);
				}
			}
		}

		/// <summary>
		/// Returns null for every input; none of the parameters are read.
		/// </summary>
		public static List<DataElem> GetFiderListData(string fidersId, int fiderId, List<int> drs, DateTime date, ElemType type, int integration, bool hideH25, bool useLoss, bool lossOnly, bool useKoef, ERoundType roundType, int roundPlace, EnergyUnits units, List<string> addParams, int indSh)
        {
			return null;
        }
	}
}
