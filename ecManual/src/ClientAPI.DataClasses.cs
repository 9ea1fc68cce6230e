/*
 * Holds the relay, limiter and meter data types of the partial ClientAPI class and the public
 * entry points that read or write relay and limiter settings. Those entry points pass their
 * optional filters to relayInternalFunc and limiterInternalFunc: false with no settings object for
 * reads, true with the settings for writes. cApiDisconnectControl, cApiLimiter and cApiObis turn
 * themselves into and back from flat key=value strings, and all their parsing goes through
 * GetValue. needDataRead moves the shared paging offset cOffset forward by cLimit while a response
 * reports more rows than the current window covers.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ARM
{
    public partial class ClientAPI
    {
        #region Properties
        public int TotalWaitSec { get { return totalWaitSec; } set { totalWaitSec = value; } }
        #endregion
        /// <summary>
        /// Read-only relay query: every filter is optional and is passed through unchanged, with
        /// false and a null settings object.
        /// </summary>
        public List<cApiDisconnectControl> GetRelayState(List<string> meterList = null, UpdateIdFuncDelegate UpdateIdFunc = null,
                      cMassTask task = null, int? dcuId = null, int? idOnDCU = null)
        { return relayInternalFunc(false, null, meterList, UpdateIdFunc, task, dcuId, idOnDCU); }

        /// <summary>
        /// Write path that takes a ready-made settings object, so any combination of states can be
        /// sent, not just on or off.
        /// </summary>
        public List<cApiDisconnectControl> SetRelayState(cApiDisconnectControl dcSet, List<string> meterList = null,
            UpdateIdFuncDelegate UpdateIdFunc = null, cMassTask task = null, int? dcuId = null, int? idOnDCU = null)
        { return relayInternalFunc(true, dcSet, meterList, UpdateIdFunc, task, dcuId, idOnDCU); }

        /// <summary>
        /// Convenience overload mapping 1 to cConnected and 0 to cDisconnected; any other value
        /// leaves output_state null, yet the write is still passed on with that otherwise empty
        /// settings object.
        /// </summary>
        public List<cApiDisconnectControl> SetRelayState(int state, List<string> meterList = null,
            UpdateIdFuncDelegate UpdateIdFunc = null, cMassTask task = null, int? dcuId = null, int? idOnDCU = null)
        {
            cApiDisconnectControl setpar = new cApiDisconnectControl();

            if (state == 1)
            {
                setpar.output_state = ClientAPI.cConnected;
            }
            else if (state == 0)
            {
                setpar.output_state = ClientAPI.cDisconnected;
            }
            return relayInternalFunc(true, setpar, meterList, UpdateIdFunc, task, dcuId, idOnDCU);
        }
        /// <summary>
        /// Private overload for a read scoped only by idOnDCU, with every other filter null.
        /// </summary>
        private List<cApiLimiter> limiterInternalFunc(int idOnDCU)
        {
            return limiterInternalFunc(false, null, null, null, null, null, idOnDCU);
        }


        /// <summary>
        /// Reads limiter settings with the same optional filters as the relay calls.
        /// </summary>
        public List<cApiLimiter> GetLimiter(List<string> meterList = null, UpdateIdFuncDelegate UpdateIdFunc = null,
                      cMassTask task = null, int? dcuId = null, int? idOnDCU = null)
        { return limiterInternalFunc(false, null, meterList, UpdateIdFunc, task, dcuId, idOnDCU); }

        /// <summary>
        /// Writes the given limiter settings; lim is passed on unchanged.
        /// </summary>
        public List<cApiLimiter> SetLimiter(cApiLimiter lim, List<string> meterList = null,
            UpdateIdFuncDelegate UpdateIdFunc = null, cMassTask task = null, int? dcuId = null, int? idOnDCU = null)
        { return limiterInternalFunc(true, lim, meterList, UpdateIdFunc, task, dcuId, idOnDCU); }



        /// <summary>
        /// Paging step that mutates shared state: cOffset moves forward whenever count_before_limit
        /// exceeds the window end. For example, with cOffset 0, cLimit 100 and a count of 250,
        /// successive calls give 100 (true), 200 (true), then false because 250 is not above 300.
        /// Calling it twice for the same response skips a page, because each true result has
        /// already moved the offset.
        /// </summary>
        private bool needDataRead(dynamic jObj)
        {
            if (jObj != null && jObj["count_before_limit"] != null)
            {
                // Convert.ToInt32 throws if count_before_limit is present but is not numeric.
                if (Convert.ToInt32(jObj["count_before_limit"]) > cOffset + cLimit)
                {
                    cOffset += cLimit;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Plain field holder with no behaviour; its fields are set and read elsewhere.
        /// </summary>
        public class Channel
        {
            public int idSlaveFider;
            public int idSlaveMeter;
            public ulong serial;
            public string ln;
            public byte type;
            public int drMeter;
            public int period;
            public bool needAU;
            public bool needGR;
            public bool needSOB;
            public bool needParam;
            public bool needGrParam;
            public bool needCurDay;
            public int deepAU;
            public int deepGR;
            public int deepSOB;
            public bool needReread;
            public bool setLastDCU;
        }
        public class DcInfo
        {
            public string name;
            public string logical_device_name;
            public string modification;
            public string software_version;
        }
        public class cApiMeter
        {
            /// <summary>
            /// Static, so this one dictionary is shared by every cApiMeter instance.
            /// </summary>
            public static Dictionary<string, string> ParamKeyList;
            public int Id;
            public ElgamaDC.Operation Operation;
            public List<ElgamaDC.cParameter> ParamList;
            public string Info;
            public string FW;
            public DateTime DtStart;
            public short Active;
            public string CallNum;
            public ElgamaDC.eMeterType Type;
            public ulong Serial;
            public string Name;
            public int PortRef;
            public short Interval;
        }
        public ElgamaDC.ResponseType ExecMeters(List<cApiMeter> meters)
        {
            return default(ElgamaDC.ResponseType);
        }

        public string SendDCImage(byte[] imData, ElgamaDC.RequestType tp)
        {
            return null;
        }
        /// <summary>
        /// Plain row holder with no behaviour; val and valp are nullable, so a missing value stays
        /// distinct from zero.
        /// </summary>
        public class cLoadProfile
        {
            public int serial;
            public DateTime dt;
            public short ind;
            public sbyte dr;
            public double? val;
            public double? valp;
            public byte h25;
            public byte rcode;
        }
        public class cDailyProfile
        {
            public int serial;
            public DateTime dt;
            public double? tall, t1, t2, t3, t4;
            public sbyte dr;
            public byte rcode;
        }
        public class cQualityParams
        {
            public int serial;
            public DateTime dt;
            /// <summary>
            /// Holds several values for one serial and timestamp, keyed by a short code.
            /// </summary>
            public Dictionary<short, double> qList;
        }
        public class cApiEvents
        {
            public int serial;
            public DateTime dt;
            public int ev;
            public string evInfo;
        }
        public class cApiGetData
        {
            public ulong mSerial;
            public byte mType;
            public string ln;
            public DateTime dtStart;
            public DateTime dtEnd;
            public sbyte dr;
            public object value;
        }
        /// <summary>
        /// Splits input on delim, dropping empty entries, and splits each entry only at its first
        /// '=', so a value may itself contain '='. Keys are trimmed and compared
        /// case-insensitively, and the first match wins. For example, "a=1; B=x=y" with name "b"
        /// returns "x=y". Entries without '=' are ignored. The result is null when the key is
        /// absent, when input is blank or when name is empty.
        /// </summary>
        public static string GetValue(string input, string name, char delim = ';')
        {
            if (string.IsNullOrWhiteSpace(input) ||string.IsNullOrEmpty(name) ) 
                return null;
            var returnValue = input.Split(new char[]{ delim },StringSplitOptions.RemoveEmptyEntries);
            string[] val;
            foreach (var s in returnValue)
            {
                val = s.Split(new char[] { '=' }, 2);
                if (val.Length == 2)
                {
                    if (string.Equals(val[0].Trim(), name,StringComparison.OrdinalIgnoreCase))
                        return val[1].Trim();
                }
            }
            return null;
        }
        /// <summary>
        /// Base for the string-serializable types; by default LoadFromString does nothing and
        /// GetDataString returns null.
        /// </summary>
        public abstract class cApiObj 
        {
            public virtual void LoadFromString(string data) { }
            public virtual string GetDataString() { return null; }
        }
        public class cApiDisconnectControl : cApiObj
        {
            public string ln;
            public string state;
            public string error;
            public string output_state;
            public string control_state;
            public string control_mode;
            public string before_output_state;
            public string before_control_state;
            public string before_control_mode;

            /// <summary>
            /// Overwrites every field on each call, so a key missing from data sets that field to
            /// null. Errors are swallowed, leaving whatever fields were already assigned.
            /// </summary>
            public override void LoadFromString(string data)
            {
                if (string.IsNullOrEmpty(data))
                    return;
                try
                {
                    ln = GetValue(data, "ln");
                    state = GetValue(data, "state");
                    // The error field is read under the key held in cError, not under a literal.
                    error = GetValue(data, cError);
                    output_state = GetValue(data, "ostate");
                    control_state = GetValue(data, "cstate");
                    control_mode = GetValue(data, "cmode");
                    before_output_state = GetValue(data, "bostate");
                    before_control_state = GetValue(data, "bcstate");
                    before_control_mode = GetValue(data, "bcmode");
                }
                catch { }
            }

            /// <summary>
            /// Emits only non-empty fields, as short keys separated by ';'. For example, ln "X" and
            /// output_state "Y" give "ln=X;ostate=Y". With every field empty, the result is an
            /// empty string.
            /// </summary>
            public override string GetDataString()
            {
                string ret = ";";
                if (!string.IsNullOrEmpty(ln))
                    ret += "ln=" + ln + ";";
                if (!string.IsNullOrEmpty(state))
                    ret += "state=" + state + ";";
                if (!string.IsNullOrEmpty(error))
                    ret += "error=" + error + ";";
                if (!string.IsNullOrEmpty(output_state))
                    ret += "ostate=" + output_state + ";";
                if (!string.IsNullOrEmpty(control_state))
                    ret += "cstate=" + control_state + ";";
                if (!string.IsNullOrEmpty(control_mode))
                    ret += "cmode=" + control_mode + ";";
                if (!string.IsNullOrEmpty(before_output_state))
                    ret += "bostate=" + before_output_state + ";";
                if (!string.IsNullOrEmpty(before_control_state))
                    ret += "bcstate=" + before_control_state + ";";
                if (!string.IsNullOrEmpty(before_control_mode))
                    ret += "bcmode=" + before_control_mode + ";";
                // Trimming removes the leading ';' seed and the trailing separator, so the result
                // is only the pairs and their separators.
                return ret.TrimStart(';').TrimEnd(';');
            }
        }
        public class cApiLimiter : cApiObj
        {
            public string ln;
            public string state;
            public string error;
            public cApiObis monitored_value;
            public int? threshold_active;
            public int? threshold_normal;
            public int? threshold_emergency;
            public int? min_over_threshold_duration;
            public int? min_under_threshold_duration;
            public bool? emergency_profile_active;
            public string output_state;
            public string control_state;
            public string control_mode;
            /// <summary>
            /// Unlike the relay type, there is no try/catch here. int.Parse or bool.Parse throw on
            /// malformed text. Nullable numeric and flag fields are assigned only when their key is
            /// present, so earlier values survive. The string fields are always overwritten,
            /// possibly with null.
            /// </summary>
            public override void LoadFromString(string data)
            {
                if (string.IsNullOrEmpty(data))
                    return;
                ln = GetValue(data, "ln");
                state = GetValue(data, "state");
                error = GetValue(data, cError);

                // The nested object uses ',' inside the ';' list, and GetValue splits only at the
                // first '=', so "mval=cid=8,obis=...,atr=4" yields the whole inner string. An
                // existing monitored_value is reused rather than replaced.
                if (!string.IsNullOrEmpty(GetValue(data, "mval")))
                {
                    if (monitored_value == null)
                        monitored_value = new cApiObis();
                    monitored_value.LoadFromString(GetValue(data, "mval"));
                }
                var val = GetValue(data, "ta");
                if (!string.IsNullOrEmpty((val)))
                    threshold_active = int.Parse(val);
                val = GetValue(data, "tn");
                if (!string.IsNullOrEmpty((val)))
                    threshold_normal = int.Parse(val);
                val = GetValue(data, "te");
                if (!string.IsNullOrEmpty((val)))
                    threshold_emergency = int.Parse(val);
                val = GetValue(data, "otd");
                if (!string.IsNullOrEmpty((val)))
                    min_over_threshold_duration = int.Parse(val);
                val = GetValue(data, "utd");
                if (!string.IsNullOrEmpty((val)))
                    min_under_threshold_duration = int.Parse(val);
                val = GetValue(data, "pa");
                if (!string.IsNullOrEmpty((val)))
                    emergency_profile_active = bool.Parse(val.ToLower());

                output_state = GetValue(data, "ostate");
                control_state = GetValue(data, "cstate");
                control_mode = GetValue(data, "cmode");
            }
            /// <summary>
            /// Same trimmed key=value format as the relay type, with numbers formatted through
            /// string.Format. A non-null monitored_value always emits "mval=", even when its own
            /// string is empty.
            /// </summary>
            public override string GetDataString()
            {
                string ret = ";";
                if (!string.IsNullOrEmpty(ln))
                    ret += "ln=" + ln + ";";
                if (!string.IsNullOrEmpty(state))
                    ret += "state=" + state + ";";
                if (!string.IsNullOrEmpty(error))
                    ret += "error=" + error + ";";
                if (monitored_value != null)
                    ret += "mval=" + monitored_value.GetDataString() + ";";
                if (threshold_active != null)
                    ret += string.Format("ta={0};", threshold_active);
                if (threshold_normal != null)
                    ret += string.Format("tn={0};", threshold_normal);
                if (threshold_emergency != null)
                    ret += string.Format("te={0};", threshold_emergency);
                if (min_over_threshold_duration != null)
                    ret += string.Format("otd={0};", min_over_threshold_duration);
                if (min_under_threshold_duration != null)
                    ret += string.Format("utd={0};", min_under_threshold_duration);
                if (emergency_profile_active != null)
                    ret += string.Format("pa={0};", emergency_profile_active);
                if (!string.IsNullOrEmpty(output_state))
                    ret += "ostate=" + output_state + ";";
                if (!string.IsNullOrEmpty(control_state))
                    ret += "cstate=" + control_state + ";";
                if (!string.IsNullOrEmpty(control_mode))
                    ret += "cmode=" + control_mode + ";";
                return ret.TrimStart(';').TrimEnd(';');
            }
        }

        /// <summary>
        /// Uses ',' as its separator so that its string can sit inside a ';' separated limiter
        /// string without being split apart.
        /// </summary>
        public class cApiObis : cApiObj
        {
            public string class_id;
            public string logical_name;
            public string attribute_index;
            /// <summary>
            /// Display form only: it uses quoted field names and a different layout, so
            /// LoadFromString cannot parse it back.
            /// </summary>
            public override string ToString()
            {
                return string.Format("'class_id': {0}, 'logical_name': '{1}', 'attribute_index': {2}",class_id, logical_name, attribute_index);
            }
            public override void LoadFromString(string data)
            {
                //cid=8,obis=0-0:1.0.0.255,atr=4
                if (string.IsNullOrEmpty(data))
                    return;
                // The ',' delimiter must match what GetDataString writes below.
                class_id = GetValue(data, "cid", ',');
                logical_name = GetValue(data, "obis", ',');
                attribute_index = GetValue(data, "atr", ',');
            }
            /// <summary>
            /// Same seed-then-trim pattern as the other types. With all three fields empty, it
            /// returns an empty string.
            /// </summary>
            public override string GetDataString()
            {
                string ret = ",";
                if (!string.IsNullOrEmpty(class_id))
                    ret += "cid=" + class_id + ",";
                if (!string.IsNullOrEmpty(logical_name))
                    ret += "obis=" + logical_name + ",";
                if (!string.IsNullOrEmpty(attribute_index))
                    ret += "atr=" + attribute_index + ",";
                return ret.TrimStart(',').TrimEnd(',');
            }
        }
    }
}
