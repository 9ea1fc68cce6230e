/*
 * Parses an incoming data file against an XML template that is loaded from the database for this
 * maket. The template is first split into header, body and footer lists of tag and text
 * primitives. The header primitives are matched against the file's opening line or lines to fix
 * the report date and check the object code. Each later line is matched against the body
 * primitives to build one MaketData record in ParamList, and shared fields such as IntPeriod,
 * DataAllocMask, TypeProcessData and RCode are set along the way. Each record's count of present
 * values is then checked and the results are consolidated into dataResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ARM;
using ARM.Properties;
using Common;
using System.Linq;

namespace MailServer.Parser
{
  internal partial class PMaketTemplate : IPMaket
  {

    /// <summary>
    /// Returns null when a header element, date, object code or data-set type does not match, or
    /// when an autoread row has too few fields. Otherwise it returns a clone once every line has
    /// been read. Template errors are logged and rethrown as a new plain Exception, and read errors
    /// are rethrown as new exceptions of the same type.
    /// </summary>
    public override IPMaket DoParsing(FileStream fin, ref Common.SMaketProcessingResult dataResult, int transportId)
    {
      // The template text is looked up by the maketId field, so that field has to be set before
      // this call.
      string maketEtalon = Program.dbManager.GetMaketTemplate(maketId);
      XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
      // With this context and XmlNodeType.Element, the reader takes the template as a fragment, so
      // header, body and footer can sit side by side without a single root element.
      XmlParserContext context = new XmlParserContext(null, namespaceManager, null, XmlSpace.None);

      Common.TemplateParser.OptimizTemplateText(ref maketEtalon);

      XmlTextReader txtReader = new XmlTextReader(maketEtalon, XmlNodeType.Element, context);

      // Part tracks which section the reader is in; while it is still None, tags and text are not
      // added to any list.
      Common.WPTemplateType Part = Common.WPTemplateType.None;
      List<TemplatePrimitives> headerTemplateCollection = new List<TemplatePrimitives>();
      List<TemplatePrimitives> bodyTemplateCollection = new List<TemplatePrimitives>();
      List<TemplatePrimitives> footerTemplateCollection = new List<TemplatePrimitives>();
      // Filled for each tag with the four attributes the parsers below read, then cleared once
      // that tag's primitive has been built.
      Dictionary<string, string> attributes = new Dictionary<string, string>();

      try
      {
        while (txtReader.Read())
        {
          if (txtReader.IsStartElement())
          {
            switch (txtReader.LocalName)
            {
              // The section elements only switch Part. The continue skips both the list add and
              // the clear, so section tags never become primitives themselves.
              case "header":
                Part = Common.WPTemplateType.Header;
                continue;
              case "body":
                Part = Common.WPTemplateType.Body;
                continue;
              case "footer":
                Part = Common.WPTemplateType.Footer;
                continue;
              default:
                if (txtReader.HasAttributes)
                {
                  if (txtReader.MoveToAttribute("devider"))
                  {
                    attributes.Add("devider", txtReader.Value);
                    // MoveToElement puts the reader back on the element node, so the next
                    // MoveToAttribute and the later LocalName work on the element rather than on
                    // an attribute.
                    txtReader.MoveToElement();
                  }
                  if (txtReader.MoveToAttribute("rcode"))
                  {
                    attributes.Add("rcode", txtReader.Value);
                    txtReader.MoveToElement();
                  }
                  if (txtReader.MoveToAttribute("zone"))
                  {
                    attributes.Add("zone", txtReader.Value);
                    txtReader.MoveToElement();
                  }

                  bool drfromsign;
                  // The bool from GetAttr is stored back as its string form, which the body
                  // parsers read with Convert.ToBoolean.
                  if (txtReader.GetAttr("drfromsign", out drfromsign))
                  {
                    if (!attributes.ContainsKey("drfromsign"))
                      attributes.Add("drfromsign", drfromsign.ToString());
                  }
                }
                break;
            }
            // Element tags become Tag primitives in the list of the current section.
            switch (Part)
            {
              case Common.WPTemplateType.Header:
                headerTemplateCollection.Add(new TemplatePrimitives(txtReader.LocalName, attributes, TemplatePrimitiveTypes.Tag));
                break;
              case Common.WPTemplateType.Body:
                bodyTemplateCollection.Add(new TemplatePrimitives(txtReader.LocalName, attributes, TemplatePrimitiveTypes.Tag));
                break;
              case Common.WPTemplateType.Footer:
                footerTemplateCollection.Add(new TemplatePrimitives(txtReader.LocalName, attributes, TemplatePrimitiveTypes.Tag));
                break;
            }
            attributes.Clear();
          }

          // Text nodes become Text primitives without attributes; they are literal text that the
          // data line has to contain.
          if (txtReader.NodeType == XmlNodeType.Text)
          {
            switch (Part)
            {
              case Common.WPTemplateType.Header:
                headerTemplateCollection.Add(new TemplatePrimitives(txtReader.Value, null, TemplatePrimitiveTypes.Text));
                break;
              case Common.WPTemplateType.Body:
                bodyTemplateCollection.Add(new TemplatePrimitives(txtReader.Value, null, TemplatePrimitiveTypes.Text));
                break;
              case Common.WPTemplateType.Footer:
                footerTemplateCollection.Add(new TemplatePrimitives(txtReader.Value, null, TemplatePrimitiveTypes.Text));
                break;
            }
          }
        }
        txtReader.Close();
      }
      catch (Exception e)
      {
        Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessShablon, e);
        throw new Exception();
      }

      // The data file is read as Windows code page 1251.
      Encoding fileEncodung = Encoding.GetEncoding(1251);
      StreamReader sr = new StreamReader(fin, fileEncodung ?? Encoding.Default);

      string sInputString;
      try
      {
        // This first line is the one the header primitives are matched against.
        sInputString = sr.ReadLine();
      }
      catch (IOException)
      {
        throw new IOException();
      }
      catch (OutOfMemoryException)
      {
        throw new OutOfMemoryException();
      }
      catch (Exception)
      {
        throw new Exception();
      }


      // Every date tag consumes exactly as many characters as HeaderDateMask has, so dates in the
      // file must be written with fixed-width fields.
      int iDateTime_len = HeaderDateMask.Length;
      string sqrt = "";
      foreach (TemplatePrimitives item in headerTemplateCollection)
      {
        switch (item.Type)
        {
          case TemplatePrimitiveTypes.Text:
            // A Text primitive only has to occur somewhere in the line. The code then drops
            // item.Text.Length characters from the front. On a miss, the line's first characters
            // are logged beside the expected text and parsing stops with null.
            if (sInputString.IndexOf(item.Text) < 0)
            {
              Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessFile,
                sInputString.Substring(0, (sInputString.Length < item.Text.Length) ? sInputString.Length : item.Text.Length),
                item.Text);
              return null;
            }
            sInputString = sInputString.Substring(item.Text.Length);
            break;
          case TemplatePrimitiveTypes.Tag:
            switch (item.Text)
            {
              // The uncontrolled variant takes the date as written, with no future-date
              // correction.
              case "ReportDataTimeUnctrl":
              case "ReportDateTimeUnctrl":
                try
                {
                  sqrt = sInputString.Substring(0, iDateTime_len);
                  mDate = DateTime.ParseExact(sqrt, HeaderDateMask, null);
                }
                catch (Exception e)
                {
                  Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessDate3 + " Error(1):" + e);
                  return null;
                }
                sInputString = sInputString.Substring(iDateTime_len);
                break;
              case "ReportDataTime":
              case "ReportDateTime":
                try
                {
                  sqrt = sInputString.Substring(0, iDateTime_len);
                  mDate = DateTime.ParseExact(sqrt, HeaderDateMask, null);
                }
                catch (Exception e)
                {
                  Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessDate3 + " Error(2):" + e);
                  return null;
                }
                // Outside forecast mode, a date after now is logged and moved back one year. For
                // example, a date two days ahead of now becomes the same day one year earlier.
                if (!IsForecast)
                  if (mDate > DateTime.Now)
                  {
                    Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessDate, mDate);
                    Common.WWErrors.ToConsole(1, transportId, CommonResource.logProcessChangeDate, mDate.AddYears(-1));
                    mDate = mDate.AddYears(-1);
                  }
                sInputString = sInputString.Substring(iDateTime_len);
                break;
              case "ObjectID":
                // The object code runs up to the first ':'. If there is no ':', or the ':' is in
                // first position, the whole rest of the line is used.
                int i = sInputString.IndexOf(":");
                try
                {
                  if (i > 0)
                    sqrt = sInputString.Substring(0, i);
                  else
                    sqrt = sInputString;
                }
                catch (Exception)
                {
                  Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessCodObj,
                    mCodeCompany, sqrt, Path.GetFileName(fin.Name));
                  return null;
                }

                // ObjectIDCheck decides whether the code read is accepted for mCodeCompany. On
                // failure the file name is logged and parsing stops.
                if (!IPMaket.ObjectIDCheck(mCodeCompany, sqrt))
                {
                  Common.WWErrors.ToConsole(1, transportId, CommonResource.errProcessIdObj, mCodeCompany, sqrt,
                    Path.GetFileName(fin.Name));
                  return null;
                }
                // The cut uses the length of mCodeCompany, not the length of the text that was
                // read.
                sInputString = sInputString.Substring(mCodeCompany.Length);
                break;
              case "CRLF":
                try
                {
                  // CRLF in the header moves on to the next file line, so a header can span
                  // several lines. The body loop then starts with the line after it.
                  sInputString = sr.ReadLine();
                }
                catch (IOException)
                {
                  throw new IOException();
                }
                catch (OutOfMemoryException)
                {
                  throw new OutOfMemoryException();
                }
                catch (Exception)
                {
                  throw new Exception();
                }
                break;
            }
            break;
        }
      }

      // Once i_check is set to 1, no later line is parsed. j_check holds the index of the
      // primitive that follows the current tag.
      int i_check = 0;
      ParamList = new ArrayList();
      int j_check = 0;
      // parsedCount counts accepted rows. The blocks gated on it being zero set up shared layout
      // state, and they run on every row until one row is accepted.
      int parsedCount = 0;
      try
      {
        while ((sInputString = sr.ReadLine()) != null)
        {
          bool bError = false;
          MaketData thisMaketData = default(MaketData);
          // mCodeParam defaults to 1 and changes only through a Dr-style tag or a sign taken from
          // the values.
          thisMaketData.mCodeParam = 1;

          // myArry holds fider code parts by zone number 1 to 9; slot 0 is never filled by a zone.
          string[] myArry = new string[10];
          bool complexet_fider_code = false;
          if (i_check == 0)
          {
            foreach (TemplatePrimitives item in bodyTemplateCollection)
            {
              switch (item.Type)
              {
                case TemplatePrimitiveTypes.Text:
                  // Unlike in the header, a missing text marks just this line as bad, and the rest
                  // of the template is skipped for it.
                  if (sInputString.IndexOf(item.Text) < 0)
                  {
                    Common.WWErrors.ToConsole(2, transportId, CommonResource.errProcessDifElement, item.Text, sInputString);
                    bError = true;
                  }
                  else
                  {
                    sInputString = sInputString.Substring(item.Text.Length);
                  }
                  break;
                case TemplatePrimitiveTypes.Tag:
                  switch (item.Text)
                  {
                    // The code runs up to where the next primitive's text first appears, or to the
                    // end of the line when this tag is last. For example, with next text ';' and
                    // rest '0452;12.5', the code is '0452' and ';12.5' remains for the next
                    // primitive.
                    case "FiderGroupID":
                      j_check = bodyTemplateCollection.IndexOf(item) + 1;
                      if (j_check >= bodyTemplateCollection.Count)
                      {
                        sqrt = sInputString;
                        sInputString = "";
                      }
                      else
                      {
                        int i = sInputString.IndexOf(bodyTemplateCollection[j_check].Text);
                        if (i < 0)
                        {
                          Common.WWErrors.ToConsole(2, transportId, CommonResource.errProcessDifElement1, bodyTemplateCollection[j_check].Text, sInputString);
                          bError = true;
                          break;
                        }
                        sqrt = sInputString.Substring(0, i);
                        sInputString = sInputString.Substring(i);
                      }
                      // A zone attribute of 1 to 9 stores the part in that slot, to be joined
                      // later by MakeComplecatedCodeFider. A non-numeric zone is logged and the
                      // part dropped; other numbers drop it without a log.
                      if (item.Attribut.ContainsKey("zone"))
                      {
                        int j;
                        if (!int.TryParse(item.Attribut["zone"], out j))
                        {
                          Common.WWErrors.ToConsole(2, transportId, CommonResource.errProcessDifElement1, bodyTemplateCollection[j_check].Text, sInputString);
                          break;
                        }
                        if ((j < 10) && (j > 0))
                        {
                          myArry[j] = sqrt;
                          complexet_fider_code = true;
                        }
                      }
                      else
                      {
                        thisMaketData.mCodeFider = sqrt;
                      }
                      break;
                    // The character right before the next primitive's text is the Dr sign, and
                    // everything before that character is the fider code. For rest '10252;5.0' and
                    // next text ';', the code is '1025' and the sign is 2. When this tag is last,
                    // the line's final character is the sign.
                    case "FiderGroupID_Dr":
                      j_check = bodyTemplateCollection.IndexOf(item) + 1;
                      if (j_check < bodyTemplateCollection.Count)
                      {
                        int ifind = sInputString.IndexOf(bodyTemplateCollection[j_check].Text);
                        if (ifind < 0)
                        {
                          WWErrors.ToConsole(2, transportId, "Обнаружено несоответствие ожидаемого элемента реальному. Ожидался: '" + bodyTemplateCollection[j_check].Text + "'. Реальная строка: '" + sInputString + "'");
                          WWErrors.ToConsole(2, transportId, CommonResource.errProcessDifElement1, bodyTemplateCollection[j_check].Text, sInputString);
                          bError = true;
                          break;
                        }

                        thisMaketData.mCodeFider = sInputString.Substring(0, ifind - 1);
                        // This reads the item's own attributes, copied from its template tag.
                        if (!item.Attribut.ContainsKey("drfromsign") || !Convert.ToBoolean(item.Attribut["drfromsign"]))
                          if (!int.TryParse(sInputString.Substring(ifind - 1, 1), out thisMaketData.mCodeParam))
                          {
                            // A non-digit sign is logged with the record's one-based position and
                            // stored as -1; the line itself is not rejected for it.
                            WWErrors.ToConsole(1, transportId, CommonResource.errWrongDrSign, sInputString.Substring(ifind - 1, 1), (ParamList.Count + 1).ToString());
                            thisMaketData.mCodeParam = -1;
                          }
                        sInputString = sInputString.Substring(ifind);
                        break;
                      }
                      // This is the last-primitive case: the whole rest of the line except its
                      // final character becomes the code.
                      thisMaketData.mCodeFider = sInputString.Substring(0, sInputString.Length - 1);
                      if (!item.Attribut.ContainsKey("drfromsign") || !Convert.ToBoolean(item.Attribut["drfromsign"]))
                        if (!int.TryParse(sInputString.Substring(sInputString.Length - 1, 1), out thisMaketData.mCodeParam))
                        {
                          WWErrors.ToConsole(1, transportId, CommonResource.errWrongDrSign, sInputString.Substring(sInputString.Length - 1, 1), (ParamList.Count + 1).ToString());
                          thisMaketData.mCodeParam = -1;
                        }
                      sInputString = "";
                      break;
                    // Dr reads a one-character sign from the front of the rest; an empty rest
                    // rejects the line.
                    case "Dr":
                      if (sInputString.Length == 0)
                      {
                        bError = true;
                        break;
                      }
                      // With drfromsign true the sign character is still consumed, but it is not
                      // parsed.
                      if (!item.Attribut.ContainsKey("drfromsign") || !Convert.ToBoolean(item.Attribut["drfromsign"]))
                        if (!int.TryParse(sInputString[0].ToString(), out thisMaketData.mCodeParam))
                        {
                          WWErrors.ToConsole(1, transportId, CommonResource.errWrongDrSign, sInputString[0].ToString(), (ParamList.Count + 1).ToString());
                          thisMaketData.mCodeParam = -1;
                        }
                      sInputString = sInputString.Substring(1);
                      break;
                    // Autoread reads four values split by the devider attribute, or ':' by
                    // default. On the first row it also sets the layout to four channels, all in
                    // use.
                    case "Autoread":
                      if (item.Attribut.ContainsKey("rcode"))
                      {
                        int RCode1 = -1;
                        if (!int.TryParse(item.Attribut["rcode"], out RCode1))
                          WWErrors.ToConsole(1, transportId, CommonResource.errWrongTagAtribute, "rcode", "<Autoread>");
                        // RCode changes only when RCodeCheck accepts the value. A non-numeric
                        // rcode leaves RCode1 at 0, the value TryParse gives on failure, and that
                        // 0 is what gets checked.
                        if (MainVar.RCodeCheck(RCode1))
                          this.RCode = RCode1;
                        else
                          WWErrors.ToConsole(1, transportId, CommonResource.errWrongTagAtribute, "rcode(" + RCode1 + ")", "<Autoread>");
                      }
                      if (parsedCount == 0)
                      {
                        IntPeriod = 4; DataAllocMask = "1,1,1,1";
                      }
                      // The first data tag fixes TypeProcessData. A later tag of another data-set
                      // kind, in this row or any row, ends parsing with errTwoDataSet.
                      if (TypeProcessData == DBProcessTypeEnum.Undef) TypeProcessData = DBProcessTypeEnum.Autoread;
                      if (TypeProcessData != DBProcessTypeEnum.Autoread)
                      {
                        Common.WWErrors.ToConsole(1, transportId, CommonResource.errTwoDataSet);
                        return null;
                      }
                      string[] Tmparr = sInputString.Split(new string[] { item.Attribut.ContainsKey("devider") ? item.Attribut["devider"] : ":" }, StringSplitOptions.None);
                      // Fewer than four fields stops the whole parse, not just this line.
                      if (Tmparr.Length < 4)
                      {
                        Common.WWErrors.ToConsole(1, transportId, CommonResource.errStr4);
                        return null;
                      }
                      // Six slots are allocated, but only the first four are filled here.
                      thisMaketData.mParam = new AcceptibleValues[6];
                      for (int j = 0; j < 4; j++)
                      {
                        if (Tmparr[j] == "")
                        {
                          thisMaketData.mParam[j].Val = 0;
                          thisMaketData.mParam[j].IsDataPresent = false;
                        }
                        else
                        {
                          // A field that begins with '=' ends reading, so that slot and every
                          // later slot stay empty and not present.
                          if (Tmparr[j][0] == '=') break;
                          thisMaketData.mParam[j].Val = ValParsing(Tmparr[j], DecSeparator, ref thisMaketData.mParam[j].IsDataPresent);
                          // Only a negative result with IsDataPresent false counts as a parse
                          // error and rejects the line.
                          if ((thisMaketData.mParam[j].Val < 0) && !thisMaketData.mParam[j].IsDataPresent)
                          {
                            Common.WWErrors.ToConsole(2, transportId, CommonResource.errNumberParse, Tmparr[j]);
                            bError = true;
                          }
                        }
                      }
                      GetNextStr(transportId, bodyTemplateCollection, item, ref sInputString);
                      break;
                    // These sum tags read no values; they only pass the rest to GetNextStr.
                    case "SumGR":
                    case "SumGR1100":
                    case "SumGR125":
                      GetNextStr(transportId, bodyTemplateCollection, item, ref sInputString);
                      break;
                    // On the first row the interval count is set: 25 or 50 when
                    // GetDayLightSavingTime reports no changeover for mDate, otherwise 24 or 48.
                    // For that reason mDate needs to be read before this tag.
                    case "GR1_25":
                    case "GR1_50":
                      if (parsedCount == 0)
                      {
                        if (item.Attribut.ContainsKey("rcode"))
                        {
                          int RCode1 = -1;
                          if (!int.TryParse(item.Attribut["rcode"], out RCode1))
                            WWErrors.ToConsole(1, transportId, CommonResource.errWrongTagAtribute, "rcode", "<TAG_GR1_XX>");
                          if (MainVar.RCodeCheck(RCode1))
                            this.RCode = RCode1;
                          else
                            WWErrors.ToConsole(1, transportId, CommonResource.errWrongTagAtribute, "rcode(" + RCode1 + ")", "<TAG_GR1_XX>");
                        }
                        if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime(mDate, ARM.Config.Instance.IsUseDaylightSavingTime) == ARM.UI.EDayLightSavingType.None)
                          IntPeriod = (item.Text == "GR1_25") ? 25 : 50;
                        else
                          IntPeriod = (item.Text == "GR1_25") ? 24 : 48;
                      }

                      if (TypeProcessData == DBProcessTypeEnum.Undef) TypeProcessData = DBProcessTypeEnum.Graph;
                      if (TypeProcessData != Common.DBProcessTypeEnum.Graph)
                      {
                        Common.WWErrors.ToConsole(1, transportId, CommonResource.errTwoDataSet);
                        return null;
                      }
                      // Splitting with a count of IntPeriod yields at most IntPeriod pieces, and
                      // the last piece holds the rest of the line. For example, with IntPeriod 3,
                      // 'a:b:c:x' gives 'a', 'b' and 'c:x'.
                      string[] myValues = sInputString.Split(new string[] { item.Attribut.ContainsKey("devider") ? item.Attribut["devider"] : ":" }, IntPeriod, StringSplitOptions.None);
                      // Whatever text GetNextStr leaves in sInputString is treated as belonging to
                      // later primitives, and it is cut off the last value below.
                      sInputString = myValues[myValues.Count() - 1];
                      GetNextStr(transportId, bodyTemplateCollection, item, ref sInputString);
                      if (sInputString != string.Empty)
                      {
                        // The last value ends where that remaining text starts inside it.
                        int i = myValues[myValues.Count() - 1].IndexOf(sInputString);
                        myValues[myValues.Count() - 1] = myValues[myValues.Count() - 1].Substring(0, i);
                      }
                      else //В шаблоне не найдено будущих строковых элементов и в строке данных точно будет IntPeriod разделителей
                      {
                        myValues[myValues.Count() - 1] = myValues[myValues.Count() - 1].Split(new string[] { item.Attribut.ContainsKey("devider") ? item.Attribut["devider"] : ":" }, IntPeriod, StringSplitOptions.None)[0];
                      }
                      // With drfromsign true, the signs of the values give the Dr sign, and
                      // negative results are not checked as parse errors.
                      bool calckDateAndHalfHourInValue = item.Attribut.ContainsKey("drfromsign") ? Convert.ToBoolean(item.Attribut["drfromsign"]) : false;
                      int tmpCalckDate = 0;

                      thisMaketData.mParam = new AcceptibleValues[IntPeriod];


                      // On the winter-to-summer changeover date a row may carry fewer values. For
                      // example, with IntPeriod 48, a GR1_50 row of 46 values and allow_23_hours
                      // set gets two NullMask entries after its sixth value, which brings it to
                      // 48.
                      if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime(mDate, true) == ARM.UI.EDayLightSavingType.WinterToSummer)
                      {
                        if (myValues.Length < IntPeriod)
                        {
                          if (item.Attribut.Get("allow_23_hours", false))
                          {
                            // The insertion only happens when the row is exactly one or two
                            // values short of IntPeriod. Any other short row is left as it is
                            // and then reported as too short.
                            if (myValues.Length == (IntPeriod - (item.Text == "GR1_25" ? 1 : 2)))
                            {
                              myValues = myValues.Take(item.Text == "GR1_25" ? 3 : 6).Concat(item.Text == "GR1_25" ? new[] { NullMask } : new[] { NullMask, NullMask }).Concat(myValues.Skip(item.Text == "GR1_25" ? 3 : 6)).ToArray();
                            }
                          }
                        }
                      }

                      // A row still shorter than IntPeriod is logged, and its values are not read.
                      if (myValues.Length < IntPeriod)
                      {
                        WWErrors.ToConsole(1, transportId, CommonResource.errDifStr, IntPeriod, myValues.Length, sInputString);
                        break;
                      }

                      for (int j = 0; j < IntPeriod; j++)
                      {
                        if (myValues[j] == "")
                        {
                          thisMaketData.mParam[j].IsDataPresent = false;
                        }
                        else
                        {
                          thisMaketData.mParam[j].Val = ValParsing(myValues[j], DecSeparator, ref thisMaketData.mParam[j].IsDataPresent);
                          if (calckDateAndHalfHourInValue)
                          {
                            // The first present non-zero value fixes the sign: negative gives 2
                            // and positive gives 1. For values 0, 0, -3.5, 4 the result is 2. A
                            // row of only zeros keeps mCodeParam unchanged.
                            if ((tmpCalckDate == 0) && thisMaketData.mParam[j].IsDataPresent)
                            {
                              tmpCalckDate = thisMaketData.mParam[j].Val < 0 ? 2 : thisMaketData.mParam[j].Val > 0 ? 1 : 0;
                            }
                            if (tmpCalckDate != 0)
                              thisMaketData.mCodeParam = tmpCalckDate;
                          }
                          else
                            if ((thisMaketData.mParam[j].Val < 0) && !thisMaketData.mParam[j].IsDataPresent)
                            {
                              WWErrors.ToConsole(2, transportId, CommonResource.errNumberParse, myValues[j]);
                              bError = true;
                            }
                        }
                      }


                      break;
                    // ReSharper disable once RedundantCaseLabel
                    case "Autoread_all":
                    // ReSharper disable once RedundantCaseLabel
                    case "Autoread_zn1":
                    // ReSharper disable once RedundantCaseLabel
                    case "Autoread_zn2":
                    case "Autoread_zn3":
                      // On the first row each channel tag adds one to IntPeriod, and the mask is
                      // reset to all zeros when IntPeriod is still 0. Starting from 0, IntPeriod
                      // therefore becomes the number of channel tags, and a fifth tag fails with
                      // errMuchDS.
                      if (parsedCount == 0)
                      {
                        if (IntPeriod == 0)
                        {
                          DataAllocMask = "0,0,0,0";
                        }
                        if (IntPeriod >= 4)
                        {
                          WWErrors.ToConsole(1, transportId, CommonResource.errMuchDS);
                          return null;
                        }
                        ++IntPeriod;
                      }
                      if (TypeProcessData == DBProcessTypeEnum.Undef) TypeProcessData = DBProcessTypeEnum.Autoread;
                      if (TypeProcessData != DBProcessTypeEnum.Autoread)
                      {
                        Common.WWErrors.ToConsole(1, transportId, CommonResource.errTwoDataSet);
                        return null;
                      }
                      // The value ends where the next primitive's text begins. If the next
                      // primitive is a tag instead, i_check is set, and this line and every later
                      // line are skipped.
                      j_check = bodyTemplateCollection.IndexOf(item) + 1;
                      if (j_check < bodyTemplateCollection.Count)
                      {
                        if (bodyTemplateCollection[j_check].Type == TemplatePrimitiveTypes.Tag)
                        {
                          WWErrors.ToConsole(2, transportId, CommonResource.errProcessTag, bodyTemplateCollection[j_check].Text, sInputString);
                          i_check = 1;
                          break;
                        }
                        int i = sInputString.IndexOf(bodyTemplateCollection[j_check].Text);
                        if (i < 0)
                        {
                          WWErrors.ToConsole(2, transportId, CommonResource.errProcessDifElement1, bodyTemplateCollection[j_check].Text, sInputString);
                          bError = true;
                          break;
                        }
                        sqrt = sInputString.Substring(0, i);
                        sInputString = sInputString.Substring(i);
                      }
                      else
                      {
                        if (sInputString.Length >= 1)
                        {
                          sqrt = sInputString;
                        }
                        else
                        {
                          sqrt = "";
                        }
                        sInputString = "";
                      }
                      // All channel tags of one row share mParam, so only the first of them
                      // allocates it.
                      if (thisMaketData.mParam == null)
                        thisMaketData.mParam = new AcceptibleValues[6];
                      int intAutoreadChannel = 0;
                      switch (item.Text)
                      {
                        case "Autoread_all": intAutoreadChannel = 0; break;
                        case "Autoread_zn1": intAutoreadChannel = 1; break;
                        case "Autoread_zn2": intAutoreadChannel = 2; break;
                        case "Autoread_zn3": intAutoreadChannel = 3; break;
                      }
                      // Each channel in use sets its slot of DataAllocMask to 1. For example, with
                      // IntPeriod starting at 0, zn1 and zn3 give '0,1,0,1'.
                      if (parsedCount == 0)
                      {
                        string[] tmpx = DataAllocMask.Split(new char[] { ',' });
                        tmpx[intAutoreadChannel] = "1";
                        DataAllocMask = string.Join(",", tmpx);
                      }
                      if (sqrt == "")
                      {
                        thisMaketData.mParam[intAutoreadChannel].Val = 0;
                        thisMaketData.mParam[intAutoreadChannel].IsDataPresent = false;
                      }
                      else
                      {
                        // A value that starts with '=' leaves the channel empty and skips
                        // GetNextStr for this tag.
                        if (sqrt[0] == '=') break;
                        thisMaketData.mParam[intAutoreadChannel].Val = ValParsing(sqrt, DecSeparator, ref thisMaketData.mParam[intAutoreadChannel].IsDataPresent);
                        if ((thisMaketData.mParam[intAutoreadChannel].Val < 0) && !thisMaketData.mParam[intAutoreadChannel].IsDataPresent)
                        {
                          WWErrors.ToConsole(2, transportId, CommonResource.errNumberParse, sqrt);
                          bError = true;
                        }
                      }
                      GetNextStr(transportId, bodyTemplateCollection, item, ref sInputString);
                      break;
                    // A date in a data line resets mDate for this row and for the later ones, with
                    // the same future-date correction as in the header.
                    case "ReportDataTime":
                    case "ReportDateTime":
                      try
                      {
                        sqrt = sInputString.Substring(0, iDateTime_len);
                        mDate = DateTime.ParseExact(sqrt, HeaderDateMask, null);
                      }
                      catch (Exception e)
                      {
                        WWErrors.ToConsole(1, transportId, CommonResource.errProcessDate3 + " Error(3):" + e.ToString());
                        return null;
                      }
                      if (!IsForecast)
                        if (mDate > DateTime.Now)
                        {
                          WWErrors.ToConsole(1, transportId, CommonResource.errProcessDate, mDate);
                          WWErrors.ToConsole(1, transportId, CommonResource.logProcessChangeDate, mDate.AddYears(-1));
                          mDate = mDate.AddYears(-1);
                        }
                      sInputString = sInputString.Substring(iDateTime_len);
                      break;
                    case "CRLF":
                      // CRLF continues the same record on the next file line, so the outer loop
                      // does not read that line as a record of its own.
                      sInputString = sr.ReadLine();
                      break;
                  }
                  break;
              }
              if ((i_check == 1) || bError) break;
            }
            // A line is kept only if no primitive failed; zone parts are joined into the fider
            // code before the record is stored.
            if ((i_check == 0) && !bError)
            {
              if (complexet_fider_code)
                thisMaketData.mCodeFider = MakeComplecatedCodeFider(myArry);
              ParamList.Add(thisMaketData);
              parsedCount++;
            }
          }
        }
      }
      catch (IOException)
      {
        throw new IOException();
      }
      catch (OutOfMemoryException)
      {
        throw new OutOfMemoryException();
      }
      catch (Exception)
      {
        throw new Exception();
      }

      // For each record, the count of present values is passed with IntPeriod and mDate to
      // DataIntegrutyCheck. MPRConsolidation then merges these per-record results into dataResult.
      SMaketProcessingResult[] tmpRes = new SMaketProcessingResult[ParamList.Count];
      int n = 0;
      foreach (object item in ParamList)
      {
        Int32 iTmpCnt = 0;
        MaketData md = (MaketData)item;
        for (int k = 0; k < md.mParam.Length; k++)
        {
          if (md.mParam[k].IsDataPresent)
          {
            ++iTmpCnt;
          }
        }

        tmpRes[n++] = Program.dbManager.DataIntegrutyCheck(IntPeriod, iTmpCnt, mDate);

      }

      // CONSOLIDATION RESULT
      dataResult = Program.dbManager.MPRConsolidation(tmpRes);
      // The caller gets a new PMaketTemplate filled by Clone from this instance, not this instance
      // itself.
      return new PMaketTemplate().Clone(this);
    }

    /// <summary>
    /// Joins the non-null parts in slot order with '_' between them. Parts '12' in slot 1 and '7'
    /// in slot 3 give '12_7', and an array of only nulls gives an empty string.
    /// </summary>
    private string MakeComplecatedCodeFider(string[] inComplecatedCodeFiderArray)
    {
      string resultFiderCode = string.Empty;
      string spliter = string.Empty;
      foreach (var fiderPart in inComplecatedCodeFiderArray)
      {
        if (fiderPart != null)
        {
          resultFiderCode = resultFiderCode + spliter + fiderPart;
          spliter = Convert.ToString("_");
        }
      }
      return resultFiderCode;
    }
  }
}
