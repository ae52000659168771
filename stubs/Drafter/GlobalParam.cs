// Stand-in for Drafter.GlobalParam of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public class GlobalParam
    {
        public object Value { get; set; }
    }
}
