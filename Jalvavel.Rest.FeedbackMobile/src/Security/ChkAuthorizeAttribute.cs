/*
 * Authorizes a request by finding the employee named in the request URL, rebuilding that
 * employee's password from the badge and URL parts, and checking the Authorization token against
 * it with SecurityManager.IsTokenValid. Once the token matches, the session stored under the token
 * decides the result through its checkin licence flag, and unused feedback and monitoring leases
 * are released along the way. IsAuthorized sets authenticationError, which
 * HandleUnauthorizedRequest then sends back, so the check has to run before the response is built.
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
using Jalvavel.Rest.FeedbackMobile.Service;

namespace Jalvavel.Rest.FeedbackMobile.Security
{
    public class ChkAuthorizeAttribute : AuthorizeAttribute
    {
        private string authenticationError = ERROR_CSTS.AUTHENTICATION_ERROR;

        public override void OnAuthorization(HttpActionContext filterContext)
        {
            if (!IsAuthorized(filterContext))
                HandleUnauthorizedRequest(filterContext);
        }

        protected override void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            // Both the body and the reason phrase carry the current authenticationError, so the
            // client sees the reason the last IsAuthorized call picked.
            actionContext.Response = new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.Unauthorized,
                Content = new StringContent(authenticationError),
                ReasonPhrase = authenticationError
            };
        }

        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            try
            {
                var req = actionContext.Request;
                var authToken = req.Headers.GetValues("Authorization").FirstOrDefault();
                var authOrigin = req.RequestUri.AbsoluteUri.Split('/');
                var token = Encoding.UTF8.GetString(Convert.FromBase64String(authToken));
                var dev = token.Split(':')[3];
                var authSuffix = authOrigin[4];
                var sImportEmployeeNr = authOrigin[5];
                EmployeeServiceCached employeeServiceCached = new EmployeeServiceCached();

                Jalvavel.Processes.Api.Model.Employee emp = null;
                // Only the "v4.0" route loads an employee, and any other version leaves emp null
                // and ends in NO_EMPLOYEE. If segment 7 is not a number, int.Parse throws and the
                // catch returns false.
                if (authSuffix.Equals("v4.0"))
                {
                    var sEmployeeId = authOrigin[7];
                    emp = employeeServiceCached.GetEmployeeById(int.Parse(sEmployeeId));
                }
                if (emp == null)
                {
                    authenticationError = ERROR_CSTS.NO_EMPLOYEE;
                    return false;
                }
                var empBadge = emp.Badge;

                // The same changed user agent is signed into the token that is rebuilt for
                // comparison, so the client must have signed over the form with '-' in place of
                // '/'.
                var userAgent = req.Headers.UserAgent.ToString().Replace('/', '-');
                // With badge "ab12" and the URL above, this gives
                // "AB12https:PASSWORD_INFIXhostPASSWORD_SUFFIX", because segment 1 is empty.
                var empPassword = empBadge.ToUpper() + authOrigin[0] + "PASSWORD_INFIX" + authOrigin[1] + authOrigin[2] + "PASSWORD_SUFFIX";
                if (SecurityManager.IsTokenValid(authToken, empBadge, empPassword, userAgent, dev))
                {
                    var session = Session.GlobalAppContext.GetSession(authToken);
                    // Stores the raw token where actions read it, the same key
                    // NoAuthorizeAttribute fills.
                    actionContext.Request.Properties["Authorization"] = authToken;
                    if (session != null)
                    {
                        var licenceService = new LicenceManagement.LicenceService();
                        // Without a checkin lease, the other two leases are released. Each flag
                        // becomes the inverse of the release result, so a failed release leaves
                        // the flag true.
                        if (!session.CheckinLicenceState.LicenceLease)
                        {
                            if (session.FeedbackLicenceState.LicenceLease)
                            {
                                bool releaseProdLicence = licenceService.ReleaseLicence(ValvoNia.Base.Features.ProductionFeedback, session.FeedbackLicenceState);
                                session.FeedbackLicenceState.LicenceLease = !releaseProdLicence;
                            }

                            if (session.MonitoringLicenceState.LicenceLease)
                            {
                                bool releaseProdLicence = licenceService.ReleaseLicence(ValvoNia.Base.Features.WorkshopMonitoring, session.MonitoringLicenceState);
                                session.MonitoringLicenceState.LicenceLease = !releaseProdLicence;
                            }
                        }

                        if (!session.HasCheckinLicenceAuthorisation)
                        {
                            authenticationError = ERROR_CSTS.NO_LICENCE;
                        }
                    }


                    // A missing session returns false without changing authenticationError.
                    return session != null && session.HasCheckinLicenceAuthorisation;
                }
                else
                {
                    authenticationError = ERROR_CSTS.TOKEN_ERROR;
                }
            }
            catch (Exception exc)
            {
                // After an exception, authenticationError keeps whatever value it already held.
                Log.WriteLog(LogEventType.Error, $"AuthorizeAttribute {exc.Message}", string.Empty, string.Empty);
            }

            return false;
        }
    }
}
