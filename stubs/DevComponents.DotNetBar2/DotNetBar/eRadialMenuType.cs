// Stand-in for DevComponents.DotNetBar.eRadialMenuType of the DevComponents DotNetBar control library
// (not served by any registry): the shape a radial menu draws.
namespace DevComponents.DotNetBar
{
    public enum eRadialMenuType
    {
        Segment,
        Circular
    }
}
