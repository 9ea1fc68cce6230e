/*
 * Turns a JSON list of autoread rows into daily profile records, one per group of four auObis keys
 * whose first value converts, tagged with the matching meter's serial and the row's time.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ElgamaDC;
using System.Security.Cryptography.X509Certificates;
using Dynamic = System.Dynamic.DynamicObject;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class ClientAPI
    {
        /// <summary>
        /// Appends to the caller's list and never clears it.
        /// </summary>
        private void json2Autoread(dynamic data, List<cDailyProfile> alist)
        {
            string lname = "";
            Channel useobj = null;
            foreach (dynamic defitem in data)
            {
                dynamic devname = Convert.ToString(defitem["logical_device_name"]);
                // Meter lookup runs only when the device name changes, so consecutive rows of one
                // device share one findMeter call; an empty name keeps the previous meter, and
                // rows are skipped while that lookup gave null.
                if ((lname != devname) && !string.IsNullOrEmpty(devname))
                {
                    lname = devname;
                    useobj = findMeter(devname);
                }
                if (useobj != null)
                {
                    DateTime dt = Convert.ToDateTime(defitem["date_time"]);
                    double? tval = null;
                    // auObis is read in strides of four keys: total, offpeak, peak_1, peak_2.
                    for (int ii = 0; ii < auObis.Length; ii += 4)
                    {
                        if (!tryConvertVal(defitem[auObis[ii]], ref tval))
                            continue;
                        cDailyProfile onerec = new cDailyProfile { serial = (int)useobj.serial, dt = dt };
                        // The second underscore-separated part becomes dr, with 15 folded to 1:
                        // "x_15" gives 1, "x_3" gives 3.
                        int edx = int.Parse(auObis[ii].Split('_')[1]);
                        sbyte dr = (sbyte)(edx == 15 ? 1 : edx);
                        onerec.dr = dr;
                        // Total is required; each tariff field is set only when its own key
                        // converts.
                        onerec.tall = tval.Value / tokW; //tall
                        if (tryConvertVal(defitem[auObis[ii + 1]], ref tval))
                            onerec.t1 = tval.Value / tokW; //offpeak
                        if (tryConvertVal(defitem[auObis[ii + 2]], ref tval))
                            onerec.t2 = tval.Value / tokW; //peak_1
                        if (tryConvertVal(defitem[auObis[ii + 3]], ref tval))
                            onerec.t3 = tval.Value / tokW; //peak_2
                        if (onerec.tall != null)
                            alist.Add(onerec);
                    }
                }
            }
        }
    }
}
