using System;

namespace VelviLor.EMS5.Client
{
    /// <summary>
    /// A failed call of the EMS REST API: the HTTP status code (400 for a required parameter left out before any
    /// request, 0 when no answer came) and the body the server sent, which the helpers read as JSON.
    /// </summary>
    public class ApiException : Exception
    {
        public int ErrorCode { get; set; }

        public dynamic ErrorContent { get; private set; }

        public ApiException() { }

        public ApiException(int errorCode, string message) : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, dynamic errorContent) : base(message)
        {
            this.ErrorCode = errorCode;
            this.ErrorContent = errorContent;
        }
    }
}
