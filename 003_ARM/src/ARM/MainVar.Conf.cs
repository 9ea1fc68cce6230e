using System;
using System.Data;

namespace ARM
{
    /// <summary>
    /// Conf's piece of DM: commands whose values travel as parameters (@p0, @p1, ...), used by the
    /// configuration editors written for Conf.
    /// </summary>
    public partial class DM
    {
        IDbCommand ParamCommand(string sql, object[] values)
        {
            IDbCommand cmd = DBCon.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandTimeout = MainVar.CommandTimeout;
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// Runs a command with parameters; shows the error and returns false when it fails.
        /// </summary>
        public bool ExecParam(string sql, params object[] values)
        {
            if (!TestConnect())
                return false;
            try
            {
                lock (this)
                    using (IDbCommand cmd = ParamCommand(sql, values))
                        cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " ExecCommand!",
                    "SqlStr: " + sql + "\r\nError: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads a query with parameters into a table; null (after showing the error) when it fails.
        /// </summary>
        public DataTable QueryParam(string sql, params object[] values)
        {
            if (!TestConnect())
                return null;
            try
            {
                DataTable tbl = new DataTable();
                lock (this)
                    using (IDbCommand cmd = ParamCommand(sql, values))
                    using (IDataReader rd = cmd.ExecuteReader())
                        tbl.Load(rd);
                return tbl;
            }
            catch (Exception e)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " ExecQry!",
                    "SqlStr: " + sql + "\r\nError: " + e.Message);
                return null;
            }
        }
    }
}

namespace ARM
{
    /// <summary>
    /// Conf's piece of MainVar.
    /// </summary>
    public static partial class MainVar
    {
        private static bool? _useMeterRegisters = null;
        /// <summary>
        /// The Modbus meter registers book is offered when t_sysparam USE_METER_REGISTERS is 1
        /// (read once, like USE_CHANNELS).
        /// </summary>
        public static bool UseMeterRegisters
        {
            get
            {
                if (_useMeterRegisters == null)
                    _useMeterRegisters = GetParamStrV2("USE_METER_REGISTERS", "0") == "1";
                return _useMeterRegisters.Value;
            }
        }

        private static bool? _useScriptVars = null;
        /// <summary>
        /// Script variables are stored in t_script_result.info; they are used when the column exists.
        /// </summary>
        public static bool UseScriptVars
        {
            get
            {
                if (_useScriptVars == null)
                    _useScriptVars = localDM != null && localDM.IsFieldExists("t_script_result", "info");
                return _useScriptVars.Value;
            }
        }

        /// <summary>
        /// Date with fractions of a second for the current database: microseconds when micro is
        /// set, else milliseconds.
        /// </summary>
        public static string DateToDateTimeFormatMiSec(DateTime dt, bool micro)
        {
            if (!micro && Config.Instance.DB_TYPE == "PG")
                return String.Format(@"to_timestamp('{0}','dd.mm.yyyy hh24:mi:ss.ms')", dt.ToString(cDTimeMiSec));
            return DateToDateTimeFormatMiSec(dt);
        }
    }
}
