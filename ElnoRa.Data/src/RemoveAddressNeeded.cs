/*
 * Declares a void event-handler delegate taking a sender and RemoveAddressNeededEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void RemoveAddressNeededEventHandler(object sender, RemoveAddressNeededEventArgs e);
}
