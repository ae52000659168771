// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of numbers; here a text box column. The editor's style, step and bounds
// are held for the designers that set them.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public double Increment { get; set; } = 1D;

        public double MinValue { get; set; } = double.MinValue;

        public double MaxValue { get; set; } = double.MaxValue;
    }
}
