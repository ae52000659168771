using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// The expand attribute of another version that PartView_Table sets on a row with subassemblies; nothing in the tree spells it.
    /// </summary>
    internal static class ATT
    {
        public static string SEPARATOR
        {
            get { throw new NotSupportedException("ATT.SEPARATOR: its body did not come with the commit"); }
        }
    }
}
