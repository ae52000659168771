// Stand-in for DevComponents.DotNetBar.eTitlePosition of the DevComponents DotNetBar control library
// (not served by any registry): the side of an item container its title is drawn on.
namespace DevComponents.DotNetBar
{
    public enum eTitlePosition
    {
        Left
    }
}
