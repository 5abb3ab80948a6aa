using System.Data;
using System.Data.SqlServerCe;

public sealed class SettingsLoader
{
    public SettingsLoader()
    {

        SqlCeConnection cn = new SqlCeConnection();
        cn.ConnectionString = y.ConnectionString;
        cn.Open();
        DataTable dt = new DataTable();
        SqlCeDataAdapter da = new SqlCeDataAdapter(db.vl(2112625611), cn);
        da.Fill(dt);
        foreach (DataRow dr in dt.Rows)
        {
            y.AppCopyright = dr[db.vl(2112625647)].ToString();
            y.AppAuthor = dr[db.vl(2112625634)].ToString();
            y.AppWebsite = dr[db.vl(2112625420)].ToString();
            y.AppSupportHours = dr[db.vl(2112625439)].ToString();
            y.AppContact = dr[db.vl(2112625453)].ToString();
            y.AppDescription = dr[db.vl(2112625470)].ToString();
            y.AppLicense = dr[db.vl(2112625459)].ToString();
            y.AppSupportEmail = dr[db.vl(2112625472)].ToString();
            y.AppSupportPhone = dr[db.vl(2112625493)].ToString();
            y.AppSupportUrl = dr[db.vl(2112625518)].ToString();
            y.AppVersion = dr[db.vl(2112625504)].ToString();
        }
        cn.Close();
    }
}
