/*
 * Handler signature taking a sender and StatusEventEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.RensarenEvent
{
    public delegate void StatusEventEventHandler(object sender, StatusEventEventArgs e);
}
