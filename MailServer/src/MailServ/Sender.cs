/*
 * Sends one email task over SMTP with MailKit and reports success as a bool, also kept in
 * SendingResult. Sending builds a MIME message from the body text, an optional advert file and
 * attachment files. It resolves the sender through MakeFrom when the transport has none and checks
 * every address with CheckAddress. It then connects and authenticates in one of three ways chosen
 * by EmailSMTPSecureOptions: Google OAuth2, Office365 OAuth2 via OAuth2365GetAccessToken, or
 * credentials passed to MailKit. Attachment streams stay open until the send finishes and are
 * closed in a finally block.
 */
using System;
using System.Net;
using System.Net.Http;
using MimeKit;
using MailKit.Net.Smtp;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MailKit.Security;
using Newtonsoft.Json.Linq;
using ARM;

namespace MailServ
{
	public class Sender
    {
        // Log levels of the sending steps (WWErrors.ToConsole).
        const int WWLogMessageNormalPriority = 1, WWLogMessageDetailedPriority = 3, WWLogMessageFullPriority = 4;
        /// <summary>
        /// Holds the outcome of the last Sending call: false until a send completes and false again
        /// after any failed one.
        /// </summary>
        public bool SendingResult;
        public Sender()
        {
			SendingResult = false;
        }

        /// <summary>
        /// Gets an app-only Office365 token by posting a client_credentials form to the tenant's
        /// v2.0 token endpoint, then wraps its access_token with in_user as a SASL XOAUTH2
        /// mechanism; any failure is written to the console and yields null.
        /// </summary>
        private static async Task<SaslMechanismOAuth2> OAuth2365GetAccessToken(string in_user, string in_clientID,string in_clientSecret,string in_tenentID)
        {
            JToken token = null;

            try
            {
                HttpClient client = new HttpClient();
                // Sets the TLS version process-wide, which affects every later
                // ServicePointManager-based connection, not just this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var request = new HttpRequestMessage(HttpMethod.Post, "https://login.microsoftonline.com/"+in_tenentID+"/oauth2/v2.0/token");
                MultipartFormDataContent multiContent = new MultipartFormDataContent();

                multiContent.Add(new StringContent("client_credentials"), "grant_type");
                multiContent.Add(new StringContent("https://outlook.office365.com/.default"), "Scope");
                multiContent.Add(new StringContent(in_clientID), "client_id");
                multiContent.Add(new StringContent(in_clientSecret), "client_secret");
                request.Content = multiContent;
                var response = await client.SendAsync(request).ConfigureAwait(false);

                // A non-success status throws here and is turned into a null result by the catch
                // below.
                response.EnsureSuccessStatusCode();
                var t = await response.Content.ReadAsStringAsync();

                token = JObject.Parse(t)["access_token"];
                
                client.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            return new SaslMechanismOAuth2(in_user, token.ToString());
        }

        /// <summary>
        /// Returns the DNS domain of an SMTP host by resolving it and dropping the first label,
        /// e.g. "mail.example.com" gives "example.com"; a name without a dot, or a failed lookup,
        /// gives an empty string.
        /// </summary>
        private string GetNameServerSender(string smtpServer, int trId)
        {
            try
            {
                var hostName = Dns.GetHostEntry(smtpServer).HostName;
                var dotIndex = hostName.IndexOf(".");
                return dotIndex > 0 ? hostName.Remove(0, dotIndex + 1) : string.Empty;
            }
            catch (Exception ex)
            {
                   Common.WWErrors.ToConsole(WWLogMessageNormalPriority, trId, string.Format(ARM.Properties.CommonResource.errHostName, smtpServer, ex.Message)); //'Не возможно найти имя сервера smtp по ip адресу: {0}!
                return string.Empty;
            }
        }

        private string MakeFrom(int trId)
        {
            try
            {
                // Builds login@domain, where the domain comes from smtpDomain when smtpDomainTrue
                // is set, otherwise from the smtpServer host.
                var from = ARM.Config.Instance.smtpLogin + "@" + GetNameServerSender(ARM.Config.Instance.smtpDomainTrue ? ARM.Config.Instance.smtpDomain : ARM.Config.Instance.smtpServer, trId);

                return from.Length == (ARM.Config.Instance.smtpDomainTrue ? ARM.Config.Instance.smtpDomain : ARM.Config.Instance.smtpLogin).Length ? string.Empty : from;
            }
            catch (Exception)
            {
                Common.WWErrors.ToConsole(WWLogMessageNormalPriority, trId, ARM.Properties.CommonResource.errFormAdress); //'Не возможно сформировать FROM для транспорта!
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Resolves the SMTP server and returns either its host name or the text of its first
        /// address; lookup exceptions are not caught here.
        /// </summary>
        private string GetNameServer(string smtpServer, bool returnIP)
        {
            IPHostEntry ip = Dns.GetHostEntry(smtpServer);

            if (!returnIP)
            {
                return ip.HostName;
            }
            else
            {
                return ip.AddressList[0].ToString();
            }
        }

        /// <summary>
        /// Accepts only addresses that have a domain part, so a bare "user" fails and addr holds
        /// the parsed mailbox on success.
        /// </summary>
        public static bool CheckAddress(string email, out MailboxAddress addr)
        {
            return MailboxAddress.TryParse(new ParserOptions { AllowAddressesWithoutDomain = false }, email, out addr);
        }

        /// <summary>
        /// Runs the whole send for one task: build body, resolve sender and recipients, attach
        /// files, connect, authenticate and send. Validation and send errors return false; errors
        /// while loading attachments are rethrown.
        /// </summary>
        public async Task<bool> Sending(Common.STransportInfo transport, Common.MailTaskRecord task, string strBody, string fileName, List<string> addFiles = null)
        {
			try
			{
				Common.WWErrors.ToConsole(WWLogMessageDetailedPriority, transport.TransportId, ARM.Properties.CommonResource.logInProc + " Sending()", new object[0]);

				// 'Создаем письмо (более новый API нежели TraeningMail)
				var messageTosend = new MimeMessage();

				var sAdvert = string.Empty;

				// The advert is optional; a configured file that does not exist is only logged and
				// the letter goes out without it.
				if (!string.IsNullOrEmpty(ARM.Config.Instance.AdvertFileName))
				{
					if (File.Exists(ARM.Config.Instance.AdvertFileName))
					{
						using (var readfile = new StreamReader(ARM.Config.Instance.AdvertFileName))
						{
							sAdvert = readfile.ReadToEnd();
						}
					}
					else
					{
						Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errFileNameAd + ARM.Config.Instance.AdvertFileName); // 'Файл с текстом рекламы не найден! ';
					}
				}

				//сборка письма с вложениеесм
				var bodyBuilder = new Multipart("mixed");
				// The plain-text part is the caller's body, then the task's body text, then the
				// advert, joined with no separator.
				var mailtext = strBody + task.EmailBodyText + sAdvert;

				bodyBuilder.Add(new TextPart("plain") { Text = mailtext });

				// 'Определяем параметры письма!
				var sFrom = transport.EmailSender.Trim();

				// A blank transport sender falls back to a generated address; if that is also
				// empty the send stops with false before anything is built.
				if (string.IsNullOrEmpty(sFrom))
				{
					sFrom = MakeFrom(transport.TransportId);

					if (string.IsNullOrEmpty(sFrom))
					{
						SendingResult = false; //domain is missing
						return SendingResult;
					}
				}

				if (!CheckAddress(sFrom, out var addrFrom))
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errAdressSender + ": " + sFrom);// 'ОШИБКА! Адрес почты с которого отправляется сообщение записан неверно! '
					SendingResult = false;
					return SendingResult;
				}

				// Addrs holds every entry from the semicolon-separated list after trimming, valid
				// or not, so it can be compared with the parsed list.
				var Addrs = task.EmailAddressList?.SplitRemoveEmpty(";")?.Select(m => m.Trim())?.ToList();


				// Each invalid entry becomes null and is filtered out, so emailList holds only the
				// parsed mailboxes.
				var emailList = Addrs?.Select(m =>
				{
					if (!CheckAddress(m, out var addr))
					{
						return null;
					}

					return addr;
				})
					.Where(a => a != null)
					.ToList();

				if (Addrs == null || Addrs.Count == 0 || emailList.Count != Addrs.Count)
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errAdtessRecip + ": " + string.Join(", ", (Addrs ?? new List<string>()).Where(m => !CheckAddress(m, out var addr)).Select(a => "'" + a + "'"))); // 'ОШИБКА! Адрес почты получателя записан неверно!
					SendingResult = false;
					return SendingResult;
				}

				messageTosend.From.Add(addrFrom);
				// The first valid recipient is the only visible To address; the rest go to Bcc
				// below.
				messageTosend.To.Add(emailList.First());
				messageTosend.Subject = task.EmailSubject;

				// sTraceTo collects sender, recipients, server and login details and is written to
				// the log when a later step fails.
				var sTraceTo = string.Format("From: {0}; To: {1};", addrFrom, emailList.First());

				Common.WWErrors.ToConsole(WWLogMessageDetailedPriority, transport.TransportId, string.Format(ARM.Properties.CommonResource.logTraceProc, " Sending()", "1"));

				if (emailList.Count > 1)
				{
					messageTosend.Bcc.AddRange(emailList.Skip(1));
					sTraceTo += string.Format(" Bcc: {0};", string.Join(";", emailList.Skip(1)));
				}

				List<FileStream> files = new List<FileStream>();
				// A relative OutboxPath is taken relative to the application base directory.
				var filedir = Path.IsPathRooted(transport.OutboxPath) ? transport.OutboxPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, transport.OutboxPath);

				// Attachments are added when the content is not sent in the body, or when the
				// config asks for attachments even then.
				if (!transport.EmailInBody || ARM.Config.Instance.AddAttachmentsWhenInbody)
				{
					if (!string.IsNullOrEmpty(transport.OutboxPath))
					{
						string[] filenames = null;

						// With no fileName every file in the outbox directory is attached;
						// otherwise fileName comes first, followed by addFiles, e.g. two extra
						// files give a three-element array.
						if (string.IsNullOrEmpty(fileName))
						{
							filenames = Directory.GetFiles(filedir);
						}
						else
						{
							filenames = new string[1 + (addFiles == null ? 0 : addFiles.Count)];
							filenames[0] = fileName;

							if (addFiles != null)
							{
								for (int i = 1; i <= addFiles.Count; i++)
									filenames[i] = addFiles[i - 1];
							}
						}

						int n = 1;

						// 'Прикрепляем к письму файл то что нужно отправить
						foreach (var filename in filenames)
						{
							try
							{
								Common.WWErrors.ToConsole(WWLogMessageFullPriority, transport.TransportId, $"Atachment={n} {filename} exists={File.Exists(filename)}");
								// Files without an extension are sent as text/plain; others get
								// their type from System.Web.MimeMapping.
								var MimeType = string.IsNullOrEmpty(Path.GetExtension(filename)) ? "TEXT/PLAIN" : System.Web.MimeMapping.GetMimeMapping(filename);
								
								// Each stream stays open because MimeContent reads it only when
								// the message is written during Send; the finally block closes
								// them.
								files.Add(File.OpenRead(filename));

								var attachment = new MimePart(MimeKit.ContentType.Parse(MimeType))
								{
									Content = new MimeContent(files.Last()),
									ContentDisposition = new MimeKit.ContentDisposition("attachment"),
									ContentTransferEncoding = ContentEncoding.Base64,
									FileName = Path.GetFileName(filename)
								};

								bodyBuilder.Add(attachment);
							}
							catch (Exception ex)
							{
								// A file that cannot be opened closes the streams opened so far
								// and rethrows, so the send is not attempted with a partial
								// attachment set.
								Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errLoadFile + " " + filename, ex); // 'При загрузке файла для отправки в сообщении возникла ошибка!
								files.ForEach(f => f.Close());
								throw ex;
							}
						}
					}
				}
				Common.WWErrors.ToConsole(WWLogMessageDetailedPriority, transport.TransportId, string.Format(ARM.Properties.CommonResource.logTraceProc, " Sending()", "2"));

				try
				{
					var hostName = "";

					try
					{
						// The resolved host name goes into the trace and is used to connect when
						// SecureSocketOptions is 2; if resolution fails the configured address is
						// used instead.
						hostName = GetNameServer(transport.EmailSMTPAddress, false);
					}
					catch (Exception ex)
					{
						Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errDomenName+": " + ex.Message); // 'Не определено доменное имя SMTP-сервера!
						hostName = transport.EmailSMTPAddress;
					}

					Common.WWErrors.ToConsole(WWLogMessageDetailedPriority, transport.TransportId, string.Format(ARM.Properties.CommonResource.logTraceProc, " Sending()", "3"));

					sTraceTo += string.Format(" SMTP server: {0}; HostName: {1}; Port: {2};", transport.EmailSMTPAddress, hostName, transport.EmailSMTPPort);

					messageTosend.Body = bodyBuilder;

					Common.WWErrors.ToConsole(WWLogMessageDetailedPriority, transport.TransportId, string.Format(ARM.Properties.CommonResource.logTraceProc, " Sending()", "7"));

					using (SmtpClient smtpClient = new SmtpClient())
					{
                        // Values 5 and 6 select OAuth2 flows; any other value is cast directly to
                        // MailKit's SecureSocketOptions in the default branch.
                        switch (transport.EmailSMTPSecureOptions)
                        {
                          case 5: // https://developers.google.com/identity/sign-in/web/sign-in?#before_you_begin
                              {
                                 string[] scopes = new[] { "https://mail.google.com/" };
                                 // For Google the transport's login and password are reused as the
                                 // OAuth client id and secret.
                                 var parameters = new Google.Apis.Auth.OAuth2.ClientSecrets
                                 {
                                    ClientId = transport.EmailSMTPLogin,
                                    ClientSecret = transport.EmailSMTPPassword
                                 };

                                 // Blocks on the authorization; a token it returns that has
                                 // already expired is refreshed before connecting.
                                 var cred = Google.Apis.Auth.OAuth2.GoogleWebAuthorizationBroker.AuthorizeAsync(parameters, scopes,
                                     transport.EmailOAuth2UPN, // доступ к почтовому ящику, иначе SMTP Username and password not accepted.
                                     CancellationToken.None).Result;

                                 if (cred.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
                                    await cred.RefreshTokenAsync(CancellationToken.None);

                                 await smtpClient.ConnectAsync(transport.EmailSMTPAddress, transport.EmailSMTPPort, MailKit.Security.SecureSocketOptions.SslOnConnect);

                                 var oauth2 = new SaslMechanismOAuth2(transport.EmailOAuth2UPN, cred.Token.AccessToken);

                                 await smtpClient.AuthenticateAsync(oauth2);

                                 break;
                              }
                          case 6: // Office365 https://docs.microsoft.com/en-us/azure/active-directory/develop/v2-oauth2-auth-code-flow 
                              {
                                 // The Office365 branch blocks on the token request and connects
                                 // with SecureSocketOptions.Auto, leaving MailKit to pick SSL or
                                 // STARTTLS from the port.
                                 var oauth2 = OAuth2365GetAccessToken(transport.EmailOAuth2UPN, transport.EmailSMTPLogin, transport.EmailSMTPPassword, transport.EmailOAuth2TenantID).Result;
                                 smtpClient.Connect(transport.EmailSMTPAddress, transport.EmailSMTPPort, SecureSocketOptions.Auto);
                                 smtpClient.Authenticate(oauth2);
                              } break;
                          default:
                              {
                                 NetworkCredential networkcred;

                                 // Missing login or password gives an empty credential, and the
                                 // authentication block below is then skipped entirely.
                                 if (string.IsNullOrEmpty(transport.EmailSMTPPassword) || string.IsNullOrEmpty(transport.EmailSMTPLogin)) //поведенческий шаблон "нулевой обьект" - не нужно заморачиваться с проверкой класса на null
                                 {
                                    networkcred = new NetworkCredential();
                                 }
                                 else
                                 {
                                    networkcred = new NetworkCredential(transport.EmailSMTPLogin, transport.EmailSMTPPassword);
                                    sTraceTo += string.Format(" Login: {0};", transport.EmailSMTPLogin, transport.EmailSMTPPassword);
                                 }

                                 Common.WWErrors.ToConsole(WWLogMessageDetailedPriority, transport.TransportId, string.Format(ARM.Properties.CommonResource.logTraceProc, " Sending()", "4"));

                                 // The trimmed AD domain is written back to the transport and,
                                 // when present, is used both as the client's local domain for
                                 // HELO/EHLO and as the credential domain.
                                 var sDomain = transport.EmailSMTPADDomen?.Trim();
                                 transport.EmailSMTPADDomen = sDomain;

                                 if (!string.IsNullOrEmpty(sDomain))
                                 {
                                    smtpClient.LocalDomain = networkcred.Domain = transport.EmailSMTPADDomen;
                                    sTraceTo += string.Format(" Domain: {0};", transport.EmailSMTPADDomen);
                                 }

                                 smtpClient.CheckCertificateRevocation = false;

                                 // Removing XOAUTH2 keeps MailKit from choosing that mechanism for
                                 // password-based authentication in this branch.
                                 smtpClient.AuthenticationMechanisms.Remove("XOAUTH2");

                                 // Value 2 (SslOnConnect) connects by the resolved host name; the
                                 // other values connect by the configured address.
                                 if (transport.EmailSMTPSecureOptions == 2)
                                 {
                                    smtpClient.Connect(hostName, transport.EmailSMTPPort, (SecureSocketOptions)transport.EmailSMTPSecureOptions);
                                 }
                                 else
                                 {
                                    smtpClient.Connect(transport.EmailSMTPAddress, transport.EmailSMTPPort, (SecureSocketOptions)transport.EmailSMTPSecureOptions);
                                 }

                                 if (!string.IsNullOrEmpty(transport.EmailSMTPPassword?.Trim()))
                                 {
                                    if (!string.IsNullOrEmpty(transport.EmailSMTPLogin?.Trim()))
                                    {
                                       // NTLM is used only when the server advertises it and
                                       // EmailSMTPAuthType is 2.
                                       bool isNTLMsupported = smtpClient.AuthenticationMechanisms.Contains("NTLM") && transport.EmailSMTPAuthType == 2;

                                       if (isNTLMsupported)
                                       {
                                          sTraceTo += string.Format(" NTLM auth;");
                                       }

                                       try
                                       {
                                          // Type 0 passes the credential straight to MailKit,
                                          // which picks a mechanism the server offers.
                                          if (transport.EmailSMTPAuthType == 0)
                                          {
                                             if (isNTLMsupported)
                                             {
                                                smtpClient.Authenticate(new SaslMechanismNtlm(networkcred));
                                             }
                                             else
                                             {
                                                smtpClient.Authenticate(networkcred);
                                             }
                                          }
                                          else
                                          {
                                             // Other types map to this array at index
                                             // EmailSMTPAuthType - 1, e.g. 2 selects "NTLM"; a
                                             // value outside 1 to 5 throws and ends up in the
                                             // general catch below.
                                             string[] authMechanisms = new string[] { "Basic", "NTLM", "Digest", "Kerberos", "Negotiate" };

                                             networkcred = networkcred.GetCredential(transport.EmailSMTPAddress, transport.EmailSMTPPort, authMechanisms[transport.EmailSMTPAuthType - 1]); ;

                                             if (isNTLMsupported)
                                             {
                                                smtpClient.Authenticate(new SaslMechanismNtlm(networkcred));
                                             }
                                             else
                                             {
                                                smtpClient.Authenticate(networkcred);
                                             }
                                          }
                                       }
                                       catch (NotSupportedException ex)
                                       {
                                          Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
                                          Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ex.ToString());
                                       }
                                       catch (MailKit.ServiceNotAuthenticatedException snaex)
                                       {
                                          Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
                                          Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, snaex.ToString());
                                       }
                                    }
                                 }
                                 break;
                              }
                        }

                        // Send writes the message, reading the open attachment streams;
                        // Disconnect(true) sends QUIT before closing.
                        smtpClient.Send(messageTosend);

                        smtpClient.Disconnect(true);
					}

					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.logSendFileOk, fileName, transport.TransportName);
				}
				catch (ArgumentNullException ex)
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo + Environment.NewLine + ARM.Properties.CommonResource.errSendLetter + " " + ex); // 'При отправке сообщения сервер smtp не поддерживает SSL соединение!
					SendingResult = false;
					return SendingResult;
				}
				catch (ArgumentOutOfRangeException ex)
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errSendLetter2 + " " + ex); // 'При отправке сообщения 
					SendingResult = false;
					return SendingResult;
				}
				catch (InvalidOperationException ex)
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errSendLetter3 + " " + ex); // 'При отправке сообщения
					SendingResult = false;
					return SendingResult;
				}
				catch (IOException ex)
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errSendLetter4 + " " + ex); // 'При отправке сообщения возникла ошибка  IOException
					SendingResult = false;
					return SendingResult;
				}
				catch (Exception ex)
				{
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, sTraceTo);
					Common.WWErrors.ToConsole(WWLogMessageNormalPriority, transport.TransportId, ARM.Properties.CommonResource.errSendLetter6 + " " + ex); // при отправке письма возникла ошибка
					SendingResult = false;
					return SendingResult;
				}
				finally
				{
					// Runs on success and on every caught error, so attachment files are released
					// whichever way the send ends.
					files.ForEach(f => f.Close());
				}

				// Reached only when Send and Disconnect completed without throwing.
				SendingResult = true;
				return SendingResult;
			}
			catch (Exception e)
			{
				// Failures outside the send block, such as attachment loading, propagate to the
				// caller.
				throw e;
			}
        }
    }
}
