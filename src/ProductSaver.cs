/*
 * Constructing an instance runs one command with five string parameters, opens a ConnectionManager
 * connection around it, closes it afterwards and leaves a status text in Status.
 */
using System.Data.SqlServerCe;

internal sealed class ProductSaver
{
    public string Status;
    ConnectionManager cn = new ConnectionManager();
    SqlCeCommand SqlCommand = new SqlCeCommand();
    public ProductSaver(string pDe, string pPara, string pInicio, string pFinal, string pPreco)
    {
        SqlCommand.CommandText = StringTable.vl(2112625024);
        SqlCommand.Parameters.AddWithValue(StringTable.vl(2112624916), pDe);
        SqlCommand.Parameters.AddWithValue(StringTable.vl(2112624933), pPara);
        SqlCommand.Parameters.AddWithValue(StringTable.vl(2112624955), pInicio);
        SqlCommand.Parameters.AddWithValue(StringTable.vl(2112624970), pFinal);
        // pPreco is bound as a string because AddWithValue infers the parameter type from the
        // value, and no number parsing happens here.
        SqlCommand.Parameters.AddWithValue(StringTable.vl(2112624991), pPreco);
        try
        {
            SqlCommand.Connection = cn.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }
        SqlCommand.ExecuteNonQuery();
        cn.CloseConnection();

        Status = StringTable.vl(2112626685);
    }

}
