// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    /// <summary>Whether a collection follows its items' changes.</summary>
    public enum TrackingMode
    {
        /// <summary>Not tracked.</summary>
        None = 0,

        /// <summary>Tracked by the context.</summary>
        AutoChangeTracking = 1,
    }
}
