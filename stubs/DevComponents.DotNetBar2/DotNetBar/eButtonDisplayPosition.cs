// Stand-in for DevComponents.DotNetBar.eButtonDisplayPosition of the DevComponents DotNetBar control library
// (not served by any registry): the side of an input control a custom button stands on.
namespace DevComponents.DotNetBar
{
    public enum eButtonDisplayPosition
    {
        Left,
        Right
    }
}
