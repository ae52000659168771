// Stand-in for Microsoft.Owin.Security.Infrastructure.IAuthenticationTokenProvider (Microsoft.Owin, not served).
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.Infrastructure
{
    public interface IAuthenticationTokenProvider
    {
        Task CreateAsync(AuthenticationTokenCreateContext context);

        Task ReceiveAsync(AuthenticationTokenReceiveContext context);
    }
}
