/*
 * Carries a lock prompt to event handlers. The message type, action and text are fixed when the
 * arguments are built, and Result is the only member a handler can set.
 */
using System;

namespace NormeLin.Base.Lock
{
    public class LockActionAskingEventArgs : EventArgs
    {
        private LockMessageResult _iRes;
        private LockMessageType _Type;
        private LockMessageAction _Action;
        private string _s;

        public LockMessageResult Result
        {
            get
            {
                return _iRes;
            }
            set
            {
                _iRes = value;
            }
        }

        public LockMessageType MessageType
        {
            get
            {
                return _Type;
            }
        }

        public LockMessageAction Action
        {
            get
            {
                return _Action;
            }
        }
        public string Message
        {
            get
            {
                return _s;
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly can create these arguments; Result holds the
        /// default LockMessageResult value until a handler sets it.
        /// </summary>
        internal LockActionAskingEventArgs(LockMessageType messageType, LockMessageAction action, string message)
        {
            _Type = messageType;
            _Action = action;
            _s = message;
        }


    }
}
