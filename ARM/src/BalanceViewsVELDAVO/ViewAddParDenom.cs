/*
 * Shows and edits a copy of a table of dated parameter rows, where each row's displayed value is
 * picked from name/value pairs that the lookup table holds for one type. The constructor builds
 * listVocDenom from the lookup rows of that type, binds the grid for two specific type values and
 * puts the matching VOCDenom into column 2 of every row. The toolbar buttons and grid events share
 * the string _state and switch between two button sets: New/Edit/Delete in view mode, Post/Cancel
 * while a row is pending. A click or double click on column 2 arms the context menu, whose combo
 * box writes the chosen item's name and value into row curRow. On closing, the form reports OK
 * when the table has rows and count is zero, and the caller reads the edited table through
 * getDataTable.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM;

namespace BalanceViewsVELDAVO
{
    public partial class ViewAddParDenom : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Edits a copy of dataTable, so the caller's table is untouched until it reads
        /// getDataTable. TypeD is appended to the caption and filters the lookup rows.
        /// </summary>
        public ViewAddParDenom(DataTable dataTable, string TypeD, DataTable spList, string nodeTypeS)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so these texts replace the designer's button labels.
            SetLang();
            this.Text = this.Text + " - " + TypeD;
            sDenom = TypeD;
            // Nothing is pending when the form opens, so Post and Cancel start disabled.
            this.btPost.Enabled = false;
            this.btCancel.Enabled = false;

            this.tblValues = dataTable.Copy();
            this.spList = spList;

            this.grdValues.EditingControlShowing += this.ValuesGrid_EditingControlShowing;

            // Инициализация объектов контрола на форме
            //-------------------------------------------------
            this.ConfigureDtp();
            // Заполение таблиц
            //-----------------------------------------------
            foreach (DataRow r in spList.Select("pd='" + TypeD + "'"))
            {
                // Each lookup row whose pd column equals TypeD becomes one VOCDenom, in the order
                // Select returns them. A DBNull cell becomes an empty string through ToString.
                this.listVocDenom.Add(new VOCDenom
                {
                    Name_Param = r["name_param"].ToString(),
                    Val = r["Val"].ToString()
                });
            }

            // Only these two type values bind the grid. For any other type DataSource stays null,
            // so the loop below does nothing. The header settings assume the bound columns are, in
            // order: start date, val, display value, user id and user name.
            if ((sDenom == "NESPRAVNIST") || (sDenom == "NESPRAVNIST_OP"))
            {
                FillValuesGrid();
                this.grdValues.Columns[0].HeaderText = "Дата-початок дії";
                this.grdValues.Columns[1].HeaderText = "val";
                this.grdValues.Columns[1].Visible = false;
                this.grdValues.Columns[2].HeaderText = "Значення";
                this.grdValues.Columns[2].ReadOnly = true;
                this.grdValues.Columns[3].HeaderText = "cUserid";
                this.grdValues.Columns[3].Visible = false;
                this.grdValues.Columns[4].HeaderText = "Користувач";
                this.grdValues.Columns[4].ReadOnly = true;
                this.grdValues.Columns[4].Visible = boolUser ? true : false;
            }

            // The DataSource check keeps the loop from indexing an unbound grid. Row i of the grid
            // is taken to match row i of tblValues.
            for (int i = 0; grdValues.DataSource != null && i < tblValues.Rows.Count; i++)
            {
                // The row's val text is compared with each item's Val. For example, val "3"
                // selects the item whose Val is "3", and the cell shows that item's Name_Param
                // through ToString. With no match, FirstOrDefault gives null and the cell is left
                // empty.
                var denoms = listVocDenom.Where(p => p.Val == grdValues[grdValues.Columns["val"].Index, i].Value.ToString());
                grdValues.Rows[i].Cells[2].Value = denoms.FirstOrDefault();
            }

        }
        /// <summary>
        /// Sets the Ukrainian labels of the toolbar buttons.
        /// </summary>
        public void SetLang()
        {
            btNew.Text = "Додати";
            btPost.Text = "Зберігти";
            btEdit.Text = "Редагувати";
            btDelete.Text = "Видалити";
            btCancel.Text = "Відмінити";
        }

        //заполнение таблицы параметров
        public void FillValuesGrid()
        {
            // Binding makes the grid add its rows, so ValuesGrd_RowsAdded runs and sets up the
            // date cell and display value of each row.
            grdValues.DataSource = this.tblValues;
        }

        /// <summary>
        /// Метод для получения таблицы, измененные данные которой далее будут
        /// сравниваться с текущими
        /// </summary>
        /// <returns>Таблица со значениями</returns>
        public DataTable getDataTable()
        {
            // Returns the working table itself rather than another copy, so the caller sees every
            // edit that has been accepted.
            return this.tblValues ;
        }

        /// <summary>
        /// Обработчик события изменения даты на форме редактирования даты
        /// </summary>
        /// <param name="sender">Контрол, в котором происходит событие</param>
        /// <param name="e">Аргументы события</param>
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // The chosen date and time is written to the current cell as text, with a two-digit
            // day and month, a four-digit year and a 24-hour clock.
            this.grdValues.CurrentCell.Value = dtpValueDate.Value.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Событие в котором присваивается свойство форматирования
        /// </summary>
        /// <param name="sender">Контрол в котором происходит событие</param>
        /// <param name="e">Аргументы события</param>
        private void ValuesGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only the dateval column is edited through a Krypton date-time picker, and its
                // display format is set to the same pattern the cells use. Any exception is shown
                // in a message box rather than passed on.
                if (this.grdValues.CurrentCell.ColumnIndex.Equals(this.grdValues.Columns["dateval"].Index))
                {
                    ((ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker)(((ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerEditingControl)this.grdValues.CurrentCell.DataGridView.EditingControl))).Format = DateTimePickerFormat.Custom;
                    ((ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker)(((ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerEditingControl)this.grdValues.CurrentCell.DataGridView.EditingControl))).CustomFormat = "dd.MM.yyyy HH:mm";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Настройка свойств элемента, в котором будем выбирать дату
        /// </summary>
        private void ConfigureDtp()
        {
            // The null check creates the hidden picker only once, so later calls change nothing.
            if (this.dtpValueDate == null)
            {
                this.dtpValueDate = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker()
                {
                    CustomFormat = "dd.MM.yyyy HH:mm",
                    Format = DateTimePickerFormat.Custom
                };

                this.dtpValueDate.Value = DateTime.Today;

                this.dtpValueDate.ValueChanged += this.DateTimePicker_ValueChanged;
                // The picker stays hidden. It is used only through its ValueChanged handler, which
                // writes into the grid.
                this.dtpValueDate.Visible = false;
                this.Controls.Add(this.dtpValueDate);
            }
        }

        /// <summary>
        /// Событие, при котором ячейке "Дата-початок дії" присваивается дата строки или текущая дата
        /// </summary>
        /// <param name="sender">Контрол на котором происходит событие</param>
        /// <param name="e">Аргументы события</param>
        private void ValuesGrd_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The last added index is kept so that btNew can move the focus to the row it has just
            // appended.
            _newRowIndex = e.RowIndex;
            // Cell 0 is replaced by a date-picker cell holding the row's dateval. When conversion
            // throws, for example on DBNull in a fresh row, today's date at midnight is used.
            ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerCell c = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewDateTimePickerCell();
            try
            {
                c.Value = Convert.ToDateTime(grdValues[this.grdValues.Columns["dateval"].Index, e.RowIndex].Value);
            }
            catch (Exception)
            {
                c.Value = DateTime.Today;
            }

            DataGridViewRow row = this.grdValues.Rows[e.RowIndex];
            row.Cells[0] = c;
            c.Format = DateTimePickerFormat.Custom;
            c.CustomFormat = "dd.MM.yyyy HH:mm";
            // Uses the same val lookup as the constructor. A row whose val cell is null would fail
            // at ToString here.
            var denoms = listVocDenom.Where(p => p.Val == grdValues[grdValues.Columns["val"].Index, e.RowIndex].Value.ToString()); 
            row.Cells[2].Value = denoms.FirstOrDefault();
        }
        /// <summary>
        /// Holds the row created by New until Post clears it or Cancel deletes it.
        /// </summary>
        private DataRow _addedRow;

        private void btNew_Click(object sender, EventArgs e)
        {
            this._state = "NEW";
            this.btNew.Enabled = false;
            this.btEdit.Enabled = false;
            this.btDelete.Enabled = false;
            this.btPost.Enabled = true;
            this.btCancel.Enabled = true;
            // Rows.Add with no values appends an empty row. The binding then raises RowsAdded,
            // which updates _newRowIndex before the focus move below.
            this._addedRow = this.tblValues.Rows.Add();
            if (this._newRowIndex != -1)
            {
                // The focus goes to the first visible column of the new row, so the timestamp
                // below lands in that cell.
                this.grdValues.CurrentCell = this.grdValues[this.grdValues.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index, this._newRowIndex];
            }
            this.grdValues.BeginEdit(true);
            this.grdValues.CurrentCell.Value = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            // For the two bound types, the new row starts with val 0, the item whose Val is "0" if
            // there is one, and the id and name of the current user from MainVar.UserInfo.
            if ((sDenom == "NESPRAVNIST")||(sDenom == "NESPRAVNIST_OP"))
            {
                DataGridViewRow row = this.grdValues.Rows[this._newRowIndex];
                row.Cells[1].Value = 0;
                var denoms = listVocDenom.Where(p => p.Val == grdValues[grdValues.Columns["val"].Index, this._newRowIndex].Value.ToString());
                row.Cells[2].Value = denoms.FirstOrDefault();
                row.Cells[3].Value = MainVar.UserInfo.userId;
                row.Cells[4].Value = MainVar.UserInfo.userFIO;
            }
           
        }

        private void btPost_Click(object sender, EventArgs e)
        {
            // The pending cell edit is committed to the bound row first, so the DataRow read next
            // holds it.
            this.grdValues.EndEdit();
            DataRow curRowDValues = ((DataRowView)this.grdValues.CurrentRow.DataBoundItem).Row;
            // count and errorDate hold the result of the last date check. While count is above
            // zero, Post stops here and the form stays in edit mode.
            if (count > 0)
            {
                MessageBox.Show(errorDate);
                return;
            }
            this._state = "POST";
            this._addedRow = null;
            this.btPost.Enabled = false;
            this.btCancel.Enabled = false;
            this.btNew.Enabled = true;
            this.btDelete.Enabled = true;
            this.btEdit.Enabled = true;
            curRowDValues.EndEdit();
            //Сохранение данных в локальной таблице
            this.grdValues.CommitEdit(DataGridViewDataErrorContexts.Commit);

        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // The cell edit is dropped first. In EDIT state the row then returns to the values it
            // had before its edit began.
            this.grdValues.CancelEdit();
            DataRow curRowDValues = ((DataRowView)this.grdValues.CurrentRow.DataBoundItem).Row;
            // An edit of an existing row is rolled back here. A row added with New and not yet
            // committed is removed.
            if (this._state.Equals("EDIT"))
            {
                curRowDValues.CancelEdit();
            }
            if (this._addedRow != null)
            {
                // Deleting a row that was added and not yet accepted removes it from the table at
                // once.
                this._addedRow.Delete();
                this._addedRow = null;
            }
            // Every remaining row becomes Unchanged, so later code cannot tell edited rows by
            // their RowState.
            this.tblValues.AcceptChanges();
            if (count > 0)
            {
                MessageBox.Show(errorDate);
                return;
            }
            this._state = "CANCEL";
            this.btPost.Enabled = false;
            this.btCancel.Enabled = false;
            this.btNew.Enabled = true;
            this.btDelete.Enabled = true;
            this.btEdit.Enabled = true;
        }

        /// <summary>
        /// Removes the current row immediately, with no confirmation. AcceptChanges makes the
        /// deletion final in the working table, and the buttons are left as they are.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            ((DataRowView)this.grdValues.CurrentRow.DataBoundItem).Row.Delete();
            this.tblValues.AcceptChanges();
            this._state = "DELETE";
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            // Starts editing only when no cell is already being edited, then switches to the
            // pending-edit buttons.
            if (!this.grdValues.IsCurrentCellInEditMode)
            {
                this.grdValues.BeginEdit(true);
            }
            this._state = "EDIT";
            this.btNew.Enabled = false;
            this.btEdit.Enabled = false;
            this.btDelete.Enabled = false;
            this.btPost.Enabled = true;
            this.btCancel.Enabled = true;
        }

        /// <summary>
        /// Leaving a row in EDIT state commits it the same way Post does, but only when cells 0 and
        /// 1 are not null. A DBNull value is not null, so it still passes CheckValues.
        /// </summary>
        private void ValuesGrd_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this._state.Equals("EDIT") && this.CheckValues(e.RowIndex))
            {
                this.grdValues.EndEdit();
                DataRowView curRowDValues = (DataRowView)this.grdValues.CurrentRow.DataBoundItem;
                if (count > 0)
                {
                    MessageBox.Show(errorDate);
                    return;
                }
                this._state = "VIEW";
                this._addedRow = null;
                this.btPost.Enabled = false;
                this.btCancel.Enabled = false;
                this.btNew.Enabled = true;
                this.btDelete.Enabled = true;
                this.btEdit.Enabled = true;
                curRowDValues.Row.EndEdit();

                //Сохранение данных в локальной таблице
                this.grdValues.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private bool CheckValues(int RowIndex)
        {
            return this.grdValues[0, RowIndex].Value != null && this.grdValues[1, RowIndex].Value != null;
        }

        /// <summary>
        /// Starting to edit any cell puts the form in EDIT state, just as the Edit button does.
        /// </summary>
        private void ValuesGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this._state = "EDIT";
            this.btNew.Enabled = false;
            this.btEdit.Enabled = false;
            this.btDelete.Enabled = false;
            this.btPost.Enabled = true;
            this.btCancel.Enabled = true;
        }
        /// <summary>
        /// Marks every row with DBNull in dateval as deleted, then accepts the changes, which
        /// removes those rows from the table.
        /// </summary>
        private void ClearNullRows(DataTable table)
        {
            foreach (DataRow r in table.Rows)
            {
                if (DBNull.Value.Equals(r["dateval"]))
                {
                    r.Delete();
                }
            }
            table.AcceptChanges();
        }

        private void bViewAddComment_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is set to OK and the column widths are saved only when rows remain and
            // no date errors are counted. Otherwise the result is left as it is.
            if (this.tblValues.Rows.Count > 0 && count ==0)
            {
                this.DialogResult = DialogResult.OK;
                //Сохранение длинны колонок таблицы
                ARM.MainVar.SaveGridColumnsWidth(_gridSectionConfig, grdValues);
            }
        }
        #region Verification data

        /// <summary>
        /// Rescans every row of the table. Each row whose dateval is later than its dateval2 adds
        /// one to count, and rows with DBNull in dateval are skipped.
        /// </summary>
        private void ValidateDates(DataRowView rowView)
        {
            
            count = 0;
            errorDate = "";
            foreach (DataRow r1 in rowView.Row.Table.Rows)
            {
                if (!System.DBNull.Value.Equals(r1["dateval"]) && (Convert.ToDateTime(r1["dateval"]) > Convert.ToDateTime(r1["dateval2"])))
                {
                    count++;
                    errorDate += String.Format("errorDate", r1["dateval"].ToString(), r1["dateval2"].ToString());
                }
            }
        }

        #endregion


        #region Комбобоксы на формах для прсмотра/добавления/редактирования информации.
        //События комбоксов
        private void grdValues_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The menu's Opening event runs during Show and preselects by oldParamval, so
            // oldParamval must be set before Show. curRow is read only later, when an item is
            // chosen.
            if (e.ColumnIndex == 2)
            {
                oldParamval = grdValues[grdValues.Columns["val"].Index, e.RowIndex].Value.ToString();
                this.contextMenuVOC.Show(Control.MousePosition);
                curRow = e.RowIndex;
            }
            else
            {
                // An empty oldParamval makes Opening preselect nothing, unless some item has an
                // empty Val.
                oldParamval = "";
            }
        }

        private void bViewAddComment_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void toolStripBClose_Click(object sender, EventArgs e)
        {
            MessageBox.Show("this.Close(); - beg");
            this.Close();
            MessageBox.Show("this.Close(); - end");
        }

        private void contextMenuVOC_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The handler is detached while the items are refilled and preselected, so Clear and
            // the SelectedItem assignment do not write into the grid. It is reattached afterwards.
            toolStripICB.SelectedIndexChanged -= toolStripICB_SelectedIndexChanged;
            toolStripICB.Items.Clear();
            foreach (var ws in listVocDenom)
            {
                toolStripICB.Items.Add(ws);
            }

            // With no item whose Val matches, SelectedItem becomes null and nothing is selected.
            toolStripICB.SelectedItem = listVocDenom.Where(i => i.Val == oldParamval).FirstOrDefault();
            toolStripICB.SelectedIndexChanged += toolStripICB_SelectedIndexChanged;

        }

        private void toolStripICB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen item goes into the name_param cell and its Val into the val cell of row
            // curRow, then the menu closes.
            selectedvocDenom = ((ToolStripComboBox)sender).SelectedItem as VOCDenom;
            grdValues[grdValues.Columns["name_param"].Index, curRow].Value = selectedvocDenom;
            grdValues[grdValues.Columns["val"].Index, curRow].Value = selectedvocDenom.Val;
            contextMenuVOC.Close();
        }
        private void grdValues_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on column 2 attaches the menu to the grid, so a right click opens it for
            // this row. A click on any other column detaches the menu.
            if (e.ColumnIndex == 2)
            {
                oldParamval = grdValues[grdValues.Columns["val"].Index, e.RowIndex].Value.ToString();
                this.grdValues.ContextMenuStrip = this.contextMenuVOC;
                curRow = e.RowIndex;
            }
            else
            {
                this.grdValues.ContextMenuStrip = null;
                oldParamval = "";
            }

        }

        #endregion

    }
}
