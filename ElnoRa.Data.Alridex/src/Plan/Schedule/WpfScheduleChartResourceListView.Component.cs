namespace ElnoRa.Data.Alridex.Plan.Schedule
{
    /// <summary>
    /// What the markup build makes of WpfScheduleChartResourceListView.xaml, which this SDK does not compile: the XAML
    /// declares the root ScheduleChartResourceListView and nothing inside it, so there is no component to set up.
    /// </summary>
    public partial class WpfScheduleChartResourceListView : DlhSoft.Windows.Controls.ScheduleChartResourceListView
    {
        private void InitializeComponent()
        {
        }
    }
}
