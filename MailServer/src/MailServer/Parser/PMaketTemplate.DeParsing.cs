using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Xml;
using ARM;
using Common;
using MethodExtensions = Common.MethodExtensions;

namespace MailServer.Parser
{
    internal partial class PMaketTemplate : IPMaket
    {
        /// <summary>
        /// The date is the report day, and every data window is built from it plus a day shift.
        /// newFile must wrap a FileStream, because several branches cast its BaseStream to read the
        /// file name or write raw bytes. The method returns from whichever branch handles the task,
        /// so the order of the branches below sets their priority: SQL first, then the
        /// TemplateParser flag, then the IBS checks, then the XML walker.
        /// </summary>
        public override SMaketProcessingResult DoDeParsing(Common.MailTaskRecord task, DateTime date, StreamWriter newFile, ref string specialFileName, ref string specialEmailSubject)
        {
            // Day offset added to date whenever data is fetched. It comes out of ParseTemplate in
            // the TemplateParser branch, and in the XML branch from any tag's datadayshift
            // attribute, where the last such tag read wins.
            int jump = 0;
            // Set by ParseTemplate, or by suppressemptyrows attributes in the XML branch, and
            // never reset once true. In the XML branch it drops autoread records whose integrity
            // code is non-zero and is passed on to DoDeParsingCommon.
            bool suppressEmptyRows = false;

            // In SQL mode the task template is query text. It receives four positional arguments
            // in this fixed order: the comma-joined fider groups, the comma-joined sub-orders, the
            // start of the report day and the start of the next day. The query must refer to them
            // in that order.
            if (task.IsSql)
            {
                DataTable tbl = null;
                try
                {
                    // The window is half-open from the report day's midnight to the next midnight.
                    // A date carrying a time of day is therefore still reduced to whole-day bounds
                    // by date.Date.
                    tbl = ARM.Program.dbManager.ExecQryException(task.Template,
                        new object[] {
                            string.Join(", ", ARM.Program.dbManager.GetFidersGroupsByTask(task.TaskId, true)),
                            string.Join(", ", GetSubOrders()),
                            ARM.MainVar.DateToDateTimeFormat(date.Date),
                            ARM.MainVar.DateToDateTimeFormat(date.Date.AddDays(1))
                        });

                }
                catch (Exception exc)
                {
                    // The SQL error text goes only to the console log. The exception thrown next
                    // carries no message, so a caller sees the failure without the detail.
                    Common.WWErrors.ToConsole(1, task.TransportId, "{0}: {1}", ARM.Properties.CommonResource.cSqlExecError, exc.Message);
                    throw new Exception();
                }

                if (tbl == null)
                    Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.errDSNotFound);

                // The whole table is turned into CSV text and written through the StreamWriter in
                // one call.
                var csvData = ARM.MainVar.DataTableToCSV(tbl);
                newFile.Write(csvData);

                // The branch reports DataOk with 100 percent whatever the number of rows,
                // including zero rows.
                return new SMaketProcessingResult(0)
                {
                    ReturnCode = eMaketReturnCode.DataOk,
                    DataPercentage = 100.0
                };
            }

            // This branch hands the whole template to TemplateParser instead of walking it here.
            // Its outputs jump, suppressEmptyRows and the class fields TypeProcessData and
            // IntPeriod come from ParseTemplate.
            if (task.UseTemplateParser)
            {
                // With no sub-orders, or with a null fider list on the task, the method returns
                // DataError at 0 percent and writes nothing to newFile.
                var idfiders = GetSubOrders();
                if (task.FidersList == null || idfiders.Count == 0)
                {
                    return new SMaketProcessingResult(0)
                    {
                        ReturnCode = eMaketReturnCode.DataError,
                        DataPercentage = 0.0
                    };
                }
                

                // Receives ParseTemplate's error text, and is then reused as the error output of
                // the PDF conversion further down.
                string errXmlMessage;
                string delimiter = string.Empty;
                var pattern = task.Template;

                // The empty delimiter and the literal true and 60 are passed as they stand. The
                // out values overwrite jump and suppressEmptyRows and the class fields
                // TypeProcessData and IntPeriod, so later members reading those fields see this
                // template's settings.
                var listTags = TemplateParser.ParseTemplate(pattern, task.Without4950HH, delimiter, task.EnergyUnit,
                    true, 60, out jump, out TypeProcessData, out IntPeriod, out suppressEmptyRows, out errXmlMessage);

                // The data window moves by jump. For example, jump = -1 fetches from the day
                // before date to date itself, and jump = 0 fetches the report day.
                var data = TemplateParser.GetFullData(listTags, task.FidersList, idfiders, date.AddDays(jump),
                                date.AddDays(jump + 1), task.Without4950HH, task.UseLoss, task.LossOnly, task.UseKoef, task.RoundingType, task.RoundingPlace, task.EnergyUnit,
                                0, true, 0);

                // When no parsed tag has any arguments the template is written unchanged and
                // GetFinalText is not called. Otherwise the fetched data are formatted into the
                // text with the task's separator, mask, rounding and null and zero replacements.
                var result = listTags.SelectMany(w => w.ArgList).Count() == 0 ? pattern :
                                TemplateParser.GetFinalText(data, listTags, task.FinalCR, task.FinalColon, task.Without4950HH, 
                                                            task.UseKoef, task.ZeroValue, task.NullValue, task.NumberMask, task.DecimalSeparator);


                // For PDF output the text is first rendered to a temporary file with the same file
                // name as the output. It is then either copied into newFile or saved as a separate
                // .pdf next to it, depending on the output's extension.
                if (task.ConvertToPDF)
                {
                    var di = Path.GetTempPath();
                    // The cast is the reason newFile must be backed by a FileStream. Any other
                    // stream type would throw here.
                    var fileName = Path.GetFileName(((FileStream)newFile.BaseStream).Name);
                    var fullName = Path.Combine(di, fileName);
                    PdfConverter.SaveToFile(result, fullName, out errXmlMessage);

                    // The extension check ignores case through ToLower, so "REPORT.PDF" is treated
                    // like "report.pdf" and the PDF bytes go into newFile itself.
                    if (fileName.ToLower().EndsWith(".pdf"))
                    {
                        // The bytes are read through BaseStream rather than as text, so the binary
                        // PDF is copied without character decoding. Writing to newFile.BaseStream
                        // bypasses the writer's buffer, and nothing was written through the writer
                        // in this branch before.
                        using (StreamReader streamReader = new StreamReader(fullName))
                        {
                            byte[] buffer = new byte[1024];
                            int numBytesRead;
                            while ((numBytesRead = streamReader.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                newFile.BaseStream.Write(buffer, 0, numBytesRead);
                            }
                            streamReader.Close();
                        }
                    }
                    else
                    {
                        // When the output is not a .pdf file, the PDF is copied next to it under
                        // the output name plus ".pdf", overwriting any existing file. For example,
                        // "report.txt" becomes "report.txt.pdf" in the same folder. newFile itself
                        // stays empty and the caller learns the new name through specialFileName.
                        fileName = Path.Combine(Path.GetDirectoryName(((FileStream)newFile.BaseStream).Name), fileName + ".pdf");
                        File.Copy(fullName, fileName, true);
                        specialFileName = fileName;
                    }
                    // A failure to delete the temporary PDF is swallowed, so a file left locked in
                    // the temp folder does not fail a report that was already produced.
                    try
                    {
                        File.Delete(fullName);
                    }
                    catch { }
                }
                else
                    newFile.Write(result);

                // Both the PDF route and the plain-text route end with DataOk at 100 percent.
                // Neither checks the PDF error text returned by SaveToFile.
                return new SMaketProcessingResult(0)
                {
                    ReturnCode = eMaketReturnCode.DataOk,
                    DataPercentage = 100.0
                };
            }

            // Local copy of the template. The IBS company-mailing route may replace it with a
            // template chosen by node parameter, and the XML walker below rewrites it in place
            // through OptimizTemplateText.
            var template = task.Template;

            // Макеты IBS: счета, акты и рассылки по компании
            if (ARM.Program.dbManager.IsSPListValAttach)
            {
                // The three IBS lookups are made against the maket and the task. Any one of them
                // being true takes over the whole output, and otherwise control falls through to
                // the XML walker.
                var isCompanyMailing = ARM.Program.dbManager.IsIbsCompanyMailingMaket(task.MaketId);
                var isBill = ARM.Program.dbManager.IsIbsBillMaket(task);
                var actType = ARM.Program.dbManager.GetIbsActType(task);
                // Only the act types "A1" and "A2" count as acts. Any other value, including an
                // empty or null one, leaves isAct false.
                var isAct = new string[] { "A1", "A2" }.Contains(actType);
                // The non-short-circuit | makes no difference here, because all three values are
                // already computed above.
                if (isBill | isAct | isCompanyMailing)
                {
                    // Starts at DataOk and may be lowered to DataAbsent or DataError below. The
                    // branch still renders and returns this code with the file written.
                    var returnCode = eMaketReturnCode.DataOk;
                    // billRef is inserted straight into the SQL texts below. A numeric ObjectId is
                    // normalised through int parsing, so "0042" becomes "42". A non-numeric one
                    // becomes the SQL literal NULL, so the bill subqueries match no row.
                    var billRef = int.TryParse(task.ObjectId, out int objectNumber) ? objectNumber.ToString() : "NULL";

                    // Bills and acts use the fider codes accepted for the task. A company mailing
                    // uses the single id returned for the bill's node, and an int.MinValue result
                    // from that lookup counts as missing at the next check.
                    List<int> fiders;
                    if (!isCompanyMailing)
                        fiders = ARM.Program.dbManager.GetAcceptedFiders(task.TaskId).Select(f => f.FiderCode).ToList();
                    else
                        fiders = new List<int> { ARM.MainVar.localDM.GetNumberNE("SELECT * FROM fgetnodefidersid((SELECT noderef FROM ibs_bill WHERE id = {0}))", new object[] { billRef }) };

                    // A missing fider set only marks the result DataAbsent. Rendering continues
                    // with the empty or int.MinValue list, and the file is still written.
                    if (fiders.Count == 0 || fiders.First() == int.MinValue)
                        returnCode = eMaketReturnCode.DataAbsent;

                    // Stays 0 unless a bill id is parsed or found. It is also the single sub-order
                    // id handed to GetFullData below.
                    int billId = 0;
                    if (isCompanyMailing)
                    {
                        // The query reads a node parameter of the bill's node. It picks IBS_R1 for
                        // a warning maket and IBS_R2 otherwise, and takes the value dated at or
                        // before now, falling back to the latest dated value, or a row with no
                        // date. A parameter with no value falls back to its default and then to an
                        // empty string.
                        var templateId = ARM.MainVar.localDM.GetNumberNE("\r\nSELECT COALESCE(np.paramval, COALESCE(tp.defval, '')) FROM sp_typenodeparamset tps\r\nJOIN sp_typenodeparam tp ON tps.paramdenom = tp.paramdenom\r\nLEFT JOIN t_nodeparam np ON tps.paramdenom = np.paramdenom AND np.idnode = (SELECT noderef FROM ibs_bill WHERE id = {0})\r\nWHERE tps.typedenom = (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND tp.paramdenom = '{1}' AND (np.dateVal = COALESCE(\r\n\t(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = (SELECT noderef FROM ibs_bill WHERE id = {0}) AND dateval <= {2}),\r\n\t(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = (SELECT noderef FROM ibs_bill WHERE id = {0})))\r\nOR np.dateVal is null)",
                            new object[] { billRef, ARM.Program.dbManager.IsIbsWarningMaket(task.MaketId) ? "IBS_R1" : "IBS_R2", ARM.MainVar.SqlNow() });
                        // When the lookup finds no template id (int.MinValue), the task's own
                        // template stays in use.
                        if (templateId != int.MinValue)
                            template = ARM.Program.dbManager.GetMaketTemplate(templateId);
                        // For a company mailing the bill id is the task's ObjectId itself. A
                        // non-numeric ObjectId marks DataError but rendering still goes on with
                        // billId 0.
                        if (!int.TryParse(task.ObjectId, out billId))
                            returnCode = eMaketReturnCode.DataError;
                    }
                    else
                    {
                        var minTreeLevel = ARM.MainVar.localDM.GetParamStr("MIN_TREE_LEVEL");
                        var companyId = ARM.Program.dbManager.GetCompanyId(task.TaskId);
                        // A missing company marks DataAbsent, but the bill lookup below still runs
                        // with the int.MinValue company id.
                        if (companyId == int.MinValue)
                            returnCode = eMaketReturnCode.DataAbsent;
                        try
                        {
                            // For bills the first '/'-separated part of ObjectId is the bill type.
                            // An empty or null ObjectId throws when indexed, and the catch below
                            // turns that into DataError.
                            var objectParts = task.ObjectId.SplitRemoveEmpty('/');
                            // Acts ignore ObjectId and use a fixed bill type that depends on the
                            // act type.
                            var billType = isBill ? objectParts[0] : (actType == "A1" ? "1П" : "1РП");
                            // periodEnd is one month after date, less a day. For a date on the 1st
                            // of a 30-day month it is the 30th of that month. The bill is matched
                            // on exactly date and periodEnd as its start and end.
                            var periodEnd = date.AddMonths(1).AddDays(-1);
                            // Single quotes in the bill type are doubled so that the value stays a
                            // valid SQL string literal. When several bills match, max(id) selects
                            // the most recent one.
                            billId = ARM.MainVar.localDM.GetNumberNE("SELECT max(id) FROM ibs_bill WHERE noderef = {0} AND b_type = '{1}' AND b_d1 = {2} AND b_d2 = {3}",
                                new object[] { companyId, billType.Replace("'", "''"), ARM.MainVar.DateToDateFormat(date), ARM.MainVar.DateToDateFormat(periodEnd) });
                            // A missing bill is generated only for bills. For acts a missing bill,
                            // and for bills one that failed to build (0), ends in DataError.
                            if (isBill && billId == int.MinValue)
                                billId = Common.GetDataClass.GetBill(ARM.MainVar.localDM, companyId.ToString(), date, periodEnd, billType, minTreeLevel);
                            // This early return writes nothing to newFile and reports DataError at
                            // 0 percent.
                            if (billId == int.MinValue || billId == 0)
                            {
                                return new SMaketProcessingResult(0)
                                {
                                    ReturnCode = eMaketReturnCode.DataError,
                                    DataPercentage = 0.0
                                };
                            }
                        }
                        catch
                        {
                            // Any exception from the bill lookup or creation only lowers the
                            // result to DataError. The template is then rendered with whatever
                            // billId was reached, usually 0.
                            returnCode = eMaketReturnCode.DataError;
                        }
                    }

                    // The literal arguments are passed as they stand. The discarded outs leave
                    // jump and the suppress flags alone, but TypeProcessData and IntPeriod are
                    // still overwritten by this parse.
                    var ibsTags = Common.TemplateParser.ParseTemplate(template, false, string.Empty, Common.EnergyUnits.KWt, true, 0, out _, out TypeProcessData, out IntPeriod, out _, out _);
                    // Unlike the generic TemplateParser branch, no jump is applied: the window is
                    // the report day itself, and the bill id is the only sub-order.
                    var ibsData = Common.TemplateParser.GetFullData(ibsTags, fiders, new List<int> { billId }, date, date.AddDays(1), task.Without4950HH, task.UseLoss, task.LossOnly,
                                    task.UseKoef, task.RoundingType, task.RoundingPlace, task.EnergyUnit, 0, false, 0);
                    // The same rule as the generic branch applies: a template without tag
                    // arguments is emitted unchanged.
                    var ibsText = ibsTags.SelectMany(w => w.ArgList).Count() == 0 ? template :
                                    Common.TemplateParser.GetFinalText(ibsData, ibsTags, task.FinalCR, task.FinalColon, task.Without4950HH,
                                                                       task.UseKoef, task.ZeroValue, task.NullValue, task.NumberMask, task.DecimalSeparator);

                    // Bills and acts are delivered as a PDF named after the bill number and copied
                    // byte by byte into newFile. A company mailing is written as plain text.
                    if (isBill | isAct)
                    {
                        // The bill number read here only names the temporary PDF.
                        var billNumber = ARM.MainVar.localDM.GetStringNE("SELECT b_num FROM ibs_bill WHERE id = {0}", new object[] { billId });
                        var pdfName = Path.Combine(Path.GetTempPath(), billNumber + ".pdf");
                        PdfConverter.SaveToFile(ibsText, pdfName, out string pdfError);
                        // As in the TemplateParser branch, the PDF is copied at the stream level,
                        // so newFile receives the binary content unchanged.
                        using (StreamReader streamReader = new StreamReader(pdfName))
                        {
                            byte[] buffer = new byte[1024];
                            int numBytesRead;
                            while ((numBytesRead = streamReader.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                newFile.BaseStream.Write(buffer, 0, numBytesRead);
                            }
                            streamReader.Close();
                        }
                        // The temporary PDF is removed on a best-effort basis, and a failed delete
                        // is ignored.
                        try
                        {
                            File.Delete(pdfName);
                        }
                        catch { }
                    }
                    else
                        newFile.Write(ibsText);

                    // The percentage is always 100 here, even when returnCode carries DataAbsent
                    // or DataError from the checks above.
                    return new SMaketProcessingResult(0)
                    {
                        ReturnCode = returnCode,
                        DataPercentage = 100.0
                    };
                }
            }

            // обычный шаблонизатор

            #region Шаблонизатор
            Common.TemplateParser.OptimizTemplateText(ref template);

            // Scratch integer reused by many tag cases for attribute values, and later by the step
            // parsing in the data section. A value left from one case should not be relied on in
            // another.
            int intVal = 0;

            // The template is read as an element-content fragment. Several top-level elements and
            // loose text are therefore accepted without a single root.
            var xmlNameSpaceManager = new XmlNamespaceManager(new NameTable());
            var xmlParserContext = new XmlParserContext(null, xmlNameSpaceManager, null, XmlSpace.None);
            var r = new XmlTextReader(template, XmlNodeType.Element, xmlParserContext);
            // With no resolver, the reader does not fetch external DTDs or entities that the
            // template might reference.
            r.XmlResolver = null;

            // Scratch boolean for attributes such as UTC, transliterate or suppressemptyrows.
            bool tampParams;
            // Collects the output text produced by the current start element. After the switch it
            // is appended to the current part's Template and cleared, so every case only adds to
            // it.
            string xmlVal = string.Empty;
            string attrVal = string.Empty;
            // The name of the part being filled ("header", "body", "footer" or a C_GROUP type).
            // Together with templateType it selects the target part through GetWorkingElem, and an
            // end tag of a structural element moves both back to the parent part.
            string currentGroup = string.Empty;
            // A new dictionary is made for every start element, so each TagInfo owns its own
            // options.
            Dictionary<string, string> tagParams;

            // Stays None until the first header, body or footer tag opens.
            var templateType = Common.WPTemplateType.None;
            // The three fixed parts always exist. C_GROUP parts are appended as they are met, each
            // linked to the part it was opened in.
            var workingArrays = new List<TemplateWorkingPart>
            {
                new TemplateWorkingPart(Common.WPTemplateType.Header, "header"),
                new TemplateWorkingPart(Common.WPTemplateType.Body, "body"),
                new TemplateWorkingPart(Common.WPTemplateType.Footer, "footer")
            };


            #region Парсинг шаблона

            // Set from suppressemptyfiders on autoread tags. Later it removes every fider whose
            // autoread records all have a non-zero integrity code.
            bool suppressEmptyFiders = false;
            // Sticky flag from any C_GROUP. It is passed to DoDeParsingCommon only when the
            // shifted date is a winter-to-summer change day.
            bool suppressEmptySummerHour = false;
            // Set by generate_mmsout on a C_GROUP. It enables the mirrored fiders added after
            // consolidation.
            bool useMM = false;
            // Doubles as a string scratch for format attributes and as the separator placed
            // between autoread or graph placeholders.
            var groupingTypes = string.Empty;
            // -1 means that no hour shift was given. The first Dt group's shift_hours, or the
            // first GRVal shift, sets it, and later tags keep that value.
            var hours = -1d;
            var toDayEnd = false;
            // 0 means the revision number has not been computed yet, so the archive query for
            // MaketRevision runs at most once per call.
            var maketRevNumber = 0;
            // One placeholder counter per group name. Each tag takes its {n} numbers from the
            // counter of the part it sits in, so every part numbers its placeholders
            // independently.
            var argsCounts = new Dictionary<string, int>();
            argsCounts.Add("header", 0);
            argsCounts.Add("body", 0);
            argsCounts.Add("footer", 0);

            try
            {
                // Every node of the fragment passes through here. Start elements are handled by
                // the switch and skip the rest of the loop body through continue, while end
                // elements and text are handled after it.
                while (r.Read())
                {
                    if (r.IsStartElement())
                    {
                        tagParams = new Dictionary<string, string>();

                        switch (r.LocalName)
                        {
                            // A header block becomes the target of the following text and tags
                            // until its end tag is read.
                            case "header":
                                templateType = Common.WPTemplateType.Header;
                                currentGroup = r.LocalName;
                                break;

                            case "body":
                                // If body opens inside another block, that block gets a
                                // placeholder and an argument that points at the body block. The
                                // body records it as its parent so it can be nested. At the top
                                // level the lookup gives the body itself, which is not its own parent.
                                var rootBodyElemInd = MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup);
                                if (rootBodyElemInd != null && !string.IsNullOrEmpty(currentGroup))
                                {
                                    rootBodyElemInd.Template += ("{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1).ToString() + "}");
                                    MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo { Grouping = MethodExtensions.GetWorkingElem(workingArrays, Common.WPTemplateType.Body, null) });
                                    MethodExtensions.GetWorkingElem(workingArrays, Common.WPTemplateType.Body, null).Parent = MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup);
                                }

                                // After a nested body has been linked to its parent, the target
                                // becomes the body part. Its end tag later sends templateType and
                                // currentGroup back to the recorded parent.
                                templateType = Common.WPTemplateType.Body;
                                currentGroup = r.LocalName;
                                break;

                            case "footer":
                                templateType = Common.WPTemplateType.Footer;
                                currentGroup = r.LocalName;
                                break;

                            // A group part is created with the current part as its parent. The
                            // parent receives a placeholder whose TagInfo carries the group, so
                            // the group's rendered rows appear at that spot in the parent.
                            case "C_GROUP":
                                var cGroup = new TemplateWorkingPart(WPTemplateType.C_Group, null, MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup));

                                var _tmpRootCG = MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup);
                                if (_tmpRootCG != null)
                                {
                                    _tmpRootCG.Template += ("{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1).ToString() + "}");
                                    MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo { Grouping = cGroup });
                                }

                                // From here the tags inside the group are aimed at a C_Group part.
                                // Until the type attribute is read, currentGroup still holds the
                                // parent's name.
                                templateType = Common.WPTemplateType.C_Group;

                                // A C_GROUP with no attributes stops here. It is not registered in
                                // workingArrays and gets no counter, although its placeholder is
                                // already in the parent.
                                if (!r.HasAttributes)
                                    break;

                                // The type attribute is both the group's GroupingType and the new
                                // currentGroup. Without it, an error text is put into the template
                                // output instead of failing the parse.
                                if (r.GetAttr("type", out currentGroup))
                                    cGroup.GroupingType = currentGroup;
                                else
                                    xmlVal += "Unknown attribute in tag <C_Group>";

                                // The sort attribute is kept on the group and later added to
                                // addParams, so that the sort values are fetched with the fider
                                // data.
                                r.GetAttr("sort", out cGroup.Sort);
                                // Only a group of type "Dt" may set the hour shift, and only while
                                // none is set yet. A missing shift_hours keeps the -1 marker.
                                if (currentGroup == "Dt" && hours == -1)
                                {
                                    if (!r.GetAttr("shift_hours", out hours))
                                        hours = -1;
                                }

                                // These three flags are sticky. Once any group turns one of them
                                // on, later groups cannot turn it off.
                                if (!useMM)
                                    r.GetAttr("generate_mmsout", out useMM);
                                if (!suppressEmptySummerHour)
                                    r.GetAttr("suppressemptysummerhour", out suppressEmptySummerHour);
                                if (!suppressEmptyRows)
                                    r.GetAttr("suppressemptyrows", out suppressEmptyRows);

                                // A group type already registered is not added again, and its
                                // counter is not reset below.
                                if (MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup) == null)
                                    workingArrays.Add(cGroup);

                                if (!argsCounts.ContainsKey(currentGroup))
                                    argsCounts.Add(currentGroup, 0);
                                break;

                            // Each option is kept as text for the renderer. UTC is stored as the
                            // bool's string, "True" or "False".
                            case "DataDateTime":
                                if (r.GetAttr("shift_days", out intVal))
                                    tagParams.Add("shift_days", intVal.ToString());

                                if (r.GetAttr("format", out groupingTypes))
                                    tagParams.Add("format", groupingTypes);

                                if (r.GetAttr("shift_minutes", out intVal))
                                    tagParams.Add("shift_minutes", intVal.ToString());

                                if (r.GetAttr("last_hour", out groupingTypes))
                                    tagParams.Add("last_hour", groupingTypes);

                                if (r.GetAttr("UTC", out tampParams))
                                    tagParams.Add("UTC", tampParams.ToString());



                                // One placeholder for the date value, which is filled at render
                                // time.
                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // The revision number is the count of archived sends of tasks on the
                            // same transport whose data date lies from dt_begin up to and
                            // including the report day, plus one. For example, two earlier sends
                            // give 3. Without dt_begin only the report day itself is counted.
                            case "MaketRevision":
                                if (maketRevNumber == 0)
                                {
                                    if (!r.GetAttr("dt_begin", out DateTime dtBegin))
                                        dtBegin = date;
                                    // The date expression differs by database type: MS builds a
                                    // date string from dtdata, and the others use date(dtdata). It
                                    // is compared with day bounds formatted by DateToDateFormat.
                                    maketRevNumber = ARM.MainVar.localDM.GetNumber("SELECT count(*) + 1 FROM ms_archive WHERE idtask in (SELECT idtask FROM ms_tasks WHERE idtransport = {0}) AND {1} >= {2} AND {1} < {3}",
                                        new object[] { task.TransportId, MainVar.cDB_TYPE == "MS" ? MainVar.FieldNameToDateFormat("CONVERT(varchar(10), dtdata, 104)") : "date(dtdata)", MainVar.DateToDateFormat(dtBegin), MainVar.DateToDateFormat(date.AddDays(1)) });
                                }
                                // The number is written as literal text, not as a placeholder, so
                                // every MaketRevision tag in the template shows the same value.
                                xmlVal += maketRevNumber.ToString();
                                break;

                            case "ObjectID":
                                // An ObjectId of "0" is replaced by the contract id. Any other
                                // value is passed through GetKOI8RString, and the result is
                                // written as literal text.
                                xmlVal += (task.ObjectId == "0" ? ARM.Program.dbManager.ContractId.ToString() : IPMaket.GetKOI8RString(task.ObjectId));
                                break;

                            // A Saldo tag produces no output and no argument, so it is dropped
                            // from the template.
                            case "Saldo":
                                break;

                            // The current local UTC offset in whole hours is written with an
                            // explicit sign. For example, an offset of 2 with format "00" gives
                            // "+02".
                            case "UTCoffset":
                                intVal = 2;
                                try
                                {
                                    intVal = DateTimeOffset.Now.Offset.Hours;
                                }
                                catch (Exception)
                                {
                                    throw new Exception("Ошибка в теге <UTCoffset />");
                                }

                                attrVal = string.Empty;
                                r.GetAttr("format", out attrVal);
                                xmlVal += (intVal < 0 ? "-" : "+") + intVal.ToString(attrVal);
                                break;

                            // The In and Out lists of a Dr tag map values one to one. Their comma
                            // counts must match or the parse fails: In="1,2" with Out="A,B"
                            // passes, while In="1" with no Out compares 1 to 0 and throws.
                            case "Dr":
                                if (r.GetAttr("In", out attrVal))
                                    tagParams.Add("In", attrVal);
                                if (r.GetAttr("Out", out attrVal))
                                    tagParams.Add("Out", attrVal);

                                if ((tagParams.TryGetValue("In", out attrVal) ? attrVal.Split(',').Length : 0) != (tagParams.TryGetValue("Out", out attrVal) ? attrVal.Split(',').Length : 0))
                                {
                                    // This exception is caught by the handler at the end of the
                                    // parse, which logs it and rethrows a bare exception.
                                    throw new Exception("Ошибка определения справочников In/Out в теге <Dr />");
                                }

                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // These tags need no options: each adds one placeholder and one
                            // TagInfo under its own name.
                            case "FiderGroupID":
                            case "EIC":
                            case "EC_CustomerIDL":
                            case "EC_CustomerIDP":
                            case "FiderType":
                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName));
                                break;

                            // The combined tag is expanded into two arguments, a FiderGroupID and
                            // a Dr flagged with FromFiderGroupIdDr. Two adjacent placeholders are
                            // added in the same order, so the group id is followed directly by the
                            // direction value.
                            case "FiderGroupID_Dr":
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo("FiderGroupID"));
                                tagParams.Add("FromFiderGroupIdDr", true.ToString());
                                xmlVal += ("{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1).ToString()) +
                                    "}{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1).ToString() + "}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo("Dr", tagParams));
                                break;

                            // Same In/Out count rule as Dr, plus an optional default value kept
                            // for the renderer.
                            case "Rcode":
                                if (r.GetAttr("In", out attrVal))
                                    tagParams.Add("In", attrVal);
                                if (r.GetAttr("Out", out attrVal))
                                    tagParams.Add("Out", attrVal);
                                if (r.GetAttr("default", out attrVal))
                                    tagParams.Add("default", attrVal);
                                if ((tagParams.TryGetValue("In", out attrVal) ? attrVal.Split(',').Length : 0) != (tagParams.TryGetValue("Out", out attrVal) ? attrVal.Split(',').Length : 0))
                                {
                                    throw new Exception("Ошибка определения справочников In/Out в теге <Rcode />");
                                }
                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // The type option defaults to "xeic" when the attribute is absent.
                            case "Postach":
                            case "OSR":
                            case "CompanyInfo":
                                tagParams.Add("type", r.GetAttr("type", "xeic"));
                                xmlVal += string.Format("{{{0}}}", MethodExtensions.GetCount(argsCounts, currentGroup, 1));
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            case "Meter_Type":
                                xmlVal += string.Format("{{{0}}}", MethodExtensions.GetCount(argsCounts, currentGroup, 1));
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName));
                                break;

                            // transliterate is recorded only when it is present and true. An
                            // explicit false is the same as leaving it out.
                            case "Fider_Name":
                                if (r.GetAttr("transliterate", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("transliterate", tampParams.ToString());

                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // Both In and Out are required here, but unlike Dr their element
                            // counts are not compared.
                            case "NEK_InOut":
                                if (r.GetAttr("In", out attrVal))
                                    tagParams.Add("In", attrVal);
                                if (r.GetAttr("Out", out attrVal))
                                    tagParams.Add("Out", attrVal);
                                if (!tagParams.ContainsKey("In") || !tagParams.ContainsKey("Out"))
                                {
                                    throw new Exception("Ошибка определения атрибутов In/Out в теге <NEK_Dr />");
                                }
                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            case "EnergyType":
                                if (r.GetAttr("Out", out groupingTypes))
                                    tagParams.Add("Out", groupingTypes);

                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // At most one of the four flags is stored: the first that is present
                            // and true, in the order script_name, error_descr, priority_name,
                            // count.
                            case "ScriptResult":
                                if (r.GetAttr("script_name", out tampParams) && tampParams)
                                    tagParams.Add("script_name", tampParams.ToString());
                                else if (r.GetAttr("error_descr", out tampParams) && tampParams)
                                    tagParams.Add("error_descr", tampParams.ToString());
                                else if (r.GetAttr("priority_name", out tampParams) && tampParams)
                                    tagParams.Add("priority_name", tampParams.ToString());
                                else if (r.GetAttr("count", out tampParams) && tampParams)
                                    tagParams.Add("count", tampParams.ToString());

                                // The list is kept only when every item parses as an integer.
                                // "3,7" is kept, while "3,x" drops the whole attribute, which
                                // keeps the Convert.ToInt32 calls in the data section from failing
                                // on it.
                                if (r.GetAttr("error_codes", out attrVal))
                                {
                                    var fltrList = attrVal.SplitRemoveEmpty(',');
                                    if (fltrList.All(c => int.TryParse(c, out int fltrVal)))
                                        tagParams.Add("error_codes", attrVal);
                                }
                                if (r.GetAttr("priority", out attrVal))
                                {
                                    var fltrList = attrVal.SplitRemoveEmpty(',');
                                    if (fltrList.All(c => int.TryParse(c, out int fltrVal)))
                                        tagParams.Add("priority", attrVal);
                                }
                                // shift_days on ScriptResult shifts the script-result lookup. In
                                // the data section only the first tag that has it is used.
                                if (r.GetAttr("shift_days", out intVal))
                                    tagParams.Add("shift_days", intVal.ToString());

                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // idevent follows the same all-integers rule, so the later
                            // Convert.ToInt32 over its items cannot fail on text.
                            case "Journal":
                                if (r.GetAttr("idevent", out attrVal))
                                {
                                    var eventIDs = attrVal.SplitRemoveEmpty(',');
                                    if (eventIDs.All(c => int.TryParse(c, out int fltrVal)))
                                        tagParams.Add("idevent", attrVal);
                                }
                                if (r.GetAttr("eventname", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("eventname", tampParams.ToString());
                                if (r.GetAttr("filter_fidertype", out attrVal))
                                    tagParams.Add("filter_fidertype", attrVal);
                                // onoff is stored with its actual value. type is read only when
                                // onoff is present.
                                if (r.GetAttr("onoff", out tampParams))
                                {
                                    tagParams.Add("onoff", tampParams.ToString());
                                    if (r.GetAttr("type", out attrVal))
                                        tagParams.Add("type", attrVal);
                                }

                                xmlVal += string.Format("{{{0}}}", MethodExtensions.GetCount(argsCounts, currentGroup, 1));
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // idparam must parse as a short, or an error text goes into the output
                            // instead of a placeholder. The Convert.ToInt16 in the data section
                            // relies on every stored Qual_Param carrying it.
                            case "Qual_Param":
                                if (!r.GetAttr("idparam", out short idParam))
                                    xmlVal += "Unknown attribute in tag <Qual_Param>";
                                else
                                {
                                    // textbefore and textafter are always added, whether or not
                                    // the attributes are present, so the renderer can read both
                                    // keys without checking.
                                    string appendParamStr;
                                    tagParams.Add("idparam", idParam.ToString());
                                    if (r.GetAttr("paramname", out tampParams))
                                        tagParams.Add("paramname", tampParams.ToString());
                                    r.GetAttr("textbefore", out appendParamStr);
                                    tagParams.Add("textbefore", appendParamStr);
                                    r.GetAttr("textafter", out appendParamStr);
                                    tagParams.Add("textafter", appendParamStr);
                                    xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                    MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                }
                                break;

                            // paramname is required. The data section collects every distinct
                            // paramname into addParams so those node parameters are fetched with
                            // the fiders.
                            case "Node_Param":
                                if (!r.GetAttr("paramname", out attrVal))
                                    xmlVal += "Unknown attribute in tag <Node_Param>";
                                else
                                {
                                    tagParams.Add("paramname", attrVal);
                                    if (r.GetAttr("nodedenom", out attrVal))
                                        tagParams.Add("nodedenom", attrVal);
                                    xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                    MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo("Node_Param", tagParams));
                                }
                                break;

                            // Autoread switches the data type to autoread readings. Its four
                            // placeholders, separated by devider (a space by default), share a
                            // single TagInfo, so one tag fills four slots.
                            case "Autoread":
                                TypeProcessData = Common.DBProcessTypeEnum.Autoread;
                                groupingTypes = r.GetAttr("devider", " ");

                                if (r.GetAttr("suppressemptyrows", out tampParams))
                                    if (tampParams)
                                        suppressEmptyRows = tampParams;

                                if (r.GetAttr("suppressemptyfiders", out tampParams))
                                    if (tampParams)
                                        suppressEmptyFiders = tampParams;

                                // datadayshift on any autoread or graph tag overwrites jump, so
                                // the last such tag in document order decides the data day.
                                if (r.GetAttr("datadayshift", out intVal))
                                    jump = intVal;

                                if (r.GetAttr("channel", out intVal))
                                    tagParams.Add("channel", intVal.ToString());


                                // shift_days is stored, defaulting to 0, only together with func,
                                // which is where the data section reads it for func="max".
                                if (r.GetAttr("func", out attrVal))
                                {
                                    tagParams.Add("func", attrVal);
                                    tagParams.Add("shift_days", r.GetAttr("shift_days", 0).ToString());
                                }

                                if (r.GetAttr("month_begin", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("month_begin", tampParams.ToString());

                                if (r.GetAttr("month_end", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("month_end", tampParams.ToString());

                                // This GetAttr overload returns the attribute as a bool with false
                                // as the default, so only an explicit true adds the option.
                                if (r.GetAttr("dt_from_db", false))
                                    tagParams.Add("dt_from_db", true.ToString());

                                // Items are trimmed, and items that are not numbers or are
                                // negative are dropped. For example, " 1, x,-2,3" becomes "1,3",
                                // and a list with nothing valid adds no option.
                                if (r.GetAttr("filter_rcode", out attrVal))
                                {
                                    var codes = attrVal.SplitRemoveEmpty(',').Select(c => { return int.TryParse(c.Trim(), out int res) ? res : -1; })
                                        .Where(c => c >= 0).ToList();
                                    if (codes.Count > 0)
                                        tagParams.Add("filter_rcode", string.Join(",", codes));
                                }

                                // Four placeholders are taken in a row from the group's counter,
                                // with devider between them. For devider ";" the text reads
                                // {a};{b};{c};{d}, with four successive counter values.
                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}" + groupingTypes + "{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1) +
                                    "}" + groupingTypes + "{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1) +
                                    "}" + groupingTypes + "{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1) + "}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // Unlike plain Autoread, these variants take one placeholder each.
                            // They also accept shift_months, which the func="max" lookup reads.
                            case "Autoread_all":
                            case "Autoread_zn1":
                            case "Autoread_zn2":
                            case "Autoread_zn3":
                                TypeProcessData = Common.DBProcessTypeEnum.Autoread;

                                if (r.GetAttr("suppressemptyrows", out tampParams))
                                    if (tampParams)
                                        suppressEmptyRows = tampParams;

                                if (r.GetAttr("suppressemptyfiders", out tampParams))
                                    if (tampParams)
                                        suppressEmptyFiders = tampParams;

                                if (r.GetAttr("datadayshift", out intVal))
                                    jump = intVal;

                                if (r.GetAttr("shift_months", out intVal))
                                    tagParams.Add("shift_months", intVal.ToString());

                                if (r.GetAttr("func", out attrVal))
                                {
                                    tagParams.Add("func", attrVal);
                                    tagParams.Add("shift_days", r.GetAttr("shift_days", 0).ToString());
                                }

                                if (r.GetAttr("month_begin", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("month_begin", tampParams.ToString());

                                if (r.GetAttr("month_end", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("month_end", tampParams.ToString());

                                if (r.GetAttr("channel", out intVal))
                                    tagParams.Add("channel", intVal.ToString());

                                if (r.GetAttr("dt_from_db", false))
                                    tagParams.Add("dt_from_db", true.ToString());

                                if (r.GetAttr("filter_rcode", out attrVal))
                                {
                                    var codes = attrVal.SplitRemoveEmpty(',').Select(c => c.Trim()).Select(c => { return int.TryParse(c, out int res) ? res : -1; })
                                        .Where(c => c >= 0).ToList();
                                    if (codes.Count > 0)
                                        tagParams.Add("filter_rcode", string.Join(",", codes));
                                }

                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // Autoread_diff does not change TypeProcessData and keeps usekoef only
                            // when it is true.
                            case "Autoread_diff":
                                if (r.GetAttr("usekoef", out tampParams))
                                    if (tampParams)
                                        tagParams.Add("usekoef", tampParams.ToString());

                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // The unit is written as literal text: the numeric value of the task's
                            // EnergyUnit, optionally mapped through In/Out. For example, with unit
                            // value 1, In="0,1" and Out="A,B", the output is "B". A value missing
                            // from In is written as the number itself.
                            case "Unit":
                                var uVal = ((int)task.EnergyUnit).ToString();
                                if (!string.IsNullOrEmpty(uVal))
                                {
                                    if (r.GetAttr("In", out string inVal) && r.GetAttr("Out", out string outVal))
                                    {
                                        var arrIn = inVal.Split(',');
                                        var arrOut = outVal.Split(',');
                                        // Unequal In/Out lengths abort the parse, just as for Dr
                                        // and Rcode.
                                        if (arrIn.Length != arrOut.Length)
                                            throw new Exception("Помилка визначення довідників In/Out в тегу <Unit />");

                                        if (arrIn.Contains(uVal))
                                        {
                                            uVal = arrOut[Array.IndexOf(arrIn, uVal)];
                                        }
                                    }
                                }
                                xmlVal += uVal;
                                break;

                            case "Koef":
                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName));
                                break;

                            // The report date, shifted by shift_days, is written as literal text
                            // in the given format, or in HeaderDateMask when there is none.
                            // UTC=true converts the shifted date with ToUniversalTime first.
                            case "ReportDataTime":
                            case "ReportDateTime":
                                if (!r.GetAttr("format", out attrVal))
                                    attrVal = HeaderDateMask;

                                r.GetAttr("shift_days", out int tmpDaysShift);
                                r.GetAttr("UTC", out bool tmpUTC);

                                var tmpDate = date.AddDays(tmpDaysShift);
                                xmlVal += (tmpUTC ? tmpDate.ToUniversalTime() : tmpDate).ToString(attrVal);
                                break;

                            // These variants ignore attributes and always use HeaderDateMask on
                            // the unshifted date.
                            case "ReportDataTimeUnctrl":
                            case "ReportDateTimeUnctrl":
                                xmlVal += date.ToString(HeaderDateMask);
                                break;

                            // newline=true inserts the platform line break. Otherwise a fixed CR
                            // LF pair is written, so output line endings do not depend on the
                            // host.
                            case "CRLF":
                                if (r.GetAttr("newline", out bool newline) && newline)
                                    xmlVal += Environment.NewLine;
                                else
                                    xmlVal += "\r\n";
                                break;

                            case "CurrentDateTime":
                                var dtCurr = DateTime.Now;
                                var dtFormat = "yyMMddHHmmss";
                                // If the format attribute is missing, "yyMMddHHmmss" is used.
                                if (!r.GetAttr("format", out dtFormat))
                                    dtFormat = "yyMMddHHmmss";
                                // UTC=true converts the current local time to universal time
                                // before it is formatted.
                                if (r.GetAttr("UTC", out bool useUTC))
                                    if (useUTC)
                                        dtCurr = dtCurr.ToUniversalTime();

                                xmlVal += dtCurr.ToString(dtFormat);
                                break;

                            // One placeholder for the row's sort number, filled by the renderer.
                            case "SortNum":
                                xmlVal += ("{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1).ToString() + "}");
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName));
                                break;

                            // These tags switch the data type to graphs. They only record the
                            // forecast flag and may move the data day.
                            case "SumGR125":
                            case "SumGR1100":
                            case "SerialNum":
                            case "SerialNum_bil":
                            case "SumGR":
                                TypeProcessData = Common.DBProcessTypeEnum.Graph;

                                if (r.GetAttr("isforecast", out tampParams))
                                    tagParams.Add("isforecast", tampParams.ToString());

                                if (r.GetAttr("datadayshift", out intVal))
                                    jump = intVal;

                                xmlVal += $"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // Like the tags above it switches to graph data, but it takes no
                            // attributes.
                            case "SumGRAll":
                                TypeProcessData = Common.DBProcessTypeEnum.Graph;
                                xmlVal += string.Format("{{{0}}}", MethodExtensions.GetCount(argsCounts, currentGroup, 1));
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName));
                                break;

                            // Each tag produces one placeholder per interval of the day, joined by
                            // devider, while still adding a single TagInfo.
                            case "GR1_50":
                            case "GR1_25":
                            case "GR1_100":
                            case "Capacity1_50":

                                TypeProcessData = Common.DBProcessTypeEnum.Graph;

                                if (!r.GetAttr("devider", out groupingTypes))
                                    groupingTypes = " ";

                                if (r.GetAttr("suppressemptyrows", out tampParams))
                                    if (tampParams)
                                        suppressEmptyRows = tampParams;

                                if (r.GetAttr("datadayshift", out intVal))
                                    jump = intVal;

                                if (r.GetAttr("isforecast", out tampParams))
                                    tagParams.Add("isforecast", tampParams.ToString());

                                // Counts per tag: GR1_50 and Capacity1_50 give 50, GR1_25 gives 25
                                // and GR1_100 gives 100. When the task drops the extra
                                // daylight-saving hour and the DST helper reports a non-zero value
                                // for the date, these become 48, 24 and 96.
                                var integration = r.LocalName == "GR1_50" || r.LocalName == "Capacity1_50" ? 50 : (r.LocalName == "GR1_25" ? 25 : 100);
                                if (task.Without4950HH && (int)ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime) != 0)
                                    integration = r.LocalName == "GR1_50" || r.LocalName == "Capacity1_50" ? 48 : (r.LocalName == "GR1_25" ? 24 : 96);

                                // IntPeriod keeps the interval count of the last graph tag read,
                                // for use by other members.
                                IntPeriod = integration;
                                // For example, GR1_25 with devider ";" on an ordinary day writes
                                // 25 placeholders separated by ";".
                                xmlVal += string.Join(groupingTypes, Enumerable.Range(0, integration).Select(x => "{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1) + "}"));
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // A technical graph has a custom integration in minutes, which must
                            // divide 60.
                            case "TechGR":
                                TypeProcessData = Common.DBProcessTypeEnum.Graph;

                                if (!r.GetAttr("devider", out groupingTypes))
                                    groupingTypes = " ";

                                if (r.GetAttr("suppressemptyrows", out tampParams))
                                    if (tampParams)
                                        suppressEmptyRows = tampParams;

                                if (r.GetAttr("datadayshift", out intVal))
                                    jump = intVal;

                                if (r.GetAttr("integration", out intVal))
                                {
                                    // An integration of 0 or less, above 60, or not a divisor of
                                    // 60 (for example 7) ends the case at once. The tag then gets
                                    // no placeholder and no argument.
                                    if (intVal <= 0 || intVal > 60 || 60 % intVal != 0)
                                        break;
                                }
                                else
                                    intVal = 30;

                                tagParams.Add("integration", intVal.ToString());
                                // Intervals per day are 60 divided by the integration, times 24,
                                // plus one extra hour of intervals unless the task drops that hour
                                // on a day the DST helper marks. For example, 30 minutes gives 48
                                // + 2 = 50, or 48 when the hour is dropped, and 15 minutes gives
                                // 100.
                                var techPeriod = 60 / intVal * 24 + (!task.Without4950HH || (int)ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime) == 0 ? 60 / intVal : 0);
                                IntPeriod = techPeriod;
                                xmlVal += string.Join(groupingTypes, Enumerable.Range(0, techPeriod).Select(x => "{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1) + "}"));
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName, tagParams));
                                break;

                            // A single placeholder. Later, the presence of this tag also switches
                            // the result from consolidation to a company pseudo-fider.
                            case "DATAHUB_TIME_SERIES_ALL":
                                xmlVal += "{" + MethodExtensions.GetCount(argsCounts, currentGroup, 1) + "}";
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(r.LocalName));
                                break;

                            // GRVal fetches single graph values. Its first tag with a shift may
                            // set a relative hour window for the whole fetch.
                            case "GRVal":

                                TypeProcessData = Common.DBProcessTypeEnum.Graph;

                                if (r.GetAttr("isforecast", out tampParams))
                                    tagParams.Add("isforecast", tampParams.ToString());

                                if (r.GetAttr("datadayshift", out intVal))
                                    jump = intVal;

                                // Only the first shift wins, and a Dt group's shift_hours read
                                // earlier takes precedence.
                                if (hours == -1)
                                {
                                    string valStr = string.Empty;
                                    // Если используется относительное смещение времени
                                    if (!r.GetAttr("shift_hours", out hours))
                                    {
                                        hours = -1;
                                        // When shift_hours is not a number, a "current" form is
                                        // tried. "current-2" read at 14:xx gives hour 12, and a
                                        // bare "current" gives the current hour, because an
                                        // unparsable offset leaves 0.
                                        if (r.GetAttr("shift_hours", out valStr))
                                        {
                                            if (valStr.Contains("current"))
                                            {
                                                int.TryParse(valStr.Replace("current", string.Empty).Replace(" ", string.Empty).Trim(), out int tmpSh);
                                                hours = DateTime.Now.Hour + tmpSh;
                                            }
                                        }
                                    }

                                    // to_day_end is read only when a shift was set. With
                                    // use_halfhour present and a "current" shift, a half hour is
                                    // added when the minute is 30 or more: "current" read at 14:40
                                    // gives 14.5.
                                    if (hours > -1)
                                    {
                                        r.GetAttr("to_day_end", out toDayEnd);
                                        if (!string.IsNullOrEmpty(valStr) && valStr.Contains("current") && r.GetAttr("use_halfhour", out tampParams))
                                            hours += DateTime.Now.Minute >= 30 ? 0.5 : 0d;
                                    }
                                }

                                var grValKey = r.LocalName;
                                // integration and ind build a composite key. Integration must be
                                // 15, 30 or 60, and ind must be non-negative and at most 100, 50
                                // or 25 for those integrations. For example, integration 30 with
                                // ind 5 gives the key "GRVal_30_5". Invalid combinations end the
                                // case without a placeholder or argument.
                                if (r.HasAttributes && (r.GetAttribute("integration") != null || r.GetAttribute("ind") != null))
                                {
                                    intVal = 0;
                                    if (r.GetAttr("integration", out int tmpIntegr) && tmpIntegr != 30 && tmpIntegr != 60 && tmpIntegr != 15
                                        || r.GetAttr("ind", out intVal) && (intVal < 0 || tmpIntegr == 30 && intVal > 50 || tmpIntegr == 60 && intVal > 25 || tmpIntegr == 15 && intVal > 100))
                                        break;

                                    grValKey = $"{r.LocalName}_{tmpIntegr}_{intVal}";
                                }

                                // The key is the tag name itself or the composite one. The data
                                // section reads the step from the composite key's second part.
                                MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).ArgList.Add(new TagInfo(grValKey, tagParams));
                                xmlVal += ($"{{{MethodExtensions.GetCount(argsCounts, currentGroup, 1)}}}");
                                break;

                            // Unknown elements are copied into the output as markup, with their
                            // attributes. An empty element is closed with " />" so the copied
                            // markup stays balanced.
                            default:
                                xmlVal += "<";
                                xmlVal += r.LocalName;
                                if (r.HasAttributes)
                                {
                                    r.MoveToFirstAttribute();
                                    do
                                    {
                                        xmlVal += $" {r.LocalName}=\"{r.Value}\"";
                                    } while (r.MoveToNextAttribute());
                                    // The reader returns to the element so that IsEmptyElement and
                                    // the next Read act on the element, not on its last attribute.
                                    r.MoveToElement();
                                }
                                xmlVal += r.IsEmptyElement ? " />" : ">";
                                break;
                        }
                        // The text collected for this element goes into the part that is current
                        // after the switch. A structural tag therefore lands in the part it just
                        // opened.
                        if (!string.IsNullOrEmpty(xmlVal))
                        {
                            MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).Template += xmlVal;
                            xmlVal = string.Empty;
                        }
                        continue;
                    }

                    // End tags of ordinary markup are copied through as closing tags. End tags of
                    // structural template tags instead move the target back to the parent part, or
                    // to no part at the top level.
                    if (!string.IsNullOrEmpty(r.LocalName) && !r.IsEmptyElement)
                    {
                        if (!Common.TemplateParser.TagsList.Contains(r.LocalName))
                            MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).Template += $"</{r.LocalName}>";
                        else
                        {
                            var currArr = MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup);
                            // After a nested body or a group closes, the parent's GroupingType and
                            // TemplateType become current again, so the following text continues
                            // in the enclosing part.
                            currentGroup = currArr?.Parent == null ? String.Empty : currArr.Parent.GroupingType;
                            templateType = currArr?.Parent == null ? WPTemplateType.None : currArr.Parent.TemplateType;
                        }
                    }

                    // Text is appended as is to the current part. Its whitespace and line breaks
                    // are kept in the output.
                    if (r.NodeType == XmlNodeType.Text)
                        MethodExtensions.GetWorkingElem(workingArrays, templateType, currentGroup).Template += r.Value;
                }
                r.Close();
            }
            catch (Exception err)
            {
                // Any parse failure, including the In/Out checks above, is logged with its
                // details. A bare exception then stops the method, so no file content is produced.
                Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.errProcessShablon, err);
                throw new Exception();
            }
            #endregion

            // Accumulates archive records built from DataArchReq for every fider and tag. It is
            // handed back on the result as DataArchiveRequest.
            var data_arch_req = string.Empty;

            try
            {
                #region Выборка данных по блокам

                // Проверка использование тегов попадающих в выгрузку по графику
                var stepInt = 30;
                // Becomes true once one data source has filled fidersList. Later tags in the loop
                // then skip fetching and only add archive records, so the first tag in document
                // order whose key selects a source decides the fetch.
                var isCurrentDay = false;

                // Filled by exactly one of the fetch routes below, and then extended by mirrored
                // fiders or replaced by restored manual data.
                List<FiderGrInfo> fidersList = new List<FiderGrInfo> { };

                var autoTags = new string[] { "Autoread", "Autoread_all", "Autoread_zn1", "Autoread_zn2", "Autoread_zn3" };

                // The data arguments come from body and C_GROUP parts. Header and footer tags do
                // not choose the data source, and entries without a Key, such as group
                // placeholders, are skipped.
                List<TagInfo> specProcessing = workingArrays.Where(w => w.TemplateType != Common.WPTemplateType.Header && w.TemplateType != Common.WPTemplateType.Footer && w.TemplateType != Common.WPTemplateType.None).SelectMany(w => w.ArgList).Where(a => !string.IsNullOrEmpty(a.Key)).ToList();
                // The extra fider parameters are the distinct Node_Param names from all parts,
                // followed by each C_GROUP's sort value, added without removing duplicates.
                var addParams = workingArrays.SelectMany(w => w.ArgList).Where(t => t.Key == "Node_Param").SelectMany(o => o.Options.Where(k => k.Key == "paramname").Select(k => k.Value)).Distinct().ToList();
                addParams.AddRange(workingArrays.Where(w => w.TemplateType == Common.WPTemplateType.C_Group).Select(w => w.Sort));

                // Наличие CustomerID в шаблоне
                if (specProcessing.Any(t=>t.Key == "EC_CustomerIDL" || t.Key == "EC_CustomerIDP"))
                {
                    addParams.Add("CustomerID");
                }

                // Запоминаем коды параметров
                var idParams = workingArrays.SelectMany(w => w.ArgList.Where(a => a.Key == "Qual_Param")
                                                                      .Select(a => Convert.ToInt16(a.Options["idparam"]))).ToList();

                // Each data tag is visited in order. The fetch runs for the first tag that matches
                // a source, and the archive records are appended for every tag, once for every
                // fider.
                foreach (var di in specProcessing)
                {
                    if (!isCurrentDay)
                    {
                        try
                        {
                            #region Техн. Граф.

                            // Any TechGR tag in the data parts takes precedence whatever the
                            // current tag is. After the fetch, break leaves the whole loop, so no
                            // archive records are built for technical graphs.
                            if (specProcessing.Any(t => t.Key == "TechGR"))
                            {
                                // The integration comes from the first TechGR tag, defaulting to
                                // 30 minutes.
                                var intg = specProcessing.FirstOrDefault(t => t.Key == "TechGR").Options.Get("integration", 30);

                                fidersList = ARM.Program.dbManager.GetFiderDataTech(task, date.AddDays(jump), true, intg, 1, addParams);
                                isCurrentDay = true;
                                break;
                            }

                            #endregion

                            #region Журнал событий

                            // Journal events are fetched for the report day without jump. The
                            // event ids of all Journal tags are combined, and onoff is on if any
                            // tag asks for it.
                            if (di.Key == "Journal")
                            {
                                var journal = workingArrays.SelectMany(w => w.ArgList.Where(a => a.Key == "Journal")).ToList();
                                var eventIDs = journal.SelectMany(t =>
                                {
                                    if (!t.Options.ContainsKey("idevent"))
                                        return new List<int>();
                                    return t.Options["idevent"].SplitRemoveEmpty(',').Select(id => Convert.ToInt32(id.Trim()));
                                }).ToList();

                                var onoff = journal.Any(t => t.Options != null && t.Options.Get("onoff", false));

                                fidersList = ARM.Program.dbManager.GetFiderEventsInfo(task, date, eventIDs, onoff, addParams);
                                isCurrentDay = true;
                            }
                            #endregion
                            #region Результат отработки скрипта

                            else if (di.Key == "ScriptResult")
                            {
                                // Script results combine the error codes and priorities of all
                                // ScriptResult tags. shift_days comes from the first tag that has
                                // it, and Convert.ToInt32 of a missing value gives 0.
                                var sRes = workingArrays.SelectMany(w => w.ArgList.Where(a => a.Key == "ScriptResult")).ToList();
                                var errorCodes = sRes.SelectMany(t =>
                                {
                                    if (!t.Options.ContainsKey("error_codes"))
                                        return new List<int>();
                                    return t.Options["error_codes"].SplitRemoveEmpty(',').Select(res => Convert.ToInt32(res.Trim()));
                                }).ToList();

                                var priority = sRes.SelectMany(t =>
                                {
                                    if (!t.Options.ContainsKey("priority"))
                                        return new List<int>();
                                    return t.Options["priority"].SplitRemoveEmpty(',').Select(p => Convert.ToInt32(p.Trim()));
                                }).ToList();

                                int shift_days = Convert.ToInt32(sRes.Where(t => t.Options.ContainsKey("shift_days")).Select(t => t.Options["shift_days"]).FirstOrDefault());

                                fidersList = ARM.Program.dbManager.GetScriptResults(task, date, shift_days, errorCodes, priority, addParams);
                                isCurrentDay = true;
                            }
                            #endregion
                            #region Профили нагрузок
                            else if (autoTags.Contains(di.Key))
                            {
                                // Autoread readings are collected into their own record type first
                                // and then copied into FiderGrInfo entries for rendering.
                                var fidersAutoList = new List<fiders_AUTOREAD_info>();

                                List<TagInfo> autoreadTagsList = specProcessing.Where(a => autoTags.Contains(a.Key)).ToList();
                                // Only the first autoread tag with filter_rcode supplies the
                                // filter. With none, rcodeFltr stays null.
                                var strRcodeFltr = autoreadTagsList.Where(t => t.Options != null && t.Options.ContainsKey("filter_rcode")).Select(t => t.Options["filter_rcode"]).FirstOrDefault();
                                var rcodeFltr = strRcodeFltr?.SplitRemoveEmpty(',').Select(c => { return int.TryParse(c.Trim(), out int res) ? res : -1; }).Where(c => c >= 0).ToList();
                                // A Dt grouping makes one fetch for each day of the month
                                // containing date, each shifted by jump. A 30-day month gives 30
                                // fetches whose results are concatenated.
                                if (workingArrays.Any(w => w.TemplateType == Common.WPTemplateType.C_Group && w.GroupingType == "Dt"))
                                {
                                    var monthBegin = new DateTime(date.Year, date.Month, 1);
                                    DateTime monthEnd = monthBegin.AddMonths(1);
                                    for (DateTime temp_date = monthBegin; temp_date < monthEnd; temp_date = temp_date.AddDays(1))
                                    {
                                        fidersAutoList.AddRange(
                                            ARM.Program.dbManager.GetFiderDataAUTOREAD(temp_date.AddDays(jump), task, false,
                                            addParams, rcodeFltr));
                                    }

                                }
                                else
                                {
                                    // func is taken from the first autoread tag that has it.
                                    // Without one the plain single-day fetch below runs.
                                    var func = autoreadTagsList.Where(t => t.Options?.ContainsKey("func") ?? false).Select(t => t.Options["func"]).FirstOrDefault();
                                    if (func == "max")
                                    {
                                        // shiftDays and shiftMonths come from the first tag
                                        // holding each option. When no tag holds one,
                                        // FirstOrDefault yields 0.
                                        var shiftDays = autoreadTagsList.Select(t => 
                                            {
                                                var d = t.Options;
                                                if (d == null)
                                                    return int.MinValue;
                                                return d.Get("shift_days", int.MinValue);
                                            }).Where(s => s > int.MinValue).FirstOrDefault();
                                        var shiftMonths = autoreadTagsList.Select(t => 
                                            {
                                                var d = t.Options;
                                                if (d == null)
                                                    return int.MinValue;
                                                return d.Get("shift_months", int.MinValue);
                                            }).Where(s => s > int.MinValue).FirstOrDefault();
                                        var endOfCurrMonth = date.AddDays(-shiftDays);
                                        // The shift adds the length in days of the month span
                                        // before the shifted date. For example, shift_days 0 and
                                        // shift_months 1 with a date on the 15th after a 30-day
                                        // month give 30.
                                        var shift = shiftDays + (endOfCurrMonth - endOfCurrMonth.AddMonths(-shiftMonths)).Days;
                                        fidersAutoList = ARM.Program.dbManager.GetFiderDataAUTOREAD(date.AddDays(jump), task, false, addParams, rcodeFltr, true, shift);
                                    }
                                    else if (func == "month")
                                    {
                                        var monthBegin = new DateTime(date.Year, date.Month, 1);
                                        // For "month", two readings are fetched: the day before
                                        // the month starts and the month's last day (for
                                        // March, 28 February or 29 February and 31 March). They
                                        // are sorted by date.
                                        fidersAutoList = ARM.Program.dbManager.GetFiderDataAUTOREAD(monthBegin.AddDays(-1), task, false, addParams, rcodeFltr, false, 0);
                                        fidersAutoList.AddRange(ARM.Program.dbManager.GetFiderDataAUTOREAD(monthBegin.AddMonths(1).AddDays(-1), task,
                                            false, addParams, rcodeFltr, false, 0));
                                        fidersAutoList.Sort((f1, f2) => f1.Dt.CompareTo(f2.Dt));
                                    }
                                    else
                                        fidersAutoList = ARM.Program.dbManager.GetFiderDataAUTOREAD(date.AddDays(jump), task, false, addParams, rcodeFltr);
                                }

                                // A fider is removed only when every one of its records failed. A
                                // fider with at least one record at code 0 keeps all its records.
                                if (suppressEmptyFiders)
                                {
                                    var suppressFiders = fidersAutoList.GroupBy(g => g.FidId).Where(gr => gr.All(g => ((int)g.DataIntegrity.ReturnCode) != 0)).Select(gr => gr.Key).ToList();
                                    fidersAutoList.RemoveAll(f => suppressFiders.Contains(f.FidId));
                                }

                                foreach (var f in fidersAutoList)
                                {
                                    var di2 = f;

                                    // Запись во входной объект
                                    var fiderGr = new FiderGrInfo(0, 50)
                                    {
                                        CodeInMaket = di2.FiderId,
                                        FiderId = di2.FidId,
                                        FiderName = di2.FiderName,
                                        SerialNumber = di2.SerialNumber,
                                        SerialBilNumber = di2.SerialBilNumber,
                                        EICCode = di2.EICcode,
                                        MeterTypeName = di2.MeterTypeName,
                                        Dr = di2.Dr,
                                        Zn1 = di2.Zn1,
                                        Zn2 = di2.Zn2,
                                        Zn3 = di2.Zn3,
                                        Zn4 = di2.Zn4,
                                        UseSufix = di2.UseSufix,
                                        Koef = di2.Koef,
                                        DataIntegrity = di2.DataIntegrity,
                                        Grouping = di2.Grouping,
                                        AddParams = di2.AddParams,
                                    };

                                    // Slot 0 is marked present, with the reading's RCode, only for
                                    // records whose integrity code is 0.
                                    if (((int)di2.DataIntegrity.ReturnCode) == 0)
                                    {
                                        fiderGr.Val[0].DataPresent = true;
                                        fiderGr.Val[0].RCode = di2.RCode;
                                    }

                                    // With suppressEmptyRows on, failed records are left out
                                    // entirely. Otherwise they are kept with slot 0 not marked
                                    // present.
                                    if (!suppressEmptyRows || ((int)di2.DataIntegrity.ReturnCode) == 0)
                                        fidersList.Add(fiderGr);
                                }

                                // Определение значений коэффициентов качества
                                if (idParams.Count > 0)
                                    fidersAutoList.Select(f => f.Dt.Date)
                                        .Distinct()
                                        .ToList()
                                        .ForEach(i =>
                                        {
                                            // Quality parameters are requested once for each
                                            // distinct reading date, and each request receives the
                                            // whole fider list.
                                            ARM.Program.dbManager.GetQualityParams(fidersList, i, idParams, task.UseKoef);
                                        });

                                isCurrentDay = true;
                            }
                            #endregion
                            #region Графики по первой группе/Контрольные графики/График 125 учета
                            else if (new string[] { "GR1_50", "GR1_25", "GR1_100", "SumGR", "SumGR125", "SumGR1100", "Gr60", "Gr30", "Gr15", "Capacity1_50", "Qual_Param" }.Contains(di.Key) || di.Key.StartsWith("GRVal"))
                            {
                                // The step in minutes starts at 30. GRVal takes it from the first
                                // C_GROUP type starting with "Gr" ("Gr60" gives 60), or else from
                                // its own composite key ("GRVal_15_3" gives 15). A plain "GRVal"
                                // key has no second part and keeps 30.
                                if (specProcessing.Any(t => t.Key.StartsWith("GRVal")))
                                {
                                    // При выборе графика шаг берем из группировки - <C_GROUP type="Gr60">
                                    if (workingArrays.Any(w => w.TemplateType == Common.WPTemplateType.C_Group && w.GroupingType.StartsWith("Gr"))
                                        && int.TryParse(workingArrays.First(w => w.TemplateType == Common.WPTemplateType.C_Group && w.GroupingType.StartsWith("Gr")).GroupingType.Replace("Gr", string.Empty), out intVal))
                                    {
                                        stepInt = intVal;
                                    }
                                    else
                                    {
                                        var vals = specProcessing.FirstOrDefault(t => t.Key.StartsWith("GRVal")).Key.SplitRemoveEmpty('_');
                                        if (vals.Length > 1 && int.TryParse(vals[1], out intVal))
                                            stepInt = intVal;
                                    }
                                }
                                else if (specProcessing.Any(t => new string[] { "SumGR125", "GR1_25", "Gr60" }.Contains(t.Key)))
                                    stepInt = 60;
                                else if (specProcessing.Any(t => new string[] { "SumGR1100", "GR1_100", "Gr15" }.Contains(t.Key)))
                                    stepInt = 15;

                                // Forecast data are requested when any data tag sets isforecast or
                                // the task itself is a forecast task.
                                var isForecast = specProcessing.Any(t => { var o = t.Options; if (o == null) return false; return o.Get("isforecast", false); });
                                isForecast = isForecast || task.IsForecast;

                                // With a Dt grouping and no hour shift, graphs are fetched day by
                                // day over the month of date, shifted by jump, and quality
                                // parameters are added to each day's batch before it is appended.
                                // With an hour shift a single day is fetched.
                                if (workingArrays.Any(w => w.TemplateType == Common.WPTemplateType.C_Group && w.GroupingType == "Dt"))
                                {
                                    if (hours == -1)
                                    {
                                        var monthBegin = new DateTime(date.Year, date.Month, 1);
                                        for (DateTime temp_date = monthBegin; temp_date < monthBegin.AddMonths(1); temp_date = temp_date.AddDays(1))
                                        {
                                            var tmpData = ARM.Program.dbManager.GetFiderDataGR(task, temp_date.AddDays(jump), true, true, stepInt, 1, isForecast, addParams);
                                            if (idParams.Count > 0 && tmpData.Count > 0)
                                            {
                                                ARM.Program.dbManager.GetQualityParams(tmpData, temp_date.AddDays(jump), idParams, task.UseKoef);
                                            }

                                            fidersList.AddRange(tmpData);
                                        }
                                    }
                                    else
                                    {
                                        fidersList = ARM.Program.dbManager.GetFiderDataGR(task, date.AddDays(jump), true, false, stepInt, 1, isForecast, addParams, hours, toDayEnd);
                                        if (idParams.Count > 0 && fidersList.Count > 0)
                                        {
                                            ARM.Program.dbManager.GetQualityParams(fidersList, date.AddDays(jump), idParams, task.UseKoef);
                                        }
                                    }
                                }
                                else
                                {
                                    if (hours == -1)
                                    {
                                        // Without a Dt grouping and without an hour shift, one day
                                        // is fetched for date shifted by jump.
                                        fidersList = ARM.Program.dbManager.GetFiderDataGR(task, date.AddDays(jump), true, false, stepInt, 1, isForecast, addParams);

                                    }
                                    else
                                    {
                                        // This sets TryToAccelerate on the task object itself,
                                        // before the hour-window fetch, and only in this branch.
                                        task.TryToAccelerate = !task.SendFullDataOnly;
                                        fidersList = ARM.Program.dbManager.GetFiderDataGR(task, date.AddDays(jump), true, false, stepInt, 1, isForecast, addParams, hours, toDayEnd);
                                    }

                                    if (idParams.Count > 0 && fidersList.Count > 0)
                                    {
                                        ARM.Program.dbManager.GetQualityParams(fidersList, date.AddDays(jump), idParams, task.UseKoef);
                                    }
                                }
                                isCurrentDay = true;
                            }
                            #endregion
                        }
                        catch (Exception exp)
                        {
                            // Fetch failures are logged and end the method with DataError, leaving
                            // newFile empty. An exception whose Source is "DB_CONN_LOST" is
                            // rethrown instead, so the caller can react to the lost connection.
                            var res = new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DataError };
                            Common.WWErrors.ToConsole(1, task.TransportId, "{0} {1}", ARM.Properties.CommonResource.errProcessCreateMaket, exp);
                            if (exp.Source == "DB_CONN_LOST")
                                throw exp;
                            return res;
                        }
                    }

                    // Archive records are added for every fider once for each data tag that has a
                    // case below. With several such tags, the same fiders are visited again.
                    if (ARM.Program.dbManager.IsUseMsArchiveData())
                    {
                        foreach (FiderGrInfo fgi in fidersList)
                        {
                            switch (di.Key)
                            {
                                // Autoread writes four records for Zn1 to Zn4, with the literal
                                // codes 76 to 79 in that order, and no duplicate check.
                                case "Autoread":
                                    data_arch_req += string.Format(ARM.Program.dbManager.DataArchReq,
                                        task.IdSession,
                                        fgi.CodeInMaket + fgi.Dr,
                                        76,
                                        fgi.Zn1.ToStringOur(NumberMask),
                                        0,
                                        fgi.FiderId,
                                        fgi.Dr
                                        );
                                    data_arch_req += string.Format(ARM.Program.dbManager.DataArchReq,
                                        task.IdSession,
                                        fgi.CodeInMaket + fgi.Dr,
                                        77,
                                        fgi.Zn2.ToStringOur(NumberMask),
                                        0,
                                        fgi.FiderId,
                                        fgi.Dr
                                        );
                                    data_arch_req += string.Format(ARM.Program.dbManager.DataArchReq,
                                        task.IdSession,
                                        fgi.CodeInMaket + fgi.Dr,
                                        78,
                                        fgi.Zn3.ToStringOur(NumberMask),
                                        0,
                                        fgi.FiderId,
                                        fgi.Dr
                                    );
                                    data_arch_req += string.Format(ARM.Program.dbManager.DataArchReq,
                                        task.IdSession,
                                        fgi.CodeInMaket + fgi.Dr,
                                        79,
                                        fgi.Zn4.ToStringOur(NumberMask),
                                        0,
                                        fgi.FiderId,
                                        fgi.Dr
                                    );
                                    break;

                                // Each single-value variant writes one record through
                                // IsThisStrExists, given the text built so far. The zone fields
                                // move up by one: Autoread_zn1 writes Zn2 with 77, and
                                // Autoread_zn3 writes Zn4 with 79.
                                case "Autoread_all":
                                    data_arch_req += IsThisStrExists(data_arch_req, string.Format(ARM.Program.dbManager.DataArchReq,
                                            task.IdSession,
                                            fgi.CodeInMaket + fgi.Dr,
                                            76,
                                            fgi.Zn1.ToStringOur(NumberMask),
                                            0,
                                            fgi.FiderId,
                                            fgi.Dr
                                            ));
                                    break;

                                case "Autoread_zn1":
                                    data_arch_req += IsThisStrExists(data_arch_req, string.Format(ARM.Program.dbManager.DataArchReq,
                                            task.IdSession,
                                            fgi.CodeInMaket + fgi.Dr,
                                            77,
                                            fgi.Zn2.ToStringOur(NumberMask),
                                            0,
                                            fgi.FiderId,
                                            fgi.Dr));
                                    break;

                                case "Autoread_zn2":
                                    data_arch_req += IsThisStrExists(data_arch_req, string.Format(ARM.Program.dbManager.DataArchReq,
                                            task.IdSession,
                                            fgi.CodeInMaket + fgi.Dr,
                                            78,
                                            fgi.Zn3.ToStringOur(NumberMask),
                                            0,
                                            fgi.FiderId,
                                            fgi.Dr));
                                    break;

                                case "Autoread_zn3":
                                    data_arch_req += IsThisStrExists(data_arch_req, string.Format(ARM.Program.dbManager.DataArchReq,
                                            task.IdSession,
                                            fgi.CodeInMaket + fgi.Dr,
                                            79,
                                            fgi.Zn4.ToStringOur(NumberMask),
                                            0,
                                            fgi.FiderId,
                                            fgi.Dr));
                                    break;

                                case "GR1_50":
                                case "GR1_25":
                                    // One record per value slot, numbered j + loop2 - 24. GR1_50
                                    // gives 26 to 75 for slots 0 to 49, and GR1_25 gives 1 to 25
                                    // for slots 0 to 24.
                                    int loop2 = (di.Key == "GR1_25" ? 25 : 50);
                                    for (int j = 0; j < loop2; j++)
                                    {
                                        data_arch_req += string.Format(
                                            ARM.Program.dbManager.DataArchReq,
                                            task.IdSession,
                                            fgi.CodeInMaket + fgi.Dr,
                                            j + loop2 - 24,
                                            fgi.Val[j].Val.ToStringOur(NumberMask),
                                            fgi.Val[j].RCode,
                                            fgi.FiderId,
                                            fgi.Dr
                                        );
                                    }
                                    break;

                                case "SumGR":
                                case "SumGR125":
                                    // Sum graphs write one record with number 0 and the fider's
                                    // SumVal.
                                    data_arch_req += string.Format(
                                        ARM.Program.dbManager.DataArchReq,
                                        task.IdSession,
                                        fgi.CodeInMaket + fgi.Dr,
                                        0,
                                        fgi.SumVal.ToStringOur(NumberMask),
                                        0,
                                        fgi.FiderId,
                                        fgi.Dr
                                    );
                                    break;
                            }
                        }
                    }
                }

                #endregion

                #region Добавление фидера консолидации данных
                SMaketProcessingResult spRes;
                // Without a DATAHUB_TIME_SERIES_ALL tag, the fiders' integrity results are merged
                // into the result code.
                if (specProcessing.FindIndex(x => x.Key == "DATAHUB_TIME_SERIES_ALL") < 0)
                {
                    var resultData = fidersList.Select(f => f.DataIntegrity).ToArray();
                    // An empty fider list logs "not found" and returns a result built only with
                    // its constructor, without rendering anything into newFile.
                    if (resultData.Length == 0)
                    {
                        Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.errDSNotFound);
                        return new SMaketProcessingResult(0);
                    }

                    spRes = ARM.Program.dbManager.MPRConsolidation(resultData);
                }
                else
                {
                    // Добавление фидера контрагента
                    int.TryParse(ARM.MainVar.localDM.GetParamStr("COMPANY_ID"), out int companyId);
                    // With a DATAHUB tag, a company pseudo-fider with no value slots is added. Its
                    // grouping puts it in the body and in CompanyInfo, and the result is set to
                    // DataOk without consolidation.
                    var companyFider = new FiderGrInfo(-1, 0)
                    {
                        Grouping = new Dictionary<string, int> { { "body", 0 }, { "CompanyInfo", 10 } },
                    };
                    // Only the company's "Name" parameter is loaded. A missing or non-numeric
                    // COMPANY_ID setting leaves companyId at 0.
                    companyFider.AddParams = ARM.Program.dbManager.GetAddFiderParams(companyFider.Grouping.Keys, new List<string> { "Name" }, new List<int> { 1 }, date, 0, companyId, 0);
                    fidersList.Add(companyFider);
                    spRes = new SMaketProcessingResult { ReturnCode = eMaketReturnCode.DataOk };
                }
                #endregion

                #region Обработка графиков в зависимости от заводов

                // For every EIC code held by a single fider, a mirrored fider is added. For
                // example, fider 17 with Dr 1 gains a partner with id -17 and Dr 2; a Dr other
                // than 1 becomes 1.
                if (useMM)
                {
                    var fidersWork = fidersList.GroupBy(f => f.EICCode).Where(gr => gr.Count() < 2)
                        .Select(gr =>
                        {
                            var fi = gr.First();
                            var fi2 = new FiderGrInfo((int)fi.FiderType, fi.ValLength)
                            {
                                CodeInMaket = fi.CodeInMaket,
                                FiderId = -fi.FiderId,
                                Dr = (fi.Dr == 1 ? 2 : 1),
                                EICCode = fi.EICCode,
                                FiderTypeCalc = fi.FiderTypeCalc,
                                Grouping = new Dictionary<string, int>(fi.Grouping),
                            };
                            for (int i = 0; i < fi.Val.Length; i++)
                            {
                                // Slots that hold data in the source are given an empty string
                                // value in the mirror. The other slots keep the constructor's
                                // defaults.
                                if (fi.Val[i].DataPresent)
                                    fi2.Val[i].StrVal = string.Empty;
                            }
                            // The NEK_Dr grouping is swapped between 1 and 2, and any other value
                            // becomes 0. FIDER is negated and Dr follows the mirrored direction,
                            // so the copy sorts and groups apart from the source.
                            fi2.Grouping["NEK_Dr"] = (fi.Grouping["NEK_Dr"] == 1 ? 2 : (fi.Grouping["NEK_Dr"] == 2 ? 1 : 0));
                            fi2.Grouping["FIDER"] = -fi.Grouping["FIDER"];
                            fi2.Grouping["Dr"] = fi2.Dr;
                            // New lists are built, so later changes to the mirror's parameters do
                            // not reach the source fider's lists.
                            fi2.AddParams = new List<AddParam>(fi.AddParams);
                            fi2.QualityParamsList = new List<FiderQualityParam>(fi.QualityParamsList);
                            return fi2;
                        }).ToList();
                    fidersList.AddRange(fidersWork);
                }

                #endregion

                #region Обработка данных и запись выходного файла
                var archName = "";
                switch (task.UPPDManualStep)
                {
                    // READY_MAKET_SENDING skips rendering. newFile is disposed and the file's
                    // content is replaced with the stored ready maket, so the caller must not
                    // write to newFile after this return.
                    case UPPDManualStep.READY_MAKET_SENDING:

                        // запись файла из архива

                        newFile.Flush();
                        archName = ((FileStream)newFile.BaseStream).Name;
                        newFile.Dispose();
                        if (File.Exists(archName))
                            File.Delete(archName);
                        File.WriteAllText(archName, ARM.Program.dbManager.RestoreReadyMaket());
                        Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc2);
                        spRes.DataArchiveRequest = data_arch_req;
                        return spRes;

                    // For UPPD_DATA_SENDING, the fetched fiders are copied into an array and the
                    // list is emptied. RestoreManualData then refills fidersList from that array
                    // before rendering continues.
                    case UPPDManualStep.UPPD_DATA_SENDING:

                        // восстановление данных из архива
                        FiderGrInfo[] fgiArr = new List<FiderGrInfo>(fidersList).ToArray();
                        fidersList.Clear();
                        ARM.Program.dbManager.RestoreManualData(fgiArr, ref fidersList);
                        Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc1);
                        spRes.DataArchiveRequest = data_arch_req;
                        break;
                }

                // Rendering is skipped only when consolidation reported DataError and the task
                // accepts complete data only. A DataError task that accepts partial data is still
                // written.
                if (spRes.ReturnCode != eMaketReturnCode.DataError || !task.SendFullDataOnly)
                {
                    // suppressEmptySummerHour only takes effect when the shifted data day is a
                    // winter-to-summer change day.
                    DoDeParsingCommon(fidersList, date, newFile, task.Without4950HH, task.TransportId, workingArrays, roundType: task.RoundingType, roundPlace: task.RoundingPlace,
                        suppressEmptySummerHour: suppressEmptySummerHour && MainVar.WinterToSummer(date.AddDays(jump)), suppressEmptyRows: suppressEmptyRows);
                    GC.Collect();
                }

                // восстановление данных из архива
                switch (task.UPPDManualStep)
                {
                    // READY_MAKET_ASKING stores the rendered file text for a later sending step
                    // and returns DontSend. newFile is disposed here.
                    case UPPDManualStep.READY_MAKET_ASKING:
                        newFile.Flush();
                        archName = ((FileStream)newFile.BaseStream).Name;
                        newFile.Dispose();
                        var readyMaketData = File.ReadAllText(archName);
                        ARM.Program.dbManager.SaveReadyMaket(readyMaketData);
                        Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.logFormMaket);
                        return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DontSend };

                    case UPPDManualStep.UPPD_DATA_ASKING:
                        // The manual data are saved with 50 and 47 for a 30-minute step, and with
                        // 25 and 23 for any other step, such as 60 or 15.
                        ARM.Program.dbManager.SaveManualData(fidersList, stepInt == 30 ? 50 : 25, stepInt == 30 ? 47 : 23);
                        Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc);
                        return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DontSend };

                    // In the normal case, the archive records travel with the consolidated result.
                    default:
                        spRes.DataArchiveRequest = data_arch_req;
                        if (ARM.Program.dbManager.IsEPPlusLib && MaskEditF.IsExcel(task.FileMask))
                        {
                            // With the EPPlus library enabled and an Excel file mask, the caller
                            // is told to use an .xlsx name: trailing dots are trimmed, so "out."
                            // becomes "out.xlsx", while "out.csv" becomes "out.csv.xlsx".
                            specialFileName = ((FileStream)newFile.BaseStream).Name.TrimEnd('.') + ".xlsx";
                        }

                        return spRes;
                }
                #endregion
            }
            catch (Exception err)
            {
                // Errors outside the fetch handler, for example in rendering or in the manual-step
                // file operations, are logged with their details. A bare exception is then thrown
                // to the caller.
                Common.WWErrors.ToConsole(1, task.TransportId, ARM.Properties.CommonResource.errPreperData, err);
                throw new Exception();
            }
            #endregion
        }
    }
}
