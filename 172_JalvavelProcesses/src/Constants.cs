namespace Jalvavel.Processes
{
    /// <summary>
    /// Represents application process manager constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The upload file limit. (In Mo)
        /// </summary>
        public const int UploadFileSizeLimit = 50; // Mb

        /// <summary>
        /// The HTML special characters.
        /// </summary>
        public static readonly char[] HtmlSpecialChars = new[]
        {
            '>', '<', '"', '\\', '&', '?', '{', '}'
        };
    }
}
