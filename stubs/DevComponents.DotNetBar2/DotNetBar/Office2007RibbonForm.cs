// Stand-in for DevComponents.DotNetBar.Office2007RibbonForm of the DevComponents DotNetBar control library
// (not served by any registry): the form that hosts a ribbon; here the plain Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007RibbonForm : Form
    {
    }
}
