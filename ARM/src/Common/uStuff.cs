/*
 * Holds the data types and helpers used while filling report templates, plus the application's
 * logging. A DataElem carries one measured value with its metering-point data and a list of
 * AddParam entries. MethodExtensions' Set keeps at most one entry per grouping and denomination,
 * and the Get family looks entries up and converts them with Convert.ChangeType, falling back to a
 * default on any failure. The group counters return the count as it was before the increment, or
 * -1 for an unknown group. In WWErrors every ToConsole overload ends in ToLogFile, which filters
 * by Config.Instance.LoggerLevel, formats the text, sends it to the main window and appends it to
 * a daily file under one shared lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Imaging;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using Npgsql;
using ICSharpCode.SharpZipLib.Zip;
using ARM;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System.Net.Mail;

namespace Common
{
    /// <summary>
    /// Additional parameters to set without any queries into DB
    /// </summary>
    public struct AddParam
    {
        /// <summary>
        /// Node ID
        /// </summary>
        public int NodeId { get; set; }
        /// <summary>
        /// Grouping - subdivsion from XML file, mandatory
        /// </summary>
        public string Grouping { get; set; }
        /// <summary>
        /// Date
        /// </summary>
        public DateTime Dt { get; set; }
        /// <summary>
        /// Value name denominator from XML file(y5, y8_9, R1_6, Sa, ssn_achd_from...), this is always upper case, by default GROUPING
        /// </summary>
        public string ValueDenom { get; set; }
        /// <summary>
        /// Value
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Denomination of the parameters whose values come from the parameter type's query.
        /// </summary>
        public const string cIdParamSql = "IdParamSql";

        /// <summary>
        /// NodeId defaults to 0, and Set always passes 0. Because AddParam is a struct,
        /// default(AddParam) has null strings, a null value and a default date; GetAddParam relies
        /// on that to recognise a failed lookup.
        /// </summary>
        public AddParam(string grouping, string valueDenom, object value, DateTime dt, int nodeid = 0)
        {
            NodeId = nodeid;
            Grouping = grouping;
            ValueDenom = valueDenom;
            Value = value;
            Dt = dt;
        }
    }

    /// <summary>
    /// One value for a template together with its metering-point data; its AddParams list is filled
    /// by SetAddParams and read through the Get extensions.
    /// </summary>
    public class DataElem
    {
        public ElemType Type;
        public string CodeInMaket;
        public int IdFider;
        public int FiderType;
        public int Dr;
        public DateTime Dt;
        public int Ind;
        public SVal Val;
        public double Koef;
        public bool H25;
        public string Object;
        public string FiderName;
        public string SerialNumber;
        public string SerialBilNumber;
        public string MeterType;
        public string FirmaName;
        public string EICcode;
        public SMaketProcessingResult DataIntegrity;
        public bool UseSufix;
        public long SortNum;
        public List<AddParam> AddParams;
        /// <summary>
        /// Place of the element in the template's node order: depth, node, second node, identity,
        /// array index.
        /// </summary>
        public int ND;
        public int NodeRef;
        public int NodeRef2;
        public string Ident;
        public int ArIndex;

        /// <summary>
        /// Only Type, CodeInMaket, Object and AddParams are set; every other field keeps its
        /// default, including Dt, Val and DataIntegrity.
        /// </summary>
        public DataElem(ElemType type)
        {
            Type = type;
            CodeInMaket = string.Empty;
            Object = string.Empty;
            AddParams = new List<AddParam>();
        }

        /// <summary>
        /// An element without meter factor, firm and EIC (for example an unbalance value of a
        /// node): factor 1, no sort number, firm or EIC, no suffix.
        /// </summary>
        public DataElem(ElemType type, string codeInMaket, int idFider, int dr, DateTime dt,
            string fiderName, int fiderType, int ind, string serial, string serialBil, string meterType)
            : this(type, codeInMaket, idFider, dr, dt, fiderName, fiderType, ind, serial, serialBil, meterType, 1, 0, string.Empty, string.Empty, false)
        {
        }
        /// <summary>
        /// Val, H25 and DataIntegrity keep their defaults; Object starts empty and AddParams starts
        /// as a new empty list.
        /// </summary>
        public DataElem(ElemType type, string codeInMaket, int idFider, int dr, DateTime dt,
            string fiderName, int fiderType, int ind, string serial, string serialBil, string meterType, double koef, long sortNum, string firmaName, string eicCode, bool useSufix)
        {
            Type = type;
            CodeInMaket = codeInMaket;
            IdFider = idFider;
            FiderType = fiderType;
            Dr = dr;
            Dt = dt;
            FiderName = fiderName;
            Ind = ind;
            SerialNumber = serial;
            SerialBilNumber = serialBil;
            Koef = koef;
            SortNum = sortNum;
            UseSufix = useSufix;
            MeterType = meterType;
            FirmaName = firmaName;
            EICcode = eicCode;
            Object = string.Empty;
            AddParams = new List<AddParam>();
        }
        /// <summary>
        /// Built-in entries go in through Set, which replaces any earlier entry with the same
        /// grouping and denomination "GROUPING". The caller's list is then appended as it is,
        /// without removing matches. Lookups take the first match, so on a first call the built-in
        /// values win over caller entries with the same key.
        /// </summary>
        public void SetAddParams(List<AddParam> addParams)
        {
            AddParams.Set("FIDER", IdFider, Dt);
            AddParams.Set("Dr", Dr, Dt);
            AddParams.Set("Dt", Dt.Date, Dt);
            AddParams.Set("DateTime", Dt, Dt);
            // Only these interval types get an index. Example: for Type Read30 and Ind 5 this adds
            // Ind = 5 and Read30 = 5. Val60All and GrForecast are stored under "Gr60", so they are
            // looked up like hourly graph elements.
            if (new[] { ElemType.Gr30, ElemType.Gr60, ElemType.Read30, ElemType.Read60, ElemType.Val60All, ElemType.GrForecast }.Contains(Type))
            {
                AddParams.Set("Ind", Ind, Dt);
                var typename = string.Empty;
                switch (Type)
                {
                    case ElemType.Gr30:
                        typename = "Gr30";
                        break;
                    case ElemType.Gr60:
                        typename = "Gr60";
                        break;
                    case ElemType.Read30:
                        typename = "Read30";
                        break;
                    case ElemType.Read60:
                        typename = "Read60";
                        break;
                    case ElemType.Val60All:
                        typename = "Gr60";
                        break;
                    case ElemType.GrForecast:
                        typename = "Gr60";
                        break;
                }
                AddParams.Set(typename, Ind, Dt);
            }
            // A null or empty list is skipped and adds nothing.
            if (addParams?.Count > 0)
            {
                AddParams.AddRange(addParams);
            }
        }
        /// <summary>
        /// Копирует данные о точке учета
        /// </summary>
        public DataElem CopyFiderData()
        {
            // Val, H25, Object, AddParams and DataIntegrity's own contents are not copied except
            // the DataIntegrity reference.
            return new DataElem(Type, CodeInMaket, IdFider, Dr, Dt, FiderName, FiderType, Ind, SerialNumber, SerialBilNumber, MeterType, Koef, SortNum, FirmaName, EICcode, UseSufix)
            {
                DataIntegrity = DataIntegrity
            };
        }
    }
    /// <summary>
    /// Кол-во вхождений аргументов
    /// </summary>
    public class ArgsCount
    {
        /// <summary>
        /// Count starts at 0 and is changed only through the GetCount extensions, which find an
        /// entry by Group.
        /// </summary>
        public string Group;
        public int Count;

        public ArgsCount(string group)
        {
            Group = group;
            Count = 0;
        }
    }

    public static class MethodExtensions
    {
        #region Рабочая фигура
        /// <summary>
        /// Возвращает рабочая фигура с вложенной фигурой типа group
        /// </summary>
        public static TemplateWorkingPart GetWorkingElem(this List<TemplateWorkingPart> wp, WPTemplateType type, string group)
        {
            // An empty or null group returns the body part whatever the type is. For C_Group the
            // match is on GroupingType, otherwise on TemplateType. LastOrDefault picks the part
            // added last, or null when none matches.
            return string.IsNullOrEmpty(group) ? wp.GetBody() : wp.LastOrDefault(w => (type != WPTemplateType.C_Group && w.TemplateType == type) || (type == WPTemplateType.C_Group && w.GroupingType == group));
        }
        /// <summary>
        /// Возвращает рабочая фигура типа A_Header
        /// </summary>
        public static TemplateWorkingPart GetHeader(this List<TemplateWorkingPart> wp)
        {
            // Header, body and footer are each the first part of their type in the list, or null
            // when the list has none.
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Header);
        }
        /// <summary>
        /// Возвращает рабочая фигура типа Body
        /// </summary>
        public static TemplateWorkingPart GetBody(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Body);
        }
        /// <summary>
        /// Возвращает рабочая фигура типа footer
        /// </summary>
        public static TemplateWorkingPart GetFooter(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Footer);
        }
        #endregion
        #region Счетчик группы
        /// <summary>
        /// Счетчик элементов группы
        /// </summary>
        public static int GetCount(this Dictionary<string, int> dic, string group, int inc)
        {
            // Returns the stored value and then adds inc to it. Example: with {"g": 3} and inc 1
            // the call returns 3 and leaves 4. An unknown group returns -1 and no entry is
            // created.
            var res = -1;
            if (dic.ContainsKey(group))
            {
                res = dic[group];
                dic[group] = dic[group] + inc;
            }
            return res;
        }
        /// <summary>
        /// Счетчик элементов группы
        /// </summary>
        public static int GetCount(this List<ArgsCount> list, string group, int inc)
        {
            var res = -1;
            // When several entries share the group, only the last one is read and incremented; the
            // change lands on that shared ArgsCount object.
            if (list.Any(a => a.Group == group))
            {
                var count = list.Last(a => a.Group == group);
                res = count.Count;
                count.Count += inc;
            }
            return res;
        }
        /// <summary>
        /// Возвращает счетчик элемента группы
        /// </summary>
        public static int GetCount(this Dictionary<string, int> dic, string group)
        {
            // An increment of 0 makes this a pure read.
            return dic.GetCount(group, 0);
        }
        /// <summary>
        /// Возвращает счетчик элемента группы
        /// </summary>
        public static int GetCount(this List<ArgsCount> list, string group)
        {
            return list.GetCount(group, 0);
        }
        #endregion
        #region XmlTextReader
        /// <summary>
        /// Возвращает значение аттрибута по названию
        /// </summary>
        public static bool GetAttr<T>(this XmlTextReader reader, string attr, out T res)
        {
            // Returns false, with res left at default(T), when the attribute is missing or the
            // conversion throws. Convert.ChangeType uses the current culture. Example: "12" read
            // as int gives 12 and true, while "abc" gives 0 and false. Only on success is the
            // reader moved back to the element.
            res = default(T);
            if (!reader.MoveToAttribute(attr)) return false;
            try
            {
                res = (T)Convert.ChangeType(reader.Value, typeof(T));
            }
            catch
            {
                return false;
            }
            reader.MoveToElement();
            return true;
        }
        /// <summary>
        /// Возвращает значение аттрибута по названию, в случаи ошибки(отсутствует аттрибут) будет установлено значение по умолчанию
        /// </summary>
        public static T GetAttr<T>(this XmlTextReader reader, string attr, T defaultVal)
        {
            // Any failure, missing attribute or bad conversion alike, yields defaultVal.
            T res;
            if (!GetAttr(reader, attr, out res))
            {
                return defaultVal;
            }
            return res;
        }
        #endregion
        #region Дополнительные параметры
        /// <summary>
        /// Добавляет\переустанавливает дополнительные параметры
        /// </summary>
        /// <param name="addParams">Список параметров</param>
        /// <param name="grouping">Подразделение</param>
        /// <param name="valueDenom">Значение</param>
        /// <param name="val">Значение1</param>
        /// <param name="dt">Дата</param>
        public static void Set(this List<AddParam> addParams, string grouping, string valueDenom, object val, DateTime dt)
        {
            // Every entry with the same grouping and denomination is removed before the new one is
            // added at the end, so the pair occurs once afterwards. Entries that differ only in
            // date or node are replaced as well.
            addParams.RemoveAll(p => p.Grouping == grouping && p.ValueDenom == valueDenom);
            addParams.Add(new AddParam(grouping, valueDenom, val, dt, 0));
        }
        /// <summary>
        /// Добавляет\переустанавливает дополнительные параметры
        /// </summary>
        /// <param name="addParams">Список параметров</param>
        /// <param name="grouping">Подразделение</param>
        /// <param name="val">Значение</param>
        /// <param name="dt">Дата</param>
        public static void Set(this List<AddParam> addParams, string grouping, object val, DateTime dt)
        {
            // Stores the value under the default denomination "GROUPING", which is also what
            // GetAddParam uses when the denomination is empty.
            Set(addParams, grouping, "GROUPING", val, dt);
        }
        /// <summary>
        /// Возвращает подходящий параметар
        /// </summary>
        public static AddParam? GetAddParam(this List<AddParam> pars, string grouping, string valueDenom)
        {
            // A null or empty grouping matches any grouping, and an empty denomination means
            // "GROUPING". On a list of structs FirstOrDefault gives an all-default AddParam when
            // nothing matches. The next line turns that into null, so a stored entry with null
            // strings, a null value and a default date also reads as missing. A null list yields
            // null.
            var par = pars?.FirstOrDefault(p => (string.IsNullOrEmpty(grouping) || p.Grouping == grouping) && p.ValueDenom == (string.IsNullOrEmpty(valueDenom) ? "GROUPING" : valueDenom));
            return (par?.Grouping == null && par?.ValueDenom == null && par?.Value == null && par?.Dt == default(DateTime)) ? null : par;
        }
        /// <summary>
        /// Возвращает дополнительный параметар по названию
        /// </summary>
        public static bool Get<T>(this List<AddParam> pars, string grouping, string valueDenom, out T val)
        {
            // Convert.ChangeType turns a stored null into null for reference types, but throws for
            // value types. So a null value read as int returns false and leaves val at 0, as any
            // failed conversion does.
            val = default(T);
            if (GetAddParam(pars, grouping, valueDenom) is AddParam param)
            {
                try
                {
                    val = (T)Convert.ChangeType(param.Value, typeof(T));
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }
        /// <summary>
        /// Возвращает дополнительный параметар по названию
        /// </summary>
        public static bool Get<T>(this List<AddParam> pars, string valueDenom, out T val)
        {
            // A null grouping makes this a search across all groupings by denomination only.
            return pars.Get(null, valueDenom, out val);
        }
        public static T GetOr<T>(this List<AddParam> pars, string valueDenom, T defaultVal)
        {
            // Same lookup as the Get above, across all groupings, returning defaultVal when the
            // entry is missing or cannot be converted.
            return pars.Get(null, valueDenom, defaultVal);
        }
        public static T Get<T>(this List<AddParam> pars, string grouping, string valueDenom, T defaultVal)
        {
            T val;
            return Get(pars, grouping, valueDenom, out val) ? val : defaultVal;
        }
        /// <summary>
        /// Возвращает опцию по названию
        /// </summary>
        /// <param name="options">Опции</param>
        /// <param name="key">Название опции</param>
        /// <param name="val">Значение</param>
        public static bool Get<T>(this Dictionary<string, string> options, string key, out T val)
        {
            // A null dictionary or a missing key returns false without throwing. Example: with
            // {"width": "10"}, Get("width", 0) gives 10, while Get("height", 0) or a non-numeric
            // width gives 0.
            val = default(T);
            if (options == null || !options.ContainsKey(key)) return false;
            try
            {
                val = (T)Convert.ChangeType(options[key], typeof(T));
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Возвращает опцию по названию
        /// </summary>
        /// <param name="options">Опции</param>
        /// <param name="key">Название опции</param>
        /// <param name="defaultVal">Значение по умолчанию</param>
        public static T Get<T>(this Dictionary<string, string> options, string key, T defaultVal)
        {
            T val;
            return Get(options, key, out val) ? val : defaultVal;
        }
        #endregion
    }


    /// <summary>
    /// Static logging helpers; no state beyond the lock object and WM_USER.
    /// </summary>
    public sealed class WWErrors
    {
        /// <summary>
        /// Priority of a message written with ToConsole.
        /// </summary>
        public enum ELogPriority
        {
            ERROR = 1,
            WARNING = 2
        }

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam,
          IntPtr lParam);
        /// <summary>
        /// Message id used for every log text sent to the main window; the text goes as a BSTR
        /// pointer in wParam, with lParam zero.
        /// </summary>
        public static int WM_USER = 2001;

        /// <summary>
        /// SendMessage on Windows. Under Mono user32's SendMessage does nothing, so the message is
        /// handed straight to the window's WndProc on its own thread, as ecLogger does.
        /// </summary>
        static void SendToWindow(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                SendMessage(hWnd, msg, wParam, lParam);
                return;
            }
            // FromHandle returns null for a handle not owned by a WinForms control in this
            // process, and then nothing is delivered.
            System.Windows.Forms.Control window = System.Windows.Forms.Control.FromHandle(hWnd);
            if (window == null || window.IsDisposed) return;
            System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(hWnd, msg, wParam, lParam);
            // WndProc is protected, so it is reached through reflection to deliver the message the
            // way SendMessage would.
            MethodInfo wndProc = typeof(System.Windows.Forms.Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            Action deliver = () => wndProc.Invoke(window, new object[] { m });
            // Control.Invoke is synchronous, so on both paths the call returns only after the
            // window has handled the message and the BSTR can then be freed.
            if (window.InvokeRequired) window.Invoke(deliver); else deliver();
        }

        /// <summary>
        /// Serialises ToLogFile across threads. ExceptionToFile locks on typeof(WWErrors) instead,
        /// so the two writers do not block each other.
        /// </summary>
        static object _lockObject = new object();

        #region Обработка исключений

        /// <summary>
        /// Logs at the given level on transport 0, with the exception as the single format
        /// argument: a "{0}" in errorMessage is replaced by the exception's text. Returns the same
        /// exception object.
        /// </summary>
        public static Exception CatchException(int inLogLevel, Exception exObj, bool add, bool noadd, string errorMessage)
        {
            ToConsole(inLogLevel, 0, errorMessage, exObj);

            return exObj;
        }

        /// <summary>
        /// The log sits next to the process's current directory. Each record holds the time, the
        /// user text, the throwing method, source, message and stack trace, closed by an end
        /// marker.
        /// </summary>
        public static void ExceptionToFile(Exception exObj, string userError)
        {
            lock (typeof(WWErrors))
            {
                FileInfo f;

                try
                {
                    // If the path form cannot be built, the bare file name is tried instead.
                    f = new FileInfo(@".\ExceptionS.txt");
                }
                catch (Exception)
                {
                    f = new FileInfo("ExceptionS.txt");
                }

                // A file over 10240000 bytes, for example one of 10.5 MB, is deleted first, and
                // AppendText then starts a new one.
                if (f.Exists && (f.Length > 10240000))
                    f.Delete();

                StreamWriter sw = null;
                try
                {
                    sw = f.AppendText();

                    sw.WriteLine(CommonResource.cErrBeginTime + System.DateTime.Now.ToString());
                    sw.WriteLine(CommonResource.cErrUser + " " + userError);
                    sw.WriteLine(CommonResource.cErrMetodName + " " + exObj.TargetSite.Name);
                    sw.WriteLine("Source : " + exObj.Source);
                    sw.WriteLine("Message : " + exObj.Message);
                    sw.WriteLine("StackTrace : ");
                    sw.WriteLine(exObj.StackTrace);
                    sw.WriteLine(CommonResource.cErrEnd);
                    sw.WriteLine();
                }
                finally
                {
                    // The writer is closed even when a write throws; the exception itself still
                    // propagates to the caller.
                    if (sw != null)
                        sw.Close();
                }
            }
        }
        #endregion

        #region Часть для загрузки

        /// <summary>
        /// Shortcut for level 1 on transport 0 with the time prefix and the window notification.
        /// </summary>
        public static void ToConsole(string message, params object[] args)
        {
            ToLogFile(1, 0, true, message, args);
        }

        /// <summary>
        /// Nothing is logged unless areYouSure is true.
        /// </summary>
        public static void ToConsole(int inLogLevel, int inTransport, string message, bool areYouSure)
        {
            if (areYouSure)
                ToConsole(inLogLevel, inTransport, message);
        }

        public static void ToConsole(int inLogLevel, int inTransport, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, args);
        }

        /// <summary>
        /// useSendMessage only controls whether the new-file header goes to the window; the message
        /// itself is sent either way.
        /// </summary>
        public static void ToConsole(int inLogLevel, int inTransport, string message, bool useSendMessage, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, useSendMessage, args);
        }

        /// <summary>
        /// Besides the file, the text goes through MainVar.ToDbLog to the database with the request
        /// id of Program.form and the given session; isError selects the message type there.
        /// </summary>
        public static void ToConsole(int inLogLevel, int inSession, int inTransport, bool isError, string message, params object[] args)
        {
            // The database record is written even when the file log skipped the message for its
            // level. Single quotes are turned into double quotes; as in the file log, formatting
            // runs only when args are given, and then a bad format string throws here.
            ToLogFile(inLogLevel, inTransport, true, message, args);
                MainVar.ToDbLog(
                    dbManager.dm,
                    isError ? MainVar.DbLogMessageType.Error : MainVar.DbLogMessageType.Message,
                    Program.form.GlobalRequestID,
                    args != null && args.Length > 0 ? string.Format(message.Replace('\'', '\"'), args) : message.Replace('\'', '\"'),
                    inSession,
                    -1);
        }

        /// <summary>
        /// One file per day per transport. Example: transport 3 with MultiLog on gives
        /// "&lt;day&gt;_3.log" in logDir, while transport 0, or MultiLog off, gives
        /// "&lt;day&gt;.log", with the day written as yyyyMMdd.
        /// </summary>
        public static string GetLogFileName(int transportId)
        {
            return Path.Combine(Config.Instance.logDir, DateTime.Now.ToString("yyyyMMdd") + (transportId == 0 || !Config.Instance.MultiLog ? string.Empty : "_" + transportId.ToString()) + ".log");
        }

        /// <summary>
        /// Sending the header to the window is on by default.
        /// </summary>
        public static void ToLogFile(int inLogLevel, int inTransport, bool addMessageTime, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, addMessageTime, message, true, args);
        }

        public static void ToLogFile(int inLogLevel, int inTransport, bool addMessageTime, string message, bool useSendMessage, params object[] args)
        {
            // A message whose level is above the configured LoggerLevel is dropped before the lock
            // is taken. Example: with LoggerLevel 1, ERROR (1) is written and WARNING (2) is
            // skipped.
            if (Config.Instance.LoggerLevel < inLogLevel)
                return;

            // Formatting, file creation, the window message and the append all run under one lock,
            // so concurrent lines do not interleave.
            lock (_lockObject)
            {
                try
                {
                    // Formatting runs only when args are given, so braces in a plain message are
                    // kept. A bad format string appends the resource marker to the raw text
                    // instead of throwing.
                    if (args != null && args.Length > 0)
                        message = string.Format(message, args);
                }
                catch (Exception)
                {
                    message = message + " " + CommonResource.cErrLog;
                }

                string messageText;

                // Without the time prefix no line ending is added either, so the caller supplies
                // its own.
                if (addMessageTime)
                    messageText = "[" + DateTime.Now.ToString(MainVar.cDTime) + "] " + message + "\r\n";
                else
                    messageText = message;

                string fileName = GetLogFileName(inTransport);
                string header = "";

                try
                {
                    if (!Directory.Exists(Config.Instance.logDir))
                    {
                        Directory.CreateDirectory(Config.Instance.logDir);
                    }

                    // The header is built only when the file is created here. It names the
                    // assembly version, plus the database version unless DB_VERS is "0", and it is
                    // written before the first message.
                    if (!File.Exists(fileName))
                    {
                        File.Create(fileName).Close();
                        if (MainVar.DB_VERS != "0")
                            header = string.Format("[{0}] {1} ({2} - {3}, {4} - {5})\r\n", DateTime.Now.ToString(MainVar.cDTime), CommonResource.cNewLog, CommonResource.logVersion, Assembly.GetExecutingAssembly().GetName().Version.ToString(), CommonResource.logVersionDB, MainVar.DB_VERS);
                        else
                            header = string.Format("[{0}] {1} ({2} - {3})\r\n", DateTime.Now.ToString(MainVar.cDTime), CommonResource.cNewLog, CommonResource.logVersion, Assembly.GetExecutingAssembly().GetName().Version.ToString());
                        // The header reaches the window only when useSendMessage is true and the
                        // main window handle is set.
                        if (useSendMessage && Program.GUIMainWnd != IntPtr.Zero)
                        {
                            // SendToWindow returns once the window has handled the text, and no
                            // window here frees it, so the BSTR is freed after the call.
                            IntPtr headerBstr = Marshal.StringToBSTR(header);
                            SendToWindow(Program.GUIMainWnd, WM_USER, headerBstr, IntPtr.Zero);
                            Marshal.FreeBSTR(headerBstr);
                        }
                    }

                    // This message is sent regardless of useSendMessage and even when the window
                    // handle is zero; its BSTR is freed after the call as well.
                    IntPtr messageBstr = Marshal.StringToBSTR(messageText);
                    SendToWindow(Program.GUIMainWnd, WM_USER, messageBstr, IntPtr.Zero);
                    Marshal.FreeBSTR(messageBstr);

                    FileStream fs = null;

                    try
                    {
                        DateTime dt = DateTime.Now;
                        // An IOException, such as the file being locked by another process, is
                        // retried every 50 ms for about 10 seconds. After that fs stays null and
                        // the line is not written to the file. Other exceptions go to the outer
                        // catch.
                        while (true)
                        {
                            try
                            {
                                fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                                break;
                            }
                            catch (IOException)
                            {
                                if ((DateTime.Now - dt).TotalSeconds < 10)
                                {
                                    System.Threading.Thread.Sleep(50);
                                    continue;
                                }

                                break;
                            }
                        }

                        if (fs != null)
                        {
                            // FileMode.Open positions the stream at the start, so it is moved to
                            // the end to append.
                            fs.Seek(0, SeekOrigin.End);

                            // Text is written in code page 1251. Disposing the writer also closes
                            // the stream; the finally below covers the paths where the writer was
                            // never created.
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding(1251)))
                            {
                                if (header != string.Empty)
                                    sw.Write(header);
                                sw.Write(messageText);
                            }
                        }
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Close();
                    }

                    // Lets the calling thread's message loop run, so a window on that thread can
                    // process the text just sent.
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    // Errors from the file or the window are swallowed here. For a nonzero
                    // transport the exception is logged at level 0 to the transport-0 file, and
                    // that nested call on transport 0 cannot recurse further.
                    if (inTransport != 0) //при выполнении шаблона множество экземпляров потоков пытаются добраться до одного места и, как следствие tab.Log!=null - для log сделал проверку (отладка)
                        ToLogFile(0, 0, true, ex.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Tries an exclusive read-write open and reports any IOException as "in use".
        /// FileNotFoundException derives from IOException, so a missing file also returns true,
        /// while UnauthorizedAccessException propagates.
        /// </summary>
        public static bool IsFileInUse(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return false;
        }
    }
}
