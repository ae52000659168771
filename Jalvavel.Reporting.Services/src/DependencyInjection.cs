/*
 * Registers two EF Core contexts that both take their SQL Server connection string from IDbInfo.
 * IDbInfo is read when the options are built, not at registration. While the database is
 * unconfigured, no provider is set and warnings are logged.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using NLog;
using Microsoft.Extensions.DependencyInjection.Extensions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;
using Jalvavel.Reporting.Services.SqlData;

namespace Jalvavel.Reporting.Services;

public static class DependencyInjection
{
    /// <summary>
    /// C# extension block, so these are called as services.AddSpDatabaseServices() and
    /// services.AddSpManagementDatabaseServices().
    /// </summary>
    extension(IServiceCollection services)
    {
        public void AddSpDatabaseServices()
        {
            var logger = LogManager.GetCurrentClassLogger();

            services.AddDbContext<DataDbContext>((serviceProvider, options) =>
            {
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                if (dbInfo.IsDatabaseConfigured() == false)
                {
                    logger.Warn("WAITING FOR SERVER PARAMETERS TO BE SET");
                    logger.Warn("--> STOP adding Data db context service IDataService");
                    // Returning here leaves the options without a provider, but the context type
                    // stays registered.
                    return;
                }
                options.UseSqlServer(dbInfo.GetConnectionString());
            });
        }
        
        public void AddSpManagementDatabaseServices()
        {
            var logger = LogManager.GetCurrentClassLogger();

            // Same pattern as the data context, with the same connection string.
            services.AddDbContext<ManagementDbContext>((serviceProvider, options) =>
            {
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                if (dbInfo.IsDatabaseConfigured() == false)
                {
                    logger.Warn("WAITING FOR SERVER PARAMETERS TO BE SET");
                    logger.Warn("--> END adding Log db context service IDataService");
                    return;
                }
                options.UseSqlServer(dbInfo.GetConnectionString());
            });
        }
    }
}
