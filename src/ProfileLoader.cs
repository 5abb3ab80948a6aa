/*
 * Reads one profile row with a fixed query and copies eight of its columns into AppSettings static
 * fields. ResultMessage reports success, no row, or a prefixed exception message. The using block
 * disposes the connection taken from ConnectionManager.
 */
using System;
using System.Data.SqlServerCe;

public sealed class ProfileLoader
{
    public string ResultMessage;
    ConnectionManager dbm = new ConnectionManager();

    public ProfileLoader()
    {
        try
        {
            using (SqlCeConnection conexion = this.dbm.OpenConnection())
            {
                SqlCeCommand comando = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112623433) };
                using (SqlCeDataReader lector = comando.ExecuteReader())
                {
                    // Only the first row is read; any further rows are ignored.
                    if (lector.Read())
                    {
                        // Convert.ToInt32 throws on DBNull, and that exception ends in the catch
                        // below with the remaining fields left unchanged.
                        AppSettings.ProfileId = Convert.ToInt32(lector[StringTable.vl(2112623351)]);
                        // ToString on a DBNull cell yields an empty string, so null text columns
                        // become empty strings.
                        AppSettings.ProfileName = lector[StringTable.vl(2112623106)].ToString();
                        AppSettings.ProfileEmail = lector[StringTable.vl(2112623149)].ToString();
                        AppSettings.ProfilePhone = lector[StringTable.vl(2112623161)].ToString();
                        AppSettings.ProfileAddress = lector[StringTable.vl(2112623173)].ToString();
                        AppSettings.ProfileCity = lector[StringTable.vl(2112623215)].ToString();
                        AppSettings.ProfileZipCode = lector[StringTable.vl(2112621965)].ToString();
                        AppSettings.ProfileCountry = lector[StringTable.vl(2112621974)].ToString();
                        this.ResultMessage = StringTable.vl(2112622015);
                    }
                    else
                    {
                        this.ResultMessage = StringTable.vl(2112622033);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, including a failure to open the connection, is reported here instead
            // of being thrown.
            this.ResultMessage = StringTable.vl(2112621832) + ex.Message;
        }
    }
}
