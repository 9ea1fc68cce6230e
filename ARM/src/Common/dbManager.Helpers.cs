using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ARM;

namespace Common
{
    /// <summary>
    /// Value helpers that the viewer's dbManager pieces call; the same ones as in the mail
    /// server's dbManager (MailServer/src/Common/dbManager.TaskFiders.cs).
    /// </summary>
    partial class dbManager
    {
        /// <summary>
        /// True if any bit of field is set in the bitmap.
        /// </summary>
        private static bool GetCBValue(int combineBitmap, int field)
        {
            return (combineBitmap & field) > 0;
        }

        private static int SetCBValue(int combineBitmap, int field, bool value)
        {
            if (value)
            {
                return combineBitmap | field;
            }
            return combineBitmap & ~field;
        }

        /// <summary>
        /// Null or text that does not parse gives defaultVal.
        /// </summary>
        public static int GetInt(object objStr, int defaultVal = 0)
        {
            return int.TryParse(objStr?.ToString(), out var val) ? val : defaultVal;
        }

        private static bool GetBool(object objStr)
        {
            // Only the text "1" counts as true.
            return int.TryParse(objStr.ToString(), out var result) && result == 1;
        }
    
        public int GetTransportByTaskId(int taskId)
        {
            return dm.GetNumberNE(
                "select idtransport from ms_tasks where idtask = {0}", taskId);
        }

        /// <summary>
        /// Parameters of a company (ibs_companyparam) and its own fields, as extra parameters of
        /// the grouping (POSTACH, CompanyInfo, OSR) dated to date; the same set the mail server
        /// builds in GetCompanyAddParams.
        /// </summary>
        private static List<AddParam> GetOrgParams(int idComp, string grouping, DateTime date)
        {
            string qry = string.Format(@"
SELECT DISTINCT paramdenom, paramval, dateval FROM ibs_companyparam WHERE idcomp = {0}
UNION ALL
SELECT '{2}', namecomp, {1} as dateval FROM ibs_company WHERE idcomp = {0}
UNION ALL
SELECT '{3}', descr, {1} as dateval FROM ibs_company WHERE idcomp = {0}
UNION ALL
SELECT '{4}', xeic, {1} as dateval FROM ibs_company WHERE idcomp = {0}
UNION ALL
SELECT '{5}', codppko, {1} as dateval FROM ibs_company WHERE idcomp = {0}
UNION ALL
SELECT '{6}', email, {1} as dateval FROM ibs_company WHERE idcomp = {0}
UNION ALL
SELECT '{7}', codppko, {1} as dateval FROM ibs_company WHERE idcomp = {0}
UNION ALL
SELECT '{8}', '{0}', {1} as dateval{9}", idComp, MainVar.DateToDateFormat(date), "namecomp", "descr", "xeic", "codppko", "email", "OSR_PROVIDER_ID", "idcomp", MainVar.OraDual);
            return dm.ExecQryNE(qry)?.Rows.Cast<DataRow>().Select(r => new AddParam(grouping, r["paramdenom"].ToString(), r["paramval"].ToString(), Convert.ToDateTime(r["dateval"]))).ToList() ?? new List<AddParam>();
        }
    }
}
