// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of whole numbers; here a text box column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewIntegerInputColumn : DataGridViewTextBoxColumn
    {
        // Whether the cells show up/down buttons (a text box column has none); kept.
        public bool ShowUpDown { get; set; }
    }
}
