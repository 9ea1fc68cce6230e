/*
 * Polls the t_calc task table on a background thread and runs pending recalculations. Start
 * launches a thread that runs Do. Do connects and, while IsRunnung stays true, queries the grouped
 * tasks once every InspectInterval. It holds back scheduled standard calculations that are not yet
 * due and runs the rest through CalcItem.Execute. After a successful standard calculation it also
 * checks that fider's scripts. Stop clears the shared IsRunnung flag, gives the thread a grace
 * period, aborts it if needed and disconnects. An optional timer reconnects to the database every
 * few hours while the loop is idle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using ARM.Properties;

namespace ARM
{
    public class DataBaseRecalc
    {
        public DM LocalDM { get; protected set; }
        public bool IsRunnung { get; protected set; }
        /// <summary>
        /// Minimum time between two task queries, built from the constructor's sleepTimeout in
        /// seconds.
        /// </summary>
        public TimeSpan InspectInterval { get; set; }

        /// <summary>
        /// Grace period Stop waits for the loop to notice IsRunnung went false before aborting the
        /// thread.
        /// </summary>
        private readonly TimeSpan waitStopInterval = new TimeSpan(0, 0, 0, 3);
        private readonly TimeSpan sleepInterval = new TimeSpan(0, 0, 0, 1);
      
        public DateTime LastInspect { get; protected set; }
        private Thread checkThread;

        private readonly ecLogger logger;

        /// <summary>
        /// 0 means no sector filtering; -1 selects rows without a sector; any other value selects
        /// that sector. It only takes effect when MainVar.UseScriptAndRPSector is on.
        /// </summary>
        public int idSector;

        private int recalcMode = -1;
        // режим расчёта: -1 - оба, 0 - стандартный расчёт, 1 - расчёт сценариев
        public int RecalcMode
        {
            get { return recalcMode; }
            set { recalcMode = value; }
        }

        /// <summary>
        /// Hours between scheduled reconnects; 0 or less turns reconnecting off.
        /// </summary>
        private int _reconectInterval;
        private DateTime _lastReconect = DateTime.Now;

        #region SQL-скрипты
        /// <summary>
        /// {0} is the function prefix, {1} the server's current time used when modify_date is null,
        /// and {2} an optional where clause. Rows are grouped per fider and mode: min(dtbegin) and
        /// max(dtend) span all pending ranges. task_date (earliest change) is tested by TimeToRun,
        /// and modify_date (latest change) becomes CalcItem's delete cutoff. schedule comes from
        /// the node's RP_SCHEDULE parameter.
        /// </summary>
        private const string SqlGetCalc = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date), {1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  {2} group by c.idfiders, calcmode order by dtbegin";

        /// <summary>
        /// Standard-calculation tasks only, limited to fiders whose SECTORWORK parameter equals the
        /// sector id placed in {2}.
        /// </summary>
        private const string SqlGetCalcRPSect = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date),{1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_fidersparam p on p.idfiders=c.idfiders and p.paramname='SECTORWORK'
               left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  where c.calcmode=0 and p.val='{2}'
  group by c.idfiders, c.calcmode order by dtbegin";

        /// <summary>
        /// Standard-calculation tasks for fiders that have no SECTORWORK parameter or have it set
        /// to '0'.
        /// </summary>
        private const string SqlGetCalcRPWithoutSect = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date),{1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_fidersparam p on p.idfiders=c.idfiders and p.paramname='SECTORWORK'
               left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  where c.calcmode=0 and coalesce(p.val,'0') = '0'
   group by c.idfiders, c.calcmode order by dtbegin";
        #endregion

        /// <summary>Конструктор</summary>
        /// <param name="dm"></param>
        /// <param name="l"></param>
        /// <param name="sleepTimeout"></param>
        /// <param name="_idSector">Участок</param>
        /// <param name="reconectInterval">Интервал для перепод-ия к БД, часы</param>
        /// <param name="recalcMode">-1 - оба, 0 - стандартный расчёт, 1 - расчёт сценариев</param>
        public DataBaseRecalc(DM dm, ecLogger l, int sleepTimeout, int _idSector = 0, int reconectInterval=0, int recalcMode = -1)
        {
            LocalDM = dm;
            InspectInterval = new TimeSpan(0, 0, sleepTimeout);
            LastInspect = DateTime.MinValue;

            // Script mode writes to its own log file with ".Scripts" inserted before the
            // extension. For example, "calc.log" becomes "calc.Scripts.log". An empty file name
            // falls back to a fixed default.
            if (recalcMode == 1)
            {
                string fn = string.IsNullOrEmpty(l.FileName) ? "DataBaseInspector.Scripts.log" : System.IO.Path.GetFileNameWithoutExtension(l.FileName) + ".Scripts" + System.IO.Path.GetExtension(l.FileName);
                logger = new ecLogger(l.LogDir, fn, l.MaxType, l.WinPtr, null) { AddPort = false };
            }
            else
                logger = new ecLogger(l.LogDir, l.FileName, l.MaxType, l.WinPtr, null) { AddPort = false };
            this.idSector = _idSector;
            _reconectInterval = reconectInterval;
            RecalcMode = recalcMode;
        }

        /// <summary>
        /// Label for the start and stop log lines, naming the mode and, when set, the sector.
        /// </summary>
        private string TxtRecalMode
        {
            get
            {
                if (recalcMode == 0)
                    return idSector != 0 ? CommonResource.tabCalcPar + string.Format(" sector={0}", idSector) : CommonResource.tabCalcPar;
                if (recalcMode == 1)
                    return idSector != 0 ? CommonResource.cScripts + string.Format(" sector={0}", idSector) : CommonResource.cScripts;
                return CommonResource.tabCalcPar + ", " + CommonResource.cScripts;
            }
        }

        public ecLogger Logger
        {
            get { return logger; }
        }

        /// <summary>Расчётный модуль</summary>
        public static int GetRecalcModule()
        {
            // Returns the RECALC_MODULE parameter as an integer, or -1 when it is empty or not an
            // integer.
            string prm = MainVar.GetParamStr("RECALC_MODULE", false);
            int rm;
            if (!string.IsNullOrEmpty(prm) && int.TryParse(prm, out rm))
                return rm;
            return -1;
        }

        private const string cSECTORWORK = "SECTORWORK";

        /// <summary>true - если проверить расчёт сейчас</summary>
        public static bool TimeToRun(DataRow calcTask)
        {
            // schedule holds "HH:MM" entries separated by ';'. Each entry is turned into its most
            // recent occurrence, and the task is due when its earliest change precedes any of
            // them. Example: at 10:30 with "08:00;22:00", the occurrences are today 08:00 and
            // yesterday 22:00. A task_date of 07:00 today is due; 09:00 today is not.
            try
            {
                int currentTime = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
                var schedules = calcTask["schedule"].ToString().Split(';');
                foreach (string schedule in schedules)
                {
                    string[] hhmm = schedule.Split(':');
                    int startTimeMin = int.Parse(hhmm[0])*60 + int.Parse(hhmm[1]);
                    DateTime st;
                    // A start minute earlier than the current minute means it already happened
                    // today; otherwise the last occurrence was yesterday.
                    if (startTimeMin < currentTime)
                        st = DateTime.Today.AddMinutes(startTimeMin);
                    else
                        st = DateTime.Today.AddDays(-1).AddMinutes(startTimeMin);

                    if ((DateTime) calcTask["task_date"] < st)
                        return true;
                }
                return false;
            }
            catch
            {
                // Any parse or cast failure, such as a malformed entry, counts as due, so a bad
                // schedule never holds a task back.
                return true;
            }
        }

        public void Start()
        {
            if (IsRunnung) return;     // уже запущено

            // MAX_DEEP is static on ScriptFunc, so this setting is shared by every instance.
            ScriptFunc.MAX_DEEP = int.Parse(MainVar.GetParamStrV2("SCRIPT_DEEP", ScriptFunc.MAX_DEEP.ToString()));

            logger.ToLog(string.Format("{0} ({1})", CommonResource.cStart, TxtRecalMode));
            IsRunnung = true;
            checkThread = new Thread(o =>
                {
                    var s = o as DataBaseRecalc;
                    s.Do();
                });
            checkThread.Start(this);
        }

        public void Stop()
        {
            if (!IsRunnung) return;    // и так остановлено
            logger.ToLog(string.Format("{0} ({1})", CommonResource.logStop, TxtRecalMode));
            IsRunnung = false;

            // Do checks IsRunnung between steps; after this wait a still-running pass is aborted,
            // and Do catches ThreadAbortException.
            Thread.Sleep(waitStopInterval);
            if (checkThread.IsAlive)
                checkThread.Abort();
            LocalDM.Disconnect();
        }

        private void Do()
        {
            // Language and decimal separator are set here because they must apply to the worker
            // thread rather than the caller's.
            MainVar.SetLanguage(Config.Instance.activeLanguage);
            MainVar.SetDecSeparator(".");

            if (LocalDM == null) LocalDM = new DM();
            // When the connection fails the thread ends while IsRunnung stays true, so Start will
            // not launch another thread until Stop is called.
            if (!LocalDM.Connect()) return; //Если не подключились то ...

            bool useScriptAndRPSector = MainVar.UseScriptAndRPSector;
       
            // The outer loop restarts the polling loop after a caught exception; it is left only
            // through a break once IsRunnung is false.
            while (true)
            {
                try
                {
                    while (IsRunnung)
                    {
                        if (DateTime.Now > LastInspect + InspectInterval)
                        {
                            string sql = SqlGetCalc;
                            // RecalcMode -1 queries both modes with no filter.
                            string sqlParam = RecalcMode == -1 ? "" : string.Format(" where calcmode={0}", RecalcMode);
                            if (useScriptAndRPSector && idSector != 0)
                            {
                                // Script mode keeps the general query and filters t_calc by its
                                // own idSector column.
                                if (RecalcMode == 1)
                                {
                                    if (idSector == -1)
                                        sqlParam = string.IsNullOrEmpty(sqlParam) ? "where idSector=0" : sqlParam + " and idSector=0";
                                    else
                                        // расчёт только по началу выбранного участка
                                        sqlParam = string.IsNullOrEmpty(sqlParam) ? string.Format("where idSector={0}", idSector) : string.Format("{0} and idSector={1}", sqlParam, idSector);
                                }
                                else if (RecalcMode == 0)
                                {
                                    // Standard mode switches to a sector query instead; there
                                    // sqlParam becomes the text placed into {2}, not a where
                                    // clause.
                                    if (idSector == -1)
                                    {// без секторов
                                        sql = SqlGetCalcRPWithoutSect;
                                        sqlParam = "";
                                    }
                                    else
                                    {// только сектор
                                        sql = SqlGetCalcRPSect;
                                        sqlParam = idSector.ToString();
                                    }
                                }
                            }

                            var calcTasks = LocalDM.ExecQryNE(sql, MainVar.FuncPrefix, MainVar.SqlNowWithoutTimeZone(),
                                sqlParam);

                            // A null result skips the pass, but LastInspect is still updated
                            // below, so the next query waits a full interval.
                            if (calcTasks != null)
                            {
                                List<int> delIds = new List<int>();
                                foreach (DataRow row in calcTasks.Rows)
                                {
                                    // Rows without a schedule and rows that are not standard
                                    // calculations with a fider are never deferred; they always
                                    // run in this pass.
                                    if (string.IsNullOrEmpty(row["schedule"].ToString())) continue; // нет регламента
                                    if (row["calcmode"].ToString() != "0" || string.IsNullOrEmpty(row["idFiders"].ToString()))
                                        continue;   //  для расчётных сценариев не предусмотрено
                                    if (!TimeToRun(row))
                                        delIds.Add(int.Parse(row["idFiders"].ToString()));
                                }

                                // Number of rows to run in this pass. For example, 5 rows with 2
                                // deferred gives 3, logged as "3(2)".
                                int alCount = calcTasks.Rows.Count - delIds.Count;

                                logger.ReportProgress(alCount);
                                if (alCount > 0)
                                {
                                    logger.ToLog(string.Format(CommonResource.logFeedersFound + " [{0}] ({1})",
                                                delIds.Count == 0 ? alCount.ToString() : alCount.ToString() + "(" + delIds.Count + ")",
                                                RecalcMode == 1 ? CommonResource.logScriptCalc : RecalcMode == 0 ? CommonResource.txtCalc : CommonResource.cAll));
                                    // Deferred rows are skipped here, so their t_calc entries are
                                    // not deleted and are found again on a later pass.
                                    foreach (DataRow row in calcTasks.Rows)
                                        {
                                        // для расчётных сценариев не предусмотрено
                                        if (row["calcmode"].ToString() == "0" && !string.IsNullOrEmpty(row["idFiders"].ToString()) &&
                                            delIds.Contains(int.Parse(row["idFiders"].ToString())))
                                            continue;
                                        // A set sector (or -1) reaches CalcItem; otherwise 0.
                                        CalcItem ci = new CalcItem(LocalDM, row, useScriptAndRPSector && idSector != 0 ? idSector : 0);

                                        logger.ToLog(ci + ". " + CommonResource.logRun);
                                        // The script check runs only after a successful standard
                                        // calculation of a specific fider; CalcScriptEnable
                                        // defaults to false when not configured.
                                        if (ci.Execute(logger))
                                        {
                                            if (row["calcmode"].ToString() == "0" &&
                                                 !string.IsNullOrEmpty(row["idFiders"].ToString()))
                                            {   // если стандартный расчёт  и указан фидер -> проверим сценарии
                                                logger.ToLog(ci + ". " + CommonResource.logRun + " Check scripts");
                                                Recalc.ExecuteScripts(LocalDM, logger,
                                                    Convert.ToInt32(row["idFiders"]),
                                                    (bool)MainVar.GetConfigValue("CalcScriptEnable", false));
                                            }
                                        }
                                        else
                                            logger.ToLog(CommonResource.logRecalcError + " :" + ci.LastError);

                                        logger.ToLog(ci + ". " + CommonResource.logCalcEnd);
                                        // Counts down the remaining tasks for the progress
                                        // display.
                                        logger.ReportProgress(--alCount);
                                    }
                                }
                            }

                            // Taken after all tasks finish, so InspectInterval is measured from
                            // the end of a pass, not its start.
                            LastInspect = DateTime.Now;
                        }
                        else
                        {
                            Thread.Sleep(sleepInterval);
                            // Reconnects only happen in the idle branch, never in the middle of a
                            // pass.
                            if (_reconectInterval > 0 && _lastReconect.AddHours(_reconectInterval) < DateTime.Now)
                            {   // переподключимся к БД
                                _lastReconect = DateTime.Now;
                                logger.ToLog(string.Format($"Виконується перепідключення за розкладом (кожні {_reconectInterval} годин)"));
                                LocalDM.Disconnect();
                                LocalDM.Connect();
                            }
                        }
                    }

                    // Reached once Stop clears IsRunnung; the connection is closed and the outer
                    // loop ends.
                    LocalDM.Disconnect();
                    break;
                }
                catch (ThreadAbortException)
                {
                    // Нормальное завершение перед закрытием программы
                }
                catch (Exception ex)
                {
                    logger.ToLog(CommonResource.logErrCheckDB, ex);
                    // LastInspect is not updated after an error, so while still running the query
                    // is retried after one second.
                    if (IsRunnung) Thread.Sleep(sleepInterval);
                    else break;
                }
            }
        }
    }
}
