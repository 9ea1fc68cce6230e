/*
 * Polls the t_calc task table on a background thread and runs the pending feeder recalculations
 * and script runs it finds. DataBaseRecalc builds one of three grouped queries from the mode and
 * sector, skips scheduled feeders whose time has not come, and hands each remaining row to a
 * CalcItem. CalcItem runs the work and then deletes the task rows it covered. Start must come
 * before Stop. The thread owns the DM connection and disconnects it when it leaves. Polling
 * happens once per InspectInterval, and the loop checks the running flag about every second
 * between polls.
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
		/// <summary>
		/// Groups task rows per feeder and mode. {0} is the function prefix, {1} is the current
		/// server time used when modify_date is null, and {2} is an optional where clause.
		/// task_date takes the oldest modify_date for the TimeToRun schedule check, and modify_date
		/// takes the newest one, which CalcItem later uses as its delete cutoff.
		/// </summary>
		private const string SqlGetCalc = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date), {1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  {2} group by c.idfiders, calcmode order by dtbegin";



		private const string cSECTORWORK = "SECTORWORK";

		/// <summary>
		/// Normal calculations only (calcmode 0), limited to feeders whose SECTORWORK parameter
		/// equals {2}, the sector number rather than a where clause.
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
		/// Normal calculations only, for feeders with no SECTORWORK parameter or with the value
		/// '0'. It has no {2}, so the where argument passed in is ignored.
		/// </summary>
		private const string SqlGetCalcRPWithoutSect = @"
select c.idfiders, min(dtbegin) as dtbegin, max(dtend) as dtend, {0}fgetfiderpath(c.idfiders,1) as path, calcmode, coalesce(max(modify_date),{1}) as modify_date, coalesce(min(modify_date), {1}) as task_date, max(sp.name_param) as schedule
 from t_calc c left join t_fidersparam p on p.idfiders=c.idfiders and p.paramname='SECTORWORK'
               left join t_conftree ct on c.idfiders=ct.objref and ct.typedenom = 'CALCDATA'
               left join t_nodeparam np on np.idnode=ct.idnode and np.paramdenom='RP_SCHEDULE' and np.paramval<>'0'
               left join sp_list sp on sp.denom='RP_SCHEDULE' and sp.val=np.paramval
  where c.calcmode=0 and coalesce(p.val,'0') = '0'
   group by c.idfiders, c.calcmode order by dtbegin";

		private Thread checkThread;

		private readonly ecLogger logger;

		/// <summary>
		/// Time Stop waits for the loop to notice the cleared flag before aborting the thread.
		/// </summary>
		private readonly TimeSpan waitStopInterval = new TimeSpan(0, 0, 0, 3);

		private readonly TimeSpan sleepInterval = new TimeSpan(0, 0, 0, 1);

		public int idSector;
		/// <summary>
		/// -1 means no calcmode filter, so both calculations and scripts are picked up.
		/// </summary>
		private int recalcMode = -1;
		/// <summary>
		/// Hours between forced reconnects, where 0 disables them. The reconnect timer starts from
		/// construction time.
		/// </summary>
		private int _reconectInterval; DateTime _lastReconect = DateTime.Now;

		public DataBaseRecalc(DM dm, ecLogger l, int sleepTimeout, int _idSector = 0, int reconectInterval = 0, int recalcMode = -1)
		{
			LocalDM = dm;
			InspectInterval = new TimeSpan(0, 0, sleepTimeout);
			LastInspect = DateTime.MinValue;

			// Script mode logs to its own file next to the given one, so "calc.log" becomes
			// "calc.Scripts.log".
			if (recalcMode == Recalc.RecalcCalcModes.SCRIPT)
			{
				string dbiname = string.IsNullOrEmpty(l.FileName) ? "DataBaseInspector.Scripts.log" : System.IO.Path.GetFileNameWithoutExtension(l.FileName) + ".Scripts" + System.IO.Path.GetExtension(l.FileName);
				logger = new ecLogger(l.LogDir, dbiname, l.MaxType, l.WinPtr, null) { AddPort = false };
			}
			else
			{
				logger = new ecLogger(l.LogDir, l.FileName, l.MaxType, l.WinPtr, null) { AddPort = false };
			}

			idSector = _idSector;
			_reconectInterval = reconectInterval;
			RecalcMode = recalcMode;
		}

		public DM LocalDM { get; protected set; }

		public bool IsRunnung { get; protected set; }

		public TimeSpan InspectInterval { get; set; }

		public DateTime LastInspect { get; protected set; }

		public ecLogger Logger
		{
			get
			{
				return logger;
			}
		}

		public int RecalcMode
		{
			get { return recalcMode; }
			set { recalcMode = value; }
		}

		private string TxtRecalMode
		{
			get
			{
				if (recalcMode == Recalc.RecalcCalcModes.NORMAL) return (idSector == 0) ? CommonResource.tabCalcPar : CommonResource.tabCalcPar + string.Format(" sector={0}", idSector);
				if (recalcMode == Recalc.RecalcCalcModes.SCRIPT) return (idSector == 0) ? CommonResource.cScripts : CommonResource.cScripts + string.Format(" sector={0}", idSector);
				return CommonResource.tabCalcPar + ", " + CommonResource.cScripts;
			}
		}

		public static int GetRecalcModule()
		{
			string param = MainVar.GetParamStr("RECALC_MODULE");
			int res;
			if (!string.IsNullOrEmpty(param) && int.TryParse(param, out res))
			{
				return res;
			}
			return -1;
		}

		/// <summary>
		/// Returns true if any schedule time has passed since the task was queued. Example at 10:30
		/// with schedule "08:00;20:00": 08:00 is earlier, so it is compared with today 08:00. 20:00
		/// is not earlier, so yesterday 20:00 is used. A task_date before today 08:00 returns true.
		/// A time equal to now counts as yesterday's. Any parse or cast failure returns true, so
		/// the task runs anyway.
		/// </summary>
		public static bool TimeToRun(DataRow calcTask)
		{
			try
			{
				int currTime = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
				var tss = calcTask["schedule"].ToString().Split(';');
				foreach (var sc in tss)
				{
					var kk = sc.Split(':');
					int tm = int.Parse(kk[0]) * 60 + int.Parse(kk[1]);
					DateTime dtk;
					if (tm < currTime) dtk = DateTime.Today.AddMinutes(tm);
					else dtk = DateTime.Today.AddDays(-1).AddMinutes(tm);

					if ((DateTime)calcTask["task_date"] < dtk) return true;
				}
				return false;
			}
			catch
			{
				return true;
			}
		}

		public void Start()
		{
			if (IsRunnung) return;

			// SCRIPT_DEEP overrides the script depth limit, with the current value as the default.
			// A non-numeric setting makes int.Parse throw before the thread starts.
			ScriptFunc.MAX_DEEP = Int32.Parse(MainVar.GetParamStrV2("SCRIPT_DEEP", ScriptFunc.MAX_DEEP.ToString()));

			logger.ToLog(string.Format("{0} ({1})", CommonResource.cStart, TxtRecalMode));
			IsRunnung = true;
			checkThread = new Thread(o => (o as DataBaseRecalc).Do());
			checkThread.Start(this);
		}

		public void Stop()
		{
			if (!IsRunnung) return;

			logger.ToLog(string.Format("{0} ({1})", CommonResource.logStop, TxtRecalMode));
			IsRunnung = false;
			// Gives Do about three times its one-second sleep to leave the loop on its own. Abort
			// is only a fallback.
			Thread.Sleep(waitStopInterval);
			if (checkThread.IsAlive)
			{
				checkThread.Abort();
			}
			LocalDM.Disconnect();
		}

		private void Do()
		{
			MainVar.SetLanguage(Config.Instance.activeLanguage);
			MainVar.SetDecSeparator(".");

			// If the initial connection fails, the thread ends silently while IsRunnung stays
			// true, so a later Start call does nothing.
			if (LocalDM == null) LocalDM = new DM();
			if (!LocalDM.Connect(null))
				return;

			bool rps = MainVar.UseScriptAndRPSector;

			// The outer loop exists only to resume after an unexpected exception while still
			// running. Any other way out reaches the break.
			while (true)
			{
				try
				{
					while (IsRunnung)
					{
						if (DateTime.Now > LastInspect + InspectInterval)
						{
							string sql = SqlGetCalc;

							// When both rps and idSector are set, this is replaced or extended
							// below. Sector -1 stands for "no sector" and is matched as idSector=0
							// or through the WithoutSect query.
							string where = RecalcMode == -1 ? "" : string.Format(" where calcmode={0}", RecalcMode);
							if (rps && idSector != 0)
							{
								if (RecalcMode == Recalc.RecalcCalcModes.SCRIPT)
								{
									if (idSector == -1)
										where = string.IsNullOrEmpty(where) ? "where idSector=0" : where + " and idSector=0";
									else
										where = string.IsNullOrEmpty(where) ? string.Format("where idSector={0}", idSector) : string.Format("{0} and idSector={1}", where, idSector);
								}
								else if (RecalcMode == Recalc.RecalcCalcModes.NORMAL)
								{
									if (idSector == -1)
									{
										sql = SqlGetCalcRPWithoutSect;
										where = "";
									}
									else
									{
										sql = SqlGetCalcRPSect;
										where = idSector.ToString();
									}
								}

							}

							DataTable tblCalc = LocalDM.ExecQryNE(sql, MainVar.FuncPrefix, MainVar.SqlNowWithoutTimeZone(), where);

							if (tblCalc != null)
							{

								// Feeder ids of scheduled normal calculations that are not yet
								// due. Any calcmode-0 row with one of these ids is skipped in the
								// run loop below.
								List<int> excludingIdfiders = new List<int>();
								foreach (DataRow rowCalc in tblCalc.Rows)
								{
									if (!string.IsNullOrEmpty(rowCalc["schedule"].ToString()) && rowCalc["calcmode"].ToString() == "0") //расчет и фидер
										if (!string.IsNullOrEmpty(rowCalc["idFiders"].ToString())) // фидер
											if (!TimeToRun(rowCalc))
											{
												excludingIdfiders.Add(int.Parse(rowCalc["idFiders"].ToString()));
											}
							}
								// Number of rows to run, sent as progress and counted down as each
								// item finishes. The log shows the skipped count in parentheses,
								// for example "5(2)".
								int count = tblCalc.Rows.Count - excludingIdfiders.Count;
								logger.ReportProgress(count);
								if (count > 0)
								{
									logger.ToLog(string.Format(CommonResource.logFeedersFound +  " [{0}] ({1})",
										excludingIdfiders.Count == 0 ? count.ToString() : count.ToString() + "(" + excludingIdfiders.Count.ToString() + ")",
										 RecalcMode == Recalc.RecalcCalcModes.SCRIPT ? CommonResource.logScriptCalc : RecalcMode == Recalc.RecalcCalcModes.NORMAL ?  CommonResource.txtCalc : CommonResource.cAll));
							foreach (DataRow rowCalc in tblCalc.Rows)
							{
										if (!(rowCalc["calcmode"].ToString() == "0" &&
											!string.IsNullOrEmpty(rowCalc["idFiders"].ToString()) &&
											 excludingIdfiders.Contains(int.Parse(rowCalc["idFiders"].ToString()))))
										{

											// The sector is passed on only in sector mode, so
											// CalcItem limits its script-task delete to that
											// sector.
											var calcItem = new CalcItem(LocalDM, rowCalc, (rps && idSector != 0) ? idSector : 0);

											logger.ToLog(calcItem + ". " + CommonResource.logRun);

											// A successful feeder recalculation is followed by a
											// check of that feeder's script triggers. A failure
											// only logs the error. In both cases Execute has
											// already removed the task rows.
											if (calcItem.Execute(logger))
											{

												// если пересчитался фидер по объекту то после его пересчрта проверяю по нему условия на запуск скрипта
												if (rowCalc["calcmode"].ToString() == "0" && !string.IsNullOrEmpty(rowCalc["idFiders"].ToString()))
												{
													logger.ToLog(calcItem + ". " + CommonResource.logRun + " Check scripts");
													Recalc.ExecuteScripts(LocalDM, logger, Convert.ToInt32(rowCalc["idFiders"]),
														(bool)MainVar.GetConfigValue("CalcScriptEnable", false));
												}
											}
											else
											{
												logger.ToLog(CommonResource.logRecalcError + " :" + calcItem.LastError);
											}
											logger.ToLog(calcItem + ". " + CommonResource.logCalcEnd);
											logger.ReportProgress(--count);
										}
									}
								}
							}
							// The next poll is timed from the end of this pass, so a long pass
							// pushes it back.
							LastInspect = DateTime.Now;
						}
						else
						{
							Thread.Sleep(sleepInterval);

							// Reconnects are only checked during idle periods between polls, never
							// in the middle of a pass.
							if (_reconectInterval > 0 && _lastReconect.AddHours(_reconectInterval) < DateTime.Now)
							{
								_lastReconect = DateTime.Now;
								logger.ToLog(string.Format("Виконується перепідключення за розкладом (кожні {0} годин)", _reconectInterval));
								LocalDM.Disconnect();
								LocalDM.Connect(null);
							}
						}
					}
					LocalDM.Disconnect();
				}
				catch (ThreadAbortException)
				{
				}
				catch (Exception ex)
				{
					logger.ToLog(CommonResource.logErrCheckDB, ex);
					// After a failure the pass restarts after a short sleep. LastInspect is not
					// updated, so the query runs again at once.
					if (IsRunnung)
					{
						Thread.Sleep(sleepInterval);
						continue;
					}
				}
				break;
			}
		}

	}

	/// <summary>
	/// One grouped task row from the poll query, with the code that runs it and clears its rows
	/// from t_calc.
	/// </summary>
	internal class CalcItem
	{
		public int IdFider;
		public DateTime DtBegin;
		public DateTime? DtEnd;
		public string FiderPath;
		public int Calcmode;
		public string LastError;
		public DateTime CommandStart;
		private readonly DM localDm;
		private int idSector;


		public CalcItem(DM dm, DataRow row, int _idSector = 0)
		{
			idSector = _idSector;
			if (!string.IsNullOrEmpty(row["idFiders"].ToString()))
				IdFider = Convert.ToInt32(row["idFiders"]);
			// A null dtBegin becomes DateTime.MinValue. A null dtEnd stays null and means
			// open-ended.
			DtBegin = row["dtBegin"] as DateTime? ?? DateTime.MinValue;
			DtEnd = row["dtEnd"] is DBNull ? null : (DateTime?)row["dtEnd"];
			FiderPath = row["path"].ToString();
			Calcmode = Convert.ToInt32(row["calcmode"]);
			localDm = dm;
			// Newest modify_date of the group, or the server time when it was null. It caps the
			// delete so tasks queued during the run remain for the next poll.
			CommandStart = (DateTime)row["modify_date"];
		}

		public override string ToString()
		{
			string msg = CommonResource.strMessage;
			string calcMode = Calcmode == 0 ? CommonResource.txtCalc : CommonResource.fScript;
			return string.Format(msg, calcMode, FiderPath, DtBegin, DtEnd);
		}

		/// <summary>
		/// {5} is an optional sector suffix. Rows with a null dtEnd or null modify_date always
		/// match the range conditions.
		/// </summary>
		private const string cmdDel = @"
delete from t_calc
where idfiders = {0} and dtBegin >= {1} and (dtEnd is null or dtEnd <= {2}) and calcmode={3} and (modify_date is null or modify_date <= {4}){5}";

		public bool Execute(ecLogger logger)
		{
			string cmd = cmdDel;
			bool res = true;

			// Rows without a feeder cannot be run, but the delete still runs against the
			// null-feeder rows so they do not return on every poll.
			if (IdFider == 0)
			{
				LastError = "IdFider is NULL";
				cmd = cmd.Replace("idfiders = {0}", "idfiders is null");
				res = false;
			}
			else
			{
				switch (Calcmode)
				{


					case Recalc.RecalcCalcModes.NORMAL://0
							// An open-ended task recalculates up to tomorrow's date. An empty
							// error string counts as success.
							LastError = Recalc.RecalcFider_NE(localDm, IdFider, DtBegin,
							DtEnd ?? DateTime.Today.AddDays(1), Recalc.RecalcFormulaMode.Automatic, logger, "");
							res = string.IsNullOrEmpty(LastError);
							break;
					case Recalc.RecalcCalcModes.SCRIPT:// 1
							ScriptFunc.ExecuteScripts(IdFider.ToString(), null, DtEnd, null);
							res = true;
							break;
				}
			}

			// The delete runs whether or not the work succeeded. A null DtEnd becomes
			// DateTime.MaxValue so the upper bound matches everything. The sector filter applies
			// only to script tasks (calcmode 1), and sector -1 maps to idSector=0.
			localDm.ExecCommandNE(cmd, IdFider, MainVar.DateToDateTimeFormat(DtBegin),
					MainVar.DateToDateTimeFormat(DtEnd ?? DateTime.MaxValue), Calcmode, MainVar.DateToDateTimeFormatMiSec(CommandStart),
					((idSector!=0) && (Calcmode == 1)) ? ((idSector == -1 ) ? " and idSector=0"  : string.Format(" and idSector={0}", idSector)) : "");
			return res;
		}
	}
}
