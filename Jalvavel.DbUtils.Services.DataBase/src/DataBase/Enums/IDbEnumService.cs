/*
 * Declares an asynchronous database service that loads every enum at once as an EnumCollection
 * wrapped in a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.SqlData.Services.Database;
using Jalvavel.DbUtils.Enums;

namespace Jalvavel.DbUtils.Services.DataBase.Enums;

public interface IDbEnumService : IDbService, IService
{
    Task<Result<EnumCollection>> GetAll(CancellationToken cancellationToken = default);
}
