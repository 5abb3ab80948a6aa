using System.Globalization;
using System.Resources;

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class LocalizedResources
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal LocalizedResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (resourceManager == null)
        {
            ResourceManager manager = new ResourceManager(StringTable.vl(2112661549), typeof(LocalizedResources).Assembly);
            resourceManager = manager;
        }
        return resourceManager;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static string AppToast1
    {
        get { return GetResourceManager().GetString("AppToast1", resourceCulture); }
    }

    internal static string AppToast2
    {
        get { return GetResourceManager().GetString("AppToast2", resourceCulture); }
    }

    internal static string AppToast16
    {
        get { return GetResourceManager().GetString("AppToast16", resourceCulture); }
    }

    internal static string AppToast20
    {
        get { return GetResourceManager().GetString("AppToast20", resourceCulture); }
    }

    internal static string AppToast21
    {
        get { return GetResourceManager().GetString("AppToast21", resourceCulture); }
    }

    internal static string AppToast31
    {
        get { return GetResourceManager().GetString("AppToast31", resourceCulture); }
    }

    internal static string AppToast32
    {
        get { return GetResourceManager().GetString("AppToast32", resourceCulture); }
    }

    internal static string AppToast37
    {
        get { return GetResourceManager().GetString("AppToast37", resourceCulture); }
    }

    internal static string AppToast39
    {
        get { return GetResourceManager().GetString("AppToast39", resourceCulture); }
    }

    internal static string AppToast40
    {
        get { return GetResourceManager().GetString("AppToast40", resourceCulture); }
    }

    internal static string AppToast45
    {
        get { return GetResourceManager().GetString("AppToast45", resourceCulture); }
    }

    internal static string AppToast47
    {
        get { return GetResourceManager().GetString("AppToast47", resourceCulture); }
    }

    internal static string AppToast48
    {
        get { return GetResourceManager().GetString("AppToast48", resourceCulture); }
    }

    internal static string AppToast49
    {
        get { return GetResourceManager().GetString("AppToast49", resourceCulture); }
    }
}
