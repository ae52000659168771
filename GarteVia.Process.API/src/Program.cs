/*
 * Turns command-line arguments into backend run arguments and branches on the parsed command.
 * Install sets up the application and initializes the global request context, then exits. Any
 * other command starts a generic host that runs BackendProcess through a hosted ServiceOperation.
 */
using GarteVia.Process.API;
using GarteVia.Core;
using GarteVia.Process;
using Jalvavel.Process.Application;
using System.Runtime.Versioning;

var processArgs = ServiceProcessExtensions.GetBackendArgsFromArgs(args);
switch (processArgs.Command)
{
    case BackendRunArgs.enCommand.Install:
        {
            var service = new RequestContextCore(false);
            // Setup gets the raw args, not the parsed processArgs.
            Jalvavel.Process.Application.Application.Setup(args);

            // Initialize our globals using the command interface
            RequestContext.Initialize(service);

            break;
        }
    default:
        {
            // macOS and Linux branches use systemd integration and are otherwise the same; all
            // other systems use Windows service integration.
            if (ObvaTec.OsUtils.IsMacOS())
            {
                // Run blocks until the host shuts down, so break is reached only after the service
                // stops.
                Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
                    .UseSystemd()
                    .ConfigureServices((hostContext, services) =>
                    {
                        services.AddHostedService<ServiceOperation<BackendProcess>>();
                    })
                    .Build()
                    .Run();
            }
            else if (ObvaTec.OsUtils.IsLinux())
            {
                Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
                    .UseSystemd()
                    .ConfigureServices((hostContext, services) =>
                    {
                        services.AddHostedService<ServiceOperation<BackendProcess>>();
                    })
                    .Build()
                    .Run();
            }
            else
            {
                Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
                    .UseWindowsService()
                    .ConfigureServices((hostContext, services) =>
                    {
                        services.AddHostedService<ServiceOperation<BackendProcess>>();
                    })
                    .Build()
                    .Run();
            }
            break;
        }
}
