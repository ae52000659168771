using System;

namespace NormeLin.Plm.KeyAss
{
    /// <summary>
    /// The bill-of-material origin types of another version that KeyAss_Factory writes into its
    /// assembly counts and detail rows. Its text did not come with the commit: each member throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class BillMaterial
    {
        public static string BPR_BASE
        {
            get { throw new NotSupportedException("BillMaterial.BPR_BASE: its body did not come with the commit"); }
        }

        public static int TypeToValue(string type)
        {
            throw new NotSupportedException("BillMaterial.TypeToValue: its body did not come with the commit");
        }
    }
}
