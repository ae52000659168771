/*
 * Delegate type for handlers taking a sender and AddedNewEventArgs.
 */
namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
	public delegate void AddedNewEventHandler(object sender, AddedNewEventArgs e);
}
