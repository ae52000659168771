/*
 * Runs the registered IDbConfigurationService once inside a temporary DI scope, so its scoped
 * dependencies resolve and are disposed when the scope ends, then returns the app so calls can
 * chain.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.SqlData.Services.Database;

namespace GarteVia.Core.SqlData.Extensions.Application;

public static class DatabaseApplicationExtensions
{
    public static WebApplication RunDatabaseConfiguration(this WebApplication app)
    {
        var logger = NLog.LogManager.GetCurrentClassLogger();
        logger.Trace("RunDatabaseConfiguration");
        using (var scope = app.Services.CreateScope())
        {
            // GetService returns null when no implementation is registered, and the
            // null-conditional call then skips Run.
            scope.ServiceProvider.GetService<IDbConfigurationService>()?.Run();
        }

        return app;
    }
}
