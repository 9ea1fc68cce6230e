/*
 * Renders the text of one template working part from a list of data elements. GetFinalBody keeps
 * the elements inside the part's date window, sorts them and splits them into groups by a
 * composite key. For each group it turns every tag of the part's ArgList into zero or more
 * positional arguments and feeds them to AppendFormat on the part's Template. A tag with a nested
 * Grouping calls GetFinalBody again on the current group and uses the returned text as one
 * argument. Many tags read the group's first element, while the act, bill, DrName and NumAct tags
 * also query the database through MainVar.localDM, and IsPlainIdentifier screens a column name
 * before one such query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ARM;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Returns the concatenated text of every group of data that falls inside workPart's
        /// window. workArr is passed unchanged to nested calls and is read only by DataDateTime,
        /// which scans the tags of all parts. maketRevision, hideH25, useKoef and the masks are
        /// likewise passed down unchanged, so a nested grouping formats with the same settings as
        /// its parent. An empty data list, or one with nothing in the window, yields an empty
        /// string.
        /// </summary>
        private static string GetFinalBody(List<DataElem> data, List<TemplateWorkingPart> workArr, TemplateWorkingPart workPart, int maketRevision, bool hideH25, bool useKoef, 
            string zeroMask, string nullMask, string numberMask, char decSeparator, string dateMask)
        {
            // Collects the formatted template of each group in turn.
            var body = new StringBuilder();

            // Keeps elements with DtBegin <= Dt < DtEnd, so an element stamped exactly at DtEnd
            // belongs to the next window. After sorting, ToLookup groups by the anonymous key.
            // Anonymous types compare member by member, so boxing the key as object does not
            // change equality, and the lookup yields groups in the order their first element
            // appears in the sorted list. Because Dt is part of the key, each group holds elements
            // of a single timestamp: two elements equal in every key member but stamped 00:00 and
            // 00:30 give two rendered copies of the template.
            foreach (var gr in data.Where(e => e.Dt >= workPart.DtBegin && e.Dt < workPart.DtEnd)
                .OrderBy(e => e.Dt).ThenBy(e => e.GroupDr).ThenBy(e => e.ParentDr).ThenBy(e => e.Ind).ThenBy(e => e.Dt).ToList().ToLookup(e => (object)new
                {
                    // WPDr is the same for every element of one call, so it never splits a group.
                    // Koef sits beside FiderCode in a nested anonymous object, which still
                    // compares by value, so the same fider with two Koef values forms two groups.
                    WPDr = workPart.Dr,
                     e.InMaketID,
                     e.Dt,
                     e.Ind,
                     e.FirmaCode,
                     Fider = new { e.FiderCode, e.Koef  },
                     e.GroupDr,
                     e.LineLevel,
                     e.Type,
                     e.FiderType
                }))
            {
                // Arguments are positional: the Template's {0}, {1}, ... refer to indexes in this
                // list. A typical tag adds one entry, but some add several (GR1_50 adds 48 or 50,
                // GR1_25 24 or 25, Readings25 26, Autoread four). Some add none, such as an
                // unknown key, or Act_Inform and Bill_Inform without a paramname option. The
                // indexes of all later tags therefore depend on what earlier tags added.
                var args = new List<object>();

                // Tags are handled in ArgList order, which is also the order their values take in
                // args.
                foreach (var tag in workPart.ArgList)
                {
                    if (tag.Grouping != null)
                    {
                        // A nested grouping receives only this group's elements and applies its
                        // own DtBegin/DtEnd window and grouping to them. The whole rendered text
                        // of the sub-part becomes a single argument, and the loop then moves to
                        // the next tag without reading any element field.
                        args.Add(GetFinalBody(gr.ToList(), workArr, tag.Grouping, maketRevision, hideH25, useKoef, zeroMask, nullMask, numberMask, decSeparator, dateMask));
                        continue;
                    }

                    // The group is never empty, since the lookup only creates keys for elements it
                    // saw, so First cannot throw. fst is declared per tag, so the cases below that
                    // reassign it to another element affect only their own tag; otherwise it is
                    // the element whose fields the simpler tags print.
                    var fst = gr.First();

                    var tag_key = tag.Key;
                    // Any key that starts with GRVal_ is dispatched as GRVal, so a template can
                    // carry many GRVal tags with distinct keys, each with its own channel and ind
                    // options. A null key matches no case and contributes no argument.
                    if (tag_key != null && tag_key.StartsWith("GRVal_"))
                        tag_key = "GRVal";

                    // Several sections below test tag.Key rather than tag_key; the two differ only
                    // for keys with the GRVal_ prefix, and the GRVal section does not read
                    // tag.Key.
                    switch (tag_key)
                    {
                        case "Fider_Name":
                            // The transliterate option defaults to false, so the fider name is
                            // printed as stored unless the tag asks for Transliterate.
                            args.Add(tag.Options.Get("transliterate", false) ? Transliterate(fst.FiderName) : fst.FiderName);
                            break;
                        case "Firma_Name":
                            args.Add(fst.FirmaName);
                            break;
                        case "Qual_Param":
                            {
                                // Without an idparam option the tag prints nullMask. With it, the
                                // first element whose Type, cast to int, equals idparam is chosen.
                                // paramname=true prints that element's StrVal; otherwise ZnOut
                                // formats its value with the zero and number masks. Example:
                                // idparam=5 picks the first element whose Type has numeric value
                                // 5, and if none exists the output is nullMask.
                                if (tag.Options.Get("idparam", out int idparam))
                                {
                                    var elem = gr.FirstOrDefault(e => (int)e.Type == idparam);
                                    args.Add(elem != null ? (tag.Options.Get("paramname", false) ? elem.Val.StrVal : ZnOut(elem.Val, zeroMask, numberMask, decSeparator)) : nullMask);
                                }
                                else args.Add(nullMask);
                            }
                            break;
                        case "EnergyType":
                            {
                                // The energy type number indexes a list built from the Out option
                                // with an empty item in front, so index 1 maps to the first Out
                                // entry. Example: Out="A+,A-" gives ["", "A+", "A-"]; i=2 prints
                                // "A-", i=0 prints "", and i=3 falls past the end and prints "3".
                                // Without Options or Out the list is empty and the raw number is
                                // printed.
                                var i  = (int)GetEnergyType(fst.Dr);
                                var arr = tag.Options != null
                                    && tag.Options.Get("Out", out string Out)
                                        ? new [] {""}.Concat(Out.Split(',')).ToArray()
                                        : new string[0];
                                args.Add(i < arr.Length ? arr[i] : i.ToString());
                            }
                            break;
                        case "Koef":
                            // Koef is added as the element's own value, so the placeholder's
                            // format item in the template, not the masks, controls how it prints.
                            args.Add(fst.Koef);
                            break;
                        case "Act_Inform":
                            {
                                // Without a paramname option this tag adds no argument at all.
                                // With a format option it prints a date from the ibs_act row whose
                                // id is fst.Dr. Without one it reads values of that row from
                                // ibs_act_sub with priz=0, by parameter name.
                                if (tag.Options.ContainsKey("paramname"))
                                {
                                    // Captured so that currency strings, which use the thread
                                    // culture's separator, can have it swapped for decSeparator.
                                    string dec_sep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                    string paramname = "";
                                    string format = "";
                                    string res_str = "";

                                    if (tag.Options.ContainsKey("format")) //проверка на формат выхода
                                    {
                                        format = tag.Options["format"].ToString();
                                        paramname = tag.Options["paramname"].ToString();
                                        // DATEACT reads column date_act. With format "ukr" only
                                        // the month name is printed; any other format value is
                                        // passed to DateTime.ToString as a format string, e.g.
                                        // "dd.MM.yyyy".
                                        if (paramname == "DATEACT")
                                        {
                                            paramname = "date_act";
                                            if (format == "ukr")
                                            {
                                                // Index 0 is a placeholder, so dt.Date.Month, 1 to
                                                // 12, indexes the name directly; March gives index
                                                // 3. Every name carries a trailing space.
                                                var MONTHS = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                                // GetDateTimeNE receives a format string and its
                                                // arguments: {0} becomes the column name and {1} the
                                                // id.
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = MONTHS[dt.Date.Month];
                                            }
                                            else
                                            {
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = dt.ToString(format);
                                            }
                                        } 

                                        // DATECORR reads column d1 the same way. The DATEACT block
                                        // above has already replaced paramname with date_act, so
                                        // at most one of the two blocks runs.
                                        if (paramname =="DATECORR")
                                        {
                                            paramname = "d1";
                                            if (format == "ukr")
                                            {
                                                var MONTHS = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = MONTHS[dt.Date.Month];
                                            }
                                            else
                                            {
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_act where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = dt.ToString(format);
                                            }
                                        }

                                        // Any other paramname given together with a format leaves
                                        // res_str empty and prints "-".
                                        if (res_str == string.Empty) 
                                            res_str = "-";

                                        args.Add(res_str);
                                    }
                                    else
                                    {
                                        // Without a format the value comes from ibs_act_sub
                                        // through the join on id, limited to priz=0. The branches
                                        // below are independent if statements on the same name. An
                                        // exception in any of them is swallowed, leaving res_str
                                        // with whatever it held when the exception occurred.
                                        res_str = string.Empty;
                                        paramname = tag.Options["paramname"].ToString();
                                        try
                                        {
                                            // The WORDS names read the amount stored under
                                            // SUMCORRALL or SUMCORRNDS and spell it out with
                                            // NumByWords.UkrPhrase; an empty value is spelled as
                                            // 0. MainVar.SetDecSeparator(".") runs before
                                            // Convert.ToDecimal, which parses with the current
                                            // thread culture.
                                            if (paramname == "SUMCORRALLWORDS")
                                            {
                                                res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'SUMCORRALL'");
                                                MainVar.SetDecSeparator(".");
                                                res_str = NumByWords.UkrPhrase(string.IsNullOrEmpty(res_str) ? 0m : Convert.ToDecimal(res_str));
                                            }
                                            if (paramname == "SUMCORRNDSWORDS")
                                            {
                                                res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'SUMCORRNDS'");
                                                MainVar.SetDecSeparator(".");
                                                res_str = NumByWords.UkrPhrase(string.IsNullOrEmpty(res_str) ? 0m : Convert.ToDecimal(res_str));
                                            }
                                            // NUMACT comes from the num_act column of ibs_act
                                            // itself and is printed as stored.
                                            if (paramname == "NUMACT")
                                            {
                                                res_str = MainVar.localDM.GetStringNE($@"select num_act from ibs_act where id={fst.Dr.ToString()} ");
                                            }
                                            // Money values are converted to double and printed
                                            // with the "C2" currency format, two decimals. The
                                            // thread culture's separator is then replaced by
                                            // decSeparator, and the last character is removed
                                            // before trimming. Example: if the culture writes
                                            // 1234.5 as "1 234,50 ₴" and decSeparator is '.', the
                                            // steps give "1 234.50 ₴" and then "1 234.50". If the
                                            // conversion throws, the raw text read from the
                                            // database stays in res_str.
                                            if (paramname == "SUM1" || paramname == "SUM2" || paramname == "SUMCORR" || paramname == "SUMCORRALL" || paramname == "SUMCORRNDS"  || paramname == "COST1" || paramname == "COST2")
                                            {
                                                res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = '{paramname}' ");
                                                var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));

                                                res_str = d.ToString("C2").Replace(dec_sep, decSeparator.ToString());
                                                res_str = res_str.Remove(res_str.Length - 1).Trim();
                                            }
                                            // Every name not listed above is looked up as an
                                            // ibs_act_sub parameter of its own name. DATEACT and
                                            // DATECORR are excluded here too, so without a format
                                            // they match no branch and print "-".
                                            if (paramname != "SUM1" & paramname != "SUM2" && paramname != "SUMCORR" && paramname != "SUMCORRALL" && paramname != "SUMCORRNDS" && paramname != "COST1" 
                                                && paramname != "COST2" && paramname != "NUMACT" & paramname != "SUMCORRNDSWORDS" && paramname != "SUMCORRALLWORDS" && paramname !=  "DATEACT" && paramname != "DATECORR")
                                            {
                                                // Doubling single quotes keeps the name inside one
                                                // SQL string literal, so a name such as O'X is
                                                // searched as that exact text.
                                                var safeName = paramname.Replace("'", "''");
                                                res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_act b1, ibs_act_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = '{safeName}' ");
                                            }
                                        }
                                        catch
                                        {

                                        }

                                        // An empty database result and a name that matched no
                                        // stored parameter both end here as "-".
                                        if (res_str == string.Empty)
                                            res_str = "-";

                                        args.Add(res_str);
                                    }
                                }
                            }
                            break;
                        case "Bill_Inform":
                            {
                                // Bill fields come from the ibs_bill row whose id is fst.Dr, and
                                // without a paramname option nothing is added. A class option
                                // switches to ibs_bill_sub rows whose priz equals the class.
                                // Otherwise a format option selects date fields, and the remaining
                                // case reads priz=0 rows by name.
                                string dec_sep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                int cod_class = 0;
                                string paramname = "";
                                string format = "";

                                if (tag.Options.ContainsKey("paramname"))
                                {
                                    if (tag.Options.ContainsKey("class"))
                                    {
                                        // Convert.ToInt32 turns the class option into the priz
                                        // value placed directly into the query.
                                        cod_class = Convert.ToInt32(tag.Options["class"]);
                                        paramname = tag.Options["paramname"].ToString();
                                        var safeName = paramname.Replace("'", "''");
                                        var res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz={cod_class} and par = '{safeName}'");
                                        if (res_str == string.Empty)
                                            res_str = "-";
                                        // SUM is printed with "C", whose decimal count is the
                                        // culture's currency default, and COST with "C5", five
                                        // decimals. Both then swap the separator and drop the last
                                        // character as the act sums do. A value that does not
                                        // convert prints "-".
                                        if (paramname == "SUM")
                                        {
                                            try
                                            {
                                                var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                res_str = res_str.Remove(res_str.Length - 1).Trim();
                                            }
                                            catch (Exception)
                                            {
                                                res_str = "-";
                                            }
                                        }

                                        if (paramname == "COST")
                                        {
                                            try
                                            {
                                                var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                res_str = d.ToString("C5").Replace(dec_sep, decSeparator.ToString());
                                                res_str = res_str.Remove(res_str.Length-1).Trim();
                                            }
                                            catch (Exception)
                                            {
                                                res_str = "-";
                                            }
                                        }

                                        args.Add(res_str);
                                    }
                                    else
                                    {
                                        if (tag.Options.ContainsKey("format"))
                                        {

                                            format = tag.Options["format"].ToString();
                                            paramname = tag.Options["paramname"].ToString();
                                            // For date fields the template name is mapped to an
                                            // ibs_bill column. DATEBILL maps to b_d1 and DATEBILL2
                                            // to b_d2 unless the format is "ukr", while
                                            // DATEFORMBILL maps to b_date and DATEPAYBILL to d_pay
                                            // for every format. Names not mapped are used as the
                                            // column name directly.
                                            if ((paramname == "DATEBILL" && format != "ukr"))
                                            { paramname = "b_d1"; }
                                            if ((paramname == "DATEBILL2" && format != "ukr"))
                                            { paramname = "b_d2"; }
                                            if ((paramname == "DATEFORMBILL"))
                                            {
                                                paramname = "b_date";
                                            }
                                            if ((paramname == "DATEPAYBILL"))
                                            {
                                                paramname = "d_pay";
                                            }

                                            string res_str = string.Empty;
                                            // A single-column query runs for every name except the
                                            // DATEBILL variants, which are handled below. It runs
                                            // only if IsPlainIdentifier accepts the name, so a
                                            // name with spaces, quotes or a leading digit is not
                                            // used as a column name and leaves res_str empty
                                            // unless a later branch sets it.
                                            if (paramname != "DATEBILL" && paramname != "DATEBILL2" && paramname != "DATEBILL3" && IsPlainIdentifier(paramname))
                                            {
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_bill where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = dt.ToString(format);
                                            }
                                            
                                            // paramname is restored to the template's own name, so
                                            // the checks below compare against DATEBILL, DATEBILL2
                                            // and so on rather than against the mapped column.
                                            paramname = tag.Options["paramname"].ToString();
                                            // With format "ukr", DATEBILL and DATEBILL2 print only
                                            // the month name of b_d1 or b_d2, using the same table
                                            // layout as the act dates.
                                            if ((paramname == "DATEBILL" && format == "ukr"))
                                            {
                                                var MONTHS = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                                paramname = "b_d1";
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_bill where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = MONTHS[dt.Date.Month];
                                            }
                                            if ((paramname == "DATEBILL2" && format == "ukr"))
                                            {
                                                var MONTHS = new string[] { "*", "січень ", "лютий ", "березень ", "квітень ", "травень ", "червень ", "липень ", "серпень ", "вересень ", "жовтень ", "листопад ", "грудень " };
                                                paramname = "b_d2";
                                                var dt = MainVar.localDM.GetDateTimeNE("select {0} from ibs_bill where id={1} ", paramname, fst.Dr.ToString());
                                                res_str = MONTHS[dt.Date.Month];
                                            }
                                            // DATEBILL3 prints the day after b_d2 in the given
                                            // format; a b_d2 on the last day of a month gives the
                                            // first day of the next one.
                                            if ((paramname == "DATEBILL3"))
                                            {
                                                var dt = MainVar.localDM.GetDateTimeNE("select b_d2 from ibs_bill where id={1} ", paramname, fst.Dr.ToString());
                                                dt = dt.AddDays(1);
                                                res_str = dt.ToString(format);
                                            }
                                            // DATEDT1 to DATEDT5 come from ibs_bill_sub rows with
                                            // priz=0. A result formatted as "01.01.0001", which is
                                            // what DateTime.MinValue gives with a dd.MM.yyyy
                                            // format, is replaced by a single space, so the cell
                                            // looks empty instead of showing "-".
                                            if ((paramname == "DATEDT1" || paramname == "DATEDT2" || paramname == "DATEDT3" || paramname == "DATEDT4" || paramname == "DATEDT5"))
                                            {
                                                var dt = MainVar.localDM.GetDateTimeNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = '{paramname}'  ");
                                                res_str = dt.ToString(format);
                                                if (res_str == "01.01.0001")
                                                    res_str = " ";
                                            }
                                            // Anything else that left res_str empty, such as a
                                            // name matched by no branch, prints "-".
                                            if (res_str == string.Empty)
                                                res_str = "-";

                                            args.Add(res_str);
                                        }
                                        else
                                        {
                                            // Without class or format the name picks one of the
                                            // fixed parameters below, and names not listed give
                                            // "-". As with acts, an exception in any branch is
                                            // swallowed and leaves res_str as it was.
                                            string res_str = string.Empty;
                                            paramname = tag.Options["paramname"].ToString();
                                            try
                                            {
                                                // SUMALL reads parameter SUM and SUMALLNDS reads
                                                // parameter SUMALL, so for these two the template
                                                // name and the stored parameter differ. Both print
                                                // with "C", followed by the separator swap and the
                                                // removal of the last character.
                                                if (paramname == "SUMALL")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'SUM'");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length - 1).Trim();
                                                }
                                                if (paramname == "SUMNDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = '{paramname}'");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length - 1).Trim();
                                                }
                                                if (paramname == "SUMALLNDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'SUMALL' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length - 1).Trim();
                                                }
                                                // The WORDS names spell an amount with
                                                // NumByWords.UkrPhrase: SUMNDSWORDS uses SUMNDS,
                                                // SUMALLNDSWORDS uses SUMALL, ALLPAYWORDS uses
                                                // ALLPAY and ALLPAYNDSWORDS uses ALLPAYNDS. An empty
                                                // amount is spelled as 0.
                                                if (paramname == "SUMNDSWORDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'SUMNDS'");
                                                    MainVar.SetDecSeparator(".");
                                                    res_str = NumByWords.UkrPhrase(string.IsNullOrEmpty(res_str) ? 0m : Convert.ToDecimal(res_str));
                                                }
                                                if (paramname == "SUMALLNDSWORDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'SUMALL' ");
                                                    MainVar.SetDecSeparator(".");
                                                    res_str = NumByWords.UkrPhrase(string.IsNullOrEmpty(res_str) ? 0m : Convert.ToDecimal(res_str));
                                                }
                                                // PAYCUR, BALCUR, OVERPAYMENT, ALLPAY and ALLPAYNDS
                                                // each read the parameter of the same name and print
                                                // it as currency.
                                                if (paramname == "PAYCUR")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'PAYCUR' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length-1).Trim();
                                                }
                                                if (paramname == "BALCUR")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'BALCUR' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length-1).Trim();
                                                }
                                                if (paramname == "OVERPAYMENT")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'OVERPAYMENT' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length-1).Trim();
                                                }
                                                if (paramname == "ALLPAY")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'ALLPAY' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length-1).Trim();
                                                }
                                                if (paramname == "ALLPAYNDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'ALLPAYNDS' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length-1).Trim();
                                                }
                                                if (paramname == "ALLPAYWORDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'ALLPAY'");
                                                    MainVar.SetDecSeparator(".");
                                                    res_str = NumByWords.UkrPhrase(string.IsNullOrEmpty(res_str) ? 0m : Convert.ToDecimal(res_str));
                                                }
                                                if (paramname == "ALLPAYNDSWORDS")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'ALLPAYNDS' ");
                                                    MainVar.SetDecSeparator(".");
                                                    res_str = NumByWords.UkrPhrase(string.IsNullOrEmpty(res_str) ? 0m : Convert.ToDecimal(res_str)); 
                                                }
                                                // NUMBILL reads b_num from ibs_bill, and
                                                // OPERATORNAME reads its ibs_bill_sub parameter;
                                                // both are printed as stored.
                                                if (paramname == "NUMBILL")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b_num from ibs_bill where id={fst.Dr.ToString()} ");
                                                }
                                                if (paramname == "OPERATORNAME")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = 'OPERATORNAME' ");
                                                }
                                                // SUMDT1..5 and SUMNDSDT1..5 read their own
                                                // parameter and print it as currency. VALDT1..5
                                                // below print their stored text.
                                                if (paramname == "SUMDT1"  || paramname == "SUMDT2"  || paramname == "SUMDT3"  || paramname == "SUMDT4"  ||paramname == "SUMDT5" || paramname == "SUMNDSDT1" || paramname == "SUMNDSDT2" 
                                                    || paramname == "SUMNDSDT3" || paramname == "SUMNDSDT4" || paramname == "SUMNDSDT5")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = '{paramname}' ");
                                                    var d = Convert.ToDouble(res_str.ReplaceDecSeparator(""));
                                                    res_str = d.ToString("C").Replace(dec_sep, decSeparator.ToString());
                                                    res_str = res_str.Remove(res_str.Length - 1).Trim();
                                                }
                                                if (paramname == "VALDT1" || paramname == "VALDT2" || paramname == "VALDT3" || paramname == "VALDT4" || paramname == "VALDT5")
                                                {
                                                    res_str = MainVar.localDM.GetStringNE($@"select b2.val from ibs_bill b1, ibs_bill_sub b2 
                                    where b1.id = b2.id and b1.id={fst.Dr.ToString()} and priz=0 and par = '{paramname}' ");
                                                }
                                            }
                                            catch
                                            {

                                            }

                                            if (res_str == string.Empty)
                                                res_str = "-";

                                            args.Add(res_str);
                                        }
                                    }
                                }
                            }
                            break;
                        case "DrName":
                            {
                                // Looks up the text of sp_quality for the element's Dr; an empty
                                // or missing result falls back to the Dr value itself.
                                var name = MainVar.localDM.GetStringNE("select txt from sp_quality where dr = {0} ", fst.Dr.ToString());
                                args.Add(string.IsNullOrEmpty(name) ? fst.Dr.ToString() : name);
                            }
                            break;
                        case "NumAct":
                            {
                                // Counts the bills of type 1П that belong to the FIRMA parent node
                                // of the element's fider, in the year of fst.Dt. First the
                                // t_conftree node of type FIDER or CALCDATA whose objref is
                                // fst.IdFider is found. Then the database function named by
                                // MainVar.FuncPrefix plus fgetparentnodeid climbs from that node
                                // to its FIRMA parent. If either lookup throws, firmaid keeps its
                                // last value, starting at 0.
                                var firmaid = 0;
                                try
                                {
                                    string com;
                                    com = string.Format(" select idnode from t_conftree WHERE typedenom in ('FIDER', 'CALCDATA') AND objref= {0}", fst.IdFider);
                                    firmaid = MainVar.localDM.GetNumberNE(com);

                                    com = string.Format(" select {0}fgetparentnodeid({1}, 'FIRMA')", MainVar.FuncPrefix, firmaid);
                                    firmaid = MainVar.localDM.GetNumberNE(com);
                                }
                                catch (Exception)
                                {
                                }
                                // The count query compares the year expression built by
                                // MainVar.SqlYearExtract for b_d1 with fst.Dt.Year. An empty
                                // result prints the Dr value instead of a count.
                                string val = MainVar.localDM.GetStringNE($"select count(id) from ibs_bill \t\r\nwhere noderef = {firmaid} and b_type = '1П' and {MainVar.SqlYearExtract("b_d1")} = {fst.Dt.Year} ");
                                if (val == string.Empty)
                                    val = fst.Dr.ToString();

                                args.Add(val);
                            }
                            break;
                        case "SumVal0":
                        case "SumVal1":
                        case "MaxVal":
                        case "MinVal":
                        case "AvgVal":
                        case "SumVal":
                        case "Saldo":
                            {
                                // Each key selects the ElemType of the same name; the only other
                                // key reaching this section is Saldo, which maps to
                                // ElemType.Saldo.
                                var type = tag.Key == "MaxVal" ? ElemType.MaxVal
                                    : tag.Key == "MinVal" ? ElemType.MinVal
                                    : tag.Key == "AvgVal" ? ElemType.AvgVal
                                    : tag.Key == "SumVal" ? ElemType.SumVal
                                    : tag.Key == "SumVal0" ? ElemType.SumVal0
                                    : tag.Key == "SumVal1" ? ElemType.SumVal1
                                    : ElemType.Saldo;
                                // channel defaults to int.MinValue, which means all channels.
                                // Otherwise an element belongs to channel i when (Ind - 1) % 48 ==
                                // i - 1: Ind 1 and Ind 49 are channel 1, and Ind 50 is channel 2.
                                var i = tag.Options.Get("channel", int.MinValue);
                                // SumVal0 and SumVal1 keep elements of their type whose Val.Val is
                                // exactly 0 or 1, and the channel test is not applied to them
                                // because it sits only in the final branch of the conditional. The
                                // other keys keep elements of their type in the chosen channel.
                                var res = gr.Where(e => tag.Key == "SumVal0"
                                    ? e.Type == type && e.Val.Val == 0
                                    : tag.Key == "SumVal1" ?
                                    e.Type == type && e.Val.Val == 1 : e.Type == type
                                    && (i == int.MinValue || (e.Ind - 1) % 48 == i - 1));

                                // No matching element prints nullMask rather than zero.
                                if (res.Count() > 0)
                                {
                                    // MaxVal, MinVal and AvgVal take the maximum, minimum or mean
                                    // of RealVal; SumVal, SumVal0, SumVal1 and Saldo all sum it.
                                    // Example: RealVal values 2, 3 and 7 give 7, 2, 4 and 12
                                    // respectively.
                                    var retVal = type == ElemType.MaxVal ?
                                        res.Max(e => e.Val.RealVal) : type == ElemType.MinVal ?
                                        res.Min(e => e.Val.RealVal) : type == ElemType.AvgVal ?
                                        res.Average(e => e.Val.RealVal) : res.Sum(e => e.Val.RealVal);

                                    // A result equal to zero is formatted with zeroMask and any
                                    // other with numberMask, and the culture separator is then
                                    // replaced by decSeparator.
                                    args.Add(
                                            retVal.ToString(
                                            retVal == 0 ? zeroMask : numberMask)
                                            .ReplaceDecSeparator(decSeparator)
                                        );
                                }
                                else
                                    args.Add(nullMask);
                            }

                            break;
                        case "GR1_50":
                            {
                                // Prints 48 slots, one for each OwnerDr 1..48 of type GrVal30. A
                                // slot with no element prints nullMask, so the number of arguments
                                // does not depend on the data.
                                for (var z = 1; z <= 48; z++)
                                {
                                    fst = gr.FirstOrDefault(e => e.Type == GrVal30 && e.OwnerDr == z);
                                    // An element present but with DataPresent false prints
                                    // nullMask just like a missing one; a zero value prints with
                                    // zeroMask.
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                        args.Add(nullMask);
                                }

                                // Unless hideH25 is set, two more arguments follow: the H25 Gr60
                                // element with the lowest Ind, then the H151 GrVal60 element. The
                                // tag therefore always adds 50 arguments, or 48 with hideH25.
                                if (!hideH25)
                                {
                                    fst = gr.OrderBy(e => e.Ind).FirstOrDefault(e => e.Type == ElemType.Gr60 && e.H25);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                    {
                                        args.Add(nullMask);
                                        // With no H25 element the second extra slot is filled with
                                        // nullMask here, and break leaves the switch, skipping the
                                        // H151 lookup but still adding exactly two entries. An H25
                                        // element without data goes on to the H151 lookup instead.
                                        if (fst == null)
                                        {
                                            args.Add(nullMask);
                                            break;
                                        }
                                    }

                                    fst = gr.FirstOrDefault(e => e.Type == GrVal60 && e.H151);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                        args.Add(nullMask);
                                }
                            }
                            break;
                        case "GR1_25":
                            {
                                // Same layout with 24 slots of GrVal2H for OwnerDr 1..24, plus one
                                // H25 slot unless hideH25, giving 25 or 24 arguments.
                                for (var z = 1; z <= 24; z++)
                                {
                                    fst = gr.FirstOrDefault(e => e.Type == GrVal2H && e.OwnerDr == z);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                        args.Add(nullMask);
                                }

                                if (!hideH25)
                                {
                                    fst = gr.FirstOrDefault(e => e.Type == GrVal2H && e.H25);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                        args.Add(nullMask);
                                }
                            }

                            break;
                        case "SumGR":
                        case "SumGR125":
                            {
                                // Sums Gr60 RealVal values, optionally for one channel: SumGR
                                // splits channels modulo 48 and SumGR125 modulo 24. The elements
                                // are ordered by Dt and only the first take of them, default all,
                                // are summed, so take=24 counts only the 24 earliest. An empty
                                // selection sums to 0 and prints zeroMask, not nullMask.
                                var i = tag.Options.Get("channel", int.MinValue);
                                var sum = gr.Where(e => e.Type == ElemType.Gr60 && (i == int.MinValue || (e.Ind - 1) % (tag.Key == "SumGR" ? 48 : 24) == i - 1))
                                    .OrderBy(x => x.Dt)
                                    .Take(tag.Options.Get("take", int.MaxValue)).Sum(e => e.Val.RealVal);
                                args.Add(
                                            sum.ToStringOur(sum == 0 ? zeroMask : numberMask)
                                                .ReplaceDecSeparator(decSeparator)
                                        );
                            }
                            break;
                        case "SumGRAll":
                            {
                                // SumGRAll always splits channels modulo 24 and has no take limit;
                                // otherwise it matches SumGR125.
                                var i = tag.Options.Get("channel", int.MinValue);
                                var sum = gr.Where(e => e.Type == ElemType.Gr60 && (i == int.MinValue || (e.Ind - 1) % 24 == i - 1))
                                    .Sum(e => e.Val.RealVal);
                                args.Add(
                                            sum.ToStringOur(sum == 0 ? zeroMask : numberMask)
                                                .ReplaceDecSeparator(decSeparator)
                                        );
                            }
                            break;
                        case "MaxGR125":
                        case "MinGR":
                        case "AvgGR":
                        case "MaxGR":
                            {
                                var i = tag.Options.Get("channel", int.MinValue);

                                // MaxGR125 splits channels modulo 24 and the other keys modulo 48.
                                // Unlike the sums, an empty selection prints nullMask, and break
                                // ends this section at once.
                                var res = gr.Where(e => e.Type == ElemType.Gr60 && (i == int.MinValue || (e.Ind - 1) % (tag.Key == "MaxGR125" ? 24 : 48) == i - 1));
                                if (res.Count() == 0)
                                {
                                    args.Add(nullMask);
                                    break;
                                }

                                // MinGR takes the minimum, AvgGR the mean, and MaxGR and MaxGR125
                                // the maximum.
                                var retVal = tag.Key == "MinGR" ? res.Min(e => e.Val.RealVal) :
                                                  tag.Key == "AvgGR" ? res.Average(e => e.Val.RealVal) :
                                                  res.Max(e => e.Val.RealVal);

                                // The usekoef option and the useKoef argument together decide
                                // scaling by the Koef of the group's first element. Option set
                                // with argument clear multiplies, option clear with argument set
                                // divides, and when both agree the value is unchanged. Example: 10
                                // with Koef 40 becomes 400 in the first case and 0.25 in the
                                // second.
                                var usekoef = tag.Options.Get("usekoef", false);
                                retVal = usekoef
                                    ? retVal * (useKoef ? 1 : fst.Koef)
                                    : retVal / (useKoef ? fst.Koef : 1);

                                args.Add(
                                          retVal.ToStringOur(retVal == 0 ? zeroMask : numberMask)
                                                  .ReplaceDecSeparator(decSeparator)
                                    );
                            }
                            break;

                        case "GRVal":
                            {
                                // Picks one element of type GrType. isforecast=false limits the
                                // search to elements whose OfFider is true, and the channel option
                                // filters modulo 48 as in the sums.
                                var isForecast = tag.Options.Get("isforecast", false);
                                var i = tag.Options.Get("channel", int.MinValue);
                                var ind = tag.Options.Get("ind", int.MinValue);

                                // ind, when given, matches an element whose Ind or PeriodCode
                                // equals it, or whose PeriodCode relates to it by the other tests.
                                // Example: ind=47 also matches PeriodCode 0 because (47+1)%48 is
                                // 0. ind=24 matches PeriodCode 1, since 24-23 is 1 and 1 is odd.
                                // PeriodCode 27 is odd and (27-1)%48-24 is 2, so it matches ind 3.
                                fst = gr.FirstOrDefault(e => e.Type == GrType && (isForecast || e.OfFider == true)
                                    && (ind == int.MinValue || e.Ind == ind || e.PeriodCode == ind
                                        || ((ind + 1) % 48 == e.PeriodCode) || (ind - 23 == e.PeriodCode && e.PeriodCode % 2 == 1) || ((e.PeriodCode - 1) % 48 - 24 == ind - 1 && e.PeriodCode % 2 == 1))
                                    && (i == int.MinValue || (e.Ind - 1) % 48 == i - 1));

                                if (fst != null && fst.Val.DataPresent)
                                {
                                    // Scaling follows the same four cases as MaxGR, but uses
                                    // Val.Val of the chosen element and that element's own Koef.
                                    var usekoef = tag.Options.Get("usekoef", false);
                                    var value = !usekoef
                                            ? fst.Val.Val / (useKoef ? fst.Koef : 1)
                                            : fst.Val.Val * (useKoef ? 1 : fst.Koef);
                                    args.Add(
                                        value.ToStringOur(value == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator)
                                        );
                                }
                                else
                                    args.Add(nullMask);
                            }
                            break;

                        case "ReadingVal":
                            {
                                // Prints the first Read30 or Read60 element; no element, or one
                                // without data, gives nullMask.
                                fst = gr.FirstOrDefault(e => e.Type == ElemType.Read30 || e.Type == ElemType.Read60);

                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(
                                        fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator)
                                        );
                                else
                                    args.Add(nullMask);
                            }
                            break;

                        case "Readings25":
                            {
                                // Prints 25 GrVal60 slots for OwnerDr 1..25 and then the H25
                                // Read60 element, 26 arguments in all, whatever hideH25 says.
                                for (var z = 1; z <= 25; z++)
                                {
                                    fst = gr.FirstOrDefault(e => e.Type == GrVal60 && e.OwnerDr == z);
                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                        args.Add(nullMask);
                                }

                                fst = gr.FirstOrDefault(e => e.Type == ElemType.Read60 && e.H25);
                                if (fst != null && fst.Val.DataPresent)
                                    args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                else
                                    args.Add(nullMask);
                            }
                            break;

                        case "Val60All":
                            {
                                var isForecast = tag.Options.Get("isforecast", false);

                                // Prints the first GrVal2H element, limited to OfFider elements
                                // unless isforecast is set, scaled the same way as GRVal.
                                fst = gr.FirstOrDefault(e => e.Type == GrVal2H && (isForecast || e.OfFider == true));

                                if (fst != null && fst.Val.DataPresent)
                                {
                                    var usekoef = tag.Options.Get("usekoef", false);
                                    var value = !usekoef
                                            ? fst.Val.Val / (useKoef ? fst.Koef : 1)
                                            : fst.Val.Val * (useKoef ? 1 : fst.Koef);
                                    args.Add(
                                        value.ToStringOur(value == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator)
                                        );
                                }
                                else
                                    args.Add(nullMask);
                            }
                            break;

                        case "Dr":
                            {
                                // Prints the element's Dr, or empty text when the Name option
                                // exists. In and Out are parallel comma lists: a value found at
                                // position k in In is replaced by the item at position k in Out.
                                // Example: In="5,7", Out="A,B" and Dr 7 print "B", while Dr 9
                                // prints "9".
                                var val1 = fst.Dr.ToString();
                                var ok = true;

                                if (tag.Options.ContainsKey("Name"))
                                    val1 = string.Empty;
                                if (tag.Options.Get("In", out string In) && tag.Options.Get("Out", out string Out) && In.Split(',').Contains(val1))
                                    val1 = Out.Split(',')[Array.IndexOf(In.Split(','), val1)];

                                // With FromFiderGroupIdDr set, elements whose UseSufix is false
                                // print empty text instead of the mapped value.
                                if (tag.Options.Get("FromFiderGroupIdDr", false) && !fst.UseSufix)
                                    ok = false;

                                args.Add(ok ? val1 : string.Empty);
                            }
                            break;

                        case "FiderGroupID":
                            args.Add(fst.CodeInMaket);
                            break;

                        case "EIC":
                            args.Add(fst.EICcode);
                            break;

                        case "EC_CustomerIDL":
                        case "EC_CustomerIDP":
                            {
                                // Takes the first CustomerID found in the FIDER parameters of any
                                // element of the group. EC_CustomerIDL prints it only when it has
                                // at most 8 characters and parses as ulong. EC_CustomerIDP prints
                                // it when it is longer than 8 characters, or when it is shorter
                                // and not numeric. Example: "12345678" goes to L, while
                                // "123456789" and "AB12" go to P. With no CustomerID, L prints
                                // empty text and P adds null.
                                var id = gr.Select(e => e.AddParams.Get("FIDER", "CustomerID", out string customerId) ? customerId : null)
                                    .FirstOrDefault(c => c != null);
                                var isNumber = ulong.TryParse(id, out _);

                                args.Add(tag.Key == "EC_CustomerIDL"
                                    ? (id?.Length > 8 ? string.Empty : isNumber ? id : string.Empty)
                                    : (id?.Length > 8 ? id : isNumber ? string.Empty : id));
                            }
                            break;

                        case "Postach":
                        case "OSR":
                        case "CompanyInfo":
                            {
                                // Reads one additional parameter from the POSTACH, OSR or
                                // CompanyInfo group of the first element; the type option, default
                                // xeic, gives the parameter name. The value is added as an object,
                                // and AppendFormat writes a null one as empty text.
                                var key = (tag.Key == "Postach"? "POSTACH" : (tag.Key == "OSR" ? "OSR" : "CompanyInfo"));
                                var type = tag.Options.Get("type", "xeic");
                                object param = fst.AddParams.Get<object>(key, type, null);
                                args.Add(param);
                            }
                            break;

                        case "Journal":
                            {
                                // With idevent, only elements whose GroupDr as int equals it are
                                // used. eventname=true prints the StrVal of the first of them;
                                // otherwise their Val.Val values are summed. No element prints
                                // nullMask.
                                var isEvent = tag.Options.Get("idevent", out int idevent);
                                var src = isEvent
                                    ? gr.Where(e => (int)e.GroupDr == idevent)
                                    : gr;
                                var cnt = src.Count();

                                if (cnt > 0)
                                {
                                    if (tag.Options.Get("eventname", out bool eventname) && eventname)
                                        args.Add(src.FirstOrDefault().Val.StrVal);
                                    else
                                    {
                                        var sum = src.Sum(e => e.Val.Val);
                                        args.Add(sum.ToStringOur(sum == 0 ? zeroMask : numberMask).ReplaceDecSeparator(decSeparator));
                                    }
                                }
                                else
                                    args.Add(nullMask);
                            }
                            break;

                        case "ScriptResult":
                            // The first matching option wins, in the order script_name,
                            // error_descr, priority_name, count. StrVal is split at
                            // Environment.NewLine: script_name prints piece 0, and error_descr
                            // prints piece 1, or empty text when there is only one piece. count
                            // adds the group's element count as an int, and with none of the
                            // options fst.Dr is added as is.
                            if (tag.Options.Get("script_name", false))
                                args.Add(fst.Val.StrVal.SplitRemoveEmpty(new[] { System.Environment.NewLine })[0]);
                            else if (tag.Options.Get("error_descr", false))
                            {
                                var strarr = fst.Val.StrVal.SplitRemoveEmpty(new[] { System.Environment.NewLine });
                                args.Add(strarr.Length > 1 ? strarr[1] : string.Empty);
                            }
                            else if (tag.Options.Get("priority_name", false))
                            {
                                // Val.Val 0, 1 and 2 select the low, middle and high priority
                                // resource strings; any other value prints empty text.
                                switch (fst.Val.Val)
                                {
                                    case 0:
                                        args.Add(ARM.Properties.CommonResource.cScriptErrorPriorityLow);
                                        break;

                                    case 1:
                                        args.Add(ARM.Properties.CommonResource.cScriptErrorPriorityMiddle);
                                        break;

                                    case 2:
                                        args.Add(ARM.Properties.CommonResource.cScriptErrorPriorityHigh);
                                        break;

                                    default:
                                        args.Add(string.Empty);
                                        break;
                                    }
                            }
                            else if (tag.Options.Get("count", false))                            
                                args.Add(gr.Count());                            
                            else args.Add(fst.Dr);
                            break;

                        case "SerialNum":
                            args.Add(fst.SerialNumber);
                            break;

                        case "SerialNum_bil":
                            args.Add(fst.SerialBilNumber);
                            break;

                        case "Meter_Type":
                            args.Add(fst.MeterType);
                            break;
                        case "Rcode":
                            {
                                // The RCode text is mapped through the In and Out lists as Dr is,
                                // but a code missing from In prints the default option, which is
                                // "01" when absent. Example: In="0,1", Out="A,B": RCode 1 gives
                                // "B" and RCode 5 gives "01".
                                var val = fst.Val.RCode.ToString();

                                if (tag.Options.Get("In", out string In) && tag.Options.Get("Out", out string Out))
                                    val = In.Split(',').Contains(val) ? Out.Split(',')[Array.IndexOf(In.Split(','), val)] : tag.Options.Get("default", "01");

                                args.Add(val);
                            }
                            break;

                        case "DataFullness":
                            // Only the first DataFN30 or DataFN60 element is used. Non-zero values
                            // use the fixed format "0" instead of numberMask, and zero uses
                            // zeroMask.
                            fst = gr.FirstOrDefault(e => e.Type == ElemType.DataFN30 || e.Type == ElemType.DataFN60);
                            if (fst != null && fst.Val.DataPresent)
                            {
                                args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : "0").ReplaceDecSeparator(decSeparator));
                            }
                            else
                                args.Add(nullMask);
                            break;

                        case "DataUnbalance":
                            // Same output rules, applied to the first DataUB element.
                            fst = gr.FirstOrDefault(e => e.Type == ElemType.DataUB);
                            if (fst != null && fst.Val.DataPresent)
                            {
                                args.Add(fst.Val.Val.ToStringOur(fst.Val.Val == 0 ? zeroMask : "0").ReplaceDecSeparator(decSeparator));
                            }
                            else
                                args.Add(nullMask);
                            break;

                        case "Autoread_diff":
                            {
                                // Here scaling is keyed on the argument. With useKoef set, the
                                // value is divided by Koef unless the option is set; with it
                                // clear, it is multiplied by Koef only when the option is set.
                                // Example: 100 with Koef 20 gives 5 or 2000. The result is written
                                // into elem.Val.Val before ZnOut formats it. A missing element
                                // prints the literal "0", not nullMask.
                                var elem = gr.FirstOrDefault(e => e.Type == ElemType.AutoreadDiff);
                                if (elem != null)
                                {
                                    var usekoef = tag.Options.Get("usekoef", false);
                                    elem.Val.Val = useKoef
                                        ? elem.Val.Val / (usekoef ? 1 : elem.Koef)
                                        : elem.Val.Val * (usekoef ? elem.Koef : 1);
                                    args.Add(ZnOut(elem.Val, zeroMask, numberMask, decSeparator));
                                }
                                else
                                    args.Add("0");
                            }
                            break;

                        case "Node_Param":
                            {
                                // The parameter group comes from nodedenom, falling back to the
                                // part's GroupingType when that is empty. If nothing is found
                                // under that group the lookup is repeated with a null group, and
                                // if that also fails empty text is printed.
                                var denom = tag.Options.Get("nodedenom", string.Empty);
                                if (string.IsNullOrEmpty(denom)) denom = workPart.GroupingType;

                                var param = fst.AddParams.GetAddParam(denom, tag.Options.Get("paramname", string.Empty)) ?? fst.AddParams.GetAddParam(null, tag.Options.Get("paramname", string.Empty));

                                if (param == null)
                                {
                                    args.Add(string.Empty);
                                    break;
                                }

                                // show_param_date prints the date stored with the parameter in the
                                // given format. Otherwise the parameter's value is printed, mapped
                                // through In and Out when it appears in In.
                                if (tag.Options.Get("show_param_date", out bool show_param_date) && show_param_date)
                                {
                                    var format = tag.Options.Get("format", string.Empty);
                                    args.Add(param.Value.Dt.ToString(format));
                                }
                                else if (tag.Options.Get("In", out string In) && tag.Options.Get("Out", out string Out) && In.Split(',').Contains(param.Value.Value.ToString()))
                                    args.Add(Out.Split(',')[Array.IndexOf(In.Split(','), param.Value.Value.ToString())]);
                                else
                                    args.Add(param.Value.Value.ToString());
                            }
                            break;
                        case "Node_Inform":
                            {
                                var res_str = string.Empty;
                                // nodeDenom defaults to null, which is then passed to
                                // AddParams.Get as the group.
                                string fuller = tag.Options.Get("paramname", string.Empty);
                                string nodeDenom = tag.Options.Get("nodedenom", (string)null);

                                if (!string.IsNullOrEmpty(fuller))
                                {
                                    if (fst.AddParams.Get(nodeDenom, fuller, out string paramValue))
                                        res_str = paramValue;
                                    else
                                    {
                                        args.Add(nullMask);
                                        break;
                                    }

                                    // IBS_OPERATOR is replaced by the descr of the ibs_company
                                    // whose namecomp equals the stored value. IBS_AVANS1 maps 100,
                                    // 50 and 10 to "2.1", "2.2" and "2.3", and any other value to
                                    // empty text. Every other name prints as stored, and a missing
                                    // one gives nullMask.
                                    if (fuller != "IBS_OPERATOR" && fuller != "IBS_AVANS1") args.Add(res_str); else
                                    {
                                        var result = "-";
                                        if (fuller == "IBS_OPERATOR")
                                            result = MainVar.localDM.GetStringNE("select descr from ibs_company where namecomp = '{0}' ", res_str.Replace("'", "''"));
                                        else if (fuller == "IBS_AVANS1")
                                        {
                                            result = "";
                                            int.TryParse(res_str, out int avans);
                                            if (avans == 100) { result = "2.1"; }
                                            if (avans == 50) { result = "2.2"; }
                                            if (avans == 10) { result = "2.3"; }
                                        }

                                            args.Add(result);
                                    }
                                }
                                else
                                    args.Add(nullMask);
                            }
                            break;
                        case "MaketRevision":
                            // The revision number is added as text.
                            args.Add(maketRevision.ToString());
                            break;
                        case "ReportDateTime":
                        case "ReportDataTime":
                        case "ReportDateTimeUnctrl":
                        case "ReportDataTimeUnctrl":
                            {
                                // All four keys behave alike: the UTC option converts fst.Dt with
                                // ToUniversalTime, and format defaults to dateMask. dt_begin=1
                                // takes the earliest Dt of the group and dt_end=1 the latest, with
                                // dt_begin winning when both are set. shift_days is added first
                                // and shift_minutes after, so shift_days=-1 with shift_minutes=30
                                // turns 00:00 into 00:30 of the previous day.
                                var dt = fst.Dt;

                                if (tag.Options.Get("UTC", false))
                                    dt = dt.ToUniversalTime();

                                var format = tag.Options.Get("format", dateMask);
                                var dt_begin = tag.Options.Get("dt_begin", 0);
                                var dt_end = tag.Options.Get("dt_end", 0);
                                if (dt_begin == 1)
                                    dt = gr.Min(d => d.Dt);
                                else if (dt_end == 1)
                                    dt = gr.Max(d => d.Dt);

                                var shifted = dt.AddDays(tag.Options.Get("shift_days", 0));
                                dt = shifted.AddMinutes(tag.Options.Get("shift_minutes", 0));
                                args.Add(dt.ToString(format));
                            }
                            break;

                        case "DataDateTime":                            
                            {
                                // Adds one day when three conditions all hold. fst must be one of
                                // the four AutoreadZn types, and some tag in any part of workArr
                                // must have a key in Autoread_Tags with dt_from_db set. fst.Dt
                                // must also be exactly midnight, the only case in which hour,
                                // minute and second sum to 0.
                                var zero = new[] { ElemType.AutoreadZn1, ElemType.AutoreadZn2, ElemType.AutoreadZn3, ElemType.AutoreadZn4 }.Contains(fst.Type)
                                    && workArr.SelectMany(w => w.ArgList).Any(t => Autoread_Tags.Contains(t.Key) && t.Options.Get("dt_from_db", false))
                                    && fst.Dt.Hour + fst.Dt.Minute + fst.Dt.Second == 0 ? 1 : 0;
                                // shift_days is added together with that extra day, before the UTC
                                // conversion.
                                var dt = fst.Dt.AddDays(zero + tag.Options.Get("shift_days", 0));

                                if (tag.Options.Get("UTC", false))
                                    dt = dt.ToUniversalTime();

                                var format = tag.Options.Get("format", dateMask + " HH:mm");
                                var tmin = tag.Options.Get("shift_minutes", 0);
                                // last_hour counts as set only when its text is "0" or "00".
                                var last_hour = tag.Options.Get("last_hour", out string l) && (l == "0" || l == "00");

                                // tmin becomes the minute of the day plus shift_minutes, and the
                                // printed instant is midnight of dt plus tmin minutes. Example:
                                // 23:30 with shift_minutes=45 gives tmin 1455 and the instant
                                // 00:15 of the next day.
                                tmin = dt.Hour * 60 + dt.Minute + tmin;

                                // Below 1440 minutes the format is used as given. From 1440 on,
                                // the hour specifiers are replaced by literal digits before
                                // formatting. With last_hour the hour is tmin/60%24 (two digits
                                // for HH), so 1440 prints 00. Otherwise it is tmin/60 without
                                // wrapping, so 1440 with "dd.MM.yyyy HH:mm" prints the next day's
                                // date followed by "24:00".
                                if (tmin < 24 * 60)
                                    args.Add(dt.Date.AddMinutes(tmin).ToString(format));
                                else if (last_hour)
                                    args.Add(dt.Date.AddMinutes(tmin).ToString(
                                        format.Replace("H", "h").Replace("hh", (tmin / 60 % 24).ToString("D2")).Replace("h", (tmin / 60 % 24).ToString())));
                                else 
                                    args.Add(dt.Date.AddMinutes(tmin).ToString(format.Replace("HH", "hh").Replace("H", "h").Replace("hh", (tmin/60).ToString()).Replace("h", (tmin/60).ToString())));
                             }                            
                            break;

                        case "NEK_InOut":
                            {
                                // NEK_IN and NEK_OUT are read from the element's parameters with
                                // fallbacks 2 and 1. If Dr equals the NEK_IN value the In option
                                // is printed, else if it equals NEK_OUT the Out option is printed,
                                // else empty text; In is checked first.
                                var inDr = fst.AddParams.Get("NEK_IN", null, 2);
                                var outDr = fst.AddParams.Get("NEK_OUT", null, 1);

                                args.Add(fst.Dr == inDr
                                    ? tag.Options.Get("In", string.Empty)
                                    : fst.Dr == outDr
                                    ? tag.Options.Get("Out", string.Empty)
                                    : string.Empty);
                               
                            }
                            break;

                        case "ListFidersUnread":
                            {
                                // The first FidersList element's Val.Val is read as an OLE
                                // Automation date and printed with DateTime's default format for
                                // the current culture. A value outside the range FromOADate
                                // accepts prints nullMask.
                                fst = gr.FirstOrDefault(e => e.Type == ElemType.FidersList);
                                if (fst != null && fst.Val.DataPresent)
                                {
                                    try
                                    {
                                        args.Add(DateTime.FromOADate(fst.Val.Val).ToString());
                                    }
                                    catch (Exception)
                                    {
                                        args.Add(nullMask);
                                    }
                                }
                                else
                                    args.Add(nullMask);
                            }
                            break;

                        case "DataAnalysis":
                            {
                                // The three option texts are read through the indexer. A group
                                // whose elements all have FiderType -2 counts as full only when
                                // every RCode is 109; any other group is full when every element
                                // has data. A group with no data at all prints absent, and
                                // anything else prints notfull.
                                var full = tag.Options["full"];
                                var notfull = tag.Options["notfull"];
                                var absent = tag.Options["absent"];

                                var isAllCosphi = gr.All(e => e.FiderType == -2);

                                if (isAllCosphi
                                    ? gr.All(e => e.Val.RCode == 109)
                                    : gr.All(e => e.Val.DataPresent))
                                    args.Add(full);
                                else if (gr.All(e => e.Val.DataPresent == false))
                                    args.Add(absent);
                                else
                                    args.Add(notfull);
                            }
                            break;

                        case "Autoread_all":                            
                        case "Autoread_zn1":                            
                        case "Autoread_zn2":                            
                        case "Autoread_zn3":                            
                        case "Autoread":                            
                            {
                                // current=true reads the AutoreadCurrZn types, otherwise the
                                // AutoreadZn types. Autoread_all, Autoread_zn1, Autoread_zn2 and
                                // Autoread_zn3 each add the single value for zone 1, 2, 3 or 4
                                // respectively, and Autoread adds all four in that order.
                                var isCurrent = tag.Options.Get("current", false);
                                var channel = tag.Options.Get("channel", int.MinValue);

                                // Each call adds one argument: the first element of the chosen
                                // type, formatted with numberMask even when its value is zero, or
                                // nullMask when the element is missing or has no data.
                                Action<ElemType, ElemType> a = (current, zn) => {
                                    fst = gr.FirstOrDefault(e => e.Type == (isCurrent ? current : zn));

                                    if (fst != null && fst.Val.DataPresent)
                                        args.Add(fst.Val.Val.ToString(numberMask).ReplaceDecSeparator(decSeparator));
                                    else
                                        args.Add(nullMask);
                                };

                                if (tag.Key == "Autoread_all" || tag.Key == "Autoread")
                                    a(ElemType.AutoreadCurrZn1, ElemType.AutoreadZn1);
                                if (tag.Key == "Autoread_zn1" || tag.Key == "Autoread")
                                    a(ElemType.AutoreadCurrZn2, ElemType.AutoreadZn2);
                                if (tag.Key == "Autoread_zn2" || tag.Key == "Autoread")
                                    a(ElemType.AutoreadCurrZn3, ElemType.AutoreadZn3);
                                if (tag.Key == "Autoread_zn3" || tag.Key == "Autoread")
                                    a(ElemType.AutoreadCurrZn4, ElemType.AutoreadZn4);
                            }
                            break;
                    }
                }
                // Only newline characters are trimmed from the ends of the template, so spaces,
                // carriage returns and tabs stay. AppendFormat throws FormatException when a
                // placeholder index is not below the argument count, so a template must match the
                // number of entries its tags add. Literal braces must be written as {{ and }}.
                body.AppendFormat(workPart.Template.Trim(new[] { '\n' }), args.ToArray());
            }

            // Groups are joined with no separator, so any line break between them must come from
            // the template itself.
            return body.ToString();
        }

        /// <summary>
        /// Accepts a name that is non-empty, does not start with a digit, and contains only
        /// letters, digits and underscores. Letters and digits are judged by char.IsLetterOrDigit,
        /// so non-Latin letters also pass. Examples: "b_d1" and "_x" pass, while "1abc", "b d1" and
        /// "a'b" fail.
        /// </summary>
        private static bool IsPlainIdentifier(string name)
        {
            return !string.IsNullOrEmpty(name)
                && !char.IsDigit(name[0])
                && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

    }
}
