/*
 * Drives a spreadsheet through the com.sun.star.ServiceManager COM automation bridge, using
 * late-bound reflection calls. Create must succeed first: it starts or reuses the desktop, loads a
 * hidden document from a template or a blank factory URL, and caches the document, sheet
 * collection, active sheet, named ranges, rows and columns in fields that every other member
 * reads. Callers use 1-based rows and columns, and each method converts them to the 0-based
 * positions the bridge expects. Most operations swallow exceptions, so a failed call usually does
 * nothing or returns a default.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Office {
    public class OOoCalc : ATableDocument {
        private const string AppId = "com.sun.star.ServiceManager";
        /// <summary>
        /// Loaded document. Set by Create and used by Show, Save, Close and the number-format
        /// lookup.
        /// </summary>
        private object oComponent;
        /// <summary>
        /// Desktop shared across Create calls. It is reused while non-null and cleared by Release,
        /// so the next Create builds a new service manager.
        /// </summary>
        private object oDesktop;
        private object oRanges;
        private object oRows;
        private object oColumns;
        /// <summary>
        /// Sheet chosen in Create. Every cell, range and cursor operation runs against it.
        /// </summary>
        private object oSheet;

        private object oServiceManager;

        private object oSheets;

        public override void SetColumnHeader(string header, int col) {
        }

        public override void OpenSheet(int page) { }

        #region Nested type: CellDeleteMode

        /// <summary>
        /// Numbered to match the ordinals of the com.sun.star.sheet deletion enum, because
        /// RemoveRange passes it to removeRange as a plain int.
        /// </summary>
        private enum CellDeleteMode {
            UP = 1,
            LEFT = 2,
            ROWS = 3,
            COLUMNS = 4
        }

        #endregion

        #region Nested type: CellInsertMode

        /// <summary>
        /// Numbered to match the ordinals of the com.sun.star.sheet insertion enum. UP and DOWN
        /// shift cells within a column, while ROWS and COLUMNS act on whole lines.
        /// </summary>
        private enum CellInsertMode {
            DOWN = 1,
            RIGHT = 2,
            ROWS = 3,
            COLUMNS = 4
        }

        #endregion

        /// <summary>
        /// Returns false for null or empty input. The extension check is case-insensitive, so
        /// "Book.ODS" passes.
        /// </summary>
        public static bool IsCorrectExt(String file) {
            return !String.IsNullOrEmpty(file) &&
                   (Path.GetExtension(file).ToLower() == ".ots" ||
                    Path.GetExtension(file).ToLower() == ".ods");
        }

        public override string ToString() {
            return "OpenOffice.org Calc";
        }

        /// <summary>
        /// Builds a UNO PropertyValue struct through the bridge's Bridge_GetStruct and fills its
        /// Name and Value. The result is used as a load or store option.
        /// </summary>
        private object CreatePropertyValue(object serviceManager, string name, object value) {
            object structPropertyValue = serviceManager.GetType().InvokeMember("Bridge_GetStruct", BindingFlags.InvokeMethod | BindingFlags.CreateInstance | BindingFlags.GetProperty, null, serviceManager,
                                                                               new object[] {"com.sun.star.beans.PropertyValue"});
            Invoke(structPropertyValue, "Name", BindingFlags.SetProperty, name);
            Invoke(structPropertyValue, "Value", BindingFlags.SetProperty, value);
            return structPropertyValue;
        }

        private static string PathConverter(string file) {
            file = file.Replace("\\", "/");
            return "file:///" + file;
        }

        /// <summary>
        /// Takes 0-based positions in column, row order: left, top, right, bottom.
        /// </summary>
        private object GetCellRangeByPosition(int x_beg, int y_beg, int x_end, int y_end) {
            return Invoke(oSheet, "getCellRangeByPosition", BindingFlags.InvokeMethod, new object[] {x_beg, y_beg, x_end, y_end});
        }

        /// <summary>
        /// Resolves an A1-style address such as "B2:D5" on the current sheet.
        /// </summary>
        private object GetCellRangeByPosition(string pos) {
            return Invoke(oSheet, "getCellRangeByName", BindingFlags.InvokeMethod, new object[] {pos});
        }

        private static object Invoke(object obj, string method, BindingFlags binding, params object[] par) {
            return obj.GetType().InvokeMember(method, binding, null, obj, par);
        }

        /// <summary>
        /// page is 1-based. Any exception leaves Opened false and is returned as the result, and
        /// the base check can reject the call first.
        /// </summary>
        public override bool Create(string template, int page) {
            Opened = false;
            try {
                if (!base.Create(template, page)) return false;
                // A null template opens a new empty Calc document. Otherwise the template file is
                // loaded as a URL.
                string templ = (template == null) ? "private:factory/scalc" : PathConverter(template);

                if (oDesktop == null) {
                    Type type = Type.GetTypeFromProgID(AppId, true);
                    oServiceManager = Activator.CreateInstance(type);
                    oDesktop = Invoke(oServiceManager, "createinstance", BindingFlags.InvokeMethod, "com.sun.star.frame.Desktop");
                }

                // The document is loaded with Hidden=true, so it stays invisible until Show is
                // called.
                object[] prop = new object[1];
                object hidden = CreatePropertyValue(oServiceManager, "Hidden", true);
                prop[0] = hidden;

                oComponent = Invoke(oDesktop, "loadComponentFromUrl", BindingFlags.InvokeMethod, templ, "_blank", 0, prop);

                oSheets = Invoke(oComponent, "getSheets", BindingFlags.InvokeMethod, null);
                // Convert the 1-based page to the sheet collection's 0-based index.
                oSheet = Invoke(oSheets, "getByIndex", BindingFlags.InvokeMethod, page - 1);

                oRanges = Invoke(oComponent, "namedRanges", BindingFlags.GetProperty, null);
                oRows = Invoke(oSheet, "rows", BindingFlags.GetProperty, null);
                oColumns = Invoke(oSheet, "columns", BindingFlags.GetProperty, null);

                Opened = true;
            } catch (Exception) {
            }
            return Opened;
        }

        /// <summary>
        /// Releases the cached COM objects in order. If one release throws, the remaining ones are
        /// skipped, but oDesktop is still cleared so the next Create starts fresh.
        /// </summary>
        public override void Release() {
            Opened = false;

            try {
                Marshal.ReleaseComObject(oServiceManager);
                Marshal.ReleaseComObject(oDesktop);
                Marshal.ReleaseComObject(oComponent);
                Marshal.ReleaseComObject(oSheets);
                Marshal.ReleaseComObject(oSheet);
                Marshal.ReleaseComObject(oRanges);
                Marshal.ReleaseComObject(oRows);
                Marshal.ReleaseComObject(oColumns);
                GC.Collect();
            } catch {
            }
            oDesktop = null;
        }

        /// <summary>
        /// Walks CurrentController, Frame and ContainerWindow to make the hidden document's window
        /// visible.
        /// </summary>
        public override void Show() {
            try {
                Invoke(Invoke(Invoke(Invoke(oComponent, "CurrentController", BindingFlags.GetProperty, null), "Frame", BindingFlags.GetProperty, null), "ContainerWindow", BindingFlags.GetProperty,
                             null),
                       "SetVisible", BindingFlags.InvokeMethod, true);
            } catch {
            }
        }

        public override void Merge() {
        }

        /// <summary>
        /// Converts the 1-based corners to 0-based positions and swaps them into column, row order
        /// for the range lookup.
        /// </summary>
        public override void MergeCells(int topLeftRow, int topLeftCol, int bottomRightRow, int bottomRightCol) {
            Invoke(GetCellRangeByPosition(topLeftCol - 1, topLeftRow - 1, bottomRightCol - 1, bottomRightRow - 1), "merge", BindingFlags.InvokeMethod, true);
        }

        /// <summary>
        /// Writes a copy to outFile with Overwrite=true. Returns false if the base check fails or
        /// the bridge throws.
        /// </summary>
        public override bool Save(string outFile) {
            try {
                if (!base.Save(outFile)) return false;

                object[] prArg = new object[2];
                prArg[0] = PathConverter(outFile);
                object overwrite = CreatePropertyValue(oServiceManager, "Overwrite", true);
                prArg[1] = new object[] {overwrite, null};
                Invoke(oComponent, "storeToURL", BindingFlags.InvokeMethod, prArg);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Disposes the document, then terminates the desktop and releases references. Does nothing
        /// unless Create succeeded.
        /// </summary>
        public override void Close() {
            try {
                if (!Opened) return;
                Invoke(oComponent, "dispose", BindingFlags.InvokeMethod);
                Invoke(oDesktop, "terminate", BindingFlags.InvokeMethod);
                Release();
            } catch {
            }
        }

        /// <summary>
        /// Unlike Close, this terminates the desktop without disposing the document first.
        /// </summary>
        public override void Quit() {
            try {
                if (!Opened) return;
                Invoke(oDesktop, "terminate", BindingFlags.InvokeMethod);
                Release();
            } catch {
            }
        }

        protected override string GetAppId() {
            return AppId;
        }

        public override string GetDefaultTemplateExtX() {
            return "ots";
        }

        public override string GetDefaultTemplateExt() {
            return "ots";
        }

        public override string GetDefaultDocumentExt() {
            return "ods";
        }

        /// <summary>
        /// Scans A1 through the last used cell for cells whose trimmed text equals findStr, and
        /// writes values with its top-left corner at each match. For example, a match at row 3,
        /// column 2 with a 2x1 block fills rows 3–4 of column 2.
        /// </summary>
        public override void Replace(string findStr, object[,] values, InsertMode mode) {
            try {
                // An empty block becomes a single empty string, so a match is cleared instead of
                // skipped.
                if ((values.GetLength(0) == 0) || (values.GetLength(1) == 0))
                    values = new object[,] {{String.Empty}};

                // The indexes are [column, row], which lines up with GetRangeValues' column-first
                // parameter order.
                int[] lastusedcell = GetLastUsedCellXY();
                object[,] cells = GetRangeValues(1, 1, lastusedcell[0], lastusedcell[1]);

                // GetRangeValues returns a 1-based array, so these loops run from 1 through the
                // length.
                for (int i = 1; i <= cells.GetLength(0); i++)
                    for (int j = 1; j <= cells.GetLength(1); j++)
                        if (cells[i, j] != null && cells[i, j].ToString().Trim() == findStr)
                            SetRangeValue(i, j, i + values.GetLength(0) - 1, j + values.GetLength(1) - 1, values);
            } catch {
            }
        }

        /// <summary>
        /// insert 2 duplicates the target row before writing, and insert 1 pushes the cells below
        /// the written cell down by one afterwards. The joined value is set as a formula, so text
        /// starting with "=" is evaluated.
        /// </summary>
        public override void SetCellValue(int row, int col, object[,] value, int insert) {
            if (!Opened) return;
            try {
                row -= 1;
                col -= 1;
                // row was made 0-based above, so row + 1 is the original 1-based row. For example,
                // row 4 gives the range "4:4" and inserts a copy of it.
                if (insert == 2)
                    CopyRange((row + 1) + ":" + (row + 1), 1, InsertMode.Down);
                object val = ConvertArrayToValue(value);
                Invoke(Invoke(oSheet, "getCellByPosition", BindingFlags.InvokeMethod, col, row), "setFormula", BindingFlags.InvokeMethod, val);
                if (insert == 1)
                {
                    // Mode 1 is DOWN: one blank cell is inserted directly under the written cell
                    // in the same column.
                    var cellAddress = Invoke(GetCellRangeByPosition(col, row+1, col, row+1), "getRangeAddress", BindingFlags.InvokeMethod);
                    Invoke(oSheet, "insertCells", BindingFlags.InvokeMethod, cellAddress, 1);
                }
            } catch {
            }
        }

        /// <summary>
        /// Performs the same write and insert steps as the four-argument overload.
        /// </summary>
        public override void SetCellValue(int row, int col, object[,] value, int insert, bool setVal) {
            if (!Opened) return;
            try {
                row -= 1;
                col -= 1;
                if (insert == 2)
                    CopyRange((row + 1) + ":" + (row + 1), 1, InsertMode.Down);
                object val = ConvertArrayToValue(value);
                Invoke(Invoke(oSheet, "getCellByPosition", BindingFlags.InvokeMethod, col, row), "setFormula", BindingFlags.InvokeMethod, val);
                if (insert == 1)
                {
                    var cellAddress = Invoke(GetCellRangeByPosition(col, row + 1, col, row + 1), "getRangeAddress", BindingFlags.InvokeMethod);
                    Invoke(oSheet, "insertCells", BindingFlags.InvokeMethod, cellAddress, 1);
                }
            } catch {
            }

        }

        /// <summary>
        /// Joins the elements in row-major order, one per line, and trims the surrounding line
        /// breaks. A null element throws, and the callers' catch blocks swallow the exception.
        /// </summary>
        private object ConvertArrayToValue(object[,] values) {
            StringBuilder b = new StringBuilder();

            for (int i = 0; i < values.GetLength(0); i++)
                for (int j = 0; j < values.GetLength(1); j++)
                    b.AppendLine(values[i, j].ToString());

            return b.ToString().Trim('\r', '\n');
        }

        /// <summary>
        /// Up shifts the remaining cells upward, and any other mode shifts them left. A whole-row
        /// or whole-column reference instead deletes entire rows (Up) or columns (other modes).
        /// Returns false if the bridge throws.
        /// </summary>
        public override bool RemoveRange(string range, DeleteMode mode) {
            try {
                CellDeleteMode m = CellDeleteMode.LEFT;
                if (mode == DeleteMode.Up)
                    m = CellDeleteMode.UP;

                if (CheckRange(ref range) != 0) {
                    if (m == CellDeleteMode.UP)
                        m = CellDeleteMode.ROWS;
                    else if (m == CellDeleteMode.LEFT)
                        m = CellDeleteMode.COLUMNS;
                }

                object range_address = Invoke(GetCellRangeByPosition(range), "getRangeAddress", BindingFlags.InvokeMethod);
                Invoke(oSheet, "removeRange", BindingFlags.InvokeMethod, range_address, (int) m);
                return true;
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Expands whole-column and whole-row references to cell ranges: "B:C" becomes "B1:C65536"
        /// and returns 1, "3:5" becomes "A3:IV5" and returns 2, and "A1:B2" is left unchanged and
        /// returns 0. The result reflects the last part that matched, and an empty part matches the
        /// letters pattern.
        /// </summary>
        private int CheckRange(ref string range) {
            int i = 0;
            string newRange = String.Empty;
            int rangeType = 0;
            foreach (string s in range.Split(':')) {
                i++;
                string tmp = s;
                if (Regex.IsMatch(s, "^[a-zA-Z]*$")) {
                    rangeType = 1;
                    tmp += i == 1 ? "1" : "65536";
                } else if (Regex.IsMatch(s, "^[0-9]*$")) {
                    rangeType = 2;
                    tmp = i == 1 ? "A" + tmp : "IV" + tmp;
                }
                newRange += tmp + ":";
            }
            range = newRange.Trim(':');
            return rangeType;
        }

        /// <summary>
        /// Inserts cnt copies of the range directly below it (Down) or to its right (Right).
        /// Whole-row or whole-column references switch to ROWS or COLUMNS insertion.
        /// </summary>
        public override void CopyRange(string range, int cnt, InsertMode mode) {
            CellInsertMode m = CellInsertMode.DOWN;
            if (mode == InsertMode.Right)
                m = CellInsertMode.RIGHT;

            if (CheckRange(ref range) != 0) {
                if (m == CellInsertMode.DOWN)
                    m = CellInsertMode.ROWS;
                else if (m == CellInsertMode.RIGHT)
                    m = CellInsertMode.COLUMNS;
            }

            try {
                object range_address = Invoke(GetCellRangeByPosition(range), "getRangeAddress", BindingFlags.InvokeMethod);

                // Range bounds come back 0-based.
                int sc = (int) Invoke(range_address, "StartColumn", BindingFlags.GetProperty);
                int sr = (int) Invoke(range_address, "StartRow", BindingFlags.GetProperty);
                int ec = (int) Invoke(range_address, "EndColumn", BindingFlags.GetProperty);
                int er = (int) Invoke(range_address, "EndRow", BindingFlags.GetProperty);

                object cellAdress = Invoke(Invoke(oSheet, "getCellByPosition", BindingFlags.InvokeMethod, sc, sr), "getCellAddress", BindingFlags.InvokeMethod);

                object dest_adress;
                switch (m) {
                    case CellInsertMode.DOWN:
                    case CellInsertMode.ROWS:
                        // The destination block has the same height and sits right below the
                        // source. For example, "2:2" (0-based rows 1–1) gives destination row 2,
                        // which is 1-based row 3.
                        dest_adress = GetCellRangeByPosition(sc, er + 1, ec, er + er - sr + 1);
                        break;
                    default:
                        dest_adress = GetCellRangeByPosition(ec + 1, sr, ec + ec - sc + 1, er);
                        break;
                }
                object destRangeAddress = Invoke(dest_adress, "getRangeAddress", BindingFlags.InvokeMethod);

                // Each pass inserts blank space at the source position, which pushes the original
                // content into the destination block. copyRange takes the destination first and
                // the source second, so the shifted content is copied back into the blank space,
                // leaving one more copy each time.
                for (int i = 0; i < cnt; i++) {
                    Invoke(oSheet, "insertCells", BindingFlags.InvokeMethod, range_address, m);
                    Invoke(oSheet, "copyRange", BindingFlags.InvokeMethod, cellAdress, destRangeAddress);
                }
            } catch {
            }
        }

        public override void CopyRange(int[] range, int cnt, InsertMode mode) {
        }

        public override void BackupRange(string range) {
        }

        public override void RestoreRange(string range) {
        }

        public override int[] SearchCell(string searchString) {
            return null;
        }

        public override void ClearSelection() {
        }

        /// <summary>
        /// Writes vals into the given 1-based rectangle, converting each element to a string. A
        /// null element throws inside the catch, and then nothing is written.
        /// </summary>
        public override void SetRangeValue(int topleftrow, int topleftcol, int bottomrightrow, int bottomrightrowcol, object[,] vals) {
            try {
                #region convert array

                int rows = vals.GetLength(0);
                int cols = vals.GetLength(1);

                // The copy is indexed [column, row]: rows and columns are swapped from the input
                // before it reaches setDataArray.
                object[,] newarray = new object[cols, rows];

                for (int i = 0; i < rows; i++)
                    for (int j = 0; j < cols; j++)
                        newarray[j, i] = vals[i, j].ToString();

                #endregion

                Invoke(GetCellRangeByPosition(topleftcol - 1, topleftrow - 1, bottomrightrowcol - 1, bottomrightrow - 1), "setDataArray", BindingFlags.InvokeMethod, newarray);
            } catch {
            }
        }

        /// <summary>
        /// Returns [column, row], 1-based, of the end of the sheet's used area. Falls back to {1,
        /// 1} if the cursor calls fail.
        /// </summary>
        public override int[] GetLastUsedCellXY() {
            int[] xy = {1, 1};
            try {
                object cursor = Invoke(oSheet, "createCursor", BindingFlags.InvokeMethod);
                // Passing false collapses the cursor onto the last used cell, so its start address
                // is that cell.
                Invoke(cursor, "goToEndOfUsedArea", BindingFlags.InvokeMethod, false);
                object range_address = Invoke(cursor, "getRangeAddress", BindingFlags.InvokeMethod);

                int col = (int) Invoke(range_address, "StartColumn", BindingFlags.GetProperty);
                int row = (int) Invoke(range_address, "StartRow", BindingFlags.GetProperty);

                xy[0] = col + 1;
                xy[1] = row + 1;
            } catch (Exception) {
            }
            return xy;
        }

        /// <summary>
        /// Returns a 2-D array with lower bounds of 1, indexed [row, column], or null on any
        /// failure. For example, A1:B2 yields indexes 1..2 by 1..2.
        /// </summary>
        public override object[,] GetRangeValues(int topleftcol, int topleftrow, int bottomrightcol, int bottomrightrow) {
            object[,] values = null;
            try {
                // getDataArray returns one inner array per row, so the row count is the outer
                // length and the column count is taken from the first row.
                object[] obj = (object[]) Invoke(GetCellRangeByPosition(topleftcol - 1, topleftrow - 1, bottomrightcol - 1, bottomrightrow - 1), "getDataArray", BindingFlags.InvokeMethod);

                int rows = obj.Length;
                int cols = (obj[0] as object[]).Length;

                Array res = Array.CreateInstance(typeof (object), new[] {rows, cols}, new[] {1, 1});

                for (int i = 0; i < rows; i++) {
                    for (int j = 0; j < cols; j++) {
                        object o = (obj[i] as object[])[j];
                        // Cells whose text equals this marker string are returned as null.
                        if (string.CompareOrdinal(o.ToString(), "#Н/Д") == 0)
                            o = null;

                        res.SetValue(o, i + 1, j + 1);
                    }
                }
                values = (object[,]) res;
            } catch {
            }
            return values;
        }

        public override void CopyCol(int index) {
        }

        public override object CreateSheet(string name, bool hidden) {
            return null;
        }

        public override void RemoveColumn(string findMarker) {
        }

        public override void RemoveRow(string findMarker) {
        }

        /// <summary>
        /// Builds a pattern with a comma as the decimal separator: 0 places gives "0", and 2 gives
        /// "0,00". It reuses the pattern's existing key or adds a new one, then assigns that key to
        /// the cell. This method has no try block, so bridge errors reach the caller.
        /// </summary>
        public override void SetCellNumberFormat(int row, int col, int decPlaces) {
            object numberFormat, numberFormats, newFormat;

            string tmp = decPlaces == 0 ? "0" : "0,";
            for (int i = 0; i < decPlaces; i++)
                tmp += "0";

            // A Locale struct created with default fields is passed to both the lookup and the add
            // call.
            numberFormat = oServiceManager.GetType().InvokeMember("Bridge_GetStruct", BindingFlags.InvokeMethod, null, oServiceManager, new object[] {"com.sun.star.lang.Locale"});
            numberFormats = oComponent.GetType().InvokeMember("getNumberFormats", BindingFlags.InvokeMethod, null, oComponent, null);
            newFormat = numberFormats.GetType().InvokeMember("queryKey", BindingFlags.InvokeMethod, null, numberFormats, new object[] {tmp, numberFormat, true});
            // queryKey returns -1 when the pattern is not yet registered.
            if (Convert.ToInt32(newFormat) == -1) {
                numberFormats = oComponent.GetType().InvokeMember("getNumberFormats", BindingFlags.InvokeMethod, null, oComponent, null);
                newFormat = numberFormats.GetType().InvokeMember("addNew", BindingFlags.InvokeMethod, null, numberFormats, new[] {tmp, numberFormat});
            }
            Invoke(Invoke(oSheet, "getCellByPosition", BindingFlags.InvokeMethod, col - 1, row - 1), "setPropertyValue", BindingFlags.InvokeMethod, "NumberFormat", newFormat);
        }

        public override void SetCellTextFormat(int row, int col) {}

        /// <summary>
        /// Calls Run on the sheet object with the macro name prefixed by "ThisWorkbook.".
        /// </summary>
        public override void ExecMacro(string makroName) {
            Invoke(oSheet, "Run", BindingFlags.InvokeMethod, string.Format("ThisWorkbook.{0}", makroName));
        }

        public override void SetCellColor(int row, int col, Color color) { }

        public override void SetRangeBorder(int row, int col, int borderType) { }
    }
}
