/*
 * The constructor binds pNovoValor, opens a ConnectionManager connection, executes the command
 * once and closes it, leaving a status string in Status.
 */
using System.Data.SqlServerCe;

public sealed class ItemSaver
{
    public string Status;
    ConnectionManager cn = new ConnectionManager();
    SqlCeCommand cm = new SqlCeCommand();
    public ItemSaver(int pNovoValor)
    {
        cm.CommandText = StringTable.vl(2112623678);
        cm.Parameters.AddWithValue(StringTable.vl(2112623738), pNovoValor);
        try
        {
            cm.Connection = cn.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }
        cm.ExecuteNonQuery();
        cn.CloseConnection();
        // Set last, so a caller reading Status after a normal return sees this value.
        Status = StringTable.vl(2112624516);
    }

}
