using System;
using System.Windows;

public partial class MainApplication : Application
{
    public MainApplication()
    {
        this.StartupUri = new Uri(StringTable.vl(2112626171), UriKind.Relative);
    }
}
