namespace ElnoRa.Data.Alridex.Plan.Network
{
    /// <summary>
    /// What the markup build makes of WpfNetworkDiagramViewUserControl.xaml, which this SDK does not compile: the
    /// user control holds one network diagram view, named networkDiagramView.
    /// </summary>
    public partial class WpfNetworkDiagramViewUserControl
    {
        internal DlhSoft.Windows.Controls.Pert.NetworkDiagramView networkDiagramView;

        private void InitializeComponent()
        {
            this.networkDiagramView = new DlhSoft.Windows.Controls.Pert.NetworkDiagramView();
            this.Content = this.networkDiagramView;
        }
    }
}
