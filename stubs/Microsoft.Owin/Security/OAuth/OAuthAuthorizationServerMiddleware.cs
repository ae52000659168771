// Stand-in for Microsoft.Owin.Security.OAuth.OAuthAuthorizationServerMiddleware (Microsoft.Owin.Security.OAuth, not served):
// the token endpoint. A form POST to TokenEndpointPath (over HTTPS unless AllowInsecureHttp) with grant_type password or
// refresh_token is validated through the options' provider; a granted ticket is answered with an access token written by
// AccessTokenFormat and, where a RefreshTokenProvider is set, a refresh token. Every other request goes on down the pipeline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.Owin.Security.DataHandler;
using Microsoft.Owin.Security.Infrastructure;
using Microsoft.Owin.Security.Provider;
using Newtonsoft.Json.Linq;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerMiddleware : OwinMiddleware
    {
        private readonly OAuthAuthorizationServerOptions options;

        public OAuthAuthorizationServerMiddleware(OwinMiddleware next, OAuthAuthorizationServerOptions options)
            : base(next)
        {
            this.options = options;
            options.Provider = options.Provider ?? new OAuthAuthorizationServerProvider();
            if (options.AccessTokenFormat == null || options.RefreshTokenFormat == null)
            {
                var key = new byte[32];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(key);
                }

                options.AccessTokenFormat = options.AccessTokenFormat ?? new TicketDataFormat(key);
                options.RefreshTokenFormat = options.RefreshTokenFormat ?? new TicketDataFormat(key);
            }
        }

        public override async Task Invoke(IOwinContext context)
        {
            bool isTokenEndpoint = options.TokenEndpointPath.HasValue
                && string.Equals(context.Request.Path.Value, options.TokenEndpointPath.PathOnly, StringComparison.OrdinalIgnoreCase);
            if (!isTokenEndpoint || (!options.AllowInsecureHttp && !context.Request.IsSecure))
            {
                await Next.Invoke(context).ConfigureAwait(false);
                return;
            }

            if (context.Request.Method != "POST")
            {
                await WriteError(context, "unsupported_grant_type", null).ConfigureAwait(false);
                return;
            }

            string body = await new StreamReader(context.Request.Body).ReadToEndAsync().ConfigureAwait(false);
            var form = System.Web.HttpUtility.ParseQueryString(body);
            var parameters = new ReadableStringCollection(form.AllKeys.Where(k => k != null).ToDictionary(k => k, k => form.GetValues(k)));

            var clientContext = new OAuthValidateClientAuthenticationContext(context, options, parameters);
            await options.Provider.ValidateClientAuthentication(clientContext).ConfigureAwait(false);
            if (!clientContext.IsValidated)
            {
                await WriteError(context, clientContext.HasError ? clientContext.Error : "invalid_client", clientContext.ErrorDescription).ConfigureAwait(false);
                return;
            }

            BaseValidatingTicketContext<OAuthAuthorizationServerOptions> grant;
            string grantType = parameters["grant_type"];
            if (grantType == "password")
            {
                var passwordGrant = new OAuthGrantResourceOwnerCredentialsContext(context, options, clientContext.ClientId, parameters["username"], parameters["password"], parameters["scope"]);
                await options.Provider.GrantResourceOwnerCredentials(passwordGrant).ConfigureAwait(false);
                grant = passwordGrant;
            }
            else if (grantType == "refresh_token")
            {
                var receive = new AuthenticationTokenReceiveContext(context, options.RefreshTokenFormat, parameters["refresh_token"]);
                if (options.RefreshTokenProvider != null)
                {
                    await options.RefreshTokenProvider.ReceiveAsync(receive).ConfigureAwait(false);
                }

                AuthenticationTicket ticket = receive.Ticket;
                if (ticket != null && ticket.Properties.ExpiresUtc.HasValue && ticket.Properties.ExpiresUtc < DateTimeOffset.UtcNow)
                {
                    ticket = null;
                }

                var refreshGrant = new OAuthGrantRefreshTokenContext(context, options, ticket, clientContext.ClientId);
                if (ticket != null)
                {
                    refreshGrant.Validated();
                }

                await options.Provider.GrantRefreshToken(refreshGrant).ConfigureAwait(false);
                grant = refreshGrant;
            }
            else
            {
                await WriteError(context, "unsupported_grant_type", null).ConfigureAwait(false);
                return;
            }

            if (!grant.IsValidated || grant.Ticket == null)
            {
                await WriteError(context, grant.HasError ? grant.Error : "invalid_grant", grant.ErrorDescription).ConfigureAwait(false);
                return;
            }

            DateTimeOffset issued = DateTimeOffset.UtcNow;
            var accessProperties = new AuthenticationProperties(new Dictionary<string, string>(grant.Ticket.Properties.Dictionary))
            {
                IssuedUtc = issued,
                ExpiresUtc = issued.Add(options.AccessTokenExpireTimeSpan),
            };
            var accessTicket = new AuthenticationTicket(grant.Ticket.Identity, accessProperties);
            var endpoint = new OAuthTokenEndpointContext(context, options, accessTicket);
            await options.Provider.TokenEndpoint(endpoint).ConfigureAwait(false);

            string accessToken = options.AccessTokenFormat.Protect(accessTicket);
            var response = new JObject
            {
                ["access_token"] = accessToken,
                ["token_type"] = "bearer",
                ["expires_in"] = (long)options.AccessTokenExpireTimeSpan.TotalSeconds,
            };

            if (options.RefreshTokenProvider != null)
            {
                var refreshProperties = new AuthenticationProperties(new Dictionary<string, string>(grant.Ticket.Properties.Dictionary)) { IssuedUtc = issued };
                var create = new AuthenticationTokenCreateContext(context, options.RefreshTokenFormat, new AuthenticationTicket(grant.Ticket.Identity, refreshProperties));
                await options.RefreshTokenProvider.CreateAsync(create).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(create.Token))
                {
                    response["refresh_token"] = create.Token;
                }
            }

            foreach (KeyValuePair<string, object> parameter in endpoint.AdditionalResponseParameters)
            {
                response[parameter.Key] = JToken.FromObject(parameter.Value);
            }

            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json;charset=UTF-8";
            context.Response.Headers["Cache-Control"] = new[] { "no-cache" };
            await context.Response.WriteAsync(response.ToString(Newtonsoft.Json.Formatting.None)).ConfigureAwait(false);
        }

        private static Task WriteError(IOwinContext context, string error, string description)
        {
            var response = new JObject { ["error"] = error };
            if (!string.IsNullOrEmpty(description))
            {
                response["error_description"] = description;
            }

            context.Response.StatusCode = 400;
            context.Response.ContentType = "application/json;charset=UTF-8";
            return context.Response.WriteAsync(response.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
