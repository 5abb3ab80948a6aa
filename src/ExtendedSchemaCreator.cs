/*
 * Runs a count query and, only when it returns zero, a create command followed by an insert, on
 * one connection disposed by the using block. When the count is nonzero nothing is created.
 */
using System.Data.SqlServerCe;

public sealed class ExtendedSchemaCreator
{
    public ExtendedSchemaCreator()
    {
        using (SqlCeConnection conexion = new SqlCeConnection(AppSettings.ConnectionString))
        {
            conexion.Open();
            SqlCeCommand consulta = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112660584) };
            // The cast needs ExecuteScalar to return a boxed Int32; null or any other type throws.
            int total = (int)consulta.ExecuteScalar();
            if (total == 0)
            {
                // This create text is the fourteenth command that DatabaseCreator runs.
                SqlCeCommand crear = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112620171) };
                crear.ExecuteNonQuery();
                SqlCeCommand insertar = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112661449) };
                insertar.ExecuteNonQuery();
            }
        }
    }
}
