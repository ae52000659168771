/*
 * Registers every concrete IEndpoint type found in an assembly as a transient service, and later
 * resolves them all so that each maps its own routes onto the app or a route group. AddEndpoints
 * must run on the service collection before the app is built, or MapEndpoints finds no endpoints
 * to resolve.
 */
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace GarteVia.Core.Endpoints;

public static class EndpointsExtensions
{
	public static IServiceCollection AddEndpoints(this IServiceCollection services, Assembly assembly)
	{
		IEnumerable<ServiceDescriptor> serviceDescriptors = assembly
			.DefinedTypes
			.Where(type => type is { IsAbstract: false, IsInterface: false } &&
			               type.IsAssignableTo(typeof(IEndpoint)))
			.Select(type => ServiceDescriptor.Transient(typeof(IEndpoint), type))
			.ToList();

		// TryAddEnumerable skips a descriptor whose service and implementation types are already
		// registered, so repeated calls for one assembly add no duplicates.
		services.TryAddEnumerable(serviceDescriptors);

		return services;
	}

	public static IApplicationBuilder MapEndpoints(
		this WebApplication app,
		RouteGroupBuilder routeGroupBuilder = null)
	{
		IEnumerable<IEndpoint> endpoints = app.Services.GetRequiredService<IEnumerable<IEndpoint>>();

		// With no group given, routes are mapped at the application root.
		IEndpointRouteBuilder builder = routeGroupBuilder is not null ? routeGroupBuilder : app;

		foreach (IEndpoint endpoint in endpoints)
		{
			if (!endpoint.IsActivated) continue;
			// Test-only endpoints are mapped only while a debugger is attached to the process;
			// otherwise they are silently skipped.
			if (endpoint.IsTestOnly)
			{
				if (!Debugger.IsAttached) continue;
				endpoint.MapEndpoints(builder);
				continue;
			}

			endpoint.MapEndpoints(builder);
		}

		return app;
	}
}
