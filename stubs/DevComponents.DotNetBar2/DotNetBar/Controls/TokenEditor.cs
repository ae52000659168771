// Stand-in for DevComponents.DotNetBar.Controls.TokenEditor of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms text box.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TokenEditor : TextBox
    {
    }
}
