/*
 * Runs the database-side housekeeping and data exchange of the partial dbManager class. It purges
 * archive records, inbox files and log files older than configured depths, fills the archive tree,
 * keeps the user's maket access list in web_userlink and MainVar.UserInfo in step, and reads,
 * flags, postpones and purges queued ms_remoterequest rows. The ms_datamanual table is a shared
 * staging area: each Save method first empties it, and the matching Restore method reads it back
 * and, by default, empties it again, so a save must come before its restore and a later save
 * overwrites an earlier one. GetAlarmSettings turns a '|'-separated request payload into e-mail
 * recipients, subject, body and SMTP settings. The remaining helpers read single values or check
 * the schema, with SQL that differs by MainVar.cDB_TYPE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ARM;
using System.Data;
using System.Globalization;
using System.IO;
using System.Web.Script.Serialization;
using ESignLib;
using ESignLib.Extensions;
using MimeKit;
using Newtonsoft.Json;

namespace Common
{
    partial class dbManager
    {
        /// <summary>
        /// Deletes the old data archives, if necessary.
        /// </summary>
        public bool DeleteOldArchiveData(DM dm, bool showMessageBox)
        {
            // Becomes true when any of the three clean-up steps (archive rows, archive files, log
            // files) actually runs, so the caller can tell whether anything was removed.
            bool res = false;
            int nStoreDepth;
            // The depth comes from the MAKETS_STORE_DEPTH parameter; when that is not an integer
            // it falls back to the DataStorageDays config value, defaulting to 0.
            if (!int.TryParse(dm.GetParamStr("MAKETS_STORE_DEPTH"), out nStoreDepth))
                nStoreDepth = Convert.ToInt32(MainVar.GetConfigValue("DataStorageDays", 0));
            // With a depth of 30 the cutoff is midnight today minus 30 days. A depth of 0 or less
            // switches off the record deletion below and the archive-file deletion in step 2, but
            // not the inbox moves or the log clean-up.
            DateTime dtStartCliar = DateTime.Today.AddDays(-nStoreDepth);
            // Delete old ms_archive and ms_archivedata records
            if (nStoreDepth > 0 &&
                dm.GetNumberNE("SELECT 1{0} WHERE EXISTS (SELECT idarc FROM ms_archive WHERE dt < {1})", MainVar.OraDual, MainVar.DateToDateFormat(dtStartCliar)) > 0 &&
                (!showMessageBox || MessageBox.Show(Program.form, ARM.Properties.CommonResource.txtOldRecArc,
                     ARM.Properties.CommonResource.logDelOldArcRec, MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Exclamation) == DialogResult.OK))
            {
                WWErrors.ToConsole((int)LogType.Init, 0, $"Selecting ids of old ms_archive records...");
                // The ids are collected once, so all three DELETE statements below work on the
                // same set of archives even if new rows arrive meanwhile.
                string cList = dm.GetStrObjectList("SELECT idarc FROM ms_archive WHERE dt < {0}",
                    MainVar.DateToDateFormat(dtStartCliar));
                WWErrors.ToConsole((int) LogType.Init, 0, "Deleting old ms_archive and ms_archivedata records...");
                // Any exception from these deletes is swallowed without logging, and res is still
                // set to true afterwards.
                try
                {
                    // Both statements go in one command batch; ms_archivedata rows refer to their
                    // archive through idarc_ref.
                    dm.ExecCommandNE(@"
DELETE FROM ms_archive WHERE idarc in ({0});
DELETE FROM ms_archivedata WHERE idarc_ref in ({0});", cList);
                    WWErrors.ToConsole((int) LogType.Init, 0, $"Deleting lost ms_archivedata records...");
                    // This sweep removes archive data whose parent archive no longer exists,
                    // whatever its date.
                    dm.ExecCommandNE("DELETE FROM ms_archivedata WHERE idarc_ref NOT IN (SELECT idarc FROM ms_archive)");
                    // The flag is read from Program.dbManager, not from this instance, before
                    // ms_archiverows is touched.
                    if (Program.dbManager.IsArchiveRows)
                    {
                        WWErrors.ToConsole((int)LogType.Init, 0, $"Deleting old ms_archiverows records...");
                        dm.ExecCommandNE("DELETE FROM ms_archiverows WHERE idarc in ({0})", cList);
                    }
                }
                catch {}
                res = true;
            }

            // Delete old files
            string sPathAllArchive = Path.Combine(Config.Instance.logDir, "Arc");
            // Only inbox directories of incoming transports (direction 'I') are scanned. The list
            // is read even when the depth is 0, because the move in step 1 does not depend on it.
            List<string> lDirAll = dm.ExecQryNE("SELECT inbox FROM ms_transport WHERE direction = 'I'").Rows.Cast<DataRow>().Select(r => r["inbox"].ToString()).ToList();
            // An exception while listing files, or in step 2, lands in the outer catch and skips
            // the rest of the file clean-up. Step 1's moves have their own catch, so a failed move
            // does not stop step 2.
            try
            {
                // 1. Move old doc files from ms_transport inbox directories to Arc
                List<string> lOldDocFiles =
                    lDirAll.Where(i => Directory.Exists(i))
                        .SelectMany(i => Directory.GetFiles(i))
                        .Where(f => File.GetCreationTime(f) < DateTime.Today.AddDays(-5)).ToList();
                // The fixed 5-day limit is independent of the store depth, and these moves never
                // ask for confirmation.
                if (lOldDocFiles.Count > 0)
                {
                    try
                    {
                        foreach (var f in lOldDocFiles)
                        {
                            // Each file goes into an Arc subfolder of its own inbox, which is
                            // created on demand. File.Move throws when a file of that name already
                            // exists there, which ends the loop through the catch below.
                            var sPathArc = Path.GetDirectoryName(f);
                            sPathArc = Path.Combine(sPathArc, "Arc");
                            if (!Directory.Exists(sPathArc))
                                Directory.CreateDirectory(sPathArc);
                            File.Move(f, Path.Combine(sPathArc, Path.GetFileName(f)));
                        }
                        // The count is logged only after every file was moved; a failure logs the
                        // error instead.
                        WWErrors.ToConsole((int)LogType.Init, 0, $"Remove old files from transports inbox directories to \\Arc - count<{lOldDocFiles.Count}>");
                    }
                    catch (Exception e)
                    {
                        WWErrors.ToConsole((int)LogType.Error, 0, $"Error while moving files from Inbox: {e.Message}");
                    }
                }
                // 2. Delete old data archive files
                if (nStoreDepth > 0)
                {
                    // These are top-level files of the log Arc folder; subfolders are not
                    // included. Their age is judged by creation time.
                    List<string> lOldArcAllMaket =
                        Directory.Exists(sPathAllArchive)
                            ? Directory.GetFiles(sPathAllArchive)
                                      .Where(f => File.GetCreationTime(f) < dtStartCliar)
                                      .ToList()
                            : new List<string>();
                    // These are the same per-inbox Arc folders that step 1 fills, so a moved file
                    // is deleted here once its creation time is older than the cutoff.
                    List<string> lOldArcMaket =
                        lDirAll.Where(i => Directory.Exists(Path.Combine(i, "Arc")))
                            .SelectMany(i => Directory.GetFiles(Path.Combine(i, "Arc")))
                            .Where(f => File.GetCreationTime(f) < dtStartCliar).ToList();
                    // One confirmation covers both lists; declining keeps every file of both.
                    if ((lOldArcAllMaket.Count > 0 || lOldArcMaket.Count > 0) &&
                        (!showMessageBox || MessageBox.Show(Program.form, ARM.Properties.CommonResource.txtOldRecArcFiles,
                             ARM.Properties.CommonResource.logDelOldArcRecFiles, MessageBoxButtons.OKCancel,
                             MessageBoxIcon.Exclamation) == DialogResult.OK))
                    {
                        WWErrors.ToConsole((int)LogType.Init, 0, $@"Deleting old archive files from log Arc directory ({sPathAllArchive})...");
                        // Files of the log Arc folder are deleted first. An exception on one file
                        // stops all remaining deletions, including the inbox Arc list.
                        lOldArcAllMaket.ForEach(f => File.Delete(f));
                        WWErrors.ToConsole((int)LogType.Init, 0,
                            $"Deleting old archive files from transports inbox directories...");
                        lOldArcMaket.ForEach(f => File.Delete(f));
                        res = true;
                    }
                }
            }
            catch (Exception e)
            {
                WWErrors.ToConsole((int)LogType.Error, 0, $"Error while deleting archive files: {e.Message}");
            }

            // Delete old log files
            if (Directory.Exists(Config.Instance.logDir))
            {
                try
                {
                    int logDepth;
                    // A missing or non-numeric MAKETS_LOG_DEPTH leaves logDepth at 0, which
                    // switches log deletion off independently of the store depth.
                    int.TryParse(dm.GetParamStr("MAKETS_LOG_DEPTH"), out logDepth);
                    if (logDepth > 0)
                    {
                        // Only top-level entries of the log directory matching *.log are taken.
                        // With a depth of 7, an entry created before midnight seven days ago is
                        // selected.
                        List<string> lOldLog = 
                                Directory.GetFileSystemEntries(Config.Instance.logDir, "*.log")
                                      .Where(f => File.GetCreationTime(f) < DateTime.Today.AddDays(-logDepth))
                                      .ToList();
                        if (lOldLog.Count > 0 &&
                            (!showMessageBox || MessageBox.Show(Program.form, ARM.Properties.CommonResource.txtOldLogs,
                                 ARM.Properties.CommonResource.logDelOldLogs, MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Exclamation) == DialogResult.OK))
                        {
                            WWErrors.ToConsole((int) LogType.Init, 0, $"Deleting old log files...");
                            lOldLog.ForEach(f => File.Delete(f));
                            res = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    WWErrors.ToConsole((int)LogType.Error, 0, $"Error while deleting log files: {e.Message}");
                }
            }

            // False when every step was skipped, declined or found nothing to remove.
            return res;
        }

        /// <summary>
        /// Filling the "Archive" branch.
        /// </summary>
        /// <param name="query">The query string.</param>
        /// <param name="imageIndex">Index of the image.</param>
        public void ArchiveTreeSet(string query, int imageIndex, ref TreeNode treeNode)
        {
            // The query must return idarc and taskname columns. A row with idarc 12 and taskname
            // "Daily" adds a child keyed "12" with text "12 - Daily" and Tag "ARC", using the same
            // image for the normal and selected states.
            DataTable dtArchive = dmExecQryNE(query);
            foreach (var r in dtArchive.Rows.Cast<DataRow>())
            {
                treeNode.Nodes.Add(r["idarc"].ToString(), $"{r["idarc"]} - {r["taskname"]}", imageIndex, imageIndex).Tag = "ARC";
            }
        }

        /// <summary>
        /// Добавление в список доступных ISEC-МаНЭБ, если он включен.
        /// </summary>
        /// <param name="taskId">Идентификатор задачи.</param>
        public void AddURMaketListElement(int taskId)
        {
            // The link is added only for users under the role-based restriction who do not already
            // have access to all makets and whose list does not contain the task yet, so the same
            // row is never inserted twice in one session.
            if (MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket) &&
                !MainVar.FindInList(MainVar.UserInfo.MaketList, taskId.ToString(CultureInfo.InvariantCulture)))
            {
                // The database row is written before the in-memory list, so a failing insert
                // leaves the list unchanged.
                dm.ExecCommand("INSERT INTO web_userlink VALUES ({0}, {1}, {2})", MainVar.UserInfo.userId, (int)UserAccessListType.Maket, taskId);
                // Trim removes the leading comma when the list was empty: "" becomes ",7" and then
                // "7".
                MainVar.UserInfo.MaketList =
                    (MainVar.UserInfo.MaketList + "," + taskId).Trim(',');
            }
        }

        /// <summary>
        /// Удаление из списка доступных ISEC-МаНЭБ, если он включен.
        /// </summary>
        /// <param name="taskId">Идентификатор задачи.</param>
        public void RemoveURMaketListElement(int taskId)
        {
            // Unlike the add method, no check for presence is made; the DELETE just removes
            // nothing when the link is absent.
            if (MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket))
            {
                dm.ExecCommand("DELETE FROM web_userlink WHERE iduser = {0} AND tp = {1} AND idlink = {2}",
                    MainVar.UserInfo.userId, (int) UserAccessListType.Maket, taskId);
                // Each entry is parsed as an integer; entries that do not parse become
                // int.MinValue and are dropped along with other negative values, and every
                // occurrence of taskId is removed. Example: "3,7,x,7" with taskId 7 becomes "3".
                MainVar.UserInfo.MaketList = 
                    string.Join(",", MainVar.UserInfo.MaketList.SplitRemoveEmpty(",").Select(i =>
                {
                    int id;
                    return int.TryParse(i, out id) ? id : int.MinValue;
                }).Where(id => id > -1 && id != taskId));
            }
        }

        /// <summary>
        /// Получить содержимое переменной MAKET указанной задачи, если она есть.
        /// </summary>
        /// <param name="id">Идентификатор задачи.</param>
        /// <returns>Содержимое переменной MAKET, если она есть; иначе - string.Empty.</returns>
        public string GetMaketBody(int id)
        {
            // Reads the maketbody column of the archive row whose idarc equals the given id;
            // GetArchiveMaketBody runs the same query.
            return 
                dm.GetStringNE("SELECT maketbody FROM ms_archive WHERE idarc = {0}", id);
        }

        static ConfigRemoteCmd Cast2ConfigRemoteCmd(int command)
        {
            // Values 0 through 9 are cast directly; anything else, such as 12 or -1, maps to
            // ConfigRemoteCmd.None.
            if (command < 0 || command > 9)
                return ConfigRemoteCmd.None;
            return (ConfigRemoteCmd)command;
        }

        /// <summary>
        /// Returns requests that are not yet done (isdone &lt;= 0), ordered by isdone and then by
        /// idrequest, narrowed by sector when sectors are in use.
        /// </summary>
        public List<SRemoteRequest> CheckRemoteRequest(bool useSectors, bool manualInFirstSector, int scriptsSector)
        {
            // The {0} placeholder takes extra AND conditions; with sectors off it is replaced by
            // an empty string.
            const string sQuery = "SELECT * FROM ms_remoterequest WHERE isdone <= 0{0} ORDER BY isdone, idrequest";
            string sWhereAdd = string.Empty;
            // With sectors on, either a filtered form of sQuery or a separate joined query is
            // used. The joined query takes the text of addinfo before the first '|' as an integer
            // id, using left/charindex for MS, split_part for PG and SUBSTR/INSTR otherwise. For
            // the task-related commands the sector is that of the task's transport, for
            // ExecuteScriptInSetupDB it is scriptsSector, and otherwise it is the sector of the
            // transport with that id; only rows whose sector equals syssector are returned.
            if (useSectors)
            {
                // secure mode (using sectors)
                int syssector = 1;
                // syssector is fixed at 1, so the first condition form is always chosen: all
                // commands other than ExecuteScriptInSetupDB are returned, and script requests
                // only when scriptsSector is 1. With scriptsSector 2, script requests are left
                // out.
                if (manualInFirstSector)
                    // first sector is server and all manual request executing in first sector
                    sWhereAdd = string.Format(sQuery, string.Format(syssector == 1
                                                        ? " AND (command <> {0} OR {1} = {2})"
                                                        : " AND command = {0} AND {1} = {2}",
                                                (int) ConfigRemoteCmd.ExecuteScriptInSetupDB, syssector, scriptsSector));
                else
                    // first sector is server but manual request execute in "needed" sector
                    sWhereAdd = string.Format(@"
SELECT r.*
FROM ms_remoterequest r
LEFT JOIN (SELECT idtransport, idsector FROM ms_transport) tr ON tr.idtransport = cast({0} as integer)
LEFT JOIN (SELECT idtask, idtransport FROM ms_tasks) t ON t.idtask = cast({0} as integer)
LEFT JOIN (SELECT idtransport, idsector FROM ms_transport) tt ON tt.idtransport = t.idtransport
WHERE r.isdone <= 0 AND CASE WHEN r.command in ({1}) THEN tt.idsector WHEN r.command = {2} THEN {3} ELSE tr.idsector END = {4}
ORDER BY r.isdone, r.idrequest",
                    MainVar.cDB_TYPE == "MS" 
                    ? "left(r.addinfo, charindex('|', r.addinfo) - 1)" 
                    : (MainVar.cDB_TYPE == "PG" ? "split_part(r.addinfo, '|', 1)" : "SUBSTR(r.addinfo, 1, INSTR(r.addinfo, '|', 1) -1)"),
                    string.Join(", ",
                        new[]
                        {
                            ConfigRemoteCmd.TaskReqByIDTask, ConfigRemoteCmd.UPPDManualDataAsking,
                            ConfigRemoteCmd.UPPDManualDataSending, ConfigRemoteCmd.ReadyMaketDataAsking,
                            ConfigRemoteCmd.ReadyMaketDataSending
                        }.Cast<int>().Select(c => c.ToString())),
                        (int)ConfigRemoteCmd.ExecuteScriptInSetupDB, scriptsSector, syssector);
            }
            else
                // disabled sectors
                sWhereAdd = string.Format(sQuery, string.Empty);

            // A null result gives an empty list. Otherwise each row becomes an SRemoteRequest,
            // with unknown command numbers turned into None by Cast2ConfigRemoteCmd.
            DataTable dtRequest = dm.ExecQryNE(sWhereAdd);
            if (dtRequest != null)
                return (from DataRow r in dtRequest.Rows
                        select new SRemoteRequest(Convert.ToInt32(r["idrequest"]), Convert.ToDateTime(r["dtrequest"]),
                            Cast2ConfigRemoteCmd(Convert.ToInt32(r["command"])), r["addinfo"].ToString(),
                            Convert.ToDateTime(r["dtdata"])))
                    .ToList();
            return new List<SRemoteRequest>();
        }

        /// <summary>
        /// Updates record in the ms_remoterequest table with the specified parameters.
        /// </summary>
        public void SetDoneFlag(int requestId, int isDone, string sessionId = null)
        {
            // When sessionId is given, addinfo is overwritten with it as well. Single quotes are
            // doubled, so "a'b" is stored through the literal 'a''b'.
            dmStatus.ExecCommand("UPDATE ms_remoterequest SET isdone = {0}{1} WHERE idrequest = {2}",
                isDone, string.IsNullOrEmpty(sessionId) ? string.Empty : string.Format(", addinfo = '{0}'", sessionId.Replace("'", "''")), requestId);
        }

        /// <summary>
        /// Deletes record in the ms_remoterequest table with the specified parameters.
        /// </summary>
        public void DelRemoteRequest(int requestId)
        {
            dmStatus.ExecCommand("DELETE FROM ms_remoterequest WHERE idrequest= {0}", requestId);
        }

        /// <summary>
        /// Updates record in the ms_remoterequest table with the specified parameters (data date).
        /// </summary>
        public void PostponeRemoteRequest(int requestId, int minutes)
        {
            // The new data date is the database clock plus the given minutes, not the local clock;
            // a negative value moves it earlier.
            dmStatus.ExecCommand("UPDATE ms_remoterequest SET dtdata = {0} WHERE idrequest = {1}", 
                        MainVar.DateToDateTimeFormat(dmStatus.GetDBDateTime().AddMinutes(minutes)), 
                        requestId);
        }

        /// <summary>
        /// Deletes old requests recorded in the ms_remoterequest table.
        /// </summary>
        public string DelOldRemoteRequest()
        {
            // The cutoff is local midnight today, so every request dated before today is affected.
            // The rows are read before the DELETE so they can be returned as text.
            DataTable dtRequests =
                dmExecQryNE("SELECT idrequest, dtrequest, command, addinfo, dtdata FROM ms_remoterequest WHERE dtrequest < {0}",
                    MainVar.DateToDateTimeFormat(DateTime.Now.Date));

            // The delete repeats the cutoff of the query above.
            dmStatus.ExecCommand("DELETE FROM ms_remoterequest WHERE dtrequest < {0}",
                MainVar.DateToDateTimeFormat(DateTime.Now.Date));
            // Returns null when the query failed, an empty string when there were no rows, and
            // otherwise one tab-indented line per deleted request listing its five columns in
            // query order.
            return dtRequests == null
                ? null
                : string.Join(Environment.NewLine, dtRequests.Rows.Cast<DataRow>().Select(r =>
                    string.Format("\t Id: {0}; Request date: {1}; Command: {2}; Add info: {3}; Data date: {4}",
                        r.ItemArray[0], r.ItemArray[1], r.ItemArray[2], r.ItemArray[3], r.ItemArray[4])));
        }

        /// <summary>
        /// Gets body of archive message.
        /// </summary>
        public string GetArchiveMaketBody(int sessionID)
        {
            // Runs the same query as GetMaketBody.
            return 
                dm.GetStringNE("SELECT maketbody FROM ms_archive WHERE idarc = {0}", sessionID);
        }

        /// <summary>
        /// Saving UPPD manual data into previous maket table.
        /// </summary>
        public void SaveUPPDManualData(ArrayList graphData)
        {
            // The staging table is emptied before anything is built, so it stays empty when
            // graphData has no items.
            dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
            string strQuery = "INSERT INTO ms_datamanual (idfiders, codeinmaket, dr, ind, value, rcode, datapercentage)"
                + " VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}); ";
            StringBuilder sbQuery = new StringBuilder();
            foreach (FiderGrUPPDInfo graphInfo in graphData)
            {
                // Every item contributes exactly 25 rows with ind 0 to 24, so Val and RCode must
                // hold at least 25 entries.
                for (int i = 0; i < 25; i++)
                {
                    // A negative Dr is stored as -1. Each value's text goes through
                    // ReplaceDecSeparator, and every row of an item repeats the item's overall
                    // DataPercentage.
                    sbQuery.AppendFormat(strQuery, graphInfo.FidersId, graphInfo.Channel, graphInfo.Dr < 0 ? -1 : graphInfo.Dr, i, graphInfo.Val[i].ToString().ReplaceDecSeparator(), graphInfo.RCode[i], graphInfo.DataIntegrity.DataPercentage);
                }
            }
            // All inserts run as one batch, and nothing is executed when the builder stayed empty.
            if (sbQuery.Length > 0)
                dm.ExecCommand(sbQuery.ToString());
        }

        public void RestoreUPPDManualData(ref FiderDataEnergy_UPPD data, ref ArrayList graphData)
        {
            // This overload always clears the staging table after restoring.
            RestoreUPPDManualData(ref data, ref graphData, true);
        }

        /// <summary>
        /// Restoring UPPD manual data from the previous maket table.
        /// </summary>
        public void RestoreUPPDManualData(ref FiderDataEnergy_UPPD data, ref ArrayList graphData, bool deleteData)
        {
            // A null list is replaced by an empty one; when the table holds no rows, both
            // graphData and data are left as they were.
            if (graphData == null)
                graphData = new ArrayList();
            DataTable dtManual = dmExecQryNE("SELECT * FROM ms_datamanual ORDER BY idfiders, ind");
            if (dtManual.Rows.Count > 0)
            {
                // Existing contents are discarded only once saved rows are known to exist.
                graphData.Clear();
                data.Clear();
                // Channel 0 marks that no group has started yet, so the first row never flushes
                // this placeholder.
                FiderGrUPPDInfo info = new FiderGrUPPDInfo(25, true) { Channel = 0 };
                double fPers = 0.0;
                foreach (DataRow row in dtManual.Rows)
                {
                    int channel = Convert.ToInt32(row["codeinmaket"]);
                    // A new group starts whenever codeinmaket differs from the previous row's
                    // value.
                    if (channel != info.Channel)
                    {
                        if (info.Channel != 0)
                        {
                            // The finished group gets its sums, the percentage read from its last
                            // row and parsed return codes before being added.
                            info.SummCalculation();
                            info.DataIntegrity.DataPercentage = fPers;
                            info.DataIntegrity.ReturnCodeParse();
                            graphData.Add(info);
                        }
                        info = new FiderGrUPPDInfo(25, true) { Channel = channel, 
                            FidersId = Convert.ToInt32(row["idfiders"]) };
                    }
                    int i = Convert.ToInt32(row["ind"]);
                    info.Val[i] = Convert.ToDouble(row["value"]);
                    info.RCode[i] = Convert.ToByte(row["rcode"]);
                    // Overwritten by every row, so each group keeps the percentage of its last
                    // row; SaveUPPDManualData writes the same value on all 25 rows.
                    fPers = Convert.ToDouble(row["datapercentage"]);
                }
                // The last group has no following row to trigger its flush, so it is added here.
                if (info.Channel != 0)
                {
                    info.SummCalculation();
                    info.DataIntegrity.DataPercentage = fPers;
                    info.DataIntegrity.ReturnCodeParse();
                    graphData.Add(info);
                }
                // data collection
                data = new FiderDataEnergy_UPPD(new byte[] { 1 });
                foreach (FiderGrUPPDInfo infoTemp in graphData)
                {
                    FiderDataEnergy_UPPDRecord rec = new FiderDataEnergy_UPPDRecord(1);
                    rec.Channel = infoTemp.Channel;
                    rec.Val[0] = infoTemp.SumVal;
                    rec.RCode[0] = infoTemp.SumRCode;
                    data.AddData(rec);
                }
                // delete previous maket restore data
                if (deleteData)
                    dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
            }
        }

        public void SaveManualData(List<FiderGrInfo> graphData, int size, int lastElement)
        {
            // Indexes 0 to size-1 are written. Those up to lastElement are always saved and later
            // ones only when DataPresent; with size 50 and lastElement 23, indexes 24 to 49 are
            // saved only if present.
            dm.ExecCommandNE("DELETE FROM ms_datamanual");
            // codeinmaket is inserted as a quoted string literal, and Dr 0 or below is stored as
            // -1, which RestoreManualData turns back into 0.
            string query = "INSERT INTO ms_datamanual (idfiders, dr, ind, value, rcode, codeinmaket, datapercentage)"
                + " VALUES ({0}, {1}, {2}, {3}, {4}, '{5}', {6}); ";
            StringBuilder sqlStr = new StringBuilder();

            foreach (FiderGrInfo graphInfo in graphData)
            {
                for (int i = 0; i < size; i++)
                {
                    if (i <= lastElement || (i > lastElement && graphInfo.Val[i].DataPresent))
                    {
                        // Each insert text is also written to the Security log before being added
                        // to the batch.
                        WWErrors.ToConsole((int)LogType.Security, 0, string.Format(query, graphInfo.FiderId, 
                            graphInfo.Dr > 0 ? graphInfo.Dr : -1, i, 
                            graphInfo.Val[i].Val.ToString().ReplaceDecSeparator(),
                            graphInfo.Val[i].RCode, graphInfo.CodeInMaket, graphInfo.Val[i].DataPresent ? 100 : 0));
                        // datapercentage is stored as 100 or 0 per value, depending only on
                        // DataPresent.
                        sqlStr.AppendFormat(query, graphInfo.FiderId, graphInfo.Dr > 0 ? graphInfo.Dr : -1, i, 
                            graphInfo.Val[i].Val.ToString().ReplaceDecSeparator(),
                            graphInfo.Val[i].RCode, graphInfo.CodeInMaket, graphInfo.Val[i].DataPresent ? 100 : 0);
                    }
                }
            }
            dm.ExecCommand(sqlStr.ToString());
        }

        /// <summary>
        /// Saves Ready maket data with real UPPD maket structure.
        /// </summary>
        public void SaveReadyMaket(string fullMaket)
        {
            // The whole maket text goes into the fullmaket column of one placeholder row with
            // idfiders 0, with single quotes doubled; any previous staging data is removed in the
            // same batch.
            dm.ExecCommand("DELETE FROM ms_datamanual; INSERT INTO ms_datamanual (idfiders, dr, ind,codeinmaket, " +
                       @"fullmaket) VALUES (0, 0, 0, '', '{0}')", fullMaket.Replace("'", @"''"));
        }

        /// <summary>
        /// Restore Ready maket data with real UPPD maket structure.
        /// </summary>
        public string RestoreReadyMaket()
        {
            // The stored text is read and the table is cleared at once, so a ready maket can be
            // restored only once.
            string res = dmUPPD.GetString("SELECT fullmaket FROM ms_datamanual");
            dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
            return res;
        }

        public void RestoreManualData(FiderGrInfo[] originalGraphData, ref List<FiderGrInfo> graphData)
        {
            // This overload always clears the staging table after restoring.
            RestoreManualData(originalGraphData, ref graphData, true);
        }

        /// <summary>
        /// Restoring manual data from the previous maket table.
        /// </summary>
        public void RestoreManualData(FiderGrInfo[] originalGraphData, ref List<FiderGrInfo> graphData, bool deleteData)
        {
            // Rows are grouped by the pair (idfiders, dr); the ordering keeps each pair's rows
            // together and in ind order.
            DataTable dtManual = dm.ExecQryNE("SELECT * FROM ms_datamanual ORDER BY idfiders, dr, ind");
            if (dtManual.Rows.Count > 0)
            {
                // graphData is cleared only when saved rows exist; otherwise the caller's list
                // stays as it was.
                graphData.Clear();
                // FiderId 0 marks that no group has started yet.
                FiderGrInfo info = new FiderGrInfo(0, 50) { CodeInMaket = string.Empty };
                double fPers = 0.0;
                double fSumVal = 0.0;
                int size = 0;
                int all = 0;
                foreach (DataRow row in dtManual.Rows)
                {
                    int idFider = Convert.ToInt32(row["idfiders"]);
                    int dr = Convert.ToInt32(row["dr"]);
                    if (idFider != info.FiderId || dr != info.Dr)
                    {
                        if (info.FiderId != 0)
                        {
                            // The percentage is the share of present values among the group's
                            // rows: 24 rows with 18 present give 18 * 100.0 / 24 = 75.
                            info.DataIntegrity.DataPercentage = size * 100.0 / all;
                            info.DataIntegrity.ReturnCodeParse();
                            // -1 is how SaveManualData stores a non-positive Dr, so it is mapped
                            // back to 0 here.
                            if (info.Dr == -1) info.Dr = 0;
                            info.SumVal = fSumVal;
                            graphData.Add(info);
                            fSumVal = 0.0;
                            all = 0;
                            size = 0;
                        }
                        // The group takes codeinmaket from its first row.
                        info = new FiderGrInfo(0, 50) { FiderId = idFider, Dr = dr, 
                            CodeInMaket = row["codeinmaket"].ToString() };
                        // берем компоненты энергии, кол - выше уровень - ниже уровень, от эталонной старой структуры
                        foreach (FiderGrInfo infoTmpl in originalGraphData)
                        {
                            if (infoTmpl.FiderId == info.FiderId && infoTmpl.Dr == (info.Dr == -1 ? 0 : info.Dr))
                            {
                                info.FiderTypeCalc = infoTmpl.FiderTypeCalc;
                                info.FiderType = infoTmpl.FiderType;
                                break;
                            }
                        }
                    }
                    int i = Convert.ToInt32(row["ind"]);
                    info.Val[i].Val = Convert.ToDouble(row["value"]);
                    info.Val[i].RealVal = info.Val[i].Val;
                    fSumVal += info.Val[i].Val;
                    info.Val[i].RCode = Convert.ToInt32(row["rcode"]);
                    fPers = Convert.ToDouble(row["datapercentage"]);
                    // A value counts as present when its row's datapercentage is above 0, matching
                    // the 100 or 0 that SaveManualData writes.
                    info.Val[i].DataPresent = fPers > 0;
                    size += info.Val[i].DataPresent ? 1 : 0;
                    all++;
                }
                // The last group has no following row to trigger its flush, so it is added here.
                if (info.FiderId != 0)
                {
                    info.DataIntegrity.DataPercentage = size * 100.0 / all;
                    info.DataIntegrity.ReturnCodeParse();
                    if (info.Dr == -1) info.Dr = 0;
                    info.SumVal = fSumVal;
                    graphData.Add(info);
                }
            }
            // delete previous maket restore data
            if (deleteData)
                dm.ExecCommand("DELETE FROM ms_datamanual");
        }

        public string GetMaketTemplate(int maketId)
        {
            // A DBNull column and a null result both give null, so callers can tell "no template"
            // from an empty one.
            object objTempl = dm.GetObject(false, "SELECT templatemaket FROM ms_template WHERE idmaket = {0}", maketId);
            return objTempl == DBNull.Value ? null : objTempl?.ToString();
        }

        /// <summary>
        /// Gets the maket name with the specified Id.
        /// </summary>
        public string GetMaketName(int maketId)
        {
            // A null or empty name is replaced by the cNotDef resource text.
            string name = dm.GetStringNE("SELECT maketname FROM ms_maket WHERE idmaket = {0}", maketId);
            return string.IsNullOrEmpty(name) ? ARM.Properties.CommonResource.cNotDef : name;
        }

        public bool GetAlarmSettings(string addInfo, ref STransportInfo transport, ref MailTaskRecord task, ref string body)
        {
            try
            {
                // addInfo parts are: 0 the s_ref of t_script_email, 1 the res value, 2 the
                // fider_ref, and an optional 3 a timestamp in MainVar.cDTimeMiSec format. "5|1|17"
                // passes the check but has no timestamp, so tagInfo stays null.
                string[] splitInfo = addInfo.Split('|');
                if (splitInfo.Length < 3)
                {
                    WWErrors.ToConsole((int)LogType.Error, 0, ARM.Properties.CommonResource.logAlarm + addInfo);
                    return false;
                }
                // Only the first matching row is used, and every addInfo value is quoted through
                // QuoteAddInfoValue.
                string query = "SELECT * FROM t_script_email WHERE s_ref = " + QuoteAddInfoValue(splitInfo[0]) + " AND res = " + QuoteAddInfoValue(splitInfo[1]);
                DataRow infoRow = dmExecQryNE(query)?.Rows.Cast<DataRow>().FirstOrDefault();
                if (infoRow == null)
                {
                    WWErrors.ToConsole((int)LogType.Error, 0, "In t_script_email data not found with s_ref = " + splitInfo[0] + " and res = " + splitInfo[1]);
                    return false;
                }
                // Script result info is read only when script variables are on and the fourth part
                // parses exactly in the expected format; otherwise tags are replaced with a null
                // info.
                string tagInfo = MainVar.UseScriptVars && splitInfo.Length > 3 && DateTime.TryParseExact(
                    splitInfo[3]?.ToString(), MainVar.cDTimeMiSec, null, DateTimeStyles.None, out DateTime dt) ? 
                    dm.GetStringNE("select info from t_script_result where s_ref=" + QuoteAddInfoValue(splitInfo[0]) + " and fider_ref=" +
                        QuoteAddInfoValue(splitInfo[2]) + " and dt=" + MainVar.DateToDateTimeFormatMiSec(dt) + " and res=" + QuoteAddInfoValue(splitInfo[1])) : 
                    null;
                task.EmailAddressList = infoRow["emails"].ToString();
                task.EmailSubject = ScriptFunc.ReplaceTags(infoRow["subject"].ToString(), tagInfo);
                string sSource = infoRow["body"]?.ToString();
                string hashedUserName = string.Empty;
                string sRTFotchetAdd = null;
                // GetBodyTagsList returns extra text for the body and a hashed user name, which is
                // placed as the first line of the body when it is not empty.
                sRTFotchetAdd = ScriptFunc.GetBodyTagsList(dm, splitInfo[0], splitInfo.Length > 3 ? splitInfo[3] : null, sSource, out hashedUserName);
                body = hashedUserName + (String.IsNullOrEmpty(hashedUserName)? "": Environment.NewLine) + ScriptFunc.ReplaceTags(sSource, tagInfo, sRTFotchetAdd);

                // Only these seven parameters are read; any that are missing leave the matching
                // transport field unchanged.
                query = "SELECT * FROM t_sysparam WHERE paramname in ('FIRMA_MAIL_SERVER', 'FIRMA_MAIL_PORT', " +
                         "'FIRMA_MAIL_SSL', 'FIRMA_MAIL_LOGIN', 'FIRMA_MAIL_PASSWORD', 'FIRMA_MAIL_AUTH', 'FIRMA_MAIL_FROM')";
                DataTable dtParam = dmExecQryNE(query);
                // A failure in this loop returns false without logging, while task, body and the
                // transport fields already set keep their new values.
                try
                {
                    foreach (DataRow row in dtParam.Rows)
                    {
                        switch (row["paramname"].ToString())
                        {
                            case "FIRMA_MAIL_SERVER":
                                transport.EmailSMTPAddress = row["val"].ToString();
                                break;
                            case "FIRMA_MAIL_PORT":
                                transport.EmailSMTPPort = GetInt(row["val"], 0);
                                break;
                            case "FIRMA_MAIL_SSL":
                                // With IsSecureOptions the stored number is used as is; otherwise
                                // the value is read as a boolean, true giving 2 and false giving
                                // 0.
                                transport.EmailSMTPSecureOptions = IsSecureOptions ? GetInt(row["val"], 0) : GetBool(row["val"]) ? 2 : 0;
                                break;
                            case "FIRMA_MAIL_LOGIN":
                                transport.EmailSMTPLogin = row["val"].ToString();
                                break;
                            case "FIRMA_MAIL_PASSWORD":
                                transport.EmailSMTPPassword = row["val"].ToString();
                                break; 
                            case "FIRMA_MAIL_AUTH":
                                transport.EmailSMTPAuthType = GetInt(row["val"], 0);
                                break;
                            case "FIRMA_MAIL_FROM":
                                transport.EmailSender = row["val"].ToString();
                                break;
                        }
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Any other failure, including the first query, is logged with the full addInfo.
                WWErrors.ToConsole((int)LogType.Error, 0, ARM.Properties.CommonResource.logAlarm + addInfo);
                return false;
            }
        }

        private static string QuoteAddInfoValue(string value)
        {
            // Null becomes an empty literal '' and single quotes are doubled, so a'b becomes
            // 'a''b'.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        public string IsComplicatedMaket(int taskId)
        {
            // Returns the raw text of the COMPLICATED_MAKET task parameter, not a parsed flag.
            return dm.GetStringNE("SELECT val FROM ms_tasksparam WHERE idtask = {0} AND paramname = 'COMPLICATED_MAKET'", taskId);
        }

        /// <summary>
        /// The function checks if the specified table has a specified attribute.
        /// </summary>
        /// <param name="table">Name of the table for checking.</param>
        /// <param name="field">The attribute that should be in the specified table.</param>
        public bool IsTableFieldExists(string table, string field = null)
        {
            // PG counts information_schema.columns rows, matching names as given. MS uses
            // OBJECT_ID for a table or COL_LENGTH for a column, with MainVar.FuncPrefix placed
            // before the table name. Any other type counts user_tab_cols rows, comparing names in
            // upper case. Without a field, only the table is checked. Every branch uses
            // MainVar.localDM.
            return
                MainVar.cDB_TYPE == "PG"
                    ? MainVar.localDM.GetNumberNE(
                        @"SELECT count(*) FROM information_schema.columns WHERE table_name = '{0}'{1}", table?.Replace("'", "''"),
                        string.IsNullOrEmpty(field)
                            ? string.Empty
                            : string.Format(@" AND column_name = '{0}'", field.Replace("'", "''"))) > 0
                    : (MainVar.cDB_TYPE == "MS"
                        ? MainVar.localDM.GetNumberNE(
                            string.IsNullOrEmpty(field)
                                ? "SELECT OBJECT_ID('{0}{1}', 'U')"
                                : "SELECT COL_LENGTH('{0}{1}', '{2}')", MainVar.FuncPrefix, table?.Replace("'", "''"), field?.Replace("'", "''")) > 0
                        : MainVar.localDM.GetNumberNE(
                            @"SELECT count(*) FROM user_tab_cols WHERE upper(table_name) = '{0}'{1}",
                            table.ToUpper().Replace("'", "''"),
                            string.IsNullOrEmpty(field)
                                ? string.Empty
                                : string.Format(@" AND upper(column_name) = '{0}'", field.ToUpper().Replace("'", "''"))) > 0);
        }

        /// <summary>
        /// Возвращает id родительского объекта задачи.
        /// </summary>
        public int GetCompanyId(int taskId)
        {
            int id;
            // Takes the task's feeder subelements (type 'F'), finds their FIDER or CALCDATA tree
            // nodes and asks fgetparentnodeid for each node's parent at the MIN_TREE_LEVEL system
            // parameter; DISTINCT folds feeders that share one parent.
            id = dm.GetNumberNE(@"SELECT DISTINCT p_id
FROM
(
	SELECT fgetparentnodeid(idnode, (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL')) as p_id
	FROM t_conftree
	WHERE objref IN (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = 'F') AND typedenom in ('FIDER', 'CALCDATA')
) p", taskId);
            // A result of -1 is returned as int.MinValue.
            return id != -1 ? id : int.MinValue;
        }
    }
}
