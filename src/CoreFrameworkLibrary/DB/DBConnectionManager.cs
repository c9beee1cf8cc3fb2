/*
 * Creates database connection objects from connection parameters by looking up the class
 * registered for the database type and invoking its constructor that takes the parameters' runtime
 * type. The type map is static and shared by every manager, and each manager's constructor
 * registers the Oracle and MSSQL classes again, replacing earlier entries for those types.
 * CheckConnection tests parameters by opening and closing a connection, and turns to a tester form
 * when anything throws.
 */
using System;
using System.Collections.Generic;
using CoreFrameworkLibrary.Interfaces;
using System.Windows.Forms;

namespace CoreFrameworkLibrary.DB
{
    public class DBConnectionManager : CoreClass
    {
        // Database Connection Parameters
        DBConnectionParams Params_;
        #region ConnectionMap
        /// <summary>
        /// Shared across all instances; a later registration for the same database type replaces
        /// the earlier one.
        /// </summary>
        static private Dictionary<RDBMSType, Type> ConnectionMap = new Dictionary<RDBMSType,Type>();
        #endregion ConnectionMap
        #region PROPERTIES
        public DBConnectionParams Params
        {
            get
            {
                return Params_;
            }
            set
            {
                Params_ = value;
            }
        }
        #endregion PROPERTIES
        #region METHODS
        public DBConnection CreateConnection(DBConnectionParams piParams = null)
        {
            /// Create Database Connection        
            DBConnectionParams p = piParams;
            // Without an argument the manager's own Params are used.
            if (!Assertion.Assigned(p, false))
                p = Params;
            if (Assertion.Assigned(p, true))
            {
                // The constructor is looked up by p.GetType(), so parameters of a derived type
                // need a connection class constructor for that exact type, or the constructor
                // lookup finds none. An unregistered type throws NotSupportedException.
                if (ConnectionMap.ContainsKey(p.DatabaseType) && Assertion.Assigned(ConnectionMap[p.DatabaseType], false))
                    return (DBConnection)ConnectionMap[p.DatabaseType].GetConstructor(new System.Type[] { p.GetType() }).Invoke(new object[] { p });
                else
                    throw new System.NotSupportedException(ToString() + " Configured Database type not supported" + p.DatabaseType.ToString());
            }
            return null;
        }
        public static void RegisterDBConnectionType(RDBMSType databasetype, System.Type ConnectionType)
        {
            ConnectionMap[databasetype] = ConnectionType;
        }
        public bool CheckConnection(DBConnectionParams ConnectionParams = null)
        {
            DBConnectionParams Param = ConnectionParams;
            // A supplied argument also replaces Params, so later calls without an argument reuse
            // it.
            if (!Assertion.Assigned(Param, false))
            {
                Param = Params;
            }
            else
                Params = Param;
            bool Connected = false;
            try
            {
                DBConnection con = CreateConnection(Params);
                try
                {
                    con.Active = true;
                    // The result is whatever Active reports right after being set to true.
                    Connected = con.Active;
                    con.Active = false;
                    con.FinalizeInstance();
                }
                finally
                {
                    con.FinalizeInstance();
                }
            }
            catch
            {
                // Any exception, including one from CreateConnection, makes the result come from
                // the tester form instead.
                return FormDBConnectionTester.Execute(this);
            }
            return Connected;
        }
        #endregion METHODS
        #region Constructors
        public DBConnectionManager(EvtaTiaClass Owner) : base(Owner)
        {
            Params = new DBConnectionParams();
            RegisterDBConnectionType(RDBMSType.Oracle, typeof(OracleConnectionClass));
            RegisterDBConnectionType(RDBMSType.MSSQL, typeof(MSSQLConnectionClass));
        }
        #endregion
    }
}
