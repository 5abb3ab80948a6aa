/*
 * Inserts the given string as a new Chave row in Licenca during construction, then closes the
 * connection and sets Status.
 */
using System.Data.SqlServerCe;

public sealed class NameCommandExecutor
{
    public string Status;

    private ConnectionManager connection = new ConnectionManager();
    private SqlCeCommand cmd = new SqlCeCommand();

    public NameCommandExecutor(string new_user_pin)
    {
        cmd.CommandText = "INSERT INTO Licenca (Chave) VALUES (@NewUserPin)";
        // Each instance inserts one row, so constructing twice with the same value adds it again
        // unless the table rejects duplicates.
        cmd.Parameters.AddWithValue("@NewUserPin", new_user_pin);
        try
        {
            cmd.Connection = connection.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        cmd.ExecuteNonQuery();
        connection.CloseConnection();

        Status = StringTable.vl(2112641217);
    }
}
