/*
 * Handler signature that receives the sender and a NewRowReadOnlyCellStateEventArgs instance.
 */
namespace ElnoRa {
    public delegate void NewRowReadOnlyCellStateEventHandler(object sender, NewRowReadOnlyCellStateEventArgs e);
}
