// Stand-in for DevComponents.DotNetBar.Office2007Form of the DevComponents DotNetBar control library
// (not served by any registry): the plain Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }
}
