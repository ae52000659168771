/*
 * Holds the subject and role of the caller for one request. They are read from the claims of the
 * authenticated OWIN user, found through the request message resolved from the container. With no
 * request, OWIN context or claims, both values stay null.
 */
using Autofac;
using Microsoft.Owin;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;

namespace GarteVia.Cn.API
{
    public class Contributor : IContributor
    {
        public string Subject { get; set; }
        public string Role { get; set; }

        public IContributor Copy()
        {
            return new Contributor { Subject = Subject, Role = Role };
        }

        public static IContributor FromToken(IComponentContext iocContext)
        {
            var contributor = new Contributor();
            var request = iocContext.Resolve<HttpRequestMessage>();

            if (null != request)
            {
                IOwinContext owinContext = (Microsoft.Owin.IOwinContext)request.Properties[af.fx(7050)];
                if (null != owinContext)
                {
                    var auth = owinContext.Authentication;
                    if (null != auth && null != auth.User && null != auth.User.Claims && auth.User.Claims.Count() > 0)
                    {
                        //Add subject value
                        var claims = owinContext.Authentication.User.Claims;
                        // Subject takes the first claim of this type that has a non-blank value,
                        // and stays null if there is none.
                        contributor.Subject = claims.FirstOrDefault(c => (c.Type == af.fx(7163)) && !string.IsNullOrWhiteSpace(c.Value))?.Value;
                        // Role takes the first claim of its type even when its value is blank.
                        contributor.Role = claims.FirstOrDefault(c => c.Type == af.fx(7381))?.Value;

                        // Any claim from this issuer replaces whatever role was read above.
                        if (claims.Any(c => c.Issuer == af.fx(4947)))
                            contributor.Role = af.fx(6354);
                    }
                }
            }
            return contributor;
        }
    }
}
