using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace App
{
    public sealed partial class MainWindow : Window
    {
        private async void OnOpenFileClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    Filter = StringTable.vl(2112639470),
                    Title = StringTable.vl(2112639285)
                };
                bool? dialogResult = dialog.ShowDialog();
                if (dialogResult == true)
                {
                    string selectedPath = dialog.FileName;
                    FileName = Path.GetFileNameWithoutExtension(selectedPath);
                    TenderBox.Visibility = System.Windows.Visibility.Visible;
                    TenderBox.Text = selectedPath;
                    if (UploadedNames.Contains(FileName))
                    {
                        bool declined = MessageBox.Show(StringTable.vl(2112639312) + Environment.NewLine + StringTable.vl(2112639117), AppSettings.AppFolderName + StringTable.vl(2112639144), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No;
                        if (declined)
                        {
                            TenderBox.Text = string.Empty;
                            TenderBox.Visibility = System.Windows.Visibility.Hidden;
                            return;
                        }
                    }
                    UploadedNames.Add(FileName);
                    string extension = Path.GetExtension(selectedPath).ToLower();
                    string text;
                    if ((text = extension) == StringTable.vl(2112639181))
                    {
                        try
                        {
                            PrintButton.IsEnabled = false;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Hidden;
                            FormCanvas.Visibility = System.Windows.Visibility.Hidden;
                            ValueTuple<List<ConfigValues>, List<string>> valueTuple = await ReadWorkbookAsync(selectedPath);
                            ValueTuple<List<ConfigValues>, List<string>> loadResult = valueTuple;
                            List<ConfigValues> acceptedItems = loadResult.Item1;
                            List<string> acceptedPaths = loadResult.Item2;
                            await LoadBranchAsync(selectedPath, acceptedPaths);
                            LoadEntries();
                        }
                        finally
                        {
                            PrintButton.IsEnabled = false;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Visible;
                            FormCanvas.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else if (text == StringTable.vl(2112639169))
                    {
                        try
                        {
                            PrintButton.IsEnabled = false;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Hidden;
                            FormCanvas.Visibility = System.Windows.Visibility.Hidden;
                            MemoryStream stream = ExportWorkbook(selectedPath);
                            string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + StringTable.vl(2112639181));
                            using (FileStream fileStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                            {
                                stream.CopyTo(fileStream);
                            }
                            ValueTuple<List<ConfigValues>, List<string>> valueTuple2 = await ReadWorkbookAsync(tempPath);
                            ValueTuple<List<ConfigValues>, List<string>> copyResult = valueTuple2;
                            List<ConfigValues> copiedItems = copyResult.Item1;
                            List<string> copiedPaths = copyResult.Item2;
                            await LoadBranchAsync(tempPath, copiedPaths);
                            LoadEntries();
                            if (File.Exists(tempPath))
                            {
                                File.Delete(tempPath);
                            }
                        }
                        finally
                        {
                            PrintButton.IsEnabled = false;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Visible;
                            FormCanvas.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else
                        MessageBox.Show(StringTable.vl(2112639188), StringTable.vl(2112638988), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Exception exception = ex;
                MessageBox.Show(StringTable.vl(2112639002) + exception.Message, StringTable.vl(2112639029), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private async Task<List<ConfigValues>> LoadItemsAsync(string filePath, List<string> fileNames)
        {
            List<ConfigValues> accepted = new List<ConfigValues>();
            List<ConfigValues> pending = new List<ConfigValues>();
            List<ConfigValues> extracted = new List<ConfigValues>();

            try
            {
                ValueTuple<List<ConfigValues>, List<string>> firstResult = await ReadWorkbookAsync(filePath);
                List<ConfigValues> candidates = firstResult.Item1;
                List<string> candidatePaths = firstResult.Item2;
                if (candidates == null || candidates.Count == 0)
                {
                    Console.WriteLine(StringTable.vl(2112639922));
                    return accepted;
                }

                ConnectionManager connector = new ConnectionManager();
                using (SqlCeConnection connection = connector.OpenConnection())
                {
                    if (connection.State != ConnectionState.Open)
                    {
                        Console.WriteLine(StringTable.vl(2112639996));
                        return accepted;
                    }

                    foreach (ConfigValues current in candidates)
                    {
                        if (current == null || string.IsNullOrWhiteSpace(current.Notes))
                        {
                            Console.WriteLine(StringTable.vl(2112639767));
                        }
                        else
                        {
                            bool isMatch = RecordExists(current.Owner, current.Notes, connection);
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

                if (!CollectionUtil.oc<ConfigValues>(pending))
                {
                    Console.WriteLine(StringTable.vl(2112639792));
                    await LoadProductsAsync(fileNames);
                    return accepted;
                }

                extracted = LookupManyAsync(pending);
                accepted.AddRange(extracted);
                if (CollectionUtil.oc<ConfigValues>(pending))
                {
                    await SaveAllProductsAsync(pending);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.vl(2112639519) + ex.Message);
                Console.WriteLine(StringTable.vl(2112639539) + ex.StackTrace);
                await Dispatcher.InvokeAsync(() =>
                {
                    MessageBox.Show(ex.Message);
                });
            }

            return accepted;
        }
    }
}
