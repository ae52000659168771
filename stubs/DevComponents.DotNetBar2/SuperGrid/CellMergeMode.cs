// Stand-in for DevComponents.DotNetBar.SuperGrid.CellMergeMode of the DevComponents DotNetBar control library (not served by any
// registry): which neighbouring cells the grid merges.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum CellMergeMode
    {
        NotSet,
        None,
        OnlyIdenticalContent
    }
}
