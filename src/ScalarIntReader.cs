/*
 * Opens its own connection and returns the integer that a fixed scalar query yields, or 0 when the
 * result is null or cannot be parsed.
 */
using System.Data.SqlServerCe;

public sealed class ScalarIntReader
{
    public ScalarIntReader()
    {
    }

    public int ReadIntValue()
    {
        using (SqlCeConnection conexion = new SqlCeConnection(AppSettings.ConnectionString))
        {
            conexion.Open();
            SqlCeCommand comando = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112621013) };
            object valor = comando.ExecuteScalar();
            int numero;
            // For example, a result of 42 becomes "42" and returns 42, while DBNull gives an empty
            // string and "3.5" cannot parse, so both return 0.
            if (valor != null && int.TryParse(valor.ToString(), out numero))
            {
                return numero;
            }
            return 0;
        }
    }
}
