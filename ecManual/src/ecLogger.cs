/*
 * Writes timestamped, level-tagged text messages to per-day log files under a root folder, and
 * mirrors each written line and progress updates to an optional window through window messages.
 * Every logging overload ends in ToLog_Main, which runs under one lock. It filters by MaxType,
 * intercepts the progress marker, formats the line, appends it to the file picked by GetLogPath
 * and GetLogName, forwards it to WinPtr and, when LogsDeep is set, prunes old day folders. The
 * file is a fixed FileName, a per-port name built from PortSort, PortName and Port, or the
 * application-wide SelfName when Port is -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
// ReSharper disable InconsistentNaming

namespace ARM
{
    /// <summary>
    /// Класс, предназначенный для ведения текстового лога сообщений.
    /// Сообщения заносятся в файлы вида XXXX.log, где XXX определяются классом LogName. 
    /// Ведет дополнительный оконный лог, используя Windows Message Passing.
    /// </summary>
    public class ecLogger: ecObject
    {
        /// <summary>
        /// Window message ids: WM_ecLOGGER carries a log line as a BSTR in wParam and the port id
        /// in lParam, while the progress ids carry a value in wParam or nothing.
        /// </summary>
        public const int WM_ecLOGGER = 2020;
        public const int WM_ecLOGGER_Progress = 2021; 
        public const int WM_ecLOGGER_Progress_char = 2022;
        public const int WM_ecLOGGER_MaxProgress = 2023;
        public const int WM_ecLOGGER_StepProgress = 2024;

        /// <summary>
        /// A message equal to this marker is never written to a file; it only advances the spinner
        /// sent as WM_ecLOGGER_Progress_char.
        /// </summary>
        public const string ecLOGGER_PROGRESS_MESSAGE = "###progress_message";

        /// <summary>
        /// Called with the port id as text and "_" as the separator; its result is put in front of
        /// PortName when a port's file is named.
        /// </summary>
        public delegate string GetPortPathDelegate(string portid, string separator);
        
        private string _portName;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// SendMessage to the log window. Under Mono user32's SendMessage is a stub that drops the
        /// message, so there a window of this process gets it through its WndProc, on its own
        /// thread and synchronously, as SendMessage does.
        /// </summary>
        private static void SendToWindow(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                SendMessage(hWnd, msg, wParam, lParam);
                return;
            }
            // FromHandle finds only controls created in this process, so for any other handle the
            // message is silently dropped.
            System.Windows.Forms.Control window = System.Windows.Forms.Control.FromHandle(hWnd);
            if (window == null || window.IsDisposed) return;
            System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(hWnd, msg, wParam, lParam);
            // WndProc is protected, so it is reached by reflection; Control.Invoke runs it on the
            // window's own thread and blocks the caller until it returns.
            System.Reflection.MethodInfo wndProc = typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Action deliver = () => wndProc.Invoke(window, new object[] { m });
            if (window.InvokeRequired) window.Invoke(deliver); else deliver();
        }

        /// <summary>
        /// Полный путь к корневому каталогу с файлами журнала.
        /// </summary>
        public string LogDir { get; private set; }
	    /// <summary>
	    /// Имя файла журнала, в который проходит запись для всех портов.
	    /// </summary>
	    public string FileName { get; private set; }
        /// <summary>
        /// Имя файла журнала, в который проходит запись для всех портов.
        /// </summary>
        public string SelfName { get; private set; }

        /// <summary>
        /// Appended to the application name when SelfName is built, so a suffix "_x" gives
        /// "app_x.log".
        /// </summary>
        public string SelfNameSufix { get; private set; }

        /// <summary>
        /// Идентификатор порта.
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// Порядковый номер порты.
        /// Для сортировки имен файлов. Это свойство добавляется к имени файла порта спереди, 
        /// поэтому списки файлов отсортированы в порядке создания портов.
        /// </summary>
        public long PortSort { get; set; }

        /// <summary>
        /// When true, lines sent to the window get the prefix from GetPortStr; lines in the file
        /// never carry it.
        /// </summary>
        public bool AddPort { get; set; }
        /// <summary>
        /// Only the base constructor sets this, and it sets it to true.
        /// </summary>
        private bool AddTime { get; set; }
        /// <summary>
        /// Switches the timestamp from year-first with seconds to day-first with milliseconds.
        /// </summary>
        public bool TimeWithMiSec { get; set; }

        /// <summary>
        /// Имя порта.
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set
            {
                // Invalid file and path characters are stripped on assignment, so the name can go
                // straight into a file name in GetLogName.
                _portName = RemoveIllegalChars(value);
            }
        }

        /// <summary>
        /// Number of days of day folders to keep; null turns pruning off.
        /// </summary>
        public int? LogsDeep { get; set; }

        /// <summary>
        /// Default object whose ToString prefixes messages in the overloads that take no object.
        /// </summary>
        public object LoggerObject { get; set; }
        /// <summary>
        /// Уровень сообщений для записи в лог.
        /// </summary>
        public MsgType MaxType { get; set; }
        /// <summary>
        /// Указатель окна для дополнительного вывода информации в окно.
        /// </summary>
        public IntPtr WinPtr { get; set; }

        /// <summary>
        /// Стандартный каталог для лога.
        /// </summary>
        private static readonly string defDir = "." + Path.DirectorySeparatorChar + "log";
        /// <summary>
        /// Maps a port id to the file name built on its first use while UsePortPathCache is set;
        /// CleanCache empties it.
        /// </summary>
        private Dictionary<int, string> PortPathCache = new Dictionary<int, string>();

        private GetPortPathDelegate GetPortPath;
        public bool UsePortPathCache;

        /// <summary>
        /// Serialises ToLog_Main, so lines from several threads do not interleave in a file and the
        /// spinner counter stays consistent.
        /// </summary>
        private readonly object _lockObject = new object();

        /// <summary>
        /// Turns an error code into a localized resource string; a code with no case falls back to
        /// the enum name, or to its number if the value is undefined.
        /// </summary>
        public static string GetErrorMessage(ecErrors pe)
        {
            switch (pe)
            {
                case ecErrors.NO_ERRORS:
                return Properties.CommonResource.logNoError;

                case ecErrors.BadBufferPointer:
                return Properties.CommonResource.logIncorrectPointer;

                case ecErrors.BadCheckSum:
                return Properties.CommonResource.logIncorrectCRC;

                case ecErrors.BadLinkAddres:
                return Properties.CommonResource.logIncorrectAddr;

                case ecErrors.BadProtocolConfig:
                return Properties.CommonResource.logConfErrInProtocol;

                case ecErrors.BadStartChar:
                return Properties.CommonResource.logNoBegChar;

                case ecErrors.BadStopChar:
                return Properties.CommonResource.logNoEndChar;

                case ecErrors.BufferTooShort:
                return Properties.CommonResource.logBufIsSmall;

                case ecErrors.NotSuported:
                return Properties.CommonResource.logOperationNotSupported;

                case ecErrors.PacketTooShort:
                return Properties.CommonResource.logPacketNotFull;

                case ecErrors.SizeOutOfRange:
                return Properties.CommonResource.logIncorrLength;

                case ecErrors.UnknownType:
                return Properties.CommonResource.logUnknownPacketType;

                case ecErrors.WriteError:
                return Properties.CommonResource.logErrorPacketWrite;

                case ecErrors.ReadError:
                return Properties.CommonResource.logErrorReadPacket;

                case ecErrors.RequestFinished:
                return Properties.CommonResource.logOprosFinished;

                case ecErrors.MakePackError:
                return Properties.CommonResource.logErrCreatePacket;

                case ecErrors.ProcessDataExcption:
                return Properties.CommonResource.logErrDataParse;

                case ecErrors.NoRequests:
                return Properties.CommonResource.logUSPDListEmpty;

                case ecErrors.SyncMaxError:
                return Properties.CommonResource.logTimeDiffMax;

                case ecErrors.Exception:
                return Properties.CommonResource.logExceptCode;

                case ecErrors.ConnectionTimeLimit:
                return Properties.CommonResource.logConnectionTimeLimit;

                case ecErrors.WrongCommonAsduAdress:
                return Properties.CommonResource.logWrongCommonAsduAdress;

                case ecErrors.FileOperationError:
                return Properties.CommonResource.logFileOperationError;

                case ecErrors.CreateConnectionFail_Busy:
                return Properties.CommonResource.logCreateConnectionFail_Busy;

                case ecErrors.CreateConnectionFail:
                return Properties.CommonResource.logCreateConnectionFail;


                default: return pe.ToString();
            }
        }

        /// <summary>
        /// Each tag is padded to ten characters so the message text lines up in the file.
        /// </summary>
        private static string MsgTypeToString(MsgType msgType)
        {
            switch (msgType)
            {
                case MsgType.MSG: return "[INFO]    ";
                case MsgType.ERROR: return "[ERROR]   ";
                case MsgType.WARNING: return "[WARNING] ";
                case MsgType.DEBUG: return "[DEBUG]   ";
                case MsgType.TRACE: return "[TRACE]   ";
                default: return "          ";
            }
        }

        public override string  ToString()
        {
            return Properties.CommonResource.logLogger;
        }


        /// <summary>
        /// InitSelfName runs again because the chained constructor built SelfName before the suffix
        /// was set.
        /// </summary>
        public ecLogger(string selfNameSufix)
            : this(defDir, -1, string.Empty, MsgType.TRACE, IntPtr.Zero, null)
        {
            SelfNameSufix = selfNameSufix;
            InitSelfName();

            AddPort = false;
        }

        public ecLogger()
            : this(defDir, -1, string.Empty, MsgType.TRACE, IntPtr.Zero, null)
        {
            AddPort = false;
        }

        public ecLogger( MsgType max, IntPtr win )
            : this(defDir, -1, string.Empty, max, win, null)
        {
            AddPort = false;
        }

        public ecLogger(GetPortPathDelegate getPortPathDelegate, string dir, string fName, MsgType max, IntPtr win, object obj)
            : this(dir, fName, max, win, obj)
        {
            GetPortPath = getPortPathDelegate;
        }

        /// <summary>
        /// Port -1 with a non-empty FileName sends every message to fName whatever the port.
        /// </summary>
        public ecLogger(string dir, string fName, MsgType max, IntPtr win, object obj)
            : this(dir, max, win, obj)
        {
            Port = -1;
            FileName = fName;
        }

        /// <summary>
        /// An empty FileName makes GetLogName build a per-port name from portId and portName.
        /// </summary>
        public ecLogger( string dir, int portId, string portName, MsgType max, IntPtr win, object obj )
            : this( dir, max, win, obj )
        {
            FileName = string.Empty;
            Port = portId;
            PortName = portName;
        }

        public ecLogger(string dir, MsgType max, IntPtr win, object obj)
        {
            SelfNameSufix = string.Empty;
            PortName = string.Empty;
            Port = -1;
            AddPort = true;
            AddTime = true;

            MaxType = max;

            // если каталог не абсолютный, то он добавляется к текущему каталогу приложения
            if (dir == "" || dir[0] == '.')
            {
                // An empty dir, or one starting with '.', is taken relative to the application
                // base folder, so the default "./log" lands beside the executable.
                LogDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir);
            }
            else
            {
                LogDir = dir;
            }

            WinPtr = win;
            LoggerObject = obj;
            InitSelfName();
        }

        private void InitSelfName()
        {
            try
            {
                // Keeps the text before the first dot of the app domain name, so "app.exe" becomes
                // "app" plus the suffix plus ".log"; "Common" is used if this throws.
                SelfName = AppDomain.CurrentDomain.FriendlyName.Split(new char[] { '.' })[0] + SelfNameSufix + ".log";
            }
            catch (Exception)
            {
                SelfName = "Common" + SelfNameSufix + ".log";
            }
        }

        /// <summary>
        /// Вывод сообщения в лог.
        /// </summary>
        /// <param name="msg"></param>
        public void ToLog( string header, byte[] msg, MsgType type, object obj )
        {
            // The byte overloads append the bytes as hyphen-separated hex pairs, e.g. {0x1A, 0x02}
            // gives "1A-02"; the len variants dump only the first len bytes.
            ToLog(header + BitConverter.ToString(msg), type, obj);
        }

        public void ToLog(string header, byte[] msg, MsgType type)
        {
            ToLog(header + BitConverter.ToString(msg), type, LoggerObject);
        }

        public void ToLog( string header, byte[] msg, int len, MsgType type )
        {
            ToLog(header + BitConverter.ToString(msg, 0, len), type, LoggerObject);
        }
        
        public void ToLog( string header, byte[] msg, int len, MsgType type, object obj )
        {
            ToLog(header + BitConverter.ToString(msg, 0, len), type, obj);
        }
        
        public void ToLog( string msg )
        {
            ToLog(msg, MsgType.MSG, LoggerObject);
        }

        public void ReportProgress(int progress)
        {
            // Progress calls do nothing when no window handle is set.
            if (WinPtr != IntPtr.Zero)
            {
                SendToWindow(WinPtr, WM_ecLOGGER_Progress, (IntPtr)progress, IntPtr.Zero);
            }
        }

        public void SetReportMaxProgress(int maxVal)
        {
            if (WinPtr != IntPtr.Zero)
            {
                SendToWindow(WinPtr, WM_ecLOGGER_MaxProgress, (IntPtr)maxVal, IntPtr.Zero);
            }
        }

        public void ReportStepProgress()
        {
            if (WinPtr != IntPtr.Zero)
            {
                SendToWindow(WinPtr, WM_ecLOGGER_StepProgress, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public void ToLog(string msg, int progress)
        {
            ToLog(msg, MsgType.MSG, LoggerObject);
            ReportProgress(progress);
        }

        public void ToLog(string msg, MsgType type)
        {
            ToLog(msg, type, LoggerObject);
        }

        public void ToLog(string msg, Exception e)
        {
            // The exception text goes on the next line; with a null exception the message is
            // followed by an empty line.
            ToLog(msg + "\r\n" + (e?.ToString()), MsgType.ERROR, LoggerObject);
        }

        public void ToLog(string msg, Exception e, MsgType type)
        {
            ToLog(msg + "\r\n" + (e?.ToString()), type, LoggerObject);
        }

        public void ToLog(string msg, Exception e, object o)
        {
            // Unlike the overloads above, a null exception here logs the message alone with no
            // trailing line break.
            if (e == null)
                ToLog(msg, MsgType.ERROR, o);
            else
                ToLog(msg + "\r\n" + e, MsgType.ERROR, o);
        }

        public void ToLog(bool addTm, string msg, params object[] args)
        {
            string str = msg;
            try
            {
                // If formatting fails, e.g. for a brace in text with no matching argument, the raw
                // template is logged instead; addTm is not read.
                str = string.Format(msg, args);
            }
            catch
            {
            }
            ToLog(str, MsgType.MSG, LoggerObject);
        }

        public void ToLogDebug( string msg, params object[] args)
        {
            // These helpers call ToLog_Main directly, so no LoggerObject prefix is added, and a
            // bad format string throws FormatException to the caller.
            ToLog_Main(string.Format(msg, args), MsgType.DEBUG);
        }

        public void ToLogWarn( string msg, params object[] args)
        {
            ToLog_Main(string.Format(msg, args), MsgType.WARNING);
        }

        public void ToLogError( string msg, params object[] args)
        {
            ToLog_Main(string.Format(msg, args), MsgType.ERROR);
        }

        public void ToLogError( string msg, Exception e)
        {
            ToLog_Main(msg + Environment.NewLine + (e?.ToString()), MsgType.ERROR);
        }

        public void ToLog(string msg, MsgType type, ecErrors error)
        {
            // Appends the translated error text after " - ".
            ToLog_Main(msg + " - " + GetErrorMessage(error), type);
        }

        public void ToLog(string msg, ecErrors error, object obj)
        {
            ToLog(msg + " - " + GetErrorMessage(error), MsgType.ERROR, obj);
        }

        public void ToLog(string msg, MsgType type, object obj)
        {
            // Hub of the object-taking overloads: a non-null obj adds "obj : " before the text,
            // and a null one leaves the text bare.
            if (obj == null)
            {
                ToLog_Main( msg, type );
                return;
            }

            ToLog_Main((obj?.ToString()) + " : " + msg, type);
        }

	
        private void ToLog_Main(string msg, MsgType type)
        {
            lock (_lockObject)
            {
                // Messages whose type value exceeds MaxType are dropped before anything else, the
                // progress marker included.
                if (type > MaxType)
                {
                    return;
                }

                if (ThisProgressMessage(msg))
                    return;

                // The finished line reads "[timestamp] [TAG]     text".
                msg = MsgTypeToString(type) + msg;

                if (AddTime)
                {
                    if (TimeWithMiSec)
                        msg = "[" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff") + "] " + msg;
                    else
                        msg = "[" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "] " + msg;
                }

                string logDirWithDate = GetLogPath();
                // Leaves room for the folder path and one separator within 259 characters; a
                // 40-character folder gives the file name a budget of 218.
                string logName = GetLogName( (259 - (logDirWithDate.Length + 1)) ); 

                string logFileName = logDirWithDate + Path.DirectorySeparatorChar + logName;

                try
                {
                    if (!Directory.Exists(logDirWithDate))
                    {
                        Directory.CreateDirectory(logDirWithDate);
                    }

                    if (!File.Exists(logFileName))
                    {
                        // The file is created empty first if needed; the writer below then appends
                        // to it.
                        File.Create(logFileName).Close();
                    }

                    // Text is written in Windows code page 1251.
                    using (var sw = new StreamWriter(logFileName, true, Encoding.GetEncoding(1251)))
                    {
                        sw.Write(msg + "\r\n");
                        sw.Close();
                    }

                    string strPortId = GetPortStr();

                    // The window gets the line only after the file write; an exception in any step
                    // skips the rest of the try block and is swallowed.
                    if (WinPtr != IntPtr.Zero)
                        SendToWindow(WinPtr, WM_ecLOGGER, Marshal.StringToBSTR(strPortId + msg + "\r\n"), (IntPtr)Port);

                    // Pruning runs on every message that is written, not once a day.
                    if (LogsDeep != null)
                    CleanLogs(LogsDeep.Value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// An eight-step spinner sequence; the index only grows and is wrapped by modulo.
        /// </summary>
        static byte[] _progressChars = new[] { (byte)'/', (byte)'-', (byte)'\\', (byte)'|', (byte)'/', (byte)'-', (byte)'\\', (byte)'|' };
        int _lastProgressChar;
        DateTime _lastTimeProgressShow = DateTime.MinValue;

        bool ThisProgressMessage(string mes)
        {
            if (mes != ecLOGGER_PROGRESS_MESSAGE)
                return false;

            // At most one spinner step per second; markers arriving sooner are swallowed without
            // sending anything.
            if ((DateTime.Now - _lastTimeProgressShow).TotalSeconds >= 1)
            {
                // After eight steps the counter is 8, and 8 % 8 picks '/' again.
                string s = ((char)_progressChars[(_lastProgressChar++) % _progressChars.Length]).ToString();
                SendToWindow(WinPtr, WM_ecLOGGER_Progress_char, Marshal.StringToBSTR(s), (IntPtr)Port);
                _lastTimeProgressShow = DateTime.Now;
            }

            return true;
        }

        private string GetPortStr()
        {
            if (!AddPort)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(FileName))
            {
                return FileName + " -> ";
            }

            // Port 7 gives "Port id_007  -> "; an explicit FileName takes precedence over the
            // port.
            return Port == -1 ? "Common log -> " : ("Port id_" + Port.ToString("000") + "  -> ");
        }


        public string[] GetLogsFullNames()
        {
            var rv = new List<string>();

            // Only today's day folder is scanned.
            string logPath = GetLogPath();
            if (Directory.Exists(logPath))
            {
                rv.AddRange(Directory.GetFiles(logPath, "*.log"));
            }

            return rv.ToArray();
        }


        public string GetLogPath()
        {
            return GetLogPath(DateTime.Now);
        }

        public string GetLogPath(DateTime dt)
        {
            // Day folders are named yyyyMMdd under LogDir, and the combined path is resolved to an
            // absolute one.
            return Path.GetFullPath(LogDir + Path.DirectorySeparatorChar + dt.ToString("yyyyMMdd"));
        }


        public string GetCommonLogName()
        {
            return SelfName;
        }

        /// <summary>
        /// Имя файла журнала.
        /// </summary>
        public string GetLogName(int maxLen = 0)
        {

            // A set FileName always wins; otherwise the name is per port, or SelfName when Port is
            // -1.
            if (string.IsNullOrEmpty(FileName))
            {
                // 0 means the caller gave no budget, so 259 is used.
                if (maxLen == 0) maxLen = 259;

                if (Port != -1)
                {
                    // A cached name is returned as is, even if maxLen, PortName or PortSort have
                    // changed since it was built.
                    if (UsePortPathCache && this.PortPathCache.ContainsKey(Port))
                    {
                        return this.PortPathCache[Port];
                    }

                    string text = GetPortPath != null ? (GetPortPath(Port.ToString(), "_") + PortName) : PortName;
                    text = RemoveIllegalChars(text);

                    // Subtracts the fixed parts: with PortSort 5 and Port 12, "#005  id12.log" is
                    // 14 characters, so a budget of 218 leaves 204 for the text; its two spaces
                    // match the two spaces around the text in the final name.
                    maxLen -= ("#" + PortSort.ToString("000") + "  id" + Port + ".log").Length;
                    if (text.Length > maxLen)
                    {
                        // Keeps the tail of an over-long name and drops its start.
                        text = text.Substring(text.Length - maxLen); // берет последние В МАКС len символов !!!
                    }

                    // PortSort comes first so that a listing sorted by name follows the order in
                    // which the ports were created.
                    string mmm = "#" + PortSort.ToString("000") + " " + text + " id" + Port + ".log";
                    if (UsePortPathCache)
                    {
                        this.PortPathCache.Add(Port, mmm);
                    }

                    return mmm;
                }
                
                return GetCommonLogName();
            }
            
            return FileName;
        }

        public void CleanCache()
        {
            this.PortPathCache.Clear();
        }

        /// <summary>
        /// Удаляет из имени файла запрещенные для windows знаки
        /// </summary>
        /// <param name="value">Имя файла</param>
        /// <returns>очищенное имя файла</returns>
        private static string RemoveIllegalChars(string value)
        {
            // Both invalid-character sets are escaped into one character class, and every match is
            // removed.
            var invalid = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            var r = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(invalid)));
            return r.Replace(value, "");
        }

        public void CleanLogs(int deepDays)
        {
            // Name of the cutoff day folder, deepDays before today; only its last path segment is
            // compared.
            string logDateDirMin = Path.GetFileName(GetLogPath(DateTime.Today.AddDays(-deepDays)));
            try
            {
                foreach (string d in Directory.GetDirectories(LogDir))
                {
                    // Ordinal comparison works because yyyyMMdd names sort chronologically; any
                    // subfolder whose name sorts before the cutoff is deleted recursively, and the
                    // first failure ends the loop silently.
                    if (string.CompareOrdinal(Path.GetFileName(d), logDateDirMin) < 0)
                    {
                        Directory.Delete(d, true);
                    }
                }
            }
            catch
            {
            }
        }

        internal void ToLogWrite(string msg, bool useDumb)
        {
            // Logs the text as info with an "S-> " prefix, and only when useDumb is true.
            if (useDumb)
            {
                ToLog("S-> " + msg);
            }
        }
    }
}
