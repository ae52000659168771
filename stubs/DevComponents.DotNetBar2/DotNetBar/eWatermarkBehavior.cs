// Stand-in for DevComponents.DotNetBar.eWatermarkBehavior of the DevComponents DotNetBar control library (not served
// by any registry): when a text box's watermark hides.

namespace DevComponents.DotNetBar
{
    public enum eWatermarkBehavior
    {
        HideOnFocus,
        HideNonEmpty
    }
}
