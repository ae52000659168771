// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms combo box column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewComboBoxExColumn : DataGridViewComboBoxColumn
    {
    }
}
