/*
 * Has two constructors that each run one non-query command through a ConnectionManager. The one
 * taking pFigura binds it as the single parameter, and the parameterless one runs a different
 * command with no parameters. Both close the connection and report the same success text in
 * Status.
 */
using System.Data.SqlServerCe;

internal sealed class RecordWriter
{
    public string Status;
    ConnectionManager cn = new ConnectionManager();
    SqlCeCommand AddItemComando = new SqlCeCommand();
    public RecordWriter(string pFigura)
    {
        AddItemComando.CommandText = StringTable.vl(2112634560);

        AddItemComando.Parameters.AddWithValue(StringTable.vl(2112634381), pFigura);


        try
        {
            AddItemComando.Connection = cn.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }
        AddItemComando.ExecuteNonQuery();
        cn.CloseConnection();

        Status = StringTable.vl(2112634371);
    }
    public RecordWriter()
    {
        // No parameters are added, so this command text must not reference any.
        AddItemComando.CommandText = StringTable.vl(2112634406);



        try
        {
            AddItemComando.Connection = cn.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }
        AddItemComando.ExecuteNonQuery();
        cn.CloseConnection();

        Status = StringTable.vl(2112634371);
    }
}
