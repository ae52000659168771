// Stand-in for DevComponents.DotNetBar.eStyleBorderType of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType
    {
        None,
        Solid,
        Etched
    }
}
