/*
 * Loads meter profiles into d_gr and d_gr30 from three sources: an hourly chart read from a file,
 * edited half-hour cells in gridGr30, and consumption totals in grTn. Each write path first
 * deletes or clears the existing rows for the affected range. It then spreads the value evenly
 * over the meter's interval step and writes one addtodata call or insert per interval, where rcode
 * 108 marks fixed data and 107 otherwise. Non-forecast writes end with archive recalculation, a
 * copy from d_gr into d_gr30, a user log entry and a grid refresh. Cell Tag codes are shared by
 * the edit, post and formatting handlers: 1 means edited, 2 means invalid input and 107 means
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using Newtonsoft.Json;
using ElgamaDC;
using Office;
using Newtonsoft.Json.Linq;
using ComponentFactory.Krypton.Toolkit;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Data.SqlTypes;
using ARM.Properties;

namespace ARM
{
    public partial class MainW : Form
    {
        #region Вспомогательные методы и члены класса

        /// <summary>
        /// Writes an hourly chart for one fider and direction, building and executing one SQL batch
        /// per calendar day. It returns false if the ids are not positive or any day's batch fails.
        /// Batches for earlier days are not undone when a later one fails. Hours with a null Val
        /// are skipped when writing, but they still count toward the date range used for the
        /// recalculation and the log.
        /// </summary>
        private bool SaveHours(List<Hour> hours, bool isForecast, bool useKoef, bool fixData, int fiderId, int dr)
        {
            Program.Logger.ToLog("Save data to base", MsgType.TRACE);
            if (fiderId <= 0 || dr <= 0) return false;

            int step = dm.GetNumberNE("SELECT s.value FROM t_schet t, sp_grcom s WHERE idfiders = {0} AND dt_end is null AND t.idgrcom = s.idgrcom", new object[] { fiderId });
            // An int.MinValue result (no value found) falls back to a 30-minute meter step.
            if (step == int.MinValue) step = 30;

            double koef = 1;
            // The fider coefficient divides each hourly value in the non-forecast branch only.
            // When useKoef is false, the divisor is 1.
            if(useKoef) koef = dm.GetDoubleNE("SELECT {0}fgetfiderkoef({1}, null){2}", new object[] { MainVar.FuncPrefix, fiderId, MainVar.OraDual });

            // Gives the number of meter intervals per hour, for example 2 for a 30-minute step and
            // 4 for a 15-minute step.
            int nrow = 60 / step;
            var driverName = dm.GetStringNE("SELECT namefider FROM t_fiders WHERE idfiders = {0}", new object[] { fiderId });
            var direct = MainVar.DirectionToStr(dr, eType);

            // Groups the hours by date so that each day's statements are sent as a single batch.
            foreach (var g in hours.Where(h => h.Val.HasValue).ToLookup(h => h.Dt.Date))
            {
                var stSQL = new StringBuilder();
                foreach (var h in g)
                {
                    if (isForecast)
                    {
                        // A forecast keeps half-hour rows in d_gr30 that already carry real_val or
                        // val_pokaz and only clears their pr_val. Rows with neither value are
                        // deleted before being recreated below.
                        stSQL.AppendFormat(
@"DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND h25 = {4} AND real_val is null AND val_pokaz is null;
UPDATE d_gr30 SET pr_val = null WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND h25 = {4};",
                            fiderId, MainVar.DateToDateTimeFormat(h.Dt), MainVar.DateToDateTimeFormat(h.Dt.AddMinutes(60)), dr, h.H25 ? 1 : 0);
                        stSQL.AppendLine();

                        var val = h.Val.Value / 2;
                        // Gives the forecast's half-hour slot index, counted from 1. For example,
                        // 13:00 gives 780 / 30 + 1 = 27, so the hour fills slots 27 and 28, each
                        // with half of the value.
                        var ind = (int)((h.Dt - h.Dt.Date).TotalMinutes / 30) + 1;
                        // Formatting happens in two passes. The first fills in rcode 113, fider,
                        // direction, value and the h25 flag, and turns {{0}} and {{1}} into the
                        // {0} and {1} placeholders. The second pass, run once per half-hour, fills
                        // in the timestamp and slot index. The INSERT runs only when no row exists
                        // yet, and the UPDATE then sets pr_val on it.
                        string instSql = string.Format("INSERT INTO d_gr30 SELECT null, null, null, null, {0}, {1}, {{0}}, {{1}}, {2}, 0, 100, null\r\n" +
                            "WHERE not exists (SELECT 1 FROM d_gr30 WHERE idfiders = {1} AND dt = {{0}} AND ind = {{1}} AND dr = {2} AND h25 = {4});\r\n" +
                            "UPDATE d_gr30 SET pr_val = {3} WHERE idfiders = {1} AND dt = {{0}} AND ind = {{1}} AND dr = {2} AND h25 = {4};",
                            113, fiderId, dr, val.ToString(@"F16"), h.H25 ? 1 : 0);
                        stSQL.AppendFormat(instSql, MainVar.DateToDateTimeFormat(h.Dt), ind);
                        stSQL.AppendLine();
                        stSQL.AppendFormat(instSql, MainVar.DateToDateTimeFormat(h.Dt.AddMinutes(30)), ind + 1);
                        stSQL.AppendLine();
                    }
                    else
                    {
                        // Metered data in d_gr for that hour and direction is replaced wholesale,
                        // without regard to the columns that the forecast branch preserves.
                        stSQL.AppendFormat("DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND h25 = {4};", fiderId, MainVar.DateToDateTimeFormat(h.Dt), MainVar.DateToDateTimeFormat(h.Dt.AddMinutes(60)), dr, h.H25 ? 1 : 0);
                        stSQL.AppendLine();

                        // For example, a value of 100 with koef 1 and a 15-minute step gives nrow
                        // 4 and 25 per interval. Starting at 13:00, the values go into slots 53 to
                        // 56 at 13:00, 13:15, 13:30 and 13:45.
                        var val = h.Val.Value / koef / nrow;
                        DateTime dt = h.Dt;
                        int ind = (int)((dt - dt.Date).TotalMinutes / step) + 1;

                        for (int i = 0; i < nrow; i++)
                        {
                            stSQL.Append(MainVar.MakeExecSQL("addtodata", string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}", fiderId, dt.ToString(MainVar.cDTime), val.ToString(@"F16"), dr, h.H25 ? 1 : 0, fixData ? 108 : 107, ind)));
                            stSQL.AppendLine(";");

                            dt = dt.AddMinutes(step);
                            ind++;
                        }
                    }
                }

                Program.Logger.ToLog(string.Format("Start execute SQL commands for {0}", g.Key.ToShortDateString()), MsgType.TRACE);
                // The first batch that fails stops the method. Later days are not written, and no
                // recalculation or logging happens.
                if (!dm.ExecCommand(stSQL.ToString())) return false;
            }

            // The recalculations and the d_gr30 copy start from the earliest hour in the list, so
            // they cover the entire imported range.
            if (!isForecast)
            {
                // The meter id is looked up for the earliest hour. int.MinValue skips both
                // recalculations, but CopyGrToGr30 still runs.
                var idschet = dm.GetNumberNE("SELECT {0}fgetidschet({1}, {2}){3}", new object[] { MainVar.FuncPrefix, fiderId, MainVar.DateToDateTimeFormatNoZone(hours.Min(h => h.Dt)), MainVar.OraDual });
                if (idschet != int.MinValue)
                {
                    Program.Logger.ToLog("Start recalc archive data", MsgType.TRACE);
                    Recalc.RecalcArchiveData(dm, idschet, fiderId, dr, hours.Min(h => h.Dt), fixData ? 108 : 107);

                    Program.Logger.ToLog("Start recalc autoread profile", MsgType.TRACE);
                    Recalc.RecalcPakazGr(true, dm, idschet, fiderId, hours.Min(h => h.Dt));
                }

                Program.Logger.ToLog("Start of the formation of a 30-minute profile", MsgType.TRACE);
                dm.CopyGrToGr30(fiderId, hours.Min(h => h.Dt));
            }

            // Logs one user entry covering the first and last dates of the chart, including hours
            // that had no value.
            var s1 = string.Format(CommonResource.logManualSave, new object[] { "Month gr", driverName, direct, hours.Min(h => h.Dt).ToShortDateString() + " - " + hours.Max(h => h.Dt).ToShortDateString() });
            MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, s1);

            return true;
        }

        /// <summary>
        /// Imports a monthly hourly chart from a file selected by the user into the fider currently
        /// selected. It returns silently when the dialog is cancelled, the file is missing, or the
        /// selection does not parse as a single integer id.
        /// </summary>
        private void btnSaveMonthGr_Click(object sender, EventArgs e)
        {
            if (ofdData.ShowDialog(this) != DialogResult.OK || String.IsNullOrEmpty(ofdData.FileName) || !File.Exists(ofdData.FileName)) return;
            int fiderId; if (!int.TryParse(GetSelectedFiders(), out fiderId)) return;

            Program.Logger.ToLog(string.Format("Start loading hourly chart from file {0}", ofdData.FileName), MsgType.TRACE);
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            List<string> warnings;
            var hours = GetHoursFromFile(ofdData.FileName, out warnings);
            // A null chart means the file could not be read at all, and the first warning carries
            // the reason.
            if (hours == null)
            {
                Cursor.Current = currentCursor;
                Err.ShowError(CommonResource.cError, warnings.FirstOrDefault());
                Program.Logger.ToLog(string.Format("Error loading hourly chart: {0}", warnings.FirstOrDefault()), MsgType.TRACE);
                return;
            }

            var maxViewElement = 10;
            // The question shows no more than 10 warnings. If there are more, the first 10 are
            // followed by a "..." line.
            var message = CommonResource.cImportMonthGrErrorsQuestion + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, warnings.Count <= maxViewElement ? warnings : warnings.Take(maxViewElement).Concat(new [] { "..." }) );
            // The user is asked only when there are warnings. Answering No abandons the import
            // before anything is written.
            if (warnings.Count > 0 && MessageBox.Show(this, message, CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                Cursor.Current = currentCursor;
                Program.Logger.ToLog(string.Format("Error loading hourly chart: {0}", message), MsgType.TRACE);
                return;
            }

            // The forecast, coefficient and fixed-data checkboxes choose the SaveHours branch and
            // the rcode, and GrDr gives the direction.
            var isOK = SaveHours(hours, chbMonthGrForecast.Checked, cb60Koef.Checked, chbFixDataGr.Checked, fiderId, GrDr);
            Program.Logger.ToLog("Loading hourly chart complite", MsgType.TRACE);
            Cursor.Current = currentCursor;
            MessageBox.Show(this, isOK ? CommonResource.cImportMonthGrSuccess : CommonResource.cImportMonthGrErrors, isOK ? CommonResource.cInformation : CommonResource.cError);

            if (isOK) RefreshGridData();
        }

        /// <summary>
        /// Copies the Reports\Templates file, found next to the application folder, to a location
        /// the user chooses. The copy gets the extension of the default document format.
        /// </summary>
        private void btnDownloadTemplateMonthGr_Click(object sender, EventArgs e)
        {
            var ext = "xlsx";
            try
            {
                // If the default format cannot be queried, the extension stays "xlsx".
                ext = ATableDocument.GetInstance().GetDefaultDocumentExt();
            }
            catch
            {
                // ignored
            }

            if (ext == "xls") ext = "xlsx"; //Только последние форматы

            var fileName = "Template." + ext;
            sfdTemplate.FileName = fileName;
            fileName = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, @"Reports\Templates", fileName);
            // The template file is checked before the save dialog opens, so the user is not asked
            // for a destination when there is nothing to copy.
            if (!File.Exists(fileName)) { Err.ShowError(CommonResource.cError, CommonResource.cFileImpNotFound + fileName); return; }

            if (sfdTemplate.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(sfdTemplate.FileName)) return;

            var rezFile = sfdTemplate.FileName;
            // A name typed without an extension gets the template's extension. An extension the
            // user typed is kept as it is.
            if (string.IsNullOrEmpty(Path.GetExtension(rezFile)))
                rezFile = Path.ChangeExtension(rezFile, ext);

            try
            {
                // The copy overwrites an existing file. A failed copy is dropped without any
                // message.
                File.Copy(fileName, rezFile, true);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Writes every gridGr30 cell tagged 1 (edited) back as half-hour data for its row's fider.
        /// With cbCopyMain30 checked, the same data is also written to the fider's main-source
        /// direction. Each row then gets a recalculation and a d_gr30 refresh, whether or not it
        /// had edits.
        /// </summary>
        private void btPostGr30_Click(object sender, EventArgs e)
        {
            int mainSrc = 0;
            if (checkUpdatesGr())
            {
                foreach (DataGridViewRow row in gridGr30.Rows)
                {
                    // The MAINSOURCE parameter is chosen by date: the value dated most recently
                    // but not later than now wins. Failing that, the latest-dated value is used,
                    // and an undated value also matches. If the value is missing or does not
                    // parse, mainSrc is 0.
                    if (cbCopyMain30.Checked)
                    {
                        try
                        {
                            mainSrc = int.Parse(dm.GetStringNE("\r\nselect paramval\r\nFROM t_conftree ct, t_nodeparam np\r\nWHERE  ct.idnode = np.idnode and ct.typedenom = 'FIDER' and ct.objref = {0} and np.paramdenom = 'MAINSOURCE' \r\nAND( np.dateVal = COALESCE( \r\n(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'MAINSOURCE' AND nph.idnode = np.idnode AND dateval <= CURRENT_TIMESTAMP), \r\n(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'MAINSOURCE' AND nph.idnode = np.idnode))\r\nOR np.dateVal is null\r\n)\r\n", CheckNull(row.Cells[FID_IDX30].Value)));

                        }
                        catch
                        { mainSrc = 0; }

                        // The parameter is treated as an offset from the first channel in
                        // clcDr30's list. For example, 0 with a first channel of 1 gives direction
                        // 1.
                        mainSrc = mainSrc >= 0 ? (mainSrc + clcDr30.GetChannelsList.First() ) : 0;

                    }
                        // Grid columns 2 to 49 hold the 48 half-hours of the day. Columns 50 and
                        // 51 (i = 49 and 50) hold the extra h25 rows, and are used only while the
                        // ed49_30 column is visible.
                        bool recalcday = false;
                        for (var i = 1; i <= 50; i++)
                        {
                            int col = i;
                            var k25 = 0;
                            if (i > 48)
                            {
                                if (!gridGr30.Columns["ed49_30"].Visible)
                                    continue;

                                // Maps the two extra columns to slots 7 and 8, which are 03:00 to
                                // 03:30 and 03:30 to 04:00. Their deletes and writes are limited
                                // to h25=1.
                                col = i - 42;
                                k25 = 1;
                            }

                            var tag30 = 100;
                            try
                            {
                                // A tag that is missing or cannot be read counts as 100, so the
                                // cell is not written.
                                tag30 = ObjToInt(gridGr30[i + 1, row.Index].Tag);
                            }
                            catch
                            {
                                // ignored
                            }
                            
                            if (tag30 == 1)
                            {
                                var tmp = dm.GetObjectEx("select s.value from t_schet t, sp_grcom s where idfiders={0} and dt_end is null and t.idgrcom=s.idgrcom",
                                                         new object[] {row.Cells[FID_IDX30].Value});
                                var step = 30;
                                // A null step result keeps the default of 30.
                                if (tmp != null)
                                    int.TryParse(tmp.ToString(), out step);
                                // No half-hour of a longer meter interval can be written: none is cleared either.
                                if (step > 30)
                                    continue;
                                recalcday = true;
                                // A failed delete from d_gr stops this row's column loop, but the
                                // row's recalculation below still runs. The regular columns carry
                                // no h25 condition, so their deletes and updates also reach any
                                // h25=1 rows in the same half-hour.
                                if (!dm.ExecCommand("delete from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}",
                                                    CheckNull(row.Cells[FID_IDX30].Value),
                                                    MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes((col - 1)*30)),
                                                    MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes(col*30)),
                                                    GrDr30, (k25 == 1) ? "and h25=1" : ""))
                                    break;

                                // d_gr30 rows with a forecast pr_val are not deleted. Instead
                                // their measured values are nulled and marked with rcode 202,
                                // which keeps the forecast.
                                dm.ExecCommand(
                                    "delete from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and pr_val is null {4}",
                                    CheckNull(row.Cells[FID_IDX30].Value),
                                    MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes((col - 1)*30)),
                                    MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes(col*30)),
                                    GrDr30, (k25 == 1) ? "and h25=1" : "");
                                dm.ExecCommand(
                                    "update d_gr30 set val=null, real_val=null, real_val2=null, rcode=202 where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}",
                                    CheckNull(row.Cells[FID_IDX30].Value),
                                    MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes((col - 1) * 30)),
                                    MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes(col * 30)),
                                    GrDr30, (k25 == 1) ? "and h25=1" : "");

                                // Repeats the same clearing for the main-source direction. It is
                                // skipped when that direction is the one being edited, so nothing
                                // is cleared twice.
                                if (cbCopyMain30.Checked && mainSrc != GrDr30)
                                {
                                    if (!dm.ExecCommand("delete from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}",
                                                        CheckNull(row.Cells[FID_IDX30].Value),
                                                        MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes((col - 1)*30)),
                                                        MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes(col*30)),
                                                        mainSrc, (k25 == 1) ? "and h25=1" : ""))
                                        break;

                                    dm.ExecCommand(
                                        "delete from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and pr_val is null {4}",
                                        CheckNull(row.Cells[FID_IDX30].Value),
                                        MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes((col - 1)*30)),
                                        MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes(col*30)),
                                        mainSrc, (k25 == 1) ? "and h25=1" : "");
                                    dm.ExecCommand(
                                        "update d_gr30 set val=null, real_val=null, real_val2=null, rcode=202 where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}",
                                        CheckNull(row.Cells[FID_IDX30].Value),
                                        MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes((col - 1) * 30)),
                                        MainVar.DateToDateTimeFormat(dtGr30.Value.Date.AddMinutes(col * 30)),
                                        mainSrc, (k25 == 1) ? "and h25=1" : "");
                                }
                                var val30 = dtGr30.Value.Date.AddMinutes((col - 1) * 30);

                                // An emptied cell only clears its data. No value is written, and
                                // its tag stays 1.
                                if (CheckNull(row.Cells[i + 1].Value) != "null")
                                {
                                    // Splits the half-hour value over the meter's intervals. For
                                    // example, slot 27 (13:00) with a value of 10 and a 15-minute
                                    // step gives nrow 2. That writes 5 to slot 53 at 13:00 and 5
                                    // to slot 54 at 13:15.
                                    var nrow = 30 / step;
                                    var val = double.Parse(row.Cells[i + 1].Value.ToString().Replace(',', '.'));
                                    // The koef30 cell divides the value before it is split, but
                                    // only while cb30Koef is checked.
                                    if (cb30Koef.Checked) val /= double.Parse(row.Cells["koef30"].Value.ToString());
                                    val /= nrow;

                                    var dt = val30;
                                    var ind = (int) (dt - dt.Date).TotalMinutes/step + 1;

                                    for (var j = 0; j < nrow; j++)
                                    {
                                        dm.ExecCommand(MainVar.MakeExecSQL("addtodata",
                                                                           string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}", CheckNull(row.Cells[FID_IDX30].Value),
                                                                                         dt.ToString(MainVar.cDTime), val.ToString(@"F16"), GrDr30, k25, (chbFixDataGr30.Checked ? 108 : 107), ind)));

                                        if (cbCopyMain30.Checked && mainSrc != GrDr30)
                                            dm.ExecCommand(MainVar.MakeExecSQL("addtodata",
                                                                               string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}", CheckNull(row.Cells[FID_IDX30].Value),
                                                                                             dt.ToString(MainVar.cDTime), val.ToString(@"F16"), mainSrc, k25, chbFixDataGr30.Checked ? 108 : 107, ind)));

                                        dt = dt.AddMinutes(step);
                                        ind++;
                                    }

                                    // Tag 107 marks the cell as written, which cell formatting
                                    // shows in yellow.
                                    gridGr30[i + 1, row.Index].Tag = 107;
                                }
                                
                            }
                        }
                    int fid;
                    // Only rows with a numeric fider id are recalculated and logged.
                    if (int.TryParse(row.Cells[FID_IDX30].Value.ToString(), out fid))
                    {
                        var idschet = dm.GetNumber("select " + MainVar.FuncPrefix + "fgetidschet({0}, {1}){2}", fid, MainVar.StrToDateTimeFormatNoZone(dtGr30.Value.Date.ToString()), MainVar.OraDual);
                        // A result of -1 skips the archive recalculation. The d_gr30 copy below
                        // still runs.
                        if (idschet != -1 && Config.Instance.NeedRecalcData)
                        {
                            Recalc.RecalcArchiveData(dm, idschet, fid, GrDr30, dtGr30.Value.Date, chbFixDataGr30.Checked ? 108 : 107);
                            if (cbCopyMain30.Checked && mainSrc != GrDr30)
                                Recalc.RecalcArchiveData(dm, idschet, fid, mainSrc, dtGr30.Value.Date, chbFixDataGr30.Checked ? 108 : 107);

                            Recalc.RecalcPakazGr(true, dm, idschet, fid, dtGr30.Value.Date);
                        }

                        if (Config.Instance.NeedRecalcData)
                            dm.CopyGrToGr30(fid, dtGr30.Value.Date.AddDays(-3)); //выборка ведется не только за указанную дату (например, чтобы перезаполнить 
                        //данные для отчета за предыдущий день, если поменялась разница часов)
                        else
                            dm.CopyGrToGr30(fid, dtGr30.Value.Date, dtGr30.Value.Date.AddDays(1), true); //Только если расчеты не стоят в очереди


                        // The user log entry is written only when at least one cell of this row
                        // was processed.
                        if (recalcday)
                        {
                            var name = dm.GetStringNE("select namefider from t_fiders where idFiders={0}", fid);
                            var str = MainVar.DirectionToStr(GrDr30, eType);
                            ErrorStr = String.Format(CommonResource.logManualSave, CommonResource.tabGr30, name, str, dtGr30.Value.Date.ToShortDateString());
                            MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, ErrorStr);
                        }
                    }
                }

                RefreshGridData();
            }
            else
                gridGr30.Refresh();
            // The button stays disabled until another cell edit enables it again.
            btPostGr30.Enabled = false;
            
        }

        private void gridGr_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            RefreshPotr(e.RowIndex);
        }

        private void gridGr_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int tag = ObjToInt(gridGr.CurrentCell.Tag);

                // When Enter is pressed on an edited cell in column 26 or lower, focus moves to
                // the next column.
                if ((tag == 1) && (e.KeyValue == 13) && (gridGr.CurrentCell.ColumnIndex <= 26))
                    gridGr.CurrentCell = gridGr[gridGr.CurrentCell.ColumnIndex + 1, gridGr.CurrentCell.RowIndex];

                // Copying is skipped while the current cell carries the edited tag. Pasting is
                // allowed regardless of the tag.
                if ((tag != 1) && (((e.Control) && (e.KeyCode == Keys.C))
                                   || ((e.Control) && (e.KeyCode == Keys.Insert))))
                    CopyToClipboard(gridGr);
                if ((e.Control && (e.KeyCode == Keys.V)) || (e.Shift && (e.KeyCode == Keys.Insert)))
                    PasteFromClipboard(gridGr);
            }
            catch
            {
                // ignored
            }
        }

        private void gridAuto_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int tag = ObjToInt(gridAuto.CurrentCell.Tag);

                // Enter moves to the next column only for edited cells in column 4 or lower.
                if ((tag == 1) && (e.KeyValue == 13) && (gridAuto.CurrentCell.ColumnIndex <= 4))
                    gridAuto.CurrentCell = gridAuto[gridAuto.CurrentCell.ColumnIndex + 1, gridAuto.CurrentCell.RowIndex];

            }
            catch
            {
                // ignored
            }
        }

        private void btFind_Click(object sender, EventArgs e)
        {
            RefreshGridData();
        }

        #endregion
        #region Показания неучтенки

        /// <summary>
        /// Tagging the edited cell with 1 is what makes btTnPost_Click process the row.
        /// </summary>
        private void grTn_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            btTnPost.Enabled = true;
            grTn[e.ColumnIndex, e.RowIndex].Tag = 1;
        }

        private static bool checkUpdatesTn()
        {
            return true;
        }

        /// <summary>
        /// For each grTn row whose column 3 cell is tagged 1, replaces the d_gr data between dt1
        /// and dt2 for that row's direction. The potr total is spread over the row's interval
        /// length.
        /// </summary>
        private void btTnPost_Click(object sender, EventArgs e)
        {
           

            if (checkUpdatesTn())
            {
                foreach (DataGridViewRow row in grTn.Rows)
                {
                    int tag = 0;
                    try
                    {
                        // Only the column 3 tag decides whether a row is posted.
                        tag = ObjToInt(grTn[3, row.Index].Tag);
                    }
                    catch
                    {
                        // ignored
                    }

                    if (tag == 1)
                    {
                        int dr;
                        int.TryParse(row.Cells["dr"].Value.ToString(), out dr);
                        if ((dr > 0) && (dr <= 10)) //импорт разрешен только для приемная и отдачи
                        {
                            var dt1 = (DateTime) row.Cells["dt1"].Value;
                            var dt2 = (DateTime) row.Cells["dt2"].Value;
                            var del = string.Format(
                                "delete from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                CheckNull(row.Cells["idFider"].Value), MainVar.DateToDateTimeFormat(dt1),
                                MainVar.DateToDateTimeFormat(dt2), dr);

                            double chkVal;
                            // If potr does not parse, the cell is tagged 2 (red) and focus moves
                            // to column 2. The method then returns: rows already posted stay
                            // written, no refresh happens, and the post button stays enabled.
                            if (CheckNull(row.Cells["potr"].Value) != "null" && !Double.TryParse(row.Cells["potr"].Value.ToString().Replace(',', '.'), out chkVal))
                            {
                                grTn[3, row.Index].Tag = 2;
                                grTn.CurrentCell = grTn[2, row.Index];
                                return;
                            }

                            // A failed delete stops processing of all remaining rows, and the grid
                            // is refreshed.
                            if (!dm.ExecCommand(del))
                                break;

                            if (CheckNull(row.Cells["potr"].Value) != "null")
                            {
                                int itv = Convert.ToInt32(row.Cells["itv"].Value);
                                int fiderId = Convert.ToInt32(row.Cells["idFider"].Value);

                                // Counts the intervals in the range, for example 8 thirty-minute
                                // intervals from 22:00 to 02:00 on the next day.
                                int itog = (int) ((dt2 - dt1).TotalMinutes/itv);
                                double valpot;
                                string valinf = row.Cells["potr"].Value.ToString();

                                try
                                {
                                    valpot = Double.Parse(valinf.Replace(',', '.'));
                                }
                                catch
                                {
                                    grTn[3, row.Index].Tag = 2;
                                    grTn.CurrentCell = grTn[2, row.Index];
                                    return;
                                }
                                // Only a positive total is spread. A zero or negative value is
                                // written unchanged into every interval.
                                if (valpot > 0)
                                {
                                    valpot = valpot/itog;
                                }
                                // In the example, the start at 22:00 gives slot 45 and a 30-minute
                                // interval gives 48 slots per day. The index runs 45 to 48 and
                                // then wraps to 1 through 4 after midnight, and each of the 8
                                // inserts gets 80 / 8 = 10.
                                int ind = (int) ((dt1 - dt1.Date).TotalMinutes/itv + 1);
                                int nrow = 24*(60/itv);
                                string rangeDT = dt1.Date.ToString() + " - " + dt2.Date.ToString();

                                while (dt1 < dt2)
                                {
                                    // A failed insert stops filling this row, but the user log
                                    // entry below is still written.
                                    if (
                                        !dm.ExecCommand(
                                            "insert into d_gr (idfiders,dt,ind,dr,val,rcode) values ({0},{1},{2},{3},{4},{5})",
                                            fiderId,
                                            MainVar.DateToDateTimeFormat(dt1), ind, dr, valpot, 107))
                                        break;

                                    dt1 = dt1.AddMinutes(itv);
                                    ind++;
                                    if (ind > nrow) ind = 1;
                                }

                                var driverName = dm.GetStringNE("select namefider from t_fiders where idFiders={0}", fiderId);
                                var direct = MainVar.DirectionToStr(dr, eType);
                                ErrorStr = String.Format(CommonResource.logManualSave, CommonResource.tabNoBalance, driverName, direct, rangeDT);
                                MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, ErrorStr);

                            }
                        }
                    }
                }

                RefreshGridData();
            }
            else
                grTn.Refresh();
            btTnPost.Enabled = false;
            
        }

        #endregion
        #region Форматирование ячеек

        private void grTn_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Columns 0 to 2 are never colored.
            if (e.ColumnIndex < 3) return;

            int addInfo = 0;
            try
            { 
                // A missing or non-numeric tag leaves addInfo at 0, which keeps the default color.
                addInfo = int.Parse(((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Tag.ToString());
            }
            catch
            {
                // ignored
            }

            switch (addInfo)
            {
                // Magenta marks a cell edited but not yet posted. Red marks input that was
                // rejected.
                case 1:
                    ((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Magenta; break;
                case 2:
                    ((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red; break;
                // Yellow marks a cell written by hand, such as a gridGr30 cell after it has been
                // posted.
                case 107: ((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Yellow; break;
                case 100:
                case 201:
                case 202: ((KryptonDataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.YellowGreen; break;
            }
        }
      
        #endregion
    }
}
