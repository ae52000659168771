// Stand-in for DevComponents.DotNetBar.TabControlPanel of the DevComponents DotNetBar control library
// (not served by any registry): the panel of a TabControl that holds the controls of one tab.
namespace DevComponents.DotNetBar
{
    public class TabControlPanel : PanelEx
    {
        /// <summary>The tab whose panel this is.</summary>
        public TabItem TabItem { get; set; }
    }
}
