/*
 * Wraps a provider DbCommand made from a DBConnection and forwards the standard DbCommand members
 * to it, adding a text-query builder and stored-procedure setup. Text passed to AddQuery builds up
 * and becomes CommandText only when Prepare runs. SetStoredProcInformation hands the wrapper to a
 * StoredProcInfo subclass, which names the procedure and adds parameters built for SQL Server or
 * Oracle. The wrapper keeps the last reader it opened and closes it before opening another.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Oracle.DataAccess.Types;

namespace CoreFrameworkLibrary.DB
{
    public class DBCommandWrapper : DbCommand
    {
        /// <summary>
        /// Provider command that every override delegates to.
        /// </summary>
        private DbCommand Command;
        /// <summary>
        /// Accumulates text from AddQuery until Prepare copies it into CommandText.
        /// </summary>
        private StringBuilder Query;
        private DbDataReader Reader_;
        /// <summary>
        /// Taken from the connection once; CreateParameter and GetDataReader choose provider types
        /// from it.
        /// </summary>
        private RDBMSType DatabaseType_;

        public DBCommandWrapper(DBConnection Connection)
        {
            Assertion.Assigned(Connection, true);
            Command = Connection.GetConnectionObject().CreateCommand();
            // A timeout of 0 makes the provider wait without limit.
            Command.CommandTimeout = 0;
            Query = new StringBuilder();
            DatabaseType_ = Connection.DBConnectionType;
        }

        public RDBMSType DatabaseType
        {
            get { return DatabaseType_; }
        }

        public override void Cancel()
        {
            Command.Cancel();
        }

        public override string CommandText
        {
            get
            {
                return Command.CommandText;
            }
            set
            {
                Command.CommandText = value;
            }
        }

        public override int CommandTimeout
        {
            get
            {
                return Command.CommandTimeout;
            }
            set
            {
                Command.CommandTimeout = value;
            }
        }

        public override CommandType CommandType
        {
            get
            {
                return Command.CommandType;
            }
            set
            {
                Command.CommandType = value;
            }
        }

        protected override DbParameter CreateDbParameter()
        {
            return Command.CreateParameter();
        }

        protected override DbConnection DbConnection
        {
            get
            {
                return Command.Connection;
            }
            set
            {
                Command.Connection = value;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return Command.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get
            {
                return Command.Transaction;
            }
            set
            {
                Command.Transaction = value;
            }
        }

        /// <summary>
        /// Always reports false, and the setter discards its value.
        /// </summary>
        public override bool DesignTimeVisible
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Any previous reader is closed first, so the Reader property always returns the reader
        /// opened by the latest call.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (Assertion.Assigned(Reader_, false))
            {
                Reader_.Close();
            }
            Reader_ = Command.ExecuteReader(behavior);
            return Reader_;
        }

        public override int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Command.ExecuteScalar();
        }

        /// <summary>
        /// For text commands, the built-up Query replaces CommandText here, so text added with
        /// AddQuery does not run unless Prepare is called. For example, AddQuery("SELECT * ") then
        /// AddQuery("FROM T") followed by Prepare gives "SELECT * FROM T".
        /// </summary>
        public override void Prepare()
        {
            if (CommandType == CommandType.Text)
                CommandText = Query.ToString();
            Command.Prepare();
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get
            {
                return Command.UpdatedRowSource;
            }
            set
            {
                Command.UpdatedRowSource = value;
            }
        }

        /// <summary>
        /// Parameters are cleared so that those of a previously set procedure do not carry over to
        /// this one.
        /// </summary>
        public void SetStoredProcName(String SpName)
        {
            CommandType = CommandType.StoredProcedure;
            CommandText = SpName;
            Command.Parameters.Clear();
        }

        /// <summary>
        /// Appends with no separator, so callers must supply their own spacing.
        /// </summary>
        public void AddQuery(String Query)
        {
            CommandType = CommandType.Text;
            this.Query.Append(Query);
        }

        /// <summary>
        /// Empties both the builder and CommandText but leaves parameters in place.
        /// </summary>
        public void Reset()
        {
            Query.Clear();
            CommandType = CommandType.Text;
            CommandText = "";
        }

        public DbDataReader Reader
        {
            get
            {
                return Reader_;
            }
        }

        /// <summary>
        /// The order matters. The wrapper is set first so the subclass can reach it. The name is
        /// set before AddParameters because SetStoredProcName clears Parameters, and anything added
        /// earlier would be lost.
        /// </summary>
        public void SetStoredProcInformation(StoredProcInfo Info, Object[] Params = null) 
        {
            if (Assertion.Assigned(Info, false))
            {
                Info.SetCommandWrapper(this);
                SetStoredProcName(Info.GetStoredProcName());
                Info.AddParameters(this, Params);
            }
        }

        /// <summary>
        /// The type needs a public parameterless constructor and must derive from StoredProcInfo,
        /// or the cast throws. Returns the created instance so callers can read results through it
        /// later.
        /// </summary>
        public StoredProcInfo SetStoredProcInformation(Type StoredProcInfoType, Object[] Params = null)
        {
            if (Assertion.Assigned(StoredProcInfoType, false))
            {
                StoredProcInfo Info = (StoredProcInfo)Activator.CreateInstance(StoredProcInfoType);
                SetStoredProcInformation(Info, Params);
                return Info;
            }
            return null;
        }
    }

    public abstract class StoredProcInfo
    {
        /// <summary>
        /// Used for PostInitialization while adding parameters which is specific to database
        /// </summary>
        protected DBCommandWrapper Wrapper;
        public abstract string GetStoredProcName();
        public virtual void AddParameters(DBCommandWrapper Wrapper, Object[] Params = null) { }
        /// <summary>
        /// Picks the provider parameter class from Wrapper.DatabaseType and casts dbType
        /// numerically into that provider's type enum. For any database type other than MSSQL or
        /// Oracle, it returns null.
        /// </summary>
        public virtual DbParameter CreateParameter(DBCommandWrapper Wrapper, string ParamName, CommonDbType dbType, Object Value = null, ParameterDirection Direction = ParameterDirection.Input)
        {
            DbParameter DbParam = null;
            // Check Database Type
            if (Wrapper.DatabaseType == RDBMSType.MSSQL)
            {
                DbParam = new System.Data.SqlClient.SqlParameter();
                (DbParam as System.Data.SqlClient.SqlParameter).SqlDbType = (SqlDbType)dbType;
            }
            if (Wrapper.DatabaseType == RDBMSType.Oracle)
            {
                DbParam = new Oracle.DataAccess.Client.OracleParameter();
                (DbParam as Oracle.DataAccess.Client.OracleParameter).OracleDbType = (Oracle.DataAccess.Client.OracleDbType)dbType;
            }
            if (Assertion.Assigned(DbParam, false))
            {
                DbParam.Direction = Direction;
                DbParam.Value = Value;
                DbParam.ParameterName = ParamName;
            }
            return DbParam;
        }
        /// <summary>
        /// For Oracle, reads the ref cursor held in output parameter ParamName after execution and
        /// opens a reader over it. Returns null when SetCommandWrapper has not run or the database
        /// is not Oracle.
        /// </summary>
        public virtual DbDataReader GetDataReader(string ParamName)
        {
            if (Assertion.Assigned(Wrapper, false) && Wrapper.DatabaseType == RDBMSType.Oracle)
            {
                return ((OracleRefCursor)Wrapper.Parameters[ParamName].Value).GetDataReader();
            }
            return null;
        }
        public void SetCommandWrapper(DBCommandWrapper CommandWrapper)
        {
            Wrapper = CommandWrapper;
        }
        ~StoredProcInfo() { Wrapper = null; }
    }
}
