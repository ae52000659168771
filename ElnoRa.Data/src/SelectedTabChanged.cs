/*
 * Declares a void event-handler delegate taking a sender and SelectedTabChangedEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
}
