/*
 * Opens a SQL Server Compact connection from AppSettings.ConnectionString and runs one query into
 * a DataTable. It then copies a column from its rows into AppSettings.AppTitle and closes the
 * connection.
 */
using System.Data;
using System.Data.SqlServerCe;


#pragma warning disable CA1707

public sealed class ConnectionSettingLoader
{
    public ConnectionSettingLoader()
    {
        SqlCeConnection conn = new SqlCeConnection();
        conn.ConnectionString = AppSettings.ConnectionString;
        conn.Open();

        DataTable VerTable = new DataTable();
        var QueryVer = StringTable.vl(2112624020);
        SqlCeDataAdapter daVer = new SqlCeDataAdapter(QueryVer, conn);
        daVer.Fill(VerTable);

        // With several rows the last one wins; with none, AppTitle keeps its earlier value.
        foreach (DataRow drVer in VerTable.Rows)
        {
            AppSettings.AppTitle = drVer[StringTable.vl(2112624056)].ToString();
        }
        conn.Close();
    }
}
