/*
 * Fills ResultTable from a fixed query filtered by the given integer through one parameter. It
 * then runs the same command again as a non-query, closes the connection and sets ResultMessage.
 * Everything runs in the constructor.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class IdDataLoader
{
    public string ResultMessage;
    public DataTable ResultTable;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public IdDataLoader(int Id_Motor)
    {

        this.cmmd.CommandText = StringTable.vl(2112662409);
        // The integer goes in as a typed parameter value, so it is never formatted into the
        // command text.
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112634381), Id_Motor);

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
        sqlCeDataAdapter.Fill(this.ResultTable);

        // This second run reuses the already open connection and the same bound parameter.
        this.cmmd.ExecuteNonQuery();

        this.dbm.CloseConnection();
        this.ResultMessage = StringTable.vl(2112624721);
    }
}
