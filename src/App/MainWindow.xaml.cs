using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ExcelDataReader;

namespace App
{
    public sealed partial class MainWindow : Window
    {
        private string FileName;
        private string FileName2 = StringTable.vl(2112638883);
        private List<string> UploadedNames = new List<string>();
        private List<string> Entries = new List<string>();
        private int currentMode;
        private int LastMode;

        public MainWindow()
        {
            InitializeComponent();
        }

        // Sheet: code, description, brand, size, price, offer, quantity, copies, footer (the first row is the header).
        private Task<(List<ConfigValues>, List<string>)> ReadWorkbookAsync(string path)
        {
            return Task.Run(() =>
            {
                var items = new List<ConfigValues>();
                var lines = new List<string>();
                using (var stream = File.Open(path, FileMode.Open, FileAccess.Read))
                using (var reader = ExcelReaderFactory.CreateReader(stream))
                {
                    reader.Read();
                    while (reader.Read())
                    {
                        string code = Convert.ToString(reader.GetValue(0)).Trim();
                        var item = CreateProduct(code, null, Convert.ToString(reader.GetValue(8)));
                        item.Tag(Convert.ToString(reader.GetValue(1)).Trim());
                        item.Reference(Convert.ToString(reader.GetValue(2)).Trim());
                        item.Comment(Convert.ToString(reader.GetValue(3)).Trim());
                        item.Price(Convert.ToDecimal(reader.GetValue(4) ?? 0));
                        item.Discount(Convert.ToDecimal(reader.GetValue(5) ?? 0));
                        item.Quantity(Convert.ToInt32(reader.GetValue(6) ?? 0));
                        item.Copies(Convert.ToInt32(reader.GetValue(7) ?? 0));
                        item.Notes((item.Tag() + StringTable.vl(2112633797) + item.Reference() + StringTable.vl(2112633797) + item.Comment()).Trim());
                        items.Add(item);
                        lines.Add(string.Join("|", code, code, item.Tag(), item.Reference(), item.Comment()));
                    }
                }
                return (items, lines);
            });
        }

        private MemoryStream ExportWorkbook(string path)
        {
            return new MemoryStream(File.ReadAllBytes(path));
        }

        private bool RecordExists(string code, string notes, SqlCeConnection conn)
        {
            using (var checkCmd = new SqlCeCommand(StringTable.vl(2112666578), conn))
            {
                checkCmd.Parameters.AddWithValue(StringTable.vl(2112634381), !string.IsNullOrEmpty(code) ? (object)code : DBNull.Value);
                checkCmd.Parameters.AddWithValue(StringTable.vl(2112638280), notes);
                return Convert.ToInt32(checkCmd.ExecuteScalar()) > 0;
            }
        }

        private List<ConfigValues> LookupManyAsync(List<ConfigValues> items)
        {
            return items.Where(item => (LoadProductFromFile(item.Owner(), item.Notes()) ?? LoadProductFromEncryptedFile(item.Owner(), item.Notes())) != null).ToList();
        }

        private async Task LoadProductsAsync(List<string> lines)
        {
            EnsureTableExists();
            var lookup = new Dictionary<string, ConfigValues>();
            foreach (string line in lines)
            {
                string code = line.Split('|')[0];
                lookup[code] = CreateProduct(code, string.Empty, string.Empty);
            }
            await Task.Run(() => ImportProductLines(string.Join("\n", lines), lookup));
        }

        // Waits for the offer choice (CopiesRadio1-7): the line prefix goes in AppSettings.ProfileNote.
        private async Task SaveProductAsync(ConfigValues item)
        {
            RadioButton[] choices = { CopiesRadio1, CopiesRadio2, CopiesRadio3, CopiesRadio4, CopiesRadio5, CopiesRadio6, CopiesRadio7 };
            RadioButton chosen;
            while ((chosen = choices.FirstOrDefault(choice => choice.IsChecked == true)) == null)
            {
                await Task.Delay(100);
            }
            AppSettings.ProfileNote = (string)chosen.Tag;
            ModeCanvas.Visibility = Visibility.Hidden;
        }

        private void LookupRecord()
        {
            string code = InputBox.Text.Trim();
            // A miss clears the boxes (an empty product), so that SaveEntry asks for the code.
            ConfigValues product = FindProduct(code, null) ?? LoadProductFromFile(code, null) ?? LoadProductFromEncryptedFile(code, null) ?? new ConfigValues();
            FirstInput.Text = product.Owner();
            CodeBox.Text = product.Tag();
            MonthBox.Text = product.Reference();
            EmailBox.Text = product.Comment();
        }

        private string FormatTitle(string text)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        private void SetupInputBox()
        {
            DetailBox14.KeyDown += OnMaximumKeyDown;
            DetailBox14.Focus();
        }

        private void RefreshView()
        {
            ShowStatusAnimation(this, null);
        }

        private void HideOverlay(object sender, EventArgs e)
        {
            ConfigLinkLabelH.Visibility = Visibility.Visible;
        }

        private void OpenRecordWindow(object sender, RoutedEventArgs e)
        {
            new RecordWindow().Show();
        }

        private ConfigValues LoadProductByCode(string code)
        {
            if (string.IsNullOrEmpty(code)) return null;

            ConnectionHolder holder = new ConnectionHolder();
            using (SqlCeConnection conn = holder.GetOpenConnection())
            {
                string determinatorQuery = StringTable.vl(2112666725);
                using (SqlCeCommand cmd = new SqlCeCommand(determinatorQuery, conn))
                {
                    cmd.Parameters.AddWithValue(StringTable.vl(2112634381), code);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            var result = new ConfigValues();
                            result.Owner(reader[StringTable.vl(2112645034)].ToString());
                            result.Tag(reader[StringTable.vl(2112645047)].ToString());
                            result.Reference(reader[StringTable.vl(2112645061)].ToString());
                            result.Comment(reader[StringTable.vl(2112645081)].ToString());
                            result.Label(reader[StringTable.vl(2112645047)].ToString() + StringTable.vl(2112633797)
                                         + reader[StringTable.vl(2112645061)].ToString() + StringTable.vl(2112633797)
                                         + reader[StringTable.vl(2112645081)].ToString());
                            result.IsEnabled(true);
                            return result;
                        }
                    }
                }
            }

            return null;
        }


        private ConfigValues FindProduct(string code, string labelText)
        {
            ConnectionHolder holder = new ConnectionHolder();
            using (SqlCeConnection conn = holder.GetOpenConnection())
            {
                if (conn.State != ConnectionState.Open)
                {
                    Console.WriteLine(StringTable.vl(2112667596));
                    return null;
                }

                try
                {
                    if (!string.IsNullOrEmpty(code))
                    {
                        string queryByCode = StringTable.vl(2112667647);
                        using (var cmd = new SqlCeCommand(queryByCode, conn))
                        {
                            cmd.Parameters.AddWithValue(StringTable.vl(2112634381), code.ToUpper());
                            using (var reader = cmd.ExecuteReader())
                            {
                                if (reader != null && reader.Read())
                                {
                                    var result = new ConfigValues();
                                    result.Owner(reader[StringTable.vl(2112645034)].ToString());
                                    result.Tag(reader[StringTable.vl(2112645047)].ToString());
                                    result.Reference(reader[StringTable.vl(2112645061)].ToString());
                                    result.Comment(reader[StringTable.vl(2112645081)].ToString());
                                    result.Label(string.Format(StringTable.vl(2112667485), reader[StringTable.vl(2112645047)], reader[StringTable.vl(2112645061)], reader[StringTable.vl(2112645081)]).Trim());
                                    result.IsEnabled(true);
                                    return result;
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(labelText))
                    {
                        string trimmedInput = labelText.Trim();
                        string queryByLabel = StringTable.vl(2112667503);
                        using (var cmd = new SqlCeCommand(queryByLabel, conn))
                        {
                            cmd.Parameters.AddWithValue(StringTable.vl(2112638280), trimmedInput);
                            using (var reader = cmd.ExecuteReader())
                            {
                                if (reader != null && reader.Read())
                                {
                                    var result = new ConfigValues();
                                    result.Owner(reader[StringTable.vl(2112645034)].ToString());
                                    result.Tag(reader[StringTable.vl(2112645047)].ToString());
                                    result.Reference(reader[StringTable.vl(2112645061)].ToString());
                                    result.Comment(reader[StringTable.vl(2112645081)].ToString());
                                    result.Label(string.Format(StringTable.vl(2112667485), reader[StringTable.vl(2112645047)], reader[StringTable.vl(2112645061)], reader[StringTable.vl(2112645081)]).Trim());
                                    result.Notes(labelText);
                                    result.IsEnabled(true);
                                    return result;
                                }
                            }
                        }
                    }
                }
                catch (SqlCeException ex)
                {
                    Console.WriteLine(StringTable.vl(2112667191) + ex.Message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(StringTable.vl(2112667261) + ex.Message);
                }
            }

            return null;
        }

        private ConfigValues LoadProductFromFile(string code, string labelText)
        {
            try
            {
                string pathDisc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string pathTherapeuticEnc = Path.Combine(pathDisc, AppSettings.TempFolderName, StringTable.vl(2112632363));

                if (!File.Exists(pathTherapeuticEnc))
                {
                    Console.WriteLine(StringTable.vl(2112666006) + pathTherapeuticEnc);
                    return null;
                }

                string[] lines = File.ReadAllLines(pathTherapeuticEnc);

                foreach (string line in lines)
                {
                    string[] parts = line.Split('|');
                    if (parts.Length < 4) continue;

                    string determinator = parts[0].Trim();
                    string description = parts[1].Trim();
                    string mfg = parts[2].Trim();
                    string fgh = parts[3].Trim();

                    if (!string.IsNullOrEmpty(code)
                        && determinator.Equals(code, StringComparison.OrdinalIgnoreCase))
                    {
                        var result = new ConfigValues();
                        result.Owner(determinator);
                        result.Tag(description);
                        result.Reference(mfg);
                        result.Comment(fgh);
                        result.Label((description + StringTable.vl(2112633797) + mfg + StringTable.vl(2112633797) + fgh).Trim());
                        result.IsEnabled(true);
                        return result;
                    }
                    if (!string.IsNullOrEmpty(labelText))
                    {
                        string combined = (description + StringTable.vl(2112633797) + mfg + StringTable.vl(2112633797) + fgh).Trim();
                        if (combined.Equals(labelText.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            var result = new ConfigValues();
                            result.Owner(determinator);
                            result.Tag(description);
                            result.Reference(mfg);
                            result.Comment(fgh);
                            result.Label(combined);
                            result.Notes(labelText);
                            result.IsEnabled(true);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.vl(2112666058) + ex.Message);
            }

            return null;
        }

        private ConfigValues LoadProductFromEncryptedFile(string code, string labelText)
        {
            try
            {
                string pathTherapeuticRef = AppSettings.TempFolderName;
                string pathTherapeuticEnc = Path.Combine(pathTherapeuticRef, StringTable.vl(2112632363));

                if (!File.Exists(pathTherapeuticEnc))
                {
                    Console.WriteLine(StringTable.vl(2112666088) + pathTherapeuticEnc);
                    return null;
                }

                string decryptedData = DecryptFileContents(pathTherapeuticEnc, StringTable.vl(2112632379));
                if (string.IsNullOrEmpty(decryptedData))
                {
                    Console.WriteLine(StringTable.vl(2112665885));
                    return null;
                }
                var lines = decryptedData.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var line in lines)
                {
                    var parts = line.Split('|');
                    if (parts.Length < 4) continue;

                    string determinator = parts[0].Trim();
                    string description = parts[1].Trim();
                    string mfg = parts[2].Trim();
                    string fgh = parts[3].Trim();
                    if (!string.IsNullOrEmpty(code))
                    {
                        bool isMatch = determinator.Equals(code, StringComparison.OrdinalIgnoreCase);

                        if (isMatch)
                        {
                            var result = new ConfigValues();
                            result.Owner(determinator);
                            result.Tag(description);
                            result.Reference(mfg);
                            result.Comment(fgh);
                            result.Label((description + StringTable.vl(2112633797) + mfg + StringTable.vl(2112633797) + fgh).Trim());
                            result.IsEnabled(true);
                            return result;
                        }
                    }

                    if (!string.IsNullOrEmpty(labelText))
                    {
                        string combined = (description + StringTable.vl(2112633797) + mfg + StringTable.vl(2112633797) + fgh).Trim();

                        if (combined.Equals(labelText.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            var result = new ConfigValues();
                            result.Owner(determinator);
                            result.Tag(description);
                            result.Reference(mfg);
                            result.Comment(fgh);
                            result.Label(combined);
                            result.Notes(labelText);
                            result.IsEnabled(true);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.vl(2112665911) + ex.Message);
            }

            return null;
        }

        private string DecryptFileContents(string filePath, string password)
        {
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] salt = new byte[8];
                int bytesRead = fileStream.Read(salt, 0, salt.Length);
                if (bytesRead != salt.Length)
                    throw new Exception(StringTable.vl(2112665962));

                using (var aes = Aes.Create())
                {
                    aes.Padding = PaddingMode.PKCS7;
                    aes.Mode = CipherMode.CBC;

                    var keyDerivation = new Rfc2898DeriveBytes(password, salt, 10000);
                    aes.Key = keyDerivation.GetBytes(32);
                    aes.IV = keyDerivation.GetBytes(16);

                    using (var cryptoStream = new CryptoStream(fileStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (var memoryStream = new MemoryStream())
                    {
                        cryptoStream.CopyTo(memoryStream);

                        byte[] decryptedBytes = memoryStream.ToArray();
                        return Encoding.Default.GetString(decryptedBytes);
                    }
                }
            }
        }

        private void ImportProductLines(string content, Dictionary<string, ConfigValues> txtDataLookup)
        {
            try
            {
                string[] rows = content.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string row in rows)
                {
                    Console.WriteLine(StringTable.vl(2112665752) + row);
                    string[] columns = row.Split('|');
                    // Wir brauchen mindestens 5 Spalten (Index 0..4).
                    if (columns.Length < 5 || string.IsNullOrWhiteSpace(columns[0]) || string.IsNullOrWhiteSpace(columns[2]))
                    {
                        Console.WriteLine(StringTable.vl(2112665782) + row);
                        continue;
                    }
                    string determinator = columns[0].Trim();
                    string description = columns[1].Trim();
                    string mfg = columns[2].Trim();
                    string fgh = columns[3].Trim();
                    string validated = columns[4].Trim();

                    if (!txtDataLookup.TryGetValue(determinator, out var txtData))
                    {
                        // Debug-Ausgabe: Determinator nicht im Lookup vorhanden.
                        Console.WriteLine(StringTable.vl(2112665854) + determinator + StringTable.vl(2112665842));
                        continue;
                    }

                    // Setzt zusätzliche Felder im Lookup, basierend auf den eingelesenen Spalten.
                    txtData.Owner(string.IsNullOrWhiteSpace(description) ? null : description);
                    txtData.Tag(mfg);
                    txtData.Reference(fgh);
                    txtData.Comment(validated);

                    if (string.IsNullOrWhiteSpace(txtData.Notes()))
                    {
                        txtData.Notes((mfg + StringTable.vl(2112633797) + fgh + StringTable.vl(2112633797) + validated).Trim());
                    }

                    SaveProduct(txtData);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.vl(2112665636) + ex.Message);
                throw;
            }
        }

        private void SaveProduct(ConfigValues barcodeData)
        {
            if (barcodeData == null)
            {
                Console.WriteLine(StringTable.vl(2112665694));
                return;
            }

            if (string.IsNullOrWhiteSpace(barcodeData.Notes()))
            {
                Console.WriteLine(StringTable.vl(2112665723) + (barcodeData.Owner() ?? StringTable.vl(2112666556)));
                barcodeData.Notes(!string.IsNullOrWhiteSpace(barcodeData.Label())
                                   ? barcodeData.Label()
                                   : StringTable.vl(2112666550));
            }

            ConnectionManager manager = new ConnectionManager();

            using (var conn = manager.OpenConnection())
            {
                try
                {
                    bool recordExists = RecordExists(barcodeData.Owner(), barcodeData.Notes(), conn);

                    if (!recordExists)
                    {
                        using (var insertCmd = new SqlCeCommand(StringTable.vl(2112638297), conn))
                        {
                            insertCmd.Parameters.AddWithValue(StringTable.vl(2112634381), !string.IsNullOrEmpty(barcodeData.Owner()) ? (object)barcodeData.Owner() : DBNull.Value);
                            insertCmd.Parameters.AddWithValue(StringTable.vl(2112624955), barcodeData.Tag() ?? string.Empty);
                            insertCmd.Parameters.AddWithValue(StringTable.vl(2112624970), barcodeData.Reference() ?? string.Empty);
                            insertCmd.Parameters.AddWithValue(StringTable.vl(2112624991), barcodeData.Comment() ?? StringTable.vl(2112643209));
                            insertCmd.Parameters.AddWithValue(StringTable.vl(2112638280), barcodeData.Notes());

                            insertCmd.ExecuteNonQuery();
                            Console.WriteLine(StringTable.vl(2112666431) + barcodeData.Notes());
                        }
                    }
                    else
                    {
                        Console.WriteLine(StringTable.vl(2112666452) + barcodeData.Notes());
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(StringTable.vl(2112666487) + ex.Message);
                    throw;
                }
            }
        }

        private ConfigValues CreateProduct(string code, string notes, string footer)
        {
            var result = new ConfigValues();
            result.Owner(code);
            result.Notes(notes);
            result.Footer(footer);
            return result;
        }

        private void ResetChoices()
        {
            CopiesRadio1.IsChecked = false;
            CopiesRadio2.IsChecked = false;
            CopiesRadio3.IsChecked = false;
            CopiesRadio4.IsChecked = false;
            CopiesRadio5.IsChecked = false;
            CopiesRadio6.IsChecked = false;
            CopiesRadio7.IsChecked = false;
            CopiesRadio1.Visibility = Visibility.Collapsed;
            CopiesRadio2.Visibility = Visibility.Collapsed;
            CopiesRadio3.Visibility = Visibility.Collapsed;
            CopiesRadio4.Visibility = Visibility.Collapsed;
            CopiesRadio5.Visibility = Visibility.Collapsed;
            CopiesRadio6.Visibility = Visibility.Collapsed;
            CopiesRadio7.Visibility = Visibility.Collapsed;
        }

        private ConfigValues FindProductInDatabase(string code)
        {
            if (string.IsNullOrWhiteSpace(code)) return null;

            try
            {
                string query = StringTable.vl(2112666280);
                using (SqlCeConnection conn = new SqlCeConnection(AppSettings.ConnectionString))
                using (SqlCeCommand cmd = new SqlCeCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue(StringTable.vl(2112634381), code);
                    conn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            var result = new ConfigValues();
                            result.Owner(reader[StringTable.vl(2112645034)].ToString());
                            result.Tag(reader[StringTable.vl(2112645047)].ToString());
                            result.Reference(reader[StringTable.vl(2112645061)].ToString());
                            result.Comment(reader[StringTable.vl(2112645081)].ToString());
                            result.Notes(reader[StringTable.vl(2112640897)].ToString());
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.vl(2112666122) + ex.Message);
            }

            return null;
        }

        private ConfigValues FindProductInDatabaseSafe(string notes)
        {
            if (string.IsNullOrWhiteSpace(notes)) return null;

            try
            {
                string query = StringTable.vl(2112666173);
                using (SqlCeConnection conn = new SqlCeConnection(AppSettings.ConnectionString))
                using (SqlCeCommand cmd = new SqlCeCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue(StringTable.vl(2112638280), notes);
                    conn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            var result = new ConfigValues();
                            result.Owner(reader[StringTable.vl(2112645034)]?.ToString());
                            result.Tag(reader[StringTable.vl(2112645047)]?.ToString());
                            result.Reference(reader[StringTable.vl(2112645061)]?.ToString());
                            result.Comment(reader[StringTable.vl(2112645081)]?.ToString());
                            result.Notes(reader[StringTable.vl(2112640897)]?.ToString());
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.vl(2112664981) + ex.Message);
            }

            return null;
        }

        private void EnsureTableExists()
        {
            ConnectionManager manager = new ConnectionManager();
            using (var conn = manager.OpenConnection())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                string tableName = StringTable.vl(2112665049);
                var schemaTable = conn.GetSchema(StringTable.vl(2112665035), new string[] { null, null, tableName, null }); // Tabellenstruktur abfragen
                bool tableExists = schemaTable.Rows.Cast<DataRow>().Any(row =>
                    row["TABLE_NAME"].ToString() == tableName); // Prüfen, ob Tabelle existiert

                if (!tableExists)
                {
                    using (var createCmd = new SqlCeCommand(StringTable.vl(2112665064), conn))
                    {
                        createCmd.ExecuteNonQuery();
                        Console.WriteLine(StringTable.vl(2112664876));
                    }
                }
            }
        }

        private void EnableDefaultMode(object sender, RoutedEventArgs e)
        {
            new StatusWriterByInt(1);
            var reader = new ScalarIntReader();
            AppSettings.SaveCount = reader.ReadIntValue();
            if (AppSettings.SaveCount == 1)
            {
                DefaultModeCheckBox.IsChecked = true;
            }
        }

        private void DisableDefaultMode(object sender, RoutedEventArgs e)
        {
            new StatusWriterByInt(0);
            var reader = new ScalarIntReader();
            AppSettings.SaveCount = reader.ReadIntValue();
            if (AppSettings.SaveCount == 0)
            {
                DefaultModeCheckBox.IsChecked = false;
            }
        }

        private void ShowStatusAnimation(object sender, RoutedEventArgs e)
        {
            Canvas.SetTop(LastCanvas, -18);
            Storyboard sb = FindResource(StringTable.vl(2112644974)) as Storyboard;
            if (sb != null)
            {
                sb.Completed -= HideOverlay;
                sb.Completed += HideOverlay;
                sb.Begin();
                ConfigLinkLabelH.Visibility = Visibility.Hidden;
            }
        }

        private void OnSelectorOneChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (SelectorOne.SelectedItem != null)
            {
                ComboBoxItem selectedItem = SelectorOne.SelectedItem as ComboBoxItem;
                AppSettings.ProfileName = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfileName = null;
            }
        }

        private void OnSelectorTwoChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (RegionCombo.SelectedItem != null)
            {
                ComboBoxItem selectedItem = RegionCombo.SelectedItem as ComboBoxItem;
                AppSettings.ProfileEmail = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfileEmail = null;
            }
        }

        private void OnSelectorThreeChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (SelectorThree.SelectedItem != null)
            {
                ComboBoxItem selectedItem = SelectorThree.SelectedItem as ComboBoxItem;
                AppSettings.ProfilePhone = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfilePhone = null;
            }

        }

        private void OnSelectorFourChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (CurrencyCombo.SelectedItem != null)
            {
                ComboBoxItem selectedItem = CurrencyCombo.SelectedItem as ComboBoxItem;
                AppSettings.ProfileAddress = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfileAddress = null;
            }
        }

        private void OnSelectorFiveChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (LanguageCombo.SelectedItem != null)
            {
                ComboBoxItem selectedItem = LanguageCombo.SelectedItem as ComboBoxItem;
                AppSettings.ProfileCity = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfileCity = null;
            }
        }

        private void OnSelectorSixChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (RoundingCombo.SelectedItem != null)
            {
                ComboBoxItem selectedItem = RoundingCombo.SelectedItem as ComboBoxItem;
                AppSettings.ProfileCountry = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfileCountry = null;
            }
        }

        private void OnSelectorSevenChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (SelectorSeven.SelectedItem != null)
            {
                ComboBoxItem selectedItem = SelectorSeven.SelectedItem as ComboBoxItem;
                AppSettings.ProfileZipCode = selectedItem.Content.ToString();
            }
            else
            {
                AppSettings.ProfileZipCode = null;
            }
        }
    }
}
