// Stand-in for DevComponents.DotNetBar.eSuperTabLayoutType of the DevComponents DotNetBar control library
// (not served by any registry): how a SuperTabControl lays out its tabs.
namespace DevComponents.DotNetBar
{
    public enum eSuperTabLayoutType
    {
        SingleLine,
        SingleLineFit
    }
}
