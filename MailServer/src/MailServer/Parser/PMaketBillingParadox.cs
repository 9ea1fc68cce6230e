/*
 * Builds a daily billing export as a DBF table with one row per account and up to three zone
 * readings. DoDeParsing reads the day's DrAPlus readings per feeder and counts the distinct zones
 * behind each feeder's ZONE_SUT parameter. It returns early on a fetch failure, on missing data,
 * or on incomplete data when the task asks for full data only. Otherwise it creates a temporary
 * TmpBase table through OLE DB in the output file's directory, fills it and renames it to the
 * output name plus .dbf. Parsing is left to the base class, and database import only logs that it
 * is not implemented.
 */
using ARM;
using ARM.Properties;
using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;

namespace MailServer.Parser
{
    class PMaketBillingParadox : IPMaket
    {
        /*------------------------------------------------------------------*/
        public PMaketBillingParadox()
            : base()
        {
        }

        /*------------------------------------------------------------------*/
        public PMaketBillingParadox(MailTaskRecord task)
            : this()
        {
            // Formatting masks are fixed here (three decimals, dot separator, "-1" as null); only
            // the company code and the direction filter come from the task.
            NumberMask = "0.000";
            DecSeparator = '.';
            NullMask = "-1";
            mCodeCompany = task.ObjectId;
            DrMask = task.DrMask;
        }

        /*------------------------------------------------------------------*/
        public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
        {
            return base.DoParsing(file, ref dataResult, transportId);
        }

        /// <summary>
        /// Rounds to three decimals with midpoints away from zero, matching the Numeric(8, 3)
        /// columns; e.g. 12.34567 becomes 12.346.
        /// </summary>
        private double Round(double val)
        {
            return Math.Round(val, 3, MidpointRounding.AwayFromZero);
        }

        /*------------------------------------------------------------------*/
        public override SMaketProcessingResult DoDeParsing(MailTaskRecord task, DateTime date, StreamWriter newFile, ref string specialFileName, ref string specialEmailSubject)
        {
            int idFirm;
            // Any ObjectId that is not an integer, null included, falls back to firm 20.
            if (!int.TryParse(mCodeCompany, out idFirm))
                idFirm = 20;

            List<fiders_AUTOREAD_info> fidersList;
            Dictionary<int, int> zonesCount;
            try
            {
                // Readings are taken for the day before the requested date, and only for the
                // DrAPlus direction; ac_num is requested so each row can be keyed by account.
                fidersList = ARM.Program.dbManager.GetFiderDataAUTOREAD(date.AddDays(-1), task, true, new List<string> { "ac_num" }, null, true, idFirm)
                    .Where(d => (d.Dr == DrMask.DrAPlus)).ToList();
                // Maps feeder id to a zone count for feeders with a non-empty ZONE_SUT parameter.
                // Its value is used as a tree id, and the distinct zones over all seasons of that
                // tree are counted. Feeders without the parameter get no entry.
                zonesCount = ARM.MainVar.localDM.ExecQryNE(@"
SELECT idfiders, (SELECT count(DISTINCT idzone) FROM t_zoneswork WHERE idseason in (SELECT idseason FROM t_seasons WHERE idstree = val)) as cnt FROM t_fidersparam
WHERE idfiders in ({0}) AND paramname = 'ZONE_SUT' AND val is not null AND val <> ''", string.Join(", ", fidersList.Select(f => f.FidId.ToString()).Distinct()))
                    .Rows.Cast<DataRow>().ToDictionary(r => Convert.ToInt32(r["idfiders"]), r => Convert.ToInt32(r["cnt"]));
            }
            catch (Exception e)
            {
                WWErrors.ToConsole(LogLevel.ERROR, task.TransportId, CommonResource.errProcessCreateMaket + " " + e);

                // A lost connection is rethrown to the caller; any other failure becomes a
                // DataError result and no file is written.
                if (e.Source == "DB_CONN_LOST")
                    throw e;

                return new SMaketProcessingResult(0){ReturnCode = eMaketReturnCode.DataError};
            }

            WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 1");

            if (fidersList == null)
            {
                WWErrors.ToConsole(LogLevel.ERROR, task.TransportId, CommonResource.logNoData);
                return new SMaketProcessingResult(0){ReturnCode = eMaketReturnCode.DataAbsent};
            }

            WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 2");

            // Merges per-feeder integrity into one result; this same result is returned at the
            // end, carrying the completeness status with the file.
            SMaketProcessingResult result = ARM.Program.dbManager.MPRConsolidation(fidersList.Select(d => d.DataIntegrity).ToArray());

            if (result.ReturnCode == eMaketReturnCode.DataError && task.SendFullDataOnly)
            {
                return result;
            }

            WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 3");

            try
            {
                // The output stream only supplies the target directory and base name; rows go into
                // a separate DBF file, not into this stream.
                string fname = ((FileStream)newFile.BaseStream).Name;
                string longPath = Path.GetDirectoryName(fname);
                fname = Path.GetFileName(fname);

                //Do temporary database for update base
                String tableName = "TmpBase";
                string ausfx = @".dbf";

                if (!Directory.Exists(longPath))
                {
                    WWErrors.ToConsole(LogLevel.ERROR, task.TransportId,
                                          CommonResource.errProcessTransportDir, longPath);
                    return new SMaketProcessingResult(0){ReturnCode = eMaketReturnCode.DataAbsent};
                }

                // Clears a TmpBase.dbf left by an earlier run so CREATE TABLE does not clash;
                // File.Delete does nothing when the file is absent.
                File.Delete(Path.Combine(longPath, tableName + ausfx));
                WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 4");

                String connect = String.Format(Config.Instance.DBFConnectionStr, longPath);
                using (OleDbConnection myConnection = new OleDbConnection(connect))
                {
                    // With a VFPOLEDB.1 provider, the table is created as free table TmpBase_1 and
                    // copied to TmpBase, and inserts use positional ? markers. Otherwise, TmpBase
                    // is created directly and inserts use @-named parameters.
                    bool useTempDbf = Config.Instance.DBFConnectionStr.ToUpper().Contains("VFPOLEDB.1");
                    string commandText = String.Format(@"
CREATE TABLE {0}{1}
(
	[PACC] Char(250),
	[MSRMNT1] Numeric(8, 3),
	[MSRMNT2] Numeric(8, 3),
	[MSRMNT3] Numeric(8, 3),
	[DATEGEN] Date,
	[HOUR] Numeric(1, 0),
	[MIN] Numeric(1, 0)
)", tableName, useTempDbf ? String.Format(@"_1 FREE CODEPAGE = 895") : string.Empty);

                    WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 5");

                    OleDbDataAdapter myCommand = new OleDbDataAdapter(commandText, myConnection);
                    WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 5.1");
                    myConnection.Open();
                    WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 5.2");

                    DataSet dataResult = new DataSet();
                    myCommand.Fill(dataResult, tableName);

                    if (useTempDbf)
                    {
                        try
                        {
                            // The copy runs as a script through the ExecScript procedure; a
                            // failure is only logged and the inserts still target TmpBase.
                            string copyqry = string.Format(@"USE {0}_1
COPY TO {0} TYPE foxplus", tableName);
                            myCommand.SelectCommand = new OleDbCommand("ExecScript", myConnection); myCommand.SelectCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.SelectCommand.Parameters.Add("CopyScript", OleDbType.Char).Value = copyqry;
                            myCommand.SelectCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            WWErrors.ToConsole(LogLevel.ERROR, task.TransportId, ex.Message);
                        }
                    }

                    WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 6");

                    commandText = useTempDbf ? String.Format(@"INSERT INTO {0} (PACC, MSRMNT1, MSRMNT2, MSRMNT3, DATEGEN, HOUR, MIN) VALUES (?, ?, ?, ?, ?, 0, 0)", tableName) :
                        String.Format(@"INSERT INTO {0} VALUES (@PACC, @MSRMNT1, @MSRMNT2, @MSRMNT3, @DATEGEN, 0, 0)", tableName);
                    string symt = useTempDbf ? string.Empty : "@";
                    foreach (var fid in fidersList)
                    {
                        // The account comes from the FIDER/ac_num parameter; the feeder is skipped
                        // when it is null or parses as integer zero, so "0" and "000" are skipped
                        // while a non-numeric value is kept.
                        object accnum = fid.AddParams.FirstOrDefault(p => p.Grouping == "FIDER" && p.ValueDenom == "ac_num").Value;
                        int tmpInt;
                        if (accnum == null || (int.TryParse(accnum.ToString(), out tmpInt) && tmpInt == 0))
                            continue;

                        double zn1 = -1, zn2 = -1, zn3 = -1;

                        int cntZones;
                        // A feeder missing from zonesCount leaves cntZones at 0 and so takes the
                        // default three-zone branch.
                        zonesCount.TryGetValue(fid.FidId, out cntZones);

                        // One zone writes Zn1 alone (Zn1=5.1234 gives 5.123, -1, -1); two zones
                        // write Zn2 and Zn3 with -1 last; any other count writes Zn2, Zn3 and Zn4.
                        switch (cntZones)
                        {
                            case 1:
                                zn1 = Round(fid.Zn1);
                                zn2 = zn3 = -1;
                                break;
                            case 2:
                                zn1 = Round(fid.Zn2);
                                zn2 = Round(fid.Zn3);
                                zn3 = -1;
                                break;
                            default:
                                zn1 = Round(fid.Zn2);
                                zn2 = Round(fid.Zn3);
                                zn3 = Round(fid.Zn4);
                                break;
                        }

                        // A fresh command is built per feeder; HOUR and MIN are literal zeros, and
                        // DATEGEN takes the feeder's Dt/Dt parameter.
                        myCommand.InsertCommand = new OleDbCommand(commandText, myConnection);
                        myCommand.InsertCommand.Parameters.Clear();
                        myCommand.InsertCommand.Parameters.AddRange(new[]
                            {
                                new OleDbParameter(symt + "PACC", accnum), 
                                new OleDbParameter(symt + "MSRMNT1", zn1), 
                                new OleDbParameter(symt + "MSRMNT2", zn2), 
                                new OleDbParameter(symt + "MSRMNT3", zn3),
                                new OleDbParameter(symt + "DATEGEN", fid.AddParams.FirstOrDefault(p => p.Grouping == "Dt" && p.ValueDenom == "Dt").Value)
                            });

                        myCommand.InsertCommand.ExecuteNonQuery();
                    }

                    WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 7");
                    myConnection.Close();

                    // Only the intermediate free table is removed; TmpBase.dbf stays and is
                    // renamed below.
                    if (useTempDbf)
                        File.Delete(Path.Combine(longPath, tableName + "_1" + ausfx));
                }

                // Keeps the full output name and appends .dbf, e.g. report.txt becomes
                // report.txt.dbf; the caller receives this path through specialFileName.
                specialFileName = Path.Combine(longPath, fname + ausfx);
                File.Move(Path.Combine(longPath, tableName + ausfx), specialFileName);
                WWErrors.ToConsole(LogLevel.TRACE, task.TransportId, CommonResource.errStep + " 8");

            }
            catch (Exception e)
            {
                WWErrors.ToConsole(LogLevel.ERROR, task.TransportId, CommonResource.errProcessCreateMaket2, e);
                throw new Exception();
            }

            // Feeders are registered for an archive request only after the file was written.
            result.DataArchiveRequest = ARM.Program.dbManager.setArchivDataAutoreadRequest(fidersList, task);
            return result;
        }

        /*------------------------------------------------------------------*/
        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            // Import is not supported here: it logs an error naming the maket and returns an empty
            // result.
            MailTaskRecord Task = ARM.Program.dbManager.GetTaskById(taskId, DateTime.Now);
            WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.errProcessNotImplem, Task.MaketName);
            return new SMaketProcessingResult(0);
        }
    }
}
