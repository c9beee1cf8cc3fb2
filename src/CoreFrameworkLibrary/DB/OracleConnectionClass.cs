/*
 * Oracle counterpart of the SQL Server connection class, built on OracleConnection: the
 * constructor builds the connection string and logs any exception instead of throwing, Active
 * opens and closes the connection, and the finalizer disposes it.
 */
namespace CoreFrameworkLibrary.DB
{
   using System;
   using System.Data;
   using Oracle.DataAccess.Client;
   using CoreFrameworkLibrary.Interfaces;
   
    public class OracleConnectionClass : DBConnection
    {
        /// <summary>
        /// Cached flag returned by Active; written only in SetActive.
        /// </summary>
        private bool ActiveValue;
        private OracleConnection Connection;
        public OracleConnectionClass(DBConnectionParams Params)
            : base(Params)
        {
            try {
                Connection = new OracleConnection();
                this.Connection.ConnectionString = "Data Source=" + Params.ServerAddress +
                ";User ID=" + Params.DatabaseName + ";Password=" + Params.UserName + ";" +
                "PASSWORD=" + Params.Password;
            }
            catch (Exception ex)
            {
                Logger.WriteLog("Constructor exception:" + ex, LogType.Exception);
            }
        }

        ~OracleConnectionClass()
        {
            // Connection stays null when the constructor failed before assigning it.
            this.Connection?.Dispose();
        }

        protected override bool GetActive()
        {
            return ActiveValue;
        }

        /// <summary>
        /// An open failure is logged with this object's ToString and rethrown, so callers such as
        /// the tester dialog still see it, and ActiveValue stays unchanged. After a successful call
        /// ActiveValue is true only when the connection state actually reads Open, so Active cannot
        /// report true for a connection that did not open.
        /// </summary>
        protected override void SetActive(Boolean value)
        {
            if (value) {
              try
              {
                  this.Connection.Open();
              }
              catch(Exception E)
              {
                 this.Logger.WriteLog(this.ToString() +" SetActive exception:" + E.Message, LogType.Exception);
                 throw;
              }
            }
            else if (Active) this.Connection.Close();
            ActiveValue = (value && (this.Connection.State == ConnectionState.Open));
        }

        public override RDBMSType DBConnectionType
        {
            get { return RDBMSType.Oracle;}
        }


        // Создание команды
        public override DBCommandWrapper CreateCommandWrapper()
        {
            return new DBCommandWrapper(this);
        }

        public override System.Data.Common.DbConnection GetConnectionObject()
        {
            return Connection;
        }

        public override Boolean GetConnectionState()
        {
            return false;
        }
    }
}
