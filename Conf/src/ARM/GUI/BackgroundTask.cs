/*
 * Runs a batch of mail tasks loaded from the database for one transport or for one task, and
 * returns a single combined result. Init loads TasksList and sets the run flags, then
 * TasksProcessing walks each task. A task takes one of four paths: a mailing to companies, a
 * mailing per node, a single send (with history backfill and merging of slave makets), or a
 * receive through a Parser. Each send adds one TResultList entry. Parsers may run on worker
 * threads tracked in the lock-guarded parallelTasks dictionary, and their results are folded in
 * after the main loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ARM.MailService;
using Common;
using MailServer.Dispatcher;
using MailServer.Parser;
using log = Common.WWErrors;

namespace ARM.GUI
{

	/// <summary>
	/// One entry per send: the session id as text, and whether that send ended with AllOk.
	/// </summary>
	public struct TResultList
	{
		public string FileName;
		public bool Result;

		public TResultList(string fileName, bool result)
		{
			FileName = fileName;
			Result = result;
		}
	}

	/// <summary>
	/// Builds its task list in Init and processes it in TasksProcessing, which clears and refills
	/// ResultList on every call.
	/// </summary>
	public class BackgroundTask : IDisposable
	{
		private bool disposed = false;

		/// <summary>
		/// Filled by Init; for ByTaskId it holds exactly one record.
		/// </summary>
		public List<MailTaskRecord> TasksList;
		public List<TResultList> ResultList;

		/// <summary>
		/// True only for ByTaskId runs that are not in silent mode, so automatic and per-transport
		/// runs never open message boxes.
		/// </summary>
		private bool ShowDialogs;
		private BgTaskType TaskType;
		/// <summary>
		/// False only for Automatic runs; passed to every DeParsingTask and Parser as the manual
		/// flag.
		/// </summary>
		private bool IsManual;
		/// <summary>
		/// Kept from Init so slave tasks of a complicated maket are loaded with the same step and
		/// report time as the batch.
		/// </summary>
		private UPPDManualStep lUPPDManualStep;
		private DateTime lReportTime;
		public bool saveMaketToArchive = false;

		/// <summary>
		/// A parser maps to ParallelProcessing while its thread runs; RunParallelTask replaces that
		/// with the final result, and the end of TasksProcessing waits on these values.
		/// </summary>
		private Dictionary<Parser, ETaskResult> parallelTasks = new Dictionary<Parser, ETaskResult>();

		/// <summary>
		/// Non-silent run with no manual step; both constructors only delegate to Init.
		/// </summary>
		public BackgroundTask(BgTaskType constructorType, int transportId, DateTime reportTime) => Init(constructorType, transportId, reportTime, false, UPPDManualStep.NONE);

		public BackgroundTask(BgTaskType constructorType, int transportId, DateTime reportTime, bool isSilenceMode, UPPDManualStep UPPDManualStep) => Init(constructorType, transportId, reportTime, isSilenceMode, UPPDManualStep);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the call from Dispose clears the lists; the finalizer path just marks the object
		/// disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					TasksList?.Clear();
					ResultList?.Clear();
				}

				disposed = true;
			}
		}

		~BackgroundTask()
		{
			Dispose(false);
		}

		/// <summary>
		/// For ByTaskId the transportId argument is passed to GetTaskById as the task id. A type
		/// outside the three cases leaves TasksList unchanged, and TasksProcessing then returns
		/// DataError if it is null or empty.
		/// </summary>
		public void Init(BgTaskType constructorType, int transportId, DateTime reportTime, bool isSilenceMode, UPPDManualStep UPPDManualStep)
		{
			lUPPDManualStep = UPPDManualStep;
			lReportTime = reportTime;
			TaskType = constructorType;
			ShowDialogs = constructorType == BgTaskType.ByTaskId && !isSilenceMode;
			IsManual = !(constructorType == BgTaskType.Automatic);
			ResultList = new List<TResultList>();

			switch (constructorType)
			{
				case BgTaskType.ByTransportId:
				case BgTaskType.Automatic:
					TasksList = Program.dbManager.GetTasksByTransport(transportId, reportTime, UPPDManualStep);
					break;
				case BgTaskType.ByTaskId:
					TasksList = new List<MailTaskRecord> { Program.dbManager.GetTaskById(transportId, reportTime, UPPDManualStep) };
					break;
			}
		}

		/// <summary>
		/// fTaskResult holds the current task's outcome, and Result is the batch outcome that is
		/// returned. An empty or null task list returns DataError without touching the database.
		/// </summary>
		public ETaskResult TasksProcessing(bool useTransport = true)
		{
			ETaskResult fTaskResult = ETaskResult.DataError;
			var Result = ETaskResult.AllOk;
			ResultList.Clear();
			if (TasksList == null || TasksList.Count == 0)
			{
				return fTaskResult;
			}

			// The transport record is looked up once from the first task and shared by all tasks
			// in the batch.
			STransportInfo fTransportInfo = Program.dbManager.GetTransportRecord(TasksList?.Cast<MailTaskRecord>().FirstOrDefault().TransportId ?? 0);
			foreach (MailTaskRecord ft in TasksList)
			{
				// Inactive tasks are skipped only in automatic runs; manual runs process them.
				if (!ft.IsActive && TaskType == BgTaskType.Automatic)
				{
					continue;
				}

				log.ToConsole(3, ft.TransportId, ARM.Properties.CommonResource.logStartTask + " - " + ft.TaskId, new object[0]);

				// In automatic sending runs without SendToFirstSuccess, a task whose last success
				// stamp falls on today's day of year is skipped. SetTaskLastSuccessTransfer
				// further down writes that stamp.
				if (!fTransportInfo.SendToFirstSuccess && fTransportInfo.Direction == TransferDirections.SENDING && TaskType == BgTaskType.Automatic)
				{
					if (Program.dbManager.GetTaskLastSuccessTransfer(ft.TaskId).DayOfYear == DateTime.Now.DayOfYear)
					{
						continue;
					}
				}

				MaketTypes fMaketType;
				try
				{
					// If the cast throws, the task is logged and handled as Maket_30817.
					fMaketType = (MaketTypes)ft.MaketId;
				}
				catch
				{
					log.ToConsole(1, ft.TransportId, ARM.Properties.CommonResource.errTypeTask, new object[0]);
					fMaketType = MaketTypes.Maket_30817;
				}

				var companyMailingList = Program.dbManager.IsIbsCompanyMailingMaket(ft.MaketId);
				int SessionID = 0;
				// Marks where this task's entries start in ResultList, so the checks after the
				// company and node loops look only at this task's sends.
				int resultStart = ResultList.Count;
				var useParallel = false;

				try
				{
					if (companyMailingList)
					{
						var mailTaskParams = ft;
						var isWarningMaket = Program.dbManager.IsIbsWarningMaket(ft.MaketId);
						var companyList = Program.dbManager.GetCompaniesForMailing(isWarningMaket);

						foreach (CompanyMailingInfo companyInfo in companyList)
						{
							// The company's address string is split on ';' and ',', each part is
							// trimmed, and the parts are rejoined with ';'.
							mailTaskParams.EmailAddressList = string.Join(";", companyInfo.Email.SplitRemoveEmpty(new[] { ';', ',' })
								.Select(e =>
								{
									return e.Trim();
								}));
							mailTaskParams.ObjectId = companyInfo.BillId.ToString();

							var deParsingTask = new DeParsingTask(fMaketType, mailTaskParams, fTransportInfo) { saveMaketToArchive = this.saveMaketToArchive };
							fTaskResult = deParsingTask.TaskRealization(IsManual, useTransport);
							SessionID = deParsingTask.GetSessionID();
							ResultList.Add(new TResultList(SessionID.ToString(), fTaskResult == ETaskResult.AllOk));
							// Pause between company sends: a SecSMTPDelay of 0 becomes 1 second,
							// and 5 gives 5000 ms.
							Thread.Sleep((Config.Instance.SecSMTPDelay == 0 ? 1 : Config.Instance.SecSMTPDelay) * 1000);
						}

						// The whole mailing counts as AllOk when no send was recorded or when at
						// least one company succeeded. Otherwise fTaskResult keeps the last
						// company's result.
						if (ResultList.Count == resultStart || ResultList.Skip(resultStart).Any(r => r.Result))
							fTaskResult = ETaskResult.AllOk;

						if (companyList.Count == 0)
						{
							log.ToConsole(1, ft.TransportId, "No companies", new object[0]);
						}
					}
					else if (!string.IsNullOrEmpty(ft.SendingNodeDenom))
					{

						var mailTaskParams = ft;
						// Each entry maps a node id (Key) to that node's address string (Value).
						var nodes = Program.dbManager.GetNodeEmails(ft);
						foreach (KeyValuePair<int, string> node in nodes)
						{
							mailTaskParams.EmailAddressList = string.Join(";", node.Value.SplitRemoveEmpty(new[] { ';', ',' })
								.Select(e =>
								{
									return e.Trim();
								}));
							//список только для этой ноды
							mailTaskParams.FidersList = Program.dbManager.GetFidersByNodeId(node.Key);

							// The task is disposed before the next node is handled; the session id
							// is read inside the using block.
							using (DeParsingTask deParsingTask = new DeParsingTask(fMaketType, mailTaskParams, fTransportInfo) { saveMaketToArchive = this.saveMaketToArchive })
							{
								fTaskResult = deParsingTask.TaskRealization(IsManual, useTransport);
								SessionID = deParsingTask.GetSessionID();
							}

							ResultList.Add(new TResultList(SessionID.ToString(), fTaskResult == ETaskResult.AllOk));
							Thread.Sleep((Config.Instance.SecSMTPDelay == 0 ? 1 : Config.Instance.SecSMTPDelay) * 1000);
						}

						if (ResultList.Count == resultStart || ResultList.Skip(resultStart).Any(r => r.Result))
							fTaskResult = ETaskResult.AllOk;

						if (nodes.Count == 0)
						{
							log.ToConsole(1, ft.TransportId, "No nodes to send found", new object[0]);
						}
					}
					else if (fTransportInfo.Direction == TransferDirections.SENDING)
					{
						// Single sending task: the main file is produced first, then an optional
						// extra feeder file, history backfill and slave-maket merging.
						using (DeParsingTask fDeParsingTask = new DeParsingTask(fMaketType, ft, fTransportInfo) { saveMaketToArchive = this.saveMaketToArchive })
						{
							fTaskResult = fDeParsingTask.TaskRealization(IsManual, useTransport);
							try //проверка файла пользовательских фидеров
							{
								// The extra file is built with transport off, its result is
								// ignored, and any exception is swallowed so the main task still
								// completes.
								if (ft.CreateAddFileFidersFromRP)
								{
									var pMailTask = ft;
									pMailTask.IsFiderListFromRP = true;
									pMailTask.FileMask = "_" + pMailTask.FileMask;
									pMailTask.NumberMask = "0.000";
									pMailTask.MaketId = 24;
									pMailTask.Template = Program.dbManager.GetMaketTemplate(pMailTask.MaketId);
									pMailTask.UseESign = ft.AddFileUseESign ? UseESingType.yes : UseESingType.no;
									pMailTask.ESignId = ft.AddFileUseESign ? ft.AddFileESignId : 0;
									var deParsingTask = new DeParsingTask(MaketTypes.Maket_AddFileFidersFromRP, pMailTask, fTransportInfo) { saveMaketToArchive = this.saveMaketToArchive };
									deParsingTask.TaskRealization(IsManual, false);
								}
							}
							catch (Exception) { }
							SendingSleep(ft.TransportId, ft.TaskName);
							SessionID = fDeParsingTask.GetSessionID();

							// Backfill covers the days from ReportTime minus DeepDaysForHistory up
							// to ReportTime minus one day.
							if (ft.DeepDaysForHistory > 0)
							{
								// Collects the distinct dates in that window that already have
								// archive rows for this task whose result text matches both LIKE
								// patterns.
								string existingDatesQuery = string.Format(@"SELECT DISTINCT dtdata::date AS unique_date
FROM ms_archive WHERE idtask = {0}  AND dtdata >= {1} 
  AND dtdata <= {2}  AND result LIKE '%:100.00%%' 
  AND result LIKE '%:Ok%'
  order by unique_date",
								 ft.TaskId,
								 MainVar.DateToDateFormat(ft.ReportTime.AddDays(-ft.DeepDaysForHistory)),
								 MainVar.DateToDateFormat(ft.ReportTime.AddDays(-1)));
								System.Data.DataTable existingDates = MainVar.localDM.ExecQryNE(existingDatesQuery);
								// The per-day scan is skipped only when the number of distinct
								// successful dates equals DeepDaysForHistory.
								if (existingDates.Rows.Count != ft.DeepDaysForHistory)
								{
									// Example: with DeepDaysForHistory 3 and ReportTime on the
									// 10th, the 9th, 8th and 7th are checked in that order.
									for (int i = 1; i <= ft.DeepDaysForHistory; i++)
									{
										DateTime currentDate = ft.ReportTime.AddDays(-i);
										bool dateExists = false;
										if (existingDates.Rows.Count > 0)
										{
											foreach (System.Data.DataRow row in existingDates.Rows)
											{
												// The match uses exact DateTime equality against
												// currentDate, which keeps ReportTime's time of day.
												if (Convert.ToDateTime(row["unique_date"]) == currentDate)
												{
													dateExists = true;
													break;
												}
											}
										}
										if (!dateExists)
										{
											// Lists this task's feeders whose day lacks the
											// required count of rows with a value or rcode 202 for
											// dr = 1 + SourceType; an empty result means every
											// feeder's day is complete.
											string existingDayDataQuery = string.Format(@"WITH days AS (SELECT generate_series({1}, {1}, interval '1 day')::date AS dt),     fiders AS (SELECT idfiders from t_fiders where idfiders IN (select subelement_id from ms_mailfiders where idtask={0})),     daysfiders AS (SELECT f.idfiders, d.dt FROM fiders f CROSS JOIN days d)    SELECT df.idfiders
FROM daysfiders df      LEFT JOIN (select idfiders, cast(dt as date) as dt     from d_gr30 where idfiders in (select subelement_id from ms_mailfiders where idtask={0})     AND dt >= {1} AND dt < {2}     AND dr =1+{3} AND (val IS NOT NULL OR rcode = 202)    GROUP BY idfiders, cast(dt as date), dr    HAVING COUNT(1) = 48) t   ON t.idfiders = df.idfiders AND t.dt = df.dt
WHERE t.idfiders IS NULL
GROUP by df.idfiders",
											   ft.TaskId,
											   MainVar.DateToDateFormat(currentDate),
											   MainVar.DateToDateFormat(currentDate.AddDays(1)),
											   ft.SourceType);
											System.Data.DataTable existingDayData = MainVar.localDM.ExecQryNE(existingDayDataQuery);
											// A day is sent again only when its data is complete
											// and no successful archive entry exists for it.
											if (existingDayData.Rows.Count == 0)
											{
												log.ToConsole(1, ft.TransportId, ARM.Properties.CommonResource.cDateForm + ": " + currentDate.ToString("dd.MM.yyyy"), new object[0]);
												var newParams = ft;
												newParams.ReportTime = currentDate;
												DeParsingTask newDeParsingTask = new DeParsingTask(fMaketType, newParams, fTransportInfo);
												newDeParsingTask.saveMaketToArchive = this.saveMaketToArchive;
												// A backfilled day's result replaces fTaskResult only
												// while it is still AllOk, so a failure is kept.
												ETaskResult dayResult = newDeParsingTask.TaskRealization(IsManual, useTransport);
												if (fTaskResult == ETaskResult.AllOk)
													fTaskResult = dayResult;
												SendingSleep(ft.TransportId, ft.TaskName);
											}
										}
									}
								}
							}

							// A complicated maket sends each slave task and then appends the
							// slave's temporary file to the master file.
							ComplicatedMaket fComplicatedMaketPars = new ComplicatedMaket(ft.TaskId, Path.GetFileName(fDeParsingTask.FileName));
							if (fComplicatedMaketPars.IsComplicatedMaketCheck())
							{
								STransportInfo pSlaveTransportInfo = new STransportInfo();
								// Slaves use a cloned transport record.
								pSlaveTransportInfo = fTransportInfo.Clone();

								foreach (ComplicatedMaket.ComplicatedMaketRecord record in fComplicatedMaketPars.SlavesList)
								{
									// The slave's file mask is set to its temporary file name,
									// which is then looked for in the master file's folder.
									MailTaskRecord fSlaveMailTask = Program.dbManager.GetTaskById(record.IdTask, lReportTime, lUPPDManualStep);
									fSlaveMailTask.FileMask = record.TmpFileName;

									DeParsingTask fSlaveDeParsingTask = new DeParsingTask((MaketTypes)fSlaveMailTask.MaketId, fSlaveMailTask, pSlaveTransportInfo);
									fSlaveDeParsingTask.saveMaketToArchive = this.saveMaketToArchive;
									// Each slave overwrites fTaskResult, so the last slave's
									// outcome becomes the task result.
									fTaskResult = fSlaveDeParsingTask.TaskRealization(IsManual, useTransport);
									SendingSleep(ft.TransportId, ft.TaskName);

									int pSlaveSessionID = fSlaveDeParsingTask.GetSessionID();

									string filePath = Path.GetDirectoryName(fDeParsingTask.FileName) + "\\" + record.TmpFileName;

									// Lines are appended to the master file in code page 1251, the
									// same code page used to read them.
									using (StreamWriter streamWriterMerge = new StreamWriter(fDeParsingTask.FileName, true, System.Text.Encoding.GetEncoding(1251)))
									{
										foreach (var val in System.IO.File.ReadAllLines(filePath, System.Text.Encoding.GetEncoding(1251)))
										{
											streamWriterMerge.WriteLine(val);
										}
									}

									// After merging, the temporary file and the slave's archive
									// entry are deleted, leaving only the master archive entry.
									File.Delete(filePath);
									Program.dbManager.DelFromArchiveReally(pSlaveSessionID);
								}

								// The merged file is read back as code page 1251, in which the lines
								// were appended.
								string resultArchMergeStr = System.IO.File.ReadAllText(fDeParsingTask.FileName, System.Text.Encoding.GetEncoding(1251));
								// The master session's archive entry is updated with the full
								// merged text.
								Program.dbManager.UpdateArchive(SessionID, resultArchMergeStr);
							}
						}
					}
					else
					{
						// Receiving path: a Parser fetches the data and then processes it, either
						// inline or on its own thread.
						var deParser = new Parser(fMaketType, ft, fTransportInfo, true, IsManual);
						deParser.saveMaketToArchive = this.saveMaketToArchive;

						// useParallel starts false for every task, so the receive call always
						// runs. It then holds that call's result, and is true for transport types
						// other than email and FTP.
						if (!useParallel)
						{
							switch (fTransportInfo.TransportType)
							{
								case TransportType.ByEmail:
									useParallel = deParser.ReceiveEmail();
									break;
								case TransportType.ByFTP:
									useParallel = deParser.ReceiveFTP();
									break;
								default:
									useParallel = true;
									break;
							}
						}

						// With UseParallelProcessing on, the parser is registered before its
						// thread starts, so the wait loop after the task loop already counts it.
						// The receive result is not checked on this path.
						if ((bool)MainVar.GetConfigValue("UseParallelProcessing", false))
						{
							fTaskResult = ETaskResult.ParallelProcessing;
							lock (parallelTasks) { parallelTasks[deParser] = ETaskResult.ParallelProcessing; }
							var ParallelThread = new Thread((ThreadStart)(() => RunParallelTask(deParser)));
							ParallelThread.Start();
						}
						else
						{
							// Inline run: Start is called only if the receive step returned true;
							// otherwise the task is DataNotArrived.
							fTaskResult = useParallel ? deParser.Start(false) : ETaskResult.DataNotArrived;
						}

						// Receiving tasks record session id 0.
						SessionID = 0;
					}

					// Company and node mailings have already added one entry per company or node above.
					if (!companyMailingList && string.IsNullOrEmpty(ft.SendingNodeDenom))
					{
						ResultList.Add(new TResultList(SessionID.ToString(), fTaskResult == ETaskResult.AllOk));
					}

					// Severity fold: TransportError beats DataError, which beats DataNotArrived.
					// AllOk and ParallelProcessing leave Result unchanged.
					switch (fTaskResult)
					{
						case ETaskResult.DataError:
							if (Result != ETaskResult.TransportError)
							{
								Result = ETaskResult.DataError;
							}

							break;
						case ETaskResult.TransportError:
							Result = ETaskResult.TransportError;
							break;
						case ETaskResult.DataNotArrived:
							if (Result != ETaskResult.TransportError && Result != ETaskResult.DataError)
							{
								Result = ETaskResult.DataNotArrived;
							}

							break;
					}
				}
				catch (Exception ex)
				{
					// Any exception marks this task and the batch as TransportError and records a
					// failed entry with session "0". The loop then continues with the next task.
					log.ToConsole(1, ft.TransportId, ARM.Properties.CommonResource.cError + @": " + ex.ToString());
					fTaskResult = ETaskResult.TransportError;
					ResultList.Add(new TResultList(@"0", false));
					Result = ETaskResult.TransportError;
				}

				// A partial result is still logged as finished when SendFullDataOnly is off; a
				// transport error never is.
				if ((fTaskResult == ETaskResult.AllOk) || ((fTaskResult != ETaskResult.AllOk) && fTaskResult != ETaskResult.TransportError && fTaskResult != ETaskResult.ParallelProcessing && !ft.SendFullDataOnly))
				{
					log.ToConsole(1, ft.TransportId, ARM.Properties.CommonResource.logTaskFinishSuc + (fTaskResult != ETaskResult.AllOk ? ARM.Properties.CommonResource.logTaskResult : ""), new object[] { ft.TaskName });
					if (ShowDialogs)
					{
						MessageBox.Show(ARM.Properties.CommonResource.logTaskFinishSuc2);
					}

					// The success stamp read by the same-day check above is written only in
					// automatic runs and not for DataNotArrived.
					if (this.TaskType == BgTaskType.Automatic && fTaskResult != ETaskResult.DataNotArrived)
					{
						Program.dbManager.SetTaskLastSuccessTransfer(ft.TaskId, DateTime.Now);
					}
				}
				else if (fTaskResult != ETaskResult.ParallelProcessing)
				{
					string Msg = string.Format(ARM.Properties.CommonResource.logTaskFinishBad, ft.TaskName);
					log.ToConsole(1, ft.TransportId, Msg);
					if (ShowDialogs)
					{
						MessageBox.Show(Msg);
					}
				}

				// Forces a collection after each task.
				GC.Collect();
			}

			// Polls every 100 ms while pumping Windows messages, so the UI keeps responding until
			// every parser thread has stored its final result.
			if (parallelTasks.Count > 0 && (bool)MainVar.GetConfigValue("UseParallelProcessing", false))
			{
				while (CountRunningParallelTasks() > 0)
				{
					Thread.Sleep(100);
					Application.DoEvents();
				}

				// Each parallel result goes through the same severity fold and reporting as the
				// tasks handled inline.
				foreach (var t in parallelTasks)
				{
					fTaskResult = t.Value;

					switch (fTaskResult)
					{
						case ETaskResult.DataError:
							if (Result != ETaskResult.TransportError)
							{
								Result = ETaskResult.DataError;
							}

							break;
						case ETaskResult.TransportError:
							Result = ETaskResult.TransportError;
							break;
						case ETaskResult.DataNotArrived:
							if (Result != ETaskResult.TransportError && Result != ETaskResult.DataError)
							{
								Result = ETaskResult.DataNotArrived;
							}
							break;
					}

					var t2 = t.Key.TaskDescription;
					if ((fTaskResult == ETaskResult.AllOk) || ((fTaskResult != ETaskResult.AllOk) && fTaskResult != ETaskResult.TransportError && !t2.SendFullDataOnly))
					{
						log.ToConsole(1, t2.TransportId, ARM.Properties.CommonResource.logTaskFinishSuc + (fTaskResult != ETaskResult.AllOk ? ARM.Properties.CommonResource.logTaskResult : ""), new object[] { t2.TaskName });
						if (ShowDialogs)
						{
							MessageBox.Show(ARM.Properties.CommonResource.logTaskFinishSuc2);
						}

						if (TaskType == BgTaskType.Automatic && fTaskResult != ETaskResult.DataNotArrived)
						{
							Program.dbManager.SetTaskLastSuccessTransfer(t2.TaskId, DateTime.Now);
						}
					}
					else if (fTaskResult != ETaskResult.ParallelProcessing)
					{
						string Msg = string.Format(ARM.Properties.CommonResource.logTaskFinishBad, t2.TaskName);
						log.ToConsole(1, t2.TransportId, Msg);
						if (ShowDialogs)
						{
							MessageBox.Show(Msg);
						}
					}
				}
			}

			return Result;
		}

		/// <summary>
		/// Waits SendingDelay seconds after a send, polling every 100 ms and pumping messages. It
		/// stops early once Program.Aborting is set, and does nothing when the delay is zero or
		/// negative.
		/// </summary>
		public void SendingSleep(int transportId, string taskName)
		{
			if (Config.Instance.SendingDelay > 0)
			{
				log.ToConsole(2, transportId, ARM.Properties.CommonResource.cSendingDelay, taskName, Config.Instance.SendingDelay);
				DateTime dateTime = DateTime.Now.AddSeconds(Config.Instance.SendingDelay);
				while (!Program.Aborting && dateTime > DateTime.Now)
				{
					Thread.Sleep(100);
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// Counts the parsers whose entry still reads ParallelProcessing, meaning their thread has
		/// not finished.
		/// </summary>
		private int CountRunningParallelTasks()
		{
			lock (parallelTasks) { return parallelTasks.Count(x => x.Value == ETaskResult.ParallelProcessing); }
		}

		/// <summary>
		/// Thread body for one parser: any exception becomes DataNotArrived. Replacing the entry
		/// under the lock is what ends the wait in TasksProcessing.
		/// </summary>
		private void RunParallelTask(Parser task)
		{
			if (task == null)
			{
				return;
			}

			ETaskResult fTaskResult = ETaskResult.ParallelProcessing;
			lock (parallelTasks) { parallelTasks[task] = fTaskResult; }
			try
			{
				log.ToConsole(3, task.TaskDescription.TransportId, $"Start parallel parser {task.TaskDescription.TaskId} - {task.TaskDescription.TaskName}", false);
				fTaskResult = task.Start(true);
			}
			catch
			{
				fTaskResult = ETaskResult.DataNotArrived;
			}

			lock (parallelTasks) { parallelTasks.Remove(task); parallelTasks.Add(task, fTaskResult); }
		}
	}
}
