using System;

namespace Jalvavel
{
    /// <summary>
    /// The hidden-string table that ProgressMonitorCell and ProgressMonitorColumn read; no part holds
    /// a copy and its strings did not come with the commit, so reading one throws.
    /// </summary>
    internal static class DefaultWorkingSet
    {
        internal static class DefaultString
        {
            internal static string TrlTextABCe18
            {
                get { throw new NotSupportedException("DefaultWorkingSet.DefaultString.TrlTextABCe18: the hidden string did not come with the commit"); }
            }

            internal static string TrlTextABCe31
            {
                get { throw new NotSupportedException("DefaultWorkingSet.DefaultString.TrlTextABCe31: the hidden string did not come with the commit"); }
            }
        }
    }
}
