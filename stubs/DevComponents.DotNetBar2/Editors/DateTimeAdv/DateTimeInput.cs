// Stand-in for DevComponents.Editors.DateTimeAdv.DateTimeInput of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms date picker.
using System.Windows.Forms;

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker
    {
    }
}
