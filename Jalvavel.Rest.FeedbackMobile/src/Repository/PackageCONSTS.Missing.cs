namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// Another version's package constants (in no part): the database's message for a package save that would
    /// duplicate a name, which the shipping repository's SavePackage turns into a business error. Nothing shows its
    /// text: its key (chosen).
    /// </summary>
    internal static class PackageCONSTS
    {
        public const string SQL_ERROR_DUPLICATE_NAME = nameof(SQL_ERROR_DUPLICATE_NAME);
    }
}
