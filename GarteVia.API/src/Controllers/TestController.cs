/*
 * Exposes test and diagnostic endpoints under one route prefix, each using the dependencies
 * injected through the constructor. The endpoints return the database parameters as JSON, describe
 * the hosting environment, compute a Fibonacci sequence and return the diagnostic service's
 * results. The delayed endpoint returns a new guid at once and queues JustWait, which loops in the
 * background. Each second that loop logs a progress line and passes it to SendSignalRMessage.
 */
using Autofac.Features.Metadata;
using Microsoft.Owin.Logging;
using Swashbuckle.Swagger.Annotations;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Diag;
using ZalneBex;
using ZalneBex.Diag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Http.Results;

namespace GarteVia.API.Controllers {
	/// <summary>
	/// For testing purpose
	/// </summary>
	[RoutePrefix("api/sp/backend/test")]
	public class TestController : BackendApiController {
		private IDbParams dbParams;
		private IContributor contributor;
		private IDiagnosticService diagnosticService;
		private Microsoft.Owin.Logging.ILogger logger;

		/// <summary>
		/// The stored contributor and logger are also read by JustWait on a background thread,
		/// after the request that queued it has returned.
		/// </summary>
		public TestController(IDbParams dbParams, IContributor contributor, IDiagnosticService diagnosticService, Microsoft.Owin.Logging.ILogger logger) {
			this.dbParams = dbParams;
			this.contributor = contributor;
			this.diagnosticService = diagnosticService;
			this.logger = logger;
		}

		[Route(""), HttpGet, Authorize]
		public IHttpActionResult GetTest() {
			Log.WriteLog(LogEventType.Info, "Test.GetTest()", GetType().Name);
			// The whole dbParams object is serialized, so the response body is an indented JSON
			// string rather than a serialized object.
			return Ok(Newtonsoft.Json.JsonConvert.SerializeObject(dbParams, Newtonsoft.Json.Formatting.Indented));
		}

		[Route("environment"), HttpGet, AllowAnonymous]
		public IHttpActionResult Environment() {
			Log.WriteLog(LogEventType.Info, "Test.Environment()", "");
			// The HostingEnvironment details are only reported when running under ASP.NET hosting;
			// otherwise the response is plain text.
			if(HostingEnvironment.IsHosted) { 
				var content = new {
					SiteName = HostingEnvironment.SiteName,
					AppId = HostingEnvironment.ApplicationID,
					PhysicalPath = HostingEnvironment.ApplicationPhysicalPath,
					VirtualPath = HostingEnvironment.ApplicationVirtualPath,
					UserName = System.Environment.UserName,
					Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
				};
				return Ok(content);
			}
			return Ok("Not hosted");
		}

		[Route("delayed"), HttpGet, Authorize]
		public IHttpActionResult DelayedTask(int minutes) {
			Guid guid = Guid.NewGuid();

			// Start a background worker that will wait for x minutes
			if(HostingEnvironment.IsHosted) {
				// The hosted queue passes a token that is signalled on host shutdown, letting
				// JustWait stop early; the thread-pool path passes a default token that is never
				// cancelled.
				HostingEnvironment.QueueBackgroundWorkItem(ct => JustWait(minutes, ct, guid));
			}
			else {
				ThreadPool.QueueUserWorkItem((state) => JustWait(minutes, default(CancellationToken), guid));
			}

			// Return the generated guid
			return Ok<GuidReturn2>(new GuidReturn2(guid));
		}

		private void JustWait(int minutes, CancellationToken ct, Guid guid) {
			// The message tag is the current culture plus subject-role, or the system role
			// constant when the contributor is null or either value is blank.
			string wLanguage = ((contributor != null) && !string.IsNullOrWhiteSpace(contributor.Subject) && !string.IsNullOrWhiteSpace(contributor.Role))
				? $"{Thread.CurrentThread.CurrentCulture} {contributor.Subject}-{contributor.Role}"
				: $"{Thread.CurrentThread.CurrentCulture} {Constants.SYSTEMUSERROLE}";
			string wDebugMessage;

			var wWatch = System.Diagnostics.Stopwatch.StartNew();
			int wIdx = 1;
			var wMaxDuration = TimeSpan.FromMinutes(minutes);
			// The do-while always runs at least once, even when minutes is zero or negative; with
			// minutes = 2 it runs about 120 one-second iterations.
			do {
				Thread.Sleep(1000);
				wDebugMessage = $"{guid} itération {wIdx++} - {wWatch.Elapsed.ToString(@"hh\:mm\:ss")}";
				logger.WriteInformation(wDebugMessage);
				SendSignalRMessage(wLanguage, wDebugMessage);
			}
			while(!ct.IsCancellationRequested && wWatch.Elapsed < wMaxDuration) ;

			// The token is checked again to report whether cancellation or the time limit ended
			// the loop.
			if(ct.IsCancellationRequested) {
				wDebugMessage = $"{guid} cancelled";
				logger.WriteInformation(wDebugMessage);
				SendSignalRMessage(wLanguage, wDebugMessage);
			}
			else { 
				wDebugMessage = $"{guid} waited {minutes} minutes";
				logger.WriteInformation(wDebugMessage);
				SendSignalRMessage(wLanguage, wDebugMessage);
			}
		}
		[Route("fibo/{nbIter}"), HttpGet, AllowAnonymous]
		public IHttpActionResult Fibonacci(int nbIter) {
			Log.WriteLog(LogEventType.Info, $"Test.Fibo({nbIter})", GetType().Name);
			// Zero or negative counts return 200 with an empty body.
			if(nbIter <= 0) {
				return Ok();
			}
			if(nbIter > 93) {
				// F(93) is the largest Fibonacci number that fits in a ulong
				return BadRequest();
			}
			// The array holds F(0) through F(nbIter), so nbIter = 5 returns [0, 1, 1, 2, 3, 5].
			ulong[] wTabUint = new ulong[nbIter + 1];
			wTabUint[0] = 0;
			wTabUint[1] = 1;
			for(int i = 2; i <= nbIter; i++) {
				// The checked addition throws on overflow instead of wrapping.
				wTabUint[i] = checked(wTabUint[i - 1] + wTabUint[i - 2]);
			}

			List<ulong> ret = wTabUint.ToList();
			Log.WriteLog(LogEventType.Info, $"Test.Fibo({nbIter}):{ret.Last()} {string.Join(" ", ret)})", GetType().Name);
			return Ok(ret);
		}

		[Route("diag"), HttpGet, Authorize, SwaggerResponse(System.Net.HttpStatusCode.OK, null, typeof(IEnumerable<DiagnosticDto>))]
		public IHttpActionResult Diagnostic() {
			return Ok(diagnosticService.RunDiagnostics());
		}
	}
}
