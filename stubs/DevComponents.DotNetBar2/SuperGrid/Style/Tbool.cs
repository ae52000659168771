// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.Tbool of the DevComponents DotNetBar control library
// (not served by any registry): a style flag that is set on, off, or left to the parent style.

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Tbool
    {
        NotSet,
        True,
        False
    }
}
