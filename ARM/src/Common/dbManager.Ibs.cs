/*
 * Builds and runs SQL for IBS billing and mailing: it decides whether a task's template is an IBS
 * bill or act, collects unpaid bills for e-mail reminders, loads daily quality values, e-signature
 * key data, node fiders, company parameters and node e-mails. Most node-parameter lookups use one
 * dated pattern: take the value with the latest dateval not after now, and if every dateval lies
 * in the future, the latest one overall. Dialect differences are handled by choosing SQL fragments
 * from cDB_TYPE, FuncPrefix, OraDual and CrossApply. Several methods return null when the query
 * returns null, so callers must check.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using static ARM.MainVar;

namespace Common
{
    internal partial class dbManager
    {
        public static string
            NotAcceptableRcodeList = 202.ToString();

        private static DataSet dbSet = new DataSet();

        #region IBS 1.0
        /// <summary>
        /// Returns false at once when IsSPListValAttach is off or the task's company is not found
        /// (int.MinValue). Otherwise it is true if any bill-type parameter of the company currently
        /// equals the template id, and only when none does is the IBS_BILL_TYPE list in sp_list
        /// checked.
        /// </summary>
        public bool IsIbsBillMaket(MailTaskRecord task)
        {
            if (!IsSPListValAttach)
                return false;

            int compId = GetCompanyId(task.TaskId);
            if (compId == int.MinValue)
                return false;

            // The LEFT JOIN with "np.dateVal is null" lets a parameter that has no stored value
            // fall back to tp.defval. For example, with values dated January and March and now in
            // February, the January value is compared; with only future-dated values, the latest
            // of those is used.
            return dm.GetNumberNE(@"SELECT 1 FROM sp_typenodeparamset tps
JOIN sp_typenodeparam tp ON tps.paramdenom = tp.paramdenom
LEFT JOIN t_nodeparam np ON tps.paramdenom = np.paramdenom AND np.idnode = {0}
WHERE tps.typedenom = (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL')
	AND tp.paramdenom IN ({1}) AND (np.dateVal = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0} AND dateval <= {2}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0}))
OR np.dateVal is null) AND COALESCE(np.paramval, tp.defval) = '{3}'", compId, IBSDocs.GetBillKeysList(IBSDocs.Bills, IBSDocs.DistrBills, IBSDocs.FinalBills, IBSDocs.AdjBills), MainVar.SqlNow(), task.MaketId) > 0
                || dm.Exists("SELECT 1 FROM sp_list WHERE denom='IBS_BILL_TYPE' AND val_attach is not null AND val_attach <> '' AND cast(val_attach as int) = {0}", task.MaketId);
        }

        /// <summary>
        /// Looks first at the company's IBS_A1/IBS_A2 parameters and strips the "IBS_" prefix, so a
        /// match on IBS_A2 yields "A2". Only if that gives nothing is the IBS_DOC_TYPE list
        /// consulted. The result is empty when the flag is off, the company is missing or nothing
        /// matches.
        /// </summary>
        public string GetIbsActType(MailTaskRecord inTask)
        {
            if (!IsSPListValAttach)
                return string.Empty;

            int compId = GetCompanyId(inTask.TaskId);
            if (compId == int.MinValue)
                return string.Empty;
            // Внимание! Варианты - A1, A2, A3, D1, D2, D3 (русская А и Д)
            string result = dm.GetStringNE(@"SELECT tp.paramdenom FROM sp_typenodeparamset tps
JOIN sp_typenodeparam tp ON tps.paramdenom = tp.paramdenom
LEFT JOIN t_nodeparam np ON tps.paramdenom = np.paramdenom AND np.idnode = {0}
WHERE tps.typedenom = (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND tp.paramdenom IN ('IBS_A1', 'IBS_A2') AND (np.dateVal = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0} AND dateval <= {1}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0}))
OR np.dateVal is null) AND COALESCE(np.paramval, tp.defval) = '{2}'", compId, MainVar.SqlNow(), inTask.MaketId).Replace("IBS_", string.Empty);
            if (!string.IsNullOrEmpty(result))
                return result;

            // Here val_attach is compared as text, so the template id is cast to varchar2 on
            // Oracle and to plain varchar elsewhere, unlike the other queries, which cast
            // val_attach to int.
            result = dm.GetStringNE(@"
SELECT val FROM sp_list
WHERE denom = 'IBS_DOC_TYPE' AND val_attach is not null AND val_attach <> '' AND val_attach = cast({0} as varchar{1})", inTask.MaketId, MainVar.cDB_TYPE == "ORA" ? "2" : string.Empty);

            // Maps the Cyrillic letters to Latin, so a list value "Д1" comes back as "D1".
            return result.Replace('А', 'A').Replace('Д', 'D');
        }

        /// <summary>
        /// True only when IsSPListValAttach is set and the template is linked to type R1 or R2.
        /// </summary>
        public bool IsIbsCompanyMailingMaket(int inMaketId)
        {
            return IsSPListValAttach && dm.Exists(@"SELECT 1 FROM sp_list WHERE denom = 'IBS_DOC_TYPE' AND val in ('R1', 'R2') AND val_attach is not null AND val_attach <> '' AND cast(val_attach as int) = {0}", inMaketId);
        }

        public bool IsIbsWarningMaket(int inMaketId)
        {
            // This check runs only when IsSPListValAttach is false and matches type R1 alone.
            return !IsSPListValAttach && dm.Exists(@"SELECT 1 FROM sp_list WHERE denom = 'IBS_DOC_TYPE' AND val = 'R1' AND val_attach is not null AND val_attach <> '' AND cast(val_attach as int) = {0}", inMaketId);
        }
        #endregion

        /// <summary>
        /// Counts the task's COMPLICATED_MAKET parameter rows, giving 0 when there are none.
        /// </summary>
        public int CountComplicatedMaket(int taskId)
        {
            return dm.GetNumberNE("SELECT count(*) FROM ms_tasksparam WHERE idtask = {0} AND paramname = 'COMPLICATED_MAKET'", taskId);
        }
        public void UpdateArchive(int archiveId, string body)
        {
            // Single quotes are doubled because the body is placed inside a SQL string literal.
            dm.ExecCommand("UPDATE ms_archive SET maketbody = '{0}' WHERE idarc = {1}", body?.Replace("'", "''"), archiveId);
        }

        private List<CompanyMailingInfo> GetMailingCompanies()
        {
            // Selects bills with a positive ALLPAY amount, a non-empty e-mail, IBS_SENDMES equal
            // to '1', and a pay date on or before today. Payments for the same bill month are
            // summed over the window from one month before to two months after b_d1. The outer
            // filter keeps bills with no payments or underpaid ones: ALLPAY 100 with payments 40
            // and 30 gives 70 and is kept, payments totalling 100 drop it. Rows come out ordered
            // by pay date.
            string cmd1 = string.Format(@"
SELECT noderef, dbeg, dend, d_pay, id, b_d1, b_type, email
FROM
(
	SELECT bl.noderef, dbeg.dt as dbeg, dend.dt as dend, bl.d_pay, bl.id, bl.b_d1, bl.b_type, em.email, cast(bs.val as double precision) as val, SUM(p.suma) as suma
	FROM ibs_bill bl
	LEFT JOIN ibs_pay p ON p.noderef = bl.noderef AND p.month_index = bl.b_num AND p.dt BETWEEN bl.b_d1 - interval '1 month' AND bl.b_d1 + interval '2 month'
	LEFT JOIN ibs_bill_sub bs ON bs.id = bl.id AND bs.par = 'ALLPAY'
	LEFT JOIN (SELECT idnode, paramval as email FROM t_nodeparam np WHERE paramdenom = 'IBS_EMAIL' AND dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_EMAIL' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_EMAIL' AND nph.idnode = np.idnode))) em ON em.idnode = bl.noderef
	LEFT JOIN (SELECT idnode, {1} as dt FROM t_nodeparam np WHERE paramdenom = 'IBS_DBEG_DOG' AND dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = np.idnode))) dbeg ON dbeg.idnode = bl.noderef
	LEFT JOIN (SELECT idnode, {1} as dt FROM t_nodeparam np WHERE paramdenom = 'IBS_DEND_DOG' AND dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DEND_DOG' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DEND_DOG' AND nph.idnode = np.idnode))) dend ON dend.idnode = bl.noderef
	LEFT JOIN (SELECT idnode, paramval as enabled FROM t_nodeparam np WHERE paramdenom = 'IBS_SENDMES' AND dateval = COALESCE(
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_SENDMES' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
		(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_SENDMES' AND nph.idnode = np.idnode))) en ON en.idnode = bl.noderef
	WHERE cast(bs.val as double precision) > 0 AND em.email <> '' AND em.email is not null AND bl.d_pay is not null AND {2} <= {3} AND en.enabled = '1'
	GROUP BY bl.noderef, dbeg.dt, dend.dt, bl.d_pay, bl.id, bl.b_d1, bl.b_type, em.email, bl.b_num, bs.val
) a
WHERE suma is null OR val > suma
ORDER BY d_pay", MainVar.SqlNow(), MainVar.FieldNameToDateFormat("paramval"), MainVar.cDB_TYPE == "MS" ? MainVar.FieldNameToDateFormat("CONVERT(varchar(10), bl.d_pay, 104)") : "date(bl.d_pay)", MainVar.DateToDateFormat(DateTime.Now.Date));
            DataTable dt = dm.ExecQryNE(cmd1);

            // Missing contract begin or end dates become DateTime.MinValue, because
            // Convert.ToDateTime(null) returns that value.
            if (dt != null)
                return dt.Rows.Cast<DataRow>().Select(r => new CompanyMailingInfo
                {
                    Id = Convert.ToInt32(r["noderef"]),
                    DBeg = Convert.ToDateTime(r.IsNull("dbeg") ? null : r["dbeg"]),
                    DEnd = Convert.ToDateTime(r.IsNull("dend") ? null : r["dend"]),
                    PayTo = Convert.ToDateTime(r["d_pay"]),
                    BillId = Convert.ToInt32(r["id"]),
                    BillMonth = Convert.ToDateTime(r["b_d1"]),
                    BillType = r["b_type"].ToString(),
                    Email = r["email"].ToString()
                }).ToList();

            // Null, not an empty list, signals that the query returned nothing.
            return null;
        }

        public List<CompanyMailingInfo> GetCompaniesForMailing(bool isWarning)
        {
            return GetMailingCompanies();
        }

        /// <summary>
        /// Produces a comma-separated id list headed by taskId, followed by every task with inbound
        /// transport or one of the listed templates. For example, task 5 with matches 8 and 9 gives
        /// "5, 8, 9". taskId appears twice if it also matches.
        /// </summary>
        public string GetIgnoreList(int taskId)
        {
            return string.Join(", ", new[] { taskId }.
                Concat(dm.ExecQryNE(@"SELECT idtask FROM ms_tasks t LEFT JOIN ms_transport tr ON tr.idtransport = t.idtransport WHERE tr.direction = 'I' OR t.idmaket in (1, 7, 10, 11)").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idtask"]))));
        }
        #region Значения параметров качества
        /// <summary>
        /// Because this is a struct, the lazy Grouping and Drs getters store the new collection
        /// only in the instance they are called on. A copy taken before first access keeps null and
        /// creates its own collection later.
        /// </summary>
        public struct FiderInfo
        {
            private List<int> drs;
            private Dictionary<string, int> grouping;
            public int FiderId;
            public string FiderName;
            public FiderAccTypes FiderType;
            public FiderAccCalcTypes FiderTypeCalc;
            public string Serial;
            public string SerialBil;
            public string EICcode;
            public string MeterTypeName;
            public int SchetIntegration;
            public string CodeInMaket;
            public int DonDr; // Номер знака после запятой
            public DirectionMask DrMask; // Для какого антипараллельного направления считаем
            public QuadrantMask Quadrant;
            public bool UseSufix;
            public double Koef;
            public ushort drMeter;
            public int sortNum;
            /// <summary>Period of the task day whose events are summed, and the argument of calceventsduration.</summary>
            public DateTime TmBeginSum;
            public DateTime TmEndSum;
            public string CalcEventsDuration;

            public Dictionary<string, int> Grouping
            {
                get
                {
                    return grouping ?? (grouping = new Dictionary<string, int>());
                }
            }
            public List<int> Drs
            {
                get
                {
                    return drs ?? (drs = new List<int>());
                }
            }
        }

        /// <summary>
        /// Loads quality values for the calendar day [dt.Date, dt.Date + 1) and appends them to
        /// each fider's QualityParamsList; nothing is returned. Empty fider or parameter lists
        /// return early, which keeps the IN clauses from being empty.
        /// </summary>
        public void GetQualityParams(List<FiderGrInfo> fidersList, DateTime dt, List<short> idParams, bool useKoef)
        {
            if (fidersList.Count == 0 || idParams.Count == 0)
                return;

            // With useKoef, each value is multiplied by the coefficient function chosen by
            // sp.usekoef: 1, 2 and 3 pick the u, i and plain functions, any other value multiplies
            // by 1. Fider ids are made distinct in the query only.
            string cmd1 = string.Format(@"
SELECT q.idfiders, q.idparam, q.dt, sp.txt, q.val{0} as val
FROM d_quality q
LEFT JOIN (SELECT idparam, txt, usekoef FROM sp_quality) sp ON sp.idparam = q.idparam
WHERE q.idfiders in ({1}) AND q.idparam in ({2}) AND q.dt >= {3} AND q.dt < {4}", useKoef ? string.Format(" * CASE sp.usekoef WHEN 1 THEN {0}fgetfiderkoefu(q.idfiders, q.dt) WHEN 2 THEN {0}fgetfiderkoefi(q.idfiders, q.dt) WHEN 3 THEN {0}fgetfiderkoef(q.idfiders, q.dt) ELSE 1 END", FuncPrefix) : string.Empty, string.Join(",", fidersList.Select(f => f.FiderId.ToString()).Distinct()), string.Join(",", idParams.Select(p => p.ToString())), DateToDateFormat(dt.Date), DateToDateFormat(dt.Date.AddDays(1)));
            DataTable dt1 = dm.ExecQryNE(cmd1);

            if (dt1 == null)
                return;

            foreach (FiderGrInfo item in fidersList)
            {
                // Filters the loaded rows per fider, so list entries sharing a FiderId each
                // receive the same rows.
                DataRow[] rows = dt1.Select(string.Format("idfiders = {0}", item.FiderId));
                item.QualityParamsList.AddRange(rows.Select(r => new FiderQualityParam(Convert.ToDateTime(r["dt"]), Convert.ToInt16(r["idparam"]), r["txt"].ToString(), Convert.ToDouble(r["val"]))));
            }
        }
        #endregion

        #region Получение E-SIGN

        public string GetESignKeyPath(int signId)
        {
            return dm.GetStringNE("SELECT keypath FROM sp_esign WHERE idsign = {0}", signId);
        }
        /// <summary>
        /// The stored password is decrypted and its trailing whitespace trimmed. A null or empty
        /// stored value gives an empty string without decryption.
        /// </summary>
        public string GetESignKeyPwd(int signId)
        {
            string cryptPwd = dm.GetStringNE("SELECT keypwd FROM sp_esign WHERE idsign = {0}", signId);

            return (!string.IsNullOrEmpty(cryptPwd) ? Cryptor_RENSAVIA.Dec(cryptPwd).TrimEnd() : string.Empty);
        }
        #endregion

        /// <summary>
        /// Returns the node's fiders, calculated data and links in sortnum order, or null if the
        /// query returns null. Objrefs that do not parse become int.MinValue and are dropped
        /// together with any non-positive id.
        /// </summary>
        public List<int> GetFidersByNodeId(int nodeId)
        {
            string cmd1 = string.Format(@"
SELECT objref FROM t_conftree
WHERE objref in (SELECT id from {0}fgetnodefidersid({1}){2}) AND typedenom in ('FIDER', 'CALCDATA', 'LINK')
ORDER BY sortnum", FuncPrefix, nodeId, OraDual);
            DataTable dt = dm.ExecQryNE(cmd1);

            if (dt == null)
                return null;

            return dt.Rows.Cast<DataRow>().Select(r =>
            {
                int fiderId;
                return int.TryParse(r["objref"].ToString(), out fiderId) ? fiderId : int.MinValue;
            }).Where(id => id > 0).ToList();
        }

        /// <summary>
        /// Combines the company's stored parameters with columns of ibs_company exposed as
        /// pseudo-parameters dated by date. codppko is returned twice, under "codppko" and
        /// "OSR_PROVIDER_ID", and the company id itself is added as "idcomp" (idComp 12 gives value
        /// "12"). A null query result becomes an empty list.
        /// </summary>
        private static List<AddParam> GetIbsCompanyParams(int idComp, string grouping, DateTime date)
        {
            string cmd1 = string.Format(@"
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
SELECT '{8}', '{0}', {1} as dateval{9}", idComp, DateToDateFormat(date), "namecomp", "descr", "xeic", "codppko", "email", "OSR_PROVIDER_ID", "idcomp", OraDual);

            DataTable dt2 = dm.ExecQryNE(cmd1);
            return (dt2 == null ? null : dt2.Rows.Cast<DataRow>().Select(r => new AddParam(grouping, r["paramdenom"].ToString(), r["paramval"].ToString(), Convert.ToDateTime(r["dateval"]), 0)).ToList()) ?? new List<AddParam>();
        }

        public Dictionary<int, string> GetNodeEmails(MailTaskRecord task)
        {
            // Uses the task's e-mail parameter name, trimmed, or "EMAIL" when it is blank.
            string search = string.IsNullOrEmpty(task.EmailParamDenom?.Trim()) ? "EMAIL" : task.EmailParamDenom.Trim();
            // Expands every node attached to the task as subelement type 'N' into the nodes
            // returned by fgetnodenodesid for SendingNodeDenom. It then joins each node's dated
            // e-mail and drops null or whitespace-only addresses. The trim function and the
            // cross-apply syntax are chosen per database.
            string cmd1 = string.Format(@"
SELECT em.idnode, em.email FROM
(
	SELECT i.id
	FROM t_conftree ct{6} {0}fgetnodenodesid(ct.idnode, '{1}') i
	WHERE ct.idnode in (SELECT mf.subelement_id FROM ms_mailfiders mf WHERE mf.idtask = {2} AND mf.subelement_type = 'N')
) n
LEFT JOIN (SELECT idnode, paramval as email FROM t_nodeparam np WHERE paramdenom = '{3}' AND dateval = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{3}' AND nph.idnode = np.idnode AND nph.dateval <= {4}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{3}' AND nph.idnode = np.idnode))) em ON em.idnode = n.id
WHERE em.email is not null AND {5} <> ''", FuncPrefix, task.SendingNodeDenom?.Replace("'", "''"), task.TaskId, search.Replace("'", "''"), MainVar.SqlNow(), MainVar.cDB_TYPE == "MS" ? "RTRIM(LTRIM(em.email))" : "trim(em.email)", CrossApply);

            // A node reached through two task nodes is kept once.
            var res = dm.ExecQryNE(cmd1)?.Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["idnode"])).ToDictionary(g => g.Key, g => g.First()["email"].ToString()) ?? new Dictionary<int, string>();
            // Empty, not null, when the query returns nothing.
            return res;
        }
    }
}
