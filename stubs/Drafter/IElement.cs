// Stand-in for Drafter.IElement of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public interface IElement
    {
        int ElementType { get; }

        ActCut.point Center { get; }

        ActCut.point Origin { get; }

        double Radius { get; }

        ChamferType Chamfer { get; }

        ToolType Tool { get; }
    }
}
