// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    /// <summary>The service answered with an error status; the message is the answer's body.</summary>
    public class DataServiceClientException : InvalidOperationException
    {
        /// <summary>An error answer with its body and status.</summary>
        public DataServiceClientException(string message, int statusCode)
            : base(message)
        {
            this.StatusCode = statusCode;
        }

        /// <summary>The HTTP status of the answer.</summary>
        public int StatusCode { get; }
    }
}
