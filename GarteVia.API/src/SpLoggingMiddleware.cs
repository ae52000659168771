/*
 * Logs each request that passes through the OWIN pipeline and routes OWIN log writes into the
 * ValvoNia.Base log. SpLoggingMiddleware builds an SpLogStruct from the request, writes it at
 * Verbose level through the logger it gets from the app builder, and then passes the request on.
 * SpLogger opens a text-file log session when it runs under ASP.NET hosting, and its WriteCore
 * forwards either an SpLogStruct or a plain string to Log.WriteLog. The Extensions class maps
 * TraceEventType values onto the library's own event types.
 */
using ILogger = Microsoft.Owin.Logging.ILogger;
using System;
using Microsoft.Owin;
using Owin;
using Microsoft.Owin.Logging;
using System.Threading.Tasks;
using Microsoft.Owin.Builder;
using System.IO;
using ValvoNia.Base;
using System.Diagnostics;
using System.Web.Hosting;

namespace GarteVia.API {
	public class SpLoggingMiddleware: Microsoft.Owin.OwinMiddleware {
		private readonly ILogger logger;
		private readonly OwinMiddleware next;

		public SpLoggingMiddleware(OwinMiddleware next, IAppBuilder app): base(next) {
			this.logger = app.CreateLogger<SpLoggingMiddleware>();
			this.next = next;
		}

		public override Task Invoke(IOwinContext context) {
			var logObj = new SpLogStruct() {
				RemoteIP = context.Request.RemoteIpAddress,
				Scheme = context.Request.Scheme,
				Method = context.Request.Method,
				Path = context.Request.Path,
				QueryString = context.Request.QueryString,
				Module = ak.gu(14623)
			};

			// The formatter only calls ToString on the state, so the text of the line comes from
			// SpLogStruct.ToString.
			logger.WriteCore(TraceEventType.Verbose, 0, logObj, null, (o, e) => {
				return o.ToString();
			});

			// After logging, the request continues to the next middleware, and nothing on the
			// context is changed.
			return next.Invoke(context);
		}
	}

	public class SpLogStruct {
		public string RemoteIP { get; set; }
		public string Scheme { get; set; }
		public string Method { get; set; }
		public PathString Path { get; set; }
		public QueryString QueryString { get; set; }
		public string Module { get; set; }

		public override string ToString() {
			// Module is not one of the format arguments; SpLogger passes it to WriteLog as a
			// separate value.
			return String.Format(ak.gu(14708), RemoteIP, Scheme, Method, Path, QueryString);
		}
	}

	public class SpLogger: ILogger {
		private readonly string loggerName;
		public SpLogger(string loggerName) {
			this.loggerName = loggerName;
			// Outside ASP.NET hosting, ApplicationPhysicalPath is not available, so no log session
			// is started.
			if(HostingEnvironment.IsHosted) {
				string logPath = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, ak.gu(14698));
				Variables.LogArgs = true;
				Log.StartSession(ValvoNia.Base.Enums.LogTarget.TextFile, logPath, ak.gu(14901));
			}
		}

		public bool WriteCore(TraceEventType eventType, int eventId, object state, Exception exception, Func<object, Exception, string> formatter) {

			string loggerNameConcatenated = null;

			// Any other type of state is ignored, yet WriteCore still returns true.
			if(state is SpLogStruct spStruct) {

				loggerNameConcatenated = spStruct.Module;

				ValvoNia.Base.Log.WriteLog(
					eventType.ToSpLogEventType(),
					formatter(state, exception),
					loggerNameConcatenated
				);
			} else if(state is string) {
				ValvoNia.Base.Log.WriteLog(
					eventType.ToSpLogEventType(),
					state as string
				);
			}

			return true;
		}
	}

	internal static class Extensions {
		internal static ValvoNia.Base.Enums.LogEventType ToSpLogEventType(this TraceEventType eventType) {
			// TraceEventType values up to Start (256) are the severity levels plus Start. Larger
			// values are activity events such as Stop (512) and Transfer (4096), and the second
			// switch maps these to Info.
			if((int)eventType <= 256) {
				switch(eventType) {
					case TraceEventType.Critical:
					return ValvoNia.Base.Enums.LogEventType.Critical;
					case TraceEventType.Error:
					return ValvoNia.Base.Enums.LogEventType.Error;
					case TraceEventType.Warning:
					return ValvoNia.Base.Enums.LogEventType.Warning;
					case TraceEventType.Information:
					return ValvoNia.Base.Enums.LogEventType.Info;
					case TraceEventType.Verbose:
					return ValvoNia.Base.Enums.LogEventType.Debug;
					case TraceEventType.Start:
					return ValvoNia.Base.Enums.LogEventType.Info;
					default:
					return ValvoNia.Base.Enums.LogEventType.Info;
				}
			} else {
				switch(eventType) {
					case TraceEventType.Critical:
					return ValvoNia.Base.Enums.LogEventType.Critical;
					case TraceEventType.Error:
					return ValvoNia.Base.Enums.LogEventType.Error;
					case TraceEventType.Warning:
					return ValvoNia.Base.Enums.LogEventType.Warning;
					case TraceEventType.Information:
					return ValvoNia.Base.Enums.LogEventType.Info;
					case TraceEventType.Verbose:
					return ValvoNia.Base.Enums.LogEventType.Debug;
					case TraceEventType.Start:
					return ValvoNia.Base.Enums.LogEventType.Info;
					case TraceEventType.Stop:
					case TraceEventType.Suspend:
					case TraceEventType.Resume:
					case TraceEventType.Transfer:
					default:
					return ValvoNia.Base.Enums.LogEventType.Info;
				}
			}
		}
	}
}
