/*
 * Declares a void event-handler delegate taking a sender and RunLinkEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void RunLinkEventHandler(object sender, RunLinkEventArgs e);
}
