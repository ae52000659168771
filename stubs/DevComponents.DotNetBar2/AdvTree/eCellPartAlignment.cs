// Stand-in for DevComponents.AdvTree.eCellPartAlignment of the DevComponents DotNetBar control library
// (not served by any registry): where a cell places a part (its image) against its text.
namespace DevComponents.AdvTree
{
    public enum eCellPartAlignment
    {
        Default,
        NearTop,
        NearCenter
    }
}
