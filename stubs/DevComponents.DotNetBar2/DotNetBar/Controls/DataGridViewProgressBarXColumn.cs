// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of progress bars; here a text box column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewProgressBarXColumn : DataGridViewTextBoxColumn
    {
    }
}
