/*
 * Declares two enums: the access-list categories and a numbered list of user functions.
 */
using System;
using System.Windows.Forms;

namespace ARM
{
    public enum UserAccessListType { Uzel, Func, Scheme, Group, Fider, Report, Maket, Transport };    // !вместе менять и в UserGroupEdit!

    /// <summary>
    /// Members with no explicit value count up from Null = 0, so SystemSetup is 1 and DictDict is
    /// 39. Inserting a member in the middle renumbers every later implicit one, while the two task
    /// entries keep their fixed 86 and 87.
    /// </summary>
    public enum UserFunctions
    {
        //ACCESS TO NODES!
        Null,
        SystemSetup,
        RemoteReq,
        AccPointEdit,
        ReqPointEdit,
        MaketEdit,
        CalcParamEdit,
        LimitEdit,
        LossEdit,
        ScriptEdit,
        ForecastAndFill,
        SchemeEdit,
        DayZoneEdit,
        FirmEdit,
        EmailEdit,
        ExportConf,
        ImportConf,
        TableExpot,
        TreeNodeDict,
        NodeParamDict,
        JourInOutMaket,
        EventJourView,
        DataCapacity,
        ReqQuality,
        InOutMaket,
        AccPRequestPeriodity,
        Metrology,
        MeterTime,
        JourMeterChng,
        BypassSelector,
        Forecast,

        //Protocols
        Prot104Adr,

        //Dictionaries
        LossTypeDict,
        MaketTypeDict,
        KoeffDict,
        DateDict,
        ReqSecDict,
        ScriptDict,
        ErrScriptDict,
        DictDict,

        // Задания
        MassTaskCreate = 86,
        MassTaskConfirm = 87,
    };
}
