// Stand-in for DevComponents.DotNetBar.Controls.eSlideSide of the DevComponents DotNetBar control
// library (not served by any registry): the side a slide panel slides out to.
namespace DevComponents.DotNetBar.Controls
{
    public enum eSlideSide
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
