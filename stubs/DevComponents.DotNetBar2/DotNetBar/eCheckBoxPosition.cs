// Stand-in for DevComponents.DotNetBar.eCheckBoxPosition of the DevComponents DotNetBar control library
// (not served by any registry): where a check box sits beside its text.
namespace DevComponents.DotNetBar
{
    public enum eCheckBoxPosition
    {
        Left,
        Right,
        Top,
        Bottom,
    }
}
