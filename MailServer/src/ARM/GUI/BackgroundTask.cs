/*
 * Loads mail tasks from the database, runs each one as a send or a receive, and reports how they
 * went. The constructor calls Init, which picks the task list by transport or by single task id.
 * TasksProcessing then walks that list, building and sending files through DeParsingTask (per
 * company, per node, or as one file with optional extra and slave files) or receiving and parsing
 * through Parser, possibly on worker threads. Each item adds a TResultList row tagged with its
 * TaskId, and the worst outcome becomes the overall ETaskResult. STaskResultListF reads TasksList
 * and ResultList afterwards, so FillLog is meant to run after TasksProcessing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ARM.Properties;
using Common;
using MailServer;
using MailServer.Parser;
using ARM.MailService;
using System.Windows.Forms;
using System.Drawing;
using MailServer.Dispatcher;
using System.Threading;
using System.IO;
using System.Text;

namespace ARM.GUI
{
    /// <summary>
    /// Outcome of one sent or received item; FileName holds the archive session id as text ("0"
    /// when there is none), TaskId the task it belongs to.
    /// </summary>
    public struct TResultList
    {
        public string FileName;
        public bool Result;
        public int TaskId;

        /// <summary>
        /// TaskId stays at its default of 0 here; the rows added in TasksProcessing use object
        /// initialisers and set TaskId explicitly.
        /// </summary>
        public TResultList(string fileName, bool result)
        {
            FileName = fileName;
            Result = result;
        }
    }

    /// <summary>
    /// Loads the mail tasks for a transport or a single task and runs them in order, collecting
    /// per-item results and an overall ETaskResult.
    /// </summary>
    public class BackgroundTask: IDisposable
    {
        /// <summary>
        /// Guards Dispose so the lists are cleared at most once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Public so STaskResultListF.FillLog can read it; Init fills it, and it stays null when
        /// Init gets an unrecognised BgTaskType.
        /// </summary>
        public List<MailTaskRecord> TasksList;
        /// <summary>
        /// Rows are appended in processing order, possibly several per task, and the list is
        /// emptied at the start of every TasksProcessing call.
        /// </summary>
        public List<TResultList> ResultList;
        /// <summary>
        /// Set in Init; when false, no MessageBox is shown during processing.
        /// </summary>
        private bool ShowDialogs;
        private BgTaskType TaskType;
        /// <summary>
        /// Passed to every DeParsingTask.TaskRealization call and to the Parser constructor.
        /// </summary>
        private bool IsManual;
        /// <summary>
        /// The manual step and report time are kept so slave tasks of a complicated template can be
        /// loaded with the same arguments as the main list.
        /// </summary>
        private UPPDManualStep  lUPPDManualStep;
        private DateTime lReportTime;
        /// <summary>
        /// Copied onto each DeParsingTask and Parser that TasksProcessing creates.
        /// </summary>
        public bool saveMaketToArchive = false;
        /// <summary>
        /// Maps each parser started on a worker thread to its result, which reads
        /// ParallelProcessing while the thread runs. TasksProcessing does not clear it, so entries
        /// persist for the object's lifetime.
        /// </summary>
        private Dictionary<Parser, ETaskResult> parallelTasks = new Dictionary<Parser, ETaskResult>();

        /// <summary>
        /// Runs in non-silent mode with UPPDManualStep.NONE.
        /// </summary>
        public BackgroundTask(BgTaskType constructorType, int transportId, DateTime reportTime)
        {
            Init(constructorType, transportId, reportTime, false, UPPDManualStep.NONE);
        }

        /// <summary>
        /// For ByTaskId the transportId argument is read as a task id.
        /// </summary>
        public BackgroundTask(BgTaskType constructorType, int transportId, DateTime reportTime, bool isSilenceMode, UPPDManualStep UPPDManualStep)
        {
            Init(constructorType, transportId, reportTime, isSilenceMode, UPPDManualStep);
        }

        /// <summary>
        /// Standard dispose pattern: the finalizer is suppressed because Dispose(true) has already
        /// run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the lists are cleared; no unmanaged resources are held.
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

                // Note disposing has been done.
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called; with disposing false it just sets the flag.
        /// </summary>
        ~BackgroundTask()
        {
            Dispose(false);
        }
       
        /// <summary>
        /// Dialogs appear only for a single task started by id and not in silent mode. Anything
        /// other than Automatic counts as manual.
        /// </summary>
        public void Init(BgTaskType constructorType, int transportId, DateTime reportTime, bool isSilenceMode, UPPDManualStep UPPDManualStep)
        {
            lUPPDManualStep = UPPDManualStep;
            lReportTime = reportTime;
            TaskType = constructorType;
            // Example: ByTaskId with isSilenceMode false gives dialogs; ByTransportId or Automatic
            // never does.
            ShowDialogs = (constructorType == BgTaskType.ByTaskId) && (!isSilenceMode);
            IsManual = constructorType != BgTaskType.Automatic;


            ResultList = new List<TResultList>();
            switch (constructorType)
            {
                case BgTaskType.ByTransportId:
                case BgTaskType.Automatic:
                    {
                        // Both the transport and automatic modes load every task of the transport
                        // for this report time and step.
                        TasksList = Program.dbManager.GetTasksByTransport(transportId, reportTime, UPPDManualStep);
                    }
                    break;
                case BgTaskType.ByTaskId:
                    {
                        // Always a list of exactly one record, looked up by the id passed as
                        // transportId.
                        TasksList = new List<MailTaskRecord> { Program.dbManager.GetTaskById(transportId, reportTime, UPPDManualStep) };
                    }
                    break;
                default:
                    // An unknown type leaves TasksList null, and TasksProcessing then returns
                    // DataError.
                    return;
            }
        }

        /// <summary>
        /// common_result keeps the worst outcome seen, ranked TransportError &gt; DataError &gt;
        /// DataNotArrived &gt; AllOk. Returns DataError when there are no tasks.
        /// </summary>
        public ETaskResult TasksProcessing(bool useTransport = true)
        {
            // Starts as DataError so an empty or missing task list returns DataError.
            ETaskResult last_result = ETaskResult.DataError;
            // Starts at AllOk and can only move to a worse outcome through the ranking switches
            // below.
            ETaskResult common_result = ETaskResult.AllOk;    

            // Clearing first means ResultList holds only rows from this run.
            ResultList.Clear();

            if (TasksList == null || TasksList.Count == 0) {
                return last_result;
            }

            // The transport is taken from the first task; every task in the list is assumed to
            // share it.
            STransportInfo transport = Program.dbManager.GetTransportRecord(TasksList!=null?TasksList.Cast<MailTaskRecord>().FirstOrDefault().TransportId: 0); 

            // Each task runs to completion before the next one starts, except receiving tasks
            // handed to worker threads.
            foreach (MailTaskRecord taskDescription in TasksList)
            {
                // Inactive tasks are skipped only in automatic runs; manual runs execute them
                // regardless.
                if (taskDescription.IsActive || TaskType != BgTaskType.Automatic)
                {
                    WWErrors.ToConsole(WWErrorLevels.eDebug, taskDescription.TransportId, ARM.Properties.CommonResource.logStartTask + " - " + taskDescription.TaskId);

                    // In automatic sending without SendToFirstSuccess, a task sends at most once
                    // per day. Only DayOfYear is compared, so the same day in another year also
                    // matches.
                    if (!transport.SendToFirstSuccess && (transport.Direction == TransferDirections.SENDING) && (TaskType == BgTaskType.Automatic))
                    {
                        // Example: last success on day 45 and today is day 45, so the task is
                        // skipped with no result row; FillLog then shows it as unsuccessful.
                        if (Program.dbManager.GetTaskLastSuccessTransfer(taskDescription.TaskId).DayOfYear == DateTime.Now.DayOfYear)
                        {
                            continue;
                        }
                    }

                    MaketTypes maketType;
                    try
                    {
                        maketType = (MaketTypes)taskDescription.MaketId;
                    }
                    catch
                    {
                        WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, ARM.Properties.CommonResource.errTypeTask);
                        // If the cast fails, Maket_30817 is used as a fallback so the task still
                        // runs.
                        maketType = MaketTypes.Maket_30817;
                    }

                    // This check decides whether the task takes the per-company branch below.
                    bool isIbsWarning = Program.dbManager.IsIbsCompanyMailingMaket(taskDescription.MaketId);
                    // Stays 0 when no send records a session, and is then written as "0" in the
                    // result row.
                    int session_id = 0;
                    // Marks where this task's rows begin, so the group checks below look only at
                    // rows added for this task.
                    int resultStart = ResultList.Count;

                    // Records whether the receive step succeeded; only the receiving branch reads
                    // it.
                    bool lastKnown = false;

                    try
                    {
                        if (isIbsWarning)
                        {
                            MailTaskRecord taskDescr = (MailTaskRecord)taskDescription;
                            // One send per company. The same task record is reused, so each
                            // company overwrites the address and ObjectId before its send.
                            List<global::Common.CompanyMailingInfo> companyList = Program.dbManager.GetCompaniesForMailing(Program.dbManager.IsIbsWarningMaket(taskDescription.MaketId));
                            foreach (CompanyMailingInfo company in companyList)
                            {
                                // Addresses may be separated by ';' or ','. They are normalised to
                                // a trimmed ';' list.
                                taskDescr.EmailAddressList = string.Join(";", company.Email.SplitRemoveEmpty(';', ',').Select(e => e.Trim()));
                                // Each company's BillId becomes the task's ObjectId for that send.
                                taskDescr.ObjectId = company.BillId.ToString();
                                DeParsingTask deParser = new DeParsingTask(maketType, taskDescr, transport) { saveMaketToArchive = this.saveMaketToArchive };
                                // Overwritten by every company send; only the last company's
                                // result survives until the group check below.
                                last_result = deParser.TaskRealization(IsManual, useTransport);
                                session_id = deParser.GetSessionID();

                                // One row per company, all carrying this task's TaskId.
                                ResultList.Add(new TResultList() { FileName = session_id.ToString(), Result = last_result == ETaskResult.AllOk, TaskId = taskDescription.TaskId });

                                // Pauses between company sends, at least one second when
                                // SecSMTPDelay is 0.
                                System.Threading.Thread.Sleep(1000 * (Config.Instance.SecSMTPDelay == 0 ? 1 : Config.Instance.SecSMTPDelay));
                            }
                            // The whole group counts as success if any single send succeeded, or
                            // if there was nothing to send.
                            if (ResultList.Count == resultStart || ResultList.Skip(resultStart).Any(r => r.Result))
                            {
                                last_result = ETaskResult.AllOk;
                            }

                            if (companyList.Count == 0)
                            {
                                WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, "No companies");
                            }
                        }
                        else if (!string.IsNullOrEmpty(taskDescription.SendingNodeDenom))
                        {
                            MailTaskRecord taskDescr = (MailTaskRecord)taskDescription;
                            // One send per node. Each send gets that node's addresses and fider
                            // list.
                            Dictionary<int, string> nodeEmailObjs = Program.dbManager.GetNodeEmails(taskDescription);

                            foreach (KeyValuePair<int, string> nodeEmailItem in nodeEmailObjs)
                            {
                                taskDescr.EmailAddressList = string.Join(";", nodeEmailItem.Value.SplitRemoveEmpty(';', ',').Select(e => e.Trim()));
                                // The fider list is reloaded for each node, replacing the previous
                                // node's list.
                                taskDescr.FidersList = Program.dbManager.GetFidersByNodeId(nodeEmailItem.Key);

                                // Unlike the company branch, each node's deparser is disposed
                                // right after its send.
                                using (DeParsingTask deParser = new DeParsingTask(maketType, taskDescr, transport) { saveMaketToArchive = this.saveMaketToArchive })
                                {
                                    last_result = deParser.TaskRealization(IsManual, useTransport);
                                    session_id = deParser.GetSessionID();
                                }

                                ResultList.Add(new TResultList() { FileName = session_id.ToString(), Result = last_result == ETaskResult.AllOk, TaskId = taskDescription.TaskId });

                                System.Threading.Thread.Sleep(1000 * (Config.Instance.SecSMTPDelay == 0 ? 1 : Config.Instance.SecSMTPDelay));
                            }
                            // Same group rule as for companies: any successful node, or no nodes
                            // at all, gives AllOk.
                            if (ResultList.Count == resultStart || ResultList.Skip(resultStart).Any(r => r.Result))
                            {
                                last_result = ETaskResult.AllOk;
                            }

                            if (nodeEmailObjs.Count == 0)
                            {
                                WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, "No nodes to send found");
                            }
                        }
                        else
                        {
                            // Обработка шаблона warning
                            if (transport.Direction == TransferDirections.SENDING)
                            {
                                // The plain sending path produces one file for the task itself.
                                using (DeParsingTask deParser = new DeParsingTask(maketType, taskDescription, transport))
                                {
                                    deParser.saveMaketToArchive = this.saveMaketToArchive;
                                    // The main send's result becomes last_result; the additional
                                    // file below never changes it.
                                    last_result = deParser.TaskRealization(IsManual, useTransport);

                                    // Отправка доп. файла обратно в ИБС для определения коллекций ФП
                                    try
                                    {
                                        // The additional file is built only when the task record
                                        // asks for it.
                                        if (taskDescription.CreateAddFileFidersFromRP)
                                        {
                                            // taskAdd is a copy only if MailTaskRecord is a value
                                            // type. Its changes must not reach the main send,
                                            // which has already run at this point.
                                            MailTaskRecord taskAdd = taskDescription;

                                            taskAdd.IsFiderListFromRP = true;
                                            // Example: a mask "rep.txt" becomes "_rep.txt" for the
                                            // additional file.
                                            taskAdd.FileMask = "_" + taskAdd.FileMask;
                                            taskAdd.NumberMask = "0.000";
                                            // The additional file always uses template 24, whose
                                            // text is loaded next from the database.
                                            taskAdd.MaketId = 24;
                                            taskAdd.Template = Program.dbManager.GetMaketTemplate(taskAdd.MaketId);
                                            // Electronic signing of the additional file follows
                                            // the task's AddFile settings instead of the main
                                            // file's.
                                            taskAdd.UseESign = taskDescription.AddFileUseESign ? UseESingType.yes : UseESingType.no;
                                            taskAdd.ESignId = taskDescription.AddFileUseESign ? taskDescription.AddFileESignId : 0;
                                            DeParsingTask addDeParser = new DeParsingTask(MaketTypes.Maket_AddFileFidersFromRP, taskAdd, transport) { saveMaketToArchive = this.saveMaketToArchive };
                                            // The additional file is built with transport
                                            // disabled. Any failure here is ignored so it cannot
                                            // affect the main result.
                                            addDeParser.TaskRealization(IsManual, false);
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // The delay runs after the main and additional files, before
                                    // the session id is read.
                                    SendingSleep(taskDescription.TransportId, taskDescription.TaskName);
                                    session_id = deParser.GetSessionID();

                                    // For a complicated template, slave tasks are run next and
                                    // their output files are appended to the master file.
                                    ARM.MailService.ComplicatedMaket cc = new ARM.MailService.ComplicatedMaket(taskDescription.TaskId, Path.GetFileName(deParser.FileName));
                                    if (cc.IsComplicatedMaketCheck())
                                    {
                                        // Выполнение зависимых задач.
                                        STransportInfo transportTmp = default(STransportInfo);
                                        // Slave sends use a clone of the transport info.
                                        transportTmp = transport.Clone();
                                        foreach (var slave in cc.SlavesList)
                                        {
                                            // Slaves are loaded with the same report time and
                                            // manual step as the current run.
                                            MailTaskRecord nextTask = Program.dbManager.GetTaskById(slave.IdTask, lReportTime, lUPPDManualStep);
                                            // Pointing the slave's FileMask at TmpFileName makes
                                            // the slave write to that temporary name, which the
                                            // merge step reads back.
                                            nextTask.FileMask = slave.TmpFileName;
                                            DeParsingTask deParser2 = new DeParsingTask((MaketTypes)nextTask.MaketId, nextTask, transportTmp);
                                            deParser.saveMaketToArchive = this.saveMaketToArchive;
                                            // Each slave overwrites last_result, so the last
                                            // slave's result becomes the task's result.
                                            last_result = deParser2.TaskRealization(IsManual, useTransport);
                                            SendingSleep(taskDescription.TransportId, taskDescription.TaskName);
                                            int session_id2 = deParser2.GetSessionID();

                                            // Объединить файлы.
                                            string masterFile = Path.GetDirectoryName(deParser.FileName) + "\\" + slave.TmpFileName;
                                            // Slave lines are appended to the master file in slave
                                            // order, and then the slave's temporary file and its
                                            // archive record are removed.
                                            using (StreamWriter w = new StreamWriter(deParser.FileName, append: true, encoding: Encoding.GetEncoding(1251)))
                                            {
                                                foreach (string l in File.ReadAllLines(masterFile, Encoding.GetEncoding(1251)))
                                                {
                                                    w.WriteLine(l);
                                                }
                                            }
                                            File.Delete(masterFile);
                                            // The slave's own archive record is deleted, leaving
                                            // only the master session in the archive.
                                            Program.dbManager.DelFromArchiveReally(session_id2);
                                        }
                                        // Обновление в архиве
                                        string maketText = File.ReadAllText(deParser.FileName, Encoding.GetEncoding(1251));
                                        Program.dbManager.UpdateArchive(session_id, maketText);
                                    }
                                }
                            }
                            else
                            {
                                // Receiving path: the parser is built for this task and transport,
                                // with IsManual passed through.
                                Parser parser = new Parser(maketType, taskDescription, transport, true, IsManual) { saveMaketToArchive = this.saveMaketToArchive };
                                if (!lastKnown)
                                {
                                    // Email and FTP fetch the data first; any other transport type
                                    // is treated as already received.
                                    switch (transport.TransportType)
                                    {
                                        case global::Common.TransportType.ByEmail:
                                            lastKnown = parser.ReceiveEmail();
                                            break;

                                        case global::Common.TransportType.ByFTP:
                                            lastKnown = parser.ReceiveFTP();
                                            break;
                                            
                                        default:
                                            lastKnown = true;
                                            break;
                                    }
                                }

                                // In parallel mode the parser runs on its own thread. The result
                                // stays ParallelProcessing here and is settled after the loop.
                                if ((bool)MainVar.GetConfigValue("UseParallelProcessing", false))
                                {
                                    last_result = ETaskResult.ParallelProcessing;
                                    lock (parallelTasks)
                                    {
                                        parallelTasks[parser] = ETaskResult.ParallelProcessing;
                                    }
                                    // parser is declared inside this loop iteration, so each
                                    // thread's lambda captures its own parser.
                                    Thread t = new Thread(() => RunParallelTask(parser));
                                    t.Start();
                                }
                                else
                                {
                                    // When receiving failed, the parser is not started and the
                                    // task counts as a transport error.
                                    last_result = lastKnown ? parser.Start(false) : ETaskResult.TransportError;
                                }

                                // Receiving rows always record session "0".
                                session_id = 0;
                            }
                        }

                        // Company and node sends already added their own result rows above.
                        if (!isIbsWarning && string.IsNullOrEmpty(taskDescription.SendingNodeDenom))
                            ResultList.Add(new TResultList() { FileName = session_id.ToString(), Result = last_result == ETaskResult.AllOk, TaskId = taskDescription.TaskId });
                        // Ranks the task result into common_result; AllOk and ParallelProcessing
                        // leave it unchanged. Example: DataNotArrived, then DataError, then
                        // DataNotArrived gives DataError.
                        switch (last_result)
                        {
                            //---
                            case ETaskResult.DataError:
                            {
                                if (common_result != ETaskResult.TransportError)
                                {
                                    common_result = ETaskResult.DataError;
                                }
                                break;
                            }
                            //---
                            case ETaskResult.TransportError:
                            {
                                common_result = ETaskResult.TransportError;
                                break;
                            }
                            //---
                            case ETaskResult.DataNotArrived:
                            {
                                if (common_result != ETaskResult.TransportError && common_result != ETaskResult.DataError)
                                {
                                    common_result = ETaskResult.DataNotArrived;
                                }
                                break;
                            }
                        }//switch   
                    }//try
                    catch (Exception e)
                    {
                        // Any exception in the task becomes one failed row with session "0", added
                        // after any company or node rows the task already wrote.
                        WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, ARM.Properties.CommonResource.cError + ": " + e);

                        last_result = ETaskResult.TransportError;
                        ResultList.Add(new TResultList() { FileName = "0", Result = false, TaskId = taskDescription.TaskId });
                        // An exception always raises the overall result to TransportError.
                        common_result = ETaskResult.TransportError;
                    }//catch

                    // Partial results count as finished unless the task demands full data only.
                    // Transport errors never count as finished.
                    if (last_result == ETaskResult.AllOk || (last_result != ETaskResult.TransportError && last_result != ETaskResult.ParallelProcessing && !taskDescription.SendFullDataOnly))
                    {
                        // Success is logged at error level as well.
                        WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, ARM.Properties.CommonResource.logTaskFinishSuc + (last_result != ETaskResult.AllOk ? ARM.Properties.CommonResource.logTaskResult : ""), taskDescription.TaskName);
                        if (ShowDialogs)
                        {
                            MessageBox.Show(ARM.Properties.CommonResource.logTaskFinishSuc2);
                        }

                        // The last-success time is set only by automatic runs that actually got
                        // data, and it is what the once-a-day check above reads.
                        if (TaskType == BgTaskType.Automatic && last_result != ETaskResult.DataNotArrived)
                        {
                            Program.dbManager.SetTaskLastSuccessTransfer(taskDescription.TaskId, DateTime.Now);
                        }
                    }
                    else if (last_result != ETaskResult.ParallelProcessing)
                    {
                        string status = string.Format(ARM.Properties.CommonResource.logTaskFinishBad, taskDescription.TaskName);
                        WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, status);
                        if (ShowDialogs)
                        {
                            MessageBox.Show(status);
                        }
                    }

                    // A full garbage collection runs after each processed task; skipped tasks
                    // never reach it.
                    System.GC.Collect();
                }//if
            }//foreach

            // Runs only while the configuration still enables parallel processing.
            if (parallelTasks.Count > 0 && (bool)MainVar.GetConfigValue("UseParallelProcessing", false))
            {
                // Waits for every parallel parser to leave ParallelProcessing, pumping UI messages
                // so the form stays responsive.
                while (CountRunningParallelTasks() > 0)
                {
                    // Polls every 100 ms.
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
                // Applies the same ranking and logging to the parallel results as the sequential
                // loop does.
                foreach (var item in parallelTasks)
                {
                    // By now every entry has left ParallelProcessing, so each value is a final
                    // parser result.
                    last_result = item.Value;
                    switch (last_result)
                    {
                        case ETaskResult.DataError:
                            {
                                if (common_result != ETaskResult.TransportError)
                                {
                                    common_result = ETaskResult.DataError;
                                }
                                break;
                            }
                        //---
                        case ETaskResult.TransportError:
                            {
                                common_result = ETaskResult.TransportError;
                                break;
                            }
                        //---
                        case ETaskResult.DataNotArrived:
                            {
                                if (common_result != ETaskResult.TransportError && common_result != ETaskResult.DataError)
                                {
                                    common_result = ETaskResult.DataNotArrived;
                                }
                                break;
                            }
                    }
                    // The task record comes from the parser, since the loop variable of the main
                    // loop is out of scope here.
                    MailTaskRecord taskDescription = item.Key.TaskDescription;
                    if (last_result == ETaskResult.AllOk || (last_result != ETaskResult.TransportError && !taskDescription.SendFullDataOnly))
                    {
                        WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, ARM.Properties.CommonResource.logTaskFinishSuc + (last_result != ETaskResult.AllOk ? ARM.Properties.CommonResource.logTaskResult : ""), taskDescription.TaskName);
                        if (ShowDialogs)
                        {
                            MessageBox.Show(ARM.Properties.CommonResource.logTaskFinishSuc2);
                        }

                        // As in the main loop, only automatic runs that got data update the
                        // last-success time.
                        if (TaskType == BgTaskType.Automatic && last_result != ETaskResult.DataNotArrived)
                        {
                            Program.dbManager.SetTaskLastSuccessTransfer(taskDescription.TaskId, DateTime.Now);
                        }
                    }
                    else if (last_result != ETaskResult.ParallelProcessing)
                    {
                        string status = string.Format(ARM.Properties.CommonResource.logTaskFinishBad, taskDescription.TaskName);
                        WWErrors.ToConsole(WWErrorLevels.eError, taskDescription.TransportId, status);
                        if (ShowDialogs)
                        {
                            MessageBox.Show(status);
                        }
                    }
                }
            }

            // The worst ranked outcome over all tasks, including parallel ones.
            return common_result;
        }//end

        /// <summary>
        /// Waits SendingDelay seconds while keeping the UI responsive, and stops early when the
        /// program is aborting.
        /// </summary>
        public void SendingSleep(int transportId, string taskName)
        {
            // A zero or negative SendingDelay returns at once.
            if (Config.Instance.SendingDelay > 0)
            {
                WWErrors.ToConsole(WWErrorLevels.eInformation, transportId, ARM.Properties.CommonResource.cSendingDelay, taskName, Config.Instance.SendingDelay);
                // Example: a delay of 5 sets a deadline 5 seconds ahead, polled in 100 ms steps,
                // about 50 passes.
                DateTime sleepTimeout = DateTime.Now.AddSeconds(Config.Instance.SendingDelay);

                while (!Program.Aborting && sleepTimeout > DateTime.Now)
                {
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Counts entries still marked ParallelProcessing; the lock keeps the count consistent with
        /// worker threads writing results.
        /// </summary>
        private int CountRunningParallelTasks()
        {
            lock (parallelTasks) { return parallelTasks.Count(x => x.Value == ETaskResult.ParallelProcessing); }
        }

        /// <summary>
        /// Registers the parser as ParallelProcessing and then stores its final result. Any
        /// exception is recorded as DataNotArrived. All dictionary access is under a lock because
        /// several threads write to it.
        /// </summary>
        private void RunParallelTask(Parser task)
        {
            if (task == null)
            {
                return;
            }
            // Registering again under the lock covers a parser that reaches this method without an
            // entry.
            ETaskResult value = ETaskResult.ParallelProcessing;
            lock (parallelTasks)
            {
                parallelTasks[task] = value;
            }
            try
            {
                WWErrors.ToConsole(WWErrorLevels.eDebug, task.TaskDescription.TransportId, $"Start parallel parser {task.TaskDescription.TaskId} - {task.TaskDescription.TaskName}", false);
                // Start(true) runs on this worker thread, so several parsers can run at once.
                value = task.Start(true);
            }
            catch { value = ETaskResult.DataNotArrived; }
            lock (parallelTasks)
            {
                // The entry is removed and added again to replace its value under the same key.
                parallelTasks.Remove(task);
                parallelTasks.Add(task, value);
            }
        }
    }

    /// <summary>
    /// Dialog that lists one line per task with its direction and whether it succeeded.
    /// </summary>
    public class STaskResultListF : Form
    {
        /// <summary>
        /// Designer container, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kpp1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton OkButon;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox kbResultList;


        /// <summary>
        /// The title and empty label set here replace the designer defaults.
        /// </summary>
        public STaskResultListF()
        {
            InitializeComponent();
            this.Text = Properties.CommonResource.cResultSend;
            kryptonLabel1.Text = "";
        }

        /// <summary>
        /// The Ok button only closes the form.
        /// </summary>
        private void OkButon_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows a task as successful when one of its own ResultList rows is: a task may have
        /// several rows (one per company or node) or none (skipped, or nothing to send).
        /// </summary>
        public void FillLog(BackgroundTask InList)
        {
            // Example: when every task was skipped by the once-a-day check, ResultList is empty
            // and only the errNotDoneTask line is shown.
            if (InList.TasksList == null || InList.TasksList.Count == 0 || InList.ResultList.Count == 0)
            {
                kbResultList.Items.Add(Properties.CommonResource.errNotDoneTask);
                return;
            }

            foreach (MailTaskRecord item in InList.TasksList)
            {
                // Direction comes from the task record's Direct field, not from the transport.
                string direct = (item.Direct == TransferDirections.SENDING) ? Properties.CommonResource.cSend : Properties.CommonResource.cAcc; 
                // Example: a task with rows false and true is shown as successful; a task with no
                // rows is shown as unsuccessful.
                kbResultList.Items.Add(item.TaskName + " - " + direct + (InList.ResultList.Any(r => r.TaskId == item.TaskId && r.Result) ? " "+Properties.CommonResource.cSuccess1+"!" : " " + Properties.CommonResource.cUnSuccess + " !"));
            }
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 292 by 266 form: a panel fills it, the list box sits on top, and the label
        /// and Ok button are below; the title set here is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STaskResultListF));
            this.kpp1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kbResultList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.OkButon = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kpp1)).BeginInit();
            this.kpp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kpp1
            // 
            this.kpp1.Controls.Add(this.kryptonLabel1);
            this.kpp1.Controls.Add(this.kbResultList);
            this.kpp1.Controls.Add(this.OkButon);
            this.kpp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kpp1.Location = new System.Drawing.Point(0, 0);
            this.kpp1.Name = "kpp1";
            this.kpp1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kpp1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.kpp1.Size = new System.Drawing.Size(292, 266);
            this.kpp1.TabIndex = 0;
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.kryptonLabel1.Location = new System.Drawing.Point(106, 213);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonLabel1.Size = new System.Drawing.Size(81, 19);
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Text = "kryptonLabel1";
            this.kryptonLabel1.Values.Image = null;
            this.kryptonLabel1.Values.Text = "kryptonLabel1";
            // 
            // kbResultList
            // 
            this.kbResultList.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
            this.kbResultList.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.InputControlStandalone;
            this.kbResultList.ItemStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.kbResultList.Location = new System.Drawing.Point(3, 3);
            this.kbResultList.Name = "kbResultList";
            this.kbResultList.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kbResultList.Size = new System.Drawing.Size(286, 205);
            this.kbResultList.TabIndex = 1;
            // 
            // OkButon
            // 
            this.OkButon.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.OkButon.Location = new System.Drawing.Point(101, 238);
            this.OkButon.Name = "OkButon";
            this.OkButon.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.OkButon.Size = new System.Drawing.Size(90, 25);
            this.OkButon.TabIndex = 0;
            this.OkButon.Text = "Ok";
            this.OkButon.Values.Image = null;
            this.OkButon.Values.ImageStates.ImageCheckedNormal = null;
            this.OkButon.Values.ImageStates.ImageCheckedPressed = null;
            this.OkButon.Values.ImageStates.ImageCheckedTracking = null;
            this.OkButon.Values.Text = "Ok";
            this.OkButon.Click += new System.EventHandler(this.OkButon_Click);
            // 
            // STaskResultListF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.kpp1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STaskResultListF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Результат отправки";
            ((System.ComponentModel.ISupportInitialize)(this.kpp1)).EndInit();
            this.kpp1.ResumeLayout(false);
            this.kpp1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
