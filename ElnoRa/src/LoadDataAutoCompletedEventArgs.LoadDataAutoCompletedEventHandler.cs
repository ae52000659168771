/*
 * Handler signature that receives the sender and a LoadDataAutoCompletedEventArgs instance.
 */
namespace ElnoRa {
    public delegate void LoadDataAutoCompletedEventHandler(object sender, LoadDataAutoCompletedEventArgs e);
}
