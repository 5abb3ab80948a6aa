/*
 * Runs one of two commands during construction, chosen by which constructor is called: eleven
 * values go to a command with eleven parameters, and a single value goes to a one-parameter
 * command. Both paths open a ConnectionManager connection, execute the command, close the
 * connection and set Status to a message for that path.
 */
using System.Data.SqlServerCe;

public sealed class RecordSaver2
{
    public string Status;

    private ConnectionManager connection = new();
    private SqlCeCommand cmd = new();

    public RecordSaver2(string value1, string value2, string value3, string value4, string value5, string value6, string value7, string value8, string value9, string value10, string value11)
    {
        // Values bind in argument order to the parameter names below, with value1 first and
        // value11 last.
        cmd.CommandText = StringTable.vl(2112624211);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622906), value1);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622926), value2);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622937), value3);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622949), value4);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622967), value5);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622725), value6);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622747), value7);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622761), value8);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622755), value9);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622774), value10);
        cmd.Parameters.AddWithValue(StringTable.vl(2112622789), value11);
        try
        {
            cmd.Connection = connection.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        _ = cmd.ExecuteNonQuery();
        connection.CloseConnection();

        Status = StringTable.vl(2112622810);
    }

    public RecordSaver2(string value)
    {
        // This overload uses the same connection and command fields as the other constructor but
        // builds its own command text and status message.
        cmd.CommandText = StringTable.vl(2112622841);
        cmd.Parameters.AddWithValue(StringTable.vl(2112623508), value);
        try
        {
            cmd.Connection = connection.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        _ = cmd.ExecuteNonQuery();
        connection.CloseConnection();

        Status = StringTable.vl(2112623529);
    }
}
