// Stand-in for DlhSoft.Windows.Controls.GanttChartViewScaleCollection of the DlhSoft Gantt chart library (not served
// by any registry): the header rows of a chart, coarsest first.
using System.Collections.ObjectModel;

namespace DlhSoft.Windows.Controls
{
    public class GanttChartViewScaleCollection : ObservableCollection<GanttChartViewScale>
    {
    }
}
