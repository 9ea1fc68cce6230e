/*
 * Measures how complete one day's stored half-hour data is, for a group or for a single feeder and
 * direction, and turns the shortfall into a data percentage on a processing result. It also rounds
 * values while carrying the rounding remainder from one interval into the next, and it builds the
 * per-task hourly channel records. GetFiderDataGR_UPPDByTask is the main path. It queries d_gr30
 * for the task's feeders, fills FiderGrUPPDInfo records slot by slot, rounds each value through
 * RoundProcessing and checks each finished record with DataConsistencyCheckFider. After that it
 * either passes the list to InvertedGrpCalculation or queries group sums, which it checks with
 * DataConsistencyCheckGr. Queries fill named tables of the shared dbSet, and the code reads each
 * table back right after the call that fills it.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;

using ARM;
using ARM.UI;
using Npgsql;
using NpgsqlTypes;

using MySql.Data.MySqlClient;

namespace Common
{
    internal partial class dbManager
    {
        #region Проверка целостности данных

        /// <summary>
        /// Counts defects for the group's non-generation members over the day and writes the
        /// resulting percentage into TmpResult. A member with no full-integrity rows at all is
        /// charged a whole day of defects. A member whose full-integrity row count differs from the
        /// expected count is re-read row by row to count gaps and low-integrity rows. Returns false
        /// if anything throws. Otherwise it returns true, unless inTaskSendFullDataOnly also
        /// requires ReturnCode to be DataOk.
        /// </summary>
        private bool DataConsistencyCheckGr(ref SMaketProcessingResult TmpResult, bool inTaskSendFullDataOnly, DateTime inDate, int inGroup, int inSessionID, int inTransport)
        {
            // StartDate and EndDate bound the day as the half-open range from inDate up to, but
            // not including, the next day, written in the database's date literal format.
            var StartDate = MainVar.StrToDateFormat(inDate.ToString(MainVar.cDT));
            var EndDate = MainVar.StrToDateFormat(inDate.AddDays(1).ToString(MainVar.cDT));
            // FidIntCount is the number of non-generation member rows of the group. It is the
            // benchmark for the first-stage row count and part of the percentage denominator.
            var FidIntCount =
                dm.GetNumberNE("select count(*) as Cnt from gr_sostav gs, t_fiders tf where idgr = {0} and gs.idfiders = tf.idfiders and tf.idtypefider != {1}",
                                inGroup, (int)MainVar.FiderAccTypes.Generation);
            // Expected rows per member for the day: 48 adjusted for the clock-change type, for
            // example 46 on a winter-to-summer day.
            var StandardIntegretyCnt = GetStandardIntegretyCnt(inDate, 48);
            int DataDefeatsCount = 0;
            try
            {
                // First stage: one row per member and direction, with the number of its rows at
                // integrity 100 in the day. A member that has no such row produces no row here.
                var sqlCommText = "select sostav.idfiders, sostav.dr, count(*) as Cnt "
                                  + " from gr_sostav sostav, d_gr30 dgr, t_fiders tf "
                                  + "  where sostav.idgr = " + inGroup
                                  + " and dgr.idfiders = sostav.idfiders and dgr.dr = sostav.dr and "
                                  + "  dgr.dt >= " + StartDate + " and dgr.dt < " + EndDate + " and "
                                  + "  dgr.integrity = 100 and tf.idfiders = sostav.idfiders and tf.idtypefider != "
                                  + (int)MainVar.FiderAccTypes.Generation
                                  + " group by sostav.idfiders, sostav.dr, sostav.znak";
                dmExecQry(dbSet, "FistStageAnalize", sqlCommText);
                var FiderList = dbSet.Tables["FistStageAnalize"].Rows;
                // Fewer first-stage rows than members means some member had no full-integrity row,
                // so only then is the second query needed to name those members.
                if (FiderList.Count < FidIntCount)
                {
                    // Left-joins every non-generation member against the first-stage set. Rows
                    // where the join found nothing (prs is null) are the members with no
                    // full-integrity data.
                    sqlCommText = "select aa.idfiders, aa.dr from ( select sostav1.idfiders, sostav1.dr, orig.idfiders as prs "
                                  + "from t_fiders tf1, gr_sostav sostav1 "
                                  + "  left join ( select sostav.idfiders, sostav.dr from gr_sostav sostav, d_gr30 dgr, t_fiders tf "
                                  + " where sostav.idgr = " + inGroup
                                  + " and dgr.idfiders = sostav.idfiders and dgr.dr = sostav.dr and dgr.dt >=  "
                                  + StartDate + " and dgr.dt < "
                                  + EndDate + " and "
                                  + "  dgr.integrity = 100 and tf.idfiders = sostav.idfiders and tf.idtypefider != "
                                  + (int)MainVar.FiderAccTypes.Generation
                                  + " group by sostav.idfiders, sostav.dr, sostav.znak ) orig "
                                  + " on sostav1.idfiders = orig.idfiders and sostav1.dr = orig.dr where sostav1.idgr = "
                                  + inGroup
                                  + " and sostav1.idfiders = tf1.idfiders "
                                  + " and tf1.idtypefider != "
                                  + (int)MainVar.FiderAccTypes.Generation
                                  + " ) aa where aa.prs is null "
                                  + " order by aa.idfiders, aa.dr ";
                    dmExecQry(dbSet, "SecondStageAnalize", sqlCommText);
                    foreach (DataRow dbFiderRecord in dbSet.Tables["SecondStageAnalize"].Rows)
                    {
                        var tmpIdfider = int.Parse(dbFiderRecord["idfiders"].ToString());
                        var tmpDr = int.Parse(dbFiderRecord["dr"].ToString());
                        WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                            ARM.Properties.CommonResource.logElementGroupFind, inGroup,
                                            dm.GetStringNE("select namegr from gr_descr where idgr = {0}", inGroup),
                                            tmpIdfider,
                                            dm.GetStringNE("select namefider from t_fiders where idfiders = {0}", tmpIdfider),
                                            MainVar.DirectionToStr(tmpDr), inDate.ToString("d"));
                        // Each member found here counts as an entire day of defects, for example
                        // 48 on an ordinary day.
                        DataDefeatsCount += StandardIntegretyCnt;
                    }
                }
                foreach (DataRow dbFiderRecord in FiderList)
                {
                    // Only members whose count of integrity-100 rows differs from the expected
                    // count are examined row by row. A member with exactly the expected count adds
                    // no defects.
                    if (int.Parse(dbFiderRecord["Cnt"].ToString()) != StandardIntegretyCnt)
                    {
                        var tmpIdfider = dbFiderRecord["Idfiders"].ToString();
                        var tmpDr = dbFiderRecord["Dr"].ToString();
                        var CurrentDataSet = new DataSet();
                        // Reloads all of the member's rows for the day, whatever their integrity,
                        // ordered by ind, so that both gaps and low-integrity rows can be seen.
                        sqlCommText = "select * from d_gr30 dgr where "
                                      + " dgr.dt >= " + StartDate + " and dgr.dt < " + EndDate
                                      + " and dgr.idfiders = " + tmpIdfider + " and dgr.dr = " + tmpDr
                                      + " order by ind";
                        dmExecQry(CurrentDataSet, "WrongFiderFinder", sqlCommText);
                        var CurrentFiderList = CurrentDataSet.Tables["WrongFiderFinder"].Rows;
                        // CurrentCycleIndex is the next expected ind. It advances only when a
                        // row's ind matches it. A row with any other ind is logged as a missing
                        // record and counted once, and the index does not move.
                        var CurrentCycleIndex = 1;
                        foreach (DataRow dbCurrentFiderRecord in CurrentFiderList)
                        {
                            var tmpInd = int.Parse(dbCurrentFiderRecord["Ind"].ToString());
                            if (CurrentCycleIndex != tmpInd)
                            {
                                var nDr = int.Parse(tmpDr);
                                WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                    ARM.Properties.CommonResource.logEGRecordNotFound, inGroup,
                                    dm.GetStringNE("select namegr from gr_descr where idgr = {0}", inGroup),
                                    tmpIdfider,
                                    dm.GetStringNE("select namefider from t_fiders where idfiders = {0}", tmpIdfider),
                                    MainVar.DirectionToStr(nDr),
                                    inDate.ToString("d"), tmpInd);
                                DataDefeatsCount++;
                            }
                            else
                            {
                                CurrentCycleIndex++;
                            }
                            // Independent of the ind check, every row below integrity 100 adds one
                            // more defect.
                            var tmpIntegrity = int.Parse(dbCurrentFiderRecord["Integrity"].ToString());
                            if (tmpIntegrity < 100)
                            {
                                var nDr = int.Parse(tmpDr);
                                WWErrors.ToConsole(1, inSessionID, inTransport, true, ARM.Properties.CommonResource.logEGDataError, inGroup,
                                                  dm.GetStringNE("select namegr from gr_descr where idgr = {0}", inGroup),
                                                  tmpIdfider,
                                                  dm.GetStringNE("select namefider from t_fiders where idfiders = {0}", tmpIdfider),
                                                  MainVar.DirectionToStr(nDr),
                                                  inDate.ToString("d"), tmpInd, "", tmpIntegrity);
                                DataDefeatsCount++;
                            }
                        }

                        // Whatever the index has not reached by the end counts as missing.
                        // Example: rows 1 to 40 all match, so the index ends at 41 and 48 - 41 + 1
                        // = 8 defects are added.
                        if (CurrentCycleIndex <= StandardIntegretyCnt)
                        {
                            DataDefeatsCount += StandardIntegretyCnt - CurrentCycleIndex + 1;
                            WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                                ARM.Properties.CommonResource.logEGNotEnoughData, inGroup,
                                                dm.GetStringNE("select namegr from gr_descr where idgr = {0}", inGroup),
                                                tmpIdfider,
                                                dm.GetStringNE("select namefider from t_fiders where idfiders = {0}", tmpIdfider), StandardIntegretyCnt - CurrentCycleIndex + 1, int.Parse(tmpDr));
                        }
                    }
                }
                // Example: 3 members, 48 expected rows each and 12 defects give (1 - 12/144) * 100
                // ≈ 91.67. ReturnCodeParse runs after the percentage is set, and ReturnCode is
                // tested below.
                TmpResult.DataPercentage = (1 - (DataDefeatsCount / (double)(FidIntCount * StandardIntegretyCnt))) * 100;
                TmpResult.ReturnCodeParse();
            }
            catch (Exception CommonError)
            {
                // Any failure, such as a failed query or an unparsable column, is logged with its
                // message and ends the check with false. TmpResult keeps whatever was already
                // written to it.
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logErrCheckData, CommonError.Message);
                return false;
            }

            // When only full data may be sent, success also requires DataOk. Otherwise a check
            // that ran to the end always returns true.
            if (inTaskSendFullDataOnly)
            {
                return TmpResult.ReturnCode == eMaketReturnCode.DataOk;
            }
            return true;
        }

        /// <summary>
        /// Compares one feeder and direction's rows for the day against the expected list of (ind,
        /// h25) slots, which is adjusted for clock-change days. It counts slots that have no row
        /// plus rows judged bad, sets result.DataPercentage from that count and returns whether
        /// sending may go ahead. GetFiderDataGR_UPPDByTask calls it for each finished feeder
        /// record.
        /// </summary>
        public bool DataConsistencyCheckFider(ref SMaketProcessingResult result, bool isSendFullDataOnly, DateTime date,
            int fiderId, string codeInMaket, int dr, int sessionId, int integration, int transportId, bool isCalcData,
            bool isForecast, int sourceType)
        {
            // The feeder name is used only in log messages.
            string fiderName = dm.GetStringNE("SELECT namefider FROM t_fiders WHERE idfiders = {0}", fiderId);
            string drDesc = sourceType == 0 ? "" : dm.GetStringNE("SELECT * FROM sp_list WHERE denom = 'TYPESOURCE' AND val = {0}", sourceType);
            // The stored direction is dr + sourceType, so the column carries both values. For
            // example, dr 1 with sourceType 2 queries dr = 3. For forecasts, only rows with a
            // non-null pr_val are read.
            var dbList = dm.ExecQryNE(@"SELECT rcode, ind, integrity, h25
                                        FROM d_gr30
                                        WHERE dt >= {0} AND dt < {1} AND idfiders = {2} AND dr = {3}{4} ORDER BY ind", MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(date.AddDays(1)), fiderId, dr + sourceType, isForecast ? " AND pr_val is not null" : "")
                .Rows.Cast<DataRow>()
                .Select(r => new
                {
                    RCode = Convert.ToInt32(r["rcode"]),
                    Ind = Convert.ToInt32(r["ind"]),
                    Integrity = Convert.ToInt32(r["integrity"]),
                    H25 = Convert.ToInt32(r["h25"])
                })
                .ToList();
            // Expected slots: ind 1 to 48, all with h25 = 0.
            var normalList = Enumerable.Range(1, 48).Select(i => new { Ind = i, H25 = 0 }).ToList();
            if (MainVar.SummerToWinter(date))
            {
                // On a summer-to-winter day two extra slots, (7, h25 1) and (8, h25 1), are added.
                // Inserting at position 8 first keeps position 7 valid, so the order becomes 7,
                // (7,1), 8, (8,1), 9 and the list holds 50 slots.
                normalList.Insert(8, new { Ind = 8, H25 = 1 });
                normalList.Insert(7, new { Ind = 7, H25 = 1 });
            }
            else if (MainVar.WinterToSummer(date))
            {
                // On a winter-to-summer day the slots for ind 7 and 8 are removed, which leaves
                // 46.
                normalList.RemoveRange(6, 2);
            }
            // Anonymous types with the same property names and types in the same order share one
            // type with value equality, so Except matches on Ind and H25. The result is the set of
            // expected slots that have no stored row.
            var notFoundList = normalList.Except(dbList.Select(d => new { d.Ind, d.H25 })).ToList();
            // Missing slots are listed one by one only at logger level 3 or higher. Their count is
            // used below in either case.
            if (Config.Instance.LoggerLevel >= 3)
            {
                foreach (var record in notFoundList)
                {
                    WWErrors.ToConsole(3, sessionId, transportId, true, ARM.Properties.CommonResource.logDataNotFoundFider,
                        codeInMaket, fiderName, MainVar.DirectionToStr(dr) + (sourceType == 0 ? "" : string.Format(" ({0})", sourceType)), date.ToString("d"), record.Ind);
                }
            }
            // For calculated, non-forecast data in an expected slot, a row is bad when its rcode
            // is 110. In every other case, whether forecast, not calculated, or a row outside the
            // expected slots, it is bad when its integrity is not 100.
            var errorList = dbList.Where(d => ((!isForecast && normalList.Contains(new { d.Ind, d.H25 })) && isCalcData) ? d.RCode == 110 : d.Integrity != 100).ToList();
            if (Config.Instance.LoggerLevel >= 3)
            {
                foreach (var record in errorList)
                {
                    WWErrors.ToConsole(1, sessionId, transportId, true,
                        ARM.Properties.CommonResource.logErrDataFider, isCalcData ? "" : string.Format(" ({0}: {1})", ARM.Properties.CommonResource.colComplet, record.Integrity),
                        record.Ind, MainVar.DirectionToStr(dr), codeInMaket, fiderName, date.ToString("d"));
                }
            }

            int totalLackingData = notFoundList.Count + errorList.Count;
            if (totalLackingData > 0)
            {
                // One summary line is logged at level 1 whenever anything is lacking, whatever the
                // logger level.
                WWErrors.ToConsole(1, sessionId, transportId, true, ARM.Properties.CommonResource.logNotEnoughDataFider, codeInMaket, fiderName, totalLackingData, MainVar.DirectionToStr(dr));
            }
            // Example: 48 slots with 3 missing and 1 bad row give (1 - 4/48) * 100 ≈ 91.67.
            result.DataPercentage = (1 - (totalLackingData / (double)normalList.Count)) * 100;
            result.ReturnCodeParse();

            return !isSendFullDataOnly || result.ReturnCode == eMaketReturnCode.DataOk;
        }

        // Проверка интеграции дабы не проводить расчеты если не хватает значений
        private int GetStandardIntegretyCnt(DateTime inDate, int inAwaitingDataLength)
        {
            // Derives the expected number of rows per day from the nominal length. Only 24 is
            // treated as hourly, and any other value changes by 2. Example with 48:
            // NoDayLightSavingTime gives 50, WinterToSummer gives 46, and any other type returns
            // 48 unchanged.
            EDayLightSavingType eDayLightSavingType = DayLightSavingTime.GetDayLightSavingTime(inDate, Config.Instance.IsUseDaylightSavingTime);
            // Если дата перехвата
            int StandardCount = inAwaitingDataLength;
            bool isHour = inAwaitingDataLength == 24;
            if (eDayLightSavingType == EDayLightSavingType.NoDayLightSavingTime)
            {
                if (isHour)
                {
                    StandardCount++;
                }
                else
                {
                    StandardCount += 2;
                }
            }
            if (eDayLightSavingType == EDayLightSavingType.WinterToSummer)
            {
                if (isHour)
                {
                    StandardCount--;
                }
                else
                {
                    StandardCount -= 2;
                }
            }

            return StandardCount;
        }

        #endregion

        #region Округление

        // Вычисления величины хвоста перед округлением для получателя
        public void RoundProcessing(ERoundType inRoundType, int inRoundPlace, ref double refStepTailValue, ref double DataVal)
        {
            // The tail holds what rounding removed from the previous value and is added to the
            // next value before that value is rounded, so across a series the rounded values track
            // the unrounded total. In TAILED_TRUNC the value plus tail is cut to inRoundPlace
            // digits through MainVar.TruncTo, and the part that was cut becomes the new tail,
            // rounded to 6 decimals.
            if (inRoundType == ERoundType.TAILED_TRUNC)
            {
                var TmpVal = MainVar.TruncTo(DataVal + refStepTailValue, inRoundPlace);
                refStepTailValue = Math.Round(DataVal + refStepTailValue - TmpVal, 6, MidpointRounding.AwayFromZero);
                DataVal = TmpVal;
            }
            if (inRoundType == ERoundType.TAILED_MATH)
            {
                // Example with place 0 and a starting tail of 0 on values 1.4, 1.4 and 1.4. 1.4
                // gives 1 with tail 0.4, then 1.8 gives 2 with tail -0.2, then 1.2 gives 1 with
                // tail 0.2, so the results sum to 4.
                var TmpVal = Math.Round(DataVal + refStepTailValue, inRoundPlace, MidpointRounding.AwayFromZero);
                refStepTailValue = Math.Round(DataVal + refStepTailValue - TmpVal, 6, MidpointRounding.AwayFromZero);
                DataVal = TmpVal;
            }
            // The transit variants round like TAILED_MATH but store the tail at
            // Config.Instance.MaxDecimalPrecision decimals, and they treat an exact zero value
            // specially.
            if ((inRoundType == ERoundType.TAILED_MATH_TRANSIT) || (inRoundType == ERoundType.INVERTED_TMT) || (inRoundType == ERoundType.TAILED_MT_DAY))
            {
                double TmpVal = Math.Round(DataVal + refStepTailValue, inRoundPlace, MidpointRounding.AwayFromZero);
                // When the raw value is exactly 0 and the tailed result lies between -1 and 1, the
                // tail is not applied and the result is 0. The tail then passes through unchanged:
                // with tail 0.4, the new tail is 0 + 0.4 - 0 = 0.4.
                if ((TmpVal >= -1) && (TmpVal <= 1) && DataVal.Equals(0))
                {
                    TmpVal = Math.Round(DataVal, inRoundPlace, MidpointRounding.AwayFromZero);
                }
                refStepTailValue = Math.Round(DataVal + refStepTailValue - TmpVal, Config.Instance.MaxDecimalPrecision, MidpointRounding.AwayFromZero);
                DataVal = TmpVal;
            }

            // MATH rounds to a whole number, ignoring inRoundPlace and the tail. Any type not
            // named in these branches leaves both DataVal and the tail untouched.
            if (inRoundType == ERoundType.MATH)
            {
                DataVal = Math.Round(DataVal, 0, MidpointRounding.AwayFromZero);
            }
        }

        #endregion

        #region Передача данных по таскам

        #region получение данных для передачи


        private static int getFiderType(string inIdFider)
        {
            return dm.GetNumberNE("select idtypefider from t_fiders where idfiders = {0}", inIdFider);
        }
        /// <summary>
        /// Builds the group query: per interval, the sum of member values multiplied by znak and
        /// rounded as the task specifies. It also returns the highest rcode, the flag columns
        /// ValAcceptible and NegativeToZero, and dip, the share of members that have rows. UseH25
        /// adds h25 to the select and group-by lists, and NeedOrder sorts by ind.
        /// </summary>
        private static string getGrSelect(MailTaskRecord Task, bool NeedOrder, bool UseH25, string inDateStart, string inDateFinish, int inGroup, int inIntegration)
        {
            string sIndAccumulationMask;
            switch (inIntegration)
            {
                case 30:
                    sIndAccumulationMask = "ind";
                    break;
                case 60:
                    // Hourly mapping of half-hour ind values, using integer division: ind 1 and 2
                    // map to 1, and ind 3 and 4 map to 2. On MS, round with a nonzero third
                    // argument truncates in the same way.
                    sIndAccumulationMask = "trunc(((ind-1)/2)+1)";
                    if (Config.Instance.DB_TYPE == "MS") sIndAccumulationMask = "round(((ind-1)/2)+1, 0, 1)";
                    break;
                default:
                    // Integration periods other than 30 and 60 abort with an exception.
                    throw new Exception(string.Format(ARM.Properties.CommonResource.logProcessGrAbort, inIntegration));
            }

            string FidVal = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "tg.", false, false);

            int ssCnt = dm.GetNumberBis("select count(*) as Cnt from gr_sostav where idgr = {0}", Task.IsManual, inGroup);
            // A group with no members is treated as having one, so that the dip division never
            // divides by zero.
            if (ssCnt == 0)
            {
                ssCnt = 1;
            }
            // Example for dip: 3 member rows in an interval of a 4-member group give 75.
            // ValAcceptible is 0 when the group has a positive bypass feeder that has zero-valued
            // rows in that interval, or no rows there at all (coalesce yields 1). NegativeToZero
            // is 1 when idBypassFider is negative.
            return "select d.idgr,cast(" +
                        StartRounding(Task.RoundingType)
                        + (Config.Instance.DB_TYPE == "MS" ? "(round(sum(g.real_val*znak*1), 6)," : "(cast(sum(g.real_val*znak*1) as numeric),")
                        + FinishRounding(Task.RoundingType, Task.RoundingPlace)
                        + ") as float) as real_val,g.dt, max(g.rcode) as rcode, g.ind, " +
                    "case when d.idBypassFider > 0 and coalesce(pf.ZeroData, 1) > 0 then 0 else 1 end as ValAcceptible"
                    + (UseH25 ? ", h25" : "")
                    + ", (count(*)/" + ssCnt + ".0)*100.0 as dip, " +
                    "case when d.idBypassFider < 0 then 1 else 0 end as NegativeToZero from gr_descr d join gr_sostav s " +
                    "on d.idGr=s.idGr join(select namefider, sum(val) as val, sum("
                    + FidVal
                    + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "")
                    + ") as real_val, max(rcode) as rcode, cast(round(cast(max(val_pokaz) as numeric), 5) as float) as val_pokaz, tg.idfiders, min(dt) as dt, "
                    + sIndAccumulationMask + " as ind, dr"
                    + (UseH25 ? ", h25" : "")
                    + " from d_gr30 tg, t_fiders tf where tg.idfiders=tf.idfiders "
                    + "and dt>= " + inDateStart + " and dt < " + inDateFinish
                    + " group by tg.idfiders, namefider, "
                    + MainVar.DbDateToDbDateStr("dt") + ", dr, " + sIndAccumulationMask
                    + (UseH25 ? ", h25" : "")
                    + ") g on g.idFiders=s.idFiders and g.dr=s.dr left join"
                    + "(select gd.idbypassfider as idfiders, coalesce (sum(" + FidVal + "), 0) as val, count(" + FidVal
                    + ") as recnumb, " + sIndAccumulationMask
                    + " as new_ind,  sum(case when tg.real_val2 = 0 then 1 else 0 end) as ZeroData "
                    + " from gr_descr gd left join d_gr30 tg on "
                    + " tg.dt >= " + inDateStart + " and tg.dt < " + inDateFinish
                    + " and tg.idfiders = gd.idbypassfider and tg.dr=gd.bfdirection "
                    + " where gd.idGr = " + inGroup + " group by gd.idbypassfider, " + sIndAccumulationMask
                    + ") as pf on pf.idfiders = d.idBypassFider and pf.new_ind = g.ind WHERE s.idGr = " + inGroup + " group by d.idgr, g.dt, g.ind, d.idBypassFider, pf.val, pf.ZeroData, pf.recnumb"
                    + (UseH25 ? ", h25" : "")
                    + (NeedOrder ? " order by g.ind" : "");
        }

        /// <summary>
        /// Returns null when the task id or the channel count is 0. Otherwise it returns an
        /// ArrayList of FiderGrUPPDInfo: first one record per task feeder ('F' rows), then group
        /// records, which come either from InvertedGrpCalculation or from the group query below.
        /// </summary>
        public ArrayList GetFiderDataGR_UPPDByTask(MailTaskRecord Task, DateTime date, int ChannelCount)
        {
            double stepTailValue = 0;
            int inProfileId = Task.TaskId;
            EDayLightSavingType eDayLightSavingType = DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime);
            var retValList = new ArrayList();
            // Every query here folds pairs of half-hours into hours with this mask: ind 1 and 2
            // become 1, and ind 3 and 4 become 2.
            string sIndAccumulationMask = "trunc(((ind-1)/2)+1)";
            if (Config.Instance.DB_TYPE == "MS")
                sIndAccumulationMask = "round(((ind-1)/2)+1, 0, 1)";

            if (inProfileId == 0)
            {
                return null;
            }
            if (ChannelCount == 0)
            {
                return null;
            }
            string selectStr;
            string FidVal = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "dgr.", false, false);
            DateTime ACurrentDate = date;
            String StartDate = MainVar.StrToDateFormat(ACurrentDate.ToString(MainVar.cDT));
            String EndDate = MainVar.StrToDateFormat(ACurrentDate.AddDays(1).ToString(MainVar.cDT));
            // Per task feeder and hour, the sum of rounded values. wrongdata is 2 - count(*), so
            // it is 0 when both half-hours are present and 1 when one is missing. Rows with an
            // rcode in NotAcceptableRcodeList are dropped before counting. Type -2 feeders are
            // taken in every direction, positive types only in direction 1.
            selectStr = "select sum("
                      + StartRounding(Task.RoundingType)
                      + (Config.Instance.DB_TYPE == "MS" ? "(" : "(cast(")
                      + FidVal
                      + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "")
                      + (Config.Instance.DB_TYPE == "MS" ? ", " : " as numeric), ")
                      + FinishRounding(Task.RoundingType, Task.RoundingPlace)
                      + ")) as real_val, "
                      + "max(rcode) as rcode, b.codeinmaket, b.subelement_id as codeindb, min(dt) as dt, "
                      + sIndAccumulationMask + " as ind, dr, " + "2 - count(*) as wrongdata, h25, max(tf.idtypefider) as idtypefider from d_gr30 dgr, ms_mailfiders b, ms_tasks c, t_fiders tf where "
                      + "dt >= " + StartDate + " and dt < " + EndDate
                      + " and dgr.idfiders = b.subelement_id and c.idtask = " + inProfileId
                      + " and b.idtask = c.idtask and b.subelement_type = 'F' "
                      + " and (rcode not in (" + NotAcceptableRcodeList + "))"
                      + "and dgr.idfiders = tf.idfiders and ((tf.idtypefider = -2) or (tf.idtypefider > 0 and dr = " + 1 + "))"
                      + "group by h25 "
                      + ", b.subelement_id, b.codeinmaket, b.subelement_id, "
                      + (Task.UseLoss ? " dgr.idfiders, " : "")
                      + MainVar.DbDateToDbDateStr("dt") + ", dr, " + sIndAccumulationMask
                      + " order by codeindb, ind, dt";

            dmExecQry(dbSet, "FidData", selectStr);
            DataRowCollection Lines = dbSet.Tables["FidData"].Rows;

            // HalphValCount is the 1-based slot being filled in the current record. CurFidersId
            // holds the id of the record in progress.
            int HalphValCount = 1;
            int summerAdd = 0;
            int CurFidersId = 0;
            bool gnForecastPeriod;
            FiderGrUPPDInfo CurrentFiderChannels = new FiderGrUPPDInfo(ChannelCount, true);
            // The loop consumes a row only when it fits the current slot, but the slot advances on
            // every pass. Example: rows with ind 1, 2, 4 leave slot 3 at its defaults, and the row
            // for ind 4 is then retried and matched at slot 4.
            for (int i = 0; i < Lines.Count;)
            {
                // A row with h25 = 1 is accepted whatever its ind. Its value and rcode are also
                // copied into element 24, and the slot is stepped back so that the next row fills
                // the same slot again.
                gnForecastPeriod = int.Parse(Lines[i]["h25"].ToString()) == 1;
                if ((int.Parse(Lines[i]["ind"].ToString()) == HalphValCount) |
                    gnForecastPeriod)
                {
                    // The first slot of a record starts a new feeder. codeinmaket must parse as an
                    // integer; if it does not, two messages are logged and the build aborts.
                    if (HalphValCount == 1)
                    {
                        try
                        {
                            CurrentFiderChannels.Channel = int.Parse(Lines[i]["codeinmaket"].ToString().Trim());
                        }
                        catch (Exception)
                        {
                            WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logErrCodMaket);
                            WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logErrCodMaket2);
                            throw (new Exception());
                        }
                        // The tail restarts for each record. For the tailed rounding types named
                        // here, FiderTailsCalculation supplies the starting tail, and the build
                        // aborts if it fails.
                        stepTailValue = 0.0;
                        CurFidersId = int.Parse(Lines[i]["codeindb"].ToString());
                        CurrentFiderChannels.FidersId = CurFidersId;
                        CurrentFiderChannels.Dr = int.Parse(Lines[i]["dr"].ToString());

                        CurrentFiderChannels.RCode[24] = 0;  // Сначала получасовок нет
                        if ((Task.RoundingType == ERoundType.TAILED_MATH) || (Task.RoundingType == ERoundType.TAILED_MATH_TRANSIT) || (Task.RoundingType == ERoundType.INVERTED_TMT))
                        {
                            if (!FiderTailsCalculation(Task, CurFidersId, CurrentFiderChannels.Dr, date, out stepTailValue))
                            {
                                WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logErrGetBalance, CurFidersId);
                                throw (new Exception());
                            }
                        }
                    }
                    // A null sum aborts the build when only full data may be sent. Otherwise the
                    // slot keeps its default value and gets rcode 100.
                    if (Lines[i]["real_val"] is DBNull)
                    {
                        if (Task.SendFullDataOnly)
                        {
                            throw new Exception(string.Format(ARM.Properties.CommonResource.errDataNullFider, CurrentFiderChannels.Channel, HalphValCount));
                        }
                        CurrentFiderChannels.RCode[(HalphValCount - 1)] = 100;
                    }
                    else
                    {
                        CurrentFiderChannels.Val[(HalphValCount - 1)] =
                            double.Parse(Lines[i]["real_val"].ToString());
                        RoundProcessing(Task.RoundingType, Task.RoundingPlace, ref stepTailValue,
                                        ref CurrentFiderChannels.Val[(HalphValCount - 1)]);
                        // A missing half-hour (wrongdata > 0) marks the hour with rcode 100.
                        // Otherwise the stored rcode is converted, with true passed for feeders
                        // and false for groups below.
                        if (int.Parse(Lines[i]["wrongdata"].ToString()) > 0)
                            CurrentFiderChannels.RCode[(HalphValCount - 1)] = 100;
                        else
                            CurrentFiderChannels.RCode[(HalphValCount - 1)] =
                            ConvertToEnergoRink(byte.Parse(Lines[i]["rcode"].ToString()), true);
                    }
                    if (gnForecastPeriod)
                    {
                        CurrentFiderChannels.Val[24] = CurrentFiderChannels.Val[(HalphValCount - 1)];
                        CurrentFiderChannels.RCode[24] = CurrentFiderChannels.RCode[(HalphValCount - 1)];
                        HalphValCount--; // Двойное обрабатывание i
                    }
                    i++;
                }
                // On winter-to-summer days the rcode at index 3 is forced to 100 on every pass, so
                // every record that is emitted carries it.
                if (eDayLightSavingType == EDayLightSavingType.WinterToSummer)
                {
                    CurrentFiderChannels.RCode[3] = 100;
                }
                HalphValCount++;
                // A record closes when its slots exceed ChannelCount or when the last row has been
                // consumed. If there are no rows, the loop never runs and no feeder record is
                // added.
                if ((HalphValCount > ChannelCount) || ((i + 1) > Lines.Count))
                {
                    CurrentFiderChannels.SummCalculation();
                    // The last consumed row decides isCalcData: it is true when that row's
                    // idtypefider is -2. The integration passed is 60. Only the check's effect on
                    // DataIntegrity is kept.
                    DataConsistencyCheckFider(ref CurrentFiderChannels.DataIntegrity, Task.SendFullDataOnly, date, CurFidersId, CurrentFiderChannels.Channel.ToString(), CurrentFiderChannels.Dr, Task.IdSession, 60, Task.TransportId, Convert.ToInt32(Lines[i > 0 ? i - 1 : 0]["idtypefider"]) == -2, false, Task.SourceType);

                    retValList.Add(CurrentFiderChannels);
                    HalphValCount = 1;
                    CurrentFiderChannels = new FiderGrUPPDInfo(ChannelCount, true);
                }
            }
            // For INVERTED_TMT, groups are built by InvertedGrpCalculation and the group query
            // below does not run.
            if (Task.RoundingType == ERoundType.INVERTED_TMT)
            {
                InvertedGrpCalculation(Task, date, ChannelCount, ref retValList);
                return retValList;
            }
            else
            {
                string CurrentFidVal = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "a.", false, false);
                // Per task group ('G' rows) and hour, the sum of member values multiplied by znak,
                // rounded as the task specifies. wrongdata is the largest per-member count of
                // missing half-hours. The bypass feeder join, ValAcceptible and NegativeToZero
                // follow the same rules as in getGrSelect.
                selectStr = "select "
                            + StartRounding(Task.RoundingType)
                            + (Config.Instance.DB_TYPE == "MS" ? "(round(" : "(cast(")
                            + "sum(g.real_val * znak * 1)"
                            + (Config.Instance.DB_TYPE == "MS" ? ", 6) " : " as numeric) ")
                            + ", "
                            + FinishRounding(Task.RoundingType, Task.RoundingPlace)
                            + ") as real_val, max(g.rcode) as rcode, mfid.codeinmaket, mfid.subelement_id as codeindb, "
                            + " g.dt, g.ind, max(g.cnt) as wrongdata, case when d.idBypassFider > 0 and coalesce (gg.ZeroData, 1) > 0 then 0 else 1 end as ValAcceptible, g.h25, case when d.idBypassFider < 0 then 1 else 0 end as NegativeToZero from ms_tasks mtsk join ms_mailfiders mfid on mtsk.idtask "
                            + "= mfid.idtask and mfid.subelement_type = 'G' join gr_descr d on d.idGr = mfid.subelement_id join gr_sostav s on s.idGr = "
                            + "mfid.subelement_id join (select h25, sum(val) as val, sum("
                            + FidVal
                            + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "")
                            + ") as real_val, max(rcode) as rcode, idfiders, min(dt) as dt, "
                            + sIndAccumulationMask + " as ind, dr, 2-count(*) as cnt "
                            + "from d_gr30 dgr where dt >= "
                            + StartDate + " and dt < " + EndDate
                            + " group by h25, idfiders, " + MainVar.DbDateToDbDateStr("dt") + ", dr, " + sIndAccumulationMask + ") g on g.idFiders=s.idFiders "
                            + "and g.dr=s.dr "
                            + "left join "
                            + "(select b.idfiders, coalesce (sum(" + CurrentFidVal + "), 0) as val, count(" + CurrentFidVal
                            + ") as recnumb, a.dr, " + sIndAccumulationMask + " as ind,"
                            + " sum(case when a.real_val2 = 0 then 1 else 0 end) as ZeroData from t_fiders b "
                            + "left join d_gr30 a on "
                            + " a.dt >= " + StartDate + " and a.dt < " + EndDate
                            + "  and a.idfiders = b.idfiders "
                            + " group by b.idfiders, a.dr, " + sIndAccumulationMask + ") as gg on gg.idfiders = d.idBypassFider "
                            + "and gg.dr = d.bfdirection and gg.ind = g.ind where mtsk.idtask = "
                            + inProfileId
                            + " group by mfid.subelement_id, mfid.codeinmaket,"
                            + " mfid.subelement_id, g.ind, g.dt, d.idBypassFider, gg.val, gg.ZeroData, gg.recnumb, h25 order by codeindb, "
                            + "g.ind, g.dt";
                dmExecQry(dbSet, "FidData1", selectStr);
                Lines = dbSet.Tables["FidData1"].Rows;
                int CurGrId = 0;
                HalphValCount = 1;
                CurrentFiderChannels = new FiderGrUPPDInfo(ChannelCount, false);
                for (int i = 0; i < Lines.Count;)
                {
                    gnForecastPeriod = int.Parse(Lines[i]["h25"].ToString()) == 1;
                    if ((int.Parse(Lines[i]["ind"].ToString()) == HalphValCount) | gnForecastPeriod)
                    {
                        if (HalphValCount == 1)
                        {
                            try
                            {
                                CurrentFiderChannels.Channel = int.Parse(Lines[i]["codeinmaket"].ToString().Trim());

                            }
                            catch (Exception)
                            {
                                WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logErrCodMaket);
                                WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logErrCodMaket2);
                                throw (new Exception());
                            }
                            stepTailValue = 0.0;
                            CurGrId = int.Parse(Lines[i]["codeindb"].ToString());
                            CurrentFiderChannels.FidersId = CurGrId;
                            CurrentFiderChannels.RCode[24] = 0;  // Сначала получасовок нет
                            // Group tails are loaded only for TAILED_MATH and TAILED_MATH_TRANSIT,
                            // because INVERTED_TMT has already returned above.
                            if ((Task.RoundingType == ERoundType.TAILED_MATH) || (Task.RoundingType == ERoundType.TAILED_MATH_TRANSIT))
                            {
                                if (!GroupsTailsCalculation(Task, CurGrId, date, 60, out stepTailValue))
                                {
                                    WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logErrGetBalanceGroup,
                                                        CurGrId);
                                    throw (new Exception());
                                }
                            }
                        }
                        bool isValueMissing = false;
                        // A value that is not acceptable is set to zero but is still rounded and
                        // given an rcode. A missing sum is also set to zero, but it skips
                        // rounding, so the tail does not advance and the slot's rcode is left as
                        // it was.
                        if (int.Parse(Lines[i]["ValAcceptible"].ToString()) == 0)
                        {
                            CurrentFiderChannels.Val[(HalphValCount - 1)] = 0.0;
                        }
                        else if (Lines[i]["real_val"] is DBNull)
                        {
                            CurrentFiderChannels.Val[(HalphValCount - 1)] = 0.0;
                            isValueMissing = true;
                        }
                        else
                        {
                            CurrentFiderChannels.Val[(HalphValCount - 1)] =
                                double.Parse(Lines[i]["real_val"].ToString());
                            // When the group's bypass direction calls for it, a negative sum is
                            // clamped to zero before rounding.
                            if (int.Parse(Lines[i]["NegativeToZero"].ToString()) == 1 && CurrentFiderChannels.Val[(HalphValCount - 1)] < 0)
                                CurrentFiderChannels.Val[(HalphValCount - 1)] = 0;
                        }
                        if (!isValueMissing)
                        {
                            RoundProcessing(Task.RoundingType, Task.RoundingPlace, ref stepTailValue,
                                            ref CurrentFiderChannels.Val[(HalphValCount - 1)]);
                            if (int.Parse(Lines[i]["wrongdata"].ToString()) > 0)
                                CurrentFiderChannels.RCode[(HalphValCount - 1)] = 100;
                            else
                                CurrentFiderChannels.RCode[(HalphValCount - 1)] =
                                ConvertToEnergoRink(byte.Parse(Lines[i]["rcode"].ToString()), false);
                        }

                        if (gnForecastPeriod)
                        {
                            CurrentFiderChannels.Val[24] = CurrentFiderChannels.Val[(HalphValCount - 1)];
                            CurrentFiderChannels.RCode[24] = CurrentFiderChannels.RCode[(HalphValCount - 1)];
                            HalphValCount--; // Двойное обрабатывание i
                        }
                        i++;
                    }
                    if (eDayLightSavingType == EDayLightSavingType.WinterToSummer)
                    {
                        CurrentFiderChannels.RCode[3] = 100;
                    }
                    HalphValCount++;
                    if ((HalphValCount > ChannelCount) || ((i + 1) > Lines.Count))
                    {
                        CurrentFiderChannels.SummCalculation();
                        // Each finished group record is checked against its group members for the
                        // day. Only the effect on DataIntegrity is kept.
                        DataConsistencyCheckGr(ref CurrentFiderChannels.DataIntegrity, Task.SendFullDataOnly, date, CurGrId, Task.IdSession, Task.TransportId);
                        retValList.Add(CurrentFiderChannels);
                        HalphValCount = 1;
                        CurrentFiderChannels = new FiderGrUPPDInfo(ChannelCount, false);
                    }
                }
                return retValList;
            }
        }
        /// <summary>
        /// Overload that passes false as the last argument of the five-argument
        /// InvertedGrpCalculation.
        /// </summary>
        private void InvertedGrpCalculation(MailTaskRecord Task, DateTime date, int ChannelCount, ref ArrayList ResultList)
        {
            InvertedGrpCalculation(Task, date, ChannelCount, ref ResultList, false);
        }
        #endregion
        #endregion
    }
}
