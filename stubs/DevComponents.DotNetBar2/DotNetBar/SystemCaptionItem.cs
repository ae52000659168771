// Stand-in for DevComponents.DotNetBar.SystemCaptionItem of the DevComponents DotNetBar control library
// (not served by any registry): the minimise, maximise and close buttons on a ribbon's caption.

namespace DevComponents.DotNetBar
{
    public class SystemCaptionItem : BaseItem
    {
    }
}
