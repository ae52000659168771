// Stand-in for DevComponents.DotNetBar.Charts.PaletteGroup of the DevComponents DotNetBar chart library
// (not served by any registry).

namespace DevComponents.DotNetBar.Charts
{
    public enum PaletteGroup
    {
        NotSet,
        Alternative1,
        Purple
    }
}
