/*
 * Web API authorization filter that follows the same sequence for the workshop monitoring
 * endpoints. URL segments give the action and sub-action, the employee is found by id or badge,
 * and the AuthorisationToken header is validated against a value built from the badge, URL parts,
 * a security key and the User-Agent. A valid token then leases or rechecks the session's
 * WorkshopMonitoring licence, may extend the session, and decides access on that licence. Refusals
 * are returned as a 401 carrying the error code IsAuthorized last set in authenticationError.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.LicenceManagement;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Repository;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Rest.FeedbackMobile.Session;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace Jalvavel.Rest.FeedbackMobile.Security
{
    public class SwsAuthorizeAttribute : AuthorizeAttribute
    {
        /// <summary>
        /// Error text for the 401; IsAuthorized stores NO_EMPLOYEE, TOKEN_ERROR, NO_LICENCE or
        /// NO_MORE_LICENCE_AVAILABLE here before refusing.
        /// </summary>
        private string authenticationError = ERROR_CSTS.AUTHENTICATION_ERROR;

        public override void OnAuthorization(HttpActionContext filterContext)
        {
            // NoAuthorizeAttribute on the action bypasses authorization entirely.
            if (filterContext.ActionDescriptor.GetCustomAttributes<NoAuthorizeAttribute>().Any() == false)
            {
                if (IsAuthorized(filterContext) == false)
                {
                    HandleUnauthorizedRequest(filterContext);
                }
            }
        }

        protected override void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            // Ends the request with 401, using the stored error code as both body and reason
            // phrase.
            actionContext.Response = new HttpResponseMessage()
            {
                StatusCode = HttpStatusCode.Unauthorized,
                Content = new StringContent(this.authenticationError),
                ReasonPhrase = this.authenticationError
            };
        }

        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            try
            {
                HttpRequestMessage request = actionContext.Request;
                string token = "";
                string[] values = null;
                string computerName = "";
                string action = "";
                string subAction = "";
                string badge = "";
                string product = "";
                EmployeeServiceCached es = null;
                // values[4] is the action and values[5] the sub-action once the URI is split on
                // '/', since the scheme, an empty part and the host fill the first three slots;
                // too few segments throw and are refused by the catch.
                values = request.RequestUri.AbsoluteUri.Split('/');
                action = values[4];
                // A missing header, invalid Base64 or a decoded token with fewer than four
                // colon-separated fields throws; the fourth field is the product.
                token = request.Headers.GetValues("AuthorisationToken").FirstOrDefault();
                product = Encoding.UTF8.GetString(Convert.FromBase64String(token)).Split(':')[3];
                subAction = values[5];
                es = new EmployeeServiceCached();

                Jalvavel.Processes.Api.Model.Employee employee = null;

                // Unlike the feedback filter, only TEST resolves by id here (eighth segment);
                // CONNECTION/BADGE uses the seventh segment as badge, and every other action ends
                // with NO_EMPLOYEE.
                if (action.Equals("TEST"))
                    employee = es.GetEmployeeById(int.Parse(values[7]));

                if ("CONNECTION".Equals(action))
                {
                    if ("BADGE".Equals(values[5]))
                    {
                        badge = values[6];
                        employee = es.GetEmployeeByBadge(badge);
                    }
                    if ("LOGOUT".Equals(values[5]))
                    {
                        // Logout is accepted before any employee or token check.
                        return true;
                    }
                }

                if (employee == null)
                {
                    authenticationError = ERROR_CSTS.NO_EMPLOYEE;
                    return false;
                }

                // The expected token value uses the employee's stored badge in upper case followed
                // by scheme, key, the empty segment, host and 'rest'.
                badge = employee.Badge;
                string value = badge.ToUpper() + values[0] + RestCSTS.SWS_SECURITY_KEY + values[1] + values[2] + "rest"; ;
                computerName = request.Headers.UserAgent.ToString().Replace('/', '-'); ;

                if (SecurityManager.IsTokenValid(token, badge, value, computerName, product))
                {
                    // The session is found by the raw token, which is also exposed to later
                    // handlers through the request properties.
                    EmployeeSession session = GlobalAppContext.GetSession(token);
                    actionContext.Request.Properties["AuthorisationToken"] = token;

                    if (session != null)
                    {
                        LicenceService licence = new LicenceService();

                        // A missing monitoring lease triggers release of any held
                        // ProductionManager licence, keeping its flag if the release fails, then a
                        // WorkshopMonitoring licence request for this employee and device; an
                        // existing lease is only rechecked by handle.
                        if (!session.MonitoringLicenceState.LicenceLease)
                        {
                            if (session.CheckinLicenceState.LicenceLease)
                            {
                                bool released = licence.ReleaseLicence(Features.ProductionManager, session.CheckinLicenceState);
                                session.CheckinLicenceState.LicenceLease = !released;
                            }
                            LicenceContext.LicenceState licenceState = licence.GetLicence(Features.WorkshopMonitoring, session.Employee.Id, session.UiDeviceId);
                            session.MonitoringLicenceState = licenceState;
                            session.HasTriedToGetLease = true;
                        }
                        else
                            session.MonitoringLicenceState.LicenceLease = LicenceContext.RunCheckLicence(Features.WorkshopMonitoring, session.MonitoringLicenceState.LicenceHandle);


                        // 'service' and 'Authentication' extend the session by the standard
                        // timeout and 'status' by 1440, each only while the monitoring lease is
                        // held.
                        if (subAction.Equals("service") || subAction.Equals("Authentication"))
                        {
                            if (session.MonitoringLicenceState.LicenceLease)
                                GlobalAppContext.ProrogateSession(session.EmployeeToken, GlobalAppContext.SessionTimeout);
                        }

                        if (subAction.Equals("status"))
                        {
                            if (session.MonitoringLicenceState.LicenceLease)
                                GlobalAppContext.ProrogateSession(session.EmployeeToken, 1440);
                        }

                        // Missing authorisation reports NO_LICENCE; authorisation without a lease
                        // reports NO_MORE_LICENCE_AVAILABLE.
                        if (!session.HasMonitoringLicenceAuthorisation)
                            authenticationError = ERROR_CSTS.NO_LICENCE;
                        else if (!session.MonitoringLicenceState.LicenceLease)
                            authenticationError = ERROR_CSTS.NO_MORE_LICENCE_AVAILABLE;
                    }
                    else
                    {
                        // Without a session, only 'service' and 'Authentication' can pass, and
                        // then only when the not-expired check returns null; other sub-actions are
                        // refused.
                        if (subAction.Equals("service") || subAction.Equals("Authentication"))
                        {
                            // Without a session the token's own age is checked, against the token period of the sign-in check.
                            return SecurityManager.IsTokenValidAndNotExpired(token, badge, value, computerName, Convert.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam(ValvoNia.Plm.Secure.Constants.FEEDBACKMOBILE_PARAM.TOKEN_PERIOD, 20)), product) == null;
                        }
                    }

                    // Access requires a session with monitoring authorisation and a lease still
                    // held.
                    return (session != null) && (session.HasMonitoringLicenceAuthorisation && session.MonitoringLicenceState.LicenceLease);
                }

                // Reached only when the token does not match.
                authenticationError = ERROR_CSTS.TOKEN_ERROR;

            }
            catch (Exception ex)
            {
                // Exceptions are logged and refuse access, leaving the error code unchanged.
                Log.WriteLog(LogEventType.ERROR, "Error in IsAuthorized : " + ex.Message, "", "");
            }
            return false;
        }
    }
}
