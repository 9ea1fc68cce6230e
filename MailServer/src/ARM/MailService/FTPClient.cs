/*
 * Uploads one local file to an FTP URL with FtpWebRequest and the given login. CallPoint reads the
 * whole file into memory, writes it to the request stream, then reads the server response. It
 * returns true only for the two listed success statuses, and logs everything else under the
 * transport id. Every exception is logged and becomes false, so callers never see an exception
 * from CallPoint.
 */
using System;
using System.IO;
using System.Net;
using Common;

namespace ARM.MailService
{
    /// <summary>
    /// Sends one file to an FTP address (ftp://host/path/name) with the transport's login.
    /// </summary>
    public class FTPClient
    {
        private readonly string url, password, user, fileName;
        private readonly int transportId;

        public FTPClient(string url, string password, string user, string fileName, int transportId)
        {
            this.url = url;
            this.password = password;
            this.user = user;
            this.fileName = fileName;
            this.transportId = transportId;
        }

        /// <summary>
        /// Uploads the file; true when the server confirms the transfer.
        /// </summary>
        public bool CallPoint()
        {
            try
            {
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(url);
                req.Method = WebRequestMethods.Ftp.UploadFile;
                req.Credentials = new NetworkCredential(user, password);
                // The whole file is read first so ContentLength can be set before the request
                // stream opens; a missing file throws and ends up as false.
                byte[] data = File.ReadAllBytes(fileName);
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
                using (FtpWebResponse resp = (FtpWebResponse)req.GetResponse())
                {
                    WWErrors.ToConsole((int)CodeOfErrors.TRAFF, transportId, "FTP: " + resp.StatusDescription);
                    // Only 226 (ClosingData) or 250 (FileActionOK) count as success; any other
                    // status is still logged at traffic level but returns false.
                    return resp.StatusCode == FtpStatusCode.ClosingData || resp.StatusCode == FtpStatusCode.FileActionOK;
                }
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole((int)CodeOfErrors.FAIL, transportId, "FTP " + url + ": " + ex.Message);
                return false;
            }
        }
    }
}
