// The project-reference column name that the project scheduling manager's project filter reads, written from that caller
// (its own name, chosen: no query here names it).
namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public static class Feedback_TypeRow
    {
        public const string PRO_REF = "PRO_REF";
    }
}
