// Stand-in for DevComponents.DotNetBar.Controls.ePointerSide of the DevComponents DotNetBar control library
// (not served by any registry): the side of a flyout its pointer, toward the target, sits on.
namespace DevComponents.DotNetBar.Controls
{
    public enum ePointerSide
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
