// Stand-in for Drafter.Element of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public class Element : IElement
    {
        public int ElementType { get; set; }

        public ActCut.point Center { get; set; }

        public ActCut.point Origin { get; set; }

        public double Radius { get; set; }

        public ChamferType Chamfer { get; set; }

        public ToolType Tool { get; set; }

        public Vertexs Vertexs { get; } = new Vertexs();
    }
}
