// Stand-in for DevComponents.DotNetBar.eEventSource of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eEventSource
    {
        Code,
        Mouse,
        Keyboard
    }
}
