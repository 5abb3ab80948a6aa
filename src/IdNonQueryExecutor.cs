/*
 * Writes bibNum into the Bib column of Parametros during construction, then closes the connection
 * and sets Status.
 */
using System.Data.SqlServerCe;

public sealed class IdNonQueryExecutor
{
    public string Status;

    private readonly ConnectionManager connection = new();
    private readonly SqlCeCommand cmd = new();

    public IdNonQueryExecutor(int bibNum)
    {
        // With no WHERE clause, every row of Parametros gets the same Bib value.
        cmd.CommandText = "UPDATE Parametros SET Bib = @bibNum";
        cmd.Parameters.AddWithValue("@bibNum", bibNum);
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

        Status = StringTable.vl(2112624516);
    }
}
