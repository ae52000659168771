// Stand-in for DevComponents.DotNetBar.eDotNetBarStyle of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        StyleManagerControlled
    }
}
