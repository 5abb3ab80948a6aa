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
}
