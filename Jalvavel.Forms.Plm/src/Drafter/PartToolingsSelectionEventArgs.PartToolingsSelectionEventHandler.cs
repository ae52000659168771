/*
 * Delegate type for handlers taking a sender and PartToolingsSelectionEventArgs.
 */
namespace Jalvavel.Forms.Plm.Drafter
{
	public delegate void PartToolingsSelectionEventHandler(object sender, PartToolingsSelectionEventArgs e);
}
