/*
 * Holds the data shapes used when filling report templates from metering data, the extension
 * helpers that look things up in them, and the application's logging. Template parts form a tree
 * through Parent and carry TagInfo tags. Each DataElem carries one measured value plus a list of
 * AddParam entries, which the Set and Get extensions treat as a table keyed by grouping and
 * denomination. In WWErrors, every ToConsole overload ends in ToLogFile. ToLogFile filters by
 * LoggerLevel, then formats the line and appends it to a daily file under one lock, and may also
 * pass the line to the main window. ExceptionToFile writes exception details to its own file under
 * a separate lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.IO.Compression;
using System.Web;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ARM;

namespace Common
{
    /// <summary>
    /// A template tag is either a keyed tag with optional options or a reference to a nested
    /// grouping part. Each constructor fills one side and leaves the other null; a
    /// default-constructed value has all three fields null.
    /// </summary>
    public struct TagInfo
    {
        public string Key;
        public Dictionary<string, string> Options;
        public TemplateWorkingPart Grouping;

        public TagInfo(string key, Dictionary<string, string> options = null)
        {
            Key = key;
            Options = options;
            Grouping = null;
        }

        public TagInfo(TemplateWorkingPart grouping)
        {
            Key = null;
            Options = null;
            Grouping = grouping;
        }

        /// <summary>
        /// Parameter value as the tag writes it: a value listed in the tag's In option becomes the
        /// Out item at the same place.
        /// </summary>
        public string PrepPar(string value)
        {
            // In and Out are comma lists matched by position, and items are compared exactly,
            // without trimming. For example, with In "1,2", Out "A,B" and value "2", the index is
            // 1, so the result is "B". A value not in In, or a tag without both options, is
            // returned unchanged.
            if (Options != null && Options.Get("In", out string strIn) && Options.Get("Out", out string strOut) && strIn.Split(',').Contains(value))
                return strOut.Split(',')[Array.IndexOf(strIn.Split(','), value)];
            return value;
        }
    };

    /// <summary>
    /// How the elements of a template part are grouped into blocks.
    /// </summary>
    public enum GroupingOperatorType
    {
        None,
        ByParamIdent
    }

    /// <summary>
    /// One part of a template (header, body, footer or group), linked to its enclosing part through
    /// Parent and holding the tags found in its text in ArgList.
    /// </summary>
    public class TemplateWorkingPart
    {
        public string Template;
        public WPTemplateType TemplateType;
        public string GroupingType;
        public TemplateWorkingPart Parent;

        public List<TagInfo> ArgList;
        public string Sort;
        public GroupingOperatorType GroupingOperator;
        /// <summary>
        /// Start of the reported period; journal events after it are counted.
        /// </summary>
        public DateTime BeginDt;

        /// <summary>
        /// Forwards groupingType as the third argument of the main constructor, so the template
        /// text stays empty.
        /// </summary>
        public TemplateWorkingPart(WPTemplateType templateType, string groupingType, TemplateWorkingPart parent = null) : this(templateType, parent, groupingType)
        {
        }
        public TemplateWorkingPart(WPTemplateType templateType, TemplateWorkingPart parent, string groupingType = null, string template = null)
        {
            TemplateType = templateType;
            Parent = parent;
            // Null grouping type and template both become empty strings, so comparisons such as
            // the one in GetWorkingElem and later text handling need no null checks.
            GroupingType = groupingType ?? string.Empty;
            Template = template ?? string.Empty;
            // Each part starts with its own empty tag list, so tags can be added without a null
            // check.
            ArgList = new List<TagInfo>();
        }
    };

    /// <summary>
    /// Дополнительные параметры, которые привязаны к данным, но не вычисляются, они хранятся в отдельном списке
    /// </summary>
    public struct AddParam
    {
        /// <summary>
        /// A bare struct: the same (grouping, denomination) pair can appear more than once in a
        /// list unless it is added through the Set extension.
        /// </summary>
        public int NodeId { get; set; }
        public string Grouping { get; set; }            
        public string ValueDenom { get; set; }
        public object Value { get; set; }
        public DateTime Dt { get; set; }
        /// <summary>
        /// Denomination of the parameters whose values come from the parameter type's query.
        /// </summary>
        public const string cIdParamSql = "IdParamSql";
        /// <summary>
        /// Another name for ValueDenom; both read the same value.
        /// </summary>
        public string NameDenom => ValueDenom;

        /// <summary>
        /// NodeId defaults to 0; the Set extension always uses that default.
        /// </summary>
        public AddParam(string grouping, string valueDenom, object value, DateTime dt, int nodeid = 0)
        { 
            NodeId = nodeid;
            Grouping = grouping;
            ValueDenom = valueDenom;
            Value = value;
            Dt = dt;
        }
    };

    /// <summary>
    /// Данный класс нужен для того чтобы хранить все параметры от замерного прибора.
    /// Учитывается что можно иметь один и тот же фидер с различными приборами.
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
        // Place of the element in the template's node order: depth, node, second node, identity, array index.
        public int ND;
        public int NodeRef;
        public int NodeRef2;
        public string Ident;
        public int ArIndex;
        /// <summary>
        /// Minimal element: only Type, empty CodeInMaket and Object, and an empty AddParams list
        /// are set; numbers, dates and the other strings keep their defaults.
        /// </summary>
        public DataElem(ElemType type)
        {
            Type = type;
            CodeInMaket = string.Empty;
            Object = string.Empty;
            AddParams = new List<AddParam> { };
        }
        /// <summary>
        /// Chains to the full constructor with Koef 1, SortNum 0, empty firm name and EIC code, and
        /// UseSufix false.
        /// </summary>
        public DataElem(ElemType type, string codeInMaket, int idFider, int dr, DateTime dt, string fiderName, int fiderType,
                        int ind, string serial, string serialBil, string meterType)
            : this(type, codeInMaket, idFider, dr, dt, fiderName, fiderType, ind, serial, serialBil, meterType, 1, 0, string.Empty, string.Empty, false)
        {
        }
        /// <summary>
        /// Val, DataIntegrity, H25 and the node-order fields are not set here and keep their
        /// defaults.
        /// </summary>
        public DataElem(ElemType type, string codeInMaket, int idFider, int dr, DateTime dt, string fiderName, int fiderType,
                        int ind, string serial, string serialBil, string meterType, double koef, long sortNum, string firmaName, string eicCode, bool useSufix)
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
            AddParams = new List<AddParam> {};
        }

        /// <summary>
        /// Stores the standard parameters under the grouping names FIDER, Dr, Dt (date part only)
        /// and DateTime, each with the default "GROUPING" denomination. Because Set replaces an
        /// entry with the same grouping and denomination, calling this again refreshes these
        /// entries instead of adding copies.
        /// </summary>
        public void SetAddParams(List<AddParam> addParams)
        {
            AddParams.Set("FIDER", IdFider, Dt);
            AddParams.Set("Dr", Dr, Dt);
            AddParams.Set("Dt", Dt.Date, Dt);
            AddParams.Set("DateTime", Dt, Dt);

            // Interval and read types also record their index, both as "Ind" and under a grouping
            // named after the interval kind. For example, a Read30 element with Ind 5 gets ("Ind",
            // 5) and ("Read30", 5). Val60All and GrForecast are filed under "Gr60".
            if (new ElemType[] {
                ElemType.Gr30, 
                ElemType.Gr60, 
                ElemType.Read30, 
                ElemType.Read60, 
                ElemType.Val60All,
                ElemType.GrForecast }.Contains(Type))
            {
                // grType stays empty only for types outside the list above, and those never reach
                // this switch.
                var grType = string.Empty;
                switch (Type)
                {
                    case ElemType.Gr30: grType = "Gr30"; break;
                    case ElemType.Gr60: grType = "Gr60"; break;
                    case ElemType.Read30: grType = "Read30"; break;
                    case ElemType.Read60: grType = "Read60"; break;
                    case ElemType.Val60All: grType = "Gr60"; break;
                    case ElemType.GrForecast: grType = "Gr60"; break;
                }
                AddParams.Set("Ind", Ind, Dt);
                AddParams.Set(grType, Ind, Dt);
            }
            // A null list gives a null count, which compares false, so null and empty lists add
            // nothing. The given entries are appended after the standard ones without replacement,
            // so GetAddParam finds the standard entry first if a pair is duplicated.
            if (addParams?.Count > 0)
                AddParams.AddRange(addParams);
        }

        /// <summary>
        /// Копирует данные о фидере в новый объект. Создает новый объект для последующих копирований.
        /// </summary>
        public DataElem CopyFiderData()
        {
            return new DataElem(Type, CodeInMaket, IdFider, Dr, Dt, FiderName, FiderType, Ind, SerialNumber, SerialBilNumber,
                                MeterType, Koef, SortNum, FirmaName, EICcode, UseSufix)
            {
                DataIntegrity = DataIntegrity
            };
        }
    };

    /// <summary>
    /// A named counter; a class rather than a struct, so GetCount can change it while it sits in a
    /// list.
    /// </summary>
    public class ArgsCount
    {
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
        /// <summary>
        /// With a non-empty group, a C_Group request returns the last part whose GroupingType
        /// equals group, whatever its TemplateType. Any other type returns the last part of that
        /// type and ignores group. With a null or empty group, the type is ignored and the first
        /// Body part is returned. Null is returned when nothing matches.
        /// </summary>
        public static TemplateWorkingPart GetWorkingElem(this List<TemplateWorkingPart> wp, WPTemplateType type, string group)
        {
            if (!string.IsNullOrEmpty(group))
                return wp.LastOrDefault(w => (type != WPTemplateType.C_Group && w.TemplateType == type) || (type == WPTemplateType.C_Group && w.GroupingType == group));
            else
                return wp.GetBody();
        }
        /// <summary>
        /// First part of the given type, or null if there is none; GetBody and GetFooter work the
        /// same way.
        /// </summary>
        public static TemplateWorkingPart GetHeader(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Header);
        }
        public static TemplateWorkingPart GetBody(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Body);
        }
        public static TemplateWorkingPart GetFooter(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Footer);
        }
        /// <summary>
        /// Returns the count before adding inc, or -1 for an unknown group; an unknown group is not
        /// added. For example, with {"A": 3} and inc 1, it returns 3 and stores 4.
        /// </summary>
        public static int GetCount(this Dictionary<string, int> dic, string group, int inc)
        {
            int res = -1;
            if (dic.ContainsKey(group))
            {
                res = dic[group];
                dic[group] += inc;
            }            
            return res;
        }
        /// <summary>
        /// If several counters share the group name, only the last one is read and advanced.
        /// </summary>
        public static int GetCount(this List<ArgsCount> list, string group, int inc)
        {
            int res = -1;
            if (list.Any(a => a.Group == group))
            {
                var cnt = list.Last(a => a.Group == group);
                res = cnt.Count;
                cnt.Count += inc;
            }
            return res;
        }
        /// <summary>
        /// An increment of 0 makes this a plain read that returns -1 for an unknown group; the list
        /// overload below works the same way.
        /// </summary>
        public static int GetCount(this Dictionary<string, int> dic, string group)
        {
            return dic.GetCount(group, 0);
        }
        public static int GetCount(this List<ArgsCount> list, string group)
        {
            return list.GetCount(group, 0);
        }

        /// <summary>
        /// Convert.ChangeType with no format provider parses with the current culture, so numbers
        /// and dates depend on it. Both a missing attribute and a failed conversion give false with
        /// res left at default(T).
        /// </summary>
        public static bool GetAttr<T>(this XmlTextReader reader, string attr, out T res)
        {
            res = default(T);
            if (!reader.MoveToAttribute(attr))
                return false;
            try
            {
                res = (T)Convert.ChangeType(reader.Value, typeof(T));
            }
            catch
            {
                return false;
            }
            // Returns the reader to the element after a successful read, so later attribute reads
            // start from the element.
            reader.MoveToElement();
            return true;
        }
        /// <summary>
        /// defaultVal covers both a missing attribute and one that cannot be converted to T.
        /// </summary>
        public static T GetAttr<T>(this XmlTextReader reader, string attr, T defaultVal)
        {
            T res;
            if (!reader.GetAttr(attr, out res))
                return defaultVal;
            return res;
        }

        /// <summary>
        /// Removing every matching entry before adding means the pair is held once, with the new
        /// entry at the end of the list and NodeId 0.
        /// </summary>
        public static void Set(this List<AddParam> addParams, string grouping, string valueDenom, object val, DateTime dt)
        {
            addParams.RemoveAll(p => p.Grouping == grouping && p.ValueDenom == valueDenom);
            addParams.Add(new AddParam(grouping, valueDenom, val, dt));
        }
        /// <summary>
        /// Uses the "GROUPING" denomination, which is also what GetAddParam searches when it is
        /// given an empty denomination.
        /// </summary>
        public static void Set(this List<AddParam> addParams, string grouping, object val, DateTime dt)
        {
            addParams.Set(grouping, "GROUPING", val, dt);
        }
        /// <summary>
        /// A null or empty grouping matches any grouping, and a null or empty denomination means
        /// "GROUPING"; the first match in list order wins.
        /// </summary>
        public static AddParam? GetAddParam(this List<AddParam> pars, string grouping, string valueDenom)
        {
            var res = pars?.FirstOrDefault(p => (string.IsNullOrEmpty(grouping) || p.Grouping == grouping) &&
                                                p.ValueDenom == (string.IsNullOrEmpty(valueDenom) ? "GROUPING" : valueDenom));
            // FirstOrDefault returns an all-default struct when nothing matches. A real match
            // always has a non-empty ValueDenom, so this check passes only for found entries. When
            // pars is null, res is already null.
            if (res?.Grouping != null || res?.ValueDenom != null || res?.Value != null || res?.Dt != default(DateTime))
                return res;
            return null;
        }
        /// <summary>
        /// Convert.ChangeType fails on a null value when T is a value type, which gives false. For
        /// a reference type it gives true with a null val.
        /// </summary>
        public static bool Get<T>(this List<AddParam> pars, string grouping, string valueDenom, out T val)
        {
            val = default(T);
            var param = pars.GetAddParam(grouping, valueDenom);
            if (param != null)
            {
                try
                {
                    val = (T)Convert.ChangeType(param?.Value, typeof(T));
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Exact, case-sensitive comparison against the listed strings.
        /// </summary>
        public static bool IsIn(this string value, params string[] list)
        {
            return list.Contains(value);
        }
        /// <summary>
        /// A null grouping searches all groupings, so the first entry with this denomination in
        /// list order is used.
        /// </summary>
        public static bool Get<T>(this List<AddParam> pars, string valueDenom, out T val)
        {
            return pars.Get(null, valueDenom, out val);
        }
        /// <summary>
        /// Same lookup as Get with a default: any grouping, first match, and defaultVal when it is
        /// missing or cannot be converted.
        /// </summary>
        public static T GetOr<T>(this List<AddParam> pars, string valueDenom, T defaultVal)
        {
            return pars.Get(null, valueDenom, defaultVal);
        }
        public static T Get<T>(this List<AddParam> pars, string grouping, string valueDenom, T defaultVal)
        {
            T val;
            if (!pars.Get(grouping, valueDenom, out val))
                return defaultVal;
            return val;
        }

        /// <summary>
        /// A null dictionary or a missing key gives false. A value that Convert.ChangeType cannot
        /// turn into T also gives false, with val left at default.
        /// </summary>
        public static bool Get<T>(this Dictionary<string, string> options, string key, out T val)
        {
            val = default(T);
            if (options != null && options.ContainsKey(key))
            {
                try
                {
                    val = (T)Convert.ChangeType(options[key], typeof(T));
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// defaultVal covers a null dictionary, a missing key and a value that cannot be converted.
        /// </summary>
        public static T Get<T>(this Dictionary<string, string> options, string key, T defaultVal)
        {
            T val;
            if (options.Get(key, out val))
                return val;
            return defaultVal;
        }
    }
    /// <summary>
    /// Ошибки АРМ
    /// </summary>
    public sealed class WWErrors
    {
        /// <summary>
        /// Log levels of the technical data steps.
        /// </summary>
        public static class LogType
        {
            /// <summary>
            /// Log level numbers compared with Config.Instance.LoggerLevel in ToLogFile; a lower
            /// number is written at more settings.
            /// </summary>
            public const int Error = 1;
            public const int Warning = 2;
        }

        /// <summary>
        /// Message id used to pass a log line to the main window; the line travels as a BSTR
        /// pointer in wParam.
        /// </summary>
        public static int WM_USER = 0x7D1;  // 2001
        /// <summary>
        /// Объект для синхронизации потоков при доступе к файлу
        /// </summary>
        static object _lockObject = new object();

        #region DLL Import

        /// <summary>
        /// Windows-only import; SendToWindow avoids calling it on Unix.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        #endregion

        /// <summary>
        /// SendMessage on Windows. Elsewhere user32 is not there, so the message is handed to the
        /// window procedure of the control on its own thread, as ecLogger does.
        /// </summary>
        private static void SendToWindow(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                SendMessage(hWnd, msg, wParam, lParam);
                return;
            }
            // The message is dropped if the handle has no live control.
            System.Windows.Forms.Control window = System.Windows.Forms.Control.FromHandle(hWnd);
            if (window == null || window.IsDisposed) return;
            System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(hWnd, msg, wParam, lParam);
            // WndProc is protected on Control, so reflection is used to reach it.
            System.Reflection.MethodInfo wndProc = typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Action deliver = () => wndProc.Invoke(window, new object[] { m });
            // Control.Invoke waits for the UI thread, so the caller blocks just as it would with
            // SendMessage.
            if (window.InvokeRequired) window.Invoke(deliver); else deliver();
        }

        #region Exception Handling

        /// <summary>
        /// Отлов необрабатываемых ошибок
        /// </summary>
        public static Exception CatchException(int inLogLevel, Exception exObj, bool add, bool noadd, string errorMessage)
        {
            ToConsole(inLogLevel, 0, errorMessage, exObj);
            return exObj;
        }

        /// <summary>
        /// Отлов необрабатываемых ошибок
        /// </summary>
        /// <param name="userError">Ошибка пользователя</param>
        public static void ExceptionToFile(Exception exObj, string userError)
        {
            // Uses a different lock object than ToLogFile, so writing an exception here does not
            // wait for normal logging.
            lock (typeof(WWErrors))
            {
                FileInfo fExc;
                try
                {   // для WinCE (использование относительного пути)
                    // Tries the relative path with a ".\" prefix first, and falls back to the bare
                    // name if FileInfo rejects it.
                    fExc = new FileInfo(".\\ExceptionS.txt");
                }
                catch
                {
                    fExc = new FileInfo("ExceptionS.txt");
                }

                if (fExc.Exists)
                {
                    // размер 10 мбайт
                    if (fExc.Length > 10 * 1024000)
                        fExc.Delete();
                }

                StreamWriter sExc = null;
                try
                {
                    // AppendText creates the file if it does not exist.
                    sExc = fExc.AppendText();

                    sExc.WriteLine(ARM.Properties.CommonResource.cErrBeginTime + DateTime.Now.ToString());
                    sExc.WriteLine(ARM.Properties.CommonResource.cErrUser + " " + userError);
                    sExc.WriteLine(ARM.Properties.CommonResource.cErrMetodName + " " + exObj.TargetSite.Name);
                    sExc.WriteLine("Source : " + exObj.Source);
                    sExc.WriteLine("Message : " + exObj.Message);
                    sExc.WriteLine("StackTrace : ");
                    sExc.WriteLine(exObj.StackTrace);
                    sExc.WriteLine(ARM.Properties.CommonResource.cErrEnd);
                    sExc.WriteLine();
                }
                finally
                {
                    if (sExc != null)
                        sExc.Close();
                }
            }
        }

        #endregion

        #region ToConsole

        /// <summary>
        /// Logs at level 1, the same number as LogType.Error, to the transport-0 file with a time
        /// stamp.
        /// </summary>
        public static void ToConsole(string message, params object[] args)
        {
            ToLogFile(1, 0, true, message, args);
        }

        /// <summary>
        /// A bool right after the message selects this overload instead of the params one, and the
        /// message is written only when that bool is true.
        /// </summary>
        public static void ToConsole(int inLogLevel, int inTransport, string message, bool areYouSure)
        {
            if (areYouSure)
            {
                ToConsole(inLogLevel, inTransport, message);
            }
        }

        public static void ToConsole(int inLogLevel, int inTransport, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, args);
        }

        /// <summary>
        /// Lets callers log without passing the line to the main window or redrawing the logs list.
        /// </summary>
        public static void ToConsole(int inLogLevel, int inTransport, string message, bool useSendMessage, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, useSendMessage, args);
        }

        /// <summary>
        /// isError only chooses the database message type; the file line is the same in both cases.
        /// </summary>
        public static void ToConsole(int inLogLevel, int inSession, int inTransport, bool isError, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, args);
            // The database log is written whatever LoggerLevel is, unlike the file log. It is
            // formatted only when args are given, and then a bad format string throws here. Single
            // quotes become double quotes only in the database text.
            MainVar.ToDbLog(MainVar.localDM, isError ? MainVar.DbLogMessageType.Error : MainVar.DbLogMessageType.Message,
                Program.form.GlobalRequestID, args != null && args.Length > 0 ? string.Format(message.Replace('\'', '"'), args) : message.Replace('\'', '"'), inSession, 0);
        }
        #endregion

        #region Logging To File

        public static string GetLogFileName(int transportId)
        {
            // The file is named after the local date, with "_" and the transport id appended only
            // when MultiLog is on and the id is not 0. For example, transport 7 goes to
            // "<yyyyMMdd>_7.log" with MultiLog and to "<yyyyMMdd>.log" without it. A new file
            // starts at local midnight.
            return Path.Combine(Config.Instance.logDir, DateTime.Now.ToString("yyyyMMdd") + ((transportId == 0 || !Config.Instance.MultiLog) ? string.Empty : "_" + transportId) + ".log");
        }

        /// <summary>
        /// Логирование в файл
        /// </summary>
        public static void ToLogFile(int inLogLevel, int inTransport, bool addMessageTime, string message, params object[] args)
        {
            // Passes true for useSendMessage, so by default a logged line may also go to the main
            // window.
            ToLogFile(inLogLevel, inTransport, addMessageTime, message, true, args);
        }
        /// <summary>
        /// Логирование в файл
        /// </summary>
        /// <param name="inLogLevel">Уровень сообщения</param>
        /// <param name="inTransport">Идентификатор транспорта</param>
        /// <param name="addMessageTime">Добавлять время?</param>
        /// <param name="message">Текст сообщения</param>
        /// <param name="args">Аргументы для <paramref name="message"/> </param>
        public static void ToLogFile(int inLogLevel, int inTransport, bool addMessageTime, string message, bool useSendMessage, params object[] args)
        {
            // A message is kept only when its level is not above LoggerLevel. For example, with
            // LoggerLevel 1, levels 0 and 1 are written and LogType.Warning (2) is dropped. The
            // check runs before taking the lock.
            if (Config.Instance.LoggerLevel < inLogLevel)
                return;

            lock (_lockObject)
            {
                try
                {
                    if (args != null && args.Length > 0)
                        message = string.Format(message, args);
                }
                catch (Exception)
                {
                    // A bad format string does not stop the write: the raw message is kept with
                    // the resource's log-error text appended.
                    message = message + " " + ARM.Properties.CommonResource.cErrLog;
                }

                string strToWrite;

                if (addMessageTime)
                    strToWrite = "[" + DateTime.Now.ToString(MainVar.cDTime) + "] " + message + "\r\n";
                else
                    strToWrite = message;

                var logFileName = GetLogFileName(inTransport);
                var timestampToWrite = string.Empty;
                try
                {
                    if (!Directory.Exists(Config.Instance.logDir))
                        Directory.CreateDirectory(Config.Instance.logDir);

                    // A new file first gets a header line with the application version, and with
                    // the database version when DB_VERS is not "0". The header is written to the
                    // file later, in the same stream as the message.
                    if (!File.Exists(logFileName))
                    {
                        File.Create(logFileName).Close();

                        if (MainVar.DB_VERS != "0")
                        {
                            timestampToWrite = string.Format("[{0}] {1} ({2} - {3}, {4} - {5})\r\n",
                                DateTime.Now.ToString(MainVar.cDTime),
                                ARM.Properties.CommonResource.cNewLog,
                                ARM.Properties.CommonResource.logVersion,
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                                ARM.Properties.CommonResource.logVersionDB,
                                MainVar.DB_VERS);
                        }
                        else
                        {
                            timestampToWrite = string.Format("[{0}] {1} ({2} - {3})\r\n",
                                DateTime.Now.ToString(MainVar.cDTime),
                                ARM.Properties.CommonResource.cNewLog,
                                ARM.Properties.CommonResource.logVersion,
                                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                        }

                        // The header goes to the main window, and the logs list is redrawn so that
                        // the new file appears.
                        if (useSendMessage && Program.GUIMainWnd != IntPtr.Zero)
                        {
                            SendToWindow(Program.GUIMainWnd, WM_USER, System.Runtime.InteropServices.Marshal.StringToBSTR(timestampToWrite), IntPtr.Zero);
                        }
                        if (useSendMessage && Program.form != null)
                        {
                            Program.form.RedrawLogsList(true);
                        }
                    }

                    // A line reaches the window only when the logs view shows this transport and
                    // today's date.
                    if (useSendMessage && Program.GUIMainWnd != IntPtr.Zero && Program.form != null)
                        if (inTransport == Program.form.SelectedTransportLogId)
                        {
                            if (Program.form.SelectedTransportLogDate.Date == DateTime.Now.Date)
                            {
                                // SendToWindow blocks until the main window procedure returns, so
                                // the log lock is held during that time.
                                SendToWindow(Program.GUIMainWnd, WM_USER, System.Runtime.InteropServices.Marshal.StringToBSTR(strToWrite), IntPtr.Zero);
                            }
                        }

                    FileStream fs = null;
                    try
                    {
                        // пишем в файл лога
                        DateTime started = DateTime.Now;
                        // Opening retries every 50 ms while another writer holds the file, for
                        // about 10 seconds. After that fs stays null and the line is not written.
                        // A file deleted in the meantime also raises an IOException and ends the
                        // same way.
                        while (true)
                        {
                            try
                            {
                                fs = new FileStream(logFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                                break;
                            }
                            catch (IOException)
                            {
                                // пробуем дождаться звершения записи другими потоками (не для локальных)
                                if ((DateTime.Now - started).TotalSeconds < 10)
                                    System.Threading.Thread.Sleep(50);
                                else
                                    break;
                            }
                        }
                        if (fs != null)
                        {
                            // FileMode.Open starts at offset 0, so the stream is moved to the end
                            // to append.
                            fs.Seek(0, SeekOrigin.End);
                            // Writes in code page 1251. Disposing the writer also closes fs; the
                            // Close in finally then has no further effect.
                            using (var sw = new StreamWriter(fs, Encoding.GetEncoding(1251)))
                            {
                                if (timestampToWrite != string.Empty)
                                    sw.Write(timestampToWrite);
                                sw.Write(strToWrite);
                            }
                        }
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Close();
                    }

                    // Pumps pending UI messages from whichever thread is logging, while the log
                    // lock is still held.
                    System.Windows.Forms.Application.DoEvents();
                }
                catch (Exception ex)
                {
                    // Errors while writing are swallowed. For a non-zero transport, the error text
                    // is logged at level 0 to the transport-0 file. At transport 0 nothing more is
                    // written, so a failing file cannot start an endless chain of calls.
                    if (inTransport != 0)
                        ToLogFile(0, 0, true, ex.ToString());
                }
            }
        }

        #endregion

        /// <summary>
        /// Check if the file is being used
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
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

    }
}
