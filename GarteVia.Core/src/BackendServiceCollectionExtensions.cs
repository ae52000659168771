using GarteVia.Core.Extensions.Application;
using GarteVia.Core.Services.Backend;
using ObvaTec.Enums;

namespace GarteVia.Core;

/// <summary>
/// The pieces of an API program that register its application layer, set up its request
/// pipeline, initialise its backend services and run it.
/// </summary>
public static class BackendServiceCollectionExtensions
{
	/// <summary>
	/// Hands the run arguments that UseBackendApiHost put on the services (defaults when it was
	/// not called) to the registration of an application layer, typed as that layer reads them.
	/// </summary>
	public static IServiceCollection AddBackend<TArgs>(this IServiceCollection services, Action<BackendArgs<TArgs>> configure)
		where TArgs : BackendRunArgs
	{
		ArgumentNullException.ThrowIfNull(configure);

		var runArgs = services.LastOrDefault(d => d.ServiceType == typeof(BackendRunArgs))?.ImplementationInstance as BackendRunArgs ?? new BackendRunArgs();
		var args = runArgs as TArgs ?? (TArgs)Activator.CreateInstance(typeof(TArgs), runArgs)!;

		configure(new BackendArgs<TArgs>(args));

		return services;
	}

	/// <summary>
	/// Adds the HTTP client that the outbound HTTP services of the program take, named after the
	/// program.
	/// </summary>
	public static IServiceCollection AddSpHttpServices(this IServiceCollection services, string programName)
	{
		services.AddHttpClient(programName);

		return services;
	}

	/// <summary>
	/// Sets up the request pipeline that the backend's settings ask for: errors, CORS,
	/// authentication and authorization, then the endpoints of the backend registered with
	/// AddBackend.
	/// </summary>
	public static WebApplication UseBackendAppSettings(this WebApplication app)
	{
		app.UseExceptionHandler();
		app.UseCors();
		app.UseAuthentication();
		app.UseAuthorization();

		if (app.Services.GetService<IBackend>() is IBackend backend)
		{
			app.AddEndpoints(backend);
		}

		return app;
	}

	/// <summary>
	/// Initialises the backend services that the program registered (sign-in at startup, for
	/// one), each from a scope of its own; the first failure is returned. The backend type and
	/// useCache are the caller's; no service here keeps what it loads in a cache.
	/// </summary>
	public static async Task<Messaging.Result> UseBackendServices(this IServiceProvider services, BackendApplication backendType, bool useCache = true, CancellationToken cancellationToken = default)
	{
		using var scope = services.CreateScope();

		foreach (var backendService in scope.ServiceProvider.GetServices<IBackendService>())
		{
			var result = await backendService.Initialize(cancellationToken);
			if (result.IsFailure)
			{
				return result;
			}
		}

		return Messaging.Result.Success();
	}

	/// <summary>
	/// Runs the program's web application until it stops.
	/// </summary>
	public static Task StartPelsaViaProgramAsync(this WebApplication app, BackendApplication backendType) => app.RunAsync();
}
