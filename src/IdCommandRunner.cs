/*
 * Binds the given integer to one parameter of a fixed non-query command. It runs the command on a
 * ConnectionManager connection opened in the constructor, then closes it and sets ResultMessage to
 * a fixed table string.
 */
using System;
using System.Data.SqlServerCe;

internal sealed class IdCommandRunner
{
    public string ResultMessage;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public IdCommandRunner(int id)
    {
        this.cmmd.CommandText = StringTable.vl(2112626269);
        // The parameter name here is the same table entry that IdStatusRecorder binds its id to.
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
        this.ResultMessage = StringTable.vl(2112626514);
    }
}
