// MsgFormPlateNesting: the message keys of the plate nesting screen that its manager (FormPlateNestingManager.24) translates
// and shows. In no part; written from its callers: the texts did not come, so each member throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class MsgFormPlateNesting
    {
        private static string Missing() => throw new NotImplementedException("MsgFormPlateNesting: the text table is in no part");

        public static string AlertMissingWsConfig => Missing();
        public static string AGIFileWsChanging => Missing();
    }
}
