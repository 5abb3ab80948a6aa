/*
 * Validates and saves form entries for a window partial, then reloads the saved entries for
 * display, and steers focus and field checks in the entry form. SaveEntry reads the fields
 * required by whichever mode radio is checked and appends one '|'-separated line to the file at
 * AppSettings.BackupFolderName + FileName2. It records a "code;month;email" summary in the shared
 * Entries list and then calls LoadEntries to refill EntryList from that same file. The key and
 * focus-loss handlers mark bad fields yellow and good ones white, move focus to the next box, and
 * switch OkButton on or off.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace App
{
	public sealed partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// An empty CodeBox stops the save before the file is touched. Otherwise each mode block
		/// validates its own fields and builds the line to write. A failed mode check returns from
		/// inside the using block, so the writer is disposed with nothing written, although the
		/// file may already have been created empty.
		/// </summary>
		private void SaveEntry(object sender, RoutedEventArgs e)
		{
			if (this.CodeBox.Text == string.Empty)
			{
				MessageBox.Show(LocalizedResources.AppToast1, AppSettings.AppFolderName + LocalizedResources.AppToast45, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				this.InputBox.Focus();
			}
			else
			{
				try
				{
					// The path is built by plain concatenation, so BackupFolderName must already
					// end with a directory separator for the file to land inside that folder.
					FileInfo fInfo = new FileInfo(AppSettings.BackupFolderName + this.FileName2);

					if (!fInfo.Exists)
					{
						FileStream fs = File.Create(AppSettings.BackupFolderName + this.FileName2);
						fs.Close();
					}

					// The writer opens in append mode (second argument true), so each successful
					// save adds one line after the existing ones. It uses the system default ANSI
					// encoding, the same one LoadEntries reads with.
					using (StreamWriter file = new StreamWriter(AppSettings.BackupFolderName + this.FileName2, true, System.Text.Encoding.Default))
					{
						// The mode blocks below are separate if statements, not an else-if chain,
						// so value holds the line from whichever checked block assigns it last.
						string value = string.Empty;

						if ((bool)this.ModeRadioA.IsChecked)
						{
							// A text of "0" counts as missing, the same as empty. The box is
							// cleared and turned yellow so the user sees which field stopped the
							// save.
							if (this.AddressBox.Text == string.Empty || this.AddressBox.Text == "0")
							{
								this.AddressBox.Focus();
								this.AddressBox.Text = string.Empty;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}

							this.AddressBox.Background = Brushes.White;

							// The record is the StringTable prefix joined directly to FirstInput,
							// followed by '|'-separated fields. Commas in code, month and email
							// become dots, and commas in the city become ';', so "1,5" is stored
							// as "1.5".
							value = string.Concat(StringTable.vl(2112656876), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', ';'), "|", this.AddressBox.Text);

							// The summary is built from the raw, unreplaced texts, so it may still
							// contain commas that the written line does not.
							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);
						}

						if ((bool)this.ModeRadioG.IsChecked)
						{
							if (this.ExtraInputOne.Text == string.Empty || this.ExtraInputOne.Text == "0")
							{
								this.ExtraInputOne.Focus();
								this.ExtraInputOne.Text = string.Empty;
								this.ExtraInputOne.Background = Brushes.Yellow;
								return;
							}
							else if (this.CountryBox.Text == string.Empty || this.CountryBox.Text == "0")
							{
								this.CountryBox.Focus();
								this.CountryBox.Text = string.Empty;
								this.CountryBox.Background = Brushes.Yellow;
								return;
							}
							else if (Convert.ToDecimal(this.ExtraInputOne.Text) <= Convert.ToDecimal(this.CountryBox.Text))
							{
								MessageBox.Show(LocalizedResources.AppToast16, AppSettings.AppFolderName + LocalizedResources.AppToast31, MessageBoxButton.OK, MessageBoxImage.Exclamation);
								this.ExtraInputOne.Focus();
								this.ExtraInputOne.Clear();
								this.CountryBox.Clear();

								this.ExtraInputOne.Background = Brushes.Yellow;
								this.CountryBox.Background = Brushes.Yellow;
								return;
							}

							this.CountryBox.Background = Brushes.White;
							this.ExtraInputOne.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656713), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', ';'), "|", this.ExtraInputOne.Text, "|", this.CountryBox.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						if ((bool)this.ModeRadioE.IsChecked)
						{
							if (this.ExtraInputOne.Text == string.Empty || this.ExtraInputOne.Text == "0")
							{
								this.ExtraInputOne.Focus();
								this.ExtraInputOne.Text = string.Empty;
								this.ExtraInputOne.Background = Brushes.Yellow;
								return;
							}
							else if (this.CountryBox.Text == string.Empty || this.CountryBox.Text == "0")
							{
								this.CountryBox.Focus();
								this.CountryBox.Text = string.Empty;
								this.CountryBox.Background = Brushes.Yellow;
								return;
							}
							else if (Convert.ToDecimal(this.ExtraInputOne.Text) <= Convert.ToDecimal(this.CountryBox.Text))
							{
								MessageBox.Show(LocalizedResources.AppToast2, AppSettings.AppFolderName + LocalizedResources.AppToast31, MessageBoxButton.OK, MessageBoxImage.Exclamation);
								this.ExtraInputOne.Focus();
								this.ExtraInputOne.Clear();
								this.CountryBox.Clear();

								this.ExtraInputOne.Background = Brushes.Yellow;
								this.CountryBox.Background = Brushes.Yellow;
								return;
							}

							this.CountryBox.Background = Brushes.White;
							this.ExtraInputOne.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656537), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', ';') ,"|",this.ExtraInputOne.Text, "|", this.CountryBox.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						if ((bool)this.ModeRadioB.IsChecked)
						{
							if (this.AddressBox.Text == string.Empty || this.AddressBox.Text == "0")
							{
								this.AddressBox.Focus();
								this.AddressBox.Text = string.Empty;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.FilterBox.Text == string.Empty || this.FilterBox.Text == "01.01.2000")
							{
								this.FilterBox.Focus();
								this.FilterBox.Text = string.Empty;
								this.FilterBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.ResultInput.Text == string.Empty || this.ResultInput.Text == "0")
							{
								this.ResultInput.Focus();
								this.ResultInput.Text = string.Empty;
								this.ResultInput.Background = Brushes.Yellow;
								return;
							}
							else if (Convert.ToDecimal(this.AddressBox.Text) <= Convert.ToDecimal(this.ResultInput.Text))
							{
								MessageBox.Show(LocalizedResources.AppToast32, AppSettings.AppFolderName + LocalizedResources.AppToast31, MessageBoxButton.OK, MessageBoxImage.Exclamation);
								this.AddressBox.Focus();
								this.AddressBox.Clear();
								this.FilterBox.Clear();
								this.ResultInput.Clear();

								this.ResultInput.Background = Brushes.Yellow;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}

							this.ResultInput.Background = Brushes.White;
							this.FourthAmountBox.Background = Brushes.White;
							this.FilterBox.Background = Brushes.White;
							this.AddressBox.Background = Brushes.White;

							// In this mode and the modes after it, commas in the city become '.',
							// not ';' as in the A, G and E modes. Three mode fields are appended
							// after the city.
							value = string.Concat(StringTable.vl(2112656596), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', '.'), "|",
							   this.AddressBox.Text, "|", this.FilterBox.Text, "|", this.ResultInput.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						if ((bool)this.ModeRadioC.IsChecked)
						{
							if (this.AddressBox.Text == string.Empty || this.AddressBox.Text == "0")
							{
								this.AddressBox.Focus();
								this.AddressBox.Text = string.Empty;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.FilterBox.Text == string.Empty || this.FilterBox.Text == "01.01.2000")
							{
								this.FilterBox.Focus();
								this.FilterBox.Text = string.Empty;
								this.FilterBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.ResultInput.Text == string.Empty || this.ResultInput.Text == "0")
							{
								this.ResultInput.Focus();
								this.ResultInput.Text = string.Empty;
								this.ResultInput.Background = Brushes.Yellow;
								return;
							}
							else if (Convert.ToDecimal(this.AddressBox.Text) <= Convert.ToDecimal(this.ResultInput.Text))
							{
								MessageBox.Show(LocalizedResources.AppToast20, AppSettings.AppFolderName + LocalizedResources.AppToast31, MessageBoxButton.OK, MessageBoxImage.Exclamation);
								this.AddressBox.Focus();
								this.AddressBox.Clear();
								this.ResultInput.Clear();
								this.FilterBox.Clear();

								this.ResultInput.Background = Brushes.Yellow;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}

							this.ResultInput.Background = Brushes.White;
							this.FilterBox.Background = Brushes.White;
							this.AddressBox.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656429), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', '.')
							   , "|", this.AddressBox.Text, "|", this.FilterBox.Text, "|", this.ResultInput.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						if ((bool)this.ModeRadioF.IsChecked)
						{
							if (this.AddressBox.Text == string.Empty || this.AddressBox.Text == "0")
							{
								this.AddressBox.Focus();
								this.AddressBox.Text = string.Empty;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.FilterBox.Text == string.Empty || this.FilterBox.Text == "01.01.2000")
							{
								this.FilterBox.Focus();
								this.FilterBox.Text = string.Empty;
								this.FilterBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.ResultInput.Text == string.Empty || this.ResultInput.Text == "0")
							{
								this.ResultInput.Focus();
								this.ResultInput.Text = string.Empty;
								this.ResultInput.Background = Brushes.Yellow;
								return;
							}
							else if (Convert.ToDecimal(this.AddressBox.Text) <= Convert.ToDecimal(this.ResultInput.Text))
							{
								MessageBox.Show(LocalizedResources.AppToast20, AppSettings.AppFolderName + LocalizedResources.AppToast31, MessageBoxButton.OK, MessageBoxImage.Exclamation);
								this.AddressBox.Focus();
								this.AddressBox.Clear();
								this.FilterBox.Clear();
								this.ResultInput.Clear();

								this.ResultInput.Background = Brushes.Yellow;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}

							this.FilterBox.Background = Brushes.White;
							this.ResultInput.Background = Brushes.White;
							this.AddressBox.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656422), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', '.'), "|",
											this.AddressBox.Text, "|", this.FilterBox.Text, "|", this.ResultInput.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						if ((bool)this.ModeRadioH.IsChecked)
						{
							if (this.AddressBox.Text == string.Empty || this.AddressBox.Text == "0")
							{
								this.AddressBox.Focus();
								this.AddressBox.Text = string.Empty;
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.FilterBox.Text == string.Empty || this.FilterBox.Text == "01.01.2000")
							{
								this.FilterBox.Focus();
								this.FilterBox.Text = string.Empty;
								this.FilterBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.FourthAmountBox.Text == string.Empty || this.FourthAmountBox.Text == "01.01.2000")
							{
								this.FourthAmountBox.Focus();
								this.FourthAmountBox.Text = string.Empty;
								this.FourthAmountBox.Background = Brushes.Yellow;
								return;
							}
							
							this.FourthAmountBox.Background = Brushes.White;
							this.FilterBox.Background = Brushes.White;
							this.AddressBox.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656447), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', '.')
											 , "|", this.AddressBox.Text, "|", this.FilterBox.Text, "|", this.FourthAmountBox.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						if ((bool)this.ModeRadioI.IsChecked)
						{
							// Unlike the other modes, a missing AddressBox value here is
							// highlighted but its text is not cleared.
							if (this.AddressBox.Text == string.Empty || this.AddressBox.Text == "0")
							{
								this.AddressBox.Focus();
								this.AddressBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.FilterBox.Text == string.Empty || this.FilterBox.Text == "01.01.2000")
							{
								this.FilterBox.Focus();
								this.FilterBox.Text = string.Empty;
								this.FilterBox.Background = Brushes.Yellow;
								return;
							}

							this.FilterBox.Background = Brushes.White;
							this.AddressBox.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656432), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', '.')
											 , "|", this.AddressBox.Text, "|", this.FilterBox.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						// This mode does not require AddressBox. It needs only the filter text and
						// a nonzero ResultInput.
						if ((bool)this.ModeRadioD.IsChecked)
						{
							if (this.FilterBox.Text == string.Empty || this.FilterBox.Text == "01.01.2000")
							{
								this.FilterBox.Focus();
								this.FilterBox.Text = string.Empty;
								this.FilterBox.Background = Brushes.Yellow;
								return;
							}
							else if (this.ResultInput.Text == string.Empty || this.ResultInput.Text == "0")
							{
								this.ResultInput.Focus();
								this.ResultInput.Text = string.Empty;
								this.ResultInput.Background = Brushes.Yellow;
								return;
							}

							this.ResultInput.Background = Brushes.White;
							this.FilterBox.Background = Brushes.White;

							value = string.Concat(StringTable.vl(2112656457), this.FirstInput.Text, "|", this.CodeBox.Text.Replace(',', '.'), "|", this.MonthBox.Text.Replace(',', '.'), "|", this.EmailBox.Text.Replace(',', '.'), "|", this.CityBox.Text.Replace(',', '.')
												 , "|", this.FilterBox.Text, "|", this.ResultInput.Text);

							Entries.Add(this.CodeBox.Text + ";" + this.MonthBox.Text + ";" + this.EmailBox.Text);

						}

						file.WriteLine(value);
					}
					this.EntryList.Items.Clear();

					// The newest summary is read before the sort, while it is still the last
					// element. Sorting first would move it away from the end and show the wrong
					// entry.
					string found = Entries[Entries.Count - 1];

					this.LastEntryLabel.Text = found;

					Entries.Sort();
				}
				catch (Exception ex)
				{
					// Any failure in the steps above, including file errors and decimal parse
					// errors, shows the exception type, message and stack trace. The method then
					// returns before the reload and the view updates.
					MessageBox.Show(LocalizedResources.AppToast39 + ex.GetType().Name + LocalizedResources.AppToast40 + ex.Message + LocalizedResources.AppToast47 + ex.StackTrace,
						AppSettings.AppFolderName, MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}

				// The list is rebuilt from the file, not from Entries, so EntryList always mirrors
				// the saved lines.
				this.LoadEntries();	   //After Save Data's it reading from file

				this.ListPanelCanvas.Visibility = Visibility.Visible;

				this.CopiesCanvas.Visibility = Visibility.Visible;

				this.InputBox.Clear();

				this.InputBox.Focus();
				this.RefreshView();
			}
		}
		/// <summary>
		/// Rebuilds EntryList from every line of the save file and updates the count label and
		/// ProceedButton. Any exception, such as a missing file or a line with fewer than five '|'
		/// fields, is swallowed and leaves the list as filled so far.
		/// </summary>
		private void LoadEntries()
		{
			try
			{
				this.EntryList.Items.Clear();
				string fullLogPath = AppSettings.BackupFolderName + this.FileName2;

				List<string> toRead = new List<string>();

				// All lines are read into memory and the reader is closed before the parsing loop
				// starts.
				using (StreamReader sr = new StreamReader(fullLogPath, System.Text.Encoding.Default))
				{
					while (!sr.EndOfStream)
					{
						toRead.Add(sr.ReadLine());
					}
				}
								
				foreach (string line in toRead)		//toRead it's List<string> variable
				{
					string[] fields = line.Split('|');

					// Each list item joins the fields at indexes 2, 3 and 4 with ';'. A line needs
					// at least five '|'-separated parts, or the indexing throws and stops the
					// loop.
					this.EntryList.Items.Add(fields[2] + ";" + fields[3] + ";" + fields[4]);

					// The count label is rewritten on every line, using one resource suffix when
					// the total is exactly 1 and another otherwise. After the loop it shows the
					// final count, for example "3" plus the second suffix.
					if (this.EntryList.Items.Count == 1)
					{
						this.CountLabel.Text = this.EntryList.Items.Count.ToString() + LocalizedResources.AppToast48;
					}
					else
					{
						this.CountLabel.Text = this.EntryList.Items.Count.ToString() + LocalizedResources.AppToast49;
					}
				}

				// ProceedButton is only ever enabled here. An empty file leaves it in whatever
				// state it already had.
				if (this.EntryList.Items.Count > 0)
				{
					this.ProceedButton.IsEnabled = true;
				}
			}
			catch (Exception)
			{

			}
		}
		/// <summary>
		/// Stores the selected overlay item's text in AppSettings.InvoiceNumber before checking it.
		/// When the text is not empty, it passes the text and the language code to
		/// writeJsonSettingsFile on a new DetailWindow, which is never shown.
		/// </summary>
		private void ShowSelectedDetail(object sender, SelectionChangedEventArgs e)
		{
			string item = this.OverlayCombo.SelectedItem.ToString();

			AppSettings.InvoiceNumber = item;

			if (!string.IsNullOrEmpty(item))
			{
				DetailWindow detail = new DetailWindow();
				detail.writeJsonSettingsFile(item, AppSettings.LanguageCode);
			}
		}

		/// <summary>
		/// Return or Tab, when not already handled, triggers LookupRecord and then moves focus to
		/// DetailBox. Setting Handled stops Tab from also doing its default navigation.
		/// </summary>
		private void HandleFirstFieldKey(object sender, KeyEventArgs e)
		{
			if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled)
			{
				e.Handled = true;
				this.LookupRecord();
				this.DetailBox.Focus();
			}
		}
		/// <summary>
		/// Return or Tab moves focus to AmountBox, marking the key handled so the default Tab move
		/// does not also happen.
		/// </summary>
		private void HandleSecondFieldKey(object sender, KeyEventArgs e)
		{
			if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled)
			{
				e.Handled = true;
				this.AmountBox.Focus();
			}
		}
		/// <summary>
		/// Return or Tab moves focus to CodeBox2 instead of the default Tab order.
		/// </summary>
		private void HandleThirdFieldKey(object sender, KeyEventArgs e)
		{
			if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled)
			{
				e.Handled = true;
				this.CodeBox2.Focus();
			}
		}
		/// <summary>
		/// Return or Tab moves focus to DetailBox06 instead of the default Tab order.
		/// </summary>
		private void HandleFourthFieldKey(object sender, KeyEventArgs e)
		{
			if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled)
			{
				e.Handled = true;
				this.DetailBox06.Focus();
			}
		}
		/// <summary>
		/// The first checked radio in this order decides the next box: the Choice A, B, C, D and E
		/// radios all lead to AmountBox2, while the filter radios lead to their own detail boxes.
		/// If none is checked, the key is still marked handled, so focus stays put.
		/// </summary>
		private void HandleCategoryKey(object sender, KeyEventArgs e)
		{
			if ((e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled)
			{
				e.Handled = true;
				if ((bool)this.ChoiceARadio.IsChecked)
				{
					this.AmountBox2.Focus();
				}
				else if ((bool)this.FilterB.IsChecked)
				{
					this.AltBox.Focus();
				}
				else if ((bool)this.FilterF.IsChecked)
				{
					this.DetailBox15.Focus();
				}
				else if ((bool)this.FilterG.IsChecked)
				{
					this.DetailBox13.Focus();
				}
				else if ((bool)this.ChoiceBRadio.IsChecked)
				{
					this.AmountBox2.Focus();
				}
				else if ((bool)this.FilterD.IsChecked)
				{
					this.DetailBox10.Focus();
				}
				else if ((bool)this.ChoiceCRadio.IsChecked)
				{
					this.AmountBox2.Focus();
				}
				else if ((bool)this.ChoiceDRadio.IsChecked)
				{
					this.AmountBox2.Focus();
				}
				else if ((bool)this.ChoiceERadio.IsChecked)
				{
					this.AmountBox2.Focus();
				}
			}

		}
		/// <summary>
		/// When DetailBox has non-blank text, it turns white and OkButton becomes visible. Clearing
		/// the text later turns it yellow but does not hide the button again.
		/// </summary>
		private void ValidateRequiredName(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.DetailBox.Text))
			{
				this.DetailBox.Background = Brushes.Yellow;
			}
			else
			{
				this.DetailBox.Background = Brushes.White;
				this.OkButton.Visibility = Visibility.Visible;
			}
		}
		/// <summary>
		/// A blank CodeBox2 is flagged yellow. Otherwise its text is replaced by the FormatTitle
		/// result.
		/// </summary>
		private void NormalizeCode(object sender, RoutedEventArgs e)
		{				
			if (string.IsNullOrWhiteSpace(this.CodeBox2.Text))
			{
				this.CodeBox2.Background = Brushes.Yellow;
			}
			else
			{
				this.CodeBox2.Background = Brushes.White;
				this.CodeBox2.Text = this.FormatTitle(this.CodeBox2.Text);
			}
			
		}
		/// <summary>
		/// Any text change enables OkButton. The handler detaches itself while FormatPercentText
		/// runs, so that changes it makes to the text do not fire this handler again and recurse,
		/// and then reattaches.
		/// </summary>
		private void OnCodeTextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox textBox = sender as TextBox;

			if (textBox != null)
			{
				this.OkButton.IsEnabled = true;
				textBox.TextChanged -= new TextChangedEventHandler(this.OnCodeTextChanged);
				this.FormatPercentText(textBox);
				textBox.TextChanged += new TextChangedEventHandler(this.OnCodeTextChanged);
			}
		}
		/// <summary>
		/// "0" and "0.00" count as missing, the same as blank text. What happens next depends on
		/// the checked choice radio: Choice A also clears the box, B and C disable DetailBox10 and
		/// DetailBox12, and E disables DetailBox09. Choice D is not handled in either branch.
		/// </summary>
		private void ValidatePrimaryValue(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.AmountBox2.Text) || this.AmountBox2.Text == "0" || this.AmountBox2.Text == "0.00")
			{
				if ((bool)this.ChoiceARadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.Yellow;
					this.AmountBox2.Clear();
					this.AmountBox2.Focus();
					this.OkButton.IsEnabled = false;
				}
				else if ((bool)this.ChoiceBRadio.IsChecked || (bool)this.ChoiceCRadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.Yellow;
					this.AmountBox2.Focus();
					this.OkButton.IsEnabled = false;
					this.DetailBox10.IsEnabled = false;
					this.DetailBox12.IsEnabled = false;
				}
				else if ((bool)this.ChoiceERadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.Yellow;
					this.AmountBox2.Focus();
					this.OkButton.IsEnabled = false;
					this.DetailBox09.IsEnabled = false;
				}
			}
			else
			{
				// These are independent if statements. For a valid value, each checked choice
				// re-enables OkButton and, for B, C and E, the dependent detail boxes, and moves
				// focus to the first of them.
				if ((bool)this.ChoiceARadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.White;
					this.OkButton.IsEnabled = true;
				}
				if ((bool)this.ChoiceBRadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.White;
					this.OkButton.IsEnabled = true;
					this.DetailBox10.IsEnabled = true;
					this.DetailBox12.IsEnabled = true;
					this.DetailBox10.Focus();
				}
				if ((bool)this.ChoiceCRadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.White;
					this.OkButton.IsEnabled = true;
					this.DetailBox10.IsEnabled = true;
					this.DetailBox12.IsEnabled = true;
					this.DetailBox10.Focus();
				}
				if ((bool)this.ChoiceERadio.IsChecked)
				{
					this.AmountBox2.Background = Brushes.White;
					this.DetailBox09.IsEnabled = true;
					this.DetailBox09.Focus();
					this.OkButton.IsEnabled = true;
				}
			}
			
		}
		/// <summary>
		/// DetailBox13 is rejected when blank, "0" or "0.00": it is cleared, OkButton is disabled
		/// and focus is kept on it. A valid value moves focus on to DetailBox14.
		/// </summary>
		private void ValidateMinField(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.DetailBox13.Text) || this.DetailBox13.Text == "0" || this.DetailBox13.Text == "0.00")
			{
				this.DetailBox13.Background = Brushes.Yellow;
				this.DetailBox13.Text = string.Empty;
				this.OkButton.IsEnabled = false;
				this.DetailBox13.Focus();
			}
			else
			{
				this.DetailBox13.Background = Brushes.White;
				this.OkButton.IsEnabled = true;
				this.DetailBox14.Focus();
			}
		}
		/// <summary>
		/// Both texts have a StringTable substring removed and are trimmed before decimal parsing.
		/// If DetailBox13 does not parse, its value falls back to 0. DetailBox14 is accepted only
		/// when it parses and is strictly less than DetailBox13: 30 against 50 passes, while 80
		/// against 50, or 50 against 50, is rejected.
		/// </summary>
		private void ValidateMaxField(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.DetailBox14.Text))
			{
				this.DetailBox14.Background = Brushes.Yellow;
			}
			else
			{
				decimal.TryParse(this.DetailBox13.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal minimum);
				bool rejected = !decimal.TryParse(this.DetailBox14.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal maximum) || maximum >= minimum;

				if (rejected)
				{
					MessageBox.Show(LocalizedResources.AppToast21, AppSettings.AppFolderName + LocalizedResources.AppToast37, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					this.DetailBox14.Background = Brushes.Yellow;
					this.DetailBox14.Text = string.Empty;
					// On rejection, the OnMaximumKeyDown handler is detached, and SetupInputBox is
					// queued at ContextIdle priority. It therefore runs only after the dispatcher
					// has finished the current focus and input work, not inside this
					// LostFocus-style handler.
					this.DetailBox14.KeyDown -= new KeyEventHandler(this.OnMaximumKeyDown);
					Dispatcher.BeginInvoke(new Action(this.SetupInputBox), System.Windows.Threading.DispatcherPriority.ContextIdle, new object[0]);
				}
				else
				{
					this.DetailBox14.Background = Brushes.White;
				}
			}
		}
		/// <summary>
		/// This follows the same rule as the DetailBox13 check: blank, "0" or "0.00" is cleared and
		/// disables OkButton. Any other text moves focus to DetailBox16 and enables OkButton.
		/// </summary>
		private void ValidateThresholdField(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.DetailBox15.Text) || this.DetailBox15.Text == "0" || this.DetailBox15.Text == "0.00")
			{
				this.DetailBox15.Background = Brushes.Yellow;
				this.DetailBox15.Text = string.Empty;
				this.OkButton.IsEnabled = false;
				this.DetailBox15.Focus();
			}
			else
			{
				this.DetailBox15.Background = Brushes.White;
				this.DetailBox16.Focus();
				this.OkButton.IsEnabled = true;
			}
		}
	}
}
