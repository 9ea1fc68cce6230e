/*
 * Reads per-meter data for mail tasks from the database and turns the rows into FiderGrInfo
 * records: interval energy values per direction, event journal entries, and script check results.
 * Each of the three readers returns null when the task id is 0, loads the task's fiders through
 * GetFidersInfoByTask, and runs one main query covering all of them. It then maps rows back to
 * their fider and fills Grouping and AddParams through GetAddFiderParams. The rounding helpers
 * return the SQL function name and arguments that GetFiderDataTech places around the value column.
 * GetDataField builds a value-column expression from loss, coefficient, reading and forecast
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ARM;
using ARM.UI;

namespace Common
{
    internal partial class dbManager
    {
        /// <summary>
        /// Builds one FiderGrInfo per fider and direction for a single day, with slots of
        /// integration minutes plus one extra hour of slots. dataKoef multiplies every stored value
        /// after the SQL rounding and before the tail rounding done in code. The result is sorted
        /// by SortNum, then FiderId, then Dr.
        /// </summary>
        public List<FiderGrInfo> GetFiderDataTech(MailTaskRecord task, DateTime date, bool h25, int integration, int dataKoef = 1, List<string> addParams = null) // 1 для прихода
        {
            // A null list is replaced so that GetAddFiderParams always receives a list.
            if (addParams == null)
                addParams = new List<string>();

            // An interval must divide an hour evenly, so that 60 / integration slots fill each
            // hour: 15 passes with 4 slots, while 7 is logged and aborts with an exception, and 0
            // raises DivideByZeroException. This check runs before the task id test, so a bad
            // interval throws even for task id 0.
            if (60 % integration != 0)
            {
                WWErrors.ToConsole(WWErrors.LogType.Error, task.TransportId, ARM.Properties.CommonResource.logProcFiderData, integration, string.Empty);
                throw new Exception(ARM.Properties.CommonResource.logProcFiderDataAbort);
            }
            // A task with id 0 yields null rather than an empty list.
            if (task.TaskId == 0)
                return null;

            var fiders = this.GetFidersInfoByTask(task.TaskId, date);
            var fiderGr = new List<FiderGrInfo>();

            #region Для быстроты, сделаем выборку сразу

            // If the task has no fiders this string is empty, and the query puts 0 in the IN list
            // so the SQL still has a value there.
            string strFiders = string.Join(", ", fiders.Select(f => f.FiderId.ToString()));
            // With integration 30 there are 2 slots an hour, so arrayLength is 50 (25 hours) and
            // maxInd is 48. Ind 1 to 48 covers the normal day, and anything beyond goes into the
            // two extra slots.
            int arrayLength = (60 / integration) * 25;
            int maxInd = ((60 / integration) * 24);

            // The query shifts dr down by SourceType and selects dr in Drs1_4 plus SourceType, so
            // returned rows come back with Drs1_4 numbering. The coefficient multiplies the value
            // after rounding, outside the cast. Non-MS databases get an extra numeric cast for
            // rounding. The window is [date, date + 1 day).
            string qry = string.Format(
                @"
SELECT idfiders, ind, dr - {0} as dr{1}, cast({2}({3}val{4}{5}, {6}) as float){7} as val, rcode
FROM d_gr
WHERE idfiders in ({8}) AND dt >= {9} AND dt < {10} AND rcode not in ({11}) AND dr in ({12})
ORDER BY idfiders, dr, ind",
                task.SourceType, h25 ? ", h25" : string.Empty, StartRounding(task.RoundingType), ARM.Config.Instance.DB_TYPE == "MS" ? "" : "cast(",
                (task.EnergyUnit == EnergyUnits.MWt) ? " / 1000" : string.Empty, ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)", FinishRounding(task.RoundingType, task.RoundingPlace),
                task.UseKoef ? string.Format(" * {0}fgetfiderkoef(idfiders, {1})", ARM.MainVar.FuncPrefix, ARM.MainVar.DateToDateFormat(date)) : string.Empty, string.IsNullOrEmpty(strFiders) ? "0" : strFiders,
                ARM.MainVar.DateToDateFormat(date), ARM.MainVar.DateToDateFormat(date.AddDays(1)), NotAcceptableRcodeList, string.Join(", ", Drs1_4.Select(d => (d + task.SourceType).ToString()))
            );
            // For TRUNC to 3 places with MWt units, the value expression becomes round(val / 1000,
            // 3, 1) on MS, where a nonzero third argument makes SQL Server truncate. On PG it
            // becomes trunc(cast(val / 1000 as numeric), 3).
            var dt = dm.ExecQry(qry);
            // The projection is lazy, so the table rows are read again each time rows is filtered
            // below. Dr here is already shifted back to the Drs1_4 numbering.
            var rows = dt?.Rows.Cast<DataRow>().Select(r => new { FiderId = Convert.ToInt32(r["idfiders"]), Ind = Convert.ToInt32(r["ind"]), Val = r["val"] == DBNull.Value ? (double?)null : Convert.ToDouble(r["val"]), Dr = Convert.ToInt32(r["dr"]), RCode = Convert.ToInt32(r["rcode"]) });
            #endregion

            foreach (var fider in fiders)
            {
                if (integration != fider.SchetIntegration)
                    continue; // Такие шифры проходят по нескольку раз с разной интеграцией, поэтому мы должны пропускать шифры со схетной которая отличается от идущей интеграции

                #region Формируем массив для каждого счетчика и заполняем его значениями, также контрольный массив значений
                // Calculated fiders use their own direction list; all others use the four standard
                // directions, which matches what the query requested.
                List<int> activeDrs = fider.FiderType == ARM.MainVar.FiderAccTypes.Calculated ? fider.Drs : Drs1_4.ToList();
                foreach (var dr in activeDrs)
                {
                    // newTailValue starts at 0 and carries the rounding remainder from slot to
                    // slot within this direction, through both loops below.
                    double newTailValue = 0; // Округление хвостов
                    // For the tailed modes, FiderTailsCalculation supplies the remainder left from
                    // earlier data, and a false result skips this direction with no record made.
                    // These modes fall to MaxDecimalPrecision in the SQL, so rounding to
                    // RoundingPlace happens only in RoundProcessing.
                    if(new[] { ERoundType.TAILED_TRUNC, ERoundType.TAILED_MATH, ERoundType.TAILED_MATH_TRANSIT, ERoundType.INVERTED_TMT }.Contains(task.RoundingType))
                        if (this.FiderTailsCalculation(task, fider.FiderId, dr, date, out newTailValue) == false)
                            continue;

                    // A fider's own direction mask is used when any of its four entries is
                    // nonzero, and an all-zero mask falls back to the task's mask. The quadrant
                    // choice below follows the same rule.
                    var directionMask = (new[] { fider.DrMask.DrAPlus, fider.DrMask.DrAMinus, fider.DrMask.DrRPlus, fider.DrMask.DrRMinus }.Any(d => d != 0)) ? fider.DrMask : task.DrMask;

                    var quadrant = (new[] { fider.Quadrant.ROne, fider.Quadrant.RTwo, fider.Quadrant.RThree, fider.Quadrant.RFour }.Any(q => q != 0)) ? fider.Quadrant : task.QuadrantMask;

                    int directionInd = dr;

                    // Calculated fiders are always taken. Any other fider needs IsDrQdUsed to
                    // accept the direction and quadrant for this date, and MaskDirection to accept
                    // the direction.
                    if (fider.FiderType == ARM.MainVar.FiderAccTypes.Calculated || (ARM.Program.dbManager.IsDrQdUsed(fider.FiderId, date, directionMask, quadrant, dr) && MaskDirection(directionMask, ref directionInd)))
                    {
                        // Each record gets arrayLength slots, so there is room for the extra hour.
                        var newVal = new FiderGrInfo(0, arrayLength)
                        {
                            CodeInMaket = fider.CodeInMaket,
                            FiderId = fider.FiderId,
                            Dr = dr,
                            SumVal = 0,
                            Object = task.ObjectId,
                            FiderName = fider.FiderName,
                            SerialNumber = fider.Serial,
                            SerialBilNumber = fider.SerialBil,
                            EICCode = fider.EICcode,
                            MeterTypeName = fider.MeterTypeName,
                            FiderType = fider.FiderType,
                            FiderTypeCalc = fider.FiderTypeCalc,
                            SortNum = fider.sortNum,
                            UseSufix = fider.UseSufix,
                            Koef = fider.Koef
                        };

                        // Applies dataKoef and marks the slot as holding data; the tail rounding
                        // is applied to the slot afterwards by the caller.
                        void SetVal(int index, double value, int rCode)
                        {
                            newVal.Val[index].Val = value * dataKoef;
                            newVal.Val[index].DataPresent = true;
                        }
                        
                        // DonDr is cleared only when the fider names a positive donor direction
                        // other than the current one; otherwise it keeps what the constructor set.
                        if (fider.DonDr > 0 && fider.DonDr != dr)
                            newVal.DonDr = false;
                        
                        var rowsFilter = rows.Where(r => r.FiderId == fider.FiderId && r.Dr == dr);
                        // Ind is 1-based, so with integration 30 Ind 1 goes to slot 0 and Ind 48
                        // to slot 47. Rows are taken in Ind order because the tail remainder
                        // passes from each slot to the next.
                        foreach (var row in rowsFilter.Where(r => r.Ind <= maxInd).OrderBy(e => e.Ind))
                        {
                            SetVal(row.Ind - 1, row.Val.Value, row.RCode);
                            RoundProcessing(task.RoundingType, task.RoundingPlace, ref newTailValue, ref newVal.Val[row.Ind - 1].Val);
                        }
                        int indVal = maxInd;
                        
                        // Rows past maxInd are packed one after another from index maxInd,
                        // in Ind order, whatever gaps lie between their Ind values. These are the
                        // slots of the extra hour.
                        foreach (var row in rowsFilter.Where(r => r.Ind > maxInd).OrderBy(e => e.Ind))
                        {
                            // With integration 30, rows with Ind 49 and 52 fill slots 48 and 49 in
                            // that order.
                            SetVal(indVal, row.Val.Value, row.RCode);
                            RoundProcessing(task.RoundingType, task.RoundingPlace, ref newTailValue, ref newVal.Val[indVal].Val);
                            indVal++;
                        }
                        // SumVal totals every slot, extra hour included, and is computed before
                        // the clock-change clearing below.
                        newVal.SumVal = newVal.Val.Sum(v => v.Val);

                        #region Контрольный массив
                        // DataConsistencyCheckFider fills DataIntegrity by reference for this
                        // fider, direction and day.
                        this.DataConsistencyCheckFider(ref newVal.DataIntegrity, task.SendFullDataOnly, date, fider.FiderId, newVal.CodeInMaket, dr, task.IdSession, integration, task.TransportId, fider.FiderType == ARM.MainVar.FiderAccTypes.Calculated, false, task.SourceType);
                        #endregion

                        // The collection initializer calls Add, so if fider.Grouping already holds
                        // Dr, body, Dt or EIC an ArgumentException is thrown. Dt and EIC are
                        // stored as hash codes, so records for the same day and EIC code share
                        // those values.
                        newVal.Grouping = new Dictionary<string, int>(fider.Grouping)
                            {
                                { "Dr", dr },
                                { "body", 0 },
                                { "Dt", date.GetHashCode() },
                                { "EIC", newVal.EICCode.GetHashCode() }
                            };
                        // EnergyType is added only for directions 1 to 4; other dr values from
                        // calculated fiders get no such key.
                        if (dr >= 1 && dr <= 4)
                            newVal.Grouping.Add("EnergyType", (int)TemplateParser.GetEnergyType(dr));

                        // Grouping values whose keys are in NotGetGroupings are left out of the
                        // lookup, and POSTACH defaults to 0 when the fider has none.
                        newVal.AddParams = GetAddFiderParams(fider.Grouping.Keys, addParams, newVal.Grouping.Where(g => !NotGetGroupings.Contains(g.Key)).Select(g => g.Value), date, fider.Grouping.TryGetValue("POSTACH", out int postach) ? postach : 0);

                        #region Перевод часов 
                        // On a winter-to-summer change day, the slots from 24 - n to 23 are reset
                        // to a new SVal, where n is 60 / integration. With integration 30 that
                        // clears slots 22 and 23; with 60, only slot 23.
                        if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime) == EDayLightSavingType.WinterToSummer)
                            Enumerable.Range(0, 60 / integration).Select(i => ((60 / 60) * 24) - ((60 / integration) - i)).ToList().ForEach(i => newVal.Val[i] = new SVal());
                        #endregion

                        fiderGr.Add(newVal);
                    }
                }
                #endregion
            }
            return fiderGr.OrderBy(a => a.SortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList();
        }

        /// <summary>
        /// Returns one FiderGrInfo per journal row for the task's fiders over one day, or per
        /// aggregated event pair when onOff is set. Each record holds a single SVal with the
        /// duration and event text. Before the main query, each fider is checked for an event in
        /// progress; a fider that passes gets its SchetId set for the date, and later event-name
        /// lookups use it.
        /// </summary>
        public List<FiderGrInfo> GetFiderEventsInfo(MailTaskRecord task, DateTime date, List<int> idEvents, bool onOff, List<string> addParams)
        {
            if (task.TaskId == 0)
                return null;

            var fiders = this.GetFidersInfoByTask(task.TaskId, date);

            #region Получим событие, которое находилось на начало заданного периода во всех фидерах
            // The doubled braces survive string.Format as a literal {0}, which is left for
            // ExecQry's own arguments. The date window is [date, date + 1 day).
            string query = string.Format(
                @"SELECT calceventsduration({{0}}, {0}, {1}){2}", ARM.MainVar.DateToDateFormat(date), ARM.MainVar.DateToDateFormat(date.AddDays(1)), ARM.MainVar.OraDual);

            // A return inside this lambda ends only the current fider. A fider that returns early
            // keeps whatever SchetId it had, yet still stays in the journal query below.
            fiders.ToList().ForEach(f =>
            {
                int idschet = Program.dbManager.GetIdSchetFider(f.FiderId, date);
                // A value of -1 means no meter was found for the fider on this date; a warning is
                // shown and the fider is skipped.
                if (idschet == -1)
                {
                    WWMessage.Show(CLResource.EventsFillingFailed, string.Format(CLResource.MissingIdschet, f.FiderName, ARM.MainVar.DateToDateFormat(date)), WWMessage.MessageType.Warning);
                    return;
                }
                
                var dt = dm.ExecQry(query, 0, idschet, f.FiderId);
                // When calceventsduration gives no row, there is nothing to check and SchetId is
                // not set.
                if (dt.Rows.Count == 0)
                    return;

                var row = dt.Rows[0];
                int type = Convert.ToInt32(row["type"]);
                switch (type)
                {
                    case 0: // ничего не нашли выше
                        break;
                    case 1: // событие от начала суток до конца суток
                        #region Существует событие, которое длилось наме весь день
                        int idevent = int.Parse(row["idsob"].ToString());

                        // Only the keys of this table are consulted, through ContainsKey. An event
                        // id outside them skips the checks below and keeps the fider.
                        var existEvents = new Dictionary<int, int> {
                            { 71,		769 }, { 10770,	10770 },
                            { 72,		770 }, { 10842, 	10842 },
                            { 73,		771 }, { 10843, 	10843 },
                            { 1544,	772 }, { 10844,	10844 },
                            { 74,		773 }, { 10845,	10845 }, 
                            { 1546,	1028 }, { 10846,	10846 },
                            { 1547,	1545 }, { 10847,	10847 },
                            { 1548,	1546 }, { 10848,	10848 },
                            { 1551,	1547 }, { 10849,	10849 },
                            { 1552,	1548 }, { 10850,	10850 },
                            { 1557,	1550 }, { 10851,	10851 },
                            { 1558,	1551 }, { 10852,	10852 },
                            { 1559,	1552 }, { 10853,	10853 },
                            { 1560,	1553 }, { 10854,	10854 },
                            { 1561,	1554 }, { 10855,	10855 },
                            { 1562,	1555 }, { 10856,	10856 },
                            { 1569,	1556 },
                            { 1570,	1557 },
                            { 1571,	1558 },
                            { 1572,	1559 },
                            { 1573,	1560 },
                            { 1574,	1561 },
                            { 1575,	1562 },
                            { 1578,	1576 },
                            { 1579,	1577 },
                            { 1580,	1578 },
                            { 1581,	1579 },
                            { 1582,	1580 },
                            { 1583,	1581 },
                            { 1584,	1582 },
                            { 2107,	2107 },
                            { 10857,	10857 },
                            { 10865,	10865 },
                            { 10866,	10866 },
                            { 10870,	10870 },
                            { 10871,	10871 },
                            { 10872,	10872 },
                            { 10873,	10873 }
                        };

                        if (existEvents.ContainsKey(idevent))
                        {
                            // The same check is repeated for the previous day, [date - 1 day,
                            // date), with 1 as the first ExecQry argument instead of 0.
                            string query2 = string.Format("SELECT calceventsduration({{0}}, {0}, {1}) {2}",
                                ARM.MainVar.DateToDateFormat(date.AddDays(-1)), ARM.MainVar.DateToDateFormat(date), ARM.MainVar.OraDual);
                            var dt2 = dm.ExecQry(query2, 1, idschet, f.FiderId);
                            if (dt2.Rows.Count != 0)
                            {
                                var row2 = dt2.Rows[0];
                                type = Convert.ToInt32(row2["type"]);
                                // A previous-day result other than 0 or 1 skips the fider. On 0 or
                                // 1, type takes the previous-day value; if no row came back, type
                                // stays 1.
                                switch (type)
                                {
                                    case 0:
                                    case 1:
                                        break;
                                    default:
                                        return;
                                }
                            }

                            // Reads the newest event 96 for the fider before the day; the
                            // descending order makes row 0 the latest.
                            DataTable sd = dm.ExecQry(@"SELECT idschet, dt FROM d_events WHERE idfiders = {0} AND dt < {1} AND idsob = 96 ORDER BY dt DESC",
                                f.FiderId, ARM.MainVar.DateToDateFormat(date));
                            if (sd.Rows.Count != 0)
                            {
                                int detectedIdschet = int.Parse(sd.Rows[0]["idschet"].ToString());
                                DateTime changedDt = (DateTime)sd.Rows[0]["dt"];
                                // When type is 1 and that event belongs to the same meter id
                                // before the end of the day, the fider is skipped.
                                if (type == 1 && detectedIdschet == idschet && changedDt < date.AddDays(1))
                                    return;
                            }
                        }
                        #endregion
                        break;
                    default:
                        #region Существует событие, которое началось до начала суток
                        // Same pattern with event 93: the newest one before the day is read so its
                        // meter id and day can be compared with the current ones.
                        DataTable startEvents = dm.ExecQry(@"SELECT idschet, dt FROM d_events WHERE idfiders = {0} AND dt < {1} AND idsob = 93 ORDER BY dt DESC",
                            f.FiderId, ARM.MainVar.DateToDateFormat(date));
                        if (startEvents.Rows.Count != 0)
                        {
                            int detectedIdschet = int.Parse(startEvents.Rows[0]["idschet"].ToString());
                            DateTime changedDt = (DateTime)startEvents.Rows[0]["dt"];
                            if (type == 1 && detectedIdschet == idschet && changedDt.Day < date.AddDays(1).Day)
                                return;
                        }
                        #endregion
                        break;
                }
                // Only fiders that pass every check get their meter id stored here.
                f.SchetId = idschet;
            });

            #endregion

            // info is split on ';'. The first part becomes info1, and the second part, when
            // present, is cast to an integer as event2, otherwise -1. For example, info '5;12'
            // gives info1 '5' and event2 12.
            query = string.Format(
                @"
SELECT idfiders, dt, idsob, duration, split_part(info, ';', 1) as info1, CASE WHEN info LIKE '%;%' THEN cast(split_part(info, ';', 2) as integer) ELSE -1 END as event2,
	info, {0}fgetsobdescr(idfiders, idsob, dt) as descr, 1 as tpsob
FROM d_jurnal WHERE idfiders in ({1}) AND dt >= {2} AND dt < {3} AND idsob in ({4})", 
                ARM.MainVar.FuncPrefix, string.Join(", ", fiders.Select(f => f.FiderId.ToString())), ARM.MainVar.DateToDateFormat(date), ARM.MainVar.DateToDateFormat(date.AddDays(1)), string.Join(", ", idEvents.Select(id => id.ToString()))
                );
            // onOff replaces the journal query with one that pairs end events with start events
            // through sp_events_pair for the fider's meter type; it uses only rows with positive
            // duration and does not filter by idEvents. Pairs with tpsob and grsob 0 are summed
            // per fider and end event. Other pairs are summed per end event, then collapsed per
            // fider and tpsob, keeping the smallest idsob and the largest duration and info1.
            if (onOff)
            {
                query = string.Format(
                    @"
SELECT j.idfiders, j.idsob, sum(j.duration) as duration, sum(j.info1) as info1, '' as descr, p.tpsob
FROM
(
	SELECT j.idfiders, j.idsob, duration, cast(split_part(info, ';', 1) as integer) as info1, CASE WHEN info LIKE '%;%' THEN cast(split_part(info, ';', 2) as integer) ELSE -1 END as event2, info, s.idtypeschet
	FROM d_jurnal j, t_fiders f, t_schet s
	WHERE j.idfiders = f.idfiders AND s.idschet = {0}fgetidschet(j.idfiders, j.dt) AND j.idfiders in ({1})
		AND j.dt >= {2} AND j.dt < {3} AND duration > 0
) j, sp_events_pair p
WHERE j.idtypeschet = p.idtypeschet AND tpsob = 0 AND grsob = 0 AND idsob in (SELECT DISTINCT evend FROM sp_events_pair ep WHERE ep.idtypeschet = j.idtypeschet)
	AND j.event2 = p.evstart AND j.idsob = p.evend
GROUP BY j.idfiders, j.idsob, p.tpsob
UNION ALL
SELECT idfiders, min(idsob), max(duration), max(info1), '' as descr, tpsob
FROM
(
	SELECT j.idfiders, j.idsob, sum(j.duration) as duration, sum(j.info1) as info1, p.tpsob
	FROM
	(
		SELECT j.idfiders, j.idsob, duration, cast(split_part(info, ';', 1) as integer) as info1, CASE WHEN info LIKE '%;%' THEN cast(split_part(info, ';', 2) as integer) ELSE -1 END as event2, info, s.idtypeschet
		FROM d_jurnal j, t_fiders f, t_schet s
		WHERE j.idfiders = f.idfiders AND s.idschet = {0}fgetidschet(j.idfiders, j.dt) AND j.idfiders in ({1})
			AND j.dt >= {2} AND j.dt < {3} AND duration > 0
	) j, sp_events_pair p
	WHERE j.idtypeschet = p.idtypeschet AND tpsob <> 0 AND grsob <> 0 AND idsob in (SELECT DISTINCT evend FROM sp_events_pair ep WHERE ep.idtypeschet = j.idtypeschet)
		AND j.event2 = p.evstart AND j.idsob = p.evend
	GROUP BY j.idfiders, j.idsob, p.tpsob
) a
GROUP BY idfiders, tpsob", ARM.MainVar.FuncPrefix, string.Join(", ", fiders.Select(f => f.FiderId.ToString())), ARM.MainVar.DateToDateFormat(date), ARM.MainVar.DateToDateFormat(date.AddDays(1))
                    );
            }
            // Each row is matched to its fider by id. The record is built with 50 slots, but Val
            // is replaced below by a single SVal.
            return dm.ExecQryNE(query).Rows.Cast<DataRow>().Select(r =>
            {
                int idFider = Convert.ToInt32(r["idfiders"]);
                var fider = fiders.FirstOrDefault(f => f.FiderId == idFider);
                var gr = new FiderGrInfo(0, 50)
                {
                    CodeInMaket = fider.CodeInMaket,
                    FiderId = fider.FiderId,
                    FiderName = fider.FiderName,
                    EICCode = fider.EICcode,
                    MeterTypeName = fider.MeterTypeName,
                    FiderType = fider.FiderType,
                    FiderTypeCalc = fider.FiderTypeCalc,
                    SumVal = 0,
                    Object = task.ObjectId,
                    SerialNumber = fider.Serial,
                    SerialBilNumber = fider.SerialBil,
                    SortNum = fider.sortNum,
                    UseSufix = fider.UseSufix,
                    Koef = fider.Koef
                };
                // duration is unboxed directly as a double, and info1 passed through PrepareString
                // is the default text.
                var stVal = new SVal
                {
                    DurationVal = (double)r["duration"],
                    Val = 0,
                    StrVal = PrepareString(Convert.ToString(r["info1"])),
                    DataPresent = true
                };
                if (onOff)
                {
                    // In onOff rows, info1 is taken as the event id looked up through GetSob.
                    var e2 = Convert.ToInt32(r["info1"]);
                    switch (Convert.ToInt32(r["tpsob"]))
                    {
                        case 0:
                            // For tpsob 0 the text reads as the start name, a dash, then the end
                            // name, with both names resolved against the fider's SchetId.
                            stVal.StrVal = string.Format("{0} - {1}", Program.dbManager.GetSob(e2, fider.SchetId).Name, Program.dbManager.GetSob(Convert.ToInt32(r["idsob"]), fider.SchetId).Name);
                            break;
                        default:
                            var es = Program.dbManager.GetSob(e2, fider.SchetId);
                            // A start event that GetSob cannot find marks the record with
                            // EnergyAreaIdentifyError at 0 percent, logs a warning, and shows
                            // '???' in place of its name.
                            if (es == null)
                            {
                                gr.DataIntegrity = new SMaketProcessingResult
                                {
                                    DataPercentage = 0,
                                    ReturnCode = eMaketReturnCode.EnergyAreaIdentifyError
                                };
                                WWErrors.ToConsole(WWErrors.LogType.Warning, task.TransportId, $"Не найдено события с идентификатором [{e2}]");
                            }
                            // The two names are joined with ':' only when info1 reads as a
                            // non-empty string; otherwise they run together.
                            stVal.StrVal = string.Format("{0}{2}{1}", es == null ? "???" : es.Name, Program.dbManager.GetSob(Convert.ToInt32(r["idsob"]), fider.SchetId).Name, string.IsNullOrEmpty(r["info1"] as string) ? string.Empty : ":");
                            break;
                    }
                }

                gr.Val = new[] { stVal };

                // Here grouping is a plain copy of the fider's keys, with no Dr, Dt or EIC entries
                // added.
                gr.Grouping = new Dictionary<string, int>(fider.Grouping);
                gr.AddParams = GetAddFiderParams(fider.Grouping.Keys, addParams, gr.Grouping.Where(g => !NotGetGroupings.Contains(g.Key)).Select(g => g.Value), date, gr.Grouping.TryGetValue("POSTACH", out int postach) ? postach : 0);

                return gr;
            }).ToList();
        }

        /// <summary>
        /// Returns one FiderGrInfo per script result over the days from date - shiftDays to date.
        /// Each record takes its result code as Dr, its priority as Val, and the script name with
        /// the error text as StrVal. Fiders are loaded separately for each day, so a row is matched
        /// against the fider list for its own date.
        /// </summary>
        public List<FiderGrInfo> GetScriptResults(MailTaskRecord task, DateTime date, int shiftDays, List<int> codes, List<int> priority, List<string> addParams)
        {
            if (task.TaskId == 0)
                return null;

            // An empty priority list means priorities 0, 1 and 2.
            if (priority.Count == 0)
                priority = new List<int> { 0, 1, 2 };

            var dtStart = date.Date.AddDays(-shiftDays);

            var fiders = new Dictionary<DateTime, FiderInfo[]>();
            // With shiftDays 2 and date on the 10th, lists are loaded for the 8th, 9th and 10th.
            for (var pDate = dtStart; pDate <= date; pDate = pDate.AddDays(1))
                fiders.Add(pDate, this.GetFidersInfoByTask(task.TaskId, pDate));

            var qry = string.Format(
                @"SELECT r.fider_ref, sc.s_name, r.dt, r.res, {0}fgetscripterr(r.s_ref, r.res) as descr, {0}fgetscriptpriority(r.s_ref, r.res) as priority
FROM t_script_result r, t_fiders f, t_schet s, sp_typeschet t, t_script sc
WHERE r.fider_ref = f.idfiders AND r.s_ref = sc.s_id AND f.idfiders = s.idfiders and s.dt_end is null AND s.idtypeschet = t.idtypeschet
	AND r.fider_ref in ({1}) AND r.dt >= {2} AND r.dt < {3} AND {0}fgetscriptpriority(r.s_ref, r.res) in ({4}) AND r.res in ({5})", 
                ARM.MainVar.FuncPrefix, string.Join(", ", fiders.Values.SelectMany(v => v.Select(f => f.FiderId.ToString())).Distinct()), 
                ARM.MainVar.DateToDateFormat(date.Date.AddDays(-shiftDays)), ARM.MainVar.DateToDateFormat(date.AddDays(1)), string.Join(", ", new List<int> { -1 }.Union(priority).Select(p => p.ToString())), string.Join(", ", new [] { -1 }.Union(codes).Select(c => c.ToString()))
                );
            // Only meters with no dt_end are joined. The window runs from midnight shiftDays back
            // up to date + 1 day. Union adds -1 to the priority and code lists, so each IN list
            // has at least one entry even when codes is empty, and it also drops duplicates.
            return dm.ExecQryNE(qry).Rows.Cast<DataRow>().Select(r =>
            {
                var currDate = Convert.ToDateTime(r["dt"]);
                // A row dated outside the loaded days falls back to the first list the dictionary
                // yields.
                var fider = (fiders.ContainsKey(currDate.Date) ? fiders[currDate.Date] : fiders.Values.FirstOrDefault()).FirstOrDefault(f => f.FiderId == Convert.ToInt32(r["fider_ref"]));
                var gr = new FiderGrInfo(0, 50)
                {
                    CodeInMaket = fider.CodeInMaket,
                    Dr = Convert.ToInt32(r["res"]),
                    EICCode = fider.EICcode,
                    FiderName = fider.FiderName,
                    FiderType = fider.FiderType,
                    FiderTypeCalc = fider.FiderTypeCalc,
                    FiderId = fider.FiderId,
                    Object = task.ObjectId,
                    SerialNumber = fider.Serial,
                    SerialBilNumber = fider.SerialBil,
                    SortNum = fider.sortNum,
                    Koef = fider.Koef,
                    DataIntegrity = new SMaketProcessingResult
                    {
                        DataPercentage = 100,
                        ReturnCode = eMaketReturnCode.DataOk
                    }
                };
                // The priority number becomes the slot value, and StrVal puts the script name and
                // the error description on separate lines.
                gr.Val = new[] { new SVal { DataPresent = true, Val = Convert.ToDouble(r["priority"]), StrVal = string.Format("{0}{1}{2}", r["s_name"], Environment.NewLine, r["descr"]) } };
                // Dt hashes the row's own timestamp, so results at different times of one day fall
                // into different groups. FiderType is added as a grouping key here as well.
                gr.Grouping = new Dictionary<string, int>(fider.Grouping)
                        {
                            { "Dr", gr.Dr },
                            { "body", 0 },
                            { "Dt", currDate.GetHashCode() },
                            { "EIC", gr.EICCode.GetHashCode() },
                            { "FiderType", (int)gr.FiderType }
                        };
                // Additional parameters are looked up for the row's timestamp rather than the
                // requested date.
                gr.AddParams = GetAddFiderParams(fider.Grouping.Keys, addParams, gr.Grouping.Where(g => !NotGetGroupings.Contains(g.Key)).Select(g => g.Value), currDate, fider.Grouping.TryGetValue("POSTACH", out int postach) ? postach : 0);

                return gr;
            }).ToList();
        }

        #region Округление
        /// <summary>
        /// Начало округлений в селекте (round или цифра округления)
        /// </summary>
        public static string StartRounding(ERoundType TmpRoundtype)
        {
            // Returns trunc only for TRUNC on a PG database. Every other case gives round,
            // including TRUNC elsewhere and the tailed modes.
            switch (TmpRoundtype)
            {
                case ERoundType.NOTHING:
                case ERoundType.MATH:
                    return "round";
                case ERoundType.TRUNC:
                    if (Config.Instance.DB_TYPE == "PG")
                        return "trunc";
                    break;
            }
            return "round";
        }

        /// <summary>
        /// Окончание округлений в селекте
        /// </summary>
        public static string FinishRounding(ERoundType TmpRoundtype, int TmpRoundPlace)
        {
            // NOTHING and any unlisted mode give MaxDecimalPrecision, and MATH gives the place.
            // TRUNC gives the place on PG and 'place, 1' elsewhere, so that round truncates on SQL
            // Server. With place 2, MATH yields '2' and TRUNC on MS yields '2, 1'.
            switch (TmpRoundtype)
            {
                case ERoundType.NOTHING:
                    return Config.Instance.MaxDecimalPrecision.ToString();
                case ERoundType.MATH:
                    return TmpRoundPlace.ToString();
                case ERoundType.TRUNC:
                    if (Config.Instance.DB_TYPE == "PG")
                        return TmpRoundPlace.ToString();
                    else
                        return TmpRoundPlace.ToString() + ", 1";
            }
            return Config.Instance.MaxDecimalPrecision.ToString();
        }
        #endregion

        /// <param name="inAlias">префикс таблицы или алиас. Например "j."  </param>
        public static string GetDataField(bool inUseLoss, bool inLossOnly, bool inUseKoef, string inAlias, bool isPokaz, bool isForecast)
        {
            // Picks a base column from the loss and coefficient flags. inLossOnly, then isPokaz,
            // then isForecast may override it, and isPokaz wins over all.
            string strDataField, fGetFiderKoef;

            // With alias 'j.', this becomes fgetfiderkoef(j.idfiders, j.dt) after FuncPrefix.
            fGetFiderKoef = string.Format("{0}fgetfiderkoef({1}idfiders, {1}dt)", ARM.MainVar.FuncPrefix, inAlias);

            // The outer else pairs with inUseLoss. Without loss, the choice is real_val2 with the
            // coefficient and val without it. With loss and no coefficient, alias 'j.' gives
            // j.real_val/ followed by the coefficient call.
            if (inUseLoss)
                if (inUseKoef)
                    strDataField = inAlias + "real_val";
                else
                    strDataField = inAlias + "real_val/" + fGetFiderKoef;
            else
                if (inUseKoef)
                strDataField = inAlias + "real_val2";
            else
                strDataField = inAlias + "val";

            // Loss-only gives abs(real_val - real_val2) when inUseKoef is set. Otherwise it gives
            // the absolute value of real_val divided by the fider coefficient, minus val.
            if (inLossOnly)
            {
                if (inUseKoef)
                    strDataField = "abs(" + inAlias + "real_val - " + inAlias + "real_val2)";
                else
                    strDataField = "abs((" + inAlias + "real_val/" + fGetFiderKoef + ") - " + inAlias + "val)";
            }

            // val_pokaz and pr_val discard all earlier choices; isForecast is checked only when
            // isPokaz is false.
            if (isPokaz)
                strDataField = inAlias + "val_pokaz";
            else if (isForecast)
                strDataField = inAlias + "pr_val";

            return strDataField;
        }
    }
}
