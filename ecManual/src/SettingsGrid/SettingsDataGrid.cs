/*
 * A Krypton grid that lists settings as name, description and value rows and writes each accepted
 * edit back into a config object. InitColumns must run first: it builds the three columns, hooks
 * the edit events and keeps a blank row as a template. Each AddSettingsField overload clones that
 * template, fills it and tags the row with a type name, while the value cell's Tag picks the
 * config object. CellBeginEdit snapshots the old value or shows a date picker over the cell, and
 * CellEndEdit parses the new text, restores the snapshot on failure, or stores the value into the
 * config field named in the first column and saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SettingsGrid
{
    public class SettingsDataGrid : ComponentFactory.Krypton.Toolkit.KryptonDataGridView
    {
        /// <summary>
        /// Column positions, set at the end of InitColumns; with the order the columns are added,
        /// name is 0, note is 1 and value is 2.
        /// </summary>
        public int columnNameIndex { get; set; }
        public int columnValueIndex { get; set; }
        public int columnNoteIndex { get; set; }
        /// <summary>
        /// Hidden date picker hosted inside the grid; it is moved over a DateTime value cell while
        /// that cell is edited.
        /// </summary>
        private DateTimePicker dtp;
        /// <summary>
        /// Text shown whenever an edited value fails to parse or falls outside its allowed range;
        /// it is empty unless the caller sets it.
        /// </summary>
        public string editMessage = "";
        /// <summary>
        /// Snapshots of the value cell taken in CellBeginEdit, one per numeric type, so CellEndEdit
        /// can put the old value back after a rejected edit.
        /// </summary>
        decimal checkDecimal;
        int checkInt;
        double checkDouble;
        byte checkByte;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds no columns; InitColumns has to be called before any AddSettingsField, or the null
        /// template row makes every add fail with a message box.
        /// </summary>
        public SettingsDataGrid()
        {
            InitializeComponent();
        }

        private DataGridViewTextBoxColumn ColumnValue;
        private DataGridViewTextBoxColumn ColumnNote;
        private DataGridViewTextBoxColumn ColumnName;
        /// <summary>
        /// Blank row cloned from the grid's new-row placeholder; every AddSettingsField overload
        /// clones it, so added rows get the three cells in column order.
        /// </summary>
        private DataGridViewRow CloneRow;

        /// <summary>
        /// Sets up columns, edit handlers and the date picker, and captures the template row; it is
        /// meant to be called once on an empty grid.
        /// </summary>
        public void InitColumns()
        {
            ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuspendLayout();
            this.TabIndex = 0;
            // Adding name, note and value in this order makes the name column index 0, which
            // CellEndEdit and the KeyType check rely on when they read Cells[0].
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnNote,
            this.ColumnValue});
            this.Name = "SettingsDataGrid";
            this.ResumeLayout(false);
            AutoGenerateColumns = false;
            this.CellBeginEdit += new DataGridViewCellCancelEventHandler(DataGridView_CellBeginEdit);
            this.CellEndEdit += new DataGridViewCellEventHandler(DataGridView_CellEndEdit);

            ColumnValue.HeaderText = "Значение";
            ColumnValue.Name = "ColumnValue";
            // With Fill mode the width set here is overridden; the fill weight decides the split
            // instead: value 30 against note's default 100, so 650 free pixels give about 150 and
            // 500, while the name column sizes to its content.
            ColumnValue.Width = ColumnValue.Width * 2;
            ColumnValue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColumnValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColumnValue.FillWeight = 30;

            ColumnNote.HeaderText = "Описание";
            ColumnNote.Name = "ColumnNote";
            ColumnNote.Width = ColumnNote.Width * 4;
            ColumnNote.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnNote.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Only the value column is editable; name and description are read-only, so the edit
            // handlers only have to deal with value cells.
            ColumnNote.ReadOnly = true;
            ColumnNote.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            ColumnName.HeaderText = "Название";
            ColumnName.Name = "ColumnName";
            ColumnName.Width = ColumnName.Width * 2;
            ColumnName.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnName.ReadOnly = true;
            ColumnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dtp = new DateTimePicker();

            dtp.ValueChanged += new EventHandler(DateTimePicker_ValueChanged);
            dtp.Visible = false;
            // Adding the picker to the grid's Controls lets it be placed using cell display
            // rectangles, which are in grid coordinates.
            this.Controls.Add(dtp);
            columnNameIndex = Columns["ColumnName"].Index;
            columnNoteIndex = Columns["ColumnNote"].Index;
            columnValueIndex = Columns["ColumnValue"].Index;
            // Turning on the new-row placeholder guarantees Rows[0] exists so it can be cloned,
            // and the option is switched off again right after, so no blank row remains for users.
            AllowUserToAddRows = true;
            CloneRow = (DataGridViewRow)this.Rows[0].Clone();

            DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Boolean settings get a check box in the value cell; confType goes onto the value cell's
        /// Tag, where CellEndEdit reads it to choose GlobalConfig or Config.
        /// </summary>
        public bool AddSettingsField(string name, bool value, string description, object confType = null)
        {
            bool localvalue = value;
            try
            {
                DataGridViewCheckBoxCell Cellcheck = new DataGridViewCheckBoxCell();
                Cellcheck.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                Cellcheck.Value = localvalue;
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                // The template's value cell is replaced by a check box cell. The Tag "bool"
                // matches none of the typed branches in CellEndEdit, so the value goes straight to
                // the config write. The cell is replaced once the row is in the grid: Mono's
                // Rows.Add fails on a row whose replaced cell has no column yet.
                cloneRow.Tag = "bool";
                int index = Rows.Add(cloneRow);
                Rows[index].Cells[columnValueIndex] = Cellcheck;
                Rows[index].Cells[columnValueIndex].Tag = confType;
                return true;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        /// <summary>
        /// This overload and the numeric ones share a pattern: clone the template, fill name,
        /// description and value, store confType on the value cell and tag the row with the type
        /// name that the edit handlers compare against. Any exception is shown in a message box and
        /// false is returned.
        /// </summary>
        public bool AddSettingsField(string name, string value, string description, object confType = null)
        {
            string localvalue = value;
            try
            {
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                cloneRow.Cells[columnValueIndex].Value = localvalue;
                cloneRow.Cells[columnValueIndex].Tag = confType;
                cloneRow.Tag = "string";
                Rows.Add(cloneRow);
                return true;
            }

            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        /// <summary>
        /// The value is stored boxed as a decimal, so the unboxing cast in CellBeginEdit matches; a
        /// value of another boxed type would throw there.
        /// </summary>
        public bool AddSettingsField(string name, decimal value, string description, object confType=null)
        {
            decimal localvalue = value;
            try
            {
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                cloneRow.Cells[columnValueIndex].Value = localvalue;
                cloneRow.Cells[columnValueIndex].Tag = confType;
                cloneRow.Tag = "decimal";
                Rows.Add(cloneRow);
                return true;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        public bool AddSettingsField(string name, int value, string description, object confType=null)
        {
            int localvalue = value;
            try
            {
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                cloneRow.Cells[columnValueIndex].Value = localvalue;
                cloneRow.Cells[columnValueIndex].Tag = confType;
                cloneRow.Tag = "int";
                Rows.Add(cloneRow);
                return true;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        public bool AddSettingsField(string name, double value, string description, object confType=null)
        {
            double localvalue = value;
            try
            {
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                cloneRow.Cells[columnValueIndex].Value = localvalue;
                cloneRow.Cells[columnValueIndex].Tag = confType;
                cloneRow.Tag = "double";
                Rows.Add(cloneRow);
                return true;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        /// <summary>
        /// Byte rows get an extra range check in CellEndEdit when their name is KeyType.
        /// </summary>
        public bool AddSettingsField(string name, byte value, string description, object confType=null)
        {
            byte localvalue = value;
            try
            {
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                cloneRow.Cells[columnValueIndex].Value = localvalue;
                cloneRow.Cells[columnValueIndex].Tag = confType;
                cloneRow.Tag = "byte";
                Rows.Add(cloneRow);
                return true;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        /// <summary>
        /// The display format shows the date as year/month/day with time; CellBeginEdit reads the
        /// cell back through ToString and Convert.ToDateTime.
        /// </summary>
        public bool AddSettingsField(string name, DateTime value, string description, object confType=null)
        {
            DateTime localvalue = value;
            try
            {
                DataGridViewRow cloneRow = (DataGridViewRow)CloneRow.Clone();
                cloneRow.Cells[columnNameIndex].Value = name;
                cloneRow.Cells[columnNoteIndex].Value = description;
                cloneRow.Cells[columnValueIndex].Value = localvalue;
                cloneRow.Cells[columnValueIndex].Tag = confType;
                cloneRow.Cells[columnValueIndex].Style.Format = "yyyy/MM/dd HH:mm:ss";
                cloneRow.Tag = "DateTime";
                Rows.Add(cloneRow);
                return true;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs before a cell enters edit mode; for the value column of a focused grid it either
        /// opens the date picker or records the current typed value, chosen by the row's type tag.
        /// </summary>
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "DateTime")
                {
                    // The picker is laid over the cell using its visible rectangle, so it covers
                    // exactly the area being edited.
                    dtp.Location = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location;
                    dtp.Size = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Size;
                    dtp.Visible = true;
                    // An empty cell starts the picker at the current time instead of failing the
                    // conversion.
                    if (CurrentCell.Value != null)
                    {
                        dtp.Value = Convert.ToDateTime(CurrentCell.Value.ToString());
                    }
                    else
                    {
                        dtp.Value = DateTime.Now;
                    }
                }
                else
                {
                    if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "decimal")
                    {
                        // Unboxing needs the stored value to be exactly a decimal; the same holds
                        // for the int, double and byte branches below.
                        checkDecimal = (decimal)CurrentCell.Value;
                    }
                    else
                    {
                        if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "int")
                        {
                            checkInt = (int)CurrentCell.Value;
                        }
                        else
                        {
                            if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "double")
                            {
                                checkDouble = (double)CurrentCell.Value;
                            }
                            else
                            {
                                // Any other row, including bool and string ones, hides the picker
                                // so it does not stay over a cell from an earlier DateTime edit.
                                if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "byte")
                                    checkByte = (byte)CurrentCell.Value;
                                else
                                    dtp.Visible = false;
                            }
                        }
                    }
                }
            }
            catch (Exception sqlE)
            {
                // Errors, such as a failed unboxing cast, are shown with the full exception text;
                // editing then goes on without a snapshot.
                MessageBox.Show(sqlE.ToString());
            }

        }

        /// <summary>
        /// Runs after an edit is committed: typed rows are parsed and either accepted or rolled
        /// back, and only accepted values reach the config write at the end.
        /// </summary>
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "DateTime")
                {
                    // The picker's value becomes the cell value, replacing whatever text the cell
                    // editor held.
                    CurrentCell.Value = dtp.Value;
                    dtp.Visible = false;
                }
                else if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "decimal")
                {
                    decimal value;
                    // Parsing uses the current culture, so the decimal separator follows the
                    // system settings; the parsed value replaces the edited text so the cell keeps
                    // a typed decimal.
                    if (decimal.TryParse(CurrentCell.Value.ToString(), out value))
                    {
                        CurrentCell.Value = value;
                    }
                    else
                    {
                        MessageBox.Show(editMessage);
                        // Restoring the snapshot and returning early skips the config write, so a
                        // bad entry never reaches the config object.
                        CurrentCell.Value = checkDecimal;    
                        return;
                    }
                }
                else if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "int")
                {
                    int value;
                    if (int.TryParse(CurrentCell.Value.ToString(), out value))
                    {
                        CurrentCell.Value = value;
                    }
                    else
                    {
                        MessageBox.Show(editMessage);
                        CurrentCell.Value = checkInt;
                        return;
                    }
                }
                else if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "double")
                {
                    double value;
                    if (double.TryParse(CurrentCell.Value.ToString(), out value))
                    {
                        CurrentCell.Value = value;
                    }
                    else
                    {
                        MessageBox.Show(editMessage);
                        CurrentCell.Value = checkDouble;                       
                        return;
                    }
                }
                else if (this.Focused == true && CurrentCell.ColumnIndex == columnValueIndex && (string)CurrentRow.Tag == "byte")
                {
                    byte value;
                    if (byte.TryParse(CurrentCell.Value.ToString(), out value))
                    {
                        // The setting named KeyType accepts only 0, 1 or 2; for example 3 is
                        // rejected and the old byte is restored.
                        if (this.Rows[CurrentCell.RowIndex].Cells[0].Value.ToString().Equals("KeyType"))
                        {
                            if (value >= 3 || value < 0)
                            {
                                MessageBox.Show(editMessage);
                                CurrentCell.Value = checkByte;                                
                                return;
                            }
                        }
                        CurrentCell.Value = value;
                    }
                    else
                    {
                        MessageBox.Show(editMessage);
                        CurrentCell.Value = checkByte;
                        return;
                    }
                }
                // Cells with a GlobalConfig object in their Tag are written to GlobalConfig,
                // untagged cells to Config; a tag of any other type leads to no write.
                if (CurrentCell?.Tag != null)
                {
                    if (CurrentCell.Tag.GetType() == typeof(ARM.GlobalConfig))
                    {
                        // The setting's name in the first column has to match a public field name
                        // on the config type; if none matches, the null field causes an exception
                        // that the catch shows.
                        System.Reflection.FieldInfo field =
                        ARM.GlobalConfig.Instance.GetType().GetField(Rows[CurrentCell.RowIndex].Cells[0].Value.ToString());
                        // ChangeType converts the cell value to the field's type, so a double 2.5
                        // stored into a decimal field becomes 2.5m; the config is saved after
                        // every single accepted edit.
                        field.SetValue(ARM.GlobalConfig.Instance, Convert.ChangeType(CurrentCell.Value, field.FieldType));
                        ARM.GlobalConfig.Instance.Save();
                    }
                }
                else
                {
                        // Same lookup and save as above, applied to the Config instance.
                        System.Reflection.FieldInfo field =
                        ARM.Config.Instance.GetType().GetField(Rows[CurrentCell.RowIndex].Cells[0].Value.ToString());
                        field.SetValue(ARM.Config.Instance, Convert.ChangeType(CurrentCell.Value, field.FieldType));
                        ARM.Config.Instance.Save();
                }
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.ToString());
            }
        }

        /// <summary>
        /// Mirrors each picker change into the current cell at once; it also fires when
        /// CellBeginEdit sets the picker's starting value.
        /// </summary>
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            CurrentCell.Value = dtp.Value;
        }

        /// <summary>
        /// Collects name-to-value text pairs, skipping rows whose name or value is null; two rows
        /// with the same name make Add throw, so a message box is shown and null is returned.
        /// </summary>
        public Dictionary<string, string> SaveDataToDictionary()
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                foreach (DataGridViewRow row in Rows)
                {
                    if (row.Cells[columnNameIndex].Value != null && row.Cells[columnValueIndex].Value != null)
                    {
                        data.Add(row.Cells[columnNameIndex].Value.ToString(), row.Cells[columnValueIndex].Value.ToString());
                    }
                }
                return data;
            }
            catch (Exception sqlE)
            {
                MessageBox.Show(sqlE.Message);
                return null;
            }
        }

        /// <summary>
        /// Disposes the components container, when there is one, during explicit disposal, then
        /// lets the base grid release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }

}
