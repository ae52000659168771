/*
 * Exception type for remoting failures, with the three usual constructors forwarding message and
 * inner exception to ApplicationException.
 */
using System;

namespace ValvoNia.Base.Remoting
{
    public class RemotingException : ApplicationException
    {
        public RemotingException()
        {
        }

        public RemotingException(string message) : base(message)
        {
        }

        public RemotingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
