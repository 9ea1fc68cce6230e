/*
 * Renders one template part into text for a list of data elements. The elements are sorted and
 * split into blocks. For each block, the part's tags are turned one by one into a positional
 * argument list, which fills the part's template, and the text of all blocks is concatenated. A
 * tag with its own Grouping is rendered by a recursive call on the block's elements, so a nested
 * part repeats per sub-block and arrives as a single string argument. Other tags resolve by key
 * from the block's first element, aggregates over filtered elements, additional parameters, or
 * queries through MainVar.localDM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ARM;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Returns the concatenated text of workPart for data and calls itself for nested parts,
        /// passing every formatting parameter down unchanged. Numeric outputs mostly use zeroMask
        /// when the value is exactly 0, numberMask otherwise and nullMask when no matching element
        /// or no data is found; decSeparator is applied afterwards through ReplaceDecSeparator.
        /// maketRevision, hideH25, useKoef and dateMask only matter to the tags that read them. An
        /// empty data list yields no blocks and so an empty string.
        /// </summary>
        private static string GetFinalBody(List<DataElem> data, List<TemplateWorkingPart> workArr, TemplateWorkingPart workPart, int maketRevision, bool hideH25, bool useKoef, string zeroMask, string nullMask, string numberMask, char decSeparator, string dateMask)
        {
            // Receives one formatted copy of the template per block, appended with no separator
            // between blocks.
            var sb = new StringBuilder();
            // Because of this sort, gr.First() is the
            // element with the lowest ND, NodeRef, NodeRef2, IdFider and Dt, and ToLookup keeps
            // that order inside each group. With ByParamIdent, all elements sharing an Ident form
            // one group; otherwise the elements sharing their value of the part's grouping (the
            // C_GROUP type: FIDER, Dt, Gr30, ... as SetAddParams stores it) form one block, and a
            // part without such a value (header, body, footer) takes them all in one block.
            foreach (var gr in data.OrderBy(e => e.ND).ThenBy(e => e.NodeRef).ThenBy(e => e.NodeRef2).ThenBy(e => e.IdFider).ThenBy(d => d.Dt).ToList().ToLookup(e => workPart.GroupingOperator == GroupingOperatorType.ByParamIdent ? e.Ident : e.AddParams.GetAddParam(workPart.GroupingType, null)?.Value))
            {
                // Positions in args are the template's placeholder indexes: the nth value added
                // fills {n}. A tag key that matches no case, or a case that breaks before adding
                // (Act_Inform and Bill_Inform without paramname), adds nothing and shifts every
                // later value down one placeholder; tags such as GR1_50, Readings25 or Autoread
                // add several values.
                var args = new List<object>();
                foreach (var tag in workPart.ArgList)
                {
                    // The nested part is rendered over this block's elements only, so its own
                    // grouping splits the block further; its whole output becomes one argument at
                    // this tag's position.
                    if (tag.Grouping != null)
                    {
                        args.Add(GetFinalBody(gr.ToList(), workArr, tag.Grouping, maketRevision, hideH25, useKoef, zeroMask, nullMask, numberMask, decSeparator, dateMask));
                        continue;
                    }
                    // Declared inside the tag loop, so a case that reassigns fst to a filtered
                    // element affects only that tag. A group produced by ToLookup holds at least
                    // one element, so First does not throw here.
                    var fst = gr.First();
                    DataElem elem = null;
                    int i = 0;

                    // Every key beginning with GRVal_ lands in the GRVal case; the rest of such a
                    // key is not read there. A null key matches no case and adds no argument.
                    switch (tag.Key?.StartsWith("GRVal_") == true ? "GRVal" : tag.Key)
                    {
                        case "Fider_Name":
                            {
                                // The transliterate option defaults to false, in which case
                                // FiderName is passed as stored.
                                string tempStr = MethodExtensions.Get<bool>(tag.Options, "transliterate", false) ? Transliterate(fst.FiderName) : fst.FiderName;
                                args.Add(tempStr); break;
                            }
                        case "FiderGroupID":
                            {
                                args.Add(fst.CodeInMaket);
                                break;
                            }
                        case "Firma_Name":
                            {
                                args.Add(fst.FirmaName);
                                break;  
                            }
                        case "Koef":
                            {
                                args.Add(fst.Koef);
                                break;
                            }
                        case "Dr":
                            {
                                // Starts from Dr as text; a Name option of any value blanks it
                                // before the In/Out mapping runs.
                                string s = fst.Dr.ToString();
                                bool isShown = true;
                                if (tag.Options.ContainsKey("Name"))
                                    s = string.Empty;
                                // In and Out are parallel comma lists matched by position.
                                // Example: In "1,2", Out "A,B", Dr 2 gives "B"; Dr 3 is not in In
                                // and stays "3". After Name has blanked s, only an empty item in
                                // In can match.
                                if (tag.Options.Get("In", out string strIn) && tag.Options.Get("Out", out string strOut) && strIn.Split(',').Contains(s))
                                    s = strOut.Split(',')[Array.IndexOf(strIn.Split(','), s)];
                                // With FromFiderGroupIdDr set, the value is emitted only when the
                                // first element's UseSufix is true; otherwise an empty string
                                // takes its place.
                                if (tag.Options.Get("FromFiderGroupIdDr", false) && !fst.UseSufix)
                                    isShown = false;
                                args.Add(isShown ? s : string.Empty);
                                break;
                            }
                        case "NEK_InOut":
                            {
                                // The NEK_IN and NEK_OUT additional parameters of the first
                                // element fall back to 2 and 1 when absent.
                                int nekIn = fst.AddParams.Get("NEK_IN", (string)null, 2);
                                int nekOut = fst.AddParams.Get("NEK_OUT", (string)null, 1);
                                // Dr equal to the NEK_IN code selects the In option text, equal to
                                // NEK_OUT selects Out, and In wins if both codes are equal.
                                // Example with the defaults: Dr 1 gives the Out option. Any other
                                // Dr looks up the option keyed by an empty string, which normally
                                // yields empty.
                                args.Add(tag.Options.Get(fst.Dr == nekIn ? "In" : (fst.Dr == nekOut ? "Out" : string.Empty), string.Empty));
                                break;
                            }
                        case "MaketRevision":
                            {
                                args.Add(maketRevision.ToString());
                                break;
                            }
                        case "NumAct":
                            {
                                // idnode stays 0 if the first query throws; if only the second
                                // throws, it keeps the node found by the first. The exception is
                                // discarded and the count query below still runs.
                                int idnode = 0;
                                try
                                {
                                    // Finds the tree node whose objref is the feeder id and whose
                                    // typedenom is FIDER or CALCDATA.
                                    string sql = string.Format(" select idnode from t_conftree WHERE typedenom in ('FIDER', 'CALCDATA') AND objref= {0}", fst.IdFider);
                                    idnode = MainVar.localDM.GetNumberNE(sql);
                                    // Climbs from that node to its FIRMA ancestor through the
                                    // database function, whose name carries MainVar.FuncPrefix.
                                    sql = string.Format(" select {0}fgetparentnodeid({1}, 'FIRMA')", MainVar.FuncPrefix, idnode);
                                    idnode = MainVar.localDM.GetNumberNE(sql);
                                }
                                catch (Exception e)
                                {

                                }
                                // Counts the bills of type '1П' attached to that node whose b_d1
                                // falls in the year of the first element's Dt; the year expression
                                // comes from MainVar.SqlYearExtract.
                                string s = MainVar.localDM.GetStringNE($"select count(id) from ibs_bill \t\r\nwhere noderef = {idnode} and b_type = '1П' and {MainVar.SqlYearExtract("b_d1")} = {fst.Dt.Year} ");
                                // An empty result falls back to the first element's Dr as the act
                                // number.
                                if (s == string.Empty)
                                    s = fst.Dr.ToString();
                                args.Add(s);
                            }
                            break;
                        case "EnergyType":
                            {
                                // GetEnergyType maps Dr to an enum whose integer value indexes the
                                // Out list below.
                                int iEnergyType = (int)GetEnergyType(fst.Dr);
                                // The Out list is shifted by a leading empty item, so type 0
                                // prints empty and type n prints the nth Out item. Example: Out
                                // "A,B" gives "B" for type 2, while type 3 is past the list and
                                // prints "3"; with no Out option every type prints as its number.
                                var outStr = tag.Options != null && tag.Options.Get("Out", out string res) ? new[] { string.Empty }.Concat(res.Split(',')).ToArray() : new string[0];
                                args.Add(iEnergyType < outStr.Length ? outStr[iEnergyType] : iEnergyType.ToString());
                                break;
                            }
                        case "DrName":
                            {
                                // Looks up the description text of Dr in sp_quality; an empty or
                                // missing result prints Dr itself.
                                var strDrName = MainVar.localDM.GetStringNE($"select txt from sp_quality where dr = {fst.Dr} ");
                                args.Add(string.IsNullOrEmpty(strDrName) ? fst.Dr.ToString() : strDrName);
                                break;
                            }
                        case "Qual_Param":
                            {
                                // Without an idparam option, or when it is not read as an integer,
                                // the tag prints nullMask.
                                if (tag.Options.Get("idparam", out i))
                                {
                                    // Picks the first element whose cIdParamSql parameter equals
                                    // idparam; the int.MinValue fallback keeps elements without
                                    // that parameter from matching. The paramname option switches
                                    // from ZnOut formatting of the value to its raw StrVal.
                                    elem = gr.FirstOrDefault(e => e.AddParams.GetOr(AddParam.cIdParamSql, int.MinValue) == i);
                                    args.Add(
                                        elem != null
                                            ? (!tag.Options.Get("paramname", false)
                                                ? ZnOut(elem.Val, zeroMask, numberMask, decSeparator)
                                                : elem.Val.StrVal)
                                            : nullMask);
                                }
                                else
                                {
                                    args.Add(nullMask);
                                }
                                break;
                            }
                        case "Journal":
                            {
                                IEnumerable<DataElem> j;
                                // With idevent, only JQualityEvent elements dated strictly after
                                // workPart.BeginDt with one of its idevent codes count. Without it,
                                // the whole group counts regardless of type. j is re-enumerated
                                // for Count, First and Sum.
                                if (tag.Options.Get("idevent", out string on))
                                    j = gr.Where(e => e.Type == ElemType.JQualityEvent && e.Dt > workPart.BeginDt && e.AddParams.Get("idevent", out int jn) && on.SplitRemoveEmpty(',').Any(id => int.Parse(id.Trim()) == jn));
                                else
                                    j = gr;

                                // When no element qualifies, nullMask is printed. With eventname
                                // the first qualifying element's StrVal is shown; otherwise the
                                // qualifying values are summed.
                                if (j.Count() > 0)
                                    if (tag.Options.Get("eventname", out bool isName) && isName)
                                        args.Add(j.FirstOrDefault().Val.StrVal);
                                    else
                                    {
                                        double sum = j.Sum(e => e.Val.Val);
                                        // The sum passes through ToStringOur with zeroMask for
                                        // exactly 0 and numberMask otherwise, then through
                                        // ReplaceDecSeparator with decSeparator. Most numeric tags
                                        // below format the same way.
                                        args.Add(ClassExtentions.ReplaceDecSeparator(sum.ToStringOur(sum == 0 ? zeroMask : numberMask), decSeparator));
                                    }
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "SerialNum":
                            {
                                args.Add(fst.SerialNumber);
                                break;
                            }
                        case "SerialNum_bil":
                            {
                                args.Add(fst.SerialBilNumber);
                                break;
                            }
                        case "Rcode":
                            {
                                // Uses the RCode of the first element only.
                                string s = fst.Val.RCode.ToString();
                                // With both In and Out present, a code found in In maps to the Out
                                // item at the same position, and any other code prints the default
                                // option, itself defaulting to "01". Example: In "0,1", Out "A,B",
                                // RCode 5 gives "01". Without In or Out the code prints as is.
                                if (tag.Options.Get("In", out string strIn) && tag.Options.Get("Out", out string strOut))
                                    s = strIn.Split(',').Contains(s) ? strOut.Split(',')[Array.IndexOf(strIn.Split(','), s)] : tag.Options.Get("default", "01");
                                args.Add(s);
                                break;
                            }
                        case "ScriptResult":
                            {
                                // Options are tested in a fixed order (script_name, error_descr,
                                // priority_name, count), and the first true one decides; with none
                                // set, Dr is printed. StrVal holds lines split on
                                // Environment.NewLine with empty lines dropped.
                                if (tag.Options.Get("script_name", false))
                                    args.Add(fst.Val.StrVal.SplitRemoveEmpty(Environment.NewLine)[0]);
                                else if (tag.Options.Get("error_descr", false))
                                {
                                    // The second non-empty line is the error description; a
                                    // single-line value prints empty.
                                    string[] res = fst.Val.StrVal.SplitRemoveEmpty(Environment.NewLine);
                                    args.Add(res.Length > 1 ? res[1] : string.Empty);
                                }
                                else if (tag.Options.Get("priority_name", false))
                                {
                                    // Val 0, 1 and 2 map to the low, middle and high priority
                                    // resource strings; any other value prints empty.
                                    switch (fst.Val.Val)
                                    {
                                        case 0:
                                            args.Add(ARM.Properties.CommonResource.cScriptErrorPriorityLow); break;
                                        case 1:
                                            args.Add(ARM.Properties.CommonResource.cScriptErrorPriorityMiddle); break;
                                        case 2:
                                            args.Add(ARM.Properties.CommonResource.cScriptErrorPriorityHigh); break;
                                        default:
                                            args.Add(String.Empty); break;
                                    }
                                }
                                else if (tag.Options.Get("count", false))
                                {
                                    // Prints the number of elements in the whole block, not only
                                    // the first.
                                    args.Add(gr.Count());
                                }
                                else
                                    args.Add(fst.Dr);
                                break;
                            }
                        case "DataDateTime":
                            {
                                DateTime d;
                                // An extra day is added only when all three hold: the first
                                // element is an AutoreadZn1 to AutoreadZn4 element, its time is
                                // exactly midnight (the three non-negative parts sum to 0), and
                                // some tag of any work part is an Autoread_Tags key with
                                // dt_from_db set. shift_days is added in both branches.
                                if (new[] { ElemType.AutoreadZn1, ElemType.AutoreadZn2, ElemType.AutoreadZn3, ElemType.AutoreadZn4 }.Contains(fst.Type)
                                    && fst.Dt.Hour + fst.Dt.Minute + fst.Dt.Second == 0
                                    && workArr
                                        .SelectMany(w => w.ArgList)
                                        .Any(t =>
                                            Autoread_Tags.Contains(t.Key)
                                            && t.Options.Get("dt_from_db", false)
                                        )
                                )
                                    d = fst.Dt.AddDays(1 + tag.Options.Get("shift_days", 0));
                                else
                                    d = fst.Dt.AddDays(tag.Options.Get("shift_days", 0));

                                if (tag.Options.Get("UTC", false))
                                    d = d.ToUniversalTime();
                                // The default format is dateMask followed by hours and minutes.
                                var format = tag.Options.Get("format", dateMask + " HH:mm");

                                // i is reused as a minute counter: shift_minutes plus the minutes
                                // since midnight of d.
                                i = tag.Options.Get("shift_minutes", 0);
                                // last_hour counts only when its text is exactly "0" or "00".
                                bool isLastHour = tag.Options.Get("last_hour", out string lastHourStr) && (lastHourStr == "0" || lastHourStr == "00");

                                // Example: d at 23:30 with shift_minutes 30 gives i = 1440, which
                                // reaches the next day.
                                i += (d.Hour * 60 + d.Minute);
                                // Below 1440 the shifted time is printed normally. At 1440 or more
                                // the date part comes from the following day, and every hour
                                // pattern in the format is replaced by literal digits. With
                                // last_hour the hour is i / 60 % 24 (the example gives 00:00, with
                                // H patterns zero-padded). Otherwise it is i / 60 unbounded, so
                                // with dateMask dd.MM.yyyy the example prints the next day's date
                                // with 24:00.
                                if (i < 1440)
                                    args.Add(d.Date.AddMinutes(i).ToString(format));
                                else
                                    if (isLastHour)
                                        args.Add(d.Date.AddMinutes(i).ToString(format.Replace("H", "h").Replace("hh", (i / 60 % 24).ToString("D2")).Replace("h", (i / 60 % 24).ToString())));
                                    else
                                        args.Add(d.Date.AddMinutes(i).ToString(format.Replace("HH", "hh").Replace("H", "h").Replace("hh", (i / 60).ToString()).Replace("h", (i / 60).ToString())));

                                break;
                            }
                        case "DataFullness":
                            {
                                // The first DataFN30 or DataFN60 element of the block, if any, is
                                // printed, with the fixed format "0" rather than numberMask for
                                // non-zero values.
                                fst = gr.FirstOrDefault(e => e.Type == ElemType.DataFN30 || e.Type == ElemType.DataFN60);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator((fst.Val.Val).ToStringOur(fst.Val.Val == 0 ? zeroMask : "0"), decSeparator));
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "DataAnalysis":
                            {
                                // The full, notfull and absent options supply the three possible
                                // texts and are read by indexer, so the tag needs all three.
                                string completed = tag.Options["full"];
                                string partially = tag.Options["notfull"];
                                string noData = tag.Options["absent"];
                                // True only when every element of the block has FiderType -2.
                                var isAnyIcp = gr.All(e => e.FiderType == -2);
                                // Such a block counts as complete only when every RCode is 109;
                                // any other block counts as complete only when every element has
                                // data. Failing that, no data anywhere prints absent and anything
                                // in between prints notfull. Example: a FiderType -2 block with
                                // all data present but one RCode other than 109 prints notfull.
                                if (!isAnyIcp && gr.All(e => e.Val.DataPresent) ||
                                    isAnyIcp && gr.All(e => e.Val.RCode == 109))
                                {
                                    args.Add(completed);
                                }
                                else if (gr.All(e => !e.Val.DataPresent))
                                {
                                    args.Add(noData);
                                }
                                else
                                {
                                    args.Add(partially);
                                }
                                break;
                            }
                        case "DataUnbalance":
                            {
                                // Like DataFullness, but for the first DataUB element.
                                fst = gr.FirstOrDefault(e => e.Type == ElemType.DataUB);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator((fst.Val.Val).ToStringOur(fst.Val.Val == 0 ? zeroMask : "0"), decSeparator));
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "SumGR":
                        case "SumGR125":
                            {
                                // The channel option is read into i but plays no part in the sum
                                // below.
                                i = tag.Options.Get("channel", int.MinValue);
                                int number2 = tag.Options.Get("take", int.MaxValue);
                                // Adds the Gr30 and Gr60 values of the block in Dt order, keeping
                                // only the first take of them (all when take is absent). Example:
                                // values 1, 2 and 3 with take 2 give 3. DataPresent is not checked
                                // here.
                                double sum = gr.Where(e => e.Type == ElemType.Gr30 || e.Type == ElemType.Gr60).OrderBy(x => x.Dt).Take(number2).Sum(e => e.Val.Val);
                                args.Add(ClassExtentions.ReplaceDecSeparator(sum.ToStringOur(sum == 0 ? zeroMask : numberMask), decSeparator));
                                break;
                            }
                        case "SumGRAll":
                            {
                                // Without a channel option the filter below needs ArIndex
                                // int.MinValue, which in practice leaves the sum at 0 and prints
                                // zeroMask.
                                i = tag.Options.Get("channel", int.MinValue);

                                // Sums RealVal rather than Val of the GrAll elements on that
                                // channel.
                                double val = gr.Where(e => e.Type == ElemType.GrAll && e.ArIndex == i).Sum(e => e.Val.RealVal);
                                args.Add(ClassExtentions.ReplaceDecSeparator(val.ToStringOur(val == 0 ? zeroMask : numberMask), decSeparator));
                                break;
                            }
                        case "MaxGR":
                        case "MaxGR125":
                        case "MinGR":
                        case "AvgGR":
                            {
                                // isforecast switches the source from Gr30 to GrF30 elements.
                                bool isForecast = tag.Options.Get("isforecast", false);
                                i = tag.Options.Get("channel", int.MinValue);
                                // Keeps only elements of the chosen channel that have data.
                                IEnumerable<DataElem> ge = gr.Where(e => e.Type == (isForecast ? ElemType.GrF30 : ElemType.Gr30) && e.ArIndex == i && e.Val.DataPresent);

                                // An empty selection prints nullMask instead of aggregating, which
                                // would throw for Min, Max and Average.
                                if (ge.Count() == 0)
                                {
                                    args.Add(nullMask);
                                    break;
                                }
                                // MinGR takes the minimum and AvgGR the average; MaxGR and
                                // MaxGR125 both take the maximum.
                                double val = tag.Key == "MinGR" ?
                                    ge.Min(e => e.Val.RealVal) : (tag.Key == "AvgGR" ?
                                    ge.Average(e => e.Val.RealVal) : ge.Max(e => e.Val.RealVal));
                                // The isForecast variable is reused here to hold the usekoef
                                // option.
                                isForecast = tag.Options.Get("usekoef", false);
                                // Example with a block Koef of 10 and value 5: useKoef false with
                                // usekoef set gives 50, useKoef true without usekoef gives 0.5,
                                // and the two other combinations leave 5. Koef comes from the
                                // block's first element, not from the aggregated ones.
                                val = isForecast ? val * (useKoef ? 1 : fst.Koef) : val / (useKoef ? fst.Koef : 1);
                                args.Add(ClassExtentions.ReplaceDecSeparator(val.ToStringOur(val == 0 ? zeroMask : numberMask), decSeparator));
                                break;
                            }
                        case "GR1_50":
                            {
                                // Always emits 48 half-hour arguments for Ind 1 to 48. Unless
                                // hideH25 is set, two more follow: the Gr60 element flagged H25
                                // (lowest Ind first), then the element with Ind 25. The template
                                // therefore sees 48 or 50 arguments.
                                for (i = 1; i <= 48; i++)
                                {
                                    // Half-hour slots are found by Ind among Gr30 elements.
                                    fst = gr.FirstOrDefault(e => e.Type == ElemType.Gr30 && e.Ind == i);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(ClassExtentions.ReplaceDecSeparator(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                    else
                                        args.Add(nullMask);
                                }
                                // With hideH25, exactly 48 values are emitted.
                                if (hideH25)
                                    break;
                                // The repeated-hour Gr60 element is taken at its lowest Ind.
                                fst = gr.OrderBy(e => e.Ind).FirstOrDefault(e => e.Type == ElemType.Gr60 && e.H25);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                else
                                {
                                    args.Add(nullMask);
                                    // When no such element exists, a second nullMask fills the Ind
                                    // 25 slot and the lookup below is skipped. An element that
                                    // exists without data still lets the Ind 25 lookup run, so the
                                    // count stays at 50.
                                    if (fst == null)
                                    {
                                        args.Add(nullMask);
                                        break;
                                    }
                                }


                                // This lookup matches Ind 25 in any element type.
                                fst = gr.FirstOrDefault(e => e.Ind == 25);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "GR1_25":
                            {
                                // Hourly slots come from Gr60 elements matched by ArIndex 1 to 24,
                                // not by Ind; with hideH25 exactly 24 values are emitted,
                                // otherwise 25.
                                for (i = 1; i <= 24; i++)
                                {
                                    fst = gr.FirstOrDefault(e => e.Type == ElemType.Gr60 && e.ArIndex == i);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(ClassExtentions.ReplaceDecSeparator(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                    else
                                        args.Add(nullMask);
                                }
                                if (hideH25)
                                    break;
                                // The extra slot takes the first H25 element whose Type is the
                                // enum's zero value.
                                fst = gr.FirstOrDefault(e => e.Type == 0 && e.H25);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "MaxVal":
                        case "MinVal":
                        case "AvgVal":
                        case "SumVal":
                        case "SumVal0":
                        case "SumVal1":
                        case "Saldo":
                            {
                                // MaxVal, MinVal, AvgVal, SumVal, SumVal0 and SumVal1 each select
                                // their own element type; Saldo selects ElemType.Undefined.
                                var type = tag.Key == "MaxVal" ? ElemType.MaxVal :
                                    (tag.Key == "MinVal" ? ElemType.MinVal :
                                        (tag.Key == "AvgVal" ? ElemType.AvgVal :
                                            (tag.Key == "SumVal" ? ElemType.SumVal :
                                                (tag.Key == "SumVal0" ? ElemType.SumVal0 :
                                                    (tag.Key == "SumVal1" ? ElemType.SumVal1 :
                                                        ElemType.Undefined)))));

                                i = tag.Options.Get("channel", int.MinValue);
                                // When useKoef is set only elements with Koef exactly 1 take part;
                                // channel and DataPresent filter as in MaxGR.
                                IEnumerable<DataElem> ge = gr.Where(e => e.Type == type && (!useKoef || e.Koef == 1) && e.ArIndex == i && e.Val.DataPresent);
                                if (ge.Count() > 0)
                                {
                                    // MaxVal, MinVal and AvgVal aggregate by max, min and average;
                                    // all other keys, Saldo included, sum. Values are RealVal.
                                    var val = type == ElemType.MaxVal ?
                                        ge.Max(e => e.Val.RealVal) : (type == ElemType.MinVal ?
                                        ge.Min(e => e.Val.RealVal) : (type == ElemType.AvgVal ?
                                        ge.Average(e => e.Val.RealVal) :
                                        ge.Sum(e => e.Val.RealVal)));
                                    // Formats through double.ToString with the mask, not through
                                    // ToStringOur like the tags above.
                                    args.Add(ClassExtentions.ReplaceDecSeparator(val.ToString(val == 0 ? zeroMask : numberMask), decSeparator));
                                }
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "Autoread_all":
                        case "Autoread_zn1":
                        case "Autoread_zn2":
                        case "Autoread_zn3":
                        case "Autoread":
                            {
                                // current selects the AutoreadCurr types instead of the history
                                // ones; without channel any channel matches.
                                var isCurrent = tag.Options.Get("current", false);
                                var index = tag.Options.Get("channel", int.MinValue);
                                // Writes the zone value of the wanted kind (current or history) for the channel.
                                void IterateChannels(ElemType curType, ElemType histType)
                                {
                                    // Only the first matching element is used; no match prints
                                    // nullMask.
                                    var zn = gr.FirstOrDefault(e => e.Type == (isCurrent ? curType : histType) && (index == int.MinValue || e.ArIndex == index));
                                    args.Add(zn != null ? ZnOut(zn.Val, zeroMask, numberMask, decSeparator) : nullMask);
                                }

                                // Each single key emits one value and Autoread emits four, one per
                                // zone type in order. The key suffix is one step behind the type:
                                // Autoread_all reads the Zn1 types, Autoread_zn1 the Zn2 types,
                                // Autoread_zn2 the Zn3 types and Autoread_zn3 the Zn4 types.
                                if (tag.Key == "Autoread_all" || tag.Key == "Autoread")
                                    IterateChannels(ElemType.AutoreadCurrZn1, ElemType.AutoreadZn1);
                                if (tag.Key == "Autoread_zn1" || tag.Key == "Autoread")
                                    IterateChannels(ElemType.AutoreadCurrZn2, ElemType.AutoreadZn2);
                                if (tag.Key == "Autoread_zn2" || tag.Key == "Autoread")
                                    IterateChannels(ElemType.AutoreadCurrZn3, ElemType.AutoreadZn3);
                                if (tag.Key == "Autoread_zn3" || tag.Key == "Autoread")
                                    IterateChannels(ElemType.AutoreadCurrZn4, ElemType.AutoreadZn4);
                                break;
                            }
                        case "Autoread_diff":
                            {
                                // Without an AutoreadDiff element the tag prints "0", not
                                // nullMask.
                                elem = gr.FirstOrDefault(e => e.Type == ElemType.AutoreadDiff);
                                if (elem != null)
                                {
                                    bool getFinalBody = tag.Options.Get("usekoef", false);
                                    // Uses the element's own Koef. Example with Koef 10 and value
                                    // 5: useKoef true without usekoef gives 0.5, useKoef false
                                    // with usekoef gives 50, and the other two combinations leave
                                    // 5. The result is written back into elem.Val.Val before ZnOut
                                    // formats it.
                                    elem.Val.Val = useKoef ? elem.Val.Val / (getFinalBody ? 1 : elem.Koef) : elem.Val.Val * (getFinalBody ? elem.Koef : 1);
                                    args.Add(ZnOut(elem.Val, zeroMask, numberMask, decSeparator));
                                }
                                else
                                    args.Add("0");
                                break;
                            }
                        case "ReadingVal":
                            {
                                // Prints the first Read30 or Read60 element of the block.
                                fst = gr.FirstOrDefault(e => e.Type == ElemType.Read30 || e.Type == ElemType.Read60);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "Readings25":
                            {
                                // Always emits 26 values: Read60 elements with Ind 1 to 25, then
                                // the first Read60 element flagged H25; missing or empty slots
                                // print nullMask.
                                for (i = 1; i <= 25; i++)
                                {
                                    elem = gr.FirstOrDefault(e => e.Type == ElemType.Read60 && e.Ind == i);
                                    if (elem != null && elem.Val.DataPresent)
                                        args.Add(ClassExtentions.ReplaceDecSeparator(elem.Val.Val.ToStringOur(elem.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                    else
                                        args.Add(nullMask);
                                }
                                elem = gr.FirstOrDefault(e => e.Type == ElemType.Read60 && e.H25);
                                if (elem != null && elem.Val.DataPresent)
                                    args.Add(ClassExtentions.ReplaceDecSeparator(elem.Val.Val.ToStringOur(elem.Val.Val == 0 ? zeroMask : numberMask), decSeparator));
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "Val60All":
                            {
                                // isforecast takes the first Read30 element instead of Read60.
                                bool isForecast = tag.Options.Get("isforecast", false);
                                fst = gr.FirstOrDefault(e => e.Type == (isForecast ? ElemType.Read30 : ElemType.Read60));
                                if (fst != null && fst.Val.DataPresent)
                                {
                                    isForecast = tag.Options.Get("usekoef", false);
                                    // Same usekoef and useKoef combination as MaxGR, applied to
                                    // the chosen element and the block's Koef.
                                    double v = isForecast ? fst.Val.Val * (useKoef ? 1 : fst.Koef) : fst.Val.Val / (useKoef ? fst.Koef : 1);
                                    args.Add(ClassExtentions.ReplaceDecSeparator(v.ToStringOur(v == 0 ? zeroMask : numberMask), decSeparator));
                                }
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "GRVal":
                            {
                                // channel and ind options both default to int.MinValue, so each
                                // needs to be set for an element to match.
                                bool isForecast = tag.Options.Get("isforecast", false);
                                i = tag.Options.Get("channel", int.MinValue);
                                var indexGRVAl = tag.Options.Get("ind", int.MinValue);

                                // Takes the DataGrVal element at that channel and Ind; the usekoef
                                // conversion below follows MaxGR.
                                fst = gr.FirstOrDefault(e => e.Type == ElemType.DataGrVal && e.ArIndex == i && e.Ind == indexGRVAl);

                                if (fst != null && fst.Val.DataPresent)
                                {
                                    isForecast = tag.Options.Get("usekoef", false);
                                    double v = isForecast ? fst.Val.Val * (useKoef ? 1 : fst.Koef) : fst.Val.Val / (useKoef ? fst.Koef : 1);
                                    args.Add(ClassExtentions.ReplaceDecSeparator(v.ToStringOur(v == 0 ? zeroMask : numberMask), decSeparator));
                                }
                                else
                                    args.Add(nullMask);
                                break;
                            }
                        case "EIC":
                            {
                                args.Add(fst.EICcode);
                                break;
                            }
                        case "EC_CustomerIDL":
                        case "EC_CustomerIDP":
                            {
                                // Takes the first CustomerID parameter under FIDER found among the
                                // block's elements, null when none has one.
                                string customerId = gr.Select(e => e.AddParams.Get("FIDER", "CustomerID", out string id) ? id : null).FirstOrDefault(id => id != null);
                                bool isNumber = ulong.TryParse(customerId, out ulong number);
                                // Splits the id between the two keys so that at most one shows it.
                                // L shows ids of up to 8 characters that parse as an unsigned
                                // number. P shows ids longer than 8 characters and shorter
                                // non-numeric ones. Examples: 12345 goes to L, 123456789 and AB12
                                // go to P. With no id, L prints empty and P passes null.
                                args.Add(tag.Key == "EC_CustomerIDL"
                                    ? (customerId?.Length > 8 ? string.Empty : (isNumber ? customerId : string.Empty))
                                    : (customerId?.Length > 8 ? customerId : (isNumber ? string.Empty : customerId)));
                                break;
                            }

                        case "Meter_Type":
                            // Re-reads the block's first element, which fst already holds for this
                            // tag.
                            fst = gr.First();
                            args.Add(fst.MeterType);
                            break;

                        case "Act_Inform":
                            {
                                // The current culture's decimal separator, replaced by
                                // decSeparator after currency formatting below.
                                string sDecs = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                                string str = "";
                                string str2 = "";
                                string strResult = string.Empty;
                                // Without paramname the case adds no argument and later
                                // placeholders shift.
                                if (!tag.Options.ContainsKey("paramname")) break;
                                // With a format option, only DATEACT and DATECORR produce a value;
                                // every other paramname prints "-".
                                if (tag.Options.ContainsKey("format"))
                                {
                                    str2 = tag.Options["format"].ToString();
                                    str = tag.Options["paramname"].ToString();

                                    // Reads the date_act column of the ibs_act row whose id is the
                                    // first element's Dr.
                                    if (str == "DATEACT")
                                    {
                                        str = "date_act";
                                        if (str2 == "ukr")
                                        {
                                            // Month names indexed by d.Month; index 0 holds a
                                            // placeholder since months run 1 to 12. The ukr format
                                            // prints only the month name.
                                            string[] time = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                            DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", str, (fst.Dr).ToString());
                                            strResult = time[d.Month];
                                        }
                                        else
                                        {
                                            DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", str, (fst.Dr).ToString());
                                            strResult = d.ToString(str2);
                                        }

                                    }

                                    // Same as DATEACT, but reads column d1.
                                    if (str == "DATECORR")
                                    {
                                        str = "d1";
                                        if (str2 == "ukr")
                                        {
                                            string[] time = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                            DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", str, (fst.Dr).ToString());
                                            strResult = time[d.Month];
                                        }
                                        else
                                        {
                                            DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", str, (fst.Dr).ToString());
                                            strResult = d.ToString(str2);
                                        }
                                    }

                                    // An empty result prints "-".
                                    if (strResult == string.Empty)
                                        strResult = "-";
                                }
                                else
                                {
                                    // Without format, values come from ibs_act_sub rows with priz
                                    // 0 for the act whose id is Dr. Any exception leaves strResult
                                    // as it stood and ends up as "-" when empty.
                                    strResult = string.Empty;
                                    str = tag.Options["paramname"].ToString();
                                    try
                                    {

                                        // The stored SUMCORRALL value is spelled out in words by
                                        // NumByWords.UkrPhrase; an empty value is spelled as 0.
                                        if (str == "SUMCORRALLWORDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'SUMCORRALL'", (fst.Dr).ToString());
                                            MainVar.SetDecSeparator(".");
                                            strResult = NumByWords.UkrPhrase(string.IsNullOrEmpty(strResult) ? 0 : Convert.ToDecimal(strResult));
                                        }

                                        // Same as SUMCORRALLWORDS, for the stored SUMCORRNDS
                                        // value.
                                        if (str == "SUMCORRNDSWORDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'SUMCORRNDS'", (fst.Dr).ToString());
                                            MainVar.SetDecSeparator(".");
                                            strResult = NumByWords.UkrPhrase(string.IsNullOrEmpty(strResult) ? 0 : Convert.ToDecimal(strResult));
                                        }

                                        if (str == "NUMACT")
                                        {
                                            strResult = MainVar.localDM.GetStringNE("select num_act from ibs_act where id={0} ", (fst.Dr).ToString());
                                        }

                                        // Money parameters are formatted as currency with two
                                        // decimals.
                                        if (str == "SUM1" || str == "SUM2" || str == "SUMCORR" || str == "SUMCORRALL" || str == "SUMCORRNDS" || str == "COST1" || str == "COST2")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = '{1}' ", (fst.Dr).ToString(), str);

                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C2").Replace(sDecs, decSeparator.ToString());
                                            // Drops the last character of the currency text and
                                            // trims, which removes the symbol only in cultures
                                            // that put it last.
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        // Any paramname not handled above is read as an
                                        // ibs_act_sub parameter of that name, with single quotes
                                        // doubled.
                                        if (str != "SUM1" & str != "SUM2" && str != "SUMCORR" && str != "SUMCORRALL" && str != "SUMCORRNDS" && str != "COST1" && str != "COST2"
                                         && str != "NUMACT" & str != "SUMCORRNDSWORDS" && str != "SUMCORRALLWORDS" && str != "DATEACT" && str != "DATECORR")
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = '{1}' ", (fst.Dr).ToString(), str.Replace("'", "''"));
                                    }
                                    catch
                                    {
                                    }
                                    if (strResult == string.Empty)
                                        strResult = "-";
                                }
                                args.Add(strResult);
                                break;
                            }
                        case "Bill_Inform":
                            {
                                // Current culture decimal separator, swapped for decSeparator
                                // after currency formatting.
                                string sDec = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                                int class1 = 0;

                                string str = "";
                                string str1 = "";
                                string strResult = string.Empty;

                                // Without paramname the case adds no argument and later
                                // placeholders shift.
                                if (!tag.Options.ContainsKey("paramname")) break;
                                // With a class option, the parameter is read from ibs_bill_sub
                                // with priz equal to that class, and the case adds its value and
                                // ends here; format is then ignored.
                                if (tag.Options.ContainsKey("class"))
                                {
                                    class1 = Convert.ToInt32(tag.Options["class"]);
                                    str = tag.Options["paramname"].ToString();


                                    // Reads for the bill whose id is the first element's Dr, with
                                    // quotes in paramname doubled; an empty result becomes "-".
                                    strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz={1} and par = '{2}'", (fst.Dr).ToString(), class1, str.Replace("'", "''"));
                                    if (strResult == string.Empty)
                                        strResult = "-";

                                    // SUM is shown as currency and COST as currency with five
                                    // decimals; text that fails to parse, "-" included, prints
                                    // "-".
                                    if (str == "SUM")
                                    {
                                        try
                                        {
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        catch (Exception e)
                                        {
                                            strResult = "-";
                                        }
                                    }

                                    if (str == "COST")
                                    {
                                        try
                                        {
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C5").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        catch (Exception e)
                                        {
                                            strResult = "-";
                                        }
                                    }

                                    args.Add(strResult);
                                    break;
                                }
                                // With format, paramname names a date: a bill column read from
                                // ibs_bill, or one of the DATEBILL, DATEBILL3 and DATEDT special
                                // names.
                                if (tag.Options.ContainsKey("format"))
                                {

                                    str1 = tag.Options["format"].ToString();
                                    str = tag.Options["paramname"].ToString();
                                    // Aliases map to ibs_bill columns: DATEBILL to b_d1 and
                                    // DATEBILL2 to b_d2 unless the format is ukr, DATEFORMBILL to
                                    // b_date and DATEPAYBILL to d_pay.
                                    if (str == "DATEBILL" && str1 != "ukr") str = "b_d1";
                                    if (str == "DATEBILL2" && str1 != "ukr") str = "b_d2";
                                    if (str == "DATEFORMBILL") str = "b_date";
                                    if (str == "DATEPAYBILL") str = "d_pay";

                                    strResult = string.Empty;
                                    // The regex limits the column name put into the query text to
                                    // letters, digits and underscores; other names skip this
                                    // query.
                                    if (str != "DATEBILL" && str != "DATEBILL2" && str != "DATEBILL3" && Regex.IsMatch(str, "^[A-Za-z0-9_]+$"))
                                    {
                                        DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_bill where id={1} ", str, (fst.Dr).ToString());
                                        strResult = d.ToString(str1);
                                    }
                                    // Restores the raw paramname so the special names below are
                                    // recognised even after aliasing.
                                    str = tag.Options["paramname"].ToString();
                                    // The ukr format prints only the month name of b_d1, or of
                                    // b_d2 for DATEBILL2.
                                    if (str == "DATEBILL" && str1 == "ukr")
                                    {
                                        string[] time = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                        str = "b_d1";
                                        DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_bill where id={1} ", str, (fst.Dr).ToString());
                                        strResult = time[d.Month];
                                    }
                                    if (str == "DATEBILL2" && str1 == "ukr")
                                    {
                                        string[] time = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                        str = "b_d2";
                                        DateTime d = MainVar.localDM.GetDateTimeNE("select {0} from ibs_bill where id={1} ", str, (fst.Dr).ToString());
                                        strResult = time[d.Month];
                                    }
                                    // Prints the day after b_d2 in the given format.
                                    if (str == "DATEBILL3")
                                    {
                                        DateTime d = MainVar.localDM.GetDateTimeNE("select b_d2 from ibs_bill where id={1} ", str, (fst.Dr).ToString());
                                        d = d.AddDays(1);
                                        strResult = d.ToString(str1);
                                    }

                                    // DATEDT1 to DATEDT5 are dates stored as ibs_bill_sub
                                    // parameters with priz 0.
                                    if (str == "DATEDT1" || str == "DATEDT2" || str == "DATEDT3" || str == "DATEDT4" || str == "DATEDT5")
                                    {

                                        DateTime d = MainVar.localDM.GetDateTimeNE("select b2.val from ibs_bill b1, ibs_bill_sub b2 \r\n                                    where b1.id = b2.id and b1.id={1} and priz=0 and par = '{0}'  ", str, (fst.Dr).ToString());
                                        strResult = d.ToString(str1);
                                        // Output equal to 01.01.0001, the default date in that
                                        // format, prints a single space instead.
                                        if (strResult == "01.01.0001")
                                            strResult = " ";
                                    }

                                    if (strResult == string.Empty)
                                        strResult = "-";
                                }
                                else
                                {
                                    // Without format or class, values come from ibs_bill_sub rows
                                    // with priz 0. Any exception leaves strResult as it stood, and
                                    // empty prints "-".
                                    strResult = string.Empty;
                                    str = tag.Options["paramname"].ToString();
                                    try
                                    {
                                        // SUMALL reads the stored SUM parameter; SUMALLNDS below
                                        // reads SUMALL. Both print as currency.
                                        if (str == "SUMALL")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'SUM'", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        if (str == "SUMNDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = '{1}'", (fst.Dr).ToString(), str);
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        if (str == "SUMALLNDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'SUMALL' ", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        // The WORDS variants spell the stored amount out through
                                        // NumByWords.UkrPhrase, with empty spelled as 0: SUMNDS
                                        // here, SUMALL, ALLPAY and ALLPAYNDS below.
                                        if (str == "SUMNDSWORDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'SUMNDS'", (fst.Dr).ToString());
                                            MainVar.SetDecSeparator(".");
                                            strResult = NumByWords.UkrPhrase(string.IsNullOrEmpty(strResult) ? 0 : Convert.ToDecimal(strResult));
                                        }

                                        if (str == "SUMALLNDSWORDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'SUMALL' ", (fst.Dr).ToString());
                                            MainVar.SetDecSeparator(".");
                                            strResult = NumByWords.UkrPhrase(string.IsNullOrEmpty(strResult) ? 0 : Convert.ToDecimal(strResult));
                                        }
                                        // PAYCUR, BALCUR, OVERPAYMENT, ALLPAY and ALLPAYNDS read
                                        // the parameter of the same name and print it as currency.
                                        if (str == "PAYCUR")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'PAYCUR' ", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }

                                        if (str == "BALCUR")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'BALCUR' ", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }

                                        if (str == "OVERPAYMENT")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'OVERPAYMENT' ", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        if (str == "ALLPAY")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'ALLPAY' ", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        if (str == "ALLPAYNDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'ALLPAYNDS' ", (fst.Dr).ToString());
                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }

                                        if (str == "ALLPAYWORDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'ALLPAY'", (fst.Dr).ToString());
                                            MainVar.SetDecSeparator(".");
                                            strResult = NumByWords.UkrPhrase(string.IsNullOrEmpty(strResult) ? 0 : Convert.ToDecimal(strResult));
                                        }

                                        if (str == "ALLPAYNDSWORDS")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'ALLPAYNDS' ", (fst.Dr).ToString());
                                            MainVar.SetDecSeparator(".");
                                            strResult = NumByWords.UkrPhrase(string.IsNullOrEmpty(strResult) ? 0 : Convert.ToDecimal(strResult));
                                        }
                                        // NUMBILL is the b_num column of the bill itself.
                                        if (str == "NUMBILL")
                                        {
                                            strResult = MainVar.localDM.GetStringNE("select b_num from ibs_bill where id={0} ", (fst.Dr).ToString());
                                        }
                                        if (str == "OPERATORNAME")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = 'OPERATORNAME' ", (fst.Dr).ToString());
                                        }

                                        // Per-period sums, with and without NDS, print as
                                        // currency.
                                        if (str == "SUMDT1" || str == "SUMDT2" || str == "SUMDT3" || str == "SUMDT4" || str == "SUMDT5" || str == "SUMNDSDT1" || str == "SUMNDSDT2" || str == "SUMNDSDT3" || str == "SUMNDSDT4" || str == "SUMNDSDT5")
                                        {
                                            strResult = MainVar.localDM.GetStringNE("select b2.val from ibs_bill b1, ibs_bill_sub b2 \r\n                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = '{1}' ", (fst.Dr).ToString(), str);

                                            double sum = Convert.ToDouble(strResult.ReplaceDecSeparator(""));
                                            strResult = sum.ToString("C").Replace(sDec, decSeparator.ToString());
                                            strResult = strResult.Remove(strResult.Length - 1).Trim();
                                        }
                                        // Per-period values print exactly as stored.
                                        if (str == "VALDT1" || str == "VALDT2" || str == "VALDT3" || str == "VALDT4" || str == "VALDT5")
                                        {
                                            strResult = MainVar.localDM.GetStringNE(@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={0} and priz=0 and par = '{1}' ", (fst.Dr).ToString(), str);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    if (strResult == string.Empty)
                                        strResult = "-";
                                }
                                args.Add(strResult);
                                break;
                            }

                        case "Node_Inform":
                            {
                                string nodeprefix = string.Empty;
                                // paramname is required; nodedenom may be null and is passed as
                                // the parameter group to look in.
                                string paramname = tag.Options.Get("paramname", string.Empty);
                                string nodeDenom = tag.Options.Get("nodedenom", (string)null);
                                if (!string.IsNullOrEmpty(paramname))
                                {
                                    // A missing parameter prints nullMask.
                                    if (!fst.AddParams.Get(nodeDenom, paramname, out string value))
                                        args.Add(nullMask);
                                    else
                                    {
                                        nodeprefix = value;
                                        // IBS_OPERATOR replaces the code with the company descr
                                        // from ibs_company. IBS_AVANS1 maps 100, 50 and 10 to
                                        // "2.1", "2.2" and "2.3", and anything else, including a
                                        // non-numeric value, to empty.
                                        if (paramname == "IBS_OPERATOR" || paramname == "IBS_AVANS1")
                                        {
                                            value = ("-");
                                            if (paramname == "IBS_OPERATOR")
                                                value = MainVar.localDM.GetStringNE(@"select descr from ibs_company where namecomp = '{0}' ", nodeprefix?.Replace("'", "''"));

                                            if (paramname == "IBS_AVANS1")
                                            {
                                                value = "";
                                                // A failed parse leaves avans at 0, which maps to
                                                // empty.
                                                int.TryParse(nodeprefix, out int avans);
                                                if (avans == 100)
                                                    value = "2.1";
                                                if (avans == 50)
                                                    value = "2.2";
                                                if (avans == 10)
                                                    value = "2.3";

                                            }
                                            args.Add(value);
                                        }
                                        else
                                            args.Add(nodeprefix);
                                    }
                                }
                                else
                                {
                                    args.Add(nullMask);

                                }
                                break;
                            }

                        case "ListFidersUnread":
                            {
                                // The first FidersList element carries a date in OLE Automation
                                // form in Val.
                                var elemDateTime = gr.FirstOrDefault(e => e.Type == ElemType.FidersList);
                                if (elemDateTime != null && elemDateTime.Val.DataPresent)
                                {
                                    try
                                    {
                                        // FromOADate throws for values outside its range, in which
                                        // case nullMask is printed; the date prints in the current
                                        // culture's default format.
                                        args.Add(DateTime.FromOADate(elemDateTime.Val.Val).ToString());
                                    }
                                    catch (Exception e)
                                    {
                                        args.Add(nullMask);
                                    }
                                }
                                else
                                {
                                    args.Add(nullMask);
                                }
                                break;
                            }
                        case "OSR":
                        case "Postach":
                        case "CompanyInfo":
                            {
                                // Postach reads group POSTACH, OSR reads OSR and CompanyInfo reads
                                // CompanyInfo.
                                string searchkey = (tag.Key == "Postach") ? "POSTACH" :
                                    (tag.Key == "OSR" ? "OSR" : "CompanyInfo");
                                // type picks the parameter inside the group and defaults to xeic.
                                string oInfoIDType = tag.Options.Get("type", "xeic");
                                object res = fst.AddParams.Get(searchkey, oInfoIDType, default(object));
                                // The value is passed as an object, so a missing parameter becomes
                                // a null argument, which formatting renders as empty.
                                args.Add(res);
                                break;
                            }
                        case "ReportDataTime":
                        case "ReportDateTime":
                            {
                                // Starts from the first element's Dt; the Unctrl keys below behave
                                // identically.
                                DateTime d = fst.Dt;
                                if (tag.Options.Get("UTC", false))
                                    d = d.ToUniversalTime();
                                var format = tag.Options.Get("format", dateMask);
                                // dt_begin or dt_end set to 1 replaces the date with the earliest
                                // or latest Dt of the block; this happens after the UTC step, so
                                // only the first element's Dt is converted.
                                if (tag.Options.Get("dt_begin", 0) == 1)
                                    d = gr.Min(x => x.Dt);
                                else if (tag.Options.Get("dt_end", 0) == 1)
                                    d = gr.Max(x => x.Dt);

                                // Example: 00:00 with shift_days -1 and shift_minutes 30 gives
                                // 00:30 on the previous day.
                                d = d.AddDays(tag.Options.Get("shift_days", 0)).AddMinutes(tag.Options.Get("shift_minutes", 0));
                                args.Add(d.ToString(format));

                                break;
                            }
                        case "ReportDataTimeUnctrl":
                        case "ReportDateTimeUnctrl":
                            {
                                // Identical steps to ReportDateTime: UTC conversion, then dt_begin
                                // or dt_end, then the day and minute shifts.
                                DateTime d = fst.Dt;
                                if (tag.Options.Get("UTC", false))
                                    d = d.ToUniversalTime();
                                var format = tag.Options.Get("format", dateMask);
                                if (tag.Options.Get("dt_begin", 0) == 1)
                                    d = gr.Min(x => x.Dt);
                                else if (tag.Options.Get("dt_end", 0) == 1)
                                    d = gr.Max(x => x.Dt);

                                d = d.AddDays(tag.Options.Get("shift_days", 0)).AddMinutes(tag.Options.Get("shift_minutes", 0));
                                args.Add(d.ToString(format));

                                break;
                            }
                        case "Node_Param":
                            {
                                // Without nodedenom the parameter is looked up under the part's
                                // own GroupingType.
                                string nodedenom = tag.Options.Get("nodedenom", string.Empty);
                                if (string.IsNullOrEmpty(nodedenom))
                                    nodedenom = workPart.GroupingType;

                                string foldeDenom = nodedenom;
                                string foldeParam = tag.Options.Get("paramname", string.Empty);
                                AddParam? addParam = fst.AddParams.GetAddParam(foldeDenom, foldeParam);
                                // Falls back to the same parameter name under a null group when
                                // the named group has none.
                                addParam = addParam ?? fst.AddParams.GetAddParam(null, foldeParam);
                                if (!addParam.HasValue)
                                {
                                    // A missing parameter prints an empty string, not nullMask.
                                    args.Add(string.Empty);
                                    break;
                                }

                                // The single & evaluates both sides; only a true show_param_date
                                // prints the parameter's own date.
                                if (tag.Options.Get("show_param_date", out bool isParamDate) & isParamDate)
                                {
                                    var format = tag.Options.Get("format", string.Empty);
                                    // The default empty format string makes DateTime print in its
                                    // general format.
                                    args.Add(addParam.Value.Dt.ToString(format));
                                    break;
                                }

                                // In and Out map the parameter's text by position, as in the Dr
                                // case; an unmatched value prints unchanged.
                                if (tag.Options.Get("In", out string strIn) && tag.Options.Get("Out", out string strOut) && strIn.Split(',').Contains(addParam.Value.Value.ToString()))
                                {
                                    var s = strOut.Split(',')[Array.IndexOf(strIn.Split(','), addParam.Value.Value.ToString())];
                                    args.Add(s);
                                }
                                else
                                {
                                    string s = addParam.Value.Value.ToString();
                                    args.Add(s);
                                }
                                break;
                            }
                    }
                }
                // The template, trimmed of leading and trailing newlines, is filled with args by
                // placeholder index. A placeholder beyond args.Count throws FormatException, and
                // literal braces in the template must be doubled.
                sb.AppendFormat(workPart.Template.Trim('\n'), args.ToArray());
            }
            // Concatenation of one filled template per block, in order of each block's first
            // appearance in the sorted data.
            return sb.ToString();
        }
    }
}
