// Stand-in for DlhSoft.Windows.Controls.GanttChartTaskListView of the DlhSoft Gantt chart library (not served by any
// registry): the WPF task grid with its Gantt chart beside it. It holds its settings and hands its task manager and
// timeline calls to its task grid and chart area; it draws nothing.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DlhSoft.Windows.Controls.Primitives;
using DlhSoft.Windows.Data;

namespace DlhSoft.Windows.Controls
{
    public class GanttChartTaskListView : ListView
    {
        private TaskManager taskManagerSource;

        public GanttChartTaskListView()
        {
            GanttChartView = new GanttChartView();
            TaskListView = new TaskListView();
            AssignableResourceItems = new ObservableCollection<ResourceItem>();
        }

        public GanttChartView GanttChartView { get; private set; }

        public GanttChartViewBase GanttChartViewBase { get { return GanttChartView; } }

        public TaskListView TaskListView { get; private set; }

        public TaskManager TaskManagerSource
        {
            get { return taskManagerSource; }
            set
            {
                taskManagerSource = value;
                GanttChartView.TaskManagerSource = value;
                TaskListView.TaskManagerSource = value;
            }
        }

        public ObservableCollection<ResourceItem> AssignableResourceItems { get; private set; }

        public IEnumerable AssignableResourceItemsSource { get; set; }

        public bool AreTaskDependenciesReadOnly { get; set; }

        public bool IsTaskCompletedDurationReadOnly { get; set; }

        public bool IsTaskDurationReadOnly { get; set; }

        public bool IsBaselineVisible { get; set; }

        public bool IsItemAppearanceApplied { get; set; }

        public ContextMenu ItemContextMenu { get; set; }

        public ContextMenu DependencyContextMenu { get; set; }

        public DataTemplate StandardTaskTemplate { get; set; }

        public DataTemplate SummaryTaskTemplate { get; set; }

        public DataTemplate MilestoneTaskTemplate { get; set; }

        public Task AddNew()
        {
            return TaskListView.AddNew();
        }

        public void ScrollTo(DateTime dateTime)
        {
            GanttChartView.ScrollTo(dateTime);
        }

        public DateTime GetDateTime(double position)
        {
            return GanttChartView.GetDateTime(position);
        }
    }
}
