// Stand-in for DevComponents.DotNetBar.eButtonTextAlignment of the DevComponents DotNetBar control library
// (not served by any registry): where a button's text sits.
namespace DevComponents.DotNetBar
{
    public enum eButtonTextAlignment
    {
        Center,
        Left,
        Right,
    }
}
