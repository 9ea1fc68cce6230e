using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using ZedGraph;

namespace ARM
{
    public partial class fViewLimits : fBaseViewForm
	{
        #region Печать и импорт в Excel
        /// <summary>
        /// Экспорт в Excel
        /// </summary>
        public  void ToExcel()
        {
            var dataGridView  = ActiveGrid;  

            try
            {
                var ado = Office.ATableDocument.GetInstance();
                if (ado == null)
                {
                    Err.ShowError(CommonResource.cError + @"!", CommonResource.mTableEditorErr);
                    return;
                }

                var reportExist = false;
                var reportNames = ReportNames;
                var reportName = string.Empty;
                foreach (var rep in reportNames)
                {
                    // For each report name, the template with the GetDefaultTemplateExtX extension
                    // is tried before the GetDefaultTemplateExt one. The first existing file wins,
                    // and names later in ReportNames are not checked.
                    reportName = string.Format(@"{0}\Reports\Templates\{1}.{2}", Application.StartupPath, rep, ado.GetDefaultTemplateExtX());
                    if (File.Exists(reportName))
                    {
                        reportExist = true;
                        break;
                    }
                    reportName = string.Format(@"{0}\Reports\Templates\{1}.{2}", Application.StartupPath, rep, ado.GetDefaultTemplateExt());
                    if (File.Exists(reportName))
                    {
                        reportExist = true;
                        break;
                    }
                }
                if (!reportExist)
                {
                    // Only the first expected name is shown to the user. When ReportNames is
                    // empty, "-" is shown instead.
                    MessageBox.Show(CommonResource.mReportNotFound + (reportNames.Count>0 ? reportNames[0] : "-"));
                    return;
                }

                ado.Create(reportName, page: 1);

                // The number of visible columns sets the width of the data array. Hidden columns
                // never take a slot in the sheet.
                var visibleColsCount = dataGridView.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);

                //Заголовок
                var j = 1;
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    if (col.Visible)
                    {
                        // Headers go to row 1, and j counts only visible columns, so headers stay
                        // aligned with the data columns.
                        ado.SetCellValue(1, j, col.HeaderText);
                        j++;
                    }
                   
                }

                // Данные
                var cellValuesArr = new object[dataGridView.RowCount, visibleColsCount];
                // The array is indexed by the position among visible rows only. The range written
                // below covers the visible row count.
                var visRow = -1;
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    if (!row.Visible) continue;
                    visRow++;
                    int visCol = 0;
                    foreach (DataGridViewColumn col in dataGridView.Columns)
                    {
                        if (col.Visible)
                        {
                            // is null значения НЕ включаем их для общей выгрузки массива, т.к. при значениях null выгружает неверные столбцы
                            if (row.Cells[col.Index].Value == null)
                                visCol++;
                            else
                            {
                                // Число
                                if (row.Cells[col.Index].Value is int)
                                {
                                    // Only int values reach this branch, so the value is neither
                                    // null nor DBNull here. The number format is set with 0
                                    // decimals.
                                    if (row.Cells[col.Index].Value != null && row.Cells[col.Index].Value != DBNull.Value)
                                        cellValuesArr[visRow, visCol] = Convert.ToInt32(row.Cells[col.Index].Value);
                                    ado.SetCellNumberFormat(4 + visRow, 1 + visCol, 0);
                                }
                                // Дробное число
                                else if (row.Cells[col.Index].Value is double)
                                {
                                    if (row.Cells[col.Index].Value != null && row.Cells[col.Index].Value != DBNull.Value)
                                        cellValuesArr[visRow, visCol] = Math.Round(Convert.ToDouble(row.Cells[col.Index].Value), Config.Instance.PrecisionAutoread);
                                    ado.SetCellNumberFormat(4 + visRow, 1 + visCol, Config.Instance.PrecisionGR);
                                }
                                // Дата или время
                                else if (row.Cells[col.Index].Value is DateTime)
                                {
                                    var dDate = Convert.ToDateTime(row.Cells[col.Index].Value);
                                    if (col.Name == "dt")
                                    {
                                        // The "dt" column keeps the time as well. It is written as
                                        // day.month.year hour:minute with zero padding, e.g. day
                                        // 5, hour 9 and minute 3 give "05", "09" and "03". Other
                                        // dates use the short date form with no time.
                                        cellValuesArr[visRow, visCol] = String.Format("{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", dDate.Day, dDate.Month, dDate.Year, dDate.Hour, dDate.Minute);
                                    }
                                    else
                                    {
                                        cellValuesArr[visRow, visCol] = dDate.ToShortDateString();
                                    }
                                }
                                // Строка
                                else
                                {
                                    cellValuesArr[visRow, visCol] = row.Cells[col.Index].Value;
                                }
                                visCol++;
                            }
                        }
                    }
                }
                // Data starts at sheet row 4, below the header written in row 1. The range spans
                // rows 4 through 3 + the number of visible rows, and columns 1 through the number
                // of visible columns.
                ado.SetRangeValue(4, 1, 4 + dataGridView.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1, 1 + visibleColsCount - 1, cellValuesArr);
                ado.Show();
                // The document is shown to the user before the instance is released.
                ado.Release();
            }
            catch (Exception e)
            {
                // Any failure during export ends in a message box, so no exception leaves this
                // method.
                MessageBox.Show(string.Format("{0}: {1} {2}: {3}", CommonResource.cError, e.Message, CommonResource.cLine, e.Source), CommonResource.cError);
            }
        }
        /// <summary>
        /// Печать
        /// </summary>
        public  void Print()
        {
            var printTitle = GetPrintTitle();
            PrintDGV.Print_DataGridView(ActiveGrid, printTitle);
        }
        #endregion


        #region События
        private void tvFidersTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
        /// <summary>
        /// Выбор узла дерева ТГ - предельные режимы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvGroupsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LoadLimitsGridEx();
        }
        /// <summary>
        /// Выбира вкладки 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 shows the group tree. Tabs 0 and 1 show and check the РЭС selector. Tab 2
            // hides both and reloads the analysis grid right away.
            if (TC.SelectedIndex == 0)
            {
                tabTreeGroup.Visible = true;
				resSelect.Visible = btnRes.Enabled = btnRes.Checked = true;
                return;
            }
            if (TC.SelectedIndex == 1)
            {
                tabTreeGroup.Visible = false;
				resSelect.Visible = btnRes.Enabled = btnRes.Checked = true;
				return;
            }
            if (TC.SelectedIndex == 2)
            {
                tabTreeGroup.Visible = false;
				resSelect.Visible = btnRes.Enabled = btnRes.Checked = false;
				LoadLimitsGridAn();
            }
        }

        /// <summary>
        /// Показать выбор РЭС
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRes_CheckedChanged(object sender, EventArgs e)
        {
            resSelect.Visible = btnRes.Checked;
        }
        /// <summary>
        /// Показать выбор присоединения, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTree_CheckedChanged(object sender, EventArgs e)
        {
            schemeSelect.Visible = btnTree.Checked;
        }
        /// <summary>
        /// Показать выбор точек присоединения, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFinder_CheckedChanged(object sender, EventArgs e)
        {
            trfFiders.Visible = btnFinder.Checked;
        }
        /// <summary>
        /// Выбор ТГ, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            schemeSelect.LoadSchemes(resSelect.SelectedValue);
            LoadTreeFiders();
        }

        /// <summary>
        /// Выбор группы точек, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            LoadTreeFiders();
        }

        /// <summary>
        /// Выбор даты начала выбора режимов по графикам перетоков, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtBegin_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Выбор даты окончания выбора режимов по графикам перетоков, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtEnd_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Выбор типа зоны для расчета, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbZonesKinds_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Период наблюденияч, для вкладки Отклонение от факта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudDeviation_ValueChanged(object sender, EventArgs e)
        {
            LoadLimitsGridAn();
        }

        /// <summary>
        /// Начальная дата выбора режимов, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtBeginAn_ValueChanged(object sender, EventArgs e)
        {
            LoadLimitsGridAn();
        }

        /// <summary>
        /// Конечная дата выбора режимов, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtEndAn_ValueChanged(object sender, EventArgs e)
        {
            LoadLimitsGridAn();
        }

        /// <summary>
        /// Выделение цветом, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdLimitsEx_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the real-value column is formatted. A value that cannot be converted to double
            // is skipped by the empty catch and keeps its default look.
            if (grdLimitsEx.Columns[e.ColumnIndex].Name == "colRealValEx")
            {
                try
                {
                    var val = Convert.ToDouble(e.Value);
                    e.Value = Math.Round(val, Config.Instance.PrecisionGR);
                    var cellFormatTmpl = $"{(Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty)}0.{cellFormat}";
                    // The difference column gets the same format as the value, so both show the
                    // same number of decimals. cellFormat supplies the decimal part, with an
                    // optional thousands separator in front.
                    e.CellStyle.Format = grdLimitsEx["colDiffEx", e.RowIndex].Style.Format = cellFormatTmpl;
                    // A LimitPercent of exactly 1.0 turns highlighting off. Otherwise values above
                    // the limit turn salmon, and all others, including those equal to the limit,
                    // turn gold.
                    if (LimitPercent != 1.0)
                    {
                        var limit = Convert.ToDouble(grdLimitsEx["colLimitEx", e.RowIndex].Value);
                        e.CellStyle.BackColor = val > limit ? Color.Salmon : Color.Gold;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Выделение цветом, для Отклонение от факта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdLimitsAn_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (grdLimitsAn.Columns[e.ColumnIndex].Name == "colValAn")
            {
                try
                {
                    // The value goes through ToString before conversion. A null value throws here
                    // and is swallowed, so the cell is left unformatted.
                    e.Value = Math.Round(Convert.ToDouble(e.Value.ToString()), Config.Instance.PrecisionGR);
                    e.CellStyle.Format = $"{(Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty)}0.{cellFormat}";
                }
                catch { }
            }
        }

        /// <summary>
        /// Выбор параметра, для Отклонение от факта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The linear option is shown only for the first two parameters (index 0 or 1). The
            // coefficients option is hidden only for parameter 3.
            chbLinear.Visible = cbbParam.SelectedIndex <= 1;
            chbUseKoef.Visible = cbbParam.SelectedIndex != 3;
            LoadLimitsGridAn();
        }

        private void chbLow_CheckedChanged(object sender, EventArgs e)
        {
            LoadLimitsGridAn();
        }
        private void chbLinear_CheckedChanged(object sender, EventArgs e)
        {
            LoadLimitsGridAn();
        }
        private void TCTree_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Выбор учитывать коэф-ты, для Отклонение от факта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbUseKoef_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }
        private void cbbZonesKindsPM2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Выбор месяца
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtMonthPM2_ValueChanged(object sender, EventArgs e)
        {
            // Snaps the picked date to the first day of its month, e.g. day 17 becomes day 1 (17 -
            // 17 + 1 days). Assigning Value raises this event again, but then Day is already 1, so
            // the second pass changes nothing and the recursion stops.
            dtMonthPM2.Value = dtMonthPM2.Value.AddDays(-dtMonthPM2.Value.Day + 1);
        }
        private void cbLimitPercentPM2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Выделение цветом grs ПМ2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdLimitPM2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (grdLimitPM2.Columns[e.ColumnIndex].Name == "colPM2val")
            {
                try
                {
                    var val   = Convert.ToDouble(e.Value);
                    e.Value = Math.Round(val, Config.Instance.PrecisionGR);
                    var cellFormatTmpl = $"{(Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty)}0.{cellFormat}";
                    e.CellStyle.Format = grdLimitPM2["colPM2Diff", e.RowIndex].Style.Format = cellFormatTmpl;
                    // This follows the same rule as the out-of-limits grid: a LimitPercent of 1.0
                    // means no coloring, salmon marks values above the limit, and gold marks all
                    // others.
                    if (LimitPercent != 1.0f)
                    {
                        var limit = Convert.ToDouble(grdLimitPM2["colPM2Limit", e.RowIndex].Value);
                        e.CellStyle.BackColor = val > limit ? Color.Salmon : Color.Gold;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Выбор вкладки, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcPM2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Увеличение точек графика, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btLineIncrease_Click(object sender, EventArgs e)
        {
            // The resulting increase/decrease state is kept in the Tag of btLineIncreasePotr for
            // both the increase and the decrease button.
            LineIncreaseDecrease(zedPM2, true, true, out var fIncreaseDecreasePotr);
            btLineIncreasePotr.Tag = fIncreaseDecreasePotr;
        }
        /// <summary>
        /// Уменьшение точек графика, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btLineDecrease_Click(object sender, EventArgs e)
        {
            LineIncreaseDecrease(zedPM2, false, true, out var fIncreaseDecreasePotr);
            btLineIncreasePotr.Tag = fIncreaseDecreasePotr;
        }
        /// <summary>
        /// Показать скрыть маркеры копирования, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCharsTriggerSut_Click(object sender, EventArgs e)
        {
            CharsTrigger(zedPM2, (ToolStripButton)sender, true);
        }
        /// <summary>
        /// Показать скрыть Легенду, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbLegend_Click(object sender, EventArgs e)
        {
            if (zedPM2.GraphPane != null)
            {
                zedPM2.GraphPane.Legend.IsVisible = tsbLegend.Checked;
                // The legend takes the button's state before it flips, so after this line Checked
                // always holds the opposite of the legend's visibility. The Tag records the actual
                // legend state as "show" or "hide".
                tsbLegend.Checked = !tsbLegend.Checked;
                tsbLegend.Tag = zedPM2.GraphPane.Legend.IsVisible ? "show" : "hide";
                zedPM2.Refresh();
            }
        }

        /// <summary>
        /// Выбор зоны графика, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbGraphZones_SelectedIndexChanged(object sender, EventArgs e)
        {
            //объединяем списки лимитов и  видимых лимитов
            zedPM2.GraphPane.CurveList.AddRange(_hiddenCurveList); 
            zedPM2.GraphPane.GraphObjList.AddRange(_hiddenObjList);
            _hiddenCurveList.Clear();
            _hiddenObjList.Clear();

            // A SelectedValue of -1 stands for all zones. In that case nothing is moved to the
            // hidden lists, so every item stays on the pane.
            var zone = int.Parse(cbbGraphZones.ComboBox.SelectedValue.ToString());
            if (zone != -1) //выбрали не всп зоны
            {
                // Only items whose Tag is an int take part in zone filtering. Items with any other
                // Tag, or none, always stay visible.
                zedPM2.GraphPane.CurveList.ForEach(delegate(CurveItem c) { if (c.Tag is int && (int)c.Tag != zone) _hiddenCurveList.Add(c); });
                zedPM2.GraphPane.GraphObjList.ForEach(delegate (GraphObj g){ if (g.Tag is int && (int)g.Tag != zone) _hiddenObjList.Add(g); });
            }
            // Removal is done in a separate pass after collecting. This keeps CurveList and
            // GraphObjList from being changed while ForEach walks them.
            zedPM2.GraphPane.CurveList.RemoveAll(x => _hiddenCurveList.Contains(x));
            zedPM2.GraphPane.GraphObjList.RemoveAll(x => _hiddenObjList.Contains(x));

            // A null sender means the call came from code rather than the combo box. Redraw and
            // rescale happen only on a user choice; code callers handle that themselves.
            if (sender != null)
            {
                zedPM2.Refresh();
                zedPM2.RestoreScale(zedPM2.GraphPane);
            }
        }

        /// <summary>
        /// Нажатие кнопки сортировки, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            LoadTreeFiders();
        }

        private void nudLimitPercent_ValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Обновить, для Выход за пределы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefreshEx_Click(object sender, EventArgs e)
        {
            RefreshData();
        }
        /// <summary>
        /// Обновить, для вкладки На исполнившемся цикле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefreshPM2_Click(object sender, EventArgs e)
        {
            RefreshData();
        }
        private void nudLimitPercentPM2_ValueChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose. The base class is
            // always called afterwards.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
