/*
 * Declares a void event-handler delegate taking a sender and RemoveContactNeededEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void RemoveContactNeededEventHandler(object sender, RemoveContactNeededEventArgs e);
}
