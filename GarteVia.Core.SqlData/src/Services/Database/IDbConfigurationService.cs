/*
 * A database configuration step whose Run reports its outcome asynchronously as a Result.
 */
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Services.Database;

public interface IDbConfigurationService
{
    public Task<Result> Run();
}
