/*
 * Tests the database in the constructor by opening a fresh connection, running one fixed command
 * and closing. ResultMessage starts empty and ends as one table string on success or another on
 * any exception.
 */
using System.Data.SqlServerCe;

public sealed class ConnectionTester
{
    public string ResultMessage = string.Empty;

    public ConnectionTester()
    {
        try
        {
            SqlCeConnection conexion = new SqlCeConnection();
            conexion.ConnectionString = AppSettings.ConnectionString;
            conexion.Open();
            SqlCeCommand comando = new SqlCeCommand(StringTable.vl(2112634516), conexion);
            comando.ExecuteNonQuery();
            conexion.Close();
            this.ResultMessage = StringTable.vl(2112634679);
        }
        catch
        {
            this.ResultMessage = StringTable.vl(2112634733);
        }
    }
}
