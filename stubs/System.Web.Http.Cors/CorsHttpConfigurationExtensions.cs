// Stand-in for System.Web.Http.CorsHttpConfigurationExtensions (Microsoft.AspNet.WebApi.Cors, not served): the default policy
// for every Web API request: a request naming an Origin that the policy allows gets it back as allowed; a preflight
// (OPTIONS with Access-Control-Request-Method) is answered here.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Cors;

namespace System.Web.Http
{
    public static class CorsHttpConfigurationExtensions
    {
        public static void EnableCors(this HttpConfiguration httpConfiguration, ICorsPolicyProvider defaultPolicyProvider)
        {
            httpConfiguration.MessageHandlers.Add(new CorsHandler(defaultPolicyProvider));
        }

        private sealed class CorsHandler : DelegatingHandler
        {
            private readonly ICorsPolicyProvider policy;

            internal CorsHandler(ICorsPolicyProvider policy)
            {
                this.policy = policy;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                string origin = request.Headers.TryGetValues("Origin", out var origins) ? origins.FirstOrDefault() : null;
                bool allowed = origin != null && (policy.AllowedOrigins == "*" || policy.AllowedOrigins.Split(',').Any(o => string.Equals(o.Trim(), origin, StringComparison.OrdinalIgnoreCase)));
                if (allowed && request.Method == HttpMethod.Options && request.Headers.Contains("Access-Control-Request-Method"))
                {
                    var preflight = new HttpResponseMessage(HttpStatusCode.OK);
                    preflight.Headers.TryAddWithoutValidation("Access-Control-Allow-Origin", policy.AllowedOrigins == "*" ? "*" : origin);
                    preflight.Headers.TryAddWithoutValidation("Access-Control-Allow-Methods", policy.AllowedMethods == "*" ? request.Headers.GetValues("Access-Control-Request-Method").First() : policy.AllowedMethods);
                    if (request.Headers.TryGetValues("Access-Control-Request-Headers", out var headers))
                    {
                        preflight.Headers.TryAddWithoutValidation("Access-Control-Allow-Headers", policy.AllowedHeaders == "*" ? string.Join(",", headers) : policy.AllowedHeaders);
                    }

                    return preflight;
                }

                HttpResponseMessage response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                if (allowed && !response.Headers.Contains("Access-Control-Allow-Origin"))
                {
                    response.Headers.TryAddWithoutValidation("Access-Control-Allow-Origin", policy.AllowedOrigins == "*" ? "*" : origin);
                }

                return response;
            }
        }
    }
}
