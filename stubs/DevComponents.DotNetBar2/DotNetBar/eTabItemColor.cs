// Stand-in for DevComponents.DotNetBar.eTabItemColor of the DevComponents DotNetBar control library
// (not served by any registry): the predefined colour sets of a tab.
namespace DevComponents.DotNetBar
{
    public enum eTabItemColor
    {
        Default,
        Green
    }
}
