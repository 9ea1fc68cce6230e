/*
 * Reads per-meter interval energy data for a mail task, turns it into lists of `FiderGrInfo`
 * records and builds the text of archive requests for autoread register values. The main
 * `GetFiderDataGR` runs one SQL query per meter. It places each returned row into a fixed slot
 * array, with an extra-hour position on 25-hour days, and carries a rounding remainder from one
 * slot to the next. It then attaches grouping keys and the extra parameters that
 * `GetAddFiderParams` loads for them. Group channels follow, either from `InvertedGrpCalculation`
 * or from `getGrSelect` queries. The overload with an hour shift calls the main method for the
 * given day and the next one, and blanks the slots outside the shifted window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;

using ARM;

namespace Common
{
    partial class dbManager
    {
        /// <summary>
        /// Returns an empty string when `IsUseMsArchiveData` is false, and also when the list is
        /// empty. Otherwise it concatenates four `DataArchReq` fragments per meter, one each for
        /// `Zn1`, `Zn2`, `Zn3` and `Zn4`, paired with the constant codes 76, 77, 78 and 79 in that
        /// order.
        /// </summary>
        public string setArchivDataAutoreadRequest (List<fiders_AUTOREAD_info> inFidersList, MailTaskRecord inTask)
        {
            if (IsUseMsArchiveData () == false) {
                return string.Empty;
            }

            StringBuilder sBld = new StringBuilder ();

            foreach (fiders_AUTOREAD_info fiderAUTOREADinfo in inFidersList) {
                // Each value is formatted with the task's `NumberMask`, and any decimal comma is
                // replaced with a dot so the fragment carries a dot-separated number whatever the
                // culture. For example, 12,5 becomes 12.5.
                sBld.Append (string.Format (ARM.Program.dbManager.DataArchReq
                    , inTask.IdSession, fiderAUTOREADinfo.SerialNumber + fiderAUTOREADinfo.Dr, 76, fiderAUTOREADinfo.Zn1.ToString (inTask.NumberMask).Replace (',', '.'), 0, fiderAUTOREADinfo.FiderId, fiderAUTOREADinfo.Dr));
                sBld.Append (string.Format (ARM.Program.dbManager.DataArchReq, inTask.IdSession, fiderAUTOREADinfo.SerialNumber + fiderAUTOREADinfo.Dr, 77, fiderAUTOREADinfo.Zn2.ToString (inTask.NumberMask).Replace (',', '.'), 0, fiderAUTOREADinfo.FiderId, fiderAUTOREADinfo.Dr));
                sBld.Append (string.Format (ARM.Program.dbManager.DataArchReq, inTask.IdSession, fiderAUTOREADinfo.SerialNumber + fiderAUTOREADinfo.Dr, 78, fiderAUTOREADinfo.Zn3.ToString (inTask.NumberMask).Replace (',', '.'), 0, fiderAUTOREADinfo.FiderId, fiderAUTOREADinfo.Dr));
                sBld.Append (string.Format (ARM.Program.dbManager.DataArchReq, inTask.IdSession, fiderAUTOREADinfo.SerialNumber + fiderAUTOREADinfo.Dr, 79, fiderAUTOREADinfo.Zn4.ToString (inTask.NumberMask).Replace (',', '.'), 0, fiderAUTOREADinfo.FiderId, fiderAUTOREADinfo.Dr));
            }

            return sBld.ToString ();
        }
        /// <summary>
        /// Получение кортежей для параметров передаваемых в шлюз
        /// </summary>
        /// <param name="groupings">Кортежи по группировке списка точек учёта</param>
        /// <param name="valueDenoms">Обозначения типов параметров</param>
        /// <param name="nodeIds">Список ID каналов/точек учёта</param>
        /// <param name="date">Дата</param>
        /// <param name="postachId">ID поставщика для группировки</param>
        /// <param name="companyId">ID субъекта для группировки</param>
        /// <param name="osrId">ID ОСР для грпппировки</param>
        public List<AddParam> GetAddFiderParams (IEnumerable<string> groupings, IEnumerable<string> valueDenoms, IEnumerable<int> nodeIds, DateTime date, int postachId = 0, int companyId = 0, int osrId = 0)
        {
            // The "Dt" parameter is added first and is returned even when nothing else can be
            // looked up, so callers always get at least the date.
            var paramList = new List<AddParam> { new AddParam("Dt", "Dt", date, date) };
            // `Count()` on these `IEnumerable` arguments enumerates them. An empty or null
            // groupings, value list or node list ends the method with only the date parameter.
            if (groupings == null || groupings.Count() == 0
                || valueDenoms == null || valueDenoms.Count() == 0
                || nodeIds == null || nodeIds.Count() == 0)
                return paramList;

            // Calculated channels are stored under `CALCDATA`. Adding it whenever `FIDER` is asked
            // for pulls them in too, and the `CASE` in each `SELECT` reports them back as `FIDER`.
            if (groupings.Contains("FIDER") && !groupings.Contains("CALCDATA")) //Добавляем как каналы таблицы линий, так и вычисляемых показателей
                groupings = groupings.Union(new[] { "CALCDATA" });

            // Placeholders filled below: {0} is the date literal, {1} the comma-joined node ids,
            // {2} the function prefix, {3} the quoted groupings and {4} the quoted value names.
            // The first branch always returns a `SortNum` row for each matching node.
            var qry = @"
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, 'SortNum' as paramdenom, cast(t.sortnum as varchar) as paramval, 'INT' as type, {0} as dateval
FROM t_conftree t WHERE idnode in ({1})";

            // A "Name" request is served straight from `t_conftree.nodename` rather than from the
            // node parameter tables.
            if (valueDenoms.Contains("Name"))
                qry += @"
UNION ALL
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, 'Name' as paramdenom, cast(t.nodename as varchar) as paramval, 'STR' as type, {0} as dateval
FROM t_conftree t WHERE idnode in ({1})";

            // Any requested name other than "Name" triggers a lookup of the node parameters valid
            // at the date. Only parameters allowed for the node's type by `sp_typenodeparamset`
            // are returned.
            if (valueDenoms.Any(s => s != "Name"))
                qry += @"
UNION ALL
SELECT CASE t.typedenom WHEN 'CALCDATA' THEN 'FIDER' ELSE t.typedenom END as typedenom, p.paramdenom, {2}nodeparam(t.idnode, p.paramdenom, {0}) as paramval, s.paramtype, p.dateval
FROM t_conftree t, t_nodeparam p, sp_typenodeparam s, sp_typenodeparamset st
WHERE t.typedenom in ({3}) AND t.idnode = p.idnode AND s.paramdenom = p.paramdenom AND t.typedenom = st.typedenom
AND s.paramdenom = st.paramdenom AND p.paramdenom in ({4}) AND p.idnode in ({1})";

            qry = string.Format (qry, MainVar.DateToDateFormat (date), string.Join (", ", nodeIds.Select (v => v.ToString ()))
                , MainVar.FuncPrefix, string.Join (", ", groupings.Select (k => k.Qt ())), string.Join (", ", valueDenoms.Select (d => d.Qt ())));
            // Each result row becomes an `AddParam` of type, name, value and the row's own
            // `dateval`. These are appended after the "Dt" entry.
            paramList.AddRange (dm.ExecQryNE (qry).Rows.Cast<DataRow> ().Select (x => new AddParam (x["typedenom"].ToString (), x["paramdenom"].ToString (), x["paramval"], Convert.ToDateTime (x["dateval"]))));

            // One `ParamsContext` is passed by `ref` to all three company lookups, so anything one
            // lookup stores in it is visible to the later ones. Each lookup runs only when its
            // grouping is present and its id is positive.
            var context = new ParamsContext { date = date };
            if (groupings.Contains ("POSTACH") && postachId > 0)
                paramList.AddRange (GetCompanyAddParams (postachId, "POSTACH", ref context));
            if (groupings.Contains ("CompanyInfo") && companyId > 0)
                paramList.AddRange (GetCompanyAddParams (companyId, "CompanyInfo", ref context));
            if (groupings.Contains ("OSR") && osrId > 0)
                paramList.AddRange (GetCompanyAddParams (osrId, "OSR", ref context));

            return paramList;
        }

        /// <summary>
        /// Fetches one day of data, then shifts the reporting window by `grHoursShift` hours. The
        /// leading slots of this day are blanked, and unless `toDayEnd` is set, the next day is
        /// fetched with only its leading slots kept.
        /// </summary>
        public List<FiderGrInfo> GetFiderDataGR(MailTaskRecord task, DateTime date, bool h25, bool showEmptyDailyData, int integration, int dataKoef, bool isForecast, List<string> addParams, double grHoursShift, bool toDayEnd)
        {
            List<FiderGrInfo> grInfo =  GetFiderDataGR(task, date, h25, showEmptyDailyData, integration, dataKoef, isForecast, addParams);
            
            // A zero shift returns the plain day unchanged and skips the second database round
            // trip.
            if (grHoursShift == 0)
                return grInfo;

            foreach (FiderGrInfo val in grInfo)
            {
                // The number of slots cleared is the shift times the number of intervals per hour.
                // For a 30-minute step and a 2-hour shift, slots 0 to 3 are emptied, so they no
                // longer count as present values.
                for (int i = 0; i < (integration == 30 ? grHoursShift * 2 : integration == 15 ? grHoursShift * 4 : (int)grHoursShift); i++)
                {
                    val.Val[i].DataPresent = false;
                    val.Val[i].RealVal = val.Val[i].Val = 0;
                    val.Val[i].StrVal = string.Empty;
                }
            }

            // With `toDayEnd` the window stops at midnight, so only the truncated current day is
            // returned.
            if (toDayEnd)
                return grInfo;

            // The next day's records start from a fresh call, so they carry their own grouping and
            // integrity data.
            DateTime benchMark = date.AddDays(1);
            List<FiderGrInfo> neighInfo = GetFiderDataGR(task, benchMark, h25, showEmptyDailyData, integration, dataKoef, isForecast, addParams);
            foreach (FiderGrInfo val in neighInfo)
            {
                // The start index uses the same intervals-per-hour rule as the clearing loop
                // above. With a 30-minute step and a 2-hour shift, slots 4 and up of the next day
                // are emptied, and only its first two hours survive.
                for (int i = integration == 30 ? (int)(grHoursShift * 2) : integration == 15 ? (int)(grHoursShift * 4) : (int)grHoursShift; i < val.Val.Length; i++)
                {
                    val.Val[i].DataPresent = false;
                    val.Val[i].RealVal = val.Val[i].Val = 0;
                    val.Val[i].StrVal = string.Empty;
                }
            }
            // Next-day records are appended as separate entries after the current day's, not
            // merged into them. Callers see two records per meter and direction.
            grInfo.AddRange(neighInfo);
            return grInfo;
        }

        /// <summary>
        /// Получение списка почасовых данных
        /// </summary>
        public List<FiderGrInfo> GetFiderDataGR (MailTaskRecord task, DateTime date, bool h25, bool showEmptyDailyData, int integration, int dataKoef = 1, bool isForecast = false, List<string> addParams = null)
        {
            // A null `addParams` is replaced so later calls to `GetAddFiderParams` always get a
            // list.
            if (addParams == null) addParams = new List<string>();
            int taskId = task.TaskId;
            List<FiderGrInfo> fiderGrInfos = new List<FiderGrInfo>();
            var digitDalance = 0d;

            // Builds the SQL value expression over the `gr.` alias according to the task's loss,
            // coefficient and forecast settings. It is inserted into the main query as `real_val`.
            string strAutoreadDataField = GetDataField(task.UseLoss, task.LossOnly, task.UseKoef, "gr.", false, isForecast);
            string indField = string.Empty;
            int digits;

            // `d_gr30` holds half-hour rows. `digits` is the number of slots in a normal day at
            // the chosen step, and the extra-hour slots on a 25-hour day are placed from that
            // index on.
            switch (integration) {
                case 30: indField = "ind"; digits = 48; break;
                // For hourly output, half-hour indexes are paired by truncation: `ind` 1 and 2
                // give 1, and 3 and 4 give 2. The `GROUP BY` on this expression then sums each
                // pair into one hour.
                case 60: indField = (ARM.Config.Instance.DB_TYPE == "MS" ? "round(((ind - 1) / 2) + 1, 0, 1)" : "trunc(((ind - 1) / 2) + 1)"); digits = 24; break;
                // A 15-minute step still reads half-hour rows. Each row is split into two
                // quarter-hour slots further down.
                case 15: indField = "ind"; digits = 96; break;
                // Any other integration step is logged and aborts the whole read with an
                // exception.
                default: WWErrors.ToConsole (1, task.TransportId, ARM.Properties.CommonResource.logProcFiderData, integration, ""); throw new Exception (ARM.Properties.CommonResource.logProcFiderDataAbort);
            }

            string qry;

            // When the meter list does not come from RP and auto-compensation is on, open
            // compensations for this task's current month are bound to this session before data is
            // read.
            if ((task.IsFiderListFromRP == false) && task.AutoCompensation)
            {
                // First day of the month: for a date on the 17th, `AddDays(1 - 17)` moves back 16
                // days to the 1st. The query window runs from there up to the first day of the
                // next month.
                DateTime begDate = date.Date.AddDays(1 - date.Day);
                DataSet m_ds = new DataSet();
                string sqlSelCompensations = @"
select comp.* from ms_compensation comp, ms_archive arch 
where comp.src_idarc_ref = arch.idarc and arch.idtask = {0} and arch.dtdata >= {1} and arch.dtdata < {2} and comp.dst_idarc_ref is null
";

                // Only compensations whose source archive belongs to this task and month and that
                // have no destination yet are selected.
                var qryDt = dm.ExecQryNE (sqlSelCompensations, taskId, MainVar.DateToDateFormat (begDate), MainVar.DateToDateFormat (begDate.AddMonths (1)));
                var bufSelDt = task.IdSession;
                DataRow[] datarowsAdded = qryDt.Select();
                string sqlBufAdd = "";

                // One `UPDATE` per compensation row is concatenated into a single batch. Each sets
                // the destination to the session id and matches on source archive, meter and
                // direction. The first column of each row is also written to the console.
                for (int i = 0; i < datarowsAdded.Length; i++)
                {
                    Console.WriteLine(datarowsAdded[i][0]);
                    double valBuf = double.Parse(datarowsAdded[i]["val"].ToString());
                    sqlBufAdd +=
                        string.Format("update ms_compensation set dst_idarc_ref = {0} where src_idarc_ref = {1} and fidersid = {2} and directionid = {3}; ",
                            bufSelDt, datarowsAdded[i][0], datarowsAdded[i]["fidersid"], datarowsAdded[i]["directionid"]);
                }

                // All updates run in a single `ExecCommand` call, after the whole batch has been
                // built.
                dm.ExecCommand(sqlBufAdd);
            }

            // Doubled braces survive this first `Format` as {0}, {1} and {2}, which `ExecQryNE`
            // later fills with the meter id, day start and next day start. The autoread values are
            // joined at the next day start, the end of the requested day. The stored `dr` is
            // shifted by `SourceType`, so the filter adds it and the output subtracts it again.
            qry = string.Format(@"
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
ORDER BY dr, ind", indField, task.SourceType, h25 ? ", h25" : string.Empty
, StartRounding (task.RoundingType), ARM.Config.Instance.DB_TYPE == "MS" ? "" : "cast("
, strAutoreadDataField, task.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty, ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
FinishRounding(task.RoundingType, task.RoundingPlace), ARM.MainVar.FuncPrefix, NotAcceptableRcodeList
, string.Join (", ", Drs1_4.Select (d => (d + task.SourceType).ToString())));

            // A task id of zero builds nothing and the method returns null.
            if (taskId != 0) // Специализированная выборка для задачи
            {
                foreach (FiderInfo fInfo in GetFidersInfoByTask (taskId, date, task.IsFiderListFromRP))
                {
                    FiderInfo fiderInfo = fInfo;

                    // Rows come back ordered by `dr` then `ind`. They are consumed in that order
                    // by the shared `nodeIdx` cursor below.
                    List<DataRow> dr_arr = dm.ExecQryNE (qry, fiderInfo.FiderId, MainVar.DateToDateFormat (date), MainVar.DateToDateFormat (date.AddDays (1))).Rows.Cast<DataRow> ().ToList ();

                    // `i` is reused further down as the extra-slot offset for a 25th hour placed
                    // at its natural position. It keeps its value from row to row.
                    int i = 0;
                    int nodeIdx = 0;

                    // Calculated meters use their own direction list, and other meters use
                    // `Drs1_4`. This order must match the query's `ORDER BY dr`, because the
                    // cursor only moves forward.
                    foreach (int dr in fiderInfo.FiderType == MainVar.FiderAccTypes.Calculated ? fiderInfo.Drs : Drs1_4.ToList ()) {
                        
                        // The meter's own direction and quadrant masks win if any of their flags
                        // is non-zero; otherwise the task masks are used. These effective masks
                        // decide below whether the record is kept.
                        DirectionMask drTatallyMask = (new[] { fiderInfo.DrMask.DrAPlus, fiderInfo.DrMask.DrAMinus, fiderInfo.DrMask.DrRPlus, fiderInfo.DrMask.DrRMinus }.Any (d => d != 0)) ? fiderInfo.DrMask : task.DrMask;
                        QuadrantMask quadrantTatallyMask = (new[] { fiderInfo.Quadrant.ROne, fiderInfo.Quadrant.RTwo, fiderInfo.Quadrant.RThree, fiderInfo.Quadrant.RFour }.Any (q => q != 0)) ? fiderInfo.Quadrant : task.QuadrantMask;

                        // The rounding carry restarts for every direction. Tailed modes overwrite
                        // it through `FiderTailsCalculation`, and a false result there skips this
                        // direction entirely.
                        digitDalance = 0d;

                        if (!new[] { ERoundType.TAILED_TRUNC, ERoundType.TAILED_MATH, ERoundType.TAILED_MATH_TRANSIT, ERoundType.INVERTED_TMT }.Contains(task.RoundingType) ||
                            FiderTailsCalculation(task, fiderInfo.FiderId, dr, date, out digitDalance))
                        {
                            // A 15-minute record is built with a larger slot array than a 30- or
                            // 60-minute one. All writes below are bounded by its `ValLength`.
                            FiderGrInfo fiderGrInfo = integration != 15 ? new FiderGrInfo(0, 50) : new FiderGrInfo(0, 100);

                            // When the meter has a designated `DonDr`, records for every other
                            // direction get `DonDr` set to false.
                            if (fiderInfo.DonDr > 0 && fiderInfo.DonDr != dr)
                                fiderGrInfo.DonDr = false;

                            fiderGrInfo.CodeInMaket = fiderInfo.CodeInMaket;
                            fiderGrInfo.FiderId = fiderInfo.FiderId;
                            fiderGrInfo.Dr = dr;
                            fiderGrInfo.SumVal = 0;
                            fiderGrInfo.Object = task.ObjectId;
                            fiderGrInfo.FiderName = fiderInfo.FiderName;
                            fiderGrInfo.SerialNumber = fiderInfo.Serial;
                            fiderGrInfo.SerialBilNumber = fiderInfo.SerialBil;
                            fiderGrInfo.EICCode = fiderInfo.EICcode;
                            fiderGrInfo.MeterTypeName = fiderInfo.MeterTypeName;
                            fiderGrInfo.FiderType = fiderInfo.FiderType;
                            fiderGrInfo.FiderTypeCalc = fiderInfo.FiderTypeCalc;
                            fiderGrInfo.SortNum = fiderInfo.sortNum;
                            fiderGrInfo.UseSufix = fiderInfo.UseSufix;
                            fiderGrInfo.Koef = fiderInfo.Koef;

                            // For 15-minute data, `hour` counts half-hours and is doubled when
                            // written. The extra-hour position is therefore 48 here, which maps to
                            // slot 96.
                            int idx25hour = integration == 15 ? digits / 2 : digits;

                            // Reads rows until the first one of another direction. That row stays
                            // unconsumed for the next direction, and a direction with no rows
                            // leaves the cursor where it is.
                            for (; nodeIdx < dr_arr.Count; ++nodeIdx)
                            {
                                if (dr != Convert.ToInt32(dr_arr[nodeIdx]["dr"]))
                                    break;
                                // Autoread values can be null from the left join. A null leaves
                                // the field as it was, and the last non-null row of the direction
                                // wins.
                                if (!(dr_arr[nodeIdx]["zn1"] is DBNull)) fiderGrInfo.Zn1 = double.Parse(dr_arr[nodeIdx]["zn1"].ToString());
                                if (!(dr_arr[nodeIdx]["zn2"] is DBNull)) fiderGrInfo.Zn2 = double.Parse(dr_arr[nodeIdx]["zn2"].ToString());
                                if (!(dr_arr[nodeIdx]["zn3"] is DBNull)) fiderGrInfo.Zn3 = double.Parse(dr_arr[nodeIdx]["zn3"].ToString());
                                if (!(dr_arr[nodeIdx]["zn4"] is DBNull)) fiderGrInfo.Zn4 = double.Parse(dr_arr[nodeIdx]["zn4"].ToString());

                                int hour;
                                // This path is taken when the extra hour goes to the end of the
                                // array, or for any 15-minute data.
                                if (!task.H25AtNaturalPosition || integration < 30)
                                {
                                    hour = int.Parse(dr_arr[nodeIdx]["Ind"].ToString()) - 1;

                                    // On a 25-hour day, rows flagged `h25` are moved to the slots
                                    // after the normal day, starting at `idx25hour` and advancing
                                    // one per row while space remains.
                                    if (h25 && Convert.ToInt32(dr_arr[nodeIdx]["h25"]) == 1 && idx25hour < fiderGrInfo.ValLength)
                                        hour = (idx25hour++);
                                } else
                                {
                                    if (h25) {
                                        // With the extra hour at its natural position, rows after
                                        // the fourth hour (240 minutes) or flagged `h25` move up
                                        // by one hour's worth of slots. For 30-minute data, `ind`
                                        // 9 goes to slot 10, while `ind` 8 stays at slot 7.
                                        if (int.Parse(dr_arr [nodeIdx] ["Ind"].ToString()) > 240 / integration || Convert.ToInt32(dr_arr[nodeIdx]["h25"]) == 1)
                                            i = 60 / integration;
                                        else
                                            i = 0;
                                    }

                                    hour = int.Parse(dr_arr [nodeIdx] ["Ind"].ToString()) - 1 + i;
                                }

                                // Out-of-range slots and null values are skipped. The slot then
                                // stays not present and adds nothing to `SumVal`.
                                if (hour >= 0 && hour < fiderGrInfo.ValLength && dr_arr[nodeIdx]["real_val"] != DBNull.Value) {
                                    if (integration == 15) {
                                        double real_val = Convert.ToDouble(dr_arr[nodeIdx]["real_val"]);
                                        // The half-hour value is split evenly between the two
                                        // quarter-hour slots. For `real_val` 10 and `dataKoef` 2,
                                        // each `Val` is 10 and each `RealVal` is 5. `RealVal`
                                        // keeps the unscaled figure.
                                        fiderGrInfo.Val[(hour * 2)].Val = fiderGrInfo.Val[(hour * 2) + 1].Val = real_val / 2 * dataKoef;
                                        fiderGrInfo.Val[(hour * 2)].RealVal = fiderGrInfo.Val[(hour * 2) + 1].RealVal = real_val / 2;

                                        // Each quarter is rounded on its own, and the shared
                                        // `digitDalance` carries any remainder from the first
                                        // quarter into the second. `SumVal` adds the rounded
                                        // values.
                                        RoundProcessing(task.RoundingType, task.RoundingPlace, ref digitDalance, ref fiderGrInfo.Val[(hour * 2)].Val);
                                        RoundProcessing(task.RoundingType, task.RoundingPlace, ref digitDalance, ref fiderGrInfo.Val[(hour * 2) + 1].Val);

                                        fiderGrInfo.SumVal += fiderGrInfo.Val[(hour * 2)].Val + fiderGrInfo.Val[(hour * 2) + 1].Val;
                                        fiderGrInfo.Val[(hour * 2)].DataPresent = fiderGrInfo.Val[(hour * 2) + 1].DataPresent = true;
                                        fiderGrInfo.Val[(hour * 2)].RCode = fiderGrInfo.Val[(hour * 2) + 1].RCode = Convert.ToInt32(dr_arr[nodeIdx]["rcode"]);
                                    } else {
                                        fiderGrInfo.Val[hour].Val = Convert.ToDouble(dr_arr[nodeIdx]["real_val"]);
                                        fiderGrInfo.Val[hour].RealVal = fiderGrInfo.Val[hour].Val;

                                        // The coefficient scales only `Val`. `RealVal` keeps the
                                        // value as read from the database.
                                        if (dataKoef != 1) {
                                            fiderGrInfo.Val[hour].Val = fiderGrInfo.Val[hour].Val * dataKoef;
                                        }

                                        // Rounding happens after scaling and passes the carry on
                                        // to the next slot, so slots must be processed in row
                                        // order.
                                        RoundProcessing(task.RoundingType, task.RoundingPlace, ref digitDalance, ref fiderGrInfo.Val[hour].Val);
                                        fiderGrInfo.SumVal += fiderGrInfo.Val[hour].Val;
                                        fiderGrInfo.Val[hour].DataPresent = true;
                                        fiderGrInfo.Val[hour].RCode = Convert.ToInt32(dr_arr[nodeIdx]["rcode"]);
                                    }
                                }
                            }

                            // Integrity is assessed only when the direction passes the task's own
                            // masks. `TryToAccelerate` skips the check and reports the data as
                            // complete.
                            if (IsDrQdUsed(fiderInfo.FiderId, date, task.DrMask, task.QuadrantMask, fiderGrInfo.Dr, 0)) {
                                if (task.TryToAccelerate)
                                    fiderGrInfo.DataIntegrity = new SMaketProcessingResult () { ReturnCode = eMaketReturnCode.DataOk, DataPercentage = 100 };
                                else
                                    DataConsistencyCheckFider (ref fiderGrInfo.DataIntegrity, task.SendFullDataOnly
                                        , date, fiderInfo.FiderId, fiderGrInfo.CodeInMaket, fiderGrInfo.Dr, task.IdSession, integration, task.TransportId
                                        , fiderInfo.FiderType == MainVar.FiderAccTypes.Calculated
                                        , isForecast, task.SourceType);
                            }

                            // The meter's grouping is copied and extended. Because collection
                            // initialisers call `Add`, a meter grouping that already holds "Dr",
                            // "body", "Dt" or "EIC" would throw `ArgumentException`.
                            fiderGrInfo.Grouping = new Dictionary<string, int>(fiderInfo.Grouping)
                            {
                                {"Dr", dr},
                                {"body", 0},
                                {"Dt", date.GetHashCode()},
                                {"EIC", fiderGrInfo.EICCode.GetHashCode()},
                            };

                            // `EnergyType` is added only for directions 1 to 4.
                            if (dr >= 1 && dr <= 4)
                                fiderGrInfo.Grouping.Add ("EnergyType", (int)TemplateParser.GetEnergyType (dr));

                            // Missing `NEK_IN` or `NEK_OUT` keys leave their variables at 0.
                            fiderInfo.Grouping.TryGetValue ("NEK_IN", out int drNekIn);
                            fiderInfo.Grouping.TryGetValue ("NEK_OUT", out int drNekOut);

                            // `NEK_Dr` becomes 1 when this direction is the `NEK_IN` value, 2 when
                            // it is `NEK_OUT`, and 0 otherwise.
                            fiderGrInfo.Grouping.Add ("NEK_Dr", drNekIn == dr ? 1 : drNekOut == dr ? 2 : 0);

                            // The meter's grouping keys are the groupings. The values of the
                            // extended grouping, minus keys listed in `NotGetGroupings`, are
                            // passed as the node ids to look up.
                            fiderGrInfo.AddParams = GetAddFiderParams (fiderInfo.Grouping.Keys
                                    , addParams, fiderGrInfo.Grouping.Where (g => !NotGetGroupings.Contains (g.Key)).Select (g => g.Value)
                                    , date, fiderInfo.Grouping.TryGetValue ("POSTACH", out int postachId) ? postachId : 0
                                    , fiderInfo.Grouping.TryGetValue ("CompanyInfo", out int sobjId) ? sobjId : 0
                                    , fiderInfo.Grouping.TryGetValue ("OSR", out int osrId) ? osrId : 0);

                            // On the switch to summer time, the fourth hour of the day is marked
                            // not present at every step: quarter slots 12 to 15, half-hour slots 6
                            // and 7, or hour slot 3. Values already written stay in `Val`.
                            if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime (date, ARM.Config.Instance.IsUseDaylightSavingTime) == ARM.UI.EDayLightSavingType.WinterToSummer)
                            {
                                switch (integration) {
                                    case 15: fiderGrInfo.Val [12].DataPresent = fiderGrInfo.Val [13].DataPresent = fiderGrInfo.Val [14].DataPresent = fiderGrInfo.Val [15].DataPresent = false; break;
                                    case 30: fiderGrInfo.Val [6].DataPresent = fiderGrInfo.Val [7].DataPresent = false; break;
                                    case 60: fiderGrInfo.Val [3].DataPresent = false; break;
                                    default: WWErrors.ToConsole (1, task.TransportId, ARM.Properties.CommonResource.logProcFiderData + "(1)", integration, ""); throw new Exception (ARM.Properties.CommonResource.logProcFiderDataAbort);
                                }
                            }

                            // Calculated meters are always kept. Others need the direction to pass
                            // the effective masks, and `MaskDirection` must accept it; it may also
                            // rewrite `Dr` by `ref`.
                            if (fiderInfo.FiderType == MainVar.FiderAccTypes.Calculated
                                || (IsDrQdUsed (fiderInfo.FiderId, date, drTatallyMask, quadrantTatallyMask, fiderGrInfo.Dr, fiderInfo.drMeter) && MaskDirection (drTatallyMask, ref fiderGrInfo.Dr))
                               )
                                fiderGrInfos.Add (fiderGrInfo);
                        }
                    }
                }

                // Group channels are added after all meters. They use either the inverted
                // calculation or one query per group.
                int[] groups = GetFidersGroupsByTask(taskId, false);
                // In `INVERTED_TMT` mode, group values come only from `InvertedGrpCalculation`,
                // and the method returns before the per-group query loop.
                if (task.RoundingType == ERoundType.INVERTED_TMT)
                {
                    ArrayList arrList = new ArrayList();

                    // The value 25 and the `ref` list are passed straight on. Each entry of the
                    // filled list is read below as a `FiderGrUPPDInfo`.
                    InvertedGrpCalculation (task, date, 25, ref arrList, true);

                    foreach (FiderGrUPPDInfo itemTPPD in arrList)
                    {
                        FiderGrInfo fiderGrInfo = new FiderGrInfo(0, 50);

                        fiderGrInfo.CodeInMaket = itemTPPD.ChannelStr;
                        fiderGrInfo.FiderId = itemTPPD.FidersId;
                        // `FiderId` keeps the item's own id. The id found by code in the task is
                        // used only for the consistency check below.
                        int fiderId = GetFiderIDFromTaskByFiderByCodeinmaket(task.TaskId, itemTPPD.ChannelStr, false, false);
                        fiderGrInfo.Dr = 0;
                        fiderGrInfo.SumVal = itemTPPD.SumVal;

                        for (int i = 0; i < itemTPPD.Val.Length; i++)
                        {
                            // A slot counts as present only when its result code is 100. Values
                            // are copied without scaling or rounding, and `SumVal` is taken from
                            // the item.
                            fiderGrInfo.Val[i].DataPresent = itemTPPD.RCode[i] == 100;
                            fiderGrInfo.Val[i].Val = itemTPPD.Val[i];
                        }

                        DataConsistencyCheckGr (ref fiderGrInfo.DataIntegrity, task.SendFullDataOnly
                            , date, fiderId, task.IdSession, task.TransportId);

                        fiderGrInfos.Add(fiderGrInfo);
                    }

                    // The result is ordered by sort number, then meter id, then direction.
                    return fiderGrInfos.OrderBy(a => a.SortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList();
                }
                // Each group is queried into the shared `dbSet` table `d_GRg`. The rows are read
                // before the next group's query runs.
                foreach (int id in groups)
                {
                    digitDalance = 0d;

                    // As for meters, tailed rounding modes need `GroupsTailsCalculation` to
                    // succeed, and it also supplies the starting carry.
                    if (task.RoundingType != ERoundType.TAILED_TRUNC && task.RoundingType != ERoundType.TAILED_MATH
                        && task.RoundingType != ERoundType.TAILED_MATH_TRANSIT && task.RoundingType != ERoundType.INVERTED_TMT
                        || GroupsTailsCalculation(task, id, date, integration, out digitDalance))
                    {
                        string query = getGrSelect(task, true, true, MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(date.AddDays(1)), id, integration);

                        dmExecQry(dbSet, "d_GRg", query);

                        DataRowCollection drowcollection = dbSet.Tables["d_GRg"].Rows;

                        int idx;
                        FiderGrInfo fiderGrInfo = new FiderGrInfo(0, 50);
                        fiderGrInfo.CodeInMaket = GetFiderNameFromTask(taskId, id, false);
                        fiderGrInfo.FiderId = id;
                        fiderGrInfo.Dr = 0;
                        fiderGrInfo.SumVal = 0;

                        // The extra-hour position here is always `digits`, the end of a normal day
                        // at the chosen step.
                        int idx25hour = digits;

                        foreach (DataRow drow in drowcollection) {
                            idx = int.Parse(drow["Ind"].ToString()) - 1;

                            // On a 25-hour day, rows flagged `h25` go to consecutive slots after
                            // the normal day while they fit.
                            if (h25 && int.Parse(drow["h25"].ToString()) == 1 && idx25hour < fiderGrInfo.ValLength)
                                idx = idx25hour++;

                            if (idx >= 0 && idx < fiderGrInfo.ValLength) {                                
                                // A row whose value is not acceptable is written as 0. It still
                                // goes through rounding, so the carry can make it non-zero. It
                                // counts as present when `dip` is 100 or the task does not require
                                // full data.
                                if (int.Parse(drow["ValAcceptible"].ToString()) == 0) {
                                    fiderGrInfo.Val [idx].Val = 0;
                                    RoundProcessing (task.RoundingType, task.RoundingPlace, ref digitDalance, ref fiderGrInfo.Val [idx].Val);
                                    fiderGrInfo.SumVal += fiderGrInfo.Val [idx].Val;
                                    fiderGrInfo.Val[idx].DataPresent = (double.Parse(drow["dip"].ToString()) == 100 || task.SendFullDataOnly == false);
                                } else if (!(drow["real_val"] is DBNull)) {
                                    // Acceptable rows with a null value leave their slot untouched
                                    // and not present.
                                    fiderGrInfo.Val[idx].Val = double.Parse(drow["real_val"].ToString());
                                    fiderGrInfo.Val[idx].RealVal = fiderGrInfo.Val[idx].Val;

                                    if (dataKoef != 1)
                                        fiderGrInfo.Val[idx].Val = fiderGrInfo.Val[idx].Val * dataKoef;

                                    // Negative values are clamped to 0 after scaling and before
                                    // rounding.
                                    if (int.Parse(drow["NegativeToZero"].ToString()) == 1 && fiderGrInfo.Val[idx].Val < 0)
                                        fiderGrInfo.Val[idx].Val = 0;

                                    RoundProcessing(task.RoundingType, task.RoundingPlace, ref digitDalance, ref fiderGrInfo.Val[idx].Val);
                                    fiderGrInfo.SumVal += fiderGrInfo.Val[idx].Val;
                                    fiderGrInfo.Val[idx].DataPresent = (double.Parse(drow["dip"].ToString()) == 100 || task.SendFullDataOnly == false);
                                }
                            }
                        }

                        // The integrity check runs after all rows of the group are placed. The
                        // record is then added whatever the outcome.
                        DataConsistencyCheckGr(ref fiderGrInfo.DataIntegrity, task.SendFullDataOnly
                            , date, id, task.IdSession, task.TransportId);

                        fiderGrInfos.Add(fiderGrInfo);
                    }
                }

                // Same ordering as in the inverted branch: sort number, meter id, then direction.
                return fiderGrInfos.OrderBy(a => a.SortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList();
            }

            return null;
        }
    }
}
