/*
 * Builds one section of a document as text by filling a template part once per output row. Records
 * are first filtered by the grouping name, ordered, and gathered into a lookup keyed by SortNum;
 * each resulting group becomes one row. For every row, each tag in the part's ArgList adds one or
 * more values to an argument list, and the part's Template is then formatted with that list. A tag
 * with its own Grouping calls this method recursively with a sub-list and inserts the returned
 * text as a single argument. The row counter rowNum is shared across the loop and identifies which
 * time interval a row stands for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using ARM;
using System.Text;
using ARM.Properties;
using HtmlAgilityPack;

namespace MailServer.Parser
{
  /// <summary>
  /// Обработка шаблонов
  /// </summary>
  internal partial class PMaketTemplate : IPMaket
  {
    /// <summary>
    /// Построение документа по шаблону
    /// </summary>
    /// <param name="workingArray">Шаблон</param>
    /// <param name="grouping">Название группы в документе</param>
    /// <param name="date">Дата, для которой необходимо построить документ</param>
    /// <param name="wo4950HalfHour">Суммированные получасовки без получасовок/часовок с 49 по 50</param>
    /// <param name="roundType">Способ округления значений энергии</param>
    /// <param name="roundPlace">Точность округления значений энергии</param>
    /// <param name="suppressEmptyRows">Пропустить пустые строки в таблицах или записать в ячейку отсутствия данных</param>
    /// <returns>Документ</returns>
    private string DoDeParsingTemplate(IEnumerable<FiderGrInfo> fidersList, List<TemplateWorkingPart> workingArray, string grouping, DateTime date, bool wo4950HalfHour, ERoundType roundType,
      int roundPlace, bool suppressEmptySummerHour, bool suppressEmptyRows)
    {
      // Rows come from the body template or from the C_GROUP part whose type matches the
      // grouping.
      TemplateWorkingPart workArr = workingArray.GetWorkingElem(grouping == "body" ? WPTemplateType.Body : WPTemplateType.C_Group, grouping);
      // A leading '-' in Sort selects descending order. For example, "-GroupNum" gives sortDesc -1
      // and sort "GroupNum". A null Sort gives 1 and null.
      int sortDesc = workArr.Sort?.StartsWith("-") ?? false ? -1 : 1;
      string sort = workArr.Sort?.TrimStart('-');
      StringBuilder str = new StringBuilder();
      //перебираем все получасовки (обычно 50)
      int rowNum = 0;
      // For Grp, Gr, FGr and Fid, only records whose matching Filter flag is set are kept; other
      // groupings keep every record. The lookup key is SortNum in every branch, so records sharing
      // a SortNum form one row. A lookup enumerates its groups in the order their keys first
      // appear in the ordered sequence.
      foreach (IGrouping<int, FiderGrInfo> g in fidersList.Where(f => (grouping != "Grp" || f.FilterGroup) && (grouping != "Gr" || f.FilterGroup2) && (grouping != "FGr" || f.FilterGroup3) &&
        (grouping != "Fid" || f.FilterFider))
        .OrderBy(
        f => grouping == "Gr30" && rowNum < 50 ? "0" + f.Val[rowNum].Dt.ToString("HH:mm") :
          grouping == "Gr60" && rowNum < 24 ? "0" + f.Val[rowNum].Dt.ToString("HH:mm") :
          grouping == "Gr15" && rowNum < 96 ? "0" + f.Val[rowNum].Dt.ToString("HH:mm") :
          ((int)typeof(FiderGrInfo).GetField(sort ?? "SortNum").GetValue(f)).ToString()
        )
        .ThenBy(f =>
          (grouping == "Grp" ? f.GroupNum : 0) == 0 ? f.GroupNum :
          sortDesc * (grouping == "Grp" || sort != null ? f.GroupNum : 0)
        )
        .ThenBy(f => (grouping == "Gr" ? sortDesc == 1 ? f.GroupNum2 : int.MaxValue - f.GroupNum2 : 0) == 0 ? f.GroupNum2 :
          sortDesc * (grouping == "Gr" || sort != null ? f.GroupNum2 : 0))
        .ThenBy(f => (grouping == "FGr" ? sortDesc == 1 ? f.GroupNum3 : int.MaxValue - f.GroupNum3 : 0) == 0 ? f.GroupNum3 :
          sortDesc * (grouping == "FGr" || sort != null ? f.GroupNum3 : 0))
        .ThenBy(f => (grouping == "Fid" ? sortDesc == 1 ? f.GroupNum4 : int.MaxValue - f.GroupNum4 : 0) == 0 ? f.GroupNum4 : f.GroupNum4)
        .ToLookup(f => (grouping == "Fid" ? sortDesc == 1 ? f.SortNum : int.MaxValue - f.SortNum : 0) == 0 ? f.SortNum : f.SortNum
        , f => f)
        )
      {
        // Intervals past the regular day are dropped: rows 48–49 for Gr30, row 24 for Gr60 and
        // rows 96–99 for Gr15. They are dropped when the row's first value has no data or
        // wo4950HalfHour is set. With suppressEmptyRows, any time-grouped row without data is
        // dropped as well. rowNum still advances, so later rows keep their interval index.
        if (grouping == "Gr30" && ((rowNum == 48 || rowNum == 49) && (!g.First().Val[0].DataPresent || wo4950HalfHour)) ||
            grouping == "Gr60" && rowNum == 24 && (!g.First().Val[0].DataPresent || wo4950HalfHour) ||
            grouping == "Gr15" && ((rowNum == 96 || rowNum == 97 || rowNum == 98 || rowNum == 99) && (!g.First().Val[0].DataPresent || wo4950HalfHour)) ||
            ((grouping == "Gr30" || grouping == "Gr60" || grouping == "Gr15") && !g.First().Val[0].DataPresent && suppressEmptyRows))
        {
          rowNum++;
          continue;
        }
        // Arguments are collected in ArgList order and some tags add several (GR1_50 adds 50), so
        // placeholder indices in the template must follow that count.
        List<object> tempstr = new List<object>();
        FiderGrInfo fgr;
        int idParam;
        string critNode, param;
        int intVal;

        //перебираем все столбцы
        foreach (TagInfo tag in workArr.ArgList)
        {
          try
          {
            if (tag.Grouping != null) //вложенная группировка строится по своему шаблону
            {
              int intervalNum = 0;
              // For time groupings, each record is expanded into one record per value. Each new
              // record holds a single-element Val, and SortNum numbers all expanded records 0, 1,
              // 2… across the group. ToList fixes these numbers, because the recursive call and
              // subList.First() enumerate the list again and would otherwise increment intervalNum
              // further.
              IEnumerable<FiderGrInfo> subList = tag.Grouping.GroupingType != "Gr30" && tag.Grouping.GroupingType != "Gr60" && tag.Grouping.GroupingType != "Gr15"
                ? (IEnumerable<FiderGrInfo>)g
                : g.SelectMany(f => f.Val.Select(v =>
                {
                  // FiderGrInfo is a value type (it is used as FiderGrInfo?), so row is a copy,
                  // and replacing its Val does not alter the record in g.
                  FiderGrInfo row = f;
                  row.Val = new[] { v };
                  row.SortNum = intervalNum++;
                  return row;
                })).ToList();
              // Under a Dt grouping, the nested section uses the date stored in the first record's
              // AddParams entry named Dt. First throws if no such entry exists.
              DateTime subDate = grouping == "Dt" ? (DateTime)subList.First().AddParams.First(p => p.ValueDenom == "Dt").Value : date;
              tempstr.Add(DoDeParsingTemplate(subList, workingArray, tag.Grouping.GroupingType, subDate, wo4950HalfHour, roundType, roundPlace, suppressEmptySummerHour, suppressEmptyRows));
              continue;
            }

            // Single-valued tags below read from the group's first record.
            fgr = g.First();

            switch (tag.Key)
            {
              // Writes 100 quarter-hour values. A value without data becomes NullMask, except
              // indices 96–99 when wo4950HalfHour is false. Zero uses ZeroMask, other values use
              // NumberMask, and '.' is swapped for DecSeparator.
              case "GR1_100": //значения 1..100
              {
                for (int i = 0; i < 100; i++)
                {
                  SVal v = g.First().Val[i];
                  tempstr.Add(v.DataPresent || (!wo4950HalfHour && (i == 96 || i == 97 || i == 98 || i == 99)) ? 
                    ClassExtentions.ToStringOur(v.Val, v.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator) : NullMask);
                }
                break;
              }
              case "GR1_50": //получасовки 1..50
              // Capacity1_50 writes each half-hour value doubled, e.g. 1.5 is written as 3. GR1_50
              // writes the value unchanged. Indices 48–49 are the extra half-hours.
              case "Capacity1_50": //мощность по получасовкам 1..50
              {
                for (int i = 0; i < 50; i++)
                {
                  SVal v = g.First().Val[i];
                  tempstr.Add(v.DataPresent || (!wo4950HalfHour && (i == 48 || i == 49)) ? 
                    ClassExtentions.ToStringOur(v.Val * (tag.Key == "Capacity1_50" ? 2 : 1), v.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator) : NullMask);
                }
                break;
              }
              // Writes 25 hourly values; index 24 is the extra hour, written even without data
              // unless wo4950HalfHour is set.
              case "GR1_25": //часы 1..25
              {
                for (int i = 0; i < 25; i++)
                {
                  SVal v = g.First().Val[i];
                  tempstr.Add(v.DataPresent || (!wo4950HalfHour && i == 24) ? 
                    ClassExtentions.ToStringOur(v.Val, v.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator) : NullMask);
                }
                break;
              }
              default: //всякое остальное
              {
                switch (tag.Key)
                {
                  case "SortNum": //Sort number
                  {
                    // SortNum is zero-based; the written row number is one-based.
                    tempstr.Add(fgr.SortNum + 1);
                    break;
                  }
                  case "Fider_Name": //FiderName
                  {
                    tempstr.Add(tag.Options.Get("transliterate", false) ? TemplateParser.Transliterate(fgr.FiderName) : fgr.FiderName);
                    break;
                  }
                  // There are three modes. With eventname, the first value's text is written.
                  // Without onoff, Val[0].Val is summed over the group. With onoff, durations and
                  // percentages are computed for the day.
                  case "Journal":
                  {
                    if (tag.Options.Get("eventname", false))
                    {
                      tempstr.Add(fgr.Val[0].StrVal);
                    }
                    else if (!tag.Options.Get("onoff", false))
                    {
                      //если показываем фидера и группы фидеров
                      //при просмотре события по фидеру (на закладке фидеров) показываем данные по фидеру (и группам фидеров)
                      tempstr.Add((object)(g.Sum(f => f.Val[0].Val)));
                    }
                    else
                    {
                      // When the group mixes accounting types, NotDefined is used instead of the
                      // first record's type.
                      MainVar.FiderAccTypes currFiderType = g.Max(f => (int)f.FiderType) != g.Min(f => (int)f.FiderType) ? MainVar.FiderAccTypes.NotDefined : fgr.FiderType;
                      string journalType = tag.Options.Get("type", string.Empty);
                      // filter_fidertype is a comma list of numeric types, and non-integer items
                      // are dropped. For example, "10, x,20" gives [10, 20]. An empty list lets
                      // every record through typeFilter.
                      List<int> filterFiderTypes = tag.Options.ContainsKey("filter_fidertype")
                        ? tag.Options["filter_fidertype"].SplitRemoveEmpty(',').Where(t => int.TryParse(t.Trim(), out intVal)).Select(t => Convert.ToInt32(t.Trim())).ToList()
                        : new List<int>();
                      Func<FiderGrInfo, bool> typeFilter = f => filterFiderTypes.Count == 0 || filterFiderTypes.Contains((int)f.FiderType);
                      // Sums of Val[0].Val for Dr 1 (highTime) and Dr 2 (lowTime). They are
                      // treated as seconds when formatted below.
                      double highTime = g.Where(f => typeFilter(f) && f.Dr == 1).Sum(f => f.Val[0].Val);
                      double lowTime = g.Where(f => typeFilter(f) && f.Dr == 2).Sum(f => f.Val[0].Val);
                      // When the type's numeric value is 0, the count is read from RCode fields.
                      // With no filter it comes from Val[1]; otherwise Val[2] is added for type 10
                      // and Val[3] for type 20. For other types, it counts the distinct positive
                      // FiderIds that pass the filter.
                      int fiderCount = (int)currFiderType == 0
                        ? filterFiderTypes.Count == 0 ? fgr.Val[1].RCode : (filterFiderTypes.Contains(10) ? fgr.Val[2].RCode : 0) + (filterFiderTypes.Contains(20) ? fgr.Val[3].RCode : 0)
                        : g.Where(typeFilter).Where(f => f.FiderId > 0).Select(f => f.FiderId).Distinct().Count();
                      // date.AddDays(1) - date is always 86400 seconds, so three counted fiders
                      // give 259200. With a count of 0, the percentage divisions below yield NaN
                      // or infinity instead of throwing.
                      double fullTime = (date.AddDays(1) - date).TotalSeconds * fiderCount;
                      // For Technical accounting only lowTime is counted; otherwise high and low
                      // times are added.
                      double diffTime = lowTime + (currFiderType == MainVar.FiderAccTypes.Technical ? 0 : highTime);
                      TimeSpan span;
                      switch (journalType)
                      {
                        case "full_time":
                          // Hours come from TotalHours, so they can exceed 24, e.g. 259200 seconds
                          // is written as "72:00:00".
                          span = new TimeSpan(0, 0, (int)fullTime);
                          tempstr.Add(string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds));
                          break;
                        case "diff_time":
                          span = new TimeSpan(0, 0, (int)diffTime);
                          tempstr.Add(string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds));
                          break;
                        case "high_time":
                          span = new TimeSpan(0, 0, (int)highTime);
                          tempstr.Add(string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds));
                          break;
                        case "low_time":
                          span = new TimeSpan(0, 0, (int)lowTime);
                          tempstr.Add(string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds));
                          break;
                        case "diff_percent":
                          // Percentages are rounded to two places with midpoints away from zero,
                          // e.g. 43200 of 86400 gives 50.
                          tempstr.Add(Math.Round(diffTime / fullTime * 100, 2, MidpointRounding.AwayFromZero));
                          break;
                        case "high_percent":
                          tempstr.Add(Math.Round(highTime / fullTime * 100, 2, MidpointRounding.AwayFromZero));
                          break;
                        case "low_percent":
                          tempstr.Add(Math.Round(lowTime / fullTime * 100, 2, MidpointRounding.AwayFromZero));
                          break;
                        default:
                          tempstr.Add(string.Empty);
                          break;
                      }
                    }
                    break;
                  }
                  case "Postach":
                  case "CompanyInfo": //ТСО адрес и имя
                  case "OSR": //ОСР адрес и имя
                  {
                    // Each tag reads the AddParams entry of its own group (POSTACH, OSR or
                    // CompanyInfo) whose ValueDenom equals the type option, which defaults to
                    // "xeic".
                    string grp_tag = tag.Key == "Postach" ? "POSTACH" : (tag.Key == "OSR" ? "OSR" : "CompanyInfo");
                    string attrType = tag.Options.Get("type", "xeic");
                    object attr = fgr.AddParams.FirstOrDefault(p => p.Grouping == grp_tag && p.ValueDenom == attrType).Value;
                    tempstr.Add(attr);
                    break;
                  }
                  case "Dr": //тип сети
                  {
                    // In="0,1,2,3,4,5" Out="0,1,2,3,4,5"
                    string drres = fgr.Dr.ToString();
                    bool useSufix = true;
                    if (tag.Options != null)
                    {
                      string In, Out;
                      // In and Out are parallel comma lists that map by position. For example,
                      // In="1,2", Out="A,B" and Dr 2 give "B". An unmatched Dr is written
                      // unchanged.
                      if (tag.Options.Get("In", out In) && tag.Options.Get("Out", out Out) && In.Split(',').Contains(drres))
                        drres = Out.Split(',')[Array.IndexOf(In.Split(','), drres)];
                      bool useNet;
                      // With FromFiderGroupIdDr set, a record whose UseSufix is false gets an
                      // empty cell.
                      if (tag.Options.Get("FromFiderGroupIdDr", out useNet) && useNet && !fgr.UseSufix)
                        useSufix = false;
                    }
                    tempstr.Add(useSufix ? (object)drres : string.Empty);
                    break;
                  }
                  case "NEK_InOut":
                  {
                    // The directions come from the record's Grouping values NEK_IN and NEK_OUT,
                    // defaulting to 2 and 1. A Dr matching neither looks up the option with an
                    // empty key and falls back to an empty string.
                    int netIn = fgr.Grouping.TryGetValue("NEK_IN", out intVal) ? intVal : 2; //1 - NetOut, 2 - NetIn
                    int netOut = fgr.Grouping.TryGetValue("NEK_OUT", out intVal) ? intVal : 1;
                    tempstr.Add(tag.Options.Get(fgr.Dr == netIn ? "In" : fgr.Dr == netOut ? "Out" : string.Empty, string.Empty));
                    break;
                  }
                  case "FiderType": //Type account
                  {
                    // Commercial and Technical get localized text. Other types are written by enum
                    // name only when their numeric value is from -2 to 0 or falls within
                    // Subabonent..Generation; any other type gives an empty string.
                    MainVar.FiderAccTypes fiderTypeAccounting = g.Max(f => f.FiderType) != g.Min(f => f.FiderType) ? MainVar.FiderAccTypes.NotDefined : fgr.FiderType;
                    string strtme = fiderTypeAccounting == MainVar.FiderAccTypes.Commercial ? CommonResource.txtComAcc
                        : fiderTypeAccounting == MainVar.FiderAccTypes.Technical ? CommonResource.txtTechAcc
                        : (int)fiderTypeAccounting >= -2 && (int)fiderTypeAccounting <= 0 ||
                          fiderTypeAccounting >= MainVar.FiderAccTypes.Subabonent && fiderTypeAccounting <= MainVar.FiderAccTypes.Generation
                          ? fiderTypeAccounting.ToString()
                          : string.Empty;
                    tempstr.Add(strtme);
                    break;
                  }
                  case "EnergyType": //вид энергии
                  {
                    int kodenergy = (int)TemplateParser.GetEnergyType(fgr.Dr);
                    // The Out list is prefixed with a comma, so index 0 is empty and energy code 1
                    // maps to the first listed name. For example, Out="A,R" with code 2 gives "R".
                    // A code past the list is written as its number.
                    string[] data = tag.Options != null && tag.Options.Get("Out", out string s) ? ("," + s).Split(',') : new string[] { };
                    tempstr.Add(kodenergy < data.Length ? data[kodenergy] : kodenergy.ToString());
                    break;
                  }
                  case "Node_Param":
                  {
                    critNode = tag.Options.Get("nodedenom", string.Empty);
                    param = tag.Options.Get("paramname", String.Empty);
                    // Prefers a record that carries the current grouping key and reads its
                    // AddParams group named nodedenom, or the grouping itself when nodedenom is
                    // empty. Otherwise it falls back to the first record that has a NODE
                    // parameter. PrepPar formats the result, which may be null.
                    FiderGrInfo? fck = g.Cast<FiderGrInfo?>().FirstOrDefault(f => f.Value.Grouping.ContainsKey(grouping));
                    if (fck.HasValue)
                      tempstr.Add(tag.PrepPar(fck.Value.AddParams.FirstOrDefault(p => p.Grouping == (string.IsNullOrEmpty(critNode) ? grouping : critNode)).Value?.ToString()));
                    else
                    {
                      fck = g.Cast<FiderGrInfo?>().FirstOrDefault(f => f.Value.AddParams.Any(p => p.Grouping == "NODE"));
                      tempstr.Add(tag.PrepPar(fck.HasValue ?
                          fck.Value.AddParams.FirstOrDefault(p => p.Grouping == "NODE").Value?.ToString() : null));
                    }
                    break;
                  }
                  case "Qual_Param":
                  {
                    idParam = Convert.ToInt16(tag.Options["idparam"]); //параметр качества - показания
                    FiderQualityParam qualParam = g.First().QualityParamsList.FirstOrDefault(p => p.ParamId == idParam);
                    // A parameter with ParamId 0 and Dt MinValue is treated as absent and written
                    // as NullMask. continue then moves on to the next tag, skipping the GRVal_
                    // step below.
                    if (qualParam.ParamId == 0 && qualParam.Dt == DateTime.MinValue)
                    {
                      tempstr.Add(NullMask);
                      continue;
                    }
                    if (tag.Options.Get("paramname", false))
                      tempstr.Add(qualParam.Name);
                    else
                      tempstr.Add(tag.Options.Get("textbefore", string.Empty) + ClassExtentions.ToStringOur(qualParam.Val, qualParam.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator) +
                        tag.Options.Get("textafter", string.Empty));
                    break;
                  }
                  case "Autoread":
                  case "Autoread_all":
                  case "Autoread_zn1":
                  case "Autoread_zn2":
                  case "Autoread_zn3":
                  case "Autoread_diff":
                  {
                    //canal=1 in 4 (pl, mi, r+, r-) default=1
                    int chanal = tag.Options.Get("channel", Int32.MinValue);
                    FiderGrInfo val = chanal == int.MinValue ? fgr : g.Any(f => f.Grouping.ContainsKey(grouping)) ? g.First(f => f.Grouping.ContainsKey(grouping)) : new FiderGrInfo(0, 50) { Zn1 = -1, Zn2 = -1, Zn3 = -1, Zn4 = -1 };

                    bool useLastHour = tag.Options.Get("func", string.Empty) == "month" && tag.Options.Get("month_end", false); //использовать данные за последнюю получасовку/час
                    FiderGrInfo lastVal = new FiderGrInfo(0, 50);
                    if (useLastHour || tag.Key == "Autoread_diff")
                    {
                      // The end reading for a channel-less tag is the last record with the
                      // grouping key and SortNum 49; Last throws if there is none. With a channel,
                      // it is the last record of the same FiderId. For month_end, val itself is
                      // replaced by this end reading.
                      lastVal = chanal == int.MinValue ? g.Last(f => f.Grouping.ContainsKey(grouping) && f.SortNum == 49) : g.Any(f => f.Grouping.ContainsKey(grouping)) ? g.Last(f => f.Grouping.ContainsKey(grouping) && f.FiderId == val.FiderId) : new FiderGrInfo(0, 50) { Zn1 = -1, Zn2 = -1, Zn3 = -1, Zn4 = -1 };
                      if (useLastHour) //данные за последнюю получасовку
                        val = lastVal;
                    }
                    if (tag.Key == "Autoread")
                    {
                      // Autoread adds four columns, Zn1 to Zn4. The single variants are shifted by
                      // one: _all reads Zn1, _zn1 reads Zn2, _zn2 reads Zn3 and _zn3 reads Zn4.
                      tempstr.Add(ZnProcessing(val.Zn1));
                      tempstr.Add(ZnProcessing(val.Zn2));
                      tempstr.Add(ZnProcessing(val.Zn3));
                      tempstr.Add(ZnProcessing(val.Zn4));
                    }
                    else if (tag.Key == "Autoread_all")
                    {
                      tempstr.Add(ZnProcessing(val.Zn1));
                    }
                    else if (tag.Key == "Autoread_zn1")
                    {
                      tempstr.Add(ZnProcessing(val.Zn2));
                    }
                    else if (tag.Key == "Autoread_zn2")
                    {
                      tempstr.Add(ZnProcessing(val.Zn3));
                    }
                    else if (tag.Key == "Autoread_zn3")
                    {
                      tempstr.Add(ZnProcessing(val.Zn4));
                    }
                    else if (tag.Key == "Autoread_diff")
                    {
                      bool flagUseKoef = tag.Options.Get("usekoef", false);
                      // Consumption is the end reading minus the start reading of Zn1, optionally
                      // scaled. For example, (1250 − 1200) × Koef 40 = 2000.
                      double diff = (lastVal.Zn1 - val.Zn1) * (flagUseKoef ? val.Koef : 1.0); //фактор коэффициента
                      tempstr.Add(ClassExtentions.ToStringOur(diff, diff == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
                    }
                    break;
                  }
                  case "DataDateTime": //время
                  {
                    string format = tag.Options.Get("format", "HH:mm");
                    int shiftDays = tag.Options.Get("shift_days", 0);
                    int shiftMinutes = tag.Options.Get("shift_minutes", 0);
                    bool lastIsZeroOclock = tag.Options.Get("last_hour", string.Empty).IsIn("0", "00");
                    bool flagToUTC = tag.Options.Get("UTC", false);
                    // The base time is the first quality parameter's Dt when any exist. Otherwise
                    // it is the group's AddParams value Dt, falling back to the document date.
                    DateTime dataBaseDate = g.SelectMany(p => p.QualityParamsList).Count() > 0 ? g.SelectMany(p => p.QualityParamsList).FirstOrDefault().Dt : g.SelectMany(p => p.AddParams).ToList().Get((string)null, "Dt", date);
                    DateTime dt =
                      dataBaseDate.AddDays(shiftDays);
                    // One day is added only when some template part has an Autoread tag with
                    // dt_from_db and the shifted time is exactly midnight.
                    int shiftdaysDHFlag = !workingArray.Any(w => w.ArgList.Any(t => TemplateParser.Autoread_Tags.Contains(t.Key) && t.Options.Get("dt_from_db", false))) || dt.Hour + dt.Minute + dt.Second != 0 ? 0 : 1;
                    dt = dt.AddDays(shiftdaysDHFlag);
                    if (flagToUTC)
                      dt = dt.ToUniversalTime();
                    DateTime ndt = dt.AddMinutes(shiftMinutes);
                    // Minutes from the start of dt's day to the shifted time. From 1440 upward the
                    // hour is replaced by a computed literal, because the hour field of a DateTime
                    // would restart at 0.
                    TimeSpan ts = ndt - dt.Date;
                    int tsMinute = (int)ts.TotalMinutes;
                    if (tsMinute < 1440)
                      tempstr.Add(ndt.ToString(format));
                    else
                    {
                      if (lastIsZeroOclock)
                      {
                        // With last_hour 0 or 00, the hour wraps. For example, a shift to 1440
                        // minutes gives 1440/60%24 = 0, so "HH:mm" becomes "00:mm" and is written
                        // as "00:00".
                        tempstr.Add(ndt.ToString(format.Replace("H", "h").Replace("hh", (tsMinute / 60 % 24).ToString("D2")).Replace("h", (tsMinute / 60 % 24).ToString())));
                      }
                      else
                      {
                        // Otherwise the hour keeps counting. For example, 1440 minutes turns
                        // "HH:mm" into "24:mm", written as "24:00". The inserted digits pass
                        // through the format as literals.
                        tempstr.Add(ndt.ToString(format.Replace("HH", "hh").Replace("H", "h").Replace("hh", (tsMinute / 60).ToString()).Replace("h", (tsMinute / 60).ToString())));
                      }
                    }
                    break;
                  }

                  case "GRVal": //активная/реактивная энергия
                  {
                    if (g.First().Val[0].DataPresent)
                      tempstr.Add((object)g.First().Val[0].Val.ToStringOur(g.First().Val[0].Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
                    else
                      tempstr.Add(NullMask);
                    break;
                  }
                  case "SumGR":
                  case "SumGR1100":
                  case "SumGR125":
                  {
                    // Sums every value of every record in the group. RoundProcessing rounds sum
                    // through its ref argument before it is written.
                    double sum = g.Sum(d => d.Val.Sum(v => v.Val));
                    double zeroVal = 0.0;
                    Program.dbManager.RoundProcessing(roundType, roundPlace, ref zeroVal, ref sum);
                    tempstr.Add((sum == 0 ? ((double)0.0).ToStringOur(ZeroMask) : sum.ToStringOur(NumberMask)).Replace('.', DecSeparator));
                    break;
                  } 
                  case "SumGRAll":
                  {
                    // Same total as SumGR but without rounding.
                    double val = g.Sum(d => d.Val.Sum(v => v.Val));
                    tempstr.Add(val.ToStringOur(val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
                    break;
                  }
                  case "Rcode": //RCODE
                  {
                    // Uses the RCode of the first value that has data. With In and Out set, the
                    // code maps by position; unmatched codes take the default option, or "01" when
                    // that option is absent.
                    SVal val = fgr.Val.FirstOrDefault(v => v.DataPresent);
                    string strres = val.RCode.ToString();
                    string In, Out;
                    if (tag.Options.Get("In", out In) && tag.Options.Get("Out", out Out))
                      strres = In.Split(',').Contains(strres) ? Out.Split(',')[Array.IndexOf(In.Split(','), strres)] : tag.Options.Get("default", "01");
                    tempstr.Add((object)(strres));
                    break;
                  }
                  case "FiderGroupID":
                    tempstr.Add(g.First().CodeInMaket);
                    break;
                  case "EIC": //код
                    tempstr.Add(g.First().EICCode);
                    break;
                  case "EC_CustomerIDL":
                  case "EC_CustomerIDP":
                  {
                    // Splits one CustomerID between two columns. EC_CustomerIDL gets numeric IDs
                    // of up to 8 characters. EC_CustomerIDP gets longer IDs or non-numeric ones.
                    // For example, "12345678" goes to L, while "123456789" and "AB12" go to P. A
                    // missing ID gives an empty L and a null P.
                    FiderGrInfo? customer = g.Cast<FiderGrInfo?>().FirstOrDefault(f => f.Value.AddParams.Any(p => p.Grouping == "FIDER" && p.ValueDenom == "CustomerID"));
                    string customerId = customer.HasValue
                      ? customer.GetValueOrDefault().AddParams.FirstOrDefault(p => p.Grouping == "FIDER" && p.ValueDenom == "CustomerID").Value?.ToString()
                      : null;
                    bool isNumeric = ulong.TryParse(customerId, out ulong numericId);
                    tempstr.Add(tag.Key == "EC_CustomerIDL"
                      ? customerId?.Length > 8 ? string.Empty : isNumeric ? customerId : string.Empty
                      : customerId?.Length > 8 ? customerId : isNumeric ? string.Empty : customerId);
                    break;
                  }
                  case "SerialNum": //Серийный номер
                    tempstr.Add(g.First().SerialNumber);
                    break;
                  //ф306
                  case "SerialNum_bil": //Серийный номер счетчика по которому взято потребление
                    tempstr.Add(g.First().SerialBilNumber);
                    break;
                  case "ScriptResult": //результат выполнения скрипта
                  {
                    if (tag.Options.Get("script_name", false))
                    {
                      // StrVal holds lines: the first is the script name and the second is the
                      // error description. Val selects the priority text: 0 low, 1 middle, 2 high.
                      tempstr.Add(g.First().Val[0].StrVal.SplitRemoveEmpty(Environment.NewLine)[0]);
                    }
                    else
                    {
                      if (tag.Options.Get("error_descr", false))
                      {
                        string[] strs = g.First().Val[0].StrVal.SplitRemoveEmpty(Environment.NewLine);
                        tempstr.Add(strs.Length > 1 ? strs[1] : string.Empty);
                      }
                      else
                      {
                        if (tag.Options.Get("priority_name", false))
                        {
                          switch (g.First().Val[0].Val)
                          {
                            case 0: tempstr.Add(CommonResource.cScriptErrorPriorityLow); break;
                            case 1: tempstr.Add(CommonResource.cScriptErrorPriorityMiddle); break;
                            case 2: tempstr.Add(CommonResource.cScriptErrorPriorityHigh); break;
                            default: tempstr.Add(string.Empty); break;
                          }
                        }
                        else
                        {
                          if (tag.Options.Get("count", false))
                            tempstr.Add(g.Count());
                          else
                            tempstr.Add(g.First().Dr);
                        }
                      }
                    }
                    break;
                  }
                  case "Meter_Type":
                  {
                    tempstr.Add(g.First().MeterTypeName);
                    break;
                  }
                  case "Koef":
                  {
                    tempstr.Add(g.First().Koef);
                    break;
                  }
                  case "DATAHUB_TIME_SERIES_ALL":
                    {
                      // Uses only the taskId member and the document date, not the current group.
                      tempstr.Add(MakeDataHubStructure(taskId, date));
                      break;
                    }
                }
              }
              break;
            }

            // Keys take the form GRVal_<step>_<n>, e.g. "GRVal_30_7" reads index 6. They match no
            // case in the switch above, so only this block writes them.
            if (tag.Key.StartsWith("GRVal" + "_"))
            {
              string[] pseq = tag.Key.SplitRemoveEmpty("_");
              int index = Convert.ToInt32(pseq[2]) - 1;
              if (suppressEmptySummerHour)
              {
                int singleskit = Convert.ToInt32(pseq[1]);
                // With suppressEmptySummerHour, indices past the first 3 hours, 6 half-hours or 12
                // quarter-hours are shifted forward by 1, 2 or 4 values. For example, GRVal_60_4
                // reads index 4 instead of 3.
                index = index <= (singleskit == 60 ? 2 : singleskit == 30 ? 5 : 11) ? index : index + (singleskit == 60 ? 1 : singleskit == 30 ? 2 : 4);
              }
              SVal val = g.FirstOrDefault().Val[index];
              if (val.DataPresent) //соответствие тега таблице и номеру получасовки
                tempstr.Add(val.Val.ToStringOur(val.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
              else
                tempstr.Add(NullMask);
            }
          }
          catch (Exception exError)
          {
            throw exError;
          }
        }
        rowNum++; //следующий номер строки
        // String.Format placeholders index the collected arguments. A placeholder beyond the
        // number of collected arguments throws FormatException.
        str.AppendFormat(workArr.Template, tempstr.ToArray());
      }
      string retval = str.ToString();
      str = null;
      return retval;
    }
  }
}
