/*
 * Pages through search endpoints of a remote server and returns network-quality readings or meter
 * events as lists. Each method fills a JSON request template by replacing the placeholders OFFSET,
 * LIMIT, DT_START, METER_LN and, for quality data, OBIS_CODES. It POSTs the request with
 * SendRequest and hands the parsed "data" array to a converter that appends to the result. The
 * loop ends when needDataRead returns false. All three methods share the cOffset field, resetting
 * it to zero at the start.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ARM
{
    public partial class ClientAPI
    {
        /// <summary>
        /// Передает массив данных по качеству сети из БД ECServer.
        /// </summary>
        /// <param name="reqData">Параметры выборки с сервера</param>
        /// <param name="isGr">true, если необходимо получить показания профиля средних</param>
        /// <returns></returns> 
        public List<cQualityParams> GetQualityParamsList(cApiGetData reqData, bool isGr = false)
        {
            // Resetting the shared offset makes every call start from the first page whatever an
            // earlier call left behind; needDataRead(json) alone decides whether another page is
            // requested.
            cOffset = 0;
            List<cQualityParams> result = new List<cQualityParams>();
            string strReq, resJson;
            while (true)
            {
                strReq = cQualityReq.Replace("OFFSET", cOffset.ToString()).Replace("LIMIT", cLimit.ToString());
                strReq = strReq.Replace("DT_START", reqData.dtStart.ToString(cJsonDt));
                // The meter name is placed between single quotes exactly as given, and the leading
                // comma appends this filter to the condition that precedes the placeholder in the
                // template.
                strReq = strReq.Replace("METER_LN", ", 'logical_device_name': {'eq': '" + reqData.ln + "'}");
                // With isGr true the average-profile code list is used instead; two codes X and Y
                // become 'X','Y'.
                strReq = strReq.Replace("OBIS_CODES", "'" + string.Join("','", isGr ? qpGrObis : qpObis) + "'");

                // A failed send throws at once with the response text as the message, discarding
                // pages already collected.
                if (!SendRequest(apiUrl, isGr ? "average-value-profiles/search" : "instant-values/search", cPOST,
                    strReq, out resJson, false))
                    throw new Exception(resJson);

                dynamic json;
                // Unparsable text becomes null, so no rows are added for that page, but null is
                // still passed to needDataRead.
                try { json = JsonConvert.DeserializeObject(resJson); }
                catch { json = null; };

                if (json?["data"] != null) json2QualityParam(json["data"], result, isGr);

                if (!needDataRead(json))
                    break;
            }

            return result;
        }

        /// <summary>
        /// Передает массив данных по всем событиями на тдалённом сервере.
        /// </summary>
        /// <param name="deep">Глубина выборки в днях</param>
        /// <returns></returns> 
        public List<cApiEvents> GetAllMeterEvents(int deep)
        {
            cOffset = 0;
            List<cApiEvents> result = new List<cApiEvents>();
            string strReq, resJson;
            while (true)
            {
                strReq = cAllEventsReq.Replace("OFFSET", cOffset.ToString()).Replace("LIMIT", cLimit.ToString());
                // The start is midnight today minus deep days, so deep = 7 covers seven full days
                // plus today.
                strReq = strReq.Replace("DT_START", DateTime.Today.AddDays(-deep).ToString(cJsonDt));
                // Replacing the placeholder with nothing removes the meter filter, so events of
                // every meter are requested.
                strReq = strReq.Replace("METER_LN", "");

                // получаем список новых событий

                if (!SendRequest(apiUrl, "events/search", cPOST, strReq, out resJson, false))
                    throw new Exception(resJson);

                dynamic json;
                try { json = JsonConvert.DeserializeObject(resJson); }
                catch { json = null; };

                if (json?["data"] != null) json2Events(json["data"], result);

                if (!needDataRead(json))
                    break;
            }

            return result;
        }

        /// <summary>
        /// Передает массив данных по конкретной ТТ событиями с сервера.
        /// </summary>
        /// <param name="reqData">Параметры выборки с сервера</param>
        /// <returns></returns> 
        public List<cApiEvents> GetEventsList(cApiGetData reqData)
        {
            cOffset = 0;
            List<cApiEvents> result = new List<cApiEvents>();
            string strReq, resJson;
            while (true)
            {
                strReq = cMeterEventsReq.Replace("OFFSET", cOffset.ToString()).Replace("LIMIT", cLimit.ToString());
                strReq = strReq.Replace("DT_START", reqData.dtStart.ToString(cJsonDt));
                strReq = strReq.Replace("METER_LN", ", 'logical_device_name': {'eq': '" + reqData.ln + "'}");

                // получаем список новых событий

                if (!SendRequest(apiUrl, "events/search", cPOST, strReq, out resJson, false))
                    throw new Exception(resJson);

                dynamic json;
                try { json = JsonConvert.DeserializeObject(resJson); }
                catch { json = null; };

                // Unlike GetAllMeterEvents, this passes the meter name on to json2Events.
                if (json?["data"] != null) json2Events(json["data"], result, reqData.ln);

                if (!needDataRead(json))
                    break;
            }

            return result;
        }
    }
}
