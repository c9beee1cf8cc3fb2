using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;

namespace HelperUtility
{
    /// <summary>
    /// A database link for the strategy window, set up by a text file whose first line is the
    /// connection string. Consume runs a command in the background and hands the rows it returns,
    /// with the caller's state, to DbResultAvailable; a failure is logged.
    /// </summary>
    internal class DBConnection
    {
        internal delegate void DbResultAvailableDelegate(DataTable dt, params object[] state);

        internal event DbResultAvailableDelegate DbResultAvailable;

        private readonly string connectionString;

        public DBConnection(string settingsFile)
        {
            connectionString = File.ReadAllLines(settingsFile)[0].Trim();
        }

        public void Consume(string commandText, params object[] state)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    DataTable table = new DataTable();
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    using (SqlDataAdapter adapter = new SqlDataAdapter(commandText, connection))
                    {
                        adapter.Fill(table);
                    }
                    DbResultAvailableDelegate handler = DbResultAvailable;
                    if (handler != null)
                        handler(table, state);
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            });
        }
    }
}
