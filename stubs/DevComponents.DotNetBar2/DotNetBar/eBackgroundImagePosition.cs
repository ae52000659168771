// Stand-in for DevComponents.DotNetBar.eBackgroundImagePosition of the DevComponents DotNetBar control library
// (not served by any registry): where a style's background image is drawn.
namespace DevComponents.DotNetBar
{
    public enum eBackgroundImagePosition
    {
        Tile,
        Center,
        TopLeft
    }
}
