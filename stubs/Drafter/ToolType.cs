// Stand-in for Drafter.ToolType of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public class ToolType
    {
        public string IdentString { get; set; }

        public double VarState1 { get; set; }

        public int Class { get; set; }
    }
}
