/*
 * Evaluates stored feeder scripts at data timestamps and writes their results and notification
 * tasks back to the database. ExecuteScripts selects active, non-empty scripts linked to the
 * feeders' nodes and passes each to internalExecScript. That method picks a start time, lists
 * distinct timestamps from the table for the script type, evaluates the script at each through
 * ecCalc.ExecuteScript and collects SQL. OnNewScriptResult adds SMS and e-mail tasks plus a result
 * row for each non-zero result. OnScriptEnd stores the last processed time that getLastScriptDate
 * later reads, and each script's commands run as one batch between OraBegin and OraEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace ARM
{
    /// <summary>
    /// Функции выполнения скриптов
    /// </summary>
    public static class ScriptFunc
    {
        /// <summary>
        /// Глубина скрипта при вычислении последней даты
        /// </summary>
        public static int MAX_DEEP = 15;

        /// <summary>
        /// Коды rcode, по которым отбираются данные ресурсов
        /// </summary>
        public enum codeType
        {
            /// <summary>
            /// QUALITY, APC and FORCED form the allowed rcode set for type 2 and type 5 scripts on
            /// feeders whose type is -2; CTRL rows are excluded from the type 2 timestamp list.
            /// </summary>
            QUALITY = 107,
            APC = 108,
            FORCED = 109,
            CTRL = 113
        }

        /// <summary>
        /// Экземпляр DM
        /// </summary>
        public static DM dm = MainVar.localDM;

        /// <summary>
        /// Запустить на выполнение все скрипты для указанных фидеров
        /// </summary>
        /// <param name="fiders">фидеры</param>
        /// <param name="bDate">нижее ограничение по дате</param>
        /// <param name="eDate">верхнее ограничение по дате</param>
        /// <param name="logger"></param>
        /// <returns>при ошибки возвращает код</returns>
        public static Exception ExecuteScripts(string fiders, DateTime? bDate, DateTime? eDate, ecLogger logger = null)
        {
            // The dm field initializer may have read localDM before it was set, so it is read
            // again here; if it is still null this method throws instead of returning the
            // exception.
            if (dm == null)
                dm = MainVar.localDM;

            if (dm == null)
                throw new Exception(Properties.CommonResource.exDMisnull);
            try
            {
                // The fiders string goes into the IN list as given, so it must be comma-separated
                // ids; FuncPrefix and CrossApply fill the database-specific parts of the nodetree
                // join, and ordering by s_id runs scripts in id order.
                DataTable dt = dm.ExecQry(@"SELECT t.objref fiderid,s.* FROM t_script s,t_conftree t {2} {1}nodetree(t.idnode, 2) nt,t_script_nodes n
WHERE t.objref in ({0}) AND t.typedenom in ('FIDER','CALCDATA','LINK')
AND n.idnode=nt.id AND n.isactive = 1 AND s.s_id=n.s_ref AND s.s_active=1 AND s.s_text!='' ORDER BY s.s_id"
                    , fiders, MainVar.FuncPrefix, MainVar.CrossApply);

                if (dt != null)
                {
                    //запускаем скрипты
                    foreach (DataRow row in dt.Rows)
                    {
                        string s_text = row["s_text"]?.ToString().Trim();
                        if (!string.IsNullOrEmpty(s_text))
                        {
                            // Each row pairs one script with one feeder, so a script attached to
                            // several feeders runs once per feeder.
                            int fiderId = Convert.ToInt32(row["fiderid"]);
                            int scriptId = Convert.ToInt32(row["s_Id"]);
                            short sType = Convert.ToInt16(row["s_type"]);
                            int? subtype = null;
                            // The subtype column is read only when UseScriptSubtype is set; a
                            // DBNull value leaves subtype null, which means no subtype filter.
                            if (MainVar.UseScriptSubtype)
                            {
                                var o = row["subtype"];
                                if (!(o is DBNull)) subtype = Convert.ToInt32(o);
                            }

                            if (logger != null)
                                logger.ToLog($"Exec script fider={fiderId} s_id={scriptId} s_type={sType} dt={(bDate.HasValue ? bDate.Value.ToString(MainVar.cDTime) : "-")}");

                            // An exception from a script reaches the outer catch, which ends the
                            // loop, so the remaining scripts are skipped and that exception is
                            // returned.
                            internalExecScript(fiderId, scriptId, sType, s_text, bDate, eDate, logger, subtype);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are returned rather than thrown; a null return means every selected
                // script ran.
                return exc;
            }
            return null;
        }

        /// <summary>
        /// Запустить на выполнение скрипта
        /// </summary>
        /// <param name="fiderId">фидер</param>
        /// <param name="scriptId">id скрипта</param>
        /// <param name="sType"> тип (0-по времени,1-качество,2-30минутки,3-авточтение,4-журнал,5-архив 10 минутки)</param>
        /// <param name="script">код</param>
        /// <param name="bDate">начальная дата</param>
        /// <param name="eDate">Конечная дата</param>
        /// <param name="subtype"></param>
        /// <param name="logger"></param>
        private static void internalExecScript(int fiderId, int scriptId, short sType, string script,
                                DateTime? bDate, DateTime? eDate
                                , ecLogger logger = null, int? subtype = null)
        {
            try
            {
                DateTime lastScrDate;
                // Example: a bDate of 10:00:00 gives 09:59:59, so the strict dt> filters below
                // still include 10:00:00 itself.
                if (bDate.HasValue)
                {
                    DateTime dBdt = bDate.Value;
                    lastScrDate = dBdt.AddSeconds(-1);
                }
                else
                    lastScrDate = getLastScriptDate(fiderId, scriptId);

                string table = string.Empty, fld = string.Empty, fld2 = string.Empty, selection;
                // Type 0 evaluates once at the current time: the selection yields a single row
                // holding now, formatted through the database's dual-table idiom.
                if (sType == 0)//по текущему времени
                {
                    lastScrDate = DateTime.Now;

                    selection = string.Format("select {0} as dt{1}", MainVar.DateToDateTimeFormat(lastScrDate), MainVar.OraDual);
                }
                else
                {
                    if (sType == 1) // по качеству
                    {
                        table = "d_Quality";

                        // Subtype -1 keeps idparam below 100, subtypes 0 to 5 keep the parameters
                        // of that sp_quality group, and any other value adds no filter.
                        if (subtype != null)
                        {
                            switch (subtype.Value)
                            {
                                case -1:
                                    fld2 = " and idparam<100";
                                    break;

                                case 0: 
                                case 1: 
                                case 2: 
                                case 3: 
                                case 4: 
                                case 5:
                                    fld2 = string.Format(" and idparam in (select idparam from sp_quality where typeparam={0})", subtype);
                                    break;
                            }
                        }
                    }
                    else
                    if (sType == 2) // 30-минутки
                    {
                        // Only feeders whose idtypefider is -2 get the rcode restriction; other
                        // feeders read every rcode.
                        table = "d_Gr30";
                        //поэтому только для ресурсов убираем исключенные параметры
                        if (dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", new object[] { fiderId }) == -2)
                            fld2 = string.Format(" and rcode in ({0}, {1}, {2})", (int)codeType.FORCED, (int)codeType.QUALITY, (int)codeType.APC);
                    }
                    else
                    if (sType == 3) // авточтение
                        table = "d_Autoread";
                    else
                    if (sType == 4) // журнал
                        table = "d_jurnal";
                    else
                    if (sType == 5) //архив 10-минутки
                    {
                        table = "d_gr";
                        //поэтому только для ресурсов убираем исключенные параметры
                        if (dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", new object[] { fiderId }) == -2)
                            fld2 = string.Format(" and rcode in ({0}, {1}, {2})", (int)codeType.FORCED, (int)codeType.QUALITY, (int)codeType.APC);
                    }

                    // Grouping by dt returns one row per distinct timestamp in ascending order;
                    // fld stays empty here, so only dt is selected, and a null eDate means no
                    // upper bound.
                    if (sType == 2)
                        selection = string.Format(@"select dt{0} from {1} where idfiders={2} and dt>{3} and dt<{4}{5} and rcode<>{6} group by dt{0} order by dt"
                            , fld, table, fiderId, MainVar.DateToDateTimeFormatMiSec(lastScrDate), MainVar.DateToDateTimeFormatMiSec(eDate ?? DateTime.MaxValue), fld2, (int)codeType.CTRL);
                    else
                        selection = string.Format(@"select dt{0} from {1} where idfiders={2} and dt>{3} and dt<{4}{5} group by dt{0} order by dt"
                            , fld, table, fiderId, MainVar.DateToDateTimeFormatMiSec(lastScrDate), MainVar.DateToDateTimeFormatMiSec(eDate ?? DateTime.MaxValue), fld2);
                }

                // If the reader is null, nothing is written for this script, not even the last-run
                // date.
                IDataReader rd = dm.Select(selection, false);
                if (rd != null)
                {
                    List<string> cmds = new List<string>();
                    // Clears earlier results in the range about to be recomputed; with bDate the
                    // lower bound becomes dt >= bDate minus one second, otherwise it is strictly
                    // after the stored last date.
                    cmds.Add(string.Format("delete from t_script_result where fider_ref = {0} and s_ref = {1} and dt>{4}{2} and dt<{3};"
                        , fiderId, scriptId, MainVar.DateToDateTimeFormatMiSec(lastScrDate), MainVar.DateToDateTimeFormatMiSec(eDate ?? DateTime.MaxValue)
                        , bDate.HasValue ? "=" : ""));

                    // Starts at 1 and rises only for successful evaluations, including zero
                    // results that add no commands; it is passed as dx to offset generated task
                    // ids within the batch.
                    int rCnt = 1;
                    int rez;
                    string errDescr;
                    DateTime lastDt = lastScrDate;
                    while (rd.Read())
                    {
                        lastDt = (DateTime)rd["dt"];
                        // A result is kept only when evaluation succeeds and errDescr is empty;
                        // failed timestamps are skipped without logging.
                        bool isOk = ecCalc.ExecuteScript(script, fiderId, lastDt, 0, out rez, out errDescr, sType, subtype);
                        if (isOk && errDescr == string.Empty)
                        {
                            cmds.AddRange(OnNewScriptResult(scriptId, fiderId, lastDt, rez, rCnt, logger));
                            rCnt++;
                        }
                    }

                    rd.Close();

                    // With an explicit eDate no last-run date is stored; on an open run the last
                    // timestamp read is saved, or the start time when no rows came back.
                    cmds.AddRange(OnScriptEnd(scriptId, fiderId, lastScrDate, eDate != null ? (DateTime?)null : lastDt));

                    // Deletes, result rows, tasks and the last-run update go to the database as
                    // one command so they are applied together.
                    dm.ExecCommand(false, MainVar.OraBegin + String.Join("", cmds.ToArray()) + MainVar.OraEnd);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Получить по скрипту вычислить последнюю дату
        /// </summary>
        /// <param name="fiderId"></param>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        private static DateTime getLastScriptDate(int fiderId, int scriptId)
        {
            //минимальная дата вычислений
            DateTime minDate = DateTime.Today.AddDays(-MAX_DEEP);//глубина не более MAX_DEEP

            // The last run is kept per feeder in t_fidersparam under the name SCR_ followed by the
            // script id, written by OnScriptEnd in the cDTimeMiSec format parsed here.
            object o = dm.GetObject("select val from t_fidersparam where idfiders={0} and paramname='SCR_{1}'", fiderId, scriptId);

            //время последнего расчета (вычисленное ранее)
            DateTime lastScrDate;

            //------------получение даты последнего расчета
            if (o is string && DateTime.TryParseExact(o.ToString(), MainVar.cDTimeMiSec, null, System.Globalization.DateTimeStyles.None, out lastScrDate))
            {
                //проверяем граничное условие
                if (lastScrDate > minDate)
                    return lastScrDate;
                // Example with MAX_DEEP 15 on the 20th: minDate is the 5th at midnight, a stored
                // date on the 1st is raised to the 5th, a date on the 10th is kept, and a missing
                // or unparsable value also gives the 5th.
                return minDate;
            }

            return minDate;
        }

        /// <summary>
        /// Выполняется добавление в лог об действия при запуске скрипта со статусом res (SMS/Email)
        /// </summary>
        /// <param name="scriptId">id скрипта</param>
        /// <param name="fiderId">id фидер</param>
        /// <param name="dt">время</param>
        /// <param name="rez">результат = 0/1</param>
        /// <param name="dx">приращение идентификатора задачи</param>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static List<string> OnNewScriptResult(int scriptId, int fiderId, DateTime dt, int rez, int dx, ecLogger logger = null)
        {
            List<string> Res = new List<string>();
            // A zero result or a missing dm returns an empty list, so nothing is recorded for that
            // timestamp.
            if (rez != 0 && dm != null)
            {
                int sms_id = -1, sms_silent = 0, sms_rep = 0;
                bool sms_need_add = false, notsms = false;

                int email_id = -1, email_silent = 0, email_rep = 0;
                bool email_need_add = false, notemail = false;

                IDataReader rd = dm.Select($"select TmSilent,RepeatCnt FROM t_script_sms WHERE s_ref={scriptId} and res={rez}", false);
                // Without a t_script_sms row for this script and result, no SMS task is added.
                if (rd != null && rd.Read())
                {
                    try
                    {
                        sms_silent = Convert.ToInt32(rd[0]);
                        sms_rep = Convert.ToInt16(rd[1]);
                        rd.Close();

                        //если не указана задержка или время поиска неограниченно
                        if (sms_silent <= 0)
                        {
                            // A silent period of zero or less queues a task for every result.
                            sms_need_add = true;
                        }
                        else
                        {
                            // Finds when an SMS was last linked to a result for this script,
                            // feeder and result; DBNull means none yet, so a task is queued.
                            object x = dm.GetObject("select max(dt) from t_script_result where s_ref={0} and fider_ref={1} and res={2} and refTaskSms is not null", scriptId, fiderId, rez);
                            if (x is DBNull)
                            {
                                sms_need_add = true;
                            }
                            else
                            if (x != null && (DateTime.Now - (DateTime)x).TotalMinutes > sms_silent)
                            {
                                // Example: TmSilent 30 with the last linked SMS 45 minutes ago
                                // gives 45 > 30, so a new task is queued.
                                sms_need_add = true;
                            }
                            else
                            if (x != null && sms_rep > 0)
                            {
                                //таких событий на этот фидер уже зафиксировано
                                if (dm.GetNumberNE("select count(dt) from t_script_result where s_ref={0} and fider_ref={1} and res={2} and dt>{3} and refTaskSms is null"
                                           , scriptId, fiderId, rez, MainVar.DateToDateTimeFormatMiSec((DateTime)x)) < sms_rep)
                                {
                                    // Inside the silent period, fewer than RepeatCnt unlinked
                                    // results since the last SMS still queue the task, but notsms
                                    // leaves the result row without a refTaskSms link; e.g.
                                    // RepeatCnt 3 with 2 such results queues one.
                                    sms_need_add = true;
                                    notsms = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Closes the reader when the try block failed or was skipped before its own Close;
                // errors inside that block are swallowed, keeping whatever flags were already set.
                if (rd != null && !rd.IsClosed) rd.Close();

                if (sms_need_add)
                {
                    // The id is read now, before the batch runs, and is used for the log.
                    sms_id = dm.GetMaxInt("idTask", "remotetasks");

                    // Builds the SMS text in SQL as "<dt> <feeder name> " followed by the feeder's
                    // message, joined with the database's concatenation operator.
                    string smsMsg = $"(select '<{dt}> <' {MainVar.DbPlus} namefider {MainVar.DbPlus} '> ' {MainVar.DbPlus} message from t_fiders where idfiders={fiderId}) ";

                    // Adds one task per matching t_script_sms row, each on that row's port, with
                    // an id computed at batch time from max(idtask) plus dx.
                    Res.Add(string.Format(@"insert into remotetasks (idtask, idport, nametask, devlist, dtstart)" +
                    "select {0}, portref,{5},{3},{4} from t_script_sms where s_ref={1} and res={2};"
                        , "(select coalesce(max(idtask)+" + dx.ToString() + ",1) from remotetasks)", scriptId, rez, fiderId, MainVar.SqlNow(), smsMsg));

                    if (logger!=null) logger.ToLog($"Script result={rez} (s_id={scriptId} fider={fiderId}): Added SMS task={sms_id} for requester, SMS={smsMsg}", MsgType.DEBUG);
                }

                rd = dm.Select($"select TmSilent,RepeatCnt FROM t_script_email WHERE s_ref={scriptId} and res={rez}", false);
                if (rd != null && rd.Read())
                {
                    try
                    {
                        email_silent = Convert.ToInt32(rd[0]);
                        email_rep = Convert.ToInt16(rd[1]);
                        rd.Close();

                        //если не указана задержка или время поиска неограниченно
                        if (email_silent <= 0)
                        {
                            email_need_add = true;
                        }
                        else
                        {
                            object x = dm.GetObject("select max(dt) from t_script_result where s_ref={0} and fider_ref={1} and res={2} and refTaskMail is not null", scriptId, fiderId, rez);
                            if (x is DBNull)
                            {
                                email_need_add = true;
                            }
                            else
                            if (x != null && (DateTime.Now - (DateTime)x).TotalMinutes > email_silent)
                            {
                                email_need_add = true;
                            }
                            else
                            if (x != null && email_rep > 0)
                            {
                                //таких событий на этот фидер уже зафиксировано
                                if (dm.GetNumberNE("select count(dt) from t_script_result where s_ref={0} and fider_ref={1} and res={2} and dt>{3} and refTaskMail is null"
                                           , scriptId, fiderId, rez, MainVar.DateToDateTimeFormatMiSec((DateTime)x)) < email_rep)
                                {
                                    email_need_add = true;
                                    notemail = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (rd != null && !rd.IsClosed) rd.Close();

                if (email_need_add)
                {
                    // The e-mail request uses command 9, and addinfo packs script id, result,
                    // feeder id and time separated by pipes, one request per matching
                    // t_script_email row.
                    email_id = dm.GetMaxInt("idRequest", "ms_remoterequest");
                    Res.Add(string.Format(@"INSERT INTO ms_remoterequest (idrequest, dtrequest, command, addinfo, dtdata, isdone)(SELECT {0},{1},9,'{2}|{3}|{4}|{5}',{1},0 FROM t_script_email WHERE s_ref={2} and res={3});"
    , "(SELECT coalesce(max(idrequest)+" + dx.ToString() + ",1) FROM ms_remoterequest)", MainVar.SqlNow(), scriptId, rez, fiderId, dt.ToString(MainVar.cDTime)));

                    if (logger != null) logger.ToLog($"Script result={rez} (s_id={scriptId} fider={fiderId}): Added send e-mail task={email_id} for mailserver", MsgType.DEBUG);
                }

                if (notemail)
                    email_id = -1;

                if (notsms)
                    sms_id = -1;

                // The result row links to the newest task and request ids through max() at batch
                // time, or null when nothing was queued or the repeat rule applied.
                Res.Add(string.Format("insert into t_script_result (s_ref, fider_ref, dt, res, refTaskSms, refTaskMail) values ({0},{1},{2},{3},{4},{5});"
                    , scriptId, fiderId, MainVar.DateToDateTimeFormatMiSec(dt), rez, sms_id >= 0 ? "(select max(idtask) from remotetasks)" : "null", email_id >= 0 ? "(select max(idrequest) from ms_remoterequest)" : "null"));

            }
            return Res;
        }

        /// <summary>
        /// Формирование SQL запроса для записи даты последнего скрипта
        /// </summary>
        /// <param name="scriptId"></param>
        /// <param name="fiderId"></param>
        /// <param name="startDt"></param>
        /// <param name="endDt"></param>
        /// <returns></returns>
        public static List<string> OnScriptEnd(int scriptId, int fiderId, DateTime startDt, DateTime? endDt)
        {
            List<string> Res = new List<string>();
            //не нужно ли записать дату последнего скрипта
            if (endDt != null)           //завершение скрипта
            {
                // A null endDt returns an empty list; otherwise the stored value is replaced by a
                // delete then insert, in the cDTimeMiSec format getLastScriptDate parses.
                string s = $"SCR_{scriptId}";
                Res.Add($"DELETE FROM t_fidersparam WHERE idfiders = {fiderId} AND paramname = '{s}';");
                Res.Add($"INSERT INTO t_fidersparam VALUES ({fiderId}, '{s}', '{endDt.Value.ToString(MainVar.cDTimeMiSec)}');");
            }

            return Res;
        }
    }
}
