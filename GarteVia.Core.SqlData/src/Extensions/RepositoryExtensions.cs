/*
 * Registers entity repository interfaces and their implementing classes as scoped services. The
 * generic overload reflects over an entity context type's public instance properties, collects
 * qualifying generic arguments, and passes membership in that set as the predicate to the second
 * overload. That overload finds entity interfaces in the model assembly, filters them, and pairs
 * each with a unique implementation class.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Extensions;


public static class RepositoryExtensions
{
    /// <summary>
    /// Add Scoped Repositories to serviceCollection
    /// Property declared as type T
    /// PPItem IPPItemRepository, PPItemRepository
    /// == services.AddScoped(typeof(IPPItemRepository), typeof(PPItemRepository));
    /// </summary>
    public static IServiceCollection AddScopedRepositories<T>(this IServiceCollection services, Assembly model, Assembly implementation)
        where T : IEntityContext
    {
        if (services == null)
            throw new ArgumentNullException(nameof(services));
        if (model==null) 
            throw new ArgumentNullException(nameof(model));
        if (implementation==null) 
            throw new ArgumentNullException(nameof(implementation));
        Type em = typeof(T);
        var entityTypes = em.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Select(p =>
                            {
                                var type = p.PropertyType;
                                // if property type is generic and its first argument : IEntity   return it
                                // else  return null
                                if (type.IsGenericType)
                                {
                                    var entityType = type.GetGenericArguments()[0];
                                    if (typeof(IEntity).IsAssignableFrom(entityType)) 
                                        return entityType;
                                }
                                // Non-generic properties and those whose first generic argument is
                                // not an IEntity give null and are filtered out; the HashSet
                                // collapses properties sharing an entity type.
                                return null;
                            })
                        .Where(t => t != null)
                        .ToHashSet();
        // Only model interfaces that are themselves a property's generic argument pass; e.g. a
        // property typed X<IFoo>, with IFoo deriving from IEntity and one class Foo implementing
        // it, registers IFoo to Foo.
        return AddScopedRepositories(services, model, implementation, t=> entityTypes.Contains(t));


    }

    /// <summary>
    /// register services with predicate
    /// </summary>
    public static IServiceCollection AddScopedRepositories(this IServiceCollection services, 
                                    Assembly model,
                                    Assembly implementation,
                                    Func<Type, bool>? predicate)
    {
        // IEntity itself is excluded, so only derived entity interfaces are candidates.
        var interfaceTypes = model.GetTypes().Where(t => t.IsInterface)
                                            .Where(t => typeof(IEntity).IsAssignableFrom(t))
                                            .Where(t=> t!=typeof(IEntity));

        // A null predicate keeps every derived entity interface in the model assembly.
        if (predicate!=null) interfaceTypes = interfaceTypes.Where(predicate);

        // companion register repository
        var interfaceRepositories = interfaceTypes.Select(i => new
            {
                interfaceType = i,
                classType = implementation.GetTypes().Where(t => t.IsClass).Where(t => !t.IsAbstract && i.IsAssignableFrom(t)),
            }).Where(r => r.classType.Count() == 1)
            .Select(r => new
            {
                interfaceType = r.interfaceType,
                classType = r.classType.First(),
            }).ToArray();


        //register to serviceCollection

        foreach (var repository in interfaceRepositories)
        {
            // Only interfaces with exactly one concrete, non-abstract implementing class reach
            // here; those with none or several are skipped without error.
            services.AddScoped(repository.interfaceType, repository.classType);
        }

        return services;
    }

}
