/*
 * Builds and refreshes the data-availability grid of the analysis form. A refresh resets the
 * counters, checks the date range, loads data for the active tab through RefreshData, shows
 * summary lines and redraws the grid. PrepareGrid builds one row per fider or tree object for each
 * selected source, plus one column per day or month. GetFiders decides which fiders the rows
 * cover: from a preset list, from the fider tree or from the port tree. When one source is chosen
 * and a completeness filter is active, it narrows that list with an SQL gap query and sets
 * notFullFiderList, so later filter changes know a full refresh is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using MWControls;
using ZedGraph;
using System.Net.Sockets;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ARM.Common;
using ARM.Properties;

namespace ARM
{
    public partial class DataAnalysis : Form
    {
        #region Кнопка обновить
        /// <summary>
        /// Clears the six lists, the counters and the percentage before anything loads, so a
        /// rejected date range or an empty result never shows figures from the previous run.
        /// </summary>
        private void BtRefresh_Click(object sender, EventArgs e)
        {
            lstPort.Clear();
            lstFider.Clear();
            lstPort1.Clear();
            lstFider1.Clear();
            lstPort2.Clear();
            lstFider2.Clear();
            ik = 0;
            kolAll = kolAllA = kolAllB = 0;
            kolPart = kolPartA = kolPartB = 0;
            kolEmpty = kolEmptyA = kolEmptyB = 0;
            kolFull = kolFullA = kolFullB = 0;
            procFull = 0D;
            // Only the date parts are compared, so an end earlier in the day than the start is
            // still accepted on the same date.
            if (DateTime.Compare(EdDtEnd.Value.Date, EdDtStart.Value.Date) < 0)
            {
                MessageBox.Show(CommonResource.mnStartDate + " > " + CommonResource.mnEndDate, CommonResource.cError);
            }
            else
            {
                RefreshData();
                textKol.Text = textKol2.Text = textKol3.Text = "";
                // The summary panel is shown if any total (overall, A or B) is positive; otherwise
                // it is hidden and the grid is still rebuilt.
                if (kolAll > 0 || kolAllA > 0 || kolAllB > 0)
                {
                    // Percentage of full objects among all objects, e.g. kolFull 3 of kolAll 4
                    // gives 75; it stays 0 when there are no columns or no objects.
                    procFull = (kolColumns > 0) && (kolAll > 0) ? kolFull*100/kolAll : 0;
                    panText.Visible = true;
                    string str = CommonResource.cSumAll + ": " + kolAll;
                    // With isB set, each summary line also shows its A and B totals after slashes,
                    // e.g. "10 / 6 / 4".
                    if (isB)
                        str += " / " + kolAllA + " / " + kolAllB;
                    str += ",   " + CommonResource.cFull + " (%): " + procFull;
                    textKol.Text = str;
                    str = CommonResource.cFullNo + ": " + kolPart;
                    if (isB)
                        str += " / " + kolPartA + " / " + kolPartB;
                    textKol2.Text = str;
                    str = CommonResource.cNotPresent + ": " + kolEmpty;
                    if (isB)
                        str += " / " + kolEmptyA + " / " + kolEmptyB;
                    textKol3.Text = str;
                }
                else
                {
                    panText.Visible = false;
                }
                RefreshGrid();
            }
        }
        #endregion

        #region Выбор фильтра
        /// <summary>
        /// If the fider list was narrowed by a filter query, changing the filter changes the rows
        /// themselves, so a full refresh is run; otherwise only the grid is redrawn from the loaded
        /// data.
        /// </summary>
        void cbFlt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (notFullFiderList)
            {
                BtRefresh_Click(null, null);
                return;
            }

            RefreshGrid();
        }

        #endregion

        #region Экспорт в excel
        private void btToExcel_Click(object sender, EventArgs e)
        {
            ToExcel();
        }


        #endregion

        /// <summary>
        /// Maps the selected tab page to its TabType; any page not listed yields TabType.None,
        /// which RefreshData and GetFiders treat as nothing to do.
        /// </summary>
        private TabType GetTabIndex
        {
            get
            {
                if (TC.SelectedPage == tabGr) return TabType.Gr;
                else if (TC.SelectedPage == tabGr30) return TabType.Gr30;
                else if (TC.SelectedPage == tabAutoread) return TabType.Autoread;
                else if (TC.SelectedPage == tabEvent) return TabType.Event;
                else if (TC.SelectedPage == tabLastAutoread) return TabType.LastAutoread;
                return TabType.None;
            }
        }

        /// <summary>
        /// Does nothing while the tree is hidden. Tab 0 reloads the fider tree from an empty root
        /// key, any other tab reloads the port tree from root "0".
        /// </summary>
        private void LoadTree()
        {
            if (isTreeHide) return;
            if (TCTree.SelectedIndex == 0)
            {
                TreeFiders.LoadTree("", false);
            }
            else
            {
                TreePorts.LoadTree("0", false);
            }
        }

        /// <summary>
        /// Walks up from the node's parent, never testing the node itself, and returns the nearest
        /// ancestor whose TypeDenom matches the chosen object type, or null once the root is
        /// passed.
        /// </summary>
        private ViewTreeNode GetParentObject(ViewTreeNode node)
        {
            if (node.Parent != null)
            {
                var nd = (ViewTreeNode)node.Parent;
                if (nd.TypeDenom == nodeTypeSelect.SelectedValue)
                    return nd;
                return GetParentObject((ViewTreeNode)node.Parent);
            }
            return null;
        }

        /// <summary>
        /// Gathers matching objects from every selected node's subtree. If none match, it falls
        /// back to the nearest matching ancestor of the focused node. Overlapping selections, such
        /// as a parent and its child, are not deduplicated.
        /// </summary>
        private List<ViewTreeNode> GetObjects()
        {
            var list = new List<ViewTreeNode>();
            // With no focused node an empty list is returned, even if SelNodes holds entries.
            if (TreeFiders.SelNode == null)
                return list;
            foreach (var item in TreeFiders.SelNodes.Values)
            {
                var node = (ViewTreeNode)((MWTreeNodeWrapper)item).Node;
                list.AddRange(GetSelectedObjects(node));
            }
            if (list.Count == 0)
            {
                var node = GetParentObject((ViewTreeNode)TreeFiders.SelNode);
                if (node != null)
                    list.Add((ViewTreeNode)node);
            }
            return list;
        }

        /// <summary>
        /// Returns the node alone if it matches the chosen type and does not look below it;
        /// otherwise it collects matches from all children recursively.
        /// </summary>
        private List<ViewTreeNode> GetSelectedObjects(ViewTreeNode node)
        {
            var list = new List<ViewTreeNode>();
            if (node.TypeDenom == nodeTypeSelect.SelectedValue)
                list.Add(node);
            else
            {
                foreach (ViewTreeNode item in node.Nodes)
                {
                    list.AddRange(GetSelectedObjects(item));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns a comma-separated id list for SQL IN clauses. A non-empty listFiders takes
        /// precedence over both trees.
        /// </summary>
        private string GetFiders()
        {
            string fids;
            if (!string.IsNullOrEmpty(listFiders))
            {
                fids = listFiders;
            }
            else if (TCTree.SelectedIndex == 0)
            {
                // режим Фидерный
                fids = GetSelectedFiders();
            }
            else
            {
                // режим Портовой
                fids = GetSelectedPortFiders();
            }

            // Reset first, so it is true only when one of the gap queries below actually replaced
            // the list.
            notFullFiderList = false;
            // Gap filtering runs only for object type FIDER with exactly one source selected,
            // because the dr condition is built from selSource[0].
            if (nodeTypeSelect.SelectedValue == "FIDER" && selSource.Count == 1)
            {
                var dt1 = DateTime.Now;
                string sql1 = "";
                // Source 0 accepts any dr below 9996. Any other source accepts dr within 4 of its
                // id, e.g. source 10 gives dr BETWEEN 6 AND 14.
                string sqlplus = "AND dr < 10000 - 4";
                if (selSource[0] != 0)
                {
                    sqlplus = $"AND dr BETWEEN {selSource[0]} - 4 AND {selSource[0]} + 4";
                }

                // Day series from start to end inclusive, one row per date, joined against each
                // fider to find days without data. PostgreSQL uses generate_series; MS SQL uses a
                // recursive CTE named Days.
                string sqldays = $"SELECT generate_series({MainVar.DateToDateFormat(EdDtStart.Value)}, {MainVar.DateToDateFormat(EdDtEnd.Value)}, interval '1 day')::date AS dt";
                if (MainVar.cDB_TYPE == "MS")
                {
                    sqldays = $"SELECT {MainVar.DateToDateFormat(EdDtStart.Value)} AS dt UNION ALL SELECT DATEADD(DAY, 1, dt) FROM Days WHERE dt < {MainVar.DateToDateFormat(EdDtEnd.Value)}";
                }
                
                // Filter 1 keeps fiders that have at least one day in the range with no usable row
                // at all. Tabs without a case here, such as Event, leave the list and the flag
                // unchanged.
                if (cbFlt.Visible && cbFlt.SelectedIndex == 1)
                {
                    switch (GetTabIndex)
                    {
                        case TabType.Gr:
                            // A day counts as covered if any d_gr row in it has a non-null val;
                            // the end bound is the day after the end date, so the whole last day
                            // is included.
                            sql1 = $@"
WITH days AS ({sqldays}),
     fiders AS (SELECT idfiders FROM t_fiders WHERE idfiders IN ({fids})),
     daysfiders AS (SELECT f.idfiders, d.dt FROM fiders f CROSS JOIN days d)
SELECT DISTINCT df.idfiders
FROM daysfiders df 
LEFT JOIN (SELECT distinct idfiders, cast(dt as date) as dt FROM d_gr WHERE idfiders IN ({fids}) AND dt >= {MainVar.DateToDateFormat(EdDtStart.Value)} AND dt < {MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))} {sqlplus} AND val IS NOT NULL) t
    ON t.idfiders = df.idfiders AND t.dt = df.dt
WHERE t.idfiders IS NULL";
                            fids = dm.GetStrObjectList(sql1);
                            notFullFiderList = true;
                            break;
                        case TabType.Gr30:
                            // Like the Gr query, but on d_gr30, where a row with rcode 202 also
                            // counts as covered even when val is null.
                            sql1 = $@"
WITH days AS ({sqldays}),
     fiders AS (SELECT idfiders FROM t_fiders WHERE idfiders IN ({fids})),
     daysfiders AS (SELECT f.idfiders, d.dt FROM fiders f CROSS JOIN days d)
SELECT DISTINCT df.idfiders
FROM daysfiders df 
LEFT JOIN (SELECT distinct idfiders, cast(dt as date) as dt FROM d_gr30 WHERE idfiders IN ({fids}) AND dt >= {MainVar.DateToDateFormat(EdDtStart.Value)} AND dt < {MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))} {sqlplus} AND (val IS NOT NULL OR rcode = 202)) t
    ON t.idfiders = df.idfiders AND t.dt = df.dt
WHERE t.idfiders IS NULL";
                            fids = dm.GetStrObjectList(sql1);
                            notFullFiderList = true;
                            break;
                        case TabType.Autoread:
                            // d_autoread is matched on the exact day, with the dr and zn1
                            // conditions in the join, so a day without such a row leaves the fider
                            // in the result.
                            sql1 = $@"
WITH days AS ({sqldays}),
     fiders AS (SELECT idfiders FROM t_fiders WHERE idfiders in ({fids})),
     daysfiders AS (SELECT f.idfiders, d.dt FROM fiders f CROSS JOIN days d)
SELECT DISTINCT df.idfiders
FROM daysfiders df 
LEFT JOIN d_autoread t
    ON t.idfiders = df.idfiders AND t.dt = df.dt {sqlplus} AND zn1 IS NOT NULL
WHERE t.idfiders IS NULL";
                            fids = dm.GetStrObjectList(sql1);
                            notFullFiderList = true;
                            break;
                    }
                }
                // Filter 2 demands completeness inside a day, not just some data.
                if (cbFlt.Visible && cbFlt.SelectedIndex == 2)
                {
                    switch (GetTabIndex)
                    {
                        case TabType.Gr30:
                            // A day is covered only if, for some dr, it holds exactly 48
                            // qualifying half-hour rows; fiders with any other day are returned.
                            sql1 = $@"
WITH days AS ({sqldays}),
     fiders AS (SELECT idfiders from t_fiders where idfiders IN ({fids})),
     daysfiders AS (SELECT f.idfiders, d.dt FROM fiders f CROSS JOIN days d)
SELECT df.idfiders
FROM daysfiders df 
LEFT JOIN (select idfiders, cast(dt as date) as dt
			    from d_gr30 where idfiders in ({fids}) AND dt >= {MainVar.DateToDateFormat(EdDtStart.Value)} AND dt < {MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1))} {sqlplus} AND (val IS NOT NULL OR rcode = 202)
                  GROUP BY idfiders, cast(dt as date), dr
                    HAVING COUNT(1) = 48) t
    ON t.idfiders = df.idfiders AND t.dt = df.dt
WHERE t.idfiders IS NULL
GROUP by df.idfiders";
                            fids = dm.GetStrObjectList(sql1);
                            notFullFiderList = true;
                            break;
                        case TabType.Autoread:
                            // Same as the filter 1 autoread query, but all four values zn1 to zn4
                            // must be non-null for the day to count.
                            sql1 = $@"
WITH days AS ({sqldays}),
     fiders AS (SELECT idfiders FROM t_fiders WHERE idfiders IN ({fids})),
     daysfiders AS (SELECT f.idfiders, d.dt FROM fiders f CROSS JOIN days d)
SELECT DISTINCT df.idfiders
FROM daysfiders df 
LEFT JOIN d_autoread t
    ON t.idfiders = df.idfiders AND t.dt = df.dt {sqlplus} AND zn1 IS NOT NULL AND zn2 IS NOT NULL AND zn3 IS NOT NULL AND zn4 IS NOT NULL
WHERE t.idfiders IS NULL";
                            fids = dm.GetStrObjectList(sql1);
                            notFullFiderList = true;
                            break;
                    }
                }
                // An empty gap result becomes "0", so the IN clause built from it stays valid SQL
                // and yields no rows.
                if (string.IsNullOrEmpty(fids))
                {
                    fids = "0";
                }

                // Logs the gap query with its elapsed seconds, only when a query was built, a
                // logger exists and UseDebug is on.
                if (sql1 != "" && MainVar.Logger != null && (bool)MainVar.GetConfigValue("UseDebug", false))
                    ((ecLogger)MainVar.Logger).ToLog($"Execute SQL: Alias={nameof(GetFiders)} Time={(DateTime.Now - dt1).TotalSeconds} SQL={sql1}", MsgType.TRACE);
            }

            return fids;
        }

        /// <summary>
        /// Joins the fider strings of all selected tree nodes with commas, skipping empty ones,
        /// e.g. "5" and "7,8" give "5,7,8". No matches give "-1"; a null SelNodes gives the spaced
        /// form " - 1".
        /// </summary>
        public string GetSelectedFiders()
        {
            string Fids;
            if (TreeFiders.SelNodes != null)
            {
                var sf = "";
                var fids = new ArrayList();
                foreach (var val in TreeFiders.SelNodes.Values)
                {
                    var node = (ViewTreeNode)((MWTreeNodeWrapper)val).Node;
                    var fid = LoadViewTree.GetSelectedFiders(node);
                    if (fid != "")
                        fids.Add(fid);
                }

                for (var i = 0; i < fids.Count; i++)
                {
                    // Every item is prefixed with a comma, so the Substring below drops only the
                    // leading one.
                    sf = sf + "," + fids[i];
                }

                if (sf == "")
                    Fids = "-1";
                else
                    Fids = sf.Substring(1, sf.Length - 1);
            }
            else
                Fids = " - 1";
            return Fids;
        }

        /// <summary>
        /// Starts from "-1" and appends ",id" for each found fider, so the list is never empty,
        /// e.g. a USPD holding fiders 5 and 7 gives "-1,5,7".
        /// </summary>
        private string GetSelectedPortFiders()
        {
            var Fids = "-1";
            if (TreePorts.SelectedNode == null)
                return Fids;

            var node = (ReqTreeNode)TreePorts.SelectedNode;

            if (node.TypeNode == "FIDER")
            {
                // A FIDER node in mode 1 or 2 returns only its own id, without the leading -1.
                if (node.Mode == 1 || node.Mode == 2) return node.IdReal.ToString();
            }

            var ds = new DataSet();
            if (node.TypeNode == "FIDER")
            {
                // In mode 3 or 5 the fider stands for its linked slave fiders, which are returned
                // instead of itself.
                if (node.Mode == 3 || node.Mode == 5)
                {
                    dm.ExecQry(ds, "fiders", "select l.idSlave from t_FiderLink l where l.idMaster={0} group by idSlave", node.IdReal);
                    foreach (DataRow dr in ds.Tables["fiders"].Rows)
                    {
                        Fids = Fids + "," + dr["idSlave"];
                    }

                    return Fids;
                }
            }
            else if (node.TypeNode == "USPD")
            {
                dm.ExecQry(ds, "fiders", "select idFiders from t_sostavuspd u where iduspd={0} group by idFiders", node.IdReal);
                foreach (DataRow dr in ds.Tables["fiders"].Rows)
                {
                    Fids = Fids + "," + dr["idFiders"];
                }
                return Fids;
            }

            // Any other node, including a FIDER in another mode, is resolved through its ports; no
            // ports leaves just "-1".
            var ports = LoadReqTree.GetPortsListStr(node);
            if (ports == "")
                return Fids;

            // Union of three sources for the ports: fiders whose meter type has SchetMode 1 or 2,
            // fiders in USPDs on these ports, and slaves of mode 3 or 5 masters on these ports;
            // grouping removes duplicates.
            dm.ExecQry(ds, "fiders",
            @"select * from (
select p.idFiders from t_PortDescr p, t_Schet s, sp_TypeSchet t where p.idPorts in ({0}) and s.idFiders=p.idFiders and s.idTypeSchet=t.idtypeSchet and t.SchetMode in (1,2)
union all
select idFiders from t_sostavuspd u where iduspd in (select idUspd from t_SystemUSPD where idPorts in ({0}))
union all
select l.idSlave from t_FiderLink l where l.idMaster in (select p.idFiders from t_Schet s, sp_typeSchet sp, t_portDescr p where s.idTypeSchet=sp.idTypeSchet and sp.SchetMode in (3,5) and s.idFiders=p.idFiders and p.idPorts in ({0}))
) t group by idFiders"
            , ports);
            foreach (DataRow dr in ds.Tables["fiders"].Rows)
            {
                Fids = Fids + "," + dr["idFiders"];
            }
            return Fids;
        }

        /// <summary>
        /// Loads the data for the active tab. Autoread and LastAutoread share one loader, and None
        /// loads nothing. The wait cursor is restored in finally even if a loader throws.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                switch (GetTabIndex)
                {
                    case TabType.Gr:
                        RefreshGr();
                        break;
                    case TabType.Gr30:
                        RefreshGr30();
                        break;
                    case TabType.Autoread:
                    case TabType.LastAutoread:
                        RefreshAutoread();
                        break;
                    case TabType.Event:
                        RefreshEvent();
                        break;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a backslash-separated path from the root, e.g. root "A", child "B", node "C"
        /// gives "A\B\C".
        /// </summary>
        string GetNodePath(ViewTreeNode node)
        {
            if (node.Parent == null) return node.Text;
            return $"{GetNodePath((ViewTreeNode)node.Parent)}\\{node.Text}";
        }

        /// <summary>
        /// Counts calendar months inclusively, ignoring days: January to March of one year gives 3,
        /// December to the next January gives 2.
        /// </summary>
        public int MonthDiff(DateTime startDate, DateTime endDate)
        {
            return (((endDate.Month + (endDate.Year * 12)) -
                     (startDate.Month + (startDate.Year * 12))) + 1);
        }

        private void PrepareGrid(KryptonDataGridView grd)
        {
            var ds = new DataSet();
            grd.Rows.Clear();
            grd.Columns.Clear();
            // Column count: days inclusive, or months in monthly mode. It assumes the end is not
            // before the start, which BtRefresh_Click checks.
            int l = !Config.Instance.DataAnalysisMonthly ? (EdDtEnd.Value.Date - EdDtStart.Value.Date).Days + 1: MonthDiff(EdDtStart.Value.Date, EdDtEnd.Value.Date);
            kolColumns = l;
            // Width left after 201 pixels of fixed columns, shared among the period columns and
            // clamped to 5..colWidth, e.g. width 1201 over 31 days gives 32, capped at colWidth if
            // larger.
            var kolBal = (grd.Width - 201) / l;
            if (kolBal > colWidth) kolBal = colWidth;
            if (kolBal < 5) kolBal = 5;
            // Cell borders are drawn only when the grid option is on and columns have full width;
            // narrow columns get none.
            if (Config.Instance.DataAnalysisCbGridChecked  && kolBal == colWidth)
                grd.StateCommon.DataCell.Border.DrawBorders = PaletteDrawBorders.Inherit;
            else
                grd.StateCommon.DataCell.Border.DrawBorders = PaletteDrawBorders.None;
            // Runs before the selSource reads below and in GetFiders.
            getListSource(); // Список источников
            if (nodeTypeSelect.SelectedValue == "FIDER")
            {
                var Fids = GetFiders();
                var sqlB = new StringBuilder();
                sqlB.Clear();
                string sql;
                // Rows are grouped by source, then by tree order, or by fider name when the active
                // or previous sort button is in alphabet mode.
                var ord = "order by drds, sortnum";
                if (TreeFiders.sortBtn != null || TreeFiders.OldSortBtn != null)
                {
                    if ((TreeFiders.sortBtn ?? TreeFiders.OldSortBtn).SortOrder == Common.TreeSortOrder.Alphabet)
                    {
                        ord = "order by drds, namefider";
                    }
                }
                // One SELECT per source other than -1, joined by union all, so a fider appears
                // once per selected source, tagged with that source in drds.
                foreach (var item in selSource)
                {
                    if (item != -1)
                    {
                        if (sqlB.Length != 0)
                            sqlB.AppendLine(" union all ");
                        sql = $@"
SELECT f.idfiders, idtypefider, {MainVar.FuncPrefix}fgetfiderpath(f.idfiders, 0) as objectpath, f.namefider, f.idobjects, f.etype, c.idnode as idnodefider, s.idSchet, f.eiccode, ' ' as nametypeschet,' ' as namedr, {item} as drds, c.sortnum
FROM t_fiders f, t_schet s, t_conftree c
WHERE f.idfiders = s.idfiders AND s.dt_end is null AND idtypefider <> 0 AND idtypecalc <> 0
	AND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA') AND c.objref = f.idfiders AND f.idfiders in ({Fids})
";
                        sqlB.AppendLine(sql);
                    }//end if
                }//end foreach
                sql = $"select * from ({sqlB}) q {ord}";
                if (!dm.ExecQry(ds, "data", sql)) return;
                grd.Columns.Add("idfiders", string.Empty);
                grd.Columns["idfiders"].Visible = false;
                grd.Columns.Add("objectpath", CommonResource.cObjPath);
                grd.Columns["objectpath"].Width = 200;
                grd.Columns.Add("nameobject", CommonResource.cPoint);
                grd.Columns["nameobject"].Width = 200;
                grd.Columns.Add("namedr", CommonResource.cChannel);
                grd.Columns["namedr"].Width = 100;
                grd.Columns["namedr"].Visible = MainVar.UseNewChannels;
                grd.Columns.Add("etype", string.Empty);
                grd.Columns["etype"].Visible = false;
                grd.Columns.Add("idobject", string.Empty);
                grd.Columns["idobject"].Visible = false;
                grd.Columns.Add("idschet", string.Empty);
                grd.Columns["idschet"].Visible = false;
                grd.Columns.Add("idtypefider", string.Empty);
                grd.Columns["idtypefider"].Visible = false;
                grd.Columns.Add("nametypeschet", CommonResource.lblMeterType);
                grd.Columns.Add("EICcode", CommonResource.lEICCode);


                grd.Columns.Add("drds", CommonResource.txtDataSource);
                grd.Columns["drds"].Visible = false;


                grd.Columns.Add("serial", CommonResource.lblSerial);
                grd.Columns.Add("portSortNum", CommonResource.lblNum);
                grd.Columns.Add("nameports", CommonResource.lblPointName);
                grd.Columns.Add("portparam", CommonResource.cParams);
                grd.Columns.Add("idports", CommonResource.cKodPoint);
                grd.Columns["idports"].Visible = false;
                grd.Columns.Add("isactive", string.Empty);
                grd.Columns["isactive"].Visible = false;


                foreach (DataRow r in ds.Tables["data"].Rows)
                {
                    // The eleven values fill the first eleven columns in order; idobject receives
                    // the tree node id idnodefider. The serial, port and isactive columns stay
                    // empty here.
                    grd.Rows.Add(r["idfiders"], r["objectpath"], r["namefider"], r["namedr"], r["etype"], r["idnodefider"], r["idSchet"], r["idtypefider"], r["nametypeschet"], r["eiccode"], r["drds"]); // +++ Список источников
                }
            }
            else
            {
                grd.Columns.Add("idfiders", string.Empty);
                grd.Columns["idfiders"].Visible = false;
                grd.Columns.Add("objectpath", CommonResource.cObjPath);
                grd.Columns["objectpath"].Width = 200;
                grd.Columns.Add("nameobject", CommonResource.cObject);
                grd.Columns["nameobject"].Width = 200;
                grd.Columns.Add("namedr", CommonResource.txtDataSource);
                grd.Columns["namedr"].Width = 100;
                grd.Columns["namedr"].Visible = (useDataSources && cbListS.Visible);
                grd.Columns.Add("drds", CommonResource.txtDataSource);
                grd.Columns["drds"].Visible = false;
                // For other object types there is one row per matching object per source. Its
                // hidden idfiders cell holds the object's fider list, and namedr is left blank.
                foreach (var node in GetObjects())
                {
                    foreach (var idDr in selSource)
                    {
                        if (idDr != -1)
                        {
                            grd.Rows.Add(LoadViewTree.GetSelectedFiders(node), node.Parent == null ? string.Empty : GetNodePath((ViewTreeNode)node.Parent),
                                node.Text, "", idDr); // +++ Список источников
                        }
                    }
                }
            }
            grd.Columns.Add("haveScript", string.Empty);
            grd.Columns["haveScript"].Visible = false;
            if (GetTabIndex != TabType.LastAutoread)
            {
                // In monthly mode the end is pushed to the last day of its month, so the final
                // month gets a column; dt keeps the start's day of month while stepping by months.
                for (var dt = EdDtStart.Value.Date; dt <= (Config.Instance.DataAnalysisMonthly
                                  ? EdDtEnd.Value.Date.AddDays(DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month) - EdDtEnd.Value.Day)
                                  : EdDtEnd.Value.Date);
                              dt = Config.Instance.DataAnalysisMonthly 
                              ? dt.AddMonths(1)
                              : dt.AddDays(1))
                {
                    var dtStr = dt.Date.ToString("dd.MM.yyyy");
                    var col = new TextAndImageColumn()
                    {
                        FillWeight = 1,
                        Width = kolBal,
                        HeaderText = kolBal == colWidth ? (!Config.Instance.DataAnalysisMonthly ? dt.Date.ToString("dd.MM") : dt.ToString(@"MM.\'yy")) : string.Empty,
                        Name = dtStr,
                        ToolTipText = dtStr
                    };
                    grd.Columns.Add(col);
                }
                // Sorting is disabled on every column, fixed ones included, so row order stays as
                // built.
                foreach (DataGridViewColumn col in grd.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            else
            {
                // The last-autoread tab gets a single "last" column instead of period columns.
                grd.Columns.Add(new TextAndImageColumn()
                {
                    FillWeight = 1,
                    Width = 200,
                    HeaderText = CommonResource.dtAutoreadLast,
                    Name = "last"
                });
            }
            ShowColumns(grd);
        }

        /// <summary>
        /// Shows or hides the detail columns with the full-view box; the Contains checks are needed
        /// because only the FIDER layout creates them.
        /// </summary>
        private void ShowColumns(KryptonDataGridView grd)
        {
            if (grd.Columns.Contains("nametypeschet")) grd.Columns["nametypeschet"].Visible = chbFullView.Checked;
            if (grd.Columns.Contains("EICcode")) grd.Columns["EICcode"].Visible = chbFullView.Checked;
            if (grd.Columns.Contains("serial")) grd.Columns["serial"].Visible = chbFullView.Checked;
            if (grd.Columns.Contains("portSortNum")) grd.Columns["portSortNum"].Visible = chbFullView.Checked;
            if (grd.Columns.Contains("nameports")) grd.Columns["nameports"].Visible = chbFullView.Checked;
            if (grd.Columns.Contains("portparam")) grd.Columns["portparam"].Visible = chbFullView.Checked;
        }
    }
}
