/*
 * Wraps the shared DM data manager taken from MainVar.localDM with query helpers, cached
 * schema-feature flags and lookups for feeders, meters and rounding tails of a mailing task. The
 * private constructor runs once per object. It switches the thread culture to a dot decimal
 * separator and probes the database for optional tables and columns, storing the answers in public
 * bool fields. Query helpers go through CommonExecQry, which logs errors and returns false, or
 * through ExecQryException, which lets exceptions propagate. Lookup methods build SQL text with
 * composite-format placeholders that the DM methods fill from their trailing arguments.
 * GetFidersInfoByTask assembles FiderInfo records, and the tail methods compute rounding
 * remainders from d_gr30 sums.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using ARM;
using ARM.Properties;

namespace Common
{
    /// <summary>
    /// Класс для работы с БД
    /// </summary>
    internal partial class dbManager
    {
        #region Public
        /// <summary>
        /// Менеджер данных для расчетов
        /// </summary>
        public static DM dm;

        /// <summary>
        /// Data manager used only by dmStatusExecQry; the constructor points it at the same
        /// MainVar.localDM object as dm.
        /// </summary>
        private static DM dmStatus;
        /// <summary>
        /// Менеджер данных для отправки в УППД
        /// </summary>
        private static DM dmUPPD;

        #region Кеширование полей подписи
        /// <summary>
        /// Признак существования полей подписи в таблице ms_transport
        /// </summary>
        public bool IsSignTrFields;
        #endregion

        #region Библиотека работы с Excel
        /// <summary>
        /// Признак наличия библиотеки EPPlus.dll
        /// </summary>
        public bool IsEPPlusLib;
        #endregion

        /// <summary>
        /// Признак существования таблицы ms_archiverows
        /// </summary>
        public bool IsArchiveRows;
        /// <summary>
        /// Признак существования поля convert_to_pdf в таблице ms_tasks
        /// </summary>
        public bool IsNewFields;

        /// <summary>
        /// Признак существования поля disable_pokaz_recalc в таблице ms_tasks
        /// </summary>
        public bool IsDisablePokazIsSQLFields;

        /// <summary>
        /// Признак существования поля dateval в таблице ms_tasksparam
        /// </summary>
        public bool IsTasksParamDateVal;

        /// <summary>
        /// Признак существования poля sp_list.val_attach
        /// </summary>
        public bool IsSPListValAttach;
        #endregion

        /// <summary>
        /// Single-instance slot; because the constructor is private, objects can only be created
        /// from inside this class.
        /// </summary>
        private static dbManager instance;        

        private dbManager()
        {
            try
            {
                // dm is assigned before anything else can fail, so the catch block below can read
                // dm.DBCon.ConnectionString.
                dm = MainVar.localDM;
                dmStatus = MainVar.localDM;
                dmUPPD = null;

                // The current culture is cloned because the culture object on the thread may be
                // read-only; the writable copy gets a dot separator. After this, doubles formatted
                // on this thread (for example val in GetLoss) appear as 12.5 rather than 12,5 in
                // SQL text.
                CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                ci.NumberFormat.NumberDecimalSeparator = ".";
                Thread.CurrentThread.CurrentCulture = ci;

                #region Кеширование полей подписи
                // Each schema probe runs once here, and later code reads the cached bool instead
                // of querying the schema again.
                IsSignTrFields = IsTableFieldExists("ms_transport", "web_usesign");
                #endregion

                #region Библиотека работы с Excel                
                // EPPlus.dll is looked for in the executable's own folder, not in the current
                // working directory.
                IsEPPlusLib = File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "EPPlus.dll"));
                #endregion

                // Unlike the other probes, this one passes a null field name and only names the
                // table.
                IsArchiveRows = IsTableFieldExists("ms_archiverows", null);

                IsNewFields = IsTableFieldExists("ms_tasks", "convert_to_pdf");

                IsDisablePokazIsSQLFields = IsTableFieldExists("ms_tasks", "disable_pokaz_recalc");

                IsTasksParamDateVal = IsTableFieldExists("ms_tasksparam", "dateval");

                IsSPListValAttach = IsTableFieldExists("sp_list", "val_attach");
            }
            catch (Exception ex)
            {
                // Any setup failure is rethrown as a plain Exception that carries only the message
                // and the connection string on a new line; the original exception type and stack
                // trace are not kept.
                throw new Exception(ex.Message + "\r\n" + dm.DBCon.ConnectionString);
            }
        }

        #region SQL-функции
        /// <summary>
        /// Static entry point that runs SqlStr against dm and fills the table named Alias in DS;
        /// args fill the placeholders in SqlStr.
        /// </summary>
        public static bool dmExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
        {
            return CommonExecQry(dm, DS, Alias, SqlStr, args);
        }

        /// <summary>
        /// Same contract as dmExecQry, but the query runs against dmStatus.
        /// </summary>
        public bool dmStatusExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
        {
            return CommonExecQry(dmStatus, DS, Alias, SqlStr, args);
        }

        /// <summary>
        /// Same contract as dmExecQry, but the query runs against dmUPPD.
        /// </summary>
        public bool dmUPPDExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
        {
            return CommonExecQry(dmUPPD, DS, Alias, SqlStr, args);
        }

        /// <summary>
        /// Shared runner for the three ExecQry wrappers. It asks ExecQryCommon to throw on errors,
        /// catches the exception and logs the SQL text together with the full exception through
        /// WWErrors.ToConsole. No exception escapes this method, so false means either a logged
        /// error or a false result from ExecQryCommon.
        /// </summary>
        public static bool CommonExecQry(DM inDM, DataSet DS, string Alias, string SqlStr, params object[] args)
        {
            bool result = false;

            try
            {
                result = inDM.ExecQryCommon(DS, Alias, SqlStr, false, DM.ExceptionAction.ThrowException, args);
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole(1, 0, "Error in sql: " + SqlStr + " Error: " + ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Non-throwing variant of ExecQryException. It returns null both when the query reports
        /// failure and when it throws, so callers must check for null.
        /// </summary>
        public DataTable dmExecQryNE(string query, params object[] args)
        {            
            try
            {
                return ExecQryException(query, args);
            }
            catch
            {
                return null;
            }
        }

        public DataTable ExecQryException(string query, params object[] args)
        {
            string alias;
            DataSet DS;

            // Only the alias and the DataSet are created under the lock. Each call gets its own
            // DataSet, so the tick-based alias only has to name the single table filled into it
            // and read back below.
            lock (this)
            {
                alias = DateTime.Now.Ticks.ToString();
                DS = new DataSet();                
            }

            // A false result becomes null here, while exceptions from ExecQryCommon propagate to
            // the caller; dmExecQryNE turns them into null.
            if (!dm.ExecQryCommon(DS, alias, query, false, DM.ExceptionAction.ThrowException, args))
            {
                return null;
            }

            return DS.Tables[alias];
        }

        #endregion

        #region Технические методы

        public int ContractId
        {
            // Queried on every read with no caching. The query has no WHERE clause, so the value
            // comes from whatever row GetNumberNE takes from sp_descfirma.
            get { return dm.GetNumberNE("SELECT contractid FROM sp_descfirma"); }
        }

        /// <summary>
        /// Получение кодов в маркете по фидеру
        /// </summary>
        /// <param name="taskId">ID задачи</param>
        /// <param name="fiderId">ID фидера</param>
        /// <param name="isFider">Признак, является ли подключаемый элемент фидером</param>
        /// <returns>Коды фидера</returns>
        private string GetFiderNameFromTask(int taskId, int fiderId, bool isFider)
        {
            // subelement_type is 'F' when isFider is true and 'G' otherwise; the other
            // ms_mailfiders queries in this class use the same mapping.
            return dm.GetStringNE("SELECT codeinmaket FROM ms_mailfiders WHERE idtask = {0} AND subelement_id = {1} AND subelement_type = '{2}'", taskId, fiderId, isFider ? 'F' : 'G');
        }

        /// <summary>
        /// Получение ID фидера или группы из задачи по фидеру или группе
        /// </summary>
        /// <param name="taskId">ID задачи</param>
        /// <param name="codeInMaket">Код в макете фидера или группы, серийный номер - тепло</param>
        /// <param name="isFider">Признак, является ли подключаемый элемент фидером</param>
        /// <returns>ID фидера или группы</returns>
        private int GetFiderIDFromTaskByFiderByCodeinmaket(int taskId, string codeInMaket, bool isFider, bool isHeat)
        {
            // The heat query only uses placeholder {1}, so it matches t_schet by serial alone and
            // ignores the task and the type character. Example without heat: taskId 5, code A1,
            // isFider true gives "... idtask = 5 AND codeinmaket = 'A1' AND subelement_type =
            // 'F'".
            return dm.GetNumberNE(isHeat ? "SELECT idfiders FROM t_schet WHERE serial = '{1}'" :
                "SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND codeinmaket = '{1}' AND subelement_type = '{2}'", taskId, EscapeSqlLiteral(codeInMaket), isFider ? 'F' : 'G');
        }

        /// <summary>
        /// Чекбокс "Обр.. напр." в опциях задачи
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns>true, если Обр. напр</returns>
        private bool GetRevertDr(int taskId)
        {
            return false;
        }

        /// <summary>
        /// Получение флага Коэффициент из задачи
        /// </summary>
        /// <param name="taskId">ID задачи</param>
        /// <returns>true - Коэффициент включён</returns>
        private bool GetUseKoef(int taskId)
        {
            // Passes combine_bitmap with the mask 0x8 to GetCBValue; GetUseLoss below uses 0x20
            // instead. A bitmap of 40 (0x28) contains both bits.
            return GetCBValue(dm.GetNumberNE("SELECT combine_bitmap FROM ms_tasks WHERE idtask = {0}", taskId), 0x8);
        }

        public double GetKoef(int fiderId, DateTime dt)
        {
            try
            {
                // Calls the database function fgetfiderkoef, with the name prefixed by
                // MainVar.FuncPrefix. The date is formatted without a zone and the feeder id goes
                // into the WHERE clause.
                return dm.GetDoubleNE("SELECT {0}fgetfiderkoef(idfiders, {1}) FROM t_fiders WHERE idfiders = {2}", MainVar.FuncPrefix, MainVar.DateToDateTimeFormatNoZone(dt), fiderId);
            }
            catch
            {
                // Any exception from the call yields 1.0, a multiplier that leaves values
                // unchanged.
                return 1.0;
            }
        }

        /// <summary>
        /// Получение флага Потери из задачи
        /// </summary>
        /// <param name="taskId">ID задачи</param>
        /// <returns>true - Потери включены</returns>
        private bool GetUseLoss(int taskId)
        {
            return GetCBValue(dm.GetNumberNE("SELECT combine_bitmap FROM ms_tasks WHERE idtask = {0}", taskId), 0x20);
        }

        private double GetLoss(int fiderId, double val, DateTime dt, int dr)
        {
            // A zero value returns immediately without a database call.
            if (val == 0)
            {
                return 0;
            }

            try
            {
                // The loss function receives the feeder, the value, the date and the direction,
                // and MainVar.OraDual is appended after the call expression.
                double lossVal = dm.GetDoubleNE("SELECT {0}fgetLoss({1}, {2}, {3}, {4}){5}", 
                    MainVar.FuncPrefix, fiderId, val, MainVar.DateToDateTimeFormat(dt), dr, MainVar.OraDual);

                // For a positive input a zero loss result falls back to the input itself, while
                // for a negative input zero is returned as is. Example: val 12.5 with result 0
                // gives 12.5; val -3 with result 0 gives 0. Exceptions also return val unchanged.
                return (val > 0 && lossVal == 0) ? val : lossVal;
            }
            catch
            {
                return val;
            }
        }

        public void UseRequest(string inReq)
        {
            // Runs arbitrary command text through ExecCommandNE and returns no result.
            dm.ExecCommandNE(inReq);
        }

        public int GetIdSchetByFiderName(int taskId, string fiderName, DateTime date)
        {
            // Finds the feeder with this exact name among the task's 'F' rows; the name is escaped
            // before being placed inside the quotes.
            int fiderId = dm.GetNumberNE(
@"
SELECT subelement_id
FROM ms_mailfiders mf
LEFT JOIN (SELECT idfiders, namefider FROM t_fiders) f ON f.idfiders = mf.subelement_id
WHERE mf.idtask = {0} AND mf.subelement_type = 'F' AND f.namefider = '{1}'", taskId, EscapeSqlLiteral(fiderName));

            // A negative lookup result is treated as "feeder not found" and reported as -1.
            if (fiderId < 0)
            {
                return -1;
            }

            // fgetidschet is only called for feeders that have at least one t_schet row; a feeder
            // with no meter rows yields -1.
            if (dm.Exists("SELECT 1 FROM t_schet WHERE idfiders={0}", fiderId))
            {
                return dm.GetNumberNE("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, fiderId, MainVar.DateToDateFormat(date), MainVar.OraDual);
            }
            else
            {
                return -1;
            }
        }

        public int GetIdSchetByCodeinmaket(int taskId, string codeInMaket, DateTime date, bool isHeat)
        {
            if (isHeat)
            {
                // A heat meter is matched by serial. A row is active when dt_start <= date and
                // date < dt_end, with an open dt_end replaced by a far-future date so that
                // open-ended rows count. ORDER BY dt_start DESC puts the most recently started
                // match first.
                return dm.GetNumberNE("SELECT idschet FROM t_schet WHERE serial = '{0}' AND dt_start <= {1} AND coalesce(dt_end, {2}) > {1} ORDER BY dt_start DESC",
                    EscapeSqlLiteral(codeInMaket), MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(new DateTime(2099, 12, 31)));
            }

            // The feeder must be a task 'F' member with a current meter row (dt_end is null).
            // Because the subquery is compared with '=', it must return at most one row, so
            // codeinmaket should be unique among the task's feeders.
            int fiderId = dm.GetNumberNE("SELECT idfiders FROM t_schet\r\nWHERE idfiders = (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = 'F' AND codeinmaket = '{1}') AND dt_end is null", taskId, EscapeSqlLiteral(codeInMaket));

            // Only positive feeder ids go on to the dated meter search; anything else returns -1.
            if (fiderId > 0)
            {
                return dm.GetNumberNE("SELECT idschet FROM t_schet s WHERE idfiders = {0} AND dt_start <= {1} AND coalesce(dt_end, {2}) > {1} ORDER BY dt_start DESC",
                    fiderId, MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(new DateTime(2099, 12, 31)));
            }
            else
            {
                return -1;
            }
        }

        public int GetIdTypeFiderByCodeinmaket(int taskId, string codeInMaket, DateTime date, long serial = 0)
        {
            // Resolves the feeder type for a task code on a date. When serial > 0, the WHERE
            // clause also compares serial against the BILLING_SERIAL parameter of the meter if it
            // is non-empty, and against fgetschetserial otherwise. Example: serial 123456 appends
            // " AND CASE ... END = 123456", while serial 0 appends nothing.
            return dm.GetNumberNE(
@"
SELECT idtypefider
FROM ms_mailfiders mf
LEFT JOIN (SELECT idfiders, idtypefider, {0}fgetschetserial(idfiders, {1}) as serial FROM t_fiders) f ON f.idfiders = mf.subelement_id
LEFT JOIN (SELECT idschet, val FROM t_schetparam WHERE paramname = 'BILLING_SERIAL') bs ON bs.idschet = {0}fgetidschet(mf.subelement_id, {1})
WHERE idtask = {2} AND codeinmaket = '{3}' AND subelement_type = 'F'{4}", MainVar.FuncPrefix, MainVar.DateToDateFormat(date), taskId, EscapeSqlLiteral(codeInMaket), serial > 0 ? " AND CASE WHEN bs.val is not null AND bs.val <> '' THEN cast(bs.val as bigint) ELSE f.serial END = " + serial : string.Empty);
        }

        /// <summary>
        /// Получение массива ID групп или фидеров
        /// </summary>
        /// <param name="taskId">ID задачи</param>
        /// <returns>Массив ID фидеров или групп</returns>
        public int[] GetFidersGroupsByTask(int taskId, bool isFider)
        {
            // A task id of 0 returns null rather than an empty array.
            if (taskId == 0)
            {
                return null;
            }

            // Takes the first column of each row and converts it to int, in the order the database
            // returns the rows.
            return dm.ExecQryNE("SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = '{1}'", taskId, isFider ? 'F' : 'G')
                    .Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r.ItemArray[0])).ToArray();
        }

        /// <summary>
        /// Получение списка ID фидеров с массивом ID фидеров, участвующих в них
        /// </summary>
        /// <param name="taskId">ID задачи</param>
        /// <returns>Список ID фидеров и участвующих в них ID фидеров</returns>
        private FiderInfo[] GetFidersInfoByTask(int taskId, DateTime date, bool isFidersFromRP = false)
        {
            // A task id of 0 returns null, as in GetFidersGroupsByTask.
            if (taskId == 0)
            {
                return null;
            }

            int companyId;
            // If COMPANY_ID is missing or not numeric, TryParse leaves companyId at 0. The value
            // is later stored under CompanyInfo and used as the OSR fallback.
            int.TryParse(dm.GetParamStr("COMPANY_ID"), out companyId);
            int typeFormListFider = dm.GetNumber("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'TypeChooseMaketList'", taskId);
            // Any value other than 1 collapses to 0. This leaves two modes: 0 builds the list from
            // the task's ms_mailfiders rows, and 1 selects feeders from task-wide settings.
            if (typeFormListFider != 1)
            {
                typeFormListFider = 0;
            }

            string query = "";
            int numDraPlus = 0, numDraMinus = 0, numDrrPlus = 0, numDrrMinus = 0;
            if (typeFormListFider == 0)
            {
                // Two-pass template. The first String.Format fills {0} (function prefix) and {1}
                // (date literal) and turns each doubled {{n}} into {n}. The second pass fills
                // those slots with column expressions, the optional "ms_mailfiders mm, " FROM
                // prefix and the WHERE tail.
                string query0 =
@"
SELECT tf.idfiders, tf.namefider, tf.idtypefider, tf.idtypecalc, ts.serial, tf.eiccode, grcom.value as schet_integration, {{0}} as codeinmaket, {{1}} as usesufix, bs.val as bill_serial,
	{{2}} as direction, {{3}} as sortnum, {0}fgetfiderkoef(tf.idfiders, {1}) as koef, uts.nametype, ts.drmeter,
	{0}fiderparam(tf.idfiders, 'POSTACH', {1}) as postach, {0}fiderparam(tf.idfiders, 'OSR', {1}) as osr,
	{0}fiderparam(tf.idfiders, 'NEK_IN', {1}) as nek_in, {0}fiderparam(tf.idfiders, 'NEK_OUT', {1}) as nek_out,
	{{4}} as draplus, {{5}} as draminus, {{6}} as drrplus, {{7}} as drrminus, {{8}} as qrone, {{9}} as qrtwo, {{10}} as qrthree, {{11}} as qrfour
FROM {{12}}t_fiders tf, t_schet ts
LEFT JOIN t_schetparam bs ON bs.paramname = 'BILLING_SERIAL' AND bs.idschet = ts.idschet
LEFT JOIN (SELECT idsubtype, idbasictype, nametype FROM sp_usertypeschet) uts ON uts.idsubtype = ts.idsubtypeschet
LEFT JOIN (SELECT idgrcom, value FROM sp_grcom) grcom ON grcom.idgrcom = ts.idgrcom
WHERE ts.idschet = {0}fgetidschet(tf.idfiders, {1}) AND {{13}}";

                // The WHERE tail is inserted as an argument, so its "{0}" survives both passes.
                // ExecQryNE fills it with taskId later. Direction and sort columns come from the
                // mm row, and the qr* names are left unqualified.
                query =
                    String.Format(
                        String.Format(query0, MainVar.FuncPrefix, MainVar.StrToDateFormat(date.ToString(MainVar.cDT))),
                        "mm.codeinmaket",
                        "mm.usesufix",
                        "mm.direction",
                        "mm.sortnum",
                        "mm.draplus",
                        "mm.draminus",
                        "mm.drrplus",
                        "mm.drrminus",
                        $"qrone",
                        $"qrtwo",
                        $"qrthree",
                        $"qrfour",
                        "ms_mailfiders mm, ",
                        "idtask = {0} AND subelement_type = 'F' AND mm.subelement_id = tf.idfiders");

                // With isFidersFromRP, feeders of type -2 are dropped from the direct list. A
                // UNION ALL adds the members reached through t_formula_member instead. The
                // recursion starts from the idmission 1 members of the formulas behind the task's
                // type -2 feeders. It then repeatedly adds the idmission 1 members of the formulas
                // in which an already found feeder has idmission 2. Added rows use eiccode as
                // codeinmaket, sortnum 1 and zero masks.
                if (isFidersFromRP)
                {
                    query += " AND tf.idtypefider <> -2";
                    query += "\r\nUNION ALL";
                    query +=
                        String.Format(
                        String.Format(query0, MainVar.FuncPrefix, MainVar.StrToDateFormat(date.ToString(MainVar.cDT))),
                        "tf.eiccode",
                        "0",
                        "0",
                        "1",
                        "0",
                        "0",
                        "0",
                        "0",
                        $"0",
                        $"0",
                        $"0",
                        $"0",
                        string.Empty,
                        "tf.idfiders in (WITH RECURSIVE f_members(idfiders, idformula, idmission) as\r\n\t(\r\n\t\tSELECT idfiders, idformula, idmission FROM t_formula_member m\r\n\t\tWHERE idmission = 1 AND idformula in (SELECT idformula FROM ms_mailfiders imf, t_fiders itf WHERE imf.idtask = {0} AND imf.subelement_type = 'F' AND imf.subelement_id = itf.idfiders AND itf.idtypefider = -2)\r\n\t\tUNION ALL\r\n\t\tSELECT inn.idfiders, inn.idformula, inn.idmission FROM t_formula_member inn, f_members\r\n\t\tWHERE inn.idformula in (SELECT idformula FROM t_formula_member WHERE idfiders = f_members.idfiders AND idmission = 2) AND inn.idmission = 1\r\n\t)\r\n\tSELECT idfiders FROM f_members) AND tf.idtypefider <> -2"
                    );
                }
            }
            else
            {
                // In mode 1 the direction counts come from the task's ms_tasks row; Rows[0]
                // requires that row to exist.
                DataTable basicInfo = dm.ExecQryNE("SELECT* FROM ms_tasks where idtask={0}", taskId);
                numDraPlus = Convert.ToInt32(basicInfo.Rows[0]["draplus"]);
                numDraMinus =  Convert.ToInt32(basicInfo.Rows[0]["draminus"]);
                numDrrPlus = Convert.ToInt32(basicInfo.Rows[0]["drrplus"]);
                numDrrMinus = Convert.ToInt32(basicInfo.Rows[0]["drrminus"]);
                // When ChooseRuleMaketList is 0, a feeder is included if its parameter named by
                // ChooseUzelSprav, read through fiderparam on the date, equals ChooseSpravValue.
                // Both values are escaped before being placed in the quoted slots {0} and {1}.
                if (dm.GetNumber("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'ChooseRuleMaketList'", taskId) == 0)
                {
                    String uchspr = dm.GetString("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'ChooseUzelSprav'", taskId);
                    String zchspr = dm.GetString("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'ChooseSpravValue'", taskId);
                    query =
@"SELECT tf.idfiders, tf.namefider, tf.idtypefider, tf.idtypecalc, ts.serial, tf.eiccode, grcom.value as schet_integration, tf.eiccode as codeinmaket, 0 as usesufix, bs.val as bill_serial,0 as direction, tf.idfiders as sortnum, {4}fgetfiderkoef(tf.idfiders, {5}) as koef, uts.nametype, ts.drmeter, {4}fiderparam(tf.idfiders, 'POSTACH', {5}) as postach, {4}fiderparam(tf.idfiders, 'OSR', {5}) as osr, {4}fiderparam(tf.idfiders, 'NEK_IN', {5}) as nek_in,      {4}fiderparam(tf.idfiders, 'NEK_OUT', {5}) as nek_out, 0 as draplus, 0 as draminus, 0 as drrplus, 0 as drrminus, 0 as qrone, 0 as qrtwo, 0 as qrthree, 0 as qrfour FROM  t_fiders tf, t_schet ts LEFT JOIN t_schetparam bs ON bs.paramname = 'BILLING_SERIAL' AND bs.idschet = ts.idschet  LEFT JOIN (SELECT idsubtype, idbasictype, nametype FROM sp_usertypeschet) uts ON uts.idsubtype = ts.idsubtypeschet LEFT JOIN (SELECT idgrcom, value FROM sp_grcom) grcom ON grcom.idgrcom = ts.idgrcom WHERE ts.idschet = {4}fgetidschet(tf.idfiders, {5}) AND  {4}fiderparam(tf.idfiders, '{0}', {5})='{1}'";

                    query = String.Format(query, EscapeSqlLiteral(uchspr), EscapeSqlLiteral(zchspr), numDraPlus, numDraMinus, MainVar.FuncPrefix,
                            MainVar.StrToDateFormat(date.ToString(MainVar.cDT)));
                }
            }

            // taskId fills the {0} left in the mode 0 WHERE tail; a null table ends the method
            // with null.
            DataTable ddd = dm.ExecQryNE(query, taskId);
            if (ddd == null)
            {
                return null;
            }

            // Each row becomes one FiderInfo, and TmBeginSum and TmEndSum span the calendar day of
            // date.
            return ddd.Rows.Cast<DataRow>().Select(row =>
            {
                FiderInfo fid = new FiderInfo
                {
                    FiderId = GetInt(row["idfiders"], 0),
                    FiderName = row["namefider"].ToString(),
                    FiderType = MainVar.ToFiderAccTypes(GetInt(row["idtypefider"], 0)),
                    FiderTypeCalc = MainVar.ToFiderAccCalcTypes(GetInt(row["idtypecalc"], 0)),
                    Serial = row["serial"].ToString(),
                    CodeInMaket = row["codeinmaket"].ToString(),
                    SerialBil = row["bill_serial"].ToString(),
                    EICcode = row["eiccode"].ToString(),
                    MeterTypeName = row["nametype"].ToString(),                    
                    SchetIntegration = GetInt(row["schet_integration"], 0),
                    DonDr = GetInt(row["direction"], 0),
                    sortNum = GetInt(row["sortnum"], 0),
                    UseSufix = GetBool(row["usesufix"]),                    
                    Koef = Convert.ToDouble(row["koef"]),
                    drMeter = Convert.ToUInt16(row["drmeter"]),
                    TmBeginSum = date.Date,
                    TmEndSum = date.Date.AddDays(1),
                };
                // In mode 0 the direction masks come from each row's mm columns. In mode 1 every
                // feeder gets the task-wide counts and UseSufix is forced to true. The quadrant
                // columns are read from the row in both modes.
                if (typeFormListFider == 0)
                {
                    fid.DrMask = new DirectionMask
                    {
                        DrAPlus = GetInt(row["draplus"], 0),
                        DrAMinus = GetInt(row["draminus"], 0),
                        DrRPlus = GetInt(row["drrplus"], 0),
                        DrRMinus = GetInt(row["drrminus"], 0)
                    };
                    fid.Quadrant = new QuadrantMask
                    {
                        ROne = GetInt(row["qrone"], 0),
                        RTwo = GetInt(row["qrtwo"], 0),
                        RThree = GetInt(row["qrthree"], 0),
                        RFour = GetInt(row["qrfour"], 0)
                    };
                }
                else
                {
                    fid.UseSufix = true;
                    fid.DrMask = new DirectionMask
                    {
                        DrAPlus = numDraPlus,
                        DrAMinus = numDraMinus,
                        DrRPlus = numDrrPlus,
                        DrRMinus = numDrrMinus
                    };
                    fid.Quadrant = new QuadrantMask
                    {
                        ROne = GetInt(row["qrone"], 0),
                        RTwo = GetInt(row["qrtwo"], 0),
                        RThree = GetInt(row["qrthree"], 0),
                        RFour = GetInt(row["qrfour"], 0)
                    };
                }
                // For calculated feeders, the channel directions returned by channels_get are
                // appended to Drs; a null or empty result adds nothing.
                if (fid.FiderType == MainVar.FiderAccTypes.Calculated)
                {
                    DataTable dt = dm.ExecQryNE("SELECT dr FROM {0}channels_get({1})",
                    MainVar.FuncPrefix, fid.FiderId);
                    if (dt?.Rows.Count > 0)
                    {
                        fid.Drs.AddRange(dt.Rows.Cast<DataRow>().
                            Select(r => Convert.ToInt32(r["dr"])).ToList());
                    }
                }
                // Picks the recursive CTE syntax for the database type: PG needs WITH RECURSIVE,
                // and MS starts with ';' so that WITH opens the statement. Each branch walks
                // t_conftree upward from the nodes whose objref is this feeder. The method's query
                // variable can be reused because the main query has already run.
                if (MainVar.cDB_TYPE == "PG")
                {
                    query =
@"WITH RECURSIVE tree(typedenom, idnode, parentref, lvl) as 
(
SELECT typedenom, idnode, parentref, 0 FROM t_conftree WHERE objref = {0} AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')
UNION ALL
SELECT t_conftree.typedenom, t_conftree.idnode, t_conftree.parentref, tree.lvl FROM t_conftree 
INNER JOIN tree ON tree.parentref = t_conftree.idnode
)
SELECT typedenom, idnode, lvl FROM tree";
                }
                else if (MainVar.cDB_TYPE == "MS")
                {
                    query =
@";WITH FiderIds (typedenom, idnode, parentref, lvl)
AS
(
SELECT typedenom, idnode, parentref, 0 FROM t_conftree WHERE objref = {0} AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')
UNION ALL
SELECT t_conftree.typedenom, t_conftree.idnode, t_conftree.parentref, FiderIds.lvl FROM t_conftree
INNER JOIN FiderIds ON FiderIds.parentref = t_conftree.idnode
)
SELECT typedenom, idnode, lvl FROM FiderIds";
                }
                else if (MainVar.cDB_TYPE == "ORA")
                {
                    query =
@"WITH tree(typedenom, idnode, parentref, lvl) AS 
(
SELECT typedenom, idnode, parentref, 0 FROM t_conftree WHERE objref = {0} AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')
UNION ALL
SELECT t_conftree.typedenom, t_conftree.idnode, t_conftree.parentref, tree.lvl FROM t_conftree 
INNER JOIN tree ON tree.parentref = t_conftree.idnode
)
SELECT typedenom, idnode, lvl FROM tree";
                }
                // Runs the tree walk for this feeder, with its id filling {0}.
                DataTable dsGrouping = dm.ExecQryNE(query, fid.FiderId);
                // Each tree row sets Grouping[typedenom] = idnode, with CALCDATA stored under the
                // FIDER key. Because the indexer overwrites, the last row for a key in result
                // order wins.
                dsGrouping.Rows.Cast<DataRow>().ToList().ForEach(r => { fid.Grouping[(r["typedenom"].ToString() == "CALCDATA") ? "FIDER" : r["typedenom"].ToString()] = GetInt(r["idnode"], 0); });
                // A POSTACH value that cannot be parsed becomes int.MinValue.
                fid.Grouping["POSTACH"] = int.TryParse(row["postach"]?.ToString(), out int postach) ? postach : int.MinValue;
                // DataRow lookup by name falls back to a case-insensitive match, so "NEK_IN" finds
                // the nek_in column. Null values default to 2 here and to 1 for NEK_OUT.
                fid.Grouping["NEK_IN"] = GetInt(row["NEK_IN"], 2);
                fid.Grouping["NEK_OUT"] = GetInt(row["NEK_OUT"], 1);
                fid.Grouping["CompanyInfo"] = companyId;
                // OSR falls back to companyId when the parameter cannot be parsed.
                fid.Grouping["OSR"] = int.TryParse(row["osr"]?.ToString(), out int osr) ? osr : companyId;
                return fid;
            }).ToArray();
        }

        private static void GetTailDateNInputValue(int id, int dr, bool isFider, out double inputTail, out DateTime startingDate)
        {
            // Feeders read the parameter TAIL_IN_VAL with the direction appended (dr 2 gives
            // TAIL_IN_VAL2) from t_fidersparam. Groups read plain TAIL_IN_VAL from gr_groupparam.
            // Negative results are clamped to 0.
            inputTail = dm.GetDoubleNE("SELECT val FROM {0} WHERE {1} = {2} AND paramname = 'TAIL_IN_VAL{3}'", isFider ? "t_fidersparam" : "gr_groupparam", isFider ? "idfiders" : "idgr", id, isFider ? dr.ToString() : string.Empty);
            if (inputTail < 0)
            {
                inputTail = 0;
            }

            startingDate = dm.GetDateTimeNE("SELECT val FROM {0} WHERE {1} = {2} AND paramname = 'TAIL_IN_DATE'", isFider ? "t_fidersparam" : "gr_groupparam", isFider ? "idfiders" : "idgr", id);
            // If no TAIL_IN_DATE is stored, a feeder falls back to its data_set date, while a
            // group keeps DateTime.MinValue.
            if (startingDate == DateTime.MinValue)
            {
                startingDate = isFider ? dm.GetDateTimeNE("SELECT data_set FROM t_fiders WHERE idfiders = {0}", id) : DateTime.MinValue;
            }

            if (startingDate.Year < 1970) // по умолчанию в ORA - '01-JAN-23'
            {
                // Adding (1970 - year) years always lands in 1970 with the month and day kept; for
                // example year 1 becomes year 1970.
                startingDate = startingDate.AddYears(1970 - startingDate.Year);
            }
        }

        /// <summary>
        /// Returns in stepTailValue the remainder that rounding leaves on the running total up to
        /// date. TAILED_TRUNC starts from the stored tail date and initial tail; other modes start
        /// at the first day of the month with no initial tail. Returns false when the sum is NaN.
        /// </summary>
        public bool FiderTailsCalculation(MailTaskRecord task, int fiderId, int dr, DateTime date, out double stepTailValue)
        {
            stepTailValue = 0;

            double inputTail;
            DateTime startingDate;

            if (task.RoundingType == ERoundType.TAILED_TRUNC)
            {
                GetTailDateNInputValue(fiderId, dr, true, out inputTail, out startingDate);
            }
            else
            {
                inputTail = 0;
                startingDate = new DateTime(date.Year, date.Month, 1);
            }

            DataSet ds = new DataSet();
            // Builds the value column expression on the gr. alias from the task's loss, loss-only
            // and coefficient flags.
            string dataField = GetDataField(task.UseLoss, task.LossOnly, task.UseKoef, $"gr.", false, false);

            // Sums d_gr30 rows for this feeder and direction from startingDate inclusive to date
            // exclusive, skipping rows with rcode 202. Values are divided by 1000 when the task
            // unit is MWt, and coalesce turns an empty range into 0.
            string query =
$@"
SELECT coalesce(sum(real_val), 0) as total_tail
FROM (SELECT {dataField}{(task.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty)} as real_val FROM t_fiders f, d_gr30 gr WHERE gr.idfiders = {fiderId} AND gr.dr = {dr} AND gr.dt >= {MainVar.DateToDateFormat(startingDate)} AND gr.dt < {MainVar.DateToDateFormat(date)} AND f.idfiders = gr.idfiders AND gr.rcode <> 202) sq";

            stepTailValue = dm.GetDoubleNEv2(query) + inputTail;

            if (Double.IsNaN(stepTailValue))
            {
                return false;
            }

            // The tail is the total minus its truncated or rounded form at RoundingPlace, then
            // rounded to 6 places to drop float noise. Example: total 10.4567 with place 2 gives
            // 0.0067 when truncated (10.45), or -0.0033 when rounded to 10.46.
            stepTailValue -= task.RoundingType == ERoundType.TAILED_TRUNC ? MainVar.TruncTo(stepTailValue, task.RoundingPlace) : Math.Round(stepTailValue, task.RoundingPlace, MidpointRounding.AwayFromZero);
            stepTailValue = Math.Round(stepTailValue, 6, MidpointRounding.AwayFromZero);
            return true;
        }

        private bool GroupsTailsCalculation(MailTaskRecord taskId, int groupId, DateTime date, int integration, out double stepTailValue)
        {
            stepTailValue = 0;

            // Truncating tails are not supported for groups and raise an exception.
            if (taskId.RoundingType == ERoundType.TAILED_TRUNC)
            {
                throw new Exception(CommonResource.logRoundGroup);
            }

            double inputTail = 0;

            string dateBegin = MainVar.DateToDateFormat(new DateTime(date.Year, date.Month, 1));
            string dateEnd   = MainVar.DateToDateFormat(date);

            DataSet ds = new DataSet();

            string integrationField;
            // Maps the group integration to a slot index: 30 keeps ind, and 60 pairs slots by
            // truncating ((ind - 1) / 2) + 1, so ind 1 and 2 give 1 and ind 3 and 4 give 2. Any
            // other integration throws.
            switch (integration)
            {
                case 30:
                    integrationField = "ind";
                    break;
                case 60:
                    integrationField = ARM.Config.Instance.DB_TYPE == "MS" ? "round(((ind - 1) / 2) + 1, 0, 1)" : "trunc(((ind - 1) / 2) + 1)";
                    break;
                default:
                    throw new Exception(string.Format(CommonResource.logRoundGrAbort, integration));
            }

            string dataField = GetDataField(taskId.UseLoss, taskId.LossOnly, taskId.UseKoef, "d.", false, false);
            string dataFieldBf = GetDataField(taskId.UseLoss, taskId.LossOnly, taskId.UseKoef, "d2.", false, false);
            // bb sums member data times znak for each day and slot, from the month start to date
            // exclusive. bf holds the bypass feeder of the group for the same slots and counts its
            // zero readings. A slot whose bypass id is non-zero and has any zero reading adds 0.
            // Other slots add their value rounded to 5 places, with the MS and non-MS branches
            // differing only in date-truncation and cast syntax.
            string query =
$@"
SELECT sum(CASE WHEN bf.idbypassfider != 0 AND bf.zerodata > 0 THEN 0.0 ELSE cast(round({(ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(")}bb.real_val{(taskId.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty)}{(ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)")}, 5) as float) END) as sum_val
FROM
(
SELECT {(ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0)" : "cast(dt as date)")} as ddt, sum({dataField} * g.znak) as real_val, {integrationField} as new_ind
FROM d_gr30 d, gr_sostav g
WHERE g.idgr = {groupId} AND d.dt >= {dateBegin} AND d.dt < {dateEnd} AND d.idfiders = g.idfiders AND d.dr = g.dr
GROUP BY {(ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0), " + integrationField : "ddt, new_ind")}
) bb
LEFT JOIN
(
SELECT {(ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0)" : "cast(dt as date)")} as ddt, sum({dataFieldBf}) as real_val, {integrationField} as new_ind, g2.idbypassfider, sum(CASE WHEN d2.real_val = 0 THEN 1 ELSE 0 END) as zerodata
FROM d_gr30 d2, gr_descr g2
WHERE g2.idgr = {groupId} AND d2.dt >= {dateBegin} AND d2.dt < {dateEnd} AND d2.idfiders = g2.idbypassfider AND d2.dr = g2.bfdirection
GROUP BY {(ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0), " + integrationField : "ddt, new_ind")}, g2.idbypassfider
) as bf ON bb.ddt = bf.ddt AND bb.new_ind = bf.new_ind";

            double groupTail = dm.GetDoubleNEv2(query);
            // A NaN sum means the tail could not be computed and the method returns false.
            if (Double.IsNaN(groupTail))
            {
                return false;
            }

            stepTailValue = groupTail + inputTail;

            // Same remainder rule as for feeders. Example: sum 7.125 with place 2 rounds away from
            // zero to 7.13, giving a tail of -0.005.
            stepTailValue = stepTailValue - (taskId.RoundingType == ERoundType.TAILED_TRUNC ? MainVar.TruncTo(groupTail + inputTail, taskId.RoundingPlace) : Math.Round(groupTail + inputTail, taskId.RoundingPlace, MidpointRounding.AwayFromZero));
            stepTailValue = Math.Round(stepTailValue, 6, MidpointRounding.AwayFromZero);
            return true;
        }

        /// <summary>
        /// Lazily cached per instance: the first call reads USE_MS_ARCHIVEDATA from t_sysparam, and
        /// any value above 0 means true.
        /// </summary>
        private bool? _useMSArchive;
        public bool IsUseMsArchiveData()
        {
            // использовать ли таблицы архива при расчете
            if (!_useMSArchive.HasValue)
            {
                _useMSArchive = dm.GetNumberNE("select val from t_sysparam where paramname = 'USE_MS_ARCHIVEDATA'") > 0;
            }

            return _useMSArchive.Value;
        }

        /// <summary>
        /// Composite-format INSERT for one ms_archivedata row with seven placeholders; only {1}
        /// (row_code) is quoted.
        /// </summary>
        public readonly string DataArchReq = "insert into ms_archivedata (idarc_ref, row_code, data_code, data_val, rcode, fidersid, dr) values ({0},'{1}',{2},{3},{4},{5},{6});";
        /// <summary>
        /// Field initializers run before the constructor body, so this compares MainVar.DB_VERS
        /// with "4.0.5" when the object is created and is true only for later versions.
        /// </summary>
        public bool IsSecureOptions = MainVar.CompareVersion(MainVar.DB_VERS, "4.0.5") > 0;

        private readonly int[] Drs1_4 = new int[] { 1, 2, 3, 4 };

        // список пропускаем для выборки
        public readonly string[] NotGetGroupings = new string[] { "Dr", "Gr", "body", "Dt", "EIC", "POSTACH", "CompanyInfo", "OSR", "DATAHUB_TIME_SERIES_ALL" };
        #endregion
    }
}
