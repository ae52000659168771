// Stand-in for DevComponents.DotNetBar.eSplitterStyle of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eSplitterStyle
    {
        Office2003,
        Office2007,
        Style2007,
        Office2010,
        Mozilla
    }
}
