/*
 * Adds SQL database wiring to the backend base: the service-registration hook delegates to the
 * builder's AddDatabaseServices extension, and the configuration hook delegates to the
 * application's RunDatabaseConfiguration. Each hook throws InvalidOperationException while its
 * builder or application is null, so registration needs the builder and configuration needs the
 * built application.
 */
using Microsoft.AspNetCore.Builder;
using NLog;
using GarteVia.Core.SqlData.Extensions.Application;
using GarteVia.Core.SqlData.Extensions.Builder;

namespace GarteVia.Core.SqlData;

public abstract class SqlBackendBase : BackendBase
{
    public SqlBackendBase(BackendRunArgs? args = null) : base(args)
    {
    }

    #region AddDatabaseServices
    protected override void AddDatabaseServices()
    {
        logger.Trace("AddDatabaseServices");

        if (builder is null)
            throw new InvalidOperationException("Builder is null.");

        builder.AddDatabaseServices();
    }
    #endregion

    #region ConfigureDatabaseServices
    protected override void ConfigureDatabaseServices()
    {
        logger.Trace("ConfigureDatabaseServices");
        if (application is null)
            throw new InvalidOperationException("Application is null.");

        application.RunDatabaseConfiguration();
    }
    #endregion
}
