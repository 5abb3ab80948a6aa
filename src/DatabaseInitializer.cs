/*
 * Runs one StringTable command over a new connection built from AppSettings.ConnectionString as
 * soon as it is constructed. Any exception is caught and reported only through Error, which stays
 * empty on success.
 */
using System;
using System.Data.SqlServerCe;

public sealed class DatabaseInitializer
{
    public string Error = String.Empty;
    

    public DatabaseInitializer() {
        try {
            SqlCeConnection con = new SqlCeConnection();
            con.ConnectionString = AppSettings.ConnectionString;
            con.Open();

            SqlCeCommand cmd = new SqlCeCommand(StringTable.vl(2112634558), con);
            cmd.ExecuteNonQuery();
            con.Close();
        } catch {
            Error = StringTable.vl(2112634733);
        }
    }
}
