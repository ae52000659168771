// Stand-in for DevComponents.DotNetBar.PanelDockContainer of the DevComponents DotNetBar control library
// (not served by any registry): the panel that a dock container item hosts.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelDockContainer : Panel
    {
        public bool AntiAlias { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public ItemStyle Style { get; } = new ItemStyle();

        // the back colour when disabled (053's alarms/messages control sets it; held)
        public Color DisabledBackColor { get; set; } = Color.Empty;
    }
}
