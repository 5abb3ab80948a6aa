namespace App
{
    /// <summary>
    /// Guarda a escolha do fundo (overlay) e o idioma nas configurações de impressão (JSON).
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
