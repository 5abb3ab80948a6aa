/*
 * Fills ResultTable from one fixed, parameterless query on a ConnectionManager connection, then
 * runs the same command text again as a non-query before closing. All the work happens in the
 * constructor, so callers read ResultTable and ResultMessage after construction.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class AllRowsLoader
{
    public string ResultMessage;
    public DataTable ResultTable;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public AllRowsLoader()
    {
        this.cmmd.CommandText = StringTable.vl(2112662308);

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
        // Fill leaves the connection in the state it found it, so the connection opened above
        // stays open for the next call.
        sqlCeDataAdapter.Fill(this.ResultTable);

        this.cmmd.ExecuteNonQuery();

        this.dbm.CloseConnection();
        this.ResultMessage = StringTable.vl(2112624721);
    }
}
