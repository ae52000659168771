// Stand-in for DevComponents.DotNetBar.eToastGlowColor of the DevComponents DotNetBar control library
// (not served by any registry): the glow around a toast.

namespace DevComponents.DotNetBar
{
    public enum eToastGlowColor
    {
        Blue,
        White
    }
}
