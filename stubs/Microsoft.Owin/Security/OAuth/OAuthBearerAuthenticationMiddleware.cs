// Stand-in for Microsoft.Owin.Security.OAuth.OAuthBearerAuthenticationMiddleware (Microsoft.Owin.Security.OAuth, not served):
// an "Authorization: Bearer <token>" header is read through AccessTokenFormat; a ticket that has not expired and that the
// options' provider leaves validated becomes the request's user. A request without a good token goes on anonymous.
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthBearerAuthenticationMiddleware : OwinMiddleware
    {
        private readonly OAuthBearerAuthenticationOptions options;

        public OAuthBearerAuthenticationMiddleware(OwinMiddleware next, OAuthBearerAuthenticationOptions options)
            : base(next)
        {
            this.options = options;
        }

        public override async Task Invoke(IOwinContext context)
        {
            string token = null;
            if (context.Request.Headers.TryGetValue("Authorization", out string[] values) && values.Length > 0
                && values[0].StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                token = values[0].Substring("Bearer ".Length).Trim();
            }

            if (!string.IsNullOrEmpty(token))
            {
                AuthenticationTicket ticket = options.AccessTokenFormat.Unprotect(token);
                if (ticket != null && ticket.Identity != null
                    && !(ticket.Properties.ExpiresUtc.HasValue && ticket.Properties.ExpiresUtc < DateTimeOffset.UtcNow))
                {
                    var validate = new OAuthValidateIdentityContext(context, options, ticket);
                    if (ticket.Identity.IsAuthenticated)
                    {
                        validate.Validated();
                    }

                    if (options.Provider != null)
                    {
                        await options.Provider.ValidateIdentity(validate).ConfigureAwait(false);
                    }

                    if (validate.IsValidated && validate.Ticket?.Identity != null)
                    {
                        context.Authentication.User = new ClaimsPrincipal(validate.Ticket.Identity);
                    }
                }
            }

            await Next.Invoke(context).ConfigureAwait(false);
        }
    }
}
