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

        /// <summary>The images of the title bar's expand button; held only.</summary>
        public System.Drawing.Image ButtonImageCollapse { get; set; }

        public System.Drawing.Image ButtonImageExpand { get; set; }

        private bool _expanded = true;

        /// <summary>Whether the panel is open; a collapsed panel shows only its title bar. A change raises ExpandedChanged.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                    return;
                _expanded = value;
                ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs(eEventSource.Code, value));
            }
        }

        /// <summary>Raised when the panel opens or closes.</summary>
        public event ExpandChangeEventHandler ExpandedChanged;

        /// <summary>The side the panel folds towards.</summary>
        public eCollapseDirection CollapseDirection { get; set; }

        /// <summary>Whether the child controls are hidden while the panel is collapsed.</summary>
        public bool HideControlsWhenCollapsed { get; set; }

        /// <summary>The title bar.</summary>
        public PanelEx TitlePanel { get; } = new PanelEx();

        /// <summary>The button of the title bar that opens and closes the panel.</summary>
        public ButtonX ExpandButton { get; } = new ButtonX();

        /// <summary>Whether the title bar shows the button that opens and closes the panel.</summary>
        public bool ExpandButtonVisible { get; set; } = true;
    }
}
