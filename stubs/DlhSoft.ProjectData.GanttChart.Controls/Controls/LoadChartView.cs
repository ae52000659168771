// Stand-in for DlhSoft.Windows.Controls.LoadChartView of the DlhSoft Gantt chart library (not served by any registry):
// the WPF load chart area of resources; it draws nothing.
using DlhSoft.Windows.Controls.Primitives;

namespace DlhSoft.Windows.Controls
{
    public class LoadChartView : GanttChartViewBase
    {
    }
}
