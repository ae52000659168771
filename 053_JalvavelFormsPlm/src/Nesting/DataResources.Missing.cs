// DataResources: the log texts of the plate nesting manager's stage update (FormPlateNestingManager.16). In no part; written
// from its callers: the texts did not come, so each member throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class DataResources
    {
        private static string Missing() => throw new NotImplementedException("DataResources: the text table is in no part");

        public static string Finalisation => Missing();
        public static string SuppressionRestePlanAff => Missing();
        public static string RemplacementActcut => Missing();
    }
}
