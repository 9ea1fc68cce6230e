/*
 * Builds a colour-coded table of archive outcomes for the tasks chosen in a tree, and shows a
 * details grid for the cell that is selected. On load the form restores its layout and filters
 * from Config.Instance, fills the tree and sets the date-mode list. The refresh button runs
 * RefreshData. It queries ms_archive for the leaf ids under the selected node and adds one row per
 * task and one column per day, per month or for the whole period. Each cell stores a count, a
 * colour and a comma list of archive ids. Selecting a cell passes that list to ShowDiffs, which
 * fills the lower grid; a double click or the context menu opens an info dialog. On closing, the
 * layout and filters are written back to Config and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Форма показа графика пропуска отправки макетов по дням.
    /// </summary>
    public class SendedAnalysis : Form
    {
        #region Поля

        /// <summary>
        /// Объект для обращения к БД. 
        /// </summary>
        private readonly DM dm;

        /// <summary>
        /// Набор данных.
        /// </summary>
        private readonly DataSet ds = new DataSet();
                
        /// <summary>
        /// Окно с информацией о номерах принятых/отправленных макетов.
        /// </summary>        
        private SendedAnalisysInfo formInfo = new SendedAnalisysInfo();
        #endregion
        #region Перечисления
        // ReSharper disable InconsistentNaming

        /// <summary>
        /// Состояния клетки с показом факта отправки в зависимости от срабатывания макетов. 
        /// </summary>
        private enum MaketState
        {
            /// <summary>
            /// Отправлен а обработан без нареканий.
            /// </summary>
            SEND_OK = -6632142,

            /// <summary>
            /// Отправлен но не обработан (сведены не все).
            /// </summary>
            SEND_NOT_FULL = -10496,

            /// <summary>
            /// Не отправлен.
            /// </summary>
            SEND_NOT_STARTED = -2894893,

            /// <summary>
            /// Ошибка отправки/приема.
            /// </summary>
            SEND_ERROR = -47872,
            
        }
        // ReSharper restore InconsistentNaming


        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор формы <see cref="SendedAnalysis"></see>.
        /// </summary>
        public SendedAnalysis()
        {
            // InitializeComponent has to run first, because SetLang writes to the controls it
            // creates.
            InitializeComponent();
            // This overload leaves dm unset, and every query path in the form goes through dm.
            SetLang();
        }

        /// <summary>
        /// Конструктор формы <see cref="SendedAnalysis"></see>.
        /// </summary>
        /// <param name="dm">Объект для обращения к БД.</param>
        public SendedAnalysis(DM dm)
        {
            InitializeComponent();
            SetLang();
            // dm is readonly and is assigned only here.
            this.dm = dm;
        }
        #endregion

        #region Методы

        /// <summary>
        /// Replaces the designer texts with resource strings; it can be called again later to
        /// relabel an open form.
        /// </summary>
        public void SetLang()
        {
            Text = CommonResource.mnSendedAnalysis;
            var from = CommonResource.lblFrom;
            // Upper-cases only the first character of the resource text, so an empty resource
            // string would throw on from[0].
            lblFrom.Text = char.ToUpper(from[0]) + from.Substring(1);
            var to = CommonResource.lblTo;
            lblTo.Text = char.ToUpper(to[0]) + to.Substring(1);
            btnRefresh.Text = CommonResource.btRefresh;
            lblTime.Text = CommonResource.lblTime;
            cbNotFull.Text = CommonResource.cbNotSuc;
            chbSeveralTimes.Text = CommonResource.chbSeveralTimes;
            lblSendOK.Text = CommonResource.lblInOut;
            lblSendError.Text = CommonResource.lblInOutErr;
            lblSendNotFull.Text = CommonResource.lblUnStable;
            lblSendNotStarted.Text = CommonResource.lblStartErr;
            rbtHalfHour.Text = CommonResource.rb30min;
            rbtHour.Text = CommonResource.rb60min;
            rbtMetrage.Text = CommonResource.rbPokaz;
            // Each space becomes a line break, so the check box label shows one word per line in
            // its two-line-high box.
            chbDiffs.Text = CommonResource.chbOnlyDiff.Replace(" ", "\r\n");
            hgrMakets.Text = CommonResource.txtDispl;
            // Items are replaced by position, so this depends on the four items the designer adds;
            // their order also sets the mode index that LoadTree passes on.
            cbMaketsTreeMode.Items[0] = CommonResource.txtDispl0;
            cbMaketsTreeMode.Items[1] = CommonResource.txtDispl4;
            cbMaketsTreeMode.Items[2] = CommonResource.txtDispl3;
            cbMaketsTreeMode.Items[3] = CommonResource.txtDispl5;
            menInfo.Text = CommonResource.cInformation;
            headView.ValuesPrimary.Heading = CommonResource.txtDispl;
        }

        private void SendedAnalysis_Load(object sender, EventArgs e)
        {
            MainVar.FixFormIcon(this);
            // Size and location are applied only for a non-maximized window, which matches
            // FormClosing storing them only in that case.
            if (!(Config.Instance.SendedAnalysisFormState == FormWindowState.Maximized))
            {
                // A zero or negative stored size, as before the first save, keeps the designer
                // size.
                if (Config.Instance.SendedAnalysisSize.Width > 0 &&
                    Config.Instance.SendedAnalysisSize.Height > 0)
                {
                    Size = Config.Instance.SendedAnalysisSize;
                }

                // A negative stored coordinate keeps the designer position, so an off-screen
                // location saved while minimized is not restored.
                if (Config.Instance.SendedAnalysisPoint.X >= 0 &&
                    Config.Instance.SendedAnalysisPoint.Y >= 0)
                {
                    Location = Config.Instance.SendedAnalysisPoint;
                }
            }

            WindowState = Config.Instance.SendedAnalysisFormState;

            spcMain.SplitterDistance = Config.Instance.SendedAnalysisSpliterDist;
            spcData.SplitterDistance = Config.Instance.SendedAnalysisDataSpliterDist;

            // Setting index 0 raises cbMaketsTreeMode_SelectedIndexChanged, which loads the tree
            // once before the explicit LoadTree call below.
            cbMaketsTreeMode.SelectedIndex = 0;
            // PerformClick runs the show or hide handler, so the collapsed panel, button states
            // and panDataType follow the saved choice. The show path calls ShowDiffs(true) here,
            // before the grid has rows, so it works with the fallback id "0".
            if (Config.Instance.SendedAnalysisDiffsCollapsed)
            {
                btnHideDiffs.PerformClick();
            }
            else
            {
                btnShowDiffs.PerformClick();
            }

            LoadTree();
            // Must come before LoadFilters, which selects an index in the list filled here.
            LoadDateType();
            LoadFilters();

            // These grid handlers are attached only after the tree and filters are loaded.
            gridMakets.CellPainting += gridMakets_CellPainting;
            gridMakets.CurrentCellChanged += gridMakets_CurrentCellChanged;
        }

        private void SendedAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a non-maximized window's bounds are stored, so a maximized close keeps the last
            // normal size for the next open.
            if (!(WindowState == FormWindowState.Maximized))
            {
                Config.Instance.SendedAnalysisSize = Size;
                Config.Instance.SendedAnalysisPoint = Location;
            }

            // These values are read back in SendedAnalysis_Load, in the same order of meaning.
            Config.Instance.SendedAnalysisFormState = WindowState;
            Config.Instance.SendedAnalysisSpliterDist = spcMain.SplitterDistance;
            Config.Instance.SendedAnalysisDataSpliterDist = spcData.SplitterDistance;
            Config.Instance.SendedAnalysisDiffsCollapsed = spcData.Panel1Collapsed;

            SaveFilters();
            // Widths are stored only once ShowDiffs has built columns, so an empty details grid
            // does not write over the saved widths.
            if (grdData.Columns.Count > 0)
            {
                MainVar.SaveGridColumnsWidth("SendedAnalysisGrdData", grdData);
            }

            // Persists every Config value set above and in SaveFilters.
            Config.Instance.Save();
        }

        /// <summary>
        /// Метод устанавливает состояния фильтров для отображения. 
        /// </summary>
        private void LoadFilters()
        {
            // An index the four-item list cannot take throws, and the first option is used
            // instead. Setting the index raises cbbDateType_SelectedIndexChanged, which may change
            // the check boxes before the lines below.
            try { cbbDateType.SelectedIndex = Config.Instance.SendedAnalysisCbbDateType; }
            catch { cbbDateType.SelectedIndex = 0; }

            // These are set after the date type, so the stored values replace whatever the change
            // handler wrote.
            cbNotFull.Checked = Config.Instance.SendedAnalysisCbNotFull;
            chbSeveralTimes.Checked = Config.Instance.SendedAnalysisChbSeveralTimes;
            chbDiffs.Checked = Config.Instance.SendedAnalysisChbDiffs;
            // Both calendars mark the current day, replacing the fixed dates set in the designer.
            EdDtStart.CalendarTodayDate = EdDtEnd.CalendarTodayDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Метод сохраняет состояния фильтров для графика. 
        /// </summary>
        private void SaveFilters()
        {
            // LoadFilters reads these back on the next open.
            Config.Instance.SendedAnalysisCbbDateType = cbbDateType.SelectedIndex;
            Config.Instance.SendedAnalysisCbNotFull = cbNotFull.Checked;
            Config.Instance.SendedAnalysisChbSeveralTimes = chbSeveralTimes.Checked;
        }

        private void LoadDateType()
        {
            // The order sets the meaning of the index used across the form: 0 filters on the
            // archive column dt, 1 on dtdata, 2 is one period column and 3 is month columns.
            cbbDateType.Items.Clear();
            cbbDateType.Items.AddRange(new[] { CommonResource.cByMaketDate, CommonResource.cByDataDate, CommonResource.cPeriod,
                                         CommonResource.cByMonth});
        }

        /// <summary>
        /// Метод ищет и возвращает имя макета по его коду.
        /// </summary>
        /// <param name="id">Код компонента.</param>
        /// <returns></returns>
        private string GetTaskNameById(int id)
        {
            // The answer is read from the tblTaskName table of the shared ds; with no row an empty
            // string is returned.
            var sqlQuery = string.Format("SELECT taskname FROM ms_tasks WHERE idtask = {0}", id);
            dm.ExecQry(ds, "tblTaskName", sqlQuery);
            return ds.Tables["tblTaskName"].Rows.Count > 0 ? ds.Tables["tblTaskName"].Rows[0][0].ToString() : string.Empty;
        }

        /// <summary>
        /// Метод загружает дерево компонентов.
        /// </summary>
        private void LoadTree()
        {
            // Uses the current tree mode index and sortBtn order; it also runs on a mode change
            // and on a sort click.
            LoadMaketTree.LoadTree(tvMaketsTree, null, dm, MainVar.ilConfTree, cbMaketsTreeMode.SelectedIndex, string.Empty, TreeControl.ToTreeSort(sortBtn.SortOrder));
        }

        /// <summary>
        /// Метод для получения Id компонент для выборки макетов
        /// </summary>
        /// <param name="strIds">Id компонентов отделенных ,</param>
        /// <returns>список выбранных компонентов</returns>
        private List<MaketTreeNode> GetTasksIds(out string strIds)
        {
            List<MaketTreeNode> tasksNodes;
            // With no selection, or a folder with no leaves, the id list is "0", which RefreshData
            // treats as "nothing to show".
            var node = (MaketTreeNode)tvMaketsTree.SelectedNode;
            if (node != null)
            {
                string ids;
                tasksNodes = GetNodeIds(node, out ids);
                // For example, a folder holding tasks 5 and 7 gives strIds "5,7" and those two
                // nodes.
                strIds = string.IsNullOrEmpty(ids) ? "0" : ids;
            }
            else
            {
                strIds = "0";
                tasksNodes = new List<MaketTreeNode>();
            }

            return tasksNodes;
        }

        /// <summary>
        /// Walks the subtree depth first and returns only leaf task nodes; strIds is their
        /// comma-joined ids.
        /// </summary>
        private List<MaketTreeNode> GetNodeIds(MaketTreeNode node, out string strIds)
        {
            var nodes = new List<MaketTreeNode>();
            // A leaf always yields its own id, so only a folder can yield an empty string.
            if (node.IsDir)
            {
                var ids = new System.Text.StringBuilder();
                foreach (MaketTreeNode subNode in node.Nodes)
                {
                    string s;
                    var subNodes = GetNodeIds(subNode, out s);
                    // Empty subfolders give "", and skipping them avoids ",,". For example, a
                    // folder {3, {}, {8, 9}} builds "3,8,9," and is trimmed to "3,8,9".
                    if (!string.IsNullOrEmpty(s))
                    {
                        ids.AppendFormat("{0},", s);
                        nodes.AddRange(subNodes);
                    }
                }
                strIds = ids.ToString().Trim(',');
            }
            else
            {
                strIds = node.Id.ToString();
                nodes.Add(node);
            }

            return nodes;
        }

        /// <summary>
        /// Joins the idarc values of the rows, e.g. rows 10 and 12 give "10,12". No rows give an
        /// empty string, which ShowDiffs and cnmCell_Opening treat as no archives.
        /// </summary>
        private string GetIdArcs(DataRow[] rows)
        {
            string strIds = string.Empty;
            foreach (DataRow row in rows)
            {
                 strIds += row["idarc"] + ",";
            }
            return strIds.TrimEnd(',');
        }

        /// <summary>
        /// Метод обновляет данные на форме.
        /// </summary>
        private void RefreshData()
        {
            // Rows and columns are both cleared, because the column set depends on the date mode
            // and range.
            Cursor.Current = Cursors.WaitCursor;
            gridMakets.Rows.Clear();
            gridMakets.Columns.Clear();
            gridMakets.AutoGenerateColumns = false;

            // Month mode counts as period mode too; the single-column layout is the case byPeriod
            // && !byMonth, i.e. index 2.
            bool byMonth = cbbDateType.SelectedIndex == 3;
            bool byPeriod = byMonth || cbbDateType.SelectedIndex == 2;
            string tasksIds;
            var tasksNodes = GetTasksIds(out tasksIds);
            if (tasksIds == "0")
            {
                return;
            }


            // The range is half-open. By day, a start of 01.03 and an end of 03.03 give [01.03,
            // 04.03), so the end day is included. By month, 14.03 to 02.05 become [01.03, 01.06).
            var dtStart = byMonth ? new DateTime(EdDtStart.Value.Year, EdDtStart.Value.Month, 1) : EdDtStart.Value.Date;
            var dtEnd = byMonth ? new DateTime(EdDtEnd.Value.Year, EdDtEnd.Value.Month, 1).AddMonths(1) : EdDtEnd.Value.Date.AddDays(1);
            // Index 0 filters on dt and the other modes on dtdata; rows come ordered by dt, so
            // Last() further down is the latest archive of a cell.
            var sqlQryTasksArcs = String.Format(@"
SELECT idarc, idtask, ismanual, result, dt, dtdata
FROM ms_archive
WHERE idtask in ({0}) AND {1} >= {2} AND {1} < {3} AND isdel = 0
ORDER BY dt", tasksIds, cbbDateType.SelectedIndex == 0 ? "dt" : "dtdata", MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
            // If the query fails, the grid stays empty.
            if (!dm.ExecQry(ds, "tblTasks", sqlQryTasksArcs))
            {
                return;
            }

            Color defColor = Color.White;
            string[] arrSendInfo;
            string Prz = string.Empty;
            string InOut = string.Empty;

            int idx = gridMakets.Columns.Add("name", CommonResource.colTask);
            gridMakets.Columns[idx].Width = 150;

            var colDateFormat = byMonth ? "MM.yyyy" : "dd.MM.yyyy";

            // The period header prints dtEnd, which is the exclusive end; a picked end of 03.03 is
            // shown as 04.03.
            if (byPeriod && !byMonth)
            {
                idx = gridMakets.Columns.Add("colPeriod", string.Format("{0:dd.MM.yyyy} - {1:dd.MM.yyyy}", dtStart, dtEnd));
                gridMakets.Columns[idx].Width = 150;
                gridMakets.Columns[idx].FillWeight = 1;
                gridMakets.Columns[idx].DefaultCellStyle.Alignment = gridMakets.Columns[idx].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridMakets.Columns[idx].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            else
            {
                // Each column's name is its displayed date text; ShowInfo parses that name back
                // into a DateTime.
                for (DateTime date = dtStart; date < dtEnd; date = byMonth ? date.AddMonths(1).Date : date.AddDays(1).Date)
                {
                    idx = gridMakets.Columns.Add(date.ToString(colDateFormat), date.ToString(colDateFormat));
                    gridMakets.Columns[idx].Width = byMonth ? 100 : 70;
                    gridMakets.Columns[idx].FillWeight = 1;
                    gridMakets.Columns[idx].DefaultCellStyle.Alignment = gridMakets.Columns[idx].HeaderCell.Style.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;
                    gridMakets.Columns[idx].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }

            // The hidden taskId column is added after the date columns, so they follow "name"
            // directly.
            gridMakets.Columns.Add("taskId", string.Empty);
            gridMakets.Columns["taskId"].Visible = false;

            foreach (var taskNode in tasksNodes)
            {
                // A flag starts true when its filter is off, so the row shows. With the filter on
                // it starts false and only a matching cell can set it. For example, with cbNotFull
                // checked and every cell OK, NotFull stays false and the row is hidden at the end.
                bool NotFull = !cbNotFull.Checked;
                bool SeveralTimes = !chbSeveralTimes.Checked;
                idx = gridMakets.Rows.Add();
                gridMakets.Rows[idx].Cells["name"].Value = taskNode.NameEnt;
                gridMakets.Rows[idx].Cells["taskId"].Value = taskNode.Id;
                gridMakets["name", idx].Style.BackColor = defColor;
                gridMakets["taskId", idx].Style.BackColor = defColor;
                // In period mode the step jumps straight to dtEnd, so the body runs once; month
                // mode steps by months, the others by days.
                for (DateTime date = dtStart; date < dtEnd; date = byPeriod ? (byMonth ? date.AddMonths(1).Date : dtEnd) : date.AddDays(1).Date)
                {
                    DataRow[] tableRows;
                    if (byPeriod && !byMonth)
                    {
                        // The SQL already limited the range, so the single period cell takes every
                        // row of the task.
                        tableRows = ds.Tables["tblTasks"].Select(string.Format("idtask = {0}", taskNode.Id));
                    }
                    else
                    {
                        // Uses the same date column as the SQL and a half-open day or month
                        // window, sorted by dt.
                        tableRows = ds.Tables["tblTasks"].Select(string.Format("idtask = {0} AND {1} >= '{2}' AND {1} < '{3}'", taskNode.Id,
                            cbbDateType.SelectedIndex == 0 ? "dt" : "dtdata", date, byMonth ? date.AddMonths(1) : date.AddDays(1)), "dt");
                    }

                    // One cell with two or more archives is enough to show the row when that
                    // filter is on.
                    if (chbSeveralTimes.Checked && tableRows.Length > 1)
                    {
                        SeveralTimes = true;
                    }

                    var colName = (byPeriod && !byMonth) ? "colPeriod" : date.ToString(colDateFormat);
                    //Если направление отправка
                    if (taskNode.Direction == TrDirs.SENDING)
                    {
                        // Reads the latest row's result split on ':'. The text before '%' in the
                        // second part is the percent and the third part is the status, e.g.
                        // "…:100%:Ok" gives Prz "100" and InOut "Ok". Prz and InOut keep values
                        // from earlier cells, but those are only read when rows exist.
                        if (tableRows.Length > 0)
                        {
                            arrSendInfo = tableRows.Last()["result"].ToString().Split(':');
                            Prz = arrSendInfo[1].Substring(0, arrSendInfo[1].IndexOf('%'));
                            InOut = arrSendInfo[2];
                        }

                        // A cell is OK only for exactly one archive at 100% with status "Ok". Two
                        // archives whose last one is "100%:Ok" fall to the final branch: not-full
                        // colour and value 2.
                        if (tableRows.Length == 0)
                        {
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_NOT_STARTED);
                            gridMakets[colName, idx].Value = 0;
                        }
                        else if (tableRows.Length == 1 && Convert.ToDouble(Prz) == 100 && InOut == "Ok")
                        {
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_OK);
                            gridMakets[colName, idx].Value = 1;
                        }
                        else if (InOut.ToLower().StartsWith("ошибка") || //Если сведение 'Ошибка'
                                 InOut.ToLower().StartsWith("помилка") ||
                                 InOut.ToLower().StartsWith("error") ||
                                 InOut.ToLower().StartsWith("3"))
                        {
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_ERROR);
                            gridMakets[colName, idx].Value = tableRows.Length;
                            // With the "only failed" filter on, an error or not-full cell makes
                            // the row visible.
                            if (cbNotFull.Checked) NotFull = true;
                        }
                        else
                        {
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_NOT_FULL);
                            gridMakets[colName, idx].Value = tableRows.Length;
                            if (cbNotFull.Checked) NotFull = true;
                        }

                        // The row Tag holds the direction for ShowInfo.
                        gridMakets.Rows[idx].Tag = TrDirs.SENDING;
                    }
                    else if (taskNode.Direction == TrDirs.RECEIVING)
                    {
                        // Every archive is checked. allOk needs every percent to be 100 and allErr
                        // every percent to be 0; with no rows both stay true, which is why the
                        // empty case is tested first. Percents 100 and 0 give neither, so the cell
                        // is not-full.
                        bool allOk = true;
                        bool allErr = true;
                        //анализируем если принят то зеленый, если не пришло то красный, если есть ошибочные (-1), Warning (-2) (или пришло не очень - неполный пакет) то желтый
                        foreach (DataRow row in tableRows)
                        {
                            arrSendInfo = row["result"].ToString().Split(':');
                            Prz = arrSendInfo[1].Substring(0, arrSendInfo[1].IndexOf('%'));
                            InOut = arrSendInfo[2];
                            if (Convert.ToDouble(Prz) != 100)
                                allOk = false;
                            if (Convert.ToDouble(Prz) != 0)
                                allErr = false;
                        }
                        if (tableRows.Length == 0)
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_NOT_STARTED);
                        else if (allOk)
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_OK);
                        else if (allErr)
                        {
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_ERROR);
                            // Here NotFull is set whether or not cbNotFull is checked.
                            NotFull = true;
                        }
                        else
                        {
                            gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_NOT_FULL);
                            NotFull = true;
                        }

                        gridMakets[colName, idx].Value = tableRows.Length;
                        gridMakets.Rows[idx].Tag = TrDirs.RECEIVING;
                    }
                    else
                    {
                        // A task whose direction is neither sending nor receiving gets the
                        // not-full colour and its count; ShowInfo refuses UNKNOWN rows.
                        gridMakets[colName, idx].Style.BackColor = Color.FromArgb((int)MaketState.SEND_NOT_FULL);
                        gridMakets[colName, idx].Value = tableRows.Length;
                        gridMakets.Rows[idx].Tag = TrDirs.UNKNOWN;
                    }

                    // The archive id list for this cell; ShowDiffs and cnmCell_Opening read it
                    // back from the current cell.
                    gridMakets[colName, idx].Tag = GetIdArcs(tableRows);
                }

                // The row stays visible only when both filters are met.
                gridMakets.Rows[idx].Visible = NotFull & SeveralTimes;
            }

            Cursor.Current = Cursors.Default;
		}

		#endregion

        #region Обработка событий формы

        private void cbMaketsTreeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tree mode changed, so the tree is built again.
            LoadTree();
        }

        private void tvMaketsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Fills grdData with the data of the current cell's archives. With no usable cell Tag the
        /// id list is "0". checkType lets the detected data codes choose the radio button first.
        /// </summary>
        private void ShowDiffs(bool checkType)
        {
            string idArcs = "0";
            if (gridMakets.CurrentCell != null &&
                gridMakets.CurrentCell.Tag != null &&
                !string.IsNullOrEmpty(gridMakets.CurrentCell.Tag.ToString()))
            {
                idArcs = gridMakets.CurrentCell.Tag.ToString();
            }

            // Gives a table or null; null skips type detection.
            var tbl = dm.ExecQryNE("SELECT data_code FROM ms_archivedata WHERE idarc_ref in ({0})", idArcs);

            if (checkType && tbl != null && tbl.Rows.Count > 0)
            {
                // The handlers are taken off so that checking a radio button here does not call
                // ShowDiffs(false) while the type is still being chosen.
                rbtHalfHour.CheckedChanged -= DataType_CheckedChanged;
                rbtHour.CheckedChanged -= DataType_CheckedChanged;
                rbtMetrage.CheckedChanged -= DataType_CheckedChanged;

                var codes = tbl.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["data_code"])).Distinct().ToList();
                // All codes 76 or higher select metrage.
                if (codes.Min() >= 76) //Детализация по метражу, начиная с 76 --> нет детализации по часам.
                {
                    rbtMetrage.Checked = true;
                }
                else if (codes.Where(c => c != 0).DefaultIfEmpty(0).Min() >= 26 && codes.Max() <= 75) //501Код - общий показатель. 0-25 детализация по часам (часовка).
                {
                    rbtHalfHour.Checked = true;
                }
                else if (codes.Min() >= 0 && codes.Max() <= 25) //0-23 детализация по часам (часовка).
                {
                    rbtHour.Checked = true;
                }

                // Re-attached so that a user's click on a radio button redraws the details again.
                rbtHalfHour.CheckedChanged += DataType_CheckedChanged;
                rbtHour.CheckedChanged += DataType_CheckedChanged;
                rbtMetrage.CheckedChanged += DataType_CheckedChanged;
            }

            MaketDataType dataType;
            // Period and month modes set the data type regardless of the radio buttons.
            if (cbbDateType.SelectedIndex == 2)
            {
                dataType = MaketDataType.Period;
            }
            else if (cbbDateType.SelectedIndex == 3)
            {
                dataType = MaketDataType.Month;
            }
            else if (rbtHalfHour.Checked)
            {
                dataType = MaketDataType.HalfHours;
            }
            else if (rbtHour.Checked)
            {
                dataType = MaketDataType.Hours;
            }
            else if (rbtMetrage.Checked)
            {
                dataType = MaketDataType.Metrages;
            }
            else
            {
                dataType = MaketDataType.None;
            }

            // Widths are saved before the grid is rebuilt and restored after it, so a user's
            // column widths survive each redisplay.
            if (grdData.Columns.Count > 0)
            {
                MainVar.SaveGridColumnsWidth("SendedAnalysisGrdData", grdData);
            }
            // The end passed on is the picked end date plus one day, an exclusive bound as in
            // RefreshData's day mode.
            MaketDataAnalizer.MaketDetailsToGrid(idArcs, dataType, grdData, chbDiffs.Checked, EdDtStart.Value.Date, EdDtEnd.Value.Date.AddDays(1));

            if (grdData.Columns.Count > 0)
            {
                MainVar.RestoreGridColumnsWidth("SendedAnalysisGrdData", grdData, true);
            }
            MainVar.CreateGridMenu(grdData);

            //Код блокирует возможность сортировки.
            grdData.Columns.Cast<DataGridViewColumn>().ToList().ForEach(c => c.SortMode = DataGridViewColumnSortMode.NotSortable);
        }
         
        private void ShowInfo()
        {
            try
            {
                // Period and month columns have no single day to pass to the dialog, so no info is
                // shown.
                if (cbbDateType.SelectedIndex == 2 || cbbDateType.SelectedIndex == 3)
                {
                    return;
                }
                // If the dialog is already visible, the call closes it instead.
                if (!formInfo.Visible)
                {
                    var state = Convert.ToInt32(gridMakets.CurrentCell.Value);
                    var x = gridMakets.CurrentCell.ColumnIndex;
                    var y = gridMakets.CurrentCell.RowIndex;
                    // Value 0 means no archives; tasks of unknown direction are also skipped.
                    if (state == 0 || (TrDirs)gridMakets.Rows[y].Tag == TrDirs.UNKNOWN)
                    {
                        return;
                    }
                    var id = Convert.ToInt32(gridMakets["taskId", y].Value);
                    // The column name is the "dd.MM.yyyy" text set in RefreshData. On the name
                    // column the conversions throw, and the empty catch makes the call do nothing.
                    var date = Convert.ToDateTime(gridMakets.Columns[x].Name);
                    var direction = (TrDirs)gridMakets.Rows[y].Tag;
                    // A new dialog is made for each call; the last argument says whether dates
                    // come from the archive date (index 0).
                    formInfo = new SendedAnalisysInfo(id, date, direction, dm, cbbDateType.SelectedIndex == 0);
                    formInfo.Text = string.Format(CommonResource.txtInfoDetail, gridMakets["name", y].Value, date);
                    // Modal, owned by this form.
                    formInfo.ShowDialog(this);
                }
                else
                {
                    formInfo.Close();
                }
            }
            catch { }
        }

        private void gridMakets_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowInfo();
        }

        private void DataType_CheckedChanged(object sender, EventArgs e)
        {
            // A radio button or chbDiffs change redisplays the details without detecting the type
            // again.
            ShowDiffs(false);
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void cbbDateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            chbSeveralTimes.Visible = cbbDateType.SelectedIndex == 0;
            // Period and month modes hide the row filters and the data-type panel.
            cbNotFull.Visible = cbbDateType.SelectedIndex != 2 && cbbDateType.SelectedIndex != 3;
            chbSeveralTimes.Visible = cbbDateType.SelectedIndex != 2 && cbbDateType.SelectedIndex != 3;
            panDataType.Visible = cbbDateType.SelectedIndex != 2 && cbbDateType.SelectedIndex != 3;

            // The hidden filters are also cleared, so RefreshData does not hide rows in these
            // modes.
            if (cbbDateType.SelectedIndex == 2 || cbbDateType.SelectedIndex == 3)
            {
                cbNotFull.Checked = false;
                chbSeveralTimes.Checked = false;
                chbDiffs.Checked = false;
            }
            else
            {
                if (chbSeveralTimes.Visible)
                {
                    // Restores the stored "several times" choice when returning to a per-day mode.
                    chbSeveralTimes.Checked = Config.Instance.SendedAnalysisChbSeveralTimes;
                }
                else
                {
                    Config.Instance.SendedAnalysisChbSeveralTimes = chbSeveralTimes.Checked;
                    chbSeveralTimes.Checked = false;
                } 
            }
            
            // Month mode shows only month and year in both pickers.
            if (cbbDateType.SelectedIndex == 3)
            {
                EdDtStart.Format = EdDtEnd.Format = DateTimePickerFormat.Custom;
                EdDtStart.CustomFormat = EdDtEnd.CustomFormat = "MM.yyyy";
            }
            else
            {
                EdDtStart.Format = EdDtEnd.Format = DateTimePickerFormat.Short;
            }
        }

        private void btnShowDiffs_Click(object sender, EventArgs e)
        {
            btnShowDiffs.Enabled = false;
            btnHideDiffs.Enabled = true;
            // Expands the details panel and loads it for the current cell at once.
            spcData.Panel2Collapsed = false;
            panDataType.Visible = cbbDateType.SelectedIndex != 2 && cbbDateType.SelectedIndex != 3;
            ShowDiffs(true);
        }

        private void btnHideDiffs_Click(object sender, EventArgs e)
        {
            btnShowDiffs.Enabled = true;
            btnHideDiffs.Enabled = false;
            // While collapsed, gridMakets_SelectionChanged skips ShowDiffs.
            spcData.Panel2Collapsed = true;
            panDataType.Visible = false;
        }

        private void cnmCell_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only for a cell whose Tag lists archives, and not in period or month
            // mode.
            if (gridMakets.CurrentCell == null ||
                gridMakets.CurrentCell.Tag == null || cbbDateType.SelectedIndex == 2 || cbbDateType.SelectedIndex == 3 ||
                string.IsNullOrEmpty(gridMakets.CurrentCell.Tag.ToString()))
            {
                e.Cancel = true;
            }
        }

        private void gridMakets_SelectionChanged(object sender, EventArgs e)
        {
            if (gridMakets.CurrentCell != null)
            {
                // Selection colour is set to the cell's own status colour, so a selected cell
                // keeps showing its status; bold marks it instead.
                gridMakets.CurrentCell.Style.SelectionBackColor = gridMakets.CurrentCell.Style.BackColor;
                gridMakets.CurrentCell.Style.Font = new Font(gridMakets.DefaultCellStyle.Font, FontStyle.Bold);
            }
            // While the details panel is open, it follows the selection.
            if (!spcData.Panel2Collapsed)
            {
                ShowDiffs(true);
            }
        }

        private void menInfo_Click(object sender, EventArgs e)
        {
            ShowInfo();
        }

        private void gridMakets_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click first makes the clicked cell current, so cnmCell_Opening and ShowInfo
            // see that cell; header clicks (index -1) are ignored.
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                gridMakets.CurrentCell = gridMakets[e.ColumnIndex, e.RowIndex];
            }
        }

        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
             // A new sort order rebuilds the tree.
             LoadTree();
        }

        private void gridMakets_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Returns the cell being left to a regular font, undoing the bold set on selection.
            gridMakets.CurrentCell.Style.Font = new Font(gridMakets.DefaultCellStyle.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Добавляет синий бордюр вокруг клетки, которая была выбрана при клике
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridMakets_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Draws a 1-pixel blue frame inset one pixel inside the current cell only.
            if (gridMakets.CurrentCell != null &&
                e.ColumnIndex == gridMakets.CurrentCell.ColumnIndex &&
                e.RowIndex == gridMakets.CurrentCell.RowIndex)
            {
                var rec = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
                var pen = new Pen(Color.Blue, 1);
                e.Graphics.DrawRectangle(pen, rec);
            }
        }

        private void gridMakets_CurrentCellChanged(object sender, EventArgs e)
        {
            // Repaints the whole grid, so the frame disappears from the old cell and is drawn on
            // the new one.
            gridMakets.Invalidate();
        }
		#endregion

        #region Код конструктора форм

        /// <summary>
        /// Fields created by InitializeComponent; components owns the context menu cnmCell.
        /// </summary>
        private IContainer components;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private KryptonPanel panFilters;
        private Panel panel4;
        private Panel panel2;
        private Panel panel1;
        private KryptonDateTimePicker EdDtStart;
        private KryptonLabel lblFrom;
        private KryptonLabel lblSendNotFull;
        private KryptonLabel lblSendNotStarted;
        private KryptonLabel lblSendOK;
        private KryptonSplitContainer spcMain;
        private Panel panel3;
        private KryptonLabel lblSendError;
        private KryptonDateTimePicker EdDtEnd;
        private KryptonLabel lblTo;
        private KryptonLabel lblTime;
        private KryptonCheckBox cbNotFull;
        private SelectTime stmTime;
        private KryptonCheckBox chbSeveralTimes;
        private KryptonSplitContainer spcData;
        public KryptonDataGridView grdData;
        private KryptonPanel panDataType;
        private KryptonRadioButton rbtMetrage;
        private KryptonRadioButton rbtHour;
        private KryptonRadioButton rbtHalfHour;
        private KryptonButton btnRefresh;
        private KryptonComboBox cbbDateType;
        private KryptonCheckBox chbDiffs;
        private KryptonPanel panDiffs;
        private KryptonButton btnShowDiffs;
        private KryptonDataGridView gridMakets;
        private KryptonButton btnHideDiffs;
        private ContextMenuStrip cnmCell;
        private ToolStripMenuItem menInfo;
        private KryptonHeaderGroup hgrMakets;
        private KryptonHeaderGroup headView;
        private ButtonSpecHeaderGroup BTShowMaketTreeMode;
        private KryptonPanel kryptonPanel1;
        private KryptonPanel kryptonPanel2;
        private KryptonComboBox cbMaketsTreeMode;
        private ARM.Common.SortButton sortBtn;
        private TreeView tvMaketsTree;

        /// <summary>
        /// Builds the layout: the tree with its mode combo and sort button on the left, and on the
        /// right the filter panel above a horizontal split of the status grid and the details grid.
        /// Most texts set here are replaced at run time by SetLang and LoadDateType.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(SendedAnalysis));
            this.panFilters = new KryptonPanel();
            this.cbbDateType = new KryptonComboBox();
            this.btnRefresh = new KryptonButton();
            this.panDataType = new KryptonPanel();
            this.chbDiffs = new KryptonCheckBox();
            this.rbtMetrage = new KryptonRadioButton();
            this.rbtHour = new KryptonRadioButton();
            this.rbtHalfHour = new KryptonRadioButton();
            this.chbSeveralTimes = new KryptonCheckBox();
            this.stmTime = new SelectTime();
            this.panel4 = new Panel();
            this.cbNotFull = new KryptonCheckBox();
            this.lblTime = new KryptonLabel();
            this.EdDtStart = new KryptonDateTimePicker();
            this.EdDtEnd = new KryptonDateTimePicker();
            this.lblTo = new KryptonLabel();
            this.panel3 = new Panel();
            this.lblSendError = new KryptonLabel();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.lblFrom = new KryptonLabel();
            this.lblSendNotFull = new KryptonLabel();
            this.lblSendNotStarted = new KryptonLabel();
            this.lblSendOK = new KryptonLabel();
            this.spcMain = new KryptonSplitContainer();
            this.tvMaketsTree = new TreeView();
            this.hgrMakets = new KryptonHeaderGroup();
            this.headView = new KryptonHeaderGroup();
            this.BTShowMaketTreeMode = new ButtonSpecHeaderGroup();
            this.kryptonPanel1 = new KryptonPanel();
            this.kryptonPanel2 = new KryptonPanel();
            this.cbMaketsTreeMode = new KryptonComboBox();
            this.sortBtn = new ARM.Common.SortButton();
            this.spcData = new KryptonSplitContainer();
            this.gridMakets = new KryptonDataGridView();
            this.cnmCell = new ContextMenuStrip(this.components);
            this.menInfo = new ToolStripMenuItem();
            this.panDiffs = new KryptonPanel();
            this.btnHideDiffs = new KryptonButton();
            this.btnShowDiffs = new KryptonButton();
            this.grdData = new KryptonDataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.panFilters)).BeginInit();
            this.panFilters.SuspendLayout();
            ((ISupportInitialize)(this.cbbDateType)).BeginInit();
            ((ISupportInitialize)(this.panDataType)).BeginInit();
            this.panDataType.SuspendLayout();
            ((ISupportInitialize)(this.spcMain)).BeginInit();
            ((ISupportInitialize)(this.spcMain.Panel1)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.spcMain.Panel2)).BeginInit();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((ISupportInitialize)(this.hgrMakets)).BeginInit();
            ((ISupportInitialize)(this.hgrMakets.Panel)).BeginInit();
            this.hgrMakets.Panel.SuspendLayout();
            this.hgrMakets.SuspendLayout();
            ((ISupportInitialize)(this.headView)).BeginInit();
            ((ISupportInitialize)(this.headView.Panel)).BeginInit();
            this.headView.Panel.SuspendLayout();
            this.headView.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((ISupportInitialize)(this.cbMaketsTreeMode)).BeginInit();
            ((ISupportInitialize)(this.spcData)).BeginInit();
            ((ISupportInitialize)(this.spcData.Panel1)).BeginInit();
            this.spcData.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.spcData.Panel2)).BeginInit();
            this.spcData.Panel2.SuspendLayout();
            this.spcData.SuspendLayout();
            ((ISupportInitialize)(this.gridMakets)).BeginInit();
            this.cnmCell.SuspendLayout();
            ((ISupportInitialize)(this.panDiffs)).BeginInit();
            this.panDiffs.SuspendLayout();
            ((ISupportInitialize)(this.grdData)).BeginInit();
            this.SuspendLayout();
            // 
            // panFilters
            // 
            this.panFilters.Controls.Add(this.cbbDateType);
            this.panFilters.Controls.Add(this.btnRefresh);
            this.panFilters.Controls.Add(this.panDataType);
            this.panFilters.Controls.Add(this.chbSeveralTimes);
            this.panFilters.Controls.Add(this.stmTime);
            this.panFilters.Controls.Add(this.panel4);
            this.panFilters.Controls.Add(this.cbNotFull);
            this.panFilters.Controls.Add(this.lblTime);
            this.panFilters.Controls.Add(this.EdDtStart);
            this.panFilters.Controls.Add(this.EdDtEnd);
            this.panFilters.Controls.Add(this.lblTo);
            this.panFilters.Controls.Add(this.panel3);
            this.panFilters.Controls.Add(this.lblSendError);
            this.panFilters.Controls.Add(this.panel2);
            this.panFilters.Controls.Add(this.panel1);
            this.panFilters.Controls.Add(this.lblFrom);
            this.panFilters.Controls.Add(this.lblSendNotFull);
            this.panFilters.Controls.Add(this.lblSendNotStarted);
            this.panFilters.Controls.Add(this.lblSendOK);
            this.panFilters.Dock = DockStyle.Top;
            this.panFilters.Location = new Point(0, 0);
            this.panFilters.Name = "panFilters";
            this.panFilters.PanelBackStyle = (PaletteBackStyle)55;
            this.panFilters.Size = new Size(888, 75);
            this.panFilters.TabIndex = 2;
            // 
            // cbbDateType
            // 
            this.cbbDateType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbDateType.DropDownWidth = 139;
            this.cbbDateType.Items.AddRange(new object[] {
            "по дате макета",
            "по дате данных",
            "за период",
            "за месяц"});
            this.cbbDateType.Location = new Point(126, 3);
            this.cbbDateType.Name = "cbbDateType";
            this.cbbDateType.Size = new Size(139, 21);
            this.cbbDateType.TabIndex = 12;
            this.cbbDateType.SelectedIndexChanged += new EventHandler(this.cbbDateType_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(3, 49);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(117, 24);
            this.btnRefresh.TabIndex = 11;
            this.btnRefresh.Values.Text = "Обновить";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // panDataType
            // 
            this.panDataType.Controls.Add(this.chbDiffs);
            this.panDataType.Controls.Add(this.rbtMetrage);
            this.panDataType.Controls.Add(this.rbtHour);
            this.panDataType.Controls.Add(this.rbtHalfHour);
            this.panDataType.Location = new Point(481, 4);
            this.panDataType.Name = "panDataType";
            this.panDataType.PanelBackStyle = (PaletteBackStyle)55;
            this.panDataType.Size = new Size(188, 65);
            this.panDataType.TabIndex = 78;
            this.panDataType.Tag = "4";
            this.panDataType.Visible = false;
            // 
            // chbDiffs
            // 
            this.chbDiffs.Location = new Point(71, 16);
            this.chbDiffs.Name = "chbDiffs";
            this.chbDiffs.Size = new Size(117, 36);
            this.chbDiffs.TabIndex = 81;
            this.chbDiffs.Values.Text = "только\r\nнесовпадающие";
            this.chbDiffs.CheckedChanged += new EventHandler(this.DataType_CheckedChanged);
            // 
            // rbtMetrage
            // 
            this.rbtMetrage.Location = new Point(7, 42);
            this.rbtMetrage.Name = "rbtMetrage";
            this.rbtMetrage.Size = new Size(64, 20);
            this.rbtMetrage.TabIndex = 18;
            this.rbtMetrage.Values.ExtraText = " ";
            this.rbtMetrage.Values.Text = "Показ.";
            this.rbtMetrage.CheckedChanged += new EventHandler(this.DataType_CheckedChanged);
            // 
            // rbtHour
            // 
            this.rbtHour.Location = new Point(7, 22);
            this.rbtHour.Name = "rbtHour";
            this.rbtHour.Size = new Size(70, 20);
            this.rbtHour.TabIndex = 17;
            this.rbtHour.Values.ExtraText = " ";
            this.rbtHour.Values.Text = "60 мин.";
            this.rbtHour.CheckedChanged += new EventHandler(this.DataType_CheckedChanged);
            // 
            // rbtHalfHour
            // 
            this.rbtHalfHour.Checked = true;
            this.rbtHalfHour.Location = new Point(7, 1);
            this.rbtHalfHour.Name = "rbtHalfHour";
            this.rbtHalfHour.Size = new Size(70, 20);
            this.rbtHalfHour.TabIndex = 16;
            this.rbtHalfHour.Values.ExtraText = " ";
            this.rbtHalfHour.Values.Text = "30 мин.";
            this.rbtHalfHour.CheckedChanged += new EventHandler(this.DataType_CheckedChanged);
            // 
            // chbSeveralTimes
            // 
            this.chbSeveralTimes.Location = new Point(126, 49);
            this.chbSeveralTimes.Name = "chbSeveralTimes";
            this.chbSeveralTimes.Size = new Size(139, 20);
            this.chbSeveralTimes.TabIndex = 15;
            this.chbSeveralTimes.Values.Text = "больше одного раза";
            // 
            // stmTime
            // 
            this.stmTime.Interval = TimeSpan.Parse("00:30:00");
            this.stmTime.Location = new Point(827, 4);
            this.stmTime.Name = "stmTime";
            this.stmTime.Size = new Size(67, 21);
            this.stmTime.TabIndex = 12;
            this.stmTime.Value = TimeSpan.Parse("00:00:00");
            this.stmTime.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.LightGray;
            this.panel4.Location = new Point(271, 55);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(13, 11);
            this.panel4.TabIndex = 20;
            // 
            // cbNotFull
            // 
            this.cbNotFull.Location = new Point(126, 27);
            this.cbNotFull.Name = "cbNotFull";
            this.cbNotFull.Size = new Size(127, 20);
            this.cbNotFull.TabIndex = 13;
            this.cbNotFull.Values.Text = "только неудачные";
            // 
            // lblTime
            // 
            this.lblTime.Location = new Point(774, 4);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(49, 20);
            this.lblTime.TabIndex = 70;
            this.lblTime.Values.Text = "Время: ";
            this.lblTime.Visible = false;
            // 
            // EdDtStart
            // 
            this.EdDtStart.CalendarTodayDate = new DateTime(2015, 5, 14, 15, 1, 48, 0);
            this.EdDtStart.CalendarTodayText = "Сегодня:";
            this.EdDtStart.Format = DateTimePickerFormat.Short;
            this.EdDtStart.Location = new Point(34, 3);
            this.EdDtStart.Name = "EdDtStart";
            this.EdDtStart.PaletteMode = PaletteMode.Global;
            this.EdDtStart.Size = new Size(86, 21);
            this.EdDtStart.TabIndex = 9;
            // 
            // EdDtEnd
            // 
            this.EdDtEnd.CalendarTodayDate = new DateTime(2010, 1, 11, 0, 0, 0, 0);
            this.EdDtEnd.CalendarTodayText = "Сегодня:";
            this.EdDtEnd.Format = DateTimePickerFormat.Short;
            this.EdDtEnd.Location = new Point(34, 26);
            this.EdDtEnd.Name = "EdDtEnd";
            this.EdDtEnd.PaletteMode = PaletteMode.Global;
            this.EdDtEnd.Size = new Size(86, 21);
            this.EdDtEnd.TabIndex = 10;
            // 
            // lblTo
            // 
            this.lblTo.Location = new Point(0, 27);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(27, 20);
            this.lblTo.TabIndex = 24;
            this.lblTo.Values.Text = "По";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.OrangeRed;
            this.panel3.Location = new Point(271, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(13, 11);
            this.panel3.TabIndex = 22;
            // 
            // lblSendError
            // 
            this.lblSendError.Location = new Point(282, 15);
            this.lblSendError.Name = "lblSendError";
            this.lblSendError.Size = new Size(167, 20);
            this.lblSendError.TabIndex = 23;
            this.lblSendError.Values.Text = "- ошибка отправки/приема";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.YellowGreen;
            this.panel2.Location = new Point(271, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(13, 11);
            this.panel2.TabIndex = 18;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Gold;
            this.panel1.Location = new Point(271, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(13, 11);
            this.panel1.TabIndex = 16;
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new Point(0, 4);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(18, 20);
            this.lblFrom.TabIndex = 11;
            this.lblFrom.Values.Text = "C";
            // 
            // lblSendNotFull
            // 
            this.lblSendNotFull.Location = new Point(282, 32);
            this.lblSendNotFull.Name = "lblSendNotFull";
            this.lblSendNotFull.Size = new Size(193, 20);
            this.lblSendNotFull.TabIndex = 19;
            this.lblSendNotFull.Values.Text = "- нестабильная отправка/прием";
            // 
            // lblSendNotStarted
            // 
            this.lblSendNotStarted.Location = new Point(282, 50);
            this.lblSendNotStarted.Name = "lblSendNotStarted";
            this.lblSendNotStarted.Size = new Size(99, 20);
            this.lblSendNotStarted.TabIndex = 21;
            this.lblSendNotStarted.Values.Text = "- не стартовало";
            // 
            // lblSendOK
            // 
            this.lblSendOK.Location = new Point(282, -1);
            this.lblSendOK.Name = "lblSendOK";
            this.lblSendOK.Size = new Size(138, 20);
            this.lblSendOK.TabIndex = 17;
            this.lblSendOK.Values.Text = "- отправлено/принято";
            // 
            // spcMain
            // 
            this.spcMain.Cursor = Cursors.Default;
            this.spcMain.Dock = DockStyle.Fill;
            this.spcMain.FixedPanel = FixedPanel.Panel1;
            this.spcMain.Location = new Point(0, 0);
            this.spcMain.Margin = new Padding(0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Panel1.Controls.Add(this.tvMaketsTree);
            this.spcMain.Panel1.Controls.Add(this.hgrMakets);
            this.spcMain.Panel1MinSize = 150;
            this.spcMain.Panel2.Controls.Add(this.spcData);
            this.spcMain.Panel2.Controls.Add(this.panFilters);
            this.spcMain.SeparatorStyle = SeparatorStyle.HighProfile;
            this.spcMain.Size = new Size(1121, 610);
            this.spcMain.SplitterDistance = 228;
            this.spcMain.TabIndex = 5;
            // 
            // tvMaketsTree
            // 
            this.tvMaketsTree.BackColor = SystemColors.Info;
            this.tvMaketsTree.Dock = DockStyle.Fill;
            this.tvMaketsTree.FullRowSelect = true;
            this.tvMaketsTree.HideSelection = false;
            this.tvMaketsTree.Location = new Point(0, 54);
            this.tvMaketsTree.Name = "tvMaketsTree";
            this.tvMaketsTree.Size = new Size(228, 556);
            this.tvMaketsTree.TabIndex = 39;
            this.tvMaketsTree.AfterSelect += new TreeViewEventHandler(this.tvMaketsTree_AfterSelect);
            // 
            // hgrMakets
            // 
            this.hgrMakets.AutoSize = true;
            this.hgrMakets.Dock = DockStyle.Top;
            this.hgrMakets.GroupBackStyle = (PaletteBackStyle)55;
            this.hgrMakets.HeaderVisiblePrimary = false;
            this.hgrMakets.HeaderVisibleSecondary = false;
            this.hgrMakets.Location = new Point(0, 0);
            this.hgrMakets.Margin = new Padding(0);
            this.hgrMakets.Name = "hgrMakets";
            this.hgrMakets.Panel.Controls.Add(this.headView);
            this.hgrMakets.Panel.Controls.Add(this.sortBtn);
            this.hgrMakets.Size = new Size(228, 54);
            this.hgrMakets.TabIndex = 38;
            this.hgrMakets.ValuesPrimary.Heading = " ";
            this.hgrMakets.ValuesSecondary.Heading = " ";
            // 
            // headView
            // 
            this.headView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.headView.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] {
            this.BTShowMaketTreeMode});
            this.headView.HeaderVisibleSecondary = false;
            this.headView.Location = new Point(0, 0);
            this.headView.Name = "headView";
            this.headView.Panel.Controls.Add(this.kryptonPanel1);
            this.headView.Size = new Size(201, 51);
            this.headView.StateNormal.HeaderPrimary.Content.ShortText.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.headView.StateNormal.HeaderPrimary.Content.ShortText.ImageStyle = PaletteImageStyle.Inherit;
            this.headView.StateNormal.HeaderPrimary.Content.ShortText.Trim = PaletteTextTrim.Inherit;
            this.headView.TabIndex = 31;
            this.headView.ValuesPrimary.Heading = "Критерий отображения";
            this.headView.ValuesPrimary.Image = null;
            // 
            // BTShowMaketTreeMode
            // 
            this.BTShowMaketTreeMode.Style = PaletteButtonStyle.Inherit;
            this.BTShowMaketTreeMode.ToolTipStyle = LabelStyle.ToolTip;
            this.BTShowMaketTreeMode.Type = PaletteButtonSpecStyle.ArrowUp;
            this.BTShowMaketTreeMode.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonPanel2);
            this.kryptonPanel1.Dock = DockStyle.Fill;
            this.kryptonPanel1.Location = new Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new Size(199, 27);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.cbMaketsTreeMode);
            this.kryptonPanel2.Dock = DockStyle.Fill;
            this.kryptonPanel2.Location = new Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Padding = new Padding(3);
            this.kryptonPanel2.Size = new Size(199, 27);
            this.kryptonPanel2.TabIndex = 32;
            // 
            // cbMaketsTreeMode
            // 
            this.cbMaketsTreeMode.Dock = DockStyle.Fill;
            this.cbMaketsTreeMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMaketsTreeMode.DropDownWidth = 156;
            this.cbMaketsTreeMode.FormattingEnabled = true;
            this.cbMaketsTreeMode.Items.AddRange(new object[] {
            "По типу макета",
            "По направлению",
            "По транспорту",
            "Пользовательский"});
            this.cbMaketsTreeMode.Location = new Point(3, 3);
            this.cbMaketsTreeMode.Name = "cbMaketsTreeMode";
            this.cbMaketsTreeMode.Size = new Size(193, 21);
            this.cbMaketsTreeMode.TabIndex = 18;
            this.cbMaketsTreeMode.SelectedIndexChanged += new EventHandler(this.cbMaketsTreeMode_SelectedIndexChanged);
            // 
            // sortBtn
            // 
            this.sortBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sortBtn.Location = new Point(201, 0);
            this.sortBtn.Margin = new Padding(0);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.Size = new Size(26, 23);
            this.sortBtn.SortOrder = ARM.Common.TreeSortOrder.Number;
            this.sortBtn.TabIndex = 30;
            this.sortBtn.BtnSortClickEvent += new EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // spcData
            // 
            this.spcData.Cursor = Cursors.Default;
            this.spcData.Dock = DockStyle.Fill;
            this.spcData.FixedPanel = FixedPanel.Panel1;
            this.spcData.Location = new Point(0, 75);
            this.spcData.Name = "spcData";
            this.spcData.Orientation = Orientation.Horizontal;
            this.spcData.Panel1.Controls.Add(this.gridMakets);
            this.spcData.Panel1.Controls.Add(this.panDiffs);
            this.spcData.Panel1MinSize = 40;
            this.spcData.Panel2.Controls.Add(this.grdData);
            this.spcData.Panel2MinSize = 40;
            this.spcData.SeparatorStyle = SeparatorStyle.HighProfile;
            this.spcData.Size = new Size(888, 535);
            this.spcData.SplitterDistance = 300;
            this.spcData.TabIndex = 3;
            // 
            // gridMakets
            // 
            this.gridMakets.AllowUserToAddRows = false;
            this.gridMakets.AllowUserToDeleteRows = false;
            this.gridMakets.ContextMenuStrip = this.cnmCell;
            this.gridMakets.Dock = DockStyle.Fill;
            this.gridMakets.Location = new Point(0, 0);
            this.gridMakets.Name = "gridMakets";
            this.gridMakets.ReadOnly = true;
            this.gridMakets.RowHeadersWidth = 15;
            this.gridMakets.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridMakets.Size = new Size(888, 275);
            this.gridMakets.StateNormal.DataCell.Back.Color1 = Color.White;
            this.gridMakets.StateNormal.DataCell.Back.Color2 = Color.White;
            this.gridMakets.StateNormal.DataCell.Back.Draw = InheritBool.True;
            this.gridMakets.StateNormal.DataCell.Back.ImageStyle = PaletteImageStyle.Inherit;
            this.gridMakets.TabIndex = 7;
            this.gridMakets.CellDoubleClick += new DataGridViewCellEventHandler(this.gridMakets_CellDoubleClick);
            this.gridMakets.CellLeave += new DataGridViewCellEventHandler(this.gridMakets_CellLeave);
            this.gridMakets.CellMouseDown += new DataGridViewCellMouseEventHandler(this.gridMakets_CellMouseDown);
            this.gridMakets.SelectionChanged += new EventHandler(this.gridMakets_SelectionChanged);
            // 
            // cnmCell
            // 
            this.cnmCell.Font = new Font("Segoe UI", 9F);
            this.cnmCell.Items.AddRange(new ToolStripItem[] {
            this.menInfo});
            this.cnmCell.Name = "cnmCell";
            this.cnmCell.Size = new Size(149, 26);
            this.cnmCell.Opening += new CancelEventHandler(this.cnmCell_Opening);
            // 
            // menInfo
            // 
            this.menInfo.Image = ((Image)(resources.GetObject("menInfo.Image")));
            this.menInfo.Name = "menInfo";
            this.menInfo.Size = new Size(148, 22);
            this.menInfo.Text = "Информация";
            this.menInfo.Click += new EventHandler(this.menInfo_Click);
            // 
            // panDiffs
            // 
            this.panDiffs.Controls.Add(this.btnHideDiffs);
            this.panDiffs.Controls.Add(this.btnShowDiffs);
            this.panDiffs.Dock = DockStyle.Bottom;
            this.panDiffs.Location = new Point(0, 275);
            this.panDiffs.Name = "panDiffs";
            this.panDiffs.PanelBackStyle = (PaletteBackStyle)55;
            this.panDiffs.Size = new Size(888, 25);
            this.panDiffs.TabIndex = 6;
            // 
            // btnHideDiffs
            // 
            this.btnHideDiffs.Dock = DockStyle.Left;
            this.btnHideDiffs.Location = new Point(25, 0);
            this.btnHideDiffs.Name = "btnHideDiffs";
            this.btnHideDiffs.Size = new Size(25, 25);
            this.btnHideDiffs.TabIndex = 1;
            this.btnHideDiffs.Values.Image = ((Image)(resources.GetObject("btnHideDiffs.Values.Image")));
            this.btnHideDiffs.Values.Text = " ";
            this.btnHideDiffs.Click += new EventHandler(this.btnHideDiffs_Click);
            // 
            // btnShowDiffs
            // 
            this.btnShowDiffs.Dock = DockStyle.Left;
            this.btnShowDiffs.Location = new Point(0, 0);
            this.btnShowDiffs.Margin = new Padding(0);
            this.btnShowDiffs.Name = "btnShowDiffs";
            this.btnShowDiffs.Size = new Size(25, 25);
            this.btnShowDiffs.TabIndex = 0;
            this.btnShowDiffs.Values.Image = ((Image)(resources.GetObject("btnShowDiffs.Values.Image")));
            this.btnShowDiffs.Values.Text = " ";
            this.btnShowDiffs.Click += new EventHandler(this.btnShowDiffs_Click);
            // 
            // grdData
            // 
            this.grdData.AllowUserToAddRows = false;
            this.grdData.AllowUserToDeleteRows = false;
            this.grdData.AllowUserToResizeRows = false;
            this.grdData.Dock = DockStyle.Fill;
            this.grdData.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.grdData.Location = new Point(0, 0);
            this.grdData.MultiSelect = false;
            this.grdData.Name = "grdData";
            this.grdData.RowHeadersWidth = 15;
            this.grdData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdData.Size = new Size(888, 230);
            this.grdData.StandardTab = true;
            this.grdData.TabIndex = 45;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // SendedAnalysis
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1121, 610);
            this.Controls.Add(this.spcMain);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SendedAnalysis";
            this.Text = "Анализ отправки/приема макетов";
            this.FormClosing += new FormClosingEventHandler(this.SendedAnalysis_FormClosing);
            this.Load += new EventHandler(this.SendedAnalysis_Load);
            ((ISupportInitialize)(this.panFilters)).EndInit();
            this.panFilters.ResumeLayout(false);
            this.panFilters.PerformLayout();
            ((ISupportInitialize)(this.cbbDateType)).EndInit();
            ((ISupportInitialize)(this.panDataType)).EndInit();
            this.panDataType.ResumeLayout(false);
            this.panDataType.PerformLayout();
            ((ISupportInitialize)(this.spcMain.Panel1)).EndInit();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel1.PerformLayout();
            ((ISupportInitialize)(this.spcMain.Panel2)).EndInit();
            this.spcMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            ((ISupportInitialize)(this.hgrMakets.Panel)).EndInit();
            this.hgrMakets.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.hgrMakets)).EndInit();
            this.hgrMakets.ResumeLayout(false);
            ((ISupportInitialize)(this.headView.Panel)).EndInit();
            this.headView.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.headView)).EndInit();
            this.headView.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.cbMaketsTreeMode)).EndInit();
            ((ISupportInitialize)(this.spcData.Panel1)).EndInit();
            this.spcData.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.spcData.Panel2)).EndInit();
            this.spcData.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.spcData)).EndInit();
            this.spcData.ResumeLayout(false);
            ((ISupportInitialize)(this.gridMakets)).EndInit();
            this.cnmCell.ResumeLayout(false);
            ((ISupportInitialize)(this.panDiffs)).EndInit();
            this.panDiffs.ResumeLayout(false);
            ((ISupportInitialize)(this.grdData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
