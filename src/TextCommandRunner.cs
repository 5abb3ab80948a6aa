/*
 * Binds the given string to one parameter of a fixed non-query command. It runs the command on a
 * connection opened in the constructor, then closes it and sets ResultMessage to a fixed table
 * string.
 */
using System;
using System.Data.SqlServerCe;

internal sealed class TextCommandRunner
{
    public string ResultMessage;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public TextCommandRunner(string valor)
    {
        this.cmmd.CommandText = StringTable.vl(2112626374);
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112626426), valor);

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
