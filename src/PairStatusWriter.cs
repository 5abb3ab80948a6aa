/*
 * Runs one parameterized non-query with numero and versao through a connection from
 * ConnectionManager, then closes it and sets StatusMessage to a completion text.
 */
using System.Data.SqlServerCe;


internal sealed class PairStatusWriter
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public PairStatusWriter(int numero, string versao)
    {

        cmd.CommandText = StringTable.vl(2112624635);
        cmd.Parameters.AddWithValue(StringTable.vl(2112624455), numero);
        cmd.Parameters.AddWithValue(StringTable.vl(2112624469), versao);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        // The affected-row count returned here is discarded.
        cmd.ExecuteNonQuery();

        connection.CloseConnection();
        // Set only after the statement and the close have run without throwing.
        StatusMessage = StringTable.vl(2112624485);
    }



}
