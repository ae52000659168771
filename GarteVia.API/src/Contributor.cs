/*
 * Builds a contributor identity (subject and role) from the claims on the current
 * OWIN-authenticated request, which it resolves through Autofac. Without a request or claims it
 * returns an empty contributor.
 */
using Autofac;
using Autofac.Core.Resolving.Pipeline;
using Autofac.Integration.Owin;
using Microsoft.Owin;
using Jalvavel.Logic.Objects;
using System;
using System.Linq;
using System.Net.Http;
using System.Web;

namespace GarteVia.API
{
    public class Contributor : IContributor
    {
        public String Subject { get; set; }
        public String Role { get; set; }

        public IContributor Copy()
        {
            return new Contributor() { Subject = Subject, Role = Role };
        }

        public static IContributor FromToken(IComponentContext iocContext)
        {
            var contributor = new Contributor();
            var request = iocContext.Resolve<HttpRequestMessage>();
            if (request != null)
            {
                var owinContext = (IOwinContext)request.Properties["MS_OwinContext"];
                if (owinContext != null && owinContext.Authentication?.User?.Claims?.Count() > 0)
                {
                    var claims = owinContext.Authentication.User.Claims;
                    // Blank Subject claims are skipped, so the first non-blank one wins; with
                    // none, Subject stays null.
                    contributor.Subject = claims.FirstOrDefault(c => (c.Type == "Subject") && (!string.IsNullOrWhiteSpace(c.Value)))?.Value;
                    contributor.Role = claims.FirstOrDefault(c => c.Type == "Role")?.Value;
                    // A claim issued by "Session" overrides any Role claim. A session token
                    // therefore yields "SESSION", a value DbParams.FromToken also switches on.
                    if (claims.Any(c => c.Issuer == "Session"))
                    {
                        contributor.Role = "SESSION";
                    }
                }
            }
            return contributor;
        }
    }
}
