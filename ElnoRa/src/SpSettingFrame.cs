/*
 * Handler signature that receives the sender and a CategorySelectedEventArg instance.
 */
namespace ElnoRa {
    public delegate void CategorySelectedEventHandler(object sender, CategorySelectedEventArg e);
}
