/*
 * Builds a report file (maket) for one mail task, can sign it, sends it over the task's transport
 * and records the outcome in the archive. The first constructor works out the working folder, the
 * report date and the output file name. TaskRealization then creates a DeParser, runs it and signs
 * the result. It picks a delivery branch by transport type and calls SaveToArchive on every return
 * path except DontSend. After signing, FileName and the parser's FileName both point to the
 * signature file, so later steps send that file. The UPPD branch runs on a second thread that
 * writes UPPD2Res and dataResult back into this instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ARM;
using ARM.Dispatcher;
using Common;
using MailServer.Parser;
using MailService = ARM.MailService;
using Properties = ARM.Properties;

namespace MailServer.Dispatcher
{
    /// <summary>
    /// Unit of work run by the dispatcher. It holds the settings taken at construction together
    /// with the per-run state (parser, processing result, UPPD outcome) that TaskRealization fills
    /// in.
    /// </summary>
    public class DeParsingTask : ITask, IDisposable
    {
        /// <summary>
        /// Kind of report to build; passed to DeParser and copied into clones.
        /// </summary>
        private Common.MaketTypes maketType;
        /// <summary>
        /// Task record; TaskRealization and the constructor change it in place (ReportTime,
        /// IsManual, IdSession, EmailSubject), so callers holding the same record see those
        /// changes.
        /// </summary>
        private Common.MailTaskRecord task;
        /// <summary>
        /// Transport settings; Direction selects the outbox or inbox folder and is passed to every
        /// SaveToArchive call.
        /// </summary>
        private Common.STransportInfo transport;
        /// <summary>
        /// Parts of the task's address list split on ';'; empty parts are kept as empty strings.
        /// </summary>
        private string[] addresses;
        /// <summary>
        /// Report date used to build the file name; for IBS bill or act makets it is already
        /// shifted to the first of a month.
        /// </summary>
        private DateTime date;
        private Common.TransportType transportType;
        /// <summary>
        /// Set to false by the main constructor; only copied to and from DeParsingTaskInfo.
        /// </summary>
        private bool delAfterSend;
        /// <summary>
        /// Created in TaskRealization, so GetSessionID and the archive calls only work after that
        /// method has started.
        /// </summary>
        private DeParser deParser;
        private string taskName;
        private string simpleName = Properties.CommonResource.txtMaketSend;
        /// <summary>
        /// Written by UPPDStart on the "UPPD2" thread and read by TaskRealization once that thread
        /// ends or the timeout passes.
        /// </summary>
        private ARM.MailService.UPPD2.UPPD2Results UPPD2Res;
        /// <summary>
        /// Result of DeParser.Start; its ReturnCode decides the early returns and the final
        /// DataError or AllOk result.
        /// </summary>
        private Common.SMaketProcessingResult dataResult;
        /// <summary>
        /// Receives the archive file name from every SaveToArchive call made by TaskRealization.
        /// </summary>
        public string ArchFileName;
        /// <summary>
        /// Full path of the file to send; replaced by the ".p7s" path when signing succeeds and the
        /// signature file exists.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Passed unchanged to every SaveToArchive call.
        /// </summary>
        public bool saveMaketToArchive;

        #region Конструкторы

        /// <summary>
        /// Создание экземпляра задачи по расчетному периоду
        /// </summary>
        /// <param name="maketType">Тип макета</param>
        /// <param name="tsk">Класс с параметрами о задаче</param>
        /// <param name="tr">Класс с параметрами о транспорте</param>
        public DeParsingTask(Common.MaketTypes maketType, Common.MailTaskRecord tsk, Common.STransportInfo tr)
        {
            // Default display name: the sending caption plus the current time in the app's date
            // format; NewName can replace it.
            this.taskName = Properties.CommonResource.txtSending + " " + DateTime.Now.ToString(ARM.MainVar.cDT);

            this.maketType = maketType;
            // Sending tasks write into the outbox folder; any other direction uses the inbox
            // folder.
            string localpath = tr.Direction == Common.TransferDirections.SENDING ? tr.OutboxPath : tr.InboxPath;
            //Если путь пуст, то будем рабоать от директории сервиса
            if (!Path.IsPathRooted(localpath))
            {
                // A relative path is resolved against the application base folder, not the current
                // working folder.
                localpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, localpath);
            }
            // Fallback for an empty or blank path: a "TempDirectory" folder under the current
            // working folder, created if needed.
            if (string.IsNullOrEmpty(localpath.Trim()))
            {
                if (!Directory.Exists(".\\TempDirectory\\"))
                {
                    Directory.CreateDirectory(".\\TempDirectory\\");
                }
                localpath = ".\\TempDirectory\\";
            }
            //Если указанного каталога нет, то попытаемся создать
            if (!Directory.Exists(localpath))
            {

                // Created before the try block so the catch can still put the folder name into the
                // console message.
                DirectoryInfo dir = new DirectoryInfo(localpath);
                try
                {
                    dir = Directory.CreateDirectory(localpath);
                }
                catch (Exception)
                {
                    // Logs the folder that could not be created, then fails the construction so no
                    // task is built without a place to write.
                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, tr.TransportId, string.Format(Properties.CommonResource.errConsoleCatalog, tr.TransportName, localpath, dir.Name));

                    throw new Exception();
                }
            }

            // IBS bill and act makets name their file after a month counted from the report date,
            // so the date is moved before the file name is built.
            bool isIBSBillMaket = ARM.Program.dbManager.IsIbsBillMaket(tsk);
            bool isIBSActMaket = !string.IsNullOrEmpty(ARM.Program.dbManager.GetIbsActType(tsk));
            if (isIBSBillMaket || isIBSActMaket)
            {
                //В имени файла месяца для ИБС идет +1
                string[] objIdAr = tsk.ObjectId.SplitRemoveEmpty("/");
                // For a bill maket whose ObjectId has at least two '/' parts, the second part is
                // the month offset; otherwise the first part is used. Text that does not parse
                // gives 0.
                Int32.TryParse(objIdAr[isIBSBillMaket && objIdAr.Length > 1 ? 1 : 0], out int monthPos);
                // Adding a day first makes a report time on the last day of a month fall into the
                // next month; the time of day is dropped.
                tsk.ReportTime = tsk.ReportTime.AddDays(1d).Date;
                // Snaps to the first of that month and adds the offset; e.g. a report time on the
                // last day of month M with offset 2 gives the first of M+3.
                tsk.ReportTime = new DateTime(tsk.ReportTime.Year, tsk.ReportTime.Month, 1).AddMonths(monthPos);
            }
            this.date = tsk.ReportTime;
            // Builds the file name from the task's mask, the adjusted date and the ObjectId, and
            // places it in the resolved folder.
            this.FileName = Path.Combine(localpath, MaskEditF.GetFileNameByMask(tsk.FileMask, this.date, tsk.ObjectId, tsk.IsFiderListFromRP));
            // Splits the address list on ';'.
            this.addresses = tsk.EmailAddressList.Split(';');
            this.transportType = tr.TransportType;
            this.delAfterSend = false;
            this.task = tsk;
            this.transport = tr;
        }

        /// <summary>
        /// Создание задачи парсинга по копии DeParsingTaskInfo
        /// </summary>
        /// <param name="clone"></param>
        public DeParsingTask(DeParsingTaskInfo clone)
        {
            // Copies only the snapshot fields kept in DeParsingTaskInfo; task, transport and the
            // parser stay unset here.
            this.maketType = clone.maketType;
            this.FileName = clone.fileName;
            this.date = clone.date;
            this.addresses = clone.addr;
            this.transportType = clone.transportType;
            this.delAfterSend = clone.delAfterSend;
        }

        public int GetSessionID()
        {
            // Returns the archive session id given to the parser in TaskRealization.
            return deParser.SessionId;
        }

        #endregion Конструкторы

        #region Методы

        /// <summary>
        /// Задача отправления документов
        /// Выполнение непосредственно парсинга и отправки документов потребителю
        /// </summary>
        /// <param name="useTransport">Использовать ли транспорт для данной задачи</param>
        /// <returns>Результат выполнения</returns>
        public Common.ETaskResult TaskRealization(bool isManual, bool useTransport)
        {
            // Starts as true, so with useTransport false, or with a transport type that has no
            // branch, the run counts as delivered.
            bool transportOk = true;
            task.IsManual = isManual;

            // Takes the next archive id from its sequence and uses it as the session id for this
            // run, so the parser, UPPD and archive entries share one id.
            task.IdSession = Common.dbManager.dm.GetNextIdFromSequence("seq_idArc_ms_Archive", "ms_Archive", "idArc");
            this.deParser = new DeParser(this.FileName, this.maketType, this.task, this.date)
            { SessionId = task.IdSession };
            // Also set by any exception from parsing or signing, so a parser failure is reported
            // as a transport error, not a data error.
            bool eSignFail = false;
            try
            {
                // Writes the report to FileName and returns the processing result used by every
                // later decision.
                this.dataResult = this.deParser.Start();
                // Signing runs only when the task asks for it, has a key id above zero and the
                // parser actually produced the file.
                if (task.UseESign != Common.UseESingType.DontUse && task.ESignId > 0)
                {
                    if (File.Exists(this.FileName))
                    {
                        //Подписываем файл
                        ESignLib.ESign eSign = new ESignLib.ESign();
                        // An empty string is passed to InitLib; on failure the library's error
                        // text is logged and the send is blocked.
                        if (!eSign.InitLib(string.Empty))
                        {
                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, Properties.CommonResource.logESignError + ": " + eSign.ErrorStr);
                            eSignFail = true;
                        }
                        else
                        {
                            // Clears any key left in the signer, then loads the task's key file
                            // with its password, both looked up by key id.
                            eSign.ClearPrivKey();
                            if (!eSign.ReadPrivKeyFromFile(ARM.Program.dbManager.GetESignKeyPath(task.ESignId), ARM.Program.dbManager.GetESignKeyPwd(task.ESignId)))
                            {
                                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, Properties.CommonResource.logESignError + ": " + eSign.ErrorStr);
                                eSignFail = true;
                            }
                            else
                            {
                                // The signature is always expected at the data file name plus
                                // ".p7s".
                                string eSignFile = this.FileName + ".p7s";
                                if (System.IO.File.Exists(eSignFile))
                                {
                                    // A leftover file would make the existence check below succeed
                                    // even if signing failed.
                                    System.IO.File.Delete(eSignFile);//Удалим вдруг файл, который должен сформироваться, уже есть
                                }

                                // Number of extra signing attempts allowed after a timestamp
                                // failure; with a value of 2 the file is signed at most 3 times.
                                int timestampCountRemained = ARM.Config.Instance.SignTimestampCnt;
                                while (true)
                                {
                                    // The second argument asks for a separate signature file only
                                    // in UseNewFile mode.
                                    if (eSign.SignFile(this.FileName, this.task.UseESign == Common.UseESingType.UseNewFile))
                                    {
                                        break;
                                    }

                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, Properties.CommonResource.logESignError + ": " + eSign.ErrorStr);
                                    // Only a timestamp failure (error code 65 or the matching
                                    // timestamp error text) is retried. Any other error, or
                                    // running out of retries, stops signing and marks the run as
                                    // failed.
                                    if (timestampCountRemained <= 0 || (eSign.ErrorCode != 65 && eSign.ErrorStr != "Виникла помилка при отриманні позначки часу"))
                                    {
                                        eSignFail = true;
                                        break;
                                    }

                                    timestampCountRemained--;
                                    // Waits the configured number of seconds before the next
                                    // timestamp attempt; this blocks the calling thread.
                                    Thread.Sleep(ARM.Config.Instance.ReSignTimeoutSec * 1000);
                                }

                                if (!eSignFail)
                                {
                                    if (File.Exists(eSignFile))
                                    {
                                        // In UseSameFile mode only the signed file is kept, so the
                                        // original data file is removed.
                                        if (this.task.UseESign == Common.UseESingType.UseSameFile)
                                        {
                                            File.Delete(this.FileName);
                                        }

                                        if (this.task.UseESign == Common.UseESingType.UseNewFile)
                                        {
                                            // In UseNewFile mode the original data file goes along
                                            // as an extra attachment; the DataHub branch also
                                            // reads it from here.
                                            this.deParser.AddFiles = new List<string>() { this.FileName };
                                        }

                                        // From here on, every step (sending, archiving, deleting)
                                        // works with the signature file.
                                        this.FileName = eSignFile;
                                        this.deParser.FileName = this.FileName;
                                    }
                                    else
                                    {
                                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, Properties.CommonResource.logESignError + ": " + eSign.ErrorStr);
                                        eSignFail = true;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, ex.Message);
                eSignFail = true;
            }

            // DontSend ends the run as successful without archiving or sending, even if signing
            // failed; the message is not logged for maket 11.
            if (dataResult.ReturnCode == eMaketReturnCode.DontSend)
            {
                if (task.MaketId != 11)
                {
                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, Properties.CommonResource.txtSendingData);
                }

                return Common.ETaskResult.AllOk;
            }

            // When only complete data may be sent, any non-zero parser code stops delivery; the
            // run is archived as not delivered.
            if (dataResult.ReturnCode != 0 && task.SendFullDataOnly)
            {
                ARM.Program.dbManager.SaveToArchive(task.TaskId, task.MaketId, deParser.SessionId, deParser.FileName, task.ReportTime, isManual, dataResult, false, out ArchFileName, transport.Direction, saveMaketToArchive);
                return Common.ETaskResult.DataError;
            }

            // A signing or parsing exception is archived as not delivered and reported as a
            // transport error.
            if (eSignFail)
            {
                ARM.Program.dbManager.SaveToArchive(task.TaskId, task.MaketId, deParser.SessionId, deParser.FileName, task.ReportTime, isManual, dataResult, false, out ArchFileName, transport.Direction, saveMaketToArchive);
                return Common.ETaskResult.TransportError;
            }

            if (useTransport)
            {
                // Starts the external connection module for this transport first; if it fails,
                // nothing is sent.
                if (!ARM.Dispatcher.CExternExecModules.ProcessStartConnModule(task.TransportId))
                {
                    ARM.Program.dbManager.SaveToArchive(task.TaskId, task.MaketId, deParser.SessionId, deParser.FileName, task.ReportTime, isManual, dataResult, false, out ArchFileName, transport.Direction, saveMaketToArchive);
                    return Common.ETaskResult.TransportError;
                }

                // По транспортному типу определяем способ рассылки
                switch (this.transportType)
                {
                    case Common.TransportType.ByEmail:
                        {
                            MailServ.Sender sender = new MailServ.Sender();
                            // A subject supplied by the parser takes priority; otherwise the
                            // task's subject template is filled in like a file name mask, using
                            // the report time and ObjectId.
                            this.task.EmailSubject = string.IsNullOrEmpty(deParser.SpecialEmailSubject) ? MaskEditF.GetFileNameByMask(this.task.EmailSubject, this.task.ReportTime, this.task.ObjectId, false) : this.deParser.SpecialEmailSubject;
                            if (transport.EmailInBody)
                            {
                                // Body mode reads the whole file as windows-1251 text and sends it
                                // as the message body; no extra attachments are passed.
                                if (File.Exists(this.deParser.FileName))
                                {
                                    string fileText;
                                    using (FileStream fs = new FileStream(this.deParser.FileName, FileMode.Open))
                                    using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("windows-1251")))
                                    {
                                        fileText = sr.ReadToEnd();
                                    }

                                    // Blocks until sending finishes; SendingResult then carries
                                    // the outcome.
                                    sender.Sending(this.transport, this.task, fileText, this.deParser.FileName).Wait();
                                    transportOk &= sender.SendingResult;
                                }
                                else
                                {
                                    // When the file is missing, nothing is sent and transportOk is
                                    // left as it is. The notice goes to the console when running
                                    // as a service and to a message box otherwise.
                                    string msg = Properties.CommonResource.txtNoSendingData;
                                    if (MainVar.isService)
                                    {
                                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, 0, msg);
                                    }
                                    else
                                    {
                                        MessageBox.Show(msg, Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else
                            {
                                // Attachment mode sends the file plus any extra files, e.g. the
                                // original data next to a ".p7s" signature.
                                sender.Sending(this.transport, this.task, string.Empty, this.deParser.FileName, this.deParser.AddFiles).Wait();
                                transportOk &= sender.SendingResult;
                            }
                        }
                        break;

                    case Common.TransportType.ByUPPD:
                        {
                            // Reset before the worker starts, so a worker that has not finished by
                            // the timeout leaves NotReady and the run counts as failed.
                            this.UPPD2Res = MailService.UPPD2.UPPD2Results.NotReady;
                            task.IdSession = deParser.SessionId;
                            //Вызываем транспорт в отдельном потоке
                            Thread UPPD2Thread = new Thread(new ThreadStart(this.UPPDStart)) { Name = "UPPD2" };
                            UPPD2Thread.Start();
                            DateTime end = DateTime.Now.AddMinutes(ARM.Config.Instance.UPPDSessionTimeout);
                            // Busy-waits while pumping UI messages until the worker ends or
                            // UPPDSessionTimeout minutes pass. On timeout the thread is left
                            // running and the loop stops waiting.
                            while (UPPD2Thread.IsAlive)
                            {
                                Application.DoEvents();
                                if (DateTime.Now >= end)
                                {
                                    break;
                                }
                            }

                            transportOk &= this.UPPD2Res == MailService.UPPD2.UPPD2Results.CompleteOk;
                        }
                        break;

                    case Common.TransportType.ByFTP:
                        try
                        {
                            string[] server = transport.FTPConnectionString.SplitRemoveEmpty("@");
                            if (server.Length == 0)
                            {
                                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, Properties.CommonResource.errFTPadress);
                                transportOk = false;
                                // Leaves the switch; the connection module is still finished
                                // below.
                                break;
                            }
                            string ftpUrl = server[0];
                            // With no '@' part, user name and password both become empty strings.
                            server = server.ElementAtOrDefault(1)?.SplitRemoveEmpty(":");
                            string userName = server?.ElementAtOrDefault(0) ?? string.Empty;
                            string pswd = server?.ElementAtOrDefault(1) ?? string.Empty;
                            // The target is the base url without a trailing '/', followed by '/'
                            // and the bare name of the file being sent.
                            MailService.FTPClient fclient = new MailService.FTPClient($"{ftpUrl.TrimEnd('/')}/{Path.GetFileName(deParser.FileName)}", pswd, userName, this.deParser.FileName, task.TransportId);
                            transportOk &= fclient.CallPoint();
                        }
                        catch (Exception ex)
                        {
                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, "General exception on FTP-sending. Exception: " + ex?.ToString());
                            transportOk = false;
                        }
                        break;

                    case Common.TransportType.ByWebAPI:
                    case Common.TransportType.GarPok:
                        // Both web branches start as failed and are set to true only by a
                        // confirmed success response.
                        transportOk = false;
                        // Sets the allowed TLS versions for the whole process, not just this
                        // request.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                        bool isGarPok = transportType == Common.TransportType.GarPok;
                        string url = isGarPok ? transport.WebUrl.TrimEnd('/') + "/upload" : transport.WebUrl;
                        string garPokUploadType = string.Empty;
                        if (isGarPok)
                        {
                            DateTime startOfDay = date;
                            // An ObjectId equal to one of the two upload type names forces that
                            // type.
                            if (task.ObjectId.Trim().ToLower() == GarPokUploadType.Update || task.ObjectId.Trim().ToLower() == GarPokUploadType.New)
                            {
                                garPokUploadType = task.ObjectId.Trim().ToLower();
                            }
                            else
                            {
                                // Otherwise the type is New when the archive holds no successful
                                // run of this task on the report date (from date up to date plus
                                // one day), and Update when it does. With SendFullDataOnly only
                                // results that also contain ":100" count. The current run is not
                                // archived yet, so it is not counted.
                                garPokUploadType = MainVar.localDM.GetNumberNE($"SELECT count(*) FROM ms_archive " +
                                    $"WHERE idtask = {task.TaskId} " +
                                    $"AND {(MainVar.cDB_TYPE == "MS" ? MainVar.FieldNameToDateFormat("CONVERT(varchar(10), dtdata, 104)") : "date(dtdata)")} >= " +
                                    $"{MainVar.DateToDateFormat(startOfDay)} " +
                                    $"AND {(MainVar.cDB_TYPE == "MS" ? MainVar.FieldNameToDateFormat("CONVERT(varchar(10), dtdata, 104)") : "date(dtdata)")} < " +
                                    $"{MainVar.DateToDateFormat(startOfDay.AddDays(1))} " +
                                    $"AND result like '%:Ok%'" +
                                    $"{(task.SendFullDataOnly ? $" AND result like '%:100%'" : string.Empty)}") == 0
                                    ? GarPokUploadType.New : GarPokUploadType.Update;
                            }
                        }

                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Starting request...");

                        // Uploads the file; for the upload branch the url ends in "/upload" and
                        // the body is built from the configured JSON template.
                        if (!SendWebRequest(isGarPok, url, transport.WebContentType, transport.WebMethod, (Common.WebAuthorizationType)transport.WebAuthType,
                            transport.WebUser, transport.WebPassword, transport.WebUseSign, transport.WebSignId, this.deParser.FileName,
                            transport.TransportId, garPokUploadType, out string webResult, out List<string> webResultErrors))
                        {
                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Error sending request!");
                            webResultErrors.ForEach(er => Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, er));
                        }
                        else
                        {
                            if (isGarPok)
                            {
                                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.TRAFF, transport.TransportId, "Server response: " + webResult);
                                GarPokResult result;
                                try
                                {
                                    // A response that cannot be parsed leaves the switch with
                                    // transportOk false.
                                    result = new GarPokResult(webResult);
                                }
                                catch (Exception ex)
                                {
                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, $"Response parsing error: {ex}");
                                    break;
                                }

                                // The upload is accepted when it reports success or a waiting
                                // state; only then is the status polled.
                                if (!result.IsOk && !result.IsWaiting)
                                {
                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Error posting file: " + result.message);
                                }
                                else
                                {
                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Request sent successfully. Getting status...");
                                    // Status is polled at "getStatus" with the operation id
                                    // returned by the upload.
                                    url = transport.WebUrl.TrimEnd('/') + "/getStatus/?id=" + result.operation_id;
                                    // Polls at most GarPokGetStatusAttemptsCount times. With 0
                                    // attempts the upload response decides the outcome.
                                    for (int i = 0; i < ARM.Config.Instance.GarPokGetStatusAttemptsCount; i++)
                                    {
                                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.TRAFF, transport.TransportId, "Url: " + url);
                                        // Status requests use GET with no authentication, no
                                        // certificate and no body, because the file name is empty.
                                        if (SendWebRequest(true, url, transport.WebContentType, Common.WebMethodType.GET, Common.WebAuthorizationType.None,
                                            string.Empty, string.Empty, false, int.MinValue, string.Empty, transport.TransportId, string.Empty, out webResult, out webResultErrors))
                                        {
                                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.TRAFF, transport.TransportId, "Server response: " + webResult);
                                            try
                                            {
                                                result = new GarPokResult(webResult);
                                            }
                                            catch (Exception ex)
                                            {
                                                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, $"Response parsing error: {ex}");
                                                // An unreadable status response moves straight to
                                                // the next attempt without the pause.
                                                continue;
                                            }

                                            // Stops polling as soon as the status is no longer
                                            // waiting; the pause below is then skipped.
                                            if (!result.IsWaiting) { break; }
                                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Current status: " + result.message);
                                        }
                                        else
                                        {
                                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Error getting status");
                                            webResultErrors.ForEach(er => Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, er));
                                        }

                                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, $"Next try at {ARM.Config.Instance.GarPokGetStatusPauseSec} sec.");
                                        Thread.Sleep(ARM.Config.Instance.GarPokGetStatusPauseSec * 1000);
                                    }

                                    // Success needs the last parsed result to be OK; a status
                                    // still waiting after the last attempt counts as a failure.
                                    if (result.IsOk) { transportOk = true; }
                                    else { Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Final status: " + result.status); }
                                }
                            }
                            else
                            {
                                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.WARN, transport.TransportId, $"Server response: {webResult}");
                                // Line breaks are removed so the configured success and failure
                                // markers can match across lines.
                                webResult = webResult.Replace(Environment.NewLine, string.Empty);
                                // The success marker is checked first; a response that matches
                                // neither marker fails with only the response logged above.
                                if (!string.IsNullOrEmpty(transport.WebResponseOk) && webResult.Contains(transport.WebResponseOk)) { transportOk = true; }
                                else if (!string.IsNullOrEmpty(transport.WebResponseFail) && webResult.Contains(transport.WebResponseFail))
                                {
                                    //Ошибка
                                    XmlDocument xDoc = new XmlDocument();
                                    // The fail branch expects an XML body. A WebErrorTag given
                                    // with or without angle brackets matches the same element. If
                                    // no such element exists, the whole response is logged. A
                                    // response that is not valid XML is also logged whole.
                                    try
                                    {
                                        xDoc.LoadXml(webResult);
                                        var xmlErrorTag = transport.WebErrorTag.TrimStart('<').TrimEnd('>');
                                        List<XmlNode> xmlErrors = xDoc.GetElementsByTagName(xmlErrorTag).Cast<XmlNode>().ToList();
                                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, xmlErrors.Count > 0 ? xmlErrors[0].Value : webResult);
                                    }
                                    catch (XmlException)
                                    {
                                        Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, task.TransportId, webResult);
                                    }
                                }
                            }
                        }
                        break;

                    case Common.TransportType.DataHub:
                        // Fails unless SendData reports success.
                        transportOk = false;
                        // Parameters are set in two places: the URL and API key on the transport's
                        // own Params, the file settings on ParentTask.Params.
                        ARM.tDataHub transport_dh = new ARM.tDataHub(null, transport.TransportId, true);
                        if (transport_dh != null)
                        {
                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Starting DataHub sending...");
                            transport_dh.Params.Add("DH_URL", transport.WebUrl);
                            transport_dh.Params.Add("DH_ApiKey", transport.WebPassword);
                            // Extra files exist only after UseNewFile signing. Then the data file
                            // is the original and FileName is the signature, sent with USE_SIGN
                            // set. Otherwise FileName alone is the data file, signed or not.
                            if (deParser.AddFiles != null && deParser.AddFiles.Count > 0)
                            {
                                transport_dh.ParentTask.Params.Add("DH_DataFile", deParser.AddFiles[0]);
                                transport_dh.ParentTask.Params.Add("DH_SignFile", deParser.FileName);
                                transport_dh.ParentTask.Params.Add("USE_SIGN", "1");
                            }
                            else
                            {
                                transport_dh.ParentTask.Params.Add("DH_DataFile", deParser.FileName);
                            }
                            string errors;
                            try
                            {
                                if (transport_dh.SendData(out errors))
                                {
                                    transportOk = true;
                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "DataHub send OK!");
                                }
                                else
                                {
                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "DataHub send error: {0}", errors);
                                }
                            }
                            catch (Exception ex)
                            {
                                Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "DataHub send exception: {0}", ex.Message);
                            }
                        }
                        else
                        {
                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.FAIL, transport.TransportId, "Fail to create tDataHub transport...");
                        }
                        break;

                    case Common.TransportType.None:
                    // No delivery happens; transportOk stays true.
                    default:
                        {
                            break;
                        }
                }

                // Called after every switch branch that returns normally, whether delivery
                // succeeded or not.
                ARM.Dispatcher.CExternExecModules.ProcessFinishConnModule(task.TransportId);
            }

            // Final archive entry for runs that reached delivery, or skipped it when useTransport
            // is false, with the delivery flag.
            ARM.Program.dbManager.SaveToArchive(task.TaskId, task.MaketId, deParser.SessionId, deParser.FileName, task.ReportTime, isManual, dataResult, transportOk, out ArchFileName, transport.Direction, saveMaketToArchive);
            // For maket 11 the sent file is removed once delivery succeeded, so only the archive
            // copy remains.
            if ((task.MaketId == 11) && System.IO.File.Exists(deParser.FileName) && transportOk)
            {
                System.IO.File.Delete(deParser.FileName);
            }

            if (transportOk)
            {
                // Delivered data with a non-zero parser code is still reported as a data error.
                return dataResult.ReturnCode != 0 ? Common.ETaskResult.DataError : Common.ETaskResult.AllOk;
            }
            else
            {
                return Common.ETaskResult.TransportError;
            }
        }

        /// <summary>
        /// Sends one HTTP request, optionally with the file as the body, and returns true only when
        /// a response body was read. Errors are returned as text lines in errors, not thrown.
        /// </summary>
        private static bool SendWebRequest(bool isGarPok, string url, string contentType, string method,
            Common.WebAuthorizationType authType, string user, string password, bool useSign, int signId,
            string fileName, int transportId,
            string garPokUploadType,
            out string response, out List<string> errors)
        {
            // Running summary of the request settings, added to errors on most failure paths.
            string log = string.Empty;
            response = string.Empty;
            errors = new List<string>();
            bool isLmsRequest = false; //Временная мера, чтобы отправлять в ЛМС без изменений между запросами и парсингом
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

                //Временная мера, чтобы отправлять в ЛМС без изменений между запросами и парсингом
                isLmsRequest = url.ToLower().Contains("lms.ua.energy");
                if (isLmsRequest)
                {
                    req.ContentType = "application/xml";
                    req.Method = "POST";
                    req.Host = new Uri(url).Host;
                }
                else
                {
                    req.ContentType = contentType;
                    req.Method = method;
                    // Other hosts get HTTP/1.1 with keep-alive.
                    req.ProtocolVersion = HttpVersion.Version11; req.KeepAlive = true;
                }
                
                log = string.Format(" Url: {0}; ContentType: {1}; Method: {2};", url, contentType, method);
                log += string.Format(" Protocol version: {0}; KeepAlive: {1};", req.ProtocolVersion, req.KeepAlive);
                if ((Common.WebAuthorizationType)authType == Common.WebAuthorizationType.Basic)
                {
                    // Basic auth is added only if a user name or password is given; the header is
                    // base64 of UTF-8 "user:password", and the log masks it.
                    if (!string.IsNullOrEmpty(user) || !string.IsNullOrEmpty(password))
                    {
                        Byte[] credentials = new System.Text.UTF8Encoding().GetBytes(user + ":" + password);
                        req.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(credentials);
                        log += " Authorization: Basic ***;";
                    }
                }
                // A client certificate is attached only when the database supports signing fields
                // on the transport, the transport asks for it, the key id is positive and the key
                // file exists.
                if (ARM.Program.dbManager.IsSignTrFields && useSign)
                {
                    if (signId > 0)
                    {
                        string path = ARM.Program.dbManager.GetESignKeyPath(signId);
                        var pass = ARM.Program.dbManager.GetESignKeyPwd(signId);
                        if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
                        {
                            var certificate = new X509Certificate2(path, pass);
                            req.ClientCertificates.Add(certificate);
                            log += string.Format(" Sign: {0};", path);
                        }
                    }
                }

                // An empty file name sends no body, which the status polling relies on.
                if (!string.IsNullOrEmpty(fileName))
                {
                    using (var reqStream = req.GetRequestStream())
                    {
                        if (isGarPok)
                        {
                            // The whole file is base64-encoded.
                            string fileContent = Convert.ToBase64String(File.ReadAllBytes(fileName));

                            string bodyString;
                            try
                            {
                                // Template placeholders are filled in order: {0} user, {1}
                                // password, {2} upload type, {3} file content. A bad template
                                // fails before any response is requested.
                                bodyString = string.Format(ARM.Config.Instance.GarPokJsonBodyTemplate, user, password, garPokUploadType, fileContent);
                            }
                            catch
                            {
                                errors.Add($"Error formatting request body. Template: {ARM.Config.Instance.GarPokJsonBodyTemplate}");
                                return false;
                            }

                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.ERROR, transportId, $"Login: {user}; Type: {garPokUploadType}; File name: {Path.GetFileName(fileName)}");
                            Common.WWErrors.ToConsole((int)Common.CodeOfErrors.WARN, transportId, $"File content (base64): {fileContent}");

                            using (StreamWriter sw = new StreamWriter(reqStream))
                            {
                                sw.Write(bodyString);
                                sw.Flush();
                            }
                        }
                        else
                        {
                            XmlDocument xDoc = new XmlDocument();
                            if (isLmsRequest)
                            {
                                // For the fixed-settings host the file is loaded as XML as it
                                // stands, with no envelope added.
                                xDoc.Load(fileName);
                            }
                            else
                            {
                                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("windows-1251")))
                                {
                                    string envelopeHeader = 0 != 0 ? "12" : string.Empty;
                                    // The doubled braces leave a literal "{0}" in the template,
                                    // where the file text is put by string.Format below.
                                    string envelopeTemplate = $"<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                        $"\r\n<soap{envelopeHeader}:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:mes=\"http://iec.ch/TC57/2011/schema/message\">" +
                                        $"\r\n\t<soap{envelopeHeader}:Body>" +
                                        $"\r\n\t\t{{0}}" +
                                        $"\r\n\t</soap{envelopeHeader}:Body>" +
                                        $"\r\n</soap{envelopeHeader}:Envelope>";
                                    string xmlBodyText = sr.ReadToEnd();
                                    // A file that already has a SOAP envelope is sent without
                                    // another one.
                                    if (xmlBodyText.Contains("<soap:Envelope ") || xmlBodyText.Contains("<soap12:Envelope "))
                                    {
                                        envelopeTemplate = "{0}";
                                    }

                                    xmlBodyText = string.Format(envelopeTemplate, xmlBodyText);
                                    xDoc.LoadXml(xmlBodyText);
                                    Common.WWErrors.ToConsole((int)Common.CodeOfErrors.TRAFF, transportId, xmlBodyText);
                                    log += $"{Environment.NewLine}Request body:{xmlBodyText}";
                                }
                            }

                            // The body is written from the parsed document, so the request stream
                            // receives the document as serialized by XmlDocument.
                            xDoc.Save(reqStream);
                        }
                    }
                }

                var result = req.BeginGetResponse(null, null);
                // The asynchronous call is waited on for at most the request timeout; the request
                // is aborted if no reply arrives by then.
                if (!result.AsyncWaitHandle.WaitOne(req.Timeout))
                {
                    req.Abort();
                }

                using (var getResponse = req.EndGetResponse(result))
                using (StreamReader response_stream = new StreamReader(getResponse.GetResponseStream()))
                {
                    // JSON-style escapes are undone first and HTML entities second; e.g.
                    // "&lt;ok&gt;" becomes "<ok>".
                    response = WebUtility.HtmlDecode(Regex.Unescape(response_stream.ReadToEnd()));
                }
            }
            catch (System.ServiceModel.ProtocolException ex)
            {
                using (var stream = ((WebException)ex.InnerException).Response.GetResponseStream() as MemoryStream)
                using (StreamReader response_stream = new StreamReader(stream))
                {
                    errors.Add(log);
                    errors.Add("Protocol exception on WebAPI: " + response_stream.ReadToEnd());
                    return false;
                }
            }
            catch (WebException exWeb)
            {
                // Error statuses with a body: the body is logged (for the fixed-settings host,
                // only its SOAP faultcode and faultstring) followed by the exception text.
                if (exWeb.Response != null)
                {
                    string responseErrorBody = new StreamReader(exWeb.Response.GetResponseStream()).ReadToEnd();
                    if (isLmsRequest)
                    {
                        try
                        {
                            XmlDocument xdocError = new XmlDocument();
                            xdocError.LoadXml(responseErrorBody);
                            string parsedErrStr = "faultcode=" + xdocError.SelectSingleNode(".//faultcode").InnerText;
                            parsedErrStr += " faultstring=" + xdocError.SelectSingleNode(".//faultstring").InnerText;
                            errors.Add(parsedErrStr);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        errors.Add(responseErrorBody);
                    }

                    errors.Add("WebException: " + exWeb);
                }
                else
                {
                    errors.Add(log);
                    errors.Add("General exception on WebAPI: " + exWeb);
                }

                return false;
            }
            catch (Exception ex)
            {
                errors.Add(log);
                errors.Add("General exception on WebAPI: " + ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Отмена выполнения задачи
        /// Очистка всех ресурсов
        /// </summary>
        public void Dispose()
        {
            // Only sets the disposed flag; no resources are released here.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }
        ~DeParsingTask()
        {
            this.Dispose(false);
        }

        #endregion Методы

        /// <summary>
        /// Старт задачи отправки через УППД в отдельном потоке
        /// </summary>
        public void UPPDStart()
        {
            // Runs on the "UPPD2" thread. It sends the current FileName, which is the signed file
            // if signing ran, and may update dataResult through the ref argument.
            this.UPPD2Res = (new ARM.MailService.UPPD2.UPPD2(transport.TransportId)).SendActiveOBJ(task, transport, this.FileName, ref dataResult);
        }

        public void NewName(string name)
        {
            // Replaces the display name set by the constructor.
            this.taskName = name;
        }

        public string GetTaskName()
        {
            return this.taskName;
        }

        public string GetSimpleName()
        {
            return this.simpleName;
        }

        public DeParsingTaskInfo GetInfoClone()
        {
            // Snapshot of the fields the copy constructor reads, plus the task name.
            return new DeParsingTaskInfo()
            {
                addr = this.addresses,
                date = this.date,
                delAfterSend = this.delAfterSend,
                fileName = this.FileName,
                maketType = this.maketType,
                transportType = this.transportType,
                taskName = this.taskName
            };
        }

        #region Поля

        /// <summary>
        /// Guards Dispose so the flag is set only once.
        /// </summary>
        private bool disposed = false;

        #endregion Поля
    }
}
