/*
 * Drives a Microsoft Excel instance through late-bound COM calls, using reflection InvokeMember on
 * the "Excel.Application" ProgID, to fill a workbook built from a template. It finds marker text,
 * inserts copied rows or columns, writes values and formats, and saves or exports the workbook.
 * Create must run first: it starts Excel and stores the workbook, worksheets and active worksheet
 * objects that nearly every other method reads, while Opened gates only some of them. Create also
 * switches the thread culture to en-US, keeping the previous one in oldCI until Release restores
 * it. Many methods swallow COM errors and return quietly.
 */
namespace Office {
    using ARM;
    using ARM.Properties;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Every Excel object is held as a plain object and reached only by member name at run time, so
    /// there is no compile-time check of member names or argument order.
    /// </summary>
    public class MsExcel : ATableDocument {
        private const string sAppProgID = "Excel.Application";
        /// <summary>
        /// COM type resolved from the ProgID in Create; oExcel is the application instance created
        /// from it.
        /// </summary>
        private Type tExcelObj;
        private object oExcel;
        /// <summary>
        /// Workbooks collection of the running instance; Create adds or opens one workbook in it
        /// per call.
        /// </summary>
        private object oWorkbooks;
        private object oWorkbook;
        private object oWorksheets;
        /// <summary>
        /// Thread culture in force before Create; Release, Close, Quit and Create's failure path
        /// all put it back.
        /// </summary>
        private CultureInfo oldCI;
        /// <summary>
        /// Sheet that every cell, range and search call targets. OpenSheet replaces it, and so does
        /// CreateSheet when the new sheet is not hidden.
        /// </summary>
        private object oWorksheet;

        /// <summary>
        /// Excel enumeration values passed to Insert, Calculation, SaveAs, ExportAsFixedFormat,
        /// SpecialCells and Worksheets.Add.
        /// </summary>
        private const int xlDown = -4121;
        private const int xlToRight = -4161;
        private const int xlCalculationAutomatic = -4105;
        private const int xlCalculationManual = -4135;
        private const int xlFormatXlsm = 52;
        private const int xlFormatXls = 18;
        private const int xlTypePDF = 0;
        private const int xlCellTypeLastCell = 11;
        private const int xlWorksheet = -4167;

        /// <summary>
        /// Range on the backup sheet, filled by BackupRange and read by RestoreRange. If
        /// RestoreRange runs before any backup, the call fails and the error is swallowed.
        /// </summary>
        private object oBackupRange;

        public override void SetColumnHeader(string header, int col) {
        }

        public override string ToString() {
            return "Microsoft Office Excel";
        }

        public enum MsExcelDocumentType {
            Xls,
            Xlsx,
            Xlsm
        }

        /// <summary>
        /// The check is case-insensitive and looks only at the extension, so "Report.XLSM" passes
        /// whether or not the file exists. A null or empty name returns false.
        /// </summary>
        public static bool IsCorrectExt(string file) {
            return !string.IsNullOrEmpty(file) && (
                    (Path.GetExtension(file).ToLower() == ".xls") ||
                    (Path.GetExtension(file).ToLower() == ".xlsx") ||
                    (Path.GetExtension(file).ToLower() == ".xlsm")
                );
        }

        /// <summary>
        /// Opened is cleared first so that any early return or failure reports false. A true result
        /// means the workbook and the requested sheet are live and active.
        /// </summary>
        public override bool Create(string template, int page) {
            Opened = false;
            try {
                if(!base.Create(template, page)) {
                    return false;
                }
                LastException = null;
                Cursor.Current = Cursors.WaitCursor;
                oldCI = Thread.CurrentThread.CurrentCulture;
                // The thread stays in en-US until Release, or the catch below, restores oldCI.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // Excel starts only when no instance is held. Release nulls oExcel, so the Create
                // that follows it starts a fresh instance.
                if(oExcel == null) {
                    tExcelObj = Type.GetTypeFromProgID(GetAppId());
                    oExcel = Activator.CreateInstance(tExcelObj);
                    oWorkbooks = oExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, oExcel, null);
                }
                // A null template gives a blank workbook. An ".htm" file (exact, case-sensitive
                // match) is opened as is. Any other path is passed to Add, which makes a new
                // workbook based on that file.
                if(template == null) {
                    oWorkbook = oWorkbooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oWorkbooks, null);
                } else {
                    if(Path.GetExtension(template) == ".htm") {
                        oWorkbook = oWorkbooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, oWorkbooks, new object[] { template });
                    } else {
                        oWorkbook = oWorkbooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oWorkbooks, new object[] { template });
                    }
                }
                oWorksheets = oWorkbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, oWorkbook, null);
                // page goes straight to Worksheets.Item, which counts sheets from 1.
                oWorksheet = oWorksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, oWorksheets, new object[] { page });
                oWorksheet.GetType().InvokeMember("Activate", BindingFlags.InvokeMethod, null, oWorksheet, null);
                Opened = true;
                // While the window is hidden, recalculation can be put on manual. Show, Save and
                // Release switch it back to automatic.
                if(DisableCalculationsOnHide)
                    SetCalculationsEnable(false);
            } catch(Exception ex) {
                Thread.CurrentThread.CurrentCulture = oldCI;
                LastException = ex;
            }
            Cursor.Current = Cursors.Default;
            return Opened;
        }

        /// <summary>
        /// There is no Opened check here, so this needs a successful Create. Every later cell
        /// operation goes to the newly activated sheet.
        /// </summary>
        public override void OpenSheet(int page) {
            oWorksheet = oWorksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, oWorksheets, new object[] { page });
            oWorksheet.GetType().InvokeMember("Activate", BindingFlags.InvokeMethod, null, oWorksheet, null);
        }

        /// <summary>
        /// Automatic calculation is restored while the COM objects are still alive. After that,
        /// each wrapper is released and a full collection is forced.
        /// </summary>
        public override void Release() {
            try {
                if(DisableCalculationsOnHide)
                    SetCalculationsEnable(true);
                Marshal.ReleaseComObject(oExcel);
                Marshal.ReleaseComObject(oWorkbooks);
                Marshal.ReleaseComObject(oWorkbook);
                Marshal.ReleaseComObject(oWorksheets);
                Marshal.ReleaseComObject(oWorksheet);
                GC.GetTotalMemory(true);
                GC.Collect();
                Thread.CurrentThread.CurrentCulture = oldCI;
            } catch {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
            // Only oExcel is nulled. This is what makes the next Create start a new instance.
            oExcel = null;
            Opened = false;
        }

        public override void Show() {
            if(Opened) {
                // The instance is visible only after this call, and only if Create succeeded.
                oExcel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, oExcel, new object[] { true });
                if(DisableCalculationsOnHide)
                    SetCalculationsEnable(true);
            }
        }

        public void SetCalculationsEnable(bool enable) {
            // true maps to automatic and false to manual calculation. Nothing happens when no
            // workbook is open.
            if(Opened)
                oExcel.GetType().InvokeMember("Calculation", BindingFlags.SetProperty, null, oExcel, new object[] { enable ? xlCalculationAutomatic : xlCalculationManual });
        }

        public override void Close() {
            try {
                if(Opened) {
                    // The false argument closes the workbook without saving, so any unsaved
                    // changes are lost. Call Save first if they must be kept.
                    oWorkbook.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, oWorkbook, new object[] { false });
                    oExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oExcel, null);
                }

                // Release runs even when nothing was opened, and restores the culture.
                Release();
            } catch {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }

        public override void Quit() {
            try {
                if(Opened) {
                    // Excel is quit without closing the workbook first, unlike Close.
                    oExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oExcel, null);
                }

                Release();
            } catch {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }

        protected override string GetAppId() {
            return sAppProgID;
        }

        public override string GetDefaultTemplateExtX() {
            // The modern default template extension, next to the older "xls" returned by the two
            // methods below.
            return "xlsx";
        }

        public override string GetDefaultTemplateExt() {
            return "xls";
        }

        public override string GetDefaultDocumentExt() {
            return "xls";
        }

        public override void Replace(string findStr, object[,] values, InsertMode mode) {
            try {
                // An empty array becomes one empty string, so each hit is cleared rather than left
                // holding the marker.
                if(values.GetLength(0) == 0 || values.GetLength(1) == 0)
                    values = new object[,] { { string.Empty } };
                // GetLastUsedCellXY returns column then row, so lc[1] is the bottom row and lc[0]
                // the right column. The search area runs from A1 to that cell and is fixed before
                // any insertion.
                var lc = GetLastUsedCellXY();
                var selRange = GetRange(1, 1, lc[1], lc[0]);
                var search = selRange.GetType().InvokeMember("Find", BindingFlags.InvokeMethod, null, selRange, new object[] { findStr });
                // The first hit is kept so that a FindNext wrap back to it can be detected.
                object first = search;
                while(search != null) {
                    int row = (int) search.GetType().InvokeMember("Row", BindingFlags.GetProperty, null, search, null);
                    int col = (int) search.GetType().InvokeMember("Column", BindingFlags.GetProperty, null, search, null);
                    // Down mode copies the row below the hit once for each extra value row. For a
                    // 3x2 array hit at row 5, row 6 is copied and inserted twice, then rows 5 to 7
                    // and columns col to col+1 are written.
                    if(mode == InsertMode.Down)
                        CopyRange((row + 1) + ":" + (row + 1), values.GetLength(0) - 1, InsertMode.Down);
                    else if(mode == InsertMode.Right) {
                        // Right mode does the same with the column right of the hit, once for each
                        // extra value column.
                        string cn = Number2CollumnName(col + 1);
                        CopyRange(cn + ":" + cn, values.GetLength(1) - 1, InsertMode.Right);
                    }
                    SetRangeValue(row, col, row + values.GetLength(0) - 1, col + values.GetLength(1) - 1, values);
                    // Each hit is overwritten. The loop ends once no cell still matches findStr,
                    // or when FindNext wraps back to the first hit.
                    search = selRange.GetType().InvokeMember("FindNext", BindingFlags.InvokeMethod, null, selRange, new object[] { search });
                    // Two hits are compared by their Address strings, because the COM wrappers
                    // themselves are different objects on each call.
                    if(search != null && (string) search.GetType().InvokeMember("Address", BindingFlags.GetProperty, null, search, null) == (string) first.GetType().InvokeMember("Address", BindingFlags.GetProperty, null, first, null))
                        break;

                }
            } catch {
            }

        }

        public override void Merge() {

        }

        /// <summary>
        /// Merge(true) merges each row of the range on its own, not the whole block into one cell.
        /// There is no try, so COM errors reach the caller.
        /// </summary>
        public override void MergeCells(int topLeftRow, int topLeftCol, int bottomRightRow, int bottomRightCol) {
            var selRange = GetRange(topLeftRow, topLeftCol, bottomRightRow, bottomRightCol);
            selRange.GetType().InvokeMember("Merge", BindingFlags.InvokeMethod, null, selRange, new object[] { true });

        }

        public override bool Save(string outFile) {
            try {
                // When the base check rejects the path, nothing is written.
                if(!base.Save(outFile)) {
                    return false;
                }
                if(Opened) {
                    // Automatic calculation is restored first so that the saved or exported file
                    // carries computed results.
                    if(DisableCalculationsOnHide)
                        SetCalculationsEnable(true);
                    // The extension match is exact and case-sensitive. ".xlsm" and ".xls" get
                    // explicit file formats and ".pdf" is exported. Anything else, ".xlsx"
                    // included, goes to SaveAs without a format argument.
                    if(Path.GetExtension(outFile) == ".xlsm") {
                        oWorkbook.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod,
                                null, oWorkbook, new object[] { outFile, xlFormatXlsm });
                    } else if(Path.GetExtension(outFile) == ".xls") {
                        oWorkbook.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod,
                                null, oWorkbook, new object[] { outFile, xlFormatXls });
                    } else if(Path.GetExtension(outFile) == ".pdf") {
                        oWorkbook.GetType().InvokeMember("ExportAsFixedFormat", BindingFlags.InvokeMethod,
                                null, oWorkbook, new object[] { xlTypePDF, outFile });
                    } else {
                        oWorkbook.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod,
                                null, oWorkbook, new object[] { outFile });
                    }
                }
                // This also returns true when no workbook is open, in which case nothing is
                // written. Any COM error gives false.
                return true;
            } catch {
                return false;
            }
        }

        public override void SetCellValue(int row, int col, object[,] value, int insert) {
            if(Opened) {
                try {
                    // A column number above 65535 is ignored without any error.
                    if(col > 65535)
                        return;
                    // insert 2 first copies the target row and inserts the copy at the same place,
                    // pushing the original down. The value then goes into the copy at row, and the
                    // template row moves to row+1.
                    if(insert == 2)
                        CopyRange(row + ":" + row, 1, InsertMode.Down);
                    object oCell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, col });
                    // The whole array is assigned to the one cell's Value.
                    oCell.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, oCell, new object[] { value });
                    // insert 1 writes first, then inserts an empty cell at (row+1, col), shifting
                    // the rest of that column down.
                    if(insert == 1) {
                        oCell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row + 1, col });
                        oCell.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, oCell, new object[] { MsExcel.xlDown });
                    }
                } catch {
                }
            }

        }

        /// <summary>
        /// Like the overload above, with two additions. insert 3 duplicates column col to the right
        /// before writing, and setVal false skips the write while still doing the requested
        /// insertion.
        /// </summary>
        public override void SetCellValue(int row, int col, object[,] value, int insert, bool setVal) {
            if(Opened) {
                try {
                    if(col > 65535)
                        return;
                    if(insert == 2)
                        CopyRange(row + ":" + row, 1, InsertMode.Down);
                    if(insert == 3)
                        CopyRange(Number2CollumnName(col) + ":" + Number2CollumnName(col), 1, InsertMode.Right);
                    if(setVal) {
                        object oCell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, col });
                        oCell.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, oCell, new object[] { value });
                    }
                    if(insert == 1) {
                        object oCell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row + 1, col });
                        oCell.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, oCell, new object[] { MsExcel.xlDown });
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// The range is selected, then the application's Selection is deleted, so the worksheet
        /// must be the active one. The result is true on success and false on any COM error.
        /// </summary>
        public override bool RemoveRange(string range, DeleteMode mode) {
            try {
                var oTemp = oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { range });
                oTemp.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, oTemp, null);
                object oSelection = oExcel.GetType().InvokeMember("Selection", BindingFlags.GetProperty, null, oExcel, null);
                oSelection.GetType().InvokeMember("Delete", BindingFlags.InvokeMethod, null, oSelection, null);
                ClearSelection();
                return true;
            } catch(Exception) {
            }
            return false;
        }

        /// <summary>
        /// Each pass copies the range and inserts the copy at the same address, so the original
        /// shifts by its own size each time. With "6:6" and cnt 2, copies land in rows 6 and 7 and
        /// the original moves to 8. A cnt of 0 or less only clears the selection.
        /// </summary>
        public override void CopyRange(string range, int cnt, InsertMode mode) {
            int direction = MsExcel.xlDown;
            if(mode == InsertMode.Right) {
                direction = MsExcel.xlToRight;
            }

            try {
                for(int i = 0; i < cnt; i++) {
                    var oTemp = oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { range });

                    oTemp.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, oTemp, null);

                    object oSelection = oExcel.GetType().InvokeMember("Selection", BindingFlags.GetProperty, null, oExcel, null);

                    oSelection.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, oSelection, null);
                    oSelection.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, oSelection, new object[] { direction });
                }

                ClearSelection();
            } catch(Exception ex) {
                // Unlike the array overload below, this one reports errors to the user.
                Err.ShowError(CommonResource.errPrintShablon, ex.ToString());
            }
        }

        /// <summary>
        /// range holds top row, left column, bottom row and right column, in GetRange's order.
        /// </summary>
        public override void CopyRange(Int32[] range, int cnt, InsertMode mode) {
            int direction = MsExcel.xlDown;
            if(mode == InsertMode.Right) {
                direction = MsExcel.xlToRight;
            }

            try {
                for(int i = 0; i < cnt; i++) {
                    var oTemp = GetRange(range[0], range[1], range[2], range[3]);

                    oTemp.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, oTemp, null);

                    object oSelection = oExcel.GetType().InvokeMember("Selection", BindingFlags.GetProperty, null, oExcel, null);

                    oSelection.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, oSelection, null);
                    oSelection.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, oSelection, new object[] { direction });
                }

                ClearSelection();
            } catch {
            }
        }

        public override void BackupRange(string range) {
            try {
                var oTemp = oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { range });

                // The backup sheet is found by name or created hidden. Because CreateSheet
                // re-activates the current sheet when it hides the new one, oWorksheet still
                // points at the working sheet afterwards.
                var oSheet = CreateSheet(defaultBackupSheetName, true);

                if(oSheet != null) {
                    // The source is copied to the clipboard and pasted into the same address on
                    // the backup sheet, using PasteSpecial with all default options.
                    oTemp.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, oTemp, new object[] { Type.Missing });
                    oBackupRange = oSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oSheet, new object[] { range });
                    oBackupRange.GetType().InvokeMember("PasteSpecial", BindingFlags.InvokeMethod, null, oBackupRange, new object[] { Type.Missing, Type.Missing, Type.Missing, Type.Missing });
                }

                ClearSelection();
            } catch(Exception) {

            }
        }

        public override void RestoreRange(string range) {
            try {
                // The paste is anchored at range, which may differ from the address that was
                // backed up.
                oBackupRange.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, oBackupRange, new object[] { Type.Missing });
                var oTemp = oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { range });
                oTemp.GetType().InvokeMember("PasteSpecial", BindingFlags.InvokeMethod, null, oTemp, new object[] { Type.Missing, Type.Missing, Type.Missing, Type.Missing });

                ClearSelection();
            } catch(Exception) { }
        }

        /// <summary>
        /// The result is {row, column} of the first match, or null when there is no match or an
        /// error occurs. The loop body always returns on its first pass.
        /// </summary>
        public override Int32[] SearchCell(string searchString) {
            try {
                var lc = GetLastUsedCellXY();
                var selRange = GetRange(1, 1, lc[1], lc[0]);
                // Only the search text is passed to Find, so Excel's other Find options come from
                // its current settings.
                var search = selRange.GetType().InvokeMember("Find", BindingFlags.InvokeMethod, null, selRange, new object[] { searchString });
                while(search != null) {
                    int row = (int) search.GetType().InvokeMember("Row", BindingFlags.GetProperty, null, search, null);
                    int col = (int) search.GetType().InvokeMember("Column", BindingFlags.GetProperty, null, search, null);
                    return new int[2] { row, col };

                }
            } catch {
            }
            return null;
        }

        public override void ClearSelection() {
            try {
                // Cancelling copy mode and selecting A1 leaves no copied or selected block behind
                // after the operations above.
                oExcel.GetType().InvokeMember("CutCopyMode", BindingFlags.SetProperty, null, oExcel, new object[] { 0 });
                var oCell = oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { "A1" });
                oCell.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, oCell, null);
            } catch(Exception) {
            }
        }

        public override void SetRangeValue(int topleftrow, int topleftcol, int bottomrightrow, int bottomrightcol, object[,] vals) {
            try {
                // This local variable has the same name as the field and hides it, so the backup
                // range is left untouched.
                var oBackupRange = GetRange(topleftrow, topleftcol, bottomrightrow, bottomrightcol);
                oBackupRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, oBackupRange, new object[] { vals });
            } catch(Exception) { }
        }

        /// <summary>
        /// The range is built from two Cells corners. Arguments are row then column for each
        /// corner, and the method throws if oWorksheet is unset.
        /// </summary>
        private object GetRange(int topleftrow, int topleftcol, int bottomrightrow, int bottomrightrowcol) {
            var topleft = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { topleftrow, topleftcol });

            var bottomright = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { bottomrightrow, bottomrightrowcol });
            return oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { topleft, bottomright });
        }

        /// <summary>
        /// The result is ordered X then Y: index 0 is the column and index 1 the row. If the last
        /// cell is D20 the result is {4, 20}. It stays {1, 1} when the lookup fails.
        /// </summary>
        public override Int32[] GetLastUsedCellXY() {
            Int32[] ret = new Int32[2] { 1, 1 };
            try {
                object oCells = oWorksheet.GetType().InvokeMember("Cells", System.Reflection.BindingFlags.GetProperty, null, oWorksheet, null);
                object lastRow = oCells.GetType().InvokeMember("SpecialCells", BindingFlags.GetProperty, null, oCells, new object[] { xlCellTypeLastCell });
                ret[0] = Convert.ToInt32(lastRow.GetType().InvokeMember("Column", BindingFlags.GetProperty, null, lastRow, null));
                ret[1] = Convert.ToInt32(lastRow.GetType().InvokeMember("Row", BindingFlags.GetProperty, null, lastRow, null));
            } catch(Exception) {
            }
            return ret;
        }

        /// <summary>
        /// The parameters come in column-before-row order, unlike GetRange, and are swapped when
        /// passed on. The result is Excel's 1-based array, or null on any failure.
        /// </summary>
        public override object[,] GetRangeValues(int topleftcol, int topleftrow, int bottomrightcol, int bottomrightrow) {
            object[,] vals = null;
            try {
                var selRange = GetRange(topleftrow, topleftcol, bottomrightrow, bottomrightcol);
                vals = (object[,]) selRange.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, selRange, null);
            } catch {
            }
            return vals;
        }

        /// <summary>
        /// The column number is converted to a letter address, then the column is duplicated: the
        /// copy is inserted at colNum and the original shifts one column right.
        /// </summary>
        public override void CopyCol(Int32 colNum) {
            string cn = Number2CollumnName(colNum);
            CopyRange(cn + ":" + cn, 1, InsertMode.Right);
        }

        public override object CreateSheet(string name, bool hidden) {
            object sheet = null;
            try {
                try {
                    // Item throws when no sheet has this name. That error is swallowed so a new
                    // sheet can be added.
                    sheet = oWorksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, oWorksheets, new object[] { name });
                } catch {
                }
                // An existing sheet is returned as is, and its visibility and the active sheet are
                // left unchanged.
                if(sheet != null)
                    return sheet;
                // The new single worksheet goes before the current sheet, since oWorksheet is
                // passed as Before.
                sheet = oWorksheets.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oWorksheets, new object[] { oWorksheet, Type.Missing, 1, xlWorksheet });
                sheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, sheet, new object[] { name });
                // A hidden sheet leaves oWorksheet and the active sheet where they were. A visible
                // one becomes the working sheet for all later calls.
                if(hidden) {
                    sheet.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, sheet, new object[] { 2 });
                    oWorksheet.GetType().InvokeMember("Activate", BindingFlags.InvokeMethod, null, oWorksheet, null);
                } else
                    oWorksheet = sheet;
            } catch(Exception) {
            }
            return sheet;
        }

        public override void RemoveColumn(string findMarker) {
            try {
                var lc = GetLastUsedCellXY();
                var selRange = GetRange(1, 1, lc[1], lc[0]);
                var search = selRange.GetType().InvokeMember("Find", BindingFlags.InvokeMethod, null, selRange, new object[] { findMarker });

                // Each hit's whole column is deleted, and FindNext then continues through the rest
                // of the area. The loop ends when no match remains or a deletion fails.
                while(search != null) {
                    int col = (int) search.GetType().InvokeMember("Column", BindingFlags.GetProperty, null, search, null);
                    string cn = Number2CollumnName(col);
                    if(!RemoveRange(cn + ":" + cn, DeleteMode.Left))
                        break;
                    search = selRange.GetType().InvokeMember("FindNext", BindingFlags.InvokeMethod, null, selRange, new object[] { Type.Missing });

                }
            } catch {
            }
        }

        public override void RemoveRow(string findMarker) {
            try {
                var lc = GetLastUsedCellXY();
                var selRange = GetRange(1, 1, lc[1], lc[0]);
                var search = selRange.GetType().InvokeMember("Find", BindingFlags.InvokeMethod, null, selRange, new object[] { findMarker });

                // Each hit's whole row is deleted, but the result of RemoveRange is ignored here,
                // unlike in RemoveColumn.
                while(search != null) {
                    int row = (int) search.GetType().InvokeMember("Row", BindingFlags.GetProperty, null, search, null);
                    RemoveRange(row + ":" + row, DeleteMode.Up);
                    search = selRange.GetType().InvokeMember("FindNext", BindingFlags.InvokeMethod, null, selRange, new object[] { Type.Missing });

                }
            } catch {

            }
        }

        public override void SetCellNumberFormat(int row, int col, int decPlaces) {
            var cell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, col });
            // decPlaces 0 gives "0" and 2 gives "0.00". A negative count gives "0." because the
            // loop never runs.
            var strFormat = (decPlaces == 0 ? "0" : "0.");
            for(var i = 0; i < decPlaces; i++)
                strFormat += "0";

            cell.GetType().InvokeMember("NumberFormat", BindingFlags.SetProperty, null, cell, new object[] { strFormat });
        }

        public override void SetCellTextFormat(int row, int col) {
            var cell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, col });
            // The "@" format makes the cell keep its entries as text.
            cell.GetType().InvokeMember("NumberFormat", BindingFlags.SetProperty, null, cell, new object[] { "@" });
        }

        public override void ExecMacro(string makroName) {
            // Runs a macro by name through Application.Run. There is no Opened check or try, so
            // failures reach the caller.
            oExcel.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, oExcel, new object[] { makroName });
        }

        public override void SetCellColor(int row, int col, Color color) {
            var cell = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, col });
            var interior = cell.GetType().InvokeMember("Interior", BindingFlags.GetProperty, null, cell, null);
            // Sets the fill colour of the cell's interior. There is no try, so COM errors reach
            // the caller.
            cell.GetType().InvokeMember("Color", BindingFlags.SetProperty, null, interior, new object[] { color });
        }

        public override void SetRangeBorder(int row, int col, int borderType = 1) {
            // The range always starts at column 1 of the row, so row 4 with col 6 gives A4:F4.
            var tlc = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, 1 });
            var brc = oWorksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, oWorksheet, new object[] { row, col });
            var range = oWorksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, oWorksheet, new object[] { tlc, brc });
            var borderes = range.GetType().InvokeMember("Borders", BindingFlags.GetProperty, null, range, null);
            // One line style, 1 by default, is applied to the whole Borders collection of that
            // range.
            range.GetType().InvokeMember("LineStyle", BindingFlags.SetProperty, null, borderes, new object[] { borderType });
        }

    }
}
