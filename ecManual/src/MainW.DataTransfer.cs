/*
 * Holds the main window's handlers for clipboard copy and paste in grids, correcting and undoing
 * forecasts in the d_gr30 table, copying readings from one source type to another, and saving a
 * 30-minute template. PasteFromClipboard writes at the pasteRow and pasteCol fields, which
 * grid_MouseDown sets before a paste key can be pressed. btSave_Click keeps a copy of the day's
 * base rows under dr = 11120 + GrDr before scaling them, and btCancel_Click copies that saved copy
 * back. Both then run calclossandparam and RefreshGridData. btTransfer_Click fills dicDR with each
 * fider's channels, warns when the target already holds readings, and then calls
 * Recalc.TransferReads for each channel.
 */
namespace ARM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Resources;
    using Properties;
    using System.Text;
    using System.Linq;
    using System.Globalization;
    using System.Drawing.Text;
    using ComponentFactory.Krypton.Toolkit;

    public partial class MainW : Form
    {

        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A click outside the cells gives -1 indexes, so a later paste starts from an
                // invalid position. Exceptions are swallowed, which leaves the previous paste
                // position in place.
                DataGridView.HitTestInfo hit = CurrentGrid.HitTest(e.X, e.Y);
                pasteRow = hit.RowIndex;
                pasteCol = hit.ColumnIndex;
            }
            catch
            { }
        }

        private void mnManage_Click(object sender, EventArgs e)
        {
            using (ManageDeviceF form = new ManageDeviceF(dm))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// GetClipboardContent takes the selected cells, and SetDataObject replaces whatever the
        /// clipboard held before.
        /// </summary>
        private void CopyToClipboard(DataGridView grid)
        {
            //Copy to clipboard
            Clipboard.SetDataObject(grid.GetClipboardContent());
        }
        /// <summary>
        /// Вставить в датагрид из буфера обмена
        /// </summary>
        /// <param name="grid"></param>
        /// <returns>Колличество строк с ошибочными данными</returns>
        private int PasteFromClipboard(DataGridView grid)
        {
            // Rows are split on '\n' only, so any '\r' stays at the end of each row and is
            // stripped per cell further down. A trailing newline gives an empty last row, which
            // the loop skips. Example: "1,5\t2\r\n" gives the rows "1,5\t2\r" and "", and cols =
            // 2.
            string s = Clipboard.GetText();
            string[] lines = s.Split('\n');
            int cols = (lines.Length > 0 ? lines.First().Split('\t').Length : 0);
            // The user is asked to confirm in two cases. The first is a block that runs past the
            // last visible column or past the row count. The second is a block that fits but
            // covers any cell in CurrentGrid that already holds a non-null value. Answering No
            // returns -1 and writes nothing.
            if ((pasteCol + cols - 1 > grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Last().Index) || (pasteRow + lines.Length - 1 > grid.Rows.Count))
            {
                if (MessageBox.Show(this, CommonResource.mPasteToGridWithData, CommonResource.mAttention, MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question) != DialogResult.Yes)
                    return -1;
            }
            else
            {
                bool bWrite = CurrentGrid.Rows.Cast<DataGridViewRow>().Where(r => r.Index >= pasteRow && r.Index < pasteRow + lines.Length).SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.ColumnIndex >= pasteCol && c.ColumnIndex < pasteCol + cols).Any(c => c.Value != null && c.Value != DBNull.Value);
                if (bWrite && MessageBox.Show(this, CommonResource.mPasteToGridWithData, CommonResource.mAttention, MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question) != DialogResult.Yes)
                    return -1;
            }
            // The counter goes up once for each cell that is rejected, not once per row. It also
            // goes up once for a row that is cut short at the column limit, and once when the row
            // limit stops the paste.
            int countErrRows = 0;
            int iAddRow = pasteRow;
            int iAddCol = pasteCol;
            try
            {
                foreach (string row in lines)
                {
                    // Empty rows are skipped without counting an error.
                    if (!string.IsNullOrEmpty(row))
                    {
                        // The first row that starts past the end of the grid counts one error and
                        // ends the paste. None of the remaining rows is tried.
                        if (iAddRow < grid.RowCount && !string.IsNullOrEmpty(row))
                        {
                            string[] cells = row.Split('\t');
                            for (int i = 0; i < cells.Length; i++)
                            {
                                // The "- 1" means the grid's last column is never written to. The
                                // first cell that would land there counts one error and drops the
                                // rest of its row.
                                if (iAddCol + i < grid.ColumnCount - 1)
                                {
                                    DataGridViewCell cell = grid[iAddCol + i, iAddRow];
                                    //Проверяем основная ли это ячейка и нет ли уже для нее накоплений
                                    if (!cell.ReadOnly && !IsInfoCell(cell))
                                    {
                                        // Each cell is made current and put into edit mode before
                                        // its value is set; the editor takes the new value
                                        // (RefreshEdit), and EndEdit commits it.
                                        grid.CurrentCell = cell;
                                        // Read-only cells and cells that IsInfoCell flags are not
                                        // written, and each one counts as an error.
                                        grid.BeginEdit(false);
                                        // The number check parses a copy with commas as dots and
                                        // carriage returns removed. The value stored is converted
                                        // from that same copy.
                                        string valTest = cells[i].Replace(",", ".").Replace("\r", "");
                                        double dval;
                                        // An empty value is accepted and clears the cell. A value
                                        // that does not parse as an invariant-culture float counts
                                        // as an error, and the cell keeps its old value. Example:
                                        // "1,5" becomes "1.5" and parses to 1.5.
                                        if (!string.IsNullOrEmpty(valTest) && !double.TryParse(valTest, NumberStyles.Float, CultureInfo.InvariantCulture, out dval))
                                            countErrRows++;
                                        else
                                        {
                                            // The value is converted to the cell's own ValueType,
                                            // so a numeric column stores a number and a string
                                            // column stores the normalised text.
                                            cell.Value = string.IsNullOrEmpty(valTest) ? (object)DBNull.Value : Convert.ChangeType(valTest, cell.ValueType, CultureInfo.InvariantCulture);
                                            grid.RefreshEdit();
                                            grid.EndEdit();
                                        }
                                    }
                                    else
                                        countErrRows++;
                                }
                                else
                                {
                                    countErrRows++;
                                    break;
                                }
                            }
                            iAddRow++;
                        }
                        else
                        {
                            countErrRows++;
                            break;
                        }
                    }
                }
            }
            catch
            { }
            // If an exception stops the loop partway, the cells already written stay written, and
            // the count returned covers only the cells handled up to that point.
            return countErrRows;
        }

        private void tabFix_SizeChanged(object sender, EventArgs e)
        {
            if (FixForm != null)
            {
                // The embedded FixForm is resized to fill the tab whenever the tab's size changes.
                FixForm.Size = tabFix.Size;
            }
        }

        private void mnImport_Click(object sender, EventArgs e)
        {
        }


        private void gridGr30_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // A tag of 1 marks cells that move to the next column on Enter (key value 13) and
                // that block Ctrl+C and Ctrl+Insert. The move is only made while the column index
                // is 51 or less.
                int tag = ObjToInt(gridGr30.CurrentCell.Tag);

                //Перемещение по ячейкам
                if (tag == 1 && e.KeyValue == 13 && (gridGr30.CurrentCell.ColumnIndex <= 51))
                    gridGr30.CurrentCell = gridGr30[gridGr30.CurrentCell.ColumnIndex + 1, gridGr30.CurrentCell.RowIndex];
                //копирование в буфер
                if (tag != 1)
                {
                    if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
                    {
                        CopyToClipboard(gridGr30);
                    }
                }
                if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
                {
                    // Paste is handled for every cell, whatever its tag. The returned error count
                    // is discarded here.
                    PasteFromClipboard(gridGr30);
                }
            }
            catch
            {
            }
        }

        private void cbPotrPrognosis_CheckedChanged(object sender, EventArgs e)
        {
            // When the prognosis box is checked, the coefficient box is forced to checked and
            // locked. When it is unchecked, the coefficient box is unlocked but keeps its current
            // checked state.
            cbPotrKoef.Checked |= cbPotrPrognosis.Checked;
            cbPotrKoef.Enabled = !cbPotrPrognosis.Checked;
            ShowFillTypeCbb();
            RefreshGridData();
        }

        #region Функционал вкладки Корректировка прогнозов

        private void btFCorrect_Click(object sender, EventArgs e)
        {
            // The button's arrow direction stores whether the correction panel is open: Left means
            // the panel is shown.
            btFCorrect.Orientation = btFCorrect.Orientation == VisualOrientation.Right ? VisualOrientation.Left : VisualOrientation.Right;
            panFCorrect.Visible = (btFCorrect.Orientation == VisualOrientation.Left);
        }

        private void chbMonthGrForecast_CheckedChanged(object sender, EventArgs e)
        {
            btFCorrect.Visible = chbMonthGrForecast.Checked;
            // Hiding the toggle button also hides the panel. When the button is shown again, the
            // panel comes back only if the arrow still points Left.
            panFCorrect.Visible = btFCorrect.Visible && (btFCorrect.Orientation == VisualOrientation.Left);
            if (!chbMonthGrForecast.Checked)
            {
                // Manual edits in gridGr are blocked while the monthly forecast view is on.
                gridGr.ReadOnly = false;
            }
            else
            {
                gridGr.ReadOnly = true;
            }
            RefreshGridData();
        }

        private void numUD1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the upper bound at least one above the lower bound, so the half-open ind range
            // used by btSave_Click is never empty.
            numUD2.Value = numUD2.Value <= numUD1.Value ? numUD1.Value + 1 : numUD2.Value;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // res is a field. Each ExecCommand below overwrites it, so the final message reflects
            // only the UPDATE's result.
            res = false;
            if (MessageBox.Show(CommonResource.txtDoCorrectForecast, CommonResource.mAttention, MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // If the selected fider text does not parse as an int, numFid stays 0.
            int numFid, numPokaz, numPokazDay;
            var strNumFid = GetSelectedFiders();
            int.TryParse(strNumFid, out numFid);



            int ind1Fixed = Convert.ToInt32(numUD1.Value);
            int ind2Fixed = Convert.ToInt32(numUD2.Value);
            // The factor is 1 + percent/100 when rb1 is checked, and 1 - percent/100 otherwise.
            // Example: 10 percent gives 1.1 with rb1 checked and 0.9 without it.
            double procent = Convert.ToInt32(NumProc.Value) * 1;
            double znak = rb1.Checked ? 1 : -1;
            znak = 1 + (procent / 100) * znak;
            // Each index from the spin boxes covers the half-open range [2n+1, 2m+1) of ind.
            // Example: 3 and 5 give ind 7, 8, 9 and 10.
            int ind1 = ind1Fixed * 2 + 1;
            int ind2 = ind2Fixed * 2 + 1;
            // drCr is the channel number under which the day's pre-correction copy is kept.
            // btCancel_Click reads the copy back from that same number.
            int drCr = 11120 + GrDr;

            string strQry = "";

            string prepareQry = "";
            string dt1 = MainVar.DateToDateFormat(dtGr.Value);
            string dt2 = MainVar.DateToDateFormat(dtGr.Value.AddDays(1));


            //1. Удаляем корректированные прогнозы за день
            prepareQry = string.Format(@"
delete from d_gr30 WHERE idfiders = {1} AND dt >= {2} AND dt < {3}   AND dr = {4}   ", znak, numFid, dt1, dt2, drCr);
            // The day's old copy is deleted before a new one is inserted. Without this, repeated
            // saves would pile up duplicate drCr rows for the same dt and ind.
            res = MainVar.localDM.ExecCommand(prepareQry);
            //2. Копируем туда же базовый прогноз
            prepareQry = string.Format(@"INSERT INTO d_gr30  SELECT null, null, null, null, {0}, {1}, dt, ind, {2}, 0, 100, pr_val
FROM d_gr30 WHERE idfiders = {1}  AND dr = {3} AND dt >= {4} AND dt < {5}", 113, numFid, drCr, GrDr, dt1, dt2);
            // The copy is made before the UPDATE, so it holds the values as they were before this
            // correction. Undo restores this state, not the state from the first save.
            res = MainVar.localDM.ExecCommand(prepareQry);



            // znak is formatted with the invariant culture so the SQL gets a dot as the decimal
            // separator. Only GrDr rows inside the selected ind range are scaled, and each result
            // is rounded to 2 decimals.
            strQry = string.Format(
                    @"
UPDATE d_gr30 SET pr_val = round(pr_val*{0}, 2) WHERE idfiders = {1} AND dt >= {2} AND dt < {3}   AND dr = {6}  AND ind >= {4} AND ind < {5} ",
                    znak.ToString(CultureInfo.InvariantCulture), numFid, MainVar.DateToDateFormat(dtGr.Value), MainVar.DateToDateFormat(dtGr.Value.AddDays(1)), ind1, ind2, GrDr);

            res = MainVar.localDM.ExecCommand(strQry);

            // calclossandparam is called with the same fider and day bounds. Its result does not
            // affect res.
            strQry = string.Format("select calclossandparam({0}, {1} ,{2})", numFid, dt1, dt2);
            MainVar.localDM.ExecCommand(strQry);

            MessageBox.Show(this, res ? CommonResource.txtFinishCorrect : CommonResource.txtWrongCorrect, res ? CommonResource.cInformation : CommonResource.cError);

            RefreshGridData();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CommonResource.btUndoDataF + "?", CommonResource.mAttention, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // This must match the drCr used in btSave_Click, or the update finds no saved rows.
            int drCr = 11120 + GrDr;

            string strQry = "";
            int numFid;
            var strnumFid = GetSelectedFiders();
            int.TryParse(strnumFid, out numFid);

            // This copies the saved pre-correction values back onto the base rows, matched by
            // fider, dt and ind. The drCr rows are left in place, so undo can be repeated until the
            // next save rewrites them.
            strQry = string.Format(
                @" UPDATE d_gr30 as d1  SET pr_val = d2.pr_val
from d_gr30 as d2
WHERE  d1.idfiders = d2.idfiders and d1.idfiders = {0}
and d1.dt = d2.dt and d1.ind = d2.ind and d1.dt >= {3} AND d1.dt < {4}
and d1. dr = {2}  AND d2.dr = {1}", numFid, drCr, GrDr, MainVar.DateToDateFormat(dtGr.Value),
                    MainVar.DateToDateFormat(dtGr.Value.AddDays(1)));

            // If no save was ever made for this day, the join matches no rows and the values stay
            // as they are.
            res = MainVar.localDM.ExecCommand(strQry);

            strQry = string.Format("select calclossandparam({0}, {1} ,{2})", numFid,
                    MainVar.DateToDateFormat(dtGr.Value), MainVar.DateToDateFormat(dtGr.Value.AddDays(1)));
            MainVar.localDM.ExecCommand(strQry);

            MessageBox.Show(this, res ? CommonResource.txtFinishCorrect : CommonResource.txtErrEdit, res ? CommonResource.cInformation : CommonResource.cError);

            RefreshGridData();
        }

        private void NumProc_ValueChanged(object sender, EventArgs e)
        {
            // Save is only enabled for a positive percentage, so a factor of exactly 1 is never
            // applied.
            btSave.Enabled = Convert.ToInt32(NumProc.Value) > 0;
        }

        private void NumProc_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        private void SchemeTree_AfterSelect(object sender, EventArgs e)
        {
            // onRefresh suppresses reloads while the tree is being rebuilt.
            if (onRefresh)
                return;
            RefreshGridData();
            ShowFillTypeCbb();
            ShowMonthGr();
        }

        private void pmnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads from the selected node, or from the root "0" when nothing is selected.
            if (Tree.SelectedNode != null)
                Tree.LoadTree(Tree.SelectedNode.Name, false, null);
            else
                Tree.LoadTree("0", true, null);
        }

        private void mnAppConfug_Click(object sender, EventArgs e)
        {
            using (ConfForm form = new ConfForm())
            {
                form.ShowDialog();
            }
        }

        #region Функции перенесенные из вкладок
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            // sortChanged is true only for this single reload and is reset right after it.
            Tree.Param.sortChanged = true;
            Tree.LoadTree("0", false, null);
            Tree.Param.sortChanged = false;
        }
        #endregion

        private void gridAuto_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row total is only recomputed when the general value is hidden and zones are in
            // use.
            if (Config.Instance.dontShowGeneral && cbUseZone.Checked)
            {
                RefreshAuto(e.RowIndex);
            }
        }

        private void RefreshAuto(int rowNum)
        {
            // Column 2 is set to the sum of columns 3, 4 and 5, rounded to 5 decimals. Example:
            // 1.2 + 0.3 + 0.05 gives 1.55.
            double g = ObjToDouble(gridAuto[3, rowNum].Value) + ObjToDouble(gridAuto[4, rowNum].Value) + ObjToDouble(gridAuto[5, rowNum].Value);
            gridAuto[2, rowNum].Value = Math.Round(g, 5);
        }

        private void chkNedoOblik_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNedoOblik.Checked) //Установка визуальных настроек для "Недоучета/Перерасход" 
            {
                pnTimeNOblik.Visible = true;
                chbFixDataPotr.Enabled = false;
                cbPotrPrognosis.Enabled = false;
                gridPotr.Columns["colPotrNew"].HeaderText = CommonResource.mnUndercount + " " + CommonResource.cUnits4;
                colPotrNew.HeaderText = CommonResource.mnUndercount + " " + CommonResource.cUnits4;
                // While undercount is on, the consumption source is reset to the first entry and
                // its group box is locked. Turning undercount off unlocks the group box but does
                // not restore the earlier choice.
                if (grbSourceTypeCons.Visible)
                {
                    if (cbbSourceTypeCons.Items.Count > 0 && cbbSourceTypeCons.SelectedIndex > 0)
                        cbbSourceTypeCons.SelectedIndex = 0;
                    grbSourceTypeCons.Enabled = false;
                }
            }
            else
            {
                chbFixDataPotr.Enabled = true;
                cbPotrPrognosis.Enabled = true;
                gridPotr.Columns["colPotrNew"].HeaderText = CommonResource.cConsumNew + " " + CommonResource.cUnits4;
                grbSourceTypeCons.Enabled = true;
                pnTimeNOblik.Visible = false;
            }

        }

        private void MainW_Activated(object sender, EventArgs e)
        {
            // Hiding and then showing the progress window brings it back in front of the main
            // window each time the main window is activated.
            if (logForm != null)
            {
                logForm.Hide();
                logForm.Show();
            }
        }

        private void cbbSourceTypePokaz_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshGridData();
        }

        private void btFCopy_Click(object sender, EventArgs e)
        {
            btFCopy.Orientation = btFCopy.Orientation == VisualOrientation.Right ? VisualOrientation.Left : VisualOrientation.Right;
            panFCopy.Visible = (btFCopy.Orientation == VisualOrientation.Left);
        }

        /// <summary>
        /// The extra "CASH_SOURCE" row with the value 16000 is added to the query result after the
        /// source types from sp_list, which are sorted by their integer val. Binding happens after
        /// that, so the extra row appears as the last item.
        /// </summary>
        private void FillSurceCombowithCash(ComboBox cbb)
        {
            string strQry =
                string.Format(@"
SELECT name_param, cast(val as integer) as val FROM sp_list
WHERE denom = 'TYPESOURCE'  ORDER BY cast(val as integer)");
            DataTable dt = dm.ExecQryNE(strQry);
            dt.Rows.Add("CASH_SOURCE", 16000);
            cbb.DisplayMember = "name_param";
            cbb.ValueMember = "val";
            cbb.DataSource = dt;
        }

        private void btTransfer_Click(object sender, EventArgs e)
        {
            bool stop = false;
            bool critical_err = true;
            int comt_err_fid = 0;
            int c_src_fr = 0;
            int c_src_to = 0;
            // The values from the two combos are offsets that are added to each channel number.
            // The source channel is dr + c_src_fr and the target channel is dr + c_src_to.
            c_src_fr = Convert.ToInt32(cbSTypeFrom.SelectedValue);
            c_src_to = Convert.ToInt32(cbSTypeTo.SelectedValue);
            string strErr = "";
            string fixQry = "";
            string pfVal = "ds_AutoFromTo";
            StringBuilder sb = new StringBuilder();
            // dicDR maps each fider id to its distinct list of channel numbers. It is cleared so
            // that only the current selection is transferred.
            dicDR.Clear();

            if (MessageBox.Show(this, CommonResource.msgDoCopy, CommonResource.mAttention, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                return;


            List<int> lstDr = new List<int>();
            string strFiders = GetSelectedFiders();

            // Gets one row for each channel with dr > 0 of the selected FIDER or CALCDATA nodes,
            // in tree order and then in channel order.
            fixQry = string.Format(
                @"
select idfiders, namefider, cname, dr, nameunit
 from t_fiders f join t_conftree t on t.objref=f.idfiders and (typedenom='FIDER' or typedenom='CALCDATA'){2} {0}channels_get(idfiders) c left join sp_unit u on u.idunit=c.unit
  where idFiders in ({1}) and dr > 0 order by t.sortnum, dr",
                    MainVar.FuncPrefix, strFiders, MainVar.CrossApply);

            Cursor cur = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (dm.ExecQry(ds, pfVal, fixQry))
                {
                    foreach (DataRow row in ds.Tables[pfVal].Rows)
                    {
                        int nFid = int.Parse(row["idfiders"].ToString());
                        int nDr = int.Parse(row["dr"].ToString());

                        if (chkOnlyActive.Checked)
                        {
                            int dr = nDr;
                            // With the "only active" option, channels 3 to 9 are skipped, and so
                            // is any channel above 10 whose last digit is above 2. Example: 1, 2,
                            // 10, 11 and 21 are kept, while 5, 13 and 23 are skipped.
                            if ((dr < 10 && dr > 2) || ((dr % 10) > 2 && dr > 10))
                                continue;
                        }

                        List<int> addDr = new List<int> { nDr };
                        if (dicDR.ContainsKey(nFid))
                        {
                            lstDr = dicDR[nFid];
                            // Union keeps each fider's channel list free of duplicates, even when
                            // the same channel comes from more than one source row.
                            lstDr = lstDr.Union(addDr).ToList();
                            dicDR[nFid] = lstDr;
                        }
                        else
                            dicDR.Add(nFid, addDr);

                        // For a fider of type -2 with cbRP checked, the channels of the other
                        // fiders in its formula are added too. These added channels are not
                        // filtered by the "only active" option.
                        if (dm.GetNumberNE("select idtypefider from t_fiders where idfiders = {0} ", nFid) == -2
                            && cbRP.Checked)
                        {
                            string strQry1 = string.Format("select idfiders, dr from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", nFid);
                            foreach (DataRow row1 in dm.ExecQryNE(strQry1).Rows)
                            {
                                int nFid1 = int.Parse(row1["idfiders"].ToString());
                                int nDr1 = int.Parse(row1["dr"].ToString());

                                List<int> addDr1 = new List<int> { nDr1 };
                                if (dicDR.ContainsKey(nFid1))
                                {
                                    lstDr = dicDR[nFid1];
                                    lstDr = lstDr.Union(addDr1).ToList();
                                    dicDR[nFid1] = lstDr;
                                }
                                else
                                    dicDR.Add(nFid1, addDr1);
                            }

                        }
                    }
                }

                if (dicDR.Count == 0)
                {
                    Cursor.Current = cur;
                    return;
                }

                // "1=0" gives the OR chain a neutral start, so each fider's clause can be appended
                // the same way. Each clause looks for existing readings on that fider's target
                // channels in the date range [dtp1, dtp2 + 1 day).
                fixQry =
                    "select distinct d.idfiders, namefider  from d_autoread d inner join t_fiders f on d.idfiders = f.idfiders where 1=0 ";
                sb.AppendLine(fixQry);

                List<int> fidsLst = new List<int>();
                string joinType = "";

                foreach (var itemD in dicDR)
                {
                    fidsLst = itemD.Value;
                    fidsLst = fidsLst.Select(x => x + c_src_to).ToList();
                    joinType = string.Join(",", fidsLst);


                    fixQry = string.Format(
                        " or (d.idfiders = {0} and dr in ({1}) AND dt >= {2} AND dt < {3} )  ", itemD.Key, joinType,
                        MainVar.DateToDateFormat(dtp1.Value.Date), MainVar.DateToDateFormat(dtp2.Value.Date.AddDays(1)));
                    sb.AppendLine(fixQry);
                }

                var dtQ = dm.ExecQryNE(sb.ToString());
                if (dtQ.Rows.Count > 0)
                {
                    // Lists at most 10 fiders as "name(id)" and appends ".." when the limit is
                    // reached. The leading "," combines with the first ", " into ",,", which is
                    // then replaced by a space. Example: ",", then ",, A(5)", then " A(5)".
                    string listEmptyRead = ",";
                    var ci = 0;
                    foreach (DataRow row in dtQ.Rows)
                    {
                        listEmptyRead = listEmptyRead + ", " + row[1] + "(" + row[0] + ")";
                        ci++;
                        if (ci == 10)
                        {
                            listEmptyRead = listEmptyRead + "..";
                            break;
                        }
                    }
                    listEmptyRead = listEmptyRead.Replace(",,", " ");
                    string message = string.Format(CommonResource.msgStopCopy, "'" + cbSTypeTo.Text + "'", listEmptyRead);
                    // Answering Yes here cancels the transfer and logs that it was stopped.
                    // Answering No logs the start and goes on, so existing target readings may be
                    // overwritten.
                    if (MessageBox.Show(this, message, CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, CommonResource.msgStopTransfer + " (" + CommonResource.cAutoread + ")");
                        Cursor.Current = cur;
                        return;
                    }
                    else
                        MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, CommonResource.msgStartTransfer + " (" + CommonResource.cAutoread + ")");

                }

                fidsLst.Clear();
                sb.Clear();
                joinType = "";
                comt_err_fid = 0;
                strErr = CommonResource.cErrExecSQL + " (";

                if (Config.Instance.UseLogForm)
                {
                    logForm = new ProgressForm("Readings transfer");
                    Program.Logger.WinPtr = logForm.Handle;
                    Program.Logger.LoggerObject = logForm;
                    logForm.Show();
                }

                Program.Logger.TimeWithMiSec = false;
                // The progress maximum is the fider count times 2 or 4. Progress advances once per
                // channel in the loop below.
                int countStep = (chkOnlyActive.Checked) ? 2 : 4;
                Program.Logger.SetReportMaxProgress(dicDR.Count * countStep);
                Program.Logger.ToLog("=================================================", MsgType.MSG);
                Program.Logger.ToLog("Start readings transfer", MsgType.MSG);

                foreach (var itemD in dicDR)
                {
                    Program.Logger.ToLog("Transfer readings for:  " + dm.GetStringNE("select namefider from t_fiders where idfiders = {0} ", itemD.Key), MsgType.MSG);

                    critical_err = true;
                    foreach (var dr in itemD.Value)
                    {

                        Program.Logger.ReportStepProgress();
                        Application.DoEvents();

                        int nidt_src_fr = dr + c_src_fr;
                        int nidt_src_to = dr + c_src_to;

                        // After the first failed channel of a fider, the rest of that fider's
                        // channels are skipped, and the fider is added to the error list.
                        if (critical_err)
                            critical_err = Recalc.TransferReads(dm, itemD.Key, dtp1.Value.Date, dtp2.Value.Date.AddDays(1), nidt_src_fr, nidt_src_to);
                    }

                    if (stop || !critical_err)
                    {
                        strErr = strErr + dm.GetStringNE("select namefider from t_fiders where idfiders = {0} ", itemD.Key) + ", ";
                        comt_err_fid++;
                    }

                }
                Program.Logger.ToLog("End of readings transfer", MsgType.MSG);
                if (comt_err_fid != 0)
                {
                    // Removes the trailing ", " before closing the parenthesis.
                    strErr = strErr.Substring(0, strErr.Length - 2);
                    strErr = strErr + ")";
                    MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, strErr);
                    MessageBox.Show(this, strErr, CommonResource.cError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, CommonResource.msgSuccess + " (" + CommonResource.cAutoread + ")");
                    MessageBox.Show(this, CommonResource.msgSuccess + " (" + CommonResource.cAutoread + ")", CommonResource.cSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor.Current = cur;
                RefreshGridData();
            }
            finally
            {
                // The logger is detached from the progress window in every case, including an
                // early return or an exception.
                Program.Logger.WinPtr = IntPtr.Zero;
                Program.Logger.LoggerObject = null;
                Program.Logger.TimeWithMiSec = false;

                if (logForm != null)
                {
                    if (logForm.Visible)
                        logForm.Hide();
                    // The progress window is shown again as a modal dialog with its close button,
                    // so the user reviews the log before it is disposed.
                    logForm.ShowClose();
                    logForm.ShowDialog();
                    logForm.Dispose();
                    logForm = null;
                }
                Cursor.Current = cur;
            }
        }

        private void cbSTypeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Transfer is only enabled when the source and target differ and a target is
                // chosen. If the conversion fails, the button keeps its previous state.
                btTransfer.Enabled =
                    Convert.ToInt32(cbSTypeFrom.SelectedValue) !=
                    Convert.ToInt32(cbSTypeTo.SelectedValue)
                    && Convert.ToInt32(cbSTypeTo.SelectedValue) != 0;
            }
            catch (Exception)
            { }

        }

        private void mnNode_Opening(object sender, CancelEventArgs e)
        {
        }

        #region Вкладка Прогноз по месяцам 30-мин

        private void btnDownloadTemplateMonthGr30_Click(object sender, EventArgs e)
        {
            string ext = "xlsx";
            try
            {
                // Falls back to "xlsx" if the office document helper cannot be reached.
                ext = Office.ATableDocument.GetInstance().GetDefaultDocumentExt();
            }
            catch { }

            // An "xls" default is changed to "xlsx", so only the "Template30.xlsx" template is
            // looked up in that case.
            if (ext == "xls") ext = "xlsx";

            string filename = "Template30." + ext;
            sfdTemplate.FileName = filename;

            // The template is looked up in Reports\Templates under the parent of the application's
            // startup folder.
            filename = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, @"Reports\Templates", filename);

            if (!File.Exists(filename))
            {
                Err.ShowError(CommonResource.cError, CommonResource.cFileImpNotFound + filename);
                return;
            }

            if (sfdTemplate.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(sfdTemplate.FileName))
                return;
            string fullfilename = sfdTemplate.FileName;
            if (String.IsNullOrEmpty(Path.GetExtension(fullfilename)))
            {
                // When the user typed a name without an extension, the template's extension is
                // added so the copied file keeps its format.
                fullfilename = Path.ChangeExtension(fullfilename, ext);
            }

            try
            {
                // An existing file is overwritten. Copy errors are swallowed, and the user gets no
                // message about them.
                File.Copy(filename, fullfilename, true);
            }
            catch { }
        }

        #endregion
    }
}
