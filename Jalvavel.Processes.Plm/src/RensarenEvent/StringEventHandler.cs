/*
 * Handler signature taking a sender and StringEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.RensarenEvent
{
    public delegate void StringEventHandler(object sender, StringEventArgs e);
}
