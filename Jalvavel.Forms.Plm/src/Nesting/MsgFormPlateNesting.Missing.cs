// MsgFormPlateNesting: the messages of the plate nesting screen that its manager (FormPlateNestingManager.UpdateWsAgi) translates
// and shows. In no part; written from its callers: the texts did not come, each its own name in words (chosen).

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class MsgFormPlateNesting
    {
        // the missing settings follow, one a line
        public static string AlertMissingWsConfig => "The new workstation lacks these settings:";
        public static string AGIFileWsChanging => "Workstation change of the AGI files";
    }
}
