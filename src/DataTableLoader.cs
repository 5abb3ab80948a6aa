/*
 * Loads the matching Etiquetas rows into Table inside the constructor and then sets Status, so a
 * caller reads Table and Status once construction finishes.
 */
using System.Data;
using System.Data.SqlServerCe;

public sealed class DataTableLoader
{
    private ConnectionManager connection = new ConnectionManager();
    private SqlCeCommand cmd = new SqlCeCommand();

    public string Status;
    public DataTable Table;

    public DataTableLoader(string query)
    {
        cmd.CommandText = "SELECT Itemcode, Itemdesc, Lineprice, Retailprice, Actualprice, DateCreated, DateModified FROM Etiquetas WHERE Itemcode LIKE @query";
        // Wrapping the input in % lets LIKE match any Itemcode that contains it, so "12" matches
        // "A123", and an empty query matches every non-null Itemcode.
        cmd.Parameters.AddWithValue("@query", string.Format("%{0}%", query));
        try
        {
            cmd.Connection = connection.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        Table = new DataTable();
        SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
        adapter.Fill(Table);
        cmd.ExecuteNonQuery();
        connection.CloseConnection();

        Status = StringTable.vl(2112624721);
    }
}
