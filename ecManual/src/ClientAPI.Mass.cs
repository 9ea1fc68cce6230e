using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ARM
{
    public partial class ClientAPI
    {
        private List<cApiDisconnectControl> relayInternalFunc(bool isSet, cApiDisconnectControl dcSet, List<string> meterList,
            UpdateIdFuncDelegate UpdateIdFunc, cMassTask task, int? dcuId, int? idOnDCU)
        {
            return taskInternalFunc("disconnect-control", isSet, dcSet, meterList, UpdateIdFunc, task, dcuId, idOnDCU);
        }

        private List<cApiLimiter> limiterInternalFunc(bool isSet, cApiLimiter lim, List<string> meterList,
            UpdateIdFuncDelegate UpdateIdFunc, cMassTask task, int? dcuId, int? idOnDCU)
        {
            return taskInternalFunc("limiter", isSet, lim, meterList, UpdateIdFunc, task, dcuId, idOnDCU);
        }

        /// <summary>
        /// One read (isSet false) or write of the concentrator objects func for the meters of
        /// meterList (logical names; all meters when null). The request becomes a task on the
        /// concentrator; its id goes to UpdateIdFunc, so an interrupted run can go on with idOnDCU
        /// and only wait for that task. The task is read every sleepNext ms for at most
        /// totalWaitSec seconds until every meter has a final state. Null on a failed request,
        /// with the reply in ErrMessage.
        /// </summary>
        private List<T> taskInternalFunc<T>(string func, bool isSet, T setObj, List<string> meterList,
            UpdateIdFuncDelegate UpdateIdFunc, cMassTask task, int? dcuId, int? idOnDCU) where T : cApiObj
        {
            string res;
            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            if (idOnDCU == null)
            {
                var body = new Dictionary<string, object> { { "operation", isSet ? "set" : "get" } };
                if (meterList != null)
                    body.Add("logical_device_names", meterList);
                if (isSet && setObj != null)
                    body.Add("parameters", setObj);
                if (!SendRequest(apiUrl, func, cPOST, JsonConvert.SerializeObject(body, settings), out res))
                {
                    ErrMessage = res;
                    return null;
                }
                idOnDCU = JObject.Parse(res)["id"].Value<int>();
                if (UpdateIdFunc != null && dcuId != null)
                    UpdateIdFunc(task, dcuId.Value, idOnDCU.Value);
            }

            string[] final = { cCompleted, cExcluded, cError, cError2 };
            DateTime stop = DateTime.Now.AddSeconds(totalWaitSec);
            while (true)
            {
                if (!SendRequest(apiUrl, func + "/" + idOnDCU, cGET, null, out res))
                {
                    ErrMessage = res;
                    return null;
                }
                var list = JObject.Parse(res)["data"]?.ToObject<List<T>>() ?? new List<T>();
                if (DateTime.Now >= stop || list.All(o => final.Contains((o as cApiDisconnectControl)?.state ?? (o as cApiLimiter)?.state)))
                    return list;
                Thread.Sleep(sleepNext);
            }
        }
    }
}
