// Stand-in for DevComponents.DotNetBar.eRibbonTabColor of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eRibbonTabColor
    {
        Default,
        Blue,
        Yellow,
        Green,
        Orange,
        Purple,
        Magenta
    }
}
