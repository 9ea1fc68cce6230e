/*
 * Rebuilds metering archives for each fider. It derives midnight cumulative readings in d_autoread
 * from d_gr or d_gr30 profiles, rebuilds cumulative profile values, fills missing profile slots by
 * configurable methods, writes forecasts, compensates fixed profiles and computes net saldo
 * channels. Most builders return null when there is nothing to do, a string with error text, or an
 * ArrayList of SQL statements. Callers join those statements with ";" between MainVar.OraBegin and
 * MainVar.OraEnd and run them in one dm.ExecCommand. Top-level routines such as RecalcFider,
 * ReFillMeterData and CompensationMeterData chain the builders in order: fill, copy d_gr to
 * d_gr30, recalculate readings, rebuild cumulative values, run scripts. All shared state lives in
 * the database; the class keeps none of its own.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using ARM.Properties;
using Solar;

namespace ARM
{
    public static class Recalc
    {
        /// <summary>
        /// RecalcFider casts this value to int and passes it as the last argument of the Recalc
        /// database routine. Both RecalcFider wrappers also enable script calculation in
        /// ExecuteScripts only when the mode is Manual.
        /// </summary>
        public enum RecalcFormulaMode
        {
            Automatic = 0,
            Manual = 1
        }

        /// <summary>Режим расчёта, столбец calcmode таблицы t_calc: 0 - стандартный расчёт, 1 - расчёт сценариев</summary>
        public static class RecalcCalcModes
        {
            public const int NORMAL = 0;
            /// <summary>
            /// InternalExecScript writes the literal 1 into t_calc.calcmode, which is the same
            /// value as SCRIPT.
            /// </summary>
            public const int SCRIPT = 1;
        }

        /// <summary>
        /// The numeric values equal the typefill column of t_fill. FillMeterData maps -100, -1, 0,
        /// 1, 2, 3, 5, 6 and 8; any other value, such as 4 or 7, falls through its switch and stays
        /// Evenly. Prognosis (4) fills are excluded from FillMeterData's lookup by typefill
        /// &lt;&gt; 4 and are read by FillMeterTechPrognosis. FromWeather (7) is mapped only in
        /// FillMeterCommPrognosisDr.
        /// </summary>
        public enum TypeFill
        {
            /// <summary>
            /// This value is never read from t_fill. CompensationMeterData passes -100 to
            /// FillMeterData to reshape a day from its own profile. With this type, FillMeterData
            /// does not subtract values already present.
            /// </summary>
            CurrentDay = -100,
            /// <summary>
            /// FillMeterData's switch yields this value when typeFill is still -1 after the fill
            /// lookup found no row, and FillMeterData then returns errFillNotFound.
            /// </summary>
            NotFound = -1,
            Evenly = 0,
            PreviousPeriod = 1,
            ControlDay = 2,
            KoefGraph = 3,
            Prognosis = 4,
            FromPoint = 5,
            EvenlyMonth = 6,
            FromWeather = 7,
            FromBaseGrAndPower = 8
        }

        /// <summary>
        /// Shows errors in a modal window and logs nothing; otherwise it behaves exactly like the
        /// logging overload.
        /// </summary>
        public static void RecalcArchiveData(DM dm, int idMeter, int idFider, int dr, DateTime dtStart, int rcode)
        {
            RecalcArchiveData(dm, idMeter, idFider, dr, dtStart, rcode, null, true);
        }

        /// <summary>
        /// Runs the mode-0 recalculation for one channel or all channels and executes the produced
        /// statements in a single batch. A string result and an exception are reported the same
        /// way: by modal window, by log, or both. Nothing is rethrown, so the caller cannot tell
        /// success from failure.
        /// </summary>
        public static void RecalcArchiveData(DM dm, int idMeter, int idFider, int dr, DateTime dtStart, int rcode, ecLogger logger, bool showModalWithErrors)
        {
            try
            {
                // Mode 0 reads and writes the plain zn1..zn4 columns of d_autoread and sums the
                // d_gr table; see RecalcArchiveDataDr for the other modes.
                object res = RecalcArchiveData(dm, idMeter, idFider, dr, dtStart, rcode, 0);
                if (res is string)
                {
                    if (showModalWithErrors)
                        Err.ShowError(CommonResource.cError, CommonResource.cErrRecCalcBegin, res.ToString());

                    if (logger != null)
                        logger.ToLog(CommonResource.cErrRecCalcBegin, new Exception(res.ToString()));
                }
                else
                {
                    // A null or empty ArrayList means no reading changed, and no command is sent.
                    // Otherwise every AddToData call runs as one command wrapped in
                    // MainVar.OraBegin and MainVar.OraEnd.
                    if (res != null && ((ArrayList) res).Count > 0)
                        dm.ExecCommand(false,
                            MainVar.OraBegin + string.Join(";", (string[]) ((ArrayList) res).ToArray(typeof (string))) + MainVar.OraEnd);
                }
            }
            catch (Exception ex)
            {
                if (showModalWithErrors)
                    Err.ShowError(CommonResource.cError, CommonResource.cErrRecCalcBegin, ex.ToString());

                if (logger != null)
                    logger.ToLog(CommonResource.cErrRecCalcBegin, ex);
            }
        }

        /// <summary>
        /// Decides whether and from when cumulative readings must be recomputed, then delegates to
        /// RecalcArchiveDataDr. Mode 0 works on zn1 and d_gr, mode 1 on zn1_tech and d_gr, and mode
        /// 2 on zn1 and d_gr30 with a fixed 30-minute step. Returns null when the meter is
        /// excluded, the first error string from any channel, or an ArrayList with the statements
        /// of all channels.
        /// </summary>
        public static object RecalcArchiveData(DM dm, int idMeter, int idFider, int dr, DateTime dtStart, int rcode, int mode)
        {
            // Only the explicit value "0" of meter parameter CALC_AUTOREAD disables the
            // recalculation; a NULL value is read as "1" by the coalesce.
            if (dm.GetStringNE("select coalesce(val, '1') from t_schetParam where idschet={0} and paramname='CALC_AUTOREAD'", idMeter) == "0")
                return null;

            string tech = "";
            // tech is a column suffix used only in the default-start lookup below. Mode 2 keeps
            // plain zn1 here because RecalcArchiveDataDr picks d_gr30 through the table name
            // instead.
            if (mode == 1)
                tech = "_tech";
            else if (mode == 2) //technical 30 arch
                tech = "";

            // The left join with coalesce treats a meter without a type as SchetMode 1, and
            // SchetMode 3 meters are skipped entirely. int.Parse throws on an empty result, and
            // the exception goes to the caller.
            string sql = "select coalesce(SchetMode, 1) from t_Schet s left join sp_TypeSchet t on s.idTypeSchet=t.idTypeSchet where s.idSchet=" + idMeter.ToString();

            if (int.Parse(dm.GetStringNE(sql)) == 3)
                return null;

            sql = "select dt_start from t_schet where idSchet=" + idMeter.ToString();
            // The meter start date is required, because DateTime.Parse fails on an empty result.
            // It becomes the lower bound DTSet of RecalcArchiveDataDr, so no base reading before
            // it is ever used.
            DateTime dtStartSchet = DateTime.Parse(dm.GetStringNE(sql));
            DateTime dtSet = dtStart;
            // With no explicit start, the base date is one day before the fider's RECALC_DAY.
            // Without RECALC_DAY it is the last d_autoread date holding zn1 (zn1_tech in mode 1).
            // In every case it is never earlier than the meter start.
            if (dtStart == DateTime.MinValue)
            {
                sql = "select val from t_fidersparam where idFiders=" + idFider.ToString() + " and paramname = 'RECALC_DAY'";
                sql = dm.GetStringNE(sql);
                DateTime dtGr;
                if (sql != "")
                {
                    DateTime dt = DateTime.Parse(sql);
                    dt = dt.Date;
                    // The base date is one day before RECALC_DAY because the readings walk
                    // computes the midnight after its base. When a reading exists on that earlier
                    // day, the reading dated RECALC_DAY is therefore the first one recomputed.
                    dtGr = dt.AddDays(-1);
                }
                else
                {
                    sql = "select max(dt) from d_autoread where idFiders=" + idFider.ToString() + " and zn1" + tech + " is not null";
                    sql = dm.GetStringNE(sql);
                    dtGr = dtStartSchet;
                    if (sql != "")
                        dtGr = DateTime.Parse(sql);
                }

                dtSet = dtStartSchet;
                if (dtGr > dtStartSchet)
                    dtSet = dtGr;
            }
            // Mode 2 rebuilds readings from d_gr30, whose slots are 30 minutes here. Other modes
            // use the meter's own profile interval, in minutes, from sp_grcom.value.
            int mInterval = 30;
            if (mode != 2)
            {
                mInterval =
                    int.Parse(
                        dm.GetStringNE(
                            string.Format(
                                "select value from t_schet s left join sp_grcom g on s.idgrcom=g.idgrcom where idschet={0}",
                                idMeter)));
            }
            // A non-zero dr recalculates only that channel and returns its result unchanged. In
            // the argument order, the meter start goes into DTSet and the chosen start into Dt.
            if (dr != 0)
                return RecalcArchiveDataDr(dm, idFider, idMeter, dr, mInterval, dtStartSchet, dtSet, rcode, mode);

            // Channels are processed in LoadChannels order. The first error string aborts the loop
            // and discards statements collected for earlier channels, while null results (no data
            // for that channel) are skipped.
            List<MeterChannel> mcs = MeterChannel.LoadChannels(dm, idFider);
            ArrayList res = new ArrayList();
            foreach (MeterChannel mc in mcs)
            {
                object resDr = RecalcArchiveDataDr(dm, idFider, idMeter, mc.dr, mInterval, dtStartSchet, dtSet, rcode,
                    mode);
                if (resDr is string)
                    return resDr;
                if(resDr != null)
                    res.AddRange(((ArrayList) resDr).ToArray());
            }
            return res;
        }

        /// <summary>
        /// Пересчитать накопредыдущие показания по одному и более напрвлениям за указанный интервал
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="idMeter">Код прибора учета</param>
        /// <param name="Dr"></param>
        /// <param name="meterInterval"></param>
        /// <param name="DTSet">Дата и время запуска (День пуска)</param>
        /// <param name="Dt">Дата и время, с которой начинать пересчет</param>
        /// <param name="rcode"></param>
        /// <param name="mode">обычный/технический расчет</param>
        /// <returns>массив строк sql</returns>
        public static object RecalcArchiveDataDr(DM dm, int idFider, int idMeter, int Dr, int meterInterval, DateTime DTSet, DateTime Dt, int rcode, int mode)
        {
            // tech is appended to the profile table name (d_gr or d_gr30) and gr30 to the
            // d_autoread column names (zn1 or zn1_tech, rcode or rcode_tech). Mode 0 uses neither
            // suffix, mode 1 only the column suffix and mode 2 only the table suffix.
            string tech = "";
            string gr30 = "";
            if (mode == 1)
            {
                tech = "";
                gr30 = "_tech";
            }
            else if (mode == 2)
            {
                tech = "30";
                gr30 = "";
            }
            // zn1..zn4 hold the running total and the three zone readings, and -1 marks an unknown
            // value. The method first finds a base reading. It then walks day by day from the next
            // midnight to the end of the profile, adding each day's profile sum to the base. It
            // emits AddToData statements for values that differ from what is stored.
            DateTime d;
            double zn1 = -1, zn2 = -1, zn3 = -1, zn4 = -1;
            string sql;

            // Collected statements are returned, not executed. Any exception inside the walk
            // becomes an error string in the catch at the end.
            ArrayList sqls = new ArrayList();
            try
            {
                d = Dt;

                #region Начальный срез
                // The base reading is the latest midnight row at or before Dt, not before DTSet,
                // with zn1 (or zn1_tech) filled.
                sql = dm.GetStringNE("Select max(dt)from d_autoread where idFiders={0:G} and Dr={1:G} and {2}='00:00:00' and dt<={3:G} and dt>={4:G} and zn1{5} is not null",
                    idFider, Dr, MainVar.DbDateToDbTimeStr("dt"), MainVar.DateToDateFormat(d), MainVar.DateToDateTimeFormat(DTSet), gr30);

                // min_dt is always the start of the period whose profile sum is added next; d is
                // the midnight whose reading is being computed.
                DateTime min_dt;
                if (sql != "")
                    min_dt = DateTime.Parse(sql);
                else
                {
                    #region Поиск типа расчета
                    sql = string.Format("select Val from t_SchetParam where idSchet={0:G} and ParamName='VAL_POKAZ_START{1:G}'",
                        idMeter, Dr);
                    string pok_zn1_start = dm.GetStringNE(sql);

                    // With no archived base, meter parameters VAL_POKAZ_START{Dr} and their _T1,
                    // _T2 and _T3 variants supply a configured starting reading. "-" or an empty
                    // value means none is configured. Zone values that are missing become 0, so
                    // the zones still accumulate from the start.
                    if (pok_zn1_start != "-" && pok_zn1_start != "")
                    {// разовый план
                        zn1 = double.Parse(pok_zn1_start);

                        sql = string.Format("select Val from t_SchetParam where idSchet={0:G} and ParamName='VAL_POKAZ_START{1:G}_T1'",
                            idMeter, Dr);
                        string pok_zn2_start = dm.GetStringNE(sql);

                        if (pok_zn2_start != "-" && pok_zn2_start != "")
                            zn2 = double.Parse(pok_zn2_start);
                        else
                            zn2 = 0;

                        sql = string.Format("select Val from t_SchetParam where idSchet={0:G} and ParamName='VAL_POKAZ_START{1:G}_T2'",
                            idMeter, Dr);
                        string pok_zn3_start = dm.GetStringNE(sql);

                        if (pok_zn3_start != "-" && pok_zn3_start != "")
                            zn3 = double.Parse(pok_zn3_start);
                        else
                            zn3 = 0;


                        sql = string.Format("select Val from t_SchetParam where idSchet={0:G} and ParamName='VAL_POKAZ_START{1:G}_T3'",
                            idMeter, Dr);
                        string pok_zn4_start = dm.GetStringNE(sql);

                        if (pok_zn4_start != "-" && pok_zn4_start != "")
                            zn4 = double.Parse(pok_zn4_start);
                        else
                            zn4 = 0;

                        // Configured start values are taken as valid at DTSet, the meter start, so
                        // accumulation covers the whole profile from there.
                        min_dt = DTSet;
                    }
                    else // Повтор последнего среза
                    {
                        // With no configured start either, the earliest midnight reading at or
                        // after Dt becomes the base, and the walk starts the day after it. If that
                        // reading does not exist, nothing can anchor the readings and the method
                        // returns null.
                        sql = "select min(dt)" +
                              "from d_autoread where idFiders={0} and dr={1}\r\n" +
                              "                                and {2}='00:00:00' and dt>={3} and zn1{4} is not null";
                        sql = dm.GetStringNE(sql, idFider, Dr, MainVar.DbDateToDbTimeStr("dt"), MainVar.DateToDateTimeFormat(d), gr30);

                        if (sql != "")
                        {
                            min_dt = DateTime.Parse(sql);
                            // d moves to the found base date, so the next-midnight step below
                            // starts right after it.
                            d = min_dt;
                        }
                        else
                            return null;
                    }
                    #endregion Поиск типа расчета
                }


                // zn1 still at -1 means the base came from the archive, so zn1..zn4 are loaded
                // from the base row. A column that is NULL stays -1, and that zone then skips
                // accumulation until a stored value appears.
                if (zn1 == -1)
                {
                    sql = string.Format("select zn1{3} from d_autoread where idFiders={0} and dr={1} and dt={2}",
                        idFider, Dr, MainVar.DateToDateFormat(min_dt), gr30);
                    sql = dm.GetStringNE(sql);

                    if (sql != "")
                        zn1 = double.Parse(sql);

                    sql = string.Format("select zn2{3} from d_autoread where idFiders={0} and dr={1:G} and dt={2}",
                        idFider, Dr, MainVar.DateToDateFormat(min_dt), gr30);
                    sql = dm.GetStringNE(sql);
                    if (sql != "")
                        zn2 = double.Parse(sql);

                    sql = string.Format("select zn3{3} from d_autoread where idFiders={0} and dr={1} and dt={2}",
                        idFider, Dr, MainVar.DateToDateFormat(min_dt), gr30);
                    sql = dm.GetStringNE(sql);

                    if (sql != "")
                        zn3 = double.Parse(sql);

                    sql = string.Format("select zn4{3} from d_autoread where idFiders={0} and dr={1:G} and dt={2}",
                        idFider, Dr, MainVar.DateToDateFormat(min_dt), gr30);

                    sql = dm.GetStringNE(sql);

                    if (sql != "")
                        zn4 = double.Parse(sql);
                }
                #endregion Начальный срез

                #region Максимальная дата архива
                // The walk ends at the last non-null profile slot plus one interval, so that
                // slot's end time is still covered. Example: with a 30-minute interval and the
                // last slot at 23:30, maxDate is the next midnight, and that midnight's reading is
                // still produced.
                sql = dm.GetStringNE(
                    "select max(dt) from d_gr{2} where val is not null and Dr={0} and idFiders={1}"
                    ,
                    Dr, idFider, mode == 2 ? "30" : "");

                DateTime maxDate;
                if (sql != "")
                {
                    maxDate = DateTime.Parse(sql);
                    maxDate = maxDate.AddMinutes(meterInterval);
                }
                else
                    return null;

                // A profile that ends before the base date leaves nothing to compute, and null
                // tells callers to skip execution.
                if (maxDate  < d) //Данных нет
                    return null;
                #endregion Максимальная дата архива

               // The first computed reading is the midnight after the base date. The base date
               // stays in min_dt as the start of the summed period.
               d = d.AddDays(1).Date;

               // Zone windows come from zones tree 1001 unless fider parameter ZONE_SUT names
               // another one. The code treats Int32.MinValue from GetNumberNE as a missing
               // parameter.
               int KMPZonesTree = 1001; // KMP
               sql = String.Format("select val from t_fidersparam where paramname ='ZONE_SUT' and idFiders={0}",
                    idFider);
               int zonesTreeVal = dm.GetNumberNE(sql);
               if (zonesTreeVal != Int32.MinValue)
                 KMPZonesTree = zonesTreeVal;

               #region Автосрез по часам и зонам
                // Zone windows in t_zoneswork are numbered in 30-minute steps, and scale converts
                // them to profile ind numbers. For a 15-minute meter scale is 2, so window 1..14
                // covers ind 1..28. For a 60-minute meter scale is 0.5, so window 15..46 covers
                // ind 8..23.
                double scale = 30 / (double)meterInterval;

                // A stored reading whose rcode is 100 or 102 is kept as it is and becomes the new
                // base instead of being recomputed.
                string koefList = "100,102";


                while (d <= maxDate)
                {
                    // isKoef multiplies every profile value. When meter parameter AUTOREAD_KOEF is
                    // '1', it is the fider coefficient at min_dt from fGetfiderKoef; otherwise it
                    // is 1. It is read again each day because min_dt moves.
                    int isKoef = dm.GetNumberNE("select coalesce ((select case when val = '1' then {3}fGetfiderKoef({0},{2}) else 1 end from t_schetparam where paramname='AUTOREAD_KOEF' and idSchet={1}) , 1)",
                        idFider, idMeter, MainVar.StrToDateTimeFormatNoZone(min_dt.ToString(MainVar.cDTime)), MainVar.FuncPrefix);

                    // A zero or negative coefficient stops the whole walk and returns null, so
                    // statements collected for earlier days are dropped as well.
                    if (isKoef <= 0)
                        return null;
                    
                    #region Проверка наличия аномалии в часах
                    // Counts profile rows with rcode 111 in the summed period [min_dt, d).
                    sql = string.Format("select count(*) from d_gr{5} where idFiders={0} and dr={1} and dt>={2} and dt<{3} and rcode={4}",
                       idFider, Dr, MainVar.DateToDateTimeFormat(min_dt), MainVar.DateToDateFormat(d), 111, tech);

                    sql = dm.GetStringNE(sql);
                    // With MainVar.CalcUseFillData the day is still computed, but rcode becomes
                    // 111 for this statement and every later statement of the call. Otherwise the
                    // day is skipped and all four values reset to -1. The next day then adopts the
                    // stored readings instead of accumulating across that period.
                    if (sql != "" && int.Parse(sql) != 0)
                    {
                        if (MainVar.CalcUseFillData)
                            rcode = 111;
                        else
                        {
                            min_dt = d;
                            d = d.AddDays(1);
                            zn1 = zn2 = zn3 = zn4 = -1;
                            continue;
                        }
                    }
                    #endregion

                    #region Общий срез
                    #region Поиск в существующих данных

                    // A stored zn1 at d whose rcode is 100 or 102 is trusted and becomes the base,
                    // and nothing is written for the total on that day.
                    sql = string.Format("select zn1{4} from d_autoread where idFiders={0} and dr={1} and dt={2} and rcode{4} in ({3})",
                       idFider, Dr, MainVar.DateToDateFormat(d), koefList, gr30);
                    sql = dm.GetStringNE(sql);
                    if (sql != "")
                        zn1 = double.Parse(sql);
                    #endregion поиск в существующих данных
                    else
                    {
                        // zn1_tech is the reading currently stored at d, with any rcode, or -1. It
                        // is both the fallback base and the value the computed total is compared
                        // against.
                        double zn1_tech = -1;

                        sql = string.Format("select zn1{3} from d_autoread where idFiders={0} and dr={1} and dt={2}",
                            idFider, Dr, MainVar.DateToDateFormat(d), gr30);
                        sql = dm.GetStringNE(sql);

                        if (sql != ""){
                            zn1_tech = double.Parse(sql);
                        }



                        // This is the profile total for [min_dt, d) multiplied by isKoef. An empty
                        // result means there are no profile rows. With
                        // MainVar.CalcAutoreadWithoutGr the reading is carried forward unchanged
                        // (sum 0); otherwise the day is skipped and the values reset, as in the
                        // rcode 111 case.
                        sql = string.Format("select sum(val*{4}) from d_gr{5} where idFiders={0} and dr={1} and dt>={2} and dt<{3}",
                            idFider, Dr, MainVar.DateToDateFormat(min_dt), MainVar.DateToDateFormat(d), isKoef, tech);
                        sql = dm.GetStringNE(sql);
                        if (sql == "")
                        {
                            if (MainVar.CalcAutoreadWithoutGr)
                                sql = "0";
                            else
                            {
                                min_dt = d;
                                d = d.AddDays(1);
                                zn1 = zn2 = zn3 = zn4 = -1;
                                continue;
                            }
                        }

                        // Rounded to 6 places so the equality test below compares values at the
                        // same precision. With no known base the stored reading becomes the base
                        // and nothing is written.
                        if (zn1 == -1)
                            zn1 = zn1_tech;
                        else
                            zn1 = Math.Round(zn1 + double.Parse(sql), 6, MidpointRounding.AwayFromZero);

                        // Only a changed reading is written. AddToData receives fider, date,
                        // value, 1, 1, Dr, 8, zone number 0, mode, rcode and 0; zones 1 to 3 use
                        // the same layout with zone numbers 1 to 3. Example: base 1000, day sum
                        // 24.5 and stored 1020 produce a statement writing 1024.500000.
                        if (zn1_tech != zn1)
                        {
                            string sql_ins = MainVar.MakeExecSQL("AddToData",
                                idFider + ", '" + d.ToString(MainVar.cDTime) + "', " + zn1.ToString("F6") + ", 1, 1, " + Dr +
                                ", 8, 0, " + mode + "," + rcode+",0");

                            sqls.Add(sql_ins);
                        }
                    }
                    #endregion

                    #region Зонный срез
                    // Zones are used only when the zones tree has a season for the month of
                    // min_dt, the start of the summed period. Otherwise zn2..zn4 are left
                    // unchanged for this day.
                    int idseason;
                    sql = string.Format("select s.idseason from t_seasonsmonth m join t_seasons s on m.idseason=s.idseason where idstree={0} and idmonth={1}",
                        KMPZonesTree, min_dt.Month);
                    sql = dm.GetStringNE(sql);
                    if (sql != "") //сезон соответствует периоду захрата данных - применяем зоны
                    {
                        idseason = int.Parse(sql);
                        #region Зона 1
                        // For zone 1, a stored zn2 at d is taken as is, with no rcode check,
                        // unlike the total. Otherwise, when the base is known, the sum of profile
                        // values inside the season's numzone 1 windows is added, and the result is
                        // written without comparing it to anything stored.
                        sql = string.Format("select zn2{3} from d_autoread where idFiders={0} and dr={1} and dt={2}",
                         idFider, Dr, MainVar.DateToDateFormat(d), gr30);
                        sql = dm.GetStringNE(sql);

                        if (sql != "")
                            zn2 = double.Parse(sql);
                        else
                        {
                            if (zn2 != -1)
                            {
                                sql = string.Format("select sum(val*{5}) from d_gr{6}, t_zoneswork zw, sp_ZoneNames zn where idfiders={0} and dr={1} and dt>={2} and dt<{3} and zw.idseason={4} and zw.idzone=zn.idzone and zn.numzone=1 and ind>=(startw-1)*{7}+1 and ind<=endw*{7} group by zw.idzone",
                                    idFider, Dr, MainVar.DateToDateTimeFormat(min_dt), MainVar.DateToDateFormat(d), idseason, isKoef, tech, scale);

                                sql = dm.GetStringNE(sql);
                                // An empty zone sum counts as 0 only with CalcAutoreadWithoutGr.
                                // Otherwise the zone keeps its old value and nothing is written
                                // for it on this day.
                                if (sql == "")
                                {
                                    if (MainVar.CalcAutoreadWithoutGr)
                                        sql = "0";
                                }
                                if (sql != "")
                                {
                                    zn2 = zn2 + double.Parse(sql);

                                    string sql_ins = MainVar.MakeExecSQL("AddToData",
                                        idFider + ", '" + d.ToString(MainVar.cDTime) + "', " + zn2.ToString("F6") + ", 1, 1, " + Dr +
                                        ", 8, 1, " + mode + "," + rcode + ",0");
                                    sqls.Add(sql_ins);
                                }
                            }
                        }
                        #endregion Зона 1

                        #region Зона 2
                        // Zone 2 repeats the zone 1 steps with zn3 and numzone 2, and its result
                        // is written with zone number 2.
                        sql = string.Format("select zn3{3} from d_autoread where idFiders={0} and dr={1} and dt={2}",
                         idFider, Dr, MainVar.DateToDateFormat(d), gr30);
                        sql = dm.GetStringNE(sql);

                        if (sql != "")
                            zn3 = double.Parse(sql);
                        else
                        {
                            if (zn3 != -1)
                            {
                                sql = string.Format("select sum(val*{5}) from d_gr{6}, t_zoneswork zw, sp_ZoneNames zn where idfiders={0} and dr={1} and dt>={2} and dt<{3} and zw.idseason={4} and zw.idzone=zn.idzone and zn.numzone=2 and ind>=(startw-1)*{7}+1 and ind<=endw*{7} group by zw.idzone",
                                    idFider, Dr, MainVar.DateToDateTimeFormat(min_dt), MainVar.DateToDateFormat(d), idseason, isKoef, tech,scale);

                                sql = dm.GetStringNE(sql);
                                if (sql == "")
                                {
                                    if (MainVar.CalcAutoreadWithoutGr)
                                        sql = "0";
                                }
                                if (sql != "")
                                {
                                    zn3 = zn3 + double.Parse(sql);

                                    string sql_ins = MainVar.MakeExecSQL("AddToData",
                                        idFider + ", '" + d.ToString(MainVar.cDTime) + "', " + zn3.ToString("F6") + ", 1, 1, " + Dr +
                                        ", 8, 2, " + mode + "," + rcode + ",0");
                                    sqls.Add(sql_ins);
                                }
                            }
                        }
                        #endregion Зона 2

                        #region Зона 3

                        // Zone 3 repeats the same steps with zn4 and numzone 3, and its result is
                        // written with zone number 3.
                        sql = string.Format("select zn4{3} from d_autoread where idFiders={0} and dr={1} and dt={2}",
                        idFider, Dr, MainVar.DateToDateFormat(d), gr30);
                        sql = dm.GetStringNE(sql);
                        if (sql != "")
                            zn4 = double.Parse(sql);
                        else
                        {
                            if (zn4 != -1)
                            {
                                sql = string.Format("select sum(val*{5}) from d_gr{6}, t_zoneswork zw, sp_ZoneNames zn where idfiders={0} and dr={1} and dt>={2} and dt<{3} and zw.idseason={4} and zw.idzone=zn.idzone and zn.numzone=3 and ind>=(startw-1)*{7}+1 and ind<=endw*{7} group by zw.idzone",
                                    idFider, Dr, MainVar.DateToDateTimeFormat(min_dt), MainVar.DateToDateFormat(d), idseason,  isKoef, tech, scale);

                                sql = dm.GetStringNE(sql);
                                if (sql == "")
                                {
                                    if (MainVar.CalcAutoreadWithoutGr)
                                        sql = "0";
                                }
                                if (sql != "")
                                {
                                    zn4 = zn4 + double.Parse(sql);

                                    string sql_ins = MainVar.MakeExecSQL("AddToData",
                                        idFider + ", '" + d.ToString(MainVar.cDTime) + "', " + zn4.ToString("F6") + ", 1, 1, " + Dr +
                                        ", 8, 3, " + mode + "," + rcode + ",0");
                                    sqls.Add(sql_ins);
                                }
                            }
                        }
                        #endregion Зона 3
                    }


                    #endregion

                    // The computed day becomes the start of the next summed period, so each
                    // profile slot is added exactly once.
                    min_dt = d;
                    d = d.AddDays(1);
                }
                #endregion

                return sqls;
            }
            catch (Exception ex)
            {
                // Errors are returned, not thrown: the caller receives cErrRecCalcBegin followed
                // by the full exception text.
                return CommonResource.cErrRecCalcBegin + " : " + ex;
            }
        }

        /// <summary>
        /// Пересчитать интервальное потребление
        /// </summary>
        /// <param name="showError"></param>
        /// <param name="dm"></param>
        /// <param name="idMeter"></param>
        /// <param name="idFid"></param>
        /// <param name="dtStart"></param>
        public static void RecalcPakazGr(bool showError, DM dm, int idMeter, int idFid, DateTime dtStart)
        {
            // Builds the mode-0 statement and runs it at once. An empty string means there is
            // nothing to run.
            string sql = RecalcPakazGr(dm, idMeter, idFid, dtStart, 0);
            if(!string.IsNullOrEmpty(sql))
                dm.ExecCommand(showError, sql);
        }

        /// <summary>
        /// Returns the SQL text of the sqlqry template with sql_id 58 for the current database
        /// type. The text is formatted with the start date, fider, meter and coefficient, or is an
        /// empty string when nothing applies. Callers run it after clearing val_pokaz in d_gr or
        /// d_gr30.
        /// </summary>
        public static string RecalcPakazGr(DM dm, int idMeter, int idFid, DateTime dtStart, int mode)
        {
            string sql = "select SchetMode from t_Schet s, sp_TypeSchet t where s.idTypeSchet=t.idTypeSchet and s.idSchet=" + idMeter.ToString();

            // This query uses an inner join, so a meter without a type yields no row and int.Parse
            // throws. SchetMode 3 meters get an empty string.
            if (int.Parse(dm.GetStringNE(sql)) == 3)
                return "";

            DateTime d = dtStart;
            // The default start is the RECALC_DAY date, else the last d_gr slot with positive
            // val_pokaz, else DateTime(0). The meter start is the lower bound. Unlike
            // RecalcArchiveData, there is no one-day step back here.
            if (dtStart == DateTime.MinValue)
            {
                sql = "select dt_start from t_schet where idSchet=" + idMeter.ToString();
                DateTime dtStartSchet = DateTime.Parse(dm.GetStringNE(sql));

                sql = "select val from t_fidersparam where idFiders=" + idFid.ToString() + " and paramname = 'RECALC_DAY'";
                sql = dm.GetStringNE(sql);
                DateTime dtGr;
                if (sql != "")
                    dtGr = DateTime.Parse(sql).Date;
                else
                {
                    sql = "select max(dt) from d_gr where val_pokaz > 0 and idFiders=" + idFid.ToString();
                    string res = dm.GetStringNE(sql);
                    dtGr = res == "" ? new DateTime(0) : DateTime.Parse(res);
                }

                d = dtStartSchet;
                if (dtGr > dtStartSchet)
                    d = dtGr;
            }

            // Counts readings from d onward (zn1_tech in mode 1, zn1 otherwise) plus the meter's
            // VAL_POKAZ_START parameters. Zero means there is no anchor for cumulative values, so
            // nothing is built.
            sql =
                string.Format(
                    "select count(*) + " +
                    "(select count(*) from t_schetparam where idschet = {0} and paramname LIKE 'VAL_POKAZ_START%') " +
                    "from d_autoread where idFiders={1} and dt>={2} and {3} is not null",
                    idMeter, idFid, MainVar.DateToDateFormat(d.Date), mode == 1 ? "zn1_tech" : "zn1");

            if (dm.GetNumberNE(sql) == 0)
                return "";

            try
            {
                // Uses the same coefficient rule as the readings walk: the fider coefficient at d
                // when AUTOREAD_KOEF is '1', otherwise 1.
                int koef =
                    dm.GetNumberNE(
                        "select coalesce ((select case when val = '1' then {3}fGetfiderKoef({0},{2}) else 1 end from t_schetparam where paramname='AUTOREAD_KOEF' and idSchet={1}) , 1)",
                        idFid, idMeter, MainVar.StrToDateTimeFormatNoZone(d.ToString(MainVar.cDTime)), MainVar.FuncPrefix);

                string sqlInsert = dm.GetStringNE("select sql_str from sqlqry where sql_id=58 and sql_type='" + MainVar.cDB_TYPE + "'");
                // The template's placeholders {0} to {3} receive the date in MainVar.cDT format,
                // the fider, the meter and the coefficient, in that order.
                sqlInsert = string.Format(sqlInsert, d.ToString(MainVar.cDT), idFid, idMeter, koef);

                // string.Replace changes every occurrence of the substring anywhere in the
                // template text.
                if (mode == 1)
                    sqlInsert = sqlInsert.Replace("zn1", "zn1_tech");
                else if (mode == 2)
                    sqlInsert = sqlInsert.Replace("d_gr", "d_gr30");
                return sqlInsert;
            }
            catch (Exception ex)
            {
                // Failures while building are rethrown, wrapped with cErrCalcGraph as the message.
                // The checks above this point are outside the try, so their exceptions are not
                // wrapped.
                throw new Exception(CommonResource.cErrCalcGraph, ex);
            }
        }

        /// <summary>
        /// Builds one UPDATE that sets each d_gr val in [dtStart, dtEnd) to the next row's
        /// val_pokaz minus its own, within the same fider and dr. Rows with rcode 108 or without
        /// val_pokaz are skipped, and coalesce keeps the old val when there is no next value.
        /// Example: val_pokaz 100 followed by 103.5 gives val 3.5. Returns an ArrayList with that
        /// statement, a fixed message for other database types, or the exception text.
        /// </summary>
        public static object RecalcGrFromPokaz(int idFid, DateTime dtStart, DateTime dtEnd)
        {
            ArrayList sqls = new ArrayList();
            try
            {

                String sql;
                if (MainVar.cDB_TYPE == "PG")
                {
                 sql = "update d_gr ugr set val = coalesce(round(((select val_pokaz from d_gr where idfiders = ugr.idfiders and dr = ugr.dr and dt > ugr.dt order by dt asc limit 1 ) - ugr.val_pokaz) :: numeric, 6), val) where val_pokaz is not null and idfiders = {0} and dt >= to_timestamp('{1}','dd.mm.yyyy HH24:mi:ss') and dt < to_timestamp('{2}','dd.mm.yyyy HH24:mi:ss') and rcode<>108";
                }
                else if (MainVar.cDB_TYPE == "MS")
                {
                 sql = "update d_gr set val = coalesce(((select top 1 gr1.val_pokaz from d_gr gr1 where gr1.idfiders = d_gr.idfiders and gr1.dr = d_gr.dr and gr1.dt > d_gr.dt order by gr1.dt asc ) - d_gr.val_pokaz), val) where val_pokaz is not null and idfiders = {0} and dt >= convert(datetime,'{1}',104) and dt < convert(datetime,'{2}',104) and rcode<>108";
                }
                else return "NOT SUPORTED!";

                // The range may start in daylight saving time and end outside it, judged by this
                // machine's local time zone. In that case the successor row is chosen by ordering
                // on the database function dt_h25 over dt and h25 instead of dt alone, so rows
                // that share a dt but differ in h25 are ordered as well.
                if (dtStart.IsDaylightSavingTime() && !dtEnd.IsDaylightSavingTime())
                {
                    if (MainVar.cDB_TYPE == "PG")
                    {
                        sql =
                            "update d_gr ugr set val = coalesce(round(((select val_pokaz from d_gr where idfiders = ugr.idfiders and dr = ugr.dr and dt > ugr.dt and dt_h25(dt,h25) > dt_h25(ugr.dt,ugr.h25) order by dt_h25(dt,h25) asc limit 1 ) - ugr.val_pokaz) :: numeric, 6), val) where val_pokaz is not null and idfiders = {0} and dt >= to_timestamp('{1}','dd.mm.yyyy HH24:mi:ss') and dt < to_timestamp('{2}','dd.mm.yyyy HH24:mi:ss') and rcode<>108";
                    }
                    else if (MainVar.cDB_TYPE == "MS")
                    {
                        sql =
                            "update d_gr set val = coalesce(((select top 1 gr1.val_pokaz from d_gr gr1 where gr1.idfiders = d_gr.idfiders and gr1.dr = d_gr.dr and gr1.dt > d_gr.dt and dbo.dt_h25(gr1.dt,gr1.h25) > dbo.dt_h25(d_gr.dt,d_gr.h25) order by dbo.dt_h25(gr1.dt,gr1.h25) asc ) - d_gr.val_pokaz), val) where val_pokaz is not null and idfiders = {0} and dt >= convert(datetime,'{1}',104) and dt < convert(datetime,'{2}',104) and rcode<>108";
                    }
                }
                // Dates use MainVar.cDTime and are parsed by the database as dd.mm.yyyy HH24:mi:ss
                // (PostgreSQL) or with style 104 (SQL Server), so that format must produce this
                // layout.
                sql = string.Format(sql, idFid, dtStart.ToString(MainVar.cDTime), dtEnd.ToString(MainVar.cDTime));

               sqls.Add(sql);
               return sqls;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        /// <summary>
        /// Same as the full overload, with error display switched on.
        /// </summary>
        public static bool CopyGrToGr30(DM dm, int idFider, DateTime dtBeg, DateTime dtEnd)
        {
            return CopyGrToGr30(true, dm, idFider, dtBeg, dtEnd);
        }

        /// <summary>
        /// A DateTime.MinValue bound becomes SQL null. The work is delegated to the database
        /// routine fUpdate_Gr30, and the return value is ExecCommand's result.
        /// </summary>
        public static bool CopyGrToGr30(bool inShowError, DM dm, int idFider, DateTime dtBeg, DateTime dtEnd)
        {
            string beg = dtBeg == DateTime.MinValue ? "null" : "'" + dtBeg.ToString(MainVar.cDTime) + "'";
            string end = dtEnd == DateTime.MinValue ? "null" : "'" + dtEnd.ToString(MainVar.cDTime) + "'";
            return dm.ExecCommand(inShowError, MainVar.MakeExecSQL("fUpdate_Gr30", idFider + ", " + beg+ ", " + end));
        }

        /// <summary>
        /// Logged wrapper with modal errors. It runs the recalculation, then ExecuteScripts
        /// whatever the result, and returns the recalculation result. An exception from
        /// ExecuteScripts propagates when no logger is given.
        /// </summary>
        public static bool RecalcFider(DM dm, int idFider, DateTime dtBeg, DateTime dtEnd, RecalcFormulaMode mode, ecLogger logger = null, string fName = "")
        {
            if (logger != null)
            {
                logger.ToLog(string.Format("-------------------------------------------------------------------"), MsgType.TRACE);
                logger.ToLog(string.Format("Start recalc point {0}", fName == "" ? idFider.ToString() : fName), MsgType.TRACE);
            }
            bool res = RecalcFider(dm, idFider, dtBeg, dtEnd, mode, logger, true, fName);
            if (logger != null)
                logger.ToLog(string.Format("Recalc scripts for point {0}", fName == "" ? idFider.ToString() : fName), MsgType.TRACE);

            ExecuteScripts(dm, logger, idFider, mode == RecalcFormulaMode.Manual);

            if (logger != null)
                logger.ToLog(string.Format("End recalc point {0}", fName == "" ? idFider.ToString() : fName), MsgType.TRACE);
            return res;
        }

        /// <summary>
        /// Non-modal variant. It returns an empty string on success, "Error" when the recalculation
        /// returned false, or the exception text. Unlike RecalcFider, it also catches an exception
        /// from ExecuteScripts.
        /// </summary>
        public static string RecalcFider_NE(DM dm, int idFider, DateTime dtBeg, DateTime dtEnd, RecalcFormulaMode mode, ecLogger logger = null, string fName = "")
        {
            try
            {
                if (logger != null)
                {
                    logger.ToLog(string.Format("-------------------------------------------------------------------"), MsgType.TRACE);
                    logger.ToLog(string.Format("Start recalc point {0}", fName == "" ? idFider.ToString() : fName), MsgType.TRACE);
                }
                var res = RecalcFider(dm, idFider, dtBeg, dtEnd, mode, logger, false, fName) ? string.Empty : "Error";
                if (logger != null)
                    logger.ToLog(string.Format("Recalc scripts for point {0}", fName == "" ? idFider.ToString() : fName), MsgType.TRACE);

                ExecuteScripts(dm, logger, idFider, mode == RecalcFormulaMode.Manual);

                if (logger != null)
                    logger.ToLog(string.Format("End recalc point {0}", fName == "" ? idFider.ToString() : fName), MsgType.TRACE);

                return res;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        /// <summary> Провести МЭРу одного фидер за пероид </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="dtBeg">Начало периода</param>
        /// <param name="dtEnd">Конец периода</param>
        /// <param name="mode">Режим расчета (ручной или автоматический)</param>
        /// <param name="logger">Лог</param>
        /// <param name="showModalWithErrors">Выводить ошибки в сообщениях или писать в лог файл</param>
        /// <param name="fName">Имя фидера используется для сообщений</param>
        /// <returns>True в случае успеха, False в случае ошибки</returns>
        public static bool RecalcFider(DM dm, int idFider, DateTime dtBeg, DateTime dtEnd, RecalcFormulaMode mode, ecLogger logger, bool showModalWithErrors, string fName)
        {
            // Runs the database Recalc routine for the fider, then, in this order: technical
            // prognosis for active typefill 4 fills, optional readings recalculation, and
            // commercial prognosis for fills with FILL_TYPE '1'. A missing begin date means today
            // at midnight.
            DateTime time = dtBeg == DateTime.MinValue ? DateTime.Today : dtBeg;
            string start = MainVar.DateTimeToStoredProc(time);
            // A missing or MaxValue end means the next midnight, so a call with default dates
            // covers exactly today.
            DateTime defaultedEnd = !(dtEnd == DateTime.MinValue) && !(dtEnd == DateTime.MaxValue) ? dtEnd : DateTime.Today.AddDays(1.0);
            DateTime endTime = defaultedEnd;
            string end = MainVar.DateTimeToStoredProc(endTime);
            if (logger != null)
            {
                logger.ToLog(string.Format("Recalc point {0} from {1} to {2}", (fName == "") ? idFider.ToString() : fName, time, endTime), MsgType.TRACE);
            }
            // A failed Recalc command stops here, before any filling; both wrappers still run
            // scripts afterwards.
            if (!dm.ExecCommand(showModalWithErrors, MainVar.MakeExecSQL("Recalc", idFider + ", " + start + ", " + end + ", " + ((int)mode))))
            {
                return false;
            }
            // When fgetidschet returns no positive meter id, there is nothing to fill and the call
            // counts as success.
            int idMeter = dm.GetNumberNE("select {0}fgetidschet({1}, null){2}", new object[]
            {
                MainVar.FuncPrefix,
                idFider,
                MainVar.OraDual
            });
            if (idMeter <= 0)
            {
                return true;
            }
            // Technical prognosis runs per channel. Error strings are only logged and do not fail
            // the call. Each channel's statements run as a separate batch, and if any channel
            // wrote something, d_gr is copied to d_gr30 once with open bounds.
            if (dm.GetNumberNE("select count(*) from t_Fillfider ff join t_fill f on ff.idfill=f.idfill where isactive=1 and typefill=4 and idFiders={0}", new object[]
            {
                idFider
            }) > 0)
            {
                if (logger != null)
                {
                    logger.ToLog(CommonResource.logCalcTechPrognosisScheme, MsgType.TRACE);
                }
                List<MeterChannel> list = MeterChannel.LoadChannels(dm, idFider);
                bool rowsWritten = false;
                foreach (MeterChannel meterChannel in list)
                {
                    object techPrognosis = FillMeterTechPrognosis(dm, idFider, idMeter, meterChannel.dr, showModalWithErrors);
                    if (techPrognosis is string)
                    {
                        if (logger != null)
                        {
                            logger.ToLog(string.Format(CommonResource.logFillMeterTechPrognosis, idMeter, meterChannel.dr));
                            logger.ToLog(techPrognosis.ToString());
                        }
                    }
                    else if (techPrognosis != null && ((ArrayList)techPrognosis).Count > 0)
                    {
                        if (logger != null)
                        {
                            logger.ToLog(string.Format(CommonResource.logFillMeterTechPrognosis, idMeter, meterChannel.dr), MsgType.TRACE);
                        }
                        dm.ExecCommand(false, MainVar.OraBegin + string.Join(";", (string[])((ArrayList)techPrognosis).ToArray(typeof(string))) + MainVar.OraEnd, new object[0]);
                        rowsWritten = true;
                    }
                }
                if (rowsWritten)
                {
                    if (logger != null)
                    {
                        logger.ToLog(CommonResource.logCopyGrToGr30, MsgType.TRACE);
                    }
                    CopyGrToGr30(showModalWithErrors, dm, idFider, DateTime.MinValue, DateTime.MinValue);
                }
            }
            // The readings recalculation is off unless config RecalcArchiveDataForRP is true. It
            // then runs for all channels from the default start with rcode 109 and reports its own
            // errors.
            if ((bool)MainVar.GetConfigValue("RecalcArchiveDataForRP", false))
            {
                if (logger != null)
                {
                    logger.ToLog(CommonResource.logCalcPokaz, MsgType.TRACE);
                }
                RecalcArchiveData(dm, idMeter, idFider, 0, DateTime.MinValue, 109, logger, showModalWithErrors);
            }
            // Fills without a FILL_TYPE parameter count as '3' and are excluded. A string from
            // FillMeterCommPrognosis is logged and fails the whole call, while its statements run
            // in one batch.
            if (dm.GetNumberNE("select count(*) from t_Fillfider ff join t_fill f on ff.idfill=f.idfill left join t_fillparams fp on f.idfill=fp.idfill and fp.paramname='FILL_TYPE'\r\n                                   where isactive=1 and coalesce(fp.val, '3')='1' and idFiders={0}", new object[]
            {
                idFider
            }) > 0)
            {
                // These locals hold the FillMeterCommPrognosis arguments: no forced delete, all
                // matching fills (idFillManual 0) and no start date.
                DM dm2 = dm;
                int idFider2 = idFider;
                int idMeter2 = idMeter;
                bool showModalWithErrors2 = showModalWithErrors;
                bool useDel = false;
                int idFillManual = 0;
                DateTime dtFrom = default(DateTime);
                object commPrognosis = FillMeterCommPrognosis(dm2, idFider2, idMeter2, showModalWithErrors2, useDel, idFillManual, dtFrom);
                if (commPrognosis is string)
                {
                    if (logger != null)
                    {
                        logger.ToLog(string.Format(CommonResource.logFillMeterCommPrognosis, ""));
                        logger.ToLog(commPrognosis.ToString());
                    }
                    return false;
                }
                if (commPrognosis != null && ((ArrayList)commPrognosis).Count > 0)
                {
                    if (logger != null)
                    {
                        logger.ToLog(string.Format(CommonResource.logFillMeterCommPrognosis, ""), MsgType.TRACE);
                    }
                    dm.ExecCommand(false, MainVar.OraBegin + string.Join(";", (string[])((ArrayList)commPrognosis).ToArray(typeof(string))) + MainVar.OraEnd, new object[0]);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the active scripts attached to active nodes that nodetree returns, with argument 2,
        /// for the fider's FIDER or CALCDATA node. InternalExecScript returns true only when it
        /// queued a t_calc row; the loop then stops, so later scripts are not processed in that
        /// call. Errors are logged when a logger is given and rethrown otherwise.
        /// </summary>
        public static void ExecuteScripts(DM dm, ecLogger logger, int fiderId, bool calcScriptEnable)
        {
            try
            {
                if (logger != null)
                    logger.ToLog(CommonResource.logRun + " ExecuteScripts idfiders=" + fiderId, MsgType.DEBUG); 

                string sq = string.Format("SELECT * FROM t_script\r\n" +
                    "WHERE s_active = 1 AND s_id in (SELECT s_ref FROM t_script_nodes WHERE isactive = 1\r\n\tAND idnode in " +
                    "(SELECT * FROM {0}nodetree((SELECT idnode FROM t_conftree WHERE objref = {1} AND typedenom in ('FIDER', 'CALCDATA')), 2)))", MainVar.FuncPrefix, fiderId);
                IDataReader dr = dm.Select(sq);
                if (dr != null)
                {
                    int sectorId = 0;
                    while (dr.Read())
                    {
                        int sId = int.Parse(dr["s_Id"].ToString());
                        short sType = Int16.Parse(dr["s_type"].ToString());

                        // sectorId is read only when MainVar.UseScriptAndRPSector is set;
                        // otherwise it stays 0.
                        if (MainVar.UseScriptAndRPSector)
                            sectorId = Convert.ToInt32(dr["idsector"].ToString());

                        int? subtype = null;
                        // subtype stays null when subtypes are switched off or the column is
                        // DBNull. InternalExecScript then applies no quality filter.
                        if (MainVar.UseScriptSubtype)
                        {
                            var st = dr["subtype"];
                            if (!(st is DBNull))
                                subtype = Convert.ToInt32(st);
                        }
                        
                        bool calsOk = InternalExecScript(dm, logger, fiderId, sId, sType, dr["s_text"].ToString(), calcScriptEnable, sectorId, subtype);
                      
                        if(calsOk)
                            break;
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                 if (logger != null)
                    logger.ToLog(CommonResource.logScriptCalcError, ex);
                else
                     throw;
            }
        }

        /// <summary>
        /// Runs ExecuteScripts for each slave fider linked to idMaster that has a meter without
        /// dt_end. Rows are grouped by slave, interval and meter, so a slave with several such
        /// meters is processed once per row.
        /// </summary>
        public static void ExecuteScriptsSlaves(DM dm, ecLogger logger, int idMaster, bool calcScriptEnable)
        {
            string sq = string.Format(@"
SELECT l.idslave, g.value, s.idschet
FROM t_fiderlink l, t_schet s, sp_grcom g
WHERE l.idslave = s.idfiders AND s.dt_end is null AND s.idgrcom = g.idgrcom AND l.idmaster = {0}
GROUP BY l.idslave, g.value, s.idschet", idMaster);

            var dr = dm.Select(sq);
            bool next = dr.Read();
            if (next)
            {
                while (next)
                {
                    int idFider = int.Parse(dr["idslave"].ToString());
                    ExecuteScripts(dm, logger, idFider, calcScriptEnable);
                    next = dr.Read();
                }
            }
            dr.Close();
        }

        /// <summary>
        /// Processes one script from the date given by GetLastScriptDate. For type 0 the only date
        /// is now; for other types it is each distinct dt after that date in the type's table.
        /// Either the first date is queued in t_calc, in which case the method returns true, or the
        /// local ecCalc library evaluates the script for every date and its results are written at
        /// once, in which case it returns false.
        /// </summary>
        private static bool InternalExecScript(DM dm, ecLogger logger, int fiderId, int scriptId, short sType, string script, bool calcScriptEnable, int sectorId = 0, int? subtype = null)
        {
            try
            {
                DateTime lastDate = GetLastScriptDate(dm, fiderId, scriptId);
                string table = string.Empty;
                string dtField = string.Empty;
                string filter = string.Empty;
                string sql;
                // Type 0 scripts get a single row holding the current time as dt.
                if (sType == 0) // time beg script
                {
                    sql = string.Format("select {0} as dt{1}", MainVar.DateToDateTimeFormat(DateTime.Now), MainVar.OraDual);
                }
                else // other types scripts
                {
                    if (sType == 1) // quality
                    {
                        table = "d_Quality";
                        // Quality subtypes 0 to 5 restrict rows to sp_quality entries with that
                        // typeparam, -1 restricts them to idparam below 100, and any other subtype
                        // applies no filter.
                        if (subtype.HasValue)
                        {
                            switch (subtype.Value)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                    filter = string.Format(" and idparam in (select idparam from sp_quality where typeparam={0})", subtype);
                                    break;
                                case -1:
                                    filter = " and idparam<100";
                                    break;
                            }
                        }
                    }
                    else if (sType == 2) // gr30
                    {
                        table = "d_Gr30";
                        // For fiders of type -2 only rows with rcode 109 count, both for d_Gr30
                        // and for d_gr.
                        if (dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", fiderId) == -2)
                            filter = string.Format(" and rcode={0}", 109);
                    }
                    else if (sType == 3) // autoread
                        table = "d_Autoread";
                    else if (sType == 4) // jurnal
                        table = "d_jurnal";
                    else if (sType == 5) // gr
                    {
                        table = "d_gr";
                        if (dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", fiderId) == -2)
                            filter = string.Format(" and rcode={0}", 109);
                    }

                    // d_Gr30 also ignores rows with rcode 113. dtField is empty, so the query
                    // returns and groups plain dt in ascending order.
                    if (sType == 2)
                        sql = string.Format("select dt{0} from {1} where idfiders={2} and dt>{3}{4} and rcode<>{5} group by dt{0} order by dt",
                        dtField, table, fiderId, MainVar.DateToDateTimeFormat(lastDate), filter, 113);
                    else
                        sql = string.Format("select dt{0} from {1} where idfiders={2} and dt>{3}{4} group by dt{0} order by dt",
                            dtField, table, fiderId, MainVar.DateToDateTimeFormat(lastDate), filter);
                }

                IDataReader dr = dm.Select(sql);
                if (dr == null)
                    return false;

                var sqls = new List<string>();
                bool res = false;

                // The queue path is taken when the database version is at least 3.0.9, script
                // calculation is disabled, or ecCalc is not loaded. Only the earliest new date is
                // used, and the t_calc row is inserted with an open end (dtend null) and calcmode
                // 1.
                if (MainVar.CompareVersion(MainVar.DB_VERS, "3.0.9") >= 0 || !calcScriptEnable || !ecCalc.LibLoad)
                {
                if (dr.Read())
                {
                    var dt = (DateTime)dr["dt"];

                    // The sector is added only when one was read and sector support is on.
                    if (sectorId > 0 && MainVar.UseScriptAndRPSector)
                        sqls.Add(string.Format("insert into t_calc (idfiders, dtbegin, dtend, calcmode, idsector) values ({0},{1},null,1,{2})", fiderId, MainVar.DateToDateTimeFormat(dt), sectorId));
                    else
                        sqls.Add(string.Format("insert into t_calc (idfiders, dtbegin, dtend, calcmode) values ({0},{1},null,1)", fiderId, MainVar.DateToDateTimeFormat(dt)));
                }

                dr.Close();

                
                res = sqls.Count > 0;
                }
                else
                {
                    if (logger != null)
                        logger.ToLog(CommonResource.logScriptCalc);

                    // table_dt starts at lastDate, so with no rows OnScriptEnd receives lastDate
                    // for both bounds.
                    DateTime table_dt = lastDate;
                    int fillMeasure = 0;
                    // ind numbers the accepted results from 1 in date order.
                    int ind = 1;
                    while (dr.Read())
                    {
                        table_dt = (DateTime)dr["dt"];
                        
                        int val;
                        string error;
                        // A date counts only when ExecuteScript returns true and the error text is
                        // empty. Other dates are skipped without a number and produce no
                        // statements.
                        if (ecCalc.ExecuteScript(script, fiderId, table_dt, fillMeasure, out val, out error, sType, subtype) && error == string.Empty)
                        {
                            sqls.AddRange(ScriptFunc.OnNewScriptResult(scriptId, fiderId, table_dt, val, ind));
                            ind++;
                        }
                    }

                    dr.Close();

                    sqls.AddRange(ScriptFunc.OnScriptEnd(scriptId, fiderId, lastDate, table_dt));
                }

                // Statements from either path run as one batch and are then logged one by one at
                // debug level.
                if (sqls.Count > 0)
                {
                    dm.ExecCommand(false, MainVar.OraBegin + string.Join(";", sqls.ToArray()) + MainVar.OraEnd);
                }

                if (logger != null)
                    sqls.ForEach(x =>
                        {
                            logger.ToLog(" SQLS << " + x, MsgType.DEBUG);
                        }

                        );


                // True only on the queue path after a t_calc row was queued; ExecuteScripts stops
                // at the first true.
                return res;
            }
            catch (Exception ex)
            {
                if (logger != null)
                    logger.ToLog(CommonResource.logScriptCalcError, ex);
                else
                    throw;
            }
            return false;
        }

        /// <summary>
        /// Reads fider parameter SCR_{scriptId}, parsed exactly with MainVar.cDTime. A missing,
        /// unparsable or older value is replaced by today minus 30 days, so a script never looks
        /// back further than that.
        /// </summary>
        private static DateTime GetLastScriptDate(DM dm, int fiderId, int scriptId)
        {
            DateTime defDate = DateTime.Today.AddDays(-30);

            string strLastDate = dm.GetStringNE("select val from t_fidersparam where idfiders={0} and paramname='SCR_{1}'", fiderId, scriptId);
            
            DateTime prevDate;
            if (!String.IsNullOrEmpty(strLastDate) && DateTime.TryParseExact(strLastDate, MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out prevDate))
            {
                if (prevDate <= defDate)
                    return defDate;
                return prevDate;
            }
            return defDate;
        }

        #region Заполнение графиков в случае отсутствия связи с прибором

        /// <summary>
        /// Заполнение графиков в случае отсутствия связи с прибором
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="idMeter">Код счетчика</param>
        /// <param name="drMeter">Код канала счетчика</param>
        /// <returns>Результат - Строка c SQL запросами (или null-нет расчетов, или текст ошибки)</returns>
        public static object FillMeterData(DM dm, int idFider, int idMeter, int drMeter, DateTime? dtStart = null, DateTime? dtStop = null, bool isAuto = false, int idManualFill = 0)
        {
            // Shortcut: typeFill -1 (use the fider's configured fill), no explicit consumption,
            // rcode FillData, no modal errors and precision 6. A null start or stop becomes
            // DateTime.MinValue and is resolved inside.
            return FillMeterData(dm, idFider, idMeter, drMeter, -1, "", dtStart == null?DateTime.MinValue:dtStart.Value, dtStop == null?DateTime.MinValue: dtStop.Value, -1, MainVar.Rcode.FillData, false, false, 6, 0, isAuto, idManualFill);
        }

        /// <summary>
        /// Заполнение графиков в случае отсутствия связи с прибором с расширенной конфигурацией
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="idMeter">Код счетчика</param>
        /// <param name="drMeter">Код канала счетчика</param>
        /// <param name="typeFill">Идентификатор способа заполнения
        /// <list type="table">
        ///     <listheader><term>Значение</term> <description>Расшифровка</description></listheader>
        ///     <item><term>Команда(Текущие показания)</term> <description></description></item>
        ///     <item><term>Нет(Спрогнозировать)</term> <description></description></item>
        ///     <item><term>Равномерное распределение</term> <description></description></item>
        ///     <item><term>Повтор прошлогоднего периода</term> <description></description></item>
        ///     <item><term>Совпадение с графиком контрольного дня</term> <description></description></item>
        ///     <item><term>График коэффициентов</term> <description></description></item>
        ///     <item><term>Прогноз</term> <description></description></item>
        /// </list>
        /// </param>
        /// <param name="fillParam">Параметры заполнения в соответствии с typeFill</param>
        /// <param name="dtStart">Дата и время начала периода заполнения</param>
        /// <param name="dtEnd">Дата и время окончания периода заполнения (Параметр включительно)</param>
        /// <param name="consumption">Объем (Если -1 будет рассчитан автоматически)</param>
        /// <param name="rCode">RCode</param>
        /// <param name="showError">Выводить ошибки в сообщениях или писать в лог файл</param>
        /// <param name="lRoundingPrecision">Точность округления значений</param>
        /// <param name="baseDr">Используется для типа заполнения FromPoint для дополнительных каналов (присоединение заполняющей точки)</param>
        /// <param name="allowMeterDataEdit">Флаг, определяющий необходимость удаления графиков при любом RCODE(true), и 109-графиков(false)</param>
        /// <param name="isAuto">True - автоматическй запуск регламентных работ</param>
        /// <param name="idManualFill">Код метода заполнения</param> 
        /// <returns>Результат - Строка c SQL запросами (или null-нет расчетов, или текст ошибки)</returns>
        public static object FillMeterData(DM dm, int idFider, int idMeter, int drMeter, int typeFill, string fillParam, DateTime dtStart, DateTime dtEnd, double consumption, MainVar.Rcode rCode, bool showError, bool allowMeterDataEdit, int lRoundingPrecision = 6, int baseDr = 0, bool isAuto = false, int idManualFill = 0)
        {
            #region Определение параметров заполнений
            // sqls collects only AddToData statements; delete and update commands run immediately
            // inside the loop and are not part of the result. idFill 0 means no configured fill,
            // and varnum names a fider parameter that supplies the daily volume.
            ArrayList sqls = new ArrayList();
            int idFill = 0;
            string varnum = "";
            // With typeFill -1 the method uses the fill given by idManualFill, which must be
            // linked to this fider, or else the fider's active fill. Typefill 4 is excluded.
            if (typeFill == -1)
            {
                DataSet ds_fill = new DataSet();
                if (idManualFill != 0)
                    dm.ExecQry(ds_fill, "fill",
                        "select f.idfill, namefill, typefill from t_fill f, t_fillfider ff where f.idFill = {0} and f.idFill=ff.idFill and ff.idfiders = {1} and typefill <> 4",
                        false, showError, idManualFill, idFider);
                else
                    dm.ExecQry(ds_fill, "fill",
                        "select f.idfill, namefill, typefill from t_fill f, t_fillfider ff where f.isactive=1 and f.idFill=ff.idFill and ff.idfiders = {0} and typefill <> 4",
                        false, showError, idFider);
                //если автозаполнение не работает - проверяем ручное
                if (ds_fill.Tables["fill"].Rows.Count > 0)
                {
                    // Only the first returned row is used when several fills match.
                    typeFill = int.Parse(ds_fill.Tables["fill"].Rows[0]["typefill"].ToString());
                    idFill = int.Parse(ds_fill.Tables["fill"].Rows[0]["idfill"].ToString());

                    // Scheduled runs respect FILL_START_TIME in "HH:MM" form. Before that time of
                    // day the method returns NotAllowedStartFillTime and fills nothing.
                    if (isAuto)
                    {
                        object start = dm.GetObject(showError, "SELECT val FROM t_fillparams WHERE idfill = {0} AND paramname = '{1}'", idFill, "FILL_START_TIME");
                        if (start != null && !string.IsNullOrEmpty(start.ToString()) && start.ToString().Contains(":"))
                        {
                            string[] prefs = start.ToString().Split(':');
                            int hour = int.Parse(prefs[0]);
                            int min = int.Parse(prefs[1]);

                            if (DateTime.Now.Hour < hour || (DateTime.Now.Hour == hour && DateTime.Now.Minute < min))
                            {
                                return string.Format(CommonResource.NotAllowedStartFillTime, start);
                            }
                        }
                    }
                    try
                    {
                        // A configured fill always overrides lRoundingPrecision: a missing or
                        // unparsable FILL_PRECISION gives 6, not the caller's value.
                        if (!int.TryParse(dm.GetStringNE("select val from t_fillparams where paramname='FILL_PRECISION' and idfill={0}", idFill), out lRoundingPrecision))
                            lRoundingPrecision = 6;
                    }
                    catch{}
                }
            }



            // typeFill values not listed here, such as 4 or 7, leave tf at Evenly.
            TypeFill tf = TypeFill.Evenly;
            switch (typeFill)
            {
                case -100:
                    tf = TypeFill.CurrentDay;
                    break;
                case -1:
                    tf = TypeFill.NotFound;
                    break;
                case 0:
                    tf = TypeFill.Evenly;
                    break;
                case 1:
                    tf = TypeFill.PreviousPeriod;
                    break;
                case 2:
                    tf = TypeFill.ControlDay;
                    break;
                case 3:
                    tf = TypeFill.KoefGraph;
                    break;
                case 5:
                    tf = TypeFill.FromPoint;
                    break;
                case 6:
                    tf = TypeFill.EvenlyMonth;
                    break;
                case 8:
                    tf = TypeFill.FromBaseGrAndPower;
                    break;
            }

            // typeFill still at -1 here means no fill was found.
            if (tf == TypeFill.NotFound)
              return CommonResource.errFillNotFound;

            // FromBaseGrAndPower applies only to channels 1 and 2; higher channels return null.
            if (tf == TypeFill.FromBaseGrAndPower && drMeter > 2)
                return null;

            // consb is a fixed daily volume. For a configured fill without explicit consumption,
            // it comes from FILL_VALUE{drMeter}, divided by the fider coefficient and rounded.
            // Example: FILL_VALUE 1200 with coefficient 100 gives 12.
            double consb = -1;
            if (idFill != 0 && consumption == -1)
            {
                string svv = dm.GetStringNE(
                    "select val from t_fillparams where paramname='FILL_VALUE{0}' and idfill={1}", drMeter, idFill);
                if (!string.IsNullOrEmpty(svv))
                {
                  if (double.TryParse(svv, out consb))
                  {
                    int fiderCoef =
                        dm.GetNumberNE(
                            "select {0}fGetFiderKoef(idFiders, null) from t_Fiders where idFiders={1}",
                            MainVar.FuncPrefix, idFider);

                    consb = Math.Round(consb / fiderCoef, lRoundingPrecision, MidpointRounding.AwayFromZero);;
                  }
                }
                else
                {
                  // Without FILL_VALUE, FILL_VALUE_PARAM may name a fider parameter that the loop
                  // reads each day. In that case only channels whose dr ends in 1 are filled, and
                  // other channels return null.
                  varnum = dm.GetStringNE(
                    "select val from t_fillparams where paramname='FILL_VALUE_PARAM' and idfill={0}", idFill);

                  if (!string.IsNullOrEmpty(varnum))
                  {
                    if (drMeter % 10 != 1)
                      return null;//накопительные - полный расход; моментальные - настройки расхода
                  }
                }
            }

            // Evenly and EvenlyMonth need a volume from consumption, FILL_VALUE or
            // FILL_VALUE_PARAM; without one they return errNoNeedFill1. KoefGraph returns
            // errNoNeedFill2 in the same case.
            if ((tf == TypeFill.Evenly) || (tf == TypeFill.EvenlyMonth))
            {
                if (consumption == -1 && consb == -1 && String.IsNullOrEmpty(varnum))
                    return CommonResource.errNoNeedFill1;
            }

            if ((tf == TypeFill.KoefGraph) && consumption == -1 && consb == -1 && String.IsNullOrEmpty(varnum))
                return CommonResource.errNoNeedFill2;

            // Type parameters come from the fill: PERIOD_TYPE, DATE_TYPE, KOEF_TYPE or
            // SPECIFIED_POINT. An empty SPECIFIED_POINT is allowed only with USESELFGR 1, and it
            // later means the own fider.
            if (idFill != 0)
            {
                switch (tf)
                {
                    case TypeFill.PreviousPeriod:
                        fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='PERIOD_TYPE' and idfill={0}", idFill);
                        break;
                    case TypeFill.ControlDay:
                        fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='DATE_TYPE' and idfill={0}", idFill);
                        break;
                    case TypeFill.KoefGraph:
                        fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='KOEF_TYPE' and idfill={0}", idFill);
                        break;
                    case TypeFill.FromPoint:
                        fillParam = dm.GetStringNE("select val from t_fillparams where paramname='SPECIFIED_POINT' and idfill={0}", idFill);
                        if (fillParam == "")
                        {
                            if (dm.GetNumberNE("SELECT val FROM t_fillparams WHERE idfill = {0} AND paramname = '{1}'", idFill, "USESELFGR") != 1)
                                return CommonResource.errNoSpecifiedPoint;
                        }
                        break;
                }
            }
            else
            {
                // Without a configured fill, FromPoint copies from the own fider.
                if (tf == TypeFill.FromPoint)
                    fillParam = idFider.ToString();
            }


            // grTable is the source of profile shapes and sums; with USESELFOLDGR set to 1 it
            // becomes a composite subquery.
            string grTable = "d_gr";

            // With idFill 0 this looks up fill 0, so the option takes effect only with a
            // configured fill.
            bool useSelfOld = dm.GetNumberNE("SELECT val FROM t_fillparams WHERE idfill = {0} AND paramname = '{1}'", idFill, "USESELFOLDGR") == 1;

            if (useSelfOld && dtStart != DateTime.MinValue)
            {
                // days is the length of the previous month, or the period length if that is
                // longer. Example: a start right after a 31-day month gives 31, and a 40-day
                // period gives 40.
                int days = (dtStart - dtStart.AddMonths(-1)).Days;
                if ((dtEnd - dtStart).Days > days)
                    days = (dtEnd - dtStart).Days;

                // Each slot takes the own value, else the value of the same slot one year earlier,
                // else the value days earlier, matched by shifted dt. The placeholders {0} to {3}
                // are filled by the outer query's format call. Every query using grTable must
                // therefore pass fider, range start, range end and channel as its first four
                // arguments.
                grTable = @"
(SELECT 
        coalesce(td.idfiders, ly.idfiders, lm.idfiders) as idfiders,
        coalesce(td.dt, ly.dt + INTERVAL '1 year', lm.dt + INTERVAL '" + days + @" days') as dt,
        coalesce(td.dr, ly.dr, lm.dr) as dr,
        coalesce(td.val, ly.val, lm.val) as val,
        coalesce(td.ind, ly.ind, lm.ind) as ind,
        coalesce(td.h25, ly.h25, lm.h25) as h25
  FROM
    (SELECT idfiders, dt, dr, val, ind, h25 FROM d_gr WHERE idfiders={0} and dr={3} and dt>={1} and dt<{2}) AS td
FULL OUTER JOIN
    (SELECT idfiders, dt, dr, val, ind, h25 FROM d_gr WHERE idfiders={0} and dr={3} and dt>={1} - INTERVAL '1 year' and dt<{2} - INTERVAL '1 year') AS ly
        ON td.dt=(ly.dt + INTERVAL '1 year')
FULL OUTER JOIN
    (SELECT idfiders, dt, dr, val, ind, h25 FROM d_gr WHERE idfiders={0} and dr={3} and dt>={1} - INTERVAL '" + days + @" days' and dt<{2} - INTERVAL '" + days + @" days') AS lm
        ON coalesce(td.dt, (ly.dt + INTERVAL '1 year'))=(lm.dt + INTERVAL '" + days + @" days')) d";

                // SQL Server version of the same composite, written with DATEADD; every other
                // database type gets the INTERVAL text above.
                if (MainVar.cDB_TYPE == "MS")
                {
                    grTable = @"
(SELECT
        coalesce(td.idfiders, ly.idfiders, lm.idfiders) as idfiders,
        coalesce(td.dt, DATEADD(year, 1, ly.dt), DATEADD(day, " + days + @", lm.dt)) as dt,
        coalesce(td.dr, ly.dr, lm.dr) as dr,
        coalesce(td.val, ly.val, lm.val) as val,
        coalesce(td.ind, ly.ind, lm.ind) as ind,
        coalesce(td.h25, ly.h25, lm.h25) as h25
  FROM
    (SELECT idfiders, dt, dr, val, ind, h25 FROM d_gr WHERE idfiders={0} and dr={3} and dt>={1} and dt<{2}) AS td
FULL OUTER JOIN
    (SELECT idfiders, dt, dr, val, ind, h25 FROM d_gr WHERE idfiders={0} and dr={3} and dt>=DATEADD(year, -1, {1}) and dt<DATEADD(year, -1, {2})) AS ly
        ON td.dt=DATEADD(year, 1, ly.dt)
FULL OUTER JOIN
    (SELECT idfiders, dt, dr, val, ind, h25 FROM d_gr WHERE idfiders={0} and dr={3} and dt>=DATEADD(day, -" + days + @", {1}) and dt<DATEADD(day, -" + days + @", {2})) AS lm
        ON coalesce(td.dt, DATEADD(year, 1, ly.dt))=DATEADD(day, " + days + @", lm.dt)) d";
                }
            }

            // Определение интервала измерения
            int interval = dm.GetNumberNE("select value from t_schet s, sp_grcom sp where s.idGrcom=sp.idGrcom and idSchet={0}", idMeter);

            // Определение последнего среза прибора
            DateTime lastTime = DateTime.MinValue;
            string sql;
            // lastTime is the last recorded day: the day of the last slot before dtStart, or of
            // the last non-null slot when no start is given.
            if (dtStart != DateTime.MinValue)
                sql = dm.GetString(showError, "select max(dt) from d_Gr where idFiders={0} and dr={1} and dt<{2}", idFider, drMeter, MainVar.DateToDateFormat(dtStart), 202);
            else
                sql = dm.GetString(showError, "select max(dt) from d_Gr where idFiders={0} and dr={1} and val is not null", idFider, drMeter);

            if (sql != "")
            {
                lastTime = DateTime.Parse(sql);
                // Without a given start, a day whose last slot does not reach midnight counts as
                // incomplete and is filled again. Example with 30 minutes: a last slot at 12:00
                // keeps that day as the start, while a last slot at 23:30 moves the start to the
                // next day.
                if (lastTime.Date == lastTime.AddMinutes(interval).Date && dtStart == DateTime.MinValue)
                    lastTime = lastTime.Date.AddDays(-1);
                else
                    lastTime = lastTime.Date;
            }
            else if (tf == TypeFill.PreviousPeriod)
                return CommonResource.errNoDataForFill;

            // The default start is the day after lastTime, else the meter's dt_start date. It is
            // never earlier than the first day of the previous month.
            if (dtStart == DateTime.MinValue )
            {
                if (lastTime != DateTime.MinValue)
                    dtStart = lastTime.AddDays(1);
                else
                {
                    string dt_start_str = dm.GetString(showError, "select dt_start from t_schet where idSchet = {0}", idMeter);
                    if (dt_start_str == "")
                        return CommonResource.errNoDateStartFill;
                    dtStart = DateTime.Parse(dt_start_str).Date;
                }

                if (dtStart < (new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1)).AddMonths(-1))
                    dtStart = (new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1)).AddMonths(-1);
            }
            //Определение конца периода заполнения
            if (dtEnd == DateTime.MinValue)
                dtEnd = DateTime.Today;


            // dtEnd is exclusive, so an empty or reversed period means all data exists.
            if (dtStart >= dtEnd)
                return CommonResource.errAllDataExists;

            // FromBaseGrAndPower uses its own algorithm and returns its result directly, without
            // the deletes below.
            if (tf == TypeFill.FromBaseGrAndPower)
                return FillFromBaseGrAndPower(dm, idFider, idMeter, drMeter, dtStart, dtEnd, idFill);

            // fixDate defaults to a constant early date unless FIXED_DAY is set. The deletes below
            // leave d_gr30 rows before it untouched.
            DateTime fixDate = new DateTime(2000, 1, 1);
            string dmFixDate = dm.GetStringNE("select val from t_fidersParam where idFiders={0} and paramName='FIXED_DAY'", idFider);
            if (!string.IsNullOrEmpty(dmFixDate))
                DateTime.TryParse(dmFixDate, out fixDate);

            // For a configured FromPoint fill, an empty point means the own fider. With USESELFGR
            // 1 the own profile also wins when it already has more than 90% of the expected slots
            // on channel baseDr + drMeter % 10. Example: two days at 30 minutes expect 96 slots,
            // so 87 rows are enough.
            if ((idFill != 0) && (tf == TypeFill.FromPoint))
            {
                if (fillParam == "")
                    fillParam = idFider.ToString();
                else
                //проверяем возможность заполнения по данным с прибора для дополнительных каналов
                if (dm.GetNumberNE("SELECT val FROM t_fillparams WHERE idfill = {0} AND paramname = '{1}'", idFill, "USESELFGR") == 1)
                {
                    int dr = baseDr + drMeter % 10;
                    string sqlint = "select count(*) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3}";
                    if (dm.GetNumberNE(sqlint, idFider, MainVar.DateToDateTimeFormat(dtStart), MainVar.DateToDateTimeFormat(dtEnd), dr) >
                        ((dtEnd - dtStart).TotalMinutes / interval) * 0.9)
                        fillParam = idFider.ToString();
                }
            }


            // Copying from another point requires the same meter interval; a mismatch returns
            // errFillIntervalMismatch.
            if ((tf == TypeFill.FromPoint) && (fillParam != idFider.ToString()))
            {
                int fiderId = int.Parse(fillParam);
                if (dm.GetNumberNE(
                    "select value from t_schet s, sp_grcom sp where s.idGrcom=sp.idGrcom and idSchet={0}fgetidschet({1}, null)",
                    MainVar.FuncPrefix, fiderId) != interval)
                    return CommonResource.errFillIntervalMismatch;
            }

            // consp is the source point's total over the whole period; each day later gets
            // consumption scaled by that day's share of it.
            double consp = -1;
            if ((tf == TypeFill.FromPoint) && consumption != -1)
            {
                int idf = int.Parse(fillParam);
                int dr = baseDr + drMeter%10;
                string sqlint = "select sum(val) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3}";
                consp = dm.GetDoubleNE(sqlint, idf, MainVar.DateToDateTimeFormat(dtStart),
                    MainVar.DateToDateTimeFormat(dtEnd), dr);
            }

            #endregion Определение параметров заполнений
            #region Заполнение

            //В цикле по каждому дню определяем коэффицент
            DateTime d = dtStart;

            // dayCount is at least 1, so a period shorter than a day receives the whole
            // consumption.
            int dayCount = (dtEnd - dtStart).Days == 0 ? 1 : (dtEnd - dtStart).Days;
            // scale is the number of slots per day, for example 1440 / 30 = 48.
            int scale = 1440 / interval;
            double sum = 0;
            // sum holds the values written or kept so far. roundRest carries the rounding
            // remainder into the next slot, across days as well.
            double roundRest = 0;
            while (d < dtEnd)
            {
                DateTime dtNext = (d.Date.AddDays(1) > dtEnd) ? dtEnd : d.Date.AddDays(1);

                // The daily volume from FILL_VALUE_PARAM is read for each day, and a missing or
                // non-numeric value skips that day entirely.
                if (!String.IsNullOrEmpty(varnum))
                {
                  //зaполняем номер параметра значением
                  string sVar =dm.GetStringNE("select {0}fiderparam({1}, '{2}', {3})", MainVar.FuncPrefix, idFider,
                    varnum, MainVar.DateToDateTimeFormatNoZone(d));
                  //если не получилось привести к double то заполнять не будем
                  if (string.IsNullOrEmpty(sVar) || !Double.TryParse(sVar, out consb)) 
                  {
                    d = d.Date.AddDays(1);
                    continue;
                  }
                }

                //Проверяем признак летнего дня
                int summerDayFlag = (MainVar.SummerToWinter(d) && d == d.Date && dtNext.Date == dtNext)?60/interval:0;

                //Определяем общее потребление за день на ОИС
                if (consumption == -1)
                {
                    // Without explicit consumption, the day's volume is the difference between the
                    // two midnight zn1 readings that bound it. When either reading is missing,
                    // consb keeps its previous value.
                    double zn1 = dm.GetDoubleNEv2("select zn1 from d_autoread where idFiders={0:G} and dr={1:G} and dt={2:G}",
                        idFider, drMeter, MainVar.DateToDateFormat(d.Date));

                    double zn1Next = dm.GetDoubleNEv2("select zn1 from d_autoread where idFiders={0:G} and dr={1:G} and dt={2:G}",
                        idFider, drMeter, MainVar.DateToDateFormat(d.Date.AddDays(1)));
                    if (!Double.IsNaN(zn1) && !Double.IsNaN(zn1Next))
                        consb = zn1Next - zn1; 
                }

                // TotalSum is this day's volume. EvenlyMonth divides consb by the days in the
                // month. With explicit consumption, FromPoint scales by the source's share: 300
                // with a period source of 600 and a day source of 200 gives 100. Other types split
                // equally, so 300 over 3 days gives 100.
                double TotalSum = consb;
                if (tf == TypeFill.EvenlyMonth)
                    TotalSum = Math.Round(consb / DateTime.DaysInMonth(d.Year, d.Month), lRoundingPrecision,
                        MidpointRounding.AwayFromZero);
                else if (consumption != -1)
                {
                    if ((tf == TypeFill.FromPoint) && (consp > 0))
                    {
                        int idf = int.Parse(fillParam);
                        int dr = baseDr + drMeter % 10;
                        string sqlint = "select sum(val) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3}";
                        double cons = dm.GetDoubleNE(sqlint, idf, MainVar.DateToDateTimeFormat(d),
                            MainVar.DateToDateTimeFormat(dtNext), dr);
                        TotalSum = (consumption / consp) * cons;
                    }
                    else
                        TotalSum = consumption / dayCount;
                }
                //Если графики фидера замещаются графиками расчетного фидера. То удаляем графики в соответствующий интервал и номер канала.
                if ((rCode == MainVar.Rcode.Manual) || (rCode == MainVar.Rcode.ManualFixed))
                {
                    // Manual rcodes replace the day's existing profile unless the fider copies
                    // itself. Rows are deleted, keeping rcodes 100, 101, 102 and 201 unless
                    // allowMeterDataEdit is set. These commands run immediately.
                    if ((tf != TypeFill.FromPoint) || (fillParam != idFider.ToString()))
                    {
                        string sql2;
                        if (!allowMeterDataEdit)
                        {
                            sql2 = @"
DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode not in ({5},{6},{7},{8});
DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode not in ({5},{6},{7},{8}) and dt >= {4} and pr_val is null;";
                            dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                                MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate), 
                                100, 101, 102, 201);
                            
                            // d_gr30 rows that carry pr_val survive the delete above and are
                            // blanked with rcode 113 instead, so their forecasts stay.
                            sql2 = @"
UPDATE d_gr30 set val=null, real_val=null, real_val2=null, rcode={9} WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode not in ({5},{6},{7},{8}) and dt >= {4};";
                            string sql3 = string.Format(sql2, idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateTimeFormat(fixDate), 
                                100, 101, 102, 201, 113);
                            dm.ExecCommand(showError, sql3);
                        }
                        else
                        {
                            sql2 = @"
DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3};
DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} and dt >= {4} and pr_val is null;";
                            dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                                MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate));

                            sql2 = @"
UPDATE d_gr30 set val=null, real_val=null, real_val2=null, rcode={5} WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} and dt >= {4};";
                            dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                            MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate),
                                113);
                        }
                    }
                }
                // countVal counts slots already present with rcode other than 111, and their sum
                // is subtracted so the fill supplies only the rest. Example: TotalSum 100 with 30
                // existing gives 70, and with 120 existing gives 0. CurrentDay and self-copy skip
                // this subtraction.
                int countVal = 0; //количество срезов присутствующих в d_gr в интервале [d,dtNext)
                //Определения общего потребления за день когда заполняется ниже последнего показания прибора
                if (tf != TypeFill.CurrentDay)// если заполняем текущими данными, то ничего не уменьшаем
                    if ((tf != TypeFill.FromPoint) || (fillParam != idFider.ToString()))
                    {
                        countVal =
                                        dm.GetNumberNE(
                                            "select count(*) from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} AND rcode<>{4}",
                                            idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter, 111);

                        if (countVal > 0)//расход до момента пуска самого фидера
                        {
                            double gconsumption = dm.GetDoubleNE("select sum(val) from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} AND rcode<>{4}",
                                idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter, 111);
                            if (TotalSum > gconsumption)
                                TotalSum -= gconsumption;
                            else
                                TotalSum = 0;
                        }
                            
                    }

                    // The statements from here on run for every type, whatever the indentation
                    // suggests. countValRes is the expected slot count for [d, dtNext). It
                    // includes the 60 / interval extra slots of a full midnight-to-midnight day
                    // where MainVar.SummerToWinter holds, so at 30 minutes the arrays hold 50
                    // entries.
                    int countValRes = (int) ((dtNext - d).TotalMinutes/interval) + summerDayFlag;
                    // koeff holds one share or raw value per slot, and -1 means the slot has no
                    // value.
                    double[] koeff = new double[scale + summerDayFlag];
                    for (int i = 0; i < scale+summerDayFlag; i++)
                        koeff[i] = -1;

                    double koef = 1;
                    switch (tf)
                    {
                        case TypeFill.Evenly:
                        case TypeFill.EvenlyMonth:
                            // Shares are equal over the slots still missing: 48 expected with 8
                            // present gives 1/40 each.
                            for (int i = 0; i < scale + summerDayFlag; i++)
                                koeff[i] = 1.0/(countValRes - countVal);
                            break;
                        case TypeFill.CurrentDay:
                        case TypeFill.PreviousPeriod:
                        case TypeFill.FromPoint:
                            {
                                // The source day is the same day for CurrentDay and FromPoint.
                                // PreviousPeriod uses fillParam: "0" means lastTime, "1" the same
                                // weekday stepped back by weeks, "2" the same day stepped back by
                                // months until not after lastTime, and "3" the fill's
                                // SELECTED_DATE.
                                DateTime dtStartPer = DateTime.MinValue;
                                if (tf == TypeFill.CurrentDay || tf == TypeFill.FromPoint)
                                    dtStartPer = d;
                                else
                                {
                                    switch (fillParam)
                                    {
                                        case "0":
                                            dtStartPer = lastTime;
                                            break;
                                        case "1":
                                            dtStartPer = d.Date;
                                            while (dtStartPer > lastTime)
                                                dtStartPer = dtStartPer.AddDays(-7);
                                            break;
                                        case "2":
                                            dtStartPer = d.Date;
                                            while (dtStartPer > lastTime)
                                                dtStartPer = dtStartPer.AddMonths(-1);
                                            break;
                                        case "3":
                                            dtStartPer = DateTime.Parse(dm.GetString(showError,
                                                "select val from t_fillparams where paramname='SELECTED_DATE' and idfill={0}",
                                                idFill));
                                            break;
                                    }
                                }

                                // The source window is a whole day. For a last partial day ending
                                // at dtEnd, it ends at the same time of day.
                                DateTime dtStartPerEnd = dtStartPer.Date.AddDays(1);
                                if (dtNext == dtEnd && dtNext.Date != dtNext)
                                    dtStartPerEnd = dtStartPer.Date.AddMinutes(dtNext.Hour * 60 + dtNext.Minute);

                                int srcFider = idFider;
                                int srcDr = drMeter;
                                // FromPoint reads channel baseDr + drMeter % 10 of the source
                                // fider. For another fider, values are scaled by the ratio of the
                                // two fider coefficients, and a negative ratio becomes 1.
                                if (tf == TypeFill.FromPoint)
                                {
                                    srcFider = int.Parse(fillParam);
                                    srcDr = baseDr + drMeter % 10;
                                    if (srcFider != idFider)
                                        koef = dm.GetDoubleNE("select {4}fgetfiderkoef({0},{1})/{4}fgetfiderkoef({2},{3}) {5}",
                                            srcFider, MainVar.DateToDateTimeFormat(dtStartPer), idFider, MainVar.DateToDateTimeFormat(d),
                                            MainVar.GetDbPrefix(), MainVar.OraDual);
                                    if (koef < 0)
                                        koef = 1;
                                }

                                DataSet ds_gr_use = new DataSet();
                                double valCnt;
                                // A target day with a repeated hour needs extra values. When the
                                // source day is another day, or the composite table is used, the
                                // source has no repeated hour. Its 03:00-04:00 values are then
                                // read again as h25 = 1 and also added to valCnt. A same-day
                                // source uses its own h25 rows.
                                if (summerDayFlag > 0)
                                {
                                    if (d != dtStartPer || useSelfOld)
                                    {
                                        valCnt = dm.GetDoubleNE("select sum(val) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0",
                                                     srcFider, MainVar.DateToDateTimeFormat(dtStartPer), MainVar.DateToDateTimeFormat(dtStartPerEnd), srcDr)
                                                 + dm.GetDoubleNE("select sum(val) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                                     srcFider, MainVar.DateToDateTimeFormat(dtStartPer.Date.AddHours(3)), MainVar.DateToDateTimeFormat(dtStartPer.Date.AddHours(4)), srcDr);
                                        dm.ExecQry(ds_gr_use, "gr",
                                            "select val, ind, 0 as h25 from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3} union all select val, ind, 1 as h25 from " + grTable + " where idfiders={0} and dt>={4} and dt<{5} and dr={3}",
                                            false, showError, srcFider, MainVar.DateToDateTimeFormat(dtStartPer), MainVar.DateToDateTimeFormat(dtStartPerEnd), srcDr,
                                            MainVar.DateToDateTimeFormat(dtStartPer.Date.AddHours(3)), MainVar.DateToDateTimeFormat(dtStartPer.Date.AddHours(4)));
                                    }
                                    else
                                    {
                                        valCnt = dm.GetDoubleNE("select sum(val) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                            srcFider, MainVar.DateToDateTimeFormat(dtStartPer), MainVar.DateToDateTimeFormat(dtStartPerEnd), srcDr);
                                        dm.ExecQry(ds_gr_use, "gr",
                                            "select val, ind, h25 from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                            false, showError, srcFider, MainVar.DateToDateTimeFormat(dtStartPer), MainVar.DateToDateTimeFormat(dtStartPerEnd), srcDr);
                                    }
                                }
                                else
                                {
                                    valCnt = dm.GetDoubleNE("select sum(val) from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0",
                                        srcFider, MainVar.DateToDateTimeFormat(dtStartPer), MainVar.DateToDateTimeFormat(dtStartPerEnd), srcDr);
                                    dm.ExecQry(ds_gr_use, "gr",
                                        "select val, ind, h25 from " + grTable + " where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0",
                                        false, showError, srcFider, MainVar.DateToDateTimeFormat(dtStartPer), MainVar.DateToDateTimeFormat(dtStartPerEnd), srcDr);
                                }

                                // Repeated-hour rows land after the normal slots, at index = scale
                                // + ind - 3 * summerDayFlag. With 30 minutes, ind 7 and 8 become
                                // 49 and 50. Indexes beyond the array are dropped.
                                foreach (DataRow dr in ds_gr_use.Tables["gr"].Rows)
                                {
                                    int index = int.Parse(dr["ind"].ToString());
                                    if (dr["h25"].ToString() == "1")
                                        index = scale + index - 3 * summerDayFlag;
                                    if (index > scale + summerDayFlag)
                                        continue;

                                    // With no volume at all, source values are copied, multiplied
                                    // by koef. With a volume they become shares of valCnt, or
                                    // equal shares when the source sum is 0. Empty values give 0.
                                    if (consumption == -1 && consb == -1)
                                        if (dr["val"].ToString() == "")
                                            koeff[index - 1] = 0;
                                        else
                                            koeff[index - 1] = double.Parse(dr["val"].ToString().Replace(',', '.')) * koef;
                                    else if (valCnt == 0)
                                        koeff[index - 1] = (double) (1)/(ds_gr_use.Tables["gr"].Rows.Count);
                                    else
                                        if (dr["val"].ToString() == "")
                                            koeff[index - 1] = 0;
                                        else
                                            koeff[index - 1] = double.Parse(dr["val"].ToString().Replace(',', '.'))/valCnt;
                                }
                                break;
                            }

                        // ControlDay reads the own fider's d_gr profile on the latest t_vocdate of
                        // type fillParam before d. When no such date exists, the whole call aborts
                        // with errControlDateNotFound and the statements collected so far are
                        // lost.
                        case TypeFill.ControlDay:
                            {
                                string sql_t;
                                sql_t = dm.GetString(showError,
                                    "select max(dateval) from t_vocdate where idtypedate={0} and dateval<{1}", fillParam,
                                    MainVar.DateToDateTimeFormat(d));

                                if (sql_t == "")
                                    return CommonResource.errControlDateNotFound;

                                DateTime dt_max = DateTime.Parse(sql_t);
                                DataSet ds_gr_use = new DataSet();
                                dm.ExecQry(ds_gr_use, "gr",
                                    "select val, ind from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} order by ind",
                                    false, showError, idFider, MainVar.DateToDateFormat(dt_max), MainVar.DateToDateFormat(dt_max.AddDays(1)),
                                    drMeter);
                                double valCnt =
                                    dm.GetDoubleNE(
                                        "select sum(val) from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                        idFider, MainVar.DateToDateFormat(dt_max), MainVar.DateToDateFormat(dt_max.AddDays(1)), drMeter);
                                foreach (DataRow dr in ds_gr_use.Tables["gr"].Rows)
                                {
                                    int index = int.Parse(dr["ind"].ToString());
                                    if (consumption == -1 && consb == -1)
                                        koeff[index - 1] = double.Parse(dr["val"].ToString().Replace(',', '.'));
                                    else
                                        koeff[index - 1] = double.Parse(dr["val"].ToString().Replace(',', '.'))/valCnt;
                                }
                                break;
                            }

                        // KoefGraph takes the latest t_pntkoef set at or before d, 24 rows ordered
                        // by h_num, and splits each hour's value equally over its slots. At 30
                        // minutes each slot gets half. Fewer than 24 rows make the row access
                        // throw.
                        case TypeFill.KoefGraph:
                            {
                                string sql_t;
                                sql_t = dm.GetString(showError, "select max(dt) from t_pntkoef where idTypeKoef={0} and dt<={1}",
                                    fillParam, MainVar.DateToDateTimeFormat(d));

                                if (sql_t == "")
                                    return CommonResource.errKoefNotFound;

                                DateTime dt_max = DateTime.Parse(sql_t);
                                DataSet ds_gr_use = new DataSet();
                                dm.ExecQry(ds_gr_use, "data", "select val from t_pntkoef where idTypeKoef={0} and dt={1} order by h_num", false, showError, fillParam, MainVar.DateToDateFormat(dt_max));

                                for (int hour = 0; hour < 24; hour++)
                                {
                                    for (int ind = 0; ind < (scale / 24); ind++)
                                        koeff[hour * (scale / 24) + ind] =
                                            double.Parse(ds_gr_use.Tables["data"].Rows[hour]["val"].ToString()) / (scale / 24);
                                }
                                break;
                            }
                    }

                // With a daily volume, sum restarts each day so that the last-slot correction
                // closes that day. With explicit consumption it runs over the whole period.
                if (consb != -1)
                    sum = 0;

                // This is a second replacement pass for non-even types under manual rcodes, after
                // which countVal is recounted. Slots that still hold rows are kept and only
                // counted into sum. In other cases only rcode 111 rows are deleted, and matching
                // d_gr30 rows are blanked with rcode 113.
                if ((rCode == MainVar.Rcode.Manual || rCode == MainVar.Rcode.ManualFixed) &&
                    tf != TypeFill.Evenly && tf != TypeFill.EvenlyMonth)
                {
                    string sql2;
                    if (!allowMeterDataEdit)
                    {
                        sql2 = @"
DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode not in ({5},{6},{7},{8});
DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode not in ({5},{6},{7},{8}) and dt >= {4} and pr_val is null;";
                        dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                            MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate),
                            100, 101, 102, 201);

                        sql2 = @"
UPDATE d_gr30 set val=null, real_val=null, real_val2=null, rcode={9} WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode not in ({5},{6},{7},{8}) and dt >= {4};";
                        dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                            MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate),
                            100, 101, 102, 201, 113);

                        countVal = dm.GetNumberNE("select count(*) from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                            idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter);
                    }
                    else
                    {
                        sql2 = @"
DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3};
DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} and dt >= {4} and pr_val is null;";
                        dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                            MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate));

                        sql2 = @"
UPDATE d_gr30 set val=null, real_val=null, real_val2=null, rcode={5} WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} and dt >= {4};";
                        dm.ExecCommand(showError, sql2, idFider, MainVar.DateToDateTimeFormat(d),
                            MainVar.DateToDateTimeFormat(dtNext), drMeter, MainVar.DateToDateFormat(fixDate),
                            113);

                        countVal = 0;
                    }
                }
                else
                {
                    dm.ExecCommand(showError, @"
DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode = {5};
DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode = {5} and dt >= {4} and pr_val is null;",
                        idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter,
                        MainVar.DateToDateFormat(fixDate), 111);

                    dm.ExecCommand(showError, @"
UPDATE d_gr30 set val=null, real_val=null, real_val2=null, rcode={6} WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} AND rcode={5} and dt >= {4};",
                        idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter,
                        MainVar.DateToDateFormat(fixDate), 111, 113);

                    countVal = dm.GetNumberNE("select count(*) from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                        idFider, MainVar.DateToDateTimeFormat(d), MainVar.DateToDateTimeFormat(dtNext), drMeter);
                }

                // Values are rounded in coefficient-multiplied units. With coefficient 100 and
                // precision 2, 0.123456 becomes 12.35 and is stored as 0.1235.
                int fiderKoef = dm.GetNumberNE("select {0}fGetFiderKoef(idFiders, {1}) from t_Fiders where idFiders={2}",
                    MainVar.FuncPrefix, MainVar.DateToDateTimeFormatNoZone(d), idFider);

                // ограничение по установленной мощности
                double instPowerLimit = !MainVar.UseInstalledPowerControl ? 0 : drMeter % 10 != 2 ? 0 :
                    dm.GetDoubleNE("select {0}fiderparam({1}, 'InstalledPower', {2})", MainVar.FuncPrefix, idFider, MainVar.DateToDateTimeFormatNoZone(d));
                // Installed-power limits apply only to channels whose dr ends in 2. instPowerLimit
                // also needs MainVar.UseInstalledPowerControl, whereas instPower only stops
                // rounding from pushing a value over the installed power.
                double instPower = drMeter % 10 != 2 ? 0 :
                    dm.GetDoubleNE("select {0}fiderparam({1}, 'InstalledPower', {2})", MainVar.FuncPrefix, idFider, MainVar.DateToDateTimeFormatNoZone(d));

                // ограничение по световой зоне суток
                int daylightTree = !(bool)MainVar.GetConfigValue("UseDaylightZoneControl", true) ? 0 : drMeter % 10 != 2 ? 0 :
                    dm.GetNumberNE("select {0}fiderparam({1}, 'DaylightZone', {2})", MainVar.FuncPrefix, idFider, MainVar.DateToDateTimeFormatNoZone(d));
                // Daylight control applies to channels ending in 2 and is on by default in the
                // config. It restricts values to zone 1 of the fider's DaylightZone tree for the
                // month. Windows count in 30-minute steps: startw 13 and endw 38 give dayStart 360
                // (06:00) and dayEnd 1140 (19:00).
                int dayStart = 0;
                int dayEnd = 1440;
                if (daylightTree > 0)
                {
                    dayStart = dm.GetNumberNE(@"select (min(startw) -1) * 30 from t_zoneswork zw
                            join sp_zonenames zn on zw.idzone = zn.idzone
                            join t_seasons ss on zw.idseason = ss.idseason
                            join t_seasonsmonth sm on sm.idseason = ss.idseason
                                where idmonth = {0} and idstree = {1} and numzone = 1", d.Month, daylightTree);
                    dayEnd = dm.GetNumberNE(@"select max(endw) * 30 from t_zoneswork zw
                            join sp_zonenames zn on zw.idzone = zn.idzone
                            join t_seasons ss on zw.idseason = ss.idseason
                            join t_seasonsmonth sm on sm.idseason = ss.idseason
                                where idmonth = {0} and idstree = {1} and numzone = 1", d.Month, daylightTree);
                }

                // последний заполняемый срез в световой зоне
                int lastFilled = dayEnd;
                // lastFilled walks back from dayEnd to the end of the last slot that has a
                // coefficient; on the final day that slot later takes the remainder of the volume.
                for (; lastFilled > dayStart && koeff[lastFilled / interval - 1] == -1; lastFilled -= interval)
                {
                }

                // Slots above scale are the repeated hour, mapped back by ind = i - 21 *
                // summerDayFlag. At 30 minutes, slots 49 and 50 become ind 7 and 8 (03:00 and
                // 03:30); at 60 minutes, slot 25 becomes ind 4.
                for (int i = 1; i <= scale + summerDayFlag; i++)
                {
                    int ind = i > scale ? i - 21 * summerDayFlag : i;
                    DateTime dtVal = d.Date.AddMinutes((ind - 1) * interval);
                    // On a partial first day, slots before d are skipped, and any slot at or after
                    // dtEnd ends the day.
                    if (dtVal < d)
                        continue;
                    if (dtVal >= dtEnd)
                        break;

                    //пропуск заполнения для 3:00 при переходе на летнее время
                    if (MainVar.WinterToSummer(dtVal) && dtVal.Hour == 3)
                        continue;

                    // A missing coefficient skips the slot for CurrentDay and FromPoint unless the
                    // composite table is used, which fills it with 0. For other types a negative
                    // value later becomes 0.
                    if (koeff[i - 1] < 0)
                    {
                        if (tf == TypeFill.CurrentDay || tf == TypeFill.FromPoint)
                        {
                            if (!useSelfOld)
                                continue;
                            koeff[i - 1] = 0;
                        }
                    }

                    // Each slot is rounded together with the carried remainder, which keeps the
                    // rounded total close to the raw total. Example with coefficient 1 and
                    // precision 0: raw 1.4, 1.4 and 1.4 give 1, 2 and 1.
                    double curdrCon = TotalSum * koeff[i - 1];
                    if (curdrCon != 0)
                    {
                        double rawCon = curdrCon;
                        curdrCon = Math.Round(Math.Round((curdrCon + roundRest) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef, 6, MidpointRounding.AwayFromZero);
                        // If rounding alone pushes the slot's power (value × coefficient × 60 /
                        // interval) above the installed power, the value is capped to that power.
                        if (instPower > 0 && rawCon * fiderKoef * (60 / (1440 / scale)) <= instPower && curdrCon * fiderKoef * (60 / (1440 / scale)) > instPower)
                            curdrCon = Math.Round(instPower / (60 / (1440 / scale)), lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                        roundRest = rawCon + roundRest - curdrCon;
                    }

                    // The day's last slot takes the daily volume minus what was already counted,
                    // so rounding never changes the day total.
                    if (consb != -1 && i == scale + summerDayFlag)
                    {
                        if (tf == TypeFill.EvenlyMonth)
                            curdrCon = Math.Round((consb / DateTime.DaysInMonth(dtVal.Year, dtVal.Month) - sum) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                        else
                            curdrCon = Math.Round((consb - sum) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                    }

                    // With explicit consumption, the period's last slot takes consumption minus
                    // sum, never below 0.
                    if (consumption != -1)
                    {
                        if ((dtVal.AddMinutes(interval) == dtEnd && summerDayFlag == 0) ||
                            (dtVal.Date.AddDays(1) == dtEnd && i == scale + summerDayFlag))
                        {
                            curdrCon = Math.Round((consumption - sum) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                            if (curdrCon < 0)
                                curdrCon = 0;
                        }
                    }

                    // Under daylight control, the slot ending at lastFilled on the final day takes
                    // the remaining volume. TotalSum and the remainder are then cleared, so the
                    // later slots get 0.
                    if (daylightTree > 0 && dtVal.Date.AddDays(1) == dtEnd && dtVal.Hour * 60 + dtVal.Minute + interval == lastFilled)
                    {
                        double dayVol = consumption != -1 ? consumption : (tf == TypeFill.EvenlyMonth ? consb / DateTime.DaysInMonth(dtVal.Year, dtVal.Month) : consb);
                        curdrCon = Math.Round((dayVol - sum) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                        if (curdrCon < 0)
                            curdrCon = 0;
                        TotalSum = 0;
                        roundRest = 0;
                    }

                    // In copy mode the slot value is the raw source value itself.
                    if (consumption == -1 && consb == -1)
                        curdrCon = koeff[i - 1];

                    // A slot that still has a non-null row is not written; its stored value is
                    // added to sum instead.
                    if ((countVal > 0) && (dm.GetNumberNE("select count(*) from d_gr where val is not null and idfiders={0} and dt>={1} and dt<{2} and dr={3} and ind={4} and h25={5}",
                            idFider, MainVar.DateToDateTimeFormat(dtVal), MainVar.DateToDateTimeFormat(dtVal.AddMinutes(interval)), drMeter, ind, i > scale ? 1 : 0) > 0))
                    {
                        double tmpzn = dm.GetDoubleNE("select sum(val)  from d_gr where val is not null and idfiders={0} and dt>={1} and dt<{2} and dr={3} and ind={4} and h25={5}",
                            idFider, MainVar.DateToDateTimeFormat(dtVal), MainVar.DateToDateTimeFormat(dtVal.AddMinutes(interval)), drMeter, ind, i > scale ? 1 : 0);
                        sum = Math.Round((sum + tmpzn) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                    }
                    else
                    {
                        // Negative values become 0. The power cap and the daylight window
                        // [dayStart, dayEnd) then apply.
                        if (curdrCon < 0)
                            curdrCon = 0;

                        double beforeLimit = curdrCon;
                        if (instPowerLimit > 0 && curdrCon * fiderKoef * (60 / (1440 / scale)) > instPowerLimit)
                            curdrCon = Math.Round(instPowerLimit / (60 / (1440 / scale)), lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;

                        int minutes = dtVal.Hour * 60 + dtVal.Minute;
                        if ((daylightTree > 0 && minutes < dayStart) || minutes >= dayEnd)
                            curdrCon = 0;

                        // Whatever the cap or the window removed is added to roundRest, so later
                        // slots take it up.
                        if (beforeLimit != curdrCon)
                            roundRest += beforeLimit - curdrCon;

                        // AddToData receives fider, time, value, 1, 1, channel, 29, h25 flag, 255,
                        // rcode and ind.
                        string sql_ins = MainVar.MakeExecSQL("AddToData",
                            idFider + ", '" + dtVal.ToString(MainVar.cDTime) + "', " + curdrCon.ToString("F6") +
                            ", 1, 1, " + drMeter + ", 29, " + (i > scale ? 1 : 0) + ", 255, " + ((int) rCode) + ", " +
                            ind);

                        sqls.Add(sql_ins);

                        sum = Math.Round((sum + curdrCon) * fiderKoef, lRoundingPrecision, MidpointRounding.AwayFromZero) / fiderKoef;
                    }
                }
                // The next day always starts at midnight, also after a partial first day.
                d = d.Date.AddDays(1);
            }
            #endregion Заполнение

            return sqls;
        }

        /// <summary>
        /// Redistributes the consumption between two midnight readings of a fider that has an
        /// active fill. It deletes the rcode 109 slots, fills them with the reading difference and
        /// executes the result. It then rebuilds readings and cumulative values and runs scripts.
        /// Returns null on success or when nothing applies, otherwise error text followed by
        /// cErrNoDataRecalc details.
        /// </summary>
        public static object ReFillMeterData(DM dm, int idFider, int idMeter, int drMeter, DateTime dtVal, ecLogger logger)
        {
            if (dm.GetNumberNE("select count(*) from t_Fillfider fd join t_Fill f on fd.idFill=f.idFill where idFiders={0} and isActive=1", idFider) <= 0)
                return null;

            string nameFider = dm.GetStringNE("select nameFider from t_fiders where idFiders={0}", idFider);
            string errText = string.Format(CommonResource.cErrNoDataRecalc, nameFider, dtVal,
                drMeter);

            // The start reading is the latest midnight row before dtVal with zn1_tech or zn1
            // filled and the matching rcode not 109.
            object dto =
                dm.GetObject(false,
                    "SELECT max(dt) FROM d_autoread WHERE ((zn1_tech is not null and rcode_tech <> 109) or (zn1 is not null and rcode <> 109))and idfiders = {0} AND dr = {1} AND {3} = '00:00:00' AND dt < {2}"
                    , idFider, drMeter, MainVar.DateToDateFormat(dtVal),
                    MainVar.DbDateToDbTimeStr("dt"));
            DateTime dtStart;
            if (dto != null && !String.IsNullOrEmpty(dto.ToString()))
                dtStart = DateTime.Parse(dto.ToString());
            else
                return CommonResource.cErrStartReadingNotFound + " " + errText;

            double znEnd = -1;
            double znStart = -1;
            try
            {
                // coalesce prefers zn1_tech. Query failures are swallowed, which leaves -1 and
                // leads to the error below.
                znStart = dm.GetDoubleNE("SELECT coalesce(zn1_tech, zn1) FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr = {2}",
                    idFider, MainVar.DateToDateFormat(dtStart),
                    drMeter);

                znEnd = dm.GetDoubleNE("SELECT coalesce(zn1_tech, zn1) FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr = {2}",
                    idFider, MainVar.DateToDateFormat(dtVal), drMeter);
            }
            catch
            {
            }
            // A missing start or a decreasing reading returns an error that quotes both values.
            if (znStart < 0 || znEnd < znStart)
                return CommonResource.cErrReadingAutoCalc + ": PrevVal=" + znStart + " Val=" + znEnd + " " + errText;

            DateTime fixDate = new DateTime(2000, 1, 1);

            bool isFixed = dm.GetStringNE("select val from t_fidersParam where idFiders={0} and paramName='IS_FIXED'",
                idFider) == "1";

            if (isFixed)
            {
                string dmFixDate = dm.GetStringNE("select val from t_fidersParam where idFiders={0} and paramName='FIXED_DAY'",
                    idFider);
                if (!string.IsNullOrEmpty(dmFixDate))
                    DateTime.TryParse(dmFixDate, out fixDate);
            }
            // Only rcode 109 slots are removed, and d_gr30 rows before fixDate stay untouched.
            dm.ExecCommand(@"DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} and rcode = {5};
                             DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3} and dt >= {4} and rcode = {5};",
                idFider, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtVal), drMeter,
                MainVar.DateToDateFormat(fixDate),
                109);

            // typeFill -1 uses the active fill. The consumption is fixed to znEnd - znStart, and
            // the slots are written with rcode CalculatedData.
            object res = FillMeterData(dm, idFider, idMeter, drMeter, -1, "1", dtStart, dtVal, (znEnd - znStart),
                    MainVar.Rcode.CalculatedData, false, false);
            if (res == null)
                return res;

            if (res is string)
                return res.ToString() + " " + errText;

            if (((ArrayList)res).Count == 0)
                return null;

            dm.ExecCommand(
                MainVar.OraBegin + string.Join(";", ((ArrayList) res).Cast<string>().ToArray()) + MainVar.OraEnd);

            // Fixed fiders copy the new slots to d_gr30, recompute readings in modes 1 and 2, and
            // rebuild val_pokaz in d_gr (mode 1) and in d_gr30 from fixDate (mode 2). Other fiders
            // recompute readings in mode 0, rebuild d_gr val_pokaz and copy the range to d_gr30
            // last.
            if (isFixed)
            {
                CopyGrToGr30(false, dm, idFider, dtStart, dtVal);
                res = RecalcArchiveData(dm, idMeter, idFider, drMeter, dtStart, (int)MainVar.Rcode.CalculatedData, 1);
                if (res != null)
                {
                    if (res is string)
                        return res.ToString() + " " + errText;

                    if (((ArrayList)res).Count > 0)
                        dm.ExecCommand(
                            MainVar.OraBegin +
                            string.Join(";", ((ArrayList)res).Cast<string>().ToArray()) + MainVar.OraEnd);
                }

                res = RecalcArchiveData(dm, idMeter, idFider, drMeter, dtStart, (int)MainVar.Rcode.CalculatedData, 2);
                if (res != null)
                {
                    if (res is string)
                        return res.ToString() + " " + errText;

                    if (((ArrayList)res).Count > 0)
                        dm.ExecCommand(
                            MainVar.OraBegin +
                            string.Join(";", ((ArrayList)res).Cast<string>().ToArray()) + MainVar.OraEnd);
                }

                dm.ExecCommand("update d_gr set val_pokaz=null WHERE idfiders = {0} AND dt >= {1} AND dr = {2};",
                    idFider, MainVar.DateToDateFormat(dtStart), drMeter);

                string grsqlins = RecalcPakazGr(dm, idMeter, idFider, dtStart, 1);
                
                if (!string.IsNullOrEmpty(grsqlins))
                    dm.ExecCommand(grsqlins);

                dm.ExecCommand(@"update d_gr30 set val_pokaz=null WHERE idfiders = {0} AND dt >= {1} AND dr = {2} and dt >= {3};",
                    idFider, MainVar.DateToDateFormat(dtStart), drMeter, MainVar.DateToDateFormat(fixDate));

                grsqlins = RecalcPakazGr(dm, idMeter, idFider, dtStart, 2);

                if (!string.IsNullOrEmpty(grsqlins))
                    dm.ExecCommand(grsqlins);
            }
            else
            {
                res = RecalcArchiveData(dm,  idMeter, idFider, drMeter, dtStart, (int)MainVar.Rcode.CalculatedData, 0);
                if (res != null)
                {
                    if (res is string)
                        return res.ToString() + " " + errText;

                    if (((ArrayList)res).Count > 0)
                        dm.ExecCommand(
                            MainVar.OraBegin +
                            string.Join(";", ((ArrayList) res).Cast<string>().ToArray()) + MainVar.OraEnd);
                }

                dm.ExecCommand("update d_gr set val_pokaz=null WHERE idfiders = {0} AND dt >= {1} AND dr = {2};",
                    idFider, MainVar.DateToDateFormat(dtStart), drMeter);

                string grsqlins = RecalcPakazGr(dm, idMeter, idFider, dtStart, 0);
                if (!string.IsNullOrEmpty(grsqlins))
                    dm.ExecCommand(grsqlins);

                CopyGrToGr30(false, dm, idFider, dtStart, dtVal);
            }
            // Scripts run on MainVar.localDM without a logger, so their errors are rethrown to the
            // caller.
            ExecuteScripts(MainVar.localDM, null, idFider, false);
            return null;
        }

        /// <summary>
        /// Spreads valConsumption over [dtStart, dtEnd + 1 day) in the shape of the master's d_gr30
        /// real_val on channel masterSource + dr. It writes d_gr30 half-hours and d_gr slots at the
        /// meter interval on channel source + dr, all in a single command. Returns null or the
        /// exception text.
        /// </summary>
        public static object FillMeterConsumtionToSource(DM dm, int idFider, int idMasterFider, int dr, double valConsumption, int source, int masterSource, DateTime dtStart, DateTime dtEnd, MainVar.Rcode rcode, ecLogger logger)
        {
            try
            {
                ArrayList sqls = new ArrayList();

                // 0 means the fider is its own master.
                if (idMasterFider == 0) // На тот же фидер
                    idMasterFider = idFider;

                // Удаление графика
                sqls.Add(string.Format(@"DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3};", idFider,
                    MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd.AddDays(1)), source + dr));

                // b = 0 means values are rounded to whole units.
                int b = 0;
                int interval = dm.GetNumberNE("select value from t_schet s, sp_grcom sp where s.idGrcom=sp.idGrcom and idSchet=fgetidschet({0}, null)", idFider);
                // The method always assumes 48 half-hours per day.
                int countVal = 48;

                double sumMaster = dm.GetDoubleNE("select sum(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                     idMasterFider, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd.AddDays(1)), masterSource + dr);
                double sumChild = 0;
                double roundRest = 0; // Остаток округления на текущие сутки

                DateTime d = dtStart;
                while (d < dtEnd.AddDays(1))
                {
                    double dayTotalConsumption = dm.GetDoubleNE("select sum(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                                                                idMasterFider, MainVar.DateToDateFormat(d), MainVar.DateToDateFormat(d.AddDays(1)), masterSource + dr);
                    // The day's volume is proportional to the master's day share: 100 with a
                    // master total of 1000 and a master day of 250 gives 25.
                    double TotalSum = valConsumption / sumMaster * dayTotalConsumption;

                    // Графики долей мастер счетчика
                    double[] koeff = Enumerable.Repeat(-1d, countVal).ToArray();

                    DataSet dsMasterGr = new DataSet();
                    dm.ExecQry(dsMasterGr, "gr", "select real_val, ind from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} order by ind",
                                          idMasterFider, MainVar.DateToDateFormat(d), MainVar.DateToDateFormat(d.AddDays(1)), masterSource + dr);
                    // Shares come from the master's slots. Slots missing on the master keep -1 and
                    // are not written.
                    foreach (DataRow dr1 in dsMasterGr.Tables["gr"].Rows)
                    {
                        int index = int.Parse(dr1["ind"].ToString());
                        koeff[index - 1] = double.Parse(dr1["real_val"].ToString().Replace(',', '.')) / dayTotalConsumption;
                    }

                    double daySum = 0; // Сумма 
                    for (int i = 1; i <= countVal; i++)// По дневным срезам
                    {
                        if (koeff[i - 1] >= 0)
                        {
                            // Rounding carries the remainder: 2.4 becomes 2 with 0.4 left over,
                            // and the next 2.4 + 0.4 becomes 3 with -0.2 left over.
                            double curdrCon = TotalSum * koeff[i - 1] + roundRest;
                            roundRest = curdrCon - Math.Round(curdrCon, b, MidpointRounding.AwayFromZero);
                            curdrCon = Math.Round(curdrCon, b, MidpointRounding.AwayFromZero);

                            // The slot that ends at the period end takes valConsumption minus
                            // everything written so far, never below 0.
                            if (d.AddMinutes(30) == dtEnd.AddDays(1))
                            {
                                curdrCon = valConsumption - sumChild;
                                if (curdrCon < 0)
                                    curdrCon = 0;
                            }

                            // d_gr30 rows get val, real_val and real_val2 equal to the value,
                            // integrity 100, and no val_pokaz or pr_val.
                            string sql = string.Format(@"
INSERT INTO d_gr30 (val, real_val, real_val2, val_pokaz, rcode, idfiders, dt, ind, dr, h25, integrity, pr_val)
 values ({0}, {0}, {0}, null, {1}, {2}, {3}, {4}, {5}, 0, 100, null);",
                                curdrCon, (int) rcode, idFider, MainVar.DateToDateTimeFormat(d), i, source + dr);

                            sqls.Add(sql);

                            // With 30 minutes every half-hour also goes to d_gr. With 60 minutes,
                            // each even slot writes the sum of two half-hours at the earlier
                            // half-hour with ind i / 2; for example, slots 1 and 2 give one row at
                            // 00:00 with ind 1. Other intervals write no d_gr rows.
                            if ((interval == 30) || ((interval == 60) && (((i * 30) % interval) == 0)))
                            {
                                daySum += curdrCon;
                                DateTime recNextMeter = d;
                                int indNextMeter = i;

                                if (interval == 60)
                                {
                                    recNextMeter = d.AddMinutes(-30);
                                    indNextMeter = i / 2;
                                }
                                sql = string.Format(@" 
INSERT INTO d_gr (idfiders, dt, ind, val, rcode, val_pokaz, dr, h25, rounded)
 values ({0}, {1}, {2}, {3}, {4}, null, {5}, 0, null);",
                                    idFider, MainVar.DateToDateTimeFormat(recNextMeter), indNextMeter, daySum, (int) rcode, source + dr);

                                sqls.Add(sql);
                                daySum = 0;
                            }
                            else
                            {
                                daySum = curdrCon;
                            }
                            sumChild += curdrCon;

                        }
                        // d advances on every slot, skipped ones included, so it always equals the
                        // slot time.
                        d = d.AddMinutes(30);
                    }
                }
                // The statements end with ";" themselves, so they are joined without a separator
                // and run as one command.
                string execSql = string.Join("", sqls.ToArray());
                dm.ExecCommand(execSql);
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        #endregion 

        /// <summary>
        /// Обработать перевод фидера на ручное заполнение
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="logger">Лог файл</param>
        /// <param name="dtEnd">По какую дату отрабатывать блокировки</param>
        /// <param name="fiders">Массив фидеров или "" если требуется обработать все</param>

        public static bool FillAllMeterData(DM dm, ecLogger logger, DateTime dtEnd, string fiders)
        {
            // Fills missing profiles of fixed fiders (IS_FIXED '1', optionally limited to the
            // comma-separated ids in fiders) on channels 1 to 4. It then rebuilds readings,
            // cumulative values and d_gr30 from the earliest written slot. Returns false after
            // logging the first exception; the logger must not be null.
            try
            {
                // A missing end means the next midnight.
                if (dtEnd == DateTime.MinValue)
                    dtEnd = DateTime.Today.AddDays(1);

                string wh = "";
                if (fiders != "")
                    wh = string.Format(" where f.idFiders in ({0})", fiders);

                DataSet ds = new DataSet();

                dm.ExecQry(ds, "fiders", @"select f.idFiders, nameFider, serial, idSchet
                                            from t_fiders f
                                                join t_fidersParam p on f.idFiders=p.idFiders and paramName='IS_FIXED' and val='1'
                                                join t_schet s on f.idfiders=s.idfiders and {0}fGetIdSchet(f.idFiders, null)=s.idschet {1}"
                    , false, true, MainVar.FuncPrefix, wh);

                foreach (DataRow dr in ds.Tables["fiders"].Rows)
                {
                    int idFider = int.Parse(dr["idFiders"].ToString());
                    int idSchet = int.Parse(dr["idSchet"].ToString());
                    DateTime minDt = DateTime.MaxValue;

                    // Channels 1 to 4 are filled one after another, and each channel's statements
                    // are executed before the next channel starts.
                    for (int i = 1; i <= 4; i++)
                    {
                        logger.ToLog(string.Format(CommonResource.cFillMeterData, dr["nameFider"], dr["serial"], i), MsgType.MSG);
                        object res = FillMeterData(dm, idFider, idSchet, i, -1, "", DateTime.MinValue, dtEnd, -1,
                            MainVar.Rcode.FillData, true, false);

                        if (res is string)
                            logger.ToLog(res.ToString(), MsgType.ERROR);
                        else
                        if ((res != null) && (((ArrayList)res).Count > 0))
                        {
                            logger.ToLog(string.Format(CommonResource.cWriteMeterData, dr["nameFider"], dr["serial"], i), MsgType.MSG);
                            dm.ExecCommand(true, MainVar.OraBegin + string.Join(";", (string[])((ArrayList)res).ToArray(typeof(string))) + MainVar.OraEnd);
                            //определяем минимальный dt среди скрипта
                            string sql = (string)(((ArrayList)res)[0]);
                            // The earliest written day is taken from the quoted text of the first
                            // statement, since FillMeterData emits days in order. This assumes the
                            // date is the only quoted text in that statement.
                            sql = sql.Substring(sql.IndexOf("'") + 1, sql.LastIndexOf("'") - sql.IndexOf("'") - 1);
                            DateTime newdt = DateTime.Parse(sql);
                            if (newdt < minDt)
                                minDt = newdt;
                        }
                    }

                    // Readings, cumulative values and d_gr30 are rebuilt only when at least one
                    // channel wrote something.
                    if (minDt != DateTime.MaxValue)
                    {
                        logger.ToLog(string.Format(CommonResource.cProcessingMeterData, dr["nameFider"], dr["serial"]), MsgType.MSG);
                        RecalcArchiveData(dm, idSchet, idFider, 0, minDt, 109);
                        RecalcPakazGr(true, dm, idSchet, idFider, minDt);
                        dm.CopyGrToGr30(idFider, minDt);
                    }
                }
            }
            catch(Exception ex)
            {
                logger.ToLog(ex.ToString(), MsgType.ERROR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the installed power of a fider at dt: InstalledPower, or PowerLimit when that is
        /// positive and lower. Example: 500 and 300 give 300, while 500 and 0 give 500. Non-integer
        /// values and any error give 0.
        /// </summary>
        private static int getFiderInstalledPower(DM dm, object idFider, DateTime dt)
        {
            int instPower = 0;
            try
            {
                string sql = "select {2}fiderparam({0},'InstalledPower','{1}') as power,{2}fiderparam({0},'PowerLimit','{1}') as plimit{3}";
                var dro = dm.Select(string.Format(sql, idFider, dt.ToString(MainVar.cDT), MainVar.FuncPrefix, MainVar.OraDual), false);
                if (dro != null)
                {
                    if (dro.Read())
                    {
                        string val1 = dro[0].ToString();
                        string val2 = dro[1].ToString();

                        int v1, v2;
                        if (int.TryParse(val1, out v1) && int.TryParse(val2, out v2))
                        {
                            if (v2>0 && v1 > 0 && v1>v2)
                                instPower = v2;
                            else
                                instPower = v1;
                        }
                        else if (int.TryParse(val1, out v1))
                            instPower = v1;
                    }

                    dro.Close();
                }
            }
            catch 
            {
            }

            return instPower;
        }

        /// <summary>
        /// Заполнение графиков для двунаправленной точки, когда у всех других точек идентичный график и известна уставновленная мощность
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="idMeter">Код счетчика</param>
        /// <param name="drMeter">Код канала счетчика</param>
        /// <returns>Результат - Строка c SQL запросами (или null-нет расчетов, или текст ошибки)</returns>
        public static object FillFromBaseGrAndPower(DM dm, int idFider, int idMeter, int drMeter, DateTime _dtStart, DateTime _dtEnd, int idFill)
        {
            try
            {
                ArrayList sqls = new ArrayList();

                if (_dtStart >= _dtEnd)
                    return sqls;

                // только одна установленная мощность на весь период
                int instPower = getFiderInstalledPower(dm, idFider, _dtStart);
                if (instPower <= 0)
                    return string.Format(MainVar.ToLang(
                        Config.Instance.activeLanguage, 
                        @"Не знайдено встановлену потужність для точки {0}", 
                        @"No set power found for point {0}", 
                        @"Не найдено установленную мощность для точки {0}"), idFider);

                // цикл заполнения по 24 часта
                DateTime dt = _dtStart;
                int dtHours = 24;
                DateTime dt1 = dt.AddHours(dtHours);
                if (dt1 > _dtEnd)
                    dt1 = _dtEnd;

                bool isSummerDay = false; // для особенностей перехода зима-лето
                bool repeat = false;

                while (dt < _dtEnd)
                {
                    int gr30Cnt = (int)((dt1 - dt).TotalMinutes / 30);

                    int pointCnt = dm.GetNumberNE(
                                        @"select count(*) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and rcode<>{3} and dr={4}", 
                                            idFider, MainVar.DateToDateTimeFormat(dt), MainVar.DateToDateTimeFormat(dt1), 
                                            111, drMeter);

                    if ((gr30Cnt == 48) && MainVar.SummerToWinter(dt))
                    {// 50-часовой тип для суток перепол на летнее время
                        isSummerDay = true;
                        gr30Cnt = 50;
                    }

                    if (pointCnt == gr30Cnt) // нет анамалий - ничего не заполняем
                    {
                        dt = dt1;
                        dt1 = dt1.AddHours(dtHours);
                        if (dt1 > _dtEnd)
                            dt1 = _dtEnd;
                        continue;
                    }

                    // иначе есть 109 или не все графики - заполняем ...
                    // определяем доступные точки с эталонным графиком
                    var dr = dm.ExecQry(@"select idfiders from t_fillfider where idfill={0} and idfiders<>{1}", idFill, idFider);
                    if (dr != null)
                    {
                    var ifiders = new Dictionary<int, int>();

                    foreach (DataRow fr in dr.Rows)
                    {
                        string sql = 
                            @"
select count(*) from (
 select case when numzone=1 then 1 when numzone=2 and val=0 then 1 else 0 end as valok
  from d_gr30 d
     join t_zoneswork zw on d.ind between startw and endw
     join sp_zonenames zn on zw.idzone=zn.idzone
     join t_seasons ss on zw.idseason=ss.idseason
     join t_seasonsmonth sm on sm.idseason=ss.idseason and idmonth=EXTRACT(MONTH FROM dt) and idstree=5001
 where idfiders={0} and dr=2 and dt>={1} and dt<{2}) t
where valok=1";

                        pointCnt = dm.GetNumberNE(sql,
                                                    fr[0], MainVar.DateToDateTimeFormat(dt),
                                                    MainVar.DateToDateTimeFormat(dt1), 111);

                        if (pointCnt == gr30Cnt)
                        {
                            int power = getFiderInstalledPower(dm, fr[0], dt);
                            if (power > 0)
                                ifiders.Add(Convert.ToInt32(fr[0]), power);
                        }
                    }

                    if (ifiders.Count <= 0)
                        return string.Format(MainVar.ToLang(
                        Config.Instance.activeLanguage, 
                        @"Не знайдено точок з еталонним графіком для напрямку {2} за період з {0} по {1}", 
                          @"No points with a reference profile were found (direction {2} from {0} to {1})",
                        @"Не найдено точек с эталонным графиком для направления {2} за период с {0} по {1}"),
                        dt.ToString(MainVar.cDT), dt1.ToString(MainVar.cDT), drMeter);

                    // определяем это потребление в ровном графике потребления
                    bool isFind = false;
                    double[] basegr = new double[gr30Cnt];
                    int iPower = 0;
                    foreach (KeyValuePair<int, int> ifider in ifiders)
                    {
                        dr = dm.ExecQry(@"select coalesce(val,0) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} order by dt,ind",
                            ifider.Key, MainVar.DateToDateTimeFormat(dt), MainVar.DateToDateTimeFormat(dt1), drMeter);
                        if ((dr != null) && (dr.Rows.Count == gr30Cnt))
                        {
                            iPower += ifider.Value;
                            int i = 0;
                            foreach (DataRow fr in dr.Rows)
                            {
                                basegr[i++] += Convert.ToDouble(fr[0]);
                            }
                            isFind = true;
                        }
                    }

                    if (isFind)
                    {// определен график расхода
                        //переводим в доли

                        for (int i = 0; i < basegr.Length; i++)
                            basegr[i] = basegr[i] / iPower;

                        //Ищем правильный коэффициент трансоформаии на дату пуска графиков
                        double fiderKoef = dm.GetDoubleNE("select {0}fgetfiderkoef({1},{2}){3}",
                                    MainVar.GetDbPrefix(), idFider, MainVar.DateToDateFormat(dt), 
                                    MainVar.OraDual);
                        if (fiderKoef <= 0)
                            fiderKoef = 1;

                        //выбираем даные из интервала
                        DateTime dtbeg = dt;

                        int interval = dm.GetNumberNE(@"select value from t_schet s, sp_grcom sp where s.idGrcom=sp.idGrcom and idSchet={0}", idMeter);
                        if (interval < 0)
                            return sqls;

                      
                        var drpoint = dm.ExecQry(
                            @"select dt,rcode from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3}", 
                                idFider, MainVar.DateToDateTimeFormat(dt), MainVar.DateToDateTimeFormat(dt1), drMeter);

                        for (int i = 0; i < basegr.Length; i++)
                        {
                            if (drpoint.Select(string.Format("dt='{0}' AND rcode<>{1}", dtbeg, 111)).Length > 0)
                            {
                                dtbeg = dtbeg.AddMinutes(30); //если какие то сбои в записи то следущий пробег
                                if (interval == 60) 
                                    i++;
                                continue;
                            }
                            
                            
                            if (isSummerDay && i > 9)
                            {// заканчиваем заполнение 50-часового дня
                                isSummerDay = false;
                                repeat = false;
                            }
                            if (isSummerDay && (i == 7 || i == 9))
                            {
                                // переход летнее-зимнее: заполняем только 01:00:00 и 01:30:00
                                dtbeg = dtbeg.AddMinutes(-30);
                                repeat = true;
                            }
                            else
                                repeat = false;


                            if (interval <= 30)
                            {
                                int num = 30 / interval;
                                for (int j = 0; j < num; j++)
                                {
                                    DateTime setDt = dtbeg.AddMinutes(j * interval);
                                    if (MainVar.WinterToSummer(setDt) && setDt.Hour == 3) //пропуск заполнения для 3:30 
                                        continue;
                                    
                                    int ind = (setDt.Hour * 60 + setDt.Minute) / interval + 1;

                                    double val = basegr[i]*instPower/num/fiderKoef;

                                    //записываем данные в архив
                                    string sql = MainVar.MakeExecSQL("AddToData", string.Format("{0},'{1}',{2},1,1,{3},29,{4},255,{5},{6}", idFider, setDt.ToString(MainVar.cDTime), val.ToString("F6"), drMeter, (repeat ? 1 : 0), 111, ind));
                                    sqls.Add(sql);
                                }
                            }
                            else
                                if (interval == 60)
                                {
                                    int ind = (dtbeg.Hour * 60 + dtbeg.Minute) / interval + 1;
                                    double val = (basegr[i] + basegr[i + 1])*instPower/fiderKoef;

                                    //записываем данные в архив
                                    string sql = MainVar.MakeExecSQL("AddToData", string.Format("{0},'{1}',{2},1,1,{3},29,{4},255,{5},{6}", idFider, dtbeg.ToString(MainVar.cDTime), val.ToString("F6"), drMeter, (repeat ? 1 : 0), 111, ind));
                                    if (!MainVar.WinterToSummer(dtbeg) || dtbeg.Hour != 3) //пропуск заполнения для 3:30 
                                        sqls.Add(sql);

                                    i++;
                                }
                                else
                                    return string.Format("Meter interval>60 ({0})", interval);

                            dtbeg = dtbeg.AddMinutes(30);
                        }
                    }
                    }

                    dt = dt1;
                    dt1 = dt1.AddHours(dtHours);
                    if (dt1 > _dtEnd)
                        dt1 = _dtEnd;

                    if (dt > _dtEnd)
                        break;
                }
                return sqls;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        

        public static bool CompensationAllMeterData(DM dm, ecLogger logger, string fiders)
        {
            try
            {
                string wh = "";
                if (fiders != "")
                    wh = string.Format(" where f.idFiders in ({0})", fiders);

                DataSet ds = new DataSet();
                
                dm.ExecQry(ds, "fiders", @"select f.idFiders, f.nameFider, s.serial
                                            from t_fiders f
                                                join t_schet s on f.idfiders=s.idfiders and {0}fGetIdSchet(f.idFiders, null)=s.idschet
                                                join t_fidersParam p on f.idFiders=p.idFiders and p.paramName='IS_FIXED' and val='1' {1}"
                    , false, true, MainVar.FuncPrefix, wh);

                foreach (DataRow dr in ds.Tables["fiders"].Rows)
                {
                    logger.ToLog(string.Format(CommonResource.cAnalysisСompensationMeterData, dr["nameFider"],
                        dr["serial"]), MsgType.MSG);
                    int idFider = int.Parse(dr["idFiders"].ToString());
                    CompensationMeterData(dm, idFider, logger, true);
                }
            }
            catch { }
            return true;
        }

        /// <summary>
        /// Компенсация графиков - учитывая блокировки
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="logger">Лог</param>
        /// <param name="showError">Показывать окошки с ошибками или писать их только в лог</param>
        /// <returns>Истина если компенсация данных была проведена без ошибок</returns>
        public static bool CompensationMeterData(DM dm, int idFider, ecLogger logger, bool showError)
        {
            try
            {
                DataSet ds = new DataSet();
              
                dm.ExecQry(ds, "fiders", @"select f.idFiders, nameFider, serial, idSchet, pf.val as fixedDay
                                            from t_fiders f
                                                join t_schet s on f.idfiders=s.idfiders and {0}fGetIdSchet(f.idFiders, null)=s.idschet
                                                left join t_fidersParam pf on f.idFiders=pf.idFiders and pf.paramName='FIXED_DAY'
                                              where f.idFiders={1}"
                    , false, showError, MainVar.FuncPrefix, idFider);

                var foDr = ds.Tables["fiders"].Rows[0];
                int idSchet = int.Parse(foDr["idSchet"].ToString());

                DateTime fixedDate;
                DateTime.TryParse(foDr["fixedDay"].ToString(), out fixedDate);

                if (fixedDate == DateTime.MinValue)
                    return true; //нет фиксации графиков

                logger.ToLog(string.Format(CommonResource.cMeterFixedDate, foDr["nameFider"], foDr["serial"], fixedDate), MsgType.MSG);

                string sql = @"
SELECT paramval
 FROM t_nodeparam
  WHERE paramdenom = 'HP_COMP_PERCENT' and idnode = (select idnode from t_conftree where objref={0} and typedenom='FIDER')";
                int percent = dm.GetNumberNE(sql, idFider);
                if (percent == 0 || percent == int.MinValue)
                {
                    sql = @"
SELECT val
 FROM t_fillfider f left join t_fill ff on f.idfill=ff.idfill left join t_fillparams fff on ff.idfill=fff.idfill
  WHERE idfiders = {0} AND paramname = 'COMP_PERCENT' and typefill <> 4";
                    percent = dm.GetNumberNE(sql, idFider);
                    percent = percent == (int.MinValue) ? 10 : percent;
                }
                bool isNeedFillMeterData = false;
                //для каждого канала выполняем анализ
                bool[] deltaUse = new bool[4];
                for (int i = 1; i <= 4; i++)
                {//расчетный интервал
                    DateTime lastAnal = DateTime.Today.AddDays(-35);

                    DateTime oldAnalyze = DateTime.Today.AddDays(-90);
                    // за предыдушие 90 дней выполняем анализ

                    DateTime lastanal;
                    DateTime.TryParse(
                        dm.GetStringNE(
                            "select max(dt) from d_gr30 where idFiders={0} and dr={1} and dt>={2} and rcode={3}", idFider,
                            i, MainVar.DateToDateFormat(oldAnalyze), 112), out lastanal);

                    lastanal = lastanal.Date == lastanal.AddMinutes(30).Date ? lastanal.Date : lastanal.Date.AddDays(1);
                    DateTime firstDate;
                    if (lastanal < oldAnalyze)
                    {// шаблон вычислений отсутствует - по умолчанию - считать с текущей даты минус 35 дней
                        firstDate = lastAnal;
                    }
                    else
                    {
                        DateTime lastcalc;
                        DateTime.TryParse(
                            dm.GetStringNE(
                                "select max(dt) from d_gr30 where idFiders={0} and dr={1} and dt>={2} and dt<{3} and rcode<>{4}",
                                idFider, i, MainVar.DateToDateFormat(oldAnalyze), MainVar.DateToDateFormat(lastanal),
                                112), out lastcalc);

                        lastcalc = lastcalc.Date == lastcalc.AddMinutes(30).Date ? lastcalc.Date : lastcalc.Date.AddDays(1);

                        if (lastcalc < oldAnalyze)
                        {
                            firstDate = lastanal;
                        }
                        else
                        {
                            DateTime.TryParse(
                                dm.GetStringNE(
                                    "select max(dt) from d_gr30 where idFiders={0} and dr={1} and dt>={2} and dt<{3} and rcode={4}",
                                    idFider, i, MainVar.DateToDateFormat(oldAnalyze), MainVar.DateToDateFormat(lastcalc),
                                    112), out lastcalc);

                            lastcalc = lastcalc.Date == lastcalc.AddMinutes(30).Date ? lastcalc.Date : lastcalc.Date.AddDays(1);


                            if (lastcalc > oldAnalyze)
                            {// правильная компенсация прошлых периодов
                                firstDate = lastcalc;
                            }
                            else
                            {
                                if (lastanal > lastAnal)
                                {
                                    firstDate = lastanal.AddDays(-35);
                                }
                                else
                                {
                                    firstDate = lastAnal;
                                }
                            }
                        }
                    }

                    logger.ToLog(string.Format(CommonResource.cAnalysisСompensationMeterDataDr, foDr["nameFider"],
                        foDr["serial"], i, firstDate), MsgType.MSG);
                    double deltaSum = 0;
                    while (firstDate < fixedDate)
                    {
                        //Если фидер не блокирован длоя анализа выбираем и анализируем значения
                        if (dm.GetNumberNE(@"select count(*) from
                                                         (SELECT idFider, dt as dtStart, (SELECT min(dt) FROM t_bypassjournal b WHERE b.dt > a.dt AND b.idfider = a.idFider) as dtEnd
                                                           FROM t_bypassjournal a WHERE state = 'ON') bp
                                                         where dtStart<{0} and coalesce(dtEnd, {3})>{1} and idfider={2}",
                                                        MainVar.DateToDateFormat(firstDate.AddDays(1)), MainVar.DateToDateFormat(firstDate),
                                                        idFider, MainVar.DateToDateFormat(DateTime.MaxValue)) > 0)
                        {
                            firstDate = firstDate.AddDays(1);
                            continue;
                        }
                        double gr = dm.GetDoubleNE("select coalesce(sum(val), 0) from d_gr where idFiders={0} and dr={1} and dt>={2} and dt<{3}", idFider, i, 
                            MainVar.DateToDateFormat(firstDate), MainVar.DateToDateFormat(firstDate.AddDays(1)));

                        double gr30 = dm.GetDoubleNE("select coalesce(sum(val), 0) from d_gr30 where idFiders={0} and dr={1} and dt>={2} and dt<{3}", idFider, i, 
                            MainVar.DateToDateFormat(firstDate), MainVar.DateToDateFormat(firstDate.AddDays(1)));

                        deltaSum += (gr30 - gr);
                        firstDate = firstDate.AddDays(1);
                    }

                    deltaSum = Math.Round(deltaSum, 6, MidpointRounding.AwayFromZero);

                    if (deltaSum == 0)
                    {
                        dm.ExecCommand(showError, "DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname = 'COMP_DAY_DR_{1}';" +
                            "INSERT INTO t_fidersparam(idfiders, paramname, val) VALUES ({0}, 'COMP_DAY_DR_{1}', '{2}');",
                            idFider, i, fixedDate.AddDays(1).ToString(MainVar.cDTime));
                        continue;
                    }

                    // В компесации участвует тот ОДИН последний архивный срез
                    // Перезаписываем график
                    if (dm.GetNumberNE(
                            "select count(*) from d_gr30 where (val is not null or rcode<>{0}) and rcode<>{1} and idfiders={2} and dr={3} and dt>={4} and dt<{5}",
                            100,
                            112, idFider, i, MainVar.DateToDateFormat(fixedDate),
                            MainVar.DateToDateFormat(fixedDate.AddDays(1))) < 48)
                    {
                        logger.ToLog(string.Format(CommonResource.cСompensationDataNotFull, fixedDate, i));
                        continue;
                    }
                    isNeedFillMeterData = true;
                    logger.ToLog(string.Format(CommonResource.cСompensationMeterData, foDr["nameFider"], foDr["serial"],
                        i, -deltaSum), MsgType.MSG);
                    
                    double gConsumption = dm.GetDoubleNE(@"select coalesce(sum(val), 0) from d_gr30 where idFiders={0} and dr={1} and dt>={2} and dt<{3}", 
                        idFider, i, MainVar.DateToDateFormat(fixedDate), MainVar.DateToDateFormat(fixedDate.AddDays(1)));

                    // максимально возможный % компенсации
                    double maxRes = Math.Round(gConsumption*percent/100, 6, MidpointRounding.AwayFromZero);
                    double curdeltaSum = deltaSum;
                    if (Math.Abs(deltaSum) > maxRes)
                    {
                        deltaSum = (deltaSum > 0) ? maxRes : -maxRes;
                    }
                    logger.ToLog(string.Format(CommonResource.cRealСompensationMeterData, maxRes, -deltaSum), MsgType.MSG);

                    if ((deltaSum < 0)||
                        (gConsumption >= deltaSum))
                    {
                        gConsumption -= deltaSum;
                        if (curdeltaSum == deltaSum)
                            deltaUse[i-1] = true;
                    }
                    else
                        gConsumption = 0;

                    dm.ExecQry(ds, "d_gr_"+i.ToString(),
                        "select * from d_gr where idFiders={0} and dr={1} and dt>={2} and dt<{3}", idFider, i,
                        MainVar.DateToDateFormat(fixedDate), MainVar.DateToDateFormat(fixedDate.AddDays(1)));

                    object res = FillMeterData(dm, idFider, idSchet, i, -100, "", fixedDate, fixedDate.AddDays(1),
                        Math.Round(gConsumption,6,MidpointRounding.AwayFromZero), MainVar.Rcode.CompensationData, showError, true);

                    if (res is string)
                        logger.ToLog(res.ToString(), MsgType.ERROR);
                    else
                    {
                        //Удаляем графики за сутки
                        dm.ExecCommand(showError, @"
                        DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3};
                        DELETE FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3};",
                            idFider, MainVar.DateToDateFormat(fixedDate), MainVar.DateToDateFormat(fixedDate.AddDays(1)),
                            i);
                        //Удаляем расчеты по показаниям
                        dm.ExecCommand(showError, @"update d_autoread set zn1=null, zn2=null, zn3=null, zn4=null, rcode=null where 
                                         idFiders={0} and dt>{1} and dr={2}",
                            idFider, MainVar.DateToDateFormat(fixedDate), i);

                        if ((res != null) && (((ArrayList) res).Count > 0))
                        {
                            logger.ToLog(string.Format(CommonResource.cWriteMeterData, foDr["nameFider"],
                                foDr["serial"], i), MsgType.MSG);
                            dm.ExecCommand(showError,
                                MainVar.OraBegin + string.Join(";", (string[]) ((ArrayList) res).ToArray(typeof (string))) +
                                MainVar.OraEnd);
                        }
                    }
                }

                if (!isNeedFillMeterData)
                    return true;

                dm.CopyGrToGr30(idFider, fixedDate);

                #region  Пересчет  
                ArrayList sqlsins = new ArrayList();
                for (int i = 1; i <= 4; i++)
                {
                    if (!ds.Tables.Contains("d_gr_"+i.ToString()))
                        continue;
                    dm.ExecCommand(showError, "DELETE FROM d_gr WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND dr = {3};", 
                        idFider, MainVar.DateToDateFormat(fixedDate), MainVar.DateToDateFormat(fixedDate.AddDays(1)), i);

                    foreach (DataRow rot in ds.Tables["d_gr_"+i.ToString()].Rows)
                    {
                        DateTime dtn = DateTime.Parse(rot["dt"].ToString());

                        if (rot["val"].ToString() != "")
                        {
                            string sql_ins = MainVar.MakeExecSQL("AddToData",
                                    idFider + ", '" + dtn.ToString(MainVar.cDTime) + "', " + rot["val"] +
                                    ", 1, 1, " + i + ", 29, 0, 255, " + rot["rcode"] + ", " + rot["ind"]);
                            sqlsins.Add(sql_ins);
                        }

                        if (rot["val_pokaz"].ToString() != "")
                        {
                            string sql_ins = MainVar.MakeExecSQL("AddToData",
                                    idFider + ", '" + dtn.ToString(MainVar.cDTime) + "', " + rot["val_pokaz"] +
                                    ", 1, 1, " + i + ", 30, 0, 255, " + rot["rcode"] + ", " + rot["ind"]);
                            sqlsins.Add(sql_ins);
                        }
                    }

                }
                if (sqlsins.Count > 0)
                    dm.ExecCommand(showError, MainVar.OraBegin + string.Join(";", (string[])sqlsins.ToArray(typeof(string))) + MainVar.OraEnd);

                object res1 = RecalcArchiveData(dm, idSchet, idFider, 0, fixedDate, 112, 2);
                if (res1 is string)
                    logger.ToLog(res1.ToString(), MsgType.ERROR);

                if (res1 != null && ((ArrayList) res1).Count > 0)
                    dm.ExecCommand(showError,
                        MainVar.OraBegin + string.Join(";", (string[]) ((ArrayList) res1).ToArray(typeof (string))) +
                        MainVar.OraEnd);

                string grsqlins = RecalcPakazGr(dm, idSchet, idFider, fixedDate, 2);
                if (!string.IsNullOrEmpty(grsqlins))
                    dm.ExecCommand(showError, grsqlins);

                for (int i = 1; i <= 4; i++)
                {
                    if (deltaUse[i-1])
                        dm.ExecCommand(showError, "DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname = 'COMP_DAY_DR_{1}';" +
                        "INSERT INTO t_fidersparam(idfiders, paramname, val) VALUES ({0}, 'COMP_DAY_DR_{1}', '{2}');",
                        idFider, i, fixedDate.AddDays(1).ToString(MainVar.cDTime));
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger.ToLog(ex.ToString(), MsgType.ERROR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Выполнить фиксацию всех графиков
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="logger">Лог</param>
        /// <param name="dtFix">Дата, которая будет использоваться как фиксированная</param>
        /// <param name="fiders">фидера через запятую или "" если не выбраны те, что выбраны</param>
        public static bool FixAllMeterData(DM dm, ecLogger logger, DateTime dtFix, string fiders)
        {
            try
            {
                string wh = "";
                if (fiders != "")
                    wh = string.Format(" where f.idFiders in ({0})", fiders);

                DataSet ds = new DataSet();

                dm.ExecQry(ds, "fiders", @"select f.idFiders, nameFider, serial, idSchet
                                            from t_fiders f
                                                join t_fidersParam p on f.idFiders=p.idFiders and p.paramName='IS_FIXED' and val='1'
                                                join t_schet s on f.idfiders=s.idfiders and {0}fGetIdSchet(f.idFiders, null)=s.idschet {1}"
                    , false, true, MainVar.FuncPrefix, wh);

                foreach (DataRow dr in ds.Tables["fiders"].Rows)
                {
                    int idFider = int.Parse(dr["idFiders"].ToString());
                    logger.ToLog(string.Format(CommonResource.cFixMeterData, dr["nameFider"], dr["serial"]), MsgType.MSG);
                    dm.ExecCommand("DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname = 'FIXED_DAY'",
                        idFider);
                    dm.ExecCommand("INSERT INTO t_fidersparam(idfiders, paramname, val) VALUES ({0}, 'FIXED_DAY', '{1}')",
                        idFider, dtFix.ToString(MainVar.cDTime));
                }
            }
            catch (Exception ex)
            {
                logger.ToLog(ex.ToString(), MsgType.ERROR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Заполнение графиков по всем применимым методам
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Фидер</param>
        /// <param name="idMeter">Код счетчика</param>
        /// <param name="showError">Выводить ошибки в сообщениях или писать в лог файл</param>
        /// <param name="useDel"> Если показано, что заполнение рабочее, то дата с которой заполнение разрешено</param>
        /// <returns></returns>
        public static object FillMeterCommPrognosis(DM dm, int idFider, int idMeter, bool showError, bool useDel = false, int idFillManual = 0, DateTime dtFrom = new DateTime())
        {
            ArrayList aFills = new ArrayList();
            if (idFillManual != 0)
            {
                aFills.Add(idFillManual);
            }
            else
            {
                DataSet ds_fill = new DataSet();
                dm.ExecQry(ds_fill, "fill", @"
                select f.idfill, namefill, typefill from t_Fillfider ff join t_fill f on ff.idfill=f.idfill left join t_fillparams fp on f.idfill=fp.idfill and fp.paramname='FILL_TYPE'
                  where isactive=1 and coalesce(fp.val, '3')='1' and idFiders={0}"
                    , false, showError, idFider);

                if (ds_fill.Tables["fill"].Rows.Count == 0)
                    return CommonResource.errFillPrognosisNotFound;

                foreach (DataRow dr in ds_fill.Tables["fill"].Rows)
                    aFills.Add(int.Parse(dr["idfill"].ToString()));
            }
            ArrayList sqls = new ArrayList();
            string msg = "";
            foreach (int idFill in aFills)
            {
                List<int> listDr = new List<int>();   
                int dr = dm.GetNumberNE("select val from t_fillparams where paramname='FILL_CHANNEL' and idfill={0}", idFill);
                if (dr>0)
                    listDr.Add(dr);
                else
                    if (dm.GetNumberNE("select idtypefider from t_fiders where idfiders={0}", idFider) == -2)
                      listDr.Add(dm.GetNumberNE("select calcdatadr from t_fiders where idfiders={0}", idFider));
                    else
                    {
                        string s = dm.GetStringNE("select val from t_fidersparam where paramname='CALC_DR_IN' and idfiders={0}", idFider);
                        if (s != "" && s!="0")
                          listDr.Add(int.Parse(s));
                        s = dm.GetStringNE("select val from t_fidersparam where paramname='CALC_DR_OUT' and idfiders={0}", idFider);
                        if (s != "" && s!="0")
                          listDr.Add(int.Parse(s));
                    }
                foreach (var l in listDr)
                {
                    object res = FillMeterCommPrognosisDr(MainVar.localDM, idFider, idMeter, l, showError, useDel, idFill, dtFrom);
                    if (res is string)
                        msg = string.IsNullOrEmpty(msg) ? (string)res : msg + "\r\n" + res;
                    if ((res is ArrayList) && (((ArrayList)res).Count > 0))
                        sqls.AddRange((ArrayList)res);
                }
            }
            if ((sqls.Count == 0) && !String.IsNullOrEmpty(msg))
                return msg;
            return sqls;
        }
        /// <summary>
        /// Заполнение графиком командного прогноза
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="idMeter">Код счетчика</param>
        /// <param name="drMeter">Код канала</param>
        /// <param name="showError">Сообщать о критических ошибках или писать в лог</param>
        /// <param name="useDel">Заполнять данные в любом случае или только в интервале НЕ рабочих данных (параметр технологически важен для прогнозов типа "Идентично считанным данным") </param>
        /// <param name="idFill">Код метода заполнения</param>
        /// <param name="dtFrom">Дата, с которой выполняется заполнение</param>
        /// <returns>null - нечего писать, string - сообщение об ошибке, SQLStatements - список sql-комманд</returns>
        public static object FillMeterCommPrognosisDr(DM dm, int idFider, int idMeter, int drMeter, bool showError, bool useDel, int idFill, DateTime dtFrom)
        {
            if (MainVar.cDB_TYPE == "MS")
              useDel = true;
            ArrayList sqls = new ArrayList();
            DataSet ds_fill = new DataSet();
            dm.ExecQry(ds_fill, "fill", "select idfill, namefill, typefill from t_fill where idfill={0}", false, showError, idFill);
            int roundPrecision = 6;

            try
            {
              roundPrecision = int.Parse(dm.GetString(showError, "select val from t_fillparams where paramname='FILL_PRECISION' and idfill={0}", idFill));
            }
            catch
            { }                        
            int typeFill = int.Parse(ds_fill.Tables["fill"].Rows[0]["typefill"].ToString());
            TypeFill tf = TypeFill.Evenly;
            switch (typeFill)
            {
                case 0:
                    tf = TypeFill.Evenly;
                    break;
                case 1:
                    tf = TypeFill.PreviousPeriod;
                    break;
                case 2:
                    tf = TypeFill.ControlDay;
                    break;
                case 3:
                    tf = TypeFill.KoefGraph;
                    break;
                case 6:
                    tf = TypeFill.EvenlyMonth;
                    break;
                case 7:
                    tf = TypeFill.FromWeather;
                    break;
            }    
            double consumption = -1;
            string sv = dm.GetStringNE(
                "select val from t_fillparams where paramname='FILL_VALUE{0}' and idfill={1}", drMeter, idFill);
            if (!string.IsNullOrEmpty(sv))
                double.TryParse(sv, out consumption);

            if ((tf == TypeFill.Evenly) || (tf == TypeFill.EvenlyMonth))
            {
                if (consumption == -1)
                    return CommonResource.errNoNeedFill1;
            }

            if ((tf == TypeFill.KoefGraph) && consumption == -1)
                return CommonResource.errNoNeedFill2;
            // Получаем дополнительные параметры для метода заполнения
            string fillParam = "";
            switch (tf)
            {
                case TypeFill.PreviousPeriod:
                    fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='PERIOD_TYPE' and idfill={0}", idFill);
                    break;
                case TypeFill.ControlDay:
                    fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='DATE_TYPE' and idfill={0}", idFill);
                    break;
                case TypeFill.KoefGraph:
                    fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='KOEF_TYPE' and idfill={0}", idFill);
                    break;
                case TypeFill.FromWeather:
                    fillParam = dm.GetString(showError, "select val from t_fillparams where paramname='SPECIFIED_POINT' and idfill={0}", idFill);
                    break;
            }
            // Интервал из которого брать данные для заполнения
            DateTime dtStart = DateTime.MinValue;
            DateTime dtEnd;

            if (useDel)
            {
                if (dtFrom != DateTime.MinValue)
                    dtStart = dtFrom;
                else
                    dtStart = DateTime.Today;
            }
            else
            {
                if (dm.GetStringNE("select val from t_fillparams where paramname='USE_REWRITE' and idfill={0}", idFill) == "1")
                {
                    //начинаем с тек.времени + 2 часа для безопасности 
                    var dtNow = DateTime.Now.RoundUp(new TimeSpan(0, 60, 0)).AddHours(2);
                    dtStart = dtNow;
                }
            }

            if (dtStart != DateTime.MinValue)
            {
                //удалить всех команды, кроме КУ
                dm.ExecCommandNE("delete from d_gr30 where idFiders = {0} and dr = {1} and dt>={2} and real_val is null and val_pokaz is null",
                    idFider, drMeter, MainVar.DateToDateTimeFormat(dtStart));
                dm.ExecCommandNE("update d_gr30 set pr_val=null where idFiders = {0} and dr = {1} and dt>={2}",
                    idFider, drMeter, MainVar.DateToDateTimeFormat(dtStart));
            }
            if (dtFrom != DateTime.MinValue)
            {
                dtEnd = dtStart = dtFrom;
            }
            else
            {
                #region чтение начала 
                string sql = dm.GetString(showError, "select max(dt) from d_Gr30 where pr_val is not null and idFiders = {0} and dr = {1}", 
                    idFider, drMeter);
                if (sql != "")
                {
                    dtStart = DateTime.Parse(sql);
                    if (dtStart.Date != dtStart.AddMinutes(30).Date)
                    {
                        dtStart = dtStart.Date;
                        dtEnd = dtStart = dtStart.Date.AddDays(1);
                    }
                    else
                    {
                        dtEnd = dtStart.AddMinutes(30);
                        dtStart = dtStart.Date;
                    }
                }else
                {
                    dtStart = DateTime.Today;
                    dtEnd = dtStart;
                }

                if ((DateTime.Today - dtStart).TotalDays > 30)
                    dtStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                #endregion
            }

            // Максимальная глубина прогноза в днях
            int maxCnt = dm.GetNumberNE("select val from t_fillparams where paramname='PROGNOSIS_DEEP' and idfill={0}", idFill);
            DateTime target;
            switch (maxCnt)
            {
                case 1:
                    target = (dtFrom < DateTime.Today ? DateTime.Today.Date : dtStart).AddDays(1);
                    break;
                case 2:
                    target = (dtFrom < DateTime.Today ? DateTime.Today.Date : dtStart).AddDays(2);
                    break;
                case 3:
                    target = (dtFrom < DateTime.Today ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) : dtStart.AddDays(-(dtStart.Day - 1))).AddMonths(1);
                    break;
                case 4:
                    target = (dtFrom < DateTime.Today ? DateTime.Today.Date : dtStart).AddDays(8);
                    break;
                case 5:
                    int nod = dm.GetNumberNE("select val from t_fillparams where paramname='PROGNOSIS_DEEP_NUM' and idfill={0}", idFill);
                    target = (dtFrom < DateTime.Today ? DateTime.Today.Date : dtStart).AddDays(nod);
                    break;
                default:
                    target = DateTime.MinValue;
                    break;
            }
            if (dtStart >= target)
                return CommonResource.errAllDataExists;
            // прогноз на весь период // Регламентный
            DateTime dt = dtStart;
            while (dt < target)
            {
                double _consumption = consumption;
                if (tf == TypeFill.EvenlyMonth)
                    _consumption = Math.Round(consumption / DateTime.DaysInMonth(dt.Year, dt.Month), roundPrecision,MidpointRounding.AwayFromZero);

                int countVal = dm.GetNumberNE("select count(*) from d_gr30 where pr_val is not null and idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0", idFider, MainVar.DateToDateFormat(dt), MainVar.DateToDateFormat(dt.AddDays(1)), drMeter);
                if (countVal > 0)
                {
                    double cons1 = dm.GetDoubleNE("select sum(pr_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0", idFider, MainVar.DateToDateFormat(dt), MainVar.DateToDateFormat(dt.AddDays(1)), drMeter);

                    if (_consumption > cons1)
                        _consumption -= cons1;
                    else
                        _consumption = 0;
                }
                double[] koeff = new double[48];
                for (int i = 0; i < 48; i++)
                    koeff[i] = -1;
                double valTms3 = -1;
                double valTms4 = -1;
                switch (tf)
                {
                    case TypeFill.Evenly:
                    case TypeFill.EvenlyMonth:
                        for (int i = 0; i < 48; i++)
                            koeff[i] = (double)(1) / (48 - countVal);
                        break;
                    case TypeFill.PreviousPeriod:
                        {
                            DateTime dt_max;
                            //Определяем предыдущую дату для которой были заполнены графики
                            string sql = dm.GetString(showError, "select max(dt) from d_Gr30 where real_val is not null and rcode<>{3} and idFiders = {0} and dr = {1} and dt<{2}", idFider, drMeter, MainVar.DateToDateFormat(dt), 110);
                            
                            if (sql != "")
                            {
                                dt_max = DateTime.Parse(sql);
                                if (dt_max.Date == dt_max.AddMinutes(30).Date)
                                    dt_max = dt_max.Date.AddDays(-1);
                                else
                                    dt_max = dt_max.Date;
                            }
                            else
                                return CommonResource.errNoDataForFill;


                            DateTime dtStartPer = DateTime.MinValue;
                            int cindex = 1;
                            switch (fillParam)
                            {
                                case "0"://Максимальный
                                    dtStartPer = dt_max;
                                    break;
                                case "1"://То же днем
                                    dtStartPer = dt;
                                    while (dtStartPer > dt_max)
                                        dtStartPer = dtStartPer.AddDays(-7);
                                    break;
                                case "2"://Тем же числом месяца
                                    dtStartPer = dt;
                                    while (dtStartPer > dt_max)
                                        dtStartPer = dtStartPer.AddMonths(-1);
                                    break;
                                case "3"://Заданная дата
                                    dtStartPer = DateTime.Parse(dm.GetString(showError, "select val from t_fillparams where paramname='SELECTED_DATE' and idfill={0}", idFill));
                                    break;
                                case "4"://Одинаковый график нагрузки N суток  
                                    dtStartPer = dt_max;
                                    cindex = int.Parse(dm.GetString(showError, "select val from t_fillparams where paramname='DAY_CNT' and idfill={0}", idFill));
                                    break;
                                case "5"://Определяем максимальную дату для которой есть полные суточные срезы графиков для ОИС  
                                    dtStartPer = dt_max;
                                    cindex = int.Parse(dm.GetString(showError, "select val from t_fillparams where paramname='DAY_CNT' and idfill={0}", idFill));
                                    break;
                            }
                            // Собственно, выбираем по выбранной дате 
                            if (fillParam == "5"){                             
                              string ct = dm.GetStringNE("select val from t_fillparams where paramname='CALENDAR_DENOM' and idfill={0}", idFill);
                              int daytype=0;
                              if (string.IsNullOrEmpty(ct))
                                ct = "NO_CALENDAR";
                              else{
                                  daytype = dm.GetNumberNE("select daytype from t_calendar where calendardenom='{0}' and dt={1}", ct, MainVar.DateToDateFormat(dt));
                                  if (daytype == int.MinValue) 
                                  {
                                   ct = "NO_CALENDAR";
                                   //выбираем максимальную дату дня той же недели
                                    for (; dtStartPer.DayOfWeek != dt.DayOfWeek; dtStartPer = dtStartPer.AddDays(-1)) ;
                                   }
                               else
                                   if ((daytype == 1) && ((dt.DayOfWeek!=DayOfWeek.Saturday) && (dt.DayOfWeek!=DayOfWeek.Sunday)))
                                     {
                                      for (; (int)dtStartPer.DayOfWeek != 0; dtStartPer = dtStartPer.AddDays(-1)) ;
                                     }
                                   else
                                    if ((daytype == 0) && (dt.DayOfWeek==DayOfWeek.Saturday))
                                     {
                                      for (; dtStartPer.DayOfWeek != DayOfWeek.Friday; dtStartPer = dtStartPer.AddDays(-1)) ;
                                     }
                                   else
                                   if ((daytype == 0) && (dt.DayOfWeek==DayOfWeek.Sunday))
                                    {
                                     for (; dtStartPer.DayOfWeek != DayOfWeek.Monday; dtStartPer = dtStartPer.AddDays(-1)) ;
                                    }
                                   else { 
                                //выбираем максимальную дату дня той же недели
                                    for (; dtStartPer.DayOfWeek != dt.DayOfWeek; dtStartPer = dtStartPer.AddDays(-1)) ;
                                }
                              }
                              for(int i = 0; i<48;i++)
                                 koeff[i] = 0;
                              int k = 0;                              
                              int hct = cindex;
                            
                              while (hct > 0 && (dt - dtStartPer).TotalDays < 150)
                              {
                                //находим дату дня такого же типа KALENDAR_DAY_TYPE
                                if (ct != "NO_CALENDAR")
                                 if (daytype != dm.GetNumberNE("select daytype from t_calendar where calendardenom='{0}' and dt={1}",ct,MainVar.DateToDateFormat(dtStartPer)))
                                 {
                                   dtStartPer = dtStartPer.AddDays(-7);
                                   hct -= 1;
                                   continue;
                                 }
                                double val_cnt = dm.GetDoubleNE("select count(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0 and real_val is not null and rcode<>{4}",
                                    idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter, 110);
                                //проверяем количество значений не был ли найден пропущенный интервал. Если он найден то берем следующую дату.
                                if (val_cnt != 48) {
                                    dtStartPer = dtStartPer.AddDays(-7);
                                    hct -= 1;
                                    continue;
                                }
                                //расход
                                val_cnt = dm.GetDoubleNE("select sum(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0 and real_val is not null",
                                          idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter);

                                //заполняем коэффициенты по дню
                                DataSet ds_gr_use = new DataSet();
                                dm.ExecQry(ds_gr_use, "gr", "select real_val, ind from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0 order by ind",
                                                        idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter);
                                foreach (DataRow dr in ds_gr_use.Tables["gr"].Rows)
                                {
                                    int index = int.Parse(dr["ind"].ToString());
                                    if (consumption == -1)
                                        if (dr["real_val"].ToString() == "")
                                            koeff[index - 1] += 0;
                                        else
                                            koeff[index - 1] += double.Parse(dr["real_val"].ToString().Replace(',', '.'));
                                    else if (val_cnt == 0)
                                        koeff[index - 1] += (double)(1)/(ds_gr_use.Tables["gr"].Rows.Count);
                                    else
                                        if (dr["real_val"].ToString() == "")
                                            koeff[index - 1] += 0;
                                        else
                                            koeff[index - 1] += Math.Round(double.Parse(dr["real_val"].ToString().Replace(',', '.')) / (val_cnt), roundPrecision, MidpointRounding.AwayFromZero);
                                }
                                k++;
                                dtStartPer = dtStartPer.AddDays(-7);
                                hct -= 1;
                              }
                              for (int i = 0; i < 48; i++)
                                    koeff[i] = (k == 0) ? -1 : Math.Round(koeff[i]/k, roundPrecision, MidpointRounding.AwayFromZero);                                                                
                            }
                            else
                            if (fillParam == "4") // Для графиков, повторить день хоть и недавнего, но скорректированного графика

                            {
                                for (int i = 0; i < 48; i++)
                                    koeff[i] = 0;

                                int hct = cindex;
                                while (hct > 0 && (dt - dtStartPer).TotalDays < 90) //требуется анализ только за последние 89 дней
                                {
                                    //заполняем коэффициенты по дню
                                    double val_cnt = dm.GetDoubleNE("select sum(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0",
                                        idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter);

                                    if (val_cnt == 0)
                                    {
                                        dtStartPer = dtStartPer.AddDays(-1);
                                        continue;
                                    }

                                    DataSet ds_gr_use = new DataSet();
                                    dm.ExecQry(ds_gr_use, "gr", "select real_val, ind from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0 order by ind",
                                        idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter);

                                    foreach (DataRow dr in ds_gr_use.Tables["gr"].Rows)
                                    {
                                        int index = int.Parse(dr["ind"].ToString());                                        
                                        if(consumption == -1)
                                            if (dr["real_val"].ToString() == "")
                                                koeff[index - 1] += 0;
                                            else
                                                koeff[index - 1] += double.Parse(dr["real_val"].ToString().Replace(',', '.'));
                                        else if (val_cnt == 0)
                                            koeff[index - 1] += (double)(1)/(ds_gr_use.Tables["gr"].Rows.Count);
                                        else
                                            if (dr["real_val"].ToString() == "")
                                                koeff[index - 1] += 0;
                                            else
                                                koeff[index - 1] += Math.Round(double.Parse(dr["real_val"].ToString().Replace(',', '.')) / (val_cnt), roundPrecision, MidpointRounding.AwayFromZero);
                                    }
                                    dtStartPer = dtStartPer.AddDays(-1);
                                    hct -= 1;

                                }
                                for (int i = 0; i < 48; i++)
                                    if (koeff[i] != -1) 
                                    koeff[i] /= (cindex - hct);                               
                            }
                            else
                            {
                                DataSet ds_gr_use = new DataSet();
                                dm.ExecQry(ds_gr_use, "gr", "select real_val, ind from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0 order by ind",
                                    idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter);
                                //заполняем коэффициенты по дню
                                double val_cnt = dm.GetDoubleNE("select sum(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0", 
                                    idFider, MainVar.DateToDateFormat(dtStartPer), MainVar.DateToDateFormat(dtStartPer.AddDays(1)), drMeter);

                                foreach (DataRow dr in ds_gr_use.Tables["gr"].Rows)
                                {
                                    int index = int.Parse(dr["ind"].ToString());
                                    if (consumption == -1)
                                        if (dr["real_val"].ToString() == "")
                                            koeff[index - 1] = 0;
                                        else
                                            koeff[index - 1] = double.Parse(dr["real_val"].ToString().Replace(',', '.'));
                                    else if (val_cnt == 0)
                                        koeff[index - 1] = (double)(1)/(ds_gr_use.Tables["gr"].Rows.Count);
                                    else
                                        if (dr["real_val"].ToString() == "")
                                            koeff[index - 1] = 0;
                                        else
                                            koeff[index - 1] = 
                                                Math.Round(double.Parse(dr["real_val"].ToString().Replace(',', '.'))/(val_cnt), roundPrecision, MidpointRounding.AwayFromZero);
                                }
                            }
                            break;
                        }
                    case TypeFill.ControlDay:
                        {
                            string sql = dm.GetString(showError, "select max(dateval) from t_vocdate where idtypedate={0} and dateval<{1}", fillParam, MainVar.DateToDateFormat(dt));
                            if (sql == "")
                                return CommonResource.errControlDateNotFound;
                            DateTime dt_max = DateTime.Parse(sql);
                            DataSet ds_gr_use = new DataSet();
                            dm.ExecQry(ds_gr_use, "gr", "select real_val, ind from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0 order by ind",
                                idFider, MainVar.DateToDateFormat(dt_max), MainVar.DateToDateFormat(dt_max.AddDays(1)), drMeter);
                            double val_cnt = dm.GetDoubleNE("select sum(real_val) from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and h25=0", idFider, MainVar.DateToDateFormat(dt_max), MainVar.DateToDateFormat(dt_max.AddDays(1)), drMeter);

                            foreach (DataRow dr in ds_gr_use.Tables["gr"].Rows)
                            {
                                int index = int.Parse(dr["ind"].ToString());
                                if(consumption == -1)
                                    if (dr["real_val"].ToString() == "")
                                        koeff[index - 1] = 0;
                                    else
                                        koeff[index - 1] = double.Parse(dr["real_val"].ToString().Replace(',', '.'));
                                else if (val_cnt == 0)
                                    koeff[index - 1] = (double)(1)/ (ds_gr_use.Tables["gr"].Rows.Count);
                                else
                                    if (dr["real_val"].ToString() == "")
                                        koeff[index - 1] = 0;
                                    else
                                        koeff[index - 1] = Math.Round(double.Parse(dr["real_val"].ToString().Replace(',', '.'))/(val_cnt), roundPrecision, MidpointRounding.AwayFromZero);
                            }
                            break;
                        }
                    case TypeFill.KoefGraph:
                        {
                            string sql = dm.GetString(showError, "select max(dt) from t_pntkoef where idTypeKoef={0} and dt<={1}",
                                fillParam, MainVar.DateToDateFormat(dt));
                            if (sql == "")
                                return CommonResource.errKoefNotFound;
                            DateTime dt_max = DateTime.Parse(sql);
                            DataSet ds_gr_use = new DataSet();
                            dm.ExecQry(ds_gr_use, "data", "select val from t_pntkoef where idTypeKoef={0} and dt={1} order by h_num",
                                fillParam, MainVar.DateToDateFormat(dt_max));

                            for (int hour = 0; hour < 24; hour++)
                            {
                                for (int ind = 0; ind < 2; ind++)
                                    koeff[hour * 2 + ind] =
                                        double.Parse(ds_gr_use.Tables["data"].Rows[hour]["val"].ToString()) / 2;
                            }
                            break;
                        }
                    case TypeFill.FromWeather:
                        {
                            List<ForecastData> fr = null;
                            List<CloudsData> cl = null;

                            int SolarGenerationIdFider = Int32.Parse(fillParam);

                            var solarGeneration = new SolarGeneration();
                          object res = solarGeneration.CreateForecast(dm, idFider, SolarGenerationIdFider, (dtEnd > dt ? dtEnd : dt), 30, ref fr, ref cl,
                              new Dictionary<string, string>() { { "UseFactData", ((dtEnd > dt ? dtEnd : dt).Date <= new DateTime(2021, 1, 1)).ToString() } }
                              );
                          if ((res is string) || ((res is int) && ((int)res) != 0))
                                return "Помилка генерації прогнозу за метеоданними! (" + res + ")";
                            foreach (var f in fr)
                            {
                                var ind = (f.dt.Hour * 60 + f.dt.Minute) / 30;
                                if (f.is25 == 1)
                                {
                                    if (ind == 6)
                                        valTms3 = Math.Round(f.val, roundPrecision, MidpointRounding.AwayFromZero);
                                    else
                                        valTms4 = Math.Round(f.val, roundPrecision, MidpointRounding.AwayFromZero);
                                }
                                else
                                    koeff[ind] = Math.Round(f.val, roundPrecision, MidpointRounding.AwayFromZero);
                            }
                        }
                        break;
                }
                double sum = 0;
                for (int i = 1; i <= 48; i++)
                {
                    //пропуск заполнения для 3:30 
                    if (ClassExtentions.isWinterToSummer(dt))
                      if ((i == 7) || (i == 8))
                      {
                        dt = dt.AddMinutes(30);
                        continue;
                      }
                    if (koeff[i - 1] == -1) // из избранного графика
                        dt = dt.AddMinutes(30);
                    else
                    {
                        double curdrCon = Math.Round(_consumption *  koeff[i - 1], roundPrecision, MidpointRounding.AwayFromZero);
                        if (consumption == -1)
                            curdrCon = Math.Round(koeff[i - 1], roundPrecision, MidpointRounding.AwayFromZero);

                        // The last half-hour closes the day's volume: _consumption − sum.
                        if ((i == 48) && (consumption != -1))
                            curdrCon = Math.Round(_consumption - sum, roundPrecision, MidpointRounding.AwayFromZero);

                        if ((countVal > 0) && (dm.GetNumberNE("select count(*) from d_gr30 where pr_val is not null and idfiders={0} and dt={1} and dr={2} and ind={3} and h25=0", idFider, MainVar.DateToDateTimeFormatNoZone(dt), drMeter, i) > 0))
                        {// прогноз уже есть - учитываем его в общем количестве
                            sum = Math.Round(sum + curdrCon, roundPrecision, MidpointRounding.AwayFromZero);
                            dt = dt.AddMinutes(30);
                        }
                        else
                        {
                            if (curdrCon < 0)
                                curdrCon = 0;

                            string sql = string.Format("insert into d_gr30 select null,null,null,null,{4},{0},{1},{2},{3},0,100,null where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr={3} and h25=0)",
                                    idFider, MainVar.DateToDateTimeFormatNoZone(dt), i, drMeter, 113);                                
                            sqls.Add(sql);

                            sql = string.Format("update d_gr30 set pr_val={0} where idfiders={1} and dt={2} and dr={3} and ind={4} and h25=0",
                                    curdrCon, idFider, MainVar.DateToDateTimeFormatNoZone(dt), drMeter, i);
                            sqls.Add(sql);

                            sum = Math.Round(sum + curdrCon, roundPrecision, MidpointRounding.AwayFromZero);

                            #region распишем каждый накопленный час в 3:30 и 4:30 в зимнее перед началом летнего
                            if (ClassExtentions.isSummerToWinter(dt))
                            if (i == 7 && valTms3 != -1 || i == 8 && valTms4 != -1)
                              {
                               curdrCon = i == 7 ? valTms3 : valTms4;
                               sql = string.Format(
                                   "insert into d_gr30 select null,null,null,null,{4},{0},{1},{2},{3},1,100,null where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr={3} and h25=1)",
                                       idFider, MainVar.DateToDateTimeFormatNoZone(dt), i, drMeter, 113);                                
                               sqls.Add(sql);

                               sql = string.Format("update d_gr30 set pr_val={0} where idfiders={1} and dt={2} and dr={3} and ind={4} and h25=1",
                                   curdrCon, idFider, MainVar.DateToDateTimeFormatNoZone(dt), drMeter, i);
                               sqls.Add(sql);

                               sum = Math.Round(sum + curdrCon, roundPrecision, MidpointRounding.AwayFromZero);
                             }
                             #endregion
                             dt = dt.AddMinutes(30);
                        }
                    }
                }
            }
            // расчет потерь с учетом прогноза
            if (MainVar.cDB_TYPE == "PG")
                {
                    string rQuery = String.Format("select calclossandparam({0}, {1} ,{2})",
                        idFider, MainVar.DateToDateTimeFormatNoZone(dtStart), MainVar.DateToDateTimeFormatNoZone(target));             
                    sqls.Add(rQuery);
                }	
            return sqls;
        }

        /// <summary>
        /// Заполнение графиком техпрогноза
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="idMeter">Код счетчика</param>
        /// <param name="drMeter">Код канала</param>
        /// <param name="showError">Сообщать о критических ошибках или писать в лог</param>
        /// <returns>null - нечего писать, string - сообщение об ошибке, arraylist - список sql-комманд</returns>
        public static object FillMeterTechPrognosis(DM dm, int idFider,int idMeter, int drMeter,  bool showError)
        {
            ArrayList sqls = new ArrayList();
            int idFill;
            DataSet ds_fill = new DataSet();
            dm.ExecQry(ds_fill, "fill",
                "select f.idfill, namefill, typefill from t_fill f, t_fillfider ff where f.isactive=1 and f.typefill=4 and f.idFill=ff.idFill and ff.idfiders = {0}",
                false, showError, idFider);
            int roundPrecision=6;
            if (ds_fill.Tables["fill"].Rows.Count > 0)
            {
                //прогноз или техпрогноз
                idFill = int.Parse(ds_fill.Tables["fill"].Rows[0]["idfill"].ToString());
                try
                {
                    roundPrecision = int.Parse(dm.GetString(showError, "select val from t_fillparams where paramname='FILL_PRECISION' and idfill={0}", idFill));
                }
                catch (Exception )
                { }

            }
            else
                return CommonResource.errFillPrognosisNotFound;

            // Получаем дополнительные параметры для прогноза
            string prognosisType = dm.GetString(showError,
                "select val from t_fillparams where paramname='PROGNOSIS_TYPE' and idfill={0}", idFill);
            int prognosisCount = dm.GetNumberNE(
                "select val from t_fillparams where paramname='PROGNOSIS_ANALYSIS' and idfill={0}", idFill);

            int prognosisFill = dm.GetNumberNE(
                "select val from t_fillparams where paramname='PROGNOSIS_FILL' and idfill={0}", idFill);
            if (prognosisFill == int.MinValue)
                prognosisFill = 0;

            // Определение интервала измерения
            int interval = dm.GetNumberNE("select value from t_schet s, sp_grcom sp where s.idGrcom=sp.idGrcom and idSchet={0}", idMeter);
            // Определение последнего известного значения и последнего времени
            DateTime lastTime;
            string sql = dm.GetString(showError, "select max(dt) from d_Gr where val is not null and idFiders = {0} and dr = {1} and rcode<>{2}",
                idFider, drMeter, 111);
            if (sql != "")
                lastTime = DateTime.Parse(sql);
            else
                return CommonResource.errNoDataForPrognosis;

            // Время на которое осуществиться прогноз
            DateTime fillTime = lastTime.AddMinutes(interval);
            switch (prognosisType)
            {
                case "0":// KVT
                    while (fillTime.Minute != 30 && fillTime.Minute != 0)
                        fillTime = fillTime.AddMinutes(interval);
                    break;
                case "1":// MVT
                    while (fillTime.Minute != 0)
                        fillTime = fillTime.AddMinutes(interval);
                    break;
                case "2":// DVT
                    while (fillTime.Hour != 0)
                        fillTime = fillTime.AddMinutes(interval);
                    break;
                case "3":// VVT
                    fillTime = fillTime.AddMinutes(interval*prognosisFill);
                    break;
            }

            if (lastTime.AddMinutes(interval) >= fillTime)
                return CommonResource.errAllDataExists;

            // Расчет среднего потребления
            double consumption = dm.GetDoubleNE("select sum(val) from d_gr where idfiders={0} and dr={1} and dt>{2} and dt<={3}", idFider, drMeter, MainVar.DateToDateTimeFormat(lastTime.AddMinutes(-interval * prognosisCount)), MainVar.DateToDateTimeFormat(lastTime));
            consumption = Math.Round(consumption / prognosisCount, roundPrecision, MidpointRounding.AwayFromZero);

            DateTime d = lastTime.AddMinutes(interval);
            sqls.Add(string.Format("delete from d_gr where  idfiders={0} and dr={1} and dt>={2}",
                idFider, drMeter, MainVar.DateToDateTimeFormat(d)));
            while (d < fillTime)
            {
                int ind = ((d.Hour * 60 + d.Minute)/interval) + 1;

                string sql_ins = MainVar.MakeExecSQL("AddToData",
                    idFider + ", '" + d.ToString(MainVar.cDTime) + "', " + consumption.ToString() + ", 1, 1, " + drMeter +
                    ", 29, 0, 255, " + 111 + ", " + ind.ToString());
                sqls.Add(sql_ins);

                d = d.AddMinutes(interval);
            }
            return sqls;
        }

        /// <summary>
        /// Заполнение графиком заполнения сразу после прогноза с учетом изменения фактических данных при наличии контрольного расчета  и других разностей
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="dtStart">Начало периода заполнения</param>
        /// <param name="dtEnd">Окончание периода заполнения</param>
        /// <param name="consumption">Потребление за период (Используется если данных прогноза нет)</param>
        /// <param name="showError">Сообщать о критических ошибках или писать в лог</param>
        /// <param name="useDel">Заполнять данные в любом случае или только в интервале НЕ рабочих данных (параметр технологически важен для прогнозов типа "Идентично считанным данным") </param>
        /// <returns>null - нечего писать, string - сообщение об ошибке, SQLStatements - список sql-комманд</returns>
        public static object FillMeterIntelligencePrognosis(DM dm, int idFider, DateTime dtStart, DateTime dtEnd, double consumption, bool showError, bool useDel = false)
        {
            List<int> lDr = new List<int>();
            
            string s = dm.GetStringNE("select val from t_fidersparam where paramname='CALC_DR_IN' and idfiders={0}", idFider);
            if (s != "" && s != "0")
                lDr.Add(int.Parse(s));
            s = dm.GetStringNE("select val from t_fidersparam where paramname='CALC_DR_OUT' and idfiders={0}", idFider);
            if (s != "" && s != "0")
                lDr.Add(int.Parse(s));
           
            ArrayList sqls = new ArrayList();
            foreach (int drMeter in lDr)
            {
                object oRes = FillMeterIntelligencePrognosisDr(dm, idFider, drMeter, dtStart, dtEnd, consumption, showError, useDel);
                if (oRes is string) return oRes;
                var al = oRes as ArrayList;
                if ((al != null) && (al.Count > 0))
                    sqls.AddRange(al);
            }
            return sqls;
        }
        /// <summary>
        /// Заполнение графиком заполнения сразу после прогноза с учетом изменения фактических данных при наличии контрольного расчета  и других разностей
        /// </summary>
        /// <param name="dm">Соединение</param>
        /// <param name="idFider">Код фидера</param>
        /// <param name="drMeter">Код канала</param>
        /// <param name="dtStart">Начало периода заполнения</param>
        /// <param name="dtEnd">Окончание периода заполнения</param>
        /// <param name="consumption">Потребление за период (Используется если данных прогноза нет)</param>
        /// <param name="showError">Сообщать о критических ошибках или писать в лог</param>
        /// <param name="useDel">Заполнять данные в любом случае или только в интервале НЕ рабочих данных (параметр технологически важен для прогнозов типа "Идентично считанным данным") </param>
        /// <returns>null - нечего писать, string - сообщение об ошибке, SQLStatements - список sql-комманд</returns>
        public static object FillMeterIntelligencePrognosisDr(DM dm, int idFider, int drMeter, DateTime dtStart, DateTime dtEnd, double consumption, bool showError, bool useDel = false, bool useRequest = false)
        {
            ArrayList sqls = new ArrayList();
            var roundPrecision = 2;
            //удаление старых графиков прогноза если мы не идем добирать вперед недавний прогноз
            if (useDel)
            {
                if (useRequest)
                {
                    string dsql = string.Format("delete from d_gr30 where idFiders = {0} and dr = 11111 and dt>={1} and dt<{2}",
                        idFider, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
                    sqls.Add(dsql);
                }
                else
                {
                    string dsql = string.Format("delete from d_gr30 where idFiders = {0} and dr = {1} and dt>={2} and dt<{3} and real_val is null and val_pokaz is null",
                        idFider, drMeter, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
                    sqls.Add(dsql);
                    dsql = string.Format("update d_gr30 set pr_val=null where idFiders = {0} and dr = {1} and dt>={2} and dt<{3}",
                        idFider, drMeter, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
                    sqls.Add(dsql);
                }
            }
            // последняя дата с реальными данными 
            string sql = dm.GetString(showError, "select max(dt) from d_Gr30 where real_val is not null and idFiders = {0} and dr = {1} and dt<{2}",
                idFider, drMeter, MainVar.DateToDateFormat(dtStart));
            DateTime start;
            if (sql != "")
            {
                start = DateTime.Parse(sql);
                if (start.Date != start.AddMinutes(30).Date)
                    start = start.Date.AddDays(1);
                else
                    start = start.Date;
            }
            else
                return CommonResource.errNoDataForFill;

            #region аналогичный день
            DateTime dt = start.AddDays(-28);
            
            double[,] koef = new double[7,49];
            for (int i = 0; i < 49; i++)
                koef[0, i] = koef[1, i] = koef[2, i] = koef[3, i] = koef[4, i] = koef[5, i] = koef[6, i] = -1;
            double gcon = 0;
            for (int i = 0; i < 7; i++)
            {
                double gr = dm.GetDoubleNE(@"select sum(real_val) from d_gr30
                                                      where idfiders = {0} and dr = {1} and dt >= {2} and dt < {3} and EXTRACT(DOW FROM dt) = {4} and h25=0",
                     idFider, drMeter, MainVar.DateToDateFormat(dt), MainVar.DateToDateFormat(start), i);
                koef[i, 48] = gr;
                gcon += gr;
                DataSet ds = new DataSet();
                dm.ExecQry(ds, "gr", @"select ind, sum(real_val) val from d_gr30
                        where idfiders = {0} and dr = {1} and dt >= {2} and dt < {3} and EXTRACT(DOW FROM dt) = {4} and h25=0
                            group by ind order by ind",
                     idFider, drMeter, MainVar.DateToDateFormat(dt), MainVar.DateToDateFormat(start), i);

                foreach (DataRow dr in ds.Tables["gr"].Rows)
                {
                    int index = int.Parse(dr["ind"].ToString());
                    if (consumption == -1)
                        if (dr["val"].ToString() == "")
                            koef[i, index - 1] = 0;
                        else
                            koef[i, index - 1] = Math.Round(double.Parse(dr["val"].ToString().Replace(',', '.'))/4, roundPrecision, MidpointRounding.AwayFromZero);
                    else if (gr == 0)
                        koef[i, index - 1] = (double)(1)/48;
                    else
                        if (dr["val"].ToString() == "")
                            koef[i, index - 1] = 0;
                        else
                            koef[i, index - 1] =  double.Parse(dr["val"].ToString().Replace(',', '.'))/gr;
                }                
            }
            // определяем структуру в относительных единицах
            double[] distr = new double[7];
            for (int i = 0; i < 7; i++)
                distr[i] = koef[i, 48] / gcon;
            // нормируем данные
            int j1 = -1;
            for (int i = 0; i < 7; i++)
                if (distr[i] > 0)
                {
                 j1 = i;
                 break;
                }
            if (j1>-1)
            for (int i = 6; i >= 0; i--)
                distr[i] /= distr[j1];

            // определяем структуру прогноза в относительных единицах
            double[] pdistr = new double[7];            
            for(DateTime t = dtStart; t < dtEnd; t=t.AddDays(1))            
                pdistr[(int)t.DayOfWeek]++;            
            double psum = 0;            
            for (int i = 0; i < 7; i++)            
                psum += distr[i] * pdistr[i];            
            // определяем коэффициент
            double res;
            if (consumption != -1)
                res = consumption / psum;
            else
                res = -1;

            DateTime d = dtStart;

            double rest = 0;            
            while (d < dtEnd)
            {
                int dayOfWeek = (int)d.DayOfWeek;
                double cons = -1;
                if (consumption != -1)
                    cons = Math.Round(res * distr[dayOfWeek], roundPrecision, MidpointRounding.AwayFromZero);

                if (consumption != -1 && d.AddDays(1) == dtEnd)
                    cons = Math.Round(consumption - rest, roundPrecision, MidpointRounding.AwayFromZero);
                else
                    rest += cons;
                
                double psum2 = 0;
                for (int i = 1; i <= 48; i++)
                {
                    double cons2 = Math.Round(cons * koef[dayOfWeek, i - 1], roundPrecision, MidpointRounding.AwayFromZero);
                    if (cons == -1)
                        cons2 = koef[dayOfWeek, i - 1];

                    if ((cons != -1) && (i == 48))
                        cons2 = Math.Round(cons - psum2, roundPrecision, MidpointRounding.AwayFromZero);
                    if (cons2 < 0)
                        cons2 = 0;
                    if (useRequest)
                    {
                        sql = string.Format("insert into d_gr30 select null,null,null,null,{3},{0},{1},{2},11111,0,100,{4} where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr=11111 and h25=0)",
                            idFider, MainVar.DateToDateTimeFormat(d), i, 113, cons2);
                        sqls.Add(sql);
                    }else
                    {
                        sql = string.Format("insert into d_gr30 select null,null,null,null,{4},{0},{1},{2},{3},0,100,null where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr={3} and h25=0)",
                        idFider, MainVar.DateToDateTimeFormat(d), i, drMeter, 113);
                        sqls.Add(sql);

                        sql = string.Format("update d_gr30 set pr_val={0} where idfiders={1} and dt={2} and dr={3} and ind={4} and h25=0",
                            cons2, idFider, MainVar.DateToDateTimeFormat(d), drMeter, i);
                       sqls.Add(sql);
                    }


                    psum2 = Math.Round(psum2 + cons2, roundPrecision, MidpointRounding.AwayFromZero);
                    d = d.AddMinutes(30);
                }
            }
            #endregion

            if (!useRequest && MainVar.cDB_TYPE == "PG")
            {//расчет потерь с учетом прогноза

                string rQuery = String.Format("select calclossandparam({0}, {1} ,{2})",
                    idFider, MainVar.DateToDateTimeFormatNoZone(dtStart), MainVar.DateToDateTimeFormatNoZone(dtEnd));
                sqls.Add(rQuery);
            }  
            return sqls;
        }

        public static object FillMeterExistPrognosisDr(DM dm, int idFider, int drMeter, DateTime dtStart, DateTime dtEnd, double consumption, bool showError, bool useDel = false, bool useRequest = false)
        {
            ArrayList sqls = new ArrayList();
            var roundPrecision = 2;
            //удаление старых графиков прогноза если мы не идем добирать вперед недавний прогноз
            if (useDel)
            {
                if (useRequest)
                {
                    string dsql = string.Format("delete from d_gr30 where idFiders = {0} and dr = 11111 and dt>={1} and dt<{2}",
                        idFider, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
                    sqls.Add(dsql);
                }
                else
                {
                    string dsql = string.Format("delete from d_gr30 where idFiders = {0} and dr = {1} and dt>={2} and dt<{3} and real_val is null and val_pokaz is null",
                        idFider, drMeter, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
                    sqls.Add(dsql);
                    dsql = string.Format("update d_gr30 set pr_val=null where idFiders = {0} and dr = {1} and dt>={2} and dt<{3}",
                        idFider, drMeter, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
                    sqls.Add(dsql);
                }
            }
            double gsum = dm.GetDoubleNE(
                 "select sum(real_val) from d_gr30 where idfiders = {0} and dr = {1} and dt >= {2} and dt < {3}",
                idFider, drMeter, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));
            double mul = consumption/gsum;
            double rest = 0;
            for (DateTime d = dtStart; d < dtEnd; d = d.AddDays(1))
            {
                var dr = dm.ExecQry(@"select dt, ind, h25, real_val from d_gr30 where idfiders = {0} and dr = {1} and dt >= {2} and dt < {3} order by dt",
                idFider, drMeter, MainVar.DateToDateFormat(d), MainVar.DateToDateFormat(d.AddDays(1)));
                int i = 0;
                foreach (DataRow old in dr.Rows)
                {
                    i++;
                    if (old["real_val"].ToString() == "")
                        continue;
                    double cons2 = Math.Round(double.Parse(old["real_val"].ToString()) * mul, roundPrecision, MidpointRounding.AwayFromZero);
                    if ((d.AddDays(1) == dtEnd) && (i == dr.Rows.Count))
                        cons2 = Math.Round(consumption - rest, roundPrecision, MidpointRounding.AwayFromZero);
                    if (cons2 < 0)
                        cons2 = 0;
                    rest += cons2; 
                    DateTime dt = DateTime.Parse(old["dt"].ToString());
                    int ind = int.Parse(old["ind"].ToString());
                    int h25 = int.Parse(old["h25"].ToString());

                    if (useRequest)
                    {
                        string dsql = string.Format("insert into d_gr30 select null,null,null,null,{3},{0},{1},{2},11111,{5},100,{4} where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr=11111 and h25={5})",
                            idFider, MainVar.DateToDateTimeFormat(dt), ind, 113, cons2, h25);
                        sqls.Add(dsql);
                    }
                    else
                    {
                        string dsql = string.Format("insert into d_gr30 select null,null,null,null,{4},{0},{1},{2},{3},{5},100,null where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr={3} and h25={5})",
                        idFider, MainVar.DateToDateTimeFormat(dt), ind, drMeter, 113, h25);
                        sqls.Add(dsql);

                        dsql = string.Format("update d_gr30 set pr_val={0} where idfiders={1} and dt={2} and dr={3} and ind={4} and h25={5}",
                        cons2, idFider, MainVar.DateToDateTimeFormat(dt), drMeter, ind, h25);
                        sqls.Add(dsql);
                    }
                }
            }
            if (!useRequest && MainVar.cDB_TYPE == "PG")
            {//расчет потерь с учетом прогноза
                string rQuery = String.Format("select calclossandparam({0}, {1} ,{2})",
                    idFider, MainVar.DateToDateTimeFormatNoZone(dtStart), MainVar.DateToDateTimeFormatNoZone(dtEnd));
                sqls.Add(rQuery);
            }
            

            return sqls;
        }

        public static bool TransferGr(DM dm, int idFid, DateTime dtStart, DateTime dtEnd, int drFrom, int drTo)
        {
            string sql = "";
            var sbSql = new System.Text.StringBuilder();
            bool res = true;
            //выбираем показания для интервала
            sql = string.Format(
                @" 
SELECT idfiders, dt, ind, coalesce(rounded, val) as val, rcode, val_pokaz, dr, h25
FROM d_gr WHERE idfiders = {0} and dr = {1}  AND dt >= {2} AND dt < {3};  ",
                                   idFid, drFrom, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));

            DataTable dt = dm.ExecQryNE(sql);
            foreach (DataRow dr in dt.Rows)
            {
                DateTime dtn = Convert.ToDateTime(dr["dt"].ToString());
                double val = 0;
                if (double.TryParse(dr["val"].ToString(), out val))
                {
                   {
                        sql = MainVar.MakeExecSQL("AddToData",
                            idFid + ", '" + dtn.ToString(MainVar.cDTime) + "', " + val.ToString("F6") +
                            ", 1, 1, " + drTo.ToString() + ", 29, " + dr["h25"].ToString() + "," + 255.ToString() + "," +
                            dr["rcode"].ToString() + ","+dr["ind"].ToString()) + ";";
                        sbSql.AppendLine(sql);
                    }
                }
            }
            try
            {
                dm.ExecCommand(sbSql.ToString());
            }
            catch (Exception)
            {
                res = false;
            }
            return res;
        }


        public static bool TransferReads(DM dm, int idFid, DateTime dtStart, DateTime dtEnd, int drFrom, int drTo)
        {
            string sql = "";
            var sbSql = new System.Text.StringBuilder();
            bool res = true;
            //выбираем показания для интервала
            sql = string.Format(
                @" 
SELECT idfiders, dt, zn1, zn2, zn3, zn4, dr, rcode
FROM d_autoread WHERE idfiders = {0} and dr = {1}  AND dt >= {2} AND dt < {3};  ",
                                   idFid, drFrom, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd));

            DataTable dt = dm.ExecQryNE(sql);
            foreach (DataRow dr in dt.Rows)
            {
                DateTime dtn = Convert.ToDateTime(dr["dt"].ToString());
                
                for (int i=1;i<5;i++)
                {
                double val = 0;
                if (double.TryParse(dr["zn"+i.ToString()].ToString(), out val))
                {
                   {
                        sql = MainVar.MakeExecSQL("AddToData",
                            idFid + ", '" + dtn.ToString(MainVar.cDTime) + "', " + val.ToString("F6") +
                            ", 1, 1, " + drTo.ToString() + ", 8, " + (i-1).ToString() + ", " + 255.ToString() +  ", " +
                            dr["rcode"].ToString() + ", 0") + ";";
                        sbSql.AppendLine(sql);
                    }
                }
                }
            }
            try
            {
                dm.ExecCommand(sbSql.ToString());
            }
            catch (Exception)
            {
                res = false;
            }
            return res;
        }
        private static void RoundSaldo(List<SaldoRec> saldoList)
        {
            DateTime prevDt = DateTime.MinValue;

            double restBalP = 0;
            double restBalM = 0;

            for (int k = 0; k < saldoList.Count; k++)
            {
                if (prevDt.Date != saldoList[k].dtVal.Date)
                    restBalP = restBalM = 0;

                if (saldoList[k].valp != 0)
                {
                    double resBaseT = saldoList[k].valp;
                    saldoList[k].valp =
                        Math.Round(
                            Math.Round((saldoList[k].valp + restBalP) * saldoList[k].koef, MainVar.SaldoPrecision,
                                MidpointRounding.AwayFromZero)/saldoList[k].koef, 6, MidpointRounding.AwayFromZero);
                    restBalP = Math.Round(resBaseT + restBalP - saldoList[k].valp, 12);
                }
                if (saldoList[k].valm != 0)
                {
                    double resTenantT = saldoList[k].valm;
                    saldoList[k].valm =
                        Math.Round(
                            Math.Round((saldoList[k].valm + restBalM) * saldoList[k].koef, MainVar.SaldoPrecision,
                                MidpointRounding.AwayFromZero)/saldoList[k].koef, 6, MidpointRounding.AwayFromZero);
                    restBalM = Math.Round(resTenantT + restBalM - saldoList[k].valm, 12);
                }

                prevDt = saldoList[k].dtVal;
            }
        }

        // редмайн 23472 рассчет сальдо 
        public static object CalcSaldo(DM localDM, int idFider, int calcSource, int baseSource, DateTime dtStart, DateTime dtEnd, ref DateTime dtRet, int execSource = 0)
        {
            try
          {
            int interval = localDM.GetNumberNE("select value from t_schet s, sp_grcom sp where s.idGrcom=sp.idGrcom and idSchet=fgetidschet({0}, null)", idFider);

            string dtrcode;
            if (execSource == 1)
                dtrcode = String.Format("{0}, {1}, {2}", 111, 102, 107);
            else
                dtrcode = String.Format("{0}", 111);

            if (dtStart == DateTime.MinValue)
            {
                string sql = localDM.GetStringNE("select max(dt) from d_gr where val is not null and idFiders = {0} and dr = {1} and rcode not in({2})",
                                        idFider, calcSource+1, dtrcode);

                if (sql != "")
                {
                    DateTime sDt = DateTime.Parse(sql);

                    sDt = sDt.AddMinutes(interval);

                    dtStart = sDt.Date;
                }
                else
                        dtStart = DateTime.Today.AddDays(-MainVar.DefaulSaldoCalcDeep);
            }



            if (dtEnd == DateTime.MinValue)
            {
                string sql = localDM.GetStringNE("select max(dt) from d_gr where val is not null" +
                                        " and idFiders = {0} and dr = {1}", idFider, baseSource+1);

                if (sql != "")
                {
                    DateTime sDt = DateTime.Parse(sql);

                    sDt = sDt.AddMinutes(interval);

                    dtEnd = sDt.Date;
                }
                else
                    return "Не знайдено дані для формування сальдо";
            }

            DataTable dt = localDM.ExecQry(@"
select min(gdt.dt) as dt, gdt.h25 as h25, max(gdt.rcode) as rcode, sum(g1.val) as valp, sum(g2.val) as valm, i.value as period, count(gdt.dt) as cnt, {4}fgetfiderkoef(min(gdt.idfiders), min(gdt.dt)) as koef
 from
  (select idfiders, dt, ind, h25, max(rcode) as rcode from d_gr where idfiders = {0} and dt >= {1} and dt < {2} and dr in ({5}, {5} + 1) group by idfiders, dt, ind, h25) gdt
  left join d_gr g1 on gdt.idfiders = g1.idfiders and gdt.dt = g1.dt and gdt.h25=g1.h25 and g1.dr = {5}
  left join d_gr g2 on gdt.idfiders = g2.idfiders and gdt.dt = g2.dt and gdt.h25=g2.h25 and g2.dr = {5} + 1
  join t_schet s on s.idfiders=gdt.idfiders and s.dt_start<=gdt.dt and coalesce(s.dt_end, {3})>gdt.dt
  join sp_grcom i on i.idgrcom = s.idgrcom
   group by gdt.dt::date, (gdt.ind - 1)/(60/i.value), gdt.h25, i.value, gdt.idfiders
   order by min(gdt.dt)", idFider, MainVar.DateToDateFormat(dtStart), MainVar.DateToDateFormat(dtEnd), MainVar.DateToDateFormat(DateTime.MaxValue), MainVar.FuncPrefix, baseSource+1);

            List<SaldoRec> saldoList = new List<SaldoRec>();

            foreach (DataRow dr in dt.Rows)
            {
                DateTime _dtPeriod = DateTime.Parse(dr["dt"].ToString());
                int period = int.Parse(dr["period"].ToString());
                int rcode = int.Parse(dr["rcode"].ToString());
                int koef = int.Parse(dr["koef"].ToString());
                int cnt = int.Parse(dr["cnt"].ToString());
                int h25 = int.Parse(dr["h25"].ToString());

                double valp = 0;
                if (!(dr["valp"] is DBNull) && !string.IsNullOrEmpty(dr["valp"].ToString()))
                    valp = double.Parse(dr["valp"].ToString());

                double valm = 0;
                if (!(dr["valm"] is DBNull) && !string.IsNullOrEmpty(dr["valm"].ToString()))
                    valm = double.Parse(dr["valm"].ToString());

                double val1 = (valp >= valm) ? (valp - valm) : 0.0d; // прямой
                double val2 = (valm >= valp) ? (valm - valp) : 0.0d; // обратный

                SaldoRec sr1 = new SaldoRec
                {
                    dtVal = _dtPeriod,
                    valp = val1,
                    valm = val2,
                    koef = koef,
                    period = period,
                    rcode = rcode,
                    count = cnt,
                    h25 = h25
                };
                saldoList.Add(sr1);
            }


            RoundSaldo(saldoList);
          
            ArrayList array = new ArrayList();
            foreach (SaldoRec sr in saldoList)
            {
                DateTime dtv = sr.dtVal;

                for (int i = 0; i < sr.count; i++)
                {
                    double val1 = Math.Round(sr.valp/sr.count, 6, MidpointRounding.AwayFromZero);
                    double val2 = Math.Round(sr.valm/sr.count, 6, MidpointRounding.AwayFromZero);

                    int ind = (dtv.Hour*60 + dtv.Minute)/sr.period + 1;

                    string sql_ins = MainVar.MakeExecSQL("AddToData",
                        idFider + ", '" + dtv.ToString(MainVar.cDTime) + "', " + val1.ToString() + ", 1, 1, " + (calcSource+1).ToString() +
                        ", 29, " + sr.h25 + ", 255, " + sr.rcode + ", " + ind);
                    array.Add(sql_ins);

                    sql_ins = MainVar.MakeExecSQL("AddToData",
                      idFider + ", '" + dtv.ToString(MainVar.cDTime) + "', " + val2.ToString() + ", 1, 1, " + (calcSource+2).ToString() + ", 29, " + sr.h25 + ", 255, " + sr.rcode + ", " + ind);
                    array.Add(sql_ins);

                    dtv = dtv.AddMinutes(sr.period);
                }
            }

            if (array.Count > 0)
              dtRet = dtStart;
            
     
            return array;
          }
          catch (Exception ex)
          {
              return ex.ToString();
          }
          }

         class SaldoRec
        {
            public DateTime dtVal;
            public double valp;
            public double valm;
              
            public int koef;
            public int period;

            public int rcode;
            public int count;

            public int h25;
        }
    }
}
