// Stand-in for Simple.OData.Client.WebRequestException (Simple.OData.Client, not served).
using System;
using System.Net;

namespace Simple.OData.Client
{
    /// <summary>A request the service answered with an error status; Response holds the body it sent.</summary>
    public class WebRequestException : Exception
    {
        public WebRequestException(string message, HttpStatusCode code, string response)
            : base(message)
        {
            Code = code;
            Response = response;
        }

        public HttpStatusCode Code { get; private set; }

        public string Response { get; private set; }
    }
}
