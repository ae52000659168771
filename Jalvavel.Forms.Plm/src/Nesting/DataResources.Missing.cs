// DataResources: the log texts of the plate nesting manager's stage update (FormPlateNestingManager.UpdateStage). In no part; written
// from its callers: the texts did not come, each its own name in words (chosen), {0} the offcut id the caller formats.

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class DataResources
    {
        public static string Finalisation => "Finalisation";
        public static string SuppressionRestePlanAff => "Deleting the job's offcut plate {0}";
        public static string RemplacementActcut => "Replacing the Actcut offcut {0}";
    }
}
