/*
 * Declares shared enums, value structs and compile-time string constants across the ARM, ARM.UI,
 * Common, MWControls and PelleLia namespaces, with no method bodies, so nothing here runs or holds
 * state. Most enums pin explicit numbers, so an integer cast to or from them keeps its meaning
 * only while those numbers stay fixed. Some enums give one value two names, and several have no
 * zero member, so their default value matches no name. The Tags class gathers names grouped by
 * prefix.
 */
using System;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// FULL_ACCESS is 65535, all sixteen low bits set. FULL_ACCESS_NOUSER is 61439, which is 65535
    /// minus 4096, so the two differ only in that one bit. Casting any other integer gives an
    /// unnamed value, not an error.
    /// </summary>
    public enum AppAccess
    {
        NO_ACCESS = 0, READ_ONLY = 1, FULL_ACCESS_NOUSER = 61439, FULL_ACCESS = 65535
    }
    /// <summary>
    /// Members run contiguously from ALL (100) to APIClient (124), with NONE at -1 and two more at
    /// 199 and 198, declared in descending order. No member is 0, so default(AppList) names nothing
    /// and Enum.IsDefined is false for it.
    /// </summary>
    public enum AppList
    {
        NONE = -1, ALL = 100, ARM = 101, CONF = 102, REQUESTER = 103, GEN_REPORT = 104, REPLICATOR = 105, MAILSERV = 106,
        MNEMOSCHEMES = 107, HASPMANAGER = 108, MANUAL = 109, BACKUP_DB = 110, DATAGEN = 111, MONITOR = 112, ecWEB = 113,
        DB_INSPECTOR = 114, IBS = 115, ecFileService = 116, ecBaseFunc = 117, DATASERVER = 118, ecServicesManager = 119,
        ecBalance_04 = 120, ecScada = 121, ecPayment = 122, APIServer = 123, APIClient = 124,
        Veldavo_Reimport = 199, Veldavo_Dashboard_OL = 198
    }
    /// <summary>
    /// A mutable value struct: assigning or passing it copies all four fields, so editing a copy
    /// leaves the source untouched. In default(Autoread) the ints are 0 and val is null.
    /// </summary>
    public struct Autoread
    {
        public int dr;
        public int zn;
        /// <summary>
        /// Held as text, so it must be parsed before any numeric use.
        /// </summary>
        public string val;
        public int rcode;
    }
    /// <summary>
    /// Loss is 0, so an unset field of this type reads as Loss.
    /// </summary>
    public enum FormulaEditorMode
    {
        Loss = 0, CalculatedData = 1
    }
    /// <summary>
    /// Primary is 0, so an unset IBSReqStatus reads as Primary, not New.
    /// </summary>
    public enum IBSReqStatus
    {
        Primary = 0, New = 1, Accepted = 2, Rejected = 3
    }
    public interface ILanguageTemplate
    {
        string Name { get; set; }
        string NativeName { get; set; }
        string ISOCode { get; set; }
        string Culture { get; set; }
        /// <summary>
        /// These restate object's own members, which every class already has, so an implementer
        /// satisfies them without writing either. Unless it overrides both, instances compare by
        /// reference, and overriding only one breaks lookups in hash-based collections.
        /// </summary>
        bool Equals(object obj);
        int GetHashCode();
    }
    /// <summary>
    /// Severity rises numerically from ERROR (1) to TRACE (5); a filter such as value &lt;= WARNING
    /// keeps ERROR and WARNING only. No member is 0.
    /// </summary>
    public enum MsgType
    {
        ERROR = 1, WARNING = 2, MSG = 3, DEBUG = 4, TRACE = 5
    }
    public enum SQL
    {
        /// <summary>
        /// Members come in Insert, Update, Delete triples numbered consecutively from 101 to 121.
        /// </summary>
        sp_Shina_Insert = 101, sp_Shina_Update = 102, sp_Shina_Delete = 103,
        sp_TypeFiders_Insert = 104, sp_TypeFiders_Update = 105, sp_TypeFiders_Delete = 106,
        sp_TypeSchet_Insert = 107, sp_TypeSchet_Update = 108, sp_TypeSchet_Delete = 109,
        sp_GRCom_Insert = 110, sp_GRCom_Update = 111, sp_GRCom_Delete = 112,
        sp_TypePort_Insert = 113, sp_TypePort_Update = 114, sp_TypePort_Delete = 115,
        gr_Descr_Insert = 116, gr_Descr_Update = 117, gr_Descr_Delete = 118,
        t_Objects_Insert = 119, t_Objects_Update = 120, t_Objects_Delete = 121,
        /// <summary>
        /// This group has four members, with Mark_Delete at 124 before Delete at 125.
        /// </summary>
        t_Schet_Insert = 122, t_Schet_Update = 123, t_Schet_Mark_Delete = 124, t_Schet_Delete = 125,
        /// <summary>
        /// Numbering jumps from 125 to 151, so 126 to 150 are unused here.
        /// </summary>
        t_Shina_Insert = 151, t_Shina_Update = 152, t_Shina_Delete = 153
    }
    /// <summary>
    /// Sign gives the direction: -1 and 1 equal SENDING and RECEIVING in TransferDirections, so
    /// casting through int converts between the two enums. UNKNOWN (0) has no counterpart there.
    /// </summary>
    public enum TrDirs
    {
        SENDING = -1, RECEIVING = 1, UNKNOWN = 0
    }
    /// <summary>
    /// None is -1 so that 0 stays Number; default(TreeSortOrder) is therefore Number, not None.
    /// </summary>
    public enum TreeSortOrder
    {
        None = -1, Number = 0, Alphabet = 1
    }
    public enum UserAccessListType
    {
        Uzel = 0, Func = 1, Scheme = 2, Group = 3, Fider = 4, Report = 5, Maket = 6, Transport = 7
    }
    /// <summary>
    /// Null is 0 and is what default(UserFunctions) reads as.
    /// </summary>
    public enum UserFunctions
    {
        Null = 0, SystemSetup = 1, RemoteReq = 2, AccPointEdit = 3, ReqPointEdit = 4, MaketEdit = 5, CalcParamEdit = 6,
        LimitEdit = 7, LossEdit = 8, ScriptEdit = 9, ForecastAndFill = 10, SchemeEdit = 11, DayZoneEdit = 12, FirmEdit = 13,
        EmailEdit = 14, ExportConf = 15, ImportConf = 16, TableExpot = 17, TreeNodeDict = 18, NodeParamDict = 19,
        JourInOutMaket = 20, EventJourView = 21, DataCapacity = 22, ReqQuality = 23, InOutMaket = 24,
        AccPRequestPeriodity = 25, Metrology = 26, MeterTime = 27, JourMeterChng = 28, BypassSelector = 29, Forecast = 30,
        Prot104Adr = 31, LossTypeDict = 32, MaketTypeDict = 33, KoeffDict = 34, DateDict = 35, ReqSecDict = 36,
        /// <summary>
        /// Values 1 to 39 run without gaps; the last two jump to 86 and 87, leaving 40 to 85
        /// unused.
        /// </summary>
        ScriptDict = 37, ErrScriptDict = 38, DictDict = 39, MassTaskCreate = 86, MassTaskConfirm = 87
    }
    /// <summary>
    /// Starts at 1, so default(addMode) is 0 and matches none of the three members.
    /// </summary>
    public enum addMode
    {
        addNew = 1, changeCur = 2, viewInfo = 3
    }
    /// <summary>
    /// NO_ERRORS is 0, so a default value reads as NO_ERRORS.
    /// </summary>
    public enum ecErrors
    {
        NO_ERRORS = 0, PacketTooShort = 1, BadStartChar = 2, BadProtocolConfig = 3, BadStopChar = 4, BadBufferPointer = 5,
        BadCheckSum = 6, SizeOutOfRange = 7, UnknownType = 8, BadLinkAddres = 9, BufferTooShort = 10, NotSuported = 11,
        BadNetworkStream = 12, ReadError = 13, MakePackError = 14, WriteError = 15, RequestFinished = 16, ProcessDataExcption = 17,
        /// <summary>
        /// 18 and 19 are skipped: ProcessDataExcption is 17 and the run resumes here at 20,
        /// continuing to NoMetersFound at 44.
        /// </summary>
        NoRequests = 20, SyncMaxError = 21, Exception = 22, ConnectionTimeLimit = 23, WrongCommonAsduAdress = 24, FileOperationError = 25,
        NoClient = 26, CreateConnectionFail = 27, DataBaseParametrError = 28, CloseConnectionFail = 29, ParametrError = 30, PortNotFound = 31,
        UnknownResult = 32, InitError = 33, HandShakeError = 34, DataBaseConnectionError = 35, PortError = 36, DataBaseWriteError = 37,
        CloseDeviceError = 38, Cancel = 39, NotFullData = 40, CreateConnectionFail_Busy = 41, NoReadData = 42, CrcError = 43,
        /// <summary>
        /// MeterTimeDiff at 100 lies outside the 0 to 44 run, so a range check such as value &lt;=
        /// 44 excludes it.
        /// </summary>
        NoMetersFound = 44, MeterTimeDiff = 100
    }
    /// <summary>
    /// In default(sUserAccess), appId is 0, which names no AppList member, and appAccess is
    /// NO_ACCESS.
    /// </summary>
    public struct sUserAccess
    {
        public AppList appId;
        public AppAccess appAccess;
    }
}
namespace ARM.UI
{
    public enum EDayLightSavingType
    {
        SummerToWinter = 0, WinterToSummer = 1, RegularDate = 2
    }
}
namespace Common
{
    using System;
    using System.Data.Common;

    public enum EnumAppType
    {
        Exe = 0, Service = 1
    }
    public enum eMaketReturnCode
    {
        DataOk = 0, DataNotFull = 1, DataAbsent = 2, DataError = 3, DontSend = 4
    }
    /// <summary>
    /// A mutable value struct; default leaves Name and Fider null and Id 0.
    /// </summary>
    public struct Objects
    {
        public string Name;
        public int Id;
        public string Fider;
    }
    /// <summary>
    /// Ten of the twelve fields are strings; only FiderCode (int) and IsCalcData (bool) are not, so
    /// default(FiderInfo) holds ten null references.
    /// </summary>
    public struct FiderInfo
    {
        public string FiderObject;
        public int FiderCode;
        public string FiderCodeInMaket;
        public string FiderName;
        /// <summary>
        /// Plain text, not TrDirs or TransferDirections.
        /// </summary>
        public string Direction;
        public bool IsCalcData;
        public string FiderPath;
        public string SerialNumber;
        /// <summary>
        /// Stored as a string, so comparison is textual: "10" orders before "9" unless parsed
        /// first.
        /// </summary>
        public string SortNum;
        public string EIC;
        public string CallNum;
        public string FiderType;
    }
    /// <summary>
    /// In default(SVal), Val, RealVal and RCode are 0, DataPresent is false and StrVal is null, so
    /// a zero Val alone does not show whether data was present.
    /// </summary>
    public struct SVal
    {
        public double Val;
        public double RealVal;
        public int RCode;
        public bool DataPresent;
        public string StrVal;
    }
    /// <summary>
    /// None is declared last but is 0, so it is the default.
    /// </summary>
    public enum EnergyType
    {
        Active = 1, Reactive = 2, None = 0
    }
    /// <summary>
    /// Four int fields, each 0 by default; the struct copies on assignment.
    /// </summary>
    public struct DirectionMask
    {
        public int DrAPlus;
        public int DrAMinus;
        public int DrRPlus;
        public int DrRMinus;
    }
    /// <summary>
    /// Same shape as DirectionMask: four ints, each 0 by default.
    /// </summary>
    public struct QuadrantMask
    {
        public int ROne;
        public int RTwo;
        public int RThree;
        public int RFour;
    }
    public enum EnergyUnits
    {
        KWt = 0, MWt = 1
    }
    /// <summary>
    /// NONE is 0, then four steps numbered 1 to 4.
    /// </summary>
    public enum UPPDManualStep
    {
        NONE = 0, UPPD_DATA_ASKING = 1, UPPD_DATA_SENDING = 2, READY_MAKET_ASKING = 3, READY_MAKET_SENDING = 4
    }
    /// <summary>
    /// None is 99, not 0, so default(ConfigRemoteCmd) is TaskReqByIDTask.
    /// </summary>
    public enum ConfigRemoteCmd
    {
        /// <summary>
        /// Values 5 to 8 sit four above the like-named UPPDManualStep members 1 to 4, so step =
        /// command - 4 holds numerically; for example ReadyMaketDataAsking 7 - 4 = 3,
        /// READY_MAKET_ASKING.
        /// </summary>
        TaskReqByIDTask = 0, TaskReqByIDTransport = 1, AutoStart = 2, AutoStop = 3, MailerStatusReq = 4, UPPDManualDataAsking = 5,
        UPPDManualDataSending = 6, ReadyMaketDataAsking = 7, ReadyMaketDataSending = 8, SendAlarmMail = 9, None = 99
    }
    /// <summary>
    /// Element kinds numbered 0 to 31, then aliases and a tail that continues after ScriptResult.
    /// </summary>
    public enum ElemType
    {
        Gr30 = 0, Gr60 = 1, Val60All = 2, AutoreadZn1 = 3, AutoreadZn2 = 4, AutoreadZn3 = 5,
        AutoreadZn4 = 6, AutoreadCurrZn1 = 7, AutoreadCurrZn2 = 8, AutoreadCurrZn3 = 9,
        AutoreadCurrZn4 = 10, AutoreadDiff = 11, Read30 = 12, Read60 = 13, DataFN30 = 14,
        DataFN60 = 15, FidersList = 16, DataUB = 17, QualityParam = 18, Journal = 19, GrForecast = 20,
        MaxVal = 21, MinVal = 22, AvgVal = 23, SumVal = 24, SumVal0 = 25, SumVal1 = 26, GrLoss = 27, GrLoss0 = 28,
        GrLoss1 = 29, Saldo = 30, ScriptResult = 31,
        /// <summary>
        /// Aliases share their targets' values: Fullness30 is 14, Fullness60 is 15, GrF30 and
        /// FiderHalfHour are both 20, and JQualityEvent is 19. A switch cannot list two names of
        /// one value, and ToString on 20 may return any of its three names.
        /// </summary>
        Fullness30 = DataFN30, Fullness60 = DataFN60, GrF30 = GrForecast, FiderHalfHour = GrForecast, JQualityEvent = Journal,
        /// <summary>
        /// The explicit ScriptResult + 1 is needed: without it GRAutoreadDay would follow
        /// JQualityEvent as 20 and collide with GrForecast. With it, the tail runs 32 to 37, ending
        /// at Undefined, so inserting a member before Undefined renumbers it.
        /// </summary>
        GRAutoreadDay = ScriptResult + 1, GRAutoreadCurDay, CalcedDaily, GrAll, DataGrVal, Undefined
    }
    /// <summary>
    /// Mixes codes such as 30817 and 4024 with small ordinals 1 to 25 and a block from 1026 to
    /// 1030. No member is 0, so default(MaketTypes) names nothing.
    /// </summary>
    public enum MaketTypes
    {
        Maket_30817 = 30817, Maket_30917 = 30917, Maket_30818 = 30818, Maket_4024 = 4024, Maket_30900 = 30900, Paradox = 1, Maket_30917T = 2,
        Maket_30818T = 3, Maket_30818Z = 4, Maket_DES = 5, Maket_XML = 6, Maket_Excel = 7, Maket_EvreVik = 8, Maket_30817P = 9,
        /// <summary>
        /// The small ordinals skip 14 and 15: Maket_IBS_Tariffs is 13 and the next member is 16.
        /// </summary>
        Maket_UPPD = 10, Maket_Sending = 11, Maket_IBS_Payments = 12, Maket_IBS_Tariffs = 13, Meket_IBS_Unbalance_MMS = 16,
        Maket_IBS_SupplierData_MMS = 17, BillingParadox = 18, Maket_GarPokReceive = 19, Maket_ObvoFen = 20, Maket_Heat_EVRORO = 21,
        Maket_DataHub = 22, Maket_MonthConsumption = 23, Maket_AddFileFidersFromRP = 24, Maket_IBS_CompanyParamsReceive = 25,
        /// <summary>
        /// This block skips 1029: Maket_DATAHUB_XLS is 1028 and MaketJournal is 1030.
        /// </summary>
        Maket_MoldovaXLS = 1026, Maket_MoldovaRB = 1027, Maket_DATAHUB_XLS = 1028, MaketJournal = 1030
    }
    /// <summary>
    /// Only 1 and 4 are named; 0, 2 and 3 cast to unnamed values.
    /// </summary>
    public enum MaketTypeClasse
    {
        Base = 1, Templated = 4
    }
    public enum UseESingType
    {
        NotUse = 0, UseSameFile = 1, UseNewFile = 2
    }
    /// <summary>
    /// NOTHING (0) is the default, and members run without gaps to TAILED_MT_DAY (7).
    /// </summary>
    public enum ERoundType
    {
        NOTHING = 0, MATH = 1, TRUNC = 2, TAILED_TRUNC = 3, TAILED_MATH = 4, TAILED_MATH_TRANSIT = 5, INVERTED_TMT = 6,
        TAILED_MT_DAY = 7
    }
    /// <summary>
    /// Unlike TrDirs, there is no 0 member, so default(TransferDirections) is unnamed.
    /// </summary>
    public enum TransferDirections
    {
        SENDING = -1, RECEIVING = 1
    }
    public enum TransportType
    {
        ByEmail = 0, ByUPPD = 1, ByFTP = 2, ByFile = 3, ByWebAPI = 4, GarPok = 5, DataHub = 6
    }
    /// <summary>
    /// A mutable value struct, so edits to a copy do not reach the original. If Direction is left
    /// unset, it holds 0, which is not a named direction.
    /// </summary>
    public struct STransportPeriodity
    {
        public int TransportId;
        public TransferDirections Direction;
        public int Periodity;
        public int WeekSchedule;
        public int RetryNumber;
        /// <summary>
        /// Interval bounds are strings, not DateTime, so they need parsing before time comparison;
        /// text order matches time order only for a fixed-width format.
        /// </summary>
        public string IntervalStart;
        public string IntervalFinish;
        public bool Continuously;
        public bool SendToFirstSuccess;
    }
    /// <summary>
    /// Byte-backed, so only 0 to 255 fit; None is 0 and the default.
    /// </summary>
    public enum NEKDr : byte
    {
        None = 0, In = 1, Out = 2
    }
    public enum FTPType
    {
        Unix = 0, Windows = 1
    }
    /// <summary>
    /// Each member is a distinct power of two from 1 to 4096, thirteen bits in all, so they combine
    /// with | and test with &amp;. For example, IsActive | UseKoef | UseLoss = 1 + 8 + 32 = 41, and
    /// 41 &amp; 32 is nonzero.
    /// </summary>
    public enum TaskCombineMasks
    {
        /// <summary>
        /// Without a [Flags] attribute, ToString on a combination such as 41 returns "41", not
        /// member names. No member is 0, so an empty mask is unnamed.
        /// </summary>
        IsActive = 1, FinalColon = 2, FinalCR = 4, UseKoef = 8, RevertDr = 16, UseLoss = 32, SendFullDataOnly = 64,
        Without4950HalfHour = 128, LossOnly = 256, RawIdAsGroupId = 512, AutoCompensation = 1024, IsForecast = 2048, H25AtNaturalPosition = 4096
    }
    /// <summary>
    /// Backed by short, with no 0 member.
    /// </summary>
    public enum TaskType : short
    {
        Mailer = 1, Requester = 2
    }
    public enum DBProcessTypeEnum
    {
        None = 0, Graph = 1, Autoread = 2, Paradox = 3, Heat = 4
    }
    /// <summary>
    /// TransportError is 0, so an unset ETaskResult reads as TransportError, not AllOk (2).
    /// </summary>
    public enum ETaskResult
    {
        TransportError = 0, DataError = 1, AllOk = 2, DataNotArrived = 3, ParallelProcessing = 4
    }
    /// <summary>
    /// Both members equal 100, so they are the same value; ToString may show either name, and a
    /// switch cannot have a case for each.
    /// </summary>
    public enum RCodes
    {
        WrongEmptyDataFider = 100, WrongEmptyDataGroup = 100
    }
    /// <summary>
    /// Names match the Tags strings header, body, footer and C_GROUP, but in different casing.
    /// </summary>
    public enum WPTemplateType
    {
        None = 0, Header = 1, Body = 2, Footer = 3, C_Group = 4
    }
    public enum WebAuthorizationType : byte
    {
        None = 0, Basic = 1
    }
    /// <summary>
    /// Names grouped by prefix: TAG_, ATTR_, GRP_ and TYPE_. Being const, each value is compiled
    /// into every caller, so changing one reaches another assembly only after that assembly is
    /// rebuilt.
    /// </summary>
    public static class Tags
    {
        public const string TAG_IMG = "img";
        public const string TAG_BODY = "body";
        public const string TAG_HEADER = "header";
        public const string TAG_FOOTER = "footer";
        public const string TAG_C_GROUP = "C_GROUP";
        /// <summary>
        /// These two differ by one letter (Data and Date) and are distinct strings, as are the
        /// Unctrl pair below.
        /// </summary>
        public const string TAG_REPORT_DATATIME = "ReportDataTime";
        public const string TAG_REPORT_DATETIME = "ReportDateTime";
        public const string TAG_CURRENT_DATETIME = "CurrentDateTime";
        public const string TAG_REPORT_DATATIME_UNCONTROLLED = "ReportDataTimeUnctrl";
        public const string TAG_REPORT_DATETIME_UNCONTROLLED = "ReportDateTimeUnctrl";
        public const string TAG_DATA_DATETIME = "DataDateTime";
        public const string TAG_AUTOREAD = "Autoread";
        public const string TAG_AUTOREAD_ALL = "Autoread_all";
        public const string TAG_AUTOREAD_ZN1 = "Autoread_zn1";
        public const string TAG_AUTOREAD_ZN2 = "Autoread_zn2";
        public const string TAG_AUTOREAD_ZN3 = "Autoread_zn3";
        public const string TAG_AUTOREAD_DIFF = "Autoread_diff";
        public const string TAG_SUMGR = "SumGR";
        public const string TAG_GR1_50 = "GR1_50";
        public const string TAG_SUMGR125 = "SumGR125";
        public const string TAG_GR1_25 = "GR1_25";
        public const string TAG_MAXGR = "MaxGR";
        public const string TAG_MAXGR125 = "MaxGR125";
        public const string TAG_MINGR = "MinGR";
        public const string TAG_AVGGR = "AvgGR";
        public const string TAG_GR1_100 = "GR1_100";
        public const string TAG_SUMGR1100 = "SumGR1100";
        public const string TAG_SUMGRALL = "SumGRAll";
        public const string TAG_TECH_GR = "TechGR";
        public const string TAG_VAL60ALL = "Val60All";
        public const string TAG_GR_VAL = "GRVal";
        public const string TAG_READ_VAL = "ReadingVal";
        public const string TAG_READ_25 = "Readings25";
        public const string TAG_READ_50 = "Readings50";
        /// <summary>
        /// Several TAG_ values equal ElemType member names, such as Val60All, MaxVal, Saldo,
        /// Journal and ScriptResult, so renaming one side breaks the textual match.
        /// </summary>
        public const string TAG_MAX_VAL = "MaxVal";
        public const string TAG_MIN_VAL = "MinVal";
        public const string TAG_AVG_VAL = "AvgVal";
        public const string TAG_SUM_VAL = "SumVal";
        public const string TAG_SUM_VAL0 = "SumVal0";
        public const string TAG_SUM_VAL1 = "SumVal1";
        public const string TAG_SALDO = "Saldo";
        public const string TAG_OBJECTID = "ObjectID";
        public const string TAG_SORTNUM = "SortNum";
        public const string TAG_CRLF = "CRLF";
        public const string TAG_FIDER_GROUP_ID = "FiderGroupID";
        public const string TAG_FIDER_GROUP_ID_DR = "FiderGroupID_Dr";
        public const string TAG_DR = "Dr";
        public const string TAG_DR_NAME = "DrName";
        public const string TAG_SERIAL_NUM = "SerialNum";
        public const string TAG_SERIAL_NUM_BIL = "SerialNum_bil";
        public const string TAG_METER_TYPE = "Meter_Type";
        public const string TAG_FIDER_NAME = "Fider_Name";
        public const string TAG_EIC = "EIC";
        public const string TAG_KOEF = "Koef";
        public const string TAG_FIRMA_NAME = "Firma_Name";
        public const string TAG_MAKET_REVISION = "MaketRevision";
        public const string TAG_UNIT = "Unit";
        public const string TAG_RCODE = "Rcode";
        public const string TAG_UTCOFFSET = "UTCoffset";
        public const string TAG_FIDER_TYPE = "FiderType";
        public const string TAG_NODE_PARAM = "Node_Param";
        public const string TAG_QUAL_PARAM = "Qual_Param";
        public const string TAG_NODE_INFORM = "Node_Inform";
        public const string TAG_JOURNAL = "Journal";
        public const string TAG_SCRIPT_RESULT = "ScriptResult";
        public const string TAG_CAPACITY1_50 = "Capacity1_50";
        public const string TAG_DATA_FULLNESS = "DataFullness";
        public const string TAG_DATA_ANALYSIS = "DataAnalysis";
        public const string TAG_LIST_FIDERS_UNREAD = "ListFidersUnread";
        public const string TAG_DATA_UNBALANCE = "DataUnbalance";
        public const string TAG_ENERGYTYPE = "EnergyType";
        public const string TAG_POSTACH = "Postach";
        public const string TAG_NEK_IN_OUT = "NEK_InOut";
        public const string TAG_COMPANY_INFO = "CompanyInfo";
        public const string TAG_CUSTOMER_IDL = "EC_CustomerIDL";
        public const string TAG_CUSTOMER_IDP = "EC_CustomerIDP";
        public const string TAG_OSR = "OSR";
        public const string TAG_DATAHUB_TIME_SERIES_ALL = "DATAHUB_TIME_SERIES_ALL";
        public const string ATTR_DEVIDER = "devider";
        public const string ATTR_TYPE = "type";
        public const string ATTR_SORT = "sort";
        public const string ATTR_SUPPRESS_EMPTY_ROWS = "suppressemptyrows";
        public const string ATTR_SUPPRESS_EMPTY_FIDERS = "suppressemptyfiders";
        public const string ATTR_SUPPRESS_EMPTY_SUMMER_HOUR = "suppressemptysummerhour";
        public const string ATTR_DATA_DAYS_SHIFT = "datadayshift";
        public const string ATTR_FORMAT = "format";
        public const string ATTR_PARAM_NAME = "paramname";
        public const string ATTR_NODE_DENOM = "nodedenom";
        public const string ATTR_INTEGRATION = "integration";
        public const string ATTR_SHIFT_DAYS = "shift_days";
        public const string ATTR_SHIFT_MONTHS = "shift_months";
        public const string ATTR_SHIFT_MINUTES = "shift_minutes";
        public const string ATTR_SHIFT_HOURS = "shift_hours";
        public const string ATTR_USE_HALFHOUR = "use_halfhour";
        public const string ATTR_LAST_HOUR = "last_hour";
        public const string ATTR_IND = "ind";
        public const string ATTR_TAKE = "take";
        public const string ATTR_ID_PARAM = "idparam";
        public const string ATTR_TEXT_BEFORE = "textbefore";
        public const string ATTR_TEXT_AFTER = "textafter";
        public const string ATTR_USEKOEF = "usekoef";
        public const string ATTR_INDSHIFT = "indshift";
        public const string ATTR_GR_NODE = "node";
        public const string ATTR_FUNC = "func";
        public const string ATTR_CHANNEL = "channel";
        public const string ATTR_DT_BEGIN = "dt_begin";
        public const string ATTR_DT_END = "dt_end";
        public const string ATTR_SHOW_PARAM_DATE = "show_param_date";
        public const string ATTR_CURRENT = "current";
        public const string ATTR_TO_DAY_END = "to_day_end";
        /// <summary>
        /// Most ATTR_ values are lower-case, but UTC, In, Out and FromFiderGroupIdDr are not, and
        /// the exact casing is part of the value.
        /// </summary>
        public const string ATTR_UTC = "UTC";
        public const string ATTR_IN = "In";
        public const string ATTR_OUT = "Out";
        public const string ATTR_DEFAULT = "default";
        public const string ATTR_ISFORECAST = "isforecast";
        public const string ATTR_GENERATE_MMSOUT = "generate_mmsout";
        public const string ATTR_DR_FROM_SIGN = "drfromsign";
        public const string ATTR_ALLOW_23_hours = "allow_23_hours";
        public const string ATTR_NEW_LINE = "newline";
        public const string ATTR_DT_FROM_DB = "dt_from_db";
        public const string ATTR_FULL_DATA = "full";
        public const string ATTR_NOTFULL_DATA = "notfull";
        public const string ATTR_ABSENT_DATA = "absent";
        public const string ATTR_ID_EVENT = "idevent";
        public const string ATTR_EVENT_NAME = "eventname";
        public const string ATTR_ON_OFF = "onoff";
        public const string ATTR_USE_LOSS = "useloss";
        public const string ATTR_FILTER_FIDERTYPE = "filter_fidertype";
        public const string ATTR_FILTER_RCODE = "filter_rcode";
        public const string ATTR_MONTH_BEGIN = "month_begin";
        public const string ATTR_MONTH_END = "month_end";
        public const string ATTR_ERROR_CODES = "error_codes";
        public const string ATTR_ERROR_DESCR = "error_descr";
        public const string ATTR_SCRIPT_NAME = "script_name";
        public const string ATTR_PRIORITY = "priority";
        public const string ATTR_PRIORITY_NAME = "priority_name";
        public const string ATTR_COUNT = "count";
        public const string ATTR_NAME = "name";
        public const string ATTR_TRANSLITERATE = "transliterate";
        public const string ATTR_FROM_FIDER_GROUP_ID_DR = "FromFiderGroupIdDr";
        /// <summary>
        /// Several GRP_ values repeat TAG_ strings exactly: body, Dr, EIC, FiderType, EnergyType,
        /// CompanyInfo, OSR and DATAHUB_TIME_SERIES_ALL. GRP_POSTACH differs from TAG_POSTACH only
        /// in casing.
        /// </summary>
        public const string GRP_DENOM = "GROUPING";
        public const string GRP_BODY = "body";
        public const string GRP_FIDER = "FIDER";
        public const string GRP_DR = "Dr";
        public const string GRP_DATE = "Dt";
        public const string GRP_DATETIME = "DateTime";
        public const string GRP_IND = "Ind";
        public const string GRP_EIC = "EIC";
        public const string GRP_GR = "Gr";
        public const string GRP_GR30 = "Gr30";
        public const string GRP_GR60 = "Gr60";
        public const string GRP_GR15 = "Gr15";
        public const string GRP_READ30 = "Read30";
        public const string GRP_READ60 = "Read60";
        public const string GRP_FIDERTYPE = "FiderType";
        public const string GRP_ENERGYTYPE = "EnergyType";
        public const string GRP_POSTACH = "POSTACH";
        public const string GRP_NEK_IN = "NEK_IN";
        public const string GRP_NEK_OUT = "NEK_OUT";
        public const string GRP_NEK_DR = "NEK_Dr";
        public const string GRP_COMPANY_INFO = "CompanyInfo";
        public const string GRP_OSR = "OSR";
        public const string GRP_DATAHUB_TIME_SERIES_ALL = "DATAHUB_TIME_SERIES_ALL";
        public const string TYPE_DAY = "day";
        public const string TYPE_MONTH = "month";
        public const string TYPE_YEAR = "year";
        public const string TYPE_FULL_TIME = "full_time";
        public const string TYPE_DIFF_TIME = "diff_time";
        public const string TYPE_DIFF_PERCENT = "diff_percent";
        public const string TYPE_HIGH_TIME = "high_time";
        public const string TYPE_HIGH_PERCENT = "high_percent";
        public const string TYPE_LOW_TIME = "low_time";
        public const string TYPE_LOW_PERCENT = "low_percent";
        public const string TYPE_COMPANY_ID = "idcomp";
        public const string TYPE_COMPANY_NAME = "namecomp";
        public const string TYPE_COMPANY_DESCR = "descr";
        public const string TYPE_COMPANY_XEIC = "xeic";
        public const string TYPE_COMPANY_CODPPKO = "codppko";
        public const string TYPE_COMPANY_EMAIL = "email";
        /// <summary>
        /// The only TYPE_ value in upper case.
        /// </summary>
        public const string TYPE_COMPANY_OSR_ID = "OSR_PROVIDER_ID";
        /// <summary>
        /// These three TAG_ names and ATTR_CLASS come after the TYPE_ block; declaration order has
        /// no effect on the values.
        /// </summary>
        public const string TAG_NUMACT = "NumAct";
        public const string TAG_BILL_INFORM = "Bill_Inform";
        public const string TAG_ACT_INFORM = "Act_Inform";
        public const string ATTR_CLASS = "class";
    }
}
namespace MWControls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Classic is 0 and the default; the modes run without gaps to 9.
    /// </summary>
    public enum TreeViewMultiSelect
    {
        Classic = 0, NoMulti = 1, Multi = 2, MultiSameBranchAndLevel = 3, MultiSameBranch = 4, MultiSameLevel = 5,
        MultiPathToParent = 6, MultiPathToParents = 7, SinglePathToParent = 8, SinglePathToParents = 9
    }
}
namespace PelleLia
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Del members 0 to 2 mirror Add members 3 to 5 in reverse, so each pair sums to 5: DelYear 0
    /// with AddYear 5, DelMonths 1 with AddMonth 4, DelDay 2 with AddDay 3.
    /// </summary>
    public enum DateOper
    {
        DelYear = 0, DelMonths = 1, DelDay = 2, AddDay = 3, AddMonth = 4, AddYear = 5
    }
}
