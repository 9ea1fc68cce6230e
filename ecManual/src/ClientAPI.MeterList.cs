/*
 * Fetches the full meter list from the remote API page by page and turns each returned record into
 * a cApiMeter. Each page is a POST to meters/search whose JSON filter gets the current cOffset,
 * cLimit and caller-supplied where clause by plain text replacement. The response is parsed
 * dynamically, and records without a serial number are skipped. As a side effect, any entry in the
 * shared Channels list with a matching serial gets the meter's logical device name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;

namespace ARM
{
    public partial class ClientAPI
    {
        public List<cApiMeter> GetMetersList(string whereStr = "")
        {
            var rets = "";
            dynamic meters = null;
            // OFFSET, LIMIT and WHERE are placeholders filled by string replacement; WHERE already
            // sits inside braces, so an empty whereStr yields an empty object {}.
            var fs = @"{
 'filters': {
 'offset':OFFSET,
 'limit':LIMIT,
 'order':'',
 'where':{WHERE},
 'fields':[
 'serial_no',
 'fw_version',
 'created_on',
 'is_active',
 'meter_type_id',
 'logical_device_name',
 'last_data'
 ]
 }
        }
";
            // Paging restarts from the first record on every call, since cOffset is shared state.
            cOffset = 0;
            List<cApiMeter> rv = new List<cApiMeter>();
            do
            {
                // A failed request throws with the raw response text as the message.
                if (!SendRequest(apiUrl, "meters/search", cPOST, fs.Replace("OFFSET", cOffset.ToString()).Replace("LIMIT", cLimit.ToString()).Replace("WHERE", whereStr), out rets, false))
                    throw new Exception(rets);
                // Unparsable JSON is turned into null so that it falls through to the "incorrect
                // answer" exception below.
                try { meters = JsonConvert.DeserializeObject(rets); } catch { meters = null; }
                dynamic data = (meters != null) ? meters["data"] : null;
                if (data == null)
                    throw new Exception("GetMetersList - incorrect answer");
                foreach (var m in data)
                {
                    if (m["serial_no"] == null) continue;
                    cApiMeter meter = new cApiMeter();
                    meter.Active = Convert.ToBoolean(m["is_active"]) ? (short)1 : (short)0;
                    meter.Serial = Convert.ToUInt64(m["serial_no"]);
                    meter.FW = Convert.ToString(m["fw_version"]);
                    meter.DtStart = Convert.ToDateTime(m["created_on"]);
                    meter.Name = Convert.ToString(m["logical_device_name"]);
                    var mtypeId = -1;

                    // The meter type is resolved only for unfiltered calls; any non-empty
                    // whereStr, or a missing or non-numeric meter_type_id, gives UnknownMeter.
                    if ((string.IsNullOrEmpty(whereStr)) && (m["meter_type_id"] != null) && (true == Int32.TryParse(m["meter_type_id"].ToString(), out mtypeId)))
                        meter.Type = getEcMeterType(mtypeId);
                    else
                        meter.Type = ElgamaDC.eMeterType.UnknownMeter;
                    // For example, em430 gets 30 and every other type, including UnknownMeter,
                    // gets 60.
                    meter.Interval = (short)(meter.Type == ElgamaDC.eMeterType.em430 ? 30 : 60);

                    dynamic vl = m["last_data"];
                    if (null != vl)
                        try
                        {
                            // Only the first last_data element is used; any failure here is
                            // swallowed, which can leave ParamList partly filled.
                            vl = vl[0];
                            meter.ParamList = new List<ElgamaDC.cParameter>();
                            meter.ParamList.Add(new ElgamaDC.cParameter { ParamKey = "lp", ParamValue = Convert.ToString(vl["load_profile"]) });
                            meter.ParamList.Add(new ElgamaDC.cParameter { ParamKey = "bp", ParamValue = Convert.ToString(vl["billing_profile"]) });
                            meter.ParamList.Add(new ElgamaDC.cParameter { ParamKey = "dp", ParamValue = Convert.ToString(vl["daily_profile"]) });
                            meter.ParamList.Add(new ElgamaDC.cParameter { ParamKey = "iv", ParamValue = Convert.ToString(vl["instant_values"]) });
                            meter.ParamList.Add(new ElgamaDC.cParameter { ParamKey = "ep", ParamValue = Convert.ToString(vl["energy_quality_profile"]) });
                            meter.ParamList.Add(new ElgamaDC.cParameter { ParamKey = "ap", ParamValue = Convert.ToString(vl["average_value_profile"]) });
                        }
                        catch { }

                    if (Channels != null)
                    {
                        Channel ch = Channels.FirstOrDefault(x => x.serial == meter.Serial);
                        if (ch != null)
                            ch.ln = meter.Name;
                    }
                    rv.Add(meter);
                }
            }
            while (needDataRead(meters));
            return rv;
        }
    }
}
