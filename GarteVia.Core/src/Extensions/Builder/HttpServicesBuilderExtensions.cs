/*
 * Registers a typed HTTP client for EventsClient with a timeout taken from environment settings.
 * It then adds configuration-based service discovery and sets every HttpClient's defaults to use
 * resilience and service discovery.
 */
using Microsoft.Extensions.ServiceDiscovery;
using GarteVia.Core.Endpoints.Clients;
using GarteVia.Core.Settings;

namespace GarteVia.Core.Extensions.Builder;

public static class HttpServicesBuilderExtensions
{
    public static TBuilder AddHttpServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        // Read once here and captured by the lambda below, which runs each time an EventsClient
        // HttpClient is created.
        HttpServicesSettings? servicesSettings = builder.Environment.GetServicesSettings();

        builder.Services.AddHttpClient<EventsClient>((httpClient) =>
        {
            httpClient.Timeout = TimeSpan.FromSeconds(servicesSettings!.TimeoutInSeconds);
        });

        builder.Configuration.AddServiceDiscovery((options) =>
        {
            options.BindNonPublicProperties = true;
        },
        (options) =>
        {
            options.AllowAllSchemes = false;
            // With AllowAllSchemes off, only https and http endpoints from service discovery are
            // accepted.
            options.AllowedSchemes = [ HttpScheme.Https.Scheme, HttpScheme.Http.Scheme ];
        },
        (options) =>
        {
            // Discovered endpoints are read from the "ServiceDiscovery" configuration section.
            options.SectionName = "ServiceDiscovery";
        });

        // Add service discovery
        builder.Services.AddServiceDiscovery();

        // Configure all HttpClients to use service discovery
        builder.Services.ConfigureHttpClientDefaults((httpClientBuilder) =>
        {
            // Turn on resilience by default
            httpClientBuilder.AddStandardResilienceHandler();

            // Turn on service discovery by default
            httpClientBuilder.AddServiceDiscovery();
        });

        return builder;
    }
}
