/*
 * The constructor prepares folders and builds two loaders for their constructors' effects only,
 * all before the WPF startup page is set.
 */
using System;
using System.Windows;

public partial class MainApplication : Application
{
    public MainApplication()
    {
        AppSettings.InitializeFolders();
        new SettingsLoader();
        new TotalLoader();
        this.StartupUri = new Uri(StringTable.vl(2112626171), UriKind.Relative);
    }
}
