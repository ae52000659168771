/*
 * Registers DataDbContext twice, as a context and through a context factory, and builds its SQL
 * Server options from IDbInfo when the options are created. Both registrations check the same
 * configured flag. When the flag is false, they log warnings and leave the options without a
 * provider, so the application can start before a database is set up.
 */
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using NLog;
using NormeLin.Services.SqlData;
using Jalvavel.DbUtils.HttpServices;
using Microsoft.AspNetCore.SignalR;
using ZalneBex.Core.SqlData;

namespace NormeLin.Services;
public static class DependencyInjection
{
    public static IServiceCollection AddBackendSqlDbContexts(this IServiceCollection services)
    {
        // Both callbacks below capture this one logger, so their warnings come from the same
        // logger.
        var logger = LogManager.GetCurrentClassLogger();

        // This callback runs when the options are built, not during registration, so IDbInfo is
        // read at that time.
        services.AddDbContext<DataDbContext>((serviceProvider, options) =>
        {
            var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
            if (!dbInfo.IsDatabaseConfigured())
            {
                logger.Warn("Application is waiting for database to be configured!");
                logger.Warn("DataDbContext: Skipping SQL Server configuration.");
                return;
            }

            options.UseSqlServer(dbInfo.GetConnectionString());
        });

        // Contexts created through the factory get the same check and setup, with their own
        // warning text.
        services.AddDbContextFactory<DataDbContext>((serviceProvider, options) =>
        {
            var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
            if (!dbInfo.IsDatabaseConfigured())
            {
                logger.Warn("DataDbContextFactory: Database is not fully configured!");
                logger.Warn("DataDbContextFactory: Skipping SQL Server configuration.");
                return;
            }

            options.UseSqlServer(dbInfo.GetConnectionString());
        });

        return services;
    }


}
