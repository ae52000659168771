/*
 * Handler signature taking a sender and LogMessageAddedEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.Import
{
    public delegate void LogMessageAddedEventHandler(object sender, LogMessageAddedEventArgs e);
}
