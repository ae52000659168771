// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of numbers; here a text box column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
    }
}
