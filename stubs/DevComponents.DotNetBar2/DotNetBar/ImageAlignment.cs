// Stand-in for DevComponents.DotNetBar.ImageAlignment of the DevComponents DotNetBar control library
// (not served by any registry): where an item draws its image.
namespace DevComponents.DotNetBar
{
    public enum ImageAlignment
    {
        MiddleCenter
    }
}
