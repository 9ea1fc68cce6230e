/*
 * Receives makets for one receiving transport in two stages. ReceiveEmail or ReceiveFTP first copy
 * incoming files into the transport's inbox folder. Start then parses each file there, loads it
 * into the database, archives it and deletes it. The inbox folder is the state shared between the
 * stages. The receive methods log failures and return false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Common;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Security;
using MailServ.pop3;
using MailServer.Parser;

namespace ARM.MailService
{
    /// <summary>
    /// Receiving task: fetches the makets of a receiving transport into its inbox (mail or FTP),
    /// then parses every file of the inbox and loads it into the database.
    /// </summary>
    public class Parser
    {
        private readonly MaketTypes maketType;
        private readonly STransportInfo transport;
        private readonly bool isManual;
        public MailTaskRecord TaskDescription;
        public bool saveMaketToArchive;

        public Parser(MaketTypes maketType, MailTaskRecord task, STransportInfo transport, bool useTransport, bool isManual)
        {
            this.maketType = maketType;
            TaskDescription = task;
            this.transport = transport;
            this.isManual = isManual;
        }

        /// <summary>
        /// Recomputed on each access; a relative setting such as "Inbox" becomes a folder under the
        /// application base directory, while a rooted path is used as is.
        /// </summary>
        private string InboxPath => Path.IsPathRooted(transport.InboxPath) ? transport.InboxPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, transport.InboxPath);

        /// <summary>
        /// Reads the mailbox (POP3, or IMAP when the type is 'I') and saves the makets of each letter into the inbox.
        /// </summary>
        public bool ReceiveEmail()
        {
            // When the transport shares one password for POP3 and SMTP, the SMTP password is the
            // one used to log in.
            string password = transport.EmailPOP3SMTPSamePassword ? transport.EmailSMTPPassword : transport.EmailPOP3Password;
            // The stored option number is cast straight to MailKit's SecureSocketOptions, so it
            // must be one of that enum's values.
            var secure = (SecureSocketOptions)transport.EmailPOP3SecureOptions;
            var letters = new CLetterProcessor(transport, TaskDescription);
            try
            {
                // The type letter is compared case-insensitively; any letter other than 'I' falls
                // through to POP3.
                if (char.ToUpper(transport.EmailPOP3Type) == 'I')
                {
                    using (var client = new ImapClient())
                    {
                        client.Connect(transport.EmailPOP3Address, transport.EmailPOP3Port, secure);
                        client.Authenticate(transport.EmailPOP3Login, password);
                        client.Inbox.Open(FolderAccess.ReadWrite);
                        for (int i = 0; i < client.Inbox.Count; i++)
                        {
                            // A message is flagged only when ProcessMail returns 1 and the
                            // transport deletes after reading; any other result leaves it in the
                            // mailbox.
                            if (letters.ProcessMail(client.Inbox.GetMessage(i), transport.TransportId) == 1 && transport.EmailDelAfterRead)
                                client.Inbox.AddFlags(i, MessageFlags.Deleted, true);
                        }
                        // Flagged messages are removed only here, after the loop, so the indexes
                        // used in the loop stay stable.
                        client.Inbox.Expunge();
                        client.Disconnect(true);
                    }
                }
                else
                {
                    using (var client = new Pop3Client())
                    {
                        client.Connect(transport.EmailPOP3Address, transport.EmailPOP3Port, secure);
                        client.Authenticate(transport.EmailPOP3Login, password);
                        for (int i = 0; i < client.Count; i++)
                        {
                            // POP3 deletions are only marked during the loop and take effect when
                            // the session ends with QUIT, so the message indexes do not shift.
                            if (letters.ProcessMail(client.GetMessage(i), transport.TransportId) == 1 && transport.EmailDelAfterRead)
                                client.DeleteMessage(i);
                        }
                        client.Disconnect(true);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole((int)CodeOfErrors.FAIL, transport.TransportId, ARM.Properties.CommonResource.cError + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Downloads the files of the FTP folder (connection string url@user:password) into the inbox and removes them there.
        /// </summary>
        public bool ReceiveFTP()
        {
            string[] server = transport.FTPConnectionString.SplitRemoveEmpty("@");
            if (server.Length == 0)
            {
                WWErrors.ToConsole((int)CodeOfErrors.FAIL, transport.TransportId, ARM.Properties.CommonResource.errFTPadress);
                return false;
            }
            string url = server[0].TrimEnd('/') + "/";
            server = server.ElementAtOrDefault(1)?.SplitRemoveEmpty(":");
            // If there is no "@" part, or no ":" inside it, the missing user or password becomes
            // an empty string instead of an exception.
            var credentials = new NetworkCredential(server?.ElementAtOrDefault(0) ?? string.Empty, server?.ElementAtOrDefault(1) ?? string.Empty);
            try
            {
                var names = new List<string>();
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(url);
                req.Method = WebRequestMethods.Ftp.ListDirectory;
                req.Credentials = credentials;
                using (var resp = req.GetResponse())
                using (var sr = new StreamReader(resp.GetResponseStream()))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                        if (line.Trim().Length > 0) names.Add(Path.GetFileName(line.Trim()));
                }
                // Does nothing when the folder already exists; it must exist before File.Create
                // writes the downloads.
                Directory.CreateDirectory(InboxPath);
                foreach (string name in names)
                {
                    req = (FtpWebRequest)WebRequest.Create(url + name);
                    req.Method = WebRequestMethods.Ftp.DownloadFile;
                    req.Credentials = credentials;
                    using (var resp = req.GetResponse())
                    using (var fs = File.Create(Path.Combine(InboxPath, name)))
                    {
                        resp.GetResponseStream().CopyTo(fs);
                    }
                    // A server file is deleted only after its download has finished. An exception
                    // stops the whole loop: files already fetched stay in the inbox, and the rest
                    // stay on the server.
                    req = (FtpWebRequest)WebRequest.Create(url + name);
                    req.Method = WebRequestMethods.Ftp.DeleteFile;
                    req.Credentials = credentials;
                    req.GetResponse().Close();
                    WWErrors.ToConsole(1, transport.TransportId, string.Format(ARM.Properties.CommonResource.logSaveDataMaket, name));
                }
                return true;
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole((int)CodeOfErrors.FAIL, transport.TransportId, "FTP " + url + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Parses and loads every file of the inbox, archives it and removes it from the inbox.
        /// </summary>
        public ETaskResult Start(bool parallel)
        {
            // A missing or empty inbox returns before any archive session is taken.
            if (!Directory.Exists(InboxPath) || Directory.GetFiles(InboxPath).Length == 0)
                return ETaskResult.DataNotArrived;
            ETaskResult result = ETaskResult.AllOk;
            foreach (string file in Directory.GetFiles(InboxPath))
            {
                string maketTypeName = string.Empty;
                var dataResult = new SMaketProcessingResult(0);
                // Each file gets a fresh archive session id from the sequence before parsing. The
                // same id is passed to AddToDataBase and SaveToArchive.
                var item = new IPMaket.SMaketItem { DstFileNameLnk = file, SessionId = dbManager.dm.GetNextIdFromSequence("seq_idArc_ms_Archive", "ms_Archive", "idArc") };
                // The analyzer is chosen again for each file. When it is null, Maket stays null,
                // so the file is still archived and deleted but counts as a data error.
                IPMaket analyzer = CMaketTypes.MaketTypesAnalyze(maketType, TaskDescription, ref maketTypeName);
                if (analyzer != null)
                {
                    using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        item.Maket = analyzer.DoParsing(fs, ref dataResult, transport.TransportId);
                    }
                    // The database load runs only for a parsed maket, and its result replaces the
                    // parsing result.
                    if (item.Maket != null)
                        dataResult = analyzer.AddToDataBase(TaskDescription.TaskId, item);
                }
                // Every file is archived, good or bad, and this must happen before File.Delete
                // while the file still exists.
                Program.dbManager.SaveToArchive(TaskDescription.TaskId, TaskDescription.MaketId, item.SessionId, file, TaskDescription.ReportTime, isManual, dataResult, true, out string archFileName, transport.Direction, saveMaketToArchive);
                File.Delete(file);
                // One bad file marks the whole run DataError, but the loop goes on with the
                // remaining files.
                if (item.Maket == null || dataResult.ReturnCode != eMaketReturnCode.DataOk)
                    result = ETaskResult.DataError;
            }
            return result;
        }
    }
}
