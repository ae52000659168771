using FluentValidation;
using Jalvavel.Cad.Application;
using Jalvavel.Cad.Services.Geometry;
using Jalvavel.Cad.Services.Graphics;

namespace GarteVia.Cad.API;

/// <summary>
/// The CAD module: the application's endpoints and handlers, the validators and maps of the
/// geometry HTTP services, and the geometry and graphics services they call.
/// </summary>
public static class ModuleCad
{
    public static IServiceCollection Add(IServiceCollection services)
    {
        var httpServices = typeof(Jalvavel.Cad.HttpServices.AssemblyRef).Assembly;

        services.RegisterSpCadApplication();
        services.AddValidatorsFromAssembly(httpServices);
        services.AddAutoMapper(_ => { }, httpServices);

        services.AddTransient<IPathService, PathService>();
        services.AddTransient<ITransformationService, TransformationService>();
        // One graphics service keeps its workspace for the process.
        services.AddSingleton<IGraphicsService, GraphicsService>();

        return services;
    }
}
