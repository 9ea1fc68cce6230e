/*
 * Loads, saves, creates and deletes mailing tasks, lists the metering points attached to a task or
 * left out of it, and computes hourly values for the groups a task sends. GetTasksBy is the one
 * reader: the id, maket and transport lookups only build a where clause for it, and SetTaskById
 * writes the same combine_bitmap bit layout back that GetTasksBy decodes. SetTaskById replaces a
 * task's parameter rows by deleting them and inserting them again, all in one command batch.
 * InvertedGrpCalculation runs one query per group of the task, adds each fider's hourly values
 * with that fider's sign, and appends one result object per group to the caller's list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM;
using ARM.Properties;
using ARM.UI;

namespace Common {
    partial class dbManager {

        /// <summary>
        /// Builds one FiderGrUPPDInfo per group linked to the task (subelement type 'G') and
        /// appends it to ResultList in the order the groups come back. Slot 24 receives the extra
        /// hour of a day with 25 hours, so ChannelCount must be at least 25. A malformed maket
        /// code, or a failed tail balance for any fider, logs the error and throws, and no further
        /// groups are processed.
        /// </summary>
        private void InvertedGrpCalculation(MailTaskRecord Task, DateTime date, int ChannelCount, ref ArrayList ResultList, bool IsLongChannel) {
            // The column expression is prefixed with "a." because both value queries below read
            // d_gr30 under the alias a.
            string FieldName = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "a.", false, false);
            // Each row carries the group id, its code in the maket, its direction, and an optional
            // bypass fider with that fider's direction.
            string Query = "select mfid.subelement_id, mfid.codeinmaket, mfid.direction, d.idBypassFider, d.bfdirection "
                         + "from ms_tasks mtsk "
                         + "join ms_mailfiders mfid on mtsk.idtask = mfid.idtask and mfid.subelement_type = 'G' "
                         + "join gr_descr d on d.idGr = mfid.subelement_id "
                         + "where  mtsk.idtask = " + Task.TaskId.ToString();
            dmExecQry(dbSet, "GrpList", Query);
            String Str;
            DataRowCollection GroupList = dbSet.Tables["GrpList"].Rows;
            int j = 0;
            // Values from all member fiders of one group add up here; after each group it is added
            // to the list and replaced.
            FiderGrUPPDInfo GroupData = new FiderGrUPPDInfo(ChannelCount);
            string CurrentGroup;
            int BPFId = 0;
            int BPFDirection = 0;
            // These buffers hold one fider's hourly values and codes, so the fider's sign can be
            // applied once when the fider changes.
            double[] TempVal = new double[ChannelCount];
            Byte[] TempRCode = new Byte[ChannelCount];
            for (; j < GroupList.Count; j++) {
                // Long channels keep the maket code as text; otherwise the code must parse as an
                // integer.
                if (IsLongChannel) {
                    GroupData.ChannelStr = GroupList[j]["codeinmaket"].ToString().Trim();
                } else {
                    try {
                        GroupData.Channel = Int32.Parse(GroupList[j]["codeinmaket"].ToString().Trim());
                    } catch (Exception) {
                        WWErrors.ToConsole(1, Task.TransportId, CommonResource.logErrCodMaket);
                        WWErrors.ToConsole(1, Task.TransportId, CommonResource.logErrCodMaket2);
                        throw new Exception();
                    }
                }
                CurrentGroup = GroupList[j]["subelement_id"].ToString();
                GroupData.FidersId = Int32.Parse(CurrentGroup);
                // A zero bypass id means the group has no bypass fider; bfdirection is parsed only
                // when the id is nonzero.
                BPFId = Int32.Parse(GroupList[j]["idBypassFider"].ToString());
                if (BPFId != 0) {
                    BPFDirection = Int32.Parse(GroupList[j]["bfdirection"].ToString());
                }
                // The query window is the whole calendar day: from the start of date up to, but
                // not including, the next day.
                string StrDate = MainVar.StrToDateFormat(date.ToString(MainVar.cDT));
                string StrDatePlusOne = MainVar.StrToDateFormat(date.AddDays(1).ToString(MainVar.cDT));

                // Maps half-hour indexes to 1-based hours: ind 3 gives trunc(1 + 1) = 2, and ind 4
                // gives trunc(1.5 + 1) = 2. On MS the three-argument round with a nonzero last
                // argument truncates in the same way.
                string SqlIndicatorRound = "trunc(((ind-1)/2)+1)";
                if (Config.Instance.DB_TYPE == "MS") {
                    SqlIndicatorRound = "round(((ind-1)/2)+1, 0, 1)";
                }
                // Sums the two half-hours of each hour per fider and direction. wrongdata is 2
                // minus the row count, so an hour with only one half-hour gives 1. Ordering by h25
                // descending places the repeated hour before the normal one for the same index.
                Str = "select "
                    + "a.idfiders,"
                    + "sum("
                    + StartRounding(Task.RoundingType)
                    + ((Config.Instance.DB_TYPE == "MS") ? "(" : "(cast(")
                    + FieldName + ((Task.EnergyUnit == EnergyUnits.MWt) ? "/1000" : "")
                    + ((Config.Instance.DB_TYPE == "MS") ? ", " : " as numeric), ")
                    + FinishRounding(Task.RoundingType, Task.RoundingPlace)
                    + ")) as real_val, "
                    + "max(rcode) as rcode, min(dt) as dt, "
                    + SqlIndicatorRound + " as ind, a.dr, 2 - count(*) as wrongdata, h25, znak "
                    + "from gr_sostav gs, d_gr30 a "
                    + "where gs.idgr = " + CurrentGroup + " and a.idfiders = gs.idfiders and a.dr = gs.dr and dt >= " + StrDate + " and dt < " + StrDatePlusOne
                    + "group by a.idfiders, a.dr, h25, " + MainVar.DbDateToDbDateStr("dt") + ", " + SqlIndicatorRound + ", znak "
                    + "order by a.idfiders, a.dr, ind, h25 desc";

                dmExecQry(dbSet, "GrpsFiderList", Str);

                DataRowCollection GroupFidersList = dbSet.Tables["GrpsFiderList"].Rows;
                int i = 0;
                int Ind;
                int LastFiderId = 0;
                int LastFiderDirection = 0;
                int CurrentFiderSgn = 0;
                double CurrentFiderFoneVal = 0;
                // The buffers are shared across groups and must start each group at zero.
                for (int ij = 0; ij < ChannelCount; ij++) {
                    TempVal[ij] = 0;
                    TempRCode[ij] = 0;
                }
                while (i < GroupFidersList.Count) {
                    // Zero-based hour index into TempVal and TempRCode.
                    Ind = int.Parse(GroupFidersList[i]["ind"].ToString()) - 1;
                    // A new fider or direction first flushes the previous one's buffer into the
                    // group. On the first row CurrentFiderSgn is still 0, so the flush adds
                    // nothing.
                    if ((LastFiderId != int.Parse(GroupFidersList[i]["idfiders"].ToString()))
                    || (LastFiderDirection != int.Parse(GroupFidersList[i]["dr"].ToString()))) {
                        for (int ij = 0; ij < ChannelCount; ij++) {
                            GroupData.Val[ij] += TempVal[ij] * CurrentFiderSgn;
                            TempVal[ij] = 0;
                            GroupData.RCode[ij] = Math.Max(TempRCode[ij], GroupData.RCode[ij]);
                            TempRCode[ij] = 0;
                        }
                        LastFiderId = Int32.Parse(GroupFidersList[i]["idfiders"].ToString());
                        LastFiderDirection = Int32.Parse(GroupFidersList[i]["dr"].ToString());
                        CurrentFiderSgn = Int32.Parse(GroupFidersList[i]["znak"].ToString());
                        // The balance value returned here is passed by ref to RoundProcessing on
                        // every row of this fider, so any change made to it carries over to the
                        // fider's next row.
                        if (!FiderTailsCalculation(Task, LastFiderId, LastFiderDirection, date, out CurrentFiderFoneVal)) {
                            WWErrors.ToConsole(1, Task.TransportId, CommonResource.logErrGetBalance, LastFiderId);
                            throw new Exception();
                        }
                    }
                    // A null sum marks the hour with code 100 and leaves its value at 0; with
                    // SendFullDataOnly the gap is also logged.
                    if (GroupFidersList[i]["real_val"] is DBNull) {
                        if (Task.SendFullDataOnly) {
                            WWErrors.ToConsole(1, Task.TransportId, CommonResource.logDataNullFider, LastFiderId, LastFiderDirection, i);
                        }
                        TempRCode[Ind] = 100;
                    } else {
                        TempVal[Ind] = Double.Parse(GroupFidersList[i]["real_val"].ToString());
                        RoundProcessing(Task.RoundingType, Task.RoundingPlace, ref CurrentFiderFoneVal, ref TempVal[Ind]);
                        // An hour missing one of its two half-hours is marked 100 even though its
                        // value is kept.
                        if (Int32.Parse(GroupFidersList[i]["wrongdata"].ToString()) > 0) {
                            TempRCode[Ind] = 100;
                        } else {
                            TempRCode[Ind] = ConvertToEnergoRink(Byte.Parse(GroupFidersList[i]["rcode"].ToString()), true);
                        }
                    }
                    // A row with h25 = 1 is copied into slot 24. The normal row for the same index
                    // comes after it and overwrites the regular slot.
                    if (Int32.Parse(GroupFidersList[i]["h25"].ToString()) == 1) {
                        TempVal[24] = TempVal[Ind];
                        TempRCode[24] = TempRCode[Ind];
                        Ind--;
                    }
                    i++;
                    Ind++;
                    // After the last row, the final fider's buffer is flushed, because no change
                    // of fider follows to trigger it.
                    if (i >= GroupFidersList.Count) {
                        for (int ij = 0; ij < ChannelCount; ij++) {
                            GroupData.Val[ij] += TempVal[ij] * CurrentFiderSgn;
                            TempVal[ij] = 0;
                            GroupData.RCode[ij] = Math.Max(TempRCode[ij], GroupData.RCode[ij]);
                            TempRCode[ij] = 0;
                        }
                    }
                }
                // On the day the clock moves from winter to summer time, hour index 3 is flagged
                // with code 100.
                if (DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime) == EDayLightSavingType.WinterToSummer) {
                    GroupData.RCode[3] = 100;
                }
                // With a positive bypass id, any hour whose bypass sum is zero is zeroed in the
                // group. With a negative id, any hour whose bypass sum is negative is zeroed. For
                // example, bypass id 12 with val 0 at ind 5 clears Val[4].
                if (BPFId != 0) {
                    string QBPF = "select b.idfiders, coalesce (sum(" + FieldName + "), 0) as val, "
                                + "count(" + FieldName + ") as recnumb, a.dr, " + SqlIndicatorRound + " as ind,  "
                                + "sum(case when a.real_val2 = 0 then 1 else 0 end) as ZeroData from t_fiders b "
                                + "left join d_gr30 a on  a.dt >= " + StrDate + " and a.dt < " + StrDatePlusOne + " and a.idfiders = b.idfiders  "
                                + "where b.idfiders = " + BPFId.ToString() + " and a.dr = " + BPFDirection.ToString()
                                + " group by b.idfiders, a.dr, " + SqlIndicatorRound + " order by ind";
                    dmExecQry(dbSet, "BPFData", QBPF);
                    foreach (DataRow dr in dbSet.Tables["BPFData"].Rows) {
                        int BPFInd = Int32.Parse(dr["ind"].ToString());
                        double BPFVal = double.Parse(dr["val"].ToString());
                        if ((BPFId > 0) && (BPFVal == 0)) {
                            GroupData.Val[BPFInd - 1] = 0;
                        }
                        if ((BPFId < 0) && (BPFVal < 0)) {
                            GroupData.Val[BPFInd - 1] = 0;
                        }
                    }
                }
                // Totals are computed after the bypass adjustment, then the integrity check runs
                // against the group id.
                GroupData.SummCalculation();
                DataConsistencyCheckGr(ref GroupData.DataIntegrity, Task.SendFullDataOnly, date, Int32.Parse(CurrentGroup), Task.IdSession, Task.TransportId);
                ResultList.Add(GroupData);
                GroupData = new FiderGrUPPDInfo(ChannelCount);
            }
        }

        private static byte ConvertToEnergoRink(byte inRCS, bool IsFider) {
            return 100;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit between quotes in the SQL built below;
        /// null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value) {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Passes DateTime.MinValue as the report time and 0 as the transport used for error
        /// logging.
        /// </summary>
        public List<MailTaskRecord> GetTasksByMakets(int maketId) {
            return this.GetTasksBy($"tsk.idmaket = {maketId}", DateTime.MinValue, 0);
        }

        public List<MailTaskRecord> GetTasksByTransport(int transportId, DateTime reportTime) {
            return this.GetTasksByTransport(transportId, reportTime, UPPDManualStep.NONE);
        }

        public List<MailTaskRecord> GetTasksByTransport(int transportId, DateTime reportTime, UPPDManualStep UPPDManualStep) {
            return this.GetTasksBy($"tsk.idtransport = {transportId}", reportTime, UPPDManualStep, transportId);
        }

        public MailTaskRecord GetTaskById(int taskId, DateTime reportTime) {
            return this.GetTaskById(taskId, reportTime, UPPDManualStep.NONE);
        }

        public MailTaskRecord GetTaskById(int taskId, DateTime reportTime, UPPDManualStep UPPDManualStep) {
            // The transport id is looked up only so a load error can be logged against it; an
            // empty result gives null.
            var list = this.GetTasksBy($"tsk.idtask = {taskId}", reportTime, UPPDManualStep, GetTransportByTaskId(taskId));
            return list?.Count > 0 ? list[0] : default(MailTaskRecord);
        }

        /// <summary>
        /// Загрузка заданий по условию where (в запросе есть переменная tsk)
        /// </summary>
        public List<MailTaskRecord> GetTasksBy(string sqlWhere, DateTime reportTime, int transportId) {
            return this.GetTasksBy(sqlWhere, reportTime, UPPDManualStep.NONE, transportId);
        }

        /// <summary>
        /// Reads all matching tasks with one query and their extra parameters with one more query,
        /// then maps each row to a MailTaskRecord. Any error is logged for transportId and rethrown
        /// as a new exception that carries the original message.
        /// </summary>
        public List<MailTaskRecord> GetTasksBy(string sqlWhere, DateTime reportTime, UPPDManualStep UPPDManualStep, int transportId) {
            var list = new List<MailTaskRecord>();
            try {
                // A user with role-based access who lacks access to every maket sees only the ids
                // in MaketList.
                string SqlAccessAdd = "1 = 1";
                if (MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket)) {
                    SqlAccessAdd = $"tsk.idtask in ({MainVar.UserInfo.MaketList})";
                }
                // When the is_sql column is not in use, the query selects a constant 0 so IsSql
                // reads false.
                var tasks = dm.ExecQryNE(
                    $@"
SELECT tsk.*, tr.direction as transport_direction, mt.sortnum, mkt.maketname, {(IsDisablePokazIsSQLFields ? "mkt.is_sql" : "0")} as is_sql, tpl.templatemaket
FROM ms_tasks tsk
LEFT JOIN ms_transport tr ON tsk.idtransport = tr.idtransport
LEFT JOIN t_mailertree mt ON mt.objref = tsk.idtask
LEFT JOIN ms_maket mkt ON mkt.idmaket = tsk.idmaket
LEFT JOIN ms_template tpl ON tpl.idmaket = tsk.idmaket
WHERE {SqlAccessAdd} AND {sqlWhere}");
                // Parameters for every loaded task are fetched in one call and then read per task
                // by id.
                var paramList = MSTaskParam.LoadList(tasks.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idtask"])));
                foreach (DataRow row in tasks.Rows) {
                    // combine_bitmap packs the boolean options as bits, for example 1 active, 8
                    // coefficients, 64 full data only and 4096 hour 25 at its natural position.
                    // SetTaskById writes the same bits.
                    int flags = GetInt(row["combine_bitmap"], 0);
                    // A null decimal_separator becomes an empty string, so the separator is '\0';
                    // SetTaskById trims that character back to an empty string.
                    var task = new MailTaskRecord() {
                        ReportTime = reportTime,
                        UPPDManualStep = UPPDManualStep,
                        TaskId = GetInt(row["idtask"], 0),
                        MaketName = row["maketname"]?.ToString(),
                        Template = row["templatemaket"] != null && row["templatemaket"] != DBNull.Value ? row["templatemaket"].ToString() : null,
                        IsSql = GetInt(row["is_sql"], 0) > 0,
                        TaskName = row["taskname"].ToString(),
                        MaketId = GetInt(row["idmaket"], 0),
                        TransportId = GetInt(row["idtransport"], 0),
                        IsActive = GetCBValue(flags, 1),
                        FileMask = row["filemask"].ToString(),
                        ObjectId = row["objectid"].ToString(),
                        SortNum = GetInt(row["sortnum"], 0),
                        UseKoef = GetCBValue(flags, 8),
                        SendFullDataOnly = GetCBValue(flags, 64),
                        Without4950HH = GetCBValue(flags, 128),
                        H25AtNaturalPosition = GetCBValue(flags, 4096),
                        FinalColon = GetCBValue(flags, 2),
                        FinalCR = GetCBValue(flags, 4),
                        EnergyUnit = (GetInt(row["energyunit"], 0) == 0) ? EnergyUnits.Default : EnergyUnits.MWt,
                        UseLoss = GetCBValue(flags, 32),
                        LossOnly = GetCBValue(flags, 256),
                        DateMask = row["date_mask"].ToString(),
                        DecimalSeparator = row["decimal_separator"]?.ToString().FirstOrDefault() ?? '\0',
                        ZeroValue = row["zero_value"].ToString(),
                        NullValue = row["null_value"].ToString(),
                        IsForecast = GetCBValue(flags, 2048),
                        DisablePokazRecalc = this.IsDisablePokazIsSQLFields && GetBool(row["disable_pokaz_recalc"]),
                        TextEncoding = GetInt(row["text_encoding"], 0),
                        RoundingType = (ERoundType) GetInt(row["roundtype"], 0),
                        RoundingPlace = GetInt(row["roundplace"], 0),
                        NumberMask = row["number_mask"].ToString(),
                        DrMask = new DirectionMask() {
                            DrAPlus = GetInt(row["draplus"], 0),
                            DrAMinus = GetInt(row["draminus"], 0),
                            DrRPlus = GetInt(row["drrplus"], 0),
                            DrRMinus = GetInt(row["drrminus"], 0)
                        },
                        QuadrantMask = new QuadrantMask() {
                            ROne = GetInt(row["qrone"], 0),
                            RTwo = GetInt(row["qrtwo"], 0),
                            RThree = GetInt(row["qrthree"], 0),
                            RFour = GetInt(row["qrfour"], 0)
                        },
                        SourceType = GetInt(row["type_source"], 0),
                        RawIdAsGroupId = GetCBValue(flags, 512),
                        IsManual = false,
                    };
                    string transport_direction = row["transport_direction"]?.ToString();
                    // Empty, "O" or "o" gives Output, "I" or "i" gives Input, and any other value
                    // also gives Output.
                    task.Direct = string.IsNullOrEmpty(transport_direction) || transport_direction.ToUpper() == "O" ? 
                        TransferDirections.Output : 
                            transport_direction.ToUpper() == "I" ? TransferDirections.Input : TransferDirections.Output;
                    // Signature columns are read only when the database version is newer than the
                    // one compared here; otherwise the task keeps its default signature settings.
                    if (MainVar.CompareVersion(MainVar.DB_VERS, "3.4.3") > 0) {
                        task.UseESign = (UseESingType) GetInt(row["usesign"], 0);
                        task.ESignId = GetInt(row["idSign"], 0);
                    }

                    task.EmailAddressList = row["email_addres_list"].ToString();
                    task.EmailSubject = row["email_subject"].ToString();
                    task.EmailBodyText = row["email_inbodytext"].ToString();

                    // RevertDr is always loaded as false, whatever bit 16 holds.
                    task.RevertDr = false;

                    task.AutoCompensation = GetCBValue(flags, 1024);

                    // новые поля
                    if (IsNewFields) {
                        task.ConvertToPDF = GetBool(row["convert_to_pdf"]);
                        task.UseTemplateParser = GetBool(row["use_template_parser"]);
                        task.SelectNodeDenom = row["select_node_denom"].ToString();
                        task.SendingNodeDenom = row["sending_node_denom"].ToString();
                        task.EmailParamDenom = row["email_param_denom"].ToString();
                    } else {
                        // Without the new columns, the three node names are set to empty strings
                        // rather than left null.
                        task.SelectNodeDenom = task.SendingNodeDenom = task.EmailParamDenom = string.Empty;
                    }

                    // Each extra parameter falls back to the given default when the task has no
                    // row for it. The maket-list source defaults to the task's type_source column.
                    task.CreateAddFileFidersFromRP = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.CreateAddFileFidersFromRP, 0) == 1;
                    task.AddFileUseESign = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.AddFileUseESign, 0) == 1;
                    task.AddFileESignId = task.AddFileUseESign ? MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.AddFileESignId, 0) : 0;
                    task.TypeChooseMaketList = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.TypeChooseMaketList, 0);
                    task.ChooseRuleMaketList = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.ChooseRuleMaketList, 0);
                    task.ChooseUzelMakeList = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.ChooseUzelMakeList, "");
                    task.ChooseUzelSprav = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.ChooseUzelSprav, "");
                    task.ChooseSpravValue = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.ChooseSpravValue, "");
                    task.DataSourcesMaketList = MSTaskParamListExtensions.Get(paramList, task.TaskId, MSTaskParam.DataSourcesMaketList, row["type_source"].ToString());
                    list.Add(task);
                }
            } catch(Exception e) {
                // The error is written to the console for the given transport before it is
                // rethrown.
                WWErrors.ToConsole(1, transportId, CommonResource.mErrTaskData + " " + e.Message);
                throw new Exception(CommonResource.mErrTaskData + " " + e.Message);
            }
            return list;
        }

        /// <summary>
        /// Returns the result of one command batch that updates the task row, renames its tree
        /// node, and rewrites its parameter rows.
        /// </summary>
        public bool SetTaskById(MailTaskRecord task, int taskId) {
            // Flags start from zero, so any bit not set below is cleared in combine_bitmap. Bit 16
            // stores RevertDr, which GetTasksBy does not read back.
            int flags = 0;
            flags = SetCBValue(flags, 2, task.FinalColon);
            flags = SetCBValue(flags, 4, task.FinalCR);
            flags = SetCBValue(flags, 1, task.IsActive);
            flags = SetCBValue(flags, 16, task.RevertDr);
            flags = SetCBValue(flags, 64, task.SendFullDataOnly);
            flags = SetCBValue(flags, 8, task.UseKoef);
            flags = SetCBValue(flags, 32, task.UseLoss);
            flags = SetCBValue(flags, 128, task.Without4950HH);
            flags = SetCBValue(flags, 4096, task.H25AtNaturalPosition);
            flags = SetCBValue(flags, 256, task.LossOnly);
            flags = SetCBValue(flags, 512, task.RawIdAsGroupId);
            flags = SetCBValue(flags, 1024, task.AutoCompensation);
            flags = SetCBValue(flags, 2048, task.IsForecast);

            // Text values are quoted with EscapeSqlLiteral. Signature, new and SQL-related columns
            // are appended only under the same conditions GetTasksBy uses to read them.
            var query = $@"
UPDATE ms_tasks SET idmaket = {task.MaketId}, idtransport = {task.TransportId}, taskname = '{EscapeSqlLiteral(task.TaskName)}', filemask = '{EscapeSqlLiteral(task.FileMask)}', date_mask = '{EscapeSqlLiteral(task.DateMask)}', number_mask = '{EscapeSqlLiteral(task.NumberMask)}',
	decimal_separator = '{task.DecimalSeparator.ToString().Trim('\0')}', zero_value = '{EscapeSqlLiteral(task.ZeroValue)}', objectid = '{EscapeSqlLiteral(task.ObjectId)}', energyunit = {(int) task.EnergyUnit}, roundtype = {(int) task.RoundingType}, roundplace = {task.RoundingPlace},
	draplus = {task.DrMask.DrAPlus}, draminus = {task.DrMask.DrAMinus}, drrplus = {task.DrMask.DrRPlus}, drrminus = {task.DrMask.DrRMinus},
	combine_bitmap = {flags}, email_addres_list = '{EscapeSqlLiteral(task.EmailAddressList)}', email_subject = '{EscapeSqlLiteral(task.EmailSubject)}',
	qrone = {task.QuadrantMask.ROne}, qrtwo = {task.QuadrantMask.RTwo}, qrthree = {task.QuadrantMask.RThree}, qrfour = {task.QuadrantMask.RFour},
	null_value = '{EscapeSqlLiteral(task.NullValue)}', email_inbodytext = '{EscapeSqlLiteral(task.EmailBodyText)}', text_encoding = {task.TextEncoding}, type_source = {task.SourceType}" +
    (MainVar.CompareVersion(MainVar.DB_VERS, "3.4.3") > 0 ? $", usesign = {((int) task.UseESign)}, idsign = {task.ESignId}" : "") +
    (IsNewFields ? $", convert_to_pdf = {(task.ConvertToPDF ? 1 : 0)}, use_template_parser = {(task.UseTemplateParser ? 1 : 0)}, select_node_denom = '{EscapeSqlLiteral(task.SelectNodeDenom)}', sending_node_denom = '{EscapeSqlLiteral(task.SendingNodeDenom)}', email_param_denom = '{EscapeSqlLiteral(task.EmailParamDenom)}'" : "") +
    (this.IsDisablePokazIsSQLFields ? $", disable_pokaz_recalc = {(task.DisablePokazRecalc ? 1 : 0)}" : "") + $@"
WHERE idtask = {taskId};";

            // The tree node that refers to the task takes its name and sort number.
            var queryForParent = $@"UPDATE t_mailertree SET namenode = '{EscapeSqlLiteral(task.TaskName)}', sortnum = {task.SortNum} WHERE objref = {taskId};";

            // All parameter rows of the task are deleted before the insert below, so parameters
            // that are no longer listed disappear.
            string queryDelFilds = MSTaskParam.GetDeleteQuery(taskId);

            // Null entries are filtered out, so a dependent parameter is stored only when its
            // parent setting allows it. AddFileESignId, for example, is stored only when
            // CreateAddFileFidersFromRP and AddFileUseESign are both set and the id is above zero.
            // Three parameters are always present.
            string queryParams = MSTaskParam.GetInsertQuery((new[] { 
                (task.IsComplicated) ? new MSTaskParam(taskId, MSTaskParam.ComplicatedMaket, task.SlavesListValue) : null,
                new MSTaskParam(taskId, MSTaskParam.CreateAddFileFidersFromRP, task.CreateAddFileFidersFromRP ? 1 : 0),
                task.CreateAddFileFidersFromRP ? new MSTaskParam(taskId, MSTaskParam.AddFileUseESign, task.AddFileUseESign ? 1 : 0) : null,
                task.CreateAddFileFidersFromRP && task.AddFileUseESign && task.AddFileESignId > 0 ? new MSTaskParam(taskId, MSTaskParam.AddFileESignId, task.AddFileESignId) : null,
                new MSTaskParam(taskId, MSTaskParam.TypeChooseMaketList, task.TypeChooseMaketList),
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseRuleMaketList, task.ChooseRuleMaketList) : null,
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseUzelMakeList, task.ChooseUzelMakeList) : null,
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseUzelSprav, task.ChooseUzelSprav) : null,
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseSpravValue, task.ChooseSpravValue) : null,
                new MSTaskParam(taskId, MSTaskParam.DataSourcesMaketList, task.DataSourcesMaketList)
            }).Where(p => p != null));

            // The statements are joined in order: update, node rename, delete, then insert.
            return dm.ExecCommand(string.Join(Environment.NewLine, query, queryForParent, queryDelFilds, queryParams));
        }

        /// <summary>
        /// Inserts a task row with default masks from Config, then a tree node under parentId;
        /// returns the new id or 0 on failure.
        /// </summary>
        public int AddNewTask(int parentId, int sortNum, string name = "") {
            int taskId = 0;

            // Only bits 2 and 4 (from Config) and bit 64 are set; every other option starts off.
            int flags = 0;
            flags = SetCBValue(flags, 2, Config.Instance.CommonMaket_CR);
            flags = SetCBValue(flags, 4, Config.Instance.CommonMaket_ld);
            flags = SetCBValue(flags, 64, true);

            // The id comes from dm.GetMaxInt on ms_tasks; the node id is obtained from
            // t_mailertree in the same way.
            taskId = dm.GetMaxInt("idtask", "ms_tasks");

            var query = $"INSERT INTO ms_tasks (idtask, date_mask, number_mask, decimal_separator, zero_value, combine_bitmap) VALUES ({taskId}, '{Config.Instance.CommonMaket_dm}', '{Config.Instance.CommonMaket_nm}', '{Config.Instance.CommonMaket_ds}', '{Config.Instance.CommonMaket_0}', {flags})";
            // The tree node is inserted only after the task insert succeeds, and its result does
            // not affect the return value.
            if (dm.ExecCommand(query)) {
                query = $"INSERT INTO t_mailertree (idnode, namenode, objref, parentref, sortnum) VALUES ({dm.GetMaxInt("idnode", "t_mailertree")}, '{EscapeSqlLiteral(name)}', {taskId}, {parentId}, {sortNum})";
                dm.ExecCommand(query);
            } else {
                taskId = 0;
            }
            return taskId;
        }

        /// <summary>
        /// Deletes a task's parameters, linked points and task row, after the user confirms and its
        /// archive records are removed. It returns false if the user cancels or either deletion
        /// fails.
        /// </summary>
        public bool RemoveTask(int taskId) {
            if (dm.Exists($"SELECT 1 FROM ms_archive WHERE idtask = {taskId}")) {
                // Anything but OK cancels the removal, and the cancellation is logged.
                if (MessageBox.Show(CommonResource.msgArcRecordFound, CommonResource.mAttention, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK) {
                    WWErrors.ToConsole(1, 0, CommonResource.logFailRemove);
                    return false;
                }
                if (!DelFromArchiveByTaskId(taskId)) {
                    WWErrors.ToConsole(1, 0, $"{CommonResource.logErrDelArcRecord}.");
                    Err.ShowError($"{CommonResource.cError}!", $"{CommonResource.logErrDelArcRecord}!");
                    return false;
                }
            }

            // Dependent rows in ms_tasksparam and ms_mailfiders are deleted before the task row,
            // all in one batch.
            var query = $@"
DELETE FROM ms_tasksparam WHERE idtask = {taskId};
DELETE FROM ms_mailfiders WHERE idtask = {taskId};
DELETE FROM ms_tasks WHERE idtask = {taskId};";

            if (dm.ExecCommand(query)) {
                return true;
            }
            WWErrors.ToConsole(1, 0, $"{CommonResource.logErrDelTask}.");
            Err.ShowError(CommonResource.cError, $"{CommonResource.logErrDelTask}!");
            return false;
        }

        /// <summary>
        /// Загрузка принятых точек учёта в задании
        /// </summary>
        public List<global::Common.FiderInfo> GetAcceptedFiders(int taskId) {
            // Joins each linked fider to its tree node, then through the node's parent bus
            // ('SHINA') to the parent object. Left joins keep fiders that have no bus, object or
            // meter. Rows come back in the task's sort order.
            var query = $@"
SELECT obj.nodename as nameobjects, f.idfiders, mf.codeinmaket, f.namefider, mf.direction, f.idtypefider, {MainVar.FuncPrefix}fgetfiderpath(f.idfiders, 0) as pathfider, sch.serial, mf.sortnum, f.eiccode, sch.callnum, ss.nametype
FROM t_fiders f
JOIN ms_mailfiders mf ON mf.idtask = {taskId} AND f.idfiders = mf.subelement_id AND mf.subelement_type = 'F'
JOIN t_conftree fid ON fid.objref = f.idfiders AND fid.typedenom in ('FIDER', 'CALCDATA')
LEFT JOIN t_conftree sh ON sh.idnode = fid.parentref AND sh.typedenom = 'SHINA'
LEFT JOIN t_conftree obj ON obj.idnode = sh.parentref AND obj.typedenom = 'OBJECT'
LEFT JOIN (SELECT idschet, serial, callnum, idsubtypeschet FROM t_schet) sch ON sch.idschet = {MainVar.FuncPrefix}fgetidschet(f.idfiders, null)
LEFT JOIN sp_usertypeschet ss on sch.idsubtypeschet = ss.idsubtype
ORDER BY mf.sortnum";
            var table = this.dmExecQryNE(query);
            // A null table gives null rather than an empty list. DBNull columns from the left
            // joins become empty strings, and IsCalcData is true when idtypefider is -2.
            return table == null ? null : table.Rows.Cast<DataRow>().Select(r => new global::Common.FiderInfo() {
                FiderObject = r["nameobjects"].ToString(),
                FiderCode = GetInt(r["idfiders"], 0),
                FiderCodeInMaket = r["codeinmaket"].ToString(),
                FiderName = r["namefider"].ToString(),
                Direction = MainVar.DirectionToStr(GetInt(r["direction"], 0)),
                IsCalcData = GetInt(r["idtypefider"], 0) == -2,
                FiderPath = r["pathfider"].ToString(),
                SerialNumber = r["serial"].ToString(),
                SortNum = r["sortnum"].ToString(),
                EIC = r["eiccode"].ToString(),
                CallNum = r["callnum"].ToString(),
                FiderType = r["nametype"].ToString()
            }).ToList();
        }

        /// <summary>
        /// Загрузка принятых точек учёта в задании
        /// </summary>
        public List<int> GetAcceptedNodes(int taskId) {
            // Returns the ids of the tree nodes linked to the task (subelement type 'N').
            var query = $"SELECT subelement_id FROM ms_mailfiders WHERE idtask = {taskId} AND subelement_type = 'N'";
            return dm.ExecQryNE(query).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["subelement_id"])).ToList();
        }

        public string GetRejectedFiders(int taskId) {
            // Finds fiders and calc-data points not linked to the task. For a user with role-based
            // access and a node list that is neither empty nor "0", the result is limited to that
            // list.
            var query = $@"
SELECT idfiders FROM t_fiders f
JOIN t_conftree ct ON ct.typedenom in ('FIDER', 'CALCDATA') AND ct.objref = f.idfiders
WHERE f.idfiders not in (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {taskId} AND subelement_type = 'F')" + (MainVar.UserInfo.useEcRole && MainVar.UserInfo.UzelFullListStr != "0" && MainVar.UserInfo.UzelFullListStr.Trim().Length > 0 ? $" AND idnode in ({MainVar.UserInfo.UzelFullListStr})" : string.Empty);
            // The ids come back as one string from GetStrObjectList, trimmed at both ends.
            return dm.GetStrObjectList(query).Trim();
        }

    }
}
