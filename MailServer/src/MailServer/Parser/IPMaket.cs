/*
 * Loads parsed maket rows into the database and holds the format settings and helper types shared
 * by maket parsers. ParamList carries MaketData rows. AddToDataBaseCommon matches those rows
 * against the task's waiting fiders and scores how complete they are. It then unmasks each row's
 * direction and writes the row through dbManager according to the process type. Returned SQL
 * strings are batched and run on worker threads, and affected fiders are recalculated at the end.
 * Rows with negative directions are also summed per fider and date in an AdditionalReactiveList
 * and written in a second pass.
 */
using ARM;
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static ARM.MainVar;
using Properties = ARM.Properties;

namespace MailServer.Parser
{
    /// <summary>
    /// Base maket type: format settings read by parsers, virtual parse, de-parse and store hooks,
    /// and the shared database load in AddToDataBaseCommon.
    /// </summary>
    internal class IPMaket
    {
        /// <summary>
        /// Created anew on each AddToDataBaseCommon call with that day's log file name, and passed
        /// to Recalc.ReFillMeterData for Autoread loads.
        /// </summary>
        ARM.ecLogger logger;

        /// <summary>
        /// Pairs a maket with its destination file link name and a session id; AddToDataBaseCommon
        /// uses the last two only in log messages.
        /// </summary>
        public struct SMaketItem
        {
            public IPMaket Maket;
            public string DstFileNameLnk;
            public int SessionId;
        }

        public IPMaket() { }



        //Макет
        public MaketTypes maket;
        //Дата макета
        public DateTime mDate;
        //Код компании
        public string mCodeCompany;
        /// <summary>
        /// Holds MaketData rows; AddToDataBaseCommon casts every entry to MaketData, so an entry of
        /// any other type makes the cast throw.
        /// </summary>
        public ArrayList ParamList;

        //Тип и координаты полей дат для заголовка
        public string HeaderDateMask = "YYMMDD";  //YYMMDD или DDMMYY или DD.MM.YY или DD.MM.YYYY    
        public string NumberMask = "0.000";  //Маска десятичного числа
        public char DecSeparator = '.';
        public string ZeroMask = "0";  //Замена нуля "0" или "-"
        public string NullMask = "";  //Признак отсутствия данных в БД для пропуска записи "" или "-" или "-1"
        public bool without4950HH = true;
        public bool NeedLastDot = false;
        public bool NeedCRAfterData = false;
        public bool H25AtNaturalPosition = false;
        /// <summary>
        /// Maket-wide direction mask, tried only after the per-fider direction and quadrant masks
        /// read from the database have failed to unmask a row.
        /// </summary>
        public DirectionMask DrMask = DirectionMask.NoMask;
        /// <summary>
        /// Maket-wide quadrant mask, the last fallback in the unmasking chain after DrMask.
        /// </summary>
        public QuadrantMask Quadrants = QuadrantMask.NoMask;
        /// <summary>
        /// Values per row: the completeness check expects this many present values, and the value
        /// is passed as the period count to AddToD_GR and AddForecast.
        /// </summary>
        public int IntPeriod = 1;
        public DBProcessTypeEnum TypeProcessData = DBProcessTypeEnum.Graph;
        /// <summary>
        /// When non-empty, the number of comma-separated entries sets how many leading values are
        /// checked for presence, but the count is still compared with IntPeriod; a mask with three
        /// entries checks only the first three values.
        /// </summary>
        public string DataAllocMask = "";
        /// <summary>
        /// Passed unchanged to the Graph, forecast and Autoread write calls; -1 by default.
        /// </summary>
        public int RCode = -1;
        /// <summary>
        /// Copied by Clone; AddToDataBaseCommon branches on the task's IsForecast flag, not on this
        /// field.
        /// </summary>
        public bool IsForecast = false;
        /// <summary>
        /// Line of the maket file being read.
        /// </summary>
        protected string fLine;

        /// <summary>
        /// Returns the stored maket type; being virtual, a derived type may report another.
        /// </summary>
        public virtual MaketTypes getType()
        {
            return maket;
        }

        /// <summary>
        /// Base version reads nothing from fin and returns null.
        /// </summary>
        public virtual IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            return null;
        }

        /// <summary>
        /// Base version writes nothing to newFile and returns a result built with 0.
        /// </summary>
        public virtual SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date,
                                StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
        {
            return new SMaketProcessingResult(0);
        }

        /// <summary>
        /// Base version stores nothing and returns a result built with 0; the shared load logic is
        /// in AddToDataBaseCommon.
        /// </summary>
        public virtual SMaketProcessingResult AddToDataBase(int inTaskID, SMaketItem myIMaket)
        {
            return new SMaketProcessingResult(0);
        }


        /// <summary>
        /// Copies the settings of inMaket onto this instance and returns this same instance, not a
        /// new object; H25AtNaturalPosition keeps its current value on this instance.
        /// </summary>
        public IPMaket Clone(IPMaket inMaket)
        {
            IPMaket tmpMaket = this;
            tmpMaket.HeaderDateMask = inMaket.HeaderDateMask;
            tmpMaket.NumberMask = inMaket.NumberMask;
            tmpMaket.DecSeparator = inMaket.DecSeparator;
            tmpMaket.ZeroMask = inMaket.ZeroMask;
            tmpMaket.NullMask = inMaket.NullMask;
            tmpMaket.NeedCRAfterData = inMaket.NeedCRAfterData;
            tmpMaket.without4950HH = inMaket.without4950HH;
            tmpMaket.NeedLastDot = inMaket.NeedLastDot;
            tmpMaket.DrMask = inMaket.DrMask;
            tmpMaket.Quadrants = inMaket.Quadrants;
            tmpMaket.RCode = inMaket.RCode;

            tmpMaket.maket = inMaket.maket;
            tmpMaket.mDate = inMaket.mDate;
            tmpMaket.mCodeCompany = inMaket.mCodeCompany;
            tmpMaket.IntPeriod = inMaket.IntPeriod;
            tmpMaket.DataAllocMask = inMaket.DataAllocMask;
            tmpMaket.TypeProcessData = inMaket.TypeProcessData;
            // ArrayList.Clone is shallow: the list is new, but its boxed MaketData entries and
            // their mParam arrays are the same objects as in inMaket. A null ParamList on inMaket
            // throws here.
            tmpMaket.ParamList = (ArrayList)inMaket.ParamList.Clone();
            tmpMaket.IsForecast = inMaket.IsForecast;
            return tmpMaket;
        }

        /// <summary>
        /// Encodes the text as UTF-8, converts those bytes to KOI8-R and decodes them as KOI8-R.
        /// Characters KOI8-R can hold come back unchanged, and any others are replaced by the
        /// encoder's fallback character.
        /// </summary>
        public static string GetKOI8RString(string utf8Str)
        {
            System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
            System.Text.Encoding koi = System.Text.Encoding.GetEncoding("KOI8-R");
            byte[] utfBytes = utf8.GetBytes(utf8Str);
            byte[] isoBytes = System.Text.Encoding.Convert(utf8, koi, utfBytes);
            return koi.GetString(isoBytes);
        }

        /// <summary>
        /// Runs one batch of SQL strings on its own DM connection and returns an empty string on
        /// success or the exception text on failure. AddToDataBaseCommon starts it on a worker
        /// thread for each full batch.
        /// </summary>
        private string AddToDataBaseThread(ArrayList queryArr, int transportId)
        {
            try
            {
                DM db = new DM();
                try
                {
                    db.Connect();
                    // Logs the count and the whole concatenated SQL text before running it.
                    string[] arr = queryArr.Cast<string>().ToArray();
                    WWErrors.ToConsole((int)MsgType.MSG, transportId,
                        "AddToD_GR->SQL request count: " + arr.Length, false);
                    WWErrors.ToConsole((int)MsgType.MSG, transportId
                        , "AddToD_GR->Start SQL request: " + string.Join("", arr), false);
                    // Each call creates its own DM, so parallel batches from AddToDataBaseCommon
                    // do not share a connection object.
                    db.ExecSQL((string[])queryArr.ToArray(typeof(string)));
                    WWErrors.ToConsole((int)MsgType.MSG, transportId,
                        "AddToD_GR->SQL request done", false);
                }
                finally
                {
                    // Disconnect runs even when ExecSQL throws; the exception then reaches the
                    // outer catch and is returned as text.
                    db.Disconnect();
                }
                return "";
            }
            catch (Exception ex)
            {
                // Returning the text keeps the exception inside the worker thread, where an
                // unhandled exception would end the process; the caller gathers these texts into
                // its errors list.
                return ex.ToString();
            }
        }
        /// <summary>
        /// Same pattern as AddToDataBaseThread, but runs ProcessAcceptedData for one chunk of fider
        /// ids over the given date range on a fresh connection, returning an empty string or the
        /// exception text.
        /// </summary>
        private string ProcessDataThread(List<int> inFidersList, DateTime inStartDate, DateTime inFinishDate, int inTransport, DBProcessTypeEnum inDBUpdateType, bool disablePokazRecalc)
        {
            try
            {
                DM db = new DM();
                try
                {
                    db.Connect();
                    WWErrors.ToConsole((int)MsgType.MSG, inTransport, "ProcessData count: " + inFidersList.Count, false);
                    Program.dbManager.ProcessAcceptedData(db, inFidersList, inStartDate, inFinishDate, inTransport, inDBUpdateType, disablePokazRecalc);
                    WWErrors.ToConsole((int)MsgType.MSG, inTransport, "ProcessData done", false);
                }
                finally
                {
                    db.Disconnect();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        /// <summary>
        /// Stores one parsed maket and returns its completeness as DataPercentage. It rejects the
        /// maket on missing waiting fiders, duplicate rows or duplicate codes. It then writes each
        /// accepted row and the summed reactive rows and runs the collected SQL. Finally it
        /// recalculates the touched fiders in chunks, or refills meters for Autoread.
        /// </summary>
        public SMaketProcessingResult AddToDataBaseCommon(int inTaskID, SMaketItem myIMaket, DBProcessTypeEnum inDBUpdateType)
        {
            DateTime currentDate = DateTime.Now;
            int transportId = Program.dbManager.GetTransportByTaskId(inTaskID);
            // With MultiLog on and transport 3, the name is the current date as yyyyMMdd followed
            // by "_3.log"; transport 0 or MultiLog off gives the date plus ".log".
            string logFileName = currentDate.ToString("yyyyMMdd") + ((transportId == 0 || !Config.Instance.MultiLog) ? string.Empty : "_" + transportId) + ".log";
            logger = new ecLogger(MainVar.APP_Path + Config.Instance.logDir, logFileName, MsgType.MSG, Program.GUIMainWnd, this)
            {
                AddPort = false
            };
            bool isHeatGR = inDBUpdateType == DBProcessTypeEnum.Heat;
            List<MaketData> maketDataList = myIMaket.Maket.ParamList.Cast<MaketData>().ToList();

            WWErrors.ToConsole((int)MsgType.MSG,
                transportId, "AddToDataBaseCommon() Start");

            // The waiting list fixes the denominator of DataPercentage: each entry is one expected
            // fider and direction pair.
            var WaitingFidersList = Program.dbManager.GetWaitingFidersList(inTaskID, myIMaket.Maket.DrMask, myIMaket.Maket.Quadrants, inDBUpdateType, myIMaket.Maket.mDate);
            if (isHeatGR && WaitingFidersList != null)
            {
                // For Heat, each waiting fider becomes one entry for every maket row with the same
                // code, taking that row's mCodeParam and mSerial, so rows match by their own
                // parameter code. A code with no rows drops out entirely.
                WaitingFidersList = WaitingFidersList.SelectMany(f => maketDataList.Where(d => d.mCodeFider == f.FiderCodeInMaket)
                    .Select(d => new SWaitingFider(f.FiderCodeInMaket, d.mCodeParam, f.FiderTypeId, d.mSerial))).ToList();
            }
            // Nothing is written when no waiting list comes back; the error names the maket type
            // and file.
            if (WaitingFidersList == null)
            {
                WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, true, Properties.CommonResource.errIPMNoFiders,
                    myIMaket.Maket.maket, myIMaket.DstFileNameLnk);
                return new SMaketProcessingResult(0);
            }

            WWErrors.ToConsole((int)MsgType.MSG,
                transportId, "AddToDataBaseCommon() - WaitingFidersList done");

            // Parallel to WaitingFidersList: index i records whether any maket row filled waiting
            // entry i.
            bool[] divItemAccepted = new bool[WaitingFidersList.Count];
            int divItemIter = -1;

            bool isParadox = inDBUpdateType == DBProcessTypeEnum.Paradox;
            SMaketProcessingResult retVal = new SMaketProcessingResult(0);


            // First pass only scores completeness and finds duplicates; nothing is written to the
            // database yet.
            foreach (MaketData tempMaket in maketDataList)
            {
                // Поиск i первого элемента, удовлетворяющего условиям
                divItemIter = WaitingFidersList.FindIndex(w => w.FiderCodeInMaket == tempMaket.mCodeFider
                        && w.Direction == tempMaket.mCodeParam && ( !isParadox || w.SerialNum == tempMaket.mSerial ));
                // Rows with no waiting entry are ignored here and reported in the second pass.
                if (divItemIter >= 0)
                {
                    // A second row hitting an already accepted entry aborts the whole maket before
                    // anything is written. An entry left unaccepted by an all-empty row can still
                    // be taken by a later row.
                    if (divItemAccepted[divItemIter])
                    {
                        WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, true, Properties.CommonResource.errIPMDubleFider,
                            myIMaket.DstFileNameLnk, tempMaket.mCodeFider, tempMaket.mCodeParam);
                        return retVal;
                    }
                    else
                    {
                        int ss = 0;
                        // Counts present values among the first IntPeriod slots of mParam.
                        if (myIMaket.Maket.DataAllocMask == String.Empty)
                        {
                            for (int i = 0; i < myIMaket.Maket.IntPeriod; i++)
                            {
                                if (tempMaket.mParam[i].IsDataPresent)
                                {
                                    ss++;
                                }
                            }
                        }
                        else
                        {
                            // Only the count of entries matters here, not their text.
                            string[] periodMask = myIMaket.Maket.DataAllocMask.Split(',');
                            WWErrors.ToConsole((int)MsgType.WARNING,
                                transportId, Properties.CommonResource.errIPMFillField, DataAllocMask);
                            for (int i = 0; i < periodMask.Length; i++)
                            {
                                if (tempMaket.mParam[i].IsDataPresent)
                                {
                                    ss++;
                                }
                            }
                        }

                        // With IntPeriod 48 and 36 present values the warning reports 100*36/48 =
                        // 75 percent, in integer division.
                        if (ss != myIMaket.Maket.IntPeriod)
                        {
                            WWErrors.ToConsole((int)MsgType.WARNING, myIMaket.SessionId, transportId, true, Properties.CommonResource.errIPMEmptyString,
                                myIMaket.DstFileNameLnk, tempMaket.mCodeFider, tempMaket.mCodeParam,
                                100 * ss / myIMaket.Maket.IntPeriod);
                            // A partly filled row still counts as accepted; only a row with no
                            // present value leaves the entry unaccepted.
                            divItemAccepted[divItemIter] = (ss != 0);
                        }
                        else
                        {
                            divItemAccepted[divItemIter] = true;
                        }
                    }
                }
            }

            WWErrors.ToConsole((int)MsgType.MSG,
                transportId, "AddToDataBaseCommon() - ItemAccepted done");

            // Starts at the number of waiting entries and loses 1 per unaccepted entry; with 10
            // entries and 2 unaccepted it becomes 8. Later failures subtract further.
            retVal.DataPercentage = divItemAccepted.Length;
            for (int i = 0; i < divItemAccepted.Length; i++)
            {
                if (!divItemAccepted[i])
                {
                    WWErrors.ToConsole((int)MsgType.WARNING, myIMaket.SessionId, transportId, false, Properties.CommonResource.errIPMLoadData,
                        myIMaket.DstFileNameLnk, WaitingFidersList[i].FiderCodeInMaket, WaitingFidersList[i].Direction);
                    retVal.DataPercentage -= 1.0f;
                }
            }

            // Capacity equals the row count, and each row adds at most one reactive record, so the
            // array cannot overflow.
            AdditionalReactiveList AddReactiveList = new AdditionalReactiveList(myIMaket.Maket.ParamList.Count, transportId);
            List<int> updateGRFidersList = new List<int>();
            List<sReFillMeterData> updateFidersData = new List<sReFillMeterData>();
            var task = Program.dbManager.GetTaskById(inTaskID, myIMaket.Maket.mDate);
            // Start at MaxValue and finish at MinValue make the first tracked date always replace
            // both, giving the range from the earliest date to one day after the latest.
            DateTime Dgr2Dgr30StartDate = DateTime.MaxValue;
            DateTime Dgr2Dgr30FinishDate = DateTime.MinValue;
            DateTime tempDate = DateTime.Now;
            int tempFiderId = -1;
            // Collects the non-empty strings returned by the write calls; they are run as SQL in
            // batches.
            ArrayList errorList = new ArrayList();

            List<Thread> thrList = new List<Thread>();
            List<string> errors = new List<string>();

            try
            {
                List<string> fidernames = maketDataList.Select(m => m.mCodeFider).ToList();
                string wrongCode;
                // A null dictionary, reported with the code given in wrongCode, stops the load
                // before any row is written.
                var dRMaskDict = Program.dbManager.GetFiderDrMaskByCodeInMaket(inTaskID, myIMaket.Maket.mDate, fidernames, isParadox, out wrongCode);
                if (dRMaskDict == null)
                {
                    WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, true, "В прикрепленных объетах обнаружены повторяющиеся коды в макете: {0}. Прием этого макета прерывается.", wrongCode);
                    return retVal;
                }

                var qMaskDict = Program.dbManager.GetFiderSQuadrantByCodeInMaket(inTaskID, myIMaket.Maket.mDate, fidernames, isParadox);

                foreach (MaketData tempMaket in maketDataList)
                {
                    // Unlike the first pass, this match ignores the serial number.
                    divItemIter = WaitingFidersList.FindIndex(w => w.FiderCodeInMaket == tempMaket.mCodeFider && w.Direction == tempMaket.mCodeParam);
                    // A row with no waiting entry is skipped without lowering DataPercentage,
                    // because it never counted in the denominator.
                    if (divItemIter < 0)
                    {
                        WWErrors.ToConsole((int)MsgType.WARNING, myIMaket.SessionId, transportId, false, Properties.CommonResource.errIPMFiderWrong,
                            tempMaket.mCodeFider, tempMaket.mCodeParam);
                        continue;
                    }

                    // Entries of fider type -2 skip the meter check and are written only for maket
                    // types listed in MaketsCanReceiveToCalcData or for forecast tasks.
                    if (WaitingFidersList[divItemIter].FiderTypeId == -2)
                    {
                        // The type tested is this instance's maket field, not myIMaket.Maket's.
                        if (!MaketsCanReceiveToCalcData.Contains(maket) && !task.IsForecast)
                        {
                            WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, false, Properties.CommonResource.errIPMCantReceiveToCalcData,
                                tempMaket.mCodeFider);
                            continue;
                        }
                    }
                    else
                    {
                        try
                        {
                            // A negative id means no meter for this code on the maket date; the
                            // row is skipped and counted as lost.
                            if (Program.dbManager.GetIdSchetByCodeinmaket(inTaskID, tempMaket.mCodeFider, myIMaket.Maket.mDate, false) < 0)
                            {
                                WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, false, Properties.CommonResource.errIPMHaveMetter,
                                    tempMaket.mCodeFider, myIMaket.Maket.mDate.Date);
                                retVal.DataPercentage -= 1.0f;
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, false, Properties.CommonResource.errIPMMetter,
                                tempMaket.mCodeFider);
                            retVal.DataPercentage -= 1.0f;
                            continue;
                        }
                    }
                    // Results below -2 mean the fider type could not be found; Heat looks it up
                    // with serial 0 instead of the row's serial.
                    if (Program.dbManager.GetIdTypeFiderByCodeinmaket(inTaskID, tempMaket.mCodeFider, myIMaket.Maket.mDate, isHeatGR ? 0 : tempMaket.mSerial) < -2)
                    {
                        WWErrors.ToConsole((int)MsgType.ERROR, myIMaket.SessionId, transportId, false, Properties.CommonResource.errIPMFider,
                            tempMaket.mCodeFider, tempMaket.mSerial > 0 ? $" (serial = {tempMaket.mSerial})" : string.Empty);
                        retVal.DataPercentage -= 1.0f;
                        continue;
                    }

                    // Starts as the raw parameter code; the unmask calls may rewrite it through
                    // ref.
                    int inDr = tempMaket.mCodeParam;
                    if (!isHeatGR)
                    {
                        // Tries four masks in order: the fider's own direction mask, the fider's
                        // quadrant mask, the maket-wide DrMask and the maket-wide Quadrants.
                        // Short-circuiting stops at the first that succeeds, and when all fail the
                        // row is lost. Heat rows skip this and keep the raw code.
                        if (!( dRMaskDict.ContainsKey(tempMaket.mCodeFider) &&
                            Program.dbManager.UnMaskDirection(dRMaskDict[tempMaket.mCodeFider], task.SourceType, ref inDr) ||
                            qMaskDict.ContainsKey(tempMaket.mCodeFider) &&
                            Program.dbManager.UnMaskQuadrant(qMaskDict[tempMaket.mCodeFider], task.SourceType, ref inDr) ||
                            Program.dbManager.UnMaskDirection(myIMaket.Maket.DrMask, task.SourceType, ref inDr) ||
                            Program.dbManager.UnMaskQuadrant(myIMaket.Maket.Quadrants, task.SourceType, ref inDr) ))
                        {
                            WWErrors.ToConsole((int)MsgType.ERROR, transportId,
                                Properties.CommonResource.errIPMConvert, tempMaket.mCodeFider, tempMaket.mCodeParam);
                            retVal.DataPercentage--;
                            continue;
                        }
                    }

                    // A negative direction is summed into the reactive list as well, and the row
                    // itself is still written below with that negative direction.
                    if (inDr < 0)
                    {
                        AddReactiveList.AddData(tempMaket.mCodeFider, myIMaket.Maket.mDate, inDr, tempMaket.mParam);
                    }

                    string errorString = string.Empty;
                    switch (inDBUpdateType)
                    {
                        case DBProcessTypeEnum.Graph:
                            if (task.IsForecast)
                            {
                                errorString = Program.dbManager.AddForecast(inTaskID, tempMaket.mCodeFider,
                                    tempMaket.mParam, inDr, myIMaket.Maket.mDate, myIMaket.Maket.IntPeriod, ref tempFiderId, myIMaket.Maket.RCode);
                            }
                            else
                            {
                                errorString = Program.dbManager.AddToD_GR(inTaskID, tempMaket.mCodeFider,
                                    tempMaket.mParam, inDr, myIMaket.Maket.mDate, myIMaket.Maket.IntPeriod, ref tempFiderId, myIMaket.Maket.RCode);
                            }
                            // Graph tracks each distinct fider id returned through tempFiderId and
                            // widens the recalculation range to cover the maket date plus one day.
                            if (updateGRFidersList.IndexOf(tempFiderId) < 0 && tempFiderId > -1)
                            {
                                updateGRFidersList.Add(tempFiderId);
                                if ((DateTime.Compare(Dgr2Dgr30StartDate, myIMaket.Maket.mDate)) > 0)
                                {
                                    Dgr2Dgr30StartDate = myIMaket.Maket.mDate;
                                }
                                if ((DateTime.Compare(Dgr2Dgr30FinishDate, myIMaket.Maket.mDate.AddDays(1))) < 0)
                                {
                                    Dgr2Dgr30FinishDate = myIMaket.Maket.mDate.AddDays(1);
                                }
                            }
                            break;
                        // Autoread records which meter to refill; the refills run after all writes
                        // and threads finish.
                        case DBProcessTypeEnum.Autoread:
                            sReFillMeterData temp_data = new sReFillMeterData();
                            errorString = Program.dbManager.addFidersData(inTaskID, tempMaket.mCodeFider,
                                myIMaket.Maket.mDate, tempMaket.mParam, inDr, myIMaket.Maket.RCode, ref temp_data);
                            updateFidersData.Add(temp_data);
                            break;
                        // Paradox takes the range start from the tempDate returned by
                        // addParadoxData rather than from the maket date.
                        case DBProcessTypeEnum.Paradox:
                            errorString = Program.dbManager.addParadoxData(inTaskID, tempMaket.mCodeFider,
                                myIMaket.Maket.mDate, tempMaket.mParam, inDr, ref tempDate, ref tempFiderId);
                            if (updateGRFidersList.IndexOf(tempFiderId) < 0 && tempFiderId > -1)
                            {
                                updateGRFidersList.Add(tempFiderId);
                                if ((DateTime.Compare(Dgr2Dgr30StartDate, tempDate)) > 0)
                                {
                                    Dgr2Dgr30StartDate = tempDate;
                                }
                                if ((DateTime.Compare(Dgr2Dgr30FinishDate, myIMaket.Maket.mDate.AddDays(1))) < 0)
                                {
                                    Dgr2Dgr30FinishDate = myIMaket.Maket.mDate.AddDays(1);
                                }
                            }

                            break;
                        case DBProcessTypeEnum.Heat:
                            // Heat writes only the first value of the row.
                            errorString = Program.dbManager.AddHeat(inTaskID, tempMaket.mCodeFider, tempMaket.mParam[0], inDr, myIMaket.Maket.mDate, -1);
                            break;
                        default:
                            WWErrors.ToConsole((int)MsgType.ERROR,
                                transportId, Properties.CommonResource.errIPMTypeWrong, inDBUpdateType);
                            break;
                    }
                    // A non-empty string is queued as SQL; an empty one lowers DataPercentage,
                    // just like a failed row.
                    if (errorString.Length > 0)
                    {
                        errorList.Add(errorString);
                        // With the default FidersCountForThread of 25, a batch is launched every
                        // 100 strings.
                        if (errorList.Count >= (int)MainVar.GetConfigValue("FidersCountForThread", 25) * 4)
                        {
                            // The batch is copied and errorList replaced so the worker owns its
                            // list while the loop keeps filling a new one.
                            ArrayList tmpList = (ArrayList)errorList.Clone();
                            errorList = new ArrayList();
                            Thread thr = new Thread(delegate ()
                            {
                                string result = AddToDataBaseThread(tmpList, transportId);
                                lock (errors)
                                {
                                    errors.Add(result);
                                }
                            });
                            // The worker gets a copy of the caller's culture so any
                            // culture-dependent formatting matches the calling thread.
                            CultureInfo myinfo = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                            thr.CurrentCulture = myinfo;
                            thr.Start();
                            thrList.Add(thr);
                        }
                    }
                    else
                    {
                        retVal.DataPercentage -= 1.0f;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            WWErrors.ToConsole((int)MsgType.MSG,
                transportId, "AddToDataBaseCommon() - ActiveList done");


            // Second pass writes the summed reactive records with the same batching; each empty
            // result again lowers DataPercentage.
            for (int i = 0; i < AddReactiveList.ListSize; i++) // имеются дополнительные строки для реактива
            {
                string ErrStr = "";
                switch (inDBUpdateType)
                {
                    // Only the non-forecast write adds the fider to the recalculation list in this
                    // pass.
                    case DBProcessTypeEnum.Graph:
                        if (task.IsForecast)
                        {
                            ErrStr = Program.dbManager.AddForecast(inTaskID, AddReactiveList.CodeFider(i),
                                    AddReactiveList.Param(i), AddReactiveList.Dr(i), myIMaket.Maket.mDate, myIMaket.Maket.IntPeriod,
                                    ref tempFiderId, myIMaket.Maket.RCode);
                        }
                        else
                        {
                            ErrStr = Program.dbManager.AddToD_GR(inTaskID, AddReactiveList.CodeFider(i),
                                    AddReactiveList.Param(i), AddReactiveList.Dr(i), myIMaket.Maket.mDate, myIMaket.Maket.IntPeriod,
                                    ref tempFiderId, myIMaket.Maket.RCode);

                            if (updateGRFidersList.IndexOf(tempFiderId) < 0 && tempFiderId > -1)
                            {
                                updateGRFidersList.Add(tempFiderId);

                                if ((DateTime.Compare(Dgr2Dgr30StartDate, myIMaket.Maket.mDate)) > 0)
                                {
                                    Dgr2Dgr30StartDate = myIMaket.Maket.mDate;
                                }

                                if ((DateTime.Compare(Dgr2Dgr30FinishDate, myIMaket.Maket.mDate.AddDays(1))) < 0)
                                {
                                    Dgr2Dgr30FinishDate = myIMaket.Maket.mDate.AddDays(1);
                                }
                            }
                        }

                        break;
                    case DBProcessTypeEnum.Autoread:
                        sReFillMeterData temp_data = new sReFillMeterData();
                        ErrStr = Program.dbManager.addFidersData(inTaskID, AddReactiveList.CodeFider(i),
                                    myIMaket.Maket.mDate, AddReactiveList.Param(i), AddReactiveList.Dr(i),
                                    myIMaket.Maket.RCode, ref temp_data);
                        updateFidersData.Add(temp_data);
                        break;
                    // Unlike the first pass, this branch adds tempFiderId even when it is -1.
                    case DBProcessTypeEnum.Paradox:
                        string currCode = AddReactiveList.CodeFider(i);
                        ErrStr = Program.dbManager.addParadoxData(inTaskID, currCode,
                                    myIMaket.Maket.mDate, AddReactiveList.Param(i), AddReactiveList.Dr(i),
                                    ref tempDate, ref tempFiderId);
                        if (updateGRFidersList.IndexOf(tempFiderId) < 0)
                        {
                            updateGRFidersList.Add(tempFiderId);
                            if ((DateTime.Compare(Dgr2Dgr30StartDate, tempDate)) > 0)
                            {
                                Dgr2Dgr30StartDate = tempDate;
                            }
                            if ((DateTime.Compare(Dgr2Dgr30FinishDate, myIMaket.Maket.mDate.AddDays(1))) < 0)
                            {
                                Dgr2Dgr30FinishDate = myIMaket.Maket.mDate.AddDays(1);
                            }
                        }
                        break;

                    // Heat has no case here, so a Heat reactive record lands in default, returns
                    // an empty string and lowers DataPercentage.
                    default:
                        WWErrors.ToConsole((int)MsgType.ERROR,
                            transportId, Properties.CommonResource.errIPMTypeWrong, inDBUpdateType);
                        break;
                }
                if (ErrStr.Length > 0)
                {
                    errorList.Add(ErrStr);
                    if (errorList.Count >= (int)MainVar.GetConfigValue("FidersCountForThread", 25) * 4)
                    {
                        ArrayList tmpList = (ArrayList)errorList.Clone();
                        errorList = new ArrayList();
                        Thread thr = new Thread(delegate ()
                        {
                            string result = AddToDataBaseThread(tmpList, transportId);
                            lock (errors)
                            {
                                errors.Add(result);
                            }
                        });
                        CultureInfo myinfo = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                        thr.CurrentCulture = myinfo;
                        thr.Start();
                        thrList.Add(thr);
                    }
                }
                else
                {
                    retVal.DataPercentage -= 1.0f;
                }
            }

            WWErrors.ToConsole((int)MsgType.MSG,
                transportId, "AddToDataBaseCommon() - ReactiveList done");

            // The remainder under the batch size runs on this thread through dbManager rather than
            // on a worker.
            if (errorList.Count > 0)
            {
                string[] arr = errorList.Cast<string>().ToArray();
                WWErrors.ToConsole((int)MsgType.MSG, transportId,
                    "AddToD_GR->SQL request count: " + arr.Length, false);
                WWErrors.ToConsole((int)MsgType.MSG,
                        transportId, "AddToD_GR->dbManager Start SQL request: " + string.Join("", arr));
                Program.dbManager.UseRequest(String.Join("", arr));
                WWErrors.ToConsole((int)MsgType.MSG, transportId,
                    "AddToD_GR->SQL request done", false);
            }
            // The flag is cleared whenever a sweep sees a live thread, so the loop repeats until
            // one full sweep finds none; with no threads it exits after one pass.
            bool has_threads_alive = false;
            do
            {
                has_threads_alive = true;
                foreach (Thread thread in thrList)
                {
                    // Pumping window messages keeps the UI responsive while this thread waits.
                    Application.DoEvents();
                    if (thread.IsAlive)
                    {
                        has_threads_alive = false;
                    }
                }
            }
            while (has_threads_alive == false);
            WWErrors.ToConsole((int)MsgType.MSG, transportId, "AddToD_GR->Finish SQL request");
            if (String.Join("", errors).Trim() != "")
            {
                WWErrors.ToConsole((int)MsgType.ERROR, transportId, "Errors in processing :" + string.Join(Environment.NewLine, errors));
            }
            // Fresh lists so the recalculation threads below report only their own errors.
            thrList = new List<Thread>();
            errors = new List<string>();
            if (!task.IsForecast)
            {
                // Fewer ids than FidersCountForThread are recalculated on this thread with a null
                // DM.
                if (updateGRFidersList.Count < (int)MainVar.GetConfigValue("FidersCountForThread", 25))
                {
                    Program.dbManager.ProcessAcceptedData(null, updateGRFidersList, Dgr2Dgr30StartDate, Dgr2Dgr30FinishDate,
                        transportId, inDBUpdateType, task.DisablePokazRecalc);
                }
                else
                {
                    // Splits ids into chunks of FidersCountForThread; 60 ids with the default 25
                    // give chunks of 25, 25 and 10, each on its own thread.
                    int index = 0;
                    while (index < updateGRFidersList.Count)
                    {
                        int countToGet = index + (int)MainVar.GetConfigValue("FidersCountForThread", 25) > updateGRFidersList.Count ?
                            updateGRFidersList.Count - index : (int)MainVar.GetConfigValue("FidersCountForThread", 25);
                        // tmpList is declared inside the loop body, so each thread's delegate
                        // captures its own chunk and not a shared variable.
                        List<int> tmpList = updateGRFidersList.GetRange(index, countToGet);
                        index += countToGet;
                        Thread thr = new Thread(delegate ()
                        {
                            string result = ProcessDataThread(tmpList, Dgr2Dgr30StartDate, Dgr2Dgr30FinishDate, transportId, inDBUpdateType, task.DisablePokazRecalc);
                            lock (errors)
                            {
                                errors.Add(result);
                            }
                        });
                        CultureInfo myinfo = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                        thr.CurrentCulture = myinfo;
                        thr.Start();
                        thrList.Add(thr);
                    }
                    has_threads_alive = false;
                    do
                    {
                        has_threads_alive = true;
                        foreach (Thread thread in thrList)
                        {
                            Application.DoEvents();
                            if (thread.IsAlive)
                            {
                                has_threads_alive = false;
                            }
                        }
                    }
                    while (has_threads_alive == false);
                    WWErrors.ToConsole((int)MsgType.MSG, transportId, "Process Data Finish");
                    if (String.Join("", errors).Trim() != "")
                    {
                        WWErrors.ToConsole((int)MsgType.ERROR, transportId, "Errors in processing :" + string.Join(Environment.NewLine, errors));
                    }
                }
            }

            if (inDBUpdateType == DBProcessTypeEnum.Autoread)
            {
                foreach (sReFillMeterData updateData in updateFidersData)
                {
                    WWErrors.ToConsole((int)MsgType.MSG, transportId, "ReFillMeterData(IdFider={0})", updateData.IdFider);
                    // A non-null result is error text; a failed refill is logged and the loop goes
                    // on.
                    object result = Recalc.ReFillMeterData(localDM, updateData.IdFider, updateData.IdMeter, updateData.Dr, updateData.dtVal, logger);
                    if (result != null)
                    {
                        WWErrors.ToConsole((int)MsgType.ERROR, transportId, "ReFillMeterData() Error - " + (string)result);
                    }
                }
            }
            else if (inDBUpdateType == DBProcessTypeEnum.Graph && task.IsForecast)
            {
                // Builds one calclossandparam select per tracked fider over the same range, joined
                // by spaces; with no fiders the string is empty and nothing runs.
                string q = string.Join(" ", updateGRFidersList.Select(id => String.Format("SELECT calclossandparam({0}, {1}, {2});", id,
                    MainVar.DateToDateTimeFormatNoZone(Dgr2Dgr30StartDate), MainVar.DateToDateTimeFormatNoZone(Dgr2Dgr30FinishDate))));
                if (!String.IsNullOrEmpty(q))
                {
                    WWErrors.ToConsole((int)MsgType.MSG, transportId, "Forecast calclossandparam start: {0}", q);
                    Program.dbManager.UseRequest(q);
                    WWErrors.ToConsole((int)MsgType.MSG, transportId, "Forecast calclossandparam finish");
                }
            }
            // Turns the remaining count into a percentage: 10 waiting entries with 8 left give 80.
            retVal.DataPercentage = (retVal.DataPercentage / divItemAccepted.Length) * 100.0d;
            retVal.ReturnCodeParse();
            WWErrors.ToConsole((int)MsgType.MSG,
                transportId, "AddToDataBaseCommon() - Finish");
            return retVal;

        }

        /// <summary>
        /// Compares two object codes, ignoring leading zeros only when every character of
        /// inOrigObjID is numeric: "00123" matches "123", but "A01" does not match "A1".
        /// </summary>
        protected static bool ObjectIDCheck(string inOrigObjID, string inReadObjID)
        {
            IEnumerator enu = inOrigObjID.GetEnumerator();
            bool numberOnly = false;

            while (enu.MoveNext())
            {
                if (Char.IsNumber((char)enu.Current) == false)
                {
                    // numberOnly is set once a non-numeric character is found, which turns the
                    // zero trimming off.
                    numberOnly = true;
                    break;
                }
            }

            string tmpA = inOrigObjID;
            string tmpB = inReadObjID;
            if (numberOnly == false)
            {
                tmpA = inOrigObjID.TrimStart('0');
                tmpB = inReadObjID.TrimStart('0');
            }

            return (tmpA == tmpB);
        }

        /// <summary>
        /// Parses a number whose decimal separator may be inDecSeparator, '.' or ',' by turning all
        /// of them into the current culture's separator. Returns -1 with outDataPresent false when
        /// parsing fails.
        /// </summary>
        protected static double ValParsing(string inStrNumber, char inDecSeparator, ref bool outDataPresent)
        {
            // "1,5" becomes "1.5" under a culture using '.', but "1,234.5" becomes "1.234.5" and
            // fails, because every '.' and ',' is taken as a decimal separator.
            string inStrVal = inStrNumber.Replace(inDecSeparator, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
            inStrVal = inStrVal.Replace('.', CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
            inStrVal = inStrVal.Replace(',', CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);

            double val = -1;
            outDataPresent = true;
            try
            {
                val = Convert.ToDouble(inStrVal);
            }
            catch (Exception)
            {
                outDataPresent = false;
            }

            return val;
        }

        /// <summary>
        /// One period value; Val is meaningful only when IsDataPresent is true, and ValParsing
        /// leaves -1 otherwise.
        /// </summary>
        public struct AcceptibleValues
        {
            public bool IsDataPresent;
            public double Val;
        }

        /// <summary>
        /// One maket row: fider code, parameter code matched against a waiting entry's Direction,
        /// serial used by Paradox and Heat matching, and the period values.
        /// </summary>
        public struct MaketData
        {
            public string mCodeFider;
            public int mCodeParam;
            public long mSerial;
            public AcceptibleValues[] mParam;
        };

        /// <summary>
        /// Accumulates values for one fider, date and final direction 3 or 4 built from negative
        /// directions.
        /// </summary>
        public struct AdditionalReactiveRecord
        {
            public string mCodeFider;
            public DateTime mDate;
            public int mDr;
            public AcceptibleValues[] mParam;

            /// <summary>
            /// Allocates the value slots; every value starts at 0 and not present.
            /// </summary>
            public AdditionalReactiveRecord(int inIntegrationPriods)
            {
                mCodeFider = "";
                mDate = DateTime.MinValue;
                mDr = 0;
                mParam = new AcceptibleValues[inIntegrationPriods];
            }

            /// <summary>
            /// Adds values slot by slot; a slot is present if either side had data, so summing a
            /// present value with an absent one keeps the present value plus 0.
            /// </summary>
            public void AddExistsData(AcceptibleValues[] inData)
            {
                for (int i = 0; i < inData.Length; i++)
                {
                    mParam[i].Val += inData[i].Val;
                    mParam[i].IsDataPresent = mParam[i].IsDataPresent || inData[i].IsDataPresent;
                }
            }

            /// <summary>
            /// Overwrites identity and values from a first row; slots beyond inData.Length keep
            /// earlier contents.
            /// </summary>
            public void AddNewData(string inCodeFider, DateTime inDate, int inFinalDr, AcceptibleValues[] inData)
            {
                mCodeFider = inCodeFider;
                mDate = inDate;
                mDr = inFinalDr;

                for (int i = 0; i < inData.Length; i++)
                {
                    mParam[i].Val = inData[i].Val;
                    mParam[i].IsDataPresent = inData[i].IsDataPresent;
                }
            }
        };


        /// <summary>
        /// Which meter and fider to refill; filled by addFidersData and consumed by
        /// Recalc.ReFillMeterData after the load.
        /// </summary>
        public struct sReFillMeterData
        {
            public int IdFider;
            public int IdMeter;
            public int Dr;
            public DateTime dtVal;
        }

        /// <summary>
        /// Fixed-capacity list of reactive records; only the first ListSize entries are in use.
        /// </summary>
        public class AdditionalReactiveList
        {
            private AdditionalReactiveRecord[] AddList;
            public int ListSize;
            private int TransportID;

            public AdditionalReactiveList(int inSize, int inTransport)
            {
                ListSize = 0;
                AddList = new AdditionalReactiveRecord[inSize];
                for (int i = 0; i < inSize; i++)
                {
                    // Each record gets 50 value slots regardless of IntPeriod.
                    AddList[i] = new AdditionalReactiveRecord(50);
                }

                TransportID = inTransport;
            }

            /// <summary>
            /// Accepts directions -1 to -4 only; any other value is logged and ignored.
            /// </summary>
            public void AddData(string inCodeFider, DateTime inDate, int inDr, AcceptibleValues[] inParam)
            {
                if (inDr < 0 && inDr > -5)
                {
                    // -1 and -2 are summed under direction 3, and -3 and -4 under direction 4.
                    int targetDr = inDr > -3 ? 3 : 4;

                    bool exist = false;
                    // A record with the same fider, date and target direction absorbs the values,
                    // so two rows with -1 and -2 for one fider end as one direction 3 record.
                    for (int i = 0; i < ListSize; i++)
                    {
                        if (AddList[i].mCodeFider == inCodeFider && AddList[i].mDate == inDate && AddList[i].mDr == targetDr)
                        {
                            exist = true;
                            AddList[i].AddExistsData(inParam);
                            break;
                        }
                    }

                    if (!exist)
                    {
                        // Reuses the preallocated slot at ListSize, so a new record may keep slot
                        // values beyond the length of inParam.
                        AddList[ListSize].AddNewData(inCodeFider, inDate, targetDr, inParam);
                        ListSize++;
                    }
                }
                else
                {
                    WWErrors.ToConsole((int)MsgType.ERROR, TransportID,
                        Properties.CommonResource.errIPMDir, inDr);
                }
            }

            /// <summary>
            /// Accessors below return null or 0 for an index outside the used entries and log the
            /// index, rather than throwing.
            /// </summary>
            public string CodeFider(int inIdx)
            {
                if (inIdx < 0 || inIdx >= ListSize)
                {
                    WWErrors.ToConsole((int)MsgType.ERROR, TransportID,
                        Properties.CommonResource.errIPMIndex, inIdx);
                    return null;
                }
                return AddList[inIdx].mCodeFider;
            }

            public int Dr(int inIdx)
            {
                if (inIdx < 0 || inIdx >= ListSize)
                {
                    WWErrors.ToConsole((int)MsgType.ERROR, TransportID,
                        Properties.CommonResource.errIPMIndex2, inIdx);
                    return 0;
                }
                return AddList[inIdx].mDr;
            }

            public AcceptibleValues[] Param(int inIdx)
            {
                if (inIdx < 0 || inIdx >= ListSize)
                {
                    WWErrors.ToConsole((int)MsgType.ERROR,
                        TransportID, Properties.CommonResource.errIPMIndex3, inIdx);
                    return null;
                }
                return AddList[inIdx].mParam;
            }
        };
    }
}
