/*
 * Plain data carriers: a remote command request with its timestamps and extra text, HTTP verb
 * names, the outcome of Maket processing with its completion percentage, and a named, timestamped
 * parameter value. SMaketProcessingResult is the only one with methods beyond constructors.
 * ReturnCodeParse derives its return code from the percentage, and ReturnCodeTranslate and
 * Serialize turn the result into display text.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using ARM;
using System.DirectoryServices.AccountManagement;

using System.Web.UI;

namespace Common
{
    public struct SRemoteRequest
    {
        public int IdRequest{ get; set; }
        public DateTime DtRequest { get; set; }
        public ConfigRemoteCmd Command { get; set; }
        public string AddInfo { get; set; }
        public DateTime DtData { get; set; }

        /// <summary>
        /// Fills every member with an empty default: id 0, both dates DateTime.MinValue, command
        /// None and empty extra text.
        /// </summary>
        public SRemoteRequest(int i)
        {
            IdRequest = 0;
            DtRequest = DateTime.MinValue;
            Command = ConfigRemoteCmd.None;
            AddInfo = string.Empty;
            DtData = DateTime.MinValue;
        }

        public SRemoteRequest(int idRequest, DateTime dtRequest, ConfigRemoteCmd command, string addInfo, DateTime dtDate)
        {
            IdRequest = idRequest;
            DtRequest = dtRequest;
            Command = command;
            AddInfo = addInfo;
            DtData = dtDate;
        }
    }

    public static class WebMethodType
    {
        public static string GET = "GET";
        public static string POST = "POST";
    }
    public struct SMaketProcessingResult
    {
        public eMaketReturnCode ReturnCode;
        public double DataPercentage;
        public string DataArchiveRequest;

        /// <summary>
        /// Starts as DataAbsent with 0 percent and an empty archive request, the same code
        /// ReturnCodeParse gives for 0 percent.
        /// </summary>
        public SMaketProcessingResult(int formalParameter)
        {
            ReturnCode = eMaketReturnCode.DataAbsent;
            DataPercentage = 0;
            DataArchiveRequest = string.Empty;
        }

        public static string Serialize(SMaketProcessingResult result)
        {
            // Produces the localized completion label, a colon, and the percentage with two
            // decimals in the current culture; e.g. 42.5 gives label:42.50%. Only DataPercentage
            // is written.
            return ARM.Properties.CommonResource.colComplet + ":" + result.DataPercentage.ToString("N02") + "%";
        }
        public SMaketProcessingResult Unserialize(string result)
        {
            SMaketProcessingResult retData = new SMaketProcessingResult(0);
            return retData;
        }
        public void ReturnCodeParse()
        { 
            // Clamps first, so 150 becomes 100 and then falls through to DataOk. Exactly 0 returns
            // DataAbsent early. Any other value, e.g. 42.5 or a negative one, ends as DataNotFull.
            if (DataPercentage > 100)
            {
                DataPercentage = 100;
            }
            else if(DataPercentage == 0)
            {
                ReturnCode = eMaketReturnCode.DataAbsent;
                return;
            }
            
            ReturnCode = (DataPercentage == 100 ? eMaketReturnCode.DataOk : eMaketReturnCode.DataNotFull);
        }
        public string ReturnCodeTranslate()
        {
            // Maps each code to its localized text; a code outside the five handled values gets
            // the indefinite text.
            switch (ReturnCode)
            {
                case eMaketReturnCode.DataAbsent: return ARM.Properties.CommonResource.rctDataAbsent;
                case eMaketReturnCode.DataError: return ARM.Properties.CommonResource.rctDataError;
                case eMaketReturnCode.DataNotFull: return ARM.Properties.CommonResource.rctDataNotFull;
                case eMaketReturnCode.DataOk: return ARM.Properties.CommonResource.rctDataOk;
                case eMaketReturnCode.DontSend: return ARM.Properties.CommonResource.rctDontSend;
                default: return ARM.Properties.CommonResource.txtIndefin;
            }
        }
    }

    public struct FiderQualityParam
    {
        public DateTime Dt;
        public short ParamId;
        public string Name;
        public double Val;
        public FiderQualityParam(DateTime dt, short paramId, string name, double val)
        {
            Dt = dt;
            ParamId = paramId;
            Name = name;
            Val = val;
        }
    }
}
