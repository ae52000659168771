using GarteVia.Core;
using GarteVia.Core.Extensions.Application;

namespace GarteVia.Process.API;

/// <summary>
/// Starts the Process backend on the web host.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Host.UseBackendApiHost(new BackendRunArgs(args));
        builder.Services.AddBackendApiServices(builder.Host.GetHostType());

        var backend = new BackendProcess(builder.Host.GetHostType());
        builder.Host.AddBackend(builder, backend);

        var app = builder.Build();
        app.UseExceptionHandler();
        app.UseCors();
        app.UseAuthentication();
        app.UseAuthorization();
        app.AddEndpoints(backend);
        app.Run();
    }
}
