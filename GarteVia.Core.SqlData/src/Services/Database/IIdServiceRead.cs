/*
 * Read-only id lookups for entities with ids, offered as blocking calls and as async streams; the
 * out modifier lets a service for a derived entity be used where one for its base is expected.
 */
using System.Linq.Expressions;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.Database;

public interface
    IIdServiceRead<out T> :
    IDbIdService,
    IDbServiceRead<T>
    where T : class, IIdEntity
{
    public T?
        GetByIdSync(int id, bool tracked = false);

    public IReadOnlyList<T>
        GetByIdsSync(IEnumerable<int> ids, bool tracked = false);

    public IAsyncEnumerable<T>
        GetByIdAsync(int id, bool tracked = false,
            CancellationToken cancellationToken = default);

    public IAsyncEnumerable<T>
        GetByIdsAsync(IEnumerable<int> ids, bool tracked = false,
            CancellationToken cancellationToken = default);


}
