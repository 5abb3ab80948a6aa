/*
 * Constructing an instance runs one non-query command with pProxCodigo as its single parameter
 * through a ConnectionManager and reports the outcome as text in Status.
 */
using System.Data.SqlServerCe;

public sealed class ItemInserter
{
    public string Status;
    private ConnectionManager cn = new ConnectionManager();
    private SqlCeCommand cm = new SqlCeCommand();
    public ItemInserter(int pProxCodigo)
    {
        cm.CommandText = StringTable.vl(2112626191);
        cm.Parameters.AddWithValue(StringTable.vl(2112626226), pProxCodigo);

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

        // Reached only when ExecuteNonQuery and CloseConnection return without throwing.
        Status = StringTable.vl(2112626514);

    }

}
