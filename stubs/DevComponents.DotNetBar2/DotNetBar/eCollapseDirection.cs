// Stand-in for DevComponents.DotNetBar.eCollapseDirection of the DevComponents DotNetBar control library
// (not served by any registry): the side an expandable panel folds towards.
namespace DevComponents.DotNetBar
{
    public enum eCollapseDirection
    {
        BottomToTop,
        TopToBottom,
        LeftToRight,
        RightToLeft
    }
}
