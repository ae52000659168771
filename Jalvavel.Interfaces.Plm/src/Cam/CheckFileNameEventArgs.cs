/*
 * Delegate type for handlers that receive a sender and CheckFileNameEventArgs.
 */
namespace Jalvavel.Interfaces.Plm.Cam
{
	public delegate void CheckFileNameEventHandler(object sender, CheckFileNameEventArgs e);
}
