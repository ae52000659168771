// The nesting-detail column names the supervisor indexes its detail table on (another version's NESTDET class, in no
// part), written from their caller (FormSupervisorManager.UpdateWorkloadExpressions): each its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class NESTDET
    {
        public const string WORKSTATION_ID = "WORKSTATION_ID";
        public const string PROCESSING_ID = "PROCESSING_ID";
        public const string FORMAT_LEVEL_ID = "FORMAT_LEVEL_ID";
        public const string ITEM_ID = "ITEM_ID";
    }
}
