/*
 * Loads a key into AppSettings.CurrentUserKey when constructed and keeps a message about the
 * outcome, which Message() returns. The constructor fills a DataTable and takes the first row if
 * there is one. It falls back to a fixed value when the table is empty and records the exception
 * message on failure. The connection is closed in every case.
 */
using System.Data;
using System.Data.SqlServerCe;
using System;

public sealed class SerialLoader
{
    private string mensagemErro;
    private ConnectionManager cn = new ConnectionManager();
    public SerialLoader()
    {

        string strSql = StringTable.vl(2112625524);
        DataTable dt = new DataTable();
        try
        {
            using (SqlCeCommand cmd = new SqlCeCommand(strSql, cn.OpenConnection()))
            {
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                da.Fill(dt);
            }


            // Only row 0 is read, and any further rows are ignored.
            if (dt.Rows.Count > 0)
            {
                AppSettings.CurrentUserKey = dt.Rows[0][StringTable.vl(2112625340)].ToString();
                CarregarItensText(StringTable.vl(2112625331));
            }
            else
            {
                AppSettings.CurrentUserKey = StringTable.vl(2112625959);
                CarregarItensText(StringTable.vl(2112625385));
            }
        }
        catch (Exception ex)
        {
            // CurrentUserKey is not touched on this path, so it keeps any earlier value.
            CarregarItensText(StringTable.vl(2112625167) + ex.Message);
        }
        finally
        {
            cn.CloseConnection();
        }

    }
    public string Message()
    {
        return this.mensagemErro;
    }
    private void CarregarItensText(string pMensagem)
    {
        this.mensagemErro = pMensagem;
    }
}
