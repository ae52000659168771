// Stand-in for Drafter.ToolingType of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public class ToolingType
    {
        public int Number { get; set; }

        public double Kerf { get; set; }
    }
}
