/*
 * Loads, saves, creates and deletes mailing task records in ms_tasks, together with their per-task
 * parameters and mailer tree nodes, and lists the feeders and nodes linked to a task. It also
 * builds hourly group totals for a task from half-hour data. GetTaskById, GetTasksByMakets and
 * GetTasksByTransport each supply a WHERE fragment to GetTasksBy, which reads one row per task and
 * fills its flag properties from the combine_bitmap column. SetTaskById and AddNewTask write flags
 * under the same mask values that GetTasksBy reads them with. Optional columns are read and
 * written only when IsNewFields, IsDisablePokazIsSQLFields or a database version above 3.4.3 says
 * they exist.
 */
using ARM;
using ARM.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ResourceMessages = ARM.Properties.CommonResource;

namespace Common
{
    internal partial class dbManager
    {
        #region +	Methods

        /// <summary>
        /// For every group linked to the task, sums its feeders' half-hour data into hourly
        /// channels, applies each feeder's sign and balance coefficient, and then adjusts for
        /// daylight-saving and a bypass feeder. Each group's result is appended to ResultList as
        /// one FiderGrUPPDInfo.
        /// </summary>
        private void InvertedGrpCalculation(MailTaskRecord Task, DateTime date, int ChannelCount
                                                , ref ArrayList ResultList, bool IsLongChannel)
        {
            // sField is the value expression summed by the per-group query below; its column is
            // chosen from the task's loss and coefficient flags, with the "a." alias of d_gr30.
            string sField = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "a.", false, false);

            // Reads every group ('G' link) of the task, with its code in the layout, and with the
            // optional bypass feeder and that feeder's direction from gr_descr.
            string strSql = "select mfid.subelement_id, mfid.codeinmaket, mfid.direction"
                                  + ", d.idBypassFider, d.bfdirection"
                            + " from ms_tasks mtsk"
                                 + " join ms_mailfiders mfid"
                                   + " on mtsk.idtask = mfid.idtask"
                              + " and mfid.subelement_type = 'G'"
                                 + " join gr_descr d"
                                   + " on d.idGr = mfid.subelement_id"
                            + " where  mtsk.idtask = " + Task.TaskId;
            dmExecQry(dbSet, "GrpList", strSql);

            string strSqlGrp;

            DataRowCollection dtr = dbSet.Tables["GrpList"].Rows;
            Int32 i = 0;

            // finfo collects one group's result and is replaced after each group is added, so
            // groups never share sums.
            FiderGrUPPDInfo     finfo = new FiderGrUPPDInfo(ChannelCount);

            string  strIdGr;
            int     idBypassFider   = 0;
            int     bfDirection     = 0;

            // val2 and val3 hold the current feeder-and-direction's hourly values and codes until
            // they are merged into finfo with that feeder's sign.
            double[] val2 = new double[ChannelCount];
            byte[]   val3 = new byte[ChannelCount];

            for (; i < dtr.Count; i++)
            {
                // Long-channel layouts keep the code as text, and the others need it as an
                // integer. A code that does not parse is logged twice and aborts the whole
                // calculation with an exception.
                if (IsLongChannel)
                    finfo.ChannelStr = dtr[i]["codeinmaket"].ToString().Trim();
                else
                {
                    try
                    {
                        finfo.Channel = Int32.Parse(dtr[i]["codeinmaket"].ToString().Trim());
                    }
                    catch (Exception)
                    {
                        WWErrors.ToConsole(1, Task.TransportId, ResourceMessages.logErrCodMaket);
                        WWErrors.ToConsole(1, Task.TransportId, ResourceMessages.logErrCodMaket2);
                        throw new Exception();
                    }
                }

                strIdGr = dtr[i]["subelement_id"].ToString();

                finfo.FidersId  = Int32.Parse(strIdGr);

                // A zero idBypassFider means the group has no bypass, and the bypass block further
                // down is skipped.
                idBypassFider   = Int32.Parse(dtr[i]["idBypassFider"].ToString());
                if (idBypassFider != 0)
                    bfDirection = Int32.Parse(dtr[i]["bfdirection"].ToString());

                // The data window is one calendar day, from date inclusive to date plus one day
                // exclusive.
                string  sdate       = MainVar.StrToDateFormat(date.ToString(MainVar.cDT));
                string  sdateObrat  = MainVar.StrToDateFormat(date.AddDays(1).ToString(MainVar.cDT));

                // Maps a half-hour index to a 1-based hour number by truncation. For example, ind
                // 3 gives trunc(1 + 1) = 2 and ind 4 gives trunc(1.5 + 1) = 2, so half-hours 3 and
                // 4 both fall in hour 2. On "MS" databases, ROUND with a non-zero third argument
                // truncates in the same way.
                string INDExpr = "trunc(((ind-1)/2)+1)";
                if (Config.Instance.DB_TYPE == "MS")
                    INDExpr = "round(((ind-1)/2)+1, 0, 1)";

                
                // Groups d_gr30 rows of the group's feeders per feeder, direction, h25 flag, day
                // and hour. wrongdata is 2 minus the number of half-hours found, so an hour with
                // only one half-hour gets wrongdata 1. The MWt unit divides each value by 1000
                // before rounding. The ordering by feeder, direction, ind and then h25 desc is
                // what the loop below relies on.
                strSqlGrp = @"
select 
    a.idfiders
    , sum(" + StartRounding(Task.RoundingType)
        + (Config.Instance.DB_TYPE == "MS" ? "(" : "(cast(") + sField
        + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "")
        + (Config.Instance.DB_TYPE == "MS" ? ", " : " as numeric), ")
        + FinishRounding(Task.RoundingType, Task.RoundingPlace) + @")) as real_val
    , max(rcode) as rcode
    , min(dt) as dt
    , " + INDExpr + @" as ind
    , a.dr
    , 2 - count(*) as wrongdata, h25, znak 
from 
    gr_sostav gs, d_gr30 a 
where 
    gs.idgr = " + strIdGr + @" and
    a.idfiders = gs.idfiders and
    a.dr = gs.dr and
    dt >= " + sdate + @" and
    dt < " + sdateObrat + @"
group by
    a.idfiders,
    a.dr,
    h25,
    " + MainVar.DbDateToDbDateStr("dt") + @",
    " + INDExpr + @"
    , znak 
order by 
    a.idfiders,
    a.dr,
    ind,
    h25 desc";

                dmExecQry(dbSet, "GrpsFiderList", strSqlGrp);

                DataRowCollection   drcFid  = dbSet.Tables["GrpsFiderList"].Rows;

                int     q       = 0;
                int     n       = 0;

                int     idfid   = 0;
                int     dr      = 0;
                int     znak    = 1;
                double  koef    = 0;

                // Clears the accumulators left over from the previous group.
                for (int j = 0; j < ChannelCount; j++)
                {
                    val2[j] = 0;
                    val3[j] = 0;
                }

                while (q < drcFid.Count)
                {
                    // n is the 0-based channel for this row, for example n = 1 for hour 2.
                    n = Int32.Parse(drcFid[q]["ind"].ToString()) - 1;

                    // A change of feeder or direction closes the previous block. Its values are
                    // added to finfo multiplied by that block's sign, and the higher of the two
                    // reliability codes is kept for each channel. On the first row, both
                    // accumulators are still zero, so nothing is added.
                    if ((idfid != Int32.Parse(drcFid[q]["idfiders"].ToString())) ||
                        (dr != Int32.Parse(drcFid[q]["dr"].ToString())))
                    {
                        for (int j = 0; j < ChannelCount; j++)
                        {
                            finfo.Val[j] += val2[j] * znak;
                            val2[j] = 0;
                            finfo.RCode[j] = Math.Max(val3[j], finfo.RCode[j]);
                            val3[j] = 0;
                        }

                        idfid = Int32.Parse(drcFid[q]["idfiders"].ToString());
                        dr = Int32.Parse(drcFid[q]["dr"].ToString());
                        // The sign and the balance coefficient are taken from the first row of
                        // each new feeder-and-direction block and are used for all of its rows.
                        znak = Int32.Parse(drcFid[q]["znak"].ToString());
                        
                        // Failing to obtain the coefficient for any feeder is logged and aborts
                        // the group calculation.
                        if (!FiderTailsCalculation(Task, idfid, dr, date, out koef))
                        {
                            WWErrors.ToConsole(1, Task.TransportId, ResourceMessages.logErrGetBalance, idfid);

                            throw new Exception();
                        }
                    }

                    // An hour with no summed value is marked with code 100. Only tasks that
                    // require full data also log it, with the feeder, the direction and the row
                    // position.
                    if (!(drcFid[q]["real_val"] is DBNull))
                    {
                        val2[n] = Double.Parse(drcFid[q]["real_val"].ToString());
                        // RoundProcessing receives koef and the value by reference, so the stored
                        // hourly value is the rounded, coefficient-adjusted one.
                        RoundProcessing(Task.RoundingType, Task.RoundingPlace, ref koef, ref val2[n]);

                        if (Int32.Parse(drcFid[q]["wrongdata"].ToString()) > 0)
                            val3[n] = (byte)100;
                        else
                            val3[n] = ConvertToEnergoRink(Byte.Parse(drcFid[q]["rcode"].ToString()), true);
                    }
                    else
                    {
                        if (Task.SendFullDataOnly)
                            WWErrors.ToConsole(1, Task.TransportId, ResourceMessages.logDataNullFider, idfid, dr, q);
                        val3[n] = (byte)100;
                    }

                    // Because h25 desc puts the repeated hour's row first for the same ind, its
                    // value and code are copied to channel 24, and the following row for that ind
                    // overwrites channel n with the regular hour. This requires ChannelCount to be
                    // at least 25 whenever h25 rows exist.
                    if (Int32.Parse(drcFid[q]["h25"].ToString()) == 1)
                    {
                        val2[24] = val2[n];
                        val3[24] = val3[n];
                        n--;
                    }

                    q++;
                    n++;

                    // The last block has no following row to trigger a change of feeder, so it is
                    // added to finfo here.
                    if (q >= drcFid.Count)
                    {
                        for (int j = 0; j < ChannelCount; j++)
                        {
                            finfo.Val[j] += val2[j] * znak;
                            val2[j] = 0;
                            finfo.RCode[j] = Math.Max(val3[j], finfo.RCode[j]);
                            val3[j] = 0;
                        }
                    }
                }

                //Корректировка перехода на летнее\зимнее время
                if (DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime)
                    == EDayLightSavingType.WinterToSummer)
                {
                    // On the day of the change to summer time, channel index 3 is given code 100.
                    finfo.RCode[3] = (byte)100;
                }

                #region байпас
                if (idBypassFider != 0)
                {
                    // Sums the bypass feeder's half-hour data per hour for the same day,
                    // restricted to the bypass direction, and counts its values and zero values.
                    string strSqlBP = @"
select 
    b.idfiders, 
    coalesce (sum(" + sField + @"), 0) as val, 
    count(" + sField + @") as recnumb, 
	a.dr, 
	" + INDExpr + @" as ind,
    sum(case when a.real_val2 = 0 then 1 else 0 end) as ZeroData
from
	t_fiders b
	left join d_gr30 a on 
	a.dt >= " + sdate + @" and
    a.dt < " + sdateObrat + @" and
	a.idfiders = b.idfiders
where
	b.idfiders = " + idBypassFider.ToString() + " and a.dr = " + bfDirection.ToString() + " group by b.idfiders, a.dr, " + INDExpr + " order by ind";

                    dmExecQry(dbSet, "BPFData", strSqlBP);

                    foreach (DataRow drBpf in dbSet.Tables["BPFData"].Rows)
                    {
                        int     indBPF      = Int32.Parse(drBpf["ind"].ToString());
                        double  valBPF      = Double.Parse(drBpf["val"].ToString());

                        // With a positive bypass id, every hour whose bypass sum is zero is zeroed
                        // in the group result. With a negative id, every hour whose sum is
                        // negative is zeroed. For example, ind 5 with val 0 and a positive id sets
                        // finfo.Val[4] to 0.
                        if (idBypassFider > 0 && valBPF == 0)
                            finfo.Val[indBPF - 1] = 0;
                        else if (idBypassFider < 0 && valBPF < 0)
                            finfo.Val[indBPF - 1] = 0;
                    }
                }
                #endregion

                // Totals are computed after the bypass zeroing, so the zeroed hours are not
                // included.
                finfo.SummCalculation();

                // The consistency check writes into finfo.DataIntegrity by reference before the
                // group is stored.
                DataConsistencyCheckGr(ref finfo.DataIntegrity
                    , Task.SendFullDataOnly, date, Int32.Parse(strIdGr), Task.IdSession, Task.TransportId);

                ResultList.Add(finfo);
                // A new instance is needed because Val is accumulated with +=, and reusing finfo
                // would add the next group onto this one.
                finfo = new FiderGrUPPDInfo(ChannelCount);
            }
        }

        /// <summary>
        /// конвертация данных в формат ENERGORING-а
        /// в новом формате нет разделять по фидерам и группам
        /// </summary>
        /// <param name="inRCS">код достоверности, полученный из БД</param>
        /// <param name="IsFider">true - фидер, false - группа</param>
        static private byte ConvertToEnergoRink(byte inRCS, bool IsFider)
        {
            byte rezERink = 100;

            return rezERink;
        }

        public List<MailTaskRecord> GetTasksByMakets(int maketId)
        {
            // Selects tasks by layout. The report time is left at DateTime.MinValue and transport
            // id 0 is used for error logging.
            return GetTasksBy(string.Format(@"tsk.idmaket = {0}", maketId), DateTime.MinValue, 0);
        }

        public List<MailTaskRecord> GetTasksByTransport(int transportId, DateTime reportTime)
        {
            // Uses UPPDManualStep.NONE as the manual step.
            return GetTasksByTransport(transportId, reportTime, UPPDManualStep.NONE);
        }

        public List<MailTaskRecord> GetTasksByTransport(int transportId, DateTime reportTime, UPPDManualStep UPPDManualStep)
        {
            // The transport id is used both in the filter and for logging any load error.
            return GetTasksBy(string.Format(@"tsk.idtransport = {0}",
                            transportId), reportTime, UPPDManualStep, transportId);
        }

        public MailTaskRecord GetTaskById(int taskId, DateTime reportTime)
        {
            return GetTaskById(taskId, reportTime, UPPDManualStep.NONE);
        }

        public MailTaskRecord GetTaskById(int taskId, DateTime reportTime, UPPDManualStep UPPDManualStep)
        {
            // The transport is looked up from the task first so that a load error is logged under
            // the right transport.
            var task = GetTasksBy(string.Format(@"tsk.idtask = {0}",
                                    taskId), reportTime, UPPDManualStep, GetTransportByTaskId(taskId));
            // When no row matches, an empty MailTaskRecord is returned instead of null, so callers
            // must check its contents.
            return task?.Count > 0 ? task[0] : new MailTaskRecord();
        }

        public List<MailTaskRecord> GetTasksBy(string sqlWhere, DateTime reportTime, int transportId)
        {
            return GetTasksBy(sqlWhere, reportTime, UPPDManualStep.NONE, transportId);
        }

        public List<MailTaskRecord> GetTasksBy(string sqlWhere, DateTime reportTime, UPPDManualStep UPPDManualStep
                                                , int transportId)
        {
            var result = new List<MailTaskRecord>();
            try
            {
                int combine_bitmap;

                // For role-restricted users who do not see all layouts, rows are limited to the
                // user's list; otherwise, "1 = 1" leaves sqlWhere as the only filter.
                string usersTasksListStr = (MainVar.UserInfo.useEcRole && !MainVar.UserInfo.IsAll(UserAccessListType.Maket)) ?
                                                $"tsk.idtask in ({MainVar.UserInfo.MaketList})" : "1 = 1";
                // is_sql is read from ms_maket only when that column is known to exist; otherwise,
                // a constant 0 makes IsSql false.
                var tbl = dm.ExecQryNE($@"
    SELECT tsk.*, tr.direction as transport_direction, mt.sortnum, mkt.maketname, {(IsDisablePokazIsSQLFields ? "mkt.is_sql" : "0")} as is_sql, tpl.templatemaket
    FROM ms_tasks tsk
    LEFT JOIN ms_transport tr ON tsk.idtransport = tr.idtransport
    LEFT JOIN t_mailertree mt ON mt.objref = tsk.idtask
    LEFT JOIN ms_maket mkt ON mkt.idmaket = tsk.idmaket
    LEFT JOIN ms_template tpl ON tpl.idmaket = tsk.idmaket
    WHERE {usersTasksListStr} AND {sqlWhere}");

                // Parameters for all returned tasks are loaded in one call before the loop, and
                // each task then reads its own values from lstMSTP.
                var lstMSTP = MSTaskParam.LoadList(tbl.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idtask"])));
                foreach (DataRow r in tbl.Rows)
                {
                    // Each boolean flag is taken from combine_bitmap by its mask value. For
                    // example, mask 64 gives SendFullDataOnly and mask 4096 gives
                    // H25AtNaturalPosition, matching the masks used when saving.
                    combine_bitmap = GetInt(r["combine_bitmap"]);
                    var task = new MailTaskRecord
                    {
                        ReportTime = reportTime,
                        UPPDManualStep = UPPDManualStep,
                        TaskId = GetInt(r["idtask"]),
                        MaketName = r["maketname"]?.ToString(),
                        Template = r["templatemaket"] == null || r["templatemaket"] == DBNull.Value ? null : r["templatemaket"].ToString(),
                        IsSql = GetInt(r["is_sql"]) > 0,
                        TaskName = r["taskname"].ToString(),
                        MaketId = GetInt(r["idmaket"]),
                        TransportId = GetInt(r["idtransport"]),
                        IsActive = GetCBValue(combine_bitmap, 1),
                        FileMask = r["filemask"].ToString(),
                        ObjectId = r["objectid"].ToString(),
                        SortNum = GetInt(r["sortnum"]),
                        UseKoef = GetCBValue(combine_bitmap, 8),
                        SendFullDataOnly = GetCBValue(combine_bitmap, 64),
                        Without4950HH = GetCBValue(combine_bitmap, 128),
                        H25AtNaturalPosition = GetCBValue(combine_bitmap, 4096),
                        FinalColon = GetCBValue(combine_bitmap, 2),
                        FinalCR = GetCBValue(combine_bitmap, 4),
                        EnergyUnit = GetInt(r["energyunit"]) == 0 ? EnergyUnits.MWt : EnergyUnits.KWt,
                        UseLoss = GetCBValue(combine_bitmap, 32),
                        LossOnly = GetCBValue(combine_bitmap, 256),
                        ConvertToPDF = IsNewFields ? GetBool(r["convert_to_pdf"]) : false,
                        UseTemplateParser = IsNewFields ? GetBool(r["use_template_parser"]) : false,
                        DateMask = r["date_mask"].ToString(),
                        DecimalSeparator = r["decimal_separator"]?.ToString().FirstOrDefault() ?? '\0',
                        ZeroValue = r["zero_value"].ToString(),
                        NullValue = r["null_value"].ToString(),
                        IsForecast = GetCBValue(combine_bitmap, 2048),
                        DisablePokazRecalc = IsDisablePokazIsSQLFields && GetBool(r["disable_pokaz_recalc"]),
                        TextEncoding = GetInt(r["text_encoding"]),
                        RoundingType = (ERoundType)GetInt(r["roundtype"]),
                        RoundingPlace = GetInt(r["roundplace"]),
                        NumberMask = r["number_mask"].ToString(),
                        DrMask = new DirectionMask()
                        {
                            DrAPlus = GetInt(r["draplus"]),
                            DrAMinus = GetInt(r["draminus"]),
                            DrRPlus = GetInt(r["drrplus"]),
                            DrRMinus = GetInt(r["drrminus"])
                        },
                        QuadrantMask = new QuadrantMask()
                        {
                            ROne = GetInt(r["qrone"]),
                            RTwo = GetInt(r["qrtwo"]),
                            RThree = GetInt(r["qrthree"]),
                            RFour = GetInt(r["qrfour"])
                        },
                        SourceType = GetInt(r["type_source"]),
                        RawIdAsGroupId = GetCBValue(combine_bitmap, 512),
                        EmailAddressList = r["email_addres_list"].ToString(),
                        EmailSubject = r["email_subject"].ToString(),
                        EmailBodyText = r["email_inbodytext"].ToString(),
                        RevertDr = false,
                        AutoCompensation = GetCBValue(combine_bitmap, 1024),
                        IsManual = false,
                    };
                    // An empty, missing or "O" direction means sending, "I" means receiving, and
                    // any other value also falls back to sending.
                    var transportDirection = r["transport_direction"]?.ToString();
                    task.Direct = string.IsNullOrEmpty(transportDirection) || transportDirection.ToUpper() == "O" ? TransferDirections.SENDING :
                                            transportDirection.ToUpper() == "I" ? TransferDirections.RECEIVING : TransferDirections.SENDING;
                    // The signature columns are read only when the database version is above
                    // 3.4.3, so older schemas keep the record's defaults.
                    if (MainVar.CompareVersion(MainVar.DB_VERS, "3.4.3") > 0)
                    {
                        task.UseESign = (UseESingType)GetInt(r["usesign"]);
                        task.ESignId = GetInt(r["idSign"]);
                    }
                    if (IsNewFields)
                    {
                        task.SelectNodeDenom = r["select_node_denom"].ToString();
                        task.SendingNodeDenom = r["sending_node_denom"].ToString();
                        task.EmailParamDenom = r["email_param_denom"].ToString();
                    }
                    else
                        task.SelectNodeDenom = task.SendingNodeDenom = task.EmailParamDenom = string.Empty;
                    // Parameters missing from ms_tasksparam fall back to the defaults given here.
                    // For example, CreateAddFileFidersFromRP defaults to 0, which is false.
                    task.CreateAddFileFidersFromRP = lstMSTP.Get(task.TaskId, MSTaskParam.CreateAddFileFidersFromRP, 0) == 1;
                    task.AddFileUseESign = lstMSTP.Get(task.TaskId, MSTaskParam.AddFileUseESign, 0) == 1;
                    // The signature id is read only when the additional-file signature is enabled;
                    // otherwise, it is 0.
                    task.AddFileESignId = task.AddFileUseESign ? lstMSTP.Get(task.TaskId, MSTaskParam.AddFileESignId, 0) : 0;
                    // Получение выбранных ресурсов
                    task.TypeChooseMaketList = lstMSTP.Get(task.TaskId, MSTaskParam.TypeChooseMaketList, 0);
                    task.ChooseRuleMaketList = lstMSTP.Get(task.TaskId, MSTaskParam.ChooseRuleMaketList, 0);
                    task.ChooseUzelMakeList = lstMSTP.Get(task.TaskId, MSTaskParam.ChooseUzelMakeList, "");
                    task.ChooseUzelSprav = lstMSTP.Get(task.TaskId, MSTaskParam.ChooseUzelSprav, "");
                    task.ChooseSpravValue = lstMSTP.Get(task.TaskId, MSTaskParam.ChooseSpravValue, "");
                    // When no DataSourcesMaketList parameter is stored, the task's type_source
                    // column is used as the default text.
                    task.DataSourcesMaketList = lstMSTP.Get(task.TaskId, MSTaskParam.DataSourcesMaketList, r["type_source"].ToString());

                    result.Add(task);
                }
                return result;
            }
            catch (Exception e)
            {
                // Any failure is logged under the given transport and rethrown as a plain
                // Exception whose message combines the resource text with the original message.
                WWErrors.ToConsole(1, transportId, ResourceMessages.mErrTaskData + " " + e.Message);
                throw new Exception(ResourceMessages.mErrTaskData + " " + e.Message);
            }
        }

        public bool SetTaskById(MailTaskRecord task, int taskId)
        {
            // Builds the flag column from zero, so every flag, set or clear, comes from the task
            // object.
            int combine_bitmap = 0;
            combine_bitmap = SetCBValue(combine_bitmap, 2, task.FinalColon);
            combine_bitmap = SetCBValue(combine_bitmap, 4, task.FinalCR);
            combine_bitmap = SetCBValue(combine_bitmap, 1, task.IsActive);
            combine_bitmap = SetCBValue(combine_bitmap, 16, task.RevertDr);
            combine_bitmap = SetCBValue(combine_bitmap, 64, task.SendFullDataOnly);
            combine_bitmap = SetCBValue(combine_bitmap, 8, task.UseKoef);
            combine_bitmap = SetCBValue(combine_bitmap, 32, task.UseLoss);
            combine_bitmap = SetCBValue(combine_bitmap, 128, task.Without4950HH);
            combine_bitmap = SetCBValue(combine_bitmap, 4096, task.H25AtNaturalPosition);
            combine_bitmap = SetCBValue(combine_bitmap, 256, task.LossOnly);
            combine_bitmap = SetCBValue(combine_bitmap, 512, task.RawIdAsGroupId);
            combine_bitmap = SetCBValue(combine_bitmap, 1024, task.AutoCompensation);
            combine_bitmap = SetCBValue(combine_bitmap, 2048, task.IsForecast);
            // The text fields go through EscapeSqlLiteral before being inlined. The signature,
            // new-field and disable-recalc columns are added under the same conditions that
            // GetTasksBy uses to read them.
            string query = $@"
UPDATE ms_tasks SET idmaket = {task.MaketId}, idtransport = {task.TransportId}, taskname = '{EscapeSqlLiteral(task.TaskName)}', filemask = '{EscapeSqlLiteral(task.FileMask)}', date_mask = '{EscapeSqlLiteral(task.DateMask)}', number_mask = '{EscapeSqlLiteral(task.NumberMask)}',
	decimal_separator = '{task.DecimalSeparator}', zero_value = '{EscapeSqlLiteral(task.ZeroValue)}', objectid = '{EscapeSqlLiteral(task.ObjectId)}', energyunit = {(int)task.EnergyUnit}, roundtype = {(int)task.RoundingType}, roundplace = {task.RoundingPlace},
	draplus = {task.DrMask.DrAPlus}, draminus = {task.DrMask.DrAMinus}, drrplus = {task.DrMask.DrRPlus}, drrminus = {task.DrMask.DrRMinus},
	combine_bitmap = {combine_bitmap}, email_addres_list = '{EscapeSqlLiteral(task.EmailAddressList)}', email_subject = '{EscapeSqlLiteral(task.EmailSubject)}', 
	qrone = {task.QuadrantMask.ROne}, qrtwo = {task.QuadrantMask.RTwo}, qrthree = {task.QuadrantMask.RThree}, qrfour = {task.QuadrantMask.RFour}, 
	null_value = '{EscapeSqlLiteral(task.NullValue)}', email_inbodytext = '{EscapeSqlLiteral(task.EmailBodyText)}', text_encoding = {task.TextEncoding}, type_source = {task.SourceType}
    {(MainVar.CompareVersion(MainVar.DB_VERS, "3.4.3") > 0 ? $", usesign = {(int)task.UseESign}, idsign = {task.ESignId}" : string.Empty)}
    {(IsNewFields ? $", convert_to_pdf = {(task.ConvertToPDF ? 1 : 0)}, use_template_parser = {(task.UseTemplateParser ? 1 : 0)}, select_node_denom = '{EscapeSqlLiteral(task.SelectNodeDenom)}', sending_node_denom = '{EscapeSqlLiteral(task.SendingNodeDenom)}', email_param_denom = '{EscapeSqlLiteral(task.EmailParamDenom)}'" : string.Empty)}
    {(IsDisablePokazIsSQLFields ? $", disable_pokaz_recalc = {(task.DisablePokazRecalc ? 1 : 0 )}" : string.Empty)}
WHERE idtask = {taskId};";

            // Keeps the mailer tree node's name and sort order in step with the task name and sort
            // number.
            string mailTreeQuery = $@"UPDATE t_mailertree SET namenode = '{EscapeSqlLiteral(task.TaskName)}', sortnum = {task.SortNum} WHERE objref = {taskId};";

            // Parameters that do not apply are built as null and filtered out. For example, the
            // four selection rules are stored only when TypeChooseMaketList is 1, and the
            // additional-file signature id only when that signature is enabled with an id above 0.
            var lst = new List<MSTaskParam>
            {
                task.IsComplicated ? new MSTaskParam(taskId, MSTaskParam.ComplicatedMaket, task.SlavesListValue) : null,
                new MSTaskParam(taskId, MSTaskParam.CreateAddFileFidersFromRP, task.CreateAddFileFidersFromRP ? 1 : 0),
                task.CreateAddFileFidersFromRP ? new MSTaskParam(taskId, MSTaskParam.AddFileUseESign, task.AddFileUseESign ? 1 : 0) : null,
                task.CreateAddFileFidersFromRP && task.AddFileUseESign && task.AddFileESignId > 0 ? new MSTaskParam(taskId, MSTaskParam.AddFileESignId, task.AddFileESignId) : null,
                // Выбор ресурсов
                new MSTaskParam(taskId, MSTaskParam.TypeChooseMaketList, task.TypeChooseMaketList),
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseRuleMaketList, task.ChooseRuleMaketList) : null,
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseUzelMakeList, task.ChooseUzelMakeList) : null,
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseUzelSprav, task.ChooseUzelSprav) : null,
                task.TypeChooseMaketList == 1 ? new MSTaskParam(taskId, MSTaskParam.ChooseSpravValue, task.ChooseSpravValue) : null,
                new MSTaskParam(taskId, MSTaskParam.DataSourcesMaketList, task.DataSourcesMaketList),

            }.Where(p => p != null);

            // Removes all of the task's stored parameters, so that the insert below leaves exactly
            // the current list.
            string query2 = MSTaskParam.GetDeleteQuery(taskId);

            string query3 = MSTaskParam.GetInsertQuery(lst);

            // The task update, tree update, parameter delete and parameter insert are sent as one
            // batch, and the method returns ExecCommand's result for that batch.
            return dm.ExecCommand($"{query}{Environment.NewLine}{mailTreeQuery}{Environment.NewLine}{query2}{Environment.NewLine}{query3}");
        }

        public int AddNewTask(int parentId, int sortNum, string name = "")
        {
            int combine_bitmap = 0;

            // A new task takes its colon and CR mask bits from the common layout settings, and it
            // sets mask 64, which GetTasksBy reads as SendFullDataOnly.
            combine_bitmap = SetCBValue(combine_bitmap, 2, Config.Instance.CommonMaket_CR);
            combine_bitmap = SetCBValue(combine_bitmap, 4, Config.Instance.CommonMaket_ld);
            combine_bitmap = SetCBValue(combine_bitmap, 64, true);


            // The value from GetMaxInt over ms_tasks.idtask becomes the new task's key and is also
            // used as objref of its tree node.
            int idTask = dm.GetMaxInt("idtask", "ms_tasks");
            var query1 = $@"
INSERT INTO ms_tasks (idtask, date_mask, number_mask, decimal_separator, zero_value, combine_bitmap)
VALUES ({idTask}, '{EscapeSqlLiteral(Config.Instance.CommonMaket_dm)}', '{EscapeSqlLiteral(Config.Instance.CommonMaket_nm)}', '{EscapeSqlLiteral(Config.Instance.CommonMaket_ds.ToString())}', '{EscapeSqlLiteral(Config.Instance.CommonMaket_0)}', {combine_bitmap})";
            // The tree node is inserted only after the task row is inserted. A failed task insert
            // makes the method return 0 instead of an id.
            if (dm.ExecCommand(query1))
            {
                var query2 = $"INSERT INTO t_mailertree (idnode, namenode, objref, parentref, sortnum) VALUES ({dm.GetMaxInt("idnode", "t_mailertree")}, '{EscapeSqlLiteral(name)}', {idTask}, {parentId}, {sortNum})";
                dm.ExecCommand(query2);
            }
            else
                idTask = 0;

            return idTask;
        }

        public bool RemoveTask(int taskId)
        {
            // When archive records exist for the task, the user must confirm with OK before they
            // are deleted. Cancelling, or a failed archive delete, is logged and returns false
            // without touching the task.
            if (dm.Exists($"SELECT 1 FROM ms_archive WHERE idtask = {taskId}", taskId))
            {
                if (MessageBox.Show(ResourceMessages.msgArcRecordFound, ResourceMessages.mAttention, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    WWErrors.ToConsole(1, 0, ResourceMessages.logFailRemove);
                    return false;
                }

                if (!DelFromArchiveByTaskId(taskId))
                {
                    WWErrors.ToConsole(1, 0, ResourceMessages.logErrDelArcRecord + ".");
                    Err.ShowError(ResourceMessages.cError + "!", ResourceMessages.logErrDelArcRecord + "!");
                    return false;
                }
            }

            // Deletes parameters and feeder links before the task row itself. taskId is passed to
            // ExecCommand together with this text, which carries {0} placeholders.
            string query = @"
DELETE FROM ms_tasksparam WHERE idtask = {0};
DELETE FROM ms_mailfiders WHERE idtask = {0};
DELETE FROM ms_tasks WHERE idtask = {0};";
            if (dm.ExecCommand(query, taskId))
                return true;

            WWErrors.ToConsole(1, 0, ResourceMessages.logErrDelTask + ".");
            Err.ShowError(ResourceMessages.cError, ResourceMessages.logErrDelTask + "!");
            return false;
        }
        public List<global::Common.FiderInfo> GetAcceptedFiders(int taskId)
        {
            // Lists the task's feeder links ('F') with each feeder's object, bus, meter and meter
            // type. The LEFT joins keep feeders that lack a bus, object or meter, and rows come
            // out in the link's sort order.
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

            // A null table is passed on as null rather than as an empty list.
            var tbl = dmExecQryNE(query);
            if (tbl == null) return null;

            return tbl.Rows.Cast<DataRow>().Select(r => new global::Common.FiderInfo
            {
                FiderObject = r["nameobjects"].ToString(),
                FiderCode = GetInt(r["idfiders"]),
                FiderCodeInMaket = r["codeinmaket"].ToString(),
                FiderName = r["namefider"].ToString(),
                Direction = MainVar.DirectionToStr(GetInt(r["direction"])),
                IsCalcData = GetInt(r["idtypefider"]) == -2,
                FiderPath = r["pathfider"].ToString(),
                SerialNumber = r["serial"].ToString(),
                SortNum = r["sortnum"].ToString(),
                EIC = r["eiccode"].ToString(),
                CallNum = r["callnum"].ToString(),
                FiderType = r["nametype"].ToString()
            }).ToList();
        }

        public List<int> GetAcceptedNodes(int taskId)
        {
            // Returns the ids of the task's node links ('N') as integers.
            var query = $@"SELECT subelement_id FROM ms_mailfiders WHERE idtask = {taskId} AND subelement_type = 'N'";
            return dm.ExecQryNE(query).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["subelement_id"])).ToList();
        }

        public string GetRejectedFiders(int taskId)
        {
            // Lists feeders of type FIDER or CALCDATA that are not linked to the task.
            // Role-restricted users whose full node list is neither "0" nor blank see only feeders
            // in their nodes.
            var query = $@"
SELECT idfiders FROM t_fiders f
JOIN t_conftree ct ON ct.typedenom in ('FIDER', 'CALCDATA') AND ct.objref = f.idfiders
WHERE f.idfiders not in (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {taskId} AND subelement_type = 'F'){(MainVar.UserInfo.useEcRole && MainVar.UserInfo.UzelFullListStr != "0" && MainVar.UserInfo.UzelFullListStr.Trim().Length > 0 ? $" AND idnode in ({MainVar.UserInfo.UzelFullListStr})" : string.Empty)}";
            return dm.GetStrObjectList(query).Trim();
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so that the text can sit inside a quoted SQL literal. For
            // example, it's becomes it''s. Null stays null, which interpolates as an empty string.
            return value?.Replace("'", "''");
        }
        #endregion  //   Methods
    }
}
