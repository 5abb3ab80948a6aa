/*
 * Updates the receipt and printing settings in Recibo and reports the outcome to the user in
 * message boxes instead of returning a result or throwing. The connection comes from
 * ConnectionManager and is disposed when the method ends, on every path including the early
 * return.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows;
using System.Windows.Controls;

public sealed class RecordUpdater
{
    public void UpdateRecord(string new_Receipt_No, string email_RFID, string email_Receipt, string print_Socket, string printer_Type)
    {
        using SqlCeConnection connection = new ConnectionManager().OpenConnection();
        try
        {
            using SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = connection;
            // There is no WHERE clause, so every row of Recibo receives the same values, and
            // rowsAffected counts all of those rows.
            cmd.CommandText = "UPDATE Recibo SET ReceiptNo = @Receipt_No, EmailRFID = @EmailRFID, EmailReceipt = @Email_Receipt, PrintSocket = @PrintSocket, PrintType = @PrintType";
            cmd.Parameters.AddWithValue("@EmailRFID", email_RFID);
            cmd.Parameters.AddWithValue("@Email_Receipt", email_Receipt);
            cmd.Parameters.AddWithValue("@PrintSocket", print_Socket);
            cmd.Parameters.AddWithValue("@PrintType", printer_Type);

            // The receipt number is checked before execution so a non-numeric value never reaches
            // the database: "42" binds as the integer 42, while "4a" shows an error and returns.
            bool isValidInt = int.TryParse(new_Receipt_No, out int myInt);
            if (isValidInt == false)
            {
               
                MessageBox.Show("Receipt No must be Numeric", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                cmd.Parameters.Add("@Receipt_No", System.Data.SqlDbType.Int).Value = myInt;
            }
            int rowsAffected = cmd.ExecuteNonQuery();
            bool updateSuccess = rowsAffected > 0;

            if (updateSuccess)
            {

                MessageBox.Show("Settings Updated", "Success", MessageBoxButton.OK, MessageBoxImage.Information);

            }
            else
            {

                MessageBox.Show("Failed to update settings", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Failed to retrieve settings: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

        }
    }
}
