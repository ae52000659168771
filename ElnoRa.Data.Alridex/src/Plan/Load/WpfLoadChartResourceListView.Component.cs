namespace ElnoRa.Data.Alridex.Plan.Load
{
    /// <summary>
    /// What the markup build makes of WpfLoadChartResourceListView.xaml, which this SDK does not compile: the XAML
    /// declares the root LoadChartResourceListView and nothing inside it, so there is no component to set up.
    /// </summary>
    public partial class WpfLoadChartResourceListView : DlhSoft.Windows.Controls.LoadChartResourceListView
    {
        private void InitializeComponent()
        {
        }
    }
}
