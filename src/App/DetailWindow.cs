namespace App
{
    /// <summary>
    /// Saves the chosen background (overlay) and the language in the print settings (JSON).
    /// </summary>
    public sealed class DetailWindow
    {
        public void writeJsonSettingsFile(string item, string lang)
        {
            SettingsStore store = new SettingsStore();
            PrintSettings settings = store.Load();
            settings.LogoConf = item;
            settings.ClubeVantagem = lang;
            store.Save(settings);
        }
    }
}
