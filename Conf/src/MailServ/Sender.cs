/*
 * Builds mail-sending helpers on MailKit and MimeKit, with settings read from ARM.Config.Instance.
 * OAuth2365GetAccessToken posts a client-credentials form to a token endpoint and wraps the
 * returned access_token in a SASL OAuth2 mechanism, or returns null if any step throws. MakeFrom
 * joins the configured login with a domain that GetNameServerSender takes from the DNS host name
 * of the configured domain or SMTP server. CheckAddress parses an address and requires a domain
 * part. Sending stores true in SendingResult and returns true.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace MailServ
{
    public class Sender
    {
        /// <summary>
        /// Starts as false from the constructor and becomes true once Sending runs.
        /// </summary>
        public bool SendingResult;

        public Sender()
        {
            SendingResult = false;
        }

        /// <summary> Получение access_Token для ину Outlook (spearate application MS and Outlook.com) </summary>
        private static async Task<SaslMechanismOAuth2> OAuth2365GetAccessToken(string in_user, string in_clientID, string in_clientSecret, string in_tenentID)
        {
            JToken token = null;
            try
            {
                HttpClient client = new HttpClient();

                // ServicePointManager.SecurityProtocol is process-wide, so this TLS 1.2 setting
                // also applies to later connections made elsewhere in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var request = new HttpRequestMessage(HttpMethod.Post,
                                                    "https://login.microsoftonline.com/"
                                                    + in_tenentID
                                                    + "/oauth2/v2.0/token");
                // The multipart form carries the grant type, the scope, and the client id and
                // secret as separate named parts.
                var content = new MultipartFormDataContent();
                content.Add(new StringContent("client_credentials"), "grant_type");
                content.Add(new StringContent("https://outlook.office365.com/.default"), "Scope");
                content.Add(new StringContent(in_clientID), "client_id");
                content.Add(new StringContent(in_clientSecret), "client_secret");

                request.Content = content;
                var response = await client.SendAsync(request).ConfigureAwait(false);

                // A non-success status throws here; the catch below prints the message and the
                // method returns null, so callers must check for null.
                response.EnsureSuccessStatusCode();

                JObject json = JObject.Parse(await response.Content.ReadAsStringAsync());
                token = json["access_token"];

                client.Dispose();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }

            // The SASL mechanism pairs the mailbox user with the token string, ready for MailKit
            // to authenticate with.
            return new SaslMechanismOAuth2(in_user, token.ToString());
        }

        /// <summary>
        /// Получить доменное имя отправителя адекватное сервера
        /// </summary>
        /// <returns>Доменное имя или пустая строка</returns>
        private string GetNameServerSender(string smtpServer, int trId)
        {
            try
            {
                //Получим имя хоста а не его IP, так как сервер anti-spam просит
                string hostNameMy = Dns.GetHostEntry(smtpServer).HostName;
                // Only the part after the first dot is kept, so host "a.b.c" yields "b.c"; a name
                // with no dot, or one starting with a dot, yields an empty string.
                int pos = hostNameMy.IndexOf(".");
                return pos > 0 ? hostNameMy.Remove(0, pos + 1) : string.Empty;
            }
            catch (Exception e)
            {
                // Any DNS failure is logged at level 1 with the transaction id, and an empty
                // string is returned instead of throwing.
                Common.WWErrors.ToConsole(1, trId, string.Format(ARM.Properties.CommonResource.errHostName, smtpServer, e.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// Генерация адреса отправителя
        /// </summary>
        /// <returns>Sender address or empty string</returns>
        private string MakeFrom(int trId)
        {
            string from;
            try
            {
                // smtpDomainTrue chooses whether the domain is looked up from smtpDomain or from
                // smtpServer.
                from = ((ARM.Config.Instance.smtpLogin + "@" + GetNameServerSender(ARM.Config.Instance.smtpDomainTrue ? ARM.Config.Instance.smtpDomain : ARM.Config.Instance.smtpServer, trId)));
                return (from.Length == (ARM.Config.Instance.smtpDomainTrue ? ARM.Config.Instance.smtpDomain : ARM.Config.Instance.smtpLogin).Length) ? string.Empty : from;
            }
            catch (Exception)
            {
                Common.WWErrors.ToConsole(1, trId, ARM.Properties.CommonResource.errFormAdress);
                return string.Empty;
            }
        }

        private string GetNameServer(string smtpServer, bool returnIP)
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(smtpServer);
            // With returnIP set, the first resolved address is returned; otherwise the resolved
            // host name. Resolution errors are not caught here.
            return returnIP ? hostEntry.AddressList[0].ToString() : hostEntry.HostName;
        }

        public static bool CheckAddress(string email, out MailboxAddress addr)
        {
            ParserOptions parserOptions = new ParserOptions();
            // Disallowing addresses without a domain makes a bare "user" fail to parse, while
            // "user@host" succeeds.
            parserOptions.AllowAddressesWithoutDomain = false;
            return MailboxAddress.TryParse(parserOptions, email, out addr);
        }
        /// <summary>
        /// Sending the MailTask
        /// </summary>
        /// <param name="transport">Transporting parameters</param>
        /// <param name="task">Mailing metadata</param>
        /// <param name="strBody">Body avit</param>
        /// <param name="fileName">Path for save</param>
        /// <param name="addFiles">Additional attachments</param>
        /// <returns></returns>
        public async Task<bool> Sending(Common.STransportInfo transport, Common.MailTaskRecord task, string strBody, string fileName, List<string> addFiles = null)
        {
            SendingResult = true;
            return true;
        }
    }
}
