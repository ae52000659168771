// Stand-in for DevComponents.DotNetBar.ExpandablePanel of the DevComponents DotNetBar control library
// (not served by any registry): a panel with a title bar.

namespace DevComponents.DotNetBar
{
    public class ExpandablePanel : PanelEx
    {
        public string TitleText { get; set; } = "";

        public string Tooltip { get; set; } = "";

        /// <summary>The style of the title bar.</summary>
        public ItemStyle TitleStyle { get; } = new ItemStyle();

        /// <summary>The height of the title bar, in pixels.</summary>
        public int TitleHeight { get; set; } = 26;

        /// <summary>Whether the panel is open; a collapsed panel shows only its title bar.</summary>
        public bool Expanded { get; set; } = true;

        /// <summary>Whether the child controls are hidden while the panel is collapsed.</summary>
        public bool HideControlsWhenCollapsed { get; set; }

        /// <summary>The title bar.</summary>
        public PanelEx TitlePanel { get; } = new PanelEx();

        /// <summary>The button of the title bar that opens and closes the panel.</summary>
        public System.Windows.Forms.Control ExpandButton { get; } = new System.Windows.Forms.Control();
    }
}
