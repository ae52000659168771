// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    /// <summary>An entity the context tracks, with its identity and edit address.</summary>
    public sealed class EntityDescriptor
    {
        internal EntityDescriptor(object entity, string identity, Uri editLink)
        {
            this.Entity = entity;
            this.Identity = identity;
            this.EditLink = editLink;
        }

        /// <summary>The tracked entity.</summary>
        public object Entity { get; }

        /// <summary>The entity's id (the Atom id).</summary>
        public string Identity { get; }

        /// <summary>The address the entity is written back to.</summary>
        public Uri EditLink { get; }

        internal bool Modified { get; set; }
    }
}
