/*
 * Groups test endpoints that return the injected database parameters as JSON, describe the ASP.NET
 * hosting environment, compute Fibonacci numbers and run IDiagnosticService. A further endpoint
 * starts a timed background job and returns its Guid at once. The job is queued on
 * HostingEnvironment when hosted and on the thread pool otherwise. JustWait then ticks once a
 * second, writing each tick to the OWIN logger and to SendSignalRMessage until time runs out or
 * cancellation is requested.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Hosting;
using System.Web.Http;
using Microsoft.Owin.Logging;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Diag;
using ZalneBex.Diag;
using Log = ValvoNia.Base.Log;

namespace GarteVia.Cn.API.Controllers
{
    /// <summary>
    /// Works with Test API.
    /// </summary>
    [RoutePrefix(prefix: "api/sp/backend/test")]
    public class TestController : BackendApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IDiagnosticService diagnosticService;
        private ILogger logger;
        public TestController(IDbParams dbParams, IContributor contributor, IDiagnosticService diagnosticService,ILogger logger)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.diagnosticService = diagnosticService;
            this.logger = logger;
        }

        /// <summary>
        /// Environment the backend is running in.
        /// </summary>
        /// <returns></returns>
        [Route("")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult GetTest()
        {
            {
                Log.WriteLog(LogEventType.Info,"Get Test done!", GetType().Name);
                // dbParams is serialized with Newtonsoft defaults and then passed to Ok as a
                // string, so the client receives JSON text inside a JSON string.
                return Ok(JsonConvert.SerializeObject(dbParams,Formatting.Indented));
            }

        }

        /// <summary>
        /// Check if hosted environment.
        /// </summary>
        /// <returns></returns>
        [Route("environment")]
        [HttpGet]
        [AllowAnonymous]
        public IHttpActionResult Environment()
        {
            {
                Log.WriteLog(LogEventType.Info,"env done!");
                // Anonymous access: hosting details, including physical path, user name and the
                // ApplicationData folder, are returned only under ASP.NET hosting; otherwise a
                // plain message is returned.
                if (HostingEnvironment.IsHosted)
                {
                    var environmentInfo = new
                    {
                        SiteName = HostingEnvironment.SiteName,
                        ApplicationId = HostingEnvironment.ApplicationID,
                        ApplicationPhysicalPath = HostingEnvironment.ApplicationPhysicalPath,
                        ApplicationVirtualPath = HostingEnvironment.ApplicationVirtualPath,
                        UserName = System.Environment.UserName,
                        AppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                    };
                    return Ok(environmentInfo); 
                }
                return Ok( "Not running under IIS.");
            }
        }


        /// <summary>
        /// Starts a task in background.
        /// </summary>
        /// <returns>Reference to the task that can be used later to check for progress.</returns>
        [Route("delayed")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult DelayedTask(int minutes)
        {
            
            Guid guid = Guid.NewGuid();
            // The controller itself is captured, so the background work keeps using its
            // contributor and logger after the request has completed.
            var fn = this;
            
            if (HostingEnvironment.IsHosted) 
                HostingEnvironment.QueueBackgroundWorkItem((CancellationToken ct)=>fn.JustWait(minutes, ct,guid));
            else
                ThreadPool.QueueUserWorkItem((state) => fn.JustWait(minutes, new CancellationToken(),guid));
            
            return Ok(new {guid = guid});
        }

        private void JustWait(int minutes, CancellationToken ct, Guid guid)
        {
            // Fallback identity used when there is no contributor or its Subject or Role is blank.
            var contributorInfo = "unknown@sample.example";
            if (contributor != null && !String.IsNullOrWhiteSpace(contributor.Subject) && !String.IsNullOrWhiteSpace(contributor.Role))
            {
                contributorInfo = $"{contributor.Subject}@{contributor.Role}";
            }
            var methodName = this.GetType().Name;
            // Holds the running method's name, so the start message reads TestController.JustWait
            // started.
            var startDate = System.Reflection.MethodBase.GetCurrentMethod().Name;
            SendSignalRMessage(contributorInfo,$"Task {methodName}.{startDate} started");
            logger.WriteInformation($"Task {guid} started for {minutes} minutes");
            var totalSeconds = TimeSpan.FromMinutes(minutes).TotalSeconds;
            int fcounter = 1;
            // fcounter starts at 1 and the test is strict, so the loop runs totalSeconds minus one
            // times. For example, minutes = 1 gives 60 seconds and ticks 1 to 59, while minutes of
            // 0 or less give no tick.
            while (totalSeconds>fcounter)
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                Thread.Sleep(1000);
                SendToLog($"{guid}:{fcounter++}");
            }
            // Cancellation is checked again after the loop, so the final message can tell a
            // cancelled run from one that used up its time.
            if (ct.IsCancellationRequested)
            {
                logger.WriteInformation($"Task {guid} cancelled !");
                SendSignalRMessage(contributorInfo,$"Task {guid} cancelled !");
            }
            else
            {
                logger.WriteInformation($"Task {guid} done !");   
                SendSignalRMessage(contributorInfo,$"Task {guid} done !");
            }

            // Local helper that sends each tick's text both to the OWIN logger and, with
            // contributorInfo, to SendSignalRMessage.
            void SendToLog(string text)
            {
                logger.WriteInformation(text);
                SendSignalRMessage(contributorInfo,text);
            }
        }

        /// <summary>
        /// Computes the Fibonacci sequence.
        /// </summary>
        /// <param name="nbIter">Number of iterations.</param>
        /// <returns></returns>
        [Route("fibo/{nbIter}")]
        [HttpGet]
        [AllowAnonymous]
        public IHttpActionResult Fibonacci(int nbIter)
        {
            
            Log.WriteLog(LogEventType.Info,$"method fibonacci, param: {nbIter}", GetType().Name);
            // Such requests are rejected with 400 before any array is allocated.
            if (nbIter > 93)
            {
                // F(93) is the largest Fibonacci number that fits in a ulong
                return BadRequest();
            }
            // An nbIter of 0 or below keeps this single-element array, so the reply is [0];
            // otherwise slots 0 to nbIter are filled, e.g. nbIter = 5 gives [0, 1, 1, 2, 3, 5].
            ulong[] intArray = { 0 };
            if (nbIter >  0)
            {
                intArray = new ulong[nbIter+1];
                intArray[0] = 0;
                intArray[1] = 1;
            }
            
            // checked makes an overflow throw OverflowException instead of wrapping; the limit of
            // 93 keeps every sum in range.
            for (var i = 2; i<=nbIter;i++) intArray[i]= checked(intArray[i-1]+intArray[i-2]);
            var p= intArray.ToList();
            Log.WriteLog(
                LogEventType.Info,$"method fibonacci, param: {nbIter} done, result {p.Last()}, values {String.Join("|", p)}", GetType().Name);
            return Ok(p);
        }

        
        /// <summary>
        /// Runs diagnostics.
        /// </summary>
        /// <returns>List of diagnostic messages.</returns>
        [Route("diag")]
        [HttpGet]
        [Authorize]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.OK, type: typeof(System.Collections.Generic.IEnumerable<DiagnosticDto>))]
        public IHttpActionResult Diagnostic()
        {
            // Returns whatever the service produces, with no filtering or error handling here.
            return Ok(diagnosticService.RunDiagnostics());
        }


    }


}
