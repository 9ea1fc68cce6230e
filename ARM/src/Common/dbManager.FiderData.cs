/*
 * Builds one day's interval data for a mailing task, as a list of FiderGrInfo entries. For each
 * meter of the task it runs a single query over d_gr30 and the related meter, serial and autoread
 * tables. It walks the rows, which come ordered by direction and index, with one cursor shared by
 * all directions, and puts each value into a slot of that direction's array. It then applies the
 * coefficient and tail-carrying rounding, checks completeness and attaches grouping keys. Group
 * entries follow, from the inverted calculation or from one query per group. The result is sorted
 * by SortNum, FiderId and Dr, or is null when the task id is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ARM;
using ARM.UI;
using Npgsql;
using System.Security.Cryptography;
using System.Net.Mail;
using ARM.Properties;

namespace Common
{
    partial class dbManager
    {
        /// <returns>Возвращяет данные по групповым точкам и направлениям (без суммарки!)</returns>
        public List<FiderGrInfo> GetFiderDataGR(MailTaskRecord task, DateTime date, bool h25, bool showEmptyDailyData, int integration, 
            int dataKoef = 1, bool isForecast = false, List<string> addParams = null)
        {
            // Defaulting to an empty list means GetAddFiderParams below always receives a list,
            // never null.
            if (addParams == null)
            {
                addParams = new List<string>();
            }
            int idTask = task.TaskId;
            //дата запроса == дата начала выходного сообщения
            List<FiderGrInfo> lst = new List<FiderGrInfo>();
            double sumtails = 0;

            // The column expression depends on the task's loss and coefficient flags and is
            // written into the SQL below with the "gr." alias.
            string fieldDbName = GetDataField(task.UseLoss, task.LossOnly, task.UseKoef, "gr.", false, isForecast);
            string indexStr = string.Empty;
            int drIndCount;

            // The integration in minutes sets how stored half-hour indexes map to slots and where
            // the extra 25th-hour slots begin. 30 keeps ind as is (48 slots). 60 merges pairs, so
            // ind 3 and 4 give trunc(2/2)+1 = 2 and trunc(3/2)+1 = 2 (24 slots). 15 keeps the
            // half-hour ind and later splits each row in two. Any other value is logged and aborts
            // with an exception.
            switch (integration)
            {
                case 30: indexStr = "ind"; drIndCount = 48; break;
                case 60: indexStr = (ARM.Config.Instance.DB_TYPE == "MS") ? "round(((ind - 1) / 2) + 1, 0, 1)" : "trunc(((ind - 1) / 2) + 1)"; drIndCount = 24; break;
                case 15: indexStr = "ind"; drIndCount = 96; break;
                default: WWErrors.ToConsole(1, task.TransportId, CommonResource.logProcFiderData, integration.ToString(), ""); throw new Exception(CommonResource.logProcFiderDataAbort);
            }

            if (!task.IsFiderListFromRP && task.AutoCompensation)
            {
                const string query =
@"
select comp.* from ms_compensation comp, ms_archive arch 
where comp.src_idarc_ref = arch.idarc and arch.idtask = {0} and arch.dtdata >= {1} and arch.dtdata < {2} and comp.dst_idarc_ref is null
";
                var allData = dm.ExecQryNE(query, idTask, MainVar.DateToDateFormat(date.Date.AddDays(1 - date.Day)), MainVar.DateToDateFormat(date.Date.AddDays(1 - date.Day).AddMonths(1)));
                int idarc = 22;
                var fiderId = 379; var drId = 1;
                var rows = allData.Select($"fidersid = {fiderId} and directionid = {drId}");
                var comands = "";
                for (int i = 0; i < rows.Length; i++)
                {
                    Console.WriteLine(rows[i][0]);
                    var comp = double.Parse(rows[i][4]+"");

                    comands += string.Format("update ms_compensation set dst_idarc_ref = {0} where src_idarc_ref = {1} and fidersid = {2} and directionid = {3}; ", idarc, rows[i][0], fiderId, drId);
                }

                dm.ExecCommand(comands);
            }

            // The inner select scales and rounds each row, dividing by 1000 for MWt, including
            // zn1..zn4. The outer select sums real_val per direction and index, so at 60 minutes
            // two half-hours become one row. It also shifts dr back by SourceType so it is 1..4.
            // The doubled braces leave {0}..{2} for the later query call, which passes the meter
            // id, the day start and the next day's start. The autoread join reads values stamped
            // at the next day's start.
            string q = string.Format(@"
SELECT namefider, max(serial), {0} as ind, dr - {1} as dr, sum(real_val) as real_val, zn1, zn2, zn3, zn4{2}, max(rcode) as rcode
FROM
(
SELECT fid.namefider, schet.serial, gr.ind, gr.dr, cast({3}({4}{5}{6}{7}, {8}) as float) as real_val,
    auto.zn1{6} as zn1, auto.zn2{6} as zn2, auto.zn3{6} as zn3, auto.zn4{6} as zn4, h25, gr.rcode
FROM t_fiders fid, t_schet schet, d_gr30 gr
LEFT JOIN d_autoread auto ON auto.idfiders = gr.idfiders AND auto.dt = {{2}} AND auto.dr = gr.dr
WHERE gr.idfiders = {{0}} AND gr.dt >= {{1}} AND gr.dt < {{2}} AND fid.idfiders = gr.idfiders AND schet.idschet = {9}fgetidschet(gr.idfiders, gr.dt)
    AND schet.idfiders = gr.idfiders AND gr.rcode not in ({10}) AND gr.dr in ({11})
) a
GROUP BY dr, namefider, {0}, zn1, zn2, zn3, zn4{2}
ORDER BY dr, ind",
                indexStr, task.SourceType, (h25 ? ", h25" : string.Empty), StartRounding(task.RoundingType), ((ARM.Config.Instance.DB_TYPE == "MS") ? "" : "cast("),
            fieldDbName, task.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty, (ARM.Config.Instance.DB_TYPE == "MS") ? string.Empty : " as numeric)", FinishRounding(task.RoundingType, task.RoundingPlace),
            ARM.MainVar.FuncPrefix, NotAcceptableRcodeList, string.Join(", ", Drs1_4.Select(d => (d + task.SourceType).ToString())));

            // A task id of 0 skips everything and the method returns null.
            if (idTask != 0)
            {
                foreach (var fiderInfo in GetFidersInfoByTask(idTask, date, task.IsFiderListFromRP))
                {
                    var fider = fiderInfo;
                    //Чтобы не нагружать сеть много раз запрашивая одни и те же данные, напомним весь пул необходимых строк (на 1 счетчик)
                    //после прихода с сервера мы их фильтруем по заранее отсортированному списку и отдаем наверх
                    var rowsAll = dm.ExecQryNE(q, fider.FiderId, MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(date.AddDays(1))).Rows.Cast<DataRow>().ToList();

                    // This cursor persists across the direction loop. Each direction consumes its
                    // contiguous block of rows, so directions must be visited in the same
                    // ascending dr order as the query's ORDER BY.
                    int localIndWithH25 = 0;
                    int realInd = -1;
                    
                    // Calculated meters use their own direction list; all others use the four
                    // standard directions.
                    foreach (int dr in fider.FiderType == MainVar.FiderAccTypes.Calculated ? fider.Drs : Drs1_4.ToList())
                    {
                        // The meter's own direction and quadrant masks apply if any flag in them
                        // is non-zero; otherwise the task's masks do. These local masks are only
                        // used for the final inclusion test.
                        DirectionMask localDrMask = new[] { fider.DrMask.DrAPlus, fider.DrMask.DrAMinus, fider.DrMask.DrRPlus, fider.DrMask.DrRMinus }.Any(d => d != 0) ? fider.DrMask : task.DrMask;
                        QuadrantMask localQuadrantMask = new[] { fider.Quadrant.ROne, fider.Quadrant.RTwo, fider.Quadrant.RThree, fider.Quadrant.RFour }.Any(d => d != 0) ? fider.Quadrant : task.QuadrantMask;
                        sumtails = 0;
                        // With a tailed rounding type, FiderTailsCalculation must succeed and
                        // supplies the starting tail. If it fails, the direction is skipped in the
                        // else branch. For other rounding types the tail starts at 0.
                        if (!new ERoundType[] { ERoundType.TAILED_TRUNC, ERoundType.TAILED_MATH, ERoundType.TAILED_MATH_TRANSIT, ERoundType.INVERTED_TMT }.Contains(task.RoundingType) ||
                            FiderTailsCalculation(task, fider.FiderId, dr, date, out sumtails))
                        {
                            // 15-minute data needs the larger array because each half-hour row
                            // fills two quarter slots.
                            FiderGrInfo f = integration == 15 ? new FiderGrInfo(0, 100) : new FiderGrInfo(0, 50);

                            // When the meter names a donor direction and it differs from this one,
                            // the entry is flagged as not the donor.
                            if (fider.DonDr > 0 && fider.DonDr != dr)
                            {
                                f.DonDr = false;
                            }
                            f.CodeInMaket = fider.CodeInMaket;
                            f.FiderId = fider.FiderId;
                            f.Dr = dr;
                            f.SumVal = 0;
                            f.Object = task.ObjectId;
                            f.FiderName = fider.FiderName;
                            f.SerialNumber = fider.Serial;
                            f.SerialBilNumber = fider.SerialBil;
                            f.EICCode = fider.EICcode;
                            f.MeterTypeName = fider.MeterTypeName;
                            f.FiderType = fider.FiderType;
                            f.FiderTypeCalc = fider.FiderTypeCalc;
                            f.SortNum = fider.sortNum;
                            f.UseSufix = fider.UseSufix;
                            f.Koef = fider.Koef;

                            //Заполняем основное тело.
                            int localH25Ind = integration == 15 ? drIndCount / 2 : drIndCount;
                            // For calculated meters, rows whose dr is not in the meter's list are
                            // skipped so the cursor lands on a usable block.
                            while (localIndWithH25 < rowsAll.Count && fider.FiderType == MainVar.FiderAccTypes.Calculated && !fider.Drs.Contains(Convert.ToInt32(rowsAll[localIndWithH25]["dr"])))
                                localIndWithH25++;
                            // The loop stops at the first row of another dr, and both i and the
                            // shared cursor advance together.
                            for (int i = localIndWithH25; i < rowsAll.Count && dr == Convert.ToInt32(rowsAll[i]["dr"]); i++, localIndWithH25++)
                            {
                                #region Заполняем данные по разностям
                                // Each row overwrites the zn values with its non-null readings, so
                                // the last row of the direction wins. The autoread join gives the
                                // same values to every row of one dr.
                                if (!(rowsAll[i]["zn1"] is DBNull))
                                    f.Zn1 = Double.Parse(rowsAll[i]["zn1"].ToString());
                                if (!(rowsAll[i]["zn2"] is DBNull))
                                    f.Zn2 = Double.Parse(rowsAll[i]["zn2"].ToString());
                                if (!(rowsAll[i]["zn3"] is DBNull))
                                    f.Zn3 = Double.Parse(rowsAll[i]["zn3"].ToString());
                                if (!(rowsAll[i]["zn4"] is DBNull))
                                    f.Zn4 = Double.Parse(rowsAll[i]["zn4"].ToString());
                                #endregion

                                #region Подсчет номера в массиве
                                //Заполним получасовки используя естественную позицию часа в календаре.  Пример: 23 час = [46, 47]
                                if (!task.H25AtNaturalPosition || integration < 30)
                                {
                                    // End placement: the slot is ind-1, and rows flagged h25 go
                                    // after the normal day. At 30 minutes the first flagged row
                                    // goes to slot 48 and the next to 49. At 15 minutes
                                    // localH25Ind starts at 48, so a flagged row lands in quarter
                                    // slots 96 and 97.
                                    realInd = int.Parse(rowsAll[i]["Ind"].ToString()) - 1;
                                    if (h25 && Convert.ToInt32(rowsAll[i]["h25"]) == 1 && localH25Ind < f.ValLength)
                                        realInd = localH25Ind++;
                                }
                                else
                                {
                                    // Natural placement on a 25-hour day shifts rows after the
                                    // fourth hour, and all flagged rows, by one hour of slots. At
                                    // 30 minutes a normal ind 9 goes to 9-1+2 = 10, a normal ind 8
                                    // to 7, and a flagged ind 8 to 9, just after its first
                                    // occurrence.
                                    int h25Addition;
                                    if (h25)
                                        if (int.Parse(rowsAll[i]["Ind"].ToString()) > 240 / integration || Convert.ToInt32(rowsAll[i]["h25"]) == 1)
                                            h25Addition = 60 / integration;
                                        else
                                            h25Addition = 0;
                                    else
                                        h25Addition = 0;

                                    realInd = int.Parse(rowsAll[i]["Ind"].ToString()) - 1 + h25Addition;
                                }
                                #endregion

                                // Out-of-range slots and null values are dropped, and such slots
                                // keep DataPresent false.
                                if (realInd >= 0 && realInd < f.ValLength && rowsAll[i]["real_val"] != DBNull.Value)
                                {
                                    if (integration == 15)
                                    {
                                        double val = Convert.ToDouble(rowsAll[i]["real_val"]);
                                        // A half-hour value is split evenly: 3.0 with coefficient
                                        // 1 gives 1.5 in each quarter slot. Val is scaled and
                                        // RealVal is not. Each slot is rounded separately, sharing
                                        // the running tail in order.
                                        f.Val[realInd * 2].Val = f.Val[realInd * 2 + 1].Val = (val / 2) * dataKoef;
                                        f.Val[realInd * 2].RealVal = f.Val[realInd * 2 + 1].RealVal = val / 2;
                                        RoundProcessing(task.RoundingType, task.RoundingPlace, ref sumtails, ref f.Val[realInd * 2].Val);
                                        RoundProcessing(task.RoundingType, task.RoundingPlace, ref sumtails, ref f.Val[realInd * 2 + 1].Val);
                                        // The sum takes the scaled and rounded slot values, as
                                        // the other integrations do.
                                        f.SumVal += f.Val[realInd * 2].Val + f.Val[realInd * 2 + 1].Val;
                                        f.Val[realInd * 2 + 1].DataPresent = f.Val[realInd * 2].DataPresent = true;
                                        f.Val[realInd * 2].RCode = f.Val[realInd * 2 + 1].RCode = Convert.ToInt32(rowsAll[i]["rcode"]);
                                    }
                                    else
                                    {
                                        // RealVal keeps the raw value, while Val is scaled and
                                        // rounded. The tail carries from slot to slot, so changing
                                        // the slot order changes the rounded results.
                                        f.Val[realInd].Val = Convert.ToDouble(rowsAll[i]["real_val"]);
                                        f.Val[realInd].RealVal = f.Val[realInd].Val;

                                        if (dataKoef != 1)
                                            f.Val[realInd].Val = f.Val[realInd].Val * dataKoef;
                                        
                                        RoundProcessing(task.RoundingType, task.RoundingPlace, ref sumtails, ref f.Val[realInd].Val);
                                        f.SumVal += f.Val[realInd].Val;
                                        f.Val[realInd].DataPresent = true;
                                        f.Val[realInd].RCode = Convert.ToInt32(rowsAll[i]["rcode"]);
                                    }
                                }
                            }

                            // Если на этот день и на это направление имеются в наличии данные, то
                            // проверяем на полноту данных в d_gr30 и в d_autoread
                            if (IsDrQdUsed(fider.FiderId, date, task.DrMask, task.QuadrantMask, f.Dr))
                            {
                                if (task.TryToAccelerate)
                                    f.DataIntegrity = new SMaketProcessingResult { ReturnCode = eMaketReturnCode.DataOk, DataPercentage = 100 };
                                else
                                    DataConsistencyCheckFider(
                                        ref f.DataIntegrity, task.SendFullDataOnly, date, fider.FiderId, f.CodeInMaket, f.Dr,
                                        task.IdSession, integration, task.TransportId, fider.FiderType == MainVar.FiderAccTypes.Calculated, isForecast, task.SourceType
                                    );
                            }

                            // The meter's grouping is copied and extended. Dt and EIC go in as
                            // hash codes, and body is 0. The initializer adds keys, so a meter
                            // grouping that already holds one of these keys throws.
                            f.Grouping = new Dictionary<string, int>(fider.Grouping) { { "Dr", dr }, { "body", 0 }, { "Dt", date.GetHashCode() }, { "EIC", f.EICCode.GetHashCode() } };
                            if (dr >= 1 && dr <= 4)
                                f.Grouping.Add("EnergyType", (int)TemplateParser.GetEnergyType(dr));

                            // Missing NEK keys read as 0. NEK_Dr becomes NEK_IN when this dr
                            // matches the in direction, NEK_OUT when it matches the out direction,
                            // and 0 otherwise.
                            int nekIn, nekOut;
                            fider.Grouping.TryGetValue("NEK_IN", out nekIn);
                            fider.Grouping.TryGetValue("NEK_OUT", out nekOut);
                            f.Grouping.Add("NEK_Dr", nekIn == dr ? (int)NEKDrs.NEK_IN : (nekOut == dr ? (int)NEKDrs.NEK_OUT : 0));
                            
                            // Grouping values listed in NotGetGroupings are excluded. POSTACH,
                            // CompanyInfo and OSR fall back to 0 when absent.
                            f.AddParams = GetAddFiderParams(
                                fider.Grouping.Keys,
                                addParams, 
                                f.Grouping.Where(g => !NotGetGroupings.Contains(g.Key)).Select(g => g.Value),
                                date,
                                fider.Grouping.TryGetValue("POSTACH", out int idnumak) ? idnumak : 0,
                                fider.Grouping.TryGetValue("CompanyInfo", out int companyInfo) ? companyInfo : 0,
                                fider.Grouping.TryGetValue("OSR", out int res) ? res : 0);

                            // Дополним 25 ти часовое тело нулями, если день последний при переходе с летнего на зимнее
                            if (DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime)
                                == EDayLightSavingType.WinterToSummer)
                                switch (integration)
                                {
                                    // On the WinterToSummer day the fourth hour of the day is
                                    // marked missing. That is slots 12–15 at 15 minutes, 6–7 at
                                    // 30, and 3 at 60.
                                    case 15:
                                        f.Val[12].DataPresent = f.Val[13].DataPresent = f.Val[14].DataPresent = f.Val[15].DataPresent = false;
                                        break;
                                    case 30:
                                        f.Val[6].DataPresent = f.Val[7].DataPresent = false;
                                        break;
                                    case 60:
                                        f.Val[3].DataPresent = false;
                                        break;
                                    default:
                                        WWErrors.ToConsole(1, task.TransportId, CommonResource.logProcFiderData + "(1)", integration.ToString(), "");
                                        throw new Exception(CommonResource.logProcFiderDataAbort);
                                }

                            // Because && binds tighter than ||, calculated meters are always
                            // added. Others need the direction and quadrant in use under the local
                            // masks, plus MaskDirection's approval, and MaskDirection may rewrite
                            // f.Dr.
                            if(fider.FiderType == MainVar.FiderAccTypes.Calculated || IsDrQdUsed(fider.FiderId, date, localDrMask, localQuadrantMask, f.Dr, fider.drMeter) && MaskDirection(localDrMask, ref f.Dr))
                                lst.Add(f);
                        }
                        else
                        {
                            // Even when a direction is skipped, its rows must be consumed so the
                            // next direction's block starts at the cursor.
                            while (localIndWithH25 < rowsAll.Count && dr == Convert.ToInt32(rowsAll[localIndWithH25]["dr"]))
                                localIndWithH25++;
                        }
                    }
                }

                int[] arrGr = GetFidersGroupsByTask(idTask, false);
                // With INVERTED_TMT, group entries come from InvertedGrpCalculation and the method
                // returns right away, so the per-group query loop below does not run.
                if (task.RoundingType == ERoundType.INVERTED_TMT)
                {
                    var arrayListExibitLegacyName = new ArrayList();
                    InvertedGrpCalculation(task, date, 25, ref arrayListExibitLegacyName, true );
                    foreach (FiderGrUPPDInfo item in arrayListExibitLegacyName)
                    {
                        // Dr 0 marks a group entry. A slot counts as present only where its RCode
                        // equals 100.
                        FiderGrInfo newGroupDataEntry = new FiderGrInfo(0, 50);
                        newGroupDataEntry.CodeInMaket = item.ChannelStr;
                        newGroupDataEntry.FiderId = item.FidersId;
                        // The id found by channel code is what the completeness check uses for
                        // this group.
                        int index = GetFiderIDFromTaskByFiderByCodeinmaket(task.TaskId, item.ChannelStr, false, false);
                        newGroupDataEntry.Dr = 0;
                        newGroupDataEntry.SumVal = item.SumVal;
                        for (int i = 0; i < item.Val.Length; i++)
                        {
                            newGroupDataEntry.Val[i].DataPresent = item.RCode[i] == 100;
                            newGroupDataEntry.Val[i].Val = item.Val[i];
                        }

                        DataConsistencyCheckGr(ref newGroupDataEntry.DataIntegrity, task.SendFullDataOnly, date, index, task.IdSession, task.TransportId);
                        lst.Add(newGroupDataEntry);
                    }
                    return lst.OrderBy(a => a.SortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList();
                }
                foreach (int gr in arrGr)
                {
                    sumtails = 0;
                    // Groups follow the same rule as meters: a tailed rounding type needs
                    // GroupsTailsCalculation to succeed and supply the starting tail.
                    if (task.RoundingType != ERoundType.TAILED_TRUNC && task.RoundingType != ERoundType.TAILED_MATH &&
                        task.RoundingType != ERoundType.TAILED_MATH_TRANSIT && task.RoundingType != ERoundType.INVERTED_TMT ||
                        GroupsTailsCalculation(task, gr, date, integration, out sumtails))
                    {
                        // The rows are read back from the "d_GRg" table of dbSet after the query
                        // call.
                        string q1 = getGrSelect(task, true, true, MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(date.AddDays(1)), gr, integration); ;
                        dmExecQry(dbSet, "d_GRg", q1); 
                        DataRowCollection rows = dbSet.Tables["d_GRg"].Rows;

                        int localInd;
                        FiderGrInfo f = new FiderGrInfo(0, 50);
                        f.CodeInMaket = GetFiderNameFromTask(idTask, gr, false);
                        f.FiderId = gr;
                        f.Dr = 0;
                        f.SumVal = 0;

                        // Extra 25th-hour rows for the group start right after the normal day's
                        // slots.
                        int localH25Ind = drIndCount;

                        //Заполняем основное тело.
                        foreach (DataRow row in rows)
                        {
                            localInd = int.Parse(row["Ind"].ToString()) - 1;
                            if (h25 && int.Parse(row["h25"].ToString()) == 1 && localH25Ind < f.ValLength)
                                localInd = localH25Ind++;

                            if (localInd >= 0 && localInd < f.ValLength)
                            {
                                // A row with ValAcceptible 0 still fills its slot with 0 and
                                // passes it through rounding, so the tail can still carry. The
                                // slot counts as present when dip is 100, or whenever full data is
                                // not required.
                                if (int.Parse(row["ValAcceptible"].ToString()) == 0)
                                {
                                    f.Val[localInd].Val = 0;
                                    RoundProcessing(task.RoundingType, task.RoundingPlace, ref sumtails, ref f.Val[localInd].Val);
                                    f.SumVal += f.Val[localInd].Val;
                                    f.Val[localInd].DataPresent = (Double.Parse(row["dip"].ToString()) == 100 || !task.SendFullDataOnly);
                                }
                                else if (!(row["real_val"] is DBNull))
                                {
                                    f.Val[localInd].Val = double.Parse(row["real_val"].ToString());
                                    f.Val[localInd].RealVal = f.Val[localInd].Val;
                                    if (dataKoef != 1.0)
                                        f.Val[localInd].Val = f.Val[localInd].Val * dataKoef;
                                    // Negative values are clamped to 0 only when the row asks for
                                    // it, after scaling and before rounding.
                                    if (int.Parse(row["NegativeToZero"].ToString()) == 1 && f.Val[localInd].Val < 0)
                                        f.Val[localInd].Val = 0;
                                    RoundProcessing(task.RoundingType, task.RoundingPlace, ref sumtails, ref f.Val[localInd].Val);
                                    f.SumVal += f.Val[localInd].Val;
                                    f.Val[localInd].DataPresent = (Double.Parse(row["dip"].ToString()) == 100 || !task.SendFullDataOnly);
                                }
                            }
                        }

                        DataConsistencyCheckGr(ref f.DataIntegrity, task.SendFullDataOnly, date, gr, task.IdSession, task.TransportId);
                        lst.Add(f);
                    }
                }

                // Meters and groups are sorted together: by SortNum, then FiderId, then Dr.
                return lst.OrderBy(a => a.SortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList();
            }
            return null;
        }
    }
}
