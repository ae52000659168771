/*
 * Builds and starts the Analysis web host. Host and API services are configured first. Then one
 * backend object is created and passed both to service registration and to endpoint mapping. The
 * request pipeline applies exception handling, CORS, authentication and authorization before the
 * endpoints.
 */
using Jalvavel.Analysis.Application;
using Jalvavel.Analysis.Services;
using Jalvavel.Analysis.Services.SqlData.InMemory;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Extensions.Application;
using FluentValidation;

namespace GarteVia.Analysis.API
{
    public class Program
    {
        /// <summary>
        /// Runs the Analysis backend on the web host with the dashboards endpoints of its application layer.
        /// </summary>
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Host.UseBackendApiHost(new BackendRunArgs(args));
            builder.Services.AddBackendApiServices(builder.Host.GetHostType());

            var backend = new BackendAnalysis(builder.Host.GetHostType());
            builder.Services.AddApplicationLayer(backend);
            // The Analysis services are chained after the in-memory SQL mocking registration.
            builder.Services.AddAnalysisSqlInMemoryMocking()
                .AddAnalysisServices();
            // The empty delegate adds no configuration, and mapping profiles are taken from the
            // two listed assemblies.
            builder.Services.AddAutoMapper(cfg => { },
                typeof(Jalvavel.Analysis.HttpServices.AssemblyRef).Assembly,
                typeof(Jalvavel.Analysis.Services.AssemblyRef).Assembly);
            builder.Services.AddValidatorsFromAssembly(typeof(Jalvavel.Analysis.HttpServices.AssemblyRef).Assembly);
            builder.Services.AddEndpoints(typeof(Jalvavel.Analysis.Application.AssemblyRef).Assembly);
            builder.Host.AddBackend(builder, backend);

            var app = builder.Build();
            app.UseExceptionHandler();
            app.UseCors();
            // Authentication comes before authorization so that the user is known when access is
            // checked.
            app.UseAuthentication();
            app.UseAuthorization();
            app.AddEndpoints(backend);
            app.Run();
        }
    }
}
