/*
 * Code-behind for a window that adds pricing records by item code and lets the user search, edit
 * and delete existing ones in an overlay. On entry, LookUpItemCode first constructs
 * DefaultValueLoader and then reads AppSettings.FoundItemCode. If that value is "0", it fills
 * price, discount and tax from pipe-separated lines that Window_Loaded read into ItemCodeLines. If
 * it equals the typed code, the form is reset with a warning. Search results go through
 * ResultsGrid into the Edit boxes, and EditModeEnabler carries edit state between the Edit, Save
 * Edit and close handlers. Several handlers re-run others by raising the current click event on
 * another button.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Controls;

    /// <summary>
    /// RecordWindow
    /// </summary>
    public sealed partial class RecordWindow : Window
    {
        /// <summary>
        /// Lines shaped as code|price|discount|tax, loaded once in Window_Loaded and matched on the
        /// first field; stays empty if loading fails.
        /// </summary>
        private List<string> ItemCodeLines = new List<string>();
        /// <summary>
        /// Set to 1 by EditButton_Click and back to 0 only by SaveEditButton_Click;
        /// InfoButton_Click asks for confirmation while it is 1.
        /// </summary>
        private int EditModeEnabler = 0;

        /// <summary>
        /// RecordWindow
        /// </summary>
        public RecordWindow()
        {
            InitializeComponent();
        }

        private void CodeBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                LookUpItemCode();
            }
        }

        private void PriceBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Entering the price box also runs the lookup, so tabbing out of CodeBox fills the
            // form the same way Enter does.
            LookUpItemCode();
        }

        private void PriceBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                DiscountBox.Focus();
            }
        }

        private void DiscountBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TaxBox.Focus();
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Empty price or tax blocks the save; the first empty box gets focus and a yellow
            // background, and no record is built.
            if (PriceBox.Text == string.Empty)
            {
                PriceBox.Focus();
                PriceBox.Background = Brushes.Yellow;
            }
            else if (TaxBox.Text == string.Empty)
            {
                TaxBox.Focus();
                TaxBox.Background = Brushes.Yellow;
            }
            else
            {
                // Commas become dots in the three numeric fields, so "12,50" is passed as "12.50";
                // the code is passed as typed.
                var inserter = new RecordInserter2(
                   CodeBox.Text,
                   PriceBox.Text.Replace(',', '.'),
                   DiscountBox.Text.Replace(',', '.'),
                   TaxBox.Text.Replace(',', '.'));

                MessageBox.Show(inserter.StatusMessage, AppSettings.AppFolderName + "Print Label", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                // Only the construction is used; no member of the new object is read.
                new FirstValueLoader();

                // The click args are then raised on ClearButton, which runs ClearButton_Click if
                // it is attached there. That handler empties the boxes, restores white backgrounds
                // and enables SaveButton again.
                SaveButton.IsEnabled = false;
                ClearButton.RaiseEvent(e);
            }
        }

        /// <summary>
        /// FormatPercent
        /// </summary>
        /// <param name="textBox"></param>
        public static void FormatPercent(ref System.Windows.Controls.TextBox textBox)
        {
            string sData = string.Empty;

            double dAmount = 0;

            try
            {
                sData = textBox.Text.Replace("₱", string.Empty).Replace(",", string.Empty);

                if (sData.Equals(string.Empty) == true)
                {
                    sData = string.Empty;
                }

                // Digits are treated as cents: padding to three digits and dropping one leading
                // zero gives "5" → "005" → 0.05, "0125" → "125" → 1.25, "1234" → 12.34, and empty
                // → "000" → 0.
                sData = sData.PadLeft(3, '0');

                if (sData.Length > 3 && sData.Substring(0, 1) == "0")
                {
                    sData = sData.Substring(1, sData.Length - 1);
                }

                dAmount = Convert.ToDouble(sData) / 100;

                // The {0:C} format uses the current culture's currency symbol and separators; the
                // caret is then moved to the end so typing continues after the formatted text.
                textBox.Text = string.Format("{0:C}", dAmount);
                textBox.SelectionStart = textBox.Text.Length;
            }
            catch
            {
                textBox.Text = string.Empty;
                textBox.Focus();
                textBox.Background = Brushes.Yellow;
            }
        }

        /// <summary>
        /// TitleCase
        /// </summary>
        /// <param name="textBox"></param>
        /// <returns></returns>
        public string TitleCase(System.Windows.Controls.TextBox textBox)
        {
            // en-PH title casing turns "abc def" into "Abc Def"; ToTitleCase leaves all-uppercase
            // words and digits unchanged. The box is rewritten in place and its new text returned.
            TextInfo ti = new CultureInfo("en-PH", false).TextInfo;

            textBox.Text = ti.ToTitleCase(textBox.Text);

            var p = textBox.Text;

            return p;
        }

        private void PriceBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TitleCase(PriceBox);
        }

        private void DiscountBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TitleCase(DiscountBox);
        }

        private void TaxBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TitleCase(TaxBox);
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            CodeBox.Text = string.Empty;
            PriceBox.Text = string.Empty;
            DiscountBox.Text = string.Empty;
            TaxBox.Text = string.Empty;

            CodeBox.Background = Brushes.White;
            PriceBox.Background = Brushes.White;
            DiscountBox.Background = Brushes.White;
            TaxBox.Background = Brushes.White;

            CodeBox.Focus();
            SaveButton.IsEnabled = true;
        }

        private void CodeBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input containing any non-digit is marked handled and never reaches CodeBox, so "7"
            // is accepted and "a" is rejected.
            e.Handled = Regex.IsMatch(e.Text, "[^0-9]+");
        }

        private void ShowSearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Both result canvases are hidden until a search runs; SearchButton_Click shows
            // SearchCanvas and a grid selection shows DetailCanvas.
            SearchCanvas.Visibility = Visibility.Collapsed;
            DetailCanvas.Visibility = Visibility.Collapsed;

            SearchBox.Focus();
            SaveEditButton.IsEnabled = false;

            var storyboard = this.FindResource("OpenOverlayStoryboard") as Storyboard;
            storyboard.Begin();
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCanvas.Visibility = Visibility.Visible;
            System.Data.DataTable Table = new System.Data.DataTable();
            Table.Clear();

            // Numeric text is treated as an exact code and looked up with DataTableLoader; other
            // text goes to SearchTableLoader. Both results are merged into a fresh table.
            if (double.TryParse(SearchBox.Text, out double scanResultData))
            {
                var ss = new DataTableLoader(SearchBox.Text);
                Table.Merge(ss.Table);

                try
                {
                    // The exact-code path fills the Edit boxes by column position 0–4. An empty
                    // result makes Rows[0] throw, the catch clears the search box, and the
                    // row-count check below then shows the no-data message.
                    DataRow dr = ss.Table.Rows[0];
                    SelectedCodeBox.Text = dr[0].ToString();
                    EditNameBox.Text = dr[1].ToString();
                    EditQuantityBox.Text = dr[2].ToString();
                    EditRateBox.Text = dr[3].ToString();
                    EditTotalBox.Text = dr[4].ToString();
                }
                catch (Exception)
                {
                    SearchBox.Clear();
                    SearchBox.Focus();
                }
            }
            else
            {
                var search_result = new SearchTableLoader(SearchBox.Text);
                Table.Merge(search_result.ResultTable);
            }

            if (Table.Rows.Count == 0)
            {
                System.Windows.MessageBox.Show("No data found. , Please try other search keyword.", AppSettings.AppFolderName + "Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                SearchBox.Clear();
                SearchBox.Focus();
            }
            else
            {
                // The sort needs DateModified and DateCreated columns in the merged table. Nulling
                // ItemsSource first makes the grid rebind to the new view instead of keeping the
                // old one.
                Table.DefaultView.Sort = "DateModified DESC, DateCreated DESC";
                ResultsGrid.ItemsSource = null;
                ResultsGrid.CanUserAddRows = false;
                ResultsGrid.ItemsSource = Table.DefaultView;
                ResultsGrid.UpdateLayout();
                SearchBox.Clear();
            }
        }

        private void InfoButton_Click(object sender, RoutedEventArgs e)
        {
            if (EditModeEnabler == 1)
            {
                // Declining keeps the overlay open; accepting only plays the close animation and
                // leaves EditModeEnabler and the read-only state as they are.
                if (System.Windows.MessageBox.Show("Modifying Data is Enabled." + Environment.NewLine + "Are you sure to Cancel?", AppSettings.AppFolderName + "Confirm Action", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    var storyboard = this.FindResource("CloseOverlayStoryboard") as Storyboard;
                    storyboard.Begin();
                }
            }
            else
            {
                var storyboard = this.FindResource("CloseOverlayStoryboard") as Storyboard;
                storyboard.Begin();
            }
        }

        private void ResultsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Selection becomes null when ItemsSource is reset by a new search, so this return
                // is the normal case then.
                if (ResultsGrid.SelectedItem == null)
                {
                    return;
                }

                if (!(ResultsGrid.SelectedItem is DataRowView row))
                {
                    return;
                }

                // The grid row supplies only the code, which must convert to an int; the details
                // come from a fresh IdDataLoader query. An empty result or non-numeric code throws
                // and is reported in the catch below.
                int ConValue = Convert.ToInt32(row["Itemcode"]);

                IdDataLoader sk = new IdDataLoader(ConValue);

                var label = sk.ResultTable.Rows[0];

                SelectedCodeBox.Text = label["Itemcode"].ToString();
                EditNameBox.Text = label["Itemdesc"].ToString();
                EditQuantityBox.Text = label["Lineprice"].ToString();
                EditRateBox.Text = label["Retailprice"].ToString();
                EditTotalBox.Text = label["Actualprice"].ToString();


                DetailCanvas.Visibility = Visibility.Visible;

                DeleteButton.IsEnabled = true;
                EditButton.IsEnabled = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("System Report:" + ex.Message, "Error Message", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void SearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Numeric text searches at once. Otherwise focus moves to SearchButton, so the
                // next Enter or Space on the focused button starts the search.
                if (double.TryParse(SearchBox.Text, out _))
                {
                    ButtonExtensions.SimulateClick(SearchButton);
                }
                else
                {
                    SearchButton.Focus();
                }
            }
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the code box stays read-only, because it identifies the record passed to
            // ProductSaver.
            EditModeEnabler = 1;
            EditNameBox.IsReadOnly = false;
            EditQuantityBox.IsReadOnly = false;
            EditRateBox.IsReadOnly = false;
            EditTotalBox.IsReadOnly = false;

            EditButton.IsEnabled = false;
            DeleteButton.IsEnabled = false;

            SaveEditButton.IsEnabled = true;
            EditNameBox.Focus();
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show("Are your sure to delete this Pricing List?" + Environment.NewLine + "This action cannot be Undone.", AppSettings.AppFolderName + "Confirm Action", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Only construction with the selected code is used.
                new RecordWriter(SelectedCodeBox.Text);
                EditNameBox.Text = string.Empty;
                EditQuantityBox.Text = string.Empty;
                EditRateBox.Text = string.Empty;
                EditTotalBox.Text = string.Empty;
                SelectedCodeBox.Text = string.Empty;

                // The code box was emptied just above, so this branch always runs and both buttons
                // are disabled.
                if (SelectedCodeBox.Text == string.Empty)
                {
                    EditButton.IsEnabled = false;
                    DeleteButton.IsEnabled = false;
                }

                System.Windows.MessageBox.Show("Pricing Label deleted.", AppSettings.AppFolderName + "Confirm Action", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // Clearing FoundItemCode means a later lookup in LookUpItemCode will not match the
                // deleted code against a stale value.
                AppSettings.FoundItemCode = string.Empty;

                // Re-raising the click runs SearchButton_Click with whatever SearchBox now holds,
                // which the previous search cleared unless it has been edited since.
                SearchButton.RaiseEvent(e);
            }
        }

        private void SaveEditButton_Click(object sender, RoutedEventArgs e)
        {
            EditModeEnabler = 0;

            EditNameBox.IsReadOnly = true;
            EditQuantityBox.IsReadOnly = true;
            EditRateBox.IsReadOnly = true;
            EditTotalBox.IsReadOnly = true;
            // The name is passed unchanged; the three numeric fields get the same comma-to-dot
            // change as the insert path.
            new ProductSaver(
            SelectedCodeBox.Text,
            EditNameBox.Text,
            EditQuantityBox.Text.Replace(',', '.'),
            EditRateBox.Text.Replace(',', '.'),
            EditTotalBox.Text.Replace(',', '.'));

            EditButton.IsEnabled = true;
            DeleteButton.IsEnabled = true;
            SaveEditButton.IsEnabled = false;


            System.Windows.MessageBox.Show("Pricing label updated.", AppSettings.AppFolderName + "Confirm Action", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            SearchButton.RaiseEvent(e);
        }

        private void EditQuantityBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                EditRateBox.Focus();
            }
        }

        private void EditRateBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                EditTotalBox.Focus();
            }
        }

        private void EditQuantityBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TitleCase(EditQuantityBox);
        }

        private void EditRateBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TitleCase(EditRateBox);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // ItemCodeLines is emptied before the read, so a failed read caught below leaves an
            // empty list and LookUpItemCode then finds no local match.
            ItemCodeLines.Clear();
            CodeBox.Focus();

            try
            {
                string Path_ = Path.Combine(AppSettings.TempFolderName, "Pri01.dat");
                ItemCodeLines = MainWindow.EncryptedFileReader.ReadEncryptedLines(Path_, "ItemcodeDataBank_000001");
            }
            catch (Exception)
            {
            }
        }

        private void LookUpItemCode()
        {
            // The loader is constructed only for non-blank codes, and its results are read only
            // through AppSettings.FoundItemCode below.
            if (CodeBox.Text.Trim() != string.Empty)
            {
                new DefaultValueLoader(CodeBox.Text.Trim());
            }

            if (CodeBox.Text != string.Empty && AppSettings.FoundItemCode == "0")
            {
                string Get_Value = string.Empty;

                // A line matches when its first pipe field, trimmed, equals the trimmed code. For
                // example, "1001|25.00|0|12" with code "1001" fills 25.00, 0 and 12 and moves
                // focus to Save. A matched line needs at least four fields.
                var matches = from o in ItemCodeLines
                             where o.Split('|')[0].Trim() == CodeBox.Text.Trim()
                             select o;

                Get_Value = matches.FirstOrDefault() ?? string.Empty;

                if (Get_Value != string.Empty)
                {
                    string[] fields = Get_Value.Split('|');

                    PriceBox.Text = fields[1];
                    DiscountBox.Text = fields[2];
                    TaxBox.Text = fields[3];

                    SaveButton.Focus();
                }
                else
                {
                    PriceBox.Focus();
                }
            }

            // This check runs even after a local match above, so a code equal to FoundItemCode
            // always wipes the form. Resetting FoundItemCode to "0" lets the next lookup search
            // locally again.
            if (AppSettings.FoundItemCode.Trim() == CodeBox.Text.Trim())
            {
                System.Windows.MessageBox.Show("This itemcode used. , Please used other or add fresh item code." + Environment.NewLine + "This message can auto close after added.", AppSettings.AppFolderName + "Print Label", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                CodeBox.Clear();
                PriceBox.Clear();
                DiscountBox.Clear();
                TaxBox.Clear();

                CodeBox.Background = Brushes.Yellow;
                CodeBox.Focus();

                AppSettings.FoundItemCode = "0";
            }
        }

        private void LogoText_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var storyboard = this.FindResource("HideHeaderStoryboard") as Storyboard;
            // FindResource returns the same shared Storyboard each time, so removing the handler
            // before adding it keeps a single subscription across repeated clicks.
            storyboard.Completed -= Storyboard_Completed;
            storyboard.Completed += Storyboard_Completed;
            storyboard.Begin();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // Hiding and showing the header are chained: the show animation starts only when the
            // hide animation completes.
            var storyboard = this.FindResource("ShowHeaderStoryboard") as Storyboard;
            storyboard.Begin();
        }

        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the overlay directly, without the edit-mode confirmation that
            // InfoButton_Click asks for.
            var storyboard = this.FindResource("CloseOverlayStoryboard") as Storyboard;
            storyboard.Begin();
        }
    }
}
