/*
 * Builds the resource list view for the schedule chart, applies its own resource style when one is
 * found, and keeps a scroll viewer taken from the inner schedule chart for callers to read.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan.Schedule
{
    /// <summary>
    /// Interaction logic for WpfScheduleChartResourceListView.xaml
    /// </summary>
    public partial class WpfScheduleChartResourceListView
    {
        private ScrollViewer scheduleChartViewScrollViewer;
        public ScrollViewer ScheduleChartViewScrollViewer => scheduleChartViewScrollViewer;

        public WpfScheduleChartResourceListView()
        {
            InitializeComponent();
            // The style is applied only if the resource exists and is a Style; otherwise the
            // default style stays.
            if (Resources["ListViewStyle1"] is Style style) { this.Style = style; }

            // This runs after InitializeComponent, which is what creates ScheduleChartView.
            scheduleChartViewScrollViewer = WpfHelper.GetScrollbar(this.ScheduleChartView);
        }
    }
}
