/*
 * The basic read contract: all entities of one type, as a blocking list or an async stream, with
 * tracked defaulting to false.
 */
using System.Linq.Expressions;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.Database;

public interface
    IDbServiceRead<out T> : IDbService where T : class, IEntity
{
    public IReadOnlyList<T>
        GetAllSync(bool tracked = false);

    public IAsyncEnumerable<T>
        GetAllAsync(bool tracked = false,
            CancellationToken cancellationToken = default);
}
