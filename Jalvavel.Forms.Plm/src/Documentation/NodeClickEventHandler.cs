/*
 * Delegate type for handlers taking a sender and NodeClickEventArgs.
 */
namespace Jalvavel.Forms.Plm.Documentation {
	public delegate void NodeClickEventHandler(object sender, NodeClickEventArgs e);
}
