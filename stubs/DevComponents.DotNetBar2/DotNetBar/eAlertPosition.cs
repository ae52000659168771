// Stand-in for DevComponents.DotNetBar.eAlertPosition of the DevComponents DotNetBar control library (not served
// by any registry): the screen corner a desktop alert shows in.
namespace DevComponents.DotNetBar
{
    public enum eAlertPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
