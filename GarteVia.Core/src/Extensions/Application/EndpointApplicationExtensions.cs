/*
 * Maps the application's HTTP surface from a backend description: health checks, the SignalR hub
 * and, when API versions are configured, a versioned "/api" route group. Each configured version
 * is added to a version set as either supported or deprecated, and the set is built with version
 * reporting. The group under the backend root URL gets that set, two endpoint filters and each
 * version again. Endpoints from MapEndpoints are attached to that group, while health checks and
 * SignalR are mapped on the app itself.
 */
using Asp.Versioning;
using Asp.Versioning.ApiExplorer;
using Asp.Versioning.Builder;
using NLog;
using GarteVia.Core.Endpoints;

namespace GarteVia.Core.Extensions.Application
{
    public static class EndpointApplicationExtensions
    {
        /// <summary>
        /// Добавляет эндпоинты
        /// </summary>
        /// <param name="app"></param>
        /// <param name="backend"></param>
        /// <returns></returns>
        public static WebApplication AddEndpoints(this WebApplication app, IBackend backend)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Trace("AddEndpoints: Начинаем регистрацию эндпоинтов и SignalR");

            // With no versions configured only health checks and the SignalR hub are mapped;
            // the versioned API endpoints are left unregistered.
            if (backend.Versions is null || backend.Versions.Count <= 0)
            {
                app.MapHealthChecksEndpoints();
                app.MapSignalREndpoints();
                return app;
            }

            logger.Trace("AddEndpoints: Старт регистрации API версий");
            var builder = app.NewApiVersionSet();
            foreach (var v in backend.Versions)
            {
                // A version with a minor part becomes major.minor; one without uses the
                // double-based constructor with the major alone, so Major 2 gives version 2.0.
                // Deprecated entries go to the advertised-deprecated list instead of the supported
                // list.
                if (v.Minor.HasValue)
                {
                    if (v.IsDeprecated)
                    {
                        builder.AdvertisesDeprecatedApiVersion(new(v.Major, v.Minor.Value, v.Description));
                        continue;
                    }
                    builder.HasApiVersion(new(v.Major, v.Minor.Value, v.Description));
                    continue;
                }
                if (v.IsDeprecated)
                {
                    builder.AdvertisesDeprecatedApiVersion(new((double)v.Major, v.Description));
                    continue;
                }
                builder.HasApiVersion(new((double)v.Major, v.Description));
            }
            // ReportApiVersions makes responses report the supported and deprecated versions in
            // headers.
            ApiVersionSet set = builder.ReportApiVersions().Build();

            // A null RootUrl gives the prefix "/api"; a root of "/app" gives "/app/api".
            var rootUrl = backend.RootUrl ?? string.Empty;
            // Filters run in the order added, so EndpointThreadFilter wraps EndpointLogFilter for
            // every endpoint in the group.
            var group = app.MapGroup(rootUrl + "/api")
                .WithApiVersionSet(set)
                .AddEndpointFilter<EndpointThreadFilter>()
                .AddEndpointFilter<EndpointLogFilter>();

            if (backend.Versions is not null && backend.Versions.Count > 0)
            {
                foreach (var v in backend.Versions)
                {
                    if (v.Minor.HasValue)
                    {
                        group.HasApiVersion(v.Major, v.Minor.Value);
                    }
                    else
                    {
                        group.HasApiVersion(v.Major);
                    }
                }
            }

            logger.Trace("AddEndpoints: Регистрация health checks");
            app.MapHealthChecksEndpoints();

            logger.Trace("AddEndpoints: Health checks зарегистрированы");
            logger.Trace("AddEndpoints: Регистрация эндпоинтов API");
            // Endpoints mapped here inherit the group prefix, version set and filters, which the
            // health checks above do not get.
            app.MapEndpoints(group);

            app.MapSignalREndpoints();
            return app;
        }
    }
}
