/*
 * Each class runs one parameterised command, taken from the string table, inside its constructor
 * on a connection from ConnectionManager, then closes that connection and sets StatusMessage to a
 * fixed text. The first four bind one, one, one and four values and execute once without reading a
 * result. RecordUpserter first runs a scalar count, picks one of two command texts and messages
 * from it, then binds eight values and runs the chosen command. It turns any exception into a
 * status message and closes the connection in a finally block.
 */
using System;
using System.Data.SqlServerCe;

#pragma warning disable CA1057
internal sealed class StatusWriterByInt
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public StatusWriterByInt(int prefunitario)
    {

        cmd.CommandText = StringTable.vl(2112626453);
        // AddWithValue infers the parameter type from the argument, so this binds an int; the
        // parameter name must match a placeholder in the command text.
        cmd.Parameters.AddWithValue(StringTable.vl(2112626503), prefunitario);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        cmd.ExecuteNonQuery();

        connection.CloseConnection();
        StatusMessage = StringTable.vl(2112626514);
    }


}

internal sealed class StatusWriterByDate
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();

    public StatusWriterByDate(DateTime dth)
    {

        cmd.CommandText = StringTable.vl(2112624825);
        // The DateTime is bound with its time-of-day part, so callers wanting only a date must
        // truncate it first.
        cmd.Parameters.AddWithValue(StringTable.vl(2112624884), dth);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        cmd.ExecuteNonQuery();

        connection.CloseConnection();
        StatusMessage = StringTable.vl(2112624640);
    }

}

internal sealed class CounterStatusWriter
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();
    public CounterStatusWriter(int precvend)
    {
        cmd.CommandText = StringTable.vl(2112624569);
        cmd.Parameters.AddWithValue(StringTable.vl(2112626363), precvend);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        cmd.ExecuteNonQuery();
        connection.CloseConnection();
        StatusMessage = StringTable.vl(2112624516);
    }


}

public sealed class RecordInserter2
{
    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();
    public RecordInserter2(string tenc, string tsub, string tsubm, string tprod)
    {
        cmd.CommandText = StringTable.vl(2112623556);
        cmd.Parameters.AddWithValue(StringTable.vl(2112623419), tenc);
        cmd.Parameters.AddWithValue(StringTable.vl(2112624955), tsub);
        cmd.Parameters.AddWithValue(StringTable.vl(2112624970), tsubm);
        cmd.Parameters.AddWithValue(StringTable.vl(2112624991), tprod);

        try { cmd.Connection = connection.OpenConnection(); }
        catch { StatusMessage = StringTable.vl(2112626619); }

        cmd.ExecuteNonQuery();
        connection.CloseConnection();
        StatusMessage = StringTable.vl(2112624485);
    }

}

public sealed class RecordUpserter
{


    public string StatusMessage = null;
    ConnectionManager connection = new ConnectionManager();
    SqlCeCommand cmd = new SqlCeCommand();
    public RecordUpserter(int prefnormal, string uniqueRef, string tipoprod,
                        string latitude, string longitude, string ipucna, string mac, string runtime)
    {

        try
        {
            // The using block disposes the connection it opened when the block ends, and the
            // finally below also asks ConnectionManager to close it, so both steps run on success
            // and on failure.
            using (SqlCeConnection conn = connection.OpenConnection())
            {
                cmd.Connection = conn;

                cmd.CommandText = StringTable.vl(2112621872);
                // The count query runs before any parameter is bound. The cast to int needs the
                // scalar to come back as a 32-bit integer; any other type throws and lands in the
                // catch.
                int count = (int)cmd.ExecuteScalar();

                // A count of zero selects the first command text and its message, and any other
                // count selects the second; a count of 3, for example, takes the else branch.
                if (count == 0)
                {
                    cmd.CommandText = StringTable.vl(2112621922);
                    StatusMessage = StringTable.vl(2112621671);
                }
                else
                {
                    cmd.CommandText = StringTable.vl(2112622488);
                    StatusMessage = StringTable.vl(2112622462);
                }

                // Clearing first leaves the eight bindings below as the only parameters on the
                // reused command, whichever text was chosen.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue(StringTable.vl(2112622225), prefnormal);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622269), uniqueRef);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622281), tipoprod);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622294), latitude);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622307), longitude);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622086), ipucna);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622117), mac);
                cmd.Parameters.AddWithValue(StringTable.vl(2112622159), runtime);

                cmd.ExecuteNonQuery();
            }

        }
        catch (Exception e)
        {
            // The exception's message is appended to a fixed prefix and replaces the message set
            // in either branch above.
            StatusMessage = StringTable.vl(2112622161) + e.Message;
        }
        finally { connection.CloseConnection(); }
    }

}
