/*
 * Three loaders each run one stored query through a ConnectionManager, fill a DataTable from it
 * and copy one result into a static AppSettings field: a date into ModifiedDate, or integers into
 * ClosedCount and CancelCount. All of the work happens in the constructor, so creating an instance
 * is the whole call. When the query returns no rows or a null first cell, a setting is reset to
 * zero instead; for the date loader that setting is DefaultPage. StatusMessage gets its success
 * text only on the non-empty path and otherwise stays null unless opening the connection failed.
 */
using System.Data;
using System.Data.SqlServerCe;


internal sealed class LastDateLoader
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public LastDateLoader()
    {
        cmd.CommandText = StringTable.vl(2112662079);


        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        DataTable MaxLogTable = new DataTable();
        SqlCeDataAdapter daQueryMaxLog = new SqlCeDataAdapter(cmd);
        daQueryMaxLog.Fill(MaxLogTable);

        // An empty result and a null first cell are handled alike: the connection closes and
        // DefaultPage becomes 0, leaving ModifiedDate unchanged.
        if (MaxLogTable.Rows.Count == 0) { connection.CloseConnection(); AppSettings.DefaultPage = 0; }
        else if (System.DBNull.Value.Equals(MaxLogTable.Rows[0][0])) { connection.CloseConnection(); AppSettings.DefaultPage = 0; }
        else
        {
            // Every row overwrites ModifiedDate, so with several rows only the last row's value
            // remains; DateTime.Parse reads the cell's string under the current culture.
            foreach (DataRow drMaxLog in MaxLogTable.Rows)
            {
                AppSettings.ModifiedDate = System.DateTime.Parse(drMaxLog[StringTable.vl(2112662142)].ToString());
            }


            cmd.ExecuteNonQuery();
            connection.CloseConnection();
            StatusMessage = StringTable.vl(2112620976);
        }

    }


}

internal sealed class CountLoader
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public CountLoader()
    {
        cmd.CommandText = StringTable.vl(2112624703);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }


        DataTable MaxCampanhaTable = new DataTable();
        SqlCeDataAdapter daMaxCampanha = new SqlCeDataAdapter(cmd);
        daMaxCampanha.Fill(MaxCampanhaTable);

        if (MaxCampanhaTable.Rows.Count == 0) { connection.CloseConnection(); AppSettings.ClosedCount = 0; }
        else if (System.DBNull.Value.Equals(MaxCampanhaTable.Rows[0][0])) { connection.CloseConnection(); AppSettings.ClosedCount = 0; }
        else
        {
            // Convert.ToInt32 accepts any numeric cell type, so a 64-bit count of 12 becomes 12;
            // as in the date loader, only the last row's value is kept.
            foreach (DataRow drMaxCampanha in MaxCampanhaTable.Rows)
            {
                AppSettings.ClosedCount = System.Convert.ToInt32(drMaxCampanha[0]);
            }


            cmd.ExecuteNonQuery();
            connection.CloseConnection();
            StatusMessage = StringTable.vl(2112624721);

        }


    }


}

internal sealed class TotalLoader
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public TotalLoader()
    {
        cmd.CommandText = StringTable.vl(2112624077);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }


        DataTable MaxFidelidadeTable = new DataTable();
        SqlCeDataAdapter daMaxFidelidade = new SqlCeDataAdapter(cmd);
        daMaxFidelidade.Fill(MaxFidelidadeTable);

        // Same empty-or-null rule as CountLoader, but here CancelCount is reset.
        if (MaxFidelidadeTable.Rows.Count == 0) { connection.CloseConnection(); AppSettings.CancelCount = 0; }
        else if (System.DBNull.Value.Equals(MaxFidelidadeTable.Rows[0][0])) { connection.CloseConnection(); AppSettings.CancelCount = 0; }
        else
        {
            foreach (DataRow drMaxFidelidade in MaxFidelidadeTable.Rows)
            {
                AppSettings.CancelCount = System.Convert.ToInt32(drMaxFidelidade[0]);
            }


            cmd.ExecuteNonQuery();
            connection.CloseConnection();
            StatusMessage = StringTable.vl(2112624721);

        }


    }


}
