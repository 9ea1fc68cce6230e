/*
 * Static helpers used across the program. They load a template's schedule from the dts_shedule and
 * dts_shed_time tables, build SQL literals, and map eDirection to and from one-letter codes. They
 * also fill KryptonComboBox controls from enums or query results, sign files with ESignLib using
 * key data from sp_esign, and read typed values from parameter dictionaries. The class is abstract
 * and every member is static, so callers use it without creating an instance. Several methods
 * catch their own exceptions and report failure as false, an error string or an empty value, while
 * GetParam throws when a required parameter is absent.
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using ESignLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ARM
{
    public abstract class FuncClass
    {
        public const string cDBFuncTaskType = "DBFUNC_TASKTYPE";
        public const string cFILL_ID = "FILL_ID";
        public const string cDT_START = "DT_START";
        public const string cDT_END = "DT_END";

        public const string cDataHubTaskType = "DH_TASKTYPE";
        public const string cApiUrl = "DH_URL";
        public const string cApiKey = "DH_ApiKey";
        public const string cDataFile = "DH_DataFile";
        public const string cSignFile = "DH_SignFile";
        public const string cUseSign = "USE_SIGN";
        public const string cSignID = "SIGN_ID";
        public const string cXMLFilePath = "DH_DATA_FILE";


        public static bool IsAutoRunning;
        public static bool InRestartProcess;

        /// <summary>
        /// Fills the ref outputs for templateId and returns false on any exception, leaving
        /// whatever was already assigned. The three "all" flags are preset to true, so a template
        /// with no dts_shedule row means every time, day of week and day of month. The first loop
        /// reads only the first row, because both paths end in break. dayofmonth is parsed only
        /// when allmonth is not "1".
        /// </summary>
        public static bool GetSchedule(DM dm, int templateId, ref bool allTime, ref Dictionary<DateTime, DateTime> times, ref bool allWeek, ref int allWeekDays, ref bool allMonth, ref int allMonthDays)
        {
            try
            {
                allTime = true;
                allWeek = true;
                allMonth = true;
                IDataReader rd = dm.Select(string.Format("select * from dts_shedule s where idshedule in (select idshedule from dts_template where idtemplate={0})", templateId));
                while (rd.Read())
                {
                    allTime = rd["alltime"].ToString() == "1";
                    allWeek = rd["allweek"].ToString() == "1";
                    if (!allWeek)
                        allWeekDays = int.Parse(rd["dayofweek"].ToString());
                    allMonth = rd["allmonth"].ToString() == "1";
                    if (allMonth)
                        break;
                    allMonthDays = int.Parse(rd["dayofmonth"].ToString());
                    break;
                }
                rd.Close();
                // times is created only when at least one time row exists, so a caller passing
                // null gets null back if there are none. A repeated daytimeb value makes Add
                // throw, which the catch turns into false.
                rd = dm.Select(string.Format("select * from dts_shed_time s where idshedule in (select idshedule from dts_template where idtemplate={0})", templateId));
                while (rd.Read())
                {
                    if (times == null)
                        times = new Dictionary<DateTime, DateTime>();
                    times.Add((DateTime)rd["daytimeb"], (DateTime)rd["daytimee"]);
                }
                rd.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DstBlackZone(DateTime now)
        {
            return false;
        }

        public static bool SetTaskState(DM dm, int idTask, eTaskState state, string result = null, bool useDump = false)
        {
            return false;
        }

        /// <summary>
        /// Formats a string as a SQL literal. For example, " O'Neil " becomes 'O''Neil' with the
        /// quote doubled and the spaces trimmed. With the defaults, null or whitespace-only input
        /// yields the bare word null. With emptyAsNull false and quotes on, whitespace gives ''.
        /// </summary>
        public static string IsNull(string s, bool useQuotes = true, bool emptyAsNull = true)
        {
            if (s == null)
                return "null";
            if (emptyAsNull && s.Trim() == "")
                return "null";
            if (useQuotes)
                return "'" + s.Trim().Replace("'","''") + "'";
            else
                return s.Trim();
        }

        /// <summary>
        /// The four named members map to fixed letters. Any other member falls back to the first
        /// letter of its name in upper case, so the result can still be passed to CharToDirection.
        /// </summary>
        public static char DirectionToChar(eDirection d)
        {
            switch (d)
            {
                case eDirection.IN:
                    return 'I';
                case eDirection.OUT:
                    return 'O';
                case eDirection.DB:
                    return 'D';
                case eDirection.Unknown:
                    return 'U';
            }
            return d.ToString().ToUpper()[0];
        }

        /// <summary>
        /// The match is case-sensitive, so 'i' gives Unknown. 'U' and any unlisted character also
        /// fall through to Unknown.
        /// </summary>
        public static eDirection CharToDirection(char d)
        {
            switch (d)
            {
                case ('I'):
                    return eDirection.IN;
                case ('O'):
                    return eDirection.OUT;
                case ('D'):
                    return eDirection.DB;
            }
            return eDirection.Unknown;
        }

        public static eDirection CharToDirection(string d)
        {
            // Only the first character counts, so "OUT" and "O" both give eDirection.OUT.
            return string.IsNullOrEmpty(d) ? eDirection.Unknown : CharToDirection(d[0]);
        }

        /// <summary>
        /// Joins the integer values of the enum arguments with commas and skips arguments that are
        /// not enums. For example, members with values 2 and 5 plus a string give "2,5". The (int)
        /// unboxing works only for enums whose underlying type is int.
        /// </summary>
        public static string EnumListToStr(params object[] es)
        {
            if (es == null || es.Length == 0)
                return string.Empty;

            string res = string.Empty;
            foreach (object o in es)
            {
                if (o is Enum)
                    res = (string.Format("{0}{1}{2}", res, (string.IsNullOrEmpty(res) ? "" : ","), (int)o));
            }
            return res;
        }

        public static void BindEnumToCombobox(Type en, KryptonComboBox comboBox, object defaultSelection)
        {
            // Builds value-to-text pairs sorted by numeric value. The text comes from
            // LDescriptionAttribute, read through a cast to DescriptionAttribute, or from the
            // member name when the attribute is absent. ToDictionary throws if two members share
            // one numeric value.
            var values = Enum.GetValues(en).Cast<Enum>().Select(value => new { val = Convert.ToInt32(value), txt = ((DescriptionAttribute)value.GetType().GetField(value.ToString()).GetCustomAttribute(typeof(LDescriptionAttribute)))?.Description ?? value.ToString() }).OrderBy(item => item.val).ToDictionary(x => x.val, x => x.txt);

            DataTable dt = new DataTable();
            dt.Clear();
            // Columns added without a type hold strings, so the keys are stored as text.
            dt.Columns.Add("val");
            dt.Columns.Add("txt");
            foreach (var kv in values)
                dt.Rows.Add(kv.Key, kv.Value);

            comboBox.ValueMember = "val";
            comboBox.DisplayMember = "txt";
            comboBox.DataSource = dt;
                
            // Any error from selecting the default value is swallowed, and the combo then keeps
            // whatever selection binding left. Null or DBNull clears the selection.
            try
            {
                if (defaultSelection == null || defaultSelection is DBNull)
                    comboBox.SelectedIndex = -1;
                else
                    comboBox.SelectedValue = defaultSelection;
            }
            catch { }

        }

        public static void BindVocabToCombobox(KryptonComboBox comboBox, DM dm, object sql, object selectedVal)
        {
            // The data source is cleared first, so a failed or null query leaves the combo empty
            // rather than showing old items.
            comboBox.DataSource = null;
            try
            {
                IDataReader rd = dm.Select(sql.ToString());
                if (rd != null)
                {
                    DataTable dt = new DataTable();
                    dt.Clear();
                    dt.Columns.Add("val");
                    dt.Columns.Add("txt");

                    while (rd.Read())
                    {
                        // The query's first column becomes the value and its second the display
                        // text. Any further columns are ignored.
                        dt.Rows.Add(rd[0], rd[1]);
                    }
                    rd.Close();
                    comboBox.ValueMember = "val";
                    comboBox.DisplayMember = "txt";
                    comboBox.DataSource = dt;

                    if (selectedVal != null && !(selectedVal is DBNull))
                        comboBox.SelectedValue = selectedVal;
                    else
                        comboBox.SelectedIndex = -1;
                }
            }
            catch { }
        }

        /// <summary>
        /// Parses val by member name or number into enum T. It returns the LDescriptionAttribute
        /// text if there is one, otherwise the member name. If parsing fails, val's own text comes
        /// back unchanged. null gives "".
        /// </summary>
        public static string GetEnumDescription<T>(object val)
        {
            if (val == null)
                return "";
            try
            {
                T v = (T)Enum.Parse(typeof(T), val.ToString());
                return ((DescriptionAttribute)v.GetType().GetField(v.ToString()).GetCustomAttribute(typeof(LDescriptionAttribute)))?.Description ?? v.ToString();
            }
            catch
            {
                return val.ToString();
            }
        }

        /// <summary>
        /// Signing runs in order: load the library, clear any previous key, then load the key file
        /// and password found for idSign. Next it deletes a stale fileName.p7s, signs, and moves
        /// the .p7s produced next to the source to signName. For example, report.xml yields
        /// report.xml.p7s, which is then renamed to signName. err is set on every path, and it is
        /// "" only on success.
        /// </summary>
        public static bool SignFile(DM dm, string fileName, string signName, string strSignId, out string err)
        {
            try
            {
                int idSign;
                if (int.TryParse(strSignId, out idSign) && idSign > 0 && File.Exists(fileName))
                {
                    ESign eSign = new ESign();
                    if (!eSign.InitLib(""))
                    {
                        err = eSign.ErrorStr;
                        return false;
                    }

                    eSign.ClearPrivKey();

                    if (!eSign.ReadPrivKeyFromFile(GetESignKeyPath(dm, idSign), GetESignKeyPwd(dm, idSign)))
                    {
                        err = eSign.ErrorStr;
                        return false;
                    }

                    string signedName = fileName + ".p7s";
                    if (File.Exists(signedName))
                        File.Delete(signedName);

                    if (!eSign.SignFile(fileName, true))
                    {
                        err = eSign.ErrorStr;
                        return false;
                    }

                    if (File.Exists(signedName))
                    {
                        if (File.Exists(signName))
                            File.Delete(signName);
                        File.Move(signedName, signName);
                        err = "";
                        return true;
                    }

                    err = eSign.ErrorStr;
                    return false;
                }

                // A strSignId that is not a number leaves idSign at 0, so it gets the same message
                // as a non-positive id.
                if (idSign <= 0)
                    err = "eSign is not defined";
                else
                    err = "File not found: " + fileName;
                return false;
            }
            catch (Exception ex)
            { 
                err = ex.Message;
                return false;
            }
        }

        private static string GetESignKeyPath(DM dm, int idSign)
        {
            return dm.GetStringNE("select keypath from sp_esign where idSign={0}", idSign);
        }

        /// <summary>
        /// Returns "" when no password is stored. Otherwise the stored value is passed through
        /// Cryptor_RENSAVIA.Dec and its trailing whitespace is trimmed, since an empty TrimEnd
        /// array means whitespace.
        /// </summary>
        private static string GetESignKeyPwd(DM dm, int idSign)
        {
            string ePass = dm.GetStringNE("select keypwd from sp_esign where idSign={0}", idSign);
            if (string.IsNullOrEmpty(ePass))
                return string.Empty;
            else
                return Cryptor_RENSAVIA.Dec(ePass).TrimEnd(new char[0]);
        }

        /// <summary>
        /// Accepts "1"/"0" and "true"/"false" in any case. A missing key, an empty value or other
        /// text such as "yes" returns defValue.
        /// </summary>
        public static bool IsBoolParam(Dictionary<string, string> p, string pName, bool defValue)
        {
            if (p != null && p.ContainsKey(pName))
            {
                string val = p[pName];
                if (string.IsNullOrEmpty(val))
                    return defValue;
                if (val == "1" || val.ToLower() == "true")
                    return true;
                if (val == "0" || val.ToLower() == "false")
                    return false;
            }
            return defValue;
        }

        /// <summary>
        /// An empty value is treated like a missing key. A missing key throws only when defValue is
        /// null. A present but empty key with a null default returns null without throwing.
        /// </summary>
        public static string GetParam(Dictionary<string, string> p, string pName, string defValue)
        {
            if (p != null && p.ContainsKey(pName))
            {
                string val = p[pName];
                if (string.IsNullOrEmpty(val))
                    return defValue;
                else
                    return val;
            }
            if (defValue == null)
                throw new Exception(string.Format("GetParam: parameter {0} is not found", pName));
            return defValue;
        }

        /// <summary>
        /// Same rules as the string overload, with a null value standing in for empty.
        /// </summary>
        public static object GetParam(Dictionary<string, object> p, string pName, object defValue)
        {
            if (p != null && p.ContainsKey(pName))
            {
                object val = p[pName];
                if (val == null)
                    return defValue;
                else
                    return val;
            }
            if (defValue == null)
                throw new Exception(string.Format("GetParam: parameter {0} is not found", pName));
            return defValue;
        }

        /// <summary>
        /// Sector id 0 means all sectors and returns the CommonResource.cAll text without a query.
        /// Other ids are looked up as VOC_SECTOR rows in t_sysparam, and any exception gives "".
        /// </summary>
        public static string GetSectorName(DM dm, int idSecor)
        {
            try
            {
                if (idSecor == 0)
                {
                    return CommonResource.cAll;
                }

                return dm.GetStringNE(string.Format("select paramdescr from t_sysparam where paramname='VOC_SECTOR' and val = '{0}'", idSecor));
            }
            catch 
            {
                return "";
            }
        }

        /// <summary>
        /// Numeric input is cast to eTransportType and rendered by name. A number with no matching
        /// member renders as its digits. Text that is not a number is returned as is.
        /// </summary>
        public static string TransportType2Str(object val)
        {
            if (val == null)
                return string.Empty;

            int d;
            if (int.TryParse(val.ToString(), out d))
                return ((eTransportType)d).ToString();
            
            return val.ToString();
        }

        /// <summary>
        /// Normalises a stored direction code to the enum name. For example, "O" gives "OUT", "x"
        /// gives "Unknown" and "" stays "".
        /// </summary>
        public static string Direction2Str(object val)
        {
            if (val == null)
                return string.Empty;

            string v = val.ToString();
            if (v.Length > 0)
                return CharToDirection(v[0]).ToString();
            return v;
        }

        /// <summary>
        /// enumName must be the full namespace-qualified name. Assemblies are searched in load
        /// order, the first match wins, and a non-enum type of that name is skipped. The result is
        /// null when nothing matches.
        /// </summary>
        public static Type GetEnumType(string enumName)
        {
            foreach (var ass in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = ass.GetType(enumName);
                if (type != null && type.IsEnum)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// A missing key, or a null dictionary, gives def, with a null or empty def becoming "". A
        /// present key returns its value as stored, even if that value is null.
        /// </summary>
        public static string DictStr(Dictionary<string, string> p, string key, string def = null)
        {
            if (p == null || (!p.ContainsKey(key)))
            {
                if (!string.IsNullOrEmpty(def))
                    return def;
                else
                    return "";
            }
            return p[key];
        }

        /// <summary>
        /// int.MinValue marks "no value". A missing key returns def or int.MinValue. A value that
        /// does not parse returns int.MinValue even when def is given. For example, "12" gives 12
        /// and "abc" gives int.MinValue.
        /// </summary>
        public static int DictInt(Dictionary<string, string> p, string key, int? def = null)
        {
            if (p == null || (!p.ContainsKey(key)))
            {
                if (def != null)
                    return (int)def;
                else
                    return int.MinValue;
            }
            int val;
            if (int.TryParse(p[key], out val))
                return val;
            return int.MinValue;
        }
    }
}
