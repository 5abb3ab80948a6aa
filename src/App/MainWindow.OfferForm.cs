/*
 * Handles keyboard-driven entry on this window's form. Each Return or Tab handler checks one text
 * box. Blank text or one of two rejected strings marks the box yellow, and most handlers also
 * clear it. A valid value turns the box white and moves focus along a fixed chain that ends in a
 * simulated OK or Print click. Paired boxes are compared as decimals, and many handlers switch the
 * shared OkButton.IsEnabled, so whichever handler ran last decides whether OK is available. Other
 * members reformat entries while typing, delete a record from a pipe-separated file and rebuild
 * the list, and build a print dialog sized in millimetres.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Printing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace App {
    public sealed partial class MainWindow : Window, IComponentConnector {
        /// <summary>
        /// Runs the same check of DetailBox16 against DetailBox15 as OnQuantityKeyDown, without
        /// waiting for a key. It has no success branch, so a value that passes leaves the
        /// background, the OK button and the focus as they were. Blank or rejected text is wiped,
        /// marked yellow and disables OK.
        /// </summary>
        private void ValidateQuantity(object sender, RoutedEventArgs e) {
            if (string.IsNullOrWhiteSpace(DetailBox16.Text) || DetailBox16.Text == StringTable.vl(2112656857) || DetailBox16.Text == StringTable.vl(2112657385)) {
                DetailBox16.Background = Brushes.Yellow;
                DetailBox16.Text = string.Empty;
                DetailBox16.Focus();
                OkButton.IsEnabled = false;
            } else {
                decimal maximum;
                // Both boxes have the same string removed and are trimmed before parsing. Text
                // that still fails to parse only gets a yellow background and a message; its
                // content is kept and focus does not move.
                if (decimal.TryParse(DetailBox16.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out maximum)) {
                    // If DetailBox15 does not parse, TryParse leaves minimum at zero. Trace: "7"
                    // against an empty DetailBox15 gives 7 >= 0, so DetailBox16 is cleared.
                    decimal.TryParse(DetailBox15.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal minimum);
                    // A value at least as large as DetailBox15's is cleared and reported. For
                    // example, 10 against 5 is cleared, while 5 against 10 falls through with no
                    // action here.
                    if (maximum >= minimum || DetailBox16.Text == StringTable.vl(2112656857) || DetailBox16.Text == StringTable.vl(2112657385)) {
                        DetailBox16.Clear();
                        DetailBox16.Background = Brushes.Yellow;
                        MessageBox.Show(StringTable.vl(2112657244), AppSettings.AppFolderName + StringTable.vl(2112657043), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        DetailBox16.Focus();
                        OkButton.IsEnabled = false;
                    }
                } else {
                    DetailBox16.Background = Brushes.Yellow;
                    MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }
        /// <summary>
        /// Returns these ten boxes to a white background, removing the yellow marking that the
        /// validation handlers apply. It does not touch their text, their focus or the OK button.
        /// </summary>
        private void ResetBackgrounds() {
            DetailBox.Background = Brushes.White;
            CodeBox2.Background = Brushes.White;
            DetailBox07.Background = Brushes.White;
            AmountBox2.Background = Brushes.White;
            DetailBox08.Background = Brushes.White;
            DetailBox15.Background = Brushes.White;
            DetailBox16.Background = Brushes.White;
            DetailBox14.Background = Brushes.White;
            DetailBox13.Background = Brushes.White;
            AltBox.Background = Brushes.White;
        }
        /// <summary>
        /// Return or Tab on AmountBox2. e.Handled is set first, so the default Tab navigation does
        /// not also move focus, and a later handler that checks Handled skips the key.
        /// </summary>
        private void OnDepthKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(AmountBox2.Text) || AmountBox2.Text == StringTable.vl(2112656857) || AmountBox2.Text == StringTable.vl(2112657385)) {
                    AmountBox2.Background = Brushes.Yellow;
                    AmountBox2.Text = string.Empty;
                    AmountBox2.Focus();
                    OkButton.IsEnabled = false;
                } else {
                    // A valid value re-enables OK, and the checked choice radio picks the next
                    // step. A submits at once; B, C and D go to DetailBox10; E goes to
                    // DetailBox09. With none checked, focus stays in AmountBox2.
                    AmountBox2.Background = Brushes.White;
                    OkButton.IsEnabled = true;
                    if (ChoiceARadio.IsChecked.GetValueOrDefault()) {
                        OkButton.Focus();
                        ButtonExtensions.SimulateClick(OkButton);
                    } else if (ChoiceBRadio.IsChecked.GetValueOrDefault()) {
                        DetailBox10.Focus();
                    } else if (ChoiceCRadio.IsChecked.GetValueOrDefault()) {
                        DetailBox10.Focus();
                    } else if (ChoiceDRadio.IsChecked.GetValueOrDefault()) {
                        DetailBox10.Focus();
                    } else if (ChoiceERadio.IsChecked.GetValueOrDefault()) {
                        DetailBox09.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// Return or Tab on DetailBox14, checked against DetailBox13 with the same blank, parse and
        /// comparison steps as ValidateQuantity. A passing value turns white, enables OK and
        /// submits through a simulated click. Trace: DetailBox13 "10" and DetailBox14 "5" gives 5
        /// &gt;= 10 false, so the form is submitted. Swapping the two values clears DetailBox14 and
        /// shows the message instead.
        /// </summary>
        private void OnMaximumKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(DetailBox14.Text) || DetailBox14.Text == StringTable.vl(2112656857) || DetailBox14.Text == StringTable.vl(2112657385)) {
                    DetailBox14.Background = Brushes.Yellow;
                    DetailBox14.Text = string.Empty;
                    DetailBox14.Focus();
                    OkButton.IsEnabled = false;
                } else {
                    decimal maximum;
                    if (decimal.TryParse(DetailBox14.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out maximum)) {
                        decimal.TryParse(DetailBox13.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal minimum);
                        // On this rejection the OK button's state is left as it was, so it stays
                        // enabled if OnMinimumKeyDown enabled it.
                        if (maximum >= minimum || DetailBox14.Text == StringTable.vl(2112656857) || DetailBox14.Text == StringTable.vl(2112657385)) {
                            DetailBox14.Clear();
                            DetailBox14.Background = Brushes.Yellow;
                            MessageBox.Show(StringTable.vl(2112657127), AppSettings.AppFolderName + StringTable.vl(2112657043), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            DetailBox14.Focus();
                        } else {
                            DetailBox14.Background = Brushes.White;
                            OkButton.IsEnabled = true;
                            OkButton.Focus();
                            ButtonExtensions.SimulateClick(OkButton);
                        }
                    } else {
                        // Unparsable text keeps its content and its yellow background, and focus
                        // is not moved.
                        DetailBox14.Background = Brushes.Yellow;
                        MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as OnMaximumKeyDown, but for DetailBox16 against DetailBox15. The success path
        /// does not set OkButton.IsEnabled itself, so the simulated click meets whatever state
        /// earlier handlers left; OnLimitKeyDown, for example, enables it.
        /// </summary>
        private void OnQuantityKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(DetailBox16.Text) || DetailBox16.Text == StringTable.vl(2112656857) || DetailBox16.Text == StringTable.vl(2112657385)) {
                    DetailBox16.Background = Brushes.Yellow;
                    DetailBox16.Text = string.Empty;
                    DetailBox16.Focus();
                    OkButton.IsEnabled = false;
                } else {
                    decimal maximum;
                    if (decimal.TryParse(DetailBox16.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out maximum)) {
                        decimal.TryParse(DetailBox15.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal minimum);
                        if (maximum >= minimum || DetailBox16.Text == StringTable.vl(2112656857) || DetailBox16.Text == StringTable.vl(2112657385)) {
                            DetailBox16.Clear();
                            DetailBox16.Background = Brushes.Yellow;
                            MessageBox.Show(StringTable.vl(2112657127), AppSettings.AppFolderName + StringTable.vl(2112657043), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            DetailBox16.Focus();
                        } else {
                            DetailBox16.Background = Brushes.White;
                            OkButton.Focus();
                            ButtonExtensions.SimulateClick(OkButton);
                        }
                    } else {
                        DetailBox16.Background = Brushes.Yellow;
                        MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        /// <summary>
        /// AltBox: blank or rejected text is marked yellow but, unlike the other checks, is not
        /// cleared, and OK is left alone. A valid value moves focus to DetailBox08, which
        /// OnCountKeyDown checks next.
        /// </summary>
        private void OnPriceKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(AltBox.Text) || AltBox.Text == StringTable.vl(2112656857) || AltBox.Text == StringTable.vl(2112657385)) {
                    AltBox.Background = Brushes.Yellow;
                    AltBox.Focus();
                } else {
                    AltBox.Background = Brushes.White;
                    DetailBox08.Focus();
                }
            }
        }
        /// <summary>
        /// First box of the DetailBox13/DetailBox14 pair. Only emptiness and the two rejected
        /// strings are checked here. The comparison between the two boxes happens in
        /// OnMaximumKeyDown once focus reaches DetailBox14.
        /// </summary>
        private void OnMinimumKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(DetailBox13.Text) || DetailBox13.Text == StringTable.vl(2112656857) || DetailBox13.Text == StringTable.vl(2112657385)) {
                    DetailBox13.Background = Brushes.Yellow;
                    DetailBox13.Text = string.Empty;
                    OkButton.IsEnabled = false;
                    DetailBox13.Focus();
                } else {
                    DetailBox13.Background = Brushes.White;
                    OkButton.IsEnabled = true;
                    DetailBox14.Focus();
                }
            }
        }
        /// <summary>
        /// Same pattern for DetailBox15, handing focus to DetailBox16, where OnQuantityKeyDown or
        /// ValidateQuantity compare the pair.
        /// </summary>
        private void OnLimitKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(DetailBox15.Text) || DetailBox15.Text == StringTable.vl(2112656857) || DetailBox15.Text == StringTable.vl(2112657385)) {
                    DetailBox15.Background = Brushes.Yellow;
                    DetailBox15.Text = string.Empty;
                    OkButton.IsEnabled = false;
                    DetailBox15.Focus();
                } else {
                    DetailBox15.Background = Brushes.White;
                    DetailBox16.Focus();
                    OkButton.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// DetailBox08 must hold a whole number of at least 2. For example, "1" shows a message,
        /// empties the box and disables OK, while "3" moves focus to DetailBox07 and enables OK.
        /// The blank test here compares against a different string than the other handlers use.
        /// </summary>
        private void OnCountKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (string.IsNullOrWhiteSpace(DetailBox08.Text) || DetailBox08.Text == StringTable.vl(2112625959)) {
                    DetailBox08.Background = Brushes.Yellow;
                    OkButton.IsEnabled = false;
                    DetailBox08.Focus();
                } else if (Convert.ToInt32(DetailBox08.Text) < 2) {
                    // Focus is not moved on this path, so it remains on DetailBox08 for a new
                    // entry.
                    MessageBox.Show(StringTable.vl(2112656945), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    DetailBox08.Background = Brushes.Yellow;
                    OkButton.IsEnabled = false;
                    DetailBox08.Text = string.Empty;
                } else {
                    DetailBox08.Background = Brushes.White;
                    DetailBox07.Focus();
                    OkButton.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Cancels each text input that does not match the pattern, so that text never reaches the
        /// box.
        /// </summary>
        private void OnNumericPreviewTextInput(object sender, TextCompositionEventArgs e) {
            e.Handled = !Regex.IsMatch(e.Text, StringTable.vl(2112656998));
        }
        /// <summary>
        /// Strips two strings from the text, parses what remains, divides it by 100 and writes it
        /// back with a fixed format. For example, a remaining "1234" becomes 12.34 before
        /// formatting. Text that does not parse, including an emptied box, is replaced with an
        /// empty string.
        /// </summary>
        private void FormatPercentText(TextBox textBox) {
            string digits = textBox.Text.Replace(StringTable.vl(2112632040), string.Empty).Replace(StringTable.vl(2112633789), string.Empty);
            decimal value;
            if (decimal.TryParse(digits, out value)) {
                value /= 100m;
                textBox.Text = value.ToString(StringTable.vl(2112657385));
            } else {
                textBox.Text = string.Empty;
            }
            // Assigning Text moves the caret, so it is put back at the end and the next keystroke
            // appends after the last character.
            textBox.CaretIndex = textBox.Text.Length;
        }
        /// <summary>
        /// The handler detaches itself before FormatPercentText, because setting Text raises
        /// TextChanged again and would run this handler on its own output. It reattaches afterwards
        /// so it is live for the next edit. Any edit also enables OK.
        /// </summary>
        private void OnPercentTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                OkButton.IsEnabled = true;
                textBox.TextChanged -= OnPercentTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnPercentTextChanged;
            }
        }
        /// <summary>
        /// Same detach, format and reattach sequence as OnPercentTextChanged. It also enables
        /// DetailBox08 and DetailBox07, which opens the count step that OnPriceKeyDown leads into.
        /// </summary>
        private void OnRateTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                OkButton.IsEnabled = true;
                DetailBox08.IsEnabled = true;
                DetailBox07.IsEnabled = true;
                textBox.TextChanged -= OnRateTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnRateTextChanged;
            }
        }
        /// <summary>
        /// This and the next three handlers repeat OnPercentTextChanged. Each must detach and
        /// reattach itself by its own name, since removing a different delegate would leave this
        /// one subscribed and let it re-enter.
        /// </summary>
        private void OnDiscountTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                OkButton.IsEnabled = true;
                textBox.TextChanged -= OnDiscountTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnDiscountTextChanged;
            }
        }
        private void OnTaxTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                OkButton.IsEnabled = true;
                textBox.TextChanged -= OnTaxTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnTaxTextChanged;
            }
        }
        private void OnFeeTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                OkButton.IsEnabled = true;
                textBox.TextChanged -= OnFeeTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnFeeTextChanged;
            }
        }
        private void OnSurchargeTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                OkButton.IsEnabled = true;
                textBox.TextChanged -= OnSurchargeTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnSurchargeTextChanged;
            }
        }
        /// <summary>
        /// Deletes the selected list entry from the record file. The list rows are built in file
        /// line order, so SelectedIndex is used directly as the line index. Nothing happens on an
        /// empty list or when the user answers No.
        /// </summary>
        private void OnRemoveRecordClick(object sender, MouseButtonEventArgs e) {
            if (EntryList.Items.Count > 0) {
                if (MessageBox.Show(StringTable.vl(2112657013), AppSettings.AppFolderName + StringTable.vl(2112655780), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                    // The file is read and written with the same Encoding.Default, so the
                    // untouched lines are written back in the encoding they were read with.
                    string path = AppSettings.BackupFolderName + StringTable.vl(2112638883);
                    List<string> lines = new List<string>();
                    using (StreamReader reader = new StreamReader(path, Encoding.Default)) {
                        while (!reader.EndOfStream) {
                            lines.Add(reader.ReadLine());
                        }
                    }
                    // With no selection (-1) the file is read but not rewritten, and the list
                    // stays as it is.
                    int index = EntryList.SelectedIndex;
                    if (index != -1) {
                        lines.RemoveAt(index);
                        // Passing false overwrites the file instead of appending, so it ends up
                        // holding exactly the remaining lines in their original order.
                        using (StreamWriter writer = new StreamWriter(path, false, Encoding.Default)) {
                            foreach (string line in lines) {
                                writer.WriteLine(line);
                            }
                        }
                        lines.Clear();
                        // The list is cleared and rebuilt from the file just written, instead of
                        // removing a single item, so the rows on screen match the file contents.
                        EntryList.Items.Clear();
                        using (StreamReader reader = new StreamReader(path, Encoding.Default)) {
                            while (!reader.EndOfStream) {
                                lines.Add(reader.ReadLine());
                            }
                        }
                        foreach (string line in lines) {
                            // Each line needs at least five '|'-separated fields. Fields 2, 3 and
                            // 4 are joined with a separator string to form the row; fields 0 and 1
                            // are not shown.
                            string[] parts = line.Split('|');
                            EntryList.Items.Add(parts[2] + StringTable.vl(2112633797) + parts[3] + StringTable.vl(2112633797) + parts[4]);
                            // The label is rewritten on every pass, so after the loop it reflects
                            // the final count. Exactly 1 gets one suffix and any other count gets
                            // the other; three lines, for example, give "3" plus the second
                            // suffix.
                            if (EntryList.Items.Count == 1) {
                                CountLabel.Text = EntryList.Items.Count.ToString() + StringTable.vl(2112657296);
                            } else {
                                CountLabel.Text = EntryList.Items.Count.ToString() + StringTable.vl(2112657333);
                            }
                        }
                        // An emptied file gets a fixed label text and disables ProceedButton;
                        // nothing in this method enables it again.
                        if (EntryList.Items.Count == 0) {
                            CountLabel.Text = StringTable.vl(2112655816);
                            ProceedButton.IsEnabled = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves from the code box to CountryBox without validating anything.
        /// </summary>
        private void OnCodeKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                CountryBox.Focus();
            }
        }
        /// <summary>
        /// Return or Tab here submits straight away through a simulated PrintButton click.
        /// </summary>
        private void OnNameKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                PrintButton.Focus();
                ButtonExtensions.SimulateClick(PrintButton);
            }
        }
        private void OnChoiceKeyDown(object sender, KeyEventArgs e) {
            if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled) {
                e.Handled = true;
                if (ModeRadioA.IsChecked.GetValueOrDefault()) {
                    PrintButton.Focus();
                    ButtonExtensions.SimulateClick(PrintButton);
                }
                if (ModeRadioB.IsChecked.GetValueOrDefault()) {
                    FilterBox.Focus();
                }
                if (ModeRadioC.IsChecked.GetValueOrDefault()) {
                    FilterBox.Focus();
                }
                if (ModeRadioE.IsChecked.GetValueOrDefault()) {
                    ResultInput.Focus();
                }
                if (ModeRadioF.IsChecked.GetValueOrDefault()) {
                    FilterBox.Focus();
                }
                if (ModeRadioH.IsChecked.GetValueOrDefault()) {
                    FilterBox.Focus();
                }
                if (ModeRadioI.IsChecked.GetValueOrDefault()) {
                    FilterBox.Focus();
                }
            }
        }
        /// <summary>
        /// Every key other than the top-row digits, keypad digits and Backspace is marked handled.
        /// Return is among them, but the navigation below still runs because it reads e.Key rather
        /// than Handled.
        /// </summary>
        private void OnDigitKeyDown(object sender, KeyEventArgs e) {
            bool isDigit = (e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back;
            if (!isDigit) {
                e.Handled = true;
            }
            if (e.Key == Key.Return) {
                if (ModeRadioH.IsChecked.GetValueOrDefault()) {
                    FourthAmountBox.Focus();
                } else if (ModeRadioI.IsChecked.GetValueOrDefault()) {
                    PrintButton.Focus();
                    ButtonExtensions.SimulateClick(PrintButton);
                } else {
                    ResultInput.Focus();
                }
                if (ModeRadioF.IsChecked.GetValueOrDefault()) {
                    ResultLabel.Content = FilterBox.Text.ToString() + StringTable.vl(2112655852);
                    ResultLabel.FontSize = 13d;
                }
            }
        }
        /// <summary>
        /// Return submits through PrintButton. e.Handled is not set, so other handlers still
        /// receive the key.
        /// </summary>
        private void OnReturnKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                PrintButton.Focus();
                ButtonExtensions.SimulateClick(PrintButton);
            }
        }
        /// <summary>
        /// Uses the same digit filter as OnDigitKeyDown. Return prints only when mode H is checked;
        /// in any other mode it does nothing beyond the filter.
        /// </summary>
        private void OnChoiceSubmitKeyDown(object sender, KeyEventArgs e) {
            bool isDigit = (e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back;
            if (!isDigit) {
                e.Handled = true;
            }
            if (e.Key == Key.Return) {
                if (ModeRadioH.IsChecked.GetValueOrDefault()) {
                    PrintButton.Focus();
                    ButtonExtensions.SimulateClick(PrintButton);
                }
            }
        }
        /// <summary>
        /// Sets the startup state: currentMode 2, the report canvas visible, the first
        /// ConfigLinkCombo item selected and LastMode copied from AppSettings.CancelCount. The hint
        /// is filled in by ShowHint before it is positioned.
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e) {
            currentMode = 2;
            ReportCanvas.Visibility = Visibility.Visible;
            ConfigLinkCombo.SelectedIndex = 0;
            LastMode = AppSettings.CancelCount;
            ConfigLinkLabelH.Visibility = Visibility.Visible;
            ShowHint();
            ConfigLinkLabelH.Margin = new Thickness(5d, 74d, 0d, 0d);
        }
        /// <summary>
        /// Picks the hint text from AppSettings.CancelCount for the values 1, 2 and 3. Any other
        /// value leaves whatever text the label already had.
        /// </summary>
        private void ShowHint() {
            switch (AppSettings.CancelCount) {
            case 1:
                ConfigLinkLabelH.Text = StringTable.vl(2112655842);
                break;
            case 2:
                ConfigLinkLabelH.Text = StringTable.vl(2112655638);
                break;
            case 3:
                ConfigLinkLabelH.Text = StringTable.vl(2112655687);
                break;
            }
        }
        /// <summary>
        /// Same detach, format and reattach sequence as OnPercentTextChanged, but without touching
        /// OK. OnTotalTextChanged, OnStepTextChanged and OnUnitTextChanged below do the same for
        /// their boxes.
        /// </summary>
        private void OnLimitTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                textBox.TextChanged -= OnLimitTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnLimitTextChanged;
            }
        }
        private void OnTotalTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                textBox.TextChanged -= OnTotalTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnTotalTextChanged;
            }
        }
        private void OnStepTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                textBox.TextChanged -= OnStepTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnStepTextChanged;
            }
        }
        private void OnUnitTextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            if (textBox != null) {
                textBox.TextChanged -= OnUnitTextChanged;
                FormatPercentText(textBox);
                textBox.TextChanged += OnUnitTextChanged;
            }
        }
        /// <summary>
        /// Hides PaymentCanvas and empties TenderBox.
        /// </summary>
        private void OnClearSearchClick(object sender, RoutedEventArgs e) {
            PaymentCanvas.Visibility = Visibility.Hidden;
            TenderBox.Clear();
        }
        /// <summary>
        /// Builds a print dialog for the named queue with a page size given in millimetres, and
        /// returns the size in printer dots for the given dpi alongside it. Because 25.4 is a
        /// double, dpi / 25.4 is floating-point division even though dpi is an int. Example: 80 mm
        /// at 203 dpi gives 80 × 7.992 ≈ 639.4 dots.
        /// </summary>
        private ValueTuple<PrintDialog, double, double> BuildPrintDialog(string printerName, double widthMm, double heightMm, int dpi, int orientation) {
            PrintServer server = new PrintServer();
            PrintQueue queue = new PrintQueue(server, printerName);
            PrintDialog dialog = new PrintDialog() { PrintQueue = queue };
            double widthDots = widthMm * (dpi / 25.4);
            double heightDots = heightMm * (dpi / 25.4);
            // PageMediaSize takes WPF units of 1/96 inch, so the same 80 mm becomes 80 / 25.4 × 96
            // ≈ 302.4 units, independent of the printer's dpi.
            double widthUnits = widthMm / 25.4 * 96d;
            double heightUnits = heightMm / 25.4 * 96d;
            PageMediaSize mediaSize = new PageMediaSize(widthUnits, heightUnits);
            // The queue's default ticket is taken first and only its media size and orientation
            // are changed. An orientation of 1 means landscape and 0 means portrait; any other
            // value keeps the default ticket's orientation.
            dialog.PrintTicket = queue.DefaultPrintTicket;
            dialog.PrintTicket.PageMediaSize = mediaSize;
            if (orientation == 1) {
                dialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
            } else if (orientation == 0) {
                dialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
            }
            return new ValueTuple<PrintDialog, double, double>(dialog, widthDots, heightDots);
        }
    }
}
