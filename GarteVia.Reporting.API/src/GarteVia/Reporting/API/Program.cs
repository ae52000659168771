/*
 * Main builds the web host, applies the backend host setup and API services, creates the Reporting
 * backend and registers its application layer from the Reporting application assembly, then adds
 * middleware, maps the backend's endpoints and runs.
 */
using GarteVia.Core;
using ObvaTec.Enums;
using GarteVia.Core.Extensions.Application;
using Jalvavel.Reporting.Application;

namespace GarteVia.Reporting.API
{
    /// <summary>
    /// Starts the Reporting backend on the web host with its application layer.
    /// </summary>
    public class Program
    {
        public Program()
        {
        }

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Host.UseBackendApiHost(new BackendRunArgs(args));
            builder.Services.AddBackendApiServices(builder.Host.GetHostType());

            var backend = new BackendReporting(builder.Host.GetHostType());
            builder.Services.AddApplication(backend, new Jalvavel.Reporting.Application.AssemblyRef());
            builder.Host.AddBackend(builder, backend);

            var app = builder.Build();
            // Order matters here: the exception handler comes first so it catches errors from
            // later middleware, and authentication must precede authorization.
            app.UseExceptionHandler();
            app.UseCors();
            app.UseAuthentication();
            app.UseAuthorization();
            app.AddEndpoints(backend);
            app.Run();
        }

    }

}
