// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// A call to the gateway failed: ErrorCode is the HTTP status (0 when no answer came), ErrorContent the body.
    /// </summary>
    public class ApiException : Exception
    {
        public int ErrorCode { get; set; }

        public object ErrorContent { get; private set; }

        public Multimap<string, string> Headers { get; private set; }

        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, object errorContent = null, Multimap<string, string> headers = null) : base(message)
        {
            ErrorCode = errorCode;
            ErrorContent = errorContent;
            Headers = headers;
        }
    }
}
