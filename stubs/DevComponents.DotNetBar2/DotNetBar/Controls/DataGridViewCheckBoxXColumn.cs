// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of check boxes; here a check box column that keeps the images it is given.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
        public bool Checked { get; set; }

        public Image CheckBoxImageChecked { get; set; }

        public Image CheckBoxImageUnChecked { get; set; }

        public Image CheckBoxImageIndeterminate { get; set; }

        public eCheckBoxPosition CheckBoxPosition { get; set; }
    }
}
