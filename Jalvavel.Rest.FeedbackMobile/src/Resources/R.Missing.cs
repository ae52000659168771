namespace Jalvavel.Rest.FeedbackMobile.Resources
{
    /// <summary>
    /// The error texts FbkController logs (another version's resources; none came with the commit): each text
    /// is its key.
    /// </summary>
    internal static class R
    {
        public const string ERROR_FBK_PROJECTS = nameof(ERROR_FBK_PROJECTS);
        public const string ERROR_FBK_STORAGES = nameof(ERROR_FBK_STORAGES);
        public const string ERROR_FBK_LOCATIONS = nameof(ERROR_FBK_LOCATIONS);
        public const string ERROR_FBK_PARTS_PARAMETERS = nameof(ERROR_FBK_PARTS_PARAMETERS);
        public const string ERROR_FBK_BARS_PARAMETERS = nameof(ERROR_FBK_BARS_PARAMETERS);
        public const string ERROR_WORKSTATION = nameof(ERROR_WORKSTATION);
        public const string Separator = nameof(Separator);
    }

    /// <summary>The shared error texts FbkController logs (another version's resources; none came): each text is its key.</summary>
    internal static class S
    {
        public const string ERROR_COMPANY = nameof(ERROR_COMPANY);
    }
}
