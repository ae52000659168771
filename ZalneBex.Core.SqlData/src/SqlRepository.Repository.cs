using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace ZalneBex.Core.SqlData;

/// <summary>
/// The IRepository operations, carried out by the methods of the other piece.
/// </summary>
public abstract partial class SqlRepository<TEntity>
{
    public Task<IReadOnlyList<TEntity>> GetAll(
        bool tracked = false, Expression<Func<TEntity, bool>>? filter = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>>? orderBy = null,
        string? inludeProperties = null, CancellationToken cancellationToken = default)
        => GetListAsync(tracked, filter, orderBy, inludeProperties);

    public Task<TEntity?> Get(
        bool tracked = false, Expression<Func<TEntity, bool>>? filter = null,
        string? inludeProperties = null, CancellationToken cancellationToken = default)
        => GetAsync(tracked, filter, inludeProperties);

    public Task Add(TEntity entity, CancellationToken cancellationToken = default) => InsertAsync(entity, cancellationToken);

    public Task Add(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default) => InsertRangeAsync(entities, cancellationToken);

    public Task Remove(TEntity entity, CancellationToken cancellationToken = default) => DeleteAsync(entity, cancellationToken);

    public Task Remove(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default) => DeleteRangeAsync(entities, cancellationToken);

    public Task<bool> Any(Expression<Func<TEntity, bool>> filter, CancellationToken cancellationToken = default) => AnyAsync(filter, cancellationToken);

    public Task Update(TEntity entity, CancellationToken cancellationToken = default) => UpdateAsync(entity, cancellationToken);

    public Task Update(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default) => UpdateRangeAsync(entities, cancellationToken);
}
