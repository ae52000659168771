// Stand-in for DevComponents.DotNetBar.PopupContainerControl of the DevComponents DotNetBar control library
// (not served by any registry): the panel a popup item's container popup holds its controls in.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PopupContainerControl : Panel
    {
    }
}
