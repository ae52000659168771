// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of dates; here a text box column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewDateTimeInputColumn : DataGridViewTextBoxColumn
    {
    }
}
