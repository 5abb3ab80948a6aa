/*
 * Runs a count query and, only when it returns zero, a create command followed by an insert, all
 * on one connection that the using block disposes. A later run that sees a nonzero count changes
 * nothing.
 */
using System.Data.SqlServerCe;

public sealed class CoreSchemaCreator
{
    public CoreSchemaCreator()
    {
        using (SqlCeConnection conexion = new SqlCeConnection(AppSettings.ConnectionString))
        {
            conexion.Open();
            SqlCeCommand consulta = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112660876) };
            // The cast needs ExecuteScalar to return a boxed Int32; null or any other type throws.
            int total = (int)consulta.ExecuteScalar();
            if (total == 0)
            {
                SqlCeCommand crear = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112660947) };
                crear.ExecuteNonQuery();
                SqlCeCommand insertar = new SqlCeCommand { Connection = conexion, CommandText = StringTable.vl(2112660697) };
                insertar.ExecuteNonQuery();
            }
        }
    }
}
