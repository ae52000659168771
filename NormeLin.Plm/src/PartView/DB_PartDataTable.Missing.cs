using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// The bulk part name of another version that PartView_Table gives product rows; nothing in the tree spells it.
    /// </summary>
    internal static class DB_PartDataTable
    {
        internal static class _PartRow
        {
            internal static class Names
            {
                public static string aVrac
                {
                    get { throw new NotSupportedException("DB_PartDataTable._PartRow.Names.aVrac: its body did not come with the commit"); }
                }
            }
        }
    }
}
