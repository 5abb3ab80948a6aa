/*
 * Probes the database in the constructor by opening a fresh connection, running one fixed command
 * and closing. It sets ResultMessage to the same two table strings that ConnectionTester uses for
 * success and failure.
 */
using System.Data.SqlServerCe;

internal sealed class DatabaseProbe
{
    public string ResultMessage = string.Empty;

    public DatabaseProbe()
    {
        try
        {
            SqlCeConnection conexion = new SqlCeConnection();
            conexion.ConnectionString = AppSettings.ConnectionString;
            conexion.Open();
            SqlCeCommand comando = new SqlCeCommand(StringTable.vl(2112634645), conexion);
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
