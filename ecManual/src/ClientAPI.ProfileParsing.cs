/*
 * Converts JSON load-profile rows into cLoadProfile entries added to the caller's list. A meter
 * lookup runs only when the device name changes, so consecutive rows for one device share a
 * Channel. Each lpObis field with a convertible value yields one scaled entry.
 */
using ElgamaDC;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
using static System.Net.Mime.MediaTypeNames;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;

namespace ARM
{
    public partial class ClientAPI
    {
        void json2Profile(dynamic data, List<cLoadProfile> plist)
        {
            string tmp = "";
            Channel ch = null;

            foreach (dynamic item in data)
            {
                var sn = Convert.ToString(item["logical_device_name"]);
                // A row with an empty name keeps the previous channel.
                if (!(sn == null || sn == String.Empty) && tmp != sn)
                {
                    tmp = Convert.ToString(sn);
                    ch = findMeter(sn);
                }
                if (ch != null)
                {
                    DateTime dtCent = Convert.ToDateTime(item["date_time"]);
                    // Integer division, so 1800 gives 30 and anything under 60 gives 0, which
                    // becomes 60.
                    dynamic raw = Convert.ToInt32(item["period"]) / 60;
                    if (raw == 0) raw = 60;
                    foreach (string op in lpObis)
                    {
                        double? val = null;
                        if (tryConvertVal(item[op] as JValue, ref val))
                        {
                            cLoadProfile lp = new cLoadProfile();
                            lp.serial = (int)ch.serial;
                            var bits = op.Split('_');
                            // Each op needs at least three underscore-separated parts or Parse
                            // throws.
                            int measunit = Int32.Parse(bits[1]);
                            int chan = Int32.Parse(bits[2]);
                            lp.dr = (sbyte)(measunit == 15 ? 1 : measunit);
                            DateTime dtLp = dtCent;
                            if (chan == 8)
                                lp.valp = val / tokW;
                            else
                            {
                                lp.val = val / tokW;
                                // Values not on channel 8 are dated ch.period minutes earlier.
                                dtLp = dtCent.AddMinutes(-ch.period);
                            }
                            lp.dt = dtLp;
                            // Slot number within the day: at 01:30 with raw 30, 90 / 30 + 1 = 4.
                            lp.ind = (short)((dtLp.Hour * 60 + dtLp.Minute) / raw + 1);
                            lp.rcode = cLimit;
                            plist.Add(lp);
                        }
                    }
                }
            }
        }
    }
}
