using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;

namespace GarteVia.Core.Extensions.Builder;
/// <summary>
/// Provides extension methods for configuring Cross-Origin Resource Sharing (CORS) services on an application's host
/// builder.
/// </summary>
/// <remarks>Use these extension methods to simplify the registration of CORS policies within an application's
/// dependency injection container. The registered policy is suitable for development scenarios.</remarks>
public static class CorsBuilderExtensions
{
    /// <summary>
    /// Adds Cors services to the application builder so that Cors policies can be used with endpoints.
    /// </summary>
    /// <typeparam name="TBuilder">A type that implements IHostApplicationBuilder.</typeparam>
    /// <param name="builder">The host builder instance to which Cors services will be added.</param>
    /// <returns>The same TBuilder instance, enabling further chaining of configuration methods. The Cors services are
    /// registered in the underlying service collection for the application.</returns>
    public static TBuilder AddCorsServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        // A logger from the current class gives log entries this class's name.
        var logger = LogManager.GetCurrentClassLogger();
        logger.Trace("Setting up Cors services...");

        // Read once and captured by the origin callback, so the result is fixed when the service
        // starts.
        var isDevelopment = builder.Environment.IsDevelopment();

        // AllowCredentials cannot be combined with AllowAnyOrigin, so origins are checked through
        // a callback instead. Outside Development that callback rejects every origin, which makes
        // the policy allow nothing even if an endpoint uses it.
        builder.Services.AddCors(options =>
            options.AddPolicy("SP Development CORS",
                policy => policy
                    .AllowAnyMethod()
                    .AllowAnyHeader()
                    .SetIsOriginAllowed((origin) => isDevelopment)
                    .AllowCredentials()));

        // Registering the policy does not apply it; endpoints or middleware still have to name "SP
        // Development CORS".
        return builder;
    }
}
