/*
 * Exposes two HTTP GET endpoints that wrap their outcome in a JsonResult envelope with status,
 * message and data. Login looks up an employee by badge number. If the request's session comes
 * from the workshop assistant, it stores the requested time-attendance mode on that session and
 * adds mode-dependent flags and today's mood from the session's database connection. Logout only
 * reports success. Both actions turn business exceptions into a Fail result and any other
 * exception into a logged Error result.
 */
using System;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using static Jalvavel.Rest.FeedbackMobile.Ancillary.Utils;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Rest.FeedbackMobile.Session;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Swashbuckle.Swagger.Annotations;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Every action reads the session keyed by the token in
    /// Request.Properties["AuthorisationToken"] (where FbkAuthorizeAttribute and SwsAuthorizeAttribute store it), so the attributes on this class must put that
    /// entry in place before an action runs; if it is missing, AuthToken throws.
    /// </summary>
    [SessionManager]
    [AuthAuthorize]
    public class AuthController : ApiController
    {
        /// <summary>
        /// Created in the constructor, so each controller instance gets its own service object.
        /// </summary>
        private EmployeeServiceCached employeeService;
        public string AuthToken => Request.Properties["AuthorisationToken"].ToString();

        public AuthController(){
            employeeService = new EmployeeServiceCached();
        }
        
        [HttpGet]
        [SwaggerOperation("Login", Tags = new[] {"Authentication"})]
        public JsonResult<Employee> Login(string badgeNumber, TimeAttendanceMode taoAct = TimeAttendanceMode.Disabled) {

            // The envelope is filled in exactly one of the three branches below and returned in
            // every case.
            var jsonResult = new JsonResult<Employee>();
            try {

                var employee = employeeService.GetEmployeeByBadge(badgeNumber);
                // An unknown badge gives a null employee, which is still returned as Success with
                // null data and an empty message.
                if (employee != null) {
                    var session = GlobalAppContext.GetSession(AuthToken);
                    if (session != null) {
                        // The mode is stored and the extra fields are filled only for
                        // workshop-assistant sessions. With no session, or any other kind of
                        // session, the employee is returned as the service loaded it.
                        if (session.IsFromWorkshopAssistant()) {
                            session.TimeAttendanceMode = taoAct;
                            // Disabled sets only the production-checking flag and logs it.
                            // OperationsEnabled sets only the phase-and-job flag. Any other mode
                            // sets neither flag.
                            if (taoAct == TimeAttendanceMode.Disabled) {
                                employee.HasCheckingProductionEnabled = employeeService
                                .HasCheckingProductionEnabled(employee.Id, session.DBConnection);
                                Log.WriteLog(LogEventType.Info, string.Format("Request: {0}\nHasCheckingProductionEnabled {1}",employee.GetFullName(), employee.HasCheckingProductionEnabled), "", "");
                            } else if (taoAct == TimeAttendanceMode.OperationsEnabled) {
                                employee.AllowPhaseAndJobForTimeAttendanceOperations = employeeService
                                .HasPhaseAndJobEnabled(employee.Id, session.DBConnection);
                            }
                            // The mood lookup runs for every mode once the mode-specific flag is
                            // set. Item1 goes to the mood parameter and Item2 to its value.
                            var todayState = employeeService.GetTodayEmployeeMood(employee.Id, session.DBConnection);
                            employee.TodayMoodParam = todayState.Item1;
                            employee.TodayMoodValue = todayState.Item2;
                        }
                    }

                }
                // Status carries the enum member's name as text, for example "Success".
                jsonResult.status = JsonResult<Employee>.Status.Success.ToString();
                jsonResult.data = employee;
                jsonResult.message = "";
            } catch(SpFeedbackMobileBusinessException businessException) {
                jsonResult.status = JsonResult<Employee>.Status.Fail.ToString();
                jsonResult.message = businessException.Message;
                jsonResult.data = null;
            } catch(Exception exception) {
                // Any other exception is logged with the badge number directly followed by the
                // exception text, then returned as Error.
                Log.WriteLog(LogEventType.Error, "Login with Badge Number " + badgeNumber + exception.Message, "", "");
                jsonResult.status = JsonResult<Employee>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        [HttpGet]
        [SwaggerOperation("Logout", Tags = new[] {"Authentication"})]
        public JsonResult<string> Logout() {
            // Nothing in this action reads or changes the session. It always builds the fixed
            // success message in both message and data.
            var jsonResult = new JsonResult<string>();
            try {
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
                jsonResult.message = "Logout successful";
                jsonResult.data = "Logout successful";
            } catch(SpFeedbackMobileBusinessException businessException) {
                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = businessException.Message;
                jsonResult.data = null;
            } catch(Exception exception) {
                Log.WriteLog(LogEventType.Error, "Logout " + exception.Message, "", "");
                jsonResult.status = JsonResult<string>.Status.Error.ToString();
                jsonResult.message = exception.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
    }
}
