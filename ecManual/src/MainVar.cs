/*
 * Holds process-wide static state and helpers for a client that talks to several database types:
 * shared data modules, cached feature flags read from t_sysparam or found by probing the schema,
 * and builders that emit SQL text in the dialect given by the database type code (PG, MS,
 * ORA/ORAOLD, others). Most flag properties follow one pattern: on first read they query through
 * GetParamStrV2 or localDM, keep the answer in a nullable or empty-string backing field, and
 * return it afterwards; a setter, where present, clears that field. Many helpers create and
 * connect localDM when it is still null, so configuration and the connection string must be ready
 * first, which Init arranges. Date and value formatters produce literal SQL text, ToDbLog and
 * WriteWorkEvent insert rows into d_log and d_work_event, and the remaining helpers bind WinForms
 * grids, combo boxes and forms to stored settings.
 */
namespace ARM
{
    using Common;
    using ComponentFactory.Krypton.Toolkit;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using Oracle.DataAccess.Client;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using static ARM.Properties.CommonResource;

    public static partial class MainVar
    {
        /// <summary>
        /// Read here only by Init, which prints it to the console when connecting localDM fails.
        /// </summary>
        public static string ConStr;    //Строка подключения к базе
        public static Form mainForm;   //ссылка текущую форму, чтобы тормозить при ошибках и т.п.
        public const int EcGeneralPrecision = 6;
        /// <summary>
        /// Set by the cDB_TYPE setter to "dbo." for MS and to empty text for every other type;
        /// SqlPointName puts it in front of the fgetschetserial function name.
        /// </summary>
        public static string FuncPrefix;
        /// <summary>
        /// Also set by the cDB_TYPE setter: the text " Cross apply " for MS and a plain comma for
        /// all other types, so a query can join a row source with whichever separator the dialect
        /// accepts.
        /// </summary>
        public static string CrossApply;
        public static bool isDemo; 
        public static ImageList ilConfTree;
        public static ImageList LinkImage;  //для рисования синим ссылок

        /// <summary>
        /// Forced to true, together with MailTSReadOnly, when true is assigned to DBReadonly;
        /// assigning false leaves both flags as they were.
        /// </summary>
        public static bool ConfReadOnly;
        public static bool MailTSReadOnly;

        public const string rd_arrow = "R<- ";
        public const string wr_arrow = "S-> ";

        #region Данные, которые можно настроить кфг-файлом

        /// <summary>
        /// When true, CheckVersion shows no message boxes. GetParamStrV2 decides about error
        /// display from a Config field also named isService, not from this field.
        /// </summary>
        public static bool isService;                       //Влияет на вывод сообщений - с сервиса не дисплеим
        /// <summary>
        /// Chooses the unit prefix returned by GetM_or_k: "M" when true, "k" otherwise;
        /// DirectionToUnitEType puts that prefix in front of the electricity units.
        /// </summary>
        public static bool useMW;                                  //будет преобразовывать к Мегаваттам



        /// <summary>
        /// String caches for yes/no system parameters: empty text means not read yet. Once filled,
        /// any stored text other than "0" counts as true, and a parameter read back as empty text
        /// stays unread and is queried again on the next access.
        /// </summary>
        public static string _UseMeterTimeZone = String.Empty;
        public static string _UseDST = String.Empty;

        /// <summary>
        /// Null until DefaulReqDeep parses DEFAULT_REQUEST_DEEP; storing a number here beforehand
        /// skips the database read.
        /// </summary>
        public static int? _defaulReqDeep = null;           //Дата может различаться до этой величины для автоматического времменного сдвига

        public static string _CalcUseFillData = String.Empty;
        public static string _CalcAutoreadWithoutGr = String.Empty;

        /// <summary>
        /// Null until DefaulSaldoCalcDeep parses SALDO_CALC_DEEP; a value stored here directly is
        /// used without reading the database.
        /// </summary>
        public static int? _defaulSaldoCalcDeep;           //!!!     Глубина расчета баланса          

        /// <summary>
        /// Filled together with _hostName by the HostIPAddr getter; both receive placeholder text
        /// when the DNS lookup throws.
        /// </summary>
        public static string _hostIPAddr;
        public static string _hostName;

        /// <summary>
        /// Null means not read yet; each matching property fills its field from t_sysparam on its
        /// first read and returns the stored value afterwards.
        /// </summary>
        public static bool? _setTimeNewPosition = null;
        public static int? _saldoPrecision = null;
        public static bool? _UseInstalledPowerControl = null;

        public static bool? _useZipUpdate = null;
        public static bool? _saveSendingMaketToBase = null;
        public static bool? _saveReceivingMaketToBase = null;
        #endregion

        #region синглетоны
        /// <summary>
        /// Pass-through wrappers over the public fields lidParamFiderList and lParamFiderList, so
        /// writing either the property or the field changes the same value.
        /// </summary>
        public static int idParamFiderList
        {
            get { return lidParamFiderList; }
            set { lidParamFiderList = value; }
        }
        public static string ParamFiderListCopyName
        {
            get { return lParamFiderList; }
            set { lParamFiderList = value; }
        }


        /// <summary>
        /// The dialect code that many builders here switch on; the backing field starts as "PG".
        /// </summary>
        public static string cDB_TYPE
        {
            get { return cDB_Type; }
            // FuncPrefix and CrossApply are derived from Config.Instance.DB_TYPE, not from the
            // assigned value, so they match the new value only when the configuration already
            // holds the same type code.
            set
            {
                cDB_Type = value;
                FuncPrefix = ((Config.Instance.DB_TYPE == "MS") ? "dbo." : "");
                CrossApply = (Config.Instance.DB_TYPE == "MS") ? " Cross apply " : ",";
            }
        }
        /// <summary>
        /// Reads the server's major version for PG only: the server_version setting is split at
        /// dots and the first part parsed, so "12.4" gives 12. Any failure stores -1, which is also
        /// the not-read marker, so a failed read is tried again on the next access. For other types
        /// the current field value is returned unchanged.
        /// </summary>
        public static int SUBD_VERS
        {
            get
            {
                if ((subd_vers == -1) && (cDB_TYPE == "PG"))
                {
                    try
                    {
                        if (!int.TryParse(localDM.GetStringNE("SELECT setting FROM pg_settings WHERE name = 'server_version'").Split(new char[] { '.' })[0], out subd_vers))
                            subd_vers = -1;
                    }
                    catch { subd_vers = -1; }
                }
                return subd_vers;
            }
        }

        #endregion

        #region предродительские переменные       

        /// <summary>
        /// Shared data module for most queries in this class; many helpers create and connect it
        /// when it is still null, so the first such call opens the connection.
        /// </summary>
        public static DM localDM;
        /// <summary>
        /// Separate data module used only by SaveState and DeleteOldSectorStates, created and
        /// connected on first use, so state reads and writes do not go through localDM.
        /// </summary>
        public static DM stateDM;

        #endregion

        /// <summary>
        /// Returns " from dual" for ORA and ORAOLD, where a SELECT of constants needs a table, and
        /// empty text otherwise, so queries such as those in LoadSchemesComboBox can append it
        /// unconditionally.
        /// </summary>
        public static string OraDual
        {
            get
            {
                if ((cDB_Type == "ORA") || (cDB_Type == "ORAOLD"))
                    return " from dual";
                else return "";
            }
        }
        /// <summary>
        /// Together with OraEnd it wraps statements in an anonymous begin/end block for the two
        /// Oracle types only; every other type gets empty text, leaving the statements bare.
        /// </summary>
        public static string OraBegin
        {
            get
            {
                if ((cDB_Type == "ORA") || (cDB_Type == "ORAOLD"))
                    return " begin ";
                else return "";
            }
        }
        public static string OraEnd
        {
            get
            {
                if ((cDB_Type == "ORA") || (cDB_Type == "ORAOLD"))
                    return " end; ";
                else return "";
            }
        }
        /// <summary>
        /// Reads the executing assembly's title attributes on every access, with no caching; true
        /// only when the first title attribute contains "Dias", compared case-sensitively.
        /// </summary>
        public static bool isDias
        {
            get
            {
                var assemblyTitleAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (assemblyTitleAttributes.Length > 0)
                {
                    if (((AssemblyTitleAttribute)assemblyTitleAttributes[0]).Title.IndexOf("Dias") >= 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// String concatenation operator for the current type: "+" for MS and "||" for all others;
        /// SqlPointName builds display names with it.
        /// </summary>
        public static string DbPlus
        {
            get
            {
                return (cDB_Type == "MS") ? "+" : "||";
            }
        }

        /// <summary>
        /// Builds the shared tree image list once; later calls do nothing while ilConfTree is set.
        /// Images are loaded through the given data module or, when none is passed, through
        /// localDM, which must then already exist.
        /// </summary>
        public static void LoadTreeIcons(DM dm = null)
        {
            if (ilConfTree == null)
            {
                ilConfTree = new imListControl().ilConfTree;
                if(dm == null)
                    localDM.LoadTreeImg(ilConfTree);
                else
                    dm.LoadTreeImg(ilConfTree);

                // This is the same ImageList object as ilConfTree, so every "_Link" image is added
                // to the very list being read.
                ImageList ilConfTreeLink = ilConfTree;

                Image imgLink = ilConfTree.Images[ilConfTree.Images.IndexOfKey("alinkblue")];
                // The count is taken before the loop, so images appended inside it are not visited
                // again and get no second overlay.
                int ImgCnt = ilConfTree.Images.Count;
                for (int i = 0; i < ImgCnt; i++)
                {
                    Image img = ilConfTree.Images[i];
                    string key = ilConfTree.Images.Keys[i].ToString();
                    // Keys containing "_DEL" after the first character get no link variant; a key
                    // that begins with "_DEL" gives index 0 and is still processed.
                    if (key.IndexOf("_DEL") > 0)
                        continue;
                    using (var g = Graphics.FromImage(img))
                        g.DrawImage(imgLink, 0, 12, 12, 12); //рисуем
                    // Each variant is stored under its original key plus "_Link", for example
                    // "meter" becomes "meter_Link".
                    key += "_Link";
                    ilConfTreeLink.Images.Add(key, img);
                }
                ilConfTree = ilConfTreeLink;
            }
        }

        private static bool? _dbReadonly = null;
        /// <summary>
        /// For PG the first read asks pg_is_in_recovery(), true while the server runs as a standby
        /// in recovery, and caches the answer; other types cache false. If localDM is null it is
        /// created here, and a failed connection returns false without caching, so a later read
        /// tries again. Any query error caches false.
        /// </summary>
        public static bool DBReadonly
        {
            get
            {
                if (_dbReadonly == null)
                {
                    if (cDB_TYPE == "PG")
                    {
                        try
                        {
                            bool isReadonly;
                            if (localDM == null)
                            {
                                localDM = new DM();
                                string errorMsg;
                                if (!localDM.ConnectWithoutMessage(out errorMsg))
                                    return false;
                            }
                            isReadonly = (bool)localDM.GetObject(false, "SELECT pg_is_in_recovery()");
                            _dbReadonly = isReadonly;
                        }
                        catch
                        {
                            _dbReadonly = false;
                        }
                    }
                    else
                        _dbReadonly = false;
                }
                return _dbReadonly.Value;
            }
            set
            {
                _dbReadonly = value;
                // Assigning true also forces both configuration and mail read-only flags;
                // assigning false only replaces the cached value.
                if (value)
                {
                    ConfReadOnly = true;
                    MailTSReadOnly = true;
                }
            }
        }

        private static bool? _useNewChannel = null;
        /// <summary>
        /// USE_CHANNELS is read from t_sysparam once per process; only the exact text "1" enables
        /// it, and a missing parameter falls back to "0".
        /// </summary>
        public static bool UseNewChannels
        {
            get
            {
                if (_useNewChannel == null) // ограничиваемся лишь первым запросом к базе, т.к. это слишком дорого
                    _useNewChannel = GetParamStrV2("USE_CHANNELS", "0") == "1";
                return _useNewChannel != null ? _useNewChannel.Value : false;
            }
        }

        /// <summary>
        /// When false, LoadSourceTypes hides the passed controls whenever hiding on empty is
        /// requested, even if source types exist.
        /// </summary>
        public static bool UseSourceTypes = false;

        private static bool? _useSpeedTree = null;
        /// <summary>
        /// Only PG can enable this. The value comes from a public Config field found by reflection
        /// on each read; a missing field gives false, and a non-bool value or any other error
        /// reaches the catch and also gives false.
        /// </summary>
        public static bool UseSpeedTree
        {
            get
            {
                if (cDB_TYPE != "PG")
                    return false;
                try
                {
                    FieldInfo tField = typeof(Config).GetField("UseSpeedTree");
                    if (tField == null)
                        _useSpeedTree = false;
                    else 
                        _useSpeedTree = (bool)tField.GetValue(Config.Instance);
                    return _useSpeedTree.Value;
                }
                catch { }
                return false;
            }
        }

        private static bool? _useFilterTree = null;
        public static bool UseFilterTree
        {
            get
            {
                if (cDB_TYPE != "PG")
                    return false;
                try
                {
                    FieldInfo tField = typeof(Config).GetField("UseFilterTree");
                    if (tField == null)
                        _useFilterTree = false;
                    else
                        _useFilterTree = (bool)tField.GetValue(Config.Instance);
                    return _useFilterTree.Value;
                }
                catch { }
                return false;
            }
        }

        private static bool? _useOldTreeFinder = null;
        /// <summary>
        /// Defaults run the other way from UseSpeedTree: a non-PG database, a missing Config field
        /// or an error all give true.
        /// </summary>
        public static bool UseOldTreeFinder
        {
            get
            {
                if (cDB_TYPE != "PG")
                    return true;
                try
                {
                    FieldInfo tField = typeof(Config).GetField("UseOldTreeFinder");
                    if (tField == null)
                        _useOldTreeFinder = true;
                    else
                        _useOldTreeFinder = (bool)tField.GetValue(Config.Instance);
                    return _useOldTreeFinder.Value;
                }
                catch { }
                return true;
            }
        }

        /// <summary>
        /// The first access reads USE_METER_TIMEZONE with default "0", so meter time zones are off
        /// unless the database stores something other than "0".
        /// </summary>
        public static bool UseMeterTimeZone
        {
            get
            {
                if (!String.IsNullOrEmpty(_UseMeterTimeZone))
                    return !(_UseMeterTimeZone == "0");
                // иначе читаем из базы
                _UseMeterTimeZone = GetParamStrV2("USE_METER_TIMEZONE", "0");
                return !(_UseMeterTimeZone == "0");
            }
        }
        /// <summary>
        /// Same caching as UseMeterTimeZone, but a missing USE_DST parameter defaults to "1", so
        /// daylight saving handling is on unless the database stores "0".
        /// </summary>
        public static bool UseDST
        {
            get
            {
                if (!String.IsNullOrEmpty(_UseDST))
                    return !(_UseDST == "0");
                // иначе читаем из базы
                _UseDST = GetParamStrV2("USE_DST", "1");
                return !(_UseDST == "0");
            }
        }
        // Глубина запроса архива
        public static int DefaulReqDeep
        {
            get
            {
                // Parses DEFAULT_REQUEST_DEEP once, default "60". Text that is not an integer
                // makes Int32.Parse throw to the caller and leaves the cache null, so every later
                // read throws again.
                if (_defaulReqDeep == null)
                    _defaulReqDeep = Int32.Parse(GetParamStrV2("DEFAULT_REQUEST_DEEP", "60"));
                return (int)_defaulReqDeep;
            }
        }

        // Используется ли делать авторасчет при изменении заполнения данных
        public static bool CalcUseFillData
        {
            get
            {
                // Same string cache as UseMeterTimeZone, reading CALC_USE_FILL_DATA with default
                // "0".
                if (!String.IsNullOrEmpty(_CalcUseFillData))
                    return !(_CalcUseFillData == "0");
                // иначе читаем из базы
                _CalcUseFillData = GetParamStrV2("CALC_USE_FILL_DATA", "0");
                return !(_CalcUseFillData == "0");
            }
        }

        // Запускать Авторасчет в случае отсутствия фильтра
        public static bool CalcAutoreadWithoutGr
        {
            get
            {
                // Same string cache, reading CALC_AR_WITHOUT_GR with default "0", so the feature
                // stays off unless the database enables it.
                if (!String.IsNullOrEmpty(_CalcAutoreadWithoutGr))
                    return !(_CalcAutoreadWithoutGr == "0");
                // иначе читаем из базы
                _CalcAutoreadWithoutGr = GetParamStrV2("CALC_AR_WITHOUT_GR", "0");
                return !(_CalcAutoreadWithoutGr == "0");
            }
        }

        private static bool? _UseScriptSector = null;
        /// <summary>
        /// Schema probe: true when column idsector exists in t_calc. Without localDM it returns
        /// false without caching, so the check is repeated once a connection exists; an exception
        /// caches false for the rest of the process.
        /// </summary>
        public static bool UseScriptAndRPSector
        {
            get
            {
                if (_UseScriptSector != null)
                    return _UseScriptSector.Value;
                try
                {
                    if (localDM != null)
                        _UseScriptSector = localDM.IsFieldExists("t_calc", "idsector");
                    else
                        return false;
                    return _UseScriptSector.Value;
                }
                catch
                {
                    _UseScriptSector = false;
                    return false;
                }
            }
        }

        private static bool? _UseScriptSubtype = null;
        /// <summary>
        /// Same probe pattern for column subtype in table t_script.
        /// </summary>
        public static bool UseScriptSubtype
        {
            get
            {
                if (_UseScriptSubtype != null)
                    return _UseScriptSubtype.Value;
                try
                {
                    if (localDM != null)
                        _UseScriptSubtype = localDM.IsFieldExists("t_script", "subtype");
                    else
                        return false;
                    return _UseScriptSubtype.Value;
                }
                catch
                {
                    _UseScriptSubtype = false;
                    return false;
                }
            }
        }

        private static bool? _UseHiconicsChannels = null;
        /// <summary>
        /// A data probe rather than a schema probe: true when t_schet holds any row with
        /// idtypeschet 140; caching follows UseScriptAndRPSector.
        /// </summary>
        public static bool UseHiconicsChannels
        {
            get
            {
                if (_UseHiconicsChannels != null)
                    return _UseHiconicsChannels.Value;
                try
                {
                    if (localDM != null)
                        _UseHiconicsChannels = localDM.Exists("select 1 from t_schet where idtypeschet=140");
                    else
                        return false;
                    return _UseHiconicsChannels.Value;
                }
                catch
                {
                    _UseHiconicsChannels = false;
                    return false;
                }
            }
        }

        private static bool? _UseCmdModuleSector = null;
        /// <summary>
        /// Same probe pattern for column sector in table t_cmdmodule.
        /// </summary>
        public static bool UseCmdModuleSector
        {
            get
            {
                if (_UseCmdModuleSector != null)
                    return _UseCmdModuleSector.Value;
                try
                {
                    if (localDM != null)
                        _UseCmdModuleSector = localDM.IsFieldExists("t_cmdmodule", "sector");
                    else
                        return false;
                    return _UseCmdModuleSector.Value;
                }
                catch
                {
                    _UseCmdModuleSector = false;
                    return false;
                }
            }
        }

        public static int DefaulSaldoCalcDeep           // Глубина расчета баланса
        {
            get
            {
                // Parses SALDO_CALC_DEEP once with default "1"; a non-integer stored value throws
                // on every read because the cache stays null.
                if (_defaulSaldoCalcDeep == null)
                    _defaulSaldoCalcDeep = Int32.Parse(GetParamStrV2("SALDO_CALC_DEEP", "1"));
                return (int)_defaulSaldoCalcDeep;
            }
        }

        private static bool? _UseHostInLog = null;
        /// <summary>
        /// True when d_log has a host_ip column; ToDbLog then also writes host_ip and host_name.
        /// Same caching as the other column probes.
        /// </summary>
        public static bool UseHostInLog
        {
            get
            {
                if (_UseHostInLog != null)
                    return _UseHostInLog.Value;
                try
                {
                    if (localDM != null)
                        _UseHostInLog = localDM.IsFieldExists("d_log", "host_ip");
                    else
                        return false;
                    return _UseHostInLog.Value;
                }
                catch
                {
                    _UseHostInLog = false;
                    return false;
                }
            }
        }

        /// <summary>
        /// Resolves the local host name and takes its first IPv4 address. When the host has no IPv4
        /// entry, Convert.ToString of null gives empty text, so the lookup repeats on the next
        /// read. On any exception the placeholders "NO IP" and "UNKNOWN" are stored and kept.
        /// </summary>
        public static string HostIPAddr
        {
            get
            {
                if (String.IsNullOrEmpty(_hostIPAddr))
                {
                    try
                    {
                        _hostName = Dns.GetHostName();
                        _hostIPAddr = Convert.ToString(Dns.GetHostEntry(_hostName).AddressList.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork));
                    }
                    catch
                    {
                        _hostIPAddr = "NO IP";
                        _hostName = "UNKNOWN";
                    }
                }
                return _hostIPAddr;
            }
        }
        /// <summary>
        /// Reading HostIPAddr fills _hostName as a side effect; the local variable exists only to
        /// run that getter.
        /// </summary>
        public static string HostName
        {
            get
            {
                if (String.IsNullOrEmpty(_hostName))
                {
                    var ip = HostIPAddr;
                }
                return _hostName;
            }
        }
        /// <summary>
        /// SET_TIME_POSITION is read once with error display switched off; only "1" enables it.
        /// </summary>
        public static bool SetTimeNewPosition
        {
            get
            {
                if (_setTimeNewPosition == null)
                    _setTimeNewPosition = GetParamStrV2("SET_TIME_POSITION", "0", false) == "1";
                return _setTimeNewPosition.Value;
            }
        }

        private static bool? _UseWriteEvent = null;
        /// <summary>
        /// True when table d_work_event exists in schema public. Unlike the other probes an
        /// exception is not cached, so a failing check is repeated on every read; WriteWorkEvent
        /// checks this flag first.
        /// </summary>
        public static bool UseWriteEvent
        {
            get
            {
                if (_UseWriteEvent == null)
                {
                    try
                    {
                        if (localDM != null)
                            _UseWriteEvent = localDM.IsTableExists("d_work_event", "public");
                        else
                            return false;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return _UseWriteEvent.Value;
            }
        }

        /// <summary>
        /// Parses SALDO_PRECISION once; a value that is not an integer is caught here and cached as
        /// 0 digits.
        /// </summary>
        public static int SaldoPrecision
        {
            get
            {
                if (_saldoPrecision == null)
                {
                    try
                    {
                        _saldoPrecision = Int32.Parse(GetParamStrV2("SALDO_PRECISION", "0"));
                    }
                    catch
                    {
                        _saldoPrecision = 0;
                    }
                }
                return _saldoPrecision.Value;
            }
        }
        /// <summary>
        /// Needs both sources to agree: USE_POWER_CONTROL must not be "0" (a missing row counts as
        /// "1"), and the Config field UseInstalledPowerControl, true when absent, must be true. The
        /// combined result is cached after the first read.
        /// </summary>
        public static bool UseInstalledPowerControl
        {
            get
            {
                if (_UseInstalledPowerControl == null)
                    _UseInstalledPowerControl = (GetParamStrV2("USE_POWER_CONTROL", "1", false) != "0") && (bool)MainVar.GetConfigValue("UseInstalledPowerControl", true);
                return _UseInstalledPowerControl.Value;
            }
        }

        /// <summary>
        /// Default "1", so zip updates are on unless the database stores another value; only
        /// exactly "1" enables them.
        /// </summary>
        public static bool UseZipUpdate
        {
            get
            {
                if (_useZipUpdate == null)
                    _useZipUpdate = (GetParamStrV2("USE_ZIP_UPDATE", "1", false) == "1");
                return _useZipUpdate.Value;
            }
        }

        /// <summary>
        /// Both maket flags default to off; only a stored "1" turns each on, and each is read once.
        /// </summary>
        public static bool SaveSendingMaketToBase
        {
            get
            {
                if (_saveSendingMaketToBase == null)
                    _saveSendingMaketToBase = (GetParamStrV2("SAVE_SENDING_MAKET", "0", false) == "1");
                return _saveSendingMaketToBase.Value;
            }
        }

        public static bool SaveReceivingMaketToBase
        {
            get
            {
                if (_saveReceivingMaketToBase == null)
                    _saveReceivingMaketToBase = (GetParamStrV2("SAVE_RECEIVING_MAKET", "0", false) == "1");
                return _saveReceivingMaketToBase.Value;
            }
        }


		private static bool? _UseTypeNodeSql = null;
        /// <summary>
        /// True when sp_typenode has a valsql column; caching as in UseScriptAndRPSector.
        /// </summary>
        public static bool UseTypeNodeSql
        {
            get
            {
                if (_UseTypeNodeSql != null)
                    return _UseTypeNodeSql.Value;
                try
                {
                    if (localDM != null)
                        _UseTypeNodeSql = localDM.IsFieldExists("sp_typenode", "valsql");
                    else
                        return false;
                    return _UseTypeNodeSql.Value;
                }
                catch
                {
                    _UseTypeNodeSql = false;
                    return false;
                }
            }
        }
        /// <summary>
        /// Reports whether the node type named strDenom carries SQL in sp_typenode.valsql. It
        /// returns false when the column is missing, localDM is absent, the query fails, or the
        /// stored text is 20 characters or shorter; quotes in strDenom are doubled before the name
        /// is put into the query.
        /// </summary>
        public static bool FillTypeNodeSql(string strDenom)
        {
            if (!UseTypeNodeSql) return false;
            try
            {
                if (localDM != null)
                {
                    string addField = localDM.GetStringNE("select valsql from sp_typenode where typedenom = '{0}'", strDenom?.Replace("'", "''"));
					// Only text longer than 20 characters counts, so a 20-character value still
					// returns false.
					if (addField != String.Empty && addField.Length > 20)
						return true;
					else
						return false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Maps node type names to comma-separated lists of DbLogMessageType codes: FIDER lists
        /// FiderAdd, FiderEdit and FiderDelete (1000022 to 1000024), LINK reuses those three, METER
        /// the four meter events, CALCDATA the three calculated-data events and ANYNODE the four
        /// configuration-tree node events. Being text, each list can be placed directly into an SQL
        /// IN list.
        /// </summary>
        public static Dictionary<string, string> TypeNodeMassage =
            new Dictionary<string, string>(){
            { "FIDER","1000022, 1000023, 1000024"},
            { "METER","1000018, 1000019,1000020, 1000021"},
            { "LINK","1000022, 1000023, 1000024"},
             { "CALCDATA","1000031,1000032,1000033"},
            {"ANYNODE","1000041,1000042,1000043,1000044"}};

        private static bool? _UseBacklightInTree = null;
        /// <summary>
        /// True when table utc_journal exists in schema public; an exception returns false without
        /// caching, so the probe runs again next time.
        /// </summary>
        public static bool UseBacklightInTree
        {
            get
            {
                if (_UseBacklightInTree != null)
                    return _UseBacklightInTree.Value;
                try
                {
                    if (localDM != null)
                        _UseBacklightInTree = localDM.IsTableExists("utc_journal", "public");
                    else
                        return false;
                    return _UseBacklightInTree.Value;
                }
                catch
                {
                    return false;
                }
            }
        }
        private static bool? _UseApiClientAccess = null;
        /// <summary>
        /// True when t_sysparam holds the row with idparam 1251, paramname TP_ULINK and val '124';
        /// exceptions are not cached.
        /// </summary>
        public static bool UseApiClientAccess
        {
            get
            {
                if (_UseApiClientAccess != null)
                    return _UseApiClientAccess.Value;
                try
                {
                    if (localDM != null)
                        _UseApiClientAccess = localDM.Exists("select 1 from t_sysparam where idparam=1251 and paramname='TP_ULINK' and val='124'");
                    else
                        return false;
                    return _UseApiClientAccess.Value;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the file's SHA-1 hash as 40 uppercase hex digits with the dashes of BitConverter
        /// removed, so bytes 0A-1B become "0A1B". Any failure, including a missing file, gives
        /// empty text.
        /// </summary>
        public static string GetSha1(string path)
        {
            try
            {
                FileStream fs = File.OpenRead(path);
                SHA1 sha1 = SHA1.Create();
                fs.Position = 0;
                byte[] sha1Hash = sha1.ComputeHash(fs);
                fs.Close();
                return BitConverter.ToString(sha1Hash).Replace("-", string.Empty);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static bool? _connectArcBase = null;
        /// <summary>
        /// Decides, once per cache, whether the archive database can be used; it needs a logged-in
        /// user and PG. dblink_connect('arcserv') must answer "OK", but when it does not and no
        /// foreign server arcserv is defined (GetArcDBLinkParams empty), that step still counts as
        /// passed. The result is true only if ExistsArcBase also holds. False is cached before the
        /// query, so an exception leaves false.
        /// </summary>
        public static bool ConnectArcBase
        {
            get
            {
                if (_connectArcBase != null)
                    return _connectArcBase.Value;
                if (String.IsNullOrEmpty(UserInfo.userName))
                    return false;
                if (cDB_TYPE != "PG")
                    return false;
                try
                {
                    if (localDM != null)
                    {
                        _connectArcBase = false;
                        var connectingOk = localDM.GetStringNE("select dblink_connect('arcserv')") == "OK";

                        if (!connectingOk && GetArcDBLinkParams == "")
                            connectingOk = true;

                        if (connectingOk)
                           if(ExistsArcBase == true)
                                _connectArcBase = true;

                        return _connectArcBase.Value;
                    }
                    else
                        return false;
                }
                catch
                {
                    _connectArcBase = false;
                    return false;
                }
            }
            // Any assigned value, true or false, only clears the cache so the next read checks the
            // connection again.
            set
            {
                _connectArcBase = null; // очистит возможные различные предыдущие значения
            }
        }

        private static bool? _existArcBase = null;
        /// <summary>
        /// True when table d_gr_oper exists in public and LAST_ARCBASE_DATE is non-empty. Without a
        /// logged-in user or on a non-PG type it returns false without caching, so it is re-checked
        /// after login.
        /// </summary>
        public static bool ExistsArcBase
        {
            get
            {
                if (_existArcBase != null)
                    return _existArcBase.Value;
                if (String.IsNullOrEmpty(UserInfo.userName))
                    return false;
                if (cDB_TYPE != "PG")
                    return false;
                try
                {
                    if (localDM != null)
                    {
                        _existArcBase = false;
                        _existArcBase = (localDM.IsTableExists("d_gr_oper", "public") && (GetLastArcDate(localDM) != ""));
                        return _existArcBase.Value;
                    }
                    else
                        return false;
                }
                catch
                {
                    _existArcBase = false;
                    return false;
                }
            }
            set
            {
                _existArcBase = null; // очистит возможные различные предыдущие значения
            }
        }

        /// <summary>
        /// Returns the LAST_ARCBASE_DATE parameter through the given data module, or empty text
        /// when dm is null or the read throws; ExistsArcBase treats empty text as no archive.
        /// </summary>
        static public string GetLastArcDate(DM dm)
        {
            if (dm == null) return "";
            try
            {
                return dm.GetParamStr("LAST_ARCBASE_DATE");
            }
            catch { }
            return "";
        }

        // Ниже определения для архивной базы    
        private static string _arcDbLink = "";
        /// <summary>
        /// Uses three states of _arcDbLink: empty text means unread, null means read with nothing
        /// found, other text is the cached result. On PG with a logged-in user it joins the
        /// srvoptions array of foreign server arcserv with commas, so {opt1,opt2} becomes
        /// "opt1,opt2". No row, a failed query, another type or no user all cache null and return
        /// empty text.
        /// </summary>
        static public string GetArcDBLinkParams
        {
            get
            {
                if (_arcDbLink != "")
                {
                    if (_arcDbLink == null)
                        return "";
                    return _arcDbLink;
                }
                if ((cDB_TYPE == "PG") && !String.IsNullOrEmpty(UserInfo.userName))
                {
                    try
                    {
                        if (localDM != null)
                        {
                            object linkSTR =
                            localDM.GetObjectEx(@"SELECT ARRAY_TO_STRING(srvoptions, ',', '') opt from pg_foreign_server where srvname='arcserv';");
                            if (linkSTR == null || linkSTR is DBNull)
                            {
                                _arcDbLink = null;
                                return "";
                            }
                            else
                            {
                                _arcDbLink = linkSTR.ToString();
                                return _arcDbLink;
                            }
                        }
                    }
                    catch { }
                }
                _arcDbLink = null;
                return "";
            }
            // Any assigned value resets to empty text, the unread state, so the next read queries
            // pg_foreign_server again.
            set { _arcDbLink = ""; } // чтобы далее последовало чтение из базы
        }

        static public string MakeArcQ(string sql)
        {
            return sql;
        }

        public static bool UseArcBaseManual = true; // для пользовательского выбора работы без архивного линка

        // Определения, касающиеся секционирования данных
        private static bool? _existPartition = null;
        /// <summary>
        /// True when table d_gr_future exists in schema public; the user, PG and caching rules
        /// match ExistsArcBase, and assigning any value clears the cache.
        /// </summary>
        static public bool ExistsMonthPartition
        {
            get
            {
                if (_existPartition != null)
                    return _existPartition.Value;
                if (String.IsNullOrEmpty(UserInfo.userName))
                    return false;
                if (cDB_TYPE != "PG")
                    return false;
                try
                {
                    if (localDM != null)
                    {
                        _existPartition = false;
                        _existPartition = localDM.IsTableExists("d_gr_future", "public");
                        return _existPartition.Value;
                    }
                    else
                        return false;
                }
                catch
                {
                    _existPartition = false;
                    return false;
                }
            }
            set
            {
                _existPartition = null; // очистит возможные различные предыдущие значения
            }
        }

        /// <summary>
        /// Maps each Integration value to its localized label from the resource class; a value
        /// outside the enum gives empty text.
        /// </summary>
        public static string Integration2String(Integration i)
        {
            switch (i)
            {
                case Integration.Sum:
                    return lblSum;
                case Integration.Min:
                    return cMinimum;
                case Integration.Max:
                    return cMaximum;
                case Integration.Avg:
                    return cAvg;
                case Integration.Last:
                    return cLast;
                case Integration.Readings:
                    return lblMetrages;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the cell color for a data origin code. Start and stop markers reuse another
        /// code's color by recursion: meter and main-side bypass markers take AutoData's color,
        /// bypass-side markers BypassFiderData's Thistle. AutoData has no case of its own, so those
        /// markers and any unlisted code give Color.Empty, meaning no special color.
        /// </summary>
        public static Color Rcode2Color(Rcode code)
        {
            Color res = Color.Empty;
            switch (code)
            {
                case Rcode.BypassFiderData:
                    res = Color.Thistle;
                    break;
                case Rcode.FromMaketData:
                    res = Color.FromArgb(255, 206, 153);
                    break;
                case Rcode.Manual:
                    res = Color.Wheat;
                    break;
                case Rcode.ManualFixed:
                    res = Color.LightSalmon;
                    break;
                case Rcode.CalculatedData:
                    res = Color.PaleTurquoise;
                    break;
                case Rcode.CalculatedDataNotFull:
                    res = Color.DodgerBlue;
                    break;
                case Rcode.FillData:
                    res = Color.DarkKhaki;
                    break;
                case Rcode.CompensationData:
                    res = Color.FromArgb(190, 213, 160);
                    break;
                case Rcode.PrognosisData:
                    res = Color.Lavender;
                    break;
                case Rcode.NotFull:
                    res = Color.LightGray;
                    break;
                case Rcode.NoData:
                    res = Color.LightSlateGray;
                    break;
                case Rcode.StartMeterData:
                case Rcode.StopMeterData:
                case Rcode.StartBypassDataMain:
                case Rcode.StopBypassDataMain:
                    res = Rcode2Color(Rcode.AutoData);
                    break;
                case Rcode.StartBypassDataBypass:
                case Rcode.StopBypassDataBypass:
                    res = Rcode2Color(Rcode.BypassFiderData);
                    break;
                case Rcode.IsEditByConsumer:
                    res = Color.Orange;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Plain casts: any integer is accepted, including values that are not members of the enum.
        /// </summary>
        public static FiderAccTypes ToFiderAccTypes(int inInt)
        {
            return (FiderAccTypes)inInt;
        }

        public static FiderAccCalcTypes ToFiderAccCalcTypes(int inInt)
        {
            return (FiderAccCalcTypes)inInt;
        }

        public

        enum SchetExtParam
        {
            Autoread = 1,
            Gr = 2,
            Jurnal = 3,
            Multim = 4,
            CurrentDay = 5,
            Gr_P = 6,
            Gr_Quality = 7,
            JurnalOneTime = 8,
            MultimMonitoring = 9,
            LoadCurrent = 10

        }

        /// <summary>
        /// Values stored in d_log.idTypeMes by ToDbLog. Codes 1 to 20 come first, application
        /// actions use the range from 1000000, UserLogMessage sits at 1900000 and API events run
        /// from 1100001 to 1100099. TypeNodeMassage lists several of these codes as text.
        /// </summary>
        public

        enum DbLogMessageType
        {
            StartRequestPort = 1,
            StartRequestMeter = 2,
            StartRequestUsdp = 3,
            EndRequestPort = 4,
            EndrequestMeter = 5,
            EndRequestUspd = 6,
            StartSync = 7,
            EndSync = 8,
            UpdateBase = 9,
            RequestTime = 10,
            RequestSize = 11,
            Message = 12,
            Error = 13,
            Sms = 14,
            MeterTimeDiff = 15,
            Type16 = 16,
            EndrequestUspdMeter = 17,
            BackupAuto = 18,
            SerialQStat = 19,
            SerialOStat = 20,

            // Для ARM-а
            DeleteData = 1000000,
            UserLogMessage = 1900000,
            AddRPoint = 1000001,
            ChangeRPoint = 1000002,
            DeleteRPoint = 1000003,
            ExecQuery = 1000004,
            ExecRemoteReq = 1000005,
            PointMassParams = 1000006,
            MeterMassParams = 1000007,
            PointMassGraphParams = 1000008,
            LinkMeterToDCU = 1000009,
            LinkMeterToPoint = 1000010,
            EditMeterOnPoint = 1000011,
            SetReadParamToAll = 1000012,
            NewUserMeterType = 1000013,
            EditUserMeterType = 1000014,
            DeleteUserMeterType = 1000015,
            DelMeterLink = 1000016,

            AddEditScript = 1000017,

            MeterAdd = 1000018,
            MeterEdit = 1000019,
            MeterDelete = 1000020,
            MeterReplace = 1000021,

            FiderAdd = 1000022,
            FiderEdit = 1000023,
            FiderDelete = 1000024,

            KTChange = 1000025,
            Recalc = 1000026,
            Losses = 1000027,
            UserInfo = 1000028,
            BypassChange = 1000029,
            BackupManual = 1000030,

            DeleteCalculatedData = 1000031,
            EditCalculatedDataFormula = 1000032,
            EditCalculatedDataParam = 1000033,

            DeleteMaketTask = 1000034,
            EditMaketTask = 1000035,
            DeleteMaketTransport = 1000036,
            EditMaketTransport = 1000037,

            SetClassAB = 1000038,

            UpdateManual = 1000039,
            UpdateAuto = 1000040,

            MoveNode = 1000041,
            DeleteConfTreeNode = 1000042,
            AddConfTreeNode = 1000043,
            EditConfTreeNode = 1000044,

            ImportConfFromExcel = 1000045,

            AddTemplate = 1000046,
            EditTemplate = 1000047,
            DeleteTemplate = 1000047,
            KTPSwitch = 1000048,

            //События DIAS API
            APIStart = 1100001,
            APIStop = 1100002,
            APIRestart = 1100003,
            APILoginOk = 1100004,
            APILoginErr = 1100005,
            APIRequest = 1100006,
            APIAnswer = 1100007,
            APIDebug = 1100008,
            APIError = 1100099
        }

        public enum Integration
        {
            Sum = 0,
            Min = 1,
            Max = 2,
            Avg = 3,
            Last = 4,
            Readings = 5
        }

        public enum FiderAccCalcTypes
        {
            NotDefined = 0,
            Generation = 30,
            Selling = 20
        }

        /// <summary>
        /// Negative members mark calculated and virtual points; ToFiderAccTypes casts raw integers
        /// to this type.
        /// </summary>
        public enum FiderAccTypes
        {
            Calculated = -2,
            Virtual = -1,
            NotDefined = 0,
            Commercial = 10,
            Technical = 20,
            Subabonent = 30,
            Correction = 40,
            Reception = 50,
            Generation = 60
        }

        public enum FindFiderFilter
        {
            CalcDataFirst = 0,
            FidersFirst = 1,
            CalcDataOnly = 2,
            FidersOnly = 3,
            Unknown = 4
        }

        public enum FindFiderType
        {
            BySerial = 0,
            ByEIC = 1,
            BySerialBill = 2,
            ByDenom = 3,
            Unknown = 4
        }

        public enum STNodeTypes
        {
            Object = 0,
            Bus = 1,
            Fider = 2,
            Meter = 3
        }

        /// <summary>
        /// Event codes written to d_work_event.eventcode by WriteWorkEvent: 1 to 4 describe
        /// connection steps, 10 to 17 meter steps.
        /// </summary>
        public enum WorkEventType
        {
            ReqPointConect = 1,
            ReqPointConectError = 2,
            ReqPointConectClosed = 3,
            ReqPointFinished = 4,
            MeterHandShake = 10,
            MeterHandShakeError = 11,
            MeterReadDataOK = 12,
            MeterReadDataError = 13,
            MeterTimeError = 14,
            MeterReadBaseDataOK = 15,
            MeterSerialError = 16,
            MeterSpecEvent = 17
        }

        /// <summary>
        /// Resource types stored as etype; DirectionToLabelEType and DirectionToUnitEType switch on
        /// these values as plain integers. Values 12 and 13 have no member.
        /// </summary>
        public enum eTYPE
        {
            Unknown = -1,
            SpecAcc = 0,
            Electro = 1,
            Water = 2,
            Gas = 3,
            Warm = 4,
            Steam = 5,
            Drains = 6,
            CompresGas = 7,
            Pressure = 8,
            Temperature = 9,
            Tele = 10,
            Fuel = 11,
            MeteoData = 14,
            Weight = 15
        }

        /// <summary>
        /// Filled once by LoadUsedDB during static initialization; the lookups below scan it in
        /// order and stop at the first match on dbType or dbName.
        /// </summary>
        public static MainVar.UsedDBStruct[] UsedDB = LoadUsedDB();

        /// <summary>
        /// Returns the provider of the first UsedDB entry whose dbType matches, using the current
        /// type when none is passed; an unknown type gives the text "Unknoun", which callers must
        /// compare against exactly.
        /// </summary>
        public static string GetProviderName(string dbType = null)
        {
            string res = "Unknoun";
            if (dbType == null)
                dbType = MainVar.cDB_TYPE;
            for (int i = 0; i < UsedDB.Length; i++)
            {
                if (dbType == UsedDB[i].dbType)
                {
                    res = UsedDB[i].dbProvider;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Unknown maps to empty text, while a value outside the enum gets the localized
        /// unknown-type label.
        /// </summary>
        public static string RepType2String(RepType type)
        {
            switch (type)
            {
                case RepType.Unknown:
                    return string.Empty;
                case RepType.Current:
                    return eCurrentValues;
                case RepType.Graphic:
                    return eGrValues;
                case RepType.Features:
                    return eCharacteristics;
                case RepType.Month:
                    return eMohthReports;
                case RepType.Events:
                    return eEventsJournals;
                default:
                    return eUnknownRepType;
            }
        }

        /// <summary>
        /// Возвращает строку формата в верии БД
        /// </summary>
        /// <returns></returns>
        public static string GetBaseDTime()
        {
            // Falls back to the .NET pattern cDTime when the current type is not in UsedDB; the
            // ORA and PG entries hold HH24:mi, which is database mask syntax rather than a .NET
            // pattern.
            string res = cDTime;
            for (int i = 0; i < UsedDB.Length; i++)
            {
                if (cDB_TYPE == UsedDB[i].dbType)
                {
                    res = UsedDB[i].dbDTime;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the raw connection template with its numbered placeholders still in place, or
        /// "Unknown" when no entry matches; LoadUsedDB documents which number stands for which
        /// part.
        /// </summary>
        public static string GetConStr(string dbType = null)
        {
            string res = "Unknown";
            if (dbType == null)
                dbType = cDB_TYPE;
            for (int i = 0; i < UsedDB.Length; i++)
            {
                if (dbType == UsedDB[i].dbType)
                {
                    res = UsedDB[i].ConStr;
                    break;
                }
            }
            return res;
        }
        /// <summary>
        /// Reverse lookup from display name to type code, for example "PostgreSQL" gives "PG"; no
        /// match gives "Unknoun".
        /// </summary>
        public static string GetDB_TYPE(string dbName)
        {
            string res = "Unknoun";
            for (int i = 0; i < UsedDB.Length; i++)
            {
                if (dbName == UsedDB[i].dbName)
                {
                    res = UsedDB[i].dbType;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns dbIndex, which equals the entry's array position, so DateToDateTimeFormat(dt,
        /// int) can index UsedDB with it; -1 when the current type is not listed.
        /// </summary>
        public static int GetDBIndex()
        {
            int res = -1;
            for (int i = 0; i < UsedDB.Length; i++)
            {
                if (cDB_TYPE == UsedDB[i].dbType)
                {
                    res = UsedDB[i].dbIndex;
                    break;
                }
            }
            return res;
        }

        public static int GetDBIndex(string dbType)
        {
            int res = -1;
            for (int i = 0; i < UsedDB.Length; i++)
            {
                if (dbType == UsedDB[i].dbType)
                {
                    res = UsedDB[i].dbIndex;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Форматирует строку-значение для вставки в SQL с учетом типа базы данных
        /// </summary>
        /// <param name="o">Объект, значение которого будет форматироваться</param>
        /// <returns>Форматированная строка</returns>
        public static string FormatValue(object o)
        {
            // Builds a literal for the current dialect: null and DBNull become the keyword null,
            // dates go through DateToDateTimeFormat, decimal, float and double get a dot
            // separator, and everything else is quoted with single quotes doubled, so it's becomes
            // 'it''s'. Integers fall into the quoted branch too, so 5 becomes '5'.
            if ((o is DBNull) || (o == null))
                return "null";
            if (o is DateTime)
                return DateToDateTimeFormat((DateTime)o);
            if (IsDecimal(o))
                return o.ToString().Replace(",", ".");
            return "'" + o.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Unlike FormatValue it adds no quotes: null gives empty text and text only gets quotes
        /// and backslashes doubled, so the caller supplies the surrounding quotes.
        /// </summary>
        public static string FormatValueV3(object o)
        {
            if ((o is DBNull) || (o == null))
                return string.Empty;
            if (o is DateTime)
                return DateToDateTimeFormat((DateTime)o);
            if (IsDecimal(o))
                return o.ToString().Replace(",", ".");
            return o.ToString().Replace("'", "''").Replace("\\", "\\\\");
        }

        /// <summary>
        /// Takes any value's text and replaces commas with dots, so 1,25 printed in a comma-decimal
        /// culture becomes 1.25; d must not be null.
        /// </summary>
        public static string ToDot(object d)
        {
            return d.ToString().Replace(",", ".");
        }

        /// <summary>
        /// Only decimal, float and double count; integer types return false, which sends them to
        /// the quoted branch of FormatValue.
        /// </summary>
        public static bool IsDecimal(object obj)
        {
            return ((obj is decimal) || (obj is float) || (obj is double));
        }

        /// <summary>
        /// Same escaping as the text branch of FormatValueV3, applied to any value's culture text,
        /// with null and DBNull giving empty text.
        /// </summary>
        public static string EscapingApostrophe(object obj)
        {
            if ((obj is DBNull) || (obj == null))
                return string.Empty;
            return obj.ToString().Replace("'", "''").Replace("\\", "\\\\");
        }

        /// <summary>
        /// Expects dt in cDT form, day.month.year. PG and both Oracle types wrap it in to_date with
        /// cDT as the mask. For MS the text is parsed; a parse failure or a date before MSMinDate
        /// becomes MSMinDate, and style 104 tells the server to read day.month.year. Empty text
        /// gives the SQL keyword null.
        /// </summary>
        public static string StrToDateFormat(string dt)
        {
            if (dt == "")
                return "null";
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt, cDT);
                case "MS":
                    if (DateTime.TryParseExact(dt, cDT, null, System.Globalization.DateTimeStyles.None, out DateTime d))
                    {
                        if (d < MSMinDate)
                            d = MSMinDate;
                        return string.Format("convert(datetime,'{0}',104)", d.ToString(cDT));
                    }
                    else
                        return string.Format("convert(datetime,'{0}',104)", MSMinDate.ToString(cDT));
                default:
                    return dt;
            }
        }

        /// <summary>
        /// Same wrappers as StrToDateFormat, but dt is a column name or expression that is inserted
        /// without quotes and without parsing or clamping.
        /// </summary>
        public static string FieldNameToDateFormat(string dt)
        {
            if (dt == "")
                return "null";
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date({0},'{1}')", dt, cDT);
                case "MS":
                    return string.Format("convert(datetime,{0},104)", dt);
                default:
                    return dt;
            }
        }

        /// <summary>
        /// Renders only the date part through cDT, so a value at 14:30 becomes midnight of that day
        /// on the server. The MS branch raises early dates to MSMinDate; unknown types get the bare
        /// text.
        /// </summary>
        public static string DateToDateFormat(DateTime dt)
        {
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt.ToString(cDT), cDT);
                case "MS":
                    if (dt < MSMinDate)
                        dt = MSMinDate;
                    return string.Format("convert(datetime,'{0}',104)", dt.ToString(cDT));
                default:
                    return dt.ToString(cDT);
            }
        }

        /// <summary>
        /// Same as the one-argument overload but with the dialect passed in instead of read from
        /// the configuration.
        /// </summary>
        public static string DateToDateFormat(DateTime dt, string dbType)
        {
            switch (dbType)
            {
                case "PG":
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt.ToString(cDT), cDT);
                case "MS":
                    if (dt < MSMinDate)
                        dt = MSMinDate;
                    return string.Format("convert(datetime,'{0}',104)", dt.ToString(cDT));
                default:
                    return dt.ToString(cDT);
            }
        }

        public static string DateToDateTimeFormat(DateTime dt)
        {
            return DateToDateTimeFormat(dt, Config.Instance.DB_TYPE);
        }

        /// <summary>
        /// type is an index into UsedDB, for example 2 selects PG; an index outside 0 to 5 makes
        /// the array access throw.
        /// </summary>
        public static string DateToDateTimeFormat(DateTime dt, int type)
        {
            return DateToDateTimeFormat(dt, MainVar.UsedDB[type].dbType);
        }

        public static string DateToDateTimeFormatMiSec(DateTime dt)
        {
            return DateToDateTimeFormatMiSec(dt, Config.Instance.DB_TYPE);
        }

        /// <summary>
        /// Full date and time literal: PG uses to_timestamp with a database mask, both Oracle types
        /// to_date with cBaseDTime, and MS convert style 104 after raising the value to MSMinDate.
        /// A value on day 5 of month 3 at 14:07:09 is written as "05.03.&lt;year&gt; 14:07:09"
        /// inside the call.
        /// </summary>
        public static string DateToDateTimeFormat(DateTime dt, string db_type)
        {
            switch (db_type)
            {
                case "PG":
                    return String.Format(@"to_timestamp('{0}','dd.mm.yyyy hh24:mi:ss')", dt.ToString(cDTime));
                case "MS":
                    if (dt < MSMinDate)
                        dt = MSMinDate;
                    return string.Format("convert(datetime,'{0}',104)", dt.ToString(cDTime));
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt.ToString(cDTime), cBaseDTime);
                default:
                    return dt.ToString(cDTime);
            }
        }

        /// <summary>
        /// Keeps fractional seconds: PG gets six fraction digits matched by the 'us' mask, MS and
        /// both Oracle types three digits (fff); unknown types fall back to whole seconds.
        /// </summary>
        public static string DateToDateTimeFormatMiSec(DateTime dt, string db_type)
        {
            switch (db_type)
            {
                case "PG":
                    return String.Format(@"to_timestamp('{0}','dd.mm.yyyy hh24:mi:ss:us')", dt.ToString(cDTimeMicroSec));
                case "MS":
                    if (dt < MSMinDate) dt = MSMinDate;
                    return string.Format(@"convert(datetime,'{0}',104)", dt.ToString(cDTimeMiSec));
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_timestamp('{0}','{1}')", dt.ToString(cDTimeMiSec), cBaseDTimeMiSec);
                default:
                    return dt.ToString(cDTime);
            }
        }

        /// <summary>
        /// Normalizes input for the text-based date builders: text already in cDTime form is
        /// returned unchanged, text in yyyy-MM-dd HH:mm:ss form is rewritten into cDTime order, and
        /// anything else is passed on as it came.
        /// </summary>
        static private string CheckDTFormat(string dt)
        {
            try
            {
                if (DateTime.TryParseExact(dt, cDTime, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d))
                    return dt;
                if (DateTime.TryParseExact(dt, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d))
                    return d.ToString(cDTime);
            }
            catch { }
            return dt;
        }
        /// <summary>
        /// Empty text gives SQL null. For MS the normalized text is parsed again with cDTime; if
        /// that fails MSMinDate is used instead of the input, so malformed text becomes the lowest
        /// date rather than an error.
        /// </summary>
        public static string StrToDateTimeFormat(string dt)
        {
            if (dt == "")
                return "null";
            dt = CheckDTFormat(dt);
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                    return string.Format("to_timestamp('{0}','{1}')", dt, cBaseDTime);
                case "MS":
                    if (DateTime.TryParseExact(dt, cDTime, null, System.Globalization.DateTimeStyles.None, out DateTime d))
                    {
                        if (d < MSMinDate)
                            d = MSMinDate;
                        return string.Format("convert(datetime,'{0}',104)", d.ToString(cDTime));
                    }
                    else
                        return string.Format("convert(datetime,'{0}',104)", MSMinDate.ToString(cDTime));
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt, cBaseDTime);
                default:
                    return dt;
            }
        }

        /// <summary>
        /// Like StrToDateTimeFormat, but on PG the to_timestamp result, which has a time zone, is
        /// cast to timestamp without time zone.
        /// </summary>
        public static string StrToDateTimeFormatNoZone(string dt)
        {
            if (dt == "")
                return "null";
            dt = CheckDTFormat(dt);
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                    return string.Format("to_timestamp('{0}','{1}')::timestamp without time zone", dt, cBaseDTime);
                case "MS":
                    if (DateTime.TryParseExact(dt, cDTime, null, System.Globalization.DateTimeStyles.None, out DateTime d))
                    {
                        if (d < MSMinDate)
                            d = MSMinDate;
                        return string.Format("convert(datetime,'{0}',104)", d.ToString(cDTime));
                    }
                    else
                        return string.Format("convert(datetime,'{0}',104)", MSMinDate.ToString(cDTime));
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt, cBaseDTime);
                default:
                    return dt;
            }
        }

        /// <summary>
        /// Parameter literal for stored procedure calls: MS gets an ISO-style quoted string
        /// yyyy-MM-ddTHH:mm:ss with no raising to MSMinDate, PG a zone-less timestamp, Oracle
        /// to_date; unknown types get empty text.
        /// </summary>
        public static string DateTimeToStoredProc(DateTime dt)
        {
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                    return string.Format("to_timestamp('{0}','{1}')::timestamp without time zone", dt.ToString(cDTime), cBaseDTime);
                case "MS":
                    return "'" + dt.ToString("yyyy-MM-ddTHH:mm:ss") + "'";
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_date('{0}','{1}')", dt.ToString(cDTime), cBaseDTime);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Backs the DateToDateTimeFormatNoZone extension: the date is first written with cDTime
        /// and then goes through the text path, so CheckDTFormat and the MS parse also apply.
        /// </summary>
        public static string DateToDateTimeFormatNoZone(DateTime dt)
        {
            return StrToDateTimeFormatNoZone(dt.ToString(cDTime));
        }

        /// <summary>
        /// Wraps a procedure call per dialect: PG and unknown types as select name(params), MS as
        /// Exec dbo.name params without parentheses, Oracle inside Begin ... End;. Params must
        /// already be literal text, so ("p", "1,'a'") gives "Exec dbo.p 1,'a'" on MS.
        /// </summary>
        public static string MakeExecSQL(string ProcName, string Params)
        {
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                    return string.Format("select {0}({1})", ProcName, Params);
                case "MS":
                    return string.Format("Exec dbo.{0} {1}", ProcName, Params);
                case "ORA":
                case "ORAOLD":
                    return string.Format("Begin {0}({1}); End;", ProcName, Params);
                default:
                    return string.Format("select {0}({1})", ProcName, Params);
            }
        }

        private static bool? useAddToQualityGr = null;
        public static bool UseAddToQualityGr
        {
            get
            {
                if (useAddToQualityGr == null)
                {
                    if (cDB_TYPE == "PG")
                        useAddToQualityGr = (MainVar.CompareVersion(MainVar.DB_VERS, "4.4.2") >= 0);
                    else if (cDB_TYPE == "MS")
                        useAddToQualityGr = (MainVar.CompareVersion(MainVar.DB_VERS, "4.5.1") >= 0);
                    else useAddToQualityGr = false;
                }
                return useAddToQualityGr.Value;
            }
        }

        /// <summary>
        /// Builds the call that stores one quality value: when UseAddToQualityGr holds,
        /// AddToQualityGr with all eight arguments; otherwise AddToQuality with the first four, so
        /// the byte options are dropped. A DateTime dt is written with cDTime, any other dt as its
        /// own text, and both are wrapped in single quotes. Any exception returns empty text.
        /// </summary>
        public static string GetQualityGrSQL(object idFider, object dt, object idParam, object val, byte addToGr = 1, byte grType = 0, byte minusInt = 1, byte addToDayBill = 0)
        {
            try
            {
                string procName, callParams;
                if (UseAddToQualityGr)
                {
                    procName = "AddToQualityGr";
                    // With the defaults, (7, a date, 3, 1.5) gives 7,'<date in
                    // cDTime>',3,1.5,1,0,1,0.
                    callParams = String.Format("{0},'{1}',{2},{3},{4},{5},{6},{7}", idFider, (dt is DateTime) ? ((DateTime)dt).ToString(cDTime) : dt, idParam, val, addToGr, grType, minusInt, addToDayBill);
                }
                else
                {
                    procName = "AddToQuality";
                    callParams = String.Format("{0},'{1}',{2},{3}", idFider, (dt is DateTime) ? ((DateTime)dt).ToString(cDTime) : dt, idParam, val);
                }

                switch (Config.Instance.DB_TYPE)
                {
                    case "PG":
                        return "select " + procName + "(" + callParams + ")";
                    case "MS":
                        return "Exec dbo." + procName + " " + callParams;
                    case "ORA":
                    case "ORAOLD":
                        return "Begin " + procName + "(" + callParams + "); End;";
                    default:
                        return "select " + procName + "(" + callParams + ")";
                }
            }
            catch { return ""; }
        }


        /// <summary>
        /// Scalar function call per dialect: both Oracle types qualify with the ec schema and add
        /// from dual, MS qualifies with dbo., others call the bare name. The :S format item has no
        /// effect on strings.
        /// </summary>
        public static string MakeFuncSQL(string FuncName, string Params)
        {
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                    return string.Format("select {0:S}({1:S})", FuncName, Params);
                case "MS":
                    return string.Format("select dbo.{0:S}({1:S})", FuncName, Params);
                case "ORA":
                case "ORAOLD":
                    return string.Format("select ec.{0:S}({1:S}) from dual", FuncName, Params);
                default:
                    return string.Format("select {0:S}({1:S})", FuncName, Params);
            }
        }

        /// <summary>
        /// Two statements in one text: insert a d_gr30 row with PrognosisData as its code only when
        /// no row exists for the same point, time, ind, dr and h25, then set pr_val on that row.
        /// Together they act as an insert-or-update of the forecast value. The insert lists no
        /// columns, so it relies on d_gr30's column order, and paramId is matched against dr.
        /// Unknown types get empty text.
        /// </summary>
        public static string MakeForecastSQL(int idFider, DateTime dti, double pr_val, int paramId, int ind, byte h25 = 0)
        {
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                case "MS":
                case "ORA":
                case "ORAOLD":
                    return string.Format("insert into d_gr30 select null,null,null,null,{5},{0},{1},{2},{3},{4},100,null where not exists (select 1 from d_gr30 where idfiders={0} and dt={1} and ind={2} and dr={3} and h25={4});\r\nupdate d_gr30 set pr_val={6} where idfiders={0} and dt={1} and ind={2} and dr={3} and h25={4}",
                        idFider, DateToDateTimeFormat(dti), ind, paramId, h25, (int)Rcode.PrognosisData, pr_val);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the characters before the first space, so "A+ total" gives "A+"; text without a
        /// space is returned whole, and text starting with a space gives empty text.
        /// </summary>
        public static string GetFW(string st)
        {
            if (st.Length == 0)
                return "";
            string s = "";
            for (int i = 0; i < st.Length; i++)
            {
                if (st[i] == ' ')
                    break;
                else
                    s += st[i];
            }
            return s;
        }

        /// <summary>
        /// Mirror of GetFW: the characters after the last space, so "total A+" gives "A+".
        /// </summary>
        public static string GetLW(string st)
        {
            if (st.Length == 0)
                return "";
            string s = "";
            for (int i = st.Length - 1; i >= 0; i--)
            {
                if (st[i] == ' ')
                    break;
                else
                    s = st[i] + s;
            }
            return s;
        }

        /// <summary>
        /// wNum counts from 1, so (2, "a;b", ';') gives "b"; a number outside the word range yields
        /// "0" rather than empty text.
        /// </summary>
        private static string ExtractWord(int wNum, string st, char delim)
        {
            string[] words;
            words = st.Split(delim);
            try
            {
                return words[wNum - 1];
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// True when gr_descr has any row; a query error, such as a missing table, gives false.
        /// localDM is opened first if needed, and errors from Connect are not caught here.
        /// </summary>
        public static bool GetShowGroup()
        {
            if (MainVar.localDM == null)
            {
                MainVar.localDM = new DM();
                MainVar.localDM.Connect();
            }
            bool showGr = false;
            try
            {
                if (MainVar.localDM.Exists("select 1 from gr_descr")) showGr = true;
            }
            catch
            {
            }
            return showGr;
        }

        /// <summary>
        /// Reads t_SysParam.Val by name with quotes doubled; a missing row or any error gives empty
        /// text, so callers cannot tell an absent parameter from an empty one.
        /// </summary>
        public static string GetParamStr(string ParamName, bool showError = false)
        {
            if (MainVar.localDM == null)
            {
                MainVar.localDM = new DM();
                MainVar.localDM.Connect();
            }
            string res = "";
            try
            {
                object val = MainVar.localDM.GetObject(showError, @"select Val from t_SysParam where ParamName='{0}'", ParamName?.Replace("'", "''"));
                if (val != null)
                    res = val.ToString();
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Returns namefirma from sp_descfirma, or empty text when there is no row or the read
        /// fails.
        /// </summary>
        public static string GetNameFirma(string ParamName, bool showError = false)
        {
            if (MainVar.localDM == null)
            {
                MainVar.localDM = new DM();
                MainVar.localDM.Connect();
            }
            string res = "";
            try
            {
                object val = MainVar.localDM.GetObject(showError, @"SELECT namefirma FROM sp_descfirma");
                if (val != null)
                    res = val.ToString();
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Like GetParamStr, but returns defaultValue when the row is missing or the read fails.
        /// Errors are shown only when showError is true and the Config field isService is not true;
        /// a null showError means no display. Most cached flags in this class read their parameters
        /// through here.
        /// </summary>
        public static string GetParamStrV2(string ParamName, string defaultValue, bool? showError = null)
        {
            if (MainVar.localDM == null)
            {
                MainVar.localDM = new DM();
                MainVar.localDM.Connect();
            }
            string procRetVal = defaultValue;
            try
            {
                object val = MainVar.localDM.GetObject(showError != null && !(bool)GetConfigValue("isService", false) && (bool)showError, @"select Val from t_SysParam where ParamName='{0}'", ParamName?.Replace("'", "''"));
                if (val != null)
                    procRetVal = val.ToString();
            }
            catch
            {
            }
            return procRetVal;
        }

        /// <summary>
        /// Keeps a database copy of configuration fields in t_sysparam rows of paramtype 16. When
        /// the row's val is missing or empty, the Config field of the same name is read by
        /// reflection, written back with UPDATE and returned; the UPDATE changes nothing if no row
        /// exists. A missing field or a null value returns onErrorValue. localDM must already be
        /// set.
        /// </summary>
        public static string GetParamCfgStr(string paramName, string onErrorValue)
        {
            string res = String.Empty;
            object val = MainVar.localDM.GetObject(false, "SELECT val FROM t_sysparam WHERE paramtype = 16 AND paramname = '{0}'", paramName?.Replace("'", "''"));
            if ((val == null) || string.IsNullOrEmpty(val.ToString()))
            {
                FieldInfo tField = Config.Instance.GetType().GetField(paramName);
                if (tField == null)
                    return onErrorValue;
                val = tField.GetValue(Config.Instance);
                if (val == null)
                    return onErrorValue;
                res = val.ToString();
                MainVar.localDM.ExecCommand(false, "UPDATE t_sysparam SET val = '{0}' WHERE paramtype = 16 AND paramname = '{1}'", res.Replace("'", "''"), paramName?.Replace("'", "''"));
            }
            else
                res = val.ToString();
            return res;
        }

        /// <summary>
        /// Registers a resolver so requests for ComponentFactory.Krypton.Toolkit load
        /// ComponentFactory.Krypton.Toolkit45.dll from the executable's folder. It must run before
        /// any type from that library is first needed, and each call adds another handler.
        /// </summary>
        public static void Krypton45Initialize()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            string mainAssemlyPath = Assembly.GetExecutingAssembly().Location;
            string assemblyDir = Path.GetDirectoryName(mainAssemlyPath);
            currentDomain.AssemblyResolve += (sender, arg) =>
            {
                if (arg.Name.StartsWith("ComponentFactory.Krypton.Toolkit,", StringComparison.OrdinalIgnoreCase))
                    return Assembly.LoadFile(assemblyDir + @"\ComponentFactory.Krypton.Toolkit45.dll");
                return null;
            };
        }
        public static void Krypton46Initialize()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            string mainAssemlyPath = Assembly.GetExecutingAssembly().Location;
            string assemblyDir = Path.GetDirectoryName(mainAssemlyPath);
            currentDomain.AssemblyResolve += (sender, arg) =>
            {
                if (arg.Name.StartsWith("ComponentFactory.Krypton.Toolkit,", StringComparison.OrdinalIgnoreCase))
                    return Assembly.LoadFile(assemblyDir + @"\ComponentFactory.Krypton.Toolkit46.dll");
                return null;
            };
        }

        /// <summary>
        /// Startup order: reload configuration, pick the configured language (falling back to "en"
        /// and recording that choice in Config), force "." as decimal separator on this thread, run
        /// the password dialog, then connect localDM and run CriticalUpdate. A non-zero result from
        /// Pwd.CheckPwd returns false before any connection is made; connection errors are printed
        /// to the console and also give false.
        /// </summary>
        public static bool Init(int autoConnectTimeout)
        {
            Config.Reload();
            ILanguageTemplate currentLang = Languages.List.Find(delegate (ILanguageTemplate element) { return element.ISOCode == Config.Instance.activeLanguage; });
            if (currentLang == null)
            {
                // Ставим английский, если язык-по умолчанию не найден
                Config.Instance.activeLanguage = "en";
                currentLang = Languages.List.Find(delegate (ILanguageTemplate element) { return element.ISOCode == "en"; });
            }
            SetLanguage(currentLang);
            // SetLanguage replaces the thread culture, so the decimal separator is set on a clone
            // afterwards; done before, it would be overwritten.
            CultureInfo currentCI = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            currentCI.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = currentCI;
            if (Pwd.CheckPwd("", "", true, 5, true, autoConnectTimeout) != 0)
                return false;
            try
            {
                localDM = new DM();
                localDM.Connect();
                CriticalUpdate();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ConStr=" + ConStr);
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets both the UI culture and the formatting culture of the calling thread only. When the
        /// active language is "en", month and day names from the language's culture are copied onto
        /// a copy of the current culture's date format, which then replaces the language culture's
        /// own, so date patterns come from the previous thread culture and names from the language.
        /// A null language changes nothing.
        /// </summary>
        public static void SetLanguage(ILanguageTemplate language)
        {
            if (language != null)
            {
                CultureInfo currLang = new CultureInfo(language.Culture);
                if (Config.Instance.activeLanguage == "en")
                {
                    try
                    {
                        string[] monthNames = currLang.DateTimeFormat.MonthNames;
                        string[] abbreviatedMonthNames = currLang.DateTimeFormat.AbbreviatedMonthNames;
                        string[] abbreviatedMonthGenitiveNames = currLang.DateTimeFormat.AbbreviatedMonthGenitiveNames;
                        string[] dayNames = currLang.DateTimeFormat.DayNames;
                        string[] shortestDayNames = currLang.DateTimeFormat.ShortestDayNames;
                        string[] abbreviatedDayNames = currLang.DateTimeFormat.AbbreviatedDayNames;
                        var lang = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                        DateTimeFormatInfo dtInfo = lang.DateTimeFormat;
                        dtInfo.MonthNames = monthNames;
                        dtInfo.AbbreviatedMonthNames = abbreviatedMonthNames;
                        dtInfo.AbbreviatedMonthGenitiveNames = abbreviatedMonthGenitiveNames;
                        dtInfo.DayNames = dayNames;
                        dtInfo.ShortestDayNames = shortestDayNames;
                        dtInfo.AbbreviatedDayNames = abbreviatedDayNames;
                        currLang.DateTimeFormat = dtInfo;
                    }
                    catch (Exception)
                    {

                    }
                }
                Thread.CurrentThread.CurrentUICulture = currLang;
                Thread.CurrentThread.CurrentCulture = currLang;
            }
        }

        /// <summary>
        /// Looks up a language by ISO code; an unknown code switches to English and sets "en" as
        /// the active language in Config.
        /// </summary>
        public static void SetLanguage(string lang)
        {
            ILanguageTemplate currentLang = Languages.List.Find(delegate (ILanguageTemplate element) { return element.ISOCode == lang; });
            if (currentLang == null)
            {
                // Ставим английский, если язык-по умолчанию не найден
                Config.Instance.activeLanguage = "en";
                currentLang = Languages.List.Find(delegate (ILanguageTemplate element) { return element.ISOCode == "en"; });
            }
            SetLanguage(currentLang);
        }

        /// <summary>
        /// Works on a clone because the thread's current culture can be read-only; only
        /// NumberDecimalSeparator changes.
        /// </summary>
        public static void SetDecSeparator(string separator)
        {
            CultureInfo currentCI = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            currentCI.NumberFormat.NumberDecimalSeparator = separator;
            Thread.CurrentThread.CurrentCulture = currentCI;
        }
        private static void UpdateVersion(ref string vers)
        {
            if (vers.Split(new char[] { '.' }).Length == 2)
                vers = vers + ".0.0";
            else if (vers.Split(new char[] { '.' }).Length == 3)
                vers = vers + ".0";
        }
        public static bool CheckVersion(string ProgParam, string minDbVers)
        {
            string programmVersion = Application.ProductVersion;
            try
            {
                string minAppVersion = GetParamStr(ProgParam, false);
                if (string.IsNullOrEmpty(minAppVersion))
                    minAppVersion = "0.0.0.0";
                UpdateVersion(ref minAppVersion);
                UpdateVersion(ref minDbVers);
                UpdateVersion(ref programmVersion);

                if (CompareVersion(programmVersion, minAppVersion) < 0)
                {
                    if (!isService)
                        MessageBox.Show(String.Format(mAppVersOld, programmVersion.Trim(), minAppVersion), cError,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                string dbVersion = GetParamStr("DB_VERSION", false);
                UpdateVersion(ref dbVersion);
                if (CompareVersion(dbVersion, minDbVers) < 0)
                {
                    if (!isService)
                        MessageBox.Show(String.Format(mDBVersOld, dbVersion.Trim(), minDbVers), cError,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                if (!isService)
                    MessageBox.Show(ex.Message, cError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Reads the default value of the Excel.Application CurVer registry key and maps the number
        /// after its last dot to a release year label, so a value ending in ".16" gives "2016". A
        /// missing key gives "-1", other errors empty text, and an unlisted number n gives "20"
        /// followed by n.
        /// </summary>
        public static string GetExcelVersion()
        {
            string versionEcxcel = "";
            try
            {
                var excelVersionKey = Registry.ClassesRoot.OpenSubKey(@"\Excel.Application\CurVer", false);
                if (excelVersionKey == null)
                    return "-1";
                string excelProgId = (string)excelVersionKey.GetValue(string.Empty);
                excelProgId = excelProgId.Substring(excelProgId.LastIndexOf(".") + 1);
                switch (excelProgId)
                {
                    case "7": versionEcxcel = "95"; break;
                    case "8": versionEcxcel = "97"; break;
                    case "9": versionEcxcel = "2000"; break;
                    case "10": versionEcxcel = "2002"; break;
                    case "11": versionEcxcel = "2003"; break;
                    case "12":
                        versionEcxcel = "2007"; break;
                    case "14": versionEcxcel = "2010"; break;
                    case "15": versionEcxcel = "2013"; break;
                    case "16": versionEcxcel = "2016"; break;
                    default:
                        versionEcxcel = "20" + excelProgId;
                        break;
                }
            }
            catch { }

            return versionEcxcel;
        }

        /// <summary>
        /// Критические обновления БД <br/>
        /// Выполняется всем кто будет работать с БД, но только superuser-ы будут пытаться обновить код <br/>
        /// Проверка внутри функции обеспечивает однократное выполнение
        /// </summary>
        public static void CriticalUpdate()
        {
            // Skipped on a read-only database and for any database user other than postgres or sa
            // (compared in lower case); only PG has an update to run.
            if (DBReadonly) return;
            if (UserInfo.userDbUn.ToLower() != "postgres" && UserInfo.userDbUn.ToLower() != "sa")
                return;
            if (cDB_TYPE == "PG")
            {
                // The temporary function adds an implicit varchar-to-integer cast only when
                // pg_cast has none, so repeated runs change nothing; it is called and dropped in
                // the same batch.
                string createQuery = @"
                    CREATE OR REPLACE FUNCTION CriticalUpdate() 
                    RETURNS int AS 
                    $BODY$ 
                    DECLARE 
                        cast_exists bool;
                    BEGIN 
                        SELECT EXISTS(SELECT 1 FROM pg_cast c JOIN pg_type s ON c.castsource = s.oid JOIN pg_type t ON c.casttarget = t.oid
                                        WHERE s.typname = 'varchar' AND t.typname = 'int4') INTO cast_exists;
                        if not cast_exists THEN
                            execute 'CREATE CAST (varchar AS integer) WITH INOUT AS IMPLICIT';
                            return 1;
                        end if;

                        return 0;
                    END;
                    $BODY$
                    LANGUAGE plpgsql VOLATILE;

                    select CriticalUpdate();  
                    drop function CriticalUpdate();
";
                if (localDM == null)
                {
                    localDM = new DM();
                    localDM.Connect();
                }
                localDM.ExecCommand(createQuery);
            }
        }

        /// <summary>
        /// Returns the Version.CompareTo result after padding both inputs to four parts; parts
        /// compare as numbers, so ("4.4.10", "4.4.2") is positive.
        /// </summary>
        public static int CompareVersion(string vProg, string vMin)
        {
            UpdateVersion(ref vProg);
            UpdateVersion(ref vMin);
            Version iProg = new Version(vProg);
            Version iMin = new Version(vMin);
            return iProg.CompareTo(iMin);
        }
        public static int CompareVersionDB(string vers)
        {
            string vChek = DB_VERS;
            UpdateVersion(ref vers);
            UpdateVersion(ref vChek);
            vChek = vChek.Substring(0, vChek.LastIndexOf('.'));
            vers = vers.Substring(0, vers.LastIndexOf('.'));
            Version iChek = new Version(vChek);
            Version iMin = new Version(vers);
            return iChek.CompareTo(iMin);
        }


        /// <summary>
        /// 1 to 12 map to localized month names; any other number gives empty text.
        /// </summary>
        public static string GetMonthName(int m)
        {
            switch (m)
            {
                case 1: return mon1;
                case 2: return mon2;
                case 3: return mon3;
                case 4: return mon4;
                case 5: return mon5;
                case 6: return mon6;
                case 7: return mon7;
                case 8: return mon8;
                case 9: return mon9;
                case 10: return mon10;
                case 11: return mon11;
                case 12: return mon12;
                default: return "";
            }
        }

        #region Интерфейсные функции 

        /// <summary>
        /// Сохраняет текущую ширину и положение колонок грида в XML
        /// </summary>
        /// <param name="SectionName">Секция, по которой отыскиваются нужные параметры</param>
        /// <param name="Grd">Грид</param>
        public static void SaveGridColumnsWidth(string SectionName, DataGridView Grd)
        {
            // All grids share one GridSettings.xml in the configuration folder, stored as a
            // serialized string list with one "section,column,width,visible" entry per column.
            StringCollection setList = null;
            FileStream fs = null;
            string fName = GetConfPath("GridSettings.xml");
            try
            {
                //Читаем существующий файл настроек
                fs = new FileStream(fName, FileMode.Open);
                XmlSerializer xr = new XmlSerializer(typeof(StringCollection));
                setList = (StringCollection)xr.Deserialize(fs);
                fs.Close();
            }
            catch { }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            // A missing or unreadable file starts an empty list, so the file written below then
            // holds only this grid's entries.
            if (setList == null)
                setList = new StringCollection();

            //Удаляем старые параметры этого грида
            foreach (DataGridViewColumn c in Grd.Columns)
            {
                // Removes each entry of this section whose column name matches a current column;
                // i-- keeps the index on the entry that moved into the removed slot. Entries for
                // columns no longer in the grid remain in the file.
                for (int i = 0; i < setList.Count; i++)
                {
                    string[] s = setList[i].Split(new char[] { ',' });
                    if (s[0] + "|" + s[1] == SectionName + "|" + c.Name)
                    {
                        setList.RemoveAt(i);
                        i--;
                    }
                }
            }
            //Добавляем текущие параметры

            foreach (DataGridViewColumn c in Grd.Columns)
            {
                // For example section Main, column Sum, width 80 and visible gives the entry
                // "Main,Sum,80,True".
                setList.Add(String.Format("{0},{1},{2},{3}",
                    SectionName, c.Name, c.Width, c.Visible));
            }

            // Пишем файл настроек           
            try
            {
                // FileMode.Create truncates the old file, so the whole list is rewritten; write
                // errors are ignored and the update is lost.
                fs = new FileStream(fName, FileMode.Create);
                XmlSerializer xs = new XmlSerializer(typeof(StringCollection));
                xs.Serialize(fs, setList);
            }
            catch
            { }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Восстанавливает ширину и положение колонок грида из XML
        /// </summary>
        /// <param name="grd">Грид</param>
        public static void RestoreGridColumnsWidth(string sectionName, DataGridView grd, bool changeVisibility)
        {
            // Applies saved widths to the section's columns that still exist. Visibility is
            // restored only when changeVisibility is true, the entry has a fourth part and the
            // column has header text, so columns without a header keep their state. A missing file
            // leaves the grid unchanged.
            StringCollection setList = null;
            FileStream fs = null;

            //Готовим файл
            try
            {
                fs = new FileStream(GetConfPath("GridSettings.xml"), FileMode.Open);
                XmlSerializer xr = new XmlSerializer(typeof(StringCollection));
                setList = (StringCollection)xr.Deserialize(fs);
                fs.Close();
            }
            catch
            { }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            if (setList == null)
                return;

            for (int i = 0; i < setList.Count; i++)
            {
                string[] s = setList[i].Split(new char[] { ',' });
                if (s[0] == sectionName)
                    if (grd.Columns.Contains(s[1]))
                    {
                        grd.Columns[s[1]].Width = int.Parse(s[2]);
                        if ((s.Length > 3) && (!String.IsNullOrEmpty(grd.Columns[s[1]].HeaderText)) && changeVisibility)
                            grd.Columns[s[1]].Visible = Convert.ToBoolean(s[3]);
                    }
            }
        }

        /// <summary>
        /// Restores widths only; column visibility is left untouched.
        /// </summary>
        public static void RestoreGridColumnsWidth(string SectionName, DataGridView Grd)
        {
            RestoreGridColumnsWidth(SectionName, Grd, false);
        }


        /// <summary>
        /// Builds the readable form of one condition that TranslateUserFilterString later turns
        /// into SQL: the field and the localized like and empty words sit in square brackets, text
        /// values are quoted with quotes doubled, dates are wrapped in braces and other values are
        /// inserted as given. Field Name, type string, operator "=" and value O'K give "( [Name] =
        /// 'O''K' )"; the like operator appends % for a prefix match.
        /// </summary>
        public static string CreateUserFilterString(string field, string fieldtype, string cond, string val)
        {
            string Result;
            if (cond == cCondEmpty)
                Result = "( [" + field + "] [" + cCondEmpty + "] )";
            else
            {
                Result = "( [" + field + "] ";
                string quotedVal = val?.Replace("'", "''");
                if (cond == cCondLike)
                    Result += "[" + cCondLike + "] '" + quotedVal + "%'";

                else
                {
                    Result += cond + " ";
                    if (fieldtype == "string")
                        Result += "'" + quotedVal + "'";
                    else if (fieldtype == "datetime")
                        Result += "{" + quotedVal + "}";
                    else Result += val;
                }

                Result += " )";
            }
            return Result;
        }

        /// <summary>
        /// Перекодирует строку, созданную на  CreateUserFilterString в стандартное выражение фильтра
        /// </summary>
        /// <param name="fields">Таблица с полями (обычно - sys.fields): FieldDesc и Fieldname</param>
        /// <param name="UserFilterStr">Строка из CreateUserFilterString, созданная человеком с помощью формы </param>
        /// <returns>Такая же строка, но которую можно прямо подставлять в запрос или фильтр</returns>
        public static string TranslateUserFilterString(DataTable fields, string UserFilterStr)
        {
            // Reverses CreateUserFilterString: each bracketed field description is replaced by its
            // FieldName from fields, the bracketed localized words for and, or, like and empty
            // become AND, OR, LIKE and IS NULL, and each {date} is converted by
            // StrToDateTimeFormat into the current dialect.
            string res = UserFilterStr;
            for (int i = 0; i < fields.Rows.Count; i++)
                res = res.Replace("[" + fields.Rows[i]["FieldDesc"]?.ToString() + "]", fields.Rows[i]["FieldName"].ToString());
            // Переводим строки обратно
            res = res.Replace("[" + cCondAnd + "]", "AND");
            res = res.Replace("[" + cCondOr + "]", "OR");
            res = res.Replace("[" + cCondLike + "]", "LIKE");
            res = res.Replace("[" + cCondEmpty + "]", "IS NULL");

            //переводим все даты из строки
            while (res.IndexOf("{") != -1)
            {
                string dt;
                // Each pass converts the first {...} found, and Replace then swaps every identical
                // occurrence, so repeated dates are handled in one pass.
                int start = res.IndexOf('{');
                int end = res.IndexOf('}');
                dt = res.Substring(start, end - start + 1);
                string pureDt = dt.Replace("{", "").Replace("}", "");
                pureDt = MainVar.StrToDateTimeFormat(pureDt);
                res = res.Replace(dt, pureDt);
            }
            return res;
        }
        #endregion

        #region Ф-и для работы с базой
        /// <summary>
        /// SQL expression turning a date column into text with milliseconds: PG and Oracle through
        /// to_char, MS by joining convert styles 104 (day.month.year) and 114 (time with
        /// milliseconds) with a space.
        /// </summary>
        public static string DbDateToDbStr(string fieldName)
        {
            switch (cDB_TYPE)
            {
                case "PG":
                    return string.Format("to_char({0},'dd.mm.yyyy hh24:mi:ss.ms')", fieldName);
                case "MS":
                    return string.Format("convert(varchar, {0},104) +' '+ convert(varchar, {0},114)", fieldName);
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_char({0},'dd.mm.yyyy hh24:mi:ss.ms')", fieldName);
                default:
                    return string.Format("to_char({0})", fieldName);
            }
        }

        /// <summary>
        /// Time-of-day text: to_char with hh24:mi:ss on PG and Oracle, convert style 108 on MS, the
        /// bare column otherwise.
        /// </summary>
        public static string DbDateToDbTimeStr(string fieldName)
        {
            switch (cDB_TYPE)
            {
                case "PG":
                    return string.Format("to_char({0},'hh24:mi:ss')", fieldName);
                case "MS":
                    return string.Format("convert(varchar, {0},108)", fieldName);
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_char({0},'hh24:mi:ss')", fieldName);
                default:
                    return string.Format("{0}", fieldName);
            }
        }

        /// <summary>
        /// Date-only text in day.month.year order: to_char on PG and Oracle, convert style 104 on
        /// MS, the bare column otherwise.
        /// </summary>
        public static string DbDateToDbDateStr(string fieldName)
        {
            switch (cDB_TYPE)
            {
                case "PG":
                    return string.Format("to_char({0},'dd.mm.yyyy')", fieldName);
                case "MS":
                    return string.Format("convert(varchar,{0},104)", fieldName);
                case "ORA":
                case "ORAOLD":
                    return string.Format("to_char({0},'dd.mm.yyyy')", fieldName);
                default:
                    return string.Format("{0}", fieldName);
            }
        }

        /// <summary>
        /// Cuts toward zero instead of rounding: (2.789, 2) gives 2.78 and (-2.789, 2) gives -2.78.
        /// </summary>
        public static double TruncTo(double inValue, int inDigits)
        {
            double pwr = Math.Pow(10.0, inDigits);
            return Math.Truncate(inValue * pwr) / pwr;
        }
        /// <summary>
        /// Функция для вывода ограничения первых записей запроса
        /// </summary>
        /// <param name="N">Количество вывода записей в запросе</param>
        /// <returns></returns>
        public static string PrefixTop(int N = 1) //фнкция для 1 записи в запросе
        {
            // Pairs with SuffixLimit: MS limits rows with top N after SELECT, PG with limit N at
            // the end, and Oracle with a ROWNUM <= N condition that the caller must place in its
            // WHERE clause. Every other position gets a single space so concatenation still forms
            // valid text.
            switch (Config.Instance.DB_TYPE)
            {
                case "PG":
                    return " ";
                case "MS":
                    return string.Format(" top {0} ", N);
                case "ORA":
                case "ORAOLD":
                    return " ";
                default:
                    return " ";
            }
        }

        /// <summary>
        /// Функция для вывода ограничения первых записей запроса
        /// </summary>
        /// <param name="N">Количество вывода записей в запросе</param>
        /// <returns></returns>
        public static string SuffixLimit(int N = 1) //функция для 1 записи в запросе
        {
            switch (Config.Instance.DB_TYPE)
            {
                case "MS":
                    return " ";
                case "ORA":
                case "ORAOLD":
                    return string.Format(" ROWNUM <= {0} ", N);
                case "PG":
                    return string.Format(" limit {0} ", N);
                default:
                    return " ";
            }
        }

        #endregion


        /// <summary>
        /// Fixed labels without a database: 0 is the localized all-channels text, 1 to 4 the energy
        /// channels A+, A-, R+ and R-, anything else "???".
        /// </summary>
        public static string DirectionToStr(int inDir)
        {
            switch (inDir)
            {
                case 0:
                    return cDirectionAll;
                case 1:
                    return @"A+";
                case 2:
                    return @"A-";
                case 3:
                    return @"R+";
                case 4:
                    return @"R-";
                default:
                    return @"???";
            }
        }

        /// <summary>
        /// Cache for the database-backed overload, keyed "direction_etype", for example "1_1";
        /// nothing in this class clears it.
        /// </summary>
        public static Dictionary<string, string> DirectionStr = new Dictionary<string, string>();

        /// <summary>
        /// Resolves a channel name: the cache first; 0 gives the all-channels text; otherwise
        /// t_channels is searched for dr = inDir within the resource type, counting only rows with
        /// the lowest noderef per paramref. If that finds nothing, the search runs again without
        /// the type filter and takes one row. When both fail or return nothing the number itself is
        /// used, such as "7", and that result is cached too.
        /// </summary>
        public static string DirectionToStr(int inDir, int etype)
        {
            if (DirectionStr.ContainsKey(inDir.ToString() + "_" + etype.ToString()))
                return DirectionStr[inDir.ToString() + "_" + etype.ToString()];

            string res = Convert.ToString(inDir);

            if (inDir == 0)
                res = cDirectionAll;
            else
            {
                if (localDM == null)
                {
                    localDM = new DM();
                    localDM.Connect();
                }

                // Если не 0 - запрашиваем базу
                try
                {
                    string etypes = Convert.ToString(etype);

                    // Electricity (etype 1) also matches rows with etype 0, so the condition
                    // becomes etype in (0,1).
                    if (etypes == "1")
                        etypes = "0,1";
                    string dirName = localDM.GetStringNE(@"
select cname 
from t_channels c1 left join sp_quality q1 on paramref=idparam 
where dr = {0} 
  and etype in ({1}) 
  and noderef in (select min(noderef) from t_channels c2 where c2.paramref=c1.paramref)", inDir, etypes);

                    if (String.IsNullOrEmpty(dirName))
                    {
                        dirName = localDM.GetStringNE(@"
select {2} cname 
from t_channels c1 left join sp_quality q1 on paramref=idparam 
where dr = {0} 
  and noderef in (select min(noderef) from t_channels c2 where c2.paramref=c1.paramref) {3} ",
                            inDir, etypes, PrefixTop(1), SuffixLimit(1));

                        if (!String.IsNullOrEmpty(dirName))
                            res = dirName;
                    }
                    else res = dirName;
                }
                catch { }
            }
            if (!DirectionStr.ContainsKey(inDir.ToString() + "_" + etype.ToString()))
                DirectionStr.Add(inDir.ToString() + "_" + etype.ToString(), res);
            return res;
        }
        /// <summary>
        /// With isCheck, codes above 10000 carry a data source and a channel. Without sourceId the
        /// hundreds are split off: 16002 gives source 16000 and channel 2; with sourceId the
        /// channel is inDir minus sourceId. The source name comes from the TYPESOURCE row whose val
        /// equals the source, giving "&lt;channel name&gt;&lt;divider&gt;(&lt;source name&gt;)".
        /// When no row matches, the catch returns the plain lookup for the whole code.
        /// </summary>
        public static string DirectionToStr(int inDir, int etype, bool isCheck, string dataSourceDevider = " ", int? sourceId = null)
        {
            if (isCheck)
            {
                if (inDir > 10000)
                {
                    int areaId;
                    int type;
                    if (sourceId != null)
                    {
                        areaId = sourceId.Value;
                        type = inDir - sourceId.Value;
                    }
                    else
                    {
                        areaId = inDir / 100 * 100;
                        type = inDir % 100;
                    }


                    string query = "select val, name_param from sp_list where denom = 'TYPESOURCE' ";
                    var dt = localDM.ExecQryNE(query);

                    try
                    {
                        var row = dt.Rows.Cast<DataRow>().FirstOrDefault(t => int.Parse(t["val"].ToString()) == areaId);

                        string result = row["name_param"].ToString();
                        return DirectionToStr(type, etype) + dataSourceDevider + "(" + result + ")";
                    }
                    catch (Exception)
                    {
                        return DirectionToStr(inDir, etype);
                    }
                }
                return DirectionToStr(inDir, etype);
            }
            else
                return DirectionToStr(inDir, etype);
        }

        /// <summary>
        /// Caption for the value column: electricity shows power or consumption, the metered media
        /// water through compressed gas show consumption or volume, all other types nothing.
        /// </summary>
        public static string DirectionToLabelEType(int eType, bool usePower)
        {
            switch (eType)
            {
                case (int)MainVar.eTYPE.Electro:
                    return usePower ? cPower : cConsumptionE;
                case (int)MainVar.eTYPE.Water:
                case (int)MainVar.eTYPE.Gas:
                case (int)MainVar.eTYPE.Warm:
                case (int)MainVar.eTYPE.Steam:
                case (int)MainVar.eTYPE.Drains:
                case (int)MainVar.eTYPE.CompresGas:
                    return usePower ? cConsumption : cVolume;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Unit text per resource type. Electricity joins the active and reactive units, each with
        /// the M or k prefix from GetM_or_k; water, gas, heat and drains add a per-hour factor when
        /// usePower is set; steam ignores usePower and shows kg per hour on channel 1 and kVt per
        /// hour on others.
        /// </summary>
        public static string DirectionToUnitEType(int eType, int drId, bool usePower)
        {
            switch (eType)
            {
                case (int)MainVar.eTYPE.Electro:
                    return GetM_or_k() + (usePower ? cW_H : cW) + "(" + GetM_or_k() + (usePower ? cVar_H : cVar) + ")";
                case (int)MainVar.eTYPE.Water:
                    return lblCubicMeter + (usePower ? "*" + lblMultiplyHour : String.Empty);
                case (int)MainVar.eTYPE.Gas:
                    return lblCubicMeter + (usePower ? "*" + lblMultiplyHour : String.Empty);
                case (int)MainVar.eTYPE.Warm:
                    return lblGKal + (usePower ? "*" + lblMultiplyHour : String.Empty);
                case (int)MainVar.eTYPE.Steam:
                    if (drId != 1)
                        return kVt + "/" + lblHour;
                    else
                        return kg + "/" + lblHour;
                case (int)MainVar.eTYPE.Drains:
                    return lblCubicMeter + (usePower ? "*" + lblMultiplyHour : String.Empty);
                case (int)MainVar.eTYPE.CompresGas:
                    return lblCubicMeter;
                case (int)MainVar.eTYPE.Pressure:
                    return Pa;
                case (int)MainVar.eTYPE.Temperature:
                    return cTemperature;
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Schema qualifier for function names: "dbo." for MS, "ec." for both Oracle types, nothing
        /// otherwise, matching MakeFuncSQL.
        /// </summary>
        public static string GetDbPrefix()
        {
            if (cDB_TYPE == "MS")
                return "dbo.";
            else if ((cDB_TYPE == "ORA") || (cDB_TYPE == "ORAOLD"))
                return "ec.";
            else return "";
        }

        /// <summary>
        /// Keeps only the low 8 bits of each UTF-16 character, so "AB" gives {65, 66} and
        /// characters above 255 lose their high byte.
        /// </summary>
        public static byte[] StrToByteArr(string str)
        {
            char[] charArr = str.ToCharArray();
            byte[] bArr = new byte[charArr.Length];
            for (int i = 0; i < charArr.Length; i++)
                bArr[i] = (byte)charArr[i];
            return bArr;
        }

        /// <summary>
        /// Exact element match in a comma list with no trimming: ("1,2,3", "2") is true but ("1,
        /// 2", "2") is false because the element is " 2".
        /// </summary>
        public static bool FindInList(string dotList, string val)
        {
            return dotList.Split(',').Contains(val);
        }

        /// <summary>
        /// Compares local midnight of dt's day with the next midnight under the machine's time zone
        /// rules; true when the day starts in daylight saving time and the next one does not, that
        /// is, on the day clocks go back.
        /// </summary>
        public static bool SummerToWinter(DateTime dt)
        {
            DateTime t1 = dt.Date;

            if (t1.IsDaylightSavingTime())
            {
                if (t1.IsDaylightSavingTime() != t1.AddDays(1).IsDaylightSavingTime())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of SummerToWinter: true when the day starts outside daylight saving time and the
        /// next day starts inside it.
        /// </summary>
        public static bool WinterToSummer(DateTime dt)
        {
            DateTime t1 = dt.Date;
            if (!t1.IsDaylightSavingTime())
            {
                if (t1.IsDaylightSavingTime() != t1.AddDays(1).IsDaylightSavingTime())
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Возвращает префикс единиц измерения (M или k) для отображения и ввода значений
        /// </summary>
        /// <returns></returns>
        public static string GetM_or_k()
        {
            if (useMW)
                return "M";

            return "k";
        }

        /// <summary>
        /// Работает ли опросчик
        /// </summary>
        /// <returns></returns>
        public static bool RequesterWorking(int sector = 0)
        {
            // Opens localDM first if needed; the requester counts as working when the state read
            // for the sector is zero or greater. Sector 0 is used when none is given.
            if (localDM == null)
            {
                localDM = new DM();
                localDM.Connect();
            }
            global::Common.ReqState rs = new global::Common.ReqState(sector);
            return (rs.State >= 0);
        }

        /// <summary>
        /// Работает ли рассыльщик
        /// </summary>
        /// <returns></returns>
        public static bool MailerWorking(int sector, out DateTime dtState)
        {
            // dtState receives the mailer's state time even when the result is false, so a caller
            // can show when the mailer was last seen.
            if (localDM == null)
            {
                localDM = new DM();
                localDM.Connect();
            }
            global::Common.MailerState ms = new global::Common.MailerState(sector);
            dtState = ms.Dt;
            return (ms.State >= 0);
        }

        /// <summary>
        /// Returns the autosend setting from the mailer state of the given sector, opening localDM
        /// first if needed.
        /// </summary>
        public static bool MailerAutosend(int sector)
        {
            if (localDM == null)
            {
                localDM = new DM();
                localDM.Connect();
            }
            global::Common.MailerState ms = new global::Common.MailerState(sector);
            return ms.IsAutosend;
        }


        /// <summary>
        /// Работает ли сервис резервного копирования
        /// </summary>
        /// <returns></returns>
        public static bool BackupWorking()
        {
            // Heartbeat test: BACKUPSTATE holds a time before its first "|", and the service
            // counts as running while that time is less than 70 seconds behind the database clock.
            // A state at 12:00:00 with server time 12:01:05 is 65 seconds old and gives true; at
            // 12:01:10 it gives false. An empty parameter gives false, while text that does not
            // parse as a date throws.
            if (localDM == null)
            {
                localDM = new DM();
                localDM.Connect();
            }
            DateTime dateTimeNow = localDM.GetDBDateTime();

            string confStr = GetParamStr("BACKUPSTATE");
            if (string.IsNullOrEmpty(confStr))
                return false;

            DateTime dt = DateTime.Parse(confStr.Split(new string[] { "|" }, StringSplitOptions.None)[0]);

            if ((dateTimeNow - dt).TotalSeconds >= 70)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Работает ли сервис ТП-серв
        /// </summary>
        /// <returns></returns>
        public static bool UpServerWorking()
        {
            // Same heartbeat test on UPSERVERSTATE with a 60-second limit; a state exactly 60
            // seconds old still counts as working.
            if (localDM == null)
            {
                localDM = new DM();
                localDM.Connect();
            }
            DateTime now = localDM.GetDBDateTime();
            string confStr = GetParamStr("UPSERVERSTATE");
            if (string.IsNullOrEmpty(confStr))
                return false;
            DateTime dt = Convert.ToDateTime(confStr.Split(new char[] { '|' }, StringSplitOptions.None)[0]);
            TimeSpan ts = now - dt;
            if (ts.TotalSeconds > 60)
                return false;
            return true;
        }

        /// <summary>
        /// Преобразует строку "час:минута" в количество минут
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        public static int TxtToMin(string tm)
        {
            // "1:30" gives 90 and " 2 : 05 " gives 125 after trimming; a missing minutes part or a
            // non-number gives 0.
            try
            {
                string[] dtm;
                dtm = tm.Split(':');
                return (Convert.ToInt32(dtm[0].Trim()) * 60 + Convert.ToInt32(dtm[1].Trim()));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Преобразует количество минут в строку "час:минуты"
        /// </summary>
        /// <param name="min"></param>
        /// <returns></returns>
        public static string MinToTxt(int min)
        {
            // Inverse of TxtToMin: 90 gives "01:30"; hours do not wrap at 24, so 1500 gives
            // "25:00".
            int h = min / 60;
            int sm = min - h * 60;
            return string.Format("{0:00}:{1:00}", h, sm);
        }

        /// <summary>
        /// Expects hex byte pairs each followed by one separator character: "0A-1B-2C" has length
        /// 8, so 8/3+1 = 3 bytes are read at offsets 0, 3 and 6. The bytes must form an image file
        /// that Bitmap can load; empty or null input gives null.
        /// </summary>
        public static Bitmap StringToBitmap(string strImage)
        {
            if (string.IsNullOrEmpty(strImage))
                return null;
            int images_size = strImage.Length / 3 + 1;
            byte[] ByteImage = new byte[images_size];
            for (int j = 0; j < images_size; j++)
                ByteImage[j] = byte.Parse(strImage.Substring(j * 3, 2),
                    System.Globalization.NumberStyles.HexNumber);
            return new Bitmap(new MemoryStream(ByteImage));
        }

        /// <summary>
        /// Binds resource types taken from t_sysparam ETYPE rows that are positive and used by at
        /// least one point in t_fiders, sorted numerically. addAll appends an all-types row with
        /// value 0 at the end of the table, after the sorted items.
        /// </summary>
        public static void LoadResComboBox(bool addAll, KryptonComboBox cbb)
        {
            string sqlQuery = @"
SELECT val as idres, paramdescr as nameres 
FROM t_sysparam 
WHERE paramname = 'ETYPE' AND cast(val as int) > 0 AND cast(val as int) in (SELECT distinct etype FROM t_fiders) 
ORDER BY cast(val as int)";
            DataTable dt = localDM.ExecQryNE(sqlQuery);
            if (addAll)
                dt.Rows.Add(new object[] { 0, cAll });
            cbb.DisplayMember = @"nameres";
            cbb.ValueMember = @"idres";
            cbb.DataSource = dt;
        }

        /// <summary>
        /// Lists CALC_SECTOR entries from sp_list after a synthetic '0' row meaning all points; the
        /// ORDER BY applies to the whole union. The box is disabled when only that synthetic row is
        /// present.
        /// </summary>
        public static void LoadCountSectorComboBox(KryptonComboBox cbb)
        {
            DataSet ds = new DataSet();
            localDM.ExecQry(ds, "sect", string.Format("select '0' as val,'{0}' as name_param{1} union all select val, name_param from sp_list where denom='CALC_SECTOR' order by val"
            , cAllPoints, MainVar.OraDual), new object[0]);
            cbb.DataSource = ds.Tables["sect"];
            cbb.ValueMember = "val";
            cbb.DisplayMember = "name_param";
            cbb.Enabled = cbb.Items.Count > 1;
        }

        /// <summary>
        /// Default list: -1 for no scheme, 0 for all schemes, then t_tree entries filtered by eType
        /// when it is not 0. With role checks on, the allowed ids from UserInfo decide: a list
        /// containing "0" keeps the default query, otherwise only allowed trees are listed, plus
        /// the no-scheme row when "-1" is allowed. An empty allowed list is replaced by "-2" so the
        /// IN list is still valid SQL.
        /// </summary>
        public static void LoadSchemesComboBox(int eType, KryptonComboBox cbb)
        {
            string prefAll = cAll;
            string prefWithOut = cWithoutScheme;

            string sqlText = string.Format(@"
SELECT -1 as idtree, '{0}' as nametree{1}
UNION ALL
SELECT 0 as idtree, '{2}' as nametree{1}
UNION ALL
SELECT idtree, nametree FROM t_tree{3} ORDER BY idtree", prefWithOut, OraDual, prefAll, (eType != 0 ? string.Format(" WHERE etype = {0}", eType) : string.Empty));

            if (UserInfo.useEcRole)
            {
                string Allowed = UserInfo.getAllowedSchemas(localDM);
                if (String.IsNullOrEmpty(Allowed))
                    Allowed = "-2";
                if (!FindInList(Allowed, "0"))
                {
                    sqlText = string.Format("SELECT idtree, nametree FROM t_tree WHERE idtree in ({0}){1} ORDER BY idtree", Allowed, (eType != 0 ? string.Format(" AND etype = {0}", eType) : string.Empty));
                    if (FindInList(Allowed, "-1"))
                        sqlText = string.Format("SELECT -1 as idtree, '{0}' as nametree{1} UNION ALL {2}", prefWithOut, OraDual, sqlText);
                }
            }

            var schemes = localDM.ExecQryNE(sqlText);
            cbb.DisplayMember = @"nametree";
            cbb.ValueMember = @"idtree";
            cbb.DataSource = schemes;
        }

        /// <summary>
        /// Same query rules as LoadSchemesComboBox, returned as a table instead of bound to a
        /// control.
        /// </summary>
        public static DataTable LoadSchemesTable(int eType)
        {
            string prefAll = cAll;
            string prefWithOut = cWithoutScheme;

            string sqlText = string.Format(@"
SELECT -1 as idtree, '{0}' as nametree{1}
UNION ALL
SELECT 0 as idtree, '{2}' as nametree{1}
UNION ALL
SELECT idtree, nametree FROM t_tree{3} ORDER BY idtree", prefWithOut, OraDual, prefAll, (eType != 0 ? string.Format(" WHERE etype = {0}", eType) : string.Empty));

            if (UserInfo.useEcRole)
            {
                string Allowed = UserInfo.getAllowedSchemas(localDM);
                if (String.IsNullOrEmpty(Allowed))
                    Allowed = "-2";
                if (!FindInList(Allowed, "0"))
                {
                    sqlText = string.Format("SELECT idtree, nametree FROM t_tree WHERE idtree in ({0}){1} ORDER BY idtree", Allowed, (eType != 0 ? string.Format(" AND etype = {0}", eType) : string.Empty));
                    if (FindInList(Allowed, "-1"))
                        sqlText = string.Format("SELECT -1 as idtree, '{0}' as nametree{1} UNION ALL {2}", prefWithOut, OraDual, sqlText);
                }
            }

            return localDM.ExecQryNE(sqlText);
        }

        /// <summary>
        /// Counts sp_list rows for a denom with quotes doubled; any error gives 0.
        /// </summary>
        public static int GetCountbyParam(string Denom)
        {
            try
            {
                string sql =
                    @"select count(*) from sp_list  where denom= '" + Denom?.Replace("'", "''") + "'";
                return localDM.GetNumberNE(sql);
            }
            catch
            {
                return 0;
            }
        }

        public enum SourceGroup
        {
            All = 0,
            MaketSources = 1
        }

        /// <summary>
        /// Fills a Krypton combo box or a DataSourcesListControl with TYPESOURCE entries: All
        /// covers every val from 0 up, MaketSources only 0 to 10200. addAll puts -1 with the all
        /// label first, since the dictionary is rebuilt from a sequence that starts with it. With
        /// hideControlIfEmpty the extra controls are hidden when source types are disabled or none
        /// exist; nothing here makes them visible again.
        /// </summary>
        public static void LoadSourceTypes(bool addAll, Control ctrl, SourceGroup group, bool hideControlIfEmpty, params Control[] ctrlsToHide)
        {
            int from = 0;
            int to = 0;
            switch (group)
            {
                case SourceGroup.All:
                    from = 0;
                    to = int.MaxValue;
                    break;
                case SourceGroup.MaketSources:
                    from = 0;
                    to = 10200;
                    break;
            }

            var elements = GetSourceTypes(from, to);
            if (addAll)
            {
                var all = cAll;
                var tmpElement = new Dictionary<int, string>() { { -1, all } };
                // Объединяем в один с учетом всё и то, что есть в базе
                var union = tmpElement.Concat(elements);
                elements = union.ToDictionary(k => k.Key, v => v.Value);
            }

            if (hideControlIfEmpty)
            {
                if ((!UseSourceTypes) || (elements.Count == 0))
                {
                    ctrlsToHide.ToList().ForEach(c => c.Visible = false);
                }
            }

            var krypton = ctrl as KryptonComboBox;

            if (krypton != null)
            {
                krypton.Items.Clear();
                krypton.DisplayMember = "Value";
                krypton.ValueMember = "Key";

                // An empty set binds null instead of a BindingSource; the drop-down width is then
                // adjusted to the items' widest text.
                krypton.DataSource = elements.Count == 0 ? null : new BindingSource(elements, null);
                AdjustDropDownWidth(krypton.ComboBox, "Value");
            }
            else if (ctrl is DataSourcesListControl)
            {
                (ctrl as DataSourcesListControl).LoadDSTypes(elements);
            }
        }

        /// <summary>
        /// Keys are the integer val and values the names, in ascending val order; duplicate val
        /// entries in sp_list would make ToDictionary throw.
        /// </summary>
        private static Dictionary<int, string> GetSourceTypes(int from, int to)
        {
            string query = string.Format(@"
SELECT name_param, cast(val as integer) as val
FROM sp_list
WHERE denom = 'TYPESOURCE' AND cast(val as integer) >= {0} AND cast(val as integer) <= {1}
ORDER BY cast(val as integer)", from, to);

            var dt = localDM.ExecQryNE(query);
            // Перевели в слварь
            return dt.Rows.Cast<DataRow>().ToDictionary(t => Convert.ToInt32(t["val"]), t => t["name_param"].ToString());
        }

        /// <summary>
        /// Возвращает словарь со всеми типами исходных данных.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> GetAllSourceTypes()
        {
            return GetSourceTypes(0, int.MaxValue);
        }

        /// <summary>
        /// Flattens row by row with the separator after each item, then removes the last separator,
        /// so {{1,2},{3,4}} with ";" gives "1;2;3;4". For an empty array LastIndexOf returns -1 and
        /// Remove throws.
        /// </summary>
        public static string TwoDimArrayToString(Object[,] arr, String separator)
        {
            StringBuilder sb = new StringBuilder();
            for (int y = 0; y < arr.GetLength(0); y++)
                for (int x = 0; x < arr.GetLength(1); x++)
                    sb.AppendFormat("{0}{1}", arr[y, x], separator);
            return sb.ToString().Remove(sb.ToString().LastIndexOf(separator));
        }

        /// <summary>
        /// Inverse of TwoDimArrayToString: splits and fills xCount columns per row; items that do
        /// not fill a whole row are dropped, so 5 items with xCount 2 give 2 rows.
        /// </summary>
        public static Object[,] StringToTwoDimArray(string str, string separator, int xCount)
        {
            var strArr = str.Split(new string[] { separator }, StringSplitOptions.None);
            var objArr = new Object[(strArr.Length / xCount), xCount];
            for (int y = 0; y < (strArr.Length / xCount); y++)
                for (int x = 0; x < xCount; x++)
                    objArr[y, x] = strArr[y * xCount + x];
            return objArr;
        }

        /// <summary>
        /// Уменьшает размер иконки формы до 16x16 пикселей
        /// </summary>
        /// <param name="form"></param>
        public static void FixFormIcon(Form form)
        {
            // Icons taller than 16 pixels are redrawn at 16 by 16 through a bitmap; in every case
            // the form ends up with a clone of its icon. Errors, such as a form without an icon,
            // are ignored.
            try
            {
                if (form.Icon.Size.Height > 16)
                {
                    Bitmap bmp = new System.Drawing.Bitmap(16, 16);
                    using (Graphics gph = Graphics.FromImage(bmp))
                        gph.DrawImage(form.Icon.ToBitmap(), new Rectangle(0, 0, 16, 16));
                    Icon ico1 = Icon.FromHandle(bmp.GetHicon());
                    form.Icon = ico1;
                }
                form.Icon = (Icon)form.Icon.Clone();
            }
            catch { }
        }

        /// <summary>
        /// Current-time expression: NOW() on PG; on MS dbo.GETDATE_DB() when DB_VERS is at least
        /// 5.0.0, otherwise GETDATE(); sysdate for other types. The DB_VERS checks keep
        /// CompareVersionDB away from the undotted default "0".
        /// </summary>
        public static string SqlNow()
        {
            string sql = string.Empty;
            try
            {
                if (Config.Instance.DB_TYPE == "PG")
                    sql = "NOW()";
                else if (Config.Instance.DB_TYPE == "MS")
                {
                    if (DB_VERS != "0" && !String.IsNullOrEmpty(DB_VERS) && CompareVersionDB("5.0.0") >= 0)
                        sql = "dbo.GETDATE_DB()";
                    else
                        sql = "GETDATE()";
                }
                else
                    sql = "sysdate";
            }
            catch { }
            return sql;
        }
        /// <summary>
        /// Differs from SqlNow on PG only: clock_timestamp() gives the time at each call, whereas
        /// NOW() stays fixed at the start of the transaction.
        /// </summary>
        public static string SqlClock
        {
            get
            {
                if (Config.Instance.DB_TYPE == "PG")
                    return "clock_timestamp()";
                else if(Config.Instance.DB_TYPE == "MS")
                {
                    if (DB_VERS != "0" && !String.IsNullOrEmpty(DB_VERS) && CompareVersionDB("5.0.0") >= 0)
                        return "dbo.GETDATE_DB()";
                    else
                        return "GETDATE()";
                }
                else
                    return "sysdate";
            }
        }

        /// <summary>
        /// The PG variant casts NOW() to timestamp without time zone; other types get the same text
        /// as SqlNow.
        /// </summary>
        public static string SqlNowWithoutTimeZone()
        {
            string sql = string.Empty;
            try
            {
                if (Config.Instance.DB_TYPE == "PG")
                    sql = "NOW()::timestamp without time zone";
                else if (Config.Instance.DB_TYPE == "MS")
                {
                    if (DB_VERS != "0" && !String.IsNullOrEmpty(DB_VERS) && CompareVersionDB("5.0.0") >= 0)
                        sql = "dbo.GETDATE_DB()";
                    else
                        sql = "GETDATE()";
                }
                else
                    sql = "sysdate";
            }
            catch { }
            return sql;
        }


        /// <summary>
        /// Only "ORA", "MS" and "PG" have cases; ORAOLD and unknown types get the field unchanged.
        /// SqlMonthExtract and SqlDayExtract follow the same pattern.
        /// </summary>
        public static string SqlYearExtract(string field)
        {
            string sql = "{0}";
            switch(cDB_TYPE)
            {
                case "ORA":
                    sql = "extract(year from {0})";
                    break;
                case "MS":
                    sql = "year({0})";
                    break;
                case "PG":
                    sql = "DATE_PART('YEAR', {0})";
                    break;
            }
            return String.Format(sql, field);
        }

        public static string SqlMonthExtract(string field)
        {
            string sql = "{0}";
            switch (cDB_TYPE)
            {
                case "ORA":
                    sql = "extract(month from {0})";
                    break;
                case "MS":
                    sql = "month({0})";
                    break;
                case "PG":
                    sql = "DATE_PART('MONTH', {0})";
                    break;
            }
            return String.Format(sql, field);
        }

        public static string SqlDayExtract(string field)
        {
            string sql = "{0}";
            switch (cDB_TYPE)
            {
                case "ORA":
                    sql = "extract(day from {0})";
                    break;
                case "MS":
                    sql = "day({0})";
                    break;
                case "PG":
                    sql = "DATE_PART('DAY', {0})";
                    break;
            }
            return String.Format(sql, field);
        }

        /// <summary>
        /// ("dt", 3) gives "dt + 3" on ORA, "DATEADD(d, 3, dt)" on MS and "dt + interval '3 day'"
        /// on PG; other types return the field without adding anything.
        /// </summary>
        public static string SqlAddDays(string field, int count)
        {
            string sql = "{0}";
            switch (cDB_TYPE)
            {
                case "ORA":
                    sql = "{0} + {1}";
                    break;
                case "MS":
                    sql = "DATEADD(d, {1}, {0})";
                    break;
                case "PG":
                    sql = "{0} + interval '{1} day'";
                    break;
            }
            return String.Format(sql, field, count);
        }

        /// <summary>
        /// count is SQL text, so PG multiplies it by a one-minute interval and MS passes it to
        /// DATEADD; for ORA the result is empty text.
        /// </summary>
        public static string SqlAddMinutes(string field, string count)
        {
            string sql = "{0}";
            switch (cDB_TYPE)
            {
                case "ORA":
                    sql = "";
                    break;
                case "MS":
                    sql = "DATEADD(minute, {1}, {0})";
                    break;
                case "PG":
                    sql = "{0} + {1} * interval '1 min'";
                    break;
            }
            return String.Format(sql, field, count);
        }

        /// <summary>
        /// Display name expression: with showSerial, the table's namefider is joined with the
        /// serial from fgetschetserial in parentheses, for example on PG "f.namefider || ' (' ||
        /// cast(fgetschetserial(f.idfiders, null) as varchar) || ')'"; ORA casts to varchar2(20).
        /// Without showSerial it is just tableName.namefider.
        /// </summary>
        public static string SqlPointName(bool showSerial, string tableName)
        {
            if (showSerial)
                return String.Format("{3}.namefider {0} ' (' {0} cast({1}fgetschetserial({3}.idfiders, null) as {2}) {0} ')'", MainVar.DbPlus, MainVar.FuncPrefix, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", tableName);
            return tableName + ".namefider";
        }

        /// <summary>
        /// Widens the drop-down to the widest item text measured in the box's font, handling
        /// DataRowView items (using field), strings and KeyValuePair&lt;int, string&gt;; the type
        /// is judged from the first item, and other types keep the box width. It adds scroll bar
        /// width plus 22 pixels when the list scrolls, otherwise 10, and never makes the drop-down
        /// narrower.
        /// </summary>
        public static void AdjustDropDownWidth(ComboBox cbb, string field)
        {
            int maxWidth = cbb.Width;
            if (cbb.Items.Count > 0)
            {
                if (cbb.Items[0] is DataRowView)
                {
                    maxWidth = (from DataRowView i in cbb.Items select TextRenderer.MeasureText(i.Row[field].ToString(), cbb.Font).Width).Max();
                }
                else if (cbb.Items[0] is String)
                {
                    maxWidth = (from String s in cbb.Items select TextRenderer.MeasureText(s, cbb.Font).Width).Max();
                }
                else if (cbb.Items[0] is KeyValuePair<int, string>)
                {
                    maxWidth = (from KeyValuePair<int, string> i in cbb.Items select TextRenderer.MeasureText(i.Value, cbb.Font).Width).Max();
                }
            }

            maxWidth += cbb.Items.Count > cbb.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth + 22 : 10;

            if (cbb.DropDownWidth < maxWidth)
                cbb.DropDownWidth = maxWidth;
        }

        /// <summary>
        /// Returns the allowed-points filter for a scheme from UserInfo, with the reply "0" mapped
        /// to empty text.
        /// </summary>
        public static string GetFilterSQL(int schemeId, DM dm)
        {
            string fFiders = UserInfo.getAllowedFiders(dm, schemeId.ToString());
            if (fFiders != "0")
                return fFiders;
            else return "";
        }

        /// <summary>
        /// Inserts one d_log row unless dm is null or the database is read-only. A positive port is
        /// kept; otherwise the port is -1 for AppList.ALL or the negated application code, so code
        /// 3 gives -3. Single quotes in the message become double quotes and it is cut to 250
        /// characters. host_ip and host_name are written only when that column exists, defaulting
        /// to this machine. Every error is swallowed.
        /// </summary>
        public static void ToDbLog(DM dm, DbLogMessageType inType, int inVal, string inMsg, int session, int port, int userId, string hostIp = null, string hostName = null)
        {
            if (dm == null || DBReadonly) return;
            try
            {
                int inPort = (port > 0) ? port : (CurrentAppName == AppList.ALL ? -1 : -(int)CurrentAppName);
                string dt = SqlNow();
                string msg = inMsg.Replace('\'', '"');
                if (msg.Length > 250)
                    msg = msg.Substring(0, 250);
                string cmdTxt;
                if(UseHostInLog)
                    cmdTxt = string.Format("insert into d_log (idSession,DT,idPorts,idTypeMes,Mes,val,idUser,idApp, host_ip, host_name) values ({0},{1},{2},{3},'{4}',{5},{6},{7},'{8}','{9}')",
                        session, dt, inPort, (int)inType, msg, inVal, userId, (int)CurrentAppName, hostIp??HostIPAddr, hostName??HostName);
                else
                    cmdTxt = string.Format("insert into d_log (idSession,DT,idPorts,idTypeMes,Mes,val,idUser,idApp) values ({0},{1},{2},{3},'{4}',{5},{6},{7})",
                        session, dt, inPort, (int)inType, msg, inVal, userId, (int)CurrentAppName);
                dm.ExecCommandNE(cmdTxt);
            }
            catch { }
        }

        /// <summary>
        /// Same row built on a raw connection; the lock on conn keeps callers that share the
        /// connection from creating and running commands on it at the same time.
        /// </summary>
        public static void ToDbLog(IDbConnection conn, DbLogMessageType inType, int inVal, string inMsg,
            int session, int port, int userId, string hostIp = null, string hostName = null)
        {
            if (conn == null || DBReadonly) return;

            try
            {
                int inPort = (port > 0) ? port : (CurrentAppName == AppList.ALL ? -1 : -(int)CurrentAppName);
                string dt = SqlNow();
                string msg = inMsg.Replace('\'', '"');
                if (msg.Length > 250)
                    msg = msg.Substring(0, 250);
                lock(conn)
                {
                    IDbCommand command = conn.CreateCommand();
                    if (UseHostInLog)
                        command.CommandText =
                            string.Format("insert into d_log (idSession,DT,idPorts,idTypeMes,Mes,val,idUser,idApp, host_ip, host_name) values ({0},{1},{2},{3},'{4}',{5},{6},{7},'{8}','{9}')",
                            session, dt, inPort, (int)inType, msg, inVal, userId, (int)CurrentAppName, hostIp ?? HostIPAddr, hostName ?? HostName);
                    else
                        command.CommandText =
                                string.Format("insert into d_log (idSession,DT,idPorts,idTypeMes,Mes,val,idUser,idApp) values ({0},{1},{2},{3},'{4}',{5},{6},{7})",
                                    session, dt, inPort, (int)inType, msg, inVal, userId, (int)CurrentAppName);
                    command.ExecuteNonQuery();
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the user with UserInfo.userId and leaves the host values to their defaults.
        /// </summary>
        public static void ToDbLog(IDbConnection conn, DbLogMessageType inType, int inVal, string inMsg, int session, int port)
        {
            ToDbLog(conn, inType, inVal, inMsg, session, port, UserInfo.userId, null, null);
        }

        /// <summary>
        /// Logs through the command's connection with session and port 0 and the current user.
        /// </summary>
        public static void ToDbLog(DbCommand cmd, DbLogMessageType inType, int inVal, string inMsg)
        {
            ToDbLog(cmd.Connection, inType, inVal, inMsg, 0, 0, UserInfo.userId);
        }

        public static void ToDbLog(DM dm, DbLogMessageType inType, int inVal, string inMsg, int session, int port)
        {
            ToDbLog(dm, inType, inVal, inMsg, session, port, UserInfo.userId);

        }
        /// <summary>
        /// Uses localDM, which may be null, in which case the main overload writes nothing.
        /// </summary>
        public static void ToDbLog(DbLogMessageType inType, int inVal, string inMsg, int userId, string hostIp = null, string hostName = null)
        {
            DM dm = (localDM != null) ? localDM : null;
            ToDbLog(dm, inType, inVal, inMsg, 0, 0, userId, hostIp, hostName);
        }
        public static void ToDbLog(DbLogMessageType inType, int inVal, string inMsg)
        {
            ToDbLog(inType, inVal, inMsg, UserInfo.userId, null, null);
        }


        /// <summary>
        /// Builds a context menu with one checkable item per column that has header text; clicking
        /// toggles that column's Visible. Each item keeps the grid in Tag and the column name in
        /// Name, which the click handler reads. The new menu replaces any menu the grid had.
        /// </summary>
        public static void CreateGridMenu(DataGridView grid)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (!String.IsNullOrEmpty(col.HeaderText))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(col.HeaderText);
                    item.Checked = col.Visible;
                    item.Tag = grid;
                    item.Name = col.Name;
                    item.Click += (sender, args) =>
                    {
                        var item1 = sender as ToolStripMenuItem;
                        item1.Checked = !item1.Checked;
                        (item1.Tag as DataGridView).Columns[item1.Name].Visible = item1.Checked;
                    };
                    menu.Items.Add(item);

                }
            }
            grid.ContextMenuStrip = menu;
        }

        /// <summary>
        /// True only for integers defined in Rcode, so 107 is valid and 103 is not.
        /// </summary>
        public static bool RCodeCheck(int inRCode)
        {
            return Enum.GetValues(typeof(MainVar.Rcode)).Cast<int>().Any(x => inRCode == x);
        }

        public enum Rcode
        {
            AutoData = 100, //Автоматические значения
            BypassFiderData = 101, //"Байпасные" По фидерам и метрологии напрямую из базы
            FromMaketData = 102, //"Байпасные" Выведенные из Макета
            Manual = 107, //Ручные значения
            ManualFixed = 108,//Ручные с фиксацией
            CalculatedData = 109,  //Расчетныe
            CalculatedDataNotFull = 110,  //Расчетныe неполно (отсутствуют исходные данные)
            FillData = 111, //Составленные
            CompensationData = 112, //Компенсированныe данные
            PrognosisData = 113, //Прогнозные
            NotFull = 201,//Неполный массив
            NoData = 202, //Нет данных
            StartMeterData = 211, //начало графика прибора
            StopMeterData = 212, //Конец графика прибора
            StartBypassDataMain = 221, //начало графика Байпас на Учетном
            StopBypassDataMain = 222, //Конец графика Байпас на Учетном
            StartBypassDataBypass = 223,   //начало графика Байпас на Байпасном - байпас
            StopBypassDataBypass = 224,  //Конец графика Байпас на Байпасном
            IsEditByConsumer = 225, //ручной с фиксацией абонентом
        }
        /// <summary>
        /// Checks for a registered COM ProgID MSOLEDBSQL; LoadUsedDB then uses that provider for MS
        /// instead of SQLOLEDB.1.
        /// </summary>
        public static bool HasMsOleDbSql()
        {
            try
            {
                var t = Type.GetTypeFromProgID("MSOLEDBSQL");
                return t != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// One supported database: connection template, position in UsedDB, type code, display
        /// name, provider and date-time pattern.
        /// </summary>
        public struct UsedDBStruct
        {
            public string ConStr;
            public int dbIndex;
            public string dbType;
            public string dbName;
            public string dbProvider;
            public string dbDTime;
        }

        /// <summary>
        /// Builds the fixed six-entry table in the order MS, ORA, PG, ORAOLD, MYSQL, FILE; dbIndex
        /// always equals the array position. Templates share placeholder numbers: {0} provider, {1}
        /// user, {2} password, {3} server, {4} database or data source, {5} port (PG only). The MS
        /// and PG templates tag the connection with the application name and product version; FILE
        /// has empty strings.
        /// </summary>
        public static UsedDBStruct[] LoadUsedDB()
        {
            UsedDBStruct[] inDB = new MainVar.UsedDBStruct[6];

            inDB[0].dbIndex = 0;
            inDB[0].ConStr = "Provider={0:S};User ID={1:S};Password={2:S};Data Source={3:S};Initial Catalog={4:S};MultipleActiveResultSets=True;Pooling=false;App="
                + AppDomain.CurrentDomain.FriendlyName + " (" + Application.ProductVersion + ");";
            inDB[0].dbName = @"MS SQL";
            inDB[0].dbType = @"MS";
            inDB[0].dbProvider = HasMsOleDbSql() ? @"MSOLEDBSQL" : @"SQLOLEDB.1";
            inDB[0].dbDTime = @"dd.MM.yyyy HH:mm:ss";

            inDB[1].dbIndex = 1;
            inDB[1].ConStr = @"User Id={1}; Password={2}; Data Source={4};";
            inDB[1].dbName = @"ORACLE";
            inDB[1].dbType = @"ORA";
            inDB[1].dbProvider = @"Oracle.DataAccess.Client";
            inDB[1].dbDTime = @"dd.MM.yyyy HH24:mi:ss";

            inDB[2].dbIndex = 2;
            inDB[2].ConStr = "Server={3:S};Port={5};Database={4:S};User Id={1:S};Password={2:S};Pooling=false;ApplicationName="
                + AppDomain.CurrentDomain.FriendlyName + " (" + Application.ProductVersion + ")";
            inDB[2].dbName = "PostgreSQL";
            inDB[2].dbType = "PG";
            inDB[2].dbProvider = "PostgreSQL";
            inDB[2].dbDTime = @"dd.MM.yyyy HH24:mi:ss";

            inDB[3].dbIndex = 3;
            inDB[3].ConStr = @"Provider={0:S};User ID={1:S};Password={2:S};Data Source={4:S};OLEDB.NET=true";
            inDB[3].dbName = @"ORACLE(OLD)";
            inDB[3].dbType = @"ORAOLD";
            inDB[3].dbProvider = @"MSDAORA";
            inDB[3].dbDTime = @"dd.MM.yyyy HH24:mi:ss";

            inDB[4].dbIndex = 4;
            inDB[4].ConStr = "Server={3};Database={4};Uid={1};Pwd={2};";
            inDB[4].dbName = "MYSQL";
            inDB[4].dbType = "MYSQL";
            inDB[4].dbProvider = "MYSQL Provider";
            inDB[4].dbDTime = @"dd.MM.yyyy HH:mm:ss";

            inDB[5].dbIndex = 5;
            inDB[5].ConStr = @"";
            inDB[5].dbName = @"File";
            inDB[5].dbType = @"FILE";
            inDB[5].dbProvider = @"";
            inDB[5].dbDTime = @"";

            return inDB;
        }

        public enum TypeReq
        {
            GetUpdateAll = 0, GetDirInfo = 1, GetFileContent = 2,
            PutFile = 3
        }

        public enum RepType
        {
            Unknown = -1, Current = 0, Graphic, Features, Month, Events
        }

        public enum Operations { Plus = 0, Multiply = 1, Min = 2, Max = 3, Avg = 4 }

        public static Nullable<double> Compute(List<DataGridViewColumn> columns, Operations operation, int prec)
        {
            if (columns.Count == 0) return null;
            int nRec;

            List<object> allCells = columns[0].DataGridView.Rows.Cast<DataGridViewRow>().Where(r => r.Tag != null && int.TryParse(r.Tag.ToString(), out nRec))  // Строки с данными
                                       .SelectMany(r => r.Cells.Cast<DataGridViewCell>().Where(c => columns.Contains(c.OwningColumn)) // Ячейки с данными (interceptions)
                                           .Select(c => c.Value)).Where(v => (v != DBNull.Value) && (v != null)).ToList();

            if (allCells.Count == 0)
                return null;

            double result;
            switch (operation)
            {
                case Operations.Plus:
                    result = 0;
                    break;
                case Operations.Multiply:
                    result = 1.0;
                    break;
                case Operations.Min:
                    result = Convert.ToDouble(allCells.First());
                    break;
                case Operations.Max:
                    result = Convert.ToDouble(allCells.First());
                    break;
                case Operations.Avg:
                    result = 0;
                    break;
                default:
                    return null;
            }

            foreach (var i in allCells)
            {
                switch (operation)
                {
                    case Operations.Plus:
                        result += Math.Round(Convert.ToDouble(i), prec, MidpointRounding.ToEven);
                        break;
                    case Operations.Multiply:
                        result *= Math.Round(Convert.ToDouble(i), prec, MidpointRounding.ToEven);
                        break;
                    case Operations.Min:
                        if (result > Convert.ToDouble(i)) result = Convert.ToDouble(i);
                        break;
                    case Operations.Max:
                        if (result < Convert.ToDouble(i)) result = Convert.ToDouble(i);
                        break;
                    case Operations.Avg:
                        result += Convert.ToDouble(i);
                        break;
                }
            }
            if (operation == Operations.Avg)
                return result / allCells.Count;
            return result;
        }

        /// <summary>
        /// Same operations over rows chosen by filter from tbl, reading one field. DBNull counts as
        /// 0 in Plus and Avg, as 1 in Multiply, and is skipped in Min and Max; Avg still divides by
        /// all selected rows, so 2, null and 4 average to 2. If every value is null, Min gives
        /// Double.MaxValue and Max Double.MinValue.
        /// </summary>
        public static Nullable<double> Compute(DataTable tbl, Operations operation, string field, string filter, int prec)
        {
            var rows = tbl.Select(filter);
            if (rows.Length == 0)
                return null;
            double result;
            switch (operation)
            {
                case Operations.Plus:
                    result = 0;
                    break;
                case Operations.Multiply:
                    result = 1.0;
                    break;
                case Operations.Min:
                    result = (rows[0][field] == DBNull.Value) ? Double.MaxValue : Convert.ToDouble(rows[0][field]);
                    break;
                case Operations.Max:
                    result = (rows[0][field] == DBNull.Value) ? Double.MinValue : Convert.ToDouble(rows[0][field]);
                    break;
                case Operations.Avg:
                    result = 0;
                    break;
                default:
                    return null;
            }

            foreach (var i in rows)
            {
                switch (operation)
                {
                    case Operations.Plus:
                        result += (i[field] == DBNull.Value) ? 0 : Math.Round(Convert.ToDouble(i[field]), prec, MidpointRounding.ToEven);
                        break;
                    case Operations.Multiply:
                        result *= (i[field] == DBNull.Value) ? 1 : Math.Round(Convert.ToDouble(i[field]), prec, MidpointRounding.ToEven);
                        break;
                    case Operations.Min:
                        if ((i[field] != DBNull.Value) && (result > Convert.ToDouble(i[field])))
                            result = Convert.ToDouble(i[field]);
                        break;
                    case Operations.Max:
                        if ((i[field] != DBNull.Value) && (result < Convert.ToDouble(i[field])))
                            result = Convert.ToDouble(i[field]);
                        break;
                    case Operations.Avg:
                        result += (i[field] == DBNull.Value) ? 0 : Convert.ToDouble(i[field]);
                        break;
                }
            }
            if (operation == Operations.Avg)
                return result / rows.Length;
            return result;
        }

        /// <summary>
        /// Maps a request status to its localized label; unlisted values give empty text.
        /// </summary>
        public static string ReqStatusToStr(IBSReqStatus status)
        {
            switch (status)
            {
                case IBSReqStatus.Primary:
                    return txtFirstReq;
                case IBSReqStatus.New:
                    return statNew;
                case IBSReqStatus.Accepted:
                    return statConfirm;
                case IBSReqStatus.Rejected:
                    return statReject;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Exports visible columns and visible rows into a new table document: headers go to row 1
        /// as text cells in column index order or, with useDisplayIndex, screen order; data fills a
        /// block from row 2, column 1, sized visible rows by visible columns. Every value is sent
        /// as text. A missing document engine shows an error and returns; other exceptions show a
        /// message.
        /// </summary>
        public static void ToExcel(DataGridView grd, bool useDisplayIndex = false)
        {
            bool err = false;
            Office.ATableDocument doc = Office.ATableDocument.GetInstance();
            try
            {
                if (doc == null)
                {
                    Err.ShowError(cError + "!", mTableEditorErr);
                    return;
                }
                doc.Create();

                int j = grd.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
                int recCountWithRem = grd.Rows.Cast<DataGridViewRow>().Count(c => c.Visible); // Количество записей (как и заявленное изначально)
                var sortedColumns = grd.Columns.OfType<DataGridViewColumn>().OrderBy(x => useDisplayIndex ? x.DisplayIndex : x.Index);
                if (!err)
                {
                    int col = 1;
                    foreach (DataGridViewColumn gColumn in sortedColumns)
                    {
                        if (gColumn.Visible)
                        {
                            doc.SetCellTextFormat(1, col);
                            doc.SetCellValue(1, col, gColumn.HeaderText);
                            col++;
                        }
                    }
                }

                // data is sized from the visible counts, so its rows and columns line up with the
                // header cells written above.
                string[,] data = new string[recCountWithRem, j];
                int index = 0;
                foreach (DataGridViewRow gRow in grd.Rows)
                {
                    if (gRow.Visible)
                    {
                        int k = 0;
                        foreach (DataGridViewColumn dColumn in sortedColumns)
                        {
                            try
                            {
                                if (dColumn.Visible)
                                {
                                    string str = grd[dColumn.Index, gRow.Index].Value == null ? "" : grd[dColumn.Index, gRow.Index].Value.ToString();
                                    data[index, k] = str;
                                    if (doc.GetDefaultTemplateExt() == "ots" && data[index, k] == null)
                                        data[index, k] = String.Empty;
                                    k++;
                                }
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                        }
                        index++;
                    }
                }
                doc.SetRangeValue(2, 1, 2 + recCountWithRem - 1, 1 + j - 1, data);
                doc.Show();
                doc.Release();
            }
            catch (Exception ev)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("{0}: {1}", cError, ev.Message), cError);
            }
        }

        /// <summary>
        /// Sector states occupy t_sysparam ids from 1400 to 1499; DeleteOldSectorStates removes
        /// entries at least daysOldStates days old to free ids.
        /// </summary>
        private static int startStateInterval = 1400;
        private static int endStateInterval = 1499;
        private static int daysOldStates = 5;

        /// <summary>
        /// Scans ids 1400 to 1499 and deletes entries whose state time is at least 5 days behind
        /// the database clock: REQSTATE and MAILERSTATE entries are parsed by their state classes,
        /// CALCSTATE entries by the cDTime text before the first "|". Other names, and CALCSTATE
        /// text without "|" or with an unreadable time, are kept. All deletions run in one DELETE
        /// ... IN statement.
        /// </summary>
        private static void DeleteOldSectorStates()
        {
            if (MainVar.stateDM == null)
            {
                MainVar.stateDM = new DM();
                MainVar.stateDM.Connect();
            }
            var stateDataSet = MainVar.stateDM.ExecQryNE("SELECT idparam, paramname, val as state FROM t_sysparam WHERE idparam >= {0} AND idparam <= {1}", startStateInterval, endStateInterval);
            var dtDb = MainVar.stateDM.GetDBDateTime();
            var toDelete = new List<int>();
            foreach (DataRow dr in stateDataSet.Rows)
            {
                var statedenom = dr["paramname"].ToString();
                var state = dr["state"].ToString();
                if (statedenom.StartsWith("REQSTATE"))
                {
                    var rs = new global::Common.ReqState(state, dtDb, "0");
                    if ((dtDb - rs.Dt).TotalDays >= daysOldStates)
                        toDelete.Add(Convert.ToInt32(dr["idparam"]));
                }
                else if (statedenom.StartsWith("MAILERSTATE"))
                {
                    var ms = new global::Common.MailerState(state, dtDb);
                    if ((dtDb - ms.Dt).TotalDays >= daysOldStates)
                        toDelete.Add(Convert.ToInt32(dr["idparam"]));
                }
                else if (statedenom.StartsWith("CALCSTATE"))
                {
                    var vals = state.Split('|');
                    if (vals.Length > 1)
                    {
                        try
                        {
                            DateTime dt;
                            if (DateTime.TryParseExact(vals[0], MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dt))
                            {
                                if ((dtDb - dt).TotalDays >= daysOldStates)
                                    toDelete.Add(Convert.ToInt32(dr["idparam"]));
                            }
                        }
                        catch { }
                    }
                }
            }
            if (toDelete.Count > 0)
                MainVar.stateDM.ExecCommand("DELETE FROM t_sysparam WHERE idparam in ({0})", string.Join(", ", toDelete.Select(id => id.ToString())));
        }
        /// <summary>
        /// Метод сохранения состояния (Req, Mailer, Calculator) по секторам. Диапазон состояний от 1400 до 1499
        /// </summary>
        /// <param name="denom">Тип состояния</param>
        /// <param name="state">Само состояние</param>
        /// <param name="descr">Описание</param>
        /// <returns></returns>
        public static bool SaveState(string denom, string state, string descr = "")
        {
            if (MainVar.stateDM == null)
            {
                MainVar.stateDM = new DM();
                MainVar.stateDM.Connect();
            }
            int idparam = MainVar.stateDM.GetNumberNE(@"SELECT idparam FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'", denom?.Replace("'", "''"));
            // Int32.MinValue from GetNumberNE is taken to mean no row of paramtype 15 with this
            // name exists yet.
            if (idparam == Int32.MinValue)
            {
                // The three plain names without a sector suffix get fixed ids 1500, 1501 and 1502,
                // outside the sector range.
                if (denom == "REQSTATE")
                    idparam = 1500;
                else if (denom == "MAILERSTATE")
                    idparam = 1501;
                else if (denom == "CALCSTATE")
                    idparam = 1502;
                else
                {
                    // Other names take the lowest free id in the range: Enumerable.Range(1400, 99)
                    // yields 1400 through 1498, and FirstOrDefault returns 0 when all are taken,
                    // which triggers one cleanup pass and a second search.
                    List<int> GetIds() => MainVar.stateDM.ExecQryNE("SELECT idparam FROM t_sysparam WHERE idparam >= {0} AND idparam <= {1}", startStateInterval, endStateInterval)
                            .Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idparam"])).OrderBy(i => i).ToList();

                    var ids = GetIds();
                    idparam = Enumerable.Range(startStateInterval, endStateInterval - startStateInterval).FirstOrDefault(i => !ids.Contains(i));
                    if (idparam == 0)
                    {
                        // try to delete old states
                        DeleteOldSectorStates();
                        ids = GetIds();
                        idparam = Enumerable.Range(startStateInterval, endStateInterval - startStateInterval).FirstOrDefault(i => !ids.Contains(i));
                    }
                }
                // Still 0 after cleanup means no free slot, and the state is not saved.
                if (idparam == 0)
                    return false;
                // Inserts the new row with paramtype 15, doubling quotes in name, state and
                // description.
                return MainVar.stateDM.ExecCommandNE(@"INSERT INTO t_sysparam (idparam, paramtype, paramname, val, paramdescr) VALUES ({0}, 15, '{1}', '{2}', '{3}')", idparam, denom?.Replace("'", "''"), state?.Replace("'", "''"), descr?.Replace("'", "''"));
            }
            // An existing row is updated only when id, type and name all match.
            return MainVar.stateDM.ExecCommandNE(@"UPDATE t_sysparam SET val = '{0}', paramdescr = '{1}' WHERE idparam = {2} AND paramtype = 15 AND paramname = '{3}'", state?.Replace("'", "''"), descr?.Replace("'", "''"), idparam, denom?.Replace("'", "''"));
        }

        /// <summary>
        /// Accepts only uppercase ASCII letters, digits and hyphens, at least one character:
        /// "10X-A1" matches, while "10x" and empty text do not. A null argument makes IsMatch
        /// throw.
        /// </summary>
        private static readonly Regex regexEIC = new Regex(@"^[A-Z0-9\-]+$", RegexOptions.Compiled);
        public static bool IsEICCodeOK(string eicCode)
        {
            return regexEIC.IsMatch(eicCode);
        }
        /// <summary>
        /// Returns the file path in the application folder or, with GlobalConfig MultiUser, in the
        /// user profile folder. In multi-user mode the application-folder copy of the file and of
        /// Schemas_.xml seeds the profile copy once, never overwriting an existing one. A null name
        /// means cConfFileName; errors are ignored and keep the application folder.
        /// </summary>
        public static string GetConfPath(string fn = null)
        {
            string s = AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar;
            fn = fn ?? cConfFileName;
            try
            {
                if (GlobalConfig.Instance.MultiUser)
                {
                    string userpathes = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + Path.DirectorySeparatorChar;
                    if (File.Exists(s + fn) && !File.Exists(userpathes + fn))
                        File.Copy(s + fn, userpathes + fn);
                    if (File.Exists(s + @"Schemas_.xml") && !File.Exists(userpathes + @"Schemas_.xml"))
                        File.Copy(s + @"Schemas_.xml", userpathes + @"Schemas_.xml");
                    s = userpathes;
                }
            }
            catch { }

            return s + fn;
        }

        /// <summary>
        /// Reads a public instance field of Config by name through reflection, fields only and not
        /// properties; an unknown name or any error gives null.
        /// </summary>
        public static object GetConfigValue(string fName)
        {
            try
            {
                FieldInfo tField = typeof(Config).GetField(fName);
                if (tField == null)
                    return null;
                return tField.GetValue(Config.Instance);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Turns a null result, from an unknown name or a field holding null, into defValue.
        /// </summary>
        public static object GetConfigValue(string fName, object defValue)
        {
            object tmp = GetConfigValue(fName);
            if (tmp == null)
                return defValue;
            return tmp;
        }

        /// <summary>
        /// Converts value to the field's type, unwrapping Nullable&lt;T&gt;, so "12" for an int
        /// field becomes 12. An unknown name or a failed conversion returns false; null is stored
        /// as null.
        /// </summary>
        public static bool SetConfigValue(string fName, object value)
        {
            try
            {
                FieldInfo tField = typeof(Config).GetField(fName);
                if (tField == null)
                    return false;

                Type t = Nullable.GetUnderlyingType(tField.FieldType) ?? tField.FieldType;
                object safeValue = (value == null) ? null : Convert.ChangeType(value, t);

                tField.SetValue(Config.Instance, safeValue);
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Restores a form from the Config fields &lt;fDenom&gt;Size, &lt;fDenom&gt;Point and
        /// &lt;fDenom&gt;FormState, so fDenom "Main" reads MainSize. Size and location are applied
        /// only when a non-maximized state is stored, the size is positive and the location
        /// non-negative; the stored state is applied last.
        /// </summary>
        public static void SetFormConfigParam(Form f, string fDenom)
        {
            try
            {
                if (f != null)
                {
                    object size = GetConfigValue(fDenom + "Size");
                    object point = GetConfigValue(fDenom + "Point");
                    object state = GetConfigValue(fDenom + "FormState");
                    if (state != null)
                        if ((FormWindowState)state != FormWindowState.Maximized)
                        {
                            if (size != null)
                                if (((Size)size).Width > 0)
                                    if (((Size)size).Height > 0)
                                        f.Size = (Size)size;
                            if (point != null)
                                if (((Point)point).X >= 0)
                                    if (((Point)point).Y >= 0)
                                        f.Location = (Point)point;
                        }
                    if (state != null)
                        f.WindowState = (FormWindowState)state;
                }
            }
            catch { }
        }
        /// <summary>
        /// Writes the three fields SetFormConfigParam reads; the Config fields must already exist,
        /// or SetConfigValue drops the value. Nothing here writes the configuration to disk.
        /// </summary>
        public static void SaveFormParamInConfig(Form f, string fDenom)
        {
            try
            {
                if (f != null)
                {
                    SetConfigValue(fDenom + "Size", f.Size);
                    SetConfigValue(fDenom + "Point", f.Location);
                    SetConfigValue(fDenom + "FormState", f.WindowState);
                }
            }
            catch { }
        }

        /// <summary>
        /// Semicolon-separated text with a header of column names. Values containing ";" are
        /// wrapped in double quotes, line breaks are removed and inner double quotes become two
        /// apostrophes, so a"b;c becomes "a''b;c". Nulls and DBNull give empty cells; each row ends
        /// with Environment.NewLine.
        /// </summary>
        public static string DataTableToCSV(DataTable tbl)
        {
            var columns = tbl.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => c.DataType);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(";", columns.Keys));
            foreach (DataRow row in tbl.Rows)
            {
                var cells = row.ItemArray.Select(i => string.Format("{0}{1}{0}",
                    (i != null && i.ToString().Contains(";")) ? "\"" : string.Empty,
                    i?.ToString().Replace(Environment.NewLine, string.Empty).Replace("\n", string.Empty).Replace("\"", "''")));
                sb.AppendLine(string.Join(";", cells));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Exact parse with the current culture; format must match the text completely, with no
        /// surrounding spaces allowed.
        /// </summary>
        public static bool ParseDt(object val, string format, out DateTime dt)
        {
            return DateTime.TryParseExact(val?.ToString(), format, null, DateTimeStyles.None, out dt);
        }

        /// <summary>
        /// Uses cDT, so only two-digit day, two-digit month and four-digit year separated by dots
        /// parse.
        /// </summary>
        public static bool ParseDt(object val, out DateTime dt)
        {
            return ParseDt(val?.ToString(), cDT, out dt);
        }

        /// <summary>
        /// Picks one of three texts by language code; any code other than uk, en or ru gets the
        /// English text.
        /// </summary>
        public static string ToLang(string lang, string uk, string en, string ru)
        {
            switch (lang)
            {
                case "uk":
                    return uk;
                case "en":
                    return en;
                case "ru":
                    return ru;
                default:
                    return en;
            }
        }

        /// <summary>
        /// Both short overloads record the current application's code as the event source.
        /// </summary>
        public static void WriteWorkEvent(DM dm, DateTime eventDt, WorkEventType eventType, int objRef, int subObjRef)
        {
            WriteWorkEvent(dm, (int)CurrentAppName, eventDt, eventType, objRef, subObjRef, "", "");
        }

        public static void WriteWorkEvent(DM dm, DateTime eventDt, WorkEventType eventType, int objRef, int subObjRef, string value, string descr)
        {
            WriteWorkEvent(dm, (int)CurrentAppName, eventDt, eventType, objRef, subObjRef, value, descr);
        }

        /// <summary>
        /// Writes one d_work_event row when the table exists, dm is set and the database is
        /// writable. value is cut to 250 characters; empty value or descr is stored as SQL null,
        /// other text quoted with quotes doubled. The event time keeps fractional seconds through
        /// DateToDateTimeFormatMiSec. Errors are swallowed.
        /// </summary>
        public static void WriteWorkEvent(DM dm, int eventSource, DateTime eventDt, WorkEventType eventType, int objRef, int subObjRef, string value, string descr)
        {
            if (!UseWriteEvent || dm == null || DBReadonly) return;
            try
            {
                if (value.Length > 250)
                    value = value.Substring(0, 250);
                value = string.IsNullOrEmpty(value) ? "null" : "'" + value.Replace("'", "''") + "'";
                descr = string.IsNullOrEmpty(descr) ? "null" : "'" + descr.Replace("'", "''") + "'";
                string cmdTxt = string.Format("insert into d_work_event (src, dt, eventcode, objref, subobjref, val, descr) values ({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                    eventSource, DateToDateTimeFormatMiSec(eventDt), (int)eventType, objRef, subObjRef, value, descr);
                dm.ExecCommandNE(cmdTxt);
            }
            catch { }
        }

        /// <summary>
        /// Splits headers longer than 10 characters onto two lines: with two or more spaces the
        /// second space becomes a line break, with exactly one space that space does. "Active
        /// energy total" becomes "Active energy\ntotal"; shorter headers are returned unchanged.
        /// </summary>
        public static string GetColName(string colName)
        {
            string res = colName;
            int spaceCount = colName.Count(char.IsWhiteSpace);
            char[] chars = colName.ToCharArray();
            if (spaceCount > 1 && colName.Length > 10)
            {
                // перенос строки на месте второго пробела
                int pos = colName.Select((c, i) => new { Char = c, Index = i })
                    .Where(item => item.Char == ' ')
                    .Select(item => item.Index)
                    .Skip(1)
                    .FirstOrDefault();
                if (pos > 0 && pos < chars.Length)
                {
                    chars[pos] = '\n';
                    res = new string(chars);
                }
            }
            else if (spaceCount == 1 && colName.Length > 10)
            {
                int pos = colName.IndexOf(" ");
                chars[pos] = '\n';
                res = new string(chars);
            }
            return res;
        }

        /// <summary>
        /// Shared .NET patterns: cDT and cDTime define the text the date builders above produce and
        /// parse, while cBaseDTime and cBaseDTimeMiSec are masks in database syntax, not .NET
        /// patterns.
        /// </summary>
        public static string cMonth = @"MM.yyyy";
        public static string cTime = @"HH:mm";
        public static string cDT = @"dd.MM.yyyy";
        public static string cDTime = @"dd.MM.yyyy HH:mm:ss";
        /// <summary>
        /// %H is the hour without a leading zero, so nine o'clock prints as 9 rather than 09.
        /// </summary>
        public static string cDTimeH = @"dd.MM.yyyy %H:mm:ss";
        public static string cDTimeMiSec = @"dd.MM.yyyy HH:mm:ss.fff";
        public static string cDTimeMicroSec = @"dd.MM.yyyy HH:mm:ss.ffffff";
        public static string cDTimeWithoutSec = @"dd.MM.yyyy HH:mm";
        public static string cBaseDTime = @"dd.MM.yyyy HH24:mi:ss";
        public static string cBaseDTimeMiSec = @"dd.MM.yyyy HH24:mi:ss.ff";
        /// <summary>
        /// Default file name used by GetConfPath when none is passed.
        /// </summary>
        public static string cConfFileName = "test.cfg";
        public static double GrInterval = 0.5;
        public static bool NeedCheckSerial = false;
        public static int FUNC_CODE = 200;
        public static string mcSQL = @"IUG6lGQP92v6UMwY7QPZexxRv5C1F26wKE1ARJ0JRiaeGD5w3Hc/FJKEw4W2ZAhL1+Jyn6F15CL4bnbicd6kHlZtC11OnqZzCsUJLljy6JfRCbwmqmda4/MNCXgIB7TUt/7Nj411cJ/eMuJYa0m+38imOQAY0J5TcLCV84/fpFVoFofCoNvISXEyXjdcLAHE";
        public static int CommandTimeout = 600; // 10 минут
        public static int DbPort = 5432;
        /// <summary>
        /// Current login data; several checks here return false or skip work while userName is
        /// empty, and CriticalUpdate reads userDbUn.
        /// </summary>
        public static sUserInfo UserInfo = new sUserInfo();
        public static string HaspInfo = "";
        public static string[] KeyParams = null;
        public static int lidParamFiderList = 0;
        public static string lParamFiderList = "";
        /// <summary>
        /// Application identity written to d_log and d_work_event, NONE until set; ToDbLog uses its
        /// negated value as the port when no port is given.
        /// </summary>
        public static AppList CurrentAppName = AppList.NONE;
        public static string APP_Path = AppDomain.CurrentDomain.BaseDirectory;
        public static string REP_Path = AppDomain.CurrentDomain.BaseDirectory + @"\Reports\";
        public static string CellFormatThousands = @"### ### ##";
        /// <summary>
        /// Backing field of cDB_TYPE, "PG" until set. Several builders switch on
        /// Config.Instance.DB_TYPE instead, so the dialect is held in two places.
        /// </summary>
        private static string cDB_Type = "PG";
        /// <summary>
        /// -1 means unknown; SUBD_VERS fills it for PG.
        /// </summary>
        public static int subd_vers = -1;
        /// <summary>
        /// Lower limit of the MS datetime type; the MS date builders raise any earlier value to it.
        /// </summary>
        public static DateTime MSMinDate = new DateTime(1753, 1, 1);
        public static ecLogger Logger = null;
        public static Dictionary<string, List<string>> Operators = new Dictionary<string, List<string>>
        {
            {"Kyivstar", new List<string> {"067", "068", "096", "097", "098"}},
            {"MTS", new List<string> {"050", "066", "095", "099"}},
            {"Life", new List<string> {"063", "093"}},
        };

        public static int LengthRequesterBuf = 512000;
        public static int DemoDaysLeft = -1;
        public static bool Use_eType = true;
        /// <summary>
        /// Database version text, "0" until set; UseAddToQualityGr, SqlNow, SqlClock and
        /// CompareVersionDB read it.
        /// </summary>
        public static string DB_VERS = "0";
        public static string cFirma = "";

        public static DateTime LogDepthCriticalDate = DateTime.MinValue;
        public static int IdFiderLastMeterAdded = -1;
        public static int IdNodeLastMeterAdded = -1;

        public static Dictionary<int, int> StdChannels = new Dictionary<int, int>
        {
            { 2, -9 }, { 3, -8 }, { 4, -10 }, { 5, -18 }, { 7, -20 }, { 9, -12 }, { 11, -11 }, { 14, -14 }
        };

        /// <summary>
        /// Display names for connection security choices keyed 0 to 6, with 0 shown as "--".
        /// </summary>
        public static Dictionary<int, string> SecureOptionsList = new Dictionary<int, string>
        {
            { 0, "--" },
            { 1, "Auto" },
            { 2, "SSL" },
            { 3, "StartTls" },
            { 4, "StartTlsWhenAvailable" },
            { 5, "OAuth2 Google" },
            { 6, "OAuth2 Microsoft 365" }
        };

        public static bool NotECDataBase = false;

        /// <summary>
        /// Maps search-mode captions in three languages to FindFiderType; two of the EIC captions
        /// are the same text, so a lookup by caption finds the first of them.
        /// </summary>
        public static readonly List<Tuple<string, FindFiderType>> findFiderTypeList = new List<Tuple<string, FindFiderType>>
        {
            new Tuple<string, FindFiderType>("Серійний номер", FindFiderType.BySerial),
            new Tuple<string, FindFiderType>("Серийный номер", FindFiderType.BySerial),
            new Tuple<string, FindFiderType>("Serial number", FindFiderType.BySerial),
            new Tuple<string, FindFiderType>("EIC-код", FindFiderType.ByEIC),
            new Tuple<string, FindFiderType>("EIC-код", FindFiderType.ByEIC),
            new Tuple<string, FindFiderType>("EIC-code", FindFiderType.ByEIC),
            new Tuple<string, FindFiderType>("Серійний для білінгу", FindFiderType.BySerialBill),
            new Tuple<string, FindFiderType>("Серийный для биллинга", FindFiderType.BySerialBill),
            new Tuple<string, FindFiderType>("Serial for billing", FindFiderType.BySerialBill),
            new Tuple<string, FindFiderType>("Деном довідника", FindFiderType.ByDenom),
            new Tuple<string, FindFiderType>("Деном справочника", FindFiderType.ByDenom),
            new Tuple<string, FindFiderType>("Denome for", FindFiderType.ByDenom)
        };

        /// <summary>
        /// Same caption-to-value mapping for the search order filter, three captions per
        /// FindFiderFilter value.
        /// </summary>
        public static readonly List<Tuple<string, FindFiderFilter>> findFiderFilterList = new List<Tuple<string, FindFiderFilter>>
        {
            new Tuple<string, FindFiderFilter>("Спочатку Розрахункові параметри", FindFiderFilter.CalcDataFirst),
            new Tuple<string, FindFiderFilter>("Сначала Расчетные параметры", FindFiderFilter.CalcDataFirst),
            new Tuple<string, FindFiderFilter>("Calculated parameters first", FindFiderFilter.CalcDataFirst),
            new Tuple<string, FindFiderFilter>("Спочатку Точки обліку", FindFiderFilter.FidersFirst),
            new Tuple<string, FindFiderFilter>("Сначала Точки учета", FindFiderFilter.FidersFirst),
            new Tuple<string, FindFiderFilter>("Accounting points first", FindFiderFilter.FidersFirst),
            new Tuple<string, FindFiderFilter>("Тільки Розрахункові параметри", FindFiderFilter.CalcDataOnly),
            new Tuple<string, FindFiderFilter>("Только Расчетные параметры", FindFiderFilter.CalcDataOnly),
            new Tuple<string, FindFiderFilter>("Calculated parameters only", FindFiderFilter.CalcDataOnly),
            new Tuple<string, FindFiderFilter>("Тільки Точки обліку", FindFiderFilter.FidersOnly),
            new Tuple<string, FindFiderFilter>("Только Точки учета", FindFiderFilter.FidersOnly),
            new Tuple<string, FindFiderFilter>("Accounting points only", FindFiderFilter.FidersOnly)
        };
    }
}
