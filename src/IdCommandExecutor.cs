/*
 * Runs one command built from StringTable text, with the given id as its only parameter, opening
 * and closing a ConnectionManager connection inside the constructor and setting Status at the end.
 */
using System.Data.SqlServerCe;

public sealed class IdCommandExecutor
{
    public string Status;

    private ConnectionManager connection = new();
    private SqlCeCommand cmd = new();

    public IdCommandExecutor(int id)
    {
        cmd.CommandText = StringTable.vl(2112625003);
        cmd.Parameters.AddWithValue(StringTable.vl(2112624814), id);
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

        Status = StringTable.vl(2112626514);
    }
}
