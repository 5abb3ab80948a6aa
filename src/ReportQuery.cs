/*
 * Runs one of two StringTable queries, chosen by Run's flag, and fills the DataTable that Results
 * exposes. The query's single parameter is the caller's text wrapped between two copies of the
 * same StringTable string. Title returns the message left by the last run: either a success text
 * or an error prefix followed by the exception message.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class ReportQuery
{
    string mensagemErro;

    public ReportQuery()

    {
        SetDatatable(new DataTable());
    }

    public string Title()
    {
        return this.mensagemErro;
    }

    private void SetMensagem(string pMensagem)
    {
        this.mensagemErro = pMensagem;
    }

    private DataTable dtArquivo;
    public DataTable Results()
    {
        return dtArquivo;
    }

    private void SetDatatable(DataTable pArquivo)
    {
        dtArquivo = pArquivo;
    }

    ConnectionManager cn = new ConnectionManager();

    public void Run(string pCondicaoSQL, bool pExclusaoCompleta)
    {


        string CampoSql;

        if (pExclusaoCompleta)
        {

            CampoSql = StringTable.vl(2112663398);

        }
        else
        {
            CampoSql = StringTable.vl(2112663290);

        }



        try
        {
            // The using blocks dispose the command and the connection even when the query throws.
            using (SqlCeConnection conexao = cn.OpenConnection())
            using (SqlCeCommand cm = new SqlCeCommand(CampoSql, conexao))
            {
                cm.Parameters.AddWithValue(StringTable.vl(2112661908), StringTable.vl(2112623840) +
                            pCondicaoSQL + StringTable.vl(2112623840));

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cm))
                {
                    // Fill adds rows to the table created in the constructor, so repeated runs on
                    // one instance add to the same table.
                    da.Fill(Results());
                }

                SetMensagem(StringTable.vl(2112625331));
            }
        }
        catch (Exception ex)
        {
            SetMensagem(StringTable.vl(2112661929) + ex.Message);            
        }

    }
}
