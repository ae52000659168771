/*
 * Handler signature that receives the sender and a MessagesClearedEventArgs instance.
 */
using ValvoNia.Base;

namespace ElnoRa.Messages
{
    public delegate void MessagesClearedEventHandler(object sender, MessagesClearedEventArgs e);
}
