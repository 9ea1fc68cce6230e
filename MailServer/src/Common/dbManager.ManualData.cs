/*
 * Database upkeep and data-exchange helpers for dbManager. They purge old archive records, archive
 * files and logs, fill an archive tree, keep a user's maket access list in step with web_userlink,
 * read and update the ms_remoterequest queue, and stage manual or ready maket data. The staging
 * methods use ms_datamanual as a buffer that holds one set at a time. Each save empties the table
 * before writing, and the matching restore reads it back grouped in the same order and, by
 * default, empties it again. So a save must come before its restore, and a newer save replaces an
 * older one. Queries run through the dm, dmStatus and dmUPPD managers, and schema checks run
 * through MainVar.localDM.
 */
using ARM;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Common
{
  partial class dbManager
  {
    #region Public methods

    /// <summary>
    /// Удаление старых данных по указанной дате
    /// </summary>
    /// <param name="cancel">отложить</param>
    /// <returns>был ли сделан сдвиг записей</returns>
    public bool DeleteOldArchiveDataYearly(bool cancel)
    {
      // When cancel is true, all cleanup is skipped and the method returns false. Otherwise
      // cleanup runs with January 1 of the current year as the cutoff date, and confirmation
      // dialogs are shown.
      return cancel ? false : DeleteOldArchiveData(dm, new DateTime(DateTime.Now.Year, 1, 1), true);
    }

    /// <summary>
    /// Удаление старых данных по указанной дате
    /// </summary>
    /// <param name="dm">dbManager</param>
    /// <param name="dt">Дата позиционирования</param>
    /// <param name="showMessageBox">признак необхождимости вывода сообщения пользователю</param>
    /// <returns>Были ли удалены записи</returns>
    public bool DeleteOldArchiveData(DM dm, DateTime dt, bool showMessageBox)
    {
      // Becomes true if any of the three cleanup stages (database rows, archive files, log files)
      // actually deletes something.
      bool result = false;
      int max;
      // MAKETS_LOG_DEPTH is a number of days. If it is missing or not an integer, max stays 0 and
      // the database stage is skipped, while the file stages still run.
      int.TryParse(dm.GetParamStr("MAKETS_LOG_DEPTH"), out max);
      // Database rows are kept for max days before the cutoff: with dt on January 1 and max 30,
      // records dated before December 2 of the previous year qualify. The existence query runs
      // first, so the dialog only appears when there is something to delete.
      if (max > 0 &&
          dm.GetNumberNE($"SELECT 1{MainVar.OraDual} WHERE EXISTS (SELECT idarc FROM ms_archive WHERE dt < {MainVar.DateToDateFormat(dt.AddDays(-max))})") > 0 &&
           (!showMessageBox || MessageBox.Show(ARM.Program.form, ARM.Properties.CommonResource.txtOldRecArc, ARM.Properties.CommonResource.logDelOldArcRec, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
      )
      {
        WWErrors.ToConsole(LogLevel.Medium, 0, "Selecting ids of old ms_archive records...");
        // The ids are fetched once and reused by every delete below, so all archive tables are
        // trimmed to the same set of records.
        var ids = dm.GetStrObjectList("SELECT idarc FROM ms_archive WHERE dt < {0}", MainVar.DateToDateFormat(dt.AddDays(-max)));
        WWErrors.ToConsole(LogLevel.Medium, 0, "Deleting old ms_archive and ms_archivedata records...");
        try
        {
          // Archive headers and their data rows are removed in one batch keyed by the same id
          // list.
          dm.ExecCommandNE(@"
DELETE FROM ms_archive WHERE idarc in ({0});
DELETE FROM ms_archivedata WHERE idarc_ref in ({0});", ids);
          WWErrors.ToConsole(LogLevel.Medium, 0, "Deleting lost ms_archivedata records...");
          // Also removes data rows whose header no longer exists, including any left behind by
          // earlier runs.
          dm.ExecCommandNE("DELETE FROM ms_archivedata WHERE idarc_ref NOT IN (SELECT idarc FROM ms_archive)");
          // ms_archiverows is only touched when the program-wide dbManager reports that table in
          // use.
          if (ARM.Program.dbManager.IsArchiveRows)
          {
            WWErrors.ToConsole(LogLevel.Medium, 0, "Deleting old ms_archiverows records...");
            dm.ExecCommandNE("DELETE FROM ms_archiverows WHERE idarc in ({0})", ids);
          }
        }
        catch { }
        // Set after the try block, so it is true here even if one of the deletes above threw and
        // the empty catch discarded the error.
        result = true;
      }

      // Archived incoming log files are kept in an Arc subfolder of the configured log directory.
      var incomingLogDir = Path.Combine(Config.Instance.logDir, "Arc");
      // Inbox folders come from every transport whose direction is 'I'. The list is used both for
      // moving stale files and for purging their Arc subfolders.
      var inboxDirs = dm.ExecQryNE("SELECT inbox FROM ms_transport WHERE direction = 'I'").Rows.Cast<System.Data.DataRow>().Select(r => r["inbox"].ToString()).ToList();
      try
      {
        // Only top-level files of existing inbox folders are considered. A file is stale when its
        // creation time is earlier than midnight five days before today; this threshold does not
        // depend on dt.
        var e = inboxDirs.Where(i => Directory.Exists(i)).SelectMany(i => Directory.GetFiles(i)).Where(f => File.GetCreationTime(f) < DateTime.Today.AddDays(-5)).ToList();
        if (e.Count > 0)
        {
          try
          {
            e.ForEach(f =>
            {
              // Each stale file goes into an Arc subfolder next to it, which is created on first
              // use.
              var dir = Path.Combine(Path.GetDirectoryName(f), "Arc");
              if (!Directory.Exists(dir))
              {
                Directory.CreateDirectory(dir);
              }
              // File.Move throws if a file with the same name already exists in Arc. Because the
              // whole ForEach is inside one try, such an error stops the remaining moves and is
              // only logged.
              File.Move(f, Path.Combine(dir, Path.GetFileName(f)));
            });
            WWErrors.ToConsole(LogLevel.Medium, 0, $"Remove old files from transports inbox directories to \\Arc - count<{e.Count}>");
          }
          catch (Exception ex)
          {
            WWErrors.ToConsole(LogLevel.High, 0, $"Error while moving files from Inbox: {ex.Message}");
          }
        }

        // The file stages compare creation time with dt itself, not with dt minus the depth used
        // for database rows.
        var filesForDelete = Directory.Exists(incomingLogDir) ? Directory.GetFiles(incomingLogDir).Where(f => File.GetCreationTime(f) < dt).ToList() : new List<string>();
        // Collected after the moves above, so the Arc folders scanned here already contain the
        // files just moved in.
        var filesInboxForDelete = inboxDirs.Where(i => Directory.Exists(Path.Combine(i, "Arc"))).SelectMany(i => Directory.GetFiles(Path.Combine(i, "Arc"))).Where(f => File.GetCreationTime(f) < dt).ToList();
        if (filesForDelete.Count > 0 || filesInboxForDelete.Count > 0)
        {
          // One confirmation covers both the log Arc files and the inbox Arc files.
          if (!showMessageBox || MessageBox.Show(ARM.Program.form, ARM.Properties.CommonResource.txtOldRecArcFiles, ARM.Properties.CommonResource.logDelOldArcRecFiles, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
          {
            WWErrors.ToConsole(LogLevel.Medium, 0, string.Format("Deleting old archive files from log Arc directory ({0})...", incomingLogDir));
            filesForDelete.ForEach(f => { File.Delete(f); });
            WWErrors.ToConsole(LogLevel.Medium, 0, "Deleting old archive files from transports inbox directories...");
            filesInboxForDelete.ForEach(f => { File.Delete(f); });
            result = true;
          }
        }
      }
      catch (Exception ex)
      {
        WWErrors.ToConsole(LogLevel.High, 0, $"Error while deleting archive files: {ex.Message}");
      }

      if (Directory.Exists(Config.Instance.logDir))
      {
        try
        {
          // Only *.log entries directly in the log directory are considered, using the same dt
          // cutoff.
          List<string> filesForDelete = Directory.GetFileSystemEntries(Config.Instance.logDir, "*.log").Where(f => File.GetCreationTime(f) < dt).ToList();

          if (filesForDelete.Count > 0)
          {
            if (!showMessageBox || MessageBox.Show(ARM.Program.form, ARM.Properties.CommonResource.txtOldLogs, ARM.Properties.CommonResource.logDelOldLogs, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
              WWErrors.ToConsole(LogLevel.Medium, 0, "Deleting old log files...");
              filesForDelete.ForEach(f => { File.Delete(f); });
              result = true;
            }
          }
        }
        catch (Exception ex)
        {
          WWErrors.ToConsole(LogLevel.High, 0, $"Error while deleting log files: {ex.Message}");
        }
      }
      return result;
    }

    /// <summary>
    /// Adds one child under treeNode per row of the query, which must return idarc and taskname
    /// columns. The node key is the idarc, its text is "idarc - taskname", and the same image index
    /// is used for the normal and selected states. The tag "ARC" marks each added node as an
    /// archive entry.
    /// </summary>
    public void ArchiveTreeSet(string query, int imageIndex, ref TreeNode treeNode)
    {
      foreach (System.Data.DataRow row in dmExecQryNE(query).Rows)
      {
        var node = treeNode.Nodes.Add(row["idarc"].ToString(), string.Format("{0} - {1}", row["idarc"], row["taskname"]), imageIndex, imageIndex);
        node.Tag = "ARC";
      }
    }

    public void AddURMaketListElement(int taskId)
    {
      // The link is only recorded for users in role-based mode who lack access to all makets and
      // do not yet have this task in their list.
      if (MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket) && !MainVar.FindInList(MainVar.UserInfo.MaketList, taskId.ToString()))
      {
        // The row uses link type 5, the same value RemoveURMaketListElement filters on when
        // deleting.
        dm.ExecCommand("INSERT INTO web_userlink VALUES ({0}, {1}, {2})", MainVar.UserInfo.userId, 5, taskId);
        // Keeps the in-memory comma list in step with the table. Trim drops the leading comma when
        // the list was empty, so "" with task 12 becomes "12".
        MainVar.UserInfo.MaketList = $"{MainVar.UserInfo.MaketList},{taskId}".Trim(',');
      }
    }

    public void RemoveURMaketListElement(int taskId)
    {
      if (MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket))
      {
        // Removes the link row and then rebuilds the in-memory list without taskId.
        dm.ExecCommand("DELETE FROM web_userlink WHERE iduser = {0} AND tp = 5 AND idlink = {1}", MainVar.UserInfo.userId, taskId);
        // Entries that are not integers become int.MinValue and are dropped by the id > -1 filter,
        // so "3,x,7" with taskId 7 becomes "3".
        MainVar.UserInfo.MaketList = string.Join(",", MainVar.UserInfo.MaketList.SplitRemoveEmpty(",").Select(i => int.TryParse(i, out int id) ? id : int.MinValue).Where(id => id > -1 && id != taskId));
      }
    }

    /// <summary>
    /// Получение тела макета
    /// </summary>
    /// <param name="id">Идентификатор сесии/маршрута</param>
    /// <returns>Текст макета</returns>
    public string GetMaketBody(int id)
    {
      // Reads the maket text stored with the archive record whose idarc equals id.
      return dm.GetStringNE("SELECT maketbody FROM ms_archive WHERE idarc = {0}", id);
    }

    #region RemoteTasks

    static ConfigRemoteCmd Cast2ConfigRemoteCmd(int command)
    {
      // Codes 0 to 9 are cast straight to the enum; any other code becomes None.
      if (command < 0 || command > 9)
        return ConfigRemoteCmd.None;

      return (ConfigRemoteCmd)command;
    }

    public List<SRemoteRequest> CheckRemoteRequest(bool useSectors, bool manualInFirstSector, int scriptsSector)
    {
      // Pending requests have isdone of zero or less. Ordering by isdone and then idrequest gives
      // a fixed processing order.
      var query = "SELECT * FROM ms_remoterequest WHERE isdone <= 0{0} ORDER BY isdone, idrequest";
      var filter = string.Empty;
      var mailerSector = Config.Instance.MailerSector;
      if (useSectors)
      {
        if (manualInFirstSector)
        {
          // In this mode, sector 1 takes every command except code 9, and takes code 9 only when
          // scriptsSector is 1. Any other sector takes only code 9, and only when it is the
          // scripts sector. For example, mailerSector 2 with scriptsSector 2 produces " AND
          // command = 9 AND 2 = 2".
          filter = string.Format(query, string.Format(mailerSector == 1 ? " AND (command <> {0} OR {1} = {2})" : " AND command = {0} AND {1} = {2}", 9, mailerSector, scriptsSector));
        }
        else
        {
          // Here the sector is found per request from the part of addinfo before the first '|',
          // cast to integer. For the listed task-related commands that value is a task id, and the
          // task's transport sector is used. Code 9 uses scriptsSector, and any other command
          // treats the value as a transport id. A request is returned when the resulting sector
          // equals this mailer's sector.
          filter = string.Format(@"
SELECT r.*
FROM ms_remoterequest r
LEFT JOIN (SELECT idtransport, idsector FROM ms_transport) tr ON tr.idtransport = cast({0} as integer)
LEFT JOIN (SELECT idtask, idtransport FROM ms_tasks) t ON t.idtask = cast({0} as integer)
LEFT JOIN (SELECT idtransport, idsector FROM ms_transport) tt ON tt.idtransport = t.idtransport
WHERE r.isdone <= 0 AND CASE WHEN r.command in ({1}) THEN tt.idsector WHEN r.command = {2} THEN {3} ELSE tr.idsector END = {4}
ORDER BY r.isdone, r.idrequest", MainVar.cDB_TYPE == "MS" ? "left(r.addinfo, charindex('|', r.addinfo) - 1)" : (MainVar.cDB_TYPE == "PG" ? "split_part(r.addinfo, '|', 1)" : "SUBSTR(r.addinfo, 1, INSTR(r.addinfo, '|', 1) -1)"),
string.Join(", ", new ConfigRemoteCmd[] { ConfigRemoteCmd.TaskReqByIDTask, ConfigRemoteCmd.UPPDManualDataAsking, ConfigRemoteCmd.UPPDManualDataSending, ConfigRemoteCmd.ReadyMaketDataAsking, ConfigRemoteCmd.ReadyMaketDataSending }.Cast<int>().Select(c => c.ToString())), 9, scriptsSector, mailerSector);
        }
      }
      else
      {
        // Without sectors, every pending request is returned.
        filter = string.Format(query, string.Empty);
      }
      // A null table from the query yields an empty list.
      var dt = dm.ExecQryNE(filter);
      if (dt != null)
        return dt.Rows.Cast<System.Data.DataRow>().Select(r => new SRemoteRequest(Convert.ToInt32(r["idrequest"]), Convert.ToDateTime(r["dtrequest"]), Cast2ConfigRemoteCmd(Convert.ToInt32(r["command"])), r["addinfo"].ToString(), Convert.ToDateTime(r["dtdata"]))).ToList();
      return new List<SRemoteRequest>();
    }

    /// <summary>
    /// Устанавливает признак выполнения запроса
    /// </summary>
    /// <param name="requestId">Идентифиактор запроса</param>
    /// <param name="isDone">Признак выполнения</param>
    /// <param name="sessionId">Идентификатор сессии</param>
    public void SetDoneFlag(int requestId, int isDone, string sessionId = null)
    {
      // Runs on the dmStatus manager. A non-empty sessionId also overwrites addinfo, with single
      // quotes doubled so the text stays a valid SQL literal.
      dmStatus.ExecCommand("UPDATE ms_remoterequest SET isdone = {0}{1} WHERE idrequest = {2}", isDone, string.IsNullOrEmpty(sessionId) ? string.Empty : string.Format(", addinfo = '{0}'", sessionId.Replace("'", "''")), requestId);
    }

    /// <summary>
    /// Удаляет запрос из базы данных
    /// </summary>
    /// <param name="requestId">Идентифиактор запроса</param>
    public void DelRemoteRequest(int requestId)
    {
      dmStatus.ExecCommand("DELETE FROM ms_remoterequest WHERE idrequest= {0}", requestId);
    }

    /// <summary>
    /// Отложить обработку запроса на указанное количество минут
    /// </summary>
    /// <param name="requestId">Идентифиактор запроса</param>
    /// <param name="minutes">Сдвигаемое колличество минут</param>
    public void PostponeRemoteRequest(int requestId, int minutes)
    {
      // The new dtdata is the database server's current time plus the given minutes, so the local
      // clock plays no part; with minutes 15 it is set 15 minutes past the server time at the
      // call.
      dmStatus.ExecCommand("UPDATE ms_remoterequest SET dtdata = {0} WHERE idrequest = {1}", MainVar.DateToDateTimeFormat(dmStatus.GetDBDateTime().AddMinutes(minutes)), requestId);
    }

    /// <summary>
    /// Удаляет старые запросы (на следующий день)
    /// </summary>
    /// <returns>info about deleted row</returns>
    public string DelOldRemoteRequest()
    {
      // Rows are read before the delete so the method can report what it removes. The cutoff is
      // local midnight today, so every request made before today is deleted.
      var dt = dmExecQryNE("SELECT idrequest, dtrequest, command, addinfo, dtdata FROM ms_remoterequest WHERE dtrequest < {0}", MainVar.DateToDateTimeFormat(DateTime.Now.Date));
      dmStatus.ExecCommand("DELETE FROM ms_remoterequest WHERE dtrequest < {0}", MainVar.DateToDateTimeFormat(DateTime.Now.Date));
      // Returns one tab-indented line per row read, or null when the query returned no table.
      return dt == null ? null : string.Join(Environment.NewLine, dt.Rows.Cast<System.Data.DataRow>().Select(r => string.Format("\t Id: {0}; Request date: {1}; Command: {2}; Add info: {3}; Data date: {4}", r.ItemArray[0], r.ItemArray[1], r.ItemArray[2], r.ItemArray[3], r.ItemArray[4])));
    }

    public string GetArchiveMaketBody(int sessionID)
    {
      // Same query as GetMaketBody, keyed by the session id.
      return dm.GetStringNE("SELECT maketbody FROM ms_archive WHERE idarc = {0}", sessionID);
    }

    /// <summary>
    /// Сохранить массив данных UPPD
    /// </summary>
    /// <param name="graphData"></param>
    public void SaveUPPDManualData(ArrayList graphData)
    {
      // The staging table holds one set at a time, so it is emptied before writing.
      dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
      var sqlCMD = "INSERT INTO ms_datamanual (idfiders, codeinmaket, dr, ind, value, rcode, datapercentage) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}); ";
      var sb = new StringBuilder();
      // Each entry writes exactly 25 rows, indices 0 to 24, all sharing the entry's data
      // percentage. A negative Dr is stored as -1, and values use '.' as the decimal separator in
      // the SQL text.
      foreach (FiderGrUPPDInfo grphData in graphData)
        for (int i = 0; i < 25; i++)
          sb.AppendFormat(sqlCMD, grphData.FidersId, grphData.Channel, grphData.Dr < 0 ? -1 : grphData.Dr, i, grphData.Val[i].ToString().ReplaceDecSeparator('.'), grphData.RCode[i], grphData.DataIntegrity.DataPercentage);
      // All inserts go in one batch, which is skipped when there is nothing to write.
      if (sb.Length > 0) dm.ExecCommand(sb.ToString());
    }

    /// <summary>
    /// Восстановить массив данных UPPD
    /// </summary>
    /// <param name="data"></param>
    /// <param name="graphData"></param>
    public void RestoreUPPDManualData(ref FiderDataEnergy_UPPD data, ref ArrayList graphData)
    {
      // This overload always deletes the staged rows after reading them.
      RestoreUPPDManualData(ref data, ref graphData, true);
    }

    /// <summary>
    /// Восстановить массив данных UPPD
    /// </summary>
    /// <param name="data"></param>
    /// <param name="graphData"></param>
    /// <param name="deleteData">удалить ли данные</param>
    public void RestoreUPPDManualData(ref FiderDataEnergy_UPPD data, ref ArrayList graphData, bool deleteData)
    {
      // A null list is replaced so the caller always gets a list back through the ref parameter.
      if (graphData == null)
        graphData = new ArrayList();

      // Rows are sorted by feeder id and index. A new group starts whenever codeinmaket differs
      // from the previous row.
      var dt = dmExecQryNE("SELECT * FROM ms_datamanual ORDER BY idfiders, ind");
      // When nothing is staged, data and graphData are left unchanged and nothing is deleted.
      if (dt.Rows.Count > 0)
      {
        graphData.Clear();
        data.Clear();

        // Channel 0 marks the empty starting group, which is never added to graphData.
        FiderGrUPPDInfo curGrData = new FiderGrUPPDInfo(25, true) { Channel = 0 };
        double dataPercentage = 0;
        foreach (System.Data.DataRow row in dt.Rows)
        {
          int channel = Convert.ToInt32(row["codeinmaket"]);

          if (channel != curGrData.Channel)
          {
            if (curGrData.Channel != 0)
            {
              // A closing group gets its totals and the data percentage of its last row, because
              // dataPercentage has not yet been overwritten by the current row.
              curGrData.SummCalculation();
              curGrData.DataIntegrity.DataPercentage = dataPercentage;
              curGrData.DataIntegrity.ReturnCodeParse();
              graphData.Add(curGrData);
            }

            curGrData = new FiderGrUPPDInfo(25, true) { Channel = channel, FidersId = Convert.ToInt32(row["idfiders"]) };
          }

          int ind = Convert.ToInt32(row["ind"]);

          // The stored index must fit the 25-slot arrays created for each group.
          curGrData.Val[ind] = Convert.ToDouble(row["value"]);
          curGrData.RCode[ind] = Convert.ToByte(row["rcode"]);
          dataPercentage = Convert.ToDouble(row["datapercentage"]);
        }

        if (curGrData.Channel != 0) //если после цикла остался необработанный массив данных, то добавим и его
        {
          curGrData.SummCalculation();
          curGrData.DataIntegrity.DataPercentage = dataPercentage;
          curGrData.DataIntegrity.ReturnCodeParse();
          graphData.Add(curGrData);
        }

        // Задание параметров графика.
        data = new FiderDataEnergy_UPPD(new byte[] { 1 });

        // data is rebuilt as a one-point summary per channel, holding the group's summed value and
        // return code.
        foreach (FiderGrUPPDInfo gd in graphData)
        {
          FiderDataEnergy_UPPDRecord r = new FiderDataEnergy_UPPDRecord(1) { Channel = gd.Channel };
          r.Val[0] = gd.SumVal;
          r.RCode[0] = gd.SumRCode;
          data.AddData(r);
        }

        if (deleteData)
          dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
      }
    }

    /// <summary>
    /// Сохранить массив данных
    /// </summary>
    /// <param name="graphData"></param>
    /// <param name="size"></param>
    /// <param name="lastElement"></param>
    public void SaveManualData(List<FiderGrInfo> graphData, int size, int lastElement)
    {
      // Empties the staging table before writing the new set.
      dm.ExecCommandNE("DELETE FROM ms_datamanual");
      var sqlCMD = "INSERT INTO ms_datamanual (idfiders, dr, ind, value, rcode, codeinmaket, datapercentage) VALUES ({0}, {1}, {2}, {3}, {4}, '{5}', {6}); ";
      var sb = new StringBuilder();
      foreach (FiderGrInfo grphData in graphData)
        for (int i = 0; i < size; i++)
        {
          // Indices up to lastElement are always stored, later ones only when they hold data. With
          // size 48 and lastElement 23, slots 0 to 23 are written, and slots 24 to 47 only where
          // DataPresent is set.
          if (i <= lastElement || (i > lastElement && grphData.Val[i].DataPresent))
          {
            // Each statement is also logged at low level before it is queued.
            WWErrors.ToConsole(LogLevel.Low, 0, string.Format(sqlCMD, grphData.FiderId, (grphData.Dr > 0 ? grphData.Dr : -1), i, grphData.Val[i].Val.ToString().ReplaceDecSeparator('.'), grphData.Val[i].RCode, grphData.CodeInMaket?.Replace("'", "''"), grphData.Val[i].DataPresent ? 100 : 0));
            // A Dr of zero or less is stored as -1. datapercentage is 100 or 0 per slot depending
            // on DataPresent, and RestoreManualData turns it back into that flag.
            sb.AppendFormat(sqlCMD, grphData.FiderId, (grphData.Dr > 0 ? grphData.Dr : -1), i, grphData.Val[i].Val.ToString().ReplaceDecSeparator('.'), grphData.Val[i].RCode, grphData.CodeInMaket?.Replace("'", "''"), grphData.Val[i].DataPresent ? 100 : 0);
          }
        }

      dm.ExecCommand(sb.ToString());
    }

    public void SaveReadyMaket(string fullMaket)
    {
      // Stores the finished maket as a single placeholder row with zero keys, replacing anything
      // staged before. Quotes are doubled for the SQL literal.
      dm.ExecCommand("DELETE FROM ms_datamanual; INSERT INTO ms_datamanual (idfiders, dr, ind,codeinmaket, fullmaket) VALUES (0, 0, 0, '', '{0}')", fullMaket.Replace("'", "''"));
    }

    public string RestoreReadyMaket()
    {
      // Reading consumes the staged maket, since the table is emptied right after the read.
      var fullMaket = dmUPPD.GetString("SELECT fullmaket FROM ms_datamanual");
      dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
      return fullMaket;
    }

    /// <summary>
    /// Восстановить массив данных
    /// </summary>
    /// <param name="originalGraphData"></param>
    /// <param name="graphData"></param>
    public void RestoreManualData(FiderGrInfo[] originalGraphData, ref List<FiderGrInfo> graphData)
    {
      // This overload deletes the staged rows after restoring them.
      RestoreManualData(originalGraphData, ref graphData, true);
    }

    /// <summary>
    /// Восстановить массив данных
    /// </summary>
    /// <param name="originalGraphData"></param>
    /// <param name="graphData"></param>
    public void RestoreManualData(FiderGrInfo[] originalGraphData, ref List<FiderGrInfo> graphData, bool deleteData)
    {
      // Ordering by feeder, Dr and index matches the grouping below, where a new entry begins when
      // either the feeder id or Dr changes.
      var dt = dm.ExecQryNE("SELECT * FROM ms_datamanual ORDER BY idfiders, dr, ind");
      if (dt.Rows.Count > 0)
      {
        // graphData must not be null, since it is cleared before use.
        graphData.Clear();
        // FiderId 0 marks the empty starting entry, which is never added.
        FiderGrInfo curGrData = new FiderGrInfo(0, 50) { CodeInMaket = string.Empty };
        double dataPercentage = 0;
        double sumVal = 0;
        int dataPresentSummColumns = 0, dataAbsenceSummColumns = 0;
        foreach (System.Data.DataRow row in dt.Rows)
        {
          int Idfid = Convert.ToInt32(row["idfiders"]);
          int Dr = Convert.ToInt32(row["dr"]);

          if (Idfid != curGrData.FiderId || Dr != curGrData.Dr)
          {
            if (curGrData.FiderId != 0)
            {
              // The data percentage is the share of rows with data in the group: 18 present out of
              // 24 rows gives 75.
              curGrData.DataIntegrity.DataPercentage = dataPresentSummColumns * 100.0 / dataAbsenceSummColumns;
              curGrData.DataIntegrity.ReturnCodeParse();
              // SaveManualData stored a Dr of zero or less as -1, so -1 is turned back into 0
              // here.
              if (curGrData.Dr == -1)
                curGrData.Dr = 0;
              curGrData.SumVal = sumVal;
              graphData.Add(curGrData);
              sumVal = 0;
              dataAbsenceSummColumns = dataPresentSummColumns = 0;
            }

            // The new entry's arrays hold 50 slots, so stored indices must stay below 50.
            curGrData = new FiderGrInfo(0, 50) { FiderId = Idfid, Dr = Dr, CodeInMaket = row["codeinmaket"].ToString() };
            //попробуем скопировать данные разового снятия, если оно есть
            foreach (FiderGrInfo cgrd in originalGraphData)
              if (cgrd.FiderId == curGrData.FiderId && cgrd.Dr == (curGrData.Dr == -1 ? 0 : curGrData.Dr))
              {
                // Calculation and feeder type are copied from the first original entry with the
                // same feeder and Dr, where a stored -1 is compared as 0.
                curGrData.FiderTypeCalc = cgrd.FiderTypeCalc;
                curGrData.FiderType = cgrd.FiderType;
                break;
              }
          }

          int ind = Convert.ToInt32(row["ind"]);

          curGrData.Val[ind].Val = Convert.ToDouble(row["value"]);
          // RealVal starts equal to the restored value, and the value is also added to the group
          // sum.
          curGrData.Val[ind].RealVal = curGrData.Val[ind].Val;
          sumVal += curGrData.Val[ind].Val;
          curGrData.Val[ind].RCode = Convert.ToInt32(row["rcode"]);
          dataPercentage = Convert.ToDouble(row["datapercentage"]);
          // A slot counts as present when its stored percentage is above 0.
          curGrData.Val[ind].DataPresent = dataPercentage > 0;
          dataPresentSummColumns += curGrData.Val[ind].DataPresent ? 1 : 0;
          dataAbsenceSummColumns++;
        }

        if (curGrData.FiderId != 0) //если после цикла остался необработанный массив данных, то добавим и его
        {
          curGrData.DataIntegrity.DataPercentage = dataPresentSummColumns * 100.0 / dataAbsenceSummColumns;
          curGrData.DataIntegrity.ReturnCodeParse();
          if (curGrData.Dr == -1)
            curGrData.Dr = 0;
          curGrData.SumVal = sumVal;
          graphData.Add(curGrData);
        }
      }

      // Unlike the UPPD restore, deletion here happens even when no rows were found.
      if (deleteData)
        dm.ExecCommand("DELETE FROM ms_datamanual");
    }

    /// <summary>
    /// Получение шаблона макета
    /// </summary>
    /// <param name="maketId">id макета</param>
    /// <returns>Текст шаблона</returns>
    public string GetMaketTemplate(int maketId)
    {
      var obj = dm.GetObject(false, "SELECT templatemaket FROM ms_template WHERE idmaket = {0}", maketId);
      // A missing row (null) and a NULL column (DBNull) both give null; otherwise the value is
      // returned as text.
      return obj != DBNull.Value ? obj == null ? null : obj.ToString() : null;
    }

    /// <summary>
    /// Получение названия макета
    /// </summary>
    /// <param name="maketId">Id макета</param>
    /// <returns></returns>
    public string GetMaketName(int maketId)
    {
      var maketName = dm.GetStringNE("SELECT maketname FROM ms_maket WHERE idmaket = {0}", maketId);
      // An empty or missing name is replaced by the placeholder text from the resources.
      return !string.IsNullOrEmpty(maketName) ? maketName : ARM.Properties.CommonResource.cNotDef;
    }

    public bool GetAlarmSettings(string addInfo, ref STransportInfo transport, ref MailTaskRecord task, ref string body)
    {
      var addinfoArr = addInfo.Split('|');
      // addInfo must start with three numeric fields: s_ref and res for the e-mail template, then
      // the id passed to fgetfiderpath and fgetidschet. These fields are placed directly into SQL
      // text, so each must parse as a long.
      if (addinfoArr.Length < 3 || addinfoArr.Take(3).Any(v => { long n; return !long.TryParse(v, out n); }))
      {
        WWErrors.ToConsole(LogLevel.High, 0, ARM.Properties.CommonResource.logAlarm + addInfo);
        return false;
      }
      var sql = string.Format("SELECT * FROM t_script_email WHERE s_ref = {0} AND res = {1}", addinfoArr[0], addinfoArr[1]);
      // The first matching template row supplies the recipients, subject and body text.
      var row = dmExecQryNE(sql)?.Rows.Cast<System.Data.DataRow>().FirstOrDefault();
      if (row == null)
      {
        WWErrors.ToConsole(LogLevel.High, 0, string.Format("In t_script_email data not found with s_ref = {0} and res = {1}", addinfoArr[0], addinfoArr[1]));
        return false;
      }
      task.EmailAddressList = row["emails"].ToString();
      task.EmailSubject = row["subject"].ToString();
      // Builds one line from the object path, the meter type name and its serial. MainVar supplies
      // the function prefix, dual table and concatenation operator used in the SQL text.
      sql = $"SELECT {MainVar.FuncPrefix}fgetfiderpath({addinfoArr[2]}, 1){MainVar.OraDual} {MainVar.DbPlus} '  {ARM.Properties.CommonResource.cMeter} ' {MainVar.DbPlus} t.nametype {MainVar.DbPlus} ' s/n ' {MainVar.DbPlus} cast(s.serial as varchar) as txt\r\nFROM t_schet s, sp_usertypeschet t\r\nWHERE s.idschet = {MainVar.FuncPrefix}fgetidschet({addinfoArr[2]}, null) AND s.idsubtypeschet = t.idsubtype";
      // The body is that line, an optional date from a fourth addInfo field, a line break and the
      // template body. For example, "10|2|345|text" adds " date:text".
      body = string.Concat(dm.GetStringNE(sql), addinfoArr.Length > 3 ? $" date:{addinfoArr[3]}" : "", Environment.NewLine, row["body"]);
      // SMTP settings are read from system parameters; parameter names not listed in the switch
      // are ignored.
      sql = "SELECT * FROM t_sysparam WHERE paramname in ('FIRMA_MAIL_SERVER', 'FIRMA_MAIL_PORT', 'FIRMA_MAIL_SSL', 'FIRMA_MAIL_LOGIN', 'FIRMA_MAIL_PASSWORD', 'FIRMA_MAIL_AUTH', 'FIRMA_MAIL_FROM')";
      var dt = dmExecQryNE(sql);
      try
      {
        foreach (System.Data.DataRow dtrow in dt.Rows)
        {
          switch (dtrow["paramname"].ToString())
          {
            case "FIRMA_MAIL_SERVER": transport.EmailSMTPAddress = dtrow["val"].ToString(); break;
            case "FIRMA_MAIL_PORT": transport.EmailSMTPPort = GetInt(dtrow["val"], 0); break;
            // With IsSecureOptions, the stored value is taken as an integer option. Otherwise it
            // is read as a boolean and mapped to 2 for true and 0 for false.
            case "FIRMA_MAIL_SSL": transport.EmailSMTPSecureOptions = IsSecureOptions ? GetInt(dtrow["val"], 0) : (GetBool(dtrow["val"]) ? 2 : 0); break;
            case "FIRMA_MAIL_LOGIN": transport.EmailSMTPLogin = dtrow["val"].ToString(); break;
            case "FIRMA_MAIL_PASSWORD": transport.EmailSMTPPassword = dtrow["val"].ToString(); break;
            case "FIRMA_MAIL_AUTH": transport.EmailSMTPAuthType = GetInt(dtrow["val"], 0); break;
            case "FIRMA_MAIL_FROM": transport.EmailSender = dtrow["val"].ToString(); break;
          }
        }
      }
      catch
      {
        // An error while copying returns false. By then task, body and part of transport may
        // already have been filled.
        return false;
      }
      return true;
    }

    public string IsComplicatedMaket(int taskId)
    {
      // Returns the raw COMPLICATED_MAKET parameter text for the task, not a boolean.
      return dm.GetStringNE("SELECT val FROM ms_tasksparam WHERE idtask = {0} AND paramname = 'COMPLICATED_MAKET'", taskId);
    }

    /// <summary>
    /// Проверяет наличие таблицы или поля в локальной базе
    /// </summary>
    /// <param name="table">Таблица</param>
    /// <param name="field">Имя поля (необязательное)</param>
    /// <returns>Наличие</returns>
    public bool IsTableFieldExists(string table, string field = null)
    {
      // Always queries the local database through MainVar.localDM. On PG,
      // information_schema.columns matches names exactly as given, and a table check succeeds when
      // the table has any column.
      if (MainVar.cDB_TYPE == "PG")
        return MainVar.localDM.GetNumberNE($"SELECT count(*) FROM information_schema.columns WHERE table_name = '{table}'{(string.IsNullOrEmpty(field) ? string.Empty : $" AND column_name = '{field}'")}") > 0;
      // On MS, OBJECT_ID of a user table or COL_LENGTH of a column is positive only when it
      // exists. The table name is prefixed with FuncPrefix.
      if(MainVar.cDB_TYPE == "MS")
        return MainVar.localDM.GetNumberNE(string.IsNullOrEmpty(field) ? $"SELECT OBJECT_ID('{MainVar.FuncPrefix}{table}', 'U')" : $"SELECT COL_LENGTH('{MainVar.FuncPrefix}{table}', '{field}')") > 0;
      // Any other database type searches user_tab_cols with upper-cased names, so the check there
      // ignores case.
      return MainVar.localDM.GetNumberNE($"SELECT count(*) FROM user_tab_cols WHERE upper(table_name) = '{table.ToUpper()}'{(string.IsNullOrEmpty(field) ? string.Empty : $" AND upper(column_name) = '{field.ToUpper()}'")}" ) > 0;
    }

    /// <summary>
    /// Получение идентификатора компании (по дереву)
    /// </summary>
    /// <param name="taskId"></param>
    public int GetCompanyId(int taskId)
    {
      // Takes the task's feeder subelements (type 'F') and finds their FIDER or CALCDATA tree
      // nodes. For each node it gets the ancestor at the MIN_TREE_LEVEL parameter, and DISTINCT
      // collapses these to one id when all nodes share that ancestor.
      var companyId = dm.GetNumberNE(@"SELECT DISTINCT p_id
FROM
(
	SELECT fgetparentnodeid(idnode, (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL')) as p_id
	FROM t_conftree
	WHERE objref IN (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = 'F') AND typedenom in ('FIDER', 'CALCDATA')
) p", taskId);
      // A result of -1 is reported as int.MinValue.
      return companyId != -1 ? companyId : int.MinValue;
    } 
    #endregion
    
    #endregion
  }
}
