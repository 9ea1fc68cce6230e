/*
 * Event handlers and helpers of the fViewGr form, built around the data grid gridSut and three
 * header grids (gridSutHeaders, gridSutHeaders2, gridSutHeaders3) drawn above it. The header grids
 * are kept in step with gridSut: a header width change is split across the data columns below it,
 * horizontal scroll offsets are copied, focus is sent back to gridSut, and header height and
 * row-header width are pinned. ToExcel writes the header rows and the visible values into a
 * spreadsheet template through ATableDocument, using the same column layout. Most option handlers
 * change shared state such as dateSet, PathLevelVisible or check boxes, then call AdjustControls
 * and/or RefreshData to rebuild the view.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Office;

namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    { 
        #region Grid
        
        /// <summary>
        /// Each gridSutHeaders column spans gridSutColumnCount data columns. Header column k covers
        /// gridSut columns k*n-(n-1) through k*n, where n is gridSutColumnCount. Every failed index
        /// access is counted in er. The pair-width sync of the other two header grids runs only
        /// when er stays zero.
        /// </summary>
        private void gridSutHeaders_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            int er = 0;
            if (gridSut.Columns.Count > 1)
            {
                // Integer division: with a width of 101 and n = 2, w is 50. Both data columns get
                // 50, and the remainder of 1 is added to the first one below, giving 51.
                int w = e.Column.Width / gridSutColumnCount;

                for (int i = 0; i < gridSutColumnCount; i++)
                {
                    // Example with n = 2 and header column 1: i = 0 gives column 1 and i = 1 gives
                    // column 2. Column 0 of gridSut, the row label column, is never touched here.
                    try { gridSut.Columns[e.Column.Index * gridSutColumnCount + i - (gridSutColumnCount - 1)].Width = w; }
                    catch       { er++; }
                }
                if (e.Column.Width > w * gridSutColumnCount)
                    try { gridSut.Columns[e.Column.Index * gridSutColumnCount - (gridSutColumnCount - 1)].Width += e.Column.Width - w * gridSutColumnCount; }
                    catch       { er++; }
                try
                {
                    // The ForScroll header column is shown only when gridSut's content is at least
                    // as wide as the grid minus the vertical scroll bar. It pads the header so it
                    // lines up with the data above the scroll bar.
                    if (gridSutHeaders.Columns["ForScroll"] != null)
                        gridSutHeaders.Columns["ForScroll"].Visible = gridSut.PreferredSize.Width - SystemInformation.VerticalScrollBarWidth >= gridSut.Width;
                }
                catch { er++; }
                // After widths change, the data grid may have moved its scroll offset, so the
                // header offset is copied again.
                gridSutHeaders.HorizontalScrollingOffset = gridSut.HorizontalScrollingOffset;
                if (er == 0)
                {
                    int size = 0;
                    // gridSutHeaders2 column i covers the pair of data columns 2i-1 and 2i, so its
                    // width is their sum. Column 0 is left alone.
                    for (int i = 1; i < gridSutHeaders2.Columns.Count; i++)
                    {
                        try
                        {
                            size = gridSut.Columns[i * 2 - 1].Width + gridSut.Columns[i * 2].Width;
                        }
                        catch
                        {
                            // ignored
                        }
                        gridSutHeaders2.Columns[i].Width = size;
                    }
                }
                if (gridSutHeaders2.Columns.Contains("ForScroll"))
                {
                    gridSutHeaders2.Columns["ForScroll"].Visible = gridSutHeaders.Columns["ForScroll"].Visible;
                }
                gridSutHeaders2.HorizontalScrollingOffset = gridSut.HorizontalScrollingOffset;
                if (er == 0)
                {
                    for (int i = 1; i < gridSutHeaders3.Columns.Count; i++)
                    {
                        try
                        {
                            int size1 = gridSut.Columns[i].Width;
                            // With cbUsePred checked, every header3 column spans a pair of data
                            // columns like header2. Otherwise it maps one-to-one onto gridSut
                            // column i.
                            int size2 = cbUsePred.Checked
                                            ? gridSut.Columns[i * 2 - 1].Width +
                                              gridSut.Columns[i * 2].Width
                                            : size1;

                            gridSutHeaders3.Columns[i].Width = cbUsePred.Checked ? size2 : size1;
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
                if (gridSutHeaders3.Columns.Contains("ForScroll"))
                {
                    gridSutHeaders3.Columns["ForScroll"].Visible = gridSutHeaders.Columns["ForScroll"].Visible;
                }
                gridSutHeaders3.HorizontalScrollingOffset = gridSut.HorizontalScrollingOffset;
            }
        }

        /// <summary>
        /// Синхронизция заголовков положения с грида при скролинге грида
        /// </summary>
        private void gridSut_Scroll(object sender, ScrollEventArgs e)
        {
            // Vertical scrolling leaves the header grids alone; only the horizontal offset is
            // mirrored to all three.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                gridSutHeaders.HorizontalScrollingOffset = e.NewValue;
                gridSutHeaders2.HorizontalScrollingOffset = e.NewValue;
                gridSutHeaders3.HorizontalScrollingOffset = e.NewValue;
            }
        }

        /// <summary>
        /// Header grids hand focus straight to gridSut, so the data grid stays the one taking
        /// keyboard input.
        /// </summary>
        private void gridSutHeaders_Enter(object sender, EventArgs e) => gridSut.Focus();

        /// <summary>
        /// Pins the header height at 23. Assigning the same value again does not change it, so this
        /// does not loop.
        /// </summary>
        private void gridSutHeaders_ColumnHeadersHeightChanged(object sender, EventArgs e) => ((DataGridView)sender).ColumnHeadersHeight = 23;

        private void gridSutHeaders_RowHeadersWidthChanged(object sender, EventArgs e) => ((DataGridView)sender).RowHeadersWidth = 15;

        /// <summary>
        /// вывод графика в Эксел
        /// </summary>
        public void ToExcel()
        {
            // Export runs only in the mode isTxtMode reports as true; otherwise nothing happens.
            if (!isTxtMode()) return;
            try
            {
                ATableDocument a = ATableDocument.GetInstance();
                if (a == null)
                {
                    Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mTableEditorErr);
                    return;
                }
                // Template names are tried in this order. The first one that exists on disk with
                // any of the allowed extensions is used.
                string[] report = {"Cуточный график.", "Daily load profile.", "Добовий графік."};
                var exts = new[] { a.GetDefaultTemplateExt() };
                // For an xls default, the newer xlsx template is looked up first and xls is the
                // fallback.
                if (exts[0] == "xls")
                    exts = new[] { "xlsx", "xls" };

                string name = "";
                foreach (string file in report)
                {
                    for (int k = 0; k < exts.Length; k++)
                    {
                        name = Application.StartupPath + @"\Reports\Templates\" + file + exts[k];
                        if (File.Exists(name))
                            break;
                        name = "";
                    }
                    if (!string.IsNullOrEmpty(name))
                        break;
                }
                
                if (string.IsNullOrEmpty(name))
                {
                    // The message names only the first candidate, with the first extension, even
                    // though all of them were tried.
                    MessageBox.Show(Properties.CommonResource.mReportNotFound + Application.StartupPath + @"\Reports\Templates\" + report[0] + exts[0]);
                    return;
                }
                a.Create(name, 1);
                int cols = gridSut.Columns.Count;
                int j1 = 1;
                // The last header column is skipped. For i >= 1 the block spans sheet columns
                // (i-1)*n+2 through i*n+1; with n = 2, i = 1 merges columns 2–3 and i = 2 merges
                // columns 4–5. Sheet column 1 holds the row label column. Row 1, the header text,
                // is written only when ShowFiderPath is on, but it is merged either way.
                for (int i = 0; i < gridSutHeaders.Columns.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        if (Config.Instance.ShowFiderPath)
                            a.SetCellValue(1, 1, gridSutHeaders.Columns[i].HeaderText);
                        a.SetCellValue(2, 1, gridSutHeaders.Rows[0].Cells[i].Value);
                        if (gridSutHeaders.Rows.Count > 1)
                            a.SetCellValue(3, 1, gridSutHeaders.Rows[1].Cells[i].Value);
                    }
                    else
                    {
                        if (Config.Instance.ShowFiderPath)
                            a.SetCellValue(1, i * gridSutColumnCount - gridSutColumnCount + 2, gridSutHeaders.Columns[i].HeaderText);
                        a.MergeCells(1, i * gridSutColumnCount - gridSutColumnCount + 2, 1, i * gridSutColumnCount + 1);
                        a.SetCellValue(2, i * gridSutColumnCount - gridSutColumnCount + 2, gridSutHeaders.Rows[0].Cells[i].Value);
                        a.MergeCells(2, i * gridSutColumnCount - gridSutColumnCount + 2, 2, i * gridSutColumnCount + 1);
                        if (gridSutHeaders.Rows.Count > 1)
                        {
                            a.SetCellValue(3, i * gridSutColumnCount - gridSutColumnCount + 2, gridSutHeaders.Rows[1].Cells[i].Value);
                            a.MergeCells(3, i * gridSutColumnCount - gridSutColumnCount + 2, 3, i * gridSutColumnCount + 1);
                        }
                    }
                }
                // j2 counts the extra header rows placed under row 3. Each of gridSutHeaders3 and
                // the cbUsePred row pushes the gridSut header row and the data down by one.
                int j2 = 0;
                if (gridSutHeaders3.Visible)
                {
                    j2 = 1;
                    for (int i = 0; i < gridSutHeaders3.Columns.Count - 1; i++)
                    {
                        if (i == 0)
                            a.SetCellValue(3 + j2, 1, gridSutHeaders3.Columns[i].HeaderText);
                        else if (gridSutHeaders3.Columns[i].Visible)
                        {
                            if (cbUsePred.Checked)
                            {
                                // With cbUsePred checked, header3 column i spans sheet columns 2i
                                // and 2i+1. This matches the data pairs 2i-1 and 2i of gridSut
                                // shifted by one sheet column.
                                a.SetCellValue(3 + j2, i * 2, gridSutHeaders3.Columns[i].HeaderText);
                                a.MergeCells(3 + j2, i * 2, 3 + j2, i * 2 + 1);
                            }
                            else
                                a.SetCellValue(3 + j2, i + 1, gridSutHeaders3.Columns[i].HeaderText);
                            if (i == gridSutHeaders3.Columns.Count)
                                break;
                        }
                    }
                }
                if (cbUsePred.Checked)
                {
                    j2++;
                    for (int i = 0; i < gridSutHeaders2.Columns.Count - 1; i++)
                    {
                        if (i == 0)
                            a.SetCellValue(3 + j2, 1, gridSutHeaders2.Columns[i].HeaderText);
                        else if (gridSutHeaders2.Columns[i].Visible)
                        {
                            a.SetCellValue(3 + j2, i * 2, gridSutHeaders2.Columns[i].HeaderText);
                            a.MergeCells(3 + j2, i * 2, 3 + j2, i * 2 + 1);
                            if (i == gridSutHeaders2.Columns.Count)
                                break;
                        }
                    }
                }
                // The gridSut header row is packed: j1 advances only for visible columns, so
                // hidden columns leave no gap in this row.
                for (int i = 0; i < gridSut.Columns.Count; i++)
                {
                    if (gridSut.Columns[i].Visible)
                    {
                        a.SetCellValue(4 + j2, j1++, gridSut.Columns[i].HeaderText);
                        if (i + 1 == gridSut.Columns.Count)
                            break;
                    }
                }
                // Data starts at row 5 + j2. With neither extra header row, headers are in row 4
                // and data starts at row 5. With both, headers are in row 6 and data starts at row
                // 7.
                int j = 5 + j2;
                // The array takes the visible rows only, packed from the top; every column keeps
                // its slot, and hidden cells stay null and are still written.
                var data = new object[gridSut.RowCount, cols];
                int r = -1;
                for (int i = 0; i < gridSut.RowCount; i++)
                {
                    if (!gridSut.Rows[i].Visible) continue;
                    r++;
                    for (int c = 0; c < gridSut.Columns.Count; c++)
                    {
                        if (gridSut.Columns[c].Visible)
                        {
                            if (c == 0)
                                data[r, c] = gridSut.Rows[i].Cells[c].Value;
                            else
                            {
                                // Null and DBNull cells stay null. Other values are rounded to
                                // PrecisionAutoread when rbPokaz is checked and to PrecisionGR
                                // otherwise. The sheet cell gets the matching number format even
                                // when it ends up empty.
                                if (gridSut.Rows[i].Cells[c].Value != null && gridSut.Rows[i].Cells[c].Value != DBNull.Value)
                                    data[r, c] =
                                        Math.Round(Convert.ToDouble(gridSut.Rows[i].Cells[c].Value),
                                            rbPokaz.Checked
                                                ? Config.Instance.PrecisionAutoread
                                                : Config.Instance.PrecisionGR);
                                a.SetCellNumberFormat(j + r, 1 + c,
                                    rbPokaz.Checked ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR);
                            }
                            // For an ots template, null entries become empty strings before the
                            // block is written.
                            if (a.GetDefaultTemplateExt() == "ots" && data[r, c] is null)
                                data[r, c] = String.Empty;
                        }
                    }
                }
                // The row count of the range is the visible row count, as in data. The columns run
                // from 1 to cols.
                a.SetRangeValue(j, 1, j + gridSut.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1, 1 + cols - 1, data);
                // The document is shown to the user before Release is called on the instance.
                a.Show();
                a.Release();
            }
            catch (Exception ex) { MessageBox.Show(Properties.CommonResource.cError + ": " + ex.Message + " " + Properties.CommonResource.cLine + ": " + ex.Source, Properties.CommonResource.cError); }
        }

        /// <summary>
        /// A column's Tag holds its display precision. A column without a Tag keeps precItem at -1
        /// and is not formatted. The format string is "0." followed by precItem zeros, with an
        /// optional thousands prefix.
        /// </summary>
        private void gridSut_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            object o = ((DataGridView)sender).Columns[e.ColumnIndex].Tag;
            int precItem = -1;
            if (o != null)
                precItem = Convert.ToInt32(o.ToString());
            
            if (precItem > -1)
            {
                if (e.Value != null && !(e.Value is DBNull) && e.Value.ToString() != string.Empty)
                {
                    string s = string.Empty;
                    for (int i = 0; i < precItem; i++)
                        s = s + "0";
                    try
                    {
                        // Readings (rbPokaz) with useRoundAutoread off are truncated, not rounded.
                        // At precision 2, 1.239 becomes 123.9, is truncated to 123, and divided
                        // back to 1.23. The cast needs a boxed double. Any failure is swallowed
                        // and the value is left as it was.
                        if (rbPokaz.Checked && !Config.Instance.useRoundAutoread)
                        {
                            int multiplier = (int)Math.Pow(10, precItem);
                            e.Value = decimal.Truncate(((decimal)((double)e.Value)) * multiplier) / multiplier;
                        }
                        else
                        {
                            // Rounding is banker's rounding through a string round trip: 0.125 at
                            // precision 2 becomes 0.12, not 0.13.
                            e.Value = Math.Round(double.Parse(e.Value.ToString()), precItem,
                                MidpointRounding.ToEven);
                        }

                        e.CellStyle.Format = $"{(Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty)}0.{s}";
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
        }

        private void btGraphLineType_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The three line types act like radio buttons: only the clicked item stays checked
            // before the curve style is reapplied to zedGrSut.
            mnGraphLineStandart.Checked = e.ClickedItem == mnGraphLineStandart;
            mnGraphLineSmoothing.Checked = e.ClickedItem == mnGraphLineSmoothing;
            mnGraphLineHisto.Checked = e.ClickedItem == mnGraphLineHisto;
            CurveSmoothing(zedGrSut, mnGraphLineSmoothing.Checked, mnGraphLineHisto.Checked, true);
        }

        #endregion
        
        #region view
        /// <summary>
        /// задает размер области со списком графиков и легендой, в зависимости от контента данных,
        /// т.е. если данных по графикам набольше чем помещается в панели, то
        /// расстягиваем панель до размера максимально возможного. Для всех остальных случаев.
        /// оставляем панель постоянной высоты ( для удобности видимости).
        /// </summary>
        private void setPanelHeigth()
        {
            // For SutType 2 or 5, the height depends on whether either time option is checked. The
            // scroll bar height is added when the panel content is wider than the panel, less 4
            // pixels.
            panSut.Height = (SutType == 5 || SutType == 2 ? ((cbTime.Checked || cbShiftTime.Checked) ? panSutHeightTime : panSutHeightTime2) : panSutHeight)
                            + (panSut.PreferredSize.Width - 4 >= panSut.Width ? SystemInformation.HorizontalScrollBarHeight : 0);
        }

        private void fViewDailyGr_Resize(object sender, EventArgs e) { }

        private void btnSum_Click(object sender, EventArgs e)
        {
            btnSum.Checked = !btnSum.Checked;
            RefreshData();
        }

        private void btDateSet_Click(object sender, EventArgs e)
        {
            // The dialog edits dateSet directly. If it is left empty, today is added so there is
            // always at least one date, and the list is sorted before the refresh.
            SetOfDate f = new SetOfDate(dateSet);
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (dateSet.Count == 0)
                    dateSet.Add(DateTime.Today);
                dateSet.Sort();
                RefreshData();
            }
            f.Dispose();
        }

        private void btLegend_Click(object sender, EventArgs e)
        {
            // The legend opens modeless and owned by mainW, so this method does not wait for it.
            var f = new ViewForms.ColorLegend();
            f.Owner = mainW;
            f.Show();
        }

        private void rb30min_CheckedChanged(object sender, EventArgs e)
        {
            // Technical and reading modes never show the prediction, so cbUsePred is cleared for
            // them.
            if (rbTech.Checked || rbPokaz.Checked)
                cbUsePred.Checked = false;
            stmTime.Interval =
                stmTime2.Interval = TimeSpan.FromMinutes(rb30min.Checked ? 30 : 60);
            // Switching to 60 minutes moves a start time on a half hour back to the full hour, for
            // example 10:30 to 10:00. Both pickers get the same value.
            if (stmTime.Value.Minutes == 30 && rb60min.Checked)
                stmTime.Value =
                    stmTime2.Value = stmTime.Value.Subtract(TimeSpan.FromMinutes(30));
            
            AdjustControls();
            
            RefreshData();
        }

        #endregion
        

        private void gridSutHeaders2_RowHeadersWidthChanged(object sender, EventArgs e) => ((DataGridView)sender).RowHeadersWidth = 15;

        private void gridSutHeaders2_ColumnHeadersHeightChanged(object sender, EventArgs e) => ((DataGridView)sender).ColumnHeadersHeight = 23;

        private void gridSutHeaders2_Enter(object sender, EventArgs e) => gridSut.Focus();

        private void gridSutHeaders2_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Assumes the MDI parent is MainW; it enables the legend menu while this form is active.
        /// </summary>
        private void fViewDailyGr_Activated(object sender, EventArgs e)
        {
            ((MainW)MdiParent).mnLegend.Enabled = true;
            ((MainW)MdiParent).RefreshMenu();
        }

        private void gridSutHeaders3_ColumnHeadersHeightChanged(object sender, EventArgs e) => ((DataGridView)sender).ColumnHeadersHeight = 23;

        private void gridSutHeaders3_Enter(object sender, EventArgs e) => gridSut.Focus();

        private void gridSutHeaders3_RowHeadersWidthChanged(object sender, EventArgs e) => ((DataGridView)sender).RowHeadersWidth = 15;

        private void btnOptions_Click(object sender, EventArgs e)
        {
            // The button works as a toggle: pointing Left means the options panel is open.
            btnOptions.Orientation = btnOptions.Orientation == ComponentFactory.Krypton.Toolkit.VisualOrientation.Right
                                         ? ComponentFactory.Krypton.Toolkit.VisualOrientation.Left
                                         : ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            panOptions.Visible = btnOptions.Orientation == ComponentFactory.Krypton.Toolkit.VisualOrientation.Left;
        }
      
        private void cbShowPrognosisAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            // Analysis changes only matter while the prediction is shown, so the refresh is
            // skipped otherwise.
            if(cbUsePred.Checked)
                RefreshData();
        }

        private void cbPrognosisAnalysisOnlyDiff_CheckedChanged(object sender, EventArgs e)
        {
            // The only-differences flag affects the view only while the analysis itself is on.
            if (cbShowPrognosisAnalysis.Checked)
                RefreshData();
        }

        private void edPrognosisAnalysisPercent_ValueChanged(object sender, EventArgs e)
        {
            // The percent threshold is used only with both the analysis and only-differences on,
            // so other changes do not refresh.
            if (cbShowPrognosisAnalysis.Checked && cbPrognosisAnalysisOnlyDiff.Checked)
                RefreshData();
        }

        private void btInOut_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void toolGr_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void btFromZero_Click(object sender, EventArgs e)
        {
            ScaleFromZero(zedGrSut, (ToolStripButton) sender, true, true);
        }

        /// <summary>
        /// Обновляет заголовки грида с путями присоединения ЮНЕ новое значение lv-уровня дерева
        /// </summary>
        public void SetTreePathShortByLevel(DataGridView Grd, int lv)
        {
            // Paths are read from the last row of Grd, starting from column 1. A null cell leaves
            // that column's header text as it was.
            int row = Grd.RowCount - 1;
            for (int i = 1; i < Grd.ColumnCount; i++)
            {
                if (Grd.Rows[row].Cells[i].Value != null)
                {
                    var x = Grd.Rows[row].Cells[i].Value.ToString();
                    string[] st = x.Split(System.Convert.ToChar(fgetfiderpathSlash));
                    string s = x;
                    // Keeps the last lv path segments. For "A/B/C/D" with lv = 2, segments C and D
                    // are joined and the trailing separator is cut, giving "C/D". An lv of 0, an
                    // lv not below the segment count, or a single segment keeps the full path.
                    if (st.Length > 1 & st.Length > lv & lv != 0) // разбирхем по уровням
                    {
                        s = "";
                        for (int ii = st.Length - lv; ii <= st.Length - 1; ii++)
                        {
                            s = s + st[ii].ToString() + fgetfiderpathSlash;
                        }
                        if (s.Length > 1)
                        {
                            s = s.Substring(0, s.Length - 1);
                        }
                    }
                    else
                    {
                        s = x;
                    }

                    Grd.Columns[i].HeaderText = s;
                }
            }
        }

        /// <summary>
        /// Опции вывода пути присоединения юнэ
        /// </summary>
        private void cntMenu_Opening(object sender, CancelEventArgs e)
        {
            // Ticks the submenu item whose Tag equals the current PathLevelVisible. Items without
            // a Tag keep their check state.
            for (int i = 0; i < (cntMenu.Items[0] as ToolStripMenuItem).DropDownItems.Count; i++)
            {
                ToolStripMenuItem t = ((cntMenu.Items[0] as ToolStripMenuItem).DropDownItems[i] as ToolStripMenuItem);
                if (t.Tag != null)
                {
                    t.Checked = false;
                    if (t.Tag?.ToString() == PathLevelVisible.ToString())
                        t.Checked = true;
                }
            }
        }

        private void cbTime_CheckedChanged(object sender, EventArgs e)
        {
            // The two time options exclude each other. Clearing the other box raises its own
            // handler as well, which leaves this box as it is but runs AdjustControls and
            // RefreshData once more.
            cbShiftTime.Checked = !cbTime.Checked && cbShiftTime.Checked;
            AdjustControls();
            RefreshData();
        }

        private void cbShiftTime_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of cbTime_CheckedChanged: checking the shift option clears the plain time
            // option.
            cbTime.Checked = !cbShiftTime.Checked && cbTime.Checked;
            AdjustControls();
            RefreshData();
        }

        /// <summary>
        /// Создает и отображает форму записей в ЖС для присоединения выбраной ячейки.
        /// 
        /// Интервал ограничен соответствующими датой и временем получасового интервала из заголовка и ячейки
        /// </summary>
        private void tsmEvent_Click(object sender, EventArgs e)
        {
            if (gridSut.CurrentCell.ColumnIndex == 0) return; //в первой колонке - заголовки строк.
            DateTime start = DateTime.Now;
            DateTime stop = DateTime.Now;
            // The row label is expected as "HH:MM-HH:MM" and the column header as a date in
            // MainVar.cDT. For "10:30-11:00" the log interval is that date plus 10:30 through that
            // date plus 11:00.
            var times = gridSut.CurrentRow.Cells[0].Value.ToString().Split('-');
            var time = times[0].Split(':');
            DateTime date = DateTime.ParseExact(gridSut.Columns[gridSut.CurrentCell.ColumnIndex].HeaderText, MainVar.cDT,
                                                CultureInfo.InvariantCulture);
            start = date.AddHours(int.Parse(time[0])).AddMinutes(int.Parse(time[1]));
            time = times[1].Split(':');
            stop = date.AddHours(int.Parse(time[0])).AddMinutes(int.Parse(time[1]));
            // The part of the column name before the first underscore is used as the tree node id.
            // Its objref selects the entries shown in the event log dialog.
            string name = gridSut.Columns[gridSut.CurrentCell.ColumnIndex].Name.Split('_')[0].ToString();
            var num = mx.GetNumberNE("select objref from t_conftree where idnode = {0}", name);
            ViewEventLog_Lite f = new ViewEventLog_Lite(mx, num, start, stop);
            f.ShowDialog(this);
        }
        
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // A null Tag converts to 0, and level 0 shows the full paths.
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            SetTreePathShortByLevel(gridSutHeaders, PathLevelVisible);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; they are disposed only on an
            // explicit Dispose, before the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
