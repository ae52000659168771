// Stand-in for Simple.OData.Client.ODataUpdateMethod (Simple.OData.Client, not served).
namespace Simple.OData.Client
{
    /// <summary>The HTTP method an entry update is sent with.</summary>
    public enum ODataUpdateMethod
    {
        Patch,
        Merge,
        Put,
    }
}
