/*
 * Reads and interprets status rows for a request process and a mailer process, each stored as one
 * pipe-separated string in t_sysparam. Each class either loads its row by sector through
 * MainVar.localDM or takes a string passed in, and both paths end in a private Init that fills the
 * properties and sets State. State is -2 for missing or malformed input and -1 when the row's
 * timestamp is more than 65 seconds older than the supplied base time. The Get* methods then turn
 * State and the flags into StateColor colours and resource strings for display.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Security;
using System.Windows.Forms;
using System.Drawing;
using System.DirectoryServices.AccountManagement;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ICSharpCode.SharpZipLib.Zip;
using Common;
using PresentationControls;
using System.Net.Sockets;
using PelleLia;
using Newtonsoft.Json;
using ARM;
using ARM.Properties;

namespace Common
{
    public class ReqState
    {
        /// <summary>
        /// Stays 0 unless a constructor sets it; it is exposed read-only through Sector.
        /// </summary>
        private int _sector = 0;

        /// <summary>
        /// Parsed from the first field; left at its default when the string is empty, too short or
        /// has an unparsable timestamp.
        /// </summary>
        public DateTime Dt { get; set; }
        public bool Autostart { get; set; }
        /// <summary>
        /// -2 means no usable row and -1 means the row is stale; other values come from the third
        /// field, and GetColor and GetState give meaning to 0, 1 and 2.
        /// </summary>
        public short State { get; set; }
        public string Version { get; set; }
        public bool IsService { get; set; }
        public string IP { get; set; }

        public int Sector
        {
            get
            {
                return _sector;
            }
        }

        /// <summary>
        /// Свойства посылающего запрос (или запущенного как службу) формируются  Init
        /// </summary>
        public ReqState(int sector = 0)
        {
            _sector = sector;
            // Sector 0 reads the plain REQSTATE row; any other sector, including 1, appends its
            // number, so sector 3 reads REQSTATE3.
            string val = "REQSTATE" + (sector == 0 ? string.Empty : sector.ToString());
            string sql = string.Format("SELECT val FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'", val);
            string str = MainVar.localDM.GetStringNE(sql);
            // The base time for the staleness check comes from localDM.GetDBDateTime, not from the
            // local clock.
            Init(str, MainVar.localDM.GetDBDateTime());
        }
        /// <summary>
        /// Свойства, полученные как параметр посылающего запрос, формируются в Init
        /// </summary>

        public ReqState(string stateStr, DateTime dtBase, string sector = "0")
        {
            // A sector string that does not parse leaves _sector at 0, since TryParse writes 0 on
            // failure.
            int.TryParse(sector, out _sector);
            Init(stateStr, dtBase);
        }

        private void Init(string stateStr, DateTime dtBase)
        {
            try
            {
                if (string.IsNullOrEmpty(stateStr))
                {
                    State = -2;
                    return;
                }
                DateTime actual;
                string[] strs = stateStr.Split('|');
                // Five fields are required: timestamp, autostart flag, state, version and service
                // flag; a sixth field, the IP, is optional.
                if (strs.Length < 5)
                {
                    State = -2;
                    return;
                }
                if (DateTime.TryParseExact(strs[0], MainVar.cDTime, null, DateTimeStyles.None, out actual))
                {
                    Dt = actual;
                    // Flags count as true only for the exact text "1"; any other text is false.
                    Autostart = strs[1] == "1";
                    // Throws for non-numeric text or a value outside the short range, and the
                    // catch then sets -2 after Dt and Autostart have already been assigned.
                    State = Convert.ToInt16(strs[2]);
                    Version = strs[3];
                    IsService = strs[4] == "1";
                    IP = strs.Length >= 6 ? strs[5] : string.Empty;
                }
                else
                {
                    State = -2;
                    return;
                }
                const int cTimeOut = 65;
                // Staleness overrides the parsed state: a row stamped 70 seconds before dtBase
                // becomes -1, while one stamped 60 seconds before keeps its state. A timestamp
                // later than dtBase gives a negative difference and is never stale.
                if ((dtBase - Dt).TotalSeconds > cTimeOut)
                    State = -1;
            }
            catch
            {
                State = -2;
            }
        }

        public Color GetColor()
        {
            // States 1 and 2 both show the automatic colour, and any value outside -2..2 falls
            // back to the not-running colour.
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
            // Every state other than -2 and -1, including 0, is reported as running; -1 also
            // appends the stale timestamp.
            switch (State)
            {
                case -2:
                    return CommonResource.cNotRun;
                case -1:
                    return string.Format("{0} ({1})", CommonResource.cNotRun, Dt.ToString(MainVar.cDTime));
                default:
                    return CommonResource.cRun + (Autostart ? string.Format(" ({0})", CommonResource.lblRequestAutostart.ToLower()) : string.Empty);
            }
        }

        /// <summary>
        /// Returns empty only when there is no usable row; a stale row (-1) still reports exe or
        /// service from its last data.
        /// </summary>
        public string GetType()
        {
            if (State != -2)
            {
                if (IsService == false)
                {
                    return "exe";
                }
                else
                {
                    return CommonResource.cService;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike GetColor, -1 and -2 produce empty text here, so a stale row shows no request
        /// mode.
        /// </summary>
        public string GetState()
        {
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

    public class MailerState
    {
        public DateTime Dt { get; set; }
        public short State { get; set; }
	    public bool IsAutostart { get; set; }
        public bool IsAutosend { get; set; }
	    public string Version { get; set; }
	    public bool IsService { get; set; }
	    public DateTime LastSendDt { get; set; }
	    public string LastSendInfo { get; set; }
	    public string IP { get; set; }

        public MailerState(int sector = 0)
        {
            // Unlike ReqState, sectors 0 and 1 both read the unsuffixed MAILERSTATE row, and
            // sector 2 reads MAILERSTATE2.
            string val = "MAILERSTATE" + (sector <= 1 ? string.Empty : sector.ToString());
            string sql = string.Format("SELECT val FROM t_sysparam WHERE paramtype = 15 AND paramname = '{0}'", val);
            string str = MainVar.localDM.GetStringNE(sql);
            Init(str, MainVar.localDM.GetDBDateTime());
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
                    State = -2;
                    return;
                }
                DateTime actual;
                string[] strs = stateStr.Split('|');
                // Seven fields are required and an eighth, the IP, is optional. State is never
                // parsed from the string, so a fresh row leaves it at 0 unless it is set to -2 or
                // -1.
                if (strs.Length < 7)
                {
                    State = -2;
                    return;
                }
                if (DateTime.TryParseExact(strs[0], MainVar.cDTime, null, DateTimeStyles.None, out actual))
                {
                    Dt = actual;
                    IsAutostart = strs[1] == "1";
                    IsAutosend = strs[2] == "1";
	                Version = strs[3];
	                IsService = strs[4] == "1";
	                // An empty or unparsable last-send time becomes DateTime.MinValue instead of
	                // rejecting the row, and GetLastSend then omits the time.
	                if (!string.IsNullOrEmpty(strs[5]) && DateTime.TryParseExact(strs[5], MainVar.cDTime, null, DateTimeStyles.None, out actual))
	                {
                        LastSendDt = actual;
	                }
	                else
	                {
                        LastSendDt = DateTime.MinValue;
	                }
	                LastSendInfo = strs[6];
	                IP = strs.Length >= 8 ? strs[7] : string.Empty;
                }
                else
                {
                    State = -2;
                    return;
                }
                const int cTimeOut = 65;
                // The same 65-second rule as in ReqState applies, so only a fresh row keeps State
                // 0.
                if ((dtBase - Dt).TotalSeconds > cTimeOut)
                    State = -1;
            }
            catch
            {
                State = -2;
            }
        }

        public Color GetColor()
        {
	        switch (State)
	        {
		        case -2:
		        case -1:
			        return StateColor.ColorNotRun;
		        case 0:
			        // Only state 0 counts as running, and IsAutosend then chooses between the
			        // automatic and stopped colours.
			        return !IsAutosend
				               ? StateColor.ColorStop
				               : StateColor.ColorAuto;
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
                    return string.Format("{0} ({1})", CommonResource.cNotRun, Dt.ToString(MainVar.cDTime));
                default:
                    // The suffix here depends on IsAutostart, while GetColor and GetState use
                    // IsAutosend.
                    return CommonResource.cRun + (IsAutostart ? string.Format(" ({0})", CommonResource.cAutoSend) : string.Empty);
            }
        }

        public string GetType()
        {
            if (State != -2)
            {
                if (IsService == false)
                {
                    return "exe";
                }
                else
                {
                    return CommonResource.cService;
                }
            }
            return string.Empty;
        }


        public string GetState()
        {
	        if (State != 0)
	        {
				return string.Empty;
	        }
			// Text appears only for a fresh row, with the mode chosen by IsAutosend.
			return IsAutosend ? CommonResource.cAutoR : CommonResource.cManualR;
        }

		public string GetLastSend()
		{
			// A fresh row with a last-send time and info gives the time, a newline, then the info;
			// with a MinValue time it gives only the info. A stale or missing row, or empty info,
			// gives empty text.
			return State != 0 || string.IsNullOrEmpty(LastSendInfo)
				       ? string.Empty
				       : string.Format("{0}{1}", LastSendDt == DateTime.MinValue ? string.Empty : LastSendDt.ToString(MainVar.cDTime) + Environment.NewLine, LastSendInfo);
		}
	}

	/// <summary>
	/// Both GetColor methods draw from these three colours, so changing one recolours request and
	/// mailer status alike.
	/// </summary>
	public static class StateColor
	{
		public static readonly Color ColorNotRun = Color.Coral;
		public static readonly Color ColorAuto = Color.LimeGreen;
		public static readonly Color ColorStop = Color.Yellow;
	}
}
