using GarteVia.Core.Authentication;
using GarteVia.Core.Context;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Extensions.Builder;
using GarteVia.Core.Policies;
using GarteVia.Core.Services.Http;
using GarteVia.Core.Settings;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace GarteVia.Core;

/// <summary>
/// Puts a backend on the framework's web host: the run arguments on the host, the services that
/// GarteVia.Core holds, and the backend with its endpoints on the application builder.
/// </summary>
public static class BackendHostExtensions
{
	/// <summary>
	/// Keeps the run arguments on the host, gives them to the services and, when the arguments
	/// ask for it, runs the host as a Windows service.
	/// </summary>
	public static IHostBuilder UseBackendApiHost(this IHostBuilder host, BackendRunArgs args)
	{
		ArgumentNullException.ThrowIfNull(args);

		host.Properties[typeof(BackendRunArgs)] = args;
		host.ConfigureServices(services => services.AddSingleton(args));

		if (args.AsWindowsService)
		{
			host.UseWindowsService(options => options.ServiceName = args.ApplicationName);
		}

		return host;
	}

	/// <summary>
	/// The run arguments that UseBackendApiHost put on the host; defaults when it was not called.
	/// </summary>
	public static BackendRunArgs GetHostType(this IHostBuilder host) =>
		host.Properties.TryGetValue(typeof(BackendRunArgs), out var args) && args is BackendRunArgs runArgs
			? runArgs
			: new BackendRunArgs();

	/// <summary>
	/// Adds the request services that the endpoints, contexts and policies of GarteVia.Core use.
	/// </summary>
	public static IServiceCollection AddBackendApiServices(this IServiceCollection services, BackendRunArgs args)
	{
		services.AddHttpContextAccessor();
		services.AddMemoryCache();
		services.AddScoped<IDatabaseContext, DatabaseContext>();
		services.AddScoped<IUserContext, UserContext>();
		services.AddScoped<IDbUserContext, DbUserContext>();
		services.AddSingleton<IAuthorizationHandler, AuthenticatedUserAuthorizationHandler>();
		services.AddSingleton<IAuthorizationHandler, UserAuthorizationHandler>();
		services.AddSingleton<IAuthorizationHandler, SpUserAuthorizationHandler>();
		services.AddSingleton<IAuthorizationHandler, SpDeveloperAuthorizationHandler>();

		return services;
	}

	/// <summary>
	/// Adds the authentication schemes that the policies name: the cookie of the users, the JWT
	/// bearer token and the API key of the applications listed in the settings.
	/// </summary>
	private static void AddAuthenticationSchemes(this WebApplicationBuilder builder)
	{
		var applicationsSettings = new ApplicationsSettings();
		builder.Configuration.GetSection(ApplicationsSettings.Section).Bind(applicationsSettings, options => options.BindNonPublicProperties = true);

		builder.Services
			.AddAuthentication()
			.AddCookie(options => options.Cookie.Name = AuthenticationConstants.CookieName)
			.AddJwtBearer()
			.AddScheme<ApiKeyAuthenticationOptions, ApiKeyAuthenticationHandler>(
				AuthenticationConstants.ApiKeyScheme,
				AuthenticationConstants.ApiKeyDisplayName,
				options => options.Applications = applicationsSettings.Applications);
	}

	/// <summary>
	/// Adds the settings that the authentication services take, bound from their sections: the
	/// token's issuer, audience and secret, the applications with their API keys, the LDAP server
	/// and the cache; and the parameters (the dashboard's users) where LoadSettings has not added
	/// them.
	/// </summary>
	private static void AddAuthenticationSettings(this WebApplicationBuilder builder)
	{
		var authenticationSettings = new AuthenticationSettings();
		builder.Configuration.GetSection(AuthenticationSettings.Section).Bind(authenticationSettings, options => options.BindNonPublicProperties = true);
		var applicationsSettings = new ApplicationsSettings();
		builder.Configuration.GetSection(ApplicationsSettings.Section).Bind(applicationsSettings, options => options.BindNonPublicProperties = true);
		var ldapSettings = new SpLdapSettings();
		builder.Configuration.GetSection(SpLdapSettings.Section).Bind(ldapSettings, options => options.BindNonPublicProperties = true);
		var cacheSettings = new CacheSettings();
		builder.Configuration.GetSection(CacheSettings.Section).Bind(cacheSettings, options => options.BindNonPublicProperties = true);

		builder.Services.AddSingleton(authenticationSettings);
		builder.Services.AddSingleton(applicationsSettings);
		builder.Services.AddSingleton(ldapSettings);
		builder.Services.AddSingleton(cacheSettings);

		var parametersSettings = new ParametersSettings();
		builder.Configuration.Bind(parametersSettings, options => options.BindNonPublicProperties = true);
		builder.Services.TryAddSingleton(parametersSettings);
	}

	/// <summary>
	/// Adds the service that the HTTP clients of other backends send through (HttpService), with its settings bound
	/// from their section: the timeout and each backend's base address.
	/// </summary>
	private static void AddHttpServiceSettings(this WebApplicationBuilder builder)
	{
		var servicesSettings = new HttpServicesSettings();
		builder.Configuration.GetSection(HttpServicesSettings.Section).Bind(servicesSettings, options => options.BindNonPublicProperties = true);

		builder.Services.AddSingleton(servicesSettings);
		builder.Services.AddHttpClient();
		builder.Services.AddScoped<IHttpService, HttpService>();
	}

	/// <summary>
	/// Registers the backend and the services that it is served with (errors, CORS, policies and
	/// authentication, the HTTP service to other backends, health checks, SignalR, API versions) and the endpoints of the backend's
	/// assembly.
	/// </summary>
	public static IHostBuilder AddBackend(this IHostBuilder host, WebApplicationBuilder builder, IBackend backend)
	{
		ArgumentNullException.ThrowIfNull(builder);
		ArgumentNullException.ThrowIfNull(backend);

		(backend as BackendBase)?.UseBuilder(builder);

		builder.Services.AddSingleton(backend);
		builder.Services.AddSingleton<IBackendBase>(backend);

		builder.AddErrorServices();
		builder.AddCorsServices();
		builder.AddAuthorizationServices();
		builder.AddAuthenticationSchemes();
		builder.AddAuthenticationSettings();
		builder.AddHttpServiceSettings();
		builder.AddHealthChecksServices();
		builder.AddSignalRServices();
		builder.AddApiVersioningServices(backend);

		builder.Services.AddEndpoints(backend.GetType().Assembly);

		return host;
	}
}
