namespace NormeLin.Base.Providers.Diag
{
    /// <summary>
    /// Message texts of the diagnostic provider, whose resource did not come with the commit: each its own name in words
    /// (chosen); the installation version's text stands between the server's product version and the version number.
    /// </summary>
    internal static class Resources
    {
        internal static class ArkDataResources
        {
            internal static string JSON_DIAG_CONNECTION => "Connected to the database";
            internal static string JSON_DIAG_DB_ARK_VERSION => ", installation version ";
            internal static string JSON_DIAG_MISSING_PARAM => "Database connection parameters missing";
            internal static string JSON_DIAG_NO_CONNECTION => "No connection to the database";
        }
    }
}
