using ExcelDataReader;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SKGL;

namespace App
	{
    /// <summary>
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    public sealed partial class MainWindow2 : Window
    {
        int machineCode;
        DispatcherTimer countdownTimer = new DispatcherTimer();
        int keyState = 0;
        string priceText;
        string customerToken = string.Empty;
        string paymentToken = string.Empty;
        string authorizationUrl = string.Empty;
        string amount;
        string expiryDate;
        string paymentOption = StringTable.vl(2112630966);
        string paymentCurrency = StringTable.vl(2112630996);
        string description;
        public MainWindow2()
        {
            InitializeComponent();
            countdownTimer.Tick += (sender, e) =>
            {
                if (AppSettings.ItemCount > 0)
                {
                    AppSettings.ItemCount--;
                    countdownText.Text = AppSettings.ItemCount.ToString();
                    if (AppSettings.ItemCount == 0)
                    {
                        Process.Start(StringTable.vl(2112631017));
                        Application.Current.Shutdown();
                    }
                }
            };
            countdownTimer.Interval = new TimeSpan(0, 0, 1);
            countdownTimer.Start();
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (keyState == 0)
            {
                if (MessageBox.Show(StringTable.vl(2112631027), AppSettings.AppFolderName + StringTable.vl(2112632284), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Application.Current.Shutdown();
                }
            }
            else if (keyState == 2)
            {
                if (MessageBox.Show(StringTable.vl(2112630821), AppSettings.AppFolderName + StringTable.vl(2112632284), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Application.Current.Shutdown();
                }
            }
            else if (keyState == 1)
            {
                if (MessageBox.Show(StringTable.vl(2112630855), AppSettings.AppFolderName + StringTable.vl(2112632284), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Application.Current.Shutdown();
                }
            }
        }
        public void SendActivationRequest()
        {
            try
            {
                string http = AppSettings.BackupPath + StringTable.vl(2112631544);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(http);
                httpWebRequest.Method = StringTable.vl(2112631304);
                httpWebRequest.Headers[StringTable.vl(2112631141)] = AppSettings.TemplatePath;
                string postData = StringTable.vl(2112631299) + customerToken + StringTable.vl(2112631315)
                    + paymentCurrency + StringTable.vl(2112631359)
                    + amount + StringTable.vl(2112631373) + expiryDate + StringTable.vl(2112631389)
                    + paymentOption + StringTable.vl(2112631401) + description;
                byte[] bytes = Encoding.UTF8.GetBytes(postData);
                httpWebRequest.ContentLength = bytes.Length;
                httpWebRequest.ContentType = StringTable.vl(2112631411);
                using (Stream stream = httpWebRequest.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string end = new StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
                dynamic result = JsonConvert.DeserializeObject(end);
                paymentToken = (string)(result.access_token);
                http = AppSettings.BackupPath + StringTable.vl(2112630187) + paymentToken;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(http);
                httpWebRequest.Method = StringTable.vl(2112631304);
                httpWebRequest.Headers[StringTable.vl(2112631141)] = AppSettings.TemplatePath;
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string end2 = new StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
                dynamic result2 = JsonConvert.DeserializeObject(end2);
                authorizationUrl = (string)(result2.authorization_url);
                Uri paymentUri;
                if (Uri.TryCreate(authorizationUrl, UriKind.Absolute, out paymentUri)
                    && (paymentUri.Scheme == Uri.UriSchemeHttps || paymentUri.Scheme == Uri.UriSchemeHttp))
                {
                    Process.Start(paymentUri.AbsoluteUri);
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (HttpWebResponse httpWebResponse = (HttpWebResponse)ex.Response)
                    using (StreamReader responseData = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        string str = responseData.ReadToEnd();
                        MessageBox.Show(StringTable.vl(2112630230) + ex.Message + StringTable.vl(2112630021) + str);
                    }
                }
                else
                {
                    MessageBox.Show(StringTable.vl(2112630230) + ex.Message);
                }
            }
        }
        public void PostRegistrationData(string value1, string value2, string value3, string value4, string value5, string value6, string value7, string value8, string value9, string value10, string value11, string value12)
        {
            string url = AppSettings.BackupPath + StringTable.vl(2112630039);
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = StringTable.vl(2112631304);
            httpWebRequest.Headers[StringTable.vl(2112631141)] = AppSettings.TemplatePath;
            string postData = StringTable.vl(2112630048) + value1 +
                  StringTable.vl(2112630068) + value2 +
                  StringTable.vl(2112630090) + value3 +
                  StringTable.vl(2112630106) + value4 +
                  StringTable.vl(2112630122) + value5 +
                  StringTable.vl(2112630128) + value6 +
                  StringTable.vl(2112629891) + value7 +
                  StringTable.vl(2112629932) + value8 +
                  StringTable.vl(2112629921) + value9 +
                  StringTable.vl(2112629943) + value10 +
                  StringTable.vl(2112629954) + value11 +
                  StringTable.vl(2112629998) + value12;
            byte[] bytes = Encoding.UTF8.GetBytes(postData);
            httpWebRequest.ContentLength = bytes.Length;
            httpWebRequest.ContentType = StringTable.vl(2112631411);
            using (Stream stream = httpWebRequest.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            string end = new StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
            dynamic result = JsonConvert.DeserializeObject(end);
            customerToken = (string)(result.access_token);
        }
        static string DownloadPrice()
        {
            string baseurl = AppSettings.SmtpFromAddress + StringTable.vl(2112631735);
            int maxRetries = 3;
            int retryDelay = 2000;
            for (int i = 0; i < maxRetries; i++)
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    using (WebClient webClient = new WebClient())
                    {
                        try
                        {
                            string data = webClient.DownloadString(baseurl);
                            string[] parts = data.Split(new string[] { StringTable.vl(2112633764), StringTable.vl(2112631783), StringTable.vl(2112631807) }, StringSplitOptions.None);
                            if (parts.Length >= 2)
                            {
                                return parts[1];
                            }
                            else
                            {
                                MessageBox.Show(StringTable.vl(2112631799));
                            }
                        }
                        catch (Exception ex)
                        {
                            if (i == maxRetries - 1)
                            {
                                MessageBox.Show(StringTable.vl(2112631612) + ex.Message);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(retryDelay);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(StringTable.vl(2112631670), StringTable.vl(2112631491), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            return null;
        }
        async Task LoadCustomerAsync()
        {
            var areq = new Uri(AppSettings.BackupPath + StringTable.vl(2112633781));
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            HttpClient httpClient = new HttpClient
            {
                BaseAddress = areq
            };
            using (var handler = httpClient)
            {
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation(StringTable.vl(2112631141), AppSettings.TemplatePath);
                string reqauthorize = StringTable.vl(2112631152) + AppSettings.AppCopyright;
                var resAuthorizeCode = await httpClient.GetAsync(reqauthorize);
                using (var handler1 = resAuthorizeCode)
                {
                    string resultAuthorizeCode = await resAuthorizeCode.Content.ReadAsStringAsync();
                    dynamic result = JsonConvert.DeserializeObject<dynamic>(resultAuthorizeCode);
                    if (result[StringTable.vl(2112630937)] > 0)
                    {
                        customerToken = (string)result[StringTable.vl(2112630947)][0].access_token;
                        ContinueActivation();
                    }
                    else
                    {
                        PostRegistrationData(AppSettings.AppAuthor, AppSettings.AppVersion, AppSettings.AppCopyright, AppSettings.AppContact, AppSettings.AppDescription, string.Empty, AppSettings.AppLicense, AppSettings.AppSupportEmail, AppSettings.AppSupportPhone, AppSettings.AppSupportUrl, AppSettings.AppSupportHours, AppSettings.AppWebsite);
                        ContinueActivation();
                    }
                }
            }
        }
        private void KeyTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            keyTextBox.MaxLength = 23;
            keyState = 1;
        }
        private void ActivateButton_Click(object sender, RoutedEventArgs e)
        {
            if (keyTextBox.Text == machineCodeBox.Text)
            {
                if (MessageBox.Show(StringTable.vl(2112630014), AppSettings.AppFolderName + StringTable.vl(2112629777), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ConnectionTester connectionTester = new ConnectionTester();
                    MessageBox.Show(connectionTester.ResultMessage, AppSettings.AppFolderName + StringTable.vl(2112629777), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    Process.Start(StringTable.vl(2112631017));
                    Application.Current.Shutdown();
                }
                else
                {
                    keyTextBox.Text = string.Empty;
                    keyTextBox.Focus();
                }
            }
            else if (keyTextBox.Text == string.Empty)
            {
                MessageBox.Show(StringTable.vl(2112629813), AppSettings.AppFolderName + StringTable.vl(2112632284), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                keyTextBox.Focus();
            }
            else
            {
                Validate validate = new Validate();
                machineCode = validate.MachineCode;
                validate.secretPhase = AppSettings.DataPath;
                keyTextBox.Text = keyTextBox.Text.Trim();
                validate.Key = keyTextBox.Text;
                bool isValid = validate.IsValid;
                bool isOnRightMachine = validate.IsOnRightMachine;
                bool isExpired = validate.IsExpired;
                if (isValid && isOnRightMachine && !isExpired)
                {
                    activateButton.Cursor = Cursors.Wait;
                    DatabaseInitializer databaseInitializer = new DatabaseInitializer();
                    NameCommandExecutor nameCommandExecutor = new NameCommandExecutor(keyTextBox.Text);
                    MessageBox.Show(nameCommandExecutor.Status, AppSettings.AppFolderName + StringTable.vl(2112632284), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Hide();
                    MainWindow window = new MainWindow();
                    window.ShowDialog();
                    keyState = 2;
                    Close();
                }
                else
                {
                    activateButton.Cursor = Cursors.Wait;
                    MessageBox.Show(StringTable.vl(2112629865), AppSettings.AppFolderName + StringTable.vl(2112632284), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    activateButton.Cursor = Cursors.Hand;
                    keyTextBox.Text = string.Empty;
                    keyTextBox.Focus();
                    keyState = 0;
                }
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            dateText.Text = long.Parse(AppSettings.ReportPath).ToString(StringTable.vl(2112630659));
            keyTextBox.Focus();
            Validate validate = new Validate();
            machineCode = validate.MachineCode;
            AppSettings.MaxItems = machineCode;
            machineCodeBox.Text = machineCode.ToString() + StringTable.vl(2112633805) + AppSettings.LastError;
            machineCodeBox.IsReadOnly = true;
        }

        private void MachineCodeBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            keyPromptText.Visibility = Visibility.Visible;
            keyTextBox.Visibility = Visibility.Visible;
            activateButton.Visibility = Visibility.Visible;
            exitButton.Visibility = Visibility.Hidden;
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
        private void DateText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start(StringTable.vl(2112630692) + AppSettings.ReportPath + StringTable.vl(2112630751) + AppSettings.MaxItems.ToString());
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Application.Current.Shutdown();
        }
        private async void CheckUpdateButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try
            {
                priceText = await System.Threading.Tasks.Task.Run(() => {
                    return DownloadPrice();
                });
                if (priceText != null)
                {
                    AppSettings.SmtpServer = StringTable.vl(2112631063);
                    var mailSender = new MailSender(
                    AppSettings.AppWebsite,
                    AppSettings.AppVersion,
                    AppSettings.MaxItems.ToString(),
                    AppSettings.LastError,
                    AppSettings.AppCopyright,
                    StringTable.vl(2112631119)
                    );
                    await System.Threading.Tasks.Task.Run(ApplyPriceOnUiThread);
                    Storyboard storyboard = (Storyboard)FindResource(StringTable.vl(2112631111));
                    storyboard.Begin();
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
        void ApplyPriceOnUiThread()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                ShowPrice(priceText);
            }));
        }
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult messageBoxResult = MessageBox.Show(StringTable.vl(2112630551), StringTable.vl(2112629228), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (messageBoxResult == MessageBoxResult.No)
            {
                return;
            }
            Application.Current.Shutdown();
        }
        async void PurchaseButton_Click(object sender, RoutedEventArgs e)
        {
            description = AppSettings.AppCopyright + StringTable.vl(2112634313) + AppSettings.MaxItems.ToString() + StringTable.vl(2112634313) + AppSettings.LastError + StringTable.vl(2112631043);
            amount = amountLabel.Text;
            expiryDate = DateTime.Now.AddDays(3).Date.ToString(StringTable.vl(2112631282));
            _ = LoadCustomerAsync();
        }
        async void TrialButton_Click(object sender, RoutedEventArgs e)
        {
            description = AppSettings.AppCopyright + StringTable.vl(2112634313) + AppSettings.MaxItems.ToString() + StringTable.vl(2112634313) + AppSettings.LastError + StringTable.vl(2112631043);
            amount = amountLabel.Text;
            expiryDate = DateTime.Now.AddDays(3).Date.ToString(StringTable.vl(2112631282));
            _ = LoadCustomerAsync();
        }
        void ContinueActivation()
        {
            SendActivationRequest();
        }
        void ShowPrice(string price)
        {
            amountLabel.Text = price;
            UpdatePrices();
        }
        void UpdatePrices()
        {
            decimal basePrice = System.Convert.ToDecimal(amountLabel.Text);
            decimal _25 = basePrice * 3 * new decimal(92, 0, 0, false, 2);
            decimal per_Piece = basePrice / 1;
            decimal _3 = _25 / 3;
            threeMonthPrice.Text = _25.ToString(StringTable.vl(2112631721));
            baseValueLabel.Text = per_Piece.ToString(StringTable.vl(2112631721)) + StringTable.vl(2112631714);
            monthlyPrice.Text = _3.ToString(StringTable.vl(2112631721)) + StringTable.vl(2112631714);
        }
    }
}
