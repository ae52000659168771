namespace Jalvavel
{
    /// <summary>
    /// The hidden-string table that ProgressMonitorCell and ProgressMonitorColumn read, of which no
    /// part holds a copy. It decodes nothing: the number in each name is handed on to the
    /// ResourceStrings runtime linked into this project, as cp.eab does.
    /// </summary>
    internal static class DefaultWorkingSet
    {
        internal static class DefaultString
        {
            public static string TrlTextABCe18 => ResourceStrings.Get(18);
            public static string TrlTextABCe31 => ResourceStrings.Get(31);
        }
    }
}
