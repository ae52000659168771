// Stand-in for DevComponents.DotNetBar.eCircularProgressType of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eCircularProgressType
    {
        Line,
        Dot,
        Pie,
        Spoke,
        Donut
    }
}
