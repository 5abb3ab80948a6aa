/*
 * Handles the open-file button: a dialog opens in the user's documents folder, the chosen file's
 * base name is checked against UploadedNames, and a Yes/No prompt can cancel a repeat. The
 * lowercased extension then picks a path. One extension is read straight through
 * ReadWorkbookAsync, LoadItemsAsync and LoadEntries. A second is first written by ExportWorkbook
 * to a temporary file with the first extension, which then goes through the same sequence. While
 * loading, printing is disabled and two canvases are hidden, and finally blocks restore them.
 */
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
        /// <summary>
        /// The outer try wraps every await, so a failure in loading, conversion or temp-file
        /// cleanup ends in the error box instead of leaving the handler.
        /// </summary>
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
                // ShowDialog returns a nullable bool, and only true continues; false or null (the
                // dialog was cancelled) does nothing.
                if (dialogResult == true)
                {
                    string selectedPath = dialog.FileName;
                    // The extension and folder are dropped, so C:\A\Bid.x and D:\B\Bid.y both give
                    // Bid and count as the same upload.
                    FileName = Path.GetFileNameWithoutExtension(selectedPath);
                    TenderBox.Visibility = System.Windows.Visibility.Visible;
                    TenderBox.Text = selectedPath;
                    if (UploadedNames.Contains(FileName))
                    {
                        bool declined = MessageBox.Show(StringTable.vl(2112639312) + Environment.NewLine + StringTable.vl(2112639117), AppSettings.AppFolderName + StringTable.vl(2112639144), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No;
                        if (declined)
                        {
                            // Declining undoes the path display set just above and returns before
                            // the name is recorded or anything is loaded.
                            TenderBox.Text = string.Empty;
                            TenderBox.Visibility = System.Windows.Visibility.Hidden;
                            return;
                        }
                    }
                    UploadedNames.Add(FileName);
                    // Lowercasing makes the match ignore case, so ".ABC" and ".abc" take the same
                    // branch.
                    string extension = Path.GetExtension(selectedPath).ToLower();
                    if (extension == StringTable.vl(2112639181))
                    {
                        try
                        {
                            // The UI is locked before the first await so nothing can be printed
                            // mid-load; the finally unlocks it even when loading throws, and the
                            // outer catch then reports the error.
                            PrintButton.IsEnabled = false;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Hidden;
                            FormCanvas.Visibility = System.Windows.Visibility.Hidden;
                            ValueTuple<List<ConfigValues>, List<string>> loadResult = await ReadWorkbookAsync(selectedPath);
                            List<ConfigValues> acceptedItems = loadResult.Item1;
                            List<string> acceptedLines = loadResult.Item2;
                            // Only the second list from the read is passed on, and LoadEntries
                            // runs after the items have loaded.
                            await LoadItemsAsync(selectedPath, acceptedLines);
                            LoadEntries();
                        }
                        finally
                        {
                            PrintButton.IsEnabled = true;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Visible;
                            FormCanvas.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else if (extension == StringTable.vl(2112639169))
                    {
                        // A fresh GUID gives each run its own temp name, and the first branch's
                        // extension makes the converted copy readable by the same path.
                        string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + StringTable.vl(2112639181));
                        try
                        {
                            PrintButton.IsEnabled = false;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Hidden;
                            FormCanvas.Visibility = System.Windows.Visibility.Hidden;
                            MemoryStream stream = ExportWorkbook(selectedPath);
                            // The using closes the temp file before ReadWorkbookAsync opens it.
                            using (FileStream fileStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                            {
                                stream.CopyTo(fileStream);
                            }
                            ValueTuple<List<ConfigValues>, List<string>> copyResult = await ReadWorkbookAsync(tempPath);
                            List<ConfigValues> copiedItems = copyResult.Item1;
                            List<string> copiedLines = copyResult.Item2;
                            await LoadItemsAsync(tempPath, copiedLines);
                            LoadEntries();
                        }
                        finally
                        {
                            PrintButton.IsEnabled = true;
                            ListPanelCanvas.Visibility = System.Windows.Visibility.Visible;
                            FormCanvas.Visibility = System.Windows.Visibility.Visible;
                            // The temp file is deleted whether loading worked or failed; the
                            // Exists check covers a failure before the file was created.
                            if (File.Exists(tempPath))
                            {
                                File.Delete(tempPath);
                            }
                        }
                    }
                    else
                        MessageBox.Show(StringTable.vl(2112639188), StringTable.vl(2112638988), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // The exception message is appended to the table text, so the user sees the
                // underlying cause.
                MessageBox.Show(StringTable.vl(2112639002) + ex.Message, StringTable.vl(2112639029), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
