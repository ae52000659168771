/*
 * Adds middleware that turns on request body buffering so later components can read the body more
 * than once.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using NLog;

namespace GarteVia.Core.Extensions.Application;
public static class MiddlewareApplicationExtensions {

	///<summary>TO ALLOW TO REWIND STREAM.</summary>
	public static WebApplication UseRequestRewindMiddleware(this WebApplication app) {
		var log = LogManager.GetCurrentClassLogger();
		log.Trace(@"Starting apply request rewind middleware...");
		app.Use((context, next) => {
			// Buffering is turned on for each request before control passes on.
			context.Request.EnableBuffering();
			return next();
		});
		return app;
	}
}
