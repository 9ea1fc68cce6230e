/*
 * Compares maket data stored per archive (ms_archivedata rows keyed by data_code) with real values
 * read from d_gr30 and d_autoread, and writes both side by side into a result DataTable and, when
 * one is given, a DataGridView. CreateColumns has to run first, because every later step writes to
 * the column names it creates, such as colHalf_1..colHalf_50, colHour_1..colHour_25 and
 * colMet/colZ2..colZ4. GetDifferences and MaketDetailsToGrid each put a new DataSet into the
 * static ds field and load archive info and maket rows into it, then add fider names and real
 * data. CheckMaketInfo reads only what GetDifferences has loaded, so it may run only after those
 * queries. GetDifferences returns the archives whose maket and real values differ,
 * MaketDetailsToGrid lists every maket version under a grey real-data row, and GetDiffArcIds runs
 * the half-hour and hourly checks over all archives whose data date falls in a range.
 */
using ARM.Properties;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Common;

namespace ARM
{
    public class MaketDataAnalizer
    {
        #region Properties

        /// <summary>
        /// Background given to a maket cell in the details grid when its value differs from the
        /// real-data row above it.
        /// </summary>
        private static Color maketDiffColor = Color.Tomato;
        /// <summary>
        /// Background of the real-data rows that MaketDetailsToGrid adds for each fider, direction
        /// and data date, so they stand apart from the maket rows below them.
        /// </summary>
        private static Color realDataColor = Color.LightGray;
        /// <summary>
        /// Background of the empty separator row that CheckMaketInfo appends after each archive.
        /// GetDifferences finds the last such row by this colour and removes it.
        /// </summary>
        private static Color diffColor = Color.Khaki;
        /// <summary>
        /// Shared by the loading and comparing methods. GetDifferences and MaketDetailsToGrid
        /// replace it with a new DataSet and fill tblMaketsInfo and tblMaketsData, and later steps
        /// add tblFiders, tblHalf, tblHour, tblMet or tblReal. Because the field is static, two
        /// calls that run at the same time would replace the tables each other is still reading.
        /// </summary>
        private static DataSet ds;

        #endregion

        #region Functions

        /// <summary>
        /// Normalises a comma-separated id list before it goes into SQL IN lists. Parts that
        /// int.TryParse rejects are dropped, and the others are written back as plain integers. For
        /// example, "12,abc, 7" gives "12,7". Null or empty input is returned unchanged, and if no
        /// part parses the result is an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            int id;
            // The id variable is only the out target of TryParse. Each kept part is parsed again
            // by int.Parse, which accepts every part TryParse accepted.
            return string.Join(",", ids.Split(',').Where(s => int.TryParse(s, out id)).Select(s => int.Parse(s)));
        }

        /// <summary>
        /// Returns maketVal minus dataVal as a double, with null or DBNull counted as 0. Both
        /// values go through ToString and double.Parse, so boxed numbers and the strings held in
        /// the string-typed result columns are both accepted. Text that is not a number in the
        /// current culture throws FormatException. Example: "12" against DBNull gives 12, and "3"
        /// against "5" gives -2.
        /// </summary>
        private static double Compare(object maketVal, object dataVal)
        {
            if (maketVal == DBNull.Value || maketVal == null)
                maketVal = 0;

            if (dataVal == DBNull.Value || dataVal == null)
                dataVal = 0;

            return double.Parse(maketVal.ToString()) - double.Parse(dataVal.ToString());
        }

        /// <summary>
        /// Returns the summed absolute difference between template and database over every slot
        /// for interval types, so differences in separate slots cannot cancel out.
        /// </summary>
        private static double CheckRows(DataRow maketRow, DataRow dataRow, MaketDataType type)
        {
            double res = 0;
            switch (type)
            {
                case MaketDataType.HalfHours:
                // Iterates the half-hour slots colHalf_1..colHalf_50 that CreateColumns adds to
                // both rows; a missing column would throw. Example: slot 1 has maket 5 and real 3,
                // slot 2 has maket 1 and real 4. The result is 2 + 3 = 5, where a signed sum would
                // have given -1.
                for (int ind = 1; ind <= 50; ind++)
                {
                        var colName = string.Format("colHalf_{0}", ind);
                        var maketVal = maketRow[colName];
                        var dataVal = dataRow[colName];
                        res += Math.Abs(Compare(maketVal, dataVal));
                    }
                    break;
                case MaketDataType.Hours:
                // Iterates the 25 hourly slots colHour_1..colHour_25 in the same way, adding the
                // absolute difference of each.
                for (int ind = 1; ind <= 25; ind++)
                    {
                        var colName = string.Format("colHour_{0}", ind);
                        var maketVal = maketRow[colName];
                        var dataVal = dataRow[colName];
                        res += Math.Abs(Compare(maketVal, dataVal));
                    }
                    break;
                // For readings the result is a flag, not a sum. It returns 1 as soon as one of
                // colMet, colZ2, colZ3 or colZ4, checked in that order, has a maket value greater
                // than the real one, that is, a positive Compare. Equal or lower maket values fall
                // through, and res stays 0.
                case MaketDataType.Metrages:
                {
                    var maketVal = maketRow["colMet"];
                    var dataVal = dataRow["colMet"];
                    if (Compare(maketVal, dataVal) > 0)
                        return 1;

                    maketVal = maketRow["colZ2"];
                    dataVal = dataRow["colZ2"];
                    if (Compare(maketVal, dataVal) > 0)
                        return 1;

                    maketVal = maketRow["colZ3"];
                    dataVal = dataRow["colZ3"];
                    if (Compare(maketVal, dataVal) > 0)
                        return 1;

                    maketVal = maketRow["colZ4"];
                    dataVal = dataRow["colZ4"];
                    if (Compare(maketVal, dataVal) > 0)
                        return 1;
                    break;
                }
            }
            // Month, Period and any other type fall through the switch and return 0.
            return res;
        }

        /// <summary>
        /// Compares one archive with real data for its data day. For each fider and direction it
        /// appends a maket row and a real row to result and to the grid, if one is given. It
        /// returns false if any pair has a non-zero CheckRows value. It requires GetDifferences to
        /// have loaded tblMaketsInfo and tblMaketsData, and CreateColumns to have laid out both
        /// tables for this type.
        /// </summary>
        private static bool CheckMaketInfo(int id, MaketDataType type, bool onlyDiff, DataTable result, DataGridView grid)
        {
            var where = string.Empty;
            // The data_code ranges are: 0 is the total, 26..75 are half-hour slots, 1..25 are
            // hours, and 76..79 are the four readings. The text is appended to the "idarc_ref =
            // id" expression used by DataTable.Select.
            if (type == MaketDataType.HalfHours)
                where = " AND (data_code = 0 OR (data_code >= 26 AND data_code <= 75))";
            else if (type == MaketDataType.Hours)
                where = "AND data_code >= 0 AND data_code <= 25";
            else if (type == MaketDataType.Metrages)
                where = "AND data_code >= 76 AND data_code <= 79";

            var rows = ds.Tables["tblMaketsData"].Select(string.Format("idarc_ref = {0}{1}", id, where));
            // An archive with no rows for this type other than the total (code 0) counts as
            // matching. Nothing is added to result or grid, and no database queries run.
            if (rows.Count(r => Convert.ToInt32(r["data_code"]) != 0) == 0)
                return true;

            // The info row supplies the maket timestamp dt, the data date dtdata, taskname and
            // idmaket, which the grid shows on the maket row.
            var maketInfo = ds.Tables["tblMaketsInfo"].Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToInt32(r["idarc"]) == id);

            var maketDt = maketInfo["dt"].ToString();
            var dataDt = maketInfo["dtdata"].ToString();

            // Begin is the data date and end is the following day. The queries use dt >= begin AND
            // dt < end, so they cover exactly that one day.
            var beginDataDt = MainVar.StrToDateFormat(dataDt);
            var endDataDt = MainVar.DateToDateFormat(Convert.ToDateTime(dataDt).AddDays(1));

            var fiders = string.Empty;
            var fiderNames = new Dictionary<int, string>();

            var rowInd = 0;
            var diffRowInd = 0;

            var result_row = true;

            // Builds the IN list from the distinct fider ids of this archive's rows, for example
            // "7,9", with the trailing comma trimmed.
            rows.Select(f => f["fidersid"]).Distinct().ToList().ForEach(f =>
            {
                fiders += string.Format("{0},", f);
            });

            fiders = fiders.TrimEnd(',');

            // Fider names go into a dictionary and are shown on the real-data row. An id without a
            // name shows "-".
            MainVar.localDM.ExecQry(ds, "tblFiders", "SELECT idfiders, namefider FROM t_fiders WHERE idfiders in ({0})", fiders);
            ds.Tables["tblFiders"].Rows.Cast<DataRow>().ToList().ForEach(f =>
            {
                fiderNames.Add(Convert.ToInt32(f["idfiders"]), f["namefider"].ToString());
            });

            switch (type)
            {
                case MaketDataType.HalfHours:
                {
                    // Real half-hour values are summed per fider, direction and slot index over
                    // the data day. The largest rcode per group later picks the cell colour.
                    var query = @"
SELECT sum(real_val) as val, max(rcode) as rcode, idfiders, dr, ind
FROM d_gr30
WHERE idfiders in ({0}) AND dt >= {1} AND dt < {2}
GROUP BY idfiders, dr, ind";
                        MainVar.localDM.ExecQry(ds, "tblHalf", query, fiders, beginDataDt, endDataDt);
                        break;
                }
                case MaketDataType.Hours:
                {
                    // When ind is an integer, (ind + 1) / 2 folds half-hour slots into hours: 1
                    // and 2 give 1, 3 and 4 give 2, and 49 and 50 give 25. This matches
                    // colHour_1..colHour_25.
                    var query = @"
SELECT sum(real_val) as val, max(rcode) as rcode, idfiders, dr, (ind + 1) / 2 as ind
FROM d_gr30
WHERE idfiders in ({0}) AND dt >= {1} AND dt < {2}
GROUP BY idfiders, dr, (ind + 1) / 2";
                        MainVar.localDM.ExecQry(ds, "tblHour", query, fiders, beginDataDt, endDataDt);
                        break;
                }
                case MaketDataType.Metrages:
                {
                    var query = "SELECT idfiders, zn1, zn2, zn3, zn4, rcode, dr FROM d_autoread WHERE idfiders in ({0}) AND dt = {1}";
                        // Readings are looked up at dt equal to the day after the data date, with
                        // no time range.
                        MainVar.localDM.ExecQry(ds, "tblMet", query, fiders, MainVar.StrToDateFormat(Convert.ToDateTime(dataDt).AddDays(1).ToString(MainVar.cDT)));
                        break;
                }
            }

            // One row pair is built per distinct combination of fider, direction and row code,
            // sorted by fider then direction. A fider and direction with two different codes
            // therefore gets two pairs. The casts expect the columns to hold Int32 and string
            // values.
            rows.Select(r => new { Fider = (int)r["fidersid"], Dir = (int)r["dr"], Code = (string)r["row_code"] })
                .Distinct()
                .OrderBy(r => r.Fider).ThenBy(r => r.Dir)
                .ToList()
                .ForEach(row =>
                {
                    // These are all of this archive's rows for the fider and direction, whatever
                    // their row_code, so the slot lookups below search all of them.
                    var fider_rows = rows.Where(r => Convert.ToInt32(r["fidersid"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir).ToList();
                    var dif = 0d;

                    // Two result rows are added: the second-to-last holds maket values and the
                    // last holds real values. Later steps address them by Count - 2 and Count - 1,
                    // so no other row may be added to result while this pair is being filled.
                    result.Rows.Add();
                    result.Rows.Add();

                    if (grid != null)
                    {
                        // The grid pair is adjacent: the maket row at rowInd is followed directly
                        // by the real row at diffRowInd. The merge step after the loop depends on
                        // the real row sitting right below its maket row.
                        rowInd = grid.Rows.Add();
                        diffRowInd = grid.Rows.Add();
                    }

                    result.Rows[result.Rows.Count - 2]["colIdArc"] = id;
                    result.Rows[result.Rows.Count - 1]["colIdArc"] = id;
                    // The maket row's colDiff starts at 0 and is overwritten with the CheckRows
                    // value once all cells are filled.
                    result.Rows[result.Rows.Count - 2]["colDiff"] = 0;

                    if (grid != null)
                    {
                        grid["colIdArc", rowInd].Value = id;
                        grid["colIdArc", diffRowInd].Value = id;
                        grid["colTaskName", rowInd].Value = maketInfo["taskname"].ToString();
                        grid["colMaket", rowInd].Value = maketInfo["idmaket"];
                        grid["colDate", rowInd].Value = Convert.ToDateTime(maketInfo["dt"]).ToString(MainVar.cDTime);
                        grid["colDate", diffRowInd].Value = Convert.ToDateTime(maketInfo["dtdata"]).ToString(MainVar.cDT);
                        grid["colFider", rowInd].Value = row.Code;
                        // The cell Tags keep the numeric fider id and direction behind the
                        // displayed row code and direction text.
                        grid["colFider", rowInd].Tag = row.Fider;
                        grid["colFider", diffRowInd].Value = fiderNames.ContainsKey(row.Fider) ? fiderNames[row.Fider] : "-";
                        grid["colDir", rowInd].Value = MainVar.DirectionToStr(row.Dir);
                        grid["colDir", rowInd].Tag = row.Dir;
                        grid["colDir", diffRowInd].Value = MainVar.DirectionToStr(row.Dir);
                        grid["colDiff", diffRowInd].Value = 0;
                    }

                    // Only the interval types have a total column. The maket total is the
                    // data_code 0 row.
                    if (type == MaketDataType.HalfHours || type == MaketDataType.Hours)
                    {
                        var arcTarif = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == 0);
                            if (arcTarif != null)
                            {
                                result.Rows[result.Rows.Count - 2]["colPotr"] = arcTarif["data_val"];
                                if (grid != null)
                                {
                                    grid["colPotr", rowInd].Value = arcTarif["data_val"];
                                    grid["colPotr", rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(arcTarif["rcode"]));
                            }
                            }

                            // Compute returns DBNull when no real rows match the fider and
                            // direction. When both sums are DBNull, neither a value nor a colour
                            // is set on the real row.
                            var real_tarif = ds.Tables[type == MaketDataType.HalfHours ? "tblHalf" : "tblHour"].Compute("SUM(val)", string.Format("idfiders = {0} AND dr = {1}", row.Fider, row.Dir));
                        var real_rcode = ds.Tables[type == MaketDataType.HalfHours ? "tblHalf" : "tblHour"].Compute("MAX(rcode)", string.Format("idfiders = {0} AND dr = {1}", row.Fider, row.Dir));
                            if (real_tarif != DBNull.Value || real_rcode != DBNull.Value)
                            {
                                result.Rows[result.Rows.Count - 1]["colPotr"] = real_tarif;
                                if (grid != null)
                                {
                                    if (real_tarif != DBNull.Value)
                                        grid["colPotr", diffRowInd].Value = double.Parse(real_tarif.ToString());

                                    grid["colPotr", diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(real_rcode));
                            }
                            }
                        }

                    IEnumerable<DataRow> maket_rows;

                    switch (type)
                    {
                        case MaketDataType.HalfHours:
                        maket_rows = ds.Tables["tblHalf"].Rows.Cast<DataRow>().
                            Where(r => Convert.ToInt32(r["idfiders"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir);
                        for (int ind = 1; ind <= 50; ind++)
                            {
                                // The maket value for half-hour slot ind is stored under data_code
                                // ind + 25, so slot 1 is code 26 and slot 50 is code 75. This
                                // matches the 26..75 filter.
                                var maket_row = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == ind + 25);
                                if (maket_row != null)
                                {
                                    result.Rows[result.Rows.Count - 2][string.Format("colHalf_{0}", ind)] = maket_row["data_val"];
                                    if (grid != null)
                                    {
                                        grid[string.Format("colHalf_{0}", ind), rowInd].Value = maket_row["data_val"];
                                        grid[string.Format("colHalf_{0}", ind), rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(maket_row["rcode"]));
                                }
                            }

                                // The real value comes from the query row with the same ind. A
                                // slot missing from d_gr30 stays empty, and CheckRows counts it as
                                // 0.
                                var row_data = maket_rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind);
                                if (row_data != null)
                                {
                                    result.Rows[result.Rows.Count - 1][string.Format("colHalf_{0}", ind)] = row_data["val"];
                                    if (grid != null)
                                    {
                                        grid[string.Format("colHalf_{0}", ind), diffRowInd].Value = row_data["val"];
                                        grid[string.Format("colHalf_{0}", ind), diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(row_data["rcode"]));

                                    if (maket_row != null && row_data["val"] != DBNull.Value)
                                                dif += Convert.ToDouble(maket_row["data_val"]) - Convert.ToDouble(row_data["val"]);
                                    }
                                }
                            }
                            break;
                        case MaketDataType.Hours:
                        maket_rows = ds.Tables["tblHour"].Rows.Cast<DataRow>().
                            Where(r => Convert.ToInt32(r["idfiders"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir);
                        for (int ind = 1; ind <= 25; ind++)
                            {
                                // Hourly slot ind uses data_code ind directly, from 1 to 25.
                                var maket_row = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == ind);
                                if (maket_row != null)
                                {
                                    result.Rows[result.Rows.Count - 2][string.Format("colHour_{0}", ind)] = maket_row["data_val"];
                                    if (grid != null)
                                    {
                                        grid[string.Format("colHour_{0}", ind), rowInd].Value = maket_row["data_val"];
                                        grid[string.Format("colHour_{0}", ind), rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(maket_row["rcode"]));
                                }
                            }

                                var row_data = maket_rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind);
                                if (row_data != null)
                                {
                                    result.Rows[result.Rows.Count - 1][string.Format("colHour_{0}", ind)] = row_data["val"];
                                    if (grid != null)
                                    {
                                        grid[string.Format("colHour_{0}", ind), diffRowInd].Value = row_data["val"];
                                        grid[string.Format("colHour_{0}", ind), diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(row_data["rcode"]));

                                    if (maket_row != null && row_data["val"] != DBNull.Value)
                                                dif += Convert.ToDouble(maket_row["data_val"]) - Convert.ToDouble(row_data["val"]);
                                    }
                                }
                            }
                            break;
                        case MaketDataType.Metrages:
                        // Maket codes 76..79 are paired with zn1..zn4 of the first d_autoread row
                        // for this fider and direction. All four real cells take their colour from
                        // that one row's rcode.
                        var met_row = ds.Tables["tblMet"].Rows.Cast<DataRow>().
                            FirstOrDefault(r => Convert.ToInt32(r["idfiders"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir);

                            var maketMet = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == 76);
                            if (maketMet != null)
                            {
                                result.Rows[result.Rows.Count - 2]["colMet"] = maketMet["data_val"];
                                if (grid != null)
                                {
                                    grid["colMet", rowInd].Value = maketMet["data_val"];
                                    grid["colMet", rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(maketMet["rcode"]));
                            }
                            }

                            if (met_row != null)
                            {
                                result.Rows[result.Rows.Count - 1]["colMet"] = met_row["zn1"];
                                if (grid != null)
                                {
                                    grid["colMet", diffRowInd].Value = met_row["zn1"];
                                    grid["colMet", diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(met_row["rcode"]));
                            }
                            }

                            var maketZ2 = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == 77);
                            if (maketZ2 != null)
                            {
                                result.Rows[result.Rows.Count - 2]["colZ2"] = maketZ2["data_val"];
                                if (grid != null)
                                {
                                    grid["colZ2", rowInd].Value = maketZ2["data_val"];
                                    grid["colZ2", rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(maketZ2["rcode"]));
                            }
                            }

                            if (met_row != null)
                            {
                                result.Rows[result.Rows.Count - 1]["colZ2"] = met_row["zn2"];
                                if (grid != null)
                                {
                                    grid["colZ2", diffRowInd].Value = met_row["zn2"];
                                    grid["colZ2", diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(met_row["rcode"]));
                            }
                            }

                            var maketZ3 = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == 78);
                            if (maketZ3 != null)
                            {
                                result.Rows[result.Rows.Count - 2]["colZ3"] = maketZ3["data_val"];
                                if (grid != null)
                                {
                                    grid["colZ3", rowInd].Value = maketZ3["data_val"];
                                    grid["colZ3", rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(maketZ3["rcode"]));
                            }
                            }

                            if (met_row != null)
                            {
                                result.Rows[result.Rows.Count - 1]["colZ3"] = met_row["zn3"];
                                if (grid != null)
                                {
                                    grid["colZ3", diffRowInd].Value = met_row["zn3"];
                                    grid["colZ3", diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(met_row["rcode"]));
                            }
                            }

                            var maketZ4 = fider_rows.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == 79);
                            if (maketZ4 != null)
                            {
                                result.Rows[result.Rows.Count - 2]["colZ4"] = maketZ4["data_val"];
                                if (grid != null)
                                {
                                    grid["colZ4", rowInd].Value = maketZ4["data_val"];
                                    grid["colZ4", rowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(maketZ4["rcode"]));
                            }
                            }

                            if (met_row != null)
                            {
                                result.Rows[result.Rows.Count - 1]["colZ4"] = met_row["zn4"];
                                if (grid != null)
                                {
                                    grid["colZ4", diffRowInd].Value = met_row["zn4"];
                                    grid["colZ4", diffRowInd].Style.BackColor = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(met_row["rcode"]));
                            }
                            }

                            break;
                    }

                    if (dif != 0 && fider_rows.Count() > 0 && fider_rows.First()["dst_idarc_ref"] == DBNull.Value)
                        dif = 0;

                    // The difference is computed from the result rows, not the grid, so it also
                    // works when grid is null. Because the result columns are strings, Compare
                    // parses them. Example: slot 3 holds maket "4" and real "4.5", and all other
                    // slots are equal, so colDiff becomes 0.5 and result_row becomes false.
                    var diff = CheckRows(result.Rows[result.Rows.Count - 2], result.Rows[result.Rows.Count - 1], type);

                    result.Rows[result.Rows.Count - 2]["colDiff"] = diff;
                    if (grid != null)
                        grid["colDiff", rowInd].Value = diff;

                    // A zero difference tags the real grid row with 1, which marks the pair for
                    // merging after the loop.
                    if (diff == 0)
                    {
                        if (grid != null)
                            grid.Rows[diffRowInd].Tag = 1;
                    }
                    else
                        result_row = false;
                });

            // If every pair matched and only differences are wanted, every grid row whose hidden
            // colIdArc equals this archive's id is removed. Separator rows have an empty colIdArc
            // and stay.
            if (result_row && onlyDiff)
            {
                if (grid != null)
                    grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToInt32(r.Cells["colIdArc"].Value) == id).ToList().ForEach(r =>
                {
                    grid.Rows.Remove(r);
                });
            }
            else
            {
                // Otherwise each tagged real row is merged into the maket row just above it at
                // Index - 1, and then removed, so a matching pair shows as one row. Pairs that
                // differ keep both rows. Tagged rows from earlier archives were already removed,
                // so only this archive's rows are affected.
                if (grid != null)
                    grid.Rows.Cast<DataGridViewRow>().Where(r => r.Tag != null && (int)r.Tag == 1).ToList().ForEach(r =>
                {
                    // Joins the texts as "maket value / real value", the same order as the
                    // combined "maket date / data date" and "code / point" headers from
                    // CreateColumns.
                    grid["colDate", r.Index - 1].Value = string.Format("{0} / {1}", grid["colDate", r.Index - 1].Value, r.Cells["colDate"].Value);
                    grid["colFider", r.Index - 1].Value = string.Format("{0} / {1}", grid["colFider", r.Index - 1].Value, r.Cells["colFider"].Value);

                    grid.Rows.Remove(r);
                });

                // An empty row coloured diffColor separates this archive from the next.
                // GetDifferences removes the last one when the loop ends.
                if (grid != null)
                {
                    rowInd = grid.Rows.Add();
                    grid.Rows[rowInd].DefaultCellStyle.BackColor = diffColor;
                }
            }

            // This is true when every pair had a CheckRows value of 0. It is also true after the
            // early return for archives that have only totals.
            return result_row;
        }

        /// <summary>
        /// Создание таблицы для анализа
        /// </summary>
        /// <param name="type">Тип данных макета</param>
        /// <param name="an">Тип анализа</param>
        /// <param name="tbl">Результирующая таблица</param>
        /// <param name="grid">Таблица для отображения</param>
        public static void CreateColumns(MaketDataType type, AnalyisType an, ref DataTable tbl, DataGridView grid)
        {
            // The result table always gets these four columns. Columns.Add(name) creates string
            // columns, so every value stored in the result table is held as text.
            tbl.Columns.Add("colIdArc");
            tbl.Columns.Add("colFider");
            tbl.Columns.Add("colDir");
            tbl.Columns.Add("colDiff");

            int ind;

            // All existing rows and columns of the grid are discarded before the new layout is
            // built.
            if (grid != null)
            {
                grid.Rows.Clear();
                grid.Columns.Clear();

                // The hidden colIdArc column lets CheckMaketInfo find the rows belonging to one
                // archive.
                ind = grid.Columns.Add("colIdArc", string.Empty);
                grid.Columns[ind].Visible = false;

                // The Analysis layout used by GetDifferences adds task name and maket columns. The
                // Details layout used by MaketDetailsToGrid leaves them out.
                if (an == AnalyisType.Analysis)
                {
                    ind = grid.Columns.Add("colTaskName", CommonResource.lblName);
                    grid.Columns[ind].Width = 125;

                    ind = grid.Columns.Add("colMaket", CommonResource.cMaket);
                    grid.Columns[ind].Width = 100;
                }

                // Month and Period rows stand for a whole range, so they get no per-day date
                // column.
                if (type != MaketDataType.Month && type != MaketDataType.Period)
                {
                    if (an == AnalyisType.Analysis)
                    {
                        // In the Analysis layout, one column shows "maket date / data date" after
                        // CheckMaketInfo merges a matching pair.
                        ind = grid.Columns.Add("colDate", string.Format("{0} / {1}", CommonResource.colDateMaket, CommonResource.colDateData));
                        grid.Columns[ind].Width = 185;
                    }
                    else
                    {
                        // In the Details layout, MaketDetailsToGrid fills colDateData on real-data
                        // rows and colDateMaket on maket rows.
                        ind = grid.Columns.Add("colDateData", CommonResource.colDateData);
                        grid.Columns[ind].Width = 100;

                        ind = grid.Columns.Add("colDateMaket", CommonResource.colDateMaket);
                        grid.Columns[ind].Width = 125;
                    }
                }

                if (an == AnalyisType.Analysis)
                {
                    ind = grid.Columns.Add("colFider", string.Format("{0} / {1}", CommonResource.colCodeMaket, CommonResource.cPoint));
                    grid.Columns[ind].Width = 175;
                }
                else
                {
                    ind = grid.Columns.Add("colFider", CommonResource.cPoint);
                    grid.Columns[ind].Width = 175;
                }

                grid.Columns.Add("colDir", CommonResource.cDr);

                ind = grid.Columns.Add("colDiff", CommonResource.cDiff);
                grid.Columns[ind].Width = 100;
                // Shows up to five decimals, for example 0.123456 as 0.12346, and drops trailing
                // zeros.
                grid.Columns[ind].DefaultCellStyle.Format = "0.#####";
            }
                
            switch (type)
            {
                case MaketDataType.HalfHours:
                tbl.Columns.Add("colPotr");

                    if (grid != null)
                    {
                        ind = grid.Columns.Add("colPotr", CommonResource.colGeneral);
                        grid.Columns[ind].Width = 125;
                    }
                        

                        // Steps through today's 48 half-hour starts; only the time of day is used,
                        // for the header text.
                        for (var begin = DateTime.Now.Date; begin < DateTime.Now.Date.AddDays(1); begin = begin.AddMinutes(30))
                        {
                            // Example: 13:30 gives 13 * 2 + 30 / 30 + 1 = 28, so the column is
                            // colHalf_28 with the header "13:30-14:00".
                            var halfInd = begin.Hour * 2 + begin.Minute / 30 + 1;

                        tbl.Columns.Add(string.Format("colHalf_{0}", halfInd));

                        if (grid != null)
                        {
                            // The last slot gets a fixed header, because begin plus 30 minutes
                            // would print as 00:00.
                            ind = grid.Columns.Add(string.Format("colHalf_{0}", halfInd),
                                begin.Hour == 23 && begin.Minute == 30 ? "23:30 - 24:00" : string.Format("{0:HH:mm}-{1:HH:mm}", begin, begin.AddMinutes(30)));
                            grid.Columns[ind].Width = 80;
                        }
                    }

                    // Slots 49 and 50 are added after the loop, so the table has the full 50 slots
                    // that CheckMaketInfo and CheckRows iterate.
                    tbl.Columns.Add("colHalf_49");
                    tbl.Columns.Add("colHalf_50");

                    if (grid != null)
                    {
                        ind = grid.Columns.Add("colHalf_49", "24:00-24:30");
                        grid.Columns[ind].Width = 80;
                        ind = grid.Columns.Add("colHalf_50", "24:30-25:00");
                        grid.Columns[ind].Width = 80;
                    }

                    break;
                case MaketDataType.Hours:
                tbl.Columns.Add("colPotr");
                    if (grid != null)
                    {
                        ind = grid.Columns.Add("colPotr", CommonResource.colGeneral);
                        grid.Columns[ind].Width = 125;
                    }

                        for (var begin = DateTime.Now.Date; begin < DateTime.Now.Date.AddDays(1); begin = begin.AddMinutes(60))
                        {
                            // Each hour h becomes colHour_(h + 1). The 23:00 slot gets a fixed
                            // "24:00" end label for the same reason as the half-hour case.
                            var halfInd = begin.Hour + 1;

                        tbl.Columns.Add(string.Format("colHour_{0}", halfInd));

                        if (grid != null)
                        {
                            ind = grid.Columns.Add(string.Format("colHour_{0}", halfInd),
                                begin.Hour == 23 ? "23:00 - 24:00" : string.Format("{0:HH:mm}-{1:HH:mm}", begin, begin.AddMinutes(60)));
                            grid.Columns[ind].Width = 80;
                        }
                    }

                    // Slot 25 is added separately, so the table has the 25 slots the hourly
                    // comparison iterates.
                    tbl.Columns.Add("colHour_25");

                    if (grid != null)
                    {
                        ind = grid.Columns.Add("colHour_25", "24:00-25:00");
                        grid.Columns[ind].Width = 80;
                    }
                    
                    break;
                case MaketDataType.Metrages:

                // The readings layout has four value columns. Their grid headers come from
                // TarifName.GetTarifName for 1 to 4.
                tbl.Columns.Add("colMet");
                tbl.Columns.Add("colZ2");
                tbl.Columns.Add("colZ3");
                tbl.Columns.Add("colZ4");

                if (grid != null)
                {
                    grid.Columns.Add("colMet", TarifName.GetTarifName(1));
                    grid.Columns.Add("colZ2", TarifName.GetTarifName(2));
                    grid.Columns.Add("colZ3", TarifName.GetTarifName(3));
                    grid.Columns.Add("colZ4", TarifName.GetTarifName(4));
                }
                
                break;
                // Month and Period share a single total column, colPotr, which holds the sum for
                // the whole range.
                case MaketDataType.Month:
                case MaketDataType.Period:
                tbl.Columns.Add("colPotr");

                if (grid != null)
                    grid.Columns.Add("colPotr", CommonResource.tabConsumption);

                break;
            }
        }

        /// <summary>
        /// Сравнение данных макетов с данными на сервере
        /// </summary>
        /// <param name="arcIds">Id архивов</param>
        /// <returns>Список id архивов с расхождениями</returns>
        public static List<int> GetDifferences(string arcIds, MaketDataType type, bool onlyDiff, DataGridView grid)
        {
            // The id list is cleaned before being formatted into the IN clauses of both queries.
            arcIds = ToIdList(arcIds);

            // A fresh DataSet replaces whatever an earlier call left in the shared field.
            ds = new DataSet();
            var mismatch = new List<int>();

            var result = new DataTable();
            // This result table exists only within this call. CheckMaketInfo appends row pairs to
            // it so CheckRows can compare them without a grid.
            CreateColumns(type, AnalyisType.Analysis, ref result, grid);

            // Returns null, not an empty list, when either query fails.
            if (!MainVar.localDM.ExecQry(ds, "tblMaketsInfo", "SELECT idarc, taskname, idmaket, dt, dtdata FROM ms_v_arc WHERE idarc in ({0})", arcIds))
                return null;

            // The LEFT JOIN adds dst_idarc_ref from ms_compensation, matched on source archive,
            // fider and direction. It is null where no compensation row matches.
            if (!MainVar.localDM.ExecQry(ds, "tblMaketsData", @"
SELECT a.*, c.dst_idarc_ref FROM ms_archivedata a
LEFT JOIN (SELECT src_idarc_ref, fidersid, directionid, dst_idarc_ref FROM ms_compensation) c ON (c.src_idarc_ref = a.idarc_ref AND c.fidersid = a.fidersid AND c.directionid = a.dr)
WHERE idarc_ref in ({0})", arcIds))
                return null;

            // Archives are checked one after another in list order, all adding rows to the same
            // result and grid. Each archive for which CheckMaketInfo returns false is recorded as
            // a mismatch.
            foreach (var arcId in arcIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!CheckMaketInfo(Convert.ToInt32(arcId), type, onlyDiff, result, grid))
                    mismatch.Add(Convert.ToInt32(arcId));
            }

            // Removes the separator appended after the last archive, recognised by its diffColor
            // background.
            if (grid != null && grid.Rows.Count > 0 && grid.Rows[grid.Rows.Count - 1].DefaultCellStyle.BackColor == diffColor)
                grid.Rows.RemoveAt(grid.Rows.Count - 1);

                // The list is empty when every archive matched or had nothing to compare.
                return mismatch;
        }

        /// <summary>
        /// Shows real data and every maket version for the given archives, one grey real row
        /// followed by maket rows for each fider, direction and data date. The grid is used without
        /// null checks here, so a grid is required. dtStart and dtEnd are used only for the Period
        /// type, as a range that includes dtStart and excludes dtEnd.
        /// </summary>
        public static void MaketDetailsToGrid(string arcIds, MaketDataType type, DataGridView grid, bool onlyDiffs, DateTime dtStart, DateTime dtEnd)
        {
            // The id list is normalised the same way as in GetDifferences before being placed into
            // the queries.
            arcIds = ToIdList(arcIds);

            // Replaces the shared DataSet, so any tables from an earlier analysis call are gone.
            ds = new DataSet();

            var result = new DataTable();
            CreateColumns(type, AnalyisType.Details, ref result, grid);

            // The task settings join yields useloss as bit 32 of combine_bitmap, written with
            // BitAND on Oracle and with & otherwise. It also yields the rounding type and the
            // number of decimal places.
            if (!MainVar.localDM.ExecQry(ds, "tblMaketsInfo",
                @"
SELECT a.idarc, a.taskname, a.idmaket, a.dt, a.dtdata, t.useloss, t.roundtype, t.roundplace
FROM ms_v_arc a
LEFT JOIN (SELECT idtask, {0} as useloss, roundtype, roundplace FROM ms_tasks) t ON a.idtask = t.idtask
WHERE idarc in ({1})", MainVar.cDB_TYPE == "ORA" ? string.Format("BitAND(combine_bitmap, {0})", 32) : string.Format("combine_bitmap & {0}", 32), arcIds))
                return;

            // The join with ms_archive attaches the maket timestamp, data date and manual flag to
            // every data row. The later grouping by date and version relies on these.
            if (!MainVar.localDM.ExecQry(ds, "tblMaketsData",
                @"
SELECT a.*, m.dt, m.dtdata, m.ismanual
FROM ms_archivedata a
LEFT JOIN (SELECT idarc, dt, dtdata, ismanual FROM ms_archive) m ON (m.idarc = a.idarc_ref)
WHERE idarc_ref in ({0})", arcIds))
                return;

            // Period leaves the filter empty, and DataTable.Select("") returns every row, whatever
            // its data_code.
            var where = string.Empty;
            if (type == MaketDataType.HalfHours)
                where = "data_code = 0 OR (data_code >= 26 AND data_code <= 75)";
            else if (type == MaketDataType.Hours)
                where = "data_code >= 0 AND data_code <= 25";
            else if (type == MaketDataType.Metrages)
                where = "data_code >= 76 AND data_code <= 79";
            else if (type == MaketDataType.Month)
                where = "data_code = 0";

            var rows = ds.Tables["tblMaketsData"].Select(where);

            // Stops when nothing matches the filter. For day types it also stops when only total
            // (code 0) rows exist, since there are no slots or readings to show.
            if (rows.Count() == 0 || (type != MaketDataType.Month && type != MaketDataType.Period && rows.All(r => Convert.ToInt32(r["data_code"]) == 0)))
                return;

            var fiders = string.Empty;
            var fiderNames = new Dictionary<int, string>();

            var rowInd = 0;

            var useloss = ds.Tables["tblMaketsInfo"];
            // Only the first info row is consulted, so the settings of that archive's task decide
            // how all archives' real values are read.
            var needUseloss = useloss.Rows.Count > 0 && Convert.ToInt32(useloss.Rows[0]["useloss"]) > 0;
            var roundType = (ERoundType)(useloss.Rows.Count > 0 ? Convert.ToInt32(useloss.Rows[0]["roundtype"]) : 0);
            // Without an info row, the rounding type defaults to 0 and the decimal places to the
            // configured maximum precision.
            var roundPlace = useloss.Rows.Count > 0 ? Convert.ToInt32(useloss.Rows[0]["roundplace"]) : Config.Instance.MaxDecimalPrecision;
            // Selects the real-value column to sum: real_val when the bit-32 flag is set,
            // real_val2 otherwise.
            var realValField = needUseloss ? "real_val" : "real_val2";

            // The IN list covers the fiders of all selected archives at once.
            rows.Select(f => f["fidersid"]).Distinct().ToList().ForEach(f =>
            {
                fiders += string.Format("{0},", f);
            });

            fiders = fiders.TrimEnd(',');

            MainVar.localDM.ExecQry(ds, "tblFiders", "SELECT idfiders, namefider FROM t_fiders WHERE idfiders in ({0})", fiders);
            ds.Tables["tblFiders"].Rows.Cast<DataRow>().ToList().ForEach(f =>
            {
                fiderNames.Add(Convert.ToInt32(f["idfiders"]), f["namefider"].ToString());
            });

            // Month and Period use a single date taken from the first row. The other types get
            // each distinct data date once, in ascending order, and each date is queried and shown
            // separately.
            var dts = type == MaketDataType.Month || type == MaketDataType.Period ? new DateTime[] { Convert.ToDateTime(rows.First()["dtdata"]) } :
                rows.Select(r => Convert.ToDateTime(r["dtdata"])).Distinct().OrderBy(r => r).ToArray();

            for (int i = 0; i < dts.Length; i++)
            {
                var dtData = dts[i];

                var data = dtData.ToString(MainVar.cDT);

                // Begin is the data date and end the next day, used with dt >= begin AND dt < end.
                // Month and Period overwrite both below.
                var beginDataDt = MainVar.StrToDateFormat(data);
                var endDataDt = MainVar.DateToDateFormat(dtData.AddDays(1));
                var query = string.Empty;

                switch (type)
                {
                    case MaketDataType.HalfHours:
                    {
                            // The rounding call text from StartRounding and FinishRounding wraps
                            // the summed column. The grouping matches the half-hour query in
                            // CheckMaketInfo, summing per fider, direction and slot.
                            query = @"
SELECT {0}(sum({1}), {2}) as val, max(rcode) as rcode, idfiders, dr, ind
FROM d_gr30
WHERE idfiders in ({3}) AND dt >= {4} AND dt < {5}
GROUP BY idfiders, dr, ind";
                            MainVar.localDM.ExecQry(ds, "tblReal", query,
                                global::Common.dbManager.StartRounding(roundType), realValField, global::Common.dbManager.FinishRounding(roundType, roundPlace),
                                fiders, beginDataDt, endDataDt);
                            break;
                    }
                    case MaketDataType.Hours:
                    {
                            // As in CheckMaketInfo, when ind is an integer, (ind + 1) / 2 folds
                            // slot pairs into the 25 hourly indices.
                            query = @"
SELECT {0}(sum({1}), {2}) as val, max(rcode) as rcode, idfiders, dr, (ind + 1) / 2 as ind
FROM d_gr30
WHERE idfiders in ({3}) AND dt >= {4} AND dt < {5}
GROUP BY idfiders, dr, (ind + 1) / 2";
                            MainVar.localDM.ExecQry(ds, "tblReal", query,
                                global::Common.dbManager.StartRounding(roundType), realValField, global::Common.dbManager.FinishRounding(roundType, roundPlace),
                                fiders, beginDataDt, endDataDt);
                            break;
                    }
                    case MaketDataType.Metrages:
                    {
                            query = "SELECT idfiders, zn1, zn2, zn3, zn4, rcode, dr FROM d_autoread WHERE idfiders in ({0}) AND dt = {1}";
                            // Readings are read at the day after the data date, the same moment
                            // CheckMaketInfo uses.
                            MainVar.localDM.ExecQry(ds, "tblReal", query, fiders, endDataDt);
                            break;
                    }
                    case MaketDataType.Month:
                    {
                            // For Month the range runs from the first day of the data date's month
                            // up to, but not including, the first day of the next month.
                            beginDataDt = MainVar.StrToDateFormat(new DateTime(dtData.Year, dtData.Month, 1).ToString(MainVar.cDT));
                            endDataDt = MainVar.DateToDateFormat(new DateTime(dtData.Year, dtData.Month, 1).AddMonths(1));
                            query = @"
SELECT {0}(sum({1}), {2}) as val, max(rcode) as rcode, idfiders, dr, 1
FROM d_gr30
WHERE idfiders in ({3}) AND dt >= {4} AND dt < {5}
GROUP BY idfiders, dr";
                            MainVar.localDM.ExecQry(ds, "tblReal", query,
                                global::Common.dbManager.StartRounding(roundType), realValField, global::Common.dbManager.FinishRounding(roundType, roundPlace),
                                fiders, beginDataDt, endDataDt);
                            break;
                    }
                    case MaketDataType.Period:
                    {
                            // For Period the caller's dtStart and dtEnd replace the data day.
                            beginDataDt = MainVar.DateToDateFormat(dtStart);
                            endDataDt = MainVar.DateToDateFormat(dtEnd);
                            query = @"
SELECT {0}(sum({1}), {2}) as val, max(rcode) as rcode, idfiders, dr, 1
FROM d_gr30
WHERE idfiders in ({3}) AND dt >= {4} AND dt < {5}
GROUP BY idfiders, dr";
                            MainVar.localDM.ExecQry(ds, "tblReal", query,
                                global::Common.dbManager.StartRounding(roundType), realValField, global::Common.dbManager.FinishRounding(roundType, roundPlace),
                                fiders, beginDataDt, endDataDt);
                            break;
                    }
                }

                // For day types only rows with the current data date are used, ordered by maket
                // timestamp. For Month and Period all rows are used.
                var arcRows = type == MaketDataType.Month || type == MaketDataType.Period
                        ? rows.ToArray() : rows.Where(r => Convert.ToDateTime(r["dtdata"]) == dtData).OrderBy(r => Convert.ToDateTime(r["dt"])).ToArray();

                // Pairs come from all rows, not only those of the current date. Every fider and
                // direction therefore gets a real-data row for each date, even one with no maket
                // for that date.
                rows.Select(r => new { Fider = (int)r["fidersid"], Dir = (int)r["dr"], Code = (string)r["row_code"] })
                    .Distinct()
                    .OrderBy(r => r.Fider).ThenBy(r => r.Dir)
                    .ToList()
                    .ForEach(row =>
                    {
                        // This fider's maket rows for the current date, across all maket versions.
                        var fider_rows = arcRows.Where(r => Convert.ToInt32(r["fidersid"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir).ToArray();

                        // The real-data row comes first. The maket rows that follow are compared
                        // against it by reading its cells back from the grid.
                        var dataRowInd = grid.Rows.Add();

                        grid.Rows[dataRowInd].DefaultCellStyle.BackColor = realDataColor;

                        if (type != MaketDataType.Month && type != MaketDataType.Period)
                            grid["colDateData", dataRowInd].Value = data;

                        grid["colFider", dataRowInd].Value = fiderNames.ContainsKey(row.Fider) ? fiderNames[row.Fider] : "-";
                        grid["colDir", dataRowInd].Value = MainVar.DirectionToStr(row.Dir);
                        // colDiff of the real row is blank; differences are shown on maket rows
                        // only.
                        grid["colDiff", dataRowInd].Value = string.Empty;

                        double diff = 0;

                        if (type != MaketDataType.Metrages)
                        {
                            // Compute returns DBNull when the fider and direction have no real
                            // rows; then the total cell stays empty.
                            var sum = ds.Tables["tblReal"].Compute("SUM(val)", string.Format("idfiders = {0} AND dr = {1}", row.Fider, row.Dir));

                            if (sum != DBNull.Value)
                                grid["colPotr", dataRowInd].Value = double.Parse(sum.ToString());
                        }

                        switch (type)
                        {
                            case MaketDataType.HalfHours:
                            {
                                var rows_half = ds.Tables["tblReal"].Rows.Cast<DataRow>().
                                    Where(r => Convert.ToInt32(r["idfiders"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir);
                                for (int ind = 1; ind <= 50; ind++)
                                {
                                    var row_data = rows_half.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind);
                                    if (row_data != null)
                                    {
                                        grid[string.Format("colHalf_{0}", ind), dataRowInd].Value = row_data["val"];
                                    }
                                }
                                break;
                            }
                            case MaketDataType.Hours:
                            {
                                var rows_half = ds.Tables["tblReal"].Rows.Cast<DataRow>().
                                    Where(r => Convert.ToInt32(r["idfiders"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir);
                                for (int ind = 1; ind <= 25; ind++)
                                {
                                    var row_data = rows_half.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind);
                                    if (row_data != null)
                                    {
                                        grid[string.Format("colHour_{0}", ind), dataRowInd].Value = row_data["val"];
                                    }
                                }
                                break;
                            }
                            case MaketDataType.Metrages:
                            {
                                var met_row = ds.Tables["tblReal"].Rows.Cast<DataRow>().
                                    FirstOrDefault(r => Convert.ToInt32(r["idfiders"]) == row.Fider && Convert.ToInt32(r["dr"]) == row.Dir);

                                    if (met_row != null)
                                    {
                                        grid["colMet", dataRowInd].Value = met_row["zn1"];

                                        grid["colZ2", dataRowInd].Value = met_row["zn2"];

                                        grid["colZ3", dataRowInd].Value = met_row["zn3"];

                                        grid["colZ4", dataRowInd].Value = met_row["zn4"];
                                    }
                                    break;
                            }
                            case MaketDataType.Month:
                            {
                                break;
                            }
                            case MaketDataType.Period:
                            {
                                break;
                            }
                        }

                        if (type != MaketDataType.Month && type != MaketDataType.Period)
                        {
                            // Adds one grid row per distinct maket timestamp, in time order, so
                            // each version of the maket appears separately under the real row.
                            foreach (var arcDt in fider_rows.Select(r => Convert.ToDateTime(r["dt"])).Distinct().OrderBy(r => r))
                                {
                                    var rows_maket = fider_rows.Where(r => Convert.ToDateTime(r["dt"]) == arcDt).ToList();

                                    rowInd = grid.Rows.Add();

                                    // difRow is a signed sum over the cells of one maket row. A
                                    // slot 2 above the real value and another 2 below give 0, and
                                    // the row is then tagged as matching.
                                    double difRow = 0, difRowVal = 0;

                                grid["colDateMaket", rowInd].Value = arcDt.ToString(MainVar.cDTime);
                                grid["colFider", rowInd].Value = row.Code;
                                grid["colDir", rowInd].Value = MainVar.DirectionToStr(row.Dir);

                                // The total cell counts toward difRow, and it is coloured when it
                                // differs.
                                if (type == MaketDataType.HalfHours || type == MaketDataType.Hours)
                                    {
                                        var r = rows_maket.FirstOrDefault(f => Convert.ToInt32(f["data_code"]) == 0);
                                        if (r != null)
                                        {
                                            grid["colPotr", rowInd].Value = r["data_val"];
                                            // Maket minus real. An empty real cell reads as 0, so
                                            // a maket value of 5 against a missing real value
                                            // gives 5.
                                            difRow += Compare(grid["colPotr", rowInd].Value, grid["colPotr", dataRowInd].Value);
                                            if (difRow != 0)
                                                grid["colPotr", rowInd].Style.BackColor = maketDiffColor;
                                        }
                                    }

                                    switch (type)
                                    {
                                        case MaketDataType.HalfHours:
                                        {
                                            for (int ind = 1; ind <= 50; ind++)
                                            {
                                                var row_maket = rows_maket.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == ind + 25);
                                                if (row_maket != null)
                                                {
                                                    grid[string.Format("colHalf_{0}", ind), rowInd].Value = row_maket["data_val"];

                                                    // Each differing slot cell is coloured. Its signed
                                                    // difference is added to the row's sum.
                                                    difRowVal = Compare(grid[string.Format("colHalf_{0}", ind), rowInd].Value, grid[string.Format("colHalf_{0}", ind), dataRowInd].Value);
                                                    difRow += difRowVal;

                                                    if (difRowVal != 0)
                                                        grid[string.Format("colHalf_{0}", ind), rowInd].Style.BackColor = maketDiffColor;
                                                }
                                            }
                                            break;
                                        }
                                        case MaketDataType.Hours:
                                        {
                                            for (int ind = 1; ind <= 25; ind++)
                                            {
                                                var row_maket = rows_maket.FirstOrDefault(r => Convert.ToInt32(r["data_code"]) == ind);
                                                if (row_maket != null)
                                                {
                                                    grid[string.Format("colHour_{0}", ind), rowInd].Value = row_maket["data_val"];

                                                    difRowVal = Compare(grid[string.Format("colHour_{0}", ind), rowInd].Value, grid[string.Format("colHour_{0}", ind), dataRowInd].Value);
                                                    difRow += difRowVal;

                                                    if (difRowVal != 0)
                                                        grid[string.Format("colHour_{0}", ind), rowInd].Style.BackColor = maketDiffColor;
                                                }
                                            }
                                            break;
                                        }
                                        // Readings are compared per cell, and a differing cell is
                                        // coloured with maketDiffColor.
                                        case MaketDataType.Metrages:
                                        {
                                            var row_maket = rows_maket.FirstOrDefault(f => Convert.ToInt32(f["data_code"]) == 76);
                                            if (row_maket != null)
                                            {
                                                grid["colMet", rowInd].Value = row_maket["data_val"];
                                                if (Compare(grid["colMet", rowInd].Value, grid["colMet", dataRowInd].Value) != 0)
                                                    grid["colMet", rowInd].Style.BackColor = maketDiffColor;
                                            }

                                            row_maket = rows_maket.FirstOrDefault(f => Convert.ToInt32(f["data_code"]) == 77);
                                            if (row_maket != null)
                                            {
                                                grid["colZ2", rowInd].Value = row_maket["data_val"];
                                                if (Compare(grid["colZ2", rowInd].Value, grid["colZ2", dataRowInd].Value) != 0)
                                                    grid["colZ2", rowInd].Style.BackColor = maketDiffColor;
                                            }

                                            row_maket = rows_maket.FirstOrDefault(f => Convert.ToInt32(f["data_code"]) == 78);
                                            if (row_maket != null)
                                            {
                                                grid["colZ3", rowInd].Value = row_maket["data_val"];
                                                if (Compare(grid["colZ3", rowInd].Value, grid["colZ3", dataRowInd].Value) != 0)
                                                    grid["colZ3", rowInd].Style.BackColor = maketDiffColor;
                                            }

                                            row_maket = rows_maket.FirstOrDefault(f => Convert.ToInt32(f["data_code"]) == 79);
                                            if (row_maket != null)
                                            {
                                                grid["colZ4", rowInd].Value = row_maket["data_val"];
                                                if (Compare(grid["colZ4", rowInd].Value, grid["colZ4", dataRowInd].Value) != 0)
                                                    grid["colZ4", rowInd].Style.BackColor = maketDiffColor;
                                            }
                                            break;
                                        }
                                    }

                                    // A zero sum tags the maket row with 1, so onlyDiffs can
                                    // remove it. Otherwise the sum is shown in colDiff.
                                    if (difRow == 0)
                                        grid.Rows[rowInd].Tag = 1;
                                    else
                                        grid["colDiff", rowInd].Value = difRow;

                                        // diff collects the row sums of all versions. Only when
                                        // the total is 0 is the real-data row tagged below.
                                        diff += difRow;
                                    }
                                }
                                else
                                {
                                // Month and Period get one maket row holding the sum over the
                                // range, instead of one row per version.
                                rowInd = grid.Rows.Add();
                                double monthsVal = 0;

                                grid["colFider", rowInd].Value = row.Code;
                                grid["colDir", rowInd].Value = MainVar.DirectionToStr(row.Dir);

                                // Walks the range one day at a time: dtStart to dtEnd for Period,
                                // or the whole month of the data date for Month.
                                for (DateTime dt = type == MaketDataType.Period ? dtStart : new DateTime(dtData.Year, dtData.Month, 1); dt < (type == MaketDataType.Period ? dtEnd : new DateTime(dtData.Year, dtData.Month, 1).AddMonths(1)); dt = dt.AddDays(1))
                                    {
                                        var rows_maket = fider_rows.Where(r => Convert.ToDateTime(r["dtdata"]) == dt).ToList();
                                        if (rows_maket.Count > 0)
                                        {
                                            // For each day one value is taken. If any automatic
                                            // version (ismanual 0) exists, only automatic versions
                                            // are considered, and the one with the latest
                                            // timestamp wins. For example, if a day has an
                                            // automatic version and a later manual one, the
                                            // automatic one is used.
                                            var isAuto = rows_maket.Any(m => Convert.ToInt32(m["ismanual"]) == 0);
                                            monthsVal += Convert.ToDouble(rows_maket.Where(m => isAuto ? Convert.ToInt32(m["ismanual"]) == 0 : true).OrderByDescending(m => Convert.ToDateTime(m["dt"])).First()["data_val"]);
                                        }
                                }

                                grid["colPotr", rowInd].Value = monthsVal;
                                // Here the order is real minus maket. A real total of 120 against
                                // a maket sum of 100 shows 20.
                                grid["colDiff", rowInd].Value = Compare(grid["colPotr", dataRowInd].Value, grid["colPotr", rowInd].Value);
                            }

                            // The real-data row is tagged when its maket rows summed to zero. For
                            // Month and Period, diff is never added to, so the real row is always
                            // tagged.
                            if (diff == 0)
                                grid.Rows[dataRowInd].Tag = 1;
                        });
            }

            // With onlyDiffs, every tagged row is removed: maket rows whose sum was zero and real
            // rows whose versions summed to zero.
            if (onlyDiffs)
                grid.Rows.Cast<DataGridViewRow>().Where(r => r.Tag != null && Convert.ToInt32(r.Tag) == 1).ToList().ForEach(r =>
                {
                    grid.Rows.Remove(r);
                });
        }

        /// <summary>
        /// Returns the archives, with data dates from beginDt up to but not including endDt, whose
        /// half-hour or hourly maket values differ from real data. The check runs without a grid.
        /// </summary>
        public static List<int> GetDiffArcIds(DateTime beginDt, DateTime endDt)
        {
            var diffArcQuery = "SELECT idarc FROM ms_archive WHERE dtdata >= {0} AND dtdata < {1}";

            // The ids arrive as one comma-separated string, which GetDifferences then normalises.
            var arcIds = MainVar.localDM.GetStrObjectList(diffArcQuery, MainVar.DateToDateFormat(beginDt), MainVar.DateToDateFormat(endDt));

            var res = new List<int>();

            // No archives in the range gives an empty list, without any comparison queries.
            if (string.IsNullOrEmpty(arcIds))
                return res;

            // Each GetDifferences call replaces the shared DataSet. The filter adds only ids not
            // already present, so an archive that differs in both checks appears once.
            res.AddRange(GetDifferences(arcIds, MaketDataType.HalfHours, false, null).Where(id => !res.Contains(id)));
            res.AddRange(GetDifferences(arcIds, MaketDataType.Hours, false, null).Where(id => !res.Contains(id)));

            return res;
        }
        #endregion
    }
}
