/*
 * Sets up OpenTelemetry logging, metrics and tracing for the host. The public method logs a trace
 * line and then delegates to ConfigureOpenTelemetry. That method registers the providers and then
 * calls AddOpenTelemetryExporters, which adds the OTLP exporter only when an endpoint is
 * configured.
 */
using Microsoft.Extensions.Logging;
using NLog;
using OpenTelemetry;
using OpenTelemetry.Logs;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;

namespace GarteVia.Core.Extensions.Builder;

public static class OpenTelemetryBuilderExtensions
{
    public static TBuilder AddOpenTelemetryServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        Logger logger = LogManager.GetCurrentClassLogger();

        logger.Trace("AddOpenTelemetryServices");

        builder.ConfigureOpenTelemetry();

        return builder;
    }

    private static TBuilder ConfigureOpenTelemetry<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        builder.Logging.AddOpenTelemetry((logging) =>
        {
            // Log records carry the formatted message text and any active scopes, not only the
            // message template.
            logging.IncludeFormattedMessage = true;
            logging.IncludeScopes = true;
        });

        builder.Services.AddOpenTelemetry()
                        .WithMetrics((metrics) =>
                        {
                            metrics.AddAspNetCoreInstrumentation()
                                   .AddHttpClientInstrumentation()
                                   .AddRuntimeInstrumentation();
                        })
                        .WithTracing((tracing) =>
                        {
                            // Spans come from an ActivitySource named after the application, as
                            // well as from the ASP.NET Core and HttpClient instrumentation.
                            tracing.AddSource(builder.Environment.ApplicationName)
                                   .AddAspNetCoreInstrumentation()
                                   .AddHttpClientInstrumentation();
                        });

        builder.AddOpenTelemetryExporters();

        return builder;
    }

    private static TBuilder AddOpenTelemetryExporters<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        // Any non-blank value enables export. When the value is missing, empty or whitespace,
        // telemetry is still collected, but no exporter is added.
        bool useOtlpExporter = !string.IsNullOrWhiteSpace(builder.Configuration["OTEL_EXPORTER_OTLP_ENDPOINT"]);

        if (useOtlpExporter)
            builder.Services.AddOpenTelemetry()
                               .UseOtlpExporter();

        return builder;
    }
}
