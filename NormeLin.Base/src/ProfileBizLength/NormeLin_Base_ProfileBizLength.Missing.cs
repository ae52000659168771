using System;

namespace NormeLin.Base.ProfileBizLength
{
    /// <summary>
    /// Written piece (no part holds it): the hidden-strings class that ProfileBizLength_Factory.GetAll.cs (another version of the
    /// factory and row) reads its SQL, parameter and column names from. Its texts are not in the tree and no id shows which
    /// text each member is, so each member the build reads throws when read; nothing is decoded here.
    /// Only the members of the routines joined into the built factory and row (GetByCPY_ID, GetTblEmptyWithPrfNam, PBL_DIS) are declared.
    /// </summary>
    internal static class NormeLin_Base_ProfileBizLength
    {
        internal static string c2 => throw Hidden(nameof(c2));
        internal static string c3 => throw Hidden(nameof(c3));
        internal static string c4 => throw Hidden(nameof(c4));
        internal static string c5 => throw Hidden(nameof(c5));
        internal static string c6 => throw Hidden(nameof(c6));
        internal static string c20 => throw Hidden(nameof(c20));
        internal static string c21 => throw Hidden(nameof(c21));

        private static Exception Hidden(string name)
        {
            return new NotSupportedException("NormeLin_Base_ProfileBizLength." + name + ": a hidden string whose text did not come with the commit");
        }
    }
}
