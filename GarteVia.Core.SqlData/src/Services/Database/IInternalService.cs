/*
 * The generic database service for one entity type, offering asynchronous queries, an existence
 * check, and add, remove and update operations. Each add, remove and update comes in two
 * overloads, one taking a single entity and one taking a sequence.
 */
using System.Linq.Expressions;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Services.Database;

public interface
    IDbService<TEntity> : IDbService,IDbServiceRead<TEntity>
    where TEntity : class, IEntity
{
    /// <summary>
    /// Every parameter is optional: filter narrows the rows, orderBy receives the query and returns
    /// it ordered, and the list comes back inside a Result.
    /// </summary>
    public Task<Result<IReadOnlyList<TEntity>>>
       GetAll(bool tracked = false,
           Expression<Func<TEntity, bool>>? filter = null,
           Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>>? orderBy = null,
           string? inludeProperties = null,
           CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the entity directly rather than a Result; the nullable return type lets callers
    /// receive null.
    /// </summary>
    public Task<TEntity?>
        Get(bool tracked = false,
            Expression<Func<TEntity, bool>>? filter = null,
            string? inludeProperties = null,
            CancellationToken cancellationToken = default);

    public Task Add(TEntity entity,
        CancellationToken cancellationToken = default);

    public Task Add(IEnumerable<TEntity> entities,
        CancellationToken cancellationToken = default);

    public Task Remove(TEntity entity,
        CancellationToken cancellationToken = default);

    public Task Remove(IEnumerable<TEntity> entities,
        CancellationToken cancellationToken = default);

    public Task<bool> Any(Expression<Func<TEntity, bool>> filter,
        CancellationToken cancellationToken = default);

    public Task Update(TEntity entity,
        CancellationToken cancellationToken = default);

    public Task Update(IEnumerable<TEntity> entities,
        CancellationToken cancellationToken = default);
}
