/*
 * Event data for a clear request, holding the ids of messages to keep; the array reference is
 * stored as passed.
 */
using System;

namespace ElnoRa.Messages
{
    public class MessagesClearedEventArgs : EventArgs
    {
        private string[] messageIdsToKeep;

        public string[] MessageIdsToKeep
        {
            get
            {
                return messageIdsToKeep;
            }
        }

        public MessagesClearedEventArgs(string[] messageIdsToKeep)
        {
            this.messageIdsToKeep = messageIdsToKeep;
        }
    }
}
