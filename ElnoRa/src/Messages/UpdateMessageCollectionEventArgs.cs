/*
 * Event data through which a handler updates a message collection. ClearMessages and AddMessage
 * raise the internal MessagesCleared and MessageAdded events, so only subscribers inside this
 * assembly receive the changes, and calls made with no subscriber are dropped. UpdateDataMode is a
 * settable mode for whoever handles the event.
 */
using Core = ValvoNia;
using System;

namespace ElnoRa.Messages
{
    public class UpdateMessageCollectionEventArgs : EventArgs, IDisposable
    {
        private bool disposedValue;

        internal event MessagesClearedEventHandler? MessagesCleared;

        internal event MessageEventHandler? MessageAdded;

        public Core.Base.Enums.UpdateDataMode UpdateDataMode { get; set; }

        internal UpdateMessageCollectionEventArgs()
        {
        }

        /// <summary>
        /// Virtual, so a subclass in this assembly (the constructor is internal) can change how
        /// additions are raised.
        /// </summary>
        protected virtual void OnMessageAdded(Message message)
        {
            if (MessageAdded != null)
                MessageAdded(this, new MessageEventArgs(message));
        }

        protected virtual void OnMessagesCleared(string[] messageIdsToKeep)
        {
            if (MessagesCleared != null)
                MessagesCleared(this, new MessagesClearedEventArgs(messageIdsToKeep));
        }

        public void ClearMessages(string[] messageIdsToKeep)
        {
            OnMessagesCleared(messageIdsToKeep);
        }

        public void AddMessage(Message message)
        {
            OnMessageAdded(message);
        }

        public void Dispose()
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
    }
}
