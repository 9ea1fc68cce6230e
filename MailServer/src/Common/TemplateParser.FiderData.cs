/*
 * Builds the list of DataElem values a template needs for one fider on one date. It first reads
 * the fider's header row and then queries one of several data tables, chosen by the requested
 * ElemType. The header query supplies the name, type codes, meter serials, coefficient, sort
 * number and EIC code that the produced elements carry; a separate lookup supplies the FIRMA node
 * name. Each branch builds its own SQL, runs it through MainVar.localDM and turns the rows into
 * elements. It attaches additional parameters from GetAddParams for the fider and for idRP, and
 * collects everything in one result list.
 */
using ARM;
using ARM.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// The meaning of drs, strFunction and indSh depends on type. drs holds dr codes for the
        /// interval and autoread types, parameter ids for QualityParam, event codes for Journal and
        /// result codes for ScriptResult. strFunction is the autoread mode ("max" or "month"), the
        /// end time text for Journal and ScriptResult, or "period|end" for the aggregate types.
        /// indSh is a slot shift for the interval types, and a count of days back for FidersList,
        /// autoread "max" mode and ScriptResult.
        /// </summary>
        public static List<DataElem> GetFiderData(int fiderId, List<int> drs, DateTime date, ElemType type, int integration, bool hideH25, bool useLoss, bool lossOnly, bool useKoef, ERoundType roundType, int roundPlace, EnergyUnits unit, List<string> addParams, int indSh, string strFunction, List<string> nodeDenoms, bool isForecast, int idRP, bool eicToCodeInMaket, List<int> rCodes = null, bool noDataTemplate = false, int idFirmaNode = 0)
        {
            List<DataElem> result = new List<DataElem>();
            // Only the first entry is checked for 0. A list such as {0, 2} returns nothing at
            // once, while {2, 0} goes on and queries dr 0 as well.
            if (drs.Count == 0 || drs.First() == 0)
            {
                return result;
            }
            string valueField;
            // noDataTemplate sets the plain column here. Only the aggregate branch skips its query
            // on this flag; the other branches still query, using gr.val.
            if (noDataTemplate)
            {
                valueField = "gr.val";
            }
            else
            {
                // GetDataField builds the value expression from the loss, coefficient and forecast
                // flags, prefixed with the alias "gr.". The fifth argument is true only for the
                // two reading types.
                valueField = dbManager.GetDataField(useLoss, lossOnly, useKoef, "gr.", type == ElemType.Read30 || type == ElemType.Read60, isForecast);
                // Val60All takes the raw real_val column whatever the flags chose, unless the
                // short-step case below replaces it again with gr.val.
                if (type == ElemType.Val60All)
                {
                    valueField = "gr.real_val";
                }
            }

            string indField;
            int arrayLength;
            // integration is the slot length in minutes. It decides how the stored ind column is
            // grouped in SQL and how many slots each dr gets. arrayLength counts the regular slots
            // plus, unless hideH25 is set, the extra slots reserved for rows flagged h25.
            switch (integration)
            {
                case 30:
                    indField = "ind";
                    // 24 * 2 gives 48 half-hour slots, or 50 when the two extra h25 slots are
                    // kept.
                    arrayLength = hideH25 ? 24 * 2 : 24 * 2 + 2;
                    break;
                case 60:
                    // Maps half-hour indexes to hour indexes by truncating division: ind 1 and 2
                    // give 1, ind 3 and 4 give 2, ind 47 and 48 give 24. On SQL Server, round with
                    // a nonzero third argument truncates, which matches trunc on the other
                    // databases.
                    indField = Config.Instance.DB_TYPE == "MS" ? "round(((ind - 1) / 2) + 1, 0, 1)" : "trunc(((ind - 1) / 2) + 1)";
                    // 24 hourly slots, or 25 with the extra h25 slot.
                    arrayLength = hideH25 ? 24 : 24 + 1;
                    break;
                case 1:
                    // A 1-minute step is accepted only for Val60All, Gr60 and GrForecast. It then
                    // reads the stored ind as is and takes gr.val. Example: 60 / 1 * 24 gives 1440
                    // slots, plus 60 when h25 slots are kept, so 1500. Other types leave this case
                    // with an empty index field and zero slots.
                    if (type == ElemType.Val60All || type == ElemType.Gr60 || type == ElemType.GrForecast)
                    {
                        if (integration < 30)
                        {
                            indField = "ind";
                            // For short steps the graph types read gr.val, which also replaces the
                            // real_val choice made above for Val60All.
                            valueField = "gr.val";
                            arrayLength = (60 / integration) * 24;
                            arrayLength = hideH25 ? arrayLength : arrayLength + (60 / integration);
                            break;
                        }
                    }
                    // Non-graph types with a 1-minute step get no index expression and no slots,
                    // so their later loops build nothing per slot.
                    indField = string.Empty;
                    arrayLength = 0;
                    break;
                // Any other step below 30 minutes behaves like the 1-minute case for the graph
                // types. For example, 15 minutes gives 4 * 24 = 96 slots, or 100 with h25 slots.
                // Every other combination aborts the whole call with an exception.
                default:
                    if (type == ElemType.Val60All || type == ElemType.Gr60 || type == ElemType.GrForecast)
                    {
                        if (integration < 30)
                        {
                            indField = "ind";
                            valueField = "gr.val";
                            arrayLength = (60 / integration) * 24;
                            arrayLength = hideH25 ? arrayLength : arrayLength + (60 / integration);
                            break;
                        }
                    }
                    throw new Exception(CommonResource.logProcFiderDataAbort);
            }

            // This runs after the switch, so a forecast always reads pr_val, even over the gr.val
            // set for short steps.
            if (type == ElemType.GrForecast)
            {
                valueField = "gr.pr_val";
            }

            // Loss-only expression without the forecast flag. The reading flag passed here is
            // always false, since the type is GrLoss.
            if (type == ElemType.GrLoss)
            {
                valueField = dbManager.GetDataField(useLoss, true, useKoef, "gr.", type == ElemType.Read30 || type == ElemType.Read60, false);
            }

            if (type == ElemType.GrLoss1)
            {
                // Loss included but not loss-only, again with the forecast flag off; useLoss from
                // the caller is not consulted for GrLoss1.
                valueField = dbManager.GetDataField(true, false, useKoef, "gr.", type == ElemType.Read30 || type == ElemType.Read60, false);
            }

            // Reads the fider header together with the meter that fgetidschet picks for the date
            // and the coefficient fgetfiderkoef gives for that date. It also takes that meter's
            // BILLING_SERIAL parameter when present, and the user type name, which falls back to
            // CALCDATA when the type join finds nothing. Only tree nodes of type FIDER or CALCDATA
            // are matched.
            string qry = $"\r\nSELECT tf.idfiders, tf.namefider, tf.idtypefider, tf.idtypecalc, tf.eiccode, ts.serial, tsp.val as serial_bil, \r\n" +
                        $"{MainVar.FuncPrefix}fgetfiderkoef(tf.idfiders, {MainVar.DateToDateFormat(date.Date)}) as koef, ct.sortnum, coalesce(t.nametype,'CALCDATA') as nametype \r\n" +
                        $"FROM t_fiders tf \r\n" +
                            $"join t_conftree ct on ct.objref = tf.idfiders, t_schet ts\r\n" +
                            $"LEFT JOIN t_schetparam tsp ON tsp.paramname = 'BILLING_SERIAL' AND tsp.idschet = ts.idschet\r\n" +
                            $"left join sp_usertypeschet t on ts.idsubtypeschet=t.idsubtype AND ts.idschet = {MainVar.FuncPrefix}fgetidschet({fiderId}, {MainVar.DateToDateFormat(date.Date)})\r\n" +
                            $"WHERE tf.idfiders = {fiderId} and ct.typedenom in ('FIDER', 'CALCDATA') AND ts.idschet = {MainVar.FuncPrefix}fgetidschet(tf.idfiders, {MainVar.DateToDateFormat(date.Date)})"
                        ;

            DataTable table = MainVar.localDM.ExecQryNE(qry);
            // A null table is taken as a failed read and aborts the call. An empty table means the
            // fider has no header for this date and returns the empty result.
            if (table == null)
            {
                throw new Exception("Не вычиталась информация о фидере");
            }
            if (table.Rows.Count == 0)
            {
                return result;
            }
            // Only the first row is used if several tree nodes or meters match.
            DataRow rf0 = table.Rows[0];

            string nameFider = rf0["namefider"].ToString();
            int typeFider = Convert.ToInt32(rf0["idtypefider"]);
            int typecalc = Convert.ToInt32(rf0["idtypecalc"]);
            // A null or non-numeric serial leaves 0, so the elements later carry the text "0" as
            // their serial.
            long.TryParse(rf0["serial"]?.ToString(), out var serial);
            string serial_bil = rf0["serial_bil"].ToString();
            double koef;
            // A coefficient that is null or not a number falls back to 1; parsing uses the current
            // culture.
            koef = Double.TryParse(rf0["koef"]?.ToString(), out koef) ? koef : 1;
            string nameType = rf0["nametype"].ToString();
            string nameFirma = string.Empty;
            string eic = rf0["eiccode"].ToString();
            // A missing or non-numeric sort number leaves 0.
            long.TryParse(rf0["sortnum"]?.ToString(), out long sortnum);

            // The firm name first comes from the FIRMA parent that fgetparentnode returns for the
            // fider's tree node. If that gives an empty string, the name of node idFirmaNode is
            // read instead. Any exception is swallowed and leaves whatever name was reached, so a
            // failed lookup never stops the data read.
            try
            {
                qry = $"SELECT {MainVar.FuncPrefix}fgetparentnode((SELECT idnode FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA') AND objref = {fiderId}), 'FIRMA'){MainVar.OraDual}";
                nameFirma = MainVar.localDM.GetStringNE(qry);
                if (nameFirma == "")
                {
                    qry = $"select nodename from t_conftree where idnode = {idFirmaNode}";
                    nameFirma = MainVar.localDM.GetStringNE(qry);
                }
            }
            catch (Exception) { }

            DataTable rec = null;
            // Interval types: one element per dr and slot, built from the half-hour table d_gr30
            // or the minute table d_gr.
            if (new ElemType[]
            {
                ElemType.Gr30, ElemType.Gr60, ElemType.Read30, ElemType.Read60, ElemType.Val60All,
                ElemType.DataFN30, ElemType.DataFN60, ElemType.FidersList, ElemType.GrForecast,
                ElemType.GrLoss, ElemType.GrLoss1, ElemType.GrLoss0
            }.Contains(type))
            {
                // Readings take the minimum value within each grouped slot instead of a sum. The
                // union adds, as ind 25, the rows stamped exactly at the next day's midnight,
                // written per database type as a text comparison. Both parts drop rcodes listed in
                // NotAcceptableRcodeList.
                if (type == ElemType.Read30 || type == ElemType.Read60)
                {
                    qry = $"\r\nSELECT idfiders, {indField} as ind, dr, min(real_val) as real_val, h25, max(rcode) as rcode\r\n" +
                        $"FROM\r\n" +
                        $"(\r\n" +
                            $"\tSELECT gr.idfiders, gr.ind, gr.dr, cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val, gr.h25, gr.rcode\r\n" +
                            $"\tFROM d_gr30 gr\r\n" +
                            $"\tWHERE idfiders = {fiderId} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +
                        $") a\r\n" +
                        $"GROUP BY dr, idfiders, {indField}, h25\r\n" +
                        $"  union\r\n" +
                        $"    SELECT gr.idfiders, 25 as ind, gr.dr, cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val, gr.h25, gr.rcode  \r\n" +
                        $"    FROM d_gr30 gr  \r\n" +
                        $"    WHERE idfiders = {fiderId} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND {(Config.Instance.DB_TYPE == "PG" ? "to_char(dt, 'dd.MM.yyyy hh24:mi:ss')" : Config.Instance.DB_TYPE == "MS" ? "convert(datetime,dt,104)" : Config.Instance.DB_TYPE == "ORA" || Config.Instance.DB_TYPE == "ORAOLD" ? "to_date(dt,'dd.MM.yyyy hh24:mi:ss')" : "dt" )} = {(date.Date.AddDays(1)).ToString(MainVar.cDTime).Qt()} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})   \r\n" +
                        $"ORDER BY dr, ind";
                }
                else if (type == ElemType.DataFN30 || type == ElemType.DataFN60)
                {
                    // DataFN counts the day's records for dr 1 and returns the count as a single
                    // value in slot 1; arrayLength becomes 1 so only that slot is built. The query
                    // ignores drs and has no rcode filter. Any other dr in the list therefore gets
                    // an element without data.
                    arrayLength = 1;
                    qry = $"\r\nSELECT gr.idfiders, gr.dr, 1 as ind, count({indField}) as real_val, 0 as h25, max(rcode) as rcode\r\n" +
                        $"FROM d_gr30 gr\r\n" +
                        $"WHERE idfiders = {fiderId} AND dr in (1) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddDays(1))}\r\n" +
                        $"GROUP BY idfiders, dr"
                        ;
                }
                else
                {
                    if (type == ElemType.FidersList)
                    {
                        // FidersList returns a row only when the fider's newest half-hour record
                        // at or before date is older than date.Date minus indSh days minus 30
                        // minutes. val is that newest time and cdt is date itself. With indSh 0, a
                        // fider whose last record is before half past eleven on the previous
                        // evening qualifies.
                        arrayLength = 1;
                        qry = $"\r\nSELECT {fiderId} as idfiders, mx.max_dt as val, {MainVar.DateToDateFormat(date)} as cdt, 0 as ind\r\n" +
                            $"FROM (SELECT max(dt) as max_dt FROM d_gr30 WHERE idfiders = {fiderId} AND dt <= {MainVar.DateToDateFormat(date)}) mx\r\n" +
                            $"WHERE mx.max_dt < {MainVar.DateToDateTimeFormat(date.Date.AddDays(-indSh).AddMinutes(-30))}";
                    }
                    else
                    {
                        if (type == ElemType.Val60All || type == ElemType.Gr60)
                        {
                            // Short steps read the minute table d_gr, where each stored ind is its
                            // own slot. Steps of 30 and 60 minutes read d_gr30; for 60 the index
                            // expression sums two half-hours into one hour.
                            if (integration < 30)
                            {
                                qry = $"\r\nSELECT idfiders, {indField} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode\r\n" +
                                    $"FROM\r\n" +
                                    $"(\r\n" +
                                        $"\tSELECT gr.idfiders, gr.ind, gr.dr, cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val, gr.h25, gr.rcode\r\n" +
                                        $"\tFROM d_gr gr\r\n" +
                                        $"\tWHERE idfiders = {fiderId} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +
                                    $") a\r\n" +
                                    $"GROUP BY dr, idfiders, {indField}, h25\r\n" +
                                    $"ORDER BY dr, ind"
                                    ;
                            }
                            else
                            {
                                qry = $"\r\nSELECT idfiders, {indField} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode\r\n" +
                                    $"FROM\r\n" +
                                    $"(\r\n" +
                                        $"\tSELECT gr.idfiders, gr.ind, gr.dr, cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val, gr.h25, gr.rcode\r\n" +
                                        $"\tFROM d_gr30 gr\r\n" +
                                        $"\tWHERE idfiders = {fiderId} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +
                                    $") a\r\n" +
                                    $"GROUP BY dr, idfiders, {indField}, h25\r\n" +
                                    $"ORDER BY dr, ind"
                                    ;
                            }
                        }
                        else
                        {
                            // All remaining interval types read d_gr30 with whatever step is set,
                            // GrForecast among them. Each record is rounded first and then summed
                            // per index expression, dr and h25, after being divided by 1000 when
                            // MWt is asked.
                            qry = $"\r\nSELECT idfiders, {indField} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode\r\n" +
                                $"FROM\r\n" +
                                $"(\r\n" +
                                    $"\tSELECT gr.idfiders, gr.ind, gr.dr, cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val, gr.h25, gr.rcode\r\n" +
                                    $"\tFROM d_gr30 gr\r\n" +
                                    $"\tWHERE idfiders = {fiderId} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +
                                $") a\r\n" +
                                $"GROUP BY dr, idfiders, {indField}, h25\r\n" +
                                $"ORDER BY dr, ind"
                                ;
                        }
                    }
                }


                rec = MainVar.localDM.ExecQryNE(qry);
                // A null table aborts; an empty one just leaves every slot without data below.
                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }
                List<DataRow> rows = rec.Rows.Cast<DataRow>().ToList();

                // With a positive shift the slots move by indSh. Slot ind is stamped (ind - 1 +
                // indSh) * integration minutes after date.Date and indexed ind + indSh, and only
                // arrayLength - 1 slots are built. Example: integration 30, indSh 2, ind 1 gives
                // 60 minutes past midnight and index 3. FidersList is excluded because indSh
                // counts days there.
                if (indSh > 0 && type != ElemType.FidersList)
                {
                    foreach (int dr in drs)
                    {
                        for (int ind = 1; ind <= arrayLength - 1; ind++)
                        {
                            DataElem de = new DataElem(
                                type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, date.Date.AddMinutes((ind - 1 + indSh) * integration), nameFider, typeFider, ind + indSh,
                                serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                            // Each slot takes its row by ind, dr and h25 equal to 0. Rows with h25
                            // above 0 become separate extra elements below.
                            DataRow rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) == 0);
                            if (rdr != null)
                            {
                                if (rdr["real_val"] != DBNull.Value)
                                {
                                    // A value that fails to convert is ignored and leaves the
                                    // element without data. RCode is still taken from the row
                                    // below whenever a row matched.
                                    try
                                    {
                                        de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr["real_val"]);
                                        de.Val.DataPresent = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                                de.Val.RCode = Convert.ToInt32(rdr["rcode"]);
                            }

                            // Parameters for the fider and then for idRP are merged into each
                            // element; GetAddParams runs twice per element in this path.
                            de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                            de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                            result.Add(de);

                            // A row flagged h25 for the same ind and dr becomes a second element
                            // with H25 set.
                            rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) > 0);
                            if (rdr != null)
                            {
                                // Places the h25 rows after the regular slots, using (60 /
                                // integration) * 24 + ind - 180 / integration. Example: with
                                // 60-minute steps ind 4 gives 24 + 4 - 3 = 25; with 30-minute
                                // steps ind 7 and 8 give 48 + 7 - 6 = 49 and 50.
                                int curInd = (60 / integration) * 24 + (ind - (180 / integration));
                                // This element's time is (ind - 1) * integration minutes without
                                // the shift, while its index above does add indSh.
                                de = new DataElem(
                                    type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, date.Date.AddMinutes((ind - 1) * integration), nameFider, typeFider, curInd + indSh,
                                    serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                                de.H25 = true;

                                if (rdr["real_val"] != DBNull.Value)
                                {
                                    try
                                    {
                                        de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr["real_val"]);
                                        de.Val.DataPresent = true;
                                    }
                                    catch
                                    {
                                    }
                                }

                                de.Val.RCode = Convert.ToInt32(rdr["rcode"]);
                                de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                                de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                                result.Add(de);
                            }
                        }
                    }
                }
                else
                {
                    if (type == ElemType.FidersList)
                    {
                        // arrayLength is 1 here, so the loop runs once with ind 0, matching the 0
                        // as ind column of the FidersList query.
                        for (int ind = 0; ind <= arrayLength - 1; ind++)
                        {
                            try
                            {
                                DataRow rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind);
                                // rdr is null when the fider's data is recent enough. Reading cdt
                                // then throws and the catch drops the element, so FidersList
                                // yields an element only for a fider whose data is older than the
                                // threshold.
                                DataElem de = new DataElem(
                                    type, eicToCodeInMaket ? eic : string.Empty, fiderId, 1, Convert.ToDateTime(rdr["cdt"]), nameFider, typeFider, ind,
                                    serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                                if (rdr != null)
                                {
                                    // The value is the newest data time as an OLE Automation date
                                    // number, with RCode 0.
                                    de.Val.RealVal = de.Val.Val = Convert.ToDateTime(rdr["val"]).ToOADate();
                                    de.Val.DataPresent = true;
                                    de.Val.RCode = 0;
                                }
                                de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                                de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                                result.Add(de);
                            }
                            catch (Exception) { }
                        }
                    }
                    else
                    {
                        // The fider's parameters are computed once, with the current time, index 0
                        // and idFirmaNode. The same parsed list is then passed to every slot and
                        // dr, while the idRP parameters are recomputed for each element.
                        List<AddParam> addParamsParsed = null;

                        foreach (int dr in drs)
                        {
                            // All arrayLength slots are built, including the h25 slots past 24 or
                            // 48, and each is stamped (ind - 1) * integration minutes after
                            // date.Date. A slot stays without data unless a row with that ind,
                            // that dr and h25 0 exists.
                            for (int ind = 1; ind <= arrayLength; ind++)
                            {
                                DataElem de = new DataElem(
                                    type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, date.Date.AddMinutes((ind - 1) * integration), nameFider, typeFider, ind,
                                    serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                                DataRow rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) == 0);
                                // RCode is set only together with a non-null value here, unlike
                                // the shifted path above.
                                if (rdr != null && rdr["real_val"] != DBNull.Value)
                                {
                                    de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr["real_val"]);
                                    de.Val.DataPresent = true;
                                    de.Val.RCode = Convert.ToInt32(rdr["rcode"]);
                                }

                                // These parameters use DateTime.Now rather than date, unlike the
                                // h25 element below.
                                addParamsParsed = addParamsParsed ?? GetAddParams(fiderId, nodeDenoms, addParams, DateTime.Now, 0, idFirmaNode);
                                de.SetAddParams(addParamsParsed);
                                de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, DateTime.Now));
                                result.Add(de);

                                rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) > 0);
                                if (rdr != null)
                                {
                                    // Same index rule as in the shifted path. The element's time
                                    // is ind * integration minutes, one step later than the
                                    // regular element of that ind. With 60-minute steps and ind 4,
                                    // the regular element is at 180 minutes and this one at 240.
                                    int curInd = (60 / integration) * 24 + (ind - (180 / integration));
                                    de = new DataElem(
                                    type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, date.Date.AddMinutes(ind * integration), nameFider, typeFider, curInd,
                                    serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                                    de.H25 = true;

                                    if (rdr["real_val"] != DBNull.Value)
                                    {
                                        de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr["real_val"]);
                                        de.Val.DataPresent = true;
                                    }
                                    de.Val.RCode = Convert.ToInt32(rdr["rcode"]);
                                    de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                                    de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                                    result.Add(de);
                                }
                            }
                        }

                    }
                }
            }

            else
            if (new ElemType[] { ElemType.AutoreadZn1, ElemType.AutoreadZn2, ElemType.AutoreadZn3, ElemType.AutoreadZn4,
                                    ElemType.AutoreadCurrZn1, ElemType.AutoreadCurrZn2, ElemType.AutoreadCurrZn3, ElemType.AutoreadCurrZn4 }.Contains(type))
            {
                // Autoread types read the zn1 to zn4 columns of d_autoread. The Curr types use
                // readings within the day, the others the reading at a day boundary.
                bool isCurr = (type == ElemType.AutoreadCurrZn1 || type == ElemType.AutoreadCurrZn2 || type == ElemType.AutoreadCurrZn3 || type == ElemType.AutoreadCurrZn4);
                // "max" mode finds the newest reading up to the next midnight and uses it only
                // when it falls on or after date.Date minus indSh days. Current mode then takes
                // every non-midnight row from that time up to the next midnight; the other mode
                // takes the rows at exactly that time. A non-empty rCodes limits rcode.
                if (strFunction == "max")
                {
                    qry = isCurr
                        ? $"\r\nSELECT idfiders, mx.max_dt as val, {MainVar.DateToDateFormat(date.Date.AddDays(1))} as cdt, d.zn1, d.zn2, d.zn3, d.zn4, d.dr, d.rcode \r\n" +
                        $"FROM (SELECT max(dt) as max_dt FROM d_autoread WHERE idfiders = {fiderId} AND dt <= {MainVar.DateToDateFormat(date.Date.AddDays(1))}) mx, d_autoread d\r\n" +
                        $"WHERE mx.max_dt >= {MainVar.DateToDateFormat(date.Date.AddDays(-indSh))} AND d.idfiders = {fiderId} AND d.dt >= mx.max_dt AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND d.dt <= {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND {MainVar.DbDateToDbTimeStr("d.dt")} <> '00:00:00'{(rCodes == null || rCodes.Count == 0 ? string.Empty : string.Format(" AND d.rcode in ({0})", string.Join(", ", rCodes)))}"
                        : $"\r\nSELECT idfiders, mx.max_dt as val, {MainVar.DateToDateFormat(date.Date.AddDays(1))} as cdt, d.zn1, d.zn2, d.zn3, d.zn4, d.dr, d.rcode \r\n" +
                        $"FROM (SELECT max(dt) as max_dt FROM d_autoread WHERE idfiders = {fiderId} AND dt <= {MainVar.DateToDateFormat(date.Date.AddDays(1))}) mx, d_autoread d\r\n" +
                        $"WHERE mx.max_dt >= {MainVar.DateToDateFormat(date.Date.AddDays(-indSh))} AND d.idfiders = {fiderId} AND d.dt = mx.max_dt AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}){(rCodes == null || rCodes.Count == 0 ? string.Empty : string.Format(" AND d.rcode in ({0})", string.Join(", ", rCodes)))}";
                }
                else
                {
                    // Without "max", current mode takes the non-midnight rows within the day
                    // itself; the isCurr test inside makes the day offset 0 there. The other mode
                    // takes the row stamped exactly at the next midnight.
                    qry = isCurr
                        ? $"SELECT idfiders, dr, zn1, zn2, zn3, zn4, rcode FROM d_autoread WHERE idfiders = {fiderId} AND dt >= {MainVar.DateToDateFormat(date.Date.AddDays(isCurr ? 0 : 1))} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND dt < {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND {MainVar.DbDateToDbTimeStr("dt")} <> '00:00:00'{(rCodes == null || rCodes.Count == 0 ? string.Empty : string.Format(" AND rcode in ({0})", string.Join(", ", rCodes)))}" :
                        $"SELECT idfiders, dr, zn1, zn2, zn3, zn4, rcode FROM d_autoread WHERE idfiders = {fiderId} AND dt = {MainVar.DateToDateFormat(date.Date.AddDays(1))} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}){(rCodes == null || rCodes.Count == 0 ? string.Empty : string.Format(" AND rcode in ({0})", string.Join(", ", rCodes)))}"
                        ;
                }

                rec = MainVar.localDM.ExecQryNE(qry);
                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }
                List<DataRow> rows = rec.Rows.Cast<DataRow>().ToList();
                // When rows exist, a dr with no row of its own produces nothing at all.
                if (rows.Count > 0)
                {
                    foreach (int dr in drs)
                    {
                        // Only the first row per dr is used. With several intraday rows, the
                        // choice follows the order in which the database returns them.
                        DataRow rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["dr"]) == dr);
                        if (rdr != null)
                        {
                            // Each found row yields four elements, one per zone column, each typed
                            // by its own zone whatever zone the call asked for.
                            foreach (int j in new int[] { 1, 2, 3, 4 })
                            {
                                ElemType znType;
                                switch (j)
                                {
                                    case 1:
                                        znType = isCurr ? ElemType.AutoreadCurrZn1 : ElemType.AutoreadZn1;
                                        break;
                                    case 2:
                                        znType = isCurr ? ElemType.AutoreadCurrZn2 : ElemType.AutoreadZn2;
                                        break;
                                    case 3:
                                        znType = isCurr ? ElemType.AutoreadCurrZn3 : ElemType.AutoreadZn3;
                                        break;
                                    case 4:
                                        znType = isCurr ? ElemType.AutoreadCurrZn4 : ElemType.AutoreadZn4;
                                        break;
                                    default:
                                        znType = isCurr ? ElemType.AutoreadCurrZn1 : ElemType.AutoreadZn1;
                                        break;
                                }
                                DateTime dtp;
                                if (strFunction == "max")
                                {
                                    // In "max" mode a non-current reading stamped exactly at
                                    // midnight is dated to the previous day. Any nonzero hour,
                                    // minute or second keeps the stamp, and current readings
                                    // always keep it.
                                    DateTime dt = Convert.ToDateTime(rdr["val"]);
                                    dtp = ((isCurr || ((dt.Hour + dt.Minute + dt.Second) > 0)) ? dt : dt.AddDays(-1));
                                }
                                else
                                {
                                    // "month" dates the elements at the start of date's day; any
                                    // other mode keeps date with its time.
                                    dtp = (strFunction == "month") ? date.Date : date;
                                }
                                var de = new DataElem(
                                    znType, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, dtp, nameFider, typeFider, 1,
                                    serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                                string col = $"zn{j}";
                                // A null zone column leaves that element without data and without
                                // the row's rcode.
                                if (rdr != null && rdr[col] != DBNull.Value)
                                {
                                    de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr[col]);
                                    de.Val.DataPresent = true;
                                    de.Val.RCode = Convert.ToInt32(rdr["rcode"]);
                                }
                                de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                                de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                                result.Add(de);
                            }
                        }
                    }
                }
                else
                {
                    // No row at all gives one element per dr, typed with the requested type, with
                    // value 0 and marked as present.
                    foreach (int dr in drs)
                    {
                        var de = new DataElem(
                                type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, date.Date, nameFider, typeFider, 1,
                                serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                        de.Val.RealVal = de.Val.Val = 0;
                        de.Val.DataPresent = true;
                        de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                        result.Add(de);
                    }
                }
            }

            else
            if (type == ElemType.AutoreadDiff)
            {
                // Difference between the reading at the next month's start and the reading at
                // date, found by summing it with the negated earlier one. If only one reading
                // exists, the result is that reading alone, negated when only the earlier one is
                // there.
                qry = $"select idfiders, dr, sum(z1) as zn1, sum(z2) as zn2, sum(z3) as zn3, sum(z4) as zn4, max(rcode) as rcode\r\n" +
                    $"from(\r\n" +
                        $"SELECT idfiders, dr, zn1 as z1, zn2 as z2, zn3 as z3, zn4 as z4, rcode\r\n" +
                        $"FROM d_autoread\r\n" +
                        $"WHERE idfiders = {fiderId} AND dt = {MainVar.DateToDateFormat(date.Date.AddMonths(1))} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))})\r\n" +
                        $"union\r\n" +
                        $"SELECT idfiders, dr, (-1) * zn1 as z1, (-1) * zn2 as z2, (-1) * zn3 as z3, (-1) * zn4 as z4, rcode\r\n" +
                        $"FROM d_autoread\r\n" +
                        $"WHERE idfiders = {fiderId} AND dt = {MainVar.DateToDateFormat(date.Date)} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))})\r\n" +
                    $") g\r\n" +
                    $"group by idfiders, dr"
                    ;
                // A null table aborts; an empty one gives the zero elements below.
                rec = MainVar.localDM.ExecQryNE(qry);
                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }
                List<DataRow> rows = rec.Rows.Cast<DataRow>().ToList();
                if (rows.Count > 0)
                {
                    foreach (int dr in drs)
                    {
                        DataRow rdr = rows.FirstOrDefault(r => Convert.ToInt32(r["dr"]) == dr);
                        DateTime dtp = date.Date;
                        if (rdr != null)
                        {
                            var de = new DataElem(
                                type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, dtp, nameFider, typeFider, 1,
                                serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                            // Only zone 1 of the difference goes into the element, and its RCode
                            // is not taken from the row.
                            int j = 1;
                            string col = $"zn{j}";
                            if (rdr != null && rdr[col] != DBNull.Value)
                            {
                                de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr[col]);
                                de.Val.DataPresent = true;
                            }
                            de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                            de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                            result.Add(de);
                        }
                    }
                }
                else
                {
                    // No reading on either date gives one element per dr with value 0, marked as
                    // present.
                    foreach (int dr in drs)
                    {
                        DateTime dtp = date.Date;
                        var de = new DataElem(
                                type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, dtp, nameFider, typeFider, 1,
                                serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                        de.Val.RealVal = de.Val.Val = 0;
                        de.Val.DataPresent = true;
                        de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                        result.Add(de);
                    }
                }
            }
            else
            if (type == ElemType.Saldo)
            {
                // Saldo sums the dr 1 values minus the dr 2 values from date.Date up to one month
                // later into one row, ignoring drs; arrayLength is not used again. Example: 120 in
                // dr 1 and 45 in dr 2 give 75. union all keeps equal values from both parts, which
                // a plain union would merge.
                arrayLength = 1;
                qry = $"\r\nSELECT idfiders, 0 as ind, 0 as dr, sum(real_val) as real_val, 0 as h25, 100 as rcode\r\n" +
                    $"FROM\r\n" +
                    $"(\r\n" +
                        $"\tSELECT gr.idfiders,  cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val\r\n" +
                        $"\tFROM d_gr30 gr\r\n" +
                        $"\tWHERE idfiders = {fiderId} AND dr in (1) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddMonths(1))} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +
                        $"  union all \r\n" +
                        $"    SELECT gr.idfiders,  cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float)*(-1) as real_val\r\n" +
                        $"\tFROM d_gr30 gr\r\n" +
                        $"\tWHERE idfiders = {fiderId} AND dr in (2) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(date.Date.AddMonths(1))} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +

                    $") a\r\n" +
                    $"GROUP BY idfiders\r\n" +
                    $"ORDER BY dr, ind"
                    ;


                // The query also returns a constant rcode 100, which is not read below.
                rec = MainVar.localDM.ExecQryNE(qry);
                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }
                List<DataRow> rows = rec.Rows.Cast<DataRow>().ToList();
                if (rows.Count > 0)
                {
                    // Each returned row becomes an element with dr 1, dated date.Date.
                    foreach (DataRow rdr in rec.Rows)
                    {
                        DateTime dtp = date.Date;
                        if (rdr != null)
                        {
                            var de = new DataElem(
                                type, eicToCodeInMaket ? eic : string.Empty, fiderId, 1, dtp, nameFider, typeFider, 1,
                                serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                            if (rdr != null && rdr["real_val"] != DBNull.Value)
                            {
                                de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr["real_val"]);
                                de.Val.DataPresent = true;
                            }
                            de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                            de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                            result.Add(de);
                        }
                    }
                }
                else
                {
                    // With no rows, one zero element per listed dr is returned and marked as
                    // present.
                    foreach (int dr in drs)
                    {
                        DateTime dtp = date.Date;
                        var de = new DataElem(
                                type, eicToCodeInMaket ? eic : string.Empty, fiderId, dr, dtp, nameFider, typeFider, 1,
                                serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);

                        de.Val.RealVal = de.Val.Val = 0;
                        de.Val.DataPresent = true;
                        de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                        result.Add(de);
                    }
                }
            }
            else
            if (type == ElemType.QualityParam)
            {
                // drs is used as the list of quality parameter ids. The window starts at date with
                // its time and lasts one day, and each row's text comes from sp_quality.
                qry = $"\r\nSELECT d.idfiders, d.dt, d.idparam, d.val, s.txt\r\n" +
                    $"FROM d_quality d, sp_quality s\r\n" +
                    $"WHERE idfiders = {fiderId} AND dt >= {MainVar.DateToDateFormat(date)} AND dt < {MainVar.DateToDateFormat(date.AddDays(1))} AND d.idparam in ({string.Join(",", drs.Select(d => d.ToString()))}) AND d.idparam = s.idparam"
                    ;
                rec = MainVar.localDM.ExecQryNE(qry);

                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }

                foreach (DataRow rdr in rec.Rows)
                {
                    // The dr slot carries the parameter id and the time comes from the row; the
                    // index is 0.
                    DataElem de = new DataElem(
                        ElemType.QualityParam, eicToCodeInMaket ? eic : string.Empty, fiderId, Convert.ToInt32(rdr["idparam"]), Convert.ToDateTime(rdr["dt"]), nameFider, typeFider, 0,
                        serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                    de.Val.DataPresent = true;
                    // koef is reassigned inside the loop. The constructor above receives the
                    // parsed coefficient on the first row and, when useKoef is off, 1 on later
                    // rows.
                    koef = useKoef ? koef : 1;
                    // The value is scaled by the fider coefficient only when useKoef is set.
                    de.Val.RealVal = de.Val.Val = Convert.ToDouble(rdr["val"]) * koef;
                    de.Val.StrVal = rdr["txt"].ToString();
                    de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                    de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                    result.Add(de);
                }
            }
            else if (type == ElemType.Journal)
            {
                // drs is used as event codes and strFunction as the end time text. descr and
                // gostcode come from database functions evaluated per row.
                qry = $"\r\nSELECT *, {MainVar.FuncPrefix}fgetsobdescr(idfiders, idsob, dt) as descr, {MainVar.FuncPrefix}fgetsobgostcode(idfiders, idsob, dt) as gostcode\r\n" +
                    $"FROM d_jurnal WHERE idfiders = {fiderId} AND dt >= {MainVar.DateToDateFormat(date)} AND dt < {MainVar.StrToDateFormat(strFunction)} AND idsob in ({string.Join(",", drs.Select(d => d.ToString()))})"
                    ;
                rec = MainVar.localDM.ExecQryNE(qry);

                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }
                foreach (DataRow rdr in rec.Rows)
                {
                    DataElem de = new DataElem(
                        ElemType.Journal, eicToCodeInMaket ? eic : string.Empty, fiderId, Convert.ToInt32(rdr["idsob"]), Convert.ToDateTime(rdr["dt"]), nameFider, typeFider, 0,
                        serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                    de.Val.DataPresent = true;
                    // The element was already built with koef, so only the first row's element
                    // receives the parsed coefficient; later rows receive 1.
                    koef = 1;
                    int v;
                    // Val holds the info column and RealVal the duration; each becomes 0 when it
                    // is not an integer.
                    de.Val.Val = int.TryParse(rdr["info"].ToString(), out v) ? v : 0;
                    de.Val.RealVal = int.TryParse(rdr["duration"].ToString(), out v) ? v : 0;
                    de.Val.StrVal = rdr["descr"].ToString();
                    de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                    de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                    // The Journal tag picks the events of its code by this parameter.
                    de.AddParams.Set("Journal", "idevent", de.Dr, de.Dt);
                    result.Add(de);
                }
            }
            else if (type == ElemType.ScriptResult)
            {
                // drs lists result codes and rCodes lists priorities. -1 is added to both lists
                // with Union, which also drops duplicates; rCodes must not be null here, because
                // Union throws on null. Only meters without an end date are joined. The window
                // runs from date minus indSh days to the time in strFunction.
                qry = $"\r\nSELECT r.fider_ref, sc.s_name, r.dt, r.res, {MainVar.FuncPrefix}fgetscripterr(r.s_ref, r.res) as descr, {MainVar.FuncPrefix}fgetscriptpriority(r.s_ref, r.res) as priority\r\n" +
                        $"FROM t_script_result r, t_fiders f, t_schet s, sp_typeschet t, t_script sc\r\n" +
                        $"WHERE r.fider_ref = f.idfiders AND r.s_ref = sc.s_id AND f.idfiders = s.idfiders and s.dt_end is null AND s.idtypeschet = t.idtypeschet\r\n" +
                        $"\tAND r.fider_ref = {fiderId} AND r.dt >= {MainVar.DateToDateFormat(date.AddDays(-indSh))} AND r.dt < {MainVar.StrToDateFormat(strFunction)} AND {MainVar.FuncPrefix}fgetscriptpriority(r.s_ref, r.res) in ({string.Join(", ", new int[] { -1 }.Union(rCodes).Select(p => p.ToString()))}) AND r.res in ({string.Join(", ", new int[] { -1 }.Union(drs).Select(c => c.ToString()))})"
                    ;

                rec = MainVar.localDM.ExecQryNE(qry);
                if (rec == null)
                {
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }
                foreach (DataRow rdr in rec.Rows)
                {
                    var dt = Convert.ToDateTime(rdr["dt"]);
                    DataElem de = new DataElem(
                        ElemType.ScriptResult, eicToCodeInMaket ? eic : string.Empty, fiderId, Convert.ToInt32(rdr["res"]), dt, nameFider, typeFider, 0,
                        serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                    // The whole value object is replaced: Val is the priority number and StrVal is
                    // the script name and the description on two lines.
                    de.Val = new SVal() { DataPresent = true, Val = Convert.ToDouble(rdr["priority"]), StrVal = $"{rdr["s_name"]}{Environment.NewLine}{rdr["descr"]}" };
                    de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, dt));
                    de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, dt));
                    // Parameters are computed for the row time. Any entries grouped under Dt are
                    // then replaced by one Dt entry set to that time.
                    de.AddParams.RemoveAll(p => p.Grouping == "Dt");
                    de.AddParams.Set("Dt", dt, dt);
                    result.Add(de);
                }
            }
            else if (new ElemType[] {
                ElemType.MaxVal, ElemType.MinVal, ElemType.AvgVal,
                ElemType.SumVal, ElemType.SumVal0, ElemType.SumVal1}.Contains(type))
            {
                // strFunction must hold the period and an end time separated by '|'; without the
                // separator, the index [1] below throws.
                string period = strFunction.Split('|')[0];

                DateTime dtTo;
                // The end time is parsed with MainVar.cDT. If that fails, it defaults by period:
                // day gives date plus one day, month the first of the next month, year the first
                // of the next year, and anything else one day.
                if (!DateTime.TryParseExact(strFunction.Split('|')[1], MainVar.cDT, null, System.Globalization.DateTimeStyles.None, out dtTo))
                {
                    dtTo = period == "day" ? date.AddDays(1) : period == "month" ? new DateTime(date.Year, date.Month, 1).AddMonths(1) : period == "year" ? new DateTime(date.Year, 1, 1).AddYears(1) : date.AddDays(1);
                }

                // dtTo0 is the natural end of the period, or dtTo for an unknown period.
                DateTime dtTo0 = (period == "day" ? date.AddDays(1) : period == "month" ? new DateTime(date.Year, date.Month, 1).AddMonths(1) : period == "year" ? new DateTime(date.Year, 1, 1).AddYears(1) : dtTo);

                var dt = dtTo0;
                // The earlier of the two ends is used, so a given end can shorten the period but
                // never lengthen it. Example: period month with an end inside the month stops at
                // that end; an end past the month is cut back to the first of the next month.
                if (dt > dtTo) dt = dtTo;

                if (!noDataTemplate)
                {
                    // The query works in two levels. The inner level sums each ind per day and dr;
                    // the outer level then takes avg, min, max or sum of those slot totals per dr,
                    // and SumVal, SumVal0 and SumVal1 all use sum. So MaxVal with 60-minute steps
                    // is the largest hourly total of the period. The range starts at date.Date.
                    qry = $"\r\nSELECT idfiders, dr, {(type == ElemType.AvgVal ? "avg" : type == ElemType.MinVal ? "min" : type == ElemType.MaxVal ? "max" : "sum")}(real_val) as real_val, max(rcode) as rcode FROM\r\n(\r\n" +
                        $"\tSELECT idfiders, {indField} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode\r\n" +
                        $"\tFROM\r\n" +
                        $"\t(\r\n" +
                        $"\t\tSELECT gr.idfiders, gr.dt, gr.ind, gr.dr, cast({dbManager.StartRounding(roundType)}({(Config.Instance.DB_TYPE == "MS" ? String.Empty : "cast(")}{valueField}{(unit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(Config.Instance.DB_TYPE == "MS" ? String.Empty : " as numeric)")}, {dbManager.FinishRounding(roundType, roundPlace)}) as float) as real_val, gr.h25, gr.rcode\r\n" +
                        $"\t\tFROM d_gr30 gr\r\n" +
                        $"\t\tWHERE idfiders = {fiderId} AND dr in ({string.Join(",", drs.Select(dr => dr.ToString()))}) AND dt >= {MainVar.DateToDateFormat(date.Date)} AND dt < {MainVar.DateToDateFormat(dt)} AND rcode NOT IN ({dbManager.NotAcceptableRcodeList})\r\n" +
                        $"\t) a\r\n" +
                        $"\tGROUP BY {(MainVar.cDB_TYPE == "PG" ? "date_trunc('day', dt)" : MainVar.cDB_TYPE == "MS" ? "convert(datetime, convert(varchar, dt, 104), 104)" : "trunc(dt)")}, dr, idfiders, {indField}, h25\r\n" +
                        $") d\r\n" +
                        $"GROUP BY idfiders, dr"
                    ;

                    rec = MainVar.localDM.ExecQryNE(qry);
                    if (rec == null)
                    {
                        throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                    }
                }

                // With noDataTemplate no query runs and rec stays null, and the check returns true
                // before rec is touched. In that case, or when no rows came back, one placeholder
                // element for dr 1 carries NaN, DataPresent false and RCode 202.
                if (noDataTemplate || rec.Rows.Count <= 0)
                {
                    DataElem de = new DataElem(
                        type, eicToCodeInMaket ? eic : string.Empty, fiderId, 1, date.Date, nameFider, typeFider, 0,
                        serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                    de.Val.DataPresent = false;
                    de.Val.RealVal = de.Val.Val = Double.NaN;
                    // StrVal is the text form of NaN under the current culture.
                    de.Val.StrVal = de.Val.Val.ToString();
                    de.Val.RCode = 202;
                    de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                    // In this branch the idRP parameters are added only for a nonzero idRP.
                    if (idRP != 0) {
                        de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                    }
                    result.Add(de);
                }
                else
                {
                    foreach (DataRow rdr in rec.Rows)
                    {
                        // Each aggregate row becomes one element for its dr, dated date.Date with
                        // index 0.
                        var de = new DataElem(
                            type, eicToCodeInMaket ? eic : string.Empty, fiderId, Convert.ToInt32(rdr["dr"]), date.Date, nameFider, typeFider, 0,
                            serial.ToString(), serial_bil, nameType, koef, sortnum, nameFirma, eic, true);
                        de.Val.DataPresent = true;
                        // A null or unparsable aggregate becomes NaN while DataPresent stays true;
                        // parsing uses the current culture.
                        de.Val.RealVal = de.Val.Val = (Double.TryParse(rdr["real_val"]?.ToString(), out var val)) ? val : Double.NaN;
                        de.Val.StrVal = de.Val.Val.ToString();
                        de.Val.RCode = Convert.ToInt32(rdr["rcode"]);
                        de.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        if (idRP != 0)
                        {
                            de.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date));
                        }
                        result.Add(de);
                    };
                }
            }

            // A type outside every branch falls through and returns an empty list.
            return result;
        }
    }
}
