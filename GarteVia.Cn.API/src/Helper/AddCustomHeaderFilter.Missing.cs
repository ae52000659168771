// This version holds no AddCustomHeaderFilter (BackendApiController names it through GarteVia.Cn.API.Helper); this is its sibling version's (GarteVia.API/src/Filters/AddCustomHeaderFilter.cs) in this namespace.
using System.Linq;
using System.Web.Http.Filters;

namespace GarteVia.Cn.API.Helper
{
    public class AddCustomHeaderFilter : ActionFilterAttribute
    {
        #region Filter overrides

        /// <summary>
        /// Charge of setting header on "Access-Control-Expose-Headers" to allow client to read the header from source.
        /// </summary>
        /// <param name="actionExecutedContext"></param>
        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            // Skipped when there is no response, for example when the action threw.
            if (actionExecutedContext.Response != null)
            {
                // The value is read from the incoming request header, not set by the server.
                if (actionExecutedContext.Request.Headers.Contains("Access-Control-Expose-Headers"))
                {
                    var value = actionExecutedContext.Request.Headers.GetValues("Access-Control-Expose-Headers");
                    if (value != null)
                    {
                        if (value.Any())
                        {
                            // Only the first request value is copied onto the response header.
                            actionExecutedContext.Response.Headers.Add("Access-Control-Expose-Headers", value.First());
                        }
                    }
                }
            }
        }

        #endregion
    }
}
