/*
 * Drives the form's refresh cycle. A refresh click resets the counters, checks the date range and
 * the tree selection, and runs the loader for the active tab. It then shows totals and
 * percentages. The fider ids that feed the loaders come from the visible tree tab: on the
 * configuration tree, a recursive query walks from each fider node up through its ancestors; on
 * the ports tree, link, USPD and port tables supply them. Both return comma-separated strings,
 * with "-1" standing for none. A non-empty listFiders overrides every tree lookup. PrepareGrid
 * builds the grid's rows and columns, and it reuses the last fider query result while the query
 * text is unchanged.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Drawing2D;
using MWControls;
using ComponentFactory.Krypton.Toolkit;
using ZedGraph;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ARM.Properties;
using System.Text;
using System.Diagnostics;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {

        /// <summary>
        /// Zeroes the counters and captures the filter dates before RefreshData; the labels below
        /// read the counters after it returns. If RefreshData stops early (bad range, declined
        /// prompt, no node), kolAll stays 0, so the labels are hidden, yet RefreshGrid still runs.
        /// </summary>
        private void BtRefresh_Click(object sender, EventArgs e)
        {
            ik = 0;
            kolAll = 0;
            kolFull = 0;
            procFull = 0;
            endMonth = 0;
            dtStartfilt = EdDtStart.Value.Date;
            dtEndfilt = EdDtEnd.Value.Date;

            RefreshData();

            textKol2.Text = textKol3.Text = textKol.Text = "";
            if (kolAll > 0)
            {
                
                // Percentage of all points, e.g. kolFull 45 of kolAll 90 gives 50; with kolColumns
                // 0 the result is 0.
                procFull = kolColumns > 0 && kolAll > 0 ? kolFull * 100 / kolAll : 0;
                procEndDay = kolColumns > 0 && kolAll > 0 ? endMonth * 100 / kolAll : 0;
                textKol.Visible = textKol2.Visible = textKol3.Visible = true;
                btnStat.Visible = true;
                // Upper-cases only the first letter of the resource text, e.g. "abc" becomes
                // "Abc", and appends the total.
                textKol.Text = $"{CommonResource.cPoint1.Substring(0, 1).ToUpper()}{CommonResource.cPoint1.Remove(0, 1)}: {kolAll}";
                textKol2.Text = string.Format(CultureInfo.InvariantCulture, "На останн. день: {0:#0} шт | {1:#0} %", endMonth, procEndDay);
                textKol3.Text = string.Format(CultureInfo.InvariantCulture, "За період: {0:#0} шт | {1:#0} %", kolFull, procFull);
                
            }
            else
            {
                textKol.Visible = textKol2.Visible = textKol3.Visible = false;
            }
            
            RefreshGrid();
        }

        /// <summary>
        /// Calls RefreshGrid without RefreshData, so dates and tree selection are not re-read on a
        /// filter change.
        /// </summary>
        private void cbFlt_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void btToExcel_Click(object sender, EventArgs e)
        {
            ToExcel();
        }

        /// <summary>
        /// Maps the selected tab page to TabType. Any other page gives None, which RefreshData's
        /// switch has no case for, so nothing is loaded.
        /// </summary>
        TabType GetTabIndex
        {
            get
            {
                if (TC.SelectedPage == tabGr)
                    return TabType.Gr;
                else if (TC.SelectedPage == tabGr30)
                    return TabType.Gr30;
                else if (TC.SelectedPage == tabAutoread)
                    return TabType.Autoread;
                else if (TC.SelectedPage == tabEvent)
                    return TabType.Event;
                else if (TC.SelectedPage == tabLastAutoread)
                    return TabType.LastAutoread;
                else
                    return TabType.None;
            }            
        }

        /// <summary>
        /// Fills selSource with the data-source ids used by PrepareGrid's query loops. It holds a
        /// single 0 when data sources are off or none is picked, otherwise the picked ids, and the
        /// full list when -1 (all) is among them.
        /// </summary>
        public void getListSource()
        {
            selSource.Clear();
            
            if (useDataSources == false)
            {
                selSource.Add(0);
            }
            else
            {
                selSource = cbListS.DataSourcesList;
                if (selSource.Count == 0) selSource.Add(0);

                //Если выбрали все, то всех,
                if (selSource.Contains(-1))
                {
                    selSource.Clear();
                    selSource = cbListS.AllDataSourcesList;
                }
            }
        }


        /// <summary>
        /// Reloads whichever tree tab is shown. On the fider tab with "only active" checked, the
        /// filter query returns fiders attached under PORT nodes whose port is active, plus every
        /// fider with idtypefider -2; unchecked, the empty string clears the filter.
        /// </summary>
        private void LoadTree()
        {
            if (TCTree.SelectedIndex == 0)
            {
                var filterNodes = chbOnlyActive.Checked
                    ? dm.GetStrObjectList("\r\nSELECT DISTINCT objref FROM t_reqtree" +
                                          "\r\nWHERE typenode = 'FIDER' AND parentref IN" +
                                          "\r\n\t(SELECT idnode FROM t_reqtree WHERE typenode = 'PORT' AND objref IN (SELECT idports FROM t_ports WHERE active = 1))" +
                                          "\r\nUNION ALL" +
                                          "\r\nSELECT idfiders FROM t_fiders WHERE idtypefider = -2")
                    : string.Empty;

                // The list holds fider ids, which the ARM tree loader filters by through sqlFiders
                // (LoadTree's first argument is the node to find, not a filter).
                TreeFiders.Param.sqlFiders = filterNodes;
                TreeFiders.LoadTree("", false, null);
            }
            else
            {
                TreePorts.LoadTree("", false, null);
            }
        }

        /// <summary>
        /// Walks up the ancestors and returns the nearest one whose TypeDenom matches the type
        /// chosen in nodeTypeSelect, or null once the root is passed without a match. The node
        /// itself is not tested.
        /// </summary>
        private ViewTreeNode GetParentObject(ViewTreeNode node)
        {
            if (node.Parent != null)
            {
                if (((ViewTreeNode)node.Parent).TypeDenom == nodeTypeSelect.SelectedValue)
                {
                    return (ViewTreeNode)node.Parent;
                }
                else
                {
                    return GetParentObject((ViewTreeNode)node.Parent);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Collects target-type nodes from every selected node's subtree. If none contain one, it
        /// falls back to the nearest matching ancestor of SelNode: picking a METER node under an
        /// object while the object type is chosen returns that object.
        /// </summary>
        private List<ViewTreeNode> GetObjects()
        {
            List<ViewTreeNode> retValue = new List<ViewTreeNode>();

            if (TreeFiders.SelNode == null)
                return retValue;

            foreach (MWTreeNodeWrapper nodeW in TreeFiders.SelNodes.Values)
            {
                ViewTreeNode node = (ViewTreeNode)nodeW.Node;
                retValue.AddRange(GetSelectedObjects(node));
            }

            if (retValue.Count == 0)
            {
                ViewTreeNode res = GetParentObject((ViewTreeNode)TreeFiders.SelNode);
                if (res != null)
                    retValue.Add(res);
            }

            return retValue;
        }

        /// <summary>
        /// Depth-first search that stops descending at the first match on each branch, so matches
        /// nested under a match are not returned separately.
        /// </summary>
        private List<ViewTreeNode> GetSelectedObjects(ViewTreeNode node)
        {
            List<ViewTreeNode> retValue = new List<ViewTreeNode>();

            if (node.TypeDenom == nodeTypeSelect.SelectedValue)
            {
                retValue.Add(node);
                return retValue;
            }

            foreach (ViewTreeNode n in node.Nodes)
                retValue.AddRange(GetSelectedObjects(n));

            return retValue;
        }

        /// <summary>
        /// Resolves the fider list for the current selection in priority order: the listFiders
        /// override, then the ports tab, then "-1" for no node or a METER node, then GetFidersTree
        /// when a tree filter is set, and otherwise the recursive query over the selected nodes.
        /// </summary>
        private string GetFiders()
        {
            if (listFiders != "")
            {
                return listFiders;
            }
            
            if (TCTree.SelectedIndex != 0)
                return GetSelectedPortFiders();


            var node = (ViewTreeNode)TreeFiders.SelectedNode;
            if (node == null)
                return "-1";

            
            if (node.TypeDenom == "METER")
                return "-1";

            if (TreeFiders.FilterNodes != null && TreeFiders.FilterNodes != "")
            {
                return GetFidersTree();
            }

            // Comma list of the numeric names of all selected non-METER nodes, e.g. nodes "10" and
            // "14" give "10,14"; names that don't parse as integers are dropped.
            string nodes = "";
            if (TreeFiders.SelNodes.Count >= 1)
            {
                foreach (MWTreeNodeWrapper n in TreeFiders.SelNodes.Values)
                {
                    ViewTreeNode n1 = (ViewTreeNode)n.Node;
                    int nodeId;
                    if (n1.TypeDenom != "METER" && int.TryParse(n1.Name, out nodeId))
                    {
                        nodes = nodes + (nodes == "" ? "" : ",") + nodeId;
                    }
                }
            }

            // The anchor seeds one row per FIDER, LINK or CALCDATA node, and the recursive step
            // joins each row to its parent while carrying the fider id upward. Filtering on idnode
            // therefore returns every fider below the chosen nodes: fider nodes with objref 5 and
            // 6 under node 10 give "5,6".
            string query = string.Format(("WITH RECURSIVE fidertree AS (" +
                " SELECT  c1.idnode, c1.parentref, c1.typedenom, c1.nodename, c1.sortnum, c1.idnode as idnodefider,c1.objref as idfider\r\n\t\t\t" +
                "FROM t_conftree c1 where c1.typedenom = 'FIDER' or c1.typedenom = 'LINK'  or c1.typedenom = 'CALCDATA'" +
                " UNION ALL " +
                "SELECT c2.idnode, c2.parentref, c2.typedenom, c2.nodename, c2.sortnum, r.idnodefider,r.idfider\r\n\t\t\t" +
                "FROM t_conftree c2 JOIN fidertree r ON c2.idnode = r.parentref) select idfider from fidertree where idnode in ({0})"), nodes);
            DataTable dt = dm.ExecQryNE(query, new object[0]);
            // A failed query and an empty result both give "-1", the same value used when nothing
            // is selected.
            if (dt == null)
                return "-1";
            if (dt.Rows.Count == 0)
                return "-1";
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => (int)r["idfider"]));

        }

        /// <summary>
        /// Single-node variant with the same precedence, taking the node as an argument instead of
        /// the tree's selection; a node whose Name is not an integer gives "-1".
        /// </summary>
        private string GetFiders(ViewTreeNode curNode)
        {
            if (listFiders != "")
            {
                return listFiders;
            }

            if (TCTree.SelectedIndex != 0)
                return GetSelectedPortFiders();

            if (curNode == null)
                return "-1";

            if (curNode.TypeDenom == "METER")
                return "-1";

            if (TreeFiders.FilterNodes != null && TreeFiders.FilterNodes != "")
            {
                return GetFidersTree();
            }

            int curNodeId;
            if (!int.TryParse(curNode.Name, out curNodeId))
                return "-1";

            string query = string.Format(("WITH RECURSIVE fidertree AS (" +
                " SELECT  c1.idnode, c1.parentref, c1.typedenom, c1.nodename, c1.sortnum, c1.idnode as idnodefider,c1.objref as idfider\r\n\t\t\t" +
                "FROM t_conftree c1 where c1.typedenom = 'FIDER' or c1.typedenom = 'LINK' or c1.typedenom = 'CALCDATA'" +
                " UNION ALL " +
                "SELECT c2.idnode, c2.parentref, c2.typedenom, c2.nodename, c2.sortnum, r.idnodefider,r.idfider\r\n\t\t\t" +
                "FROM t_conftree c2 JOIN fidertree r ON c2.idnode = r.parentref) select idfider from fidertree where idnode={0}"), curNodeId);
            DataTable dt = dm.ExecQryNE(query, new object[0]);
            if (dt == null)
                return "-1";
            if (dt.Rows.Count == 0)
                return "-1";
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => (int)r["idfider"]));
        }

        /// <summary>
        /// Checks listFiders again, then picks the resolver for the visible tree tab.
        /// </summary>
        private string GetFidersTree()
        {
            if (listFiders != "")
            {
                return listFiders;
            }

            if (TCTree.SelectedIndex == 0)
            {
                return GetSelectedFiders();
            }
            else
                return GetSelectedPortFiders();
        }

        /// <summary>
        /// Joins the per-node results of LoadViewTree.GetSelectedFiders and skips empty ones. For
        /// example, "3,4" and "7" build ",3,4,7", and the leading comma is cut to give "3,4,7"; no
        /// results give "-1".
        /// </summary>
        public string GetSelectedFiders()
        {

            if (TreeFiders.SelNodes == null)
            {
                return "-1";
            }

            string result = "";
            ArrayList fiders = new ArrayList();
            foreach (MWTreeNodeWrapper node in TreeFiders.SelNodes.Values)
            {
                string tmp = LoadViewTree.GetSelectedFiders((ViewTreeNode)node.Node);
                if (tmp != "")
                    fiders.Add(tmp);
            }
            for (int i = 0; i < fiders.Count; i++)
                result = result + "," + fiders[i];

            return result == "" ? "-1" : result.Substring(1, result.Length - 1);
        }

        /// <summary>
        /// A null selection gives "-1", and a mode 1 or 2 fider node returns its own id alone.
        /// Every other path starts from "-1" and appends ids, e.g. "-1,12,15". Mode 3 or 5 fider
        /// nodes add their linked slave fiders, and USPD nodes add their member fiders.
        /// </summary>
        private string GetSelectedPortFiders()
        {
            string fiders = "-1";

            if (TreePorts.SelectedNode == null)
                return fiders;

            ReqTreeNode node = (ReqTreeNode)TreePorts.SelectedNode;

            if (node.TypeNode == "FIDER" && (node.Mode == 1 || node.Mode == 2))
                return node.IdReal.ToString();

            DataSet ds = new DataSet();

            if (node.TypeNode == "FIDER" && (node.Mode == 3 || node.Mode == 5))
            {
                dm.ExecQry(ds, "fiders", "select l.idSlave from t_FiderLink l where l.idMaster={0} group by idSlave", node.IdReal);
                foreach (DataRow row in ds.Tables["fiders"].Rows)
                {
                    fiders = fiders + "," + row["idSlave"];
                }
                return fiders;
            }

            if (node.TypeNode == "USPD")
            {
                dm.ExecQry(ds, "fiders", "select idFiders from t_sostavuspd u where iduspd={0} group by idFiders", node.IdReal);
                foreach (DataRow row in ds.Tables["fiders"].Rows)
                {
                    fiders = fiders + "," + row["idFiders"];
                }
                return fiders;
            }

            // Any other node uses the ports beneath it. Fiders come from three sources: meters on
            // those ports with SchetMode 1 or 2, fiders of USPDs on those ports, and slaves of
            // master fiders whose meters have SchetMode 3 or 5. The outer GROUP BY lists each id
            // once, and with no ports the bare "-1" is returned.
            string ports = LoadReqTree.GetPortsListStr(node);
            if (ports == "") return fiders;
            dm.ExecQry(ds, "fiders",
                "select * from ( "
                + "select p.idFiders from t_PortDescr p, t_Schet s, sp_TypeSchet t where p.idPorts in ({0}) and s.idFiders=p.idFiders "
                + "and s.idTypeSchet=t.idtypeSchet and t.SchetMode in (1,2) "
                + "union all "
                + "select idFiders from t_sostavuspd u where iduspd in (select idUspd from t_SystemUSPD where idPorts in ({0})) "
                + "union all "
                + "select l.idSlave from t_FiderLink l where l.idMaster in (select p.idFiders from t_Schet s, sp_typeSchet sp, t_portDescr p "
                + "where s.idTypeSchet=sp.idTypeSchet and sp.SchetMode in (3,5) and s.idFiders=p.idFiders and p.idPorts in ({0})) ) t group by idFiders"
                , ports);
            foreach (DataRow row in ds.Tables["fiders"].Rows)
            {
                fiders = fiders + "," + row["idFiders"];
            }

            return fiders;
        }


        /// <summary>
        /// Checks the date range, asks for confirmation above 100 days, requires a selected node on
        /// the visible tree tab, then runs the fast loader for the active tab; Autoread and
        /// LastAutoread share one loader. Elapsed time goes to the console, the button state is
        /// updated and the page Tag is cleared.
        /// </summary>
        private void RefreshData()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // TimeSpan.Days counts whole days, so a negative value means the end precedes the
            // start.
            int dayDiff = (EdDtEnd.Value - EdDtStart.Value).Days;

            if (dayDiff < 0)
            {
                MessageBox.Show("Невірний інтервал дат!", "Увага", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dayDiff > 100 && MessageBox.Show($"Обрано днів - {dayDiff}!\r\nПродовжити?", "Увага", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            TreeNode tn = null;
            switch (TCTree.SelectedIndex)
            {
                case 0:
                    tn = TreeFiders.SelectedNode;
                    break;
                case 1:
                    tn = TreePorts.SelectedNode;
                    break;
            }
            if (tn == null)
            {
                MessageBox.Show("Потрібно обрати вузол дерева електромережі!", "Увага", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            switch (GetTabIndex)
            {
                case TabType.Gr:
                    RefreshGr_fast();
                    break;
                case TabType.Gr30:
                    RefreshGr30_fast();
                    break;
                case TabType.Autoread:
                case TabType.LastAutoread:
                    RefreshAutoread_fast();
                    break;
                case TabType.Event:
                    RefreshEvent_fast();
                    break;
            }
            sw.Stop();
            Console.WriteLine(sw.Elapsed);
            setbutState();
            TC.SelectedPage.Tag = null;
        }

        /// <summary>
        /// Recursive path from the root joined by backslashes, e.g. "A\B\C" for a node two levels
        /// below root A.
        /// </summary>
        private string GetNodePath(ViewTreeNode node)
        {
            if (node.Parent == null)
                return node.Text;
            else
                return string.Format("{0}\\{1}", GetNodePath((ViewTreeNode)node.Parent), node.Text);
        }


        /// <summary>
        /// Inclusive count of calendar months that ignores the day. Each date is encoded as
        /// year*12+month, so January to March of one year gives 2+1 = 3, and the same month gives
        /// 1.
        /// </summary>
        public int MonthDiff(DateTime startDate, DateTime endDate)
        {
            int monthUnits = endDate.Month + (endDate.Year * 12);
            int startMonthUnits = startDate.Month + (startDate.Year * 12);
            int monthDiff = monthUnits - startMonthUnits;

            return monthDiff + 1;
        }

        /// <summary>
        /// Rebuilds grd's columns and rows for the current selection, then appends one column per
        /// day or month, or a single "last" column on the LastAutoread tab.
        /// </summary>
        private void PrepareGrid(KryptonDataGridView grd)
        {
            DataSet ds = new DataSet();

            bool isFrameFider = true;

            grd.Rows.Clear();
            grd.Columns.Clear();

            // Lets the form repaint after the clear, before the queries below.
            Application.DoEvents();

            int columnCount;
            int colCalcWidth;
            // Column count is the number of grid buckets, stepped the same way as the date columns
            // below: months from the start day in monthly mode, otherwise days inclusive. For
            // example, 01.03 to 31.03 gives 31 day columns, and 01.01 to 01.03 gives 3 month columns.
            var length = 0;
            for (DateTime d = EdDtStart.Value.Date; d <= EdDtEnd.Value.Date; d = Config.Instance.DataAnalysisMonthly ? d.AddMonths(1) : d.AddDays(1)) length++;
            columnCount = length;
            kolColumns = columnCount;
            // Width per date column: primary-screen width minus 220 and the tree panel, divided by
            // the column count, then clamped between 5 and colWidth. For example, 1920 px with a
            // 300 px panel and 31 columns gives 1400/31 = 45.
            var rect = Screen.AllScreens[0].Bounds;
            colCalcWidth = (rect.Width - 220 - sc.Panel1.Width) / columnCount;
            if (colCalcWidth > colWidth)
            {
                colCalcWidth = colWidth;
            }

            if (colCalcWidth < 5)
            {
                colCalcWidth = 5;
            }


            // Cell borders are drawn only when the grid option is on and the columns kept their
            // full colWidth; narrower columns draw none.
            if (Config.Instance.DataAnalysisCbGridChecked && colCalcWidth == colWidth)
                grd.StateCommon.DataCell.Border.DrawBorders = PaletteDrawBorders.Inherit;
            else
                grd.StateCommon.DataCell.Border.DrawBorders = PaletteDrawBorders.None;

            // selSource has to be filled before the per-source loops below.
            getListSource();

            if (nodeTypeSelect.SelectedValue == "FIDER")
            {
                string fiders = GetFiders();
                // The count includes any "-1" entry; above 50000 the user may cancel.
                int cntFid = fiders.Split(',').Length;
                if (cntFid > 50000)
                {
                    var res = MessageBox.Show(string.Format("Обрано точок обліку - {0}!\r\nПродовжити?", cntFid), "Увага", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res != DialogResult.Yes) return;
                }

                // Keeps only tokens that parse as integers, e.g. "-1, 12,abc" becomes "-1,12", so
                // only numbers reach the IN list.
                fiders = string.Join(",", fiders.Split(',').Select(id => id.Trim()).Where(id => { int v; return int.TryParse(id, out v); }));

                StringBuilder sqlstr = new StringBuilder();
                string str = "";

                sqlstr.Clear();
                // One SELECT per data source, joined by UNION ALL; each tags its rows with the
                // source id as drds. Entries of -1 are skipped.
                foreach (int ds2 in selSource)
                {
                    if (ds2 == -1) continue;
                    if (sqlstr.Length != 0) sqlstr.AppendLine(" union all ");
                    str = string.Format("\r\nSELECT f.idfiders, idtypefider, \r\n" +
                        " {0}fgetnamenodetype_veldavo(f.idfiders, 'DISTRICT') as Res,\r\n" +
                        " {0}fgetnamenodetype_veldavo(f.idfiders, 'TYPEST') as objectGroup,\r\n" +
                        " {0}fgetnamenodetype_veldavo(f.idfiders, 'OBJECT') as object,\r\n" +
                        " {0}fgetnamenodetype_veldavo(f.idfiders, 'SHINA') as shina,\r\n" +
                        " {0}fgetfiderpath(f.idfiders, 0) as objectpath, \r\n" +
                        " \r\n" +
                        " f.namefider, f.idobjects, f.etype, c.idnode as idnodefider, s.idSchet, c.typedenom, f.eiccode, ' ' as nametypeschet,' ' as namedr, {2} as drds\r\n" +
                        "                 FROM t_fiders f, t_schet s, t_conftree c\r\n" +
                        "                 WHERE f.idfiders = s.idfiders AND s.dt_end is null AND idtypefider <> 0 AND idtypecalc <> 0\r\n" +
                        "                 \tAND (c.typedenom = 'FIDER' OR c.typedenom = 'CALCDATA') AND c.objref = f.idfiders AND f.idfiders in ({1})\r\n" +
                        "                 ", MainVar.FuncPrefix, fiders, ds2);
                    sqlstr.AppendLine(str);

                }

                string newqry = sqlstr.ToString();
                // The generated SQL text is the cache key. When it equals FirstFiders, the rows
                // kept in dtf are merged into a new "data" table instead of rerunning the query. A
                // failed query returns with the grid left without columns and the cache untouched.
                if (newqry != FirstFiders)
                { 
                    if (dm.ExecQry(ds, "data", newqry) == false)
                        return;
                    FirstFiders = newqry;
                    dtf = ds.Tables["data"];
                }
                else
                {
                    ds.Tables.Add("data");
                    ds.Tables["data"].Merge(dtf);
                }
                // A single CALCDATA row switches the layout: Res, objectGroup, object and shina
                // hide and objectpath shows instead.
                DataRow calcdata = ds.Tables["data"].Select("typedenom = 'CALCDATA'").FirstOrDefault();
                if (calcdata != null)
                {
                    isFrameFider = false;
                }


                // Column order matters because Rows.Add below fills cells by position. The 15
                // values map onto idfiders through drds, and idnodefider lands in the idobject
                // column. Serial and the columns after it start empty for FillColumns.
                grd.Columns.Add("idfiders", string.Empty);
                grd.Columns["idfiders"].Visible = false;

                grd.Columns.Add("Res", "РЭС");
                grd.Columns["Res"].Width = 50;
                grd.Columns["Res"].Visible = isFrameFider;

                grd.Columns.Add("objectGroup", "Группа объектов");
                grd.Columns["objectGroup"].Width = 30;
                grd.Columns["objectGroup"].Visible = isFrameFider;

                grd.Columns.Add("object", CommonResource.cObject);
                grd.Columns["object"].Width = 50;
                grd.Columns["object"].Visible = isFrameFider;

                grd.Columns.Add("shina", CommonResource.lblShina);
                grd.Columns["shina"].Width = 50;
                grd.Columns["shina"].Visible = isFrameFider;

                grd.Columns.Add("objectpath", CommonResource.cObjPath);
                grd.Columns["objectpath"].Width = 200;
                grd.Columns["objectpath"].Visible = !isFrameFider;

                grd.Columns.Add("nameobject", CommonResource.cPoint);
                grd.Columns["nameobject"].Width = 200;

                grd.Columns.Add("namedr", CommonResource.txtDataSource);
                grd.Columns["namedr"].Width = 100;
                grd.Columns["namedr"].Visible = useDataSources == true && cbListS.Visible == true;

                grd.Columns.Add("etype", string.Empty);
                grd.Columns["etype"].Visible = false;

                grd.Columns.Add("idobject", string.Empty);
                grd.Columns["idobject"].Visible = false;

                grd.Columns.Add("idschet", string.Empty);
                grd.Columns["idschet"].Visible = false;

                grd.Columns.Add("idtypefider", string.Empty);
                grd.Columns["idtypefider"].Visible = false;

                grd.Columns.Add("nametypeschet", CommonResource.lblMeterType);
                grd.Columns["nametypeschet"].Visible = true;

                grd.Columns.Add("EICcode", CommonResource.lEICCode);
                grd.Columns["EICcode"].Visible = false;

                grd.Columns.Add("drds", CommonResource.txtDataSource);
                grd.Columns["drds"].Visible = false;

                grd.Columns.Add("serial", CommonResource.lblSerial);
                grd.Columns["serial"].Visible = true;
                grd.Columns["serial"].SortMode = DataGridViewColumnSortMode.Automatic;

                grd.Columns.Add("nameports", CommonResource.lblPointName);
                grd.Columns["nameports"].Visible = false;

                grd.Columns.Add("idports", CommonResource.cKodPoint);
                grd.Columns["idports"].Visible = false;

                grd.Columns.Add("isactive", string.Empty);
                grd.Columns["isactive"].Visible = false;

                grd.Columns.Add("lastPointCollectName", string.Empty);
                grd.Columns["lastPointCollectName"].Visible = false;

                grd.Columns.Add("lastPointCollectSerial", string.Empty);
                grd.Columns["lastPointCollectSerial"].Visible = false;

                grd.Columns.Add("typeFider", "Тип фідера");
                grd.Columns["typeFider"].Visible = false;

                foreach (DataRow r in ds.Tables["data"].Rows)
                {
                    grd.Rows.Add(r["idfiders"], r["Res"], r["objectGroup"], r["object"], r["shina"], r["objectpath"], r["namefider"], r["namedr"], r["etype"], r["idnodefider"], r["idSchet"], r["idtypefider"], r["nametypeschet"], r["eiccode"], r["drds"]);
                }

                FillColumns(grd);



            }
            else
            {
                // Object mode builds rows from tree nodes rather than a query. It adds one row per
                // matching node per data source, stores the node's fider list in idfiders, and
                // keeps the node in the row Tag.
                grd.Columns.Add("idfiders", string.Empty);
                grd.Columns["idfiders"].Visible = false;

                grd.Columns.Add("objectpath", CommonResource.cObjPath);
                grd.Columns["objectpath"].Width = 200;

                grd.Columns.Add("nameobject", CommonResource.cObject);
                grd.Columns["nameobject"].Width = 200;

                grd.Columns.Add("namedr", CommonResource.txtDataSource);
                grd.Columns["namedr"].Width = 100;
                grd.Columns["namedr"].Visible = useDataSources == true && cbListS.Visible == true;

                grd.Columns.Add("drds", CommonResource.txtDataSource);
                grd.Columns["drds"].Visible = false;

                foreach (ViewTreeNode node in GetObjects())
                {
                    foreach (int ds2 in selSource)
                    {
                        if (ds2 == -1) continue;
                        int ni = grd.Rows.Add(new object[] { LoadViewTree.GetSelectedFiders(node), node.Parent == null ? string.Empty : GetNodePath((ViewTreeNode)node.Parent), node.Text, "", ds2 });
                        grd.Rows[ni].Tag = node;
                    }
                }
            }

            // Added after both branches, so it follows the descriptive columns and precedes the
            // date columns.
            grd.Columns.Add("haveScript", string.Empty);
            grd.Columns["haveScript"].Visible = false;

            if (GetTabIndex != TabType.LastAutoread)
            {
                // Steps exactly like the count loop above. Each column is named dd.MM.yyyy so
                // names stay unique across months, while the header shows dd.MM, or MM.'yy in
                // monthly mode.
                for (DateTime dt = EdDtStart.Value.Date; dt <= EdDtEnd.Value.Date; dt = Config.Instance.DataAnalysisMonthly ? dt.AddMonths(1) : dt.AddDays(1))
                {
                    var dtStr = dt.Date.ToString("dd.MM.yyyy");
                    var c = new TextAndImageColumn
                    {
                        FillWeight = 1,
                        Width = colCalcWidth,
                        HeaderText = Config.Instance.DataAnalysisMonthly ? dt.ToString("MM.\\'yy") : dt.Date.ToString("dd.MM"),
                        ToolTipText = dtStr,
                        Name = dtStr
                    };

                    grd.Columns.Add(c);
                }
                // Sets every column to NotSortable, including serial, which was made sortable
                // earlier.
                foreach (DataGridViewColumn column in grd.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            else
                grd.Columns.Add(new TextAndImageColumn
                {
                    FillWeight = 1,
                    Width = 200,
                    HeaderText = CommonResource.dtAutoreadLast,
                    Name = "last"
                });
        }

        /// <summary>
        /// Builds 13 selectable extra columns, numbered 0 to 12 in list order. Each carries its
        /// grid column name, a source group (BASETABLE or FIDERSPARAM), a caption and a null
        /// TimeStamp.
        /// </summary>
        private List<ColumnSetDataAnalysis> columnSets()
        {
            var cols = new List<ColumnSetDataAnalysis>();
            ArrayList lostcolumns = new ArrayList
            {
                new string[] {"idfiders", "BASETABLE", "ID Fider"},
                new string[] {"objectGroup", "BASETABLE", "Группа объектов"},
                new string[] {"object", "BASETABLE", CommonResource.cObject},
                new string[] {"shina", "BASETABLE", CommonResource.lblShina},
                new string[] {"nameobject", "BASETABLE", CommonResource.cPoint},
                new string[] {"nametypeschet", "BASETABLE", CommonResource.lblMeterType},
                new string[] {"serial", "BASETABLE", CommonResource.lblSerial},
                new string[] {"kt_i", "FIDERSPARAM", "Коэффициент трансформации тока"},
                new string[] {"kt_u", "FIDERSPARAM", "Коэффициент трансформации напряжения"},
                new string[] {"eiccode", "FIDERSPARAM", CommonResource.lEICCode},
                new string[] {"typecalc", "FIDERSPARAM", CommonResource.lblType},
                new string[] {"Res", "BASETABLE", "РЭС"},
                new string[] {"typefider", "FIDERSPARAM", "Тип Фідера"}
            };

            int i = 0;
            foreach (var lostColumn in lostcolumns)
            {
                cols.Add(new ColumnSetDataAnalysis { NomColumn = i, ParamDenom = ((string[])lostColumn)[0], TypeDenom = ((string[])lostColumn)[1], NameParam = ((string[])lostColumn)[2], TimeStamp = null });

                i += 1;
            }

            return cols;
        }
    }
}
