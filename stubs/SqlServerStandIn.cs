// Stand-in for SQL Server, which does not run here: an ADO.NET provider that hands each
// command that LINQ to SQL sends on to SQLite through Mono.Data.Sqlite. It rewrites only the
// T-SQL forms SQLite lacks ("SELECT TOP (n) ..." and the SCOPE_IDENTITY select after an
// insert) and passes all else through unchanged. Mono.Data.Sqlite's classes are sealed, so
// the connection, command and transaction wrap them.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace welleNia.Stubs
{
    public class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        /// <summary>
        /// Only CreateConnection is overridden, so CreateCommand, CreateParameter and the other
        /// factory methods keep DbProviderFactory's base versions, which return null, whereas
        /// SqlClientFactory returns SqlClient objects.
        /// </summary>
        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
    }

    public class SqlServerConnection : DbConnection
    {
        internal readonly SqliteConnection inner = new SqliteConnection();

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerTransaction(this, inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new SqlServerCommand(this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Dispose is not overridden, so disposing an uncommitted transaction leaves the inner SQLite
    /// transaction undisposed, whereas SqlTransaction rolls back on Dispose.
    /// </summary>
    public class SqlServerTransaction : DbTransaction
    {
        readonly SqlServerConnection connection;
        internal readonly SqliteTransaction inner;

        public SqlServerTransaction(SqlServerConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return inner.IsolationLevel; } }
        public override void Commit() { inner.Commit(); }
        public override void Rollback() { inner.Rollback(); }
    }

    public class SqlServerCommand : DbCommand
    {
        static readonly Regex top = new Regex(@"^SELECT TOP \((\d+)\) (.*)$", RegexOptions.Singleline);
        static readonly Regex scopeIdentity = new Regex(@"\s*SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\)");
        readonly SqliteCommand inner = new SqliteCommand();
        SqlServerConnection connection;
        SqlServerTransaction transaction;

        public SqlServerCommand(SqlServerConnection connection) { DbConnection = connection; }

        // T-SQL in, SQLite out: TOP (n) becomes LIMIT n, SCOPE_IDENTITY() becomes last_insert_rowid().
        public override string CommandText
        {
            // The getter returns the rewritten SQLite text, not the text that was set, unlike
            // SqlCommand.
            get { return inner.CommandText; }
            set { inner.CommandText = scopeIdentity.Replace(top.Replace(value, "SELECT $2 LIMIT $1"), ";SELECT last_insert_rowid()"); }
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlServerConnection)value; inner.Connection = connection?.inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlServerTransaction)value; inner.Transaction = transaction?.inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
    }
}
