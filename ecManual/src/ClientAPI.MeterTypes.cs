/*
 * Fetches the id-to-name table of meter types from the API's "meter-types/search" endpoint page by
 * page on first use and caches it. It then maps a typeFromDCU id onto an ElgamaDC.eMeterType by
 * the prefix of that type's name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ARM
{
    public partial class ClientAPI
    {
        private Dictionary<int, string> meterTypes
        {
            get
            {
                if (this.mtypes != null)
                {
                    return mtypes;
                }
                try
                {
                    string query = "{\r\n 'filters':{\r\n 'offset':OFFSET,\r\n 'limit':LIMIT,\r\n 'order':'id',\r\n 'where':{},\r\n 'fields':[\r\n 'id',\r\n 'name'\r\n ]\r\n }\r\n}";
                    // Paging starts from the first record, and the loop runs while
                    // needDataRead(dt) returns true.
                    cOffset = 0;
                    this.mtypes = new Dictionary<int, string>();

                    string ss;
                    dynamic dt;


                    do
                    {
                        // If a request fails or a page has no "data", the loop stops and any rows
                        // already read stay cached.
                        if (!this.SendRequest(this.apiUrl, "meter-types/search", cPOST, query.Replace("OFFSET", this.cOffset.ToString()).Replace("LIMIT", cLimit.ToString()), out ss, false))
                        {

                            break;
                        }
                        dt = null;
                        try
                        {
                            dt = Newtonsoft.Json.JsonConvert.DeserializeObject(ss);
                        }
                        catch
                        {
                            dt = null;
                        }
                        dynamic data = null;
                        if (dt != null)
                        {
                            data = dt["data"];
                        }
                        if (data == null)
                        {
                            break;
                        }
                        foreach (var v in data)
                        {
                            // A duplicate id makes Add throw, and the outer catch then discards
                            // the whole table.
                            this.mtypes.Add(Convert.ToInt32(v["id"]), Convert.ToString(v["name"]));
                        }

                    } while (needDataRead(dt));

                }
                catch
                {
                    // A null table is not cached, so the next access fetches again from the start.
                    this.mtypes = null;
                }
                return mtypes;
            }
        }
        
        private ElgamaDC.eMeterType getEcMeterType(int typeFromDCU)
        {
            Dictionary<int, string> tps = meterTypes;
            if (tps != null)
            {
                // For an unknown id, FirstOrDefault yields a default pair whose Value is null,
                // which gives emUndefined.
                var tp = tps.Where(x => x.Key == typeFromDCU).FirstOrDefault();
                if (string.IsNullOrEmpty(tp.Value))
                {
                    return ElgamaDC.eMeterType.emUndefined;
                }

                // Only the prefix counts, so a name such as "G3 ..." maps to emG3, and any other
                // prefix falls through to emUndefined.
                if (tp.Value.StartsWith("G1"))
                {
                    return ElgamaDC.eMeterType.emG1;
                }
                if (tp.Value.StartsWith("G3"))
                {
                    return ElgamaDC.eMeterType.emG3;
                }
            }
            return ElgamaDC.eMeterType.emUndefined;
        }
    }
}
