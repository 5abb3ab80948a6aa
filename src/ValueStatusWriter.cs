/*
 * Runs one parameterized non-query with prefnormal through a ConnectionManager connection, closes
 * it, and leaves a completion text in StatusMessage.
 */
using System.Data.SqlServerCe;


internal sealed class ValueStatusWriter
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public ValueStatusWriter(int prefnormal)
    {
        cmd.CommandText = StringTable.vl(2112626546);
        cmd.Parameters.AddWithValue(StringTable.vl(2112626363), prefnormal);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        cmd.ExecuteNonQuery();
        connection.CloseConnection();
        // Replaces any open-failure text only once the statement and the close have run without
        // throwing.
        StatusMessage = StringTable.vl(2112626514);
    }



}
