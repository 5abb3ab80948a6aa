/*
 * Runs a fixed query with the given string bound to one parameter and inspects the first cell of
 * the result. If that cell holds a value, the same command runs again as a non-query and
 * StatusMessage is set. Otherwise the connection is closed and the shared AppSettings.RecordState
 * is set to 1.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class ParameterizedRecordUpdater
{
    public string StatusMessage;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();
    public ParameterizedRecordUpdater(string IdMotor)
    {

        this.cmmd.CommandText = StringTable.vl(2112620943);
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112624933), IdMotor);

        try
        {
            this.cmmd.Connection = this.dbm.OpenConnection();
        }
        catch (Exception)
        {
            this.StatusMessage = StringTable.vl(2112626619);
        }

        DataTable datos = new DataTable();

        SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(this.cmmd);
        sqlCeDataAdapter.Fill(datos);

        // Both the empty result and the DBNull case close the connection, set RecordState to 1 and
        // leave StatusMessage unchanged from any earlier assignment.
        if (datos.Rows.Count == 0)
        {
            this.dbm.CloseConnection();
            AppSettings.RecordState = 1;
        }
        else if (DBNull.Value.Equals(datos.Rows[0][0]))
        {
            this.dbm.CloseConnection();
            AppSettings.RecordState = 1;
        }
        else
        {
            // The command text and parameter are the same ones used for Fill above.
            this.cmmd.ExecuteNonQuery();

            this.dbm.CloseConnection();
            this.StatusMessage = StringTable.vl(2112620976);
        }
    }

}
