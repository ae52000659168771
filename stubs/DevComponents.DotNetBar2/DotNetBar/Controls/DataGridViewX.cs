// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewX of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms data grid view.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }
}
