/*
 * Constructing an instance executes two non-query commands in order on one connection.
 */
using System.Data.SqlServerCe;

public sealed class DatabaseSetup
{
    public DatabaseSetup()
    {
        using (SqlCeConnection conexao = new SqlCeConnection(AppSettings.ConnectionString))
        {
            conexao.Open();
            SqlCeCommand cmd = new SqlCeCommand
            {
                Connection = conexao,
                CommandText = StringTable.vl(2112618864)
            };
            cmd.ExecuteNonQuery();
            // The same command object is reused with new text, so the second command runs only
            // after the first completes.
            cmd.CommandText = StringTable.vl(2112621090);
            cmd.ExecuteNonQuery();
        }
    }
    
}
