/*
 * Reads and writes the 4024 text layout, which has a "((//4024:date:id++" header, one
 * colon-separated row per feeder keyed as "(code:param:30)" and a "==)" terminator. Values are
 * halved when read and doubled when written, so a value survives a write-then-read cycle
 * unchanged. DoParsing validates the header, parses rows into ParamList with a fixed 48-slot width
 * and rates each row's completeness through dbManager. DoDeParsing gets feeder data and decides
 * whether to write it, and DoDeParsingCommon produces the text. The task-record constructor sets
 * the masks and flags both directions depend on.
 */
using System;
using System.IO;
using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Р Р°Р·Р±РѕСЂ Рё СЃРѕС…СЂР°РЅРµРЅРёРµ РјР°РєРµС‚Р° 4024
    /// </summary>
    class PMaket4024 : IPMaket
    {
        /// <summary>
        /// РљРѕРЅСЃС‚СЂСѓРєС‚РѕСЂ РїР°СЂСЃРµСЂР° 4024
        /// </summary>
        public PMaket4024()
        { }
        /// <summary>
        /// Р—Р°РіСЂСѓР·РєР° РЅР°СЃС‚СЂРѕРµРє РјР°РєРµС‚Р°
        /// </summary>
        /// <param name="inTaskRecord">Р—Р°РїРёСЃСЊ Рѕ Р·Р°РґР°РЅРёРё РЅР° РѕР±СЂР°Р±РѕС‚РєСѓ</param>
        public PMaket4024(MailTaskRecord inTaskRecord)
        {
            // Copies the formatting masks, separators and flags from the task record. The
            // parameterless constructor leaves all of them unset.
            HeaderDateMask     = inTaskRecord.DateMask;
            NumberMask         = inTaskRecord.NumberMask;
            DecSeparator       = inTaskRecord.DecimalSeparator;
            ZeroMask           = inTaskRecord.ZeroValue;
            NullMask           = inTaskRecord.NullValue;
            NeedCRAfterData    = inTaskRecord.FinalCR;
            NeedLastDot        = inTaskRecord.FinalColon;
            mCodeCompany       = inTaskRecord.ObjectId;
            DrMask             = inTaskRecord.DrMask;
            // IntPeriod fixes the row width and the expected count at 48 for both reading and
            // writing.
            IntPeriod          = 48;
            IsForecast         = inTaskRecord.IsForecast;
        }

        /// <summary>
        /// Р Р°Р·Р±РѕСЂ РјР°РєРµС‚Р° 4024
        /// </summary>
        /// <param name="fin">РџРѕС‚РѕРє РјР°РєРµС‚Р° 4024</param>
        /// <param name="outDataResult">Р РµР·СѓР»СЊС‚Р°С‚ РѕР±СЂР°Р±РѕС‚РєРё РјР°РєРµС‚Р°</param>
        /// <param name="inTransport">РўР°Р№РЅР»РѕРіРµСЂ РїСЂРѕС†РµСЃСЃРѕСЂР°</param>
        /// <returns></returns>
        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            // Uses the StreamReader default encoding, unlike the 30917 reader.
            var sr = new StreamReader(fin);
            try
            {
                fLine = sr.ReadLine();
            }
            catch (IOException)
            {
                throw new IOException();
            }
            catch (OutOfMemoryException)
            {
                throw new OutOfMemoryException();
            }
            catch (Exception)
            {
                throw new Exception();
            }
            string[] str;
            try
            {
                // Trimmed first, then 4 characters are removed at the front and 2 at the end, e.g.
                // "((//4024:DATE:ID++" becomes "4024:DATE:ID".
                fLine = fLine.Trim();
                fLine = fLine.Substring(4, fLine.Length - 6);
                str = fLine.Split(':');
            }
            catch (ArgumentException)
            {
                throw new ArgumentException();
            }
            catch (Exception)
            {
                throw new Exception();
            }
            try
            {
                // A wrong or non-numeric type field is logged and null is returned.
                if (Int32.Parse(str[0]) != 4024)
                {
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessMaket, "4024", str[0]);
                    return null;
                }
            }
            catch (Exception Ex)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessBody + " " + Ex);
                return null;
            }
            try
            {
                // A null provider means the current culture's conventions apply when matching the
                // mask.
                mDate = DateTime.ParseExact(str[1], HeaderDateMask, null);
                if (!IsForecast && mDate > DateTime.Now)
                {
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessDate, mDate);
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logProcessChangeDate, mDate.AddYears(-1));
                    // A future date on a non-forecast file is moved back one year rather than
                    // rejected.
                    mDate = mDate.AddYears(-1);
                }
                maket = MaketTypes.Maket_4024;
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessDate1 + ex.Message);
                // A failed date parse is logged and then thrown as OverflowException, so it does
                // not return null like the other header checks.
                throw new OverflowException();
            }

            // The header's object id must match the task's object code, otherwise null is returned
            // before any rows are read.
            if (!ObjectIDCheck(mCodeCompany, str[2]))
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessID, mCodeCompany, str[2]);
                return null;
            }
            ParamList = new System.Collections.ArrayList();
            try
            {
                while ((fLine = sr.ReadLine()) != null)
                {
                    if (fLine.Length == 0)
                    {
                        continue;
                    }
                    // Reading stops at the first line containing "==)" or at end of stream; empty
                    // lines are skipped.
                    if (fLine.IndexOf("==)") >= 0)
                    {
                        break;
                    }
                    var tmpMaketData = new IPMaket.MaketData();
                    var fiderCode = "";
                    // Collects everything between the opening character and the first ')', e.g.
                    // "(12:02:30):…" gives "12:02:30". Without a ')', the rest of the line is
                    // collected.
                    for (var j = 1; j < fLine.Length; j++)
                    {
                        if (fLine[j] == ')')
                        {
                            break;
                        }
                        fiderCode += fLine[j];
                    }
                    // Field 0 is the feeder code and field 1 is the parameter, so "12:02:30" gives
                    // feeder "12" and parameter 2. A code with no ':' makes index 1 throw, and the
                    // generic catch rethrows it.
                    var fiderCodeSplit = fiderCode.Split(':');
                    tmpMaketData.mCodeFider = Convert.ToString(fiderCodeSplit[0]);
                    tmpMaketData.mCodeParam = Convert.ToInt32(fiderCodeSplit[1]);

                    // Skips "(", the code, ")" and ":", so rowSplit[0] is the row total and the
                    // values start at rowSplit[1].
                    var fLineTemp = fLine.Substring(fiderCode.Length + 3);
                    var rowSplit = fLineTemp.Split(':');
                    tmpMaketData.mParam = new IPMaket.AcceptibleValues[IntPeriod];
                    // Field j+1 fills slot j, up to 48 slots. Empty fields are marked missing, and
                    // a field starting with '=' ends the row.
                    for (var j = 0; j < rowSplit.Length - 1 && j < IntPeriod; j++)
                    {
                        if (rowSplit[j + 1] == "")
                        {
                            tmpMaketData.mParam[j].IsDataPresent = false;
                            continue;
                        }
                        if (rowSplit[j + 1][0] == '=')
                        {
                            break;
                        }
                        // Each value is halved on reading, e.g. "10" is stored as 5, which matches
                        // the doubling in DoDeParsingCommon.
                        tmpMaketData.mParam[j].Val = IPMaket.ValParsing(rowSplit[j + 1],
                                                                    this.DecSeparator,
                                                                    ref tmpMaketData.mParam[j].IsDataPresent) / 2.0;
                    }
                    // Marks as missing the slots past the last field of a short row.
                    for (var j = rowSplit.Length - 1; j < IntPeriod; j++)
                    {
                        tmpMaketData.mParam[j].IsDataPresent = false;
                    }
                    ParamList.Add(tmpMaketData);
                }
            }
            catch (OverflowException)
            {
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
            // One integrity result per row, checked against IntPeriod and merged into
            // outDataResult.
            var anRes = new SMaketProcessingResult[ParamList.Count];
            var tmpInt = 0;
            foreach (IPMaket.MaketData tmpData in ParamList)
            {
                var dataCount = 0;
                for (var i = 0; i < tmpData.mParam.Length; i++)
                {
                    if (tmpData.mParam[i].IsDataPresent)
                    {
                        dataCount++;
                    }
                }
                anRes[tmpInt++] = ARM.Program.dbManager.DataIntegrutyCheck(IntPeriod, dataCount, mDate);
            }
            outDataResult = ARM.Program.dbManager.MPRConsolidation(anRes);
            // Returns this same instance, which now holds ParamList and the header date.
            return this;
        }

        /// <summary>
        /// Р“РµРЅРµСЂР°С†РёСЏ РјР°РєРµС‚Р° 4024
        /// </summary>
        /// <param name="Task">РђРєС‚РёРІРЅРѕРµ Р·Р°РґР°РЅРёРµ</param>
        /// <param name="date">РџРµСЂРёРѕРґ РїРѕР»СѓС‡РµРЅРёСЏ РґР°РЅРЅС‹С…</param>
        /// <param name="newFile">РџРѕС‚РѕРє РјР°РєРµС‚Р° СЌР»РµРєС‚СЂРѕРЅРЅРѕРіРѕ СЂР°СЃРїРёСЃР°РЅРёСЏ</param>
        /// <param name="SpecialFileName">РЈР·РЅР°РєСѓРµРјС‹Р№ С„РѕСЂРјР°С‚ РёРјРµРЅРё С„Р°Р№Р»Р° РґР»СЏ РѕС‚РїСЂР°РІРєРё РїРѕ РґРѕРіРѕРІРѕСЂР°Рј РїСЂСЏРјС‹С… С€С‚РѕСЂРј</param>
        /// <param name="SpecialEmailSubject">Р¤РѕСЂРјР°С‚ С‚РµРјС‹ РїРёСЃСЊРјР° РґР»СЏ РѕС‚РїСЂР°РІРєРё РїРѕ РґРѕРіРѕРІРѕСЂР°Рј РїСЂСЏРјС‹С… С€С‚РѕСЂРј</param>
        /// <returns>РџРѕРґСЃС‚СЂРѕРєР° СЃ СЂРµР·СѓР»СЊС‚Р°С‚РѕРј РѕР±СЂР°Р±РѕС‚РєРё Р·Р°РїСЂРѕСЃР°</returns>
        public override SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date, StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
        {
            //С‚СѓС‚ date - РІСЂРµРјСЏ, РЅР° РєРѕС‚РѕСЂРѕРµ Р·Р°РїСЂР°С€РёРІР°СЋС‚СЃСЏ РґР°РЅРЅС‹Рµ,
            System.Collections.Generic.List<FiderGrInfo> tmpFiderGrInfosLst;
            try
            {
                // Gets feeder rows and their DataIntegrity. Any exception except one with Source
                // "DB_CONN_LOST" is logged and turned into a DataError result.
                tmpFiderGrInfosLst = ARM.Program.dbManager.GetFiderDataGR(Task, date, true, true, 30, 1, false, null);
            }
            catch (Exception ex)
            {
                SMaketProcessingResult errResult = new SMaketProcessingResult(0);
                errResult.ReturnCode = eMaketReturnCode.DataError;
                WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessCreateMaket + " " + ex);
                if (ex.Source == "DB_CONN_LOST")
                    throw ex;
                return errResult;
            }
            
            // Merges the per-feeder integrity results into the result that decides writing and is
            // returned.
            var anRes = new SMaketProcessingResult[tmpFiderGrInfosLst.Count];
            var tmpInt = 0;
            foreach (var tmpFiderGrInfo in tmpFiderGrInfosLst)
            {
                anRes[tmpInt++] = tmpFiderGrInfo.DataIntegrity;
            }
            var smr = ARM.Program.dbManager.MPRConsolidation(anRes);

            // The file is skipped only when the merged result is DataError and the task requires
            // full data.
            if (smr.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly)
            {
                // The task id is passed in so that the header can choose between ContractId and
                // the object id.
                DoDeParsingCommon(tmpFiderGrInfosLst, date, newFile, true, true, Task.TaskId, Task.ObjectId, Task.Without4950HH, Task.TransportId);
            }
            
            // The archive request is attached whether or not the file was written.
            smr.DataArchiveRequest = ARM.Program.dbManager.setArchivDataGPRequest(tmpFiderGrInfosLst, Task, 50);
            return smr;
        }

        /// <summary>
        /// Р“РµРЅРµСЂР°С†РёСЏ РјР°РєРµС‚Р° 4024
        /// </summary>
        /// <param name="fidersList">РЎРїРёСЃРѕРє С„РёРґРµСЂРѕРІ</param>
        /// <param name="date">РџРµСЂРёРѕРґ РїРѕР»СѓС‡РµРЅРёСЏ РґР°РЅРЅС‹С…</param>
        /// <param name="newFile">РџРѕС‚РѕРє РјР°РєРµС‚Р° СЌР»РµРєС‚СЂРѕРЅРЅРѕРіРѕ СЂР°СЃРїРёСЃР°РЅРёСЏ</param>
        /// <param name="begin_file">РњР°СЂРєРµСЂ РЅР°С‡Р°Р»Р° С„Р°Р№Р»Р°</param>
        /// <param name="end_file">РњР°СЂРєРµСЂ РєРѕРЅС†Р° С„Р°Р№Р»Р°</param>
        /// <param name="idTask">РРґРµРЅС‚РёС„РёРєР°С‚РѕСЂ Р·Р°РґР°РЅРёСЏ</param>
        /// <param name="ObjectID">РљРѕРґ РѕР±СѓРµРєС‚Р°</param>
        /// <param name="wo4950HalfHour">Р¤Р»Р°Рі, С‡С‚Рѕ РјР°РєРµС‚ 4950РџР· Р±С‹Р» РѕС‚РїСЂР°РІР»РµРЅ СЂР°РЅРµРµ</param>
        /// <param name="inTransport">РўР°Р№РјР»РѕРіРёРµСЂ РїСЂРѕС†РµСЃСЃРѕСЂР°</param>
        public void DoDeParsingCommon(System.Collections.Generic.List<FiderGrInfo> fidersList, DateTime date, StreamWriter newFile,
            bool begin_file, bool end_file, int idTask, string ObjectID, bool wo4950HalfHour, int inTransport)
        {
            // A null list is logged and nothing is written.
            if (fidersList == null)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logNoData);
                return;
            }
            try
            {
                if (begin_file)
                {
                    // A negative task id uses dbManager.ContractId, otherwise the object id goes
                    // through GetKOI8RString. {1:D4} zero-pads integer arguments to four digits,
                    // e.g. 12 becomes "0012".
                    if (idTask < 0)
                    {
                        newFile.WriteLine("((//4024:{0}:{1:D4}++",
                                          date.ToString(HeaderDateMask), ARM.Program.dbManager.ContractId);
                    }
                    else
                    {
                        newFile.WriteLine("((//4024:{0}:{1:D4}++", date.ToString(HeaderDateMask), GetKOI8RString(ObjectID));
                    }
                }

                var printedFiderCountWithData = 0;
                foreach (var oFiderGrInfo in fidersList)
                {
                    // Calculated feeders are written only when Dr is 1; all others are always
                    // written.
                    if ((oFiderGrInfo.FiderType != global::ARM.MainVar.FiderAccTypes.Calculated ||
                        oFiderGrInfo.Dr == 1))
                    {
                        var rabochKod = oFiderGrInfo.Dr;
                        if (oFiderGrInfo.FiderType == global::ARM.MainVar.FiderAccTypes.Calculated)
                        {
                            rabochKod = 0;
                        }

                        // Calculated feeders get parameter 0. For example, code 12 with Dr 2 gives
                        // "(12:02:30):", which DoParsing splits back into "12" and 2.
                        newFile.Write("({0}:0{1}:30):", oFiderGrInfo.CodeInMaket, rabochKod);
                        var tmpResSum = oFiderGrInfo.SumVal;
                        var addChars = "";
                        // The fractional digits of NumberMask are copied into the total's format.
                        // For "0.000", index is 1 and 3 zeros give "000000.000"; a mask with no
                        // dot after position 0 gives "000000". The total never uses ZeroMask.
                        var index = NumberMask.LastIndexOf('.');
                        if (index > 0)
                        {
                            addChars = "." + addChars.PadRight(NumberMask.Length - index - 1, '0');
                        }
                        newFile.Write("{0}", global::ARM.ClassExtentions.ToStringOur(tmpResSum, "000000" + addChars).Replace('.', DecSeparator));
                        // The 1-based value position, checked against the DST rules and IntPeriod.
                        var tmpInt = 1;
                        foreach (var tmpSVal in oFiderGrInfo.Val)
                        {
                            try
                            {
                                if (tmpSVal.DataPresent)
                                {
                                    // On a WinterToSummer date, present values at positions 6 and
                                    // 7 are written as NullMask instead of their value.
                                    if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime) == ARM.UI.EDayLightSavingType.WinterToSummer
                                        && (tmpInt == 6 || tmpInt == 7))
                                    {
                                        newFile.Write(":{0}", NullMask);
                                    }
                                    else
                                    {
                                        // Doubled on writing to undo the halving applied by
                                        // DoParsing; ZeroMask is chosen for a stored 0.
                                        newFile.Write(":{0}", global::ARM.ClassExtentions.ToStringOur(tmpSVal.Val * 2,
                                                      tmpSVal.Val == 0 ? ZeroMask : NumberMask)
                                             .Replace('.', DecSeparator));
                                    }
                                }
                                else if (!wo4950HalfHour || tmpInt <= IntPeriod
                                          || ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime) == 0)
                                {
                                    newFile.Write(":{0}", NullMask);
                                }
                            }
                            catch (Exception e)
                            {
                                // A failure on one value is logged and the loop goes on. The
                                // position still advances, so later values keep their places.
                                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessBadData, "4024", e);
                            }
                            ++tmpInt;
                        }
                        if (NeedLastDot)
                        {
                            newFile.Write(":");
                        }
                        ++printedFiderCountWithData;
                        // The count of printed rows is compared with the full list size, skipped
                        // feeders included. When none are skipped, the last row gets no line break
                        // here.
                        if (printedFiderCountWithData < fidersList.Count)
                        {
                            newFile.WriteLine("");
                        }
                    }
                }
                // The optional line break comes before the "==))" terminator that DoParsing stops
                // on.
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
                throw new Exception();
            }
        }

        /// <summary>
        /// Р—Р°РіСЂСѓР·РєР° РјР°РєРµС‚Р° РІ Р‘Р”
        /// </summary>
        /// <param name="inTaskID">РРґРµРЅС‚РёС„РёРєР°С‚РѕСЂ Р·Р°РґР°РЅРёСЏ</param>
        /// <param name="myIMaket">РЎС‚СЂСѓРєС‚СѓСЂР° СЃ СЂР°Р·РѕР±СЂР°РЅРЅС‹РјРё РґР°РЅРЅС‹РјРё РјР°РєРµС‚Р° РЅР° Р·Р°РіСЂСѓР· РІ Р‘Р”</param>
        /// <returns>РџРѕРґСЃС‚СЂРѕРєР° СЃ СЂРµР·СѓР»СЊС‚Р°С‚РѕРј Р·Р°РіСЂСѓР·РєРё РјР°РєРµС‚Р° РІ Р‘Р”</returns>
        public override SMaketProcessingResult AddToDataBase(int inTaskID, IPMaket.SMaketItem myIMaket)
        {
            // Storage is shared with the base class and uses the Graph processing type.
            return AddToDataBaseCommon(inTaskID, myIMaket, DBProcessTypeEnum.Graph);
        }

    } //<<<-- CLASS PMaket4024
}
