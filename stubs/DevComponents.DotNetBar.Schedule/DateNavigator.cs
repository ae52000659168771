// Stand-in for DevComponents.DotNetBar.Schedule.DateNavigator of the DevComponents DotNetBar schedule library
// (not served by any registry): the date bar above a calendar view, a plain control here.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Schedule
{
    public class DateNavigator : Control
    {
    }
}
