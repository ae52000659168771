/*
 * Maps the Scalar API reference at /scalar/v1 with Bearer and ApiKey authentication, prefilling
 * both credentials from the gateway backend only in Development.
 */
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using Scalar.AspNetCore;
namespace GarteVia.Core.Extensions.Application;
public static class ScalarApplicationExtensions {
	public static WebApplication MapScalar(this WebApplication app) {
		var log = LogManager.GetCurrentClassLogger();
		log.Trace($"Starting scalar documentation on `{@"/scalar/v1"}`...\nLocalhost: `http://localhost{app.Configuration[@"ASPNETCORE_URLS"]}/scalar/v1`");
		app.MapScalarApiReference(@"/scalar/v1", options => {
			// Takes the first registered IBackend whose Args.IsGateway is true, or null when none
			// matches, which leaves both credentials empty.
			var backend = app.Services.GetServices<IBackend>().ToList().Find(b => b.Args.IsGateway);
			options
				.WithPreferredScheme(@"Bearer")
				.AddHttpAuthentication(@"Bearer", bearer => {
					bearer.Token = app.Environment.IsDevelopment() ? backend?.JwtToken ?? string.Empty : string.Empty;
				})
				.AddApiKeyAuthentication(@"ApiKey", apiKey => {
					apiKey.Value = app.Environment.IsDevelopment() ? backend?.Args.ApiKey ?? string.Empty : string.Empty;
				});
		});
		return app;
	}
}
