namespace Resource.ElrarelModule
{
    /// <summary>
    /// The texts of the Elrarel export file. A hole line is written like the point lines of a
    /// contour: a tab, then the face, X, Y, diameter and type of work separated by commas.
    /// </summary>
    internal static class Resources
    {
        internal static string ProfileOutputFileHoleStringFormat => "\t{0},{1},{2},{3},{4}\r\n";
    }
}
