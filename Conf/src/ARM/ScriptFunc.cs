/*
 * Runs stored scripts against time-stamped data and writes their results back to the database in
 * one SQL batch per script. ExecuteScripts loads each active, non-empty script linked through the
 * node tree to the given fider ids and passes it to internalExecScript. internalExecScript picks a
 * start time, reads the distinct timestamps from a table chosen by the script type, and evaluates
 * the script at each one with ecCalc.ExecuteScript. It then gathers delete and insert statements
 * from OnNewScriptResult and OnScriptEnd. The last computed time per fider and script is kept in
 * t_fidersparam as SCR_<s_id>, and getLastScriptDate reads it back on the next run. ReplaceTags,
 * GetScriptResultDescription and GetBodyTagsList fill <name> tags in message text from script
 * variables and fider or meter data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ARM {
    public static class ScriptFunc
    {
        /// <summary>
        /// Shared by every method here; it is taken from MainVar.localDM when the class is first
        /// used and may still be null then, which is why ExecuteScripts tries again before
        /// querying.
        /// </summary>
        public static DM dm = MainVar.localDM;
        /// <summary>
        /// Number of days before today that getLastScriptDate uses as the earliest start; with 15,
        /// no run without a begin date starts earlier than today minus 15 days.
        /// </summary>
        public static int MAX_DEEP = 15;
        /// <summary>
        /// Member names, via ToString, become tag keys in GetBodyTagsList, e.g. "FiderPath=...",
        /// which ReplaceTags later matches case-insensitively inside &lt;...&gt;.
        /// </summary>
        public enum eBodyTags
        {
            [LDescription("eNoAutoHeader")]
            NoAutoHeader = 1,
            [LDescription("eFiderName")]
            FiderName = 2,
            [LDescription("eFiderPath")]
            FiderPath = 3,
            [LDescription("eMeterType")]
            MeterType = 4,
            [LDescription("eMeterSerial")]
            MeterSerial = 5,
            [LDescription("eDataDateTime")]
            DataDateTime = 6,
            [LDescription("eDataDate")]
            DataDate = 7,
            [LDescription("eDataTime")]
            DataTime = 8,
            [LDescription("eFiderEICCode")]
            EICCode = 9
        }

        /// <summary>
        /// Returns the exception instead of throwing, and null when every script ran. Because
        /// internalExecScript rethrows, the first failing script ends the loop and the remaining
        /// rows are not run.
        /// </summary>
        public static Exception ExecuteScripts(string fiders, DateTime? bDate, DateTime? eDate, ecLogger logger = null)
        {
            if (dm == null)
                dm = MainVar.localDM;
            if (dm == null)
                throw new Exception(Properties.CommonResource.exDMisnull);
            try
            {
                // {0} is the id list rebuilt by toIdList, {1} and {2} are database-specific
                // fragments from MainVar. Only FIDER, CALCDATA and LINK tree items are taken, and
                // ordering by s_id fixes the run order of scripts; a script appears once per
                // matching fider row.
                var dtScripts = dm.ExecQry("SELECT t.objref fiderid,s.* FROM t_script s,t_conftree t {2} " +
                   "{1}nodetree(t.idnode, 2) nt,t_script_nodes n\r\n" +
                   "WHERE t.objref in ({0}) AND t.typedenom in ('FIDER','CALCDATA','LINK')\r\n" +
                   "AND n.idnode=nt.id AND n.isactive = 1 AND s.s_id=n.s_ref AND s.s_active=1 AND s.s_text!='' ORDER BY s.s_id",
                   toIdList(fiders), MainVar.FuncPrefix, MainVar.CrossApply);
                if (dtScripts != null)
                {
                    foreach (DataRow dr in dtScripts.Rows)
                    {
                        // Trimmed here so text made only of whitespace is skipped too, since the
                        // query only excludes exactly empty text.
                        var scriptText = dr["s_text"]?.ToString().Trim();
                        if (!String.IsNullOrEmpty(scriptText))
                        {
                            var fiderId = Convert.ToInt32(dr["fiderid"]);
                            var scriptId = Convert.ToInt32(dr["s_Id"]);
                            var scriptType = Convert.ToInt16(dr["s_type"]);
                            int? scriptSubType = null;
                            // The subtype column is read only when this option is on; a DBNull
                            // value leaves it null, which adds no extra filter for type 1.
                            if (MainVar.UseScriptSubtype)
                            {
                                var sub = dr["subtype"];
                                if (!(sub is DBNull)) scriptSubType = Convert.ToInt32(sub);
                            }
                            if (logger != null)
                                logger.ToLog(string.Format("Exec script fider={0} s_id={1} s_type={2} dt={3}", fiderId, scriptId, scriptType, !bDate.HasValue ? "-" : bDate.Value.ToString(MainVar.cDTime)));
                            internalExecScript(fiderId, scriptId, scriptType, scriptText, bDate, eDate, logger, scriptSubType);
                        }
                    }
                }
            }
            catch (Exception ex) { return ex; }
            return null;
        }

        /// <summary>
        /// Parses each comma-separated entry as an integer and writes it back in invariant culture,
        /// so only plain numbers reach the IN list. "12, 7,," gives "12,7"; a non-numeric entry
        /// throws FormatException, which ExecuteScripts returns; null or empty input gives an empty
        /// string.
        /// </summary>
        private static string toIdList(string ids)
        {
            var list = (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .Select(s => int.Parse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                    .ToString(System.Globalization.CultureInfo.InvariantCulture));
            return string.Join(",", list);
        }

        private static void internalExecScript(int fiderId, int scriptId, short sType, string script, DateTime? bDate, DateTime? eDate, ecLogger logger = null, int? subtype = null)
        {
            try
            {
                DateTime dx;
                string tName1, tName2, addCondition, sqls;

                // Type 0 evaluates once at the current time. With bDate, one second is taken off
                // so the strict "dt >" test still includes rows at exactly bDate. Otherwise the
                // run continues from the stored checkpoint.
                if (sType == 0)
                    dx = DateTime.Now;
                else if (bDate.HasValue)
                    dx = bDate.Value.AddSeconds(-1);
                else
                    dx = getLastScriptDate(fiderId, scriptId);

                tName1 = tName2 = addCondition = string.Empty;
                // Type 0 needs no data table: the query returns a single row whose dt is dx, so
                // the script runs exactly once.
                if (sType == 0)
                    sqls = string.Format("select {0} as dt{1}", MainVar.DateToDateTimeFormatMiSec(dx), MainVar.OraDual);
                else
                {
                    if (sType == 1)
                    {
                        tName1 = "d_Quality";
                        // Subtype -1 limits rows to idparam below 100, 0 to 5 limit them to
                        // parameters of that typeparam in sp_quality, and any other value or null
                        // adds no condition.
                        if (subtype.HasValue)
                            switch (subtype.Value)
                            {
                                case -1:
                                    addCondition = " and idparam<100";
                                    break;
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                    addCondition = string.Format(" and idparam in (select idparam from sp_quality where typeparam={0})", subtype);
                                    break;
                                default:
                                    break;
                            }
                    }
                    else if (sType == 2)
                    {
                        tName1 = "d_Gr30";
                        // For fiders whose idtypefider is -2, only rows with rcode 109, 107 or 108
                        // are read.
                        switch (dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", fiderId))
                        {
                            case -2:
                                addCondition = string.Format(" and rcode in ({0}, {1}, {2})", 109, 107, 108);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (sType == 3)
                        tName1 = "d_Autoread";
                    else if (sType == 4)
                        tName1 = "d_jurnal";
                    else if (sType == 5)
                    {
                        tName1 = "d_gr";
                        switch (dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", fiderId))
                        {
                            case -2:
                                addCondition = string.Format(" and rcode in ({0}, {1}, {2})", 109, 107, 108);
                                break;
                            default:
                                break;
                        }
                    }
                    // Returns each distinct dt once, in ascending order, strictly between dx and
                    // eDate; a null eDate becomes DateTime.MaxValue, so the range is open-ended.
                    // Type 2 also leaves out rows with rcode 113. tName2 stays empty, so the
                    // column is plain dt.
                    if (sType == 2)
                        sqls = string.Format("select dt{0} from {1} where idfiders={2} and dt>{3} and dt<{4}{5} and rcode<>{6} group by dt{0} order by dt",
                            tName2, tName1, fiderId, MainVar.DateToDateTimeFormatMiSec(dx), MainVar.DateToDateTimeFormat(eDate ?? DateTime.MaxValue),
                            addCondition, 113);
                    else
                        sqls = string.Format("select dt{0} from {1} where idfiders={2} and dt>{3} and dt<{4}{5} group by dt{0} order by dt",
                            tName2, tName1, fiderId, MainVar.DateToDateTimeFormatMiSec(dx), MainVar.DateToDateTimeFormat(eDate ?? DateTime.MaxValue),
                            addCondition);
                }
                // These TEST messages are logged only for the MS database type, at DEBUG level.
                if (logger != null && MainVar.cDB_TYPE == "MS")
                    logger.ToLog($"TEST 1: SQL = {sqls}", MsgType.DEBUG);
                var dr = dm.Select(sqls, false);
                if (dr != null)
                {
                    var sqlbuilder = new List<string>();

                    // Clears earlier results for this fider and script in the same window before
                    // new inserts in the same batch. With bDate the lower bound becomes ">=": for
                    // bDate 10:00:00, dx is 09:59:59 and rows from 09:59:59 onward are deleted.
                    sqlbuilder.Add(
                        string.Format("delete from t_script_result where fider_ref = {0} and s_ref = {1} and dt>{4}{2} and dt<{3};",
                        fiderId, scriptId, MainVar.DateToDateTimeFormatMiSec(dx, true), MainVar.DateToDateTimeFormat(eDate ?? DateTime.MaxValue),
                        bDate == null ? "" : "="));

                    // Starts at dx so that, when no rows are read, OnScriptEnd stores the start
                    // time again.
                    var lastDt = dx;
                    int dt = 0;
                    // Counts only stored results, starting at 1, and rises only after a successful
                    // evaluation.
                    int i = 1;
                    while (dr.Read())
                    {
                        int rez;
                        string ex;
                        // A fresh dictionary per timestamp, so values from one evaluation never
                        // reach the next insert.
                        var scriptVars = new Dictionary<string, object>();
                        if (logger != null && MainVar.cDB_TYPE == "MS")
                            logger.ToLog($"TEST 2: dt = {dr["dt"]}", MsgType.DEBUG);
                        lastDt = (DateTime)dr["dt"];
                        // A result is stored only when ExecuteScript returns true and reports an
                        // empty error. Other rows are skipped without stopping the loop, though
                        // lastDt still moves past them.
                        if (ecCalc.ExecuteScript(script, fiderId, lastDt, dt, out rez, out ex, (int)sType, subtype))
                            if (ex == String.Empty)
                            {
                                sqlbuilder.AddRange(OnNewScriptResult(scriptId, fiderId, lastDt, rez, i, logger, scriptVars));
                                i++;
                            }
                    }
                    // The reader is closed before the batch runs, so the write does not overlap
                    // the open read.
                    dr.Close();
                    // The checkpoint moves only on open-ended runs (eDate null); runs with an end
                    // date leave SCR_<s_id> unchanged.
                    sqlbuilder.AddRange(OnScriptEnd(scriptId, fiderId, dx, eDate==null? (DateTime?) lastDt: null));
                    if (logger != null && MainVar.cDB_TYPE == "MS")
                        logger.ToLog($"TEST 3: sqls = {string.Join("; ", sqlbuilder)}", MsgType.DEBUG);
                    // The delete, the inserts and the checkpoint go to the database as one
                    // concatenated command between MainVar.OraBegin and MainVar.OraEnd.
                    dm.ExecCommand(false, MainVar.OraBegin + string.Join("", sqlbuilder.ToArray()) + MainVar.OraEnd);
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Reads the checkpoint written by OnScriptEnd, which must be a string in
        /// MainVar.cDTimeMiSec format, and never returns earlier than today minus MAX_DEEP days.
        /// With MAX_DEEP 15 on day 20, a stored day 1 gives day 5, a stored day 18 stays, and a
        /// missing or unparsable value gives day 5.
        /// </summary>
        private static DateTime getLastScriptDate(int fiderId, int scriptId)
        {
            //	SCR_{ s_id}				datetime	l время завершения последнего расчета скрипта

            var dt01days = DateTime.Today.AddDays(-MAX_DEEP);
            var obj = dm.GetObject("select val from t_fidersparam where idfiders={0} and paramname='SCR_{1}'", fiderId, scriptId);
            DateTime dt;
            if (obj is string && DateTime.TryParseExact(obj.ToString(), MainVar.cDTimeMiSec, null, System.Globalization.DateTimeStyles.None, out dt))
                return (dt > dt01days) ? dt : dt01days;
            else
                return dt01days;
        }
        /// <summary>
        /// Builds the insert for one result and returns an empty list when rez is 0 or dm is null,
        /// so zero results are never stored. refTaskSMS and refTaskMail stay -1 here and are
        /// written as null.
        /// </summary>
        public static List<string> OnNewScriptResult(int scriptId, int fiderId, DateTime dt, int rez, int dx, ecLogger logger = null, Dictionary<string, object> scriptVars = null)
        {
            var sqls = new List<string>();
            if (rez != 0 && dm != null)
            {
                int refTaskSMS = -1;
                int refTaskMail = -1;
                string varsRow = string.Empty;
                string varsVals = string.Empty;
                if (MainVar.UseScriptVars && scriptVars != null && scriptVars.Count > 0)
                {
                    varsRow = ", info";
                    // Writes the variables as "key=value;key=value" with single quotes doubled,
                    // the same format ReplaceTags reads back.
                    varsVals = $",'{String.Join(";", scriptVars.Select(v => $"{v.Key}={v.Value}")).Replace("'", "''")}'";

                    if (rez != 0)
                    {
                        bool tagUsed;
                        // Вывод описания результата сценария
                        var resultDescription = GetScriptResultDescription(dm, scriptId, rez, scriptVars, out tagUsed);
                        // The description goes into restxt only when at least one variable tag was
                        // actually filled in.
                        if (tagUsed && !String.IsNullOrEmpty(resultDescription))
                        {
                            varsRow += ", restxt";
                            varsVals += ",'" + resultDescription.Replace("'", "''") + "'";
                        }
                    }
                }
                // varsRow and varsVals grow together, so the column list and the value list stay
                // matched; on PG a duplicate row is ignored instead of failing.
                sqls.Add(string.Format("insert into t_script_result (s_ref, fider_ref, dt, res, refTaskSms, refTaskMail{0}) values ({1},{2},{3},{4},{5},{6}{7}){8};",
                    varsRow, scriptId, fiderId, MainVar.DateToDateTimeFormatMiSec(dt, true), rez,
                    refTaskSMS >= 0 ? refTaskSMS.ToString() : "null",
                    refTaskMail >= 0 ? refTaskMail.ToString() : "null",
                    varsVals,
                    MainVar.cDB_TYPE == "PG" ? " ON CONFLICT DO NOTHING" : ""));
            }
            return sqls;
        }
        /// <summary>
        /// Delete then insert keeps a single SCR_&lt;s_id&gt; row per fider; the time is written in
        /// MainVar.cDTimeMiSec, the format getLastScriptDate parses. A null endDt returns an empty
        /// list.
        /// </summary>
        public static List<string> OnScriptEnd(int scriptId, int fiderId, DateTime startDt, DateTime? endDt)
        {
            var sqls = new List<string>();
            if (endDt != null)
            {
                var sName = "SCR_" + scriptId;
                sqls.Add(string.Format("DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}';", fiderId, sName));
                sqls.Add(string.Format("INSERT INTO t_fidersparam VALUES ({0}, '{1}', '{2}'){3};",
                    fiderId, sName, endDt.Value.ToString(MainVar.cDTimeMiSec),
                    MainVar.cDB_TYPE == "PG" ? " ON CONFLICT DO NOTHING" : ""));
            }
            return sqls;
        }
        /// <summary>
        /// Parses scriptVars "a=1;b=x" into a case-insensitive map; splitting at the first "=" only
        /// lets values contain "=", an entry without "=" maps to "", and a repeated key makes
        /// ToDictionary throw. "&lt;A&gt; is &lt;b&gt;" becomes "1 is x", and unknown tags stay as
        /// written.
        /// </summary>
        public static string ReplaceTags(string bodyWithTags, string scriptVars, string bodyTags = null)
        {
            if (String.IsNullOrEmpty(scriptVars) || String.IsNullOrEmpty(bodyWithTags))
                return bodyWithTags;

            var vars = scriptVars.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => p?.Length > 0)
                .ToDictionary(
                    p => p[0].Trim(),
                    p => p.Length > 1 ? p[1].Trim() : "",
                    StringComparer.OrdinalIgnoreCase);

            // Подставляем значения скриптовых переменных
            var ret = Regex.Replace(bodyWithTags, @"<([^<>]+)>", m =>
            {
                var key = m.Groups[1].Value.Trim();
                return vars.TryGetValue(key, out var value) ? value : m.Value;
            });

            // Если выводятся сообщения о событиях, то дополнительно подставляем значения системных тегов
            if (!String.IsNullOrEmpty(bodyTags))
            {
                // System tags need an "=" and are applied after script variables, so a variable of
                // the same name wins. "NoAutoHeader=" maps to an empty value, so <NoAutoHeader> is
                // removed from the text.
                var tags = bodyTags.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split(new[] { '=' }, 2))
                    .Where(p => p?.Length > 1)
                    .ToDictionary(
                        p => p[0].Trim(),
                        p => p[1].Trim(),
                        StringComparer.OrdinalIgnoreCase);

                ret = Regex.Replace(ret, @"<([^<>]+)>", m =>
                {
                    var key = m.Groups[1].Value.Trim();
                    return tags.TryGetValue(key, out var value) ? value : m.Value;
                });
            }
            return ret;
        }
        /// <summary>
        /// Предварительная подготовка для вывода описания результата
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="scriptId"></param>
        /// <param name="sResult"></param>
        /// <param name="scriptVars">По каждой скриптовой переменной проверяем, есть ли она в описании результата</param>
        /// <param name="tagUsed">Если указано True, то это описание нужно выводить, т.к. в нём присутствуют скриптовые переменные</param>
        /// <returns></returns>
        public static string GetScriptResultDescription(DM dm, int scriptId, object sResult, Dictionary<string, object> scriptVars, out bool tagUsed)
        {
            tagUsed = false;
            if (dm == null || scriptId <= 0 || sResult == null) return String.Empty;

            string sDescr = String.Empty;
            try
            {
                sDescr = dm.GetStringNE($"select errdescr from t_script_errdescr where s_ref={scriptId} and res={sResult}");
                if (String.IsNullOrEmpty(sDescr)) return String.Empty;

                if (sDescr.Contains('<'))
                    foreach (var sv in scriptVars)
                        if (sDescr.Contains('<' + sv.Key + '>'))
                        {
                            sDescr = sDescr.Replace("<" + sv.Key + ">", sv.Value?.ToString() ?? "null");
                            tagUsed = true;
                        }
            }
            catch
            {
            }
            return sDescr;
        }

        /// <summary>
        /// Получение из БД/разрешения/тегов и формирование заголовка сообщения о событии для внешних сервисов
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="fiderId">ИД ПУ</param>
        /// <param name="dt">Дата события</param>
        /// <param name="bodyWithTags">Сообщение о событии - передаётся для анализа необходимости генерации заголовка</param>
        /// <param name="header">Заголовок сообщения о событии</param>
        /// <returns>Теги в формате сообщения для скриптов или NULL</returns>
        public static string GetBodyTagsList(DM dm, string fiderId, string dt, string bodyWithTags, out string header)
        {
            header = string.Empty;
            if (dm == null)
                return null;

            string tags = string.Empty;
            int fiderNum;
            if (!int.TryParse(fiderId, out fiderNum))
                return tags;
            // Columns by position: 0 fider path, 1 meter type name, 2 serial, 3 fider name, 4 EIC
            // code; coalesce turns missing values in columns 1 to 4 into empty strings.
            var sql = $"SELECT {MainVar.FuncPrefix}fgetfiderpath(f.idfiders, 1), coalesce(t.nametype,'') nametype, coalesce(cast(s.serial as varchar),'') mserial, " +
                $"coalesce(f.namefider, '') fidername, coalesce(f.eiccode,'') eiccode FROM t_fiders f left join t_schet s ON s.idschet = {MainVar.FuncPrefix}fgetidschet(f.idfiders, null) " +
                $"left join sp_usertypeschet t ON s.idsubtypeschet = t.idsubtype WHERE f.idfiders={fiderNum}";
            var dr = dm.SelectNE(sql);
            if (dr != null && dr.Read())
            {
                if (bodyWithTags != null)
                    if (!bodyWithTags.ToUpper().Contains("<" + eBodyTags.NoAutoHeader.ToString().ToUpper() + ">"))
                    {
                        // E.g. "<path> <cMeter text> <type> s/n <serial> date:<dt>", with the date
                        // part only when dt is given.
                        header = dr.GetString(0) + " " + Properties.CommonResource.cMeter + " " + dr.GetString(1) + " s/n " + dr.GetString(2);
                        if (!string.IsNullOrEmpty(dt))
                            header += " date:" + dt;
                    }
                // NoAutoHeader is listed with an empty value so that ReplaceTags erases the tag
                // from the message body.
                tags = eBodyTags.NoAutoHeader.ToString() + "=;" + eBodyTags.FiderPath.ToString() + "=" + dr.GetString(0) +
                    ";" + eBodyTags.MeterType.ToString() + "=" + dr.GetString(1) +
                    ";" + eBodyTags.MeterSerial.ToString() + "=" + dr.GetString(2) +
                    ";" + eBodyTags.FiderName.ToString() + "=" + dr.GetString(3) +
                    ";" + eBodyTags.EICCode.ToString() + "=" + dr.GetString(4);
                if (!string.IsNullOrEmpty(dt))
                {
                    tags += ";" + eBodyTags.DataDateTime.ToString() + "=" + dt;
                    DateTime dtd;
                    // DataDateTime always carries dt as given, but DataDate and DataTime are added
                    // only when dt parses in MainVar.cDTimeMiSec.
                    if (DateTime.TryParseExact(dt, MainVar.cDTimeMiSec, null, System.Globalization.DateTimeStyles.None, out dtd))
                        tags += ";" + eBodyTags.DataDate.ToString() + "=" + dtd.ToString(MainVar.cDT) +
                            ";" + eBodyTags.DataTime.ToString() + "=" + dtd.ToString(MainVar.cTime);
                }
                dr.Close();
            }
            return tags;
        }
    }
}
