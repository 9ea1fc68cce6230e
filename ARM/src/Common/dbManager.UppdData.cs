/*
 * Checks how complete a day's half-hour readings in d_gr30 are for feeders and groups, and builds
 * per-element hourly value records for a mail task. GetFiderDataGR_UPPDByTask is the main path. It
 * queries hourly sums for the task's feeders, fills one FiderGrUPPDInfo per element row by row,
 * and rounds each value through RoundProcessing with a carried tail. It closes each record with
 * DataConsistencyCheckFider, then repeats the same for groups and closes those with
 * DataConsistencyCheckGr, unless the INVERTED_TMT rounding type hands groups to
 * InvertedGrpCalculation. Both checks count absent and faulty slots against the expected day
 * length, which shifts on DST days, log each one, and store a percentage and return code in the
 * result record. SQL is built by concatenation, with SQL Server variants when Config DB_TYPE is
 * "MS", and the queries share the dbSet DataSet.
 */
#region
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Oracle.DataAccess.Client;

using ARM;
using ARM.Properties;
using ARM.UI;
using Npgsql;

#endregion

/// <summary>
/// Database manager and common methods
/// </summary>
namespace Common
{
    partial class dbManager
    {
        /// <summary>
        /// Checking the consistency of data for the group
        /// </summary>
        /// <param name="TmpResult">Checking the results</param>
        /// <param name="inTaskSendFullDataOnly">Sign of the availability complete data for the transmission</param>
        /// <param name="inDate">Date</param>
        /// <param name="inGroup">Id группы</param>
        /// <param name="inSessionID">The task ID</param>
        /// <param name="inTransport">Id transport</param>
        /// <returns>Flag of successful completion</returns>
        private bool DataConsistencyCheckGr(ref SMaketProcessingResult TmpResult,
            bool inTaskSendFullDataOnly,
            DateTime inDate,
            int inGroup, int inSessionID, int inTransport)
        {
            // Date of the beginning of the day
            string DateStart = MainVar.StrToDateFormat(inDate.ToString(MainVar.cDT));
            // Date of the end of the day
            string DateFinish = MainVar.StrToDateFormat(inDate.AddDays(1).ToString(MainVar.cDT));
            // The number of objects in the group
            int GroupItemsCount = dm.GetNumberNE("select count(*) as Cnt from gr_sostav gs, t_fiders tf where idgr = {0} and gs.idfiders = tf.idfiders and tf.idtypefider != {1}",
                                              inGroup, (int) eFiderType.UncommercialResivNGraf);

            // Estimated number of readings
            int DataCntInDay = GetStandardIntegretyCnt(inDate, (int)eDataLength.DataLength48);

            // Counts problem slots, not rows. A member with no full-integrity data adds a whole
            // day, each skipped index in a sequence adds one, each row with integrity below 100
            // adds one, and each missing trailing index adds one. The final percentage divides
            // this by members times slots per day.
            int DataProblemsCount = 0;

            // Any exception from a query or from parsing a column ends the check. It logs the
            // message and returns false, and TmpResult keeps whatever it held before.
            try
            {
                // The selection of all rows with existing data
                string qAllRowsWithData = "select sostav.idfiders, sostav.dr, "
                                          + "count(*) as Cnt "
                                          + " from gr_sostav sostav, d_gr30 dgr, t_fiders tf"
                                          + "   where sostav.idgr = " + inGroup
                                          + " and dgr.idfiders = sostav.idfiders and dgr.dr = sostav.dr and "
                                          + "       dgr.dt >= " + DateStart + " and dgr.dt < " + DateFinish + " and "
                                          + "       dgr.integrity = 100"
                                          + " and tf.idfiders = sostav.idfiders and tf.idtypefider != "
                                          + (int)eFiderType.UncommercialResivNGraf
                                          + " group by sostav.idfiders, sostav.dr, sostav.znak";
                // Gives one row per (member, direction, sign) that has at least one integrity-100
                // reading today, with Cnt holding how many. Members of type UncommercialResivNGraf
                // are left out here and in GroupItemsCount alike, so the two counts can be
                // compared.
                dmExecQry(dbSet, "FistStageAnalize", qAllRowsWithData);

                DataRowCollection drcDataFastFinderResults = dbSet.Tables["FistStageAnalize"].Rows;
                // Fewer rows than counted members means at least one member has no integrity-100
                // reading for the day, so a second query is needed to name those members.
                if (drcDataFastFinderResults.Count < GroupItemsCount)
                {
                    // Left-joins every counted member of the group against the same first-stage
                    // set. Rows where the joined key prs is null are members with no
                    // full-integrity reading in the day window.
                    string mutistage =
                        "select aa.idfiders, aa.dr from ( select sostav1.idfiders, sostav1.dr, orig.idfiders as prs "
                        + "from t_fiders tf1, gr_sostav sostav1 "
                        + "     left join ( select sostav.idfiders, sostav.dr from gr_sostav sostav, d_gr30 dgr, t_fiders tf where sostav.idgr = " +
                        inGroup +
                        " and dgr.idfiders = sostav.idfiders and dgr.dr = sostav.dr and dgr.dt >=  " + DateStart +
                        " and dgr.dt < " + DateFinish +
                        " and       dgr.integrity = 100 and tf.idfiders = sostav.idfiders and tf.idtypefider != " +
                        (int)eFiderType.UncommercialResivNGraf +
                        " group by sostav.idfiders, sostav.dr, sostav.znak ) orig on sostav1.idfiders = orig.idfiders and sostav1.dr = orig.dr where sostav1.idgr = " +
                        inGroup +
                        " and sostav1.idfiders = tf1.idfiders  and tf1.idtypefider != " +
                        (int)eFiderType.UncommercialResivNGraf +
                        " ) aa where aa.prs is null order by aa.idfiders, aa.dr ";

                    dmExecQry(dbSet, "SecondStageAnalize", mutistage);
                    // Each member found here is reported once and charged a full day of slots,
                    // because none of its readings count as complete.
                    foreach (DataRow drWrongGroup in dbSet.Tables["SecondStageAnalize"].Rows)
                    {
                        int deficientElementId = int.Parse(drWrongGroup["idfiders"].ToString());
                        int deficientElementDirection = int.Parse(drWrongGroup["dr"].ToString());
                        // Report group element is not fully completed
                        WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                           CommonResource.logElementGroupFind, inGroup,
                                           dm.GetStringNE("select namegr from gr_descr where idgr = {0}", inGroup),
                                           deficientElementId,
                                           dm.GetStringNE("select namefider from t_fiders where idfiders = {0}",
                                                          deficientElementId),
                                           MainVar.DirectionToStr(deficientElementDirection),
                                           inDate.ToString("d"));
                        // With DataCntInDay at 48, one empty member adds 48, which equals its
                        // whole share of the percentage divisor.
                        DataProblemsCount += DataCntInDay;
                    }
                }

                // The second pass covers only members that have some full data. A member whose Cnt
                // equals the expected day count is taken as complete and is not examined further.
                foreach (DataRow drDataFastFinderResult in drcDataFastFinderResults)
                {
                    // If not all the values are present, then we find out which data are missing or erroneous
                    if (int.Parse(drDataFastFinderResult["Cnt"].ToString()) != DataCntInDay)
                    {
                        // Kept as strings because both values are concatenated straight into the
                        // SQL and passed to the log messages.
                        string tFoundIdFider = drDataFastFinderResult["Idfiders"].ToString();
                        string tFoundIdDir = drDataFastFinderResult["Dr"].ToString();
                        // A local DataSet is used so that this member's rows never mix with the
                        // tables held in the shared dbSet.
                        DataSet dsErrorsFinder = new DataSet();
                        // Reads every row of the member and direction for the day, whatever its
                        // integrity, so that both gaps in ind and low-integrity rows can be found.
                        // Ordering by ind lets the walk below compare each row with the next
                        // expected index.
                        string inSelectFinder = "select * from d_gr30 dgr where "
                                                + " dgr.dt >= " + DateStart + " and dgr.dt < " + DateFinish +
                                                " and dgr.idfiders = " +
                                                tFoundIdFider + " and dgr.dr = " +
                                                tFoundIdDir +
                                                " order by ind";

                        dmExecQry(dsErrorsFinder, "WrongFiderFinder", inSelectFinder);

                        DataRowCollection drsWFinder =
                            dsErrorsFinder.Tables["WrongFiderFinder"].Rows;

                        // Cnt is the next ind the walk expects. It starts at 1 and finishes one
                        // past the last index matched in sequence.
                        int Cnt = 1;
                        foreach (DataRow drWFinder in drsWFinder)
                        {
                            // Consistency break control
                            int dev = int.Parse(drWFinder["Ind"].ToString());
                            // A mismatch logs a gap at the found ind; on a forward gap the skipped
                            // slots are counted and Cnt moves past the found ind.
                            if (Cnt != dev)
                            {
                                // Report gap in the values found for the group
                                int WrongDirection = int.Parse(tFoundIdDir);
                                // The ind actually found (dev) is logged, not the one expected.
                                WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                                   CommonResource.logEGRecordNotFound,
                                                   inGroup,
                                                   dm.GetStringNE("select namegr from gr_descr where idgr = {0}",
                                                                  inGroup),
                                                   tFoundIdFider,
                                                   dm.GetStringNE(
                                                       "select namefider from t_fiders where idfiders = {0}",
                                                       tFoundIdFider),
                                                   MainVar.DirectionToStr(WrongDirection),
                                                   inDate.ToString("d"),
                                                   dev);
                                // Example: rows with ind 1, 2, 5. At dev 5, Cnt is 3, so 2 is
                                // added for ind 3 and 4, and Cnt becomes 6. A repeated or backward
                                // ind (dev below Cnt) adds 1 and leaves Cnt where it was.
                                DataProblemsCount += dev > Cnt ? dev - Cnt : 1;
                                if (dev > Cnt)
                                    Cnt = dev + 1;
                            }
                            else
                                Cnt++;

                            // Integrity is checked on every row apart from the sequence test. A
                            // row out of sequence and with low integrity is therefore counted
                            // twice.
                            int deviation = int.Parse(drWFinder["Integrity"].ToString());
                            if (deviation < 100)
                            {
                                // Report error in data
                                int WrongDirection = int.Parse(tFoundIdDir);
                                WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                                   CommonResource.logEGDataError,
                                                   inGroup,
                                                   dm.GetStringNE("select namegr from gr_descr where idgr = {0}",
                                                                  inGroup),
                                                   tFoundIdFider,
                                                   dm.GetStringNE(
                                                       "select namefider from t_fiders where idfiders = {0}",
                                                       tFoundIdFider),
                                                   MainVar.DirectionToStr(WrongDirection),
                                                   inDate.ToString("d"),
                                                   dev,
                                                   "",
                                                   deviation);
                                // Each low-integrity row counts as one problem slot, whether or
                                // not it also broke the sequence.
                                DataProblemsCount++;
                            }
                        }
                        // Cnt at or below the day count means the last indexes never arrived.
                        // Example: rows 1 to 45 with DataCntInDay 48 leave Cnt at 46, so 48 − 46 +
                        // 1 = 3 slots are added and reported.
                        if (Cnt <= DataCntInDay)
                        {
                            DataProblemsCount += DataCntInDay - Cnt + 1;
                            // We report missing data by this element for the time
                            WWErrors.ToConsole(1, inSessionID, inTransport, true,
                                               CommonResource.logEGNotEnoughData,
                                               inGroup,
                                               dm.GetStringNE("select namegr from gr_descr where idgr = {0}", inGroup),
                                               tFoundIdFider,
                                               dm.GetStringNE("select namefider from t_fiders where idfiders = {0}",
                                                              tFoundIdFider),
                                               DataCntInDay - Cnt + 1,
                                               int.Parse(tFoundIdDir));
                        }
                    }
                }

                // Data consistency check results
                TmpResult.DataPercentage = (1 -  (1.0 * DataProblemsCount / (GroupItemsCount * DataCntInDay))) * 100;
                // Example of the percentage above: 2 members at 48 slots with 3 problems gives (1
                // − 3/96) × 100 = 96.875. ReturnCodeParse is called after DataPercentage is set,
                // and the final return reads the ReturnCode it leaves.
                TmpResult.ReturnCodeParse();
            }
            // if there were exceptions - the data are incomplete, then we will report immediately about the error
            catch (Exception ex)
            {
                // This overload is called without the session id, unlike the per-slot messages
                // above.
                WWErrors.ToConsole(1, inTransport, CommonResource.logErrCheckData, ex.Message);
                // False here means the check could not run. When sending full data only, the
                // normal path also returns false if the return code is not DataOk.
                return false;
            }

            // If only complete data may be sent, the check fails unless the data are complete
            return inTaskSendFullDataOnly ? TmpResult.ReturnCode == eMaketReturnCode.DataOk : true;
        }

        /// <summary>
        /// Check the consistency of data for the feeder
        /// </summary>
        /// <param name="result">Data Validation Results</param>
        /// <param name="isSendFullDataOnly">Sign of the availability complete data for the transmission</param>
        /// <param name="date">Checking date</param>
        /// <param name="fiderId">The feeder ID</param>
        /// <param name="codeInMaket">The feeder code in the exchange format</param>
        /// <param name="dr">Direction</param>
        /// <param name="sessionId">The task ID</param>
        /// <param name="integration"> Integration</param>
        /// <param name="transportId">Transport's Id</param>
        /// <param name="isForecast">Availability forecast data</param>
        /// <param name="sourceType">Data source type</param>
        /// <returns>Flag of successful completion</returns>
        public bool DataConsistencyCheckFider(ref SMaketProcessingResult result, bool isSendFullDataOnly,
                                              DateTime date, int fiderId, string codeInMaket, int dr, int sessionId,
                                              int integration,
                                              int transportId, bool isCalcData, bool isForecast, int sourceType)
        {
            // The name is read once and reused in every message below.
            var namefider = dm.GetStringNE("SELECT namefider FROM t_fiders WHERE idfiders = {0}", fiderId);            
            var sStatus = sourceType == 0
                              ? string.Empty
                              : dm.GetStringNE("SELECT * FROM sp_list WHERE denom = 'TYPESOURCE' AND val = {0}",
                                               sourceType);

            // The direction filter uses dr + sourceType, so a non-zero source type selects a
            // shifted direction code. A forecast check keeps only rows whose pr_val is set. The
            // day window is half-open: from midnight, up to but not including the next midnight.
            var allItemsDb = dm.ExecQryNE(
                "SELECT rcode, ind, integrity, h25 FROM d_gr30 " +
                "WHERE dt >= {0} AND dt < {1} AND idfiders = {2} AND dr = {3}{4} ORDER BY ind",
                 ARM.MainVar.DateToDateFormat(date), ARM.MainVar.DateToDateFormat(date.AddDays(1)), fiderId, dr + sourceType, (isForecast ? " AND pr_val is not null" : String.Empty));

            // Rows are copied into anonymous objects so that the {Ind, H25} pairs can later be
            // compared by value with the expected slot list.
            var allItems = (from DataRow r in allItemsDb.Rows
                                          select new
                                              {
                                                  RCode = Convert.ToInt32(r["rcode"] as object),
                                                  Ind = Convert.ToInt32(r["ind"] as object),
                                                  Integrity = Convert.ToInt32(r["integrity"] as object),
                                                  H25 = Convert.ToInt32(r["h25"] as object)
                                              }).ToList();


            // Expected slots for a normal day: ind 1 to 48, each with H25 = 0.
            var normalList = Enumerable.Range(1, 48).Select(i => new { Ind = i, H25 = 0 }).ToList();
            if (MainVar.SummerToWinter(date))
            {
                // On a 25-hour day the repeated slots are inserted at position 8 first and then at
                // 7, so each lands right after its own ind: 1..7, (7,H25), 8, (8,H25), 9..48,
                // which is 50 slots. Inserting at 7 first would shift the target of the second
                // insert.
                normalList.Insert(8, new { Ind = 8, H25 = 1 } );
                normalList.Insert(7, new { Ind = 7, H25 = 1 });
            }
            else if (MainVar.WinterToSummer(date))
            {
                // On a 23-hour day positions 6 and 7, which hold ind 7 and 8, are removed, leaving
                // 46 slots.
                normalList.RemoveRange(6, 2);
            }

            // Anonymous types with the same member names, types and order share one type and
            // compare by value, so Except finds expected slots with no matching row. Except also
            // drops duplicates. Rows outside the expected list never count as absent.
            var absentList = normalList.Except(allItems.Select(d => new { Ind = d.Ind, H25 = d.H25 })).ToList();

            // Each absent slot is logged only when the configured logger level is at least 3. The
            // absent slots are counted either way.
            if (Config.Instance.LoggerLevel >= 3)
            {
                foreach (var h in absentList)
                {
                    WWErrors.ToConsole(3, sessionId, transportId, true, CommonResource.logDataNotFoundFider,
                                       codeInMaket, namefider, MainVar.DirectionToStr(dr) + (sourceType == 0 ? String.Empty : String.Format(" ({0})", sourceType)), 
                                       date.ToString("d"), h.Ind);
                }
            }

            // The & operator binds before ?:, so the test is ((!isForecast && the slot is
            // expected) & isCalcData). When that holds, a row is broken if RCode is 110; otherwise
            // it is broken if Integrity is not 100. Rows outside the expected list, or any row in
            // a forecast check, always take the integrity test.
            var brokenList = allItems.Where(d => ((!isForecast && normalList.Contains(new { Ind = d.Ind, H25 = d.H25 })) & isCalcData ? d.RCode == 110 : d.Integrity != 100)).ToList();

            if (Config.Instance.LoggerLevel >= 3)
            {
                foreach (var bItem in brokenList)
                {
                    // These messages are logged at level 1 but only when the logger level is at
                    // least 3. For non-calculated data the row's integrity value is added to the
                    // text.
                    WWErrors.ToConsole(1, sessionId, transportId, true, CommonResource.logErrDataFider,
                                       isCalcData ? string.Empty : string.Format(" ({0}: {1})", CommonResource.colComplet, bItem.Integrity), bItem.Ind, MainVar.DirectionToStr(dr), codeInMaket, namefider,
                                       date.ToString("d"));
                }
            }

            // Absent and broken slots are added together. A row that is both unexpected and low in
            // integrity counts once, as broken.
            var errCount = absentList.Count + brokenList.Count;       

            //Сообщаем сколько ошибок по данному выдачу
            if (errCount > 0)
            {
                // The summary is logged whenever there is at least one problem, whatever the
                // logger level.
                WWErrors.ToConsole(1, sessionId, transportId, true, CommonResource.logNotEnoughDataFider,
                                   codeInMaket, namefider, errCount, MainVar.DirectionToStr(dr));
            }

            // The divisor follows the DST-adjusted list. Example: 48 slots with 2 absent and 1
            // broken give (1 − 3/48) × 100 = 93.75; on a 25-hour day the divisor is 50.
            result.DataPercentage = (1 - (double)errCount / normalList.Count) * 100;
            result.ReturnCodeParse();

            // If only full data may be sent, the result is true only for DataOk. Otherwise the
            // check always reports success and the caller reads the percentage.
            return isSendFullDataOnly ? result.ReturnCode == eMaketReturnCode.DataOk : true; // True - был произведен тест на полноту загруженных данных; 
        }

        /// <summary>
        /// Get the expected number of records in the database
        /// </summary>
        /// <param name="inDate">The date of the day</param>
        /// <param name="inAwaitingDataLength">The measure period of the feeder or group</param>
        /// <returns>The expected number of records</returns>
        private int GetStandardIntegretyCnt(DateTime inDate, int inAwaitingDataLength)
        {
            // The DST day type comes from DayLightSavingTime and honours the
            // IsUseDaylightSavingTime setting in Config.
            EDayLightSavingType DayLightSavingType = ARM.UI.DayLightSavingTime.GetDayLightSavingTime(inDate,
                                                                                                 ARM.Config.Instance.
                                                                                                     IsUseDaylightSavingTime);
            // The data-length value itself is used as the normal number of records per day.
            int DataCntInDay = inAwaitingDataLength;
            // For the hourly length, one shifted clock hour moves the count by one record. For any
            // other length it moves by two half-hour records.
            bool mmCheck = inAwaitingDataLength == (int) eDataLength.DataLength24;
            // If the day is 25 hours
            if (DayLightSavingType == EDayLightSavingType.SummerToWinter)
            {
                if (mmCheck)
                                // measure period the feeder - 30 minutes index from 1 to 48, the group's measure period - 60 minutes, index from 1 to 24
                {
                    // With a base of 48, a 25-hour day expects 50 records; with the hourly length
                    // 24, it expects 25.
                    DataCntInDay ++;
                }
                else
                    DataCntInDay += 2;
            }

            // If the day is 23 hours
            if (DayLightSavingType == EDayLightSavingType.WinterToSummer)
            {
                {
                    // With a base of 48, a 23-hour day expects 46 records; with the hourly length
                    // 24, it expects 23.
                    if (mmCheck)
                        // measure period the feeder - 30 minutes index from 1 to 48, the group's measure period - 60 minutes, index from 1 to 24
                    {
                        DataCntInDay --;
                    }
                    else
                        DataCntInDay -= 2;
                }
            }
            // Any other day type returns the base count unchanged.
            return DataCntInDay;
        }

        /// <summary>
        /// The factoring of value tails
        /// </summary>
        /// <param name="inRoundType">Kind of rounding</param>
        /// <param name="inRoundPlace">Rounding places</param>
        /// <param name="refStepTailValue">The remainder of the previous rounding</param>
        /// <param name="DataVal">The value of
        /// rounded value</param>
        public void RoundProcessing(ERoundType inRoundType, int inRoundPlace, ref double refStepTailValue, ref double DataVal)
        {
            // Each rounding type has its own if, and only one can match. Types not named here
            // leave both DataVal and the tail untouched.
            if (inRoundType == ERoundType.TAILED_TRUNC)
            {
                // The carried tail is added before cutting to inRoundPlace places, and what is cut
                // off becomes the next tail, rounded to 6 decimals to hold back floating-point
                // noise.
                double NewVal = MainVar.TruncTo(DataVal + refStepTailValue, inRoundPlace);
                // The remainder affects only one time
                refStepTailValue = Math.Round(((DataVal + refStepTailValue) - NewVal), 6, MidpointRounding.AwayFromZero);
                DataVal = NewVal;
            }
            if (inRoundType == ERoundType.TAILED_MATH)
            {
                // Example with place 1: 1.26 with tail 0 gives 1.3 and a tail of −0.04. The next
                // 1.26 becomes 1.22, which rounds to 1.2 with a tail of 0.02. Over a run, the sum
                // of the outputs stays close to the sum of the inputs.
                double NewVal = Math.Round(DataVal + refStepTailValue, inRoundPlace, MidpointRounding.AwayFromZero);
                // The remainder affects only one time
                refStepTailValue = Math.Round(((DataVal + refStepTailValue) - NewVal), 6, MidpointRounding.AwayFromZero);
                DataVal = NewVal;
            }
            if (inRoundType == ERoundType.TAILED_MATH_TRANSIT || inRoundType == ERoundType.INVERTED_TMT || inRoundType == ERoundType.TAILED_MT_DAY)
            {
                double NewVal = Math.Round(DataVal + refStepTailValue, inRoundPlace, MidpointRounding.AwayFromZero);

                // When the raw value is exactly 0 and the rounded sum lies within ±1, the output
                // is the rounded raw 0. The tail is then recomputed as (0 + tail) − 0 and carried
                // forward whole. Example with place 0 and tail 0.6: the output stays 0 instead of
                // 1, and 0.6 moves on to the next hour.
                if ((NewVal >= -1 && NewVal <= 1) && DataVal.Equals(0.0))
                    NewVal = Math.Round(DataVal, inRoundPlace, MidpointRounding.AwayFromZero);

                // These types round the tail to MaxDecimalPrecision from Config rather than to a
                // fixed 6 places.
                refStepTailValue = Math.Round(((DataVal + refStepTailValue) - NewVal), Config.Instance.MaxDecimalPrecision, MidpointRounding.AwayFromZero);
                DataVal = NewVal;
            }

            if (inRoundType == ERoundType.MATH)
            {
                // MATH rounds to a whole number. It ignores inRoundPlace and neither reads nor
                // changes the tail.
                DataVal = Math.Round(DataVal, 0, MidpointRounding.AwayFromZero);
            }
        }

        private static int getFiderType(string inIdFider)
        {
            // The id arrives as a string and is formatted straight into the query.
            return dm.GetNumberNE("select idtypefider from t_fiders where idfiders = {0}", inIdFider);
        }

        private static string getGrSelect(MailTaskRecord Task,
            bool NeedOrder, bool UseH25, string inDateStart, string inDateFinish,
            int inGroup, int inIntegration)
        {
            // strInd is the SQL expression that maps the half-hour ind to the output index for the
            // requested integration.
            string strInd;
            switch (inIntegration)
            {
                case (int)eDataLength.DataLength30:
                    strInd = "ind";
                    break;
                case (int)eDataLength.DataLength60:
                    // Hourly index: (ind − 1)/2 truncated, plus 1. So ind 1 and 2 give 1, ind 3
                    // and 4 give 2, and ind 47 and 48 give 24.
                    strInd = "trunc(((ind-1)/2)+1)";
                    if (Config.Instance.DB_TYPE == "MS")
                    {
                        // In SQL Server, ROUND with a non-zero third argument truncates instead of
                        // rounding, which gives the same mapping.
                        strInd = "round(((ind-1)/2)+1, 0, 1)";
                    }
                    break;
                default:
                    // Only the 30- and 60-minute integrations are accepted. Anything else aborts
                    // with the integration value in the message.
                    throw new Exception(string.Format(CommonResource.logProcessGrAbort, inIntegration));
            }

            // Data field
            string drField = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "tg.", false, false);
            // Number of elements in the group
            int CalcSummField = dm.GetNumberBis("select count(*) as Cnt from gr_sostav where idgr = {0}", Task.IsManual,
                                             inGroup);
            // The member count is the divisor for dip. An empty group uses 1, so the division
            // never has a zero divisor.
            if (CalcSummField == 0)
            {
                CalcSummField = 1;
            }

            // Inner g sums each member's data field per feeder, date, direction and index, divided
            // by 1000 for MWt. The outer query adds real_val × znak over members inside the chosen
            // rounding. dip is present member rows over members × 100, so 3 of 4 gives 75. pf
            // gathers the bypass feeder's values and ZeroData count per index. ValAcceptible is 0
            // when a positive bypass id has zero readings or no pf row. NegativeToZero is 1 for a
            // negative bypass id.
            return
                "select d.idgr," +
                "cast(" +
                StartRounding(Task.RoundingType) +
                (Config.Instance.DB_TYPE == "MS" ? "(round(sum(g.real_val*znak*1), 6)," : "(cast(sum(g.real_val*znak*1) as numeric),") +
                FinishRounding(Task.RoundingType, Task.RoundingPlace) +
                ")" +
                " as float" +
                ") as real_val," +
                "g.dt, " +
                "max(g.rcode) as rcode, " +
                "g.ind, " +
                "case when d.idBypassFider > 0 and coalesce(pf.ZeroData, 1) > 0 then 0 else 1 end as ValAcceptible" +
                (UseH25 ? ", h25" : "") +
                ", (count(*)/" + CalcSummField + ".0)*100.0 as dip, " +
                "case when d.idBypassFider < 0 then 1 else 0 end as NegativeToZero " +
                "from gr_descr d join gr_sostav s on d.idGr=s.idGr join" +
                "(" +
                "select namefider, " +
                "sum(val) as val, " +
                "sum(" + drField + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "") + ") as real_val, " +
                "max(rcode) as rcode, " +
                "cast(round(cast(max(val_pokaz) as numeric), 5) as float) as val_pokaz, " +
                "tg.idfiders, min(dt) as dt, " + strInd
                + " as ind, dr" + (UseH25 ? ", h25" : "") + " " +
                "from d_gr30 tg, t_fiders tf where tg.idfiders=tf.idfiders and dt>= " + inDateStart +
                " and dt < " + inDateFinish +
                " group by tg.idfiders, namefider, " + MainVar.DbDateToDbDateStr("dt") + ", dr, " + strInd +
                (UseH25 ? ", h25" : "")
                + ") g on g.idFiders=s.idFiders and " +
                "g.dr=s.dr left join" +
                "(" +
                "select gd.idbypassfider as idfiders, " +
                "coalesce (sum(" + drField + "), 0) as val, count(" + drField + ") as recnumb, " +
                strInd + " as new_ind, " +
                " sum(case when tg.real_val2 = 0 then 1 else 0 end) as ZeroData " +
                " from gr_descr gd left join d_gr30 tg on " +
                " tg.dt >= " + inDateStart + " and tg.dt < " + inDateFinish + " and tg.idfiders = gd.idbypassfider and tg.dr=gd.bfdirection " +
                " where gd.idGr = " + inGroup.ToString() + " group by gd.idbypassfider, " + strInd +
                ") as pf " +
                "on pf.idfiders = d.idBypassFider and pf.new_ind = g.ind " +
                "WHERE s.idGr = " + inGroup.ToString() + " group by d.idgr, g.dt, g.ind, d.idBypassFider, pf.val, pf.ZeroData, pf.recnumb"
                + (UseH25 ? ", h25" : "") +
                (NeedOrder ? " order by g.ind" : "");
        }

        /// <summary>
        /// Get feeder data
        /// </summary>
        /// <param name="Task">Task</param>
        /// <param name="date">The date of the data</param>
        /// <param name="ChannelCount">Number of channels</param>
        /// <returns></returns>
        public ArrayList GetFiderDataGR_UPPDByTask(MailTaskRecord Task,
            DateTime date, int ChannelCount)
        {
            // Tail rounding values
            double TailVal = 0;
            // The task ID
            int inSessionId = Task.TaskId;
            // Current type DST
            EDayLightSavingType InDaySavingTimeType = ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime);
            // Hour index for half-hour records
            string group30Index = "trunc(((ind-1)/2)+1)";
            // SQL Server truncates through ROUND's third argument. Both forms give 1 for ind 1–2,
            // 2 for ind 3–4 and so on.
            if (Config.Instance.DB_TYPE == "MS")
            {
                group30Index = "round(((ind-1)/2)+1, 0, 1)";
            }
            // Data field
            string drField = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "dgr.", false, false);
            // Date of the beginning of the day
            string DateStart = MainVar.StrToDateFormat(date.ToString(MainVar.cDT));
            // Date of the end of the day
            string DateFinish = MainVar.StrToDateFormat(date.AddDays(1).ToString(MainVar.cDT));

            // Collects FiderGrUPPDInfo records: all feeders first, then all groups, each in
            // codeindb order.
            ArrayList Results = new ArrayList();

            // A zero task id or zero channel count returns null rather than an empty list.
            if ((inSessionId != 0) && (ChannelCount != 0))
            {
                // Choose data from the table d_gr30 for this task
                string query =
                                "select sum("
                                + StartRounding(Task.RoundingType)
                                + (Config.Instance.DB_TYPE == "MS" ? "(" : "(cast(")
                                + drField + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "") +
                                (Config.Instance.DB_TYPE == "MS" ? ", " : " as numeric), ")
                                + FinishRounding(Task.RoundingType, Task.RoundingPlace) + ")" +
                                ") as real_val, " +
                                "max(rcode) as rcode, " +
                                "b.codeinmaket, " +
                                "b.subelement_id as codeindb, " +
                                "min(dt) as dt, " +
                                group30Index + " as ind, dr, " +
                                "2 - count(*) as wrongdata, h25, " +
                                "max(tf.idtypefider) as idtypefider " +
                                "from d_gr30 dgr, " +
                                "ms_mailfiders b, " +
                                "ms_tasks c, t_fiders tf " +
                                "where " +
                                "dt >= " + DateStart + " and dt < " + DateFinish +
                                " and dgr.idfiders = b.subelement_id " +
                                "and c.idtask = " + inSessionId +
                                " and b.idtask = c.idtask and b.subelement_type = 'F' " +
                                " and (rcode not in (" + NotAcceptableRcodeList + "))" +
                                "and dgr.idfiders = tf.idfiders" +
                                " and ((tf.idtypefider = " + (int)eFiderType.SludgeStorage + ") or (tf.idtypefider > 0 and dr = " + (int)eDirectionType.FeederDirection + "))" +
                                "group by h25, b.subelement_id, b.codeinmaket, b.subelement_id, " +
                                (Task.UseLoss ? " dgr.idfiders, " : "") +
                                MainVar.DbDateToDbDateStr("dt")
                                + ", dr, " +
                                group30Index + " " +
                                "order by codeindb, ind, dt";

                // Per task feeder and hour index, real_val sums the rounded half-hour values.
                // wrongdata = 2 − rows, so it is 1 when one half-hour is missing. Rows with an
                // rcode in NotAcceptableRcodeList are excluded and so count as missing. Only
                // sludge-storage feeders, or positive types in the feeder direction, are kept.
                // Ordering by element, index and dt keeps each element's hours together.
                dmExecQry(dbSet, "FidData", query);
                DataRowCollection Data = dbSet.Tables["FidData"].Rows;

                // CurrPos walks the result rows; pos is the hour slot being filled, from 1 to
                // ChannelCount.
                int CurrPos = 0;
                // Current hour index
                int pos = 1;
                // Holds the database id of the element whose record is open, for the consistency
                // check when that record is closed.
                int lastCodeIdx = 0;
                // Feeder records are built with true here; group records further down are built
                // with false.
                FiderGrUPPDInfo finfo = new FiderGrUPPDInfo(ChannelCount, true);
                // Read the data row by row
                while (CurrPos < Data.Count)
                {
                    // A record of the repeated hour on the day of 25 hours
                    var isH25 = int.Parse(Data[CurrPos]["h25"].ToString()) == (int)eH25.H25;

                    // Continue if the current record is in the expected position
                    // or if the current record was identified by h25
                    if (int.Parse(Data[CurrPos]["ind"].ToString()) == pos || isH25)
                    {
                        // If this is the first item we will do initializing
                        if (pos == 1)
                        {
                            // The channel is the trimmed codeinmaket. If it is not numeric, two
                            // messages are logged and the whole call aborts, with no partial list
                            // returned.
                            try
                            {
                                finfo.Channel = int.Parse(Data[CurrPos]["codeinmaket"].ToString().Trim());
                            }
                            catch (Exception)
                            {
                                WWErrors.ToConsole(1,
                                                   Task.TransportId,
                                                   CommonResource.logErrCodMaket);
                                WWErrors.ToConsole(1,
                                                   Task.TransportId,
                                                   CommonResource.logErrCodMaket2);
                                throw new Exception();
                            }

                            // The tail is reset for each element so that one element's rounding
                            // remainder never spills into the next.
                            TailVal = 0;

                            lastCodeIdx = int.Parse(Data[CurrPos]["codeindb"].ToString());
                            finfo.FidersId = lastCodeIdx;
                            finfo.Dr = int.Parse(Data[CurrPos]["dr"].ToString());
                            // For H25 we must reset this value to 0

                            finfo.RCode[24] = 0;
                            // A starting tail is fetched for TAILED_MATH, TAILED_MATH_TRANSIT and
                            // INVERTED_TMT. TAILED_TRUNC and TAILED_MT_DAY start each element at
                            // 0.
                            if ((Task.RoundingType == ERoundType.TAILED_MATH) ||
                                (Task.RoundingType == ERoundType.TAILED_MATH_TRANSIT) ||
                                (Task.RoundingType == ERoundType.INVERTED_TMT))
                            {
                                // If the tail cannot be obtained, the element id is logged and the
                                // whole call aborts.
                                if (!FiderTailsCalculation(Task, lastCodeIdx, finfo.Dr, date, out TailVal))
                                {
                                    WWErrors.ToConsole(1,
                                                       Task.TransportId,
                                                       CommonResource.logErrGetBalance, lastCodeIdx);
                                    throw new Exception();
                                }
                            }
                        }

                        // If there is no data, then set the RCode 100
                        if (Data[CurrPos]["real_val"] is DBNull)
                        {
                            if (Task.SendFullDataOnly)
                            {
                                // When only full data may be sent, one hour with no sum aborts the
                                // whole call; the message names the channel and hour.
                                throw new Exception(string.Format(CommonResource.errDataNullFider, finfo.Channel, pos));
                            }
                            else
                            {
                                // Otherwise the value stays as constructed and the hour is marked
                                // 100.
                                finfo.RCode[ pos - 1 ] = 100;
                            }
                        }
                        else // Converted data
                        {
                            finfo.Val[pos - 1] = double.Parse(Data[CurrPos]["real_val"].ToString());
                            // Values are rounded in row order, so TailVal carries from each hour
                            // into the next, the repeated hour included.
                            RoundProcessing(Task.RoundingType, Task.RoundingPlace, ref TailVal,
                                ref finfo.Val[pos - 1]);
                            // Rcode
                            if (int.Parse(Data[CurrPos]["wrongdata"].ToString()) > 0)
                            {
                                // A sum made from only one of the two half-hours is still stored,
                                // but its code is 100.
                                finfo.RCode[pos - 1] = 100;
                            }
                            else
                            {
                                // The worst (max) rcode of the hour is converted, with the feeder
                                // flag set to true.
                                finfo.RCode[pos - 1] = ConvertToEnergoRink(
                                  byte.Parse(Data[CurrPos]["rcode"].ToString()),
                                  true);
                            }
                        }
                        // For H25 values, we must enter the value in the 25 to the offset
                        if (isH25)
                        {
                            // An H25 row is written into the current slot and copied to slot 24,
                            // the 25th. Because pos is stepped back, the later pos++ leaves it
                            // unchanged, and the next normal row overwrites the temporary write.
                            // Whichever of the two rows for the repeated hour comes first, the H25
                            // value ends in slot 24 and the normal value in its own slot.
                            finfo.Val[24] = finfo.Val[pos - 1];
                            finfo.RCode[24] = finfo.RCode[pos - 1];
                            pos--;
                        }
                        CurrPos++;
                    }
                    // On the day of transition to summer time, mark the missing hour as absent
                    if (InDaySavingTimeType == EDayLightSavingType.WinterToSummer)
                    {
                        // This is applied on every pass, so slot 3 stays marked absent even if a
                        // row for it was read.
                        finfo.RCode[3] = 100;
                    }
                    // A row whose ind is ahead of pos is not consumed. pos moves on, and the
                    // skipped hour keeps its constructed value and code. Example: rows with ind 1,
                    // 2, 4 leave slot 3 untouched.
                    pos++;
                    // If you reached the end of the day, then the data for the day are already available, so try to close them
                    if ((pos > ChannelCount) || (CurrPos + 1 > Data.Count))
                    {
                        // Sums for the day
                        finfo.SummCalculation();

						//Validation of data on the expected amount from source 
                        DataConsistencyCheckFider(ref finfo.DataIntegrity, Task.SendFullDataOnly, date, lastCodeIdx, finfo.Channel.ToString(), finfo.Dr, Task.IdSession, (int)eDataLength.DataLength60, Task.TransportId, Convert.ToInt32(Data[Math.Max(CurrPos - 1, 0)]["idtypefider"]) == (int)eFiderType.SludgeStorage, false, Task.SourceType);

                        // A record closes when pos passes ChannelCount or the last row has been
                        // used. The feeder check reads that element's half-hour rows; isCalcData
                        // comes from the type of the last row used, with Math.Max keeping the
                        // index at 0 or above. The check's return value is ignored, and its result
                        // lives in finfo.DataIntegrity.
                        Results.Add(finfo);
                        pos = 1;
                        // A fresh record and pos 1 mean the next element's first-hour row matches
                        // at once. An element with no first-hour row is still opened at its first
                        // row, because a pos-1 slot left empty closes nothing.
                        finfo = new FiderGrUPPDInfo(ChannelCount, true);
                    }
                }
                // With INVERTED_TMT, groups are computed by InvertedGrpCalculation on the feeder
                // results, and the method returns without running the group query below.
                if (Task.RoundingType == ERoundType.INVERTED_TMT)
                {
                    InvertedGrpCalculation(Task, date, ChannelCount, ref Results);
                    return Results;
                }

                // Now groups
                string strDRField = GetDataField(Task.UseLoss, Task.LossOnly, Task.UseKoef, "a.", false, false);
                // Per task group and hour index, the inner g sums each member's half-hour values.
                // The outer query adds real_val × znak over members inside the rounding. wrongdata
                // is the worst member's count of missing half-hours. gg gives the bypass feeder's
                // per-index zero count for ValAcceptible, and NegativeToZero flags negative bypass
                // ids.
                query =
                    "select " + StartRounding(Task.RoundingType) +
                    (Config.Instance.DB_TYPE == "MS" ? "(round(" : "(cast(") + "sum(g.real_val * znak * 1)" +
                    (Config.Instance.DB_TYPE == "MS" ? ", 6) " : " as numeric) ") +
                     ", " + FinishRounding(Task.RoundingType, Task.RoundingPlace) + ") as real_val, " +
                   
                    "max(g.rcode) as rcode, " +
                    "mfid.codeinmaket, " +
                    "mfid.subelement_id as codeindb, " +
                    "g.dt, " +
                    "g.ind, " +
                    "max(g.cnt) as wrongdata, " +
                    "case when d.idBypassFider > 0 and coalesce(gg.ZeroData, 1) > 0 then 0 else 1 end as ValAcceptible, " +
                    "g.h25, " +
                    "case when d.idBypassFider < 0 then 1 else 0 end as NegativeToZero " +
                    "from ms_tasks mtsk " +
                    "join ms_mailfiders mfid " +
                    "on mtsk.idtask = mfid.idtask and mfid.subelement_type = 'G' " +
                    "join gr_descr d on d.idGr = mfid.subelement_id " +
                    "join gr_sostav s on s.idGr = mfid.subelement_id " +
                    "join " +
                    "(" +
                    "select h25, " +
                    "sum(val) as val, " +
                    "sum(" + drField + (Task.EnergyUnit == EnergyUnits.MWt ? "/1000" : "") + ") as real_val, " +
                    "max(rcode) as rcode, " +
                    "idfiders, min(dt) as dt, " + group30Index +
                    " as ind, dr, 2-count(*) as cnt " +
                    "from d_gr30 dgr " +
                    "where dt >= " + DateStart + " and dt < " + DateFinish +
                    " group by h25, idfiders, " + MainVar.DbDateToDbDateStr("dt") + ", dr, " + group30Index +
                    ") g " +
                    "on g.idFiders=s.idFiders and " +
                    "g.dr=s.dr " +
                    "left join " +
                    "(" +
                    "select b.idfiders, " +
                    "coalesce (sum(" + strDRField + "), 0) as val, " +
                    "count(" + strDRField + ") as recnumb, a.dr, " + group30Index + " as ind, " +
                    " sum(case when a.real_val2 = 0 then 1 else 0 end) as ZeroData " +
                    "from t_fiders b left join d_gr30 a " +
                    "on " +
                    " a.dt >= " + DateStart + " and a.dt < " + DateFinish + 
                    "  and a.idfiders = b.idfiders " +
                    " group by b.idfiders, a.dr, " + group30Index +
                    ") as gg " +
                    "on " +
                    "gg.idfiders = d.idBypassFider and gg.dr = d.bfdirection and gg.ind = g.ind " +

                    "where mtsk.idtask = " + inSessionId + " " +
                    "group by mfid.subelement_id, mfid.codeinmaket, mfid.subelement_id, " +
                    "g.ind, g.dt, d.idBypassFider, gg.val, gg.ZeroData, gg.recnumb, h25 " +
                    "order by codeindb, g.ind, g.dt";

                dmExecQry(dbSet, "FidData1", query);
                // The same row-walk as for feeders, now over the group rows held in the FidData1
                // table.
                Data = dbSet.Tables["FidData1"].Rows;

                pos = 1;
                finfo = new FiderGrUPPDInfo(ChannelCount, false);
                int CurCodeIdx = 0;
                // Every cursor is reset so the group pass starts from the first group row at hour
                // 1.
                CurrPos = 0;
                while (CurrPos < Data.Count)
                {
                    // A record of the repeated hour on the day of 25 hours
                    var isH25 = int.Parse(Data[CurrPos]["h25"].ToString()) == (int)eH25.H25;

                    // Continue if the current record is in the expected position
                    // or if the current record was identified by h25
                    if (int.Parse(Data[CurrPos]["ind"].ToString()) == pos || isH25)
                    {
                        // If this is the first item, we will do initializing
                        if (pos == 1)
                        {
                            try
                            {
                                // As in the feeder pass, a non-numeric group code logs two
                                // messages and aborts the whole call.
                                finfo.Channel = int.Parse(Data[CurrPos]["codeinmaket"].ToString().Trim());
                            }
                            catch (Exception)
                            {
                                WWErrors.ToConsole(1,
                                                   Task.TransportId,
                                                   CommonResource.logErrCodMaket);
                                WWErrors.ToConsole(1,
                                                   Task.TransportId,
                                                   CommonResource.logErrCodMaket2);
                                throw new Exception();
                            }

                            TailVal = 0;
                            // The group id is kept for the group consistency check run when the
                            // record closes.
                            CurCodeIdx = int.Parse(Data[CurrPos]["codeindb"].ToString());
                            finfo.FidersId = CurCodeIdx;
                            finfo.RCode[24] = 0;
                            // Groups seed a tail only for TAILED_MATH and TAILED_MATH_TRANSIT;
                            // INVERTED_TMT returned before this point.
                            if ((Task.RoundingType == ERoundType.TAILED_MATH) ||
                                (Task.RoundingType == ERoundType.TAILED_MATH_TRANSIT))
                            {
                                // The hourly length is passed so the group tail is computed on the
                                // same index scale as these records.
                                if (!GroupsTailsCalculation(Task, CurCodeIdx, date, (int)eDataLength.DataLength60, out TailVal))
                                {
                                    WWErrors.ToConsole(1,
                                                       Task.TransportId,
                                                       CommonResource.logErrGetBalanceGroup, CurCodeIdx);
                                    throw new Exception();
                                }
                            }
                        }

                        // Tells a null sum, which skips rounding and the code, apart from a forced
                        // zero, which is still rounded and coded.
                        bool isValueMissing = false;
                        if (int.Parse(Data[CurrPos]["ValAcceptible"].ToString()) == 0)
                        {
                            // A group whose bypass feeder shows zero readings, or has no bypass
                            // row, for this hour gets 0 as its value.
                            finfo.Val[pos - 1] = 0;
                        }
                        else
                        {
                            if (Data[CurrPos]["real_val"] is DBNull)
                            {
                                // A null sum is stored as 0. The tail is left alone, and the code
                                // keeps its constructed value.
                                finfo.Val[pos - 1] = 0;
                                isValueMissing = true;
                            }
                            else
                            {
                                finfo.Val[pos - 1] = double.Parse(Data[CurrPos]["real_val"].ToString());
                                // Groups flagged NegativeToZero clamp a negative sum to 0 before
                                // rounding, so the tail is computed from the clamped value.
                                if ((int.Parse(Data[CurrPos]["NegativeToZero"].ToString()) == 1) && (finfo.Val[pos - 1] < 0))
                                {
                                    finfo.Val[pos - 1] = 0;
                                }
                            }
                        }

                        if (!isValueMissing)
                        {
                            RoundProcessing(Task.RoundingType, Task.RoundingPlace, ref TailVal,
                                ref finfo.Val[pos - 1]);

                            // Rcode
                            if (int.Parse(Data[CurrPos]["wrongdata"].ToString()) > 0)
                            {
                                // If any member lacked a half-hour in this hour, the group hour is
                                // coded 100.
                                finfo.RCode[pos - 1] = 100;
                            }
                            else
                            {
                                // The group's worst rcode is converted with the feeder flag set to
                                // false.
                                finfo.RCode[pos - 1] = ConvertToEnergoRink(byte.Parse(Data[CurrPos]["rcode"].ToString()), false);
                            }
                        }

                        // For h25, we must enter the value in the 25 to the offset
                        if (isH25)
                        {
                            // As for feeders, the repeated hour goes to slot 24, and pos is held
                            // so the next normal row reuses the slot.
                            finfo.Val[24] = finfo.Val[pos - 1];
                            finfo.RCode[24] = finfo.RCode[pos - 1];
                            pos--;
                        }

                        CurrPos++;
                    }

                    // On the day of transition to summer time, mark the missing hour as absent
                    if (InDaySavingTimeType == EDayLightSavingType.WinterToSummer)
                    {
                        // On a 23-hour day, slot 3 is forced to absent on every pass, as in the
                        // feeder loop.
                        finfo.RCode[3] = 100;
                    }
                    // Move to the next position
                    pos++;

                    // If you reached the end of the day, then the data for the day are already available, so let's try to close them
                    if ((pos > ChannelCount) || (CurrPos + 1 > Data.Count))
                    {
                        // Sums for the day
                        finfo.SummCalculation();

                        // The validation of the data given by the source
                        DataConsistencyCheckGr(ref finfo.DataIntegrity, Task.SendFullDataOnly, date, CurCodeIdx, Task.IdSession, Task.TransportId);

                        // DataConsistencyCheckGr has just checked the group's members' half-hour
                        // rows for the day. Its return value is ignored, and the result stays in
                        // finfo.DataIntegrity.
                        Results.Add(finfo);
                        pos = 1;
                        finfo = new FiderGrUPPDInfo(ChannelCount, false);
                    }
                }
                // The list holds feeder records followed by group records.
                return Results;
            }
            // Reached only when the task id or channel count is zero.
            return null;
        }

        private void InvertedGrpCalculation(MailTaskRecord Task, DateTime date, int ChannelCount, ref ArrayList ResultList)
        {
            // Forwards to the five-argument overload with false as its last argument.
            InvertedGrpCalculation(Task, date, ChannelCount, ref ResultList, false);
        }
    }
}
