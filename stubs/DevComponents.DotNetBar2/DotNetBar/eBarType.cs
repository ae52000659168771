// Stand-in for DevComponents.DotNetBar.eBarType of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eBarType
    {
        Toolbar,
        StatusBar,
        MenuBar,
        DockWindow
    }
}
