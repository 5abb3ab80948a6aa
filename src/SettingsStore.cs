/*
 * Saves and loads PrintSettings as indented JSON in a file under AppSettings.DataRootFolder. Both
 * methods swallow every exception: Save simply returns, and Load falls back to a new default
 * PrintSettings when the file is missing or unreadable.
 */
using System;
using System.IO;
using Newtonsoft.Json;

public sealed class SettingsStore
{
    private readonly string settingsPath = string.Concat(AppSettings.DataRootFolder, StringTable.vl(2112621862));

    public void Save(PrintSettings settings)
    {
        try
        {
            string json = JsonConvert.SerializeObject(settings, Formatting.Indented);
            File.WriteAllText(settingsPath, json);
        }
        catch (Exception)
        {
        }
    }

    public PrintSettings Load()
    {
        try
        {
            if (File.Exists(settingsPath))
            {
                string json = File.ReadAllText(settingsPath);
                return JsonConvert.DeserializeObject<PrintSettings>(json);
            }
        }
        catch (Exception)
        {
        }

        return new PrintSettings();
    }
}
