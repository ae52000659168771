namespace ValvoNia.Base.Extensions
{
    // A member of another version that the 3.10 CAM library (014, AgiExporter.Update's award name) and 087's Trumpf
    // export test a text with.
    public static class StringNullExtensions
    {
        /// <summary>
        /// True when the text is null or empty (string.IsNullOrEmpty as an extension).
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The text, or an empty text for null (the 4.1.1 CAM wrapper's tube manager (040) shows a translated word so).
        /// </summary>
        public static string EmptyIfNull(this string value)
        {
            return value ?? string.Empty;
        }
    }
}
