// Stand-in for Simple.OData.Client.ODataPayloadFormat (Simple.OData.Client, not served).
namespace Simple.OData.Client
{
    /// <summary>The format of the request and response bodies.</summary>
    public enum ODataPayloadFormat
    {
        Unspecified,
        Atom,
        Json,
    }
}
