/*
 * Abstract base for a database connection: the public Active property forwards to GetActive and
 * SetActive, so each subclass decides how opening and closing happen, and subclasses also supply
 * the provider connection object, its database type and a command wrapper.
 */
namespace CoreFrameworkLibrary.DB
{
using System;
using System.Data.Common;
using System.Windows.Forms;
using Oracle.DataAccess.Client;
using System.Data.SqlClient;

    public abstract class DBConnection : CoreClass, IDisposable
    {
    protected abstract bool GetActive();
    protected abstract void SetActive(bool value);

    public bool Active
    {
        get { return GetActive();}
        set { SetActive(value);}
    }

    public abstract CoreFrameworkLibrary.DB.RDBMSType DBConnectionType { get; }
    public abstract DBCommandWrapper CreateCommandWrapper();
    public abstract System.Data.Common.DbConnection GetConnectionObject();
    public abstract Boolean GetConnectionState();

    public void Dispose() {}

    private DBConnectionParams ParamsValue;
    public DBConnection(DBConnectionParams Params)
        : base(null, null) 
    {
        this.ParamsValue = Params;
    }
}
}
