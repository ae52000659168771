using System;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.Services.WorkUnit;
using GarteVia.Core.Services.Http;

namespace GarteVia.Core.Extensions.Data
{
	/// <summary>
	/// Reflection-based registration helpers. GetTypes throws ReflectionTypeLoadException if any
	/// type in the assembly cannot be loaded.
	/// </summary>
	public static class ServiceExtensions
	{
		/// <summary>
		/// Interfaces are taken from assembly and implementations from classAssembly, so contracts
		/// and implementations can live in separate assemblies.
		/// </summary>
		public static IServiceCollection AddScopedWorkUnitServices(this IServiceCollection services, Assembly assembly, Assembly? classAssembly = null)
		{
			if (services == null)
				throw new ArgumentNullException(nameof(services));
			if (assembly == null)
				throw new ArgumentNullException(nameof(assembly), $"The assemblies to scan cannot be null.");

			// If no second assembly is provided, default to scanning the first assembly.
			if (classAssembly is null)
			{
				classAssembly = assembly;
			}

			// Define the base type or condition to select interfaces
			Type interfaceType = typeof(IWorkUnitService);

			// Scan all the interfaces that inherit from IWorkUnitService in the first assembly
			var interfaces = assembly.GetTypes()
				.Where(t => t.IsInterface && interfaceType.IsAssignableFrom(t) && t != interfaceType);

			// For each interface, find the implementing class in the second assembly (defaults to the first assembly)
			foreach (var serviceInterface in interfaces)
			{
				// Only the first concrete class found is registered; if several classes implement
				// the interface, which one wins depends on the order GetTypes returns, and the
				// others are ignored.
				var implementationClass = classAssembly.GetTypes()
					.FirstOrDefault(t => t.IsClass && !t.IsAbstract && serviceInterface.IsAssignableFrom(t));

				// Interfaces with no implementation in classAssembly are skipped silently rather
				// than failing at startup, so the failure shows up later when the service is
				// resolved.
				if (implementationClass != null)
				{
					// Scoped registration gives one instance per request. Calling this twice adds
					// a second registration, and the last one added wins on resolve.
					services.AddScoped(serviceInterface, implementationClass);
				}
			}

			return services;
		}

		/// <summary>
		/// Scans the given assembly and adds its HTTP services into the DI container.
		/// This method registers all HTTP service interfaces that inherit from `IApplicationHttpService` and associates them
		/// with their corresponding implementation classes in the same assembly, by scoping them into the DI container.
		/// </summary>
		/// <param name="services">The serviceCollection to add the items to.</param>
		/// <param name="assembly">The assembly that contains the services to be injected.</param>
		public static IServiceCollection AddHttpServices(this IServiceCollection services, Assembly assembly)
		{
			if (services == null)
				throw new ArgumentNullException(nameof(services));
			if (assembly == null)
				throw new ArgumentNullException(nameof(assembly));

			Type interfaceType = typeof(IApplicationHttpService);

			var interfaces = assembly.GetTypes()
				.Where(t => t.IsInterface && interfaceType.IsAssignableFrom(t) && t != interfaceType);

			foreach (var serviceInterface in interfaces)
			{
				// Unlike the work-unit scan, implementations are looked up only in the same
				// assembly as the interfaces.
				var implementationClass = assembly.GetTypes()
					.FirstOrDefault(t => t.IsClass && !t.IsAbstract && serviceInterface.IsAssignableFrom(t));
				if (implementationClass != null)
				{
					services.AddScoped(serviceInterface, implementationClass);
				}
			}

			return services;
		}
	}
}
