using NLog;
using GarteVia.Core;
using GarteVia.Core.Extensions.Application;
using NormeLin.Application;
using NormeLin.Services;

namespace GarteVia.Data.API;


/// <summary>
/// Starts the data backend: the NormeLin master data (profiles, materials, products ...) served to the
/// other backends, as the stock backend starts.
/// </summary>
public class Program
{
    public static async Task Main(string[] args)
    {
        BackendRunArgs backendArgs;
        try
        {
            backendArgs = new BackendRunArgs(args);
        }
        catch (Exception e)
        {
            var logger = LogManager.GetCurrentClassLogger();
            logger.Fatal(e);
            logger.Error("Unable to parse arguments");
            throw;
        }

        try
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Host.UseBackendApiHost(backendArgs);
            builder.Services.AddBackendApiServices(builder.Host.GetHostType());

            var backend = new BackendData(builder.Host.GetHostType());
            // The in-memory store first, so that the application layer's handlers resolve the
            // database services against it.
            builder.Services.AddDataSqlInMemoryMocking()
                .AddDataApplicationLayer(backend);
            builder.Host.AddBackend(builder, backend);

            var app = builder.Build();
            app.UseExceptionHandler();
            app.UseCors();
            app.UseAuthentication();
            app.UseAuthorization();
            app.AddEndpoints(backend);
            await app.RunAsync();
        }
        catch (Exception e)
        {
            LogManager.GetCurrentClassLogger().Fatal(e);
            throw;
        }
    }
}
