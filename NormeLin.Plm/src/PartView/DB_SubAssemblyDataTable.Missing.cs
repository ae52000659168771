using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Expand and name values of another version's typed data sets that PartView_Table compares rows with; nothing in the
    /// tree spells them.
    /// </summary>
    internal static class DB_SubAssemblyDataTable
    {
        internal static class _SubAssemblyRow
        {
            internal static class ATTRIBUTES
            {
                internal static class Field4
                {
                    public static string sBLANK
                    {
                        get { throw new NotSupportedException("DB_SubAssemblyDataTable._SubAssemblyRow.ATTRIBUTES.Field4.sBLANK: its body did not come with the commit"); }
                    }

                    public static string sOPTIONEL
                    {
                        get { throw new NotSupportedException("DB_SubAssemblyDataTable._SubAssemblyRow.ATTRIBUTES.Field4.sOPTIONEL: its body did not come with the commit"); }
                    }
                }
            }
        }
    }
}
