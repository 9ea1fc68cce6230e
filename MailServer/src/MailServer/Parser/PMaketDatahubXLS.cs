/*
 * Reads a monitoring spreadsheet into per-feeder rows of hourly values and writes them to the data
 * tables. DoParsing opens the workbook through the table editor and takes the start time from the
 * first header cell. It counts the header cells to size each row and resolves each row's EIC code
 * and channel to a feeder id and graph type, collecting the items in ParamList with mDate as the
 * start hour. AddToDataBase walks those items and turns each value into one hourly record or two
 * half-hour records, depending on the graph type. It then sends one batch per item and
 * recalculates that feeder's 30-minute data over the hours the item covers.
 */
using System;
using System.Globalization;
using System.IO;
using ARM;
using Common;
using Office;

namespace MailServer.Parser
{
    /// <summary>
    ///     Парсер файла макета DATAHUP Колдова Excel формат (SmartGrid DATAHUB Ответ на запрос GetMonitoring).
    /// </summary>
    internal class PMaketDatahubXLS : IPMaket
    {
        public PMaketDatahubXLS()
        {
            maket = MaketTypes.Maket_DATAHUB_XLS;
        }

        /// <summary>
        /// Copies the task's date mask, number mask and decimal separator into the inherited
        /// parsing settings.
        /// </summary>
        public PMaketDatahubXLS(MailTaskRecord task) : this()
        {
            HeaderDateMask = task.DateMask;
            NumberMask = task.NumberMask;
            DecSeparator = task.DecimalSeparator;
        }

        /// <summary>
        ///     Разбор макета.
        /// </summary>
        /// <param name="file">Файл.</param>
        /// <param name="dataResult">Результат разбора макета.</param>
        /// <param name="transportId">Ид. обр. транспортного соединения.</param>
        /// <returns>Структурированный объект макета или null.</returns>
        public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
        {
            var currentLineNumber = 0;
            var excelHelp = Office.ATableDocument.GetInstance();
            // Without a table editor instance the failure is logged and null is returned before
            // the file is opened.
            if (excelHelp == null)
            {
                WWErrors.ToConsole((int) ConstantFileNameFlags.FileLog,
                    transportId, ARM.Properties.CommonResource.mTableEditorErr,
                    currentLineNumber,
                    "Зайшли в функцію парсінгу Ексель файлу!");
                return null;
            }
            // The workbook is opened before the try block. The finally block closes and releases
            // it whether parsing succeeds or throws, and since there is no catch, any exception
            // still reaches the caller.
            excelHelp.Create(file.Name, Office.ConstantFileNameFlags.Excel);
            try
            {
            ParamList = new System.Collections.ArrayList();
            // The header strip is read once; its cells are addressed as [n,1] with n counting
            // along the strip, the same way the per-row ranges below are indexed.
            var ColComm = excelHelp.GetRangeValues(1, 11, 1, 900);
            string HDate = ColComm[1, 1].ToString();
            // The last six characters of the first header cell are cut off, and the rest must
            // match dd.MM.yyyy HH:mm exactly, otherwise ParseExact throws out of DoParsing.
            HDate = HDate.Remove(HDate.Length - 6);


            WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog,
                transportId, "Початкова дата дата: " + HDate,
                currentLineNumber, "");

            mDate = DateTime.ParseExact(HDate, "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);

            // cdate ends as the position of the first header cell that is empty or shorter than
            // four characters, e.g. 25 when cells 1 to 24 hold timestamps. If no such cell appears
            // among the first 870, cdate stays 0 and every row gets an empty value array.
            int cdate = 0;
            for (int i = 1; i <= 870; i++)
            {
                object res = ColComm[i, 1];
                if (res == null)
                {
                    cdate = i;
                    break;
                }
                else if (res.ToString().Length < 4)
                {
                    cdate = i;
                    break;
                }
            }
            // Data rows start at sheet row 2; the scan stops at the first row whose EIC cell is
            // empty or at most two characters long, or after 601 rows.
            for (int row = 0; row <= 600; row++)
            {
                var pars = excelHelp.GetRangeValues(2 + row, 2, 2 + row, cdate + 10);
                object Num = pars[1, 1];
                if (Num == null)
                    break;
                string numStr = Num.ToString(); // Код EIC
                if (numStr.Length <= 2)
                    break;
                // The eighth cell of the row names the channel: text containing "При" selects
                // channel 1, anything else channel 2.
                string chanel = pars[8, 1].ToString(); 
                int type = 2;
                if (chanel.Contains("При"))
                {
                    type = 1;
                }

                Int64 check2 = 0;
                int check = 0;
                string EIC = numStr;
                // Single quotes are doubled so the EIC can sit inside the quoted SQL literal of
                // the lookups below.
                string eicSql = EIC.Replace("'", "''");
                // The feeder type decides how the id is found. Type 10 yields an id only for
                // channel 1, and type -2 needs the feeder whose calcdatadr equals the channel. Any
                // other type leaves check2 at 0, so the row is logged as not found.
                check = MainVar.localDM.GetNumberNE("select idtypefider from t_fiders where eiccode = '{0}' ", eicSql);
                if (check == 10) // out
                {
                    if (type == 1) check2 = MainVar.localDM.GetNumberNE("select idfiders from t_fiders where eiccode = '{0}' ", eicSql);
                }
                else if (check == -2)//in
                {
                    check2 = MainVar.localDM.GetNumberNE("select idfiders from t_fiders where eiccode = '{0}'  and calcdatadr = {1}", eicSql, type);
                }

                if (check2 > 0)
                {

                    // The graph type of the meter with no end date goes into mCodeFider;
                    // AddToDataBase treats "50" as hourly and any other value as half-hourly.
                    long type_gr = MainVar.localDM.GetNumberNE("select idgrcom from t_schet where idfiders = {0} and dt_end is null", check2);
                    WWErrors.ToConsole(1, transportId, $"Знайдено фідер({check}): " + EIC + " канал:" + type + " тип графіку:" + type_gr, row, "");
                    IPMaket.MaketData DataMaket = new IPMaket.MaketData();
                    DataMaket.mSerial = check2;
                    DataMaket.mCodeParam = type;
                    DataMaket.mCodeFider = type_gr.ToString();
                    // The array has cdate slots, and values come from cells 10 to cdate+8 into
                    // slots 0 to cdate-2; with cdate 25, cells 10..33 fill slots 0..23.
                    DataMaket.mParam = new IPMaket.AcceptibleValues[cdate];
                    for (int i = 1; i < cdate; i++)
                    {
                        object res = pars[9 + i, 1];

                        // Only numbers and text are parsed, after the decimal separator is
                        // normalised. Any other value, or text that fails to parse, is logged and
                        // marked absent, so that hour is skipped on saving.
                        if (res is double || res is int || res is string)
                        {
                            double resval;
                            if (double.TryParse(res.ToString().Trim().ReplaceDecSeparator(""), out resval))
                            {
                                DataMaket.mParam[i - 1].Val = resval;
                                DataMaket.mParam[i - 1].IsDataPresent = true; //массив SSmoData
                                continue;
                            }
                        }

                        WWErrors.ToConsole(1, transportId,
                            "Ошибка преобразования флоат: " + i + "," + row, 0, "");
                        DataMaket.mParam[i - 1].IsDataPresent = false;
                    }

                    ParamList.Add(DataMaket);
                }
                else
                {
                    WWErrors.ToConsole(1, transportId, "Не найден счетчик с таким EIC кодом в базе: " + EIC + " канал:" + type, row, "");
                    continue;
                }
            }

            }
            finally
            {
                excelHelp.Close();
                excelHelp.Release();
            }

            // The parsed state is handed back through Clone on a new PMaketMoldovaXLS rather than
            // as this instance.
            return new PMaketMoldovaXLS().Clone(this);
        }


        /// <summary>
        /// Метод для добавления значений макета в базу данных.
        ///  </summary>
        /// <param name="inTaskIDetData">Id задания.</param>
        /// <param name="myIMaket">Макет.</param>
        /// <returns>Результат разбора диных файла стула.</returns>
        public override SMaketProcessingResult AddToDataBase(int inTaskIDetData, SMaketItem myIMaket)
        {
            var SQLCollector = new System.Text.StringBuilder(); //Собираем все запросы и отправляем разом
            var WorkStatus = 102; //Чтение из внешней системы

            var task = Program.dbManager.GetTaskById(inTaskIDetData, myIMaket.Maket.mDate);

            int TypeTZCode = 29;

            // For each item d1 restarts at mDate and advances one hour per slot, even for slots
            // without data, so slot k always lands at mDate plus k hours.
            foreach (var IMaketDataLocal in myIMaket.Maket.ParamList)
            {
                var d1 = myIMaket.Maket.mDate;

                var idFider = ((IPMaket.MaketData)IMaketDataLocal).mSerial;
                var cParam = ((IPMaket.MaketData)IMaketDataLocal).mCodeParam;

                // The batch is cleared per item, so each item's inserts go out in a request of
                // their own.
                SQLCollector.Clear();
                foreach (IPMaket.AcceptibleValues value in ((IPMaket.MaketData)IMaketDataLocal).mParam)
                {
                    var flagCount = 0;

                    if (value.IsDataPresent)
                    {
                        var SqlDt = d1;
                        var dVal = value.Val;

                        if (((IPMaket.MaketData)IMaketDataLocal).mCodeFider == "50")
                        {
                            // Hourly graphs store the value unchanged with interval number hour+1,
                            // e.g. 1 for the slot at 00:00 and 24 for 23:00.
                            int hour = d1.Hour + 1;

                            SQLCollector.Append(MainVar.MakeExecSQL("addtodata",
                                $"{idFider}, '{SqlDt.ToString(MainVar.cDTime)}', {dVal}, 1, 1, {cParam}, {TypeTZCode}, {flagCount}, 255, {WorkStatus}, {hour}") + ";");
                        }
                        else
                        {
                            // Other graphs split the hourly value into equal halves at :00 and
                            // :30, numbered 2h+1 and 2h+2; e.g. 10 at 03:00 becomes 5 at 03:00
                            // (interval 7) and 5 at 03:30 (interval 8).
                            dVal = value.Val / 2d;

                            int half_hour = d1.Hour * 2 + 1;

                            SQLCollector.Append(MainVar.MakeExecSQL("addtodata",
                                $"{idFider}, '{SqlDt.ToString(MainVar.cDTime)}', {dVal}, 1, 1, {cParam}, {TypeTZCode}, {flagCount}, 255, {WorkStatus}, {half_hour}") + ";");
                            half_hour++;

                            SqlDt = d1.AddMinutes(30);

                            SQLCollector.Append(MainVar.MakeExecSQL("addtodata",
                                $"{idFider}, '{SqlDt.ToString(MainVar.cDTime)}', {dVal}, 1, 1, {cParam}, {TypeTZCode}, {flagCount}, 255, {WorkStatus}, {half_hour}") + ";");
                        }

                    }

                    d1 = d1.AddMinutes(60);
                }

                if (SQLCollector.Length > 0)
                {
                    WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, inTaskIDetData,
                        "AddToD_GR->dm.ExecCommand(TmpSQLCollector) Start SQL request: " + SQLCollector);
                    Program.dbManager.UseRequest(SQLCollector.ToString());
                    WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, inTaskIDetData,
                        "AddToD_GR->dm.ExecCommand(TmpSQLCollector) Finish SQL request");
                }

                // The 30-minute data is recalculated from mDate to d1, which by now lies one hour
                // past the last slot; this runs even when no value was inserted.
                Recalc.CopyGrToGr30(false, MainVar.localDM, Convert.ToInt32(idFider), myIMaket.Maket.mDate, d1); //пересчитываем обороты, чтобы поставить 30 мин данные в ТИ
            }

            // Success is reported unconditionally, because unusable values were already dropped
            // during parsing.
            return new SMaketProcessingResult {DataPercentage = 100, ReturnCode = eMaketReturnCode.DataOk};
        }
    }
}
