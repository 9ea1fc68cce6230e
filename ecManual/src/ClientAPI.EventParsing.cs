/*
 * Turns a dynamic collection of device events into cApiEvents records tagged with the serial
 * number of the channel whose logical name matches, and converts JSON values to nullable doubles.
 * json2Events remembers the last name looked up, so consecutive events from one device share a
 * single findMeter search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Cache;
using Newtonsoft.Json;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;

namespace ARM
{
    public partial class ClientAPI
    {

        void json2Events(dynamic data, List<cApiEvents> evlist, string mln = null)
        {
            string LastLN = "";
            Channel m = null;

            foreach (dynamic describe in data)
            {
                dynamic describelogicalN;
                // A non-empty mln overrides every event's own logical name.
                if (mln != null && !string.IsNullOrEmpty(mln))
                    describelogicalN = mln;
                else
                    describelogicalN = Convert.ToString(describe["logical_device_name"]);

                // An empty name skips the lookup and keeps the previous channel, so that event is
                // credited to the preceding device.
                if (LastLN != describelogicalN && !String.IsNullOrEmpty(describelogicalN))
                {
                    LastLN = describelogicalN;
                    m = findMeter(describelogicalN);
                }

                // Events with no matching channel are dropped.
                if (m != null)
                {
                    // The event code is offset by 1000, so code 5 becomes 1005.
                    cApiEvents ev = new cApiEvents
                    {
                        dt = Convert.ToDateTime(describe["date_time"]),
                        ev = 1000 + Convert.ToInt32(describe["event_code"])
                    };
                    ev.serial = (int)m.serial;
                    evlist.Add(ev);
                }

            }//foreach
        }


        /// <summary>
        /// Пошук каналу за логичним ім'ям. Це для із метою отримання серійного номеру приладу, побіжно
        /// </summary>
        /// <param name="ln"></param>
        /// <returns></returns>
        private Channel findMeter(string ln)
        {
            if (Channels == null)
                return null;
            // Returns the first match, or null when nothing matches.
            return Channels.FirstOrDefault(x => x.ln == ln);
        }



        bool tryConvertVal(JValue val, ref double? t)
        {
            if (val == null || val.Value == null)
                return false;


            // On a failed conversion t stays unchanged and false is returned.
            try
            {
                t = Convert.ToDouble(val.Value);
                return true;
            }
            catch { };
            return false;
        }



    }
}
