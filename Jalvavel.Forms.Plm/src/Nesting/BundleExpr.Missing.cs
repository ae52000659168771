using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Column names of another version's bundle table, written from their caller, the MEF tree (TvMef), which
    /// filters the bundles that come from a nesting by Isfromnesting. No table or query of this tree gives that
    /// column (030's Bundle_Table has none), so the read throws.
    /// </summary>
    internal static class BundleExpr
    {
        public static string Isfromnesting => throw new NotImplementedException("Isfromnesting: no bundle table or query of this tree gives the column");
    }
}
