/*
 * Keeps a table document in memory instead of in an office application. Every write goes into one
 * DataTable, and Save shows that table by binding it to the DataGridView or DataGrid given to the
 * constructor, if there is one. The constructors call InitDataTable first, so the table and its
 * first row exist before any SetColumnHeader or SetCellValue call. SetCellValue and
 * SetColumnHeader add rows and columns as needed, so any 1-based position can be written. Reading
 * back is done with GetResultTable; most of the other table operations do nothing or throw
 * NotImplementedException.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace Office
{
    public class SimpleGrid : ATableDocument
    {
        /// <summary>
        /// The one table that every write and Save use; only InitDataTable assigns it.
        /// </summary>
        private DataTable table;
        private readonly string mainTable = "MainTable";
        private readonly DataGridView dgv;
        private readonly DataGrid dg;
        /// <summary>
        /// The last row SetCellValue touched. On the append path it is a new row that joins the
        /// table only after its value is set.
        /// </summary>
        private DataRow currentRow;

        public override void SetColumnHeader(string header, int col)
        {
            // DataTable column names must be unique, so a repeated header gets trailing spaces: a
            // second "Qty" becomes "Qty ".
            while (table.Columns.Contains(header))
                header += " ";

            try
            {
                // col is 1-based, so header 1 renames column index 0.
                table.Columns[col - 1].ColumnName = header;
            }
            catch (IndexOutOfRangeException)
            {
                // A missing column index is filled with auto-named columns up to col, and then the
                // rename is retried.
                for (int i = table.Columns.Count; i < col; i++)
                    table.Columns.Add();
                // A second failure here is only written to the console, and the header stays
                // unchanged.
                try
                {
                    table.Columns[col - 1].ColumnName = header;
                }
                catch (Exception exp) { Console.WriteLine(exp.Message); }
            }
        }


        public override void OpenSheet(int page) { }
        
        private void InitDataTable(DataTable tbl) {
            if (tbl != null)
                table = tbl;
            else
                table = new DataTable(mainTable);

            // Always appends one empty row, so row 1 exists before the first write. A passed-in
            // table gets this extra row too.
            currentRow = table.NewRow();
            table.Rows.Add(currentRow);
        }

        /// <summary>
        /// No grid is attached here, so Save binds nothing and the caller reads the table back
        /// through GetResultTable or its own reference.
        /// </summary>
        public SimpleGrid(DataTable dtbl)
        {
            InitDataTable(dtbl);
        }

        public SimpleGrid(DataGrid dg)
        {
            this.dg = dg;
            InitDataTable(null);
        }

        public SimpleGrid(DataGridView dgv)
        {
            this.dgv = dgv;
            InitDataTable(null);
        }

        /// <summary>
        /// Returns the live table, not a copy.
        /// </summary>
        public DataTable GetResultTable()
        {
            return table;
        }

        /// <summary>
        /// template and page are ignored because the table already exists from the constructor.
        /// </summary>
        public override bool Create(string template, int page)
        {
            return true;
        }

        public override void SetCellValue(int row, int col, object[,] objects, int insert)
        {
            // A row number past the end appends empty rows to fill the gap, then the new row. With
            // 1 row present, row 5 becomes row 5.
            if (table.Rows.Count < row)
            {
                // Fills only up to row - 1, so the row added further down takes index row - 1.
                // With 2 rows present and row 4, one filler row is added, and the new row becomes
                // the 4th.
                while (table.Rows.Count < row - 1)
                    table.Rows.Add(table.NewRow());
                currentRow = table.NewRow();

                try
                {
                    // Only objects[0, 0] is stored and insert is ignored. A column index past the
                    // end throws IndexOutOfRangeException, and auto-named columns are then added
                    // up to col.
                    currentRow[col - 1] = objects[0, 0];
                }
                catch (IndexOutOfRangeException)
                {
                    for (int i = table.Columns.Count; i < col; i++)
                        table.Columns.Add();

                    currentRow[col - 1] = objects[0, 0];
                }

                // The row is added after its value is set, so an exception from the assignment in
                // the catch block leaves the row out of the table.
                table.Rows.Add(currentRow);
                return;
            }

            // An existing row is written in place, and its other columns keep their values.
            currentRow = table.Rows[row - 1];

            try
            {
                // This uses the same column fill as the append branch, so the column count can
                // grow from a write to any row.
                currentRow[col - 1] = objects[0, 0];
            }
            catch (IndexOutOfRangeException)
            {
                for (int i = table.Columns.Count; i < col; i++)
                    table.Columns.Add();

                currentRow[col - 1] = objects[0, 0];
            }
        }

        public override void SetCellValue(int row, int col, object[,] objects, int insert, bool setVal)
        {
            // setVal is ignored.
            this.SetCellValue(row, col, objects, insert);
        }

        public override bool Save(string outFile)
        {
            // No file is written and outFile is ignored. Save only binds the table to the grid
            // that was given, and always returns true.
            if (dgv != null)
                dgv.DataSource = table;

            if (dg != null)
                dg.DataSource = table;

            return true;
        }

        public override void CopyRange(int[] range, int cnt, InsertMode mode) { }
        public override void CopyRange(string range, int cnt, InsertMode mode) { }
        public override void BackupRange(string range) { }
        public override void ClearSelection() { }
        public override void CopyCol(int index) { }
        public override void Close() { }
                
        public override object CreateSheet(string name, bool hidden)
        {
            throw new NotImplementedException();
        }

        public override void ExecMacro(string makroName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Equality and hashing are left to the base class unchanged.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected override string GetAppId()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The grid never writes a file, so it has no document or template extension or name.
        /// </summary>
        public override string GetDefaultDocumentExt()
        {
            return string.Empty;
        }

        public override string GetDefaultDocumentName()
        {
            return string.Empty;
        }

        public override string GetDefaultTemplateExtX()
        {
            return string.Empty;
        }

        public override string GetDefaultTemplateExt()
        {
            return string.Empty;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The table interface cannot read the grid back. GetResultTable gives the data instead.
        /// </summary>
        public override int[] GetLastUsedCellXY()
        {
            throw new NotImplementedException();
        }

        public override object[,] GetRangeValues(int topleftcol, int topleftrow, int bottomrightcol, int bottomrightrow)
        {
            throw new NotImplementedException();
        }

        public override void Merge()
        {
            throw new NotImplementedException();
        }

        public override void MergeCells(int topLeftRow, int topLeftCol, int bottomRightRow, int bottomRightCol)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike Close and Release, which do nothing, Quit throws. Callers that clean up through
        /// Quit will fail on this grid.
        /// </summary>
        public override void Quit()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No external application or COM object is held, so there is nothing to release.
        /// </summary>
        public override void Release() { }

        public override void RemoveColumn(string findMarker)
        {
            throw new NotImplementedException();
        }

        public override bool RemoveRange(string range, DeleteMode mode)
        {
            throw new NotImplementedException();
        }

        public override void RemoveRow(string findMarker)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Marker replacement is not supported for the in-memory grid, so calling it throws.
        /// </summary>
        public override void Replace(string findStr, object[,] objects, InsertMode mode)
        {
            throw new NotImplementedException();
        }

        public override void RestoreRange(string ragne)
        {
            throw new NotImplementedException();
        }

        public override int[] SearchCell(string searchString)
        {
            throw new NotImplementedException();
        }

        public override void SetCellNumberFormat(int row, int col, int decPlaces)
        {
            throw new NotImplementedException();
        }

        public override void SetCellTextFormat(int row, int col)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Range writes throw. Only single cells can be written, through SetCellValue.
        /// </summary>
        public override void SetRangeValue(int topleftrow, int topleftcol, int bottomrightrow, int bottomrightrowcol, object[,] vals)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Nothing to show here. Data reaches the screen only through the binding Save sets up.
        /// </summary>
        public override void Show() { }
        public override string ToString()
        {
            return "Simple Grid Demo";
        }

        /// <summary>
        /// Colors and borders are not kept: the table stores values only.
        /// </summary>
        public override void SetCellColor(int row, int col, Color color)
        {
        }

        public override void SetRangeBorder(int row, int col, int borderType)
        {
        }
    }
}
