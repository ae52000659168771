// Stand-in for DevComponents.DotNetBar.eStyleBackgroundImage of the DevComponents DotNetBar control library
// (not served by any registry): where an element style draws its background image.
namespace DevComponents.DotNetBar
{
    public enum eStyleBackgroundImage
    {
        Stretch,
        TopLeft,
        Center
    }
}
