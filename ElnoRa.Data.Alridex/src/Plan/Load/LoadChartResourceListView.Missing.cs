// The timeline members of another version that 053's plan base screen (FormPlanBase.Designer, FormPlanBaseManager) sets
// and calls on the workload chart, written from those callers and from the sibling ScheduleChartResourceListView.Missing.cs, which
// holds the same members: the page follows the selector's view and the toolbar's date and period count.
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Plan.Load
{
    public partial class LoadChartResourceListView
    {
        /// <summary>The working-time schedule the chart follows (the screen gives its main schedule); held for the chart.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DlhSoft.Windows.Data.Schedule Schedule { get; set; }

        /// <summary>The selector whose view (day, week, month, year) the chart's page follows.</summary>
        public CalendarViewSelector CalendarViewSelector { get; set; }

        /// <summary>The toolbar whose date and period count the chart's page follows.</summary>
        public TimeLineViewToolBar TimeLineViewToolBar { get; set; }

        /// <summary>Sets the chart's page for the selector's view and the toolbar's date and period count (Helpers, as the schedule chart does); without them it does nothing.</summary>
        public void UpdateControlTimeLinePage()
        {
            if (CalendarViewSelector != null && TimeLineViewToolBar != null)
                Helpers.UpdateControlTimeLinePage(WpfControl.GanttChartViewBase, CalendarViewSelector.Value, TimeLineViewToolBar.SelectedDate, TimeLineViewToolBar.NbPeriod);
        }
    }
}
