/*
 * Declares a void event-handler delegate taking a sender and QueryRequiredEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void QueryRequiredEventHandler(object sender, QueryRequiredEventArgs e);
}
