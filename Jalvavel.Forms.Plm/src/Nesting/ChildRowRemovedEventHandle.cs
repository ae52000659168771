/*
 * Delegate type for handlers taking a sender and ChildRowRemovedEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public delegate void ChildRowRemovedEventHandle(object sender, ChildRowRemovedEventArgs e);
}
