// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Common
{
    using System.Collections.ObjectModel;

    /// <summary>Names the key properties of an entity type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DataServiceKeyAttribute : Attribute
    {
        /// <summary>The attribute for the given key properties.</summary>
        public DataServiceKeyAttribute(params string[] keyNames)
        {
            this.KeyNames = new ReadOnlyCollection<string>(keyNames);
        }

        /// <summary>The key properties.</summary>
        public ReadOnlyCollection<string> KeyNames { get; }
    }
}
