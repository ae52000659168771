#region

using System.Configuration;
using System.Resources;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using Jalvavel.Authorization.Application;
using GarteVia.Core;
using ObvaTec.Enums;

#endregion

namespace GarteVia.Authorization.API;

public partial class Program
{
    #region Static

    private static async Task Main(string[] args)
    {
        var logger = LogManager.GetCurrentClassLogger();
        try
        {
            var builder = WebApplication.CreateBuilder(args);

            var argList = args.ToList();
            var useInternalCerts = argList.Remove("-interncerts");
            var useInternalCa = argList.Remove("-internca");
#if DEBUG
            var disableClientCert = argList.Remove("-disableclientcert");
#else
            var disableClientCert = false;
#endif

#if DEBUG
            builder.Configuration.AddUserSecrets(typeof(BackendAuthorization).Assembly);
#endif

            // Add services to the container.
            builder.Host.UseBackendApiHost(new BackendRunArgs(argList.ToArray()));

            builder.Services.AddControllers();
            builder.Services.AddBackendApiServices(builder.Host.GetHostType());

            builder.Services.AddApplicationServices();


            AddHttpsService();


            builder.Host.AddBackend(builder, new BackendAuthorization());

            var app = builder.Build();

            app.UseBackendAppSettings();
            app.UseRouting();
            app.UseFileServer();
            app.MapControllers();

#pragma warning disable ASP0014
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapGet(
                    "/.well-known/jwks",
                    async context =>
                    {
                        var response = context.Response;
                        response.StatusCode = StatusCodes.Status200OK;
                        response.ContentType = "application/json";
                    }
                );
            });
#pragma warning restore ASP0014

            await app.Services.UseBackendServices(BackendApplication.Authorization, useCache: false);

            // Start the app
            if (builder.Environment.IsProduction())
            {
                await app.StartPelsaViaProgramAsync(BackendApplication.Authorization);
            }
            else
            {
                await app.StartPelsaViaProgramAsync(BackendApplication.Authorization);
            }
        }
        catch (Exception ex)
        {
            // NLog: catch setup errors
            logger.Error(ex, "Program.cs");
            throw new ConfigurationErrorsException(
                string.Format(
                    (string)new ResourceManager("GarteVia.Api.Program", typeof(Program).Assembly).GetObject(
                        "_0_x0020_Program_x0020_init_x0020_error"
                    )
                ),
                ex
            );
        }
        finally
        {
            // Ensure to flush and stop internal timers/threads before application-exit (Avoid segmentation fault on Linux)
            LogManager.Shutdown();
        }
    }

    #endregion 
}
