/*
 * Web API authorization filter that validates the employee token header, opens a session and
 * records licence rights. IsAuthorized decodes the base64 token and reads the action from fixed
 * positions of the URI path. Only the check-login POST goes on to token validation; the two
 * sign-out POSTs end the session and pass, and any other route is refused. On refusal, a reason
 * may be left in the request properties under this attribute's full type name.
 * HandleUnauthorizedRequest turns it into a 401 body and reason phrase, falling back to the
 * generic authentication error.
 */
namespace Jalvavel.Rest.FeedbackMobile.Session
{
	using System;
	using System.Net.Http;
	using System.Net;
	using System.Text;
	using System.Web.Http;
	using System.Web.Http.Controllers;
	using System.Data.SqlClient;
	using System.Linq;
	using System.Runtime.Caching;
	using ValvoNia.Base;
	using ValvoNia.Base.Exceptions;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Plm.Secure.Constants;
	using ValvoNia.Base.Enums;
	using Jalvavel.Processes.Plm.Api.Service;
	using Jalvavel.Rest.FeedbackMobile.Service;
	using Jalvavel.Rest.FeedbackMobile.FeedbackException;
	using Jalvavel.Rest.FeedbackMobile.Security;
	using Jalvavel.Rest.FeedbackMobile.LicenceManagement;
	using Jalvavel.Processes.Api.Model;
	using Repository;

	public class SessionManagerAttribute : AuthorizeAttribute
	{
		private string authenticationError = ERROR_CSTS.AUTHENTICATION_ERROR;

		public override void OnAuthorization(HttpActionContext filterContext)
		{
			if (IsAuthorized(filterContext))
				return;

			HandleUnauthorizedRequest(filterContext);
		}

		protected override void HandleUnauthorizedRequest(HttpActionContext actionContext)
		{
			object error;
			// Uses the message stored by IsAuthorized when present, otherwise the default error;
			// the same text becomes both body and reason phrase.
			var message = actionContext.Request.Properties.TryGetValue(typeof(SessionManagerAttribute).FullName, out error) ? (string)error : authenticationError;
			actionContext.Response = new HttpResponseMessage
			{
				StatusCode = HttpStatusCode.Unauthorized,
				Content = new StringContent(message),
				ReasonPhrase = message
			};

		}

		private bool IsAuthorized(HttpActionContext actionContext)
		{
			try
			{
				var request = actionContext.Request;

				// Get token from headers.
				var tokenId = request.Headers.GetValues(HEADER_CSTS.EMP_TOKEN).FirstOrDefault();

				// The fourth ':'-separated field of the decoded token is taken as the token user.
				// A missing header, invalid base64 or fewer than four fields throws, and the last
				// catch turns that into a refusal.
				var decodedToken = Encoding.UTF8.GetString(Convert.FromBase64String(tokenId));
				var tokenUser = decodedToken.Split(':')[3];

				// Splitting the URI on '/' gives the scheme with its colon at index 0, an empty
				// string at 1, host and port at 2, and path segments from 3. Index 4 is read as
				// the verb, 5 as the operation and, for check-login, 6 as the badge.
				var parts = request.RequestUri.OriginalString.Split('/');
				var method = parts[4];
				var operation = parts[5];
				var employeeService = new EmployeeServiceCached();

				Employee employee = null;
				string badge = null;

				if (method.Equals(HttpVerbs.POST) && operation.Equals(URI_FORMAT.EMPLOYEE.CHECKLOGIN))
				{
					badge = parts[6];
					// The badge entry is dropped first, so each login reloads the employee from
					// the service instead of the cache.
					employeeService.ResetCacheBadge(badge);
					employee = employeeService.GetEmployeeByBadge(badge);
				}
				else if (method.Equals(HttpVerbs.POST) && operation.Equals(URI_FORMAT.SESSION.SIGNOUT))
				{
					// Sign-out passes without validating the token; the third argument is true
					// only for the offline variant.
					GlobalAppContext.SignOut(tokenId, employeeService, false);
					return true;
				}
				else if (method.Equals(HttpVerbs.POST) && operation.Equals(URI_FORMAT.DATA.SIGNOUTOFFLINE))
				{
					GlobalAppContext.SignOut(tokenId, employeeService, true);
					return true;
				}
				if (employee == null)
					return false;

				badge = employee.Badge;
				string currentUrl = badge.ToUpper() + parts[0] + // http: ou https:
									"//" + parts[1] + parts[2] + // "//" + ip + port
									"/LabelAdministrationReporting.Web/";
				// Slashes in the user agent become hyphens before it is passed to the token check.
				var userAgent = request.Headers.UserAgent.ToString().Replace('/', '-');

				// A null result means the token is accepted; any other value is the error text
				// reported to the client.
				var authError = SecurityManager.IsTokenValidAndNotExpired(tokenId, badge, currentUrl, userAgent, Convert.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam(FEEDBACKMOBILE_PARAM.TOKEN_PERIOD, 20)), tokenUser);

				if (authError == null)
				{
					LicenceService licenceService = new LicenceService();

					var session = GlobalAppContext.CreateSession(tokenId, employee, tokenUser);

					session.HasFeedbackLicenceAuthorisation = licenceService.HasAutorisation(Features.ProductionFeedback);

					session.HasCheckinLicenceAuthorisation = licenceService.HasAutorisation(Features.ProductionManager);

					session.HasMonitoringLicenceAuthorisation = licenceService.HasAutorisation(Features.WorkshopMonitoring);

					// The supplies licence only counts when Param.StockLinkId is zero or negative.
					session.HasSupplierLicenceAuthorisation = licenceService.HasAutorisation(Features.SuppliesManagement) && (Param.StockLinkId <= 0);

					if (session != null)
					{
						// The employee is the instance just stored in MemoryCache, so these flags
						// are visible to later cached lookups of it.
						employee.HasStockerLicence = session.HasSupplierLicenceAuthorisation;

						employee.HasCheckinLicence = session.HasCheckinLicenceAuthorisation;

						employee.HasFeedbackLicence = session.HasFeedbackLicenceAuthorisation;

						employee.HasMonitoringLicence = session.HasMonitoringLicenceAuthorisation;
					}

					// The request passes when at least one licence is held; with none, it fails
					// with no stored message, so the default error is sent.
					return session.HasFeedbackLicenceAuthorisation
						|| session.HasCheckinLicenceAuthorisation
						|| session.HasMonitoringLicenceAuthorisation
						|| session.HasSupplierLicenceAuthorisation;
				}
				else
				{
					actionContext.Request.Properties[typeof(SessionManagerAttribute).FullName] = authError;
				}
			}
			catch(SpFeedbackMobileBusinessException ex)
			{
				// Cas des erreurs gerée sure le token
				Log.WriteLog(LogEventType.DEBUG,"Erreur FeedbackMobile: " + ex.Message);
				// Token-related business exceptions send their own message as the 401 text.
				actionContext.Request.Properties[typeof(SessionManagerAttribute).FullName] = ex.Message;
			}
			catch (BusinessException ex)
			{
				Log.WriteLog(LogEventType.DEBUG, "Erreur Business: " + ex.Message);
				// on envoi le code erreur
				if (ex.ErrorMessageType == BusinessErrorMessage.ERREUR)
				{
					actionContext.Request.Properties[typeof(SessionManagerAttribute).FullName] = ex.ErrorMessageType.GetTradEnumKeyWord();
				}
			}
			catch(Exception ex)
			{
				// Any other failure, such as a too-short URI or an undecodable token, is logged
				// and refused with the default message.
				Log.WriteLog(LogEventType.DEBUG, "Erreur non Business: " + ex.Message);
			}
			return false;
		}
	}
}
