/*
 * Applies the ResourceListViewStyle resource as the control's style when that resource is a Style.
 * It also keeps LoadChartView's scroll viewer and exposes it read-only.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan.Load
{
	/// <summary>
	/// Interaction logic for WpfLoadChartResourceListView.xaml
	/// </summary>
	public partial class WpfLoadChartResourceListView
	{
		ScrollViewer viewScrollViewer;
		public ScrollViewer LoadChartViewScrollViewer { get => viewScrollViewer; }

		public WpfLoadChartResourceListView()
		{
			this.InitializeComponent();

			if (Resources["ResourceListViewStyle"] is Style listViewStyle)
				Style = listViewStyle;

			// Looked up after InitializeComponent, once LoadChartView has been created.
			viewScrollViewer = WpfHelper.GetScrollbar(LoadChartView);
		}
	}
}
