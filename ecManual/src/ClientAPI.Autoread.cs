/*
 * Reads daily profiles from the "daily-profiles/search" endpoint page by page, either for all
 * meters over a number of days or for one meter from a given start. Each request fills placeholder
 * tokens in the cAuRequest template. json2Autoread appends each response's "data" to one list, and
 * needDataRead decides from the whole parsed response whether to request again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ARM
{
    public partial class ClientAPI
    {
        public List<cDailyProfile> GetAllMetersReadings(int deep)
        {
            // Paging starts at the first record; cOffset is class state shared with the other
            // paging method.
            cOffset = 0;

            List<cDailyProfile> autoReads = new List<cDailyProfile>();
            String jsonRequest;
            String jsonResult;
            dynamic upperParserObj;

            do
            {
                // DT_START becomes today minus deep days, so deep 3 gives three days before today;
                // METER_LN is blanked so no meter filter applies, and auObis ["a","b"] becomes
                // 'a','b'.
                jsonRequest = cAuRequest.Replace(@"OFFSET",
                    cOffset.ToString()).Replace(@"LIMIT",
                    cLimit.ToString()).Replace(@"DT_START",
                    DateTime.Today.AddDays(-1 * deep).ToString(cJsonDt)).Replace(@"METER_LN", @"").Replace(
                    "OBIS_CODES", "'" + string.Join("','", auObis) + "'");

                // A failed send aborts the whole read with the response text as the message, and
                // pages already collected are lost.
                if (!SendRequest(apiUrl, "daily-profiles/search", cPOST, jsonRequest, out jsonResult, false))
                    throw new Exception(jsonResult);

                try
                {
                    upperParserObj = JsonConvert.DeserializeObject(jsonResult);
                }
                catch
                {
                    // An unparsable response adds nothing and passes null to needDataRead.
                    upperParserObj = null;
                }

                dynamic resultParserObj = upperParserObj?["data"];

                
                if (resultParserObj != null)
                    json2Autoread(resultParserObj, autoReads);

            } while (needDataRead(upperParserObj));

            return autoReads;
        }

        public List<cDailyProfile> GetAutoreadList(cApiGetData reqData)
        {
            cOffset = 0;

            List<cDailyProfile> autoReads = new List<cDailyProfile>();
            String jsonRequest;
            String jsonResult;
            dynamic upperParserObj;

            do
            {
                jsonRequest = cAuRequest.Replace(@"OFFSET",
                    cOffset.ToString()).Replace(@"LIMIT",
                    cLimit.ToString()).Replace(@"DT_START",
                    reqData.dtStart.ToString(cJsonDt)).Replace(
                    "METER_LN", ", 'logical_device_name': {'eq': '" + reqData.ln + "'}").Replace("OBIS_CODES", "'" + string.Join("','", auObis) + "'"); ;

                if (!SendRequest(apiUrl, "daily-profiles/search", cPOST, jsonRequest, out jsonResult, false))
                    throw new Exception(jsonResult);

                try
                {
                    upperParserObj = JsonConvert.DeserializeObject(jsonResult);
                }
                catch
                {
                    upperParserObj = null;
                }

                dynamic resultParserObj = upperParserObj?["data"];
                
                if (resultParserObj != null)
                    json2Autoread(resultParserObj, autoReads);

            } while (needDataRead(upperParserObj));

            return autoReads;
        }
    }
}
