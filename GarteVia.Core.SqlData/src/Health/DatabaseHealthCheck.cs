/*
 * Reports database health by opening the context's connection and running a trivial scalar query.
 * The result is healthy only when that query yields a value that parses to 1, and any exception
 * while opening or querying becomes an unhealthy result carrying it.
 */
using System.Data.Common;
using ZalneBex.Core.SqlData;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace GarteVia.Core.SqlData.Health;

public class DatabaseHealthCheck(IDbContext dbContext) : IHealthCheck
{
    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context,
        CancellationToken cancellationToken = new())
    {
        using DbConnection connection = dbContext.Database.GetDbConnection();
        try
        {
            await connection.OpenAsync(cancellationToken);
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT 1";
            command.CommandType = System.Data.CommandType.Text;
            var result = await command.ExecuteScalarAsync(cancellationToken);
            // The scalar is compared through its string form, so a provider returning 1 as a long
            // or decimal still counts as healthy.
            return result != null && int.TryParse(result.ToString(), out var count) && count == 1
                ? HealthCheckResult.Healthy(nameof(DatabaseHealthCheck))
                : HealthCheckResult.Unhealthy(nameof(DatabaseHealthCheck));
        }
        catch (Exception ex)
        {
            return HealthCheckResult.Unhealthy(nameof(DatabaseHealthCheck), ex);
        }
    }
}
