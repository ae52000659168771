// Stand-in for DlhSoft.Windows.Controls.Pert.NetworkPredecessorItem of the DlhSoft PERT chart library (not served by
// any registry): the link of a network diagram node to a node it follows.
using System.Windows;

namespace DlhSoft.Windows.Controls.Pert
{
    public class NetworkPredecessorItem : DependencyObject
    {
        public NetworkDiagramItem Item { get; set; }
    }
}
