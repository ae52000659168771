// Stand-in for DevComponents.DotNetBar.eCornerType of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded,
        Rectangular
    }
}
