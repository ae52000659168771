namespace GarteVia.Core.RestApi.Client;

/// <summary>
/// Registers the REST API client that the data services of a backend send their calls through.
/// </summary>
public static class RestApiClientExtensions
{
	/// <summary>
	/// Adds the HTTP client factory that the REST data services take their clients from.
	/// </summary>
	public static IServiceCollection AddRestApiClient(this IServiceCollection services)
	{
		services.AddHttpClient();

		return services;
	}
}
