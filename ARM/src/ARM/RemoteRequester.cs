/*
 * A Windows Forms window where the user picks ports, concentrators and meters, queues remote jobs
 * as rows in the RemoteTasks table, and follows their progress. RefreshDevList fills lvDevLst from
 * the database with one group per port. The check and selection handlers keep each row's chosen
 * sub-devices in the Tag of SubItems[9]. CreateTask groups the checked rows by port and writes one
 * row per port through AddRemoteTask, wrapping each in a nested Task kept in the tasks list. A
 * one-second timer calls ReadFromBd on every Task, derives its state, writes new log text to
 * LogFileEdit and drops ended jobs. The flags update, need_check and _ItemChecked are shared
 * between handlers so that programmatic check changes do not cascade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using Common;
using Config = ARM.Config;
using ListView = System.Windows.Forms.ListView;
using ToolTip = System.Windows.Forms.ToolTip;

namespace ARM
{
    public class RemoteRequester : Form
    {
        /// <summary>
        /// Lists ports that have a concentrator, with the concentrator's name, id, asdu and active
        /// flag. The text ends inside the where clause, so RefreshDevList appends the port filter
        /// and further conditions, each starting with " and".
        /// </summary>
        private const string sqlSelectAllUSPDS = @"select p.* , u.nameuspd, u.iduspd as uspdid, tt.nametypeport, u.asdu, u.isactive from t_ports p, t_systemUSPD u , sp_typeport tt where (p.idports = u.idports) and (tt.idtypeport = p.idtypeport)";
        /// <summary>
        /// Lists current meters (dt_end is null) with their port, meter point and type. The left
        /// join keeps meters without a user subtype, and coalesce then falls back to the standard
        /// type name. Callers append " and ..." filters and an order by after the last condition.
        /// </summary>
        public const string sqlSelectAllSchets = @"select  p.* , s.* , tt.nametypeport, coalesce(ut.nametype, st.nametype) as nametype, st.schetmode, f.NameFider from t_Schet s left join sp_usertypeschet ut on s.idsubtypeschet = ut.idsubtype, t_Fiders f, t_PortDescr pd, t_ports p, sp_typeport tt, sp_typeschet st where (f.idFiders = s.idFiders) AND (pd.idPorts = p.idPorts) AND (pd.idFiders = f.idFiders) AND (tt.idtypeport = p.idtypeport) AND (s.dt_end is null) and (st.idtypeschet = s.idtypeschet) ";

        /// <summary>
        /// The client-side view of one RemoteTasks row and the log lines collected for it.
        /// CreateTask builds it, calls Init with the inserted id and adds it to the form's tasks
        /// list. After that the timer polls it through ReadFromBd until State reports Finished or
        /// Old.
        /// </summary>
        public class Task
        {
            /// <summary>
            /// These states are not stored anywhere. The State property computes them on each read
            /// from idsession, isdone, dtstart and the database clock.
            /// </summary>
            public enum TaskState
            {
                Added = 0,
                Working = 1,
                Finished = 2,
                Old = 3,
                Monitoring = 4,
                WaitDecision = 5
            }

            /// <summary>
            /// IdTask, IdSession and IdPort start at -1 and are filled by Init and ReadFromBd from
            /// the queued row.
            /// </summary>
            public int IdTask { get; set; }
            public int IdSession { get; set; }
            /// <summary>
            /// The port id filters d_log in ReadNewLogs. CreateTask also uses it to refuse a second
            /// tracked job on the same port.
            /// </summary>
            public int IdPort { get; set; }

            /// <summary>
            /// LastLog is the high-water mark for d_log rows already read. It starts at the
            /// database time when the Task is built, so log rows from before the job are never
            /// fetched.
            /// </summary>
            public DateTime LastLog { get; set; }

            /// <summary>
            /// LastLogShown is the newest message key already sent to the text box. It is also
            /// shown in the time column of the job list.
            /// </summary>
            public DateTime LastLogShown { get; set; }

            /// <summary>
            /// IsDone holds the raw isdone column. AddRemoteTask seeds it with the task type, and
            /// State interprets it.
            /// </summary>
            public int IsDone { get; set; }

            public DateTime DtStart { get; set; }

            /// <summary>
            /// Keys must be unique, so every writer shifts or checks a timestamp before adding it.
            /// </summary>
            public Dictionary<DateTime, string> Messages { get; set; }

            public string Name { get; set; }

            public bool ShowResult { get; set; }

            /// <summary>
            /// While set, new records come from this special log instead of the d_log table.
            /// ReadFromBd creates it once a session id is known and clears it for the final read.
            /// </summary>
            private SpecLog SpecLog { get; set; }

            /// <summary>
            /// This is the form's connection, passed in so that every Task runs its queries on the
            /// same DM.
            /// </summary>
            public DM dm { get; set; }

            /// <summary>
            /// StateStr reads State once, which costs one database time query, and maps it to a
            /// resource string for the list and ToString.
            /// </summary>
            public string StateStr
            {
                get
                {
                    switch (State)
                    {
                        case TaskState.Added:
                            return CommonResource.cRemoteAdded;
                        case TaskState.Working:
                            return CommonResource.cRemoteWorking;
                        case TaskState.Finished:
                            return CommonResource.cRemoteDone;
                        case TaskState.Old:
                            return CommonResource.cRemoteOld;
                        case TaskState.Monitoring:
                            return CommonResource.cMonitoring;
                        case TaskState.WaitDecision:
                            return CommonResource.cWaitDecision;
                    }
                    // This is reached only for a value outside the six named states, and it shows
                    // the raw number after the unknown-state text.
                    return CommonResource.cRemoteUnknown + " " + State.ToString();
                }
            }

            /// <summary>
            /// Gives the label used in the duplicate-job error, for example "Port 1[01.02.2024
            /// 10:00:00][Working]".
            /// </summary>
            public override string ToString()
            {
                return Name + "[" + DtStart.ToString() + "][" + StateStr + "]";
            }

            public TaskState State
            {
                get
                {
                    // The State property is derived on every read and is never stored. Each read
                    // asks the database for its clock, so reading it several times in one pass
                    // costs several round trips.
                    if (IsDone == 240)
                        return TaskState.WaitDecision;
                    // The 240 check above runs before the clock is read. A job in that state
                    // therefore costs no database query, and the check wins over every other rule,
                    // even when idsession is still -1.
                    var now = dm.GetDBDateTime();
                    // If the database time cannot be read, the local clock is used instead. The
                    // failure is logged under that local time, and the ContainsKey check stops a
                    // second read within the same tick from throwing on a duplicate key.
                    if (now == DateTime.MinValue)
                    {
                        now = DateTime.Now;
                        if (!Messages.ContainsKey(now))
                            Messages.Add(now, "Get DB datetime ERROR!");
                    }
                    // A job still has idsession -1 while no session has picked it up. Once more
                    // than maxTimeOut seconds have passed since dtstart by the database clock, it
                    // counts as Old. With the default of 60, a job started at 12:00:00 turns Old
                    // after 12:01:00.
                    if (IdSession == -1 && now > DtStart.AddSeconds(maxTimeOut))
                        return TaskState.Old;
                    // Inside the timeout window a job without a session is Added. With the default
                    // of 60, a job started at 12:00:00 is Added at 12:00:30.
                    if (IdSession == -1)
                        return TaskState.Added;
                    // The values 0 and 15 both count as Working and 2 counts as Monitoring. Any
                    // other value with a session set counts as Finished, including the 1 that Stop
                    // and the abort button write.
                    if (IsDone == 0 || IsDone == 15)
                        return TaskState.Working;
                    // Monitoring jobs stay tracked by the timer, because only Finished and Old are
                    // removed.
                    if (IsDone == 2)
                        return TaskState.Monitoring;
                    // This also covers a job aborted before pickup: btAbortTask sets idsession to
                    // -2 and isdone to 1, and -2 is not -1, so the job falls through to Finished.
                    return TaskState.Finished;
                }
            }

            /// <summary>
            /// ReadOptions is set only when CreateTask opened options for a single non-concentrator
            /// device. Its old values are committed back on an end state, on Stop and on Delete.
            /// </summary>
            public ReadOptions ReadOptions { get; set; }

            /// <summary>
            /// CreateTask overwrites this from REMOTE_TASK_TIMEOUT right after construction. It is
            /// measured in seconds and added to DtStart in State.
            /// </summary>
            public int maxTimeOut = 60;

            /// <summary>
            /// Each entry is {idschet, idfiders, USE_DUMP, SHOW_SQL}, as filled by
            /// GetUsersLogState, with int.MinValue for an absent value. An empty list means there
            /// is nothing to restore.
            /// </summary>
            public List<int[]> lstLogParams;
            /// <summary>
            /// A comma-separated list of meter ids, used by ReSetUserLogState to delete the flags
            /// that were set for the poll.
            /// </summary>
            public string CheckedFidersList;
            /// <summary>
            /// The cap on stored messages before AddMessage trims half of them.
            /// </summary>
            public const int MESSAGES_DEEP = 1000;
            /// <summary>
            /// ReadNewLogs takes this lock when it moves LastLog, and GetLogsToDisplay and
            /// GetLogsAll take it when they move LastLogShown.
            /// </summary>
            private readonly object lastLogShown_lock = new object();

            /// <summary>
            /// The constructor makes one database time query. LastLogShown starts equal to LastLog,
            /// so only messages after creation count as new.
            /// </summary>
            public Task(DM _dm)
            {
                IdTask = -1;
                IdSession = -1;
                IdPort = -1;
                dm = _dm;
                LastLog = dm.GetDBDateTime();
                LastLogShown = LastLog;
                IsDone = 0;
                Messages = new Dictionary<DateTime, string>();
                ShowResult = false;
                SpecLog = null;
            }

            /// <summary>
            /// Init creates lstLogParams, which ReadFromBd, Stop and Delete read. It must therefore
            /// run before any of them. CreateTask replaces the list and CheckedFidersList right
            /// after Init.
            /// </summary>
            public void Init(int idTask, int portId)
            {
                IdTask = idTask;
                IdPort = portId;
                lstLogParams = new List<int[]>();
                CheckedFidersList = "";
                // The display name is the port path built from the configured RemotePortPath. It
                // becomes the text of the job row.
                Name = dm.GetPortName(Config.Instance.RemotePortPath, IdPort);
                // Reading the row at once fills DtStart, IdSession and IsDone for the new job.
                ReadFromBd();
            }

            /// <summary>
            /// This puts back the USE_DUMP and SHOW_SQL rows saved by GetUsersLogState. First it
            /// deletes whatever the poll set for all checked meters. Then it re-inserts only the
            /// values that existed before.
            /// </summary>
            void ReSetUserLogState()
            {
                // Failures of the delete and inserts are swallowed on purpose, so that restoring
                // the flags never stops cleanup of the job.
                try
                {
                    dm.ExecCommand("delete  from t_schetparam where paramname in ('USE_DUMP', 'SHOW_SQL') and idschet in ({0})", CheckedFidersList);
                }
                catch
                {
                }
                // Here arr[0] is the meter id (idschet) that the original rows belonged to, and
                // arr[1] is not used.
                foreach (int[] arr in lstLogParams)
                {
                    var fId = arr[0];
                    var dump = arr[2];
                    var sql = arr[3];
                    try
                    {
                        // The value int.MinValue means the meter had no such row before, so
                        // nothing is inserted and the parameter stays absent.
                        if (dump > int.MinValue)
                            dm.ExecCommand("insert into t_schetparam values({0},'USE_DUMP',{1},null)", fId, dump);
                        if (sql > int.MinValue)
                            dm.ExecCommand("insert into t_schetparam values({0},'SHOW_SQL',{1},null)", fId, sql);
                    }
                    catch
                    {
                    }
                }
                // The list is cleared so that a later Stop, Delete or end-state pass does not
                // restore the flags a second time.
                lstLogParams.Clear();
            }

            /// <summary>
            /// This reloads the queue row and pulls in new log lines. When the job ends, it also
            /// restores the per-meter log flags and the read options. RefreshTimer_Tick calls it on
            /// every tick for every tracked job.
            /// </summary>
            public void ReadFromBd()
            {
                // If the row is gone, for example after btnClearTasks, nothing is updated. The
                // Task then keeps its last state and stays in the tracked list.
                System.Data.DataTable dts = dm.ExecQryNE("select * from remotetasks where idtask = {0}", IdTask);
                if (dts != null && dts.Rows.Count > 0)
                {
                    // A null idsession leaves the previous value in place, which is -1 until a
                    // session takes the job.
                    if (dts.Rows[0]["idsession"] != DBNull.Value)
                        IdSession = Convert.ToInt32(dts.Rows[0]["idsession"]);
                    if (IdSession != -1 && SpecLog == null && !SpecLog.IsMissingTable)
                        SpecLog = new SpecLog(TaskType.Requester, IdSession);
                    // The special log is pointed at the current session id on each pass.
                    if (SpecLog != null)
                        SpecLog.TaskId = IdSession;
                    // Both isdone and dtstart are read without a null check, so the row is
                    // expected to carry both.
                    IsDone = Convert.ToInt32(dts.Rows[0]["isdone"]);
                    DtStart = (DateTime)dts.Rows[0]["dtstart"];
                    // New log lines are pulled in before the state is computed. Messages from this
                    // pass are therefore in place before the end-of-job handling below.
                    ReadNewLogs();
                    // The state is captured once here, so the restore steps below all act on the
                    // same snapshot even if the row changes meanwhile.
                    var state = State;
                    if (state == TaskState.Finished || state == TaskState.Old)
                    {
                        if (SpecLog != null)
                        {
                            // Once the job has ended, LastLog is reset to the current database
                            // time and the method waits five seconds so late records can land.
                            // Then it reads one more time from the special log and once from d_log
                            // after SpecLog is cleared. This blocks the UI thread, because it runs
                            // from the timer tick.
                            LastLog = MainVar.localDM.GetDBDateTime();
                            Thread.Sleep(5000);
                            ReadNewLogs();
                            SpecLog = null;    // last reading
                            ReadNewLogs();
                        }
                    }
                    // The log flags are restored only for a job that has ended, so the flags
                    // chosen for the poll stay in force while it runs.
                    if (lstLogParams.Count > 0)
                    {
                        if (state == TaskState.Finished || state == TaskState.Old)
                        {
                            ReSetUserLogState();
                        }
                    }
                    // Old read options are committed back only on the same end states, mirroring
                    // what AddRemoteTask set with CommitNewParams.
                    if (ReadOptions != null)
                    {
                        if (state == TaskState.Finished || state == TaskState.Old)
                        {
                            ReadOptions.CommitOldParams();
                        }
                    }
                }
            }

            /// <summary>
            /// Reads from one of two sources: the special log while SpecLog is set, or otherwise
            /// d_log rows newer than LastLog.
            /// </summary>
            public void ReadNewLogs()
            {
                if (SpecLog != null)
                {
                    foreach (var record in SpecLog.GetNewRecords())
                    {
                        DateTime key = record.Dt;
                        // Messages is keyed by time, so records with equal timestamps are moved
                        // forward one millisecond at a time until the key is free. Three records
                        // at 10:00:00.000 end up at .000, .001 and .002.
                        while (Messages.ContainsKey(key))
                            key = key.AddMilliseconds(1);
                        Messages.Add(key, record.Text);
                    }
                }
                else
                {
                    // Only d_log rows newer than LastLog for this port and session are fetched.
                    // LastLog then moves to the last key added, so every row is read once unless
                    // it was shifted by the millisecond step above.
                    var query = string.Format("select l.dt as dt,l.idTypeMes,l.Mes as mes,l.Val,p.ParamDescr as ParamDescr from d_log l " +
                                 "left join t_sysparam p on l.idtypemes=p.val and  p.paramname='VOC_SOB' where l.dt>{0} and l.idports={1} and l.idsession={2}",
                            MainVar.DateToDateTimeFormatMiSec(LastLog), IdPort, IdSession);
                    // The join adds the event description from VOC_SOB. When there is none, the
                    // database null turns into empty text and the message starts with " : ".
                    System.Data.DataTable dts = dm.ExecQryNE(query);
                    if (dts != null)
                        lock (lastLogShown_lock)
                        {
                            foreach (System.Data.DataRow dr in dts.Rows)
                            {
                                var key = Convert.ToDateTime(dr["dt"]);
                                while (Messages.ContainsKey(key))
                                    key = key.AddMilliseconds(1);
                                Messages.Add(key, dr["ParamDescr"] + " : " + dr["mes"]);
                                LastLog = key;
                            }
                        }
                }
            }

            /// <summary>
            /// ShowTaskMessages calls this only for the selected job, so unselected jobs keep their
            /// messages until they are selected.
            /// </summary>
            public string GetLogsToDisplay()
            {
                var strb = new StringBuilder();
                lock (lastLogShown_lock)
                {
                    // Only messages newer than LastLogShown are returned, and the marker advances
                    // as they are appended. A second call with no new messages returns an empty
                    // string.
                    foreach (var m in Messages.Where(kv => kv.Key > LastLogShown))
                    {
                        // A trailing newline and then a carriage return are trimmed, so that
                        // AppendLine does not leave blank lines.
                        strb.AppendLine(m.Value.TrimEnd('\n').TrimEnd('\r'));
                        LastLogShown = m.Key;
                    }
                }
                return strb.ToString();
            }

            public string GetLogsAll()
            {
                var strb = new StringBuilder();
                lock (lastLogShown_lock)
                {
                    // This returns every stored message with its timestamp. LastLogShown is moved
                    // to the last key, so incremental display continues from there.
                    foreach (var m in Messages)
                    {
                        // The key is printed with its shifted milliseconds, so two records that
                        // collided show as distinct times.
                        strb.AppendLine(m.Key.ToString() + " " + m.Value);
                        LastLogShown = m.Key;
                    }
                }
                return strb.ToString();
            }

            public void AddMessage(string message)
            {
                // Once the dictionary holds more than MESSAGES_DEEP (1000) entries, the first 500
                // in enumeration order are dropped. About 501 entries remain before the new one is
                // added.
                if (Messages.Count > MESSAGES_DEEP)
                    Messages = Messages.Skip(500).ToDictionary(x => x.Key, x => x.Value);

                // The key is the database time, so two messages added within the same clock tick
                // would collide on Add.
                Messages.Add(dm.GetDBDateTime(), message);
            }

            /// <summary>
            /// StopTimer calls this for every tracked job when the form closes, whatever its state.
            /// The row is removed first, then the log flags and options are put back.
            /// </summary>
            public void Delete()
            {
                dm.ExecCommand("Delete from RemoteTasks where idTask={0}", IdTask);

                if (lstLogParams.Count > 0)
                    ReSetUserLogState();

                if (ReadOptions != null)
                    ReadOptions.CommitOldParams();
            }

            /// <summary>
            /// Writing isdone 1 makes State report Finished on the next read. The flags are
            /// restored now, and because ReSetUserLogState empties lstLogParams, the end-state pass
            /// does not restore them again.
            /// </summary>
            public void Stop()
            {
                dm.ExecCommand("update RemoteTasks set isdone = 1 where idTask={0}", IdTask);
                if (lstLogParams.Count > 0)
                    ReSetUserLogState();

                if (ReadOptions != null)
                    ReadOptions.CommitOldParams();
            }
        }
        
        /// <summary>
        /// The connection used by the form and every Task it creates.
        /// </summary>
        DM dm;
        /// <summary>
        /// When true, the DM came from the caller, so closing the form neither disconnects it nor
        /// drops the reference.
        /// </summary>
        bool useExtDm;
        /// <summary>
        /// Shared by all instances. It is null until the first RefreshDevList that needs the node
        /// filter.
        /// </summary>
        public static bool? haveNodetree2= null;
        /// <summary>
        /// Set while lvDevLst_ItemChecked is running, so that checks it changes itself are not
        /// processed again.
        /// </summary>
        bool _ItemChecked;
        /// <summary>
        /// While true, the sub-device check handlers ignore events, because the code is filling or
        /// cascading the list.
        /// </summary>
        bool update;

        /// <summary>
        /// With no port list, ports keeps its empty field value, so RefreshDevList falls back to
        /// the user's node and meter limits. The select-all button stays hidden.
        /// </summary>
        public RemoteRequester(DM _dm = null)
        {
            InitializeComponent();
            // SetLang runs after InitializeComponent, because it writes into the controls created
            // there.
            SetLang();
            // The splitter positions are restored from the config. ShowSubDevs then moves splDevs
            // again if the sub-device panel was hidden.
            this.splDevs.SplitterDistance = Config.Instance.deviceListSplitter;
            this.LogSplit.SplitterDistance = Config.Instance.logSplitter;
            this.taskListSplitter.SplitterDistance = Config.Instance.taskListSplitter;

            chkbParamShow.Checked = Config.Instance.chkbParamShow;
            ShowSubDevs(Config.Instance.subDevsVisible);
            chkbDumpLog.Checked = Config.Instance.chkbDumpLog;
            chkbDumpSql.Checked = Config.Instance.chkbDumpSql;
            chkbUserLog.Checked = Config.Instance.chkbUserLog;
            // The handler is called directly so the dump and SQL checkboxes are enabled to match
            // the restored user log setting. Assigning Checked does not fire it when the value is
            // unchanged.
            chkbUserLog_CheckedChanged(null, null);

            // The caller's DM is kept if one is given, otherwise a new one is made. Connect is
            // called in both cases.
            useExtDm = _dm != null;
            dm = (_dm == null) ? new DM() : _dm;
            dm.Connect();

            btSelGroup.Visible = false;
        }

        /// <summary>
        /// A null port list becomes an empty one. The select-all button appears only when at least
        /// one port was passed.
        /// </summary>
        public RemoteRequester(List<int> portIds, DM _dm = null)
        {
            InitializeComponent();
            SetLang();
            this.splDevs.SplitterDistance = Config.Instance.deviceListSplitter;
            this.LogSplit.SplitterDistance = Config.Instance.logSplitter;
            this.taskListSplitter.SplitterDistance = Config.Instance.taskListSplitter;

            chkbParamShow.Checked = Config.Instance.chkbParamShow;
            ShowSubDevs(Config.Instance.subDevsVisible);
            chkbDumpLog.Checked = Config.Instance.chkbDumpLog;
            chkbDumpSql.Checked = Config.Instance.chkbDumpSql;
            chkbUserLog.Checked = Config.Instance.chkbUserLog;
            chkbUserLog_CheckedChanged(null, null);

            useExtDm = _dm != null;
            dm = (_dm == null) ? new DM() : _dm;
            dm.Connect();
            ports = portIds ?? new List<int>();

            btSelGroup.Visible = portIds != null && portIds.Any();
        }

        /// <summary>
        /// This variant also receives meter ids. RefreshDevList uses them to restrict the meter
        /// query. A non-empty list also lets rows from several ports stay checked in
        /// lvDevLst_ItemChecked.
        /// </summary>
        public RemoteRequester(List<int> portIds, List<int> sFiders, DM _dm = null)
        {
            InitializeComponent();
            SetLang();
            splDevs.SplitterDistance = Config.Instance.deviceListSplitter;
            LogSplit.SplitterDistance = Config.Instance.logSplitter;
            taskListSplitter.SplitterDistance = Config.Instance.taskListSplitter;

            chkbParamShow.Checked = Config.Instance.chkbParamShow;
            ShowSubDevs(Config.Instance.subDevsVisible);
            chkbDumpLog.Checked = Config.Instance.chkbDumpLog;
            chkbDumpSql.Checked = Config.Instance.chkbDumpSql;
            chkbUserLog.Checked = Config.Instance.chkbUserLog;
            chkbUserLog_CheckedChanged(null, null);

            useExtDm = _dm != null;
            dm = (_dm == null) ? new DM() : _dm;
            dm.Connect();
            // Unlike the previous constructor, the lists are stored as given.
            ports = portIds;
            strFiders = sFiders;
            btSelGroup.Visible = portIds != null && portIds.Any();
        }

        /// <summary>
        /// Replaces the designer captions with texts from CommonResource for the current language.
        /// </summary>
        public void SetLang()
        {
            Text = CommonResource.cRemoteRequester;
            this.name.Text = CommonResource.lblDeviceName;
            this.dev.Text = CommonResource.lblDevice;
            this.devType.Text = CommonResource.lblDeviceType;
            FiderName.Text = CommonResource.cPoint;
            this.lblDeviceCounters.Text = CommonResource.lblDeviceCounters;
            this.lblTasksList.Text = CommonResource.lblTasksList;
            this.btnClean.Text = CommonResource.btnClean;
            this.btSelGroup.Text = CommonResource.lblChooseAll;
            this.columnHeader1.Text = CommonResource.lblLog;
            this.columnHeader2.Text = CommonResource.lblState;
            this.columnHeader3.Text = CommonResource.lblTime;
            this.btApply.Text = CommonResource.getData;
            btMonitor.Text = CommonResource.btnMonitor;
            btAbortTask.Text = CommonResource.btAbortTask;
            btnClearTasks.Text = CommonResource.btnClean;
            btnClean.Text = CommonResource.btnClean;
            btSubDevFind.Text = CommonResource.lblFind;
            btPing.Text = CommonResource.btPing;
            chkbParamShow.Text = CommonResource.chkbParamShow;
            chkbDumpLog.Text = CommonResource.chkbDumpLog;
            chkbDumpSql.Text = CommonResource.chkbDumpSql;
            chkbUserLog.Text = CommonResource.chkbUserLog;
        }

        /// <summary>
        /// This maps a device type, or a mode for unlisted types, to an image index. For an
        /// inactive device the next index is used. Index 0 is left unchanged, so an unknown type
        /// has no inactive variant.
        /// </summary>
        public static int GetImListIndx(int type, int mode, bool active)
        {
            // The result is an index into the image list on lvDevLst. Active devices use this base
            // index, and the next index is used when the device is inactive.
            int nimage;

            switch (type)
            {
                case (int) MainVar.Devices.NTESCHET4AS:
                    nimage = 33;
                    break;
                case 5:
                    nimage = 29;
                    break; //Генсечет
                case (int) MainVar.Devices.CE102_R5_X_X:
                case (int) MainVar.Devices.MT880_5:
                    nimage = 23;
                    break;
                case (int) MainVar.Devices.MICROSEC_M:
                    nimage = 27;
                    break;
                case (int) MainVar.Devices.EK270_AN:
                    nimage = 37;
                    break;
                case (int) MainVar.Devices.MTX_1_X_X_S:
                    nimage = 19;
                    break;
                case 8:
                    nimage = 21;
                    break;
                case (int) MainVar.Devices.NIK2303AP2_1:
                    nimage = 31;
                    break; //НИК
                case 10:
                    nimage = 35;
                    break; //ИСКРА
                case (int) MainVar.Devices.CE6850M_II:
                    nimage = 3;
                    break;
                case 16:
                    nimage = 41;
                    break;
                case (int) MainVar.Devices.AR4_300_X_2:
                    nimage = 25;
                    break; //Электроника АР4-300
                case (int) MainVar.Devices.EKOM_3000:
                    nimage = 39;
                    break;
                case (int) MainVar.Devices.PSEM_4Q_X_X_X_X_X_concentrator:
                case (int) MainVar.Devices.ITRN:
                    nimage = 9;
                    break;
                case (int) MainVar.Devices.PC_PSEM_4:
                    nimage = 9;
                    break;
                case (int) MainVar.Devices.ELM:
                    nimage = 17;
                    break;
                case (int) MainVar.Devices.MIRTEK_M:
                    nimage = 15;
                    break;
                case (int) MainVar.Devices.NEVA_MT:
                case (int) MainVar.Devices.VOSTOK_3:
                    nimage = 11;
                    break;
                case 19:
                    nimage = 13;
                    break; //НОРД (LSE)
                case (int) MainVar.Devices.MEH_TSE1307:
                    nimage = 43;
                    break; //ТСЕ1307
                case (int) MainVar.Devices.MEH_PSCH:
                    nimage = 45;
                    break; //ПСЧ
                case (int) MainVar.Devices.EKOM_TOP:
                    nimage = 37;
                    break; //Экомер TopKard
                case (int) MainVar.Devices.SCHT10:
                    nimage = 47;
                    break; // Счетчики тепла Набережночелнинский завод
                case (int) MainVar.Devices.UCOS:
                    nimage = 51;
                    break; // УСПД Эком-2
                case (int) MainVar.Devices.AISKUE_UTILITES:
                    nimage = 49;
                    break; // API-У. Сбор данных с счетчиков с эмуляторов Эком-2 и Эком-3. Общественая эл, газ, вода.
                // Types not listed fall back to the mode. For example, an unlisted type with mode
                // RECIEVE_ONLY gives 7, or 8 when the device is inactive.
                default:
                    switch (mode)
                    {
                        case (int) DM.MODE_SCHET.ONE_SIDES:
                            nimage = 3; //с односторонним опросом
                            break;
                        case (int) DM.MODE_SCHET.TWO_SIDES:
                            nimage = 3; //с двухсторонним опросом
                            break;
                        case (int) DM.MODE_SCHET.RECIEVE_ONLY:
                            nimage = 7; //приемник информации
                            break;
                        case (int) DM.MODE_SCHET.TCP_SERVER:
                            nimage = 3; //TCP/IP сервер
                            break;
                        case (int) DM.MODE_SCHET.TI200_U100_GSM:
                            nimage = 11;
                            break; //ТИ-200
                        case (int) DM.MODE_SCHET.CLIENT:
                            nimage = 5; //TCP/IP клиент
                            break;
                        default:
                            nimage = 0;
                            break;
                    }
                    break;
            }
            if (!active && nimage != 0)
                nimage++;
            // For example, MTX_1_X_X_S gives 19 when active and 20 when inactive.
            return nimage;
        }

        /// <summary>
        /// Shows or hides the sub-device list and its find controls, and stores the choice in the
        /// config.
        /// </summary>
        public void ShowSubDevs(bool visible)
        {
            // Only the button that would change the current state is enabled: up while hidden,
            // down while shown.
            btnSubDevsUp.Enabled = !visible;
            btnSubDevsDown.Enabled = visible;
            // The splitter is fixed while the panel is hidden, so the collapsed header cannot be
            // dragged open.
            splDevs.IsSplitterFixed = !visible;
            btSubDevFind.Visible = visible;
            txtSubDevFind.Visible = visible;
            Config.Instance.subDevsVisible = visible;
            // When the panel is hidden, the splitter is pushed down so only the panel header
            // shows. It is placed at the container height minus the header height plus 2.
            splDevs.SplitterDistance = visible ? Config.Instance.deviceListSplitter : splDevs.Height - panelExtDevs.Height + 2;
        }

        private void btnSubDevsUp_Click(object sender, EventArgs e)
        {
            ShowSubDevs(true);
        }

        private void btnSubDevsDown_Click(object sender, EventArgs e)
        {
            ShowSubDevs(false);
        }

        /// <summary>
        /// This rebuilds the device list grouped by port. Event handlers are detached while rows
        /// are added, so the check and selection logic does not run on half-built data.
        /// </summary>
        public void RefreshDevList(List<int> portIds, List<int> fidersIds)
        {
            lvDevLst.ItemChecked -= lvDevLst_ItemChecked;
            lvDevLst.SelectedIndexChanged -= lvDevLst_SelectedIndexChanged;
            lvDevLst.Items.Clear();
            // Clearing the groups removes the two designer groups, so each row can only join a
            // port group created below.
            lvDevLst.ShowGroups = true;
            lvDevLst.Groups.Clear();
            ListViewItem item;
            // {0} takes the port filter built below. Only ports in mode 0 or 4 are listed. The
            // path function joins node names with "$$$", which is replaced for display.
            var sqlUspds = "select p.idports, p.nameports, st.nametypeport, p.active, coalesce(rt.sortnum,0) as sortnum, "
                              + MainVar.FuncPrefix
                               + "fGetPortPath(rt.idnode,'$$$') as fullPath from t_reqtree rt, t_ports p, sp_typeport st where rt.typenode = 'PORT' "
                              + "and rt.objref = p.idports and p.portmode in (0,4) and st.idtypeport = p.idtypeport {0} order by sortnum";
            string strPorts;
            // An explicit list of ports wins. Otherwise, for PG or MS databases from version 4.1.3
            // on, a user with a node list that does not contain "0" is limited to ports under
            // those nodes.
            if (portIds.Any())
                strPorts = " and p.idports in (" + string.Join(",", portIds.Select(x => x.ToString()).ToArray()) + ")";
            else
            {
                if ((Config.Instance.DB_TYPE == "PG" || Config.Instance.DB_TYPE == "MS") && !string.IsNullOrEmpty(MainVar.UserInfo.UzelList) && MainVar.CompareVersion(MainVar.DB_VERS, "4.1.3") >= 0 &&
                    !MainVar.FindInList(MainVar.UserInfo.UzelList, "0"))
                {
                    // Whether nodetree2 exists is cached in a static field, so it is checked only
                    // once per process.
                    if (!haveNodetree2.HasValue)
                    {
                        if (Config.Instance.DB_TYPE == "PG")
                            haveNodetree2 = true;
                        else if (Config.Instance.DB_TYPE == "MS" && dm != null)
                        {
                            // OBJECT_ID returns null when the function does not exist, so null or
                            // DBNull means it is absent.
                            object chk = dm.GetObject(false, "select OBJECT_ID('dbo.nodetree2')");
                            haveNodetree2 = chk != null && !(chk is DBNull);
                        }
                        else
                            haveNodetree2 = false;
                    }
                    if (haveNodetree2.Value)
                        strPorts = string.Format(" and p.idports in (select idports from t_portdescr where idfiders in " +
                                                 "(select objref from t_conftree where idnode in (select * from {0}nodetree2('{1}',1)) and typedenom='FIDER')\r\n" +
                                                 "        UNION\r\n" +
                                                 "        select idports from t_portdescr where idfiders in " +
                                                 "(select distinct idmaster from t_fiderlink where idslave in (select objref from t_conftree where idnode in (select * from {0}nodetree2('{1}',1)) and typedenom='FIDER')))", MainVar.FuncPrefix,
                            MainVar.UserInfo.UzelList);
                    else
                        strPorts = "";
                }
                else
                    strPorts = "";
            }
            // The first pass only creates the groups. The device queries below fill them.
            var dts = dm.Select(string.Format(sqlUspds, strPorts));
            while (dts.Read())
            {
                int portId = int.Parse(dts["idports"].ToString());
                // For example, "Region$$$Station" is shown as "Region \ Station".
                string fullPath = dts["fullPath"].ToString().Replace("$$$", " \\ ");
                string portType = dts["nametypeport"].ToString();
                // Inactive ports get the disabled text added to their group header.
                string isActive = dts["active"].ToString() == "1" ? string.Empty : " (" + CommonResource.cDisabledPoint + ")";
                // The group key is the port id, and device rows find their group through it. A row
                // whose port has no group gets a null group.
                lvDevLst.Groups.Add(portId.ToString(), "#" + dts["sortnum"] + " " + fullPath + ", " + CommonResource.cPortType + " - " + portType+isActive);
            }

            // This is appended after the port filter to both device queries. It keeps only ports
            // not bound to a concentrator and in mode 0 or 4.
            string strList = " AND (p.iduspd is null) AND p.portmode in (0, 4)";

            var sql = sqlSelectAllUSPDS + strPorts + strList;
            dts = dm.Select(sql);
            while (dts.Read())
            {
                // The item name is the asdu. lvDevLst_SelectedIndexChanged passes it to
                // GetMeterList to list the concentrator's meters.
                item = new ListViewItem(string.Format(CommonResource.cUspdAndAsdu, dts["asdu"]))
                {
                    Name = dts["asdu"].ToString(),
                    Group = lvDevLst.Groups[dts["idports"].ToString()]
                };
                // The subitem layout shared by both kinds of row: [1] kind, [2] name or type, [3]
                // meter point, [4] object id, [5] port id, [6] port type, [7] mode, [8] period,
                // [9] placeholder whose Tag holds the chosen sub-devices.
                item.SubItems.Add(CommonResource.cUSPD);
                item.SubItems.Add(dts["nameuspd"].ToString());
                item.SubItems.Add("");
                item.SubItems.Add(dts["uspdid"].ToString());
                item.SubItems.Add(dts["idports"].ToString());
                item.SubItems.Add(dts["idtypeport"].ToString());
                // The value -1 in SubItems[7] marks a concentrator. CreateTask and the selection
                // handler branch on it.
                item.SubItems.Add("-1");
                item.SubItems.Add(dts["period"].ToString());

                // The text of SubItems[9] is only a marker. Its Tag starts as null, which means no
                // sub-devices are chosen.
                item.SubItems.Add("subItemsForRequest");
                item.ForeColor = dts["isactive"].ToString() == "1" ? Color.DarkGreen : Color.DarkMagenta;
                // Every concentrator passes the same type and mode, so its icon differs only by
                // the active flag.
                item.ImageIndex = GetImListIndx((int)MainVar.Devices.UNKNOWN, (int)MainVar.Mode.COMMON_SIDE, dts["isactive"].ToString() == "1");
                lvDevLst.Items.Add(item);
            }

            string strList1 = strList + " order by serial ";
            var strPortsSchets = strPorts;
            // Passed-in meter ids are joined into an SQL list, for example [4, 9] gives "4,9".
            var checkedFiders = fidersIds.Any() ? string.Join(",", fidersIds.Select(x => x.ToString()).ToArray()) : "";
            // Passed-in meter ids restrict the meter query. Otherwise the user's allowed meters
            // apply, unless that value is empty or "0".
            if (!string.IsNullOrEmpty(checkedFiders))
                strPortsSchets += " and f.idfiders in (" + checkedFiders + ")";
            else
            {
                var userFiders = MainVar.UserInfo.getAllowedFiders(dm);
                // In this branch checkedFiders is empty, so the user's allowed list alone
                // restricts meters. For example, "4,5" gives " and f.idfiders in (4,5)".
                if (!string.IsNullOrEmpty(userFiders) && userFiders != "0" && string.IsNullOrEmpty(checkedFiders))
                    strPortsSchets += " and f.idfiders in (" + userFiders + ")";
                if (string.IsNullOrEmpty(userFiders) && !string.IsNullOrEmpty(checkedFiders))
                    strPortsSchets += " and f.idfiders in (" + checkedFiders + ")";
                if (!string.IsNullOrEmpty(userFiders) && !string.IsNullOrEmpty(checkedFiders))
                    strPortsSchets += " and f.idfiders in (" + userFiders + "," + checkedFiders + ")";
            }
            sql = sqlSelectAllSchets + strPortsSchets + strList1;

            dts = dm.Select(sql);

            while (dts.Read())
            {
                // Mode 3 is labelled as a collecting device and mode 5 as a database. Any other
                // mode is labelled as a counter.
                var schMode = int.Parse(dts["schetMode"].ToString());
                var strMode = CommonResource.cCounter;
                if (schMode == 3)
                    strMode = CommonResource.lblCollectDevice;
                if (schMode == 5)
                    strMode = CommonResource.cDB;
                item = new ListViewItem("ID-" + dts["idSchet"] + ", SN - " + dts["Serial"])
                {
                    Name = dts["idSchet"].ToString(),
                    Group = lvDevLst.Groups[dts["idports"].ToString()]
                };
                item.SubItems.Add(strMode);
                item.SubItems.Add(dts["nametype"].ToString());
                // Rows in modes 3 and 5 leave the meter point column blank.
                if ((schMode == 3) || (schMode == 5))
                    item.SubItems.Add("");
                else
                    item.SubItems.Add(dts["NameFider"].ToString());
                // SubItems[4] holds idSchet. CreateTask puts it first in each pair of the job's
                // device list.
                item.SubItems.Add(dts["idSchet"].ToString());
                item.SubItems.Add(dts["idports"].ToString());
                item.SubItems.Add(dts["idtypeport"].ToString());
                item.SubItems.Add(schMode.ToString());
                item.SubItems.Add(dts["period"].ToString());
                item.SubItems.Add("subItemsForRequest");
                item.ForeColor = dts["isactive"].ToString() == "1" ? Color.DarkGreen : Color.DarkMagenta;
                // The icon comes from the meter's type id and mode through GetImListIndx.
                item.ImageIndex = GetImListIndx(int.Parse(dts["idtypeschet"].ToString()), schMode, dts["isactive"].ToString() == "1");
                lvDevLst.Items.Add(item);
            }
            // The handlers are reattached only after all rows exist, so no check or selection
            // logic ran during the rebuild.
            dts.Close();
            lvDevLst.SelectedIndexChanged += lvDevLst_SelectedIndexChanged;
            lvDevLst.ItemChecked += lvDevLst_ItemChecked;
            // When ports were passed in, every row is checked once the handlers are back, so the
            // cascade logic runs for each of them.
            if (portIds.Any())
                lvDevLst.Items.Cast<ListViewItem>()
                        .ToList()
                        .ForEach(item1 => { item1.Checked = true; });
        }

        /// <summary>
        /// This snapshots each meter's current USE_DUMP and SHOW_SQL values into lstLogParams as
        /// the array {idschet, idfiders, dump, sql}, using int.MinValue for a missing value. It
        /// then overwrites both flags with the checkbox states for the duration of the poll.
        /// </summary>
        void GetUsersLogState(string objlist, ref List<int[]> lstLogParams)
        {
            // The caller's list is reused, so any earlier snapshot is discarded.
            lstLogParams.Clear();
            // objlist comes from GetObjStr, where ids inside a group are joined by spaces.
            // Replacing the spaces with commas turns it into an SQL IN list.
            objlist = objlist.Replace(" ", ",");
            var dt = dm.ExecQryNE("select * from t_schet s left join t_schetparam p on s.idschet=p.idschet and (paramname='USE_DUMP' or paramname='SHOW_SQL') " +
                                  "where dt_end is null and s.idschet in ({0}) order by s.idschet", objlist);
            // -1 cannot equal a real meter id, so the first row always opens a new entry.
            int idschet = -1;
            if (dt != null)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    int id = Convert.ToInt32(dr["idschet"]);
                    // The left join yields one row per existing parameter, and the query is
                    // ordered by idschet. A new array entry is opened only when the meter id
                    // changes, and later rows fill in slot 2 or 3 of the last entry.
                    if (id != idschet)
                    {
                        idschet = id;
                        // For example, meter 12 with USE_DUMP 1 and no SHOW_SQL row ends as {12,
                        // its idfiders, 1, int.MinValue}.
                        lstLogParams.Add(new[] { idschet, Convert.ToInt32(dr["idfiders"]), int.MinValue, int.MinValue });
                    }
                    var param = dr["paramname"].ToString();
                    if (param == "USE_DUMP" && dr["val"] != DBNull.Value)
                        lstLogParams[lstLogParams.Count - 1][2] = Convert.ToInt32(dr["val"]);
                    if (param == "SHOW_SQL" && dr["val"] != DBNull.Value)
                        lstLogParams[lstLogParams.Count - 1][3] = Convert.ToInt32(dr["val"]);
                }
            }
            // Установка значений для логов на время действия запроса
            try
            {
                // The old rows are removed before new ones are written, so each meter ends up with
                // exactly the checkbox values. A checked box is stored as 1 and an unchecked one
                // as 0.
                dm.ExecCommand("delete from t_schetparam where paramname in ('USE_DUMP', 'SHOW_SQL') and idschet in ({0})", objlist);
            }
            catch
            {
            }
            // Only meters returned by the query above get new rows, so meters with dt_end set are
            // left alone.
            foreach (var arr in lstLogParams)
            {
                var fId = arr[0];
                try
                {
                    dm.ExecCommand("insert into t_schetparam values({0},'USE_DUMP',{1},null)", fId, Convert.ToInt32(chkbDumpLog.Checked));
                    dm.ExecCommand("insert into t_schetparam values({0},'SHOW_SQL',{1},null)", fId, Convert.ToInt32(chkbDumpSql.Checked));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The list holds pairs of entries: an id, then either null or an ArrayList of sub-ids. The
        /// index is advanced twice per loop. For example, [7, null, 9, [11, 12]] gives "7,9 11 12".
        /// </summary>
        string GetObjStr(ArrayList lst)
        {
            // Ids are joined through string concatenation, and each value uses its ToString text.
            string objstr = "";
            for (int n = 0; n < lst.Count; n++)
            {
                objstr += lst[n];
                n++;
                if (lst[n] != null)
                    objstr = ((ArrayList)lst[n]).Cast<object>().Aggregate(objstr, (current, lst2) => current + " " + (lst2 != null ? lst2.ToString() : null));
                objstr += ",";
            }

            // This drops the comma left after the last pair. An empty list gives an empty string.
            if (objstr.Length > 0 && objstr[objstr.Length - 1] == ',')
                objstr = objstr.Remove(objstr.Length - 1);

            return objstr;
        }

        /// <summary>
        /// This queues one job row and returns its id, or -1 with err filled in. The read options
        /// are committed before the insert, and on failure they are rolled back with
        /// CommitOldParams.
        /// </summary>
        private int AddRemoteTask(int idPort, ArrayList lst, ref string err, int isdone, ReadOptions readOptions)
        {
            // Any exception from committing, the id lookup or the insert ends in the catch below,
            // so a failed insert leaves the options as they were.
            try
            {
                // The options are committed before the row is inserted, so they are already in
                // place by the time the job row exists.
                if (readOptions != null)
                    readOptions.CommitNewParams();
                // The new id comes from the current maximum idTask in RemoteTasks.
                int id = dm.GetMaxInt("idTask", "RemoteTasks");
                string objstr = GetObjStr(lst);
                string suff = "";
                // A period is passed only when both dates are set. It is appended to DevList as "
                // $PERIOD<start>-<stop>", with the spaces inside each date turned into underscores
                // so the list stays split by spaces.
                if (readOptions != null && readOptions.StartPeriodDate.HasValue && readOptions.StopPeriodDate.HasValue)
                    suff = " $PERIOD" + readOptions.StartPeriodDate.Value.ToString(MainVar.cDTime).Replace(' ', '_') + "-" +
                           readOptions.StopPeriodDate.Value.ToString(MainVar.cDTime).Replace(' ', '_');
                // The isdone column is seeded with the task type byte, so a request, a monitoring
                // job and a ping each start from their own type value.
                dm.ExecCommand("Insert Into RemoteTasks (idTask, idPort, DevList, dtStart, isdone) values ({0},{1},'{2}',{3},{4})",
                    id, idPort, objstr + suff,
                    MainVar.DateToDateTimeFormat(dm.GetDBDateTime()), isdone);
                return id;
            }
            catch (Exception ex)
            {
                if (readOptions != null)
                    readOptions.CommitOldParams();
                err = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// The abort button is enabled after a request. CreateTask returns true even if every port
        /// was skipped.
        /// </summary>
        private void BtApply_Click(object sender, EventArgs e)
        {
            if (CreateTask((byte)MainVar.TaskType.Request))
            {
                if (!btAbortTask.Enabled)
                    btAbortTask.Enabled = true;
            }
        }

        /// <summary>
        /// This creates one job per communication port among the checked devices. A port that
        /// already has a tracked job is reported and skipped, and the other ports still go ahead.
        /// </summary>
        bool CreateTask(byte taskType)
        {
            // If MainVar.RequesterWorking(0) reports false, nothing is queued and the user is told
            // why.
            if (!MainVar.RequesterWorking(0))
            {
                Err.ShowError(CommonResource.mAttention, CommonResource.mPollerLaunchErr);
                return false;
            }
            // With no checked rows, the method stops here and returns false.
            if (lvDevLst.CheckedItems.Count == 0)
            {
                Err.ShowError(CommonResource.mAttention, CommonResource.mChoosePollDevice);
                return false;
            }

            // Checked rows are grouped by the port id in SubItems[5], and each group becomes one
            // job.
            lvDevLst.CheckedItems.Cast<ListViewItem>()
                    .GroupBy(x => x.SubItems[5].Text)
                    .ToList()
                    .ForEach(group =>
                    {
                        // The mode is taken from the first row of the group only. A port with
                        // several rows is therefore judged by that row when deciding on read
                        // options.
                        var m = group.FirstOrDefault();
                        int portId = int.Parse(m.SubItems[5].Text);
                        int schetMode = int.Parse(m.SubItems[7].Text);
                        // Ended jobs leave the tasks list on the timer tick, so a port can be used
                        // again once its job has finished or gone Old.
                        if (tasks.Exists(x => x.IdPort == portId))
                        {
                            Err.ShowError(CommonResource.mAttention, CommonResource.mTaskAlreadyExists, tasks.Find(x => x.IdPort == portId).ToString());
                            // Returning from the lambda skips only this port. CreateTask still
                            // returns true.
                            return;
                        }

                        ArrayList lst = new ArrayList();
                        foreach (ListViewItem devItem in group)
                        {
                            // The device id from SubItems[4] goes first in each pair.
                            lst.Add(int.Parse(devItem.SubItems[4].Text));
                            // Each device adds its id and then the Tag of SubItems[9], the
                            // ArrayList of chosen sub-devices or null. That is the pair layout
                            // GetObjStr expects.
                            lst.Add(devItem.SubItems[9].Tag);
                        }

                        ReadOptions ro = null;
                        // Read options are offered only for a single non-concentrator device and
                        // never for a ping. If the dialog is cancelled while the settings window
                        // option is on, no job is created for that port.
                        if ((taskType != (int) MainVar.TaskType.Ping) && (group.Count() == 1) && (schetMode != -1))
                        {
                            // The options are built for the port and the single device id. Without
                            // the settings window option, they are still created and committed
                            // without a dialog.
                            ro = new ReadOptions(dm, portId, int.Parse(m.SubItems[4].Text));
                            if (chkbParamShow.Checked && ro.ShowDialog(this) != DialogResult.OK)
                                return;
                        }


                        // создаем задачу и устанавливаем параметры опроса (отслеживания)
                        Task tsk = new Task(dm);
                        // The timeout comes from the REMOTE_TASK_TIMEOUT parameter, with 60
                        // seconds as the default. It decides when a job that has not been picked
                        // up is shown as Old.
                        tsk.maxTimeOut = int.Parse(MainVar.GetParamStrV2("REMOTE_TASK_TIMEOUT", "60"));
                        // This starts empty and stays empty unless GetUsersLogState fills it
                        // below.
                        List<int[]> lstLogParams = new List<int[]>();
                        var objstr = GetObjStr(lst);
                        // Log flags are switched only for a plain request with the user log option
                        // on. For monitoring and ping the list stays empty, so nothing is restored
                        // later.
                        if (chkbUserLog.Checked && taskType == (byte)MainVar.TaskType.Request)
                            GetUsersLogState(objstr, ref lstLogParams);
                        string errMessage = ""; // кладем в errMessage сообщение об ошибке
                        // The task type byte is passed as the initial isdone value.
                        int addResult = AddRemoteTask(portId, lst, ref errMessage, taskType, ro);
                        if (addResult == -1)
                        {
                            Err.ShowError(CommonResource.mAttention, errMessage);
                            return;
                        }

                        // Init reads the row just inserted, which sets DtStart before it is shown
                        // in the message and the list below.
                        tsk.Init(addResult, portId);
                        tsk.ReadOptions = ro;
                        tsk.lstLogParams = lstLogParams;
                        // The same space-to-comma change as in GetUsersLogState, so the restore
                        // delete covers the same meter ids.
                        tsk.CheckedFidersList = objstr.Replace(" ", ",");
                        tasks.Add(tsk);

                        // Both the database start time and the local time are logged, so a gap
                        // between the two clocks is visible in the job log.
                        tsk.AddMessage(CommonResource.mTaskAdded + " [idTask=" + tsk.IdTask + " DtStart=" + tsk.DtStart + " Local time=" + DateTime.Now + "]");
                        MainVar.ToDbLog(MainVar.DbLogMessageType.ExecRemoteReq, portId, String.Format(CommonResource.logRemoteReqStart, portId));
                        ListViewItem item = new ListViewItem {Text = tsk.Name, Tag = tsk};
                        item.SubItems.Add(tsk.StateStr);
                        item.SubItems.Add(tsk.DtStart.ToString());
                        // The job row is named by port id, and its Tag is the Task that
                        // ShowTaskMessages looks up.
                        item.Name = portId.ToString();
                        lvLogType.Items.Add(item);
                        // Selecting the new row fires lvLogType_SelectedIndexChanged, which loads
                        // its full log and sets the abort button.
                        item.Selected = true;
                    });
            return true;
        }

        /// <summary>
        /// Stops polling first, so no tick can read a Task while the rows are being deleted.
        /// </summary>
        private void StopTimer()
        {
            RefreshTimer.Stop();

            tasks.ForEach(t => t.Delete());
            tasks.Clear();
        }

        /// <summary>
        /// The timer is stopped while a pass runs, because ReadFromBd can sleep five seconds. This
        /// way ticks do not pile up. It is started again even after an error.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshTimer.Stop();
            try
            {
                // Ended jobs are collected here during the loop.
                List<Task> list = new List<Task>();
                foreach (Task t in tasks)
                {
                    t.ReadFromBd();
                    // State is read again after ReadFromBd, which is one more database time query
                    // per job on each tick.
                    switch (t.State)
                    {
                        case Task.TaskState.Finished:
                            t.AddMessage(CommonResource.mTaskEnded);
                            list.Add(t);
                            break;
                        case Task.TaskState.Old:
                            // The message shows the database time and the timeout in force, so the
                            // user can see why the job was judged Old.
                            t.AddMessage(CommonResource.mTimeTaskErr + " [DB time=" + dm.GetDBDateTime() + " REMOTE_TASK_TIMEOUT=" + t.maxTimeOut + "]");
                            list.Add(t);
                            break;
                    }
                    // This runs after the end message is added, so the last text appears in the
                    // same pass.
                    ShowTaskMessages(t);
                }
                // Finished and Old jobs are removed after the loop rather than inside it, because
                // removing during the foreach would break the enumeration.
                tasks.RemoveAll(list.Contains);
            }
            catch (Exception ex)
            {
                // An error stops the current pass, and jobs later in the list wait for the next
                // tick.
                Err.ShowError(CommonResource.mDeletedTasksErr, ex.Message, ex.StackTrace);
            }
            RefreshTimer.Start();
        }

        /// <summary>
        /// New log text is appended only when this job is the selected row. The state and time
        /// columns are refreshed for every job.
        /// </summary>
        private void ShowTaskMessages(Task task)
        {
            // The job row is found by Tag reference. If btnClean removed the rows, nothing is
            // shown, but the job is still polled.
            ListViewItem item = lvLogType.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == task);
            if (item == null)
                return;
            ListViewItem selected = (lvLogType.SelectedItems.Count > 0) ? lvLogType.SelectedItems[0] : null;
            // The whole text box is rebuilt from its current text on every call, even when nothing
            // is appended.
            var strb = new StringBuilder(LogFileEdit.Text);
            if (selected == item)
            {
                strb.Append(task.GetLogsToDisplay());
            }
            LogFileEdit.Text = strb.ToString();
            // Above 1000 lines, the first 500 are dropped to keep the text box small.
            if (LogFileEdit.Lines.Length > 1000)
            {
                LogFileEdit.Lines = LogFileEdit.Lines.Skip(500).ToArray();
                GC.Collect();
            }
            // The caret is moved to the end, so the newest line stays in view.
            LogFileEdit.SelectionStart = LogFileEdit.TextLength;
            LogFileEdit.ScrollToCaret();
            // The state and time columns are updated for every tracked job on each tick, selected
            // or not.
            item.SubItems[1].Text = task.StateStr;
            item.SubItems[2].Text = task.LastLogShown.ToString();
        }

        /// <summary>
        /// Returns a flat list of pairs [idschet, serial, ...] for current meters whose meter
        /// points are slaves of the given meter's point. If the query fails, the error is shown and
        /// whatever was read is returned.
        /// </summary>
        public ArrayList GetSlaves(int masterId)
        {
            ArrayList lst = new ArrayList();
            try
            {
                var dts = dm.Select($@"select idschet, serial from t_schet where dt_end is null and idfiders in 
                                (select idslave from t_fiderlink where idmaster = (select idfiders from t_schet where idschet = {masterId})) 
                                order by serial");
                while (dts.Read())
                {
                    lst.Add(dts[0]);
                    lst.Add(dts[1]);
                }
            }
            catch (Exception ex)
            {
                Err.ShowError(CommonResource.cError, ex.ToString());
            }
            return lst;
        }

        /// <summary>
        /// Returns a flat list of pairs [idSchet, np, ...] for active current meters with a
        /// non-empty np that belong to the concentrator with this asdu. The list is ordered by
        /// serial.
        /// </summary>
        public ArrayList GetMeterList(string asdu)
        {
            ArrayList lst = new ArrayList();
            try
            {
                var dts = dm.Select(string.Format(@"select s.idSchet, s.np from t_schet s, t_fiders f, t_sostavUSPD su, t_systemuspd u 
                                where s.idfiders = f.idFiders and f.idfiders=su.idfiders and su.iduspd = u.iduspd and u.asdu = {0} 
                                and s.dt_end is null and s.np is not null and s.np <> '' and s.isactive=1 order by serial", asdu));
                while (dts.Read())
                {
                    lst.Add(dts["idSchet"]);
                    lst.Add(dts["np"]);
                }
            }
            catch (Exception ex)
            {
                Err.ShowError(CommonResource.cError, ex.ToString());
            }
            return lst;
        }

        private void lvDevLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDevLst.SelectedItems.Count == 0)
                return;
            int schMode = int.Parse(lvDevLst.SelectedItems[0].SubItems[7].Text);

            // The sub-device list is cleared on every selection. Modes other than -1, 2, 3 and 5
            // leave it empty.
            lvExtDevs.Items.Clear();
            switch (schMode)
            {
                // For a concentrator row, its meters are listed by their np value, and the saved
                // choices are re-checked by name.
                case -1: // УСПД
                    string asdu = lvDevLst.SelectedItems[0].Name;
                    var lst = GetMeterList(asdu); // список приборов принадлежащих этому УСПД
                    // Each pair yields one item, and Count / 2 drops an unpaired last value. The
                    // item is named by np, which is what the saved choices hold for concentrators.
                    for (int i = 0; i < lst.Count / 2; i++)
                    {
                        ListViewItem item = new ListViewItem { Text = String.Format(CommonResource.cMeterAndNP, lst[2 * i], lst[2 * i + 1]), Name = lst[2 * i + 1].ToString() };
                        lvExtDevs.Items.Add(item);
                    }
                    var objLst = lvDevLst.SelectedItems[0].SubItems[9].Tag;
                    for (int i = 0; (objLst != null) && (i < ((ArrayList)objLst).Count); i++)
                        lvExtDevs.Items[((ArrayList)objLst)[i].ToString()].Checked = true;
                    break;

                case 2:
                case 3:
                case 5:
                    // Here lvDevLst item names hold idSchet, so the value is a meter id even
                    // though it is named portId. It is used to find the slave meters.
                    int portId = int.Parse(lvDevLst.SelectedItems[0].Name);
                    var lst1 = GetSlaves(portId); // список приборов принадлежащих этому Приемнику
                    // The update flag mutes the sub-device check handlers while items are being
                    // added.
                    update = true;
                    lvExtDevs.SuspendLayout();
                    for (int i = 0; i < lst1.Count / 2; i++)
                    {
                        // Here the item name is idschet, so saved choices for these rows are meter
                        // ids.
                        ListViewItem item = new ListViewItem { Text = String.Format(CommonResource.cMeterAndSerial, lst1[2 * i], lst1[2 * i + 1]), Name = lst1[2 * i].ToString(), ImageIndex = 0 };
                        lvExtDevs.Items.Add(item);
                    }
                    lvExtDevs.ResumeLayout();
                    update = false;
                    var objLst1 = lvDevLst.SelectedItems[0].SubItems[9].Tag;
                    for (int i = 0; (objLst1 != null) && (i < ((ArrayList)objLst1).Count); i++)
                        lvExtDevs.Items[((ArrayList)objLst1)[i].ToString()].Checked = lvDevLst.SelectedItems[0].Checked;
                    // This resyncs the select-all toggle and the saved list with the checkboxes
                    // just set.
                    checkValidate();
                    break;
            }
            // The monitor button reflects whether this port's job is currently in the Monitoring
            // state.
            int id = int.Parse(lvDevLst.SelectedItems[0].SubItems[5].Text);
            Task tsk = tasks.FirstOrDefault(x => x.IdPort == id);
            btMonitor.Checked = (tsk != null) && (tsk.State == Task.TaskState.Monitoring);
        }

        /// <summary>
        /// This sets the select or clear toggle from the list that is showing. It then rebuilds the
        /// selected row's ArrayList from the sub-device checkboxes. A null list or no selection
        /// throws, and that is ignored.
        /// </summary>
        private void checkValidate()
        {
            // With no sub-devices shown, the toggle follows the device rows instead.
            if (lvExtDevs.Items.Count == 0)
            {
                if (lvDevLst.Items.Cast<ListViewItem>().Any(item => !item.Checked))
                {
                    btSelGroup.Text = CommonResource.lblChooseAll;
                    btSelGroup.Tag = "1";
                }
                else
                {
                    btSelGroup.Text = CommonResource.lblUnchooseAll;
                    btSelGroup.Tag = "0";
                }
            }
            else
            {
                if (lvExtDevs.Items.Cast<ListViewItem>().Any(item => !item.Checked))
                {
                    btSelGroup.Text = CommonResource.lblChooseAll;
                    btSelGroup.Tag = "1";
                }
                else
                {
                    btSelGroup.Text = CommonResource.lblUnchooseAll;
                    btSelGroup.Tag = "0";
                }

                try
                {
                    // The list is edited in place, so the Tag of the selected row sees the change.
                    ArrayList lst = (ArrayList)lvDevLst.SelectedItems[0].SubItems[9].Tag; // объекты для запроса
                    for (int i = 0; i < lvExtDevs.Items.Count; i++)
                    {
                        if (lst.Contains(lvExtDevs.Items[i].Name) && !lvExtDevs.Items[i].Checked)
                            lst.Remove(lvExtDevs.Items[i].Name);
                        if (!lst.Contains(lvExtDevs.Items[i].Name) && lvExtDevs.Items[i].Checked)
                            lst.Add(lvExtDevs.Items[i].Name);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The position is saved only while the container is enabled.
        /// </summary>
        private void splDevs_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splDevs.Enabled)
                Config.Instance.deviceListSplitter = splDevs.SplitterDistance;
        }

        /// <summary>
        /// Cleared by btSelGroup_Click while clearing everything, so lvExtDevs_ItemCheck leaves the
        /// saved list alone during that action.
        /// </summary>
        bool need_check = true;
        /// <summary>
        /// This mirrors a sub-device check into the selected row's ArrayList in SubItems[9]. It
        /// also keeps the parent row checked while any sub-device is checked, and it detaches
        /// lvDevLst_ItemChecked so that the parent change does not cascade back.
        /// </summary>
        private void lvExtDevs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!need_check)
                return;
            if (update)
                return;

            if (lvDevLst.SelectedItems.Count == 0)
                return;
            // The list is created on the first sub-device check, so the Tag stays null for rows
            // that were never refined.
            if (lvDevLst.SelectedItems[0].SubItems[9].Tag == null)
                lvDevLst.SelectedItems[0].SubItems[9].Tag = new ArrayList();
            ArrayList lst = (ArrayList)lvDevLst.SelectedItems[0].SubItems[9].Tag;
            if (e.NewValue == CheckState.Checked)
            {
                lvDevLst.ItemChecked -= lvDevLst_ItemChecked;
                // The parent is checked with its handler detached. Otherwise lvDevLst_ItemChecked
                // would check every sub-device and uncheck rows from other ports.
                lvDevLst.SelectedItems[0].Checked = true;
                lvDevLst.ItemChecked += lvDevLst_ItemChecked;
                if (!lst.Contains(lvExtDevs.Items[e.Index].Name))
                    lst.Add(lvExtDevs.Items[e.Index].Name);
            }
            else
            {
                // CheckedItems still counts the item being unchecked, because ItemCheck fires
                // before the change. A count of 1 therefore means the last checked sub-device is
                // going away.
                if (lvExtDevs.CheckedItems.Count == 1)
                {
                    lvDevLst.ItemChecked -= lvDevLst_ItemChecked;
                    lvDevLst.SelectedItems[0].Checked = false;
                    lvDevLst.ItemChecked += lvDevLst_ItemChecked;
                    if (lst.Contains(lvExtDevs.Items[e.Index].Name))
                        lst.Remove(lvExtDevs.Items[e.Index].Name);
                }
                else
                {
                    // More sub-devices stay checked, so the parent row stays checked.
                    lst.Remove(lvExtDevs.Items[e.Index].Name);
                }
            }
        }

        /// <summary>
        /// Tag "1" means select all and "0" means clear all. need_check follows the action, so the
        /// ItemCheck sync runs only while selecting.
        /// </summary>
        private void btSelGroup_Click(object sender, EventArgs e)
        {
            need_check = false;
            // Tag "1" selects everything and any other tag clears.
            var check = btSelGroup.Tag.ToString() == "1";
            need_check = check;
            // With no sub-devices, every device row is toggled with the cascade handler detached,
            // so other ports are not unchecked.
            if (lvExtDevs.Items.Count == 0)
            {
                lvDevLst.ItemChecked -= lvDevLst_ItemChecked;
                foreach (ListViewItem item in lvDevLst.Items)
                {
                    item.Checked = check;
                }
                lvDevLst.ItemChecked += lvDevLst_ItemChecked;
            }
            else
            {
                lvDevLst.ItemChecked -= lvDevLst_ItemChecked;
                try
                {
                    lvDevLst.SelectedItems[0].Checked = check;
                }
                catch (Exception)
                {
                    // If no device row is selected, the first row is selected so the parent
                    // checkbox can be set.
                    lvDevLst.Items[0].Selected = true;
                    lvDevLst.SelectedItems[0].Checked = check;
                }

                lvDevLst.ItemChecked += lvDevLst_ItemChecked;
                // The sub-devices are toggled after the parent. lvExtDevs_ItemChecked then
                // rebuilds the saved list from the checkboxes.
                foreach (ListViewItem item in lvExtDevs.Items)
                {
                    item.Checked = check;
                }
            }
            // The tag is flipped, and checkValidate then recomputes the text and tag from the real
            // check states.
            btSelGroup.Tag = check ? "0" : "1";
            checkValidate();
            need_check = true;
        }

        /// <summary>
        /// StopTimer deletes every tracked job row and restores the log flags and options before
        /// the connection is closed. A connection passed in from outside is left open.
        /// </summary>
        private void RemoteRequester_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The rows of the tracked jobs are deleted and their settings restored before the
            // connection may be closed.
            StopTimer();
            if (!useExtDm)
            {
                dm.Disconnect();
            }
        }

        /// <summary>
        /// Only a connection the form made itself is released here.
        /// </summary>
        private void RemoteRequester_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!useExtDm)
            {
                dm = null;
            }
            this.Dispose();
            // The form is disposed by hand after closing, then the thread sleeps briefly and a
            // collection is forced.
            Thread.Sleep(50);
            GC.Collect();
        }

        private void LogSplit_SplitterMoved(object sender, SplitterEventArgs e)
        {
            Config.Instance.logSplitter = this.LogSplit.SplitterDistance;
        }

        /// <summary>
        /// When the button is unchecked, the job on the selected row's port is stopped. Otherwise a
        /// Monitoring job is created, and the button stays checked only if CreateTask returns true.
        /// </summary>
        private void btMonitor_Click(object sender, EventArgs e)
        {
            if (!btMonitor.Checked) // нажали кнопку остановки мониторинга
            {
                if (lvDevLst.SelectedItems.Count == 0)
                {
                    Err.ShowError(CommonResource.errSelectStopMonitor);
                    return;
                }
                int id = int.Parse(lvDevLst.SelectedItems[0].SubItems[5].Text);
                Task tsk = tasks.FirstOrDefault(x => x.IdPort == id);
                if (tsk != null)
                    tsk.Stop();
                btMonitor.Checked = false;
            }
            else
            {
                btMonitor.Checked = CreateTask((byte)MainVar.TaskType.Monitoring);
            }
        }

        /// <summary>
        /// The poller warning does not block loading. The selection handler runs once with an empty
        /// job list, which only disables abort, and then the device list is built.
        /// </summary>
        private void RemoteRequester_Load(object sender, EventArgs e)
        {
            MainVar.FixFormIcon(this);
            if (!MainVar.RequesterWorking(0))
            {
                Err.ShowError(CommonResource.cWarning + "!", CommonResource.mPollerLaunchErr);
            }
            lvLogType_SelectedIndexChanged(sender, e);
            RefreshDevList(ports, strFiders);
        }

        /// <summary>
        /// The form closes unless the remote-request function is allowed or the user has one of the
        /// two full access levels to the requester.
        /// </summary>
        private void RemoteRequester_Shown(object sender, EventArgs e)
        {
            bool logged;
            if (!MainVar.UserInfo.IsFuncAllowed(dm, UserFunctions.RemoteReq, out logged) &&
                MainVar.UserInfo.getAppAccess(AppList.REQUESTER) != AppAccess.FULL_ACCESS &&
                MainVar.UserInfo.getAppAccess(AppList.REQUESTER) != AppAccess.FULL_ACCESS_NOUSER)
            {
                Err.ShowError(CommonResource.cWarning + "!", CommonResource.mPermissionDenied);
                this.Close();
            }
        }

        /// <summary>
        /// The job row whose full log is currently in the text box.
        /// </summary>
        ListViewItem lastitem;
        private void lvLogType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Abort is disabled first, so it stays off when nothing is selected.
            btAbortTask.Enabled = false;
            if (lvLogType.SelectedItems.Count == 0)
                return;
            var item = lvLogType.SelectedItems[0];
            var tsk = (Task)item.Tag;
            // Abort is offered only for Added, Working or WaitDecision jobs. Each State read costs
            // one database time query.
            btAbortTask.Enabled = tsk.State == Task.TaskState.Working || tsk.State == Task.TaskState.Added || tsk.State == Task.TaskState.WaitDecision;
            // The full log is reloaded only when the selection changes to another job.
            if (lastitem == item)
                return;
            lastitem = item;
            LogFileEdit.Clear();
            LogFileEdit.Text = tsk.GetLogsAll();
        }

        /// <summary>
        /// This clears only the display. The tracked jobs stay in the tasks list and are still
        /// polled and deleted on close.
        /// </summary>
        private void btnClean_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, CommonResource.qClearRemoteTasks,
                    CommonResource.cQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                lvLogType.Items.Clear();
                LogFileEdit.Clear();
                btAbortTask.Enabled = false;
            }
        }

        /// <summary>
        /// The _ItemChecked flag blocks re-entry, since unchecking other rows here fires this
        /// handler again. The update flag tells the sub-device handlers to ignore the cascaded
        /// checks.
        /// </summary>
        public void lvDevLst_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // update is set for the whole handler, so sub-device checks changed here do not edit
            // the saved list through lvExtDevs_ItemChecked.
            update = true;
            if (!_ItemChecked)
            {
                _ItemChecked = true;
                // Selecting the row fires lvDevLst_SelectedIndexChanged, which refills lvExtDevs
                // before the loop below sets their checks.
                e.Item.Selected = true;
                // отменяем отметку запросов на других устройствах
                if (lvDevLst.CheckedItems.Count > 1 && !strFiders.Any())
                {
                    // Rows in other port groups are unchecked, so one action normally covers one
                    // port. When meter ids were passed in, several ports may stay checked.
                    var gr = e.Item.Group;
                    foreach (ListViewItem item in lvDevLst.CheckedItems)
                        if (item.Group != gr)
                            item.Checked = false;
                }
                // Every sub-device follows the parent's new check state.
                foreach (ListViewItem item in lvExtDevs.Items)
                {
                    item.Checked = e.Item.Checked;
                }
                _ItemChecked = false;
            }
            update = false;
        }

        /// <summary>
        /// Saves the width of the job list for the next time the form opens.
        /// </summary>
        private void splitContainerListDev_SplitterMoved(object sender, SplitterEventArgs e)
        {
            Config.Instance.taskListSplitter = this.taskListSplitter.SplitterDistance;
        }

        /// <summary>
        /// After confirmation, the table is cleared. The success message appears only when
        /// ExecCommand returns true.
        /// </summary>
        private void btnClearTasks_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CommonResource.msgConfirmTaskClear, CommonResource.msgTaskClear, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // This deletes every row in remotetasks, not just the jobs of this window.
            if (dm.ExecCommand("delete from remotetasks"))
                MessageBox.Show(CommonResource.msgDoneTaskClear, CommonResource.msgTaskClear);
        }

        /// <summary>
        /// Does the same work as the sub-device branch of checkValidate after each user check. It
        /// is muted while update is set.
        /// </summary>
        private void lvExtDevs_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (update)
                return;
            if (lvExtDevs.Items.Cast<ListViewItem>().Any(item => !item.Checked))
            {
                btSelGroup.Text = CommonResource.lblChooseAll;
                btSelGroup.Tag = "1";
            }
            else
            {
                btSelGroup.Text = CommonResource.lblUnchooseAll;
                btSelGroup.Tag = "0";
            }
            try
            {
                ArrayList lst = (ArrayList)lvDevLst.SelectedItems[0].SubItems[9].Tag; // объекты для запроса
                for (int i = 0; i < lvExtDevs.Items.Count; i++)
                {
                    if (lst.Contains(lvExtDevs.Items[i].Name) && !lvExtDevs.Items[i].Checked)
                        lst.Remove(lvExtDevs.Items[i].Name);
                    if (!lst.Contains(lvExtDevs.Items[i].Name) && lvExtDevs.Items[i].Checked)
                        lst.Add(lvExtDevs.Items[i].Name);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Abort changes only the database row. The timer sees the new state on a later tick.
        /// </summary>
        private void btAbortTask_Click(object sender, EventArgs e)
        {
            if (lvLogType.SelectedItems.Count == 0)
            {
                btAbortTask.Enabled = false;
                return;
            }
            try
            {
                // State is read once here, so both branches act on the same value.
                var taskId = ((Task)lvLogType.SelectedItems[0].Tag).IdTask;
                var state = ((Task)lvLogType.SelectedItems[0].Tag).State;
                // A running or monitoring job gets the Stop type in isdone. A job waiting for a
                // decision or not yet picked up is marked done with session -2, so no answer is
                // sent to it and no session takes it.
                if (state == Task.TaskState.Working || state == Task.TaskState.Monitoring)
                    dm.ExecCommand("Update RemoteTasks set isDone={0} where idTask={1}", (int) MainVar.TaskType.Stop, taskId);
                else if (state == Task.TaskState.WaitDecision || state == Task.TaskState.Added)
                    // если ожидали ответа от пользователя, то пометим задачу как "выполнена", чтобы ответ не послали
                    dm.ExecCommand("Update RemoteTasks set idSession=-2, isDone={0} where idTask={1}",
                        1, taskId);
                // The button is disabled after the update. Any failure is ignored and leaves the
                // button as it was.
                btAbortTask.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects and scrolls to the first sub-device whose text contains the trimmed search text.
        /// The match is case-sensitive, and empty input does nothing.
        /// </summary>
        private void btSubDevFind_Click(object sender, EventArgs e)
        {
            if (sender == btSubDevFind && txtSubDevFind.Text.Trim() != "")
            {
                var foundItem = -1;
                foreach (ListViewItem item in lvExtDevs.Items)
                {
                    if (lvExtDevs.Items[item.Index].SubItems[0].Text.Contains(txtSubDevFind.Text.Trim()))
                    {
                        foundItem = item.Index;
                        break;
                    }
                }
                if (foundItem >= 0)
                {
                    lvExtDevs.Items[foundItem].Selected = true;
                    lvExtDevs.Select();
                    lvExtDevs.EnsureVisible(foundItem);
                }
            }
        }

        private void lvLogType_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        /// <summary>
        /// Ping uses the same path as a request, but CreateTask offers no read options and changes
        /// no log flags for it.
        /// </summary>
        private void btPing_Click(object sender, EventArgs e)
        {
            if (CreateTask((byte)MainVar.TaskType.Ping))
            {
                if (!btAbortTask.Enabled)
                    btAbortTask.Enabled = true;
            }
        }

        /// <summary>
        /// Each checkbox handler stores its value in the config, so the choice is restored by the
        /// constructors next time.
        /// </summary>
        private void chkbParamShow_CheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.chkbParamShow = chkbParamShow.Checked;
        }

        /// <summary>
        /// The constructors also call this with null arguments, to set the dump and SQL boxes from
        /// the restored value.
        /// </summary>
        private void chkbUserLog_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbUserLog.Checked)
            {
                chkbDumpLog.Enabled = true;
                chkbDumpSql.Enabled = true;
            }
            else
            {
                chkbDumpLog.Enabled = false;
                chkbDumpSql.Enabled = false;
            }
            Config.Instance.chkbUserLog = chkbUserLog.Checked;
        }

        private void chkbDumpLog_CheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.chkbDumpLog = chkbDumpLog.Checked;
        }

        private void chkbDumpSql_CheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.chkbDumpSql = chkbDumpSql.Checked;
        }

        #region Designer

        /// <summary>
        /// The jobs this window is tracking. The timer polls them and closing the form deletes
        /// their rows.
        /// </summary>
        private List<Task> tasks = new List<Task>();
        /// <summary>
        /// Port ids given to the constructor. Empty means no explicit port filter in
        /// RefreshDevList.
        /// </summary>
        private List<int> ports = new List<int>();
        /// <summary>
        /// Meter ids given to the constructor. Empty means the user's allowed meters apply.
        /// </summary>
        private List<int> strFiders = new List<int>();
        
        private KryptonPanel kryptonPanel1;
        private KryptonPanel mainDevPan;

        /// <summary>
        /// Owns the timer and image lists so Dispose can release them.
        /// </summary>
        private IContainer components;

        private KryptonPanel pnl;
        public System.Windows.Forms.Panel panDevsLeft;
        public ListView lvDevLst;
        public ColumnHeader name;
        private ColumnHeader dev;
        public ColumnHeader devType;
        private Button btnSubDevsDown;
        private Button btnSubDevsUp;
        /// <summary>
        /// The designer enables it with a 1000 ms interval, so polling starts without an explicit
        /// Start call.
        /// </summary>
        public System.Windows.Forms.Timer RefreshTimer;
        public System.Windows.Forms.TextBox LogFileEdit;
        private ListView lvExtDevs;
        private KryptonButton btApply;
        private ColumnHeader FiderName;
        private KryptonCheckButton btMonitor;
        private KryptonSplitContainer LogSplit;
        private KryptonSplitContainer splDevs;
        private KryptonPanel panelExtDevs;
        private KryptonLabel lblDeviceCounters;
        private KryptonSplitContainer taskListSplitter;
        private KryptonPanel kryptonPanel2;
        private ListView lvLogType;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private KryptonButton btnClean;
        private KryptonPanel kryptonPanel3;
        private KryptonLabel lblTasksList;
        private KryptonButton btAbortTask;
        private KryptonButton btSelGroup;
        private KryptonButton btSubDevFind;
        private KryptonTextBox txtSubDevFind;
        private KryptonButton btPing;
        private KryptonButton btnClearTasks;
        private KryptonCheckBox chkbParamShow;
        private KryptonCheckBox chkbUserLog;
        private KryptonCheckBox chkbDumpSql;
        private KryptonCheckBox chkbDumpLog;

        /// <summary>
        /// Releases the designer components and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer builds the controls, layout and handler wiring here. RefreshDevList
        /// replaces the two designer groups and SetLang replaces the captions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ImageList imList;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteRequester));
            ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("УСПД", System.Windows.Forms.HorizontalAlignment.Left);
            ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Счетчики", System.Windows.Forms.HorizontalAlignment.Left);
            ImageList imListMonitor;
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.mainDevPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panDevsLeft = new System.Windows.Forms.Panel();
            this.LogSplit = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.splDevs = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.lvDevLst = new System.Windows.Forms.ListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.dev = new System.Windows.Forms.ColumnHeader();
            this.devType = new System.Windows.Forms.ColumnHeader();
            this.FiderName = new System.Windows.Forms.ColumnHeader();
            this.lvExtDevs = new System.Windows.Forms.ListView();
            this.panelExtDevs = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chkbDumpSql = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkbDumpLog = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.txtSubDevFind = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btSelGroup = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btSubDevFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSubDevsUp = new System.Windows.Forms.Button();
            this.btnSubDevsDown = new System.Windows.Forms.Button();
            this.lblDeviceCounters = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chkbUserLog = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkbParamShow = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.taskListSplitter = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lvLogType = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblTasksList = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnClean = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.LogFileEdit = new System.Windows.Forms.TextBox();
            this.pnl = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnClearTasks = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btPing = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btAbortTask = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btMonitor = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btApply = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            imList = new System.Windows.Forms.ImageList(this.components);
            imListMonitor = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainDevPan)).BeginInit();
            this.mainDevPan.SuspendLayout();
            this.panDevsLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogSplit.Panel1)).BeginInit();
            this.LogSplit.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogSplit.Panel2)).BeginInit();
            this.LogSplit.Panel2.SuspendLayout();
            this.LogSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splDevs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splDevs.Panel1)).BeginInit();
            this.splDevs.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splDevs.Panel2)).BeginInit();
            this.splDevs.Panel2.SuspendLayout();
            this.splDevs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelExtDevs)).BeginInit();
            this.panelExtDevs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskListSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskListSplitter.Panel1)).BeginInit();
            this.taskListSplitter.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskListSplitter.Panel2)).BeginInit();
            this.taskListSplitter.Panel2.SuspendLayout();
            this.taskListSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl)).BeginInit();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // imList
            // 
            imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
            imList.TransparentColor = System.Drawing.Color.Silver;
            imList.Images.SetKeyName(0, "remote.png");
            imList.Images.SetKeyName(1, "port.gif");
            // 
            // imListMonitor
            // 
            imListMonitor.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imListMonitor.ImageStream")));
            imListMonitor.TransparentColor = System.Drawing.Color.Silver;
            imListMonitor.Images.SetKeyName(0, "Play-1-Hot-icon.png");
            imListMonitor.Images.SetKeyName(1, "toolbar_stop.gif");
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.mainDevPan);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.kryptonPanel1.Size = new System.Drawing.Size(1173, 703);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // mainDevPan
            // 
            this.mainDevPan.Controls.Add(this.panDevsLeft);
            this.mainDevPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainDevPan.Location = new System.Drawing.Point(0, 0);
            this.mainDevPan.Name = "mainDevPan";
            this.mainDevPan.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.mainDevPan.Size = new System.Drawing.Size(1173, 703);
            this.mainDevPan.TabIndex = 30;
            // 
            // panDevsLeft
            // 
            this.panDevsLeft.Controls.Add(this.LogSplit);
            this.panDevsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDevsLeft.Location = new System.Drawing.Point(0, 0);
            this.panDevsLeft.Name = "panDevsLeft";
            this.panDevsLeft.Size = new System.Drawing.Size(1173, 703);
            this.panDevsLeft.TabIndex = 3;
            // 
            // LogSplit
            // 
            this.LogSplit.Cursor = System.Windows.Forms.Cursors.Default;
            this.LogSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogSplit.Location = new System.Drawing.Point(0, 0);
            this.LogSplit.Name = "LogSplit";
            this.LogSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // LogSplit.Panel1
            // 
            this.LogSplit.Panel1.Controls.Add(this.splDevs);
            // 
            // LogSplit.Panel2
            // 
            this.LogSplit.Panel2.Controls.Add(this.taskListSplitter);
            this.LogSplit.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.LogSplit.Size = new System.Drawing.Size(1173, 703);
            this.LogSplit.SplitterDistance = 381;
            this.LogSplit.TabIndex = 3;
            this.LogSplit.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.LogSplit_SplitterMoved);
            // 
            // splDevs
            // 
            this.splDevs.Cursor = System.Windows.Forms.Cursors.Default;
            this.splDevs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splDevs.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splDevs.Location = new System.Drawing.Point(0, 0);
            this.splDevs.Name = "splDevs";
            this.splDevs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splDevs.Panel1
            // 
            this.splDevs.Panel1.Controls.Add(this.lvDevLst);
            // 
            // splDevs.Panel2
            // 
            this.splDevs.Panel2.Controls.Add(this.lvExtDevs);
            this.splDevs.Panel2.Controls.Add(this.panelExtDevs);
            this.splDevs.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.splDevs.Size = new System.Drawing.Size(1173, 381);
            this.splDevs.SplitterDistance = 288;
            this.splDevs.TabIndex = 2;
            this.splDevs.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splDevs_SplitterMoved);
            // 
            // lvDevLst
            // 
            this.lvDevLst.CheckBoxes = true;
            this.lvDevLst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.dev,
            this.devType,
            this.FiderName});
            this.lvDevLst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDevLst.FullRowSelect = true;
            this.lvDevLst.GridLines = true;
            listViewGroup1.Header = "УСПД";
            listViewGroup1.Name = "uspds";
            listViewGroup2.Header = "Счетчики";
            listViewGroup2.Name = "metters";
            this.lvDevLst.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvDevLst.HideSelection = false;
            this.lvDevLst.Location = new System.Drawing.Point(0, 0);
            this.lvDevLst.MultiSelect = false;
            this.lvDevLst.Name = "lvDevLst";
            this.lvDevLst.ShowGroups = false;
            this.lvDevLst.Size = new System.Drawing.Size(1173, 288);
            this.lvDevLst.SmallImageList = imList;
            this.lvDevLst.TabIndex = 0;
            this.lvDevLst.UseCompatibleStateImageBehavior = false;
            this.lvDevLst.View = System.Windows.Forms.View.Details;
            this.lvDevLst.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvDevLst_ItemChecked);
            this.lvDevLst.SelectedIndexChanged += new System.EventHandler(this.lvDevLst_SelectedIndexChanged);
            // 
            // name
            // 
            this.name.Text = "Название устройства";
            this.name.Width = 263;
            // 
            // dev
            // 
            this.dev.Text = "Устройство";
            this.dev.Width = 143;
            // 
            // devType
            // 
            this.devType.Text = "Тип устройства";
            this.devType.Width = 171;
            // 
            // FiderName
            // 
            this.FiderName.Text = "Фидер";
            this.FiderName.Width = 192;
            // 
            // lvExtDevs
            // 
            this.lvExtDevs.CheckBoxes = true;
            this.lvExtDevs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvExtDevs.HideSelection = false;
            this.lvExtDevs.Location = new System.Drawing.Point(0, 28);
            this.lvExtDevs.Name = "lvExtDevs";
            this.lvExtDevs.Size = new System.Drawing.Size(1173, 60);
            this.lvExtDevs.TabIndex = 4;
            this.lvExtDevs.UseCompatibleStateImageBehavior = false;
            this.lvExtDevs.View = System.Windows.Forms.View.List;
            this.lvExtDevs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvExtDevs_ItemCheck);
            this.lvExtDevs.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvExtDevs_ItemChecked);
            // 
            // panelExtDevs
            // 
            this.panelExtDevs.Controls.Add(this.chkbDumpSql);
            this.panelExtDevs.Controls.Add(this.chkbDumpLog);
            this.panelExtDevs.Controls.Add(this.txtSubDevFind);
            this.panelExtDevs.Controls.Add(this.btSelGroup);
            this.panelExtDevs.Controls.Add(this.btSubDevFind);
            this.panelExtDevs.Controls.Add(this.btnSubDevsUp);
            this.panelExtDevs.Controls.Add(this.btnSubDevsDown);
            this.panelExtDevs.Controls.Add(this.lblDeviceCounters);
            this.panelExtDevs.Controls.Add(this.chkbUserLog);
            this.panelExtDevs.Controls.Add(this.chkbParamShow);
            this.panelExtDevs.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExtDevs.Location = new System.Drawing.Point(0, 0);
            this.panelExtDevs.Name = "panelExtDevs";
            this.panelExtDevs.Size = new System.Drawing.Size(1173, 28);
            this.panelExtDevs.TabIndex = 6;
            // 
            // chkbDumpSql
            // 
            this.chkbDumpSql.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkbDumpSql.Location = new System.Drawing.Point(714, 0);
            this.chkbDumpSql.Margin = new System.Windows.Forms.Padding(2);
            this.chkbDumpSql.Name = "chkbDumpSql";
            this.chkbDumpSql.Size = new System.Drawing.Size(67, 28);
            this.chkbDumpSql.TabIndex = 60;
            this.chkbDumpSql.Values.Text = "SQL лог";
            this.chkbDumpSql.CheckedChanged += new System.EventHandler(this.chkbDumpSql_CheckedChanged);
            // 
            // chkbDumpLog
            // 
            this.chkbDumpLog.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkbDumpLog.Location = new System.Drawing.Point(781, 0);
            this.chkbDumpLog.Margin = new System.Windows.Forms.Padding(2);
            this.chkbDumpLog.Name = "chkbDumpLog";
            this.chkbDumpLog.Size = new System.Drawing.Size(123, 28);
            this.chkbDumpLog.TabIndex = 59;
            this.chkbDumpLog.Values.Text = "Дамп опитування";
            this.chkbDumpLog.CheckedChanged += new System.EventHandler(this.chkbDumpLog_CheckedChanged);
            // 
            // txtSubDevFind
            // 
            this.txtSubDevFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubDevFind.Location = new System.Drawing.Point(331, 2);
            this.txtSubDevFind.Name = "txtSubDevFind";
            this.txtSubDevFind.Size = new System.Drawing.Size(120, 23);
            this.txtSubDevFind.TabIndex = 58;
            this.txtSubDevFind.Visible = false;
            // 
            // btSelGroup
            // 
            this.btSelGroup.Location = new System.Drawing.Point(200, 0);
            this.btSelGroup.Name = "btSelGroup";
            this.btSelGroup.Size = new System.Drawing.Size(111, 24);
            this.btSelGroup.TabIndex = 11;
            this.btSelGroup.Tag = "1";
            this.btSelGroup.Values.Image = ((System.Drawing.Image)(resources.GetObject("btSelGroup.Values.Image")));
            this.btSelGroup.Values.Text = "Выбрать все";
            this.btSelGroup.Visible = false;
            this.btSelGroup.Click += new System.EventHandler(this.btSelGroup_Click);
            // 
            // btSubDevFind
            // 
            this.btSubDevFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSubDevFind.Location = new System.Drawing.Point(460, 1);
            this.btSubDevFind.Name = "btSubDevFind";
            this.btSubDevFind.Size = new System.Drawing.Size(105, 24);
            this.btSubDevFind.TabIndex = 10;
            this.btSubDevFind.Tag = "1";
            this.btSubDevFind.Values.Text = "Поиск";
            this.btSubDevFind.Visible = false;
            this.btSubDevFind.Click += new System.EventHandler(this.btSubDevFind_Click);
            // 
            // btnSubDevsUp
            // 
            this.btnSubDevsUp.Image = ((System.Drawing.Image)(resources.GetObject("btnSubDevsUp.Image")));
            this.btnSubDevsUp.Location = new System.Drawing.Point(147, 1);
            this.btnSubDevsUp.Name = "btnSubDevsUp";
            this.btnSubDevsUp.Size = new System.Drawing.Size(24, 23);
            this.btnSubDevsUp.TabIndex = 2;
            this.btnSubDevsUp.UseVisualStyleBackColor = true;
            this.btnSubDevsUp.Click += new System.EventHandler(this.btnSubDevsUp_Click);
            // 
            // btnSubDevsDown
            // 
            this.btnSubDevsDown.Image = ((System.Drawing.Image)(resources.GetObject("btnSubDevsDown.Image")));
            this.btnSubDevsDown.Location = new System.Drawing.Point(170, 1);
            this.btnSubDevsDown.Name = "btnSubDevsDown";
            this.btnSubDevsDown.Size = new System.Drawing.Size(24, 23);
            this.btnSubDevsDown.TabIndex = 3;
            this.btnSubDevsDown.UseVisualStyleBackColor = true;
            this.btnSubDevsDown.Click += new System.EventHandler(this.btnSubDevsDown_Click);
            // 
            // lblDeviceCounters
            // 
            this.lblDeviceCounters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDeviceCounters.Location = new System.Drawing.Point(0, 2);
            this.lblDeviceCounters.Name = "lblDeviceCounters";
            this.lblDeviceCounters.Size = new System.Drawing.Size(147, 20);
            this.lblDeviceCounters.TabIndex = 2;
            this.lblDeviceCounters.Values.Text = "Счетчики на устройстве";
            // 
            // chkbUserLog
            // 
            this.chkbUserLog.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkbUserLog.Location = new System.Drawing.Point(904, 0);
            this.chkbUserLog.Margin = new System.Windows.Forms.Padding(2);
            this.chkbUserLog.Name = "chkbUserLog";
            this.chkbUserLog.Size = new System.Drawing.Size(138, 28);
            this.chkbUserLog.TabIndex = 61;
            this.chkbUserLog.Values.Text = "Користувацький лог";
            this.chkbUserLog.CheckedChanged += new System.EventHandler(this.chkbUserLog_CheckedChanged);
            // 
            // chkbParamShow
            // 
            this.chkbParamShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkbParamShow.Location = new System.Drawing.Point(1042, 0);
            this.chkbParamShow.Margin = new System.Windows.Forms.Padding(2);
            this.chkbParamShow.Name = "chkbParamShow";
            this.chkbParamShow.Size = new System.Drawing.Size(131, 28);
            this.chkbParamShow.TabIndex = 52;
            this.chkbParamShow.Values.Text = "Вікно налаштувань";
            this.chkbParamShow.CheckedChanged += new System.EventHandler(this.chkbParamShow_CheckedChanged);
            // 
            // taskListSplitter
            // 
            this.taskListSplitter.Cursor = System.Windows.Forms.Cursors.Default;
            this.taskListSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskListSplitter.Location = new System.Drawing.Point(0, 0);
            this.taskListSplitter.Name = "taskListSplitter";
            // 
            // taskListSplitter.Panel1
            // 
            this.taskListSplitter.Panel1.Controls.Add(this.kryptonPanel2);
            // 
            // taskListSplitter.Panel2
            // 
            this.taskListSplitter.Panel2.Controls.Add(this.LogFileEdit);
            this.taskListSplitter.Panel2.Controls.Add(this.pnl);
            this.taskListSplitter.Panel2MinSize = 250;
            this.taskListSplitter.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.taskListSplitter.Size = new System.Drawing.Size(1173, 317);
            this.taskListSplitter.SplitterDistance = 396;
            this.taskListSplitter.TabIndex = 1;
            this.taskListSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerListDev_SplitterMoved);
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.lvLogType);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.kryptonPanel2.Size = new System.Drawing.Size(396, 317);
            this.kryptonPanel2.TabIndex = 30;
            // 
            // lvLogType
            // 
            this.lvLogType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvLogType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLogType.FullRowSelect = true;
            this.lvLogType.GridLines = true;
            this.lvLogType.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvLogType.HideSelection = false;
            this.lvLogType.Location = new System.Drawing.Point(0, 36);
            this.lvLogType.MultiSelect = false;
            this.lvLogType.Name = "lvLogType";
            this.lvLogType.ShowItemToolTips = true;
            this.lvLogType.Size = new System.Drawing.Size(396, 281);
            this.lvLogType.TabIndex = 8;
            this.lvLogType.UseCompatibleStateImageBehavior = false;
            this.lvLogType.View = System.Windows.Forms.View.Details;
            this.lvLogType.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvLogType_ColumnClick);
            this.lvLogType.SelectedIndexChanged += new System.EventHandler(this.lvLogType_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Лог";
            this.columnHeader1.Width = 155;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Состояние";
            this.columnHeader2.Width = 81;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Время";
            this.columnHeader3.Width = 97;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.lblTasksList);
            this.kryptonPanel3.Controls.Add(this.btnClean);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.kryptonPanel3.Size = new System.Drawing.Size(396, 36);
            this.kryptonPanel3.TabIndex = 29;
            // 
            // lblTasksList
            // 
            this.lblTasksList.AutoSize = false;
            this.lblTasksList.Location = new System.Drawing.Point(7, 4);
            this.lblTasksList.Margin = new System.Windows.Forms.Padding(10);
            this.lblTasksList.Name = "lblTasksList";
            this.lblTasksList.Size = new System.Drawing.Size(106, 30);
            this.lblTasksList.TabIndex = 10;
            this.lblTasksList.Values.Text = "Список задач";
            // 
            // btnClean
            // 
            this.btnClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClean.Location = new System.Drawing.Point(254, 7);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(134, 24);
            this.btnClean.TabIndex = 9;
            this.btnClean.Tag = "1";
            this.btnClean.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnClean.Values.Image")));
            this.btnClean.Values.Text = "Очистить";
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // LogFileEdit
            // 
            this.LogFileEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogFileEdit.Location = new System.Drawing.Point(0, 0);
            this.LogFileEdit.Margin = new System.Windows.Forms.Padding(0);
            this.LogFileEdit.Multiline = true;
            this.LogFileEdit.Name = "LogFileEdit";
            this.LogFileEdit.ReadOnly = true;
            this.LogFileEdit.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.LogFileEdit.Size = new System.Drawing.Size(645, 317);
            this.LogFileEdit.TabIndex = 29;
            this.LogFileEdit.WordWrap = false;
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.btnClearTasks);
            this.pnl.Controls.Add(this.btPing);
            this.pnl.Controls.Add(this.btAbortTask);
            this.pnl.Controls.Add(this.btMonitor);
            this.pnl.Controls.Add(this.btApply);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl.Location = new System.Drawing.Point(645, 0);
            this.pnl.Name = "pnl";
            this.pnl.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.pnl.Size = new System.Drawing.Size(127, 317);
            this.pnl.TabIndex = 28;
            // 
            // btnClearTasks
            // 
            this.btnClearTasks.Location = new System.Drawing.Point(4, 220);
            this.btnClearTasks.Name = "btnClearTasks";
            this.btnClearTasks.Size = new System.Drawing.Size(119, 42);
            this.btnClearTasks.TabIndex = 51;
            this.btnClearTasks.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnClearTasks.Values.Image")));
            this.btnClearTasks.Values.Text = "Очистить";
            this.btnClearTasks.Click += new System.EventHandler(this.btnClearTasks_Click);
            // 
            // btPing
            // 
            this.btPing.Location = new System.Drawing.Point(4, 125);
            this.btPing.Name = "btPing";
            this.btPing.Size = new System.Drawing.Size(119, 42);
            this.btPing.TabIndex = 50;
            this.btPing.Values.Image = ((System.Drawing.Image)(resources.GetObject("btPing.Values.Image")));
            this.btPing.Values.Text = "Проверка\r\nсоединения";
            this.btPing.Click += new System.EventHandler(this.btPing_Click);
            // 
            // btAbortTask
            // 
            this.btAbortTask.Location = new System.Drawing.Point(4, 172);
            this.btAbortTask.Name = "btAbortTask";
            this.btAbortTask.Size = new System.Drawing.Size(119, 42);
            this.btAbortTask.TabIndex = 48;
            this.btAbortTask.Values.Image = global::ARM.Properties.Resources.Delete24;
            this.btAbortTask.Values.Text = "Прервать\r\nопрос";
            this.btAbortTask.Click += new System.EventHandler(this.btAbortTask_Click);
            // 
            // btMonitor
            // 
            this.btMonitor.Location = new System.Drawing.Point(4, 78);
            this.btMonitor.Name = "btMonitor";
            this.btMonitor.Size = new System.Drawing.Size(119, 42);
            this.btMonitor.TabIndex = 46;
            this.btMonitor.Values.Image = ((System.Drawing.Image)(resources.GetObject("btMonitor.Values.Image")));
            this.btMonitor.Values.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("btMonitor.Values.ImageStates.ImageCheckedNormal")));
            this.btMonitor.Values.ImageStates.ImageCheckedPressed = ((System.Drawing.Image)(resources.GetObject("btMonitor.Values.ImageStates.ImageCheckedPressed")));
            this.btMonitor.Values.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("btMonitor.Values.ImageStates.ImageCheckedTracking")));
            this.btMonitor.Values.Text = "Мониторинг";
            this.btMonitor.Click += new System.EventHandler(this.btMonitor_Click);
            // 
            // btApply
            // 
            this.btApply.Location = new System.Drawing.Point(4, 7);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(119, 42);
            this.btApply.TabIndex = 44;
            this.btApply.Values.Image = ((System.Drawing.Image)(resources.GetObject("btApply.Values.Image")));
            this.btApply.Values.Text = "Получить\r\nданные";
            this.btApply.Click += new System.EventHandler(this.BtApply_Click);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Enabled = true;
            this.RefreshTimer.Interval = 1000;
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // RemoteRequester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1173, 703);
            this.Controls.Add(this.kryptonPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RemoteRequester";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Удаленный запуск опроса счетчиков";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemoteRequester_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RemoteRequester_FormClosed);
            this.Load += new System.EventHandler(this.RemoteRequester_Load);
            this.Shown += new System.EventHandler(this.RemoteRequester_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainDevPan)).EndInit();
            this.mainDevPan.ResumeLayout(false);
            this.panDevsLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogSplit.Panel1)).EndInit();
            this.LogSplit.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogSplit.Panel2)).EndInit();
            this.LogSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogSplit)).EndInit();
            this.LogSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splDevs.Panel1)).EndInit();
            this.splDevs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splDevs.Panel2)).EndInit();
            this.splDevs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splDevs)).EndInit();
            this.splDevs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelExtDevs)).EndInit();
            this.panelExtDevs.ResumeLayout(false);
            this.panelExtDevs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskListSplitter.Panel1)).EndInit();
            this.taskListSplitter.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskListSplitter.Panel2)).EndInit();
            this.taskListSplitter.Panel2.ResumeLayout(false);
            this.taskListSplitter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskListSplitter)).EndInit();
            this.taskListSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl)).EndInit();
            this.pnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
