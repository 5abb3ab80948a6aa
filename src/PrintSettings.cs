/// <summary>
/// Holds settings as auto-properties with default values, so a fresh instance is usable before
/// anything is loaded into it. It only stores values and has no behaviour of its own.
/// </summary>
public sealed class PrintSettings
{
    public PrintSettings()
    {
    }

    public string SCode { get; set; } = string.Empty;
    public bool ChekEstado { get; set; } = false;
    public string UserConf { get; set; } = string.Empty;
    public string SenhaConf { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to 1, and AumentaEspaco to 7, while the other int settings start at 0.
    /// </summary>
    public int AumentaResolucao { get; set; } = 1;
    public int RetardaProcessamento { get; set; } = 0;
    public int AumentaEspaco { get; set; } = 7;
    /// <summary>
    /// Starts from a StringTable value instead of an empty string.
    /// </summary>
    public string ClubeVantagem { get; set; } = StringTable.vl(2112625950);
    public bool BoasVindas { get; set; } = false;
    /// <summary>
    /// Starts from the same StringTable entry that SerialLoader stores as its fallback key.
    /// </summary>
    public string TentativaLicenca { get; set; } = StringTable.vl(2112625959);
    public string LogoConf { get; set; } = string.Empty;
    public int MonoCartazes { get; set; } = 0;
    public int MonoCombinado { get; set; } = 0;
    public int VersaoBI { get; set; } = 0;
    public int ModoImpressao { get; set; } = 0;
    public bool CentavosMaior { get; set; } = false;
    public bool Sombra { get; set; } = false;
    public bool FavoritosUnitario { get; set; } = false;
    public bool FavoritosCartazes { get; set; } = false;
    public bool FavoritosCombinado { get; set; } = false;
    public int ContadorCampanha { get; set; } = 0;
}
