/*
 * Decodes the mail sender's status record, a '|'-separated string, and turns it into colors and
 * texts for display. One constructor reads the record for a sector from t_sysparam together with
 * the database time; the other takes both directly. Init parses the fields. It marks the state as
 * not running when the record is empty, too short or malformed, and as not responding when the
 * record is older than 65 seconds.
 */
using System;
using ARM;
using ARM.Properties;
using System.Drawing;

namespace Common
{
    public class MailerState
    {
        /// <summary>
        /// State stays 0 (cRunStop) after a fresh, well-formed record, because Init only ever
        /// assigns the two negative values.
        /// </summary>
        private const short cNotRun = -2;
        private const short cRunNotRespond = -1;
        private const short cRunStop = 0;

        public DateTime Dt { get; set; }
        public short State { get; set; }
        public bool IsAutostart { get; set; }
        public bool IsAutosend { get; set; }
        public string Version { get; set; }
        public bool IsService { get; set; }
        public DateTime LastSendDt { get; set; }
        public string LastSendInfo { get; set; }
        public string IP { get; set; }

        /// <summary>
        /// Sector 0 or 1 reads MAILERSTATE; any other sector appends its number, so sector 3 reads
        /// MAILERSTATE3.
        /// </summary>
        public MailerState(int sector = 0)
        {
            string qText = string.Format(@"SELECT val FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'", "MAILERSTATE" + (sector <= 1 ? string.Empty : sector.ToString()));
            string val = MainVar.localDM.GetStringNE(qText);
            Init(val, MainVar.localDM.GetDBDateTime());
        }

        public MailerState(string stateStr, DateTime dtBase)
        {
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
                // Expected fields, in order: time, autostart flag, autosend flag, version, service
                // flag, last send time, last send text, and an optional IP. Flags are "1" for
                // true.
                string[] items = stateStr.Split('|');
                if (items.Length < 7)
                {
                    State = cNotRun;
                    return;
                }
                DateTime dtCheck;
                if (DateTime.TryParseExact(items[0], MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dtCheck))
                {
                    this.Dt = dtCheck;
                    this.IsAutostart = items[1] == "1";
                    this.IsAutosend = items[2] == "1";
                    this.Version = items[3];
                    this.IsService = items[4] == "1";
                    // An empty or unparsable last send time becomes DateTime.MinValue, which
                    // GetLastSend treats as no time.
                    if (!string.IsNullOrEmpty(items[5]) && DateTime.TryParseExact(items[5], MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dtCheck))
                        this.LastSendDt = dtCheck;
                    else
                        this.LastSendDt = DateTime.MinValue;
                    this.LastSendInfo = items[6];
                    IP = items.Length >= 8 ? items[7] : string.Empty;
                }
                else
                {
                    State = cNotRun;
                    return;
                }

                // Age is measured against the database time. With Dt at 12:00:00 and dtBase at
                // 12:01:10, the gap is 70 s, which is above 65, so State becomes cRunNotRespond.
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
        /// Not running and not responding both show coral. A running sender shows green when
        /// autosend is on and yellow otherwise.
        /// </summary>
        public Color GetColor()
        {

            switch (State)
            {
                case cNotRun:
                case cRunNotRespond:
                    return StateColor.ColorNotRun;
                case cRunStop:
                    return IsAutosend ? StateColor.ColorAuto : StateColor.ColorStop;
                default:
                    return StateColor.ColorNotRun;
            }
        }

        public string GetStatus()
        {
            switch (State)
            {
                case cNotRun:
                    return CommonResource.cNotRun;
                case cRunNotRespond:
                    return CommonResource.cNotRun + " (" + Dt.ToString(MainVar.cDTime) + ")";
                default:
                    // The running text depends on IsAutostart, while the color depends on
                    // IsAutosend.
                    return CommonResource.cRun + (IsAutostart ? string.Format(" ({0})", CommonResource.cAutoSend) : string.Empty);
            }
        }

        /// <summary>
        /// Hides object.GetType for references typed as MailerState. Returns "exe" or the service
        /// label once a record has been read.
        /// </summary>
        public string GetType()
        {
            if (State != cNotRun)
                return IsService ? CommonResource.cService : "exe";
            return string.Empty;
        }

        public string GetState()
        {
            if (State == cRunStop)
                return IsAutosend ? CommonResource.cAutoR : CommonResource.cManualR;
            return string.Empty;
        }

        /// <summary>
        /// Shows the last send, prefixed by its time when that time is known, only while State is
        /// cRunStop.
        /// </summary>
        public string GetLastSend()
        {
            if (State != cRunStop || string.IsNullOrEmpty(LastSendInfo)) return string.Empty;
            return (LastSendDt == DateTime.MinValue ? string.Empty : LastSendDt.ToString(MainVar.cDTime) + Environment.NewLine) + LastSendInfo;
        }
    }
}
