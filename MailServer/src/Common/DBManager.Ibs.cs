/*
 * Answers the database questions of the IBS billing and mailing flow. It decides whether a task's
 * template is a bill, act, company-mailing or warning template, and picks the companies that are
 * due a debt or warning mail. It also returns node emails, feeder lists, quality values and e-sign
 * key data. Several queries read a node parameter's value in effect now: the row with the latest
 * dateval not after now, else the latest dateval at all, else the parameter's default. The
 * template checks first need IsSPListValAttach and a company id from GetCompanyId.
 */
using ARM;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Linq;

namespace Common
{
    partial class dbManager
    {
        private static DataSet dbSet = new DataSet();
        public static string NotAcceptableRcodeList = 202.ToString();

        /// <summary>
        /// Read from Config.Instance once, when the type is first initialised, so later config
        /// changes are not seen here.
        /// </summary>
        public static int maxConnectionCnt = Config.Instance.MaxConnectionCnt;
        private static readonly object LockObj = new object();
        /// <summary>
        /// Starts at -1, while _dmList starts as null.
        /// </summary>
        private static int dmIdx = -1;
        private static List<DM> _dmList = null;

        /// <summary>
        /// True when the template id equals the in-effect value of one of the bill key parameters
        /// for the task's company, or when an IBS_BILL_TYPE entry in sp_list is attached to that
        /// template id. A missing company id gives false.
        /// </summary>
        public bool IsIbsBillMaket(MailTaskRecord task)
        {
            if (!IsSPListValAttach)
                return false;
            var nodeId = GetCompanyId(task.TaskId);
            if (nodeId == int.MinValue)
                return false;
            // Worked case for the dated lookup: with values dated January and March and now in
            // February, the January row is used. If now is before January, no row qualifies for
            // the first COALESCE branch, so March is used. With no row at all, np.dateVal is null
            // and tp.defval is compared.
            var count = dm.GetNumberNE(@"SELECT 1 FROM sp_typenodeparamset tps
JOIN sp_typenodeparam tp ON tps.paramdenom = tp.paramdenom
LEFT JOIN t_nodeparam np ON tps.paramdenom = np.paramdenom AND np.idnode = {0}
WHERE tps.typedenom = (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL')
	AND tp.paramdenom IN ({1}) AND (np.dateVal = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0} AND dateval <= {2}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0}))
OR np.dateVal is null) AND COALESCE(np.paramval, tp.defval) = '{3}'", nodeId, IBSDocs.GetBillKeysList(IBSDocs.Bills, IBSDocs.DistrBills, IBSDocs.FinalBills, IBSDocs.AdjBills), MainVar.SqlNow(), task.MaketId);
            // Because of ||, the sp_list lookup runs only when the parameter query found no match.
            // Empty or null val_attach is excluded before the cast to int.
            return count > 0 || dm.Exists("SELECT 1 FROM sp_list WHERE denom='IBS_BILL_TYPE' AND val_attach is not null AND val_attach <> '' AND cast(val_attach as int) = {0}", task.MaketId);
        }

        /// <summary>
        /// Returns "A1" or "A2" when the in-effect IBS_A1 or IBS_A2 parameter of the task's company
        /// equals the template id, since the "IBS_" prefix is stripped. Otherwise it returns the
        /// IBS_DOC_TYPE value attached to the template in sp_list.
        /// </summary>
        public string GetIbsActType(MailTaskRecord inTask)
        {
            if (!IsSPListValAttach)
                return string.Empty;
            var nodeId = GetCompanyId(inTask.TaskId);
            if (nodeId == int.MinValue)
                return string.Empty;
            var count = dm.GetStringNE(@"SELECT tp.paramdenom FROM sp_typenodeparamset tps
JOIN sp_typenodeparam tp ON tps.paramdenom = tp.paramdenom
LEFT JOIN t_nodeparam np ON tps.paramdenom = np.paramdenom AND np.idnode = {0}
WHERE tps.typedenom = (SELECT val from t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND tp.paramdenom IN ('IBS_A1', 'IBS_A2') AND (np.dateVal = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0} AND dateval <= {1}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0}))
OR np.dateVal is null) AND COALESCE(np.paramval, tp.defval) = '{2}'", nodeId, MainVar.SqlNow(), inTask.MaketId).Replace("IBS_", string.Empty);
            if (!string.IsNullOrEmpty(count))
                return count;
            // The template id is compared as text, using varchar2 on Oracle and varchar elsewhere.
            // The Cyrillic А and Д in the result become Latin A and D, so both spellings give the
            // same code.
            return dm.GetStringNE(@"
SELECT val FROM sp_list
WHERE denom = 'IBS_DOC_TYPE' AND val_attach is not null AND val_attach <> '' AND val_attach = cast({0} as varchar{1})", inTask.MaketId, MainVar.cDB_TYPE == "ORA" ? "2" : string.Empty).Replace('А', 'A').Replace('Д', 'D');
        }

        /// <summary>
        /// Matches both R1 and R2 document types, so every template that passes IsIbsWarningMaket
        /// also passes this check.
        /// </summary>
        public bool IsIbsCompanyMailingMaket(int inMaketId)
        {
            return IsSPListValAttach && dm.Exists(@"SELECT 1 FROM sp_list WHERE denom = 'IBS_DOC_TYPE' AND val in ('R1', 'R2') AND val_attach is not null AND val_attach <> '' AND cast(val_attach as int) = {0}", inMaketId);
        }

        public bool IsIbsWarningMaket(int inMaketId)
        {
            return IsSPListValAttach && dm.Exists(@"SELECT 1 FROM sp_list WHERE denom = 'IBS_DOC_TYPE' AND val = 'R1' AND val_attach is not null AND val_attach <> '' AND cast(val_attach as int) = {0}", inMaketId);
        }

        public int CountComplicatedMaket(int taskId)
        {
            // Returns zero when the task has no such parameter rows.
            return dm.GetNumberNE(@"SELECT count(*) FROM ms_tasksparam WHERE idtask = {0} AND paramname = 'COMPLICATED_MAKET'", taskId);
        }

        public void UpdateArchive(int archiveId, string body)
        {
            // Single quotes in the body are doubled so it stays inside the SQL string literal.
            dm.ExecCommand("UPDATE ms_archive SET maketbody = '{0}' WHERE idarc = {1}", body?.Replace("'", "''"), archiveId);
        }

        /// <summary>
        /// Yields one row per bill that is still owed. The company must have a non-empty email and
        /// IBS_SENDMES set to '1', the bill's ALLPAY amount must be positive, and the due date must
        /// be today or earlier. Payments count when they share the company and month index and fall
        /// from one month before to two months after b_d1. The outer filter keeps bills with no
        /// payments, or with ALLPAY above the paid sum: ALLPAY 100 with 60 paid is kept, with 100
        /// paid it is dropped. Rows are ordered by due date.
        /// </summary>
        List<CompanyMailingInfo> GetMailingCompanies()
        {
            // {0} is now, {1} turns paramval into a date, {2} is the due date as a date in the
            // database's own syntax, and {3} is today.
            string qry = string.Format(@"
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
            var result = dm.ExecQryNE(qry);
            // Null from ExecQryNE is passed on as null rather than as an empty list.
            return result?.Rows.Cast<DataRow>().Select(r => new CompanyMailingInfo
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
        }

        /// <summary>
        /// Groups bills by company. Because rows come sorted by due date, First is the earliest
        /// bill and Last the latest. Example with bills due on the 10th and 20th: if today is the
        /// 15th, the normal mode checks the balance, since the 10th is past. The warning mode drops
        /// the company, because the two dates differ.
        /// </summary>
        public List<CompanyMailingInfo> GetCompaniesForMailing(bool isWarning)
        {
            var list = GetMailingCompanies();
            if (list == null)
                return null;

            List<string> distrTypes = IBSDocs.DistrBills.Select(t => t.Value).ToList();

            // Warning mode keeps a company only when its earliest and latest due dates are both
            // today, so all its bills fall due today.
            list = list.GroupBy(b => b.Id).Where(gr => !isWarning ? gr.First().PayTo.Date < DateTime.Now.Date : (gr.First().PayTo.Date == gr.Last().PayTo.Date && gr.First().PayTo.Date == DateTime.Now.Date)).Where(gr =>
            {
                if (isWarning)
                    return true;
                var tmp = gr.First();
                // The balance runs from contract start to the later of contract end and now. Index
                // 3 is tested for distribution bill types and index 2 for all other types, and a
                // company is kept only when that value is negative. getBalans runs once per
                // company group.
                List<double> balans = (List<double>)GetDataClass.getBalans(MainVar.localDM, gr.Key, tmp.DBeg, DateTime.Now < tmp.DEnd ? tmp.DEnd : DateTime.Now);
                return (!distrTypes.Contains(tmp.BillType) && balans[2] < 0) || (distrTypes.Contains(tmp.BillType) && balans[3] < 0);
            }).SelectMany(gr => gr).ToList();

            // Collapses each company to one record built from its latest-due bill. BillMonth and
            // BillType are not copied and keep their defaults.
            if (!isWarning)
                list = list.GroupBy(b => b.Id).Select(gr => new CompanyMailingInfo
                {
                    Id = gr.Key,
                    DBeg = gr.Last().DBeg,
                    DEnd = gr.Last().DEnd,
                    PayTo = gr.Last().PayTo,
                    BillId = gr.Last().BillId,
                    Email = gr.Last().Email
                }).ToList();

            return list;
        }

        public string GetIgnoreList(int taskId)
        {
            // Gives the task id first, then every task whose transport direction is 'I' or whose
            // template id is in the listed set. For example, task 5 with matches 2 and 9 gives "5,
            // 2, 9". The task id can repeat if it also matches.
            return string.Join(", ",  new[] {taskId }.Concat(dm.ExecQryNE(@"SELECT idtask FROM ms_tasks t LEFT JOIN ms_transport tr ON tr.idtransport = t.idtransport WHERE tr.direction = 'I' OR t.idmaket in (1, 7, 10, 11)").Rows.Cast<DataRow>().Select(r=> Convert.ToInt32(r["idtask"]))));
        }
        public void GetQualityParams(List<FiderGrInfo> fidersList, DateTime dt, List<Int16> idParams, bool useKoef)
        {
            // Empty input returns before any query, which also avoids an empty IN list.
            if (fidersList.Count == 0 || idParams.Count == 0)
                return;
            string qry = string.Format(@"
SELECT q.idfiders, q.idparam, q.dt, sp.txt, q.val{0} as val
FROM d_quality q
LEFT JOIN (SELECT idparam, txt, usekoef FROM sp_quality) sp ON sp.idparam = q.idparam
WHERE q.idfiders in ({1}) AND q.idparam in ({2}) AND q.dt >= {3} AND q.dt < {4}", useKoef ? string.Format(" * CASE sp.usekoef WHEN 1 THEN {0}fgetfiderkoefu(q.idfiders, q.dt) WHEN 2 THEN {0}fgetfiderkoefi(q.idfiders, q.dt) WHEN 3 THEN {0}fgetfiderkoef(q.idfiders, q.dt) ELSE 1 END", MainVar.FuncPrefix) : string.Empty, string.Join(",", fidersList.Select(f => f.FiderId.ToString()).Distinct()), string.Join(",", idParams.Select(p => p.ToString())), MainVar.DateToDateFormat(dt.Date), MainVar.DateToDateFormat(dt.Date.AddDays(1)));
            var result = dm.ExecQryNE(qry);
            if (result == null)
                return;
            foreach (FiderGrInfo f in fidersList)
            {
                // Feeder ids are made distinct in the query, but each FiderGrInfo in the list,
                // even one sharing an id, gets its own copy of the matching rows.
                DataRow[] rows = result.Select(string.Format("idfiders = {0}", f.FiderId));
                f.QualityParamsList.AddRange(rows.Select(r => new FiderQualityParam(Convert.ToDateTime(r["dt"]), Convert.ToInt16(r["idparam"]), r["txt"].ToString(), Convert.ToDouble(r["val"]))));
            }
        }

        public string GetESignKeyPath(int signId)
        {
            return dm.GetStringNE("SELECT keypath FROM sp_esign WHERE idsign = {0}", signId);
        }

        public string GetESignKeyPwd(int signId)
        {
            var pwd = dm.GetStringNE("SELECT keypwd FROM sp_esign WHERE idsign = {0}", signId);
            // The stored password is RENSAVIA-decrypted and trailing padding is trimmed. An empty or
            // null value returns an empty string without decrypting.
            return string.IsNullOrEmpty(pwd) ? string.Empty : Cryptor_RENSAVIA.Dec(pwd).TrimEnd();
        }

        /// <summary>
        /// Returns the objref values of FIDER, CALCDATA and LINK tree entries whose objref is among
        /// the ids returned by fgetnodefidersid for the node, in sortnum order. An objref that is
        /// not a number becomes int.MinValue and is dropped by the &gt; 0 filter, together with
        /// zero and negative ids. A null query result gives null.
        /// </summary>
        public List<int> GetFidersByNodeId(int nodeId)
        {
            string qry = string.Format(@"
SELECT objref FROM t_conftree
WHERE objref in (SELECT id from {0}fgetnodefidersid({1}){2}) AND typedenom in ('FIDER', 'CALCDATA', 'LINK')
ORDER BY sortnum", MainVar.FuncPrefix, nodeId, MainVar.OraDual);
            var result = dm.ExecQryNE(qry);
            return result?.Rows.Cast<DataRow>().Select(r => { int id; return int.TryParse(r["objref"].ToString(), out id) ? id : int.MinValue; }).Where(i => i > 0).ToList();
        }

        /// <summary>
        /// For each node attached to the task in ms_mailfiders with type 'N', fgetnodenodesid
        /// expands it using SendingNodeDenom. The in-effect email parameter of each resulting node
        /// is then read. Emails that are null or blank after trimming are dropped, and a null query
        /// result gives an empty dictionary.
        /// </summary>
        public Dictionary<int, string> GetNodeEmails(MailTaskRecord task)
        {
            // A null or whitespace EmailParamDenom falls back to "EMAIL", and " MAIL2 " becomes
            // "MAIL2".
            string denom = string.IsNullOrEmpty(task.EmailParamDenom?.Trim()) ? "EMAIL" : task.EmailParamDenom.Trim();
            string qry = string.Format(@"
SELECT em.idnode, em.email FROM
(
	SELECT i.id
	FROM t_conftree ct{6} {0}fgetnodenodesid(ct.idnode, '{1}') i
	WHERE ct.idnode in (SELECT mf.subelement_id FROM ms_mailfiders mf WHERE mf.idtask = {2} AND mf.subelement_type = 'N')
) n
LEFT JOIN (SELECT idnode, paramval as email FROM t_nodeparam np WHERE paramdenom = '{3}' AND dateval = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{3}' AND nph.idnode = np.idnode AND nph.dateval <= {4}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{3}' AND nph.idnode = np.idnode))) em ON em.idnode = n.id
WHERE em.email is not null AND {5} <> ''", MainVar.FuncPrefix, task.SendingNodeDenom?.Replace("'", "''"), task.TaskId, denom.Replace("'", "''"), MainVar.SqlNow(), MainVar.cDB_TYPE == "MS" ? "RTRIM(LTRIM(em.email))" : "trim(em.email)", MainVar.CrossApply);
            // A node that turns up under two attached roots is kept once.
            return dm.ExecQryNE(qry)?.Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["idnode"])).ToDictionary(g => g.Key, g => g.First()["email"].ToString()) ?? new Dictionary<int, string>();
        }

        /// <summary>
        /// Grouping and Drs create their collection on first read. Because FiderInfo is a struct,
        /// that collection is stored only in the copy the getter ran on, and copies made before the
        /// first read do not share it.
        /// </summary>
        public struct FiderInfo
        {
            public int FiderId;
            public int SchetId;
            public string FiderName;
            public MainVar.FiderAccTypes FiderType;
            public MainVar.FiderAccCalcTypes FiderTypeCalc;
            public string Serial;
            public string SerialBil;
            public string EICcode;
            public string MeterTypeName;
            public int SchetIntegration;
            public string CodeInMaket;
            public int DonDr;
            private Dictionary<string, int> grouping;
            public Dictionary<string, int> Grouping => grouping ?? (grouping = new Dictionary<string, int>());
            public DirectionMask DrMask;
            public QuadrantMask Quadrant;
            public bool UseSufix;
            public double Koef;
            public ushort drMeter;
            private List<int> drs;
            public List<int> Drs => drs ?? (drs = new List<int>());
            public int sortNum;
        }

        /// <summary>
        /// Gathers a company's parameters from ibs_companyparam. It adds name, description, xeic,
        /// codppko and email from ibs_company as pseudo-parameters, codppko again under
        /// OSR_PROVIDER_ID, and the company id itself under 'idcomp'. All added rows carry
        /// context.date. DISTINCT covers only the ibs_companyparam rows, because UNION ALL keeps
        /// duplicates. With no ibs_company row, the 'idcomp' row is still returned.
        /// </summary>
        private static List<AddParam> GetCompanyAddParams(int idComp, string grouping, ref dbManager.ParamsContext context)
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
SELECT '{8}', '{0}', {1} as dateval{9}", idComp, MainVar.DateToDateFormat(context.date), "namecomp", "descr", "xeic", "codppko", "email", "OSR_PROVIDER_ID", "idcomp", MainVar.OraDual);
            // A null query result gives an empty list.
            return dm.ExecQryNE(qry)?.Rows.Cast<DataRow>().Select(r => new AddParam(grouping, r["paramdenom"].ToString(), r["paramval"].ToString(), Convert.ToDateTime(r["dateval"]))).ToList() ?? new List<AddParam>();
        }
    }
}
