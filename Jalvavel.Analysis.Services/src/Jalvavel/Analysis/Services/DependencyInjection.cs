/*
 * Supplies the service-collection extension that registers the dashboard database service and
 * returns the same collection so registrations can be chained. A nested private configurer holds
 * two callbacks shaped like Entity Framework options actions that take the service provider. Each
 * callback points the options at SQL Server with the connection string from IDbInfo when a
 * database is configured. Otherwise it leaves the options without a provider and only logs two
 * warnings through its logger field.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using Jalvavel.Analysis.Services.DataBase.Dashboards;
using ZalneBex.Core.SqlData;

namespace Jalvavel.Analysis.Services;

public static class DependencyInjection
{
    /// <summary>
    /// Written for the build (nothing registered the analysis database services): the dashboard service that the
    /// dashboards handler takes, scoped as the other backends register their database services.
    /// </summary>
    public static IServiceCollection AddAnalysisServices(this IServiceCollection services)
    {
        services.AddScoped<IDbDashboardService, DbDashboardService>();
        return services;
    }

    private sealed class DbContextConfigurer
    {
        /// <summary>
        /// Must be assigned before either method reaches its warning path, or the Warn calls throw
        /// a NullReferenceException.
        /// </summary>
        public Logger logger;

        internal void ConfigureDbContext(
            IServiceProvider serviceProvider,
            DbContextOptionsBuilder options)
        {
            // Resolved on every call; GetRequiredService throws InvalidOperationException if no
            // IDbInfo is registered.
            var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
            if (dbInfo.IsDatabaseConfigured())
            {
                options.UseSqlServer(dbInfo.GetConnectionString());
                return;
            }

            // The options get no provider on this path; the two messages are looked up by resource
            // string id.
            logger.Warn(ResourceStrings.GetString(22360));
            logger.Warn(ResourceStrings.GetString(22445));
        }

        /// <summary>
        /// Same logic as ConfigureDbContext, differing only in which two resource messages it logs.
        /// </summary>
        internal void ConfigureDbContextFallback(
            IServiceProvider serviceProvider,
            DbContextOptionsBuilder options)
        {
            var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
            if (dbInfo.IsDatabaseConfigured())
            {
                options.UseSqlServer(dbInfo.GetConnectionString());
                return;
            }

            logger.Warn(ResourceStrings.GetString(22407));
            logger.Warn(ResourceStrings.GetString(22484));
        }
    }
}
