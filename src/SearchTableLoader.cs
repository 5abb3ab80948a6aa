/*
 * Fills ResultTable from a fixed search query whose two parameters both hold the given text after
 * it passes through the same format string. It then runs the command again as a non-query, closes
 * the connection and sets ResultMessage, all in the constructor.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class SearchTableLoader
{
    public string ResultMessage;
    public DataTable ResultTable;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public SearchTableLoader(string texto)
    {
        this.cmmd.CommandText = StringTable.vl(2112663483);
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112638280), string.Format(StringTable.vl(2112663378), texto));
        // Both parameters get identical values, because the same format string is applied to the
        // same text.
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112624970), string.Format(StringTable.vl(2112663378), texto));

        try
        {
            this.cmmd.Connection = this.dbm.OpenConnection();
        }
        catch (Exception)
        {
            this.ResultMessage = StringTable.vl(2112626619);
        }

        this.ResultTable = new DataTable();
        SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(this.cmmd);
        // Fill keeps the connection open because it was already open when Fill began.
        sqlCeDataAdapter.Fill(this.ResultTable);

        this.cmmd.ExecuteNonQuery();

        this.dbm.CloseConnection();
        this.ResultMessage = StringTable.vl(2112624721);
    }
}
