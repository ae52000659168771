/*
 * Delegate type for handlers taking a sender and FilterRequiredEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting {
	public delegate void FilterRequiredEventHandler(object sender, FilterRequiredEventArgs e);
}
