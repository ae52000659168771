// The part-tool column names the supervisor indexes its part-tool table on (another version's CPartTool, in no part),
// written from their caller (FormSupervisorManager.LoadData): each its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class CPartTool
    {
        public const string m_processingId = "m_processingId";
        public const string m_toolIndex = "m_toolIndex";
    }
}
