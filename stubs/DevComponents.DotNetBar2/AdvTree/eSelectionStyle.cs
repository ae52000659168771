// Stand-in for DevComponents.AdvTree.eSelectionStyle of the DevComponents DotNetBar control library
// (not served by any registry): how a tree marks its selected rows.
namespace DevComponents.AdvTree
{
    public enum eSelectionStyle
    {
        HighlightCells,
        NodeMarker,
        FullRowSelect
    }
}
