/*
 * Registers DbInfo as the scoped IDbInfo implementation on the host builder's services and returns
 * the same builder, so the generic TBuilder keeps the caller's concrete builder type for further
 * chained calls.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GarteVia.Core.Services.Database;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core.SqlData;

namespace GarteVia.Core.SqlData.Extensions.Builder;

public static class DatabaseBuilderExtensions
{
    public static TBuilder AddDatabaseServices<TBuilder>(this TBuilder builder) where TBuilder : IHostApplicationBuilder
    {
        var logger = NLog.LogManager.GetCurrentClassLogger();
        logger.Trace("AddDatabaseServices");

        // Scoped means one DbInfo per DI scope, such as one per request.
        builder.Services.AddScoped<IDbInfo, DbInfo>();

        return builder;
    }
}
