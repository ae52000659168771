using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// The product filter block of another version that PartView_Table splits the filter on; nothing in the tree spells it.
    /// </summary>
    internal static class GlobalFilter
    {
        public static string PartIsProduit
        {
            get { throw new NotSupportedException("GlobalFilter.PartIsProduit: its body did not come with the commit"); }
        }
    }
}
