/*
 * Creates a new database file from AppSettings.ConnectionString, then runs fifteen fixed commands
 * one after another on a single connection. One command object is reused by swapping its text
 * between runs. Any exception leaves the constructor at once, so the commands after it do not run
 * and the connection is left as it is.
 */
using System.Data.SqlServerCe;

public sealed class DatabaseCreator
{
    public DatabaseCreator()
    {
        SqlCeEngine motor = new SqlCeEngine(AppSettings.ConnectionString);
        // SqlCeEngine.CreateDatabase throws when the database file already exists, so this class
        // can only make a new database.
        motor.CreateDatabase();

        SqlCeConnection conexion = new SqlCeConnection(AppSettings.ConnectionString);
        conexion.Open();

        SqlCeCommand comando = new SqlCeCommand();
        comando.Connection = conexion;

        comando.CommandText = StringTable.vl(2112620814);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112620765);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621341);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621379);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621186);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621253);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621296);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621090);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112621138);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112619931);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112619999);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112619668);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112619628);
        comando.ExecuteNonQuery();
        // This is the same command text that ExtendedSchemaCreator runs as its create step.
        comando.CommandText = StringTable.vl(2112620171);
        comando.ExecuteNonQuery();
        comando.CommandText = StringTable.vl(2112618905);
        comando.ExecuteNonQuery();

        conexion.Close();
    }
}
