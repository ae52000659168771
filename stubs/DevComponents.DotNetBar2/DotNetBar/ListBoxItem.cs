// Stand-in for DevComponents.DotNetBar.ListBoxItem of the DevComponents DotNetBar control library
// (not served by any registry): one item of a ListBoxAdv; its Text (markup) is kept as set.
namespace DevComponents.DotNetBar
{
    public class ListBoxItem : BaseItem
    {
    }
}
