/*
 * Registers this assembly's MediatR handlers with a transient validation pipeline behavior, plus a
 * transaction behavior only when the backend uses a database; validation is registered first, so
 * it runs ahead of the transaction.
 */
using System.Reflection;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.SqlData.Behaviors;
using Jalvavel.Reporting.Services;
namespace Jalvavel.Reporting.Application;public static class DependencyInjection
{public static IServiceCollection AddApplication(this IServiceCollection services, IBackend backend, AssemblyRef assemblyRef)
{services.AddMediatR(config=>{var assembly=Assembly.GetExecutingAssembly();config.RegisterServicesFromAssembly(assembly);config.AddOpenBehavior(typeof(ValidationBehavior<,>),ServiceLifetime.Transient);if(backend.Args.UseDatabase){config.AddOpenBehavior(typeof(TransactionBehavior<,>),ServiceLifetime.Transient);}});


// Returning the same collection lets callers chain further registrations.
return services;}}
