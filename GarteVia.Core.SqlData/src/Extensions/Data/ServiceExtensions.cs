using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.SqlData.Services.Database;
using System.Reflection;

namespace GarteVia.Core.SqlData.Extensions.Data;

public static class ServiceExtensions
{/// <summary>
 /// Extension method for service collection to inject services for this project.
 /// </summary>
 /// <param name="services"></param>
 /// <param name="assembly"></param>
 /// <param name="classAssembly">If null assembly is set, defaults to function parameter assembly.</param>
 /// <exception cref="ArgumentNullException"></exception>
    public static IServiceCollection AddScopedDbServices(this IServiceCollection services, Assembly assembly, Assembly classAssembly = null)
    {
        if (services == null)
            throw new ArgumentNullException(nameof(services));
        if (assembly == null)
            throw new ArgumentNullException(nameof(assembly));

        classAssembly ??= assembly;

        var interfaceType = typeof(IDbService);

        // Every interface in the assembly that derives from IDbService is registered, except
        // IDbService itself.
        var serviceTypes = assembly.GetTypes()
            .Where(t => t.IsInterface && interfaceType.IsAssignableFrom(t) && t != interfaceType);
        foreach (var serviceInterface in serviceTypes)
        {
            // Only the first concrete class found is used, so when two classes implement one
            // interface the other is ignored.
            var t = classAssembly.GetTypes().FirstOrDefault(t => t.IsClass && t.IsAbstract==false && serviceInterface.IsAssignableFrom(t));
            // An interface with no concrete class in classAssembly is skipped without error.
            if (t is null == false)
                services.AddScoped(serviceInterface, t);
        }

        return services;
    }
}
