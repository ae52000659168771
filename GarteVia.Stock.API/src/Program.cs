/*
 * Starts the stock API: it parses command-line arguments into run settings, then builds a web host
 * with the shared backend services, a stock backend and that backend's application layer backed by
 * in-memory SQL mocking, then adds middleware and endpoints and runs until shutdown.
 */
using System;
using System.Threading.Tasks;
using NLog;
using GarteVia.Core;
using GarteVia.Core.Extensions.Application;
using Jalvavel.Stock.Application;
using Jalvavel.Stock.Services;

namespace GarteVia.Stock.API;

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

            var backend = new BackendStock(builder.Host.GetHostType());
            // The same backend instance goes to the application layer, the host and the endpoints.
            builder.Services.AddStockSqlInMemoryMocking()
                .AddStockApplicationLayer(backend);
            builder.Host.AddBackend(builder, backend);

            var app = builder.Build();
            // Exception handling comes first so it covers all later middleware, and authentication
            // must run before authorization.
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
