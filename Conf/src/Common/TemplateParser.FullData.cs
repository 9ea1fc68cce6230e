/*
 * Gathers the data elements a report template needs for a set of feeders and a period. Tags from
 * all working parts are pooled, and each family of tag keys found in that pool adds its own batch
 * of GetFiderData requests to one shared list. Those families are autoread, difference, saldo,
 * forecast and loss graphs, interval graphs, readings, fullness, unread lists, unbalance, quality,
 * journal, script results, aggregates and node info. The date lists, extra parameter names, node
 * denominations and channel list are built first and shared by the sections below. Several
 * sections overwrite useKoef, hideH25 or the feeder list, and later sections see the new value.
 * The aggregate branch can return early; otherwise a last pass may trim elements to the requested
 * period.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Common
{
    public partial class TemplateParser
    {

        /// <summary>
        /// Result is a flat list in section order. Each section only checks whether its tag keys
        /// occur anywhere in workArr, so one template can trigger many sections.
        /// </summary>
        public static List<DataElem> GetFullData(List<TemplateWorkingPart> workArr, List<int> fiders, List<int> drs, DateTime dtBegin, DateTime dtEnd,
            bool hideH25, bool useLoss, bool lossOnly, bool useKoef, ERoundType roundType, int roundPlace, EnergyUnits units,
            int idRP = 0, bool eicToCodeInMaket = false, int idFirmaNode = 0)
        {
            var elems = new List<DataElem>();
            // All tag arguments of all working parts in one list; every section tests keys and
            // options against this pooled list, not per part.
            List<TagInfo> argAll = workArr.SelectMany(w => w.ArgList).ToList();

            // When either bound carries a time of day, the day range is widened by two days so
            // shifted intervals are covered. Extra elements this produces are removed only by the
            // final trim.
            var dtEnd_2Days = dtEnd;
            if (dtBegin.Hour > 0 || dtEnd.Hour > 0 || dtEnd.Minute > 0 || dtBegin.Minute > 0)
            {
                dtEnd_2Days = dtEnd_2Days.AddDays(2);
            }
            var atn = 0;
            // One entry per whole day from dtBegin. Example: begin at midnight of day 1 and end at
            // midnight of day 4 gives 3 entries (days 1, 2, 3); with a 06:00 begin, the span grows
            // to 5 days. Days counts whole days only, so a span under 24 hours gives an empty
            // list.
            var dates = Enumerable.Range(atn, (dtEnd_2Days - dtBegin).Days).Select(d => dtBegin.AddDays(d)).ToList();
            // Two points, start and one month later, used when a monthly function or a month-wide
            // request is needed.
            var dates_month = new List<DateTime> { dtBegin, dtBegin.AddMonths(1) };
            int buf = 0;
            // Every day of the month that starts at dtBegin, for example 30 or 31 entries, used by
            // the loss graph section.
            var dates_day_one_month = Enumerable.Range(buf, (dtBegin.AddMonths(1) - dtBegin).Days).Select(d => dtBegin.AddDays(d)).ToList();

            var arrTags = new string[] { "Node_Inform", "Node_Param" };
            // Options of node-information tags; their paramname and nodedenom values become extra
            // parameters and denominations requested with every feeder.
            var tagOptLists = argAll.Where(t => arrTags.Contains(t.Key)).SelectMany(t => t.Options).ToList();
            var addParams = tagOptLists.Where(o => o.Key == "paramname").Select(o => o.Value).Distinct().ToList();
            var AddParamDenoms = tagOptLists.Where(o => o.Key == "nodedenom").Select(o => o.Value).Distinct().ToList();
            // Grouping parts with a grouping type outside the default list also contribute that
            // type as a node denomination.
            AddParamDenoms.AddRange(workArr.Where(w => w.TemplateType == WPTemplateType.C_Group && !DefaultGroupingList.Contains(w.GroupingType)).Select(w => w.GroupingType).Distinct());

            arrTags = new string[] { "GRVal", "SumGR", "SumGR125", "MinGR", "MaxGR", "AvgGR", "MaxVal", "MinVal", "AvgVal", "SumVal", "SumVal0", "SumVal1", "Saldo" };
            // If any value tag names a channel option, the caller's drs list is replaced by the
            // distinct channel numbers. Convert.ToInt32 throws on a non-numeric channel.
            if (argAll.Where(t => arrTags.Contains(t.Key)).SelectMany(t => t.Options).Any(o => o.Key == "channel"))
            {
                drs = argAll.Where(t => arrTags.Contains(t.Key)).SelectMany(t => t.Options).Where(o => o.Key == "channel").Select(o => Convert.ToInt32(o.Value)).Distinct().ToList();
            }
            // A grouping part's sort field is requested as an extra parameter so the grouped rows
            // can be ordered by it.
            addParams.AddRange(workArr.Where(w => w.TemplateType == WPTemplateType.C_Group && !string.IsNullOrEmpty(w.Sort) && !addParams.Contains(w.Sort)).Select(w => w.Sort).Distinct());

            //customerId
            if (argAll.Any(t => t.Key == "EC_CustomerIDL" || t.Key == "EC_CustomerIDP"))
            {
                // Customer-ID tags need the CustomerID parameter fetched alongside the data.
                addParams.Add("CustomerID");
            }

            if (argAll.Any(t => Autoread_Tags.Contains(t.Key)))
            {
                var tEnergies = argAll.Where(t => Autoread_Tags.Contains(t.Key)).ToList();

                // Options for the autoread batch come from the first autoread tag carrying each
                // option, so differing values on later tags are ignored.
                var shiftDays = tEnergies.FirstOrDefault(t => t.Options.ContainsKey("shift_days"));
                // An empty Key on the FirstOrDefault result marks that no tag had the option; the
                // shift then defaults to 0.
                int curShDay = !string.IsNullOrEmpty(shiftDays.Key) ? Convert.ToInt32(shiftDays.Options["shift_days"]) : 0;

                var rcode = tEnergies.FirstOrDefault(t => t.Options.ContainsKey("filter_rcode"));
                // Comma list of read codes; entries that are not non-negative integers are
                // dropped, e.g. "3, x, 5" gives [3, 5]. Null means no code filter.
                List<int> rcode_filter = !string.IsNullOrEmpty(rcode.Key) && rcode.Options.Get("filter_rcode", out string m) ? m.SplitRemoveEmpty(',').Select(c => int.TryParse(c.Trim(), out int i) ? i : -1).Where(c => c >= 0).ToList() : null;
                var funcs = tEnergies.FirstOrDefault(t => t.Options.ContainsKey("func"));
                var curFunc = !string.IsNullOrEmpty(funcs.Key) ? funcs.Options["func"] : string.Empty;

                var curSel = tEnergies.FirstOrDefault(t => t.Options.ContainsKey("current"));
                var curSelection = false;
                if (!string.IsNullOrEmpty(curSel.Key)) bool.TryParse(curSel.Options["current"], out curSelection);

                // True unless every autoread tag sets current=true; true selects AutoreadCurrent
                // elements, false selects AutoreadHist.
                var useCurent = !tEnergies.All(t => t.Options.Get("current", false));


                // With func=month only the month start and the next month start are requested;
                // otherwise one request per day.
                var track = curFunc == "month" ? dates_month : dates;

                foreach (var w in track)
                {
                    foreach (var fId in fiders)
                    {
                        elems.AddRange(GetFiderData(fId, drs, w, useCurent ? ElemType.AutoreadCurrent : ElemType.AutoreadHist, 1, hideH25,
                            useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, curShDay, curFunc, AddParamDenoms,
                            false, idRP, eicToCodeInMaket, rcode_filter));

                    }
                }
            }

            if (argAll.Any(t => t.Key == "Autoread_diff"))
            {
                var rcode3E = argAll.Where(t => t.Key == "Autoread_diff").ToList();
                // useKoef is replaced by whether any difference tag sets usekoef, and this new
                // value also reaches every section below that passes useKoef.
                useKoef = rcode3E.Any(t => t.Key == "Autoread_diff" && t.Options.Get("usekoef", false));

                // The difference is requested once per feeder, stamped with the period start.
                var w = dates_month[0];

                foreach (var fId in fiders)
                {

                    elems.AddRange(GetFiderData(fId, drs, w, ElemType.AutoreadDiff, 1, hideH25,
                        useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, 0, string.Empty, AddParamDenoms,
                        false, idRP, eicToCodeInMaket, null));
                }
            }

            arrTags = new string[] { "Saldo" };

            if (argAll.Any(t => arrTags.Contains(t.Key)))
            {
                var tSaldo = argAll.Where(t => t.Key == "Saldo").ToList();
                // As with the difference tags, useKoef becomes true only if a Saldo tag sets
                // usekoef, and later sections inherit that value.
                useKoef = tSaldo.Any(t => t.Key == "Saldo" && t.Options.Get("usekoef", false));

                var w = dates_month[0];

                foreach (var fId in fiders)
                {
                    elems.AddRange(GetFiderData(fId, drs, w, ElemType.Saldo, 1, hideH25,
                        useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, 0, string.Empty, AddParamDenoms,
                        false, idRP, eicToCodeInMaket, null));
                }
            }

            arrTags = new string[] { "Val60All", "SumGRAll", "SumGR", "MaxGR", "MinGR", "AvgGR", "SumGR125", "GR1_25", "MaxGR125" };
            if (argAll.Any(t => (arrTags.Contains(t.Key) || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("isforecast", false)))
            {
                // Only Val60All and GRVal_ keys marked isforecast are collected here, though the
                // test above also accepts the other summary keys.
                var tEnergies = argAll.Where(t => (t.Key == arrTags[0] || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("isforecast", false)).ToList();

                // Interval comes from the first Val60All tag with an integration option; 0 means
                // none was given.
                int intervForecast = argAll.FirstOrDefault(t => t.Key == "Val60All" && t.Options.Get("integration", out int i)).Options.Get("integration", 0);
                if (intervForecast == 0)
                {
                    arrTags = new string[] { "SumGR125", "GR1_25", "Val60All", "MaxGR125", "SumGRAll" };
                    // Falls back to 60 minutes when any hourly indicator is present (a 1.25 or
                    // 60-minute key, a Gr60 grouping, GRVal with integration 60, or a GRVal_60
                    // key), else 30.
                    intervForecast = argAll.Any(t => arrTags.Contains(t.Key) || string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Gr60" || t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 || t.Key?.StartsWith("GRVal" + "_60") == true) ? 60 : 30;
                }
                // Largest indshift among GRVal tags, 0 when there are none; it is passed where
                // other sections pass a day shift.
                var curIndShift = argAll.Where(t => t.Key == "GRVal").Select(t => t.Options.Get("indshift", out int i) ? i : 0).DefaultIfEmpty(0).Max();

                // The request runs once per matching tag, so two forecast tags repeat the same
                // date and feeder requests.
                foreach (var tag in tEnergies)
                {
                    foreach (var w in dates)
                    {
                        foreach (var fId in fiders)
                        {

                            elems.AddRange(GetFiderData(fId, drs, w, ElemType.GrForecast, intervForecast, hideH25,
                                useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, curIndShift, string.Empty, AddParamDenoms,
                                true, idRP, eicToCodeInMaket));

                        }
                    }
                }
            }

            arrTags = new string[] { "Val60All", "SumGRAll", "SumGR", "MaxGR", "MinGR", "AvgGR", "SumGR125", "GR1_25", "MaxGR125" };
            //грофик 
            if (argAll.Any(t => (arrTags.Contains(t.Key) || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("useloss", out object useLoss2)))
            {
                // Loss graph tags: Val60All, SumGR or GRVal_ keys that carry any useloss option.
                var tEnergies = argAll.Where(t => (t.Key == arrTags[0] || t.Key == "SumGR" || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("useloss", out object useLoss2)).ToList();
                int intervForecast = argAll.FirstOrDefault(t => t.Key == arrTags[0] && t.Options.Get("integration", out int i)).Options.Get("integration", 0);
                if (intervForecast == 0)
                {
                    arrTags = new string[] { "SumGR125", "GR1_25", "Val60All", "MaxGR125", "SumGRAll" };
                    intervForecast = argAll.Any(t => arrTags.Contains(t.Key) || string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Gr60" || t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 || t.Key?.StartsWith("GRVal" + "_60") == true) ? 60 : 30;
                }
                var curIndShift = argAll.Where(t => t.Key == "GRVal").Select(t => t.Options.Get("indshift", out int i) ? i : 0).DefaultIfEmpty(0).Max();


                foreach (var tag in tEnergies)
                {

                    ElemType eType = ElemType.Gr30;
                    // useloss=2 selects GrLoss; any other value, including 1 or an unparseable
                    // one, selects GrLoss1.
                    switch (tag.Options.Get("useloss", 0))
                    {
                        case int _ when tag.Options.Get("useloss", 0) == 2: eType = ElemType.GrLoss; break;
                        case int _ when tag.Options.Get("useloss", 0) == 1: eType = ElemType.GrLoss1; break;
                        default: eType = ElemType.GrLoss1; break;
                    }

                    // Loss graphs cover the whole month from dtBegin day by day, regardless of
                    // dtEnd, and force lossOnly to true.
                    foreach (var w in dates_day_one_month)
                    {
                        foreach (var fId in fiders)
                        {

                            elems.AddRange(GetFiderData(fId, drs, w, eType, intervForecast, hideH25, useLoss, true,
                                useKoef, roundType, roundPlace, units, addParams, curIndShift, string.Empty, AddParamDenoms,
                                true, idRP, eicToCodeInMaket));

                        }
                    }
                }
            }

            arrTags = new string[] { "SumGR", "SumGR125", "MinGR", "MaxGR", "AvgGR", "GR1_50", "GR1_25", "GRVal", "Val60All", "MaxGR125", "Bill_Inform", "SumGRAll", "DataAnalysis", "Act_Inform" };
            // The 30 minute graph
            if (argAll.Any(t => arrTags.Contains(t.Key) || string.IsNullOrEmpty(t.Key) && (t.Grouping?.GroupingType == "Gr30" || t.Grouping?.GroupingType == "Gr60") || t.Key?.StartsWith("GRVal" + "_") == true))
            {
                arrTags = new string[] { "ReadingVal" };
                // A ReadingVal tag forces the 25th hour to be kept; the change carries into the
                // sections below.
                hideH25 = argAll.Any(t => t.Key == "ReadingVal") ? false : hideH25;
                arrTags = new string[] { "Val60All", "SumGR", "MaxGR", "MinGR", "AvgGR" };
                // Interval is read from the first of these summary tags that sets integration.
                var intervForecast = argAll.FirstOrDefault(t => arrTags.Contains(t.Key) && t.Options.Get("integration", out int i)).Options.Get("integration", 0);
                if (intervForecast == 0)
                {
                    arrTags = new string[] { "SumGR125", "GR1_25", "Val60All", "MaxGR125", "SumGRAll" };
                    // Same hourly fallback as the forecast section, except a DataAnalysis tag
                    // always forces 30 minutes.
                    intervForecast = argAll.Any(t => arrTags.Contains(t.Key) || string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Gr60" || t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 || t.Key?.StartsWith("GRVal" + "_60") == true) && !argAll.Any(t => t.Key == "DataAnalysis") ? 60 : 30;
                }
                var curIndShift = argAll.Where(t => t.Key == "GRVal").Select(t => t.Options.Get("indshift", out int i) ? i : 0).DefaultIfEmpty(0).Max();

                foreach (var w in dates)
                {
                    foreach (var fId in fiders)
                    {
                        // A non-forecast Val60All tag selects the combined 30/60 type; otherwise
                        // the type follows the interval.
                        var eType = argAll.Any(t => t.Key == "Val60All" && !t.Options.Get("isforecast", false)) ? ElemType.Gr30_60 : intervForecast == 30 ? ElemType.Gr30 : ElemType.Gr60;
                        // A SumGRAll tag with usekoef turns coefficients on for this section only,
                        // without changing useKoef.
                        var useKoef2 = argAll.Any(t => t.Key == "SumGRAll" && t.Options.Get("usekoef", false)) || useKoef;

                        elems.AddRange(GetFiderData(fId, drs, w, eType, intervForecast, hideH25,
                                useLoss, lossOnly, useKoef2, roundType, roundPlace, units, addParams, curIndShift, string.Empty, AddParamDenoms,
                                false, idRP, eicToCodeInMaket, null, false, idFirmaNode));
                    }
                }
            }
            // The days half-hour graph
            if (argAll.Any(t => t.Key == "Readings25"
                || t.Key == "Readings50"
                || t.Key == "ReadingVal"
                || string.IsNullOrEmpty(t.Key) && (t.Grouping?.GroupingType == "Read30" || t.Grouping?.GroupingType == "Read60")))
            {
                // Hourly readings are chosen by a Readings25 key, a Read60 grouping, or GRVal or
                // ReadingVal with integration 60; otherwise half-hour readings.
                var intervForecast = argAll.Any(t => t.Key == "Readings25" || string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Read60" || t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 || t.Key == "ReadingVal" && t.Options.Get("integration", 30) == 60) ? 60 : 30;
                hideH25 = argAll.Any(t => t.Key == "ReadingVal") ? false : hideH25;

                foreach (var w in dates)
                {
                    foreach (var fId in fiders)
                    {
                        elems.AddRange(GetFiderData(fId, drs, w, intervForecast == 30 ? ElemType.Read30 : ElemType.Read60, intervForecast, hideH25,
                            useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, 0, string.Empty, AddParamDenoms,
                            false, idRP, eicToCodeInMaket));

                    }
                }
            }

            if (argAll.Any(t => t.Key == "DataFullness"))
            {
                // Fullness uses 60-minute calculation when any DataFullness tag sets integration
                // 60, else 30.
                var intervForecast = argAll.Any(t => t.Key == "DataFullness" && t.Options.Get("integration", 30) == 60) ? 60 : 30;


                foreach (var w in dates)
                {
                    foreach (var fId in fiders)
                    {
                        elems.AddRange(GetFiderData(fId, drs, w, intervForecast == 30 ? ElemType.ReadCalc30 : ElemType.ReadCalc60, intervForecast, hideH25,
                            useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, 0, string.Empty, AddParamDenoms,
                            false, idRP, eicToCodeInMaket));

                    }
                }
            }


            if (argAll.Any(t => t.Key == "ListFidersUnread"))
            {
                // Day shift from the first ListFidersUnread tag that sets shift_days, 0 otherwise;
                // loss and coefficient flags are off for this list.
                var shiftDays = argAll.FirstOrDefault(t => t.Key == "ListFidersUnread" && t.Options.Get("shift_days", out int i)).Options.Get("shift_days", 0);


                foreach (var w in dates)
                {
                    foreach (var fId in fiders)
                    {
                        elems.AddRange(GetFiderData(fId, drs, w, ElemType.FidersList, 30, hideH25,
                            false, false, false, roundType, roundPlace, units, addParams, shiftDays, string.Empty, AddParamDenoms,
                            false, idRP, eicToCodeInMaket));

                    }
                }
            }

            if (argAll.Any(t => t.Key == "DataUnbalance"))
            {
                // The node option is compared below with node type denominations, so it holds a
                // type name, not an id. An empty value skips the whole unbalance section.
                var nodeId = argAll.FirstOrDefault(t => t.Key == "DataUnbalance" && t.Options.Get("node", out string i)).Options.Get("node", string.Empty);
                if (nodeId != "")
                {
                    DataSet dsc = new DataSet();
                    DataTable dtc_all = new DataTable();

                    var fidersItem = new List<ViewTreeNode>();

                    // Set per ancestor row below; the value left after the last row is the one
                    // passed to the unbalance calculation.
                    var isDelta = true; 
                    object con1 = DBNull.Value;
                    object con2 = DBNull.Value;
                    object conDiff = DBNull.Value;

                    var calc = new List<CalcDataTreeNode>();

                    string lstIdNode1 = string.Join(",", fiders.Select(x => x.ToString()));
                    // Selects every object sharing a parent with any requested feeder or calc
                    // node, widening the set to whole sibling groups.
                    string selstr = $@"
select distinct objref
from t_conftree
where parentref in (select distinct parentref from t_conftree where objref in ({lstIdNode1}) and typedenom in ('FIDER', 'CALCDATA')) ";
                    // The feeder list is replaced by the widened set, which later sections such as
                    // Qual_Param and Journal then use.
                    fiders = MainVar.localDM.ExecQryNE(selstr).Rows.Cast<DataRow>().Select(row => Convert.ToInt32(row["objref"])).ToList();
                    lstIdNode1 = string.Join(",", fiders.Select(x => x.ToString()));
                    // Parent nodes of the widened set, excluding feeder, meter and calc nodes;
                    // these are the start points for the upward walk.
                    selstr = $@"
select idnode, nodename, typedenom, parentref, objref
from t_conftree
where typedenom not in ('FIDER', 'METER', 'CALCDATA')  
	and idnode in (select distinct parentref from t_conftree where objref in ({lstIdNode1}) and typedenom in ('FIDER', 'CALCDATA'))";
                    DataTable dtll = new DataTable();
                    try
                    {
                        // On a query error dtll stays an empty table, so no parents are walked.
                        dtll = MainVar.localDM.ExecQryNE(selstr);
                    }
                    catch (Exception)
                    {

                    }

                    foreach (DataRow fnl in dtll.Rows)
                    {
                        var cc1 = fnl["typedenom"].ToString();
                        var cc2 = int.Parse(fnl["parentref"].ToString());
                        var cc3 = fnl["idnode"].ToString();
                        // Climbs parent by parent until a node of the requested type is reached or
                        // a lookup fails, which sets cc1 to "" and ends the loop.
                        while (cc1 != nodeId && cc1 != "")
                        {
                            selstr = $@"
select idnode, nodename, typedenom, parentref, objref
from t_conftree
where typedenom not in ('FIDER', 'METER', 'FIRMA', 'CALCDATA') and idnode = {cc2}";
                            try
                            {
                                DataRow filter_row = null;
                                // Rows[0] throws when no parent row qualifies (for example a FIRMA
                                // node); the catch then ends the walk.
                                filter_row = MainVar.localDM.ExecQryNE(selstr).Rows[0];
                                cc1 = filter_row["typedenom"].ToString();
                                cc3 = filter_row["idnode"].ToString();
                                cc2 = int.Parse(filter_row["parentref"].ToString());
                            }
                            catch (Exception)
                            {

                                cc1 = "";
                                cc3 = "";
                                cc2 = 0;
                            }
                        }

                        if (cc1 == nodeId)
                        {
                            // Reaching the requested type means the unbalance is computed as a
                            // delta.
                            isDelta = true;
                        }
                        else
                        {
                            isDelta = false;
                            // Without a matching ancestor, the whole id list is added as a calc
                            // node and the delta mode is switched off.
                            calc.Add(new CalcDataTreeNode(lstIdNode1, lstIdNode1, MainVar.ilConfTree.Images.IndexOfKey("CALCDATA"), false)
                            {
                                Tag = lstIdNode1
                            });
                        }

                        // A placeholder tree node named by the ancestor's idnode, or by an empty
                        // name when the walk failed.
                        var virtnode = new ViewTreeNode();
                        virtnode.TypeDenom = cc1;
                        virtnode.EType = 0;
                        virtnode.IdReal = 0;
                        virtnode.Name = cc3;

                        // Several feeders under one ancestor produce that ancestor only once.
                        if (!fidersItem.Exists(x => x.Name == cc3))
                        {
                            fidersItem.Add(virtnode);
                        }
                    }

                    // Fills dtc_all with per-node consumption columns cons1 and cons2 for the
                    // period.
                    UnbalanceCalc.GetUnbalance(fidersItem, null, lstIdNode1, calc, "0", isDelta, false, false, roundPlace, false, dtBegin, dtEnd, dsc, ref dtc_all, null, TreeSortOrder.None, false);

                    ElemType ubType = ElemType.DataUB;
                    int index = 1;
                    foreach (DataRow r in dtc_all.Rows)
                    {
                        // The element is stamped with the period start.
                        var de = new DataElem(ubType, string.Empty, Convert.ToInt32(r["idnode"].ToString()), 1, dtBegin, r["nodename"].ToString(), 0, index, string.Empty, string.Empty, string.Empty, 1, 0, string.Empty, string.Empty, false);


                        if (r != null)
                        {
                            double? Press_koeff = null;

                            con1 = DBNull.Value;
                            con2 = DBNull.Value;
                            conDiff = DBNull.Value;

                            // Sums are per idnode, so rows sharing an idnode each receive the same
                            // total.
                            conDiff = dtc_all.Compute("SUM(cons1)", $"idnode = {Convert.ToInt32(r["idnode"].ToString())}");
                            con2 = dtc_all.Compute("SUM(cons2)", $"idnode = {Convert.ToInt32(r["idnode"].ToString())}");

                            if (conDiff != DBNull.Value && con2 != DBNull.Value)
                            {
                                con1 = Convert.ToDouble(conDiff) - Convert.ToDouble(con2);
                                // Percentage of cons1 not matched by cons2, e.g. cons1 200 and
                                // cons2 190 gives 10 / 200 * 100 = 5. A zero cons1 sum yields NaN
                                // or infinity from double division rather than an exception.
                                Press_koeff = Convert.ToDouble(con1) / Convert.ToDouble(conDiff) * 100;

                            }

                            if (Press_koeff.HasValue)
                            {
                                // Kept to two decimals in both the shown and real value.
                                de.Val.Val = de.Val.RealVal = Math.Round(Press_koeff.Value, 2);
                            }

                            // The element is marked present and OK even when either sum was
                            // missing and no value was set.
                            de.Val.DataPresent = true;
                            de.Val.RCode = (int)eReadCode.OK;
                        }

                        de.SetAddParams(null);
                        elems.Add(de);
                        index++;
                    }

                }
            }

            if (argAll.Any(t => t.Key == "Qual_Param"))
            {
                // Coefficients come from the first Qual_Param tag whose usekoef is true.
                useKoef = argAll.FirstOrDefault(t => t.Key == "Qual_Param" && t.Options.Get("usekoef", false)).Options.Get("usekoef", false);
                // Positive idparam values replace the channel list for quality parameters; missing
                // ids default to -1 and are dropped.
                var qualids = argAll.Where(t => t.Key == "Qual_Param").Select(t => t.Options.Get("idparam", -1)).Where(id => id > 0).Distinct().ToList();

                foreach (var w in dates)
                {
                    foreach (var fId in fiders)
                    {
                        elems.AddRange(GetFiderData(fId, qualids, w, ElemType.QualityParam, 60, hideH25,
                            false, false, useKoef, roundType, roundPlace, units, addParams, 0, string.Empty, null,
                            false, idRP, eicToCodeInMaket));

                    }
                }
            }

            if (argAll.Any(t => t.Key == "Journal"))
            {
                // Event ids from Journal tags that set idevent, used in place of channels.
                var eventIds = argAll.Where(t => t.Key == "Journal" && t.Options.Get("idevent", out int ev)).Select(t => { t.Options.Get("idevent", out int list); return list; }).Distinct().ToList();

                foreach (var fId in fiders)
                {
                    // One request per feeder covering the whole range; the end is passed as the
                    // day after the last date, formatted with MainVar.cDT.
                    elems.AddRange(GetFiderData(fId, eventIds, dates.First(), ElemType.Journal, 60, hideH25,
                        false, false, false, roundType, roundPlace, units, addParams, 0, dates.Last().AddDays(1).ToString(MainVar.cDT), null,
                        false, idRP, eicToCodeInMaket));
                }
            }

            if (argAll.Any(t => t.Key == "ScriptResult"))
            {
                var scripts = argAll.Where(t => t.Key == "ScriptResult").ToList();
                var errorCodes = scripts.SelectMany(t =>
                {
                    if (!t.Options.ContainsKey("error_codes"))
                        return new List<int>();

                    // Comma list of error codes; non-numeric or negative entries are dropped.
                    return t.Options["error_codes"].SplitRemoveEmpty(',').Select(res => int.TryParse(res.Trim(), out int r) ? r : -1).Where(r => r >= 0);
                }).ToList();

                var priorities = scripts.SelectMany(t =>
                {
                    if (!t.Options.ContainsKey("priority"))
                        return new List<int>();

                    return t.Options["priority"].SplitRemoveEmpty(',').Select(pr => int.TryParse(pr.Trim(), out int p) ? p : -1).Where(p => p >= 0);
                }).ToList();
                // Shift from the first ScriptResult tag with shift_days; a missing or non-numeric
                // value leaves 0.
                int.TryParse(scripts.Where(t => t.Options.ContainsKey("shift_days")).Select(t => t.Options["shift_days"]).FirstOrDefault(), out int shiftDays);

                foreach (var fId in fiders)
                {
                    // Error codes travel in the channel slot and priorities in the read-code
                    // filter slot.
                    elems.AddRange(GetFiderData(fId, errorCodes, dates.First(), ElemType.ScriptResult, 1, hideH25,
                        false, false, false, roundType, roundPlace, units, addParams, shiftDays, dates.Last().AddDays(1).ToString(MainVar.cDT), null,
                        false, idRP, eicToCodeInMaket, priorities));
                }
            }

            arrTags = new string[] { "ReportDataTime", "ReportDateTime", "CurrentDateTime", "ReportDataTimeUnctrl", "ReportDateTimeUnctrl", "DataDateTime", "ObjectID", "CRLF", "FiderGroupID", "Fider_Name", "EIC", "Koef", "Firma_Name", "UTCoffset", "FiderType", "Node_Param" };
            // True when every ungrouped tag is a plain info tag; also true when there are no
            // ungrouped tags at all, since All on an empty sequence is true.
            var EmptyTags = argAll.Where(t => t.Grouping == null).All(t => arrTags.Contains(t.Key));
            var tArray = argAll.Where(t => t.Key == "MaxVal" || t.Key == "MinVal" || t.Key == "AvgVal" || t.Key == "SumVal" || t.Key == "SumVal0" || t.Key == "SumVal1").ToList();
            // Aggregates run for summary value tags, or for templates made only of info tags,
            // which then get maximums.
            if (tArray.Count > 0 || EmptyTags)
            {
                // Interval and time range come from the first summary tag setting each option,
                // defaulting to 30 and an empty range.
                var val = tArray.FirstOrDefault(t => t.Options.Get("integration", out int i)).Options.Get("integration", 30);
                var timeRange = tArray.FirstOrDefault(t => t.Options.Get("type", out string i)).Options.Get("type", string.Empty);
                List<ElemType> elemTypes = new List<ElemType>();
                if (tArray.Any(t => t.Key == "MaxVal") || EmptyTags)
                {
                    elemTypes.Add(ElemType.MaxVal);
                }
                if (tArray.Any(t => t.Key == "MinVal"))
                {
                    elemTypes.Add(ElemType.MinVal);
                }
                if (tArray.Any(t => t.Key == "AvgVal"))
                {
                    elemTypes.Add(ElemType.AvgVal);
                }
                if (tArray.Any(t => t.Key == "SumVal0"))
                {
                    elemTypes.Add(ElemType.SumVal0);
                }
                if (tArray.Any(t => t.Key == "SumVal1"))
                {
                    elemTypes.Add(ElemType.SumVal1);
                }
                if (tArray.Any(t => t.Key == "SumVal"))
                {
                    elemTypes.Add(ElemType.SumVal);
                }
                // The filter string packs the range type and the day after the last date,
                // separated by a bar.
                string fltr = $"{timeRange}|{dates.Last().AddDays(1).ToString(MainVar.cDT)}";
                // Агрегация графика показателей обеспеченности (максимумы за интервал) для всех фидеров за интервал расчета
                if (EmptyTags && elemTypes.Count == 1 && elemTypes[0] == ElemType.MaxVal)
                {
                    // A single bulk request for all feeders replaces per-feeder calls. The return
                    // skips every later step, including node info and the final trim.
                    elems.AddRange(GetFidersData(fiders, drs, dates.First(), elemTypes[0], val, hideH25, false, false, useKoef,
                        roundType, roundPlace, units, addParams, 0, fltr, AddParamDenoms, false, idRP, eicToCodeInMaket, null, EmptyTags));
                    return elems;
                }

                foreach (var elemType in elemTypes)
                {
                    foreach (var fId in fiders)
                    {
                        useKoef = false;
                        // useKoef is reset for each element type and feeder, then set from the
                        // first matching tag whose usekoef parses as a boolean; a parsed false
                        // also stops the search.
                        tArray.Any(r => r.Key == (elemType == ElemType.MaxVal ? "MaxVal" : elemType == ElemType.MinVal ? "MinVal" : elemType == ElemType.AvgVal ? "AvgVal" : elemType == ElemType.SumVal ? "SumVal" : elemType == ElemType.SumVal0 ? "SumVal0" : elemType == ElemType.SumVal1 ? "SumVal1" : "Saldo") && r.Options.ContainsKey("usekoef") && bool.TryParse(r.Options["usekoef"], out useKoef));
                        // These two flags travel in the useLoss and lossOnly parameter slots: rule
                        // mode is off only for SumVal0, summary mode is on only for SumVal.
                        var ruleType = elemType != ElemType.SumVal0;
                        var summaryType = elemType == ElemType.SumVal;
                        switch (timeRange)
                        {
                            case "day":
                                foreach (var w in dates)
                                {
                                    elems.AddRange(GetFiderData(fId, drs, w, elemType, val, hideH25, ruleType,
                                            summaryType, useKoef, roundType, roundPlace, units, addParams, 0, fltr, AddParamDenoms, false, idRP,
                                            eicToCodeInMaket, null, EmptyTags));
                                }
                                break;
                            case "month":
                                //высчитываем месячные значения
                                for (DateTime w = dates.First(); w <= dates.Last(); w = (w.Day <= 1 ? w : new DateTime(dates.First().Year, dates.First().Month, 1)).AddMonths(1))
                                {
                                    elems.AddRange(GetFiderData(fId, drs, w, elemType, val, hideH25, ruleType,
                                            summaryType, useKoef, roundType, roundPlace, units, addParams, 0, fltr, AddParamDenoms, false, idRP,
                                            eicToCodeInMaket, null, EmptyTags));
                                }
                                break;
                            case "year":
                                //высчитываем годовые значения
                                for (DateTime y = dates.First(); y < dates.Last(); y = ((y.Month <= 1 && y.Day <= 1) ? y : new DateTime(dates.First().Year, 1, 1)).AddYears(1))
                                {
                                    elems.AddRange(GetFiderData(fId, drs, y, elemType, val, hideH25, ruleType,
                                            summaryType, useKoef, roundType, roundPlace, units, addParams, 0, fltr, AddParamDenoms, false, idRP,
                                            eicToCodeInMaket, null, EmptyTags));
                                }
                                break;
                            default:
                                // Without a recognised range, one request per feeder at the first
                                // date with both flags off.
                                elems.AddRange(GetFiderData(fId, drs, dates.First(), elemType, val, hideH25, false,
                                            false, useKoef, roundType, roundPlace, units, addParams, 0, fltr, AddParamDenoms, false, idRP, eicToCodeInMaket, null, EmptyTags));
                                break;
                        }
                    }
                }
            }

            // Also true when no tags exist at all. Node info is requested for the first feeder
            // only, or 0 when the list is empty.
            if (argAll.All(t => t.Key == "Node_Inform"))
            {
                elems.AddRange(GetFiderData(fiders.FirstOrDefault(), new List<int>() { (int)NodeVariants.NodeInfo_Balaned }, dates.FirstOrDefault(), ElemType.Gr30, 30, hideH25, useLoss, lossOnly, useKoef, roundType, roundPlace, units, addParams, 0, string.Empty, AddParamDenoms, false, idRP, eicToCodeInMaket, null, false, idFirmaNode));
            }

            try
            {
                arrTags = new string[] { "Val60All", "SumGR", "MaxGR", "MinGR", "AvgGR" };
                // The trim applies only when one of these summary tags sets a positive
                // integration; a null result makes the comparison false.
                var intervForecast = argAll.FirstOrDefault(t => arrTags.Contains(t.Key) && t.Options.ContainsKey("integration")).Options?.Get("integration", 0);
                if (intervForecast > 0)
                {
                    // Drops elements outside the half-open period, undoing the two-day widening
                    // from the start.
                    elems.RemoveAll(e => e.Dt < dtBegin || e.Dt >= dtEnd);
                }
            }
            catch (Exception)
            {

            }
            return elems;


        }



    }
}
