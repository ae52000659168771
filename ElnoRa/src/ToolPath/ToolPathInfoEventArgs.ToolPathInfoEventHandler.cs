/*
 * Handler signature that receives the sender and a ToolPathInfoEventArgs instance.
 */
namespace ElnoRa.ToolPath {
    public delegate void ToolPathInfoEventHandler(object sender, ToolPathInfoEventArgs e);
}
