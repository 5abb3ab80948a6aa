/*
 * Copies twenty values from a PrintSettings instance into the static AppSettings in one call,
 * decrypting two of them with AesCipher on the way. The instance constructor does nothing, since
 * ApplySettings is static and needs no object.
 */
#pragma warning disable CA1707
#pragma warning disable CA1720
#pragma warning disable CA1034

public sealed class SettingsCopier
{
    public SettingsCopier()
    {
    }

    public static void ApplySettings(PrintSettings SE)
    {
        AppSettings.IsInvoiceLocked = SE.ChekEstado;
        AppSettings.PaymentMethod = SE.UserConf;
        // SenhaConf here and TentativaLicenca below pass through AesCipher.Decrypt; the other
        // eighteen values are assigned unchanged.
        AppSettings.PaymentReference = AesCipher.Decrypt(SE.SenhaConf);
        AppSettings.DiscountPercent = SE.AumentaResolucao;
        AppSettings.QuantityLimit = SE.RetardaProcessamento;
        AppSettings.ItemsPerPage = SE.AumentaEspaco;
        AppSettings.LanguageCode = SE.ClubeVantagem;
        AppSettings.IsAutoSaveEnabled = SE.BoasVindas;
        AppSettings.ThemeName = AesCipher.Decrypt(SE.TentativaLicenca);
        AppSettings.LayoutName = SE.LogoConf;

        // Member names differ between the two types, so the pairing is set by this list alone.
        AppSettings.WindowWidth = SE.MonoCartazes;
        AppSettings.WindowHeight = SE.MonoCombinado;
        AppSettings.WindowLeft = SE.VersaoBI;
        AppSettings.WindowTop = SE.ModoImpressao;
        AppSettings.IsMaximized = SE.CentavosMaior;
        AppSettings.IsDebugMode = SE.Sombra;
        AppSettings.IsOfflineMode = SE.FavoritosUnitario;
        AppSettings.IsNotificationEnabled = SE.FavoritosCartazes;
        AppSettings.IsLoggingEnabled = SE.FavoritosCombinado;
        AppSettings.LoginAttempts = SE.ContadorCampanha;
    }
}
