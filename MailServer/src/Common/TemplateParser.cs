/*
 * Turns an XML-like report template into a list of TemplateWorkingPart objects. The list has one
 * part each for header, body and footer, plus one per typed C_GROUP element. Each part's Template
 * string holds format placeholders such as {3}, and its ArgList holds TagInfo entries that
 * describe the data used to fill them. The text first goes through OptimizTemplateText and is then
 * read node by node with an XmlTextReader in fragment mode. Each recognised start element appends
 * placeholder or literal text, and usually a TagInfo, to the part selected by currentTemplateType
 * and startTag; unknown elements, closing tags, text and &nbsp; are copied back as markup. Closing
 * a structural tag moves that selection back to the enclosing part, and the out parameters report
 * settings gathered from the data tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using ARM;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Returns the parts list together with settings collected while reading. dataDaysShift,
        /// typeProcessData and period keep the value from the last tag that sets them, and
        /// suppressEmptyRows stays true once any tag sets it. hideH25 picks 24 or 48 slots over 25
        /// or 50. objectId and unit are written straight into the text by ObjectID and Unit.
        /// isVisImg keeps seal images visible, and defaultIntegration replaces a '*' value in
        /// shift_minutes and in the Val60All integration.
        /// </summary>
        public static List<TemplateWorkingPart> ParseTemplate(string templateText, bool hideH25, string objectId, EnergyUnits unit, Boolean isVisImg,
                                                              int defaultIntegration, out int dataDaysShift, out DBProcessTypeEnum typeProcessData,
                                                              out int period, out bool suppressEmptyRows, out string strFunction)
        {
            // OptimizTemplateText takes the text by ref, so it runs before the reader is built,
            // and the reader parses whatever text it leaves.
            OptimizTemplateText(ref templateText);

            // The fragment constructor below requires a parser context; this one has an empty name
            // table and namespace manager and supplies no base URI.
            XmlParserContext ctx = new XmlParserContext(null, new XmlNamespaceManager(new NameTable()), null, XmlSpace.None);
            
            // Reading with XmlNodeType.Element treats the text as element content, so several
            // top-level elements and loose text between them are accepted without a single
            // document root.
            XmlTextReader reader = new XmlTextReader(templateText, System.Xml.XmlNodeType.Element, ctx);
            // With no resolver, external entities and DTD references are not fetched while
            // reading.
            reader.XmlResolver = null;
            // Together with startTag this selects the part that receives text and TagInfo entries;
            // it stays None with an empty startTag until a header, body, footer or C_GROUP opens.
            WPTemplateType currentTemplateType = WPTemplateType.None;
            // The three top-level parts always exist in this order, even when the template lacks
            // the matching element; groups are appended after them as they are met.
            List<TemplateWorkingPart> result = new List<TemplateWorkingPart>() { new TemplateWorkingPart(WPTemplateType.Header, null, "header", null),
                                                                                 new TemplateWorkingPart(WPTemplateType.Body, null, "body", null),
                                                                                 new TemplateWorkingPart(WPTemplateType.Footer, null, "footer", null) };
            // Key of the current part: a section name, or a group's type attribute inside a
            // C_GROUP. The same key goes to argsListCount, so placeholder counting is looked up
            // per part.
            string startTag = string.Empty;
            // Collects the output for one start element; it is flushed into the current part's
            // Template after the switch and cleared, so nothing carries over to the next element.
            StringBuilder validArgumentsBuilder = new StringBuilder();

            // Scratch variables shared by all cases and never reset per element, so a case that
            // reads one without setting it sees the previous tag's value, as Autoread does with
            // splitSymb when it has no attributes.
            bool useKoef = false, current = false;
            DateTime durationStart = DateTime.MinValue;
            int intVal = 0, superIntVal = 0;
            string splitSymb = string.Empty, format = string.Empty;
            typeProcessData = DBProcessTypeEnum.None;

            period = 0;
            suppressEmptyRows = false;
            dataDaysShift = 0;
            strFunction = String.Empty;
            // Set by the first C_GROUP carrying a true generate_mmsout and never cleared, so every
            // later GR1_50, GR1_25 and GRVal tag gets the flag, while such tags earlier in the
            // text do not.
            bool generate_mmsout = false;
            Dictionary<string, string> attrData;

            // Placeholder counters looked up by startTag, one per section; each typed C_GROUP adds
            // its own entry, so a group does not share its parent section's entry.
            List<ArgsCount> argsListCount = new List<ArgsCount>() 
                                            { new ArgsCount("header"), 
                                              new ArgsCount("body"), 
                                              new ArgsCount("footer") };
            try
            {
                // Each Read advances one node until the text ends; start elements go to the first
                // branch, and end elements, text and entity references go to the else branch.
                while (reader.Read())
                {
                    // IsStartElement first calls MoveToContent, which skips comments, processing
                    // instructions and whitespace-only nodes, so those never reach any Template.
                    if (reader.IsStartElement())
                    {
                        // A new dictionary for every element, so attributes collected for one tag
                        // never appear in the dictionary given to another.
                        attrData = new Dictionary<string, string>();
                        // Names are matched exactly and case-sensitively; any other element falls
                        // to default and is copied through as markup.
                        switch (reader.LocalName)
                        {
                            #region Тег header
                            case "header":
                                // Opening header or footer only switches the current part; nothing
                                // is written for the tag itself.
                                currentTemplateType = WPTemplateType.Header;
                                startTag = reader.LocalName;
                                break;
                            #endregion
                            #region Тег footer
                            case "footer":
                                currentTemplateType = WPTemplateType.Footer;
                                startTag = reader.LocalName;
                                break;
                            #endregion
                            #region Теги работы в графиками
                            // графики (1 ур. агр.) ---------------------------------------------------
                            case "GR1_50":
                            case "GR1_25":
                                // GR1 tags mark the data as graph-based and expand to one
                                // placeholder per interval of the day.
                                typeProcessData = DBProcessTypeEnum.Graph;
                                reader.GetAttr("devider", out splitSymb);
                                if (!suppressEmptyRows)
                                    reader.GetAttr("suppressemptyrows", out suppressEmptyRows);
                                if (reader.GetAttr("datadayshift", out intVal))
                                    dataDaysShift = intVal;
                                // Slot count: with hideH25, GR1_50 gives 48 and GR1_25 gives 24;
                                // without it they give 50 and 25. The count is also reported as
                                // period.
                                int per = hideH25 ? reader.LocalName == "GR1_50" ? 48 : 24 : reader.LocalName == "GR1_50" ? 50 : 25;
                                period = per;
                                if (generate_mmsout)
                                    attrData.Add("generate_mmsout", true.ToString());

                                // Writes per consecutive placeholders, starting at the index
                                // GetCount returns and joined by the devider. For GR1_25 without
                                // hideH25, a returned start of 4 and devider ';' give
                                // {4};{5};…;{28}, 25 slots in all.
                                validArgumentsBuilder.Append(string.Join(splitSymb, Enumerable.Range(argsListCount.GetCount(startTag, per), per).Select(i => string.Format("{{{0}}}", i))));
                                // All of those placeholders share this single TagInfo.
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                            #endregion
                            #region Теги диспетчерских сообщений
                            // диспетчерские сообщения ---------------------------------------------------
                            case "Dr":
                                string In, Out;
                                List<int> filterCods;
                                if (reader.GetAttr("In", out format))
                                    attrData.Add("In", format);
                                if (reader.GetAttr("Out", out format))
                                    attrData.Add("Out", format);
                                // In and Out are parallel lists, so their comma-item counts must
                                // match, and a missing list counts as 0. In='1,2' with no Out
                                // compares 2 with 0 and throws, while a tag with neither attribute
                                // passes.
                                if ((attrData.TryGetValue("In", out format) ? format.Split(',').Length : 0) != (attrData.TryGetValue("Out", out format) ? format.Split(',').Length : 0))
                                    throw new Exception("Ошибка определения справочников In/Out в теге <Dr />");
                                if (reader.GetAttr("name", out format))
                                    attrData.Add("name", format);
                                // One placeholder for the Dr value, paired with the TagInfo added
                                // next.
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "DrName":
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName));
                                break;
                            #endregion
                            #region Тег body
                            case "body":
                                // A body opened while a header, footer or group is current is
                                // nested: the enclosing part gets a placeholder and a TagInfo
                                // wrapping the part GetBody returns, and that part's Parent is set
                                // so its end tag returns there. A top-level body, with an empty
                                // startTag, skips this step.
                                if (!string.IsNullOrEmpty(startTag))
                                    if (result.GetWorkingElem(currentTemplateType, startTag) != null)
                                    {
                                        result.GetWorkingElem(currentTemplateType, startTag).Template += string.Format("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                        result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(result.GetBody()));
                                        result.GetBody().Parent = result.GetWorkingElem(currentTemplateType, startTag);
                                    }
                                // From here on, output goes to the body part.
                                currentTemplateType = WPTemplateType.Body;
                                startTag = reader.LocalName;
                                break;
                            #endregion
                            #region Тег переноса строки
                            case "CRLF":
                                // CR LF as on .NET also under Mono, whose Environment.NewLine is LF
                                // alone, which GetFinalBody's Trim('\n') would drop.
                                validArgumentsBuilder.Append("\r\n");
                                break;
                            #endregion
                            #region Тег группировки
                            case "C_GROUP":
                                // The group is created with the current part as its parent, and
                                // the parent gets a placeholder plus a TagInfo wrapping the group,
                                // so the group is referenced from this position in the parent's
                                // Template.
                                TemplateWorkingPart grp = new TemplateWorkingPart(WPTemplateType.C_Group, result.GetWorkingElem(currentTemplateType, startTag));
                                if (result.GetWorkingElem(currentTemplateType, startTag) != null)
                                {
                                    result.GetWorkingElem(currentTemplateType, startTag).Template += string.Format("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                    result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(grp));
                                }
                                // The group becomes current before its type is read, so the type
                                // value, also stored as GroupingType, becomes the new startTag and
                                // argsListCount key.
                                currentTemplateType = WPTemplateType.C_Group;
                                if (reader.GetAttr("type", out startTag))
                                    grp.GroupingType = startTag;
                                else
                                {
                                    // Without a type, the error text is written into the template,
                                    // and the group is neither added to result nor given a
                                    // counter.
                                    validArgumentsBuilder.Append("Tag <C_Group> must have type attribute");
                                    break;
                                }
                                // sort is read directly into the group's Sort field, with no check
                                // here.
                                reader.GetAttr("sort", out grp.Sort);
                                if (!generate_mmsout)
                                    reader.GetAttr("generate_mmsout", out generate_mmsout);
                                // Added after the three sections, so result keeps the sections
                                // first and then the groups in the order they open.
                                result.Add(grp);
                                argsListCount.Add(new ArgsCount(startTag));
                                break;
                            #endregion
                            #region Теги статистических вычислений
                            // статистические вычисления ---------------------------------------------------
                            case "SumVal":
                            case "AvgVal":
                            case "MaxVal":
                            case "MinVal":
                            case "SumVal0":
                            case "SumVal1":
                                // Statistic tags mark the data as graph-based and take a single
                                // placeholder.
                                typeProcessData = DBProcessTypeEnum.Graph;
                                if (reader.GetAttr("integration", out intVal))
                                    attrData.Add("integration", intVal.ToString());
                                if (reader.GetAttr("channel", out intVal))
                                    attrData.Add("channel", intVal.ToString());
                                // type is kept only when it is day, month or year; any other value
                                // is dropped without an error.
                                if (reader.GetAttr("type", out splitSymb))
                                {
                                    if (splitSymb == "day" || splitSymb == "month" || splitSymb == "year")
                                        attrData.Add("type", splitSymb);
                                }
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                            #endregion
                            #region Теги работы в автосчитыванием
                            // автосчитывание ---------------------------------------------------
                            case "Autoread":
                                // Autoread marks the data as Autoread-based, reads attributes only
                                // when the tag has some, and always writes four placeholders.
                                typeProcessData = DBProcessTypeEnum.Autoread;
                                if (reader.HasAttributes)
                                {
                                    reader.GetAttr("devider", out splitSymb);
                                    if (!suppressEmptyRows)
                                        reader.GetAttr("suppressemptyrows", out suppressEmptyRows);
                                    // When func is present it is stored, with shift_days
                                    // defaulting to 0; otherwise an empty func is stored, so the
                                    // key is always there.
                                    if (reader.GetAttr("func", out strFunction))
                                    {
                                        attrData.Add("func", strFunction);
                                        attrData.Add("shift_days", reader.GetAttr("shift_days", 0).ToString());
                                    }
                                    else
                                        attrData.Add("func", string.Empty); 
                                    if (reader.GetAttr("datadayshift", out intVal))
                                        dataDaysShift = intVal;
                                    if (reader.GetAttr("current", out current))
                                        attrData.Add("current", current.ToString().ToLower());
                                    // dt_from_db is recorded only when current is false and the
                                    // attribute is true.
                                    if (!current && reader.GetAttr("dt_from_db", false))
                                        attrData.Add("dt_from_db", true.ToString());
                                    if (reader.GetAttr("channel", out intVal))
                                        attrData.Add("channel", intVal.ToString());
                                    if (reader.GetAttr("filter_rcode", out splitSymb))
                                    {
                                        // filter_rcode keeps only items that parse as non-negative
                                        // integers after trimming: '3, x, -1, 7' becomes '3,7'. If
                                        // no item survives, the attribute is left out.
                                        filterCods = splitSymb.SplitRemoveEmpty(',').Select(c => { int id; return int.TryParse(c.Trim(), out id) ? id : -1; }).Where(c => c >= 0).ToList();
                                        if (filterCods.Count > 0)
                                            attrData.Add("filter_rcode", string.Join(",", filterCods));
                                    }
                                }
                                // Four placeholders separated by the devider. Arguments are
                                // evaluated left to right, so the four GetCount calls fill {1} to
                                // {4} in order: returned values 2, 3, 4 and 5 with devider ';'
                                // give {2};{3};{4};{5}. Only one TagInfo is added for all four.
                                validArgumentsBuilder.AppendFormat( "{{{1}}}{0}{{{2}}}{0}{{{3}}}{0}{{{4}}}", splitSymb, 
                                                                                                              argsListCount.GetCount(startTag, 1), 
                                                                                                              argsListCount.GetCount(startTag, 1), 
                                                                                                              argsListCount.GetCount(startTag, 1), 
                                                                                                              argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo("Autoread", attrData));
                                break;
                            #endregion
                            #region Теги работы с графиками
                            // графики (без агр.) ---------------------------------------------------
                            case "SerialNum":
                            case "SerialNum_bil":
                            case "Meter_Type":
                            case "SumGR125":
                            case "MaxGR125":
                                // Graph tags without aggregation each take one placeholder;
                                // datadayshift here also sets the reported day shift.
                                typeProcessData = DBProcessTypeEnum.Graph;
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                if (reader.GetAttr("datadayshift", out intVal))
                                    dataDaysShift = intVal;
                                if (reader.GetAttr("channel", out intVal))
                                    attrData.Add("channel", intVal.ToString());
                                // isforecast is always stored, as 'false' when the attribute is
                                // absent.
                                attrData.Add("isforecast", reader.GetAttr("isforecast", out current) ? current.ToString() : "false");
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            // SumGRAll reads neither datadayshift nor channel, unlike the tags
                            // above.
                            case "SumGRAll":
                                typeProcessData = DBProcessTypeEnum.Graph;
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                attrData.Add("isforecast", reader.GetAttr("isforecast", out current) ? current.ToString() : "false");
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            // графики (с агр.) ---------------------------------------------------
                            case "SumGR":
                            case "MaxGR":
                            case "MinGR":
                            case "AvgGR":
                                typeProcessData = DBProcessTypeEnum.Graph;
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                if (reader.GetAttr("datadayshift", out intVal))
                                    dataDaysShift = intVal;
                                if (reader.GetAttr("channel", out intVal))
                                    attrData.Add("channel", intVal.ToString());
                                if (reader.GetAttr("integration", out intVal))
                                    attrData.Add("integration", intVal.ToString());
                                // take is stored only for these aggregated graph tags.
                                if (reader.GetAttr("take", out intVal))
                                    attrData.Add("take", intVal.ToString());
                                attrData.Add("isforecast", reader.GetAttr("isforecast", out current) ? current.ToString() : "false");
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                            #endregion
                            #region Словарные теги
                            case "EIC":
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName));
                                break;

                            case "Unit":
                                // Unit writes literal text, not a placeholder: the unit's numeric
                                // enum value, optionally mapped through parallel In and Out lists.
                                // With unit value 1, In='0,1' and Out='a,b', the text is 'b'; a
                                // value not found in In stays as the number.
                                int ui = Convert.ToInt32(unit);
                                splitSymb = ui.ToString();
                                if (!string.IsNullOrEmpty(splitSymb))
                                    if (reader.GetAttr("In", out In) && reader.GetAttr("Out", out Out))
                                    {
                                        // Mapping happens only when both In and Out are present;
                                        // with only one of them, the number is written unchanged.
                                        string[] _In = In.Split(',');
                                        string[] _Out = Out.Split(',');
                                        if (_In.Length != _Out.Length)
                                            throw new Exception("Ошибка определения справочников In/Out в теге <Unit />");
                                        if (_In.Contains(splitSymb))
                                            splitSymb = _Out[Array.IndexOf(_In, splitSymb)];
                                    }
                                validArgumentsBuilder.Append(splitSymb);
                                break;

                            case "DataDateTime":
                                if (reader.GetAttr("format", out format))
                                    attrData.Add("format", format);
                                if (reader.GetAttr("shift_days", out intVal))
                                    attrData.Add("shift_days", intVal.ToString());
                                // shift_minutes is always stored: an integer is used as given, '*'
                                // becomes defaultIntegration, and anything else or a missing
                                // attribute becomes 0. With defaultIntegration 30,
                                // shift_minutes='*' stores '30'.
                                if (reader.GetAttr("shift_minutes", out intVal))
                                    attrData.Add("shift_minutes", intVal.ToString());
                                else 
                                    if (reader.GetAttr("shift_minutes", out format) && format == "*")
                                        attrData.Add("shift_minutes", defaultIntegration.ToString());
                                    else 
                                        attrData.Add("shift_minutes", 0.ToString());
                                if (reader.GetAttr("last_hour", out format))
                                    attrData.Add("last_hour", format);
                                // UTC is stored in lower case, as 'true' or 'false'.
                                if (reader.GetAttr("UTC", out current))
                                    attrData.Add("UTC", current.ToString().ToLower());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "FiderGroupID_Dr":
                                // Writes two placeholders in a row, paired in order with a
                                // FiderGroupID TagInfo and a Dr TagInfo marked FromFiderGroupIdDr,
                                // so one element yields both values.
                                validArgumentsBuilder.AppendFormat("{{{0}}}{{{1}}}", argsListCount.GetCount(startTag, 1), argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo("FiderGroupID"));
                                attrData.Add("FromFiderGroupIdDr", true.ToString());
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo("Dr", attrData));
                                break;

                            case "FiderGroupID":
                            case "Firma_Name":
                            case "EC_CustomerIDL":
                            case "EC_CustomerIDP":
                            case "NumAct":
                            case "Koef":
                                // These tags need no attributes: each gets one placeholder and a
                                // TagInfo named after the element.
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName));
                                break;

                            case "Fider_Name":
                                // transliterate is stored only when it is true.
                                if (reader.GetAttr("transliterate", out current) && current)
                                    attrData.Add("transliterate", current.ToString());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "EnergyType":
                                if (reader.GetAttr("Out", out Out))
                                    attrData.Add("Out", Out);
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "Node_Param":
                                // Node_Param requires paramname; without it only the error text is
                                // written, with no placeholder and no TagInfo.
                                if (reader.GetAttr("paramname", out splitSymb))
                                {
                                    attrData.Add("paramname", splitSymb);
                                    if (reader.GetAttr("nodedenom", out splitSymb))
                                        attrData.Add("nodedenom", splitSymb);

                                    if ((reader.GetAttr("show_param_date", out current) && current))
                                    {
                                        attrData.Add("show_param_date", true.ToString());
                                        // format is read only when show_param_date is true.
                                        if (reader.GetAttr("format", out splitSymb))
                                            attrData.Add("format", splitSymb);
                                    }

                                    if ((reader.GetAttr("suppressemptyrows", out current) && current))
                                        attrData.Add("suppressemptyrows", current.ToString());

                                    validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                    result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                }
                                else
                                    validArgumentsBuilder.Append("Attribute paramname needed in tag <Node_Param />");
                                break;

                            case "Act_Inform":
                                if (reader.GetAttr("paramname", out splitSymb))
                                    attrData.Add("paramname", splitSymb);
                                if (reader.GetAttr("format", out splitSymb))
                                    attrData.Add("format", splitSymb);

                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "Qual_Param":
                                // A missing idparam only writes error text; the placeholder and
                                // TagInfo below are still added.
                                if (reader.GetAttr("idparam", out intVal))
                                    attrData.Add("idparam", intVal.ToString());
                                else
                                    validArgumentsBuilder.Append("Tag <QualityParam> must have idparam attribute");

                                // Here paramname is a boolean flag, stored only when it is true.
                                if (reader.GetAttr("paramname", out current) && current)
                                    attrData.Add("paramname", current.ToString());
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());

                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "Node_Inform":
                                if (reader.GetAttr("paramname", out splitSymb))
                                    attrData.Add("paramname", splitSymb);
                                if (reader.GetAttr("nodedenom", out splitSymb))
                                    attrData.Add("nodedenom", splitSymb);

                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                // The TagInfo name is fixed text rather than the element name,
                                // though the two are the same here.
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo("Node_Inform", attrData));
                                break;

                            case "Bill_Inform":
                                if (reader.GetAttr("class", out splitSymb))
                                    attrData.Add("class", splitSymb);
                                if (reader.GetAttr("paramname", out splitSymb))
                                    attrData.Add("paramname", splitSymb);
                                if (reader.GetAttr("format", out splitSymb))
                                    attrData.Add("format", splitSymb);

                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "CompanyInfo":
                            case "OSR":
                            case "Postach":
                                // type is always stored, as 'xeic' when the attribute is absent.
                                attrData.Add("type", reader.GetAttr("type", "xeic"));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            #endregion
                            #region Графические теги
                            case "img":
                                // flag is false only when isVisImg is false and alt equals one of
                                // the two seal values; every other image stays visible.
                                bool flag = isVisImg ? true
                                                     : (reader.GetAttribute("alt") != "печать" && reader.GetAttribute("alt") != "seal") ? true 
                                                     : false;
                                // The img element is rebuilt attribute by attribute rather than
                                // copied, so its src can be changed; it is always written
                                // self-closing, with values in double quotes.
                                validArgumentsBuilder.Append("<" + reader.Name + " ");
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToNextAttribute();
                                    splitSymb = reader.Value;
                                    // Relative src paths are made absolute under the application
                                    // base directory; a hidden seal gets a fixed image path under
                                    // that directory instead. Rooted paths are kept as written,
                                    // even for seals.
                                    if (reader.Name == "src" && !Path.IsPathRooted(splitSymb))
                                        splitSymb = flag ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, splitSymb)
                                                         : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"IMG\\0.png");
                                    validArgumentsBuilder.AppendFormat("{0}=\"{1}\" ", reader.Name, splitSymb);
                                }
                                validArgumentsBuilder.Append(@"/>");
                                break;
                            #endregion
                            #region Теги, которые используют предыдущие Autoread
                            case "Autoread_zn1":
                            case "Autoread_zn2":
                            case "Autoread_zn3":
                            case "Autoread_all":
                                // These tags read Autoread data: they take the same attributes as
                                // Autoread but only one placeholder and no devider, and they read
                                // attributes without the HasAttributes check.
                                typeProcessData = DBProcessTypeEnum.Autoread;
                                if (!suppressEmptyRows)
                                    reader.GetAttr("suppressemptyrows", out suppressEmptyRows);
                                if (reader.GetAttr("func", out strFunction))
                                {
                                    attrData.Add("func", strFunction);
                                    attrData.Add("shift_days", reader.GetAttr("shift_days", 0).ToString());
                                }
                                else
                                    attrData.Add("func", string.Empty);
                                if (reader.GetAttr("datadayshift", out intVal))
                                    dataDaysShift = intVal;
                                if (reader.GetAttr("current", out current))
                                    attrData.Add("current", current.ToString().ToLower());
                                if (!current && reader.GetAttr("dt_from_db", false))
                                    attrData.Add("dt_from_db", true.ToString());
                                if (reader.GetAttr("channel", out intVal))
                                    attrData.Add("channel", intVal.ToString());
                                if (reader.GetAttr("filter_rcode", out splitSymb))
                                {
                                    filterCods = splitSymb.SplitRemoveEmpty(',').Select(c => { int id; return int.TryParse(c.Trim(), out id) ? id : -1; }).Where(c => c >= 0).ToList();
                                    if (filterCods.Count > 0)
                                        attrData.Add("filter_rcode", string.Join(",", filterCods));
                                }

                                validArgumentsBuilder.AppendFormat( "{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "ObjectID":
                                // ObjectID writes the objectId argument as literal text, with no
                                // placeholder.
                                validArgumentsBuilder.Append(objectId);
                                break;

                            case "Autoread_diff":
                                // Autoread_diff reads only usekoef and leaves typeProcessData
                                // unchanged.
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                            #endregion
                            #region Теги настроек новых отчетов 
                            case "Readings25":
                                typeProcessData = DBProcessTypeEnum.Autoread;
                                reader.GetAttr("devider", out splitSymb);
                                // Readings25 writes 24 placeholders with hideH25 and 25 without
                                // it, joined by the devider, reports the count as period, and adds
                                // one TagInfo without attributes.
                                int _period = (hideH25) ? 24 : 25;
                                period = _period;
                                validArgumentsBuilder.Append(string.Join(splitSymb, Enumerable.Range(argsListCount.GetCount(startTag, _period), _period).Select(i => string.Format("{{{0}}}", i))));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName));
                                break;

                            case "Val60All":
                                typeProcessData = DBProcessTypeEnum.Graph;
                                // An integer integration is stored; '*' stores defaultIntegration;
                                // otherwise nothing is stored and intVal is set to 60 for the ind
                                // range check below.
                                if (reader.GetAttr("integration", out intVal))
                                    attrData.Add("integration", intVal.ToString());
                                else
                                    if (reader.GetAttr("integration", out format) && format == "*")
                                        attrData.Add("integration", defaultIntegration.ToString());
                                    else intVal = 60;
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                // indshift is always stored as 0 for Val60All.
                                attrData.Add("indshift", 0.ToString());
                                if (reader.GetAttr("isforecast", out current))
                                    attrData.Add("isforecast", current.ToString());
                                else
                                    attrData.Add("isforecast", "false");
                                // With ind, the TagInfo is named like Val60All_60_5 (integration
                                // 60, index 5) and attrData is not attached. The index must be 0
                                // to 48 for integration 30 and 0 to 24 for 60; other integrations
                                // reject only negative values. When the index is out of range,
                                // break skips both the TagInfo and the placeholder, so the element
                                // produces nothing.
                                if (reader.GetAttr("ind", out superIntVal))
                                {
                                    if (superIntVal < 0 || (superIntVal > 48 && intVal == 30) || (superIntVal > 24 && intVal == 60))
                                        break;
                                    result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(string.Format("{0}_{1}_{2}", reader.LocalName, intVal, superIntVal)));
                                }
                                else
                                    result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                break;

                            case "GRVal":
                                typeProcessData = DBProcessTypeEnum.Graph;
                                // GRVal's integration defaults to 30 and is always stored.
                                intVal = reader.GetAttr("integration", 30);
                                attrData.Add("integration", intVal.ToString());
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                if (reader.GetAttr("indshift", out superIntVal))
                                    attrData.Add("indshift", superIntVal.ToString());
                                if (reader.GetAttr("channel", out superIntVal))
                                    attrData.Add("channel", superIntVal.ToString());
                                attrData.Add("isforecast", reader.GetAttr("isforecast", false).ToString());
                                if (generate_mmsout)
                                    attrData.Add("generate_mmsout", true.ToString());
                                // Same index rules as Val60All, but here attrData is kept and ind
                                // is added to it. With integration 30 and ind 49 the element is
                                // dropped; with ind 12 the TagInfo is named GRVal_30_12.
                                if (reader.GetAttr("ind", out superIntVal))
                                {
                                    if (superIntVal < 0 || (superIntVal > 48 && intVal == 30) || (superIntVal > 24 && intVal == 60))
                                        break;
                                    attrData.Add("ind", superIntVal.ToString());
                                    result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(string.Format("{0}_{1}_{2}", reader.LocalName, intVal, superIntVal), attrData));
                                }
                                else
                                    result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                break;

                            case "DataFullness":
                                // integration is kept only when it is 30 or 60, so 45 is dropped;
                                // the placeholder and TagInfo are added either way.
                                if (reader.GetAttr("integration", out intVal) && (intVal == 30 || intVal == 60))
                                    attrData.Add("integration", intVal.ToString());
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                break;

                            case "DataAnalysis":
                                // These defaults are passed to GetAttr and are kept when an
                                // attribute is missing.
                                string full = "+", notfull = "+-", absent = "-";
                                full = reader.GetAttr("full", full);
                                notfull = reader.GetAttr("notfull", notfull);
                                absent = reader.GetAttr("absent", absent);
                                // All three markers are always stored, whether or not the
                                // attributes were given.
                                attrData.Add("full", full);
                                attrData.Add("notfull", notfull);
                                attrData.Add("absent", absent);
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                break;

                            case "ReadingVal":
                                typeProcessData = DBProcessTypeEnum.Autoread;
                                if (reader.GetAttr("integration", out intVal) && (intVal == 30 || intVal == 60))
                                    attrData.Add("integration", intVal.ToString());
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                break;

                            case "MaketRevision":
                                // dt_begin is stored with DateTime.ToString(), so it uses the
                                // current culture's format.
                                if (reader.GetAttr("dt_begin", out durationStart))
                                    attrData.Add("dt_begin", durationStart.ToString());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo("MaketRevision", attrData));
                                break;

                            case "Saldo":
                                if (reader.GetAttr("channel", out intVal))
                                    attrData.Add("channel", intVal.ToString());
                                if (reader.GetAttr("usekoef", out useKoef))
                                    attrData.Add("usekoef", useKoef.ToString());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "DataUnbalance":
                                if (reader.GetAttr("node", out splitSymb))
                                    attrData.Add("node", splitSymb);
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            case "NEK_InOut":
                                if (reader.GetAttr("In", out splitSymb))
                                    attrData.Add("In", splitSymb);
                                if (reader.GetAttr("Out", out splitSymb))
                                    attrData.Add("Out", splitSymb);
                                // NEK_InOut needs both In and Out, or it throws; unlike Dr, the
                                // item counts are not compared.
                                if (!attrData.ContainsKey("In") || !attrData.ContainsKey("Out"))
                                    throw new Exception("Ошибка определения атрибутов In/Out в теге <NEK_Dr />");
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                            // время
                            case "CurrentDateTime":
                                // Literal text taken from the clock when the template is parsed,
                                // not when data is filled in. The default format yyMMddHHmmss
                                // gives 12 digits.
                                DateTime localDateTime = reader.GetAttr("UTC", false) ? DateTime.Now.ToUniversalTime()
                                                                                      : DateTime.Now;
                                durationStart = localDateTime;
                                splitSymb = reader.GetAttr("format", "yyMMddHHmmss");
                                validArgumentsBuilder.Append(durationStart.ToString(splitSymb));
                                break; 

                            case "UTCoffset":
                                // Offset.Hours drops any minutes, so an offset of +05:30 is
                                // written as 5 before formatting, and a zero offset gets '+'.
                                int utcHours = 2;
                                try
                                {
                                    utcHours = DateTimeOffset.Now.Offset.Hours;
                                }
                                catch (Exception)
                                {
                                    throw new Exception("Ошибка определения справочника в теге <UTCoffset />");
                                }
                                reader.GetAttr("format", out format);
                                // Writes the sign, then the absolute hours in the format
                                // attribute: with format '00' and an offset of -3, the text is
                                // -03.
                                validArgumentsBuilder.Append(utcHours < 0 ? '-' : '+');
                                validArgumentsBuilder.Append(Math.Abs(utcHours).ToString(format));
                                break;

                            #endregion
                            #region Новые теги
                            case "ListFidersUnread":
                                // ListFidersUnread needs shift_days; without it only the error
                                // text is written, with no placeholder and no TagInfo.
                                if (!reader.GetAttr("shift_days", out intVal))
                                {
                                    validArgumentsBuilder.Append("Tag <ListFidersUnread> must have shift_days attribute");
                                    break;
                                }
                                attrData.Add("shift_days", intVal.ToString());
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                break;

                            #endregion
                            #region Новые теги
                            case "Journal":
                                // Every comma item must be an integer. The whole list is stored.
                                if (!reader.GetAttr("idevent", out format) || !format.SplitRemoveEmpty(',').All(id => int.TryParse(id.Trim(), out intVal)))
                                    validArgumentsBuilder.Append("Error in event attribute in tag <Journal>");
                                else
                                    attrData.Add("idevent", format);
                                if (reader.GetAttr("eventname", out current) && current)
                                    attrData.Add("eventname", current.ToString());
                                // The placeholder and TagInfo are added even when idevent failed
                                // the check, and then they carry no idevent entry.
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;

                        case "ScriptResult":
                                // Only the first of script_name, error_descr, priority_name and
                                // count that is true is stored: with script_name false and count
                                // true, only count is kept.
                                if (reader.GetAttr("script_name", out current) && current)
                                    attrData.Add("script_name", current.ToString());
                                else
                                    if (reader.GetAttr("error_descr", out current) && current)
                                        attrData.Add("error_descr", current.ToString());
                                    else
                                        if (reader.GetAttr("priority_name", out current) && current)
                                            attrData.Add("priority_name", current.ToString());
                                        else
                                            if (reader.GetAttr("count", out current) && current)
                                                attrData.Add("count", current.ToString());
                                // error_codes and priority are stored only when every comma item
                                // parses as an integer: '1, 2' passes, while '1,x' is dropped.
                                if (reader.GetAttr("error_codes", out format) && format.SplitRemoveEmpty(',').All(res => int.TryParse(res.Trim(), out intVal)))
                                    attrData.Add("error_codes", format);
                                if (reader.GetAttr("priority", out format) && format.SplitRemoveEmpty(',').All(p => int.TryParse(p.Trim(), out intVal)))
                                    attrData.Add("priority", format);
                                if (reader.GetAttr("shift_days", out intVal))
                                    attrData.Add("shift_days", intVal.ToString());
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                        #endregion
                            #region Теги даты доступности коррекции
                            case "ReportDateTimeUnctrl":
                            case "ReportDataTimeUnctrl":
                            case "ReportDateTime":
                            case "ReportDataTime":
                                // The Unctrl variants read no attributes and get an empty
                                // dictionary. The others read shifts, format, UTC, dt_begin and
                                // dt_end, and keep dt_begin and dt_end only when they equal 1.
                                if ((reader.LocalName != "ReportDataTimeUnctrl") && (reader.LocalName != "ReportDateTimeUnctrl"))
                                {
                                    if (reader.GetAttr("shift_days", out intVal))
                                        attrData.Add("shift_days", intVal.ToString());
                                    if (reader.GetAttr("shift_minutes", out intVal))
                                        attrData.Add("shift_minutes", intVal.ToString());
                                    if (reader.GetAttr("format", out format))
                                        attrData.Add("format", format);
                                    if (reader.GetAttr("dt_begin", out intVal) && (intVal == 1)) attrData.Add("dt_begin", intVal.ToString());
                                    if (reader.GetAttr("dt_end", out intVal) && (intVal == 1)) attrData.Add("dt_end", intVal.ToString());
                                    if (reader.GetAttr("UTC", out current))
                                        attrData.Add("UTC", current.ToString().ToLower());
                                }
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                            #endregion
                            #region Списочные теги -----------------------
                            // Rcode follows the same In/Out count rule as Dr; default is stored
                            // but not part of the count.
                            case "Rcode":
                                if (reader.GetAttr("In", out format))
                                    attrData.Add("In", format);
                                if (reader.GetAttr("Out", out format))
                                    attrData.Add("Out", format);
                                if (reader.GetAttr("default", out format))
                                    attrData.Add("default", format);

                                if ((attrData.TryGetValue("In", out format) ? format.Split(',').Length : 0) != (attrData.TryGetValue("Out", out format) ? format.Split(',').Length : 0))
                                    throw new Exception("Ошибка определения справочников In/Out в теге <Rcode />");
                                validArgumentsBuilder.AppendFormat("{{{0}}}", argsListCount.GetCount(startTag, 1));
                                result.GetWorkingElem(currentTemplateType, startTag).ArgList.Add(new TagInfo(reader.LocalName, attrData));
                                break;
                            #endregion
                            default:
                                #region Неразобранное содержимое тегов
                                // Unrecognised elements are written back as markup: the local
                                // name, then each attribute value in double quotes as the reader
                                // returns it, in the original order.
                                validArgumentsBuilder.AppendFormat("<{0}", reader.LocalName);
                                if (reader.HasAttributes)
                                {
                                    reader.MoveToFirstAttribute();
                                    do
                                    {
                                        validArgumentsBuilder.AppendFormat(@" {0}=""{1}""", reader.LocalName, reader.Value);
                                    }
                                    while (reader.MoveToNextAttribute());
                                    /* Moving the reader cursor to the element that owns the attributes*/
                                    reader.MoveToElement();
                                }
                                // Empty elements close themselves; the others stay open and get
                                // their closing tag from the end-element branch.
                                validArgumentsBuilder.Append(reader.IsEmptyElement ? @" />" : ">");
                                #endregion
                                break;
                        }
                        // Flushes this element's output into the current part, which may already
                        // have changed in the switch, as with body or C_GROUP.
                        if (validArgumentsBuilder.Length > 0)
                        {
                            result.GetWorkingElem(currentTemplateType, startTag).Template += validArgumentsBuilder.ToString();
                            validArgumentsBuilder.Clear();
                        }
                    }
                    else
                    {
                        // &nbsp; is kept as an entity, because a bare non-breaking space would
                        // change the markup.
                        if (reader.NodeType == XmlNodeType.EntityReference && reader.LocalName == "nbsp")
                            result.GetWorkingElem(currentTemplateType, startTag).Template += @"&nbsp;";
                        else if (!string.IsNullOrEmpty(reader.LocalName))
                            if (!reader.IsEmptyElement)
                            {
                                // End tags whose name is in TagsList write nothing and move back
                                // to the parent part's type and key, or to None and an empty key
                                // when there is no parent. All other end tags are written back as
                                // closing markup.
                                if (!TagsList.Contains(reader.LocalName))
                                    result.GetWorkingElem(currentTemplateType, startTag).Template += string.Format("</{0}>", reader.LocalName);
                                else
                                {
                                    var w = result.GetWorkingElem(currentTemplateType, startTag);
                                    startTag = w == null || w.Parent == null ? string.Empty : w.Parent.GroupingType;
                                    currentTemplateType = w == null || w.Parent == null ? WPTemplateType.None : w.Parent.TemplateType;
                                }
                            }
                        // Text nodes are appended as the reader returns them, so predefined and
                        // character entities arrive already expanded, for example &amp; as &.
                        if (reader.NodeType == XmlNodeType.Text)
                            result.GetWorkingElem(currentTemplateType, startTag).Template += reader.Value;
                    }
                }
                // The reader is closed after the last node, and the parts list is returned with
                // the groups after the three sections.
                reader.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
