// Stand-in for DlhSoft.Windows.Controls.LoadChartResourceListView of the DlhSoft Gantt chart library (not served by any
// registry): the WPF resource grid with its load chart beside it. It holds its settings and hands its task manager
// and timeline calls to its chart area; it draws nothing.
using System;
using System.Collections;
using System.Windows.Controls;
using DlhSoft.Windows.Controls.Primitives;
using DlhSoft.Windows.Data;

namespace DlhSoft.Windows.Controls
{
    public class LoadChartResourceListView : ListView
    {
        public LoadChartResourceListView()
        {
            LoadChartView = new LoadChartView();
        }

        public LoadChartView LoadChartView { get; private set; }

        public GanttChartViewBase GanttChartViewBase { get { return LoadChartView; } }

        public TaskManager TaskManagerSource
        {
            get { return LoadChartView.TaskManagerSource; }
            set { LoadChartView.TaskManagerSource = value; }
        }

        public IEnumerable AssignableTaskItemsSource { get; set; }

        public double BarHeight
        {
            get { return LoadChartView.BarHeight; }
            set { LoadChartView.BarHeight = value; }
        }

        public void ScrollTo(DateTime dateTime)
        {
            LoadChartView.ScrollTo(dateTime);
        }

        public DateTime GetDateTime(double position)
        {
            return LoadChartView.GetDateTime(position);
        }
    }
}
