// This version holds no Extensions (its callers name it in GarteVia.Cn.API.Helper); this is its sibling version's (GarteVia.API/src/Helper/Extensions.cs) in this namespace.
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Jalvavel.Logic.Objects;
using System;
using System.Linq;
using System.Security.Claims;
using System.Web;

namespace GarteVia.Cn.API.Helper
{
    public static class Extensions
    {
        #region Methods

        /// <summary>
        /// Rebuilds database parameters from the current user's claims; returns null when there is
        /// no context, user or claim.
        /// </summary>
        public static IDbParams ExtractDbParams(this IOwinContext owinContext)
        {
            if (owinContext == null || owinContext.Authentication == null || owinContext.Authentication.User == null || owinContext.Authentication.User.Claims == null ||
                owinContext.Authentication.User.Claims.Count() == 0)
                return null;

            var userClaims = owinContext.Authentication.User.Claims;

            var dbParams = new DbParams
            {
                DbServer = userClaims.FirstOrDefault(c => c.Type == "SqlServerName")?.Value,
                DbDatabase = userClaims.FirstOrDefault(c => c.Type == "SqlDatabase")?.Value,
                DbUser = userClaims.FirstOrDefault(c => c.Type == "SqlUser")?.Value,
                DbPassword = userClaims.FirstOrDefault(c => c.Type == "SqlPassword")?.Value,
                Contributor = userClaims.FirstOrDefault(c => c.Type == "Contributor" && !string.IsNullOrWhiteSpace(c.Value))?.Value,
                ContributorRole = userClaims.FirstOrDefault(c => c.Type == "ContributorRole")?.Value
            };

            // Any claim issued by "LOCAL AUTHORITY" forces the Admin role, overriding a
            // ContributorRole claim.
            if (userClaims.Any(c => c.Issuer == "LOCAL AUTHORITY"))
                dbParams.ContributorRole = "Admin";

            // UserId and EmpId are always -1 here; no claim supplies them.
            dbParams.UserId = -1;
            dbParams.EmpId = -1;

            return dbParams;
        }

        #endregion
    }
}
