/*
 * Wraps one database connection and its query helpers for PostgreSQL, Oracle, MySQL or OleDb,
 * choosing the provider from MainVar.cDB_TYPE whenever Init runs. Init builds a connection, a data
 * adapter with a shared select command, a text command and a stored-procedure command; Connect or
 * ConnectWithoutMessage then attach the connection to all three. Most public helpers first call
 * TestConnect, which probes the server and may rebuild and reopen everything, then take
 * lock(this), put formatted text on a shared command and run ExecuteScalar, Fill or
 * ExecuteNonQuery. Query text is built with String.Format from the caller's arguments and passed
 * through MainVar.MakeArcQ. Each helper reports failure in its own way: an Err.ShowError window, a
 * sentinel return value, or a rethrow that unwraps the inner exception for PG.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Oracle.DataAccess.Client;
using MySql.Data.MySqlClient;
using Npgsql;

namespace ARM
{
    public partial class DM
    {
        /// <summary>
        /// Shared by the adapter's select command, NonQryComm and StoredProc. Init creates a new
        /// object here on every call, so a reconnect through ConnectWithoutMessage leaves any
        /// reference taken earlier pointing at the old connection.
        /// </summary>
        public IDbConnection DBCon;
        /// <summary>
        /// Its SelectCommand is reused by nearly every scalar helper. Each helper overwrites
        /// CommandText inside lock(this), so text set by one call is only valid until the next
        /// locked call.
        /// </summary>
        public IDbDataAdapter DBAdap;
        /// <summary>
        /// Set by StartTransaction and attached only to the three shared commands. Commands built
        /// by getNewDbCommand, Select and the blob methods are not given it.
        /// </summary>
        public IDbTransaction Tran;
        /// <summary>
        /// Scratch set that ExecQryCommon resets and fills before copying rows into the caller's
        /// set. When the caller passes a null DS, the result stays only here until the next query.
        /// </summary>
        public DataSet DBDS;
        /// <summary>
        /// Used by ExecCommand and ExecCommandCnt, which reset its timeout to
        /// MainVar.CommandTimeout on each call. Blob2Image(MemoryStream, ...) also uses it as its
        /// lock object.
        /// </summary>
        IDbCommand NonQryComm;
        /// <summary>
        /// Its parameter list is cleared and rebuilt by ExecProc on every call, so nothing carries
        /// over between calls.
        /// </summary>
        IDbCommand StoredProc;

        /// <summary>
        /// Written only by ExecCommandCnt when it fails and never cleared on success, so it can
        /// still hold an error from an earlier call.
        /// </summary>
        public string LastError = string.Empty;

        public const string DbConnectionLost = "DB_CONN_LOST";

        /// <summary>
        /// Вид исключения
        /// </summary>
        public enum ExceptionAction
        {
            /// <summary>
            /// игнорируем все
            /// </summary>
            FullIgnor = 0,
            /// <summary>
            /// только окно
            /// </summary>
            ShowWindow,
            /// <summary>
            /// происходит кидок исключения
            /// </summary>
            ThrowException
        }

        /// <summary>
        /// Объект синхронизации
        /// </summary>
        object lockObj = new object();


        /// <summary>
        /// Reads the timeout through MainVar.GetConfigValue("CommandTimeout"), with
        /// MainVar.CommandTimeout as the default argument. Nothing is opened here; Connect has to
        /// be called before querying.
        /// </summary>
        public DM()
            : this((int)MainVar.GetConfigValue("CommandTimeout", MainVar.CommandTimeout))
        {
        }

        /// <summary>
        /// DBCommand timeout
        /// </summary>
        /// <param name="timeout"></param>
        public DM(int timeout)
        {
            // The timeout goes to the adapter's SelectCommand and to NonQryComm only. StoredProc
            // keeps its provider default, and ExecCommand later overrides NonQryComm's value with
            // MainVar.CommandTimeout.
            Init(timeout);
        }

        /// <summary>
        /// Takes over an existing connection. Init still builds the commands for the provider named
        /// by cDB_TYPE, so the connection passed in should be of that same provider.
        /// </summary>
        public DM(IDbConnection _DBCon)
        {
            // Uses MainVar.CommandTimeout directly, without the config lookup that the
            // parameterless constructor does.
            Init(MainVar.CommandTimeout);
            // The connection Init just created is dropped. If the connection passed in is already
            // open, a later Connect returns true without touching it.
            this.DBCon = _DBCon;
            DBAdap.SelectCommand.Connection = DBCon;
            NonQryComm.Connection = DBCon;
            StoredProc.Connection = DBCon;
        }

        /// <summary>
        /// The four branches differ only in provider classes; "MS" and any unrecognised type fall
        /// into the OleDb branch. Each call replaces DBCon, DBAdap, DBDS and all three commands,
        /// which drops any Tran assignment made on the old commands.
        /// </summary>
        private void Init(int defaultTimeout)
        {
            if (MainVar.cDB_TYPE == "PG")
            {
                DBCon = new NpgsqlConnection();

                NpgsqlConnection.ClearPool((NpgsqlConnection)DBCon);

                DBAdap = new NpgsqlDataAdapter();
                DBDS = new DataSet();
                DBAdap.SelectCommand = new NpgsqlCommand();
                DBAdap.SelectCommand.CommandTimeout = defaultTimeout;
                NonQryComm = new NpgsqlCommand();
                NonQryComm.CommandType = CommandType.Text;
                NonQryComm.CommandTimeout = defaultTimeout;
                StoredProc = new NpgsqlCommand();
                StoredProc.CommandType = CommandType.StoredProcedure;
            }
            else if (MainVar.cDB_TYPE == "ORA")
            {
                try
                {
                    // Sets this thread's Oracle formatting to a '.' decimal separator, a space
                    // group separator and a DD.MM.YYYY HH24:MI:SS date format. Any failure here is
                    // swallowed so that the Oracle objects below are still built.
                    OracleGlobalization orcGlobal = OracleGlobalization.GetThreadInfo();
                    orcGlobal.NumericCharacters = ". ";
                    orcGlobal.DateFormat = "DD.MM.YYYY HH24:MI:SS";
                    OracleGlobalization.SetThreadInfo(orcGlobal);
                    orcGlobal.Dispose();
                }
                catch { }

                DBCon = new OracleConnection();
                DBAdap = new OracleDataAdapter();
                DBDS = new DataSet();
                DBAdap.SelectCommand = new OracleCommand();
                DBAdap.SelectCommand.CommandTimeout = defaultTimeout;
                NonQryComm = new OracleCommand();
                NonQryComm.CommandType = CommandType.Text;
                NonQryComm.CommandTimeout = defaultTimeout;
                StoredProc = new OracleCommand();
                StoredProc.CommandType = CommandType.StoredProcedure;
            }
            else if (MainVar.cDB_TYPE == "MYSQL")
            {
                DBCon = new MySqlConnection();
                DBAdap = new MySqlDataAdapter();
                DBDS = new DataSet();
                DBAdap.SelectCommand = new MySqlCommand();
                DBAdap.SelectCommand.CommandTimeout = defaultTimeout;
                NonQryComm = new MySqlCommand();
                NonQryComm.CommandType = CommandType.Text;
                NonQryComm.CommandTimeout = defaultTimeout;
                StoredProc = new MySqlCommand();
                StoredProc.CommandType = CommandType.StoredProcedure;
            }
            else
            {
                DBCon = new OleDbConnection();
                DBAdap = new OleDbDataAdapter();
                DBDS = new DataSet();
                DBAdap.SelectCommand = new OleDbCommand();
                DBAdap.SelectCommand.CommandTimeout = defaultTimeout;
                NonQryComm = new OleDbCommand();
                NonQryComm.CommandType = CommandType.Text;
                NonQryComm.CommandTimeout = defaultTimeout;
                StoredProc = new OleDbCommand();
                StoredProc.CommandType = CommandType.StoredProcedure;
            }
        }

        /// <summary>
        /// Получить строку подключения из конфигурации
        /// </summary>
        /// <returns></returns>
        public string GetConnStr()
        {
            // Returns MainVar.ConStr as it stands at call time; Connect (when given no string) and
            // ConnectWithoutMessage both read it here.
            return MainVar.ConStr;
        }

        /// <summary>
        /// Выполняет подключение к БД
        /// </summary>
        /// <returns>true - выполнено подключение, false - ошибка подключения</returns>
        public bool Connect(string connStr = null)
        {
            // Returns before the connection string is touched, so a different connStr passed while
            // the connection is open is ignored.
            if (DBCon.State == ConnectionState.Open)
                return true;

            // A null connStr means the configured string from GetConnStr. An empty string is not
            // treated as null and is assigned as it is.
            DBCon.ConnectionString = connStr == null ? GetConnStr() : connStr;

            // The commands are re-attached on every connect because Init may have replaced DBCon
            // since the last attach.
            DBAdap.SelectCommand.Connection = DBCon;
            NonQryComm.Connection = DBCon;
            StoredProc.Connection = DBCon;
            try
            {
                DBCon.Open();

                // For MS only, runs SET ARITHABORT ON on a throwaway command. A failure is ignored
                // and the connect still counts as successful.
                if (MainVar.cDB_TYPE == "MS")
                {
                    try
                    {
                        using (var cmd = DBCon.CreateCommand())
                        {
                            cmd.CommandText = "SET ARITHABORT ON;";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch { }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Shows ex.ToString(), which includes the stack trace, in the error window and
                // reports false. The connection is left in whatever state Open left it.
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmCantConnect, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Выполняет подключение к БД без сообщения об ошибке
        /// </summary>
        /// <returns>Сообщение об ошибке. Пустая строка если ошибок нет</returns>
        public bool ConnectWithoutMessage(out string exStr)
        {
            #region Инициализация выбранного объекта, в связи с конкурентным доступом к БД из разных потоков.
            // Because Init runs first, every call builds brand-new provider objects with the
            // configured timeout. The previous DBCon is not closed here; TestConnect calls
            // Disconnect before it.
            Init((int)MainVar.GetConfigValue("CommandTimeout", MainVar.CommandTimeout));
            #endregion

            DBCon.ConnectionString = GetConnStr();
            DBAdap.SelectCommand.Connection = DBCon;
            NonQryComm.Connection = DBCon;
            StoredProc.Connection = DBCon;
            try
            {
                DBCon.Open();

                if (MainVar.cDB_TYPE == "MS")
                {
                    try
                    {
                        using (var cmd = DBCon.CreateCommand())
                        {
                            cmd.CommandText = "SET ARITHABORT ON;";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch { }
                }

                // On success exStr is an empty string, not null.
                exStr = "";
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is passed back, without a stack trace, and no window
                // is shown.
                exStr = ex.Message;
                return false;
            }
        }

        // Disconnect function
        public void Disconnect()
        {
            // Closes the connection and blanks its connection string, so the next Connect assigns
            // a fresh one. PG clears its Npgsql pool, ORA does nothing, and every other type,
            // including MS and MYSQL, calls OleDbConnection.ReleaseObjectPool. All errors are
            // swallowed.
            try
            {
                DBCon.Close();
                DBCon.ConnectionString = "";

                if (MainVar.cDB_TYPE == "PG")
                    NpgsqlConnection.ClearPool((NpgsqlConnection)DBCon);
                else if (MainVar.cDB_TYPE == "ORA")
                { }
                else
                    OleDbConnection.ReleaseObjectPool();
            }
            catch { }
        }

        /// <summary>
        /// Needs an open connection. Calling it again replaces the Tran reference with a new
        /// transaction attached to the same three shared commands.
        /// </summary>
        public void StartTransaction()
        {
            Tran = this.DBCon.BeginTransaction();
            DBAdap.SelectCommand.Transaction = Tran;
            NonQryComm.Transaction = Tran;
            StoredProc.Transaction = Tran;
        }

        public void CommitTransaction()
        {
            if (Tran != null)
            {
                // If Commit throws, the transaction is disposed and the exception is rethrown. On
                // success it is disposed on the next line, so in both cases it is disposed exactly
                // once.
                try { Tran.Commit(); } catch { Tran.Dispose(); throw; }
                Tran.Dispose();
            }
        }
        public void RollbackTransaction()
        {
            if (Tran != null)
            {
                // Errors from Rollback are swallowed, and the transaction is disposed in every
                // case.
                try { Tran.Rollback(); } catch { }
                Tran.Dispose();
            }
        }

        /// <summary>
        /// Probes the connection and reconnects when the probe fails. Example with WaitDBConnect =
        /// 10 and the server down: each pass fails the probe, runs Disconnect and
        /// ConnectWithoutMessage, fails again and sleeps 1 s; after about 10 s it shows the error,
        /// calls Application.Exit and returns false.
        /// </summary>
        private bool TestConnect()
        {
            // Fast path: with WaitDBConnect at 0, an open connection is trusted without a probe
            // query.
            if (Config.Instance.WaitDBConnect == 0 &&
                DBCon.State == ConnectionState.Open)
                return true;

            bool conStatus = true;
            string testCmdRes = "";
            string ex = "";
            DateTime dtStart = DateTime.Now;

            // Holds lock(this) for the whole retry loop, so other locked helpers on this instance
            // wait until the connection is settled.
            lock (this)
            {
                do
                {
                    #region Тестикуем работу с БД (выполняем гарантированное простейшее действие для обоих типов БД)
                    try
                    {
                        // Uses StartsWith("ORA") here, while most other checks in this class
                        // compare equal to "ORA".
                        if (MainVar.cDB_TYPE.StartsWith("ORA"))
                            DBAdap.SelectCommand.CommandText = "select 1 from dual";
                        else
                            DBAdap.SelectCommand.CommandText = "select 1";

                        // A null scalar makes ToString throw; the catch then leaves testCmdRes
                        // empty, which is treated the same as a broken connection.
                        testCmdRes = DBAdap.SelectCommand.ExecuteScalar().ToString();
                    }
                    catch { }
                    #endregion

                    // A reconnect is attempted only when the probe failed. A successful reconnect
                    // sets conStatus to true, which ends the loop even though testCmdRes is still
                    // empty.
                    if (testCmdRes == "")
                    {
                        #region Если ошибка с подключением БД.
                        Disconnect();
                        conStatus = ConnectWithoutMessage(out ex);
                        #endregion
                    }

                    // Waits 1 s only after a failed reconnect. With WaitDBConnect at 0 the loop
                    // condition is false after the first pass, so there is exactly one attempt.
                    if (!conStatus)
                        System.Threading.Thread.Sleep(1000);

                } while ((DateTime.Now - dtStart).TotalSeconds < Config.Instance.WaitDBConnect && !conStatus);
            }

            if (!conStatus)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmConnectLost, ex);
                // Application.Exit asks the message loops to close but does not stop this thread,
                // so the method still returns false and callers take their own failure path.
                Application.Exit();
            }

            return conStatus;
        }

        #region Обработка запросов

        /// <summary>
        /// Основная процедура получения данных с сервера
        /// </summary>
        /// <param name="SqlStr">Строка запроса (с возможностью использования форматирования)</param>
        /// <param name="args"> Параметры форматирования строки запроса</param>
        /// <returns>Таблица с результатами запроса.</returns>
        public DataTable ExecQry(string SqlStr, params object[] args)
        {
            // Runs a query into a new DataSet and returns only its result table, or null on
            // failure. The table is named after the current tick count, for example
            // "638123456789012345", so each call gets a distinct alias.
            String Alias;
            DataSet DS;
            lock (this)
            {
                Alias = DateTime.Now.Ticks.ToString();
                DS = new DataSet();
            }

            // Uses isCursor = true and an error window on failure, through the bool overload.
            if (ExecQry(DS, Alias, SqlStr, true, args))
                return DS.Tables[Alias];

            return null;
        }

        /// <summary>
        /// Same as the plain overload but lets the caller choose the failure mode. ThrowException
        /// lets a DbException reach the caller; FullIgnor returns null silently.
        /// </summary>
        public DataTable ExecQry(ExceptionAction isExcept, string query, params object[] args)
        {
            String Alias;
            DataSet DS;
            lock (this)
            {
                Alias = DateTime.Now.Ticks.ToString();
                DS = new DataSet();
            }

            if (!ExecQryCommon(DS, Alias, query, true, isExcept, args))
                return null;

            return DS.Tables[Alias];
        }

        /// <summary>
        /// Процедура получения данных с сервера без показа ошибок
        /// </summary>
        /// <param name="SqlStr">Строка запроса (с возможностью использования форматирования)</param>
        /// <param name="isCursor">Флаг установки крутилки при запросе. Стоит указывать false в исключительных случаях, когда open уходит на несколько минут.</param>
        /// <param name="args">Параметры форматирования строки запроса</param>
        /// <returns>Таблица с результатами запроса.</returns>
        public DataTable ExecQryNE(string SqlStr, bool isCursor, params object[] args)
        {
            // Same as ExecQry(string, ...) but shows no window on failure; isCursor decides
            // whether the wait cursor is shown.
            String Alias;
            DataSet DS;
            lock (this)
            {
                Alias = DateTime.Now.Ticks.ToString();
                DS = new DataSet();
            }

            if (ExecQryNE(DS, Alias, SqlStr, isCursor, args))
                return DS.Tables[Alias];

            return null;
        }

        /// <summary>
        /// Процедура получения данных с сервера без показа ошибок
        /// </summary>
        /// <param name="SqlStr">Строка запроса (с возможностью использования форматирования)</param>
        /// <param name="args">Параметры форматирования строки запроса</param>
        /// <returns>Таблица с результатами запроса.</returns>
        public DataTable ExecQryNE(string SqlStr, params object[] args)
        {
            // Quiet variant that also leaves the mouse cursor unchanged (isCursor = false).
            String Alias;
            DataSet DS;
            lock (this)
            {
                Alias = DateTime.Now.Ticks.ToString();
                DS = new DataSet();
            }

            if (ExecQryNE(DS, Alias, SqlStr, false, args))
                return DS.Tables[Alias];

            return null;
        }

        /// <summary>
        /// In these overloads "ExecQry" means an error window and "ExecQryNE" means silent failure.
        /// When isCursor is omitted it defaults to true.
        /// </summary>
        public bool ExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
        {
            return ExecQry(DS, Alias, SqlStr, true, true, args);
        }

        public bool ExecQryNE(DataSet DS, string Alias, string SqlStr, params object[] args)
        {
            return ExecQry(DS, Alias, SqlStr, true, false, args);
        }

        public bool ExecQry(DataSet DS, string Alias, string SqlStr, bool isCursor, params object[] args)
        {
            return ExecQry(DS, Alias, SqlStr, isCursor, true, args);
        }

        public bool ExecQryNE(DataSet DS, string Alias, string SqlStr, bool isCursor, params object[] args)
        {
            return ExecQry(DS, Alias, SqlStr, isCursor, false, args);
        }

        public bool ExecQry(DataSet DS, string Alias, string SqlStr, bool isCursor, bool isExcept, params object[] args)
        {
            // Maps the bool flag to ShowWindow or FullIgnor. ThrowException can only be reached by
            // calling ExecQryCommon or ExecQry(ExceptionAction, ...) directly.
            return ExecQryCommon(DS, Alias, SqlStr, isCursor, isExcept ? ExceptionAction.ShowWindow : ExceptionAction.FullIgnor, args);
        }

        /// <summary>
        /// Выполняет запрос к базе
        /// </summary>
        /// <param name="DS">Заполняемый датасет</param>
        /// <param name="Alias">Алиас (?)</param>
        /// <param name="SqlStr">Текст запроса с возможным форматированием</param>
        /// <param name="isCursor">[false - стоит указывать только в 2 случаях. Когда необходимы жесткие ограничения по времени и/или запрос в любом случае будет работать долго и выводить сообщение о том, что программа сгинула излишне.</param>
        /// <param name="isExcept">Сообщить об ошибке в окне</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public bool ExecQryCommon(DataSet DS, string Alias, string SqlStr, bool isCursor, ExceptionAction isExcept, params object[] args)
        {
            // Fills DS.Tables[Alias] with the query result and returns true, or returns false if
            // the connection test fails or a DbException is handled.
            if (!TestConnect())
                return false;

            string sql = SqlStr;

            // String.Format runs only when arguments are given, so text containing literal braces
            // works as long as no args are passed.
            if (args != null && args.Length > 0)
                sql = MainVar.MakeArcQ(String.Format(SqlStr, args));
            else
                sql = MainVar.MakeArcQ(sql);

            Cursor OldCursor = null;
            try
            {
                // The wait cursor is set only when isCursor is true, and the finally block
                // restores it only in that case.
                if (isCursor)
                {
                    OldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                }
                lock (this)
                {
                    // Reset drops every table left in the scratch set from the previous call, so
                    // Fill creates a fresh table named Alias.
                    DBDS.Reset();
                    this.DBAdap.SelectCommand.CommandText = sql;

                    ((System.Data.Common.DbDataAdapter)this.DBAdap).Fill(DBDS, Alias);
                    // With a caller set, rows are copied out under the lock. A missing table is
                    // created from a schema clone; an existing one keeps its columns and loses its
                    // rows before the load.
                    if (DS != null)
                    {
                        if (!DS.Tables.Contains(Alias))
                            DS.Tables.Add(DBDS.Tables[Alias].Clone());
                        else
                            DS.Tables[Alias].Clear();
                        // Loads through a reader over the scratch table, so DS ends up with its
                        // own rows and does not share them with DBDS.
                        DS.Tables[Alias].Load(DBDS.Tables[Alias].CreateDataReader());
                    }
                }
                return true;
            }
            catch (System.Data.Common.DbException e)
            {
                // Only DbException is handled here. Any other exception thrown inside the try
                // still restores the cursor in finally and then reaches the caller.
                if (isExcept == ExceptionAction.ShowWindow)
                {
                    // For PG the inner exception's message is shown when one exists; other types
                    // show the outer message.
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmNoExecSQL, "SqlStr: " + sql + "\r\nError: " + message);
                }
                else if (isExcept == ExceptionAction.ThrowException)
                {
                    throw (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException : e;
                }

                return false;
            }
            finally
            {
                if (isCursor)
                    Cursor.Current = OldCursor;
            }
        }

        /// <summary>
        /// Процедура получения данных с сервера
        /// </summary>
        /// <param name="DS">выходной dataset, в котором данные полученные с сервера</param>
        /// <param name="Alias">имя таблицы, куда помещать данные с сервера</param>
        /// <param name="SqlNum">Код запроса SQL {Номер запроса в таблице sqlqry}</param>
        /// <param name="args">Параметры запроса (если они есть)</param>
        /// <returns></returns>
        public bool ExecQryN(DataSet DS, string Alias, int SqlNum, params object[] args)
        {
            // GetSQL has already formatted the stored text with args, and ExecQry is called with
            // no arguments, so the text is not formatted a second time.
            string strSql = GetSQL(SqlNum, args);
            return ExecQry(DS, Alias, strSql);
        }
        #endregion

        /// <summary>
        /// Формирование коллекции значений по запросу. Первая строка результата запроса становится содержимым коллекции
        /// </summary>
        /// <param name="SqlStr">Текст запроса</param>
        /// <returns>Объект коллекции Dictionary, где ключом является имя поля выбранного запроса</returns>
        public Dictionary<string, object> GetDictionary(string SqlStr)
        {
            // Reads only the first row into a dictionary of column name to value with
            // case-insensitive keys. An empty result gives an empty dictionary, and duplicate
            // column names make Add throw.
            var dr = this.Select(SqlStr);
            var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (dr.Read())
                for (int i = 0; i < dr.FieldCount; i++)
                    result.Add(dr.GetName(i), dr.GetValue(i));

            dr.Close();

            return result;
        }

        #region Запросы к БД с возвратом значения. Отличие в типе возвращаемого значения
        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public string GetString(string SqlStr, params object[] args)
        {
            // Shows errors by default.
            return GetString(true, SqlStr, args);
        }

        public string GetString(bool showerrors, string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return "";

            lock (this)
            {
                try
                {
                    // String.Format always runs here, even with no arguments, so literal braces in
                    // SqlStr must be doubled or the FormatException lands in the catch below.
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    // A DBNull result becomes an empty string. A query that returns no row gives
                    // null, so ToString throws and the catch returns "" after the optional window.
                    return DBAdap.SelectCommand.ExecuteScalar().ToString();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    if (showerrors)
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetString!",
                            "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return "";
                }
            }
        }

        /// <summary>
        /// Quiet variant: null, DBNull and any exception all become string.Empty, with no window
        /// shown.
        /// </summary>
        public string GetStringNE(string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return "";

            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    var result = DBAdap.SelectCommand.ExecuteScalar();
                    if (result == null || result is DBNull)
                        return string.Empty;

                    return result.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }

        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public object GetObject(string SqlStr, params object[] args)
        {
            // Whether errors are shown comes from the "isService" config value, with true as the
            // default.
            return GetObject((bool)MainVar.GetConfigValue("isService", true), SqlStr, args);
        }

        public object GetObject(bool showErrors, string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return null;

            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    // Returns the provider value as it is, which can be null (no row) or DBNull (a
                    // NULL value).
                    return DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    if (showErrors)
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetObject!",
                            "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами без перехвата исключения
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public object GetObjectEx(string SqlStr, params object[] args)
        {
            // Has no catch, so query errors reach the caller; the lock statement still releases
            // the lock.
            if (!TestConnect())
                return null;

            lock (this)
            {
                DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                return DBAdap.SelectCommand.ExecuteScalar();
            }
        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public bool Exists(string SqlStr, params object[] args)
        {
            // Wraps the caller's query in "SELECT count(*)... WHERE exists (...)" with
            // MainVar.OraDual inserted, then returns true only when the count is positive. Any
            // failure gives false.
            if (!TestConnect())
                return false;

            object res = null;
            lock (this)
            {
                try
                {
                    // Всмысле есть в БД
                    // Запрос от: http://www.microsoft.com/rus/technet/rtp/understand/transact-sql.mspx
                    DBAdap.SelectCommand.CommandText =
                        MainVar.MakeArcQ(String.Format("SELECT count(*){0} WHERE exists ({1})", MainVar.OraDual, String.Format(SqlStr, args)));
                    // Checked after the text is set but before it runs: only PG, MS and ORA*
                    // execute the query, and every other type returns false without contacting the
                    // server.
                    if (!(MainVar.cDB_TYPE == "PG" || MainVar.cDB_TYPE == "MS" || MainVar.cDB_TYPE.StartsWith("ORA")))
                        return false;
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch { return false; }
            }
            if (res == null || res.ToString() == "")
                return false;

            // The count is parsed as int; for example "1" gives true and "0" gives false.
            return (int.Parse(res.ToString()) > 0);
        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public int GetNumber(string SqlStr, params object[] args)
        {
            // Returns -1 on connection or query failure, with a window for the query failure, and
            // 0 for a null or empty result.
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetNumber!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return -1;
                }
            }

            if (res == null || res.ToString() == "")
                return 0;

            // Replaces '.' with ',' and then parses with the current culture. The parse is outside
            // the try, so text that is not an integer throws to the caller.
            return int.Parse(res.ToString().Replace('.', ','));
        }

        public int GetNumberNE(string SqlStr, params object[] args)
        {
            // Every failure gives int.MinValue: no connection, a query error, null, DBNull (empty
            // text) or unparsable text. That means a stored int.MinValue cannot be told apart from
            // a failure.
            if (!TestConnect())
                return int.MinValue;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch
                {
                    return int.MinValue;
                }
            }
            int result;
            // Parses with NumberStyles.Any in the invariant culture, so "42.0" gives 42, while
            // "42.5" fails and gives int.MinValue.
            if (res == null || !int.TryParse(res.ToString(), NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out result))
                return int.MinValue;

            return result;
        }

        public long GetLongNE(string SqlStr, params object[] args)
        {
            // Same contract as GetNumberNE but for long, using long.MinValue as the failure value.
            if (!TestConnect())
                return long.MinValue;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch
                {
                    return long.MinValue;
                }
            }
            long result;
            if (res == null || !long.TryParse(res.ToString(), NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out result))
                return long.MinValue;

            return result;
        }

        public int GetNumberBis(string SqlStr, bool inIsManual, params object[] args)
        {
            // With inIsManual the raw GetNumberNE result is returned, int.MinValue included.
            // Otherwise int.MinValue is turned into an exception carrying the dmNoDBConnecting
            // resource text.
            int ret = GetNumberNE(SqlStr, args);

            if (inIsManual)
                return ret;

            if (ret == int.MinValue)
                throw new Exception(ARM.Properties.CommonResource.dmNoDBConnecting);

            return ret;
        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public float GetFloat(string SqlStr, params object[] args)
        {
            // Returns -1 on connection or query failure and 0 on null or empty. float.Parse uses
            // the current culture and runs outside the try, so bad text throws.
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetFloat!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return -1;
                }
            }
            if (res == null || res.ToString() == "")
                return 0;
            else
                return float.Parse(res.ToString());
        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public double GetDouble(string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetDouble!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return -1;
                }
            }
            if (res == null || res.ToString() == "")
                return 0;
            else
            {
                // Replaces the thread's current culture with a copy whose decimal separator is
                // '.', and the change stays on the thread after this call returns. Commas are then
                // turned into dots, so "12,5" parses as 12.5.
                CultureInfo culture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                culture.NumberFormat.NumberDecimalSeparator = ".";
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                return double.Parse(res.ToString().Replace(',', '.'));
            }
        }
        /// <summary>
        /// Return codes: -1 when the connection test fails, NaN after a query error (with a
        /// window), NegativeInfinity for a null or empty result, otherwise an invariant parse after
        /// turning ',' into '.'.
        /// </summary>
        public double GetDoubleV2(string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return -1;//Выключенный счетчик

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetDouble!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return double.NaN;
                }
            }

            if (res == null || res.ToString() == "")
                return double.NegativeInfinity; //нет опорной точки
            return Double.Parse(res.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns -1 for connection or query failure and 0 for null or unparsable text, all
        /// without a window. "3,75" gives 3.75.
        /// </summary>
        public double GetDoubleNE(string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch
                {
                    return -1;
                }
            }
            double result;
            if (res == null || !double.TryParse(res.ToString().Replace(',', '.'),
                System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out result))
                return 0;

            return result;
        }

        /// <summary>
        /// Every kind of failure gives NaN, so callers can test it with double.IsNaN.
        /// </summary>
        public double GetDoubleNEv2(string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return Double.NaN;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch
                {
                    return Double.NaN;
                }
            }
            double result;
            if (res == null || !double.TryParse(res.ToString().Replace(',', '.'),
                System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out result))
                return Double.NaN;

            return result;
        }

        /// <summary>
        /// Выполняет запрос с указанными параметрами
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public DateTime GetDateTime(string SqlStr, params object[] args)
        {
            // A DateTime result is returned directly. Otherwise null or empty gives
            // DateTime.MinValue, and other text is parsed with the current culture outside the
            // try, so bad text throws.
            if (!TestConnect())
                return DateTime.MinValue;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    // The return inside the locked try releases the lock normally.
                    res = DBAdap.SelectCommand.ExecuteScalar();
                    if (res is DateTime)
                        return (DateTime)res;
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetDateTime!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return DateTime.MinValue;
                }
            }
            if (res == null || res.ToString() == "")
                return DateTime.MinValue;
            else
                return DateTime.Parse(res.ToString());
        }

        /// <summary>
        /// Quiet variant: any failure, including text that does not parse, gives DateTime.MinValue.
        /// </summary>
        public DateTime GetDateTimeNE(string SqlStr, params object[] args)
        {
            if (!TestConnect())
                return DateTime.MinValue;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = MainVar.MakeArcQ(String.Format(SqlStr, args));
                    res = DBAdap.SelectCommand.ExecuteScalar();
                    if (res is DateTime)
                        return (DateTime)res;
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
            DateTime result;
            if (res == null || !DateTime.TryParse(res.ToString(), out result))
                return DateTime.MinValue;

            return result;
        }

        /// <summary>
        /// Вспомогательная процедура создания "уникального" id
        /// </summary>
        /// <param name="Field">Имя поля</param>
        /// <param name="Tab">Имя таблицы</param>
        /// <returns>Максимальный Id +1</returns>
        public int GetMaxInt(string Field, string Tab)
        {
            // Returns one more than the largest positive value of Field in Tab, or 1 when there is
            // none. Ids 3, 7 and -1 give 8. Returns -1 on connection or query failure.
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    // The text is built by concatenation and is not passed through
                    // MainVar.MakeArcQ, unlike the other helpers.
                    DBAdap.SelectCommand.CommandText = "select coalesce(max(" + Field + "), 0)+1 as t from " + Tab + " where " + Field + ">0";
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetMaxInt!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return -1;
                }
            }
            // coalesce makes the result non-null, so the empty-string branch is reached only when
            // the provider returns an empty value.
            if (res.ToString() == "")
                return 1;
            else
                return int.Parse(res.ToString());
        }

        /// <summary>
        /// Same as GetMaxInt but parses the result as long.
        /// </summary>
        public long GetMaxLong(string Field, string Tab)
        {
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = "select coalesce(max(" + Field + "), 0)+1 as t from " + Tab + " where " + Field + ">0";
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetMaxInt!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return -1;
                }
            }
            if (res.ToString() == "")
                return 1;
            else
                return long.Parse(res.ToString());
        }

        /// <summary>
        /// Only values between 0 and Limit, both excluded, are counted. Ids 5 and 120 with Limit
        /// 100 give 6.
        /// </summary>
        public int GetMaxIntLimit(string Field, string Tab, int Limit)
        {
            if (!TestConnect())
                return -1;

            object res;
            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = "select coalesce(max(" + Field + "), 0)+1 as t from " + Tab + " where " + Field + ">0 and " + Field + "<" + Limit.ToString();
                    res = DBAdap.SelectCommand.ExecuteScalar();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetMaxInt!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return -1;
                }
            }
            if (res.ToString() == "")
                return 1;
            else
                return int.Parse(res.ToString());
        }

        /// <summary>
        /// Процедура выполнения запроса, предполагающего возврат результата. Формирует параметр, как resulting, заполняет выходные параметры и возвращает
        /// </summary>
        /// <param name="SqlRef">Код запроса SQL {Номер запроса в таблице sqlqry} </param>
        /// <param name="args">Параметры запроса (если есть)</param>
        /// <returns></returns>
        public string ExecProc(int SqlRef, params object[] args)
        {
            // Shows errors by default.
            return ExecProc(true, SqlRef, args);
        }

        /// <summary>
        /// Runs the dispatcher that the sqlqry table stores under sql_id 0 for this database type.
        /// It passes SqlRef and a packed parameter string and returns the result text, or "NO" or
        /// "Proc not found!" on failure.
        /// </summary>
        public string ExecProc(bool showerrors, int SqlRef, params object[] args)
        {
            if (!TestConnect())
                return "NO";
            // The cursor is saved before the try so that the finally block can always restore it.
            Cursor OldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // GetString shows its own window if this lookup fails and then returns "", which
                // leads to "Proc not found!".
                String strSql = GetString("select sql_str from sqlqry where sql_id=0 and sql_type='{0:G}'", MainVar.cDB_TYPE);
                if (strSql == "") return "Proc not found!";

                // Packs the arguments: null arguments are skipped, an empty string becomes
                // "{null}", and anything else is wrapped in braces. So (5, "", "abc", null) gives
                // "{5}{null}{abc}".
                string prms = "";
                foreach (object obj in args)
                    if (obj != null)
                    {
                        if (obj.ToString() == "")
                        { prms += "{null}"; continue; }
                        prms += "{" + (obj != null ? obj.ToString() : null) + "}";
                    }

                // Any stored text containing "select" in any letter case is treated as a format
                // string: {0} receives SqlRef and {1} receives prms with quotes doubled, so
                // "{a'b}" is sent as "{a''b}".
                if (strSql.ToLower().IndexOf("select") != -1)
                    return GetString(showerrors, strSql, SqlRef, prms.Replace("'", "''"));
                else
                {
                    // Nested inside lock(this), which is re-entrant for the same thread, so the
                    // earlier GetString calls do not block here.
                    lock (this)
                    {
                        StoredProc.CommandText = strSql;

                        StoredProc.Parameters.Clear();
                        // Oracle gets OracleParameter objects; every other type gets
                        // OleDbParameter objects. Both define sql_ref (int), params (1000 chars)
                        // and the output res (1000 chars).
                        if (MainVar.cDB_TYPE == "ORA")
                        {
                            OracleParameter oparam;
                            oparam = new OracleParameter("sql_ref", OracleDbType.Int32);
                            StoredProc.Parameters.Add(oparam);
                            oparam = new OracleParameter("params", OracleDbType.Varchar2, 1000);
                            StoredProc.Parameters.Add(oparam);
                            oparam = new OracleParameter("res", OracleDbType.Varchar2, 1000, ParameterDirection.Output, false, 0, 0, null, DataRowVersion.Default, null);
                            StoredProc.Parameters.Add(oparam);
                        }
                        else
                        {
                            OleDbParameter oparam;
                            oparam = new OleDbParameter("sql_ref", OleDbType.Integer);
                            StoredProc.Parameters.Add(oparam);
                            oparam = new OleDbParameter("params", OleDbType.VarChar, 1000);
                            StoredProc.Parameters.Add(oparam);
                            oparam = new OleDbParameter("res", OleDbType.VarChar, 1000, ParameterDirection.Output, false, 0, 0, null, DataRowVersion.Default, null);
                            StoredProc.Parameters.Add(oparam);
                        }
                        ((IDataParameter)StoredProc.Parameters["sql_ref"]).Value = SqlRef;
                        ((IDataParameter)StoredProc.Parameters["params"]).Value = prms;
                        StoredProc.UpdatedRowSource = System.Data.UpdateRowSource.None;
                        try
                        {
                            StoredProc.ExecuteNonQuery();
                            // The output parameter res carries the procedure's answer, converted
                            // to text.
                            return ((IDataParameter)StoredProc.Parameters["res"]).Value.ToString();
                        }
                        catch (System.Exception e)
                        {
                            string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                            if (showerrors)
                                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " ExecProc!",
                                    "SqlStr: " + strSql + "\r\nError: " + message);
                            // A failed execution returns "NO", the same value as a failed
                            // connection test.
                            return "NO";
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            finally { Cursor.Current = OldCursor; }
        }

        /// <summary>
        /// Процедура выполнения запроса, предполагающего возврат результата. Формирует параметр, как resulting, заполняет выходные параметры и возвращает
        /// </summary>
        /// <param name="SqlRef">Код запроса SQL {Номер запроса в таблице sqlqry} </param>
        /// <param name="args">Параметры запроса (если есть)</param>
        /// <returns></returns>
        public string ExecProc(SQL SqlRef, params object[] args)
        {
            // Casts the enum to its int value and uses the int overload, which shows errors.
            int intSqlRef = (int)SqlRef;
            return ExecProc(intSqlRef, args);
        }
        #endregion

        #region Запросы к БД без возврата результата
        /// <summary>
        /// Процедура выполнения запроса без обработки какой либо ошибки. Результат предполагается либо полностью правильный, либо полностью неправильный.
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public bool ExecCommandNE(string SqlStr, params object[] args)
        {
            // Passes showError = false, which makes ExecCommand rethrow the exception instead of
            // showing a window.
            return ExecCommand(false, SqlStr, args);
        }

        /// <summary>
        /// Процедура выполнения запроса без возврата результата
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public bool ExecCommand(string SqlStr, params object[] args)
        {
            return ExecCommand(true, SqlStr, args);
        }

        /// <summary>
        /// Процедура выполнения запроса без возврата результата
        /// </summary>
        /// <param name="SqlStr">Текст запроса с форматированием</param>
        /// <param name="args">Параметры запроса</param>
        /// <returns></returns>
        public bool ExecCommand(bool showError, string SqlStr, params object[] args)
        {
            // Returns true after the statement runs. With showError, a failure shows a window and
            // returns false; without it, the exception is rethrown, unwrapped to the inner
            // exception for PG.
            if (!TestConnect())
                return false;

            string sql;
            // Formats only when arguments are given; a null args array fails at the Length check.
            if (args.Length == 0)
                sql = SqlStr;
            else
                sql = string.Format(SqlStr, args);

            // Sends the text through MakeArcQ and, for Oracle, strips carriage returns.
            FormatSql(ref sql);

            Cursor OldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lock (this)
                {
                    #region Выполнение запроса
                    // Overrides the timeout that Init set, so MainVar.CommandTimeout applies to
                    // every statement.
                    NonQryComm.CommandTimeout = MainVar.CommandTimeout;
                    NonQryComm.CommandText = sql;
                    NonQryComm.ExecuteNonQuery();

                    // The threshold is 1,000,000 characters; only statements longer than that pay
                    // for a second round trip.
                    if (sql.Length > 1000000) //Чистим запрос из кэша
                    {
                        NonQryComm.CommandText = "select 1";
                        NonQryComm.ExecuteNonQuery();
                    }
                    #endregion
                }
                return true;
            }
            catch (System.Exception e)
            {
                //Для MUltiCutter и схожих задачейи
                if (showError)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " ExecCommand!",
                        "SqlStr: " + sql + "\r\nError: " + message);
                }
                else
                {
                    throw (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException : e;
                }

                return false;
            }
            finally { Cursor.Current = OldCursor; }
        }

        /// <summary>
        /// Returns the affected-row count, or -1 on connection or query failure. Errors are stored
        /// in LastError instead of shown or thrown.
        /// </summary>
        public int ExecCommandCnt(string SqlStr, params object[] args)
        {
            int res = -1;
            if (!TestConnect())
                return res;

            // String.Format always runs, so literal braces in SqlStr must be doubled even when no
            // args are passed.
            string sql = string.Format(SqlStr, args);
            FormatSql(ref sql);
            try
            {
                lock (this)
                {
                    NonQryComm.CommandTimeout = MainVar.CommandTimeout;
                    NonQryComm.CommandText = sql;
                    res = NonQryComm.ExecuteNonQuery();
                    // Clears the text after use so the shared command does not keep the last
                    // statement.
                    NonQryComm.CommandText = null;
                }
                return res;
            }
            catch (System.Exception e)
            {
                string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                LastError = message;
                return res;
            }
        }

        /// <summary>
        /// Shared text preparation for the non-query paths: MakeArcQ for every type, and for ORA
        /// removal of '\r' so that "\r\n" line ends become "\n".
        /// </summary>
        private void FormatSql(ref string sql)
        {
            sql = MainVar.MakeArcQ(sql);
            if (MainVar.cDB_TYPE == "ORA")
                sql = sql.Replace("\r", "");
        }

        #endregion

        /// <summary>
        /// Процедура вывода нулевого значения параметра запроса, если в переменной пустота
        /// </summary>
        /// <param name="dt">переменная, хранящая передаваемый параметр</param>
        /// <returns></returns>
        public string CheckNull(string dt)
        {
            // Turns an empty string into the SQL literal "null" for building query text; a null
            // argument is returned as null.
            if (dt == "")
                return "null";
            else
                return dt;
        }

        /// <summary>
        /// Получает sql по id из БД без возможности произвольной обработки
        /// </summary>
        /// <param name="sql_ind">Ид поиска</param>
        /// <returns></returns>
        public string GetSQL(int sql_ind, params object[] args)
        {
            // Looks up stored text by id for the current cDB_TYPE and formats it with args. A
            // missing row shows a window naming the id and returns "".
            if (!TestConnect())
                return "";

            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = "select sql_str from sqlqry where sql_id=" + sql_ind.ToString() + " and sql_type='" + MainVar.cDB_TYPE + "'";
                    object tmp = DBAdap.SelectCommand.ExecuteScalar();
                    // ExecuteScalar gives null only when there is no row; a NULL sql_str comes
                    // back as DBNull, whose text is empty.
                    if (tmp == null)
                    {
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmSQLNotFound + sql_ind.ToString(), "");
                        return "";
                    }
                    else
                        return String.Format(tmp.ToString(), args);
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetSQL!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return "";
                }
            }
        }

        /// <summary>
        /// Получает sql по id из БД с возможностью произвольной обработки
        /// </summary>
        /// <param name="sql_ind">Ид поиска</param>
        /// <returns></returns>
        public string GetSQL(int sql_ind)
        {
            // Returns the stored text without String.Format, so literal braces survive and the
            // caller can format it later.
            if (!TestConnect())
                return "";

            lock (this)
            {
                try
                {
                    DBAdap.SelectCommand.CommandText = "select sql_str from sqlqry where sql_id=" + sql_ind.ToString() + " and sql_type='" + MainVar.cDB_TYPE + "'";
                    object tmp = DBAdap.SelectCommand.ExecuteScalar();
                    if (tmp == null)
                    {
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmSQLNotFound + sql_ind.ToString(), "");
                        return "";
                    }
                    else
                        return tmp.ToString();
                }
                catch (System.Exception e)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " GetSQL!",
                        "SqlStr: " + DBAdap.SelectCommand.CommandText + "\r\nError: " + message);
                    return "";
                }
            }
        }


        /// <summary>
        /// Получение строкового параметра по имени
        /// </summary>
        /// <param name="ParamName">Имя параметра</param>
        /// <returns></returns>
        public string GetParamStr(string ParamName)
        {
            // Doubles single quotes in the name, so "a'b" is sent as 'a''b'. A missing row gives
            // null, and query errors propagate from GetObjectEx.
            object res = this.GetObjectEx("select Val from t_SysParam where ParamName='{0:S}'", ParamName?.Replace("'", "''"));
            if (res == null) return null;
            return res.ToString();
        }

        #region Static methods
        /// <summary>
        /// Статическая функция создания нового соединения для основной БД
        /// </summary>
        /// <param name="conStr">Строка соединения</param>
        /// <returns></returns>
        public static IDbConnection getNewDbConnection(string conStr)
        {
            // Picks the provider from MainVar.cDB_TYPE; "MS" and any unrecognised type get an
            // OleDb connection.
            if (MainVar.cDB_TYPE == "PG")
                return new NpgsqlConnection(conStr);
            else if (MainVar.cDB_TYPE == "ORA")
                return new OracleConnection(conStr);
            else if (MainVar.cDB_TYPE == "MYSQL")
                return new MySqlConnection(conStr);
            else
                return new OleDbConnection(conStr);
        }

        /// <summary>
        /// Статическая функция создания нового соединения для конкретной СУБД
        /// </summary>
        /// <param name="dbType">Тип БД</param>
        /// <param name="conStr">Строка соединения</param>
        /// <returns></returns>
        public static IDbConnection getNewDbConnectionByType(string dbType, string conStr)
        {
            // Same mapping as getNewDbConnection, but uses the dbType given by the caller.
            if (dbType == "PG")
                return new NpgsqlConnection(conStr);
            else if (dbType == "ORA")
                return new OracleConnection(conStr);
            else if (dbType == "MYSQL")
                return new MySqlConnection(conStr);
            else
                return new OleDbConnection(conStr);
        }

        /// <summary>
        /// Статическая функция создания нового IDbCommand для основной СУБД
        /// </summary>
        /// <param name="query">Текст SQL запроса</param>
        /// <param name="con">Соединение с БД</param>
        /// <returns></returns>
        public static IDbCommand getNewDbCommand(string query, IDbConnection con)
        {
            // Only the PG branch passes the text through MakeArcQ; the other providers receive it
            // as it is.
            if (MainVar.cDB_TYPE == "PG")
                return new NpgsqlCommand(MainVar.MakeArcQ(query), (NpgsqlConnection)con);
            else if (MainVar.cDB_TYPE == "ORA")
                return new OracleCommand(query, (OracleConnection)con);
            if (MainVar.cDB_TYPE == "MYSQL")
                return new MySqlCommand(query, (MySqlConnection)con);
            else
                return new OleDbCommand(query, (OleDbConnection)con);
        }

        /// <summary>
        /// Статическая функция создания нового IDbCommand для конкретной СУБД
        /// </summary>
        /// <param name="query">Текст SQL запроса</param>
        /// <param name="con">Соединение с БД</param>
        /// <param name="dbType">Тип БД</param>
        /// <returns></returns>
        public static IDbCommand getNewDbCommand(string query, IDbConnection con, string dbType)
        {
            // Same rule as the overload above, with the provider chosen by dbType: only PG text
            // goes through MakeArcQ.
            if (dbType == "PG")
                return new NpgsqlCommand(MainVar.MakeArcQ(query), (NpgsqlConnection)con);
            else if (dbType == "ORA")
                return new OracleCommand(query, (OracleConnection)con);
            else if (dbType == "MYSQL")
                return new MySqlCommand(query, (MySqlConnection)con);
            else
                return new OleDbCommand(query, (OleDbConnection)con);
        }

        /// <summary>
        /// Статическая функция создания нового IDbCommand для основной СУБД
        /// </summary>
        /// <returns></returns>
        public static IDbCommand getNewDbCommand()
        {
            // Builds an empty command with no text and no connection; the caller sets both.
            if (MainVar.cDB_TYPE == "PG")
                return new NpgsqlCommand();
            else if (MainVar.cDB_TYPE == "ORA")
                return new OracleCommand();
            else if (MainVar.cDB_TYPE == "MYSQL")
                return new MySqlCommand();
            else
                return new OleDbCommand();
        }
        #endregion

        public DataSet Exec(string alias, string sql, params object[] args)
        {
            // Always returns the new set. On failure the error window is shown and the set has no
            // table named alias.
            DataSet ds = new DataSet();
            ExecQry(ds, alias, sql, args);
            return ds;
        }

        /// <summary>
        /// Выполняет запрос на выделение данных и возвращает устойчивый
        /// к закрытию соединения DataReader.
        /// </summary>
        /// <param name="query">SQL запрос</param>
        /// <returns>Объект класса IDataReader, содержащий данные для чтения.</returns>
        public IDataReader Select(string query)
        {
            // Shows errors by default.
            return Select(query, true);
        }

        public IDataReader SelectNE(string query)
        {
            try
            {
                // Select with showError = false rethrows, and this catch turns that into null.
                return Select(query, false);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Выполняет запрос на выделение данных и возвращает устойчивый
        /// к закрытию соединения DataReader.
        /// </summary>
        /// <param name="query">SQL запрос</param>
        /// <returns>Объект класса IDataReader, содержащий данные для чтения.</returns>
        public IDataReader Select(string query, bool showError)
        {
            if (!TestConnect())
                return null;

            lock (this)
            {
                // A fresh command per call, not the shared adapter command, and it is not enlisted
                // in Tran.
                var cmd = getNewDbCommand(query, this.DBCon);
                cmd.CommandTimeout = MainVar.CommandTimeout;
                try
                {
                    // Reads the whole result into a DataTable and returns a reader over it, so the
                    // server-side reader is closed before return and the caller holds no live
                    // connection resource.
                    using (var reader = cmd.ExecuteReader())
                    {
                        var dt = new DataTable();
                        dt.Load(reader);
                        return dt.CreateDataReader();
                    }
                }
                catch (Exception e)
                {
                    if (showError)
                    {
                        string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " Select!",
                            "SqlStr: " + query + "\r\nError: " + message);
                    }
                    else
                    {
                        // With showError false the exception is rethrown, unwrapped to the inner
                        // exception for PG.
                        throw (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException : e;
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Runs fUpdate_Gr30 for one feeder between two times formatted with MainVar.cDTime. With
        /// showError, ExecCommand shows its own window and returns false; the outer catch then only
        /// sees exceptions thrown outside that call.
        /// </summary>
        public void CopyGrToGr30(int idFider, DateTime dtStart, DateTime dtEnd, bool showError = true)
        {
            Cursor OldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // ExecCommand gets no format arguments, so braces in the generated text are not
                // reformatted.
                ExecCommand(showError, MainVar.MakeExecSQL("fUpdate_Gr30",
                    idFider.ToString() + ", '" + dtStart.ToString(MainVar.cDTime) + "', '" + dtEnd.ToString(MainVar.cDTime) + "'"));
            }
            catch (System.Exception e)
            {
                if (showError)
                {
                    string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmDGr30Error, message);
                }
                else
                {
                    // Without showError, the exception from ExecCommand arrives here and is
                    // rethrown.
                    throw (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException : e;
                }
            }
            finally
            {
                Cursor.Current = OldCursor;
            }
        }

        /// <summary>
        /// The end bound is the day after the feeder's latest d_gr time. For example, a latest row
        /// at 14:30 on some day gives midnight of the next day; both bounds use MainVar.cDT.
        /// </summary>
        public void CopyGrToGr30(int idFider, DateTime dtStart)
        {
            Cursor OldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DateTime dt = GetDateTime("select max(dt) from d_gr where idfiders={0}", idFider);
                // No data for the feeder, or a failed lookup, returns without running the
                // procedure.
                if (dt == DateTime.MinValue)
                    return;

                dt = dt.Date.AddDays(1);

                ExecCommand(MainVar.MakeExecSQL("fUpdate_Gr30",
                    idFider.ToString() + ", '" + dtStart.ToString(MainVar.cDT) + "', '" + dt.ToString(MainVar.cDT) + "'"));
            }
            catch (System.Exception e)
            {
                string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmDGr30Error, message);
            }
            finally
            {
                Cursor.Current = OldCursor;
            }
        }

        /// <summary>
        /// Same call as the four-argument CopyGrToGr30, but errors always show a window.
        /// </summary>
        public void CopyGrToGr30Time(int idFider, DateTime dtStart, DateTime dtEnd)
        {
            Cursor OldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                ExecCommand(MainVar.MakeExecSQL("fUpdate_Gr30",
                    idFider.ToString() + ", '" + dtStart.ToString(MainVar.cDTime) + "', '" + dtEnd.ToString(MainVar.cDTime) + "'"));
            }
            catch (System.Exception e)
            {
                string message = (MainVar.cDB_TYPE == "PG" && e.InnerException != null) ? e.InnerException.Message : e.Message;
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.dmDGr30Error, message);
            }
            finally
            {
                Cursor.Current = OldCursor;
            }
        }

        /// <summary>
        /// Получить строку вроде "1,2,3,4,5,6"
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string GetStrObjectList(string sql, params object[] args)
        {
            //Коннектимся в селекте

            var sb = new System.Text.StringBuilder();
            // Joins the first column of every row with commas, for example rows 1, 2 and 3 give
            // "1,2,3". A failed Select gives "".
            var dr = Select(string.Format(sql, args));
            if (dr != null)
            {
                while (dr.Read())
                    sb.Append(dr[0].ToString() + ",");

                dr.Close();
            }

            // Trim removes commas at both ends, so an empty first value is dropped as well: values
            // "" and "5" give "5".
            return sb.ToString().Trim(',');
        }

        /// <summary>
        /// Загрузка в TreeView картинки
        /// </summary>
        /// <param name="il"></param>
        public void LoadTreeImg(ImageList il)
        {
            // For each node type except METER, turns TypePic text into an image and stores it
            // under its TypeDenom key. With backlighting on, an overlaid copy is also stored under
            // key + "_CHK".
            var imgBlink = MainVar.ilConfTree.Images["alinkblue"];

            DataSet ds = new DataSet();
            this.ExecQry(ds, "img", "select * from sp_TypeNode where TypeDenom<>'METER'");
            foreach (DataRow dr in ds.Tables["img"].Rows)
            {
                string sPic = dr["TypePic"].ToString();
                if (sPic != "")
                {
                    // Each byte takes three characters, of which the first two are hex digits. A
                    // five-character "FF 0A" gives 5/3 + 1 = 2 bytes, 0xFF and 0x0A.
                    int intArrSz = sPic.Length / 3 + 1;
                    byte[] arrPic = new byte[intArrSz];
                    for (int i = 0; i < intArrSz; i++)
                        arrPic[i] = byte.Parse(sPic.Substring(i * 3, 2), System.Globalization.NumberStyles.HexNumber);
                    MemoryStream stream = new MemoryStream(arrPic);
                    string key = dr["TypeDenom"].ToString();
                    // Removing the old key first lets a reload replace an image instead of adding
                    // a second one under the same key.
                    il.Images.RemoveByKey(key);
                    var img = Image.FromStream(stream);
                    il.Images.Add(key, img);

                    //Фиктивный подсвеченный значок
                    if (MainVar.UseBacklightInTree)
                    {
                        // костыляем перекрашивание картинки!
                        using (Graphics g = Graphics.FromImage(img))
                        {
                            // Draws the "alinkblue" image at offset (0, 12), scaled to 42x42, over
                            // the decoded picture.
                            g.DrawImage(imgBlink, 0, 12, 42, 42);
                        }
                        il.Images.Add(key + "_CHK", img);
                    }
                }
            }
        }

        /// <summary>
        /// Получить синслоное время в БД
        /// </summary>
        /// <returns></returns>
        public DateTime GetDBDateTime()
        {
            // The PostgreSQL expression is the default for every type except MS and ORA.
            string sql = "select now()::timestamp without time zone";

            // Decides by Config.Instance.DB_TYPE, not MainVar.cDB_TYPE like the rest of the class.
            if (Config.Instance.DB_TYPE == "MS")
            {
                //Правятся рекурсивные триггера чтобы работал getdate
                if (MainVar.DB_VERS != "0" && !string.IsNullOrEmpty(MainVar.DB_VERS)
                    && MainVar.CompareVersionDB("5.0.0") >= 0)
                    sql = "select dbo.GETDATE_DB()";
                else
                    sql = "select GETDATE()";
            }

            else if (Config.Instance.DB_TYPE == "ORA")
                sql = "select sysdate from dual";

            // Any failure shows GetDateTime's window and returns DateTime.MinValue.
            return GetDateTime(sql);
        }

        /// <summary>
        /// Проверка актуальности сигнала в регистре состояния Master Key 
        /// и проверка наличия указанного признака в этом регистре
        /// </summary>
        /// <param name="maskNum">Номер бита для проверки</param>
        /// <param name="error">Сообщение об ошибке при неккоректном доступе</param>
        /// <returns>true- сигнал достоверен и бит установлен; false- или ошибка доступа или запрашиваемый бит не установлен</returns>
        public bool CheckMasterKeyMask(int maskNum, out string error, int writeStateInterval = 60)
        {
            // Returns true only if the stored key record is fresh and the requested bit is set.
            // Any other outcome returns false with a message in error for uk, en or ru; other
            // languages leave error empty.
            error = "";
            string lang = "en";
            // Defaults to "en" if the language cannot be read from config.
            try { lang = Config.Instance.activeLanguage; } catch { }
            try {
                var dtTmp = GetDBDateTime();

                // GetStringNE gives "" on any failure, and that value still passes through
                // Cryptor_RENSAVIA.Dec before the empty check.
                string keyInfo = Cryptor_RENSAVIA.Dec(GetStringNE("select paramdescr from t_sysparam where idparam=1500"));
                if (string.IsNullOrEmpty(keyInfo))
                {
                    if (lang == "uk")
                        error = "Інформацію про майстер ключ не знайдено в БД";
                    else if (lang == "en")
                        error = "The Master Key information not found in the database";
                    else if (lang == "ru")
                        error = "Информация о мастер ключе не найдена в БД";
                    return false;
                }

                DateTime dtKeyInfo;

                // The freshness window is 2100 s unless writeStateInterval exceeds it. For
                // example, 60 keeps 2100, while 3000 gives 3060.
                int stateWriteInterval = 2100; //Половинка от Write_interval которая по умолчанию в Requester'е // Х секунд
                if (stateWriteInterval < writeStateInterval)
                    stateWriteInterval = writeStateInterval + 60;

                string[] param = keyInfo.Split('#');
                // The record is split on '#' and needs at least 11 fields: field 10 holds the
                // update time and field 2 holds the bit mask.
                if (param.Length < 11)
                {
                    if (lang == "uk")
                        error = "Не знайдено дату оновлення інформації про майстер ключ в БД. Чи включено ознаку WriteKeyData в основному Requester?";
                    else if (lang == "en")
                        error = "The date of updating information about the master key was not found in the database. Is the WriteKeyData flag enabled in the main Requester?";
                    else if (lang == "ru")
                        error = "Не найдена дата обновления информации о мастер ключе в БД. В основном опросчике не включен признак WriteKeyData?";

                    return false;
                }
                // The time must match MainVar.cDTime exactly.
                if (!DateTime.TryParseExact(param[10], MainVar.cDTime, null, DateTimeStyles.None, out dtKeyInfo))
                {
                    if (lang == "uk")
                        error = "Невірна дата в інформації про майстер ключ в БД";
                    else if (lang == "en")
                        error = "Invalid date in the master key information in the database";
                    else if (lang == "ru")
                        error = "Неверная дата в информации о мастер ключе в БД";
                    return false;
                }

                // The age is the absolute difference, so a record time ahead of the database clock
                // counts the same as one behind it.
                double diff;
                if (dtTmp > dtKeyInfo)
                    diff = (dtTmp - dtKeyInfo).TotalSeconds;
                else
                    diff = (dtKeyInfo - dtTmp).TotalSeconds;

                if (diff <= stateWriteInterval)
                    return ((uint.Parse(keyInfo.Split('#')[2]) & (1 << maskNum - 1)) != 0);
                else
                {
                    if (lang == "uk")
                        error = string.Format("Інформація про майстер ключ не оновлювалася понад {0} сек. Чи запущено основний опитувач (Requester)?", stateWriteInterval);
                    else if (lang == "en")
                        error = string.Format("The master key information has not been updated for more than {0} seconds. Is the main Requester running?", stateWriteInterval);
                    else if (lang == "ru")
                        error = string.Format("Информация о мастер ключе не обновлялась более {0} сек. Возможно не запущен основной опросчик (Requester)?", stateWriteInterval);
                }
            }
            catch (Exception ex) {
                // Exceptions become "Exception: " plus the message, unwrapped to the inner
                // exception for PG.
                string message = (MainVar.cDB_TYPE == "PG" && ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
                error = "Exception: " + message;
            }

            return false;
        }

        /// <summary>
        /// Сохранение массива байт в БЛОБ
        /// </summary>
        /// <param name="sql">Запрос на обновление. В готовом sql строке присутствует пустой параметр(для PG - :blob, для ORA - :clob, для MS - @BLOBData)</param>
        /// <param name="bytes">Массив байт</param>
        public void BytesToBlob(string sql, byte[] bytes)
        {
            // sql must contain {0}, which becomes the parameter marker: ":blob" for PG, "?" for MS
            // and ":clob" for ORA. Other types do nothing.
            if (MainVar.cDB_TYPE == "PG")
            {
                NpgsqlCommand command = new NpgsqlCommand(string.Format(sql, ":blob"), (NpgsqlConnection)DBCon);
                var param = new NpgsqlParameter(":blob", NpgsqlTypes.NpgsqlDbType.Bytea) { Value = bytes };
                command.Parameters.Add(param);

                command.ExecuteNonQuery();
            }
            else if (MainVar.cDB_TYPE == "MS")
            {
                OleDbCommand command = new OleDbCommand(string.Format(sql, "?"), DBCon as OleDbConnection);
                OleDbParameter param = new OleDbParameter("@BLOBData", OleDbType.LongVarBinary, bytes.Length,
                    ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, bytes);
                command.Parameters.Add(param);

                command.ExecuteNonQuery();
            }
            else if (MainVar.cDB_TYPE == "ORA")
            {
                OracleCommand command = new OracleCommand(string.Format(sql, ":clob"), (OracleConnection)DBCon);
                // Oracle stores BitConverter text rather than raw bytes, so {0x0A, 0xFF} is
                // written as "0A-FF".
                OracleParameter param = new OracleParameter(":clob", OracleDbType.Clob) { Value = BitConverter.ToString(bytes) };
                command.Parameters.Add(param);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Сохранение файла в базу
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        /// <param name="sql">Строка sql</param>
        public void Img2Blob(string path, string sql)
        {
            // The file name without its directory goes in as format argument {1}. The inner
            // overload already closes the stream, and closing it again here has no effect.
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            Img2Blob(stream, Path.GetFileName(path), sql);
            stream.Close();
        }

        public void Img2Blob(Stream s, string name, string sql)
        {
            // The stream must support seeking; it is read from the start and closed by this
            // method.
            s.Seek(0, SeekOrigin.Begin);

            byte[] bytes = new byte[s.Length];
            // The whole length is requested in one Read call.
            s.Read(bytes, 0, bytes.Length);
            s.Close();

            lock (this)
            {
                if (MainVar.cDB_TYPE == "PG")
                {
                    // The PG branch runs on MainVar.localDM's connection, while the MS branch uses
                    // this instance's DBCon. Other types write nothing.
                    NpgsqlCommand command = new NpgsqlCommand(string.Format(sql, ":blob", name), (NpgsqlConnection)MainVar.localDM.DBCon);
                    NpgsqlParameter param = new NpgsqlParameter(":blob", NpgsqlTypes.NpgsqlDbType.Bytea);
                    command.CommandTimeout = MainVar.CommandTimeout;
                    param.Value = bytes;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();
                }
                else if (MainVar.cDB_TYPE == "MS")
                {
                    OleDbCommand command = new OleDbCommand(string.Format(sql, "?", name), DBCon as OleDbConnection);
                    OleDbParameter param = new OleDbParameter("@BLOBData", OleDbType.LongVarBinary, bytes.Length, ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, bytes);
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Сохранение содержимого поля в файл
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        public int Blob2Image(string path, string sql, bool useCache)
        {
            // Writes the blob returned by sql to path. Returns 0 on success or on a cache hit, and
            // -1 for a null path, an unsupported type, a query failure, no data or a write
            // failure.
            lock (this)
            {
                if (path == null)
                    return -1;

                // Creates the target directory on demand.
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                    Directory.CreateDirectory(Path.GetDirectoryName(path));

                // With useCache, an existing file is kept as it is and no query runs.
                if (useCache && File.Exists(path))
                    return 0;

                byte[] data = null;

                try
                {
                    if (MainVar.cDB_TYPE == "PG")
                        data = (byte[])new NpgsqlCommand(sql, (NpgsqlConnection)DBCon).ExecuteScalar();
                    else if (MainVar.cDB_TYPE == "MS")
                        data = (byte[])new OleDbCommand(sql, DBCon as OleDbConnection).ExecuteScalar();
                    else
                        return -1;
                }
                catch { return -1; }

                if (data == null)
                    return -1;

                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                    }
                }
                catch
                {
                    // A failed write deletes the partial file, ignoring errors from the delete
                    // itself.
                    try { File.Delete(path); } catch { }
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Сохранение файла из БД в поток памяти
        /// </summary>
        /// <param name="stream">Поток памяти</param>
        /// <param name="sql"></param>
        public int Blob2Image(MemoryStream stream, string sql)
        {
            // Locks on NonQryComm rather than this, so it is not serialised against the lock(this)
            // helpers.
            lock (NonQryComm)
            {
                byte[] data = null;

                try
                {
                    if (MainVar.cDB_TYPE == "PG")
                    {
                        var exec = new NpgsqlCommand(sql, (NpgsqlConnection)DBCon);
                        // A timeout of 0 removes the time limit for large blobs.
                        exec.CommandTimeout = 0;
                        data = (byte[])exec.ExecuteScalar();
                    }
                    else if (MainVar.cDB_TYPE == "MS")
                        data = (byte[])new OleDbCommand(sql, DBCon as OleDbConnection) { CommandTimeout = 0 }.ExecuteScalar();
                    else
                        return -1;
                }
                catch { return -1; }

                try
                {
                    // Writes from position 0 and rewinds for the caller. The stream's length is
                    // not reduced, so longer old content beyond the new data stays. A null result
                    // fails at data.Length and gives -2.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Write(data, 0, data.Length);
                    stream.Seek(0, SeekOrigin.Begin);
                }
                catch { return -2; }
            }

            return 0;
        }

        /// <summary>
        /// Обновление блоба в существующей базе
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        /// <param name="sql">Sql вроде update резльтетов set prt = {0} where code = ''</param>
        public void UpdateBlobFile(string path, string sql)
        {
            // The inner overload closes the stream too; closing it again here has no effect.
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            UpdateBlobFile(stream, sql);
            stream.Close();
        }

        public void UpdateBlobFile(Stream s, string sql)
        {
            s.Seek(0, SeekOrigin.Begin);

            byte[] bytes = new byte[s.Length];
            s.Read(bytes, 0, bytes.Length);
            s.Close();

            lock (this)
            {
                if (MainVar.cDB_TYPE == "PG")
                {
                    NpgsqlCommand command = new NpgsqlCommand(string.Format(sql, ":blob"), (NpgsqlConnection)MainVar.localDM.DBCon);
                    NpgsqlParameter param = new NpgsqlParameter(":blob", NpgsqlTypes.NpgsqlDbType.Bytea) { Value = bytes };
                    // Integer arithmetic: 1 MiB gives 1048576*10/1024*60 + 60 = 614460 s, and
                    // anything under about 103 bytes gives 60 s. It stays within int only up to
                    // 214,748,364 bytes.
                    command.CommandTimeout = bytes.Length * 10 / 1024 * 60 + 60; //10 секунд заняло обновление почти 2-х У2_ка
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();
                }
                else if (MainVar.cDB_TYPE == "MS")
                {
                    // OleDb takes a positional "?" marker, so the parameter name is not used to
                    // bind.
                    OleDbCommand command = new OleDbCommand(string.Format(sql, "?"), DBCon as OleDbConnection);
                    OleDbParameter param = new OleDbParameter("@BLOBData", OleDbType.LongVarBinary, bytes.Length, ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, bytes);
                    param.Value = bytes;
                    command.CommandTimeout = bytes.Length * 10 / 1024 * 60 + 60; //10 секунд заняло обновление почти 2-х У2_ка
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Возвращает полный путь по идентификатору порта в виде "Путь \ Порт" или "#<Номер порта по порядку> <Порт>"
        /// </summary>
        /// <param name="portId">Идентификатор порта</param>
        /// <returns></returns>
        public string GetPortName(bool usePath, int portId)
        {
            // Builds "#sortnum name", optionally with the path in front; sortnum 3, path "A \ B \
            // " and name "COM1" give "#3 A \ B \ COM1". No row or a query error gives "".
            var dt = ExecQryNE("select namenode, coalesce(sortnum,0) as sortnum from t_reqtree where typenode = 'PORT' and objref = {0}", portId);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (usePath)
                    return "#" + dt.Rows[0]["sortnum"]?.ToString() + " " + GetPortPath(portId, " \\ ") + dt.Rows[0]["namenode"]?.ToString();

                return "#" + dt.Rows[0]["sortnum"]?.ToString() + " " + dt.Rows[0]["namenode"]?.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Возвращает путь до заданного порта
        /// </summary>
        /// <param name="portId">Идентификатор порта</param>
        /// <param name="separator">Разделитель</param>
        /// <returns></returns>
        public string GetPortPath(int portId, string separator)
        {
            // Walks parentRef upward until it is empty or "0", putting each ancestor's name and
            // the separator in front. Parents 12 ("B") and 5 ("A") give "A \ B \ ".
            string sPath = "";
            try
            {
                // Goes through GetStrObjectList, so several matching ports would yield a
                // comma-joined parent list.
                string parRef = GetStrObjectList("select parentRef from t_reqTree where TypeNode='PORT' and ObjRef=" + portId
                    );

                while (!string.IsNullOrEmpty(parRef) && parRef != "0")
                {
                    // GetString shows its own window on failure and returns "", which ends the
                    // walk.
                    sPath = GetString("select NameNode from t_reqTree where idNode=" + parRef
                        ) + separator + sPath;

                    parRef = GetString("select parentRef from t_reqTree where idNode=" + parRef
                        );
                }
            }
            catch { }

            return sPath;
        }

        /// <summary>
        /// Имя фидера
        /// </summary>
        /// <param name="fiderId"></param>
        /// <returns></returns>
        public string GetFiderName(int fiderId)
        {
            // Falls back to the numeric id as text when the name is missing, empty or the query
            // fails.
            var result = GetStringNE("select namefider from t_fiders where idfiders={0}", fiderId);
            if (string.IsNullOrEmpty(result))
                return fiderId.ToString();
            return result;
        }

        /// <summary>
        /// Алгоритм, выполняющий исполнительным блоком сразу в несколько строк запросы.
        /// </summary>
        /// <param name="query">query строка и массивом</param>
        public void ExecSQL(string[] query)
        {
            // Sends the statements in blocks of 1000 array entries, each wrapped in
            // MainVar.OraBegin and MainVar.OraEnd and ended with ";\r\n". 2500 entries give blocks
            // of 1000, 1000 and 500.
            try
            {
                if (query == null || query.Length == 0)
                    return;

                var sb = new System.Text.StringBuilder();

                sb.Append(MainVar.OraBegin);

                int cnt = 0;
                foreach (string str in query)
                {
                    if (!string.IsNullOrEmpty(str))
                        sb.AppendFormat("{0};\r\n", str);
                    // Empty entries still count toward the 1000, although they add no text.
                    cnt++;

                    if (cnt == 1000)
                    {
                        sb.Append(MainVar.OraEnd);
                        string strExec = sb.ToString();
                        ExecCommandNE(strExec);

                        sb = new System.Text.StringBuilder();
                        sb.Append(MainVar.OraBegin);
                        cnt = 0;
                    }
                }

                if (cnt > 0)
                {
                    sb.Append(MainVar.OraEnd);
                    string strExec = sb.ToString();
                    ExecCommandNE(strExec);
                }
            }
            catch (Exception e)
            {
                // ExecCommandNE rethrows, so any block failure lands here with the cWriteDbError
                // prefix. Blocks already sent are not undone.
                throw new Exception(ARM.Properties.CommonResource.cWriteDbError + (MainVar.cDB_TYPE == "PG" 
                    && e.InnerException != null ? e.InnerException.Message : e.Message));
            }
        }
        #region Работа с БД

        /// <summary>
        /// Проверяет существет ли таблица в БД
        /// </summary>
        /// <param name="table">Имя таблицы</param>
        /// <param name="scheme">Имя схемы таблицы, для тех где есть такие, для остальных пустое</param>
        /// <returns></returns>
        public bool IsTableExists(string table, string scheme = "public")
        {
            // PG checks scheme.table with to_regclass. MS uses OBJECT_ID of type 'U' with
            // MainVar.FuncPrefix and ignores scheme. ORA counts user_tab_cols by upper-case name.
            // Other types give false.
            if (MainVar.cDB_TYPE == "PG")
            {
                var tmp = GetObjectEx("SELECT to_regclass('" + scheme + "." + table + "') IS NOT NULL;");
                // Only a true bool counts; null and DBNull give false.
                return tmp != null && !(tmp is System.DBNull) && tmp is bool && (bool)tmp;
            }
            else if (MainVar.cDB_TYPE == "MS")
                return GetNumberNE("SELECT OBJECT_ID('{0}{1}', 'U')", MainVar.FuncPrefix, table) > 0;
            else if (MainVar.cDB_TYPE == "ORA")
                return GetNumberNE("SELECT count(*) FROM user_tab_cols WHERE upper(table_name)='{0}'", table.ToUpper()) > 0;

            return false;
        }

        /// <summary>
        /// Проверяет существует ли колонка в таблице в БД
        /// </summary>
        /// <param name="table">Имя таблицы</param>
        /// <param name="field">Имя колонки по которой идет проверка</param>
        /// <returns></returns>
        public bool IsFieldExists(string table, string field)
        {
            // PG lower-cases both names and does not filter by schema, MS tests for a non-null
            // COL_LENGTH, ORA upper-cases both names. Other types give false.
            if (MainVar.cDB_TYPE == "PG")
                return GetNumberNE("SELECT count(*) FROM information_schema.columns " +
                        " WHERE table_name='{0}' and column_name='{1}'",
                        table.ToLower(), field.ToLower()) > 0;
            else if (MainVar.cDB_TYPE == "MS")
            {
                var tmp = GetObject(false, "SELECT COL_LENGTH('{0}{1}', '{2}')", MainVar.FuncPrefix, table, field);
                return tmp != null && !(tmp is System.DBNull);
            }
            else if (MainVar.cDB_TYPE == "ORA")
                return GetNumberNE("SELECT count(*) FROM user_tab_cols WHERE upper(table_name)='{0}' AND upper(column_name)='{1}'",
                    table.ToUpper(), field.ToUpper()) > 0;

            return false;
        }

        /// <summary>
        /// Проверяет существует ли секвенция в БД
        /// </summary>
        /// <param name="sequences">Имя секвенции</param>
        /// <returns></returns>
        public bool IsSequenceExists(string sequences)
        {
            // PG and MS look the sequence up by name; a lookup failure gives int.MinValue and
            // therefore false. MYSQL and OleDb types give false.
            if (MainVar.cDB_TYPE == "PG")
                return GetNumberNE("SELECT count(*) FROM information_schema.sequences WHERE sequence_name='{0}'", sequences.ToLower()) > 0;
            else if (MainVar.cDB_TYPE == "MS")
                return GetNumberNE("SELECT OBJECT_ID('{0}{1}')", MainVar.FuncPrefix, sequences) > 0;
            else if (MainVar.cDB_TYPE == "ORA")
                // при проверке MD5 схемы синхроссылки не обрабатываются, если наличие секвенции
                // не идентифицировано как true
                return true;

            return false;
        }

        /// <summary>
        /// Пытается получить id из секвенции по имени таблицы (если шаблон таблицы нестандартный вернет exception)
        /// </summary>
        /// <param name="tabName">Имя таблицы</param>
        /// <returns></returns>
        public int GetNextIdFromSequence(string tabName)
        {
            // Matches the table name without regard to letter case; only t_fiders, t_schet and
            // t_conftree have a known sequence.
            switch (tabName.ToLower())
            {
                case "t_fiders":
                    return GetNextIdFromSequence("seq_idFider", tabName, "idFiders");
                case "t_schet":
                    return GetNextIdFromSequence("seq_idSchet", tabName, "idSchet");
                case "t_conftree":
                    return GetNextIdFromSequence("seq_idNode", tabName, "idNode");
            }
            throw new Exception("Sequence Exception: Unknown table!");
        }

        /// <summary>
        /// Пытается получить id из секвенции по имени таблицы (вылетит exception если не получится получить id)
        /// </summary>
        /// <param name="seqName">Имя секвенции</param>
        /// <param name="tabName">Имя таблицы</param>
        /// <param name="fName">Имя поля с Id</param>
        /// <returns></returns>
        public int GetNextIdFromSequence(string seqName, string tabName, string fName)
        {
            // lockObj is separate from lock(this), so only calls to this method are serialised
            // against each other.
            lock (lockObj)
            {
                int currentMaxId = GetNumberNE("select coalesce(max({0}), 0) from {1}", fName, tabName);
                // int.MinValue from a failed GetNumberNE is negative, so it ends up here as an
                // exception.
                if (currentMaxId < 0)
                    throw new Exception("Sequence Exception: Get max error!");

                // Without a sequence (every type other than PG and MS) the next id is max + 1.
                if (!IsSequenceExists(seqName))
                    return currentMaxId + 1;

                int retSeqId = 0;
                // Keeps drawing values until one exceeds the table's maximum: max 50 with the
                // sequence at 48 draws 49, 50 and 51 and returns 51.
                while (retSeqId <= currentMaxId)
                {
                    if (MainVar.cDB_TYPE == "PG")
                        retSeqId = GetNumberNE("select nextval('{0}')", seqName);
                    else if (MainVar.cDB_TYPE == "MS")
                        retSeqId = GetNumberNE("SELECT NEXT VALUE FOR {0}{1}", MainVar.FuncPrefix, seqName);
                    else if (MainVar.cDB_TYPE == "ORA")
                        retSeqId = GetNumberNE("SELECT {0}.nextval FROM dual", seqName);

                    if (retSeqId == int.MinValue)
                        break;
                }

                // A failed draw gives int.MinValue, breaks the loop and ends here as an exception.
                if (retSeqId <= 0)
                    throw new Exception("Sequence Exception: Get next ID error!");

                return retSeqId;
            }
        }

        #endregion

        /// <summary>
        /// Builds a Hashtable of text values for one time stamp of the chosen feeders: metadata
        /// keys, one key per listed parameter, "0" placeholders for missing ones, and qa/qb/qc
        /// computed when they are not stored.
        /// </summary>
        public Hashtable ReadDataForVector(string selFiders, DateTime? dateOfValues, bool useKoef = false, bool useLineVoltage = false, double? lineVoltageKoef = 1.0)
        {
            var htRet = new Hashtable();
            // A parameter's idparam is its position + 1: "wa" is 1, "ia" is 8, "ua" is 11, "qa" is
            // 19 and "fi" is 25.
            var param = new List<string>() { "wa", "wb", "wc", "vaa", "vab", "vac", "freq", "ia", "ib", "ic",
                                             "ua", "ub", "uc", "pfanga", "pfangb", "pfangc", "phangb", "phangc", "qa", "qb", "qc", "p", "q", "s", "fi" };
            // The PHASE_CNT feeder parameter, with '3' when none is set; it is parsed by
            // GetNumberNE, so a failure stores int.MinValue.
            htRet["_phases"] = this.GetNumberNE("select coalesce ((select val from t_fidersparam " +
                                           "where idfiders in ({0}) and paramname = 'PHASE_CNT'), '3')", selFiders);
            htRet["_selectedFiders"] = selFiders;
            htRet["_selectedDate"] = dateOfValues;
            // Joins the values with their parameter types and the current-transformer and
            // voltage-transformer factors per feeder and time. Without a date, the current time is
            // used.
            var data = ExecQry(@"
SELECT d.*, s.typeparam, s.usekoef, {0}fgetfiderkoefi(idfiders, dt) as ki, {0}fgetfiderkoefu(idfiders, dt) as ku
FROM d_quality d, sp_quality s
WHERE idfiders in ({1}) AND dt = {2} and d.idparam<100 AND d.idparam = s.idparam", MainVar.FuncPrefix, selFiders, MainVar.DateToDateTimeFormat(dateOfValues ?? DateTime.Now)).
Rows.Cast<DataRow>();
            foreach (var par in param)
            {
                // Takes the first row whose idparam matches, so with several feeders selected only
                // one row per parameter is used.
                DataRow row = data.FirstOrDefault(r => r["idparam"].ToString() == (param.IndexOf(par) + 1).ToString());
                if (row != null)
                {
                    // Both start from the fourth column of the row. val1 may get the line-voltage
                    // factor; val2 keeps the phase value and is stored under key + "0" for
                    // voltages.
                    double val1 = Convert.ToDouble(row[3]);
                    double val2 = Convert.ToDouble(row[3]);
                    if (useLineVoltage)
                    {
                        // Line voltage scales ua, ub and uc and rounds to 2 places: 57.7 with a
                        // factor of 1.732 gives 99.94.
                        if (par == "ua" || par == "ub" || par == "uc")
                        {
                            val1 = useKoef ? Math.Round(val1 * lineVoltageKoef.Value, 2, MidpointRounding.AwayFromZero) : Math.Round(val1 * lineVoltageKoef.Value, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    if (useKoef)
                    {
                        Double kI, kU;
                        int useKoef_;
                        // The factors are parsed with the current culture.
                        kI = Double.Parse(row["kI"].ToString());
                        kU = Double.Parse(row["kU"].ToString());
                        if (Int32.TryParse(row["usekoef"].ToString(), out useKoef_))
                        {
                            // usekoef 1 multiplies by the voltage factor, 2 by the current factor,
                            // and 3 by both: 100 with factors 40 and 100 gives 400000. Other
                            // values leave the numbers unscaled.
                            switch (useKoef_)
                            {
                                case 1: val1 = val1 * kU; val2 = val2 * kU; break;
                                case 2: val1 = val1 * kI; val2 = val2 * kI; break;
                                case 3: val1 = val1 * kI * kU; val2 = val2 * kI * kU; break;
                            }
                            // With line voltage, every scaled value except current-only ones is
                            // rounded to a whole number.
                            if (useLineVoltage && useKoef_ != 2)
                            {
                                val1 = Math.Round(val1, 0, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                    htRet.Add(par, val1.ToString());
                    if (par == "ua" || par == "ub" || par == "uc")
                        htRet.Add(par + "0", val2.ToString());
                }
                else
                {
                    // Missing parameters get "0", except the reactive and total power values (qa,
                    // qb, qc, p, q, s) and fi, which stay absent so that qa, qb and qc can be
                    // computed below.
                    if (par != "qa" && par != "qb" && par != "qc" && par != "p" && par != "q" && par != "s" && par != "fi")
                        htRet.Add(par, "0");
                    if (par == "ua" || par == "ub" || par == "uc")
                        htRet.Add(par + "0", "0");
                }
            }
            // qa = ua0 * ia * sin(pfanga in degrees) / 1000; 230, 10 and 30 give 1.15. ua0, ia and
            // pfanga are always present by now, either from data or as "0".
            if (!htRet.ContainsKey("qa"))
            {
                double qa_ = Double.Parse(htRet["ua0"].ToString()) * Double.Parse(htRet["ia"].ToString()) * Math.Sin(Double.Parse(htRet["pfanga"].ToString()) * Math.PI / 180.0) / 1000.0;
                htRet.Add("qa", qa_.ToString());
            }
            if (!htRet.ContainsKey("qb"))
            {
                double qb_ = Double.Parse(htRet["ub0"].ToString()) * Double.Parse(htRet["ib"].ToString()) * Math.Sin(Double.Parse(htRet["pfangb"].ToString()) * Math.PI / 180.0) / 1000.0;
                htRet.Add("qb", qb_.ToString());
            }
            if (!htRet.ContainsKey("qc"))
            {
                double qc_ = Double.Parse(htRet["uc0"].ToString()) * Double.Parse(htRet["ic"].ToString()) * Math.Sin(Double.Parse(htRet["pfangc"].ToString()) * Math.PI / 180.0) / 1000.0;
                htRet.Add("qc", qc_.ToString());
            }
            return htRet;
        }
    }
}
