/*
 * Registers two health check endpoints and returns the same app for chaining.
 */
using HealthChecks.UI.Client;
using NLog;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
namespace GarteVia.Core.Extensions.Application;
public static class HealthChecksApplicationExtensions {
	public static WebApplication MapHealthChecksEndpoints(this WebApplication app) {
		var log = LogManager.GetCurrentClassLogger();
		log.Trace(@"Starting map health checks endpoints...");
		app.MapHealthChecks(@"/healthz", new HealthCheckOptions() {
			ResponseWriter = UIResponseWriter.WriteHealthCheckUIResponse
		});
		// Liveness runs only checks tagged self and uses the default writer, while /healthz runs
		// every check and writes the UI client JSON.
		app.MapHealthChecks(@"/healthz/liveness", new HealthCheckOptions() {
			Predicate = r => r.Tags.Contains(@"self")
		});
		return app;
	}
}
