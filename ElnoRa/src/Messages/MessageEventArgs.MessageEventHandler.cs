/*
 * Handler signature that receives the sender and a MessageEventArgs instance.
 */
using System;

namespace ElnoRa.Messages
{
    public delegate void MessageEventHandler(Object sender, MessageEventArgs e);
}
