/*
 * Delegate type for handlers taking a sender and ChildRowRemovingEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public delegate void ChildRowRemovingEventHandle(object sender, ChildRowRemovingEventArgs e);
}
