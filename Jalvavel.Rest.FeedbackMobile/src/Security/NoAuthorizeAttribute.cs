/*
 * Copies the Authorization header value, or null when the header is absent, into the request
 * properties and never blocks the request.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;

namespace Jalvavel.Rest.FeedbackMobile.Security
{
    public class NoAuthorizeAttribute : System.Web.Http.Filters.ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var authToken = actionContext.Request.Headers.TryGetValues("Authorization", out var values) ? values.FirstOrDefault() : null;
            actionContext.Request.Properties["Authorization"] = authToken;
        }
    }
}
