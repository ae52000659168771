// Stand-in for Microsoft.Owin.Security.IAuthenticationManager (Microsoft.Owin, not served).
using System.Security.Claims;

namespace Microsoft.Owin.Security
{
    public interface IAuthenticationManager
    {
        ClaimsPrincipal User { get; set; }
    }
}
