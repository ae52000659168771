// Stand-in for DevComponents.DotNetBar.eCrumbBarStyle of the DevComponents DotNetBar control library
// (not served by any registry): the look of a crumb bar.

namespace DevComponents.DotNetBar
{
    public enum eCrumbBarStyle
    {
        Office2007 = 0,
        Vista = 1,
    }
}
