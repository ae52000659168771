using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using ZalneBex.Core.SqlData;

namespace Jalvavel.Analysis.Services;

public static class DependencyInjection
{
    /// <summary>
    /// Picks the database provider for a context from IDbInfo, resolved per call from the service
    /// provider.
    /// </summary>
    private sealed class DbContextConfigurer
    {
        public Logger logger;

        internal void ConfigureDbContext(
            IServiceProvider serviceProvider,
            DbContextOptionsBuilder options)
        {
            var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
            if (dbInfo.IsDatabaseConfigured())
            {
                options.UseSqlServer(dbInfo.GetConnectionString());
                return;
            }

            // When no database is configured no provider is set, so only warnings are logged; the
            // context fails later on first use.
            logger.Warn(ResourceStrings.GetString(22360));
            logger.Warn(ResourceStrings.GetString(22445));
        }

        /// <summary>
        /// Same check as ConfigureDbContext, but logs a different pair of warnings when no database
        /// is configured.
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
