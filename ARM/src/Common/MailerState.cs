/*
 * Reads the mail sender's heartbeat record from t_sysparam, or takes one already fetched, and
 * turns it into display values: color, status, run type, mode and last-send text. Both
 * constructors go through Init, which splits the pipe-separated record, fills the properties and
 * sets State from the parse result and the record's age. The Get methods only read State and the
 * parsed properties.
 */
using System;
using ARM;


namespace Common
{
    public class MailerState
    {
        public DateTime Dt { get; set; }
        public Int16 State { get; set; }
        public bool IsAutostart { get; set; }
        public bool IsAutosend { get; set; }
        public string Version { get; set; }
        public bool IsService { get; set; }
        public DateTime LastSendDt { get; set; }
        public string LastSendInfo { get; set; }
        public string IP { get; set; }

        /// <summary>
        /// Sector 0 or 1 reads the plain MAILERSTATE row; a higher sector appends its number, so
        /// sector 3 reads MAILERSTATE3. Database time is the age reference, not this machine's
        /// clock.
        /// </summary>
        public MailerState(int sector = 0)
        {
            string sqltxt = string.Format("SELECT val FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'",
                "MAILERSTATE" + (sector <= 1 ? string.Empty : sector.ToString()));
            string s = MainVar.localDM.GetStringNE(sqltxt);
            Init(s, MainVar.localDM.GetDBDateTime());
        }

        public MailerState(string stateStr, DateTime dtBase)
        {
            Init(stateStr, dtBase);
        }

        /// <summary>
        /// Fields in order: heartbeat time, autostart flag, autosend flag, version, service flag,
        /// last send time, last send info, optional IP; a flag is set only when exactly "1". Init
        /// assigns only -2 (empty, short or unparsable record, or any exception) or -1 (stale); a
        /// fresh parsed record leaves State at its default 0.
        /// </summary>
        private void Init(string stateStr, DateTime dtBase)
        {
            try {
                if (string.IsNullOrEmpty(stateStr)) {
                    State = -2;
                    return;
                }

                string[] state = stateStr.Split(new char[] { '|' });

                if (state.Length < 7) {
                    State = -2;
                    return;
                }

                DateTime dt;
                if (DateTime.TryParseExact(state[0], MainVar.cDTime, null, System.Globalization.DateTimeStyles.None, out dt)) {
                    Dt = dt;
                    IsAutostart = state[1] == "1";
                    IsAutosend = state[2] == "1";
                    Version = state[3];
                    IsService = state[4] == "1";
                    // An empty or unparsable send time becomes DateTime.MinValue, which
                    // GetLastSend treats as no time to show.
                    if (!string.IsNullOrEmpty(state[5]) &&  DateTime.TryParseExact(state[5], MainVar.cDTime, null,
                        System.Globalization.DateTimeStyles.None, out dt)) {
                        LastSendDt = dt;
                    }
                    else {
                        LastSendDt = DateTime.MinValue;
                    }
                    LastSendInfo = state[6];
                    IP = state.Length >= 8 ? state[7] : string.Empty;
                }
                else {
                    State = -2;
                    return;
                }
                int period = 65;

                // Dt at 10:00:00 and dtBase at 10:01:10 give 70 s > 65, so State becomes -1 while
                // the parsed fields stay filled for GetStatus.
                if ((dtBase - Dt).TotalSeconds > period) {
                    State = -1;
                }
            }
            catch {
                State = -2;
            }
        }

        public System.Drawing.Color GetColor()
        {
            switch (State) {
                case -2:
                case -1:
                    return StateColor.ColorNotRun;

                case 0:
                    return IsAutosend ? StateColor.ColorAuto : StateColor.ColorStop;

                default:
                    return StateColor.ColorNotRun;
            }
        }

        public string GetStatus()
        {
            switch (State) {
                case -2:
                    return ARM.Properties.CommonResource.cNotRun;

                case -1:
                    // A stale record shows its last heartbeat time, so the user sees how long the
                    // sender has been silent.
                    return ARM.Properties.CommonResource.cNotRun + " (" + Dt.ToString(MainVar.cDTime) + ")";

                default:
                    return ARM.Properties.CommonResource.cRun + (IsAutostart ? " (" + ARM.Properties.CommonResource.cAutoSend + ")" : string.Empty);
            }
        }

        public string GetType()
        {
            switch (State) {
                case -2:
                    return string.Empty;

                default:
                    return IsService ? ARM.Properties.CommonResource.cService : "exe";
            }
        }

        public string GetState()
        {
            if (State == 0) {
                return IsAutosend ? ARM.Properties.CommonResource.cAutoR : ARM.Properties.CommonResource.cManualR;
            }

            return string.Empty;
        }

        public string GetLastSend()
        {
            // The send time goes on its own line above the info, only when it was parsed.
            if (State == 0 && !string.IsNullOrEmpty(LastSendInfo)) {
                return (LastSendDt == DateTime.MinValue ? string.Empty : LastSendDt.ToString(MainVar.cDTime) + Environment.NewLine) + LastSendInfo;
            }

            return string.Empty;
        }
    }

    public static class StateColor
    {
        public static readonly System.Drawing.Color ColorNotRun = System.Drawing.Color.Coral;
        public static readonly System.Drawing.Color ColorAuto = System.Drawing.Color.LimeGreen;
        public static readonly System.Drawing.Color ColorStop = System.Drawing.Color.Yellow;
    }
}
