/*
 * Lets the user view and edit a copy of a parameter's dated value history in a Krypton grid, then
 * hands the edited table back to the caller. The constructor copies the caller's table and picks a
 * column layout from the column count, the denomination string or the parameter type read from
 * sp_typenodeparam. Toolbar buttons and grid events share a string state in _state (VIEW, EDIT,
 * NEW) that decides which buttons are enabled. New adds an empty DataRow held in _pendingNewRow;
 * Post and RowLeave commit the current row and stamp the current user on it; Cancel rolls the row
 * back and drops an unposted new row. The caller reads the result through getDataTable, and
 * closing always sets DialogResult to OK.
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ARM
{
    public partial class AddParamHistoryForm : KryptonForm
    {
        /// <summary>
        /// Hidden picker created once by ConfigureDtp; its Value (today at midnight) is the text
        /// btNew_Click writes into a new row's date cell.
        /// </summary>
        private KryptonDateTimePicker dtpValueDate;
        /// <summary>
        /// Set by ValuesGrd_RowsAdded to the index of the last added grid row; btNew_Click reads it
        /// right after adding a DataRow to find the matching grid row.
        /// </summary>
        private int _newRowIndex;
        /// <summary>
        /// Row added by New and not yet posted; Cancel removes it only if it is still the current
        /// row, while Post, Cancel and RowLeave clear the reference.
        /// </summary>
        private DataRow _pendingNewRow;
        /// <summary>
        /// Compared by string value in RowLeave and the cell click handler, which act only in EDIT
        /// (or EDIT/NEW).
        /// </summary>
        private string _state = "VIEW"; // "EDIT" "NEW"

        /// <summary>
        /// Copy of the caller's table, so edits stay here until the caller fetches them; the grid
        /// is bound to this instance.
        /// </summary>
        private readonly DataTable tblValues;

        private const string _gridSectionConfig = "AddParamHistoryForm_grdValues";
        /// <summary>
        /// Equals the lowest value SQL Server's datetime type accepts; a date cell holding it is
        /// moved one day later after a dictionary pick.
        /// </summary>
        private readonly DateTime minDT = new DateTime(1753, 1, 1);
        private string sDenom;
        private string parType;

        /// <summary>
        /// True when the database version is at least 4.1.4; shows the user name column. boolDt2
        /// copies it and turns on handling of the second date column.
        /// </summary>
        bool boolUser;
        bool boolDt2 = false;
        /// <summary>
        /// Set only for the ACC_PRIM_* denominations; every place that re-enables New uses !notNew,
        /// so New stays disabled for them.
        /// </summary>
        bool notNew = false;

        public AddParamHistoryForm(DataTable dataTable, string TypeD)
        {
            InitializeComponent();

            sDenom = TypeD;

            btNew.Text = CommonResource.btNew;
            btPost.Text = CommonResource.btSave;
            btEdit.Text = CommonResource.btEdit;
            btDelete.Text = CommonResource.btDelete;
            btCancel.Text = CommonResource.btCancel;

            btPost.Enabled = false;
            btCancel.Enabled = false;

            // DataTable.Copy takes schema and data, so the caller's rows are untouched by grid
            // edits.
            tblValues = dataTable.Copy();

            grdValues.EditingControlShowing += ValuesGrid_EditingControlShowing;

            ConfigureDtp();

            boolUser = MainVar.CompareVersion(MainVar.DB_VERS, "4.1.4") >= 0 ? true : false;
            boolDt2 = boolUser;


            // Single quotes in sDenom are doubled for the SQL literal, so a value a'b is sent as
            // a''b.
            parType = MainVar.localDM.GetString("select paramtype from sp_typenodeparam where paramdenom = '{0}'", (sDenom ?? "").Replace("'", "''"));

            // Branch order matters: a 3- or 4-column table takes this layout even for Nebalans.
            // The later branches address columns 3 and 4 by position, so they need at least four
            // (VOC/FIDER: five) columns.
            if (dataTable.Columns.Count == 2)
            {
                FillValuesGrid();
                grdValues.Columns[0].HeaderText = CommonResource.colParamDate;
                grdValues.Columns[1].HeaderText = CommonResource.colParamVal;
            }
            else if (dataTable.Columns.Count == 3 || dataTable.Columns.Count == 4)
            {
                FillValuesGrid();
                grdValues.Columns[0].HeaderText = CommonResource.colParamDate;
                grdValues.Columns[1].HeaderText = CommonResource.colParamVal;

                // Column 2 holds the user id and stays hidden; column 3 shows the user name,
                // read-only, only when boolUser is set.
                grdValues.Columns[2].HeaderText = CommonResource.cUser + " - id";
                grdValues.Columns[2].Visible = false;
                if (grdValues.Columns.Count > 3)
                {
                    grdValues.Columns[3].HeaderText = CommonResource.cUser;
                    grdValues.Columns[3].ReadOnly = true;
                    grdValues.Columns[3].Visible = boolUser ? true : false;
                }
            }
            else if (sDenom == "Nebalans" || sDenom == "ACC_PRIM_WORK" || sDenom == "ACC_PRIM_OWNER")
            {
                FillValuesGrid();
                grdValues.Columns[0].HeaderText = CommonResource.colStartDate;
                grdValues.Columns[1].HeaderText = CommonResource.colParamVal;
                grdValues.Columns[1].Visible = true;
                grdValues.Columns[2].HeaderText = CommonResource.cUser + " - id";
                grdValues.Columns[2].Visible = false;

                grdValues.Columns[3].HeaderText = CommonResource.cUser;
                grdValues.Columns[3].ReadOnly = true;
                grdValues.Columns[3].Visible = boolUser ? true : false;

                // A fifth column is the second (end) date of the record.
                if (grdValues.Columns.Count == 5)
                {
                    grdValues.Columns[4].HeaderText = CommonResource.txtDogD2;
                }
            }
            else if(parType == "VOC" || parType == "FIDER")
            {
                FillValuesGrid();
                grdValues.Columns[0].HeaderText = CommonResource.colParamDate;
                grdValues.Columns[1].HeaderText = CommonResource.colParamVal;
                // In this layout column 1 holds the raw dictionary value and is hidden; column 2
                // shows its readable name, which the cell click handler fills from the picker
                // dialog.
                grdValues.Columns[1].Visible = false;

                grdValues.Columns[2].HeaderText = CommonResource.colParamVal;
                grdValues.Columns[2].ReadOnly = true;
                grdValues.Columns[3].HeaderText = CommonResource.cUser + " - id";
                grdValues.Columns[3].ReadOnly = true;
                grdValues.Columns[3].Visible = false;

                grdValues.Columns[4].HeaderText = CommonResource.cUser;
                grdValues.Columns[4].ReadOnly = true;
                grdValues.Columns[4].Visible = boolUser ? true : false;
            }
            else//TEXT дата
            {
                FillValuesGrid();
                grdValues.Columns[0].HeaderText = CommonResource.colParamDate;
                grdValues.Columns[1].HeaderText = CommonResource.colParamVal;
                grdValues.Columns[1].Visible = true;

                grdValues.Columns[2].HeaderText = CommonResource.cUser + " - id";
                grdValues.Columns[2].Visible = false;

                grdValues.Columns[3].HeaderText = CommonResource.cUser;
                grdValues.Columns[3].ReadOnly = true;
                // Any fifth column is hidden in this layout.
                if (grdValues.Columns.Count == 5)
                    grdValues.Columns[4].Visible = false;
            }

            // These two denominations may edit and delete existing rows but never add them.
            if (sDenom == "ACC_PRIM_WORK" || sDenom == "ACC_PRIM_OWNER")
            {
                notNew = true;
                btNew.Enabled = !notNew;
            }

            Text = CommonResource.frmParamHistoryTitle;
        }

        /// <summary>
        /// Binding assigns tblValues as DataSource, so writes into grid cells go straight into the
        /// copied table. For the three denominations with boolDt2, a second date equal to 1 Jan
        /// 2099 is blanked to DBNull; the match compares the two values' ToString text, so both go
        /// through the same culture formatting. Column 4 must exist here.
        /// </summary>
        public void FillValuesGrid()
        {
            grdValues.DataSource = tblValues;
            if (sDenom == "Nebalans" || sDenom == "ACC_PRIM_WORK" || sDenom== "ACC_PRIM_OWNER")
            {
                if (boolDt2)
                {
                    DateTime d = new DateTime(2099, 1, 1);
                    foreach (DataGridViewRow row in grdValues.Rows)
                    {
                        if (row.Cells[4].Value.ToString() == d.ToString())
                            row.Cells[4].Value = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same table instance the grid is bound to, including every posted and deleted
        /// change.
        /// </summary>
        public DataTable getDataTable()
        {
            return tblValues;
        }

        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Writes the picker's value as text in the dd.MM.yyyy HH:mm form, e.g. "05.03.2024
            // 00:00", into whatever cell is current.
            grdValues.CurrentCell.Value = dtpValueDate.Value.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Gives the date editor the dd.MM.yyyy HH:mm format when the current cell is in the
        /// dateval column and, if boolDt2 is set and the column exists, in the dateval2 column. A
        /// failure in the first block is shown in a message box; one in the second is ignored.
        /// </summary>
        private void ValuesGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (grdValues.CurrentCell.ColumnIndex.Equals(grdValues.Columns["dateval"].Index))
                {
                    var x = (KryptonDataGridViewDateTimePickerEditingControl)grdValues.CurrentCell.DataGridView.EditingControl;
                    x.Format = DateTimePickerFormat.Custom;
                    x.CustomFormat = "dd.MM.yyyy HH:mm";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (boolDt2)
            {
                if (!grdValues.Columns.Contains("dateval2")) return;
                try
                {
                    if (grdValues.CurrentCell.ColumnIndex.Equals(grdValues.Columns["dateval2"].Index))
                    {
                        var x = (KryptonDataGridViewDateTimePickerEditingControl)grdValues.CurrentCell.DataGridView.EditingControl;
                        x.Format = DateTimePickerFormat.Custom;
                        x.CustomFormat = "dd.MM.yyyy HH:mm";
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void ConfigureDtp()
        {
            // The null check makes repeated calls add only one picker to the form.
            if (dtpValueDate != null) return;
            dtpValueDate = new KryptonDateTimePicker
            {
                CustomFormat = "dd.MM.yyyy HH:mm",
                Format = DateTimePickerFormat.Custom
            };

            dtpValueDate.Value = DateTime.Today;
            dtpValueDate.ValueChanged += DateTimePicker_ValueChanged;

            dtpValueDate.Visible = false;
            Controls.Add(dtpValueDate);
        }

        /// <summary>
        /// Replaces the first cell of the added row with a date-picker cell seeded from the dateval
        /// column. A fresh row from btNew_Click holds DBNull there; Convert.ToDateTime throws on
        /// it, so the catch seeds today instead.
        /// </summary>
        private void ValuesGrd_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            _newRowIndex = e.RowIndex;

            var cell = new KryptonDataGridViewDateTimePickerCell();

            try
            {
                cell.Value = Convert.ToDateTime(grdValues[grdValues.Columns["dateval"].Index, e.RowIndex].Value);
            }
            catch (Exception)
            {
                cell.Value = DateTime.Today;
            }

            var row = grdValues.Rows[e.RowIndex];
            row.Cells[0] = cell;
            cell.Format = DateTimePickerFormat.Custom;
            cell.CustomFormat = "dd.MM.yyyy HH:mm";
            // For these denominations the user id and name are copied from the columns named
            // idUser and fio into positions 2 and 3.
            if (sDenom == "Nebalans" || sDenom == "ACC_PRIM_WORK" || sDenom == "ACC_PRIM_OWNER")
            {
                row.Cells[2].Value = grdValues[grdValues.Columns["idUser"].Index, e.RowIndex].Value;
                row.Cells[3].Value = grdValues[grdValues.Columns["fio"].Index, e.RowIndex].Value;

                // The second date gets a picker cell only when it converts; otherwise the plain
                // cell is set to an empty string.
                if (row.Cells.Count == 5)
                {
                    var cell2 = new KryptonDataGridViewDateTimePickerCell();
                    try
                    {
                        cell2.Value = Convert.ToDateTime(grdValues[grdValues.Columns["dateval2"].Index, e.RowIndex].Value);
                    }
                    catch (Exception)
                    {
                        cell2.Value = null;
                    }

                    if (cell2.Value !=null)
                    {
                        row.Cells[4] = cell2;
                        cell2.Format = DateTimePickerFormat.Custom;
                        cell2.CustomFormat = "dd.MM.yyyy HH:mm";
                    }
                    else row.Cells[4].Value = "";
                    
                }
            }

        }

        private void btNew_Click(object sender, EventArgs e)
        {
            //если программный норматив то или додавить дату-завершення для последней или не вставлять запись
            if (sDenom == "Nebalans")
            {
                // Counts earlier rows whose start year is later than their end year. The loop
                // covers rows 0 to RowCount-2, so the last row is never checked. Text of six
                // characters or fewer counts as missing: start becomes now and end becomes
                // DateTime.MinValue (year 1). Example: start 01.01.2023 with an empty end gives
                // 2023 > 1, so rr becomes 1 and New is refused.
                int rr = 0;
                for (int i = 1; i <= grdValues.RowCount - 1; i++)
                {
                    string S1 = grdValues.Rows[i - 1].Cells[0].Value.ToString();
                    string s2 = grdValues.Rows[i - 1].Cells[4].Value.ToString();
                    DateTime dt1 = DateTime.Now;
                    DateTime dt2 = DateTime.MinValue;

                    if (S1.Length >6) dt1 = Convert.ToDateTime(grdValues.Rows[i - 1].Cells[0].Value.ToString());
                    if (s2.Length >6) dt2 = Convert.ToDateTime(grdValues.Rows[i - 1].Cells[4].Value.ToString());

                    if (dt1.Year > dt2.Year)
                        rr += 1;
                }

                if(rr != 0)
                {
                    Err.ShowError(CommonResource.cWarning, CommonResource.mNotAllUnbalanceRocord, false);
                    return;
                }
            }
            _state = "NEW";
            btNew.Enabled = false;
            btEdit.Enabled = false;
            btDelete.Enabled = false;
            btPost.Enabled = true;
            btCancel.Enabled = true;

            // An empty object array leaves every column at its default or DBNull.
            // ValuesGrd_RowsAdded sets _newRowIndex to this row, and the lines below rely on it.
            _pendingNewRow = tblValues.Rows.Add(new object[0]);

            if (_newRowIndex != -1)
            {
                // Moves to the first visible column of the new row so BeginEdit and the next
                // assignment target its date cell.
                grdValues.CurrentCell = grdValues[grdValues.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index, _newRowIndex];
            }
            grdValues.BeginEdit(true);

            // Fills the date with the hidden picker's value, which is today at midnight unless the
            // picker was changed.
            grdValues.CurrentCell.Value = dtpValueDate.Value.ToString("dd.MM.yyyy HH:mm");

            DataGridViewRow row = grdValues.Rows[_newRowIndex];

            // A paramval2 column marks the layout with user id and name at positions 3 and 4;
            // otherwise they sit at 2 and 3. The name falls back to userName when userFIO is
            // empty.
            if (tblValues.Columns.Contains("paramval2"))
            {
                row.Cells[3].Value = MainVar.UserInfo.userId;
                row.Cells[4].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
            }
            else
            {
                row.Cells[2].Value = MainVar.UserInfo.userId;
                row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
            }
        }

        /// <summary>
        /// Returns to VIEW, stamps the current user on the current row in the same layout order as
        /// the constructor, then ends the edit on the grid, the DataRow and the grid's commit. No
        /// AcceptChanges is called here, so posted rows keep their Added or Modified state until
        /// Cancel or Delete accepts the whole table.
        /// </summary>
        private void btPost_Click(object sender, EventArgs e)
        {
            _state = "VIEW";
            btPost.Enabled = false;
            btCancel.Enabled = false;
            btNew.Enabled = !notNew;
            btDelete.Enabled = true;
            btEdit.Enabled = true; 

            var row = grdValues.CurrentRow;
            if (tblValues.Columns.Count == 3 || tblValues.Columns.Count == 4)
            {
                row.Cells[2].Value = MainVar.UserInfo.userId;
                row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
            }
            else if (sDenom == "Nebalans" || sDenom == "ACC_PRIM_WORK" || sDenom == "ACC_PRIM_OWNER")
            {
                row.Cells[2].Value = MainVar.UserInfo.userId;
                row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
            }
            else if (parType == "VOC" || parType == "FIDER")
            {
                row.Cells[3].Value = MainVar.UserInfo.userId;
                row.Cells[4].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
            }
            else
            {
                row.Cells[2].Value = MainVar.UserInfo.userId;
                row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
            }
            _pendingNewRow = null;
            grdValues.EndEdit();
            ((DataRowView)grdValues.CurrentRow.DataBoundItem).Row.EndEdit();
            grdValues.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Grid CancelEdit and DataRow.CancelEdit discard the current row's uncommitted values. The
        /// pending new row is removed only if it is the current row.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            _state = "VIEW";
            btPost.Enabled = false;
            btCancel.Enabled = false;
            btNew.Enabled = !notNew;
            btDelete.Enabled = true;
            btEdit.Enabled = true;

            grdValues.CancelEdit();
            ((DataRowView)grdValues.CurrentRow.DataBoundItem).Row.CancelEdit();
            if (_pendingNewRow != null && ((DataRowView)grdValues.CurrentRow.DataBoundItem).Row == _pendingNewRow)
                tblValues.Rows.Remove(_pendingNewRow);
            _pendingNewRow = null;

            // AcceptChanges marks every row in the table Unchanged, including rows posted earlier,
            // so the caller cannot rely on RowState to find edits.
            tblValues.AcceptChanges();
        }

        /// <summary>
        /// Deletes the current row without confirmation. AcceptChanges then removes it from the
        /// table outright, so the caller sees no row in Deleted state. Button states are left as
        /// they were.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
           ((DataRowView)grdValues.CurrentRow.DataBoundItem).Row.Delete();

            tblValues.AcceptChanges();
            _state = "VIEW";
        }

        /// <summary>
        /// Starts editing the current cell unless it is already in edit mode; CellBeginEdit then
        /// sets the same state and buttons.
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            if (!grdValues.IsCurrentCellInEditMode)
            {
                grdValues.BeginEdit(true);
            }

            _state = "EDIT";
            btNew.Enabled = false;
            btEdit.Enabled = false;
            btDelete.Enabled = false;
            btPost.Enabled = true;
            btCancel.Enabled = true;
        }

        /// <summary>
        /// Auto-posts the row being left, but only in EDIT and when CheckValues passes. The user
        /// stamp and commit steps match btPost_Click.
        /// </summary>
        private void ValuesGrd_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (_state.Equals("EDIT") && CheckValues(e.RowIndex))
            {
                _pendingNewRow = null;
                _state = "VIEW";
                btPost.Enabled = false;
                btCancel.Enabled = false;
                btNew.Enabled = !notNew;
                btDelete.Enabled = true;
                btEdit.Enabled = true;

                var row = grdValues.CurrentRow;
                if (tblValues.Columns.Count == 3 || tblValues.Columns.Count == 4)
                {
                    row.Cells[2].Value = MainVar.UserInfo.userId;
                    row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                }
                else if (sDenom == "Nebalans" || sDenom == "ACC_PRIM_WORK" || sDenom == "ACC_PRIM_OWNER")
                {
                    row.Cells[2].Value = MainVar.UserInfo.userId;
                    row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                }
                else if(parType == "VOC" || parType == "FIDER")
                {
                    row.Cells[3].Value = MainVar.UserInfo.userId;
                    row.Cells[4].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                }
                else
                {
                    row.Cells[2].Value = MainVar.UserInfo.userId;
                    row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                }

                grdValues.EndEdit();
                ((DataRowView)grdValues.CurrentRow.DataBoundItem).Row.EndEdit();
                grdValues.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private bool CheckValues(int RowIndex)
        {
            // Tests only for null, so a bound cell holding DBNull passes.
            return grdValues[0, RowIndex].Value != null && grdValues[1, RowIndex].Value != null;
        }

        /// <summary>
        /// Fires for any cell edit start, including the BeginEdit in btNew_Click, so a new row ends
        /// up in EDIT rather than NEW and is posted by RowLeave like an edited row.
        /// </summary>
        private void ValuesGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _state = "EDIT";
            btNew.Enabled = false;
            btEdit.Enabled = false;
            btDelete.Enabled = false;
            btPost.Enabled = true;
            btCancel.Enabled = true;
        }

        private void AddParamHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set on every close, whichever way the form is closed, so the caller always receives
            // OK.
            DialogResult = DialogResult.OK;
            // Column widths are stored under _gridSectionConfig.
            MainVar.SaveGridColumnsWidth(_gridSectionConfig, grdValues);
        }

        /// <summary>
        /// Wired to both CellClick and CellDoubleClick. Opens a dictionary picker for columns 1 or
        /// 2 while editing or adding. Any exception is swallowed without a message.
        /// </summary>
        private void grdValues_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
                {
                    if (grdValues.Columns.Count > 2)
                    {
                        if (_state == "EDIT" || _state == "NEW")
                        {
                            // Returns when column 2 is named idUser in any casing, so the picker
                            // opens only in layouts whose third column is something else, such as
                            // the VOC/FIDER one.
                            if (grdValues.Columns[2].Name.ToLower() == "iduser") return;
                            bool isYesno = MainVar.localDM.GetString("select paramtype from sp_typenodeparam where paramdenom = '{0}'", (sDenom ?? "").Replace("'", "''")) == "YESNO";
                            string sqlLex;
                            if (isYesno)
                            {
                                // Builds a two-row list, 0 for No and 1 for Yes, with
                                // MainVar.OraDual after each select. In a UNION the first select
                                // names the columns, so the result has name_param despite the
                                // second alias.
                                sqlLex = string.Format("select 0 as val, '{1}' as name_param {0} union  select 1 as val, '{2}' as nameparam {0} ", MainVar.OraDual, CommonResource.cNo, CommonResource.cYes);
                            }
                            else
                            {
                                // Other types read their dictionary query from vocsql; this query
                                // matches only rows whose paramtype is VOC.
                                sqlLex = MainVar.localDM.GetString("SELECT vocsql FROM sp_typenodeparam WHERE paramdenom = '{0}' and paramtype = 'VOC'", (sDenom ?? "").Replace("'", "''"));
                            }
                            VocSourceType f = new VocSourceType(true, true, sqlLex) { Icon = this.Icon };                          
                            if (f.ShowDialog(this) == DialogResult.OK)
                            {
                                int rowInd = grdValues.CurrentCell.RowIndex;
                                // The chosen code goes into column 1 and its readable name into
                                // column 2 of the current row.
                                grdValues[1, rowInd].Value = f.CurRow["val"].ToString();
                                grdValues[2, rowInd].Value = f.CurRow["name_param"].ToString();

                                var row = grdValues.CurrentRow;
                                if (tblValues.Columns.Count == 3 || tblValues.Columns.Count == 4)
                                {
                                    row.Cells[2].Value = MainVar.UserInfo.userId;
                                    row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                                }
                                else if (sDenom == "Nebalans" || sDenom == "ACC_PRIM_WORK" || sDenom == "ACC_PRIM_OWNER")
                                {
                                    row.Cells[2].Value = MainVar.UserInfo.userId;
                                    row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                                }
                                else if (parType == "VOC" || parType == "FIDER")
                                {
                                    row.Cells[3].Value = MainVar.UserInfo.userId;
                                    row.Cells[4].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                                }
                                else
                                {
                                    row.Cells[2].Value = MainVar.UserInfo.userId;
                                    row.Cells[3].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                                }

                                // Compares text forms: a date showing the same text as 1 Jan 1753
                                // is replaced by 2 Jan 1753.
                                if(row.Cells[0].Value.ToString() == minDT.ToString())
                                {
                                    row.Cells[0].Value = minDT.AddDays(1);
                                }

                                // Repaints the grid so the values written into its cells are
                                // drawn.
                                grdValues.Refresh();
                            }
                        }
                    }
                }
            }
            catch { }
        }
    }
}
