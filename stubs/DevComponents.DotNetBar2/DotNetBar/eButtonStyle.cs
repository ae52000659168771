// Stand-in for DevComponents.DotNetBar.eButtonStyle of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eButtonStyle
    {
        Default,
        ImageAndText,
        TextOnlyAlways
    }
}
