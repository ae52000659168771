/*
 * Adds the local SQL connection settings as claims to bearer-token identities on API requests
 * other than token requests, then lets the base provider finish validation.
 */
namespace GarteVia.Cn.API.Providers
{
    using Jalvavel.Logic.Objects;
    using Microsoft.Owin.Security.OAuth;
    using System.Security.Claims;
    using System.Threading.Tasks;

    public class PlmBearerAuthenticationProvider : OAuthBearerAuthenticationProvider
    {
        private ILocalParams localParams;
        private string baseApiUrl;
        private string tokenApiUrl;

        public PlmBearerAuthenticationProvider(ILocalParams localParams, string baseApiUrl, string tokenApiUrl)
        {
            this.localParams = localParams;
            this.tokenApiUrl = tokenApiUrl;
            this.baseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Uses plain prefix matching on the request URI. With baseApiUrl "/api" and tokenApiUrl
        /// "/api/token", "/api/orders" gets the four claims and "/api/token" gets none.
        /// </summary>
        public override Task ValidateIdentity(OAuthValidateIdentityContext context)
        {

            string path = context.Request.Environment[Constants.EnvironmentKeys.RequestUri].ToString();

            if (path.StartsWith(this.baseApiUrl)
                &&
                !path.StartsWith(this.tokenApiUrl))
            {
                // Null settings become empty strings because the Claim constructor rejects a null
                // value.
                context.Ticket.Identity.AddClaim(new Claim(
                    Constants.Api.OAuth.ClaimTypes.LocalServerName, this.localParams.SqlServerName ?? ""));

                context.Ticket.Identity.AddClaim(new Claim(
                    Constants.Api.OAuth.ClaimTypes.LocalServerDb, this.localParams.SqlDatabase ?? ""));

                context.Ticket.Identity.AddClaim(new Claim(
                    Constants.Api.OAuth.ClaimTypes.LocalServerUser, this.localParams.SqlUser ?? ""));

                context.Ticket.Identity.AddClaim(new Claim(
                    Constants.Api.OAuth.ClaimTypes.LocalServerPass, this.localParams.SqlPassword ?? ""));
            }

            // The base call runs whether or not the claims were added.
            return base.ValidateIdentity(context);
        }
    }
}
