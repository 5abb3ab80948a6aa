/*
 * Loads a key from a fixed query into AppSettings.CurrentUserKey, using the first row's named
 * column or a fixed table string when the query returns no rows. The outcome is recorded as text
 * that GetStatusMessage returns.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class SettingsReader
{
    private string statusMessage;
    ConnectionManager dbm = new ConnectionManager();

    public SettingsReader()
    {
        string consulta = StringTable.vl(2112625524);
        DataTable datos = new DataTable();

        try
        {
            try
            {
                using (SqlCeCommand comando = new SqlCeCommand(consulta, this.dbm.OpenConnection()))
                {
                    SqlCeDataAdapter adaptador = new SqlCeDataAdapter(comando);
                    adaptador.Fill(datos);
                }

                if (datos.Rows.Count > 0)
                {
                    // Only the first row counts; a missing column throws and is caught below,
                    // leaving CurrentUserKey unchanged.
                    AppSettings.CurrentUserKey = datos.Rows[0][StringTable.vl(2112625340)].ToString();
                    this.SetStatusMessage(StringTable.vl(2112625331));
                }
                else
                {
                    AppSettings.CurrentUserKey = StringTable.vl(2112625959);
                    this.SetStatusMessage(StringTable.vl(2112625385));
                }
            }
            catch (Exception ex)
            {
                // The exception is not thrown again; callers learn of it only through
                // GetStatusMessage.
                this.SetStatusMessage(StringTable.vl(2112625167) + ex.Message);
            }
        }
        finally
        {
            // The finally block runs on every path, so the connection that the command left open
            // is closed even after an error.
            this.dbm.CloseConnection();
        }
    }

    public string GetStatusMessage()
    {
        return this.statusMessage;
    }

    private void SetStatusMessage(string mensaje)
    {
        this.statusMessage = mensaje;
    }
}
