using System.Data.SqlServerCe;

internal sealed class RecordSaver
{
    public string Status;
    ConnectionManager cn = new ConnectionManager();
    SqlCeCommand cm = new SqlCeCommand();
    public RecordSaver(string pValor)
    {
        cm.CommandText = db.vl(2112624381);
        cm.Parameters.AddWithValue(db.vl(2112626426), pValor);
        try
        {
            cm.Connection = cn.OpenConnection();
        }
        catch
        {
            Status = db.vl(2112626619);
        }
        cm.ExecuteNonQuery();
        cn.CloseConnection();
        Status = db.vl(2112624516);
    }

}
