/*
 * Handler signature that receives the sender and a NormeLinGridViewEndRemovedEventArgs instance.
 */
namespace ElnoRa
{
    public delegate void NormeLinGridViewEndRemovedEventHandler(object sender, NormeLinGridViewEndRemovedEventArgs e);
}
