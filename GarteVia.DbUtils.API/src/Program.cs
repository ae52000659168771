/*
 * Boots the DbUtils web API by configuring the host and services, attaching the backend and its
 * libraries, then building the app, adding middleware and endpoints, and running it.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using GarteVia.Core;
using GarteVia.Core.Extensions.Application;
namespace GarteVia.DbUtils.API;
/// <summary>
/// Starts the DbUtils backend on the web host with its libraries.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Host.UseBackendApiHost(new BackendRunArgs(args));
        builder.Services.AddBackendApiServices(builder.Host.GetHostType());

        var backend = new BackendDbUtils(builder.Host.GetHostType());
        builder.Host.AddBackend(builder, backend);
        backend.AddLibraries(builder);

        var app = builder.Build();
        app.UseExceptionHandler();
        app.UseCors();
        // Authentication runs before authorization so the user identity already exists when access
        // policies are checked.
        app.UseAuthentication();
        app.UseAuthorization();
        app.AddEndpoints(backend);
        app.Run();
    }
}
