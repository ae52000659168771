// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    /// <summary>A link between two tracked entities.</summary>
    public sealed class LinkDescriptor
    {
        internal LinkDescriptor(object source, string sourceProperty, object target)
        {
            this.Source = source;
            this.SourceProperty = sourceProperty;
            this.Target = target;
        }

        /// <summary>The entity the link starts from.</summary>
        public object Source { get; }

        /// <summary>The navigation property of the source.</summary>
        public string SourceProperty { get; }

        /// <summary>The linked entity.</summary>
        public object Target { get; }
    }
}
