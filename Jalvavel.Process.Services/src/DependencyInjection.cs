using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using NLog;

using ObvaTec;
using GarteVia.Core; 
using GarteVia.Core.Services.Backend; 
using GarteVia.Core.SqlData;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData;
using Jalvavel.Process.Services.SqlData;
using GarteVia.Core.Hubs;

namespace Jalvavel.Process.Services
{
    public static class DependencyInjection
    {               
        /// <summary>
        /// Adds Process services of the project library to the host
        /// </summary>
        /// <param name="services">Microsoft.Extensions.DependencyInjection.IServiceCollection</param>
        /// <param name="logger">NLog.Logger</param>
        public static IServiceCollection AddProcessDBContext(this IServiceCollection services, NLog.Logger logger)
        {
            //SQL Server
            services.AddDbContextPool<ProcessDbContext>((serviceProvider, options) => {
                //Note: This is connecting to a Database Instance, not a Database;
                //Must be added to startup with the approprite connection string                
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                while (true) {
                    if (dbInfo.IsDatabaseConfigured()) {
                        options.UseSqlServer(dbInfo.GetConnectionString()); return;
                    }
                    logger.Warn($"AddProcessDBContext was not added to the DI. Usually this means not included in the application!.");
                break; }
                logger.Warn($"More information https://learn.microsoft.com/en-us/ef/core/dbcontext-configuration/");
                });
                    return services;
        }
    }         
}
