/*
 * Splits one feeder's row of values into one record per interval of 15, 30 or 60 minutes, each
 * holding a single value with its sort position and, when present, a date stepped to that
 * interval. The interval comes from the grouping type, or else from the nearest ancestor of the
 * working template part that carries one. The result is lazy: a counter shared by the filter and
 * the projection advances as elements are read, and records marked with int.MinValue are dropped
 * by the last filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ARM;
using Common;

namespace MailServer.Parser
{
    internal partial class PMaketTemplate : IPMaket
    {
        private enum TemplatePrimitiveTypes
        {
            Text = 0,
            Tag = 1
        }

        #region "ИПМакет Декодирование"

        private IEnumerable<FiderGrInfo> SplitByIntervals(FiderGrInfo f, string groupingType, TemplateWorkingPart workArr,
                                                          bool wo4950HalfHour, bool suppressEmptySummerHour, DateTime date)
        {
            var integr = 30;
            switch (groupingType)
            {
                case "Gr15":
                    integr = 15;
                    break;
                case "Gr30":
                    integr = 30;
                    break;
                case "Gr60":
                    integr = 60;
                    break;
                default:
                    var gr = workArr;
                    // Walks up the Parent chain to the first part grouped by Gr15, Gr30 or Gr60;
                    // if none is found the interval stays 30 minutes.
                    while (gr != null && gr.GroupingType != "Gr30" && gr.GroupingType != "Gr60" && gr.GroupingType != "Gr15")
                    {
                        gr = gr.Parent;
                    }
                    integr = gr?.GroupingType == "Gr15" ? 15 : gr?.GroupingType == "Gr60" ? 60 : 30;
                    break;
            }

            var currNum = 0;
            int count;
            // The slot just past the regular intervals (index 48, 24 or 96) holding data or text
            // means extra rows exist, so unless wo4950HalfHour is set the count grows: 50 instead
            // of 48 for 30 minutes, 25 instead of 24 for 60, 100 instead of 96 for 15.
            if (!wo4950HalfHour && (integr == 30 ? f.Val[48].DataPresent || (f.Val[48].StrVal != null) :
                                    integr == 60 ? f.Val[24].DataPresent || (f.Val[24].StrVal != null) :
                                    f.Val[96].DataPresent || (f.Val[96].StrVal != null))
            )
            {
                count = integr == 30 ? 50 : (integr == 60) ? 25 : 100;
            }
            else
            {
                count = integr == 30 ? 48 : (integr == 60) ? 24 : 96;
            }
            // For each element the filter runs before the projection, so it sees currNum before
            // the increment; elements past count are still iterated but skipped.
            return f.Val.Where(v => currNum < count).Select(v =>
            {
                var ansic = f;

                ansic.Grouping = new Dictionary<string, int>(f.Grouping);
                ansic.AddParams = new List<AddParam>(f.AddParams);

                var val = ansic.Val[currNum];
                // Each record gets a fresh value array whose only filled slot is index 0.
                ansic.Val = new SVal[ansic.ValLength];
                ansic.Val[0] = val;
                // With extra rows present they are moved up into the early positions and later
                // rows shift down, e.g. for 30 minutes indexes 0..7 keep their number, index 8
                // becomes 10, index 47 becomes 49, index 48 becomes 8 and index 49 becomes 9.
                var currSortNum = count == 50 || count == 25 || count == 100 ?
                    integr == 60 && currNum == 24 ? 4 :
                    integr == 30 && currNum == 48 ? 8 :
                    integr == 30 && currNum == 49 ? 9 :
                    integr == 15 && currNum == 96 ? 16 :
                    integr == 15 && currNum == 97 ? 17 :
                    integr == 15 && currNum == 98 ? 18 :
                    integr == 15 && currNum == 99 ? 19 :
                    currNum > (integr == 30 ? 7 : integr == 60 ? 3 : 15) ? currNum + (integr == 30 ? 2 : (integr == 60) ? 1 : 4) : currNum :
                    currNum;

                if (suppressEmptySummerHour)
                {
                    // Closes the gap left by the dropped rows, e.g. for 30 minutes index 8 becomes
                    // 6 and index 9 becomes 7; for 60 minutes index 4 becomes 3; for 15 minutes
                    // index 16 becomes 12.
                    currSortNum = currNum > (integr == 30 ? 6 : integr == 60 ? 3 : 12) ? currNum - (integr == 30 ? 2 : (integr == 60) ? 1 : 4) : currNum;
                }

                // The raw index goes into the SortNum parameter, while the grouping entry and
                // SortNum use the reordered position.
                ansic.AddParams.Add(new AddParam(groupingType, "SortNum", currNum, date));
                ansic.Grouping[groupingType] = currSortNum;
                ansic.SortNum = currSortNum;

                //только если нужно ставится фактическое значение даты с шагом

                var dt = ansic.AddParams.FirstOrDefault(p => (p.Grouping == "Dt") && (p.ValueDenom == "Dt"));
                if (!string.IsNullOrEmpty(dt.Grouping) && (dt.Value is DateTime))
                {
                    var newTime = (DateTime)dt.Value;
                    var minutes = 60 * 3;
                    ansic.AddParams.Remove(dt);


                    // Regular rows are offset by index times interval, e.g. 30-minute index 5
                    // gives +150 minutes; extra rows start at +180, then +195, +210 and +225 for
                    // the following ones.
                    dt.Value = newTime.AddMinutes((integr == 60 && currNum == 24) || (integr == 30 && currNum == 48) || (integr == 15 && currNum == 96) ? // Строчки сутки
                                minutes :
                               (integr == 30 && currNum == 49) ? minutes + 30 :
                               (integr == 15 && currNum == 98) ? minutes + 30 :
                               (integr == 15 && currNum == 97 ? minutes + 15 :
                               (integr == 15 && currNum == 99 ? minutes + 45 :
                            currNum * integr)));
                    // The old entry was removed above and the updated one is appended at the end
                    // of the list.
                    ansic.AddParams.Add(dt);
                }


                currNum++;
                // currNum has already been incremented, so this drops original indexes 6 and 7 for
                // 30 minutes, 3 for 60 minutes and 12 to 15 for 15 minutes.
                if (!suppressEmptySummerHour ||
                    !(integr == 30 && (currNum == 7 || currNum == 8) ||
                    integr == 60 && currNum == 4 ||
                    (integr == 15 && (currNum == 13 || currNum == 14 || currNum == 15 || currNum == 16)
                    ))
                ) return ansic;

                // Marker record removed by the following filter.
                return new FiderGrInfo { FiderId = int.MinValue, Dr = int.MinValue };
            }).Where(g =>
                (g.FiderId != int.MinValue) && (f.Dr != int.MinValue)
            );
        }

        #endregion
    }
}
