// Stands in for Oracle.DataAccess.Client / Oracle.DataAccess.Types (ODP.NET, unmanaged; not served by any
// registry). No Oracle client or server exists here: the ADO.NET objects can be built and filled in, but
// opening a connection fails with an OracleException, as it does when no server can be reached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        BFile = 101, Blob = 102, Byte = 103, Char = 104, Clob = 105, Date = 106, Decimal = 107, Double = 108,
        Long = 109, LongRaw = 110, Int16 = 111, Int32 = 112, Int64 = 113, IntervalDS = 114, IntervalYM = 115,
        NClob = 116, NChar = 117, NVarchar2 = 119, Raw = 120, RefCursor = 121, Single = 122, TimeStamp = 123,
        TimeStampLTZ = 124, TimeStampTZ = 125, Varchar2 = 126, XmlType = 127, BinaryDouble = 132, BinaryFloat = 133
    }

    public sealed class OracleException : DbException
    {
        public OracleException(int number, string message) : base(message) { Number = number; }
        public int Number { get; private set; }
    }

    /// <summary>Session settings (number and date formats) ODP.NET applies to new connections of a thread.</summary>
    public sealed class OracleGlobalization : ICloneable, IDisposable
    {
        [ThreadStatic] private static OracleGlobalization _thread;

        /// <summary>
        /// Both defaults are fixed here, whereas ODP.NET takes a thread's initial settings from the
        /// Oracle client's NLS configuration.
        /// </summary>
        public string NumericCharacters { get; set; } = ".,";
        public string DateFormat { get; set; } = "DD-MON-RR";

        public static OracleGlobalization GetThreadInfo() { return (OracleGlobalization)(_thread ?? new OracleGlobalization()).Clone(); }
        public static void SetThreadInfo(OracleGlobalization info) { _thread = info == null ? null : (OracleGlobalization)info.Clone(); }
        public object Clone() { return MemberwiseClone(); }
        public void Dispose() { }
    }

    public sealed class OracleConnection : DbConnection, ICloneable
    {
        private string _connectionString = string.Empty;
        private ConnectionState _state = ConnectionState.Closed;

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? string.Empty; }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource
        {
            get
            {
                try { return Convert.ToString(new DbConnectionStringBuilder { ConnectionString = _connectionString }["Data Source"]); }
                catch { return string.Empty; }
            }
        }

        public override string ServerVersion { get { throw new InvalidOperationException("Connection is not open."); } }
        public override ConnectionState State { get { return _state; } }

        /// <summary>There is no Oracle client or server here, so no connection can be opened.</summary>
        public override void Open()
        {
            // Unlike ODP.NET, which throws only when the connect fails, every call throws here, so
            // State stays Closed and any command that checks for an open connection fails.
            throw new OracleException(12541, "ORA-12541: TNS:no listener (no Oracle client or server is available; data source '" + DataSource + "')");
        }

        public override void Close() { _state = ConnectionState.Closed; }
        public override void ChangeDatabase(string databaseName) { throw new InvalidOperationException("Connection is not open."); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new InvalidOperationException("Connection is not open."); }
        protected override DbCommand CreateDbCommand() { return new OracleCommand { Connection = this }; }
        public new OracleCommand CreateCommand() { return (OracleCommand)CreateDbCommand(); }
        public object Clone() { return new OracleConnection(_connectionString); }
    }

    public sealed class OracleParameter : DbParameter, ICloneable
    {
        private OracleDbType _oracleDbType = OracleDbType.Varchar2;
        private DbType _dbType = DbType.String;

        public OracleParameter() { }
        /// <summary>
        /// The type is left at Varchar2 here, whereas ODP.NET infers OracleDbType from the .NET
        /// type of the value.
        /// </summary>
        public OracleParameter(string parameterName, object obj) { ParameterName = parameterName; Value = obj; }
        public OracleParameter(string parameterName, OracleDbType type) { ParameterName = parameterName; OracleDbType = type; }
        public OracleParameter(string parameterName, OracleDbType type, ParameterDirection direction) : this(parameterName, type) { Direction = direction; }
        public OracleParameter(string parameterName, OracleDbType type, int size) : this(parameterName, type) { Size = size; }
        public OracleParameter(string parameterName, OracleDbType type, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object obj) : this(parameterName, type, size)
        {
            Direction = direction;
            IsNullable = isNullable;
            Precision = precision;
            Scale = scale;
            SourceColumn = srcColumn;
            SourceVersion = srcVersion;
            Value = obj;
        }

        public OracleDbType OracleDbType
        {
            get { return _oracleDbType; }
            set { _oracleDbType = value; _dbType = ToDbType(value); }
        }

        private static DbType ToDbType(OracleDbType t)
        {
            switch (t)
            {
                case OracleDbType.Int16: return DbType.Int16;
                case OracleDbType.Int32: return DbType.Int32;
                case OracleDbType.Int64: return DbType.Int64;
                case OracleDbType.Decimal: return DbType.Decimal;
                case OracleDbType.Double: case OracleDbType.BinaryDouble: return DbType.Double;
                case OracleDbType.Single: case OracleDbType.BinaryFloat: return DbType.Single;
                case OracleDbType.Date: case OracleDbType.TimeStamp: return DbType.DateTime;
                case OracleDbType.Blob: case OracleDbType.Raw: case OracleDbType.LongRaw: case OracleDbType.BFile: return DbType.Binary;
                // Types not listed, Byte among them, map to String here, whereas ODP.NET maps Byte
                // to DbType.Byte.
                default: return DbType.String;
            }
        }

        /// <summary>
        /// Setting DbType here leaves OracleDbType unchanged, whereas ODP.NET changes OracleDbType
        /// to match.
        /// </summary>
        public override DbType DbType { get { return _dbType; } set { _dbType = value; } }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }
        public override void ResetDbType() { OracleDbType = OracleDbType.Varchar2; }
        public object Clone() { return MemberwiseClone(); }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> _items = new List<OracleParameter>();

        public override int Count { get { return _items.Count; } }
        public override object SyncRoot { get { return ((ICollection)_items).SyncRoot; } }
        public new OracleParameter this[int index] { get { return _items[index]; } set { _items[index] = value; } }
        public new OracleParameter this[string name] { get { return _items[IndexOf(name)]; } set { _items[IndexOf(name)] = value; } }

        public OracleParameter Add(OracleParameter p) { _items.Add(p); return p; }
        public override int Add(object value) { _items.Add((OracleParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) { return _items.Contains(value as OracleParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public override int IndexOf(object value) { return _items.IndexOf(value as OracleParameter); }
        public override int IndexOf(string parameterName) { return _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { _items.Insert(index, (OracleParameter)value); }
        public override void Remove(object value) { _items.Remove(value as OracleParameter); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { int i = IndexOf(parameterName); if (i >= 0) _items.RemoveAt(i); }
        protected override DbParameter GetParameter(int index) { return _items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return _items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { _items[index] = (OracleParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { _items[IndexOf(parameterName)] = (OracleParameter)value; }
    }

    public sealed class OracleCommand : DbCommand, ICloneable
    {
        private readonly OracleParameterCollection _parameters = new OracleParameterCollection();

        public OracleCommand() { }
        public OracleCommand(string cmdText) { CommandText = cmdText; }
        public OracleCommand(string cmdText, OracleConnection conn) { CommandText = cmdText; Connection = conn; }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; } = true;
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
        public new OracleConnection Connection { get; set; }
        public new OracleParameterCollection Parameters { get { return _parameters; } }

        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OracleConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        private void CheckOpen()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Connection must be open for this operation");
        }

        public override void Cancel() { }
        /// <summary>
        /// Open never succeeds, so CheckOpen always throws in these methods and their 0 and null
        /// results are never returned.
        /// </summary>
        public override int ExecuteNonQuery() { CheckOpen(); return 0; }
        public override object ExecuteScalar() { CheckOpen(); return null; }
        public override void Prepare() { CheckOpen(); }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { CheckOpen(); return null; }
        public object Clone()
        {
            var c = new OracleCommand(CommandText, Connection) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            foreach (OracleParameter p in _parameters) c.Parameters.Add((OracleParameter)p.Clone());
            return c;
        }
    }

    /// <summary>
    /// Fill, inherited from DbDataAdapter, opens the select command's closed connection, so here it
    /// throws the OracleException from Open.
    /// </summary>
    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand(selectCommandText, selectConnection);
        }
        public OracleDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OracleConnection(selectConnectionString)) { }
    }
}

namespace Oracle.DataAccess.Types
{
    /// <summary>Placeholder so that <c>using Oracle.DataAccess.Types;</c> resolves; none of its types is used.</summary>
    internal static class NamespacePlaceholder { }
}
