/*
 * Delegate type for handlers taking a sender and NodeShipExplorerEventArgs.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Ship
{
	public delegate void NodeShipExplorerEventHandler(object sender, NodeShipExplorerEventArgs e);
}
