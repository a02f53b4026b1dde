// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which can't be had here, over SQLite.
// LINQ to SQL takes this provider for a connection string whose database ends in .sdf (Web.config
// registers it as System.Data.SqlServerCe.3.5); each class wraps the object of the same role of
// Mono.Data.Sqlite, and SqlCeCommand rewrites the few SQL Server forms that LINQ to SQL sends.
using System.Collections;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    public class SqlCeProviderFactory : DbProviderFactory
    {
        /// <summary>
        /// Unlike the real SqlCeProviderFactory, which also overrides CreateCommand,
        /// CreateParameter and the other factory methods, this one overrides only CreateConnection;
        /// the rest keep the DbProviderFactory defaults, which return null.
        /// </summary>
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            // Needs a provider registered under the invariant name Mono.Data.Sqlite;
            // DbProviderFactories.GetFactory throws if there is none. The real factory has no such
            // need.
            return new SqlCeConnection(DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection());
        }
    }

    public class SqlCeConnection : DbConnection
    {
        private readonly DbConnection inner;

        /// <summary>
        /// The real SqlCeConnection is built from a connection string. This one wraps a connection
        /// it is given, and ConnectionString is read from and written to that inner connection.
        /// </summary>
        public SqlCeConnection(DbConnection inner) { this.inner = inner; }

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(inner.BeginTransaction(isolationLevel), this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(inner.CreateCommand(), this);
        }
    }

    public class SqlCeTransaction : DbTransaction
    {
        internal readonly DbTransaction inner;
        private readonly SqlCeConnection connection;

        public SqlCeTransaction(DbTransaction inner, SqlCeConnection connection) { this.inner = inner; this.connection = connection; }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return inner.IsolationLevel; } }
        public override void Commit() { inner.Commit(); }
        public override void Rollback() { inner.Rollback(); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }

    public class SqlCeCommand : DbCommand
    {
        private static readonly Regex top = new Regex(@"\bTOP \((\d+)\) ");
        private readonly DbCommand inner;
        private DbConnection connection;
        private DbTransaction transaction;

        public SqlCeCommand(DbCommand inner, DbConnection connection) { this.inner = inner; this.connection = connection; }

        // SQLite has no schema [dbo], no TOP and no @@IDENTITY: drop the first, and give LIMIT and last_insert_rowid() for the others.
        public override string CommandText
        {
            get { return inner.CommandText; }
            set
            {
                // The real SqlCeCommand passes the text on unchanged. Here, for example, "SELECT
                // TOP (1) [t0].[email] FROM [dbo].[tMembers] AS [t0]" becomes "SELECT [t0].[email]
                // FROM [tMembers] AS [t0] LIMIT 1". Only the first TOP is rewritten, and its LIMIT
                // is appended at the very end of the text.
                string sql = value.Replace("[dbo].", "").Replace("CONVERT(Int,@@IDENTITY)", "last_insert_rowid()");
                Match m = top.Match(sql);
                inner.CommandText = m.Success ? sql.Remove(m.Index, m.Length) + " LIMIT " + m.Groups[1].Value : sql;
            }
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = value; inner.Transaction = value == null ? null : ((SqlCeTransaction)value).inner; }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(inner.ExecuteReader(behavior));
        }
    }

    // SQLite gives INTEGER columns as Int64 and others by its own affinity: the typed getters convert.
    public class SqlCeDataReader : DbDataReader
    {
        private readonly DbDataReader inner;

        public SqlCeDataReader(DbDataReader inner) { this.inner = inner; }

        public override bool GetBoolean(int i) { return Convert.ToBoolean(inner.GetValue(i)); }
        public override byte GetByte(int i) { return Convert.ToByte(inner.GetValue(i)); }
        public override char GetChar(int i) { return Convert.ToChar(inner.GetValue(i)); }
        public override DateTime GetDateTime(int i) { return Convert.ToDateTime(inner.GetValue(i)); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(inner.GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(inner.GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(inner.GetValue(i)); }
        public override short GetInt16(int i) { return Convert.ToInt16(inner.GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(inner.GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(inner.GetValue(i)); }
        public override string GetString(int i) { return Convert.ToString(inner.GetValue(i)); }
        public override Guid GetGuid(int i) { return inner.GetGuid(i); }
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(i, offset, buffer, bufferOffset, length); }
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(i, offset, buffer, bufferOffset, length); }
        public override object GetValue(int i) { return inner.GetValue(i); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool IsDBNull(int i) { return inner.IsDBNull(i); }
        public override string GetName(int i) { return inner.GetName(i); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
        public override Type GetFieldType(int i) { return inner.GetFieldType(i); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override object this[int i] { get { return inner[i]; } }
        public override object this[string name] { get { return inner[name]; } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
    }
}
