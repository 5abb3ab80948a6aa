/*
 * Copies eleven columns from the rows of a StringTable query into matching AppSettings properties
 * when constructed. The connection is opened directly from AppSettings.ConnectionString and closed
 * after the loop.
 */
using System.Data;
using System.Data.SqlServerCe;

public sealed class SettingsLoader
{
    public SettingsLoader()
    {

        SqlCeConnection cn = new SqlCeConnection();
        cn.ConnectionString = AppSettings.ConnectionString;
        // Exceptions from Open or Fill are not caught here and propagate out of the constructor.
        cn.Open();
        DataTable dt = new DataTable();
        SqlCeDataAdapter da = new SqlCeDataAdapter(StringTable.vl(2112625611), cn);
        da.Fill(dt);
        // Every row overwrites all eleven properties, so only the last row's values remain. With
        // no rows, the settings keep whatever values they held before.
        foreach (DataRow dr in dt.Rows)
        {
            AppSettings.AppCopyright = dr[StringTable.vl(2112625647)].ToString();
            AppSettings.AppAuthor = dr[StringTable.vl(2112625634)].ToString();
            AppSettings.AppWebsite = dr[StringTable.vl(2112625420)].ToString();
            AppSettings.AppSupportHours = dr[StringTable.vl(2112625439)].ToString();
            AppSettings.AppContact = dr[StringTable.vl(2112625453)].ToString();
            AppSettings.AppDescription = dr[StringTable.vl(2112625470)].ToString();
            AppSettings.AppLicense = dr[StringTable.vl(2112625459)].ToString();
            AppSettings.AppSupportEmail = dr[StringTable.vl(2112625472)].ToString();
            AppSettings.AppSupportPhone = dr[StringTable.vl(2112625493)].ToString();
            AppSettings.AppSupportUrl = dr[StringTable.vl(2112625518)].ToString();
            AppSettings.AppVersion = dr[StringTable.vl(2112625504)].ToString();
        }
        cn.Close();
    }
}
