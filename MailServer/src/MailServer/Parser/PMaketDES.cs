/*
 * Builds a daily text report of per-feeder energy values for a mail task, and does no parsing or
 * database import of its own. DoDeParsing loads feeder data from the database manager and merges
 * each feeder's integrity result into one outcome. Unless that outcome is DataError on a task that
 * accepts only full data, it passes the list to DoDeParsingCommon. DoDeParsingCommon writes an
 * optional header, then uses FindGeneration to map each direction to its generation feeder. It
 * writes one "< ID=...; E=...; ST=...; >" record per feeder with DonDr set, and selling feeders
 * paired with a generation feeder get their hourly values rounded with a carried tail and capped
 * by generation. DoParsing and AddToDataBase only log that the operation is not implemented.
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
    class PMaketDES : IPMaket
    {
        public PMaketDES()
        {

        }

        /// <summary>
        /// Of these settings, DoDeParsingCommon reads only NumberMask, ZeroMask, DecSeparator and
        /// NullMask; the parameterless constructor sets none of them.
        /// </summary>
        public PMaketDES(MailTaskRecord inTaskRecord)
        {
            HeaderDateMask = inTaskRecord.DateMask;     // Date format in Header
            NumberMask = inTaskRecord.NumberMask;       // Value format
            DecSeparator = inTaskRecord.DecimalSeparator; // dec seperator
            ZeroMask = inTaskRecord.ZeroValue;      // value of Zero data
            NullMask = inTaskRecord.NullValue;    // "", "none", ...
            NeedCRAfterData = inTaskRecord.FinalCR;     // need CR after Data
            NeedLastDot = inTaskRecord.FinalColon;			// need colon at the End of Data line
        }

        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            // Incoming files of this layout are not read: the error is logged and null is returned
            // in place of a parsed copy.
            WWErrors.ToConsole(1, inTransport, errProcessNotImplem, "Донбасский регион");
            return null;
        }

        public override SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date, StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
        {
            List<FiderGrInfo> fidersList;
            try
            {
                // A failure here turns into a DataError result, so no report is written for this
                // run.
                fidersList = Program.dbManager.GetFiderDataGR(Task, date, true, false, 60, 1, false, null);	// источник фидерные данные
            }
            catch (Exception ex)
            {
                // Exceptions whose Source is "DB_CONN_LOST" are rethrown so the caller learns the
                // connection is gone; all other errors end as a returned DataError.
                var sMPRR1 = new SMaketProcessingResult(0);
                sMPRR1.ReturnCode = eMaketReturnCode.DataError;
                WWErrors.ToConsole(1, Task.TransportId, errProcessCreateMaket + " " + ex);
                if (ex.Source == "DB_CONN_LOST") throw ex;
                return sMPRR1;
            }

            // Collects each feeder's DataIntegrity in list order so MPRConsolidation can fold them
            // into the single result this method returns.
            var integrity = new SMaketProcessingResult[fidersList.Count];
            var fdi = 0;
            foreach (var fdr in fidersList)
            {
                integrity[fdi++] = fdr.DataIntegrity;
            }
            var sMPRR = Program.dbManager.MPRConsolidation(integrity);	// обобщение по данным фидеров
            // Partial data is still written when the task does not set SendFullDataOnly; the
            // consolidated result is returned whether or not the report was written.
            if (sMPRR.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly)
            {
                // Both flags are true, so the two header lines are written; end_file is not read
                // by DoDeParsingCommon.
                DoDeParsingCommon(fidersList, date, newFile, true, true, Task);
            }

            return sMPRR;
        }

        // возвращает массив номерав Генераторных строк
        private int[] FindGeneration(List<FiderGrInfo> inFidersList, ref int Dir)
        {
            // Four slots for directions Dr 1 to 4, where -1 means no generation feeder. For
            // example, a generation feeder with Dr=2 at list index 5 gives result[1]=5. If two
            // share a direction, the later index wins, and a Dr outside 1 to 4 throws
            // IndexOutOfRangeException. Dir takes the Dr of the last generation feeder with DonDr
            // and otherwise keeps the value passed in.
            var result = new int[4];
            for (var i = 0; i < 4; i++)
            {
                result[i] = -1;
            }
            var j = 0;
            foreach (var f in inFidersList)
            {
                if (f.FiderTypeCalc == FiderAccCalcTypes.Generation)
                {
                    result[f.Dr - 1] = j;
                    if (f.DonDr)
                    {
                        Dir = f.Dr;
                    }
                }
                j++;
            }
            return result;
        }

        public void DoDeParsingCommon(List<FiderGrInfo> fidersList, DateTime date, StreamWriter newFile, bool begin_file, bool end_file, MailTaskRecord Task)
        {

            // A null list writes nothing and does not throw, so the caller's stream stays empty.
            if (fidersList == null)
            {
                WWErrors.ToConsole(1, Task.TransportId, logNoData);
                return;
            }
            try
            {
                // The first line holds the current local time. The second holds the report date as
                // ddMMyy and the unit, giving FORMAT=KWT.H for kilowatt tasks and MWT.H otherwise.
                if (begin_file)
                {
                    newFile.WriteLine("{0}", DateTime.Now.ToString("dd.MM.yy HH:mm:ss"));
                    newFile.WriteLine("< DATE={0}; FORMAT={1}WT.H >", date.ToString("ddMMyy"), (Task.EnergyUnit == EnergyUnits.KWt) ? "K" : "M");
                }
                // dir stays 0 when no generation feeder has DonDr, and then the capping branch
                // below is skipped for every feeder.
                int dir = 0;
                int[] n = FindGeneration(fidersList, ref dir);
                foreach (var fdr in fidersList)
                {
                    // Only feeders with DonDr produce a record; the others serve only as
                    // generation references through n.
                    if (fdr.DonDr)
                    {
                        // An over-long code is logged and aborts the whole report through the
                        // outer catch, and any records already written stay in newFile.
                        if (fdr.CodeInMaket.ToString().Length > 13)
                        {
                            WWErrors.ToConsole(1, Task.TransportId, errProcessLengthStr);
                            throw new Exception();
                        }
                        // < ID=folderid; E=sum(values); ST=; >
                        newFile.Write("< ID={0}; ", fdr.CodeInMaket);
                        // A feeder with no present hour gets "ST=-" and no E value.
                        var dataPresented = false;
                        var vrow = fdr.Val;
                        foreach (var aV in vrow)
                        {
                            if (aV.DataPresent == true)
                            {
                                dataPresented = true;
                                break;
                            }
                        }
                        if (dataPresented)
                        {
                            var current_row = fdr.Val;
                            var k = 0;
                            double sum = 0;
                            // Capping needs three things: a selling feeder, a DonDr generation
                            // feeder found somewhere (dir > 0), and a generation feeder in this
                            // feeder's own direction. fdr.Dr must lie in 1 to 4 for the index into
                            // n.
                            if (fdr.FiderTypeCalc == FiderAccCalcTypes.Selling && dir > 0 && n[fdr.Dr - 1] >= 0)
                            {
                                double tail = 0;
                                // Tailed rounding types start from a tail fetched for this feeder,
                                // direction and date, and CodeInMaket must parse as an int.
                                // TAILED_MT_DAY is not listed here, so it starts from a tail of 0.
                                if (Task.RoundingType == ERoundType.TAILED_TRUNC || Task.RoundingType == ERoundType.TAILED_MATH || Task.RoundingType == ERoundType.TAILED_MATH_TRANSIT || Task.RoundingType == ERoundType.INVERTED_TMT)
                                {
                                    if (!Program.dbManager.FiderTailsCalculation(Task, int.Parse(fdr.CodeInMaket), fdr.Dr, date, out tail))
                                    {
                                        throw new Exception();
                                    }
                                }
                                foreach (var sv in fdr.Val)
                                {
                                    double cutted;
                                    // The cap is the generation feeder's value at the same hour
                                    // index, so that feeder needs at least as many values as this
                                    // one.
                                    double genValue = fidersList[n[fdr.Dr - 1]].Val[k].Val;
                                    if (Task.RoundingType == ERoundType.TAILED_TRUNC)
                                    {
                                        cutted = TruncTo(current_row[k].RealVal + tail, Task.RoundingPlace);
                                        if (cutted > genValue) cutted = genValue;
                                        tail = current_row[k].RealVal + tail - cutted;
                                        current_row[k].Val = cutted;
                                    }
                                    // Worked case with RoundingPlace 1: RealVal 1.37 plus tail
                                    // 0.04 is 1.41, which rounds to 1.4 and carries 0.01 to the
                                    // next hour. If genValue is 1.2, the value is 1.2 and the tail
                                    // becomes 0.21. The residue is carried, so the day total
                                    // follows the real values.
                                    if (Task.RoundingType == ERoundType.TAILED_MATH || Task.RoundingType == ERoundType.INVERTED_TMT)
                                    {
                                        cutted = Math.Round(current_row[k].RealVal + tail, Task.RoundingPlace, MidpointRounding.AwayFromZero);
                                        if (cutted > genValue) cutted = genValue;
                                        tail = current_row[k].RealVal + tail - cutted;
                                        current_row[k].Val = cutted;
                                    }
                                    // Same rounding as above, with level-3 tracing. When a
                                    // non-negative real value rounds below zero because of a
                                    // negative tail (0.02 + -0.3 gives -0.3), the hour keeps its
                                    // stored Val and the tail is not updated.
                                    if (Task.RoundingType == ERoundType.TAILED_MATH_TRANSIT || Task.RoundingType == ERoundType.TAILED_MT_DAY)
                                    {
                                        cutted = Math.Round(current_row[k].RealVal + tail, Task.RoundingPlace, MidpointRounding.AwayFromZero);
                                        WWErrors.ToConsole(3, Task.TransportId, " TmpRow[i].real_val = " + current_row[k].RealVal.ToString() + " StepTailValue = " + tail.ToString() + " NewCuttedValue = " + cutted.ToString());
                                        if (cutted > genValue) cutted = genValue;
                                        WWErrors.ToConsole(3, Task.TransportId, "GenerationValue = " + genValue.ToString());
                                        if (!(current_row[k].RealVal >= 0d && cutted < 0d))
                                        {
                                            tail = current_row[k].RealVal + tail - cutted;
                                            WWErrors.ToConsole(3, Task.TransportId, "StepTailValue = " + tail.ToString() + " TmpRow[i].real_val = " + current_row[k].RealVal.ToString());
                                            current_row[k].Val = cutted;
                                            WWErrors.ToConsole(3, Task.TransportId, "Finally: TmpRow[i].real_val" + current_row[k].RealVal.ToString());
                                        }
                                    }
                                    // With no rounding the hour is only capped. Rounding types not
                                    // tested above leave Val as stored but still add it to the
                                    // sum.
                                    if (Task.RoundingType == ERoundType.NONE && current_row[k].Val > genValue)
                                    {
                                        current_row[k].Val = genValue;
                                    }
                                    sum += current_row[k].Val;
                                    k++;
                                }
                            }
                            else
                            {
                                // Feeders outside the capping branch report their precomputed
                                // SumVal, and their hours are written unchanged.
                                sum = fdr.SumVal;
                            }
                            // A zero sum uses ZeroMask, and every '.' in the formatted text is
                            // replaced by the task's decimal separator.
                            newFile.Write("E={0}:", sum.ToStringOur(sum == 0d ? ZeroMask : NumberMask).Replace('.', DecSeparator));
                            k = 0;
                            // Hours are written comma-separated with NullMask for missing ones,
                            // and writing stops after the 24th value.
                            foreach (var val in current_row)
                            {
                                if (k != 0)
                                {
                                    newFile.Write(",");
                                }
                                if (val.DataPresent)
                                {
                                    newFile.Write("{0}", val.Val.ToStringOur(val.Val == 0d ? ZeroMask : NumberMask).Replace('.', DecSeparator));
                                }
                                else
                                {
                                    newFile.Write("{0}", NullMask);
                                }
                                k++;
                                if (k > 23) break;
                            }
                            newFile.WriteLine("; ST= ; >");
                        }
                        else
                        {
                            newFile.WriteLine("; ST=-; >");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing reaches the caller as a plain Exception in place of
                // the original one.
                throw new Exception();
            }
        }

        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            // The task is looked up only to name the layout in the not-implemented message; the
            // result built with 0 is returned as is.
            var task = Program.dbManager.GetTaskById(taskId, DateTime.Now);
            WWErrors.ToConsole(1, task.TransportId, errProcessNotImplem, task.MaketName);
            return new SMaketProcessingResult(0);
        }
    }
}
