// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using System.Xml.Linq;

    /// <summary>An entity read from or written to an Atom entry.</summary>
    public sealed class ReadingWritingEntityEventArgs : EventArgs
    {
        internal ReadingWritingEntityEventArgs(object entity, XElement data, Uri baseUri)
        {
            this.Entity = entity;
            this.Data = data;
            this.BaseUri = baseUri;
        }

        /// <summary>The entity.</summary>
        public object Entity { get; }

        /// <summary>The Atom entry; a handler may change it before it is sent.</summary>
        public XElement Data { get; }

        /// <summary>The service's base address.</summary>
        public Uri BaseUri { get; }
    }
}
