/*
 * Runs a fixed non-query command with the given integer bound to a single parameter, on a
 * connection opened in the constructor and closed right after. ResultMessage then holds a fixed
 * table string.
 */
using System;
using System.Data.SqlServerCe;

public sealed class IdStatusRecorder
{
    public string ResultMessage;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public IdStatusRecorder(int id)
    {
        this.cmmd.CommandText = StringTable.vl(2112624171);
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112626290), id);

        try
        {
            this.cmmd.Connection = this.dbm.OpenConnection();
        }
        catch (Exception)
        {
            this.ResultMessage = StringTable.vl(2112626619);
        }

        this.cmmd.ExecuteNonQuery();

        this.dbm.CloseConnection();
        this.ResultMessage = StringTable.vl(2112624516);
    }
}
