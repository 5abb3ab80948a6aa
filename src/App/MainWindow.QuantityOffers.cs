/*
 * Validates the numeric entries of this window against whichever option radio button is checked,
 * colouring a box yellow (invalid) or white (valid) and controlling OkButton. The KeyDown handlers
 * react to Return or Tab: a valid entry focuses OkButton and simulates a click on it. The
 * routed-event validators apply the same rules to DetailBox12, DetailBox10 and DetailBox09 but
 * only enable or disable OkButton. All of them read the same shared controls: AmountBox2, the
 * three detail boxes and the option radios. OnInputChanged re-enables OkButton on any text edit,
 * and the input filters reject keystrokes that fail a regular expression. A static routine also
 * deletes top-level files from two folders and logs the outcome, and ShowAbout shows an
 * information box.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace App
{
	public sealed partial class MainWindow : Window, IComponentConnector
	{
		/// <summary>
		/// Tests ChoiceBRadio, FilterD and ChoiceCRadio in that order, and only the first checked
		/// one is validated. If none is checked, the key is still marked handled and nothing else
		/// happens.
		/// </summary>
		private void OnValueKeyDown(object sender, KeyEventArgs e)
		{
			bool commit = (e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled;
			if (commit)
			{
				// Marking the key handled also stops Tab from moving focus, so every branch below
				// sets focus itself.
				e.Handled = true;
				bool? isChecked = ChoiceBRadio.IsChecked;
				bool choiceB = isChecked.GetValueOrDefault();
				decimal amount;
				decimal value;
				if (choiceB)
				{
					// Removes the StringTable.vl text and trims before parsing. A failed parse
					// leaves amount at 0, so with AmountBox2 "abc" any parsed DetailBox12 value
					// such as 5 satisfies 5 >= 0 and is treated as too large.
					decimal.TryParse(AmountBox2.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out amount);
					// The entry counts as missing when it is blank or equals either of two
					// StringTable values. In that case the box is emptied, highlighted and
					// refocused without showing a message.
					bool missing = string.IsNullOrWhiteSpace(DetailBox12.Text) || DetailBox12.Text == StringTable.vl(2112656857) || DetailBox12.Text == StringTable.vl(2112657385);
					if (missing)
					{
						DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
						DetailBox12.Text = string.Empty;
						DetailBox12.Focus();
					}
					else
					{
						bool parsed = decimal.TryParse(DetailBox12.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out value);
						if (parsed)
						{
							// The entered value must be strictly below the amount: with amount
							// 100, 99.99 passes but 100 fails. Text equal to one particular
							// StringTable value also fails, whatever its numeric value.
							bool tooLarge = value >= amount || DetailBox12.Text == StringTable.vl(2112625959);
							if (tooLarge)
							{
								DetailBox12.Clear();
								DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
								MessageBox.Show(StringTable.vl(2112664030), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
								DetailBox12.Focus();
							}
							else
							{
								DetailBox12.Background = System.Windows.Media.Brushes.White;
								OkButton.Focus();
								// A valid entry commits through a simulated click, so OkButton's
								// own click logic runs exactly as if the user had pressed it.
								ButtonExtensions.SimulateClick(OkButton);
							}
						}
						else
						{
							DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
							MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
							DetailBox12.Focus();
						}
					}
				}
				else
				{
					// FilterD only requires that DetailBox12 is not missing. There is no numeric
					// parse and no comparison with AmountBox2.
					isChecked = FilterD.IsChecked;
					bool filterChecked = isChecked.GetValueOrDefault();
					if (filterChecked)
					{
						bool missing = string.IsNullOrWhiteSpace(DetailBox12.Text) || DetailBox12.Text == StringTable.vl(2112656857) || DetailBox12.Text == StringTable.vl(2112657385);
						if (missing)
						{
							DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
							DetailBox12.Text = string.Empty;
							DetailBox12.Focus();
						}
						else
						{
							DetailBox12.Background = System.Windows.Media.Brushes.White;
							OkButton.Focus();
							ButtonExtensions.SimulateClick(OkButton);
						}
					}
					else
					{
						isChecked = ChoiceCRadio.IsChecked;
						bool choiceC = isChecked.GetValueOrDefault();
						if (choiceC)
						{
							// ChoiceCRadio repeats the ChoiceBRadio rule, using AmountBox2 as the
							// exclusive upper limit.
							decimal.TryParse(AmountBox2.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal limit);
							bool missing = string.IsNullOrWhiteSpace(DetailBox12.Text) || DetailBox12.Text == StringTable.vl(2112656857) || DetailBox12.Text == StringTable.vl(2112657385);
							if (missing)
							{
								DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
								DetailBox12.Text = string.Empty;
								DetailBox12.Focus();
							}
							else
							{
								decimal entered;
								bool parsed = decimal.TryParse(DetailBox12.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out entered);
								if (parsed)
								{
									bool tooLarge = entered >= limit || DetailBox12.Text == StringTable.vl(2112625959);
									if (tooLarge)
									{
										DetailBox12.Clear();
										DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
										MessageBox.Show(StringTable.vl(2112664030), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
										DetailBox12.Focus();
									}
									else
									{
										DetailBox12.Background = System.Windows.Media.Brushes.White;
										OkButton.Focus();
										ButtonExtensions.SimulateClick(OkButton);
									}
								}
								else
								{
									DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
									MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
									DetailBox12.Focus();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks DetailBox10 first. Blank text, or text equal to one StringTable value, disables
		/// OkButton and returns before any radio is examined. When no radio matches, OkButton is
		/// left as it was.
		/// </summary>
		private void ValidateMinimum(object sender, RoutedEventArgs e)
		{
			bool missing = string.IsNullOrWhiteSpace(DetailBox10.Text) || DetailBox10.Text == StringTable.vl(2112625959);
			if (missing)
			{
				DetailBox10.Background = System.Windows.Media.Brushes.Yellow;
				OkButton.IsEnabled = false;
				return;
			}
			bool? isChecked = ChoiceBRadio.IsChecked;
			bool choiceB = isChecked.GetValueOrDefault();
			if (choiceB)
			{
				// DetailBox10 is converted with Convert.ToInt32, so this path expects integer
				// text. A value of 1 is rejected and the box cleared, while 2 or more enables
				// OkButton and moves focus to DetailBox12.
				bool tooSmall = Convert.ToInt32(DetailBox10.Text) < 2;
				if (tooSmall)
				{
					MessageBox.Show(StringTable.vl(2112656945), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
					DetailBox10.Background = System.Windows.Media.Brushes.Yellow;
					OkButton.IsEnabled = false;
					DetailBox10.Text = string.Empty;
				}
				else
				{
					DetailBox10.Background = System.Windows.Media.Brushes.White;
					DetailBox12.Focus();
					OkButton.IsEnabled = true;
				}
			}
			else
			{
				isChecked = FilterD.IsChecked;
				bool filterChecked = isChecked.GetValueOrDefault();
				if (filterChecked)
				{
					// FilterD and ChoiceCRadio accept any non-missing DetailBox10 without a range
					// check.
					DetailBox10.Background = System.Windows.Media.Brushes.White;
					DetailBox12.Focus();
					OkButton.IsEnabled = true;
				}
				else
				{
					isChecked = ChoiceCRadio.IsChecked;
					bool choiceC = isChecked.GetValueOrDefault();
					if (choiceC)
					{
						DetailBox10.Background = System.Windows.Media.Brushes.White;
						DetailBox12.Focus();
						OkButton.IsEnabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Applies the DetailBox12 rules of OnValueKeyDown, but only toggles OkButton.IsEnabled and
		/// never moves focus or clicks.
		/// </summary>
		private void ValidateAmount(object sender, RoutedEventArgs e)
		{
			bool? isChecked = ChoiceBRadio.IsChecked;
			bool choiceB = isChecked.GetValueOrDefault();
			if (choiceB)
			{
				decimal.TryParse(AmountBox2.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal amount);
				bool missing = string.IsNullOrWhiteSpace(DetailBox12.Text) || DetailBox12.Text == StringTable.vl(2112656857) || DetailBox12.Text == StringTable.vl(2112657385);
				if (missing)
				{
					DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
					DetailBox12.Text = string.Empty;
					OkButton.IsEnabled = false;
				}
				else
				{
					decimal value;
					bool parsed = decimal.TryParse(DetailBox12.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out value);
					if (parsed)
					{
						bool tooLarge = value >= amount || DetailBox12.Text == StringTable.vl(2112625959);
						if (tooLarge)
						{
							DetailBox12.Clear();
							DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
							MessageBox.Show(StringTable.vl(2112664030), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
							OkButton.IsEnabled = false;
						}
						else
						{
							DetailBox12.Background = System.Windows.Media.Brushes.White;
							OkButton.IsEnabled = true;
						}
					}
					else
					{
						DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
						MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
						OkButton.IsEnabled = false;
					}
				}
				// Once ChoiceBRadio has been handled, the FilterD and ChoiceCRadio tests are
				// skipped.
				return;
			}
			isChecked = FilterD.IsChecked;
			bool filterChecked = isChecked.GetValueOrDefault();
			// When FilterD is checked and the text is present, execution continues to the
			// ChoiceCRadio test rather than returning.
			if (filterChecked)
			{
				bool missing = string.IsNullOrWhiteSpace(DetailBox12.Text) || DetailBox12.Text == StringTable.vl(2112656857) || DetailBox12.Text == StringTable.vl(2112657385);
				if (missing)
				{
					DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
					DetailBox12.Text = string.Empty;
					OkButton.IsEnabled = false;
					return;
				}
			}
			isChecked = ChoiceCRadio.IsChecked;
			bool choiceC = isChecked.GetValueOrDefault();
			if (choiceC)
			{
				// As with ChoiceBRadio, an unparsable AmountBox2 gives a limit of 0.
				decimal.TryParse(AmountBox2.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out decimal limit);
				bool missing = string.IsNullOrWhiteSpace(DetailBox12.Text) || DetailBox12.Text == StringTable.vl(2112656857) || DetailBox12.Text == StringTable.vl(2112657385);
				if (missing)
				{
					DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
					DetailBox12.Text = string.Empty;
					OkButton.IsEnabled = false;
				}
				else
				{
					decimal entered;
					bool parsed = decimal.TryParse(DetailBox12.Text.Replace(StringTable.vl(2112657227), string.Empty).Trim(), out entered);
					if (parsed)
					{
						bool tooLarge = entered >= limit || DetailBox12.Text == StringTable.vl(2112625959);
						if (tooLarge)
						{
							DetailBox12.Clear();
							DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
							MessageBox.Show(StringTable.vl(2112664030), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
							OkButton.IsEnabled = false;
						}
						else
						{
							DetailBox12.Background = System.Windows.Media.Brushes.White;
							OkButton.IsEnabled = true;
						}
					}
					else
					{
						DetailBox12.Background = System.Windows.Media.Brushes.Yellow;
						MessageBox.Show(StringTable.vl(2112657077), AppSettings.AppFolderName + StringTable.vl(2112657110), MessageBoxButton.OK, MessageBoxImage.Exclamation);
						OkButton.IsEnabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Validates DetailBox09 when Return or Tab is pressed. A missing entry is cleared,
		/// OkButton is disabled and focus returns to the box.
		/// </summary>
		private void OnMaxKeyDown(object sender, KeyEventArgs e)
		{
			bool commit = (e.Key == Key.Return || e.Key == Key.Tab) && !e.Handled;
			if (commit)
			{
				e.Handled = true;
				bool missing = string.IsNullOrWhiteSpace(DetailBox09.Text) || DetailBox09.Text == StringTable.vl(2112625959);
				if (missing)
				{
					DetailBox09.Background = System.Windows.Media.Brushes.Yellow;
					DetailBox09.Clear();
					OkButton.IsEnabled = false;
					DetailBox09.Focus();
				}
				else
				{
					bool? isChecked = ChoiceDRadio.IsChecked;
					bool choiceD = isChecked.GetValueOrDefault();
					if (choiceD)
					{
						// DetailBox10 must parse as an integer strictly greater than DetailBox09.
						// With DetailBox10 "10", DetailBox09 "10" is rejected and "9" is accepted.
						// If DetailBox10 does not parse, the entry is always rejected.
						bool notAboveMinimum = !int.TryParse(DetailBox10.Text, out int minimum) || minimum <= Convert.ToInt32(DetailBox09.Text);
						if (notAboveMinimum)
						{
							MessageBox.Show(StringTable.vl(2112663887));
							DetailBox09.Background = System.Windows.Media.Brushes.Yellow;
							DetailBox09.Text = string.Empty;
							OkButton.IsEnabled = false;
							DetailBox09.Focus();
							return;
						}
						DetailBox09.Background = System.Windows.Media.Brushes.White;
						OkButton.IsEnabled = true;
						OkButton.Focus();
						// After the ChoiceDRadio click, control does not return, so the
						// ChoiceERadio test below still runs.
						ButtonExtensions.SimulateClick(OkButton);
					}
					// ChoiceERadio is tested independently of ChoiceDRadio. It requires
					// DetailBox09 to be at least 2, and int.Parse expects integer text.
					isChecked = ChoiceERadio.IsChecked;
					bool choiceE = isChecked.GetValueOrDefault();
					if (choiceE)
					{
						bool tooSmall = int.Parse(DetailBox09.Text) < 2;
						if (tooSmall)
						{
							MessageBox.Show(StringTable.vl(2112663725));
							DetailBox09.Background = System.Windows.Media.Brushes.Yellow;
							DetailBox09.Clear();
							OkButton.IsEnabled = false;
							DetailBox09.Focus();
						}
						else
						{
							DetailBox09.Background = System.Windows.Media.Brushes.White;
							OkButton.IsEnabled = true;
							OkButton.Focus();
							ButtonExtensions.SimulateClick(OkButton);
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the same DetailBox09 rules as OnMaxKeyDown without clicking. It only ever
		/// disables OkButton, so re-enabling it relies on OnInputChanged or another handler.
		/// </summary>
		private void ValidateMaximum(object sender, RoutedEventArgs e)
		{
			bool missing = string.IsNullOrWhiteSpace(DetailBox09.Text) || DetailBox09.Text == StringTable.vl(2112625959);
			if (missing)
			{
				DetailBox09.Background = System.Windows.Media.Brushes.Yellow;
				DetailBox09.Clear();
				OkButton.IsEnabled = false;
				DetailBox09.Focus();
				return;
			}
			bool? isChecked = ChoiceDRadio.IsChecked;
			bool choiceD = isChecked.GetValueOrDefault();
			if (choiceD)
			{
				// The comparison here uses int.Parse, where OnMaxKeyDown uses Convert.ToInt32;
				// both give the same ordering rule, so 10 versus 10 is rejected.
				bool notAboveMinimum = !int.TryParse(DetailBox10.Text, out int minimum) || minimum <= int.Parse(DetailBox09.Text);
				if (notAboveMinimum)
				{
					MessageBox.Show(StringTable.vl(2112663887));
					DetailBox09.Background = System.Windows.Media.Brushes.Yellow;
					DetailBox09.Text = string.Empty;
					OkButton.IsEnabled = false;
					DetailBox09.Focus();
					return;
				}
			}
			isChecked = ChoiceERadio.IsChecked;
			bool choiceE = isChecked.GetValueOrDefault();
			if (choiceE && int.Parse(DetailBox09.Text) < 2)
			{
				MessageBox.Show(StringTable.vl(2112663725));
				DetailBox09.Background = System.Windows.Media.Brushes.Yellow;
				DetailBox09.Text = string.Empty;
				OkButton.IsEnabled = false;
				DetailBox09.Focus();
			}
		}

		private void OnInputChanged(object sender, TextChangedEventArgs e)
		{
			// Any edit re-enables OkButton, so a disabled state set by validation lasts only until
			// the next text change.
			OkButton.IsEnabled = true;
		}

		private void FilterValueInput(object sender, TextCompositionEventArgs e)
		{
			// Setting Handled when the typed text does not match the StringTable.vl pattern stops
			// WPF from inserting that text into the box.
			e.Handled = !Regex.IsMatch(e.Text, StringTable.vl(2112656998));
		}

		private void FilterMaxInput(object sender, TextCompositionEventArgs e)
		{
			// Uses the same pattern as FilterValueInput.
			e.Handled = !Regex.IsMatch(e.Text, StringTable.vl(2112656998));
		}

		/// <summary>
		/// Walks two folders: the system temp path and a StringTable.vl path. Only top-level files
		/// matching the search pattern are deleted, and subfolders are left untouched. A missing
		/// folder, or one that cannot be listed, is logged and skipped, so one bad folder does not
		/// stop the other.
		/// </summary>
		private static void DeleteTempFiles()
		{
			string[] folders = new string[2]
			{
				System.IO.Path.GetTempPath(),
				StringTable.vl(2112663760)
			};
			foreach (string folder in folders)
			{
				if (!System.IO.Directory.Exists(folder))
				{
					System.Console.WriteLine(StringTable.vl(2112663582) + folder);
					continue;
				}
				System.Console.WriteLine(StringTable.vl(2112663615) + folder);
				string[] files;
				try
				{
					files = System.IO.Directory.GetFiles(folder, StringTable.vl(2112663644), SearchOption.TopDirectoryOnly);
				}
				catch (Exception ex)
				{
					System.Console.WriteLine(StringTable.vl(2112663632) + folder + StringTable.vl(2112663667) + ex.Message);
					continue;
				}
				// The counters are reset for each folder, so each summary line reports that folder
				// alone.
				int deleted = 0;
				int failed = 0;
				System.IO.FileInfo fileInfo;
				foreach (string file in files)
				{
					// Each file has its own try block, so a locked or protected file is counted as
					// failed and the loop moves on to the next file.
					try
					{
						fileInfo = new System.IO.FileInfo(file);
						if (fileInfo.IsReadOnly)
						{
							// File.Delete throws UnauthorizedAccessException for read-only files,
							// so the attribute is cleared first.
							fileInfo.IsReadOnly = false;
						}
						System.IO.File.Delete(file);
						System.Console.WriteLine(StringTable.vl(2112664452) + file);
						deleted++;
					}
					catch (System.IO.IOException)
					{
						System.Console.WriteLine(StringTable.vl(2112664487) + file);
						failed++;
					}
					catch (System.UnauthorizedAccessException)
					{
						System.Console.WriteLine(StringTable.vl(2112664530) + file);
						failed++;
					}
					catch (Exception ex)
					{
						System.Console.WriteLine(StringTable.vl(2112664339) + file + StringTable.vl(2112663667) + ex.Message);
						failed++;
					}
				}
				// The format placeholders receive, in order, the folder, the deleted count and the
				// failed count.
				System.Console.WriteLine(string.Format(StringTable.vl(2112664386), folder, deleted, failed));
			}
		}

		private void ShowAbout(object sender, MouseButtonEventArgs e)
		{
			// Triggered by a mouse button event, it shows a modal information box with text and
			// caption from StringTable.vl.
			MessageBox.Show(StringTable.vl(2112664221), StringTable.vl(2112662608), MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}
	}
}
