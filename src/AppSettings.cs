/*
 * Holds the program's shared settings and working state as public static fields that any code can
 * read and overwrite, and prepares the local storage the program uses. Many path, mail and folder
 * defaults come from StringTable lookups that run in declaration order when the class is first
 * used. InitializeFolders turns bare folder names into full paths under the user's personal folder
 * and creates any that are missing. It then builds the two connection strings and runs the
 * database creation, check and schema steps in a fixed order. Other classes, such as
 * DefaultValueLoader, write their results back into these fields.
 */
using System;
using System.IO;

public static class AppSettings
{
    #region Fechas y contadores
    /// <summary>
    /// These fields have no initializer, so the DateTime fields start at DateTime.MinValue and the
    /// counters at zero until some code assigns them.
    /// </summary>
    public static DateTime LastBackupTime;
    public static DateTime LastCheckTime;
    public static int RetryCount;
    public static DateTime LastRunTime;
    public static DateTime ExpiryDate;
    public static DateTime CreatedDate;
    public static DateTime ModifiedDate;
    public static int MaxItems;
    public static int PageSize;
    #endregion Fechas y contadores

    #region Textos
    /// <summary>
    /// Text fields here start as null, not empty like the Aplicacion fields, so calling string
    /// methods on them before they are assigned throws NullReferenceException.
    /// </summary>
    public static string ReportTitle;
    public static string ReportHeader;
    public static string ReportFooter;
    public static string ExportPath;
    public static string ImportPath;
    public static string UserName;
    public static string UserEmail;
    public static string UserDisplayName;
    public static string UserRole;
    public static string SearchText;
    public static string FilterText;
    public static string SortColumn;
    public static string SortDirection;
    public static string SelectedItemName;
    public static string SelectedItemCode;
    public static string StatusText;
    public static string ErrorText;
    public static string WarningText;
    public static string InfoText;
    public static string CustomerName;
    public static string CustomerAddress;
    public static string CustomerPhone;
    public static string CustomerEmail;
    public static string ProductName;
    public static string ProductCode;
    public static string ProductCategory;
    public static string ProductDescription;
    public static string OrderNumber;
    public static string OrderStatus;
    public static int OrderCount;
    public static string InvoiceNumber;
    public static bool IsInvoiceLocked;
    public static string PaymentMethod;
    public static string PaymentReference;
    public static int DiscountPercent;
    public static int QuantityLimit;
    public static int ItemsPerPage;
    public static string LanguageCode;
    public static bool IsAutoSaveEnabled;
    public static string ThemeName;
    public static string LayoutName;
    public static int WindowWidth;
    public static int WindowHeight;
    public static int WindowLeft;
    public static int WindowTop;
    public static bool IsMaximized;
    public static bool IsDebugMode;
    public static bool IsOfflineMode;
    public static bool IsNotificationEnabled;
    public static bool IsLoggingEnabled;
    public static int LoginAttempts;
    #endregion Textos

    #region Perfil
    public static int ProfileId;
    public static string ProfileName;
    public static string ProfileEmail;
    public static string ProfilePhone;
    public static string ProfileAddress;
    public static string ProfileCity;
    public static string ProfileCountry;
    public static string ProfileZipCode;
    /// <summary>
    /// ProfileNote is the only field in this region given a starting value; the others begin as
    /// null or zero.
    /// </summary>
    public static string ProfileNote = string.Empty;
    public static string ProfileImagePath;
    #endregion Perfil

    #region Conexion
    /// <summary>
    /// These stay null until something assigns them; InitializeFolders sets DataRootFolder and both
    /// connection strings, so database code needs that call first.
    /// </summary>
    public static string DataRootFolder;
    public static string ConnectionString;
    public static string BackupConnectionString;
    public static string ServerName;
    #endregion Conexion

    #region Aplicacion
    public static string AppTitle = string.Empty;
    public static string AppVersion = string.Empty;
    public static string AppVendor = string.Empty;
    public static string AppCopyright = string.Empty;
    public static string AppAuthor = string.Empty;
    public static string AppWebsite = string.Empty;
    public static string AppContact = string.Empty;
    public static string AppDescription = string.Empty;
    public static string AppLicense = string.Empty;
    public static string AppSupportEmail = string.Empty;
    public static string AppSupportPhone = string.Empty;
    public static string AppSupportUrl = string.Empty;
    public static string AppSupportNote = string.Empty;
    public static string AppSupportHours = string.Empty;
    #endregion Aplicacion

    #region Estado
    public static int ItemCount = 0;
    public static int TotalCount = 0;
    /// <summary>
    /// DefaultValueLoader assigns this same table entry back when its query finds nothing usable,
    /// so holding it means nothing was loaded yet or the last lookup came up empty.
    /// </summary>
    public static string FoundItemCode = StringTable.vl(2112625959);
    public static string CurrentUserRole = string.Empty;
    public static string CurrentUserKey = string.Empty;
    public static int SelectedIndex = 0;
    public static string SelectedValue = string.Empty;
    public static int PageIndex = 0;
    public static int PageCount = 0;
    public static int DefaultPage = 1;
    public static string LastError = string.Empty;
    public static int RecordState = 0;
    public static string LastMessage = string.Empty;
    public static int StateCounter = 0;
    #endregion Estado

    #region Rutas
    public static string DataPath = StringTable.vl(2112641269);
    public static string CachePath = string.Empty;
    /// <summary>
    /// Resolved once when the class is initialized; InitializeFolders asks for the personal folder
    /// again instead of reading this field.
    /// </summary>
    public static string PersonalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    public static string ReportPath = StringTable.vl(2112641066);
    public static string TemplatePath = StringTable.vl(2112641078);
    public static string BackupPath = StringTable.vl(2112641991);
    public static string TempPath = string.Empty;
    public static string CurrentLogin = StringTable.vl(2112625959);
    public static string FolderName = StringTable.vl(2112642022);
    public static string ImagePath = StringTable.vl(2112641796);
    public static string IconPath = StringTable.vl(2112641834);
    /// <summary>
    /// Uses the same table key as ImagePath, and LogFileName and ErrorFileName below also share one
    /// key.
    /// </summary>
    public static string LogPath = StringTable.vl(2112641796);
    public static string LogFileName = StringTable.vl(2112641865);
    public static string ErrorFileName = StringTable.vl(2112641865);
    public static string AudioPath = StringTable.vl(2112641916);
    #endregion Rutas

    #region Correo
    public static int SmtpPort = 587;
    public static string SmtpServer = StringTable.vl(2112641671);
    public static string SmtpUser = string.Empty;
    public static string SmtpFromAddress = StringTable.vl(2112641711);
    public static string SmtpPassword = StringTable.vl(2112641728);
    public static string AppFolderName = StringTable.vl(2112641780);
    public static string SmtpHost = StringTable.vl(2112641538);
    public static int SmtpRetryCount = 4;
    public static int FailureCount = 0;
    public static int SuccessCount = 0;
    #endregion Correo

    #region Carpetas
    public static string FileFilter = StringTable.vl(2112633797);
    public static string ExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    public static string ImageFolder = StringTable.vl(2112641579);
    public static string ReportFolder = StringTable.vl(2112641612);
    public static string ModuleName = string.Empty;
    public static string ThemeFolder = StringTable.vl(2112641622);
    public static double ZoomLevel = 0d;
    public static double ScaleFactor = 0d;
    public static int TimeoutSeconds = 300;
    public static int OpenCount = 0;
    public static int ClosedCount = 0;
    public static int CancelCount = 0;
    public static int SaveCount = 0;
    /// <summary>
    /// Holds a bare folder name until InitializeFolders replaces it with a full path ending in the
    /// separator; TempFolderName is handled the same way.
    /// </summary>
    public static string BackupFolderName = StringTable.vl(2112641638);
    public static string ArchiveFolderName = StringTable.vl(2112641654);
    public static string DataFolderName = StringTable.vl(2112640395);
    public static string CacheFolderName = StringTable.vl(2112640415);
    public static string ImageFolderName = StringTable.vl(2112640428);
    public static string ExportFolderName = StringTable.vl(2112640417);
    public static string TempFolderName = StringTable.vl(2112640456);
    public static string DatabaseFileName = StringTable.vl(2112640474);
    public static string DatabaseFileExtension = StringTable.vl(2112640485);
    public static string BackupFileName = StringTable.vl(2112640506);
    #endregion Carpetas

    /// <summary>
    /// Crea las carpetas de trabajo y la base de datos local si no existen
    /// </summary>
    public static void InitializeFolders()
    {
        // Every path below is built from the personal folder and one separator string taken from
        // the table.
        string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        string separador = StringTable.vl(2112640258);

        // With personal folder P and separator S, the root becomes P S AppFolderName S
        // DataFolderName S; the trailing separator lets file names be appended directly.
        DataRootFolder = personal + separador + AppFolderName + separador + DataFolderName + separador;
        // CreateDirectory also creates missing parent folders, so the app folder above the data
        // folder needs no separate step.
        if (!Directory.Exists(DataRootFolder))
        {
            Directory.CreateDirectory(DataRootFolder);
        }

        // The two strings differ only in the file name, so the backup database shares the data
        // root and the extension.
        ConnectionString = StringTable.vl(2112640282) + DataRootFolder + DatabaseFileName + StringTable.vl(2112640295) + DatabaseFileExtension + StringTable.vl(2112640307);
        BackupConnectionString = StringTable.vl(2112640282) + DataRootFolder + BackupFileName + StringTable.vl(2112640295) + DatabaseFileExtension + StringTable.vl(2112640307);

        // DatabaseCreator is constructed only for the work its constructor does, and only when no
        // file with the bare database name exists in the root; the instance is not kept.
        if (!File.Exists(DataRootFolder + DatabaseFileName))
        {
            new DatabaseCreator();
        }

        // After this assignment the field holds a full path instead of a name, so any further call
        // to this method would prefix the root to that path again.
        BackupFolderName = personal + separador + AppFolderName + separador + BackupFolderName + separador;
        if (!Directory.Exists(BackupFolderName))
        {
            Directory.CreateDirectory(BackupFolderName);
        }

        TempFolderName = personal + separador + AppFolderName + separador + TempFolderName + separador;
        if (!Directory.Exists(TempFolderName))
        {
            Directory.CreateDirectory(TempFolderName);
        }

        // This folder is built from the personal folder and its own table entry, not under the app
        // folder like the ones above.
        ImageFolder = personal + StringTable.vl(2112640373);
        if (!Directory.Exists(ImageFolder))
        {
            Directory.CreateDirectory(ImageFolder);
        }

        // An exception of any type from the check is handled by running DatabaseSetup instead; the
        // exception details are discarded.
        try
        {
            new DatabaseCheck();
            Console.WriteLine(StringTable.vl(2112640152));
        }
        catch (Exception)
        {
            new DatabaseSetup();
            Console.WriteLine(StringTable.vl(2112640180));
        }

        // Both schema steps run whatever the check's outcome, extended schema first and core
        // schema second.
        new ExtendedSchemaCreator();

        new CoreSchemaCreator();
    }
}
