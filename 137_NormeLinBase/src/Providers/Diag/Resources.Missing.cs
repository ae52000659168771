using System;

namespace NormeLin.Base.Providers.Diag
{
    /// <summary>
    /// Message texts of the diagnostic provider. The resource did not come with the commit: reading a
    /// text throws.
    /// </summary>
    internal static class Resources
    {
        internal static class ArkDataResources
        {
            internal static string JSON_DIAG_CONNECTION => throw new NotSupportedException("Resources.ArkDataResources.JSON_DIAG_CONNECTION: its body did not come with the commit");
            internal static string JSON_DIAG_DB_ARK_VERSION => throw new NotSupportedException("Resources.ArkDataResources.JSON_DIAG_DB_ARK_VERSION: its body did not come with the commit");
            internal static string JSON_DIAG_MISSING_PARAM => throw new NotSupportedException("Resources.ArkDataResources.JSON_DIAG_MISSING_PARAM: its body did not come with the commit");
            internal static string JSON_DIAG_NO_CONNECTION => throw new NotSupportedException("Resources.ArkDataResources.JSON_DIAG_NO_CONNECTION: its body did not come with the commit");
        }
    }
}
