// Stand-in for DevComponents.DotNetBar.SideBar of the DevComponents DotNetBar control library
// (not served by any registry): an Outlook-style side bar; it keeps its panels in order, one of them expanded
// (ExpandedPanel), and raises ExpandedChange when another one opens.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SideBar : Control
    {
        public SideBar()
        {
            Panels = new SubItemsCollection();
        }

        public SubItemsCollection Panels { get; }

        private SideBarPanelItem _expandedPanel;

        /// <summary>The open panel: setting it opens that panel, closes the others and raises ExpandedChange.</summary>
        public SideBarPanelItem ExpandedPanel
        {
            get { return _expandedPanel; }
            set
            {
                if (value == _expandedPanel)
                    return;
                _expandedPanel = value;
                foreach (BaseItem panel in Panels)
                    panel.Expanded = panel == value;
                ExpandedChange?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ExpandedChange;
    }
}
