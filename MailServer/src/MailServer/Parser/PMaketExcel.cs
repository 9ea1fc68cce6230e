/*
 * Writes a semicolon-separated list of meter readings taken on the day before the report date, one
 * line per feeder whose Zn1 is not negative. DoDeParsing loads the readings from the database
 * manager and merges their integrity results. Unless that outcome is DataError on a task needing
 * full data, it calls DoDeParsingCommon to write the lines. It then stores an archive request from
 * setArchivDataAutoreadRequest in the result, whether or not lines were written. DoParsing and
 * AddToDataBase only log that they are not implemented.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ARM;
using Common;
using static ARM.ClassExtentions;
using static ARM.MainVar;
using static ARM.Properties.CommonResource;

namespace MailServer.Parser
{
    internal class PMaketExcel : IPMaket
    {
        public PMaketExcel()
        {

        }

        public PMaketExcel(MailTaskRecord inTaskRecord)
        {
            HeaderDateMask = inTaskRecord.DateMask;     // Date format in Header
            NumberMask = inTaskRecord.NumberMask;       // Value format
            DecSeparator = inTaskRecord.DecimalSeparator; // dec seperator
            ZeroMask = inTaskRecord.ZeroValue;      // value of Zero data
            NullMask = inTaskRecord.NullValue;    // "", "none", ...
            NeedCRAfterData = inTaskRecord.FinalCR;     // need CR after Data
            NeedLastDot = inTaskRecord.FinalColon;			// need colon at the End of Data line
            mCodeCompany = inTaskRecord.ObjectId;
        }

        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            WWErrors.ToConsole(1, inTransport, errProcessNotImplem, "Билинг КиевОбл-excel");
            return null;
        }

        public override SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date, StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
        {
            var sMPRR = new SMaketProcessingResult(0);
            List<fiders_AUTOREAD_info> fidersList;
            try
            {
                // Readings are requested for date minus one day, so the file for a given date
                // carries the previous day's values.
                fidersList = Program.dbManager.GetFiderDataAUTOREAD(date.AddDays(-1), Task, false, null, null, false, 0);
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole(1, Task.TransportId, errProcessGetData);
                sMPRR.ReturnCode = eMaketReturnCode.DataError;
                WWErrors.ToConsole(1, Task.TransportId, errProcessCreateMaket + " " + ex);
                // A lost connection (Source "DB_CONN_LOST") is rethrown to the caller, and any
                // other failure returns DataError with nothing written.
                if (ex.Source == "DB_CONN_LOST") throw ex;
                return sMPRR;
            }

            var integrity = new SMaketProcessingResult[fidersList.Count];
            var fdi = 0;
            foreach (var fdr in fidersList)
            {
                integrity[fdi++] = fdr.DataIntegrity;
            }
            sMPRR = Program.dbManager.MPRConsolidation(integrity);	// обобщение по данным
            if (sMPRR.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly)
            {
                DoDeParsingCommon(fidersList, date, newFile, Task.ObjectId, Task.TransportId);
            }
            // The archive request is attached even when the write was skipped because of
            // SendFullDataOnly.
            sMPRR.DataArchiveRequest = Program.dbManager.setArchivDataAutoreadRequest(fidersList, Task);
            return sMPRR;
        }

        public void DoDeParsingCommon(List<fiders_AUTOREAD_info> fidersList, DateTime date, StreamWriter newFile, string ObjectID, int inTransport)
        {
            var n = 0;
            var n2 = 0;

            if (fidersList == null)
            {
                WWErrors.ToConsole(1, inTransport, logNoData);
                return;
            }
            try
            {
                foreach (var fdr in fidersList)
                {
                    // Each line is FiderId;00;01;value;short date;00:00:00;17;serial. The value is
                    // rounded up, so 12.1 becomes 13. ZeroMask applies only when Zn1 is exactly 0,
                    // so 0.2 is written as 1 with NumberMask. The short date follows the current
                    // culture, and SerialBilNumber is used when non-empty, otherwise SerialNumber.
                    if (fdr.Zn1 >= 0) newFile.WriteLine(@"{0};00;01;{1};{2};00:00:00;17;{3}", fdr.FiderId, (Math.Ceiling(fdr.Zn1)).ToStringOur(fdr.Zn1 == 0 ? ZeroMask : NumberMask), fdr.Dt.ToShortDateString(), fdr.SerialBilNumber.Length > 0 ? fdr.SerialBilNumber : fdr.SerialNumber);
                    if (fdr.Zn1 >= 0) n += 1;
                    n2++;
                }
                // The task's FinalCR setting adds one empty line after the data.
                if (this.NeedCRAfterData) newFile.WriteLine("");
            }
            catch (Exception ex)
            {
                // Any write failure reaches the caller as a plain Exception in place of the
                // original one.
                throw new Exception();
            }
        }

        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem myIMaket)
        {
            var task = Program.dbManager.GetTaskById(taskId, DateTime.Now);
            WWErrors.ToConsole(1, task.TransportId, errProcessNotImplem, task.MaketName);
            return new SMaketProcessingResult(0);
        }
    }
}
