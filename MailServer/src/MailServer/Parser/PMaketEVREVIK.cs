using System;
using System.IO;
using Common;

namespace MailServer.Parser
{
  /// <summary>
  /// Р Р°Р·Р±РѕСЂ Рё СЃРѕС…СЂР°РЅРµРЅРёРµ РјР°РєРµС‚Р° EVREVIK
  /// </summary>
  class PMaketEVREVIK : IPMaket
  {
    /// <summary>
    /// РљРѕРЅСЃС‚СЂСѓРєС‚РѕСЂ РїР°СЂСЃРµСЂР° EVREVIK
    /// </summary>
    public PMaketEVREVIK()
    { }
    /// <summary>
    /// Р—Р°РіСЂСѓР·РєР° РЅР°СЃС‚СЂРѕРµРє РјР°РєРµС‚Р° EVREVIK
    /// </summary>
    /// <param name="inTaskRecord">Р—Р°РїРёСЃСЊ Рѕ Р·Р°РґР°РЅРёРё РЅР° РѕР±СЂР°Р±РѕС‚РєСѓ</param>
    public PMaketEVREVIK(MailTaskRecord inTaskRecord)
    {
      HeaderDateMask     = inTaskRecord.DateMask;
      NumberMask         = inTaskRecord.NumberMask;
      DecSeparator       = inTaskRecord.DecimalSeparator;
      ZeroMask           = inTaskRecord.ZeroValue;
      NullMask           = inTaskRecord.NullValue;
      NeedCRAfterData    = inTaskRecord.FinalCR;
      NeedLastDot        = inTaskRecord.FinalColon;

      mCodeCompany       = inTaskRecord.ObjectId;
    }

    /// <summary>
    /// Р Р°Р·Р±РѕСЂ РјР°РєРµС‚Р° EVREVIK
    /// </summary>
    /// <param name="fin">РџРѕС‚РѕРє РјР°РєРµС‚Р° EVREVIK</param>
    /// <param name="outDataResult">Р РµР·СѓР»СЊС‚Р°С‚ РѕР±СЂР°Р±РѕС‚РєРё РјР°РєРµС‚Р°</param>
    /// <param name="inTransport">РўР°Р№РЅР»РѕРіРёРµСЂ РїСЂРѕС†РµСЃСЃРѕСЂР°</param>
    /// <returns></returns>
    public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
    {
      // Parsing is not supported for this layout. It returns this instance with no ParamList
      // filled and leaves outDataResult unchanged.
      WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessNotImplem, "EVREVIK");
      return this;
    }

    /// <summary>
    /// Р“РµРЅРµСЂР°С†РёСЏ РјР°РєРµС‚Р° EVREVIK
    /// </summary>
    /// <param name="Task">РђРєС‚РёРІРЅРѕРµ Р·Р°РґР°РЅРёРµ</param>
    /// <param name="date">РџРµСЂРёРѕРґ РїРѕР»СѓС‡РµРЅРёСЏ РґР°РЅРЅС‹С…</param>
    /// <param name="newFile">РџРѕС‚РѕРє РјР°РєРµС‚Р° СЌР»РµРєС‚СЂРѕРЅРЅРѕРіРѕ СЂР°СЃРїРёСЃР°РЅРёСЏ</param>
    /// <param name="SpecialFileName">РЈР·РЅР°РєСѓРµРјС‹Р№ С„РѕСЂРјР°С‚ РёРјРµРЅРё С„Р°Р№Р»Р° РґР»СЏ РѕС‚РїСЂР°РІРєРё РїРѕ РґРѕРіРѕРІРѕСЂР°Рј РїСЂСЏРјС‹С… С€С‚РѕСЂРј</param>
    /// <param name="SpecialEmailSubject">Р¤РѕСЂРјР°С‚ С‚РµРјС‹ РїРёСЃСЊРјР° РґР»СЏ РѕС‚РїСЂР°РІРєРё РїРѕ РґРѕРіРѕРІРѕСЂР°Рј РїСЂСЏРјС‹С… С€С‚РѕСЂРј</param>
    /// <returns>РџРѕРґСЃС‚СЂРѕРєР° СЃ СЂРµР·СѓР»СЊС‚Р°С‚РѕРј РѕР±СЂР°Р±РѕС‚РєРё Р·Р°РїСЂРѕСЃР°</returns>
    public override SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date, StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
    {
      System.Collections.Generic.List<FiderGrInfo> fidersList;
      try
      {
          // Reads 60-minute data, unlike the 30-minute reads of the other layouts, and archives
          // with code 25 below.
          fidersList = ARM.Program.dbManager.GetFiderDataGR(Task, date, true, false, 60, 1, false, null);
      }
      catch (Exception ex)
      {
          SMaketProcessingResult smr = new SMaketProcessingResult(0);
          smr.ReturnCode = eMaketReturnCode.DataError;
        WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessCreateMaket + " " + ex);
        if (ex.Source == "DB_CONN_LOST")
          throw ex;
        return smr;
      }
      var anRes = new SMaketProcessingResult[fidersList.Count];
      var tmpInt = 0;
      foreach (var tmpFiderGrInfo in fidersList)
      {
        anRes[tmpInt++] = tmpFiderGrInfo.DataIntegrity;
      }
      var smr1 = ARM.Program.dbManager.MPRConsolidation(anRes);
      bool withзData = (smr1.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly);
      if (withзData)
      {
          DoDeParsingCommon(fidersList, date, newFile, true, true, Task.ObjectId, Task.TransportId);
      }
      smr1.DataArchiveRequest = ARM.Program.dbManager.setArchivDataGPRequest(fidersList, Task, 25);
      return smr1;
    }

    /// <summary>
    /// Р“РµРЅРµСЂР°С†РёСЏ РјР°РєРµС‚Р° EVREVIK
    /// </summary>
    /// <param name="fidersList">РЎРїРёСЃРѕРє С„РёРґРµСЂРѕРІ</param>
    /// <param name="date">РџРµСЂРёРѕРґ РїРѕР»СѓС‡РµРЅРёСЏ РґР°РЅРЅС‹С…</param>
    /// <param name="newFile">РџРѕС‚РѕРє РјР°РєРµС‚Р° СЌР»РµРєС‚СЂРѕРЅРЅРѕРіРѕ СЂР°СЃРїРёСЃР°РЅРёСЏ</param>
    /// <param name="begin_file">РњР°СЂРєРµСЂ РЅР°С‡Р°Р»Р° С„Р°Р№Р»Р°</param>
    /// <param name="end_file">РњР°СЂРєРµСЂ РєРѕРЅС†Р° С„Р°Р№Р»Р°</param>
    /// <param name="ObjectID">РљРѕРґ РѕР±СѓРµРєС‚Р°</param>
    /// <param name="inTransport">РўР°Р№РјР»РѕРіРёРµСЂ РїСЂРѕС†РµСЃСЃРѕСЂР°</param>
    public void DoDeParsingCommon(System.Collections.Generic.List<FiderGrInfo> fidersList, DateTime date, StreamWriter newFile,
                        bool begin_file, bool end_file, string ObjectID, int inTransport)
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
            // The date is written with no line break. Each feeder then starts with its own
            // WriteLine, so the file opens with the date line and has no end marker.
            newFile.Write("{0}", date.ToString(HeaderDateMask));
        }
        foreach (FiderGrInfo oFiderGrInfo in fidersList)
        {
          newFile.WriteLine();
          // Only the day sum is written per feeder, after three spaces, with no half-hour values
          // and no filtering by feeder type.
          newFile.Write("{0}   {1}", oFiderGrInfo.CodeInMaket, global::ARM.ClassExtentions.ToStringOur(oFiderGrInfo.SumVal,
            oFiderGrInfo.SumVal == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
        }
        if (NeedCRAfterData)
        {
          newFile.WriteLine();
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
    /// <param name="taskId">РРґРµРЅС‚РёС„РёРєР°С‚РѕСЂ Р·Р°РґР°РЅРёСЏ</param>
    /// <param name="maketItem">РЎС‚СЂСѓРєС‚СѓСЂР° СЃ СЂР°Р·РѕР±СЂР°РЅРЅС‹РјРё РґР°РЅРЅС‹РјРё РјР°РєРµС‚Р° РЅР° Р·Р°РіСЂСѓР· РІ Р‘Р”</param>
    /// <returns>РџРѕРґСЃС‚СЂРѕРєР° СЃ СЂРµР·СѓР»СЊС‚Р°С‚РѕРј Р·Р°РіСЂСѓР·РєРё РјР°РєРµС‚Р° РІ Р‘Р”</returns>
    public override SMaketProcessingResult AddToDataBase(int taskId, IPMaket.SMaketItem maketItem)
    {
      // Storing is not supported for this layout. It only logs and returns an empty result.
      var tmpTask = ARM.Program.dbManager.GetTaskById(taskId, DateTime.Now);
      WWErrors.ToConsole(1, tmpTask.TransportId, ARM.Properties.CommonResource.errProcessNotImplem, tmpTask.MaketName);
      return new SMaketProcessingResult(0);
    }
  } //<<<-- CLASS PMaketEVREVIK
}
