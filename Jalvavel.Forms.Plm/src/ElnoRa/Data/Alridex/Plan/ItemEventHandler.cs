/*
 * Delegate type for handlers taking a sender and ItemEventArgs.
 */
namespace ElnoRa.Data.Alridex.Plan
{
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);
}
