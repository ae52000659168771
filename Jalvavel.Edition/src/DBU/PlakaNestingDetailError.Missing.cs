// Another version's message that 053's base nesting manager (FormNestingManager.Open) sends when the parts of a new nesting's
// fabrication job were changed; in no part, written from that caller: the job id it carries.
namespace Jalvavel.Edition.DBU.Manager.ProcessingManager
{
    public class PlakaNestingDetailError
    {
        public int MefId { get; set; }
    }
}
