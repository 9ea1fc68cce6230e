/*
 * Reads a monthly consumption file, where the header gives the month and each later line gives an
 * EIC code and a value, and loads those values per feeder. DoParsing stores the month in mDate and
 * one MaketData per usable line in ParamList, marking duplicates and unreadable values as absent
 * instead of dropping them. AddToDataBase resolves the codes to feeder ids through t_fiders and
 * passes each present value with a resolved code to Recalc for the whole month.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using ARM;
using Common;


namespace MailServer.Parser
{
    class PMaketMonthConsumption : IPMaket
    {
        public PMaketMonthConsumption()
        {
            maket = MaketTypes.Maket_MonthConsumption;
            IntPeriod = 1;
        }
        public PMaketMonthConsumption(MailTaskRecord task)
        {
            maket = MaketTypes.Maket_MonthConsumption;
            IntPeriod = 1;
            mCodeCompany = task.ObjectId;
        }
        public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
        {
            ParamList = new ArrayList();
            StreamReader reader = new StreamReader(file, Encoding.GetEncoding(1251) ?? Encoding.Default);
            const int firstValCol = 1;
            string str;
            int lineNum = firstValCol;
            while((str = reader.ReadLine()) != null) 
            {
                string[] first = str.Split(';');
                if (first.Length < 2) throw new Exception(ARM.Properties.CommonResource.errWrongColumnsNumber);
                if (!DateTime.TryParseExact(first[1].Trim(), ARM.MainVar.cMonth, null, System.Globalization.DateTimeStyles.None,
                            out DateTime mon)) throw new Exception("Не удалось распознать месяц");
                mDate = mon;
                try
                {
                    while((str = reader.ReadLine()) != null) 
                    {
                        lineNum++;
                        if (string.IsNullOrEmpty(str)) continue;
                        string[] lineSplitted = str.Split(';');
                        if(lineSplitted.Length < 2)
                        {
                            WWErrors.ToConsole(1, transportId, "Ошибка в строке {0} ({1})", lineNum, str);                            
                            continue;
                        }
                        string eic = lineSplitted[0].Trim();
                        MaketData maketData = new MaketData();
                        maketData.mCodeFider = eic;
                        maketData.mCodeParam = 1;
                        maketData.mParam = new AcceptibleValues[1] { new AcceptibleValues { IsDataPresent = true } };
                        // A repeated EIC is still added but with IsDataPresent false, so only its
                        // first occurrence reaches the database.
                        if(ParamList.Cast<MaketData>().Any(d => d.mCodeFider == eic))
                        {
                            WWErrors.ToConsole(1, transportId, "Строка {0}, повтор EIC-кода '{1}'", lineNum, eic);
                            maketData.mParam[0].IsDataPresent = false;
                        }
                        if (!double.TryParse(lineSplitted[1].Replace(" ", string.Empty).ReplaceDecSeparator(""), out maketData.mParam[0].Val))
                        {
                            WWErrors.ToConsole(1, transportId, "Строка {0}, не удалось распознать потребление - '{1}'", lineNum, lineSplitted[1]);
                            maketData.mParam[0].IsDataPresent = false;
                        }
                        ParamList.Add(maketData);
                    }
                }
                catch (Exception ex)
                {
                    WWErrors.ToConsole(1, transportId, ex.ToString());
                    throw ex;
                }
                // The parse result is always 100 percent and DataOk, even when rows were flagged
                // or skipped; the share actually written is worked out in AddToDataBase.
                dataResult = new SMaketProcessingResult()
                {
                    DataPercentage = 100.0,
                    ReturnCode = eMaketReturnCode.DataOk
                };
                return new PMaketMonthConsumption().Clone(this);
            }
            return null;
        }
        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            MailTaskRecord task = ARM.Program.dbManager.GetTaskById(taskId, mDate);
            var data = maketItem.Maket.ParamList.Cast<MaketData>().ToList();
            // Codes are quoted with single quotes doubled for the IN list; the lookup keeps only
            // codes matching exactly one feeder, so a code shared by two feeders or missing from
            // the table leaves its rows unwritten.
            var fiderEICs = ARM.MainVar.localDM.ExecQryNE("SELECT idfiders, eiccode FROM t_fiders WHERE eiccode in ({0})", 
                string.Join(", ", data.Select(d => "'" + (d.mCodeFider ?? string.Empty).Replace("'", "''") + "'"))).Rows.Cast<System.Data.DataRow>()
                   .Select(r => new { Id = Convert.ToInt32(r["idfiders"]), EIC = r["eiccode"]?.ToString() })
                   .ToLookup(f => f.EIC, f => f.Id)
                   .Where(gr => !string.IsNullOrEmpty(gr.Key) && gr.Count() == 1)
                   .ToDictionary(gr => gr.Key, gr => gr.First());
            var insertedFiders = data.Where(d => d.mParam[0].IsDataPresent && fiderEICs.ContainsKey(d.mCodeFider)).ToList();
            foreach (var d in insertedFiders)
            {
                // The period runs from mDate to the day before the same day of the next month, so
                // a month starting on the 1st is covered through its last day.
                Recalc.FillMeterConsumtionToSource(MainVar.localDM, fiderEICs[d.mCodeFider], fiderEICs[d.mCodeFider],
                    d.mCodeParam, d.mParam[0].Val, task.SourceType, task.SourceType,
                    mDate, mDate.AddMonths(1).AddDays(-1.0), MainVar.Rcode.FromMaketData, null);
            }
            // Example: 10 parsed rows of which 8 are written give 80 percent; DataOk needs at
            // least one written row.
            return new SMaketProcessingResult()
            {
                DataPercentage = data.Count == 0 ? 0 : (double)insertedFiders.Count / (double)data.Count * 100,
                ReturnCode = insertedFiders.Count > 0 ? eMaketReturnCode.DataOk : eMaketReturnCode.Error
            };
        }
}
}
