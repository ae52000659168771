/*
 * Checks the Authorization header and hands the request to FbkAuthorizeAttribute or
 * SwsAuthorizeAttribute, chosen by the device name inside the token. The header holds base64 UTF-8
 * text whose colon-separated fields follow the layout built by SecurityManager.GenerateToken, with
 * the device name as the fourth field. A token that cannot be decoded, or a device name matching
 * neither marker, gets a 401 response.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Repository;

namespace Jalvavel.Rest.FeedbackMobile.Security
{
    internal class AuthAuthorizeAttribute : AuthorizeAttribute
    {
        private string authenticationError = ERROR_CSTS.AUTHENTICATION_ERROR;

        public override void OnAuthorization(HttpActionContext filterContext)
        {
            string dev;
            try
            {
                // GetValues throws when the header is absent, so a missing header, bad base64 or
                // fewer than four fields all end in the catch below.
                var authToken = filterContext.Request.Headers.GetValues("Authorization").FirstOrDefault();
                var token = Encoding.UTF8.GetString(Convert.FromBase64String(authToken));
                dev = token.Split(':')[3];
            }
            catch (Exception)
            {
                filterContext.Response = filterContext.Request.CreateErrorResponse(HttpStatusCode.Unauthorized, authenticationError);
                return;
            }

            // The marker checks are case-sensitive and run in order, so a name containing both
            // markers goes to FbkAuthorizeAttribute.
            if (dev.Contains("MOBILELINKS"))
            {
                new FbkAuthorizeAttribute().OnAuthorization(filterContext);
            }
            else if (dev.Contains("MOBILERF"))
            {
                new SwsAuthorizeAttribute().OnAuthorization(filterContext);
            }
            else
            {
                Log.WriteLog(LogEventType.Error, "wrong deviceName might be cached, please refresh application/browser on the deviceName", string.Empty, string.Empty);
                filterContext.Response = filterContext.Request.CreateErrorResponse(HttpStatusCode.Unauthorized, authenticationError);
            }
        }
    }
}
