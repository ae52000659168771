/*
 * Subclasses the library's Gantt chart task list view so that, on construction, it takes its style
 * and its summary, milestone and standard task templates from its own XAML resources. It also
 * captures the scroll viewer of the embedded Gantt chart view once and exposes it through a
 * read-only property.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan.Gantt
{
    /// <summary>
    /// A modified version of Dlhsoft's GanttChartTaskListView
    /// </summary>
    public partial class WpfGanttChartTaskListView : DlhSoft.Windows.Controls.GanttChartTaskListView
    {
        /// <summary>
        /// Set only in the constructor and never refreshed, so it holds whatever
        /// WpfHelper.GetScrollbar returned at that moment.
        /// </summary>
        public ScrollViewer GanttChartViewScrollViewer
        {
            get
            {
                return _ganttChartViewScrollViewer;
            }
        }
        private ScrollViewer _ganttChartViewScrollViewer;

        public WpfGanttChartTaskListView()
        {
            // InitializeComponent must run first so the XAML resources looked up below exist; any
            // key that is missing or of the wrong type leaves the base class default in place.
            InitializeComponent();

            // Set up default style
            if (Resources["CustomGanttChartTaskListViewStyle"] is Style style)
                Style = style;

            // Set up default templates
            if (Resources["CustomSummaryTaskTemplate"] is DataTemplate summaryTaskTemplate)
                this.SummaryTaskTemplate = summaryTaskTemplate;
            if (Resources["CustomMilestoneTaskTemplate"] is DataTemplate milestoneTaskTemplate)
                this.MilestoneTaskTemplate = milestoneTaskTemplate;
            if (Resources["CustomStandardTaskTemplate"] is DataTemplate standardTaskTemplate)
                this.StandardTaskTemplate = standardTaskTemplate;
            this._ganttChartViewScrollViewer = WpfHelper.GetScrollbar(this.GanttChartView);
        }
    }
}
