/*
 * Runs one non-query command with pValor as its only parameter when constructed. It opens and
 * closes a ConnectionManager connection around the command and leaves the outcome in Status.
 */
using System.Data.SqlServerCe;

internal sealed class RecordSaver
{
    public string Status;
    ConnectionManager cn = new ConnectionManager();
    SqlCeCommand cm = new SqlCeCommand();
    public RecordSaver(string pValor)
    {
        cm.CommandText = StringTable.vl(2112624381);
        cm.Parameters.AddWithValue(StringTable.vl(2112626426), pValor);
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
        // The same text ItemSaver reports on success.
        Status = StringTable.vl(2112624516);
    }

}
