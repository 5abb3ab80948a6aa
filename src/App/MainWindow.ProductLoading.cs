using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace App
{
    public sealed partial class MainWindow : Window
    {
        private async Task<List<ConfigValues>> LoadItemsAsync(string FilePath, List<string> Lines)
        {
            var accepted = new List<ConfigValues>();
            var pending = new List<ConfigValues>();
            var extracted = new List<ConfigValues>();
            try
            {
                var (candidates, candidateLines) = await ReadWorkbookAsync(FilePath);
                if (candidates == null || candidates.Count == 0)
                {
                    Console.WriteLine(StringTable.vl(2112639922));
                    return accepted;
                }

                var connectionFactory = new ConnectionManager();
                using (var connection = connectionFactory.OpenConnection())
                {
                    if (connection.State != ConnectionState.Open)
                    {
                        Console.WriteLine(StringTable.vl(2112639996));
                        return accepted;
                    }

                    foreach (var current in candidates)
                    {
                        if (current == null || string.IsNullOrWhiteSpace(current.Notes()))
                        {
                            Console.WriteLine(StringTable.vl(2112639767));
                        }
                        else
                        {
                            var isMatch = RecordExists(current.Owner(), current.Notes(), connection);
                            ChangeLabel.Text = StringTable.vl(2112639580);
                            if (isMatch)
                            {
                                accepted.Add(current);
                            }
                            else
                            {
                                pending.Add(current);
                            }
                        }
                    }
                }

                if (!CollectionUtil.HasItems(pending))
                {
                    Console.WriteLine(StringTable.vl(2112639792));
                    await LoadProductsAsync(Lines);
                    ChangeLabel.Text = string.Empty;
                    return accepted;
                }

                extracted = LookupManyAsync(pending);
                accepted.AddRange(extracted);
                pending = pending.Except(extracted).ToList();
                if (!CollectionUtil.HasItems(pending))
                {
                    Console.WriteLine(StringTable.vl(2112639611));
                    await LoadProductsAsync(Lines);
                    return accepted;
                }

                if (CollectionUtil.HasItems(pending))
                {
                    await SaveAllProductsAsync(pending);
                    pending.Clear();
                }

                if (!CollectionUtil.HasItems(pending))
                {
                    Console.WriteLine(StringTable.vl(2112639680));
                    await LoadProductsAsync(Lines);
                }
            }
            catch (Exception Error)
            {
                Console.WriteLine(StringTable.vl(2112639519) + Error.Message);
                Console.WriteLine(StringTable.vl(2112639539) + Error.StackTrace);
                await Dispatcher.InvokeAsync(new Action(() =>
                {
                    // Show an error message on the UI thread
                    MessageBox.Show(Error.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }

            ChangeLabel.Text = string.Empty;
            return accepted;
        }

        private async Task SaveAllProductsAsync(List<ConfigValues> Items)
        {
            try
            {
                if (Items == null || !CollectionUtil.HasItems(Items))
                {
                    Console.WriteLine(StringTable.vl(2112638020));
                    return;
                }

                Items = Items.Where(entry => entry != null).Distinct().ToList();
                if (!CollectionUtil.HasItems(Items))
                {
                    Console.WriteLine(StringTable.vl(2112638068));
                    return;
                }

                ResetChoices();

                // Create or open the text file for appending and writing the scanned updates
                var outputFile = new FileInfo(AppSettings.BackupFolderName + StringTable.vl(2112638883));
                // If the file does not exist, create it
                if (!outputFile.Exists)
                {
                    using (var newFileWriter = new StreamWriter(AppSettings.BackupFolderName + StringTable.vl(2112638883), true, Encoding.Default))
                    {
                    }
                }
                // Open the file for writing or appending
                using (var writer = new StreamWriter(AppSettings.BackupFolderName + StringTable.vl(2112638883), true, Encoding.Default))
                {
                    var hasPending = true;
                    for (var index = 0; index < Items.Count; index++)
                    {
                        var item = Items[index];
                        if (string.IsNullOrWhiteSpace(item.Tag()) || item.Price() <= decimal.Zero) continue;

                        if (item.Quantity() == 0 && item.Copies() == 0 && item.Discount() == decimal.Zero &&
                            item.Price() > decimal.Zero)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638912),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() == 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero && FlagCheckC.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638944),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(),
                                item.Discount()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() == 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero && FlagCheckD.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638748),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(),
                                item.Discount()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero && ExtraCheckA.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638776),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(), item.Quantity(),
                                item.Discount()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero && ExtraCheckB.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638800),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(), item.Quantity(),
                                item.Discount()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero && ExtraCheckC.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638600),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(), item.Quantity(),
                                item.Discount()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() > 0 && item.Discount() == decimal.Zero)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638624),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(), item.Quantity(),
                                item.Copies()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() == decimal.Zero && LastCheckA.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638680),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Quantity(),
                                item.Price()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() == decimal.Zero && LastCheckB.IsChecked == true)
                        {
                            writer.WriteLine(string.Format(StringTable.vl(2112638708),
                                item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                item.Price(),
                                item.Quantity()
                            ));
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() == 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero && AppSettings.ProfileNote == string.Empty)
                        {
                            ModeCanvas.Visibility = Visibility.Visible;
                            CopiesRadio1.Visibility = Visibility.Visible;
                            CopiesRadio2.Visibility = Visibility.Visible;
                            CopiesLabel.Text = item.Tag() + StringTable.vl(2112633797) + item.Reference() + StringTable.vl(2112633797) + item.Comment();
                            ModeCanvas.UpdateLayout();
                            CopiesLabel.UpdateLayout();

                            await SaveProductAsync(item);

                            if (hasPending)
                            {
                                writer.WriteLine(AppSettings.ProfileNote + string.Format(StringTable.vl(2112638480),
                                    item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                    string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                    item.Price(),
                                    item.Discount()
                                ));
                                AppSettings.ProfileNote = string.Empty;
                                ResetChoices();
                            }
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() == decimal.Zero &&
                                 LastCheckA.IsChecked == false && LastCheckB.IsChecked == false &&
                                 AppSettings.ProfileNote == string.Empty)
                        {
                            ModeCanvas.Visibility = Visibility.Visible;
                            CopiesRadio6.Visibility = Visibility.Visible;
                            CopiesRadio7.Visibility = Visibility.Visible;
                            CopiesLabel.Text = item.Tag().ToString() + StringTable.vl(2112633797) + item.Reference().ToString() + item.Comment().ToString();
                            ModeCanvas.UpdateLayout();
                            CopiesLabel.UpdateLayout();

                            await SaveProductAsync(item);

                            if (hasPending)
                            {
                                if (AppSettings.ProfileNote == StringTable.vl(2112638515))
                                {
                                    writer.WriteLine(AppSettings.ProfileNote + string.Format(StringTable.vl(2112638480),
                                        item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                        string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                        item.Price(),
                                        item.Quantity()
                                    ));
                                    AppSettings.ProfileNote = string.Empty;
                                    ResetChoices();
                                }

                                if (AppSettings.ProfileNote == StringTable.vl(2112638539))
                                {
                                    writer.WriteLine(AppSettings.ProfileNote + string.Format(StringTable.vl(2112638480),
                                        item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                        string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                        item.Quantity(),
                                        item.Price()
                                    ));
                                    AppSettings.ProfileNote = string.Empty;
                                    ResetChoices();
                                }
                            }
                        }
                        else if (item.Price() > decimal.Zero && item.Quantity() > 0 &&
                                 item.Copies() == 0 && item.Discount() > decimal.Zero &&
                                 ExtraCheckA.IsChecked == false && ExtraCheckC.IsChecked == false &&
                                 ExtraCheckB.IsChecked == false && AppSettings.ProfileNote == string.Empty)
                        {
                            ModeCanvas.Visibility = Visibility.Visible;
                            CopiesRadio4.Visibility = Visibility.Visible;
                            CopiesRadio5.Visibility = Visibility.Visible;
                            CopiesRadio3.Visibility = Visibility.Visible;
                            CopiesLabel.Text = item.Tag() + StringTable.vl(2112633797) + item.Reference() + StringTable.vl(2112633797) + item.Comment();
                            ModeCanvas.UpdateLayout();
                            CopiesLabel.UpdateLayout();

                            await SaveProductAsync(item);

                            if (hasPending)
                            {
                                writer.WriteLine(AppSettings.ProfileNote + string.Format(StringTable.vl(2112638531),
                                    item.Owner(), item.Tag(), item.Reference(), item.Comment(),
                                    string.IsNullOrEmpty(item.Footer()) ? string.Empty : item.Footer(),
                                    item.Price(), item.Quantity(),
                                    item.Discount()
                                ));
                                AppSettings.ProfileNote = string.Empty;
                                ResetChoices();
                            }
                        }

                        item = null;
                    }
                }

                Console.WriteLine(StringTable.vl(2112638586));
                // Set the fileInfo object to null
                outputFile = null;
            }
            catch (Exception lastError)
            {
                // If an exception occurs, print the error message
                Console.WriteLine(StringTable.vl(2112637374) + lastError.Message);
                throw;
            }
        }

        private IEnumerable<List<T>> ChunkList<T>(List<T> Source, int ChunkSize)
        {
            for (var offset = 0; offset < Source.Count; offset += ChunkSize)
            {
                yield return Source.GetRange(offset, Math.Min(ChunkSize, Source.Count - offset));
            }
        }

        public static class EncryptedFileReader
        {
            public static List<string> ReadEncryptedLines(
                string filePath, string password)
            {
                // Create a FileStream to read the exported encrypted file
                using (var fileStream =
                       new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Read the salt from the beginning of the file
                    var salt = new byte[8];
                    fileStream.Read(salt, 0, salt.Length);

                    // Initialize the Aes object for decryption and set properties
                    using (var aes = Aes.Create())
                    {
                        aes.Padding = PaddingMode.PKCS7; // Set padding mode to PKCS7
                        aes.Mode = CipherMode.CBC; // Set cipher mode to CBC

                        // Derive the key using Rfc2898DeriveBytes with the same password and salt
                        var keyDerivation = new Rfc2898DeriveBytes(password, salt, 10000);
                        aes.Key = keyDerivation.GetBytes(32); // Derive the key

                        // Derive the IV from the same password and salt
                        aes.IV = keyDerivation.GetBytes(16);

                        // Create a CryptoStream to decrypt the encrypted text
                        using (var cryptoStream = new CryptoStream(fileStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                        {
                            // Create a StreamReader to read the decrypted text from the stream
                            using (var reader = new StreamReader(cryptoStream, Encoding.Default))
                            {
                                // Prepare the list for storing the lines
                                var lines = new List<string>();

                                // Read the decrypted text from the stream
                                while (!reader.EndOfStream)
                                {
                                    // Read a line from the decrypted text
                                    var line = reader.ReadLine();

                                    // Add the decrypted text to the list
                                    lines.Add(line);
                                }

                                return lines;
                            }
                        }
                    }
                }
            }
        }
    }
}
