/*
 * Handler signature taking a sender and PostEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.Cnc
{
    public delegate void PostEventHandler(object sender, PostEventArgs e);
}
