/*
 * Declares a void event-handler delegate taking a sender and NewAddressNeededEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void NewAddressNeededEventHandler(object sender, NewAddressNeededEventArgs e);
}
