/*
 * Wraps a SqlConnection for SQL Server: the constructor builds its connection string from the
 * parameters, Active opens and closes it, and GetConnectionObject hands out that same object. An
 * exception while building the string is logged, not thrown, so the object is still created.
 */
namespace CoreFrameworkLibrary.DB
{
using System;
using System.Data;
using System.Data.SqlClient;
using CoreFrameworkLibrary.Interfaces;

public class MSSQLConnectionClass : DBConnection
{

    private Boolean ActiveValue;
    private SqlConnection MSSQLConnection;

    public MSSQLConnectionClass(DBConnectionParams Params)
        : base(Params) 
    {

        try
        {
            MSSQLConnection = new SqlConnection();
            MSSQLConnection.ConnectionString =
              "Data Source=" + Params.ServerAddress +
              ";Persist Security Info=True;User ID=" + Params.UserName + ";Initial Catalog=" + Params.DatabaseName +
              ";User Instance=True;Password=" + Params.Password;
        }
        catch (Exception ex)
        {
            Logger.WriteLog("Constructor exception:" + ex, LogType.Exception);
        }
    }

    ~MSSQLConnectionClass() 
    {
    }

    protected override Boolean GetActive()
    {
        return ActiveValue;
    }

    /// <summary>
    /// Close is called only when currently active, so setting false twice is harmless; if Open
    /// throws, ActiveValue keeps its old value, otherwise it records the requested value rather
    /// than the real state, which GetConnectionState reads.
    /// </summary>
    protected override void SetActive(Boolean value)
    {
        if (value) MSSQLConnection.Open();
        else if (Active) MSSQLConnection.Close();
        ActiveValue = value;
    }

    public override RDBMSType DBConnectionType
    {
        get { return RDBMSType.MSSQL;}
    }

    public override DBCommandWrapper CreateCommandWrapper()
    {
        return new DBCommandWrapper(this);
    }

    public override System.Data.Common.DbConnection GetConnectionObject()
    {
         return MSSQLConnection;
    }

    public override bool GetConnectionState()
    {
        return this.MSSQLConnection.State == ConnectionState.Open;
    }
}
}
