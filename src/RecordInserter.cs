/*
 * Inserts one record from eleven string values during construction. The command text and every
 * parameter name come from StringTable, the connection is opened and closed through
 * ConnectionManager, and Status is set last for the caller to read.
 */
using System.Data.SqlServerCe;

public sealed class RecordInserter
{
    public string Status;

    private ConnectionManager connection = new();
    private SqlCeCommand cmd = new();

    public RecordInserter(string value1, string value2, string value3, string value4, string value5, string value6, string value7, string value8, string value9, string value10, string value11)
    {
        cmd.CommandText = StringTable.vl(2112625983);
        // Each value binds to its parameter by position, value1 to the first name and value11 to
        // the last, so swapping arguments at the call site stores fields in the wrong columns
        // without any error.
        cmd.Parameters.AddWithValue(StringTable.vl(2112625709), value1);
        cmd.Parameters.AddWithValue(StringTable.vl(2112625697), value2);
        cmd.Parameters.AddWithValue(StringTable.vl(2112625718), value3);
        cmd.Parameters.AddWithValue(StringTable.vl(2112625734), value4);
        cmd.Parameters.AddWithValue(StringTable.vl(2112625744), value5);
        cmd.Parameters.AddWithValue(StringTable.vl(2112625766), value6);
        cmd.Parameters.AddWithValue(StringTable.vl(2112625780), value7);
        cmd.Parameters.AddWithValue(StringTable.vl(2112626570), value8);
        cmd.Parameters.AddWithValue(StringTable.vl(2112626588), value9);
        cmd.Parameters.AddWithValue(StringTable.vl(2112626583), value10);
        cmd.Parameters.AddWithValue(StringTable.vl(2112626598), value11);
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

        Status = StringTable.vl(2112626685);
    }
}
