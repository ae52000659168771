using System;

namespace VelviLor
{
    /// <summary>
    /// Represents exception thrown when attached to an identified problem server-side. 
    /// </summary>
    public class ProtectServerException : Exception
    {
        /// <summary>
        /// Get the server error code.  
        /// </summary>
        public int Code { get; private set; }

        /// <summary>
        /// Generic Exception
        /// </summary>
        public ProtectServerException(string message = null, Exception ex = null) : base(message, ex) 
        {
            // A code of -1 means no server code was given.
            Code = -1;
        }

        /// <summary>
        /// Use for exception server specific (we are not cryptographically certain to be reached)
        /// </summary>
        /// <param name="code">Use to discriminate kind of exception</param>
        /// <param name="message">Generic message</param>
        /// <param name="ex">Internal exception</param>
        public ProtectServerException(int code, string message, Exception ex = null) : base(message, ex)
        {
            this.Code = code;
        }
    }

    /// <summary>
    /// Represents exception thrown when we attempting a reaching a server that is not set
    /// </summary>
    public class ProtectServerNotSetException : ProtectServerException
    {
        /// <summary>
        /// Code stays -1 and there is no message or inner exception.
        /// </summary>
        public ProtectServerNotSetException() : base(null, null)
        {
        }
    }
}
