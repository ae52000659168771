/*
 * Exception that carries a ReadFailureReason, set once by the internal constructor and exposed
 * read-only through Reason.
 */
using System;

namespace VelviLor
{
    class RmsReadFailureException : Exception
    {
        private readonly ReadFailureReason _reason;
        public ReadFailureReason Reason {get { return _reason;} }

        internal RmsReadFailureException(ReadFailureReason reason)
        {
            _reason = reason;
        }
    }
}
