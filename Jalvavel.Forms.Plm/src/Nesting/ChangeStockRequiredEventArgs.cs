/*
 * Delegate type for handlers taking a sender and ChangeStockRequiredEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting {
	public delegate void ChangeStockRequiredEventHandler(object sender, ChangeStockRequiredEventArgs e);
}
