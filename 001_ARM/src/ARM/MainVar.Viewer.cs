using System;
using System.Data;

namespace ARM
{
    /// <summary>
    /// The viewer's piece of DM: commands whose values travel as parameters (@p0, @p1, ...), used by
    /// the dialogs written for the viewer.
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
