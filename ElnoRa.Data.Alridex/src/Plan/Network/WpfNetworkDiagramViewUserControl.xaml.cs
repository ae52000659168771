using System.Windows.Controls;
using DlhSoft.Windows.Controls.Pert;

namespace ElnoRa.Data.Alridex.Plan.Network
{
    /// <summary>
    /// Interaction logic for WpfNetworkDiagramViewUserControl.xaml
    /// </summary>
    public partial class WpfNetworkDiagramViewUserControl : UserControl, ElnoRa.WpfUserControl<DlhSoft.Windows.Controls.Pert.NetworkDiagramView>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WpfNetworkDiagramViewUserControl"/> class.
        /// </summary>
        public WpfNetworkDiagramViewUserControl()
        {
            this.InitializeComponent();
        }

        /// <inheritdoc />
        public DlhSoft.Windows.Controls.Pert.NetworkDiagramView WpfControl => this.networkDiagramView;
    }
}
