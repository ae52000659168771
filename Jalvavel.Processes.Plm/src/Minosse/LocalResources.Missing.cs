using System;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// The texts the Minosse checking reads from its local resources (the debug file's name, the FNC profile categories
    /// "other" and "delta"). The resource did not come with the commit and nothing shows its values: each throws.
    /// </summary>
    internal static class LocalResources
    {
        internal static string MINOSSE_INFO_FILENAME => throw new NotSupportedException("LocalResources.MINOSSE_INFO_FILENAME: its value did not come with the commit");

        internal static string PROFILE_CATEGORY_OTHER => throw new NotSupportedException("LocalResources.PROFILE_CATEGORY_OTHER: its value did not come with the commit");

        internal static string PROFILE_CATEGORY_DELTA => throw new NotSupportedException("LocalResources.PROFILE_CATEGORY_DELTA: its value did not come with the commit");
    }
}
