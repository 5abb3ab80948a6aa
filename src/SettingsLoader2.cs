/*
 * Reads ReceiptNo and PrintType from Recibo into AppSettings during construction. An empty table
 * or a null first ReceiptNo resets AppSettings to an empty message and a size of 0; otherwise each
 * row overwrites the values, so the last row wins.
 */
using System;

using System.Data;
using System.Data.SqlServerCe;

internal sealed class SettingsLoader2
{
    private ConnectionManager connection = new();
    private SqlCeCommand cmd = new();
    public string Status;

    public SettingsLoader2()
    {
        cmd.CommandText = "SELECT ReceiptNo, PrintType FROM Recibo";
        try
        {
            cmd.Connection = connection.OpenConnection();
        }
        catch
        {
            Status = StringTable.vl(2112626619);
        }

        DataTable data = new();
        SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
        _ = adapter.Fill(data);

        bool is_rows_empty = data.Rows.Count == 0;
        // The empty check comes first because reading Rows[0] on an empty table would throw.
        bool is_null = !is_rows_empty && System.DBNull.Value.Equals(data.Rows[0][0]);

        if (is_rows_empty || is_null)
        {
            connection.CloseConnection();
            AppSettings.LastMessage = string.Empty;
            AppSettings.PageSize = 0;
        }
        else
        {
            foreach (DataRow row in data.Rows)
            {
                // Column 0 is ReceiptNo and column 1 is PrintType, following the order of the
                // SELECT.
                AppSettings.PageSize = Convert.ToInt32(row[0]);
                AppSettings.LastMessage = row[1].ToString();
            }
            _ = cmd.ExecuteNonQuery();
            connection.CloseConnection();

            Status = StringTable.vl(2112624721);
        }
    }
}
