/*
 * Runs a scalar query as soon as it is constructed and throws when the result is 0, so creating an
 * instance acts as a check.
 */
using System;
using System.Data.SqlServerCe;


public sealed class DatabaseCheck
{


    public DatabaseCheck()
    {
        SqlCeConnection Conexao = new SqlCeConnection(AppSettings.ConnectionString);
        try
        {
            Conexao.Open();

            SqlCeCommand cm = new SqlCeCommand
            {
                Connection = Conexao,
                CommandText = StringTable.vl(2112661154)
            };
            // The cast requires an int scalar; null or another type throws here, and the finally
            // still disposes the connection.
            int resultado = (int)cm.ExecuteScalar();

            if (resultado == 0)
            {
                throw new Exception(StringTable.vl(2112661000));

            }
        }
        finally
        {
            // Fecha a conexão em qualquer caso
            Conexao.Dispose();
        }
    }
}
