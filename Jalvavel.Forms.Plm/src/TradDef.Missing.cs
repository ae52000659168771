// Translation keys of the supervisor's bookmark grid (another version's TradDef, in no part), written from their caller
// (FormSupervisorManager.FormWorkflowBaseManager, which hands them to Traduction.TradWord and the progress report): each its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class TradDef
    {
        public const string Loading_bookmark = "Loading_bookmark";
        public const string Validate_ = "Validate_";
    }
}
