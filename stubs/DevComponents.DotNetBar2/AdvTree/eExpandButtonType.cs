// Stand-in for DevComponents.AdvTree.eExpandButtonType of the DevComponents DotNetBar control library
// (not served by any registry): the shape of a node's expand button.
namespace DevComponents.AdvTree
{
    public enum eExpandButtonType
    {
        Rectangle,
        Triangle,
        Glyph,
        Plus
    }
}
