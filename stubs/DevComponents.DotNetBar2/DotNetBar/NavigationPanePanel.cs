// Stand-in for DevComponents.DotNetBar.NavigationPanePanel of the DevComponents DotNetBar control library
// (not served by any registry): one page of a navigation pane, a styled panel here.
namespace DevComponents.DotNetBar
{
    public class NavigationPanePanel : PanelEx
    {
    }
}
