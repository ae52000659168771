// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms combo box column.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewComboBoxExColumn : DataGridViewComboBoxColumn
    {
        // The style of the cells' drop-down (116's DSTV import sets DropDownList); the Windows Forms column always lists.
        public ComboBoxStyle DropDownStyle { get; set; } = ComboBoxStyle.DropDownList;
    }
}
