/*
 * Event data carrying one Message, fixed at construction and exposed read-only, raised when a
 * message is added.
 */
using System;

namespace ElnoRa.Messages
{
    public class MessageEventArgs : EventArgs
    {
        private Message message;

        public Message Message
        {
            get
            {
                return message;
            }
        }

        public MessageEventArgs(Message message)
        {
            this.message = message;
        }
    }
}
