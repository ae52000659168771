using System;

namespace NormeLinBaseDuplicator
{
    /// <summary>
    /// The name prefix and extension of the backup file the duplicator proposes in the target base folder. The class did
    /// not come with the commit and nothing in the tree gives the values: reading one throws.
    /// </summary>
    internal static class Constants
    {
        internal static string PREFIXFILE => throw new NotSupportedException("Constants.PREFIXFILE: its value did not come with the commit");
        internal static string EXTENSIONFILE => throw new NotSupportedException("Constants.EXTENSIONFILE: its value did not come with the commit");
    }
}
