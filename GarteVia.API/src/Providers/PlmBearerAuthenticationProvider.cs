/*
 * OWIN bearer authentication provider that, when a token is validated for a request under the base
 * API path but outside the token path, adds the SQL server, database, user and password from
 * ILocalParams to the ticket identity as claims. Extensions.ExtractDbParams later reads them back
 * by the same claim types.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security.OAuth;
using Jalvavel.Logic.Objects;
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;

namespace GarteVia.API.Providers
{
    public class PlmBearerAuthenticationProvider : OAuthBearerAuthenticationProvider
    {
        private readonly ILocalParams localParams;
        private readonly string baseApiUrl;
        private readonly string tokenApiUrl;

        #region Constructors

        public PlmBearerAuthenticationProvider(ILocalParams localParams,string baseApiUrl,string tokenApiUrl)
        {
            this.localParams = localParams;
            this.baseApiUrl = baseApiUrl;
            this.tokenApiUrl = tokenApiUrl;
        }

        #endregion

        #region OAuthBearerAuthenticationProvider Members

        public override Task ValidateIdentity(OAuthValidateIdentityContext context)
        {
            var path = context.Request.Environment[@"owin.RequestPath"].ToString();
            // Prefix checks: a path like baseApiUrl + "/orders" gets the claims, while paths
            // beginning with tokenApiUrl or lying outside baseApiUrl do not.
            if (path.StartsWith(baseApiUrl))
                if (!path.StartsWith(tokenApiUrl))
                {
                    // Null settings become empty-string claims, so the claim type is always
                    // present.
                    context.Ticket.Identity.AddClaim(new Claim("SqlServerName", localParams.SqlServerName ?? ""));
                    context.Ticket.Identity.AddClaim(new Claim("SqlDatabase", localParams.SqlDatabase ?? ""));
                    context.Ticket.Identity.AddClaim(new Claim("SqlUser", localParams.SqlUser ?? ""));
                    context.Ticket.Identity.AddClaim(new Claim("SqlPassword", localParams.SqlPassword ?? ""));
                }

            // The base call runs for every path, so the default validation is kept.
            return base.ValidateIdentity(context);
        }

        #endregion
    }
}
