// Stand-in for DevComponents.DotNetBar.eShortcut of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eShortcut
    {
        None,
        F2,
        Del,
        AltDown,
        CtrlF2
    }
}
