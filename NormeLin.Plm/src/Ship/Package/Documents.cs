namespace NormeLin.Plm.Ship.Package
{
    /// <summary>
    /// The document kinds of another version's document brief; Package_Table keys a package's documents
    /// by the name of its kind.
    /// </summary>
    internal static class Documents
    {
        internal static class DocBrief
        {
            internal enum Key
            {
                Package
            }
        }
    }
}
