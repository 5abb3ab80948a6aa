/*
 * Reads rows from a query and copies one column into AppSettings.AppCopyright; with several rows
 * the last one wins, and with none the setting is unchanged.
 */
using System.Data;
using System.Data.SqlServerCe;

internal sealed class NameLoader
{
    public NameLoader()
    {
        SqlCeConnection cn = new SqlCeConnection();
        cn.ConnectionString = AppSettings.ConnectionString;
        cn.Open();
        DataTable dt = new DataTable();
        SqlCeDataAdapter da = new SqlCeDataAdapter(StringTable.vl(2112623647), cn);
        da.Fill(dt);
        foreach (DataRow dr in dt.Rows)
        {
            AppSettings.AppCopyright = dr[StringTable.vl(2112625647)].ToString();
        }
        cn.Close();
    }
}
