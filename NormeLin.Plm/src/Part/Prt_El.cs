using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The id column name of the part lists Part_Factory loads.
    /// The name did not come with the commit and nothing in the tree spells it: it throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Prt_El
    {
        public static string prt_id_col
        {
            get { throw new NotSupportedException("Prt_El.prt_id_col: its body did not come with the commit"); }
        }
    }
}
