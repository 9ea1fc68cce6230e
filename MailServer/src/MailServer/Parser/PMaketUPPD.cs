/*
 * Produces UPPD-format export files from feeder data for a mail task; reading such files is not
 * supported. The constructor copies date, number, separator and line-ending settings from the task
 * record, and DoDeParsingCommon uses them to write a header, one line per feeder with a total and
 * 25 values, and a closing marker. DoDeParsing loads the data first and, at a manual UPPD step,
 * either stores it or reports success without writing; otherwise it consolidates each feeder's
 * data-integrity result and writes the file unless the data is erroneous and the task demands
 * complete data only.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using ARM;
using Common;

namespace MailServer.Parser
{
    class PMaketUPPD : IPMaket
    {
        public PMaketUPPD()
        {

        }

        /// <summary>
        /// Copies the output formatting settings from the task so later writes need no access to
        /// the task record.
        /// </summary>
        public PMaketUPPD(MailTaskRecord inTaskRecord)
        {
            HeaderDateMask = inTaskRecord.DateMask;
            NumberMask = inTaskRecord.NumberMask;
            DecSeparator = inTaskRecord.DecimalSeparator;
            ZeroMask = inTaskRecord.ZeroValue;
            NullMask = inTaskRecord.NullValue;
            NeedCRAfterData = inTaskRecord.FinalCR;
            NeedLastDot = inTaskRecord.FinalColon;
            mCodeCompany = inTaskRecord.ObjectId;
            DrMask = inTaskRecord.DrMask;
            IntPeriod = 48;
        }


        #region "ИПМакет Парсинг"

        /// <summary>
        /// Parsing incoming files is not available: the call only logs an error and returns null.
        /// </summary>
        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            Common.WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessNotImplem, "Билинг Регион-excel");

            return null;
        }

        #endregion

        #region "ИПМакет Декодирование"

        public override SMaketProcessingResult DoDeParsing(Common.MailTaskRecord Task, DateTime date, StreamWriter newFile,
                                        ref String SpecialFileName, ref String SpecialEmailSubject)
        {
            ArrayList fidersList;
            try
            {

                fidersList = Program.dbManager.GetFiderDataGR_UPPDByTask(Task, date, 25);

                // At either manual step the method returns here and no file is written; any other
                // step falls through to the normal export below.
                switch (Task.UPPDManualStep)
                {
                    case UPPDManualStep.UPPD_DATA_ASKING:
                        {
                            Program.dbManager.SaveUPPDManualData(fidersList);
                            Common.WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc);

                            // DontSend reports that the data was stored but no message should go
                            // out.
                            return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DontSend };
                        }

                    case UPPDManualStep.UPPD_DATA_SENDING:
                        {
                            return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DataOk, DataPercentage = 100 };
                        }
                }
            }
            catch (Exception ex)
            {
                Common.WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessCreateMaket + " " + ex);
                var result = new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DataError };

                // A lost database connection is passed up to the caller, while every other failure
                // ends as a DataError result.
                if (ex.Source == "DB_CONN_LOST")
                    throw ex;

                return result;
            }

            if (fidersList == null)
            {
                // With a null list this only logs the absence of data and writes nothing.
                DoDeParsingCommon(fidersList, date, newFile,
                                     true, true, Task.ObjectId, Task.Without4950HH, Task.TransportId);
                return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DataError };
            }

            var dataIntegrityItems =
                new SMaketProcessingResult[fidersList.Count];

            var i = 0;
            foreach (FiderGrUPPDInfo fgri in fidersList)
            {
                dataIntegrityItems[i++] = fgri.DataIntegrity;
            }

            // Folds the per-feeder integrity results into one overall result, which is also what
            // the method returns.
            SMaketProcessingResult resultData = Program.dbManager.MPRConsolidation(dataIntegrityItems);

            // The file is written unless the data has errors and the task is set to send complete
            // data only.
            if (resultData.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly)
            {
                DoDeParsingCommon(fidersList, date, newFile,
                                     true, true, Task.ObjectId, Task.Without4950HH, Task.TransportId);
            }

            return resultData;
        }

        public void DoDeParsingCommon(ArrayList fidersList, DateTime date, StreamWriter newFile, bool begin_file, bool end_file, String ObjectID, bool wo4950HalfHour, int inTransport)
        {
            if (fidersList == null)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logNoData);
                return;
            }

            try
            {
                if (begin_file)
                {
                    // ObjectID "0" means the contract id from the database manager goes into the
                    // header instead of the object id.
                    if (ObjectID == "0")
                    {
                        newFile.WriteLine("((//UPPD:{0}:{1}:++", date.ToString(HeaderDateMask), ARM.Program.dbManager.ContractId);
                    }
                    else
                    {
                        newFile.WriteLine("((//UPPD:{0}:{1}:++", date.ToString(HeaderDateMask), GetKOI8RString(ObjectID));
                    }

                }

                int j = 0;
                foreach (FiderGrUPPDInfo fgri in fidersList)
                {
                    // Channel is padded to three digits, e.g. 7 gives "(007)"; a zero sum uses
                    // ZeroMask instead of NumberMask, and every dot becomes DecSeparator.
                    newFile.Write("({0:D3}):{1}", fgri.Channel, ARM.ClassExtentions.ToStringOur(fgri.SumVal, (fgri.SumVal == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator));

                    for (int i = 0; i < 25; i++)
                    {
                        // Writes the 25 values, each followed by an underscore and its RCode
                        // entry.
                        newFile.Write(":{0}_{1}", ARM.ClassExtentions.ToStringOur(fgri.Val[i], (fgri.Val[i] == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator), fgri.RCode[i]);
                    }

                    ++j;
                    if (NeedLastDot)
                    {
                        newFile.Write(":");
                    }
                    // A line break goes between feeder lines but not after the last one; the
                    // NeedCRAfterData setting adds that one.
                    if (j < fidersList.Count)
                    {
                        newFile.WriteLine("");
                    }
                }

                if (NeedCRAfterData)
                {
                    newFile.WriteLine("");
                }

                if (end_file)
                {
                    newFile.WriteLine("==))");
                }
            }
            catch (Exception)
            {
                // Any exception during writing is rethrown as a new plain Exception.
                throw new Exception();
            }
        }
        
        #endregion

        #region "ИПМакет Запись в БД"

        /// <summary>
        /// Storage uses the shared routine with the Graph process type.
        /// </summary>
        public override SMaketProcessingResult AddToDataBase(int taskId, IPMaket.SMaketItem maketItem)
        {
            return AddToDataBaseCommon(taskId, maketItem, DBProcessTypeEnum.Graph);
        }
        #endregion
    }
}
