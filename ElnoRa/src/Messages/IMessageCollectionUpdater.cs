/*
 * Handler signature that receives the sender and an UpdateMessageCollectionEventArgs instance.
 */
using ValvoNia.Base.Enums;

namespace ElnoRa.Messages
{
    public delegate void UpdateMessageCollectionEventHandler(object sender, UpdateMessageCollectionEventArgs e);
}
