/*
 * Declares a void event-handler delegate taking a sender and SelectedTabChangingEventArgs.
 */
namespace ElnoRa.Data
{
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);
}
