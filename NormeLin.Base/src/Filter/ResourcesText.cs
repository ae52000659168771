namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Messages FilterTable throws with (another version; its resource class came without it). Chosen texts.
    /// </summary>
    internal static class ResourcesText
    {
        internal const string FILTER_ERROR_NO_FIELD_IN_TABLE = "The filter table has no field.";
        internal const string FILTER_ERROR_NO_TABLE_NAME = "The filter table has no name.";
    }
}
