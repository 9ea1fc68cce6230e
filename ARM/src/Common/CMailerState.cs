/*
 * Holds the mail service's state (autostart and autosend flags, assembly version, application
 * type, last mock-up send date and result) and turns it into one pipe-delimited line. The
 * constructor sets defaults, the Set methods change only the mutable fields, and Get adds a date
 * and the host's first IPv4 address.
 */
using System;
using System.Linq;
using System.Net;
using ARM.Properties;

namespace Common
{
	/// <summary>
	/// Класс для хранения состояни почтовой службы.
	/// </summary>
	public class CMailerState
	{
		/// <summary>
		/// Both flags start off, the send date empty and the result set to the not-sent text.
		/// Version and application type are fixed here for good.
		/// </summary>
		public CMailerState()
		{
			this.IsAutostart		= false;
			this.IsAutosend			= false;
			this.MailerVersion		= System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			this.ApplicationType	= ARM.MainVar.isService ? EnumAppType.Service : EnumAppType.Exe;
			this.LastMaketSendingDate = "";
			this.LastMaketSendingResult = CommonResource.txtNotSend;
		}

		public void Set( bool inIsAutostart, bool inIsAutosend, string inLastMaketSendingDate, string inLastMaketSendingResult                              )
		{
			this.IsAutostart = inIsAutostart;
			this.IsAutosend = inIsAutosend;
			this.LastMaketSendingDate = inLastMaketSendingDate;
			this.LastMaketSendingResult = inLastMaketSendingResult;
		}

		public void SetAutostart( bool inIsAutostart )
		{
			this.IsAutostart = inIsAutostart;
		}

		public void SetAutosend( bool inIsAutosend )
		{
			this.IsAutosend = inIsAutosend;
		}

		public void SetTaskResult( string inLastMaketSendingDate, string inLastMaketSendingResult )
		{
			this.LastMaketSendingDate = inLastMaketSendingDate;
			this.LastMaketSendingResult = inLastMaketSendingResult;
		}

		/// <summary>
		/// Field order: date in cDTime format, autostart and autosend as 1 or 0, version, integer
		/// application type, send date, send result, IP. With no IPv4 address, ipv4 is null and the
		/// IP field is empty.
		/// </summary>
		public string Get( DateTime inUpdateDate )
        {           
            //получаем список IP адресов
            var myIPAdd = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            //первый IpV4
            var ipv4 = myIPAdd.FirstOrDefault(address => address.AddressFamily ==
                                                         System.Net.Sockets.AddressFamily.InterNetwork);
            //преобразуем в строку
            string ip = Convert.ToString(ipv4);
            return string.Format( "{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}",
							inUpdateDate.ToString( ARM.MainVar.cDTime ),
							this.IsAutostart    ? "1" : "0",
							this.IsAutosend     ? "1" : "0",
							this.MailerVersion,
							(int)this.ApplicationType,
							this.LastMaketSendingDate,
							this.LastMaketSendingResult,
                            ip
							);
		}
		bool IsAutostart;
		bool IsAutosend;
		readonly string MailerVersion;
		readonly EnumAppType ApplicationType;
		string LastMaketSendingDate;
		string LastMaketSendingResult;
	}
}
