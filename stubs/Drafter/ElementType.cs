// Stand-in for Drafter.ElementType of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace Drafter
{
    // The kind of a contour element (IElement.ElementType): a circle is 1, as the stand-in document draws it; the others
    // are chosen.
    public enum ElementType
    {
        Line = 0,
        Circle = 1,
        Arc = 2
    }
}
