/*
 * Rebuilds the consumption grid gridPotr from the tree selection, the period and channel controls
 * and the display options, in one pass guarded by canDo. It first works out which leaves, nodes
 * and meter ids are selected. It then builds SQL text for one of three views: selected meters or
 * links, selected network nodes in the plain or arch layout chosen by cbTypeGr, or meter groups.
 * The results go into the DataSet tables tblResult, tblZones, tblSumPlus and tblSumPlusZones. Grid
 * columns are then created by hand and filled from those tables: one row per result row for
 * meters, parent summary rows plus per-leaf channel rows for nodes, and one row per group and date
 * for groups. Total rows, forecast comparison, path shortening and saved column widths are applied
 * last, and later steps read fields such as strDr and selFidersAll that earlier steps of the same
 * call set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using MWControls;

namespace ARM
{
    public partial class fViewConsumption
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Every input is read from form controls, viewF,
        /// MainVar and Config, and every output goes into gridPotr, ds, grdRows and zonesL. The
        /// early exits release canDo themselves, because the guard below turns away every later
        /// call while it is false.
        /// </summary>
        public override void RefreshTextData()
        {
            // Reentrancy guard. canDo stays false while the grid is being rebuilt, so every early
            // exit below must set it back to true, or later refreshes are ignored.
            if (!canDo) return;
            // Taken before any slow step. Any call that arrives while this one is still running
            // returns at the guard instead of starting a second rebuild on top of this one.
            canDo = false;

            // Reused in node mode as the DataTable filter text for the parent summary rows. It is
            // local, so nothing carries over between refreshes.
            string filter = "";
            // Comma-separated meter ids collected from viewF.nodeFiders in node mode. It feeds
            // only the t_formula_member check that decides whether the loss panel is shown.
            string selFiders = "";
            // Parent node ids of the selected nodes, built up as ",id" pieces and trimmed of
            // commas after each step.
            string parentNodes = "";
            // -1 stands for no parent found. The node loop below treats that value as missing and
            // leaves it out of parentNodes.
            int parentNodeId = -1;

            // An open detail window would show data from the previous selection, so it is closed
            // before reloading.
            if (!detNewForm.IsDisposed)
            {
                detNewForm.Close();
            }
            // Placed ahead of the checks further down that read panel visibility (cbUseAutoread,
            // panPred, panLoss). Any visibility it sets therefore applies to this refresh.
            SetPanelsVisible();

            // The leaves under the current tree selection. In node mode one SELECT block and one
            // set of detail rows are produced per leaf, so this order also becomes the order of
            // the SQL blocks and of the grid rows.
            List<ViewTreeNode> selectedLeafs = viewF.GetSelectedLeafs();
            // Meters with a remembered path. Such a path replaces the query path when rows are
            // drawn.
            Dictionary<int, string> histFiders = selLinks;

            // Every selection type except FIDER, including LINK, also pulls in the leaves under
            // each selected node's parent, so sibling leaves join the selection.
            if (viewF.selNodeType != "FIDER")
            {
                // SelNodes holds one wrapper per selected tree node. Each is resolved to its
                // parent in turn.
                foreach (MWTreeNodeWrapper wrapper in viewF.TreeFider.SelNodes.Values)
                {
                    // Node.Name is the tree node id that is pasted into the fgetparentnodeid call
                    // below, together with the current selection type.
                    TreeNode selNode = wrapper.Node;
                    // For node selections, leaves under each node's parent are added too.
                    parentNodeId = mx.GetNumberNE("select * from {0}fgetparentnodeid({1},'{2}')", new object[] { MainVar.FuncPrefix, selNode.Name, viewF.selNodeType });
                    // Leaves under the returned parent id are looked up through viewF and
                    // appended. Duplicates with the direct selection are expected at this point
                    // and are removed after the loop.
                    List<ViewTreeNode> parentLeafs = viewF.GetSelectedLeafs(parentNodeId);
                    // Concat followed by ToList builds a new list on each pass. Earlier leaves
                    // stay first, so directly selected leaves keep their place ahead of the
                    // parent's other leaves.
                    selectedLeafs = selectedLeafs.Concat(parentLeafs).ToList();
                }
            }

            // Keeps one leaf per numeric id. A node selected directly and also reached through its
            // parent would otherwise produce duplicate rows and double sums. A non-numeric Name
            // throws here.
            selectedLeafs = selectedLeafs.GroupBy(l => Convert.ToInt32(l.Name)).Select(gr => gr.First()).ToList();
            // With nothing selected the grid is cleared and the guard released. Otherwise the
            // Aggregate calls below would throw on empty input.
            if (selectedLeafs.Count == 0)
            {
                gridPotr.Rows.Clear();
                canDo = true;
                return;
            }

            // Date display format: day by default, month for period index 1 and year for index 6.
            // Both of those apply only when cbUseDt is off.
            strDr = GetChannels(clcDr);
            // dtsFormat is read only where node detail rows and group rows print their date. Meter
            // rows format their date with MainVar.cDT instead.
            dtsFormat = "dd.MM.yyyy";
            // Index 1 and index 6 recur throughout the SQL as the month and year periods, where
            // dts is grouped instead of wrapped in max().
            if (cbPeriodPotr.SelectedIndex == 1 && !cbUseDt.Checked)
            {
                dtsFormat = "MM.yyyy";
            }
            if (cbPeriodPotr.SelectedIndex == 6 && !cbUseDt.Checked)
            {
                dtsFormat = "yyyy";
            }

            // For meters and links the loss panel depends only on viewF.IsFidersWithLoss. The node
            // id and meter list work in the else branch is skipped for them.
            if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
            {
                // Loss figures are never offered while rbtTech is checked, whatever the selection
                // holds.
                panLoss.Visible = viewF.IsFidersWithLoss && !rbtTech.Checked;
            }
            else
            {
                // Node mode needs a selected tree node to resolve parents from. Without one the
                // refresh stops before the grid is touched, so the grid keeps its previous
                // content.
                if (viewF.TreeFider.SelectedNode == null)
                {
                    canDo = true;
                    return;
                }
                // GetSelectedNodes gives the selected node ids as one comma-separated string. Each
                // id is looked up on its own with fgetparentnodeid, which costs one database call
                // per id.
                foreach (string nodeId in viewF.GetSelectedNodes(viewF.TreeFider).Split(',').ToList())
                {
                    // The node id and selection type go straight into the SQL text of the function
                    // call. The result decides whether this node adds a parent id to the list.
                    parentNodeId = mx.GetNumberNE("select * from {0}fgetparentnodeid({1},'{2}')", new object[] { MainVar.FuncPrefix, nodeId, viewF.selNodeType });
                    // -1 and int.MinValue both mean no parent was found, and such ids are left out
                    // of the node list.
                    if (parentNodeId != -1 && parentNodeId != int.MinValue)
                    {
                        // Repeated parents, from several selected children of one node, are kept
                        // at this point and removed by Distinct further down.
                        parentNodes = parentNodes + "," + parentNodeId.ToString();
                    }
                    // Trimmed on every pass so that the first added id does not leave a leading
                    // comma.
                    parentNodes = parentNodes.Trim(',');
                }
                // When no parent was found at all, parentNodes is empty and Split returns a single
                // empty string. That entry goes through the same lookup as the real ids.
                List<string> nodeIds = parentNodes.Split(',').ToList();
                // Joins the leaf names and splits them again into a list. Aggregate needs a
                // non-empty list, which the count check above guarantees.
                List<string> leafIds = selectedLeafs.Select(x => x.Name).Aggregate((v1, v2) => string.Format("{0},{1}", v1, v2)).Trim(',').Split(',').ToList();
                // Parent ids come first, then leaf ids, so the meter lists of parent nodes come
                // first in selFiders.
                nodeIds = nodeIds.Concat(leafIds).ToList();
                // Distinct drops ids that are both a parent and a selected leaf, so their meters
                // are not listed twice in selFiders.
                nodeIds = nodeIds.Distinct().ToList();
                // Overwritten on every pass. It holds only the meters of the current id until they
                // are appended to selFiders.
                string nodeFiders = "";
                foreach (string snod in nodeIds)
                {
                    try
                    {
                        // && binds tighter than ||, so the match reduces to Name == snod.
                        // Aggregate throws on an empty match, and the catch below turns that into
                        // an empty string.
                        nodeFiders = viewF.nodeFiders.Where(t => t.Key.Parent != null && t.Key.Name == snod || t.Key.Name == snod)
                            .Select(x => x.Value)
                            .Aggregate((v1, v2) => string.Format("{0},{1}", v1, v2)).Trim(',');
                    }
                    catch (Exception)
                    {
                        // Reached when no node matches snod. An empty value is skipped by the
                        // append below, so no stray comma is added.
                        nodeFiders = "";
                    }
                    selFiders = nodeFiders == string.Empty ? selFiders : selFiders + "," + nodeFiders;
                }
                // Strips the leading comma left by the first append, so the list can go straight
                // into SQL "in (...)".
                selFiders = selFiders.Trim(',');
                // Without any meter ids the IN clause would be empty and the SQL would fail, so
                // the grid is just cleared.
                if (selFiders == string.Empty)
                {
                    gridPotr.Rows.Clear();
                    canDo = true;
                    return;
                }
                // The loss panel appears only when at least one collected meter belongs to a
                // formula listed in t_loss with idmission 0, and never while rbtTech is checked.
                // selFiders goes straight into the IN list, so it must be a plain comma-separated
                // id list.
                panLoss.Visible = !rbtTech.Checked && mx.Exists("SELECT 1 FROM t_formula_member WHERE idfiders in ({0}) AND idmission = 0 AND idformula in (SELECT idformula FROM t_loss)", new object[] { selFiders });
            }

            // Options on hidden panels are forced off so that they cannot affect the query or the
            // columns built below.
            if (!panPred.Visible)
            {
                // With cbUsePred cleared, bShowForecast stays false for this refresh. It also
                // requires panPred.Visible on its own, so both paths lead to no forecast columns.
                cbUsePred.Checked = false;
            }
            if (!panLoss.Visible)
            {
                // When loss figures are not available the radio group falls back to the
                // without-loss choice.
                rbWithoutLoss.Checked = true;
            }
            
            // Divisor for displayed values. For example, 2500 in the source field is shown as 2.5
            // when MW is on, and stays 2500 otherwise.
            int factor = (MainVar.useMW) ? 1000 : 1; // Множитель - перевод в МВт

            // When window settings are saved, the unit radio buttons are brought in line with
            // MainVar.useMW, which has already fixed factor above.
            if (Config.Instance.saveWins)
            {
                // The handler is detached while the radio button is set from the config, so
                // restoring the unit does not start a nested refresh.
                rbKW.CheckedChanged -= rbKW_CheckedChanged;
                (MainVar.useMW ? rbMW : rbKW).Checked = true;
                // Reattached right after the change, so later user clicks on the unit buttons are
                // handled again.
                rbKW.CheckedChanged += rbKW_CheckedChanged;
            }
            // Zones are reloaded on every refresh, so the zone columns reflect the current zone
            // tree.
            LoadZone(cbZonePotr.ComboBox, false);
            // Width saving is off for the whole rebuild. The early exits after this point return
            // without turning it back on, and only the end of the method sets it to true again.
            needSaveColWidth = false;
            // grdRows collects the total rows created in this refresh. Clearing it here keeps
            // totals from an earlier refresh out of it.
            grdRows.Clear();
            // This runs before dts and dte are computed below, so the query range already uses the
            // adjusted end date.
            if (cbPeriodPotr.SelectedIndex == 0)
            {
                // Period index 0 is a single day, so the end date is forced equal to the start.
                dtPotrEnd.Value = dtPotrBeg.Value;
            }

                        // Start date of the range. Only its date part is turned into SQL below, so
                        // the time of day held by the control has no effect.
                        DateTime dtbeg = dtPotrBeg.Value;
                        // dts is the SQL date expression from GetWhereDt. It is pasted into every
                        // query as "dt >= dts", so the range starts at midnight of the first day.
                        string dts = GetWhereDt(dtbeg.Date);
                        // The end bound is the day after the chosen end and is used with "dt <".
                        // For 01.03 to 31.03 this gives dt < 01.04, which takes the whole last
                        // day.
                        string dte = GetWhereDt(dtPotrEnd.Value.Date.AddDays(1));

                        // sqlPot holds each SQL text in turn: the main query, then the zone query,
                        // then the percent-base queries in group mode.
                        string sqlPot;

                        // Autoread values are shown only when their checkbox is both visible and
                        // checked.
                        bool bShowAutoread = cbUseAutoread.Visible && cbUseAutoread.Checked;
                        // Forecast needs the forecast panel visible and checked. On top of that,
                        // the pr_val column is queried only when TableName is d_gr30.
                        bool bShowForecast = panPred.Visible && cbUsePred.Checked;
                        // The forecast difference columns depend on the forecast itself being
                        // shown.
                        bool bShowForecastDif = bShowForecast && cbShowPrognosisAnalysis.Checked;

                        // Fills selFidersAll, the meter list used by the record-count check and
                        // the meter-mode queries.
                        getAllFiderStr();
                    
                        // Rows are cleared before columns. The grid is rebuilt from scratch on
                        // every refresh, so no cell or column survives from the previous one.
                        gridPotr.Rows.Clear();
                        gridPotr.Columns.Clear();
                        // Columns come only from the Columns.Add calls below. Nothing is generated
                        // from a data source.
                        gridPotr.AutoGenerateColumns = false;
                        // Node ids used by the meter-mode queries as the t_conftree idnode filter,
                        // placeholder 17 of the main query and 15 of the zone query.
                        string fidersWithLinks = "";

                        // One pass per selected tree node, independent of the leaf list built
                        // earlier.
                        foreach (MWTreeNodeWrapper sNode in viewF.TreeFider.SelNodes.Values)
                        {
                            // Each selected node adds its linked nodes and then its own id, every
                            // piece with a leading comma. An empty link list leaves two commas
                            // next to each other.
                            fidersWithLinks += "," + viewF.GetSelectedFiderLinkNodes(sNode.Node) + "," + sNode.Node.Name;

                        }
                        try
                        {
                            // Drops the leading comma from the first append. On an empty string
                            // Substring(1) throws, and the catch leaves the value empty, which the
                            // check below handles.
                            fidersWithLinks = fidersWithLinks.Substring(1);
                        }
                        catch (Exception) { }

                        List<string> sNods = new List<string>();

                        // Removes duplicate ids that arise when a node and its linked nodes share
                        // members.
                        sNods = fidersWithLinks.Split(',').Select(x => x).Distinct().ToList();

                        // Rejoins the distinct ids in first-seen order, ready for an SQL IN list.
                        fidersWithLinks = string.Join(",", sNods.ToArray());

                        // No node ids means nothing to query. The grid was cleared above, so it
                        // stays empty.
                        if (fidersWithLinks == "")
                        {
                            canDo = true;
                            return;
                        }
                        // selNodesDop is appended as it is, so it has to bring its own leading
                        // comma for the list to stay comma-separated.
                        if (isCheckSource && selNodesDop != "")
                        {
                            fidersWithLinks += selNodesDop;
                        }

                        // Without cbUseDt the count is estimated for the start date only, and it
                        // is compared with viewF.globalC to warn before a heavy query.
                        int recCount = cbUseDt.Checked ? viewF.getRecCount(selFidersAll, strDr, dtPotrBeg.Value, dtPotrEnd.Value) : viewF.getRecCount(selFidersAll, strDr, dtPotrBeg.Value, dtPotrBeg.Value);

                        // viewF.globalC is the row-count threshold for the warning. Counts equal
                        // to it or above it ask before running the query.
                        if (recCount >= viewF.globalC)
                        {
                            // The default button is No (Button2), so pressing Enter cancels the
                            // refresh. Any answer other than Yes stops the rebuild with the grid
                            // already emptied.
                            if (MessageBox.Show(ARM.Properties.CommonResource.msgGlobalCount, ARM.Properties.CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            {
                                canDo = true;
                                return;
                            }
                        }
                        sqlPot = "";
                        #region установка списка каналов для выборки
                        // Everything up to the group branch covers meters, links and nodes.
                        // isGroupSelected is called again when columns are built and when rows are
                        // shown, so it must give the same answer throughout one refresh.
                        if (!isGroupSelected())
                        {

                            // consumptionByAutoread is a field, not a local. Every path through
                            // this branch assigns it, so no text is left over from an earlier
                            // refresh.
                            if (bShowAutoread)
                            {
                                // With dates shown, autoread is bucketed per day to match the
                                // per-date rows of the main query.
                                if (cbUseDt.Checked)
                                {
                                    // The last argument sets the autoread period: 'd' by day, 'm'
                                    // by month, 'y' by year. It must match the dts grouping of the
                                    // main query, or the values cannot be compared row by row.
                                    consumptionByAutoread =
                                        string.Format(
                                        ", {0}consumptionbyautoreadwithcalc{1}(idfiders, dr, dts, null, 'd') / {2} as val_autoread",
                                            MainVar.FuncPrefix, rbtRegular.Checked ? string.Empty : "t", factor);
                                }
                                else
                                {
                                    // Month period, index 1, uses month buckets, matching the
                                    // month grouping of dts.
                                    if (cbPeriodPotr.SelectedIndex == 1)
                                    {
                                        consumptionByAutoread =
                                            string.Format(
                                            ", {0}consumptionbyautoreadwithcalc{1}(idfiders, dr, dts, null, 'm') / {2} as val_autoread",
                                                          MainVar.FuncPrefix, rbtRegular.Checked ? string.Empty : "t", factor);
                                    }
                                    else
                                    {
                                        // Year period, index 6, uses year buckets, matching the
                                        // year grouping of dts.
                                        if (cbPeriodPotr.SelectedIndex == 6)
                                        {
                                            consumptionByAutoread =
                                                string.Format(
                                                ", {0}consumptionbyautoreadwithcalc{1}(idfiders, dr, dts, null, 'y') / {2} as val_autoread",
                                                              MainVar.FuncPrefix, rbtRegular.Checked ? string.Empty : "t", factor);
                                        }
                                        else
                                        {
                                            // For the other periods the autoread is taken over the
                                            // explicit [dts, dte) range instead of per date
                                            // bucket.
                                            consumptionByAutoread =
                                            string.Format(
                                            ", {0}consumptionbyautoreadwithcalc{1}(idfiders, dr, {2}, {3}, null) / {4} as val_autoread",
                                                          MainVar.FuncPrefix, rbtRegular.Checked ? string.Empty : "t", dts, dte,
                                                          factor);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without autoread the outer SELECT gets no val_autoread column.
                                // The display code reads that column only when bShowAutoread is
                                // true.
                                consumptionByAutoread = string.Empty;
                            }

                            // Starts empty and is replaced on the next line by the sort column
                            // text.
                            string order = "";
                            // Sort key used by every query below. It follows the tree ordering
                            // chosen in viewF.
                            order = viewF.tsOrder == TreeSortOrder.Alphabet ? " nodename" : " sortnum";

                            // Meter and link query. Placeholder 5 is selFidersAll, 17 is
                            // fidersWithLinks, 12 adds the autoread column, 14 the CALC_DAY join,
                            // 15 the forecast column and 16 the channel ordering. On MS the sum is
                            // rounded with str(..., 15, 6), elsewhere with round(..., 6), and both
                            // keep six decimals before the division by factor. Inside the ct
                            // subquery AND binds tighter than OR, so its idnode filter narrows
                            // only the LINK rows. The outer "ct.idnode in ({17})" then applies the
                            // node list to all of them.
                            if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
                            {
                                // In the ORDER BY, negative channels map to abs(dr)+4, so -1
                                // becomes 5 and sorts after the ordinary channels 1 to 4. The
                                // select puts max( ) around the date column only when dates are
                                // not grouped, so each meter and channel yields one row.
                                sqlPot =
                                    string.Format(" " +
                                        "\r\nSELECT d.* {12} FROM \r\n(" +
                                        "\r\n\tSELECT ct.sortnum, ct.nodename, gr.idfiders, case when (ct.typedenom = 'LINK') then ct.nodename else tf.namefider end as namefider, " +
                                        "\r\n     {0}fgetfiderpath(gr.idfiders, 0) as fiderpath" +
                                        ", dr as drs, {1}{2}{3} as dts, {4}/{11} as real_val, max(rcode) as rcode, dr{15}" +
                                        "\r\n\tFROM {13} gr, t_fiders tf{14},\r\n" +
                                        "(SELECT sortnum, objref, idnode, typedenom, nodename \t" +
                                            "FROM t_conftree\r\n WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' and idnode in ({17}) ) ct " +
                                        "\r\n\tWHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({5}) AND dt >= {6} AND dt < {7} AND dr in ({8})" +
                                        "\r\n    and tf.idfiders = ct.objref and ct.idnode in ({17})" +
                                        "\r\n\tGROUP BY {9} gr.idfiders, ct.sortnum, ct.idnode, ct.typedenom, ct.nodename, tf.namefider, dr\r\n) d"+
                                        "\r\nORDER BY {10} {18} {16} ", MainVar.FuncPrefix, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : "max(", GetColumnDt(),
                                         cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : ")",
                                         MainVar.cDB_TYPE == "MS" ?
                                            string.Format("cast(str(sum({0}), 15, 6) as float)", MainFieldName) :
                                            string.Format("cast(round(sum({0}), 6) as double precision)", MainFieldName), selFidersAll,
                                         dts, dte, strDr, GetGroupByDt(),
                                         cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? "dts," : string.Empty,
                                         factor, consumptionByAutoread,
                                        TableName, cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty,
         (TableName == "d_gr30" & bShowForecast) ? (MainVar.cDB_TYPE == "MS" ?
                                                     string.Format(", cast(str(sum(gr.pr_val), 15, 2) as float)/{0} as pr_val ", factor) :
                                                     string.Format(", cast(round(sum(gr.pr_val), 2) as double precision)/{0} as pr_val ", factor)
                                                     ) : " ",
                                                     isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", fidersWithLinks, order);
                            }
                            else
                            {
                                #region установка списка выборки для фидеров
                                // The requested channels as strings. The archive branch tests them
                                // for "1"/"2" and "3"/"4" to decide which selI conditions to add.
                                List<string> lstDrs = strDr.Split(',').Select(x => x).ToList();
                                // One builder collects the per-leaf SELECT blocks of whichever
                                // layout is chosen.
                                StringBuilder sb = new StringBuilder();
                                // Index 0 is the plain layout and index 1 the arch layout, as the
                                // case labels mark. Other indexes build no query text here.
                                switch (cbTypeGr.SelectedIndex)
                                {
                                    case 0:
                                        // selectedLeafs is not empty here, because the count check
                                        // at the top has already returned otherwise. The UNION
                                        // trim after the loop needs at least one appended block,
                                        // or Remove would get a negative start.
                                        foreach (ViewTreeNode node in selectedLeafs)
                                        {
                                            // One SELECT per leaf node. Each is limited to that
                                            // node's meters through viewF.nodeFiders[node], so the
                                            // node key must exist in that dictionary.
                                            sb.AppendLine(string.Format("\t\tSELECT tc.sortnum, tc.idnode as idfiders, dr as drs, {0}{1}{2} as dts, {3}/{4} as real_val, max(rcode) as rcode, dr, " +
                                                      " tc.nodename, tc.typedenom, tc.idnode, tc.parentref, (select nodename from t_conftree where idnode = tc.parentref) as parentname, (select typedenom from t_conftree where idnode = tc.parentref) as parenttypedenom {5}",
                                            cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : "max(", GetColumnDt(), cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : ")",
                                            MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", MainFieldName) : string.Format("cast(round(sum({0}), 6) as double precision)", MainFieldName), factor,
                                            (TableName == "d_gr30" & bShowForecast) ? (MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(gr.pr_val), 15, 2) as float)/{0} as pr_val ", factor) : string.Format(", cast(round(sum(gr.pr_val), 2) as double precision)/{0} as pr_val ", factor)) : " "));

                                            // tc is not joined to gr by a key. The idnode filter
                                            // in the WHERE narrows tc to the rows of the leaf
                                            // itself, so each reading is paired with that tree
                                            // node.
                                            sb.AppendLine(string.Format("\t\tFROM {0} gr, t_conftree tc, t_fiders tf{1}", TableName,
                                                 (cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty)));
                                            // The leaf's meter list from viewF.nodeFiders limits
                                            // gr, and node.Name limits tc. Both, like the dates
                                            // and channels, go straight into the SQL text.
                                            sb.AppendLine(string.Format("\t\tWHERE gr.idfiders = tf.idfiders AND gr.idfiders in ({0}) AND dt >= {1} AND dt < {2} AND dr in ({3}) " +
                                                "AND idnode in ({4}) ",
                                             viewF.nodeFiders[node], dts, dte, strDr, node.Name));

                                            // GetGroupByDt adds the date grouping, if any, ahead
                                            // of the channel and tree columns. The result is one
                                            // row per leaf, channel and date bucket.
                                            sb.AppendLine(string.Format("\t\tGROUP BY {0} dr,  tc.sortnum, tc.nodename, tc.typedenom, tc.idnode, tc.parentref", GetGroupByDt()));
                                            // UNION rather than UNION ALL removes identical rows.
                                            // Rows from different leaves differ in idnode, so no
                                            // leaf's data is merged away.
                                            sb.AppendLine("\t\tUNION");

                                        }
                                        // Drops the trailing UNION line. AppendLine("\t\tUNION")
                                        // adds two tabs, five letters and "\r\n", which is 9
                                        // characters. Changing that text means changing this count
                                        // too.
                                        sb.Remove(sb.Length - 9, 9);
                                        // In this layout the idfiders column holds tc.idnode. The
                                        // autoread expression reads idfiders, so it is evaluated
                                        // with the node id.
                                        sqlPot = string.Format("\r\n                                SELECT d.* {0} FROM \r\n                                ( {1} ) d\r\n" +
                                            "                                ORDER BY {2} {3}, case when dr < 0 then abs(dr) + 4 else dr end \r\n" +
                                            "                                                    ", consumptionByAutoread, sb.ToString()
                                          , cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? "dts," : string.Empty, order);

                                        break;

                                    // Arch layout. Each leaf gives an input half and an output
                                    // half, and the output half is negated.
                                    case 1://arch

                                        // Each leaf yields two UNION blocks here, so the SQL grows
                                        // by two SELECTs per selected leaf.
                                        foreach (ViewTreeNode node in selectedLeafs)
                                        {
                                            // drs folds the channels into two groups. dr 1 or 2,
                                            // or a coded dr whose %100 is 1 or 2, becomes 1, and
                                            // everything else becomes 2.
                                            sb.AppendLine(string.Format("\t\tSELECT tc.sortnum, tc.idnode as idfiders, " +
                                                "(CASE WHEN (dr=1 or dr=2 or dr%100=1 or dr%100=2) THEN 1 ELSE 2 END) as drs, {0}{1}{2} as dts, {3}/{4} as real_val, max(rcode) as rcode, dr, " +
                                                      " tc.nodename, tc.typedenom, tc.idnode, tc.parentref, (select nodename from t_conftree where idnode = tc.parentref) as parentname, (select typedenom from t_conftree where idnode = tc.parentref) as parenttypedenom {5}",
                                            cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : "max(", GetColumnDt(), cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : ")",
                                            MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0}), 15, 6) as float)", MainFieldName) : string.Format("cast(round(sum({0}), 6) as double precision)", MainFieldName), factor,
                                            (TableName == "d_gr30" & bShowForecast) ? (MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(gr.pr_val), 15, 2) as float)/{0} as pr_val ", factor) : string.Format(", cast(round(sum(gr.pr_val), 2) as double precision)/{0} as pr_val ", factor)) : " "));

                                            // selI holds the CALC_DR_IN channel of each of the
                                            // leaf's meters, skipping values that are zero or
                                            // below. tp is joined on the same meter, and its
                                            // paramname is fixed in the WHERE.
                                            sb.AppendLine(string.Format("\t\tFROM {0} gr, t_conftree tc, t_fidersparam tp, " +
                                                     "(select idfiders,paramname,val from t_fidersparam where idfiders in ({2}) and paramname ='CALC_DR_IN' and val >0) selI, t_fiders tf{1}",
                                                TableName, (cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty), viewF.nodeFiders[node]));
                                            // Channels are matched through the CALC_DR_IN
                                            // parameter value, both as a plain dr and as dr%100.
                                            // The +2 variant covers channels 3/4 when they are
                                            // requested. Unless source checking is on, dr < 10000
                                            // keeps coded channels out.
                                            sb.AppendLine(string.Format("\t\tWHERE gr.idfiders = tf.idfiders " + 
                                                "  and gr.idfiders = tp.idfiders " +
                                                " and gr.idfiders = selI.idfiders " +
                                                "AND gr.idfiders in ({0}) AND dt >= {1} AND dt < {2} " +
                                                "and idtypefider =10 and tp.paramname ='CALC_DR_IN' " +
                                                " and idtypecalc in (10, 40)" +
                                                " and ({5}{6}{7}) AND idnode in ({4}) {8} ",
                                             viewF.nodeFiders[node], dts, dte, strDr, node.Name,
                                              lstDrs.Contains("1") || lstDrs.Contains("2") ? "dr = selI.val or dr%100 = selI.val " : " ",
                                              (lstDrs.Contains("1") || lstDrs.Contains("2")) & (lstDrs.Contains("3") || lstDrs.Contains("4")) ? " or " : " ",
                                              lstDrs.Contains("3") || lstDrs.Contains("4") ? " (dr = selI.val+2) or (dr%100 = selI.val+2)" : " ",
                                              isCheckSource ? "" : " and dr<10000 "));


                                            // The grouping keeps dr itself, so channels that fold
                                            // into the same drs still come out as separate rows.
                                            // Summing by drs happens on the client with Compute.
                                            sb.AppendLine(string.Format("\t\tGROUP BY {0} dr, tc.sortnum, tc.nodename, tc.typedenom, tc.idnode, tc.parentref", GetGroupByDt()));
                                            // Separates the input half from the output half of
                                            // this leaf.
                                            sb.AppendLine("\t\tUNION");
                                            // Second half for output channels. Values and
                                            // forecasts are multiplied by -1, so output subtracts
                                            // from input when summed by node.
                                            sb.AppendLine(string.Format("\t\tSELECT tc.sortnum, tc.idnode as idfiders, " +
                                                "(CASE WHEN (dr=1 or dr=2 or dr%100=1 or dr%100=2) THEN 1 ELSE 2 END) as drs, {0}{1}{2} as dts, {3}/{4} as real_val, max(rcode) as rcode, dr, " +
                                                      " tc.nodename, tc.typedenom, tc.idnode, tc.parentref, (select nodename from t_conftree where idnode = tc.parentref) as parentname, (select typedenom from t_conftree where idnode = tc.parentref) as parenttypedenom {5}",
                                            cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : "max(", GetColumnDt(), cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : ")",
                                            MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(sum({0} *(-1)), 15, 6) as float)", MainFieldName) : string.Format("cast(round(sum({0} *(-1)), 6) as double precision)", MainFieldName), factor,
                                            (TableName == "d_gr30" & bShowForecast) ? (MainVar.cDB_TYPE == "MS" ? string.Format(", cast(str(sum(gr.pr_val*(-1)), 15, 2) as float)/{0} as pr_val ", factor) : string.Format(", cast(round(sum(gr.pr_val*(-1)), 2) as double precision)/{0} as pr_val ", factor)) : " "));

                                            // Same shape as the input half, with selI taken from
                                            // CALC_DR_OUT instead.
                                            sb.AppendLine(string.Format("\t\tFROM {0} gr, t_conftree tc, t_fidersparam tp, " +
                                                    "(select idfiders,paramname,val from t_fidersparam where idfiders in ({2}) and paramname ='CALC_DR_OUT' and val >0) selI, t_fiders tf{1}", 
                                               TableName, (cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty), viewF.nodeFiders[node]));
                                            // The input half accepts idtypecalc 10 and 40 and the
                                            // output half 20 and 40. Type-40 meters therefore
                                            // appear in both halves and are netted by the negated
                                            // sum.
                                            sb.AppendLine(string.Format("\t\tWHERE gr.idfiders = tf.idfiders " +
                                                "  and gr.idfiders = tp.idfiders " +
                                                " and gr.idfiders = selI.idfiders" +
                                                " AND gr.idfiders in ({0}) AND dt >= {1} AND dt < {2} " +
                                                "and idtypefider =10 and tp.paramname ='CALC_DR_OUT' " +
                                                " and idtypecalc in (20, 40)" +
                                                " and ({5}{6}{7}) AND idnode in ({4}) {8} ",
                                                 viewF.nodeFiders[node], dts, dte, strDr, node.Name,
                                              lstDrs.Contains("1") || lstDrs.Contains("2") ? "dr = selI.val  or dr%100 = selI.val  " : " ",
                                              (lstDrs.Contains("1") || lstDrs.Contains("2")) & (lstDrs.Contains("3") || lstDrs.Contains("4")) ? " or " : " ",
                                              lstDrs.Contains("3") || lstDrs.Contains("4") ? " (dr = selI.val+2) or (dr%100 = selI.val+2)" : " ",
                                              isCheckSource ? "" : " and dr<10000 "));
                                            sb.AppendLine(string.Format("\t\tGROUP BY {0} dr, tc.sortnum, tc.nodename, tc.typedenom, tc.idnode, tc.parentref", GetGroupByDt()));
                                            // Only the last of these separators is cut after the
                                            // loop. The ones between leaves stay.
                                            sb.AppendLine("\t\tUNION");

                                        }
                                        // Same 9-character trim as above. Each leaf adds two UNION
                                        // lines here, and only the last one is removed.
                                        sb.Remove(sb.Length - 9, 9);
                                        // dr100 keeps the code above the two low digits. dr 10201
                                        // gives dr100 102 with dr%100 = 1. Coded channels are
                                        // filtered on this later.
                                        sqlPot = string.Format("\r\n                                SELECT d.*, dr/100 as dr100 {0} FROM \r\n                                ( {1} ) d\r\n" +
                                            "                                ORDER BY {2} {3}, case when dr < 0 then abs(dr) + 4 else dr end\r\n" +
                                            "                                                    ", consumptionByAutoread, sb.ToString()
                                          , cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? "dts," : string.Empty, order);

                                        break;
                                }
                                #endregion
                            }
                        
                            // A failed query leaves the grid empty but releases the guard.
                            if (!mx.ExecQry(ds, "tblResult", sqlPot)) { canDo = true; return; };

                            // Index 0 of the zone list means no zone split, and the zone queries
                            // run only for a real selection.
                            if (cbZonePotr.SelectedIndex > 0)
                            {
                                // Meter-mode zone query. The date column is added only for cbUseDt
                                // or the month period, not for the year period that the main query
                                // also groups by. The rounding expression has three database
                                // variants (MS, PG and any other), and the month of g.dt is taken
                                // with the matching function for ORA, MS or any other type.
                                if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
                                {
                                    // Zone rows are built by matching the interval index ind to
                                    // the zone window [startw, endw] for the month of each
                                    // reading. The month expression differs per database type.
                                    sqlPot =
                                        string.Format(
                                            "\r\nSELECT g.idfiders, ct.sortnum, ct.idnode, ct.typedenom, dr as dr1, g.dr as drs, z.idzone, z.namezone, z.color" +
                                            ", sum({0})/{10} as real_val{2}, max(rcode) as rcode" +
                                            "\r\nFROM\r\n(" +
                                                "\r\n\tSELECT idfiders, dr, {1} as real_val, ind, dt, rcode" +
                                                "\r\n\tFROM {12} gr" +
                                                "\r\n\t{13}" +
                                                "\r\n\tWHERE idfiders in ({4}) AND dt >= {5} AND dt < {6} AND dr in ({7})" +
                                            "\r\n) g" +
                                            "\r\n{14},\r\n(" +
                                                "\r\n\tSELECT v.*, m.idmonth" +
                                                "\r\n\tFROM v_zones v, t_seasonsmonth m" +
                                                "\r\n\tWHERE v.idstree = {8} AND v.idseason = m.idseason" +
                                            "\r\n) z, " +
                                            "\r\n(SELECT sortnum, objref, idnode, typedenom, nodename \t" +
                                            "FROM t_conftree\r\n WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK' and idnode in ({15}) ) ct" +
                                            "\r\nWHERE g.ind >= z.startw AND ind <= z.endw AND z.idmonth = {9} and g.idfiders=ct.objref" +
                                            "\r\nGROUP BY g.idfiders, ct.idnode, ct.typedenom, ct.sortnum, dr, g.dr, z.idZone, z.namezone, z.color{3}" +
                                            "\r\nORDER BY z.idzone", 
                                                MainVar.cDB_TYPE == "MS" ?
                                                    "cast(str(real_val, 15, 6) as float)" :
                                                    MainVar.cDB_TYPE == "PG" ?
                                                    "cast(round(cast(real_val as numeric), 6) as float)" :
                                                    "cast(round(real_val, 6) as float)"
                                                    , MainFieldName, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 ? ", " + GetColumnDt() + " as dts" : string.Empty, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 ? ", " + GetColumnDt() : string.Empty,
                                                 selFidersAll, dts, dte, strDr, cbZonePotr.SelectedValue,
                                                 MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", factor,
                                                 MainVar.FuncPrefix, TableName, cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty,
                                                 cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=g.idFiders" : string.Empty
                            , fidersWithLinks);
                                }
                                else
                                {
                                    // A separate builder for the zone subqueries of node mode. It
                                    // exists only inside this branch.
                                    StringBuilder sb = new StringBuilder();
                                    switch (cbTypeGr.SelectedIndex)
                                    {
                                        // Plain layout. The raw readings of each leaf, tagged with
                                        // its tree position, make up the subquery g.
                                        case 0:
                                            foreach (ViewTreeNode node in selectedLeafs)
                                            {

                                                // The raw per-reading rows keep ind and dt, so the
                                                // outer query can place each reading into a tariff
                                                // zone.
                                                sb.AppendLine(string.Format("\t\tSELECT tc.sortnum, tc.idnode, tc.parentref, dr as dr1, dr, {0} as real_val, ind, dt, rcode, idfiders{1}", MainFieldName,
                                               (TableName == "d_gr30" & bShowForecast) ? ", gr.pr_val" : " "));
                                                // As in the main query, tc is tied to the leaf only
                                                // through the idnode filter in the WHERE.
                                                sb.AppendLine(string.Format("\t\tFROM t_conftree tc, {0} gr", TableName));
                                                sb.AppendLine(string.Format("\t\t{0}",
                                                        (cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty)));
                                                // Readings are limited to the leaf's meters, the
                                                // date range and the requested channels. Aggregation
                                                // is left to the outer query.
                                                sb.AppendLine(string.Format("\t\tWHERE idfiders in ({0}) AND dt >= {1} AND dt < {2} AND dr in ({3}) " +
                                                    "  AND idnode in ({4})",
                                                 viewF.nodeFiders[node], dts, dte, strDr, node.Name));
                                                sb.AppendLine("\t\tUNION");
                                            }
                                            // Removes the last "\t\tUNION\r\n", which is 9
                                            // characters, so the joined subquery ends on a WHERE
                                            // clause.
                                            sb.Remove(sb.Length - 9, 9);
                                            // In this layout dr1 and dr are the same channel, so
                                            // the dr1 and drs filters used later select the same
                                            // rows. parentref is kept in the grouping so that the
                                            // parent summary rows can sum zone values.
                                            sqlPot = string.Format("\r\nSELECT g.sortnum, g.idnode, dr1, g.dr as drs, z.idzone, z.namezone, z.color" +
                                            ", sum({0})/{10} as real_val{2}, max(rcode) as rcode, g.parentref" +
                                            "\r\nFROM\r\n(" +
                                                "\r\n{15}" +
                                            "\r\n) g" +
                                            "\r\n{14},\r\n(" +
                                                "\r\n\tSELECT v.*, m.idmonth" +
                                                "\r\n\tFROM v_zones v, t_seasonsmonth m" +
                                                "\r\n\tWHERE v.idstree = {8} AND v.idseason = m.idseason" +
                                            "\r\n) z" +
                                            "\r\nWHERE g.ind >= z.startw AND ind <= z.endw AND z.idmonth = {9}" +
                                            "\r\nGROUP BY g.sortnum, g.idnode, dr1, g.dr, z.idZone, z.namezone, z.color, g.parentref{3}" +
                                            "\r\nORDER BY z.idzone"
                                             , MainVar.cDB_TYPE == "MS" ?
                                                    "cast(str(real_val, 15, 6) as float)" :
                                                    MainVar.cDB_TYPE == "PG" ?
                                                    "cast(round(cast(real_val as numeric), 6) as float)" :
                                                    "cast(round(real_val, 6) as float)"
                                                    , MainFieldName, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 ? ", " + GetColumnDt() + " as dts" : string.Empty, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 ? ", " + GetColumnDt() : string.Empty,
                                     selFidersAll, dts, dte, strDr, cbZonePotr.SelectedValue,
                                     MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", factor,
                                     MainVar.FuncPrefix, TableName, cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty, cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=g.idFiders" : string.Empty, sb.ToString());

                                            break;
                                        // Arch layout zone data. Input and output readings per
                                        // leaf, with the output negated.
                                        case 1://arch

                                            // Two UNION blocks per leaf, as in the main arch
                                            // query.
                                            foreach (ViewTreeNode node in selectedLeafs)
                                            {

                                                // The archive zone variant folds dr into 1 or 2 in
                                                // the same way as the main archive query, and keeps
                                                // the original channel as dr1.
                                                sb.AppendLine(string.Format("\t\tSELECT tc.sortnum, tc.idnode, tc.parentref, dr as dr1," +
                                                    "(CASE WHEN (dr=1 or dr=2 or dr%100=1 or dr%100=2 ) THEN 1 ELSE 2 END) as dr, {0} as real_val, ind, dt, rcode, gr.idfiders{1}", MainFieldName,
                                               (TableName == "d_gr30" & bShowForecast) ? ", gr.pr_val" : " "));
                                                // t_fiders is listed so that idtypefider can be
                                                // tested. selI takes the CALC_DR_IN channel of the
                                                // leaf's meters.
                                                sb.AppendLine(string.Format("\t\tFROM t_conftree tc, t_fiders tf, t_fidersparam tp, (select idfiders,paramname,val from t_fidersparam where idfiders in ({1}) and paramname ='CALC_DR_IN' and val >0) selI, {0} gr", TableName, viewF.nodeFiders[node]));
                                                sb.AppendLine(string.Format("\t\t{0}",
                                                        (cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty)));
                                                sb.AppendLine(string.Format("\t\tWHERE gr.idfiders = tf.idfiders " +
                                                    "  and gr.idfiders = tp.idfiders " +
                                                    " and gr.idfiders = selI.idfiders" +
                                                    " and gr.idfiders in ({0}) AND dt >= {1} AND dt < {2} " +
                                                    "  AND idnode in ({4}) {5}",
                                                 viewF.nodeFiders[node], dts, dte, strDr, node.Name, isCheckSource ? "" : " and gr.dr<10000 "));
                                                // This condition does not depend on lstDrs. Both the
                                                // selI.val channel and the selI.val+2 channel are
                                                // always accepted, directly or through dr%100.
                                                sb.AppendLine("\t\tAND idtypefider =10 and tp.paramname ='CALC_DR_IN' " +
                                                " and idtypecalc in (10, 40) " +
                                                " and (dr = selI.val or dr = selI.val+2 or dr%100 = selI.val or dr%100 = selI.val+2)");

                                                sb.AppendLine("\t\tUNION");
                                                // Output half of the archive zone data. Values are
                                                // negated so that the zone sums net out input
                                                // against output.
                                                sb.AppendLine(string.Format("\t\tSELECT tc.sortnum, tc.idnode, tc.parentref, dr as dr1," +
                                                    "(CASE WHEN (dr=1 or dr=2 or dr%100=1 or dr%100=2) THEN 1 ELSE 2 END) as dr, ({0} *(-1)) as real_val, ind, dt, rcode, gr.idfiders {1} ", MainFieldName,
                                               (TableName == "d_gr30" & bShowForecast) ? ", gr.pr_val" : " "));
                                                // Output side. selI comes from CALC_DR_OUT.
                                                sb.AppendLine(string.Format("\t\tFROM t_conftree tc, t_fiders tf, t_fidersparam tp, (select idfiders,paramname,val from t_fidersparam where idfiders in ({1}) and paramname ='CALC_DR_OUT' and val >0) selI, {0} gr", TableName, viewF.nodeFiders[node]));
                                                sb.AppendLine(string.Format("\t\t{0}",
                                                        (cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty)));
                                                sb.AppendLine(string.Format("\t\tWHERE gr.idfiders = tf.idfiders " +
                                                    "  and gr.idfiders = tp.idfiders " +
                                                    " and gr.idfiders = selI.idfiders" +
                                                    " and gr.idfiders in ({0}) AND dt >= {1} AND dt < {2} " +
                                                    "  AND idnode in ({4}) {5} ",
                                                 viewF.nodeFiders[node], dts, dte, strDr, node.Name, isCheckSource ? "" : " and gr.dr<10000 "));
                                                // Output rows use idtypecalc 20 and 40, matching the
                                                // output half of the main arch query.
                                                sb.AppendLine("\t\tAND idtypefider =10 and tp.paramname ='CALC_DR_OUT' " +
                                                " and idtypecalc in (20, 40) " +
                                                " and (dr = selI.val or dr = selI.val+2 or dr%100 = selI.val or dr%100 = selI.val+2)");

                                                sb.AppendLine("\t\tUNION");


                                            }
                                            // Removes the final 9-character UNION line left by the
                                            // per-leaf loop.
                                            sb.Remove(sb.Length - 9, 9);
                                            // Same outer zone query as in the plain layout. Here
                                            // g.dr is the folded 1 or 2, while dr1 keeps the
                                            // original channel for the source-checking filters.
                                            sqlPot = string.Format("\r\nSELECT g.sortnum, g.idnode, dr1, g.dr as drs, z.idzone, z.namezone, z.color" +
                                            ", sum({0})/{10} as real_val{2}, max(rcode) as rcode, g.parentref" +
                                            "\r\nFROM\r\n(" +
                                                "\r\n{15}" +
                                            "\r\n) g" +
                                            "\r\n{14},\r\n(" +
                                                "\r\n\tSELECT v.*, m.idmonth" +
                                                "\r\n\tFROM v_zones v, t_seasonsmonth m" +
                                                "\r\n\tWHERE v.idstree = {8} AND v.idseason = m.idseason" +
                                            "\r\n) z" +
                                            "\r\nWHERE g.ind >= z.startw AND ind <= z.endw AND z.idmonth = {9}" +
                                            "\r\nGROUP BY g.sortnum, g.idnode, dr1, g.dr, z.idZone, z.namezone, z.color, g.parentref{3}" +
                                            "\r\nORDER BY z.idzone"
                                             , MainVar.cDB_TYPE == "MS" ?
                                                    "cast(str(real_val, 15, 6) as float)" :
                                                    MainVar.cDB_TYPE == "PG" ?
                                                    "cast(round(cast(real_val as numeric), 6) as float)" :
                                                    "cast(round(real_val, 6) as float)"
                                                    , MainFieldName, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 ? ", " + GetColumnDt() + " as dts" : string.Empty, cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 ? ", " + GetColumnDt() : string.Empty,
                                     selFidersAll, dts, dte, strDr, cbZonePotr.SelectedValue,
                                     MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", factor,
                                     MainVar.FuncPrefix, TableName, cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty, cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=g.idFiders" : string.Empty, sb.ToString());

                                 
                                            break;
                                    }



                                  
                                }
                            


                                // A failed zone query exits with canDo released. No columns have
                                // been added yet, so the grid stays empty.
                                if (!mx.ExecQry(ds, "tblZones", sqlPot)) { canDo = true; return; };
                            }
                        }
                        #endregion
                        #region группы
                        else
                        {
                            // In the group branch the guard is released up front, so the later
                            // bare returns in this branch leave canDo true.
                            canDo = true;
                            // -1 stands for no group selected. The grid is unbound and left
                            // without rows.
                            if (selGroups == "-1")
                            {
                                // DataMember is reset before DataSource is set to null, so the
                                // grid drops its binding entirely.
                                gridPotr.DataMember = "";
                                gridPotr.DataSource = null;
                                return;
                            }
                            // A local copy of selGroups is pasted into every group query below.
                            string selGroupsVar = selGroups;

                            //получаем направления каналов для выбранных групп для будущего фильтра
                            string sqlDrs = GetGroupDr(selGroupsVar);

                            // Group members carry a sign, znak, so each member adds or subtracts
                            // its channel. The inner query sums per meter and channel, and the
                            // outer one sums per group and date.
                            sqlPot = String.Format("\r\nSELECT idgr, namegr, max(dts) as dts, {3}/{10} as real_val, max(rcode) as rcode" +
                                "\r\nFROM" +
                                "\r\n(" +
                                "\r\n\tSELECT g.idgr, g.sortnum, g.namegr, sum({11} * znak) as real_val, {1} as dts, gr.dr, max(gr.rcode) as rcode" +
                                "\r\n\tFROM {12} gr, gr_descr g, gr_sostav s" +
                                "\r\n\tWHERE g.idgr in ({4}) AND g.idgr = s.idgr AND s.idfiders = gr.idfiders AND s.idfiders in ({5}) AND s.dr = gr.dr" +
                                "\r\n          AND dt >= {6} AND dt < {7} AND gr.dr in ({8})" +
                                "\r\n\tGROUP BY {13} g.idgr, g.sortnum, g.namegr, gr.idfiders, gr.dr, {1}" +
                                "\r\n) r" +
                                "\r\nGROUP BY dts, idgr, sortnum, namegr" +
                                "\r\nORDER BY sortnum, dts",
                                cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : "max(", GetColumnDt(), cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : ")"
                                                        , MainVar.cDB_TYPE == "MS" ? "cast(str(sum(real_val), 15, 6) as float)" : "cast(round(sum(real_val), 6) as float)"
                                                        , selGroupsVar, selGroupFiders, dts, dte, sqlDrs, GetGroupByDt(), factor, MainFieldName, TableName, GetGroupByDt()
                                                        );

                            // tblResult here has idgr, namegr, dts, real_val and rcode, and the
                            // group display loop reads exactly these columns. real_val already has
                            // factor applied.
                            mx.ExecQry(ds, "tblResult", sqlPot);


                            // The percent base is the sum of members with znak = 1 only. Each
                            // group row is later shown as a share of that positive total.
                            if (chbPercent.Checked)
                            {
                                // тут я решил выбрать все знаки ВСЕХ приборов, а не только тех, кто отобран на "вкладке прибор"
                                sqlPot = String.Format("\r\nSELECT idgr, {0}{1}{2} as dts, {3}/{4} as sumplus" +
                                    "\r\nFROM {9} gr, gr_sostav s" +
                                    "\r\nWHERE dt >= {5} AND dt < {6}" +
                                    "\r\n      AND gr.idfiders IN (SELECT idfiders FROM gr_sostav WHERE idgr = s.idgr) AND s.idgr IN ({7}) AND s.idfiders = gr.idfiders AND s.dr = gr.dr AND znak = 1" +
                                    "\r\nGROUP BY idgr{8}",
                                    cbUseDt.Checked ? string.Empty : "max(", GetColumnDt(), cbUseDt.Checked ? string.Empty : ")"
                                                        , MainVar.cDB_TYPE == "MS" ? "cast(str(sum(" + MainFieldName + "), 15, 6) as float)" : "cast(round(sum(" + MainFieldName + "), 6) as float)"
                                                        , factor, dts, dte, selGroupsVar, cbUseDt.Checked ? ", " + GetColumnDt() : string.Empty, TableName);


                                // The base sums only znak = 1 members per group, and with cbUseDt
                                // it is also split by date. On failure the method returns, and
                                // canDo is already open in this branch.
                                if (!mx.ExecQry(ds, "tblSumPlus", sqlPot))
                                {
                                    return;
                                }
                            }

                            // The zone split for groups runs only for a real zone choice, as in
                            // the other modes.
                            if (cbZonePotr.SelectedIndex > 0)
                            {

                                   // Group zone values are signed with znak in the same way as the
                                   // group totals, then split by zone window and month.
                                   sqlPot =
                                        string.Format(
                                        "\r\nSELECT r.idgr, r.namegr, z.idzone, z.namezone, z.color" +
                                        ", sum({0})/{7} as real_val, r.dt, r.dts, max(rcode) as rcode" +
                                        "\r\nFROM\r\n(" +
                                            "\r\n\tSELECT g.idgr, g.sortnum, g.namegr, sum({10} * znak) as real_val, gr.dt, gr.ind, {8} as dts, max(gr.rcode) as rcode" +
                                            "\r\n\tFROM {11} gr, gr_descr g, gr_sostav s" +
                                            "\r\n\tWHERE g.idgr in ({1}) AND g.idgr = s.idgr AND s.idfiders = gr.idfiders AND s.idfiders in ({2}) AND s.dr = gr.dr AND dt >= {3} AND dt < {4}" +
                                            "\r\n\tGROUP BY g.idgr, g.sortnum, g.namegr, gr.idfiders, gr.dt, gr.ind, {9}" +
                                        "\r\n) r," +
                                        "\r\n(" +
                                            "\r\n\tSELECT v.*, m.idmonth" +
                                            "\r\n\tFROM v_zones v, t_seasonsmonth m" +
                                            "\r\n\tWHERE v.idsTree = {5} AND v.idseason = m.idseason" +
                                        "\r\n) z" +
                                        "\r\nWHERE r.ind >= z.startw AND r.ind <= z.endw AND z.idmonth = {6}" +
                                        "\r\nGROUP BY z.idzone, r.idgr, r.sortnum, z.namezone, z.color, r.dt, r.ind, r.namegr, r.dts" +
                                        "\r\nORDER BY r.sortnum, r.dt",
                                            MainVar.cDB_TYPE == "MS" ?
                                                    "cast(str(r.real_val, 15, 6) as float)" : "cast(round(r.real_val, 6) as float)"
                                                    , selGroupsVar, selGroupFiders, dts, dte, cbZonePotr.SelectedValue,
                                            MainVar.cDB_TYPE == "ORA" ? "extract(month from r.dt)" : MainVar.cDB_TYPE == "MS" ? "month(r.dt)" : "DATE_PART('MONTH', r.dt)", factor,
                                            GetColumnDt(), MainVar.DbDateToDbDateStr("dt"), MainFieldName, TableName
                                    );


                                    // A failed group zone query ends the refresh before any
                                    // columns are built. The guard is already open in this branch.
                                    if (!mx.ExecQry(ds, "tblZones", sqlPot)) { return; };

                                    // The zone percent base is loaded only in percent mode.
                                    // tblSumPlusZones is read only under the same condition, in
                                    // the group display loop.
                                    if (chbPercent.Checked)
                                    {
                                        // Zone percent base: only znak = 1 members, split into the
                                        // same zones so that each zone cell can be divided by its
                                        // own base.
                                        sqlPot =
                                                string.Format(
                                                "\r\nSELECT r.idgr, z.idzone, sum({0})/{7} as real_val, r.dt, r.dts" +
                                                "\r\nFROM\r\n(" +
                                                    "\r\n\tSELECT g.idgr, g.sortnum, g.namegr, sum({10}) as real_val, gr.dt, gr.ind, {8} as dts, max(gr.rcode) as rcode" +
                                                    "\r\n\tFROM {11} gr, gr_descr g, gr_sostav s" +
                                                    "\r\n\tWHERE g.idgr in ({1}) AND g.idgr = s.idgr AND s.idfiders = gr.idfiders AND s.idfiders in ({2}) AND s.dr = gr.dr" +
                                                    "\r\n          AND dt >= {3} AND dt < {4} AND znak = 1" +
                                                    "\r\n\tGROUP BY g.idgr, g.namegr, gr.idfiders, gr.dt, gr.ind, {9}" +
                                                "\r\n) r," +
                                                "\r\n(" +
                                                    "\r\n\tSELECT v.*, m.idmonth" +
                                                    "\r\n\tFROM v_zones v, t_seasonsmonth m" +
                                                    "\r\n\tWHERE v.idsTree = {5} AND v.idseason = m.idseason" +
                                                "\r\n) z" +
                                                "\r\nWHERE r.ind >= z.startw AND r.ind <= z.endw AND z.idmonth = {6}" +
                                                "\r\nGROUP BY z.idzone, r.idgr, z.namezone, z.color, r.dt, r.ind, r.namegr, r.dts, r.sortnum" +
                                                "\r\nORDER BY r.sortnum, r.dt",
                                    MainVar.cDB_TYPE == "MS" ?
                                                    "cast(str(r.real_val, 15, 6) as float)" :
                                                    "cast(round(cast(r.real_val as numeric), 6) as float)"
                                    , selGroupsVar, selGroupFiders, dts, dte, cbZonePotr.SelectedValue,
                                    MainVar.cDB_TYPE == "ORA" ? "extract(month from r.dt)" : MainVar.cDB_TYPE == "MS" ? "month(r.dt)" : "DATE_PART('MONTH', r.dt)", factor,
                                    GetColumnDt(), MainVar.DbDateToDbDateStr("dt"),
                                    MainFieldName, TableName);


                                        if (!mx.ExecQry(ds, "tblSumPlusZones", sqlPot))
                                        {
                                            return;
                                        }
                                    }
                            }


                        }
                        #endregion
                        #region установка отображения колонок таблицы для вывода

                        // Column layout follows the same mode split as the queries above.
                        if (!isGroupSelected())
                        {
                            // Node mode means every selection type except FIDER and LINK.
                            if (viewF.selNodeType != "FIDER" && viewF.selNodeType != "LINK")
                            {
                                // The node view starts with a "+" button column. The cell click
                                // handler attached below reacts to it.
                                gridPotr.RowHeadersVisible = false;
                                // Column 0 in node mode. UseColumnTextForButtonValue makes every
                                // row's button show the column Text.
                                KryptonDataGridViewButtonColumn plusButtonColumn = new KryptonDataGridViewButtonColumn();
                                plusButtonColumn.HeaderText = "";
                                plusButtonColumn.Name = "plusCol";
                                plusButtonColumn.Text = "+";
                                plusButtonColumn.UseColumnTextForButtonValue = true;
                                gridPotr.Columns.Add(plusButtonColumn);
                                // Column 1 holds the parent name and column 2 the leaf name.
                                // Summary rows put the parent text in column 1 and leave column 2
                                // empty.
                                gridPotr.Columns.Add("parentname", ARM.Properties.CommonResource.lblName);
                                gridPotr.Columns.Add("namefider", ARM.Properties.CommonResource.lblGroupName);
                                #region направления каналов
                                switch (cbTypeGr.SelectedIndex)
                                {
                                    case 0:

                                        // Plain layout channel caption.
                                        gridPotr.Columns.Add("drs", ARM.Properties.CommonResource.arm_cChannel);
                                        // drs2 is hidden and holds the raw channel code. The
                                        // visible drs column holds its display text.
                                        gridPotr.Columns.Add("drs2", "drs2");
                                        gridPotr.Columns["drs2"].Visible = false;
                                        break;

                                    // Arch layout. Channels are shown as active or reactive, and
                                    // the caption says so.
                                    case 1://archive
                                        gridPotr.Columns.Add("drs", ARM.Properties.CommonResource.rbAct + "/" + ARM.Properties.CommonResource.rbReAct);
                                        gridPotr.Columns.Add("drs2", "drs2");
                                        gridPotr.Columns["drs2"].Visible = false;
                                        break;
                                }
                                #endregion


                                // Attached on every refresh in node mode. CellClick adds the same
                                // handler again each time this line runs.
                                gridPotr.CellClick += gridPotr_CellContentClick;
                            }
                            else
                            {
                                // Meter mode keeps row headers, while node mode hides them and
                                // uses the plus column instead.
                                gridPotr.RowHeadersVisible = true;
                                // fiderpath is column 0 even when hidden. The positional row add
                                // below and the total-row label position both depend on that.
                                gridPotr.Columns.Add("fiderpath", ARM.Properties.CommonResource.cPath);
                                // Visibility follows the ShowFiderPath setting. The column itself
                                // is always created.
                                gridPotr.Columns["fiderpath"].Visible = Config.Instance.ShowFiderPath;
                                // namefider is column 1, where the total label goes when the path
                                // column is hidden.
                                gridPotr.Columns.Add("namefider", ARM.Properties.CommonResource.cPoint);
                                // Detached so that repeated refreshes in meter mode do not leave a
                                // handler attached from node mode.
                                gridPotr.CellClick -= gridPotr_CellContentClick;
                                #region направления каналов
                                // drs shows the direction text and drs2 the raw channel code, in
                                // that order for the positional row adds.
                                gridPotr.Columns.Add("drs", ARM.Properties.CommonResource.arm_cChannel);
                                gridPotr.Columns.Add("drs2", "drs2");
                                gridPotr.Columns["drs2"].Visible = false;
                                #endregion
                            }
                        }
                        else
                        {
                            // Group mode has only namegroup, dts, real_val and zone columns. The
                            // group row add fills the first three by position.
                            gridPotr.Columns.Add("namegroup", ARM.Properties.CommonResource.cGroup);
                            gridPotr.Columns["namegroup"].Width = 150;

                        }
                        // dts follows the name and channel columns in every mode.
                        gridPotr.Columns.Add("dts", ARM.Properties.CommonResource.cDate);
                        string colCaption = "";
                        // Types 0 to 4, 7 and 8 all get the consumption caption. Any other eType
                        // leaves the value column without a header.
                        switch (eType)
                        {
                            case 0:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            case 1:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            case 2:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            case 3:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            case 4:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            case 7:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            case 8:
                                colCaption = ARM.Properties.CommonResource.tabConsumption;
                                break;
                            default:
                                colCaption = string.Empty;
                                break;
                        }
                        // real_val is the main value column. Totals, forecast differences and
                        // colour codes all address it by this name.
                        gridPotr.Columns.Add("real_val", colCaption);
                        gridPotr.Columns["real_val"].Width = 100;
                        // The column Tag carries the number of decimals used when formatting
                        // values.
                        gridPotr.Columns["real_val"].Tag = Config.Instance.PrecisionGR;
                        gridPotr.Columns["real_val"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                        // Autoread columns come right after real_val, before the zone and forecast
                        // columns.
                        if (bShowAutoread)
                        {
                            gridPotr.Columns.Add("val_autoread", colCaption + " " + ARM.Properties.CommonResource.lblConsumptionAutoread);
                            gridPotr.Columns["val_autoread"].Width = 100;
                            gridPotr.Columns["val_autoread"].Tag = Config.Instance.PrecisionGR;
                            gridPotr.Columns["val_autoread"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            // Autoread and difference columns are shown only for meter selections,
                            // though they are filled for nodes too.
                            gridPotr.Columns["val_autoread"].Visible = viewF.selNodeType == "FIDER";

                            // rbTypeP chooses the percent caption and, in meter mode, the percent
                            // difference. Otherwise the difference shown there is absolute.
                            if (rbTypeP.Checked)
                            {
                                gridPotr.Columns.Add("val_dif", ARM.Properties.CommonResource.lblConsumptionDif);
                            }
                            else
                            {
                                gridPotr.Columns.Add("val_dif", ARM.Properties.CommonResource.lblConsumptionDifkvt);
                            }
                            gridPotr.Columns["val_dif"].Width = 100;
                            // The difference column is rounded to 2 decimals through its Tag.
                            gridPotr.Columns["val_dif"].Tag = 2;
                            gridPotr.Columns["val_dif"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            // Hidden for links as well as nodes, because only selNodeType FIDER
                            // shows it.
                            gridPotr.Columns["val_dif"].Visible = viewF.selNodeType == "FIDER";
                        }


                        // Zone ids in the order they first appear in tblZones. The meter and node
                        // zone queries order by idzone, so the columns then run in id order.
                        List<int> zoneIds = new List<int>();
                        // zonesL is rebuilt with every zone row of this refresh.
                        zonesL.Clear();

                        // ставим заголовки тарфиных зон
                        if (cbZonePotr.SelectedIndex > 0)
                        {
                            // Every zone row is kept in zonesL, but a column is created only once
                            // per zone id, even though tblZones repeats ids per meter, channel and
                            // date.
                            foreach (DataRow r in ds.Tables["tblZones"].Rows)
                            {
                                zonesL.Add(r);
                                // Column names are idzone strings, so an existing column of that
                                // name means the zone is already set up.
                                if (gridPotr.Columns[r["idzone"].ToString()] != null) continue;

                                gridPotr.Columns.Add(r["idzone"].ToString(), r["namezone"].ToString());
                                // The zone colour is stored as a packed ARGB integer in the color
                                // field.
                                gridPotr.Columns[r["idzone"].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(Convert.ToInt32(r["color"]));
                                gridPotr.Columns[r["idzone"].ToString()].Width = 100;
                                gridPotr.Columns[r["idzone"].ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                gridPotr.Columns[r["idzone"].ToString()].Tag = Config.Instance.PrecisionGR;
                                // zoneIds gets one entry per created column, and every cell loop
                                // below walks this list.
                                zoneIds.Add(Convert.ToInt32(r["idzone"]));
                            }
                        }//if (cbZonePotr.SelectedIndex > 0) 

                        // ставим прогноз
                        if (bShowForecast)
                        {
                            // Forecast columns come after the zone columns.
                            gridPotr.Columns.Add("pr_val", ARM.Properties.CommonResource.cForecast);
                            gridPotr.Columns["pr_val"].Width = 100;
                            gridPotr.Columns["pr_val"].Tag = Config.Instance.PrecisionGR;
                            gridPotr.Columns["pr_val"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                            if (bShowForecastDif)
                            {
                                // pr_dif holds the absolute gap between actual and forecast.
                                gridPotr.Columns.Add("pr_dif", ARM.Properties.CommonResource.cDiff);
                                gridPotr.Columns["pr_dif"].Width = 100;
                                gridPotr.Columns["pr_dif"].Tag = Config.Instance.PrecisionGR;
                                gridPotr.Columns["pr_dif"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                                // pr_dif_p holds the percent gap, shown with two decimals through
                                // its format.
                                gridPotr.Columns.Add("pr_dif_p", ARM.Properties.CommonResource.lblConsumptionDif);
                                gridPotr.Columns["pr_dif_p"].Width = 100;
                                gridPotr.Columns["pr_dif_p"].DefaultCellStyle.Format = "0.00";
                                gridPotr.Columns["pr_dif_p"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            }

                        }

                        #endregion
                        #region Настройка колонки "№"
                        string factorySN = "";
                        string firSerial = "";
                        string firPath = "";
                        // firstColSN switches the identifier suffix on meter names, and idFirSN
                        // chooses which identifier is shown.
                        bool firstColSN = Config.Instance.ShowColSN;
                        int idFirSN = Config.Instance.SelectColSN;

                        // -1 means the serial column choice was never set. It is derived from the
                        // billing-serial flag: 1 when billing serials are shown, 0 otherwise.
                        if (idFirSN == -1)
                        {
                            // The identifier column is switched on if billing serials were shown.
                            // The choice is written back to Config, so later refreshes skip this
                            // step.
                            Config.Instance.ShowColSN = Config.Instance.ShowColSN || Config.Instance.ShowBillSer;
                            Config.Instance.SelectColSN = idFirSN = Config.Instance.ShowBillSer ? 1 : 0;
                        }
                        #endregion
                        #region Отображение таблицы
                        if (!isGroupSelected())//не группы
                        {
                            if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")//отображение выбравнных фидеров
                            {
                                // One grid row per tblResult row, in query order.
                                foreach (DataRow row in ds.Tables["tblResult"].Rows)
                                {

                                    // dts is turned into text and parsed back. Both steps use the
                                    // current culture, so they agree.
                                    DateTime dt = DateTime.Parse(row["dts"].ToString());
                                    // The row date shown in meter mode uses MainVar.cDT, not
                                    // dtsFormat.
                                    string sdt = dt.ToString(MainVar.cDT);
                                    // dd is the row date in the form used by the MAINSOURCE
                                    // lookups below.
                                    string dd = MainVar.DateToDateFormat(dt);
                                    factorySN = "";
                                    if (firstColSN)
                                    {
                                        // 0 is the meter serial, 1 the billing serial and 2 the
                                        // EIC code. Any other value shows "-".
                                        switch (idFirSN)
                                        {
                                            case 0:
                                                factorySN = GetSchetSerial(Convert.ToInt32(row["idfiders"]));
                                                // An empty lookup is shown as "-" in each branch, so
                                                // the brackets are never empty.
                                                factorySN = factorySN == "" ? "-" : factorySN;
                                                break;
                                            case 1:
                                                factorySN = GetSchetSerialBilling(Convert.ToInt32(row["idfiders"]));
                                                factorySN = factorySN == "" ? "-" : factorySN;
                                                break;
                                            case 2:
                                                factorySN = GetEIC(Convert.ToInt32(row["idfiders"]));
                                                factorySN = factorySN == "" ? "-" : factorySN;
                                                break;
                                            default:
                                                factorySN = "-";
                                                break;
                                        }
                                        // For example, a meter named A with serial 123 shows as "A
                                        // (123)".
                                        firSerial = string.Format("{0} ({1})", row["namefider"], factorySN);
                                    }
                                    else
                                    {
                                        firSerial = string.Format("{0}", row["namefider"]);
                                    }
                                    // The path column gets text only when paths are shown. A
                                    // stored path below can still replace it.
                                    firPath = (Config.Instance.ShowFiderPath) ? row["fiderpath"].ToString() : "";
                                    // Meters in histFiders take their stored path instead of the
                                    // path from the query.
                                    if (histFiders.ContainsKey(int.Parse(row["idfiders"].ToString())))
                                    {
                                        firPath = histFiders[int.Parse(row["idfiders"].ToString())];
                                    }
                                    string dirstr = "";
                                    // Direction text from the drs channel. The next block may
                                    // append a source label to it.
                                    dirstr = MainVar.DirectionToStr(Convert.ToInt32(row["drs"]), (int)viewF.EType, isCheckSource, " ");
                                    // Any failure in the source lookup leaves dirstr as the plain
                                    // direction text.
                                    try
                                    {
                                        // The main-source label is looked up only for channels 1
                                        // to 4, using the latest MAINSOURCE value dated on or
                                        // before the row date.
                                        if (Convert.ToInt32(row["drs"]) == 1 || Convert.ToInt32(row["drs"]) == 2 || Convert.ToInt32(row["drs"]) == 3 || Convert.ToInt32(row["drs"]) == 4)
                                        {

                                            // Takes the latest MAINSOURCE value of the meter's
                                            // tree node dated on or before the row date. idfiders
                                            // and dd are pasted into the SQL.
                                            string ms = mx.GetStringNE(@"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})", new object[] { row["idfiders"].ToString(), dd });
                                            int res = 0;
                                            // A non-numeric or empty MAINSOURCE value leaves res
                                            // at 0, and then no source label is appended.
                                            try { res = int.Parse(ms); }
                                            catch (Exception) { }
                                            if (res != 0)
                                            {
                                                string g = "";
                                                // Reads the display name of the same MAINSOURCE
                                                // value from sp_list under TYPESOURCE.
                                                g = mx.GetStringNE(@"select name_param from sp_list 
    where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))", new object[] { row["idfiders"].ToString(), dd });
                                                // For example, direction text D with source name S
                                                // becomes "D (S) " followed by the rbRegular text.
                                                // An empty name leaves dirstr unchanged.
                                                dirstr = (g == "") ? dirstr : dirstr + " (" + g + ") " + ARM.Properties.CommonResource.rbRegular;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // The values fill columns by position: fiderpath, namefider,
                                    // drs, drs2, dts, real_val. The column order above must match.
                                    int rowIndex = gridPotr.Rows.Add(new object[] {
                            firPath,
                            firSerial,
                            string.Format("{0}", dirstr),
                            row["drs"].ToString(),
                            sdt,
                            row["real_val"].ToString()

                        });


                                    if (bShowAutoread)
                                    {
                                        // The raw autoread value is copied even when real_val is
                                        // empty. The difference below needs both values.
                                        gridPotr.Rows[rowIndex].Cells["val_autoread"].Value = row["val_autoread"];

                                        // Both values must be present before a difference is
                                        // computed. Otherwise val_dif stays empty.
                                        if (row["real_val"].ToString() != "" && row["val_autoread"].ToString() != "")
                                        {
                                            if (rbTypeP.Checked)
                                            {
                                                // Percent difference. Real 90 against autoread 100
                                                // gives 10. A zero autoread gives 100 when there is
                                                // consumption and 0 when there is none.
                                                if (double.Parse(row["val_autoread"].ToString()) == 0)
                                                {
                                                    if (double.Parse(row["real_val"].ToString()) != 0)
                                                        gridPotr.Rows[rowIndex].Cells["val_dif"].Value = 100;
                                                    else
                                                        gridPotr.Rows[rowIndex].Cells["val_dif"].Value = 0;
                                                }
                                                else
                                                    gridPotr.Rows[rowIndex].Cells["val_dif"].Value =
                                                    100 - (double.Parse(row["real_val"].ToString()) /
                                                                                                  double.Parse(row["val_autoread"].ToString()) * 100);
                                            }
                                            else
                                            {
                                                // Absolute difference mode. Real 90 against autoread
                                                // 100 gives -10.
                                                gridPotr.Rows[rowIndex].Cells["val_dif"].Value = double.Parse(row["real_val"].ToString()) - double.Parse(row["val_autoread"].ToString());
                                            }
                                        }
                                    }

                                    // Colour by data quality code. Color.Empty means no special
                                    // code, and the cell keeps its existing background.
                                    Color curr_color = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(row["rcode"]));
                                    if (curr_color == Color.Empty)
                                    {
                                        curr_color = gridPotr.Rows[rowIndex].Cells["real_val"].Style.BackColor;
                                    }

                                    gridPotr.Rows[rowIndex].Cells["real_val"].Style.BackColor = curr_color;
                                    // With source checking, channels above 4 are compared with the
                                    // base channel dr%100 of the same meter and date.
                                    if (isCheckSource && selSource.Contains(-1) && int.Parse(row["dr"].ToString()) > 4)
                                    {
                                        // Both start at 0, so a failure while reading them keeps
                                        // whatever was read before the failure.
                                        double curVal = 0, PastDayVal = 0;
                                        try
                                        {
                                            curVal = double.Parse(row["real_val"].ToString());
                                            // The base is the sum of real_val over rows of the
                                            // same meter and date whose dr equals this row's
                                            // dr%100. For dr 10201 that is channel 1.
                                            PastDayVal = ds.Tables["tblResult"].Rows.Cast<DataRow>().Where(r => row["idfiders"].ToString() == r["idfiders"].ToString() && int.Parse(r["dr"].ToString()) == int.Parse(row["dr"].ToString()) % 100 && DateTime.Parse(r["dts"].ToString()) == DateTime.Parse(row["dts"].ToString())).Sum(r => Convert.ToDouble(r["real_val"]));
                                        }
                                        catch (Exception) { }

                                        if (PastDayVal > 0)
                                        {
                                            // Share missing from the base. Current 80 against base
                                            // 100 gives 20. The row is marked if this is above
                                            // procAllDr or below 0, meaning the current value
                                            // exceeds the base.
                                            double Percent = 100 - (curVal / PastDayVal) * 100;
                                            // For example, with procAllDr 10, current 85 against
                                            // base 100 gives 15 and the row is marked.
                                            if (Percent > procAllDr || Percent < 0)
                                            {
                                                curr_color = Color.MistyRose;
                                                gridPotr.Rows[rowIndex].DefaultCellStyle.BackColor = curr_color;
                                            }
                                        }
                                        else if (curVal != 0)
                                        {
                                            // A base of zero or below with a nonzero current value
                                            // is marked as well.
                                            curr_color = Color.MistyRose;
                                            gridPotr.Rows[rowIndex].DefaultCellStyle.BackColor = curr_color;
                                        }


                                    }

                                    // ставим value в колонки тарфиных зон
                                    #region Время в разрезе тарифных зон

                                    foreach (int idZone in zoneIds)
                                    {
                                        string filterZone;

                                        // With dates shown, the zone lookup also matches the row
                                        // date. Otherwise one zone row per meter and channel is
                                        // expected.
                                        if (cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1)
                                        {
                                            // The date is matched as the ToShortDateString text of
                                            // the parsed dts.
                                            filterZone = string.Format("idfiders = {0} and drs = '{1}' and idzone = {2} and dts = '{3}'",
                                                                    row["idfiders"], row["drs"], idZone, DateTime.Parse(row["dts"].ToString()).ToShortDateString());
                                        }
                                        else
                                        {
                                            filterZone = string.Format("idfiders = {0} and drs = '{1}' and idzone = {2}",
                                                                    row["idfiders"], row["drs"], idZone);
                                        }
                                        // DataTable.Select returns the matching zone rows. drs is
                                        // compared as a quoted value.
                                        DataRow[] zone = ds.Tables["tblZones"].Select(filterZone);
                                        // The last grid row is the row just added at rowIndex.
                                        // Only the first matching zone row is taken.
                                        if (zone.Length != 0 && zone[0]["real_val"] != DBNull.Value)
                                            gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = Convert.ToDouble(zone[0]["real_val"]);
                                        else
                                            gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = null;
                                    }

                                    if (bShowForecast)
                                    {
                                        // pr_val is copied as returned and may be DBNull.
                                        gridPotr.Rows[rowIndex].Cells["pr_val"].Value = row["pr_val"];

                                        // Forecast cells get a fixed colour so that they stand
                                        // apart from measured values.
                                        Color curr_color_pr = Color.Linen;
                                        gridPotr.Rows[rowIndex].Cells["pr_val"].Style.BackColor = curr_color_pr;
                                    }

                                    #endregion //Время в разрезе тарифных зон

                                }
                            }
                            else// отображение по направлению фидеров
                            {
                                // prevParent tracks the parent whose summary rows were written
                                // last.
                                ViewTreeNode prevParent = null;
                                // r_index is the index of the row added last and is used to
                                // address its cells.
                                int r_index = 0;
                                // These are object variables because Compute results and ToString
                                // results are stored in them in turn.
                                object temp_val = DBNull.Value;
                                object temp_autor_sum_val = DBNull.Value;
                                object temp_sum = DBNull.Value;

                                // направления сетей - списой выборки по направлениям приема-отдачи
                                List<int> curr_drs = clcDr.GetChannelsList;
                                // The channel list comes from strDr under source checking and from
                                // strDrAR in archive mode. The last applicable assignment wins.
                                if (isCheckSource)
                                {
                                    // Under source checking the channel list is parsed from strDr,
                                    // so strDr must hold integers only.
                                    curr_drs = strDr.Split(',').Select(x => int.Parse(x)).ToList();
                                }
                                if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                {
                                    // The arch layout takes strDrAR, which wins over the strDr
                                    // list when both conditions hold.
                                    curr_drs = strDrAR.Split(',').Select(x => int.Parse(x)).ToList();
                                }

                                // Each leaf may first write parent summary rows and then writes
                                // one detail row per channel.
                                foreach (ViewTreeNode node in selectedLeafs)
                                {

                                    #region строка в разрезе групп (узлы сети)
                                    // A khaki summary row per channel is written each time the
                                    // parent changes. This relies on leaves of one parent being
                                    // next to each other in selectedLeafs.
                                    if (prevParent != node.Parent && viewF.currSelNodeDenom != "FIDER" && viewF.currSelNodeDenom != viewF.selNodeType)
                                    {
                                        // Each channel of curr_drs gets its own summary row.
                                        foreach (int _drs in curr_drs)
                                        {
                                            // Assigned inside the channel loop, so prevParent
                                            // already points at the new parent while its remaining
                                            // channel rows are written.
                                            prevParent = (ViewTreeNode)node.Parent;
                                            string strName_prevParent = prevParent.Text;

                                            string dt_ins_column = "";
                                            // Summary rows show "+" in plusCol like the detail
                                            // rows.
                                            string Link_indicator = "+";
                                            if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                            {
                                                // Channels of 10000 and above are coded. 10201 is
                                                // matched as drs 1 with dr100 102, while plain
                                                // channels are limited to dr 1 to 4.
                                                filter = _drs < 10000 ? string.Format("parentref = {0} AND drs = {1} and dr in (1,2,3,4)", prevParent.Name, _drs) : string.Format("parentref = {0} AND drs = {1} and dr100 = {2}", prevParent.Name, _drs % 100, _drs / 100);

                                            }
                                            else
                                            {
                                                // The plain layout sums the parent's rows by the raw
                                                // dr.
                                                filter = string.Format("parentref = {0} AND dr = {1}", prevParent.Name, _drs);
                                            }
                                            // The sum is computed with the configured precision.
                                            // An empty match yields no value, which the next check
                                            // handles.
                                            temp_val = MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "real_val", filter, Config.Instance.PrecisionGR);
                                
                                                // A missing sum is shown as 0 on the summary row.
                                                if ((temp_val == DBNull.Value) || (temp_val == null))
                                                {
                                                    temp_val = 0;
                                                }

                                            string dt_find = "";
                                            string dt_column = "";
                                            // Direction caption of the channel for the summary
                                            // row.
                                            dt_column = MainVar.DirectionToStr(_drs, (int)viewF.EType, isCheckSource, " ");
                                                if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                                {
                                                    // The first two characters of the direction text are
                                                    // replaced by the active or reactive label. This
                                                    // needs text of at least two characters.
                                                    dt_column = (_drs == 1 || _drs % 100 == 1) ? ARM.Properties.CommonResource.rbAct + dt_column.Substring(2) : ARM.Properties.CommonResource.rbReAct + dt_column.Substring(2);
                                                }
                                           
                                    
                                            // dt_find is empty, so the caption is the direction
                                            // text alone.
                                            dt_ins_column = string.Format("{0}", dt_find + dt_column);

                                            // Values fill by position: plusCol, parentname,
                                            // namefider, drs, drs2, dts, real_val.
                                            r_index = gridPotr.Rows.Add(new object[] {
                                                Link_indicator,
                                                strName_prevParent,
                                                "",
                                                string.Format("{0}", dt_ins_column),
                                                _drs,
                                                "",
                                               temp_val.ToString()
                                            });

                                            // The summary row Tag holds the meter ids under the
                                            // parent.
                                            gridPotr.Rows[r_index].Tag = GetNodeFiders((ViewTreeNode)prevParent, viewF.nodeFiders, viewF.selNodeType);

                                            if (bShowAutoread)
                                            {
                                                // Under source checking the sum uses the raw dr,
                                                // otherwise the folded drs. Compute returns DBNull
                                                // when nothing matches, and its text is empty.
                                                temp_autor_sum_val =
                                                    isCheckSource ? ds.Tables["tblResult"].Compute("SUM(val_autoread)",
                                                    string.Format("parentref = {0} AND dr = {1}", prevParent.Name, _drs)).ToString() : ds.Tables["tblResult"].Compute("SUM(val_autoread)",
                                                    string.Format("parentref = {0} AND drs = {1}", prevParent.Name, _drs)).ToString();
                                                // If writing the cell fails, the cell shows "0"
                                                // instead.
                                                try
                                                {
                                                    gridPotr.Rows[r_index].Cells["val_autoread"].Value = temp_autor_sum_val.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    gridPotr.Rows[r_index].Cells["val_autoread"].Value = "0";
                                                }

                                                // The summary row uses the same percent rule as the
                                                // meter rows: a zero autoread gives 100 or 0.
                                                if (temp_val.ToString() != "" && temp_autor_sum_val.ToString() != "")
                                                {
                                                    // An empty autoread sum was filtered out by the
                                                    // check above, which matters because double.Parse
                                                    // throws on an empty string.
                                                    if (double.Parse(temp_autor_sum_val.ToString()) == 0)
                                                    {
                                                        if (double.Parse(temp_val.ToString()) != 0)
                                                            temp_sum = 100;
                                                        else
                                                            temp_sum = 0;
                                                    }
                                                    else
                                                        temp_sum = 100 - (double.Parse(temp_val.ToString()) /
                                                                                                      double.Parse(temp_autor_sum_val.ToString()) * 100);
                                                    gridPotr.Rows[r_index].Cells["val_dif"].Value = double.Parse(temp_sum.ToString());
                                                }
                                            }

                                            #region Время в разрезе тарифных зон

                                            // Zone cells of the summary row, one per zone column.
                                            foreach (int idZone in zoneIds)
                                            {
                                                // dt_find is set to an empty string above and not
                                                // changed. This branch therefore runs for each zone,
                                                // and continue skips the filter code after it.
                                                if (dt_find == "")
                                                {
                                                    try
                                                    {
                                                        // Summary zone cells sum every child of the parent
                                                        // through parentref. The raw dr1 is used under
                                                        // source checking and the folded drs otherwise.
                                                        string temp_zone_sum = isCheckSource ? ds.Tables["tblZones"].Compute("SUM(real_val)",
                                                            string.Format("parentref = {0} AND dr1 = {1} and idzone = {2}", prevParent.Name, _drs, idZone)).ToString() : ds.Tables["tblZones"].Compute("SUM(real_val)",
                                                            string.Format("parentref = {0} AND drs = {1} and idzone = {2}", prevParent.Name, _drs, idZone)).ToString();
                                                        // The last grid row is the summary row just added.
                                                        gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value =
                                                            temp_zone_sum.ToString();
                                                        continue;
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // A failed Compute leaves the zone cell empty. The
                                                        // dr1 filter is used only under source checking.
                                                        gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = null;
                                                        continue;
                                                    }
                                                }

                                                // These filters match idnode to the parent, with dr
                                                // under source checking and drs otherwise. The
                                                // branches differ only by a trailing space.
                                                string filterZone;
                                                if (!(cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1) && dt_column != "")
                                                {
                                                    if (isCheckSource)
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and dr = '{1}' and idzone = {2} ",
                                                        prevParent.Name, _drs, idZone);
                                                    }
                                                    else
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and drs = '{1}' and idzone = {2} ",
                                                        prevParent.Name, _drs, idZone);
                                                    }
                                                }
                                                else if ((cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1) && dt_column != "")
                                                {
                                                    if (isCheckSource)
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and dr = '{1}' and idzone = {2} ",
                                                        prevParent.Name, _drs, idZone);
                                                    }
                                                    else
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and drs = '{1}' and idzone = {2} ",
                                                        prevParent.Name, _drs, idZone);
                                                    }
                                                }
                                                else
                                                {
                                                    if (isCheckSource)
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and dr = '{1}' and idzone = {2}",
                                                        prevParent.Name, _drs, idZone);
                                                    }
                                                    else
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and drs = '{1}' and idzone = {2}",
                                                        prevParent.Name, _drs, idZone);
                                                    }
                                                }

                                                // A zone cell is filled only for a positive sum on a
                                                // row that has a value, so zero or netted-negative
                                                // zones show blank.
                                                double valZone = Convert.ToDouble(ds.Tables["tblZones"].Compute("SUM(real_val)", filterZone).ToString());
                                                if (valZone > 0 && gridPotr["real_val", r_index].Value != DBNull.Value)
                                                    gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = valZone;
                                                else
                                                    gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = null;
                                            }

                                            // Forecast sum for the parent and channel.
                                            // temp_autor_sum_val is reused to hold it.
                                            if (bShowForecast)
                                            {
                                                temp_autor_sum_val = isCheckSource ? ds.Tables["tblResult"].Compute("SUM(pr_val)", string.Format("parentref = {0} AND dr = {1}", prevParent.Name, _drs)).ToString() : ds.Tables["tblResult"].Compute("SUM(pr_val)",
                                                    string.Format("parentref = {0} AND drs = {1}", prevParent.Name, _drs)).ToString();
                                                try
                                                {
                                                    gridPotr.Rows[r_index].Cells["pr_val"].Value = temp_autor_sum_val.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    gridPotr.Rows[r_index].Cells["pr_val"].Value = "0";
                                                }
                                            }

                                            #endregion

                                            // Khaki marks the whole summary row and is set after
                                            // all its cells are filled.
                                            gridPotr.Rows[r_index].DefaultCellStyle.BackColor = Color.Khaki;
                                        }
                                    }
                                    #endregion

                                    #region строка - Конкретика по группам

                                    // Detail rows come after the parent summary, one per channel
                                    // for each leaf.
                                    if (gridPotr != null)
                                    {
                                        // Detail rows, one per channel for the current leaf.
                                        foreach (int _drs in curr_drs)
                                        {
                                            if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                            {
                                                // Coded channels of 10000 and above split into drs =
                                                // code%100 and dr100 = code/100. Channel 10202 sums
                                                // drs 2 with dr100 102.
                                                temp_val = _drs < 10000 ? ds.Tables["tblResult"].Compute("SUM(real_val)",
                                                string.Format("idnode = {0} AND drs = {1} and dr in (1,2,3,4)", node.Name, _drs)) :
                                                ds.Tables["tblResult"].Compute("SUM(real_val)",
                                                string.Format("idnode = {0} AND drs = {1} and dr100 = {2}", node.Name, _drs % 100, _drs / 100));
                                            }
                                            else
                                            {
                                                // The plain layout sums the leaf's rows with that
                                                // exact dr.
                                                temp_val = ds.Tables["tblResult"].Compute("SUM(real_val)",
                                                     string.Format("idnode = {0} AND dr = {1}", node.Name, _drs));

                                            }
                                                // Leaves without data still get rows, with 0
                                                // consumption.
                                                if ((temp_val == DBNull.Value) || (temp_val == null)) temp_val = 0;



                                            // An empty row is added and then filled by column name
                                            // instead of by position.
                                            r_index = gridPotr.Rows.Add();

                                                gridPotr["plusCol", r_index].Value = "+";

                                                // The row Tag holds the leaf's meter ids. The node
                                                // must be a key of nodeFiders.
                                                gridPotr.Rows[r_index].Tag = viewF.nodeFiders[node];
                                            gridPotr["namefider", r_index].Value = node.Text;
                                            // A leaf without a parent shows its own text in the
                                            // parent column.
                                            gridPotr["parentname", r_index].Value = node.Parent != null ? node.Parent.Text : node.Text;

                                            // drs2 keeps the raw channel code as text.
                                            gridPotr["drs2", r_index].Value = _drs.ToString();
                                            string rbName = "";
                                            rbName = MainVar.DirectionToStr(_drs, (int)viewF.EType, isCheckSource, " ");
                                            if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                            {
                                                // The first two characters of the direction text are
                                                // replaced with the active or reactive label, as on
                                                // summary rows.
                                                rbName = (_drs == 1 || _drs % 100 == 1) ? ARM.Properties.CommonResource.rbAct + rbName.Substring(2) : ARM.Properties.CommonResource.rbReAct + rbName.Substring(2);
                                            }
                                            
                                            gridPotr["drs", r_index].Value = string.Format("{0}", rbName);


                                            // Stays empty when the leaf has no result rows. The
                                            // empty value then blanks the autoread, zone and
                                            // forecast cells below.
                                            string temp_date = "";
                                            try
                                            {
                                                // The earliest date of the leaf is shown. With no
                                                // rows Parse throws, temp_date stays empty, and
                                                // autoread, zone and forecast cells are blanked
                                                // below.
                                                DateTime mindt = DateTime.Parse((ds.Tables["tblResult"].Compute("MIN(dts)", string.Format("idnode = {0}", node.Name)).ToString()));
                                                // The month period always shows month and year, even
                                                // with cbUseDt checked.
                                                if (cbPeriodPotr.SelectedIndex == 1)
                                                {
                                                    temp_date = mindt.ToString("MM.yyyy");
                                                }
                                                else
                                                {
                                                    temp_date = mindt.ToString(dtsFormat);
                                                }
                                            }
                                            catch (Exception)
                                            {

                                            }

                                            gridPotr["dts", r_index].Value = temp_date;

                                            // temp_val is 0 or a sum here, never DBNull or null,
                                            // so the parse gets a number.
                                            gridPotr["real_val", r_index].Value = double.Parse(temp_val.ToString());


                                            if (bShowAutoread)
                                            {
                                                // A leaf with no result rows gets an empty autoread
                                                // value without running Compute.
                                                temp_autor_sum_val =
                                                    temp_date == "" ? "" : isCheckSource ?
                                                    ds.Tables["tblResult"].Compute("SUM(val_autoread)",
                                                    string.Format("idnode = {0} AND dr = {1}", node.Name,
                                                    _drs)).ToString() : ds.Tables["tblResult"].Compute(
                                                    "SUM(val_autoread)",
                                                    string.Format("idnode = {0} AND drs = {1}", node.Name,
                                                    _drs)).ToString();
                                                gridPotr.Rows[r_index].Cells["val_autoread"].Value = temp_autor_sum_val.ToString();
                                                if (temp_date != "")
                                                {
                                                    if (temp_val.ToString() != "" && temp_autor_sum_val.ToString() != "")
                                                    {
                                                        // Node rows always use the percent rule, whatever
                                                        // rbTypeP says. For example, 90 against autoread 100
                                                        // gives 10.
                                                        if (double.Parse(temp_autor_sum_val.ToString()) == 0)
                                                        {
                                                            if (double.Parse(temp_val.ToString()) != 0)
                                                                temp_sum = 100;
                                                            else
                                                                temp_sum = 0;
                                                        }
                                                        else
                                                            temp_sum = 100 - (double.Parse(temp_val.ToString()) /
                                                                                                          double.Parse(temp_autor_sum_val.ToString()) * 100);
                                                        gridPotr.Rows[r_index].Cells["val_dif"].Value = double.Parse(temp_sum.ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    // A leaf without data gets an empty difference cell.
                                                    gridPotr.Rows[r_index].Cells["val_dif"].Value = null;
                                                }
                                            }

                                            Color curr_color;
                                            try
                                            {
                                                // MIN(rcode) across the leaf's rows picks the
                                                // colour. A missing or non-numeric result falls back
                                                // to the default background.
                                                curr_color = isCheckSource ?
                                                    MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(ds.Tables["tblResult"].Compute("MIN(rcode)", string.Format("idnode = {0} AND dr = {1}", node.Name, _drs)).ToString()))
                                                    : MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(ds.Tables["tblResult"].Compute("MIN(rcode)", string.Format("idnode = {0} AND drs = {1}", node.Name, _drs)).ToString()));
                                            }
                                            catch (Exception)
                                            {
                                                curr_color = Color.Empty;
                                            }
                                            if (curr_color == Color.Empty)
                                            {
                                                curr_color = gridPotr.Rows[r_index].Cells["real_val"].Style.BackColor;
                                            }

                                            gridPotr.Rows[r_index].Cells["real_val"].Style.BackColor = curr_color;
                                            // ставим value в колонки тарфиных зон

                                            #region Время в разрезе тарифных зон

                                            foreach (int idZone in zoneIds)
                                            {
                                                // Without data for the leaf, its zone cells are left
                                                // empty.
                                                if (temp_date == "")
                                                {
                                                    gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = null;
                                                    continue;
                                                }
                                                string filterZone;
                                                // Both branches build the same filter apart from a
                                                // trailing space. dr1 is used under source checking
                                                // and drs otherwise.
                                                if (!(cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1))
                                                {
                                                    if (isCheckSource)
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and dr1 = {1} and idzone = {2} ",
                                                        node.Name, _drs, idZone);
                                                    }
                                                    else
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and drs = {1} and idzone = {2} ",
                                                        node.Name, _drs, idZone);
                                                    }
                                                }
                                                else
                                                {
                                                    if (isCheckSource)
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and dr1 = {1} and idzone = {2}",
                                                        node.Name, _drs, idZone);
                                                    }
                                                    else
                                                    {
                                                        filterZone = string.Format(
                                                        "idnode = {0} and drs = {1} and idzone = {2}",
                                                        node.Name, _drs, idZone);
                                                    }
                                                }

                                                string temp_valZone = ds.Tables["tblZones"].Compute("SUM(real_val)",
                                                    filterZone).ToString();
                                                double checkZone = 0.0;
                                                try
                                                {
                                                    checkZone = Convert.ToDouble(temp_valZone);
                                                }
                                                catch (Exception)
                                                {

                                                }

                                                // Only positive zone sums are shown, matching the
                                                // summary row rule.
                                                if (checkZone > 0 &&
                                                    gridPotr["real_val", r_index].Value != DBNull.Value)
                                                    gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = checkZone;
                                                else
                                                    gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = null;
                                            }
                                            if (bShowForecast)
                                            {
                                                temp_autor_sum_val =
                                                     temp_date == "" ? "" : isCheckSource ? ds.Tables["tblResult"].Compute("SUM(pr_val)",
                                                     string.Format("idnode = {0} AND dr = {1}", node.Name, _drs)).ToString() : ds.Tables["tblResult"].Compute("SUM(pr_val)",
                                                     string.Format("idnode = {0} AND drs = {1}", node.Name, _drs)).ToString();
                                                // An empty string is written when the leaf has no
                                                // data.
                                                gridPotr.Rows[r_index].Cells["pr_val"].Value = temp_autor_sum_val.ToString();
                                                // The forecast colour comes from the quality code
                                                // reserved for forecast data.
                                                Color curr_color_pr = MainVar.Rcode2Color(MainVar.Rcode.PrognosisData);
                                                gridPotr.Rows[r_index].Cells["pr_val"].Style.BackColor = curr_color_pr;
                                            }
                                            #endregion



                                        }
                                    }
                                    #endregion

                                }
                            }
                        }
                        #region для групп приборов
                        else
                        {
                            // canDo is released again. In group mode it was already set before the
                            // queries.
                            canDo = true;
                            foreach (DataRow row in ds.Tables["tblResult"].Rows)
                            {
                                // dts is parsed back from its text form with the current culture.
                                DateTime dt = DateTime.Parse(row["dts"].ToString());
                                // Group rows use dtsFormat, so month and year periods show
                                // shortened dates.
                                string sdt = dt.ToString(dtsFormat);

                                object value;
                                // A DBNull value shows as an empty cell in both modes.
                                if (row["real_val"] == DBNull.Value) value = null;
                                else
                                    if (chbPercent.Checked)
                                        {
                                            // Group share in percent. A group at 50 with a
                                            // positive base of 200 shows "25.00 %". A zero or
                                            // missing base gives an empty cell.
                                            object zsum = ds.Tables["tblSumPlus"].Compute("SUM(sumplus)", string.Format("idgr = {0} AND dts = '{1}'", row["idgr"], Convert.ToDateTime(row["dts"]).ToString("dd.MM.yyyy")));
                                            // The base is matched on idgr and on the dd.MM.yyyy
                                            // text of the row date.
                                            if (zsum == DBNull.Value || Convert.ToDouble(zsum) == 0)
                                                value = null;
                                            else
                                                value = string.Format("{0} %", (Convert.ToDouble(row["real_val"]) / Convert.ToDouble(zsum) * 100).ToString("#0.00"));
                                        }
                                        else
                                            value = row["real_val"];

                                // Fills namegroup, dts and real_val by position. The zone columns
                                // are set after.
                                int r_index = gridPotr.Rows.Add(new object[] {
                        row["namegr"],
                        sdt,
                        value
                    });

                                // Colour from the group's rcode as returned by max(rcode) in the
                                // query.
                                Color curr_color = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(row["rcode"]));
                                if (curr_color == Color.Empty)
                                {
                                    curr_color = gridPotr.Rows[r_index].Cells["real_val"].Style.BackColor;
                                }

                                gridPotr.Rows[r_index].Cells["real_val"].Style.BackColor = curr_color;

                                // For zones the date is matched only when dates are shown.
                                // Otherwise the cell sums all dates of the group.
                                foreach (int idZone in zoneIds)
                                {
                                    string q;
                                    object v;

                                    if (!(cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1))
                                        q = string.Format("idgr = {0} and idzone = {1}", row["idgr"], idZone);
                                    else
                                        q = string.Format("idgr = {0} and idzone = {1} and dts = '{2}'",
                                                                row["idgr"], idZone, Convert.ToDateTime(row["dts"]).ToString("dd.MM.yyyy"));

                                    // Compute returns DBNull when the group has no rows in that
                                    // zone, and the cell is then empty.
                                    object zone = ds.Tables["tblZones"].Compute("Sum(real_val)", q);
                                    if (zone == DBNull.Value) v = null;
                                    else
                                        if (chbPercent.Checked)
                                        {
                                            // Zone percent divides by the positive-only base of
                                            // the same group, zone and date.
                                            object zsum = ds.Tables["tblSumPlusZones"].Compute("SUM(real_val)", q);
                                            // A missing or zero base gives an empty cell, as for
                                            // the group value.
                                            if (zsum == DBNull.Value || Convert.ToDouble(zsum) == 0)
                                                v = null;
                                            else
                                                v = string.Format("{0} %", (Convert.ToDouble(zone) / Convert.ToDouble(zsum) * 100).ToString("#0.00"));
                                        }
                                        else
                                        {
                                            v = Convert.ToDouble(zone);
                                        }
                                    gridPotr.Rows[gridPotr.Rows.Count - 1].Cells[idZone.ToString()].Value = v;
                                }
                            }

                        }
                        #endregion
                        #endregion

                            #region Итого

                            List<string> fiders = new List<string>();

                            if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
                            {
                                // Distinct meters, or distinct parents in node mode. Their count
                                // decides whether a total row adds anything.
                                fiders = ds.Tables["tblResult"].Rows.Cast<DataRow>().Select(r => r["idfiders"].ToString()).Distinct().ToList();
                            }
                            else
                            {
                                // Node mode counts distinct parent names instead of meter ids.
                                fiders = ds.Tables["tblResult"].Rows.Cast<DataRow>().Select(r => r["parentname"].ToString()).Distinct().ToList();
                            }
                            // Set per mode below. cbPrognosisAnalysisOnlyDiff can still clear it
                            // afterwards.
                            bool bhideFooter = false;
                            if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
                            {
                                // Channel list used only for the count test in the source-checking
                                // branch.
                                List<int> current_drs = clcDr.GetChannelsList;
                                // For example, without source checking, three meter rows with
                                // eType 1 and percent off give totals, while a single row gives
                                // none.
                                if (!isCheckSource)
                                {
                                    // The flag set here means total rows are added. This needs
                                    // more than one row, and types 0 and 8 and percent mode
                                    // suppress totals.
                                    bhideFooter = !(gridPotr.Rows.Count <= 1 || eType == 8 || eType == 0 || chbPercent.Checked);
                                }
                                else
                                {
                                    // With source checking, totals are added when there are
                                    // several channels and several meters. Otherwise they are
                                    // added only for periods 1, 2 and 6.
                                    if (current_drs.Count() > 1 && fiders.Count() > 1 && !(eType == 8 || eType == 0) && !chbPercent.Checked && gridPotr.Rows.Count > 0)
                                    {
                                        bhideFooter = true;
                                    }
                                    else
                                    {
                                        // A source check with one channel or one meter still gets
                                        // totals for periods 1, 2 and 6 when at least one row
                                        // exists.
                                        if (cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 2 || cbPeriodPotr.SelectedIndex == 6)
                                        {
                                            if (!(eType == 8 || eType == 0) && !chbPercent.Checked)
                                            {
                                                bhideFooter = gridPotr.Rows.Count > 0;
                                            }
                                            else
                                            {
                                                bhideFooter = false;
                                            }

                                        }
                                        else
                                        {
                                            bhideFooter = false;
                                        }
                                    }
                                }



                            }
                            else
                            {
                                // Totals need rows, more than one distinct parent name, an eType
                                // other than 0 or 8, and percent mode off.
                                bhideFooter = gridPotr.Rows.Count > 0 && fiders.Count() > 1 && !(eType == 8 || eType == 0) && !chbPercent.Checked;
                            }

                            // In "only differences" mode totals are never added.
                            if (cbPrognosisAnalysisOnlyDiff.Checked) bhideFooter = false;

                            if (bhideFooter)
                            {
                                // Config decides whether totals go above or below the data rows.
                                Boolean bItogTop = Config.Instance.ShowTotalInTop;
                                double? sumTotal;

                                #region  отображение по группам приборов
                                if (!isGroupSelected())
                                {
                                    // Next insert position for top totals. It starts at 0 and
                                    // grows by one per kept total.
                                    int cntMove = 0;
                                    double? sumForecast;
                                    double? sumAutoread;
                                    // The total channels are picked as for node rows: strDr under
                                    // source checking, strDrAR in the arch layout, otherwise the
                                    // channel control.
                                    List<int> current_drs = clcDr.GetChannelsList;
                                    if (isCheckSource)
                                    {
                                        current_drs = strDr.Split(',').Select(x => int.Parse(x)).ToList();
                                    }
                                    if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                    {
                                        current_drs = strDrAR.Split(',').Select(x => int.Parse(x)).ToList();
                                    }
                                    // One total row per channel.
                                    foreach (int _drs in current_drs)
                                    {
                                        // Cloning row 0 copies its style but not its values, and
                                        // CreateCells gives the clone empty cells sized to the
                                        // grid. At least one row must exist, which the footer
                                        // conditions require.
                                        DataGridViewRow newRow = (DataGridViewRow)gridPotr.Rows[0].Clone();
                                        newRow.CreateCells(gridPotr);

                                        if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
                                        {
                                            // The label goes into the path column when it is shown
                                            // and into the name column otherwise.
                                            newRow.Cells[Config.Instance.ShowFiderPath ? 0 : 1].Value = ARM.Properties.CommonResource.cTotal;
                                        }
                                        else
                                        {
                                            // Node mode puts the label in column 1, parentname.
                                            newRow.Cells[1].Value = ARM.Properties.CommonResource.cTotal;
                                        }
                                        newRow.DefaultCellStyle.BackColor = Color.Khaki;

                                        if (bItogTop)
                                        {
                                            // Inserting at cntMove pushes the data rows down and
                                            // keeps earlier totals above.
                                            gridPotr.Rows.Insert(cntMove, newRow);
                                        }
                                        else
                                        {
                                            // Appended totals land after the data rows, in channel
                                            // order.
                                            gridPotr.Rows.Add(newRow);
                                        }
                                        // When totals go on top, cntMove advances so that the
                                        // channel totals keep their order above the data.
                                        int curindex = bItogTop ? cntMove++ : gridPotr.Rows.Count - 1;

                                        string dirchannel = "";
                                        dirchannel = MainVar.DirectionToStr(_drs, (int)viewF.EType, isCheckSource, " ");
                                        if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                        {
                                            // Arch totals use the same active or reactive caption
                                            // as the data rows.
                                            dirchannel = (_drs == 1 || _drs % 100 == 1) ? ARM.Properties.CommonResource.rbAct + dirchannel.Substring(2) : ARM.Properties.CommonResource.rbReAct + dirchannel.Substring(2);
                                        }
                                        gridPotr.Rows[curindex].Cells["drs"].Value = string.Format("{0}", dirchannel);

                                        if (Config.Instance.ShowFiderPath)
                                        {
                                            if (viewF.selNodeType == "FIDER" || viewF.selNodeType == "LINK")
                                            {
                                                // With paths shown the label sits in column 0, so
                                                // the name column is blanked.
                                                gridPotr.Rows[curindex].Cells["namefider"].Value = string.Empty;
                                            }
                                        }
                                        gridPotr.Rows[curindex].Cells["dts"].Value = string.Empty;

                                        if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                        {
                                            // Coded channels are totalled by drs and dr100, as in
                                            // the detail rows. For example, 10201 sums drs 1 with
                                            // dr100 102.
                                            sumTotal = _drs < 10000 ? MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "real_val", string.Format("drs = {0} and dr in (1,2,3,4)", _drs), Config.Instance.PrecisionGR) :
                                                                        MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "real_val", string.Format("drs = {0} and dr100 = {1} ", _drs % 100, _drs / 100), Config.Instance.PrecisionGR);
                                        }
                                        else
                                        {
                                            // Non-arch totals sum every row with that exact dr,
                                            // across all meters or leaves.
                                            sumTotal = MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "real_val", string.Format("dr = {0}", _drs), Config.Instance.PrecisionGR);
                                        }


                                        // A null sum leaves the cell empty, and such a row is
                                        // removed further down.
                                        if (sumTotal != null)
                                            gridPotr.Rows[curindex].Cells["real_val"].Value = sumTotal;
                                        else
                                            gridPotr.Rows[curindex].Cells["real_val"].Value = null;

                                        if (bShowForecast)
                                        {
                                            if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                                            {
                                                sumForecast = _drs < 10000 ? MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "pr_val", string.Format("drs = {0} and dr in (1,2,3,4)", _drs), Config.Instance.PrecisionGR) :
                                                                           MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "pr_val", string.Format("drs = {0} and dr100 = {1} ", _drs % 100, _drs / 100), Config.Instance.PrecisionGR);
                                            }
                                            else
                                            {
                                                sumForecast = MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "pr_val", string.Format("dr = {0}", _drs), Config.Instance.PrecisionGR);
                                            }


                                            if (sumForecast != null)
                                                gridPotr.Rows[curindex].Cells["pr_val"].Value = sumForecast;
                                            else
                                                gridPotr.Rows[curindex].Cells["pr_val"].Value = null;
                                        }

                                        if (bShowAutoread)
                                        {
                                            // The autoread total always filters on drs, even in
                                            // the dr-based modes.
                                            sumAutoread = MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "val_autoread", string.Format("drs = {0}", _drs), Config.Instance.PrecisionGR);

                                        // A null autoread total gives an empty cell, and no
                                        // difference is computed.
                                        if (sumAutoread != null)
                                                gridPotr.Rows[curindex].Cells["val_autoread"].Value = sumAutoread;
                                            else
                                                gridPotr.Rows[curindex].Cells["val_autoread"].Value = null;

                                            if (sumTotal != null && sumAutoread != null)
                                            {
                                                // rbTypeP picks the percent or absolute difference,
                                                // as on meter rows.
                                                if (rbTypeP.Checked)
                                                {
                                                    // Same percent rule as the rows: a zero autoread
                                                    // gives 100 when there is consumption and 0
                                                    // otherwise.
                                                    if (sumAutoread == 0)
                                                    {
                                                        if (sumTotal != 0)
                                                            gridPotr.Rows[curindex].Cells["val_dif"].Value = 100;
                                                        else
                                                            gridPotr.Rows[curindex].Cells["val_dif"].Value = 0;
                                                    }
                                                    else
                                                        gridPotr.Rows[curindex].Cells["val_dif"].Value = 100 - (sumTotal / sumAutoread * 100);
                                                }
                                                else
                                                {
                                                    // For example, a total of 950 against autoread 1000
                                                    // gives -50.
                                                    gridPotr.Rows[curindex].Cells["val_dif"].Value = sumTotal - sumAutoread;
                                                }
                                            }
                                        }

                                        #region Время в разрезе тарифных зон
                                        // Zone totals per channel, one cell per zone column.
                                        foreach (int idZone in zoneIds)
                                        {
                                            try
                                            {
                                                // dr1 exists only in the node-mode zone table. For
                                                // meter mode the missing column throws, and the
                                                // catch sums by drs instead.
                                                sumTotal = MainVar.Compute(ds.Tables["tblZones"], MainVar.Operations.Plus, "real_val", string.Format("idzone = {0} AND dr1 = {1}", idZone, _drs), Config.Instance.PrecisionGR);
                                            }
                                            catch (Exception)
                                            {
                                                // Meter-mode tblZones has drs, so the fallback sums
                                                // by drs.
                                                sumTotal = MainVar.Compute(ds.Tables["tblZones"], MainVar.Operations.Plus, "real_val", string.Format("idzone = {0} AND drs = {1}", idZone, _drs), Config.Instance.PrecisionGR);
                                            }
                                            if (sumTotal != null)
                                                gridPotr.Rows[curindex].Cells[idZone.ToString()].Value = sumTotal;
                                            else
                                                gridPotr.Rows[curindex].Cells[idZone.ToString()].Value = null;
                                        }
                                        #endregion

                                        // A total with no value is removed again. cntMove steps
                                        // back so the next top insert lands in the freed slot.
                                        if (gridPotr.Rows[curindex].Cells["real_val"].Value != null)
                                        {
                                            // Kept totals are recorded in grdRows in creation
                                            // order.
                                            grdRows.Add(newRow);
                                        }
                                        else
                                        {
                                            gridPotr.Rows.RemoveAt(curindex);
                                            // For example, with two channels on top, channel 1
                                            // goes to index 0 and cntMove becomes 1. If its value
                                            // is null it is removed, cntMove drops back to 0, and
                                            // channel 2 is inserted at 0.
                                            cntMove = cntMove > 0 ? (cntMove - 1) : 0;
                                        }
                                    }

                                }
                                #endregion

                                #region  отображение по группам выбоки ( выбор групп)
                                else
                                {
                                    // A single overall row for groups. It sums every group, with
                                    // the zones totalled per zone id.
                                    DataGridViewRow newRow = (DataGridViewRow)gridPotr.Rows[0].Clone();
                                    newRow.CreateCells(gridPotr);
                                    //столбец 1
                                    newRow.Cells[0].Value = ARM.Properties.CommonResource.cOverall;
                                    //цвет строчки
                                    newRow.DefaultCellStyle.BackColor = Color.Khaki;

                                    if (Config.Instance.ShowTotalInTop)
                                        gridPotr.Rows.Insert(0, newRow);
                                    else
                                        gridPotr.Rows.Add(newRow);

                                    // i is the index of the overall row just placed.
                                    int i = Config.Instance.ShowTotalInTop ? 0 : gridPotr.Rows.Count - 1;

                                    gridPotr.Rows[i].Cells["dts"].Value = string.Empty;

                                    // An empty filter sums real_val over every group row.
                                    sumTotal = MainVar.Compute(ds.Tables["tblResult"], MainVar.Operations.Plus, "real_val", string.Empty, Config.Instance.PrecisionGR);
                                    if (sumTotal != null)
                                        gridPotr.Rows[i].Cells["real_val"].Value = sumTotal;
                                    else
                                        gridPotr.Rows[i].Cells["real_val"].Value = null;

                                    #region Время в разрезе тарифных зон
                                    foreach (int idZone in zoneIds)
                                    {
                                        sumTotal = MainVar.Compute(ds.Tables["tblZones"], MainVar.Operations.Plus, "real_val", string.Format("idzone = {0}", idZone), Config.Instance.PrecisionGR);
                                        if (sumTotal != null)
                                            gridPotr.Rows[i].Cells[idZone.ToString()].Value = sumTotal;
                                        else
                                            gridPotr.Rows[i].Cells[idZone.ToString()].Value = null;
                                    }
                                    #endregion
                                    // Group mode adds a single row to grdRows.
                                    grdRows.Add(newRow);
                                }
                                #endregion
                            }
                            #endregion
                            #region
                            if (bShowForecastDif)
                            {
                                // Total rows are included, since they carry real_val and pr_val as
                                // well.
                                foreach (DataGridViewRow row in gridPotr.Rows)
                                {
                                    // Forecast comparison. Real 110 against forecast 100 gives
                                    // pr_dif 10 and pr_dif_p 10. A zero forecast gives 100 or 0,
                                    // as for autoread.
                                    if (Convert.ToString(row.Cells["real_val"].Value) != "" && Convert.ToString(row.Cells["pr_val"].Value) != "")
                                    {
                                        // Actual minus forecast. It is set whenever both cells
                                        // have text.
                                        row.Cells["pr_dif"].Value =
                                            double.Parse(row.Cells["real_val"].Value.ToString()) - double.Parse(row.Cells["pr_val"].Value.ToString());
                                        if (double.Parse(row.Cells["pr_val"].Value.ToString()) == 0)
                                        {
                                            if (double.Parse(row.Cells["real_val"].Value.ToString()) != 0)
                                                row.Cells["pr_dif_p"].Value = 100;
                                            else
                                                row.Cells["pr_dif_p"].Value = 0;
                                        }
                                        else
                                            row.Cells["pr_dif_p"].Value =
                                                Math.Round(((double.Parse(row.Cells["real_val"].Value.ToString()) /
                                                                                              double.Parse(row.Cells["pr_val"].Value.ToString()) * 100) - 100), 2);
                                    }

                                    // Only-difference mode hides rows. Totals were not added in
                                    // this mode.
                                    if(cbPrognosisAnalysisOnlyDiff.Checked)
                                    {
                                        // Rows whose deviation is within the set percent, or that
                                        // have no deviation, are hidden.
                                        if(row.Cells["pr_dif_p"].Value == null || row.Cells["pr_dif_p"].Value.ToString() == "" ||
                                            Math.Abs(double.Parse(row.Cells["pr_dif_p"].Value.ToString())) <= (double)edPrognosisAnalysisPercent.Value)
                                        {
                                            row.Visible = false;
                                        }
                                    }
                                }
                            }
                            #endregion
                            if (Config.Instance.ShowTotalInTop)
                            {
                                // Totals inserted at the top were added in reverse position order,
                                // so grdRows is reversed to match the grid.
                                grdRows.Reverse();
                            }

                            // The column was added as "fiderpath". The name lookup of the column
                            // collection ignores letter case, so "FiderPath" finds it.
                            if (gridPotr.Columns["FiderPath"] != null && gridPotr.Columns["FiderPath"].Visible)
                            {
                                // The visible path column gets the cntMenu context menu.
                                gridPotr.Columns["FiderPath"].ContextMenuStrip = cntMenu;
                                // The full path is kept in a hidden column before
                                // SetTreePathShortByLevel shortens the visible one.
                                gridPotr.Columns.Add("FiderPathFULL", "11");
                                gridPotr.Columns["FiderPathFULL"].Visible = false;
                                // Copies each row's full path before the visible path is
                                // shortened.
                                for (int i = 0; i < gridPotr.Rows.Count; i++)
                                {
                                    gridPotr.Rows[i].Cells["fiderpathFULL"].Value =
                                    gridPotr.Rows[i].Cells["fiderpath"].Value;
                                }
                                // Shortens the visible paths to PathLevelVisible levels, while the
                                // full text stays in FiderPathFULL.
                                SetTreePathShortByLevel(gridPotr, PathLevelVisible);
                            }


                            // Saved widths are applied only after all columns, including the zone
                            // and path columns, exist.
                            MainVar.RestoreGridColumnsWidth("fViewConsumption_gridPotr", gridPotr);
                            // The date column is shown for dated meter views and for the month and
                            // year periods.
                            gridPotr.Columns["dts"].Visible = (cbUseDt.Checked && viewF.selNodeType == "FIDER") || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6;

                            // Width saving is re-enabled only after widths are restored, so the
                            // rebuild does not overwrite the saved layout.
                            needSaveColWidth = true;
                            // Releases the reentrancy guard taken at the top. Only this line and
                            // the early exits that set canDo to true reopen it.
                            canDo = true;
        }

    }
}
