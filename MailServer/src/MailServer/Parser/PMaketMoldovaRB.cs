/*
 * Reads a pipe-separated meter reading file whose name carries the reading time, and stores each
 * reading as a 15-minute value or a quality value. DoParsing takes the time from the file name and
 * resolves each line's serial number to the feeder of its active meter. It maps the line's data
 * code and subcode to a parameter code, giving one single-value item per kept line. AddToDataBase
 * scales each value by the feeder's factors and the energy unit, turns the parameter code into a
 * channel and record type, and batches inserts per run of consecutive items with the same feeder.
 * For energy values it also recalculates the graph and its 30-minute copy over the last quarter or
 * half hour.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Globalization;
using Common;
using Office;
using ARM;
using System.Windows.Forms;
using System.Linq;

namespace MailServer.Parser
{
    /// <summary>
    /// Парсер файла макета Молдова.
    /// </summary>
    class PMaketMoldovaRB : IPMaket
    {
        public PMaketMoldovaRB()
        {
            maket = MaketTypes.Maket_MoldovaRB;
        }
        /// <summary>
        /// Copies the task's date mask, number mask and decimal separator into the inherited
        /// parsing settings.
        /// </summary>
        public PMaketMoldovaRB(MailTaskRecord task) : this()
        {
            HeaderDateMask = task.DateMask;
            NumberMask = task.NumberMask;
            DecSeparator = task.DecimalSeparator;
        }
        /// <summary>
        /// Разбор макета 
        /// </summary>
        /// <param name="file">Файл</param>
        /// <param name="dataResult">Результат разбора макета</param>
        /// <param name="transportId"></param>
        /// <returns>Структурированный объект макета или null</returns>
        public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
        {
            // The reading time is the 16 characters from index 2 of the file name, in
            // yyyy-MM-dd-HH-mm form. A name shorter than 18 characters makes Substring throw here,
            // outside the try block.
            string Line = Path.GetFileName(file.Name);
            Line = Line.Substring(2,16);
            DateTime tmpDate;
            if(!DateTime.TryParseExact(Line, "yyyy-MM-dd-HH-mm", null,
                                    DateTimeStyles.None, out tmpDate))
            {
                WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog, transportId, "Ошибка преобразования даты и времени"+Line, 0, "");
                return null;
            }

            WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog, transportId, "Дата макета: " + tmpDate.ToString() , 0, "");

            // Lines are decoded with code page 1251, the Windows Cyrillic encoding.
            Encoding enc = Encoding.GetEncoding(1251);

            StreamReader sr = new StreamReader(file, enc ?? Encoding.Default);

            int currentLineNumber = 0;
            ParamList = new ArrayList();

            try
            {
                while ((Line = sr.ReadLine()) != null)
                {
                    currentLineNumber++; //номер текущей строки

                    if (Line.Length == 0)
                        continue;

                    int tmp;

                    // Fields are pipe-separated: 0 serial, 3 data code, 4 subcode, 7 value. A line
                    // with fewer than eight fields is logged and skipped.
                    string[] dataInputString = Line.Split(new[] { '|' });
                    if (dataInputString.Length < 8)
                    {
                        WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, transportId,
                            "Неверное число полей в строке: " + Line, currentLineNumber, "");
                        continue;
                    }

                    // Non-numeric text gives int.MinValue, so a bad serial is logged and skipped.
                    int Serial;
                    if (!int.TryParse(dataInputString[0], out Serial))
                        Serial = int.MinValue;//серийник

                    if (Serial == int.MinValue)//если ошибка перевода в int
                    {
                        WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, transportId,
                            "Ошибка преобразования серийного номера" + dataInputString[0], currentLineNumber, "");
                        continue;
                    }

                    // The serial must belong to a meter without an end date; tmp becomes that
                    // meter's feeder id, and a positive result is needed to keep the line.
                    tmp = MainVar.localDM.GetNumberNE("select a.idfiders from t_fiders a, t_schet b where a.idfiders = b.idfiders and dt_end is null and b.serial = {0}", Serial);
                    
                    if (tmp > 0)
                    {
                        WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, transportId, "Серийный номер: " + Serial.ToString(), currentLineNumber, "");
                    }
                    else
                    {
                        WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog, transportId,
                            "Не найден счетчик с таким серийником в базе: " + Serial.ToString(), currentLineNumber, "");
                        continue;
                    }
                    
                    double DVal;
                    // The value field is normalised for the decimal separator before parsing; a
                    // line whose value does not parse is logged and skipped.
                    if (!double.TryParse(dataInputString[7].Trim().ReplaceDecSeparator(""), out DVal))
                    {
                        WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, transportId,
                            "Ошибка преобразования значения " + dataInputString[7], currentLineNumber, "");
                        continue;
                    }
                    
                    IPMaket.MaketData DataMaket = new IPMaket.MaketData();
                    DataMaket.mSerial = tmp;
                    // mSerial carries the feeder id, while mCodeFider carries the meter serial as
                    // text.
                    DataMaket.mCodeFider = Serial.ToString();
                    // Data codes 1 to 4 keep their number only with subcode 8; subcode 4 drops the
                    // line, and other subcodes leave 0. Codes 5 to 8 keep their number for any
                    // subcode, and 31, 32, 51, 52, 71 and 72 keep theirs. Any other code stays 0:
                    // such items are still added but produce no insert in AddToDataBase.
                    DataMaket.mCodeParam = 0;
                    if (dataInputString[3] == "1")
                    {
                        if (dataInputString[4] == "8")
                        { DataMaket.mCodeParam = 1; }
                        else if (dataInputString[4] == "4")
                        { continue; }
                    }
                    if (dataInputString[3] == "2")
                    {
                        if (dataInputString[4] == "8")
                        { DataMaket.mCodeParam = 2; }
                        else if (dataInputString[4] == "4")
                        { continue; }
                    }
                    if (dataInputString[3] == "3")
                    {
                        if (dataInputString[4] == "8")
                        { DataMaket.mCodeParam = 3; }                        
                        else if (dataInputString[4] == "4")
                        { continue; }                      
                    }
                    if (dataInputString[3] == "4")
                    {
                        if (dataInputString[4] == "8")
                        { DataMaket.mCodeParam = 4; }
                        else if (dataInputString[4] == "4")
                        { continue; }
                    }
                    if (dataInputString[3] == "5")
                    { DataMaket.mCodeParam = 5; }
                    if (dataInputString[3] == "6")
                    { DataMaket.mCodeParam = 6; }
                    if (dataInputString[3] == "7")
                    { DataMaket.mCodeParam = 7; }
                    if (dataInputString[3] == "8")
                    { DataMaket.mCodeParam = 8; }

                    if (dataInputString[3] == "32" ||
                        dataInputString[3] == "52" ||
                        dataInputString[3] == "72" ||
                        dataInputString[3] == "31" ||
                        dataInputString[3] == "51" ||
                        dataInputString[3] == "71")
                    {
                        DataMaket.mCodeParam = Convert.ToInt16(dataInputString[3]);
                    }

                    // The length check above guarantees that fields 5 and 6 exist for this log
                    // line.
                    WWErrors.ToConsole((int)ConstantFileNameFlags.IdenAct, transportId, "Код данных " + dataInputString[3] + "." + dataInputString[4] +
                                            "." + dataInputString[5] + "." + dataInputString[6], currentLineNumber, "");

                    // All items share the one time taken from the file name.
                    mDate = tmpDate;
                    DataMaket.mParam = new IPMaket.AcceptibleValues[1];
                    DataMaket.mParam[0].Val = DVal;
                    DataMaket.mParam[0].IsDataPresent = true;

                    ParamList.Add(DataMaket);

                }

                
            }
            catch (System.Exception e)
            {
                // Any exception while reading drops the whole file: it is logged with the current
                // line number and null is returned.
                WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog, transportId,
                    "Ошибка разбора строки: " + e.Message, currentLineNumber, "");
                return null;
            }

            // A file with no lines, or whose lines were all skipped, counts as empty.
            if (currentLineNumber == 0 || ParamList.Count == 0)//если пустой файл
            {
                WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog, transportId, " Пустой файл!!!", 0, "");
                return null;
            }
            

            return new PMaketMoldovaXLS().Clone(this);
        }
        /// <summary>
        /// Метод для добавления значений макета в базу данных.
        ///  </summary>
        /// <param name="inTaskIDetData">Id задания</param>
        /// <param name="myIMaket">Макет</param>
        /// <returns>Результат разбора диных файла стула</returns>
        public override SMaketProcessingResult AddToDataBase(int inTaskIDetData, SMaketItem myIMaket)
        {
            StringBuilder SQLCollector = new StringBuilder();                               //Собираем все запросы и отправляем разом
            int WorkStatus = 102;                                                           //Чтение из внешней системы
            int row = 0;

            MailTaskRecord task = Program.dbManager.GetTaskById(inTaskIDetData, myIMaket.Maket.mDate);

            DateTime maketDate = myIMaket.Maket.mDate;
            // When the task's bit of value 8 is clear, all three factors are 1 and values are
            // stored unscaled.
            bool useKoef = GetUseKoef(inTaskIDetData);
            int energyMultiplier = 1;
            // The megawatt multiplier of 1000 only affects codes 11 to 14 below.
            if (task.EnergyUnit == EnergyUnits.MWt)
            {
                energyMultiplier = 1000;
            }

            // Item 0 is read before the loop, so the list must not be empty; DoParsing returns
            // null instead of an empty list.
            long prevFider = ((IPMaket.MaketData)myIMaket.Maket.ParamList[0]).mSerial;
            int itemNumber = 0;
            bool recalc = false;

            foreach (IPMaket.MaketData data in myIMaket.Maket.ParamList)
            {
                long idFider = data.mSerial;
                itemNumber++;

                double koef = useKoef ? GetKoef(idFider, maketDate) : 1d;
                // A zero factor is treated as 1 to avoid dividing by zero; the same holds for the
                // current and voltage factors.
                if (koef == 0d)
                {
                    koef = 1d;
                }
                double koefI = useKoef ? GetKoefi(idFider, maketDate) : 1d;
                double koefU = useKoef ? GetKoefu(idFider, maketDate) : 1d;
                if (koefI == 0d)
                {
                    koefI = 1d;
                }
                if (koefU == 0d)
                {
                    koefU = 1d;
                }

                // Codes 1 to 4 give channels 1 to 4, and 5 to 8 give negative channels 4 minus
                // code (5 gives -1, 8 gives -4), all with record type 30. Codes 11 to 14 give
                // channels 1 to 4 with type 29. Quality codes 31, 51 and 71 map to channels 8, 9
                // and 10, and 32, 52 and 72 map to 11, 12 and 13, with type 31. Code 0 leaves
                // channel and type at 0.
                int channel = 0;
                int typeTz = 0;
                if (data.mCodeParam > 10 && data.mCodeParam < 15)
                {
                    channel = data.mCodeParam - 10;
                    typeTz = 29;
                }
                if (data.mCodeParam >= 1 && data.mCodeParam < 5)
                {
                    typeTz = 30;
                    channel = data.mCodeParam;
                }
                if (data.mCodeParam >= 5 && data.mCodeParam < 9)
                {
                    channel = 4 - data.mCodeParam;
                    typeTz = 30;
                }
                if (data.mCodeParam == 32) channel = 11;
                if (data.mCodeParam == 52) channel = 12;
                if (data.mCodeParam == 72) channel = 13;
                if (data.mCodeParam == 31) channel = 8;
                if (data.mCodeParam == 51) channel = 9;
                if (data.mCodeParam == 71) channel = 10;
                if (data.mCodeParam > 20)
                {
                    typeTz = 31;
                }
                // recalc accumulates over the items of the current feeder and is reset only when
                // that feeder's batch is flushed.
                recalc |= typeTz == 30;

                // Codes 11 to 14 become value/koef/4 times the unit multiplier, e.g. 8 with koef 2
                // in MWt gives 8/2/4*1000 = 1000. Quality codes ending in 2 are divided by koefU
                // and those ending in 1 by koefI, and all other codes are stored as read.
                double dVal = data.mParam[0].Val;
                if (data.mCodeParam > 10 && data.mCodeParam < 15)
                {
                    dVal = data.mParam[0].Val / koef / 4d * energyMultiplier;
                }
                if (data.mCodeParam == 32 || data.mCodeParam == 52 || data.mCodeParam == 72)
                {
                    dVal = data.mParam[0].Val / koefU;
                }
                if (data.mCodeParam == 31 || data.mCodeParam == 51 || data.mCodeParam == 71)
                {
                    dVal = data.mParam[0].Val / koefI;
                }
                // Rounding goes to the configured maximum number of decimals, with midpoints away
                // from zero.
                dVal = Math.Round(dVal, Config.Instance.MaxDecimalPrecision, MidpointRounding.AwayFromZero);

                // The 15-minute slot number of the reading time runs from 1 at 00:00 to 96 at
                // 23:45; 10:45 gives 645/15+1 = 44.
                int interval = (maketDate.Hour * 60 + maketDate.Minute) / 15 + 1;

                // Codes 1 to 30 go to addtodata and codes above 30 to AddToQuality, while code 0
                // writes nothing. Values are formatted with the invariant culture so the decimal
                // point survives in the SQL text.
                if (data.mCodeParam > 0 && data.mCodeParam < 31)
                {
                    SQLCollector.Append(MainVar.MakeExecSQL("addtodata",
                        $"{idFider}, '{maketDate.ToString(MainVar.cDTime)}', {dVal.ToString(CultureInfo.InvariantCulture)}, 1, 1, {channel}, {typeTz}, {row}, 255, {WorkStatus}, {interval}") + ";");
                    // A reading at midnight also writes a record of type 8 with interval 0, its
                    // value formatted with five decimals.
                    if (maketDate.Minute == 0 && maketDate.Hour == 0)
                    {
                        SQLCollector.Append(MainVar.MakeExecSQL("addtodata",
                            $"{idFider}, '{maketDate.ToString(MainVar.cDTime)}', {dVal.ToString("F5", CultureInfo.InvariantCulture)}, 1, 1, {channel},8,0, 255, {WorkStatus}, 0") + ";");
                    }
                }
                else if (data.mCodeParam > 30)
                {
                    SQLCollector.Append(MainVar.MakeExecSQL("AddToQuality",
                        $"{idFider}, '{maketDate.ToString(MainVar.cDTime)}', {channel}, {dVal.ToString(CultureInfo.InvariantCulture)}") + ";");
                }

                // The batch is flushed after the last item of each meter, found by looking at the
                // next item, so each batch and recalculation cover one meter; the graph is
                // recalculated when any of the meter's items was energy (typeTz 30).
                if (itemNumber == myIMaket.Maket.ParamList.Count ||
                    ((IPMaket.MaketData)myIMaket.Maket.ParamList[itemNumber]).mSerial != idFider)
                {
                    WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, inTaskIDetData, "AddToDataBaseCommon() - ReactiveList done");
                    if (SQLCollector.Length > 0)
                    {
                        WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, inTaskIDetData,
                            "AddToD_GR->dm.ExecCommand(TmpSQLCollector) Start SQL request: " + SQLCollector);
                        Program.dbManager.UseRequest(SQLCollector.ToString());
                        WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, inTaskIDetData,
                            "AddToD_GR->dm.ExecCommand(TmpSQLCollector) Finish SQL request");
                    }

                    if (recalc)
                    {
                        // The graph is rebuilt from readings over the 15 minutes ending at
                        // maketDate. An ArrayList result holds SQL statements that are run joined
                        // by ';', and any other result is logged as an error.
                        DateTime startDate = maketDate.AddMinutes(-15);
                        object recalcResult = Recalc.RecalcGrFromPokaz(Convert.ToInt32(idFider), startDate, maketDate);
                        if (recalcResult is ArrayList)
                        {
                            string requests = string.Join(";", ((ArrayList)recalcResult).Cast<string>().ToArray());
                            WWErrors.ToConsole((int)ConstantFileNameFlags.SQLLog, inTaskIDetData, "RecalcGrFromPokaz: " + requests);
                            MainVar.localDM.ExecCommand(requests);
                        }
                        else
                        {
                            WWErrors.ToConsole((int)ConstantFileNameFlags.FileLog, inTaskIDetData, "RecalcGrFromPokaz Error: " + recalcResult.ToString());
                        }

                        // At :15 or :45 the 30-minute copy starts one quarter back, and at :00 or
                        // :30 a full half hour back. So 10:45 copies from 10:30, and 11:00 also
                        // copies from 10:30.
                        if (maketDate.Minute == 15 || maketDate.Minute == 45)
                        {
                            startDate = maketDate.AddMinutes(-15);
                        }
                        else
                        {
                            startDate = maketDate.AddMinutes(-30);
                        }
                        Recalc.CopyGrToGr30(false, MainVar.localDM, Convert.ToInt32(idFider), startDate, maketDate);
                    }

                    // Clearing the batch and the recalc flag lets the next feeder start fresh.
                    SQLCollector.Clear();
                    recalc = false;
                }

                prevFider = idFider;
            }

            // Success is reported unconditionally, because unusable lines were already dropped
            // during parsing.
            return new SMaketProcessingResult { DataPercentage = 100, ReturnCode = eMaketReturnCode.DataOk };
        }

        /// <summary>
        /// True when combineBitmap shares any set bit with field; with field 8 that is the bit of
        /// value 8.
        /// </summary>
        private static bool GetCBValue(int combineBitmap, int field)
        {
            return (combineBitmap & field) > 0;
        }

        private bool GetUseKoef(int taskId)
        {
            // The bitmap is the task's combine_bitmap column in ms_tasks.
            return GetCBValue(MainVar.localDM.GetNumberNE("SELECT combine_bitmap FROM ms_tasks WHERE idtask = {0}", taskId), 8);
        }

        /// <summary>
        /// Reads the feeder's factor at dt through a database function whose name gets the
        /// FuncPrefix; any exception yields 1. A result of 0 is replaced by 1 in AddToDataBase.
        /// </summary>
        public double GetKoef(long fiderId, DateTime dt)
        {
            try
            {
                return ARM.MainVar.localDM.GetDoubleNE("SELECT {0}fgetfiderkoef(idfiders, {1}) FROM t_fiders WHERE idfiders = {2}", ARM.MainVar.FuncPrefix, ARM.MainVar.DateToDateTimeFormatNoZone(dt), fiderId);

            }
            catch
            {

                return 1;
            }
        }

        /// <summary>
        /// Same lookup as GetKoef through the fgetfiderkoefi function, also yielding 1 on any
        /// exception; its result divides quality codes 31, 51 and 71.
        /// </summary>
        public double GetKoefi(long fiderId, DateTime dt)
        {
            try
            {
                return ARM.MainVar.localDM.GetDoubleNE("SELECT {0}fgetfiderkoefi(idfiders, {1}) FROM t_fiders WHERE idfiders = {2}", ARM.MainVar.FuncPrefix, ARM.MainVar.DateToDateTimeFormatNoZone(dt), fiderId);

            }
            catch
            {

                return 1;
            }
        }

        /// <summary>
        /// Same lookup as GetKoef through the fgetfiderkoefu function, also yielding 1 on any
        /// exception; its result divides quality codes 32, 52 and 72.
        /// </summary>
        public double GetKoefu(long fiderId, DateTime dt)
        {
            try
            {

                return ARM.MainVar.localDM.GetDoubleNE("SELECT {0}fgetfiderkoefu(idfiders, {1}) FROM t_fiders WHERE idfiders = {2}", ARM.MainVar.FuncPrefix, ARM.MainVar.DateToDateTimeFormatNoZone(dt), fiderId);

            }
            catch
            {

                return 1;
            }
        }


    }
}
