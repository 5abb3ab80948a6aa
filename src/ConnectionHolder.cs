/*
 * Keeps one connection per instance and hands it out open, opening it only when its state is
 * Closed; CloseConnection closes it without disposing, so it can be reopened.
 */
using System.Data.SqlServerCe;

public sealed class ConnectionHolder
{
    SqlCeConnection cnx = new SqlCeConnection(AppSettings.ConnectionString);

    public SqlCeConnection GetOpenConnection()
    {
        if (cnx.State == System.Data.ConnectionState.Closed)
        {
            cnx.Open();
        }

        return cnx;
    }

    public void CloseConnection()
    {
        if (cnx.State == System.Data.ConnectionState.Open)
        {
            cnx.Close();
        }
    }
}
