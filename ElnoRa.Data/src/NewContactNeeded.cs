/*
 * Declares a void event-handler delegate taking a sender and NewContactNeededEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void NewContactNeededEventHandler(object sender, NewContactNeededEventArgs e);
}
