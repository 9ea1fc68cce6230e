/*
 * Decodes the request service's status record for one sector, a '|'-separated string, into display
 * colors and texts. Unlike MailerState, the record stores the running state itself. The same
 * 65-second age rule replaces that state with not responding. The sector number is kept and
 * exposed through Sector.
 */
using System;
using ARM;
using ARM.Properties;
using System.Drawing;

namespace Common
{
    public class ReqState
    {
        private const short cNotRun = -2;
        private const short cRunNotRespond = -1;
        private const short cRunStop = 0;
        private const short cRunAuto = 1;
        private const short cRunManual = 2;

        private int _sector;

        public DateTime Dt { get; set; }
        public bool Autostart { get; set; }
        public short State { get; set; }
        public string Version { get; set; }
        public bool IsService { get; set; }
        public string IP { get; set; }

        public int Sector { get { return _sector; } }

        public ReqState(int sector = 0)
        {
            _sector = sector;
            // Only sector 0 reads REQSTATE without a suffix, so sector 1 reads REQSTATE1, unlike
            // the mailer's rule.
            string qText = string.Format(@"SELECT val FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'", "REQSTATE" + (sector == 0 ? string.Empty : sector.ToString()));
            string val = MainVar.localDM.GetStringNE(qText);
            Init(val, MainVar.localDM.GetDBDateTime());
        }

        public ReqState(string stateStr, DateTime dtBase, string sector = "0")
        {
            // A sector text that is not an integer leaves _sector at 0.
            int.TryParse(sector, out _sector);
            Init(stateStr, dtBase);
        }

        private void Init(string stateStr, DateTime dtBase)
        {
            try
            {
                if (string.IsNullOrEmpty(stateStr))
                {
                    State = cNotRun;
                    return;
                }
                // Expected fields, in order: time, autostart flag, state number, version, service
                // flag, and an optional IP.
                string[] items = stateStr.Split('|');
                if(items.Length < 5)
                {                    
                    State = cNotRun;
                    return;
                }

                DateTime dtCheck;
                if (DateTime.TryParseExact(items[0], MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dtCheck))
                {
                    this.Dt = dtCheck;
                    this.Autostart = items[1] == "1";
                    // A state field that is not a 16-bit integer throws, and the catch below then
                    // sets cNotRun.
                    this.State = Convert.ToInt16(items[2]);
                    this.Version = items[3];
                    this.IsService = items[4] == "1";
                    IP = items.Length >= 6 ? items[5] : string.Empty;
                }
                else
                {
                    State = cNotRun;
                    return;
                }

                // An old record replaces any stored state, so a service whose last record, written
                // in auto mode, is 70 s old shows as not responding.
                int refreshSec = 65;
                if ((dtBase - this.Dt).TotalSeconds > refreshSec)
                    this.State = cRunNotRespond;
            }
            catch
            {
                State = cNotRun;
            }
        }

        /// <summary>
        /// Stopped shows yellow, auto and manual both show green, and every other code shows coral.
        /// </summary>
        public Color GetColor()
        {
            switch (State)
            {
                case cNotRun:
                case cRunNotRespond:
                    return StateColor.ColorNotRun;
                case cRunStop:
                    return StateColor.ColorStop;
                case cRunAuto:
                case cRunManual:
                    return StateColor.ColorAuto;
                default:
                    return StateColor.ColorNotRun;
            }
        }

        /// <summary>
        /// Any state other than the two negative ones, unknown codes included, counts as running.
        /// </summary>
        public string GetStatus()
        {
            switch (State)
            {
                case cNotRun:
                    return CommonResource.cNotRun;
                case cRunNotRespond:
                    return CommonResource.cNotRun + " (" + Dt.ToString(MainVar.cDTime) + ")";
                default:
                    return CommonResource.cRun + (Autostart ? string.Format(" ({0})", CommonResource.lblRequestAutostart.ToLower()) : string.Empty);
            }
        }

        /// <summary>
        /// Hides object.GetType when called through a ReqState reference.
        /// </summary>
        public string GetType()
        {
            if (State != cNotRun)
                return IsService ? CommonResource.cService : "exe";
            return string.Empty;
        }

        /// <summary>
        /// Texts exist only for codes 0, 1 and 2; every other code gives an empty string.
        /// </summary>
        public string GetState()
        {
            switch (State)
            {
                case cRunStop:
                    return CommonResource.cReqStop;
                case cRunAuto:
                    return CommonResource.cReqAuto;
                case cRunManual:
                    return CommonResource.lblManualRequest.ToLower();
                default:
                    return string.Empty;
            }
        }
    }
}
