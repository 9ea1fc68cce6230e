/*
 * Reads and writes the 30917 and 30917T text layouts, which are colon-separated tables with one
 * row per feeder between a "((//30917:date:id:++" header and a "==)" terminator. DoParsing checks
 * the header's type, date and object id. It then reads each row into a MaketData entry in
 * ParamList and rates how complete each row is through dbManager. DoDeParsing gets feeder data
 * from dbManager and may route it through the manual save/restore step. It then passes the data to
 * DoDeParsingCommon, which writes the text. The constructor that takes a task record must run
 * first, because it sets the masks, separators and flags that both directions read.
 */
using System;
using System.Globalization;
using System.IO;
using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Р Р°Р·Р±РѕСЂ Рё СЃРѕС…СЂР°РЅРµРЅРёРµ РјР°РєРµС‚Р° 30917/30917Рў
    /// </summary>
    class PMaket30917 : IPMaket
    {
        /// <summary>
        /// Set only by the task-record constructor, as true when the task's MaketId is 2. The
        /// parameterless constructor leaves it false, so that instance writes and reports the plain
        /// 30917 variant.
        /// </summary>
        private readonly bool is30917T;
        /// <summary>
        /// Base slot count of 48 values per row. Parsing may widen it by 2 for DST handling, and it
        /// is the period passed to DataIntegrutyCheck.
        /// </summary>
        private readonly int IntegrationPeriod = 4 * 12;

        /// <summary>
        /// РљРѕРЅСЃС‚СЂСѓРєС‚РѕСЂ РїР°СЂСЃРµСЂР° 30917
        /// </summary>
        public PMaket30917()
        { }

        /// <summary>
        /// Р—Р°РіСЂСѓР·РєР° РЅР°СЃС‚СЂРѕРµРє РјР°РєРµС‚Р°
        /// </summary>
        /// <param name="inTaskRecord">Р—Р°РїРёСЃСЊ Рѕ Р·Р°РґР°РЅРёРё РЅР° РѕР±СЂР°Р±РѕС‚РєСѓ</param>
        public PMaket30917(MailTaskRecord inTaskRecord)
        {
            HeaderDateMask     = inTaskRecord.DateMask;
            NumberMask         = inTaskRecord.NumberMask;
            DecSeparator       = inTaskRecord.DecimalSeparator;
            ZeroMask           = inTaskRecord.ZeroValue;
            NullMask           = inTaskRecord.NullValue;
            NeedCRAfterData    = inTaskRecord.FinalCR;
            NeedLastDot        = inTaskRecord.FinalColon;
            is30917T           = inTaskRecord.MaketId == 2;
            mCodeCompany       = inTaskRecord.ObjectId;
            DrMask             = inTaskRecord.DrMask;
            // Fixed at 48 whatever the task says. The code in this class reads IntegrationPeriod
            // instead.
            IntPeriod          = 48;
            IsForecast         = inTaskRecord.IsForecast;
        }

        /// <summary>
        /// Р¤Р»Р°Рі РѕС‚РїСЂР°РІРєРё РјР°РєРµС‚Р° 30917-РґР»СЏ
        /// </summary>
        public bool Is30917T => is30917T;

        /// <summary>
        /// Р Р°Р·Р±РѕСЂ РјР°РєРµС‚Р° 30917
        /// </summary>
        /// <param name="fin">РџРѕС‚РѕРє РјР°РєРµС‚Р° 30917</param>
        /// <param name="outDataResult">Р РµР·СѓР»СЊС‚Р°С‚ РѕР±СЂР°Р±РѕС‚РєРё РјР°РєРµС‚Р°</param>
        /// <param name="inTransport">РўР°Р№РЅР»РѕРіРёРµСЂ РїСЂРѕС†РµСЃСЃРѕСЂР°</param>
        /// <returns></returns>
        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            // Decodes the file with code page 1251. The Encoding.Default fallback only applies if
            // GetEncoding returns null.
            var sr = new StreamReader(fin, System.Text.Encoding.GetEncoding(1251) ?? System.Text.Encoding.Default);
            try
            {
                // The first line must be the header; every later ReadLine call continues from the
                // body rows.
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
                // Drops the 4-character opening and the 3-character closing, e.g.
                // "((//30917:DATE:ID:++" becomes "30917:DATE:ID", which splits into type, date and
                // object id. A header shorter than 7 characters throws
                // ArgumentOutOfRangeException, which is caught as ArgumentException.
                fLine = fLine.Substring(4, fLine.Length - 7);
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
                // A non-numeric type field throws here and is logged like a mismatch; both cases
                // return null and no rows are read.
                if (Int32.Parse(str[0]) != 30917)
                {
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessMaket, "30917", str[0]);
                    return null;
                }
            }
            catch (Exception E)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessBody + " " + E);
                return null;
            }
            try
            {
                // Parsed with the invariant culture and the task's exact date mask. If a
                // non-forecast file has a date later than now, it is logged and moved back one
                // year rather than rejected.
                mDate = DateTime.ParseExact(str[1], HeaderDateMask, CultureInfo.InvariantCulture);
                if (!IsForecast && mDate > DateTime.Now)
                {
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessDate, mDate);
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logProcessChangeDate, mDate.AddYears(-1));
                    mDate = mDate.AddYears(-1);
                }
                // The output type comes from the task's flag, not from the file, so a 30917 header
                // is recorded as 30917T when the task says so.
                maket = Is30917T ? MaketTypes.Maket_30917T : MaketTypes.Maket_30917;
            }
            catch (Exception E)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessDate1 + E.Message);
                WWErrors.ToConsole(3, inTransport, "fLine[1] = " + str[1] + " HeaderDateMask = " + HeaderDateMask);
                return null;
            }
            // Row width is 48, or 50 when the DST helper returns 0 for the file date. Values
            // beyond the width are ignored.
            var paramsCount = IntegrationPeriod + ((int)ARM.UI.DayLightSavingTime.GetDayLightSavingTime(mDate, ARM.Config.Instance.IsUseDaylightSavingTime) == 0 ? 2 : 0);
            // The header's third field must match the task's object code; on a mismatch the method
            // logs and returns null before any rows are read.
            if (!ObjectIDCheck(mCodeCompany, str[2]))
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessID, mCodeCompany, str[2]);
                return null;
            }

            ParamList = new System.Collections.ArrayList();
            try
            {
                // Empty lines are skipped. Reading stops at end of stream or at the first line
                // containing "==)", so anything after the terminator is never read.
                while ((fLine = sr.ReadLine()) != null)
                {
                    if (fLine.Length == 0)
                    {
                        continue;
                    }
                    if (fLine.IndexOf("==)") >= 0)
                    {
                        break;
                    }
                    var tmpMaketData = new MaketData();

                    // The text before ')' holds the feeder code followed by one parameter digit.
                    // For "(0015):…", temp is 5, the feeder code is "001" and the parameter is 5.
                    // A line without ')' makes temp -1 and the Substring call throws.
                    var temp = fLine.IndexOf(')');
                    tmpMaketData.mCodeFider = fLine.Substring(1, temp - 2);
                    tmpMaketData.mCodeParam = Convert.ToInt32(fLine.Substring(temp - 1, 1));

                    // Skips the ")" and ":" after the code, so rowSplit[0] is the row total. The
                    // values start at rowSplit[1] and go into mParam[0] onward.
                    var fLineTemp = fLine.Substring(temp + 2, fLine.Length - (temp + 2));
                    var rowSplit  = fLineTemp.Split(':');

                    tmpMaketData.mParam     = new IPMaket.AcceptibleValues[paramsCount];
                    // Field j fills slot j-1. For "(0015):100:1::2", the slots become 1, missing,
                    // 2, with 100 skipped as the total.
                    for (var j = 1; j < rowSplit.Length && j < paramsCount + 1; j++)
                    {
                        if (rowSplit[j] == "")
                        {
                            tmpMaketData.mParam[j - 1].IsDataPresent = false;
                            continue;
                        }
                        // A field starting with '=' is the terminator glued to the last row; the
                        // remaining slots keep their default state.
                        if (rowSplit[j][0] == '=')
                        {
                            break;
                        }

                        // ValParsing returns the number and reports through the ref flag whether a
                        // value was present, so DecSeparator must match the file.
                        tmpMaketData.mParam[j - 1].Val = IPMaket.ValParsing(rowSplit[j],
                                                                    this.DecSeparator,
                                                                    ref tmpMaketData.mParam[j - 1].IsDataPresent);
                    }
                    // Marks as missing the slots that no field reached when the row was shorter
                    // than the width.
                    for (var j = rowSplit.Length; j < paramsCount; j++)
                    {
                        tmpMaketData.mParam[j].IsDataPresent = false;
                    }
                    this.ParamList.Add(tmpMaketData);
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
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            // One integrity result is produced per parsed row, in ParamList order, and
            // MPRConsolidation then merges them into the single result returned through
            // outDataResult.
            var anRes = new SMaketProcessingResult[ParamList.Count];
            var tmpInt = 0;
            foreach (MaketData t in ParamList)
            {
                var dataCount = 0;
                for (var i = 0; i < t.mParam.Length; i++)
                {
                    if (t.mParam[i].IsDataPresent)
                    {
                        dataCount++;
                    }
                }
                // The expected count passed is always IntegrationPeriod (48), even when rows were
                // sized to 50.
                anRes[tmpInt++] = ARM.Program.dbManager.DataIntegrutyCheck(IntegrationPeriod, dataCount, mDate);
            }
            outDataResult = ARM.Program.dbManager.MPRConsolidation(anRes);
            // Returns what Clone produces from a fresh instance given this parser. A null return
            // from any earlier branch means the file was rejected.
            return new PMaket30917().Clone(this);
        }

        /// <summary>
        /// Р“РµРЅРµСЂР°С†РёСЏ РјР°РєРµС‚Р° 30917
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
                // Gets the feeder rows and their per-feeder DataIntegrity for the requested time;
                // the numeric arguments are passed through to dbManager unchanged.
                tmpFiderGrInfosLst = ARM.Program.dbManager.GetFiderDataGR(Task, date, true, true, 30, 1, false, null);
                // Only the two manual steps listed change the flow; any other step value uses the
                // fetched list as is.
                switch (Task.UPPDManualStep)
                {
                    case UPPDManualStep.UPPD_DATA_ASKING:
                        // In the asking step the data is stored through SaveManualData, and
                        // DontSend is returned without writing anything to newFile.
                        ARM.Program.dbManager.SaveManualData(tmpFiderGrInfosLst, 50, 47);
                        WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc);
                        return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DontSend };
                    case UPPDManualStep.UPPD_DATA_SENDING:
                        // In the sending step the fetched rows are copied to an array and the list
                        // is emptied. RestoreManualData then refills the same list by ref, so the
                        // file is written from the restored rows.
                        var savedFiders = new FiderGrInfo[tmpFiderGrInfosLst.Count];
                        tmpFiderGrInfosLst.CopyTo(savedFiders);
                        tmpFiderGrInfosLst.Clear();
                        ARM.Program.dbManager.RestoreManualData(savedFiders, ref tmpFiderGrInfosLst);
                        WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc1);
                        break;
                }
            }
            catch (Exception ex)
            {
                SMaketProcessingResult errResult = new SMaketProcessingResult(0);
                errResult.ReturnCode = eMaketReturnCode.DataError;
                WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessCreateMaket + " " + ex);
                // Failures are logged and turned into a DataError result, except those whose
                // Source is "DB_CONN_LOST", which are rethrown to the caller.
                if (ex.Source == "DB_CONN_LOST")
                    throw ex;
                return errResult;
            }

            // Each feeder's DataIntegrity is merged into one result that decides both whether to
            // write and what is returned.
            var anRes = new SMaketProcessingResult[tmpFiderGrInfosLst.Count];
            var tmpInt = 0;
            foreach (var tmpFiderGrInfo in tmpFiderGrInfosLst)
            {
                anRes[tmpInt++] = tmpFiderGrInfo.DataIntegrity;
            }
            var smr = ARM.Program.dbManager.MPRConsolidation(anRes);
            // The file is skipped only when the merged result is DataError and the task requires
            // full data. Partial data is written otherwise.
            if (smr.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly)
            {
                DoDeParsingCommon(tmpFiderGrInfosLst, date, newFile, true, true, Task.ObjectId, Task.Without4950HH, Task.TransportId);
            }
            // The archive request is attached even when nothing was written.
            smr.DataArchiveRequest = ARM.Program.dbManager.setArchivDataGPRequest(tmpFiderGrInfosLst, Task, 50);
            return smr;
        }

        /// <summary>
        /// Р“РµРЅРµСЂР°С†РёСЏ РјР°РєРµС‚Р° 30917
        /// </summary>
        /// <param name="fidersList">РЎРїРёСЃРѕРє С„РёРґРµСЂРѕРІ</param>
        /// <param name="date">РџРµСЂРёРѕРґ РїРѕР»СѓС‡РµРЅРёСЏ РґР°РЅРЅС‹С…</param>
        /// <param name="newFile">РџРѕС‚РѕРє РјР°РєРµС‚Р° СЌР»РµРєС‚СЂРѕРЅРЅРѕРіРѕ СЂР°СЃРїРёСЃР°РЅРёСЏ</param>
        /// <param name="begin_file">РњР°СЂРєРµСЂ РЅР°С‡Р°Р»Р° С„Р°Р№Р»Р°</param>
        /// <param name="end_file">РњР°СЂРєРµСЂ РєРѕРЅС†Р° С„Р°Р№Р»Р°</param>
        /// <param name="ObjectID">РљРѕРґ РѕР±СѓРµРєС‚Р°</param>
        /// <param name="wo4950HalfHour">Р¤Р»Р°Рі, С‡С‚Рѕ РјР°РєРµС‚ 4950РџР· Р±С‹Р» РѕС‚РїСЂР°РІР»РµРЅ СЂР°РЅРµРµ</param>
        /// <param name="inTransport">РўР°Р№РјР»РѕРіРёРµСЂ РїСЂРѕС†РµСЃСЃРѕСЂР°</param>
        public void DoDeParsingCommon(System.Collections.Generic.List<FiderGrInfo> fidersList, DateTime date, StreamWriter newFile,
            bool begin_file, bool end_file, string ObjectID, bool wo4950HalfHour, int inTransport)
        {
            // A null list is logged and nothing is written, not even a header or terminator.
            if (fidersList == null)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logNoData);
                return;
            }

            try
            {
                if (begin_file)
                {
                    // Object id "0" puts dbManager.ContractId in the header; any other id is
                    // written through GetKOI8RString. The ":++" tail is what DoParsing strips.
                    if (ObjectID == "0")
                    {
                        newFile.WriteLine("((//30917:{0}:{1}:++", date.ToString(HeaderDateMask), ARM.Program.dbManager.ContractId);
                    }
                    else
                    {
                        newFile.WriteLine("((//30917:{0}:{1}:++", date.ToString(HeaderDateMask), GetKOI8RString(ObjectID));
                    }
                }
                int printedFiderCountWithData = 0;
                foreach (FiderGrInfo oFiderGrInfo in fidersList)
                {
                    // Calculated feeders are written only when Dr is 1; all other feeder types are
                    // always written.
                    if (oFiderGrInfo.FiderType != global::ARM.MainVar.FiderAccTypes.Calculated ||
                        oFiderGrInfo.Dr == 1)
                    {
                        // The row code is CodeInMaket followed by Dr, or by nothing when Dr is 0
                        // or the feeder is Calculated.
                        string rk = (oFiderGrInfo.Dr == 0) ? "" : oFiderGrInfo.Dr.ToString();
                        if (oFiderGrInfo.FiderType == global::ARM.MainVar.FiderAccTypes.Calculated)
                        {
                            rk = "";
                        }

                        // 30917T writes the code as is. Plain 30917 zero-pads it to three digits,
                        // e.g. code 7 with Dr 2 gives "(0072):" while 30917T gives "(72):". The
                        // row total follows, using ZeroMask for 0 and NumberMask otherwise, with
                        // '.' replaced by DecSeparator.
                        if (this.Is30917T)
                        {
                            newFile.Write("({0}{1}):{2}", oFiderGrInfo.CodeInMaket, rk,
                                     global::ARM.ClassExtentions.ToStringOur(oFiderGrInfo.SumVal,
                                                  oFiderGrInfo.SumVal == 0 ? ZeroMask : NumberMask).
                                         Replace('.', DecSeparator));
                        }
                        else
                        {
                            newFile.Write("({0:D3}{1}):{2}", oFiderGrInfo.CodeInMaket, rk,
                                     global::ARM.ClassExtentions.ToStringOur(oFiderGrInfo.SumVal,
                                                  oFiderGrInfo.SumVal == 0 ? ZeroMask : NumberMask).
                                         Replace('.', DecSeparator));
                        }
                        // The 1-based position of each value, compared with IntegrationPeriod
                        // below.
                        int tmpInt = 1;
                        foreach (var tmpSVal in oFiderGrInfo.Val)
                        {
                            // Present values use the same mask rules as the total. A missing value
                            // writes NullMask, unless wo4950HalfHour is set, the position is past
                            // 48 and the DST helper returns nonzero; then it is left out entirely
                            // and the row becomes shorter.
                            if (tmpSVal.DataPresent)
                            {
                                newFile.Write(":{0}", global::ARM.ClassExtentions.ToStringOur(tmpSVal.Val,
                                                  tmpSVal.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
                            }
                            else if (!wo4950HalfHour || tmpInt <= IntegrationPeriod ||
                                      ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime) == 0)
                            {
                                newFile.Write(":{0}", NullMask);
                            }
                            ++tmpInt;
                        }
                        ++printedFiderCountWithData;
                        // The optional trailing colon comes after the last value and before the
                        // 30917T ":(01)" suffix.
                        if (NeedLastDot)
                        {
                            newFile.Write(":");
                        }

                        // Only 30917T rows end with ":(01)".
                        if (this.Is30917T)
                        {
                            newFile.Write(":(01)");
                        }

                        // The count of printed rows is compared with the full list size, skipped
                        // feeders included. When none are skipped, only the last row gets no line
                        // break here.
                        if (printedFiderCountWithData < fidersList.Count)
                        {
                            newFile.WriteLine("");
                        }
                    }
                }
                // The optional line break is written before the "==))" terminator, which DoParsing
                // recognises by its "==)" prefix.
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

    } //<<<-- CLASS PMaket30917
}
