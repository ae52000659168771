using System;

namespace NormeLin.Base.Funct_Fam
{
    /// <summary>
    /// The SQL text Funct_Fam_Factory reads from a resource class of another version (no part holds the
    /// entry; NormeLin.Base's own Properties.Resources lacks it).
    /// </summary>
    internal static class Resources
    {
        internal static string FUNCT_FAM_GET_ALL_SORTED => throw new NotSupportedException("Resources.FUNCT_FAM_GET_ALL_SORTED: its body did not come with the commit");
    }
}
