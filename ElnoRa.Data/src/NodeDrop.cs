/*
 * Declares a void event-handler delegate taking a sender and NodeDropEventArgs.
 */
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace ElnoRa.Data
{
    public delegate void NodeDropEventHandler(object sender, NodeDropEventArgs e);
}
