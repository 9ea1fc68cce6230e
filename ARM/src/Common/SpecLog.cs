/*
 * Copies text appended to a task's log file into the d_spec_log table and reads it back for
 * display. StartWatching hooks a FileSystemWatcher whose change events run WatcherChanged, which
 * reads from the remembered byte offset to the end of the file and stores the text with a
 * timestamp shifted toward the database clock. Readers poll GetNewRecords, which returns rows
 * newer than the last one seen and advances lastDt; GetAllRecords and ClearLastDt start over. One
 * static lock serializes change handling across all instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using ARM;

namespace Common
{
    public class SpecLog
    {
        /// <summary>
        /// Maximum characters per inserted row outside PostgreSQL; longer text is split over
        /// several rows.
        /// </summary>
        private static int textFieldSize = 4000;
        public int TaskId;
        private long lastPos;
        private DateTime lastDt;
        private TaskType taskType;
        private string logFile;
        private FileSystemWatcher watcher;
        private TimeSpan dxTime = new TimeSpan(0);
        /// <summary>
        /// Static, so change events from every SpecLog instance run one at a time.
        /// </summary>
        private static object lockW = new object();
        private DM dm;
        /// <summary>
        /// Offset reached by the previous handled read; lets WatcherChanged drop repeated Changed
        /// events that found no new bytes.
        /// </summary>
        private long prevlastPos = -1;

        public static bool IsMissingTable { get { return false; } } 

        public SpecLog(TaskType taskType, int taskId, string logFile = null, DM _dm = null)
        {
            lastDt = DateTime.MinValue;
            this.taskType = taskType;
            this.TaskId = taskId;
            this.logFile = logFile;
            dm = _dm ?? MainVar.localDM;

            // Starting at the file's current end means text already in it is not stored; an
            // unreadable file gives 0, so later reads start at the beginning.
            lastPos = GetLastPos();
        }

        private long GetLastPos()
        {
            try {
                long lastPos = 0;
                using (var fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    using (var reader = new StreamReader(fs, Encoding.GetEncoding(1251))) {
                        reader.BaseStream.Seek(0, SeekOrigin.End);
                        lastPos = reader.BaseStream.Position;
                    }
                }
                return lastPos;
            }
            catch {
                return 0;
            }
        }

        /// <summary>
        /// Reads from pos to the end in code page 1251 and moves lastPos to where reading stopped;
        /// on any error it returns empty text and lastPos stays, so the same bytes are read again
        /// next time.
        /// </summary>
        private string GetText(long pos)
        {
            try {
                string lines = string.Empty;
                using (var fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    using (var reader = new StreamReader(fs, Encoding.GetEncoding(1251))) {
                        if (pos != 0) {
                            reader.BaseStream.Seek(pos, SeekOrigin.Begin);
                        }
                        lines = reader.ReadToEnd();
                        lastPos = reader.BaseStream.Position;
                    }
                }
                return lines;
            }
            catch {
                return string.Empty;
            }
        }

        private void WatcherChanged(object sender, FileSystemEventArgs e)
        {
            lock (lockW) {
                try {
                    string text = GetText(lastPos);
                    // An unchanged offset means this event found nothing new, such as a second
                    // event for the same write. Whitespace-only text still advances the offset but
                    // is not stored.
                    if (prevlastPos == lastPos)
                        return;
                    prevlastPos = lastPos;
                    if (string.IsNullOrEmpty(text.Trim()))
                        return;

                    // Local time plus the offset measured in StartWatching approximates database
                    // time; a time equal to the previous entry is pushed 1 ms ahead so both
                    // survive a dt > last query.
                    DateTime dt = DateTime.Now + dxTime;
                    if (lastAddDt == dt)
                        dt = dt.AddMilliseconds(1);
                    lastAddDt = dt;
                    AddToDB(taskType, TaskId, text, dt);
                }
                catch {
                }

            }
        }

        DateTime lastAddDt = DateTime.MinValue;

        public bool StartWatching(out string err)
        {
            if (IsMissingTable) {
                err = "IsMissingTable";
                return false;
            }

            try {
                watcher = new FileSystemWatcher(Path.GetDirectoryName(logFile), Path.GetFileName(logFile));
                watcher.IncludeSubdirectories = false;
                // Only Changed is subscribed, so the Size filter is what reports appends.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size;
                watcher.Changed += WatcherChanged;
                watcher.EnableRaisingEvents = true;
                DeleteOldFromDB();


                // dxTime is database time minus local time at start; a MinValue database time
                // leaves the offset at zero.
                DateTime BDT = dm.GetDBDateTime();
                if (BDT != DateTime.MinValue)
                {
                    DateTime LDT = DateTime.Now;
                    dxTime = BDT - LDT;
                }

                err = null;
                return true;
            }
            catch (Exception ex) {
                err = ex.Message;
                return false;
            }
        }

        public void StopWatching()
        {
            if (watcher != null) {
                try {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                catch { }
                watcher = null;
            }
        }

        /// <summary>
        /// PostgreSQL gets one insert stamped with dt to the millisecond. Other databases get one
        /// insert per 4000-character chunk, stamped with MainVar.SqlClock instead of dt: 9000
        /// characters give 9000 / 4000 + 1 = 3 rows of 4000, 4000 and 1000. Single quotes are
        /// doubled in both branches. The loop returns true whatever each ExecCommandNE returned.
        /// </summary>
        private bool AddToDB(TaskType taskType, int taskId, string text, DateTime dt)
        {
            if (IsMissingTable)
                return false;
            string sqlText1 = null;
            List<string> sqlText = null;
            sqlText = new List<string>();

            if (MainVar.cDB_TYPE == "PG")
            {
                sqlText.Add(string.Format(
                    "INSERT INTO d_spec_log (task_type, task_id, dt, log_text) " +
                    "VALUES ({0},{1},{2},'{3}'); ",
                    (short)taskType,
                    taskId,
                    MainVar.DateToDateTimeFormatMiSec(dt, MainVar.cDB_TYPE),
                    text.Replace("'", "''")));
            }
            else
            {
                foreach (string tr in Enumerable.Range(0, text.Length / textFieldSize + 1).Select(i => new string(text.Skip(i * textFieldSize).Take(textFieldSize).ToArray())).ToList())
                {
                    sqlText.Add(string.Format(
                    "INSERT INTO d_spec_log (task_type, task_id, dt, log_text) " +
                    "VALUES ({0},{1},{2},'{3}'); ",
                    (short)taskType,
                    taskId,
                    MainVar.SqlClock,
                    tr.Replace("'", "''")));


                }

            }

            try {
                if (sqlText1 != null)
                    return dm.ExecCommandNE(sqlText1);
                if (sqlText != null)
                {
                    foreach (var t in sqlText)
                    {
                        dm.ExecCommandNE(t);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes rows of this task type older than the database's current time that belong to
        /// this task id or predate the local start of today, so other tasks' rows from today stay.
        /// Uses the given DM, or MainVar.localDM when null.
        /// </summary>
        public static bool DeleteOldFromDB(TaskType taskType, int taskId, DM _dm = null)
        {
            if (IsMissingTable)
                return false;
            string sqlText = string.Format(
                    "DELETE FROM d_spec_log WHERE task_type = {0} AND dt < {1} " +
                    "AND (task_id = {2} OR dt < {3})",
                    (short)taskType,
                    MainVar.SqlNow(),
                    taskId,
                    MainVar.DateToDateTimeFormat(DateTime.Now.Date));

            if (_dm != null)
                return _dm.ExecCommandNE(sqlText);
            else
                return MainVar.localDM.ExecCommandNE(sqlText);
        }

        public bool DeleteOldFromDB()
        {
            return DeleteOldFromDB(taskType, TaskId, dm);
        }

        /// <summary>
        /// Selects the task's rows strictly after dt, oldest first; on MS a MinValue start becomes
        /// the last 24 hours. A null query result gives an empty list.
        /// </summary>
        List<LogRecord> GetRecords(DateTime dt)
        {
            string sqlText = string.Format(
                    "SELECT * FROM d_spec_log WHERE task_type = {0} AND task_id = {1} AND dt > {2} ORDER BY dt",
                    (short)taskType,
                    TaskId,
                    MainVar.DateToDateTimeFormatMiSec((MainVar.cDB_TYPE == "MS" && dt == DateTime.MinValue) ? DateTime.Now.AddDays(-1) : dt));

            DataTable dt1 = dm.ExecQryNE(sqlText);
            if (dt1 != null)
                return dt1.Rows.Cast<DataRow>().Select(r => LogRecord.GetFromRow(r)).ToList();
            else
                return new List<LogRecord>();
        }

        public List<LogRecord> GetNewRecords()
        {
            List<LogRecord> records = GetRecords(lastDt);
            // Moving lastDt to the newest returned time makes the next call return only rows
            // stamped later than it.
            if (records.Count > 0)
                lastDt = records.Last().Dt;
            return records;
        }

        public List<LogRecord> GetAllRecords()
        {
            return GetRecords(DateTime.MinValue);
        }

        public void ClearLastDt()
        {
            lastDt = DateTime.MinValue;
        }
    }

    public class LogRecord
    {
        public int TaskId { get; set; }
        public DateTime Dt { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Convert throws on a DBNull task_id or dt; a DBNull log_text becomes an empty string.
        /// </summary>
        public static LogRecord GetFromRow(DataRow row)
        {
            LogRecord r = new LogRecord();
            r.TaskId = Convert.ToInt32(row["task_id"]);
            r.Dt = Convert.ToDateTime(row["dt"]);
            r.Text = row["log_text"].ToString();

            return r;
        }
    }

}
