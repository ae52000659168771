using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The SQL text pieces Part_Factory.GetPartForPartView builds its part-view query from.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class ProdPhaseConstants
    {
        public static string Plm_CALLED_BY
        {
            get { throw new NotSupportedException("ProdPhaseConstants.Plm_CALLED_BY: its body did not come with the commit"); }
        }

        public static string IDCOM_TO_CHECK
        {
            get { throw new NotSupportedException("ProdPhaseConstants.IDCOM_TO_CHECK: its body did not come with the commit"); }
        }

        public static string IDDWG_TO_CHECK
        {
            get { throw new NotSupportedException("ProdPhaseConstants.IDDWG_TO_CHECK: its body did not come with the commit"); }
        }

        public static string IDASS_TO_CHECK
        {
            get { throw new NotSupportedException("ProdPhaseConstants.IDASS_TO_CHECK: its body did not come with the commit"); }
        }
    }
}
