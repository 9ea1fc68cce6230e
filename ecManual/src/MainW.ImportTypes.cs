/*
 * Holds data for imports: ImportVal carries one value with its search key, time range and
 * direction, and FiderInfo describes a feeder built either from arguments or from a database row.
 */
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.GZip;

namespace ARM
{
    public class ImportVal
    {
        public string FindValue { get; set; }
        public DateTime DtBegin { get; set; }
        public DateTime DtEnd { get; set; }
        public int Dr { get; set; }
        public double Val { get; set; }

        public ImportVal(string findValue, DateTime dtBegin, DateTime dtEnd, int dr, double val)
        {
            FindValue = findValue;
            DtBegin = dtBegin;
            DtEnd = dtEnd;
            Dr = dr;
            Val = val;
        }

        public override string ToString()
        {
            // The direction is turned into text and both dates are formatted with MainVar.cDT.
            return $"{FindValue} {MainVar.DirectionToStr(Dr)} ({DtBegin.ToString(MainVar.cDT)} - {DtEnd.ToString(MainVar.cDT)})";
        }
    }

    public class FiderInfo
    {
        public int FiderId { get; set; }
        public string FindValue { get; set; }
        public bool IsCalcData { get; set; }
        public int FillType { get; set; }
        public int FiderDr { get; set; }

        /// <summary>
        /// An omitted fillType becomes -1, and FiderDr is left at 0 here.
        /// </summary>
        public FiderInfo(int fiderId, string findValue, bool isCalcData, int fillType = -1)
        {
            FiderId = fiderId;
            FindValue = findValue;
            IsCalcData = isCalcData;
            FillType = fillType;
        }

        public FiderInfo(DataRow row)
        {
            // Convert.ToInt32 throws on DBNull, so idfiders and fill_type must be filled.
            FiderId = Convert.ToInt32(row["idfiders"]);
            FindValue = row["find_value"].ToString();

            // A DBNull or non-numeric idtypefider leaves v at 0; only -2 marks calculated data.
            int.TryParse(row["idtypefider"]?.ToString(), out var v);
            IsCalcData = v == -2;

            FillType = Convert.ToInt32(row["fill_type"]);
            // Direction falls back to 1 when the table lacks calcdatadr or the value is DBNull.
            if (!row.Table.Columns.Contains("calcdatadr") || row["calcdatadr"] is DBNull)
                FiderDr = 1;
            else
                FiderDr = Convert.ToInt32(row["calcdatadr"]);
        }
    }
}
