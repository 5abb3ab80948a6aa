/*
 * Reads one value from the local SQL Server Compact database when constructed and stores it in
 * AppSettings.ModuleName. ModuleName is cleared when the query returns nothing. Status gets a
 * StringTable text on connection failure or on success.
 */
using System.Data;
using System.Data.SqlServerCe;

internal sealed class CampaignLoader
{
    public string Status;
    ConnectionManager bc = new ConnectionManager();
    SqlCeCommand cm = new SqlCeCommand();

    public CampaignLoader()
    {
        // The same command text serves both the query that fills dt and the later ExecuteNonQuery
        // call.
        cm.CommandText = StringTable.vl(2112625203);

        try
        {
            cm.Connection = bc.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        var dt = new System.Data.DataTable();
        var da = new System.Data.SqlServerCe.SqlCeDataAdapter(cm);
        da.Fill(dt);

        if (dt.Rows.Count == 0 || System.DBNull.Value.Equals(dt.Rows[0][0]))
        {
            bc.CloseConnection();
            AppSettings.ModuleName = string.Empty;
            return;
        }

        // Each row overwrites ModuleName, so with several rows the first column of the last row is
        // kept.
        foreach (System.Data.DataRow dr in dt.Rows)
        {
            AppSettings.ModuleName = dr[0].ToString();
        }

        cm.ExecuteNonQuery();
        bc.CloseConnection();
        Status = StringTable.vl(2112624721);
    }
}
