/*
 * Turns the cells of one HTML table into an Excel worksheet using EPPlus. Load parses the markup
 * into _doc and must succeed before Save is called. Save gathers the table's rows and cells and
 * converts each cell's text to the .NET type named in its ECDataType attribute. It then writes the
 * values row by row, either into a new sheet or into the first sheet of a template workbook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using HtmlAgilityPack;
using OfficeOpenXml;
using Common;
using ARM;

namespace Common
{
    public class HtmlTableToExcel
    {
        private readonly string TagTable = "table";
        private readonly string TagTr = "tr";
        private readonly string TagTd = "td";
        private readonly string AttrECDataType = "ECDataType";
        private readonly string AttrECDataFormat = "ECDataFormat";
        private readonly string SheetName = "Sheet1";
        private readonly string GeneralCellFormat = "General";
        /// <summary>
        /// These number formats are applied only when no template is used. DoubleCellFormat shows
        /// five decimals.
        /// </summary>
        private readonly string DateCellFormat = "mm-dd-yy";
        private readonly string IntegerCellFormat = "0";
        private readonly string DoubleCellFormat = "# ##0.00000";

        /// <summary>
        /// Set by Load and read by Save through GetTableElements; it is null until Load has run.
        /// </summary>
        private HtmlDocument _doc;

        /// <summary>
        /// Returns false instead of throwing when parsing fails.
        /// </summary>
        public bool Load(string htmlContent)
        {
            try
            {
                _doc = new HtmlDocument();
                _doc.LoadHtml(htmlContent);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the first table whose id matches, or simply the first table when tableId is empty,
        /// and maps each row to its cells. Descendants searches the whole subtree, so rows and
        /// cells of a nested table are picked up too. Returns null when no table matches.
        /// </summary>
        private Dictionary<HtmlNode, List<HtmlNode>> GetTableElements(string tableId)
        {
            Dictionary<HtmlNode, List<HtmlNode>> tableRows = new Dictionary<HtmlNode, List<HtmlNode>>();

            HtmlNode table = _doc.DocumentNode.Descendants(TagTable).
                Cast<HtmlNode>().FirstOrDefault(el => string.IsNullOrEmpty(tableId) || el.Id == tableId);

            if (table == null) return null;

            IEnumerable<HtmlNode> rows = table.Descendants(TagTr);
            if (rows == null) return null;

            foreach (var row in rows)
            {
                IEnumerable<HtmlNode> cols = row.Descendants(TagTd);
                if (cols != null)
                    tableRows.Add(row, cols.Cast<HtmlNode>().ToList());
            }

            return tableRows;
        }

        /// <summary>
        /// Integer types get "0", float, double and decimal get the five-decimal format, and
        /// DateTime gets a date format. Every other type gets null.
        /// </summary>
        private string GetCellFormat(Type type)
        {
            if (new[] { typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong) }.Contains(type))
                return IntegerCellFormat;
            else if (new[] { typeof(float), typeof(double), typeof(decimal) }.Contains(type))
                return DoubleCellFormat;
            else if (type == typeof(DateTime))
                return DateCellFormat;

            return null;
        }

        /// <summary>
        /// startRow and startCol are 1-based worksheet positions, and 0 is read as 1, so the
        /// defaults start at cell A1. Returns false when no table is found, when the template has
        /// no worksheet, or when saving fails.
        /// </summary>
        public bool Save(string savePath, string templatePath = null, string tableId = null, int startRow = 0, int startCol = 0)
        {
            Dictionary<HtmlNode, List<HtmlNode>> tableRows = GetTableElements(tableId);
            if (tableRows == null) return false;

            // A template is used only if the path is given and the file exists. Otherwise a new
            // workbook with a sheet named Sheet1 is built.
            bool templateExists = !string.IsNullOrEmpty(templatePath) && File.Exists(templatePath);

            if (startRow == 0) startRow = 1;
            if (startCol == 0) startCol = 1;
            using (var package = templateExists ? new ExcelPackage(new FileInfo(templatePath)) : new ExcelPackage())
            {
                ExcelWorksheet worksheet = templateExists ? 
                    package.Workbook.Worksheets.FirstOrDefault() : package.Workbook.Worksheets.Add(SheetName);
                if (worksheet == null) return false;

                foreach (var tableRow in tableRows)
                {
                    int startingCol = (startCol == 0 ? 1 : startCol);

                    foreach (var item in tableRow.Value)
                    {
                        string value = item.InnerText;
                        string dataFormat = item.Attributes[AttrECDataFormat] == null ? null : item.Attributes[AttrECDataFormat].Value;
                        string strType = item.Attributes[AttrECDataType] == null ? null : item.Attributes[AttrECDataType].Value;
                        // The type name is first tried with Type.GetType, ignoring case and
                        // without throwing. If that fails, it is matched by short name against
                        // every loaded assembly, in reverse of the order GetAssemblies returns,
                        // and the first match wins. For example, ECDataType="double" finds nothing
                        // through Type.GetType, then matches System.Double by its Name "Double".
                        Type type = string.IsNullOrEmpty(strType) ? null :
                            (Type.GetType(strType, false, true) ?? AppDomain.CurrentDomain.GetAssemblies().Reverse()
                            .SelectMany(a => a.GetLoadableTypes()).FirstOrDefault(a => a.Name.ToLower() == strType.ToLower()));
                        object val = value;

                        if (type != null)
                        {
                            DateTime dtVal;
                            // Dates are parsed only when an explicit ECDataFormat is given.
                            // Without one, or when parsing fails, the text goes on to
                            // Convert.ChangeType.
                            if (type == typeof(DateTime) && !string.IsNullOrEmpty(dataFormat) && DateTime.TryParseExact(value, dataFormat, null, System.Globalization.DateTimeStyles.None, out dtVal))
                                val = dtVal;
                            else
                            {
                                if (!string.IsNullOrEmpty(value))
                                {
                                    // ReplaceDecSeparator is applied to the text of float, double
                                    // and decimal cells before conversion.
                                    if(type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                                        value = value.ReplaceDecSeparator();
                                }

                                try
                                {
                                    // If conversion throws, val keeps the original cell text, and
                                    // the cell is written as a string.
                                    val = Convert.ChangeType(value, type);
                                }
                                catch { }
                            }
                        }
                        
                        // Formats are set only in a new workbook. An ECDataFormat of "General"
                        // overrides the type's format, and a null from GetCellFormat is assigned
                        // as it is.
                        if (!templateExists && type != null)
                            worksheet.Cells[startRow, startingCol].Style.Numberformat.Format = dataFormat == GeneralCellFormat ? GeneralCellFormat : GetCellFormat(type);
                        // With a template, an untyped empty cell is skipped, so the template's own
                        // content in that cell stays.
                        if(!templateExists || type != null || !string.IsNullOrEmpty(value))
                            worksheet.Cells[startRow, startingCol].Value = val;

                        startingCol++;
                    }
                    startRow++;
                }

                // A failing save returns false. The package is still disposed by the using block.
                try
                {
                    package.SaveAs(new FileInfo(savePath));
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
    }
}
