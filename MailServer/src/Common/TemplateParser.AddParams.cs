/*
 * Collects additional node parameters for feeders from the configuration tree in the database and
 * returns them as AddParam objects. GetAddParams serves one feeder: it finds the root node, reads
 * date-matched parameters of the nodes under it, adds node names when "Name" is requested, and
 * then fills FIDER-level values from the nodeparam function where none were found. GetAddAllParams
 * does the same for many feeders at once, builds a map from each feeder to its node ids, and gives
 * each DataElem only the parameters of its own feeder's nodes. Both treat CALCDATA nodes as FIDER
 * and report them under that name.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ComponentFactory.Krypton.Toolkit;
using HtmlAgilityPack;
using System.Data.SqlClient;
using Common;

namespace Common
{
    public partial class TemplateParser
    {
       /// <summary>
       /// A nonzero companyId is used directly as the root node id, and no lookup by fiderId is
       /// done.
       /// </summary>
       private static List<AddParam> GetAddParams(int fiderId, List<string> nodeDenoms, List<string> valueDenoms, DateTime parDate, int postachId = 0, int companyId = 0)
      {
         // With no value names requested there is nothing to query, so an empty list is returned
         // rather than null.
         if ((valueDenoms == null) || (valueDenoms.Count == 0))
            return new List<AddParam>();
         if (nodeDenoms == null)
            nodeDenoms = new List<string>();
         // The queries rename CALCDATA to FIDER, so a request for FIDER must also match CALCDATA
         // nodes; the caller's list is changed in place.
         if (nodeDenoms.Contains("FIDER") && (!nodeDenoms.Contains("CALCDATA")))
            nodeDenoms.Add("CALCDATA");
         int nodeId = companyId;
         if (companyId == 0) 
            nodeId = MainVar.localDM.GetNumberNE("SELECT idnode FROM t_conftree WHERE objref = {0} AND typedenom in ('FIDER', 'CALCDATA')", fiderId);
         // int.MinValue from the lookup is taken as no matching node, which gives an empty result.
         if (nodeId == int.MinValue)
            return new List<AddParam>();

         // This subquery text, the ids from the prefixed nodetree function for nodeId, is reused
         // in the IN clauses of the following queries.
         var sql = string.Format("SELECT id FROM {0}nodetree({1}, 2)", MainVar.FuncPrefix, nodeId);
         // For each node and parameter this keeps the latest value dated on or before parParDate,
         // else the latest value of any date; undated rows always pass and empty values are
         // dropped. Example: values dated day 1 and day 60 give the day 1 value for a day 40 date,
         // and the day 60 value for a date before day 1.
         string qry = string.Format(@"
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, p.paramdenom, p.paramval, paramtype as type, s.valsql, p.dateval
FROM t_conftree t, t_nodeparam p, sp_typenodeparam s 
WHERE {0} AND t.idnode = p.idnode AND s.paramdenom = p.paramdenom 
	AND p.paramdenom in ({1}) AND p.idnode in ({2}) AND
	(p.dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode AND dateval <= {3}), 
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode))
		OR p.dateval is null)  and paramval <> ''  ", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))),
       string.Join(", ", valueDenoms.Select(d => d.Qt())), sql, MainVar.DateToDateFormat(parDate.Date));
         // One row can expand into several AddParams through getAddParam; a failed query leaves
         // list null, which is handled below.
         var list = MainVar.localDM.ExecQryNE(qry)?.Rows.Cast<DataRow>().SelectMany(r => getAddParam(r["typedenom"].ToString(), r["paramdenom"].ToString(), r["paramval"].ToString(), r["type"].ToString(), r["valsql"].ToString(), r["dateval"] as DateTime?)).ToList();

         if (list == null)
            list = new List<AddParam>();
         // adds is the same list object, so the later AddRange calls extend list.
         var adds = list;
         // "Name" does not come from the parameter table: it is built from each node's nodename,
         // under the node's type.
         if (valueDenoms.Contains("Name"))
          { 
            
            qry = string.Format("SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, t.nodename\r\nFROM t_conftree t\r\nWHERE {0} AND t.idnode in ({1})", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))), sql);
            var d = MainVar.localDM.ExecQryNE(qry);
            adds.AddRange(d.Rows.Cast<DataRow>().Select(r => new AddParam(r["typedenom"].ToString(), "Name", r["nodename"].ToString(), parDate, 0)));
          }
         // Builds one SELECT per value name, joined by UNION ALL, each calling nodeparam for the
         // root node and date; rows with a null result are removed.
         qry = string.Format(@"
SELECT * FROM
(
{0}
) p
WHERE nodeparam is not null",
         string.Join($"{Environment.NewLine}UNION ALL{Environment.NewLine}", valueDenoms.Select(d => string.Format("SELECT {0} as denom, nodeparam FROM nodeparam({1}, {0}, {2})", d.Qt(), nodeId, MainVar.DateToDateFormat(parDate)))));
         var dr = MainVar.localDM.ExecQryNE(qry);
         // These values only fill gaps: a name that already has a FIDER entry from the parameter
         // table is skipped, and the raw column value is stored.
         adds.AddRange(dr.Rows.Cast<DataRow>().Where(r => !adds.Any(a => a.Grouping == "FIDER" && a.ValueDenom == r["denom"].ToString())).Select(r => new AddParam("FIDER", r["denom"].ToString(), r["nodeparam"], parDate, 0)));
         return adds;
      }

      /// <summary>
      /// This is the batch form: instead of returning a list, it passes each element's parameters
      /// to SetAddParams.
      /// </summary>
      private static void GetAddAllParams(ref List<DataElem> elems, List<int> fidersId, List<string> nodeDenoms, List<string> valueDenoms, DateTime parDate, int postachId = 0, int companyId = 0)
      {
         if ((valueDenoms == null) || (valueDenoms.Count == 0))
            return;
         if (nodeDenoms == null)
            nodeDenoms = new List<string>();
         if (nodeDenoms.Contains("FIDER") && (!nodeDenoms.Contains("CALCDATA")))
            nodeDenoms.Add("CALCDATA");

         // ex holds the UNION ALL separator and stays empty until the first SELECT has been added,
         // so the text never starts with a separator.
         string qry1 = "", ex = "";
         var nodes = new Dictionary<int, List<int>>();
         foreach (int fid in fidersId)
         {
            qry1 = string.Format("{0}{1}SELECT {2} as fid,id from {3}nodetreebyfiders('{4}',2)", qry1, ex, fid, MainVar.FuncPrefix, fid);
            if (ex == "")
               ex = @"
UNION ALL 
";
            // When the text passes 256000 characters, the batch runs now, its rows are merged into
            // nodes, and the builder resets, so no single query grows without bound.
            if (qry1.Length > 256000)
            {
               var tblPart = MainVar.localDM.ExecQryNE(qry1);
               if (tblPart != null)
               {
                  // Grouping assumes rows of one feeder arrive together: rows (5,10),(5,11),(7,12)
                  // give {5:[10,11], 7:[12]}. If a feeder id comes back later, it starts a new
                  // list, and ContainsKey keeps the first one.
                  int f = -1;
                  List<int> l = null;
                  foreach (DataRow r in tblPart.Rows)
                  {
                     int fi = (int)r[0];
                     if (f != fi)
                     {
                        if ((f != -1) && (!nodes.ContainsKey(f)))
                           nodes.Add(f, l);
                        l = new List<int>();
                        l.Add((int)r[1]);
                        f = fi;
                     }
                     else
                        l.Add((int)r[1]);
                  }
                  // The last group has no following row to trigger its save, so it is stored after
                  // the loop.
                  if ((f != -1) && (l.Count > 0) && (!nodes.ContainsKey(f)))
                     nodes.Add(f, l);
               }
               qry1 = "";
               ex = "";
            }
         }
         // Runs whatever remains after the last full batch and groups it in the same way.
         var tbl1 = MainVar.localDM.ExecQryNE(qry1);
         if (tbl1 != null)
         {
            int f = -1;
            List<int> l = null;
            foreach (DataRow r in tbl1.Rows)
            {
               int fi = (int)r[0];
               if (f != fi)
               {
                  if ((f != -1) && (!nodes.ContainsKey(f)))
                     nodes.Add(f, l);
                  l = new List<int>();
                  l.Add((int)r[1]);
                  f = fi;
               }
               else
                     l.Add((int)r[1]);
            }
            if ((f != -1) && (l.Count > 0) && (!nodes.ContainsKey(f)))
               nodes.Add(f, l);
         }
         // All node ids of all feeders, without duplicates. An empty string means no nodes were
         // found and skips the Name and nodeparams steps.
         var nodesq = string.Join(",", nodes.SelectMany(x => x.Value).Distinct());
         // Same date rule as the single-feeder query, but it also returns idnode so each value can
         // be traced to a feeder. Rows with empty values are not filtered here.
         string qry = string.Format(@"
SELECT t.idnode,CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, p.paramdenom, p.paramval, paramtype as type, s.valsql, p.dateval
FROM t_conftree t, t_nodeparam p, sp_typenodeparam s 
WHERE {0} AND t.idnode = p.idnode AND s.paramdenom = p.paramdenom 
	AND p.paramdenom in ({1}) AND p.idnode in ({2}) AND
	(p.dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode AND dateval <= {3}), 
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = p.paramdenom AND nph.idnode = p.idnode))
		OR p.dateval is null)", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))),
         string.Join(", ", valueDenoms.Select(d => d.Qt())), nodesq, MainVar.DateToDateFormat(parDate.Date));
         var tbl = MainVar.localDM.ExecQryNE(qry);

         // Each AddParam is stamped with its row's node id, which is the key used later to assign
         // it to elements.
         var list = tbl?.Rows.Cast<DataRow>().SelectMany(r => getAddParam(r["typedenom"].ToString(), r["paramdenom"].ToString(), r["paramval"].ToString(), r["type"].ToString(), r["valsql"].ToString(), r["dateval"] as DateTime?).Select(a => { a.NodeId = Convert.ToInt32(r["idnode"]); return a; })).ToList();

         if (list == null)
            list = new List<AddParam>();
         var adds = list;
         if (valueDenoms.Contains("Name") && !String.IsNullOrEmpty(nodesq))
         { 

            qry = string.Format("SELECT t.idnode,CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, t.nodename\r\nFROM t_conftree t\r\nWHERE {0} AND t.idnode in ({1})", nodeDenoms.Count == 0 ? "1 = 1" : string.Format("t.typedenom in ({0})", string.Join(",", nodeDenoms.Select(k => k.Qt()))), nodesq);
            tbl = MainVar.localDM.ExecQryNE(qry);
            // Name entries take their node id from the first column, t.idnode.
            adds.AddRange(tbl.Rows.Cast<DataRow>().Select(r => new AddParam(r["typedenom"].ToString(), "Name", r["nodename"].ToString(), parDate, Convert.ToInt32(r[0]))));
         }
         if (!String.IsNullOrEmpty(nodesq))
         {
            // Makes one call for all nodes and names, passing both lists as arrays. The date is
            // formatted with DateToDateTimeFormat here, not the date-only format used above.
            string q = string.Format("select * from nodeparams(array[{0}],array[{1}],{2})", nodesq, string.Join(",", valueDenoms.Select(k => k.Qt())), MainVar.DateToDateTimeFormat(parDate));
            tbl = MainVar.localDM.ExecQryNE(q);
            // The gap check compares only the FIDER grouping and the name, not NodeId, so a FIDER
            // value of that name for any node suppresses the row.
            if (tbl != null)
               adds.AddRange(tbl.Rows.Cast<DataRow>().Where(r => !adds.Any(a => a.Grouping == "FIDER" && a.ValueDenom == r["out_denom"].ToString())).Select(r => new AddParam("FIDER", r["out_denom"].ToString(), r["out_idnode"], parDate, Convert.ToInt32(r[0]))));
            // Each element receives the entries whose NodeId is in its feeder's node list; an
            // element whose IdFider is not a key in nodes makes the indexer throw.
            for (int i = 0; i < elems.Count; i++)
            {
               var fid = elems[i].IdFider;
               elems[i].SetAddParams(adds.Where(n => nodes[fid].Contains(n.NodeId)).ToList());
            }
         }
      }

      /// <summary>
      /// Returns null whatever arguments are passed.
      /// </summary>
      public static List<DataElem> GetFiderListData(String fidersId, int fiderId, List<int> drs, DateTime date, ElemType type, int integration,
    bool hideH25, bool useLoss, bool lossOnly, bool useKoef, ERoundType roundType, int roundPlace, EnergyUnits units, List<string> addParams, int indSh)
      {
         return null;
      }

   }
}
