// Stand-in for DevComponents.DotNetBar.SuperGrid.ImageSizeMode of the DevComponents DotNetBar control library (not served by any
// registry): how an image cell sizes its image.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ImageSizeMode
    {
        Normal,
        StretchImage,
        CenterImage,
        Zoom,
        AutoFit
    }
}
