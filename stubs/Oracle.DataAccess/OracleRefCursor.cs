// Stand-in for Oracle.DataAccess.Types.OracleRefCursor: a named cursor on the PostgreSQL
// connection that the Oracle.DataAccess.Client stand-in hands on to.
using System.Data.Common;

namespace Oracle.DataAccess.Types
{
    public sealed class OracleRefCursor
    {
        private readonly DbConnection connection;
        private readonly string name;

        public OracleRefCursor(DbConnection connection, string name)
        {
            this.connection = connection;
            this.name = name;
        }

        public DbDataReader GetDataReader()
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = "FETCH ALL IN \"" + name.Replace("\"", "\"\"") + "\"";
            return command.ExecuteReader();
        }
    }
}
