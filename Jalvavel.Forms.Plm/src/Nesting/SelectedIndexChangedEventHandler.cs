/*
 * Delegate type for handlers taking a sender and SelectedIndexChangedEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);
}
