/*
 * Reads the request service's heartbeat record for a sector from t_sysparam, or takes a given one,
 * and turns it into a color and status, type and mode text. Init parses the pipe-separated record
 * and takes State from the record itself, then overrides it with -1 for a stale heartbeat or -2
 * for a record it cannot read; the Get methods only read the result.
 */
using System;
using System.Drawing;
using ARM;
using ARM.Properties;


namespace Common
{
    public class ReqState
    {
        private int _sector;
        public DateTime Dt { get; set; }
        public bool Autostart { get; set; }
        public Int16 State { get; set; }
        public string Version { get; set; }
        public bool IsService { get; set; }
        public string IP { get; set; }

        public int Sector
        {
            get { return _sector; }
        }


        /// <summary>
        /// Sector 0 reads the plain REQSTATE row; any other sector appends its number, so sector 1
        /// reads REQSTATE1.
        /// </summary>
        public ReqState(int sector = 0)
        {
            _sector = sector;
            string sqltxt = string.Format("SELECT val FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'",
                "REQSTATE" + (sector == 0 ? string.Empty : sector.ToString()));
            string s = MainVar.localDM.GetStringNE(sqltxt);
            Init(s, MainVar.localDM.GetDBDateTime());
        }


        public ReqState(string stateStr, DateTime dtBase, string sector = "0")
        {
            // A non-numeric sector string leaves the sector at 0, since TryParse sets its out
            // value to 0 on failure.
            Int32.TryParse(sector, out _sector);
            Init(stateStr, dtBase);
        }

        /// <summary>
        /// Fields in order: heartbeat time, autostart flag, service state, version, service flag,
        /// optional IP. A non-numeric state makes Convert.ToInt16 throw, which the catch turns into
        /// -2.
        /// </summary>
        private void Init(string stateStr, DateTime dtBase)
        {
            try {
                if (string.IsNullOrEmpty(stateStr)) {
                    State = -2;
                    return;
                }

                string[] state = stateStr.Split(new char[] { '|' });

                if (state.Length < 5) {
                    State = -2;
                    return;
                }

                DateTime dt;
                if (DateTime.TryParseExact(state[0], MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dt)) {
                    Dt = dt;
                    Autostart = state[1] == "1";
                    State = Convert.ToInt16(state[2]);
                    Version = state[3];
                    IsService = state[4] == "1";
                    IP = state.Length >= 6 ? state[5] : string.Empty;
                }
                else {
                    State = -2;
                    return;
                }
                // A heartbeat more than 65 seconds behind the database time replaces the parsed
                // state with -1, whatever it was.
                int period = 65;

                if ((dtBase - Dt).TotalSeconds > period) {
                    State = -1;
                }
            }
            catch {
                State = -2;
            }
        }

        public Color GetColor()
        {
            // States 1 and 2 give green, 0 yellow, and stale, unreadable or unknown states coral.
            switch (State)
            {
                case -2:
                case -1:
                    return StateColor.ColorNotRun;

                case 0:
                    return StateColor.ColorStop;

                case 1:
                case 2:
                    return StateColor.ColorAuto;

                default:
                    return StateColor.ColorNotRun;
            }
        }

        public string GetStatus()
        {
            switch (State)
            {
                case -2:
                    return CommonResource.cNotRun;

                case -1:
                    return CommonResource.cNotRun + " (" + Dt.ToString(MainVar.cDTime) + ")";

                default:
                    return CommonResource.cRun + (Autostart ? " (" + CommonResource.lblRequestAutostart.ToLower() + ")" : string.Empty);
            }
        }

        public string GetType()
        {
            switch (State)
            {
                case -2:
                    return string.Empty;

                default:
                    return IsService ? CommonResource.cService : "exe";
            }
        }

        public string GetState()
        {
            // Negative and unknown states give no mode text.
            switch (State)
            {
                case 0:
                    return CommonResource.cReqStop;

                case 1:
                    return CommonResource.cReqAuto;

                case 2:
                    return CommonResource.lblManualRequest.ToLower();

                default:
                    return string.Empty;
            }
        }
    }
}
