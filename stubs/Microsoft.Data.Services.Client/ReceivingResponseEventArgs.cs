// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using Microsoft.Data.OData;

    /// <summary>A response as received, before it is read.</summary>
    public class ReceivingResponseEventArgs : EventArgs
    {
        internal ReceivingResponseEventArgs(IODataResponseMessage responseMessage)
        {
            this.ResponseMessage = responseMessage;
        }

        /// <summary>The response.</summary>
        public IODataResponseMessage ResponseMessage { get; }
    }
}
