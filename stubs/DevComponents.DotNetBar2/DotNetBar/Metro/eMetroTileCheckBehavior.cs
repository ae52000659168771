// Stand-in for DevComponents.DotNetBar.Metro.eMetroTileCheckBehavior of the DevComponents DotNetBar control
// library (not served by any registry): how a metro tile takes its checked state.
namespace DevComponents.DotNetBar.Metro
{
    public enum eMetroTileCheckBehavior
    {
        None,
        CheckOnClick,
        Checkable,
        // Named by 085's shipping screen: the tile is checked by a right click.
        RightButtonClick
    }
}
