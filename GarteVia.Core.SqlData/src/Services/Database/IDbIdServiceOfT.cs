/*
 * Combines the generic database service with the id read and write contracts for one entity type.
 * It adds asynchronous lookups by one id or many ids that wrap their answers in Result, and
 * tracked defaults to false.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.Database;

public interface
    IDbIdService<T> :
    IDbService<T>,
    IIdServiceReadWrite<T>,
    IIdServiceRead<T>,
    IIdServiceWrite
    where T : class, IIdEntity
{
    public Task<Result<T>>
        GetById(int id,
            CancellationToken cancellationToken = default,
            bool tracked = false);

    public Task<Result<IReadOnlyList<T>>>
        GetByIds(IEnumerable<int> ids,
            CancellationToken cancellationToken = default,
            bool tracked = false);
}
