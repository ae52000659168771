// Stand-in for DevComponents.DotNetBar.Controls.TextBoxDropDown of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms text box.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxDropDown : TextBox
    {
    }
}
