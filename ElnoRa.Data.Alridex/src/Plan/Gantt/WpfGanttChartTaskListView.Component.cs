namespace ElnoRa.Data.Alridex.Plan.Gantt
{
    /// <summary>
    /// What the markup build makes of WpfGanttChartTaskListView.xaml, which this SDK does not compile: the XAML
    /// declares the root GanttChartTaskListView and nothing inside it, so there is no component to set up.
    /// </summary>
    public partial class WpfGanttChartTaskListView
    {
        private void InitializeComponent()
        {
        }
    }
}
