// Stand-in for Microsoft.Owin.Security.OAuth.OAuthBearerAuthenticationProvider (Microsoft.Owin.Security.OAuth, not served).
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthBearerAuthenticationProvider
    {
        public virtual Task ValidateIdentity(OAuthValidateIdentityContext context)
        {
            return Task.FromResult(0);
        }
    }
}
