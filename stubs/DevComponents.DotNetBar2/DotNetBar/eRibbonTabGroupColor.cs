// Stand-in for DevComponents.DotNetBar.eRibbonTabGroupColor of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eRibbonTabGroupColor
    {
        Default,
        Orange
    }
}
