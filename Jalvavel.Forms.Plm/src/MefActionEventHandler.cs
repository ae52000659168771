/*
 * Delegate type for handlers taking a sender and MefActionEventArgs.
 */
namespace Jalvavel.Forms.Plm
{
	public delegate void MefActionEventHandler(object sender, MefActionEventArgs e);
}
