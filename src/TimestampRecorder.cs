/*
 * Binds the given DateTime to one parameter of a fixed non-query command. It runs the command on a
 * connection opened in the constructor, then closes it and sets ResultMessage to a fixed table
 * string.
 */
using System;
using System.Data.SqlServerCe;

internal sealed class TimestampRecorder
{
    public string ResultMessage;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public TimestampRecorder(DateTime fecha)
    {
        this.cmmd.CommandText = StringTable.vl(2112624258);
        // AddWithValue infers the parameter type from the DateTime, so the value is never turned
        // into text.
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112624337), fecha);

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
        this.ResultMessage = StringTable.vl(2112624485);
    }
}
