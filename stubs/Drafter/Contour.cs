// Stand-in for Drafter.Contour of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public class Contour : IContour
    {
        public ToolingType Tooling { get; set; }

        public ToolType Tool { get; set; }

        public Elements Elements { get; } = new Elements();
    }
}
