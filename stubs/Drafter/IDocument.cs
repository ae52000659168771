// Stand-in for Drafter.IDocument of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace Drafter
{
    // The document's interface that the 3.10 Drafter reads contours, elements and vertices through.
    public interface IDocument
    {
        Contours GetContours(object selection = null);

        Elements GetElements(IContour contour);

        Vertexs GetVertexs(IElement element);
    }
}
