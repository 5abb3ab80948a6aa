using System.Data;
using System.Data.SqlServerCe;

internal sealed class CampaignLoader
{
    public string Status;
    ConnectionManager bc = new ConnectionManager();
    SqlCeCommand cm4 = new SqlCeCommand();

    public CampaignLoader()
    {
        cm4.CommandText = StringTable.vl(2112625203);

        try
        {
            cm4.Connection = bc.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        var dt2 = new System.Data.DataTable();
        var da = new System.Data.SqlServerCe.SqlCeDataAdapter(cm4);
        da.Fill(dt2);

        if (dt2.Rows.Count == 0 || System.DBNull.Value.Equals(dt2.Rows[0][0]))
        {
            bc.CloseConnection();
            AppSettings.ModuleName = string.Empty;
            return;
        }

        foreach (System.Data.DataRow dr in dt2.Rows)
        {
            AppSettings.ModuleName = dr[0].ToString();
        }

        cm4.ExecuteNonQuery();
        bc.CloseConnection();
        Status = StringTable.vl(2112624721);
    }
}
