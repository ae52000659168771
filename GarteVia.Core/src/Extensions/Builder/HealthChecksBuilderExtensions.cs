/*
 * Registers health check services with one check named Debug, tagged Debug, and returns the
 * builder so further setup calls can chain.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using NLog;

namespace GarteVia.Core.Extensions.Builder;

public static class HealthChecksBuilderExtensions
{
    public static TBuilder AddHealthChecksServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        Logger logger = LogManager.GetCurrentClassLogger();

        logger.Trace("AddHealthChecks");
        // The check's delegate takes no input and always returns Healthy, so it cannot report a
        // failure.
        builder.Services.AddHealthChecks().AddCheck("Debug", () => HealthCheckResult.Healthy(), [ "Debug" ]);

        return builder;
    }
}
