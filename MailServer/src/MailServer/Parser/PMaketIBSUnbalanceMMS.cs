/*
 * Parses a semicolon-separated file of unbalance tariff rows and writes them into ibs_tarif.
 * DoParsing checks the header, then turns each later line into a TariffValue or, when any field
 * fails, into a null placeholder, so ParamList keeps one entry per data row. AddToDataBase reads
 * that list back from the SMaketItem, logs the date range and zone names, and runs two
 * delete-then-insert commands per accepted row. Placeholders and failed commands both count
 * against the two writes expected per row.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Linq;
using ARM;
using Common;

namespace MailServer.Parser
{
    class PMaketIBSUnbalanceMMS:IPMaket
    {
        /// <summary>
        /// One accepted row; Zone is a 1-based position in Zones, Val comes from column 6 and Price
        /// from column 9.
        /// </summary>
        private class TariffValue
        {
            public int Zone { get; set; }
            public DateTime Dt { get; set; }
            public bool DirDown { get; set; }
            public double Val { get; set; }
            public double Price { get; set; }
        }
        public PMaketIBSUnbalanceMMS()
        {
            maket = MaketTypes.Meket_IBS_Unbalance_MMS;
        }

        /// <summary>
        /// Column 2 must match one of these names exactly, case included; its position plus one
        /// becomes Zone, so the first name gives 1 and the second gives 2.
        /// </summary>
        readonly string[] Zones = { "CA_UA_IPS", "CA_UA_BEI" };
        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            string[] Directions = { "Вниз", "Вгору" };
            StreamReader reader = new StreamReader(fin, Encoding.Default);
            string str;
            while ((str = reader.ReadLine()) != null)
            {
                string[] strSplit = str.Split(';');
                // Only the header is checked for 12 columns; a shorter data row raises an index
                // exception that ends parsing of the whole file.
                if (strSplit.Length < 12) throw new Exception(ARM.Properties.CommonResource.errWrongColumnsNumber);
                ParamList = new ArrayList();
                try
                {
                    while ((str = reader.ReadLine()) != null)
                    {
                        strSplit = str.Split(';');
                        TariffValue tVal = new TariffValue();
                        if (!Zones.Contains(strSplit[2]))
                        {
                            ParamList.Add(null);
                            continue;
                        }
                        tVal.Zone = Array.IndexOf(Zones, strSplit[2]) + 1;
                        DateTime dtPart = DateTime.MinValue;
                        DateTime dtHour;
                        // Column 3 gives the day and the text in column 4 before its first '-'
                        // gives the start time, so a start of 13:30 adds 13 hours 30 minutes to
                        // that day.
                        if (!DateTime.TryParseExact(strSplit[3], MainVar.cDT, null, System.Globalization.DateTimeStyles.None, out dtHour) ||
                            !DateTime.TryParseExact(strSplit[4].SplitRemoveEmpty('-')[0], MainVar.cTime, null, System.Globalization.DateTimeStyles.None, out dtPart))
                        {
                            ParamList.Add(null);
                            continue;
                        }
                        tVal.Dt = dtHour.AddHours(dtPart.Hour).AddMinutes(dtPart.Minute);
                        if (!Directions.Select(d => d.ToLower()).Contains(strSplit[5].ToLower()))
                        {
                            ParamList.Add(null);
                            continue;
                        }
                        tVal.DirDown = strSplit[5].ToLower() == Directions[0].ToLower();
                        // Keeps only digits, commas and periods, so "1 234,5 MWh" becomes
                        // "1234,5", a minus sign is lost, and a cell without digits reads as 0.
                        var act = string.Join(string.Empty, strSplit[6].ToCharArray().Where(ch => Char.IsDigit(ch) || ch == ',' || ch == '.')
                                                                                      .Select(ch => ch.ToString()).ToArray());
                        if (!double.TryParse(string.IsNullOrEmpty(act) ? "0" : act.ReplaceDecSeparator(""), out var doubleVal))
                        {
                            ParamList.Add(null);
                            continue;
                        }
                        tVal.Val = doubleVal;
                        var sum = string.Join(string.Empty, strSplit[9].ToCharArray().Where(ch => Char.IsDigit(ch) || ch == ',' || ch == '.')
                                                                                      .Select(ch => ch.ToString()).ToArray());
                        if(!double.TryParse(string.IsNullOrEmpty(sum) ? "0" : sum.ReplaceDecSeparator(""), out doubleVal))
                        {
                            ParamList.Add(null);
                            continue;
                        }
                        tVal.Price = doubleVal;
                        ParamList.Add(tVal);
                    }
                }
                catch (OverflowException)
                {
                    // Any failure ends parsing of the whole file; these three kinds are rethrown
                    // as new exceptions of the same kind and anything else as a plain Exception.
                    throw new OverflowException();
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException();
                }
                catch (FormatException)
                {
                    throw new FormatException();
                }
                catch (Exception)
                {
                    throw new Exception();
                }
                return new PMaketIBSUnbalanceMMS().Clone(this);
            }
            // An empty file yields null.
            return null;
        }

        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            int errCnt = 0;
            // Nulls from DoParsing pass through Cast and stay in taskData so they are counted
            // below.
            var taskData = maketItem.Maket.ParamList.Cast<TariffValue>().ToList();
            var nonNullData = taskData.Where(t => t != null).ToList();
            // Min, Max and the zone query run only when at least one row was accepted: Min and Max throw on an empty sequence, and "in ()" is not valid SQL.
            string dtStr = nonNullData.Count == 0 ? string.Empty : $"{nonNullData.Min(t => t.Dt):dd.MM.yyyy} - {nonNullData.Max(t => t.Dt):dd.MM.yyyy}";
            var zones = nonNullData.Count == 0 ? string.Empty : ARM.MainVar.localDM.GetStrObjectList(
                "SELECT name_param FROM sp_list WHERE denom = 'IBS_AREA' AND cast(val as integer) in ({0})", 
                string.Join(",", nonNullData.Select(t => t.Zone).Distinct().Select(z => z.ToString()).ToArray()));
            WWErrors.ToConsole(1, ARM.Program.dbManager.GetTransportByTaskId(taskId), taskId, false, string.Format(ARM.Properties.CommonResource.logIBSUnbalanceMMSMaketStarted, dtStr, zones));
            // Deleting first makes a repeated load replace a value rather than add a second row;
            // {0} fills comp_ref, {1} dt, {2} typetarif and {3} val.
            const string cmd = 
@"
DELETE FROM ibs_tarif WHERE comp_ref = {0} AND class_ref = 0 AND dt = {1} AND ish25 = 0 AND typetarif = {2};
INSERT INTO ibs_tarif (comp_ref, class_ref, dt, val, ish25, typetarif) VALUES ({0}, 0, {1}, {3}, 0, {2});";
            foreach (TariffValue val in taskData)
            {
                if (val == null)
                {
                    // A rejected row counts as two errors because each accepted row makes two
                    // writes, which keeps the percentage below on one scale.
                    errCnt += 2;
                    continue;
                }
                // Price is written under one pair of ids and Val under another, each chosen by
                // direction and by whether Zone is 1; any other zone takes the second id.
                int directionId = val.DirDown ? 35 : 36;
                int directionSumId = val.DirDown ? 42 : 41;
                int zoneId = val.Zone == 1 ? 1 : 3;
                int zoneSumId = val.Zone == 1 ? 8 : 9;
                if(!ARM.MainVar.localDM.ExecCommandNE(cmd, directionId, ARM.MainVar.DateToDateTimeFormat(val.Dt), zoneId, val.Price)) errCnt++;
                if (!ARM.MainVar.localDM.ExecCommandNE(cmd, directionSumId, ARM.MainVar.DateToDateTimeFormat(val.Dt), zoneSumId, val.Val)) errCnt++;
            }
            // Example: 10 rows with one rejected row and one failed write give errCnt 3, so the
            // percentage is 100 - 3/20*100 = 85; any error makes the code Error.
            SMaketProcessingResult processingResult = new SMaketProcessingResult()
            {
                DataPercentage = maketItem.Maket.ParamList.Count == 0 ? 0 : (100 - ((double)errCnt / (maketItem.Maket.ParamList.Count * 2)) * 100),                
                ReturnCode = errCnt > 0 ? eMaketReturnCode.Error : eMaketReturnCode.DataOk
            };
            return processingResult;
        }
    }
}
