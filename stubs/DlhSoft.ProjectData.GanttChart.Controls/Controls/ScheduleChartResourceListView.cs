// Stand-in for DlhSoft.Windows.Controls.ScheduleChartResourceListView of the DlhSoft Gantt chart library (not served by
// any registry): the WPF resource grid with its schedule chart beside it. It holds its settings and hands its task
// manager and timeline calls to its chart area; it draws nothing.
using System;
using System.Collections;
using System.Windows.Controls;
using DlhSoft.Windows.Controls.Primitives;
using DlhSoft.Windows.Data;

namespace DlhSoft.Windows.Controls
{
    public class ScheduleChartResourceListView : ListView
    {
        public ScheduleChartResourceListView()
        {
            ScheduleChartView = new ScheduleChartView();
        }

        public ScheduleChartView ScheduleChartView { get; private set; }

        public GanttChartViewBase GanttChartViewBase { get { return ScheduleChartView; } }

        public TaskManager TaskManagerSource
        {
            get { return ScheduleChartView.TaskManagerSource; }
            set { ScheduleChartView.TaskManagerSource = value; }
        }

        public IEnumerable AssignableTaskItemsSource { get; set; }

        public ContextMenu ItemContextMenu { get; set; }

        public ContextMenu AssignmentContextMenu { get; set; }

        public bool IsTaskCompletedDurationReadOnly { get; set; }

        public bool IsTaskDurationReadOnly { get; set; }

        public bool AreResourceAssignmentsReadOnly { get; set; }

        public bool AreTaskDependencyConstraintsEnabled { get; set; }

        public bool IsTaskAppearanceApplied { get; set; }

        public double BarHeight
        {
            get { return ScheduleChartView.BarHeight; }
            set { ScheduleChartView.BarHeight = value; }
        }

        public void ScrollTo(DateTime dateTime)
        {
            ScheduleChartView.ScrollTo(dateTime);
        }

        public DateTime GetDateTime(double position)
        {
            return ScheduleChartView.GetDateTime(position);
        }
    }
}
