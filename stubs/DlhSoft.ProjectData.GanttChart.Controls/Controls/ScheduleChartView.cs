// Stand-in for DlhSoft.Windows.Controls.ScheduleChartView of the DlhSoft Gantt chart library (not served by any
// registry): the WPF schedule chart area of resources; it draws nothing.
using DlhSoft.Windows.Controls.Primitives;

namespace DlhSoft.Windows.Controls
{
    public class ScheduleChartView : GanttChartViewBase
    {
    }
}
