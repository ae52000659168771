using System;
using System.Threading.Tasks;
using NLog;
using GarteVia.Core;
using ObvaTec.Helper;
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
            backendArgs = BackendRunArgs.Parse(args);
        }
        catch (Exception e)
        {
            var logger = LogManager.GetCurrentClassLogger();
            logger.Fatal(e);
            logger.Error("Unable to parse arguments");
            // Rethrows after logging so start-up aborts; no backend is built without parsed
            // arguments.
            throw;
        }

        var backend = new BackendStock(backendArgs);
        try
        {
            await backend.Run(args,
                onStart: (bjaBuilder, _) =>
                {
                    // Registers the in-memory SQL mocking before the application layer, so the
                    // layer's services resolve against the mock.
                    bjaBuilder.Servicecollection.AddStockSqlInMemoryMocking()
                        .AddStockApplicationLayer();
                });
        }
        catch (Exception e)
        {
            // Logs as fatal, then rethrows so the process ends with the failure.
            LogManager.GetCurrentClassLogger().Fatal(e);
            throw;
        }
    }
}
