// Stand-in for DevComponents.DotNetBar.ePopupSide of the DevComponents DotNetBar control library
// (not served by any registry): the side of its button on which a popup opens.
namespace DevComponents.DotNetBar
{
    public enum ePopupSide
    {
        Default,
        Left,
        Right,
        Top,
        Bottom
    }
}
