/*
 * Event handlers and helpers for the data analysis form. They export a grid to an Excel workbook,
 * snap the date pickers to whole months in monthly mode, set buttons and context menus for the
 * active tab, and open detail, log and parameter-editing dialogs for the current grid cell.
 * Several actions read an object[] stored in the current cell's Tag, with element 0 as an object
 * id and element 1 as a DateTime. The composition drill-down fills the shared listFiderDR map,
 * which pmnGr30ShowData_Click reads later. Database work goes through dm, either as SQL text or
 * through the command module chosen by getDBManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ARM.Properties;
using ARM.ViewForms;
using BalanceViewsVELDAVO;
using ComponentFactory.Krypton.Toolkit;
using Oracle.DataAccess.Client;
using ZedGraph;
using ecServicesManager;
using static ecServicesManager.ServicesFunc;
using ColumnHeader = System.Windows.Forms.ColumnHeader;
using TreeNode = System.Windows.Forms.TreeNode;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {
        /// <summary>
        /// Writes every visible row and column of the grid to a one-sheet workbook at filePath,
        /// then opens the file through the shell. The three id columns are made visible only for
        /// the export and are hidden again in finally. They therefore end up hidden afterwards even
        /// if they were visible before, and even if the export fails. Errors are shown in a message
        /// box, not thrown.
        /// </summary>
        public static void ExportToExcellEPP(KryptonDataGridView grd, string filePath)
        {
            // An empty column set returns before the try, so the finally block that hides columns
            // does not run either.
            if (grd.Columns.Count == 0) return;
            try
            {
                string[] showColumnList = new string[] { "eiccode", "NamePorts", "idPorts" };
                foreach (string showColumn in showColumnList)
                {
                    // Contains skips names this grid lacks; indexing Columns by a missing name
                    // would throw.
                    if (grd.Columns.Contains(showColumn))
                    {
                        grd.Columns[showColumn].Visible = true;
                    }
                }

                // Отримуємо тимчасові показані колонки
                List<DataGridViewColumn> visibleColumns = grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();

                // Отримуємо тимчасово показані рядки
                List<DataGridViewRow> visibleRows = grd.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).ToList();

                // visibleColumns fixes one column order for values, headers and colours, so slot
                // colIdx of a row array lands in Excel column colIdx + 1.
                int colCount = visibleColumns.Count;

                // Формуємо дані у вигляді двовимірного масиву
                List<object[]> exportData = new List<object[]>();

                foreach (DataGridViewRow row in visibleRows)
                {
                    object[] rowData = new object[colCount];
                    for (int colIdx = 0; colIdx < colCount; colIdx++)
                    {
                        // Cells are found by the column's grid Index, not by its position in
                        // visibleColumns, because hidden columns leave gaps between indexes.
                        var cellValue = row.Cells[visibleColumns[colIdx].Index].Value;

                        if (cellValue is DateTime dt)
                        {
                            // Dates are written as text in day.month.year hour:minute form, so
                            // Excel receives a string rather than a date value.
                            rowData[colIdx] = dt.ToString("dd.MM.yyyy HH:mm");
                        }
                        else if (cellValue is double dbl)
                        {
                            // Doubles keep five decimals: 1.234567 becomes 1.23457.
                            rowData[colIdx] = Math.Round(dbl, 5);
                        }
                        else
                        {
                            // Null cells become empty strings, so the sheet gets a blank cell in
                            // that slot.
                            rowData[colIdx] = cellValue ?? "";
                        }
                    }
                    exportData.Add(rowData);
                }

                using (OfficeOpenXml.ExcelPackage pack = new OfficeOpenXml.ExcelPackage())
                {
                    OfficeOpenXml.ExcelWorksheet ws = pack.Workbook.Worksheets.Add("Export");

                    // Записуємо заголовки
                    int j = 1;
                    // Headers go in row 1 in the same order as visibleColumns, because both use
                    // the same Visible filter over the same collection. A non-empty ToolTipText is
                    // used instead of HeaderText.
                    foreach (DataGridViewColumn column in grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                    {
                        string colName = (column.ToolTipText == "") ? column.HeaderText : column.ToolTipText;
                        ws.SetValue(1, j, colName);
                        j++;
                    }

                    // Заливаємо буфер у лист Excel
                    ws.Cells["A2"].LoadFromArrays(exportData);

                    // Dimension spans the header and the data, e.g. A1:F11 for six columns and ten
                    // rows.
                    var range = ws.Cells[ws.Dimension.Address];

                    // Автопідбір ширини
                    range.AutoFitColumns();
                    range.AutoFitColumns();

                    // Задаємо межі для діапазону
                    var borderRange = ws.Cells[ws.Dimension.Address];
                    // Thin borders are set on all four sides of every cell in the used range,
                    // header row included.
                    borderRange.Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    borderRange.Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    borderRange.Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    borderRange.Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


                    // Проставляємо кольори
                    int rowIndexExcel = 2; // враховуємо заголовок
                    // Rows are walked in the same order as exportData, so rowIndexExcel stays on
                    // the matching sheet row, starting at 2 below the header.
                    foreach (DataGridViewRow row in grd.Rows.Cast<DataGridViewRow>().Where(r => r.Visible))
                    {
                        for (int col = 0; col < visibleColumns.Count; col++)
                        {
                            var color = row.Cells[visibleColumns[col].Index].Style.BackColor;
                            // Only colours set on the cell's own style are copied. Color.Empty
                            // means the cell has no colour of its own, and white is skipped so
                            // default cells stay unfilled. Comparing ToArgb values treats named
                            // White and an equal ARGB colour alike.
                            if (color != Color.Empty)
                            {
                                if (color.ToArgb() != Color.White.ToArgb())
                                {
                                    ws.Cells[rowIndexExcel, col + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                                    ws.Cells[rowIndexExcel, col + 1].Style.Fill.BackgroundColor.SetColor(color);
                                }
                            }
                        }
                        rowIndexExcel++;
                    }
                    // SaveAs writes the package to filePath; Process.Start with UseShellExecute
                    // then opens it in the program associated with the extension.
                    pack.SaveAs(new FileInfo(filePath));
                    System.Diagnostics.Process.Start(new ProcessStartInfo { FileName = filePath, UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                // Save, open or layout failures end up here with the exception text; the finally
                // block still hides the id columns.
                MessageBox.Show("Помилка експорту: " + ex.Message, "Помилка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                string[] hideColumnList = new string[] { "eiccode", "NamePorts", "idPorts" };
                foreach (string hideColumn in hideColumnList)
                {
                    if (grd.Columns.Contains(hideColumn))
                    {
                        grd.Columns[hideColumn].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Each time the picker gets focus, the calendar's "today" mark is reset to the current
        /// moment, so it does not keep a stale day while the form stays open.
        /// </summary>
        private void EdDtStart_Enter(object sender, EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        /// <summary>
        /// Same refresh of the calendar's today mark as for the start picker.
        /// </summary>
        private void EdDtEnd_Enter(object sender, EventArgs e)
        {
            ((KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        /// <summary>
        /// In monthly mode the start date snaps to the 1st of its month, e.g. the 17th becomes the
        /// 1st at midnight. Setting Value raises this handler again, but Day is then 1, so the
        /// check ends the repeat.
        /// </summary>
        private void EdDtStart_ValueChanged(object sender, EventArgs e)
        {
            if (Config.Instance.DataAnalysisMonthly)
            {
                if (EdDtStart.Value.Day != 1)
                    EdDtStart.Value = new DateTime(EdDtStart.Value.Year, EdDtStart.Value.Month, 1);
            }
        }

        /// <summary>
        /// In monthly mode the end date snaps to the last day of its month. DaysInMonth gives 28 or
        /// 29 for February and 30 for April. The new value has a midnight time, and the repeated
        /// call stops because the day now matches.
        /// </summary>
        private void EdDtEnd_ValueChanged(object sender, EventArgs e)
        {
            if (Config.Instance.DataAnalysisMonthly)
            {
                if (EdDtEnd.Value.Day != DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month))
                    EdDtEnd.Value = new DateTime(EdDtEnd.Value.Year, EdDtEnd.Value.Month, DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month));
            }
        }

        /// <summary>
        /// Rebuilds the detail grid from the selected event cell, whose Tag holds an object[] of
        /// string[] rows. The grid is cleared first, so a cell without a Tag leaves it empty.
        /// ShowEventDetRows then runs over the new rows.
        /// </summary>
        private void GrdEvent_SelectionChanged(object sender, EventArgs e)
        {
            GrdDetail.Rows.Clear();
            if (GrdEvent.CurrentCell != null && GrdEvent.CurrentCell.Tag != null)
                foreach (object dr in (object[])GrdEvent.CurrentCell.Tag)
                    GrdDetail.Rows.Add((string[])dr);
            ShowEventDetRows();
        }

        /// <summary>
        /// The statistics button shows and Excel export is enabled only when the active tab's grid
        /// has rows. The event tab toggles only export and leaves btnStat as it was. Any other tab
        /// hides btnStat and leaves export unchanged.
        /// </summary>
        private void setbutState()
        {
            switch (GetTabIndex)
            {
                case TabType.Gr:
                    if (GrdGr.RowCount > 0)
                    {
                        btnStat.Visible = true;
                        btToExcel.Enabled = true;
                    }
                    else
                    {
                        btnStat.Visible = false;
                        btToExcel.Enabled = false;
                    }
                    break;

                case TabType.Gr30:
                    if (GrdGr30.RowCount > 0)
                    {
                        btnStat.Visible = true;
                        btToExcel.Enabled = true;
                    }
                    else
                    {
                        btnStat.Visible = false;
                        btToExcel.Enabled = false;
                    }
                    break;

                case TabType.Autoread:
                    if (GrdAutoread.RowCount > 0)
                    {
                        btnStat.Visible = true;
                        btToExcel.Enabled = true;
                    }
                    else
                    {
                        btnStat.Visible = false;
                        btToExcel.Enabled = false;
                    }
                    break;

                case TabType.LastAutoread:
                    if (GrdLastAutoread.RowCount > 0)
                    {
                        btnStat.Visible = true;
                        btToExcel.Enabled = true;
                    }
                    else
                    {
                        btnStat.Visible = false;
                        btToExcel.Enabled = false;
                    }
                    break;

                case TabType.Event:
                    if (GrdEvent.RowCount > 0)
                    {
                        btToExcel.Enabled = true;
                    }
                    else
                    {
                        btToExcel.Enabled = false;
                    }
                    break;

                default:
                    btnStat.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// On a tab switch the panel is prepared, all six count labels are hidden, and the buttons
        /// are recalculated for the new tab.
        /// </summary>
        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreparePanel();
            this.textKol.Visible = this.textKol2.Visible = this.textKol3.Visible = false;
            textKol4.Visible = textKol5.Visible = textKol6.Visible = false;
            setbutState();
        }

        private void cbCritical_CheckedChanged(object sender, EventArgs e)
        {
            ShowEventDetRows();
        }

        /// <summary>
        /// The filter is reapplied only while needFilterRefresh is set.
        /// </summary>
        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (needFilterRefresh) ShowEventDetRows();
        }

        /// <summary>
        /// Same needFilterRefresh gate as the filter combo.
        /// </summary>
        private void cbDelDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            if (needFilterRefresh) ShowEventDetRows();
        }

        /// <summary>
        /// The legend dialog receives checkLocal and this form. InitCheckLocal is the public way to
        /// replace that map, and an OK result redraws the grid through RefreshGrid.
        /// </summary>
        private void btLegend_Click(object sender, EventArgs e)
        {
            Form frm = new ColorLegend_veldavo(this.checkLocal, this);
            frm.Owner = this;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK) RefreshGrid();
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so later changes the caller makes to it are seen
        /// here too.
        /// </summary>
        public void InitCheckLocal(Dictionary<Color, bool> checkLocal)
        {
            this.checkLocal = checkLocal;
        }

        /// <summary>
        /// Same flow as the colour legend, but for checkAnalysisLocal, with the image from
        /// pictureBox1 passed to the dialog.
        /// </summary>
        private void btnLegendMain_Click(object sender, EventArgs e)
        {
            Form frm = new AnalysisColorLegend_veldavo(this.checkAnalysisLocal, this, new Image[] { pictureBox1.Image });
            frm.Owner = this;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK) RefreshGrid();
        }

        /// <summary>
        /// Keeps the given dictionary by reference, like InitCheckLocal.
        /// </summary>
        public void InitCheckAnalysisLocal(Dictionary<Color, bool> checkAnalysisLocal)
        {
            this.checkAnalysisLocal = checkAnalysisLocal;
        }

        /// <summary>
        /// The options dialog works on dm and Config.Instance. On OK the data is reloaded through
        /// RefreshData rather than only redrawn.
        /// </summary>
        private void btnConf_Click(object sender, EventArgs e)
        {
            ColumnOptions_veldavo form = new ColumnOptions_veldavo(this.dm, Config.Instance);

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                this.RefreshData();
            }
        }

        /// <summary>
        /// Header clicks arrive with index -1 and are ignored. Otherwise a cell with an object[]
        /// Tag opens the daily view for object tag[0] on the single day tag[1], with tag[2] as the
        /// id list.
        /// </summary>
        private void GrdGr30_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewCell cell = GrdGr30.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.Tag is object[])
            {
                object[] tag = cell.Tag as object[];
                String sid = "1,2,3,4";
                sid = tag[2].ToString();
                ViewDailyGr_Lite frm = new ViewDailyGr_Lite(this.dm, Convert.ToInt32(tag[0]), (DateTime)tag[1], (DateTime)tag[1], sid, useDS: this.useDataSources);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens LogForm for the current row over one day, from tag[1] to a day later, matching log
        /// messages that contain the row's serial. When idports is non-empty, the first filter is
        /// also limited to the requester application, and a second filter selects that port's
        /// records. Any exception, such as a missing serial or idports column, is swallowed.
        /// </summary>
        private void ShowLog(KryptonDataGridView grd)
        {
            DataGridViewCell cell = grd.CurrentCell;
            if (cell != null && cell.Tag is object[])
            {
                try
                {
                    object[] tag = cell.Tag as object[];
                    string serialNum = grd.CurrentRow.Cells["serial"].Value.ToString();
                    string idPort = grd.CurrentRow.Cells["idports"].Value.ToString();

                    string idapp = "";
                    if (idPort != "")
                    {
                        idapp = $"and l.idapp={(int)AppList.REQUESTER} ";
                    }
                    // Single quotes in the serial are doubled, so O'1 becomes O''1 inside the LIKE
                    // literal.
                    string wh = $" DT>={MainVar.DateToDateTimeFormat((DateTime)tag[1])} and DT<={MainVar.DateToDateTimeFormat(((DateTime)tag[1]).AddDays(1))} and l.Mes like '%{serialNum.Replace("'", "''")}%' {idapp}";
                    // Convert.ToInt64 requires idports to be numeric; otherwise the outer catch
                    // ends the method quietly.
                    string whport = idPort == "" ? "" : $" DT>={MainVar.DateToDateTimeFormat((DateTime)tag[1])} and DT<={MainVar.DateToDateTimeFormat(((DateTime)tag[1]).AddDays(1))} and l.idports={Convert.ToInt64(idPort)}";
                    var lf = new LogForm(dm, wh, whport);
                    try
                    {
                        lf.ShowDialog(this);
                    }
                    finally
                    {
                        // Disposed in finally because a form shown with ShowDialog is not disposed
                        // when it closes.
                        lf.Dispose();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Chooses which Gr30 menu items appear for the current cell, and cancels the menu when
        /// there is no current cell. isGroupFider is true when the row's idTypeFider is -2, and
        /// such rows hide the log, meter and request-point items.
        /// </summary>
        private void pmnGr30Cell_Opening(object sender, CancelEventArgs e)
        {
            DataGridViewCell cell = GrdGr30.CurrentCell;
            if (cell == null)
            {
                e.Cancel = true;
                return;
            }
            bool isGroupFider = false;
            try
            {
                // A missing column or null value throws here and leaves isGroupFider false.
                isGroupFider = GrdGr30.Rows[cell.RowIndex].Cells["idTypeFider"].Value.ToString() == "-2";
            }
            catch (Exception) { }

            // Request-point editing is offered only on the two fault columns.
            if (GrdGr30.Columns[cell.ColumnIndex].Name == "FIDER_NESPRAVNIST" || GrdGr30.Columns[cell.ColumnIndex].Name == "PORT_NESPRAVNIST_OP")
            {
                pmnGr30EditRequestPoint.Visible = !isGroupFider;
            }
            else
            {
                pmnGr30EditRequestPoint.Visible = false;
            }

            bool isShowSostav = false;

            try
            {
                // Stops at the first row with -2. An exception on any row ends the scan with
                // whatever was found before it.
                for (int i = 0; i < GrdGr30.RowCount; i++)
                {
                    if (GrdGr30.Rows[i].Cells["idTypeFider"].Value.ToString() == "-2")
                    {
                        isShowSostav = true;
                        break;
                    }
                }
            }
            catch (Exception) { }


            pmnGr30ShowSostav.Visible = isGroupFider;
            pmnGr30ShowAllSostav.Visible = isShowSostav;
            // Data, log and meter items all need the cell's object[] Tag.
            pmnGr30ShowData.Visible = cell.Tag is object[];

            pmnGr30ShowLog.Visible = cell.Tag is object[] && !isGroupFider;
            pmnGr30ShowLog2.Visible = cell.Tag is object[] && !isGroupFider;

            pmnGr30EditMeter.Visible = cell.Tag is object[] && !isGroupFider;
        }

        /// <summary>
        /// Opens the daily view for tag[0] on day tag[1]. The id list comes from listFiderDR when
        /// the composition drill-down has stored entries for that id; e.g. entries "1" and "3" give
        /// "1,3". Otherwise the lookup throws and the default "1,2,3,4" stays.
        /// </summary>
        private void pmnGr30ShowData_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = GrdGr30.CurrentCell;
            if (cell != null && cell.Tag is object[])
            {
                object[] tag = cell.Tag as object[];
                String sid = "1,2,3,4";
                try
                {
                    sid = string.Join(",", listFiderDR[tag[0].ToString()].ToArray());
                }
                catch (Exception) { }
                ViewDailyGr_Lite frm = new ViewDailyGr_Lite(this.dm, Convert.ToInt32(tag[0]), (DateTime)tag[1], (DateTime)tag[1], sid, useDS: this.useDataSources);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Acts only while the Gr30 tab is the selected page.
        /// </summary>
        private void pmnGr30ShowLog2_Click(object sender, EventArgs e)
        {
            if (TC.SelectedPage == tabGr30)
                GetAndShowLogFile(GrdGr30);
        }

        /// <summary>
        /// Returns a Requester-type command module chosen from dm. It returns null when
        /// useDBManager is off or dm is null, so every caller has to check for null.
        /// </summary>
        private ecDBCommanModule getDBManager(bool autosel = true)
        {
            if (useDBManager && dm != null)
            {
                return SelectDbManagerF.SelectDBManager(dm, eCmdModuleType.Requester, autosel);
            }
            return null;
        }

        /// <summary>
        /// Fetches the requester log for the current row's port and day through the command module
        /// and shows it in a dialog. Being async void, it cannot pass failures to its caller, so
        /// all errors are handled inside.
        /// </summary>
        private async void GetAndShowLogFile(KryptonDataGridView grd)
        {
            DataGridViewCell cell = grd.CurrentCell;
            if (cell != null && cell.Tag is object[])
            {
                try
                {
                    object[] tag = cell.Tag as object[];
                    string idPort = grd.CurrentRow.Cells["idports"].Value.ToString();
                    // For idports -1 the port becomes the lowest idports among master fiders
                    // linked to this row's fider. coalesce returns -1 when none exists, and any
                    // failure also leaves -1.
                    if (idPort == "-1")
                    {
                        try
                        {
                            string idFider = grd.CurrentRow.Cells["idfiders"].Value.ToString();
                            idPort = dm.GetString("select coalesce(min(idports),-1) from t_portdescr d,t_fiderlink l where d.idfiders=l.idmaster and l.idslave={0}", Convert.ToInt64(idFider));
                            if (string.IsNullOrEmpty(idPort))
                            {
                                idPort = "-1";
                            }
                        }
                        catch { }
                    }
                    DateTime dt = (DateTime)tag[1];
                    try
                    {
                        var dbManag = getDBManager();
                        if (dbManag != null)
                        {
                            int from = -1;
                            int end = -1;
                            string err;
                            // Parameters travel as key=value pairs joined by semicolons, e.g.
                            // port, date in MainVar.cDT format, and from and end both -1. Errors
                            // come back through err.
                            var b = await DBCommandManager.ExecuteCommand(dm, dbManag.ModId, eCmdManager.GetRequesterLog,
                            string.Format("{0}={1};{2}={3};{4}={5};{6}={7}", cPORTID, idPort, cDATE, dt.ToString(MainVar.cDT), cFROMB, from, cFROME, end), out err, 10);
                            // A string result is shown as the log text. A null result with an
                            // error message shows that message plus the module description. Other
                            // results show nothing.
                            if (b != null && b is string)
                            {
                                using (ShowLogF dialog = new ShowLogF(filePath: null, txt: b.ToString()) { Text = "Лог-файл з серверу " + dbManag.ModName })
                                {
                                    await dialog.ShowDialogAsync();
                                }
                            }
                            else if (b == null && !string.IsNullOrEmpty(err))
                            {
                                err += dbManag.ToString() + "\r\n";
                                MessageBox.Show(this, err, "DBManager error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch { }
            }
        }


        private void pmnGr30ShowLog_Click(object sender, EventArgs e)
        {
            ShowLog(GrdGr30);
        }

        /// <summary>
        /// The autoread menu opens only for cells with an object[] Tag, which ShowLog needs.
        /// </summary>
        private void pmnAutoreadCell_Opening(object sender, CancelEventArgs e)
        {
            DataGridViewCell cell = GrdAutoread.CurrentCell;
            if (cell == null || !(cell.Tag is object[]))
                e.Cancel = true;
        }

        private void pmnAutoreadShowLog_Click(object sender, EventArgs e)
        {
            ShowLog(GrdAutoread);
        }

        /// <summary>
        /// Changing the active-only filter reloads the tree.
        /// </summary>
        private void chbOnlyActive_CheckedChanged(object sender, EventArgs e)
        {
            LoadTree();
        }

        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            LoadTree();
        }

        /// <summary>
        /// The panel is prepared before the tree is reloaded for the new node type.
        /// </summary>
        private void nodeTypeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            PreparePanel();
            LoadTree();
        }

        /// <summary>
        /// Switching tree tabs hides the remote request button, sets showBt and reloads the tree.
        /// </summary>
        private void TCTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            btRemoteReq.Visible = false;
            showBt = true;
            LoadTree();
        }

        private void ShowPortForm(string idPorts)
        {
        }

        private void ShowRegisterForm(string idPorts)
        {
        }

        /// <summary>
        /// Edits the dated history of one parameter for the current row's node. The text before the
        /// first underscore of the column name picks the tree: FIDER nodes come from t_conftree,
        /// PORT nodes from t_reqtree. The remainder of the name is the parameter code.
        /// </summary>
        private void pmnGr30Edit_Click(object sender, EventArgs e)
        {

            string idfiders = GrdGr30.CurrentRow.Cells["idfiders"].Value.ToString();
            // Only the first segment is the tree type, so PORT_NESPRAVNIST_OP gives PORT with code
            // NESPRAVNIST_OP.
            string cImpPerTipeName = GrdGr30.Columns[GrdGr30.SelectedCells[0].ColumnIndex].Name.Split(new char[] { '_' })[0];
            string paramkod = GrdGr30.Columns[GrdGr30.SelectedCells[0].ColumnIndex].Name.Replace(cImpPerTipeName + "_", "");
            string paramkodSql = paramkod.Replace("'", "''");
            var dsSR = new DataSet();
            int idNode = 0;
            int idPorts = Convert.ToInt32(GrdGr30.CurrentRow.Cells["idports"].Value);
            string cSQLSprav = "";

            switch (cImpPerTipeName)
            {
                case "FIDER":
                    idNode = dm.GetNumber("SELECT idnode FROM t_conftree t where t.objref = '{0}' and t.typedenom in ('CALCDATA', 'FIDER') ", idfiders.ToString().Replace("'", "''"));
                    cSQLSprav = "t_nodeparam";
                    break;
                case "PORT":
                    idNode = dm.GetNumber("SELECT idnode FROM t_reqtree t where t.objref = '{0}' and t.typenode ='PORT'", idPorts);
                    cSQLSprav = "t_reqnodeparam";
                    break;
            }

            DateTime _DMax = new DateTime(2099, 01, 01);

            // Returns the node's stored values for the parameter. When none exist it returns one
            // row with the type's default value dated today. idUser falls back to the current
            // user, and fio is that user's name from web_users.
            string cSQLParam = string.Format(@"
                SELECT COALESCE(dateval, {2}) as dateval, COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') as val, '' as name_param ,
                case when COALESCE(np.idUser,0)=0 then {4}  else np.idUser end , w.fio 
                FROM sp_typenodeparam tp 
                LEFT JOIN {5} np ON tp.paramdenom=np.paramdenom AND idnode='{0}' AND np.paramdenom='{1}' 
                left join web_users w on  case when COALESCE(np.idUser,0) = 0 then w.id = {4}  else np.idUser = w.id  end 
                WHERE tp.paramdenom = '{1}'
                ORDER BY dateval", idNode, paramkodSql, MainVar.DateToDateFormat(DateTime.Now), MainVar.DateToDateFormat(_DMax), MainVar.UserInfo.userId, cSQLSprav);

            dm.ExecQry(dsSR, "NB", cSQLParam, false);

            Form frm = new ViewAddParDenom(dsSR.Tables["NB"], paramkod, this.sp_List, cImpPerTipeName);

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                DataTable sprav = ((ViewAddParDenom)frm).getDataTable();
                StringBuilder SB = new StringBuilder();
                foreach (DataRow row in sprav.Rows)
                {
                    try
                    {
                        // Seconds are dropped, so 10:15:42 becomes 10:15:00; milliseconds are left
                        // as they are.
                        DateTime dt = DateTime.Parse(row["dateval"].ToString());
                        dt = dt.AddSeconds(-dt.Second);
                        SB.AppendFormat("INSERT INTO {4} (idnode, paramdenom, paramval, dateval, idUser) VALUES ({0}, '{5}', '{1}', {2}, {3}); ",
                            idNode, row.IsNull("val") ? string.Empty : MainVar.ToDot(row["val"].ToString().Replace("'", "''")),
                            MainVar.DateToDateTimeFormat(dt), row.IsNull("idUser") ? MainVar.UserInfo.userId.ToString() : Convert.ToInt64(row["idUser"]).ToString(), cSQLSprav, paramkodSql);
                    }
                    catch (Exception eb)
                    {
                        // A bad row aborts before the DELETE below runs, so the stored history
                        // stays as it was.
                        throw new Exception(eb.Message);
                    }
                }
                // The old history is deleted even when the dialog returned no rows, which leaves
                // the node with no stored values for this parameter. The inserts then run together
                // in one block wrapped by OraBegin and OraEnd.
                dm.ExecCommand("DELETE FROM {1} WHERE idnode = {0} and paramdenom = '{2}'; ", idNode, cSQLSprav, paramkodSql);
                if (SB.Length > 0)
                {
                    dm.ExecCommand("{0}{1}{2}", MainVar.OraBegin, SB.ToString(), MainVar.OraEnd);
                }

            }

        }

        private void pmnGr30EditMeter_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the grid's fider list with the formula members of every listed fider. Expansion
        /// repeats while at least one found member has its own formula. Member periods must overlap
        /// the span from EdDtStart to the day after EdDtEnd, and wide fixed dates stand in for
        /// missing period bounds.
        /// </summary>
        private void pmnGr30ShowAllSostav_Click(object sender, EventArgs e)
        {
            string whereFiders = "";
            for (int i = 0; i < GrdGr30.RowCount; i++)
            {
                if (whereFiders != "")
                    whereFiders += ",";
                // Each id is parsed as a number, giving e.g. 12,15,40; a non-numeric cell throws.
                whereFiders += Convert.ToInt64(GrdGr30.Rows[i].Cells["idFiders"].Value).ToString();
            }
            if (whereFiders == "")
                return;
            listFiderDR.Clear();
            DataTable dt;
            string fs;
            string idf = whereFiders;
            bool needEx = true;
            do
            {
                dt = dm.ExecQry(@"select distinct oq.idfiders, oq.dr from  (select idfiders, dr, idformula from t_formula_member where idformula in (select idformula from t_fiders where idFiders in ({0})) and not idfiders in ({0})  union all select idfiders, dr , idformula from t_formula_member where idfiders in (select idfiders from t_fiders where idFiders in ({0}) and idformula is null))  oq left join t_formula_member_period fmp on fmp.idformula = oq.idformula and fmp.idfiders = oq.idfiders where case when fmp.dateto is null then  {4} else fmp.dateto end > {1} and  case when fmp.datefrom is null then {3} else fmp.datefrom end<{2}"
                    , idf, MainVar.DateToDateFormat(EdDtStart.Value), MainVar.DateToDateFormat(EdDtEnd.Value.AddDays(1)), MainVar.DateToDateFormat(new DateTime(2000, 1, 1)), MainVar.DateToDateFormat(new DateTime(2100, 1, 1)));
                // Duplicate ids are removed before the list is reused as the next level's filter.
                fs = string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["idfiders"].ToString()).ToArray().Distinct().ToArray());
                // If a level has no members the method returns, with listFiderDR already cleared
                // and the grid unchanged.
                if (fs == "")
                    return;
                if (dm.ExecQry(@"select idfiders from t_fiders where idFiders in ({0}) and idformula is not null", fs).Rows.Count > 0)
                    idf = fs;
                else
                    needEx = false;
            }
            while (needEx);
            // dt holds only the last level's result. For each member id, listFiderDR collects its
            // distinct dr values.
            foreach (DataRow dr in dt.Rows)
            {
                List<string> dointxt = new List<string>();
                if (!listFiderDR.ContainsKey(dr["idfiders"].ToString()))
                {
                    dointxt.Add(dr["dr"].ToString());
                    listFiderDR.Add(dr["idfiders"].ToString(), dointxt);
                }
                else
                {
                    dointxt = listFiderDR[dr["idfiders"].ToString()];
                    if (!dointxt.Contains(dr["dr"].ToString()))
                        dointxt.Add(dr["dr"].ToString());
                }
            }
            // The current list is pushed onto listFidersHistory before listFiders is replaced and
            // the data is reloaded.
            listFidersHistory.Add(GetFiders());
            btBack.Visible = true;
            btRemoteReq.Visible = true;
            showBt = true;
            this.listFiders = fs;
            RefreshData();
        }

        /// <summary>
        /// Appends a timestamped entry to a named file in the Trace folder beside the executable.
        /// It writes only when that folder already exists, never creates it, and ignores all
        /// errors.
        /// </summary>
        public static void ToTrace(string fileName, string mes)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Trace");
                if (dir.Exists)
                {
                    using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Trace\\" + fileName, true))
                    {
                        sw.WriteLine("beg: " + DateTime.Now.ToString());
                        sw.WriteLine(mes);
                    }
                }
            }
            catch { }
        }
    }
}
