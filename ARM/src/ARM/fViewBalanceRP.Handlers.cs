/*
 * Event handlers for a balance view form that pairs a header grid (grdH) above a data grid
 * (grdBalance) with two consumption graphs. They export the grid to a spreadsheet template and
 * keep the period pickers consistent with the selected period mode before reloading data. They
 * also keep the two grids aligned, open a shared details form from the array stored in a cell's
 * Tag, and route graph toolbar actions to base-class helpers. Most handlers share colAllStart,
 * which separates leading descriptive columns from value columns, and cbUsePred, which makes each
 * grdH value column span two grdBalance columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System.IO;
using System.DirectoryServices;
using PelleLia;
using ZedGraph;
using ARM.Properties;
using System.Linq;

namespace ARM
{
    public partial class fViewBalanceRP : fBaseViewForm
    {
        #region Обработчики событий

        #region Вывод в Excel

        /// <summary>
        /// Export does nothing while the graph tab is selected. Otherwise it locates a template,
        /// writes headers into sheet rows 3 and 4 and the data block from row 5, then shows the
        /// document. Any exception is reported in a message box with its message and ex.Source.
        /// </summary>
        public void ToExcel()
        {
            if (tabAll.SelectedPage == tabGraph) return;

            try
            {
                Office.ATableDocument doc = Office.ATableDocument.GetInstance();
                if (doc == null)
                {
                    Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mTableEditorErr);
                    return;
                }

                // Each template name is tried with every extension before moving on to the next
                // name. With an "xls" default, "xlsx" is tried first. For example, if only the
                // second name with ".xls" exists, the search checks name 1 xlsx, name 1 xls, name
                // 2 xlsx, then finds name 2 xls.
                string[] templatesName = new string[] { "Cуточный график.", "Daily load profile.", "Добовий графік." };
                string[] templatesExt = new string[] { doc.GetDefaultTemplateExt() };

                if (templatesExt[0] == "xls")
                    templatesExt = new string[] { "xlsx", "xls" };
                
                string strPath = "";
                // The inner loop resets strPath to "" on every miss, so after it strPath is
                // non-empty only when a file was found, and that stops the outer loop.
                for (int i = 0; i < templatesName.Length; i++)
                {
                    for (int j = 0; j < templatesExt.Length; j++)
                    {
                        strPath = Application.StartupPath + "\\Reports\\Templates\\" + templatesName[i] + templatesExt[j];
                        if (File.Exists(strPath))
                            break;
                        else strPath = "";
                    }
                    if (!string.IsNullOrEmpty(strPath))
                        break;
                }

                if (string.IsNullOrEmpty(strPath))
                {
                    // The message shows the path built from the first name and first extension,
                    // although every combination was tried.
                    MessageBox.Show(Properties.CommonResource.mReportNotFound + Application.StartupPath + "\\Reports\\Templates\\" + templatesName[0] + templatesExt[0]);
                    return;
                }
                if (!File.Exists(strPath))
                {
                    MessageBox.Show(Properties.CommonResource.mReportNotFound + strPath);
                    return;
                }


                doc.Create(strPath, 1);

                int ExportedColAll = grdBalance.Columns.Count;

                int k = 1;

                // With prediction on, row 3 gets group headers from grdH. Of the leading columns,
                // only column 0 writes a header. Each value column j from colAllStart on is merged
                // over sheet columns j*2-colAllStart+1 and the next one. For example, with
                // colAllStart=1, j=1 spans columns 2–3 and j=2 spans 4–5. The last grdH column is
                // not exported.
                if (cbUsePred.Checked)
                {
                    for (int j = 0; j < grdH.Columns.Count - 1; j++)
                    {
                        if (j < colAllStart)
                        {
                            if (j == 0)
                                doc.SetCellValue(3, j + 1, grdH.Columns[j].HeaderText);
                        }
                        else
                        {
                            doc.MergeCells(3, j * 2 - colAllStart + 1, 1, j * 2 - colAllStart + 2);
                            doc.SetCellValue(3, j * 2 - colAllStart + 1, grdH.Columns[j].HeaderText);
                        }
                    }
                }

                // Row 4 receives the headers of visible grdBalance columns, placed one after
                // another from sheet column 1 through k.
                for (int j = 0; j < grdBalance.Columns.Count; j++)
                {
                    if (grdBalance.Columns[j].Visible)
                    {
                        doc.SetCellValue(4, k++, grdBalance.Columns[j].HeaderText);
                        if(j+1==grdBalance.Columns.Count) break;
                    }
                }

                // Data rows are packed left through c like the header row, so hidden columns leave
                // no gap.
                object[,] objData = new object[grdBalance.RowCount, ExportedColAll];
                for (int i = 0; i < grdBalance.RowCount; i++)
                {
                    int c = 0;
                    for (int j = 0; j < grdBalance.Columns.Count; j++)
                    {
                        if (grdBalance.Columns[j].Visible)
                        {
                            // Leading columns are copied unchanged. A value cell is rounded to
                            // PrecisionGR only when it is non-null, not DBNull and not empty;
                            // otherwise it stays null. For example, PrecisionGR=2 turns 3.14159
                            // into 3.14.
                            if (j < colAllStart)
                                objData[i, c] = grdBalance.Rows[i].Cells[j].Value;
                            else
                            {
                                if (grdBalance.Rows[i].Cells[j].Value != null &&
                                    grdBalance.Rows[i].Cells[j].Value != DBNull.Value &&
                                    grdBalance.Rows[i].Cells[j].Value.ToString() != "")
                                    objData[i, c] = Math.Round(Convert.ToDouble(grdBalance.Rows[i].Cells[j].Value), Config.Instance.PrecisionGR);
                                // The number format is applied to sheet row 5+i, column 1+c,
                                // matching the packed position, even when the value is left empty.
                                doc.SetCellNumberFormat(5 + i, 1 + c, Config.Instance.PrecisionGR);
                            }
                            // For the "ots" template type, null cells are written as empty
                            // strings.
                            if (doc.GetDefaultTemplateExt() == "ots" && objData[i, c] == null) objData[i, c] = string.Empty;
                            c++;
                        }
                    }
                }
                // The whole array is written in one call, starting at row 5, column 1. The end row
                // comes from the count of visible rows, and the end column from the total column
                // count.
                doc.SetRangeValue(5, 1, 5 + (grdBalance.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1), 1 + ExportedColAll - 1, objData);
                doc.Show();
                // Release follows Show, so the document stays open for the user.
                doc.Release();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.CommonResource.cError + ": " + ex.Message + " " + Properties.CommonResource.cLine + ": " + ex.Source, Properties.CommonResource.cError);
            }
        }

        #endregion

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // A refresh is ignored when the start date is after the end date. The finally block
            // restores the previous cursor even if RefreshGrid throws.
            if (dtPotrBeg.Value.Date > dtPotrEnd.Value.Date) return;
            Cursor oldCursor = Cursor.Current;
            try { Cursor.Current = Cursors.WaitCursor;
                RefreshGrid();
            } finally { Cursor.Current = oldCursor; }
        }

        private void cbSource_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This handler is also attached to dtPotrEnd. In every mode except 0, a range longer than
        /// 366 days shows a warning and stops without reloading. The handler is detached while it
        /// sets picker values so those assignments do not call it again, and it is reattached
        /// afterwards.
        /// </summary>
        private void dtPotrBeg_ValueChanged(object sender, EventArgs e)
        {
            if (cbPeriodPotr.SelectedIndex != 0)
                if ((dtPotrEnd.Value.Date - dtPotrBeg.Value.Date).TotalDays > 366)
                {
                    Err.ShowError(Properties.CommonResource.cWarning, Properties.CommonResource.mToLongPeriod, string.Empty);
                    return;
                }

            dtPotrBeg.ValueChanged -= new EventHandler(dtPotrBeg_ValueChanged);
            dtPotrEnd.ValueChanged -= new EventHandler(dtPotrBeg_ValueChanged);
            // Mode 0 is a single day: the end date follows the start date.
            if (cbPeriodPotr.SelectedIndex == 0)
                dtPotrEnd.Value = dtPotrBeg.Value;
            // Mode 1 snaps to whole months. For example, a range from 15 Mar to 10 Apr becomes 1
            // Mar to 30 Apr, because the end is the month start plus one month minus one day.
            if (cbPeriodPotr.SelectedIndex == 1)
            {
                dtPotrBeg.Value = new DateTime(dtPotrBeg.Value.Year, dtPotrBeg.Value.Month, 1);
                dtPotrEnd.Value = new DateTime(dtPotrEnd.Value.Year, dtPotrEnd.Value.Month, 1).AddMonths(1).AddDays(-1);
            }
            dtPotrBeg.ValueChanged += new EventHandler(dtPotrBeg_ValueChanged);
            dtPotrEnd.ValueChanged += new EventHandler(dtPotrBeg_ValueChanged);
            
            // datesCount counts days inclusively and is doubled when prediction is on. For
            // example, 1 Mar to 30 Apr gives 61 days, or 122 with prediction.
            datesCount = (dtPotrEnd.Value.Date - dtPotrBeg.Value.Date).Days + 1;
            if (cbUsePred.Checked) datesCount = datesCount * 2;
            RefreshDataRP();
        }

        /// <summary>
        /// Month buttons are enabled in every mode. The day buttons and labels depend on
        /// cbPeriodPotr. The panel width stops 5 pixels past the last relevant picker: the start
        /// picker in mode 0, the end picker in modes 1 and 2. Mode 0 leaves the end day buttons and
        /// the end label as they were.
        /// </summary>
        public override void AdjustControlsEx()
        {
            // integration is set to 30 each time the controls are adjusted.
            integration = 30;
            dtPotrBeg.Format = dtPotrEnd.Format = DateTimePickerFormat.Short;
            
            btDelMonthB_Potr.Enabled = btAddMonthB_Potr.Enabled = true;
            btDelMonthE_Potr.Enabled = btAddMonthE_Potr.Enabled = true;
            switch (cbPeriodPotr.SelectedIndex)
            {
                case 0:
                    btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                    labdtBeg.Values.Text = Properties.CommonResource.lblToDate;

                    panDt.Width = dtPotrBeg.Left + dtPotrBeg.Width + 5;
                    break;
                case 1:
                    btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = false;
                    btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = false;
                    labdtBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                    labDtEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;

                    panDt.Width = dtPotrEnd.Left + dtPotrEnd.Width + 5;
                    break;
                case 2:
                    dtPotrEnd.Enabled = true;
                    btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                    btDelMonthE_Potr.Enabled = btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = btAddMonthE_Potr.Enabled = true;
                    labdtBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                    labDtEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;

                    panDt.Width = dtPotrEnd.Left + dtPotrEnd.Width + 5;
                    break;
            }

            SetPanelsVisible();
        }

        private void SetPanelsVisible()
       {
            // The source panel is shown only when useDataSources is set.
            panSource.Visible = useDataSources;
        }

        /// <summary>
        /// After the controls change, the date handler runs with null arguments, which it does not
        /// read. This makes the new mode snap the dates and reload the data straight away.
        /// </summary>
        private void cbPeriodPotr_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdjustControls();
            dtPotrBeg_ValueChanged(dtPotrBeg, null);
        }

        #region Event-methods: showing data details

        /// <summary>
        /// The header height snaps back to 23 whenever it changes, so the header grid's height
        /// stays fixed.
        /// </summary>
        private void grdH_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            (sender as KryptonDataGridView).ColumnHeadersHeight = 23;
        }

        /// <summary>
        /// The header grid never keeps focus; keyboard input goes to grdBalance.
        /// </summary>
        private void grdH_Enter(object sender, EventArgs e)
        {
            grdBalance.Focus();
        }

        /// <summary>
        /// The row header width is held at 15 so the header grid's columns start where grdBalance's
        /// do.
        /// </summary>
        private void grdH_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            (sender as KryptonDataGridView).RowHeadersWidth = 15;
        }

        /// <summary>
        /// Horizontal scrolling in grdBalance is copied to grdH so the group headers stay above
        /// their columns. Vertical scrolling does not affect grdH.
        /// </summary>
        private void grdBalance_Scroll(object sender, ScrollEventArgs e)
        {
            //horizontal
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                grdH.HorizontalScrollingOffset = e.NewValue;
            }
        }

        /// <summary>
        /// Leading columns map one to one. With prediction on, grdH value column j covers
        /// grdBalance columns j+(j-colAllStart) and the one after it, split in half with the
        /// remainder going to the second. For example, with colAllStart=1, grdH column 2 at width
        /// 101 sets grdBalance columns 3 and 4 to 50 and 51.
        /// </summary>
        private void grdH_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                if (e.Column.Index < colAllStart)
                    grdBalance.Columns[e.Column.Index].Width = e.Column.Width;
                else
                {
                    int index = e.Column.Index + (e.Column.Index - colAllStart);
                    if (cbUsePred.Checked)
                    {
                        grdBalance.Columns[index].Width = e.Column.Width / 2;
                        grdBalance.Columns[index + 1].Width = e.Column.Width - e.Column.Width / 2;
                    }
                    else
                        grdBalance.Columns[e.Column.Index].Width = e.Column.Width;
                }

                // Widths change the scroll extent, so grdH's offset is resynchronized to
                // grdBalance.
                grdH.HorizontalScrollingOffset = grdBalance.HorizontalScrollingOffset;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Details open only for value columns. The Tag array is read as [0] an id convertible to
        /// int, [2] the phase ids, [3] and [4] DateTimes, and [5] a bool.
        /// </summary>
        private void pmnGr30ShowData_Click(object sender, EventArgs e)
        {
            DataGridViewCell curCell = grdBalance.CurrentCell;
            if (curCell == null || curCell.ColumnIndex < colAllStart)
                return;
            //Формирование доступных областей фазности
            List<int> phasesAllowed = new List<int>();
            List<int> phts = new List<int>() { 1, 2, 3, 4 };
            List<int> ds = new List<int>();
            ds = cbSource.DataSourcesList;
            // A selected source id of -1 means "all", so the full source list is used instead.
            if (ds.Contains(-1))
                ds = cbSource.AllDataSourcesList;
            // The allowed ids are each source id plus 1 to 4, added without duplicates. For
            // example, sources {10, 20} give 11–14 and 21–24.
            if (ds.Count > 0)
                foreach(int ods in ds)
                    foreach(int pht in phts.ToArray())
                    {
                        int ai = ods + pht; //allowed identy
                        if (!phasesAllowed.Contains(ai))
                            phasesAllowed.Add(ai);
                    }
            if (curCell != null && curCell.Tag is object[])
            {
                object[] temp = curCell.Tag as object[];
                // "1,2,3,4" is the fallback when the tag has no id element. The ids may form a
                // comma-separated list; details open when any of them is allowed.
                string _oIds = "1,2,3,4";
                try
                {
                    _oIds = temp[2].ToString();
                }
                catch (Exception) { }
                // For example, a Tag id list of "12, 30" passes when 12 is allowed.
                if (!_oIds.Split(',').Any(id => int.TryParse(id.Trim(), out int v) && phasesAllowed.Contains(v)))
                    return;
                // A visible form in normal state is refreshed and brought to the front. Otherwise
                // a disposed form is recreated, owned by the active form, and shown before its
                // details are loaded.
                if (detailsForm.WindowState == FormWindowState.Normal && !detailsForm.IsDisposed)
                {
                    detailsForm.ShowDetails(
                        Convert.ToInt32(temp[0]),
                        (DateTime)(temp[3]), 
                        (DateTime)(temp[4]), 
                        _oIds, 
                        (bool)temp[5], 
                        cbUseDt.Checked);
                    detailsForm.Activate();
                    detailsForm.Show();
                }
                else
                {
                    if (detailsForm.IsDisposed)
                        detailsForm = new fViewBalanceRPDetails(dm);
                    detailsForm.Owner = Form.ActiveForm;
                    detailsForm.Show();
                    detailsForm.ShowDetails(
                        Convert.ToInt32(temp[0]),
                        (DateTime)(temp[3]),
                        (DateTime)(temp[4]), 
                        _oIds, 
                        (bool)temp[5], 
                        cbUseDt.Checked);
                }
            }
        }

        /// <summary>
        /// The menu is cancelled outside value cells. The show-data item appears only when the cell
        /// carries a Tag array.
        /// </summary>
        private void pmnGr30Cell_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataGridViewCell curCell = grdBalance.CurrentCell;
            if (curCell == null || curCell.ColumnIndex < colAllStart)
            {
                e.Cancel = true;
                return;
            }
            pmnGr30ShowData.Visible = curCell.Tag is object[];
        }

        /// <summary>
        /// For value columns with a non-empty value and PrecisionGR of 0 or more, the displayed
        /// value is rounded half-to-even. A format with PrecisionGR zeros after the point is also
        /// built, prefixed with the thousands pattern when SeparateDigits is set. For example, with
        /// PrecisionGR=1, 0.25 becomes 0.2 and the format is "0.0". Text that fails to parse keeps
        /// its original display.
        /// </summary>
        private void grdBalance_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            int res = Config.Instance.PrecisionGR;
            if (res > -1 && e.Value != null && e.Value.ToString() != string.Empty && e.ColumnIndex >= colAllStart)
            {
                string s = string.Empty;
                for (int i = 0; i < res; i++)
                    s += "0";
                try
                {
                    e.Value = Math.Round(double.Parse(e.Value.ToString()), res, MidpointRounding.ToEven);
                    e.CellStyle.Format = string.Format("{0}0.{1}", Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty, s);
                }
                catch { }
            }
        }

        private void dtPotrEnd_ValueChanged(object sender, EventArgs e)
        {
            // The end picker reloads data without the period snapping done for the start picker.
            RefreshDataRP();
        }

        private void grdBalance_DoubleClick(object sender, EventArgs e)
        {
            // A double click acts like the show-data menu item. The null arguments are never read
            // by that handler.
            pmnGr30ShowData_Click(sender, null);
        }

        /// <summary>
        /// Selection changes only refresh a details form that is already visible in normal state;
        /// they never open one. This path does not filter ids against the allowed phases.
        /// </summary>
        private void grdBalance_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewCell curCell = grdBalance.CurrentCell;
            if (curCell == null || curCell.ColumnIndex < colAllStart)
                return;
            if (curCell != null && curCell.Tag is object[])
            {
                object[] temp = curCell.Tag as object[];
                string _oIds = "1,2,3,4";
                try
                {
                    _oIds = temp[2].ToString();
                }
                catch (Exception) { }
                if (detailsForm.Visible && detailsForm.WindowState == FormWindowState.Normal)
                {
                    detailsForm.ShowDetails(
                        Convert.ToInt32(temp[0]),
                        (DateTime)(temp[3]),
                        (DateTime)(temp[4]), 
                        _oIds, 
                        (bool)temp[5], 
                        cbUseDt.Checked);
                    detailsForm.Activate();
                }
            }
        }

        /// <summary>
        /// A click on cell content follows the same refresh-only rule as a selection change.
        /// </summary>
        private void grdBalance_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //Короткий щелчок ЛКМ
            DataGridViewCell curCell = grdBalance.CurrentCell;
            if (curCell != null && curCell.Tag is object[] && curCell.ColumnIndex >= colAllStart)
            {
                object[] temp = curCell.Tag as object[];
                string _oIds = "1,2,3,4";
                try
                {
                    _oIds = temp[2].ToString();
                }
                catch (Exception) { }
                if (detailsForm.Visible && detailsForm.WindowState == FormWindowState.Normal)
                {
                    detailsForm.ShowDetails(
                        Convert.ToInt32(temp[0]),
                        (DateTime)(temp[3]),
                        (DateTime)(temp[4]), 
                        _oIds, 
                        (bool)temp[5], 
                        cbUseDt.Checked);
                    detailsForm.Activate();
                }
            }
        }

        #endregion

        #region Графики потребления
        /// <summary>
        /// The three buttons behave as one exclusive choice; exactly one is checked before the
        /// first graph is rebuilt.
        /// </summary>
        private void btGr1p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = true;
            btGr2p.Checked = false;
            btGr3p.Checked = false;
            CreateGraph(zedGrPotreb);
        }

        private void btGr2p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = false;
            btGr2p.Checked = true;
            btGr3p.Checked = false;
            CreateGraph(zedGrPotreb);
        }

        private void btGr3p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = false;
            btGr2p.Checked = false;
            btGr3p.Checked = true;
            CreateGraph(zedGrPotreb);
        }

        /// <summary>
        /// The zoom factor is stored as invariant-culture text in the increase button's Tag. The
        /// decrease handler writes to that same Tag, so it holds the current factor for both
        /// directions.
        /// </summary>
        private void btLineIncreasePotr_Click(object sender, EventArgs e)
        {
            LineIncreaseDecrease(zedGrPotreb, true, true, out float zoomFactor);

            btLineIncreasePotr.Tag = zoomFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This is the second graph's counterpart; its factor is kept in btLineIncreasePotr2.Tag.
        /// </summary>
        private void btLineIncreasePotr2_Click(object sender, EventArgs e)
        {
            LineIncreaseDecrease(zedGrPotreb2, true, true, out float zoomFactor);

            btLineIncreasePotr2.Tag = zoomFactor.ToString();
        }

        private void btLineDecreasePotr_Click(object sender, EventArgs e)
        {
            LineIncreaseDecrease(zedGrPotreb, false, true, out float zoomFactor);

            btLineIncreasePotr.Tag = zoomFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Like the first graph, decreasing stores the factor on the increase button.
        /// </summary>
        private void btLineDecreasePotr2_Click(object sender, EventArgs e)
        {
            LineIncreaseDecrease(zedGrPotreb2, false, true, out float zoomFactor);

            btLineIncreasePotr2.Tag = zoomFactor.ToString();
        }

        /// <summary>
        /// The menu items act as one exclusive choice. The standard line style passes false for
        /// both smoothing and histogram.
        /// </summary>
        private void btGraphLineType_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            mnGraphLineStandart.Checked = e.ClickedItem == mnGraphLineStandart;
            mnGraphLineSmoothing.Checked = e.ClickedItem == mnGraphLineSmoothing;
            mnGraphLineHisto.Checked = e.ClickedItem == mnGraphLineHisto;

            CurveSmoothing(zedGrPotreb, mnGraphLineSmoothing.Checked, mnGraphLineHisto.Checked, true);
        }

        private void btGraphLineType2_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            mnGraphLineStandart2.Checked = e.ClickedItem == mnGraphLineStandart2;
            mnGraphLineSmoothing2.Checked = e.ClickedItem == mnGraphLineSmoothing2;
            mnGraphLineHisto2.Checked = e.ClickedItem == mnGraphLineHisto2;

            CurveSmoothing(zedGrPotreb2, mnGraphLineSmoothing2.Checked, mnGraphLineHisto2.Checked, true);
        }

        /// <summary>
        /// The legend visibility is set from the button's state before toggling, and the button is
        /// then flipped. Nothing happens while the graph has no pane.
        /// </summary>
        private void tsbLegend_Click(object sender, EventArgs e)
        {
            if (zedGrPotreb.GraphPane != null)
            {
                zedGrPotreb.GraphPane.Legend.IsVisible = tsbLegend.Checked;
                tsbLegend.Checked = !tsbLegend.Checked;
                zedGrPotreb.Refresh();
            }
        }

        private void tsbLegend2_Click(object sender, EventArgs e)
        {
            if (zedGrPotreb2.GraphPane != null)
            {
                zedGrPotreb2.GraphPane.Legend.IsVisible = tsbLegend2.Checked;
                tsbLegend2.Checked = !tsbLegend2.Checked;
                zedGrPotreb2.Refresh();
            }
        }

        /// <summary>
        /// CharsTrigger receives the clicked button along with the first graph.
        /// </summary>
        private void chbNodes_Click(object sender, EventArgs e)
        {
            CharsTrigger(zedGrPotreb, (ToolStripButton)sender, true);
        }

        private void chbNodes2_Click(object sender, EventArgs e)
        {
            CharsTrigger(zedGrPotreb2, (ToolStripButton)sender, true);
        }

        /// <summary>
        /// The scale is recalculated from the current picker dates.
        /// </summary>
        private void cbbGraphWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScaleRecalculation(zedGrPotreb, true, (ToolStripComboBox)sender, GetDtBeg(), GetDtEnd());
        }

        private void cbbGraphWidth2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScaleRecalculation(zedGrPotreb2, true, (ToolStripComboBox)sender, GetDtBeg(), GetDtEnd());
        }
        #endregion
        #endregion
        /// <summary>
        /// The picker value is returned as it is, with any time part included; the scale handlers
        /// above read it.
        /// </summary>
        protected override DateTime GetDtBeg()
        {
            return dtPotrBeg.Value;
        }

        protected override DateTime GetDtEnd()
        {
            return dtPotrEnd.Value;
        }
    }
}
