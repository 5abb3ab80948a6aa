/*
 * Looks up a row by text. It binds the text to one parameter of a fixed query, fills a DataTable
 * and returns its first row, or null when nothing matches. Errors come back as a new exception
 * whose message starts with a fixed prefix.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class DataRowFinder
{
    public DataRowFinder()
    {
    }

    public DataRow FindDataRow(string texto)
    {
        DataRow resultado = null;
        ConnectionManager dbm = new ConnectionManager();

        try
        {
            using (SqlCeConnection conexion = dbm.OpenConnection())
            using (SqlCeCommand comando = new SqlCeCommand())
            {
                comando.Connection = conexion;
                comando.CommandText = StringTable.vl(2112624105);
                // The text is wrapped on both sides by the same table string and sent as a
                // parameter value, never as part of the command text.
                comando.Parameters.AddWithValue(StringTable.vl(2112623824), StringTable.vl(2112623840) + texto + StringTable.vl(2112623840));

                DataTable datos = new DataTable();
                using (SqlCeDataAdapter adaptador = new SqlCeDataAdapter(comando))
                {
                    adaptador.Fill(datos);
                }

                if (datos.Rows.Count > 0)
                {
                    resultado = datos.Rows[0];
                }
            }
        }
        catch (Exception ex)
        {
            // Only the original message text is carried over; the original exception itself is not
            // attached.
            throw new Exception(StringTable.vl(2112623864) + ex.Message);
        }
        finally
        {
            // The using block has already disposed the connection, so this close finds it not open
            // and does nothing.
            dbm.CloseConnection();
        }

        return resultado;
    }
}
