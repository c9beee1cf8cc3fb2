// Stand-in for Oracle.DataAccess.Client (ODP.NET), which is not served and has no server here.
// The connection hands its work on to PostgreSQL through Npgsql: "Data Source" is read in the
// host[:port][/service] form, the service naming the database.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        private readonly NpgsqlConnection inner = new NpgsqlConnection();
        private string connectionString = "";

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                var oracle = new DbConnectionStringBuilder { ConnectionString = connectionString };
                var pg = new NpgsqlConnectionStringBuilder();
                object v;
                if (oracle.TryGetValue("Data Source", out v))
                {
                    string source = (string)v;
                    int slash = source.IndexOf('/');
                    if (slash >= 0)
                    {
                        pg.Database = source.Substring(slash + 1);
                        source = source.Substring(0, slash);
                    }
                    int colon = source.IndexOf(':');
                    if (colon >= 0)
                    {
                        pg.Port = int.Parse(source.Substring(colon + 1));
                        source = source.Substring(0, colon);
                    }
                    pg.Host = source;
                }
                if (oracle.TryGetValue("User ID", out v)) pg.Username = (string)v;
                if (oracle.TryGetValue("Password", out v)) pg.Password = (string)v;
                inner.ConnectionString = pg.ConnectionString;
            }
        }

        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }
        public override ConnectionState State { get { return inner.State; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new OracleCommand(this, inner.CreateCommand()); }
        internal NpgsqlConnection Inner { get { return inner; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
