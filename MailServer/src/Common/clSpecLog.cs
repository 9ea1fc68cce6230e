/*
 * Tails a log file and copies each newly appended piece of text into the d_spec_log table, tagged
 * with a task type and id, and reads those rows back. The constructor remembers the current end of
 * the file, so only text written afterwards is captured. StartWatching attaches a
 * FileSystemWatcher whose Changed events read from that position onward and pass the text to
 * AddToDB. GetNewRecords keeps its own timestamp cursor, lastDt, so repeated calls return only
 * rows added since the previous call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.IO;

using ARM;
using System.Linq;

namespace Common
{
    public class SpecLog
    {
        /// <summary>
        /// Maximum characters per inserted row on non-PG databases; longer text is split across
        /// several rows.
        /// </summary>
        private static int textFieldSize = 4000;
        private long lastPos;
        private DateTime lastDt = DateTime.MinValue;
        private TaskType taskType;
        private string logFile;
        private FileSystemWatcher watcher;
        private DM dm;

        public int TaskId;

        public static bool IsMissingTable
        {
            get
            {
                return false;
            }
        }

        TimeSpan dxTime = new TimeSpan(0);

        public SpecLog(TaskType taskType, int taskId, string logFile, DM _dm = null)
        {
            this.taskType = taskType;
            TaskId = taskId;
            this.logFile = logFile;
            if (_dm != null)
                dm = _dm;
            else
                dm = MainVar.localDM;

            lastPos = GetLastPos();
        }

        /// <summary>
        /// Returns the file length in bytes, or 0 when the file cannot be opened, in which case the
        /// first change is read from the start of the file.
        /// </summary>
        private long GetLastPos()
        {
            try
            {
                long res = 0;
                using (FileStream fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1251)))
                {
                    sr.BaseStream.Seek(0, SeekOrigin.End);
                    res = sr.BaseStream.Position;
                }
                return res;
            }
            catch { return 0; }
        }

        /// <summary>
        /// Reads from byte offset pos to the end and moves lastPos to the new end, so the next call
        /// continues where this one stopped.
        /// </summary>
        private string GetText(long pos)
        {
            try
            {
                string res = string.Empty;
                using (FileStream fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1251)))
                {
                    if (pos != 0)
                        sr.BaseStream.Seek(pos, SeekOrigin.Begin);
                    res = sr.ReadToEnd();
                    lastPos = sr.BaseStream.Position;
                }
                return res;
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Static, so events from all SpecLog instances are handled one at a time.
        /// </summary>
        static object lockW = new object();
        long prevlastPos = -1;
        DateTime lastAddDt = DateTime.MinValue;

        private void WatcherChanged(object sender, FileSystemEventArgs e)
        {
            lock (lockW)
            {
                try
                {
                    string text = GetText(lastPos);
                    // Extra Changed events for a single write find the end of the file unchanged
                    // and stop here.
                    if (prevlastPos == lastPos)
                        return;
                    prevlastPos = lastPos;
                    if (string.IsNullOrEmpty(text.Trim()))
                        return;
                    // Local time shifted by the offset to the database clock. When two consecutive
                    // timestamps would be equal, the second is pushed 1 ms later; GetNewRecords
                    // asks for rows strictly later than the last one seen, so this keeps them
                    // distinct.
                    var _dt = DateTime.Now + dxTime;
                    if (lastAddDt == _dt)
                        _dt = _dt.AddMilliseconds(1);

                    lastAddDt = _dt;

                    AddToDB(taskType, TaskId, text, _dt);
                }
                catch { }
            }
        }

        public bool StartWatching(out string err)
        {
            if (IsMissingTable)
            {
                err = "IsMissingTable";
                return false;
            }
            try
            {
                // Watches only this file name in its directory and reacts to renames and size
                // changes. Old rows are purged after the watcher is enabled. Events that arrive
                // before dxTime is computed use a zero offset.
                watcher = new FileSystemWatcher(Path.GetDirectoryName(logFile), Path.GetFileName(logFile));

                watcher.IncludeSubdirectories = false;
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size;
                watcher.Changed += new FileSystemEventHandler(WatcherChanged);
                watcher.EnableRaisingEvents = true;

                DeleteOldFromDB();

                DateTime dtDB = dm.GetDBDateTime();
                if (dtDB != DateTime.MinValue)
                {
                    DateTime dt = DateTime.Now;
                    // Offset from the local clock to the database clock, added to every timestamp
                    // written by WatcherChanged.
                    dxTime = dtDB - dt;
                }

                err = null;
                return true;
            }
            catch (Exception e)
            {
                err = e.Message;
                return false;
            }
        }

        public void StopWatching()
        {
            if (watcher != null)
            {
                try
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                catch { }
                watcher = null;
            }

        }

        private bool AddToDB(TaskType taskType, int taskId, string text, DateTime dt)
        {
            if (IsMissingTable)
                return false;

            List<string> pgSQLs = null;

            pgSQLs = new List<string>();

            if (MainVar.cDB_TYPE == "PG")
            {
                pgSQLs.Add($"INSERT INTO d_spec_log (task_type, task_id, dt, log_text) VALUES ({(short)taskType},{taskId},{MainVar.DateToDateTimeFormatMiSec(dt, MainVar.cDB_TYPE)},'{text.Replace("'", "''")}'); ");
            }
            else
            {
                // Splits the text into textFieldSize pieces: 9000 characters give 9000 / 4000 + 1
                // = 3 pieces of 4000, 4000 and 1000. A length that is an exact multiple adds an
                // empty last piece. These rows take their time from MainVar.SqlClock instead of
                // the dt argument.
                var strings = Enumerable.Range(0, text.Length / textFieldSize + 1)
                    .Select(i => new string(text.Skip(i * textFieldSize).Take(textFieldSize).ToArray())).ToList();
                for (int i = 0; i < strings.Count; i++)
                    pgSQLs.Add($"INSERT INTO d_spec_log (task_type, task_id, dt, log_text) VALUES ({(short)taskType},{taskId},{MainVar.SqlClock},'{strings[i].Replace("'", "''")}'); ");
            }

            try
            {
                // The result of each ExecCommandNE is not checked; only an exception returns
                // false.
                foreach (var pgSQL in pgSQLs)
                    dm.ExecCommandNE(pgSQL);
                return true;
            }
            catch (Exception)
            { return false; }
        }

        public static bool DeleteOldFromDB(TaskType taskType, int taskId, DM _dm = null)
        {
            if (IsMissingTable)
                return false;
            // Removes rows of this task type stamped before now that either belong to this task or
            // predate the start of today, so other tasks keep today's rows.
            string SQL = $"DELETE FROM d_spec_log WHERE task_type = {(short)taskType} AND dt < {MainVar.SqlNow()} AND (task_id = {taskId} OR dt < {MainVar.DateToDateTimeFormat(DateTime.Now.Date)})";
            if (_dm != null)
                return _dm.ExecCommandNE(SQL);
            else
                return MainVar.localDM.ExecCommandNE(SQL);
        }

        public bool DeleteOldFromDB()
        {
            return DeleteOldFromDB(taskType, TaskId, dm);
        }

        private List<LogRecord> GetRecords(DateTime dt)
        {
            // On "MS" the MinValue cursor is replaced by one day ago, so a full read there covers
            // only the last day.
            string SQL = $@"SELECT * FROM d_spec_log WHERE task_type = {(short)taskType} AND task_id = {TaskId} AND dt > {MainVar.DateToDateTimeFormatMiSec(
                MainVar.cDB_TYPE == "MS" && dt == DateTime.MinValue ? DateTime.Now.AddDays(-1) : dt)} ORDER BY dt";
            DataTable dtRows = dm.ExecQryNE(SQL);
            if (dtRows != null)
                return dtRows.Rows.Cast<DataRow>().Select(r => LogRecord.GetFromRow(r)).ToList();
            else
                return new List<LogRecord>();
        }

        public List<LogRecord> GetNewRecords()
        {
            // Moves the cursor to the newest returned row.
            var res = GetRecords(lastDt);
            if (res.Count > 0)
                lastDt = res.Last().Dt;
            return res;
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

        public static LogRecord GetFromRow(DataRow row)
        {
            return new LogRecord { TaskId = Convert.ToInt32(row["task_id"]), Dt = Convert.ToDateTime(row["dt"]), Text = row["log_text"].ToString() };
        }
    }
}
