/*
 * Declares a handler delegate for NodeClickEventArgs and a two-value SourceChanged enum, Row or
 * LinkRow.
 */
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace ElnoRa.Data
{
    public delegate void NodeClickEventHandler(object sender, NodeClickEventArgs e);
}

namespace ElnoRa.Data.Nodes
{
    public enum SourceChanged { Row, LinkRow }
}
