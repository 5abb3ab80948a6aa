/*
 * Runs one parameterised lookup against the local database inside the constructor and stores the
 * code it finds in AppSettings.FoundItemCode. When no row or only a null cell comes back, it
 * resets that field to its starting value.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

public sealed class DefaultValueLoader
{
    public string ResultMessage;
    ConnectionManager dbm = new ConnectionManager();
    SqlCeCommand cmmd = new SqlCeCommand();

    public DefaultValueLoader(string valor)
    {
        this.cmmd.CommandText = StringTable.vl(2112625548);
        this.cmmd.Parameters.AddWithValue(StringTable.vl(2112625589), valor);

        try
        {
            this.cmmd.Connection = this.dbm.OpenConnection();
        }
        catch (Exception)
        {
            // ResultMessage is set only here and on the success path; it stays null when the
            // lookup finds nothing.
            this.ResultMessage = StringTable.vl(2112626619);
        }

        DataTable datos = new DataTable();
        SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(this.cmmd);
        sqlCeDataAdapter.Fill(datos);

        if (datos.Rows.Count == 0)
        {
            this.dbm.CloseConnection();
            AppSettings.FoundItemCode = StringTable.vl(2112625959);
        }
        else if (DBNull.Value.Equals(datos.Rows[0][0]))
        {
            this.dbm.CloseConnection();
            AppSettings.FoundItemCode = StringTable.vl(2112625959);
        }
        else
        {
            // Each row overwrites the field, so with rows A then B the stored code ends as B.
            foreach (DataRow fila in datos.Rows)
            {
                AppSettings.FoundItemCode = fila[0].ToString();
            }

            this.cmmd.ExecuteNonQuery();
            this.dbm.CloseConnection();
            this.ResultMessage = StringTable.vl(2112624721);
        }
    }
}
