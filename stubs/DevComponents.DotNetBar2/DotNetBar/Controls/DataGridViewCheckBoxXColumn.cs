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

        // The values stored for the checked, unchecked and indeterminate states (141's assembly tool grid stores 1, 0 and -1):
        // those of the Windows Forms column.
        public object CheckValueChecked { get => TrueValue; set => TrueValue = value; }

        public object CheckValueUnchecked { get => FalseValue; set => FalseValue = value; }

        public object CheckValueIndeterminate { get => IndeterminateValue; set => IndeterminateValue = value; }

        // The value a new cell starts with (053's resource grid gives "Y"); kept.
        public object CheckValue { get; set; }

        // The state a new cell starts in (085's operations grid starts its rows unchecked); kept.
        public CheckState CheckState { get; set; }
    }
}
