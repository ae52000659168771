// Stand-in for Microsoft.Owin.Security.Infrastructure.AuthenticationTokenProvider (Microsoft.Owin, not served).
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.Infrastructure
{
    public class AuthenticationTokenProvider : IAuthenticationTokenProvider
    {
        public virtual void Create(AuthenticationTokenCreateContext context)
        {
        }

        public virtual Task CreateAsync(AuthenticationTokenCreateContext context)
        {
            Create(context);
            return Task.FromResult(0);
        }

        public virtual void Receive(AuthenticationTokenReceiveContext context)
        {
        }

        public virtual Task ReceiveAsync(AuthenticationTokenReceiveContext context)
        {
            Receive(context);
            return Task.FromResult(0);
        }
    }
}
