/*
 * Imports metered consumption from a user-chosen file into the database and handles the shared
 * grid, tree and resource controls of the main form. The import reads values with
 * GetImportValsFromFile and matches them to points with FindFiders. It asks the user about parse
 * errors, unmatched points and missing fill types. It then writes each value with SaveConsumption,
 * on one or several threads that share one error list. Last, it runs FinalCalcAfterSavePotr once
 * per point. The resource combo drives which tabs, unit labels, tree and channel lists are shown.
 * The context-menu handlers work on whichever grid CurrentGrid returns for the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Office;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;

namespace ARM
{
    public partial class MainW : Form
    {
        #region remPotreble


        #region Импорт
        /// <summary>
        /// Runs the whole import in order: pick file, parse, confirm errors, match points, confirm
        /// unmatched points, pick a fill type, save values, post-process and report. Every early
        /// return puts back the cursor saved at entry, and the outer finally always resets the
        /// logger.
        /// </summary>
        private void btnImportConsumption_Click(object sender, EventArgs e)
        {
            var lastCursor = Cursor.Current;
            if (ofdData.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(ofdData.FileName) || !File.Exists(ofdData.FileName))
            {
                return;
            }

            // The progress log form is only created for single-threaded runs. The setting is read
            // before the thread count is reduced further below, so a run that later drops to one
            // thread still has no log form.
            int threadCount = Config.Instance.importThreadCount;
            if (Config.Instance.UseLogForm && threadCount == 1)
            {
                logForm = new ProgressForm("Import consumption");
                Program.Logger.WinPtr = logForm.Handle;
                Program.Logger.LoggerObject = logForm;
                logForm.Show();
            }
            Program.Logger.TimeWithMiSec = true;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Program.Logger.ToLog("=================================================", MsgType.MSG);
                Program.Logger.ToLog("Start import consumption", MsgType.MSG);
                Program.Logger.ToLog("Read data from file", MsgType.MSG);

                List<ImportVal> vals;
                MainVar.FindFiderType findType;
                MainVar.FindFiderFilter findFilter;
                List<string> errors;
                // A null list means the file could not be read at all, and the first collected
                // error explains why. An empty list can still come with errors, and those go to
                // the yes/no question below.
                vals = GetImportValsFromFile(ofdData.FileName, false, out findType, out findFilter, out errors);

                if (vals == null)
                {
                    Cursor.Current = lastCursor;
                    Err.ShowError(Properties.CommonResource.cError, errors.FirstOrDefault());
                    return;
                }
                if (vals.Count == 0 && errors.Count == 0)
                {
                    Cursor.Current = lastCursor;
                    Err.ShowError(Properties.CommonResource.mAttention, Properties.CommonResource.cImportAutoNoData);
                    return;
                }

                // At most ten errors are listed in the question, followed by "..." when there are
                // more, so a long error list does not make an oversized dialog.
                int showErrCount = 10;
                string erorrsQuestion = Properties.CommonResource.cImportAutoErrorsQuestion + Environment.NewLine + Environment.NewLine +
                       string.Join(Environment.NewLine, errors.Count <= showErrCount ? errors : errors.Take(showErrCount).Concat(new[] { "..." }));
                if (errors.Count > 0 && MessageBox.Show(this, erorrsQuestion, Properties.CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    Cursor.Current = lastCursor;
                    return;
                }

                Program.Logger.ToLog("Search for points in the database", MsgType.MSG);
                var fiderInfos = FindFiders(false, vals, findType, findFilter);
                if (fiderInfos == null || fiderInfos.Count == 0)
                {
                    Err.ShowError(Properties.CommonResource.mAttention, Properties.CommonResource.cImportAutoNoFidersFound);
                    Cursor.Current = lastCursor;
                    return;
                }

                // Values whose FindValue matched no point are gathered here. After the user
                // confirms, they are removed, so every value left has at least one point with the
                // same FindValue.
                List<string> lstFound = fiderInfos.Select(f => f.FindValue).ToList();
                List<string> lstNotFound = vals.Select(v => v.FindValue).Except(lstFound).ToList();
                if (lstNotFound.Count > 0)
                {
                    if (MessageBox.Show(this, string.Format(Properties.CommonResource.cImportConsumptionErrorsQuestion, string.Join(", ", lstNotFound.Select(s => s.Qt()))),
                           Properties.CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Cursor.Current = lastCursor;
                        return;
                    }
                }
                // exclude values of POINTSs with no found POINTs
                vals.RemoveAll(v => lstNotFound.Contains(v.FindValue));

                // When the last fill-type entry is selected, no fill type is sent (-1). Values of
                // points that already have their own fill type (FillType >= 0) are then dropped,
                // and the user is warned about points that have none unless prognosis is checked.
                // For any other entry, the combo index is sent as the fill type, except that index
                // 4 is sent as 5. A hidden combo sends -1.
                int fillType = -1;
                List<string> lstWithFill = fiderInfos.Where(f => f.FillType >= 0).Select(f => f.FindValue).ToList();
                List<string> lstWithoutFill = vals.Where(v => !lstWithFill.Contains(v.FindValue)).Select(v => v.FindValue).Distinct().ToList();

                if (cbPotrFillType.SelectedIndex == cbPotrFillType.Items.Count - 1)
                {
                    if (!cbPotrPrognosis.Checked && lstWithoutFill.Count > 0)
                    {
                        if (MessageBox.Show(this, string.Format(Properties.CommonResource.cImportConsumptionNoFillTypeQuestion, string.Join(", ", lstWithoutFill.Select(s => s.Qt()))),
                           Properties.CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            Cursor.Current = lastCursor;
                            return;
                        }
                    }
                    // exclude values for POINTs with set FillType
                    vals.RemoveAll(v => lstWithFill.Contains(v.FindValue));
                }
                else fillType = cbPotrFillType.Visible ? (cbPotrFillType.SelectedIndex == 4 ? 5 : cbPotrFillType.SelectedIndex) : -1;
                // The fill parameter is passed on as a string and falls back to "-1" when its
                // combo is hidden or has no value. The base source is 0 when its group box is
                // hidden.
                var fillParam = cbbPotrFillParam.Visible ? (cbbPotrFillParam.SelectedValue?.ToString() ?? "-1") : "-1";
                var baseSource = grbSourceTypeCons.Visible ? Convert.ToInt32(cbbSourceTypeCons.SelectedValue) : 0;

                // The thread count is limited so that each thread gets about three values. For
                // example, 10 values with 8 configured threads gives 10 / 3 = 3 threads. With 1 or
                // 2 values the count becomes 0, which falls through to the sequential branch just
                // like 1 does.
                if (vals.Count <= 4) threadCount = 1;
                if (threadCount > vals.Count / 3) threadCount = vals.Count / 3;

                // Saves one value and is called from worker threads or from the UI thread. The
                // progress step here is the first of the two steps counted per value.
                var processItem = new Action<ImportVal>(val2 =>
                {
                    Program.Logger.ReportStepProgress();
                    Application.DoEvents();

                    // This first lookup always finds a point, because unmatched values were
                    // removed above. For aggregate points the second lookup also needs FiderDr to
                    // equal the value's Dr. It can return null, and then the value is skipped
                    // without an error.
                    FiderInfo fiderInfo = fiderInfos.FirstOrDefault(f => f.FindValue == val2.FindValue);
                    if (fiderInfo.IsCalcData) fiderInfo = fiderInfos.FirstOrDefault(f => f.FindValue == val2.FindValue && f.FiderDr == val2.Dr); // если агрегатная точка учёта - идентификатор точки учёта задается по номеру группы
                    if (fiderInfo != null)
                    {
                        Program.Logger.ToLog("-------------------------------------------------", MsgType.TRACE);
                        Program.Logger.ToLog("Processing point " + val2.FindValue + "(" + val2.Dr + ")", MsgType.MSG);

                        // The source written is the base source plus the value's Dr. The end date
                        // is moved one day on, so the last day of the range is included in what is
                        // saved.
                        var Source = baseSource + val2.Dr;
                        int fiderId = fiderInfo.FiderId;
                        var errMsg = SaveConsumption(dm, val2.DtBegin, val2.DtEnd.AddDays(1), fiderId, Source, fillType, fillParam, val2.Val, false, true);
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            // The error list is shared by all worker threads, so each add is
                            // locked.
                            lock (errors) errors.Add(String.Format("{0}: {1}", val2, errMsg));
                        }
                    }
                });

                DoWait dw = null;
                Program.Logger.ToLog("Start of data processing (thread count = " + threadCount + ")", MsgType.MSG);
                // The maximum is twice the value count because each value reports one step while
                // saving and one while post-processing.
                Program.Logger.SetReportMaxProgress(vals.Count * 2);
                // Parse errors were already confirmed by the user. Clearing them here means the
                // final report lists only save errors.
                errors.Clear();
                try
                {
                    if (threadCount > 1)
                    {
                        dw = new DoWait(null, null, string.Empty, null) { FormStyle = DoWait.Style.Marquee };
                        dw.Busy(Properties.CommonResource.cWaitTask);

                        var threadList = new List<Thread>();
                        for (int i = 0; i < threadCount; i++)
                        {
                            // Values are split into contiguous slices using integer division, and
                            // the last thread takes the remainder. With 10 values and 3 threads
                            // the slices are [0,3), [3,6) and [6,10).
                            int startPos = i * vals.Count / threadCount;
                            if (startPos >= vals.Count) break;
                            int endPos = (i + 1) * vals.Count / threadCount;
                            if (i == threadCount - 1 || endPos > vals.Count) endPos = vals.Count;
                            var processThread = new Thread(() =>
                            {
                                for (int j = startPos; j < endPos; j++) processItem(vals[j]);
                            });
                            // Each worker gets a clone of the UI thread's culture so dates and
                            // numbers are formatted the same way as on the UI thread.
                            processThread.CurrentCulture = ((CultureInfo)Thread.CurrentThread.CurrentCulture.Clone());
                            processThread.Start();
                            threadList.Add(processThread);
                        }
                        // The UI thread polls the workers and pumps messages until none is alive,
                        // so the window stays responsive while it waits.
                        while (true)
                        {
                            bool allThreadedFinished = true;
                            foreach (var thr in threadList)
                            {
                                Application.DoEvents();
                                if (thr.IsAlive)
                                    allThreadedFinished = false;
                            }
                            if (allThreadedFinished)
                                break;
                        }
                    }
                    else
                    {
                        foreach (ImportVal val in vals)
                        {
                            processItem(val);
                        }
                    }

                        Program.Logger.ToLog("-------------------------------------------------", MsgType.MSG);
                        Program.Logger.ToLog("Start of data postprocessing", MsgType.MSG);
                        // Runs the final calculation once per point id, using the dates of the
                        // first value met for that point. This only starts after all saving has
                        // finished.
                        var calcFiders = new List<int>();
                        foreach (ImportVal val in vals)
                        {
                            Program.Logger.ReportStepProgress();
                            Application.DoEvents();

                            FiderInfo fiderInfo = fiderInfos.FirstOrDefault(f => f.FindValue == val.FindValue);
                            // Uses the same two-step point lookup as processItem, so aggregate
                            // points are matched by Dr here too.
                            if (fiderInfo.IsCalcData) fiderInfo = fiderInfos.FirstOrDefault(f => f.FindValue == val.FindValue && f.FiderDr == val.Dr); // если агрегатная точка учёта - идентификатор точки учёта задается по номеру группы
                            if (fiderInfo != null)
                            {
                                if (!calcFiders.Contains(fiderInfo.FiderId))
                                {
                                    FinalCalcAfterSavePotr(dm, fiderInfo.FiderId, val.DtBegin, val.DtEnd.AddDays(1), baseSource, true);
                                    calcFiders.Add(fiderInfo.FiderId);
                                }
                            }
                        }
                }
                finally
                {
                    // The wait indicator exists only in the multi-threaded branch, and it is
                    // closed even if saving throws.
                    if (dw != null)
                        dw.NotBusy();
                }

                if (errors.Count != 0)
                {
                    Program.Logger.ToLog("Errors in processing :" + string.Join(Environment.NewLine, errors), MsgType.ERROR);
                }
                Program.Logger.ToLog("End of data processing", MsgType.MSG);

                Cursor.Current = lastCursor;
                if (errors.Count == 0)
                {
                    MessageBox.Show(this, Properties.CommonResource.cImportConsumptionSuccess, Properties.CommonResource.cInformation);
                }
                else
                {
                    // The final error dialog also shows at most ten entries, each cut to 100
                    // characters.
                    string erorrs = Properties.CommonResource.cImportConsumptionErrors + Environment.NewLine + Environment.NewLine +
                           string.Join(Environment.NewLine, errors.Count <= showErrCount ? errors : errors.Take(showErrCount).Select(s => s.Length > 100 ? s.Substring(0, 100) : s).Concat(new[] { "..." }));
                    MessageBox.Show(this, erorrs, Properties.CommonResource.cError);
                }

                Program.Logger.ToLog("Import consumption complate", MsgType.MSG);
                Program.Logger.ToLog("=================================================", MsgType.MSG);
            }
            finally
            {
                // Detaches the logger from the progress form. If that form was created, it is then
                // shown modally with a close button so the user can read the log before it is
                // disposed.
                Program.Logger.WinPtr = IntPtr.Zero;
                Program.Logger.LoggerObject = null;
                Program.Logger.TimeWithMiSec = false;
                if (logForm != null)
                {
                    if (logForm.Visible) { logForm.Hide(); };
                    logForm.ShowClose();
                    logForm.ShowDialog();
                    logForm.Dispose();
                    logForm = null;
                }
            }
        }
        #endregion

        #endregion // remPotreble

        #region Data

        #region Events

        /// <summary>
        /// Both empty-slot check boxes only trigger a full grid refresh.
        /// </summary>
        private void cbUseEmpty60_CheckedChanged(object sender, EventArgs e)
        {
            RefreshGridData();
        }
        private void cbUseEmpty30_CheckedChanged(object sender, EventArgs e)
        {
            RefreshGridData();
        }

        /// <summary>
        /// The 25th-hour column is shown only while the box is both enabled and checked.
        /// </summary>
        private void cb25h_CheckedChanged(object sender, EventArgs e)
        {
            gridGr.Columns["ed25"].Visible = cb25h.Enabled && cb25h.Checked;
        }

        private void cb25h30_CheckedChanged(object sender, EventArgs e)
        {
            // The 30-minute grid shows two extra columns, 49 and 50, for the extra hour.
            gridGr30.Columns["ed49_30"].Visible = cb25h30.Enabled && cb25h30.Checked;
            gridGr30.Columns["ed50_30"].Visible = cb25h30.Enabled && cb25h30.Checked;
        }
        #endregion

        private void LoadResources()
        {
            // Loads the resource types from the ETYPE rows of t_sysparam whose value is positive
            // and is used by at least one row of t_fiders, sorted by id, and binds them to the
            // resource combo.
            dm.ExecQry(ds, "tblResources", @"
SELECT val as idres, paramdescr as nameres
FROM t_sysparam
WHERE paramname = 'ETYPE' AND cast(val as int) > 0 AND cast(val as int) IN (SELECT distinct etype FROM t_fiders) order by 1", new object[0]);
            cbbResource.ValueMember = "idres";
            cbbResource.DisplayMember = "nameres";
            cbbResource.DataSource = ds.Tables["tblResources"];
        }



        #region TreeView

        private void btnResouce_CheckedChanged(object sender, EventArgs e)
        {
            hgrResource.Visible = btnResource.Checked;
        }

        private void BtnFinder_CheckedChanged(object sender, EventArgs e)
        {
            hgrFinder.Visible = btnFinder.Checked;
        }

        /// <summary>
        /// Reacts to a new resource type. It switches tabs and unit captions and, only when the
        /// type really changed, reloads the tree and all four channel lists before refreshing the
        /// grids.
        /// </summary>
        private void chbResource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbResource.SelectedValue == null) return;

            switch (Convert.ToInt32(cbbResource.SelectedValue))
            {
                case 1:
                    // Resource 1 gets the auto tab at the front and the no-balance tab at the end.
                    // Other resources lose the no-balance tab, and their fill type is reset to the
                    // first entry. The auto tab is not removed for them.
                    if (!TCData.Pages.Contains(tabAuto))
                        TCData.Pages.Insert(0, tabAuto);
                    if (!TCData.Pages.Contains(tabNoBalance))
                        TCData.Pages.Add(tabNoBalance);
                    break;
                default:
                    if (TCData.Pages.Contains(tabNoBalance))
                        TCData.Pages.Remove(tabNoBalance);
                    cbPotrFillType.SelectedIndex = 0;
                    break;
            }

            string unitsToShow;

            switch (Convert.ToInt32(cbbResource.SelectedValue))
            {
                case 1:
                    unitsToShow = Properties.CommonResource.cUnits3;
                    colPotrCur.HeaderText = Properties.CommonResource.cConsumCurr + " " + Properties.CommonResource.cUnits4;
                    colPotrNew.HeaderText = Properties.CommonResource.cConsumNew + " " + Properties.CommonResource.cUnits4;
                    break;
                case 2:
                    unitsToShow = Properties.CommonResource.cUnits1;
                    colPotrCur.HeaderText = Properties.CommonResource.cConsumCurr + " " + Properties.CommonResource.lblCubicMeter;
                    colPotrNew.HeaderText = Properties.CommonResource.cConsumNew + " " + Properties.CommonResource.lblCubicMeter;
                    break;
                case 3:
                    unitsToShow = Properties.CommonResource.cUnits1;
                    colPotrCur.HeaderText = Properties.CommonResource.cConsumCurr + " " + Properties.CommonResource.lblCubicMeter;
                    colPotrNew.HeaderText = Properties.CommonResource.cConsumNew + " " + Properties.CommonResource.lblCubicMeter;
                    break;
                case 4:
                    unitsToShow = Properties.CommonResource.cUnits2;
                    colPotrCur.HeaderText = Properties.CommonResource.cConsumCurr + " " + Properties.CommonResource.lblGKal;
                    colPotrNew.HeaderText = Properties.CommonResource.cConsumNew + " " + Properties.CommonResource.lblGKal;
                    break;
                // Unknown resource types leave the column headers as they were and hide both unit
                // labels, because unitsToShow is empty.
                default:
                    unitsToShow = string.Empty;
                    break;
            }

            lblUnits.Visible =
                lblUnits30.Visible =
                    !string.IsNullOrEmpty(unitsToShow);

            lblUnits.Text = string.Format(Properties.CommonResource.cData60, unitsToShow);
            lblUnits30.Text = string.Format(Properties.CommonResource.cData30, unitsToShow);

            int oldeType = this.eType;
            this.eType = Convert.ToInt32(cbbResource.SelectedValue);
            Tree.Param.eType = eType;
            if (oldeType != eType)
            {
                LoadTreeView();
                // Each channel list's selection handler is detached while the list is reloaded and
                // the saved channel string from Config is applied, so those changes do not fire
                // the handler. It is attached again afterwards.
                clcDr.ChannelsSelect -= clcDr_SelectChanged;
                clcDr.LoadChannels(dm, eType, false);
                clcDr.SetChannelsStr = Config.Instance.clcDr;
                clcDr.ChannelsSelect += clcDr_SelectChanged;

                clcDr30.ChannelsSelect -= clcDr30_SelectChanged;
                clcDr30.LoadChannels(dm, eType, false);
                clcDr30.SetChannelsStr = Config.Instance.clcDr30;
                clcDr30.ChannelsSelect += clcDr30_SelectChanged;

                clcDrPotr.ChannelsSelect -= clcDrPotr_SelectChanged;
                clcDrPotr.LoadChannels(dm, eType, false);
                clcDrPotr.SetChannelsStr = Config.Instance.clcDrPotr;
                clcDrPotr.ChannelsSelect += clcDrPotr_SelectChanged;

                clcDrTn.ChannelsSelect -= clcDrTn_SelectChanged;
                clcDrTn.LoadChannels(dm, eType, false);
                clcDrTn.SetChannelsStr = Config.Instance.clcDrTn;
                clcDrTn.ChannelsSelect += clcDrTn_SelectChanged;
            }

            RefreshGridData();
        }

        private void btnShowResource_Click(object sender, EventArgs e)
        {
            // Sets the panel to the collapsed (22) or expanded (52) height to match its collapsed
            // state.
            hgrResource.Height = hgrResource.Collapsed ? 22 : 52;
        }

        private void btnShowFinder_Click(object sender, EventArgs e)
        {
            hgrFinder.Height = hgrFinder.Collapsed ? 22 : 52;
        }

        /// <summary>
        /// Searches the descendants of node depth-first, without regard to case, and selects the
        /// first child whose text contains findText. The node passed in is not itself compared; the
        /// caller checks it.
        /// </summary>
        private bool FindNode(TreeView tree, TreeNode node, string findText)
        {
            if (node == null) return false;

            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Text.ToUpper().Contains(findText.ToUpper()))
                {
                    tree.SelectedNode = childNode;
                    return true;
                }
                if (FindNode(tree, childNode, findText)) return true;
            }
            return false;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // For each root node, the root's own text is checked before its subtree is searched.
            // The first match in tree order wins, and the user is told only when nothing matched.
            if (txtFinder.Text == string.Empty) return;

            foreach (TreeNode node in Tree.Nodes)
            {
                if (node.Text.ToUpper().Contains(txtFinder.Text.ToUpper()))
                {
                    Tree.SelectedNode = node;
                    return;
                }
                if (FindNode(Tree.SchemeTree, node, txtFinder.Text))
                {
                    return;
                }
            }
            MessageBox.Show(Properties.CommonResource.mNoResults, Properties.CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region cbb

        /// <summary>
        /// Shared by both fill-type combos. The sender decides which parameter combo is filled. The
        /// parameter combo is cleared before being shown again, and entries 0 and 5 take no
        /// parameter, so they hide it.
        /// </summary>
        private void CbbFillType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbb = sender == cbbFillType ? cbbFillParam : cbbPotrFillParam;
            if (!(sender as ComponentFactory.Krypton.Toolkit.KryptonComboBox).Visible)
            {
                cbb.Visible = false;
                return;
            }
            cbb.DataSource = null;
            cbb.Items.Clear();
            cbb.Visible = true;
            switch ((sender as ComponentFactory.Krypton.Toolkit.KryptonComboBox).SelectedIndex)
            {
                case 0:
                    cbb.Visible = false;
                    break;
                case 1:
                    // Entry 1 offers a fixed choice of previous day, same weekday or same day of
                    // month, keyed 0 to 2. The first one is preselected.
                    var previous = new Dictionary<int, string> { { 0, Properties.CommonResource.cPrevDay }, { 1, Properties.CommonResource.cPrevWeekDay }, { 2, Properties.CommonResource.cPrevMonthDay } };
                    cbb.DisplayMember = "Value";
                    cbb.ValueMember = "Key";
                    cbb.DataSource = new BindingSource(previous, null);
                    cbb.SelectedIndex = 0;
                    break;
                case 2:   //dayType
                    cbb.DisplayMember = "datename";
                    cbb.ValueMember = "idtypedate";
                    dm.ExecQry(ds, "tblDayTypes", @"SELECT * FROM sp_typedate", new object[0]);
                    cbb.DataSource = ds.Tables["tblDayTypes"];
                    break;
                case 3:
                    cbb.DisplayMember = "koefname";
                    cbb.ValueMember = "idtypekoef";
                    dm.ExecQry(ds, "tblTemplateTypes", @"SELECT * FROM sp_typekoef", new object[0]);
                    cbb.DataSource = ds.Tables["tblTemplateTypes"];
                    break;
                case 4:
                    // Entry 4 fills the combo with source types through MainVar.LoadSourceTypes.
                    MainVar.LoadSourceTypes(false, cbb, MainVar.SourceGroup.All, true, new Control[] { cbb });
                    break;
                case 5:
                    cbb.Visible = false;
                    break;
            }
        }
        #endregion

        #endregion

        #region Grid context menu

        #region Overrides


        /// <summary>
        /// Returns the grid of the selected tab, or null when the tab has no grid. The menu
        /// handlers below use it without a null check.
        /// </summary>
        private DataGridView CurrentGrid
        {
            get
            {
                if (TCData.SelectedPage == tabAuto) return gridAuto;
                if (TCData.SelectedPage == tabGr) return gridGr;
                if (TCData.SelectedPage == tabGr30) return gridGr30;
                if (TCData.SelectedPage == tcPotr) return gridPotr;
                if (TCData.SelectedPage == tabNoBalance) return grTn;
                return null;
            }
        }

        /// <summary>
        /// Lists the descriptive columns (names, ids, codes, coefficients, control date) of all
        /// grids. These are never pasted into and are kept out of the selection.
        /// </summary>
        private bool IsInfoCell(DataGridViewCell cell)
        {
            string name = cell.OwningColumn.Name;
            return name == "edName"
                || name == "edType"
                || name == "edIdFider"
                || name == "edDr1"
                || name == "rcode"
                || name == "edFider"
                || name == "edPotr"
                || name == FID_IDX
                || name == "rcode_gr"
                || name == "koef60"
                || name == "edFider30"
                || name == "edPotr30"
                || name == FID_IDX30
                || name == "edRCode"
                || name == "koef30"
                || name == "edFiderPotr"
                || name == "edIdFider"
                || name == "edGRControlDate";
        }

        /// <summary>
        /// Copies the selected cells into a rectangle whose top-left is the lowest selected row and
        /// column. For example, cells in rows 3 to 4 and columns 5 to 6 give a 2 x 2 array, with
        /// cell (4,6) at [1,1]. At least one cell must be selected, or First() throws.
        /// </summary>
        private object[,] GetSelectedValues()
        {
            var grid = CurrentGrid;
            int rowsCount = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct().Count();
            int colCount = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningColumn).Distinct().Count();
            int firstRowIdx = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct().OrderBy(c => c.Index).First().Index;
            int firstColIdx = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningColumn).Distinct().OrderBy(c => c.Index).First().Index;
            var values = new object[rowsCount, colCount];
            foreach (DataGridViewCell cell in grid.SelectedCells)
            {
                values[cell.RowIndex - firstRowIdx, cell.ColumnIndex - firstColIdx] = cell.Value;
            }
            return values;
        }

        private void cmsGrid_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only when the grid has rows and a paste position is set. Paste is
            // hidden when that position is an info cell.
            if (CurrentGrid.Rows.Count == 0 || pasteCol < 0 || pasteRow < 0)
            {
                e.Cancel = true;
                return;
            }
            var cell = CurrentGrid[pasteCol, pasteRow];
            mnPaste.Visible = !IsInfoCell(cell);
        }

        private void mnExport_Click(object sender, EventArgs e)
        {
            if (CurrentGrid.SelectedCells.Count == 0) return;
            // The table editor may be unavailable, and then only an error is shown. Values are
            // written from cell (1,1) over the size of the selection array.
            var tableDoc = ATableDocument.GetInstance();
            if (tableDoc == null)
            {
                Err.ShowError(Properties.CommonResource.cError + "!", string.Concat(Properties.CommonResource.mTableEditorErr, " ", Properties.CommonResource.cExpTablNo));
                return;
            }

            var values = GetSelectedValues();
            tableDoc.Create();
            tableDoc.SetRangeValue(1, 1, values.GetLength(0), values.GetLength(1), values);
            tableDoc.Show();
            tableDoc.Release();
        }

        private void mnCopy_Click(object sender, EventArgs e)
        {
            CopyToClipboard(CurrentGrid);
        }

        private void mnPaste_Click(object sender, EventArgs e)
        {
            // A positive return from PasteFromClipboard is treated as failed cells, so the user is
            // warned.
            if (PasteFromClipboard(CurrentGrid) > 0)
            {
                Err.ShowError(Properties.CommonResource.mAttention, Properties.CommonResource.mPasterToGridFails);
            }
        }

        /// <summary>
        /// Info cells are deselected in whichever grid is current, not only in the sender, so copy
        /// and export never include them.
        /// </summary>
        private void gridAuto_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in CurrentGrid.SelectedCells)
            {
                if (IsInfoCell(cell))
                {
                    cell.Selected = false;
                }
            }
        }

        #endregion
        #endregion
    }
}
