// Stand-in for DevComponents.DotNetBar.Metro.MetroAppForm of the DevComponents DotNetBar control
// library (not served by any registry): the plain Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro
{
    public class MetroAppForm : Form
    {
    }
}
