/*
 * Delegate type for handlers taking a sender and MefPrioritiesUpdateEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting {
	public delegate void MefPrioritiesUpdateEventHandler(object sender, MefPrioritiesUpdateEventArgs e);
}
