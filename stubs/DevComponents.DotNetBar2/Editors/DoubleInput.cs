// Stand-in for DevComponents.Editors.DoubleInput of the DevComponents DotNetBar control library (not
// served by any registry): the Windows Forms text box (unlike NumericUpDown, it takes the minimum height
// that the application gives it).
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class DoubleInput : TextBox
    {
    }
}
