using System;
using System.Data.SqlServerCe;

public sealed class DatabaseInitializer
{
    public string Error = String.Empty;
    

    public DatabaseInitializer() {
        try {
            SqlCeConnection con2 = new SqlCeConnection();
            con2.ConnectionString = AppSettings.ConnectionString;
            con2.Open();

            SqlCeCommand cmd = new SqlCeCommand(StringTable.vl(2112634558), con2);
            cmd.ExecuteNonQuery();
            con2.Close();
        } catch {
            Error = StringTable.vl(2112634733);
        }
    }
}
