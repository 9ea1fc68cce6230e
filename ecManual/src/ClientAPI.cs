/*
 * Talks to a JSON REST API under the given base URL plus "/v1/" and keeps the request body
 * templates and field-name lists used to build query filters. GetToken posts the user name and
 * password to "login" through SendRequest in auth mode, so no Authorization header is sent and the
 * password is masked in the dump. The returned token is kept in access_token, and SendRequest adds
 * it as a bearer header to every later non-auth request. IsConnected only checks that a token is
 * held. The deprecated Connect, Login and Logout make no network calls, and Logout only clears the
 * token.
 */
using ElgamaDC;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using ARM.Properties;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ARM
{
  public partial class ClientAPI
  {
    public const string cCompleted = "completed";
    public const string cExcluded = "excluded";
    public const string cError = "error";
    public const string cError2 = "finished with error";    
    public const string cConnected = "connected";
    public const string cDisconnected = "disconnected";

    private string apiUrl;
    public string ErrMessage;
    public ecLogger logger;
    private string access_token;

    private const string cPOST = "POST";
    private const string cGET = "GET";
    private const string cJsonDt = "yyyy-MM-dd HH:mm:ss";

    private const double tokW = 1000;
    int cOffset;
    const int cLimit = 100;

    /// <summary>
    /// When set, and a logger is present, SendRequest logs each URL and body with "S-&gt;" and each
    /// response with "R&lt;-".
    /// </summary>
    private bool useDump;
    /// <summary>
    /// Used for both Timeout and ReadWriteTimeout of every request, in milliseconds.
    /// </summary>
    private int ReadTimeout;
      
    public List<Channel> Channels;
    Dictionary<int, string> mtypes;


    /// <summary>
    /// Uppercase words such as OFFSET, LIMIT, DT_START, METER_LN and OBIS_CODES are not valid JSON
    /// as they stand and must be replaced before sending. The single quotes become double quotes in
    /// SendRequest.
    /// </summary>
    string cAuRequest =
     @"{
'filters':{
'offset':OFFSET,
'limit':LIMIT,
'order':'logical_device_name',
'where':{'date_time':{'gte':'DT_START'}METER_LN},
'fields':[
'logical_device_name',
'date_time',
OBIS_CODES
]}}";
    string[] auObis = { "o_15_8_0", "o_15_8_1", "o_15_8_2", "o_15_8_3",
      "o_1_8_0", "o_1_8_1", "o_1_8_2", "o_1_8_3", 
      "o_2_8_0", "o_2_8_1", "o_2_8_2", "o_2_8_3", 
      "o_3_8_0", "o_3_8_1", "o_3_8_2", "o_3_8_3", 
      "o_4_8_0", "o_4_8_1", "o_4_8_2", "o_4_8_3" };

    string cProfileReq =
     @"{
'filters':{
'offset':OFFSET,
'limit':LIMIT,
'order':'logical_device_name',
'where':{'date_time':{'gte':'DT_START'}METER_LN},
'fields':[
'logical_device_name',
'date_time',
'dst',
'period', 
OBIS_CODES
]}}";   

    string[] lpObis = { 
      "o_15_4_0",
      "o_1_4_0", "o_2_4_0", "o_3_4_0", "o_4_4_0",
      "o_15_5_0",
      "o_1_5_0", "o_2_5_0", "o_5_5_0", "o_6_5_0", "o_7_5_0", "o_8_5_0",
      "o_1_29_0", "o_2_29_0",
      "o_5_29_0", "o_6_29_0", "o_7_29_0", "o_8_29_0",
      "o_15_8_0", "o_1_8_0", "o_2_8_0", "o_3_8_0", "o_4_8_0",
      "o_5_8_0", "o_6_8_0", "o_7_8_0", "o_8_8_0"
    };      

    string cQualityReq =
     @"{
'filters':{
'offset':OFFSET,
'limit':LIMIT,
'order':'logical_device_name',
'where':{'date_time':{'gte':'DT_START'}METER_LN},
'fields':[
'logical_device_name',
'date_time',
OBIS_CODES
]}}";
    
    string[] qpObis = { 
      "o_14_7_0", "o_15_7_0", "o_16_7_0", "o_21_7_0",
      "o_31_7_0", "o_32_7_0", "o_33_7_0", "o_41_7_0",
      "o_51_7_0", "o_52_7_0", "o_53_7_0", "o_56_7_0",
      "o_61_7_0", "o_62_7_0", "o_63_7_0", "o_64_7_0",
      "o_71_7_0", "o_72_7_0", "o_73_7_0", "o_76_7_0",
      "o_32_24_0", "o_52_24_0", "o_72_24_0",
      "o_31_24_0", "o_51_24_0", "o_71_24_0",
      "o_1_24_0", "o_15_24_0"
    };      

    string[] qpGrObis = { 
      "o_13_25_0", "o_33_25_0", "o_53_25_0", "o_73_25_0",
      "o_12_25_0", "o_32_25_0", "o_52_25_0", "o_72_25_0",
      "o_11_25_0", "o_31_25_0", "o_51_25_0", "o_71_25_0",
      "o_1_25_0", "o_2_25_0", "o_3_25_0", "o_4_25_0",
      "o_12_25_124", "o_32_25_124", "o_52_25_124", "o_72_25_124"
    };

    string cAllEventsReq =
     @"{
'filters':{
'offset':OFFSET,
'limit':LIMIT,
'order':'logical_device_name',
'where':{'date_time':{'gte':'DT_START'}METER_LN},
'fields':[
'logical_device_name',
'date_time',
'event_code'
]}}";

    string cMeterEventsReq =
     @"{
'filters':{
'offset':OFFSET,
'limit':LIMIT,
'order':'date_time',
'where':{'date_time':{'gte':'DT_START'}METER_LN},
'fields':[
'date_time',
'event_code'
]}}";



    int sleepNext = (10 * 1000);
    int totalWaitSec = (2 * 60 * 60);

    public ClientAPI(string _url, bool _useDump, int readTm, ecLogger logger = null)
    {
      apiUrl = _url + "/v1/";
      useDump = _useDump;
      ReadTimeout = readTm;
      this.logger = logger;

      // ServicePointManager is process-wide, so these protocols and the callback apply to every
      // HttpWebRequest in the process. Each construction adds one more callback with +=, and it
      // accepts a certificate only when there are no policy errors.
      ServicePointManager.SecurityProtocol =
          SecurityProtocolType.Ssl3 |
          SecurityProtocolType.Tls |
          SecurityProtocolType.Tls11 |
          SecurityProtocolType.Tls12;
      ServicePointManager.ServerCertificateValidationCallback += delegate (
        object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate cert,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
    }

    /// <summary>
    /// Returns true with the response body. On failure it returns false, with the server's error
    /// body when there is one and otherwise the exception message.
    /// </summary>
    private bool SendRequest(string url_, string func, string method, string bodyParam, out string result, bool auth = false)
    {
      // Exactly one slash joins the parts, whether or not url_ ends or func starts with one.
      string full_uri = string.Format("{0}{1}{2}", url_.TrimEnd('/'), '/', func.TrimStart('/'));
      try
      {
        if (useDump && logger != null) logger.ToLog("S-> " + full_uri);
        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(full_uri);
        request.Timeout = ReadTimeout;
        request.ReadWriteTimeout = ReadTimeout;
        request.Method = method;
        request.ContentType = "application/json";
        request.Accept = "application/json";
        // Login requests carry no bearer header, even when an old token is still held.
        if (!auth && !string.IsNullOrEmpty(access_token))
          request.Headers.Add("Authorization", "Bearer " + access_token);

        request.Host = new Uri(full_uri).Host;

        if (request.Method == cPOST)
        {
          // An empty POST body is sent as "{}". Every single quote is then turned into a double
          // quote.
          if (string.IsNullOrEmpty(bodyParam)) bodyParam = "{}";
          bodyParam = bodyParam.Replace('\'', '"');

          if (useDump && logger != null)
          {
            if (!auth) logger.ToLog("S-> " + bodyParam.Replace("\r", "").Replace("\n", ""));
            else
            {
              // Only the dump copy is masked; the real body still carries the password.
              string p = Regex.Replace(bodyParam, "\"password\"\\s*:\\s*\"(.*?)\"", "\"password\":\"***\"");
              logger.ToLog("S-> " + p);
            }
          }

          // StreamWriter writes UTF-8 by default, so this byte count matches what is sent even for
          // non-ASCII text.
          request.ContentLength = Encoding.UTF8.GetByteCount(bodyParam);
          using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
          {
            writer.Write(bodyParam);
          }
        }

        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        {
          StreamReader reader = new StreamReader(response.GetResponseStream());       
          result = reader.ReadToEnd();
        }        

        if (useDump && logger != null) logger.ToLog("R<- " + result);

        return true;
      }
      catch (WebException ex)
      {
        // HTTP error statuses arrive here with a response, so the server's error text is returned
        // to the caller.
        if (ex.Response != null)
        {
          using (var stream = ex.Response.GetResponseStream())
          using (var reader = new StreamReader(stream))
          {
            result = reader.ReadToEnd();
          }
        }
        else
          result = ex.Message;
        return false;
      }
      catch (System.Exception ex)
      {
        // Only non-web failures are logged as errors; web errors are left for the caller to
        // report.
        if (useDump && logger != null) logger.ToLogError(CommonResource.cReadError + " " + ex.Message);
        result = ex.Message;
        return false;
      }
    }

    public bool GetToken(string userpwd, out string err)
    {
      try
      {
        // Cleared first so that any failed login leaves IsConnected false.
        access_token = null;

        if (string.IsNullOrEmpty(userpwd)) { err = "User;Password is not defined in EnergoCenter"; return false; }
        // Accepts "name;secret" or "name secret". Empty entries are dropped, so "a;;b" gives two
        // parts, and any parts beyond the second are ignored.
        string[] userpwds = userpwd.Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (userpwds.Length <= 1) { err = "User or Password is not defined in EnergoCenter"; return false; }

        string s;
        dynamic r = null;
        string body = JsonConvert.SerializeObject(new { name = userpwds[0], password = userpwds[1] },
          new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });

        if (SendRequest(apiUrl, "login", cPOST, body, out s, true))
        {
          try
          {
            r = Newtonsoft.Json.JsonConvert.DeserializeObject(s);
          }
          catch { r = null; };

          // The token is read from a top-level "token" property. Any unparsable response leaves
          // the token null.
          if (r != null && r["token"] != null) access_token = r["token"].ToString();
        }
        // err gets the raw response body even on success, and the return value alone tells the
        // outcome.
        err = s;
        return !string.IsNullOrEmpty(access_token);
      }
      catch (Exception ex)
      {
        access_token = null;
        err = ex.Message;
        if (useDump && logger != null) logger.ToLogError("Get token exception: {0}", ex.Message);
        return false;
      }
    }

    public bool IsConnected()
    {
      // Checks only that a token is held, not whether the server still accepts it.
      return !string.IsNullOrEmpty(access_token);
    }

    [Obsolete("Method is deprecated")]
    public bool Connect(string ipAddr, int ipPort, cUserData usr = null)
    {
      return true;
    }

    [Obsolete("Method is deprecated")]
    public bool? Login(cUserData usr)
    {
      return true;
    }

    [Obsolete("Method is deprecated")]
    public bool? Logout()
    {
      // Nothing is sent to the server. The token is only forgotten locally.
      access_token = null;
      return true;
    }

  }
  
}
