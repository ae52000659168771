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

        // Other-version names that 082's PlateNestingTechnosChecker reads; each name equal to itself (chosen) unless noted.
        public static class Actcut
        {
            public const string SOLROZO_REG_ACTCUT_CURRENT_USER = "SOLROZO_REG_ACTCUT_CURRENT_USER";
        }

        public static class Processes
        {
            // The nesting application's name for a version: 150's technologies runner names it "Act" + the version.
            public const string ACTCUT_RSC_APPLICATION_NAME = "Act{0}";
        }

        public static class NestingAppStyle
        {
            public const string AUTOCUT = "AUTOCUT";
            public const string OC_CUT = "OC_CUT";
            public const string OC_CUT2 = "OC_CUT2";
            public const string OC_CUT5 = "OC_CUT5";
            public const string TRP_CUT = "TRP_CUT";
            public const string macfile = "macfile";
            public const string macfile2000 = "macfile2000";
        }

        /// <summary>
        /// The HTML special characters.
        /// </summary>
        public static readonly char[] HtmlSpecialChars = new[]
        {
            '>', '<', '"', '\\', '&', '?', '{', '}'
        };
    }
}
