// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    /// <summary>How SaveChanges sends the changed entities.</summary>
    [Flags]
    public enum SaveChangesOptions
    {
        /// <summary>Each entity in its own request, updates as MERGE.</summary>
        None = 0,

        /// <summary>Updates replace the whole entity (PUT).</summary>
        ReplaceOnUpdate = 4,
    }
}
