/*
 * Holds the mailer's status: autostart and autosend flags, the version of the assembly containing
 * this class, whether it runs as a service or a tray process, and the date and result of the last
 * send. The Set methods update the mutable parts, and Get flattens everything, plus the host's
 * IPv4 address, into one pipe-delimited line.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

namespace Common
{
    public class CMailerState
    {
        private bool IsAutostart;
        private bool IsAutosend;
        private readonly string MailerVersion;
        private readonly EnumAppType ApplicationType;
        private string LastMaketSendingDate;
        private string LastMaketSendingResult;

        /// <summary>
        /// Starts with both flags off, no send date and the not-sent text as the result; the
        /// version and application type are fixed here for the object's lifetime.
        /// </summary>
        public CMailerState()
        {
            IsAutostart = false;
            IsAutosend = false;
            MailerVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ApplicationType = (ARM.MainVar.isService ? EnumAppType.Service : EnumAppType.TrayProcess);
            LastMaketSendingDate = "";
            LastMaketSendingResult = ARM.Properties.CommonResource.txtNotSend;
        }

        public void Set(bool inIsAutostart, bool inIsAutosend, string inLastMaketSendingDate, string inLastMaketSendingResult)
        {
            IsAutostart = inIsAutostart;
            IsAutosend = inIsAutosend;
            LastMaketSendingDate = inLastMaketSendingDate;
            LastMaketSendingResult = inLastMaketSendingResult;
        }

        public void SetAutostart(bool inIsAutostart)
        {
            IsAutostart = inIsAutostart;
        }

        public void SetAutosend(bool inIsAutosend)
        {
            IsAutosend = inIsAutosend;
        }

        public void SetTaskResult(string inLastMaketSendingDate, string inLastMaketSendingResult)
        {
            LastMaketSendingDate = inLastMaketSendingDate;
            LastMaketSendingResult = inLastMaketSendingResult;
        }

        public string Get(DateTime inUpdateDate)
        {
            // Resolves the host's own name and takes its first IPv4 address; when there is none,
            // FirstOrDefault yields null and Convert.ToString turns that into an empty last field.
            String MyIP = Convert.ToString(Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork));

            string ret;
            // Eight fields in fixed order: the date in cDTime format, autostart 1/0, autosend 1/0,
            // version, numeric application type, last send date, last result and IP; e.g.
            // autostart on and autosend off give ...|1|0|...
            ret = inUpdateDate.ToString(ARM.MainVar.cDTime) + "|" +
             (IsAutostart ? "1" : "0") + "|" +
              (IsAutosend ? "1" : "0") + "|" +
               MailerVersion + "|" +
                (int)ApplicationType + "|" +
                 LastMaketSendingDate + "|" +
                  LastMaketSendingResult + "|" +                 
                  MyIP;
            return ret;
        }
    }
}
