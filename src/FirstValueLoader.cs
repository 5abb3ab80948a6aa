/*
 * Reads a column from a query through a ConnectionManager connection into
 * AppSettings.CurrentUserRole, then runs the same command again with ExecuteNonQuery before
 * closing. StatusMessage reports how the open and the run went.
 */
using System.Data;
using System.Data.SqlServerCe;


#pragma warning disable CA1707
public sealed class FirstValueLoader
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public FirstValueLoader()
    {
        cmd.CommandText = StringTable.vl(2112661568);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        DataTable SenhaTable = new DataTable();
        SqlCeDataAdapter daSenha = new SqlCeDataAdapter(cmd);
        daSenha.Fill(SenhaTable);

        // With several rows the last one wins; with no rows, CurrentUserRole is left unchanged.
        foreach (DataRow drSenha in SenhaTable.Rows)
        {
            AppSettings.CurrentUserRole = drSenha[StringTable.vl(2112625340)].ToString();
        }
        cmd.ExecuteNonQuery();
        connection.CloseConnection();
        // Reached only if the fill, the second run and the close all finish without throwing; it
        // replaces any open-failure text.
        StatusMessage = StringTable.vl(2112624721);
    }


}
