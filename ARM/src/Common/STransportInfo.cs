/*
 * Value type holding one transport's settings, each field mapped to the column named in its
 * trailing comment: mail input and output servers, proxy, OAuth2, FTP, the UPPD server block, a
 * web service endpoint with response markers, schedule values and folder paths. The constructor
 * gives every field a default, and Clone builds a field-by-field copy so a caller can edit the
 * copy and leave the source unchanged.
 */
namespace Common
{
	public struct STransportInfo
	{
        /// <summary>
        /// The int parameter is never read. Because it is optional, new STransportInfo(0) runs this
        /// body, but new STransportInfo() and the object initializer in Clone use the language's
        /// zero-initialising struct constructor instead, which leaves strings null,
        /// EmailDelAfterRead false, EmailPOP3Type as the null char and MailerSector at 0.
        /// </summary>
        public STransportInfo( int i = 0 )
		{
			TransportId = 0;
			TransportName = string.Empty;
			// Defaults are transport type ByEmail and direction SENDING.
			TransportType = TransportType.ByEmail;
			Direction = TransferDirections.SENDING;
			EmailSender = string.Empty;
			EmailInBody = false;
			EmailCodepage = 0;
			EmailUUEncode = false;
			// EmailPOP3Type defaults to the character 'P'; every port, security option and auth
			// type starts at 0.
			EmailPOP3Type = 'P';
			EmailPOP3Address = string.Empty;
			EmailPOP3Port = 0;
			EmailPOP3SecureOptions = 0;
			EmailPOP3Login = string.Empty;
			EmailPOP3Password = string.Empty;
			EmailPOP3SMTPSamePassword = false;
			EmailDelAfterRead = true;
			EmailSMTPAddress = string.Empty;
			EmailSMTPPort = 0;
			EmailSMTPSecureOptions = 0;
			EmailSMTPLogin = string.Empty;
			EmailSMTPPassword = string.Empty;
			EmailSMTPADDomen = string.Empty;
			EmailOldSendingType = false;
			EmailSMTPAuthType = 0;
			EmailProxyEnable = false;
			EmailProxyAddress = string.Empty;
			EmailProxyPort = 0;
			EmailProxyLogin = string.Empty;
			EmailProxyPassword = string.Empty;
            EmailOAuth2TenantID = string.Empty;
            EmailOAuth2UPN = string.Empty;
            FTPConnectionString = string.Empty;
			// FTPType defaults to FTPType.Windows.
			FTPType = FTPType.Windows;
			UPPDServerAddress = string.Empty;
			UPPDServerPort = 0;
			UPPDUser = string.Empty;
			UPPDPassword = string.Empty;
			// WebMethod takes the GET constant from WebMethodType, the only string field whose
			// default is not empty.
			WebMethod = WebMethodType.GET;
			WebContentType = string.Empty;
			WebUrl = string.Empty;
			WebAuthType = WebAuthorizationType.Basic;
			WebUser = string.Empty;
			WebPassword = string.Empty;
			WebUseSign = false;
			WebSignId = 0;
			WebResponseOk = string.Empty;
			WebResponseFail = string.Empty;
			WebErrorTag = string.Empty;
			// Schedule values start at zero: Periodity, WeekSchedule and RetryNumber are 0, the
			// interval bounds are empty, and Continuously and SendToFirstSuccess are false.
			Periodity = 0;
			WeekSchedule = 0;
			IntervalStart = string.Empty;
			IntervalFinish = string.Empty;
			RetryNumber = 0;
			Continuously = false;
			SendToFirstSuccess = false;
			InboxPath = string.Empty;
			OutboxPath = string.Empty;
            // MailerSector starts at 1, not 0.
            MailerSector = 1;
        }

		public int			TransportId;			// transport_id FK to transports_list
		public string		TransportName;			// transport_name
		public TransportType TransportType;  // type_id FK to transport_type
		public TransferDirections Direction;		// direction_id FK to transfer_directions
		public string		EmailSender;			// email_sender
		public bool			EmailInBody;			// email_inbody
		public int			EmailCodepage;			// email_codepage
		public bool			EmailUUEncode;			// email_uuencode
		// Почтовая служба ввода
		public char			EmailPOP3Type;			// email_pop3_type
		public string		EmailPOP3Address;		// email_pop3_addr
		public int			EmailPOP3Port;			// email_pop3_port
		public int			EmailPOP3SecureOptions;	// email_pop3_secureoptions
		public string		EmailPOP3Login;			// email_pop3_login
		public string		EmailPOP3Password;		// email_pop3_pwd
		public bool			EmailPOP3SMTPSamePassword; // pop3=smtp

		/// <summary>
		/// EmailDelAfterRead is the one email flag that defaults to true.
		/// </summary>
		public bool			EmailDelAfterRead;		// email_delafterread
		// Почтовая служба вывода
		public string		EmailSMTPAddress;		// email_smtp_addr
		public int			EmailSMTPPort;			// email_smtp_port
		public int			EmailSMTPSecureOptions;	// email_smtp_secureoptions
		public string		EmailSMTPLogin;			// email_smtp_login
		public string		EmailSMTPPassword;		// email_smtp_pwd
		public string		EmailSMTPADDomen;		// email_smtp_addomen
		public bool			EmailOldSendingType;	// EmailSMTPUseOld
		public int			EmailSMTPAuthType;		// EmailSMTPAuthType
		public bool			EmailProxyEnable;			// email_proxy_enable
		public string		EmailProxyAddress;		// email_proxy_addr
		public int			EmailProxyPort;			// email_proxy_port
		public string		EmailProxyLogin;		// email_proxy_login
		public string		EmailProxyPassword;		//	email_proxy_pwd
        /// <summary>
        /// OAuth2 tenant id and UPN are plain strings, both empty by default.
        /// </summary>
        public string       EmailOAuth2TenantID;    // email_oauth2_tenantid
        public string       EmailOAuth2UPN;         // email_oauth2_upn
        // FTP-сервер
        public string       FTPConnectionString;    // ftp_connectionstring
        /// <summary>
        /// FTPType has no column comment; it defaults to FTPType.Windows in the constructor.
        /// </summary>
        public FTPType       FTPType;
        // УППД
        public string        UPPDServerAddress;      // uppd_serveraddress
		public int			UPPDServerPort;			// uppd_serverport
		public string		UPPDUser;				// uppd_user
		public string		UPPDPassword;			// uppd_password
		 // ВебСервис
		public string		WebMethod;				// ws_httpmethod
		public string		WebContentType;			// ws_content_type
		public string		WebUrl;					// ws_url
        public WebAuthorizationType WebAuthType;            // ws_authtype
		public string		WebUser;				// ws_user
		public string		WebPassword;			// ws_password
		/// <summary>
		/// WebUseSign and WebSignId are independent fields; nothing in this struct ties one to the
		/// other.
		/// </summary>
		public bool			WebUseSign;				// ws_usesign
		public int			WebSignId;				// ws_signid
		public string		WebResponseOk;			// ws_response_ok
		public string		WebResponseFail;		// ws_response_fail
		public string		WebErrorTag;			// ws_error_tag
		
        
        /// <summary>
        /// Periodity, WeekSchedule and the interval strings are stored as given; this struct does
        /// no parsing or validation of them.
        /// </summary>
        public int			Periodity;				// periodity
		public int			WeekSchedule;			// weekschedule
		public string		IntervalStart;			// interval_start
		public string		IntervalFinish;			// interval_finish
		public int			RetryNumber;			// retry_number
		public bool			Continuously;			// continuously
		public bool			SendToFirstSuccess;		// send_to_first_success
		public string		InboxPath;				// inboxpath
		public string		OutboxPath;				// outboxpath
		public int			MailerSector;			// ws_inbox_path

        #region ConvertingClasses
        /// <summary>
        /// Returns a new struct with every field assigned from this one, so the result equals the
        /// source field by field. Since it starts from the zero-initialised value, not from the
        /// constructor, a field missing from this list would be left at its zero value in the copy.
        /// </summary>
        public STransportInfo Clone()
		{
			return new STransportInfo
			{
				TransportId					= TransportId,
				TransportName				= TransportName,
                TransportType	            = TransportType,
				Direction					= Direction,
				EmailSender					= EmailSender,
				EmailInBody					= EmailInBody,
				EmailCodepage				= EmailCodepage,
				EmailUUEncode				= EmailUUEncode,
				EmailPOP3Type				= EmailPOP3Type,
				EmailPOP3Address			= EmailPOP3Address,
				EmailPOP3Port				= EmailPOP3Port,
				EmailPOP3SecureOptions		= EmailPOP3SecureOptions,
				EmailPOP3Login				= EmailPOP3Login,
				EmailPOP3Password			= EmailPOP3Password,
				EmailPOP3SMTPSamePassword	= EmailPOP3SMTPSamePassword,
				EmailDelAfterRead			= EmailDelAfterRead,
				EmailSMTPAddress			= EmailSMTPAddress,
				EmailSMTPPort				= EmailSMTPPort,
				EmailSMTPSecureOptions		= EmailSMTPSecureOptions,
				EmailSMTPLogin				= EmailSMTPLogin,
				EmailSMTPPassword			= EmailSMTPPassword,
				EmailSMTPADDomen			= EmailSMTPADDomen,
				EmailOldSendingType			= EmailOldSendingType,
				EmailSMTPAuthType			= EmailSMTPAuthType,
				EmailProxyEnable			= EmailProxyEnable,
				EmailProxyAddress			= EmailProxyAddress,
				EmailProxyPort				= EmailProxyPort,
				EmailProxyLogin				= EmailProxyLogin,
				EmailProxyPassword			= EmailProxyPassword,
                EmailOAuth2TenantID         = EmailOAuth2TenantID,
                EmailOAuth2UPN              = EmailOAuth2UPN,
                FTPConnectionString         = FTPConnectionString,
                FTPType                     = FTPType,
                UPPDServerAddress			= UPPDServerAddress,
				UPPDServerPort				= UPPDServerPort,
				UPPDUser					= UPPDUser,
				UPPDPassword				= UPPDPassword,
				WebMethod					= WebMethod,
				WebContentType				= WebContentType,
				WebUrl						= WebUrl,
				WebAuthType					= WebAuthType,
				WebUser						= WebUser,
				WebPassword					= WebPassword,
				WebUseSign					= WebUseSign,
				WebSignId					= WebSignId,
				WebResponseOk				= WebResponseOk,
				WebResponseFail				= WebResponseFail,
				WebErrorTag					= WebErrorTag,
				Periodity					= Periodity,
				WeekSchedule				= WeekSchedule,
				IntervalStart				= IntervalStart,
				IntervalFinish				= IntervalFinish,
				RetryNumber					= RetryNumber,
				Continuously				= Continuously,
				SendToFirstSuccess			= SendToFirstSuccess,
				InboxPath					= InboxPath,
				OutboxPath					= OutboxPath,
				MailerSector				= MailerSector
			};
		}
		#endregion //ConvertingClasses
	}
}
