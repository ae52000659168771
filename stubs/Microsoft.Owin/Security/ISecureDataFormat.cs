// Stand-in for Microsoft.Owin.Security.ISecureDataFormat<TData> (Microsoft.Owin, not served).
namespace Microsoft.Owin.Security
{
    public interface ISecureDataFormat<TData>
    {
        string Protect(TData data);

        TData Unprotect(string protectedText);
    }
}
