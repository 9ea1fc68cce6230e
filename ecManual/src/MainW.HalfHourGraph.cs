/*
 * Imports one month of half-hourly readings from a spreadsheet for a single selected feeder and
 * writes them to the database. The click handler checks the meter interval and has
 * GetHalfHoursFromFile turn the sheet's grid into a flat list of Hour values while collecting
 * per-cell errors. After the user accepts those errors, it hands the list to SaveHalfHours.
 * SaveHalfHours spreads each half-hour across the meter's own intervals, runs one batch of SQL per
 * day, then triggers the archive and profile recalculations. The file also opens the
 * mass-operations dialog and disposes the form's components.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using ComponentFactory.Krypton.Navigator;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.XPath;
using ElgamaDC;
using System.Security.Cryptography;

namespace ARM
{
    public partial class MainW : Form
    {
        /// <summary>
        /// Returns null with one message in errors when the table editor or the month cell fails.
        /// Otherwise it returns every half-hour of the month, including cells that failed to parse,
        /// with a message for each such cell.
        /// </summary>
        private List<Hour> GetHalfHoursFromFile(string excelFile, out List<string> errors)
        {
            Program.Logger.ToLog("Loading data to list", MsgType.TRACE);
            errors = new List<string>();
            // No table editor instance means the file cannot be read at all, so the caller gets
            // null and the editor error.
            Office.ATableDocument table = Office.ATableDocument.GetInstance();
            if (table == null)
            {
                errors.Add(Properties.CommonResource.mTableEditorErr);
                return null;
            }
            table.Create(excelFile, 1);
            // The start cell is configured as "column;row". If there are fewer than two parts or
            // either part is not an integer, column 6 and row 3 are used.
            string[] cellStart = Config.Instance.MonthGrTemplateStartCell.SplitRemoveEmpty(";");
            int col, row;
            if (cellStart.Length < 2 || !int.TryParse(cellStart[0], out col) || !int.TryParse(cellStart[1], out row))
            {
                col = 6;
                row = 3;
            }
            object[,] data;
            DateTime dt;
            // The month cell sits one row above the grid, two columns left of its start. With the
            // defaults that is row 2, column 4. The returned array is indexed from 1, hence
            // data[1, 1].
            data = table.GetRangeValues(row - 1, col - 2, row - 1, col - 1);
            if (data.GetLength(0) == 0 || data.GetLength(1) == 0 || !DateTime.TryParseExact(data[1, 1]?.ToString(), MainVar.cMonth, null, DateTimeStyles.None, out dt))
            {
                errors.Add(Properties.CommonResource.cImportMonthGrDateError);
                table.Close();
                table.Release();
                return null;
            }
            // This covers up to 31 days by 50 half-hours, indexed [half-hour, day] from 1.
            data = table.GetRangeValues(row, col, row + 49, col + 31);
            // The table is closed and released as soon as the values are in memory. The loop below
            // works only on the data array.
            table.Close();
            table.Release();

            List<Hour> hours = new List<Hour>();
            // Only year and month of the parsed date are kept, so day 1 is the first column of the
            // grid.
            dt = new DateTime(dt.Year, dt.Month, 1);
            for (int i = 1; i <= DateTime.DaysInMonth(dt.Year, dt.Month); i++)
            {
                DateTime curDt = dt.AddDays(i - 1);
                double val = 1.0;
                // Days for which MainVar.SummerToWinter is true read two extra rows, 49 and 50.
                int maxHalfHour = MainVar.SummerToWinter(curDt) ? 50 : 48;
                for (int j = 1; j <= maxHalfHour; j++)
                {
                    // val grows by 0.5 per step, so the offset is (j - 1) / 2 hours. For example,
                    // j = 1 gives 00:00, j = 2 gives 00:30 and j = 3 gives 01:00.
                    DateTime halfHourDt = curDt.AddHours(j - val);
                    val += 0.5;

                    double? v = null;
                    object tmp = data[j, i];
                    // Empty cells and values of other types are reported but still added with a
                    // null value. SaveHalfHours later drops those entries.
                    if ((tmp is double || tmp is int || tmp is string) && double.TryParse(tmp.ToString().Trim().ReplaceDecSeparator(), out double d))
                        v = d;
                    else
                        errors.Add(string.Format(Properties.CommonResource.cImportMonthGrCellError, i, j, tmp));

                    // Rows 49 and 50 are not placed at 24:00 and 24:30. They are stored at 03:00
                    // and 03:30 with the flag set to true.
                    if(j <= 48)
                        hours.Add(new Hour(halfHourDt, false, v));
                    else if (j % 2 != 0)
                        hours.Add(new Hour(curDt.AddHours(3), true, v));
                    else
                        hours.Add(new Hour(curDt.AddHours(3.5), true, v));
                }
            }
            return hours;
        }
        /// <summary>
        /// Returns false only for a non-positive feeder or direction. hours must not be empty,
        /// because Min and Max throw on an empty sequence.
        /// </summary>
        private bool SaveHalfHours(List<Hour> hours, bool isForecast, bool useKoef, bool fixData, int fiderId, int dr)
        {
            Program.Logger.ToLog("Save data to base", MsgType.TRACE);
            if (fiderId <= 0 || dr <= 0)
                return false;

            // The meter's interval in minutes; when the query yields int.MinValue, 30 is assumed.
            int iinterval = dm.GetNumberNE("SELECT s.value FROM t_schet t, sp_grcom s WHERE idfiders = {0} AND dt_end is null AND t.idgrcom = s.idgrcom", fiderId);
            if (iinterval == int.MinValue)
                iinterval = 30;
            double fkoef = useKoef ? dm.GetDoubleNE("SELECT {0}fgetfiderkoef({1}, null){2}", MainVar.FuncPrefix, fiderId, MainVar.OraDual) : 1.0;
            // Number of meter intervals per half-hour, using integer division. 30 gives 1, 15
            // gives 2, 10 gives 3 and 5 gives 6.
            int interval = 60 / iinterval / 2;
            string fiderName = dm.GetStringNE("SELECT namefider FROM t_fiders WHERE idfiders = {0}", fiderId);
            string direction = MainVar.DirectionToStr(dr, eType);

            // Hours without a value are skipped, and the rest are grouped by calendar day so each
            // day is written in one batch.
            foreach (var day in hours.Where(h => h.Val.HasValue).ToLookup(h => h.Dt.Date))
            {
                StringBuilder logbuilder = new StringBuilder();
                foreach (Hour h in day)
                {
                    if (!isForecast)
                    {
                        // The stored half-hour row for the same feeder, direction and flag is
                        // deleted first, so a repeated import replaces the value instead of adding
                        // to it.
                        logbuilder.AppendFormat("DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND h25 = {4};",
                            fiderId, MainVar.DateToDateTimeFormat(h.Dt), MainVar.DateToDateTimeFormat(h.Dt.AddMinutes(30)), dr, h.H25 ? 1 : 0);
                        logbuilder.AppendLine();

                        // The value is divided by the feeder coefficient and shared evenly across
                        // the intervals. For example, 12 with a coefficient of 2 and a 15-minute
                        // meter gives 3 per interval.
                        double vall = h.Val.Value / fkoef / interval;
                        DateTime curDt = h.Dt;
                        // One-based interval number within the day. For a 15-minute meter at 03:30
                        // this gives 210 / 15 + 1 = 15.
                        int interv = (int)((curDt - curDt.Date).TotalMinutes / iinterval) + 1;

                        for (int i = 0; i < interval; i++)
                        {
                            logbuilder.Append(MainVar.MakeExecSQL("addtodata", string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}",
                                fiderId, curDt.ToString(MainVar.cDTime), vall.ToString("F16"), dr, h.H25 ? 1 : 0, fixData ? 108 : 107, interv)));
                            logbuilder.AppendLine(";");
                            curDt = curDt.AddMinutes(iinterval);
                            interv++;
                        }
                    }
                }
                Program.Logger.ToLog($"Start execute SQL commands for {day.Key.ToShortDateString()}", MsgType.TRACE);
                // All commands for the day run as a single command string.
                dm.ExecCommand(logbuilder.ToString());
            }
            if (!isForecast)
            {
                // The meter and the recalculations are located from the earliest imported time,
                // including hours whose value was empty.
                int idSchet = dm.GetNumberNE("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, fiderId, hours.Min(h => h.Dt).DateToDateTimeFormatNoZone(), MainVar.OraDual);
                if (idSchet != int.MinValue)
                {
                    Program.Logger.ToLog("Start recalc archive data", MsgType.TRACE);
                    Recalc.RecalcArchiveData(dm, idSchet, fiderId, dr, hours.Min(h => h.Dt), fixData ? 108 : 107);
                    Program.Logger.ToLog("Start recalc autoread profile", MsgType.TRACE);
                    Recalc.RecalcPakazGr(true, dm, idSchet, fiderId, hours.Min(h => h.Dt));
                }
                Program.Logger.ToLog("Start of the formation of a 30-minute profile", MsgType.TRACE);
                // The half-hour profile is rebuilt from the earliest imported time even when no
                // meter is found.
                dm.CopyGrToGr30(fiderId, hours.Min(h => h.Dt));
            }
            // The user log records the feeder, the direction and the date range from the earliest
            // to the latest imported hour.
            string msg = string.Format(Properties.CommonResource.logManualSave, "Month gr", fiderName, direction, hours.Min(h => h.Dt).ToShortDateString() +
                " - " + hours.Max(h => h.Dt).ToShortDateString());
            MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, msg);
            return true;
        }

        private void btnSaveMonthGr30_Click(object sender, EventArgs e)
        {
            int fider = -1;
            // Nothing happens unless a file is chosen and exists and the selected feeder text
            // parses as a single integer.
            if (ofdData.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(ofdData.FileName) || !File.Exists(ofdData.FileName) || !int.TryParse(GetSelectedFiders(), out fider))
                return;
            int i = dm.GetNumberNE("SELECT s.value FROM t_schet t, sp_grcom s WHERE idfiders = {0} AND dt_end is null AND t.idgrcom = s.idgrcom", fider);
            if (i == int.MinValue)
                i = 30;
            // Meters with intervals longer than 30 minutes are rejected, because SaveHalfHours
            // would get zero intervals per half-hour for them.
            if (i > 30)
            {
                Program.Logger.ToLog($"The meter interval is greater than 30 minutes. Don`t start loading half-hourly chart", MsgType.TRACE);
                Err.ShowError(MainVar.ToLang(Config.Instance.activeLanguage,
                    "Інтервал лічильника більший за 30 хвилин.\r\nПерейдіть на закладку годинного графіка.",
                    "The meter interval is greater than 30 minutes.\r\nDon`t start loading half-hourly chart",
                    "Интервал счетчика больше 30 минут.\r\nПерейдите на закладку часового графика."));
                return;
            }
            Program.Logger.ToLog($"Start loading half-hourly chart from file {ofdData.FileName}", MsgType.TRACE);
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The wait cursor is restored on each return path below.
            List<Hour> hours = GetHalfHoursFromFile(ofdData.FileName, out List<string> errors);
            if (hours == null)
            {
                Cursor.Current = cursor;
                Err.ShowError(Properties.CommonResource.cError, errors.FirstOrDefault());
                Program.Logger.ToLog($"Error loading half-hourly chart: {errors.FirstOrDefault()}", MsgType.TRACE);
                return;
            }
            // The question lists the first ten cell errors and adds "..." when there are more.
            // Answering No cancels the import.
            int maxErrorCount = 10;
            string message = Properties.CommonResource.cImportMonthGrErrorsQuestion + Environment.NewLine + Environment.NewLine +
                    string.Join(Environment.NewLine, errors.Count <= maxErrorCount ? errors : errors.Take(maxErrorCount).Concat(new[] { "..." }));
            if (errors.Count > 0 && MessageBox.Show(this, message, Properties.CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                Cursor.Current = cursor;
                Program.Logger.ToLog($"Error loading hourly chart: {message}", MsgType.TRACE);
                return;
            }

            // isForecast is false here, so existing rows are replaced and the recalculations run.
            bool ok = SaveHalfHours(hours, false, cb30Koef.Checked, chbFixDataGr30.Checked, fider, GrDr30);
            Program.Logger.ToLog($"Loading hourly chart complite", MsgType.TRACE);
            Cursor.Current = cursor;
            MessageBox.Show(this, ok ? Properties.CommonResource.cImportMonthGrSuccess : Properties.CommonResource.cImportMonthGrErrors,
                ok ? Properties.CommonResource.cInformation : Properties.CommonResource.cError);
            // The grid is refreshed only after a successful save.
            if (ok)
                RefreshGridData();
        }

        /// <summary>
        /// The mass-operations dialog is shown modally on the same data manager and disposed when
        /// it closes.
        /// </summary>
        private void mnMassOper_Click(object sender, EventArgs e)
        {
            using (MassOperationsF form = new MassOperationsF(dm))
                form.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer components before the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
