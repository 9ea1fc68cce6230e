/*
 * Writes feeder-group readings to an output text file in the layout set by a list of template
 * parts. A call writes the trimmed header first. If a grouping template or a
 * DATAHUB_TIME_SERIES_ALL tag is present, the body comes from DoDeParsingTemplate, after the
 * missing slots of a 25-hour day have been filled. Otherwise, for each feeder, the body tags are
 * turned into an object array and passed to the Body template as composite-format arguments. The
 * optional blank line and the footer follow. Number formatting relies on the class members
 * NullMask, ZeroMask, NumberMask and DecSeparator, shared by all helpers here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ARM;
using Common;

namespace MailServer.Parser
{
  partial class PMaketTemplate : IPMaket
  {

    /// <summary>
    /// Returns an empty string when str already occurs in origin, and str itself otherwise. For
    /// example, origin "ab;cd" with str "cd" gives "".
    /// </summary>
    public string IsThisStrExists(string origin, string str)
    {
      return origin.Contains(str) ? string.Empty : str;
    }

    #region вспомогательные функции

    /// <summary>
    /// Fills absent readings on the day the clock goes back, so that those slots print as zero with
    /// RCode 202 instead of NullMask. For integration 30 the zero-based slots 47–49 are filled, and
    /// for 60 slots 23–24. Present values are never touched, and any integration other than 30 or
    /// 60 changes nothing.
    /// </summary>
    private void FixEmpty25h(List<FiderGrInfo> fidersList, int integr)
    {
      if (integr == 0 || integr == 15)
        return;

      foreach (FiderGrInfo fider in fidersList)
      {
        switch (integr)
        {
          case 30:
            if (!fider.Val[47].DataPresent)
            {
              fider.Val[47].DataPresent = true;
              fider.Val[47].RCode = 202;
              fider.Val[47].Val = 0;
              fider.Val[47].RealVal = 0;
            }
            if (!fider.Val[48].DataPresent)
            {
              fider.Val[48].DataPresent = true;
              fider.Val[48].RCode = 202;
              fider.Val[48].Val = 0;
              fider.Val[48].RealVal = 0;
            }
            if (!fider.Val[49].DataPresent)
            {
              fider.Val[49].DataPresent = true;
              fider.Val[49].RCode = 202;
              fider.Val[49].Val = 0;
              fider.Val[49].RealVal = 0;
            }
            break;
          case 60:
            if (!fider.Val[23].DataPresent)
            {
              fider.Val[23].DataPresent = true;
              fider.Val[23].RCode = 202;
              fider.Val[23].Val = 0;
              fider.Val[23].RealVal = 0;
            }
            if (!fider.Val[24].DataPresent)
            {
              fider.Val[24].DataPresent = true;
              fider.Val[24].RCode = 202;
              fider.Val[24].Val = 0;
              fider.Val[24].RealVal = 0;
            }
            break;
        }
      }

    }

    #endregion

    #region DoDeParsing DoDeParsingCommon

    public void DoDeParsingCommon(List<FiderGrInfo> fidersList, DateTime date, StreamWriter newFile, bool wo4950HalfHour, int inTransport, 
      List<TemplateWorkingPart> inWorkingArray, ERoundType roundType, int roundPlace, bool suppressEmptySummerHour, bool suppressEmptyRows)
    {
      // A null list only logs a message, so not even the header or footer is written.
      if (fidersList == null)
      {
        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logNoData);
        return;
      }

      try
      {
        // вывод header, если он есть
        if (inWorkingArray.Any(x => x.TemplateType == WPTemplateType.Header))
        {
          // Trim removes only leading and trailing line-feed characters (0x0A). A header that is
          // empty after trimming is skipped.
          string header = inWorkingArray.First(x => x.TemplateType == WPTemplateType.Header).Template.Trim((char) 0xa);
          if (!string.IsNullOrEmpty(header))
            newFile.WriteLine(header);
        }

        // Иначе прописанные сутуации
        if (inWorkingArray.Any(x => x.TemplateType == WPTemplateType.C_Group) ||
            inWorkingArray.Any(x => x.ArgList.Any(y => y.Key == "DATAHUB_TIME_SERIES_ALL")))
        {
          if (ARM.MainVar.SummerToWinter(date))
          {
            // Gr60 takes priority over Gr30, and Gr30 over Gr15. Both 15 and "none" make
            // FixEmpty25h a no-op.
            int integration = inWorkingArray.Count(x => x.GroupingType == "Gr60") > 0 ? 60 :
                              inWorkingArray.Count(x => x.GroupingType == "Gr30") > 0 ? 30 :
                              inWorkingArray.Count(x => x.GroupingType == "Gr15") > 0 ? 15 : 0;
            FixEmpty25h(fidersList, integration);
          }
          newFile.Write(DoDeParsingTemplate(fidersList, inWorkingArray, "body", date, wo4950HalfHour, roundType, roundPlace, suppressEmptySummerHour, 
            suppressEmptyRows));
          // Once written, the tag lists of every part and its parent are emptied, so this
          // inWorkingArray no longer carries its tags after the call.
          foreach (TemplateWorkingPart templ in inWorkingArray)
          {
            templ.ArgList?.Clear();
            templ.Parent?.ArgList?.Clear();
          }
          GC.Collect();
        }
        else
        {
          // Прочее
          int ifider;
          ifider = 0;

          // The body template's tags define both the order of values in each row and the positions
          // that the Body format placeholders refer to.
          List<TagInfo> workTags = inWorkingArray.GetWorkingElem(WPTemplateType.Body, null).ArgList;

          #region получем размер массива записей

          foreach (FiderGrInfo fider in fidersList)
          {
            // The array starts with one slot per tag; each multi-value tag then adds its extra
            // slots. For example, tags DataDateTime and GR1_50 give 2 + 49 = 51 slots, matching 1
            // + 50 writes.
            int dimArray = workTags.Count;
            // дополнительно увеличиваем размер массива в зависимости от тэгов
            if (workTags.Any(a => a.Key == "GR1_50"))
              dimArray += 49;
            if (workTags.Any(a => a.Key == "Capacity1_50"))
              dimArray += 49;
            if (workTags.Any(a => a.Key == "GR1_25"))
              dimArray += 24;
            if (workTags.Any(a => a.Key == "GR1_100"))
              dimArray += 99;
            if (workTags.Any(a => a.Key == "Autoread"))
              dimArray += 4;
            if (workTags.Any(a => a.Key == "Autoread_all"))
              dimArray++;  // +1
            if (workTags.Any(a => a.Key == "Autoread_zn1"))
              dimArray++;  // +1
            if (workTags.Any(a => a.Key == "Autoread_zn2"))
              dimArray++;  // +1
            if (workTags.Any(a => a.Key == "Autoread_zn3"))
              dimArray++;  // +1
            if (workTags.Any(a => a.Key == "TechGR"))
            {
              int integration = workTags.First(a => a.Key == "TechGR").Options.Get("integration", 30);
              // With integration 30 this adds 60/30*25 − 1 = 49 slots, matching the 50 values the
              // TechGR case writes. With 15 it adds 99 slots, for 100 values.
              dimArray += 60 / integration * 25 - 1;

            }
            // Each GRVal_ tag adds one more slot on top of the one already counted by
            // workTags.Count.
            dimArray += workTags.Count(arg => arg.Key.StartsWith("GRVal_"));

            #endregion

            //формируем массив записей 
            object[] str = new object[dimArray];
            // ist is the next free slot. It advances only in tag order, so the template
            // placeholder {n} refers to the n-th value written.
            int ist = 0;

            foreach (TagInfo tag in workTags)
            {
              switch (tag.Key)
              {
                #region case

                case "DataDateTime":
                  // A feeder AddParam whose ValueDenom is "Dt" overrides the file date, and its
                  // Value is cast directly to DateTime.
                  DateTime dt = fider.AddParams.Any(p => p.ValueDenom == "Dt")
                    ? (DateTime)fider.AddParams.First(p => p.ValueDenom == "Dt").Value
                    : date;
                  string format = tag.Options?.Get("format", "HH:mm");
                  // The shift is applied after the optional UTC conversion. For example, 10:00
                  // with shift_minutes 30 and the default format gives "10:30".
                  int shiftMinutes = tag.Options.Get("shift_minutes", 0);
                  if (tag.Options.Get("UTC", false))
                    dt = dt.ToUniversalTime();
                  str[ist++] = dt.AddMinutes(shiftMinutes).ToString(format);
                  break;

                case "FiderGroupID":
                  str[ist++] = fider.CodeInMaket;
                  break;

                case "Capacity1_50":
                  for (int i = 0; i < 50; i++)
                  {
                    // Capacity values are doubled. A zero value uses ZeroMask, and a missing one
                    // is written as NullMask.
                    if (fider.Val[i].DataPresent)
                      str[ist++] = (fider.Val[i].Val * (tag.Key == "Capacity1_50" ? 2 : 1)).ToStringOur(fider.Val[i].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
                    else
                      str[ist++] = NullMask;
                  }
                  break;

                case "Autoread_all":
                  // Each Autoread_* key takes the zone value listed here; for example,
                  // Autoread_all reads Zn1.
                  str[ist++] = ZnProcessing(fider.Zn1);
                  break;

                case "Autoread_zn1":
                  str[ist++] = ZnProcessing(fider.Zn2);
                  break;

                case "Autoread_zn2":
                  str[ist++] = ZnProcessing(fider.Zn3);
                  break;

                case "Autoread_zn3":
                  str[ist++] = ZnProcessing(fider.Zn4);
                  break;

                case "Fider_Name":
                  str[ist++] = tag.Options.Get("transliterate", false) ? Common.TemplateParser.Transliterate(fider.FiderName) : fider.FiderName;
                  break;

                case "Node_Param":
                  string denom = tag.Options.Get("nodedenom", string.Empty);
                  // An empty or absent nodedenom option falls back to "FIDER".
                  denom = string.IsNullOrEmpty(denom) ? "FIDER" : denom;
                  string param = tag.Options.Get("paramname", string.Empty);
                  // The parameter is looked up first under the "n" prefix and then under "v"; the
                  // first one with a non-null value wins, and if neither has one an empty value is
                  // written.
                  AddParam ap = fider.AddParams.FirstOrDefault(p => p.ValueDenom == denom && p.NameDenom == "n" + param);
                  if (ap.Value != null)
                  {
                    str[ist++] = ap.Value.ToString();
                    break;
                  }
                  ap = fider.AddParams.FirstOrDefault(p => p.ValueDenom == denom && p.NameDenom == "v" + param);
                  if (ap.Value != null)
                  {
                    str[ist++] = ap.Value.ToString();
                  }
                  else
                    str[ist++] = string.Empty;
                  break;

                case "Dr":
                  bool ising = true;
                  // The optional In/Out lists remap the value by position. For example, In "1,2"
                  // with Out "A,B" turns Dr 2 into "B". A result of "0", or FromFiderGroupIdDr on
                  // a feeder without UseSufix, prints empty.
                  string hm = fider.Dr.ToString();
                  if (tag.Options != null)
                  {
                    string strt, strn;
                    if (tag.Options.Get("In", out strt) && tag.Options.Get("Out", out strn) && strt.Split(',').Contains(hm))
                      hm = strn.Split(',')[Array.IndexOf(strt.Split(','), hm)];
                    if (tag.Options.Get("FromFiderGroupIdDr", false) && !fider.UseSufix)
                      ising = false;
                  }
                  str[ist++] = !ising || hm == "0" ? string.Empty : hm;
                  break;

                case "SerialNum_bil":
                  str[ist++] = fider.SerialBilNumber;
                  break;

                case "EIC":
                  str[ist++] = fider.EICCode;
                  break;

                case "SumGR":
                case "SumGR1100":
                case "SumGR125":
                  // Every value, present or not, is formatted with NumberMask, passed through
                  // ReplaceDecSeparator("") and parsed back; values that do not parse count as 0.
                  // All three keys print the same total.
                  double sumVal = fider.Val.Select(e => double.TryParse(e.Val.ToStringOur(NumberMask).ReplaceDecSeparator(""), out double val) ? val : 0).Sum(e => e);
                  double zero = 0;
                  // Only sumVal matters here; zero is a throwaway first operand for
                  // RoundProcessing.
                  ARM.Program.dbManager.RoundProcessing(roundType, roundPlace, ref zero, ref sumVal);
                  str[ist++] = sumVal.ToStringOur(sumVal == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
                  break;

                case "SerialNum":
                  str[ist++] = fider.SerialNumber;
                  break;

                case "GR1_50":
                  for (int i = 0; i < 50; i++)
                  {
                    if (fider.Val[i].DataPresent)
                      str[ist++] = ((fider.Val[i].Val * (tag.Key == "Capacity1_50" ? 2 : 1))).ToStringOur(fider.Val[i].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
                    else
                      str[ist++] = NullMask;
                  }
                  break;

                case "GR1_25":
                  for (int i = 0; i < 25; i++)
                  {
                    if (fider.Val[i].DataPresent)
                      str[ist++] = fider.Val[i].Val.ToStringOur(fider.Val[i].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
                    else
                      str[ist++] = NullMask;
                  }
                  break;

                case "GR1_100":
                  for (int i = 0; i < 100; i++)
                  {
                    if (fider.Val[i].DataPresent)
                      str[ist++] = fider.Val[i].Val.ToStringOur(fider.Val[i].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
                    else
                      str[ist++] = NullMask;
                  }
                  break;

                case "Autoread":
                  str[ist++] = ZnProcessing(fider.Zn1);
                  str[ist++] = ZnProcessing(fider.Zn2);
                  str[ist++] = ZnProcessing(fider.Zn3);
                  str[ist++] = ZnProcessing(fider.Zn4);
                  break;

                case "TechGR":
                  int integr = workTags.First(a => a.Key == "TechGR").Options.Get("integration", 30);
                  // Prints 60/integr*25 consecutive slots: 50 for 30, 25 for 60 and 100 for 15.
                  for (int i = 0; i < 60 / integr * 25; i++)
                    str[ist++] = fider.Val[i].DataPresent ? fider.Val[i].Val.ToStringOur(fider.Val[i].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator) : NullMask;
                  break;

                case "DATAHUB_TIME_SERIES_ALL":
                  str[ist++] = MakeDataHubStructure(this.taskId, date);
                  break;

                default:
                  if (tag.Key.StartsWith("GRVal_"))
                  {
                    // The third underscore-separated part of the key is a 1-based slot number, so
                    // a third part of "49" reads slot 48.
                    int id = Convert.ToInt32(tag.Key.SplitRemoveEmpty('_')[2]) - 1;
                    // When wo4950HalfHour is false, the listed slots are printed as numbers even
                    // if they carry no data.
                    if (fider.Val[id].DataPresent || (!wo4950HalfHour && new[] { 24, 48, 49, 96, 97, 98, 99 }.Contains(id)))  // 24h, 49h, 50(Цел), 97, 98, 99, 100
                      str[ist++] = fider.Val[id].Val.ToStringOur(fider.Val[id].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
                    else str[ist++] = NullMask;
                  }
                  break;
                #endregion
              }
            }

            // str is passed as the params array of StreamWriter.Write, so the Body template is
            // treated as a composite format string.
            newFile.Write(inWorkingArray.FirstOrDefault(x => x.TemplateType == WPTemplateType.Body).Template, str);
            if (NeedLastDot)
              newFile.Write(":");

            // Rows are separated by line breaks, and the last row gets none. NeedCRAfterData can
            // add a break after it.
            if (++ifider < fidersList.Count)
              newFile.WriteLine("");
          }
        }
        if (NeedCRAfterData)
          newFile.WriteLine("");

        // вывод footer, если он есть
        if (inWorkingArray.Any(x => x.TemplateType == WPTemplateType.Footer))
          newFile.WriteLine(inWorkingArray.FirstOrDefault(x => x.TemplateType == WPTemplateType.Footer).Template);

      }
      catch (Exception ex)
      {
        // Any failure is rethrown as a plain Exception carrying only the original message.
        throw new Exception(ex.Message);
      }

    }
    #endregion

    #region Обработка зоны нет/нагр, обработка групп

    /// <summary>
    /// Negative zone values print as NullMask and zero prints with ZeroMask. Other values use
    /// NumberMask, with '.' replaced by DecSeparator.
    /// </summary>
    public string ZnProcessing(double inZn)
    {
      return inZn < 0 ? NullMask : inZn.ToStringOur(inZn == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator);
    }

    /// <summary>
    /// Zones in the code are separated by "__". A negative index returns the whole code. For
    /// example, "A__B" with index 1 gives "B", and with index 2 gives "".
    /// </summary>
    public string FiderGroupIdZoneGet(int inZoneIdx, string inCodeInMaket)
    {
      if (inZoneIdx < 0)
        return inCodeInMaket;
      string[] zns = inCodeInMaket.SplitRemoveEmpty("__");
      return zns.Count() <= inZoneIdx ? string.Empty : zns[inZoneIdx];
    }

    #endregion

    #region AddToDataBase

    public override SMaketProcessingResult AddToDataBase(int inTaskID, IPMaket.SMaketItem myIMaket)
    {
      // Delegates to the common routine, passing the maket's own TypeProcessData.
      return AddToDataBaseCommon(inTaskID, myIMaket, myIMaket.Maket.TypeProcessData);
    }

    #endregion

    #region hidden code
    
    private string MakeDataHubStructure(int taskId, DateTime dt)
    {
      // Returns the constant "OK" whatever the task and date.
      return "OK";
    }

    #endregion

    /// <summary>
    /// Holds one parsed template element with its text, type and attributes. The constructor copies
    /// the attribute dictionary, so later changes to the caller's dictionary do not reach the
    /// struct; a null dictionary stays null.
    /// </summary>
    private struct TemplatePrimitives
    {
      public TemplatePrimitiveTypes Type;
      public string Text;
      public Dictionary<string, string> Attribut;

      public TemplatePrimitives(string text, Dictionary<string, string> attribut, TemplatePrimitiveTypes type)
      {
        this.Attribut = attribut == null ? null : new Dictionary<string, string>(attribut);
        this.Text = text; this.Type = type;
      }
    }
  }
}
