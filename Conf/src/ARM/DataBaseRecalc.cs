/*
 * A background thread polls t_calc at a set interval and groups pending entries per feeder and
 * calcmode with one of three SQL templates. RecalcMode and idSector choose the template and its
 * filter. Each row becomes a CalcItem, which runs the recalculation or scripts and then deletes
 * the journal rows it covered. Mode-0 rows with an RP_SCHEDULE value are held back by TimeToRun
 * until a scheduled time has passed since they were queued. Start launches the thread. Stop clears
 * IsRunnung, waits three seconds, aborts the thread if it is still alive and disconnects. While
 * idle, the thread can also reconnect on a fixed number of hours.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace ARM
{
    public class DataBaseRecalc
	{
		public DM LocalDM { protected set; get; }
        public bool IsRunnung { protected set; get; }
        public TimeSpan InspectInterval { set; get; }
        public DateTime LastInspect { protected set; get; }
		public ecLogger Logger { get { return logger; } }
		public int RecalcMode { get { return recalcMode; } set { recalcMode = value; } }
		string TxtRecalMode
		{
			// Mode 0 gives the calc-parameter text and mode 1 the scripts text, each with the
			// sector when it is non-zero; any other mode, including -1, names both without a
			// sector.
			get { return (recalcMode == 0 ? Properties.CommonResource.tabCalcPar + (idSector == 0 ? "" : string.Format(" sector={0}", idSector)) : (recalcMode == 1 ? Properties.CommonResource.cScripts + (idSector == 0 ? "" : string.Format(" sector={0}", idSector)) : Properties.CommonResource.tabCalcPar + ", " + Properties.CommonResource.cScripts)); }
		}
        /// <summary>
        /// {0} is the function prefix, {1} the SQL "now" expression used when modify_date is null,
        /// and {2} an optional where clause; task_date is the oldest entry and schedule comes from
        /// the feeder's RP_SCHEDULE node parameter.
        /// </summary>
        private const string SqlGetCalc = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date), {1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  {2} group by c.idfiders, calcmode order by dtbegin";
        /// <summary>
        /// Mode 0 only; {2} is the sector value compared with the feeder's SECTORWORK parameter.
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
        /// Mode 0 only, for feeders with no SECTORWORK parameter or with the value '0'.
        /// </summary>
        private const string SqlGetCalcRPWithoutSect = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date),{1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_fidersparam p on p.idfiders=c.idfiders and p.paramname='SECTORWORK'
               left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  where c.calcmode=0 and coalesce(p.val,'0') = '0'
   group by c.idfiders, c.calcmode order by dtbegin";
        System.Threading.Thread checkThread;
        readonly TimeSpan waitStopInterval = new TimeSpan(0, 0, 0, 3);
        readonly TimeSpan sleepInterval = new TimeSpan(0, 0, 0, 1);
        readonly ecLogger logger;
        int recalcMode = -1;
        /// <summary>
        /// Starts at construction time, so the first scheduled reconnect comes _reconectInterval
        /// hours after the object is built.
        /// </summary>
        DateTime _lastReconect = DateTime.Now;
        /// <summary>
        /// 0 means no sector filter, -1 means entries without a sector, and a positive value means
        /// that sector; it applies only when UseScriptAndRPSector is set.
        /// </summary>
        public int idSector = 0;
        /// <summary>
        /// In hours; 0 or less disables the periodic reconnect.
        /// </summary>
        int _reconectInterval;

        public DataBaseRecalc(DM dm, ecLogger l, int sleepTimeout, int _idSector = 0, int reconectInterval = 0, int recalcMode = -1)
		{
			LocalDM = dm;
            // sleepTimeout is taken as seconds.
            InspectInterval = new TimeSpan(0, 0, sleepTimeout);
			LastInspect = DateTime.MinValue;
			if (recalcMode == 1)
			{
				// Script mode logs to its own file: "calc.log" becomes "calc.Scripts.log", and an
				// empty name becomes "DataBaseInspector.Scripts.log".
				string fileName = (string.IsNullOrEmpty(l.FileName) ? "DataBaseInspector.Scripts.log" : System.IO.Path.GetFileNameWithoutExtension(l.FileName) + ".Scripts" + System.IO.Path.GetExtension(l.FileName));
				logger = new ecLogger(l.LogDir, fileName, l.MaxType, l.WinPtr, null) { AddPort = false };
			}
			else
			{
				logger = new ecLogger(l.LogDir, l.FileName, l.MaxType, l.WinPtr, null) { AddPort = false };
			}
            idSector = _idSector;
            _reconectInterval = reconectInterval;
			RecalcMode = recalcMode;
		}
		/// <summary>
		/// Returns the RECALC_MODULE parameter as an integer, or -1 when it is empty or not a
		/// number.
		/// </summary>
		public static int GetRecalcModule()
		{
			string str = MainVar.GetParamStr("RECALC_MODULE", false);
			int result;
			if (!string.IsNullOrEmpty(str) && Int32.TryParse(str, out result))
			{
				return result;
			}
			return -1;
		}
        /// <summary>
        /// schedule is a ';'-separated list of "HH:MM" times, each resolved to its latest
        /// occurrence: today if earlier than now, otherwise yesterday. Example at 10:30 with
        /// "08:00;22:00": the times are today 08:00 and yesterday 22:00, so a task_date of 09:00
        /// today gives false (hold) and 07:00 gives true. Any parse error returns true, so a
        /// malformed schedule never holds a task.
        /// </summary>
        public static bool TimeToRun(string schedule, DateTime taskDate)
        {
            try
            {
                int curMinutes = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
                foreach (string s in schedule.Split(';'))
                {
                    var sParts = s.Split(':');
                    int min = int.Parse(sParts[0]) * 60 + int.Parse(sParts[1]);
                    DateTime dtSchedTime = (min < curMinutes ? DateTime.Today : DateTime.Today.AddDays(-1)).AddMinutes(min);
                    if (taskDate < dtSchedTime)
                        return true;
                }
                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// A repeated Start while running is ignored; SCRIPT_DEEP is applied before the thread
        /// starts.
        /// </summary>
        public void Start()
		{
			if (IsRunnung)
				return;
			ScriptFunc.MAX_DEEP = int.Parse(MainVar.GetParamStrV2("SCRIPT_DEEP", ScriptFunc.MAX_DEEP.ToString()));
            logger.ToLog(string.Format("{0} ({1})", Properties.CommonResource.cStart, TxtRecalMode));
            IsRunnung = true;
            checkThread = new System.Threading.Thread(o => (o as DataBaseRecalc).Do());
            checkThread.Start(this);
        }
        /// <summary>
        /// Do sees the cleared flag only when it returns to its while condition, so a poll cycle in
        /// progress has three seconds before Abort.
        /// </summary>
        public void Stop()
        {
            if (!IsRunnung)
                return;
            logger.ToLog(string.Format("{0} ({1})", Properties.CommonResource.logStop, TxtRecalMode));
            IsRunnung = false;
            System.Threading.Thread.Sleep(waitStopInterval);
            if (checkThread.IsAlive)
                checkThread.Abort();
            LocalDM.Disconnect();
        }
        /// <summary>
        /// The thread body sets language and "." as decimal separator for itself, then returns at
        /// once if the connection cannot be opened.
        /// </summary>
        void Do()
        {
			MainVar.SetLanguage(Config.Instance.activeLanguage);
			MainVar.SetDecSeparator(".");
            if (LocalDM == null)
                LocalDM = new DM();
            if (!LocalDM.Connect(null))
                return;
			bool bScriptAndRP = MainVar.UseScriptAndRPSector;
            while (true)
            {
                try
                {
                    while (IsRunnung)
                    {
                        // LastInspect starts at DateTime.MinValue, so the first pass polls
                        // immediately.
                        if (DateTime.Now > LastInspect + InspectInterval)
                        {
                            string strSQL = SqlGetCalc;
                            // For example, mode 1 with sector 3 gives " where calcmode=1 and
                            // idSector=3", and with sector -1 it gives "... and idSector=0"; mode
                            // -1 keeps the generic template even with a sector.
                            string strWhere = (RecalcMode == -1 ? "" : string.Format(" where calcmode={0}", RecalcMode));
                            if (bScriptAndRP && idSector != 0)
                                if (RecalcMode == 1) // Скрипты
                                    if (idSector == -1) // Без идентификатора
                                        strWhere = string.IsNullOrEmpty(strWhere) ? "where idSector=0" : strWhere + " and idSector=0";
                                    else // с идентификатором 
                                        strWhere = string.IsNullOrEmpty(strWhere) ? string.Format("where idSector={0}", idSector) : string.Format("{0} and idSector={1}", strWhere, idSector);
                                else // треды расчета параметров расчета - один тред с идентификатором сектора, другой - без идентификатора
                                    if (RecalcMode == 0)
                                        if (idSector == -1)  // раситывает без идентификатора сектора
                                        {
                                            strSQL = SqlGetCalcRPWithoutSect;
                                            strWhere = "";
                                        }
                                        else    // раситывает с определеным идентификатором
                                        {
                                            strSQL = SqlGetCalcRPSect;
                                            // For the sector template this string carries the
                                            // sector value that fills {2} rather than a where
                                            // clause.
                                            strWhere = idSector.ToString();
                                        }
							var taskList = LocalDM.ExecQryNE(strSQL, MainVar.FuncPrefix, MainVar.SqlNowWithoutTimeZone(), strWhere);
                            if (taskList != null)
                            {
								// Collects feeders whose schedule says "not yet"; only mode-0 rows
								// with a schedule and a feeder id are checked.
								List<int> featureStaffList = new List<int>();
								foreach (DataRow row in taskList.Rows)
								{
									if (!string.IsNullOrEmpty(row["schedule"].ToString()) && row["calcmode"].ToString() == "0" && !string.IsNullOrEmpty(row["idFiders"].ToString()))
										if (!TimeToRun(row["schedule"].ToString(), DateTime.Parse(row["task_date"].ToString())))
											featureStaffList.Add(int.Parse(row["idFiders"].ToString()));
								}
								// Held rows are not counted; with 7 rows and 2 held, the log shows
								// "5(2)" and progress counts down from 5.
								int count = taskList.Rows.Count - featureStaffList.Count;
								logger.ReportProgress(count);
								if (count > 0 )
								{
									logger.ToLog(string.Format(Properties.CommonResource.logFeedersFound + " [{0}] ({1})", (featureStaffList.Count == 0 ? count.ToString() : count.ToString() + "(" + featureStaffList.Count.ToString() + ")"), RecalcMode == 1 ? Properties.CommonResource.logScriptCalc : (RecalcMode == 0 ? Properties.CommonResource.txtCalc : Properties.CommonResource.cAll)));
									foreach (DataRow row in taskList.Rows)
									{
										// A held feeder skips only its mode-0 row; rows of other
										// modes or with no feeder id always run.
										if (row["calcmode"].ToString() != "0" || string.IsNullOrEmpty(row["idFiders"].ToString()) || !featureStaffList.Contains(int.Parse(row["idFiders"].ToString())))
										{
											// The sector is passed on whenever a sector (or -1) is
											// set, so the delete narrows to it; otherwise 0 is
											// passed.
											CalcItem calcItem = new CalcItem(LocalDM, row, (bScriptAndRP && idSector!=0) ? idSector : 0);	// для расчета по кадектамID сектора: задашм равным 0
											logger.ToLog(calcItem + ". " + Properties.CommonResource.logRun);
											// After a successful mode-0 recalc, that feeder's
											// scripts are run with CalcScriptEnable, which
											// defaults to false.
											if (calcItem.Execute(logger))
                                            {
                                                if (row["calcmode"].ToString() == "0" && !string.IsNullOrEmpty(row["idFiders"].ToString()))
                                                {
                                                    logger.ToLog(calcItem + ". " + Properties.CommonResource.logRun + " Check scripts");
                                                    Recalc.ExecuteScripts(LocalDM, logger, Convert.ToInt32(row["idFiders"]), (bool)MainVar.GetConfigValue("CalcScriptEnable", false));
                                                }
											}
											else
												logger.ToLog(Properties.CommonResource.logRecalcError + " :" + calcItem.LastError);
											// The end is logged and progress decremented whether
											// or not Execute succeeded.
											logger.ToLog(calcItem + ". " + Properties.CommonResource.logCalcEnd);
											logger.ReportProgress(--count);
										}
									}
								}
							}
							// Set after the whole batch, so the interval counts from the end of
							// processing, even when the query returned null.
							LastInspect = DateTime.Now;
						}
						else
						{
							System.Threading.Thread.Sleep(sleepInterval);
							// The reconnect check runs only during idle waits; for example, with 6
							// it reconnects about every 6 hours.
							if (_reconectInterval > 0 && _lastReconect.AddHours(_reconectInterval) < DateTime.Now)
							{
								_lastReconect = DateTime.Now;
								logger.ToLog($"Виконується перепідключення за розкладом (кожні {_reconectInterval} годин)");
								LocalDM.Disconnect();
								LocalDM.Connect(null);
							}
						}
                    }
                    LocalDM.Disconnect();
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    // If still running, the loop restarts after one second on the same DM;
                    // otherwise the thread ends.
                    logger.ToLog(Properties.CommonResource.logErrCheckDB, ex);
                    if (IsRunnung)
                    {
                        System.Threading.Thread.Sleep(sleepInterval);
                        continue;
                    }
                }
                break;
            }
        }
	}

	/// <summary>
	/// One grouped t_calc row: it performs the work for that feeder and mode and then clears the
	/// covered journal rows.
	/// </summary>
	internal class CalcItem
	{
		public int IdFider;
		public DateTime DtBegin;
		public DateTime? DtEnd;
		public string FiderPath;
		public int Calcmode;
		public string LastError;
		/// <summary>
		/// The newest modify_date of the group (the SQL falls back to "now"), used as the delete
		/// cutoff.
		/// </summary>
		public DateTime CommandStart;
		readonly DM localDm;
		readonly int idSector;

		public override string ToString()
		{
			string strMsg = Properties.CommonResource.strMessage;
			string strMode = (Calcmode == 0 ? Properties.CommonResource.txtCalc : Properties.CommonResource.fScript);
			return string.Format(strMsg, strMode, FiderPath, DtBegin, DtEnd);
		}
		public CalcItem(DM dm, DataRow row, int _idSector = 0)
		{
			idSector = _idSector;
			// An empty feeder id leaves IdFider at 0, which Execute treats as the null-feeder
			// case.
			if (!string.IsNullOrEmpty(row["idFiders"].ToString()))
				IdFider = Convert.ToInt32(row["idFiders"]);
			DtBegin = row["dtBegin"] as DateTime? ?? DateTime.MinValue;
			DtEnd = (row["dtEnd"] is DBNull ? (DateTime?)null : (DateTime?)row["dtEnd"]);
			FiderPath = row["path"].ToString();
			Calcmode = Convert.ToInt32(row["calcmode"]);
			localDm = dm;
			CommandStart = (DateTime) row["modify_date"];
		}
		/// <summary>
		/// The delete runs after the work whether or not it succeeded; the return value only
		/// reports success.
		/// </summary>
		public bool Execute(ecLogger logger)
		{
			string sqlDeleteCalc = @"
delete from t_calc
where idfiders = {0} and dtBegin >= {1} and (dtEnd is null or dtEnd <= {2}) and calcmode={3} and (modify_date is null or modify_date <= {4}){5}";
			bool Ok = true;
            if (IdFider == 0)
            {
                LastError = "IdFider is NULL";
                // With no feeder, only rows with a null idfiders are deleted and false is
                // returned.
                sqlDeleteCalc = sqlDeleteCalc.Replace("idfiders = {0}", "idfiders is null");
				Ok = false;
            }
			else
			{
				switch (Calcmode)
				{	//  режим пересчета: 0 - пересчет, 1 - скрипты
					// An open end is replaced by tomorrow; success means an empty error text.
					// Calcmode values other than 0 and 1 do no work, keep Ok true and still
					// delete.
					case 0: LastError = Recalc.RecalcFider_NE(localDm, IdFider, DtBegin, DtEnd ?? DateTime.Today.AddDays(1), Recalc.RecalcFormulaMode.Automatic, logger); Ok = string.IsNullOrEmpty(LastError); break;
					case 1: ScriptFunc.ExecuteScripts(IdFider.ToString(), null, DtEnd); Ok = true; break;
				}
			}
			// An open DtEnd becomes DateTime.MaxValue, so "dtEnd <= {2}" matches any end. The
			// sector filter applies only to mode 1: -1 gives " and idSector=0" and 4 gives " and
			// idSector=4". modify_date is compared to the millisecond, so rows added after the
			// fetch survive.
			sqlDeleteCalc = string.Format(sqlDeleteCalc, IdFider, MainVar.DateToDateTimeFormat(DtBegin), MainVar.DateToDateTimeFormat(DtEnd ?? DateTime.MaxValue), Calcmode, MainVar.DateToDateTimeFormatMiSec(CommandStart, false), 
			idSector != 0 && Calcmode == 1 ? (idSector == -1 ? " and idSector=0" : string.Format(" and idSector={0}", idSector)) : "");
			localDm.ExecCommandNE(sqlDeleteCalc);
			return Ok;
		}
	}
}
