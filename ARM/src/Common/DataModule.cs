/*
 * Provides static database access for a report designer: it opens one shared ARM.DM connection,
 * then reads and writes reports, report folders, parameters placed on reports, the objects
 * attached to those parameters, and stored template files. Every other method goes through
 * localDM, so ConnectToDB must succeed before any of them is called. Rows flow from rt_report,
 * rs_vocab, rt_paramlist, rt_object and rt_xls into DataSets or into a ReportParams object. They
 * flow back through ExecProc calls with numeric codes or through direct insert, update and delete
 * statements. Some statements differ by ARM.MainVar.cDB_TYPE ("PG", "ORA", "MS"), and optional
 * columns (sha1, sort_id, pl_param) are probed with IsFieldExists first. Many methods swallow
 * exceptions and signal failure as false, -1, null or an empty DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ARM.Properties;
using ICSharpCode.SharpZipLib.Zip;
using Npgsql;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;

namespace Common
{
    public abstract class DataModule
    {
        /// <summary>
        /// Shared connection used by every method below; it is assigned only inside ConnectToDB and
        /// stays null until that has run.
        /// </summary>
        public static ARM.DM localDM;
        /// <summary>
        /// Passed to ARM.MainVar.CheckVersion together with the key "MIN_VERS_REPORT"; ConnectToDB
        /// fails when that check returns false.
        /// </summary>
        private const string MIN_DB_VERSION = "5.0.0";

        #region Подключение к БД
        /// <summary>
        /// Returns false if the password check returns non-zero, if connecting throws, or if the
        /// version check fails. The bare exception thrown on a failed version check exists only to
        /// reach the catch and its false result.
        /// </summary>
        public static bool ConnectToDB()
        {
            // Passed straight to CheckPwd as the home-form argument: 0 when the configuration
            // enables auto login, otherwise -1.
            int pwdHomeF = ARM.Config.Instance.autoLogin ? 0 : -1;

            // A non-zero result returns before a new ARM.DM is created, so localDM keeps whatever
            // value it had before.
            if (ARM.Pwd.CheckPwd(CommonResource.cUserIdent, "", true, 5, true, pwdHomeF, null, null) != 0) return false;

            try
            {
                localDM = new ARM.DM();
                localDM.Connect();

                // On failure localDM has already been replaced by the new, connected instance,
                // even though the method then returns false.
                if(!ARM.MainVar.CheckVersion("MIN_VERS_REPORT", MIN_DB_VERSION))
                    throw new Exception();

                // The tree image list is created and filled only while the shared field is null,
                // so later connections reuse the images loaded the first time.
                if (ARM.MainVar.ilConfTree == null)
                {
                    ARM.MainVar.ilConfTree = new ARM.imListControl().ilConfTree;//картинки для treeview
                    localDM.LoadTreeImg(ARM.MainVar.ilConfTree);
                }
        
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Методы для работы с деревом отчетов

        /// <summary>
        /// Метод возвращает дерево отчетов до определнного уровня
        /// </summary>
        /// <param name="maxLevel">Максимальная глубина</param>
        /// <returns>Дерево отчетов</returns>
        public static DataTable GetTree(int maxLevel, string repList)
        {
            // Default query for the whole tree: rows whose LEVEL is below maxLevel, shallowest
            // first; maxLevel 3 keeps levels smaller than 3.
            string sql = "SELECT * FROM rv_tree WHERE LEVEL<" + maxLevel + " ORDER BY LEVEL";

            // Three cases. A non-empty list without "0" restricts the tree to the listed reports.
            // An empty list yields a single placeholder GROUP row with id -1. A list containing
            // "0" keeps the unrestricted default query. In the restricted query a group is kept
            // only if it is the direct parent of a listed report: for "5,7" that means reports 5
            // and 7 plus the groups whose id is their parent, while all non-group, non-report
            // nodes stay.
            if (repList != "" && !ARM.MainVar.FindInList(repList, "0"))
                sql = string.Format("select * from " +
                    "(  select * from rv_tree where nodetype <> 'GROUP' and nodetype <> 'REPORT'" +
                    "  union all" +
                    "  select * from rv_tree where nodetype = 'REPORT' and realid in ({0})" +
                    "  union all" +
                    "  select * from rv_tree where nodetype = 'GROUP' and id in (SELECT parent FROM rv_tree where realid in ({0}))" +
                    "  )as tree " +
                    " where level < {1} " +
                    " order by level ", IdList(repList), maxLevel);
            else if (repList == "") sql = "SELECT -1 as id,0 as parent,0 as level,'" + CommonResource.cListEmpty + "' as txt,'GROUP' as nodetype, '' as info, -1 as realid";

            var ds = new DataSet();

            // A failed query returns null, not an empty table, so callers must check for null.
            if (!localDM.ExecQry(ds, "v_tree", sql))
                return null;

            return ds.Tables["v_tree"];
        }

        /// <summary>
        /// Builds one flat table of folders (rs_vocab rows with voc_gid 0) and reports in a shared
        /// id column. Report ids are shifted by 100000 so they cannot clash with folder ids: r_id
        /// 12 becomes 100012. The report filter is appended after the second SELECT only, so
        /// folders are never filtered.
        /// </summary>
        private static DataSet GetGroupList(string alias)
        {
            var filter = string.Empty;
            if (!string.IsNullOrEmpty(ARM.MainVar.UserInfo.RepList) && !ARM.MainVar.FindInList(ARM.MainVar.UserInfo.RepList, "0"))
                filter = " where r_id in (" + IdList(ARM.MainVar.UserInfo.RepList) + ")";

            var ds = new DataSet();
            // The ExecQry result is ignored; if the query fails the table is missing, and
            // FillGroupTree's catch absorbs the resulting exception.
            localDM.ExecQry(ds, alias,
                "\r\nSELECT voc_txt as txt, voc_id as id, 'GROUP' as typenode, voc_param as parentref, '' as info\r\n" +
                "FROM rs_vocab \r\n" +
                "WHERE voc_gid = 0\r\n" +
                "UNION ALL\r\n" +
                "SELECT r_name as txt, r_id + 100000 as id, 'REPORT' as typenode, r_gid as parentref, r_info as info\r\n" +
                "FROM rt_report rt" + filter);

            return ds;
        }

        /// <summary>
        /// Заполнить дерево папок отчетов
        /// </summary>
        /// <param name="tv"></param>
        public static void FillGroupTree(TreeView tv, ImageList il, ARM.TreeSortOrder sort)
        {
            // The icon indexes used below are looked up by key in this same list, so it must
            // contain "MSPACKAGE" and "ReportIco"; a missing key gives index -1.
            tv.ImageList = il;

            // The selected node's Name (a folder id, or report id + 100000) is captured before
            // Clear so the same item can be reselected after the rebuild; "-1" means nothing was
            // selected.
            string lastNodeName = (tv.SelectedNode != null) ? tv.SelectedNode.Name : "-1";

            try
            {
                // Any exception is swallowed by the empty catch, so the tree may be left empty or
                // partly filled.
                tv.Nodes.Clear();

                DataSet ds = GetGroupList("groupList");

                // The root is named "null" so that LoadGroupTreeFromPoint turns it into the filter
                // "parentref is null" and attaches the top-level folders and reports.
                TreeNode rootNode = tv.Nodes.Add(CommonResource.cReportRootNode, CommonResource.cReportRootNode,
                    il.Images.IndexOfKey("MSPACKAGE"), il.Images.IndexOfKey("MSPACKAGE"));
                rootNode.Name = "null";
                rootNode.Tag = "GROUP";
                LoadGroupTreeFromPoint(tv, ds, il, "groupList", rootNode, lastNodeName, sort);
            }
            catch { }
        }

        /// <summary>
        /// Adds the children of pointNode depth first, recursing into each child it adds. Report
        /// nodes are recursed too, but they only get children if some row's parentref equals their
        /// shifted id.
        /// </summary>
        private static void LoadGroupTreeFromPoint(TreeView tv, DataSet ds, ImageList il, string alias, TreeNode pointNode, string lastNodeName, ARM.TreeSortOrder sort)
        {
            int packIconIndex = il.Images.IndexOfKey("MSPACKAGE");
            int reportIconIndex = il.Images.IndexOfKey("ReportIco");

            // DataTable.Select filter on the in-memory rows; the node Name is inserted unquoted,
            // so it must be a number or "null".
            string filter = pointNode.Name == "null" ? "parentref is null" : string.Format("parentref = {0}", pointNode.Name);

            string sortFilter;
            switch (sort)
            {
                case ARM.TreeSortOrder.Alphabet:
                    sortFilter = "txt";
                    break;
                case ARM.TreeSortOrder.Number:
                    sortFilter = "id";
                    break;
                default:
                    sortFilter = string.Empty;
                    break;
            }

            // typenode always sorts first: 'GROUP' comes before 'REPORT' alphabetically, so at
            // every level folders come before reports, then by name or id. TreeSortOrder values
            // other than Alphabet and Number sort by typenode only.
            string resultSortingQuery = string.IsNullOrEmpty(sortFilter) ? "typenode" : "typenode, " + sortFilter;

            foreach (DataRow row in ds.Tables[alias].Select(filter, resultSortingQuery))
            {
                TreeNode node = pointNode.Nodes.Add(row["id"].ToString(), row["txt"].ToString());
                // Reports get the report icon; every other type gets the folder icon.
                node.ImageIndex = node.SelectedImageIndex = row["typenode"].ToString() == "REPORT" ? reportIconIndex : packIconIndex;
                // The Name is the id, which is used as the parentref filter for the children and
                // for matching lastNodeName.
                node.Name = row["id"].ToString();
                node.Tag = row["typenode"].ToString();
                node.ToolTipText = row["info"].ToString();

                // When several nodes share the saved name, the last one added is the one left
                // selected.
                if (node.Name == lastNodeName)
                    tv.SelectedNode = node;

                LoadGroupTreeFromPoint(tv, ds, il, alias, node, lastNodeName, sort);
            }
        }

        #endregion

        #region Методы для работы с отчетами

        /// <summary>
        /// Writes a new report row through procedure 10003 and returns whether it answered "OK";
        /// any exception gives false. It changes the passed object: reportId gets the new id and
        /// templateFile has its backslashes replaced.
        /// </summary>
        public static bool InsertReport(ReportParams report)
        {
            try
            {
                //айдишник
                report.reportId = localDM.GetMaxInt("r_id", "rt_report");

                //Шаблон часто содержит обратные слэши, что приводит к ошибке при вызове процедуры
                report.templateFile = report.templateFile.Replace('\\', '|');

                //выполняем
                bool res = localDM.ExecProc(10003, report.reportId,
                    report.groupId == null ? "null" : report.groupId.ToString(),
                    report.reportName, report.templateFile, report.info,
                    report.docMode, report.pageNum,
                    report.reportXls, report.copyRow, report.coordRow,
                    report.cntTypeRow, report.copyCol, report.coordCol, report.cntTypeCol, report.chooseFiders) == "OK";
                    
                // For users with the ec role whose report list is restricted (it lacks "0"), the
                // new report is linked to the user with link type 4, and access is reloaded so the
                // report appears in their list. The link is only written after the procedure
                // returned "OK".
                if (res && ARM.MainVar.UserInfo.useEcRole && !ARM.MainVar.FindInList(ARM.MainVar.UserInfo.RepList, "0"))
                {
                    localDM.ExecCommand("insert into web_UserLink(iduser, tp, idlink) values ({0},{1},{2})", ARM.MainVar.UserInfo.userId, 4, report.reportId);
                    ARM.MainVar.UserInfo.LoadUserAccess(localDM.DBCon, ARM.MainVar.UserInfo.userId);

                }


                return res;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Updates through procedure 10004, with reportId passed last as the key, unlike the insert
        /// where it comes first. A null groupId is sent as the text "null", as in InsertReport.
        /// </summary>
        public static bool EditReport(ReportParams report)
        {
            try
            {
                //Шаблон часто содержит обратные слэши, что приводит к ошибке при вызове процедуры
                report.templateFile = report.templateFile.Replace('\\', '|');

                return localDM.ExecProc(10004,
                    report.groupId == null ? "null" : report.groupId.ToString(), report.reportName,
                    report.templateFile, report.info, report.docMode, report.pageNum, report.reportXls, report.copyRow, report.coordRow,
                    report.cntTypeRow, report.copyCol, report.coordCol, report.cntTypeCol, report.chooseFiders, report.reportId) == "OK";

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// pl_id is assigned from GetMaxInt before the procedure runs, so the caller sees the new
        /// id even when the method returns false.
        /// </summary>
        public static bool InsertParam(ref int pl_id, int rid, Int32 x, Int32 y,
            int insert, int step, int direct, int odirect, int edirect, int zone, int pid, int pl_gid, int folder, string denom)
        {
            try
            {
                pl_id = localDM.GetMaxInt("pl_id", "rt_paramlist");

                return localDM.ExecProc(10006, pl_id, rid, x, y, insert, step, direct, odirect, edirect, zone, pid, pl_gid, folder, denom) == "OK";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The argument order for procedure 10007 differs from this signature: edirect comes before
        /// zone, and pl_id and odirect are passed last.
        /// </summary>
        public static bool EditParam(int pl_id, int rid, int x, int y,
            int insert, int step, int direct, int odirect, int edirect, int zone, int pid)
        {
            try
            {
                return localDM.ExecProc(10007, rid, x, y, insert, step, direct, edirect, zone, pid, pl_id, odirect) == "OK";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes dependants before the report itself: objects of its parameters, then the
        /// parameters, then user links of type 4, then the report through procedure 10005.
        /// </summary>
        public static bool RemoveReport(int reportId)
        {
            try
            {
                //Удалить все объекты на параметрах
                localDM.ExecCommand("delete from rt_object where o_plid in (select pl_id from rt_paramlist where pl_rid  = {0})", reportId);
                //Удалить все параметры
                localDM.ExecCommand("delete from rt_paramlist where pl_rid = {0}", reportId);
                // A failing link delete is ignored so that it does not stop the report from being
                // removed.
                try
                {
                    localDM.ExecCommand("delete from web_UserLink where tp=4 and idlink={0}", reportId);

                }
                catch { }


                //Удалить сам отчет
                return localDM.ExecProc(10005, reportId) == "OK";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike most readers here, a failed query returns null rather than an empty DataSet.
        /// </summary>
        public static DataSet Exec(string alias, string sql, params object[] args)
        {
            DataSet ds = new DataSet();

            if (localDM.ExecQry(ds, alias, sql, args))
                return ds;

            return null;
        }

        /// <summary>
        /// Получить описание отчета
        /// </summary>
        /// <param name="report">Отчет</param>
        public static void GetReportParams(ReportParams report)
        {
            // Fills the fields of report from its row. If the row is missing or the query fails,
            // the outer catch ends the method quietly, leaving report unchanged or only partly
            // filled.
            try
            {
                var ds = new DataSet();

                try
                {
                    // When rt_xls has no sha1 column a constant is selected under the same name,
                    // so the result always contains a sha1 column.
                    if (localDM.IsFieldExists("rt_xls", "sha1"))
                    {
                        localDM.ExecQry(ds, "GetReportParams",
                        "select r.*, v.voc_txt, x.x_ext,x.sha1 " +
                        " from rt_report r left join rs_vocab v on "+
                        " r.r_gid = v.voc_id and v.voc_gid = 0"+
                        " left join rt_xls x on x.x_id = r.r_xls where r.r_id = {0}", report.reportId);
                    }
                    else
                    {
                        localDM.ExecQry(ds, "GetReportParams",
                        "select r.*, v.voc_txt, x.x_ext, 'aa' as sha1" +
                        " from rt_report r left join rs_vocab v on " +
                        " r.r_gid = v.voc_id and v.voc_gid = 0" +
                        " left join rt_xls x on x.x_id = r.r_xls where r.r_id = {0}", report.reportId);
                    }
                }
                catch { }
             
                // If the inner query threw, the table does not exist, this access throws, and the
                // outer catch ends the method.
                if (ds.Tables["GetReportParams"].Rows.Count > 0)
                {
                    report.reportName = ds.Tables["GetReportParams"].Rows[0]["r_name"].ToString();
                    report.groupName = ds.Tables["GetReportParams"].Rows[0]["voc_txt"].ToString();
                    // Reverses the '|' substitution made by InsertReport and EditReport, giving
                    // back the original backslashes.
                    report.templateFile = ds.Tables["GetReportParams"].Rows[0]["r_template"].ToString().Replace('|', '\\');
                    report.info = ds.Tables["GetReportParams"].Rows[0]["r_info"].ToString();
                    // A NULL folder becomes a null groupId, matching the "null" text that
                    // InsertReport and EditReport send for it.
                    report.groupId = ds.Tables["GetReportParams"].Rows[0]["r_gid"] == DBNull.Value ? null : (int?)Convert.ToInt32(ds.Tables["GetReportParams"].Rows[0]["r_gid"]);
                    report.pageNum = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_pagenum"].ToString());
                    report.docMode = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_docmode"].ToString());
                    report.reportXls = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_xls"].ToString());

                    // Only r_choosefid defaults to 0 for NULL. The other int.Parse fields throw on
                    // NULL (empty text), which leaves the fields set so far assigned and skips the
                    // rest.
                    report.chooseFiders = ds.Tables["GetReportParams"].Rows[0]["r_choosefid"] is DBNull ? 0 : int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_choosefid"].ToString());
                    report.copyRow = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_copyRow"].ToString());
                    report.coordRow = ds.Tables["GetReportParams"].Rows[0]["r_coordRow"].ToString();
                    report.cntTypeRow = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_cntTypeRow"].ToString());
                    report.copyCol = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_copyCol"].ToString());
                    report.coordCol = ds.Tables["GetReportParams"].Rows[0]["r_coordCol"].ToString();
                    report.cntTypeCol = int.Parse(ds.Tables["GetReportParams"].Rows[0]["r_cntTypeCol"].ToString());

                    report.ext = ds.Tables["GetReportParams"].Rows[0]["x_ext"].ToString();
                    try
                    {
                        // Wrapped separately so a failure reading sha1 does not discard the fields
                        // already set.
                        report.sha1 = ds.Tables["GetReportParams"].Rows[0]["sha1"].ToString();
                    }
                    catch {}

                }
                else
                {
                    throw new Exception(CommonResource.cSqlExecError);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the largest number of objects attached to any single parameter row of the report
        /// whose parameter belongs to vocabulary group 1. For example, rows with 3 and 5 objects
        /// give 5. When the report has none, it falls back to the count of fider rows the user may
        /// see.
        /// </summary>
        public static int GetFidersCount(int reportId)
        {
            var count = localDM.GetNumber("select coalesce(max(cnt), 0) as cnt from (" +
                "select count(*) as cnt" +
                " from rt_paramlist, rs_param, rs_vocab, rt_object" +
                " where pl_pid=p_id and p_gid=voc_id and voc_gid=1 and pl_rid={0} and pl_id=o_plid" +
                " group by pl_id) t", reportId);

            if (count == 0)
            {
                var allowedFider = ARM.MainVar.UserInfo.getAllowedFiders(localDM);
                // An empty allowed list applies no filter, so the fallback counts every row of
                // t_Fiders.
                if (allowedFider != "")
                    allowedFider = " where idfiders in (" + IdList(allowedFider) + ")";

                count = localDM.GetNumber("select count(*) as cnt from t_Fiders{0}", allowedFider);
            }

            return count;
        }

        /// <summary>
        /// Same as GetFidersCount for vocabulary group 2. The fallback counts gr_descr rows,
        /// filtered by idgr against the list returned by getAllowedFiders.
        /// </summary>
        public static int GetGroupCount(int reportId)
        {
            var count = localDM.GetNumber("select coalesce(max(cnt), 0) as cnt from " +
                "(select count(*) as cnt" +
                " from rt_paramlist, rs_param, rs_vocab, rt_object" +
                " where pl_pid=p_id and p_gid=voc_id and voc_gid=2 and pl_rid={0} and pl_id=o_plid" +
                " group by pl_id) t", reportId);

            if (count == 0)
            {
                var allowedFider = ARM.MainVar.UserInfo.getAllowedFiders(localDM);
                if (allowedFider != "")
                    allowedFider = " where idgr in (" + IdList(allowedFider) + ")";

                count = localDM.GetNumber("select count(*) as cnt from gr_descr{0}", allowedFider);    
            }
            return count;
        }

        /// <summary>
        /// Получить список параметров для отчета
        /// </summary>
        /// <param name="reportId">Идентификатор отчета</param>
        /// <param name="alias">Псевдоним датасета</param>
        /// <returns>Список параметров</returns>
        public static DataSet GetParamList(int reportId, string alias)
        {
            // The pl_param column is selected only when it exists; otherwise an empty constant
            // keeps the column set the same. rt_sql is grouped by parameter and mode, so a
            // parameter with SQL in two modes yields two rows. Errors leave an empty DataSet.
            var ds = new DataSet();

            try 
            {
                if(localDM.IsFieldExists("rt_paramlist", "pl_param"))
                    localDM.ExecQry(ds, alias, 
                        "select * from (" +
                        " select pl_id, p_name, pl_x, pl_y, pl_insert, pl_step, pl_direct, pl_edirect, pl_zone, pl_pid, pl_objdirect, pl_param from rt_paramlist, rs_param where p_id = pl_pid and pl_rid = {0} " +
                        " ) T1 LEFT JOIN (select min(sql_txt) as sql_txt, sql_pid, sql_mode from rt_sql group by sql_pid, sql_mode) T2 ON T1.pl_pid = T2.sql_pid ORDER BY pl_insert, pl_id", reportId);
                else
                    localDM.ExecQry(ds, alias, 
                        "select * from (" +
                        " select pl_id, p_name, pl_x, pl_y, pl_insert, pl_step, pl_direct, pl_edirect, pl_zone, pl_pid, pl_objdirect, '' as pl_param from rt_paramlist, rs_param where p_id = pl_pid and pl_rid = {0} " +
                        " ) T1 LEFT JOIN (select min(sql_txt) as sql_txt, sql_pid, sql_mode from rt_sql group by sql_pid, sql_mode) T2 ON T1.pl_pid = T2.sql_pid ORDER BY pl_insert, pl_id", reportId);
            }
            catch { }

            return ds;
        }


        /// <summary>
        /// Получить список отчетов
        /// </summary>
        /// <param name="alias">Псевдоним датасета</param>
        /// <param name="gid">Идентификатор папки отчета</param>
        /// <returns>Список отчетов</returns>
        public static DataSet GetReportList(string alias, int gid, string repList)
        {
            var ds = new DataSet();

            var filter = "";
            // A list containing "0", or an empty list, applies no report filter.
            if (repList != "" && !ARM.MainVar.FindInList(repList, "0")) filter = string.Format(" and r_id in({0})", IdList(repList));

            // Document mode 0 shows the resource text CommonResource.cNew, while 1 and any other
            // value show fixed literals. The overload below uses resource strings for every case.
            localDM.ExecQry(ds, alias,
                "select  r_id, r_name, r_template, " +
                        "case r_docmode when 0 then '" + CommonResource.cNew + "' " +
                        "when 1 then 'существующий' " +
                        "else 'новый' end as r_docmode" +
                " from rt_report where r_gid={0}{1}", gid, filter);
                
            return ds;
        }

        /// <summary>
        /// Получить список отчетов
        /// </summary>
        /// <param name="alias">Псевдоним датасета</param>
        /// <param name="repList">Список идентфиторов отчетов</param>
        /// <returns>Список отчетов</returns>
        public static DataSet GetReportList(string alias, string reportIds, string repList)
        {
            // reportIds are tree ids as built by GetGroupList, which is why r_id + 100000 is
            // compared: "100012" selects report 12. Both lists are normalised by IdList, which
            // throws on a non-numeric entry.
            DataSet ds = new DataSet();

            var filter = string.Empty;
            if (!string.IsNullOrEmpty(repList) && !ARM.MainVar.FindInList(repList, "0")) filter = string.Format(" AND r_id IN ({0})", IdList(repList));

            localDM.ExecQry(ds, alias,
                "SELECT r_id, r_name, r_template, CASE r_docmode WHEN 0 THEN '" + CommonResource.cNew + "' WHEN 1 THEN '" + CommonResource.cExist + "' " +
                "ELSE '" + CommonResource.cNew + "' END as r_docmode FROM rt_report WHERE r_id + 100000 IN ({0}){1}", IdList(reportIds), filter);

            return ds;
        }

        #endregion

        #region Методы для работы с параметрами

        /// <summary>
        /// Получить список свободных параметров указанной папки
        /// </summary>
        /// <param name="alias">Псевдоним папки</param>
        /// <param name="gid">Идентификатор папки</param>
        /// <returns>Параметры указанной папки</returns>
        public static DataSet GetGroupParams(string alias, int gid)
        {
            DataSet ds = new DataSet();

            // Returns the parameter definitions of one parameter folder, ordered by id; the query
            // result is not checked, so a failure leaves the DataSet without that table.
            localDM.ExecQry(ds, alias, "select * from rs_param where p_gid = {0} order by p_id", gid);

            return ds;
        }

        /// <summary>
        /// Получить список из вокаба соответствующих id группы
        /// </summary>
        /// <param name="alias">Псевдоним датасета</param>
        /// <param name="voc_gid">Идентификатор группы словаря</param>
        /// <returns>Список папок указанной группы словаря</returns>
        public static DataSet GetVocGroup(string alias, int voc_gid)
        {
            DataSet ds = new DataSet();

            localDM.ExecQry(ds, alias, "select * from rs_vocab where voc_gid = {0} order by voc_id", voc_gid);

            return ds;
        }

        /// <summary>
        /// Lists the parameter placements of report rid, grouped by the settings they share. folder
        /// -2 means all folders, the same value GetParamFoldersForFilter offers as its first row.
        /// </summary>
        public static DataSet GetParamGroups(string alias, int rid, int folder)
        {
            var filter = string.Empty;
            if (folder != -2)
                filter = " and pl_folder = " + folder;

            DataSet ds = new DataSet();
            // pl_edirect values above 10000 are reduced to their last decimal digit before being
            // matched against t_channels: 10023 gives 3, while 7 stays 7. The "MS" branch uses %
            // because it has no mod function.
            string cmp = " case when pl_edirect > 10000 then mod(pl_edirect, 10) else pl_edirect end as pl_dr ";
            if (ARM.MainVar.cDB_TYPE == "MS") cmp = " case when pl_edirect > 10000 then pl_edirect % 10 else pl_edirect end as pl_dr ";


            // {3} is ARM.MainVar.DbPlus, placed as the string concatenation operator between the
            // number and the names. voc_gid > 0 and < 3 limits rows to vocabulary groups 1 and 2,
            // and min(cname) picks one channel name per group.
            string sql =   String.Format("select voc_id, (cast(pl_gid as varchar) {3}' - '{3} voc_txt) as voc_txt, voc_param, min(cname) as pl_edirect_str, pl_zone, pl_direct, pl_step, pl_gid, (select voc_txt from rs_vocab where voc_gid = 3 and voc_id = pl_folder) as folder_name, pl_edirect " +
                                                " from (select *, {2} from rt_paramlist where pl_rid = {0}) pl, " + 
												" rs_param, rs_vocab, t_channels, sp_quality where p_id = pl_pid and p_gid = voc_id and voc_gid > 0 and voc_gid < 3 {1} and" + 
                                                " paramref=idparam and dr=pl.pl_dr group by voc_id, voc_txt, voc_param, pl_direct, pl_step, pl_edirect, pl_zone, pl_gid, pl_folder order by pl_gid", rid, filter, cmp, ARM.MainVar.DbPlus);

            localDM.ExecQry(ds, alias, sql);
              
            return ds;
        }

        public static int GetParamUserFoldersCount(int rid)
        {
            int count = 0;
            try
            {
                // Counts the user folders (vocabulary group 3) with a non-negative id that are
                // used by placements of report rid; an error leaves 0.
                count = localDM.GetNumber("select count(*) from rs_vocab where voc_id >= 0 and voc_gid = 3 and voc_id in (select pl_folder from rt_paramlist where pl_rid = {0}) ", rid);
            }
            catch (Exception) { }

            return count;
        }

        public static DataSet GetParamFoldersForFilter(string alias, int rid)
        {
            DataSet ds = new DataSet();

            // The first row, with voc_id -2, is the "all" entry, and GetParamGroups treats -2 as
            // no folder filter. ARM.MainVar.OraDual is inserted as {1} right after that constant
            // select.
            localDM.ExecQry(ds, alias, "select -2 as voc_id, '" + CommonResource.cAll + "' as voc_txt{1} union all select voc_id, voc_txt from rs_vocab where voc_gid = 3 and voc_id in (select pl_folder from rt_paramlist where pl_rid = {0}) ", rid, ARM.MainVar.OraDual);

            return ds;
        }

        public static DataSet GetParamList(string alias, int rid, int gid, int pl_direct, int pl_step, int pl_edirect, int pl_gid)
        {
            DataSet ds = new DataSet();

            try
            {
                // Like the report-wide GetParamList, an empty pl_param is selected when the column
                // is missing. Rows are limited to one placement group, identified by folder,
                // direction, step, sub-direction and pl_gid.
                if (localDM.IsFieldExists("rt_paramlist", "pl_param"))
                    localDM.ExecQryNE(ds, alias,
                    "select pl_id, p_id,  p_name, pl_x, pl_y, pl_insert, pl_objdirect, pl_param" +
                    " from rt_paramlist, rs_param where pl_pid = p_id and p_gid = {0} and pl_direct = {1} and pl_step = {2} and" +
                    " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5} order by p_id", gid, pl_direct, pl_step, pl_edirect, rid, pl_gid);
                else
                    localDM.ExecQry(ds, alias,
                    "select pl_id, p_id,  p_name, pl_x, pl_y, pl_insert, pl_objdirect, '' as pl_param" +
                    " from rt_paramlist, rs_param where pl_pid = p_id and p_gid = {0} and pl_direct = {1} and pl_step = {2} and" +
                    " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5} order by p_id", gid, pl_direct, pl_step, pl_edirect, rid, pl_gid);
            }
            catch { }

            return ds;
        }

        /// <summary>
        /// Получить описание параметра
        /// </summary>
        /// <param name="paramId">Идентификатор параметра</param>
        /// <param name="groupName">Папка к которой принадлежит параметр</param>
        /// <param name="groupId">Идентификатор папки</param>
        /// <param name="parName">Название параметра</param>
        /// <param name="direct">Направление размещения объектов</param>
        /// <param name="step">Шаг объектов</param>
        /// <param name="x">Координата X</param>
        /// <param name="y">Координата Y</param>
        /// <param name="edirect">Направление размещения подпараметров</param>
        /// <param name="gid">Идентификатор группы параметра</param>
        /// <param name="pid">Идентификатор параметра</param>
        /// <returns>Результат операции. True - удачно. False - не удачно</returns>
        public static bool GetParamInfo(int paramId, ref string groupName, ref int groupId, ref string parName, ref int direct, ref int step, ref int x, ref int y, ref int edirect, ref int gid, ref int pid)
        {
            // The ref arguments are assigned one after another, so a parse failure part way leaves
            // the earlier ones changed while the method returns false. voc_gid != 0 excludes
            // report folders, which use group 0.
            try
            {
                DataSet ds = new DataSet();

                localDM.ExecQry(ds, "paramInfo",
                    "select p_name, pl_x, pl_y, pl_step, pl_direct, pl_edirect, voc_txt, voc_id, voc_gid, pl_pid, pl_direct" +
                    " from rt_paramlist, rs_param, rs_vocab " +
                    " where voc_id = p_gid and p_id = pl_pid and voc_gid !=0 and pl_id = {0} ",
                    paramId);

                if (ds.Tables["paramInfo"].Rows.Count > 0)
                {
                    groupName = ds.Tables["paramInfo"].Rows[0]["voc_txt"].ToString();
                    groupId = int.Parse(ds.Tables["paramInfo"].Rows[0]["voc_id"].ToString());
                    parName = ds.Tables["paramInfo"].Rows[0]["p_name"].ToString();
                    direct = int.Parse(ds.Tables["paramInfo"].Rows[0]["pl_direct"].ToString());
                    edirect = int.Parse(ds.Tables["paramInfo"].Rows[0]["pl_edirect"].ToString());
                    step = int.Parse(ds.Tables["paramInfo"].Rows[0]["pl_step"].ToString());
                    x = int.Parse(ds.Tables["paramInfo"].Rows[0]["pl_x"].ToString());
                    y = int.Parse(ds.Tables["paramInfo"].Rows[0]["pl_y"].ToString());
                    gid = int.Parse(ds.Tables["paramInfo"].Rows[0]["voc_gid"].ToString());
                    pid = int.Parse(ds.Tables["paramInfo"].Rows[0]["pl_pid"].ToString());
                }
                else
                {
                    throw new Exception(CommonResource.cSqlExecError);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }


        #endregion

        #region Методы для работы с объектами

        /// <summary>
        /// type 1 lists fiders, type 2 lists groups, and -1 lists both through UNION ALL. Any other
        /// type runs no query and returns a DataSet with no table.
        /// </summary>
        public static DataSet GetObjectList(string alias, int rid, int gid, int pl_direct, int pl_step, int pl_edirect, int pl_gid, int type)
        {
            var ds = new DataSet();
            if (type == 1)
                localDM.ExecQry(ds, alias, "select o_fid as id, namefider as name" +
                    " from rt_object, t_fiders where idfiders = o_fid and o_plid in " +
                    "(select pl_id " +
                    " from rt_paramlist, rs_param " +
                    " where pl_pid = p_id and " +
                    " p_gid = {0} and pl_direct = {1} and pl_step = {2} and" +
                    " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5}) group by o_fid, namefider", 
                    gid, pl_direct, pl_step, pl_edirect, rid, pl_gid);
            if (type == 2)
                localDM.ExecQry(ds, alias, "select o_gid as id, namegr as name" +
                    " from rt_object, gr_descr where idgr = o_gid and o_plid in " +
                    "(select pl_id " +
                    " from rt_paramlist, rs_param " +
                    " where pl_pid = p_id and " +
                    " p_gid = {0} and pl_direct = {1} and pl_step = {2} and" +
                    " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5}) group by o_gid, namegr", 
                    gid, pl_direct, pl_step, pl_edirect, rid, pl_gid);
            if (type == -1)
            {
                // The six filter values are passed twice, once for {0}-{5} and once for {6}-{11},
                // because both halves of the union repeat the placement filter. {12} prefixes the
                // fgetfiderpath function name.
                localDM.ExecQry(ds, alias, "select o_gid as id, namegr as name" +
                    " from rt_object, gr_descr where idgr = o_gid and o_plid in " +
                    "(select pl_id " +
                    " from rt_paramlist, rs_param " +
                    " where pl_pid = p_id and " +
                    " p_gid = {0} and pl_direct = {1} and pl_step = {2} and" +
                    " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5}) group by o_gid, namegr union all" + 
                    " select o_fid as id, {12}fgetfiderpath(o_fid,1) as name" +
                    " from rt_object, t_fiders where idfiders = o_fid and o_plid in " +
                    "(select pl_id " +
                    " from rt_paramlist, rs_param " +
                    " where pl_pid = p_id and " +
                    " p_gid = {6} and pl_direct = {7} and pl_step = {8} and" +
                    " pl_edirect = {9} and pl_rid = {10} and pl_gid = {11}) group by o_fid, namefider",
                    gid, pl_direct, pl_step, pl_edirect, rid, pl_gid,
                    gid, pl_direct, pl_step, pl_edirect, rid, pl_gid, ARM.MainVar.FuncPrefix);

               
            }
            return ds;
        }

        /// <summary>
        /// Builds a comma-separated id text. For rows (5,0) and (7,0) it makes "5, 7, ", and Trim
        /// cuts that to "5, 7". A zero in either column is skipped. With no rows the initial "0, "
        /// trims to "0", and any exception yields "".
        /// </summary>
        public static string GetObjectList(int plId)
        {
            try
            {
                string objects = "0, ";
                DataTable oList = GetObjectsTable(plId);
                if (oList.Rows.Count > 0) objects = "";
                foreach (DataRow row in oList.Rows)
                {
                    if (row[0].ToString() != "0")
                        objects += row[0] + ", ";
                    if (row[1].ToString() != "0")
                        objects += row[1] + ", ";
                }

                return objects.Trim(',', ' ');
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same selection as the string overload but returns the raw cell values, not text; errors
        /// leave the list empty or partly filled.
        /// </summary>
        public static ArrayList GetObjectList_(int plId)
        {
            ArrayList objects = new ArrayList();
            try
            {
                foreach (DataRow row in GetObjectsTable(plId).Rows)
                {
                    if (row[0].ToString() != "0")
                        objects.Add(row[0]);
                    if (row[1].ToString() != "0")
                        objects.Add(row[1]);
                }
            }
            catch { }

            return objects;
        }

        /// <summary>
        /// Chooses the query by the vocabulary group of the parameter behind placement plId. Group
        /// 1 (fiders) joins t_conftree, keeps only FIDER and CALCDATA entries, and orders by
        /// sort_id when that column exists, then sortnum. Any other group orders by o_gid.
        /// </summary>
        private static DataTable GetObjectsTable(int plId)
        {
            int objGid = localDM.GetNumber("select voc_gid from rs_vocab g, rs_param p, rt_paramlist l where l.pl_id={0} and l.pl_pid=p.p_id and p.p_gid=g.voc_id and g.voc_gid>0", plId);

            DataSet ds = new DataSet();

            bool useSortId = localDM.IsFieldExists("rt_object", "sort_id");

            if (objGid == 1)
            {
                // {1} becomes "sort_id," or a blank, so the clause reads either "ORDER BY sort_id,
                // sortnum" or "ORDER BY sortnum".
                localDM.ExecQry(ds, "oList", "SELECT  o_fid, o_gid FROM rt_object, t_conftree WHERE objref = o_fid AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA') AND o_plid = {0} ORDER BY {1} sortnum", plId, useSortId ? "sort_id," : " ");

                return ds.Tables["oList"];
            }

            localDM.ExecQry(ds, "oList", "select o_fid, o_gid from rt_object where o_plid = {0} order by o_gid", plId);

            return ds.Tables["oList"];
        }

        public static bool IsUseLocalSort(int plId)
        {
            // True when any object of the placement has a positive sort_id; NULL counts as 0.
            return localDM.GetNumberNE("select count(*) from rt_object where o_plid = {0} and coalesce(sort_id, 0) > 0", plId) > 0;
        }

        public static bool RemoveParam(int id)
        {
            try
            {
                // Single placement removal is done by procedure 10008.
                return localDM.ExecProc(10008, id) == "OK";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Objects are deleted before the placements they reference; the same six-value filter is
        /// used as in the placement and object lists.
        /// </summary>
        public static bool RemoveParam(int rid, int gid, int pl_direct, int pl_step, int pl_edirect, int pl_gid)
        {
            try
            {
                localDM.ExecCommand(
                    "delete from rt_object where o_plid in " +
                        "(select pl_id " +
                        " from rt_paramlist, rs_param " +
                        " where pl_pid = p_id and " +
                        " p_gid = {0} and pl_direct = {1} and pl_step = {2} and" +
                        " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5})",
                    gid, pl_direct, pl_step, pl_edirect, rid, pl_gid);

                localDM.ExecCommand(
                    "delete from rt_paramlist where pl_pid in " +
                        "(select p_id from rs_param where p_gid = {0}) and pl_direct = {1} and pl_step = {2} and" +
                        " pl_edirect = {3} and pl_rid = {4} and pl_gid = {5}",
                    gid, pl_direct, pl_step, pl_edirect, rid, pl_gid);
                
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Методы для работы с объектами

        /// <summary>
        /// objects is normalised by IdList first, so non-numeric input throws and ends up as false.
        /// A leading comma is added so "0{1}" becomes "0,5,7"; with no ids it stays "0", which
        /// keeps the IN list valid.
        /// </summary>
        public static bool InsertObjects(int plid, string objects, int type, string objectsSortId)
        {
            try
            {
                objects = IdList(objects);
                if (objects.Length != 0)
                    objects = "," + objects;

                if (ARM.MainVar.cDB_TYPE == "PG")
                {
                    if (type == 1)
                    {
                        localDM.ExecCommand("insert into rt_object(o_id, o_plid, o_gid, o_fid) "
                            + "select nextval('rseq_objects'), {0}, 0, idfiders from t_fiders where idfiders in (0{1})", plid, objects);

                        if (localDM.IsFieldExists("rt_object", "sort_id"))
                        {
                            // Because of the leading comma obj[0] is empty, so the loop starts at
                            // 1 and pairs obj[i] with sortId[i - 1]. For objects "5,7" and sort
                            // ids "10,20", fider 5 gets 10 and fider 7 gets 20. Fewer sort ids
                            // than objects throws inside the loop after the inserts have already
                            // run.
                            string[] obj = objects.Split(',');
                            string[] sortId = objectsSortId.Split(',');

                            for (int i = 1; i < obj.Length; i++)
                                localDM.ExecCommand("update rt_object set sort_id={0} where o_plid={1} and o_fid={2}", long.Parse(sortId[i - 1].Trim(), System.Globalization.CultureInfo.InvariantCulture), plid, obj[i]);
                        }

                        // Returns true here without checking the insert result.
                        return true;
                    }

                    // Groups go into o_gid with o_fid 0; no sort ids are written for groups.
                    if (type == 2)
                        return localDM.ExecCommand("insert into rt_object(o_id, o_plid, o_fid, o_gid) "
                            + "select nextval('rseq_objects'), {0}, 0, idgr from gr_descr where idgr in (0{1})", plid, objects);
                }

                // Oracle uses the sequence.nextval form and writes no sort_id values.
                if (ARM.MainVar.cDB_TYPE == "ORA")
                {
                    if (type == 1)
                        return localDM.ExecCommand("insert into rt_object(o_id, o_plid, o_gid, o_fid) "
                            + "select rseq_objects.nextval, {0}, 0, idfiders from t_fiders where idfiders in (0{1})", plid, objects);

                    if (type == 2)
                        return localDM.ExecCommand("insert into rt_object(o_id, o_plid, o_fid, o_gid) "
                            + "select rseq_objects.nextval, {0}, 0, idgr from gr_descr where idgr in (0{1})", plid, objects);
                }

                // No o_id value is supplied in this branch; otherwise it mirrors the PostgreSQL
                // branch, sort_id update included.
                if (ARM.MainVar.cDB_TYPE == "MS")
                {
                    if (type == 1)
                    {
                        localDM.ExecCommand("insert into rt_object(o_plid, o_gid, o_fid) "
                                        + "select {0}, 0, idfiders from t_fiders where idfiders in (0{1})", plid, objects);
                     
                        if (localDM.IsFieldExists("rt_object", "sort_id"))
                        {
                            string[] obj = objects.Split(',');
                            string[] sortId = objectsSortId.Split(',');

                            for (int i = 1; i < obj.Length; i++) 
                                localDM.ExecCommand("update rt_object set sort_id={0} where o_plid={1} and o_fid={2}", long.Parse(sortId[i - 1].Trim(), System.Globalization.CultureInfo.InvariantCulture), plid, obj[i]);
                        }

                        return true;
                    }
                        

                    if (type == 2)
                        return localDM.ExecCommand("insert into rt_object(o_plid, o_fid, o_gid) "
                                        + "select {0}, 0, idgr from gr_descr where idgr in (0{1})", plid, objects);
                }
            }
            catch
            {
            }

            // Reached for any type other than 1 or 2, for an unknown database type, and after
            // exceptions.
            return false;
        }

        public static bool RemoveObjects(int plid)
        {
            try
            {
                // Deletes every object of the placement; exceptions give false.
                return localDM.ExecCommand("delete from rt_object where o_plid = {0}", plid);
            }
            catch
            {
            }

            return false;
        }

        #endregion
        #region Методы для работы со справочником

        public static int InsertIntoVocab(string name, int gid, int? parentId)
        {
            try
            {
                // The new id is max + 1 over folders (voc_gid 0, voc_id >= 0), whatever gid is
                // passed.
                int id = localDM.GetNumber("select max(voc_id)+1 from rs_vocab where voc_gid = 0 and voc_id >=0");
                // The positional VALUES list relies on the column order of rs_vocab; the name is
                // escaped with QuoteSql for the quoted literal.
                string sql = string.Format("INSERT INTO rs_vocab VALUES ({0}, {1}, '{2}', {3})",
                    id, gid, QuoteSql(name), parentId == null ? "null" : parentId.ToString());

                // Returns the new id on success and -2 when the insert reports failure; -1 below
                // means an exception.
                return localDM.ExecCommand(sql) ? id : -2;
            }
            catch { }

            return -1;
        }

        public static int EditVocab(int id, int gid, string name)
        {
            try
            {
                // Procedure 10001 takes name, gid and id in that order; 0 means "OK", -1 anything
                // else.
                return localDM.ExecProc(10001, name, gid, id) == "OK" ? 0 : -1;
            }
            catch { }

            return -1;
        }
        /// <summary>
        /// Удалить только подготовленные отчеты и их данные
        /// </summary>
        /// <param name="id">Идентификатор отчета</param>
        /// <returns>Результат: -1 неуспешный, 0 успешный</returns>
        private static int RemoveGroupData(int id)
        {
            // Removes only the reports directly in folder id, children before parents: objects,
            // then placements, then reports. Procedure 10002 then receives 0 and id, and its
            // answer decides 0 or -1.
            try
            {
                //Удалить объекты
                localDM.ExecCommand("DELETE FROM rt_object WHERE o_plid IN (SELECT pl_id FROM rt_paramlist WHERE pl_rid IN (SELECT r_id FROM rt_report WHERE r_gid = {0}))", id);
                //Удалить параметры
                localDM.ExecCommand("DELETE FROM rt_paramlist WHERE pl_rid IN (SELECT r_id FROM rt_report WHERE r_gid = {0})", id);
                //Удалить отчеты
                localDM.ExecCommand("DELETE FROM rt_report WHERE r_gid = {0}", id);
                return localDM.ExecProc(10002, 0, id) == "OK" ? 0 : -1;
            }
            catch { }

            return -1;
        }

        /// <summary>
        /// Удаление папки, вложенных папок, отчетов, параметров и объектов
        /// </summary>
        /// <param name="id">Идентификатор папки в словаре. Начиная с этой папки все вложенное будет удалено</param>
        /// <returns>Результат -1 неуспешный, 0 успешный</returns>
        public static int RemoveGroup(int id)
        {
            // Descends into child folders first, depth first, so the deepest folders are cleared
            // before their parents. Child results are ignored, so a failing child does not stop
            // the parent from being processed.
            try
            {
                //выбор из списка дочерних папок данной папки
                string sql = string.Format("SELECT voc_id FROM rs_vocab WHERE voc_gid = 0 AND voc_param = {0}", id);

                DataSet ds = new DataSet();
                if (!localDM.ExecQry(ds, "tblGroups", sql)) 
                    return -1;

                //Вызвать функцию удаления для всех папок, которые есть в таблице
                foreach (DataRow row in ds.Tables["tblGroups"].Rows)
                    RemoveGroup(Convert.ToInt32(row["voc_id"]));

                //Удалить отчеты в папке и их данные
                return RemoveGroupData(id);
            }
            catch { }

            return -1;
        }
        #endregion

        #region Методы для работы с бинарными данными

        /// <summary>
        /// Doubles apostrophes so the value can sit inside a single-quoted SQL literal: it's
        /// becomes it''s. null is treated as empty.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated id list into canonical integers: " 5, ,07,12" becomes
        /// "5,7,12". Empty entries are dropped, and null or empty input gives "". A non-integer
        /// entry throws FormatException and a value beyond long throws OverflowException; callers
        /// place the result inside SQL IN lists.
        /// </summary>
        private static string IdList(string list)
        {
            var ids = new List<string>();
            foreach (var item in (list ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var text = item.Trim();
                if (text.Length == 0) continue;
                ids.Add(long.Parse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(",", ids);
        }

        public static int File2Blob(string path, string name)
        {
            // The new id comes from GetMaxInt on rt_xls.x_id.
            return File2Blob(path, name, localDM.GetMaxInt("x_id", "rt_xls"));
        }

        /// <summary>
        /// Reads the whole file and its SHA-1 first, then inserts one rt_xls row under id. With id
        /// -1 nothing is written and -1 is returned.
        /// </summary>
        public static int File2Blob(string path, string name, int id)
        {
            byte[] bytes = null;
            string sha1 = "";
            //Читаем файл в массив байтов
            try
            {
                // If the file cannot be read, -1 is returned and nothing is inserted.
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                // Convert.ToInt32 throws for files longer than int.MaxValue, which the catch turns
                // into -1.
                bytes = new byte[fs.Length];
                fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
                fs.Close();

                sha1 = ARM.MainVar.GetSha1(path);
            }
            catch { return -1; }

            if (id != -1)
                //Записываем массив байтов в поле типа BLOB
                
                {
                    // The sha1 variant s2 replaces s1 only when the column exists. In both, {0} is
                    // the placeholder for the file bytes.
                    var s1 = "insert into rt_xls (x_id, x_name, x_bytes, x_ext) values (" + id + ", '" + QuoteSql(name) + "',{0}, '" + QuoteSql(Path.GetExtension(path).Trim('.')) + "')";
                    var s2 = "insert into rt_xls (x_id, x_name, x_bytes, x_ext, sha1) values (" + id + ", '" + QuoteSql(name) + "',{0}, '" + QuoteSql(Path.GetExtension(path).Trim('.')) + "','" + sha1 + "')";
                    if (localDM.IsFieldExists("rt_xls", "sha1"))
                        s1 = s2;

                    // Oracle receives the raw bytes through BytesToBlob, whose exceptions are not
                    // caught here. Other databases get the bytes as quoted Bytes2Hex text, e.g.
                    // '1F-A0'.
                    if (ARM.MainVar.cDB_TYPE == "ORA")
                    {
                        localDM.BytesToBlob(s1, bytes);
                    }
                    else{
                         try{
                            localDM.ExecCommand(s1, ("'" + Bytes2Hex(bytes) + "'"));
                         }catch{ return -1; }
                         }
                }

            //Возвращаем id, который хранится в таблице
            return id;
        }

        public static bool DeleteBlob(int id)
        {
            try
            {
                // Returns the ExecCommand result; exceptions give false.
                return localDM.ExecCommand("delete from rt_xls where x_id = {0}", id);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the name and bytes of an existing row. On Oracle s1 is used, so sha1 is not
        /// updated there, and true is returned without a result. Elsewhere s2 also writes sha1 when
        /// that column exists.
        /// </summary>
        public static bool UpdateBlob(string path, string name, int id)
        {
            byte[] bytes = null;

            //Читаем файл в массив байтов
            try
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                bytes = new byte[fs.Length];
                fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
                fs.Close();
            }
            catch { return false; }
            // This runs outside the try, so a path that cannot be hashed throws to the caller. A
            // failed read above returns false.
            var sha1 = ARM.MainVar.GetSha1(path);

            var s1 = "update rt_xls set x_name = '" + QuoteSql(name) + "', x_bytes={0} where x_id=" + id;
            // {0} is the quoted hex text and {1} the SHA-1, which is already wrapped in quotes in
            // the statement.
            var s2 = "update rt_xls set x_name = '" + QuoteSql(name) + "', x_bytes={0}, sha1='{1}' where x_id=" + id;

            //Записываем массив байтов в поле типа BLOB
            if (ARM.MainVar.cDB_TYPE == "ORA")
            {
                localDM.BytesToBlob(s1, bytes);
            }
            else{
                try{
                    if (localDM.IsFieldExists("rt_xls", "sha1"))
                        return localDM.ExecCommand(s2, ("'" + Bytes2Hex(bytes) + "'"), sha1);
                    else
                        return localDM.ExecCommand(s1, ("'" + Bytes2Hex(bytes) + "'"));
                 }catch{ return false; }
                 }
            return true;

        }

        /// <summary>
        /// If the file at path already has the stored SHA-1, its length is returned without reading
        /// the database. Otherwise the hex text is read and decoded, and the bytes are written to
        /// path. -1 means no data or a failed write.
        /// </summary>
        public static long Blob2File(string path, int id, bool overide, string Sha1)
        {
            if (ARM.MainVar.GetSha1(path) == Sha1) return new FileInfo(path).Length;
            //Считываем массив байтов из таблицы
            string tmp = localDM.GetStringNE("select x_bytes from rt_xls where x_id = {0}", id);
            // A missing row or empty value gives -1 before HexToBytes, which cannot decode an
            // empty string.
            if (string.IsNullOrEmpty(tmp)) return -1;
            byte[] bytes = HexToBytes(tmp);
            int l = bytes.Length;

            try
            {
                // Create overwrites an existing file; CreateNew throws if it exists, which the
                // catch turns into -1.
                FileMode fileMode = overide ? FileMode.Create : FileMode.CreateNew;
                //Записываем массив байтов в файл
                FileStream fs = new FileStream(path, fileMode, FileAccess.Write, FileShare.Write);
                fs.Write(bytes, 0, l);
                fs.Close();
            }
            catch
            {
                l = -1;
            }

            //Возвращаем размер загруженных байтов
            return l;
        }
        /// <summary>
        /// Преобразовывает массив байтов в строку
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string Bytes2Hex(byte[] b)
        {
            // Produces uppercase hex pairs joined by '-': {0x0A, 0xFF} becomes "0A-FF", 3n - 1
            // characters for n bytes.
            return BitConverter.ToString(b);
        }
        /// <summary>
        /// Обратное преобразование 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] HexToBytes(string s)
        {
            // Inverse of Bytes2Hex. A text of 3n - 1 characters gives (3n - 1) / 3 + 1 = n bytes
            // with integer division: "0A-FF" has length 5, so 5 / 3 + 1 = 2, read at offsets 0 and
            // 3. Any other layout can throw.
            int l = s.Length / 3 + 1;
            byte[] b = new byte[l];
            for (int i = 0; i < l; i++) b[i] = byte.Parse(s.Substring(i * 3, 2), System.Globalization.NumberStyles.HexNumber);
            return b;
        }

        #endregion

        public static int GetVocParam(int voc_id, int type)
        {
            try
            {
                // Reads voc_param for the entry; an exception gives 0.
                return localDM.GetNumber("select voc_param from rs_vocab where voc_id = {0} and voc_gid = {1}", voc_id, type);
            }
            catch { }

            return 0;
        }

        public static int GetParamGroup(int pid)
        {
            try
            {
                // Returns the parameter's folder id; an exception gives 0, the same value as
                // folder 0.
                return localDM.GetNumber("select p_gid from rs_param where p_id = {0}", pid);
            }
            catch { }

            return 0;
        }
    }
}
