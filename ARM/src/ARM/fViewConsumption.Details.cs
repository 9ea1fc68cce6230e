/*
 * Handles user actions on a consumption view form. Clicking a row's plus cell in the consumption
 * grid opens a details window and passes it the row's identifiers, the date range, a data-source
 * list and SQL fragments built from the current option controls. Most option controls just call
 * RefreshData, and some do so only when a related checkbox is on. A tree-path section cuts the
 * full path column down to its last N segments; the chosen level is kept in PathLevelVisible and
 * shown as check marks in a context menu.
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace ARM
{
    public partial class fViewConsumption : fBaseViewForm
    {
        private void gridPotr_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The checks run in order. The header row (index -1) leaves before any cell is read,
            // and a row whose second column equals the total label opens no details.
            if (e.RowIndex == -1 ||
                gridPotr.Columns[e.ColumnIndex].Name != "plusCol" ||
                gridPotr[1, e.RowIndex].Value.ToString() == CommonResource.cTotal)
                return;// Exit if e.Rowindex = -1 (mouse is on header)
            // Exit if cell clicked is Not plusCol
            // Exit if the row is the total row
            if (!detNewForm.Visible || detNewForm.WindowState != FormWindowState.Normal)
            {
                // A window that has been closed is disposed and can't be shown again, so a new one
                // is built with mx. Details open only when the window is hidden or not in the
                // Normal state.
                if (detNewForm.IsDisposed) detNewForm = new ConsumptionDetails(mx);

                // Choosing a zone (index above 0) moves the window 150 pixels further left. For
                // example, client width 1200 and window width 400 give x = 800, or 650 with a
                // zone; y is always 200.
                int v2 = cbZonePotr.SelectedIndex > 0 ? 150 : 0;
                detNewForm.Location = new System.Drawing.Point(ActiveForm.ClientSize.Width - detNewForm.Width - v2, 200);
                detNewForm.Owner = ActiveForm;
                detNewForm.Show();

                var dtb = GetWhereDt(dtPotrBeg.Value.Date);
                // The end bound is midnight after the end date, so the whole last day is included.
                var dte = GetWhereDt(dtPotrEnd.Value.Date.AddDays(1));
                var ds = ""; // list data source (se = 1,2)
                var useHistoryTable = false;
                if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                {
                    // Without source checking, a drs2 value of "1" maps to "1,2" and any other
                    // value maps to "3,4".
                    if (!isCheckSource)
                        ds = gridPotr["drs2", e.RowIndex].Value.ToString() == "1" ? "1,2" : "3,4";
                    else
                    {
                        // With source checking, the last digit of drs2 picks the pair. A value
                        // ending in 1 gives tens+1 and tens+2; any other value gives tens+3 and
                        // tens+4. For example, 21 gives "21,22", and 22 or 23 gives "23,24".
                        // int.Parse throws if the value is not numeric.
                        var left = int.Parse(gridPotr["drs2", e.RowIndex].Value.ToString()) % 10 == 1;
                        var values = new List<string>();
                        int d;
                        if (left)
                            d = int.Parse(gridPotr["drs2", e.RowIndex].Value.ToString()) / 10 * 10 + 1;
                        else
                            d = int.Parse(gridPotr["drs2", e.RowIndex].Value.ToString()) / 10 * 10 + 3;
                        if (!values.Contains(d.ToString()))
                            values.Add(d.ToString());
                        d++;
                        if (!values.Contains(d.ToString()))
                            values.Add(d.ToString());
                        if (values.Any())
                            ds = string.Join(",", values.ToArray());
                    }

                    useHistoryTable = true;
                }
                else
                {
                    // Outside the history mode, the row's drs2 value is passed on unchanged and
                    // the regular table is used.
                    ds = gridPotr["drs2", e.RowIndex].Value.ToString();
                    useHistoryTable = false;
                }

                // Prediction is applied only in regular mode with the prediction box checked.
                var useTouPre = rbtRegular.Checked && cbUsePred.Checked;
                // The "max(" prefix is left out when cbUseDt is checked or the period index is 1
                // or 6. On MS the summed field goes through str(...,15,6) to float; otherwise it
                // is rounded to 6 places as double precision. The scale is 1000 when useMW is set.
                // The row's Tag must not be null.
                detNewForm.ShowDetails(gridPotr["parentname", e.RowIndex].Value.ToString(),
                    gridPotr["namefider", e.RowIndex].Value.ToString(),
                    cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6
                        ? string.Empty
                        : "max(",
                    GetColumnDt(),
                    (MainVar.cDB_TYPE == "MS")
                        ? string.Format("cast(str(sum({0}), 15, 6) as float)", MainFieldName)
                        : string.Format("cast(round(sum({0}), 6) as double precision)", MainFieldName),
                    gridPotr.Rows[e.RowIndex].Tag.ToString(),
                    dtb,
                    dte,
                    ds,
                    GetGroupByDt(),
                    MainVar.useMW ? 1000 : 1,
                    consumptionByAutoread,
                    TableName,
                    cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty,
                    viewF.EType,
                    dtsFormat,
                    cbZonePotr.SelectedValue,
                    cbZonePotr.SelectedIndex,
                    zonesL,
                    useHistoryTable, 
                    useTouPre, 
                    cbUseDt.Checked,
                    isCheckSource);
            }
        }

        private void cbTypeGr_SelectedIndexChanged(object sender, EventArgs e) => RefreshData();

        private void cbUsePred_CheckedChanged(object sender, EventArgs e) => RefreshData();

        /// <summary>
        /// Controls are adjusted first, so the reload sees their new state.
        /// </summary>
        private void rbtTech_CheckedChanged(object sender, EventArgs e)
        {
            AdjustControls();
            RefreshData();
        }

        private void cbAllDS_CheckedChanged(object sender, EventArgs e)
        {
            // Reruns the selection handler for the list in use, clcDr in text mode and clcDr2
            // otherwise, with null event args.
            if (isTxtMode()) clcDr_SelectChanged(clcDr, null);
            else clcDr_SelectChanged2(clcDr2, null);
        }

        /// <summary>
        /// The cast requires the MDI parent to be MainW.
        /// </summary>
        private void fViewConsumption_Activated(object sender, EventArgs e)
        {
            ((MainW)MdiParent).mnLegend.Enabled = true;
            ((MainW)MdiParent).RefreshMenu();
        }

        private void btFromZero_Click(object sender, EventArgs e)
        {
            ScaleFromZero(zedGrPotreb, (ToolStripButton)sender, true, true);
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            // Each click flips the orientation, and the panel is visible exactly when it is Left.
            btnOptions.Orientation = btnOptions.Orientation == VisualOrientation.Right ? VisualOrientation.Left : VisualOrientation.Right;
            panOptions.Visible = btnOptions.Orientation == VisualOrientation.Left;
        }

        private void cbShowPrognosisAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            // Prognosis analysis only matters while prediction is on.
            if (cbUsePred.Checked)
                RefreshData();
        }

        private void cbPrognosisAnalysisOnlyDiff_CheckedChanged(object sender, EventArgs e)
        {
            // The only-differences option matters only while prognosis analysis is shown.
            if (cbShowPrognosisAnalysis.Checked)
                RefreshData();
        }

        private void edPercent_ValueChanged(object sender, EventArgs e)
        {
            // The percent refreshes only when both analysis options are checked; cbUsePred is not
            // tested here.
            if (cbShowPrognosisAnalysis.Checked && cbPrognosisAnalysisOnlyDiff.Checked)
                RefreshData();
        }

        private void cbListS_DataSourcesListSelect(object sender, EventArgs e) => RefreshData();

        private void setPanelHeigth()
        {
            // Periods 4 and 5 use panPotrHeightTime, and other periods use panPotrHeight. A scroll
            // bar's height is added when the preferred width minus 4 reaches the panel width; for
            // example, preferred 804 and width 800 adds it.
            panPotr.Height = ((cbPeriodPotr.SelectedIndex == 4) || (cbPeriodPotr.SelectedIndex == 5) ? panPotrHeightTime : panPotrHeight) +
                             ((panPotr.PreferredSize.Width - 4 >= panPotr.Width) ? SystemInformation.HorizontalScrollBarHeight : 0);
        }

        private void fViewConsumption_Resize(object sender, EventArgs e)
        {
            // While the stored base height is 10 or less, resizing leaves the panel alone.
            if (panPotrHeight > 10)
            {
                setPanelHeigth();
            }
        }

        private void rbTypeA_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so only the newly checked
            // one refreshes, giving one reload per switch.
            if (rbTypeA.Checked) RefreshData();
        }

        private void rbTypeP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTypeP.Checked) RefreshData();
        }

        #region TreeGrid
        /// <summary>
        /// Splits each row's FiderPathFULL on the slash character and keeps the last lv segments.
        /// This happens only when there is more than one segment, more than lv of them, and lv is
        /// not 0; otherwise the full path is kept. For example, "A/B/C/D" with lv 2 becomes "C/D".
        /// Convert.ToChar needs fgetfiderpathSlash to be a single character.
        /// </summary>
        public void SetTreePathShortByLevel(DataGridView Grd, int lv)
        {
            var fpathNameFull = Grd.Columns["FiderPathFULL"].Index;
            var fpathName = Grd.Columns["FiderPath"].Index;

            for (var i = 0; i < Grd.RowCount; i++)
            {
                var fps = Grd.Rows[i].Cells[fpathNameFull].Value.ToString();
                var row_arr = fps.Split(Convert.ToChar(fgetfiderpathSlash));
                var ret_path = fps;
                if ((row_arr.Length > 1) & (row_arr.Length > lv) & (lv != 0))
                {
                    ret_path = "";
                    for (var p1 = row_arr.Length - lv; p1 < row_arr.Length; p1++)
                    {
                        ret_path = ret_path + row_arr[p1] + fgetfiderpathSlash;
                    }
                    // Drops the trailing separator added by the loop.
                    if (ret_path.Length > 1)
                        ret_path = ret_path.Substring(0, ret_path.Length - 1);
                }
                else
                    ret_path = fps;

                Grd.Rows[i].Cells[fpathName].Value = ret_path;
            }
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The item's Tag holds the level. A null Tag converts to 0, which shows full paths.
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            SetTreePathShortByLevel(gridPotr, PathLevelVisible);
        }

        private void cntMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            for (var i = 0; i < (cntMenu.Items[0] as ToolStripMenuItem).DropDownItems.Count; i++)
            {
                var tt = (cntMenu.Items[0] as ToolStripMenuItem).DropDownItems[i] as ToolStripMenuItem;
                if (tt.Tag != null)
                {
                    tt.Checked = false;
                    // Only the item whose Tag matches the current level ends up checked; items
                    // without a Tag are skipped.
                    if (tt.Tag.ToString() == Convert.ToString(PathLevelVisible))
                        tt.Checked = true;
                }
            }
        }
        #endregion TreeGrid

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, before the base
            // form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
