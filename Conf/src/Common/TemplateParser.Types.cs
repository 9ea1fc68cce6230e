using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ARM;

namespace Common
{
    /// <summary>
    /// Класс для работы с разбором макетов
    /// </summary>
    public partial class TemplateParser
    {
    }

    /// <summary>
    /// Count starts at 0 and is read and advanced through GetCount.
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

    /// <summary>
    /// Структура тегов
    /// </summary>
    public struct TagInfo
    {
        #region Variables
        // Ключ
        public string Key;

        // Опции
        public Dictionary<string, string> Options;

        // Группа
        public TemplateWorkingPart Grouping;
        #endregion

        #region Constructors

        /// <summary>
        /// A key tag has Grouping null. The other constructor makes a grouping tag with Key and
        /// Options null.
        /// </summary>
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

        #endregion
    }

    /// <summary>
    /// Класс для хранения разобранных макетов
    /// </summary>
    public class TemplateWorkingPart
    {
        #region Variables
        public string Template;
        public WPTemplateType TemplateType;
        public string GroupingType;
        public TemplateWorkingPart Parent;
        public List<TagInfo> ArgList;
        public string Sort;
        #endregion

        #region Constructors
        public TemplateWorkingPart(WPTemplateType templateType, TemplateWorkingPart parent, string groupingType = null, string template = null)
        {
            TemplateType = templateType;
            Parent = parent;
            // Null is normalized to empty, so GetWorkingElem can compare GroupingType with ==
            // without null checks.
            GroupingType = groupingType ?? string.Empty;
            Template = template ?? string.Empty;
            ArgList = new List<TagInfo>();
        }
        #endregion
    }

    /// <summary>
    /// Класс для хранения данных по параметрам
    /// </summary>
    public struct AddParam
    {
        /// <summary>
        /// ID объекта
        /// </summary>
        public int NodeId { get; set; }

        /// <summary>
        /// Группа параметров
        /// </summary>
        public string Grouping { get; set; }

        /// <summary>
        /// Тип значения
        /// </summary>
        public string ValueDenom { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        public Object Value { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Dt { get; set; }

        public AddParam(string grouping, string valueDenom, Object value, DateTime dt, int nodeid = 0)
        {
            NodeId = nodeid;
            Grouping = grouping;
            ValueDenom = valueDenom;
            Value = value;
            Dt = dt;
        }
    }

    public class DataElem
    {
        #region Variables

        /// <summary>
        /// Тип показаний
        /// </summary>
        public ElemType Type;

        /// <summary>
        /// Код макета
        /// </summary>
        public string CodeInMaket;

        /// <summary>
        /// Уникальный код фидера
        /// </summary>
        public int IdFider;

        /// <summary>
        /// Тип фидера
        /// </summary>
        public int FiderType;

        /// <summary>
        /// Код СВ
        /// </summary>
        public int Dr;

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Dt;

        /// <summary>
        /// Часовой индекс
        /// </summary>
        public int Ind;

        /// <summary>
        /// Значение
        /// </summary>
        public SVal Val;

        /// <summary>
        /// Коэффициент
        /// </summary>
        public double Koef;

        /// <summary>
        /// Значения получасовых групп
        /// </summary>
        public bool H25;

        /// <summary>
        /// Объект
        /// </summary>
        public string Object;

        /// <summary>
        /// Фидер
        /// </summary>
        public string FiderName;

        /// <summary>
        /// Заводской номер прибора учета
        /// </summary>
        public string SerialNumber;

        /// <summary>
        /// Номер узла учета
        /// </summary>
        public string SerialBilNumber;

        /// <summary>
        /// Тип прибора учета
        /// </summary>
        public string MeterType;

        /// <summary>
        /// Производитель прибора учета
        /// </summary>
        public string FirmaName;

        /// <summary>
        /// Код точки учета
        /// </summary>
        public string EICcode;

        // Результаты проверки из строки примечаний
        public SMaketProcessingResult DataIntegrity;

        public bool UseSufix;

        /// <summary>
        /// Номер для сортировки
        /// </summary>
        public long SortNum;

        /// <summary>
        /// Дополнительные параметры
        /// </summary>
        public List<AddParam> AddParams;
        #endregion

        #region Constructors

        /// <summary>
        /// Only the strings and AddParams are initialized. The numeric fields keep their defaults.
        /// </summary>
        public DataElem(ElemType type)
        {
            Type = type;
            CodeInMaket = string.Empty;
            Object = string.Empty;
            AddParams = new List<AddParam>();
        }

        public DataElem(ElemType type, string codeInMaket, int idFider, int dr, DateTime dt, string fiderName, int fiderType, int ind, string serial, string serialBil,
            string meterType, double koef, long sortNum, string firmaName, string eicCode, bool useSufix)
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
        #endregion

        #region Methods
        /// <summary>
        /// Задание дополнительных параметров
        /// </summary>
        public void SetAddParams(List<AddParam> addParams)
        {
            AddParams.Set("FIDER", IdFider, Dt);
            AddParams.Set("Dr", Dr, Dt);
            // "Dt" holds the date at midnight, while "DateTime" keeps the time of day.
            AddParams.Set("Dt", Dt.Date, Dt);
            AddParams.Set("DateTime", Dt, Dt);

            // Only these types have an hour index. Other types get just FIDER, Dr, Dt and
            // DateTime.
            if ((new ElemType[] { ElemType.Gr30, ElemType.Gr60, ElemType.Read30, ElemType.Read60, ElemType.Val60All, ElemType.GrForecast }).Contains(Type))
            {
                // Часовой индекс
                AddParams.Set("Ind", Ind, Dt);

                // Часовой индекс с типом
                string sType = string.Empty;
                switch (Type)
                {
                    case ElemType.Gr30:
                        sType = "Gr30";
                        break;
                    case ElemType.Gr60:
                        sType = "Gr60";
                        break;
                    case ElemType.Read30:
                        sType = "Read30";
                        break;
                    case ElemType.Read60:
                        sType = "Read60";
                        break;
                    case ElemType.Val60All:
                        sType = "Gr60";
                        break;
                    case ElemType.GrForecast:
                        sType = "Gr60";
                        break;
                }
                // Val60All and GrForecast store their index under "Gr60", so a template reads it
                // by the same key as Gr60 data.
                AddParams.Set(sType, Ind, Dt);
            }

            // Дополнительные параметры
            if (addParams != null && addParams.Count > 0)
            {
                // AddRange does not replace entries the way Set does. A caller entry with the same
                // grouping and denom as FIDER, Dr, Dt, DateTime or the index keys ends up after
                // the built-in one, and GetAddParam returns the first match, so the built-in value
                // wins. A second call to SetAddParams adds the caller entries again.
                AddParams.AddRange(addParams);
            }
        }

        /// <summary>
        /// Копируем данные по фидеру, время и значения не копируем
        /// </summary>
        /// <returns>Объект с копией данных</returns>
        public DataElem CopyFiderData()
        {
            // Dt and Ind are carried over. Val, H25 and Object start empty, and AddParams starts
            // as a new empty list, so SetAddParams must be called again for the copy's lookups.
            return new DataElem(Type, CodeInMaket, IdFider, Dr, Dt, FiderName, FiderType, Ind, SerialNumber, SerialBilNumber, MeterType, Koef, SortNum, FirmaName, EICcode, UseSufix)
            {
                DataIntegrity = DataIntegrity
            };
        }
        #endregion
    }

    /// <summary>
    /// Методы расширения
    /// </summary>
    public static class MethodExtensions
    {
        #region Working Part
        /// <summary>
        /// Возвращает последний/первый рабочий элемент по условию
        /// </summary>
        /// <param name="wp">Список рабочих элементов</param>
        /// <param name="type">Тип рабочего элемента</param>
        /// <param name="group">Группа данных</param>
        /// <returns>Рабочий элемент</returns>
        public static TemplateWorkingPart GetWorkingElem(this List<TemplateWorkingPart> wp, WPTemplateType type, string group)
        {
            if (!string.IsNullOrEmpty(group))
            {
                // && binds tighter than ||. For any type other than C_Group the match is by
                // TemplateType alone, and group only has to be non-empty. For C_Group the match is
                // by GroupingType alone. LastOrDefault returns the most recently added match, or
                // null.
                return wp.LastOrDefault(w => type != WPTemplateType.C_Group && w.TemplateType == type || type == WPTemplateType.C_Group && w.GroupingType == group);
            }

            // With an empty or null group the requested type is ignored and the first Body part is
            // returned.
            return wp.GetBody();
        }

        /// <summary>
        /// Возвращает первый рабочий элемент с типом WPTemplateType.Header
        /// </summary>
        /// <param name="wp">Список рабочих элементов</param>
        /// <returns>Рабочий элемент</returns>
        public static TemplateWorkingPart GetHeader(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Header);
        }

        /// <summary>
        /// Возвращает первый рабочий элемент с типом WPTemplateType.Body
        /// </summary>
        /// <param name="wp">Список рабочих элементов</param>
        /// <returns>Рабочий элемент</returns>
        public static TemplateWorkingPart GetBody(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Body);
        }

        /// <summary>
        /// Возвращает первый рабочий элемент с типом WPTemplateType.Footer
        /// </summary>
        /// <param name="wp">Список рабочих элементов</param>
        /// <returns>Рабочий элемент</returns>
        public static TemplateWorkingPart GetFooter(this List<TemplateWorkingPart> wp)
        {
            return wp.FirstOrDefault(w => w.TemplateType == WPTemplateType.Footer);
        }
        #endregion

        #region Count
        /// <summary>
        /// Возвращает Count по ключу
        /// </summary>
        /// <param name="dic">Dictionary с Count</param>
        /// <param name="group">ключ</param>
        /// <param name="inc">инкремент</param>
        /// <returns>Count</returns>
        public static int GetCount(this Dictionary<string, int> dic, string group, int inc)
        {
            // Returns the value before the increment, and -1 when the key is absent. A missing key
            // is not added. Example: a stored 3 with inc 1 returns 3 and leaves 4.
            int res = -1;
            if (dic.ContainsKey(group))
            {
                res = dic[group];
                dic[group] += inc;
            }

            return res;
        }

        /// <summary>
        /// Возвращает Count по ключу
        /// </summary>
        /// <param name="list">Список с Count</param>
        /// <param name="group">ключ</param>
        /// <param name="inc">инкремент</param>
        /// <returns>Count</returns>
        public static int GetCount(this List<ArgsCount> list, string group, int inc)
        {
            int res = -1;
            if (list.Any(a => a.Group == group))
            {
                // With duplicate groups only the last added entry is read and incremented, so a
                // group added later hides an earlier one of the same name.
                var el = list.Last(a => a.Group == group);
                res = el.Count;
                el.Count += inc;
            }

            return res;
        }

        /// <summary>
        /// Возвращает Count по ключу
        /// </summary>
        /// <param name="dic">Dictionary с Count</param>
        /// <param name="group">ключ</param>
        /// <returns>Count</returns>
        public static int GetCount(this Dictionary<string, int> dic, string group)
        {
            return GetCount(dic, group, 0);
        }

        /// <summary>
        /// Возвращает Count по ключу
        /// </summary>
        /// <param name="list">Список с Count</param>
        /// <param name="group">ключ</param>
        /// <returns>Count</returns>
        public static int GetCount(this List<ArgsCount> list, string group)
        {
            return GetCount(list, group, 0);
        }
        #endregion

        #region Xml Functions
        /// <summary>
        /// Преобразует стоку атрибута в указанный тип
        /// </summary>
        /// <typeparam name="T">Тип атрибута</typeparam>
        /// <param name="reader">Xml</param>
        /// <param name="attr">Атрибут</param>
        /// <param name="res">Результат преобразования</param>
        /// <returns>Успешность операции</returns>
        public static bool GetAttr<T>(this XmlTextReader reader, string attr, out T res)
        {
            res = default(T);

            if (!reader.MoveToAttribute(attr))
            {
                return false;
            }

            try
            {
                // Convert.ChangeType parses with the current thread culture, so the decimal
                // separator in numeric attributes has to match it.
                res = (T)Convert.ChangeType(reader.Value, typeof(T));
            }
            catch
            {
                return false;
            }

            // Moves the reader back from the attribute to its element, so the next GetAttr or
            // element read starts from the element.
            reader.MoveToElement();
            return true;
        }

        /// <summary>
        /// Преобразует стоку атрибута в указанный тип
        /// </summary>
        /// <typeparam name="T">Тип атрибута</typeparam>
        /// <param name="reader">Xml</param>
        /// <param name="attr">Атрибут</param>
        /// <returns>Значение атрибута</returns>
        public static T GetAttr<T>(this XmlTextReader reader, string attr, T defaultVal)
        {
            T v;
            return GetAttr<T>(reader, attr, out v) ? v : defaultVal;
        }
        #endregion

        #region Add Params
        /// <summary>
        /// Метод добавления в список значений по признаку
        /// </summary>
        /// <param name="grouping">Группа</param>
        /// <param name="val">Значение</param>
        /// <param name="dt">Дата</param>
        public static void Set(this List<AddParam> addParams, string grouping, string valueDenom, Object val, DateTime dt)
        {
            // Keeps at most one entry per grouping and denom pair. The new value goes to the end
            // of the list with NodeId 0.
            addParams.RemoveAll(p => p.Grouping == grouping && p.ValueDenom == valueDenom);
            addParams.Add(new AddParam(grouping, valueDenom, val, dt));
        }

        /// <summary>
        /// Метод добавления в список значений по признаку группировки
        /// </summary>
        /// <param name="grouping">Группа</param>
        /// <param name="val">Значение</param>
        /// <param name="dt">Дата</param>
        public static void Set(this List<AddParam> addParams, string grouping, Object val, DateTime dt)
        {
            addParams.Set(grouping, "GROUPING", val, dt);
        }

        /// <summary>
        /// Возвращает заданное значение
        /// </summary>
        /// <param name="grouping">Тип искомого значения</param>
        /// <returns>Значения по заданному типу или null</returns>
        public static AddParam? GetAddParam(this List<AddParam> pars, string grouping, string valueDenom)
        {
            // FirstOrDefault over a list of structs never yields null. When nothing matches it
            // returns a default AddParam, which the nullable wraps as a present value. A null list
            // gives null through the ?. operator. An empty grouping matches any group, and an
            // empty valueDenom means "GROUPING".
            AddParam? res = pars?.FirstOrDefault(p => (String.IsNullOrEmpty(grouping) || p.Grouping == grouping) && p.ValueDenom == (string.IsNullOrEmpty(valueDenom) ? "GROUPING" : valueDenom));

            // Turns the all-default struct from a failed search back into null. A stored entry
            // whose Grouping, ValueDenom and Value are null and whose Dt is default is also
            // reported as missing. NodeId is not checked here.
            if (res.HasValue && res.Value.Grouping == null && res.Value.ValueDenom == null && res.Value.Value == null && res.Value.Dt == default(DateTime))
            {
                return null;
            }

            return res;
        }

        /// <summary>
        /// Пытается преобразовать значение в указанный тип
        /// </summary>
        /// <typeparam name="T">Тип искомого значения</typeparam>
        /// <param name="grouping">Тип искомого значения</param>
        /// <returns>Успешность выполнения операции</returns>
        public static bool Get<T>(this List<AddParam> pars, string grouping, string valueDenom, out T val)
        {
            val = default(T);
            var r = GetAddParam(pars, grouping, valueDenom);

            if (r != null)
            {
                try
                {
                    // A null Value converts to null for reference types and returns true. For
                    // value types it throws, and the method returns false.
                    val = (T)Convert.ChangeType(r?.Value, typeof(T));
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Пытается преобразовать значение в указанный тип, если не возможно - возвращает заданное по умолчанию
        /// </summary>
        /// <typeparam name="T">Тип искомого значения</typeparam>
        /// <param name="grouping">Тип искомого значения</param>
        /// <returns>Значения по заданному типу или defaultVal</returns>
        public static T Get<T>(this List<AddParam> pars, string grouping, string valueDenom, T defaultVal)
        {
            T v;
            return pars.Get<T>(grouping, valueDenom, out v) ? v : defaultVal;
        }
        #endregion

        #region Options
        /// <summary>
        /// Пытается преобразовать значение в указанный тип
        /// </summary>
        /// <typeparam name="T">Тип искомого значения</typeparam>
        /// <param name="grouping">Тип искомого значения</param>
        /// <returns>Успешность выполнения операции</returns>
        public static bool Get<T>(this Dictionary<string, string> options, string key, out T val)
        {
            val = default(T);

            // A null dictionary or a missing key returns false and leaves val at default(T).
            if (options != null && options.ContainsKey(key))
            {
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

            return false;
        }

        /// <summary>
        /// Пытается преобразовать значение в указанный тип, если не возможно - возвращает заданное по умолчанию
        /// </summary>
        /// <typeparam name="T">Тип искомого значения</typeparam>
        /// <param name="grouping">Тип искомого значения</param>
        /// <returns>Значения по заданному типу или defaultVal</returns>
        public static T Get<T>(this Dictionary<string, string> options, string key, T defaultVal)
        {
            T v;
            return options.Get<T>(key, out v) ? v : defaultVal;
        }
        #endregion
    }

    /// <summary>
    /// Класс для работы с ошибками
    /// </summary>
    public sealed class WWErrors
    {
        /// <summary>
        /// Log levels of the technical data steps (dbmanagerTech).
        /// </summary>
        public static class LogType
        {
            public const int Error = 1;
            public const int Warning = 2;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        private static object _lockObject = new object();
        /// <summary>
        /// Message id for every log line sent to the main window.
        /// </summary>
        public static int WM_USER = 0x7D1;

        /// <summary>
        /// Функция, предствленная для упрощения обработки исключений в try-catch блоках
        /// </summary>
        /// <param name="inLogLevel">Уровень сообщения</param>
        /// <param name="exObj">Объект исключения</param>
        /// <returns>исключение</returns>
        /// <remarks>версия 3.23</remarks>
        public static Exception CatchException(int inLogLevel, Exception exObj, bool add, bool noadd, string errorMessage)
        {
            // The exception is passed as the only format argument, so errorMessage needs {0} to
            // include it. Extra arguments without a placeholder are ignored by string.Format.
            ToConsole(inLogLevel, 0, errorMessage, exObj);
            return exObj;
        }

        /// <summary>
        /// Выводит список исключений в текстовый файл
        /// </summary>
        /// <param name="exObj">Объект класса исключений</param>
        public static void ExceptionToFile(Exception exObj, string userError)
        {
            // This lock differs from _lockObject, so exception dumps and log writes are not
            // serialized against each other.
            lock (typeof(WWErrors))
            {
                FileInfo exceptionS;
                try
                {
                    exceptionS = new FileInfo(@".\ExceptionS.txt");
                }
                catch
                {
                    exceptionS = new FileInfo("ExceptionS.txt");
                }

                // Over 10,240,000 bytes (1024 * 1000 * 10) the file is deleted, and this entry
                // starts a new one.
                if ((exceptionS.Exists) && (exceptionS.Length > 1024 * 1000 * 10))
                {
                    exceptionS.Delete();
                }
                StreamWriter m_sw = null;
                try
                {
                    m_sw = exceptionS.AppendText();
                    m_sw.WriteLine(ARM.Properties.CommonResource.cErrBeginTime + DateTime.Now.ToString());
                    m_sw.WriteLine(ARM.Properties.CommonResource.cErrUser + " " + userError);
                    m_sw.WriteLine(ARM.Properties.CommonResource.cErrMetodName + " " + exObj.TargetSite.Name);
                    m_sw.WriteLine("Source : " + exObj.Source);
                    m_sw.WriteLine("Message : " + exObj.Message);
                    m_sw.WriteLine("StackTrace : ");
                    m_sw.WriteLine(exObj.StackTrace);
                    m_sw.WriteLine(ARM.Properties.CommonResource.cErrEnd);
                    m_sw.WriteLine();
                }
                finally
                {
                    if (m_sw != null)
                        m_sw.Close();
                }
            }
        }

        /// <summary>
        /// Вывод сообщения в консоль с уровня отладки 1 с добавлением времени
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="args">Переменные</param>
        public static void ToConsole(string message, params object[] args)
        {
            ToLogFile(1, 0, true, message, args);
        }

        /// <summary>
        /// Функция проверяет, залочен ли файл внешним процессом
        /// </summary>
        /// <param name="file">Путь к файлу</param>
        /// <returns>Залочен ли файл</returns>
        public static bool IsFileInUse(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                // FileShare.None fails if any other handle is open. UnauthorizedAccessException is
                // not an IOException and propagates to the caller.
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

        /// <summary>
        /// Вывод сообщения в консоль с уровня отладки 1 пп добавлением времени
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="args">Переменные</param>
        public static void ToConsole(int inLogLevel, int inTransport, string message, bool areYouSure)
        {
            // Nothing is logged unless the flag is true.
            if (areYouSure)
            {
                ToConsole(inLogLevel, inTransport, message);
            }
        }

        /// <summary>
        /// Вывод сообщения в консоль с уровня отладки 1 пп добавлением времени
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="args">Переменные</param>
        public static void ToConsole(int inLogLevel, int inTransport, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, args);
        }

        /// <summary>
        /// Вывод сообщения в консоль с уровня отладки 1 пп добавлением времени
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="args">Переменные</param>
        public static void ToConsole(int inLogLevel, int inTransport, string message, bool useSendMessage, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, useSendMessage, args);
        }

        public static void ToConsole(int inLogLevel, int inSession, int inTransport, bool isError, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, true, message, args);
            // The database log is written whatever the LoggerLevel filter decides. Single quotes
            // are replaced only in the format string, not in args, which format it only when given.
            MainVar.ToDbLog(dbManager.dm, isError ? MainVar.DbLogMessageType.Error : MainVar.DbLogMessageType.Message, Program.form.GlobalRequestID, args != null && args.Length > 0 ? string.Format(message.Replace('\'', '\"'), args) : message.Replace('\'', '\"'), inSession, 0);
        }

        public static string GetLogFileName(int transportId)
        {
            // One file per day, for example yyyyMMdd.log, or yyyyMMdd_3.log for transport 3 when
            // MultiLog is on. Transport 0 always uses the shared file.
            return Path.Combine(Config.Instance.logDir, DateTime.Now.ToString("yyyyMMdd") + ((transportId == 0 || !Config.Instance.MultiLog) ? string.Empty : "_" + transportId) + ".log");
        }

        /// <summary>
        /// Вывод сообщения в журнал
        /// </summary>
        /// <param name="inSetLogLevel">Уровень сообщения</param>
        /// <param name="inTransport">Код транспорта</param>
        /// <param name="addMessageTime">Признак Добавлять ли текущее время в начало сообщения</param>
        /// <param name="message">Сообщение</param>
        /// <param name="args">Аргументы сообщения</param>
        public static void ToLogFile(int inLogLevel, int inTransport, bool addMessageTime, string message, params object[] args)
        {
            ToLogFile(inLogLevel, inTransport, addMessageTime, message, true, args);
        }

        public static void ToLogFile(int inLogLevel, int inTransport, bool addMessageTime, string message, bool useSendMessage, params object[] args)
        {
            // A message is written only when its level is at or below the configured LoggerLevel.
            if ((int)Config.Instance.LoggerLevel < inLogLevel)
                return;

            lock (_lockObject)
            {
                // Аргументы проверять обязательно, так как некоторые сообщения сбрасываются из за того что данные не устанавливаются
                try
                {
                    // Formatting is skipped without args, so messages with literal braces pass
                    // through unchanged. A bad format string gets a marker appended instead of
                    // throwing.
                    if (args != null && args.Length > 0)
                    {
                        message = string.Format(message, args);
                    }
                }
                catch (Exception)
                {
                    message += " " + ARM.Properties.CommonResource.cErrLog;
                }

                // Добавление времени
                string outMessage;
                if (addMessageTime)
                {
                    outMessage = "[" + DateTime.Now.ToString(MainVar.cDTime) + "] " + message + "\r\n";
                }
                else
                {
                    // Without the timestamp no line break is added, so the caller supplies it.
                    outMessage = message;
                }

                string logFileName = GetLogFileName(inTransport);
                string lname = "";
                try
                {
                    if (!Directory.Exists(Config.Instance.logDir))
                    {
                        Directory.CreateDirectory(Config.Instance.logDir);
                    }

                    if (!File.Exists(logFileName))
                    {
                        // Creates the empty file so the FileMode.Open below succeeds. lname is set
                        // only on this path, so the header goes once at the start of each new
                        // file.
                        File.Create(logFileName).Close();

                        if (MainVar.DB_VERS != "0")
                        {
                            lname = string.Format("[{0}] {1} ({2} - {3}, {4} - {5})\r\n", DateTime.Now.ToString(MainVar.cDTime),
                                ARM.Properties.CommonResource.cNewLog, ARM.Properties.CommonResource.logVersion, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), ARM.Properties.CommonResource.logVersionDB, MainVar.DB_VERS);
                        }
                        else
                        {
                            lname = string.Format("[{0}] {1} ({2} - {3})\r\n", DateTime.Now.ToString(MainVar.cDTime),
                                ARM.Properties.CommonResource.cNewLog, ARM.Properties.CommonResource.logVersion, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                        }
                        // The header reaches the window only when useSendMessage is set and the
                        // handle is non-zero.
                        if (useSendMessage && Program.GUIMainWnd != IntPtr.Zero)
                            SendMessage(Program.GUIMainWnd, WM_USER, System.Runtime.InteropServices.Marshal.StringToBSTR(lname), IntPtr.Zero);
                    }

                    // Each message line goes to the window whatever useSendMessage is. The BSTR
                    // travels in wParam.
                    SendMessage(Program.GUIMainWnd, WM_USER, System.Runtime.InteropServices.Marshal.StringToBSTR(outMessage), IntPtr.Zero);

                    // Пытаемся открыть файл в течение нескольких секунд, если не удалось - запись пропускается
                    FileStream fs = null;
                    try
                    {
                        DateTime dtStart = DateTime.Now;
                        // Only IOException is retried, every 50 ms for up to 10 seconds, which is
                        // about 200 attempts. After that fs stays null and both the header and the
                        // message are dropped. Other exceptions go to the outer catch.
                        while (true)
                        {
                            try
                            {
                                // FileShare.ReadWrite lets other writers keep the file open. The
                                // lock above serializes only callers in this process.
                                fs = new FileStream(logFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                                break;
                            }
                            catch (IOException)
                            {
                                if ((DateTime.Now - dtStart).TotalSeconds < 10)
                                    System.Threading.Thread.Sleep(50);
                                else
                                    break;
                            }
                        }

                        if (fs != null)
                        {
                            // FileMode.Open starts at offset 0, so the seek is needed to append
                            // rather than overwrite.
                            fs.Seek(0, SeekOrigin.End);
                            // Disposing the writer also closes fs. The Close in finally then runs
                            // on an already closed stream.
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding(1251)))
                            {
                                if (lname != string.Empty)
                                    sw.Write(lname);
                                sw.Write(outMessage);
                            }
                        }
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Close();
                    }

                    // Pumps the UI message queue while the lock is held. Monitor is reentrant, so
                    // a handler that logs from here enters the lock again on the same thread.
                    Application.DoEvents();
                }
                catch (Exception e)
                {
                    // Only failures from a transport log are reported, at level 0 into the shared
                    // file. A failure there is swallowed, which stops recursion.
                    if (inTransport != 0)
                        ToLogFile(0, 0, true, e.ToString());
                }
            }
        }
    }
}
