/*
 * Event data carrying an IMessageCheckers collection that handlers read or replace through the
 * settable MessageCheckers property; it starts unset.
 */
using System;

namespace ElnoRa.Messages
{
    public class InitMessageCheckerCollectionEventArgs : EventArgs
    {
        private IMessageCheckers messageCheckers;

        public IMessageCheckers MessageCheckers
        {
            get => messageCheckers;
            set => messageCheckers = value;
        }

        public InitMessageCheckerCollectionEventArgs()
        {

        }
    }
}
