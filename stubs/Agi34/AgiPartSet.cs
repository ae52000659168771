// Stand-in for Agi34.AgiPartSet of the CAM program's AGI document model (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace Agi34
{
    public class AgiPartSet
    {
        public AgiPart RinPart { get; set; }
    }
}
