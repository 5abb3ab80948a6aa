/*
 * Holds one SqlCeConnection per instance, built from AppSettings.ConnectionString. OpenConnection
 * returns that same object, opening it only when it is closed, and CloseConnection closes it only
 * when it is open, so repeated calls change nothing.
 */
using System.Data;
using System.Data.SqlServerCe;

public sealed class ConnectionManager
{
    private SqlCeConnection conexion = new SqlCeConnection();

    public ConnectionManager()
    {
        this.conexion.ConnectionString = AppSettings.ConnectionString;
    }

    public SqlCeConnection OpenConnection()
    {
        if (this.conexion.State == ConnectionState.Closed)
        {
            this.conexion.Open();
        }
        return this.conexion;
    }

    public void CloseConnection()
    {
        if (this.conexion.State == ConnectionState.Open)
        {
            this.conexion.Close();
        }
    }
}
