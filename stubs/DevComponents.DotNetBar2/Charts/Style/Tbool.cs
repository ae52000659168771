// Stand-in for DevComponents.DotNetBar.Charts.Style.Tbool of the DevComponents DotNetBar chart library
// (not served by any registry): a yes/no that can be left unset.

namespace DevComponents.DotNetBar.Charts.Style
{
    public enum Tbool
    {
        NotSet,
        True,
        False
    }
}
