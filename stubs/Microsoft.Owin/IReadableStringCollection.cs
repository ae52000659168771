// Stand-in for Microsoft.Owin.IReadableStringCollection (Microsoft.Owin, not served).
namespace Microsoft.Owin
{
    public interface IReadableStringCollection
    {
        string this[string key] { get; }
    }
}
