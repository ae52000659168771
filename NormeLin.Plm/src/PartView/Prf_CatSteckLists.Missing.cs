using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// The profile category name of another version that PartView_Row compares a renamed part with; nothing in the tree spells it.
    /// </summary>
    internal static class Prf_CatSteckLists
    {
        public static string DefaultName
        {
            get { throw new NotSupportedException("Prf_CatSteckLists.DefaultName: its body did not come with the commit"); }
        }
    }
}
