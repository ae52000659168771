// Stand-in for DevComponents.DotNetBar.ExpandablePanel of the DevComponents DotNetBar control library
// (not served by any registry): a panel with a title bar.

namespace DevComponents.DotNetBar
{
    public class ExpandablePanel : PanelEx
    {
        public string TitleText { get; set; } = "";

        public string Tooltip { get; set; } = "";
    }
}
