// Stand-in for DevComponents.DotNetBar.eTooltipColor of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eTooltipColor
    {
        Default,
        Green,
        Lemon,
        Red,
        Yellow,
        System,
        Black,
        White
    }
}
