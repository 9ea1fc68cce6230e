/*
 * Uploads a data file, and optionally a signature file, to a DataHub REST service and waits for
 * the server to finish processing it. SendData reads the API key, file paths and base URL from
 * task parameters and posts the files as multipart form data through UploadFilesToRemoteUrl. It
 * takes a result id from the JSON reply, then polls the result endpoint through SendRequest until
 * a final status, a five-minute timeout or the third failed request. On failure statuses GetError
 * fetches an XML report from a URL the server supplies. The fields authToken, fileOriginal,
 * fileSignature and UploadResult carry state between these steps, and mailerTranspId tags every
 * console log line.
 */
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ARM
{
    public class tDataHub : Transport
    {
        /// <summary>
        /// Values are explicit, so member order differs from numeric order: ERROR_NEED_RETRY is
        /// 2010 but comes after TKO_DATA_ERROR at 2230.
        /// </summary>
        private enum eXMLErrors
        {
            INCORRECT_FILE_EXTENSION = 2200,
            INCORRECT_FILE_INNER_DATA = 2210,
            INCORRECT_FILE_SHEET_NAME = 2220,
            TKO_DATA_ERROR = 2230,
            ERROR_NEED_RETRY = 2010,
            VALUE_NOT_ADDED = 2020,
            INVALID_DATA = 2500,
            EMPTY_VALUE = 2510,
            FORMAT_DATE = 2520,
            NOT_VALID_FORMAT_SNAPSHOTDATE = 2530,
            SNAPSHOTDATE_GREATER_THEN_CURRENT_DATE = 2540,
            SNAPSHOTDATE_OLDER_THEN_IN_DB = 2541,
            VALIDITY_FROM_GREATER_THEN_CURRENT_DATE = 2550,
            VALIDITY_TO_GREATER_THEN_CURRENT_DATE_PON = 2560,
            NOT_ALLOWED_DATA = 2570,
            LIMIT_CHARACTERS = 2580,
            VALIDATE_GEOCOORDINATE = 2590,
            RELATION_IN_EIC_AND_PARTY_REGISTER = 2600,
            INCORRECT_EIC_CODE = 2610,
            COMPANY_HAS_END_REGISTRY_DATE = 2620,
            NO_COMPANY_IN_CURRENT_ROLE = 2630,
            INCORRECT_COMPANY_NAME = 2640,
            NOT_VALID_SYSTEM_COORDINATE = 2650,
            OLD_INFORMATION = 2660,
            NOT_ALLOWED_EMPTY_DATA = 2670,
            TKO_NOT_IN_OUR_SYSTEM = 2680,
            TKO_NOT_IN_LIO = 2690,
            TKO_NOT_IN_YOUR_METERING_AREA = 2700,
            FAILOVER_VALUE_SAVED = 2710,
            VALUE_NOT_SAVED = 2720,
            FAILED_BY_CONCURRENT_PROCESS = 2730,
            FAILED_BY_TECH_REASON = 2731,
            COULD_NOT_VALIDATE_DATA = 3011,
            TKO_DATA_UPDATED_SUCCESSFULLY = 1000,
            KO_DATA_LOADED_SUCCESSFULLY = 1010,
            FAILOVER_VALUE_SAVED2 = 3010,
        }

        /// <summary>
        /// Names must match the server's status strings exactly, because SendData maps them with
        /// Enum.TryParse, which is case-sensitive by default; a string with no match ends polling
        /// with an "Unknown transaction status" error.
        /// </summary>
        private enum eTransactionStatus
        {
            DONE,
            PARTIALLY_DONE,
            NEW,
            IN_PROCESS,
            IN_PROGRESS,
            FAILED,
            BAD_SIGNATURE,
            SIGNATURE_SIZE_LIMIT,
            SIGNATURE_NOT_MATCH_PROFILE,
            INVALID_FILE_TYPE,
            NO_DATA_FILE,
            VALIDATION_FAILED,
            SIGNATURE_ERROR
        }

        /// <summary>
        /// Added to the trimmed base URL, so a base of .../v1/mms/ gives an upload address of
        /// .../v1/mms/upload/xml.
        /// </summary>
        private static string apiPostData = "/upload/xml";
        /// <summary>
        /// Followed by the id from the upload reply to form the polling path, for example
        /// /result/abc.
        /// </summary>
        private static string apiGetResult = "/result/";
        private const string apiMMS = "mms";
        private const string apiDKO = "gts";
        private const string apiStatus = "status";

        /// <summary>
        /// SendData replaces this with the DH_URL parameter and fails when that parameter is empty,
        /// so requests never use this default.
        /// </summary>
        private string apiUrl = "https://datahub.ua.energy/api/v1/";
        private string authToken;
        private string fileOriginal;
        private string fileSignature;
        private int signId;
        /// <summary>
        /// Used by SendRequest for both the connect and the read/write timeout, in milliseconds;
        /// the upload request does not use it.
        /// </summary>
        private int ReadTimeout = Config.Instance.DataHubTimeout;
        private string UploadResult;
        /// <summary>
        /// When true, URLs, bodies and replies are written to the console, and the raw reply is
        /// left out of the "Incorrect answer" error text; nothing in this class changes it.
        /// </summary>
        private bool useDump = true;
        private int mailerTranspId = -1;

        /// <summary>
        /// Only when dm is null does this constructor set the type, name and direction, create a
        /// fallback ParentTask with an empty parameter map, and parse the id; with a non-null dm it
        /// adds nothing to the base constructor.
        /// </summary>
        public tDataHub(DM dm, object idTr, bool isNew = false) : base(dm, idTr, isNew)
        {
            if (dm == null)
            {
                TransportType = eTransportType.DataHub;
                Name = "DataHub";
                Direction = eDirection.OUT;
                if (ParentTask == null)
                {
                    ParentTask = new ExecPoint(true);
                    ParentTask.Params = new Dictionary<string, string>();
                }
                // int.TryParse writes 0 on failure, so a non-numeric id turns the -1 default into
                // 0.
                if (idTr != null)
                    int.TryParse(idTr.ToString(), out mailerTranspId);
            }
        }

        /// <summary>
        /// Returns true only for a DONE or PARTIALLY_DONE status; every other path returns false
        /// with err describing the cause.
        /// </summary>
        public override bool SendData(out string err)
        {
            eTransactionStatus status = default(eTransactionStatus);
            if (ParentTask == null)
            {
                err = "ParentTask is not defined!";
                return false;
            }

            try
            {
                // Values already held in fields are reused, so a later call on the same instance
                // keeps the first key and file paths; the key comes from this transport's
                // parameters, the file from the parent task's.
                if (string.IsNullOrEmpty(authToken)) authToken = GetParam("DH_ApiKey");
                if (string.IsNullOrEmpty(fileOriginal)) fileOriginal = ParentTask.GetParam("DH_DataFile");
                if (!System.IO.File.Exists(fileOriginal)) throw new Exception("File not found :" + fileOriginal);

                // The signature file is required only when USE_SIGN is set; without it
                // fileSignature stays empty and is not uploaded.
                if (ParentTask.IsBoolParam("USE_SIGN", false))
                {
                    int.TryParse(ParentTask.GetParam("SIGN_ID", "0"), out signId);
                    if (string.IsNullOrEmpty(fileSignature)) fileSignature = ParentTask.GetParam("DH_SignFile");
                    if (!File.Exists(fileSignature)) throw new Exception("File not found :" + fileSignature);
                }

                string url = GetParam("DH_URL");
                if (!string.IsNullOrEmpty(url))
                {
                    apiUrl = url;
                    if (apiUrl.TrimEnd('/').EndsWith("/v1")) apiUrl = apiUrl.TrimEnd('/') + "/" + apiMMS + "/";
                }
                else
                    throw new Exception("Url is not defined");
            }
            catch (Exception e)
            {
                err = e.Message;
                return false;
            }

            if (ParentTask.TaskType == eTaskType.DataHub)
            {
                // ServicePointManager settings are process-wide, so this also applies to other
                // HttpWebRequest and WebClient calls in the same process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                err = "Unknown error";
                var files = new List<KeyValuePair<string, string>>();
                if (!string.IsNullOrEmpty(fileOriginal)) files.Add(new KeyValuePair<string, string>("files_original", fileOriginal));
                // Both parts use the form field name files_original, with the signature file after
                // the data file.
                if (!string.IsNullOrEmpty(fileSignature)) files.Add(new KeyValuePair<string, string>("files_original", fileSignature));

                string _apiUrl = apiUrl.TrimEnd('/') + apiPostData;

                if (UploadFilesToRemoteUrl(_apiUrl, authToken, files, out UploadResult))
                {
                    // A reply that starts with an HTML tag is rejected before JSON parsing is
                    // tried.
                    if (UploadResult.StartsWith("<html>"))
                    {
                        err = "Received HTML answer but JSON was expected";
                        return false;
                    }

                    dynamic res;
                    try
                    {
                        res = Newtonsoft.Json.JsonConvert.DeserializeObject(UploadResult);
                        // UploadResult is replaced with an indented copy of the parsed JSON.
                        UploadResult = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);
                    }
                    catch
                    {
                        err = "Incorrect answer";
                        if (!useDump) err += ": " + UploadResult;
                        return false;
                    }
                    

                    string download_url = null;
                    // The reply must be a JSON array whose first element has a status field and
                    // maps the uploaded file's name to the result id; for example
                    // [{"status":"ok","data.xml":"abc"}] gives download_url "abc".
                    if (res is Newtonsoft.Json.Linq.JArray && res[0][apiStatus] != null)
                    {
                        var file = res[0][Path.GetFileName(fileOriginal)];
                        if (file == null)
                        {
                            if (res["detail"] != null)
                                err = res["detail"];
                            else
                                err = "Incorrect answer";

                            return false;
                        }

                        download_url = file.Value.ToString();
                    }
                    else
                    {
                        // A JSON object with a detail field passes that text back as the error.
                        if (res is Newtonsoft.Json.Linq.JObject && res["detail"] != null)
                            err = res["detail"];
                        else
                            err = "Incorrect answer";

                        return false;
                    }
                        
                    string stId;
                    DateTime startTime = DateTime.Now;
                    // Waits two seconds before the first poll; the loop runs only while the parent
                    // task is running, so stopping the task ends polling and the method returns
                    // false with the current err.
                    Thread.Sleep(2000);
                    // Counts failed poll requests and is never reset, so three failures in total,
                    // not three in a row, end polling.
                    int attempts = 0;
                    while (ParentTask.IsRunning)
                    {
                        if (SendRequest(apiUrl, apiGetResult + download_url, "GET", "", useDump, out stId))
                        {
                            if (useDump) WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "R<- " + stId);

                            try
                            {
                                res = Newtonsoft.Json.JsonConvert.DeserializeObject(stId);
                            }
                            catch
                            {
                                err = "Incorrect answer";
                                return false;
                            }
                            // A reply without a status field skips the switch and goes straight to
                            // the timeout check and the wait.
                            if (res[apiStatus] != null)
                            {
                                var statusValue = res[apiStatus].ToString();
                                // This URL points to the error report that GetError loads; it is
                                // empty when the reply has none.
                                string err_url = res["download_url"] != null ? res["download_url"]?.ToString() : "";
                                try
                                {
                                    // For any status except NEW the first return code becomes err,
                                    // so a loop ended by a stopped task still reports it; a
                                    // missing or malformed array is ignored here.
                                    if (statusValue != "NEW" && res["return_codes"] != null)
                                        err = res["return_codes"][0].ToString();
                                }
                                catch { }

                                if (Enum.TryParse<eTransactionStatus>(statusValue, out status))
                                {
                                    if (useDump) WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "Get transaction status = '{0}'", statusValue);

                                    // NEW, IN_PROCESS and IN_PROGRESS leave the switch and keep
                                    // polling; DONE and PARTIALLY_DONE count as success.
                                    switch (status)
                                    {
                                        case eTransactionStatus.NEW:
                                        case eTransactionStatus.IN_PROCESS:
                                        case eTransactionStatus.IN_PROGRESS:
                                            break;

                                        case eTransactionStatus.DONE:
                                        case eTransactionStatus.PARTIALLY_DONE:
                                            return true;

                                        case eTransactionStatus.VALIDATION_FAILED:
                                        case eTransactionStatus.FAILED:
                                        case eTransactionStatus.SIGNATURE_ERROR:
                                            // The XML report becomes err when it can be downloaded
                                            // and parsed; otherwise err names the status.
                                            if (!GetError(err_url, out err))
                                                err = "Transaction status=" + statusValue;

                                            return false;

                                        // Remaining statuses such as BAD_SIGNATURE or NO_DATA_FILE
                                        // are handled like failures.
                                        default:
                                            if (!GetError(err_url, out err))
                                                err = "Transaction status=" + statusValue;

                                            return false;
                                    }
                                }
                                else
                                {
                                    err = "Unknown transaction status=" + statusValue;
                                    if (useDump) WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, err);
                                    return false;
                                }
                            }

                            // Measured from before the two-second sleep; once more than five
                            // minutes have passed the method gives up.
                            if ((DateTime.Now - startTime).TotalMinutes > 5)
                            {
                                err = "Transaction status timeout (waiting more then 5 min)";
                                if (useDump) WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, err);
                                return false;
                            }

                            // Sleeps 500 ms eleven times, for j from 0 through 10, about 5.5
                            // seconds between polls, checking IsRunning before each sleep so a
                            // stop is noticed within half a second.
                            for (int j = 0, timeoutMulti = 10; j <= timeoutMulti; j++)
                            {
                                if (!ParentTask.IsRunning) break;
                                Thread.Sleep(500);
                            }
                        }
                        else
                        {
                            attempts++;
                            // A failed request is retried at once with no wait; on the third
                            // failure err holds the exception message from SendRequest.
                            if (attempts < 3) continue;
                            err = stId;
                            return false;
                        }
                    }

                }
                else
                {
                    // UploadResult holds the server's error body or the exception text from
                    // UploadFilesToRemoteUrl.
                    err = UploadResult;
                    return false;
                }
                // Reached when polling stops because the task is no longer running; err is then
                // "Unknown error" or the last return code.
                return false;
            }
            err = $"Sending for the task type {ParentTask.TaskType} is not implemented!";
            return false;
        }



        /// <summary>
        /// Hands the work to Transport.ReceiveData.
        /// </summary>
        public override bool ReceiveData(out string err)
        {
            return base.ReceiveData(out err);
        }

        /// <summary>
        /// Joins the trimmed base and func, so func must start with a slash: base .../mms/ and
        /// /result/abc give .../mms/result/abc. Returns true with the body of any successful
        /// response, and false with the exception message on any error.
        /// </summary>
        private bool SendRequest(string _apiUrl, string func, string method, string bodyParam, bool useDump, out string result)
        {
            var url = $"{_apiUrl.TrimEnd('/')}{func}";
            try
            {
                if (useDump)
                {
                    WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "S-> " + url);
                }

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = ReadTimeout;
                request.ReadWriteTimeout = ReadTimeout;
                request.Method = method;
                request.Host = new Uri(_apiUrl).Host;
                // A POST with no body sends an empty JSON object; its ContentLength counts
                // characters, which equals bytes for this ASCII text.
                if (method == "POST" && string.IsNullOrEmpty(bodyParam))
                {
                    bodyParam = "{}";
                    request.ContentLength = bodyParam.Length;
                }

                if (!string.IsNullOrEmpty(authToken))
                {
                    request.Headers.Add("x-api-key", authToken);
                }

                if (method == "POST")
                {
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        streamWriter.Write(bodyParam);
                        if (useDump && bodyParam != "{}") WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, bodyParam);
                    }
                }

                // GetResponse throws a WebException for error HTTP statuses, so those reach the
                // catch and count as failed attempts in SendData.
                using (var httpResponse = (HttpWebResponse)request.GetResponse())
                {
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    result = streamReader.ReadToEnd();
                }

                return true;
            }
            catch (Exception e)
            {
                WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "SendRequest exception: {0}", e);
                result = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds the whole multipart body in memory, then writes it in one go with an exact
        /// ContentLength. Returns true with the response body; false with the error body on an HTTP
        /// error that has one, or with the exception text on other errors.
        /// </summary>
        public bool UploadFilesToRemoteUrl(string url, string authToken, List<KeyValuePair<string, string>> files, out string result)
        {
            result = "Unknown";
            try
            {
                if (useDump && files.Count > 0)
                {
                    WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "Try to send files {0} to {1}",
                        string.Join(";", files.Select(x => Path.GetFileName(x.Value))),
                        url
                    );
                }

                // new unique boundary for every 
                var boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Method = "POST";
                request.KeepAlive = false;
                request.Headers.Add("x-api-key", authToken);
                request.Host = new Uri(url).Host;
                Stream memStream = new System.IO.MemoryStream();
                // Each part starts with CRLF, two dashes and the boundary; the closing marker adds
                // two trailing dashes.
                var boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
                var endBoundaryBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--");

                var headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
                                     "Content-Type: application/octet-stream\r\n\r\n";

                foreach (var f in files)
                {
                    memStream.Write(boundarybytes, 0, boundarybytes.Length);

                    // write file headers
                    var header = string.Format(headerTemplate, f.Key, Path.GetFileName(f.Value));
                    // The header is UTF-8 so non-ASCII file names keep their bytes, while the
                    // boundary lines are ASCII.
                    var headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                    memStream.Write(headerbytes, 0, headerbytes.Length);

                    // Files are copied in 1 KB chunks into the memory buffer, so memory use grows
                    // with the total file size.
                    using (var fileStream = new FileStream(f.Value, FileMode.Open, FileAccess.Read))
                    {
                        // write the file
                        var buffer = new byte[1024];
                        int bytesRead;
                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            memStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }

                // write the closing boundary to request
                memStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
                // Must be set before GetRequestStream is called; it is the full buffered length.
                request.ContentLength = memStream.Length;

                // send the request
                using (Stream requestStream = request.GetRequestStream())
                {
                    memStream.Position = 0;
                    byte[] tempBuffer = new byte[memStream.Length];
                    memStream.Read(tempBuffer, 0, tempBuffer.Length);
                    memStream.Close();
                    requestStream.Write(tempBuffer, 0, tempBuffer.Length);
                }

                using (var response = request.GetResponse())
                {
                    var reader = new StreamReader(response.GetResponseStream());
                    result = reader.ReadToEnd();
                    if (useDump)
                    {
                        WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "R<- " + result);
                    }
                    return true;
                }
            }
            catch (WebException wEx)
            {
                // Only a WebException that carries a response returns here; without one the method
                // falls through and returns false with result still "Unknown".
                if (wEx.Response != null)
                {
                    var reader = new StreamReader(wEx.Response.GetResponseStream());
                    result = reader.ReadToEnd();
                    if (useDump)
                    {
                        WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "WebException: {0}", result);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                result = ex.Message + " " + ex.InnerException?.Message ?? "";
                if (useDump)
                {
                    WWErrors.ToConsole(eErrorLevels.Info.AsInt(), mailerTranspId, "Exception: {0}", result);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the report downloads and parses as XML, with the raw text as err;
        /// an empty URL, a failed download or non-XML content returns false with err empty, so the
        /// caller writes its own message.
        /// </summary>
        private bool GetError(string download_url, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(download_url)) return false;

            try
            {
                using (var webClient = new WebClient())
                {
                    string result = webClient.DownloadString(download_url);
                    var doc = new XmlDocument();

                    doc.LoadXml(result);
                    err = result;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
