/*
 * Builds the DataElem values that a report template shows for one fider on one date. It first
 * works out the SQL value-column expression (sciReaded) and the interval index expression with its
 * slot count (indExpr, hourCount). It then reads the fider header: name, meter serials,
 * coefficient, sort number, meter type and parent firm name. Next it runs one query chosen by the
 * element type and maps the rows to DataElem objects. Interval types are laid out slot by slot
 * over the day, while autoread, saldo, quality, journal, script-result and aggregate types each
 * have their own query and mapping. SQL text is assembled per database dialect by switching on
 * Config.Instance.DB_TYPE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ARM;
using ARM.Properties;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Returns an empty list when drs is empty, when its first entry is 0, or when no header
        /// row exists. It throws when a query yields a null table or when the integration/type pair
        /// is unsupported. What drs and strFunction mean depends on type: drs holds data-register
        /// numbers for interval and autoread types, parameter ids for QualityParam, event ids for
        /// Journal and result codes for ScriptResult. strFunction is an aggregation keyword, a
        /// period spec or an end date.
        /// </summary>
        public static List<DataElem> GetFiderData(
          int fiderId, List<int> drs, DateTime date, ElemType type, int integration, bool hideH25,
          bool useLoss, bool lossOnly, bool useKoef, ERoundType roundType, int roundPlace,
          EnergyUnits unit, List<string> addParams, int indSh,
          string strFunction, List<string> nodeDenoms, bool isForecast, int idRP, bool eicToCodeInMaket,
          List<int> rCodes = null, bool noDataTemplate = false, int idFirmaNode = 0)
        {
            // Every branch appends to this list, and it is returned as is, possibly empty.
            var res = new List<DataElem>();
            // Only the first entry is checked for 0, so a list such as {1, 0} passes this guard.
            if (drs.Count == 0 || drs.First() == 0)
                return res;

            // Holds a SQL expression over the "gr." alias. The data queries splice it in as the
            // value being read, rounded and converted.
            var sciReaded = string.Empty;
            if (noDataTemplate)
            {
                // With noDataTemplate the raw val column is used and no loss or coefficient
                // selection from GetDataField applies.
                sciReaded = "gr.val";
            }
            else
            {
                // GetDataField builds the value expression from the loss, coefficient and forecast
                // flags. The fifth argument tells it whether a Read30/Read60 element is being
                // built.
                sciReaded = dbManager.GetDataField(useLoss, lossOnly, useKoef,
                   "gr.", type == ElemType.Read30 || type == ElemType.Read60, isForecast);
                // Val60All always reads real_val, whatever the loss and coefficient flags say.
                if (type == ElemType.Val60All)
                    sciReaded = "gr.real_val";
            }

            // indExpr is the SQL expression that maps a stored half-hour index to the report slot
            // index. hourCount is the number of slots laid out per register.
            string indExpr;
            int hourCount;
            switch (integration)
            {
                // Half-hour data keeps its stored index. A day has 48 slots, or 50 when hideH25 is
                // false so the extra hour of a long day is kept.
                case 30:
                    indExpr = "ind";
                    hourCount = hideH25 ? 48 : 50;
                    break;
                case 60:
                    // Truncating (ind − 1) / 2 + 1 folds two half-hours into one hour: ind 1 and 2
                    // map to 1, ind 3 and 4 map to 2, and ind 47 and 48 map to 24. On MS, round(x,
                    // 0, 1) truncates rather than rounds, which matches trunc on the other
                    // dialects.
                    indExpr = Config.Instance.DB_TYPE == "MS" ? "round(((ind - 1) / 2) + 1, 0, 1)" : "trunc(((ind - 1) / 2) + 1)";
                    hourCount = hideH25 ? 24 : 25;
                    break;
                case 1:
                    // Minute-level data for these three types keeps its stored index and reads the
                    // raw val column. For integration 1 this gives 60 / 1 × 24 = 1440 slots, or
                    // 1500 when the extra hour is kept.
                    if ((type == ElemType.Val60All || type == ElemType.Gr60 || type == ElemType.GrForecast) && integration < 30)
                    {
                        indExpr = "ind";
                        sciReaded = "gr.val";
                        hourCount = 60 / integration * 24;
                        hourCount = hideH25 ? hourCount : hourCount + 60 / integration;
                        break;
                    }
                    // Any other type with integration 1 gets no slots and an empty index
                    // expression.
                    indExpr = string.Empty;
                    hourCount = 0;
                    break;
                default:
                    // Handles other sub-30-minute steps for the same three types. For integration
                    // 15: 60 / 15 × 24 = 96 slots, or 96 + 4 = 100 with the extra hour.
                    if ((type == ElemType.Val60All || type == ElemType.Gr60 || type == ElemType.GrForecast) && integration < 30)
                    {
                        indExpr = "ind";
                        sciReaded = "gr.val";
                        hourCount = 60 / integration * 24;
                        hourCount = hideH25 ? hourCount : hourCount + 60 / integration;
                        break;
                    }
                    // Every other integration/type pair, such as Gr30 with a 15-minute step,
                    // aborts the whole call.
                    throw new Exception(CommonResource.logProcFiderDataAbort);
            }

            // These overrides run after the switch, so they win over the "gr.val" set there.
            // GrForecast with a sub-30 step therefore still reads pr_val.
            if (type == ElemType.GrForecast)
                sciReaded = "gr.pr_val";
            // GrLoss asks GetDataField for the loss-only expression. The forecast flag is forced
            // off.
            if (type == ElemType.GrLoss)
                sciReaded = dbManager.GetDataField(useLoss, true, useKoef, "gr.", type == ElemType.Read30 || type == ElemType.Read60, false);
            // GrLoss1 asks for the expression with losses included but not loss-only.
            if (type == ElemType.GrLoss1)
                sciReaded = dbManager.GetDataField(true, false, useKoef, "gr.", type == ElemType.Read30 || type == ElemType.Read60, false);

            // Reads the header row. The coefficient and the meter are resolved through database
            // functions for date.Date, so they are the ones in effect on that day. The left join
            // to the meter type makes nametype fall back to 'CALCDATA' when no type matches.
            var q = string.Format(@"
SELECT tf.idfiders, tf.namefider, tf.idtypefider, tf.idtypecalc, tf.eiccode, ts.serial, tsp.val as serial_bil, 
{0}fgetfiderkoef(tf.idfiders, {1}) as koef, ct.sortnum, coalesce(t.nametype,'CALCDATA') as nametype 
FROM t_fiders tf 
join t_conftree ct on ct.objref = tf.idfiders, t_schet ts
LEFT JOIN t_schetparam tsp ON tsp.paramname = 'BILLING_SERIAL' AND tsp.idschet = ts.idschet
left join sp_usertypeschet t on ts.idsubtypeschet=t.idsubtype AND ts.idschet = {0}fgetidschet({2}, {1})
WHERE tf.idfiders = {2} and ct.typedenom in ('FIDER', 'CALCDATA') AND ts.idschet = {0}fgetidschet(tf.idfiders, {1})",
                ARM.MainVar.FuncPrefix, MainVar.DateToDateFormat(date.Date), fiderId);
            // A null table is treated as a failed read and aborts. An empty table only ends the
            // call with no elements.
            var fh = MainVar.localDM.ExecQryNE(q);

            if (fh == null)
                throw new Exception("Не вычиталась информация о фидере");

            // With no header row there is nothing to label elements with, so nothing is returned.
            if (fh.Rows.Count == 0)
                return res;
            // Only the first header row is used if the join yields several.
            var Row = fh.Rows[0];

            string fName = Row["namefider"].ToString(),
                   bil_serial = Row["serial_bil"].ToString(),
                   eic = Row["eiccode"].ToString(),
                   parentName = string.Empty,
                   type_schet = Row["nametype"].ToString();

            // Convert.ToInt32 throws on a null idtypefider or idtypecalc, so both columns must be
            // filled.
            int typeFider = Convert.ToInt32(Row["idtypefider"]),
                typeCalc = Convert.ToInt32(Row["idtypecalc"]);

            // A serial that does not parse leaves 0. A coefficient that does not parse becomes 1,
            // so values are never scaled by a missing coefficient.
            Int64.TryParse(Row["serial"]?.ToString(), out var serial);
            var koef = double.TryParse(Row["koef"]?.ToString(), out var parsedKoef) ? parsedKoef : 1d;

            // Like serial, an unparsable sortnum leaves 0.
            Int64.TryParse(Row["sortnum"]?.ToString(), out var sortnum);

            // Looks up the name of the fider's parent node of type FIRMA through the configuration
            // tree. Any failure is swallowed and parentName stays empty.
            try
            {
                q = string.Format("SELECT {0}fgetparentnode((SELECT idnode FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA') AND objref = {1}), 'FIRMA'){2}",
                  MainVar.FuncPrefix, fiderId, MainVar.OraDual);
                parentName = MainVar.localDM.GetStringNE(q);
                // When no FIRMA parent is found, the name of the node idFirmaNode is used instead.
                if (parentName == "")
                {
                    q = string.Format("select nodename from t_conftree where idnode = {0}", idFirmaNode);
                    parentName = MainVar.localDM.GetStringNE(q);
                }
            }
            catch (Exception) { }

            // Interval group: each of these types reads interval data and, except FidersList, lays
            // out one element per slot and register.
            if (new[] {
              ElemType.Gr30, ElemType.Gr60, ElemType.Read30,
              ElemType.Read60, ElemType.Val60All,
              ElemType.DataFN30, ElemType.DataFN60, ElemType.FidersList, ElemType.GrForecast,
              ElemType.GrLoss, ElemType.GrLoss1, ElemType.GrLoss0,
            }.Contains(type))
            {
                // Read types keep the smallest value per slot. The union part adds rows stamped
                // exactly at the next day's midnight as slot 25.
                if (type == ElemType.Read30 || type == ElemType.Read60)
                {
                    // In the union part, {13} renders dt as text or a date per dialect, so it can
                    // be compared with the quoted next-midnight string in {12}.
                    q = @"
SELECT idfiders, {0} as ind, dr, min(real_val) as real_val, h25, max(rcode) as rcode
FROM
(
	SELECT gr.idfiders, gr.ind, gr.dr, cast({1}({2}{3}{4}{5}, {6}) as float) as real_val, gr.h25, gr.rcode
	FROM d_gr30 gr
	WHERE idfiders = {7} AND dr in ({8}) AND dt >= {9} AND dt < {10} AND rcode NOT IN ({11})
) a
GROUP BY dr, idfiders, {0}, h25
  union
    SELECT gr.idfiders, 25 as ind, gr.dr, cast({1}({2}{3}{4}{5}, {6}) as float) as real_val, gr.h25, gr.rcode  
    FROM d_gr30 gr  
    WHERE idfiders = {7} AND dr in ({8}) AND {13} = {12} AND rcode NOT IN ({11})   
ORDER BY dr, ind";

                    // Placeholder map: {1}/{6} wrap the value in the chosen rounding, and {2}/{5}
                    // add a numeric cast except on MS. {4} divides by 1000 for MWt, {9}–{10} bound
                    // the day [date, date + 1), and {11} excludes unacceptable result codes.
                    q = string.Format(q,
                      indExpr,
                      dbManager.StartRounding(roundType),
                      Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(",
                      sciReaded,
                      unit == EnergyUnits.MWt ? " / 1000" : string.Empty,
                      Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
                      dbManager.FinishRounding(roundType, roundPlace),
                      fiderId,
                      string.Join(",", drs.Select(dr => dr.ToString())),
                      MainVar.DateToDateFormat(date.Date),
                      MainVar.DateToDateFormat(date.Date.AddDays(1)),
                      dbManager.NotAcceptableRcodeList,
                      ClassExtentions.Qt(date.Date.AddDays(1).ToString(MainVar.cDTime)),
                      Config.Instance.DB_TYPE == "PG" ? "to_char(dt, 'dd.MM.yyyy hh24:mi:ss')" :
                      Config.Instance.DB_TYPE == "MS" ? "convert(datetime,dt,104)" :
                      Config.Instance.DB_TYPE == "ORA" || Config.Instance.DB_TYPE == "ORAOLD" ? "to_date(dt,'dd.MM.yyyy hh24:mi:ss')" : "dt");
                }
                else
                if (type == ElemType.DataFN30 || type == ElemType.DataFN60)
                {
                    // DataFN counts the stored rows of register 1 for the day into a single slot.
                    // The dr list is not used by this query.
                    hourCount = 1;
                    q = @"
SELECT gr.idfiders, gr.dr, 1 as ind, count({0}) as real_val, 0 as h25, max(rcode) as rcode
FROM d_gr30 gr
WHERE idfiders = {7} AND dr in (1) AND dt >= {9} AND dt < {10}
GROUP BY idfiders, dr";

                    // The same argument list as the other interval queries is passed. The DataFN
                    // text uses only {0}, {7}, {9} and {10}, and {0} appears only inside count().
                    q = string.Format(q,
                      indExpr,
                      dbManager.StartRounding(roundType),
                      Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(",
                      sciReaded,
                      unit == EnergyUnits.MWt ? " / 1000" : string.Empty,
                      Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
                      dbManager.FinishRounding(roundType, roundPlace),
                      fiderId,
                      string.Join(",", drs.Select(dr => dr.ToString())),
                      MainVar.DateToDateFormat(date.Date),
                      MainVar.DateToDateFormat(date.Date.AddDays(1)),
                      dbManager.NotAcceptableRcodeList);
                }
                else
                if (type == ElemType.FidersList)
                {
                    // FidersList yields at most one row, and only when the fider's latest stored
                    // time up to date is older than the threshold. This marks a fider whose data
                    // stopped arriving.
                    hourCount = 1;
                    q = @"
SELECT {0} as idfiders, mx.max_dt as val, {1} as cdt, 0 as ind
FROM (SELECT max(dt) as max_dt FROM d_gr30 WHERE idfiders = {0} AND dt <= {1}) mx
WHERE mx.max_dt < {2}";

                    // Threshold example: with indSh 2, the bound is date.Date minus 2 days minus
                    // 30 minutes, so 23:30 two days before midnight of date minus one day. The val
                    // column is that latest time.
                    q = string.Format(q,
                      fiderId,
                      MainVar.DateToDateFormat(date),
                      MainVar.DateToDateTimeFormat(date.Date.AddDays(-indSh).AddMinutes(-30)));
                }
                else
                {
                    // Sub-30-minute Val60All/Gr60 read the d_gr table instead of d_gr30.
                    if ((type == ElemType.Val60All || type == ElemType.Gr60) && integration < 30)
                    {
                        // Sub-30 path: values sharing a slot index, register and h25 flag are
                        // summed into one row.
                        q = @"
SELECT idfiders, {0} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode
FROM
(
	SELECT gr.idfiders, gr.ind, gr.dr, cast({1}({2}{3}{4}{5}, {6}) as float) as real_val, gr.h25, gr.rcode
	FROM d_gr gr
	WHERE idfiders = {7} AND dr in ({8}) AND dt >= {9} AND dt < {10} AND rcode NOT IN ({11})
) a
GROUP BY dr, idfiders, {0}, h25
ORDER BY dr, ind";
                        q = string.Format(q,
                          indExpr,
                          dbManager.StartRounding(roundType),
                          Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(",
                          sciReaded,
                          unit == EnergyUnits.MWt ? " / 1000" : string.Empty,
                          Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
                          dbManager.FinishRounding(roundType, roundPlace),
                          fiderId,
                          string.Join(",", drs.Select(dr => dr.ToString())),
                          MainVar.DateToDateFormat(date.Date),
                          MainVar.DateToDateFormat(date.Date.AddDays(1)),
                          dbManager.NotAcceptableRcodeList);
                    }
                    else
                    {
                        // Default interval path: values are summed per mapped slot. With
                        // integration 60 the two half-hours of each hour add up, for example 1.2 +
                        // 1.3 gives 2.5 for hour 1.
                        q = @"
SELECT idfiders, {0} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode
FROM
(
	SELECT gr.idfiders, gr.ind, gr.dr, cast({1}({2}{3}{4}{5}, {6}) as float) as real_val, gr.h25, gr.rcode
	FROM d_gr30 gr
	WHERE idfiders = {7} AND dr in ({8}) AND dt >= {9} AND dt < {10} AND rcode NOT IN ({11})
) a
GROUP BY dr, idfiders, {0}, h25
ORDER BY dr, ind";

                        q = string.Format(q,
                          indExpr,
                          dbManager.StartRounding(roundType),
                          Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(",
                          sciReaded,
                          unit == EnergyUnits.MWt ? " / 1000" : string.Empty,
                          Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
                          dbManager.FinishRounding(roundType, roundPlace),
                          fiderId,
                          string.Join(",", drs.Select(dr => dr.ToString())),
                          MainVar.DateToDateFormat(date.Date),
                          MainVar.DateToDateFormat(date.Date.AddDays(1)),
                          dbManager.NotAcceptableRcodeList);
                    }
                }

                // All interval branches share this execution. FidersList rows come back with ind 0
                // and no dr column.
                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                // Rows are copied to a list so each slot can search it. Every lookup is a linear
                // scan.
                var l = fh.Rows.Cast<DataRow>().ToList();
                // A positive indSh shifts the layout: slot indexes and times start indSh intervals
                // later. FidersList ignores this path.
                if (indSh > 0 && type != ElemType.FidersList)
                {
                    foreach (var dr in drs)
                    {
                        // Runs one slot fewer than hourCount. Example: integration 30, indSh 2,
                        // ind 1 gives a time of date + (0 + 2) × 30 minutes = 01:00 and slot label
                        // 3.
                        for (var ind = 1; ind <= hourCount - 1; ind++)
                        {
                            var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, date.Date.AddMinutes((ind - 1 + indSh) * integration),
                              fName, typeFider, ind + indSh, serial.ToString(), bil_serial, type_schet, koef,
                              sortnum, parentName, eic);
                            // Only rows with h25 = 0 fill the regular slots. A missing row leaves
                            // the element with no data and default values.
                            var row = l.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) == 0);
                            if (row != null)
                            {
                                if (row["real_val"] != DBNull.Value)
                                {
                                    // If the value does not convert, the element keeps DataPresent
                                    // false. RCode is still taken from the row, even when the
                                    // value is null.
                                    try
                                    {
                                        dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row["real_val"]);
                                        dataElem.Val.DataPresent = true;
                                    }
                                    catch { }
                                }
                                dataElem.Val.RCode = Convert.ToInt32(row["rcode"]);
                            }
                            
                            // Additional parameters of both the fider and the idRP node are
                            // attached, both for date.
                            dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date, 0, 0));
                            dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                            res.Add(dataElem);

                            //второе полу+полчаса
                            row = l.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) > 0);
                            // A row flagged h25 for the same slot and register yields an extra
                            // element for the repeated interval.
                            if (row != null)
                            {
                                // Places the repeated interval after the regular slots. With
                                // integration 30 and ind 7: 48 + (7 − 6) = 49. With integration 60
                                // and ind 3: 24 + (3 − 3) = 24.
                                var ind2 = 60 / integration * 24 + (ind - 180 / integration);
                                // In the shifted layout the extra element carries the unshifted
                                // time (ind − 1) × integration, but its label ind2 + indSh is
                                // shifted.
                                dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, date.Date.AddMinutes((ind - 1) * integration),
                                  fName, typeFider, ind2 + indSh, serial.ToString(), bil_serial, type_schet, koef,
                                  sortnum, parentName, eic);
                                dataElem.H25 = true;
                                if (row["real_val"] != DBNull.Value)
                                {
                                    try
                                    {
                                        dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row["real_val"]);
                                        dataElem.Val.DataPresent = true;
                                    }
                                    catch { }
                                }
                                dataElem.Val.RCode = Convert.ToInt32(row["rcode"]);
                                dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date, 0, 0));
                                dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                                res.Add(dataElem);
                            }
                        }
                    }
                }
                else
                    if (type == ElemType.FidersList)
                {
                    // hourCount is 1 here, so only index 0 is tried. When the query returned no
                    // row, reading row["cdt"] throws and the catch drops the element, so a fider
                    // with current data adds nothing.
                    for (var ind = 0; ind <= hourCount - 1; ind++)
                    {
                        try
                        {
                            var row = l.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind);
                            var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, 1, Convert.ToDateTime(row["cdt"]),
                              fName, typeFider, ind, serial.ToString(), bil_serial, type_schet, koef,
                              sortnum, parentName, eic);
                            if (row != null)
                            {
                                // The latest data time is stored as an OLE Automation date number
                                // so it can travel in the numeric value field.
                                dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDateTime(row["val"]).ToOADate();
                                dataElem.Val.DataPresent = true;
                                dataElem.Val.RCode = 0;
                            }
                            dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date, 0, 0));
                            dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                            res.Add(dataElem);
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    // Parameters of the fider are fetched once per call and shared by every
                    // regular element built below.
                    List<AddParam> addPs = null;
                    foreach (var dr in drs)
                    {
                        // Full-day layout: slots 1..hourCount per register. With integration 30
                        // and hideH25 false this gives 50 elements per dr, plus any h25 extras.
                        for (var ind = 1; ind <= hourCount; ind++)
                        {
                            var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, date.Date.AddMinutes((ind - 1) * integration),
                              fName, typeFider, ind, serial.ToString(), bil_serial, type_schet, koef, sortnum,
                              parentName, eic);
                            var row = l.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) == 0);
                            // RCode is taken only when the value is present. A row with a null
                            // value leaves the element's default code.
                            if (row != null && row["real_val"] != DBNull.Value)
                            {
                                dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row["real_val"]);
                                dataElem.Val.DataPresent = true;
                                dataElem.Val.RCode = Convert.ToInt32(row["rcode"]);
                            }
                            // The cached parameters use DateTime.Now and idFirmaNode, while h25
                            // extras below use date and firm node 0.
                            addPs = addPs ?? GetAddParams(fiderId, nodeDenoms, addParams, DateTime.Now, 0, idFirmaNode);
                            dataElem.SetAddParams(addPs);
                            dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, DateTime.Now, 0, 0));
                            res.Add(dataElem);


                            //второе полу+полчаса
                            row = l.FirstOrDefault(r => Convert.ToInt32(r["ind"]) == ind && Convert.ToInt32(r["dr"]) == dr && Convert.ToInt32(r["h25"]) > 0);
                            if (row != null)
                            {
                                // Same placement of the repeated interval as in the shifted
                                // layout, for example 48 + (ind − 6) for half-hours.
                                var ind2 = 60 / integration * 24 + (ind - 180 / integration);
                                // Here the extra element's time is ind × integration, one step
                                // later than the regular element of the same ind.
                                dataElem = new DataElem(type, 
                                    (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, date.Date.AddMinutes(ind * integration),
                                  fName, typeFider, ind2, serial.ToString(), bil_serial, type_schet, koef,
                                  sortnum, parentName, eic);
                                dataElem.H25 = true;
                                if (row["real_val"] != DBNull.Value)
                                {
                                    dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row["real_val"]);
                                    dataElem.Val.DataPresent = true;
                                }
                                dataElem.Val.RCode = Convert.ToInt32(row["rcode"]);
                                dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date, 0, 0));
                                dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                                res.Add(dataElem);
                            }
                        }
                    }
                }
            }
            else
            if (new[] {
              ElemType.AutoreadZn1, ElemType.AutoreadZn2, ElemType.AutoreadZn3, ElemType.AutoreadZn4,
              ElemType.AutoreadCurrZn1, ElemType.AutoreadCurrZn2, ElemType.AutoreadCurrZn3, ElemType.AutoreadCurrZn4,
            }.Contains(type))
            {
                // Current variants read intra-day readings, and plain variants read end-of-day
                // readings.
                var isCurrent = type == ElemType.AutoreadCurrZn1 ||
                                type == ElemType.AutoreadCurrZn2 ||
                                type == ElemType.AutoreadCurrZn3 ||
                                type == ElemType.AutoreadCurrZn4;

                // "max" takes the latest reading at or before the end of date, provided it is no
                // older than indSh days. Current variants take all non-midnight readings from that
                // time up to the end of the day.
                if (strFunction == "max")
                    q = isCurrent ?
                      @"
SELECT idfiders, mx.max_dt as val, {1} as cdt, d.zn1, d.zn2, d.zn3, d.zn4, d.dr, d.rcode 
FROM (SELECT max(dt) as max_dt FROM d_autoread WHERE idfiders = {0} AND dt <= {1}) mx, d_autoread d
WHERE mx.max_dt >= {2} AND d.idfiders = {0} AND d.dt >= mx.max_dt AND dr in ({3}) AND d.dt <= {1} AND {4} <> '00:00:00'{5}" :
                      @"
SELECT idfiders, mx.max_dt as val, {1} as cdt, d.zn1, d.zn2, d.zn3, d.zn4, d.dr, d.rcode 
FROM (SELECT max(dt) as max_dt FROM d_autoread WHERE idfiders = {0} AND dt <= {1}) mx, d_autoread d
WHERE mx.max_dt >= {2} AND d.idfiders = {0} AND d.dt = mx.max_dt AND dr in ({3}){5}";

                else
                    q = isCurrent ?
                      @"SELECT idfiders, dr, zn1, zn2, zn3, zn4, rcode FROM d_autoread WHERE idfiders = {0} AND dt >= {1} AND dr in ({2}) AND dt < {3} AND {4} <> '00:00:00'{5}" :
                      @"SELECT idfiders, dr, zn1, zn2, zn3, zn4, rcode FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr in ({2}){5}";


                // Placeholder meaning changes with strFunction. For "max", {2} is the lower date
                // bound and {3} the register list. Otherwise {2} is the register list and {3} the
                // day's end. {4} renders the time-of-day part of dt, and {5} adds a result-code
                // filter only when rCodes has entries.
                q = string.Format(q,
                  fiderId,
                  MainVar.DateToDateFormat(date.Date.AddDays(strFunction == "max" || !isCurrent ? 1 : 0)),
                  strFunction == "max" ? MainVar.DateToDateFormat(date.Date.AddDays(-indSh)) : string.Join(",", drs.Select(dr => dr.ToString())),
                  strFunction == "max" ? string.Join(",", drs.Select(dr => dr.ToString())) : MainVar.DateToDateFormat(date.Date.AddDays(1)),
                  MainVar.DbDateToDbTimeStr(strFunction == "max" ? "d.dt" : "dt"),
                  rCodes == null || rCodes.Count == 0 ? string.Empty : string.Format(strFunction == "max" ? " AND d.rcode in ({0})" : " AND rcode in ({0})", string.Join(", ", rCodes)));

                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                // Each dr is matched to its first row only. With several current readings per
                // register, only the first one returned is used.
                var l = fh.Rows.Cast<DataRow>().ToList();
                if (l.Count > 0)
                {
                    foreach (var dr in drs)
                    {
                        // A register with no row adds nothing here.
                        var row = l.FirstOrDefault(r => Convert.ToInt32(r["dr"]) == dr);
                        if (row != null)
                            foreach (var z in new[] { 1, 2, 3, 4 })
                            {
                                // Builds the four zone types by adding an offset to Zn1 or
                                // CurrZn1, so the four zone members of each family must be
                                // consecutive in the enum.
                                var elemType = isCurrent ? ElemType.AutoreadCurrZn1 + z - 1 : ElemType.AutoreadZn1 + z - 1;
                                // For "max", a plain reading stamped exactly at midnight is
                                // labelled with the previous day: a midnight reading on day D gets
                                // D − 1. Current readings keep their own time. "month" uses
                                // date.Date, and other functions use date unchanged.
                                var t = strFunction == "max" ? (isCurrent || (Convert.ToDateTime(row["val"]).Hour + Convert.ToDateTime(row["val"]).Minute + Convert.ToDateTime(row["val"]).Second) > 0 ? Convert.ToDateTime(row["val"]) : Convert.ToDateTime(row["val"]).AddDays(-1)) : (strFunction == "month" ? date.Date : date);
                                var dataElem = new DataElem(elemType, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, t,
                                  fName, typeFider, 1, serial.ToString(), bil_serial, type_schet, koef,
                                  sortnum, parentName, eic);
                                // Picks the zone column zn1..zn4 that matches z.
                                var s = "zn" + z;
                                if (row != null && row[s] != DBNull.Value)
                                {
                                    dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row[s]);
                                    dataElem.Val.DataPresent = true;
                                    dataElem.Val.RCode = Convert.ToInt32(row["rcode"]);
                                }
                                dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                                dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                                res.Add(dataElem);
                            }
                    }
                }
                else
                    foreach (var dr in drs)
                    {
                        // When the query returns nothing, each dr gets one zero-valued element
                        // marked present, of the requested type only, not one per zone.
                        var t = date.Date;
                        var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, t,
                          fName, typeFider, 1, serial.ToString(), bil_serial, type_schet, koef, sortnum, parentName, eic);
                        dataElem.Val.Val = dataElem.Val.RealVal = 0;
                        dataElem.Val.DataPresent = true;
                        dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                        res.Add(dataElem);
                    }
            }
            else if (type == ElemType.AutoreadDiff)
            {
                // Difference of meter readings: readings at the start of the following month minus
                // those at date.Date. Each zone is summed per register, for example 1520 − 1300 =
                // 220.
                q = @"select idfiders, dr, sum(z1) as zn1, sum(z2) as zn2, sum(z3) as zn3, sum(z4) as zn4, max(rcode) as rcode
from(
SELECT idfiders, dr, zn1 as z1, zn2 as z2, zn3 as z3, zn4 as z4, rcode
FROM d_autoread
WHERE idfiders = {0} AND dt = {3} AND dr in ({1})
union
SELECT idfiders, dr, (-1) * zn1 as z1, (-1) * zn2 as z2, (-1) * zn3 as z3, (-1) * zn4 as z4, rcode
FROM d_autoread
WHERE idfiders = {0} AND dt = {2} AND dr in ({1})
) g
group by idfiders, dr";


                // {2} is date.Date, the subtracted reading, and {3} is date.Date plus one month.
                q = string.Format(q,
                  fiderId,
                  string.Join(",", drs.Select(dr => dr.ToString())),
                  MainVar.DateToDateFormat(date.Date),
                  MainVar.DateToDateFormat(date.Date.AddMonths(1)));

                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                var l = fh.Rows.Cast<DataRow>().ToList();
                if (l.Count > 0)
                {
                    foreach (var dr in drs)
                    {
                        var row = l.FirstOrDefault(r => Convert.ToInt32(r["dr"]) == dr);
                        var t = date.Date;
                        // A register missing from a non-empty result adds no element, unlike the
                        // empty-result case below.
                        if (row != null)
                        {
                            var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, t,
                              fName, typeFider, 1, serial.ToString(), bil_serial, type_schet, koef,
                              sortnum, parentName, eic);
                            // Only zone 1 of the difference is reported.
                            var z = 1;
                            var s = "zn" + z;
                            if (row != null && row[s] != DBNull.Value)
                            {
                                dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row[s]);
                                dataElem.Val.DataPresent = true;
                            }
                            dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                            dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                            res.Add(dataElem);
                        }
                    }
                }
                else
                    foreach (var dr in drs)
                    {
                        // An empty result gives a zero element marked present for every register.
                        var t = date.Date;
                        var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, t,
                          fName, typeFider, 1, serial.ToString(), bil_serial, type_schet, koef,
                          sortnum, parentName, eic);
                        dataElem.Val.Val = dataElem.Val.RealVal = 0;
                        dataElem.Val.DataPresent = true;
                        dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                        res.Add(dataElem);
                    }
            }
            else if (type == ElemType.Saldo)
            {
                // Net balance over one month from date.Date: register 1 minus register 2. For
                // example 120 − 45 = 75. The result code is fixed at 100.
                hourCount = 1;
                q = @"
SELECT idfiders, 0 as ind, 0 as dr, sum(real_val) as real_val, 0 as h25, 100 as rcode
FROM
(
	SELECT gr.idfiders,  cast({1}({2}{3}{4}{5}, {6}) as float) as real_val
	FROM d_gr30 gr
	WHERE idfiders = {7} AND dr in (1) AND dt >= {9} AND dt < {10} AND rcode NOT IN ({11})
  union all 
    SELECT gr.idfiders,  cast({1}({2}{3}{4}{5}, {6}) as float)*(-1) as real_val
	FROM d_gr30 gr
	WHERE idfiders = {7} AND dr in (2) AND dt >= {9} AND dt < {10} AND rcode NOT IN ({11})
) a
GROUP BY idfiders
ORDER BY dr, ind";

                // The dr list is formatted into {8}, but the query hard-codes registers 1 and 2.
                q = string.Format(q,
                  indExpr,
                  dbManager.StartRounding(roundType),
                  Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(",
                  sciReaded,
                  unit == EnergyUnits.MWt ? " / 1000" : string.Empty,
                  Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
                  dbManager.FinishRounding(roundType, roundPlace),
                  fiderId,
                  string.Join(",", drs.Select(dr => dr.ToString())),
                  MainVar.DateToDateFormat(date.Date),
                  MainVar.DateToDateFormat(date.Date.AddMonths(1)),
                  dbManager.NotAcceptableRcodeList);

                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                var l = fh.Rows.Cast<DataRow>().ToList();
                if (l.Count > 0)
                {
                    // Grouping by idfiders leaves one row, which becomes one element with dr 1.
                    foreach (DataRow row in fh.Rows)
                    {
                        var t = date.Date;
                        if (row != null)
                        {
                            var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, 1, t,
                              fName, typeFider, 1, serial.ToString(), bil_serial, type_schet, koef,
                              sortnum, parentName, eic);
                            if (row != null && row["real_val"] != DBNull.Value)
                            {
                                dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row["real_val"]);
                                dataElem.Val.DataPresent = true;
                            }
                            dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                            dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                            res.Add(dataElem);
                        }
                    }
                }
                else
                    foreach (var dr in drs)
                    {
                        var t = date.Date;
                        var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, dr, t,
                          fName, typeFider, 1, serial.ToString(), bil_serial, type_schet, koef,
                          sortnum, parentName, eic);
                        dataElem.Val.Val = dataElem.Val.RealVal = 0;
                        dataElem.Val.DataPresent = true;
                        dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                        res.Add(dataElem);
                    }
            }
            else
            if (type == ElemType.QualityParam)
            {
                // Reads power-quality parameters for [date, date + 1). drs is used as the list of
                // parameter ids.
                q = string.Format(@"
SELECT d.idfiders, d.dt, d.idparam, d.val, s.txt
FROM d_quality d, sp_quality s
WHERE idfiders = {0} AND dt >= {1} AND dt < {2} AND d.idparam in ({3}) AND d.idparam = s.idparam",
                  fiderId,
                  MainVar.DateToDateFormat(date),
                  MainVar.DateToDateFormat(date.AddDays(1)),
                  string.Join(",", drs.Select(d => d.ToString())));

                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                foreach (DataRow row in fh.Rows)
                {
                    if (row != null)
                    {
                        // Each row becomes an element whose dr is the parameter id and whose time
                        // is the row's dt, so there can be several elements per parameter.
                        var dataElem = new DataElem(ElemType.QualityParam, (eicToCodeInMaket ? eic : string.Empty), fiderId, Convert.ToInt32(row["idparam"]), Convert.ToDateTime(row["dt"]),
                          fName, typeFider, 0, serial.ToString(), bil_serial, type_schet, koef,
                          sortnum, parentName, eic);
                        dataElem.Val.DataPresent = true;
                        // The stored value is scaled by the fider coefficient when useKoef is set,
                        // otherwise by 1. The parameter text goes into StrVal.
                        koef = useKoef ? koef : 1;
                        dataElem.Val.Val = dataElem.Val.RealVal = Convert.ToDouble(row["val"]) * koef;
                        dataElem.Val.StrVal = row["txt"].ToString();
                        dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                        res.Add(dataElem);
                    }
                }
            }
            else
            if (type == ElemType.Journal)
            {
                // Reads journal events from date up to the end date parsed from strFunction. drs
                // holds the event ids, and database functions add a description and a standard
                // code.
                q = string.Format(@"
SELECT *, {0}fgetsobdescr(idfiders, idsob, dt) as descr, {0}fgetsobgostcode(idfiders, idsob, dt) as gostcode
FROM d_jurnal WHERE idfiders = {1} AND dt >= {2} AND dt < {3} AND idsob in ({4})",
                  MainVar.FuncPrefix,
                  fiderId,
                  MainVar.DateToDateFormat(date),
                  MainVar.StrToDateFormat(strFunction),
                  string.Join(",", drs.Select(d => d.ToString())));

                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                foreach (DataRow row in fh.Rows)
                {
                    if (row != null)
                    {
                        var dataElem = new DataElem(ElemType.QualityParam, (eicToCodeInMaket ? eic : string.Empty), fiderId, Convert.ToInt32(row["idsob"]), Convert.ToDateTime(row["dt"]),
                          fName, typeFider, 0, serial.ToString(), bil_serial, type_schet, koef,
                          sortnum, parentName, eic);
                        dataElem.Val.DataPresent = true;
                        koef = 1;
                        // The info column becomes Val and duration becomes RealVal. Either one is
                        // 0 when it is not an integer. The event description goes into StrVal.
                        dataElem.Val.Val = int.TryParse(row["info"].ToString(), out var info) ? info : 0;
                        dataElem.Val.RealVal = int.TryParse(row["duration"].ToString(), out var duration) ? duration : 0;
                        dataElem.Val.StrVal = row["descr"].ToString();
                        dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                        res.Add(dataElem);
                    }
                }
            }
            else
            if (type == ElemType.ScriptResult)
            {
                // Reads script results from date minus indSh days up to the end date in
                // strFunction. They are filtered by priority (rCodes) and result code (drs), and
                // only fiders with an open meter count.
                q = string.Format(@"
SELECT r.fider_ref, sc.s_name, r.dt, r.res, {0}fgetscripterr(r.s_ref, r.res) as descr, {0}fgetscriptpriority(r.s_ref, r.res) as priority
FROM t_script_result r, t_fiders f, t_schet s, sp_typeschet t, t_script sc
WHERE r.fider_ref = f.idfiders AND r.s_ref = sc.s_id AND f.idfiders = s.idfiders and s.dt_end is null AND s.idtypeschet = t.idtypeschet
	AND r.fider_ref = {1} AND r.dt >= {2} AND r.dt < {3} AND {0}fgetscriptpriority(r.s_ref, r.res) in ({4}) AND r.res in ({5})",
                  MainVar.FuncPrefix,
                  fiderId,
                  MainVar.DateToDateFormat(date.AddDays(-indSh)),
                  MainVar.StrToDateFormat(strFunction),
                  string.Join(", ", (new[] { -1 }).Union(rCodes ?? Enumerable.Empty<int>()).Select(p => p.ToString())),
                  string.Join(", ", (new[] { -1 }).Union(drs).Select(c => c.ToString())));

                fh = MainVar.localDM.ExecQryNE(q);
                if (fh == null)
                    throw new Exception(CommonResource.logRequestNoData + " (table=null)");

                foreach (DataRow row in fh.Rows)
                {
                    var t = Convert.ToDateTime(row["dt"]);
                    // dr carries the result code, and the row's own time is used both as the
                    // element time and for the parameters.
                    var dataElem = new DataElem(ElemType.ScriptResult, (eicToCodeInMaket ? eic : string.Empty), fiderId, Convert.ToInt32(row["res"]), t,
                      fName, typeFider, 0, serial.ToString(), bil_serial, type_schet, koef,
                      sortnum, parentName, eic);
                    // Val is replaced whole: priority is the number, and script name plus
                    // description on two lines is the text.
                    dataElem.Val = new SVal()
                    {
                        DataPresent = true,
                        Val = Convert.ToDouble(row["priority"]),
                        StrVal = row["s_name"] + Environment.NewLine + row["descr"]
                    };
                    dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, t));
                    dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, t, 0, 0));
                    // Any Dt parameter from GetAddParams is replaced by the row's own time.
                    dataElem.AddParams.RemoveAll(p => p.Grouping == "Dt");
                    dataElem.AddParams.Set("Dt", t, t);
                    res.Add(dataElem);
                }
            }
            else
            if (new[] { ElemType.MaxVal, ElemType.MinVal, ElemType.AvgVal, ElemType.SumVal, ElemType.SumVal0, ElemType.SumVal1 }.Contains(type))
            {
                // strFunction has the form "kind|end". It must contain '|', or indexing element 1
                // throws.
                var strF = strFunction.Split('|')[0];

                DateTime ed;
                // If the end part does not parse with MainVar.cDT, the end falls back by kind: day
                // gives date + 1, month gives the first of the next month, year gives 1 January of
                // the next year, and anything else gives date + 1.
                if (!DateTime.TryParseExact(strFunction.Split('|')[1], MainVar.cDT, null, System.Globalization.DateTimeStyles.None, out ed))
                    ed = strF == "day" ? date.AddDays(1) : strF == "month" ? new DateTime(date.Year, date.Month, 1).AddMonths(1) :
                      strF == "year" ? new DateTime(date.Year, 1, 1).AddYears(1) : date.AddDays(1);

                // The period end is the kind's natural end, capped by ed. Example: kind "month",
                // date on the 15th, ed on the 20th: e becomes the 20th, because the first of the
                // next month is later.
                var e = strF == "day" ? date.AddDays(1) : strF == "month" ? new DateTime(date.Year, date.Month, 1).AddMonths(1) :
                  strF == "year" ? new DateTime(date.Year, 1, 1).AddYears(1) : ed;
                if (e > ed)
                    e = ed;
                if (noDataTemplate == false)
                {
                    // Two-level aggregation: the inner query sums values per day, slot, register
                    // and h25 flag. The outer query applies the chosen function per register, such
                    // as the maximum hourly total over the period.
                    q = @"
SELECT idfiders, dr, {0}(real_val) as real_val, max(rcode) as rcode FROM
(
	SELECT idfiders, {1} as ind, dr, sum(real_val) as real_val, h25, max(rcode) as rcode
	FROM
	(
		SELECT gr.idfiders, gr.dt, gr.ind, gr.dr, cast({2}({3}{4}{5}{6}, {7}) as float) as real_val, gr.h25, gr.rcode
		FROM d_gr30 gr
		WHERE idfiders = {8} AND dr in ({9}) AND dt >= {10} AND dt < {11} AND rcode NOT IN ({12})
	) a
	GROUP BY {13}, dr, idfiders, {1}, h25
) d
GROUP BY idfiders, dr";

                    // AvgVal, MinVal and MaxVal pick avg, min and max. SumVal, SumVal0 and SumVal1
                    // all use sum.
                    q = string.Format(q,
                      type == ElemType.AvgVal ? "avg" : type == ElemType.MinVal ? "min" : type == ElemType.MaxVal ? "max" : "sum",
                      indExpr,
                      dbManager.StartRounding(roundType),
                      Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(",
                      sciReaded,
                      unit == EnergyUnits.MWt ? " / 1000" : string.Empty,
                      Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)",
                      dbManager.FinishRounding(roundType, roundPlace),
                      fiderId,
                      string.Join(",", drs.Select(dr => dr.ToString())),
                      MainVar.DateToDateFormat(date.Date),
                      MainVar.DateToDateFormat(e),
                      dbManager.NotAcceptableRcodeList,
                      MainVar.cDB_TYPE == "PG" ? "date_trunc('day', dt)" : MainVar.cDB_TYPE == "MS" ? "convert(datetime, convert(varchar, dt, 104), 104)" : "trunc(dt)");

                    fh = MainVar.localDM.ExecQryNE(q);
                    if (fh == null)
                        throw new Exception(CommonResource.logRequestNoData + " (table=null)");
                }

                // With noDataTemplate, fh still holds the header table, but the check
                // short-circuits and the placeholder is used.
                if (noDataTemplate || fh.Rows.Count <= 0)
                {
                    // A single placeholder for register 1 with NaN, DataPresent false and result
                    // code 202 marks the missing aggregate.
                    var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, 1, date.Date, fName, typeFider, 0, serial.ToString(), bil_serial, type_schet, koef,
                      sortnum, parentName, eic);
                    dataElem.Val.DataPresent = false;
                    dataElem.Val.Val = dataElem.Val.RealVal = Double.NaN;
                    dataElem.Val.StrVal = dataElem.Val.Val.ToString();
                    dataElem.Val.RCode = 202;
                    dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                    // Parameters of idRP are attached only when it is non-zero, unlike the other
                    // branches.
                    if (idRP != 0)
                        dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                    res.Add(dataElem);
                }
                else
                    foreach (DataRow row in fh.Rows)
                    {
                        var dataElem = new DataElem(type, (eicToCodeInMaket ? eic : string.Empty), fiderId, Convert.ToInt32(row["dr"]), date.Date, fName, typeFider, 0, serial.ToString(), bil_serial, type_schet, koef,
                          sortnum, parentName, eic);
                        dataElem.Val.DataPresent = true;
                        // A null aggregate parses to NaN, but DataPresent is still set to true.
                        dataElem.Val.Val = dataElem.Val.RealVal = double.TryParse(row["real_val"]?.ToString(), out var val) ? val : Double.NaN;
                        dataElem.Val.StrVal = dataElem.Val.Val.ToString();
                        dataElem.Val.RCode = Convert.ToInt32(row["rcode"]);
                        dataElem.SetAddParams(GetAddParams(fiderId, nodeDenoms, addParams, date));
                        if (idRP != 0)
                            dataElem.SetAddParams(GetAddParams(idRP, nodeDenoms, addParams, date, 0, 0));
                        res.Add(dataElem);
                    }
            }

            // Types outside every branch above return the list empty.
            return res;
        }
    }
}
