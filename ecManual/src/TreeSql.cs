/*
 * Builds configuration-tree SQL text from format templates and keeps each tree query's result in
 * static caches, one per tree type. GetDataSet picks the cache, last SQL and view name for the
 * tree type. It then does one of three things: reloads the whole cache, returns the cache
 * unchanged, or runs the query again and merges the new rows into the cache. When a node id is
 * given, TableRecursive follows parentref links to find that node and its cached descendants,
 * which are removed before the new rows are appended. All cache reads and writes happen under a
 * lock on the data manager passed in the parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ARM
{
	public static class TreeSql
	{
		#region Variables

		public static byte StartTreeLevelCount = 2;
		public static byte NextTreeLevelCount = 2;

		#endregion

		#region SQL

		/// <summary>
		/// PostgreSQL recursive query. {0} picks the level-1 start rows, and each step adds
		/// children but never METER nodes. {1} caps the depth and {2} appends further conditions
		/// after it. {3} inserts extra columns before eiccode, so it must end with a comma when not
		/// empty. {4} adds joins.
		/// </summary>
		public static string ViewTreeLoadSql = @"WITH RECURSIVE tree AS(
   SELECT v.*, 1 as level FROM t_conftree v WHERE {0}
		UNION ALL
		SELECT c.*, level+1 as level
		FROM t_conftree c, tree t
		WHERE c.parentref=t.idnode AND c.typedenom!='METER'
	)
	SELECT
	  t.*,
	  mt.nametypeschet,    
	  m.serial,{3}
	  f.eiccode
	FROM tree t
    LEFT JOIN t_schet m ON(t.typedenom='FIDER' OR t.typedenom='LINK') AND m.idschet=fgetidschet(t.objref, NULL::timestamp without time zone) AND m.idfiders=t.objref
    LEFT JOIN sp_typeschet mt ON m.idtypeschet=mt.idtypeschet
    LEFT JOIN t_fiders f on  f.idfiders=t.objref AND t.typedenom in ('FIDER','CALCDATA')
    {4}
	where level<={1} {2}";

		/// <summary>
		/// Same recursion without the METER stop, so meters are loaded too. del is 1 when the meter
		/// row has dt_end set, and schetmode falls back to 0. {3} adds columns before rdonly, {5}
		/// adds columns after it, and {6} adds joins after the READONLY parameter join.
		/// </summary>
		public static string ConfTreeLoadSql = @"WITH RECURSIVE tree AS(
   SELECT v.*, 1 as level FROM t_conftree v WHERE {0}
		UNION ALL
		SELECT c.*, level+1 as level
		FROM t_conftree c, tree t
		WHERE c.parentref=t.idnode
	)
	SELECT
	  t.*,
	  tn.idtype,
	  tn.typename,
	  tn.parenttype,
	  null::text as typepic,
	  ts.nametypeschet,    
	  COALESCE(ts.schetmode::integer, 0) AS schetmode,
	  CASE WHEN sch.dt_end IS NULL THEN 0 ELSE 1 END AS del,
	  ser.serial,{3}
      p.paramval as rdonly{5}
	FROM tree t
	JOIN sp_typenode tn ON t.typedenom=tn.typedenom
	LEFT JOIN t_schet sch ON t.objref=sch.idschet AND t.typedenom='METER'
	LEFT JOIN t_schet ser ON(t.typedenom='FIDER' OR t.typedenom='LINK') AND ser.idschet=fgetidschet(t.objref, NULL::timestamp without time zone) AND ser.idfiders=t.objref
	LEFT JOIN sp_typeschet ts ON sch.idtypeschet=ts.idtypeschet
	LEFT JOIN t_nodeparam p on t.idnode=p.idnode and p.paramdenom='READONLY'{6}
    {4}
	where level<={1} {2}";

		/// <summary>
		/// Flat read of the whole view. {0} follows 1=1, so it must start with AND when not empty.
		/// {1} adds columns and {2} adds joins.
		/// </summary>
		public static string ConfTreeFullSql = @"SELECT t.*, p.paramval as rdonly{1} FROM v_conf_tree t 
    left join t_nodeparam p on t.idnode= p.idnode and p.paramdenom= 'READONLY'{2} 
    WHERE 1=1 {0}";

		/// <summary>
		/// Subtree of node {0} read through the view, with rdonly taken from the node's READONLY
		/// parameter.
		/// </summary>
		public static string ConfTreeLoadNodeOld = @"WITH RECURSIVE tree as (SELECT* FROM v_conf_tree WHERE idnode = {0} 
    UNION ALL SELECT v_conf_tree.* FROM v_conf_tree INNER JOIN tree ON tree.idnode = v_conf_tree.parentref) 
    SELECT t.*,p.paramval as rdonly{2} FROM tree t 
    left join t_nodeparam p on t.idnode=p.idnode and p.paramdenom='READONLY'{3} WHERE 1=1 {1}";

		/// <summary>
		/// SQL Server form of the subtree query, using the dbo schema and no RECURSIVE keyword. {2}
		/// adds columns after serial, {3} adds joins and {1} adds conditions.
		/// </summary>
		public static string ConfTreeLoadNodeMS = @"WITH Tree AS (
    SELECT * FROM dbo.t_ConfTree WHERE idNode = {0}
    UNION ALL
    SELECT c.* FROM dbo.t_ConfTree c
    INNER JOIN Tree t ON c.ParentRef = t.idNode
)
SELECT
    t.idnode,
    t.typedenom,
    t.nodename,
    t.objref,
    t.parentref,
    t.sortnum,
    t.etype,
    tn.idtype,
    tn.typename,
    tn.parenttype,
    '' as typepic,
    ts.nametypeschet,
    COALESCE(ts.schetmode, 0) as schetmode,
    CASE WHEN s.dt_end IS NULL THEN 0 ELSE 1 END AS del,
    m.serial{2}
FROM Tree t
JOIN sp_typenode tn ON t.typedenom = tn.typedenom
LEFT JOIN t_schet s ON t.objref = s.idschet AND t.typedenom = 'METER'
LEFT JOIN t_schet m ON (t.typedenom = 'FIDER' OR t.typedenom = 'LINK')
    AND m.idschet = dbo.fgetidSchet(t.objref, NULL) AND m.idFiders = t.objref
LEFT JOIN sp_typeschet ts ON s.idtypeschet = ts.idtypeschet{3}
WHERE 1=1 {1}";

		#endregion
	}

	public static class TreeData
	{
		#region Variables
		public static List<int> ArmExpandedList = new List<int>();
		public static List<int> ConfExpandedList = new List<int>();
		public static List<int> ReqExpandedList = new List<int>();

		/// <summary>
		/// Cached result of the last query for each tree type; ConfTree, FiderSelect and NodeSelect
		/// share MeterDS.
		/// </summary>
		public static System.Data.DataSet ArmDS = null;
		public static System.Data.DataSet ReqDS = null;
		public static System.Data.DataSet MeterDS = null;

		/// <summary>
		/// SQL text that last filled or cleared each cache, compared with the incoming SQL to skip
		/// a repeat query.
		/// </summary>
		public static string lastArmSQL = null;
		public static string lastReqSQL = null;
		public static string lastMeterSQL = null;
		#endregion Variables

		#region Methods

		/// <summary>
		/// Returns either the newly loaded set or the cache itself. After a merge it returns addDS,
		/// which holds only the new rows, while the merged rows stay in the cache. It returns null
		/// when dm is missing, the tree type is unknown, a query fails or any exception is thrown.
		/// </summary>
		public static System.Data.DataSet GetDataSet(TreeControl.eTreeType treeType, string sql, LoadTreeParams param)
		{
			if (param.dm == null)
				return null;

			// Locking on dm serialises cache updates among callers sharing the same data manager.
			lock (param.dm)
			{
				try
				{
					System.Data.DataSet ds;
					string viewName;
					string lastSQL;

					switch (treeType)
					{
						case TreeControl.eTreeType.ARMTree:
							ds = ArmDS;
							viewName = "v_View_Tree";
							lastSQL = lastArmSQL;
							break;
						case TreeControl.eTreeType.ReqPoint:
							ds = ReqDS;
							viewName = "v_ReqTree";
							lastSQL = lastReqSQL;
							break;
						case TreeControl.eTreeType.ConfTree:
						case TreeControl.eTreeType.FiderSelect:
						case TreeControl.eTreeType.NodeSelect:
							ds = MeterDS;
							viewName = "v_Conf_Tree";
							lastSQL = lastMeterSQL;
							break;

						default:
							return null;
					}

					var searchParam = param.findNode;

					// Full load: the new set replaces the cache. A failed query stores null, so
					// the next call loads again.
					if (ds == null || param.fullRefresh)
					{
						ds = new System.Data.DataSet();

						if (!param.dm.ExecQry(ds, viewName, sql))
						{
							ds = null;
						}

						switch (treeType)
						{
							case TreeControl.eTreeType.ARMTree:
								lastArmSQL = sql;
								ArmDS = ds;
								break;
							case TreeControl.eTreeType.ReqPoint:
								lastReqSQL = sql;
								ReqDS = ds;
								break;
							case TreeControl.eTreeType.ConfTree:
							case TreeControl.eTreeType.FiderSelect:
							case TreeControl.eTreeType.NodeSelect:
								lastMeterSQL = sql;
								MeterDS = ds;
								break;
                            
                            	default:
                                	break;
						}

						return ds;
					}

					// A sort change, or findNode "-1" for the whole tree, returns the cache
					// without querying.
					if (param.sortChanged)
						return ds;

					//Вывод всего дерева
					if (searchParam == "-1")
						return ds;

					if (lastSQL == sql && ds.Tables[0].Rows.Count > 0)
					{
						return ds;
					}

					System.Data.DataSet addDS = new System.Data.DataSet();

					// On failure the cache is left as it was.
					if (!param.dm.ExecQry(addDS, viewName, sql))
						return null;

					// Node refresh, for example findNode "15": row 15 and all its cached
					// descendants are deleted, then the new rows are appended. A non-numeric value
					// makes int.Parse throw, and the method returns null.
					if (!string.IsNullOrEmpty(searchParam))
					{
						List<System.Data.DataRow> drList = null;
						TableRecursive(ds.Tables[0], int.Parse(searchParam), ref drList);

						if (drList != null)
						{
							foreach (var dr in drList)
							{
								// Delete removes rows added since the last AcceptChanges and marks
								// the others as Deleted.
								dr.Delete();
							}
						}
					}
					else
					{
						// Without a node id, the query replaces the whole cached table and becomes
						// the new last SQL.
						lastSQL = sql;
						ds.Tables[0].Rows.Clear();
					}

					//Предотвращает ошибку в случае значимого изменения БД
					if (ds.Tables[0].Columns.Count == addDS.Tables[0].Columns.Count)
					{
						// Rows are copied by value only when the column counts match. Otherwise
						// the cache keeps only the deletions, while addDS is still returned.
						foreach (System.Data.DataRow dr in addDS.Tables[0].Rows)
						{
							ds.Tables[0].Rows.Add(dr.ItemArray);
						}
					}

					// The last SQL is stored only for whole-table reloads, so a node refresh never
					// changes which SQL counts as already loaded.
					switch (treeType)
					{
						case TreeControl.eTreeType.ARMTree:
							ArmDS = ds;
							if ((lastSQL != null) && String.IsNullOrEmpty(searchParam))
								lastArmSQL = lastSQL;
							break;
						case TreeControl.eTreeType.ReqPoint:
							ReqDS = ds;
							if ((lastSQL != null) && String.IsNullOrEmpty(searchParam))
								lastReqSQL = lastSQL;
							break;
						case TreeControl.eTreeType.ConfTree:
						case TreeControl.eTreeType.FiderSelect:
						case TreeControl.eTreeType.NodeSelect:
							MeterDS = ds;
							if ((lastSQL != null) && String.IsNullOrEmpty(searchParam))
								lastMeterSQL = lastSQL;
							break;
					}

					return addDS;
				}
				catch (System.Exception)
				{
					return null;
				}
			}

		}

		/// <summary>
		/// On the first call, when list is null, adds the row whose idnode is startId. It then
		/// adds, depth first, every row reachable through parentref. Example: node 5 with children
		/// 7 and 8, and 9 under 7, gives 5, 7, 8, 9.
		/// </summary>
		private static void TableRecursive(System.Data.DataTable dt, int startId, ref List<System.Data.DataRow> list)
		{
			if (list == null)
			{
				list = new List<System.Data.DataRow>();

				//Выделяем первую строку
				System.Data.DataRow[] rows = dt.Select("idnode=" + startId);
				list.AddRange(rows);
			}

			//Выделяем все строки, содержащие родителя
			System.Data.DataRow[] drs = dt.Select("parentref=" + startId);
			list.AddRange(drs);

			// Distinct keeps a child id from being expanded twice when it appears in several rows.
			var IdList = drs.Select(x => (int)x["idnode"]).Distinct();

			foreach (int id in IdList)
			{
				//Делаем рекурсию для дочерних записей
				TableRecursive(dt, id, ref list);
			}
		}

		#endregion Methods
	}
}
