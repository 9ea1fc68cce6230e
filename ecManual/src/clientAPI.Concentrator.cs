/*
 * Reads concentrator details through SendRequest: the "info" and "status" GET replies are parsed
 * as dynamic JSON and mapped to a DcInfo or a DateTime. A failed request, or a reply lacking the
 * required key, ends in an Exception whose message is the reply text or a fixed description.
 */
using System;
using Newtonsoft.Json;

namespace ARM
{
    public partial class ClientAPI
    {
        public DcInfo GetDcInfo()
        {

            string resString = null;

            dynamic res = null;

            DcInfo di = null;

            if (SendRequest(apiUrl, "info", cGET, null, out resString, false))
            {

                // A parse failure leaves res null, so the null-conditional check below reports
                // malformed JSON as "incorrect answer" instead of a parsing error.
                try
                {
                    res = JsonConvert.DeserializeObject(resString);
                }
                catch
                {
                    res = null;
                }

                // Only software_version must be present; any other missing field simply becomes
                // null.
                if (res?["software_version"] != null)
                {
                    di = new DcInfo();
                    di.name = res["name"]?.ToString();
                    di.modification = res["modification"]?.ToString();
                    di.logical_device_name = res["logical_device_name"]?.ToString();
                    di.software_version = res["software_version"]?.ToString();

                    return di;
                }

                resString = "GetDcSwVersion - incorrect answer";
            }
            // Carries SendRequest's output text when the request failed, otherwise the message set
            // above.
            throw new Exception(resString);

        }

        public DateTime GetDcTime()
        {

            string resString = null;

            dynamic res = null;

            if (SendRequest(apiUrl, "status", cGET, null, out resString, false))
            {

                try
                {
                    res = JsonConvert.DeserializeObject(resString);
                }
                catch
                {
                    res = null;
                }

                if (res?["local_time"] != null)
                {
                    return Convert.ToDateTime(res["local_time"]);
                }
                resString = "GetDcTime - incorrect answer";
            }
            throw new Exception(resString);
        }

        public ElgamaDC.ResponseType SetDcTime(DateTime newTime)
        {
            return ElgamaDC.ResponseType.OK;
        }

}
}
