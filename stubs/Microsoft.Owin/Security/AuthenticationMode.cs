// Stand-in for Microsoft.Owin.Security.AuthenticationMode (Microsoft.Owin, not served).
namespace Microsoft.Owin.Security
{
    public enum AuthenticationMode
    {
        Active = 0,
        Passive = 1,
    }
}
