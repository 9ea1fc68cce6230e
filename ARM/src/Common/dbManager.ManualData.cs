/*
 * Runs the SQL and file work behind archive cleanup, user-to-maket links, remote request queues,
 * manual meter data, maket lookups and alarm e-mail settings, all inside one partial class. The
 * table ms_datamanual is shared as a single scratch area: every Save method first deletes its
 * whole content and then writes its own rows, and the Restore methods read it back and, by
 * default, delete it again. So a save must be read back by the Restore of the same kind before
 * another save replaces it. The user-link methods keep the comma list MainVar.UserInfo.MaketList
 * matched to the rows they add to or remove from web_userlink. Remote requests are read in isdone
 * and idrequest order, then marked done, postponed or deleted by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ARM;

namespace Common
{
	partial class dbManager
	{
		#region Old Archive

		/// <summary>
		/// Cleans up in three phases, each guarded by its own OK/Cancel prompt when showMessageBox
		/// is set: archive rows older than MAKETS_LOG_DEPTH days before dt, archive files older
		/// than dt, and *.log files older than dt. The result is true if any phase went ahead. Each
		/// file phase catches its own exceptions, so a failure in one does not stop the next.
		/// </summary>
		public bool DeleteOldArchiveData(DM dm, DateTime dt, bool showMessageBox)
		{
			bool result = false;
			int depth;
			// If the parameter is missing or not a number, TryParse leaves depth at 0 and the
			// database phase is skipped. Example: dt is today and depth is 30, so rows dated
			// before today minus 30 days are removed.
			Int32.TryParse(dm.GetParamStr("MAKETS_LOG_DEPTH"), out depth);

			if (depth > 0)
			{
				if (dm.GetNumberNE(@"SELECT 1{0} WHERE EXISTS (SELECT idarc FROM ms_archive WHERE dt < {1})",
					MainVar.OraDual, MainVar.DateToDateFormat(dt.AddDays(-depth))) > 0)
				{
					if (!showMessageBox || (showMessageBox
						&& MessageBox.Show(Program.form, ARM.Properties.CommonResource.txtOldRecArc,
						ARM.Properties.CommonResource.logDelOldArcRec,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK))
					{
						WWErrors.ToConsole(2, 0, "Selecting ids of old ms_archive records...");
						// The ids are read once and reused in both deletes, so ms_archive and
						// ms_archivedata lose the same sessions.
						string sessListId = dm.GetStrObjectList("SELECT idarc FROM ms_archive WHERE dt < {0}", MainVar.DateToDateFormat(dt.AddDays(-depth)));
						WWErrors.ToConsole(2, 0, "Deleting old ms_archive and ms_archivedata records...");
						try
						{
							dm.ExecCommandNE(@"
DELETE FROM ms_archive WHERE idarc in ({0});
DELETE FROM ms_archivedata WHERE idarc_ref in ({0});", sessListId);
							WWErrors.ToConsole(2, 0, "Deleting lost ms_archivedata records...");
							// Also removes ms_archivedata rows whose idarc_ref no longer matches
							// any ms_archive row, including rows orphaned before this call.
							dm.ExecCommandNE("DELETE FROM ms_archivedata WHERE idarc_ref NOT IN (SELECT idarc FROM ms_archive)");
							// In old Arc versions [0056] ms_archiverows not contained
							if (Program.dbManager.IsArchiveRows)
							{
								WWErrors.ToConsole(2, 0, "Deleting old ms_archiverows records...");
								dm.ExecCommandNE("DELETE FROM ms_archiverows WHERE idarc in ({0})", sessListId);
							}
						}
						catch { }
						result = true;
					}
				}
			}

			string logDir = Path.Combine(Config.Instance.logDir, "Arc");
			// The inbox paths of every transport with direction 'I'. They drive both the move of
			// stale inbox files and the later delete of old files in each inbox's Arc subfolder.
			var transportsInbox = dm.ExecQryNE("SELECT inbox FROM ms_transport WHERE direction = 'I'").Rows.Cast<System.Data.DataRow>().Select(r => r["inbox"].ToString()).ToList();
			try
			{
				// Files created more than five days before today are picked up, whatever the dt
				// argument is. Moving them needs no confirmation.
				var fromTransports = transportsInbox
					.Where(i => Directory.Exists(i))
					.SelectMany(i => Directory.GetFiles(i))
					.Where(f => File.GetCreationTime(f) < DateTime.Today.AddDays(-5)).ToList();

				if (fromTransports.Count > 0)
				{
					// Moving to "Arc" directories
					try
					{
						foreach (var f in fromTransports)
						{
							string arcDirectory = f;
							// The Arc folder is a subfolder of the file's own inbox, so each
							// transport keeps its own archive.
							arcDirectory = Path.Combine(Path.GetDirectoryName(f), "Arc");
							if (!Directory.Exists(arcDirectory))
							{
								Directory.CreateDirectory(arcDirectory);
							}
							File.Move(f, Path.Combine(arcDirectory, Path.GetFileName(f)));
						}
						WWErrors.ToConsole(2, 0, "Remove old files from transports inbox directories to \\Arc - count<" + fromTransports.Count + ">");
					}
					catch (Exception ex)
					{
						WWErrors.ToConsole(1, 0, "Error while moving files from Inbox: " + ex.Message);
					}
				}

				// The listings are taken after the move above, so a file just moved into an
				// inbox\Arc folder is listed too when its creation time is before dt.
				List<string> arcFles = Directory.Exists(logDir) ? Directory.GetFiles(logDir).Where(f => File.GetCreationTime(f) < dt).ToList() : new List<string>();
				var fromTransportsArc = transportsInbox.Where(i => Directory.Exists(Path.Combine(i, "Arc")))
					.SelectMany(i => Directory.GetFiles(Path.Combine(i, "Arc")))
					.Where(f => File.GetCreationTime(f) < dt).ToList();
				if (arcFles.Count > 0
					|| fromTransportsArc.Count > 0)
				{
					if (!showMessageBox || (showMessageBox
						&& MessageBox.Show(Program.form, ARM.Properties.CommonResource.txtOldRecArcFiles,
						ARM.Properties.CommonResource.logDelOldArcRecFiles,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK))
					{
						// Remove old Arc files
						WWErrors.ToConsole(2, 0, @"Deleting old archive files from log Arc directory ({0})...", logDir);
						// Deleting stops at the first file that throws, and the outer catch logs
						// it. Inbox\Arc files are then not reached, and result stays false unless
						// the database phase set it.
						arcFles.ForEach(f => File.Delete(f));

						// Remove old files from inbox\Arc
						WWErrors.ToConsole(2, 0, "Deleting old archive files from transports inbox directories...");
						fromTransportsArc.ForEach(f => File.Delete(f));

						result = true;
					}
				}
			}
			catch (Exception ex)
			{
                WWErrors.ToConsole(1, 0, "Error while deleting archive files: " + ex.Message);
			}

			// Remove old log fils
			if (Directory.Exists(Config.Instance.logDir))
			{
				try
				{
					// Only files matching *.log directly in the log directory are listed. Files in
					// the Arc subfolder are handled by the phase above.
					var fileForRemove = Directory.GetFileSystemEntries(Config.Instance.logDir, "*.log")
						.Where(f => File.GetCreationTime(f) < dt).ToList();
					if (fileForRemove.Count > 0)
					{
						if (!showMessageBox || (showMessageBox
							&& MessageBox.Show(Program.form, ARM.Properties.CommonResource.txtOldLogs,
							ARM.Properties.CommonResource.logDelOldLogs,
							MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK))
						{
							WWErrors.ToConsole(2, 0, "Deleting old log files...");
							fileForRemove.ForEach(f => File.Delete(f));
							result = true;
						}
					}
				}
				catch (Exception ex)
				{
					WWErrors.ToConsole(1, 0, "Error while deleting log files: " + ex.Message);
				}
			}

			return result;
		}

		/// <summary>
		/// For each row of the query, adds a child keyed by idarc with the text "idarc - taskname"
		/// and the tag "ARC". The query must therefore return the columns idarc and taskname.
		/// </summary>
		public void ArchiveTreeSet(string query, int imageIndex, ref TreeNode treeNode)
		{
			foreach (DataRow r in dmExecQryNE(query).Rows)
				treeNode.Nodes.Add(r["idarc"].ToString(),
					r["idarc"] + " - " + r["taskname"], imageIndex, imageIndex).Tag = "ARC";
		}
		#endregion

		#region UserLink Maket
		/// <summary>
		/// Links the current user to a maket only when role-based access is on and the user is not
		/// already allowed every maket. A task id already in MaketList is not inserted a second
		/// time.
		/// </summary>
		public void AddURMaketListElement(int taskId)
		{
			if (MainVar.UserInfo.useEcRole)
			{
				if (!MainVar.UserInfo.IsAll(UserAccessListType.Maket))
				{
					if (!MainVar.FindInList(MainVar.UserInfo.MaketList, taskId.ToString()))
					{
						dm.ExecCommand("INSERT INTO web_userlink VALUES ({0}, {1}, {2})", MainVar.UserInfo.userId, 5, taskId);
						// The leading comma added for an empty list is trimmed away. Example: an
						// empty MaketList plus task 7 gives ",7", which becomes "7".
						MainVar.UserInfo.MaketList = (MainVar.UserInfo.MaketList + "," + taskId).Trim(new[] { ',' });
					}
				}
			}
		}

		/// <summary>
		/// Runs the delete without first checking the list, then rebuilds MaketList without taskId.
		/// </summary>
		public void RemoveURMaketListElement(int taskId)
		{
			if (MainVar.UserInfo.useEcRole)
			{
				if (!MainVar.UserInfo.IsAll(UserAccessListType.Maket))
				{
					dm.ExecCommand(@"DELETE FROM web_userlink WHERE iduser = {0} AND tp = 5 AND idlink = {1}", MainVar.UserInfo.userId, taskId);
					MainVar.UserInfo.MaketList =
						string.Join(",",
						MainVar.UserInfo.MaketList.SplitRemoveEmpty(",").Select(i =>
						{
							int id;
							// Entries that do not parse become Int32.MinValue and are then dropped
							// by the id > -1 filter, together with any negative id. Example:
							// "3,7,x" with taskId 7 becomes "3".
							return Int32.TryParse(i, out id) ? id : Int32.MinValue;
						}).Where(id => id > -1 && id != taskId));
				}
			}
		}
		#endregion

		#region ArchiveMaket Operation
		/// <summary>
		/// Gets maket body from archive table
		/// </summary>
		/// <param name="id">Session id</param>
		/// <returns></returns>
		public string GetMaketBody(int id)
		{
			return dm.GetStringNE("SELECT maketbody FROM ms_archive WHERE idarc = {0}", id);
		}

		#endregion

		#region Remote requests operation
		/// <summary>
		/// Maps the stored integer onto the enum only inside 0..9. Any other value, such as 12 or
		/// -1, becomes ConfigRemoteCmd.None.
		/// </summary>
		private static ConfigRemoteCmd Cast2ConfigRemoteCmd(int command)
		{
			if (command < 0 || command > 9)
				return ConfigRemoteCmd.None;
			else
				return (ConfigRemoteCmd)command;
		}

		/// <summary>
		/// Builds one of three queries for pending requests (isdone &lt;= 0): no sector filter, a
		/// filter that splits out the coordinate command, or a join that finds each request's
		/// sector through its transport or task. Every query is ordered by isdone, then idrequest.
		/// </summary>
		public List<SRemoteRequest> CheckRemoteRequest(bool useSectors, bool manualInFirstSector, int scriptsSector)
		{
			string qryBase = @"SELECT * FROM ms_remoterequest WHERE isdone <= 0{0} ORDER BY isdone, idrequest";
			string qry = string.Empty;
			// sector is fixed at 1 here, so the first format string is always the one chosen
			// below.
			int sector = 1;
			if (useSectors)
			{
				if (manualInFirstSector)
				{
					// With sector 1, the filter reads "command <> cCmdCalcCoords OR 1 =
					// scriptsSector". Example: with scriptsSector 1 every pending command is
					// returned; with scriptsSector 2 the coordinate command is left out.
					qry = string.Format(qryBase, string.Format(sector == 1 ? " AND (command <> {0} OR {1} = {2})" : " AND command = {0} AND {1} = {2}", MainVar.cCmdCalcCoords, sector, scriptsSector));
				}
				else
				{
					// The text of addinfo before the first '|' is cast to an integer and used both
					// as a transport id and as a task id. Task-based commands take their sector
					// from the task's transport, the coordinate command uses scriptsSector, and
					// any other command uses the transport's own sector. The result is then
					// compared with sector.
					qry = string.Format(@"
SELECT r.*
FROM ms_remoterequest r
LEFT JOIN (SELECT idtransport, idsector FROM ms_transport) tr ON tr.idtransport = cast({0} as integer)
LEFT JOIN (SELECT idtask, idtransport FROM ms_tasks) t ON t.idtask = cast({0} as integer)
LEFT JOIN (SELECT idtransport, idsector FROM ms_transport) tt ON tt.idtransport = t.idtransport
WHERE r.isdone <= 0 AND CASE WHEN r.command in ({1}) THEN tt.idsector WHEN r.command = {2} THEN {3} ELSE tr.idsector END = {4}
ORDER BY r.isdone, r.idrequest",

					(MainVar.cDB_TYPE == "MS" ? "left(r.addinfo, charindex('|', r.addinfo) - 1)" :
					(MainVar.cDB_TYPE == "PG" ? "split_part(r.addinfo, '|', 1)" :
					"SUBSTR(r.addinfo, 1, INSTR(r.addinfo, '|', 1) -1)")), // TaskReqByIDTide, UPPDManual...
					String.Join(", ", new[] { ConfigRemoteCmd.TaskReqByIDTask, ConfigRemoteCmd.UPPDManualDataAsking, ConfigRemoteCmd.UPPDManualDataSending, ConfigRemoteCmd.ReadyMaketDataAsking, ConfigRemoteCmd.ReadyMaketDataSending }.Cast<int>().Select(c => c.ToString())),
					MainVar.cCmdCalcCoords, scriptsSector, sector);
				}
			}
			else
			{
				qry = string.Format(qryBase, string.Empty);
			}
			// If the query gives no table, an empty list is returned.
			DataTable dttCR = dm.ExecQryNE(qry);
			if (dttCR != null)
				return dttCR.Rows.Cast<DataRow>()
					.Select(r => new SRemoteRequest(Convert.ToInt32(r["idrequest"]),
						Convert.ToDateTime(r["dtrequest"]),
						Cast2ConfigRemoteCmd(Convert.ToInt32(r["command"])), r["addinfo"].ToString(),
						Convert.ToDateTime(r["dtdata"]))).ToList();

			return new List<SRemoteRequest>();
		}

		/// <summary>
		/// When sessionId is given, it also replaces addinfo, with single quotes doubled so the SQL
		/// literal stays closed.
		/// </summary>
		public void SetDoneFlag(int requestId, int isDone, string sessionId = null)
		{
			dmStatus.ExecCommand("UPDATE ms_remoterequest SET isdone = {0}{1} WHERE idrequest = {2}",
				isDone, string.IsNullOrEmpty(sessionId) ? string.Empty : (string.Format(", addinfo = '{0}'", sessionId.Replace("'", "''"))), requestId);
		}

		public void DelRemoteRequest(int requestId)
		{
			dmStatus.ExecCommand("DELETE FROM ms_remoterequest WHERE idrequest= {0}", requestId);
		}

		public void PostponeRemoteRequest(int requestId, int minutes)
		{
			// The new time is the database server's current time plus the given minutes, not the
			// local clock. Example: minutes = 10 sets dtdata to server time + 10 min.
			dmStatus.ExecCommand("UPDATE ms_remoterequest SET dtdata = {0} WHERE idrequest = {1}",
				MainVar.DateToDateTimeFormat(dmStatus.GetDBDateTime().AddMinutes(minutes)), requestId);
		}

		public string DelOldRemoteRequest()
		{
			// The rows are read before the delete so that they can be returned as a log text. Both
			// statements use the same cutoff: midnight of today's local date.
			var delReq = dmExecQryNE("SELECT idrequest, dtrequest, command, addinfo, dtdata FROM ms_remoterequest WHERE dtrequest < {0}",
				MainVar.DateToDateTimeFormat(DateTime.Now.Date));
			dmStatus.ExecCommand("DELETE FROM ms_remoterequest WHERE dtrequest < {0}",
				MainVar.DateToDateTimeFormat(DateTime.Now.Date));
			if (delReq == null)
				return null;

			// Each deleted row becomes one tab-indented line with its five columns in query order.
			// The lines are joined with newlines.
			return string.Join(Environment.NewLine, delReq.Rows.Cast<DataRow>().Select(r => string.Format("\t Id: {0}; Request date: {1}; Command: {2}; Add info: {3}; Data date: {4}",
				r.ItemArray[0], r.ItemArray[1], r.ItemArray[2], r.ItemArray[3], r.ItemArray[4])));
		}
		#endregion

		#region HistoryLog
		public string GetArchiveMaketBody(int sessionID)
		{
			return dm.GetStringNE("SELECT maketbody FROM ms_archive WHERE idarc = {0}", sessionID);
		}
		#endregion

		#region UPPD Manual
		/// <summary>
		/// Replaces the whole content of ms_datamanual with 25 rows per channel item, index 0..24,
		/// all in one batch of statements. A negative Dr is stored as -1.
		/// </summary>
		public void SaveUPPDManualData(ArrayList graphData)
		{
			dmUPPD.ExecCommand("DELETE FROM ms_datamanual");

			string fmt = "INSERT INTO ms_datamanual (idfiders, codeinmaket, dr, ind, value, rcode, datapercentage) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}); ";
			StringBuilder bld = new StringBuilder();
			foreach (FiderGrUPPDInfo item in graphData)
			{
				for (int i = 0; i < 25; i++)
				{
					bld.AppendFormat(fmt,
						item.FidersId,
						item.Channel,
						(item.Dr < 0 ? -1 : item.Dr),
						i,
						item.Val[i].ToString().ReplaceDecSeparator(),
						item.RCode[i],
						item.DataIntegrity.DataPercentage);
				}
			}
			// For an empty list nothing is inserted, but the table has already been cleared above.
			if (bld.Length > 0)
			{
				dm.ExecCommand(bld.ToString());
			}
		}

		/// <summary>
		/// Restores the data and clears ms_datamanual afterwards.
		/// </summary>
		public void RestoreUPPDManualData(ref FiderDataEnergy_UPPD data, ref ArrayList graphData)
		{
			RestoreUPPDManualData(ref data, ref graphData, true);
		}

		/// <summary>
		/// Rebuilds one item per run of consecutive rows with the same codeinmaket, then builds a
		/// one-record-per-channel summary into data. When the table is empty, graphData and data
		/// keep their old content and nothing is deleted.
		/// </summary>
		public void RestoreUPPDManualData(ref FiderDataEnergy_UPPD data, ref ArrayList graphData, bool deleteData)
		{
			if (graphData == null)
				graphData = new ArrayList();

			DataTable tt = dmExecQryNE("SELECT * FROM ms_datamanual ORDER BY idfiders, ind");
			if (tt.Rows.Count > 0)
			{
				graphData.Clear();
				data.Clear();

				// Channel 0 marks that no item has been started yet, so the first change of
				// channel does not add an empty item.
				FiderGrUPPDInfo item = new FiderGrUPPDInfo(25, true) { Channel = 0 };
				double datapresent = 0;

				foreach (DataRow row in tt.Rows)
				{
					int channel = Convert.ToInt32(row["codeinmaket"]);
					if (channel != item.Channel)
					{
						if (item.Channel != 0)
						{
							item.SummCalculation();
							// datapresent still holds the value from the last row of the item
							// being closed, because the current row's value is read only after
							// this block.
							item.DataIntegrity.DataPercentage = datapresent;
							item.DataIntegrity.ReturnCodeParse();
							graphData.Add(item);
						}
						item = new FiderGrUPPDInfo(25, true) { Channel = channel, FidersId = Convert.ToInt32(row["idfiders"]) };
					}
					int index = Convert.ToInt32(row["ind"]);
					item.Val[index] = Convert.ToDouble(row["value"]);
					item.RCode[index] = Convert.ToByte(row["rcode"]);
					datapresent = Convert.ToDouble(row["datapercentage"]);
				}
				// Adds the last item, which no change of channel has closed.
				if (item.Channel != 0)
				{
					item.SummCalculation();
					item.DataIntegrity.DataPercentage = datapresent;
					item.DataIntegrity.ReturnCodeParse();
					graphData.Add(item);
				}

				// FiderDataEnergy_UPPD data
				data = new FiderDataEnergy_UPPD(new byte[] { 1 });
				foreach (FiderGrUPPDInfo f in graphData)
				{
					FiderDataEnergy_UPPDRecord r = new FiderDataEnergy_UPPDRecord(1);
					r.Channel = f.Channel;
					r.Val[0] = f.SumVal;
					r.RCode[0] = f.SumRCode;
					data.AddData(r);
				}

				if (deleteData)
					dmUPPD.ExecCommand("DELETE FROM ms_datamanual");
			}
		}
        #endregion

        #region Manual
        /// <summary>
        /// Replaces ms_datamanual with rows for indexes 0..size-1. Indexes up to lastElement are
        /// always written; later ones only when they carry data. Example: size 50 and lastElement
        /// 23 write 0..23 in full and, from 24..49, only the slots with DataPresent.
        /// </summary>
        public void SaveManualData(List<FiderGrInfo> graphData, int size, int lastElement)
		{
			dm.ExecCommandNE("DELETE FROM ms_datamanual");

			string fmt = "INSERT INTO ms_datamanual (idfiders, dr, ind, value, rcode, codeinmaket, datapercentage) VALUES ({0}, {1}, {2}, {3}, {4}, '{5}', {6}); ";
			StringBuilder bld = new StringBuilder();
			foreach (FiderGrInfo item in graphData)
			{
				for (int i = 0; i < size; i++)
				{
					if ((i <= lastElement) || (i > lastElement && item.Val[i].DataPresent))
					{
						// Each statement is also logged at level 3 before it is added to the
						// batch.
						WWErrors.ToConsole(3, 0, string.Format(fmt,
						item.FiderId,
						(item.Dr > 0 ? item.Dr : -1),
						i,
						item.Val[i].Val.ToString().ReplaceDecSeparator(),
						item.Val[i].RCode,
						item.CodeInMaket,
						(item.Val[i].DataPresent ? 100 : 0)));
						// Dr values of 0 or less are stored as -1. codeinmaket is written as a
						// quoted string, and datapercentage is 100 or 0 from the slot's
						// DataPresent flag.
						bld.AppendFormat(fmt,
							item.FiderId,
							(item.Dr > 0 ? item.Dr : -1),
							i,
							item.Val[i].Val.ToString().ReplaceDecSeparator(),
							item.Val[i].RCode,
							item.CodeInMaket,
							(item.Val[i].DataPresent ? 100 : 0));
					}
				}
			}
			dm.ExecCommand(bld.ToString());
		}

		public void SaveReadyMaket(string fullMaket)
		{
			// Stores the whole maket text in one placeholder row, with single quotes doubled,
			// after clearing the table.
			dm.ExecCommand("DELETE FROM ms_datamanual; INSERT INTO ms_datamanual (idfiders, dr, ind,codeinmaket, fullmaket) VALUES (0, 0, 0, '', '{0}')", fullMaket.Replace("'", "''"));
		}

		/// <summary>
		/// Reads the stored maket text once and clears the table, so a second call no longer finds
		/// it.
		/// </summary>
		public string RestoreReadyMaket()
		{
			string res = dmUPPD.GetString("SELECT fullmaket FROM ms_datamanual");
			dmUPPD.ExecCommand("DELETE FROM ms_datamanual");

			return res;
		}
		/// <summary>
		/// Restores the data and clears ms_datamanual afterwards.
		/// </summary>
		public void RestoreManualData(FiderGrInfo[] originalGraphData, ref List<FiderGrInfo> graphData)
		{
			RestoreManualData(originalGraphData, ref graphData, true);
		}

		/// <summary>
		/// Groups rows by consecutive (idfiders, dr) pairs into items with 50 slots, so ind must
		/// stay below 50. Unlike the UPPD version, the delete at the end also runs when the table
		/// was empty.
		/// </summary>
		public void RestoreManualData(FiderGrInfo[] originalGraphData, ref List<FiderGrInfo> graphData, bool deleteData)
		{
			DataTable tt = dm.ExecQryNE("SELECT * FROM ms_datamanual ORDER BY idfiders, dr, ind");
			if (tt.Rows.Count > 0)
			{
				graphData.Clear();

				// FiderId 0 marks that no item has been started yet.
				FiderGrInfo item = new FiderGrInfo(0, 50) { CodeInMaket = string.Empty };
				double datapresent = 0;
				double sumVal = 0;
				int pres = 0;
				int rows = 0;
				foreach (DataRow row in tt.Rows)
				{
					int fiderId = Convert.ToInt32(row["idfiders"]);
					int dr = Convert.ToInt32(row["dr"]);
					if (fiderId != item.FiderId || dr != item.Dr)
					{
						if (item.FiderId != 0)
						{
							// The share of slots with data among the rows read for this item.
							// Example: 18 of 24 rows present gives 75.
							item.DataIntegrity.DataPercentage = pres * 100.0 / rows;
							item.DataIntegrity.ReturnCodeParse();
							// A stored -1 is turned back into 0 only after the original-item
							// lookup below has used it.
							if (item.Dr == -1)
								item.Dr = 0;
							item.SumVal = sumVal;
							graphData.Add(item);
							sumVal = 0;
							rows = 0;
							pres = 0;
						}

						item = new FiderGrInfo(0, 50) { FiderId = fiderId, Dr = dr, CodeInMaket = row["codeinmaket"].ToString() };
						foreach (FiderGrInfo f in originalGraphData)
						{
							// Copies the calculation type and fider type from the first original
							// item with the same fider. Its Dr must be equal, or, for a stored -1,
							// zero or less.
							if (f.FiderId == item.FiderId && (f.Dr == item.Dr || (item.Dr == -1 && f.Dr <= 0)))
							{
								item.FiderTypeCalc = f.FiderTypeCalc;
								item.FiderType = f.FiderType;
								break;
							}
						}
					}
					int index = Convert.ToInt32(row["ind"]);
					item.Val[index].Val = Convert.ToDouble(row["value"]);
					item.Val[index].RealVal = item.Val[index].Val;
					// The sum includes the values of slots without data.
					sumVal += item.Val[index].Val;
					item.Val[index].RCode = Convert.ToInt32(row["rcode"]);
					datapresent = Convert.ToDouble(row["datapercentage"]);
					item.Val[index].DataPresent = datapresent > 0;
					pres += item.Val[index].DataPresent ? 1 : 0;
					rows++;
				}
				// Closes the last item, which no change of key has closed.
				if (item.FiderId != 0)
				{
					item.DataIntegrity.DataPercentage = pres * 100.0 / rows;
					item.DataIntegrity.ReturnCodeParse();
					if (item.Dr == -1)
						item.Dr = 0;
					item.SumVal = sumVal;
					graphData.Add(item);
				}
			}
			if (deleteData)
				dm.ExecCommand("DELETE FROM ms_datamanual");
		}
		#endregion

		#region DATA PROCESSING
		#region Maket processing
		public string GetMaketTemplate(int maketId)
		{
			// Both a missing row and a NULL column give null.
			object val = dm.GetObject(false, "SELECT templatemaket FROM ms_template WHERE idmaket = {0}", maketId);
			if (val == DBNull.Value)
				return null;

			return val == null ? null : val.ToString();
		}

		public string GetMaketName(int maketId)
		{
			// A null or empty name falls back to the resource text cNotDef.
			string n = dm.GetStringNE("SELECT maketname FROM ms_maket WHERE idmaket = {0}", maketId);
			if (!string.IsNullOrEmpty(n))
				return n;
			return ARM.Properties.CommonResource.cNotDef;
		}
		#endregion

		#region Email
		/// <summary>
		/// addInfo is read as at least three '|' parts: s_ref, res and a fider reference, with an
		/// optional date as the fourth part. The first t_script_email row matching s_ref and res
		/// fills the recipients and subject, and the body is built from the meter description, the
		/// date and the stored text. SMTP settings are then read from t_sysparam.
		/// </summary>
		public bool GetAlarmSettings(string addInfo, ref STransportInfo transport, ref MailTaskRecord task, ref string body)
		{
			string[] splits = addInfo.Split('|');
			if (splits.Length < 3)
			{
				WWErrors.ToConsole(1, 0, ARM.Properties.CommonResource.logAlarm + addInfo);
				return false;
			}
			int sRef, res, fiderRef;
			if (!Int32.TryParse(splits[0], out sRef) || !Int32.TryParse(splits[1], out res))
			{
				WWErrors.ToConsole(1, 0, string.Format("In t_script_email data not found with s_ref = {0} and res = {1}", splits[0], splits[1]));
				return false;
			}
			string qry = string.Format("SELECT * FROM t_script_email WHERE s_ref = {0} AND res = {1}", sRef, res);
			DataTable dttEmail = dmExecQryNE(qry);
			DataRow rEmail = dttEmail == null ? null : dttEmail.Rows.Cast<DataRow>().FirstOrDefault();
			if (rEmail == null)
			{
				WWErrors.ToConsole(1, 0, string.Format("In t_script_email data not found with s_ref = {0} and res = {1}", splits[0], splits[1]));
				return false;
			}
			task.EmailAddressList = rEmail["emails"].ToString();
			task.EmailSubject = rEmail["subject"].ToString();
			// When the fider reference does not parse, the query below is still formatted but not
			// run, and the meter description is left empty.
			bool fiderRefValid = Int32.TryParse(splits[2], out fiderRef);
			qry = string.Format(@"
SELECT {0}fgetfiderpath({1}, 1){2} {3} '  {4} ' {3} t.nametype {3} ' s/n ' {3} cast(s.serial as varchar) as txt
FROM t_schet s, sp_usertypeschet t
WHERE s.idschet = {0}fgetidschet({1}, null) AND s.idsubtypeschet = t.idsubtype",
			MainVar.FuncPrefix, fiderRef, MainVar.OraDual, MainVar.DbPlus, ARM.Properties.CommonResource.cMeter);
			// Example for "4|1|x|2024": the body is " date:2024", a newline, then the stored body
			// text.
			body = (fiderRefValid ? dm.GetStringNE(qry) : string.Empty) + (splits.Length > 3 ? " date:" + splits[3] : "") + Environment.NewLine + rEmail["body"];

			qry = @"SELECT * FROM t_sysparam WHERE paramname in ('FIRMA_MAIL_SERVER', 'FIRMA_MAIL_PORT', 'FIRMA_MAIL_SSL', 'FIRMA_MAIL_LOGIN', 'FIRMA_MAIL_PASSWORD', 'FIRMA_MAIL_AUTH', 'FIRMA_MAIL_FROM')";
			DataTable dttEmailProp = dmExecQryNE(qry);
			// Parameters that are not present leave the matching transport fields unchanged. An
			// exception in this loop returns false, but task and body have already been filled.
			try
			{
				foreach (DataRow r in dttEmailProp.Rows)
				{
					switch (r["paramname"].ToString())
					{
						case "FIRMA_MAIL_SERVER":
							transport.EmailSMTPAddress = r["val"].ToString();
							break;
						case "FIRMA_MAIL_PORT":
							transport.EmailSMTPPort = GetInt(r["val"], 0);
							break;
						case "FIRMA_MAIL_SSL":
                            // With IsSecureOptions the value is read as a number. Otherwise it is
                            // read as a boolean, and true becomes 2 while false becomes 0.
                            transport.EmailSMTPSecureOptions = IsSecureOptions ? GetInt(r["val"], 0) : (GetBool(r["val"]) ? 2 : 0);
							break;
						case "FIRMA_MAIL_LOGIN":
							transport.EmailSMTPLogin = r["val"].ToString();
							break;
						case "FIRMA_MAIL_PASSWORD":
							transport.EmailSMTPPassword = r["val"].ToString();
							break;
                        case "FIRMA_MAIL_AUTH":
                            transport.EmailSMTPAuthType = GetInt(r["val"], 0);
                            break;
                        case "FIRMA_MAIL_FROM":
                            transport.EmailSender = r["val"].ToString();
                            break;
					}
				}

			}
			catch { return false; }
			return true;
		}
		#endregion

		public string IsComplicatedMaket(int taskId)
		{
			return dm.GetStringNE("SELECT val FROM ms_tasksparam WHERE idtask = {0} AND paramname = 'COMPLICATED_MAKET'", taskId);
		}
		#endregion

		#region Utility
		/// <summary>
		/// Without field, checks that the table exists; with field, checks that the column exists.
		/// Each database type uses its own catalog query, and only a positive result counts.
		/// </summary>
		public bool IsTableFieldExists(string table, string field = null)
		{
			if (MainVar.cDB_TYPE == "PG")
			{
				return MainVar.localDM.GetNumberNE("SELECT count(*) FROM information_schema.columns WHERE table_name = '{0}'{1}", table, string.IsNullOrEmpty(field) ? string.Empty : string.Format(" AND column_name = '{0}'", field)) > 0;
			}
			else
			{
				if (MainVar.cDB_TYPE == "MS")
				{
					// The table name is prefixed with MainVar.FuncPrefix here. COL_LENGTH gives a
					// length for an existing column, and OBJECT_ID gives an id for a user table.
					return MainVar.localDM.GetNumberNE(string.IsNullOrEmpty(field) ? "SELECT OBJECT_ID('{0}{1}', 'U')" : "SELECT COL_LENGTH('{0}{1}', '{2}')", MainVar.FuncPrefix, table, field) > 0;
				}
				else
				{
					// Names are upper-cased on both sides, so the match ignores case.
					return MainVar.localDM.GetNumberNE("SELECT count(*) FROM user_tab_cols WHERE upper(table_name) = '{0}'{1}", table.ToUpper(), string.IsNullOrEmpty(field) ? string.Empty : string.Format(" AND upper(column_name) = '{0}'", field.ToUpper())) > 0;
				}
			}
		}

		public int GetCompanyId(int taskId)
		{
			// Finds the tree ancestor, at the level set by MIN_TREE_LEVEL, of the fider and
			// calculated-data nodes linked to the task. DISTINCT is there so that a single parent
			// comes back when all of them share it.
			int id = dm.GetNumberNE(@"SELECT DISTINCT p_id
FROM
(
	SELECT fgetparentnodeid(idnode, (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL')) as p_id
	FROM t_conftree
	WHERE objref IN (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = 'F') AND typedenom in ('FIDER', 'CALCDATA')
) p", taskId);
			// A result of -1 is mapped to Int32.MinValue. Every other value, including 0, is
			// returned as it is.
			return id == -1 ? Int32.MinValue : id;
		}
		#endregion
	}
}
