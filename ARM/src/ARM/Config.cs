/*
 * Keeps every user setting of the application in one shared Config object, which is read from and
 * written to an XML .cfg file through XmlSerializer. On first access, Instance reads the file at
 * MainVar.GetConfPath() under a lock. If that read fails, it copies the sibling _backup.cfg over
 * the file and reads once more, and if that fails too it falls back to a new Config built from the
 * field defaults. Save writes all public fields back to the same path and then tries to refresh
 * the backup copy from the file it just wrote. Password is passed through Cryptor_RENSAVIA.Enc
 * just before writing and through Dec right after, while Reload drops the cached object, reads it
 * again and decodes Password, so Reload has to run before Password is used as plain text.
 * WinParams and ColumnSetDataAnalysis are the item types stored in Config's two lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ARM
{
    /// <summary>
    /// Saved placement of one window: its name, form type, top-left corner, size and active flag.
    /// Entries live in Config.Wins and are written and read together with the rest of Config.
    /// </summary>
    [Serializable()]
    public class WinParams
    {
        public string Name = "";
        public cFormType formType;
        public Point wPoint; 
        public Size wSize;
        public bool active;
   
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild each entry of
        /// Config.Wins. Fields start at their defaults and are then filled from whatever elements
        /// the XML holds.
        /// </summary>
        public WinParams()
        { }
    }

    /// <summary>
    /// Layout entry for one column of the data-analysis grid, kept in Config.SetColumnDataAnalysis.
    /// The int fields read back as 0 and the strings as null when their elements are missing from
    /// the file.
    /// </summary>
    public class ColumnSetDataAnalysis
    {
        public int NomColumn;
        public string TypeDenom;
        public string ParamDenom;
        public string NameParam;
        /// <summary>
        /// Nullable, so a stored entry can be true, false or null. Null is kept distinct from false
        /// when it is read back.
        /// </summary>
        public bool? TimeStamp;
        public int Width;

        /// <summary>
        /// Needed by XmlSerializer for the same reason as the WinParams constructor: it creates
        /// each list item before it fills in the fields.
        /// </summary>
        public ColumnSetDataAnalysis()
        { }
    }

    /// <summary>
    /// Every public instance field becomes one XML element. On reading, the object is created
    /// first, so these initializers run, and then only the elements present in the file overwrite
    /// them; any element missing from the file keeps the default written here.
    /// </summary>
    public class Config
    {
        public string Server = "127.0.0.1";
        public string DataBase = "EnergoCenter";
        public string ecUser = "";
        /// <summary>
        /// Password of the database login ecUser, which the login dialog uses to read web_users.
        /// Kept encrypted (Cryptor_RENSAVIA.Enc) in the file and in memory.
        /// </summary>
        public string ecPassword = "";
        /// <summary>
        /// Reload puts "PG" back if this field came back null from the file, and then copies it
        /// into MainVar.cDB_TYPE.
        /// </summary>
        public string DB_TYPE = "PG";
        public string Provider;
        public string UserName;
        public bool isStorePwd;
        /// <summary>
        /// Holds the encoded text exactly as read until Reload decodes it. Save encodes it only for
        /// the length of the write and decodes it again afterwards, so after Reload it stays
        /// decoded in memory between saves.
        /// </summary>
        public string Password;
        public int WaitDBConnect;
        public bool isECcheckboxVisible;
        public bool UseNewUnbal;
        public int timerAutoUpdateShift;
        public bool useCalcGroups;

        //Время ожидания сервера БД для каждой SQL-команды до тех пор, пока выполнение команды не будет прервано и не будет сгенерирована ошибка
        public int CommandTimeout = 600;  

        public string PDFConverterPath = @"C:\Program Files\LibreOffice\program\soffice.exe";
        public string activeLanguage = "uk";
        public decimal timerAutoUpdateInterval = 1;
        public bool useRemote = true;
        public bool UseJSForLoadingInReportTabs = true;
        public string DecimalSeparator = ".";
        public bool ShowMaxMin = true;
        public bool ShowSerial = false;
        public bool ShowEIC = false;
        public bool ShowBillingNum = false;
        public bool ShowBillSer = false;
        public bool ShowColSN = false;
        public int SelectColSN = -1;
        public bool ShowGroup = true;
        public bool ShowQuadrant = true;
        public bool ShowDupl = true;
        public bool Show25h = true;
        public bool ShowPanForm = true;
        public bool ShowFiderPath = false;
        public bool ShowUpTime = false;
        public bool ShowDrOnlyData = false;
        public bool ShowTotalInTop = false;
        public bool SeparateDigits = false;
        public byte FastTreeLevel = 2;
        public bool dntUseLDAP = false;
        public bool UseSpeedTree = false;
        public bool UseFilterTree = false;
        public bool UseDebug = false;
        public bool UseOldTreeFinder = true;
        public bool UseOpenOffice = false;
        public bool AutoSelectDBManager = true;
        public bool CheckEICCode = true;
        /// <summary>
        /// The three UaIa, UbIb and UcIc colours are kept as separate R, G and B ints, and those
        /// without an initializer start at 0. The defaults are therefore (220,205,0) for UaIa,
        /// (0,200,0) for UbIb and (255,0,0) for UcIc.
        /// </summary>
        public int UaIaColorR = 220;
        public int UaIaColorG = 205;
        public int UbIbColorG = 200;
        public int UaIaColorB;
        public int UbIbColorR;
        public int UbIbColorB;
        public int UcIcColorR = 255;
        public int UcIcColorG;
        public int UcIcColorB = 0;
        public bool isScadaFormView = false;
        public bool isHEATtabOnly = false;
        public bool DataAnalysisCbScriptChecked = false;
        public bool RemotePortPath = true;
        public bool isGroupLevelLimin = true;
        public int HeatAutoreadRange = 23;
        /// <summary>
        /// Each of these three arrays starts as eight null slots and is written out with whatever
        /// strings the code has placed in them.
        /// </summary>
        public string[] chViewGrParams = new string[8];
        public string[] chViewConsumpParams = new string[8];
        public string[] chViewMeretageParams = new string[8];
        public Size wSize;
        public Point wPoint;
        public FormWindowState wFormState;
        public Size vfSize;
        public Point vfPoint;
        public int vfTreeWidth;
        public FormWindowState vfFormState;
        public Size cfSize;
        public Point cfPoint;
        public FormWindowState cfFormState;
        public string pwdSetup;
        /// <summary>
        /// XML element names are case-sensitive, so this field and UseMW further down are stored as
        /// two separate settings.
        /// </summary>
        public bool useMW = false;
        public Size vfRPSize;
        public Point vfRPPoint;
        public int vfRPTreeWidth;
        public FormWindowState vfRPFormState;
        public int confPageIndex = 0;
        public int confSPD;
        public Size ShinasSize;
        public Point ShinasPoint;
        public FormWindowState ShinasFormState;
        public bool fViewGrRPCbPath = false;
        public bool fViewGrRPcbShowTabG = false;
        public bool fViewGrRPCbSerial = true;
        public Size fViewLimitsSize;
        public Point fViewLimitsLocation;
        public FormWindowState fViewLimitsState;
        public int fViewLimitsSplitterDistance;
        public int fViewLimitsZone;
        public int fViewLimitsParam;
        /// <summary>
        /// Starts at -1 rather than 0. A file that lacks this element therefore yields -1.
        /// </summary>
        public int fViewLimitsDeviation = -1;
        public bool fViewLimitsBtnRes;
        public bool fViewLimitsBtnTree;
        public bool fViewLimitsBtnFinder = false;
        public bool fViewLimitsChbLinear;
        public bool fViewLimitsChbHigh = true;
        public bool fViewLimitsChbLow = true;
        public int fViewLimitsPercent = 100;
        public int fViewLimitsPercentPM2 = 100;
        public float Gr0LineWidth;
        public bool Gr0SymbolIsVisible = false;
        public int Gr0ScrViewWindowType = 0;
        public bool CbAllDs = false;
        public float Gr1LineWidth;
        public bool Gr1SymbolIsVisible = false;
        public int Gr1ScrViewWindowType = 0;
        public float Gr4LineWidth;
        public bool Gr4IsSmooth = false;
        public bool Gr4SymbolIsVisible = false;
        public int Gr4ScrViewWindowType = 0;
        public int cbTreeValue;
        public int cbTabValue;
        public bool MnTimeRefreshChecked = false;
        public string GridFont;
        public bool ViewFBtResChecked = false;
        public bool ViewFBtTreeChecked = false;
        public bool ViewFBtFindeChecked = false;
        public bool ViewFBtFilterChecked = false;
        public int cbResValue = 1;
        public bool ViewFBtShowGroupFindeChecked = false;
        public bool ViewFBtnSelectLeafChecked = false;
        public bool ViewFbtnSelTabListfChecked = false;
        public int ViewFTCTreeSelectedIndex = 0;
        public int ViewFTCMainSelectedIndex = 0;
        public string ViewFTCSelectedFiders;
        public string ViewFTCSelectedGroups;
        public string ViewFSelectLeafValue;
        public int ViewFRPTCMainSelectedIndex = 0;
        public string ViewFRPTCSelectedFiders;
        public int ViewFTCPotrSelectedIndex = 0;
        public int ViewFTCSutSelectedIndex = 0;
        public int ViewFTCSelectedIndex;
        public int ViewFTCParamSelectedIndex = 0;
        /// <summary>
        /// Distinct from useMW above; the file keeps one element for each name.
        /// </summary>
        public bool UseMW = false;
        public int PrecisionAutoread = 5;
        public int PrecisionGR = 5;
        public bool useRoundAutoread = true;
        public int ConsumptionCbPeriodSelIndex = 0;
        public int ConsumptionCbZoneSelIndex = 0;
        public bool ConsumptionCbUseDtChecked = false;
        public bool UseDifPercen = true;
        public bool ConsumptionCbPrognozChecked = false;
        public int ConsumpProc = 100;
        public byte ConsumptionPanLossRb = 0;
        public int DailyGrCbZoneSutSelIndex = 0;
        public int DailyGrCbTypeSutSelIndex = 0;
        public string DailyGrLineType = "standart";
        public byte DailyGrPanTimeRb = 0;
        public byte DailyGrPanEdRb = 0;
        public byte DailyGrPanLossRb = 0;
        public string ConsumpGrLineType = "standart";
        public bool DailyGrCbPrognozChecked = false;
        public int MetrageCbPokazSelIndex = 0;
        public int EnergyParamsCbTypeParDateSelIndex = 0;
        public bool EnergyParamsCbUseKoef = false;
        public bool EnergyParamsCbLineV = false;
        public int EnergyParamsGridHeaderHeight = 24;
        public int EnergyParamsCbParamTypeSelIndex = 0;
        public int EnergyParamsCbParamGrSelIndex = 0;
        public int EventJournalCbTypeDateSelIndex = 0;
        public int EventJournalCbTypeSelIndex = 0;
        public int ReportCbTypeDtSelIndex = 0;
        public int ReportCbReportTypeSelIndex = 0;
        public bool UpTimeCbUTBegin;
        public bool z1Ap = true;
        public bool z1Am = false;
        public bool z1Rp = false;
        public bool z1Rm = false;
        public string drDataPotr = "1";
        public int drGraphPotr = 0;
        public string drCalcDataPotr = "1";
        public string drGraphPotr2 = "0";
        public bool ConsumptionCbAllDs = false;
        public bool z2Ap = true;
        public bool z2Am = false;
        public bool z2Rp = false;
        public bool z2Rm = false;
        public string drDailyDR = "1";
        public string drCalcDataDailyDR = "1";
        public string metrageDR = "1";
        public string metrageCalcDataDR = "1";
        public bool z4Ap = true;
        public bool z4Am = false;
        public bool z4Rp = false;
        public bool z4Rm = false;
        public bool z3T = true;
        public bool z3Ta = true;
        public bool z3Tb = true;
        public bool z3Tc = true;
        public bool subDevsVisible = true;
        public int deviceListSplitter;
        public string treeSelected = "-1";
        /// <summary>
        /// A relative path, so it resolves against the process's current working directory. The
        /// same holds for schedulerPath and the default of logDir.
        /// </summary>
        public string repDir = ".\\Out";
        public int treeMaxLevel = 2;
        public bool btRefreshOnly = false;
        public int MainSplitterDistanse;
        public Size treeFormSize;
        public Point treeFormLoc;
        public bool treeAutoExpand = false;
        public bool autoLogin = false;
        public bool useReportCache = true;
        public string ViewDateFormat = "";
        public bool isNewExcelDLL = false;
        public string uaSelectedNodeType = "SHINA";
        public int uaSplitterDistance;
        public Size uaFormSize;
        public Point uaFormLoc;
        public FormWindowState uaFormState;
        public int uaCbbResValue;
        public int uaCbbTreeValue;
        public bool uaBtnResChecked = false;
        public bool uaBtnTreeChecked = false;
        public bool uaBtnFinderChecked = false;
        public bool uaBtnFinderCDChecked = false;
        public bool uaBtnSelectLeafChecked = false;
        public bool uaChbUnbalanceChecked;
        public bool uaChbThreeLevels;
        public DateTime uaDtStart;
        public DateTime uaDtEnd;
        public bool isAllwaysNowDTforUnbalance = false;
        public bool uaShowThreeLevels = false;
        public bool UnbalanceDetailsFidersChecked = false;
        public byte UnbalanceDetailsGraphTypeTxt;
        public byte UnbalanceDetailsGraphTypeGr;
        public double UnbalanceDetailsScale = 1;
        /// <summary>
        /// Both form locations default to (-1,-1) until a position is saved. Point and Size are
        /// written as their X/Y and Width/Height parts.
        /// </summary>
        public System.Drawing.Point UnbalanceDetailsFormLocation = new Point(-1,-1);
        public System.Drawing.Point UnbalanceDetailsNewFormLocation = new Point(-1,-1);
        public Size UnbalanceDetailsFormSize;
        public Size UnbalanceDetailsNewFormSize;
        public int TypeWithLoss;
        public bool saveWins = true;
        public int fixPeriod = 1;
        public int balRpSplitterDistance;
        public Size balRpFormSize;
        public Point balRpFormLoc;
        public FormWindowState balRpFormState;
        public bool balRpBtnFinderChecked;
        public int balRpcbSourceSelIndex = 0;
        public int balRpCbPeriodSelIndex = 0;
        public decimal balRpNumLevel;
        public decimal balRpNumLevelG;
        public bool balRpCbPrognozChecked;
        public bool balRpCbUseDtChecked;
        public bool cbShowTabG = false;
        public int plaSplitterDistance;
        public Size plaFormSize;
        public Point plaFormLoc;
        public FormWindowState plaFormState;
        public int plaCbbResValue;
        public int plaCbbTreeValue = 0;
        public string plaCbbTreeNodeValue;
        public bool plaBtnResChecked = false;
        public bool plaBtnTreeChecked = false;
        public bool plaBtnFinderChecked = false;
        public bool plaBtnFinderCDChecked = false;
        public bool plaBtnSelectLeafChecked = false;
        /// <summary>
        /// Starts empty. On reading, one WinParams is appended for each stored entry.
        /// </summary>
        public List<WinParams> Wins = new List<WinParams>();
        public Size FiderSummarySize;
        public Point FiderSummaryPoint;
        public bool fixDT = false;
        public int fixD1;
        public int fixD2;
        public int fixM1;
        public int fixM2;
        public int fixY1;
        public int fixY2;
        public int fixTimeH1;
        public int fixTimeM1;
        public int fixTimeH2;
        public int fixTimeM2;
        public int AddFiderTypeFider = 10;
        public int AddFiderTypeCalc = 10;
        public int logSplitter = 0;
        public string makroName;
        public int taskListSplitter = 355;
        public Size FidersKoefListSize;
        public Point FidersKoefListPoint;
        public FormWindowState FidersKoefListFormState;
        public int AddFiderSelectRes = 0;
        public int AddFiderGraphType = 0;
        public bool HeatForKE;
        public bool chkbDumpLog;
        public bool chkbDumpSql;
        public bool chkbUserLog = false;
        public bool chkbParamShow = true;
        public int CalculatedDataSpliterDist;
        public int CalculatedDataRightContSpliterDist;
        public int ScriptsAnalysisEventsInterval = 5;
        public int ScriptsAnalysisEventDeep = 2;
        public int ScriptAnalysisMaxEventRows = 3000;
        public int ScriptSplitterDistance = 220;
        public Size ScriptsAnalysisSize;
        public Point ScriptsAnalysisLocation;
        public FormWindowState ScriptsAnalysisState;
        public int ScriptsAnalysisSchemeSelected = 0;
        public bool ScriptsAnalysisShowScripts = true;
        public bool ScriptsAnalysisShowEvents = true;
        public int ScriptAnalysisFilterScriptType = 0;
        public int ScriptAnalysisFilterFiderType = 0;
        public bool ScriptsAnalysisTypeShow;
        public bool ScriptsAnalysisFilterHighPr = true;
        public bool ScriptsAnalysisFilterMiddlePr = true;
        public bool ScriptsAnalysisFilterLowPr = true;
        public int grbSelectWorkType;
        public bool ScriptAnalysisSortByDateFirst = false;
        public bool ScriptsAnalysisAckHighPr = true;
        public bool ScriptsAnalysisAckMiddlePr = false;
        public bool ScriptsAnalysisAckLowPr = false;
        public Size  ConsumptionDetailsFormSize;
        public Point ConsumptionDetailsFormLoc;
        public bool ShowGroupPan = false;
        public Size ViewBalanceRPDetailsSize;
        public Point ViewBalanceRPDetailsLocation;
        public Size ScripDetailsSize;
        public Point ScripDetailsLocation;
        public bool AuDiffPrecisionFromAu = false;

        public int ViewFormTreeSortOrder;
        public int LimitsTreeSortOrder;
        public int PeakLoadTreeSortOrder;
        public int UnbalanceTreeSortOrder;
        public int CalcDataTreeSortOrder;
        public int DataAnalysisSpliterDist;
        public int DataAnalysisEventSpliterDist = 300;
        public Size DataAnalysisSize;
        public Point DataAnalysisPoint;
        public FormWindowState DataAnalysisFormState;
        public int LoggerLevel = 1;
        public bool DataAnalysisOnlyActive = false;
        public bool ShowGrInAnalysis = false;
        public bool DataAnalysisIsOpened = false;
        public bool DataAnalysisCbGridChecked = false;
        public int DataAnalysisCbFltIndex = 0;
        public int DataAnalysisCbFltEventIndex = 0;
        public bool DataAnalysisMonthly = false;
        public bool DataAnalysisCbCriticalChecked = false;
        public bool DataAnalysisRcodes = false;
        public bool DataAnalysisRcodesAu = false;
        public bool DataAnalysisRecalcScripts = false;
        public int DataAnalysis2SpliterDist;
        public int DataAnalysis2EventSpliterDist = 300;
        public Size DataAnalysis2Size;
        public Point DataAnalysis2Point;
        public FormWindowState DataAnalysis2FormState;
        public bool DataAnalysis2OnlyActive = false;
        public bool ShowGrInAnalysis2 = false;
        public bool DataAnalysis2IsOpened = false;
        public bool DataAnalysis2CbGridChecked = false;
        public int DataAnalysis2CbFltIndex = 0;
        public int DataAnalysis2CbFltEventIndex = 0;
        public bool DataAnalysis2Monthly = false;
        public bool DataAnalysis2CbCriticalChecked = false;
        public bool DataAnalysis2Rcodes = false;
        public bool DataAnalysis2RcodesAu = false;
        public bool DataAnalysis2RecalcScripts = false;
        public bool DataAnalysis2CbScriptChecked = false;
        /// <summary>
        /// Custom .NET date format string made of two-digit year, month and day with no separators.
        /// </summary>
        public string CommonMaket_dm = "yyMMdd";
        /// <summary>
        /// Numeric format with exactly six decimals, so 1.5 formats as "1.500000" and 2 as
        /// "2.000000".
        /// </summary>
        public string CommonMaket_nm = "0.000000";
        public char CommonMaket_ds = ',';
        public string CommonMaket_0 = "0";
        public int MaxDecimalPrecision = 6; //количество используемых знаков после запятой в Excel
        public bool MultiLog = true;
        public bool CommonMaket_CR = true;
        public bool CommonMaket_ld = true;
        public Size ViewDailyGrLiteSize;
        public Point ViewDailyGrLiteLocation;
        public Size ViewEventLogLiteSize;
        public Point ViewEventLogLiteLocation;
        public Size LogFormSize;
        public Point LogFormPoint;
        public FormWindowState LogFormFormState;
        public bool LogFormIsOpened;
        public bool LogFormUpdateButton;
        public Size TreeFidersSelectSize;
        public Point TreeFidersSelectPoint;
        public bool IsUseDaylightSavingTime;
        /// <summary>
        /// A const is not serialized. Only logDir, which uses this as its initial value, is written
        /// to the file.
        /// </summary>
        private const string DefaultLogDir = ".\\LogMail";
       public int LastAddMeterID = 2;
        public bool IsPressedBt_StartAuto;
        public bool autoStart;
        public int DataStorageDays = 0;
        public int LogFormSpliterDist;
        public System.Windows.Forms.FormWindowState TemplateFormFormState;
        public Size TemplateFormSize;
        public Point TemplateFormPoint;
        /// <summary>
        /// Typed as object and null by default.
        /// </summary>
        public object LastCalcDataGraphType = null;
        /// <summary>
        /// Both are set to the moment this Config is constructed. A fresh default Config, or a file
        /// without these elements, therefore carries the time of loading.
        /// </summary>
        public DateTime stDT1 = DateTime.Now;
        public DateTime stDT2 = DateTime.Now;

        public bool SetColumnDataAnalysisEmptyPrint =true;
        /// <summary>
        /// Starts empty and receives one ColumnSetDataAnalysis per stored entry.
        /// SetColumnDataAnalysisEmptyPrint above is a separate flag.
        /// </summary>
        public List<ColumnSetDataAnalysis> SetColumnDataAnalysis = new List<ColumnSetDataAnalysis>();

        /// <summary>
        /// lockFlag guards the lazy creation in Instance. instance is static, so XmlSerializer
        /// never writes it, and every caller of Instance shares this one object.
        /// </summary>
        private static readonly object lockFlag = new object();
        private static Config instance;
        public string logDir = DefaultLogDir;

        /// <summary>
        /// Выбранный тип поверки
        /// </summary>
        public string LastMeterCheckInterval;

        /// <summary>
        /// Выбранный класс точности поверяемого счетчика
        /// </summary>
        public int LastMeterAccuracyClass;

        // ecManual (ecManual.cfg)
        public bool AllowMeterDataEdit = false;
        /// <summary>
        /// The three start cells are kept as text holding two numbers separated by a semicolon, not
        /// as separate ints.
        /// </summary>
        public string AutoTemplateStartCell = "3;1";
        public string ConsumptionTemplateStartCell = "3;1";
        public string MonthGrTemplateStartCell = "6;3";
        public int FillType;
        public int PotrFillType;
        public int PrognosisFillType;
        public bool NeedRecalcData = true;
        public bool UseLogDetail = false;
        public bool UseLogForm = true;
        public int importThreadCount = 1;
        public bool btnFinderChecked;
        public bool btnResourceChecked;
        public bool cbAutoFillChecked;
        public bool cbFixDataChecked;
        public bool cbUseZoneChecked;
        public int chbResourceSelIndex;
        public bool chisOnlyActive = true;
        public string clcDr = "1";
        public string clcDr30 = "1";
        public string clcDrPotr = "1";
        public string clcDrTn = "1";
        public bool dontShowGeneral = false;
        public int wTreeWidth;
        public Size wSizeMass;
        public Point wPointMass;

        // Conf (Conf.cfg)
        public bool AskExit = true;
        public Size MainConfSize;
        public Point MainConfPoint;
        public FormWindowState MainConfFormState;
        public bool BypassAnalysisIsOpened;
        public bool MailerLogIsOpened;
        public bool MetrologyAnalysisIsOpened;
        public bool PortScheduleAnalysisIsOpened;
        public bool ReplaceHistoryIsOpened;
        public bool RequestAnalysisIsOpened;
        public bool SendedAnalysisIsOpened;
        public bool TimeAnalysisIsOpened;
        public string GridFilterCheckedColumns = "";
        public string MaketsAddressesBuffer = "";
        public Size RequestAnalysisFormSize;
        public Point RequestAnalysisFormLocation;
        public FormWindowState RequestAnalysisFormState;
        public int RequestAnalysisMainSpliterDist = 250;
        public int RequestAnalysisContentSpliterDist = 250;
        public Size SendedAnalysisSize;
        public Point SendedAnalysisPoint;
        public FormWindowState SendedAnalysisFormState;
        public int SendedAnalysisSpliterDist = 250;
        public int SendedAnalysisDataSpliterDist = 250;
        public bool SendedAnalysisDiffsCollapsed;
        public int SendedAnalysisCbbDateType;
        public bool SendedAnalysisCbNotFull;
        public bool SendedAnalysisChbSeveralTimes;
        public bool SendedAnalysisChbDiffs;
        public bool TypeMaketVocabShowId = false;
        public bool UseImportByOriginalNum = false;
        public bool UseSimplePatch = false;

        // Conf and MailServer: mail sending
        public string smtpServer = "";
        public string smtpLogin = "";
        public string smtpDomain = "";
        public bool smtpDomainTrue = false;
        public int SecSMTPDelay = 0;
        public int SendingDelay = 0;

        // MailServer (MailServer.cfg)
        public int MailerSector = 1;
        public int autoLoginTimeout = 0;
        public bool toTray = false;
        public bool close2Tray = false;
        public int SelectedTab;
        public int logLevel = 1;
        public string schedulerPath = ".\\Scheduler";
        public int MaxConnectionCnt = 5;
        public int DataHubTimeout = 30000;
        public int PrecisionTAR = 2;
        public bool PrecisionLimitCheck = false;
        public bool DataSummCheck = true;
        public bool IsMailbodyISO = false;
        public bool AddAttachmentsWhenInbody = false;
        public string AdvertFileName = "";
        public bool IsUseExternConnModules = false;
        public int RetransmittingCnt = 3;
        public int UPPDSessionTimeout = 30;
        public int SignTimestampCnt = 3;
        public int ReSignTimeoutSec = 5;
        public int GarPokGetStatusAttemptsCount = 10;
        public int GarPokGetStatusPauseSec = 10;
        public string GarPokJsonBodyTemplate = "";
        /// <summary>
        /// Holds a {0} placeholder for the data source. ParadoxConnectionStr below has no such
        /// placeholder.
        /// </summary>
        public string DBFConnectionStr = "Provider=VFPOLEDB.1;Data Source={0};";
        public string ParadoxConnectionStr = "Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Paradox 5.x;";
        public bool SyriToRounding = false;
        public bool SyriToDoubling = false;
        public bool UseZipPacking = false;

        /// <summary>
        /// Static members are never serialized, so this property never shows up in the .cfg file
        /// either way.
        /// </summary>
        [XmlIgnore]
        public static Config Instance
        {
            get
            {
                // Concurrent first callers wait here, so only one thread reads the file and all of
                // them get the same object.
                lock (lockFlag)
                {
                    if (instance == null)
                    {
                        //Делаем 2 попытки предварительно разок
                        //производя востановление из файла резервной копии
                        for(int i = 0; i < 2; ++i)
                        {
                            try
                            {
                                // FileMode.Open throws if the file is missing. That exception
                                // lands in the catch below, just like a parse failure, and leads
                                // to the backup restore.
                                using (FileStream fs = new FileStream(MainVar.GetConfPath(), FileMode.Open, FileAccess.Read))
                                {
                                    XmlSerializer xs = new XmlSerializer(typeof(Config));
                                    // A malformed or truncated file makes Deserialize throw, which
                                    // takes the same recovery path as a missing file.
                                    instance = (Config)xs.Deserialize(fs);
                                }
                                // Success ends the loop at once, so the second try only happens
                                // after a failure.
                                break;
                            }
                            catch (System.Exception)
                            {
                                // Trace: on the first failure (i == 0) the backup is restored if
                                // it exists and the loop reads again with i = 1. A second failure
                                // (i == 1) takes the else branch and falls back to defaults.
                                if(i == 0)
                                {
                                    //Если не выполнить предварительный restore то
                                    //файл .cfg_backup.cfg
                                    //можно случайно перезаписать
                                    try
                                    {
                                        // The backup sits next to the file under the same name
                                        // plus _backup.cfg. For example, C:\cfg\ARM.cfg gives
                                        // ARM.cfg and ARM, and therefore C:\cfg\ARM_backup.cfg.
                                        // Save builds the name the same way.
                                        string backupFileName    = MainVar.GetConfPath().Replace(Path.GetFileName(MainVar.GetConfPath()),  Path.GetFileNameWithoutExtension(MainVar.GetConfPath()) + "_backup.cfg");

                                        // With no backup present nothing is copied, and the second
                                        // pass reads the unchanged file again.
                                        if(File.Exists(backupFileName))
                                        { 
                                            // Overwrite is true, so the damaged main file is
                                            // replaced by the backup before the second read.
                                            File.Copy(backupFileName, MainVar.GetConfPath(), true);
                                        }
                                    }
                                    catch
                                    {
                                        // If building the name or copying throws, the loop gives
                                        // up at once with defaults and skips the second read.
                                        // Nothing is written back to disk here.
                                        instance = new Config();
                                        break;
                                    }
                                }
                                else
                                {
                                    // After the second failed read, defaults are used. The file on
                                    // disk is left as it is until something calls Save.
                                    instance = new Config();
                                }
                            }
                        }


                    }
                }

                // Once set, the cached object is returned without touching the file again until
                // Reload clears it.
                return instance;
            }
        }
        /// <summary>
        /// Cryptor_RENSAVIA does the encryption. The output is the text written to the file in the
        /// Password field.
        /// </summary>
        private static string EnCrypt(string pasw)
        {
            return Cryptor_RENSAVIA.Enc(pasw);
        }
        /// <summary>
        /// Inverse of EnCrypt. Save relies on Dec(Enc(x)) giving back x so that Password is
        /// unchanged in memory after a save.
        /// </summary>
        private static string DeCrypt(string encryptpasw)
        {
            return Cryptor_RENSAVIA.Dec(encryptpasw);
        }
        /// <summary>
        /// Forces a fresh read of the file, decodes Password, and publishes DB_TYPE to MainVar. Any
        /// object a caller got earlier from Instance is no longer the shared one after this call.
        /// </summary>
        public static void Reload()
        {
            // Clearing the cache first makes the next Instance access go through the full file,
            // backup and default logic again.
            instance = null;
            // The first Instance access on this line performs the load. Password is decoded here
            // and not inside the getter, so an object created only through Instance still holds
            // the stored text.
            Instance.Password = DeCrypt(Instance.Password);

            // A field can come back null from the file even though its initializer is "PG", so the
            // default is put back here.
            if (Instance.DB_TYPE == null)
            {
                Instance.DB_TYPE = "PG";
            }

            // Copies the loaded type into MainVar.cDB_TYPE so that code reading that global sees
            // the value from the file.
            MainVar.cDB_TYPE = Instance.DB_TYPE;
        }

        /// <summary>
        /// Writes the shared instance field, whatever Config object Save is called on, and then
        /// tries to mirror the result into the _backup.cfg copy.
        /// </summary>
        public void Save()
        {
            // Encoded before serializing, so the file holds the output of Cryptor_RENSAVIA.Enc and
            // never the plain value.
            Instance.Password = EnCrypt(Instance.Password);
            // FileMode.Create truncates an existing file or creates a new one, so the whole file
            // is rewritten from the current fields.
            using (FileStream fs = new FileStream(MainVar.GetConfPath(), FileMode.Create))
            {
                XmlSerializer xs = new XmlSerializer(typeof(Config));
                xs.Serialize(fs, instance);	

                // Closing here, still inside the using block, flushes and releases the file so the
                // File.Copy below reads the complete new content.
                fs.Close();
                //После успешного сохранения файла производим его
                //дополнительное резервное копирование
                try
                {
                    // Same name as the getter's restore source, for example ARM.cfg becomes
                    // ARM_backup.cfg in the same folder.
                    string backupFileName    = MainVar.GetConfPath().Replace(Path.GetFileName(MainVar.GetConfPath()),  Path.GetFileNameWithoutExtension(MainVar.GetConfPath()) + "_backup.cfg");

                    // The backup is refreshed only after a completed write, and the empty catch
                    // below means a failed copy does not fail Save.
                    File.Copy(MainVar.GetConfPath(), backupFileName, true);
                }
                catch
                { }
            }
            // Decoding again restores the in-memory value, so callers keep the plain Password
            // after saving.
            Instance.Password = DeCrypt(instance.Password);
        }
    }
}
