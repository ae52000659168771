/*
 * Declares a void event-handler delegate taking a sender and NodeKeyDownEventArgs.
 */
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace ElnoRa.Data
{
    public delegate void NodeKeyDownEventHandler(object sender, NodeKeyDownEventArgs e);
}
