// Stand-in for DevComponents.DotNetBar.eItemAlignment of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eItemAlignment
    {
        Near,
        Center,
        Far
    }
}
