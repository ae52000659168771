/*
 * Starts the Authentication service by configuring the builder with host, shared API, database and
 * authentication services, plus mappers, validators and endpoints found by scanning assemblies.
 * The backend object is then attached to the host, the app is built, its settings are applied, and
 * the backend services and program start in turn. All registration must finish before Build,
 * because the service collection is fixed afterwards.
 */
using FluentValidation;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Extensions.Builder;
using Jalvavel.Authentication.Application;
using Jalvavel.Authentication.Services;
using ObvaTec.Enums;

namespace GarteVia.Authentication.API;
/// <summary>
/// Runs the Authentication backend on the web host with the token endpoints of its application
/// layer and the services of its authentication layer.
/// </summary>
public class Program
{
    public static async Task Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        builder.Host.UseBackendApiHost(new BackendRunArgs(args));
        builder.Services.AddBackendApiServices(builder.Host.GetHostType());
        builder.AddDatabaseServices();
        builder.Services.AddAuthenticationServices();
        // Mapping profiles and validators come from the HTTP services assembly, while endpoints
        // come from the application assembly.
        builder.Services.AddAutoMapper(cfg => { }, typeof(Jalvavel.Authentication.HttpServices.AssemblyRef).Assembly);
        builder.Services.AddValidatorsFromAssembly(typeof(Jalvavel.Authentication.HttpServices.AssemblyRef).Assembly);
        builder.Services.AddEndpoints(typeof(Jalvavel.Authentication.Application.AssemblyRef).Assembly);

        var backend = new BackendAuthentication(builder.Host.GetHostType());
        builder.Host.AddBackend(builder, backend);
        backend.AddApplicationDi();

        var app = builder.Build();

        app.UseBackendAppSettings();

        await app.Services.UseBackendServices(BackendApplication.Authentication);
        await app.StartPelsaViaProgramAsync(BackendApplication.Authentication);
    }
}
