// Stand-in for DevComponents.Editors.IpAddressInput of the DevComponents DotNetBar control library (not
// served by any registry): the Windows Forms text box.
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class IpAddressInput : TextBox
    {
    }
}
