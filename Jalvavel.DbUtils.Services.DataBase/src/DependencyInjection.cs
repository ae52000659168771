/*
 * Provides a nested helper whose two methods point an Entity Framework options builder at SQL
 * Server. Each method asks the service provider for IDbInfo and uses its connection string only
 * when a database is configured. Otherwise it logs two warnings and leaves the builder with no
 * provider.
 */
using System;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using AutoMapper;
using ZalneBex.Core.SqlData;
using GarteVia.Core.SqlData;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.SqlData;

namespace Jalvavel.DbUtils.Services
{
    [GarteVia.Core.Attributes.BackendLoadLibAttribute("[group[SpNetClientWeb]][service[Attributes]] [load] step 5 - Jalvavel.DbUtils.Services.DependencyInjection")]
    public static class DependencyInjection
    {
        private sealed class SqlServerOptionsConfigurer
        {
            /// <summary>
            /// Must be set before either method runs, because both dereference it when no database
            /// is configured.
            /// </summary>
            public NLog.Logger logger;

            /// <summary>
            /// GetRequiredService throws if IDbInfo is not registered, so a missing registration
            /// fails here rather than falling through to the warnings.
            /// </summary>
            internal void ConfigureSqlServer(IServiceProvider serviceProvider, DbContextOptionsBuilder options)
            {
                IDbInfo dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                if (dbInfo.IsDatabaseConfigured())
                {
                    options.UseSqlServer(dbInfo.GetConnectionString());
                    // Returning early skips the warnings, so they are logged only when no
                    // connection is set up.
                    return;
                }
                logger.Warn(ResourceStrings.GetString(11832));
                logger.Warn(ResourceStrings.GetString(11787));
            }

            /// <summary>
            /// Same steps as ConfigureSqlServer; only the resource IDs of the two warnings differ.
            /// </summary>
            internal void ConfigureFallbackSqlServer(IServiceProvider serviceProvider, DbContextOptionsBuilder options)
            {
                IDbInfo dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                if (dbInfo.IsDatabaseConfigured())
                {
                    options.UseSqlServer(dbInfo.GetConnectionString());
                    return;
                }
                logger.Warn(ResourceStrings.GetString(11873));
                logger.Warn(ResourceStrings.GetString(12204));
            }
        }
    }
}
