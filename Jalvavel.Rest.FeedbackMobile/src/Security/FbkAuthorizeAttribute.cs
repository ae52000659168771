/*
 * Web API authorization filter for the feedback endpoints. It reads the action and sub-action from
 * fixed URL segments and finds the employee from an id or badge segment. It then checks the
 * AuthorisationToken header against a value built from the badge, URL parts, a security key and
 * the User-Agent. When the token matches, the employee session's ProductionFeedback licence is
 * leased or rechecked, the session may be extended, and access depends on that licence. A refusal
 * goes through HandleUnauthorizedRequest, which reports the error code IsAuthorized last stored in
 * authenticationError.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.LicenceManagement;
using Jalvavel.Rest.FeedbackMobile.Model;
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
    /// <summary>
    /// Handle authentification to site for end user of feedback
    /// </summary>
    public class FbkAuthorizeAttribute : AuthorizeAttribute
    {
        /// <summary>
        /// Error text sent with a refusal; IsAuthorized replaces it with a more specific code on
        /// its refusal paths, and the exception path leaves it as it was.
        /// </summary>
        private string authenticationError = ERROR_CSTS.AUTHENTICATION_ERROR;

        public override void OnAuthorization(HttpActionContext filterContext)
        {
            // Actions marked with NoAuthorizeAttribute skip every check, so IsAuthorized never
            // runs for them.
            if (filterContext.ActionDescriptor.GetCustomAttributes<NoAuthorizeAttribute>().Any() == false)
            {
                if (IsAuthorized(filterContext) == false)
                {
                    HandleUnauthorizedRequest(filterContext);
                }
            }
        }

        /// <summary>
        /// Define the message to response an error
        /// </summary>
        protected override void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            // Short-circuits the action with a 401 whose body and reason phrase both carry the
            // current error code.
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
                string swsKey = RestCSTS.SWS_SECURITY_KEY;
                string product = "";
                EmployeeServiceCached es = null;
                es = new EmployeeServiceCached();
                values = request.RequestUri.AbsoluteUri.Split('/');
                action = values[4];
                subAction = values[5];
                // GetValues throws when the header is absent, which the catch turns into a
                // refusal.
                token = request.Headers.GetValues("AuthorisationToken").FirstOrDefault();
                // The token is Base64 text whose decoded form is colon-separated, and its fourth
                // field names the product; bad Base64 or fewer than four fields also throws.
                product = Encoding.UTF8.GetString(Convert.FromBase64String(token)).Split(':')[3];
                Jalvavel.Processes.Api.Model.Employee employee = null;

                // Only these routes resolve an employee: TEST and VERSION take a numeric id from
                // the eighth segment, CONNECTION/BADGE the badge from the seventh; any other
                // action leaves employee null and is refused with NO_EMPLOYEE.
                if (action.Equals("TEST") || action.Equals("VERSION"))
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
                        // Logout passes without an employee lookup or token validation, though the
                        // header must still decode above.
                        return true;
                    }
                }

                if (employee == null)
                {
                    authenticationError = ERROR_CSTS.NO_EMPLOYEE;
                    return false;
                }

                // The badge comes from the stored employee, and the expected value joins the
                // upper-cased badge, scheme, key, the empty part after the scheme, host and
                // 'rest', e.g. badge + 'https:' + key + '' + 'srv' + 'rest'.
                badge = employee.Badge;
                string value = badge.ToUpper() + values[0] + swsKey + values[1] + values[2] + "rest";
                // Slashes in the User-Agent become dashes before it is compared as the computer
                // name.
                computerName = request.Headers.UserAgent.ToString().Replace('/', '-');

                if (SecurityManager.IsTokenValid(token, badge, value, computerName, product))
                {
                    // The session is keyed by the raw token, which is also stored in the request
                    // properties for later handlers.
                    EmployeeSession session = GlobalAppContext.GetSession(token);
                    actionContext.Request.Properties["AuthorisationToken"] = token;

                    if (session != null)
                    {
                        LicenceService licence = new LicenceService();

                        // Without a held feedback lease, a held ProductionManager licence is
                        // released first, staying flagged if the release fails, then a
                        // ProductionFeedback licence is requested for this employee and device;
                        // with a lease, it is only rechecked through its handle.
                        if (!session.FeedbackLicenceState.LicenceLease)
                        {
                            if (session.CheckinLicenceState.LicenceLease)
                            {
                                bool released = licence.ReleaseLicence(ValvoNia.Base.Features.ProductionManager, session.CheckinLicenceState);
                                session.CheckinLicenceState.LicenceLease = !released;
                            }

                            LicenceContext.LicenceState licenceState = licence.GetLicence(ValvoNia.Base.Features.ProductionFeedback, session.Employee.Id, session.UiDeviceId);
                            session.FeedbackLicenceState = licenceState;
                            session.HasTriedToGetLease = true;
                        }
                        else
                            session.FeedbackLicenceState.LicenceLease = LicenceContext.RunCheckLicence(ValvoNia.Base.Features.ProductionFeedback, session.FeedbackLicenceState.LicenceHandle);

                        // TO19 matches both this block and the next, so ProrogateSession is called
                        // with the standard timeout and then with 1440; VERSION gets only 1440,
                        // lower-case to19 only the standard timeout, and each needs a held lease.
                        if (subAction.Equals("TO19") || subAction.Equals("to19"))
                        {
                            if (session.FeedbackLicenceState.LicenceLease)
                                GlobalAppContext.ProrogateSession(session.EmployeeToken, GlobalAppContext.SessionTimeout);

                        }

                        if (subAction.Equals("TO19") || subAction.Equals("VERSION"))
                        {
                            if (session.FeedbackLicenceState.LicenceLease)
                                GlobalAppContext.ProrogateSession(session.EmployeeToken, 1440);
                        }

                        if (!session.HasFeedbackLicenceAuthorisation)
                            authenticationError = ERROR_CSTS.NO_LICENCE;
                    }
                    else
                    {
                        // With no session only these sub-actions can pass, and only when the
                        // not-expired check returns null; any other sub-action is refused.
                        if (subAction.Equals("TO19") || subAction.Equals("VERSION") || subAction.Equals("to19"))
                        {
                            // Without a session the token's own age is checked, against the token period of the sign-in check.
                            return SecurityManager.IsTokenValidAndNotExpired(token, badge, value, computerName, Convert.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam(ValvoNia.Plm.Secure.Constants.FEEDBACKMOBILE_PARAM.TOKEN_PERIOD, 20)), product) == null;
                        }
                    }

                    // Access needs a session, the feedback authorisation and a lease still held
                    // after the steps above.
                    return (session != null) && (session.HasFeedbackLicenceAuthorisation && session.FeedbackLicenceState.LicenceLease);
                }

                // Reached only when the token does not match.
                authenticationError = ERROR_CSTS.TOKEN_ERROR;

            }
            catch (Exception ex)
            {
                // Any exception is logged and refuses access without changing the error code.
                Log.WriteLog(LogEventType.ERROR, "Error in IsAuthorized : " + ex.Message, "", "");
            }
            return false;
        }
    }
}
