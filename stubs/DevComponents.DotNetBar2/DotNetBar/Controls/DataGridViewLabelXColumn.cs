// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewLabelXColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of labels; here a read-only text column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewLabelXColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewLabelXColumn()
        {
            ReadOnly = true;
        }
    }
}
