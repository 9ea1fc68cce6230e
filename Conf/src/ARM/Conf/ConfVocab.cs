using System;
using System.Data;
using System.Linq;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Vocab whose insert, update and delete send their values as parameters. In InsStr, UpdStr
    /// and DelStr, @pN is the value of column N of the select (column 0 is the key, hidden by
    /// SetFields); in UpdStr and DelStr @oN is the value column N had when read, so books
    /// without a single key (t_pntkoef, t_limits, ...) find their row by all columns.
    /// When AutoKey is set, a new row gets max(key)+1 as Vocab does.
    /// </summary>
    public class ConfVocab : Vocab
    {
        public bool AutoKey = true;

        public ConfVocab(bool ReadOnly, bool Choose, string title, string table, string key, string select, params string[] fields)
            : base(ReadOnly, Choose)
        {
            Text = title;
            TblName = table;
            KeyField = key;
            SelectStr = select;
            Fields = fields;
        }

        object[] Values(DataRow row, bool original)
        {
            int n = row.Table.Columns.Count;
            object[] v = new object[2 * n];
            for (int i = 0; i < n; i++)
            {
                if (row.RowState != DataRowState.Deleted)
                    v[i] = row[i];
                v[n + i] = row.HasVersion(DataRowVersion.Original) ? row[i, DataRowVersion.Original] : v[i];
            }
            if (original)
                for (int i = 0; i < n; i++)
                    v[i] = v[n + i];
            return v;
        }

        /// <summary>
        /// Turns the @pN/@oN names into the @p0.. list DM.ExecParam numbers by position.
        /// </summary>
        bool Exec(string sql, DataRow row, bool original)
        {
            if (string.IsNullOrEmpty(sql))
                return false;
            int n = row.Table.Columns.Count;
            for (int i = n - 1; i >= 0; i--)
                sql = sql.Replace("@o" + i, "@p" + (n + i));
            return VocDM.ExecParam(sql, Values(row, original).Select(x => x is string && (string)x == string.Empty ? (object)DBNull.Value : x).ToArray());
        }

        public override bool InsertRecord(DataRow Row)
        {
            if (AutoKey)
                Row[KeyField] = VocDM.GetMaxInt(KeyField, TblName);
            return Exec(InsStr, Row, false);
        }

        public override bool UpdateRecord(DataRow Row)
        {
            return Exec(UpdStr, Row, false);
        }

        public override bool DeleteRecord(DataRow Row)
        {
            if (!Exec(DelStr, Row, true))
                return false;
            return true;
        }

        public override void MenuRefresh()
        {
            base.MenuRefresh();
            btDelete.Enabled = btDelete.Enabled && !string.IsNullOrEmpty(DelStr);
        }
    }

    /// <summary>
    /// Rows of t_sysparam whose names the caller picks: the system parameters (Setup), the
    /// enterprise (Firma) and its mailbox (FirmaMail). Only the value is edited.
    /// </summary>
    public class SysParamVocab : ConfVocab
    {
        public SysParamVocab(DM dm, string title, string where)
            : base(MainVar.ConfReadOnly, false, title, "t_sysparam", "idparam",
                "select idparam, paramname, val, paramdescr from t_sysparam where " + where + " order by paramname",
                CommonResource.cParamName, CommonResource.cValue, CommonResource.fDescr)
        {
            InsStr = "insert into t_sysparam (idparam, paramname, val, paramdescr) values (@p0, @p1, @p2, @p3)";
            UpdStr = "update t_sysparam set paramname = @p1, val = @p2, paramdescr = @p3 where idparam = @p0";
            Width = 900;
        }
    }

    /// <summary>
    /// Rows of sp_list under one denom (val, name_param), like DetailVocList's details.
    /// </summary>
    public class ListVocab : ConfVocab
    {
        readonly string denom;

        public ListVocab(bool ReadOnly, bool Choose, string title, string denom)
            : base(ReadOnly, Choose, title, "sp_list", "denom",
                "select denom, val, name_param from sp_list where denom = '" + denom + "' order by val",
                CommonResource.spSymbolic, CommonResource.spName)
        {
            this.denom = denom;
            AutoKey = false;
            InsStr = "insert into sp_list (denom, val, name_param, isvisible, isro) values (@p0, @p1, @p2, 1, 0)";
            UpdStr = "update sp_list set val = @p1, name_param = @p2 where denom = @p0 and val = @o1";
            DelStr = "delete from sp_list where denom = @o0 and val = @o1";
        }

        public override void NewRow()
        {
            base.NewRow();
            ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row[KeyField] = denom;
        }
    }
}
