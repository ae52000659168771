// Stand-in for DevComponents.DotNetBar.QatCustomizeItem of the DevComponents DotNetBar control library
// (not served by any registry): the drop-down item at the end of a ribbon's quick access toolbar that opens its customisation.

namespace DevComponents.DotNetBar
{
    public class QatCustomizeItem : BaseItem
    {
    }
}
