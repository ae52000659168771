// Stand-in for DevComponents.DotNetBar.ListBoxAdv of the DevComponents DotNetBar control library
// (not served by any registry): a list box of items; it holds its items as the item panel it derives from does
// (079's simulation run screen adds one ListBoxItem a log line and turns AutoScroll on).
namespace DevComponents.DotNetBar
{
    public class ListBoxAdv : ItemPanel
    {
    }
}
