/*
 * Builds SQL text batches that write converted fider data into the archive, and reads extra node
 * and organisation parameters for report groupings, as part of dbManager. Each archive builder
 * returns an empty string when IsUseMsArchiveData is false. Otherwise it formats the shared
 * DataArchReq template once per stored value and concatenates the results into one string for the
 * caller to run. GetAddFiderParams assembles a UNION query over the configuration tree from the
 * requested groupings, parameter names and node ids, then adds organisation parameters through
 * GetOrgParams. The GetFiderDataGR overload here shifts a day's interval data by a number of
 * hours: it blanks the leading slots of the requested day and, unless told to stop at day end,
 * appends the next day's leading slots.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ARM;

namespace Common
{
    partial class dbManager
    {
        #region Формирование запросов
        
        #region Формирование запроса на запись сформированных данных в БД.
        /// <summary>
        /// Формирование запроса на запись сформированных данных для ежедневных данных.
        /// </summary>
        /// <param name="inFidersList">
        /// Список фидеров информационных полей с преобразованыыми данными.
        /// </param>
        /// <param name="inTask">
        /// Информация об задании.
        /// </param>
        /// <param name="inDataCnt">
        /// количество получаемых строк
        /// </param>
        /// <returns>
        /// Запрос на запись сформированных данных в БД.
        /// </returns>
        public string setArchivDataGPRequest(List<FiderGrInfo> inFidersList, MailTaskRecord inTask, int inDataCnt)
        {
            // Archive writing is switched on or off by IsUseMsArchiveData, and an empty string
            // means there is nothing for the caller to execute.
            if (!IsUseMsArchiveData())
            {
                return string.Empty;
            }
            StringBuilder Result = new StringBuilder();
            // Only interval counts of 25 and 50 build a batch, and any other value falls to the
            // default branch.
            switch (inDataCnt)
            {
                case 25:
                case 50:
                    // Each fider yields inDataCnt + 1 rows. The first has slot index 0 and carries
                    // the daily SumVal with code 0, and one row follows per interval. All rows
                    // share the key made of CodeInMaket followed by Dr. A decimal comma from
                    // ToString is replaced with a dot so the number reads as a SQL literal.
                    foreach (var fider in inFidersList)
                    {
                        // устанавливаем признак итогового значения за сутки для всех
                        Result.Append(
                            string.Format(
                                ARM.Program.dbManager.DataArchReq,
                                inTask.IdSession,
                                fider.CodeInMaket.ToString() + fider.Dr,
                                0,
                                fider.SumVal.ToString().Replace(',', '.'),
                                0,
                                fider.FiderId,
                                fider.Dr
                                )
                            );
                        // The slot index is i + inDataCnt - 24. With 25 values the indices run
                        // 1..25. With 50 values, i=0 gives 26 and i=49 gives 75, so the two
                        // layouts use disjoint index ranges above the sum row at 0. Val must hold
                        // at least inDataCnt entries, or the indexer throws.
                        for (int i = 0; i < inDataCnt; i++)
                        {
                            Result.Append(
                                string.Format(
                                    ARM.Program.dbManager.DataArchReq,
                                    inTask.IdSession,
                                    fider.CodeInMaket.ToString() + fider.Dr,
                                    i + inDataCnt - 24,
                                    fider.Val[i].Val.ToString().Replace(',', '.'),
                                    fider.Val[i].RCode,
                                    fider.FiderId,
                                    fider.Dr
                                )
                            );
                        }
                    }
                    // All fiders go into one concatenated batch, and an empty fider list gives an
                    // empty string, the same as the disabled case.
                    return Result.ToString();
                default:
                    // For any other count, the returned string is the logErrParam message filled
                    // with the parameter name and a method name, not a query.
                    return string.Format(ARM.Properties.CommonResource.logErrParam, "inDataCnt", "setArchivDataRequest");
            }
        }

        /// <summary>
        /// Формирование запроса на запись сформированных данных для УППД.
        /// </summary>
        /// <param name="inFidersList">
        /// Список фидеров информационных полей УППД с преобразованыыми данными.
        /// </param>
        /// <param name="inTask">
        /// Информация об задании.
        /// </param>
        /// <param name="inDataCnt">
        /// количество получаемых строк
        /// </param>
        /// <returns>
        /// Запрос на запись сформированных данных в БД.
        /// </returns>
        public string setArchivDataGPRequest(System.Collections.ArrayList inFidersList, MailTaskRecord inTask, int inDataCnt)
        {
            if (!IsUseMsArchiveData())
            {
                return string.Empty;
            }
            StringBuilder Result = new StringBuilder();
            switch (inDataCnt)
            {
                case 25:
                case 50:
                    // The foreach casts each ArrayList element to FiderGrUPPDInfo, so an element
                    // of another type throws InvalidCastException.
                    foreach (FiderGrUPPDInfo fider in inFidersList)
                    {
                        // Dr may be negative here, and its absolute value is used both in the key
                        // and as the last template argument. For example, Channel 7 with Dr -3
                        // gives the key "73" and the Dr argument 3.
                        int myDr = Math.Abs(fider.Dr);
                        // устанавливаем признак итогового значения за сутки для всех
                        Result.Append(
                            string.Format(
                                ARM.Program.dbManager.DataArchReq,
                                inTask.IdSession,
                                fider.Channel.ToString() + myDr.ToString(),
                                0,
                                fider.SumVal.ToString().Replace(',', '.'),
                                0,
                                fider.FidersId,
                                myDr
                                )
                            );
                        // Slot indices follow the same i + inDataCnt - 24 rule as the list
                        // overload, with values and codes taken from the parallel Val and RCode
                        // arrays.
                        for (int i = 0; i < inDataCnt; i++)
                        {
                            // Interval rows enter the batch only for a positive FidersId, while
                            // the sum row above is appended regardless of FidersId.
                            if (fider.FidersId > 0)
                            {
                                Result.Append(
                                    string.Format(
                                        ARM.Program.dbManager.DataArchReq,
                                        inTask.IdSession,
                                        fider.Channel.ToString() + myDr.ToString(),
                                        i + inDataCnt - 24,
                                        fider.Val[i].ToString().Replace(',', '.'),
                                        fider.RCode[i],
                                        fider.FidersId,
                                        myDr
                                    )
                                );
                            }
                            else
                            {
                                // For a non-positive FidersId, the formatted row goes to
                                // WWErrors.ToConsole at level 1 with the logAddArchiveDataError
                                // message instead of the batch. The value there is not
                                // comma-replaced.
                                WWErrors.ToConsole(1, inTask.TransportId, ARM.Properties.CommonResource.logAddArchiveDataError,
                                    string.Format(
                                        ARM.Program.dbManager.DataArchReq,
                                        inTask.IdSession,
                                        fider.Channel.ToString() + myDr.ToString(),
                                        i + inDataCnt - 24,
                                        fider.Val[i].ToString(),
                                        fider.RCode[i],
                                        fider.FidersId,
                                        myDr
                                    )
                                );
                            }
                        }
                    }
                    return Result.ToString();
                default:
                    return string.Format(ARM.Properties.CommonResource.logErrParam, "inDataCnt", "setArchivDataRequest");
            }
        }



        /// <summary>
        /// Формирование запроса на запись сформированных данных для АВТООПРОСа.
        /// </summary>
        /// <param name="inFidersList">
        /// Список фидеров информационных полей УППД с преобразованыыми данными.
        /// </param>
        /// <param name="inTask">
        /// Информация об задании.
        /// </param>
        /// <returns>
        /// Запрос на запись сформированных данных в БД.
        /// </returns>
        public string setArchivDataAutoreadRequest(List<fiders_AUTOREAD_info> inFidersList, MailTaskRecord inTask)
        {
            // This builder has no count check, and each fider always produces exactly four rows.
            if (!IsUseMsArchiveData())
            {
                return string.Empty;
            }
            StringBuilder Result = new StringBuilder();
            foreach (fiders_AUTOREAD_info fider in inFidersList)
            {
                // The slot indices are the DataSource ZN1..ZN4 enum values. Each value is
                // formatted with the task's NumberMask before the decimal comma is replaced, and
                // the key is SerialNumber followed by Dr.
                string InsertStr1 = string.Format(
                            ARM.Program.dbManager.DataArchReq,
                            inTask.IdSession,
                            fider.SerialNumber + fider.Dr,
                            (int)DataSource.ZN1,
                            fider.Zn1.ToString(inTask.NumberMask).Replace(',', '.'),
                            0,
                            fider.FiderId,
                            fider.Dr
                            );
                string InsertStr2 = string.Format(
                            ARM.Program.dbManager.DataArchReq,
                            inTask.IdSession,
                            fider.SerialNumber + fider.Dr,
                            (int)DataSource.ZN2,
                            fider.Zn2.ToString(inTask.NumberMask).Replace(',', '.'),
                            0,
                            fider.FiderId,
                            fider.Dr
                            );
                string InsertStr3 = string.Format(
                            ARM.Program.dbManager.DataArchReq,
                            inTask.IdSession,
                            fider.SerialNumber + fider.Dr,
                            (int)DataSource.ZN3,
                            fider.Zn3.ToString(inTask.NumberMask).Replace(',', '.'),
                            0,
                            fider.FiderId,
                            fider.Dr
                            );
                string InsertStr4 = string.Format(
                            ARM.Program.dbManager.DataArchReq,
                            inTask.IdSession,
                            fider.SerialNumber + fider.Dr,
                            (int)DataSource.ZN4,
                            fider.Zn4.ToString(inTask.NumberMask).Replace(',', '.'),
                            0,
                            fider.FiderId,
                            fider.Dr
                            );
                // The four rows are appended per fider in ZN1 to ZN4 order.
                Result.Append(InsertStr1 + InsertStr2 + InsertStr3 + InsertStr4);
            }
            return Result.ToString();
        }

        #endregion

        #endregion

        #region Данные об организациях

        #region Добавить параметры фидера
        /// <summary>
        /// Запросить доп. информацию для получаемых групп
        /// </summary>
        public List<AddParam> GetAddFiderParams(
            IEnumerable<string> groupings,
            IEnumerable<string> valueDenoms,
            IEnumerable<int> nodeIds,
            DateTime date,
            int postachId = 0,
            int companyId = 0,
            int osrId = 0
            )
        {
            // The Dt parameter carrying the requested date is always the first element, even when
            // no query runs.
            List<AddParam> addParams = new List<AddParam>
            {
                new AddParam("Dt", "Dt", date, date, 0)
            };
            // If any of the three filters is null or empty, no query is run and the list holds
            // only Dt.
            if (groupings == null || groupings.Count() == 0
                || valueDenoms == null || valueDenoms.Count() == 0
                || nodeIds == null || nodeIds.Count() == 0)
            {
                return addParams;
            }
            // The query's CASE reports CALCDATA nodes as FIDER, so a FIDER request also adds
            // CALCDATA to the typedenom filter of the third SELECT.
            if (groupings.Contains("FIDER") && !groupings.Contains("CALCDATA"))
            {
                groupings = groupings.Union(new[] { "CALCDATA" });
            }
            // The placeholders are: {0} the date literal from DateToDateFormat, {1} the
            // comma-separated node ids, {2} FuncPrefix before the nodeparam function, {3} the
            // groupings passed through Qt, and {4} the value names passed through Qt. The first
            // SELECT always returns each node's sortnum as an INT parameter named SortNum, dated
            // with the requested date.
            string qry = @"
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, 'SortNum' as paramdenom, cast(t.sortnum as varchar) as paramval, 'INT' as type, {0} as dateval
FROM t_conftree t WHERE idnode in ({1})";
            // Name comes straight from nodename, typed STR and dated with the requested date.
            if (valueDenoms.Contains("Name"))
            {
                qry += @"
UNION ALL
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, 'Name' as paramdenom, cast(t.nodename as varchar) as paramval, 'STR' as type, {0} as dateval
FROM t_conftree t WHERE idnode in ({1})";
            }
            // Every other requested name is read through the nodeparam function for the date. It
            // is limited to parameters stored for the node in t_nodeparam and allowed for its type
            // in sp_typenodeparamset, and it is typed by sp_typenodeparam.
            if (valueDenoms.Any(s => s != "Name"))
            {
                qry += @"
UNION ALL
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, p.paramdenom, {2}nodeparam(t.idnode, p.paramdenom, {0}) as paramval, s.paramtype, p.dateval
FROM t_conftree t, t_nodeparam p, sp_typenodeparam s, sp_typenodeparamset st
WHERE t.typedenom in ({3}) AND t.idnode = p.idnode AND s.paramdenom = p.paramdenom AND t.typedenom = st.typedenom
AND s.paramdenom = st.paramdenom AND p.paramdenom in ({4}) AND p.idnode in ({1})";
            }
            // Groupings here already include CALCDATA when it was added above. The same date
            // literal and node list fill every SELECT.
            qry = string.Format(qry
                , ARM.MainVar.DateToDateFormat(date)
                , string.Join(", ", nodeIds.Select(v => v.ToString()))
                , ARM.MainVar.FuncPrefix
                ,string.Join(", ", groupings.Select(k => k.Qt()))
                , string.Join(", ", valueDenoms.Select(d => d.Qt()))
                );
            var dt = dm.ExecQryNE(qry);
            // Each result row becomes an AddParam from typedenom, paramdenom, paramval and
            // dateval, and a NULL dateval falls back to the requested date.
            addParams.AddRange(dt.Rows.Cast<DataRow>().Select(dr => new AddParam(Convert.ToString(dr["typedenom"]), Convert.ToString(dr["paramdenom"]), dr["paramval"], dr["dateval"] == DBNull.Value ? date : Convert.ToDateTime(dr["dateval"]))));
            // Organisation parameters are added only when their grouping is requested and the
            // matching id is positive, so the default of 0 skips each of the three.
            if (groupings.Contains("POSTACH") && postachId > 0)
            {
                addParams.AddRange(GetOrgParams(postachId, "POSTACH", date));
            }
            if (groupings.Contains("CompanyInfo") && companyId > 0)
            {
                addParams.AddRange(GetOrgParams(companyId, "CompanyInfo", date));
            }
            if (groupings.Contains("OSR") && osrId > 0)
            {
                addParams.AddRange(GetOrgParams(osrId, "OSR", date));
            }
            return addParams;
        }
        #endregion

        #region Получить данные по интегральным значениям для фидеров
        /// <summary>
        /// Информация по интегральным данным 
        /// </summary>
        /// <param name="task">
        /// Информация об задании
        /// </param>
        /// <param name="date">
        /// Дата данных
        /// </param>
        /// <param name="showEmptyDailyData">
        /// Отображение полностью чистых данных за сутки
        /// </param>
        /// <param name="integration">
        /// Производить интегрирование данных 0 - без интегрирования, 15 - с 15 мин интегрированием 
        /// и 30 - с 30 мин интегрированием
        /// </param>
        /// <param name="isForecast">
        /// Использовать интервал +1 час при Обороте ИП с 15 мин интегрированием
        /// </param>
        /// <returns>
        /// Информация по интегральным данным 
        /// </returns>
        public List<FiderGrInfo> GetFiderDataGR(MailTaskRecord task, DateTime date, bool h25, bool showEmptyDailyData
            , int integration, int dataKoef, bool isForecast, List<string> addParams, double grHoursShift, bool toDayEnd)
        {
            // The base day comes from the eight-argument overload, and with no hour shift it is
            // returned unchanged.
            var result = GetFiderDataGR(task, date, h25, showEmptyDailyData, integration, dataKoef, isForecast, addParams);
            if (grHoursShift == 0)
            {
                return result;
            }
            foreach (FiderGrInfo tmpFiderGrInfo in result)
            {
                // The number of slots per shift depends on the interval: 30-minute data has two
                // slots per hour, 15-minute data has four, and anything else has one. For example,
                // grHoursShift 3 with integration 30 clears slots 0..5 of every fider on the
                // requested day, marking them absent with zero values and empty text. The slot
                // count must not exceed Val.Length.
                for (int i = 0; i < (integration == 30 ? grHoursShift * 2 : (integration == 15 ? grHoursShift * 4 : (int)grHoursShift)); i++)
                {
                    tmpFiderGrInfo.Val[i].DataPresent = false;
                    tmpFiderGrInfo.Val[i].RealVal = tmpFiderGrInfo.Val[i].Val = 0;
                    tmpFiderGrInfo.Val[i].StrVal = string.Empty;
                }
            }

            // With toDayEnd, the window stops at midnight, so only the requested day with its
            // leading slots blanked is returned.
            if (toDayEnd)
            {
                return result;
            }
            // Otherwise the next day is loaded with the same settings, and for each fider every
            // slot from the shift count onward is blanked. This keeps only the shifted hours, so a
            // shift of 3 at 30 minutes keeps slots 0..5 of the next day.
            var nextDayResult = GetFiderDataGR(task, date.AddDays(1), h25, showEmptyDailyData, integration, dataKoef, isForecast, addParams);
            foreach (FiderGrInfo tmpFiderGrInfo in nextDayResult)
            {
                for (int i = (integration == 30 ? (int)(grHoursShift * 2) : (integration == 15 ? (int)(grHoursShift * 4) : (int)grHoursShift)); i < tmpFiderGrInfo.Val.Length; i++)
                {
                    tmpFiderGrInfo.Val[i].DataPresent = false;
                    tmpFiderGrInfo.Val[i].RealVal = tmpFiderGrInfo.Val[i].Val = 0;
                    tmpFiderGrInfo.Val[i].StrVal = string.Empty;
                }
            }
            // The next day's entries are appended after the requested day's instead of being
            // merged, so the list holds two entries per fider present on both days.
            result.AddRange(nextDayResult);
            return result;
        }
        #endregion
        #endregion
    }
}
