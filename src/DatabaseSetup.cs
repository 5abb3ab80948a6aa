using System.Windows;
using System.Data.SqlServerCe;

public sealed class DatabaseSetup
{
    public DatabaseSetup()
    {
        using (SqlCeConnection conexao = new SqlCeConnection(y.ConnectionString))
        {
            conexao.Open();
            SqlCeCommand cmd = new SqlCeCommand
            {
                Connection = conexao,
                CommandText = db.vl(2112618864)
            };
            cmd.ExecuteNonQuery();
            cmd.CommandText = db.vl(2112621090);
            cmd.ExecuteNonQuery();
        }
    }
    
}
