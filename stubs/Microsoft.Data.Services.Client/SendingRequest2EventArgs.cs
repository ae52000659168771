// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using Microsoft.Data.OData;

    /// <summary>A request about to be sent; a handler may set its headers.</summary>
    public class SendingRequest2EventArgs : EventArgs
    {
        internal SendingRequest2EventArgs(IODataRequestMessage requestMessage)
        {
            this.RequestMessage = requestMessage;
        }

        /// <summary>The request.</summary>
        public IODataRequestMessage RequestMessage { get; }
    }
}
