// Stand-in for Agi34.AgiFormat of the CAM program's AGI document model (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace Agi34
{
    public class AgiFormat
    {
        public string Key { get; set; }

        public string Identifier { get; set; }

        public int QtyInit { get; set; }

        public int QtyUsed { get; set; }
    }
}
