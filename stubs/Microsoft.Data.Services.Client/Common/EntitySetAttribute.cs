// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Common
{
    /// <summary>Names the entity set an entity type is read from.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntitySetAttribute : Attribute
    {
        /// <summary>The attribute for the given set.</summary>
        public EntitySetAttribute(string entitySet)
        {
            this.EntitySet = entitySet;
        }

        /// <summary>The entity set's name.</summary>
        public string EntitySet { get; }
    }
}
